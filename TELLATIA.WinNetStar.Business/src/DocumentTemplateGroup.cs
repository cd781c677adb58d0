/*
 * Represents one document template group row as an editable CSLA child object, following the same
 * pattern as DocumentTemplate. Setters record changes, validation checks Description and
 * LastModifiedBy, and internal Insert, Update and DeleteSelf methods call stored procedures on the
 * connection the parent list opens. A new instance gets a temporary negative DatabaseID from a
 * static counter shared by all groups, which the AddDocumentTemplateGroup procedure's output
 * parameter then replaces. Rows loaded from a SafeDataReader are marked old and written back only
 * after an edit. An empty LastModifiedBy is written as DBNull rather than as an empty string.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Document Template Group (editable child object).<br/>
    /// This is a generated <see cref="DocumentTemplateGroup"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="DocumentTemplateGroups"/> collection.
    /// </remarks>
    [Serializable]
    public class DocumentTemplateGroup
        : BusinessBase<DocumentTemplateGroup>
    {
        #region Static Fields
        /// <summary>
        /// Separate from DocumentTemplate's counter; decremented once per new group, giving -1, -2
        /// and so on across all instances in the process.
        /// </summary>
        private static int _lastId;
        #endregion

        /// <summary>
        /// Key of the group: a temporary negative value while new, the database value after fetch
        /// or insert; GetIdValue returns it.
        /// </summary>
        private int _databaseID;
        private int _companyID;
        private bool _inactive;

        #region Business Properties
        /// <summary>
        /// Declares DatabaseID as primary key and identity for components that read
        /// DataObjectFieldAttribute; with no setter, only the constructor, FetchObject and
        /// ExecuteInsert change it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        /// <summary>
        /// Gets the document template group ID.
        /// </summary>
        /// <value>The document template group ID.</value>
        public int DatabaseID
        {
            get
            {
                // With true as the second argument, a denied read throws instead of returning
                // false; the other getters work the same way.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        /// <summary>
        /// Gets or sets the company ID.
        /// </summary>
        /// <value>The company ID.</value>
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
                // Only a differing value reaches PropertyHasChanged, so assigning the current
                // company ID does not mark the group dirty.
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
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
                // Null becomes empty and the value is trimmed before comparing, so a blank or
                // all-space description ends up empty and breaks the StringRequired rule.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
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
                // The equality guard keeps assigning the current flag value from dirtying the
                // object and triggering an update.
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Gets or sets the last modified by.
        /// </summary>
        /// <value>The last modified by.</value>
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
                // Null is turned into an empty string, which the insert and update parameter code
                // later sends as DBNull; the value is not trimmed.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets the last modified date.
        /// </summary>
        /// <value>The last modified date.</value>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Read-only date view of the SmartDate that LastModifiedDateString edits.
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets or sets the last modified date.
        /// </summary>
        /// <value>The last modified date.</value>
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
                    // Setting Text re-parses the string into the stored date; no rule requires
                    // this property, so an empty string leaves an empty date that DBValue writes
                    // as DBNull.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the ID value of the current object.
        /// </summary>
        /// <returns>The document template group ID.</returns>
        protected override object GetIdValue()
        {
            // CSLA identifies the object by this value, so new groups are told apart by their
            // negative temporary IDs until inserted.
            return _databaseID;
        }
        #endregion

        #region Data Access

        #region Validation Rules

        private void AddCustomRules()
        {

        }

        /// <summary>
        /// Only Description is required; LastModifiedBy is limited to 50 characters but may be
        /// empty, which matches the DBNull path in the parameter methods.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        string _description = string.Empty;
        /// <summary>
        /// Field initializers run before the constructor body, so the current CSLA user's name and
        /// today's date are already set when CheckRules runs.
        /// </summary>
        string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(System.DateTime.Today);


        #region Authorization Rules
        protected override void AddAuthorizationRules()
        {

        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Called from DocumentTemplateGroups.AddNewCore; the new group starts invalid because
        /// Description is empty.
        /// </summary>
        internal static DocumentTemplateGroup NewDocumentTemplateGroup()
        {
            return new DocumentTemplateGroup();
        }

        internal static DocumentTemplateGroup GetDocumentTemplateGroup(SafeDataReader dr)
        {
            return new DocumentTemplateGroup(dr);
        }

        private DocumentTemplateGroup()
        {
            /* Require use of factory methods */
            //Validate the object.
            ValidationRules.CheckRules();
            // MarkAsChild means the group is saved only by its parent list calling Insert, Update
            // or DeleteSelf, after its rules were checked against the default field values.
            MarkAsChild();

            //Assign an ID.
            _databaseID = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        /// <summary>
        /// Reads the reader's current row; the caller is responsible for advancing the reader.
        /// </summary>
        private DocumentTemplateGroup(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access - Fetch
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears new and dirty so unedited rows are skipped on save; CheckRules
            // afterwards flags stored values such as a description over 50 characters.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _companyID = dr.GetInt32("CompanyID");
            _description = dr.GetString("Description");
            // SafeDataReader returns defaults for null columns, so a null Inactive reads as false
            // and a null Description as an empty string.
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Called by DocumentTemplateGroups.DataPortal_Update for new items; the group is marked
        /// old after the insert so a later save updates instead of inserting again.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            //if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            //Insert into database.
            this.ExecuteInsert(cn);

            //Mark object as old.
            MarkOld();

            //Process any child objects.
            UpdateChildren(cn);
        }


        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Zero means the command has no time limit.
                cm.CommandTimeout = 0;//Added to remove timeout error.
                cm.CommandText = "AddDocumentTemplateGroup";
                this.AddInsertParameters(cm);


                cm.ExecuteNonQuery();
                // Replaces the temporary ID with the value the procedure writes to @NewDatabaseID;
                // the cast expects an int there and throws on DBNull.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // An empty name, for example when the CSLA identity has no name, is sent as DBNull
            // instead of an empty string.
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // Output parameter whose initial value is the temporary ID; ExecuteInsert reads the
            // new ID from it after the call.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
        }
        #endregion

        #region Data Access - Update
        /// <summary>
        /// Called for existing items; skips the database when nothing changed, otherwise updates
        /// the row and marks the object old.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            //if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);

                //Mark object as old.
                MarkOld();
            }

            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;//Added to remove timeout error.
                cm.CommandText = "UpdateDocumentTemplateGroup";
                this.AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // Same empty-to-DBNull rule as the insert, so both paths store an empty LastModifiedBy
            // the same way.
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

        }

        private void UpdateChildren(SqlConnection cn)
        {

        }
        #endregion

        #region Data Access - Delete
        /// <summary>
        /// Skips items that were never stored (IsNew) and items that are not dirty; otherwise the
        /// row is deleted by DatabaseID and the object marked new, so a later save of the same
        /// instance would insert it again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            //if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            //if we're new then don't update the database
            if (this.IsNew) return;

            ExecuteDelete(cn);
            //Flag itself as new.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;//Added to remove timeout error.
                cm.CommandText = "DeleteDocumentTemplateGroup";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion
    }
}
