/*
 * Holds the per-company settings of one gross pay item as an editable CSLA object: a gross pay
 * item ID paired with a company ID, an inactive flag, a print-on-pay-stub flag, and who last
 * changed the row and when. A row is fetched by the item and company pair but deleted by its own
 * row ID, so the private Criteria carries both forms. Saving runs DataPortal_Insert for a new
 * object and DataPortal_Update otherwise, each in its own connection and transaction that commits,
 * or rolls back and rethrows. The audit fields take the current user and time at construction and
 * are stamped again just before each update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class GrossPayItemCompany : Csla.BusinessBase<GrossPayItemCompany>
    {
        #region Business Methods

        private int _id;

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private int _grossPayItemID;

        public int GrossPayItemID
        {
            get { return _grossPayItemID; }
            set
            {
                if (!_grossPayItemID.Equals(value))
                {
                    _grossPayItemID = value;
                    PropertyHasChanged("GrossPayItemID");
                }
            }
        }

        private int _companyID;

        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }

        private bool _inactive;

        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Taken from the CSLA current principal when the object is constructed, so a new row
        /// records that name. ExecuteUpdate overwrites it before every update. If the identity name
        /// is empty, a new object starts with a broken required rule.
        /// </summary>
        string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Also set at construction, to the current local time. FetchObject replaces it with the
        /// stored date, and ExecuteUpdate with the time of the update.
        /// </summary>
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Read-only view of the date. Changes go through LastModifiedDateString as text.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            // SmartDate formats its date as text. An empty SmartDate gives empty text, which
            // breaks the required rule registered for this property.
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string into its date. Null was
                    // already turned into empty above.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// New rows default to printing on the pay stub.
        /// </summary>
        private bool _printOnPayStub = true;
        public bool PrintOnPayStub
        {
            get { return _printOnPayStub; }
            set
            {
                // Every assignment, including the current value, calls PropertyHasChanged and so
                // marks the object dirty.
                _printOnPayStub = value;
                PropertyHasChanged("PrintOnPayStub");
            }
        }


        /// <summary>
        /// Returns the "primary key" value
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // The name must be non-empty and at most 50 characters. The date text must be
            // non-empty.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so instances come only from the factories below through the data portal.
        /// </summary>
        private GrossPayItemCompany() { /* require use of factory methods */ }

        public static GrossPayItemCompany NewGrossPayItemCompany()
        {
            return DataPortal.Create<GrossPayItemCompany>();
        }

        /// <summary>
        /// Looks up the row for one gross pay item in one company. The two-argument Criteria leaves
        /// Id at 0, and the fetch never reads it.
        /// </summary>
        public static GrossPayItemCompany GetGrossPayItemCompany(int grosspayitemid, int companyid)
        {
            return DataPortal.Fetch<GrossPayItemCompany>(new Criteria(grosspayitemid, companyid));
        }

        /// <summary>
        /// The one-argument Criteria carries only the row ID and leaves both lookup IDs at 0, so
        /// deletion needs the Id, not the item and company pair.
        /// </summary>
        public static void DeleteGrossPayItemCompany(int id)
        {
            DataPortal.Delete(new Criteria(id));
        }

        #endregion

        #region Criteria

        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// Each constructor fills only its own fields and leaves the rest at 0. The fetch reads
            /// only the pair, and the delete reads only Id.
            /// </summary>
            public int Id;
            public int GrossPayItemID;
            public int CompanyID;

            public Criteria(int grosspayitemid, int companyid)
            {
                GrossPayItemID = grosspayitemid;
                CompanyID = companyid;
            }

            public Criteria(int id)
            {
                Id = id;
            }
        }

        #endregion

        #region Data Access

        [RunLocal()]
        protected override void DataPortal_Create()
        {
            // Only evaluates rules, so the audit values filled at construction are checked against
            // the required rules at once.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
                try
                {
                    ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetGrossPayItemCompany";
                // The item and company pair picks the row. Its own ID is then read from the
                // result.
                cm.Parameters.AddWithValue("@GrossPayItemID", criteria.GrossPayItemID);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // Fields are filled directly, so loading leaves nothing dirty. CheckRules then
                    // flags a stored row whose audit values break a rule.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            dr.Read();
            _id = dr.GetInt32("ID");
            _grossPayItemID = dr.GetInt32("GrossPayItemID");
            _companyID = dr.GetInt32("CompanyID");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            // A database null becomes an empty SmartDate, using the EmptyIsMin setting of the
            // value set at construction.
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _printOnPayStub = dr.GetBoolean("PrintOnPayStub");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        protected override void DataPortal_Insert()
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
                try
                {
                    // The insert and child updates share one transaction and commit or roll back
                    // together.
                    ExecuteInsert(tr);
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddGrossPayItemCompany";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Stores the key the procedure assigned. The audit values sent are those captured
                // at construction, because the insert path does not stamp them again.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@GrossPayItemID", _grossPayItemID);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
            // DBValue sends DBNull for an empty date and the date itself otherwise.
            cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PrintOnPayStub", _printOnPayStub);
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }


        protected override void DataPortal_Update()
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
                try
                {
                    // A clean object skips ExecuteUpdate, so its audit fields are not stamped
                    // again.
                    if (IsDirty)
                        ExecuteUpdate(tr);
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            // Written straight into the fields rather than through the properties, so no
            // PropertyHasChanged or rule check runs. A rollback does not undo these in-memory
            // values.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateGrossPayItemCompany";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@GrossPayItemID", _grossPayItemID);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
            cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PrintOnPayStub", _printOnPayStub);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        protected override void DataPortal_DeleteSelf()
        {
            // Builds the Id-only criteria from this object's key, so deferred deletion takes the
            // same path as DeleteGrossPayItemCompany.
            DataPortal_Delete(new Criteria(_id));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
                try
                {
                    ExecuteDelete(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteGrossPayItemCompany";
                // Only Id is read here, which is why the delete factory takes the row ID.
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
