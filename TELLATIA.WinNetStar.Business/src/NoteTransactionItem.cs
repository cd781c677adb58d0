/*
 * Holds one read-only note transaction line, filled from the current row of a SafeDataReader. Only
 * the internal factory can build it. The private constructor calls Fetch, which copies the row's
 * columns into private fields through FetchObject and then calls FetchChildren, which reads
 * nothing. Every property is a getter over those fields, and the two dates are kept as SmartDate
 * values exposed both as DateTime and as text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class NoteTransactionItem : ReadOnlyBase<NoteTransactionItem>
    {
        #region Business Methods

        /// <summary>
        /// Row key, returned by GetIdValue and exposed through the Id property.
        /// </summary>
        private int _id;
        private int _loanID;
        private int _transactionDetailID;
        private int _gLAccountID;
        private string _glAccountDescription = string.Empty;
        /// <summary>
        /// Debit and credit come from separate columns; a null column reads as 0 through
        /// SafeDataReader.
        /// </summary>
        private decimal _amountDebit;
        private decimal _amountCredit;
        private int _documentID;
        private int _documentLineID;
        private int _referencedAccountId;
        private string _referencedAccountDescription = string.Empty;
        /// <summary>
        /// Built with false, so an empty date counts as the maximum date rather than the minimum;
        /// FetchObject passes this flag back in when it reads the column.
        /// </summary>
        private SmartDate _postedDate = new SmartDate(false);
        private int _documentTypeID;
        private string _documentTypeDescription = string.Empty;
        private string _documentDescription = string.Empty;
        private int _documentReferenceID;
        /// <summary>
        /// Uses the same empty-is-maximum setting as the posted date.
        /// </summary>
        private SmartDate _originationDate = new SmartDate(false);
        private int _customerID;
        private string _customer = string.Empty;
        private int _paymentID;
        private string _memo = string.Empty;
        private string _lineType = string.Empty;
        private int _paymentNumber;
        private int _loanChargeID;
        private byte[] _documentCheckStamp;

        /// <summary>
        /// The attribute marks Id as primary key and identity for data-object binding.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int LoanID
        {
            get { return _loanID; }
        }

        public int TransactionDetailID
        {
            get { return _transactionDetailID; }
        }

        public int GLAccountID
        {
            get { return _gLAccountID; }
        }

        public string GlAccountDescription
        {
            get { return _glAccountDescription; }
        }

        public decimal AmountDebit
        {
            get { return _amountDebit; }
        }

        public decimal AmountCredit
        {
            get { return _amountCredit; }
        }

        public int DocumentID
        {
            get { return _documentID; }
        }

        public int DocumentLineID
        {
            get { return _documentLineID; }
        }

        public int ReferencedAccountId
        {
            get { return _referencedAccountId; }
        }

        public string ReferencedAccountDescription
        {
            get { return _referencedAccountDescription; }
        }

        /// <summary>
        /// For an empty posted date this returns DateTime.MaxValue, because false was passed to the
        /// SmartDate.
        /// </summary>
        public DateTime PostedDate
        {
            get { return _postedDate.Date; }
        }

        /// <summary>
        /// Text form of the same date; it is an empty string when the date is empty.
        /// </summary>
        public string PostedDateString
        {
            get { return _postedDate.Text; }
        }

        public int DocumentTypeID
        {
            get { return _documentTypeID; }
        }

        public string DocumentTypeDescription
        {
            get { return _documentTypeDescription; }
        }

        public string DocumentDescription
        {
            get { return _documentDescription; }
        }

        public int DocumentReferenceID
        {
            get { return _documentReferenceID; }
        }

        /// <summary>
        /// Like PostedDate, an empty origination date comes back as DateTime.MaxValue.
        /// </summary>
        public DateTime OriginationDate
        {
            get { return _originationDate.Date; }
        }

        public string OriginationDateString
        {
            get { return _originationDate.Text; }
        }

        public int CustomerID
        {
            get { return _customerID; }
        }

        public string Customer
        {
            get { return _customer; }
        }

        public int PaymentID
        {
            get { return _paymentID; }
        }

        public string Memo
        {
            get { return _memo; }
        }

        public string LineType
        {
            get { return _lineType; }
        }

        public int PaymentNumber
        {
            get { return _paymentNumber; }
        }

        public int LoanChargeID
        {
            get { return _loanChargeID; }
        }
        public byte[] DocumentCheckStamp
        {
            get { return _documentCheckStamp; }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// The base class uses this value to identify the object, so items with the same ID are
        /// treated as the same item.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        /// <summary>
        /// Internal, so only code in this assembly, such as a list reading rows, can create items;
        /// the reader must already be positioned on a row.
        /// </summary>
        internal static NoteTransactionItem GetNoteTransactionItem(SafeDataReader dr)
        {
            return new NoteTransactionItem(dr);
        }

        private NoteTransactionItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        /// <summary>
        /// The row's own fields load first, then FetchChildren runs with the same reader; that
        /// method has an empty body, so only the current row is read.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);

            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // The typed SafeDataReader getters return 0 or an empty string for null columns, so an
            // absent link such as PaymentID or LoanChargeID shows as 0.
            _id = dr.GetInt32("ID");
            _loanID = dr.GetInt32("LoanID");
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _glAccountDescription = dr.GetString("GL_Account_Description");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _documentID = dr.GetInt32("DocumentID");
            _documentLineID = dr.GetInt32("DocumentLineID");
            _referencedAccountId = dr.GetInt32("Referenced_Account_ID");
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            // GetSmartDate returns an empty SmartDate for a null column and uses the field's
            // existing EmptyIsMin flag, which is false, so the empty-is-maximum rule survives the
            // read.
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentDescription = dr.GetString("Document_Description");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _originationDate = dr.GetSmartDate("OriginationDate", _originationDate.EmptyIsMin);
            _customerID = dr.GetInt32("CustomerID");
            _customer = dr.GetString("Customer");
            _paymentID = dr.GetInt32("PaymentID");
            _loanChargeID = dr.GetInt32("LoanChargeID");
            _memo = dr.GetString("Memo");
            _lineType = dr.GetString("LineType");
            _paymentNumber = dr.GetInt32("PaymentNumber");
            // Read through the indexer and cast directly, so the column must hold binary data;
            // unlike the typed getters above, DBNull is not turned into a default here.
            _documentCheckStamp = (byte[])dr["DocumentCheckStamp"];
        }

        /// <summary>
        /// Called by Fetch after FetchObject with the same reader; it reads no further rows or
        /// result sets.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
