/*
 * Pushes order updates for wholegood point-of-sale documents to a remote REST service and logs
 * each exchange. The three Update methods build a request from a WholegoodPOSDocument and pass it
 * to ExecuteRequest. ExecuteRequest looks up the endpoint and credentials by service name and
 * location, posts the body as JSON with basic authentication, and writes the result through
 * KComUpdateLog, a stored procedure call on the CSLA data portal. No response is parsed, and every
 * public method returns null.
 */
using Csla;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Data.SqlClient;
using System.Net;

namespace TELLATIA.WinNetStar.Business
{
    public class KComRestCall
    {
       

        public KComRestCall()
        {
            
        }

        /// <summary>
        /// Returns null on every path, so callers get no response data and the outcome is seen only
        /// in the log. If the lookup returns several records, only the first is used.
        /// </summary>
        public object ExecuteRequest(string servicename, int locationid, IKComOrderUpdate requestbody)
        {
            FTPServices ftpservice = FTPServices.GetFTPServicesByServiceAndLocationID(servicename,locationid);
            // With no configured service for this name and location, nothing is sent and nothing
            // is logged.
            if (ftpservice.Count < 1)
            {
                return null;
            }

            // Server becomes the client's base URL and RemotePath the resource that is posted to.
            string url = ftpservice[0].Server;
            string uri = ftpservice[0].RemotePath;
            string username = ftpservice[0].UserID;
            string password = ftpservice[0].Password;
            string dealercode = ftpservice[0].DealerCode;

            // The dealer id from the service record overwrites whatever the caller put in the
            // body, before the body is serialized.
            requestbody.DealerId = ftpservice[0].DealerCode;

            var client = new RestClient(url);
            var request = new RestRequest(uri, Method.POST, DataFormat.Json);
            request.AddJsonBody(requestbody);
            client.Authenticator = new HttpBasicAuthenticator(username, password);
            // Any exception from sending or from writing the log is swallowed. In that case no log
            // row is written and no caller is told.
            try 
			{	        
                var response = client.Execute(request);
                // The body is serialized again for the log, so the logged text includes the
                // DealerId set above. HasBeenSent is true for every status except 404, and the
                // request's OrderNumber is stored as the KComID.
                KComUpdateLog(Guid.NewGuid(), servicename, locationid, JsonConvert.SerializeObject(requestbody), response.Content, response.StatusCode.ToString(), (response.StatusCode != HttpStatusCode.NotFound), DateTime.Now,requestbody.OrderNumber);
            }
	        catch
	        {}

            return null;
        }

        public KComUpdateOrderSummaryResponse UpdateWholegoodSummary(WholegoodPOSDocument document, string status, string trackingnumber)
        {
            // Tax is summed over every detail line, of any line type. For example, lines taxed
            // 1.50, 2.25 and 0.40 give 4.15, and a document with no details sends 0.
            decimal linetax = 0;
            foreach (WholegoodPOSDocumentDetail d in document.Details)
            {
                linetax += d.Tax;
            }
            KComUpdateOrderSummaryRequest req = new KComUpdateOrderSummaryRequest(document.KComCustId,document.DBSCustID, document.KComId, status, trackingnumber, document.ShippingAmount, linetax);

            this.ExecuteRequest("KComSummaryUpdate", document.LocationId, req);

            return null;
        }
        
        /// <summary>
        /// Tax here is the document's TaxTotal, not a sum of lines. Only item lines whose price
        /// book maps to a manufacturer code become line items, and core charges are folded into
        /// their item's price.
        /// </summary>
        public KComUpdateOrderDetailsResponse UpdateWholegoodDetails(WholegoodPOSDocument document)
        {
            KComUpdateOrderDetailsRequest req = new KComUpdateOrderDetailsRequest(document.KComCustId, document.DBSCustID, document.KComId, document.TaxTotal);

            foreach (WholegoodPOSDocumentDetail d in document.Details)
            {
                string manufacturercode = string.Empty;
                if (d.LineType==WholegoodPOSMaster.eLineType.eItem)
                {
                    // KUB maps to KUB, LNP to LPD and GPL to GRP. Any other price book leaves the
                    // code empty, which drops the line.
                    switch (d.PriceBook)
                    {
                        case "KUB":
                            manufacturercode = "KUB";
                            break;
                        case "LNP":
                            manufacturercode = "LPD";
                            break;
                        case "GPL":
                            manufacturercode = "GRP";
                            break;
                        default:
                            break;
                    }

                    // Without a core line this is the line SubTotal; with one it becomes the SubTotal
                    // of both lines, for example 120.00 + 35.00 = 155.00.
                    decimal extendedprice = d.SubTotal;
                    //add our core charge if any
                    foreach (WholegoodPOSDocumentDetail core in document.Details)
                    {
                        // The item line shares its own LinkID but is skipped by the type test.
                        // Only the first matching core line is added.
                        if (core.LinkID==d.LinkID && core.LineType==WholegoodPOSMaster.eLineType.eCoreCharge)
                        {
                            extendedprice = d.SubTotal+core.SubTotal;
                            break;
                        }
                    }


                    if (manufacturercode!=string.Empty)
                    {
                        // Quantity is sent as its absolute value, so a line of -2 goes out as 2.
                        // The description fills both the part name and the description.
                        var part = new KComUpdateOrderDetailsPartRequest(manufacturercode, d.PartNumber, d.Description, (int)Math.Abs(d.Quantity), extendedprice, d.Description);
                        req.LineItems.Add(part);
                    }
                }
            }

            this.ExecuteRequest("KComDetailsUpdate", document.LocationId, req);

            return null;
        }

        /// <summary>
        /// Billing pairs the billing names with the customer address, and Shipping pairs the
        /// shipping names with the ship-to address. Both fix the country to US. Any other type
        /// still sends the request, with no Address.
        /// </summary>
        public KComUpdateOrderAddressesResponse UpdateWholegoodAddress(WholegoodPOSDocument document, string addresstype)
        {
            KComUpdateOrderAddressesRequest req = new KComUpdateOrderAddressesRequest(document.KComCustId,document.DBSCustID, addresstype, document.KComId);
            KComUpdateOrderAddressesAddressRequest reqaddress;


            switch (addresstype)
            {
                case "Billing":
                    reqaddress = new KComUpdateOrderAddressesAddressRequest(document.KComBillingFirstName, document.KComBillingLastName, document.KComBillingCompanyName, document.CustomerAddress1, document.CustomerAddress2, document.CustomerCity, document.CustomerState, document.CustomerZip, "US");
                    req.Address = reqaddress;
                    req.AddressType = "Billing";
                    break;
                case "Shipping":
                    reqaddress = new KComUpdateOrderAddressesAddressRequest(document.KComShippingFirstName, document.KComShippingLastName, document.KComShippingCompanyName, document.ShipAddress1, document.ShipAddress2, document.ShipCity, document.ShipState, document.ShipZip, "US");
                    req.Address = reqaddress;
                    req.AddressType = "Shipping";
                    break;
            }



            this.ExecuteRequest("KComAddressUpdate", document.LocationId, req);

            return null;
        }

        public static void KComUpdateLog(Guid id, string servicename, int locationid, string requestbody,string responsebody, string responsestatus, bool hasbeensent, DateTime datesent, string kcomid)
        {
            KComUpdateLogCommand output = DataPortal.Execute<KComUpdateLogCommand>(new KComUpdateLogCommand(id, servicename, locationid, requestbody, responsebody, responsestatus, hasbeensent, datesent, kcomid));
        }

        /// <summary>
        /// Carries one log entry across the data portal. Its fields are set once in the constructor
        /// and passed unchanged to AddKComUpdateLog.
        /// </summary>
        [Serializable()]
        private class KComUpdateLogCommand : CommandBase
        {
            
            private int _locationID = 0;
            private bool _hasBeenSent = false;

            private Guid _id = Guid.Empty;
            private string _serviceName = string.Empty;
            private string _requestBody = string.Empty;
            private string _responseBody = string.Empty;
            private string _responseStatus = string.Empty;
            private DateTime _dateSent = DateTime.Now;
            private string _kcomID = string.Empty;

            public KComUpdateLogCommand(Guid id, string servicename, int locationid, string requestbody, string responsebody, string responsestatus, bool hasbeensent, DateTime datesent, string kcomid)
            {
                this._id = id;
                this._serviceName=servicename;
                this._locationID=locationid;
                this._requestBody=requestbody;
                this._responseBody=responsebody;
                this._responseStatus = responsestatus;
                this._hasBeenSent = hasbeensent;
                this._dateSent = datesent;
                this._kcomID = kcomid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0; // Wait until server timesout or we get results...
                        cm.CommandText = "AddKComUpdateLog";

                        cm.Parameters.AddWithValue("@ID", _id);
                        cm.Parameters.AddWithValue("@ServiceName", _serviceName);
                        cm.Parameters.AddWithValue("@LocationID",_locationID);
                        cm.Parameters.AddWithValue("@RequestBody", _requestBody);
                        cm.Parameters.AddWithValue("@ResponseBody",_responseBody);
                        cm.Parameters.AddWithValue("@ResponseStatus", _responseStatus);
                        cm.Parameters.AddWithValue("@HasBeenSent", _hasBeenSent);
                        cm.Parameters.AddWithValue("@DateSent",_dateSent);
                        cm.Parameters.AddWithValue("@KComID",_kcomID);
                        cm.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
