/*
 * Represents one read-only row of a product bin search. It carries the product and detail IDs,
 * part number, price book, OEM vendor and division, description, inactive flag, primary bin, bin
 * list and party ID. ProductBinSearchList creates each instance through GetProductBinSearchItem
 * while its reader is on a row. The private constructor copies the columns into fields, and the
 * getters return them without any authorization checks.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ProductBinSearchItem : ReadOnlyBase<ProductBinSearchItem>
    {
        #region Business Methods
        private int _productdetailId = 0;
        /// <summary>
        /// Marks ProductDetailId as both primary key and identity column for data-binding
        /// designers.
        /// </summary>
        [DataObjectField(true, true)]
        public int ProductDetailId
        {
            get { return _productdetailId; }
        }

        private int _productId = 0;
        public int ProductId
        {
            get { return _productId; }
        }

        private string _priceBook = string.Empty;
        public string PriceBook
        {
            get { return _priceBook; }
        }

        private string _partNumber = string.Empty;
        public string PartNumber
        {
            get { return _partNumber; }
        }

        private string _oemVendorCode = string.Empty;
        public string OemVendorCode
        {
            get { return _oemVendorCode; }
        }

        private string _oemDivision = string.Empty;
        public string OemDivision
        {
            get { return _oemDivision; }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
        }

        private bool _inactive = false;
        public bool Inactive
        {
            get { return _inactive; }
        }

        private string _primaryBin = string.Empty;
        public string PrimaryBin
        {
            get { return _primaryBin; }
        }

        /// <summary>
        /// Holds the BinList column as a single string; it is not split into separate bins here.
        /// </summary>
        private string _bin_list = string.Empty;
        public string Bin_List
        {
            get { return _bin_list; }
        }

        private int _partyId = 0;
        public int PartyId
        {
            get { return _partyId; }
        }

        /// <summary>
        /// CSLA equality uses this ID. Two items from rows sharing a ProductDetail_ID compare equal
        /// even if their bins or PartyId differ.
        /// </summary>
        protected override object GetIdValue()
        {
            return _productdetailId;
        }

        #endregion

        #region Factory Methods

        internal static ProductBinSearchItem GetProductBinSearchItem(SafeDataReader dr)
        {
            return new ProductBinSearchItem(dr);
        }

        private ProductBinSearchItem(SafeDataReader dr)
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
            // A column name absent from the result set makes the reader throw. Null columns become
            // 0, empty string or false through SafeDataReader.
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _productId = dr.GetInt32("Product_ID");
            _partNumber = dr.GetString("Part_Number");
            _priceBook = dr.GetString("PriceBook");
            // The OemVendorCode property is filled from the OEMVendorNumber column, not from a
            // column named for the code.
            _oemVendorCode = dr.GetString("OEMVendorNumber");
            _oemDivision = dr.GetString("OEM_Division");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _primaryBin = dr.GetString("PrimaryBin");
            _bin_list = dr.GetString("BinList");
            _partyId = dr.GetInt32("Party_ID");
        }

        /// <summary>
        /// Runs last in Fetch and loads nothing, since the item has no children.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
