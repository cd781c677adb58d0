using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable child: a product as stocked at one location (party). Its bin locations, seasonal
    /// dates and inventory record are saved as its children and take its ids.
    /// </summary>
    [Serializable()]
    public class ProductDetail : BusinessBase<ProductDetail>
    {
        #region Business Properties and Methods

        private int _productdetailId = 0;
        private int _productId = 0;
        private int _partyId = 0;

        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductdetailId
        {
            get
            {
                CanReadProperty("ProductdetailId", true);
                return _productdetailId;
            }
        }

        public int ProductId
        {
            get
            {
                CanReadProperty("ProductId", true);
                return _productId;
            }
        }

        public int PartyId
        {
            get
            {
                CanReadProperty("PartyId", true);
                return _partyId;
            }
            set
            {
                CanWriteProperty("PartyId", true);
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _productdetailId;
        }

        #endregion

        #region Factory Methods

        internal static ProductDetail NewProductDetail()
        {
            return new ProductDetail();
        }

        internal static ProductDetail GetProductDetail(SafeDataReader dr)
        {
            return new ProductDetail(dr);
        }

        private ProductDetail()
        {
            MarkAsChild();
        }

        private ProductDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _productId = dr.GetInt32("Product_ID");
            _partyId = dr.GetInt32("Party_ID");
            MarkOld();
        }

        #endregion
    }
}
