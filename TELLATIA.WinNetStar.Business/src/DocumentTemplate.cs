/*
 * Represents one document template row as an editable CSLA child object. Property setters record
 * changes through PropertyHasChanged, validation rules check the text fields, and internal Insert,
 * Update and DeleteSelf methods write the row through stored procedures on a connection that the
 * parent list opens and supplies. A new instance gets a temporary negative ID from a static
 * counter until the AddDocumentTemplate procedure returns the real one in an output parameter.
 * Instances built from the current row of a SafeDataReader are marked old, so they are written
 * back only after an edit. There is no public constructor; DocumentTemplates creates instances
 * through the two internal factory methods.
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
    /// Document templates (editable child object).<br/>
    /// This is a generated <see cref="DocumentTemplate"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="DocumentTemplates"/> collection.
    /// </remarks>
    [Serializable]
    public class DocumentTemplate
        : BusinessBase<DocumentTemplate>
    {
        #region Static Fields
        /// <summary>
        /// Shared by every DocumentTemplate in the process and only ever decremented, so successive
        /// new objects get -1, -2, -3 and so on, each distinct from the others until ExecuteInsert
        /// replaces it with the database ID.
        /// </summary>
        private static int _lastId;
        #endregion

        /// <summary>
        /// Holds the temporary negative ID while the object is new, and the database ID once it has
        /// been fetched or inserted; GetIdValue returns it.
        /// </summary>
        private int _templateID;
        private int _documentID;
        private int _companyID;
        private int _locationID;
        private int _templateGroup;

        #region Business Properties
        /// <summary>
        /// Declares TemplateID as primary key and identity for components that read
        /// DataObjectFieldAttribute; the property has no setter, so only the constructor,
        /// FetchObject and ExecuteInsert change the value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        /// <summary>
        /// Gets the template ID.
        /// </summary>
        /// <value>The template ID.</value>
        public int TemplateID
        {
            get
            {
                // With the second argument true, CanReadProperty throws instead of returning false
                // when reading is denied; every getter here except LastUsedDate follows this
                // pattern.
                CanReadProperty("TemplateID", true);
                return _templateID;
            }
        }

        /// <summary>
        /// Gets or sets the document ID.
        /// </summary>
        /// <value>The document ID.</value>
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
            set
            {
                CanWriteProperty("DocumentID", true);
                // PropertyHasChanged marks the object dirty, re-checks this property's rules and
                // raises PropertyChanged, so it runs only when the value really differs; assigning
                // the current value leaves IsDirty untouched.
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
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
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the location ID.
        /// </summary>
        /// <value>The location ID.</value>
        public int LocationID
        {
            get
            {
                CanReadProperty("LocationID", true);
                return _locationID;
            }
            set
            {
                CanWriteProperty("LocationID", true);
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        public string TemplateName
        {
            get
            {
                CanReadProperty("TemplateName", true);
                return _templateName;
            }
            set
            {
                CanWriteProperty("TemplateName", true);
                // Null becomes empty and outer spaces are removed before the comparison, so
                // assigning "  Letter " when the name is already "Letter" counts as no change, and
                // a blank or all-space name ends up empty and breaks the StringRequired rule.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_templateName.Equals(value))
                {
                    _templateName = value;
                    PropertyHasChanged("TemplateName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the template group.
        /// </summary>
        /// <value>The template group.</value>
        public int TemplateGroup
        {
            get
            {
                CanReadProperty("TemplateGroup", true);
                return _templateGroup;
            }
            set
            {
                CanWriteProperty("TemplateGroup", true);
                if (!_templateGroup.Equals(value))
                {
                    _templateGroup = value;
                    PropertyHasChanged("TemplateGroup");
                }
            }
        }

        public string TemplateType
        {
            get
            {
                CanReadProperty("TemplateType", true);
                return _templateType;
            }
            set
            {
                CanWriteProperty("TemplateType", true);
                // Normalised the same way as TemplateName, null to empty and then trimmed, so the
                // type is stored and compared without outer spaces.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_templateType.Equals(value))
                {
                    _templateType = value;
                    PropertyHasChanged("TemplateType");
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
                // Null becomes empty but the value is not trimmed, unlike TemplateName and
                // TemplateType, so any leading or trailing spaces are kept and sent to the
                // database.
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
                // Read-only DateTime view of the same SmartDate that LastModifiedDateString edits,
                // so setting the string changes what this returns.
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
                    // Assigning Text makes SmartDate parse the string into its date; an empty
                    // string leaves an empty date whose empty Text then breaks the StringRequired
                    // rule on LastModifiedDateString.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Last Used Date.
        /// </summary>
        /// <value>The last used date.</value>
        public DateTime LastUsedDate
        {
            get
            {
                return _lastUsedDate.Date;
            }
            set
            {
                CanWriteProperty("LastUsedDate", true);
                // The plain DateTime is compared, and on a change the whole SmartDate is replaced
                // rather than edited in place.
                if (!_lastUsedDate.Date.Equals(value))
                {
                    _lastUsedDate = new Csla.SmartDate(value);
                    PropertyHasChanged("LastUsedDate");
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the ID value of the current object.
        /// </summary>
        /// <returns>The template ID.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value to identify the object, so a new template is told apart from
            // other new ones by its negative temporary ID until ExecuteInsert assigns the database
            // ID.
            return _templateID;
        }
        #endregion

        #region Data Access

        #region Validation Rules

        private void AddCustomRules()
        {

        }

        /// <summary>
        /// TemplateName, TemplateType and LastModifiedBy must be non-empty and at most 50
        /// characters; LastModifiedDateString is only required, so its length is not checked.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "TemplateName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TemplateName", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "TemplateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TemplateType", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom ones, so both sets are in place when the
            // constructor or Fetch calls CheckRules.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        string _templateName = string.Empty;
        string _templateType = string.Empty;
        /// <summary>
        /// Defaults to the current CSLA user's identity name; field initializers run before the
        /// constructor body, so CheckRules in the constructor already sees this value and today's
        /// modified date.
        /// </summary>
        string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(System.DateTime.Today);
        /// <summary>
        /// Starts as an empty date, which DBValue sends as DBNull on insert or update, so a
        /// template gets no last-used date until LastUsedDate is set.
        /// </summary>
        Csla.SmartDate _lastUsedDate = new Csla.SmartDate(false);


        #region Authorization Rules
        protected override void AddAuthorizationRules()
        {

        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Called from DocumentTemplates.AddNewCore; the result is new, a child, and invalid until
        /// TemplateName and TemplateType are filled in.
        /// </summary>
        internal static DocumentTemplate NewDocumentTemplate()
        {
            return new DocumentTemplate();
        }

        internal static DocumentTemplate GetDocumentTemplate(SafeDataReader dr)
        {
            return new DocumentTemplate(dr);
        }

        private DocumentTemplate()
        {
            /* Require use of factory methods */
            //Validate the object.
            ValidationRules.CheckRules();
            // Rules are checked before anything is entered, so the broken-rule list reports the
            // empty name and type from the start; MarkAsChild makes the object save only through
            // its parent list calling Insert, Update or DeleteSelf.
            MarkAsChild();

            //Assign an ID.
            _templateID = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        /// <summary>
        /// Loads from the reader's current row, so the caller must already have advanced the reader
        /// with Read.
        /// </summary>
        private DocumentTemplate(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access - Fetch
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so an unedited loaded template is skipped by
            // Update; CheckRules afterwards flags stored values that break the rules, for example
            // a name longer than 50 characters.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns default values for null columns, so a null TemplateName reads
            // as an empty string and a null ID column reads as 0.
            _templateID = dr.GetInt32("TemplateID");
            _documentID = dr.GetInt32("DocumentID");
            _companyID = dr.GetInt32("CompanyID");
            _locationID = dr.GetInt32("LocationID");
            _templateName = dr.GetString("TemplateName");
            _templateGroup = dr.GetInt32("TemplateGroup");
            _templateType = dr.GetString("TemplateType");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the existing EmptyIsMin keeps the empty-date handling set up in the field
            // initializer when the column is null.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _lastUsedDate = dr.GetSmartDate("Last_Used_Date", _lastUsedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Called by DocumentTemplates.DataPortal_Update for items whose IsNew is true; after the
        /// insert the object is marked old, so a second save of the same instance goes through
        /// Update instead of inserting a duplicate row.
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
                // A timeout of zero removes the command time limit, so a slow procedure blocks
                // until it finishes.
                cm.CommandTimeout = 0;//Added to remove timeout error.
                cm.CommandText = "AddDocumentTemplate";
                this.AddInsertParameters(cm);


                cm.ExecuteNonQuery();
                // Reads back the ID the procedure wrote to its output parameter, replacing the
                // negative temporary one; the unboxing cast requires the procedure to return an
                // int there, and a DBNull would throw.
                _templateID = (int)cm.Parameters["@NewTemplateID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@TemplateName", _templateName);
            cm.Parameters.AddWithValue("@TemplateGroup", _templateGroup);
            cm.Parameters.AddWithValue("@TemplateType", _templateType);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Used_Date", _lastUsedDate.DBValue);

            // Added with the temporary ID as its initial value; the Output direction is what lets
            // ExecuteInsert read the new ID after the call.
            cm.Parameters.AddWithValue("@NewTemplateID", _templateID).Direction = ParameterDirection.Output;
        }
        #endregion

        #region Data Access - Update
        /// <summary>
        /// Called by the parent for items that are not new; an unedited item makes no database
        /// call, and an edited one is updated and then marked old.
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
                cm.CommandText = "UpdateDocumentTemplate";
                this.AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // @TemplateID selects the row; every other field is sent as well, whether it changed
            // or not.
            cm.Parameters.AddWithValue("@TemplateID", _templateID);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@TemplateName", _templateName);
            cm.Parameters.AddWithValue("@TemplateGroup", _templateGroup);
            cm.Parameters.AddWithValue("@TemplateType", _templateType);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Used_Date", _lastUsedDate.DBValue);

        }

        private void UpdateChildren(SqlConnection cn)
        {

        }
        #endregion

        #region Data Access - Delete
        /// <summary>
        /// Called for items in the parent's DeletedList; an item that was never stored (IsNew) has
        /// nothing to delete, and an item that is not dirty is skipped as well.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            //if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            //if we're new then don't update the database
            if (this.IsNew) return;

            // After the stored procedure runs, MarkNew flags the object as new, so saving the same
            // instance again would go through Insert.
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
                cm.CommandText = "DeleteDocumentTemplate";
                cm.Parameters.AddWithValue("@TemplateID", _templateID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion
    }
}
