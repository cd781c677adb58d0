/*
 * Holds one read-only row of unapplied credit or payment data, built by the owning list from the
 * current row of a SafeDataReader, and computes a finance charge from the fetched values.
 * GetUnappliedCredit calls the private constructor, which runs FetchObject to copy columns into
 * fields. The credit and remaining amounts are negated on the way in, and OriginalAmountRemaining
 * starts equal to the negated remaining amount. Columns that only some result sets carry are read
 * inside empty catch blocks, so a failed read keeps the field's initializer.
 * CalculateFinanceCharge then works only from the fetched PayorID, dates, rate and
 * AmountRemaining.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;

    [Serializable()]
    public class UnappliedCredit : ReadOnlyBase<UnappliedCredit>
    {
        #region Business Properties and Methods

        private Int32 _id = 0;
        private Int32 _gLAccountID = 0;
        private String _glAccountDescription = String.Empty;
        private Decimal _amountCredit = 0;
        /// <summary>
        /// Built with false, so an empty posted date reads back as DateTime.MaxValue through
        /// PostedDate and as empty text through PostedDateString.
        /// </summary>
        private Csla.SmartDate _postedDate = new SmartDate(false);
        private String _documentType = String.Empty;
        private Int32 _documentID = 0;
        private Csla.SmartDate _documentDate = new SmartDate(DateTime.Today);
        private Decimal _amountRemaining = 0;
        private Decimal _originalAmountRemaining = 0;
        private Int32 _invoiceNumber = 0;
        private String _supplierReference = String.Empty;
        /// <summary>
        /// Built with true, so while this field stays empty SupplierInvoiceDate reads as
        /// DateTime.MinValue, unlike the dates above and below that read as MaxValue when empty.
        /// </summary>
        private Csla.SmartDate _supplierInvoiceDate = new SmartDate(true);
        //since the list retrieved by this class is a union of supplier credits and customer payments to be applied....
        //we need to include enough fields to be able to display both...
        private Int32 _supplierID = 0;
        private String _supplierName = String.Empty;
        private Decimal _amountToApply = 0;
        /// <summary>
        /// Every fetched row starts selected, and only the setter changes it.
        /// </summary>
        private Boolean _isSelected = true;
        private String _homeLocation = string.Empty;
        private Int32 _payorID = 0;					// these are needed for
        private String _payorName = string.Empty;		// calculating finance charges
        private Decimal _financeChargeRate = 0;			// when doing invoices
        /// <summary>
        /// Empty reads as MaxValue, which CalculateFinanceCharge treats as never charged.
        /// </summary>
        private Csla.SmartDate _lastFinanceChargeDate = new SmartDate(false);
        /// <summary>
        /// Empty reads as MaxValue, and CalculateFinanceCharge then skips the grace-day addition.
        /// </summary>
        private Csla.SmartDate _dueDate = new SmartDate(false);
        private String _detailMemo = String.Empty;		// reference field we need for new billing customer receipt GUI
        private String _headerMemo = String.Empty;
        private Int32 _parentBill = 0;
        /// <summary>
        /// An eight-byte array until FetchObject replaces it with the raw DocumentCheckStamp column
        /// value; the getter returns this same array reference.
        /// </summary>
        private Byte[] _documentCheckStamp = new Byte[8];
        private Int32 _documentCheckID = 0;

        public String HomeLocation
        {
            get
            {
                return _homeLocation;
            }
        }

        public Int32 PayorID
        {
            get
            {
                return this._payorID;
            }
        }

        public String PayorName
        {
            get
            {
                return this._payorName;
            }
        }

        public Decimal FinanceChargeRate
        {
            get
            {
                return this._financeChargeRate;
            }
        }

        public DateTime LastFinanceChargeDate
        {
            get
            {
                return this._lastFinanceChargeDate.Date;
            }
        }

        public String LastFinanceChargeDateString
        {
            get
            {
                return this._lastFinanceChargeDate.Text;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return this._dueDate.Date;
            }
        }

        public String DetailMemo
        {
            get
            {
                return this._detailMemo;
            }
        }

        public String HeaderMemo
        {
            get
            {
                return this._headerMemo;
            }
        }

        // used for grouping cap statements and/or invoices
        public Int32 ParentBill
        {
            get { return this._parentBill; }
            set { this._parentBill = value; }
        }

        public Byte[] DocumentCheckStamp
        {
            get
            {
                return this._documentCheckStamp;
            }
        }

        public Int32 DocumentCheckID
        {
            get
            {
                return this._documentCheckID;
            }
        }
        public Int32 SupplierID
        {
            get
            {
                return this._supplierID;
            }
        }

        public String SupplierName
        {
            get
            {
                return this._supplierName;
            }
        }

        public Decimal AmountToApply
        {
            get
            {
                return this._amountToApply;
            }
            set
            {
                // Forces a value that is zero or negative, matching the sign FetchObject gives the
                // amounts: 25 becomes -25, while -25 and 0 are kept as given.
                if (value > 0)
                {
                    value = value * -1;
                }
                this._amountToApply = value;
            }
        }

        public Boolean IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                this._isSelected = value;
            }
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public Int32 ID
        {
            get
            {
                return this._id;
            }
        }

        public Int32 GLAccountID
        {
            get
            {
                return this._gLAccountID;
            }
        }

        public String GlAccountDescription
        {
            get
            {
                return this._glAccountDescription;
            }
        }

        public Decimal AmountCredit
        {
            get
            {
                return this._amountCredit;
            }
        }

        public Int32 DocumentID
        {
            get
            {
                return this._documentID;
            }
        }

        public String SupplierReference
        {
            get
            {
                return this._supplierReference;
            }
        }

        public DateTime PostedDate
        {
            get
            {
                return this._postedDate.Date;
            }
        }

        public String PostedDateString
        {
            get
            { return this._postedDate.Text; }
        }

        public String DocumentType
        {
            get
            {
                return this._documentType;
            }
        }

        /// <summary>
        /// Returns the TransactionDetailID read in FetchObject as the identity value CSLA asks for.
        /// </summary>
        protected override object GetIdValue()
        {
            return this._id;
        }

        public DateTime DocumentDate
        {
            get
            {
                return this._documentDate.Date;
            }
        }

        public Decimal AmountRemaining
        {
            get
            {
                return this._amountRemaining;
            }
            // Writable, so it can drift from OriginalAmountRemaining, which keeps the fetched
            // value unless it is set separately; CalculateFinanceCharge uses the current value.
            set { this._amountRemaining = value; }
        }

        public Decimal OriginalAmountRemaining
        {
            get
            {
                return this._originalAmountRemaining;
            }
            set
            {
                this._originalAmountRemaining = value;
            }
        }

        public Int32 InvoiceNumber
        {
            get
            {
                return this._invoiceNumber;
            }
        }

        public DateTime SupplierInvoiceDate
        {
            get
            {
                return this._supplierInvoiceDate.Date;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Only the owning list calls this, once per reader row; the reader must already be
        /// positioned on a row.
        /// </summary>
        internal static UnappliedCredit GetUnappliedCredit(SafeDataReader dr)
        {
            return new UnappliedCredit(dr);
        }

        private UnappliedCredit(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        // public methods
        public Decimal CalculateFinanceCharge(DateTime ThroughDate, Int32 GraceDays, DateTime OverrideDate)
        {
            // Sums AmountRemaining times FinanceChargeRate once per day, from a start date through
            // ThroughDate inclusive. A row with PayorID 0, which is also its value when that
            // column could not be read, yields no charge.
            if (this.PayorID == 0)
            {
                return 0;
            }

            DateTime startDate;
            // The start is the due date plus GraceDays, so a due date on day 1 with GraceDays 10
            // starts on day 11. An empty due date reads as MaxValue and is kept as is, so no
            // earlier ThroughDate counts a day.
            startDate = this.DueDate == DateTime.MaxValue ? this.DueDate : this.DueDate.AddDays(GraceDays);
            // OverrideDate can only move the start later; DateTime.MinValue means no override.
            if (OverrideDate != DateTime.MinValue && OverrideDate > startDate)
            {
                startDate = OverrideDate;
            }

            // MaxValue marks a credit never charged, because an empty SmartDate(false) reads as
            // MaxValue. A charge date on or after the start restarts the count on the following day,
            // so days already charged are not counted again.
            if (this.LastFinanceChargeDate != DateTime.MaxValue && this.LastFinanceChargeDate >= startDate)
            {
                startDate = this.LastFinanceChargeDate.AddDays(1);
            }

            Decimal total;
            total = 0;

            // Counts each day inclusively: a start on day 11 and a ThroughDate on day 13 give
            // three days, so AmountRemaining 200 at rate 0.001 adds 0.2 per day, for 0.6.
            // AmountRemaining is negated on fetch, so the total carries its sign. A ThroughDate
            // before the start returns 0.
            for (; startDate <= ThroughDate; startDate = startDate.AddDays(1))
            {
                total += (this.AmountRemaining) * (this.FinanceChargeRate);
            }

            return total;
        }

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // fetch information about object
            FetchObject(dr);
            // fetch child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // These columns are read outside any try block, so every result set must supply them;
            // a failed read here aborts the whole fetch.
            this._id = dr.GetInt32("TransactionDetailID");
            this._amountCredit = dr.GetDecimal("AmountCredit");
            // Stored negated: a column value of -50 becomes 50, and 50 becomes -50.
            this._amountCredit *= -1;

            this._documentID = dr.GetInt32("DocumentReferenceID");
            this._postedDate = dr.GetSmartDate("PostedDate", this._postedDate.EmptyIsMin);
            this._documentType = dr.GetString("DocumentType");
            this._documentDate = dr.GetSmartDate("DocumentDate", this._documentDate.EmptyIsMin);
            this._amountRemaining = dr.GetDecimal("AmountRemaining");
            this._amountRemaining *= -1;
            // Taken after negation, so OriginalAmountRemaining starts equal to AmountRemaining.
            this._originalAmountRemaining = this._amountRemaining;
            // Read raw and cast, so the column must hold a byte array.
            this._documentCheckStamp = (Byte[])dr["DocumentCheckStamp"];
            this._documentCheckID = dr.GetInt32("DocumentCheckID");
            this._invoiceNumber = dr.GetInt32("InvoiceNumber");

            // detailmemo value
            try
            { this._detailMemo = dr.GetString("DetailMemo"); }
            catch { }

            // headermemo value
            try
            { this._headerMemo = dr.GetString("HeaderMemo"); }
            catch { }

            // Each optional column sits in its own try, so one missing value does not discard the
            // others. Inside this block, though, a failure on SupplierID also skips SupplierName
            // and SupplierReference.
            try
            {
                this._supplierID = dr.GetInt32("SupplierID");
                this._supplierName = dr.GetString("SupplierName");
                this._supplierReference = dr.GetString("SupplierReference");
            }
            catch { }

            try
            {
                // Uses the one-argument overload, which treats a null as an empty date that reads
                // as MinValue, matching this field's initializer.
                this._supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate");
            }
            catch { }

            // Required like the columns above: it has no try, so a missing column fails the fetch.
            this._homeLocation = dr.GetString("HomeLocation");
            // Left at 0 when unreadable, which makes CalculateFinanceCharge return 0.
            try
            { this._payorID = dr.GetInt32("PayorID"); }
            catch { }
            try
            { this._financeChargeRate = dr.GetDecimal("FinanceChargeRate"); }
            catch { }
            // Passing the field's EmptyIsMin (false) keeps a null column reading as MaxValue, the
            // never-charged marker.
            try
            { this._lastFinanceChargeDate = dr.GetSmartDate("LastFinanceChargeDate", this._lastFinanceChargeDate.EmptyIsMin); }
            catch { }
            try
            { this._dueDate = dr.GetSmartDate("DueDate", this._dueDate.EmptyIsMin); }
            catch { }
            try
            { this._payorName = dr.GetString("PayorName"); }
            catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        { }
        #endregion

    }
}
