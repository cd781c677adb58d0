/*
 * Holds one read-only row of part inquiry data, copied column by column from a CSLA SafeDataReader
 * when the object is built. The assembly calls GetPartInquiryItem with a reader already positioned
 * on a row. That goes through the private constructor to Fetch, which runs FetchObject and then
 * FetchChildren. After construction nothing changes the fields, and the public getters only hand
 * back what was read. The reader is never advanced here, so the caller owns the Read loop and
 * decides which row each item reflects.
 */
using System;
using System.Text;
using Csla;




namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Derives from ReadOnlyBase and exposes getters only, so every value is fixed once Fetch
    /// returns. It is marked Serializable so the whole object, with all its private fields, can be
    /// serialized as one unit.
    /// </summary>
    [Serializable()]
    public class PartInquiryItem : ReadOnlyBase<PartInquiryItem>
    {

        #region "Private Variables"
        /// <summary>
        /// ProductDetail_ID and Product_ID come from separate columns and are kept apart, so
        /// neither can stand in for the other.
        /// </summary>
        private int _ProductDetail_ID = 0;
        private int _Product_ID = 0;
        private int _Location_ID = 0;
        private string _Location_Name = string.Empty;
        private string _Pricebook = string.Empty;
        private string _Part_Number = string.Empty;
        private string _Description = string.Empty;
        private string _OEMVendorNumber = string.Empty;
        private string _OEMVendorName = string.Empty;
        private decimal _QuantityOnHand = 0;
        private decimal _QuantityCommitted = 0;
        private decimal _QuantityOnOrder = 0;
        private decimal _OnCustomerOrder = 0;
        private decimal _AvailableForSale = 0;
        private Boolean _Inactive = false;
        private string _PrimaryBin = string.Empty;
        private string _UPC = string.Empty;
        private string _Core_Part_Number = string.Empty;
        private string _Weight = string.Empty;
        private string _SKU = string.Empty;
        private decimal _PackageMultiple = 0;
        private Boolean _Serialized = false;
        private decimal _OnStockOrder = 0;
        /// <summary>
        /// The three dates have no initializer and start as DateTime.MinValue. That is also the
        /// value SafeDataReader returns for a NULL date, so a caller cannot tell an unset date from
        /// a missing one.
        /// </summary>
        private DateTime _LastSaleDate;
        private DateTime _LastReceiveDate;
        private DateTime _LastCountDate;
        /// <summary>
        /// These ID fields have no initializer and start at 0, the same value SafeDataReader gives
        /// for a NULL integer.
        /// </summary>
        private int _PricebookID;
        private int _CategoryID;
        private string _CategoryDescription = string.Empty;
        private int _GroupID;
        private string _GroupDescription = string.Empty;
        private int _ClassID;
        private string _ClassDescription = string.Empty;
        private int _PricingSourceID;
        private string _PricingSourceDescription = string.Empty;
        private int _StockClassID;
        private string _StockClassDescription = string.Empty;
        private decimal _CostTotal = 0;
        private decimal _CostPCore = 0;
        private decimal _AverageCost = 0;
        private int _PhotoCount = 0;
        private int _DocumentCount = 0;
        /// <summary>
        /// Filled from the same columns as _QuantityOnHand and _AvailableForSale, so after Fetch
        /// each pair holds equal values.
        /// </summary>
        private decimal _qoh = 0;
        private decimal _afs = 0;
        #endregion

        #region "Properties"

        public int ProductDetail_ID
        {
            get { return this._ProductDetail_ID; }
        }

        public int Product_ID
        {
            get { return _Product_ID; }
        }
        public int Location_ID
        {
            get { return _Location_ID; }
        }
        public string Location_Name
        {
            get { return _Location_Name; }
        }
        public string Pricebook 
        { 
            get { return _Pricebook; } 
        }
        public string Part_Number 
        { 
            get { return _Part_Number; } 
        }
        public string Description 
        { 
            get { return _Description; } 
        }
        public string OEMVendorNumber 
        { 
            get { return _OEMVendorNumber; } 
        }
        public string OEMVendorName 
        { 
            get { return _OEMVendorName; } 
        }
        public decimal QuantityOnHand 
        { 
            get { return _QuantityOnHand; } 
        }
        public decimal QuantityCommitted 
        { 
            get { return _QuantityCommitted; } 
        }
        public decimal QuantityOnOrder 
        { 
            get { return _QuantityOnOrder; } 
        }
        public decimal OnCustomerOrder 
        { 
            get { return _OnCustomerOrder; } 
        }
        /// <summary>
        /// Returned exactly as the AvailableForSale column delivers it. Nothing here derives it
        /// from on-hand, committed or on-order quantities.
        /// </summary>
        public decimal AvailableForSale 
        { 
            get { return _AvailableForSale; } 
        }
        public Boolean Inactive 
        { 
            get { return _Inactive; } 
        }
        public string PrimaryBin 
        { 
            get { return _PrimaryBin; } 
        }
        public string UPC 
        { 
            get { return _UPC; } 
        }
        public string Core_Part_Number 
        { 
            get { return _Core_Part_Number; } 
        }
        public string Weight 
        { 
            get { return _Weight; } 
        }
        public string SKU 
        { 
            get { return _SKU; } 
        }
        public decimal PackageMultiple 
        { 
            get { return _PackageMultiple; } 
        }
        public Boolean Serialized 
        { 
            get { return _Serialized; } 
        }
        public decimal OnStockOrder 
        { 
            get { return _OnStockOrder; } 
        }
        /// <summary>
        /// Reads as DateTime.MinValue when the row's LastSaleDate is NULL, because SafeDataReader
        /// maps a null date to that value.
        /// </summary>
        public DateTime LastSaleDate 
        { 
            get { return _LastSaleDate; } 
        }
        public DateTime LastReceiveDate 
        { 
            get { return _LastReceiveDate; } 
        }
        public DateTime LastCountDate 
        { 
            get { return _LastCountDate; } 
        }
        /// <summary>
        /// The numeric pricebook key, read from column Pricebook_ID. It is separate from the
        /// Pricebook text, which comes from column PriceBook.
        /// </summary>
        public int PricebookID 
        { 
            get { return _PricebookID; } 
        }
        public int CategoryID 
        { 
            get { return _CategoryID; } 
        }
        public string CategoryDescription 
        { 
            get { return _CategoryDescription; } 
        }
        public int GroupID 
        { 
            get { return _GroupID; } 
        }
        public string GroupDescription 
        { 
            get { return _GroupDescription; } 
        }
        public int ClassID 
        { 
            get { return _ClassID; } 
        }
        public string ClassDescription 
        { 
            get { return _ClassDescription; } 
        }
        /// <summary>
        /// Read from column PricingSource, not PricingSourceID. The matching text comes from
        /// PricingSourceDesc.
        /// </summary>
        public int PricingSourceID 
        { 
            get { return _PricingSourceID; } 
        }
        public string PricingSourceDescription 
        { 
            get { return _PricingSourceDescription; } 
        }
        public int StockClassID 
        { 
            get { return _StockClassID; } 
        }
        public string StockClassDescription 
        { 
            get { return _StockClassDescription; } 
        }
        public decimal CostTotal 
        { 
            get { return _CostTotal; } 
        }
        public decimal CostPCore 
        { 
            get { return _CostPCore; } 
        }
        public decimal AverageCost 
        { 
            get { return _AverageCost; } 
        }
        public int PhotoCount 
        { 
            get { return _PhotoCount; } 
        }
        public int DocumentCount 
        { 
            get { return _DocumentCount; } 
        }
        /// <summary>
        /// Always equal to QuantityOnHand, since FetchObject reads both from the QuantityOnHand
        /// column. Likewise afs always equals AvailableForSale.
        /// </summary>
        public decimal qoh 
        { 
            get { return _qoh; } 
        }
        public decimal afs 
        { 
            get { return _afs; } 
        }
        #endregion

        #region "Factory Methods/Constructors"

        /// <summary>
        /// Only code in this assembly can call this. The reader must already be on a valid row,
        /// because the constructor reads that row and does not call Read itself.
        /// </summary>
        internal static PartInquiryItem GetPartInquiryItem(Csla.Data.SafeDataReader dr)
        {
            return new PartInquiryItem(dr);
        }

        /// <summary>
        /// Private, so an instance can only come from the factory above, built from a reader row.
        /// </summary>
        private PartInquiryItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region "Data Acess"

        /// <summary>
        /// Runs FetchObject first and then FetchChildren, both on the same current row.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Each getter looks up its column by name, so a column missing from the result set throws
        /// and construction fails. With SafeDataReader, NULL values become empty strings, 0, false
        /// or DateTime.MinValue instead of throwing.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            this._ProductDetail_ID = dr.GetInt32("ProductDetail_ID");
            _Product_ID = dr.GetInt32("Product_ID");
            // The column is spelled PriceBook here, while the ID below comes from Pricebook_ID.
            // Both names must match the query's columns exactly.
            _Pricebook = dr.GetString("PriceBook");
            _Part_Number = dr.GetString("Part_Number");
            _OEMVendorNumber = dr.GetString("OEMVendorNumber");
            _Description = dr.GetString("Description");
            _OEMVendorName = dr.GetString("OEMVendorName");
            _Inactive = dr.GetBoolean("Inactive");
            _AvailableForSale = dr.GetDecimal("AvailableForSale");
             _QuantityOnHand = dr.GetDecimal("QuantityOnHand");
             _QuantityCommitted = dr.GetDecimal("QuantityCommitted");
             _QuantityOnOrder = dr.GetDecimal("QuantityOnOrder");
            _OnCustomerOrder = dr.GetDecimal("OnCustomerOrder");
            _Location_ID = dr.GetInt32("Location_ID");
            _Location_Name = dr.GetString("Location_Name");
            _PrimaryBin = dr.GetString("PrimaryBin");
            _UPC = dr.GetString("UPC");
            _Core_Part_Number = dr.GetString("Core_Part_Number");
            _Weight = dr.GetString("Weight");
            _SKU = dr.GetString("SKU");
             _PackageMultiple = dr.GetDecimal("PackageMultiple");
             _Serialized = dr.GetBoolean("Serialized");
             _OnStockOrder = dr.GetDecimal("OnStockOrder");
             _LastSaleDate = dr.GetDateTime("LastSaleDate");
             _LastReceiveDate = dr.GetDateTime("LastReceiveDate");
             _LastCountDate = dr.GetDateTime("LastCountDate");
             _PricebookID = dr.GetInt32("Pricebook_ID");
             _CategoryID = dr.GetInt32("CategoryID");
            _CategoryDescription = dr.GetString("CategoryDescription");
             _GroupID = dr.GetInt32("GroupID");
            _GroupDescription = dr.GetString("GroupDescription");
            _ClassID = dr.GetInt32("ClassID");
            _ClassDescription = dr.GetString("ClassDescription");
             // The source and stock class IDs come from the PricingSource and StockClass columns.
             // Their descriptions come from the columns ending in Desc.
             _PricingSourceID = dr.GetInt32("PricingSource");
            _PricingSourceDescription = dr.GetString("PricingSourceDesc");
            _StockClassID = dr.GetInt32("StockClass");
            _StockClassDescription = dr.GetString("StockClassDesc");
            _CostTotal = dr.GetDecimal("CostTotal");
            _CostPCore = dr.GetDecimal("CostPCore");
            _AverageCost = dr.GetDecimal("AverageCost");
             _PhotoCount = dr.GetInt32("PhotoCount");
             _DocumentCount = dr.GetInt32("DocumentCount");
            // Reads AvailableForSale and QuantityOnHand a second time, filling the afs and qoh
            // copies.
            _afs = dr.GetDecimal("AvailableForSale");
            _qoh = dr.GetDecimal("QuantityOnHand");
        }

        /// <summary>
        /// Runs after FetchObject and reads no columns, so the object's state is only what
        /// FetchObject stored.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }
        #endregion



    }
}
