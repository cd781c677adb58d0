/*
 * Represents one payroll payment as a CSLA child business object that holds the payment's header
 * values, address and pay-period figures, and owns a PayrollPaymentDetails collection. Payments
 * are built only through the internal factories: either empty for a new payment, or from the
 * current row of a SafeDataReader. Both paths mark the object as a child. Insert, Update and
 * DeleteSelf take a SqlTransaction and run the AddPayrollPayment, UpdatePayrollPayment or
 * DeletePayrollPayment stored procedures on its connection. Insert and Update then save the detail
 * collection in that same transaction. A timestamp returned by each insert or update is kept in
 * the object and sent back with the next update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ComponentModel;
using System.Linq;





using Csla;
using Csla.Data;
using Csla.Validation;


namespace TELLATIA.WinNetStar.Business {
/// <summary>
/// Business objects in CSLA must be serializable, so the detail collection and every other field
/// here must be too.
/// </summary>
[Serializable()]
    public class PayrollPayment : BusinessBase<PayrollPayment> {
        #region " Business Properties and Methods "
        #region " Properties "
    private int _paymentID;
    private bool _selected;
    private int _payrollID;
    private int _documentID;
    private int _paymentTypeId;
    /// <summary>
    /// These date fields start at today's date. A new payment therefore has a non-empty
    /// DocumentDate and passes the DocumentDateString required rule from the start.
    /// </summary>
    private SmartDate _documentDate = new SmartDate(DateTime.Today);
    private SmartDate _hourlyPaidThroughDate = new SmartDate(DateTime.Today);
    private SmartDate _payrollPeriodDate = new SmartDate(DateTime.Today);
    private int _financialAccount;
    /// <summary>
    /// The posted date starts empty. The false argument makes an empty value read as the latest
    /// possible date rather than the earliest, and DBValue sends it to the database as null.
    /// </summary>
    private SmartDate _postedDate = new SmartDate(false);
    private string _paymentReference = string.Empty;
    private decimal _paymentAmount;
    private string _memo = string.Empty;
    private int _fromPartyID;
    private int _toPartyID;
    private string _employeeName = string.Empty;
    private string _currencyID = string.Empty;
    /// <summary>
    /// Zero means no rate. Insert and update send a database null in its place.
    /// </summary>
    private double _currencyExchangeRate;
    /// <summary>
    /// This is taken from the current CSLA user when the object is constructed. FetchObject
    /// overwrites it with the stored value, and ExecuteUpdate overwrites it again before each
    /// update.
    /// </summary>
    private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
    private string _paymentSubtype = string.Empty;
    /// <summary>
    /// This field has no property. It is only read from the database and only feeds IsReconciled.
    /// </summary>
    private int _reconID;
    private byte[] _checkStamp;
    private string _address1 = string.Empty;
    private string _address2 = string.Empty;
    private string _city = string.Empty;
    private string _state = string.Empty;
    private string _postalCode = string.Empty;
    private string _country = string.Empty;
    private string _EmployeeHomeEmail = string.Empty;
    private string _voidReason = string.Empty;
    private string _voidMemo = string.Empty;
    /// <summary>
    /// Each payment owns its own detail collection, created empty. LoadChild fills it from reader
    /// rows and UpdateChildren saves it.
    /// </summary>
    private PayrollPaymentDetails _payrollPaymentDetails = PayrollPaymentDetails.NewPayrollPaymentDetails();
    private int _location;
    private int _employeeLevel;
    private string _locationName = string.Empty;
    private decimal _regularHoursPaid;
    private decimal _oTHoursPaid;
    private decimal _ptoHoursPaid;
    private decimal _totalHoursPaid;
    private decimal _hoursPaidVariance;
    private decimal _lastPayPeriodHours;
    private decimal _currentPayPeriodGross;
    private decimal _payrollAdjustments;
    private decimal _payrollTaxes;
    private string _payToTheOrderOf= string.Empty;
    private bool _isVoided;
    private int _DocumentReferenceID;
    private string _homeLocationName = string.Empty;
        #endregion
        #region " Validation "
        /// <summary>
        /// Builds one line per broken rule on this payment, each ending in a newline, then appends
        /// the text the detail collection reports. Problems from both levels come back in a single
        /// string.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder s = new StringBuilder();
                foreach (Csla.Validation.BrokenRule bRule in this.BrokenRulesCollection) {
                    s.Append(bRule.Description + Environment.NewLine);
                }
                s.Append(_payrollPaymentDetails.BrokenRules);
                return s.ToString();
            }
        }

        /// <summary>
        /// This always returns false; no state of the object makes it report itself as read-only.
        /// </summary>
        public Boolean ReadOnly {
            get { return false; }
        }

/// <summary>
/// This value is only filled by FetchObject and stays empty if the row lacks the column.
/// </summary>
public string EmployeeHomeEmail{
get
{
    return _EmployeeHomeEmail;
}

}

/// <summary>
/// VoidReason and VoidMemo are read together in FetchObject. If reading VoidReason fails, neither
/// one is set.
/// </summary>
public string VoidReason{
get
{
    return _voidReason;
}

}

public string VoidMemo{
get
{
    return _voidMemo;
}

}

        #endregion
    /// <summary>
    /// Marked as the key and identity column for data-binding tools. It has no setter, so only a
    /// fetch or an insert assigns it.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int PaymentID
    {
    get {
        return _paymentID;
    }
    }

    /// <summary>
    /// The settable properties follow one pattern. The setter acts only when the value differs, and
    /// PropertyHasChanged then marks the object dirty, re-runs the rules registered under that
    /// property name and raises change notification. Assigning the same value again leaves IsDirty
    /// untouched.
    /// </summary>
    public bool Selected
    {
    get {
        return _selected;
    }
    set {
        if (!_selected.Equals(value)) {
        _selected = value;
        PropertyHasChanged("Selected");
        }
    }
    }

    public int PayrollID
    {
    get {
        return _payrollID;
    }
    set {
        if (!_payrollID.Equals(value)) {
        _payrollID = value;
        PropertyHasChanged("PayrollID");
        }
    }
    }

    public int DocumentID
    {
    get {
        return _documentID;
    }
    set {
        if (!_documentID.Equals(value)) {
        _documentID = value;
        PropertyHasChanged("DocumentID");
        }
    }
    }

    public int PaymentTypeId
    {
    get {
        return _paymentTypeId;
    }
    set {
        if (!_paymentTypeId.Equals(value)) {
        _paymentTypeId = value;
        PropertyHasChanged("PaymentTypeId");
        }
    }
    }

    public DateTime DocumentDate
    {
    get {
        return _documentDate.Date;
    }
    set {
        // The DateTime is compared directly. A new SmartDate is built only when the date actually
        // changes, and it uses the library's default empty handling.
        if (!_documentDate.Date.Equals(value)) {
        _documentDate = new SmartDate(value);
        PropertyHasChanged("DocumentDate");
        }
    }
    }

    /// <summary>
    /// This is the string form for binding. Null becomes empty text, and empty text empties the
    /// date. The required rule is registered under this name, so it is re-checked here; the
    /// DocumentDate setter reports a different name.
    /// </summary>
    public string DocumentDateString
    {
    get {
        return _documentDate.Text;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_documentDate.Equals(value)) {
        _documentDate.Text = value;
        PropertyHasChanged("DocumentDateString");
        }
    }
    }

    public DateTime HourlyPaidThroughDate
    {
    get {
        return _hourlyPaidThroughDate.Date;
    }
    set {
        if (!_hourlyPaidThroughDate.Date.Equals(value)) {
        _hourlyPaidThroughDate = new SmartDate(value);
        PropertyHasChanged("HourlyPaidThroughDate");
        }
    }
    }

    public DateTime PayrollPeriodDate
    {
    get {
        return _payrollPeriodDate.Date;
    }
    set {
        if (!_payrollPeriodDate.Date.Equals(value)) {
        _payrollPeriodDate = new SmartDate(value);
        PropertyHasChanged("PayrollPeriodDate");
        }
    }
    }

    public int FinancialAccount
    {
    get {
        return _financialAccount;
    }
    set {
        if (!_financialAccount.Equals(value)) {
        _financialAccount = value;
        PropertyHasChanged("FinancialAccount");
        }
    }
    }

    public DateTime PostedDate
    {
    get {
        return _postedDate.Date;
    }
    set {
        if (!_postedDate.Date.Equals(value)) {
        _postedDate = new SmartDate(value);
        PropertyHasChanged("PostedDate");
        }
    }
    }

    /// <summary>
    /// Null is treated as empty text, which empties the posted date. No rule is registered for this
    /// property, so an empty posted date is accepted.
    /// </summary>
    public string PostedDateString
    {
    get {
        return _postedDate.Text;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_postedDate.Equals(value)) {
        _postedDate.Text = value;
        PropertyHasChanged("PostedDateString");
        }
    }
    }

    /// <summary>
    /// The string setters turn null into an empty string. The string fields therefore never become
    /// null through them, and the Length checks in the parameter builders rely on that.
    /// </summary>
    public string PaymentReference
    {
    get {
        return _paymentReference;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_paymentReference.Equals(value)) {
        _paymentReference = value;
        PropertyHasChanged("PaymentReference");
        }
    }
    }

    /// <summary>
    /// The amount is sent to both stored procedures exactly as held. No range rule is registered,
    /// so zero and negative amounts are accepted.
    /// </summary>
    public decimal PaymentAmount
    {
    get {
        return _paymentAmount;
    }
    set {
        if (!_paymentAmount.Equals(value)) {
        _paymentAmount = value;
        PropertyHasChanged("PaymentAmount");
        }
    }
    }

    public string Memo
    {
    get {
        return _memo;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_memo.Equals(value)) {
        _memo = value;
        PropertyHasChanged("Memo");
        }
    }
    }

    public int FromPartyID
    {
    get {
        return _fromPartyID;
    }
    set {
        if (!_fromPartyID.Equals(value)) {
        _fromPartyID = value;
        PropertyHasChanged("FromPartyID");
        }
    }
    }

    public int ToPartyID
    {
    get {
        return _toPartyID;
    }
    set {
        if (!_toPartyID.Equals(value)) {
        _toPartyID = value;
        PropertyHasChanged("ToPartyID");
        }
    }
    }

    public string EmployeeName
    {
    get {
        return _employeeName;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_employeeName.Equals(value)) {
        _employeeName = value;
        PropertyHasChanged("EmployeeName");
        }
    }
    }

    public string CurrencyID
    {
    get {
        return _currencyID;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_currencyID.Equals(value)) {
        _currencyID = value;
        PropertyHasChanged("CurrencyID");
        }
    }
    }

    /// <summary>
    /// A double is used here, unlike the decimal amounts. Any nonzero rate is sent as is, while
    /// zero is sent as null.
    /// </summary>
    public double CurrencyExchangeRate
    {
    get {
        return _currencyExchangeRate;
    }
    set {
        if (!_currencyExchangeRate.Equals(value)) {
        _currencyExchangeRate = value;
        PropertyHasChanged("CurrencyExchangeRate");
        }
    }
    }

    /// <summary>
    /// This property can be set, but ExecuteUpdate replaces it with the current user before every
    /// update. A value set here only reaches the database through an insert.
    /// </summary>
    public string LastModifiedBy
    {
    get {
        return _lastModifiedBy;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_lastModifiedBy.Equals(value)) {
        _lastModifiedBy = value;
        PropertyHasChanged("LastModifiedBy");
        }
    }
    }

    /// <summary>
    /// The DateTime form has no setter. Only the string form or ExecuteUpdate changes the
    /// last-modified date.
    /// </summary>
    public DateTime LastModifiedDate
    {
    get {
        return _lastModifiedDate.Date;
    }
    }

    public string LastModifiedDateString
    {
    get {
        return _lastModifiedDate.Text;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_lastModifiedDate.Equals(value)) {
        _lastModifiedDate.Text = value;
        PropertyHasChanged("LastModifiedDateString");
        }
    }
    }

    public string PaymentSubtype
    {
    get {
        return _paymentSubtype;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_paymentSubtype.Equals(value)) {
        _paymentSubtype = value;
        PropertyHasChanged("PaymentSubtype");
        }
    }
    }

    /// <summary>
    /// This is true for any nonzero reconciliation ID loaded from the row. A new payment, with the
    /// ID still 0, is never reconciled.
    /// </summary>
    public bool IsReconciled
    {
    get {
        if (_reconID != 0) {
        return true;
        }
        return false;
        }
    }

    public string Address1
    {
    get {
        return _address1;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_address1.Equals(value)) {
        _address1 = value;
        PropertyHasChanged("Address1");
        }
    }
    }

    public string Address2
    {
    get {
        return _address2;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_address2.Equals(value)) {
        _address2 = value;
        PropertyHasChanged("Address2");
        }
    }
    }

    public string City
    {
    get {
        return _city;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_city.Equals(value)) {
        _city = value;
        PropertyHasChanged("City");
        }
    }
    }

    public string State
    {
    get {
        return _state;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_state.Equals(value)) {
        _state = value;
        PropertyHasChanged("State");
        }
    }
    }

    public string PostalCode
    {
    get {
        return _postalCode;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_postalCode.Equals(value)) {
        _postalCode = value;
        PropertyHasChanged("PostalCode");
        }
    }
    }

    public string Country
    {
    get {
        return _country;
    }
    set {
        if (value == null) {
        value = string.Empty;
        }
        if (!_country.Equals(value)) {
        _country = value;
        PropertyHasChanged("Country");
        }
    }
    }

        /// <summary>
        /// Exposes the owned collection itself. With no setter, the same instance created at
        /// construction is used for the object's whole life.
        /// </summary>
        public PayrollPaymentDetails PayrollPaymentDetails {
get {
                return _payrollPaymentDetails;
            }
        }

        /// <summary>
        /// CSLA uses this value to identify the object. Every unsaved payment returns 0 here, so
        /// new payments share the same ID value until they are inserted.
        /// </summary>
        protected override object GetIdValue() {
            return _paymentID;
        }

/// <summary>
/// These plain accessors neither mark the object dirty nor re-run rules. None of their fields is
/// among the insert or update parameters, so they only carry values read by FetchObject or set in
/// memory.
/// </summary>
public string PayToTheOrderOf {
get { return _payToTheOrderOf; }
set { _payToTheOrderOf = value; }
}


public bool IsVoided {
get { return _isVoided; }
set { _isVoided = value; }
}

public int DocumentReferenceID {
get { return _DocumentReferenceID; }
set { _DocumentReferenceID = value; }
}

public string HomeLocationName {
get { return _homeLocationName; }
set { _homeLocationName = value; }
}

/// <summary>
/// The hour and amount properties from here through PayrollTaxes do call PropertyHasChanged, so
/// changing them marks the object dirty. Most are loaded from optional columns in FetchObject, but
/// TotalHoursPaid and HoursPaidVariance are never loaded there and stay 0 unless set. None of them
/// is passed to the stored procedures.
/// </summary>
public decimal RegularHoursPaid
{
    get
    {
        return _regularHoursPaid;
    }
    set
    {
        if (!_regularHoursPaid.Equals(value))
        {
            _regularHoursPaid = value;
            PropertyHasChanged("RegularHoursPaid");
        }
    }
}

public decimal OTHoursPaid
{
    get
    {
        return _oTHoursPaid;
    }
    set
    {
        if (!_oTHoursPaid.Equals(value))
        {
            _oTHoursPaid = value;
            PropertyHasChanged("OTHoursPaid");
        }
    }
}

public decimal PTOHoursPaid
{
    get
    {
        return _ptoHoursPaid;
    }
    set
    {
        if (!_ptoHoursPaid.Equals(value))
        {
            _ptoHoursPaid = value;
            PropertyHasChanged("PTOHoursPaid");
        }
    }
}

public decimal TotalHoursPaid
{
    get
    {
        return _totalHoursPaid;
    }
    set
    {
        if (!_totalHoursPaid.Equals(value))
        {
            _totalHoursPaid = value;
            PropertyHasChanged("TotalHoursPaid");
        }
    }
}

public decimal HoursPaidVariance
{
    get
    {
        return _hoursPaidVariance;
    }
    set
    {
        if (!_hoursPaidVariance.Equals(value))
        {
            _hoursPaidVariance = value;
            PropertyHasChanged("HoursPaidVariance");
        }
    }
}

public decimal LastPayPeriodHours
{
    get
    {
        return _lastPayPeriodHours;
    }
    set
    {
        if (!_lastPayPeriodHours.Equals(value))
        {
            _lastPayPeriodHours = value;
            PropertyHasChanged("LastPayPeriodHours");
        }
    }
}

public decimal CurrentPayPeriodGross
{
    get
    {
        return _currentPayPeriodGross;
    }
    set
    {
        if (!_currentPayPeriodGross.Equals(value))
        {
            _currentPayPeriodGross = value;
            PropertyHasChanged("CurrentPayPeriodGross");
        }
    }
}

public decimal PayrollAdjustments
{
    get
    {
        return _payrollAdjustments;
    }
    set
    {
        if (!_payrollAdjustments.Equals(value))
        {
            _payrollAdjustments = value;
            PropertyHasChanged("PayrollAdjustments");
        }
    }
}

public decimal PayrollTaxes
{
    get
    {
        return _payrollTaxes;
    }
    set
    {
        if (!_payrollTaxes.Equals(value))
        {
            _payrollTaxes = value;
            PropertyHasChanged("PayrollTaxes");
        }
    }
}

/// <summary>
/// Location, LocationName and EmployeeLevel use plain setters like PayToTheOrderOf. Changing them
/// raises no dirty flag and is not saved.
/// </summary>
public int Location
{
    get
    {
        return _location;
    }
    set
    {
        _location = value;
    }
}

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

public int EmployeeLevel
{
    get
    {
        return _employeeLevel;
    }
    set
    {
        _employeeLevel = value;
    }
}


        #endregion
        #region " Validation Rules "

        /// <summary>
        /// This method is empty. AddBusinessRules calls it after the common rules.
        /// </summary>
        private void AddCustomRules() {
        
        }
        /// <summary>
        /// StringRequired fails on empty text, and StringMaxLength fails on text longer than its
        /// limit. A four-character CurrencyID such as ABCD breaks the three-character rule, while
        /// an empty CurrencyID passes because no required rule exists for it.
        /// </summary>
        private void AddCommonRules() {
base.ValidationRules.AddRule(CommonRules.StringRequired, "DocumentDateString");

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentReference", 50));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
// A new payment has an empty EmployeeName, so it starts with this rule broken until a name is set.
base.ValidationRules.AddRule(CommonRules.StringRequired, "EmployeeName");

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EmployeeName", 100));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrencyID", 3));
// LastModifiedBy starts as the current user's name. This rule only breaks if that name is empty or
// the property is cleared.
base.ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
// The last-modified date starts at the current time, so this rule breaks only if the string
// property is set to empty text.
base.ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentSubtype", 25));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address1", 255));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address2", 255));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 60));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 50));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PostalCode", 50));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Country", 50));

        }


        /// <summary>
        /// CSLA calls this override to collect the object's rules. The common rules are registered
        /// first, then the custom ones.
        /// </summary>
        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();
        }

        
        #endregion


        #region " Factory Methods "
        /// <summary>
        /// The factories are internal, so only code in this assembly can create payments.
        /// </summary>
        internal static PayrollPayment NewPayrollPayment() {
            return new PayrollPayment();
        }
        /// <summary>
        /// Builds a payment from the row the reader is positioned on; this call does not move the
        /// reader.
        /// </summary>
        internal static PayrollPayment GetPayrollPayment(SafeDataReader dr) {
            return new PayrollPayment(dr);
        }

        /// <summary>
        /// Rules are checked first, so a new payment reports broken rules such as the empty
        /// EmployeeName at once. The object is then marked as a child, so it is saved through its
        /// owner rather than on its own.
        /// </summary>
        private PayrollPayment() {
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        /// <summary>
        /// The object is marked as a child before loading. Fetch then marks it old and checks its
        /// rules against the loaded values.
        /// </summary>
        private PayrollPayment(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion






/// <summary>
/// Each call adds one detail built from the reader's current row. FetchChildren adds none, so
/// details reach this payment only through this method.
/// </summary>
internal void LoadChild(SafeDataReader dr) {
    _payrollPaymentDetails.Add(PayrollPaymentDetail.GetPayrollPaymentDetail(dr));
        }
        #region " Data Access "
        /// <summary>
        /// The order matters. Fields are loaded first, MarkOld then records the object as existing
        /// and clean, and the rules are checked against the loaded values. FetchChildren, which has
        /// an empty body, runs last.
        /// </summary>
        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// The required columns come first. SafeDataReader turns database nulls into 0, false or
        /// empty strings, but a missing column here throws and stops the fetch.
        /// </summary>
        private void FetchObject(SafeDataReader dr) {
    _selected = dr.GetBoolean("Selected");
    _paymentID = dr.GetInt32("PaymentID");
    _payrollID = dr.GetInt32("PayrollID");
    _documentID = dr.GetInt32("DocumentID");
    _paymentTypeId = dr.GetInt32("Payment_Type_ID");
    // Passing each field's current EmptyIsMin keeps its empty behaviour. A null posted date
    // therefore still loads as an empty date that reads as the latest date.
    _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
    _hourlyPaidThroughDate = dr.GetSmartDate("HourlyPaidThroughDate", _hourlyPaidThroughDate.EmptyIsMin);
    _payrollPeriodDate = dr.GetSmartDate("PayrollPeriodDate", _payrollPeriodDate.EmptyIsMin);
    _financialAccount = dr.GetInt32("FinancialAccount");
    _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
    _paymentReference = dr.GetString("PaymentReference");
    _paymentAmount = dr.GetDecimal("PaymentAmount");
    _memo = dr.GetString("Memo");
    _fromPartyID = dr.GetInt32("FromPartyID");
    _toPartyID = dr.GetInt32("ToPartyID");
    _employeeName = dr.GetString("EmployeeName");
    _currencyID = dr.GetString("CurrencyID");
    _currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
    _lastModifiedBy = dr.GetString("Last_Modified_By");
    _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    _paymentSubtype = dr.GetString("Payment_SubType");
    _reconID = dr.GetInt32("ReconID");
    _address1 = dr.GetString("Address1");
    _address2 = dr.GetString("Address2");
    _city = dr.GetString("City");
    _state = dr.GetString("State");
    _postalCode = dr.GetString("Postal_Code");
    _country = dr.GetString("Country");
    
    // Set Non-Critical Fields
    try
    {
    // Each optional column gets its own try with an empty catch. A missing column or a failed
    // conversion leaves that field at its initial value, and the next column is still tried.
    _EmployeeHomeEmail = dr.GetString("EmployeeHomeEmail");
    }
    catch { }    


            try
            {
                // The value is read through the indexer and cast to a byte array. A database null
                // fails the cast, and the catch then leaves the stamp as it was.
                _checkStamp = ((byte[])(dr["CheckStamp"]));
            }
            catch
            {
            }

    try
    {
    _employeeLevel = dr.GetInt32("EmployeeLevel");
    }
    catch { }    

    try
    {
    _location = dr.GetInt32("Location_ID");
    }
    catch { }

    try
    {
    _locationName = dr.GetString("LocationName");
    }
    catch { }    

    try
    {
    _isVoided = dr.GetBoolean("IsVoided");
    }
    catch { }

    try
    {
    _DocumentReferenceID = dr.GetInt32("DocumentReferenceID");
    }
    catch { }

    try
    {
    _currentPayPeriodGross = dr.GetDecimal("CurrentPayPeriodGross");
    }
    catch { }    

    try
    {
    _payrollAdjustments = dr.GetDecimal("PayrollAdjustments");
    }
    catch { }

    try
    {
    _payrollTaxes = dr.GetDecimal("PayrollTaxes");
    }
    catch { }

    try
    {
    _regularHoursPaid = dr.GetDecimal("RegHoursPaid");
    }
    catch { }    

    try
    {
    _oTHoursPaid = dr.GetDecimal("OTHoursPaid");
    }
    catch { }

    try
    {
    _ptoHoursPaid = dr.GetDecimal("PTOHoursPaid");
    }
    catch { }

    try
    {
    _lastPayPeriodHours = dr.GetDecimal("LastPayPeriodHours");
    }
    catch { }    

    try
    {
    _homeLocationName = dr.GetString("HomeLocationName");
    }
    catch { }

    try
    {
    _payToTheOrderOf = dr.GetString("PayToTheOrderOf");
    }
    catch { }

    try
    {
    // Both void fields share one try. If VoidReason throws, VoidMemo is never read; if only
    // VoidMemo throws, the reason already read is kept.
    _voidReason = dr.GetString("VoidReason");
    _voidMemo = dr.GetString("VoidMemo");
    }
    catch { }


            }
    
        
        /// <summary>
        /// The body is empty. Detail rows are added through LoadChild instead.
        /// </summary>
        private void FetchChildren(SafeDataReader dr) {

        }


        /// <summary>
        /// Clean objects are skipped. The insert runs first so the new PaymentID exists, MarkOld
        /// records the payment as saved, and only then are the details saved with this payment
        /// passed as their parent.
        /// </summary>
        internal void Insert(SqlTransaction tr, PayrollPayments parent) {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// The command runs on the transaction's own connection and is enlisted in it, so the
        /// insert commits or rolls back together with the rest of the transaction's work.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, PayrollPayments parent) {

            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollPayment";
AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Output parameter values are only filled in after ExecuteNonQuery returns, so
                // both fields are copied here.
                _paymentID = (int)cm.Parameters["@NewPaymentID"].Value;                _checkStamp = ((byte[])(cm.Parameters["@NewCheckStamp"].Value));

            }
        }

        /// <summary>
        /// Empty optional strings and a zero exchange rate are sent as database nulls, as
        /// SmartDate.DBValue does for empty dates. EmployeeName and LastModifiedBy are always sent
        /// as they stand, even when empty.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, PayrollPayments parent) {
cm.Parameters.AddWithValue("@PayrollID", _payrollID);
cm.Parameters.AddWithValue("@Selected", _selected);
cm.Parameters.AddWithValue("@DocumentID", _documentID);
cm.Parameters.AddWithValue("@Payment_Type_ID", _paymentTypeId);
cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
cm.Parameters.AddWithValue("@HourlyPaidThroughDate", _hourlyPaidThroughDate.DBValue);
cm.Parameters.AddWithValue("@PayrollPeriodDate", _payrollPeriodDate.DBValue);
cm.Parameters.AddWithValue("@FinancialAccount", _financialAccount);
cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            if (_paymentReference.Length > 0) {
                cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
            } else {
                cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);
            }
cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
            if (_memo.Length > 0) {
                cm.Parameters.AddWithValue("@Memo", _memo);
            } else {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
cm.Parameters.AddWithValue("@FromPartyID", _fromPartyID);
cm.Parameters.AddWithValue("@ToPartyID", _toPartyID);
cm.Parameters.AddWithValue("@EmployeeName", _employeeName);
            if (_currencyID.Length > 0) {
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            } else {
                cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
            }
            if (_currencyExchangeRate != 0) {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            } else {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
            }
cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_paymentSubtype.Length > 0) {
                cm.Parameters.AddWithValue("@Payment_SubType", _paymentSubtype);
            } else {
                cm.Parameters.AddWithValue("@Payment_SubType", DBNull.Value);
            }
            if (_address1.Length > 0) {
                cm.Parameters.AddWithValue("@Address1", _address1);
            } else {
                cm.Parameters.AddWithValue("@Address1", DBNull.Value);
            }
            if (_address2.Length > 0) {
                cm.Parameters.AddWithValue("@Address2", _address2);
            } else {
                cm.Parameters.AddWithValue("@Address2", DBNull.Value);
            }
            if (_city.Length > 0) {
                cm.Parameters.AddWithValue("@City", _city);
            } else {
                cm.Parameters.AddWithValue("@City", DBNull.Value);
            }
            if (_state.Length > 0) {
                cm.Parameters.AddWithValue("@State", _state);
            } else {
                cm.Parameters.AddWithValue("@State", DBNull.Value);
            }
            if (_postalCode.Length > 0) {
                cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
            } else {
                cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value);
            }
            if (_country.Length > 0) {
                cm.Parameters.AddWithValue("@Country", _country);
            } else {
                cm.Parameters.AddWithValue("@Country", DBNull.Value);
            }
// The current PaymentID and stamp only seed these output parameters. Their real values come back
// from the procedure.
cm.Parameters.AddWithValue("@NewPaymentID", _paymentID);
cm.Parameters["@NewPaymentID"].Direction = ParameterDirection.Output;
cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
// The type is set explicitly rather than inferred by AddWithValue from the current value.
cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Returns early when nothing has changed. The payment row is written only when the
        /// object's own dirty flag is set, but the details receive the transaction either way.
        /// </summary>
        internal void Update(SqlTransaction tr, PayrollPayments parent) {
            if (!IsDirty)
                return;

            if (base.IsDirty) {
                ExecuteUpdate(tr, parent);
MarkOld();
            }
            UpdateChildren(tr);
        }

        /// <summary>
        /// Puts the current user and time into the fields before the parameters are built. This
        /// bypasses PropertyHasChanged, so the saved row and the object in memory agree on who
        /// changed it last.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, PayrollPayments parent) {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollPayment";
AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Keeps the timestamp the procedure returns, so the next update sends the current
                // one as @CheckStamp.
                _checkStamp = ((byte[])(cm.Parameters["@NewCheckStamp"].Value));

            }
        }

        private void AddUpdateParameters(SqlCommand cm, PayrollPayments parent) {
cm.Parameters.AddWithValue("@PaymentID", _paymentID);
cm.Parameters.AddWithValue("@Selected", _selected);
cm.Parameters.AddWithValue("@PayrollID", _payrollID);
cm.Parameters.AddWithValue("@DocumentID", _documentID);
cm.Parameters.AddWithValue("@Payment_Type_ID", _paymentTypeId);
cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
cm.Parameters.AddWithValue("@HourlyPaidThroughDate", _hourlyPaidThroughDate.DBValue);
cm.Parameters.AddWithValue("@PayrollPeriodDate", _payrollPeriodDate.DBValue);
cm.Parameters.AddWithValue("@FinancialAccount", _financialAccount);
cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            if (_paymentReference.Length > 0) {
                cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
            } else {
                cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);
            }
cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
            if (_memo.Length > 0) {
                cm.Parameters.AddWithValue("@Memo", _memo);
            } else {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
cm.Parameters.AddWithValue("@FromPartyID", _fromPartyID);
cm.Parameters.AddWithValue("@ToPartyID", _toPartyID);
cm.Parameters.AddWithValue("@EmployeeName", _employeeName);
            if (_currencyID.Length > 0) {
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            } else {
                cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
            }
            if (_currencyExchangeRate != 0) {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            } else {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
            }
cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_paymentSubtype.Length > 0) {
                cm.Parameters.AddWithValue("@Payment_SubType", _paymentSubtype);
            } else {
                cm.Parameters.AddWithValue("@Payment_SubType", DBNull.Value);
            }
            if (_address1.Length > 0) {
                cm.Parameters.AddWithValue("@Address1", _address1);
            } else {
                cm.Parameters.AddWithValue("@Address1", DBNull.Value);
            }
            if (_address2.Length > 0) {
                cm.Parameters.AddWithValue("@Address2", _address2);
            } else {
                cm.Parameters.AddWithValue("@Address2", DBNull.Value);
            }
            if (_city.Length > 0) {
                cm.Parameters.AddWithValue("@City", _city);
            } else {
                cm.Parameters.AddWithValue("@City", DBNull.Value);
            }
            if (_state.Length > 0) {
                cm.Parameters.AddWithValue("@State", _state);
            } else {
                cm.Parameters.AddWithValue("@State", DBNull.Value);
            }
            if (_postalCode.Length > 0) {
                cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
            } else {
                cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value);
            }
            if (_country.Length > 0) {
                cm.Parameters.AddWithValue("@Country", _country);
            } else {
                cm.Parameters.AddWithValue("@Country", DBNull.Value);
            }
// This parameter carries the stamp last read or returned. @NewCheckStamp below receives its
// replacement.
cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

        }
        /// <summary>
        /// Saves the detail collection in the same transaction, passing this payment as the owner
        /// of the details.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr) {
                    _payrollPaymentDetails.Update(tr, this);
        }

        /// <summary>
        /// Does nothing for a clean object. After the delete, MarkNew marks the object as no longer
        /// existing in the database.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr) {
            if (!IsDirty)
                return;

            //If this is a child, then the parent will delete us
            if (base.IsNew) return;

            ExecuteDelete(tr);
            MarkNew();
        }

        /// <summary>
        /// Deletes the row by PaymentID alone. The detail collection is not touched here.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr) {

            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollPayment";
cm.Parameters.AddWithValue("@PaymentID", _paymentID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
