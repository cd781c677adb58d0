/*
 * Holds one document type row as an editable CSLA child of DocumentTypes. The row carries a
 * description, numbering-required and has-source flags, a costing sort order and a last-modified
 * stamp. Instances are created blank, loaded from a SafeDataReader during the list's fetch, or
 * built as lightweight lookup entries that carry only an id and a description. The parent list's
 * DataPortal_Update passes one open SqlConnection to DeleteSelf, Insert or Update. Each runs a
 * stored procedure and adjusts the new/old state so the following save takes the right path.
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
    /// Serializable so the data portal can move it between client and server inside its parent
    /// list.
    /// </summary>
    [Serializable()]
    public class DocumentType : BusinessBase<DocumentType>
    {
        #region Fields

        private int _id = 0;
        private string _description = string.Empty;
        private bool _numberingRequired = false;
        private bool _hasSource = false;
        /// <summary>
        /// The initializers stamp the creating user and local time. Insert sends these values as
        /// they are, while ExecuteUpdate replaces them before each update.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private int _costingSortOrder = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Marks Id as primary key and identity for data-bound designers. It changes only through
        /// the reader, the lookup constructor or the insert's output parameter.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                // Null becomes empty but nothing is trimmed, so leading or trailing spaces count
                // toward the 50-character rule.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public bool NumberingRequired
        {
            get { return _numberingRequired; }
            set
            {
                // Like the other setters, it notifies only on a real change, so assigning the
                // current value does not make the object dirty.
                if (!_numberingRequired.Equals(value))
                {
                    _numberingRequired = value;
                    PropertyHasChanged("NumberingRequired");
                }
            }
        }

        public bool HasSource
        {
            get { return _hasSource; }
            set
            {
                if (!_hasSource.Equals(value))
                {
                    _hasSource = value;
                    PropertyHasChanged("HasSource");
                }
            }
        }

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

        public DateTime LastModifiedDate
        {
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
                    // SmartDate parses the assigned text. An empty string gives an empty date and
                    // breaks the StringRequired rule on this property.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public int CostingSortOrder
        {
            get { return _costingSortOrder; }
            set
            {
                if (!_costingSortOrder.Equals(value))
                {
                    _costingSortOrder = value;
                    PropertyHasChanged("CostingSortOrder");
                }
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The internal factories restrict creation to this assembly, mainly the DocumentTypes
        /// list.
        /// </summary>
        internal static DocumentType NewDocumentType()
        {
            return new DocumentType();
        }

        internal static DocumentType GetDocumentType(SafeDataReader dr)
        {
            return new DocumentType(dr);
        }

        /// <summary>
        /// Builds an entry carrying only an id and a description, for lists used to pick a type.
        /// Nothing is read from the database.
        /// </summary>
        internal static DocumentType GetDocumentType_ForLookupOnly(int documenttypeid, string documenttype)
        {
            return new DocumentType(documenttypeid, documenttype);
        }

        /// <summary>
        /// Assigns the fields directly, bypassing the setters, and calls neither MarkAsChild nor
        /// CheckRules. No change notification or rule check runs, and the other fields keep their
        /// initializer values.
        /// </summary>
        private DocumentType(int documenttypeid, string documenttype) 
        {
            _id = documenttypeid;
            _description = documenttype;
        } 

        /// <summary>
        /// Validates the initial values so broken rules show at once, then marks the object as a
        /// child saved through its list.
        /// </summary>
        private DocumentType()
        { /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marks the object as a child before Fetch, so it is already a child when it is marked old
        /// and validated.
        /// </summary>
        private DocumentType(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region BusinessBase Overrides

        /// <summary>
        /// Every unsaved instance returns 0 until ExecuteInsert stores the generated key.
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
            // The description and the user are each limited to 50 characters, and the user and the
            // date text are required.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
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
        /// Loads the fields, then clears the new/dirty state with MarkOld, then validates the
        /// loaded values. Reordering these steps would leave a freshly read object looking new or
        /// dirty.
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
            // SafeDataReader maps NULLs to 0, empty string or false. For example, a NULL
            // CostingSortOrder loads as 0 and is later saved as 0.
            _id = dr.GetInt32("Document_Type_ID");
            _description = dr.GetString("Document_Type_Description");
            _numberingRequired = dr.GetBoolean("Numbering_Required");
            _hasSource = dr.GetBoolean("Has_Source");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _costingSortOrder = dr.GetInt32("CostingSortOrder");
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
            // Skips unchanged objects. After the insert, MarkOld sends the next save through
            // Update.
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
                cm.CommandTimeout = 0;
                cm.CommandText = "AddDocumentType";

                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                // Reads the generated key from the output parameter. A NULL value would make the
                // cast to int throw.
                _id = (int)cm.Parameters["@NewDocument_Type_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            // Only an empty description is sent as NULL. The two flags and CostingSortOrder go out
            // as stored, so false and 0 reach the procedure as real values.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Document_Type_Description", _description);
            else
                cm.Parameters.AddWithValue("@Document_Type_Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Numbering_Required", _numberingRequired);
            cm.Parameters.AddWithValue("@Has_Source", _hasSource);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CostingSortOrder", _costingSortOrder);
            // The current id only creates the parameter; the Output direction lets the procedure
            // fill it.
            cm.Parameters.AddWithValue("@NewDocument_Type_ID", _id);
            cm.Parameters["@NewDocument_Type_ID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the child object.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!this.IsDirty) return;

            // Writes only when changed, then MarkOld clears IsDirty so repeating the save without
            // edits does nothing.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                this.MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The user and the time are refreshed before the parameters are built, so the row
            // records who saved it and when.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateDocumentType";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Uses the same values as the insert, keyed by the existing id and without an output
            // parameter.
            cm.Parameters.AddWithValue("@Document_Type_ID", _id);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Document_Type_Description", _description);
            else
                cm.Parameters.AddWithValue("@Document_Type_Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Numbering_Required", _numberingRequired);
            cm.Parameters.AddWithValue("@Has_Source", _hasSource);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CostingSortOrder", _costingSortOrder);
        }

        private void UpdateChildren(SqlConnection cn)
        {
  
        }

        /// <summary>
        /// Self deletes the <see cref="DocumentType"/> object.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Deletes only objects that are dirty and already stored. MarkNew afterwards means a
            // later Insert would add the row again under a new key.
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
                cm.CommandText = "DeleteDocumentType";
                cm.Parameters.AddWithValue("@Document_Type_ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
