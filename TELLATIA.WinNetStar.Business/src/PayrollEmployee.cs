/*
 * Holds one employee's payroll settings as a CSLA editable root object that owns six child
 * collections: pay schedule, payment account, direct-deposit bank details, tax flags and dates.
 * Property setters mark the object dirty and, through PropertyHasChanged, rerun validation.
 * Several setters also re-signal IncludeInPayroll or PaidByDirectDeposit, so the two cross-field
 * rules bound to those names are checked again. Loading runs one stored procedure: its first
 * result set fills this object's fields, and its next six result sets go in a fixed order to the
 * child collections. Insert and update each open one connection under a transaction scope, write
 * this row first, then pass that connection and this object to every child's Update. IsValid and
 * IsDirty cover this object and all of its children.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class PayrollEmployee : BusinessBase<PayrollEmployee>
    {
        #region Business Methods
        private int _id;
        private int _companyID;
        private int _partyId;
        /// <summary>
        /// While this is false, PayrollInfoRequired passes whatever values the pay period, account,
        /// level and hours fields hold.
        /// </summary>
        private bool _includeInPayroll;
        private int _payPeriodsPerYear = 52;    // Assume weekly pay.
        /// <summary>
        /// A new object starts at today's date; FetchObject replaces this instance and reuses its
        /// EmptyIsMin setting when reading the column.
        /// </summary>
        private SmartDate _firstPayPeriodEndDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// Zero means no account has been chosen: PayrollInfoRequired treats it as missing, and
        /// insert and update send DBNull in its place.
        /// </summary>
        private int _paymentAccountID;
        /// <summary>
        /// The default of 1, like the 40 hours below and the 52 periods above, keeps a new object
        /// clear of the zero checks in PayrollInfoRequired.
        /// </summary>
        private int _employeeLevel = 1;
        private int _regularHoursPerWeek = 40;
        /// <summary>
        /// While this is false, DDInfoRequired passes and every bank field may stay empty.
        /// </summary>
        private bool _paidByDirectDeposit;
        /// <summary>
        /// The direct-deposit strings start empty, not null, because the save code reads their
        /// Length to decide between the value and DBNull.
        /// </summary>
        private string _directDepositAcctType = string.Empty;
        private string _directDepositBankRouting = string.Empty;
        private string _directDepositBankAcctNumber = string.Empty;
        private string _directDepositBankName = string.Empty;
        private string _directDepositBankAddress1 = string.Empty;
        private string _directDepositBankAddress2 = string.Empty;
        private string _directDepositBankCity = string.Empty;
        private string _directDepositBankState = string.Empty;
        private string _directDepositBankZipCode = string.Empty;
        private string _w4FilingStatus = string.Empty;
        private string _stateTaxes = string.Empty;
        /// <summary>
        /// AccountDisplayName and HomeLocationName are filled by FetchObject. None of these fields
        /// is among the insert or update parameters, and their setters skip PropertyHasChanged.
        /// </summary>
        private string _accountDisplayName = string.Empty;
        private string _EmployeeAddress1 = string.Empty;
        private string _EmployeeAddress2 = string.Empty;
        private string _EmployeeCity = string.Empty;
        private string _EmployeeState = string.Empty;
        private string _EmployeeZipCode = string.Empty;
        private string _EmployeeCountry = string.Empty;
        private string _EmployeeName = string.Empty;
        private string _HomeLocationName = string.Empty;
        private bool _w4MultipleJobsOrSpouseWorks;
        private bool _statutoryEmployee;
        private bool _retirementPlan;
        private bool _thirdPartySickPay;
        /// <summary>
        /// The 2000-01-01 default matches the value PTOAnniversaryDateString substitutes for a null
        /// assignment.
        /// </summary>
        private SmartDate _ptoAnniversaryDate = new SmartDate("2000-01-01");

        /// <summary>
        /// The six child collections start as new instances from their factories, so a new object
        /// can be validated and saved at once. FetchChildren replaces all six with loaded ones.
        /// </summary>
        PayrollEmployeeExemptions _payrollEmployeeExemptions
        = PayrollEmployeeExemptions.NewPayrollEmployeeExemptions();
        PayrollEmployeeGrossPayItems _payrollEmployeeGrossPayItems
            = PayrollEmployeeGrossPayItems.NewPayrollEmployeeGrossPayItems();
        PayrollEmployeePayrollAdjustments _payrollEmployeePayrollAdjustments
            = PayrollEmployeePayrollAdjustments.NewPayrollEmployeePayrollAdjustments();

        PayrollEmployeePayrollTaxes _payrollEmployeePayrollTaxes
            = PayrollEmployeePayrollTaxes.NewPayrollEmployeePayrollTaxes();
        PayrollEmployeeEmployerTaxes _payrollEmployeeEmployerTaxes
            = PayrollEmployeeEmployerTaxes.NewPayrollEmployeeEmployerTaxes();
        PayrollEmployeeEmployerCosts _payrollEmployeeEmployerCosts
            = PayrollEmployeeEmployerCosts.NewPayrollEmployeeEmployerCosts();

        
        /// <summary>
        /// Builds one text report of every broken rule. It writes this object's rule descriptions
        /// first, each followed by a newline, then appends each child collection's own BrokenRules
        /// text in field order. Example: with IncludeInPayroll true and PaymentAccountID 0, the
        /// first line is the payment-account message.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder returnValue = new System.Text.StringBuilder();
                foreach (BrokenRule item in this.BrokenRulesCollection)
                    returnValue.Append(item.Description + Environment.NewLine);

                // The child texts are appended exactly as the children return them; no separator
                // is added here.
                returnValue.Append(_payrollEmployeeExemptions.BrokenRules);
                returnValue.Append(_payrollEmployeeGrossPayItems.BrokenRules);
                returnValue.Append(_payrollEmployeePayrollAdjustments.BrokenRules);
                returnValue.Append(_payrollEmployeePayrollTaxes.BrokenRules);
                returnValue.Append(_payrollEmployeeEmployerTaxes.BrokenRules);
                returnValue.Append(_payrollEmployeeEmployerCosts.BrokenRules);
                
                return returnValue.ToString();
            }

        }

        /// <summary>
        /// Marks Id as the primary key and identity for data-binding designers. There is no setter
        /// because only FetchObject and ExecuteInsert assign _id.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                // A change is recorded only when the value differs, so assigning the current value
                // leaves the object clean and raises no notification; the other setters follow the
                // same pattern.
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    // PropertyHasChanged marks the object dirty, rechecks the rules bound to this
                    // property name and raises the change notification.
                    PropertyHasChanged("CompanyID");
                }
            }
        }

        public int PartyId
        {
            get {return _partyId;}
            set
            {
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        public bool IncludeInPayroll
        {
            get { return _includeInPayroll; }
            set
            {
                if (!_includeInPayroll.Equals(value))
                {
                    _includeInPayroll = value;
                    // Because PayrollInfoRequired is bound to this name, turning the flag on while
                    // PaymentAccountID is still 0 breaks that rule immediately.
                    PropertyHasChanged("IncludeInPayroll");
                }
            }
        }

        public int PayPeriodsPerYear
        {
            get { return _payPeriodsPerYear; }
            set
            {
                if (!_payPeriodsPerYear.Equals(value))
                {
                    _payPeriodsPerYear = value;
                    PropertyHasChanged("PayPeriodsPerYear");
                    // Also signalling IncludeInPayroll reruns PayrollInfoRequired, which reads
                    // this value. Example: setting 0 here while IncludeInPayroll is true breaks
                    // the rule at once with the pay-period message.
                    PropertyHasChanged("IncludeInPayroll");
                }
            }
        }

        /// <summary>
        /// A read-only DateTime view; edits go through the string property, so SmartDate parses the
        /// text and can hold an empty date.
        /// </summary>
        public DateTime FirstPayPeriodEndDate
        {
            get { return _firstPayPeriodEndDate.Date; }
        }

        public string FirstPayPeriodEndDateString
        {
            get { return _firstPayPeriodEndDate.Text; }
            set
            {
                // Null is normalized to empty text, the form SmartDate uses for "no date".
                if (value == null) value = string.Empty;
                if (!_firstPayPeriodEndDate.Equals(value))
                {
                    _firstPayPeriodEndDate.Text = value;
                    PropertyHasChanged("FirstPayPeriodEndDateString");
                }
            }
        }

        public DateTime PTOAnniversaryDate
        {
            get { return _ptoAnniversaryDate.Date; }
        }

        public string PTOAnniversaryDateString
        {
            get { return _ptoAnniversaryDate.Text; }
            set
            {
                // Null falls back to the same 2000-01-01 default the field starts with, so a null
                // assignment never leaves this date empty.
                if (value == null) value = "2000-01-01";
                if (!_ptoAnniversaryDate.Equals(value))
                {
                    _ptoAnniversaryDate.Text = value;
                    PropertyHasChanged("PTOAnniversaryDateString");
                }
            }
        }

        public int PaymentAccountID
        {
            get { return _paymentAccountID; }
            set
            {
                if (!_paymentAccountID.Equals(value))
                {
                    _paymentAccountID = value;
                    PropertyHasChanged("PaymentAccountID");
                    // Rerunning PayrollInfoRequired matters here because a PaymentAccountID of 0
                    // with IncludeInPayroll true is the second condition that rule rejects.
                    PropertyHasChanged("IncludeInPayroll");
                }
            }
        }
        
        /// <summary>
        /// A plain property: its setter skips PropertyHasChanged, so a change neither marks the
        /// object dirty nor reruns rules, and the value is not written by insert or update.
        /// </summary>
        public string AccountDisplayName
        { 
            get { return _accountDisplayName; }
            set { _accountDisplayName = value; }
        }

        public int EmployeeLevel
        {
            get { return _employeeLevel; }
            set
            {
                if (!_employeeLevel.Equals(value))
                {
                    _employeeLevel = value;
                    PropertyHasChanged("EmployeeLevel");
                    // Level 0 with IncludeInPayroll true is the third condition
                    // PayrollInfoRequired rejects, so that rule is rerun here.
                    PropertyHasChanged("IncludeInPayroll");
                }
            }
        }

        public int RegularHoursPerWeek
        {
            get { return _regularHoursPerWeek; }
            set
            {
                if (!_regularHoursPerWeek.Equals(value))
                {
                    _regularHoursPerWeek = value;
                    PropertyHasChanged("RegularHoursPerWeek");
                    // Hours of 0 with IncludeInPayroll true is the last condition
                    // PayrollInfoRequired rejects, so that rule is rerun here.
                    PropertyHasChanged("IncludeInPayroll");
                }
            }
        }

        public bool PaidByDirectDeposit
        {
            get { return _paidByDirectDeposit; }
            set
            {
                if (!_paidByDirectDeposit.Equals(value))
                {
                    _paidByDirectDeposit = value;
                    // Turning this on reruns DDInfoRequired directly, since that rule is bound to
                    // this name; with all bank fields empty it fails on the account type.
                    PropertyHasChanged("PaidByDirectDeposit");
                }
            }
        }
        public string DirectDepositAcctType
        {
            get { return _directDepositAcctType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositAcctType.Equals(value))
                {
                    _directDepositAcctType = value;
                    PropertyHasChanged("DirectDepositAcctType");
                    // Account type, routing and account number each re-signal PaidByDirectDeposit
                    // so DDInfoRequired is rerun. Clearing any one of them while
                    // PaidByDirectDeposit is true breaks that rule.
                    PropertyHasChanged("PaidByDirectDeposit");
                }
            }
        }

        public string DirectDepositBankRouting
        {
            get { return _directDepositBankRouting; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankRouting.Equals(value))
                {
                    _directDepositBankRouting = value;
                    PropertyHasChanged("DirectDepositBankRouting");
                    PropertyHasChanged("PaidByDirectDeposit");
                }
            }
        }

        public string DirectDepositBankAcctNumber
        {
            get { return _directDepositBankAcctNumber; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankAcctNumber.Equals(value))
                {
                    _directDepositBankAcctNumber = value;
                    PropertyHasChanged("DirectDepositBankAcctNumber");
                    PropertyHasChanged("PaidByDirectDeposit");
                }
            }
        }

        /// <summary>
        /// The bank name and address fields do not re-signal PaidByDirectDeposit, because
        /// DDInfoRequired does not read them; only their 50-character limit applies.
        /// </summary>
        public string DirectDepositBankName
        {
            get { return _directDepositBankName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankName.Equals(value))
                {
                    _directDepositBankName = value;
                    PropertyHasChanged("DirectDepositBankName");
                }
            }
        }

        public string DirectDepositBankAddress1
        {
            get { return _directDepositBankAddress1; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankAddress1.Equals(value))
                {
                    _directDepositBankAddress1 = value;
                    PropertyHasChanged("DirectDepositBankAddress1");
                }
            }
        }

        public string DirectDepositBankAddress2
        {
            get { return _directDepositBankAddress2; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankAddress2.Equals(value))
                {
                    _directDepositBankAddress2 = value;
                    PropertyHasChanged("DirectDepositBankAddress2");
                }
            }
        }

        public string DirectDepositBankCity
        {
            get { return _directDepositBankCity; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankCity.Equals(value))
                {
                    _directDepositBankCity = value;
                    PropertyHasChanged("DirectDepositBankCity");
                }
            }
        }

        public string DirectDepositBankState
        {
            get { return _directDepositBankState; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankState.Equals(value))
                {
                    _directDepositBankState = value;
                    PropertyHasChanged("DirectDepositBankState");
                }
            }
        }

        public string DirectDepositBankZipCode
        {
            get { return _directDepositBankZipCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_directDepositBankZipCode.Equals(value))
                {
                    _directDepositBankZipCode = value;
                    PropertyHasChanged("DirectDepositBankZipCode");
                }
            }
        }

        /// <summary>
        /// Filing status and StateTaxes have no required rule, and insert and update send them as
        /// they are, an empty string included, rather than DBNull.
        /// </summary>
        public string W4FilingStatus
        {
            get { return _w4FilingStatus; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_w4FilingStatus.Equals(value))
                {
                    _w4FilingStatus = value;
                    PropertyHasChanged("W4FilingStatus");
                }
            }
        }

        public string StateTaxes
        {
            get { return _stateTaxes; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_stateTaxes.Equals(value))
                {
                    _stateTaxes = value;
                    PropertyHasChanged("StateTaxes");
                }
            }
        }


        public bool StatutoryEmployee
        {
            get { return _statutoryEmployee; }
            set
            {
                if (!_statutoryEmployee.Equals(value))
                {
                    _statutoryEmployee = value;
                    PropertyHasChanged("StatutoryEmployee");
                }
            }
        }

        public bool RetirementPlan
        {
            get { return _retirementPlan; }
            set
            {
                if (!_retirementPlan.Equals(value))
                {
                    _retirementPlan = value;
                    PropertyHasChanged("RetirementPlan");
                }
            }
        }

        public bool ThirdPartySickPay
        {
            get { return _thirdPartySickPay; }
            set
            {
                if (!_thirdPartySickPay.Equals(value))
                {
                    _thirdPartySickPay = value;
                    PropertyHasChanged("ThirdPartySickPay");
                }
            }
        }

        /// <summary>
        /// FetchObject loads this flag inside a try block, so it falls back to false whenever that
        /// column cannot be read.
        /// </summary>
        public bool W4MultipleJobsOrSpouseWorks
        {
            get { return _w4MultipleJobsOrSpouseWorks; }
            set
            {
                if (!_w4MultipleJobsOrSpouseWorks.Equals(value))
                {
                    _w4MultipleJobsOrSpouseWorks = value;
                    PropertyHasChanged("W4MultipleJobsOrSpouseWorks");
                }
            }
        }

        /// <summary>
        /// Like HomeLocationName, the employee name and address setters bypass PropertyHasChanged,
        /// and none of these values is among the save parameters.
        /// </summary>
        public string EmployeeAddress1
        {
            get { return _EmployeeAddress1; }
            set { _EmployeeAddress1 = value; }
        }

        public string EmployeeAddress2
        {
            get { return _EmployeeAddress2; }
            set { _EmployeeAddress2 = value; }
        }

        public string EmployeeCity
        {
            get { return _EmployeeCity; }
            set { _EmployeeCity = value; }
        }

        public string EmployeeState
        {
            get { return _EmployeeState; }
            set { _EmployeeState = value; }
        }

        public string EmployeeZipCode
        {
            get { return _EmployeeZipCode; }
            set { _EmployeeZipCode = value; }
        }

        public string EmployeeCountry
        {
            get { return _EmployeeCountry; }
            set { _EmployeeCountry = value; }
        }

        public string EmployeeName
        { 
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }

        public string HomeLocationName
        { 
            get { return _HomeLocationName; }
            set { _HomeLocationName = value; }
        }


        /// <summary>
        /// The child accessors return the live instances, so edits made through them count toward
        /// IsDirty and IsValid and are written by the next save of this object.
        /// </summary>
        public PayrollEmployeeExemptions payrollEmployeeExemptions
        {
            get { return _payrollEmployeeExemptions; }
        }


        public PayrollEmployeeGrossPayItems payrollEmployeeGrossPayItems
        {
            get { return _payrollEmployeeGrossPayItems; }
        }

        public PayrollEmployeePayrollAdjustments payrollEmployeePayrollAdjustments
        {
            get { return _payrollEmployeePayrollAdjustments; }
        }

        public PayrollEmployeePayrollTaxes payrollEmployeePayrollTaxes
        {
            get { return _payrollEmployeePayrollTaxes; }
        }

        public PayrollEmployeeEmployerTaxes payrollEmployeeEmployerTaxes
        {
            get { return _payrollEmployeeEmployerTaxes; }
        }

        public PayrollEmployeeEmployerCosts payrollEmployeeEmployerCosts
        {
            get { return _payrollEmployeeEmployerCosts; }
        }



        /// <summary>
        /// Check if this payroll employee object is in a valid state.
        /// </summary>
        /// <remarks>
        /// IsValid returns true if this object is in a valid state
        /// to save, including having all required information.
        /// The overridden impl. checks all child objects too.
        /// </remarks>
        public override bool IsValid
        {
            get {
                // Stops at the first invalid part, starting with this object's own rules. Any
                // invalid child therefore makes the whole object invalid, and CSLA's Save refuses
                // to run.
                return base.IsValid
                    && _payrollEmployeeExemptions.IsValid
                    && _payrollEmployeeGrossPayItems.IsValid
                    && _payrollEmployeePayrollAdjustments.IsValid
                    && _payrollEmployeePayrollTaxes.IsValid 
                    && _payrollEmployeeEmployerTaxes.IsValid 
                    && _payrollEmployeeEmployerCosts.IsValid;
            }
        }

        /// <summary>
        /// Check if this payroll employee object or any of its child items is dirty
        /// and therefore must be saved to the database.
        /// </summary>
        /// <remarks>
        /// IsDirty returns true if this object has been changed in any way.
        /// The overridden impl. checks all child objects too.
        /// </remarks>
        public override bool IsDirty
        {
            get {
                // Counting the children means a save happens even when only a child changed.
                // DataPortal_Update then checks base.IsDirty to decide whether this object's own
                // row needs writing.
                return base.IsDirty 
                    || _payrollEmployeeExemptions.IsDirty
                    || _payrollEmployeeGrossPayItems.IsDirty
                    || _payrollEmployeePayrollAdjustments.IsDirty
                    || _payrollEmployeePayrollTaxes.IsDirty 
                    || _payrollEmployeeEmployerTaxes.IsDirty 
                    || _payrollEmployeeEmployerCosts.IsDirty;
            }
        }

        /// <summary>
        /// Gives CSLA the _id value it uses to identify and compare instances of this object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules
        /// <summary>
        /// Binds each cross-field rule to its flag property, so the rule runs whenever that flag
        /// changes or a related setter signals the flag's name.
        /// </summary>
        private void AddCustomRules()
        {


            ValidationRules.AddRule<PayrollEmployee>(PayrollInfoRequired, "IncludeInPayroll");

            ValidationRules.AddRule<PayrollEmployee>(DDInfoRequired, "PaidByDirectDeposit");
        }



        /// <summary>
        /// Caps each direct-deposit string at 50 characters; no other property gets a length rule
        /// here.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositAcctType", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankRouting", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankAcctNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankAddress1", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankAddress2", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankCity", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankState", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DirectDepositBankZipCode", 50));
        }

        /// <summary>
        /// Adds the common and custom validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // CSLA calls this when it sets up the object's rules; both helpers only register rules
            // and check nothing themselves.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Applies only when IncludeInPayroll is true, and describes just the first gap in this
        /// order: pay period, payment account, level, weekly hours. Example: the defaults of 52
        /// periods, account 0, level 1 and 40 hours give the payment-account message when the flag
        /// is turned on, until an account is chosen.
        /// </summary>
        private static bool PayrollInfoRequired<T>(T target, RuleArgs e) where T : PayrollEmployee
        {
            if ((target).IncludeInPayroll)
            {
                if ((target).PayPeriodsPerYear == 0)
                {
                    e.Description = "You must select a Payroll Pay Period.";
                    return false;
                }
                if ((target).PaymentAccountID == 0)
                {
                    e.Description = "You must select a Payroll Payment Account.";
                    return false;
                }
                if ((target).EmployeeLevel == 0)
                {
                    e.Description = "You must select a valid Payroll Employee Level.";
                    return false;
                }
                if ((target).RegularHoursPerWeek == 0)
                {
                    e.Description = "You must enter Payroll Regular Hours per week.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies only when PaidByDirectDeposit is true. It checks account type, routing and
        /// account number in that order, fails on a null or empty value, and describes only the
        /// first gap found.
        /// </summary>
        private static bool DDInfoRequired<T>(T target, RuleArgs e) where T : PayrollEmployee
        {
            if ((target).PaidByDirectDeposit)
            {
                if (string.IsNullOrEmpty((target).DirectDepositAcctType))
                {
                    e.Description = "You must select a Direct Deposit Account Type.";
                    return false;
                }
                if (string.IsNullOrEmpty((target).DirectDepositBankRouting))
                {
                    e.Description = "You must enter a Direct Deposit Bank Routing number.";
                    return false;
                }
                if ((string.IsNullOrEmpty((target).DirectDepositBankAcctNumber)))
                {
                    e.Description = "You must enter a Direct Deposit Account Number.";
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private so that instances come only from the factory methods, which go through the data
        /// portal.
        /// </summary>
        private PayrollEmployee()
        {/* require use of factory methods */ }

        public static PayrollEmployee NewPayrollEmployee()
        {
            // The data portal runs DataPortal_Create on the client, which records the rule state
            // for the default field values.
            return DataPortal.Create<PayrollEmployee>();
        }

        public static PayrollEmployee GetPayrollEmployee(int companyid, int id, int istemplate, DateTime hourlypaidthroughdate)
        {
            // ExecuteFetch sends the id argument as @Party_ID, together with the company, the
            // template flag and the hourly-paid-through date.
            return DataPortal.Fetch<PayrollEmployee>(new Criteria(companyid, id, istemplate, hourlypaidthroughdate ));
        }

        public static void DeletePayrollEmployee(int id)
        {
            // The one-argument Criteria carries only the row id, and ExecuteDelete sends it as
            // @ID.
            DataPortal.Delete(new Criteria(id));
        }

        /// <summary>
        /// The Criteria subclass.
        /// </summary>
        /// <remarks>
        /// This class is used to pass search information
        /// between the client and the server.
        /// </remarks>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public int CompanyID;
            public int IsTemplate;
            public DateTime HourlyPaidThroughDate;
            /// <summary>
            /// The delete-only form: CompanyID and IsTemplate stay 0 and HourlyPaidThroughDate
            /// stays DateTime.MinValue, and the delete reads none of them.
            /// </summary>
            public Criteria(int id)
            {
                Id = id;
            }

            public Criteria(int companyid, int id, int istemplate, DateTime hourlypaidthroughdate)
            {
                CompanyID = companyid;
                Id = id;
                IsTemplate = istemplate;
                HourlyPaidThroughDate = hourlypaidthroughdate;
            }
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Creates a new object
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // RunLocal keeps creation on the client with no database call. Every shown rule passes
            // here because both flags are false and all strings are empty.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// The data portal reaches this with the Criteria built by GetPayrollEmployee. The
        /// connection is disposed only after all seven result sets have been read.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPayrollEmployee";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@Party_ID", criteria.Id);
                cm.Parameters.AddWithValue("@IsTemplate", criteria.IsTemplate);
                // The cutoff date only goes to the procedure; the object keeps no field for it.
                cm.Parameters.AddWithValue("@HourlyPaidThroughDate", criteria.HourlyPaidThroughDate);
                // SafeDataReader returns empty strings, zeros and false in place of database
                // nulls, so the string fields filled below never become null.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Order matters: rules are checked once the main fields are set, before the
                    // reader moves on to the child result sets.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Reads the first row of the first result set; every field below comes from that
            // single row.
            dr.Read();
            _id = dr.GetInt32("ID");
            _companyID = dr.GetInt32("CompanyID");
            _partyId = dr.GetInt32("Party_ID");
            _includeInPayroll = dr.GetBoolean("IncludeInPayroll");
            _payPeriodsPerYear = dr.GetInt32("PayPeriodsPerYear");
            // Passing the current EmptyIsMin keeps the loaded date's empty-value behavior the same
            // as the field's default instance.
            _firstPayPeriodEndDate = dr.GetSmartDate("FirstPayPeriodEndDate", _firstPayPeriodEndDate.EmptyIsMin);
            _paymentAccountID = dr.GetInt32("PaymentAccountID");
            _employeeLevel = dr.GetInt32("EmployeeLevel");
            _regularHoursPerWeek = dr.GetInt32("RegularHoursPerWeek");
            _paidByDirectDeposit = dr.GetBoolean("PaidByDirectDeposit");
            _directDepositAcctType = dr.GetString("DirectDepositAcctType");
            _directDepositBankRouting = dr.GetString("DirectDepositBankRouting");
            _directDepositBankAcctNumber = dr.GetString("DirectDepositBankAcctNumber");
            _directDepositBankName = dr.GetString("DirectDepositBankName");
            _directDepositBankAddress1 = dr.GetString("DirectDepositBankAddress1");
            _directDepositBankAddress2 = dr.GetString("DirectDepositBankAddress2");
            _directDepositBankCity = dr.GetString("DirectDepositBankCity");
            _directDepositBankState = dr.GetString("DirectDepositBankState");
            _directDepositBankZipCode = dr.GetString("DirectDepositBankZipCode");
            _accountDisplayName = dr.GetString("AccountDisplayName");
            _w4FilingStatus = dr.GetString("W4FilingStatus");
            _stateTaxes = dr.GetString("StateTaxes");
            _HomeLocationName = dr.GetString("HomeLocationName");
            _statutoryEmployee = dr.GetBoolean("StatutoryEmployee");
            _retirementPlan = dr.GetBoolean("RetirementPlan");
            _thirdPartySickPay = dr.GetBoolean("ThirdPartySickPay");
            // This date uses the overload without an EmptyIsMin argument, unlike the pay-period
            // date above.
            _ptoAnniversaryDate = dr.GetSmartDate("PTOAnniversaryDate");
            // Any exception while reading this column is swallowed and the flag set to false, so a
            // result set that lacks the column still loads.
            try
            {
                _w4MultipleJobsOrSpouseWorks = dr.GetBoolean("W4MultipleJobsOrSpouseWorks");
            }
            catch { _w4MultipleJobsOrSpouseWorks = false; }

        }

        /// <summary>
        /// Each NextResult moves to the next result set. GetPayrollEmployee must return them in
        /// this order: exemptions, gross pay items, adjustments, payroll taxes, employer taxes,
        /// employer costs.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            _payrollEmployeeExemptions = PayrollEmployeeExemptions.GetPayrollEmployeeExemptions(dr);
            dr.NextResult();
            _payrollEmployeeGrossPayItems = PayrollEmployeeGrossPayItems.GetPayrollEmployeeGrossPayItems(dr);
            dr.NextResult();
            _payrollEmployeePayrollAdjustments = PayrollEmployeePayrollAdjustments.GetPayrollEmployeePayrollAdjustments(dr);
            dr.NextResult();
            _payrollEmployeePayrollTaxes = PayrollEmployeePayrollTaxes.GetPayrollEmployeePayrollTaxes(dr);
            dr.NextResult();
            _payrollEmployeeEmployerTaxes = PayrollEmployeeEmployerTaxes.GetPayrollEmployeeEmployerTaxes(dr);
            dr.NextResult();
            _payrollEmployeeEmployerCosts = PayrollEmployeeEmployerCosts.GetPayrollEmployeeEmployerCosts(dr);
        }

        /// <summary>
        /// Inserts a new object.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // One connection is shared by the insert and all child saves, and they all run inside
            // one transaction.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // This runs inside the transaction scope, so a failure in any child save also
                // rolls back the new row.
                ExecuteInsert(cn);
                // Children are saved after the insert, so _id already holds the new key when this
                // object is passed to them.
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {


                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollEmployee";
                AddInsertParameters(cm);
                // No result rows are read; only the output parameter matters after execution.
                cm.ExecuteNonQuery();
                // The procedure returns the new key in @NewID, and the cast expects an int there.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@IncludeInPayroll", _includeInPayroll);
            cm.Parameters.AddWithValue("@PayPeriodsPerYear", _payPeriodsPerYear);
            cm.Parameters.AddWithValue("@FirstPayPeriodEndDate", _firstPayPeriodEndDate.DBValue);
            // An account id of 0 is stored as DBNull, so "no account" becomes a database null
            // rather than a zero.
            if (_paymentAccountID != 0) { cm.Parameters.AddWithValue("@PaymentAccountID", _paymentAccountID); }
            else { cm.Parameters.AddWithValue("@PaymentAccountID", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@EmployeeLevel", _employeeLevel);
            cm.Parameters.AddWithValue("@RegularHoursPerWeek", _regularHoursPerWeek);
            cm.Parameters.AddWithValue("@PaidByDirectDeposit", _paidByDirectDeposit);
            // Empty direct-deposit strings are sent as DBNull, and on the next fetch
            // SafeDataReader turns those nulls back into empty strings.
            if (_directDepositAcctType.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositAcctType", _directDepositAcctType); }
            else { cm.Parameters.AddWithValue("@DirectDepositAcctType", System.DBNull.Value); }
            if (_directDepositBankRouting.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankRouting", _directDepositBankRouting); }
            else { cm.Parameters.AddWithValue("@DirectDepositBankRouting", System.DBNull.Value); }
            if (_directDepositBankAcctNumber.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankAcctNumber", _directDepositBankAcctNumber); }
            else { cm.Parameters.AddWithValue("@DirectDepositBankAcctNumber", System.DBNull.Value); }
            if (_directDepositBankName.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankName", _directDepositBankName); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankName", System.DBNull.Value); }
            if (_directDepositBankAddress1.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankAddress1", _directDepositBankAddress1); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankAddress1", System.DBNull.Value); }
            if (_directDepositBankAddress2.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankAddress2", _directDepositBankAddress2); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankAddress2", System.DBNull.Value); }
            if (_directDepositBankCity.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankCity", _directDepositBankCity); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankCity", System.DBNull.Value); }
            if (_directDepositBankState.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankState", _directDepositBankState); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankState", System.DBNull.Value); }
            if (_directDepositBankZipCode.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankZipCode", _directDepositBankZipCode); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankZipCode", System.DBNull.Value); }
            // Unlike the bank fields, these two strings are sent even when empty.
            cm.Parameters.AddWithValue("@W4FilingStatus", _w4FilingStatus);
            cm.Parameters.AddWithValue("@StateTaxes", _stateTaxes);
            cm.Parameters.AddWithValue("@StatutoryEmployee", _statutoryEmployee);
            cm.Parameters.AddWithValue("@RetirementPlan", _retirementPlan);
            cm.Parameters.AddWithValue("@ThirdPartySickPay", _thirdPartySickPay);
            cm.Parameters.AddWithValue("@W4MultipleJobsOrSpouseWorks", _w4MultipleJobsOrSpouseWorks);
            cm.Parameters.AddWithValue("@PTOAnniversaryDate", _ptoAnniversaryDate.DBValue);

            // Seeded with _id (0 on a new object) to create the parameter, then switched to output
            // so the procedure can return the new key.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the object.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // One connection is shared by the update and all child saves, and they all run inside
            // one transaction.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The object's own row is written only when its own fields changed, while the
                // children are always handed to UpdateChildren, even under a clean parent.
                if (base.IsDirty)
                    ExecuteUpdate(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollEmployee";
                AddUpdateParameters(cm);
                // Runs inside the caller's transaction scope, so a later child failure rolls this
                // update back too.
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@IncludeInPayroll", _includeInPayroll);
            cm.Parameters.AddWithValue("@PayPeriodsPerYear", _payPeriodsPerYear);
            cm.Parameters.AddWithValue("@FirstPayPeriodEndDate", _firstPayPeriodEndDate.DBValue);
            if (_paymentAccountID != 0) { cm.Parameters.AddWithValue("@PaymentAccountID", _paymentAccountID); }
            else { cm.Parameters.AddWithValue("@PaymentAccountID", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@EmployeeLevel", _employeeLevel);
            cm.Parameters.AddWithValue("@RegularHoursPerWeek", _regularHoursPerWeek);
            cm.Parameters.AddWithValue("@PaidByDirectDeposit", _paidByDirectDeposit);
            if (_directDepositAcctType.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositAcctType", _directDepositAcctType); }
            else { cm.Parameters.AddWithValue("@DirectDepositAcctType", System.DBNull.Value); }
            if (_directDepositBankRouting.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankRouting", _directDepositBankRouting); }
            else { cm.Parameters.AddWithValue("@DirectDepositBankRouting", System.DBNull.Value); }
            if (_directDepositBankAcctNumber.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankAcctNumber", _directDepositBankAcctNumber); }
            else { cm.Parameters.AddWithValue("@DirectDepositBankAcctNumber", System.DBNull.Value); }
            if (_directDepositBankName.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankName", _directDepositBankName); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankName", System.DBNull.Value); }
            if (_directDepositBankAddress1.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankAddress1", _directDepositBankAddress1); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankAddress1", System.DBNull.Value); }
            if (_directDepositBankAddress2.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankAddress2", _directDepositBankAddress2); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankAddress2", System.DBNull.Value); }
            if (_directDepositBankCity.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankCity", _directDepositBankCity); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankCity", System.DBNull.Value); }
            if (_directDepositBankState.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankState", _directDepositBankState); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankState", System.DBNull.Value); }
            if (_directDepositBankZipCode.Length > 0) { cm.Parameters.AddWithValue("@DirectDepositBankZipCode", _directDepositBankZipCode); }
        else { cm.Parameters.AddWithValue("@DirectDepositBankZipCode", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@W4FilingStatus", _w4FilingStatus);
            cm.Parameters.AddWithValue("@StateTaxes", _stateTaxes);
            cm.Parameters.AddWithValue("@StatutoryEmployee", _statutoryEmployee);
            cm.Parameters.AddWithValue("@RetirementPlan", _retirementPlan);
            cm.Parameters.AddWithValue("@ThirdPartySickPay", _thirdPartySickPay);
            cm.Parameters.AddWithValue("@PTOAnniversaryDate", _ptoAnniversaryDate.DBValue);
            cm.Parameters.AddWithValue("@W4MultipleJobsOrSpouseWorks", _w4MultipleJobsOrSpouseWorks);
            
        }

        /// <summary>
        /// Each child gets the open connection, so its writes join the same transaction, and also
        /// gets this object, whose state includes the parent key. The children are saved in field
        /// order.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
            _payrollEmployeeExemptions.Update(cn, this);
            _payrollEmployeeGrossPayItems.Update(cn, this);
            _payrollEmployeePayrollAdjustments.Update(cn, this);
            _payrollEmployeePayrollTaxes.Update(cn, this);
            _payrollEmployeeEmployerTaxes.Update(cn, this);
            _payrollEmployeeEmployerCosts.Update(cn, this);
        }

        /// <summary>
        /// Self deletes the object.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Builds the one-argument Criteria from the current _id and follows the same delete
            // path as DeletePayrollEmployee.
            DataPortal_Delete(new Criteria(_id));
        }

        /// <summary>
        /// Deletes the object from database.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            // Unlike insert and update, no Transactional attribute is applied here and no child
            // collection is visited; only the DeletePayrollEmployee procedure runs.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {


                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollEmployee";
                // Only the row id is sent; the other Criteria fields play no part in the delete.
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
