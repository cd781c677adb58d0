/*
 * Holds one ledger transaction line, cost or liability, belonging to a wholegood as-of snapshot.
 * It is built only by its factory from the row the caller's SafeDataReader is positioned on, and
 * every field is set once in FetchObject. After that, every value is exposed read-only, and most
 * getters check read permission first. A signed Amount is derived from the debit and credit
 * columns.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodAsOfTransactionItem : ReadOnlyBase<WholegoodAsOfTransactionItem>
    {
        #region Business Methods

        private int _documentID = 0;
        private int _companyId = 0;
        private string _companyName = string.Empty;
        private int _locationID = 0;
        private string _locationName = string.Empty;
        private int _documentTypeID = 0;
        /// <summary>
        /// With emptyIsMin false an empty document date reads as DateTime.MaxValue and shows as
        /// blank text.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _documentReferenceID = 0;
        private decimal _amountDebit = 0m;
        private decimal _amountCredit = 0m;
        private string _accountDescription = string.Empty;
        private string _completeAccountNumber = string.Empty;
        private string _documentTypeDescription = string.Empty;
        private string _referencedTo = string.Empty;
        private int _referencedAccountId = 0;
        private string _referencedAccountDescription = string.Empty;
        private int _transactionDetailID = 0;
        private bool _isVoided = false;
        private string _memo = string.Empty;
        private string _detailMemo = string.Empty;
        private string _supplier = string.Empty;

        /// <summary>
        /// Net signed amount computed from the two checked getters: debit 100 and credit 30 give
        /// 70, debit 0 and credit 45 give -45.
        /// </summary>
        public decimal Amount
        {
            get
            {
                return (AmountDebit - AmountCredit);
            }
        }

        /// <summary>
        /// Flags DocumentID as key and identity for data-binding tools, though GetIdValue also uses
        /// TransactionDetailID.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
        }

        public int CompanyId
        {
            get
            {
                CanReadProperty("CompanyId", true);
                return _companyId;
            }
        }

        public int LocationID
        {
            get
            {
                CanReadProperty("LocationID", true);
                return _locationID;
            }
        }

        public int DocumentTypeID
        {
            get
            {
                CanReadProperty("DocumentTypeID", true);
                return _documentTypeID;
            }
        }

        public string CompanyName
        {
            get
            {
                CanReadProperty("CompanyName", true);
                return _companyName;
            }
        }

        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
        }

        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
            }
        }

        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
        }

        public decimal AmountDebit
        {
            get
            {
                CanReadProperty("AmountDebit", true);
                return _amountDebit;
            }
        }

        public decimal AmountCredit
        {
            get
            {
                CanReadProperty("AmountCredit", true);
                return _amountCredit;
            }
        }

        public string AccountDescription
        {
            get
            {
                CanReadProperty("AccountDescription", true);
                return _accountDescription;
            }
        }

        public string CompleteAccountNumber
        {
            get
            {
                CanReadProperty("CompleteAccountNumber", true);
                return _completeAccountNumber;
            }
        }

        public string DocumentTypeDescription
        {
            get
            {
                CanReadProperty("DocumentTypeDescription", true);
                return _documentTypeDescription;
            }
        }

        public string ReferencedTo
        {
            get
            {
                CanReadProperty("ReferencedTo", true);
                return _referencedTo;
            }
        }

        public int ReferencedAccountId
        {
            get
            {
                CanReadProperty("ReferencedAccountId", true);
                return _referencedAccountId;
            }
        }

        public string ReferencedAccountDescription
        {
            get
            {
                CanReadProperty("ReferencedAccountDescription", true);
                return _referencedAccountDescription;
            }
        }

        public int TransactionDetailID
        {
            get
            {
                CanReadProperty("TransactionDetailID", true);
                return _transactionDetailID;
            }
        }

        public bool IsVoided
        {
            get
            {
                CanReadProperty("IsVoided", true);
                return _isVoided;
            }
        }

        public string Memo
        {
            get
            {
                CanReadProperty("Memo", true);
                return _memo;
            }
        }

        public string DetailMemo
        {
            get
            {
                CanReadProperty("DetailMemo", true);
                return _detailMemo;
            }
        }

        public string Supplier
        {
            get
            {
                CanReadProperty("Supplier", true);
                return _supplier;
            }
        }

        /// <summary>
        /// Combines document and detail ids, so two lines of document 15 with details 3 and 4 get
        /// the distinct ids "15:3" and "15:4" for CSLA equality and hashing.
        /// </summary>
        protected override object GetIdValue()
        {
            return string.Format("{0}:{1}", _documentID, _transactionDetailID);
        }
        

        #endregion
        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
          
        }

        #endregion 
        #region Constructors

        #endregion

   
        #region Factory Methods
        /// <summary>
        /// Reads only the current row and does not advance the reader; callers position it first.
        /// </summary>
        internal static WholegoodAsOfTransactionItem GetWholegoodAsOfTransactionItem(SafeDataReader dr)
        {
            return new WholegoodAsOfTransactionItem(dr);
        }



        private WholegoodAsOfTransactionItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        
        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Unlike WholegoodAsOfItem, none of these reads is guarded, so every named column must
            // be in the result set or the fetch throws. The names mix underscored and plain
            // spellings and must match the procedure's output exactly.
            _documentID = dr.GetInt32("DocumentID");
            _companyId = dr.GetInt32("Company_ID");
            _locationID = dr.GetInt32("LocationID");
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _companyName = dr.GetString("Company_Name");
            _locationName = dr.GetString("Location_Name");
            // Passing the field's own EmptyIsMin (false) keeps a null date mapped to the MaxValue
            // form of empty.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _accountDescription = dr.GetString("Account_Description");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _referencedTo = dr.GetString("ReferencedTo");
            _referencedAccountId = dr.GetInt32("Referenced_Account_ID");
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            // A voided line still carries its debit and credit, and Amount does not consult this
            // flag.
            _isVoided = dr.GetBoolean("IsVoided");
            _memo = dr.GetString("Memo");
            _detailMemo = dr.GetString("DetailMemo");
            _supplier = dr.GetString("Supplier");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
