/*
 * Define the JSON body for an order summary update, with the customer ids, order number, status,
 * tracking number, shipping amount and tax, plus a status-and-message response.
 */
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    public class KComUpdateOrderSummaryRequest : IKComOrderUpdate
    {
        /// <summary>
        /// DealerId is not set here because ExecuteRequest copies it from the service record. In
        /// KComRestCall, TaxAmount is the sum of the line taxes.
        /// </summary>
        public KComUpdateOrderSummaryRequest(string kcomcustid, string dbscustid, string ordernumber, string orderstatus, string trackingnumber, decimal shipamount, decimal taxamount)
        {
            this.KComCustId = kcomcustid;
            this.DBSCustId = dbscustid;
            this.OrderNumber=ordernumber;
            this.OrderStatus=orderstatus;
            this.TrackingNumber=trackingnumber;
            this.ShipAmount=shipamount;
            this.TaxAmount=taxamount;
        }

    public string DealerId { get; set; }
    public string KComCustId { get; set; }
    public string DBSCustId { get; set; }
    public string OrderNumber { get; set; }
    public string OrderStatus { get; set; }
    public string TrackingNumber { get; set; }
    public decimal ShipAmount { get; set; }
    public decimal TaxAmount { get; set; }
}

public class KComUpdateOrderSummaryResponse
{
    public string Status { get; set; }
    public string Message { get; set; }
}
}
