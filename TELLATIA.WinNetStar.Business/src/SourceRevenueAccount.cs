/*
 * Holds one row that links a source, document type and customer type to a revenue account, plus a
 * read-only COGS account and last-modified audit fields, as a CSLA child object. Code in the same
 * assembly creates it with NewSourceRevenueAccount or loads it from a SafeDataReader with
 * GetSourceRevenueAccount. It later passes an open SqlConnection to Insert, Update or DeleteSelf,
 * and each of those calls a stored procedure only when the object is dirty. New objects carry
 * negative temporary IDs from a shared static counter until an insert replaces them with the ID
 * the procedure returns.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class SourceRevenueAccount : BusinessBase<SourceRevenueAccount>
    {
        #region Business Properties
        
        /// <summary>
        /// Shared by every instance and changed with Interlocked.Decrement, so each new object gets
        /// a distinct negative ID (-1, then -2, and so on), even across threads.
        /// </summary>
        private static int _lastId;
    
        private int _databaseID;
        /// <summary>
        /// The attribute marks DatabaseID as primary key and identity for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                // Passing true makes CSLA throw if the user may not read; AddAuthorizationRules
                // adds no rules, so the read is allowed.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }


        private int _sourceID;
        public int SourceID
        {
            get
            {
                CanReadProperty("SourceID", true);
                return _sourceID;
            }
            set
            {
                CanWriteProperty("SourceID", true);
                // Comparing first keeps an unchanged value from marking the object dirty or
                // rerunning validation.
                if (!_sourceID.Equals(value))
                {
                    _sourceID = value;
                    PropertyHasChanged("SourceID");
                }
            }
        }

        private int _documentTypeID;
        public int DocumentTypeID
        {
            get
            {
                CanReadProperty("DocumentTypeID", true);
                return _documentTypeID;
            }
            set
            {
                CanWriteProperty("DocumentTypeID", true);
                if (!_documentTypeID.Equals(value))
                {
                    _documentTypeID = value;
                    PropertyHasChanged("DocumentTypeID");
                }
            }
        }

        private int _customerTypeID;
        public int CustomerTypeID
        {
            get
            {
                CanReadProperty("CustomerTypeID", true);
                return _customerTypeID;
            }
            set
            {
                CanWriteProperty("CustomerTypeID", true);
                if (!_customerTypeID.Equals(value))
                {
                    _customerTypeID = value;
                    PropertyHasChanged("CustomerTypeID");
                }
            }
        }

        private int _revenueAccountID;
        public int RevenueAccountID
        {
            get
            {
                CanReadProperty("RevenueAccountID", true);
                return _revenueAccountID;
            }
            set
            {
                CanWriteProperty("RevenueAccountID", true);
                if (!_revenueAccountID.Equals(value))
                {
                    _revenueAccountID = value;
                    PropertyHasChanged("RevenueAccountID");
                }
            }
        }

        private int _cogsAccountID;
        /// <summary>
        /// Read-only: set only by FetchObject and never sent in the insert or update parameters.
        /// </summary>
        public int COGSAccountID
        {
            get
            {
                CanReadProperty("COGSAccountID", true);
                return _cogsAccountID;
            }
        }

        /// <summary>
        /// Defaults to the current user's identity name when the object is constructed;
        /// ExecuteUpdate overwrites it, but ExecuteInsert sends whatever value it holds.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return this._lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                // Null is stored as empty, which the StringRequired rule then reports as broken.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Starts as today's date without a time; ExecuteUpdate replaces it with DateTime.Now,
        /// including the time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return this._lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Exposes the date as SmartDate text so it can be edited as a string.
                return this._lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                // Assigning Text makes SmartDate parse the string; a value equal to the current
                // one skips the change notification.
                if (!_lastModifiedDate.Equals((object)value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        
        #endregion

        #region Factory Methods

        /// <summary>
        /// Rules are checked first so a new object starts with its broken rules already known.
        /// MarkAsChild makes CSLA refuse a direct Save, so a parent must persist it. The object
        /// then takes the next temporary negative ID.
        /// </summary>
        private SourceRevenueAccount()
        { 
            ValidationRules.CheckRules();
            MarkAsChild();
            _databaseID = System.Threading.Interlocked.Decrement (ref _lastId);      
        }
        internal static SourceRevenueAccount NewSourceRevenueAccount()
        {
            return new SourceRevenueAccount();
        }
        
        internal static SourceRevenueAccount GetSourceRevenueAccount(SafeDataReader dr)
        {
            return new SourceRevenueAccount(dr);
        }
        
        /// <summary>
        /// No temporary ID is taken here, because FetchObject overwrites _databaseID from the row.
        /// </summary>
        private SourceRevenueAccount(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
    
        #region Data Access
        /// <summary>
        /// CSLA uses this value for object identity, so the distinct negative IDs keep unsaved
        /// objects apart.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }
        
        /// <summary>
        /// Fields are loaded before MarkOld clears the new and dirty flags, and rules are then
        /// checked against the loaded values.
        /// </summary>
        private void Fetch (SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            // child properties
            FetchChildren(dr);
        }
        
        private void FetchObject (SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _sourceID = dr.GetInt32("SourceID");
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _customerTypeID = dr.GetInt32("CustomerTypeID");
            _revenueAccountID = dr.GetInt32("RevenueAccountID");
            _cogsAccountID = dr.GetInt32("COGSAccountID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the current EmptyIsMin flag keeps the same empty-date convention when the
            // column is null.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }
        
        /// <summary>
        /// Empty because this object has no child objects.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        
        internal void Insert (SqlConnection cn)
        {
            // A freshly constructed CSLA object counts as dirty, so a new object is inserted even
            // if none of its fields were edited.
            if (!IsDirty)
                return;
                
            ExecuteInsert(cn);
            
            // Marking it old after the insert sends later saves through Update instead of another
            // insert.
            MarkOld();

            // update child objects
            UpdateChildren(cn);
        }
        
        private void ExecuteInsert (SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the stored procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSourceRevenueAccount";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The output parameter is read only after execution, replacing the temporary
                // negative ID with the new row's ID.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }
        
        private void AddInsertParameters (SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@SourceID", _sourceID);
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            cm.Parameters.AddWithValue("@CustomerTypeID", _customerTypeID);
            cm.Parameters.AddWithValue("@RevenueAccountID", _revenueAccountID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue sends DBNull for an empty date and a DateTime otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The temporary ID only seeds the parameter; the procedure's output value is what gets
            // read back.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update (SqlConnection cn)
        {
            if (!IsDirty)
                return;
                
            // Only changes to the object's own fields run the update procedure; UpdateChildren
            // runs either way and does nothing here.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            
            // update child objects
            UpdateChildren(cn);
        }
        
        private void ExecuteUpdate (SqlConnection cn)
        {
            // The stamp is set before the parameters are built, so the row records the current
            // time and user. The fields are set directly, so no change notification or rule check
            // runs.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSourceRevenueAccount";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            } 
        }
        
        private void AddUpdateParameters (SqlCommand cm)
        {
            // DatabaseID selects the row; COGSAccountID is not sent.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@SourceID", _sourceID);
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            cm.Parameters.AddWithValue("@CustomerTypeID", _customerTypeID);
            cm.Parameters.AddWithValue("@RevenueAccountID", _revenueAccountID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }
        
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// A clean object skips the delete, and a new object never reached the database, so it has
        /// nothing to remove.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            
            // if we're new then don't update
            if (IsNew)
                return;
            
            ExecuteDelete(cn);
            
            // After the delete the object counts as not in the database, so saving it again would
            // insert it.
            MarkNew();
        }
        
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSourceRevenueAccount";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion


        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            // LastModifiedBy is limited to 50 characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // An empty date text breaks this rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// CSLA calls this to register the validation rules that CheckRules later evaluates.
        /// </summary>
        protected override void AddBusinessRules()
        {
        
            // add common rules...
            AddCommonRules();
        
            // ...and add custom rules
            AddCustomRules();
        }

        /// <summary>
        /// No per-property authorization rules are added, so the CanReadProperty and
        /// CanWriteProperty checks allow access.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        
	}
}
