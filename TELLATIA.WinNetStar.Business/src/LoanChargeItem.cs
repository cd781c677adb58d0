/*
 * Holds one loan charge row as a CSLA business object built straight from a data reader. The
 * internal factory GetLoanChargeItem passes the reader to a private constructor, which runs Fetch.
 * Fetch copies the reader's current row into private fields through FetchObject and then calls
 * FetchChildren, which reads nothing. Most data is exposed read-only, but callers can also set the
 * void fields and the Selected flag. The reader must already sit on a row, and nothing here
 * advances it.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// LoanChargeItem ()
    /// </summary>
    [Serializable]
    public class LoanChargeItem : BusinessBase<LoanChargeItem>
    {
        #region Business Properties
        private int _loanChargeID;

        private int _documentID;

        private int _chargeID;

        private string _chargeDescription = string.Empty;

        private decimal _chargeAmount;

        private int _chargedToLoanID;

        private string _chargedToCustomer = string.Empty;

        private int _chargedToLoanDetailID;

        private int _paymentNumber;

        /// <summary>
        /// Built with false, so an empty date stands for DateTime.MaxValue rather than MinValue,
        /// and FetchObject keeps that choice when the column is null.
        /// </summary>
        private SmartDate _paymentDueDate = new SmartDate(false);

        private string _memo = string.Empty;

        private SmartDate _billedDate = new SmartDate(false);

        private string _status = string.Empty;

        private string _locationName = string.Empty;

        private bool _isVoided;

        private string _voidReason = string.Empty;

        private string _voidMemo = string.Empty;

        private int _documentReferenceID;

        private string _loanNumber = string.Empty;

        private decimal _originalAmount;

        private decimal _remainingBalance;

        private string _lastModifiedBy = string.Empty;

        private SmartDate _lastModifiedDate = new SmartDate(false);

        private SmartDate _documentDate = new SmartDate(false);
       
        /// <summary>
        /// Filled only if the reader has a GeneralLedgerAccountID column that reads cleanly;
        /// otherwise it stays 0.
        /// </summary>
        private int _generalLedgerAccountID;

        public int GeneralLedgerAccountID
        {
            get
            {
                return _generalLedgerAccountID;
            }
        }

        /// <summary>
        /// Not loaded from the database: it starts false on each fetched item and changes only
        /// through the setter.
        /// </summary>
        private bool _selected;

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

       

        /// <summary>
        /// Marks this property as primary key and identity for data-binding designers; its value is
        /// also what GetIdValue returns.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int LoanChargeID
        {
            get
            {
                return _loanChargeID;
            }
        }

        public int DocumentID
        {
            get
            {
                return _documentID;
            }
        }

        public int ChargeID
        {
            get
            {
                return _chargeID;
            }
        }

        public string ChargeDescription
        {
            get
            {
                return _chargeDescription;
            }
        }

        public decimal ChargeAmount
        {
            get
            {
                return _chargeAmount;
            }
        }

        public int ChargedToLoanID
        {
            get
            {
                return _chargedToLoanID;
            }
        }

        public string ChargedToCustomer
        {
            get
            {
                return _chargedToCustomer;
            }
        }

        public int ChargedToLoanDetailID
        {
            get
            {
                return _chargedToLoanDetailID;
            }
        }

        public int PaymentNumber
        {
            get
            {
                return _paymentNumber;
            }
        }

        /// <summary>
        /// For a null column Date gives DateTime.MaxValue, because the field uses an empty-is-max
        /// SmartDate, while PaymentDueDateString gives an empty string in that case.
        /// </summary>
        public DateTime PaymentDueDate
        {
            get
            {
                return _paymentDueDate.Date;
            }
        }

        public string PaymentDueDateString
        {
            get
            {
                return _paymentDueDate.Text;
            }
        }

        public string Memo
        {
            get
            {
                return _memo;
            }
        }


        /// <summary>
        /// Same empty-date rule as PaymentDueDate: MaxValue here, and empty text from
        /// BilledDateString.
        /// </summary>
        public DateTime BilledDate
        {
            get
            {
                return _billedDate.Date;
            }
        }

        public string BilledDateString
        {
            get
            {
                return _billedDate.Text;
            }
        }

        public string Status
        {
            get
            {
                return _status;
            }
        }

        public string LocationName
        {
            get
            {
                return _locationName;
            }
        }

        /// <summary>
        /// The three void setters write straight to their fields and run no validation or change
        /// notification.
        /// </summary>
        public bool IsVoided
        {
            get
            {
                return _isVoided;
            }
            set
            {
                _isVoided = value;
            }
        }

        public string VoidReason
        {
            get
            {
                return _voidReason;
            }
            set
            {
                _voidReason = value;
            }
        }

        public string VoidMemo
        {
            get
            {
                return _voidMemo;
            }
            set
            {
                _voidMemo = value;
            }
        }

        public int DocumentReferenceID
        {
            get
            {
                return _documentReferenceID;
            }
        }

        public string LoanNumber
        {
            get
            {
                return _loanNumber;
            }
        }

        public decimal OriginalAmount
        {
            get
            {
                return _originalAmount;
            }
        }

        public decimal RemainingBalance
        {
            get
            {
                return _remainingBalance;
            }
        }

        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                return _documentDate.Date;
            }
        }

        #endregion

        /// <summary>
        /// Returns the id of the object.
        /// </summary>
        protected override object GetIdValue()
        {
            // CSLA uses this value to identify the object, which ties its identity to the
            // LoanChargeID database key.
            return _loanChargeID;
        }

        #region Factory Methods

        /// <summary>
        /// Internal, with a private constructor behind it, so items are built only from a reader
        /// inside this assembly; call it once per row after Read returns true.
        /// </summary>
        internal static LoanChargeItem GetLoanChargeItem(SafeDataReader dr)
        {
            return new LoanChargeItem(dr);
        }

        private LoanChargeItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Reads the row's scalar columns, then hands the same row to FetchChildren; neither
        /// advances the reader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader turns database nulls into defaults (0, false, empty string), so after
        /// this runs no string field is null and numeric fields read 0 for null columns.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _loanChargeID = dr.GetInt32("LoanChargeID");
            _documentID = dr.GetInt32("DocumentID");
            _chargeID = dr.GetInt32("ChargeID");
            _chargeDescription = dr.GetString("ChargeDescription");
            _chargeAmount = dr.GetDecimal("ChargeAmount");
            _chargedToLoanID = dr.GetInt32("ChargedToLoanID");
            _chargedToCustomer = dr.GetString("ChargedToCustomer");
            _chargedToLoanDetailID = dr.GetInt32("ChargedToLoanDetailID");
            _paymentNumber = dr.GetInt32("PaymentNumber");
            // Passing the field's own EmptyIsMin keeps the empty-is-max convention from its
            // initializer when the column is null.
            _paymentDueDate = dr.GetSmartDate(
                "PaymentDueDate", _paymentDueDate.EmptyIsMin);
            _memo = dr.GetString("Memo");
            _billedDate = dr.GetSmartDate("BilledDate", _billedDate.EmptyIsMin);
            _status = dr.GetString("Status");
            // The column read here is Location_Name, with an underscore, unlike the property name,
            // so the result set must supply that exact name.
            _locationName = dr.GetString("Location_Name");
            _isVoided = dr.GetBoolean("IsVoided");
            _voidReason = dr.GetString("VoidReason");
            _voidMemo = dr.GetString("VoidMemo");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _loanNumber = dr.GetString("LoanNumber");
            _originalAmount = dr.GetDecimal("OriginalAmount");
            _remainingBalance = dr.GetDecimal("RemainingBalance");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            _lastModifiedDate = dr.GetSmartDate(
                "LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _documentDate = dr.GetSmartDate(
                "DocumentDate", _documentDate.EmptyIsMin);
            // A missing column or failed read is swallowed, so result sets without
            // GeneralLedgerAccountID still load and the field keeps its default 0.
            try
            {
                _generalLedgerAccountID = dr.GetInt32("GeneralLedgerAccountID");
            }
            catch
            {
            }

        }

        /// <summary>
        /// Reads nothing from the row; Fetch calls it after FetchObject.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
