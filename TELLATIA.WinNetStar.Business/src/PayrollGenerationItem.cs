/*
 * Holds one payroll generation row as an editable CSLA child object, with employee, hours and pay
 * fields loaded from a data reader and written back through stored procedures. A parent
 * PayrollGenerationItems collection drives saving by passing an open SqlTransaction to Insert,
 * Update or DeleteSelf, and for inserts it also supplies the payroll ID. Each setter records a
 * change only when the value really differs, and that feeds the IsDirty flag the three save
 * methods check first. Zero numbers and empty strings are written as NULL, and the reader turns
 * them back into zero or empty on the next fetch.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Instances come only from the two internal factory methods, because both constructors are
    /// private and both call MarkAsChild.
    /// </summary>
    [Serializable]
    public class PayrollGenerationItem : BusinessBase<PayrollGenerationItem>
    {
        #region attributes

        /// <summary>
        /// Backing fields start at zero or an empty string rather than null, which the string
        /// setters and the Length checks in the parameter builders depend on.
        /// </summary>
        private int _id = 0;
        private int _payrollID = 0;
        private bool _selected = false;
        private int _location = 0;
        private string _locationName = string.Empty;
        private int _employeeID = 0;
        private string _employeeName = string.Empty;
        private int _payPeriodsPerYear = 0;
        private int _employeeLevel = 0;
        private int _paymentAccountID = 0;
        private string _paymentAccount = string.Empty;
        private int _regularHoursPerWeek = 0;
        private string _paymentType = string.Empty;
        private decimal _timeSlipHours = 0;
        private decimal _regularHoursPaid = 0;
        private decimal _oTHoursPaid = 0;
        private decimal _pTOHoursPaid = 0;
        private decimal _totalHoursPaid = 0;
        private decimal _hoursPaidVariance = 0;
        private decimal _lastPayPeriodGross = 0;
        private decimal _currentPayPeriodGross = 0;
        private decimal _grossVariance = 0;
        private decimal _lastPayPeriodNet = 0;
        private decimal _currentPayPeriodNet = 0;
        private decimal _netVariance = 0;
        private decimal _payrollAdjustments = 0;
        private decimal _payrollTaxes = 0;
        private decimal _lastPayPeriodHours = 0;

        #endregion

        #region properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Like every setter below, this one calls PropertyHasChanged only when the new value
        /// differs. Assigning the same value again leaves IsDirty and change notifications
        /// untouched.
        /// </summary>
        public int PayrollID
        {
            get { return _payrollID; }
            set
            {
                if (!_payrollID.Equals(value))
                {
                    _payrollID = value;
                    PropertyHasChanged("PayrollID");
                }
            }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (!_selected.Equals(value))
                {
                    _selected = value;
                    PropertyHasChanged("Selected");
                }
            }
        }

        /// <summary>
        /// No range check is made here; a Location of 0 is later sent to the database as NULL, not
        /// as 0.
        /// </summary>
        public int Location
        {
            get { return _location; }
            set
            {
                if (!_location.Equals(value))
                {
                    _location = value;
                    PropertyHasChanged("Location");
                }
            }
        }

        /// <summary>
        /// Null is turned into an empty string before the compare. This keeps _locationName
        /// non-null, so neither the Equals call here nor the Length tests in the parameter builders
        /// can throw.
        /// </summary>
        public string LocationName
        {
            get { return _locationName; }
            set
            {
                if (value == null) 
                    value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

        /// <summary>
        /// EmployeeID is not checked against any employee record here; 0 is stored as NULL on save.
        /// </summary>
        public int EmployeeID
        {
            get { return _employeeID; }
            set
            {
                if (!_employeeID.Equals(value))
                {
                    _employeeID = value;
                    PropertyHasChanged("EmployeeID");
                }
            }
        }

        public string EmployeeName
        {
            get { return _employeeName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_employeeName.Equals(value))
                {
                    _employeeName = value;
                    PropertyHasChanged("EmployeeName");
                }
            }
        }

        /// <summary>
        /// No range check exists for this value; a zero is later sent to the database as NULL.
        /// </summary>
        public int PayPeriodsPerYear
        {
            get { return _payPeriodsPerYear; }
            set
            {
                if (!_payPeriodsPerYear.Equals(value))
                {
                    _payPeriodsPerYear = value;
                    PropertyHasChanged("PayPeriodsPerYear");
                }
            }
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
                }
            }
        }

        /// <summary>
        /// PaymentAccountID and PaymentAccount are separate fields, and setting one does not change
        /// the other.
        /// </summary>
        public int PaymentAccountID
        {
            get { return _paymentAccountID; }
            set
            {
                if (!_paymentAccountID.Equals(value))
                {
                    _paymentAccountID = value;
                    PropertyHasChanged("PaymentAccountID");
                }
            }
        }

        public string PaymentAccount
        {
            get { return _paymentAccount; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_paymentAccount.Equals(value))
                {
                    _paymentAccount = value;
                    PropertyHasChanged("PaymentAccount");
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
                }
            }
        }

        /// <summary>
        /// Any text is accepted here; only the 50-character rule registered in AddCommonRules
        /// limits it.
        /// </summary>
        public string PaymentType
        {
            get { return _paymentType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_paymentType.Equals(value))
                {
                    _paymentType = value;
                    PropertyHasChanged("PaymentType");
                }
            }
        }

        /// <summary>
        /// The hour and money properties from here down are plain stored values. Nothing in this
        /// class adds RegularHoursPaid, OTHoursPaid and PTOHoursPaid into TotalHoursPaid, or
        /// computes HoursPaidVariance, so changing one leaves the others as they were.
        /// </summary>
        public decimal TimeSlipHours
        {
            get { return _timeSlipHours; }
            set
            {
                if (!_timeSlipHours.Equals(value))
                {
                    _timeSlipHours = value;
                    PropertyHasChanged("TimeSlipHours");
                }
            }
        }

        public decimal RegularHoursPaid
        {
            get { return _regularHoursPaid; }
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
            get { return _oTHoursPaid; }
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
            get { return _pTOHoursPaid; }
            set
            {
                if (!_pTOHoursPaid.Equals(value))
                {
                    _pTOHoursPaid = value;
                    PropertyHasChanged("PTOHoursPaid");
                }
            }
        }

        public decimal TotalHoursPaid
        {
            get { return _totalHoursPaid; }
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
            get { return _hoursPaidVariance; }
            set
            {
                if (!_hoursPaidVariance.Equals(value))
                {
                    _hoursPaidVariance = value;
                    PropertyHasChanged("HoursPaidVariance");
                }
            }
        }

        public decimal LastPayPeriodGross
        {
            get { return _lastPayPeriodGross; }
            set
            {
                if (!_lastPayPeriodGross.Equals(value))
                {
                    _lastPayPeriodGross = value;
                    PropertyHasChanged("LastPayPeriodGross");
                }
            }
        }

        public decimal CurrentPayPeriodGross
        {
            get { return _currentPayPeriodGross; }
            set
            {
                if (!_currentPayPeriodGross.Equals(value))
                {
                    _currentPayPeriodGross = value;
                    PropertyHasChanged("CurrentPayPeriodGross");
                }
            }
        }

        /// <summary>
        /// GrossVariance is likewise taken from the fetched row or set from outside; it is not
        /// computed from LastPayPeriodGross and CurrentPayPeriodGross.
        /// </summary>
        public decimal GrossVariance
        {
            get { return _grossVariance; }
            set
            {
                if (!_grossVariance.Equals(value))
                {
                    _grossVariance = value;
                    PropertyHasChanged("GrossVariance");
                }
            }
        }

        public decimal LastPayPeriodNet
        {
            get { return _lastPayPeriodNet; }
            set
            {
                if (!_lastPayPeriodNet.Equals(value))
                {
                    _lastPayPeriodNet = value;
                    PropertyHasChanged("LastPayPeriodNet");
                }
            }
        }

        public decimal CurrentPayPeriodNet
        {
            get { return _currentPayPeriodNet; }
            set
            {
                if (!_currentPayPeriodNet.Equals(value))
                {
                    _currentPayPeriodNet = value;
                    PropertyHasChanged("CurrentPayPeriodNet");
                }
            }
        }

        /// <summary>
        /// NetVariance is a stored value too, independent of the two net amounts above it.
        /// </summary>
        public decimal NetVariance
        {
            get { return _netVariance; }
            set
            {
                if (!_netVariance.Equals(value))
                {
                    _netVariance = value;
                    PropertyHasChanged("NetVariance");
                }
            }
        }

        public decimal PayrollAdjustments
        {
            get { return _payrollAdjustments; }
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
            get { return _payrollTaxes; }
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
        /// Because decimals are compared with Equals, 8 and 8.00 count as the same value and do not
        /// mark the object dirty.
        /// </summary>
        public decimal LastPayPeriodHours
        {
            get { return _lastPayPeriodHours; }
            set
            {
                if (!_lastPayPeriodHours.Equals(value))
                {
                    _lastPayPeriodHours = value;
                    PropertyHasChanged("LastPayPeriodHours");
                }
            }
        }

        #endregion

        #region overrides

        /// <summary>
        /// CSLA uses the returned value as the object's identity. Every item not yet inserted
        /// reports 0 until ExecuteInsert stores the new key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region validation rules

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Limits the four string properties to 50 characters, except EmployeeName, which may have
        /// 100. A 51-character LocationName is still accepted by the setter but breaks this rule,
        /// making the object invalid.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationName", 50));

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("EmployeeName", 100));

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentAccount", 50));

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentType", 50));

        }

        /// <summary>
        /// CSLA calls this override to register rules; the length rules are added before the custom
        /// ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region factory methods

        /// <summary>
        /// Creates an unsaved item that is new and has no key yet (Id 0).
        /// </summary>
        internal static PayrollGenerationItem NewPayrollGenerationItem()
        {
            return new PayrollGenerationItem();
        }

        /// <summary>
        /// Builds an item from the reader's current row, so the caller must already have advanced
        /// the reader with Read.
        /// </summary>
        internal static PayrollGenerationItem GetPayrollGenerationItem(SafeDataReader dr)
        {
            return new PayrollGenerationItem(dr);
        }

        private PayrollGenerationItem()
        {
            // Rules are checked at once, so broken rules are visible before any field is set;
            // MarkAsChild leaves saving to the parent list.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PayrollGenerationItem(SafeDataReader dr)
        {
            // MarkAsChild runs before Fetch, so the item is already a child when MarkOld and
            // CheckRules run.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region DataPortal implementation

        /// <summary>
        /// Order matters here. Fields are loaded first, then MarkOld flags the object as existing
        /// and clean so later saves use Update rather than Insert, and rules are checked last
        /// against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads every column by name, so the result set must contain each of them or the call
        /// throws. SafeDataReader returns 0, false or an empty string for database NULLs, which
        /// keeps the string fields non-null.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _payrollID = dr.GetInt32("PayrollID");
            _selected = dr.GetBoolean("Selected");
            _location = dr.GetInt32("Location");
            _locationName = dr.GetString("LocationName");
            _employeeID = dr.GetInt32("EmployeeID");
            _employeeName = dr.GetString("EmployeeName");
            _payPeriodsPerYear = dr.GetInt32("PayPeriodsPerYear");
            _employeeLevel = dr.GetInt32("EmployeeLevel");
            _paymentAccountID = dr.GetInt32("PaymentAccountID");
            _paymentAccount = dr.GetString("PaymentAccount");
            _regularHoursPerWeek = dr.GetInt32("RegularHoursPerWeek");
            _paymentType = dr.GetString("PaymentType");
            _timeSlipHours = dr.GetDecimal("TimeSlipHours");
            _regularHoursPaid = dr.GetDecimal("RegularHoursPaid");
            _oTHoursPaid = dr.GetDecimal("OTHoursPaid");
            _pTOHoursPaid = dr.GetDecimal("PTOHoursPaid");
            _totalHoursPaid = dr.GetDecimal("TotalHoursPaid");
            _hoursPaidVariance = dr.GetDecimal("HoursPaidVariance");
            _lastPayPeriodGross = dr.GetDecimal("LastPayPeriodGross");
            _currentPayPeriodGross = dr.GetDecimal("CurrentPayPeriodGross");
            _grossVariance = dr.GetDecimal("GrossVariance");
            _lastPayPeriodNet = dr.GetDecimal("LastPayPeriodNet");
            _currentPayPeriodNet = dr.GetDecimal("CurrentPayPeriodNet");
            _netVariance = dr.GetDecimal("NetVariance");
            _payrollAdjustments = dr.GetDecimal("PayrollAdjustments");
            _payrollTaxes = dr.GetDecimal("PayrollTaxes");
            _lastPayPeriodHours = dr.GetDecimal("LastPayPeriodHours");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Returns without touching the database when nothing has changed, so a new item that was
        /// never edited is never saved. After the insert, MarkOld makes the next save go through
        /// Update.
        /// </summary>
        internal void Insert(System.Data.SqlClient.SqlTransaction tr, PayrollGenerationItems parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(tr, parent);
            MarkOld();

            UpdateChildren(tr);
        }

        private void ExecuteInsert(System.Data.SqlClient.SqlTransaction tr, PayrollGenerationItems parent)
        {
            // The command must carry the transaction, because SqlClient refuses to run a command
            // on a connection with a pending transaction unless it is set. This keeps the insert
            // inside the parent's unit of work.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollGeneration";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The procedure returns the new key through @NewID. If it is left NULL, the cast
                // to int throws and _id keeps its old value.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        /// <summary>
        /// _payrollID is overwritten from the parent before it is sent, so the stored row always
        /// carries the parent's payroll. Every other number or string is sent as NULL when it is
        /// zero or empty. For example, a TimeSlipHours of 0 goes in as NULL and is read back as 0
        /// by SafeDataReader, while 7.5 is sent as 7.5.
        /// </summary>
        private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm, PayrollGenerationItems parent)
        {
            _payrollID = parent.PayrollID;
            cm.Parameters.AddWithValue("@PayrollID", _payrollID);

            // Selected is a bool and is always sent as it is, so false is stored as false and not
            // as NULL.
            cm.Parameters.AddWithValue("@Selected", _selected);

            // A negative Location is not zero, so it is sent as a value; only exactly 0 becomes
            // NULL.
            if (_location != 0)
                cm.Parameters.AddWithValue("@Location", _location);
            else
                cm.Parameters.AddWithValue("@Location", DBNull.Value);

            // An empty name becomes NULL, but a name of only spaces has a length above 0 and is
            // sent as it is.
            if (_locationName.Length > 0)
                cm.Parameters.AddWithValue("@LocationName", _locationName);
            else
                cm.Parameters.AddWithValue("@LocationName", DBNull.Value);

            if (_employeeID != 0)
                cm.Parameters.AddWithValue("@EmployeeID", _employeeID);
            else
                cm.Parameters.AddWithValue("@EmployeeID", DBNull.Value);

            if (_employeeName.Length > 0)
                cm.Parameters.AddWithValue("@EmployeeName", _employeeName);
            else
                cm.Parameters.AddWithValue("@EmployeeName", DBNull.Value);

            if (_payPeriodsPerYear != 0)
                cm.Parameters.AddWithValue("@PayPeriodsPerYear", _payPeriodsPerYear);
            else
                cm.Parameters.AddWithValue("@PayPeriodsPerYear", DBNull.Value);

            if (_employeeLevel != 0)
                cm.Parameters.AddWithValue("@EmployeeLevel", _employeeLevel);
            else
                cm.Parameters.AddWithValue("@EmployeeLevel", DBNull.Value);

            if (_paymentAccountID != 0)
                cm.Parameters.AddWithValue("@PaymentAccountID", _paymentAccountID);
            else
                cm.Parameters.AddWithValue("@PaymentAccountID", DBNull.Value);

            if (_paymentAccount.Length > 0)
                cm.Parameters.AddWithValue("@PaymentAccount", _paymentAccount);
            else
                cm.Parameters.AddWithValue("@PaymentAccount", DBNull.Value);

            if (_regularHoursPerWeek != 0)
                cm.Parameters.AddWithValue("@RegularHoursPerWeek", _regularHoursPerWeek);
            else
                cm.Parameters.AddWithValue("@RegularHoursPerWeek", DBNull.Value);

            if (_paymentType.Length > 0)
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            else
                cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);

            // A decimal of 0.00 equals 0, so it is also sent as NULL; a negative amount is sent as
            // a value.
            if (_timeSlipHours != 0)
                cm.Parameters.AddWithValue("@TimeSlipHours", _timeSlipHours);
            else
                cm.Parameters.AddWithValue("@TimeSlipHours", DBNull.Value);

            if (_regularHoursPaid != 0)
                cm.Parameters.AddWithValue("@RegularHoursPaid", _regularHoursPaid);
            else
                cm.Parameters.AddWithValue("@RegularHoursPaid", DBNull.Value);

            if (_oTHoursPaid != 0)
                cm.Parameters.AddWithValue("@OTHoursPaid", _oTHoursPaid);
            else
                cm.Parameters.AddWithValue("@OTHoursPaid", DBNull.Value);

            if (_pTOHoursPaid != 0)
                cm.Parameters.AddWithValue("@PTOHoursPaid", _pTOHoursPaid);
            else
                cm.Parameters.AddWithValue("@PTOHoursPaid", DBNull.Value);

            if (_totalHoursPaid != 0)
                cm.Parameters.AddWithValue("@TotalHoursPaid", _totalHoursPaid);
            else
                cm.Parameters.AddWithValue("@TotalHoursPaid", DBNull.Value);

            if (_hoursPaidVariance != 0)
                cm.Parameters.AddWithValue("@HoursPaidVariance", _hoursPaidVariance);
            else
                cm.Parameters.AddWithValue("@HoursPaidVariance", DBNull.Value);

            if (_lastPayPeriodGross != 0)
                cm.Parameters.AddWithValue("@LastPayPeriodGross", _lastPayPeriodGross);
            else
                cm.Parameters.AddWithValue("@LastPayPeriodGross", DBNull.Value);

            if (_currentPayPeriodGross != 0)
                cm.Parameters.AddWithValue("@CurrentPayPeriodGross", _currentPayPeriodGross);
            else
                cm.Parameters.AddWithValue("@CurrentPayPeriodGross", DBNull.Value);

            if (_grossVariance != 0)
                cm.Parameters.AddWithValue("@GrossVariance", _grossVariance);
            else
                cm.Parameters.AddWithValue("@GrossVariance", DBNull.Value);

            if (_lastPayPeriodNet != 0)
                cm.Parameters.AddWithValue("@LastPayPeriodNet", _lastPayPeriodNet);
            else
                cm.Parameters.AddWithValue("@LastPayPeriodNet", DBNull.Value);

            if (_currentPayPeriodNet != 0)
                cm.Parameters.AddWithValue("@CurrentPayPeriodNet", _currentPayPeriodNet);
            else
                cm.Parameters.AddWithValue("@CurrentPayPeriodNet", DBNull.Value);

            if (_netVariance != 0)
                cm.Parameters.AddWithValue("@NetVariance", _netVariance);
            else
                cm.Parameters.AddWithValue("@NetVariance", DBNull.Value);

            if (_payrollAdjustments != 0)
                cm.Parameters.AddWithValue("@PayrollAdjustments", _payrollAdjustments);
            else
                cm.Parameters.AddWithValue("@PayrollAdjustments", DBNull.Value);

            if (_payrollTaxes != 0)
                cm.Parameters.AddWithValue("@PayrollTaxes", _payrollTaxes);
            else
                cm.Parameters.AddWithValue("@PayrollTaxes", DBNull.Value);

            if (_lastPayPeriodHours != 0)
                cm.Parameters.AddWithValue("@LastPayPeriodHours", _lastPayPeriodHours);
            else
                cm.Parameters.AddWithValue("@LastPayPeriodHours", DBNull.Value);

            // @NewID is added with the current _id (0 for a new item) and then switched to an
            // output parameter, so the procedure can return the generated key.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Clean items are skipped. Otherwise the row is rewritten, and MarkOld clears the dirty
        /// state so a second save with no edits does nothing.
        /// </summary>
        internal void Update(System.Data.SqlClient.SqlTransaction tr, PayrollGenerationItems parent)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

            UpdateChildren(tr);
        }

        private void ExecuteUpdate(System.Data.SqlClient.SqlTransaction tr, PayrollGenerationItems parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollGeneration";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm, PayrollGenerationItems parent)
        {
            // The key is sent even when it is 0; the procedure decides what an update with that
            // key does.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@PayrollID", _payrollID);

            cm.Parameters.AddWithValue("@Selected", _selected);

            if (_location != 0)
                cm.Parameters.AddWithValue("@Location", _location);
            else
                cm.Parameters.AddWithValue("@Location", DBNull.Value);

            if (_locationName.Length > 0)
                cm.Parameters.AddWithValue("@LocationName", _locationName);
            else
                cm.Parameters.AddWithValue("@LocationName", DBNull.Value);

            if (_employeeID != 0)
                cm.Parameters.AddWithValue("@EmployeeID", _employeeID);
            else
                cm.Parameters.AddWithValue("@EmployeeID", DBNull.Value);

            if (_employeeName.Length > 0)
                cm.Parameters.AddWithValue("@EmployeeName", _employeeName);
            else
                cm.Parameters.AddWithValue("@EmployeeName", DBNull.Value);

            if (_payPeriodsPerYear != 0)
                cm.Parameters.AddWithValue("@PayPeriodsPerYear", _payPeriodsPerYear);
            else
                cm.Parameters.AddWithValue("@PayPeriodsPerYear", DBNull.Value);

            if (_employeeLevel != 0)
                cm.Parameters.AddWithValue("@EmployeeLevel", _employeeLevel);
            else
                cm.Parameters.AddWithValue("@EmployeeLevel", DBNull.Value);

            if (_paymentAccountID != 0)
                cm.Parameters.AddWithValue("@PaymentAccountID", _paymentAccountID);
            else
                cm.Parameters.AddWithValue("@PaymentAccountID", DBNull.Value);

            if (_paymentAccount.Length > 0)
                cm.Parameters.AddWithValue("@PaymentAccount", _paymentAccount);
            else
                cm.Parameters.AddWithValue("@PaymentAccount", DBNull.Value);

            if (_regularHoursPerWeek != 0)
                cm.Parameters.AddWithValue("@RegularHoursPerWeek", _regularHoursPerWeek);
            else
                cm.Parameters.AddWithValue("@RegularHoursPerWeek", DBNull.Value);

            if (_paymentType.Length > 0)
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            else
                cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);

            if (_timeSlipHours != 0)
                cm.Parameters.AddWithValue("@TimeSlipHours", _timeSlipHours);
            else
                cm.Parameters.AddWithValue("@TimeSlipHours", DBNull.Value);

            if (_regularHoursPaid != 0)
                cm.Parameters.AddWithValue("@RegularHoursPaid", _regularHoursPaid);
            else
                cm.Parameters.AddWithValue("@RegularHoursPaid", DBNull.Value);

            if (_oTHoursPaid != 0)
                cm.Parameters.AddWithValue("@OTHoursPaid", _oTHoursPaid);
            else
                cm.Parameters.AddWithValue("@OTHoursPaid", DBNull.Value);

            if (_pTOHoursPaid != 0)
                cm.Parameters.AddWithValue("@PTOHoursPaid", _pTOHoursPaid);
            else
                cm.Parameters.AddWithValue("@PTOHoursPaid", DBNull.Value);

            if (_totalHoursPaid != 0)
                cm.Parameters.AddWithValue("@TotalHoursPaid", _totalHoursPaid);
            else
                cm.Parameters.AddWithValue("@TotalHoursPaid", DBNull.Value);

            if (_hoursPaidVariance != 0)
                cm.Parameters.AddWithValue("@HoursPaidVariance", _hoursPaidVariance);
            else
                cm.Parameters.AddWithValue("@HoursPaidVariance", DBNull.Value);

            if (_lastPayPeriodGross != 0)
                cm.Parameters.AddWithValue("@LastPayPeriodGross", _lastPayPeriodGross);
            else
                cm.Parameters.AddWithValue("@LastPayPeriodGross", DBNull.Value);

            if (_currentPayPeriodGross != 0)
                cm.Parameters.AddWithValue("@CurrentPayPeriodGross", _currentPayPeriodGross);
            else
                cm.Parameters.AddWithValue("@CurrentPayPeriodGross", DBNull.Value);

            if (_grossVariance != 0)
                cm.Parameters.AddWithValue("@GrossVariance", _grossVariance);
            else
                cm.Parameters.AddWithValue("@GrossVariance", DBNull.Value);

            if (_lastPayPeriodNet != 0)
                cm.Parameters.AddWithValue("@LastPayPeriodNet", _lastPayPeriodNet);
            else
                cm.Parameters.AddWithValue("@LastPayPeriodNet", DBNull.Value);

            if (_currentPayPeriodNet != 0)
                cm.Parameters.AddWithValue("@CurrentPayPeriodNet", _currentPayPeriodNet);
            else
                cm.Parameters.AddWithValue("@CurrentPayPeriodNet", DBNull.Value);

            if (_netVariance != 0)
                cm.Parameters.AddWithValue("@NetVariance", _netVariance);
            else
                cm.Parameters.AddWithValue("@NetVariance", DBNull.Value);

            if (_payrollAdjustments != 0)
                cm.Parameters.AddWithValue("@PayrollAdjustments", _payrollAdjustments);
            else
                cm.Parameters.AddWithValue("@PayrollAdjustments", DBNull.Value);

            if (_payrollTaxes != 0)
                cm.Parameters.AddWithValue("@PayrollTaxes", _payrollTaxes);
            else
                cm.Parameters.AddWithValue("@PayrollTaxes", DBNull.Value);

            if (_lastPayPeriodHours != 0)
                cm.Parameters.AddWithValue("@LastPayPeriodHours", _lastPayPeriodHours);
            else
                cm.Parameters.AddWithValue("@LastPayPeriodHours", DBNull.Value);
        }

        private void UpdateChildren(System.Data.SqlClient.SqlTransaction tr)
        {
        }

        /// <summary>
        /// Deletes only an item that already exists in the database and is dirty; a new item has no
        /// row, so nothing runs for it. MarkNew afterwards records that the row is gone.
        /// </summary>
        internal void DeleteSelf(System.Data.SqlClient.SqlTransaction tr)
        {
            if (!IsDirty) return;
            if (this.IsNew) return;

            ExecuteDelete(tr);
            MarkNew();
        }

        /// <summary>
        /// Removes the row by its key inside the caller's transaction, so a rollback by the caller
        /// keeps the row.
        /// </summary>
        private void ExecuteDelete(System.Data.SqlClient.SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollGeneration";
                // Only the key is sent; none of the other field values matter for the delete.
                cm.Parameters.AddWithValue("@ID", _id);

                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
