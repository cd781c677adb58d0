/*
 * Holds one note-receivable receipt as an immutable CSLA read-only object. NoteReceiptItems
 * creates one per row of its stored-procedure result by calling GetNoteReceiptItem, whose private
 * constructor runs Fetch. Fetch copies the current row into private fields through FetchObject
 * before calling FetchChildren, which reads nothing. Every public property only returns a field,
 * so values never change after the fetch.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// NoteReceiptItem ()
    /// </summary>
    [Serializable()]
    public class NoteReceiptItem : ReadOnlyBase<NoteReceiptItem>
    {
        #region Business Properties
        private int _paymentID;
        private int _documentID;
        private int _paymentTypeId;
        private int _paymentMethodTypeId;
        private string _paymentMethod = string.Empty;
        /// <summary>
        /// The Today initializer does not survive a fetch: FetchObject always overwrites this
        /// field, and a null column yields an empty SmartDate whose Date is DateTime.MinValue.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private int _financialAccount;
        private string _financialAccountDescription = string.Empty;
        private string _paymentReference = string.Empty;
        private decimal _paymentAmount;
        private string _memo = string.Empty;
        private int _loanID;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Same as the document date: overwritten on fetch, and MinValue when the column is null.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private bool _isVoided;
        private string _voidReason = string.Empty;
        private string _voidMemo = string.Empty;
        private int _documentReferenceID;
        private string _locationName = string.Empty;
        private string _loanNumber = string.Empty;
        private decimal _originalAmount;
        private string _customerName = string.Empty;

        /// <summary>
        /// Flags PaymentID as primary key and identity for data-binding designers; GetIdValue
        /// returns the same value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int PaymentID
        {
            get
            {
                return _paymentID;
            }
        }

        public int DocumentID
        {
            get
            {
                return _documentID;
            }
        }

        public int PaymentTypeId
        {
            get
            {
                return _paymentTypeId;
            }
        }

        public int PaymentMethodTypeId
        {
            get
            {
                return _paymentMethodTypeId;
            }
        }

        public string PaymentMethod
        {
            get
            {
                return _paymentMethod;
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                return _documentDate.Date;
            }
        }

        /// <summary>
        /// Empty string when the date is empty, otherwise the SmartDate's formatted text.
        /// </summary>
        public string DocumentDateString
        {
            get
            {
                return _documentDate.Text;
            }
        }

        /// <summary>
        /// An int read from the FinancialAccount column; the matching text comes separately from
        /// FinancialAccountDescription.
        /// </summary>
        public int FinancialAccount
        {
            get
            {
                return _financialAccount;
            }
        }

        public string FinancialAccountDescription
        {
            get
            {
                return _financialAccountDescription;
            }
        }

        public string PaymentReference
        {
            get
            {
                return _paymentReference;
            }
        }

        public decimal PaymentAmount
        {
            get
            {
                return _paymentAmount;
            }
        }

        public string Memo
        {
            get
            {
                return _memo;
            }
        }

        public int LoanID
        {
            get
            {
                return _loanID;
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

        /// <summary>
        /// Has no setter, unlike LoanChargeItem.IsVoided, so a change shows only after the list is
        /// fetched again.
        /// </summary>
        public bool IsVoided
        {
            get
            {
                return _isVoided;
            }
        }

        public string VoidReason
        {
            get
            {
                return _voidReason;
            }
        }

        public string VoidMemo
        {
            get
            {
                return _voidMemo;
            }
        }

        public int DocumentReferenceID
        {
            get
            {
                return _documentReferenceID;
            }
        }

        public string LocationName
        {
            get
            {
                return _locationName;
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

        public string CustomerName
        {
            get
            {
                return _customerName;
            }
        }

        #endregion

        /// <summary>
        /// Returns the id of the object.
        /// </summary>
        protected override object GetIdValue()
        {
            // Ties the object's CSLA identity to PaymentID.
            return _paymentID;
        }

        #region Factory Methods

        /// <summary>
        /// Called by NoteReceiptItems once per row after Read returns true; it is internal with a
        /// private constructor, so no other path builds an item.
        /// </summary>
        internal static NoteReceiptItem GetNoteReceiptItem(SafeDataReader dr)
        {
            return new NoteReceiptItem(dr);
        }

        private NoteReceiptItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Fills scalar fields from the current row, then calls FetchChildren on that same row; the
        /// reader is not advanced.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader returns 0, false or an empty string for database nulls, so no string
        /// field ends up null.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _paymentID = dr.GetInt32("PaymentID");
            _documentID = dr.GetInt32("DocumentID");
            // Column names are matched by string: PaymentTypeID and PaymentMethodTypeID use a
            // capital ID while the fields use Id, and the result set must use these exact names.
            _paymentTypeId = dr.GetInt32("PaymentTypeID");
            _paymentMethodTypeId = dr.GetInt32("PaymentMethodTypeID");
            _paymentMethod = dr.GetString("PaymentMethod");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _financialAccount = dr.GetInt32("FinancialAccount");
            _financialAccountDescription = dr.GetString("FinancialAccountDescription");
            _paymentReference = dr.GetString("PaymentReference");
            // PaymentAmount and OriginalAmount come from separate columns; nothing here derives
            // one from the other.
            _paymentAmount = dr.GetDecimal("PaymentAmount");
            _memo = dr.GetString("Memo");
            _loanID = dr.GetInt32("LoanID");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _isVoided = dr.GetBoolean("IsVoided");
            _voidReason = dr.GetString("VoidReason");
            _voidMemo = dr.GetString("VoidMemo");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            // Reads LocationName without the underscore that LoanChargeItem expects, so the two
            // classes need differently named columns.
            _locationName = dr.GetString("LocationName");
            _loanNumber = dr.GetString("LoanNumber");

            _originalAmount = dr.GetDecimal("OriginalAmount");
            _customerName = dr.GetString("CustomerName");
        }
        
        /// <summary>
        /// Reads nothing from the row; Fetch calls it last.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
