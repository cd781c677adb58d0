/*
 * Represents one general-ledger transaction line tied to a wholegood as a read-only CSLA object.
 * An internal factory builds it from the current SafeDataReader row, and FetchObject copies the
 * account, amount, document, location, wholegood and audit columns into private fields. Every
 * public property is a getter guarded by CanReadProperty; no value is derived or changed after
 * loading. Instances are created only through the factory, which the transaction lookup list calls
 * once per row.
 */
using System;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region WholegoodSalesTransactionItem

    /// <summary>
    /// Serializable so the data portal can return the loaded list between processes; ReadOnlyBase
    /// offers no save path.
    /// </summary>
    [Serializable()]
    public class WholegoodSalesTransactionItem : ReadOnlyBase<WholegoodSalesTransactionItem>
    {
        #region Business Methods

        /// <summary>
        /// Identity of the transaction line, used by GetIdValue and flagged as key by
        /// DataObjectField.
        /// </summary>
        private int _transactionDetailID = 0;
        private int _gLAccountID;
        private int _glClassNumber = 0;
        private string _glClassType = string.Empty;
        private string _accountDescription = string.Empty;
        private string _completeAccountNumber = string.Empty;
        /// <summary>
        /// Debit and credit are kept as separate columns; no net amount is worked out here.
        /// </summary>
        private decimal _amountDebit = 0;
        private decimal _amountCredit = 0;
        private int _documentID;
        private string _documentTypeDescription = string.Empty;
        private int _documentReferenceID;
        private int _locationId;
        private string _locationName = string.Empty;
        /// <summary>
        /// SmartDate(false) treats an empty date as DateTime.MaxValue, the reverse of the
        /// empty-as-min dates in the mileage summary item.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _wholegoodId;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(false);
        private string _assetAccountDescription = string.Empty;
        private string _assetAccountComplete = string.Empty;
        private string _liabilityAccountDescription = string.Empty;
        private string _liabilityAccountComplete = string.Empty;

        /// <summary>
        /// Marks TransactionDetailID as primary key and identity for tools that read
        /// DataObjectField.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int TransactionDetailID
        {
            get
            {
                // The true argument makes CanReadProperty throw a SecurityException instead of
                // returning false when reading is denied.
                CanReadProperty("TransactionDetailID", true);

                return _transactionDetailID;
            }
        }

        public int GLAccountID
        {
            get
            {
                CanReadProperty("GLAccountID", true);

                return _gLAccountID;
            }
        }

        public int GlClassNumber
        {
            get
            {
                CanReadProperty("GlClassNumber", true);

                return _glClassNumber;
            }
        }

        public string GlClassType
        {
            get
            {
                CanReadProperty("GlClassType", true);

                return _glClassType;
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

        /// <summary>
        /// Returned exactly as read; a database null comes through SafeDataReader as 0.
        /// </summary>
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

        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);

                return _documentID;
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

        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);

                return _documentReferenceID;
            }
        }

        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);

                return _locationId;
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

        /// <summary>
        /// An empty document date reads as DateTime.MaxValue because the field was created with
        /// SmartDate(false).
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);

                return _documentDate.Date;
            }
        }

        /// <summary>
        /// Text form of the same date, blank when the date is empty, which avoids showing MaxValue.
        /// </summary>
        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
            }
        }

        public int WholegoodId
        {
            get
            {
                CanReadProperty("WholegoodId", true);

                return _wholegoodId;
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);

                return _lastModifiedBy;
            }
        }

        /// <summary>
        /// Same empty-as-max rule as DocumentDate, since this field was also created with
        /// SmartDate(false).
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Text form of the last-modified date, blank when empty.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
        }

        public string AssetAccountDescription
        {
            get
            {
                CanReadProperty("AssetAccountDescription", true);

                return _assetAccountDescription;
            }
        }

        public string AssetAccountComplete
        {
            get
            {
                CanReadProperty("AssetAccountComplete", true);

                return _assetAccountComplete;
            }
        }

        public string LiabilityAccountDescription
        {
            get
            {
                CanReadProperty("LiabilityAccountDescription", true);

                return _liabilityAccountDescription;
            }
        }

        public string LiabilityAccountComplete
        {
            get
            {
                CanReadProperty("LiabilityAccountComplete", true);

                return _liabilityAccountComplete;
            }
        }

        /// <summary>
        /// CSLA uses this id to compare and hash items, so two lines with the same
        /// TransactionDetailID are treated as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _transactionDetailID;
        }

        /// <summary>
        /// No rules are added here, so the CanReadProperty checks use the framework's default for
        /// properties without rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as the transaction lookup, can build
        /// items; the reader must already be on the row to copy.
        /// </summary>
        internal static WholegoodSalesTransactionItem GetWholegoodSalesTransactionItem(SafeDataReader dr)
        {
            return new WholegoodSalesTransactionItem(dr);
        }

        /// <summary>
        /// The only constructor, so an item always starts from a reader row.
        /// </summary>
        private WholegoodSalesTransactionItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Copies value fields first, then children; FetchChildren is empty, so FetchObject does
        /// all the work.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Several column names here use underscores while the property names do not; each name
        /// must match the procedure's result set or the reader throws.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _glClassType = dr.GetString("GL_Class_Type");
            _accountDescription = dr.GetString("Account_Description");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _documentID = dr.GetInt32("DocumentID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            // Passing the field's own EmptyIsMin flag (false here) keeps the empty-as-MaxValue
            // rule after the field is replaced.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _assetAccountDescription = dr.GetString("AssetAccountDescription");
            _assetAccountComplete = dr.GetString("AssetAccountComplete");
            _liabilityAccountDescription = dr.GetString("LiabilityAccountDescription");
            _liabilityAccountComplete = dr.GetString("LiabilityAccountComplete");
        }

        /// <summary>
        /// Keeps the Fetch pattern; this item has no child objects to load.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
    #endregion
}
