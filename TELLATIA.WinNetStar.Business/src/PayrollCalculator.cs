/*
 * Computes one employee's paycheck for a check date and produces two lists: stub rows with debit
 * and credit sides for posting, and tax calculation rows that explain each withholding step.
 * CalculatePayCheck stores its inputs in fields, zeroes the totals and runs fixed stages in order:
 * timeslip hours and gross wages, employee adjustments, employee taxes, net pay, employer taxes,
 * employer costs, then a comparison with the last check. Later stages read totals and item amounts
 * that earlier ones write. Year-to-date figures come from the first payment the payment lookup
 * returns, and each stage catches its own errors and sets the failure flag.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Keeps all intermediate state in fields, so calls on one instance must not overlap. Each
    /// CalculatePayCheck call replaces the stub and tax detail lists and resets the totals named in
    /// InitializeTotals. Other fields, such as _dAnnualFederalWH, _dTimeSlipHours and
    /// _iGrossPayItemRegularHoursID, keep what an earlier call on the same instance left in them
    /// until a stage writes them again.
    /// </summary>
    public class PayrollCalculator
    {
        //Global Declarations
        private PayrollEmployee _payrollemployee;
        /// <summary>
        /// DoCalculations sets these four collections from the employee's own properties at the
        /// start of every run, and the stages write AmountPerPayPeriod into their items. Later
        /// stages then read those written amounts back; for example, the tax loop reads each
        /// adjustment's AmountPerPayPeriod as CalculatePayAdjustments left it.
        /// </summary>
        private PayrollEmployeeEmployerTaxes _payrollemployeeemployertaxes;
        private PayrollEmployeePayrollTaxes _payrollemployeepayrolltaxes;
        private PayrollEmployeePayrollAdjustments _payrollemployeeadjustments;
        private PayrollEmployeeEmployerCosts _payrollemployeeemployercosts;
        /// <summary>
        /// Filters which items take part. When it is null, every active item is included. Otherwise
        /// an item counts only when ItemIsSelected returns true for the section name used at that
        /// call site: "Gross Pay Items", "Adjustments", "Taxes", "Employer Taxes" or "Employer
        /// Costs".
        /// </summary>
        private PayrollDetails _details;
        /// <summary>
        /// Rows in the order the stages add them: gross pay, adjustments, taxes, net pay, then
        /// employer taxes and employer costs in pairs. Paycheck exposes this list to callers after
        /// a run.
        /// </summary>
        private PayrollStubItems _payrollstubitems;
        /// <summary>
        /// Refers to the row most recently added by an employee stage. CalculateGrossWages,
        /// CalculatePayAdjustments, CalculatePayrollIncomeTaxes and CalculateNetPay each point it
        /// at a new row through AddNew and then fill that row. CalculateEmployerTaxes uses its
        /// TaxBase as a staging value before copying it to the two employer rows.
        /// </summary>
        private PayrollStubItem _stubItem;
        /// <summary>
        /// These two hold the paired rows written for each employer cost. Each row carries one side
        /// of the posting, so the pair balances.
        /// </summary>
        private PayrollStubItem _stubItemDebit;
        private PayrollStubItem _stubItemCredit;

        /// <summary>
        /// Explanation rows for every tax. Each row carries a Priority from 0 to 10, and the Write
        /// methods at the end of the class set it so the rows can be ordered by step.
        /// </summary>
        private TaxCalculationDetails _taxcalculationdetails;
        /// <summary>
        /// These four fields only hold the row being filled inside a Write method. _taxDetail1 also
        /// supplies the value that WritePaymentDetailTaxbase returns.
        /// </summary>
        private TaxCalculationDetail _taxDetail;
        private TaxCalculationDetail _taxDetail1;
        private TaxCalculationDetail _taxDetail2;
        private TaxCalculationDetail _taxDetail3;

        /// <summary>
        /// Hours fetched for the hourly date. Null when the fetch throws; CalculateTimeSlipHours
        /// then sets the affected item quantities to zero.
        /// </summary>
        private TimeslipAccumulation _timeslipAccumulation;
        /// <summary>
        /// Result of the latest payment lookup. The two rebuild methods near the end of the class
        /// also overwrite it.
        /// </summary>
        private PayrollPayments _payrollPayments;
        /// <summary>
        /// Details of the first payment the lookup returned, or null when it returned none. The YTD
        /// lookups read it, and the two stub rebuild methods replace it.
        /// </summary>
        private PayrollPaymentDetails _ytdAmounts;

        /// <summary>
        /// Taken from the check date's year, not from the hourly date. It selects the tax tables,
        /// the supplemental items and the multiple-jobs rule in the tax loop.
        /// </summary>
        private int _TaxYear;
        /// <summary>
        /// Date passed to the timeslip accumulation to choose which timeslip hours feed the
        /// regular, overtime and paid-time-off items.
        /// </summary>
        private DateTime _HourlyDate;
        private DateTime _CheckDate;
        private bool _allocatetimeslips;
        /// <summary>
        /// CalculatePayCheck sets this to 0, which makes DoCalculations use the "Employee Checks"
        /// lookup rather than the one keyed by a payment ID.
        /// </summary>
        private int _paymentid;
        /// <summary>
        /// Running totals in currency units or hours. Employee taxes are added as negative numbers
        /// and adjustments keep their own sign, which is why NetPay adds both to gross wages
        /// instead of subtracting them.
        /// </summary>
        private decimal _dTOTALGROSSWAGES;
        private decimal _dTOTALGROSSHOURS;
        private decimal _dTOTALREGULARHOURS;
        private decimal _dTOTALOTHOURS;
        private decimal _dTOTALPTOHOURS;
        private decimal _dTOTALEMPLOYEEPAYROLLTAXES;
        private decimal _dTOTALEMPLOYEEADJUSTMENTS;
        private decimal _dTOTALEMPLOYERTAXES;
        private decimal _dTOTALEMPLOYERCOSTS;
        private decimal _dTOTALTIMESLIPHOURS;
        /// <summary>
        /// Annual federal withholding, written when tax ID 1 or 2 is computed and read by tax 66,
        /// Oregon 108 to 111, Alabama 39 to 42 and Missouri 60 to 63. Those taxes see this run's
        /// value only when the federal tax comes earlier in the employee's tax list, because
        /// InitializeTotals does not clear it.
        /// </summary>
        private decimal _dAnnualFederalWH;
        /// <summary>
        /// CalculateVariances fills the three last-check values from the first payment found for
        /// today's date. All three are zero when no payment is found.
        /// </summary>
        private decimal _dLastPayPeriodGross;
        private decimal _dLastPayPeriodNet;
        private decimal _dLastPayPeriodTotalHours;
        /// <summary>
        /// Total timeslip hours reported by the accumulation. It is only updated when the
        /// accumulation fetch succeeds.
        /// </summary>
        private decimal _dTimeSlipHours;
        /// <summary>
        /// ID of the last selected, active RegularHours item that CalculateGrossWages processed.
        /// </summary>
        private int _iGrossPayItemRegularHoursID;
        /// <summary>
        /// Reset by CalculatePayCheck before the stages run. Every stage only ever sets it to true,
        /// in its catch block.
        /// </summary>
        private bool _bCalculationFailed;

        /// <summary>
        /// Positive when this check's gross is above the last check's. For example, 1,200.00 now
        /// against 1,000.00 last time gives 200.00. It is meaningful only after CalculatePayCheck,
        /// because CalculateVariances fills the last-check figure.
        /// </summary>
        public decimal GrossVariance
        {
            get { return _dTOTALGROSSWAGES - _dLastPayPeriodGross; }
        }
        public decimal LastPayPeriodGross
        {
            get { return _dLastPayPeriodGross; }
        }
        public decimal LastPayPeriodNet
        {
            get { return _dLastPayPeriodNet;   }
        }
        public decimal LastPayPeriodTotalHours
        {
            get { return _dLastPayPeriodTotalHours; }
        }
        /// <summary>
        /// Compares this run's gross hours, which cover every selected pay item including paid time
        /// off, with the stored hours of the last check.
        /// </summary>
        public decimal TotalHourVariance
        {
            get { return _dTOTALGROSSHOURS - _dLastPayPeriodTotalHours; }
        }
        /// <summary>
        /// Uses the computed NetPay, not a stored row, so it reflects taxes and adjustments from
        /// this run.
        /// </summary>
        public decimal NetVariance
        {
            get { return NetPay - _dLastPayPeriodNet; }
        }

        public decimal TimeSlipHours
        {
            get { return _dTimeSlipHours; }
        }
        public decimal TotalGrossWages
        {
            get{return _dTOTALGROSSWAGES;}
        }
        public decimal TotalGrossHours
        {
            get { return _dTOTALGROSSHOURS; }
        }
        /// <summary>
        /// Employee taxes are stored negative and adjustments keep their sign. For example, gross
        /// 1,000.00 with taxes -150.00 and a deduction of -50.00 gives 800.00. Employer taxes and
        /// costs do not affect it.
        /// </summary>
        public decimal NetPay
        {
            get{ return _dTOTALGROSSWAGES + _dTOTALEMPLOYEEPAYROLLTAXES + _dTOTALEMPLOYEEADJUSTMENTS;}
        }
        public decimal TotalEmployeePayrollTaxes
        {
            get{ return _dTOTALEMPLOYEEPAYROLLTAXES;}
        }
        public decimal TotalEmployeeAdjustments
        {
            get{return _dTOTALEMPLOYEEADJUSTMENTS;}
        }

        /// <summary>
        /// Includes hours from items whose pay type is "None" as well as "RegularHours".
        /// </summary>
        public decimal TotalReqularHours
        {
            get { return _dTOTALREGULARHOURS; }
        }
        public decimal TotalOTHours
        {
            get { return _dTOTALOTHOURS; }
        }
        public decimal TotalPTOHours
        {
            get { return _dTOTALPTOHOURS; }
        }

        public decimal TotalTimeslipHours
        {
            get { return _dTOTALTIMESLIPHOURS; }
        }

        /// <summary>
        /// Only filled after CalculatePayCheck, CreatePayStubDetailsFromPayrollPayment or
        /// UpdatePayStubDetails has run on this instance.
        /// </summary>
        public PayrollStubItems Paycheck
        {
            get { return _payrollstubitems; }
        }
        public TaxCalculationDetails TaxCalculations
        {
            get
            {return _taxcalculationdetails;}
        }
        /// <summary>
        /// Keeps its earlier value when no selected, active RegularHours item is processed in a
        /// run.
        /// </summary>
        public int GrossPayItemRegularHoursID
        {
            get { return _iGrossPayItemRegularHoursID; }
        }

              
        /// <summary>
        /// Returns true when no stage caught an exception. Results stay on the instance, so callers
        /// read Paycheck, TaxCalculations and the totals afterwards. hourlydate picks the timeslip
        /// period, checkdate sets the tax year and the YTD lookup, and allocatetimeslips decides
        /// whether timeslip hours overwrite item quantities.
        /// </summary>
        public bool CalculatePayCheck(PayrollEmployee payrollemployee, DateTime hourlydate, PayrollDetails details, bool allocatetimeslips, DateTime checkdate)
        {
            _CheckDate = checkdate;
            // The tax year follows the check date. A check dated early in a year therefore uses
            // that year's tables even if the hours were worked in the prior year.
            _TaxYear = _CheckDate.Year;

            _payrollemployee = payrollemployee;
            _details = details;
            _HourlyDate = hourlydate;
            _allocatetimeslips = allocatetimeslips;
            // With 0 here, DoCalculations always takes the "Employee Checks" branch of the payment
            // lookup.
            _paymentid = 0;

            // Reset before the stages run, since each stage can only raise the flag and never
            // clear it.
            _bCalculationFailed = false;
            InitializeTotals();
            // DoCalculations returns true unconditionally, so success is read from the flag
            // instead of its return value.
            DoCalculations();

            return !_bCalculationFailed;
        }

        /// <summary>
        /// Zeroes only the per-run totals. The last-check values, the annual federal withholding
        /// and the timeslip hours are handled elsewhere.
        /// </summary>
        private void InitializeTotals()
        {
            _dTOTALGROSSWAGES = 0;
            _dTOTALGROSSHOURS = 0;
            _dTOTALREGULARHOURS = 0;
            _dTOTALOTHOURS = 0;
            _dTOTALPTOHOURS = 0;
            _dTOTALEMPLOYEEPAYROLLTAXES = 0;
            _dTOTALEMPLOYEEADJUSTMENTS = 0;
            _dTOTALEMPLOYERTAXES = 0;
            _dTOTALEMPLOYERCOSTS = 0;
            _dTOTALTIMESLIPHOURS = 0;
        }
        /// <summary>
        /// The stage order is required. Gross wages come first because percentage adjustments,
        /// taxes and employer items read _dTOTALGROSSWAGES. Adjustments precede taxes because the
        /// tax loop reads each adjustment's AmountPerPayPeriod. Net pay needs the employee tax and
        /// adjustment totals, and variances use NetPay.
        /// </summary>
        private bool DoCalculations()
        {
            // Fresh lists are created on every run, so rows from a previous calculation on this
            // instance are dropped.
            _payrollstubitems = PayrollStubItems.NewPayrollStubItems();
            _taxcalculationdetails = TaxCalculationDetails.NewTaxCalculationDetails();

            _payrollemployeepayrolltaxes = _payrollemployee.payrollEmployeePayrollTaxes;
            _payrollemployeeemployertaxes = _payrollemployee.payrollEmployeeEmployerTaxes;
            _payrollemployeeadjustments = _payrollemployee.payrollEmployeePayrollAdjustments;
            _payrollemployeeemployercosts = _payrollemployee.payrollEmployeeEmployerCosts;

            // A payment ID selects a lookup mode named "Employee Checks YTD" for that payment.
            // Otherwise the lookup searches "Employee Checks" for the check date alone.
            if (_paymentid != 0)
                _payrollPayments = PayrollPayments.GetPayrollPaymentList(_payrollemployee.CompanyID, "", _CheckDate, _CheckDate, _payrollemployee.PartyId, "Employee Checks YTD", _paymentid);
            else
                _payrollPayments = PayrollPayments.GetPayrollPaymentList(_payrollemployee.CompanyID, "", _CheckDate, _CheckDate, _payrollemployee.PartyId, "Employee Checks", 0);

            // When no prior payment exists, _ytdAmounts is cleared.
            // Every YTD lookup tolerates null.
            if (_payrollPayments.Count > 0)
                _ytdAmounts = _payrollPayments[0].PayrollPaymentDetails;
            else
                _ytdAmounts = null;

            // Each of these methods catches its own exceptions, so a failure in one stage leaves
            // the rows it already added and the remaining stages still run.
            CalculateGrossWages();
            CalculatePayAdjustments();
            CalculatePayrollIncomeTaxes();
            CalculateNetPay();
            CalculateEmployerTaxes();
            CalculateEmployerCosts();

            // Runs last because it only reads stored payments and the totals computed above.
            CalculateVariances();

            return true;
        }
        /// <summary>
        /// Builds one "Gross Pay" row per selected, active gross pay item and adds its amount and
        /// hours to the totals. For each item it also writes a "Gross Pay" explanation row under
        /// every active employee tax.
        /// </summary>
        private void CalculateGrossWages()
        {
            decimal _dTAMT = 0;
            decimal _dTHRS = 0;

            // Must run before the loop because it overwrites Quantity on the regular, overtime and
            // paid-time-off items that the loop multiplies by Rate.
            CalculateTimeSlipHours(_payrollemployee.payrollEmployeeGrossPayItems, _HourlyDate, _allocatetimeslips);

            try
            {
                foreach (PayrollEmployeeGrossPayItem payrollemployeegrosspayitem in _payrollemployee.payrollEmployeeGrossPayItems)
                {
                    if (payrollemployeegrosspayitem.Inactive == false)
                    {
                        // A null filter means no selection was made, and every active item counts.
                        if ((_details == null) || (_details.ItemIsSelected("Gross Pay Items", payrollemployeegrosspayitem.GrossPayItemID)))
                        {
                            // The row is added before its values are computed. If a later
                            // statement throws, the partly filled row stays in the list.
                            _stubItem = _payrollstubitems.AddNew();

                            // For a "Fixed" item, Rate holds the whole amount for the period and
                            // no hours are recorded. For example, a Rate of 2,500 becomes 2,500.00
                            // with 0 hours.
                            if (payrollemployeegrosspayitem.GrossPayItemItemType == "Fixed")
                            {
                                _dTAMT = Convert.ToDecimal(Convert.ToDecimal(payrollemployeegrosspayitem.Rate).ToString("#0.00"));
                                _dTHRS = 0;
                            }
                            else
                            {
                                // For any other item type, amount = Rate × Quantity, rounded to
                                // two places through a string round trip. For example, a Rate of
                                // 25.125 with a Quantity of 40 gives 1,005.00 and 40.00 hours.
                                _dTAMT = Convert.ToDecimal(Convert.ToDecimal(payrollemployeegrosspayitem.Rate * payrollemployeegrosspayitem.Quantity).ToString("#0.00"));
                                _dTHRS = Convert.ToDecimal(Convert.ToDecimal(payrollemployeegrosspayitem.Quantity).ToString("#0.00"));
                            }
                            _stubItem.Entity = "Employee";
                            _stubItem.SectionName = "Gross Pay";
                            _stubItem.ItemType = "GrossPayItem";
                            _stubItem.Type = payrollemployeegrosspayitem.GrossPayItemPayType;
                            _stubItem.ItemID = payrollemployeegrosspayitem.GrossPayItemID;
                            _stubItem.HoursCurrent = _dTHRS;
                            _stubItem.AmountCurrent = _dTAMT;

                            // Debit and Credit are always non-negative. A negative amount, such as
                            // a clawback, is posted as a credit of its absolute value.
                            if (_dTAMT < 0)
                                _stubItem.Credit = _dTAMT * -1;
                            else
                                _stubItem.Debit = _dTAMT;

                            // Rate is stored only for hour-based items, so Fixed items show no
                            // rate on the stub.
                            if (_dTHRS != 0)
                                _stubItem.Rate = payrollemployeegrosspayitem.Rate;

                            // YTD is zero here; UpdatePayStubDetails adds the stored year-to-date
                            // figures afterwards.
                            _stubItem.HoursYTD = 0;
                            _stubItem.AmountYTD = 0;
                            _stubItem.GLAccountID = payrollemployeegrosspayitem.GLAccountID;
                            _stubItem.GLAccountDesc = payrollemployeegrosspayitem.AccountDisplayName;
                            _stubItem.ReferenceID = payrollemployeegrosspayitem.ReferenceID;
                            _stubItem.ReferenceDesc = payrollemployeegrosspayitem.ReferenceDescription;

                            // Overwritten by every selected item, so the last one processed
                            // decides the name that CalculateNetPay puts on the Net Pay row.
                            _payrollemployee.EmployeeName = payrollemployeegrosspayitem.ReferenceDescription;

                            // A pay type outside these four leaves Description unset but still
                            // adds to gross wages and gross hours. Hours on a "None" item are
                            // counted as regular hours.
                            switch (payrollemployeegrosspayitem.GrossPayItemPayType)
                            {
                                case "RegularHours":
                                    _stubItem.Description = payrollemployeegrosspayitem.GrossPayItemDescription;
                                    _dTOTALREGULARHOURS += _dTHRS;
                                    _iGrossPayItemRegularHoursID = payrollemployeegrosspayitem.GrossPayItemID;
                                    break;
                                case "OvertimeHours":
                                    _stubItem.Description = payrollemployeegrosspayitem.GrossPayItemDescription;
                                    _dTOTALOTHOURS += _dTHRS;
                                    break;
                                case "PaidTimeOff":
                                    _stubItem.Description = payrollemployeegrosspayitem.GrossPayItemDescription;
                                    _dTOTALPTOHOURS += _dTHRS;
                                    break;
                                case "None":
                                    _stubItem.Description = payrollemployeegrosspayitem.GrossPayItemDescription;
                                    _dTOTALREGULARHOURS += _dTHRS;
                                    break;
                            }

                            // Only selected, active items reach here, so gross wages and gross
                            // hours cover exactly the rows added above.
                            _dTOTALGROSSWAGES += _dTAMT;
                            _dTOTALGROSSHOURS += _dTHRS;

                            // This runs a tax lookup for every active employee tax, once per gross
                            // pay item.
                            WritePaymentDetailGrossPay(_stubItem.Description, _stubItem.AmountCurrent);
                        }
                    }
                }
            }
            catch
            {
                // Any exception ends the loop. Totals keep what earlier items added, and the
                // remaining items get no row.
                _dTAMT = 0;
                _dTHRS = 0;
                _bCalculationFailed = true;
            }
        }
        /// <summary>
        /// Pushes timeslip hours into item quantities before gross wages are computed, and records
        /// whether the regular hours came from the last bucket. When the fetch fails, every item it
        /// would fill is set to zero hours, whether or not allocation was requested.
        /// </summary>
        private void CalculateTimeSlipHours(PayrollEmployeeGrossPayItems grosspayitems, DateTime hourlydate, bool allocatetimeslips)
        {

            try
            {
                // Any exception from the fetch is swallowed and treated as "no timeslips", which
                // zeroes the quantities below.
                _timeslipAccumulation = TimeslipAccumulation.GetTimeslipAccumulation(hourlydate, _payrollemployee.CompanyID, _payrollemployee.PartyId, _payrollemployee.PayPeriodsPerYear, _payrollemployee.RegularHoursPerWeek);
            }
            catch
            {
                _timeslipAccumulation = null;
            }

            // Left unchanged when there is no accumulation, so it can still hold a value from an
            // earlier run on this instance.
            if (_timeslipAccumulation != null)
                _dTimeSlipHours = _timeslipAccumulation.TotalTimeSlipHours;

            foreach (PayrollEmployeeGrossPayItem payrollemployeegrosspayitem in grosspayitems)
            {
                // Only active items are touched here. The last-bucket flag is copied even when
                // allocatetimeslips is false.
                if (payrollemployeegrosspayitem.GrossPayItemPayType == "RegularHours" && payrollemployeegrosspayitem.Inactive == false)
                {
                    if (_timeslipAccumulation == null)
                    {
                        payrollemployeegrosspayitem.Quantity = 0;
                        payrollemployeegrosspayitem.HoursFromLastBucket = false;
                    }
                    else
                    {
                        // Without allocation, the quantity entered on the item is kept as it
                        // stands.
                        if (allocatetimeslips)
                            payrollemployeegrosspayitem.Quantity = _timeslipAccumulation.RegularHours;
                        payrollemployeegrosspayitem.HoursFromLastBucket = _timeslipAccumulation.HoursFromLastBucket; 
                    }
                }
                // Same rule as regular hours, except there is no last-bucket flag for overtime.
                if (payrollemployeegrosspayitem.GrossPayItemPayType == "OvertimeHours" && payrollemployeegrosspayitem.Inactive == false)
                {
                    if (_timeslipAccumulation == null)
                        payrollemployeegrosspayitem.Quantity = 0;
                    else if (allocatetimeslips)
                        payrollemployeegrosspayitem.Quantity = _timeslipAccumulation.OvertimeHours;
                }
                // Paid-time-off items are matched by their exact description ("PTO", "Vacation",
                // "Sick Leave", "Holiday", "Other PTO"). Any other description is left alone.
                // Unlike the two branches above, these do not test Inactive; an inactive item is
                // still updated here but is skipped later by CalculateGrossWages.
                if (payrollemployeegrosspayitem.GrossPayItemPayType == "PaidTimeOff" && payrollemployeegrosspayitem.GrossPayItemDescription == "PTO")
                {
                    if (_timeslipAccumulation == null)
                        payrollemployeegrosspayitem.Quantity = 0;
                    else if (allocatetimeslips)
                        payrollemployeegrosspayitem.Quantity = _timeslipAccumulation.PTOHours;
                }
                if (payrollemployeegrosspayitem.GrossPayItemPayType == "PaidTimeOff" && payrollemployeegrosspayitem.GrossPayItemDescription == "Vacation")
                {
                    if (_timeslipAccumulation == null)
                        payrollemployeegrosspayitem.Quantity = 0;
                    else if (allocatetimeslips)
                        payrollemployeegrosspayitem.Quantity = _timeslipAccumulation.VacationHours;
                }
                if (payrollemployeegrosspayitem.GrossPayItemPayType == "PaidTimeOff" && payrollemployeegrosspayitem.GrossPayItemDescription == "Sick Leave")
                {
                    if (_timeslipAccumulation == null)
                        payrollemployeegrosspayitem.Quantity = 0;
                    else if (allocatetimeslips)
                        payrollemployeegrosspayitem.Quantity = _timeslipAccumulation.SickLeaveHours;
                }
                if (payrollemployeegrosspayitem.GrossPayItemPayType == "PaidTimeOff" && payrollemployeegrosspayitem.GrossPayItemDescription == "Holiday")
                {
                    if (_timeslipAccumulation == null)
                        payrollemployeegrosspayitem.Quantity = 0;
                    else if (allocatetimeslips)
                        payrollemployeegrosspayitem.Quantity = _timeslipAccumulation.HolidayHours;                   
                }
                if (payrollemployeegrosspayitem.GrossPayItemPayType == "PaidTimeOff" && payrollemployeegrosspayitem.GrossPayItemDescription == "Other PTO")
                {
                    if (_timeslipAccumulation == null)
                        payrollemployeegrosspayitem.Quantity = 0;
                    else if (allocatetimeslips)
                        payrollemployeegrosspayitem.Quantity = _timeslipAccumulation.OtherPTOHours;
                }
            }
        }
        /// <summary>
        /// Sets AmountPerPayPeriod on each selected, active adjustment, applies its maximum against
        /// the stored year-to-date amount, adds an "Adjustments" row, and sums the result into
        /// _dTOTALEMPLOYEEADJUSTMENTS. The tax loop later reads the AmountPerPayPeriod values
        /// written here.
        /// </summary>
        private void CalculatePayAdjustments()
        {
            decimal _dLTDAmount = 0;

            try
            {
                foreach (PayrollEmployeePayrollAdjustment payrollemployeepayrolladjustment in _payrollemployeeadjustments)
                {
                    // The skip test uses AdjustmentAmount, not AmountPerPayPeriod. An adjustment
                    // whose configured amount is zero gets no row, even if an earlier run left a
                    // per-period value on it.
                    if (payrollemployeepayrolladjustment.Inactive == false && payrollemployeepayrolladjustment.AdjustmentAmount != 0)
                    {
                        if ((_details == null) || (_details.ItemIsSelected("Adjustments", payrollemployeepayrolladjustment.PayAdjustmentID)))
                        {
                            _stubItem = _payrollstubitems.AddNew();
                            // An adjustment type other than these two keeps whatever
                            // AmountPerPayPeriod it already holds.
                            switch (payrollemployeepayrolladjustment.AdjustmentType)
                            {
                                case "FixedAmount":
                                    payrollemployeepayrolladjustment.AmountPerPayPeriod = Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AdjustmentAmount).ToString("#0.00"));
                                    break;
                                // AdjustmentAmount is a fraction of gross wages here. For example,
                                // 0.05 × 1,000.00 gross gives 50.00. This relies on
                                // CalculateGrossWages having run first.
                                case "PctGrossPay":
                                    payrollemployeepayrolladjustment.AmountPerPayPeriod = Convert.ToDecimal(Convert.ToDecimal((_dTOTALGROSSWAGES) * payrollemployeepayrolladjustment.AdjustmentAmount).ToString("#0.00"));
                                    break;
                            }

                            // Cleared for each adjustment, so the YTD figure on the row is zero
                            // unless a maximum applies.
                            _dLTDAmount = 0;
                            // The cap runs only when both a maximum and a per-period amount exist.
                            // Comparisons use absolute values, so deductions stored as negative
                            // numbers are capped the same way as positive amounts.
                            if (payrollemployeepayrolladjustment.MaxAmount != 0 && payrollemployeepayrolladjustment.AmountPerPayPeriod != 0)
                            {
                                _dLTDAmount = GetPayrollAdjustmentLTDYTDAmounts(payrollemployeepayrolladjustment.PayAdjustmentID);
                                // With no history and a single period's amount larger than the
                                // maximum, the period is cut to the maximum. For example, with a
                                // maximum of 500 and 600 computed, 500 is taken.
                                if (_dLTDAmount == 0 && (Math.Abs(payrollemployeepayrolladjustment.AmountPerPayPeriod) > Math.Abs(payrollemployeepayrolladjustment.MaxAmount)))
                                    payrollemployeepayrolladjustment.AmountPerPayPeriod = payrollemployeepayrolladjustment.MaxAmount;
                                else if (Math.Abs(_dLTDAmount) >= Math.Abs(payrollemployeepayrolladjustment.MaxAmount))
                                     payrollemployeepayrolladjustment.AmountPerPayPeriod = 0;
                                else if ((Math.Abs(_dLTDAmount) + Math.Abs(payrollemployeepayrolladjustment.AmountPerPayPeriod)) > Math.Abs(payrollemployeepayrolladjustment.MaxAmount))
                                    if (payrollemployeepayrolladjustment.MaxAmount < 0)
                                        payrollemployeepayrolladjustment.AmountPerPayPeriod = Math.Abs(_dLTDAmount) - Math.Abs(payrollemployeepayrolladjustment.MaxAmount);
                                    else
                                        payrollemployeepayrolladjustment.AmountPerPayPeriod = Math.Abs(payrollemployeepayrolladjustment.MaxAmount) - Math.Abs(_dLTDAmount);
                            }
                            _stubItem.Entity = "Employee";
                            _stubItem.SectionName = "Adjustments";
                            _stubItem.ItemID = payrollemployeepayrolladjustment.PayAdjustmentID;
                            _stubItem.ItemType = "PayrollAdjustment";
                            _stubItem.Type = payrollemployeepayrolladjustment.AdjustmentDescription;
                            _stubItem.Description = payrollemployeepayrolladjustment.AdjustmentDescription;
                            _stubItem.AmountCurrent = payrollemployeepayrolladjustment.AmountPerPayPeriod;
                            // YTD on the row is the stored amount plus this period. It stays just
                            // this period's amount when no maximum applied, because _dLTDAmount is
                            // still zero then.
                            _stubItem.AmountYTD = _dLTDAmount + payrollemployeepayrolladjustment.AmountPerPayPeriod;
                            _stubItem.HoursYTD = 0;
                            _stubItem.HoursCurrent = 0;
                            // Same sign rule as the gross pay rows: negative amounts become a
                            // positive credit.
                            if (payrollemployeepayrolladjustment.AmountPerPayPeriod < 0)
                                _stubItem.Credit = (payrollemployeepayrolladjustment.AmountPerPayPeriod) * -1;
                            else
                                _stubItem.Debit = payrollemployeepayrolladjustment.AmountPerPayPeriod;

                            _stubItem.GLAccountID = payrollemployeepayrolladjustment.GLAccountID;
                            _stubItem.GLAccountDesc = payrollemployeepayrolladjustment.AccountDisplayName;
                            _stubItem.ReferenceID = payrollemployeepayrolladjustment.ReferenceID;
                            _stubItem.ReferenceDesc = payrollemployeepayrolladjustment.ReferenceDescription;

                            // Summed with its sign, so deductions lower NetPay.
                            _dTOTALEMPLOYEEADJUSTMENTS += (payrollemployeepayrolladjustment.AmountPerPayPeriod);
                        }
                    }
                }
            }
            catch
            {
                // Adjustments already processed keep their rows and totals; the rest are skipped.
                _bCalculationFailed = true;
            }
        }
        /// <summary>
        /// Returns the YTD amount of the first stored detail with this ID and type "GrossPayItem",
        /// or 0 when there is no history or no match.
        /// </summary>
        private decimal GetGrossPayLTDYTDAmounts(int grosspayid)
        {
            if (_ytdAmounts == null || _ytdAmounts.Count == 0)
                return 0;

            foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
            {
                if (payrollpaymentdetail.ItemID == grosspayid && payrollpaymentdetail.ItemType == "GrossPayItem")
                    return payrollpaymentdetail.YTDAmount;
            }

            return 0;
        }
        /// <summary>
        /// Same first-match rule, for details typed "PayrollAdjustment". CalculatePayAdjustments
        /// uses it to apply maximums.
        /// </summary>
        private decimal GetPayrollAdjustmentLTDYTDAmounts(int payadjustmentid)
        {
            if (_ytdAmounts == null || _ytdAmounts.Count == 0)
                return 0;

            foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
            {
                if (payrollpaymentdetail.ItemID == payadjustmentid && payrollpaymentdetail.ItemType == "PayrollAdjustment")
                    return payrollpaymentdetail.YTDAmount;
            }

            return 0;
        }
        /// <summary>
        /// Finds the stored YTD amount for an employer cost. When peec is given, its
        /// PayAdjustmentID replaces the ID argument. Costs are stored with ItemType
        /// "PayrollAdjustment", the same type as employee adjustments, so the first detail with a
        /// matching ID decides.
        /// </summary>
        private decimal GetLTDYTDAmounts(PayrollEmployeeEmployerCost peec, int payadjustmentid)
        {
            int _areaid = payadjustmentid;

            if (_ytdAmounts == null || _ytdAmounts.Count == 0)
                return 0;

            if (peec != null)
                _areaid = peec.PayAdjustmentID;

            foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
            {
                if (payrollpaymentdetail.ItemID == _areaid && payrollpaymentdetail.ItemType == "PayrollAdjustment")
                {
                    // Both "YTD" and "LTD" return the stored YTDAmount. Any other MaxAmountType
                    // returns 0, which lets the cap logic treat the cost as having no history.
                    if (peec.MaxAmountType == "YTD")
                        return (payrollpaymentdetail.YTDAmount);
                    else if (peec.MaxAmountType == "LTD")
                        return (payrollpaymentdetail.YTDAmount);
                    else
                        return 0;
                }
            }

            return 0;
        }
        
        /// <summary>
        /// Computes every selected, active employee tax that has an exemption record. For each tax,
        /// it builds the taxable amount from gross wages, the allowance, pre-tax adjustments and
        /// secondary-withholding items. It then applies the table or a state-specific routine,
        /// rounding, additional withholding and the annual cap for flat-rate taxes. Taxes are
        /// stored negative and written both as a "Taxes" stub row and as explanation rows.
        /// </summary>
        private void CalculatePayrollIncomeTaxes()
        {
            decimal _dTax = 0;
            decimal _dTotTax = 0;
            decimal _dAnnualGrossWages = 0;
            decimal _dTaxableAmt = 0;
            decimal _dAllowance = 0;
            decimal _dPreTaxItems = 0;
            decimal _dYTDTax;
            decimal _dTaxMinimum;
            decimal _dSecondaryWithholding = 0;

            PayrollEmployeeExemption _payrollemployeeexemption = null;

            try
            {
                foreach (PayrollEmployeePayrollTax pePayTax in _payrollemployeepayrolltaxes)
                {
                    // Every working value is reset per tax so nothing leaks from the previous tax.
                    // _dAllowance is not reset, but every path below assigns it before use.
                    _dTax = 0;
                    _dTotTax = 0;
                    _dAnnualGrossWages = 0;
                    _dTaxableAmt = 0;
                    _dYTDTax = 0;
                    _dTaxMinimum = 0;
                    _dPreTaxItems = 0;
                    _payrollemployeeexemption = null;
                    _dSecondaryWithholding = 0;

                    // The multiple-jobs flag is passed only for tax IDs 1 and 2, and only for tax
                    // years at or after the year in the condition. Every other tax is looked up
                    // with false.
                    bool _bMultipleJobs = _payrollemployee.W4MultipleJobsOrSpouseWorks;
                    if (_TaxYear < 2021 || pePayTax.PayrollTaxID > 2)
                    {
                        _bMultipleJobs = false;
                    }

                    // Fetched before the Inactive check, so inactive taxes still cost a lookup.
                    PayrollTax _pt = PayrollTax.GetPayrollTax(pePayTax.PayrollTaxID, _TaxYear, _payrollemployee.CompanyID,_bMultipleJobs);

                    // Tax IDs 127, 128 and 129 read the employee's exemption record for tax ID 4
                    // instead of having their own.
                    if (_pt.Id == 127 || _pt.Id ==128 || _pt.Id == 129)
                    {
                        _payrollemployeeexemption = _payrollemployee.payrollEmployeeExemptions.FindByTaxID(4);
                    }
                    else
                    {
                        _payrollemployeeexemption = _payrollemployee.payrollEmployeeExemptions.FindByTaxID(_pt.Id);
                    }
                    
                    if (pePayTax.Inactive == false)
                    {
                        //Check to see if this employee taxID item is in the passed psDetails
                        if ((_details == null) || (_details.ItemIsSelected("Taxes", pePayTax.PayrollTaxID)))
                        {
                            //Check for Null Exemption ... if no Exemptions exists on employee record then it will be null
                            if (_payrollemployeeexemption != null)
                            {
                                //Add StubItem row for this processing
                                _stubItem = _payrollstubitems.AddNew();

                                //Check to see if this employee is exempt from tax                                
                                if (_payrollemployeeexemption.Exempt == false)
                                {
                                    //Determine Withholding Brackets and Exemption Allowances
                                    PayrollTaxTables _tables = _pt.payrollTaxTables;

                                    // Multiple-rate taxes work on annual figures. For example,
                                    // 1,000.00 per period × 26 periods = 26,000.00. The result is
                                    // divided back to a period amount later.
                                    if (_pt.MultipleRateType == true)
                                    {
                                        _dAnnualGrossWages = Convert.ToDecimal(Convert.ToDecimal((_dTOTALGROSSWAGES * Convert.ToDecimal(_payrollemployee.PayPeriodsPerYear))).ToString("#0.00"));
                                        _dAllowance = 0;
                                        // The default allowance applies to every ID not listed
                                        // here: NumberOfExemptions × ExemptionAmount, stored
                                        // negative. For example, 2 × 4,300 gives -8,600.00. The
                                        // listed IDs either have their own allowance routine below
                                        // or get no allowance.
                                        if ((_pt.Id != 8) & (_pt.Id != 9) & (_pt.Id != 33) & (_pt.Id != 34) & (_pt.Id != 35) &
                                            (_pt.Id != 41) & (_pt.Id != 40) & (_pt.Id != 39) & (_pt.Id != 42) & (_pt.Id != 43) &
                                            (_pt.Id != 51) & (_pt.Id != 52) & (_pt.Id != 53) &
                                            (_pt.Id != 60) & (_pt.Id != 61) & (_pt.Id != 62) & (_pt.Id != 63) &
                                            (_pt.Id != 66) & (_pt.Id != 67) & (_pt.Id != 68) &
                                            (_pt.Id != 111) & (_pt.Id != 109) & (_pt.Id != 110) & (_pt.Id != 108) &
                                            (_pt.Id != 124) & (_pt.Id != 125) & (_pt.Id != 130))
                                        {
                                            if (_payrollemployeeexemption.NumberOfExemptions > 0)
                                            {
                                                _dAllowance = Convert.ToDecimal(Convert.ToDecimal((_payrollemployeeexemption.NumberOfExemptions * _pt.ExemptionAmount) * -1).ToString("#0.00"));
                                            }
                                        }
                                        else if (_pt.Id == 33 | _pt.Id == 34 | _pt.Id == 35)
                                        {
                                            // North Carolina, California, Missouri and Colorado
                                            // each build the allowance in their own helper.
                                            // Missouri's allowance also folds in the annual
                                            // federal withholding.
                                            _dAllowance = CalculateNorthCarolinaAllowance(_payrollemployeeexemption, _pt, _dAnnualGrossWages);
                                        }
                                         else if (_pt.Id == 51 | _pt.Id == 52 | _pt.Id == 53)
                                        {
                                            _dAllowance = CalculateCaliforniaAllowance(_payrollemployeeexemption, _pt, _dAnnualGrossWages);
                                        }
                                        else if (_pt.Id == 60 | _pt.Id == 61 | _pt.Id == 62 | _pt.Id == 63)
                                        {
                                            _dAllowance = CalculateMissouriAllowance(_payrollemployeeexemption, _pt, _dAnnualFederalWH);
                                        }
                                        else if (_pt.Id == 67 | _pt.Id == 68)
                                        {
                                            _dAllowance = CalculateColoradoAllowance(_payrollemployeeexemption, _pt);
                                        }
                                        else if (_pt.Id == 111 | _pt.Id == 109 | _pt.Id == 110 | _pt.Id == 108)
                                        {
                                            // For the Oregon IDs, DependentCredit ×
                                            // NumberOfExemptions is kept as a negative credit. It
                                            // is added to the annual tax after the table step, not
                                            // subtracted from wages.
                                            _dAllowance = Convert.ToDecimal(Convert.ToDecimal((_payrollemployeeexemption.NumberOfExemptions * _pt.DependentCredit) * -1).ToString("#0.00"));
                                        }
                                        else if (_pt.Id == 124 | _pt.Id == 125)
                                        {
                                            // For IDs 124 and 125, a flat exemption always
                                            // applies. A dependent credit for each exemption is
                                            // added on top when there are any.
                                            _dAllowance = Convert.ToDecimal(Convert.ToDecimal(_pt.ExemptionAmount * -1).ToString("#0.00"));
                                            if (_payrollemployeeexemption.NumberOfExemptions > 0)
                                            {
                                                _dAllowance += Convert.ToDecimal(Convert.ToDecimal((_payrollemployeeexemption.NumberOfExemptions * _pt.DependentCredit) * -1).ToString("#0.00"));
                                            }
                                        }
                                        else if (_pt.Id == 130)
                                        {
                                            _dAllowance = CalculateSouthCarolinaAllowance(_payrollemployeeexemption, _pt, _dAnnualGrossWages);
                                        }
                                    }
                                    else
                                    {
                                        // Flat-rate taxes work on the period's gross wages, with
                                        // no allowance.
                                        _dAnnualGrossWages = _dTOTALGROSSWAGES;
                                        _dAllowance = 0;
                                    }
                                    
                                    //Calculate Pre-tax Items
                                    //Calculate the Gross Pay Items that are subject to Withholding Calc
                                    foreach (PayrollEmployeeGrossPayItem payrollemployeegrosspayitem in _payrollemployee.payrollEmployeeGrossPayItems)
                                    {
                                        // Gross pay items flagged for secondary withholding are
                                        // taken out of this tax's base, as negative amounts. This
                                        // only happens when the exemption record carries a
                                        // secondary percentage.
                                        if (payrollemployeegrosspayitem.Inactive == false)
                                        {
                                            if (payrollemployeegrosspayitem.AmountPerPayPeriod != 0 || payrollemployeegrosspayitem.Quantity != 0)
                                            {
                                                //Check to see if this employee gross pay item is in the passed psDetails
                                                if ((_details == null) || (_details.ItemIsSelected("Gross Pay Items", payrollemployeegrosspayitem.GrossPayItemID)))
                                                {
                                                    if (payrollemployeegrosspayitem.GrossPayItemSecondaryWithholding && _payrollemployeeexemption.SecondaryWithholdingPercentage != 0)
                                                    {
                                                        _dSecondaryWithholding += Convert.ToDecimal(Convert.ToDecimal(payrollemployeegrosspayitem.AmountPerPayPeriod * -1).ToString("#0.00"));
                                                        WritePaymentDetailItemSubToSecWH(_pt.Description, payrollemployeegrosspayitem.GrossPayItemDescription, Convert.ToDecimal(Convert.ToDecimal(payrollemployeegrosspayitem.AmountPerPayPeriod * -1).ToString("#0.00")));
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //Calculate The Pre-tax Payroll Adjustments
                                    foreach (PayrollEmployeePayrollAdjustment payrollemployeepayrolladjustment in _payrollemployeeadjustments)
                                    {
                                        // Pre-tax adjustments are included only when they are
                                        // linked to this tax through PayrollAdjustmentTaxes, and
                                        // they keep their own sign. Unlinked adjustments flagged
                                        // for secondary withholding are included with their sign
                                        // reversed.
                                        if (payrollemployeepayrolladjustment.Inactive == false && payrollemployeepayrolladjustment.AmountPerPayPeriod != 0)
                                        {
                                            //Check to see if this employee gross pay item is in the passed psDetails
                                            if ((_details == null) || (_details.ItemIsSelected("Adjustments", payrollemployeepayrolladjustment.PayAdjustmentID)))
                                            {
                                                //Here we have to Apply all pretax Adj from the employee 
                                                PayrollAdjustment _payrolladjustment = PayrollAdjustment.GetPayrollAdjustment(payrollemployeepayrolladjustment.PayAdjustmentID, _payrollemployee.CompanyID);
                                                PayrollAdjustmentTaxes _adjustmentTaxes = _payrolladjustment.PayrollAdjustmentTaxes;
                                                // This fetches the adjustment definition again for
                                                // every tax, so each extra tax repeats the lookup
                                                // per adjustment.
                                                PayrollAdjustmentTax _adjustmentTax = _adjustmentTaxes.FindByTaxID(_pt.Id);

                                                //Only Include the Adjustment if it relates to this tax item
                                                if (_adjustmentTax != null)
                                                {
                                                    _dPreTaxItems += Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod).ToString("#0.00"));
                                                    WritePaymentDetailPreTax(_pt.Description, payrollemployeepayrolladjustment.AdjustmentDescription, Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod).ToString("#0.00")));
                                                }
                                                else if (_payrolladjustment.SecondaryWithholding == true)
                                                {
                                                    _dPreTaxItems += Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod * -1).ToString("#0.00"));
                                                    WritePaymentDetailItemSubToSecWH(_pt.Description, payrollemployeepayrolladjustment.AdjustmentDescription, Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod * -1).ToString("#0.00")));
                                                }
                                            }
                                        }
                                    }

                                    // Pre-tax and secondary-withholding sums are annualized for
                                    // multiple-rate taxes so they match the annual gross. For
                                    // example, -100.00 × 26 = -2,600.00.
                                    if (_pt.MultipleRateType == true)
                                    {
                                        _dPreTaxItems = Convert.ToDecimal(Convert.ToDecimal(_dPreTaxItems * Convert.ToDecimal(_payrollemployee.PayPeriodsPerYear)).ToString("#0.00"));
                                        _dSecondaryWithholding = Convert.ToDecimal(Convert.ToDecimal(_dSecondaryWithholding * Convert.ToDecimal(_payrollemployee.PayPeriodsPerYear)).ToString("#0.00"));
                                    }
                                    else
                                    {
                                        _dPreTaxItems = Convert.ToDecimal(Convert.ToDecimal(_dPreTaxItems).ToString("#0.00"));
                                        _dSecondaryWithholding = Convert.ToDecimal(Convert.ToDecimal(_dSecondaryWithholding).ToString("#0.00"));
                                    }
                                    switch (_pt.Id)
                                    {
                                        case 66:
                                            // Tax 66 subtracts the annual federal withholding and
                                            // then adds the negative standard deduction. For
                                            // example, 52,000 - 2,600 pre-tax - 4,000 federal -
                                            // 2,000 deduction = 43,400.
                                            _dTaxableAmt = _dAnnualGrossWages + _dPreTaxItems - _dAnnualFederalWH;

                                            _dTaxableAmt += CalculateIowaStandardDeduction(_payrollemployeeexemption, _pt);
                                            break;
                                        //Oregon
                                        case 108:
                                        case 109:
                                        case 110:
                                        case 111:
                                            // When all annual wages are covered by secondary
                                            // withholding, nothing is taxable. Otherwise taxable =
                                            // annual gross - capped federal withholding -
                                            // ExemptionAmount. The allowance is not subtracted
                                            // here.
                                            if (_dAnnualGrossWages == Math.Abs(_dSecondaryWithholding))
                                            {
                                                _dTaxableAmt = 0;
                                            }
                                            else
                                            {
                                                _dTaxableAmt = _dAnnualGrossWages - MaximumFederalTaxWithheld(_dAnnualFederalWH, _pt, _dAnnualGrossWages, _payrollemployee.W4FilingStatus, _payrollemployeeexemption.NumberOfExemptions) - _pt.ExemptionAmount;
                                            }
                                            break;
                                        case 127:
                                        case 128:
                                        case 129:
                                            // For IDs 127 to 129, the row at amount 0 holds a wage
                                            // threshold, and only the part of this period plus YTD
                                            // gross above it is taxable. For example, with a
                                            // threshold of 200,000, YTD 195,000 and 10,000 now,
                                            // the total is 205,000 and 5,000 is taxable. If YTD is
                                            // already above the threshold, the whole 10,000 stays
                                            // taxable.
                                            _dTaxableAmt = _dAnnualGrossWages + _dAllowance + _dPreTaxItems + _dSecondaryWithholding;
                                            decimal _dYTDGross = GetGrossPayYTDAmount();

                                            PayrollTaxTable _co = _tables.FindByAmount(0);
                                            decimal temp_TaxableAmt = _dTaxableAmt + _dYTDGross;
                                            if (temp_TaxableAmt <= _co.TaxAmount)
                                            {
                                                _dTaxableAmt = 0;
                                            }
                                            else if (_dYTDGross < _co.TaxAmount)
                                            {
                                                _dTaxableAmt = temp_TaxableAmt - _co.TaxAmount;
                                            } 
                                            break;
                                        default:
                                            // The default case is gross + allowance + pre-tax
                                            // items + secondary items. The allowance and both item
                                            // sums are negative when they reduce the base.
                                            _dTaxableAmt = _dAnnualGrossWages + _dAllowance + _dPreTaxItems + _dSecondaryWithholding;
                                            break;
                                    }
                                                                                                        
                                    // A zero or negative base still writes the explanation rows.
                                    // It then forces the taxable amount to zero, so no tax row is
                                    // written and _dTax stays 0.
                                    if (_dTaxableAmt <= 0)
                                    {
                                        if (_pt.Id == 127 || _pt.Id == 128 || _pt.Id == 129)
                                        {
                                            _stubItem.TaxBase = WritePaymentDetailTaxbase(_pt.Description, 0, _dAllowance, _dPreTaxItems, _payrollemployee.PayPeriodsPerYear, _pt.MultipleRateType, _dSecondaryWithholding);
                                        }
                                        else
                                        {
                                            _stubItem.TaxBase = WritePaymentDetailTaxbase(_pt.Description, _dAnnualGrossWages, 0, _dPreTaxItems, _payrollemployee.PayPeriodsPerYear, _pt.MultipleRateType, _dSecondaryWithholding);
                                        }
                                        _dTaxableAmt = 0;
                                    }
                                    // For IDs 127 to 129, the tax base shown is the amount over
                                    // the threshold. For every other tax, it is built from gross
                                    // wages.
                                    if (_dTaxableAmt != 0)
                                    {
                                        //writepaymentdetail Taxbase
                                        if (_pt.Id == 127 || _pt.Id == 128 || _pt.Id == 129)
                                        {
                                            _stubItem.TaxBase = WritePaymentDetailTaxbase(_pt.Description, _dTaxableAmt, _dAllowance, _dPreTaxItems, _payrollemployee.PayPeriodsPerYear, _pt.MultipleRateType, _dSecondaryWithholding);
                                        }
                                        else
                                        {
                                            _stubItem.TaxBase = WritePaymentDetailTaxbase(_pt.Description, _dAnnualGrossWages, _dAllowance, _dPreTaxItems, _payrollemployee.PayPeriodsPerYear, _pt.MultipleRateType, _dSecondaryWithholding);
                                        }

                                        //Get the PayrolTaxTable:  
                                        PayrollTaxTable _table = null;
                                        // Multiple-rate taxes look up the bracket row by annual
                                        // taxable amount. Flat taxes use the single row found at
                                        // amount 0.
                                        if (_pt.MultipleRateType == true)
                                        {
                                            // These IDs get no row here because their routines
                                            // read the tax's table rows themselves.
                                            if (_pt.Id == 8 | _pt.Id == 9 | _pt.Id == 42 | _pt.Id == 41 | _pt.Id == 40 | _pt.Id == 39 | _pt.Id == 43)
                                            {
                                                _table = null;
                                            }
                                            else
                                            {
                                                _table = _tables.FindByAmount(_dTaxableAmt);
                                            }
                                        }
                                        else
                                            _table = _tables.FindByAmount(0);

                                        //Calculate Withholding Amount
                                        if (_pt.MultipleRateType == true)
                                        {
                                            switch (_pt.Id)
                                            {
                                                //California non-resident
                                                case 51:
                                                case 52:
                                                case 53:
                                                    // California returns a per-period figure and may
                                                    // return 0 under its low-income exemption.
                                                    _dTax = CalculateCaliforniaStateWH(_dAnnualGrossWages, _payrollemployeeexemption,_table, _pt, _dTaxableAmt, _payrollemployee.PayPeriodsPerYear);
                                                    break;
                                                //Louisiana uses a combination of the percentages/ranges of the tables and the number of exemptions/dependents
                                                case 8:
                                                case 9:
                                                    // Louisiana already returns a per-period amount, so
                                                    // it is not divided again here.
                                                    _dTax = CalculateLouisianaStateWH(_payrollemployeeexemption, _pt, _dTaxableAmt, _payrollemployee.PayPeriodsPerYear);
                                                    break;
                                                case 38:
                                                    // Arkansas adds its negative personal credits to the
                                                    // annual bracket tax before dividing by pay periods.
                                                    _dTax = _table.TaxAmount + (_dTaxableAmt - _table.OfExcessOver) * _table.TaxPercentage;
                                                    _dTax += CalculateArkansasPersonalTaxCredits(_payrollemployeeexemption, _pt);
                                                    _dTax = Convert.ToDecimal(Convert.ToDecimal(_dTax / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
                                                    break;
                                                case 39:
                                                case 40:
                                                case 41:
                                                case 42:
                                                    // The Alabama and Virginia routines return annual
                                                    // tax, which is divided by pay periods and rounded
                                                    // to cents here.
                                                    _dTax = Convert.ToDecimal(Convert.ToDecimal(CalculateAlabamaStateTax(_dTaxableAmt, _pt, _dAnnualFederalWH, _payrollemployeeexemption) / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
                                                    break;
                                                case 43:
                                                    _dTax = Convert.ToDecimal(Convert.ToDecimal(CalculateVirginiaStateTax(_dTaxableAmt, _pt, _payrollemployeeexemption) / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
                                                    break;
                                                case 1:
                                                case 2:
                                                    // Federal withholding is kept as an annual figure
                                                    // for the state taxes that subtract it. For example,
                                                    // with a row TaxAmount of 4,000, OfExcessOver
                                                    // 40,000, a rate of 0.22 and taxable 52,000: 4,000 +
                                                    // 12,000 × 0.22 = 6,640.00 a year.
                                                    _dAnnualFederalWH = Convert.ToDecimal(Convert.ToDecimal(_table.TaxAmount + (_dTaxableAmt - _table.OfExcessOver) * _table.TaxPercentage).ToString("#0.00")); //Federal Is ANNUAL
                                                    _dAnnualFederalWH = decimal.Round(_dAnnualFederalWH,2);
                                                    // decimal.Round rounds half to even. Continuing the
                                                    // example, 6,640.00 / 26 = 255.38 per period.
                                                    _dTax = decimal.Round((_dAnnualFederalWH / _payrollemployee.PayPeriodsPerYear),2);
                                                    // Tax ID 1 records the status "Single" and ID 2
                                                    // records "Married".
                                                    if (_pt.Id == 1)
                                                        _dFederalFilingStatus = "Single";
                                                    else
                                                        _dFederalFilingStatus = "Married";
                                                    break;
                                                case 66:
                                                    // Tax 66 adds its negative personal credits to the
                                                    // annual bracket tax before dividing by pay periods.
                                                    _dTax = _table.TaxAmount + (_dTaxableAmt - _table.OfExcessOver) * _table.TaxPercentage;
                                                    _dTax += CalculateIowaPersonalTaxCredits(_payrollemployeeexemption, _pt);
                                                    _dTax = Convert.ToDecimal(Convert.ToDecimal(_dTax / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
                                                    break;
                                                //Oregon
                                                case 108:
                                                case 109:
                                                case 110:
                                                case 111:
                                                    // Oregon re-selects the tax by filing status,
                                                    // dependents and wages. From here on, _pt, _tables
                                                    // and _table refer to the re-selected tax, and its
                                                    // description, rounding flag and table appear in the
                                                    // rows written below.
                                                    int _iOregonFilingStatus = OregonFilingStatus(_dAnnualGrossWages, _payrollemployee.W4FilingStatus, _payrollemployeeexemption.NumberOfExemptions);
                                                    _pt = PayrollTax.GetPayrollTax(_iOregonFilingStatus, _TaxYear, _payrollemployee.CompanyID, false);
                                                    _tables = _pt.payrollTaxTables;
                                                    _table = _tables.FindByAmount(_dTaxableAmt);
                                                    _dTax = (_table.TaxAmount + (_dTaxableAmt - _table.OfExcessOver) * _table.TaxPercentage);
                                                    // _dAllowance is the negative dependent credit
                                                    // computed earlier, taken off the annual tax.
                                                    _dTax += _dAllowance;
                                                    _dTax = Convert.ToDecimal(Convert.ToDecimal(_dTax / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
                                                    // A negative result from a positive base is clamped
                                                    // to zero, so the credit cannot turn into a refund.
                                                    if (_dTax < 0 & _dTaxableAmt > 0)
                                                    {
                                                        _dTax = 0;
                                                    }
                                                    break;
                                                default:
                                                    // Generic bracket formula, with a worked example: a
                                                    // row TaxAmount of 1,000, OfExcessOver 20,000, a
                                                    // rate of 0.05 and annual taxable 26,000 give 1,000
                                                    // + 6,000 × 0.05 = 1,300, and 1,300 / 26 = 50.00.
                                                    _dTax = Convert.ToDecimal(Convert.ToDecimal((_table.TaxAmount + (_dTaxableAmt - _table.OfExcessOver) * _table.TaxPercentage) / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
                                                    break;
                                            }
                                        }
                                        else
                                            _dTax = Convert.ToDecimal(Convert.ToDecimal(_dTaxableAmt * _table.TaxPercentage).ToString("#0.00"));

                                        // When a tax rounds to the nearest dollar, this happens
                                        // after the table step and before the additional
                                        // withholding is added.
                                        _dTax = PayrollTaxRounding(_dTax, _pt.RoundToNearestDollar);

                                        // The explanation row gets the positive computed tax.
                                        // WritePaymentDetailTax flips the sign.
                                        WritePaymentDetailTax(_pt, _dTax, _dTaxableAmt, _table, _payrollemployee.PayPeriodsPerYear);
                                    }

                                    //Calculate Additional Amount Withheld

                                    if (_payrollemployeeexemption.AdditionalAmountWithheld != 0 & _payrollemployeeexemption.Exempt == false)
                                    {
                                        // The employee's extra withholding is added even when the
                                        // taxable amount was zero, as long as the record is not
                                        // exempt. For example, 255.38 + 20.00 = 275.38.
                                        _dTax = _dTax + _payrollemployeeexemption.AdditionalAmountWithheld;
                                        if (_pt.Id == 2 | _pt.Id == 1)
                                        {
                                            // Federal annual withholding is then recomputed from
                                            // the period amount. Continuing the example, 275.38 ×
                                            // 26 = 7,159.88.
                                            _dAnnualFederalWH = _dTax * _payrollemployee.PayPeriodsPerYear;
                                        }
                                        WritePaymentDetailAddtAmtWH(_pt.Description, _payrollemployeeexemption.AdditionalAmountWithheld);
                                    }

                                    // Flat-rate taxes other than 127 to 129 stop at an annual tax
                                    // maximum held in the amount-0 row. The tax base is recomputed
                                    // as tax / rate whenever the cap changes the tax.
                                    if (_pt.MultipleRateType == false && _pt.Id != 127 && _pt.Id != 128 && _pt.Id != 129)
                                    {
                                        PayrollTaxTable _table = _tables.FindByAmount(0);
                                        _dTaxMinimum = _table.TaxAmount; //dAmount Of Tax To Reach Max Of ST

                                        // The stored YTD tax is made positive, so the comparisons
                                        // below work on positive amounts.
                                        _dYTDTax = GetPayrollTaxYTDAmount(pePayTax.PayrollTaxID);
                                        // The cases run like this, for a cap of 100 at a rate of
                                        // 0.05. With no history and 120 computed, 100 is taken
                                        // with base 2,000. With YTD 100 or more, nothing is taken.
                                        // With YTD 90 and 20 computed, 10 is taken with base 200.
                                        // Otherwise the full tax is taken with the whole taxable
                                        // amount as base.
                                        if (_dYTDTax == 0 && _dTax >= _dTaxMinimum)
                                        {
                                            _dTax = _dTaxMinimum;
                                            _stubItem.TaxBase = _dTax / _table.TaxPercentage;
                                        }
                                        else if (_dYTDTax >= _dTaxMinimum)
                                        {
                                            _dTax = 0;
                                            _stubItem.TaxBase = 0;
                                        }
                                        else if (_dYTDTax + _dTax > _dTaxMinimum)
                                        {
                                            _dTax = _dTaxMinimum - _dYTDTax;
                                            if (_dTax < 0)
                                            {
                                                _dTax = 0;
                                                _stubItem.TaxBase = 0;
                                            }
                                            else
                                            {
                                                _stubItem.TaxBase = _dTax / _table.TaxPercentage;
                                            }
                                        }
                                        else
                                        {
                                            _stubItem.TaxBase = _dTaxableAmt;
                                        }
                                    }
                                    // From here on, taxes are negative, matching the sign
                                    // convention of NetPay.
                                    _dTax = Convert.ToDecimal(Convert.ToDecimal(_dTax * -1).ToString("#0.00"));
                                    _dTotTax += _dTax;
                                    _dTOTALEMPLOYEEPAYROLLTAXES += _dTax;

                                    WritePaymentDetailTaxSubtotal(_pt.Description, _dTax);

                                    PayrollEmployeeGrossPayItem _peGrossPayItem;
                                    decimal dGrossPayItemSecondaryWH = 0;
                                    // Secondary withholding is an extra tax of AmountPerPayPeriod
                                    // × the exemption's percentage on each flagged gross pay item.
                                    // It is added after the subtotal row and included in this
                                    // tax's total.
                                    if (_payrollemployeeexemption.SecondaryWithholdingPercentage != 0)
                                    {
                                        decimal _dSecondaryWithholdingPct = _payrollemployeeexemption.SecondaryWithholdingPercentage;
                                        for (int i = 0; i < _payrollemployee.payrollEmployeeGrossPayItems.Count; i++)
                                        {
                                            _peGrossPayItem = _payrollemployee.payrollEmployeeGrossPayItems[i];
                                            if (_peGrossPayItem.Inactive == false)
                                            {
                                                if (_peGrossPayItem.AmountPerPayPeriod != 0)
                                                {
                                                    //Check to see if this employee gross pay item is in the passed psDetails
                                                    if ((_details == null) || (_details.ItemIsSelected("Gross Pay Items", _peGrossPayItem.GrossPayItemID)))
                                                    {
                                                        
                                                        if (_peGrossPayItem.GrossPayItemSecondaryWithholding == true)
                                                        {
                                                            //here we multiple the Amt at the employee exemption level to determine the additional withheld
                                                            dGrossPayItemSecondaryWH = Convert.ToDecimal(Convert.ToDecimal((_peGrossPayItem.AmountPerPayPeriod * _dSecondaryWithholdingPct) * -1).ToString("#0.00"));
                                                            // Stored negative. For example, 500.00 × 0.10 gives
                                                            // -50.00.
                                                            _dTotTax += dGrossPayItemSecondaryWH;
                                                            _dTOTALEMPLOYEEPAYROLLTAXES += dGrossPayItemSecondaryWH;
                                                            //For Secondary Withholding, we take the amount of the additional withholding and add it
                                                            //to the federal tax to get the total federalWH which matches the numbers on the fed 941
                                                            if (_pt.Id == 2 | _pt.Id == 1)
                                                            {
                                                                // Subtracting a negative amount raises the annual
                                                                // federal figure. Continuing the example, -50.00 ×
                                                                // 26 adds 1,300.00.
                                                                _dAnnualFederalWH -= (dGrossPayItemSecondaryWH * _payrollemployee.PayPeriodsPerYear);
                                                            }

                                                            WritePaymentDetailSecWH(_pt.Description, _peGrossPayItem.GrossPayItemDescription, dGrossPayItemSecondaryWH, _dSecondaryWithholdingPct, _peGrossPayItem.AmountPerPayPeriod);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //Add up the preTaxItems to make sure if the Gross is 0, that we have the right taxable amount
                                    foreach (PayrollEmployeePayrollAdjustment payrollemployeepayrolladjustment in _payrollemployeeadjustments)
                                    {
                                        // For an exempt employee, only the linked pre-tax
                                        // adjustments are gathered, so the tax base row still
                                        // shows the right figure. The tax itself stays 0.
                                        if (payrollemployeepayrolladjustment.Inactive == false && payrollemployeepayrolladjustment.AmountPerPayPeriod != 0)
                                        {
                                            //Check to see if this employee gross pay item is in the passed psDetails
                                            if ((_details == null) || (_details.ItemIsSelected("Adjustments", payrollemployeepayrolladjustment.PayAdjustmentID)))
                                            {
                                                //Here we have to Apply all pretax Adj from the employee 
                                                PayrollAdjustment _payrolladjustment = PayrollAdjustment.GetPayrollAdjustment(payrollemployeepayrolladjustment.PayAdjustmentID, _payrollemployee.CompanyID);
                                                PayrollAdjustmentTaxes _adjustmentTaxes = _payrolladjustment.PayrollAdjustmentTaxes;
                                                PayrollAdjustmentTax _adjustmentTax = _adjustmentTaxes.FindByTaxID(_pt.Id);

                                                //Only Include the Adjustment if it relates to this tax item
                                                if (_adjustmentTax != null)
                                                {
                                                    _dPreTaxItems += Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod).ToString("#0.00"));
                                                    WritePaymentDetailPreTax(_pt.Description, payrollemployeepayrolladjustment.AdjustmentDescription, Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod).ToString("#0.00")));
                                                }
                                            }
                                        }
                                    }

                                    // Called with per-period gross and a false multiple-rate flag,
                                    // so nothing is divided by pay periods here.
                                    // _dSecondaryWithholding is still 0 on this path.
                                    _stubItem.TaxBase = WritePaymentDetailTaxbase(_pt.Description, _dTOTALGROSSWAGES, 0, _dPreTaxItems, _payrollemployee.PayPeriodsPerYear, false, _dSecondaryWithholding);
                                }

                                // Written back to the employee's tax item, where it includes any
                                // secondary withholding.
                                pePayTax.AmountPerPayPeriod = _dTotTax;
                                _stubItem.Entity = "Employee";
                                _stubItem.SectionName = "Taxes";
                                _stubItem.ItemType = "PayrollTax";
                                _stubItem.Type = pePayTax.TaxDescription;
                                _stubItem.ItemID = pePayTax.PayrollTaxID;
                                _stubItem.Description = pePayTax.TaxDescription;
                                _stubItem.AmountCurrent = _dTotTax;
                                // _dYTDTax is positive and set only on the capped flat-rate path.
                                // For example, YTD 90 and -10 now give -100; for other taxes this
                                // is just the current amount.
                                _stubItem.AmountYTD = (_dYTDTax * -1) + _dTotTax;
                                // Taxes are negative, so they normally land as a credit of their
                                // absolute value.
                                if (pePayTax.AmountPerPayPeriod < 0)
                                    _stubItem.Credit = pePayTax.AmountPerPayPeriod * -1;
                                else
                                    _stubItem.Debit = pePayTax.AmountPerPayPeriod;
                                _stubItem.GLAccountID = pePayTax.GLAccountID;
                                _stubItem.GLAccountDesc = pePayTax.AccountDisplayName;
                                _stubItem.ReferenceID = pePayTax.ReferenceID;
                                _stubItem.ReferenceDesc = pePayTax.ReferenceDescription;

                                WritePaymentDetailTotalWithholding(_pt.Description, _dTotTax);
                            }
                        }
                    }
                }
            }
            catch(Exception x)
            {
                // Taxes already processed keep their rows and totals. The remaining taxes are
                // skipped and the message is written to the console.
                _dTax = 0;
                _dTotTax = 0;
                Console.WriteLine(x.Message);
                _bCalculationFailed = true;
            }
        }
        /// <summary>
        /// Math.Round with one argument rounds half to even, so 12.50 becomes 12 and 13.50 becomes
        /// 14.
        /// </summary>
        private decimal PayrollTaxRounding(decimal _dTax, bool bRoundToNearestDollar)
        {
            if (bRoundToNearestDollar)
            {
                _dTax = Math.Round(_dTax);
            }
            return _dTax;
        }
        /// <summary>
        /// Adds the single Net Pay row from the totals gathered so far. It must run after taxes and
        /// adjustments, because NetPay reads their totals.
        /// </summary>
        private void CalculateNetPay()
        {
            _stubItem = _payrollstubitems.AddNew();
            _stubItem.Entity = "Employee";
            _stubItem.SectionName = "Net Pay";
            _stubItem.ItemID = 0;
            _stubItem.ItemType = "Net Pay";
            _stubItem.Type = "Net Pay";
            _stubItem.Description = "Net Pay";
            _stubItem.HoursCurrent = 0;
            _stubItem.AmountCurrent = NetPay;
            _stubItem.HoursYTD = 0;
            _stubItem.AmountYTD = 0;
            _stubItem.ReferenceID = _payrollemployee.PartyId;
            // EmployeeName holds the ReferenceDescription of the last gross pay item that
            // CalculateGrossWages processed.
            _stubItem.ReferenceDesc = _payrollemployee.EmployeeName;
            // A positive net pay is credited to the employee's payment account. A negative net pay
            // is posted as a debit of its absolute value.
            if (NetPay >= 0)
                _stubItem.Credit = NetPay;
            else
                _stubItem.Debit = NetPay * -1;
            _stubItem.GLAccountID = _payrollemployee.PaymentAccountID;
            _stubItem.GLAccountDesc = _payrollemployee.AccountDisplayName;
        }
        /// <summary>
        /// Computes each selected, active employer tax from gross wages. It posts the result as two
        /// mirrored "Employer Taxes" rows, so each tax balances between its debit and credit
        /// accounts. Employer taxes are positive and do not touch NetPay.
        /// </summary>
        private void CalculateEmployerTaxes()
        {
            decimal _dTax = 0;
            decimal _dTaxableAmt = 0;
            decimal _dAllowance = 0;

            try
            {
                //Calculate the Payroll Employer Taxes
                foreach (PayrollEmployeeEmployerTax payrollemployeeemployertax in _payrollemployeeemployertaxes)
                {
                    if (payrollemployeeemployertax.Inactive == false)
                    {
                        //Check to see if this employee taxID item is in the passed psDetails
                        if ((_details == null) || (_details.ItemIsSelected("Employer Taxes", payrollemployeeemployertax.PayrollTaxID)))
                        {
                            PayrollEmployeeExemption _payrollemployeeexemption = null;
                            
                            // Employer taxes are always looked up without the multiple-jobs flag.
                            PayrollTax _pt = PayrollTax.GetPayrollTax(payrollemployeeemployertax.PayrollTaxID, _TaxYear, _payrollemployee.CompanyID, false);

                            PayrollTaxTables _tables = _pt.payrollTaxTables;

                            if (_pt.MultipleRateType == true)
                            {
                                // Annualized the same way as employee taxes. For example, 1,000.00
                                // × 26 = 26,000.00.
                                _dTaxableAmt = Convert.ToDecimal(Convert.ToDecimal((_dTOTALGROSSWAGES * Convert.ToDecimal(_payrollemployee.PayPeriodsPerYear))).ToString("#0.00"));
                                _dAllowance = 0;

                                // The exemption record is only looked up for multiple-rate taxes.
                                // For flat taxes it stays null, so the secondary-withholding test
                                // on gross pay items below never passes.
                                _payrollemployeeexemption = _payrollemployee.payrollEmployeeExemptions.FindByTaxID(_pt.Id);

                                //here its always a negative value since we then add it to taxable amount
                                if (_payrollemployeeexemption != null && _payrollemployeeexemption.NumberOfExemptions > 0)
                                    _dAllowance = Convert.ToDecimal(Convert.ToDecimal((_payrollemployeeexemption.NumberOfExemptions * _pt.ExemptionAmount) * -1).ToString("#0.00"));
                            }
                            else
                            {
                                _dTaxableAmt = _dTOTALGROSSWAGES;
                                _dAllowance = 0;
                            }

                            //Calculate Pre-tax Items
                            decimal _dPreTaxItems = 0;

                            //Calculate the Gross Pay Items that are subject to Withholding Calc
                            foreach (PayrollEmployeeGrossPayItem payrollemployeegrosspayitem in _payrollemployee.payrollEmployeeGrossPayItems)
                            {
                                if (payrollemployeegrosspayitem.Inactive == false)
                                {
                                    //Check to see if this employee gross pay item is in the passed psDetails
                                    if ((_details == null) || (_details.ItemIsSelected("Gross Pay Items", payrollemployeegrosspayitem.GrossPayItemID)))
                                    {
                                        if (payrollemployeegrosspayitem.GrossPayItemSecondaryWithholding && _payrollemployeeexemption != null && _payrollemployeeexemption.SecondaryWithholdingPercentage != 0)
                                        {
                                            _dPreTaxItems += Convert.ToDecimal(Convert.ToDecimal(payrollemployeegrosspayitem.AmountPerPayPeriod * -1).ToString("#0.00"));
                                        }
                                    }
                                }
                            }

                            //Calculate The Pre-tax Payroll Adjustments
                            foreach (PayrollEmployeePayrollAdjustment payrollemployeepayrolladjustment in _payrollemployeeadjustments)
                            {
                                // Unlike the employee loop, this has no zero check, but a zero
                                // per-period amount adds nothing to the sum.
                                if (payrollemployeepayrolladjustment.Inactive == false)
                                {
                                    //Check to see if this employee gross pay item is in the passed psDetails
                                    if ((_details == null) || (_details.ItemIsSelected("Adjustments", payrollemployeepayrolladjustment.PayAdjustmentID)))
                                    {
                                        //Here we have to Apply all pretax Adj from the employee 
                                        PayrollAdjustment _payrolladjustment = PayrollAdjustment.GetPayrollAdjustment(payrollemployeepayrolladjustment.PayAdjustmentID, _payrollemployee.CompanyID);
                                        PayrollAdjustmentTaxes _adjustmentTaxes = _payrolladjustment.PayrollAdjustmentTaxes;
                                        PayrollAdjustmentTax _adjustmentTax = _adjustmentTaxes.FindByTaxID(_pt.Id);

                                        //Only Include the Adjustment if it relates to this tax item
                                        if (_adjustmentTax != null)
                                        {
                                            _dPreTaxItems += Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod).ToString("#0.00"));                                            
                                        }
                                        else if (_payrolladjustment.SecondaryWithholding == true)
                                        {
                                            _dPreTaxItems += Convert.ToDecimal(Convert.ToDecimal(payrollemployeepayrolladjustment.AmountPerPayPeriod * -1).ToString("#0.00"));
                                        }
                                    }
                                }
                            }

                            if (_pt.MultipleRateType == true)
                            {
                                _dPreTaxItems = Convert.ToDecimal(Convert.ToDecimal((_dPreTaxItems * Convert.ToDecimal(_payrollemployee.PayPeriodsPerYear))).ToString("#0.00"));                                
                            }
                            else
                            {
                                _dPreTaxItems = Convert.ToDecimal(Convert.ToDecimal(_dPreTaxItems).ToString("#0.00"));
                            }
                            
                            // Same base as the employee default: gross + allowance + pre-tax
                            // items. Here, secondary-withholding gross items are folded into the
                            // pre-tax sum.
                            _dTaxableAmt = _dTaxableAmt + _dAllowance + _dPreTaxItems;

                            //Get the PayrolTaxTable:  
                            PayrollTaxTable _table = null;
                            // The bracket row is found by annual taxable amount for multiple-rate
                            // taxes. Flat taxes use the amount-0 row.
                            if (_pt.MultipleRateType == true)
                                _table = _tables.FindByAmount(_dTaxableAmt);
                            else
                                _table = _tables.FindByAmount(0);

                            // A missing table row skips this employer tax and moves on to the
                            // next one.
                            if (_table == null)
                            {
                                _dTax = 0;
                                continue;
                            }

                            //Calculate Withholding Amount
                            if (_pt.MultipleRateType == true)
                            {
                                // Annual bracket tax divided by pay periods. TaxBase keeps the
                                // annual taxable amount.
                                _dTax = Convert.ToDecimal(Convert.ToDecimal((_table.TaxAmount + (_dTaxableAmt - _table.OfExcessOver) * _table.TaxPercentage) / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
                                _stubItem.TaxBase = _dTaxableAmt;
                            }
                            else
                            {
                                // The flat tax is taxable × rate, and the base is recovered as tax
                                // / rate. For example, 62.00 / 0.062 = 1,000.00.
                                _dTax = Convert.ToDecimal(Convert.ToDecimal(_dTaxableAmt * _table.TaxPercentage).ToString("#0.00"));
                                _stubItem.TaxBase = _dTax / _table.TaxPercentage;
                            }

                            _dTax = PayrollTaxRounding(_dTax, _pt.RoundToNearestDollar);

                            //Year To date Minimum Calculation
                            decimal _dPayrollTaxMinimum = 0;
                            decimal _dYTDPayrollTaxAmount = 0;
                            // Same annual cap rule as for employee flat taxes, with the YTD amount
                            // taken as positive.
                            if (_pt.MultipleRateType == false)
                            {
                                PayrollTaxTable _table1 = _tables.FindByAmount(0);
                                _dPayrollTaxMinimum = _table1.TaxAmount; //dAmount Of Tax To Reach Max Of ST

                                _dYTDPayrollTaxAmount = GetEmployerTaxYTDAmount(payrollemployeeemployertax.PayrollTaxID);
                                if (_dYTDPayrollTaxAmount == 0 && _dTax >= _dPayrollTaxMinimum)
                                {
                                    _dTax = _dPayrollTaxMinimum;
                                    _stubItem.TaxBase = _dTax / _table1.TaxPercentage;
                                }
                                else if (_dYTDPayrollTaxAmount >= _dPayrollTaxMinimum)
                                {
                                    _dTax = 0;
                                    _stubItem.TaxBase = 0;
                                }
                                else if (_dYTDPayrollTaxAmount + _dTax > _dPayrollTaxMinimum)
                                {
                                    _dTax = _dPayrollTaxMinimum - _dYTDPayrollTaxAmount;
                                    if (_dTax < 0)
                                    {
                                        _dTax = 0;
                                        _stubItem.TaxBase = 0;
                                    }
                                    else
                                        _stubItem.TaxBase = _dTax / _table1.TaxPercentage;
                                }
                                else
                                    _stubItem.TaxBase = _dTaxableAmt;
                            }


                            // Written back to the employee's employer tax item before the rows are
                            // built.
                            payrollemployeeemployertax.AmountPerPayPeriod = _dTax;

                            //Add StubItem row for this processing
                            PayrollStubItem _stubItem1 = _payrollstubitems.AddNew();
                            // The first row carries the normal side. For example, a tax of 62.00
                            // is a debit of 62.00 on the debit account and reference.
                            _stubItem1.Entity = "Employer";
                            _stubItem1.SectionName = "Employer Taxes";
                            _stubItem1.ItemType = "PayrollTax";
                            _stubItem1.ItemID = payrollemployeeemployertax.PayrollTaxID;
                            _stubItem1.Description = payrollemployeeemployertax.EmployerTaxDescription;
                            _stubItem1.AmountCurrent = _dTax;
                            _stubItem1.AmountYTD = 0;
                            // Both rows copy the tax base staged on _stubItem above.
                            _stubItem1.TaxBase = _stubItem.TaxBase;
                            // A negative tax swaps sides: the first row becomes a credit on the
                            // credit account, and the second row a debit on the debit account.
                            if (payrollemployeeemployertax.AmountPerPayPeriod < 0)
                            {
                                _stubItem1.Credit = (payrollemployeeemployertax.AmountPerPayPeriod) * -1;
                                _stubItem1.GLAccountID = payrollemployeeemployertax.GLAccountCreditID;
                                _stubItem1.GLAccountDesc = payrollemployeeemployertax.CreditAccountDisplayName;
                                _stubItem1.ReferenceID = payrollemployeeemployertax.ReferenceCreditID;
                                _stubItem1.ReferenceDesc = payrollemployeeemployertax.ReferenceCreditDesc;
                            }
                            else
                            {
                                _stubItem1.Debit = payrollemployeeemployertax.AmountPerPayPeriod;
                                _stubItem1.GLAccountID = payrollemployeeemployertax.GLAccountDebitID;
                                _stubItem1.GLAccountDesc = payrollemployeeemployertax.DebitAccountDisplayName;
                                _stubItem1.ReferenceID = payrollemployeeemployertax.ReferenceDebitID;
                                _stubItem1.ReferenceDesc = payrollemployeeemployertax.ReferenceDebitDesc;
                            }

                            //Add Second Stub Row so that we have left and right hand accounts
                            PayrollStubItem _stubItem2 = _payrollstubitems.AddNew();
                            // The second row carries the opposite side. For example, a tax of
                            // 62.00 is a credit of 62.00 on the credit account, so the pair sums
                            // to zero.
                            _stubItem2.Entity = "Employer";
                            _stubItem2.SectionName = "Employer Taxes";
                            _stubItem2.ItemType = "PayrollTax";
                            _stubItem2.ItemID = payrollemployeeemployertax.PayrollTaxID;
                            _stubItem2.Description = payrollemployeeemployertax.EmployerTaxDescription;
                            _stubItem2.AmountCurrent = _dTax;
                            _stubItem2.AmountYTD = 0;
                            _stubItem2.TaxBase = _stubItem.TaxBase;
                            if (payrollemployeeemployertax.AmountPerPayPeriod < 0)
                            {
                                _stubItem2.Debit = (payrollemployeeemployertax.AmountPerPayPeriod) * -1;
                                _stubItem2.GLAccountID = payrollemployeeemployertax.GLAccountDebitID;
                                _stubItem2.GLAccountDesc = payrollemployeeemployertax.DebitAccountDisplayName;
                                _stubItem2.ReferenceID = payrollemployeeemployertax.ReferenceDebitID;
                                _stubItem2.ReferenceDesc = payrollemployeeemployertax.ReferenceDebitDesc;
                            }
                            else
                            {
                                _stubItem2.Credit = payrollemployeeemployertax.AmountPerPayPeriod;
                                _stubItem2.GLAccountID = payrollemployeeemployertax.GLAccountCreditID;
                                _stubItem2.GLAccountDesc = payrollemployeeemployertax.CreditAccountDisplayName;
                                _stubItem2.ReferenceID = payrollemployeeemployertax.ReferenceCreditID;
                                _stubItem2.ReferenceDesc = payrollemployeeemployertax.ReferenceCreditDesc;
                            }

                            // Summed with its sign, so a negative employer tax lowers the total.
                            _dTOTALEMPLOYERTAXES += _dTax;
                        }
                    }
                }
            }
            catch 
            {
                // Employer taxes already processed keep their rows; the rest are skipped.
                _bCalculationFailed = true;
            }
        }
        /// <summary>
        /// Computes each selected, active employer cost as a fixed amount or a percentage of gross
        /// wages. It applies the maximum against the stored YTD amount and posts two mirrored
        /// "Employer Costs" rows, the same way as employer taxes.
        /// </summary>
        private void CalculateEmployerCosts()
        {
            decimal _dAmount = 0;

            try
            {
                //Calculare the Payroll Employer Costs
                foreach (PayrollEmployeeEmployerCost payrollemployeeemployercost in _payrollemployeeemployercosts)
                {
                    if (payrollemployeeemployercost.Inactive == false)
                    {
                        //Check to see if this employee taxID item is in the passed psDetails
                        if ((_details == null) || (_details.ItemIsSelected("Employer Costs", payrollemployeeemployercost.PayAdjustmentID)))
                        {
                            // A cost type other than these two keeps the AmountPerPayPeriod
                            // already on the item.
                            switch (payrollemployeeemployercost.CostType)
                            {
                                case "FixedAmount":
                                    payrollemployeeemployercost.AmountPerPayPeriod = Convert.ToDecimal(Convert.ToDecimal(payrollemployeeemployercost.CostAmount).ToString("#0.00"));
                                    break;
                                case "PctGrossPay":
                                    payrollemployeeemployercost.AmountPerPayPeriod = Convert.ToDecimal(Convert.ToDecimal((_dTOTALGROSSWAGES) * payrollemployeeemployercost.CostAmount).ToString("#0.00"));
                                    break;
                            }

                            //if max amount is > 0, then we only want to charge if not reached yet
                            decimal _dLTDAmount = 0;
                            // The test is for a nonzero maximum, so negative maximums are capped
                            // as well. The branches and the worked numbers are the same as for
                            // employee adjustments: a maximum of 500 with 450 taken and 100
                            // computed leaves 50.
                            if (payrollemployeeemployercost.MaxAmount != 0 && payrollemployeeemployercost.AmountPerPayPeriod != 0)
                            {
                                // The YTD figure comes through MaxAmountType. A type other than
                                // "YTD" or "LTD" reads as 0, so only the single-period cut can
                                // apply.
                                _dLTDAmount = GetLTDYTDAmounts(payrollemployeeemployercost, 0);
                                if (_dLTDAmount == 0 && (Math.Abs(payrollemployeeemployercost.AmountPerPayPeriod) > Math.Abs(payrollemployeeemployercost.MaxAmount)))
                                    payrollemployeeemployercost.AmountPerPayPeriod = payrollemployeeemployercost.MaxAmount;
                                else if (Math.Abs(_dLTDAmount) >= Math.Abs(payrollemployeeemployercost.MaxAmount))
                                    payrollemployeeemployercost.AmountPerPayPeriod = 0;
                                else if ((Math.Abs(_dLTDAmount) + Math.Abs(payrollemployeeemployercost.AmountPerPayPeriod)) > Math.Abs(payrollemployeeemployercost.MaxAmount))
                                    if (payrollemployeeemployercost.MaxAmount < 0)
                                        payrollemployeeemployercost.AmountPerPayPeriod = Math.Abs(_dLTDAmount) - Math.Abs(payrollemployeeemployercost.MaxAmount);
                                    else
                                        payrollemployeeemployercost.AmountPerPayPeriod = Math.Abs(payrollemployeeemployercost.MaxAmount) - Math.Abs(_dLTDAmount);
                            }

                            // Taken after capping, so both rows and the total use the capped
                            // amount.
                            _dAmount = payrollemployeeemployercost.AmountPerPayPeriod;

                            //Add StubItem row for this processing
                            _stubItemDebit = _payrollstubitems.AddNew();
                            _stubItemDebit.Entity = "Employer";
                            _stubItemDebit.SectionName = "Employer Costs";
                            _stubItemDebit.ItemType = "PayrollAdjustment";
                            _stubItemDebit.ItemID = payrollemployeeemployercost.PayAdjustmentID;
                            _stubItemDebit.Description = payrollemployeeemployercost.CostDescription;
                            _stubItemDebit.AmountCurrent = _dAmount;
                            _stubItemDebit.AmountYTD = 0;
                            // A positive cost debits the debit account on the first row and
                            // credits the credit account on the second. A negative cost swaps the
                            // sides.
                            if (payrollemployeeemployercost.AmountPerPayPeriod < 0)
                            {
                                _stubItemDebit.Credit = (payrollemployeeemployercost.AmountPerPayPeriod) * -1;
                                _stubItemDebit.GLAccountID = payrollemployeeemployercost.GLAccountCreditID;
                                _stubItemDebit.GLAccountDesc = payrollemployeeemployercost.CreditAccountDisplayName;
                                _stubItemDebit.ReferenceID = payrollemployeeemployercost.ReferenceCreditID;
                                _stubItemDebit.ReferenceDesc = payrollemployeeemployercost.ReferenceCreditDesc;
                            }
                            else
                            {
                                _stubItemDebit.Debit = payrollemployeeemployercost.AmountPerPayPeriod;
                                _stubItemDebit.GLAccountID = payrollemployeeemployercost.GLAccountDebitID;
                                _stubItemDebit.GLAccountDesc = payrollemployeeemployercost.DebitAccountDisplayName;
                                _stubItemDebit.ReferenceID = payrollemployeeemployercost.ReferenceDebitID;
                                _stubItemDebit.ReferenceDesc = payrollemployeeemployercost.ReferenceDebitDesc;
                            }

                            //Add Second Stub Row so that we have left and right hand accounts
                            _stubItemCredit = _payrollstubitems.AddNew();
                            _stubItemCredit.Entity = "Employer";
                            _stubItemCredit.SectionName = "Employer Costs";
                            _stubItemCredit.ItemType = "PayrollAdjustment";
                            _stubItemCredit.ItemID = payrollemployeeemployercost.PayAdjustmentID;
                            _stubItemCredit.Description = payrollemployeeemployercost.CostDescription;
                            _stubItemCredit.AmountCurrent = _dAmount;
                            _stubItemCredit.AmountYTD = 0;
                            if (payrollemployeeemployercost.AmountPerPayPeriod < 0)
                            {
                                _stubItemCredit.Debit = (payrollemployeeemployercost.AmountPerPayPeriod) * -1;
                                _stubItemCredit.GLAccountID = payrollemployeeemployercost.GLAccountDebitID;
                                _stubItemCredit.GLAccountDesc = payrollemployeeemployercost.DebitAccountDisplayName;
                                _stubItemCredit.ReferenceID = payrollemployeeemployercost.ReferenceDebitID;
                                _stubItemCredit.ReferenceDesc = payrollemployeeemployercost.ReferenceDebitDesc;
                            }
                            else
                            {
                                _stubItemCredit.Credit = payrollemployeeemployercost.AmountPerPayPeriod;
                                _stubItemCredit.GLAccountID = payrollemployeeemployercost.GLAccountCreditID;
                                _stubItemCredit.GLAccountDesc = payrollemployeeemployercost.CreditAccountDisplayName;
                                _stubItemCredit.ReferenceID = payrollemployeeemployercost.ReferenceCreditID;
                                _stubItemCredit.ReferenceDesc = payrollemployeeemployercost.ReferenceCreditDesc;
                            }


                            // Summed with its sign; employer costs do not affect NetPay.
                            _dTOTALEMPLOYERCOSTS += _dAmount;
                        }
                    }
                }

            }
            catch
            {
                // Costs already processed keep their rows; the rest are skipped.
                _bCalculationFailed = true;
            }
        }
        /// <summary>
        /// Loads the last check for comparison. The payment lookup uses today's date, not the check
        /// date, and the first payment returned supplies gross, net and hours.
        /// </summary>
        private void CalculateVariances()
        {
            _dLastPayPeriodGross = 0;
            _dLastPayPeriodNet = 0;
            _dLastPayPeriodTotalHours = 0;
            PayrollPayments paymentsList = PayrollPayments.GetPayrollPaymentList(_payrollemployee.CompanyID, "", System.DateTime.Today, System.DateTime.Today, _payrollemployee.PartyId, "Employee Checks", 0);
            // With no payment found, all three values stay zero, so each variance equals this
            // run's full figure.
            if ((paymentsList == null) | (paymentsList.Count < 1))
                return;
            _dLastPayPeriodGross = paymentsList[0].CurrentPayPeriodGross;
            _dLastPayPeriodNet = paymentsList[0].PaymentAmount;
            _dLastPayPeriodTotalHours = paymentsList[0].LastPayPeriodHours;
        }      
        /// <summary>
        /// Returns the absolute stored YTD of the first "PayrollTax" detail with this ID, so
        /// callers can compare it with positive caps.
        /// </summary>
        private decimal GetPayrollTaxYTDAmount(int payrolltaxid)
        {
            if (_ytdAmounts == null || _ytdAmounts.Count == 0)
                return 0;

            foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
            {
                if (payrollpaymentdetail.ItemID == payrolltaxid && payrollpaymentdetail.ItemType == "PayrollTax")
                    return Math.Abs(payrollpaymentdetail.YTDAmount);
            }

            return 0;
        }
        /// <summary>
        /// Uses the same first-match lookup as employee taxes. Employee and employer taxes share
        /// the ItemType "PayrollTax", so whichever detail with the ID comes first decides.
        /// </summary>
        private decimal GetEmployerTaxYTDAmount(int payrolltaxid)
        {
            if (_ytdAmounts == null || _ytdAmounts.Count == 0)
                return 0;

            foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
            {
                if (payrollpaymentdetail.ItemID == payrolltaxid && payrollpaymentdetail.ItemType == "PayrollTax")
                    return Math.Abs(payrollpaymentdetail.YTDAmount);
            }

            return 0;
        }
        /// <summary>
        /// Returns the absolute YTD of the first "Net Pay" detail, or 0 when there is none.
        /// </summary>
        private decimal GetNetPayYTDAmount()
        {
            if (_ytdAmounts == null || _ytdAmounts.Count == 0)
                return 0;

            foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
            {
                if (payrollpaymentdetail.ItemType == "Net Pay")
                    return Math.Abs(payrollpaymentdetail.YTDAmount);
            }

            return 0;
        }
        /// <summary>
        /// Unlike the other lookups, this sums every gross pay detail. For example, YTD details of
        /// 90,000 regular and 5,000 overtime give 95,000. The tax threshold for IDs 127 to 129
        /// reads this figure.
        /// </summary>
        private decimal GetGrossPayYTDAmount()
        {
            if (_ytdAmounts == null || _ytdAmounts.Count == 0)
                return 0;
            decimal returnValue = 0;
            foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
            {
                if (payrollpaymentdetail.ItemType == "GrossPayItem")
                    returnValue += Math.Abs(payrollpaymentdetail.YTDAmount);
            }

            return returnValue;
        }

        /// <summary>
        /// Rebuilds stub rows from a saved payment instead of calculating them. Employee rows take
        /// hours and YTD from the looked-up payment's details, and debit, credit, account and
        /// reference from the matching entry in details. Employer rows are copied straight from
        /// details. Errors in either block are swallowed, and whatever rows were built are
        /// returned.
        /// </summary>
        public PayrollStubItems CreatePayStubDetailsFromPayrollPayment(int paymentid, int companyid, PayrollPaymentDetails details, DateTime hourlydate, int partyid)
        {
            try
            {
                // Replaces the shared payment fields. If the lookup finds nothing, _ytdAmounts
                // keeps its earlier value; when that value is null, the loop below throws and the
                // first block ends in its catch.
                _payrollPayments = PayrollPayments.GetPayrollPaymentList(companyid, "", hourlydate, hourlydate, partyid, "Employee Checks", paymentid);
                if (_payrollPayments.Count > 0)
                    _ytdAmounts = _payrollPayments[0].PayrollPaymentDetails;

                _payrollstubitems = PayrollStubItems.NewPayrollStubItems();
                foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
                {
                    // Employer entries are skipped here because the second block builds them from
                    // details.
                    if (payrollpaymentdetail.Entity != "Employer")
                    {
                        _stubItem = _payrollstubitems.AddNew();

                        _stubItem.Entity = payrollpaymentdetail.Entity;
                        _stubItem.ItemID = payrollpaymentdetail.ItemID;
                        _stubItem.ItemType = payrollpaymentdetail.ItemType;
                        _stubItem.Type = payrollpaymentdetail.Type;
                        _stubItem.Description = payrollpaymentdetail.ItemDescription;
                        _stubItem.HoursCurrent = payrollpaymentdetail.Hours;
                        _stubItem.HoursYTD = payrollpaymentdetail.YTDHours;
                        _stubItem.AmountYTD = payrollpaymentdetail.YTDAmount;

                        // A detail matches on item type, item ID and entity, and only for the
                        // "Employee" entity. With no match, the row has no debit, credit or
                        // account values.
                        foreach (PayrollPaymentDetail payrollpaymentdetail1 in details)
                        {
                            if ((payrollpaymentdetail1.ItemType == payrollpaymentdetail.ItemType) && (payrollpaymentdetail1.ItemID == payrollpaymentdetail.ItemID) && payrollpaymentdetail1.Entity == payrollpaymentdetail.Entity && payrollpaymentdetail1.Entity == "Employee")
                            {
                                _stubItem.Debit = payrollpaymentdetail1.Debit;
                                _stubItem.Credit = payrollpaymentdetail1.Credit;
                                _stubItem.GLAccountID = payrollpaymentdetail1.GLAccountID;
                                _stubItem.GLAccountDesc = payrollpaymentdetail1.GLAccountDesc;
                                _stubItem.ReferenceID = payrollpaymentdetail1.ReferenceID;
                                _stubItem.ReferenceDesc = payrollpaymentdetail1.ReferenceDesc;
                                break;
                            }
                        }
                        // Current amounts are normalized by section: gross pay is shown positive,
                        // taxes negative, and adjustments and net pay keep their stored sign. For
                        // example, a stored tax of 150 shows as -150.
                        switch (payrollpaymentdetail.ItemType)
                        {
                            case "GrossPayItem":
                                _stubItem.SectionName = "Gross Pay";
                                if (payrollpaymentdetail.CurrentAmount > 0)
                                    _stubItem.AmountCurrent = payrollpaymentdetail.CurrentAmount;
                                else
                                    _stubItem.AmountCurrent = payrollpaymentdetail.CurrentAmount * -1;
                                _stubItem.PTORemaining = payrollpaymentdetail.PTORemaining;
                                if (payrollpaymentdetail.Hours != 0)
                                    _stubItem.Rate = payrollpaymentdetail.Rate;
                                break;
                            case "PayrollAdjustment":
                                _stubItem.SectionName = "Adjustments";
                                _stubItem.AmountCurrent = payrollpaymentdetail.CurrentAmount;
                                break;
                            case "PayrollTax":
                                _stubItem.SectionName = "Taxes";
                                if (payrollpaymentdetail.CurrentAmount > 0 )
                                   _stubItem.AmountCurrent =  payrollpaymentdetail.CurrentAmount * -1;
                                else
                                   _stubItem.AmountCurrent = payrollpaymentdetail.CurrentAmount;
                                break;
                            case "Net Pay":
                                _stubItem.SectionName = "Net Pay";
                                _stubItem.AmountCurrent = payrollpaymentdetail.CurrentAmount;
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
            // Runs even when the first block failed, so employer rows can still be added.
            try
            {
                foreach (PayrollPaymentDetail payrollpaymentdetail in details)
                {
                    if (payrollpaymentdetail.Entity == "Employer")
                    {
                        _stubItem = _payrollstubitems.AddNew();

                        _stubItem.Entity = payrollpaymentdetail.Entity;
                        _stubItem.ItemID = payrollpaymentdetail.ItemID;
                        _stubItem.ItemType = payrollpaymentdetail.ItemType;
                        _stubItem.Type = payrollpaymentdetail.Type;
                        _stubItem.Description = payrollpaymentdetail.ItemDescription;
                        _stubItem.HoursCurrent = payrollpaymentdetail.Hours;
                        _stubItem.HoursYTD = payrollpaymentdetail.YTDHours;
                        _stubItem.AmountYTD = payrollpaymentdetail.YTDAmount;
                        _stubItem.Debit = payrollpaymentdetail.Debit;
                        _stubItem.Credit = payrollpaymentdetail.Credit;
                        _stubItem.GLAccountID = payrollpaymentdetail.GLAccountID;
                        _stubItem.GLAccountDesc = payrollpaymentdetail.GLAccountDesc;
                        _stubItem.ReferenceID = payrollpaymentdetail.ReferenceID;
                        _stubItem.ReferenceDesc = payrollpaymentdetail.ReferenceDesc;

                        // This value is replaced below for adjustment and tax items by the debit,
                        // or the credit when the debit is not positive. For example, a debit of 0
                        // with a credit of 62 shows 62.
                        _stubItem.AmountCurrent = payrollpaymentdetail.CurrentAmount;
                        switch (payrollpaymentdetail.ItemType)
                        {
                            case "PayrollAdjustment":
                                _stubItem.SectionName = "Employer Costs";
                                if (payrollpaymentdetail.Debit > 0)
                                    _stubItem.AmountCurrent = payrollpaymentdetail.Debit;
                                else
                                    _stubItem.AmountCurrent = payrollpaymentdetail.Credit;
                                break;
                            case "PayrollTax":
                                _stubItem.SectionName = "Employer Taxes";
                                if (payrollpaymentdetail.Debit > 0)
                                    _stubItem.AmountCurrent = payrollpaymentdetail.Debit;
                                else
                                    _stubItem.AmountCurrent = payrollpaymentdetail.Credit;
                                break;
                        }
                    }
                }
            }
            catch
            {
            }

            // Returns the list even when both blocks failed part-way.
            return _payrollstubitems;
        }
        /// <summary>
        /// Adds stored year-to-date hours and amounts onto the rows of the last calculation, so it
        /// must follow CalculatePayCheck or CreatePayStubDetailsFromPayrollPayment on the same
        /// instance. Rows are matched by entity, item ID and item type, and unmatched details are
        /// ignored. Errors are swallowed.
        /// </summary>
        public PayrollStubItems UpdatePayStubDetails(int companyid, DateTime hourlydate, int partyid)
        {
            try
            {
                _payrollPayments = PayrollPayments.GetPayrollPaymentList(companyid, "", hourlydate, hourlydate, partyid, "Employee Checks", 0);
                if (_payrollPayments.Count > 0)
                    _ytdAmounts = _payrollPayments[0].PayrollPaymentDetails;
                foreach (PayrollPaymentDetail payrollpaymentdetail in _ytdAmounts)
                {
                    _stubItem = _payrollstubitems.Find(payrollpaymentdetail.Entity,payrollpaymentdetail.ItemID,payrollpaymentdetail.ItemType );
                    if (_stubItem != null)
                    {
                        // YTD = stored YTD + this period. For example, 80 hours + 8 hours gives 88
                        // hours, and 4,000.00 + 500.00 gives 4,500.00.
                        _stubItem.HoursYTD = payrollpaymentdetail.YTDHours + _stubItem.HoursCurrent;
                        _stubItem.AmountYTD = payrollpaymentdetail.YTDAmount + _stubItem.AmountCurrent; 
                        // Remaining paid time off drops by this period's hours. For example, 40
                        // remaining - 8 hours gives 32.
                        if (_stubItem.Type == "PaidTimeOff")
                            _stubItem.PTORemaining = payrollpaymentdetail.PTORemaining - _stubItem.HoursCurrent;
                    }
                }
            }
            catch
            {
            }
            return _payrollstubitems;
        }

        /// <summary>
        /// Writes one Priority 0 row per active employee tax, so each tax's explanation starts with
        /// every gross pay item. It fetches the tax definition again for every tax, with the same
        /// multiple-jobs rule as the tax loop.
        /// </summary>
        private void WritePaymentDetailGrossPay(string itemdesc, decimal amount)
        {
            foreach (PayrollEmployeePayrollTax payrollemployeepayrolltax in _payrollemployeepayrolltaxes)
            {
                if (payrollemployeepayrolltax.Inactive == false)
                {
                    bool _bMultipleJobs = _payrollemployee.W4MultipleJobsOrSpouseWorks;
                    if (_TaxYear < 2021 || payrollemployeepayrolltax.PayrollTaxID > 2)
                    {
                        _bMultipleJobs = false;
                    }
                    PayrollTax _pt = PayrollTax.GetPayrollTax(payrollemployeepayrolltax.PayrollTaxID, _TaxYear, _payrollemployee.CompanyID, _bMultipleJobs);

                    _taxDetail = _taxcalculationdetails.AddNew();
                    _taxDetail.TaxName = _pt.Description;
                    _taxDetail.SectionName = "Gross Pay";
                    _taxDetail.ItemDescription = itemdesc;
                    _taxDetail.AmountCurrent = amount;
                    _taxDetail.Priority = 0;

                }
            }
        }
        /// <summary>
        /// Priority 1: a gross pay item or adjustment taken out of this tax's base because it is
        /// subject to secondary withholding.
        /// </summary>
        private void WritePaymentDetailItemSubToSecWH(string taxname,string itemdesc, decimal amount)
        {
            _taxDetail = _taxcalculationdetails.AddNew();
            _taxDetail.TaxName = taxname;
            _taxDetail.SectionName = "Item Subject To Sec WH";
            _taxDetail.ItemDescription = itemdesc;
            _taxDetail.AmountCurrent = amount;
            _taxDetail.Priority = 1;
        }
        /// <summary>
        /// Priority 2: a pre-tax adjustment linked to this tax, shown with its own sign.
        /// </summary>
        private void WritePaymentDetailPreTax(string taxname, string itemdesc, decimal amount)
        {
            _taxDetail = _taxcalculationdetails.AddNew();
            _taxDetail.TaxName = taxname;
            _taxDetail.SectionName = "Pre-tax Item";
            _taxDetail.ItemDescription = itemdesc;
            _taxDetail.AmountCurrent = amount;
            _taxDetail.Priority = 2;
        }
        /// <summary>
        /// Writes the "Tax Base", optional "Exemptions" and "Subject to Taxation" rows as period
        /// amounts, dividing by payperiods when bMultipleRate is set. It returns the Tax Base
        /// figure that callers store as the stub row's TaxBase.
        /// </summary>
        private decimal WritePaymentDetailTaxbase(string taxname, decimal annualgrosswages, decimal annualwithholdingallowance, decimal adjustments, int payperiods, bool bMultipleRate, decimal secondarywithholding)
        {
            decimal _dAmount = 0;
            int _iSt = 1;
            if (bMultipleRate)
            {
                _iSt = payperiods;
            }
            else
            {
                _iSt = 1;
            }
            // For "MEDICARE ADDTL - Employee", the subject amount is the wages alone. For every
            // other tax, it is wages + allowance + adjustments + secondary items.
            if (taxname.Contains("MEDICARE ADDTL - Employee"))
            {
                _dAmount = (annualgrosswages)/_iSt;
            }
            else
            {
                _dAmount =  ((annualgrosswages + annualwithholdingallowance + adjustments + secondarywithholding) / _iSt);
            }
            _taxDetail1 = _taxcalculationdetails.AddNew();
            _taxDetail1.TaxName = taxname;
            _taxDetail1.SectionName = "Tax Base";
            _taxDetail1.ItemDescription = String.Empty;
            // For taxes other than the Medicare case, the Tax Base row shows wages + adjustments
            // per period either way; only the Subject row depends on the cent test. For example,
            // annual 26,000, allowance -8,600, adjustments -2,600 and 26 periods give a Tax Base
            // of 900.00, Exemptions of -330.77 and Subject of 569.23.
            if (_dAmount < .01M)
            {
                if (taxname.Contains("MEDICARE ADDTL - Employee"))
                {
                    _taxDetail1.AmountCurrent = _dAmount;
                }
                else
                    _taxDetail1.AmountCurrent = ((annualgrosswages + adjustments) / _iSt);
            }
            else if (taxname.Contains("MEDICARE ADDTL - Employee"))
            {
                _taxDetail1.AmountCurrent = _dAmount;
            }
            else 
                _taxDetail1.AmountCurrent = ((annualgrosswages + adjustments) / _iSt);
            _taxDetail1.Priority = 3;


            // The Exemptions row is only written when an allowance exists.
            if (annualwithholdingallowance != 0)
            {
                _taxDetail2 = _taxcalculationdetails.AddNew();
                _taxDetail2.TaxName = taxname;
                _taxDetail2.SectionName = "Exemptions";
                _taxDetail2.ItemDescription = String.Empty;
                _taxDetail2.AmountCurrent = (annualwithholdingallowance / _iSt);
                _taxDetail2.Priority = 4;
            }

            _taxDetail3 = _taxcalculationdetails.AddNew();
            _taxDetail3.TaxName = taxname;
            _taxDetail3.SectionName = "Subject to Taxation";
            _taxDetail3.ItemDescription = String.Empty;
            // Amounts under one cent, including negatives, are shown as zero subject to tax.
            if (_dAmount < .01M)
            {
                _taxDetail3.AmountCurrent = 0;
            }
            else
            {
                _taxDetail3.AmountCurrent = _dAmount;
            }
            _taxDetail3.Priority = 5;
            return _taxDetail1.AmountCurrent;
        }
        /// <summary>
        /// Priority 6: the tax itself, with a readable formula. The amount passed in is positive
        /// and stored negated.
        /// </summary>
        private void WritePaymentDetailTax(PayrollTax _pt, decimal amount, decimal subjtotax,PayrollTaxTable ptt, int payperiod)
        {
            _taxDetail = _taxcalculationdetails.AddNew();
            _taxDetail.TaxName = _pt.Description;
            _taxDetail.SectionName = "Tax";
            if (ptt != null)
            {
                // A multiple-rate tax reads like "$4,000.00 + (($52,000.00 - $40,000.00) * 22.00
                // %)) / 26". A flat tax reads like "$1,000.00 * 6.20 %". Currency and percent
                // formats follow the current culture.
                if (_pt.MultipleRateType)
                    _taxDetail.ItemDescription = ptt.TaxAmount.ToString("c2") + " + ((" + subjtotax.ToString("c2") + " - " + ptt.OfExcessOver.ToString("c2") + ") * " + ptt.TaxPercentage.ToString("p2") + ")) / " + payperiod.ToString("n0");
                else
                    _taxDetail.ItemDescription = subjtotax.ToString("c2") + " * " + ptt.TaxPercentage.ToString("p2");
            }
            else
                _taxDetail.ItemDescription =  _pt.Description;
            // A zero tax, for example after a cap, is flagged in the description.
            if (amount == 0)
            {
                _taxDetail.ItemDescription += " (Override to 0)";
            }
            _taxDetail.AmountCurrent = amount * -1;
            _taxDetail.Priority = 6;
        }
        /// <summary>
        /// Priority 7: the employee's extra withholding, stored negative.
        /// </summary>
        private void WritePaymentDetailAddtAmtWH(string taxname, decimal amount)
        {
            _taxDetail = _taxcalculationdetails.AddNew();
            _taxDetail.TaxName = taxname;
            _taxDetail.SectionName = "Additional Tax Withheld";
            _taxDetail.ItemDescription = String.Empty;
            _taxDetail.AmountCurrent = amount * -1;
            _taxDetail.Priority = 7;


        }
        /// <summary>
        /// Priority 8: the capped and negated tax before secondary withholding. The amount already
        /// arrives negative.
        /// </summary>
        private void WritePaymentDetailTaxSubtotal(string taxname, decimal amount)
        {
            _taxDetail = _taxcalculationdetails.AddNew();
            _taxDetail.TaxName = taxname;
            _taxDetail.SectionName = "Subtotal of Tax and Additional WH";
            _taxDetail.ItemDescription = String.Empty;
            _taxDetail.AmountCurrent = amount;
            _taxDetail.Priority = 8;
        }
        /// <summary>
        /// Priority 9: each secondary-withholding item, with its per-period amount and percentage
        /// in the description.
        /// </summary>
        private void WritePaymentDetailSecWH(string taxname, string itemname, decimal amount, decimal dSecondaryWithholding, decimal amtperperiod)
        {
            _taxDetail = _taxcalculationdetails.AddNew();
            _taxDetail.TaxName = taxname;
            _taxDetail.SectionName = "Item Subject To Sec WH After Tax";
            _taxDetail.ItemDescription = itemname + " (" + amtperperiod.ToString("c2") + " at " + dSecondaryWithholding.ToString("p2") + ")";
            _taxDetail.AmountCurrent = amount;
            _taxDetail.Priority = 9;
        }
        /// <summary>
        /// Priority 10: the tax's full total, including secondary withholding, which is the figure
        /// written to the stub row.
        /// </summary>
        private void WritePaymentDetailTotalWithholding(string taxname, decimal amount)
        {
            _taxDetail = _taxcalculationdetails.AddNew();
            _taxDetail.TaxName = taxname;
            _taxDetail.SectionName = "Total Withholding";
            _taxDetail.ItemDescription = String.Empty;
            _taxDetail.AmountCurrent = amount;
            _taxDetail.Priority = 10;
        }

        /// <summary>
        /// Caps the annual federal withholding that the Oregon IDs subtract from wages. It reads a
        /// "Max Federal Tax Withheld" supplemental item chosen by filing status, dependents and
        /// wages. Below 50,000 a single item per key applies; at or above 50,000, the item is
        /// looked up by the wage amount.
        /// </summary>
        private decimal MaximumFederalTaxWithheld(decimal annualfederalWH, PayrollTax pt, decimal wages, string w4FilingStatus, decimal dDependents)
        {
            string sFilingStatus = String.Empty;
            PayrollTaxSupplementalItem _item = null;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            // The dependent count is truncated toward zero, so 2.9 counts as 2.
            int iDependents = (int)dDependents;
            // A filing status other than "Single" or "Married" matches no branch, finds no item
            // and returns 0.
            if (w4FilingStatus == "Single" & iDependents < 3 & wages < 50000)
            {
                sFilingStatus = "108";
                _item = _items.Find("Max Federal Tax Withheld", sFilingStatus, 0, 0);
 
            }
            else if (w4FilingStatus == "Single" & iDependents >= 3 & wages < 50000)
            {
                sFilingStatus = "109";
                _item = _items.Find("Max Federal Tax Withheld", sFilingStatus, 0, 0);

            }
            else if (w4FilingStatus == "Single" & iDependents < 3 & wages >= 50000)
            {
                sFilingStatus = "110";
                _item = _items.FindRange("Max Federal Tax Withheld", sFilingStatus, (int)wages);

            }
            else if (w4FilingStatus == "Single" & iDependents >= 3 & wages >= 50000)
            {
                sFilingStatus = "111S";
                _item = _items.FindRange("Max Federal Tax Withheld", sFilingStatus, (int)wages);

            }
            else if (w4FilingStatus == "Married" & wages < 50000)
            {
                sFilingStatus = "109";
                _item = _items.Find("Max Federal Tax Withheld", sFilingStatus, 0, 0);

            }
            else if (w4FilingStatus == "Married" & wages >= 50000)
            {
                sFilingStatus = "111M";
                _item = _items.FindRange("Max Federal Tax Withheld", sFilingStatus, (int)wages);

            }
            // With no item found, the method returns 0, which means no federal amount is
            // subtracted.
            if (_item == null)
                return 0;
            // Returns the smaller of the two. For example, federal 6,000 against a cap of 8,000
            // gives 6,000; federal 9,000 gives 8,000.
            if (annualfederalWH <= _item.Amount)
                return annualfederalWH;
            else if (annualfederalWH > _item.Amount)
                return _item.Amount;
            else
                return 0;
        }
        /// <summary>
        /// Maps filing status, dependents and annual wages to one of the tax IDs 108 to 111, whose
        /// tables are then fetched. For example, "Married" with 60,000 gives 111. Any other status
        /// returns 0.
        /// </summary>
        private int OregonFilingStatus(decimal wages, string w4FilingStatus, decimal dDependents)
        {
            int iDependents = (int)dDependents;
            if (w4FilingStatus == "Single" & iDependents < 3 & wages < 50000)
                return 108;
            else if (w4FilingStatus == "Single" & iDependents >= 3 & wages < 50000)
                return 109;
            else if (w4FilingStatus == "Single" & iDependents < 3 & wages >= 50000)
                return 110;
            else if (w4FilingStatus == "Single" & iDependents >= 3 & wages >= 50000)
                return 111;
            else if (w4FilingStatus == "Married" & wages < 50000)
                return 109;
            else if (w4FilingStatus == "Married" & wages >= 50000)
                return 111;
            else
                return 0;
        }

        /// <summary>
        /// Computes annual Alabama tax: it subtracts the standard deduction, federal withholding,
        /// personal exemption and dependent exemption from annual income, then applies three
        /// brackets. For example, 30,000 - (2,000 + 2,500 + 1,500 + 500) = 23,500 before the
        /// brackets. The caller divides the result by pay periods.
        /// </summary>
        public decimal CalculateAlabamaStateTax(decimal grossincome, PayrollTax pt, decimal fedwithholding, PayrollEmployeeExemption pee)
        {
            decimal dAmount = 0;
            decimal dStAmount = 0;
            decimal adjusted_amount = 0;

            decimal _dStdDeduction = CalculateAlabamaStandardDeduction(pt.FilingStatus, grossincome);
            decimal _dPersonalExemption = CalculateAlabamaPersonalExemption(pt.FilingStatus);
            decimal _dDependentsExemption = CalculateAlabamaDependentsExemption(pee.NumberOfDependents, grossincome);

            //calc dStAmount:
            //gross income
            dAmount += _dStdDeduction;
            dAmount += fedwithholding;
            dAmount += _dPersonalExemption;
            dAmount += _dDependentsExemption;
            dStAmount = grossincome - dAmount;
            //calc withholding amt

            adjusted_amount = dStAmount;
            
            dStAmount = CalculateAlabamaWithholdingTax(pt, adjusted_amount);
            return dStAmount;
            
        }
        /// <summary>
        /// Reads the first three table rows by index, so the table must hold at least three. For
        /// example, with a first bracket up to 500 at 2%, a second up to 3,000 at 4% and above that
        /// 5%, 4,000 gives 10 + 100 + 50 = 160. Zero or negative amounts give 0.
        /// </summary>
        public decimal CalculateAlabamaWithholdingTax(PayrollTax pt, decimal taxableamount)
        {
            PayrollTaxTables _tables = pt.payrollTaxTables;
            
            decimal dTableAmount1 = _tables[0].ButNotOver;
            decimal dPct1 = _tables[0].TaxPercentage;
            
            decimal dTableAmount2 = _tables[1].ButNotOver - _tables[1].Over;
            decimal dPct2 = _tables[1].TaxPercentage;
            
            decimal dTableAmount3 = _tables[2].OfExcessOver;
            decimal dPct3 = _tables[2].TaxPercentage;
            
            if (taxableamount <= 0) { return 0; }
            else if (taxableamount <= dTableAmount1) { return taxableamount * dPct1; }
            else if (taxableamount <= dTableAmount3) { return dTableAmount1 * dPct1 + (taxableamount - dTableAmount1) * dPct2; }
            else { return dTableAmount1 * dPct1 + dTableAmount2 * dPct2 + (taxableamount - dTableAmount3) * dPct3; }
        }
        /// <summary>
        /// The exemption per dependent drops as income rises. For example, 2 dependents at 50,000
        /// income give 500 × 2 = 1,000.
        /// </summary>
        public decimal CalculateAlabamaDependentsExemption(decimal dependents, decimal grossincome)
        {
            if (grossincome <= 20000) { return 1000 * dependents; }
            else if (grossincome > 20000 & grossincome <= 100000) { return 500 * dependents; }
            else  if (grossincome > 100000) {  return 300 * dependents ; }
            else {return 0 ; }
        }
        /// <summary>
        /// Accepts both the short codes and the full status names. An unknown status gives 0.
        /// </summary>
        public decimal CalculateAlabamaPersonalExemption(string filingstatus)
        {
            switch (filingstatus)
            {
                case "0": return 0;
                case "S": return 1500;
                case "Single": return 1500;
                case "MS": return 1500;
                case "Married Filing Separately": return 1500;
                case "M": return 3000;
                case "Married Filing Jointly": return 3000;
                case "H": return 3000;
                case "Head of Family": return 3000;
                default: return 0;
            }

        }
        /// <summary>
        /// The deduction falls in steps between the two income tiers, based on which filing status
        /// applies. An unlisted status leaves every parameter at zero, so the result is 0 for any
        /// income.
        /// </summary>
        public decimal CalculateAlabamaStandardDeduction(string filingstatus, decimal grossincome)
        {
            decimal dAmt = 0;
            
            decimal _dpcenttier1 = 0;
            int _iDeductionRateReductInc = 0;
            decimal _dDeductionTier1 = 0;
            decimal _dDeductionTier2 = 0;
            int _iRange = 0;
            decimal _dpcenttier2 = 0;

            int _iAmtRed =0;
              
            switch (filingstatus)
            {  
                case "Single":
                case "S":
                case "0":
                    _dpcenttier1 = 20499.99M;
                    _iDeductionRateReductInc = 25;
                    _dDeductionTier1 = 2500;
                    _dDeductionTier2 = 2000;
                    _iRange = 500;
                    _dpcenttier2 = 30000;
                    break;
                case "MS":
                case "Married Filing Separately":
                    _dpcenttier1  = 10249.99M;
                    _iDeductionRateReductInc = 88;
                    _dDeductionTier1 = 3750;
                    _dDeductionTier2 = 2000;
                    _iRange = 250;
                    _dpcenttier2 = 15000;
                    break;
                case "M":                
                case "Married Filing Jointly":
                     _dpcenttier1 = 20499.99M;
                    _iDeductionRateReductInc = 175;
                    _dDeductionTier1 = 7500;
                    _dDeductionTier2 = 4000;
                    _iRange = 500;
                    _dpcenttier2 = 30000;
                    break;                
                case "H":
                case "Head of Family":
                    _dpcenttier1 = 20499.99M;
                    _iDeductionRateReductInc = 135;
                    _dDeductionTier1 = 4700;
                    _dDeductionTier2 = 2000;
                    _iRange = 500;
                    _dpcenttier2 = 30000;
                    break;
              
            }

                if (grossincome <= _dpcenttier1)
                    dAmt = _dDeductionTier1;
                else if (grossincome >= _dpcenttier2)
                    dAmt = _dDeductionTier2;
                else
                {
                    // Each started step of _iRange lowers the deduction. For example, Single at
                    // 25,000: (25,000 - 20,499.99) / 500 = 9.00002, which rounds up to 10 steps,
                    // and 2,500 - 25 × 10 = 2,250.
                    _iAmtRed = (int)decimal.Ceiling(((grossincome - _dpcenttier1) / _iRange));                                          
                    dAmt = _dDeductionTier1 - (_iDeductionRateReductInc * _iAmtRed);

                }
            return dAmt;
        }
        /// <summary>
        /// The credit is DependentCredit × dependents, returned negative so the caller can add it
        /// to the annual tax.
        /// </summary>
        private decimal CalculateArkansasPersonalTaxCredits(PayrollEmployeeExemption pee, PayrollTax pt)
        {
            decimal dAmount = 0;
            dAmount = pt.DependentCredit * pee.NumberOfDependents * -1;
            return dAmount;
        }
        /// <summary>
        /// Returns per-period California withholding. Annual wages at or below the low-income
        /// exemption give 0. Otherwise the exemption allowance for the exact exemption count is
        /// subtracted from the annual bracket tax, which is then divided by pay periods and clamped
        /// at zero.
        /// </summary>
        private decimal CalculateCaliforniaStateWH(decimal AnnualGrossWages, PayrollEmployeeExemption pee,PayrollTaxTable ptt, PayrollTax pt, decimal subjecttotaxation, int payperiods)
        {
            decimal dTax = 0;
            int i;
            int j;
            decimal dAllowance;
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            // A married employee with 0 or 1 exemptions uses range 0 to 1, and with more uses 2 to
            // 99. Every other filing status uses 0 to 0.
            i = Convert.ToInt32(pee.NumberOfExemptions);
            if (pee.FilingStatus == "Married")
            {
                if (i <= 1)
                {
                    i = 0;
                    j = 1;
                }
                else
                {
                    i = 2;
                    j = 99;
                }
            }
            else
            {
                i = 0;
                j = 0;
            }
            _item = _items.Find("Low Income Exemption", pee.FilingStatus, i, j);
            if (AnnualGrossWages <= _item.Amount)
                return 0;
            i = System.Convert.ToInt32(pee.NumberOfExemptions);
            _item = _items.Find("Exemption Allowance", "ALL", i, i);
            dAllowance = _item.Amount;
            // For example, a bracket tax of 1,200 minus an allowance of 150 gives 1,050, and 1,050
            // / 26 = 40.38.
            dTax = Convert.ToDecimal(Convert.ToDecimal((ptt.TaxAmount + (subjecttotaxation - ptt.OfExcessOver) * ptt.TaxPercentage - dAllowance) / _payrollemployee.PayPeriodsPerYear).ToString("#0.00"));
            if (dTax <= 0)
                return 0;
            return dTax;
        }
        /// <summary>
        /// Returns the estimated deduction for the exact dependent count plus the standard
        /// deduction for the filing status and exemption range, negated. A missing
        /// estimated-deduction item counts as 0.
        /// </summary>
        private decimal CalculateCaliforniaAllowance(PayrollEmployeeExemption pee, PayrollTax pt, decimal annualgrosswages)
        {
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            int i = 0;
            int j = 0;
            decimal dEstDeduction = 0;
            i = Convert.ToInt32(pee.NumberOfDependents);
            _item = _items.Find("Estimated Deduction", "ALL", i, i);
            if (_item != null)
                dEstDeduction = _item.Amount;
            else
                dEstDeduction = 0;
            if (pee.FilingStatus == "Married")
            {
                i = Convert.ToInt32(pee.NumberOfExemptions);
                if (i <= 1)
                {
                    i = 0;
                    j = 1;
                }
                else
                {
                    i = 2;
                    j = 99;
                }
            }
            else
            {
                i = 0;
                j = 0;
            }
            _item = _items.Find("Standard Deduction", pee.FilingStatus, i, j);
            decimal dStdDeduction = _item.Amount;
            return (dEstDeduction + dStdDeduction) * -1;
        }
        /// <summary>
        /// The Iowa standard deduction uses range 0 to 1 for up to one exemption and 2 to 99 above
        /// that. It is returned negative so the caller adds it to the taxable amount.
        /// </summary>
        private decimal CalculateIowaStandardDeduction(PayrollEmployeeExemption pee, PayrollTax pt)
        {
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            int iExemptions = Convert.ToInt32(pee.NumberOfExemptions);
            decimal dAllowance = 0;
            if (iExemptions <= 1)
            {
                _item = _items.Find("Standard Deduction", pee.FilingStatus, 0, 1);
            }
            else
            {
                _item = _items.Find("Standard Deduction", pee.FilingStatus, 2, 99);
            }
            dAllowance = (_item.Amount) * -1;
            return dAllowance;
        }
        /// <summary>
        /// The per-exemption credit from range 1 to 99 is multiplied by the exemption count and
        /// returned negative. With 0 exemptions the credit is 0.
        /// </summary>
        private decimal CalculateIowaPersonalTaxCredits(PayrollEmployeeExemption pee, PayrollTax pt)
        {
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            int iExemptions = Convert.ToInt32(pee.NumberOfExemptions);
            decimal dAllowance = 0;
            _item = _items.Find("Exemption Allowance", pee.FilingStatus, 1, 99);
            dAllowance = (_item.Amount * iExemptions);
            return dAllowance * -1;
        }
        /// <summary>
        /// Colorado uses the allowance item for the exact exemption count, negated.
        /// </summary>
        private decimal CalculateColoradoAllowance(PayrollEmployeeExemption pee, PayrollTax pt)
        {
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            int iExemptions = Convert.ToInt32(pee.NumberOfExemptions);
            decimal dAllowance = 0;

            _item = _items.Find("Exemption Allowance", "ALL", iExemptions, iExemptions);
            dAllowance = (_item.Amount );
            return dAllowance * -1;
        }
        /// <summary>
        /// Returns the negated sum of ExemptionAmount, annual federal withholding and the exemption
        /// allowance. For example, "Single" with 3 exemptions, a first amount of 2,100 and later
        /// ones of 1,200 gives 4,500. Adding 12,000 and federal 3,000 makes -19,500. With 0
        /// exemptions, only the first two parts apply.
        /// </summary>
        private decimal CalculateMissouriAllowance(PayrollEmployeeExemption pee, PayrollTax pt, decimal AnnualFederalWH)
        {
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            int iExemptions = Convert.ToInt32(pee.NumberOfExemptions);
            decimal dAllowance = 0;
            decimal dMOAllowance = 0;
            if (iExemptions > 0)
            {
                _item = _items.Find("Exemption Allowance", pee.FilingStatus, 1, 1);
                dMOAllowance = _item.Amount;
                switch (pee.FilingStatus)
                {
                    case "Single":
                    case "Married Filing Combined - Spouse Works":
                    case "Head of Household":
                        if (iExemptions > 1)
                        {
                            _item = _items.Find("Exemption Allowance", pee.FilingStatus, 2, 99);
                            dMOAllowance += (_item.Amount * (iExemptions - 1));
                        }
                        break;

                    // With a non-working spouse, the first, second and each later exemption use
                    // separate items: amount(1,1) + amount(2,2) + (count - 2) × amount(3,99).
                    case "Married Filing Combined - Spouse Does Not Work":
                        _item = _items.Find("Exemption Allowance", pee.FilingStatus, 2, 2);
                        dMOAllowance += _item.Amount;
                        if (iExemptions > 2)
                        {
                            _item = _items.Find("Exemption Allowance", pee.FilingStatus, 3, 99);
                            dMOAllowance += (_item.Amount) * (iExemptions - 2);
                        }
                        break;
                }
            }
            dAllowance = pt.ExemptionAmount;
            return (dAllowance + AnnualFederalWH + dMOAllowance) * -1;
        }
        /// <summary>
        /// Returns -ExemptionAmount plus a negated per-dependent amount, which is chosen by whether
        /// annual wages exceed AllowanceCutOff. For example, 10,000 plus 2 × 2,500 at wages under
        /// the cutoff gives -15,000.
        /// </summary>
        private decimal CalculateNorthCarolinaAllowance(PayrollEmployeeExemption pee, PayrollTax pt, decimal annualgrosswages)
        {
            decimal dAllowance = 0;
            decimal dAllowance1 = 0;
            
            dAllowance = Convert.ToDecimal(Convert.ToDecimal(pt.ExemptionAmount * 1 * -1).ToString("#0.00"));

            if (annualgrosswages <= pt.AllowanceCutOff)
            {
                dAllowance1 = pt.DependentCredit;
            }
            else
            {
                dAllowance1 = pt.ReducedAllowanceAmt;
            }
            dAllowance = dAllowance + Convert.ToDecimal(Convert.ToDecimal((dAllowance1 * pee.NumberOfDependents) * -1).ToString("#0.00"));
            return dAllowance;
        }
        /// <summary>
        /// Zero exemptions give no allowance. Otherwise it is -(ExemptionAmount × exemptions) minus
        /// the smaller of wages × MetricMax / 100 and the item's Amount. For example, 2 × 2,500
        /// plus min(40,000 × 10%, 3,000) gives -8,000. Only the first supplemental item is read.
        /// </summary>
        private decimal CalculateSouthCarolinaAllowance(PayrollEmployeeExemption pee, PayrollTax pt, decimal annualgrosswages)
        {
            decimal dAllowance = 0;
            decimal dAllowance2 = 0;
            decimal dMaxMetric = 0;
            decimal dAmount = 0;
            if (pee.NumberOfExemptions == 0)
            {
                return 0;
            }

            dAllowance = Convert.ToDecimal(Convert.ToDecimal(pt.ExemptionAmount * pee.NumberOfExemptions * -1).ToString("#0.00"));
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            if (_items == null)
            {
                return dAllowance;
            }
            _item = _items[0];
            dMaxMetric = System.Convert.ToDecimal(_item.MetricMax) / 100;
            dAmount = _item.Amount;
            dAllowance2 = (annualgrosswages * dMaxMetric);
            if (dAllowance2 > dAmount)
            {
                dAllowance2 = dAmount;
            }
            dAllowance = (dAllowance + dAllowance2 * -1);
            return dAllowance;
        }
        /// <summary>
        /// Returns per-period Louisiana withholding directly. It applies the first one, two or
        /// three table rates to the period's share of the annual base, and then subtracts credits
        /// built from exemptions and dependents. The result is clamped at zero, and any exception
        /// returns 0.
        /// </summary>
        private decimal CalculateLouisianaStateWH(PayrollEmployeeExemption pee,PayrollTax pt, decimal subjectToTaxation, int payperiods)
        {
            decimal dAmount = 0;
            decimal dPayPeriods = payperiods;
            decimal dPayPeriodAmount = subjectToTaxation / dPayPeriods;
            decimal dTaxAmount0 = 0;
            decimal dTaxAmount1 = 0;
            int iExemptions = 0;
            int iDependants = 0;
            if (pee != null)
            {
                iExemptions = Convert.ToInt32(pee.NumberOfExemptions);
                iDependants = Convert.ToInt32(pee.NumberOfDependents);
            }
            //first calc the amounts:
            try
            {
                // The credit is the first rate × (exemptions × ExemptionAmount + dependents ×
                // DependentCredit) / periods. For example, 0.02 × 4,500 / 26 = 3.46. The second
                // credit uses only the part above the second row's Over, and each credit is
                // floored at zero.
                dTaxAmount0 = pt.payrollTaxTables[0].TaxPercentage * (((iExemptions * pt.ExemptionAmount + iDependants * pt.DependentCredit) / dPayPeriods));
                dTaxAmount0 = Convert.ToDecimal(Convert.ToDecimal(dTaxAmount0).ToString("#0.00"));
                if (dTaxAmount0 < 0)
                {
                    dTaxAmount0 = 0;
                }
                dTaxAmount1 = pt.payrollTaxTables[1].TaxPercentage * (((iExemptions * pt.ExemptionAmount + iDependants * pt.DependentCredit - pt.payrollTaxTables[1].Over) / dPayPeriods));
                dTaxAmount1 = Convert.ToDecimal(Convert.ToDecimal(dTaxAmount1).ToString("#0.00"));
                if (dTaxAmount1 < 0)
                {
                    dTaxAmount1 = 0;
                }
                // The three bracket tests run independently, so a later match replaces an earlier
                // one. An annual amount that falls between two rows' limits matches none and stays
                // 0.
                if (subjectToTaxation <= pt.payrollTaxTables[0].ButNotOver)
                {
                    dAmount = pt.payrollTaxTables[0].TaxPercentage * dPayPeriodAmount - (dTaxAmount0 + dTaxAmount1);
                }

                if (subjectToTaxation > pt.payrollTaxTables[1].Over && subjectToTaxation <= pt.payrollTaxTables[1].ButNotOver)
                {
                    dAmount = pt.payrollTaxTables[0].TaxPercentage * dPayPeriodAmount + pt.payrollTaxTables[1].TaxPercentage * (dPayPeriodAmount - pt.payrollTaxTables[1].Over / dPayPeriods) - (dTaxAmount0 + dTaxAmount1);

                }
                if (subjectToTaxation > pt.payrollTaxTables[2].Over)
                {
                    dAmount = pt.payrollTaxTables[0].TaxPercentage * dPayPeriodAmount + pt.payrollTaxTables[1].TaxPercentage *
                        (dPayPeriodAmount - pt.payrollTaxTables[1].Over / dPayPeriods) + pt.payrollTaxTables[2].TaxPercentage *
                        (dPayPeriodAmount - pt.payrollTaxTables[2].Over / dPayPeriods) - (dTaxAmount0 + dTaxAmount1);
                }
                if (dAmount < 0)
                {
                    dAmount = 0;
                }
            }
            catch
            {
                dAmount = 0;
            }
            return dAmount;
        }
        /// <summary>
        /// Returns annual Virginia tax. The dependents count selects how many "Personal Exemption"
        /// amounts apply, and the exemptions count how many "Age 65 Blind Exemption" amounts. For
        /// example, 40,000 - (3,000 + 2 × 1,000 + 800) = 34,200 before the bracket step. The caller
        /// divides the result by pay periods.
        /// </summary>
        public decimal CalculateVirginiaStateTax(decimal grossincome, PayrollTax pt, PayrollEmployeeExemption pee)
        {
            decimal dAmount = 0;
            decimal dStAmount = 0;
            PayrollTaxSupplementalItem _item;
            PayrollTaxSupplementalItems _items = PayrollTaxSupplementalItems.GetPayrollTaxSupplementalItems(pt.TaxingJurisdictionID, _TaxYear);
            int iExemptions = Convert.ToInt32(pee.NumberOfDependents);
            int iExtraExemptions = Convert.ToInt32(pee.NumberOfExemptions);
            decimal dExemptions = 0;
            decimal dExtraExemptions = 0;
            if (iExemptions > 0)
            {
                _item = _items.Find("Personal Exemption", "ALL", 1, 99);
                dExemptions = _item.Amount * (iExemptions);
            }
            if (iExtraExemptions > 0)
            {
                _item = _items.Find("Age 65 Blind Exemption", "ALL", 1, 99);
                dExtraExemptions = _item.Amount * (iExtraExemptions);
            }
            //This is ST Exmpt + Pers Exmpt + Age65/Blind Exmpt
            dStAmount = grossincome - (pt.ExemptionAmount + dExemptions + dExtraExemptions);

            // A base below zero is raised to zero before the bracket lookup, so the bracket step
            // starts from zero.
            if (dStAmount < 0)
            {
                dStAmount = 0;
            }
            PayrollTaxTable _table = pt.payrollTaxTables.FindByAmount(dStAmount);
            dAmount = _table.TaxAmount + (dStAmount - _table.OfExcessOver) * _table.TaxPercentage;
            return dAmount;
        }

        /// <summary>
        /// Set to "Single" when tax ID 1 is computed and to "Married" for tax ID 2.
        /// </summary>
        private string _dFederalFilingStatus = String.Empty;
    }
}
