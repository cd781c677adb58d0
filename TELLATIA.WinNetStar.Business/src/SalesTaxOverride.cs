using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One taxable-status override on a tax item of a sales tax group (read-only item of
    /// STGITEM.Overrides): OverrideType 0 applies to a kind of line (DetailSourceID 1 item lines, 6
    /// core charges), 1 to a part and 2 to a master part (DetailSourceID the line's item id);
    /// TaxStatus is the status used instead of the line's own.
    /// </summary>
    [Serializable()]
    public class SalesTaxOverride : ReadOnlyBase<SalesTaxOverride>
    {
        #region Business Methods

        private int _overrideType;
        private int _detailSourceID;
        private int _taxStatus;

        public int OverrideType
        {
            get
            {
                CanReadProperty("OverrideType", true);
                return _overrideType;
            }
        }

        public int DetailSourceID
        {
            get
            {
                CanReadProperty("DetailSourceID", true);
                return _detailSourceID;
            }
        }

        public int TaxStatus
        {
            get
            {
                CanReadProperty("TaxStatus", true);
                return _taxStatus;
            }
        }

        protected override object GetIdValue()
        {
            return string.Format("{0}:{1}", _overrideType, _detailSourceID);
        }

        #endregion

        #region Factory Methods

        internal static SalesTaxOverride GetSalesTaxOverride(SafeDataReader dr)
        {
            return new SalesTaxOverride(dr);
        }

        private SalesTaxOverride(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _overrideType = dr.GetInt32("OverrideType");
            _detailSourceID = dr.GetInt32("DetailSourceID");
            _taxStatus = dr.GetInt32("TaxStatus");
        }

        #endregion
    }
}
