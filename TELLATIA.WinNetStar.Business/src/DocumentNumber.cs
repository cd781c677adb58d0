/*
 * Holds one document-numbering row as an editable CSLA child object. The row carries a location, a
 * document type, the next number to issue, a duplicate-warning flag and a last-modified stamp. A
 * parent creates an instance through NewDocumentNumber, or through GetDocumentNumber while reading
 * rows, which fills the fields from a SafeDataReader and marks the object old. The parent then
 * calls Insert, Update or DeleteSelf with an already open SqlConnection. Each of these runs one
 * stored procedure and resets the new/old state, so the next save takes the right path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the data portal can move the object between client and server along with its
    /// parent.
    /// </summary>
    [Serializable()]
    public class DocumentNumber : BusinessBase<DocumentNumber>
    {
        #region Fields

        private int _id = 0;
        private int _locationId = 0;
        private int _documentTypeId = 0;
        private string _documentTypeDescription = string.Empty;
        private int _next = 0;
        private bool _warnOnDuplicates = false;
        /// <summary>
        /// The initializers stamp the creating user and the current local time. A new object
        /// therefore meets the StringRequired rules on the stamp whenever the identity has a name.
        /// Insert sends these creation-time values, while ExecuteUpdate overwrites both before each
        /// update.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        #endregion

        #region Properties

        /// <summary>
        /// Marks Id as primary key and identity for data-bound designers. It has no setter and is
        /// filled only from the reader or from the insert procedure's output parameter.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int LocationId
        {
            get { return _locationId; }
            set
            {
                // Each setter assigns and calls PropertyHasChanged only when the value differs.
                // Reassigning the same value leaves IsDirty and the rule results untouched.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public int DocumentTypeId
        {
            get { return _documentTypeId; }
            set
            {
                if (!_documentTypeId.Equals(value))
                {
                    _documentTypeId = value;
                    PropertyHasChanged("DocumentTypeId");
                }
            }
        }
        
        public string DocumentTypeDescription
        {
            get { return _documentTypeDescription; }
            set
            {
                // Null becomes empty and surrounding spaces are trimmed before the comparison, so
                // " Invoice " and "Invoice" count as the same value. The trimmed text is what the
                // 50-character rule checks.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_documentTypeDescription.Equals(value))
                {
                    _documentTypeDescription = value;
                    PropertyHasChanged("DocumentTypeDescription");
                }
            }
        }

        public int Next
        {
            get { return _next; }
            set
            {
                if (!_next.Equals(value))
                {
                    _next = value;
                    PropertyHasChanged("Next");
                }
            }
        }

        public bool WarnOnDuplicates
        {
            get { return _warnOnDuplicates; }
            set
            {
                if (!_warnOnDuplicates.Equals(value))
                {
                    _warnOnDuplicates = value;
                    PropertyHasChanged("WarnOnDuplicates");
                }
            }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                // Null becomes empty but, unlike the description, the value is not trimmed. An
                // empty name breaks the StringRequired rule rather than throwing.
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
            // Exposes the stamp as a DateTime. There is no setter, so edits go through
            // LastModifiedDateString.
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string. Empty text gives an empty
                    // date, which then fails the StringRequired rule on this property.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The internal factories let only code in this assembly, such as a parent list, create or
        /// load instances.
        /// </summary>
        internal static DocumentNumber NewDocumentNumber()
        {
            return new DocumentNumber();
        }

        internal static DocumentNumber GetDocumentNumber(SafeDataReader dr)
        {
            return new DocumentNumber(dr);
        }

        /// <summary>
        /// Runs the rules against the initial field values so a fresh object reports broken rules
        /// at once. It is then marked as a child, so it is saved through its parent rather than on
        /// its own.
        /// </summary>
        private DocumentNumber()
        { /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// MarkAsChild comes before Fetch, so the object is already a child when it is marked old
        /// and validated.
        /// </summary>
        private DocumentNumber(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region BusinessBase Overrides

        /// <summary>
        /// CSLA uses this value to identify and compare instances. Every unsaved object returns 0
        /// until ExecuteInsert stores the generated key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {
            
        }

        /// <summary>
        /// Description and user are each limited to 50 characters, and the user and the date text
        /// must not be empty.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentTypeDescription", 50));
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

        #region Data Access

        /// <summary>
        /// The order matters. Fields load first, then MarkOld clears the new/dirty flags set at
        /// construction, and only then does CheckRules validate the loaded values.
        /// </summary>
        private new void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            this.MarkOld();
            base.ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns database NULLs into 0, empty string or false. A NULL
            // Document_Type_ID or Next_Document_Number therefore loads as 0, and the parameter
            // builders write it back as NULL.
            _id = dr.GetInt32("Document_Number_ID");
            _locationId = dr.GetInt32("Location_ID");
            _documentTypeId = dr.GetInt32("Document_Type_ID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _next = dr.GetInt32("Next_Document_Number");
            _warnOnDuplicates = dr.GetBoolean("Warn_On_Duplicates");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Reuses the empty-date convention of the initial value, so a NULL date loads as an
            // empty SmartDate.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
           
        }

        #endregion

        #region Save / Delete

        /// <summary>
        /// Persists a new child object.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // Skips the database when nothing has changed. After inserting, MarkOld makes the next
            // save take the Update path instead of inserting again.
            if (!this.IsDirty) return;
            
                ExecuteInsert(cn);
                this.MarkOld();
                UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddDocumentNumber";

                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                // The procedure returns the new key through the output parameter. If it comes back
                // NULL, the cast to int throws.
                _id = (int)cm.Parameters["@NewDocument_Number_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            // Zero, empty and false values are sent as DBNull. A type id of 0 or a Next of 0
            // reaches the procedure as NULL, and WarnOnDuplicates = false is sent as NULL rather
            // than as false.
            if (_documentTypeId != 0)
                cm.Parameters.AddWithValue("@Document_Type_ID", _documentTypeId);
            else
                cm.Parameters.AddWithValue("@Document_Type_ID", DBNull.Value);
            if (_documentTypeDescription.Length > 0)
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            else
                cm.Parameters.AddWithValue("@Document_Type_Description", DBNull.Value);
            if (_next != 0)
                cm.Parameters.AddWithValue("@Next_Document_Number", _next);
            else
                cm.Parameters.AddWithValue("@Next_Document_Number", DBNull.Value);
            if (_warnOnDuplicates)
                cm.Parameters.AddWithValue("@Warn_On_Duplicates", _warnOnDuplicates);
            else
                cm.Parameters.AddWithValue("@Warn_On_Duplicates", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The current id is only a placeholder value to create the parameter; the Output
            // direction lets the procedure fill it.
            cm.Parameters.AddWithValue("@NewDocument_Number_ID", _id);
            cm.Parameters["@NewDocument_Number_ID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the child object.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!this.IsDirty) return;

            // Only a changed object is written. MarkOld clears IsDirty afterwards, so saving again
            // without edits does nothing.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                this.MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The stamp is refreshed to the saving user and the current time before the parameters
            // are built. Placed after AddUpdateParameters, these lines would send the previous
            // stamp.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateDocumentNumber";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Uses the same NULL mapping as the insert, keyed by the existing id. There is no
            // output parameter because the key does not change.
            cm.Parameters.AddWithValue("@Document_Number_ID", _id);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            if (_documentTypeId != 0)
                cm.Parameters.AddWithValue("@Document_Type_ID", _documentTypeId);
            else
                cm.Parameters.AddWithValue("@Document_Type_ID", DBNull.Value);
            if (_documentTypeDescription.Length > 0)
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            else
                cm.Parameters.AddWithValue("@Document_Type_Description", DBNull.Value);
            if (_next != 0)
                cm.Parameters.AddWithValue("@Next_Document_Number", _next);
            else
                cm.Parameters.AddWithValue("@Next_Document_Number", DBNull.Value);
            if (_warnOnDuplicates)
                cm.Parameters.AddWithValue("@Warn_On_Duplicates", _warnOnDuplicates);
            else
                cm.Parameters.AddWithValue("@Warn_On_Duplicates", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
  
        }

        /// <summary>
        /// Self deletes the <see cref="DocumentNumber"/> object.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Deletes only an object that is dirty and already stored, since a never-saved object
            // has no row. MarkNew afterwards means a later Insert would create a fresh row.
            if (!this.IsDirty) return;
            if (base.IsNew) return;

                ExecuteDelete(cn);
                this.MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteDocumentNumber";
                cm.Parameters.AddWithValue("@Document_Number_ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
