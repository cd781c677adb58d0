using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region UserDefinedField

    /// <summary>
    /// This class implements a single UDF object
    /// </summary>
    [Serializable()]
    public class UserDefinedField : BusinessBase<UserDefinedField>
	{
		#region Variables

		private int _udfId;
        private int _masterId;
        private int _fieldId;
        private string _fieldName = string.Empty;
        private string _fieldType = string.Empty;
        private int _userlookupId;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Starts as the construction time, so a new field already passes the
        /// LastModifiedDateString required rule.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private int _categoryId;
        private int _fieldSortorder;
        private bool _createNoteOnPOS;

        #endregion : Variables

        #region Properties

        /// <summary>
        /// Gets and sets createnoteonpos
        /// </summary>
        public bool CreateNoteOnPOS
        {
            get { return _createNoteOnPOS; }
            set
            {
                if (!_createNoteOnPOS.Equals(value))
                {
                    _createNoteOnPOS = value;
                    PropertyHasChanged("CreateNoteOnPOS");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the udfid
        /// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int UdfId
		{
			get { return _udfId; }
		}

        /// <summary>
        /// Gets and sets masterid
        /// </summary>
        public int MasterId
        {
            get { return _masterId; }
            set
            {
                if (!_masterId.Equals(value))
                {
                    _masterId = value;
                    PropertyHasChanged("MasterId");
                }
            }
        }

        /// <summary>
        /// Gets and sets fieldid
        /// </summary>
        public int FieldId
        {
            get { return _fieldId; }
            set
            {
                if (!_fieldId.Equals(value))
                {
                    _fieldId = value;
                    PropertyHasChanged("FieldId");
                }
            }
        }

        /// <summary>
        /// Gets and sets fieldname
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_fieldName.Equals(value))
                {
                    _fieldName = value;
                    PropertyHasChanged("FieldName");
                }
            }
        }

        /// <summary>
        /// Gets and sets fieldtype
        /// </summary>
        public string FieldType
        {
            get { return _fieldType; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_fieldType.Equals(value))
                {
                    _fieldType = value;
                    PropertyHasChanged("FieldType");
                }
            }
        }

        /// <summary>
        /// Gets and sets userlookupid
        /// </summary>
        public int UserlookupId
        {
            get { return _userlookupId; }
            set
            {
                if (!_userlookupId.Equals(value))
                {
                    _userlookupId = value;
                    PropertyHasChanged("UserlookupId");
                }
            }
        }
   
        /// <summary>
        /// Gets and sets lastmodifiedby
        /// </summary>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets lastmodifieddate
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets and sets a lastmodifieddate string
        /// </summary>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                // SmartDate is compared with the raw string here, so the change check runs on the
                // text form rather than on a parsed date.
                if (!_lastModifiedDate.Equals(value))
                {
                    // Setting Text parses the string into the date; an empty string becomes an
                    // empty SmartDate rather than an error.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets and sets categoryid
        /// </summary>
        public int CategoryId
        {
            get { return _categoryId; }
            set
            {
                if (!_categoryId.Equals(value))
                {
                    _categoryId = value;
                    PropertyHasChanged("CategoryId");
                }
            }
        }

        /// <summary>
        /// Gets and sets fieldsortorder
        /// </summary>
        public int FieldSortOrder
        {
            get { return _fieldSortorder; }
            set
            {
                if (!_fieldSortorder.Equals(value))
                {
                    _fieldSortorder = value;
                    PropertyHasChanged("FieldSortOrder");
                }
            }
        }

        #endregion : Properties

        #region Overrides

        /// <summary>
        /// Gets the id value
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _udfId;
        }

        #endregion : Overrides
        #region  Validation Rules

        /// <summary>
        /// Adds the custom rules
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common rules
        /// </summary>
        private void AddCommonRules()
        {
            // FieldName Required
            ValidationRules.AddRule(CommonRules.StringRequired, "FieldName");
            // Fifty characters is the limit checked here; the setter trims first, so surrounding
            // spaces do not count.
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FieldName", 50));

            // FieldType Required
            ValidationRules.AddRule(CommonRules.StringRequired, "FieldType");
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FieldType", 50));

            // LastModifiedBy Required
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // LastModifiedDate Required
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Adds the business validation rules
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion : Validation Rules
        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="UserDefinedField" /> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="UserDefinedField" /> object.</returns>
        internal static UserDefinedField NewUserDefinedField()
        {
            return new UserDefinedField();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="UserDefinedField" /> object from the given <see cref="SafeDataReader" />.
        /// </summary>
        /// <param name="dr">A <see cref="SafeDataReader" /> object with the data for the business object.</param>
        /// <returns>A reference to the fetched <see cref="UserDefinedField" /> object.</returns>
        internal static UserDefinedField GetUserDefinedField(SafeDataReader dr)
        {
            return new UserDefinedField(dr);
        }

        #endregion : Factory Methods
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedField"/> class
        /// </summary>
        private UserDefinedField()
        {
            /* Require use of factory methods */ this.ValidationRules.CheckRules();
            // Child objects are saved only through their parent collection's connection, never on
            // their own.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedField"/> class
        /// </summary>
        /// <param name="dr"></param>
        private UserDefinedField(SafeDataReader dr)
        {
            // Marked as a child before Fetch so MarkOld and rule checks apply to a child object.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion : Constructors
        #region Data Access

        /// <summary>
        /// Fetches userdefinedfield
        /// </summary>
        /// <param name="dr"></param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Marking old before rule checks keeps a loaded row from being saved as an insert.
            MarkOld();
            // run business rules
            ValidationRules.CheckRules();

            // child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Fetches object
        /// </summary>
        /// <param name="dr"></param>
        private void FetchObject(SafeDataReader dr)
        {
            _udfId = dr.GetInt32("UDF_ID");
            _masterId = dr.GetInt32("Master_ID");
            _fieldId = dr.GetInt32("Field_ID");
            _fieldName = dr.GetString("Field_Name");
            _fieldType = dr.GetString("Field_Type");
            _userlookupId = dr.GetInt32("UserLookup_ID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The loaded date keeps the EmptyIsMin setting of the default date, so a NULL column
            // stays an empty SmartDate in the same mode.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _categoryId = dr.GetInt32("Category_ID");
            _fieldSortorder = dr.GetInt32("Field_Sort_Order");
            _createNoteOnPOS = dr.GetBoolean("CreateNoteOnPOS");
        }

        /// <summary>
        /// Fetches children
        /// </summary>
        /// <param name="dr"></param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts udfid
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        /// <param name="parent">Parent UserDefinedFields</param>
        internal void Insert(SqlConnection cn, UserDefinedFields parent)
        {
            // A clean object has nothing to write, so no row is inserted for an untouched new
            // item.
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            // Marking old after the id is known means the next save goes through Update with the
            // new UDF_ID.
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the insert
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="parent"></param>
        private void ExecuteInsert(SqlConnection cn, UserDefinedFields parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddUserDefinedField";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The cast assumes the procedure always sets the output; a NULL output would throw
                // here.
                _udfId = (int)cm.Parameters["@NewUDF_ID"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters
        /// </summary>
        /// <param name="cm"></param>
        /// <param name="parent"></param>
        private void AddInsertParameters(SqlCommand cm, UserDefinedFields parent)
        {
            cm.Parameters.AddWithValue("@Master_ID", _masterId);
            cm.Parameters.AddWithValue("@Field_ID", _fieldId);
            cm.Parameters.AddWithValue("@Field_Name", _fieldName);
            cm.Parameters.AddWithValue("@Field_Type", _fieldType);
            // A zero lookup id is sent as NULL, so a field without a lookup list stores no
            // reference rather than a link to row zero.
            if (_userlookupId != 0)
            {
                cm.Parameters.AddWithValue("@UserLookup_ID", _userlookupId);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserLookup_ID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue sends an empty date as DBNull instead of a minimum date.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Category_ID", _categoryId);
            cm.Parameters.AddWithValue("@Field_Sort_Order", _fieldSortorder);
            cm.Parameters.AddWithValue("@CreateNoteOnPOS", _createNoteOnPOS);
            // The initial value only types the parameter; the stored procedure supplies the real
            // id on output.
            cm.Parameters.AddWithValue("@NewUDF_ID", _udfId).Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates udfid
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        /// <param name="parent">Parent UserDefinedFields</param>
        internal void Update(SqlConnection cn, UserDefinedFields parent)
        {
            // This check already returns for clean objects, so the IsDirty test below always
            // succeeds.
            if (!IsDirty)
                return;

            if (this.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the update
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="parent"></param>
        private void ExecuteUpdate(SqlConnection cn, UserDefinedFields parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateUserDefinedField";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters
        /// </summary>
        /// <param name="cm"></param>
        /// <param name="parent"></param>
        private void AddUpdateParameters(SqlCommand cm, UserDefinedFields parent)
        {
            // The audit values are overwritten from the current user and clock on every update,
            // replacing anything set through LastModifiedBy or LastModifiedDateString.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            cm.Parameters.AddWithValue("@UDF_ID", _udfId);
            cm.Parameters.AddWithValue("@Master_ID", _masterId);
            cm.Parameters.AddWithValue("@Field_ID", _fieldId);
            cm.Parameters.AddWithValue("@Field_Name", _fieldName);
            cm.Parameters.AddWithValue("@Field_Type", _fieldType);
            if (_userlookupId != 0)
            {
                cm.Parameters.AddWithValue("@UserLookup_ID", _userlookupId);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserLookup_ID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Category_ID", _categoryId);
            cm.Parameters.AddWithValue("@Field_Sort_Order", _fieldSortorder);
            cm.Parameters.AddWithValue("@CreateNoteOnPOS", _createNoteOnPOS);
        }

        /// <summary>
        /// Updates the children
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Deletes self
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // An item removed before any change is treated as having nothing to delete, even if it
            // was loaded from the database.
            if (!IsDirty)
                return;
            // A new item was never stored, so there is no row to delete.
            if (IsNew)
                return;

            ExecuteDelete(cn);
            // After the row is gone the object is marked new, so saving it again would insert it
            // instead of updating a missing row.
            MarkNew();
        }

        /// <summary>
        /// Executes the delete
        /// </summary>
        /// <param name="cn"></param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteUserDefinedField";
                cm.Parameters.AddWithValue("@UDF_ID", _udfId);
                    cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
    #endregion
}
