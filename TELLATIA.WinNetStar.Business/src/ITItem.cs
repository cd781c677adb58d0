/*
 * Holds one read-only row of an inventory transfer list, filled once from a data reader through
 * GetITItem and exposed only through getters. Each date is kept as a SmartDate and offered both as
 * a DateTime and as text. The void reason and memo load only when the row provides them.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ITItem Business Class
    /// </summary>
    [Serializable()]
    public class ITItem : ReadOnlyBase<ITItem>
    {
        #region Business Properties and Methods

        //declare members

        private int _id = 0;
        /// <summary>
        /// SafeDataReader turns database nulls into 0, an empty string or false, so these defaults
        /// also describe what null columns produce.
        /// </summary>
        private string _docLocation = string.Empty;
        private int _docLocationID = 0;
        private int _documentID = 0;
        /// <summary>
        /// SmartDate with false treats an empty date as DateTime.MaxValue, and its Text is an empty
        /// string.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _documentReferenceID = 0;
        private bool _voided = false;
        private int _fromLocationID = 0;
        private string _fromLocationName = string.Empty;
        private int _toLocationID = 0;
        private string _toLocationName = string.Empty;
        private decimal _amount = 0;
        private string _memo = string.Empty;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(false);
        private SmartDate _postedDate = new SmartDate(false);

        //IT void features
        private string _voidReason = string.Empty;
        /// <summary>
        /// Empty unless the row supplies the VoidReason column; see FetchObject.
        /// </summary>
        public string VoidReason
        { get { return _voidReason; } }
        private string _voidMemo = string.Empty;
        public string VoidMemo
        { get { return _voidMemo; } }

        //declare properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {

                return _id;
            }
        }
        public int DocLocationID
        {
            get
            {
                return _docLocationID;
            }
        }
        public string DocLocation
        {
            get
            {

                return _docLocation;
            }
        }
        public int DocumentID
        {
            get
            {
                return _documentID;
            }
        }
        /// <summary>
        /// An empty date comes back as DateTime.MaxValue here. DocumentDateString gives an empty
        /// string for display instead.
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                return _documentDate.Date;
            }
        }
        public string DocumentDateString
        {
            get
            {
                return _documentDate.Text;
            }
        }
        public int DocumentReferenceID
        {
            get
            {
                return _documentReferenceID;
            }
        }
        public bool Voided
        {
            get
            {
                return _voided;
            }
        }
        public int FromLocationID
        {
            get
            {
                return _fromLocationID;
            }
        }
        public string FromLocationName
        {
            get
            {
                return _fromLocationName;
            }
        }
        public int ToLocationID
        {
            get
            {
                return _toLocationID;
            }
        }
        public string ToLocationName
        {
            get
            {
                return _toLocationName;
            }
        }
        public decimal Amount
        {
            get
            {
                return _amount;
            }
        }
        public string Memo
        {
            get
            {
                return _memo;
            }
        }
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
        }
        /// <summary>
        /// Uses the same empty-date rule as DocumentDate, so a missing modification date reads as
        /// DateTime.MaxValue.
        /// </summary>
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
        public DateTime PostedDate
        {
            get
            {
                return _postedDate.Date;
            }
        }
        public string PostedDateString
        {
            get
            {
                return _postedDate.Text;
            }
        }
        //ID value property
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Business Methods
        #endregion

        #region Exists
        #endregion

        #region Factory Methods
        // factory methods only allow creation through factory 
        // methods in the parent class, prevent other from creating this type
        internal static ITItem GetITItem(SafeDataReader dr)
        {
            // Internal so that list classes in this assembly create items, one per row. The reader
            // must already be positioned on a row by Read.
            return new ITItem(dr);
        }

        #endregion

        #region Data Access
        private ITItem(SafeDataReader dr)
        {
            Fetch(dr);

        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);

        }

        private void FetchObject(SafeDataReader dr)
        {

            // Columns are read by name, so a result set missing any of these names throws and
            // fails the whole list fetch.
            _id = dr.GetInt32("ID");
            _docLocationID = dr.GetInt32("DocLocationID");
            _docLocation = dr.GetString("DocLocation");
            _documentID = dr.GetInt32("DocumentID");
            // Passing each field's own EmptyIsMin keeps the empty-date rule set by the
            // initializer.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _voided = dr.GetBoolean("Voided");
            _fromLocationID = dr.GetInt32("FromLocationID");
            _fromLocationName = dr.GetString("FromLocationName");
            _toLocationID = dr.GetInt32("ToLocationID");
            _toLocationName = dr.GetString("ToLocationName");
            _amount = dr.GetDecimal("Amount");
            _memo = dr.GetString("Memo");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);

            //also add the IT void reason and void memo if it exist
            try
            {
                // Any failure reading the void columns is swallowed, so a result without them
                // still loads with both fields empty. If only VoidMemo fails, VoidReason keeps the
                // value just read.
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
