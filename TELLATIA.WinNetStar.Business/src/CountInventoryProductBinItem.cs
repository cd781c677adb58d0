/*
 * Read-only record of one product-bin association row: its own ID, the ProductDetail_ID it belongs
 * to, and the bin text. All three are copied from the current SafeDataReader row by the private
 * constructor through Fetch. Both CountInventoryProductBinLookup.Fetch and
 * CountInventoryProductItem.LoadChild create instances through the internal factory.
 */
using System;
using System.ComponentModel;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CountInventoryProductBinItem : ReadOnlyBase<CountInventoryProductBinItem>
    {
        #region Variables

        private int _productbinassociationId;
        private int _productdetailId;
        private string _bin = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Marks the ID as both primary key and identity for data-binding tools; GetIdValue returns
        /// the same value.
        /// </summary>
        [DataObjectField(true, true)]
        public int ProductbinassociationId
        {
            get
            {
                // Only this getter checks read authorization; ProductdetailId and Bin are returned
                // unchecked.
                this.CanReadProperty("ProductbinassociationId", true);
                return this._productbinassociationId;
            }
        }

        public int ProductdetailId
        {
            get { return this._productdetailId; }
        }

        public string Bin
        {
            get { return this._bin; }
        }

        #endregion //Properties

        #region Framework Overrides

        protected override object GetIdValue()
        {
            return this._productbinassociationId;
        }

        #endregion //Framework Overrides

        protected override void AddAuthorizationRules()
        {
        }

        internal static CountInventoryProductBinItem GetCountInventoryProductBinItem(SafeDataReader dr)
        {
            return new CountInventoryProductBinItem(dr);
        }

        private CountInventoryProductBinItem(SafeDataReader dr)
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
            this._productbinassociationId = dr.GetInt32("ProductBinAssociation_ID");
            // Links the bin to its product row; the parent lookup matches the same column to pick
            // the product that receives this bin.
            this._productdetailId = dr.GetInt32("ProductDetail_ID");
            this._bin = dr.GetString("Bin");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
