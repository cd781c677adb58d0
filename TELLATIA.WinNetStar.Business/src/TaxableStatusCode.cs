/*
 * Holds one taxable status code and its detail list, loading both from a single stored-procedure
 * call and saving both in one SQL transaction. Fetch reads the code row, then moves the same
 * reader to the next result set and hands it to the detail list. On save the data portal calls
 * DataPortal_Insert or DataPortal_Update, and both run ExecuteSave. ExecuteSave writes the header
 * row first when it is new or changed, then saves the details with this object passed as their
 * parent. Any exception rolls back both the header and the details.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A taxable status code (editable root) with its detail rows, each giving the tax status for
    /// one source. Loaded with GetTaxableStatusCode (the code row, then its details as the next
    /// result set) and saved with AddTaxableStatusCode / UpdateTaxableStatusCode, the details in the
    /// same transaction.
    /// </summary>
    [Serializable]
    public class TaxableStatusCode : BusinessBase<TaxableStatusCode>
    {
        #region Business Methods

        /// <summary>
        /// Stays 0 until a fetch loads the row or an insert returns the new key, so every unsaved
        /// code reports 0 as its id.
        /// </summary>
        int _databaseID = 0;
        string _description = string.Empty;
        /// <summary>
        /// The field initializers run for every instance, so the audit fields start as the current
        /// user and time; ExecuteSave stamps them again just before writing.
        /// </summary>
        string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// A new code starts with an empty, child-marked list, so Details is never null even before
        /// any fetch.
        /// </summary>
        TaxableStatusCodeDetails _details = TaxableStatusCodeDetails.NewTaxableStatusCodeDetails();

        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                // A null value is stored as an empty string, so the Equals call below never sees
                // null and setting null over an empty description changes nothing.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public TaxableStatusCodeDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Combines both levels so that a broken rule on any detail row makes the whole
                // code invalid.
                return base.IsValid && _details.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Including the details lets a save proceed when only a detail row changed;
                // ExecuteSave still checks base.IsDirty on its own to decide whether the header
                // row needs writing.
                return base.IsDirty || _details.IsDirty;
            }
        }

        /// <summary>
        /// The framework uses this value to compare objects, so two unsaved codes both compare on
        /// 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        private TaxableStatusCode()
        { /* require use of factory methods */ }

        public static TaxableStatusCode NewTaxableStatusCode()
        {
            return DataPortal.Create<TaxableStatusCode>();
        }

        public static TaxableStatusCode GetTaxableStatusCode(int databaseID)
        {
            return DataPortal.Fetch<TaxableStatusCode>(new Criteria(databaseID));
        }

        #endregion

        #region Data Access

        [Serializable]
        private class Criteria
        {
            public int DatabaseID;

            public Criteria(int databaseID)
            {
                DatabaseID = databaseID;
            }
        }

        /// <summary>
        /// RunLocal keeps creation on the client, because no database read is needed to start an
        /// empty code.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetTaxableStatusCode";
                    cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr.Read();
                        _databaseID = dr.GetInt32("DatabaseID");
                        _description = dr.GetString("Description");
                        _lastModifiedBy = dr.GetString("Last_Modified_By");
                        // Passing the current EmptyIsMin keeps the same empty-date setting when
                        // the column is NULL.
                        _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
                        ValidationRules.CheckRules();
                        // The stored procedure returns the detail rows as a second result set, so
                        // the reader must be advanced before it is handed to the detail list.
                        dr.NextResult();
                        _details = TaxableStatusCodeDetails.GetTaxableStatusCodeDetails(dr);
                    }
                }
            }
        }

        protected override void DataPortal_Insert()
        {
            ExecuteSave(true);
        }

        protected override void DataPortal_Update()
        {
            ExecuteSave(false);
        }

        private void ExecuteSave(bool insert)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // A single transaction covers the header command and every detail command, so the
                // code and its details are committed together or not at all.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // base.IsDirty is used because the overridden IsDirty also counts the details.
                    // An update where only details changed therefore skips the header call and
                    // goes straight to the details.
                    if (insert || base.IsDirty)
                    {
                        _lastModifiedBy = ApplicationContext.User.Identity.Name;
                        _lastModifiedDate = new SmartDate(DateTime.Now);
                        using (SqlCommand cm = tr.Connection.CreateCommand())
                        {
                            cm.Transaction = tr;
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.CommandText = insert ? "AddTaxableStatusCode" : "UpdateTaxableStatusCode";
                            // An update finds the row by its id. An insert sends no id and
                            // receives the new one through @NewDatabaseID instead.
                            if (!insert)
                                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                            cm.Parameters.AddWithValue("@Description", _description);
                            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
                            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
                            // The value given here (0 for a new code) only sets the parameter
                            // type; the procedure fills in the real key.
                            if (insert)
                                cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
                            cm.ExecuteNonQuery();
                            if (insert)
                                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
                        }
                    }
                    // The details are saved after the header, so a newly inserted code already has
                    // its DatabaseID when the details receive it as parent.
                    _details.Update(tr, this);
                    tr.Commit();
                }
                catch
                {
                    // The exception is rethrown after rollback, so the caller sees the failure.
                    tr.Rollback();
                    throw;
                }
            }
        }

        #endregion
    }
}
