/*
 * Represents one stored email template as a child business object. Its properties track edits and
 * raise change notifications, and its validation rules enforce required fields and length limits.
 * Items are built either empty through NewEmailTemplateItem or from a data reader row through
 * GetEmailTemplateItem. The owning EmailTemplateItems list then calls Insert, Update or DeleteSelf
 * on a shared open connection. Each of those runs one stored procedure and then resets the item's
 * new/dirty state, so a later save does not repeat the write.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class EmailTemplateItem : BusinessBase<EmailTemplateItem>
    {

        private int _id = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// New templates start with this document type, which already satisfies the required rule
        /// and the 50-character limit.
        /// </summary>
        private string _documentType = "Service Document";
        public string DocumentType
        {
            get { return _documentType; }
            set
            {
                // Null is stored as an empty string, so the field is never null and later Equals
                // and Length calls on it stay valid. An empty value then breaks the required rule
                // instead of failing here.
                if (value == null) value = string.Empty;
                // Only a real change goes through PropertyHasChanged, which marks the object dirty
                // and reruns that property's rules. Assigning the same text again leaves the state
                // untouched.
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        private string _templateName = string.Empty;
        public string TemplateName
        {
            get { return _templateName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_templateName.Equals(value))
                {
                    _templateName = value;
                    PropertyHasChanged("TemplateName");
                }
            }
        }

        private string _emailText = string.Empty;
        public string EmailText
        {
            get { return _emailText; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_emailText.Equals(value))
                {
                    _emailText = value;
                    PropertyHasChanged("EmailText");
                }
            }
        }

        private bool _inactive = false;
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Defaults to the name of the current application user when the object is constructed; a
        /// fetch overwrites it with the stored value.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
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
        /// Starts at the construction time, so a new item's date text is non-empty and passes the
        /// required rule on LastModifiedDateString.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Editable text form of the date. Setting it parses the text into the SmartDate, and an
        /// empty string leaves the date empty, which the required rule then reports.
        /// </summary>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so every unsaved item reports the id 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// DocumentType, TemplateName, LastModifiedBy and the date text must be non-empty, and the
        /// three name fields are capped at 50 characters. EmailText and Inactive carry no rules.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "DocumentType");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("DocumentType", 50));
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "TemplateName");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("TemplateName", 50));
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "LastModifiedBy");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        internal static EmailTemplateItem NewEmailTemplateItem()
        {
            return new EmailTemplateItem();
        }

        internal static EmailTemplateItem GetEmailTemplateItem(SafeDataReader dr)
        {
            return new EmailTemplateItem(dr);
        }

        /// <summary>
        /// Rules are checked at construction, so a blank TemplateName flags a new item as invalid
        /// until a name is set. MarkAsChild means the item is saved through its parent list rather
        /// than on its own.
        /// </summary>
        private EmailTemplateItem()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private EmailTemplateItem(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld runs before the rule check, so a loaded item is neither new nor dirty. The check
        /// then reports any stored value that breaks a rule, such as a name over 50 characters.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _documentType = dr.GetString("DocumentType");
            _templateName = dr.GetString("TemplateName");
            _emailText = dr.GetString("EmailText");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            // The fetched SmartDate keeps the same empty-date convention as the field's current
            // value.
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// An unchanged new item is skipped, so no row is written for it.
        /// </summary>
        internal void Insert(SqlConnection cn, EmailTemplateItems parent)
        {
            if (!IsDirty) { return; }
            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, EmailTemplateItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddEmailTemplate";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads back the key the procedure returned, so later updates and deletes target
                // the new row.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, EmailTemplateItems parent)
        {
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@TemplateName", _templateName);
            // An empty body is written as NULL rather than as an empty string.
            if (_emailText.Length > 0)
                cm.Parameters.AddWithValue("@EmailText", _emailText);
            else
                cm.Parameters.AddWithValue("@EmailText", DBNull.Value);
            // Only true is sent as a value; false is sent as NULL.
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            // The stored author and time come from the current user and clock at save time, not
            // from the LastModifiedBy field or date. Those fields are not refreshed afterwards.
            cm.Parameters.AddWithValue("@LastModifiedBy", ApplicationContext.User.Identity.Name);
            cm.Parameters.AddWithValue("@LastModifiedDate", DateTime.Now);
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn, EmailTemplateItems parent)
        {
            // Skips the procedure when nothing changed. Otherwise it writes every column and marks
            // the item clean.
            if (!IsDirty) { return; }
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, EmailTemplateItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateEmailTemplate";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, EmailTemplateItems parent)
        {
            // @ID selects the row to change; the remaining parameters follow the same NULL rules
            // as the insert.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@TemplateName", _templateName);
            if (_emailText.Length > 0)
                cm.Parameters.AddWithValue("@EmailText", _emailText);
            else
                cm.Parameters.AddWithValue("@EmailText", DBNull.Value);
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            cm.Parameters.AddWithValue("@LastModifiedBy", ApplicationContext.User.Identity.Name);
            cm.Parameters.AddWithValue("@LastModifiedDate", DateTime.Now);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // An item that was never saved has no row, so only stored items run the delete.
            // MarkNew afterwards makes a later save insert it again rather than update a missing
            // row.
            if (!IsDirty) { return; }
            if (this.IsNew) { return; }
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteEmailTemplate";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

    }
}
