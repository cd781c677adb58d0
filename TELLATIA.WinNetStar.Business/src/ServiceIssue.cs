using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceIssue (editable child object).<br/>
    /// This is a generated <see cref="ServiceIssue"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ServiceIssueList"/> collection.
    /// </remarks>
    [Serializable]
    public class ServiceIssue: BusinessBase<ServiceIssue>
    {
        #region Business Properties
        
        private int _id;
        /// <summary>
        /// Gets the Issue ID.
        /// </summary>
        /// <value>The Id.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        
        private string _issueType = string.Empty;
        /// <summary>
        /// Gets and sets the Issue Type value.
        /// </summary>
        /// <value>The Issue Type.</value>
        public string IssueType
        {
            get { return _issueType; }
            set
            {
                // Null is stored as an empty string, so the Equals call below never runs on null
                // and the StringRequired rule sees an empty value.
                if (value == null) value = string.Empty;
                // The value is written and the object marked dirty only when it actually differs.
                // Setting the same text again leaves IsDirty unchanged.
                if (!_issueType.Equals(value))
                {
                    _issueType = value;
                    PropertyHasChanged("IssueType");
                }
            }
        }
        
        private string _issueTypeUserDefined = string.Empty;
        /// <summary>
        /// Gets and sets the Issue Type User Defined value.
        /// </summary>
        /// <value>The Issue Type User Defined.</value>
        public string IssueTypeUserDefined
        {
            get { return _issueTypeUserDefined; }
            set
            {
                // Null is coerced to empty for the same reason as in IssueType, so the required
                // rule can fail on it.
                if (value == null) value = string.Empty;
                if (!_issueTypeUserDefined.Equals(value))
                {
                    _issueTypeUserDefined = value;
                    PropertyHasChanged("IssueTypeUserDefined");
                }
            }
        }
        
        private string _issueCategory = string.Empty;
        /// <summary>
        /// Gets and sets the Issue Category value.
        /// </summary>
        /// <value>The Issue Category.</value>
        public string IssueCategory
        {
            get { return _issueCategory; }
            set
            {
                // An empty category is later sent to the database as DBNull, so null, empty and
                // "no category" all end up the same.
                if (value == null) value = string.Empty;
                if (!_issueCategory.Equals(value))
                {
                    _issueCategory = value;
                    PropertyHasChanged("IssueCategory");
                }
            }
        }
        
        private string _issueCode = string.Empty;
        /// <summary>
        /// Gets and sets the Issue Code value.
        /// </summary>
        /// <value>The Issue Code.</value>
        public string IssueCode
        {
            get { return _issueCode; }
            set
            {
                // Null becomes empty, which the StringRequired rule on IssueCode then reports as
                // broken.
                if (value == null) value = string.Empty;
                if (!_issueCode.Equals(value))
                {
                    _issueCode = value;
                    PropertyHasChanged("IssueCode");
                }
            }
        }
        
        private string _issueDescription = string.Empty;
        /// <summary>
        /// Gets and sets the Issue Description value.
        /// </summary>
        /// <value>The Issue Description.</value>
        public string IssueDescription
        {
            get { return _issueDescription; }
            set
            {
                // Null becomes empty, so the 255-character and required rules always get a string.
                if (value == null) value = string.Empty;
                if (!_issueDescription.Equals(value))
                {
                    _issueDescription = value;
                    PropertyHasChanged("IssueDescription");
                }
            }
        }
        
        private string _companyLocation = string.Empty;
        /// <summary>
        /// Gets and sets the Company Location value.
        /// </summary>
        /// <value>The Company Location.</value>
        public string CompanyLocation
        {
            get { return _companyLocation; }
            set
            {
                // Null becomes empty, which the StringRequired rule on CompanyLocation then flags.
                if (value == null) value = string.Empty;
                if (!_companyLocation.Equals(value))
                {
                    _companyLocation = value;
                    PropertyHasChanged("CompanyLocation");
                }
            }
        }
        
        private bool _inactive = false;
        /// <summary>
        /// Gets and sets the Inactive value.
        /// </summary>
        /// <value><c>true</c> if Inactive; otherwise, <c>false</c>.</value>
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                // Bool has no null case, so only a real change marks the object dirty.
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }
        
        /// <summary>
        /// New objects default to the current CSLA user's name. Loaded objects overwrite this from
        /// the Last_Modified_By column.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Gets and sets the Last Modified By value.
        /// </summary>
        /// <value>The Last Modified By.</value>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                // Null becomes empty, so the StringRequired rule on LastModifiedBy fails instead
                // of the Equals call throwing.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        
        /// <summary>
        /// New objects are stamped with the local time when they are constructed. ExecuteUpdate
        /// re-stamps the time before each update is saved.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// Gets the Last Modified Date value.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public DateTime LastModifiedDate
        {
            // Read-only DateTime view. Text-based editing goes through LastModifiedDateString.
            get { return _lastModifiedDate.Date; }
        }
        
        /// <summary>
        /// Gets and sets the Last Modified Date value.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public string LastModifiedDateString
        {
            get	{ return _lastModifiedDate.Text; }
            set {
                // Null becomes empty text before it is handed to SmartDate.
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // SmartDate parses the text. The StringRequired rule on LastModifiedDateString
                    // checks the result.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ServiceIssue"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ServiceIssue"/> object.</returns>
        internal static ServiceIssue NewServiceIssue()
        {
            // Creates a child with validation already run, so any required-field rules are broken
            // until those fields are filled in.
            return new ServiceIssue();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="ServiceIssue"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="ServiceIssue"/> object.</returns>
        internal static ServiceIssue GetServiceIssue(SafeDataReader dr)
        {
            // Builds a child that counts as existing (not new) from the current row of the reader.
            // The caller positions the reader with Read.
            return new ServiceIssue(dr);
        }			
        
        #endregion
        
        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceIssue"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ServiceIssue()
        {
            // Prevent direct creation
            ValidationRules.CheckRules();
            // Child status means the object is saved only through the parent ServiceIssueList and
            // its shared transaction, never on its own.
            MarkAsChild();
        }

        /// <summary>
        /// Loads a <see cref="ServiceIssue"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private ServiceIssue(SafeDataReader dr)
        {
            // The object must be marked as a child before Fetch, so that MarkOld inside Fetch acts
            // on a child object.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion
        
        #region Data Access
        
        /// <summary>
        /// Loads default values for the <see cref="ServiceIssue"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags that were set while the fields were filled.
            // Without it, every loaded row would be inserted again on save.
            MarkOld();
            // Rules are run on the loaded values, so rows that break a rule show up as invalid at
            // once.
            ValidationRules.CheckRules();
            // child properties
            FetchChildren(dr);
        }
        
        /// <summary>
        /// Loads a <see cref="ServiceIssue"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set exactly. SafeDataReader returns empty or zero
            // for DBNull, so a NULL IssueCategory comes back as empty text.
            _id = dr.GetInt32("ID");
            _issueType = dr.GetString("IssueType");
            _issueTypeUserDefined = dr.GetString("IssueTypeUserDefined");
            _issueCategory = dr.GetString("IssueCategory");
            _issueCode = dr.GetString("IssueCode");
            _issueDescription = dr.GetString("IssueDescription");
            _companyLocation = dr.GetString("CompanyLocation");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A NULL Last_Modified_Date is read as an empty SmartDate that uses the same
            // empty-is-min setting as the default field.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }
        
        /// <summary>
        /// Loads the <see cref="ServiceIssue"/> object's child properties from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {}
        
        /// <summary>
        /// Inserts a new <see cref="ServiceIssue"/> object into the database.
        /// </summary>
        /// <param name="tr">The transaction to use.</param>
        /// <param name="parent">The parent <see cref="ServiceIssueList"/> object.</param>
        internal void Insert(SqlTransaction tr, ServiceIssueList parent)
        {
            // A new object that was never edited is not inserted at all.
            if (!IsDirty) return;
            // The insert must come first so that _id holds the database identity before MarkOld
            // and before any child update that might need it.
            ExecuteInsert(tr, parent);
            // After the insert the object counts as existing, so the next save goes through Update
            // and not Insert again.
            MarkOld();
            UpdateChildren(tr);
        }
        
        /// <summary>
        /// Inserts a new <see cref="ServiceIssue"/> object in the database.
        /// </summary>
        /// <param name="tr">The transaction to use.</param>
        /// <param name="parent">The parent <see cref="ServiceIssueList"/> object.</param>        
        private void ExecuteInsert(SqlTransaction tr, ServiceIssueList parent)
        {
            // The command uses the caller's connection and transaction, so this insert commits or
            // rolls back together with the rest of the list.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddServiceIssueCode";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads the identity produced by AddServiceIssueCode. This cast throws if the
                // procedure leaves @NewID as NULL.
                _id = (int) cm.Parameters["@NewID"].Value;
            }
        }
        
        /// <summary>
        /// Inserts a new <see cref="ServiceIssue"/> object in the database.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        /// <param name="parent">The parent <see cref="ServiceIssueList"/> object.</param>      
        private void AddInsertParameters(SqlCommand cm, ServiceIssueList parent)
        {
            cm.Parameters.AddWithValue("@IssueType", _issueType);
            cm.Parameters.AddWithValue("@IssueTypeUserDefined", _issueTypeUserDefined);
            // An empty category is sent as SQL NULL instead of an empty string. The other text
            // fields are sent as they are, even when empty.
            if (_issueCategory.Length > 0)
            {
              cm.Parameters.AddWithValue("@IssueCategory", _issueCategory);
            }
            else
            {
              cm.Parameters.AddWithValue("@IssueCategory", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@IssueCode", _issueCode);
            cm.Parameters.AddWithValue("@IssueDescription", _issueDescription);
            cm.Parameters.AddWithValue("@CompanyLocation", _companyLocation);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue gives DBNull for an empty SmartDate and the DateTime otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // Output parameter. The value passed in only seeds the parameter's type as int. The
            // procedure's value is read back after ExecuteNonQuery.
            cm.Parameters.AddWithValue("@NewID", _id).Direction = System.Data.ParameterDirection.Output;
        }
        
        /// <summary>
        /// Updates in the database all changes made to the <see cref="ServiceIssue"/> object.
        /// </summary>
        /// <param name="tr">The transaction to use.</param>
        /// <param name="parent">The parent <see cref="ServiceIssueList"/> object.</param>
        internal void Update(SqlTransaction tr, ServiceIssueList parent)
        {
            // Unchanged objects cause no database round trip.
            if (!IsDirty) return;
            
            // The row itself is written only when this object's own fields changed. Child updates
            // still run after that.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                // After a successful update the object is clean again, so a repeat save does
                // nothing.
                MarkOld();
            }
            UpdateChildren(tr);
        }
        
        /// <summary>
        /// Updates in the database all changes made to the <see cref="ServiceIssue"/> object.
        /// </summary>
        /// <param name="tr">The transaction to use.</param>
        /// <param name="parent">The parent <see cref="ServiceIssueList"/> object.</param>
        private void ExecuteUpdate(SqlTransaction tr, ServiceIssueList parent)
        {
            // The audit fields are overwritten just before the command is built, so the update
            // carries the current user and time whatever values were set earlier.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            // These fields are assigned directly, without PropertyHasChanged, so the new stamp
            // does not mark the object dirty again.
            _lastModifiedDate = new SmartDate(DateTime.Now);
           
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceIssueCode";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Updates in the database all changes made to the <see cref="ServiceIssue"/> object.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        /// <param name="parent">The parent <see cref="ServiceIssueList"/> object.</param>
        private void AddUpdateParameters(SqlCommand cm, ServiceIssueList parent)
        {
           // @ID selects the row to update. It is the identity loaded from the database or
           // returned by the insert.
           cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@IssueType", _issueType);
            cm.Parameters.AddWithValue("@IssueTypeUserDefined", _issueTypeUserDefined);
            // Same NULL mapping for an empty category as on insert, so inserted and updated rows
            // store "no category" the same way.
            if (_issueCategory.Length > 0)
            {
              cm.Parameters.AddWithValue("@IssueCategory", _issueCategory);
            }
            else
            {
              cm.Parameters.AddWithValue("@IssueCategory", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@IssueCode", _issueCode);
            cm.Parameters.AddWithValue("@IssueDescription", _issueDescription);
            cm.Parameters.AddWithValue("@CompanyLocation", _companyLocation);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // Unlike the insert, there is no @NewID parameter, because the key does not change on
            // update.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }
        
        /// <summary>
        /// Updates in the database all changes made to the <see cref="ServiceIssue"/> object's child properties.
        /// </summary>
        /// <param name="tr">The transaction to use.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
        }
        
        /// <summary>
        /// Deletes the <see cref="ServiceIssue"/> object from database.
        /// </summary>
        /// <param name="tr">The transaction to use.</param>
        internal void DeleteSelf(System.Data.SqlClient.SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (IsNew) return;
                // Runs inside the list's transaction. A failure here throws, and the caller's
                // transaction decides the outcome.
                ExecuteDelete(tr);
            // After the delete, the object counts as new again, so saving it later would insert it
            // as a new row.
            MarkNew();
        }
        
        /// <summary>
        /// Deletes the <see cref="ServiceIssue"/> object from database.
        /// </summary>
        /// <param name="tr">The transaction to use.</param>
        private void ExecuteDelete(SqlTransaction tr)
        {
            // Deletes by the stored identity only, within the caller's transaction.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteServiceIssue";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        
        #endregion

        #region Pseudo Events
        
        private void AddCustomRules()
        {}
        
        private void AddCommonRules()
        {
            // These limits apply on the client. Longer values make the object invalid before any
            // call to the database.
            ValidationRules.AddRule(CommonRules.StringRequired, "IssueType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueType", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "IssueTypeUserDefined");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueTypeUserDefined", 50));
            // IssueCategory has a maximum length but is not required. An empty category is allowed
            // and is saved as NULL.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueCategory", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "IssueCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueCode", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "IssueDescription");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueDescription", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "CompanyLocation");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CompanyLocation", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // Only the presence of a date is checked. Any text that SmartDate can parse is
            // accepted.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Allows the set up of validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom rules. CSLA calls this once per type to
            // build the rule set.
            AddCommonRules();
            AddCustomRules();
        }
        
        /// <summary>
        /// Return the business object unique identifier.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // The identity is CSLA's equality key, so all unsaved objects share the default Id
            // until their insert returns a key.
            return _id;
        }
        
        #endregion

    }
}
