/*
 * Holds one read-only deposit summary row: document, location, company, deposit and cash accounts,
 * cash back, void and reconciliation details. DepositList creates each item through
 * GetDepositListItem, whose constructor reads every field from the reader's current row. The
 * object has no save path. Most getters pass the framework's read authorization before returning a
 * field.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DepositListItem : ReadOnlyBase<DepositListItem>
    {
        #region Business Properties

        /// <summary>
        /// These defaults stand only until Fetch overwrites them from the row.
        /// </summary>
        private int _documentID = 0;
        private int _documentReferenceID = 0;
        private int _locationId = 0;
        private decimal _balance = 0;
        private bool _isVoided = false;
        /// <summary>
        /// Both dates default to today, but Fetch replaces them; only their empty-is-min setting
        /// carries over into the read value.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _lastModifiedBy = string.Empty;
        private int _depositAcctID = 0;
        private string _depositAcctDesc = string.Empty;
        private string _memo = string.Empty;
        private int _cashAcctID = 0;
        private string _cashAcctDesc = string.Empty;
        private string _cashMemo = string.Empty;
        private decimal _cashBack = 0;
        private int _companyId = 0;
        private string _locationName = string.Empty;
        private string _companyName = string.Empty;
        /// <summary>
        /// Zero means not reconciled; IsReconciled and IsReconciledString test only this field.
        /// </summary>
        private int _reconID = 0;
        private string _voidReason = string.Empty;
        private string _voidMemo = string.Empty;
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Unlike most getters here, ReconID and the two void properties return their fields
        /// without CanReadProperty.
        /// </summary>
        public int ReconID
        {
            get { return _reconID; }
        }

        public string VoidReason
        {
            get { return _voidReason; }
        }

        public string VoidMemo
        {
            get { return _voidMemo; }
        }

        #endregion

        #region Get Properties

        [System.ComponentModel.DataObjectField(true, false)]
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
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

        public decimal Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return _balance;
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

        /// <summary>
        /// Text form of IsVoided, built without the read check.
        /// </summary>
        public string IsVoidedString
        {
            get
            {
                if (_isVoided)
                    return "True";
                else
                    return "False";
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                // For an empty date, SmartDate.Date gives DateTime.MinValue or MaxValue depending
                // on the empty-is-min setting.
                return _documentDate.Date;
            }
        }

        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                // SmartDate.Text gives an empty string for an empty date.
                return _documentDate.Text;
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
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

        public int DepositAcctID
        {
            get
            {
                CanReadProperty("DepositAcctID", true);
                return _depositAcctID;
            }
        }

        public string DepositAcctDesc
        {
            get
            {
                CanReadProperty("DepositAcctDesc", true);
                return _depositAcctDesc;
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

        public int CashAcctID
        {
            get
            {
                CanReadProperty("CashAcctID", true);
                return _cashAcctID;
            }
        }

        public string CashAcctDesc
        {
            get
            {
                CanReadProperty("CashAcctDesc", true);
                return _cashAcctDesc;
            }
        }

        public string CashMemo
        {
            get
            {
                CanReadProperty("CashMemo", true);
                return _cashMemo;
            }
        }

        public decimal CashBack
        {
            get
            {
                CanReadProperty("CashBack", true);
                return _cashBack;
            }
        }

        /// <summary>
        /// Any nonzero ReconID, a negative one included, counts as reconciled.
        /// </summary>
        public bool IsReconciled
        {
            get
            {
                if (_reconID == 0)
                    return false;
                else
                    return true;
            }
        }

        public string IsReconciledString
        {
            get
            {
                if (_reconID == 0)
                    return "False";
                else
                    return "True";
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

        public int CompanyId
        {
            get
            {
                CanReadProperty("CompanyId", true);
                return _companyId;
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


        #endregion

        #region Factory Methods

        /// <summary>
        /// Identity is the document ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _documentID;
        }

        protected override void AddAuthorizationRules()
        {

        }

        /// <summary>
        /// Internal, so only code in this assembly, such as DepositList, builds items from a
        /// reader.
        /// </summary>
        internal static DepositListItem GetDepositListItem(SafeDataReader dr)
        {
            return new DepositListItem(dr);
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have advanced it with Read.
        /// </summary>
        private DepositListItem(SafeDataReader dr)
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
            // SafeDataReader turns database nulls into 0, empty strings or false, so a null column
            // reads the same as a default value.
            _documentID = dr.GetInt32("DocumentID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");        
            _locationId = dr.GetInt32("Location_ID");
            _balance = dr.GetDecimal("Balance");
            _isVoided = dr.GetBoolean("IsVoided");
            // Passing the default's EmptyIsMin keeps that setting when the column is null and the
            // date comes back empty.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _depositAcctID = dr.GetInt32("DepositAcctID");
            _depositAcctDesc = dr.GetString("DepositAcctDesc");
            _memo = dr.GetString("Memo");
            _cashAcctID = dr.GetInt32("CashAcctID");
            _cashAcctDesc = dr.GetString("CashAcctDesc");
            _cashMemo = dr.GetString("CashMemo");
            _cashBack = dr.GetDecimal("CashBack");
            _locationName = dr.GetString("Location_Name");
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
            _reconID = dr.GetInt32("ReconID");

            // If reading either void column throws, for example when the result set has no such
            // column, the exception is discarded. Both fields then keep their empty defaults, or
            // VoidReason keeps its read value when only VoidMemo fails.
            try
            {
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Items have no children, so nothing further is read from the row.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

    }
}
