using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A gross pay item as set up for one company: the item's description with the company's
    /// inactive and pay stub settings.
    /// </summary>
    [Serializable()]
    public class GrossPayItemDetail : BusinessBase<GrossPayItemDetail>
    {
        #region Business Methods

        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private int _gpiId;
        /// <summary>
        /// The id of the item's company setting (GPI_ID).
        /// </summary>
        public int GpiId
        {
            get { return _gpiId; }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
        }

        private bool _inactive;
        public bool Inactive
        {
            get { return _inactive; }
        }

        private bool _printOnPayStub;
        public bool PrintOnPayStub
        {
            get { return _printOnPayStub; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        private GrossPayItemDetail()
        { /* require use of factory methods */ }

        /// <summary>
        /// Sets only id, description and inactive, for a lookup entry.
        /// </summary>
        internal static GrossPayItemDetail GetGrossPayItemDetail_ForLookupOnly(int id, string description, bool inactive)
        {
            GrossPayItemDetail item = new GrossPayItemDetail();
            item._id = id;
            item._description = description;
            item._inactive = inactive;
            return item;
        }

        internal static GrossPayItemDetail GetGrossPayItemDetail(SafeDataReader dr)
        {
            GrossPayItemDetail item = new GrossPayItemDetail();
            item.FetchObject(dr);
            item.MarkOld();
            return item;
        }

        #endregion

        #region Data Access

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _gpiId = dr.GetInt32("GPI_ID");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _printOnPayStub = dr.GetBoolean("PrintOnPayStub");
        }

        #endregion
    }
}
