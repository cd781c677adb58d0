/*
 * Represents one detail row belonging to a TaxableStatusCode as an editable CSLA child object. It
 * is created blank or loaded from a SafeDataReader. Validation requires a positive DetailSourceID
 * and present audit fields. Insert, Update and DeleteSelf each run a stored procedure inside the
 * caller's SqlTransaction. Insert and Update take the owning TaxableStatusCode and write its
 * DatabaseID as the foreign key, so the row links to whichever parent is passed in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using System.Security.Principal;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class TaxableStatusCodeDetail : BusinessBase<TaxableStatusCodeDetail>
    {
        #region Business Properties & Methods

        #region Properties

        /// <summary>
        /// The database key: 0 for a new object until the insert's output parameter fills it in.
        /// </summary>
        private int _databaseID;
        /// <summary>
        /// Loaded from the row and editable, but Insert and Update send the parent's DatabaseID
        /// instead of this value.
        /// </summary>
        private int _taxableStatusCodeID;
        private int _type;
        private int _detailSourceID;
        /// <summary>
        /// A new detail starts with 1 here unless it is set or overwritten by a fetch.
        /// </summary>
        private int _taxStatusID = 1;

        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        public int TaxableStatusCodeID
        {
            get
            {
                CanReadProperty("TaxableStatusCodeID", true);
                return _taxableStatusCodeID;
            }
            set
            {
                CanWriteProperty("TaxableStatusCodeID", true);
                if (!_taxableStatusCodeID.Equals(value))
                {
                    _taxableStatusCodeID = value;
                    PropertyHasChanged("TaxableStatusCodeID");
                }
            }
        }

        public int Type
        {
            get
            {
                CanReadProperty("Type", true);
                return _type;
            }
            set
            {
                CanWriteProperty("Type", true);
                if (!_type.Equals(value))
                {
                    _type = value;
                    PropertyHasChanged("Type");
                }
            }
        }

        public int DetailSourceID
        {
            get
            {
                CanReadProperty("DetailSourceID", true);
                return _detailSourceID;
            }
            set
            {
                CanWriteProperty("DetailSourceID", true);
                if (!_detailSourceID.Equals(value))
                {
                    _detailSourceID = value;
                    PropertyHasChanged("DetailSourceID");
                }
            }
        }

        public int TaxStatusID
        {
            get
            {
                CanReadProperty("TaxStatusID", true);
                return _taxStatusID;
            }
            set
            {
                CanWriteProperty("TaxStatusID", true);
                if (!_taxStatusID.Equals(value))
                {
                    _taxStatusID = value;
                    PropertyHasChanged("TaxStatusID");
                }
            }
        }

        /// <summary>
        /// Set to the current CSLA user when the object is built. Insert and Update send it exactly
        /// as stored, without restamping it.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        /// <summary>
        /// Starts at today's date with no time part, because DateTime.Today is used. Like the user
        /// name, it is written unchanged on save.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            // Null becomes an empty string, which breaks the StringRequired rule registered on
            // LastModifiedDateString.
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }


        #endregion

        #region Validation

        /// <summary>
        /// CSLA uses this as the object's identity, so every unsaved detail reports 0 until its
        /// insert completes.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        private void AddCustomRules()
        {
            // Registered on DetailSourceID, so the rule runs again each time that property's
            // setter reports a change.
            ValidationRules.AddRule<TaxableStatusCodeDetail>(SourceRequired, "DetailSourceID");
        }

        /// <summary>
        /// Реализация правил проверки корректности данных, общих для всех бизнес-
        /// классов. Все остальные правила следует описывать в 
        /// методе AddCustomRules().
        /// </summary>
        private void AddCommonRules()
        {
            // LastModifiedBy must be non-empty and at most 50 characters long, and the date text
            // must be non-empty.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Fails for zero or negative ids. Because a new detail starts with DetailSourceID 0, it is
        /// invalid until a positive source is chosen: 0 fails and 5 passes. The cast gives access
        /// to the private field.
        /// </summary>
        private static bool SourceRequired<T>(T target, Csla.Validation.RuleArgs e) where T : TaxableStatusCodeDetail
        {
            var tar = (TaxableStatusCodeDetail)target;
            if(tar._detailSourceID <=0)
            {
                e.Description = "You must select a Description from the dropdown menu";
                return false;
            }
            return true;
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods


        /// <summary Version="3.4.6">
        /// Factory method. Creates a new <see cref="TaxableStatusCodeDetail" /> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="TaxableStatusCodeDetail" /> object.</returns>
        internal static TaxableStatusCodeDetail NewTaxableStatusCodeDetail()
        {
            return new TaxableStatusCodeDetail();
        }

        /// <summary Version="3.4.6">
        /// Factory method. Loads a <see cref="TaxableStatusCodeDetail" /> object from the given SafeDataReader.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="TaxableStatusCodeDetail" /> object.</returns>
        internal static TaxableStatusCodeDetail GetTaxableStatusCodeDetail(SafeDataReader dr)
        {
            return new TaxableStatusCodeDetail(dr);
        }

        #endregion

        #region Constructors

        /// <summary Version="3.4.6">
        /// Factory method. Creates a new <see cref="TaxableStatusCodeDetail" /> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="TaxableStatusCodeDetail" /> object.</returns>
        private TaxableStatusCodeDetail()
        {
            /* require use of factory method */
            ValidationRules.CheckRules();/* force validation of data so BusinessBase knows if object is still valid */
            // CheckRules has already run against default values, so SourceRequired is broken from
            // the start. MarkAsChild makes the object savable only through its parent, not on its
            // own.
            MarkAsChild();
        }

        /// <summary Version="3.4.6">
        /// Factory method. Loads a <see cref="TaxableStatusCodeDetail" /> object from the given <see cref="SafeDataReader" />.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="TaxableStatusCodeDetail" /> object.</returns>
        private TaxableStatusCodeDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary Version="3.4.6">
        /// Loads a <see cref="TaxableStatusCodeDetail" /> object from the given <see cref="SafeDataReader" />.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // Marked old before rules are checked, so a loaded row counts as existing and clean
            // even if its stored data breaks a rule.
            MarkOld();
            ValidationRules.CheckRules();/* force validation of data so BusinessBase knows if object is still valid */
            FetchChildren(dr);
        }

        /// <summary Version="3.4.6">
        /// Loads a <see cref="TaxableStatusCodeDetail" /> object from the database, based on given criteria.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="TaxableStatusCodeDetail" /> object.</returns>
        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns null integer columns into 0, so a null DetailSourceID loads as
            // 0 and fails SourceRequired.
            _databaseID = dr.GetInt32("DatabaseID");
            _taxableStatusCodeID = dr.GetInt32("TaxableStatusCodeID");
            _type = dr.GetInt32("Type");
            _detailSourceID = dr.GetInt32("DetailSourceID");
            _taxStatusID= dr.GetInt32("TaxStatusID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the field's EmptyIsMin setting keeps a null date consistent with the
            // empty-value convention of the initial SmartDate.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        /// <summary Version="3.4.6">
        /// Inserts a new <see cref="TaxableStatusCodeDetail" /> object in the database.
        /// </summary>
        internal void Insert(SqlTransaction tr, TaxableStatusCode parent)
        {
            // Clean details are skipped. After the insert the object is marked old, so a later
            // save routes it to Update.
            if (!this.IsDirty) return;
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, TaxableStatusCode parent)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                // A command on a connection with a pending local transaction must be enlisted in
                // that transaction, otherwise SqlClient refuses to execute it.
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 means the command waits for as long as the server takes.
                cmd.CommandTimeout = 0;
                
                cmd.CommandText = "AddTaxableStatusCodeDetail";
                AddInsertParameters(cmd, parent);
                cmd.ExecuteNonQuery();
                // The output parameter carries the new key back into _databaseID, replacing 0.
                _databaseID = (int)cmd.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, TaxableStatusCode parent)
        {
            // The foreign key comes from the parent argument, not from _taxableStatusCodeID.
            cm.Parameters.AddWithValue("@TaxableStatusCodeID", parent.DatabaseID);
            cm.Parameters.AddWithValue("@Type", _type);
            cm.Parameters.AddWithValue("@DetailSourceID", _detailSourceID);
            cm.Parameters.AddWithValue("@TaxStatusID", _taxStatusID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        /// <summary Version="3.4.6">
        /// Updates in the database all changes made to the <see cref="TaxableStatusCodeDetail" /> object.
        /// </summary>
        internal void Update(SqlTransaction tr, TaxableStatusCode parent)
        {
            // The outer check returns for clean objects. The inner one runs the stored procedure
            // only when this object's own state is dirty, then UpdateChildren runs (it saves
            // nothing here).
            if (!this.IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, TaxableStatusCode parent)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;

                cmd.CommandText = "UpdateTaxableStatusCodeDetail";
                AddUpdateParameters(cmd, parent);
                cmd.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, TaxableStatusCode parent)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            // As in the insert, the parent's DatabaseID is sent, so an update points the row at
            // the parent passed in.
            cm.Parameters.AddWithValue("@TaxableStatusCodeID", parent.DatabaseID);
            cm.Parameters.AddWithValue("@Type", _type);
            cm.Parameters.AddWithValue("@DetailSourceID", _detailSourceID);
            cm.Parameters.AddWithValue("@TaxStatusID", _taxStatusID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {

        }

        /// <summary Version="3.4.6">
        /// Удаляет объект из базы данных.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // Unchanged objects and ones that never reached the table return without a database
            // call.
            if (!this.IsDirty) return;
            if (base.IsNew) return;
                ExecuteDelete(tr);
                // MarkNew after the delete means a later save of the same object would insert it
                // again.
                MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "DeleteTaxableStatusCodeDetail";
                cmd.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
        #endregion

    }

}
