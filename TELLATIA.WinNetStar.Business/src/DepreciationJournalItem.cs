/*
 * Holds one read-only depreciation journal entry. DepreciationJournalLookup builds it from the
 * current row of a SafeDataReader through the internal factory. Fetch copies the columns into
 * private fields once, and the properties only expose them, so an instance does not change after
 * construction. The void reason and memo columns are optional: when the result set lacks them, the
 * entry still loads with both left empty.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]

    public class DepreciationJournalItem : ReadOnlyBase<DepreciationJournalItem>
    {

        #region " Data "

        private int _documentID;
        /// <summary>
        /// Built with EmptyIsMin false, so a null DocumentDate column gives an empty date whose
        /// Date is DateTime.MaxValue and whose Text is an empty string; _lastModifiedDate behaves
        /// the same way.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private decimal _balance;
        private string _memo = string.Empty;
        private bool _isVoided;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(false);
        private string _voidReason = string.Empty;
        private string _voidMemo = string.Empty;

        #endregion

        #region " Properties "

        public string VoidReason
        {
            get { return _voidReason; }
        }

        public string VoidMemo
        {
            get { return _voidMemo; }
        }

        /// <summary>
        /// Marks DocumentID as the primary key and identity column for data-bound designers;
        /// GetIdValue returns the same value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DocumentID
        {
            get { return _documentID; }
        }

        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
        }

        public string DocumentDateString
        {
            get { return _documentDate.Text; }
        }

        public decimal Balance
        {
            get { return _balance; }
        }

        public string Memo
        {
            get { return _memo; }
        }

        public bool IsVoided
        {
            get { return _isVoided; }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }

        /// <summary>
        /// The base class takes this value as the object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _documentID;
        }

        #endregion

        #region " Common "

        #endregion

        #region " Factory Methods "

        internal static DepreciationJournalItem GetDepreciationJournalItem(SafeDataReader dr)
        {
            return new DepreciationJournalItem(dr);
        }

        private DepreciationJournalItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region " Data Access & Object state methods "

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _documentID = dr.GetInt32("DocumentID");
            // The fetched SmartDate replaces the field, so passing the field's own EmptyIsMin
            // keeps the null handling chosen in the initializer.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _balance = dr.GetDecimal("Balance");
            // SafeDataReader returns an empty string for a null string column, and zero or false
            // for null numbers and booleans, so none of these fields ends up null.
            _memo = dr.GetString("Memo");
            _isVoided = dr.GetBoolean("IsVoided");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Reading a column the result set does not have throws, and the empty catch lets the
            // entry load anyway with the defaults kept. If VoidReason is present but VoidMemo is
            // not, the reason is kept and the memo stays empty.
            try
            {
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            }
            catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

    }
}
