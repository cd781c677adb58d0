/*
 * Drives a three-step parts-order exchange with a remote service: an initial call returns dealer,
 * bill-to and ship-to data and shipping methods, a validate call prices and checks the line items,
 * and a submit call places the order. The constructor reads connection settings from the
 * location's FTP service entry and builds one proxy and one header, and all three calls reuse
 * both. Each Submit method resets the response code, message and error flag, keeps XML copies of
 * its request and response, calls the service and copies selected reply values into fields. The
 * message and DataSet methods only read the last stored response, so each one must be called after
 * its matching Submit method. The ship-to fields are shared state: the initial call fills them,
 * the caller or the address check in GetValidateResponseMessage may change them, and the validate
 * and submit calls send whatever they hold at that moment.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using TELLATIA.WinNetStar.Business.KubotaPartsOrderService;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    public class KubotaPartsOrderWebService
    {
        #region Private Member Variables
        /// <summary>
        /// Any report method that finds a message of type "E" sets this flag. Only the start of
        /// each Submit method clears it, so it covers the last request plus whichever reports were
        /// read from that request.
        /// </summary>
        private bool bHasErrors = false;
        private int LocationID;
        /// <summary>
        /// Holds the integer the last service call returned. It is reset to zero before each call,
        /// so it stays zero when the call throws.
        /// </summary>
        private int iResponseCode;
        /// <summary>
        /// These, with ext1 and ext2, receive the extension out values of every service call, and
        /// each call overwrites the previous values.
        /// </summary>
        private int ext3;
        private bool ext3Specified;

        /// <summary>
        /// The one proxy instance is shared by the initial, validate and submit calls. Its Url and
        /// Timeout are set once, in the constructor.
        /// </summary>
        private PartsOrder webService = new PartsOrder();
        /// <summary>
        /// The constructor fills this header once, and the same instance goes with every call,
        /// timestamp included.
        /// </summary>
        private KubotaWSHeader wsheader = new KubotaWSHeader();
        private PartsOrderIniReq iniRequest = new PartsOrderIniReq();
        /// <summary>
        /// The response objects start as empty instances, and the out parameter of the matching
        /// call replaces them. The report methods read whichever instance is current, so before any
        /// call they see the empty one.
        /// </summary>
        private PartsOrderIniResp iniResponse = new PartsOrderIniResp();
        private PartsOrderValReq valRequest = new PartsOrderValReq();
        private PartsOrderValResp valResponse = new PartsOrderValResp();
        private PartsOrderSubReq subRequest = new PartsOrderSubReq();
        private PartsOrderSubResp subResponse = new PartsOrderSubResp();

        /// <summary>
        /// Each string holds the last successful serialization of its request or response. If
        /// serialization fails, the string keeps its earlier value, which is empty before any call.
        /// </summary>
        private string iniRequestXML = String.Empty;
        private string iniResponseXML = String.Empty;
        private string valRequestXML = String.Empty;
        private string valResponseXML = String.Empty;
        private string subRequestXML = String.Empty;
        private string subResponseXML = String.Empty;

        /// <summary>
        /// The constructor copies these from the FTP service entry. ftpServerIp becomes the base of
        /// the service URL, and password becomes the header key.
        /// </summary>
        private string ftpServerIp = String.Empty;
        private string userId = String.Empty;
        private string password = String.Empty;
        private string dealerCode = String.Empty;
        private string country = String.Empty;
        private string responseMessage = String.Empty;

        private string ext1 = String.Empty;
        private string ext2 = String.Empty;

        //The following variables are returned from Kubota
        private string orderNumber;
        #endregion // End of Private Member Variables

        #region Properties
        public int ResponseCode
        {
            get { return iResponseCode; }
        }

        public bool HasErrors
        {
            get { return bHasErrors; }
        }

        public string IniRequestXML
        {
            get { return iniRequestXML; }
        }

        public string IniResponseXML
        {
            get { return iniResponseXML; }
        }

        public string ValRequestXML
        {
            get { return valRequestXML; }
        }

        public string ValResponseXML
        {
            get { return valResponseXML; }
        }

        public string SubRequestXML
        {
            get { return subRequestXML; }
        }

        public string SubResponseXML
        {
            get { return subResponseXML; }
        }

        /// <summary>
        /// Both values are read directly from the current initial response, so they only have
        /// meaning after SubmitInitialRequest. DealerNumber is also the dealer sent in the validate
        /// and submit requests.
        /// </summary>
        public string DealerName
        {
            get { return iniResponse.dealerName; }
        }

        public string DealerNumber
        {
            get { return iniResponse.dealerNumber; }
        }

        /// <summary>
        /// Joins name and code. For example, a warehouse named Central with code 05 gives "Central
        /// (05)".
        /// </summary>
        public string PrimaryWarehouse
        {
            get { return iniResponse.primaryWarehouseName + " (" + iniResponse.primaryWarehouseCd + ")"; }
        }
        public string PrimaryWarehouseCd
        { get { return iniResponse.primaryWarehouseCd; } }


        /// <summary>
        /// Reads BillToAddress on the current initial response, so it needs that address to be
        /// present.
        /// </summary>
        public string BillToAddressKey
        {
            get { return iniResponse.BillToAddress.addressKey; }
        }
        /// <summary>
        /// The bill-to values are read-only copies that SubmitInitialRequest takes from the initial
        /// response.
        /// </summary>
        private string billToAddressName;
        public string BillToAddressName
        {
            get { return billToAddressName; }
        }
        private string billToAddressAttentionTo;
        public string BillToAddressAttentionTo
        {
            get { return billToAddressAttentionTo; }
        }
        private string billToAddressStreetAddress1;
        public string BillToAddressStreetAdddress1
        {
            get { return billToAddressStreetAddress1; }
        }
        private string billtoAddressCity;
        public string BillToAddressCity
        {
            get { return billtoAddressCity; }
        }
        private string billToAddressState;
        public string BillToAddressState
        {
            get { return billToAddressState; }
        }
        private string billToAddressZip1;
        public string BillToAddressZip1
        {
            get { return billToAddressZip1; }
        }

        /// <summary>
        /// Returns the key from the initial response. Edits to the ship-to properties below do not
        /// change it.
        /// </summary>
        public string ShipToAddressKey
        {
            get { return iniResponse.shipToAddress.addressKey; }
        }

        /// <summary>
        /// The ship-to fields are filled by SubmitInitialRequest, may be changed by the caller, and
        /// are replaced by the corrected address in GetValidateResponseMessage. Their values at the
        /// moment SubmitValidateRequest or SubmitRequest runs are what gets sent.
        /// </summary>
        private string shipToAddressName;
        public string ShipToAddressName
        {
            get { return shipToAddressName; }
            set { shipToAddressName = value; }
        }

        private string shipToAddressAttentionTo;
        public string ShipToAddressAttentionTo
        {
            get { return shipToAddressAttentionTo; }
            set { shipToAddressAttentionTo = value; }
        }

        private string shipToAddressStreetAddress1;
        public string ShipToAddressStreetAdddress1
        {
            get { return shipToAddressStreetAddress1; }
            set { shipToAddressStreetAddress1 = value; }
        }

        private string shipToAddressCity;
        public string ShipToAddressCity
        {
            get { return shipToAddressCity; }
            set { shipToAddressCity = value; }
        }

        private string shipToAddressState;
        public string ShipToAddressState
        {
            get { return shipToAddressState; }
            set { shipToAddressState = value; }
        }

        private string shipToAddressZip1;
        public string ShipToAddressZip1
        {
            get { return shipToAddressZip1; }
            set { shipToAddressZip1 = value; }
        }

        /// <summary>
        /// Sent in both the validate and submit requests, then overwritten with the order type each
        /// response returns.
        /// </summary>
        private string orderType;
        public string OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }

        /// <summary>
        /// Write-only. The value is copied into the validate and submit requests.
        /// </summary>
        private string poNumber;
        public string PONumber
        {
            set { poNumber = value; }
        }

        /// <summary>
        /// Set from the validate response first and then from the submit response.
        /// </summary>
        private DateTime orderDate;
        public DateTime OrderDate
        {
            get { return orderDate; }
            set { orderDate = value; }
        }

        /// <summary>
        /// Taken from the validate response. OrderNetPrice below comes from the submit response.
        /// </summary>
        private double dealerNetPrice;
        public double DealerNetPrice
        {
            get { return dealerNetPrice; }
            set { dealerNetPrice = value; }
        }

        private double orderNetPrice;
        public double OrderNetPrice
        {
            get { return orderNetPrice; }
            set { orderNetPrice = value; }
        }

        /// <summary>
        /// Holds the order number from the last submit response, or whatever the caller assigned
        /// after it.
        /// </summary>
        public string KubotaOrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }
        #endregion // End of Properties

        #region Constructors
        /// <summary>
        /// Looks up the "KubotaWebServices" FTP service entry for the location and throws unless
        /// exactly one exists. That entry's server, user, password and dealer code then become the
        /// service address, the header and the initial request.
        /// </summary>
        public KubotaPartsOrderWebService(int LocationID)
        {
            this.LocationID = LocationID;
            FTPServices ftps = FTPServices.GetFTPServicesByServiceAndLocationID("KubotaWebServices", LocationID);
            if ( ftps.Count != 1 )
                throw new Exception("You must add an FTP service entry, KubotaWebServices, for this location.");

            FTPServiceItem ftp = ftps[0];
            ftpServerIp = ftp.Server;
            userId = ftp.UserID;
            password = ftp.Password;
            dealerCode = ftp.DealerCode;
            country = ftp.RemotePath;	// not used here

            // The header is built only here. Its timestamp is taken when the object is constructed
            // and is never refreshed, so every call made through this instance carries that same
            // time.
            wsheader.DealerID = dealerCode;
            wsheader.Key = password;
            // the following date format is expected: 2014-12-19 07:13:17
            wsheader.TS = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            wsheader.DBSID = "TELLATIA";
            // Sends the product version of the running application.
            wsheader.DBSVer = Application.ProductVersion;
            // Ext3Specified set to false tells the XML serializer to leave Ext3 out of the
            // message, following the serializer's usual Specified-field convention.
            wsheader.Ext1 = String.Empty;
            wsheader.Ext2 = String.Empty;
            wsheader.Ext3 = 0;
            wsheader.Ext3Specified = false;

            // Only the dealer number is set on the initial request. Nothing else is filled in
            // before SubmitInitialRequest sends it.
            iniRequest.dealerNumber = dealerCode;

            // The server value is joined directly to "PartsOrder" with no separator, so the
            // configured value must already end with one.
            webService.Url = ftpServerIp + @"PartsOrder";
            webService.Timeout = 300000; // five minutes
        }
        #endregion // End of Constructors

        #region Web Service Logic
        /// <summary>
        /// Sends the initial request and copies the returned bill-to and ship-to addresses into
        /// fields. It returns the service's message on success, or error text when something
        /// throws. GetInitialResponseMessage, GetShippingMethods, the dealer properties and the two
        /// later requests all depend on the response stored here.
        /// </summary>
        public string SubmitInitialRequest()
        {
            // Clears the results of any earlier call so they cannot show up in this call's
            // outcome.
            iResponseCode = 0;
            responseMessage = String.Empty;
            bHasErrors = false;

            try
            {
                try
                {
                    // StringWriter reports UTF-16, so the serializer writes encoding="utf-16" in
                    // the XML declaration, and Replace changes that text to utf-8. Serialization
                    // errors are ignored so that the service call still goes ahead.
                    XmlSerializer serializer = new XmlSerializer(typeof(TELLATIA.WinNetStar.Business.KubotaPartsOrderService.PartsOrderIniReq));
                    TextWriter textWriter = new StringWriter();
                    serializer.Serialize(textWriter, iniRequest);
                    iniRequestXML = textWriter.ToString().Replace(@"utf-16", @"utf-8");
                }
                catch { }    // do nothing

                // The out parameters write straight into the fields. responseMessage becomes the
                // service's own message, which is the return value when nothing throws.
                iResponseCode = webService.Initial(wsheader, iniRequest, out responseMessage, out iniResponse, out ext1, out ext2,
                    out ext3, out ext3Specified);

                // If the response has no bill-to or ship-to address, the NullReferenceException is
                // caught by the general handler below, and its text is appended to the returned
                // message.
                billToAddressName = iniResponse.BillToAddress.name;
                billToAddressAttentionTo = iniResponse.BillToAddress.attentionTo;
                billToAddressStreetAddress1 = iniResponse.BillToAddress.streetAddress1;
                billtoAddressCity = iniResponse.BillToAddress.city;
                billToAddressState = iniResponse.BillToAddress.state;
                billToAddressZip1 = iniResponse.BillToAddress.zip1;

                shipToAddressName = iniResponse.shipToAddress.name;
                shipToAddressAttentionTo = iniResponse.shipToAddress.attentionTo;
                shipToAddressStreetAddress1 = iniResponse.shipToAddress.streetAddress1;
                shipToAddressCity = iniResponse.shipToAddress.city;
                shipToAddressState = iniResponse.shipToAddress.state;
                shipToAddressZip1 = iniResponse.shipToAddress.zip1;

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TELLATIA.WinNetStar.Business.KubotaPartsOrderService.PartsOrderIniResp));
                    TextWriter textWriter = new StringWriter();
                    serializer.Serialize(textWriter, iniResponse);
                    iniResponseXML = textWriter.ToString().Replace(@"utf-16", @"utf-8");
                }
                catch { }    // do nothing
            }
            catch ( System.Net.WebException ex )
            {
                responseMessage = ex.Message + " using address: " + ( ex.Response != null ? Convert.ToString(ex.Response.ResponseUri) : webService.Url );
            }
            catch ( Exception ex )
            {
                // Any other failure is appended, after a line break, to whatever message the
                // service had already returned.
                responseMessage += Environment.NewLine + ex.Message;
            }

            return responseMessage;
        }

        /// <summary>
        /// Turns the initial response's message list into display text, one line per warning or
        /// error, and sets the error flag when an error appears.
        /// </summary>
        public string GetInitialResponseMessage()
        {
            // return the data in a string and message boxed to the user to display
            if ( iniResponse == null )
                return String.Empty;

            System.Text.StringBuilder sbMessage = new System.Text.StringBuilder();

            if ( iniResponse.PartsOrderMessageList != null )
            {
                foreach ( PartsOrderMessage POMessage in iniResponse.PartsOrderMessageList )
                {
                    // Only types "W" and "E" produce a line, and any other type is skipped. A
                    // warning looks like "This order has the following warning: text; Source:src;
                    // Code:code".
                    if ( POMessage.msgType == "W" )
                        sbMessage.AppendLine("This order has the following warning: " + POMessage.msgText + "; Source:" + POMessage.msgSrc + "; Code:" + POMessage.msgCode);
                    else if ( POMessage.msgType == "E" )
                    {
                        sbMessage.AppendLine("This order has the following error: " + POMessage.msgText + "; Source:" + POMessage.msgSrc + "; Code:" + POMessage.msgCode);
                        // Sets the flag but never clears it. Only the Submit methods clear it.
                        bHasErrors = true;
                    }
                }
            }

            return sbMessage.ToString();
        }

        /// <summary>
        /// Builds a DataSet holding one table of the shipping methods from the initial response,
        /// with description, sequence number and code columns.
        /// </summary>
        public DataSet GetShippingMethods()
        {
            DataColumn column;
            DataRow row;
            DataSet ds = new DataSet("Response");
            DataTable dtHeader = new DataTable("PartsOrderShippingMethods");
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "shipDesc";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "shipSeqNum";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "shipCode";
            dtHeader.Columns.Add(column);

            // When the list is null, no table is added, and the caller gets a DataSet with zero
            // tables.
            if ( iniResponse.ShippingMethodList != null )
            {
                foreach ( ShippingMethod sm in iniResponse.ShippingMethodList )
                {
                    row = dtHeader.NewRow();
                    row["shipDesc"] = sm.shipDesc;
                    row["shipSeqNum"] = sm.shipSeqNum;
                    row["shipCode"] = sm.shipCode;
                    dtHeader.Rows.Add(row);
                }

                // The sort applies only to DefaultView, so the rows stay in the order the service
                // sent them. Binding through the default view shows them by sequence: sequences 2
                // then 1 display as 1 then 2.
                dtHeader.DefaultView.Sort = "shipSeqNum asc";
                ds.Tables.Add(dtHeader);
            }

            return ds;
        }

        /// <summary>
        /// Sends the given line items with the current order type, PO number and ship-to fields for
        /// validation. It then stores the returned date, dealer net price and order type, and
        /// returns the service message or appended error text.
        /// </summary>
        public string SubmitValidateRequest(PartsOrderLineItemReq[] parts)
        {
            iResponseCode = 0;
            responseMessage = String.Empty;
            bHasErrors = false;

            try
            {
                valRequest.orderType = orderType;
                // DealerNumber comes from the initial response, so SubmitInitialRequest must have
                // run first.
                valRequest.dealerNumber = this.DealerNumber;
                valRequest.poNumber = poNumber;

                // A new Address is built from the ship-to fields on every call. This picks up
                // edits made by the caller or by a previous GetValidateResponseMessage.
                KubotaPartsOrderService.Address shipTo = new KubotaPartsOrderService.Address();
                shipTo.attentionTo = shipToAddressAttentionTo;
                shipTo.city = shipToAddressCity;
                shipTo.name = shipToAddressName;
                shipTo.state = shipToAddressState;
                shipTo.streetAddress1 = shipToAddressStreetAddress1;
                shipTo.zip1 = shipToAddressZip1;
                valRequest.shipToAddress = shipTo;

                valRequest.PartsOrderLineItemReqList = parts;

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TELLATIA.WinNetStar.Business.KubotaPartsOrderService.PartsOrderValReq));
                    TextWriter textWriter = new StringWriter();
                    serializer.Serialize(textWriter, valRequest);
                    valRequestXML = textWriter.ToString().Replace(@"utf-16", @"utf-8");
                }
                catch { }    // do nothing

                iResponseCode = webService.Validate(wsheader, valRequest, out responseMessage, out valResponse, out ext1, out ext2,
                    out ext3, out ext3Specified);

                // The returned order type replaces the one that was sent, and SubmitRequest later
                // sends this replaced value.
                orderDate = valResponse.orderDate;
                dealerNetPrice = valResponse.dealerNetPrice;
                orderType = valResponse.orderType;

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TELLATIA.WinNetStar.Business.KubotaPartsOrderService.PartsOrderValResp));
                    TextWriter textWriter = new StringWriter();
                    serializer.Serialize(textWriter, valResponse);
                    valResponseXML = textWriter.ToString().Replace(@"utf-16", @"utf-8");
                }
                catch { }    // do nothing
            }
            catch ( Exception ex )
            {
                // All failures, transport errors included, are appended after a line break to the
                // service's message.
                responseMessage += Environment.NewLine + ex.Message;
            }

            return responseMessage;
        }

        /// <summary>
        /// Formats the validate response as display text. Besides messages, it reports
        /// address-check results and the presence of single-ship and drop-ship options, and it may
        /// rewrite the ship-to fields.
        /// </summary>
        public string GetValidateResponseMessage()
        {
            // return the data in a string and message boxed to the user to display
            if ( valResponse == null )
                return String.Empty;

            System.Text.StringBuilder sbMessage = new System.Text.StringBuilder();

            if ( valResponse.PartsOrderMessageList != null )
            {
                foreach ( PartsOrderMessage POMessage in valResponse.PartsOrderMessageList )
                {
                    // Types "W", "E" and "I" each produce a line, and any other type is skipped.
                    // Only "E" sets the error flag.
                    if ( POMessage.msgType == "W" )
                        sbMessage.AppendLine("This order has the following warning: " + POMessage.msgText + "; Source:" + POMessage.msgSrc + "; Code:"
                            + POMessage.msgCode);
                    else if ( POMessage.msgType == "E" )
                    {
                        sbMessage.AppendLine("This order has the following error: " + POMessage.msgText + "; Source:" + POMessage.msgSrc + "; Code:"
                            + POMessage.msgCode);
                        bHasErrors = true;
                    }
                    else if ( POMessage.msgType == "I" )
                    {
                        sbMessage.AppendLine("This order has the following info: " + POMessage.msgText + "; Source:" + POMessage.msgSrc + "; Code:"
                            + POMessage.msgCode);
                    }
                }
            }

            if ( valResponse.AddressCheck != null && valResponse.AddressCheck.resultCodeList != null )
            {
                // For each result code, a message line is added and the ship-to fields are
                // overwritten with the checked address. Each pass reassigns the same values, so
                // one code or several leave the same result.
                foreach ( AddressCheckResultCode code in valResponse.AddressCheck.resultCodeList )
                {
                    sbMessage.AppendLine("Message: " + code.resultMsg);
                    shipToAddressStreetAddress1 = valResponse.AddressCheck.address1;
                    shipToAddressCity = valResponse.AddressCheck.city;
                    shipToAddressState = valResponse.AddressCheck.state;
                    shipToAddressZip1 = valResponse.AddressCheck.zip;
                    // The four-digit extension is appended only when it is non-empty and not a
                    // single space. For example, zip 12345 with plus4 6789 becomes "12345-6789",
                    // and an empty plus4 leaves "12345".
                    if ( !String.IsNullOrEmpty(valResponse.AddressCheck.plus4) & valResponse.AddressCheck.plus4 != " " )
                        shipToAddressZip1 += "-" + valResponse.AddressCheck.plus4;
                }
            }

            // Only the presence of these lists is reported here. GetSingleShipWarehouses and
            // GetDropshipProgramTiers supply the details.
            if ( valResponse.PartsOrderSingleShipWarehouseList != null )
                sbMessage.AppendLine("You have Single Ship Warehouses to choose from that can fullfill your entire order.");

            if ( valResponse.PartsOrderDropShipList != null )
                sbMessage.AppendLine("Please check Dropship Program Discount Tiers for discount information.");

            return sbMessage.ToString();
        }

        /// <summary>
        /// Builds three tables from the validate response: one for lines, one for warehouse
        /// availability and one for ship plants. It relates the last two to the lines by position
        /// number and sets the error flag for any line message of type "E".
        /// </summary>
        public DataSet GetValidateResponse()
        {
            DataSet ds = new DataSet("Response");
            // Table layouts come from DataDefinitions. The code below relies on their
            // positionNumber and warehouseCd columns as keys, and on the line table's shipFrom and
            // binLocation columns.
            DataTable dtLines = DataDefinitions.PartsOrderLines("PartsOrderLineItemRespList");
            DataColumn[] keyColumns = new DataColumn[1];
            keyColumns[0] = dtLines.Columns["positionNumber"];
            // With positionNumber as the primary key, a second line with the same position is
            // rejected when it is added, and the catch around that Add drops it.
            dtLines.PrimaryKey = keyColumns;

            DataTable dtAvailability = DataDefinitions.AvailabilityResults("PartsOrderAvailabilityList", true);
            DataColumn[] keyColumns1 = new DataColumn[2];
            keyColumns1[0] = dtAvailability.Columns["positionNumber"];
            keyColumns1[1] = dtAvailability.Columns["warehouseCd"];
            // The key is position plus warehouse code. A repeat for the same line and warehouse is
            // rejected and swallowed, so the first one is kept.
            dtAvailability.PrimaryKey = keyColumns1;

            DataTable dtShipTo = DataDefinitions.AvailabilityResults("PartsOrderShipPlantList", true);
            DataColumn[] keyColumns2 = new DataColumn[2];
            keyColumns2[0] = dtShipTo.Columns["positionNumber"];
            keyColumns2[1] = dtShipTo.Columns["warehouseCd"];
            dtShipTo.PrimaryKey = keyColumns2;

            DataRow row, row2;

            // When the line list is null, the three tables are still added, empty, together with
            // the relations.
            if ( valResponse.PartsOrderLineItemRespList != null )
            foreach ( PartsOrderLineItemResp poResp in valResponse.PartsOrderLineItemRespList )
            {
                row = dtLines.NewRow();
                row["partNumber"] = poResp.partNumber;
                row["partDescription"] = poResp.partDescription;
                row["positionNumber"] = poResp.positionNumber;
                row["quantity"] = poResp.quantity;
                row["msrp"] = poResp.msrp;
                row["boQuantity"] = poResp.boQuantity;
                row["dealerNetPrice"] = poResp.dealerNetPrice;
                row["binLocation"] = poResp.binLocation;
                if ( poResp.partsLineItemMessage != null )
                {
                    // Appending String.Empty turns a null message field into an empty string.
                    row["msgCode"] = poResp.partsLineItemMessage.msgCode + String.Empty;
                    row["msgSrc"] = poResp.partsLineItemMessage.msgSrc + String.Empty;
                    row["msgText"] = poResp.partsLineItemMessage.msgText + String.Empty;
                    row["msgType"] = poResp.partsLineItemMessage.msgType + String.Empty;
                    if ( poResp.partsLineItemMessage.msgType == "E" )
                        bHasErrors = true;
                }

                //add warehouse availability(s)
                if ( poResp.PartsOrderAvailabilityList != null )
                {
                    foreach ( PartsOrderAvailability poAvailability in poResp.PartsOrderAvailabilityList )
                    {
                        // Entries with zero quantity are skipped. Any other value, negative
                        // included, is kept.
                        if ( poAvailability.quantity != 0 )
                        {
                            try
                            {
                                row2 = dtAvailability.NewRow();
                                row2["positionNumber"] = poResp.positionNumber;
                                row2["warehouseCd"] = poAvailability.warehouseCd;
                                row2["warehouseName"] = poAvailability.warehouseName;
                                row2["quantity"] = poAvailability.quantity;
                                dtAvailability.Rows.Add(row2);
                            }
                            catch { }
                        }
                    }
                }

                if ( poResp.PartsOrderShipPlantList != null )
                {
                    // added grouping of order shipping
                    string shipFrom = String.Empty;
                    foreach ( PartsOrderShipPlant poSP in poResp.PartsOrderShipPlantList )
                    {
                        if ( poSP.quantity != 0 )
                        {
                            try
                            {
                                row2 = dtShipTo.NewRow();
                                row2["positionNumber"] = poResp.positionNumber;
                                row2["warehouseCd"] = poSP.warehouseCd;
                                row2["warehouseName"] = poSP.warehouseName;
                                row2["quantity"] = poSP.quantity;
                                dtShipTo.Rows.Add(row2);
                                // A plant is appended only after its row was added, so shipFrom
                                // names only plants that made it into the table.
                                shipFrom += poSP.warehouseName + " (" + poSP.warehouseCd + "); ";
                            }
                            catch { }
                        }
                    }
                    if ( !String.IsNullOrEmpty(shipFrom) )
                        row["shipFrom"] = shipFrom.Substring(0, shipFrom.Length - 2);
                }

                try
                {
                    // The line row is added after its child rows are created. If it is rejected as
                    // a duplicate, it is swallowed silently.
                    dtLines.Rows.Add(row);
                }
                catch { }
            }

            ds.Tables.Add(dtLines);
            ds.Tables.Add(dtAvailability);
            ds.Tables.Add(dtShipTo);

            // Each relation links child rows to their line by positionNumber. Created with default
            // constraints, it needs each position to appear at most once among the lines and every
            // child position to match a line.
            ds.Relations.Add("PartAvailability",
                ds.Tables["PartsOrderLineItemRespList"].Columns["positionNumber"],
                ds.Tables["PartsOrderAvailabilityList"].Columns["positionNumber"]);

            ds.Relations.Add("ShipAvailability",
                ds.Tables["PartsOrderLineItemRespList"].Columns["positionNumber"],
                ds.Tables["PartsOrderShipPlantList"].Columns["positionNumber"]);

            return ds;
        }

        /// <summary>
        /// Lists the single-ship warehouses from the validate response for selection, with a blank
        /// first row.
        /// </summary>
        public DataSet GetSingleShipWarehouses()
        {
            DataColumn column;
            DataRow row;
            DataSet ds = new DataSet("Response");
            DataTable dtHeader = new DataTable("PartsOrderSingleShipWarehouseList");
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "warehouseCd";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "warehouseName";
            dtHeader.Columns.Add(column);

            //add an option for no warehouse
            row = dtHeader.NewRow();
            // The blank row is added first, so a list bound to this table offers a "no warehouse"
            // choice. The table therefore always has at least one row.
            row["warehouseCd"] = string.Empty;
            row["warehouseName"] = string.Empty;
            dtHeader.Rows.Add(row);

            if ( valResponse.PartsOrderSingleShipWarehouseList != null )
            {
                foreach ( PartsOrderSingleShipWarehouse ssw in valResponse.PartsOrderSingleShipWarehouseList )
                {
                    row = dtHeader.NewRow();
                    row["warehouseCd"] = ssw.warehouseCd;
                    // warehouseName holds the display text with the code in parentheses, and
                    // warehouseCd holds the bare code.
                    row["warehouseName"] = ssw.warehouseName + " (" + ssw.warehouseCd + ")";
                    dtHeader.Rows.Add(row);
                }
            }

            ds.Tables.Add(dtHeader);

            return ds;
        }

        /// <summary>
        /// Builds a captioned table of drop-ship tiers from the validate response, with its numeric
        /// values rounded. When the list is null the table is present but empty.
        /// </summary>
        public DataSet GetDropshipProgramTiers()
        {
            DataColumn column;
            DataRow row;
            DataSet ds = new DataSet("Response");
            DataTable dtHeader = new DataTable("PartsOrderDropShipList");
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "materialGroup";
            column.Caption = "Material Group";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.ColumnName = "ordValue";
            column.Caption = "Order Value";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.ColumnName = "discountAmt";
            column.Caption = "Discount Pct";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.ColumnName = "freightSurcharge";
            column.Caption = "Freight Surcharge";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.ColumnName = "paymentTermDays";
            column.Caption = "Payment Term (Days)";
            dtHeader.Columns.Add(column);

            if ( valResponse.PartsOrderDropShipList != null )
            {
                foreach ( PartsOrderDropShip ssw in valResponse.PartsOrderDropShipList )
                {
                    row = dtHeader.NewRow();
                    // Each value goes through ToString and Decimal.Parse, both using the current
                    // culture, and is then rounded with Decimal.Round's default half-to-even rule.
                    // For example, 2.345 gives 2.34 and 2.355 gives 2.36.
                    row["discountAmt"] = Decimal.Round(Decimal.Parse(ssw.discountAmt.ToString()), 2);
                    row["freightSurcharge"] = Decimal.Round(Decimal.Parse(ssw.freightSurcharge.ToString()), 2);
                    row["materialGroup"] = ssw.materialGroup;
                    row["ordValue"] = Decimal.Round(Decimal.Parse(ssw.ordValue.ToString()), 2);
                    // Days are rounded to whole numbers with the same half-to-even rule: 30.5
                    // gives 30 and 31.5 gives 32.
                    row["paymentTermDays"] = Decimal.Round(Decimal.Parse(ssw.paymentTermDays.ToString()), 0);
                    dtHeader.Rows.Add(row);
                }
            }

            ds.Tables.Add(dtHeader);

            return ds;
        }

        /// <summary>
        /// Places the order with the given line items, the current order type (possibly set by the
        /// validate response), the PO number and the ship-to fields. It stores the returned date,
        /// type, order number and net price, and returns the service message or appended error
        /// text.
        /// </summary>
        public string SubmitRequest(PartsOrderLineItemReq[] parts, bool bValidateShipToAddress)
        {
            iResponseCode = 0;
            responseMessage = String.Empty;
            bHasErrors = false;

            try
            {
                subRequest.orderType = orderType;
                subRequest.dealerNumber = this.DealerNumber;
                subRequest.poNumber = poNumber;
                // The caller's flag asks the service to validate the ship-to address. The client
                // ID sent is a fixed value.
                subRequest.validateShipToAddress = bValidateShipToAddress;
                subRequest.clientID = @"TELLATIA";

                KubotaPartsOrderService.Address shipTo = new KubotaPartsOrderService.Address();
                shipTo.attentionTo = shipToAddressAttentionTo;
                shipTo.city = shipToAddressCity;
                shipTo.name = shipToAddressName;
                shipTo.state = shipToAddressState;
                shipTo.streetAddress1 = shipToAddressStreetAddress1;
                shipTo.zip1 = shipToAddressZip1;
                subRequest.shipToAddress = shipTo;

                subRequest.PartsOrderLineItemReqList = parts;

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TELLATIA.WinNetStar.Business.KubotaPartsOrderService.PartsOrderSubReq));
                    TextWriter textWriter = new StringWriter();
                    serializer.Serialize(textWriter, subRequest);
                    subRequestXML = textWriter.ToString().Replace(@"utf-16", @"utf-8");
                }
                catch { }    // do nothing

                iResponseCode = webService.Submit(wsheader, subRequest, out responseMessage, out subResponse, out ext1, out ext2,
                    out ext3, out ext3Specified);

                // orderNumber is what KubotaOrderNumber exposes afterwards.
                orderDate = subResponse.orderDate;
                orderType = subResponse.orderType;
                orderNumber = subResponse.orderNumber;
                orderNetPrice = subResponse.orderNetPrice;

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TELLATIA.WinNetStar.Business.KubotaPartsOrderService.PartsOrderSubResp));
                    TextWriter textWriter = new StringWriter();
                    serializer.Serialize(textWriter, subResponse);
                    subResponseXML = textWriter.ToString().Replace(@"utf-16", @"utf-8");
                }
                catch { }    // do nothing
            }
            catch ( Exception ex )
            {
                // All failures, transport errors included, are appended after a line break to the
                // service's message.
                responseMessage += Environment.NewLine + ex.Message;
            }

            return responseMessage;
        }

        /// <summary>
        /// Lists every submit-response message, whatever its type, as "Message:
        /// text&lt;tab&gt;Code:code Source:src", and sets the error flag for type "E".
        /// </summary>
        public string GetSubmitResponseMessage()
        {
            // return the data in a string and message boxed to the user to display
            if ( subResponse == null )
                return String.Empty;

            System.Text.StringBuilder sbMessage = new System.Text.StringBuilder();

            if ( subResponse.PartsOrderMessageList != null )
            {
                foreach ( PartsOrderMessage POMessage in subResponse.PartsOrderMessageList )
                {
                    sbMessage.AppendLine("Message: " + POMessage.msgText + "\tCode:" + POMessage.msgCode + " Source:" + POMessage.msgSrc);
                    if ( POMessage.msgType == "E" )
                        bHasErrors = true;
                }
            }
            // A blank line always ends the text, so a non-null response never yields an empty
            // string.
            sbMessage.AppendLine();

            return sbMessage.ToString();
        }

        /// <summary>
        /// Builds its own captioned line, availability and ship-plant tables from the submit
        /// response and relates them by position number. Unlike GetValidateResponse, it sets no
        /// primary keys, has no bin location or shipFrom columns, and does not catch errors when
        /// rows are added.
        /// </summary>
        public DataSet GetSubmitResponse()
        {
            DataColumn column;
            DataRow row;
            DataSet ds = new DataSet("Response");
            DataTable dtHeader = new DataTable("PartsOrderLineItemRespList");
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "partNumber";
            column.Caption = "Part Number";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "partDescription";
            column.Caption = "Part Description";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "positionNumber";
            column.Caption = "Position Number";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "quantity";
            column.Caption = "Quantity";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "msrp";
            column.Caption = "MSRP";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "boQuantity";
            column.Caption = "Backorder Qty";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "dealerNetPrice";
            column.Caption = "Dealer Net Price";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "msgCode";
            column.Caption = "Msg Code";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "msgSrc";
            column.Caption = "Msg Src";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "msgText";
            column.Caption = "Msg Text";
            dtHeader.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "msgType";
            column.Caption = "Msg Type";
            dtHeader.Columns.Add(column);

            DataTable dtAvailability = new DataTable("PartsOrderAvailabilityList");

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "positionNumber";
            column.Caption = "Position Number";
            dtAvailability.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "warehouseCd";
            column.Caption = "Warehouse Code";
            dtAvailability.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "warehouseName";
            column.Caption = "Warehouse Name";
            dtAvailability.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "quantity";
            column.Caption = "Quantity";
            dtAvailability.Columns.Add(column);

            DataTable dtShipTo = new DataTable("PartsOrderShipPlantList");

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "positionNumber";
            column.Caption = "Position Number";
            dtShipTo.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "quantity";
            column.Caption = "Quantity";
            dtShipTo.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "warehouseCd";
            column.Caption = "Warehouse Code";
            dtShipTo.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "warehouseName";
            column.Caption = "Warehouse Name";
            dtShipTo.Columns.Add(column);

            // When the line list is null, the tables and relations are still returned, empty.
            if ( subResponse.PartsOrderLineItemRespList != null )
            foreach ( PartsOrderLineItemResp poResp in subResponse.PartsOrderLineItemRespList )
            {
                row = dtHeader.NewRow();
                row["partNumber"] = poResp.partNumber;
                row["partDescription"] = poResp.partDescription;
                row["positionNumber"] = poResp.positionNumber;
                row["quantity"] = poResp.quantity;
                row["msrp"] = poResp.msrp;
                row["boQuantity"] = poResp.boQuantity;
                row["dealerNetPrice"] = poResp.dealerNetPrice;
                if ( poResp.partsLineItemMessage != null )
                {
                    row["msgCode"] = poResp.partsLineItemMessage.msgCode;
                    row["msgSrc"] = poResp.partsLineItemMessage.msgSrc;
                    row["msgText"] = poResp.partsLineItemMessage.msgText;
                    row["msgType"] = poResp.partsLineItemMessage.msgType;
                    // A line-level message of type "E" sets the error flag, as in the validate
                    // report.
                    if ( poResp.partsLineItemMessage.msgType == "E" )
                        bHasErrors = true;
                }
                dtHeader.Rows.Add(row);

                //add warehouse availability(s)
                if ( poResp.PartsOrderAvailabilityList != null )
                {
                    foreach ( PartsOrderAvailability poAvailability in poResp.PartsOrderAvailabilityList )
                    {
                        // Availability entries with zero quantity are skipped.
                        if ( poAvailability.quantity != 0 )
                        {
                            row = dtAvailability.NewRow();
                            row["positionNumber"] = poResp.positionNumber;
                            row["warehouseCd"] = poAvailability.warehouseCd;
                            row["warehouseName"] = poAvailability.warehouseName;
                            row["quantity"] = poAvailability.quantity;
                            dtAvailability.Rows.Add(row);
                        }
                    }
                }

                //add ship to availability(s)
                if ( poResp.PartsOrderShipPlantList != null )
                {
                    foreach ( PartsOrderShipPlant poSP in poResp.PartsOrderShipPlantList )
                    {
                        // Ship-plant entries with zero quantity are skipped.
                        if ( poSP.quantity != 0 )
                        {
                            row = dtShipTo.NewRow();
                            row["positionNumber"] = poResp.positionNumber;
                            row["warehouseCd"] = poSP.warehouseCd;
                            row["warehouseName"] = poSP.warehouseName;
                            row["quantity"] = poSP.quantity;
                            dtShipTo.Rows.Add(row);
                        }
                    }
                }
            }

            ds.Tables.Add(dtHeader);
            ds.Tables.Add(dtAvailability);
            ds.Tables.Add(dtShipTo);

            // As in GetValidateResponse, creating these relations with default constraints needs
            // unique line positions and child positions that match a line.
            ds.Relations.Add("PartAvailability",
                ds.Tables["PartsOrderLineItemRespList"].Columns["positionNumber"],
                ds.Tables["PartsOrderAvailabilityList"].Columns["positionNumber"]);

            ds.Relations.Add("ShipAvailability",
                ds.Tables["PartsOrderLineItemRespList"].Columns["positionNumber"],
                ds.Tables["PartsOrderShipPlantList"].Columns["positionNumber"]);

            return ds;
        }
        #endregion // End of Web Service Logic
    }
}
