namespace TELLATIA.WinNetStar.Business
{
    using System;
    using Csla;
    using System.Data.SqlClient;
    using System.Data;
    using Csla.Data;
    using System.Windows.Forms;

    /// <summary>
    /// BudgetLineDetailItem (editable child object).<br/>
    /// This is a generated <see cref="BudgetLineDetailItem"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="BudgetLineDetailItems"/> collection.
    /// </remarks>
    [Serializable]
    public class BudgetLineDetailItem : BusinessBase<BudgetLineDetailItem>
    {
        #region Business Properties

        private int _databaseId;

        /// <summary>
        /// Maintains metadata about <see cref="DatabaseID"/> property.
        /// </summary>
        public int DatabaseID
        {
            get
            {
                return _databaseId;
            }

            set
            {
                _databaseId = value;
            }
        }

        private int _sortOrder;

        /// <summary>
        /// Maintains metadata about <see cref="SortOrder"/> property.
        /// </summary>
        public int SortOrder
        {
            get
            {
                return _sortOrder;
            }

            set
            {
                _sortOrder = value;
            }
        }

        private string _locCode = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="LocCode"/> property.
        /// </summary>
        public string LocCode
        {
            get
            {
                return _locCode;
            }

            set
            {
                _locCode = value;
            }
        }

        private int _glClassNumber;

        /// <summary>
        /// Maintains metadata about <see cref="GLClassNumber"/> property.
        /// </summary>
        public int GLClassNumber
        {
            get
            {
                return _glClassNumber;
            }

            set
            {
                _glClassNumber = value;
            }
        }

        private string _glClassType = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="GLClassType"/> property.
        /// </summary>
        public string GLClassType
        {
            get
            {
                return _glClassType;
            }

            set
            {
                _glClassType = value;
            }
        }

        private int _departmentCodeId;

        /// <summary>
        /// Maintains metadata about <see cref="DepartmentCodeID"/> property.
        /// </summary>
        public int DepartmentCodeID
        {
            get
            {
                return _departmentCodeId;
            }

            set
            {
                _departmentCodeId = value;
            }
        }

        private string _departmentName = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="DepartmentName"/> property.
        /// </summary>
        public string DepartmentName
        {
            get
            {
                return _departmentName;
            }

            set
            {
                _departmentName = value;
            }
        }

        private string _accountDescription = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="AccountDescription"/> property.
        /// </summary>
        public string AccountDescription
        {
            get
            {
                return _accountDescription;
            }

            set
            {
                _accountDescription = value;
            }
        }

        private string _accountDescriptionNote = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="AccountDescriptionNote"/> property.
        /// </summary>
        public string AccountDescriptionNote
        {
            get
            {
                return _accountDescriptionNote;
            }

            set
            {
                _accountDescriptionNote = value;
            }
        }

        private int _s1Location;

        /// <summary>
        /// Maintains metadata about <see cref="S1Location"/> property.
        /// </summary>
        public int S1Location
        {
            get
            {
                return _s1Location;
            }

            set
            {
                _s1Location = value;
            }
        }

        private string _s2AccountClass = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="S2AccountClass"/> property.
        /// </summary>
        public string S2AccountClass
        {
            get
            {
                return _s2AccountClass;
            }

            set
            {
                _s2AccountClass = value;
            }
        }

        private string _s3AccountNumber = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="S2AccountNumber"/> property.
        /// </summary>
        public string S2AccountNumber
        {
            get
            {
                return _s3AccountNumber;
            }

            set
            {
                _s3AccountNumber = value;
            }
        }
            
        private string _s4Department = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="S4Department"/> property.
        /// </summary>
        public string S4Department
        {
            get
            {
                return _s4Department;
            }

            set
            {
                _s4Department = value;
            }
        }

        private bool _isControl;

        /// <summary>
        /// Maintains metadata about <see cref="IsControl"/> property.
        /// </summary>
        public bool IsControl
        {
            get
            {
                return _isControl;
            }

            set
            {
                _isControl = value;
            }
        }

        private string _completeAccountNumber = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="CompleteAccountNumber"/> property.
        /// </summary>
        public string CompleteAccountNumber
        {
            get
            {
                return _completeAccountNumber;
            }

            set
            {
                _completeAccountNumber = value;
            }
        }

        private int _parentId;

        /// <summary>
        /// Maintains metadata about <see cref="ParentID"/> property.
        /// </summary>
        public int ParentID
        {
            get
            {
                return _parentId;
            }

            set
            {
                _parentId = value;
            }
        }

        private string _parentAccount = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="ParentAccount"/> property.
        /// </summary>
        public string ParentAccount
        {
            get
            {
                return _parentAccount;
            }

            set
            {
                _parentAccount = value;
            }
        }

        private int _linkedTo;

        /// <summary>
        /// Maintains metadata about <see cref="LinkedTo"/> property.
        /// </summary>
        public int LinkedTo
        {
            get
            {
                return _linkedTo;
            }

            set
            {
                _linkedTo = value;
            }
        }

        private string _linkedAccount = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="LinkedAccount"/> property.
        /// </summary>
        public string LinkedAccount
        {
            get
            {
                return _linkedAccount;
            }

            set
            {
                _linkedAccount = value;
            }
        }

        private string _referencedTo = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="ReferencedTo"/> property.
        /// </summary>
        public string ReferencedTo
        {
            get
            {
                return _referencedTo;
            }

            set
            {
                _referencedTo = value;
            }
        }

        private bool _inactive;

        /// <summary>
        /// Maintains metadata about <see cref="Inactive"/> property.
        /// </summary>
        public bool Inactive
        {
            get
            {
                return _inactive;
            }

            set
            {
                _inactive = value;
            }
        }

        private bool _availableInDropDown;

        /// <summary>
        /// Maintains metadata about <see cref="AvailableInDropDown"/> property.
        /// </summary>
        public bool AvailableInDropDown
        {
            get
            {
                return _availableInDropDown;
            }

            set
            {
                _availableInDropDown = value;
            }
        }

        private bool _systemGenerated;

        /// <summary>
        /// Maintains metadata about <see cref="SystemGenerated"/> property.
        /// </summary>
        public bool SystemGenerated
        {
            get
            {
                return _systemGenerated;
            }

            set
            {
                _systemGenerated = value;
            }
        }

        private int _type;

        /// <summary>
        /// Maintains metadata about <see cref="Type"/> property.
        /// </summary>
        public int Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        private bool _availableInBegBal;

        /// <summary>
        /// Maintains metadata about <see cref="AvailableInBegBal"/> property.
        /// </summary>
        public bool AvailableInBegBal
        {
            get
            {
                return _availableInBegBal;
            }

            set
            {
                _availableInBegBal = value;
            }
        }

        private int _baseAccountID;

        /// <summary>
        /// Maintains metadata about <see cref="BaseAccountID"/> property.
        /// </summary>
        public int BaseAccountID
        {
            get
            {
                return _baseAccountID;
            }

            set
            {
                _baseAccountID = value;
            }
        }


        private decimal _tbal = 0.00M;

        /// <summary>
        /// Maintains metadata about <see cref="Tbal"/> property.
        /// </summary>
        public decimal Tbal
        {
            get
            {
                return _tbal;
            }

            set
            {
                _tbal = value;
            }
        }        

        private string _locationName = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="LocationName"/> property.
        /// </summary>
        public string LocationName
        {
            get
            {
                return _locationName;
            }

            set
            {
                _locationName = value;
            }
        }

        private int _permissionLevel;

        /// <summary>
        /// Maintains metadata about <see cref="PermissionLevel"/> property.
        /// </summary>
        public int PermissionLevel
        {
            get
            {
                return _permissionLevel;
            }

            set
            {
                _permissionLevel = value;
            }
        }

        private int _ixrarexCoaId;

        /// <summary>
        /// Maintains metadata about <see cref="IXRAREXCoaId"/> property.
        /// </summary>
        public int IXRAREXCoaId
        {
            get
            {
                return _ixrarexCoaId;
            }

            set
            {
                _ixrarexCoaId = value;
            }
        }

        private int _navCoaId;

        /// <summary>
        /// Maintains metadata about <see cref="NAVCoaId"/> property.
        /// </summary>
        public int NAVCoaId
        {
            get
            {
                return _navCoaId;
            }

            set
            {
                _navCoaId = value;
            }
        }

        private int _atdCoaId;

        /// <summary>
        /// Maintains metadata about <see cref="ATDCoaId"/> property.
        /// </summary>
        public int ATDCoaId
        {
            get
            {
                return _atdCoaId;
            }

            set
            {
                _atdCoaId = value;
            }
        }

        private string _ixrarexCoaDescription = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="IXRAREXCoaDescription"/> property.
        /// </summary>
        public string IXRAREXCoaDescription
        {
            get
            {
                return _ixrarexCoaDescription;
            }

            set
            {
                _ixrarexCoaDescription = value;
            }
        }

        private string _navCoaDescription = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="NAVCoaDescription"/> property.
        /// </summary>
        public string NAVCoaDescription
        {
            get
            {
                return _navCoaDescription;
            }

            set
            {
                _navCoaDescription = value;
            }
        }

        private string _atdCoaDescription = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="ATDCoaDescription"/> property.
        /// </summary>
        public string ATDCoaDescription
        {
            get
            {
                return _atdCoaDescription;
            }

            set
            {
                _atdCoaDescription = value;
            }
        }

        public string AccountDisplayName
        {
            get
            {
                // The literal "All" marks a catch-all entry and is shown without a description;
                // any other value gets "number (description)".
                if (_completeAccountNumber == "All") return _completeAccountNumber;
                else return String.Format("{0} ({1})", _completeAccountNumber, _accountDescription);
            }
        }

        private string _controlAccountConcat = string.Empty;
    
        /// <summary>
        /// Maintains metadata about <see cref="ControlAccountConcat"/> property.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string ControlAccountConcat
        {
            get
            {
                return _controlAccountConcat;
            }            
        }

        private string _departmentShort = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="DepartmentShort"/> property.
        /// </summary>
        public string DepartmentShort
        {
            get
            {
                return _departmentShort;
            }

            set
            {
                _departmentShort = value;
            }
        }

        private string _navCatDescription = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="NAVCatDescription"/> property.
        /// </summary>
        public string NAVCatDescription
        {
            get
            {
                return _navCatDescription;
            }

            set
            {
                _navCatDescription = value;
            }
        }

        /// <summary>
        /// Defaults to the current CSLA user's name when the object is created, including objects
        /// loaded from the database, since nothing in the fetch overwrites it.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        /// <summary>
        /// Maintains metadata about <see cref="LastModifiedBy"/> property.
        /// </summary>
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }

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
        /// Maintains metadata about <see cref="LastModifiedDate" /> property.
        /// </summary>
        public DateTime LastModifiedDate
        {
            // Date strips the time of day, so the value set from DateTime.Now at creation returns
            // midnight of that day.
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Stamped with the creation time and never read from the database.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Maintains metadata about <see cref="LastModifiedDateString" /> property.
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
                // Comparing the SmartDate with the raw string decides whether change notification
                // fires; an empty string is treated as an empty date by SmartDate.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Maintains metadata about <see cref="ID"/> property.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                return _id;
            }

        }

        private int _id = 0;

        private int _BudgetID = 0;

        private int _coaid = 0;

        /// <summary>
        /// Maintains metadata about <see cref="AccountingPeriodID"/> property.
        /// </summary>
        public int AccountingPeriodID
        {
            get
            {
                return _accountingPeriodID;
            }
        }

        private int _accountingPeriodID;

        private bool _budgetInactive = false;

        /// <summary>
        /// Maintains metadata about <see cref="BudgetInactive"/> property.
        /// </summary>
        public bool BudgetInactive
        {
            get
            {
                return _budgetInactive;
            }
            set
            {
                if (!_budgetInactive.Equals(value))
                {
                    _budgetInactive = value;
                    PropertyHasChanged("BudgetInactive");
                }
            }
        }

        private string _name = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="Name"/> property.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (!_name.Equals(value))
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }

        private string _status = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="Status"/> property.
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }

        private string _fiscalYearEndFrmt = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="FiscalYearEndFrmt"/> property.
        /// </summary>
        public string FiscalYearEndFrmt
        {
            get
            {
                return _fiscalYearEndFrmt;
            }
            set
            {
                if (!_fiscalYearEndFrmt.Equals(value))
                {
                    _fiscalYearEndFrmt = value;
                    PropertyHasChanged("FiscalYearEndFrmt");
                }
            }
        }

        /// <summary>
        /// Defaults to today so a new object has a valid date before a fetch overwrites it.
        /// </summary>
        private SmartDate _fiscalYearEnd = new SmartDate(DateTime.Today);

        /// <summary>
        /// Maintains metadata about <see cref="FiscalYearEnd"/> property.
        /// </summary>
        public DateTime FiscalYearEnd
        {
            get
            {
                return _fiscalYearEnd.Date;
            }
            set
            {
                if (!_fiscalYearEnd.Equals(value))
                {
                    _fiscalYearEnd = value;
                    PropertyHasChanged("FiscalYearEnd");
                }
            }
        }

        private string _periodYearMonth = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="PeriodYearMonth"/> property.
        /// </summary>
        public string PeriodYearMonth
        {
            get
            {
                return _periodYearMonth;
            }
        }

        private decimal _amount1 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount1"/> property.
        /// </summary>
        public decimal Amount1
        {
            get
            {
                return _amount1;
            }
            set
            {
                if (!_amount1.Equals(value))
                {
                    _amount1 = value;
                    PropertyHasChanged("Amount1");
                }
            }
        }

        private decimal _amount2 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount2"/> property.
        /// </summary>
        public decimal Amount2
        {
            get
            {
                return _amount2;
            }
            set
            {
                if (!_amount2.Equals(value))
                {
                    _amount2 = value;
                    PropertyHasChanged("Amount2");
                }
            }
        }

        private decimal _amount3 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount3"/> property.
        /// </summary>
        public decimal Amount3
        {
            get
            {
                return _amount3;
            }
            set
            {
                if (!_amount3.Equals(value))
                {
                    _amount3 = value;
                    PropertyHasChanged("Amount3");
                }
            }
        }

        private decimal _amount4 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount4"/> property.
        /// </summary>
        public decimal Amount4
        {
            get
            {
                return _amount4;
            }
            set
            {
                if (!_amount4.Equals(value))
                {
                    _amount4 = value;
                    PropertyHasChanged("Amount4");
                }
            }
        }

        private decimal _amount5 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount5"/> property.
        /// </summary>
        public decimal Amount5
        {
            get
            {
                return _amount5;
            }
            set
            {
                if (!_amount5.Equals(value))
                {
                    _amount5 = value;
                    PropertyHasChanged("Amount5");
                }
            }
        }

        private decimal _amount6 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount6"/> property.
        /// </summary>
        public decimal Amount6
        {
            get
            {
                return _amount6;
            }
            set
            {
                if (!_amount6.Equals(value))
                {
                    _amount6 = value;
                    PropertyHasChanged("Amount6");
                }
            }
        }

        private decimal _amount7 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount7"/> property.
        /// </summary>
        public decimal Amount7
        {
            get
            {
                return _amount7;
            }
            set
            {
                if (!_amount7.Equals(value))
                {
                    _amount7 = value;
                    PropertyHasChanged("Amount7");
                }
            }
        }

        private decimal _amount8 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount8"/> property.
        /// </summary>
        public decimal Amount8
        {
            get
            {
                return _amount8;
            }
            set
            {
                if (!_amount8.Equals(value))
                {
                    _amount8 = value;
                    PropertyHasChanged("Amount8");
                }
            }
        }

        private decimal _amount9 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount9"/> property.
        /// </summary>
        public decimal Amount9
        {
            get
            {
                return _amount9;
            }
            set
            {
                if (!_amount9.Equals(value))
                {
                    _amount9 = value;
                    PropertyHasChanged("Amount9");
                }
            }
        }

        private decimal _amount10 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount10"/> property.
        /// </summary>
        public decimal Amount10
        {
            get
            {
                return _amount10;
            }
            set
            {
                if (!_amount10.Equals(value))
                {
                    _amount10 = value;
                    PropertyHasChanged("Amount10");
                }
            }
        }

        private decimal _amount11 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount11"/> property.
        /// </summary>
        public decimal Amount11
        {
            get
            {
                return _amount11;
            }
            set
            {
                if (!_amount11.Equals(value))
                {
                    _amount11 = value;
                    PropertyHasChanged("Amount11");
                }
            }
        }

        private decimal _amount12 = 0.0M;

        /// <summary>
        /// Maintains metadata about <see cref="Amount12"/> property.
        /// </summary>
        public decimal Amount12
        {
            get
            {
                return _amount12;
            }
            set
            {
                if (!_amount12.Equals(value))
                {
                    _amount12 = value;
                    PropertyHasChanged("Amount12");
                }
            }
        }

        private decimal _yearTotal = 0.0M;

        /// <summary>
        /// The total is always recomputed from the twelve monthly amounts; the YearTotal column
        /// read into _yearTotal is not what this property returns. Example: 100 in each month gives
        /// 1200.
        /// </summary>
        public decimal YearTotal
        { get { return _amount1 + _amount2 + _amount3 + _amount4 + _amount5 + _amount6 + _amount7 + _amount8 + _amount9 + _amount10 + _amount11 + _amount12; } }
        #endregion

        #region  Factory Methods

        /// <summary>
        /// CSLA uses this for equality; every unsaved item has ID 0 until the insert sets it, so
        /// new items compare equal to one another.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Field level validations and Add in business rules for the common properties in <see cref="Validate"/> method.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Add common business rules for all fields.
        /// </summary>
        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Add Common Rules
            AddCommonRules();

            // Add Custom Rules
            AddCustomRules();
        }

        /// <summary>
        /// Creates a new <see cref="BudgetLineDetailItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="BudgetLineDetailItem"/> object.</returns>
        internal static BudgetLineDetailItem NewBudgetLineDetailItem()
        {
            return new BudgetLineDetailItem();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="BudgetLineDetailItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="BudgetLineDetailItem"/> object.</returns>
        internal static BudgetLineDetailItem GetBudgetLineDetailItem(SafeDataReader dr)
        {
            return new BudgetLineDetailItem(dr);
        }

        /// <summary>
        /// Factory methods.
        /// </summary>
        private BudgetLineDetailItem()
        {
            /* Require use of factory methods */
            ValidationRules.CheckRules();
            // MarkAsChild makes the parent collection own saving; saving this object alone is
            // rejected by CSLA.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BudgetLineDetailItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private BudgetLineDetailItem(SafeDataReader dr)
        {
            /* Require use of factory methods */
            MarkAsChild();

            Fetch(dr);
        }

        /// <summary>
        /// Loads the <see cref="BudgetLineDetailItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld comes before the rule check so the freshly loaded object counts as existing
            // and unchanged.
            MarkOld();
            // validate the business rules
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads properties from the current data reader row.
        /// </summary>
        /// <param name="dr">The SafeDataReader currently being used.</param>
        private void FetchObject(SafeDataReader dr)
        {

            // Column names here must match the procedure's result set exactly; apart from the
            // three guarded reads below, a missing column throws and aborts the load.
            _id = dr.GetInt32("ID");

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

            // ControlAccountConcat is computed once here from description and account number,
            // after both have been read; it has no setter, so later edits to either field do not
            // refresh it.
            _controlAccountConcat = String.Format("{0} ({1})", _accountDescription, _completeAccountNumber);

            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _type = dr.GetInt32("Type");
            _availableInBegBal = dr.GetBoolean("AvailableInBegBal");
            _baseAccountID = dr.GetInt32("BaseAccountID");
            // Some procedures that feed this reader return no Balance column; a failed read of any
            // kind leaves the balance at zero instead of aborting the load.
            try
            {
                _tbal = dr.GetDecimal("Balance");
            }
            catch
            {
                _tbal = 0.00M;
            }


            // LocationName and PermissionLevel are required columns with no fallback, so every
            // procedure used with this reader must return them.
            _locationName = dr.GetString("LocationName"); // This comes from SP.

            // DepartmentShort is only returned by some procedures, so a missing column yields an
            // empty string rather than an exception.
            try
            {
                _departmentShort = dr.GetString("DepartmentShort");
            }
            catch // This field is not retrieved by multiple spots. So where it does not get the proper data gracefully let it fail
            {
                _departmentShort = String.Empty;
            }

            _permissionLevel = dr.GetInt32("PermissionLevel"); // This comes from SP.

            _ixrarexCoaId = dr.GetInt32("IXRAREX_COA_ID");
            _navCoaId = dr.GetInt32("NAV_COA_ID");
            _atdCoaId = dr.GetInt32("ATD_COA_ID");
            _ixrarexCoaDescription = dr.GetString("IXRAREX_COA_DESCRIPTION");
            _navCoaDescription = dr.GetString("NAV_COA_DESCRIPTION");
            _atdCoaDescription = dr.GetString("ATD_COA_DESCRIPTION");
            // A failed read of NAV_CAT_DESCRIPTION is ignored and the field keeps its previous
            // value, which is an empty string on a fresh object.
            try
            {
                _navCatDescription = dr.GetString("NAV_CAT_DESCRIPTION");
            }
            catch
            { }

            _budgetInactive = dr.GetBoolean("Budget_Inactive");
            _name = dr.GetString("Name");
            _status = dr.GetString("Status");
            _fiscalYearEndFrmt = dr.GetString("FiscalYearEndFrmt");
            // The DateTime from the reader converts implicitly to SmartDate.
            _fiscalYearEnd = dr.GetDateTime("FiscalYearEnd");
            _amount1 = dr.GetDecimal("FiscalMonth1");
            _amount2 = dr.GetDecimal("FiscalMonth2");
            _amount3 = dr.GetDecimal("FiscalMonth3");
            _amount4 = dr.GetDecimal("FiscalMonth4");
            _amount5 = dr.GetDecimal("FiscalMonth5");
            _amount6 = dr.GetDecimal("FiscalMonth6");
            _amount7 = dr.GetDecimal("FiscalMonth7");
            _amount8 = dr.GetDecimal("FiscalMonth8");
            _amount9 = dr.GetDecimal("FiscalMonth9");
            _amount10 = dr.GetDecimal("FiscalMonth10");
            _amount11 = dr.GetDecimal("FiscalMonth11");
            _amount12 = dr.GetDecimal("FiscalMonth12");
            // Stored for completeness only; YearTotal above sums the monthly fields instead of
            // returning this value.
            _yearTotal = dr.GetDecimal("YearTotal");
        }

        
        /// <summary>
        /// Loads the data from the current data reader row.
        /// </summary>
        /// <param name="dr">The current data reader.</param>
        private void FetchChildren(SafeDataReader dr)
        {
            // Load child objects

        } 

    #endregion

        #region Data Access - Insert

        /// <summary>
        /// Inserts a new <see cref="BudgetLineDetailItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlTransaction to use.</param>
        /// <param name="parent">Reference to the parent <see cref="BudgetLineDetailItems"/> object.</param>
        internal void Insert(SqlConnection cn, BudgetLineDetailItems parent)
        {
            // A clean object is skipped, so a new item with no changes is never inserted.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            // The insert procedure takes only the first month, so all twelve are stored here.
            ExecuteUpdate(cn, parent);

            // MarkOld after the insert makes a later save go through Update instead of inserting a
            // duplicate row.
            MarkOld();
           
            // update child objects
            UpdateChildren(cn);
        }

        /// <summary>
        /// Inserts a new <see cref="BudgetLineDetailItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        /// <param name="parent">Reference to the parent <see cref="BudgetLineDetailItems"/> object.</param>
        private void ExecuteInsert(SqlConnection cn, BudgetLineDetailItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddBudgetLineItem"; 

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();

                // The cast assumes the procedure always sets @NewID; a NULL output would throw an
                // InvalidCastException here.
                _id = (int)cm.Parameters["@NewID"].Value;                
            }
        }

        /// <summary>
        /// Adds the parameters to SqlCommand object for inserting a new  <see cref="BudgetLineDetailItem"/>.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        /// <param name="parent">Reference to the parent <see cref="BudgetLineDetailItems"/> object.</param>
        private void AddInsertParameters(SqlCommand cm, BudgetLineDetailItems parent)
        {          
            // _BudgetID and _coaid are never assigned in this class, so both parameters are sent
            // as 0 unless set elsewhere.
            cm.Parameters.AddWithValue("@BudgetID", _BudgetID);
            cm.Parameters.AddWithValue("@COAID", _coaid);
            // A zero first-month amount is sent as NULL, so the procedure cannot tell "zero" from
            // "not supplied". Only Amount1 is passed on insert; the other months are not sent.
            if (_amount1 != 0.00M)
            {
                cm.Parameters.AddWithValue("@Amount1", _amount1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Amount1", DBNull.Value);
            }

            // The value passed in is ignored because the parameter is output-only; after execution
            // it carries the new row's ID.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;          
        }
   

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="BudgetLineDetailItem"/> object.
        /// </summary>
        /// <param name="cn">The SqlTransaction to use.</param>
        /// <param name="parent">Reference to the parent <see cref="BudgetLineDetailItems"/> object.</param>
        internal void Update(SqlConnection cn, BudgetLineDetailItems parent)
        {
            // Returns early on a clean object, so the later IsDirty test always succeeds and
            // UpdateChildren runs only for dirty objects.
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            // update child objects
            UpdateChildren(cn);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="BudgetLineDetailItem"/> object.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        /// <param name="parent">Reference to the parent <see cref="BudgetLineDetailItems"/> object.</param>
        private void ExecuteUpdate(SqlConnection cn, BudgetLineDetailItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateBudgetLine";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();                
            }
        }

        /// <summary>
        /// Adds the parameters to SqlCommand object for updating the current <see cref="BudgetLineDetailItem"/> object.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        /// <param name="parent">Reference to the parent <see cref="BudgetLineDetailItems"/> object.</param>
        private void AddUpdateParameters(SqlCommand cm, BudgetLineDetailItems parent)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            // Unlike insert, update sends all twelve months and sends zeros as zeros, not NULL.
            cm.Parameters.AddWithValue("@Amount1", _amount1);
            cm.Parameters.AddWithValue("@Amount2", _amount2);
            cm.Parameters.AddWithValue("@Amount3", _amount3);
            cm.Parameters.AddWithValue("@Amount4", _amount4);
            cm.Parameters.AddWithValue("@Amount5", _amount5);
            cm.Parameters.AddWithValue("@Amount6", _amount6);
            cm.Parameters.AddWithValue("@Amount7", _amount7);
            cm.Parameters.AddWithValue("@Amount8", _amount8);
            cm.Parameters.AddWithValue("@Amount9", _amount9);
            cm.Parameters.AddWithValue("@Amount10", _amount10);
            cm.Parameters.AddWithValue("@Amount11", _amount11);
            cm.Parameters.AddWithValue("@Amount12", _amount12);
        }

        /// <summary>
        /// Updates in the database all changes made to the child objects.
        /// </summary>
        /// <param name="cn">The SqlTransaction to use.</param>
        private void UpdateChildren(SqlConnection cn)
        {
            // Update child objects
        } 

        #endregion

        #region Data Access - Self Delete

        /// <summary>
        /// Administrative interface to delete the current <see cref="BudgetLineDetailItem"/> object from the database.
        /// </summary>
        /// <param name="cn">The SqlTransaction to use.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Only a dirty, already-saved object is deleted; a new object never reached the
            // database, so there is nothing to remove.
            if (!IsDirty) return;

            // if we're new then don't update.
            if (IsNew) return;

            ExecuteDelete(cn);
            // Marking new after the delete lets the object be inserted again if it is saved later.
            MarkNew();
        } 

        #endregion

        #region Data Access - Delete
        /// <summary>
        /// Deletes a <see cref="BudgetLineDetailItem"/> object from the database.
        /// </summary>
        /// <param name="cn">The SqlTransaction to use.</param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteBudgetLineItem";

                cm.Parameters.AddWithValue("@ID", _id); 

                cm.ExecuteNonQuery();
            }
        }

        #endregion
        
    }
}
