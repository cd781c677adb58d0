/*
 * Represents one general-ledger account as an editable CSLA child object holding the account's
 * segments, description, parent and linked references, and flags. A parent creates it with
 * NewWizardGLAccount or loads it from a SafeDataReader row with GetWizardGLAccount. After that,
 * guarded setters mark it dirty and re-run the length and required rules. The parent then calls
 * Insert, Update or DeleteSelf with an open SqlConnection, and each call runs one stored
 * procedure; Insert copies the generated key back into DatabaseId. All state lives in the private
 * fields, which the fetch, the setters and the parameter builders read and write directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable is required because CSLA copies business objects by serialization, both for
    /// n-level undo and for moving them between tiers.
    /// </summary>
    [Serializable()]
    public class WizardGLAccount : BusinessBase<WizardGLAccount>
    {

        #region Business Properties and Methods

        //declare members
        private int _databaseId;
        /// <summary>
        /// _type starts at 1, so a new account is a header unless Type is set; FetchObject
        /// overwrites it from the Type column.
        /// </summary>
        private int _type = 1;
        private int _sortOrder;
        /// <summary>
        /// LocCode defaults to "000" for new objects; the insert sends it as is, while the update
        /// sends DBNull once it has been set to an empty string.
        /// </summary>
        private string _locCode = "000";        
        private int _glClassNumber;
        private string _glClassType = string.Empty;
        private int _departmentCodeId;
        private string _departmentName = string.Empty;
        private string _accountDescription = string.Empty;
        private string _accountDescriptionNote = string.Empty;
        /// <summary>
        /// S1Location is an int, unlike the string segments, and has no length rule; both save
        /// paths send it unchanged.
        /// </summary>
        private int _s1Location;
        private string _s2AccountClass = string.Empty;
        private string _s3AccountNumber = string.Empty;
        private string _s4Department = string.Empty;
        private bool _isControl;
        private string _completeAccountNumber = string.Empty;
        /// <summary>
        /// _parentId, _linkedTo and their account-text partners refer to other accounts; a null
        /// column read through SafeDataReader arrives here as 0 or an empty string.
        /// </summary>
        private int _parentId;
        private string _parentAccount = string.Empty;
        private int _linkedTo;
        private string _linkedAccount = string.Empty;
        private string _referencedTo = string.Empty;
        private bool _inactive;
        private bool _availableInDropDown;
        /// <summary>
        /// _controlAccountConcat is filled only in FetchObject, so a new object returns an empty
        /// string, and later edits to the description or number don't change it.
        /// </summary>
        private string _controlAccountConcat = string.Empty;

        private bool _systemGenerated;
        private bool _availableInBegBal;
        private int _baseAccountID;
        /// <summary>
        /// The audit pair is captured when the object is constructed, from the current CSLA
        /// principal and the local clock. Fetching doesn't read them back and only ExecuteUpdate
        /// refreshes them, so an insert stamps the construction time.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// _tempParentId is a plain holder: no rules, no dirty tracking, and it is never sent to or
        /// read from the database in this class.
        /// </summary>
        private int _tempParentId;

        public int TempParentId
        {
            get
            {
                return this._tempParentId;
            }
            set
            {
                _tempParentId = value;
            }
        }

        /// <summary>
        /// Built on every read, so it follows current values: number 1000 with description Cash
        /// gives "1000 (Cash)". It skips the CanReadProperty check that the guarded properties
        /// make.
        /// </summary>
        public string AccountDisplayName
        {
            get
            {
                return string.Format("{0} ({1})", _completeAccountNumber, _accountDescription);
            }
        }

        /// <summary>
        /// DataObjectField(true, true) marks this as key and identity for data-source designers.
        /// The setter neither dirties the object nor runs rules, and ExecuteInsert overwrites it
        /// with the key the database returns.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
            set
            {
                _databaseId = value;
            }
        }

        /// <summary>
        /// 1 = GLHeaderParentAccount
        /// 2 = GLSubAccount
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Type
        {
            get { return _type; }
            // Setting Type doesn't call PropertyHasChanged, so changing only Type leaves a fetched
            // object clean, and Update then returns without writing.
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Text property which concats the Account Description and the Complete Account Number
        /// in the text of the List Field.  This is so that the Control Accounts combobox
        /// can be seperated into groups using the text based on what the headers are.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string ControlAccountConcat
        {
            get
            {
                return _controlAccountConcat;
            }
        }

        /// <summary>
        /// The guarded properties share this pattern. CanReadProperty(name, true) throws if the
        /// current user may not read the property. Each setter calls CanWriteProperty, assigns only
        /// when the value differs, then calls PropertyHasChanged, which marks the object dirty,
        /// re-checks that property's rules and raises change notification. Assigning an equal value
        /// changes nothing and leaves IsDirty as it was.
        /// </summary>
        public int GlClassNumber
        {
            get
            {
                CanReadProperty("GlClassNumber", true);
                return _glClassNumber;
            }
            set
            {
                CanWriteProperty("GlClassNumber", true);
                if (!_glClassNumber.Equals(value))
                {
                    _glClassNumber = value;
                    PropertyHasChanged("GlClassNumber");
                }
            }
        }

        public string GlClassType
        {
            get
            {
                CanReadProperty("GlClassType", true);
                return _glClassType;
            }
            set
            {
                CanWriteProperty("GlClassType", true);
                // Most string setters turn null into an empty string before comparing. This keeps
                // those fields non-null, which the Length checks in the parameter builders rely
                // on.
                if (value == null) value = string.Empty;
                if (!_glClassType.Equals(value))
                {
                    _glClassType = value;
                    PropertyHasChanged("GlClassType");
                }
            }
        }

        public string LocCode
        {
            get
            {
                CanReadProperty("LocCode", true);
                return _locCode;
            }
            set
            {
                CanWriteProperty("LocCode", true);
                if (!_locCode.Equals(value))
                {
                    _locCode = value;
                    PropertyHasChanged("LocCode");
                }
            }
        }

        public int DepartmentCodeId
        {
            get
            {
                CanReadProperty("DepartmentCodeId", true);
                return _departmentCodeId;
            }
            set
            {
                CanWriteProperty("DepartmentCodeId", true);
                if (!_departmentCodeId.Equals(value))
                {
                    _departmentCodeId = value;
                    PropertyHasChanged("DepartmentCodeId");
                }
            }
        }

        public string DepartmentName
        {
            get
            {
                CanReadProperty("DepartmentName", true);
                return _departmentName;
            }
            set
            {
                CanWriteProperty("DepartmentName", true);
                if (value == null) value = string.Empty;
                if (!_departmentName.Equals(value))
                {
                    _departmentName = value;
                    PropertyHasChanged("DepartmentName");                    
                }
            }
        }

        public string AccountDescription
        {
            get
            {
                CanReadProperty("AccountDescription", true);
                return _accountDescription;
            }
            set
            {
                CanWriteProperty("AccountDescription", true);
                if (value == null) value = string.Empty;
                if (!_accountDescription.Equals(value))
                {
                    _accountDescription = value;
                    PropertyHasChanged("AccountDescription");
                }
            }
        }

        public string AccountDescriptionNote
        {
            get
            {
                CanReadProperty("AccountDescriptionNote", true);
                return _accountDescriptionNote;
            }
            set
            {
                CanWriteProperty("AccountDescriptionNote", true);
                if (value == null) value = string.Empty;
                if (!_accountDescriptionNote.Equals(value))
                {
                    _accountDescriptionNote = value;
                    PropertyHasChanged("AccountDescriptionNote");
                }
            }
        }

        public int S1Location
        {
            get
            {
                CanReadProperty("S1Location", true);
                return _s1Location;
            }
            set
            {
                CanWriteProperty("S1Location", true);
                if (!_s1Location.Equals(value))
                {
                    _s1Location = value;
                    PropertyHasChanged("S1Location");
                }
            }
        }

        public string S2AccountClass
        {
            get
            {
                CanReadProperty("S2AccountClass", true);
                return _s2AccountClass;
            }
            set
            {
                CanWriteProperty("S2AccountClass", true);
                if (value == null) value = string.Empty;
                if (!_s2AccountClass.Equals(value))
                {
                    _s2AccountClass = value;
                    PropertyHasChanged("S2AccountClass");
                }
            }
        }

        public string S3AccountNumber
        {
            get
            {
                CanReadProperty("S3AccountNumber", true);
                return _s3AccountNumber;
            }
            set
            {
                CanWriteProperty("S3AccountNumber", true);
                if (value == null) value = string.Empty;
                if (!_s3AccountNumber.Equals(value))
                {
                    _s3AccountNumber = value;
                    PropertyHasChanged("S3AccountNumber");
                }
            }
        }

        public string S4Department
        {
            get
            {
                CanReadProperty("S4Department", true);
                return _s4Department;
            }
            set
            {
                CanWriteProperty("S4Department", true);
                if (value == null) value = string.Empty;
                if (!_s4Department.Equals(value))
                {
                    _s4Department = value;
                    PropertyHasChanged("S4Department");
                }
            }
        }

        public bool IsControl
        {
            get
            {
                CanReadProperty("IsControl", true);
                return _isControl;
            }
            set
            {
                CanWriteProperty("IsControl", true);
                if (!_isControl.Equals(value))
                {
                    _isControl = value;
                    PropertyHasChanged("IsControl");
                }
            }
        }

        /// <summary>
        /// Stored exactly as given; it is capped at 14 characters by the rules but is not required,
        /// so an empty number passes validation.
        /// </summary>
        public string CompleteAccountNumber
        {
            get
            {
                CanReadProperty("CompleteAccountNumber", true);
                return _completeAccountNumber;
            }
            set
            {
                CanWriteProperty("CompleteAccountNumber", true);
                if (value == null) value = string.Empty;
                if (!_completeAccountNumber.Equals(value))
                {
                    _completeAccountNumber = value;
                    PropertyHasChanged("CompleteAccountNumber");
                }
            }
        }

        /// <summary>
        /// On insert a negative ParentId is sent as DBNull and zero or above as the number; on
        /// update the value is always sent as is.
        /// </summary>
        public int ParentId
        {
            get
            {
                CanReadProperty("ParentId", true);
                return _parentId;
            }
            set
            {
                CanWriteProperty("ParentId", true);
                if (!_parentId.Equals(value))
                {
                    _parentId = value;
                    PropertyHasChanged("ParentId");
                }
            }
        }

        public string ParentAccount
        {
            get
            {
                CanReadProperty("ParentAccount", true);
                return _parentAccount;
            }
            set
            {
                CanWriteProperty("ParentAccount", true);
                if (value == null) value = string.Empty;
                if (!_parentAccount.Equals(value))
                {
                    _parentAccount = value;
                    PropertyHasChanged("ParentAccount");
                }
            }
        }

        public int SortOrder
        {
            get
            {
                CanReadProperty("SortOrder", true);
                return _sortOrder;
            }
            set
            {
                CanWriteProperty("SortOrder", true);
                if (!_sortOrder.Equals(value))
                {
                    _sortOrder = value;
                    PropertyHasChanged("SortOrder");
                }
            }
        }

        public string ReferencedTo
        {
            get
            {
                CanReadProperty("ReferencedTo", true);
                return _referencedTo;
            }
            set
            {
                CanWriteProperty("ReferencedTo", true);
                if (value == null) value = string.Empty;
                if (!_referencedTo.Equals(value))
                {
                    _referencedTo = value;
                    PropertyHasChanged("ReferencedTo");
                }
            }
        }

        /// <summary>
        /// Zero means no link: both save paths send DBNull when it is 0, and a null Linked_To
        /// column is fetched back as 0.
        /// </summary>
        public int LinkedTo
        {
            get
            {
                CanReadProperty("LinkedTo", true);
                return _linkedTo;
            }
            set
            {
                CanWriteProperty("LinkedTo", true);
                if (!_linkedTo.Equals(value))
                {
                    _linkedTo = value;
                    PropertyHasChanged("LinkedTo");
                }
            }
        }

        public string LinkedAccount
        {
            get
            {
                CanReadProperty("LinkedAccount", true);
                return _linkedAccount;
            }
            set
            {
                CanWriteProperty("LinkedAccount", true);
                if (value == null) value = string.Empty;
                if (!_linkedAccount.Equals(value))
                {
                    _linkedAccount = value;
                    PropertyHasChanged("LinkedAccount");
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

        public bool AvailableInDropDown
        {
            get
            {
                CanReadProperty("AvailableInDropDown", true);
                return _availableInDropDown;
            }
            set
            {
                CanWriteProperty("AvailableInDropDown", true);
                if (!_availableInDropDown.Equals(value))
                {
                    _availableInDropDown = value;
                    PropertyHasChanged("AvailableInDropDown");
                }
            }
        }

        public bool SystemGenerated
        {
            get
            {
                CanReadProperty("SystemGenerated", true);
                return _systemGenerated;
            }
            set
            {
                CanWriteProperty("SystemGenerated", true);
                if (!_systemGenerated.Equals(value))
                {
                    _systemGenerated = value;
                    PropertyHasChanged("SystemGenerated");
                }
            }
        }

        public bool AvailableInBegBal
        {
            get
            {
                CanReadProperty("AvailableInBegBal", true);
                return _availableInBegBal;
            }
            set
            {
                CanWriteProperty("AvailableInBegBal", true);
                if (!_availableInBegBal.Equals(value))
                {
                    _availableInBegBal = value;
                    PropertyHasChanged("AvailableInBegBal");
                }
            }
        }

        public int BaseAccountID
        {
            get
            {
                CanReadProperty("BaseAccountID", true);
                return _baseAccountID;
            }
            set
            {
                CanWriteProperty("BaseAccountID", true);
                if (!_baseAccountID.Equals(value))
                {
                    _baseAccountID = value;
                    PropertyHasChanged("BaseAccountID");
                }
            }
        }

        /// <summary>
        /// A value set here is sent by an insert, but ExecuteUpdate replaces it with the current
        /// user's name before writing.
        /// </summary>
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

        /// <summary>
        /// Read-only view of the stored SmartDate; Date returns its underlying DateTime.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Reads and writes go through SmartDate's text conversion, so a string set here is parsed
        /// into the date the save code sends through DBValue.
        /// </summary>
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


        /// <summary>
        /// CSLA uses this value as the object's identity; every unsaved object reports 0 until
        /// ExecuteInsert stores the generated key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
            
        }

        /// <summary>
        /// Required rules fail on an empty string. Because a new object's strings start empty, it
        /// stays invalid until AccountDescription, S2AccountClass, S3AccountNumber and S4Department
        /// are all filled. The text passed with each required rule is the friendly label used in
        /// its broken-rule message.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlClassType", 25));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DepartmentName", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("AccountDescription", "Account Name is"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountDescriptionNote", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("S2AccountClass", "Account Type is"));
            // With the required rule, S2AccountClass must be exactly one character: "A" passes,
            // while "AB" breaks the length rule and leaves IsValid false.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("S2AccountClass", 1));
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("S3AccountNumber", "Account Number is"));
            // "12345" passes this rule; "123456" breaks it.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("S3AccountNumber", 5));
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("S4Department", "Department is"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("S4Department", 2));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));
            
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ReferencedTo", 255));
        }

        /// <summary>
        /// Hook CSLA calls to register the object's rules; the length and required rules are added
        /// first, then any custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory for the owning code; the result is new and dirty, with its rules
        /// already checked.
        /// </summary>
        internal static WizardGLAccount NewWizardGLAccount()
        {
            return new WizardGLAccount();
        }

        /// <summary>
        /// Builds one account from the reader's current row, so the caller must already have
        /// advanced the reader with Read.
        /// </summary>
        internal static WizardGLAccount GetWizardGLAccount(SafeDataReader dr)
        {
            return new WizardGLAccount(dr);
        }

        /// <summary>
        /// Checking rules at creation makes the required-field breaks visible at once, so bound
        /// controls can flag empty fields before any input. MarkAsChild means the object is saved
        /// through its parent's calls to Insert, Update or DeleteSelf, not by calling Save on
        /// itself.
        /// </summary>
        private WizardGLAccount()
        {
            ValidationRules.CheckRules(); 
            MarkAsChild();
        }


        /// <summary>
        /// No CheckRules here, because Fetch runs the rules after loading the fields.
        /// </summary>
        private WizardGLAccount(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access Methods

        /// <summary>
        /// Order matters. Fields load first. MarkOld then clears IsNew and IsDirty, so the loaded
        /// values count as saved. The rules run last, so they see the real values rather than the
        /// defaults.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader returns 0, an empty string or false for a null column, so the nullable
        /// parent, link and note columns arrive as 0 or empty. The column names must match the
        /// result set exactly. The audit fields are not read and keep their construction-time
        /// values.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _sortOrder = dr.GetInt32("Sort_Order");
            _locCode = dr.GetString("LocCode");                       
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _glClassType = dr.GetString("GL_Class_Type");            
            _departmentCodeId = dr.GetInt32("Department_Code_ID");
            _departmentName = dr.GetString("Department_Name");
            _accountDescription = dr.GetString("Account_Description"); 
            _accountDescriptionNote = dr.GetString("Account_Description_Note"); 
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
            _inactive = dr.GetBoolean("Inactive");
            _availableInDropDown = dr.GetBoolean("AvailableInDropDown");
            // Computed after both inputs are loaded. With description Cash and number 1000 it
            // yields "Cash (1000)", the reverse order of AccountDisplayName.
            _controlAccountConcat =  _accountDescription + " (" + _completeAccountNumber + ")"; 

            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _type = dr.GetInt32("Type");
            _availableInBegBal = dr.GetBoolean("AvailableInBegBal");
            _baseAccountID = dr.GetInt32("BaseAccountID");


        }

        private void FetchChildren(SafeDataReader dr)
        {
            
        }

        //Need connection for Transactional Operations
        internal void Insert(SqlConnection cn)
        {
            // A new object is dirty from creation, so this only returns early for an object
            // already saved and unchanged since.
            if (!IsDirty) return;

            // Insert object
            ExecuteInsert(cn);
            // MarkOld after the insert succeeds, so a later save of the same object goes through
            // Update using the DatabaseId just returned.
            MarkOld();

            UpdateChildren(cn);            
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the command wait indefinitely; the update and delete
                // commands use the same setting.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddCOA";

                AddInsertParameters(cm);
                cm.ExecuteNonQuery();

                // The output value is read only after ExecuteNonQuery. The cast to int throws if
                // the procedure leaves it null, and that exception propagates before MarkOld, so
                // the object stays new.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;

            }

        }

        /// <summary>
        /// Empty optional strings, and a LinkedTo of 0, go in as DBNull, so the database stores
        /// NULL rather than an empty string or zero. Booleans and the remaining numbers are always
        /// sent as values.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Sort_Order", _sortOrder);
            cm.Parameters.AddWithValue("@LocCode", _locCode);

            cm.Parameters.AddWithValue("@GL_Class_Number", _s2AccountClass);     //This is for Account Class         

            cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);     
            cm.Parameters.AddWithValue("@Department_Code_ID", _departmentCodeId);     
            cm.Parameters.AddWithValue("@Department_Name", _departmentName);                        
            cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            if (_accountDescriptionNote.Length > 0)
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", _accountDescriptionNote);
            }
            else
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@S1_Location", _s1Location);
            cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
            cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
            cm.Parameters.AddWithValue("@S4_Department", _s4Department);
            cm.Parameters.AddWithValue("@IsControl", _isControl);

            // Zero counts as a parent here and is sent as 0; only a negative value becomes DBNull.
            if (_parentId >= 0)
            {
                cm.Parameters.AddWithValue("@Parent_ID", _parentId);
            }
            else
            {
                cm.Parameters.AddWithValue("Parent_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
            
            
            if (_parentAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Parent_Account", _parentAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_Account", DBNull.Value);
            }
            if (_linkedTo != 0)
            {
                cm.Parameters.AddWithValue("@Linked_To", _linkedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_To", DBNull.Value);
            }
            if (_linkedAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Linked_Account", _linkedAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_Account", DBNull.Value);
            }
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@AvailableInDropDown", _availableInDropDown);        
                                    
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("Type", _type);
            cm.Parameters.AddWithValue("@AvailableInBegBal", _availableInBegBal);
            cm.Parameters.AddWithValue("@BaseAccountID", _baseAccountID);            

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue yields DBNull for an empty SmartDate and the date otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The procedure writes the new key into this output parameter, and ExecuteInsert reads
            // it back; the current _databaseId only supplies its starting value.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;

        }


        //Need connection for Transactional Operations
        internal void Update(SqlConnection cn)
        {
            // Clean objects return here without touching the database.
            if (!IsDirty) return;
                        
            // Update object
            if (base.IsDirty)
            {
                // IsDirty is not overridden in this class, so both checks agree. Only this
                // object's row is written, then MarkOld clears the dirty state.
                ExecuteUpdate(cn);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // Stamping the audit fields here makes every update record the current user and time,
            // overriding whatever LastModifiedBy or LastModifiedDateString were set to.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = ApplicationContext.User.Identity.Name;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateGeneralLedgerAccount";

                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Sort_Order", _sortOrder);
            cm.Parameters.AddWithValue("@GL_Class_Number", _s2AccountClass);
            cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);     
            cm.Parameters.AddWithValue("@Department_Code_ID", _departmentCodeId);     
            cm.Parameters.AddWithValue("@Department_Name", _departmentName);                                
            cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            if (_accountDescriptionNote.Length > 0)
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", _accountDescriptionNote);
            }
            else
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@S1_Location", _s1Location);
            cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
            cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
            cm.Parameters.AddWithValue("@S4_Department", _s4Department);
            cm.Parameters.AddWithValue("@IsControl", _isControl);
            
            cm.Parameters.AddWithValue("@Parent_ID", _parentId);                        
            if (_parentAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Parent_Account", _parentAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_Account", DBNull.Value);
            }            
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", DBNull.Value);
            }
            if (_linkedTo != 0)
            {
                cm.Parameters.AddWithValue("@Linked_To", _linkedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_To", DBNull.Value);
            }
            if (_linkedAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Linked_Account", _linkedAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_Account", DBNull.Value);
            }

            // Either branch sends the flag's current value; the same holds for AvailableInDropDown
            // below.
            if (_inactive)
            {
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            }
            else
            {
                cm.Parameters.AddWithValue("@Inactive", false);
            }

            if (_availableInDropDown)
            {
                cm.Parameters.AddWithValue("@AvailableInDropDown", _availableInDropDown);
            }
            else
            {
                cm.Parameters.AddWithValue("@AvailableInDropDown", false);
            }

            if (_locCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@LocCode", _locCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@LocCode", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);            
            cm.Parameters.AddWithValue("@AvailableInBegBal", _availableInBegBal);
            cm.Parameters.AddWithValue("@BaseAccountID", _baseAccountID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
        }

        private void UpdateChildren(SqlConnection cn)
        {
                        
        }

        //Need connection for Transactional Operations
        internal void DeleteSelf(SqlConnection cn)
        {
            // Only a dirty object reaches the delete; in CSLA, marking an object for deletion also
            // makes it dirty.
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            // Removes the row by DatabaseId; a database error propagates and MarkNew is then
            // skipped.
            ExecuteDelete(cn);

            // MarkNew sets IsNew and dirties the object, so saving it again would insert a fresh
            // row rather than update the deleted one.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteGLAccount";
                // The key is the only input this procedure receives.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);

                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }

}
