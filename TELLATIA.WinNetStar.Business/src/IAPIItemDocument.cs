using System;
using System.Collections;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Document contract that lets API code add part, core and misc lines without depending on a
    /// concrete document class. TaxgroupId, PricelevelId, LocationId and DocumentDate supply the
    /// defaults a caller needs when pricing and taxing new lines. A core or misc line is attached
    /// to its part by passing that part line's LinkId as linkid, so the part line has to be added
    /// first. AddLineItemMiscAPI takes partprice, so a charge can be computed from the price of the
    /// part it belongs to. TransferItems is an untyped ArrayList, and callers must cast its
    /// elements.
    /// </summary>
    public interface IAPIItemDocument
    {
        /// <summary>IAPIItemDocument.TransferItems</summary>
        ArrayList TransferItems { get; }
        /// <summary>IAPIItemDocument.Taxgroup</summary>
        int TaxgroupId { get; }
        /// <summary>IAPIItemDocument.PricelevelId</summary>
        int PricelevelId { get; }
        /// <summary>IAPIItemDocument.Location</summary>
        int LocationId { get; }
        /// <summary>IAPIItemDocument.DocumentDate</summary>
        DateTime DocumentDate { get; }
        /// <summary>IAPIItemDocument.Salesman</summary>
        string Salesman { get; }
        /// <summary>IAPIItemDocument.DocumentReference</summary>
        string DocumentReference { get; }
        /// <summary>
        /// This method adds a part to DocumentDetail
        /// </summary>
        /// <param name="customer">Customer</param>
        /// <param name="part">ProductItem</param>
        /// <param name="quantity">decimal</param>
        /// <param name="taxgroupid">int</param>
        /// <param name="inventoryaccountid">int</param>
        /// <returns>IAPIItemDetail</returns>
        IAPIItemDetail AddLineItemPartAPI(Customer customer, ProductItem part, decimal quantity, int taxgroupid, int inventoryaccountid);
        /// <summary>
        /// This method adds a core charge to DocumentDetail/ PosDocumentDetail
        /// </summary>
        /// <param name="core">ProductItem</param>
        /// <param name="quantity">decimal</param>
        /// <param name="linkid">Guid</param>
        /// <param name="taxgroupid">int</param>
        /// <param name="inventoryaccountid">int</param>
        /// <param name="coredays">int</param>
        /// <returns>IAPIItemDetail</returns>
        IAPIItemDetail AddLineItemCoreChargeAPI(ProductItem core, decimal quantity, Guid linkid, int taxgroupid, int inventoryaccountid, int coredays);
        /// <summary>
        /// This method adds a misc charge to DocumentDetail/ PosDocumentDetail
        /// </summary>
        /// <param name="customer">tax exemption</param>
        /// <param name="misc">FeesAndCharge</param>
        /// <param name="quantity">decimal</param>
        /// <param name="linkid">Guid</param>
        /// <param name="taxgroupid">int</param>
        /// <param name="partprice">decimal</param>
        /// <returns>IAPIItemDetail</returns>
        IAPIItemDetail AddLineItemMiscAPI(Customer customer, FeesAndCharge misc, decimal quantity, Guid linkid, int taxgroupid, decimal partprice);
    }
}
