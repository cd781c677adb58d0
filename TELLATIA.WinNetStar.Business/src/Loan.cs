/*
 * Holds one loan as a CSLA editable root object and does four jobs: it keeps the loan terms,
 * builds and balances a payment schedule in its LoanDetails child list, works out interest,
 * principal and unpaid fees from a note's transaction items, and loads and saves itself through
 * stored procedures. CalculatePayment compares the live terms with snapshot fields that record the
 * terms the schedule was last built from. When any term differs, it clears the schedule and
 * rebuilds it: due dates, then days of interest, then amounts, adjusting PaymentAmount until the
 * final balance matches the balloon payment. Fetch fills the fields and those snapshots from the
 * first result set, then fills the schedule and the notebook from the next two. Insert and update
 * write the loan row and then the children inside one SQL transaction, so each child is stamped
 * with the loan id before it is saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using Csla.Validation;
using Validation = Csla.Validation;
using TELLATIA.WinNetStar.Business;
using Microsoft.VisualBasic;
using System.Collections;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the CSLA DataPortal can carry the object between client and server.
    /// INotebookContainer is met through NotebookParentId, which gives the attached notebook this
    /// loan's id.
    /// </summary>
    [Serializable()]
    public class Loan : BusinessBase<Loan>, INotebookContainer
    {
        // Added additional Payoff properties
        public int NotebookParentId
        {
            // Returns the same key as LoanID, so it is 0 for a loan that has not been inserted
            // yet.
            get { return _loanId; }

        }
        /// <summary>
        /// The payoff values are plain auto-properties. Setting them does not mark the object dirty
        /// or run rules, and the fetch, insert and update code in this class never reads or writes
        /// them, so they hold only what a caller assigns.
        /// </summary>
        public DateTime PayoffDate { get; set; }
        public decimal PayoffPrincipal { get; set; }
        public decimal PayoffAccturedInterest { get; set; }
        public decimal PayoffLateFees { get; set; }
        public decimal PayoffNSFFees { get; set; }
        public decimal PayoffOther { get; set; }
        public decimal PayoffAmount { get; set; }

        // LineOfCredit 7/21/08
        public string SkippedPayments
        {
            // Holds a comma-separated list of month numbers. CalculatePayment strips the spaces
            // and compares each entry as text with a row's due month, so "6, 12" marks rows due in
            // June and December. A rule limits the list to 50 characters.
            get
            {
                return _skippedPayments;
            }
            set
            {
                // Null becomes empty so that the Equals call cannot throw and the value stays
                // comparable with _skippedPaymentsUsed.
                if (value == null) value = string.Empty;
                if (!_skippedPayments.Equals(value))
                {
                    _skippedPayments = value;
                    PropertyHasChanged("SkippedPayments");
                }
            }
        }
        private string _skippedPayments = string.Empty;
        /// <summary>
        /// Snapshot of SkippedPayments from the last schedule build; it takes part in the change
        /// test in CalculatePayment.
        /// </summary>
        private string _skippedPaymentsUsed = string.Empty;

        // LineOfCredit 7/23/08
        public decimal PastDuePrincipal
        {
            // These past-due bucket setters skip PropertyHasChanged, so assigning a value does not
            // mark the loan dirty. The values are filled on fetch and are not among the insert or
            // update parameters.
            get { return _PastDuePrincipal; }
            set { _PastDuePrincipal = value; }
        }
        public decimal PastDue30
        {
            get { return _PastDue30; }
            set { _PastDue30 = value; }
        }
        public decimal PastDue60
        {
            get { return _PastDue60; }
            set { _PastDue60 = value; }
        }
        public decimal PastDue90
        {
            get { return _PastDue90; }
            set { _PastDue90 = value; }
        }
        public decimal PastDue120
        {
            get { return _PastDue120; }
            set { _PastDue120 = value; }
        }
        public decimal PastDue150
        {
            get { return _PastDue150; }
            set { _PastDue150 = value; }
        }
        public decimal PastDueOver150
        {
            get { return _PastDueOver150; }
            set { _PastDueOver150 = value; }
        }
        private decimal _PastDuePrincipal = 0;
        private decimal _PastDue30 = 0;
        private decimal _PastDue60 = 0;
        private decimal _PastDue90 = 0;
        private decimal _PastDue120 = 0;
        private decimal _PastDue150 = 0;
        private decimal _PastDueOver150 = 0;

        //primatives
        private int _loanId = 0;
        private int _companyID = 0;
        /// <summary>
        /// Default terms for a new loan: it originates today with the first payment one month
        /// later, runs 36 months with 12 payments a year, and uses an interest rate of 0.12 stored
        /// as a fraction. Interest is computed as rate / DaysPerYear per day.
        /// </summary>
        private SmartDate _originationDate = new SmartDate(System.DateTime.Today);
        private int _monthsToMaturity = 36;
        private SmartDate _firstPaymentDate = new SmartDate(System.DateTime.Today.AddMonths(1));
        private int _paymentsPerYear = 12;
        private decimal _interestRate = 0.12m;
        private decimal _costOfFunds = 0;
        private int _daysPerYear = 360;
        private decimal _balloonPayment = 0;
        private decimal _amount = 0;
        /// <summary>
        /// Constructed with emptyIsMin false, so an empty maturity date counts as the latest
        /// possible date instead of the earliest.
        /// </summary>
        private SmartDate _maturityDate = new SmartDate(false);
        /// <summary>
        /// Holds the value read on fetch, and the insert and update parameters send this field. The
        /// AdditionalDaysInterest property does not read it; that property computes its value from
        /// the two dates.
        /// </summary>
        private int _additionalDaysInterest = 0;
        private decimal _additionalInterest = 0;
        private decimal _paymentAmount = 0;
        private int _customerID = 0;
        private string _customerName = string.Empty;
        /// <summary>
        /// A new loan starts with the status text "Quote"; a rule limits Status to 50 characters.
        /// </summary>
        private string _status = "Quote";
        private string _loanNumber = string.Empty;
        private string _memo = string.Empty;
        private int _wholegoodID = 0;
        private string _wholegoodDescription = string.Empty;
        private bool _inactive = false;
        private string _remittanceMessage = string.Empty;
        private decimal _sellingPrice = 0;
        private decimal _downPayment = 0;
        private decimal _loanFees = 0;

        //parent check fields
        private int _paymentsPerYearUsed = 0;
        /// <summary>
        /// These snapshot fields record the terms the schedule in _loanDetails was built from. Zero
        /// or empty means the value has not been captured yet. CalculatePayment fills any empty
        /// ones first, then clears the schedule if any snapshot differs from its live property.
        /// FetchObject sets them so that a schedule loaded from the database is kept.
        /// </summary>
        private int _monthsToMaturityUsed = 0;
        private SmartDate _firstPaymentDateUsed = new SmartDate();
        private SmartDate _originationDateUsed = new SmartDate();
        private decimal _interestRateUsed = 0;
        private int _daysPerYearUsed = 0;
        private decimal _balloonPaymentUsed = 0;
        private decimal _amountUsed = 0;

        //child references
        private LoanDetails _loanDetails = LoanDetails.NewLoanDetails();
        /// <summary>
        /// A new loan starts with an empty schedule and notebook. FetchChildren replaces both with
        /// lists read from the reader.
        /// </summary>
        private GenericNotebook _noteBook = GenericNotebook.NewGenericNotebook();

        //properties

        [DataObjectField(true, true)]
        public int LoanID
        {
            // Has no setter. The value comes from the fetched row, or from the @NewLoanID output
            // parameter after an insert. The DataObjectField attribute marks it as the key for
            // data binding.
            get { return _loanId; }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                // This setter shows the pattern most setters here follow: the call happens only on
                // a real change. PropertyHasChanged then marks the object dirty, re-runs the rules
                // tied to that property name and raises change notification.
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }

        public DateTime OriginationDate
        {
            // Read-only date view; edits go through OriginationDateString.
            get { return _originationDate.Date; }
        }

        public string OriginationDateString
        {
            // The text form is used for editing. Assigning it makes SmartDate parse the text into
            // _originationDate.
            get { return _originationDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_originationDate.Equals(value))
                {
                    _originationDate.Text = value;
                    PropertyHasChanged("OriginationDateString");
                }
            }
        }

        public int MonthsToMaturity
        {
            // Rules keep this between 1 and 360. Together with PaymentsPerYear it sets the number
            // of schedule rows.
            get { return _monthsToMaturity; }
            set
            {
                if (!_monthsToMaturity.Equals(value))
                {
                    _monthsToMaturity = value;
                    PropertyHasChanged("MonthsToMaturity");
                }
            }
        }

        public DateTime FirstPaymentDate
        {
            get { return _firstPaymentDate.Date; }
        }
        public string FirstPaymentDateString
        {
            get { return _firstPaymentDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_firstPaymentDate.Equals(value))
                {
                    _firstPaymentDate.Text = value;
                    PropertyHasChanged("FirstPaymentDateString");
                }
            }
        }

        public int PaymentsPerYear
        {
            // A rule allows only 1, 2, 3, 4, 6 or 12. These are the only values for which
            // CalculatePayment assigns due dates, stepping 12 / PaymentsPerYear months each time.
            get { return _paymentsPerYear; }
            set
            {
                if (!_paymentsPerYear.Equals(value))
                {
                    _paymentsPerYear = value;
                    PropertyHasChanged("PaymentsPerYear");
                }
            }
        }

        public decimal InterestRate
        {
            // Annual rate as a fraction. When it is zero, CalculatePayment uses a straight
            // division instead of the annuity formula.
            get { return _interestRate; }
            set
            {
                if (!_interestRate.Equals(value))
                {
                    _interestRate = value;
                    PropertyHasChanged("InterestRate");
                }
            }
        }

        public decimal CostOfFunds
        {
            get { return _costOfFunds; }
            set
            {
                if (!_costOfFunds.Equals(value))
                {
                    _costOfFunds = value;
                    PropertyHasChanged("CostOfFunds");
                }
            }
        }

        public int DaysPerYear
        {
            // A rule allows only 360 or 365; it is the divisor that turns the annual rate into a
            // daily rate.
            get { return _daysPerYear; }
            set
            {
                if (!_daysPerYear.Equals(value))
                {
                    _daysPerYear = value;
                    PropertyHasChanged("DaysPerYear");
                }
            }
        }

        public decimal BalloonPayment
        {
            // The target balance the schedule should end at. CalculatePayment adjusts
            // PaymentAmount until the final balance is within 0.002 of this value. A rule keeps it
            // at 0 or above.
            get { return _balloonPayment; }
            set
            {
                if (!_balloonPayment.Equals(value))
                {
                    _balloonPayment = value;
                    PropertyHasChanged("BalloonPayment");
                }
            }
        }

        public decimal Amount
        {
            get
            {
                // When SellingPrice, DownPayment and LoanFees are all zero, the stored amount from
                // the fetch is returned; otherwise the amount is derived from them. For example
                // 12000 - 2000 + 150 = 10150.
                if (_sellingPrice == 0 && _downPayment == 0 && _loanFees == 0)
                {
                    return _amount;
                }
                else
                {
                    return _sellingPrice - _downPayment + _loanFees;
                }
            }
        }

        public DateTime MaturityDate
        {
            // CalculatePayment sets the maturity date from the due date of the last schedule row.
            get { return _maturityDate.Date; }
        }
        public string MaturityDateString
        {
            get { return _maturityDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_maturityDate.Equals(value))
                {
                    _maturityDate.Text = value;
                    PropertyHasChanged("MaturityDateString");
                }
            }
        }

        public int AdditionalDaysInterest
        {
            // Counts the days beyond 30 only when the gap from origination to the first payment is
            // longer than 31 days. For a 45-day gap this gives 15. A gap of exactly 31 days gives
            // 0, while a 32-day gap gives 2.
            get
            {
                if (FirstPaymentDate.Subtract(OriginationDate) > new System.TimeSpan(31, 0, 0, 0))
                {
                    return FirstPaymentDate.Subtract(OriginationDate).Days - 30;
                }
                else
                {
                    return 0;
                }
            }
        }

        public decimal AdditionalInterest
        {
            // CalculatePayment sets this value when AdditionalDaysInterest is above zero.
            get { return _additionalInterest; }
            set
            {
                if (!_additionalInterest.Equals(value))
                {
                    _additionalInterest = value;
                    PropertyHasChanged("AdditionalInterest");
                }
            }
        }

        public decimal PaymentAmount
        {
            // CalculatePayment first sets this from the annuity formula, rounded to 4 places, and
            // then moves it up or down on each balancing pass.
            get { return _paymentAmount; }
            set
            {
                if (!_paymentAmount.Equals(value))
                {
                    _paymentAmount = value;
                    PropertyHasChanged("PaymentAmount");
                }
            }
        }

        public int CustomerID
        {
            get { return _customerID; }
            set
            {
                if (!_customerID.Equals(value))
                {
                    _customerID = value;
                    PropertyHasChanged("CustomerID");
                }
            }
        }

        public string CustomerName
        {
            // Set from the fetched row for display. It raises no change and is not sent by insert
            // or update.
            get { return _customerName; }
            set { _customerName = value; }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }

        public string LoanNumber
        {
            get { return _loanNumber; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_loanNumber.Equals(value))
                {
                    _loanNumber = value;
                    PropertyHasChanged("LoanNumber");
                }
            }
        }

        public string Memo
        {
            get { return _memo; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        public int WholegoodID
        {
            get { return _wholegoodID; }
            set
            {
                if (!_wholegoodID.Equals(value))
                {
                    _wholegoodID = value;
                    PropertyHasChanged("WholegoodID");
                }
            }
        }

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

        public string WholegoodDescription
        {
            get { return _wholegoodDescription; }
            // Like CustomerName, this is a display value: it raises no change and is not sent on
            // save.
            set
            {
                _wholegoodDescription = value;
            }
        }
        public string RemittanceMessage
        {
            get { return _remittanceMessage; }
            set
            {
                if (!_remittanceMessage.Equals(value))
                {
                    _remittanceMessage = value;
                    PropertyHasChanged("RemittanceMessage");
                }
            }
        }
        public decimal SellingPrice
        {
            get { return _sellingPrice; }
            set
            {
                // SellingPrice, DownPayment and LoanFees also raise "Amount", because Amount has
                // no setter. This keeps bound views current and re-runs the Amount minimum rule.
                if (!_sellingPrice.Equals(value))
                {
                    _sellingPrice = value;
                    PropertyHasChanged("SellingPrice");
                    PropertyHasChanged("Amount");
                }
            }
        }

        public decimal DownPayment
        {
            get { return _downPayment; }
            set
            {
                if (!_downPayment.Equals(value))
                {
                    _downPayment = value;
                    PropertyHasChanged("DownPayment");
                    PropertyHasChanged("Amount");
                }
            }
        }

        public decimal LoanFees
        {
            get { return _loanFees; }
            set
            {
                if (!_loanFees.Equals(value))
                {
                    _loanFees = value;
                    PropertyHasChanged("LoanFees");
                    PropertyHasChanged("Amount");
                }
            }
        }

        public LoanDetails LoanDetails
        {
            // The schedule rows, which CalculatePayment fills and balances; they are saved through
            // UpdateChildren.
            get { return _loanDetails; }
        }

        public GenericNotebook Notebook
        {
            get { return _noteBook; }
        }

        //validation rules
        public override bool IsValid
        {
            // The loan counts as valid only when its own rules pass and both child lists are valid
            // as well.
            get { return base.IsValid && _loanDetails.IsValid && _noteBook.IsValid; }
        }

        public override bool IsDirty
        {
            // A change in either child makes the whole loan dirty, so a save is triggered.
            // DataPortal_Update then checks base.IsDirty separately to decide whether to rewrite
            // the loan row.
            get { return base.IsDirty || _loanDetails.IsDirty || _noteBook.IsDirty; }
        }

        //override common functions
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity.
            return _loanId;
        }

        public void CalculatePayment()
        {
            // On the first call, each snapshot that is still empty takes the current value. A new
            // loan therefore does not count as changed and does not clear an empty schedule.
            if (_paymentsPerYearUsed == 0) _paymentsPerYearUsed = PaymentsPerYear;
            if (_monthsToMaturityUsed == 0) _monthsToMaturityUsed = MonthsToMaturity;
            if (_firstPaymentDateUsed.IsEmpty) _firstPaymentDateUsed = FirstPaymentDate;
            if (_originationDateUsed.IsEmpty) _originationDateUsed = OriginationDate;
            if (_interestRateUsed == 0) _interestRateUsed = InterestRate;
            if (_daysPerYearUsed == 0) _daysPerYearUsed = DaysPerYear;
            if (_balloonPaymentUsed == 0) _balloonPaymentUsed = BalloonPayment;
            if (_amountUsed == 0) _amountUsed = Amount;
            if (string.IsNullOrEmpty(_skippedPaymentsUsed)) _skippedPaymentsUsed = SkippedPayments;

            // The non-short-circuit | evaluates every comparison. If any term differs, the rows
            // are removed from the last index down, so removing a row does not shift the indexes
            // still to be visited. An empty list then leads to the rebuild branch below.
            if (_paymentsPerYearUsed != PaymentsPerYear |
                _monthsToMaturityUsed != MonthsToMaturity |
                _firstPaymentDateUsed != FirstPaymentDate |
                _originationDateUsed != OriginationDate |
                _interestRateUsed != InterestRate |
                _daysPerYearUsed != DaysPerYear |
                _balloonPaymentUsed != BalloonPayment |
                _amountUsed != Amount |
                _skippedPaymentsUsed != SkippedPayments) // LineOfCredit 7/22/08
            {
                for (int i = _loanDetails.Count - 1; i >= 0; i += -1)
                {
                    _loanDetails.RemoveAt(i);
                }
                // The snapshots are re-taken so that the next call counts as changed only if the
                // terms move again.
                _paymentsPerYearUsed = PaymentsPerYear;
                _monthsToMaturityUsed = MonthsToMaturity;
                _firstPaymentDateUsed = FirstPaymentDate;
                _originationDateUsed = OriginationDate;
                _firstPaymentDateUsed = FirstPaymentDate;
                _interestRateUsed = InterestRate;
                _daysPerYearUsed = DaysPerYear;
                _balloonPaymentUsed = BalloonPayment;
                _amountUsed = Amount;
                _skippedPaymentsUsed = SkippedPayments; // LineOfCredit 7/22/08
            }

            // Declared outside the try block so that the overflow handler can include the last gap
            // value in its message.
            decimal dCompare = 0;
            try
            {
                // LineOfCredit 7/22/08 -- BEGIN
                string sSkippedPayments = _skippedPayments;
                // Holds the skipped month numbers as strings, and stays empty when SkippedPayments
                // is empty.
                ArrayList sNewArray = new ArrayList();
                if (!string.IsNullOrEmpty(_skippedPayments))
                {
                    // For example "6, 12" becomes "6,12" and then the entries "6" and "12". An
                    // entry such as "06" would never match, because due months are compared as
                    // unpadded text.
                    sNewArray.AddRange(sSkippedPayments.Replace(" ", "").Split(','));
                }
                // LineOfCredit 7/22/08 -- END

                decimal dAdditionalInterest = 0;
                // Interest for the extra days is rate / DaysPerYear times days times Amount. For
                // example 0.12 / 360 * 15 * 10000 = 50.
                if (this.AdditionalDaysInterest > 0)
                {
                    decimal mCalcTriPerint = _interestRate / _daysPerYear;
                    decimal mCalcLate = mCalcTriPerint * AdditionalDaysInterest;
                    dAdditionalInterest = mCalcLate * Amount;
                    AdditionalInterest = dAdditionalInterest;
                }

                // The values are converted to double because Math.Pow works on doubles; the result
                // is converted back to decimal below.
                double f = Convert.ToDouble(Amount);
                double B = Convert.ToDouble(BalloonPayment);
                double r = Convert.ToDouble(InterestRate);
                double n = Convert.ToDouble(MonthsToMaturity);
                double p = Convert.ToDouble(PaymentsPerYear);
                // Periodic rate: the annual rate divided by the number of payments a year, for
                // example 0.12 / 12 = 0.01.
                double i = r / p;
                double PMT = 0;
                if (i != 0)
                {
                    // Standard level-payment formula with MonthsToMaturity as the period count.
                    // For 10000 at i = 0.01 over 36 periods: 100 / (1 - 1.01^-36) = 100 / 0.3011,
                    // about 332.14.
                    PMT = (Convert.ToDouble(i) * Convert.ToDouble(f)) / (1 - (Math.Pow(1 + Convert.ToDouble(i), n * -1)));
                }
                else
                {
                    // With a zero rate the amount is simply spread evenly, for example 3600 / 36 =
                    // 100.
                    PMT = f / n;
                }
                PaymentAmount = Convert.ToDecimal(PMT);
                PaymentAmount = decimal.Round(PaymentAmount, 4);

                #region SET DUE DATES ON LOAN DETAILS ROWS

                // When rows already exist, only their due dates are refreshed. PaymentNumber and
                // the SkipPayment flags keep their earlier values, and the rows are indexed
                // without a length check.
                if (_loanDetails.Count > 0)
                {
                    // The row count uses integer division. For example 36 months at 4 payments a
                    // year gives 36 * 4 / 12 = 12 rows, and 13 months at 4 a year gives 52 / 12 =
                    // 4 rows.
                    for (int j = 1; j <= MonthsToMaturity * PaymentsPerYear / 12; j++)
                    {
                        LoanDetail detailRow = _loanDetails[j - 1];

                        if (PaymentsPerYear == 12)
                        {
                            // Due dates always step from FirstPaymentDate, not from the previous
                            // row, so month-end clamping does not build up. For example, quarterly
                            // row 3 from Mar 15 is AddMonths(6), which gives Sep 15.
                            detailRow.DueDateString = FirstPaymentDate.AddMonths(j - 1).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 6)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 2).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 4)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 3).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 3)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 4).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 2)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 6).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 1)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 12).ToShortDateString();
                        }
                    }
                }
                else
                {
                    for (int j = 1; j <= MonthsToMaturity * PaymentsPerYear / 12; j++)
                    {
                        // A new row is added and numbered from 1. The date assigned below is
                        // parsed into the row's DueDate, which the skip test then reads.
                        LoanDetail detailRow = _loanDetails.AddNew();
                        detailRow.PaymentNumber = j;
                        if (PaymentsPerYear == 12)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths(j - 1).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 6)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 2).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 4)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 3).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 3)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 4).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 2)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 6).ToShortDateString();
                        }
                        else if (PaymentsPerYear == 1)
                        {
                            detailRow.DueDateString = FirstPaymentDate.AddMonths((j - 1) * 12).ToShortDateString();
                        }

                        // LineOfCredit 7/22/08 -- BEGIN
                        detailRow.SkipPayment = false;
                        // The due month number is converted to text to match the entries in
                        // sNewArray; for example a row due in June gives "6".
                        string sDueMonth = detailRow.DueDate.Month.ToString();
                        // The first and last rows are never flagged. Because the last row can
                        // never be skipped, every flagged row has a following row.
                        if ((sNewArray.Count > 0 && sNewArray.Contains(sDueMonth)) && !(j == 1 || j == MonthsToMaturity * PaymentsPerYear / 12))
                        {
                            detailRow.SkipPayment = true;
                        }
                        // LineOfCredit 7/22/08 -- END
                    }
                }

                // Days of interest for each row: row 1 counts from OriginationDate, and each later
                // row counts from the previous row's due date.
                for (int j = 1; j <= MonthsToMaturity * PaymentsPerYear / 12; j++)
                {
                    LoanDetail detailRow = _loanDetails[j - 1];

                    TimeSpan monthDif;
                    if (j == 1)
                    {
                        // For example, origination on Jan 15 and a first due date of Feb 15 give
                        // 31 days.
                        monthDif = detailRow.DueDate.Subtract(this.OriginationDate);
                        detailRow.DaysOfInterest = monthDif.Days;
                    }
                    else
                    {
                        monthDif = detailRow.DueDate.Subtract(_loanDetails[j - 2].DueDate);
                        detailRow.DaysOfInterest = monthDif.Days;
                    }
                }

                // LineOfCredit 7/22/08 -- BEGIN
                for (int j = 1; j <= (MonthsToMaturity * PaymentsPerYear / 12); j++)
                {
                    // Each skipped row moves its days onto the next row and has its amounts
                    // zeroed. The loop runs forward, so consecutive skips carry forward: rows 6
                    // and 7 with 30 and 31 days leave row 8 with its own days plus 61.
                    LoanDetail detailRow = _loanDetails[j - 1];
                    if (detailRow.SkipPayment && (j + 1) <= MonthsToMaturity)
                    {
                        LoanDetail nextRow = _loanDetails[j];
                        nextRow.DaysOfInterest = nextRow.DaysOfInterest + detailRow.DaysOfInterest;
                        detailRow.DaysOfInterest = 0;
                        detailRow.PaymentAmount = 0;
                        detailRow.Principal = 0;
                        detailRow.Interest = 0;
                        detailRow.PrincipalAndInterest = 0;
                    }
                }
                // LineOfCredit 7/22/08 -- END

                this.MaturityDateString = this._loanDetails[this._loanDetails.Count - 1].DueDateString;

                // Running balance for one balancing pass. Each row's principal is subtracted from
                // it, and it is reset to Amount before the next pass.
                decimal Balance = this.Amount;

                int Iterations = 1;

                // Growth of one unit of payment by maturity at the periodic rate. It is used to turn
                // the remaining gap into a payment change on shorter terms.
                double dPayments = MonthsToMaturity * PaymentsPerYear / 12;
                // For example, with i = 0.01 and 36 payments, (1.01^36 - 1) / 0.01 is about 43.08.
                // With a zero rate the factor is just the number of payments.
                decimal dGrowth = Convert.ToDecimal(i != 0 ? (Math.Pow(1 + i, dPayments) - 1) / i : dPayments);

                // Each pass recomputes every row using the current PaymentAmount. The loop ends
                // only through the break once the gap is within tolerance.
                do
                {
                    for (int j = 1; j <= MonthsToMaturity * PaymentsPerYear / 12; j++)
                    {
                        LoanDetail detailRow = _loanDetails[j - 1];

                        if (j == 1)
                        {
                            // The first row starts from the full loan amount, and each later row
                            // starts from the balance the previous row left.
                            detailRow.BalanceBefore = Amount;
                        }
                        else
                        {
                            detailRow.BalanceBefore = _loanDetails[j - 2].BalanceAfter;
                        }

                        if (detailRow.SkipPayment) // LineOfCredit 7/22/08
                        {
                            // A skipped row leaves the balance unchanged. Its interest days were
                            // already moved to the next row, so that row charges interest on the
                            // longer span.
                            detailRow.BalanceAfter = detailRow.BalanceBefore;
                        }
                        else
                        {
                            // Daily interest on the opening balance. For example 10000 * 0.12 /
                            // 360 * 31 gives about 103.33, so a payment of 332.14 leaves about
                            // 228.81 as principal.
                            detailRow.Interest = detailRow.BalanceBefore * InterestRate / DaysPerYear * detailRow.DaysOfInterest;
                            detailRow.PaymentAmount = PaymentAmount;
                            detailRow.Principal = detailRow.PaymentAmount - detailRow.Interest;
                            detailRow.BalanceAfter = detailRow.BalanceBefore - detailRow.Principal;
                            detailRow.PrincipalAndInterest = detailRow.BalanceBefore + detailRow.Interest;
                        }

                        // A skipped row contributes the principal it already holds, which is zero
                        // when the fold loop cleared it.
                        Balance -= detailRow.Principal;
                    }
                    // The gap is the rounded final balance minus the balloon payment. A positive
                    // gap means the payment is too small to reach the balloon; a negative gap
                    // means it is too large.
                    dCompare = decimal.Round(Balance, 3) - BalloonPayment;
                    Iterations++;
                    if (dCompare > .002M)
                    {
                        if (this.MonthsToMaturity > 119)
                        {
                            // For terms over 119 months the payment moves by a fixed fraction of
                            // the gap. For example a gap of 5.00 raises it by 0.0005, so a long
                            // loan can need many passes.
                            this.PaymentAmount += dCompare / 10000;
                        }
                        else
                        {
                            // For shorter terms the gap is divided by the growth of one unit of
                            // payment over the schedule, so each pass lands close to the target.
                            this.PaymentAmount += dCompare / dGrowth;
                        }
                        // The running balance is reset before the next pass recomputes the
                        // schedule from the start.
                        Balance = this.Amount;
                    }
                    else if (dCompare < -.002M)
                    {
                        if (this.MonthsToMaturity > 119)
                        {
                            this.PaymentAmount -= (dCompare / 10000) * -1;
                        }
                        else
                        {
                            // With a negative gap, (dCompare / dGrowth) * -1 is positive, so
                            // subtracting it lowers the payment. For example a gap of -43.08 with
                            // a factor of 43.08 lowers the payment by 1.00.
                            this.PaymentAmount -= (dCompare / dGrowth) * -1;
                        }
                        Balance = this.Amount;
                    }
                    else
                    {
                        // Stops once the gap is within plus or minus 0.002.
                        break;
                    }
                } while (0 == 0);
                #endregion
            }
            catch (OverflowException oe)
            {
                // Arithmetic overflow is wrapped in a new exception whose message holds the last
                // gap, and the original is kept as the inner exception.
                throw new Exception("The value of dCompare is: " + dCompare.ToString(), oe);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns this period's interest and principal through the ref parameters. The base is the
        /// balance since the last posted transaction, or since origination when there are no
        /// transactions. Any accrued interest from the latest loan transaction is added. Principal
        /// comes from the scheduled payment for a payoff, and from the schedule row's closing
        /// balance otherwise.
        /// </summary>
        public void CalculatePrincipalInterest(ref decimal dPrincipal, ref decimal dInterest, NoteTransactionItems noteTransactions, DateTime documentDate, bool bForPayoff, LoanDetail currentLoanDetail, LoanTransaction mostRecentLoanTransaction)
        {
            int iDays = 0;
            DateTime lastPaymentDate;
            decimal principalBalance = 0.00M;
            decimal dInterestAccrued = 0.00M;

            // With no transactions, interest runs from OriginationDate on the full Amount.
            if (noteTransactions == null || noteTransactions.Count == 0)
            {
                lastPaymentDate = this.OriginationDate;
                principalBalance = this.Amount;
            }
            else
            {
                // Only the PostedDate and LineType of the item returned by GetLastPayment are used
                // here.
                NoteTransactionItem lastPayment = noteTransactions.GetLastPayment();
                lastPaymentDate = lastPayment.PostedDate;
                if (lastPayment.LineType == "Disbursement")
                {
                    // When the last item is a disbursement posted on or after the document date,
                    // nothing counts as outstanding yet, so the interest is zero.
                    if (documentDate <= lastPaymentDate)
                    {
                        principalBalance = 0.0M;
                    }
                    else
                    {
                        principalBalance = CalculateOutstandingPrincipal(noteTransactions);
                    }
                }
                else
                {
                    principalBalance = CalculateOutstandingPrincipal(noteTransactions);
                }
            }
            // Whole days from the last posting to the document date. A document date earlier than
            // the last posting gives negative days, and so negative interest.
            TimeSpan difference = documentDate - lastPaymentDate;
            iDays = difference.Days;
            // Rounded to cents. For example a balance of 5000 * 0.12 / 360 * 30 gives 50.00.
            dInterest = (decimal)SqlDecimal.Round(principalBalance * this.InterestRate / DaysPerYear * iDays, 2);

            // LineOfCredit 7/22/08 -- BEGIN
            if (mostRecentLoanTransaction != null)
            {
                // The accrued interest carried on the latest loan transaction is added to the
                // interest computed for the period.
                dInterestAccrued = mostRecentLoanTransaction.AccruedInterest;
                dInterest = dInterest + dInterestAccrued;
            }
            // LineOfCredit 7/22/08 -- END

            if (bForPayoff)
            {
                // For a payoff, principal is zero only when the document date is on or before the
                // last posting and nothing is outstanding. Otherwise it is PaymentAmount minus
                // interest, for example 332.14 - 50.00 = 282.14.
                if (documentDate <= lastPaymentDate && principalBalance == 0.00M)
                {
                    dPrincipal = 0.0M;
                }
                else
                {
                    dPrincipal = (decimal)SqlDecimal.Round(this.PaymentAmount - dInterest, 2);
                }
            }
            else
            {
                dPrincipal = 0.0M;
                // For a regular payment, principal is the outstanding balance minus the schedule
                // row's BalanceAfter, so currentLoanDetail must be non-null on this path.
                dPrincipal = principalBalance - currentLoanDetail.BalanceAfter;
            }
        }

        /// <summary>
        /// Adds debit minus credit over "Disbursement" and "Principal" lines and ignores every
        /// other line type. For example a disbursement debit of 10000 and a principal credit of
        /// 1500 give 8500.
        /// </summary>
        public decimal CalculateOutstandingPrincipal(NoteTransactionItems noteTransactions)
        {
            decimal dOutstandingPrincipal = 0.00M;
            decimal dDisbursements = 0.00M;
            decimal dPrincipal = 0.00M;

            // The foreach throws if noteTransactions is null, as do the three fee methods below.
            foreach (NoteTransactionItem newNoteTransaction in noteTransactions)
            {
                if (newNoteTransaction.LineType == "Disbursement")
                {
                    dDisbursements += (newNoteTransaction.AmountDebit - newNoteTransaction.AmountCredit);
                }
                else if (newNoteTransaction.LineType == "Principal")
                {
                    dPrincipal += (newNoteTransaction.AmountDebit - newNoteTransaction.AmountCredit);
                }
            }
            dOutstandingPrincipal = dDisbursements + dPrincipal;
            return dOutstandingPrincipal;
        }

        /// <summary>
        /// Sums credit minus debit for "Late Fee" lines whose TransactionDetailID is 0. For example
        /// two such fees of 25 give 50. Lines with any other detail id are left out of the total.
        /// </summary>
        public decimal CalculateUnpaidLateFees(NoteTransactionItems noteTransactions)
        {
            decimal lateFees = 0.00M;
            foreach (NoteTransactionItem newNoteTransaction in noteTransactions)
            {
                if ((newNoteTransaction.LineType == "Late Fee" & newNoteTransaction.TransactionDetailID == 0))
                {
                    lateFees += (newNoteTransaction.AmountCredit - newNoteTransaction.AmountDebit);
                }
            }
            return lateFees;
        }
        /// <summary>
        /// Same calculation as the late fees, restricted to "NSF Fee" lines.
        /// </summary>
        public decimal CalculateUnpaidNSFFees(NoteTransactionItems noteTransactions)
        {
            decimal nsfFees = 0.00M;
            foreach (NoteTransactionItem newNoteTransaction in noteTransactions)
            {
                if ((newNoteTransaction.LineType == "NSF Fee" & newNoteTransaction.TransactionDetailID == 0))
                {
                    nsfFees += (newNoteTransaction.AmountCredit - newNoteTransaction.AmountDebit);
                }
            }
            return nsfFees;
        }

        /// <summary>
        /// Same calculation again, for "Other Loan Fee" lines.
        /// </summary>
        public decimal CalculateUnpaidOtherLoanFees(NoteTransactionItems noteTransactions)
        {
            decimal otherLoanFees = 0.00M;
            foreach (NoteTransactionItem newNoteTransaction in noteTransactions)
            {
                if ((newNoteTransaction.LineType == "Other Loan Fee" & newNoteTransaction.TransactionDetailID == 0))
                {
                    otherLoanFees += (newNoteTransaction.AmountCredit - newNoteTransaction.AmountDebit);
                }
            }
            return otherLoanFees;
        }

        /// <summary>
        /// Runs the GenerateLoanTransactionDetails stored procedure for the given loan through the
        /// DataPortal; the returned command object is not used.
        /// </summary>
        public static void GenerateLoanTransactionDetails(int loanid)
        {
            var dcmd = DataPortal.Execute<GenerateLoanTransactions>(new GenerateLoanTransactions(loanid));
        }

        /// <summary>
        /// Each rule is tied to a property name, so PropertyHasChanged on that name re-runs it.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule<Loan>(ValidateFirstPaymentDate<Loan>, "FirstPaymentDateString");
            ValidationRules.AddRule<Loan>(ValidatePaymentsPerYear<Loan>, "PaymentsPerYear");
            ValidationRules.AddRule<Loan>(ValidateDaysPerYear<Loan>, "DaysPerYear");
        }

        private void AddCommonRules()
        {
            // The text limits match the 50-character cap on Status and SkippedPayments.
            ValidationRules.AddRule(Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Status", 50));

            ValidationRules.AddRule(Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SkippedPayments", 50)); // LineOfCredit 7/22/08

            // Amount has no setter, so this minimum of 1 is re-checked when SellingPrice,
            // DownPayment or LoanFees raise "Amount", and when all rules run.
            ValidationRules.AddRule(Validation.CommonRules.MinValue<Decimal>, new CommonRules.MinValueRuleArgs<Decimal>("Amount", "Amount", 1));
            ValidationRules.AddRule(Validation.CommonRules.MinValue<Decimal>, new CommonRules.MinValueRuleArgs<Decimal>("BalloonPayment", "Balloon Payment", 0));
            ValidationRules.AddRule(Validation.CommonRules.MinValue<Int32>, new CommonRules.MinValueRuleArgs<Int32>("MonthsToMaturity", "Months To Maturity", 1));
            ValidationRules.AddRule(Validation.CommonRules.MaxValue<Int32>, new CommonRules.MaxValueRuleArgs<Int32>("MonthsToMaturity", "Months To Maturity", 360));
            ValidationRules.AddRule(Validation.CommonRules.MinValue<Decimal>, new CommonRules.MinValueRuleArgs<Decimal>("CostOfFunds", "Cost Of Funds", 0));
        }

        /// <summary>
        /// CSLA calls this override to register the rules; the common rules go in before the custom
        /// ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        private static bool ValidateFirstPaymentDate<T>(T target, Validation.RuleArgs e) where T : Loan
        {
            // The check is skipped when either date is empty (MinValue). Otherwise equal dates
            // fail, for example Jan 1 and Jan 1, and only a first payment strictly after
            // origination passes.
            if ((target.FirstPaymentDate != DateTime.MinValue) && (target.OriginationDate != DateTime.MinValue) && (target.FirstPaymentDate <= target.OriginationDate))
            {
                e.Description = "The First Payment date cannot be less than or equal to the Origination Date.";
                return false;
            }
            return true;
        }

        private static bool ValidatePaymentsPerYear<T>(T target, Validation.RuleArgs e) where T : Loan
        {
            // These are exactly the frequencies for which CalculatePayment assigns due dates.
            if (target.PaymentsPerYear != 1 && target.PaymentsPerYear != 2 && target.PaymentsPerYear != 3 && target.PaymentsPerYear != 4 && target.PaymentsPerYear != 6 && target.PaymentsPerYear != 12)
            {
                e.Description = "The number of Payments per Year must be either 1, 2, 3, 4, 6 or 12.";
                return false;
            }
            return true;
        }

        private static bool ValidateDaysPerYear<T>(T target, Validation.RuleArgs e) where T : Loan
        {
            // 360 and 365 are the only day counts accepted for the daily-rate divisor.
            if (target.DaysPerYear != 360 && target.DaysPerYear != 365)
            {
                e.Description = "The number of Days Per Year must be either 360 or 365.";
                return false;
            }
            return true;
        }

        //factory methods

        public static Loan NewLoan()
        {
            // Goes through DataPortal_Create, which runs locally and only checks rules on the
            // field defaults.
            return DataPortal.Create<Loan>();
        }

        public static Loan GetLoan(int id)
        {
            // The id travels inside a serializable Criteria object to DataPortal_Fetch.
            return DataPortal.Fetch<Loan>(new Criteria(id));
        }

        public static void DeleteLoan(int id)
        {
            // Routes to DataPortal_Delete(Criteria), which runs the DeleteLoan procedure.
            DataPortal.Delete(new Criteria(id));
        }

        //constructor is private to enforce Creation through Factory
        private Loan() { /* require use of factory methods */ }

        //DataPortal methods


        [RunLocal()]
        protected override void DataPortal_Create()
        {
            // Running the rules at once makes a new loan show its broken rules from the defaults;
            // for example Amount 0 fails the minimum of 1.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // The read runs inside a transaction that commits after all three result sets are read
            // and rolls back on any error, which is then rethrown.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // The procedure returns three result sets in a fixed order: the loan row, then the
                // schedule rows, then the notes.
                cm.CommandText = "GetLoansByLoanID";

                cm.Parameters.AddWithValue("@LoanID", criteria.ID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // The rules run after the loan fields are filled but before the children are
                    // loaded.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Moves to the single loan row; every read below takes its values from it.
            dr.Read();
            _loanId = dr.GetInt32("LoanID");
            _companyID = dr.GetInt32("CompanyID");
            // Passing the field's own EmptyIsMin setting keeps how an empty date compares;
            // maturity therefore keeps treating empty as the latest date.
            _originationDate = dr.GetSmartDate("OriginationDate", _originationDate.EmptyIsMin);
            _monthsToMaturity = dr.GetInt32("MonthsToMaturity");
            _firstPaymentDate = dr.GetSmartDate("FirstPaymentDate", _firstPaymentDate.EmptyIsMin);
            _paymentsPerYear = dr.GetInt32("PaymentsPerYear");
            _interestRate = dr.GetDecimal("InterestRate");
            _costOfFunds = dr.GetDecimal("CostOfFunds");
            _daysPerYear = dr.GetInt32("DaysPerYear");
            _balloonPayment = dr.GetDecimal("BalloonPayment");
            _amount = dr.GetDecimal("LoanAmount");
            _maturityDate = dr.GetSmartDate("MaturityDate", _maturityDate.EmptyIsMin);
            _additionalDaysInterest = dr.GetInt32("AdditionalDaysInterest");
            _additionalInterest = dr.GetDecimal("AdditionalInterest");
            _paymentAmount = dr.GetDecimal("PaymentAmount");
            _customerID = dr.GetInt32("CustomerID");
            _customerName = dr.GetString("CustomerName");
            _status = dr.GetString("Status");
            _loanNumber = dr.GetString("LoanNumber");
            _memo = dr.GetString("Memo");
            _wholegoodID = dr.GetInt32("WholegoodID");
            _wholegoodDescription = dr.GetString("WholegoodDescription");
            _inactive = dr.GetBoolean("Inactive");
            _remittanceMessage = dr.GetString("RemittanceMessage");
            // Any failure reading these three columns is swallowed. A failure on one leaves it and
            // the ones after it at their earlier values, which are zero on a fresh object.
            try
            {
                _sellingPrice = dr.GetDecimal("SellingPrice");
                _downPayment = dr.GetDecimal("DownPayment");
                _loanFees = dr.GetDecimal("LoanFees");
            }
            catch { }

            // Taking the snapshots here makes CalculatePayment treat the loaded schedule as
            // current, so it keeps the fetched rows unless a term is later changed.
            _paymentsPerYearUsed = PaymentsPerYear;
            _monthsToMaturityUsed = MonthsToMaturity;
            _firstPaymentDateUsed = FirstPaymentDate;
            _originationDateUsed = OriginationDate;
            _interestRateUsed = InterestRate;
            _daysPerYearUsed = DaysPerYear;
            _balloonPaymentUsed = BalloonPayment;
            _amountUsed = Amount;

            // LineOfCredit 7/22/08 -- BEGIN
            _PastDuePrincipal = dr.GetDecimal("PastDuePrincipal");
            // The past-due buckets are read straight into the fields, so no change notification is
            // raised.
            _PastDue30 = dr.GetDecimal("PastDue30");
            _PastDue60 = dr.GetDecimal("PastDue60");
            _PastDue90 = dr.GetDecimal("PastDue90");
            _PastDue120 = dr.GetDecimal("PastDue120");
            _PastDue150 = dr.GetDecimal("PastDue150");
            _PastDueOver150 = dr.GetDecimal("PastDueOver150");
            // LineOfCredit 7/22/08 -- END
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Each NextResult advances to the next set in the procedure's order. The schedule must
            // be read before the notebook.
            dr.NextResult();
            _loanDetails = LoanDetails.GetLoanDetails(dr);

            dr.NextResult();
            _noteBook = GenericNotebook.GetGenericNotebook(dr);
        }

        /// <summary>
        /// The loan row and its children are written in one transaction, so a failure in either
        /// rolls both back.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteInsert(tr);
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddLoan";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();

                // Takes the new key from the output parameter; UpdateChildren then stamps it on
                // every child.
                _loanId = Convert.ToInt32(cm.Parameters["@NewLoanID"].Value);
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@OriginationDate", _originationDate.DBValue);
            cm.Parameters.AddWithValue("@MonthsToMaturity", _monthsToMaturity);
            cm.Parameters.AddWithValue("@FirstPaymentDate", _firstPaymentDate.DBValue);
            cm.Parameters.AddWithValue("@PaymentsPerYear", _paymentsPerYear);
            cm.Parameters.AddWithValue("@InterestRate", _interestRate);
            cm.Parameters.AddWithValue("@CostOfFunds", _costOfFunds);
            cm.Parameters.AddWithValue("@DaysPerYear", _daysPerYear);
            cm.Parameters.AddWithValue("@BalloonPayment", _balloonPayment);
            cm.Parameters.AddWithValue("@LoanAmount", _amount);
            cm.Parameters.AddWithValue("@MaturityDate", _maturityDate.DBValue);
            cm.Parameters.AddWithValue("@AdditionalDaysInterest", _additionalDaysInterest);
            cm.Parameters.AddWithValue("@AdditionalInterest", _additionalInterest);
            cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@Status", _status);
            // An empty loan number or memo is sent as DBNull, so the column is stored as NULL
            // rather than as an empty string.
            if (_loanNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@LoanNumber", _loanNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@LoanNumber", DBNull.Value);
            }
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@RemittanceMessage", _remittanceMessage);
            cm.Parameters.AddWithValue("@SellingPrice", _sellingPrice);
            cm.Parameters.AddWithValue("@DownPayment", _downPayment);
            cm.Parameters.AddWithValue("@LoanFees", _loanFees);
            // Registered as an output so that AddLoan can return the generated key.
            cm.Parameters.AddWithValue("@NewLoanID", _loanId);
            cm.Parameters["@NewLoanID"].Direction = ParameterDirection.Output;
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // The loan row is rewritten only when its own fields changed, while the
                    // children are always passed to their Update.
                    if (base.IsDirty)
                    {
                        ExecuteUpdate(tr);
                    }
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateLoan";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LoanID", _loanId);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@OriginationDate", _originationDate.DBValue);
            cm.Parameters.AddWithValue("@MonthsToMaturity", _monthsToMaturity);
            cm.Parameters.AddWithValue("@FirstPaymentDate", _firstPaymentDate.DBValue);
            cm.Parameters.AddWithValue("@PaymentsPerYear", _paymentsPerYear);
            cm.Parameters.AddWithValue("@InterestRate", _interestRate);
            cm.Parameters.AddWithValue("@CostOfFunds", _costOfFunds);
            cm.Parameters.AddWithValue("@DaysPerYear", _daysPerYear);
            cm.Parameters.AddWithValue("@BalloonPayment", _balloonPayment);
            cm.Parameters.AddWithValue("@LoanAmount", _amount);
            cm.Parameters.AddWithValue("@MaturityDate", _maturityDate.DBValue);
            cm.Parameters.AddWithValue("@AdditionalDaysInterest", _additionalDaysInterest);
            cm.Parameters.AddWithValue("@AdditionalInterest", _additionalInterest);
            cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@Status", _status);
            if (_loanNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@LoanNumber", _loanNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@LoanNumber", DBNull.Value);
            }
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@RemittanceMessage", _remittanceMessage);
            cm.Parameters.AddWithValue("@SellingPrice", _sellingPrice);
            cm.Parameters.AddWithValue("@DownPayment", _downPayment);
            cm.Parameters.AddWithValue("@LoanFees", _loanFees);
        }

        /// <summary>
        /// Every schedule row and note is stamped with this loan's id before its list saves on the
        /// same transaction. This is how rows created before the first insert get the new key.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            // Update child objects

            foreach (LoanDetail item in _loanDetails)
            {
                item.LoanID = this.LoanID;
            }
            _loanDetails.Update(tr, this);

            foreach (GenericNote item in _noteBook)
            {
                item.ParentId = this.LoanID;
                // Each note gets the fixed parent type 6 together with this loan's id as its
                // parent id.
                item.ParentType = 6;
            }

            _noteBook.Update(tr, this);
        }

        protected override void DataPortal_DeleteSelf()
        {
            // Deleting a loaded object uses the same path as the static DeleteLoan, keyed by its
            // current id.
            DataPortal_Delete(new Criteria(_loanId));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteDelete(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Only the loan id is sent to DeleteLoan; the children are not deleted in this method.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteLoan";
                cm.Parameters.AddWithValue("@LoanID", criteria.ID);

                cm.ExecuteNonQuery();
            }
        }

        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// Serializable so the DataPortal can carry the id to the server-side fetch and delete.
            /// </summary>
            public int ID;
            public Criteria(int id)
            {
                ID = id;
            }
        }

        [Serializable()]
        private class GenerateLoanTransactions : CommandBase
        {
            /// <summary>
            /// Key of the loan whose transaction details the command generates.
            /// </summary>
            private int _LoanID;

            internal GenerateLoanTransactions(int LoanID)
            {
                _LoanID = LoanID;
            }
            protected override void DataPortal_Execute()
            {
                using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 lets the procedure run with no time limit.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GenerateLoanTransactionDetails";

                        cm.Parameters.AddWithValue("@LoanID", _LoanID);
                        cm.ExecuteNonQuery();
                    }
                }
            }
        }
    }

}
