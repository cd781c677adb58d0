using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Line-item contract used when items are added through the API path. Quantity is split across
    /// Quantity, BackOrder, DropShip and TransferRequested. The drop-ship address, tax group and
    /// via fields only matter for the drop-ship portion. The transfer fields describe stock
    /// requested from another location, identified by TransferLocationId and
    /// TransferProductDetailId. ItemOrdered, TaxGroupId and Notebook are read-only here, so
    /// implementers own how those values are set. LinkId ties a core or misc line back to its part
    /// line, matching the linkid argument of the IAPIItemDocument add methods.
    /// LoadPricingCalculation must be given the document's price level, location, date and customer
    /// so the calculated price matches the document the line belongs to.
    /// </summary>
    public interface IAPIItemDetail
    {
        /// <summary>IAPIItemDetail.Price</summary>
        decimal Price { get; set; }
        /// <summary>IAPIItemDetail.LinkId</summary>
        Guid LinkId { get; set; }
        /// <summary>IAPIItemDetail.Quantity</summary>
        decimal Quantity { get; set; }
        /// <summary>IAPIItemDetail.BackOrder</summary>
        decimal BackOrder { get; set; }
        /// <summary>IAPIItemDetail.DropShip</summary>
        decimal DropShip { get; set; }
        /// <summary>IAPIItemDetail.IsDropShip</summary>
        bool IsDropShip { get; set; }
        /// <summary>IAPIItemDetail.DropShipName</summary>
        string DropShipName { get; set; }
        /// <summary>IAPIItemDetail.DropShipAddress1</summary>
        string DropShipAddress1 { get; set; }
        /// <summary>IAPIItemDetail.DropShipAddress2</summary>
        string DropShipAddress2 { get; set; }
        /// <summary>IAPIItemDetail.DropShipCity</summary>
        string DropShipCity { get; set; }
        /// <summary>IAPIItemDetail.DropShipState</summary>
        string DropShipState { get; set; }
        /// <summary>IAPIItemDetail.DropShipZip</summary>
        string DropShipZip { get; set; }
        /// <summary>IAPIItemDetail.DropShipTaxGroupId</summary>
        int DropShipTaxGroupId { get; set; }
        /// <summary>IAPIItemDetail.CustomerOrderPriority</summary>
        int CustomerOrderPriority { get; set; }
        /// <summary>IAPIItemDetail.DropShipVia</summary>
        int DropShipVia { get; set; }
        /// <summary>IAPIItemDetail.BackOrderContact</summary>
        string BackOrderContact { get; set; }
        /// <summary>IAPIItemDetail.BackOrderMemo</summary>
        string BackOrderMemo { get; set; }
        /// <summary>IAPIItemDetail.BackOrderPhone</summary>
        string BackOrderPhone { get; set; }
        /// <summary>IAPIItemDetail.TransferRequested</summary>
        decimal TransferRequested { get; set; }
        /// <summary>IAPIItemDetail.TransferLocationId</summary>
        int TransferLocationId { get; set; }
        /// <summary>IAPIItemDetail.TransferOverrideId</summary>
        Guid TransferOverrideId { get; set; }
        /// <summary>IAPIItemDetail.TransferProductDetailId</summary>
        int TransferProductDetailId { get; set; }
        /// <summary>IAPIItemDetail.ItemOrdered</summary>
        bool ItemOrdered { get; }
        /// <summary>IAPIItemDetail.TaxGroupId</summary>
        int TaxGroupId { get; }
        /// <summary>IAPIItemDetail.Notebook</summary>
        GenericNotebook Notebook { get; }
        /// <summary>
        /// Gets or sets the unique key associated with this item within the customer's shopping cart.
        /// </summary>
        string ShoppingCartKey { get; set; }
        /// <summary>
        /// LowPrice() method is used to find the Low Price.
        /// Depending on CoreType (NonCore, Core, or CorePlus), it will return the appropriate Low Price.
        /// It will use one of the Low cost fields found within the Masterpart1 table.
        /// You can refer to Masterpart1 Table to compare it with the Masterpart table and see how the fields are used to get the Low or Suggested Retail.
        /// </summary>
        /// <returns>decimal</returns>
        decimal LowPrice();
        /// <summary>
        /// Replaces the need for IPricingLine, except for POS...
        /// Used in ItemManager inside Pricing2.
        /// </summary>
        /// <param name="item">ProductItem</param>
        /// <param name="discount">decimal</param>
        /// <param name="pricelevel">int</param>
        /// <param name="locationid">int</param>
        /// <param name="documentdate">DateTime</param>
        /// <param name="customerid">int</param>
        /// <param name="linetype">PricingCalculation.ePricingCalculationPriceType</param>
        /// <param name="spl">SourcePriceLookup</param>
        /// <param name="plt">PriceLevelTypes</param>
        void LoadPricingCalculation(
            ProductItem item,
            decimal discount,
            int pricelevel,
            int locationid,
            DateTime documentdate,
            int customerid,
            PricingCalculation.ePricingCalculationPriceType linetype,
            SourcePriceLookup spl,
            PriceLevelTypes plt);
        /// <summary> IAPIItemDetail.SetOOS() </summary>
        void SetOOS();
    }
}
