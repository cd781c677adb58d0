/*
 * Define the JSON bodies for an order address update. The request holds the order number, the
 * customer ids and the address type, with the postal details in a nested address object. The
 * response class carries a status and a message.
 */
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    public class KComUpdateOrderAddressesRequest : IKComOrderUpdate
    {
        /// <summary>
        /// DealerId and Address are left unset here. KComRestCall fills DealerId from the service
        /// record and sets Address only for Billing or Shipping.
        /// </summary>
        public KComUpdateOrderAddressesRequest(string kcomcustid, string dbscustid, string addresstype, string ordernumber)
        {
            this.KComCustId = kcomcustid;
            this.DBSCustId = dbscustid;
            this.AddressType = addresstype;
            this.OrderNumber = ordernumber;
        }
        public string OrderNumber { get; set; }
        public string DealerId { get; set; }
    public string KComCustId { get; set; }
    public string DBSCustId { get; set; }
    public string AddressType { get; set; }
    public KComUpdateOrderAddressesAddressRequest Address { get; set; }
}

public class KComUpdateOrderAddressesAddressRequest
{
    /// <summary>
    /// The shown caller passes the state as region and always passes US as country.
    /// </summary>
    public KComUpdateOrderAddressesAddressRequest(string firstname, string lastname, string company, string address1, string address2, string city, string region, string postalcode, string country)
    {
        this.FirstName = firstname;
        this.LastName = lastname;
        this.Company = company;
        this.Address1 = address1;
        this.Address2 = address2;
        this.City = city;
        this.Region = region;
        this.PostalCode = postalcode;
        this.Country = country;
    }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Company { get; set; }
    public string Address1 { get; set; }
    public string Address2 { get; set; }
    public string City { get; set; }
    public string Region { get; set; }
    public string PostalCode { get; set; }
    public string Country { get; set; }
}

public class KComUpdateOrderAddressesResponse
{
    public string Status { get; set; }
    public string Message { get; set; }
}
}
