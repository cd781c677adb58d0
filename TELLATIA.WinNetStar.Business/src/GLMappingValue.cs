/*
 * Holds one GL mapping value row as a CSLA child object, with editable properties that trim
 * account strings and record changes. Instances come only from internal factories, either empty or
 * built from a SafeDataReader positioned on a row, and are always marked as children. They are
 * saved through their parent's transaction via Insert, Update and DeleteSelf. Each save stamps the
 * current user and time, sends a zero COAMappingID and empty optional strings as database nulls,
 * and then calls MarkOld or MarkNew so the object's state matches the stored row.
 */
using System;
using System.Web;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Security.Principal;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar;
using Csla.Validation;


namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// GLMappingValue.<br/>
	/// This is a generated <see cref="GLMappingValue"/> business object.
	/// </summary>
	[Serializable]
	public class GLMappingValue : BusinessBase<GLMappingValue>
	{
        int _databaseID = 0;
        int _companyID = 0;
        int _cOAMappingID = 0;
        string _accountClassification = string.Empty;
        string _accountNumber = string.Empty;
        string _accountDescription = string.Empty;
        string _accountType = string.Empty;
        string _offsetAccountNumber = string.Empty;
        bool _inactive = false;
        /// <summary>
        /// Set from the current user at construction and replaced with the saving user on each
        /// Insert and Update.
        /// </summary>
        string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Filled only by FetchObject; there is no setter, so a new object keeps an empty
        /// description.
        /// </summary>
        string _cOAMappingDescription = string.Empty;
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

	    #region Business Properties
	    /// <summary>
		/// Gets the Database ID.
		/// </summary>
		/// <value>The Database ID.</value>
		[System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
		{
			// This is 0 until the row is loaded or ExecuteInsert reads back the new id;
			// ExecuteUpdate and ExecuteDelete use it as the key.
			get
			{
				CanReadProperty("DatabaseID", true);
				return _databaseID;
			}
		}

		/// <summary>
		/// Gets the Description.
		/// </summary>
		/// <value>The Description.</value>
		public string COAMappingDescription
		{
			get
			{ 
                CanReadProperty("COAMappingDescription", true); 
                return _cOAMappingDescription; 
			}
		}

		/// <summary>
		/// Gets or sets the Company ID.
		/// </summary>
		/// <value>The Company ID.</value>
        public int CompanyID
		{
			get
			{
				CanReadProperty("CompanyID", true);
				return _companyID;
			}
			set
			{
                CanWriteProperty("CompanyID", true);
				if (!_companyID.Equals(value))
				{
					_companyID = value;
					PropertyHasChanged("CompanyID");
				}
			}
		}

		/// <summary>
		/// Gets or sets the COA Mapping ID.
		/// </summary>
		/// <value>The COA Mapping ID.</value>
        public int COAMappingID
		{
			get
			{
				CanReadProperty("COAMappingID", true);
				return _cOAMappingID;
			}
			set
			{
                CanWriteProperty("COAMappingID", true);
				if (!_cOAMappingID.Equals(value))
				{
					_cOAMappingID = value;
					PropertyHasChanged("COAMappingID");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Account Classification.
		/// </summary>
		/// <value>The Account Classification.</value>
        public string AccountClassification
		{
			get
			{
				CanReadProperty("AccountClassification", true);
				return _accountClassification;
			}
			set
			{
                CanWriteProperty("AccountClassification", true);
                if (value == null) value = string.Empty;
                // Values are trimmed before comparison, so assigning " 4000 " when the field
                // already holds "4000" raises no change. Whitespace-only input becomes empty, and
                // AddInsertParameters then sends it as null.
                value = value.Trim();
				if (!_accountClassification.Equals(value))
				{
					_accountClassification = value;
					PropertyHasChanged("AccountClassification");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Account Number.
		/// </summary>
		/// <value>The Account Number.</value>
        public string AccountNumber
		{
			get
			{
				CanReadProperty("AccountNumber", true);
				return _accountNumber;
			}
			set
			{
                CanWriteProperty("AccountNumber", true);
                if (value == null) value = string.Empty;
                // AccountNumber is trimmed in the same way, but an empty result breaks
                // StringRequired instead of being sent as null.
                value = value.Trim();
				if (!_accountNumber.Equals(value))
				{
					_accountNumber = value;
					PropertyHasChanged("AccountNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Account Description.
		/// </summary>
		/// <value>The Account Description.</value>
        public string AccountDescription
		{
			get
			{
				CanReadProperty("AccountDescription", true);
				return _accountDescription;
			}
			set
			{
                CanWriteProperty("AccountDescription", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
				if (!_accountDescription.Equals(value))
				{
					_accountDescription = value;
					PropertyHasChanged("AccountDescription");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Account Type.
		/// </summary>
		/// <value>The Account Type.</value>
        public string AccountType
		{
			get
			{
				CanReadProperty("AccountType", true);
				return _accountType;
			}
			set
			{
                CanWriteProperty("AccountType", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
				if (!_accountType.Equals(value))
				{
					_accountType = value;
					PropertyHasChanged("AccountType");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Offset Account Number.
		/// </summary>
		/// <value>The Offset Account Number.</value>
        public string OffsetAccountNumber
		{
			get
			{
				CanReadProperty("OffsetAccountNumber", true);
				return _offsetAccountNumber;
			}
			set
			{
                CanWriteProperty("OffsetAccountNumber", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
				if (!_offsetAccountNumber.Equals(value))
				{
					_offsetAccountNumber = value;
					PropertyHasChanged("OffsetAccountNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Inactive.
		/// </summary>
		/// <value>The Inactive.</value>
        public bool Inactive
		{
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
                CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Last Modified By.
		/// </summary>
		/// <value>The Last Modified By.</value>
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
                // Unlike the account fields, LastModifiedBy is not trimmed.
                if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		/// <summary>
		/// Gets the Last Modified Date.
		/// </summary>
		/// <value>The Last Modified Date.</value>
		public DateTime LastModifiedDate
		{
			get
			{ 
                CanReadProperty("LastModifiedDate", true); 
                return _lastModifiedDate.Date; 
			}
		}

		/// <summary>
		/// Gets or sets the Last Modified Date.
		/// </summary>
		/// <value>The Last Modified Date.</value>
        public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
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

		#region Factory Methods

		/// <summary>
		/// Used for new items. The rules run at once, so an empty AccountNumber is reported as
		/// broken from the start, and MarkAsChild means the item is saved through its parent.
		/// </summary>
		private GLMappingValue() 
		{ /* require use of factory method */
		    ValidationRules.CheckRules();
		    MarkAsChild();
		}

		internal static GLMappingValue NewGLMappingValue()
		{
		    return new GLMappingValue();
		}

		/// <summary>
		/// The reader must already be positioned on a row, because this path never calls Read.
		/// </summary>
		internal static GLMappingValue GetGLMappingValue(SafeDataReader dr)
		{
			return new GLMappingValue(dr);
		}
	
		private GLMappingValue(SafeDataReader dr)
		{
		    // MarkAsChild runs before Fetch, so the object is already a child when Fetch marks it
		    // old.
		    MarkAsChild();
            Fetch(dr);
		}

		#endregion

        #region " Data Access "
		private void Fetch(SafeDataReader dr)
		{
            // Value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags set during construction, so a freshly loaded
            // item is not saved again unless it is edited.
            MarkOld();
            // The rules run after the values are loaded, so the broken-rule state matches the
            // stored data.
            ValidationRules.CheckRules();
            FetchChildren(dr);
		}

        private void FetchObject(SafeDataReader dr)
		{
			_databaseID = dr.GetInt32("DatabaseID");
            _companyID = dr.GetInt32("CompanyID");
            _cOAMappingID = dr.GetInt32("COAMappingID");
            _accountClassification = dr.GetString("AccountClassification");
            _cOAMappingDescription = dr.GetString("COAMappingDescription");
            _accountNumber = dr.GetString("AccountNumber");
            _accountDescription = dr.GetString("AccountDescription");
            _accountType = dr.GetString("AccountType");
            _offsetAccountNumber = dr.GetString("OffsetAccountNumber");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The stored timestamp is read with the SmartDate's existing EmptyIsMin setting.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		private void FetchChildren(SafeDataReader dr)
		{
        }

		/// <summary>
		/// Does nothing when the item is unchanged. Otherwise it stamps the audit fields, runs
		/// AddGLMappingValue inside the caller's transaction and then calls MarkOld, so a later
		/// save sends UpdateGLMappingValue instead of inserting again.
		/// </summary>
		internal void Insert(SqlTransaction tr)
		{
            if (!IsDirty)
                return;

            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            ExecuteInsert(tr);
            MarkOld();
            UpdateChildren(tr);
		}

		private void ExecuteInsert(SqlTransaction tr)
		{
			using (var cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddGLMappingValue";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();

                // Reads back the id that the stored procedure wrote into the output parameter.
                _databaseID = (int) cm.Parameters["@NewDatabaseID"].Value;
			}
		}

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            // A COAMappingID of 0 is sent as a database null rather than as 0.
            if (_cOAMappingID != 0)
                cm.Parameters.AddWithValue("@COAMappingID", _cOAMappingID);
            else
                cm.Parameters.AddWithValue("@COAMappingID", DBNull.Value);
            // Each optional string is sent as DBNull when it is empty; for example, an AccountType
            // of "" is stored as NULL. AccountNumber is always sent as its value, and validation
            // requires it to be non-empty.
            if (_accountClassification.Length > 0)
                cm.Parameters.AddWithValue("@AccountClassification", _accountClassification);
            else
                cm.Parameters.AddWithValue("@AccountClassification", DBNull.Value);
            cm.Parameters.AddWithValue("@AccountNumber", _accountNumber);
            if (_accountDescription.Length > 0)
                cm.Parameters.AddWithValue("@AccountDescription", _accountDescription);
            else
                cm.Parameters.AddWithValue("@AccountDescription", DBNull.Value);
            if (_accountType.Length > 0)
                cm.Parameters.AddWithValue("@AccountType", _accountType);
            else
                cm.Parameters.AddWithValue("@AccountType", DBNull.Value);
            if (_offsetAccountNumber.Length > 0)
                cm.Parameters.AddWithValue("@OffsetAccountNumber", _offsetAccountNumber);
            else
                cm.Parameters.AddWithValue("@OffsetAccountNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // Declared as an output parameter; the value sent in is the current _databaseID, which
            // is 0 for a new item.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Skips unchanged items. Otherwise it stamps the audit fields, runs UpdateGLMappingValue
        /// in the caller's transaction, and then calls MarkOld to clear the dirty flag.
        /// </summary>
        internal void Update(SqlTransaction tr)
		{
            if (!IsDirty)
                return;

            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }
            UpdateChildren(tr);
		}

		private void ExecuteUpdate(SqlTransaction tr)
		{
			using (var cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateGLMappingValue";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Mirrors the insert parameters, keyed by DatabaseID, with the same null handling for
            // zero and empty values.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            if (_cOAMappingID != 0)
                cm.Parameters.AddWithValue("@COAMappingID", _cOAMappingID);
            else
                cm.Parameters.AddWithValue("@COAMappingID", DBNull.Value);
            if (_accountClassification.Length > 0)
                cm.Parameters.AddWithValue("@AccountClassification", _accountClassification);
            else
                cm.Parameters.AddWithValue("@AccountClassification", DBNull.Value);
            cm.Parameters.AddWithValue("@AccountNumber", _accountNumber);
            if (_accountDescription.Length > 0)
                cm.Parameters.AddWithValue("@AccountDescription", _accountDescription);
            else
                cm.Parameters.AddWithValue("@AccountDescription", DBNull.Value);
            if (_accountType.Length > 0)
                cm.Parameters.AddWithValue("@AccountType", _accountType);
            else
                cm.Parameters.AddWithValue("@AccountType", DBNull.Value);

            if (_offsetAccountNumber.Length > 0)
                cm.Parameters.AddWithValue("@OffsetAccountNumber", _offsetAccountNumber);
            else
                cm.Parameters.AddWithValue("@OffsetAccountNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

		private void UpdateChildren(SqlTransaction tr)
		{
        }

        /// <summary>
        /// Makes no database call when IsDirty is false, or when the item is still new and has no
        /// stored row. After a delete, MarkNew records that the row no longer exists.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
		{
            if (!IsDirty)
                return;
            // if we're new then don't update the database
            if (IsNew)
                return;

            ExecuteDelete(tr);
            MarkNew();
		}

		private void ExecuteDelete(SqlTransaction tr)
		{
			using (var cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteGLMappingValue";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion

        #region " Validation "

        /// <summary>
        /// CSLA uses this value to identify the object; all unsaved items return 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #region Common Rules

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// AccountNumber must be non-empty, and it and AccountDescription are limited to 50
        /// characters. LastModifiedBy must be non-empty and at most 50 characters, and
        /// LastModifiedDateString must be non-empty.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(
                CommonRules.StringRequired,
                "AccountNumber");
            ValidationRules.AddRule(
                CommonRules.StringMaxLength, 
                new CommonRules.MaxLengthRuleArgs("AccountNumber", 50));
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("AccountDescription", 50));
            ValidationRules.AddRule(
                CommonRules.StringRequired,
                "LastModifiedBy");
            ValidationRules.AddRule(
                CommonRules.StringMaxLength, 
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(
                CommonRules.StringRequired, "LastModifiedDateString");
        }

        #endregion
        /// <summary>
        /// Allows the set up of custom rules to be run on Validate
        /// </summary>
		protected override void AddBusinessRules()
		{
            AddCommonRules();
            AddCustomRules();
		}

        /// <summary>
        /// Allows the set up of custom shared authorization rules
        /// </summary>
		/// <remarks>
  		/// No special authorization rules, so this method is 
        /// empty but remains for use in subclasses.
        /// </remarks>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

	}
}
