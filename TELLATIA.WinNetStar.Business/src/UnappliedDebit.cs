/*
 * Holds one read-only row of unapplied debit data, built by UnappliedDebits from the current
 * SafeDataReader row. The private constructor runs FetchObject, which reads a fixed set of
 * required columns outright. It reads three optional ones (DueDate, PayorName, HeaderMemo) inside
 * empty catch blocks that keep the field's default on failure. Unlike UnappliedCredit, amounts
 * keep the sign the column has. Every public member is a getter over a field set during
 * construction.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Security.Permissions;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;

    [Serializable()]
    public class UnappliedDebit : ReadOnlyBase<UnappliedDebit>
    {
        #region Business Properties and Methods
        private Int32 _id = 0;
        private Int32 _gLAccountID = 0;
        private String _glAccountDescription = string.Empty;
        private Decimal _amountDebit = 0;
        private Decimal _amountCredit = 0;
        private Int32 _documentID = 0;
        private Int32 _invoiceNumber = 0;
        private Int32 _transactionID = 0;
        private Int32 _documentLineID = 0;
        private Int32 _referencedAccountId = 0;
        private String _referencedAccountDescription = String.Empty;
        private Int32 _offsetAccountID = 0;
        private Int32 _payToID = 0;
        private Int32 _updateFromEntityID = 0;
        private Csla.SmartDate _createdDateTime = new SmartDate(System.DateTime.Today);
        private String _createdBy = String.Empty;
        private String _lastModifiedBy = String.Empty;
        private Csla.SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        private String _currencyID = string.Empty;
        private Double _currencyExchangeRate = 0;
        /// <summary>
        /// Built with false, so an empty posted date reads as DateTime.MaxValue and as empty text
        /// through PostedDateString.
        /// </summary>
        private Csla.SmartDate _postedDate = new SmartDate(false);
        private String _documentType = String.Empty;
        private Csla.SmartDate _documentDate = new SmartDate(System.DateTime.Today);
        private Decimal _amountDue = 0;
        private String _headerMemo = string.Empty;		// added for better guis
        private String _homeLocation = string.Empty;	// added for better guis
        private Int32 _payorID = 0;						// added for better guis
        private String _payorName = string.Empty;        // added for better guis
        /// <summary>
        /// A plain DateTime rather than a SmartDate: if the DueDate read fails, it stays
        /// default(DateTime), that is, DateTime.MinValue.
        /// </summary>
        private DateTime _dueDate;                      //added for Billing
        /// <summary>
        /// Read as a required column in FetchObject, so it has no separate default.
        /// </summary>
        private Int32 _paymentTermsOverride;            //added for Billing
        /// <summary>
        /// An eight-byte array until FetchObject replaces it with the raw DocumentCheckStamp value;
        /// DocumentCheckStamp returns this same array reference.
        /// </summary>
        private Byte[] _documentCheckStamp = new Byte[8];
        private Int32 _documentCheckID = 0;

        public String HeaderMemo
        {
            get
            {
                return this._headerMemo;
            }
        }

        public String HomeLocation
        {
            get
            {
                return this._homeLocation;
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
        /// <summary>
        /// MinValue here means no due date was read, unlike UnappliedCredit, whose empty due date
        /// reads as MaxValue.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                return this._dueDate;
            }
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
        public Int32 PaymentTermsOverride
        {
            get
            {
                return this._paymentTermsOverride;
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

        public Decimal AmountDebit
        {
            get
            {
                return this._amountDebit;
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

        public Int32 InvoiceNumber
        {
            get
            {
                return this._invoiceNumber;
            }
        }

        public Int32 TransactionID
        {
            get
            {
                return this._transactionID;
            }
        }

        public Int32 DocumentLineID
        {
            get
            {
                return this._documentLineID;
            }
        }

        public Int32 ReferencedAccountId
        {
            get
            {
                return this._referencedAccountId;
            }
        }

        public String ReferencedAccountDescription
        {
            get
            {
                return this._referencedAccountDescription;
            }
        }

        public Int32 OffsetAccountID
        {
            get
            {
                return this._offsetAccountID;
            }
        }

        public Int32 PayToID
        {
            get
            {
                return this._payToID;
            }
        }

        public Int32 UpdateFromEntityID
        {
            get
            {
                return this._updateFromEntityID;
            }
        }

        public DateTime CreatedDateTime
        {
            get
            {
                return this._createdDateTime.Date;
            }
        }

        /// <summary>
        /// SmartDate Text formats the date, and an empty SmartDate gives an empty string.
        /// </summary>
        public String CreatedDateTimeString
        {
            get { return this._createdDateTime.Text; }
        }

        public String CreatedBy
        {
            get
            {
                return this._createdBy;
            }
        }

        public String LastModifiedBy
        {
            get
            {
                return this._lastModifiedBy;
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                return this._lastModifiedDate.Date;
            }
        }

        public String LastModifiedDateString
        {
            get { return this._lastModifiedDate.Text; }
        }

        public String CurrencyID
        {
            get
            {
                return this._currencyID;
            }
        }

        public Double CurrencyExchangeRate
        {
            get
            {
                return this._currencyExchangeRate;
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
            get { return this._postedDate.Text; }
        }

        public String DocumentType
        {
            get
            {
                return this._documentType;
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                return this._documentDate.Date;
            }
        }

        public Decimal AmountDue
        {
            get
            {
                return this._amountDue;
            }
        }

        /// <summary>
        /// Returns the TransactionDetailID read in FetchObject as the identity value CSLA asks for.
        /// </summary>
        protected override object GetIdValue()
        {
            return this._id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Called by UnappliedDebits once per row; the reader must already be on a row.
        /// </summary>
        internal static UnappliedDebit GetUnappliedDebit(SafeDataReader dr)
        {
            return new UnappliedDebit(dr);
        }

        private UnappliedDebit(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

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
            // These reads sit outside any try block, so the result set of either procedure used by
            // UnappliedDebits must carry these columns, or construction fails.
            this._id = dr.GetInt32("TransactionDetailID");
            // Kept with its stored sign, unlike UnappliedCredit, which negates its amounts.
            this._amountDebit = dr.GetDecimal("AmountDebit");
            this._documentID = dr.GetInt32("DocumentReferenceID");
            this._invoiceNumber = dr.GetInt32("InvoiceNumber");
            // Passing the field's EmptyIsMin (false) keeps a null posted date empty and reading as
            // MaxValue.
            this._postedDate = dr.GetSmartDate("PostedDate", this._postedDate.EmptyIsMin);
            this._documentType = dr.GetString("DocumentType");
            this._documentDate = dr.GetSmartDate("DocumentDate", this._documentDate.EmptyIsMin);
            this._amountDue = dr.GetDecimal("AmountDue");
            // Read raw and cast, so the column must hold a byte array.
            this._documentCheckStamp = (Byte[])dr["DocumentCheckStamp"];
            this._documentCheckID = dr.GetInt32("DocumentCheckID");
            this._paymentTermsOverride = dr.GetInt32("PaymentTermsOverride");
            this._homeLocation = dr.GetString("HomeLocation");
            this._payorID = dr.GetInt32("PayorID");
            // Uses GetDateTime rather than GetSmartDate, so a failed read leaves _dueDate at
            // MinValue.
            try { this._dueDate = dr.GetDateTime("DueDate"); }
            catch { }

            // Each optional column sits in its own try, so a failure leaves only its own field at
            // the initial empty string.
            try
            { this._payorName = dr.GetString("PayorName"); }
            catch { }
            
            try
            { this._headerMemo = dr.GetString("HeaderMemo"); }
            catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        {   
        }
        #endregion

    }
}
