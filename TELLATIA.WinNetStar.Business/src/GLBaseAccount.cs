/*
 * Holds one editable general ledger base account row as a CSLA child object that is loaded,
 * validated and saved only through a parent list, which passes in a SafeDataReader or an open
 * SqlConnection. Each setter turns a null string into an empty one, ignores unchanged values, and
 * calls PropertyHasChanged so the object becomes dirty and that property's rules are checked
 * again. A fetched object is marked old and validated. Insert, Update and DeleteSelf each run one
 * stored procedure and then adjust the new/old state so the next save takes the right path. On
 * writes, zero ids and empty strings in the optional department, parent, linked and reference
 * fields are sent as database nulls.
 */
using System;
using System.Data.SqlClient;
using Csla;
using System.Data;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class GLBaseAccount : BusinessBase<GLBaseAccount>
    {
        private int _databaseId = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        private int _glClassNumber = 0;
        public int GlClassNumber
        {
            get
            {
                return _glClassNumber;
            }
            set
            {
                // Comparing before assigning keeps an unchanged value from marking the object
                // dirty, and every setter in this class follows the same pattern.
                if (!_glClassNumber.Equals(value))
                {
                    _glClassNumber = value;
                    PropertyHasChanged("GlClassNumber");
                }
            }
        }

        private string _glClassType = string.Empty;
        public string GlClassType
        {
            get
            {
                return _glClassType;
            }
            set
            {
                // A null becomes an empty string so the field never holds null. This keeps the
                // Equals call below, and the Length checks in the parameter methods, from failing.
                if (value == null)
                    value = String.Empty;
                if (!_glClassType.Equals(value))
                {
                    _glClassType = value;
                    PropertyHasChanged("GlClassType");
                }
            }
        }

        private int _sortOrder = 0;
        public int SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                if (!_sortOrder.Equals(value))
                {
                    _sortOrder = value;
                    PropertyHasChanged("SortOrder");
                }
            }
        }

        private int _departmentCodeId = 0;
        public int DepartmentCodeId
        {
            get
            {
                return _departmentCodeId;
            }
            set
            {
                if (!_departmentCodeId.Equals(value))
                {
                    _departmentCodeId = value;
                    PropertyHasChanged("DepartmentCodeId");
                }
            }
        }

        private string _departmentName = string.Empty;
        public string DepartmentName
        {
            get
            {
                return _departmentName;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_departmentName.Equals(value))
                {
                    _departmentName = value;
                    PropertyHasChanged("DepartmentName");
                }
            }
        }

        private string _accountDescription = string.Empty;
        public string AccountDescription
        {
            get
            {
                return _accountDescription;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_accountDescription.Equals(value))
                {
                    _accountDescription = value;
                    PropertyHasChanged("AccountDescription");
                }
            }
        }

        private int _s1Location = 0;
        public int S1Location
        {
            get
            {
                return _s1Location;
            }
            set
            {
                if (!_s1Location.Equals(value))
                {
                    _s1Location = value;
                    PropertyHasChanged("S1Location");
                }
            }
        }

        private string _s2AccountClass = string.Empty;
        public string S2AccountClass
        {
            get
            {
                return _s2AccountClass;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_s2AccountClass.Equals(value))
                {
                    _s2AccountClass = value;
                    PropertyHasChanged("S2AccountClass");
                }
            }
        }

        private string _s3AccountNumber = string.Empty;
        public string S3AccountNumber
        {
            get
            {
                return _s3AccountNumber;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_s3AccountNumber.Equals(value))
                {
                    _s3AccountNumber = value;
                    PropertyHasChanged("S3AccountNumber");
                }
            }
        }

        private string _s4Department = string.Empty;
        public string S4Department
        {
            get
            {
                return _s4Department;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_s4Department.Equals(value))
                {
                    _s4Department = value;
                    PropertyHasChanged("S4Department");
                }
            }
        }

        private bool _isControl = false;
        public bool IsControl
        {
            get
            {
                return _isControl;
            }
            set
            {
                if (!_isControl.Equals(value))
                {
                    _isControl = value;
                    PropertyHasChanged("IsControl");
                }
            }
        }

        private string _completeAccountNumber = string.Empty;
        public string CompleteAccountNumber
        {
            get
            {
                return _completeAccountNumber;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_completeAccountNumber.Equals(value))
                {
                    _completeAccountNumber = value;
                    PropertyHasChanged("CompleteAccountNumber");
                }
            }
        }

        /// <summary>
        /// Zero stands for no parent, and the parameter methods send it as a database null. A null
        /// Parent_ID read through SafeDataReader comes back as 0, so the value survives a fetch
        /// followed by a save unchanged.
        /// </summary>
        private int _parentId = 0;
        public int ParentId
        {
            get
            {
                return _parentId;
            }
            set
            {
                if (!_parentId.Equals(value))
                {
                    _parentId = value;
                    PropertyHasChanged("ParentId");
                }
            }
        }

        /// <summary>
        /// An empty value means no parent account and is written as a database null. LinkedAccount
        /// and ReferencedTo are handled the same way.
        /// </summary>
        private string _parentAccount = string.Empty;
        public string ParentAccount
        {
            get
            {
                return _parentAccount;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_parentAccount.Equals(value))
                {
                    _parentAccount = value;
                    PropertyHasChanged("ParentAccount");
                }
            }
        }

        /// <summary>
        /// Like ParentId, zero means no link and is written as null.
        /// </summary>
        private int _linkedTo = 0;
        public int LinkedTo
        {
            get
            {
                return _linkedTo;
            }
            set
            {
                if (!_linkedTo.Equals(value))
                {
                    _linkedTo = value;
                    PropertyHasChanged("LinkedTo");
                }
            }
        }

        private string _linkedAccount = string.Empty;
        public string LinkedAccount
        {
            get
            {
                return _linkedAccount;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_linkedAccount.Equals(value))
                {
                    _linkedAccount = value;
                    PropertyHasChanged("LinkedAccount");
                }
            }
        }

        private string _referencedTo = string.Empty;
        public string ReferencedTo
        {
            get
            {
                return _referencedTo;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_referencedTo.Equals(value))
                {
                    _referencedTo = value;
                    PropertyHasChanged("ReferencedTo");
                }
            }
        }

        private bool _systemGenerated = false;
        public bool SystemGenerated
        {
            get
            {
                return _systemGenerated;
            }
            set
            {
                if (!_systemGenerated.Equals(value))
                {
                    _systemGenerated = value;
                    PropertyHasChanged("SystemGenerated");
                }
            }
        }

        private bool _availableInDropDown = false;
        public bool AvailableInDropDown
        {
            get
            {
                return _availableInDropDown;
            }
            set
            {
                if (!_availableInDropDown.Equals(value))
                {
                    _availableInDropDown = value;
                    PropertyHasChanged("AvailableInDropDown");
                }
            }
        }

        private bool _availableInBegBal = false;
        public bool AvailableInBegBal
        {
            get
            {
                return _availableInBegBal;
            }
            set
            {
                if (!_availableInBegBal.Equals(value))
                {
                    _availableInBegBal = value;
                    PropertyHasChanged("AvailableInBegBal");
                }
            }
        }

        /// <summary>
        /// Filled with the current user's name when the object is constructed. FetchObject does not
        /// read it, and ExecuteUpdate overwrites it just before each update, so an update always
        /// sends the name of the user running it.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Set to the construction time and replaced with the current time in ExecuteUpdate. The
        /// insert path sends neither this value nor LastModifiedBy.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }
        /// <summary>
        /// Exposes the date as SmartDate text so a bound control can edit it as a string; setting
        /// it assigns the text to the SmartDate's Text property.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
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
        /// A fresh Guid per instance, so two unsaved items never compare equal even though both
        /// still have DatabaseId 0.
        /// </summary>
        private Guid _newItemId = Guid.NewGuid();

        /// <summary>
        /// The database id is the identity value CSLA uses for equality once the item is saved;
        /// a new item uses its own unique value until it is inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            if (IsNew)
                return _newItemId;
            return _databaseId;
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Each required text field gets a StringRequired rule plus a length cap. For example, an
        /// S2AccountClass of "AB" breaks the 1-character limit and an empty AccountDescription
        /// breaks the required rule; either one makes the object invalid. ParentAccount,
        /// LinkedAccount and ReferencedTo get only length caps, since empty values there are
        /// written as null.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "GlClassType");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GlClassType", 25));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DepartmentName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DepartmentName", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "AccountDescription");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("AccountDescription", 255));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "S2AccountClass");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("S2AccountClass", 1));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "S3AccountNumber");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("S3AccountNumber", 5));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "S4Department");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("S4Department", 2));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "CompleteAccountNumber");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ParentAccount", 14));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LinkedAccount", 14));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ReferencedTo", 255));
        }

        /// <summary>
        /// CSLA calls this when the object's rules are set up. Common rules are registered first,
        /// then any custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// The factories are internal so only the parent list creates items; this one supplies the
        /// blank item added through AddNewCore.
        /// </summary>
        internal static GLBaseAccount NewGLBaseAccount()
        {
            return new GLBaseAccount();
        }

        /// <summary>
        /// Builds an item from the reader's current row; the caller advances the reader.
        /// </summary>
        internal static GLBaseAccount GetGLBaseAccount(SafeDataReader dr)
        {
            return new GLBaseAccount(dr);
        }

        private GLBaseAccount()
        {
            // Checking the rules at once marks the blank required fields as broken, so a new item
            // stays invalid until they are filled in. MarkAsChild makes the item save only through
            // its parent list, not on its own.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private GLBaseAccount(SafeDataReader dr)
        {
            // MarkAsChild comes before Fetch so the item is a child from the start.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld after loading clears the new and dirty state, so an unchanged fetched item is
        /// skipped on save. Rules are checked after the values are in place, so a row stored with,
        /// say, a 6-character S3AccountNumber still loads but shows as invalid.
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
            // SafeDataReader returns 0, an empty string or false for database nulls, so no null
            // checks are needed here. LastModifiedBy and LastModifiedDate are not read and keep
            // their construction-time values.
            _databaseId = dr.GetInt32("Database_ID");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _glClassType = dr.GetString("GL_Class_Type");
            _sortOrder = dr.GetInt32("Sort_Order");
            _departmentCodeId = dr.GetInt32("Department_Code_ID");
            _departmentName = dr.GetString("Department_Name");
            _accountDescription = dr.GetString("Account_Description");
            _s1Location = dr.GetInt32("S1_Location");
            _s2AccountClass = dr.GetString("S2_Account_Class");
            _s3AccountNumber = dr.GetString("S3_Account_Number");
            _s4Department = dr.GetString("S4_Department");
            _isControl = dr.GetBoolean("IsControl");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _parentId = dr.GetInt32("Parent_ID");
            _parentAccount = dr.GetString("Parent_Account");
            _linkedTo = dr.GetInt32("Linked_To");
            _linkedAccount = dr.GetString("Linked_Account");
            _referencedTo = dr.GetString("ReferencedTo");
            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _availableInDropDown = dr.GetBoolean("AvailableInDropDown");
            _availableInBegBal = dr.GetBoolean("AvailableInBegBal");
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        internal void Insert(SqlConnection cn)
        {
            // Returns without writing when nothing changed. Otherwise the insert sets the database
            // id, and MarkOld makes the item old so later saves take the Update path.
            if (!IsDirty)
                return;

            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddGeneralLedgerBaseAccount";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure fills the output parameter with the new row's id, which from now
                // on is the identity GetIdValue returns.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@GL_Class_Number", _glClassNumber);
            cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
            cm.Parameters.AddWithValue("@Sort_Order", _sortOrder);
            // Zero means no department and is sent as a database null rather than 0.
            if (_departmentCodeId != 0)
            {
                cm.Parameters.AddWithValue("@Department_Code_ID", _departmentCodeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Department_Code_ID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Department_Name", _departmentName);
            cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            cm.Parameters.AddWithValue("@S1_Location", _s1Location);
            cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
            cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
            cm.Parameters.AddWithValue("@S4_Department", _s4Department);
            cm.Parameters.AddWithValue("@IsControl", _isControl);
            cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
            if (_parentId != 0)
            {
                cm.Parameters.AddWithValue("@Parent_ID", _parentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_ID", System.DBNull.Value);
            }
            // Empty strings become null. This relies on the setters' guarantee that the field is
            // never null.
            if (_parentAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Parent_Account", _parentAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_Account", System.DBNull.Value);
            }
            if (_linkedTo != 0)
            {
                cm.Parameters.AddWithValue("@Linked_To", _linkedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_To", System.DBNull.Value);
            }
            if (_linkedAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Linked_Account", _linkedAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_Account", System.DBNull.Value);
            }
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@AvailableInDropDown", _availableInDropDown);
            cm.Parameters.AddWithValue("@AvailableInBegBal", _availableInBegBal);
            // Declared as output so the procedure can return the new row's id, which ExecuteInsert
            // reads back after execution.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Reached for items already in the database. After the update procedure runs, MarkOld
        /// clears the dirty flag, so a second save without edits writes nothing.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) 
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The modifier and time are stamped just before the command is built, so the values
            // sent reflect this save.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new Csla.SmartDate(DateTime.Now);

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateGeneralLedgerBaseAccount";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Unlike the insert, the update identifies the row by @Database_ID and also sends the
            // modifier and modification date.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@GL_Class_Number", _glClassNumber);
            cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
            cm.Parameters.AddWithValue("@Sort_Order", _sortOrder);
            if (_departmentCodeId != 0)
            {
                cm.Parameters.AddWithValue("@Department_Code_ID", _departmentCodeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Department_Code_ID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Department_Name", _departmentName);
            cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            cm.Parameters.AddWithValue("@S1_Location", _s1Location);
            cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
            cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
            cm.Parameters.AddWithValue("@S4_Department", _s4Department);
            cm.Parameters.AddWithValue("@IsControl", _isControl);
            cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
            if (_parentId != 0)
            {
                cm.Parameters.AddWithValue("@Parent_ID", _parentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_ID", System.DBNull.Value);
            }
            if (_parentAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Parent_Account", _parentAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_Account", System.DBNull.Value);
            }
            if (_linkedTo != 0)
            {
                cm.Parameters.AddWithValue("@Linked_To", _linkedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_To", System.DBNull.Value);
            }
            if (_linkedAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Linked_Account", _linkedAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_Account", System.DBNull.Value);
            }
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@AvailableInDropDown", _availableInDropDown);
            cm.Parameters.AddWithValue("@AvailableInBegBal", _availableInBegBal);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {

        }

        /// <summary>
        /// Called by the parent list for items removed from it. An item that was never inserted has
        /// no row, so it is skipped.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew(); // can reinsert object
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteGeneralLedgerBaseAccount";
                // The row is identified only by its database id.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
    }
}
