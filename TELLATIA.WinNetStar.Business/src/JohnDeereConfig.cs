/*
 * Holds one account configuration row for a location as a CSLA child object, loaded and saved by
 * the JohnDeereConfigs list. The internal factories either create a blank child or build one from
 * the current row of a reader that the list is iterating. The list later passes its open
 * connection to Insert, Update or DeleteSelf. Insert reads the new database key back from an
 * output parameter, and update and delete address the row by that key. Empty strings and a false
 * Inactive flag are written as DBNull, and the modification date uses SmartDate, so an empty date
 * also goes out as DBNull.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class JohnDeereConfig : BusinessBase<JohnDeereConfig>
    {
        private int _databaseId = 0;
        private int _locationId = 0;
        private string _mainAccount = String.Empty;
        private string _sourceAccount = String.Empty;
        private bool _inactive = false;
        private string _lastModifiedBy = String.Empty;
        /// <summary>
        /// SmartDate(false) treats an empty date as the maximum date rather than the minimum.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(false);

        // Key Value
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }
        public string MainAccount
        {
            get
            {
                CanReadProperty("MainAccount", true);
                return _mainAccount;
            }
            set
            {
                CanWriteProperty("MainAccount", true);
                if (value == null) value = string.Empty;
                if (!_mainAccount.Equals(value))
                {
                    _mainAccount = value;
                    PropertyHasChanged("MainAccount");
                }
            }
        }
        public string SourceAccount
        {
            get
            {
                CanReadProperty("SourceAccount", true);
                return _sourceAccount;
            }
            set
            {
                CanWriteProperty("SourceAccount", true);
                if (value == null) value = string.Empty;
                if (!_sourceAccount.Equals(value))
                {
                    _sourceAccount = value;
                    PropertyHasChanged("SourceAccount");
                }
            }
        }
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
        public DateTime LastModifiedDate
        {
            // Get only
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Because the field was built with SmartDate(false), an empty date comes back here
                // as DateTime.MaxValue.
                return _lastModifiedDate.Date;
            }
        }
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Text is an empty string for an empty date, so this is the form that shows blank
                // values.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Setting Text parses the string; an empty string makes the date empty, which
                    // DBValue later writes as DBNull.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        // Used for CSLA
        protected override object GetIdValue()
        {
            // Returns the database key, which is 0 until Insert assigns it.
            return _databaseId;
        }

        // Add custom validation rules
        private void AddCustomRules()
        {
        }
        // Add validation rules 
        private void AddCommonRules()
        {

            // Main Account maximum of 6 characters
            this.ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("MainAccount", 6));


            // Source Account maximum of 6 characters
            this.ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("SourceAccount", 6));

            // Last Modified By maximum of 50 characters
            this.ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }
        /// <summary>
        /// No field is required here, only length limits: 6 characters for MainAccount and
        /// SourceAccount and 50 for LastModifiedBy; for example "1234567" breaks an account rule
        /// and "123456" passes.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        // Allow object authorization rules
        protected override void AddAuthorizationRules()
        {
            // For my project, since this is for internal tools, all users
            // are authorized to edit the fields.
        }

        internal static JohnDeereConfig NewJohnDeereConfig()
        {
            // Uses the private constructor that checks rules and marks the object as a child, so
            // it is saved through its parent list rather than on its own.
            return new JohnDeereConfig();
        }

        internal static JohnDeereConfig GetJohnDeereConfig(SafeDataReader dr)
        {
            // The reader must already be positioned on a row, because this path never calls Read.
            return new JohnDeereConfig(dr);
        }

        /// <summary>
        /// MarkAsChild makes a direct Save on this object throw in CSLA, so it is saved only
        /// through JohnDeereConfigs.
        /// </summary>
        private JohnDeereConfig() { this.ValidationRules.CheckRules(); this.MarkAsChild(); }
        private JohnDeereConfig(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears the new and dirty flags so a just-loaded row is not written on the
            // next list save; the rules run afterwards because the fields were set directly.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _mainAccount = dr.GetString("MainAccount");
            _sourceAccount = dr.GetString("SourceAccount");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing EmptyIsMin keeps the loaded date on the same empty-is-maximum convention as
            // the field's initializer, and a NULL column becomes an empty date.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }
        private void FetchChildren(SafeDataReader dr) { }

        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;
            ExecuteInsert(cn);
            // Clearing the new flag after the insert makes a later list save update this row
            // instead of inserting it again.
            MarkOld();
            UpdateChildren(cn);
        }
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddJohnDeereConfig";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Reads the key generated by AddJohnDeereConfig from the output parameter declared
                // in AddInsertParameters, which only holds it after ExecuteNonQuery.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            if (_mainAccount.Length > 0)
                cm.Parameters.AddWithValue("@MainAccount", _mainAccount);
            else
                cm.Parameters.AddWithValue("@MainAccount", DBNull.Value);
            if (_sourceAccount.Length > 0)
                cm.Parameters.AddWithValue("@SourceAccount", _sourceAccount);
            else
                cm.Parameters.AddWithValue("@SourceAccount", DBNull.Value);
            // Inactive is sent only when true; false goes out as DBNull, the same way empty
            // strings do.
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            if (_lastModifiedBy.Length > 0)
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            else
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            // DBValue yields DBNull for an empty date and the DateTime otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The current value, 0 for a new row, seeds the parameter; its direction is then
            // switched to Output so the procedure can return the new key.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction =
                    ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (base.IsDirty) { ExecuteUpdate(cn); MarkOld(); }
            UpdateChildren(cn);
        }
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateJohnDeereConfig";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Rows are matched by Database_ID, so this must be the key assigned at insert or
            // loaded by FetchObject.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            if (_mainAccount.Length > 0)
                cm.Parameters.AddWithValue("@MainAccount", _mainAccount);
            else
                cm.Parameters.AddWithValue("@MainAccount", DBNull.Value);
            if (_sourceAccount.Length > 0)
                cm.Parameters.AddWithValue("@SourceAccount", _sourceAccount);
            else
                cm.Parameters.AddWithValue("@SourceAccount", DBNull.Value);
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            if (_lastModifiedBy.Length > 0)
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            else
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }
        private void UpdateChildren(SqlConnection cn) { }

        internal void DeleteSelf(SqlConnection cn)
        {

            if (!IsDirty) return;
            // A new object has no row in the database yet, so there is nothing to delete.
            if (IsNew) return;
            ExecuteDelete(cn);
            // MarkNew after the delete means saving this same object again would insert it rather
            // than update a row that no longer exists.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteJohnDeereConfig";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
    }

}
