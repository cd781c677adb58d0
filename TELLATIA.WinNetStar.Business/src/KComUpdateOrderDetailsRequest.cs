/*
 * Define the JSON body for an order line update: a header with the customer ids, order number and
 * tax, plus a list of part lines. The response class carries a status and a message.
 */
using TELLATIA.WinNetStar.Business;
using System.Collections.Generic;

namespace TELLATIA.WinNetStar.Business
{
    public class KComUpdateOrderDetailsRequest : IKComOrderUpdate
    {
        public KComUpdateOrderDetailsRequest(string kcomcustid, string dbscustid, string ordernumber, decimal taxamount)
        {
            this.KComCustId = kcomcustid;
            this.DBSCustId = dbscustid;
            this.OrderNumber = ordernumber;
            this.TaxAmount = taxamount;
            // The list starts empty so parts can be added without a null check. An order with no
            // qualifying lines is sent with an empty list.
            this.LineItems = new List<KComUpdateOrderDetailsPartRequest>();
        }
    public string DealerId { get; set; }
    public string KComCustId { get; set; }
    public string DBSCustId { get; set; }
    public string OrderNumber { get; set; }
    public decimal TaxAmount { get; set; }
    public List<KComUpdateOrderDetailsPartRequest> LineItems { get; set; }

}

public class KComUpdateOrderDetailsPartRequest
{
    /// <summary>
    /// Price is the extended price worked out by the caller, which includes any linked core charge.
    /// Qty is a whole number.
    /// </summary>
    public KComUpdateOrderDetailsPartRequest(string manufacturercode, string partnumber, string partname, int qty, decimal price, string description)
    {
        this.ManufacturerCode = manufacturercode;
        this.PartNumber = partnumber;
        this.PartName = partname;
        this.Qty = qty;
        this.Price = price;
        this.Description = description;
    }
    public string ManufacturerCode { get; set; }
    public string PartNumber { get; set; }
    public string PartName { get; set; }
    public int Qty { get; set; }
    public decimal Price { get; set; }
    public string Description { get; set; }
}

public class KComUpdateOrderDetailsResponse
{
    public string Status { get; set; }
    public string Message { get; set; }
}
}
