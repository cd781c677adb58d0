/*
 * Attaches a message inspector to WCF client endpoints that call the CSPS web service, adding a
 * Basic Authorization header, client and secret id headers and a session cookie to each request,
 * and logging each request and reply to dated XML files. SimpleEndpointBehavior builds the
 * inspector from a CSPS_Credential and an operation code, and SimpleBehaviorExtensionElement
 * exposes that behavior type to configuration. The cookie lives in CSLA's
 * ApplicationContext.GlobalContext under CSPS_Cookie: a reply that finds it empty stores the
 * Set-Cookie header, and later requests send it back. AlertEventItems is a read-only list that
 * loads alert events and their delivery items from one stored procedure returning two result sets.
 */
using System;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel.Configuration;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar.Business;
using System.IO;
using System.Net;

namespace WCFMain
{
    public class SimpleMessageInspector : IClientMessageInspector
    {
        /// <summary>
        /// APPPATH is the root log folder under local application data; TODAYPATH is a subfolder
        /// named yyyy-MM-dd for the day, fixed when the inspector is created.
        /// </summary>
        private string APPPATH = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\TELLATIA\TELLATIA.WinNetStar\CSPS\";
        private string TODAYPATH = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\TELLATIA\TELLATIA.WinNetStar\CSPS\" + DateTime.Today.ToString("yyyy-MM-dd") + @"\";
        private string ContractName = string.Empty;
        /// <summary>
        /// Taken once per inspector, so the request and reply files written by one inspector share
        /// this yyMMddHHmmss suffix and differ only in _Req_ versus _Resp_.
        /// </summary>
        private string TransactionTime = DateTime.Now.ToString("yyMMddHHmmss");
        private string x_ibm_client_id = string.Empty;
        private string x_ibm_secret_id = string.Empty;
        private string auth = string.Empty;

        public SimpleMessageInspector(string contractName, string ibmClientId, string ibmSecretId, string authValue)
        {
            // Runs on every construction, so each new inspector makes sure today's folder exists
            // and prunes old logs before any message is logged.
            CreateCSPSDirectory();
            ContractName = contractName;
            x_ibm_client_id = ibmClientId;
            x_ibm_secret_id = ibmSecretId;
            auth = authValue;
        }

        /// <summary>
        /// Creates today's folder, then deletes each file and subfolder directly under APPPATH
        /// created before midnight 30 days back, subfolders with their contents. Today's folder is
        /// made first, so the cleanup cannot remove it. Any I/O error is swallowed and the
        /// inspector is still built.
        /// </summary>
        private void CreateCSPSDirectory()
        {
            try
            {
                if (!Directory.Exists(TODAYPATH))
                {
                    Directory.CreateDirectory(TODAYPATH);
                }

                DirectoryInfo APPPATHInfo = new DirectoryInfo(APPPATH);

                foreach (FileInfo fileToDelete in APPPATHInfo.GetFiles())
                    if (fileToDelete.CreationTime < DateTime.Today.AddDays(-30))
                    {
                        fileToDelete.Delete();
                    }

                foreach (DirectoryInfo dirToDelete in APPPATHInfo.GetDirectories())
                    if (dirToDelete.CreationTime < DateTime.Today.AddDays(-30))
                    {
                        dirToDelete.Delete(true);
                    }

            }
            catch
            {
            }
        }

        /// <summary>
        /// The stored cookie is replaced only while it is empty, so once a reply supplies a
        /// Set-Cookie value, later replies do not change it.
        /// </summary>
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            try
            {
                // ToString requires GlobalContext to already hold a CSPS_Cookie entry; if it does
                // not, the exception is caught and nothing is stored or logged.
                string csps_Cookie = ((HybridDictionary)ApplicationContext.GlobalContext)["CSPS_Cookie"].ToString();
                if (reply.Properties.ContainsKey(HttpResponseMessageProperty.Name) && string.IsNullOrEmpty(csps_Cookie))
                {
                    HttpResponseMessageProperty respProperty = (HttpResponseMessageProperty)reply.Properties[HttpResponseMessageProperty.Name];
                    ((HybridDictionary)ApplicationContext.GlobalContext)["CSPS_Cookie"] = respProperty.Headers["Set-Cookie"];
                    csps_Cookie = respProperty.Headers["Set-Cookie"];
                }

                // The log wraps the cookie and the full message text in a tellatiaEnvelope
                // element; WriteAllText overwrites any earlier file of the same name.
                string logRecord = "<tellatiaEnvelope>" + Environment.NewLine + "<CSPS_Cookie>" + csps_Cookie + "</CSPS_Cookie>" + Environment.NewLine + reply.ToString() + Environment.NewLine + "</tellatiaEnvelope>";
                string responseFile = TODAYPATH + ContractName + "_Resp_" + TransactionTime + ".xml";

                File.WriteAllText(responseFile, logRecord);
            }
            catch { }
        }

        /// <summary>
        /// Headers go on a new HttpRequestMessageProperty: Authorization gets the Basic value built
        /// in ApplyClientBehavior, then x-ibm-client-id and x-ibm-secret-id, and Cookie only when a
        /// non-empty cookie is stored. The header step and the logging step each swallow their own
        /// exceptions, so neither stops the call; returning null gives AfterReceiveReply no
        /// correlation state.
        /// </summary>
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            //Basic authentication headers.
            try
            {
                string csps_Cookie = ((HybridDictionary)ApplicationContext.GlobalContext)["CSPS_Cookie"].ToString();
                HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers[HttpRequestHeader.Authorization] = auth;
                request.Properties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                httpRequestProperty.Headers.Add("x-ibm-client-id", x_ibm_client_id);
                request.Properties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                httpRequestProperty.Headers.Add("x-ibm-secret-id", x_ibm_secret_id);
                request.Properties[HttpRequestMessageProperty.Name] = httpRequestProperty;

                if (!string.IsNullOrEmpty(csps_Cookie))
                {
                    // The stored cookie is sent back under the Cookie request header.
                    httpRequestProperty.Headers.Add("Cookie", ((HybridDictionary)ApplicationContext.GlobalContext)["CSPS_Cookie"].ToString());
                    request.Properties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                }
            }
            catch { }

            //Log all communications with the CSPS web service to text file
            try
            {
                // Request log path is TODAYPATH, then the contract name, _Req_, the timestamp and
                // .xml; a contract name of IFleet_Get gives IFleet_Get_Req_ followed by the
                // 12-digit stamp.
                string requestFile = TODAYPATH + ContractName + "_Req_" + TransactionTime + ".xml";
                string csps_Cookie = ((HybridDictionary)ApplicationContext.GlobalContext)["CSPS_Cookie"].ToString();
                string logRecord = "<tellatiaEnvelope>" + Environment.NewLine + "<CSPS_Cookie>" + csps_Cookie + "</CSPS_Cookie>" + Environment.NewLine + request.ToString() + Environment.NewLine + "</tellatiaEnvelope>";

                File.WriteAllText(requestFile, logRecord);
            }
            catch { }

            return null;
        }
    }

    /// <summary>
    /// Carries the credentials and operation code for one endpoint and, when WCF applies it to a
    /// client, adds one SimpleMessageInspector to that client's runtime; the other
    /// IEndpointBehavior members do nothing.
    /// </summary>
    public class SimpleEndpointBehavior : IEndpointBehavior
    {
        private TELLATIA.WinNetStar.Business.CSPS_Credential _credentials;
        private string _opcode;
        private string x_ibm_client_id = string.Empty;
        private string x_ibm_secret_id = string.Empty;

        public SimpleEndpointBehavior(TELLATIA.WinNetStar.Business.CSPS_Credential credentials, string opcode)
        {
            _credentials = credentials;
            _opcode = opcode;
            x_ibm_client_id = credentials.ClientID;
            x_ibm_secret_id = credentials.SecretID;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Contract name and operation code form the log file prefix, e.g. contract IFleet with
            // opcode Get gives IFleet_Get.
            string contractName = clientRuntime.ContractName + "_" + _opcode;
            // Basic scheme: UserID:UserPassword is encoded to bytes with the system default
            // encoding and Base64-encoded after the word Basic; user u with password p gives Basic
            // dTpw.
            string authValue = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(_credentials.UserID + ":" + _credentials.UserPassword));

            clientRuntime.MessageInspectors.Add(new SimpleMessageInspector(contractName, x_ibm_client_id, x_ibm_secret_id, authValue));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }

    public class SimpleBehaviorExtensionElement : BehaviorExtensionElement
    {
        /// <summary>
        /// Lets a WCF configuration file name this element to attach SimpleEndpointBehavior to an
        /// endpoint.
        /// </summary>
        public override Type BehaviorType
        {
            get
            {
                return typeof(SimpleEndpointBehavior);
            }
        }
        protected override object CreateBehavior()
        {
            return new SimpleEndpointBehavior(null, string.Empty);
        }
    }

}
namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of alert events for one company, filtered by a date range and several string
    /// filters passed unchanged to the stored procedure.
    /// </summary>
    [System.Serializable()]
    public class AlertEventItems : ReadOnlyListBase<AlertEventItems, AlertEventItem>
    {

        #region Factory Methods

        private AlertEventItems() { }

        #endregion

        #region Data Access

        /// <summary>
        /// Bundles every filter value so one serializable object crosses the data portal and
        /// selects DataPortal_Fetch(FilterCriteria).
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {

            public int CompanyID;
            public DateTime ReportDateFrom;
            public DateTime ReportDateTo;
            public string EligibleParties;
            public string CategoryTypes;
            public string IncludedLocations;
            public string AlertTypeIDs;
            public string DeliveryAddress;

            public FilterCriteria(int companyID, DateTime reportDateFrom, DateTime reportDateTo, string eligibleParties, string categoryTypes, string includedLocations, string alertTypeIDs, string deliveryAddress)
            {
                CompanyID = companyID;
                ReportDateFrom = reportDateFrom;
                ReportDateTo = reportDateTo;
                EligibleParties = eligibleParties;
                CategoryTypes = categoryTypes;
                IncludedLocations = includedLocations;
                AlertTypeIDs = alertTypeIDs;
                DeliveryAddress = deliveryAddress;

            }

        }

        public static AlertEventItems GetAlertEventItems(int companyID, DateTime reportDateFrom, DateTime reportDateTo, string eligibleParties, string categoryTypes, string includedLocations, string alertTypeIDs, string deliveryAddress)
        {
            return DataPortal.Fetch<AlertEventItems>(new FilterCriteria(companyID, reportDateFrom, reportDateTo, eligibleParties, categoryTypes, includedLocations, alertTypeIDs, deliveryAddress));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            // ReadOnlyListBase rejects Add while IsReadOnly is true, so the flag is lowered only
            // for the load and raised again after the connection closes.
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {


                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the command wait with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetAlertEventsParentDetailByCompanyID";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@ReportDateFrom", criteria.ReportDateFrom);
                cm.Parameters.AddWithValue("@ReportDateTo", criteria.ReportDateTo);
                cm.Parameters.AddWithValue("@EligibleParties", criteria.EligibleParties);
                cm.Parameters.AddWithValue("@CategoryTypes", criteria.CategoryTypes);
                cm.Parameters.AddWithValue("@IncludedLocations", criteria.IncludedLocations);
                cm.Parameters.AddWithValue("@AlertTypeIDs", criteria.AlertTypeIDs);
                cm.Parameters.AddWithValue("@DeliveryAddress", criteria.DeliveryAddress);


                // The procedure returns two result sets on this reader: the first yields one
                // AlertEventItem per row, and the second, read by LoadChildren, yields their
                // delivery items.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(AlertEventItem.GetAlertEventItem(dr));
                    }

                    LoadChildren(dr);
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first item with the given AlertEventID, or null when none
        /// matches; each child row therefore costs one pass over the parent list.
        /// </summary>
        private AlertEventItem FindById(int id)
        {
            foreach (AlertEventItem item in this)
            {
                if (item.AlertEventID == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// NextResult moves past the parent rows; each child row's AlertEventID must match a parent
        /// from the first result set, and that parent appends the row to its own delivery list.
        /// </summary>
        private void LoadChildren(SafeDataReader dr)
        {
            dr.NextResult();
            while (dr.Read())
            {
                FindById(dr.GetInt32("AlertEventID")).LoadChild(dr);
            }
        }

        #endregion

    }
}
