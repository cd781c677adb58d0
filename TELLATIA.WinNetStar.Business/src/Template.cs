/*
 * Represents one template row as an editable CSLA child object. Each property getter and setter
 * checks read or write permission, and setters report changes so the object becomes dirty. It is
 * built either new, with an ID from the caller, or from a SafeDataReader row. A caller supplies an
 * open connection to Insert, Update or DeleteSelf. Insert sends nearly every field to AddTemplate,
 * while Update sends only the ID and last-used date to UpdateTemplate.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar.Business;
using Csla.Validation;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{

    [Serializable()]
    public class Template : BusinessBase<Template>
    {
        #region Business Methods

        private int _templateID ;
        private int _documentID ;
        private int _companyID ;
        private int _locationID ;
        private string _templateName = string.Empty;
        private int _templateGroup ;
        private string _templateType = string.Empty;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// _lastModifiedDate starts at today's date, so a new template passes the required
        /// LastModifiedDateString rule without being set. _lastUsedDate starts empty.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private decimal _balance;
        private int _documentTypeID ;
        private SmartDate _lastUsedDate = new SmartDate(false);
        private string _locationName = string.Empty;
        private bool _isSelected;

        /// <summary>
        /// A plain field with no permission check and no PropertyHasChanged call, so selecting a
        /// template in a list neither makes it dirty nor triggers a save.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
            }
        }

        /// <summary>
        /// DataObjectField marks this as the key for data binding. There is no setter, so the ID
        /// comes only from the NewTemplate argument or the fetched TemplateID column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int TemplateID
        {
            get
            {
                CanReadProperty("TemplateID", true);
                return _templateID;
            }
           
        }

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
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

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
                // Null becomes an empty string and surrounding spaces are trimmed before the
                // comparison. Setting "  Invoice " over "Invoice" therefore changes nothing and
                // raises no change.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_templateName.Equals(value))
                {
                    _templateName = value;
                    PropertyHasChanged("TemplateName");
                }
            }
        }

        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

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
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_templateType.Equals(value))
                {
                    _templateType = value;
                    PropertyHasChanged("TemplateType");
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
                // Unlike the name, type and location setters, this value is not trimmed. Leading
                // or trailing spaces count toward the 50-character limit and make it differ from
                // the stored value.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// A read-only date view. Changes go through LastModifiedDateString, which parses text into
        /// the SmartDate.
        /// </summary>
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

        public decimal Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return _balance;
            }
            set
            {
                CanWriteProperty("Balance", true);
                if (!_balance.Equals(value))
                {
                    _balance = value;
                    PropertyHasChanged("Balance");
                }
            }
        }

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

        public DateTime LastUsedDate
        {
            get
            {
                CanReadProperty("LastUsedDate", true);
                return _lastUsedDate.Date;
            }
           
        }

        public string LastUsedDateString
        {
            get
            {
                CanReadProperty("LastUsedDateString", true);
                return _lastUsedDate.Text;
            }
            set
            {
                CanWriteProperty("LastUsedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastUsedDate.Equals(value))
                {
                    _lastUsedDate.Text = value;
                    PropertyHasChanged("LastUsedDateString");
                }
            }
        }

        #endregion

        #region Validation Rules
        /// <summary>
        /// CSLA uses this value as the object's identity, so two templates with the same TemplateID
        /// are treated as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _templateID;

        }
        private void AddCustomRules()
        {
        }
        /// <summary>
        /// TemplateName, TemplateType and LastModifiedBy must be non-empty and at most 50
        /// characters, while LastModifiedDateString only has to be non-empty. The rules are keyed
        /// by property name, so they run again whenever PropertyHasChanged is called with that
        /// name.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "TemplateName");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("TemplateName", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "TemplateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("TemplateType", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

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

        internal static Template NewTemplate(int templateID)
        {
            return new Template(templateID);
        }

        internal static Template GetTemplate(SafeDataReader dr)
        {	
            return new Template(dr);
        }
		
		
        /// <summary>
        /// Rules are checked at once, so a new template is reported invalid for its blank name and
        /// type before any edit.
        /// </summary>
        private Template(int templateID) 
        {
            _templateID = templateID;
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        // Lets the Csla know it is a child object
        private Template(SafeDataReader dr)
        {
            // MarkAsChild comes before Fetch, so the object is a child throughout loading and
            // cannot be saved by itself.
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {	
			// Value properties
            FetchObject(dr);
            // MarkOld after loading leaves IsNew and IsDirty false. CheckRules then runs on the
            // loaded values, so broken rules show immediately for bad stored data.
            MarkOld();
            // check all object rules and property rules
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private  void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns defaults such as 0 or an empty string for NULL columns, so a
            // missing value loads as that default instead of throwing.
            _templateID = dr.GetInt32("TemplateID");
            _documentID = dr.GetInt32("DocumentID");
            _companyID = dr.GetInt32("CompanyID");
            _locationID = dr.GetInt32("LocationID");
            _templateName = dr.GetString("TemplateName");
            _templateGroup = dr.GetInt32("TemplateGroup");
            _templateType = dr.GetString("TemplateType");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing each field's own EmptyIsMin keeps the empty-date setting from its
            // initializer, so a NULL Last_Used_Date stays empty in the same way as a new object's.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _balance = dr.GetDecimal("Balance");
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _lastUsedDate = dr.GetSmartDate("Last_Used_Date", _lastUsedDate.EmptyIsMin);
            _locationName = dr.GetString("Location_Name"); 
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        // called to insert
        internal void Insert(SqlConnection cn)
        {
            // Returns with no database call when nothing is dirty. After the insert, MarkOld
            // clears IsNew and IsDirty so a later save goes through Update.
            if (!IsDirty) return;

            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddTemplate";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// LocationName is not sent and exists only as a fetched column. Dates go through DBValue,
        /// which gives DBNull for an empty SmartDate.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TemplateID", _templateID);
            cm.Parameters.AddWithValue("@DocumentID", this._documentID);
            cm.Parameters.AddWithValue("@CompanyID", this._companyID);
            cm.Parameters.AddWithValue("@LocationID", this._locationID);          
            cm.Parameters.AddWithValue("@TemplateName", this._templateName);
            cm.Parameters.AddWithValue("@TemplateGroup", this._templateGroup);
            cm.Parameters.AddWithValue("@TemplateType", this._templateType);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Balance", this._balance);
            cm.Parameters.AddWithValue("@DocumentTypeID", this._documentTypeID);
            cm.Parameters.AddWithValue("@Last_Used_Date", this._lastUsedDate.DBValue);
            
        }

        // called to update
        internal void Update(SqlConnection cn)
        {
            // Clean objects return at once. Otherwise the update runs and MarkOld clears the dirty
            // flag.
            if (!IsDirty) return;

            if (this.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateTemplate";
                    AddUpdateParameters(cm);
                   cm.ExecuteNonQuery();
                }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TemplateID", _templateID);
            cm.Parameters.AddWithValue("@Last_Used_Date", this._lastUsedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
           
        }

        // called when deleting this object
        internal void DeleteSelf(SqlConnection cn)
        {
            // Does nothing for clean objects or for ones never saved. Otherwise the row is removed
            // and MarkNew marks the object as new again, so saving it again would go through
            // Insert.
            if (!IsDirty) return;
            if (this.IsNew) return; // not saved, so nothing to delete
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // Deletion is keyed only by @TemplateID.
                cm.CommandText = "DeleteDocumentTemplate";
                cm.Parameters.AddWithValue("@TemplateID", _templateID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
