using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
    public partial class GLAccount:BusinessBase<GLAccount>
    {
        /// <summary>
        /// This counter is shared by every instance. Each new object takes the next lower negative
        /// number as its temporary id, so new accounts get distinct ids (-1, -2, ...) until the
        /// database assigns real ones.
        /// </summary>
        private static int _lastId;
        private int _databaseId;
        private int _type = 1;
        private int _sortOrder;
        private string _glClassType = string.Empty;
        private int _glClassNumber;
        private int _departmentCodeId;
        private string _departmentName = string.Empty;
        private string _accountDescription = string.Empty;
        private string _accountDescriptionNote = string.Empty;
        private int _s1Location;
        private string _s2AccountClass = string.Empty;
        private string _s3AccountNumber = string.Empty;
        private string _s4Department = string.Empty;
        private string _completeAccountNumber = string.Empty;
        private bool _isControl;
        private int _parentId;
        private string _parentAccount = string.Empty;
        private string _referencedTo = string.Empty;
        private int _linkedTo;
        private string _linkedAccount = string.Empty;
        private bool _inactive;
        private bool _availableInDropDown;
        private string _controlAccountConcat = string.Empty;
        private bool _systemGenerated;
        private bool _availableInBegBal;
        private int _baseAccountID;
        /// <summary>
        /// New accounts start with location code "000". FetchObject overwrites it with the stored
        /// value.
        /// </summary>
        private string _locCode = "000";
        /// <summary>
        /// These are captured when the object is constructed, from the CSLA user and the local
        /// time.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private int _permissionLevel = 1;
        private string _shortcutID = string.Empty;
        private int _ixrarexCoaId; 
        private int _navCoaId; 
        private int _atdCoaId; 
        private int _navCatId; 
        private string _ixrarexCoaDescription = string.Empty;
        private string _navCoaDescription = string.Empty;
        private string _atdCoaDescription = string.Empty;
        private string _navCatDescription = string.Empty;
        private string _associatedCOGS = string.Empty;
        private bool _isSelected;//for chart of account selection purpose
        private int _tempParentId;//for chart of account sorting purpose;
        private decimal _tbal;
        private string _locationName = string.Empty;
        private string _departmentShort = string.Empty;
        public static bool FilterNoSalesTax(object item, object filtervalue)
        {
            // This is a filter predicate: it keeps every account except those whose ReferencedTo
            // is exactly "Sales Tax Item", and the match is case-sensitive. It throws if the item
            // is not a GLAccount.
            if (((GLAccount)item).ReferencedTo != "Sales Tax Item")
            {
                return true;
            }
            else
                return false;
        }
       
        public int IXRAREXCoaID
        {
            get { return _ixrarexCoaId; }
            set
            {
                _ixrarexCoaId = value;
                PropertyHasChanged("IXRAREXCoaID");
            }
        }
        public int NAVCoaID
        {
            get { return _navCoaId; }
            set
            {
                _navCoaId = value;
                PropertyHasChanged("NAVCoaID");
            }
        }
        public int ATDCoaID
        {
            get { return _atdCoaId; }
            set
            {
                _atdCoaId = value;
                PropertyHasChanged("ATDCoaID");
            }
        }
        public int NAVCatID
        {
            get { return _navCatId; }
            set
            {
                _navCatId = value;
                PropertyHasChanged("NAVCatID");
            }
        }
        public string ShortcutID
        {
            get { return _shortcutID; }
            set
            {
                _shortcutID = value;
                PropertyHasChanged("ShortcutID");
            }
        }
        /// <summary>
        /// The description setters below do not call PropertyHasChanged. Setting them does not make
        /// the object dirty, and the values are never sent to the database.
        /// </summary>
        public string IXRAREXCoaDescription
        {
            get { return _ixrarexCoaDescription; }
            set
            {
                _ixrarexCoaDescription = value;
            }
        }
        public string NAVCoaDescription
        {
            get { return _navCoaDescription; }
            set
            {
                _navCoaDescription = value;
            }
        }
        public string ATDCoaDescription
        {
            get { return _atdCoaDescription; }
            set
            {
                _atdCoaDescription = value;
            }
        }
        public string NAVCatDescription
        {
            get { return _navCatDescription; }
            set
            {
                _navCatDescription = value;
            }
        }
        public string AssociatedCOGS
        {
            get { return _associatedCOGS; }
            set
            {
                _associatedCOGS = value;
            }
        }

        //for chart of account selection purpose
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        public int TempParentId
        {
            get { return _tempParentId; }
            set { _tempParentId = value; }
        }
        public decimal TrialBalance
        {
            get { return _tbal; }
            set { _tbal = value; }
        }
        public string LocationName
        {
            get { return _locationName; }
            set { _locationName = value; }
        }
        public string DepartmentShort
        {
            get { return _departmentShort; }
            set { _departmentShort = value; }
        }
        public string AccountDisplayName
        {
            get
            {
                // The literal "All" is shown bare. Every other value is shown as "number
                // (description)", for example "1-1-1000-00 (Cash)".
                if (_completeAccountNumber == "All")
                {
                    return _completeAccountNumber;
                }
                else
                {
                    return String.Format("{0} ({1})", _completeAccountNumber, _accountDescription);
                }
            }
        }
      

        #region Contructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GLAccount"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private GLAccount()
        {
            // The rules are checked before MarkAsChild and before the temporary id is set. A new
            // account with empty required fields starts out invalid.
            ValidationRules.CheckRules();
            // Prevent direct creation
            // Show the framework that this is a child object
            MarkAsChild();
            // Interlocked makes the decrement of the shared counter atomic across threads.
            _databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GLAccount"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private GLAccount(SafeDataReader dr)
        {
            MarkAsChild();
            // Show the framework that this is a child object
            Fetch(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GLAccount"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private GLAccount(int id, string acctnum,string desc)
        {
            // This constructor does not call MarkAsChild or run the rules. The object is meant for
            // lookup display and keeps every other field at its default.
            _databaseId = id;
            _completeAccountNumber = acctnum;
            _accountDescription = desc;
        }
        #endregion
        #region Factory Methods
        internal static GLAccount NewGLAccount()
        {
            return new GLAccount();
        }

        internal static GLAccount GetGLAccount(SafeDataReader dr)
        {
            return new GLAccount(dr);
        }

        internal static GLAccount GetGLAccount_ForLookupOnly(int id, string acctnum,string desc)
        {
            return new GLAccount(id, acctnum,desc);
        }

       

        #endregion
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
            // The duplicate rules are tied to the property named in each call. They run again only
            // when that property changes or when all rules are checked; changing S1Location alone
            // does not rerun NoAcctDuplicates.
            ValidationRules.AddRule<GLAccount>(NoAcctDuplicates, "CompleteAccountNumber");
            ValidationRules.AddRule<GLAccount>(NoDescDuplicates, "AccountDescription");
        }
       
        /// <summary>
        /// Gets or sets the database id.
        /// </summary>
        /// <value>The database id.</value>
        [DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
            set { _databaseId = value; }
        }

        /// <summary>
        /// This property is marked as a key field like DatabaseId, but it is not part of
        /// GetIdValue.
        /// </summary>
        [DataObjectField(true, true)]
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [DataObjectField(true, false)]
        public string ControlAccountConcat
        {
            get { return _controlAccountConcat; }
        }
        /// <summary>
        /// Gets or sets the GL class number.
        /// </summary>
        /// <value>The GL class number.</value>
        public Int32 GlClassNumber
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

        /// <summary>
        /// Gets or sets the GL class.
        /// </summary>
        /// <value>The GL class.</value>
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
                if (value == null) value = string.Empty;
                if (!_glClassType.Equals(value))
                {
                    _glClassType = value;
                    PropertyHasChanged("GlClassType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the loc code.
        /// </summary>
        /// <value>The loc code.</value>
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

        /// <summary>
        /// Gets or sets the department code id.
        /// </summary>
        /// <value>The department code id.</value>
        public Int32 DepartmentCodeId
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

        /// <summary>
        /// Gets or sets the name of the department.
        /// </summary>
        /// <value>The name of the department.</value>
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

        /// <summary>
        /// Gets or sets the account description.
        /// </summary>
        /// <value>The account description.</value>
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

        /// <summary>
        /// Gets or sets the account description note.
        /// </summary>
        /// <value>The account description note.</value>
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

        /// <summary>
        /// Gets or sets the S 1_ location.
        /// </summary>
        /// <value>The S 1_ location.</value>
        public Int32 S1Location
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

        /// <summary>
        /// Gets or sets the S 2_ account class.
        /// </summary>
        /// <value>The S 2_ account class.</value>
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

        /// <summary>
        /// Gets or sets the S 3_ account number.
        /// </summary>
        /// <value>The S 3_ account number.</value>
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

        /// <summary>
        /// Gets or sets the S 4_ department.
        /// </summary>
        /// <value>The S 4_ department.</value>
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

        /// <summary>
        /// Gets or sets a value indicating whether this instance is control.
        /// </summary>
        /// <value><c>true</c> if this instance is control; otherwise, <c>false</c>.</value>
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
        /// Gets or sets the complete account number.
        /// </summary>
        /// <value>The complete account number.</value>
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
        /// Gets or sets the parent ID.
        /// </summary>
        /// <value>The parent ID.</value>
        public Int32 ParentId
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

        /// <summary>
        /// Gets or sets the parent account.
        /// </summary>
        /// <value>The parent account.</value>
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

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        /// <value>The sort order.</value>
        public Int32 SortOrder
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

        /// <summary>
        /// Gets or sets the referenced to.
        /// </summary>
        /// <value>The referenced to.</value>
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
        /// Gets or sets the linked to.
        /// </summary>
        /// <value>The linked to.</value>
        public Int32 LinkedTo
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

        /// <summary>
        /// Gets or sets the linked account.
        /// </summary>
        /// <value>The linked account.</value>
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

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="GLAccount"/> is inactive.
        /// </summary>
        /// <value><c>true</c> if inactive; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="GLAccount"/> is available in universal drop down.
        /// </summary>
        /// <value><c>true</c> if available in universal drop down; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets or sets a value indicating whether [system generated].
        /// </summary>
        /// <value><c>true</c> if [system generated]; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets or sets a value indicating whether [available in begining balance].
        /// </summary>
        /// <value><c>true</c> if [available in begining balance]; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets or sets the base account ID.
        /// </summary>
        /// <value>The base account ID.</value>
        public Int32 BaseAccountID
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
        /// Gets or sets the last modified by.
        /// </summary>
        /// <value>The last modified by.</value>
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
        /// Gets the last modified date.
        /// </summary>
        /// <value>The last modified date.</value>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets or sets the last modified date string.
        /// </summary>
        /// <value>The last modified date string.</value>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                // This compares a SmartDate with a string, which Equals may treat as different
                // values even when the text matches. The setter then assigns the text and marks
                // the property changed.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        public int PermissionLevel
        {
            get { return _permissionLevel; }
            set
            {
                if (!_permissionLevel.Equals(value))
                {
                    _permissionLevel = value;
                    PropertyHasChanged("PermissionLevel");
                }
            }
        }
        /// <summary>
        /// Gets the id value.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // This id is negative for unsaved accounts and becomes the database key after insert.
            return _databaseId;
        }
        #region Validation Rules

        private void AddCustomRules()
        {
        }
        /// <summary>
        /// Adds the common rules.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("GlClassType", 25));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("DepartmentName", 50));
            // The second argument is the friendly name used in the rule's broken message.
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("AccountDescription", "Account Name is"));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("AccountDescriptionNote", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("S2AccountClass", "Account Type is"));
            // The segment lengths are 1 for the account class, 5 for the number and 2 for the
            // department. The complete number can be up to 14 characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("S2AccountClass", 1));
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("S3AccountNumber", "Account Number is"));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("S3AccountNumber", 5));
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("S4Department", "Department is"));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("S4Department", 2));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                                new CommonRules.MaxLengthRuleArgs("ReferencedTo", 255));

        }
        /// <summary>
        /// Determines whether [is there description duplicates] [the specified target].
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target">The target.</param>
        /// <param name="e">The <see cref="Csla.Validation.RuleArgs"/> instance containing the event data.</param>
        /// <returns>
        ///   <c>true</c> if [is there description duplicates] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        private static bool NoDescDuplicates<T>(T target, RuleArgs e) where T : GLAccount
        {
            // The cast throws if the parent is not a GLAccounts list. A parent that is null, as
            // during Fetch or for a standalone object, skips the check and passes.
            GLAccounts parent = (GLAccounts)target.Parent;
            if (parent != null)
            {
                foreach (GLAccount accounts in parent)
                {
                    // Descriptions are compared case-insensitively, but only within the same
                    // location and department. The same name may repeat across departments. The
                    // department is compared case-sensitively here but not in NoAcctDuplicates.
                    // The check compares references, so the object is never counted as its own
                    // duplicate.
                    if (accounts.AccountDescription.ToUpper () == target._accountDescription.ToUpper () && 
                        accounts.S1Location == target._s1Location &&
                        accounts.S4Department == target.S4Department && accounts != target)
                    {
                        e.Description = "Account Description must be unique";
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Determines whether [is there account no duplicates] [the specified target].
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target">The target.</param>
        /// <param name="e">The <see cref="Csla.Validation.RuleArgs"/> instance containing the event data.</param>
        /// <returns>
        ///   <c>true</c> if [is there account no duplicates] [the specified target]; otherwise, <c>false</c>.
        /// </returns>
        private static bool NoAcctDuplicates<T>(T target, RuleArgs e) where T : GLAccount
        {
            GLAccounts parent = (GLAccounts)target.Parent;
            if (parent != null)
            {
                foreach (GLAccount accounts in parent)
                {
                    // All four number segments must match for two accounts to count as duplicates.
                    // The text segments are compared case-insensitively. CompleteAccountNumber
                    // itself is never compared, even though the rule is tied to that property.
                    if (accounts.S1Location == target._s1Location &&
                        accounts.S2AccountClass.ToUpper() == target._s2AccountClass.ToUpper() &&
                        accounts.S3AccountNumber.ToUpper() == target._s3AccountNumber.ToUpper() &&
                        accounts.S4Department.ToUpper() == target._s4Department.ToUpper() && accounts != target)
                    {
                        e.Description = "Account Numbers must be unique";
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
