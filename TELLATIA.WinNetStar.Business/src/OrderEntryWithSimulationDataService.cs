/*
 * Wraps a remote order-entry web service for one customer. Each public method builds WCF request
 * objects from business order objects and the credentials, makes one service call, and maps the
 * reply back into business objects. Every method follows the same order of steps: create a client
 * for the credential URL, add an endpoint behaviour carrying the operation name, set the user name
 * and password, then call inside an OperationContextScope. Each reply passes through
 * CheckResponseForError before any mapping, so a rejected call ends in an exception and no object
 * is built. Execute keeps its loose query parameters in instance fields, and these persist from
 * one call to the next.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Xml.Serialization;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Principal;
using TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation;
using TELLATIA.WinNetStar.Business.CSPS;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Apart from the four fields that Execute writes, the class holds no state between calls. No
    /// client is kept: every method creates, uses and closes its own. The submit, simulate and
    /// cancel methods take everything they need from their arguments.
    /// </summary>
    public class OrderEntryWithSimulationDataService
    {
        #region Proxy Interface
        #region Types
        
        /// <summary>
        /// Names of the service operations. Execute passes op.ToString() to the endpoint behaviour,
        /// and the dedicated submit, simulate and cancel methods pass the same spellings as string
        /// literals. Renaming a member therefore changes the operation name the behaviour receives.
        /// Execute's switch handles only getListOpenOrder, getOpenOrderDetails and getBOATInfo.
        /// </summary>
        public enum WebServiceOperation
        {
            /// <summary>
            /// Lists open orders. The filters are order number or customer order code, plus retail
            /// code, taken from the Execute fields.
            /// </summary>
            getListOpenOrder,
            getOpenOrderDetails,
            simulateOpenOrder,
            submitOpenOrder,
            cancelOpenOrder,
            /// <summary>
            /// Reads BOAT information for one part of an order. It can be narrowed to a line and
            /// sub-line when Execute is given those values.
            /// </summary>
            getBOATInfo
        }
        #endregion
        #region Fields

        /// <summary>
        /// Set from parameters[0] by Execute. getOpenOrderDetails and getBOATInfo read it with
        /// .Value, so it must have been set at least once. getListOpenOrder uses it as an optional
        /// filter.
        /// </summary>
        private int? _orderNumber;
        /// <summary>
        /// Set from parameters[2]. It is the retail-code filter for getListOpenOrder and is reused
        /// as the sub-line number for getBOATInfo.
        /// </summary>
        private int? _retailCode;
        /// <summary>
        /// Set from parameters[1]. getListOpenOrder uses it as a filter when no order number is
        /// stored. getBOATInfo parses it as an integer order line.
        /// </summary>
        private string _customerOrderNumber;
        /// <summary>
        /// Set from parameters[3]. Only getBOATInfo uses it, as the part.
        /// </summary>
        private string _partNumber;

        #endregion
        /// <summary>
        /// Submits an order already known to the service. The request carries only the customer
        /// prefix, the customer code and newOrder.OrderNumber, so header values and lines held in
        /// newOrder are not sent. The reply is checked, then CreateClosedOrderDetails maps it into
        /// a new CSPS_OpenOrder, which is returned typed as object.
        /// </summary>
        public object ExecuteSubmitOrder(CSPS_OpenOrder newOrder, CSPS_Credential credentials)
        {
            object result = null;
            try
            {
                // A fresh client is built for every call. It uses the endpoint configuration named
                // "OrderEntryWithSimulation" with the address taken from the credentials, so each
                // customer's URL applies without editing configuration.
                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient client =
                        new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient(
                            "OrderEntryWithSimulation", credentials.URL_OrderEntryWithSimulation);
                //---
                //---Adding the custom end point behavior that will be use to add http headers to the request to indicate what webservices we connect from
                //---
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "submitOpenOrder"));

                // The user name and password must be set before InnerChannel is first used below.
                // WCF makes client credentials read-only once the channel factory is opened. The
                // behaviour added above must likewise be in place before the channel is created.
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                // Makes an OperationContext bound to this client's channel current until the scope
                // is disposed. Context settings made during the call then apply only to this
                // request, and the previous context is restored on exit.
                using (new OperationContextScope(client.InnerChannel))
                {
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderType submitOpenOrderRequest = new submitOpenOrderType();

                    submitOpenOrderRequest.customerCode = credentials.CustomerCode;
                    submitOpenOrderRequest.customerPrefix = credentials.CustomerPrefix;
                    // The order number alone identifies the order to submit. No lines or header
                    // values accompany it.
                    submitOpenOrderRequest.orderNumber = newOrder.OrderNumber;

                    // The positional arguments are the user ID, the DMS source and the request
                    // body. The reply holds a returnCode and an orderDetail that may be null.
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponseType submitOpenROrderResponse = client.submitOpenOrder(credentials.UserID, credentials.DMSSource, submitOpenOrderRequest);
                    // The client is closed before the return code is checked. An error thrown by
                    // CheckResponseForError therefore comes after the connection is already
                    // closed.
                    client.Close();

                    // Throws unless the description is "OK" or the reply matches the tolerated
                    // in-progress case. In that case mapping still runs on whatever orderDetail
                    // came back.
                    CheckResponseForError(submitOpenROrderResponse.returnCode.description, submitOpenROrderResponse.returnCode.code);
                    // CreateClosedOrderDetails returns an empty new order when orderDetail is
                    // null. A tolerated in-progress reply therefore yields a blank order, not
                    // null.
                    result = CreateClosedOrderDetails(submitOpenROrderResponse, credentials);
                }
            }
            catch (TimeoutException ex)
            {
                // A WCF timeout is rewrapped in a plain Exception. Its message is a support text,
                // then two line breaks, then the original timeout message. Callers see Exception,
                // never TimeoutException.
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." + System.Environment.NewLine + System.Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                // Every other exception reaches the caller with its type and message unchanged.
                // This includes the ones raised by CheckResponseForError.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Sends newOrder to the simulateOpenOrder operation and returns the service's view of it,
        /// mapped by CreateOpenOrderDetails. The request is assembled in this order: header fields,
        /// the BDA block for warranty orders, the OTS block for high retail codes, service levels
        /// and DFS promotions inside the header, then one request line per detail. The result
        /// carries the reply's pricing, availability, messages and error counts.
        /// </summary>
        public object ExecuteSimulatedOrder(CSPS_OpenOrder newOrder, CSPS_Credential credentials)
        {
            object result = null;
            try
            {
                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient client =
                        new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient(
                            "OrderEntryWithSimulation", credentials.URL_OrderEntryWithSimulation);

                //---
                //---Adding the custom end point behavior that will be use to add http headers to the request to indicate what webservices we connect from
                //---
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "simulateOpenOrder"));
                
                //---
                //---Setting the logon credentials for accessing the CSPS Web Services
                //---
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                // Everything that uses the channel stays inside this scope, as in
                // ExecuteSubmitOrder.
                using (new OperationContextScope(client.InnerChannel))
                {
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderType simulateOpenOrderRequest = new simulateOpenOrderType();

                    // The simulation header. Every header value, plus the optional BDA, OTS,
                    // service-level and promotion parts, is written into this one object.
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderSimulationHeaderType simulationOrderDetails = new orderSimulationHeaderType();
                    // Sized to exactly newOrder.Details.Count. The detail loop fills every slot in
                    // order, so an order with no details sends an empty line array rather than
                    // null.
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderSimulationLineType[] simulationOrderLines = new orderSimulationLineType[newOrder.Details.Count];
                    // Left null when the order has no service levels. serviceLevelsList is then
                    // never assigned.
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.serviceLevelsSimulationListTypeServiceLevel[] simulationServiceLevelLines = null;
                    // Both the BDA and OTS blocks are always created. Each is attached to the
                    // header only when its condition below holds; one that is not attached is not
                    // part of the request.
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.BDA_detailsType newBDADetails = new BDA_detailsType();
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OTS_detailsType newOTSDetails = new OTS_detailsType();
                    // Null unless the order has header DFS promotions, the same pattern as the
                    // service-level array.
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.DFS_PromotionSimulationType[] simulationPromotionLines = null;

                    // The customer identity always comes from the credentials, never from
                    // newOrder.
                    simulationOrderDetails.customerPrefix = credentials.CustomerPrefix;
                    simulationOrderDetails.customerCode = credentials.CustomerCode;
                    // An order number of 0 means the order has none yet. orderNumber then stays
                    // unset, and only orders that already carry a number send it.
                    if (newOrder.OrderNumber != 0)
                    {
                        simulationOrderDetails.orderNumber = newOrder.OrderNumber;
                    }
                    simulationOrderDetails.notes = newOrder.Notes;
                    // customerOrderCode is sent as text, whatever type the business object holds.
                    simulationOrderDetails.customerOrderCode = newOrder.CustomerOrderNumber.ToString();
                    simulationOrderDetails.retailCode = newOrder.RetailCode;
                    // Each xxxSpecified flag follows the XmlSerializer convention: a value-type
                    // field is written into the request only when its matching Specified flag is
                    // true. Retail code, order type, pickup and back-order flag are always marked
                    // specified, so they are sent even when they are zero or false.
                    simulationOrderDetails.retailCodeSpecified = true;
                    simulationOrderDetails.orderType = newOrder.OrderType;
                    simulationOrderDetails.orderTypeSpecified = true;
                    simulationOrderDetails.depotCustomerPickupSpecified = true;
                    simulationOrderDetails.depotCustomerPickup = newOrder.CustomerPickup;
                    simulationOrderDetails.backOrderNotAllowedSpecified = true;
                    simulationOrderDetails.backOrderNotAllowed = newOrder.BackOrderNotAllowed;

                    //--- Warranty Order Type; need to define BDA details as part of the Order Definition
                    if (newOrder.OrderType == 50)
                    {
                        // Order type 50 is the only case that fills and attaches the BDA block.
                        // For any other order type, nothing below reaches the request.
                        newBDADetails.serialNumber = newOrder.BDASerialNumber;
                        newBDADetails.model = newOrder.BDAModel;
                        // DateTime.MinValue marks an unset start date; such a date leaves
                        // warrantyStartDateSpecified false so the element is left out. A set date
                        // is formatted as yyyy-MM-dd and converted back, which drops the time. For
                        // example, a value at 14:35 becomes midnight of the same day.
                        if (newOrder.BDAWarrantyStartDate != DateTime.MinValue)
                        {
                            newBDADetails.warrantyStartDate = Convert.ToDateTime(newOrder.BDAWarrantyStartDate.ToString("yyyy-MM-dd"));
                            newBDADetails.warrantyStartDateSpecified = true;
                        }
                        else
                        {
                            newBDADetails.warrantyStartDateSpecified = false;
                        }
                        // The end date's unset marker is DateTime.MaxValue. Any other value,
                        // MinValue included, is sent with its time dropped in the same way.
                        if (newOrder.BDAWarrantyEndDate != DateTime.MaxValue)
                        {
                            newBDADetails.warrantyEndDate = Convert.ToDateTime(newOrder.BDAWarrantyEndDate.ToString("yyyy-MM-dd"));
                            newBDADetails.warrantyEndDateSpecified = true;
                        }
                        else
                        {
                            newBDADetails.warrantyEndDateSpecified = false;
                        }
                        newBDADetails.customerName = newOrder.BDACustomerName;
                        // Same MinValue rule and same date truncation as the warranty start date.
                        if (newOrder.BDADateCustomerRequest != DateTime.MinValue)
                        {
                            newBDADetails.dateCustomerRequest = Convert.ToDateTime(newOrder.BDADateCustomerRequest.ToString("yyyy-MM-dd"));
                            newBDADetails.dateCustomerRequestSpecified = true;
                        }
                        else
                        {
                            newBDADetails.dateCustomerRequestSpecified = false;
                        }
                        // Only the time of day is kept. Formatting as HH:mm:ss and converting back
                        // gives that time on the current date, because conversion of a time-only
                        // string fills in today's date. For 09:30:00, the request carries today's
                        // date at 09:30.
                        if (newOrder.BDAHourCustomerRequest != DateTime.MinValue)
                        {
                            newBDADetails.hourCustomerRequest = Convert.ToDateTime(newOrder.BDAHourCustomerRequest.ToString("HH:mm:ss"));
                            newBDADetails.hourCustomerRequestSpecified = true;
                        }
                        else
                        {
                            newBDADetails.hourCustomerRequestSpecified = false;
                        }

                        // Text fields are copied as they are, with no trimming or checks.
                        newBDADetails.timezoneCustomerRequest = newOrder.BDATimeZoneCustomerRequest;
                        newBDADetails.phoneNumber = newOrder.BDAPhoneNumber;
                        newBDADetails.email = newOrder.BDAEmail;
                        newBDADetails.country = newOrder.BDACountry;
                        newBDADetails.locationBreakdown = newOrder.BDALocationBreakdown;
                        newBDADetails.dealerContactName = newOrder.BDADealerContactName;
                        newBDADetails.dealerContactPhone = newOrder.BDADealerContactPhone;
                        newBDADetails.machineBreakdownDescription = newOrder.BDAMachineBreakdownDescription;
                        newBDADetails.assistReportNumber = newOrder.BDAAssistReportNumber;
                        if (newOrder.BDADealerExtraHourAvailability != DateTime.MinValue)
                        {
                            // Same time-only round trip and MinValue rule as the customer request
                            // hour.
                            newBDADetails.dealerExtraHourAvailability = Convert.ToDateTime(newOrder.BDADealerExtraHourAvailability.ToString("HH:mm:ss"));
                            newBDADetails.dealerExtraHourAvailabilitySpecified = true;
                        }
                        else
                        {
                            newBDADetails.dealerExtraHourAvailabilitySpecified = false;
                        }
                        // A value of 0 means there is no previous part order. Any other value is
                        // sent as an int and flagged specified.
                        if (newOrder.BDAPreviousPartOrderNumber != 0)
                        {
                            newBDADetails.previousPartOrderNumber = Convert.ToInt32(newOrder.BDAPreviousPartOrderNumber);
                            newBDADetails.previousPartOrderNumberSpecified = true;
                        }
                        else
                        {
                            newBDADetails.previousPartOrderNumberSpecified = false;
                        }
                        newBDADetails.machineSubSystem = newOrder.BDAMachineSubsystem;
                        // The block is attached only inside the type-50 branch.
                        simulationOrderDetails.BDA_details = newBDADetails;
                    }

                    //--- DAAS OTS DATA, OTS Data are in the range 990-999.
                    if (newOrder.RetailCode >= 990)
                    {
                        // Any retail code of 990 or above attaches the OTS ship-to block; lower
                        // codes send none. All eight ship-to fields are copied as they are.
                        newOTSDetails.shipToName = newOrder.OTSShipToName;
                        newOTSDetails.shipToName2 = newOrder.OTSShipToName2;
                        newOTSDetails.shipToAddress1 = newOrder.OTSShipToAddress1;
                        newOTSDetails.shipToAddress2 = newOrder.OTSShipToAddress2;
                        newOTSDetails.country = newOrder.OTSCountry;
                        newOTSDetails.state = newOrder.OTSState;
                        newOTSDetails.city = newOrder.OTSCity;
                        newOTSDetails.zipCode = newOrder.OTSZipCode;
                        simulationOrderDetails.OTS_details = newOTSDetails;
                    }

                    // The array is allocated only when there is at least one service level. The
                    // loop below then fills it slot by slot.
                    if (newOrder.ServiceLevels.Count > 0)
                    {
                        simulationServiceLevelLines = new serviceLevelsSimulationListTypeServiceLevel[newOrder.ServiceLevels.Count];
                    }

                    // iCounter is the write position in whichever array is being filled. It is
                    // reset to 0 before each of the three copy loops.
                    int iCounter = 0;
                    // With an empty collection the loop body never runs, so the null array is
                    // never indexed.
                    foreach (CSPS_OpenOrderServiceLevel serviceLevelLine in newOrder.ServiceLevels)
                    {
                        // Only the service-level code and the warehouse code are sent. The mappers
                        // read descriptions from the reply.
                        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.serviceLevelsSimulationListTypeServiceLevel newServiceLevel = new serviceLevelsSimulationListTypeServiceLevel();

                        newServiceLevel.serviceLevelCode = serviceLevelLine.ServiceLevelCode;
                        newServiceLevel.warehouseCode = serviceLevelLine.WarehouseCode;

                        simulationServiceLevelLines[iCounter] = newServiceLevel;
                        iCounter++;
                    }
                    // Repeats the count test so the null array is never attached to the header.
                    if (newOrder.ServiceLevels.Count > 0)
                    {
                        simulationOrderDetails.serviceLevelsList = simulationServiceLevelLines;
                    }

                    // Header DFS promotions follow the same allocate, fill, attach pattern. Each
                    // promotion sends its code and whether it was accepted.
                    if (newOrder.HeaderDFSPromotions.Count > 0)
                    {
                        simulationPromotionLines = new DFS_PromotionSimulationType[newOrder.HeaderDFSPromotions.Count];
                    }

                    iCounter = 0;
                    foreach (CSPS_HeaderDFSPromotion promotionLine in newOrder.HeaderDFSPromotions)
                    {
                        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.DFS_PromotionSimulationType newPromotionLine = new DFS_PromotionSimulationType();

                        newPromotionLine.promotionCode = promotionLine.PromotionCode;
                        newPromotionLine.promoAccepted = promotionLine.PromotionAccepted;

                        simulationPromotionLines[iCounter] = newPromotionLine;
                        iCounter++;
                    }

                    if (newOrder.HeaderDFSPromotions.Count > 0)
                    {
                        simulationOrderDetails.DFS_PromotionList = simulationPromotionLines;
                    }

                    iCounter = 0;
                    // Each detail becomes one request line with part, bin location, requested
                    // quantity and comment. Lines keep their order from Details.
                    foreach (CSPS_OpenOrderDetail orderDetailLine in newOrder.Details)
                    {
                        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderSimulationLineType newLine = new orderSimulationLineType();
                        newLine.part = orderDetailLine.PartNumber;
                        newLine.binLocation = orderDetailLine.BinLocation;
                        newLine.quantity = orderDetailLine.RequestedQuantity;
                        newLine.lineComment = orderDetailLine.LineComment;

                        simulationOrderLines[iCounter] = newLine;
                        iCounter++;
                    }

                    // The header and line sections are the only parts of the request. Service
                    // levels and promotions travel inside the header.
                    simulateOpenOrderRequest.headerSection = simulationOrderDetails;
                    simulateOpenOrderRequest.lineSection = simulationOrderLines;
                    // The reply is an openOrderDetailsType, the same type getOpenOrderDetails
                    // returns. That is why both are mapped by CreateOpenOrderDetails.
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType simulateOpenOrderResponse = client.simulateOpenOrder(credentials.UserID, credentials.DMSSource, simulateOpenOrderRequest);
                    client.Close();

                    // Only the overall return code can make this throw. Header and line error
                    // messages inside the reply do not; the mapper counts them into NumberOfErrors
                    // instead.
                    CheckResponseForError(simulateOpenOrderResponse.returnCode.description, simulateOpenOrderResponse.returnCode.code);
                    result = CreateOpenOrderDetails(simulateOpenOrderResponse, credentials);
                }
            }
            catch (TimeoutException ex)
            {
                // Same timeout wrapping as in ExecuteSubmitOrder.
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." + System.Environment.NewLine + System.Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Cancels the order with the given number for the credentials' customer. result is never
        /// assigned, so a successful cancel returns null. Failure shows only as an exception from
        /// the call or from CheckResponseForError.
        /// </summary>
        public object ExecuteCancelOpenOrder(int orderNumber, CSPS_Credential credentials)
        {
            object result = null;
            try
            {
                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient client =
                        new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient(
                            "OrderEntryWithSimulation", credentials.URL_OrderEntryWithSimulation);

                //---
                //---Adding the custom end point behavior that will be use to add http headers to the request to indicate what webservices we connect from
                //---
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "cancelOpenOrder"));

                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (new OperationContextScope(client.InnerChannel))
                {
                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderType cancelOpenOrderRequest = new cancelOpenOrderType();

                    cancelOpenOrderRequest.customerPrefix = credentials.CustomerPrefix;
                    cancelOpenOrderRequest.customerCode = credentials.CustomerCode;
                    // The prefix, code and order number are the whole request. The order number is
                    // not checked on the client side.
                    cancelOpenOrderRequest.orderNumber = orderNumber;

                    TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderResponseType cancelOpenOrderResponse = client.cancelOpenOrder(credentials.UserID, credentials.DMSSource, cancelOpenOrderRequest);
                    client.Close();

                    // No reply body is mapped; passing this check is the whole outcome.
                    CheckResponseForError(cancelOpenOrderResponse.returnCode.description, cancelOpenOrderResponse.returnCode.code);
                }
            }
            catch (TimeoutException ex)
            {
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." + System.Environment.NewLine + System.Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Runs one of the read operations. parameters needs at least four entries: [0] order
        /// number, [1] customer order number, [2] retail code, [3] part number. Each non-null entry
        /// is converted and stored in its field. A null entry leaves the field as an earlier call
        /// set it, so values carry over between calls on the same instance.
        /// </summary>
        public object Execute(WebServiceOperation op, object[] parameters, CSPS_Credential credentials)
        {
            // Convert.ToInt32 accepts numbers and numeric strings. A non-numeric string throws
            // FormatException before any client is created.
            if (parameters[0] != null)
            {
                _orderNumber = Convert.ToInt32(parameters[0]);
            }
            if (parameters[1] != null)
            {
                _customerOrderNumber = Convert.ToString(parameters[1]);
            }
            if (parameters[2] != null)
            {
                _retailCode = Convert.ToInt32(parameters[2]);
            }
            if (parameters[3] != null)
            {
                _partNumber = Convert.ToString(parameters[3]);
            }

            object result = null;
            try
            {
                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient client =
                        new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulationClient(
                            "OrderEntryWithSimulation", credentials.URL_OrderEntryWithSimulation);
                
                //---
                //---Adding the custom end point behavior that will be use to add http headers to the request to indicate what webservices we connect from
                //---
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, op.ToString()));

                // op's name, for example "getBOATInfo", went to the behaviour above. The
                // credentials are set next, before the channel exists.
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (new OperationContextScope(client.InnerChannel))
                {
                    // Only three of the six operations have a case. submitOpenOrder,
                    // simulateOpenOrder and cancelOpenOrder match nothing, so no request is sent
                    // and Execute returns null. Those operations go through their dedicated
                    // methods.
                    switch (op)
                    {
                        case WebServiceOperation.getListOpenOrder:
                            {
                                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersType requestGetOpenOrderListResponse = new getListOpenOrdersType();

                                requestGetOpenOrderListResponse.customerPrefix = credentials.CustomerPrefix;
                                requestGetOpenOrderListResponse.customerCode = credentials.CustomerCode;

                                // Starts as unspecified, so orderNumber is omitted unless it is
                                // set below.
                                requestGetOpenOrderListResponse.orderNumberSpecified = false;
                                // The order number takes precedence. When both it and a customer
                                // order number are stored, only the order number filters the list.
                                // The customer order code is used only when the order number is
                                // null and the text is non-empty.
                                if (_orderNumber != null)
                                {
                                    requestGetOpenOrderListResponse.orderNumber = _orderNumber;
                                    requestGetOpenOrderListResponse.orderNumberSpecified = true;
                                }
                                else if (!string.IsNullOrEmpty(_customerOrderNumber))
                                {
                                    requestGetOpenOrderListResponse.customerOrderCode = _customerOrderNumber;
                                    // Kept false, so this request filters by customer order code
                                    // alone.
                                    requestGetOpenOrderListResponse.orderNumberSpecified = false;
                                }
                                
                                // Always assigned, null included. The retail code therefore
                                // filters alongside whichever number was chosen above.
                                requestGetOpenOrderListResponse.retailCode = _retailCode;

                                // Mapping starts only after the check, so an error reply never
                                // reaches CreateOpenOrdersList.
                                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponseType getOpenOrderListResponse = client.getListOpenOrders(credentials.UserID, credentials.DMSSource, requestGetOpenOrderListResponse);
                                client.Close();

                                CheckResponseForError(getOpenOrderListResponse.returnCode.description, getOpenOrderListResponse.returnCode.code);
                                // The list mapping copies header fields only: no lines, pricing or
                                // messages.
                                result = CreateOpenOrdersList(getOpenOrderListResponse, credentials);
                            }
                            break;
                        case WebServiceOperation.getOpenOrderDetails:
                            {
                                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsType requestOpenOrderDetails = new getOpenOrderDetailsType();

                                requestOpenOrderDetails.customerPrefix = credentials.CustomerPrefix;
                                requestOpenOrderDetails.customerCode = credentials.CustomerCode;
                                // _orderNumber.Value throws InvalidOperationException if no order
                                // number has ever been stored. Callers must supply parameters[0]
                                // for this operation.
                                requestOpenOrderDetails.orderNumber = _orderNumber.Value;

                                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType responseOpenOrderDetails = client.getOpenOrderDetails(credentials.UserID, credentials.DMSSource, requestOpenOrderDetails);
                                client.Close();

                                CheckResponseForError(responseOpenOrderDetails.returnCode.description, responseOpenOrderDetails.returnCode.code);
                                // Uses the same builder as a simulation reply, so order details
                                // and simulations have the same shape for callers.
                                result = CreateOpenOrderDetails(responseOpenOrderDetails, credentials);
                            }
                            break;
                        case WebServiceOperation.getBOATInfo:
                            {
                                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoType getBOATInfoRequest = new getBOATInfoType();

                                getBOATInfoRequest.customerCode = credentials.CustomerCode;
                                getBOATInfoRequest.customerPrefix = credentials.CustomerPrefix;
                                // Also requires a stored order number. The part comes from
                                // parameters[3] and may be null.
                                getBOATInfoRequest.orderNumber = _orderNumber.Value;
                                getBOATInfoRequest.part = _partNumber;
                                if (_customerOrderNumber != null)
                                {
                                    getBOATInfoRequest.orderLine = Convert.ToInt32(_customerOrderNumber);
                                    getBOATInfoRequest.orderLineSpecified = true;
                                    getBOATInfoRequest.subLineNumber = _retailCode;
                                    getBOATInfoRequest.subLineNumberSpecified = true;
                                }

                                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponseType getBOATInfoResponse = client.getBOATInfo(credentials.UserID, credentials.DMSSource, getBOATInfoRequest);
                                client.Close();

                                CheckResponseForError(getBOATInfoResponse.returnCode.description, getBOATInfoResponse.returnCode.code);
                                // CreateBOATResponse takes no credentials, since it does no
                                // order-type lookup.
                                result = CreateBOATResponse(getBOATInfoResponse);
                            }
                            break;
                    }
                }
            }
            catch (TimeoutException ex)
            {
                // Same timeout wrapping as the other methods.
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." + System.Environment.NewLine + System.Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                // Exceptions from the mappers, the conversions and the service call all pass
                // through here unchanged.
                throw ex;
            }
            return result;
        }

        #endregion

        // Method added to raise an additional error if any return in CSPS NetStar,
        // this means that approach is necesary to know which line has a error, and the reason of this
        private void CheckResponseForError(string description, string code)
        {
            // Both values are trimmed first, so " OK " counts as success. A null code or
            // description throws NullReferenceException here, before any of the messages below.
            string saReturnCode = code.Trim();
            string saReturnDescription = description.Trim();

            // Success is exactly "OK" after trimming, compared case-sensitively, and the code is
            // then ignored. One non-OK case passes without an exception: a code containing
            // OEWE0113 or a description containing "Order processing in progress". This applies
            // only when the description is non-empty, because the empty test runs first.
            if (saReturnDescription != "OK")
            {
                // An empty description always throws. If a code is present, the message is built
                // from the code alone: code "E12" gives "There was no error description but the
                // error code returned was: E12".
                if (String.IsNullOrEmpty(saReturnDescription))
                {
                    if (String.IsNullOrEmpty(saReturnCode))
                    {
                        throw new Exception("There is no error code or description provided from CSPS Web Service.");
                    }
                    else
                    {
                        throw new Exception(string.Format("There was no error description but the error code returned was: {0}", saReturnCode));
                    }
                }
                else if (saReturnCode.Contains("OEWE0113") || saReturnDescription.Contains("Order processing in progress"))
                {
                    // DO nothing just avoid the exception
                }
                else
                {
                    // Reached for any other non-OK reply. With a code, both parts are combined:
                    // code "E12" and description "Part not found" give "Error Code: E12;
                    // Description: Part not found". Without a code, the description alone becomes
                    // the message.
                    if (String.IsNullOrEmpty(saReturnCode))
                    {
                        throw new Exception(saReturnDescription);
                    }
                    else
                    {
                        throw new Exception(string.Format("Error Code: {0}; Description: {1}", saReturnCode, saReturnDescription));
                    }
                }
            }
        }

        /// <summary>
        /// Maps a submit reply into a new CSPS_OpenOrder. It copies the header fields, the BDA and
        /// OTS blocks when present, header pricing with expense and tax rows, service levels, and
        /// the status summary counters. If orderDetail is null, the empty new order is returned as
        /// it is.
        /// </summary>
        private CSPS_OpenOrder CreateClosedOrderDetails(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponseType responseOpenOrderDetails, CSPS_Credential credentials)
        {
            // Order types are loaded for this customer code so the numeric order type can be given
            // its description below.
            CSPS_Config_OrderTypes cspsConfigurationOrderTypes = CSPS_Config_OrderTypes.GetCSPS_Config_OrderTypes(credentials.CustomerCode);

            CSPS_OpenOrder closedOrderDetails = CSPS_OpenOrder.NewCSPS_OpenOrder();

            if (responseOpenOrderDetails.orderDetail != null)
            {

                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderDetailHeaderSubmitType orderDetailsHeader = responseOpenOrderDetails.orderDetail.headerSection;
                closedOrderDetails.LinkedOrderMessage = orderDetailsHeader.linkedOrderMessage;
                closedOrderDetails.LinkedCustomerOrderCode = orderDetailsHeader.linkedCustomerOrderCode;
                closedOrderDetails.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;

                // Dates are stored as their ToString() text, so their format follows the current
                // culture.
                closedOrderDetails.OrderDateString = orderDetailsHeader.orderDate.ToString();
                closedOrderDetails.OrderNumber = orderDetailsHeader.orderNumber;
                closedOrderDetails.OrderType = orderDetailsHeader.orderType;
                //---
                //--- Get Order Type Description
                //---
                closedOrderDetails.OrderTypeDescription = cspsConfigurationOrderTypes.FindByCode(orderDetailsHeader.orderType).Description;

                closedOrderDetails.RetailCode = orderDetailsHeader.retailCode;
                // Optional flags are copied only when the reply marks them specified. Otherwise
                // the new order keeps its own default.
                if (orderDetailsHeader.backOrderNotAllowedSpecified)
                {
                    closedOrderDetails.BackOrderNotAllowed = Convert.ToBoolean(orderDetailsHeader.backOrderNotAllowed);
                }
                if (orderDetailsHeader.customerPickupSpecified)
                {
                    closedOrderDetails.CustomerPickup = Convert.ToBoolean(orderDetailsHeader.customerPickup);
                }
                closedOrderDetails.Notes = orderDetailsHeader.notes;
                closedOrderDetails.CaseText = orderDetailsHeader.caseText;
                closedOrderDetails.InvoiceText = orderDetailsHeader.invoiceText;
                closedOrderDetails.NumberOfLines = Convert.ToInt32(orderDetailsHeader.numberOfLines);
                closedOrderDetails.Currency = orderDetailsHeader.currency;

                //---
                //--- Warranty Order Type; need to define BDA details as part of the Order Definition
                //---
                if (orderDetailsHeader.BDA_details != null)
                {
                    // BDA values are copied as sent, without consulting their Specified flags. The
                    // two time values are rebuilt by parsing their own ToString() text.
                    closedOrderDetails.BDASerialNumber = orderDetailsHeader.BDA_details.serialNumber;
                    closedOrderDetails.BDAModel = orderDetailsHeader.BDA_details.model;
                    closedOrderDetails.BDAWarrantyStartDateString = orderDetailsHeader.BDA_details.warrantyStartDate.ToString();
                    closedOrderDetails.BDAWarrantyEndDateString = orderDetailsHeader.BDA_details.warrantyEndDate.ToString();
                    closedOrderDetails.BDACustomerName = orderDetailsHeader.BDA_details.customerName;
                    closedOrderDetails.BDADateCustomerRequestString = orderDetailsHeader.BDA_details.dateCustomerRequest.ToString();
                    closedOrderDetails.BDAHourCustomerRequest = DateTime.Parse(orderDetailsHeader.BDA_details.hourCustomerRequest.ToString());
                    closedOrderDetails.BDATimeZoneCustomerRequest = orderDetailsHeader.BDA_details.timezoneCustomerRequest;
                    closedOrderDetails.BDAPhoneNumber = orderDetailsHeader.BDA_details.phoneNumber;
                    closedOrderDetails.BDAEmail = orderDetailsHeader.BDA_details.email;
                    closedOrderDetails.BDACountry = orderDetailsHeader.BDA_details.country;
                    closedOrderDetails.BDALocationBreakdown = orderDetailsHeader.BDA_details.locationBreakdown;
                    closedOrderDetails.BDADealerContactName = orderDetailsHeader.BDA_details.dealerContactName;
                    closedOrderDetails.BDADealerContactPhone = orderDetailsHeader.BDA_details.dealerContactPhone;
                    closedOrderDetails.BDAMachineBreakdownDescription = orderDetailsHeader.BDA_details.machineBreakdownDescription;
                    closedOrderDetails.BDAAssistReportNumber = orderDetailsHeader.BDA_details.assistReportNumber;
                    closedOrderDetails.BDADealerExtraHourAvailability = DateTime.Parse(orderDetailsHeader.BDA_details.dealerExtraHourAvailability.ToString());
                    closedOrderDetails.BDAPreviousPartOrderNumber = Convert.ToInt32(orderDetailsHeader.BDA_details.previousPartOrderNumber);
                    closedOrderDetails.BDAMachineSubsystem = orderDetailsHeader.BDA_details.machineSubSystem;
                }

                if (orderDetailsHeader.OTS_details != null)
                {
                    // The ship-to name, address, country, state and zip code are copied when the
                    // reply carries the block.
                    closedOrderDetails.OTSShipToName = orderDetailsHeader.OTS_details.shipToName;
                    closedOrderDetails.OTSShipToName2 = orderDetailsHeader.OTS_details.shipToName2;
                    closedOrderDetails.OTSShipToAddress1 = orderDetailsHeader.OTS_details.shipToAddress1;
                    closedOrderDetails.OTSShipToAddress2 = orderDetailsHeader.OTS_details.shipToAddress2;
                    closedOrderDetails.OTSCountry = orderDetailsHeader.OTS_details.country;
                    closedOrderDetails.OTSState = orderDetailsHeader.OTS_details.state;
                    closedOrderDetails.OTSZipCode = orderDetailsHeader.OTS_details.zipCode;
                }

                //---
                //--- Creating order pricing list
                //---
                closedOrderDetails.ListPrice = orderDetailsHeader.orderPricing.listPrice;
                // List price, basic discount and net price are copied directly. Every other
                // pricing value needs its Specified flag and goes through Convert.ToDecimal.
                closedOrderDetails.BasicDiscountAmount = orderDetailsHeader.orderPricing.basicDiscount_amount;
                closedOrderDetails.BasicDiscountOrder = orderDetailsHeader.orderPricing.basicDiscount_order;
                if (orderDetailsHeader.orderPricing.PRD_amountSpecified)
                {
                    closedOrderDetails.PRDAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.PRD_amount);
                }
                if (orderDetailsHeader.orderPricing.PRD_orderSpecified)
                {
                    closedOrderDetails.PRDOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.PRD_order);
                }
                if (orderDetailsHeader.orderPricing.commitment_amountSpecified)
                {
                    closedOrderDetails.CommitmentAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.commitment_amount);
                }
                if (orderDetailsHeader.orderPricing.commitment_orderSpecified)
                {
                    closedOrderDetails.CommitmentOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.commitment_order);
                }
                if (orderDetailsHeader.orderPricing.promo_price_amountSpecified)
                {
                    closedOrderDetails.PromoPriceAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_price_amount);
                }
                if (orderDetailsHeader.orderPricing.promo_price_orderSpecified)
                {
                    closedOrderDetails.PromoPriceOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_price_order);
                }
                if (orderDetailsHeader.orderPricing.promo_discount_amountSpecified)
                {
                    closedOrderDetails.PromoDiscountAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_discount_amount);
                }
                if (orderDetailsHeader.orderPricing.promo_discount_orderSpecified)
                {
                    closedOrderDetails.PromoDiscountOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_discount_order);
                }
                closedOrderDetails.NetPrice = orderDetailsHeader.orderPricing.net_price;
                if (orderDetailsHeader.orderPricing.total_price_before_taxesSpecified)
                {
                    closedOrderDetails.TotalPriceBeforeTaxes = Convert.ToDecimal(orderDetailsHeader.orderPricing.total_price_before_taxes);
                }
                if (orderDetailsHeader.orderPricing.total_price_after_taxesSpecified)
                {
                    closedOrderDetails.TotalPriceAfterTaxes = Convert.ToDecimal(orderDetailsHeader.orderPricing.total_price_after_taxes);
                }

                // Child collections are taken from the new order itself, and AddNew appends a row
                // to them. Each expense, tax and service-level row repeats the header's customer
                // order code.
                CSPS_OpenOrderExpenses orderResponseExpenses = closedOrderDetails.HeaderExpenses;
                if (orderDetailsHeader.orderPricing.expensesList != null)
                {
                    foreach (orderPricingTypeExpenseComponent responseExpense in orderDetailsHeader.orderPricing.expensesList)
                    {
                        CSPS_OpenOrderExpense openOrderExpense = orderResponseExpenses.AddNew();
                        openOrderExpense.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        openOrderExpense.ExpenseName = responseExpense.expenseName;
                        openOrderExpense.ExpenseAmount = responseExpense.expense_amount;
                        openOrderExpense.ExpenseOrder = responseExpense.expense_order;
                    }
                }

                CSPS_OpenOrderTaxes orderResponseTaxes = closedOrderDetails.HeaderTaxes;
                if (orderDetailsHeader.orderPricing.taxesList != null)
                {
                    foreach (orderPricingTypeTax responseTax in orderDetailsHeader.orderPricing.taxesList)
                    {
                        CSPS_OpenOrderTax openOrderTax = orderResponseTaxes.AddNew();
                        openOrderTax.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        openOrderTax.TaxName = responseTax.taxName;
                        openOrderTax.TaxAmount = responseTax.tax_amount;
                        openOrderTax.TaxOrder = responseTax.tax_order;
                    }
                }

                //---
                //--- Creating Promise Dates
                //---
                CSPS_OpenOrderServiceLevels orderResponseServiceLevels = closedOrderDetails.ServiceLevels;
                // One service-level row is added per entry. Here the service-level description is
                // stored in UpgradeDowngrade, whereas CreateOpenOrderDetails stores it in
                // ServiceLevelDescription.
                if (orderDetailsHeader.serviceLevelsList != null)
                {
                    foreach (serviceLevelsListTypeServiceLevel responseServiceLevel in orderDetailsHeader.serviceLevelsList)
                    {
                        CSPS_OpenOrderServiceLevel newServiceLevel = orderResponseServiceLevels.AddNew();
                        newServiceLevel.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        newServiceLevel.WarehouseCode = responseServiceLevel.warehouseCode;
                        newServiceLevel.WarehouseDescription = responseServiceLevel.warehouseDescription;
                        newServiceLevel.ServiceLevelCode = responseServiceLevel.serviceLevelCode;
                        newServiceLevel.UpgradeDowngrade = responseServiceLevel.serviceLevelDescription;
                    }
                }

                // The summary holds a count, an amount and a weight for the totals and for each
                // line status: wrong, suspended, deferred, accepted, confirmed, back-ordered,
                // reserved, assigned, packed, dispatched, invoiced, cancelled and reserved for
                // credit. Each value is copied only when specified. Counts become int; amounts and
                // weights become decimal.
                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderDetailSummarySubmitType orderDetailsSummary = responseOpenOrderDetails.orderDetail.summarySection;

                if (orderDetailsSummary.total_lines_numberSpecified)
                {
                    closedOrderDetails.SummaryTotalLinesNumber = Convert.ToInt32(orderDetailsSummary.total_lines_number);
                }
                if (orderDetailsSummary.total_lines_amountSpecified)
                {
                    closedOrderDetails.SummaryTotalLinesAmount = Convert.ToDecimal(orderDetailsSummary.total_lines_amount);
                }
                if (orderDetailsSummary.total_lines_weightSpecified)
                {
                    closedOrderDetails.SummaryTotalLinesWeight = Convert.ToDecimal(orderDetailsSummary.total_lines_weight);
                }
                if (orderDetailsSummary.wrong_numberSpecified)
                {
                    closedOrderDetails.SummaryWrongNumber = Convert.ToInt32(orderDetailsSummary.wrong_number);
                }
                if (orderDetailsSummary.wrong_amountSpecified)
                {
                    closedOrderDetails.SummaryWrongAmount = Convert.ToDecimal(orderDetailsSummary.wrong_amount);
                }
                if (orderDetailsSummary.wrong_weightSpecified)
                {
                    closedOrderDetails.SummaryWrongWeight = Convert.ToDecimal(orderDetailsSummary.wrong_weight);
                }
                if (orderDetailsSummary.suspended_numberSpecified)
                {
                    closedOrderDetails.SummarySuspendedNumber = Convert.ToInt32(orderDetailsSummary.suspended_number);
                }
                if (orderDetailsSummary.suspended_amountSpecified)
                {
                    closedOrderDetails.SummarySuspendedAmount = Convert.ToDecimal(orderDetailsSummary.suspended_amount);
                }
                if (orderDetailsSummary.suspended_weightSpecified)
                {
                    closedOrderDetails.SummarySuspendedWeight = Convert.ToDecimal(orderDetailsSummary.suspended_weight);
                }
                if (orderDetailsSummary.deferred_numberSpecified)
                {
                    closedOrderDetails.SummaryDeferredNumber = Convert.ToInt32(orderDetailsSummary.deferred_number);
                }
                if (orderDetailsSummary.deferred_amountSpecified)
                {
                    closedOrderDetails.SummaryDeferredAmount = Convert.ToDecimal(orderDetailsSummary.deferred_amount);
                }
                if (orderDetailsSummary.deferred_weightSpecified)
                {
                    closedOrderDetails.SummaryDeferredWeight = Convert.ToDecimal(orderDetailsSummary.deferred_weight);
                }
                if (orderDetailsSummary.accepted_numberSpecified)
                {
                    closedOrderDetails.SummaryAcceptedNumber = Convert.ToInt32(orderDetailsSummary.accepted_number);
                }
                if (orderDetailsSummary.accepted_amountSpecified)
                {
                    closedOrderDetails.SummaryAcceptedAmount = Convert.ToDecimal(orderDetailsSummary.accepted_amount);
                }
                if (orderDetailsSummary.accepted_weightSpecified)
                {
                    closedOrderDetails.SummaryAcceptedWeight = Convert.ToDecimal(orderDetailsSummary.accepted_weight);
                }
                if (orderDetailsSummary.confirmed_numberSpecified)
                {
                    closedOrderDetails.SummaryConfirmedNumber = Convert.ToInt32(orderDetailsSummary.confirmed_number);
                }
                if (orderDetailsSummary.confirmed_amountSpecified)
                {
                    closedOrderDetails.SummaryConfirmedAmount = Convert.ToDecimal(orderDetailsSummary.confirmed_amount);
                }
                if (orderDetailsSummary.confirmed_weightSpecified)
                {
                    closedOrderDetails.SummaryConfirmedWeight = Convert.ToDecimal(orderDetailsSummary.confirmed_weight);
                }
                if (orderDetailsSummary.backOrdered_numberSpecified)
                {
                    closedOrderDetails.SummaryBackOrderedNumber = Convert.ToInt32(orderDetailsSummary.backOrdered_number);
                }
                if (orderDetailsSummary.backOrdered_amountSpecified)
                {
                    closedOrderDetails.SummaryBackOrderedAmount = Convert.ToDecimal(orderDetailsSummary.backOrdered_amount);
                }
                if (orderDetailsSummary.backOrdered_weightSpecified)
                {
                    closedOrderDetails.SummaryBackOrderedWeight = Convert.ToDecimal(orderDetailsSummary.backOrdered_weight);
                }
                if (orderDetailsSummary.reserved_numberSpecified)
                {
                    closedOrderDetails.SummaryReservedNumber = Convert.ToInt32(orderDetailsSummary.reserved_number);
                }
                if (orderDetailsSummary.reserved_amountSpecified)
                {
                    closedOrderDetails.SummaryReservedAmount = Convert.ToDecimal(orderDetailsSummary.reserved_amount);
                }
                if (orderDetailsSummary.reserved_weightSpecified)
                {
                    closedOrderDetails.SummaryReservedWeight = Convert.ToDecimal(orderDetailsSummary.reserved_weight);
                }
                if (orderDetailsSummary.assigned_numberSpecified)
                {
                    closedOrderDetails.SummaryAssignedNumber = Convert.ToInt32(orderDetailsSummary.assigned_number);
                }
                if (orderDetailsSummary.assigned_amountSpecified)
                {
                    closedOrderDetails.SummaryAssignedAmount = Convert.ToDecimal(orderDetailsSummary.assigned_amount);
                }
                if (orderDetailsSummary.assigned_weightSpecified)
                {
                    closedOrderDetails.SummaryAssignedWeight = Convert.ToDecimal(orderDetailsSummary.assigned_weight);
                }
                if (orderDetailsSummary.packed_numberSpecified)
                {
                    closedOrderDetails.SummaryPackedNumber = Convert.ToInt32(orderDetailsSummary.packed_number);
                }
                if (orderDetailsSummary.packed_amountSpecified)
                {
                    closedOrderDetails.SummaryPackedAmount = Convert.ToDecimal(orderDetailsSummary.packed_amount);
                }
                if (orderDetailsSummary.packed_weightSpecified)
                {
                    closedOrderDetails.SummaryPackedWeight = Convert.ToDecimal(orderDetailsSummary.packed_weight);
                }
                if (orderDetailsSummary.dispatched_numberSpecified)
                {
                    closedOrderDetails.SummaryDispatchedNumber = Convert.ToInt32(orderDetailsSummary.dispatched_number);
                }
                if (orderDetailsSummary.dispatched_amountSpecified)
                {
                    closedOrderDetails.SummaryDispatchedAmount = Convert.ToDecimal(orderDetailsSummary.dispatched_amount);
                }
                if (orderDetailsSummary.dispatched_weightSpecified)
                {
                    closedOrderDetails.SummaryDispatchedWeight = Convert.ToDecimal(orderDetailsSummary.dispatched_weight);
                }
                if (orderDetailsSummary.invoiced_numberSpecified)
                {
                    closedOrderDetails.SummaryInvoicedNumber = Convert.ToInt32(orderDetailsSummary.invoiced_number);
                }
                if (orderDetailsSummary.invoiced_amountSpecified)
                {
                    closedOrderDetails.SummaryInvoicedAmount = Convert.ToDecimal(orderDetailsSummary.invoiced_amount);
                }
                if (orderDetailsSummary.invoiced_weightSpecified)
                {
                    closedOrderDetails.SummaryInvoicedWeight = Convert.ToDecimal(orderDetailsSummary.invoiced_weight);
                }
                if (orderDetailsSummary.cancelled_numberSpecified)
                {
                    closedOrderDetails.SummaryCancelledNumber = Convert.ToInt32(orderDetailsSummary.cancelled_number);
                }
                if (orderDetailsSummary.cancelled_amountSpecified)
                {
                    closedOrderDetails.SummaryCancelledAmount = Convert.ToDecimal(orderDetailsSummary.cancelled_amount);
                }
                if (orderDetailsSummary.cancelled_weightSpecified)
                {
                    closedOrderDetails.SummaryCancelledWeight = Convert.ToDecimal(orderDetailsSummary.cancelled_weight);
                }
                if (orderDetailsSummary.reservedForCredit_numberSpecified)
                {
                    closedOrderDetails.SummaryReservedForCreditNumber = Convert.ToInt32(orderDetailsSummary.reservedForCredit_number);
                }
                if (orderDetailsSummary.reservedForCredit_amountSpecified)
                {
                    closedOrderDetails.SummaryReservedForCreditAmount = Convert.ToDecimal(orderDetailsSummary.reservedForCredit_amount);
                }
                if (orderDetailsSummary.reservedForCredit_weightSpecified)
                {
                    closedOrderDetails.SummaryReservedForCreditWeight = Convert.ToDecimal(orderDetailsSummary.reservedForCredit_weight);
                }
            }

            return closedOrderDetails;
        }

        /// <summary>
        /// Builds the full CSPS_OpenOrder from a details or simulation reply. It covers the header,
        /// pricing, expenses, taxes, service levels, BDA and OTS blocks, header messages and
        /// promotions, and DFS pickups. It then covers every order line with its pricing,
        /// availability, BOAT rows, messages, substitutions and promotion scales. NumberOfErrors
        /// and NumberOfPromotions are accumulated along the way, and ApplyEdit runs once at the
        /// end.
        /// </summary>
        private CSPS_OpenOrder CreateOpenOrderDetails(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType responseOpenOrderDetails, CSPS_Credential credentials)
        {
            CSPS_Config_OrderTypes cspsConfigurationOrderTypes = CSPS_Config_OrderTypes.GetCSPS_Config_OrderTypes(credentials.CustomerCode);

            CSPS_OpenOrder openOrderResponse = CSPS_OpenOrder.NewCSPS_OpenOrder();
            // The return code and description are kept on the order. An in-progress reply that
            // CheckResponseForError let through therefore stays visible to the caller.
            openOrderResponse.ReturnCode = responseOpenOrderDetails.returnCode.code;
            openOrderResponse.ReturnDescription = responseOpenOrderDetails.returnCode.description;
            
            if (responseOpenOrderDetails.orderDetail != null)
            {

                TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderDetailHeaderType orderDetailsHeader = responseOpenOrderDetails.orderDetail.headerSection;
                openOrderResponse.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                // The last simulation date is set only when the reply marks it specified.
                if (orderDetailsHeader.lastSimulationDateSpecified)
                {
                    openOrderResponse.LastSimulationDateString = responseOpenOrderDetails.orderDetail.headerSection.lastSimulationDate.ToString();
                }
                openOrderResponse.OrderDateString = orderDetailsHeader.orderDate.ToString();
                openOrderResponse.OrderNumber = orderDetailsHeader.orderNumber;
                openOrderResponse.OrderType = orderDetailsHeader.orderType;
                //---
                //--- Get Order Type Description
                //---
                openOrderResponse.OrderTypeDescription = cspsConfigurationOrderTypes.FindByCode(orderDetailsHeader.orderType).Description;

                openOrderResponse.RetailCode = orderDetailsHeader.retailCode;
                if (orderDetailsHeader.backOrderNotAllowedSpecified)
                {
                    openOrderResponse.BackOrderNotAllowed = Convert.ToBoolean(orderDetailsHeader.backOrderNotAllowed);
                }
                if (orderDetailsHeader.customerPickupSpecified)
                {
                    openOrderResponse.CustomerPickup = Convert.ToBoolean(orderDetailsHeader.customerPickup);
                }
                openOrderResponse.Notes = orderDetailsHeader.notes;
                openOrderResponse.CaseText = orderDetailsHeader.caseText;
                openOrderResponse.InvoiceText = orderDetailsHeader.invoiceText;
                // Here numberOfLines is copied only when specified, as is the warehouse
                // availability flag below.
                if (orderDetailsHeader.numberOfLinesSpecified)
                {
                    openOrderResponse.NumberOfLines = Convert.ToInt32(orderDetailsHeader.numberOfLines);
                }
                openOrderResponse.Currency = orderDetailsHeader.currency;
                if (orderDetailsHeader.whAvailabilityIndicatorSpecified)
                {
                    openOrderResponse.WHAvailabilityIndicator = Convert.ToBoolean(orderDetailsHeader.whAvailabilityIndicator);
                }

                //---
                //--- Creating order pricing list
                //---
                openOrderResponse.ListPrice = orderDetailsHeader.orderPricing.listPrice;
                openOrderResponse.BasicDiscountAmount = orderDetailsHeader.orderPricing.basicDiscount_amount;
                openOrderResponse.BasicDiscountOrder = orderDetailsHeader.orderPricing.basicDiscount_order;
                if (orderDetailsHeader.orderPricing.PRD_amountSpecified)
                {
                    openOrderResponse.PRDAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.PRD_amount);
                }
                if (orderDetailsHeader.orderPricing.PRD_orderSpecified)
                {
                    openOrderResponse.PRDOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.PRD_order);
                }
                if (orderDetailsHeader.orderPricing.commitment_amountSpecified)
                {
                    openOrderResponse.CommitmentAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.commitment_amount);
                }
                if (orderDetailsHeader.orderPricing.commitment_orderSpecified)
                {
                    openOrderResponse.CommitmentOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.commitment_order);
                }
                if (orderDetailsHeader.orderPricing.promo_price_amountSpecified)
                {
                    openOrderResponse.PromoPriceAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_price_amount);
                }
                if (orderDetailsHeader.orderPricing.promo_price_orderSpecified)
                {
                    openOrderResponse.PromoPriceOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_price_order);
                }
                if (orderDetailsHeader.orderPricing.promo_discount_amountSpecified)
                {
                    openOrderResponse.PromoDiscountAmount = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_discount_amount);
                }
                if (orderDetailsHeader.orderPricing.promo_discount_orderSpecified)
                {
                    openOrderResponse.PromoDiscountOrder = Convert.ToDecimal(orderDetailsHeader.orderPricing.promo_discount_order);
                }
                openOrderResponse.NetPrice = orderDetailsHeader.orderPricing.net_price;
                if (orderDetailsHeader.orderPricing.total_price_before_taxesSpecified)
                {
                    openOrderResponse.TotalPriceBeforeTaxes = Convert.ToDecimal(orderDetailsHeader.orderPricing.total_price_before_taxes);
                }
                if (orderDetailsHeader.orderPricing.total_price_after_taxesSpecified)
                {
                    openOrderResponse.TotalPriceAfterTaxes = Convert.ToDecimal(orderDetailsHeader.orderPricing.total_price_after_taxes);
                }

                // Expenses, taxes and service levels are mapped as in CreateClosedOrderDetails,
                // except that the service-level description goes to ServiceLevelDescription.
                CSPS_OpenOrderExpenses orderResponseExpenses = openOrderResponse.HeaderExpenses;
                if (orderDetailsHeader.orderPricing.expensesList != null)
                {
                    foreach (orderPricingTypeExpenseComponent responseExpense in orderDetailsHeader.orderPricing.expensesList)
                    {
                        CSPS_OpenOrderExpense openOrderExpense = orderResponseExpenses.AddNew();
                        openOrderExpense.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        openOrderExpense.ExpenseName = responseExpense.expenseName;
                        openOrderExpense.ExpenseAmount = responseExpense.expense_amount;
                        openOrderExpense.ExpenseOrder = responseExpense.expense_order;
                    }
                }

                CSPS_OpenOrderTaxes orderResponseTaxes = openOrderResponse.HeaderTaxes;
                if (orderDetailsHeader.orderPricing.taxesList != null)
                {
                    foreach (orderPricingTypeTax responseTax in orderDetailsHeader.orderPricing.taxesList)
                    {
                        CSPS_OpenOrderTax openOrderTax = orderResponseTaxes.AddNew();
                        openOrderTax.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        openOrderTax.TaxName = responseTax.taxName;
                        openOrderTax.TaxAmount = responseTax.tax_amount;
                        openOrderTax.TaxOrder = responseTax.tax_order;
                    }
                }

                //---
                //--- Creating Promise Dates
                //---
                CSPS_OpenOrderServiceLevels orderResponseServiceLevels = openOrderResponse.ServiceLevels;
                if (orderDetailsHeader.serviceLevelsList != null)
                {
                    foreach (serviceLevelsListTypeServiceLevel responseServiceLevel in orderDetailsHeader.serviceLevelsList)
                    {
                        CSPS_OpenOrderServiceLevel newServiceLevel = orderResponseServiceLevels.AddNew();
                        newServiceLevel.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        newServiceLevel.WarehouseCode = responseServiceLevel.warehouseCode;
                        newServiceLevel.WarehouseDescription = responseServiceLevel.warehouseDescription;
                        newServiceLevel.ServiceLevelCode = responseServiceLevel.serviceLevelCode;
                        newServiceLevel.ServiceLevelDescription = responseServiceLevel.serviceLevelDescription;
                    }
                }

                //---
                //--- Warranty Order Type; need to define BDA details as part of the Order Definition
                //---
                if (orderDetailsHeader.BDA_details != null)
                {
                    openOrderResponse.BDASerialNumber = orderDetailsHeader.BDA_details.serialNumber;
                    openOrderResponse.BDAModel = orderDetailsHeader.BDA_details.model;
                    // BDA dates and times are copied only when specified, leaving the order's
                    // defaults otherwise. The hour values go through a ToString and Parse round
                    // trip.
                    if (orderDetailsHeader.BDA_details.warrantyStartDateSpecified)
                    {
                        openOrderResponse.BDAWarrantyStartDateString = orderDetailsHeader.BDA_details.warrantyStartDate.ToString();
                    }
                    if (orderDetailsHeader.BDA_details.warrantyEndDateSpecified)
                    {
                        openOrderResponse.BDAWarrantyEndDateString = orderDetailsHeader.BDA_details.warrantyEndDate.ToString();
                    }
                    openOrderResponse.BDACustomerName = orderDetailsHeader.BDA_details.customerName;
                    if (orderDetailsHeader.BDA_details.dateCustomerRequestSpecified)
                    {
                        openOrderResponse.BDADateCustomerRequestString = orderDetailsHeader.BDA_details.dateCustomerRequest.ToString();
                    }
                    if (orderDetailsHeader.BDA_details.hourCustomerRequestSpecified)
                    {
                        openOrderResponse.BDAHourCustomerRequest = DateTime.Parse(orderDetailsHeader.BDA_details.hourCustomerRequest.ToString());
                    }
                    openOrderResponse.BDATimeZoneCustomerRequest = orderDetailsHeader.BDA_details.timezoneCustomerRequest;
                    openOrderResponse.BDAPhoneNumber = orderDetailsHeader.BDA_details.phoneNumber;
                    openOrderResponse.BDAEmail = orderDetailsHeader.BDA_details.email;
                    openOrderResponse.BDACountry = orderDetailsHeader.BDA_details.country;
                    openOrderResponse.BDALocationBreakdown = orderDetailsHeader.BDA_details.locationBreakdown;
                    openOrderResponse.BDADealerContactName = orderDetailsHeader.BDA_details.dealerContactName;
                    openOrderResponse.BDADealerContactPhone = orderDetailsHeader.BDA_details.dealerContactPhone;
                    openOrderResponse.BDAMachineBreakdownDescription = orderDetailsHeader.BDA_details.machineBreakdownDescription;
                    openOrderResponse.BDAAssistReportNumber = orderDetailsHeader.BDA_details.assistReportNumber;
                    if (orderDetailsHeader.BDA_details.dealerExtraHourAvailabilitySpecified)
                    {
                        openOrderResponse.BDADealerExtraHourAvailability = DateTime.Parse(orderDetailsHeader.BDA_details.dealerExtraHourAvailability.ToString());
                    }
                    if (orderDetailsHeader.BDA_details.previousPartOrderNumberSpecified)
                    {
                        openOrderResponse.BDAPreviousPartOrderNumber = Convert.ToInt32(orderDetailsHeader.BDA_details.previousPartOrderNumber);
                    }
                    openOrderResponse.BDAMachineSubsystem = orderDetailsHeader.BDA_details.machineSubSystem;
                }

                if (orderDetailsHeader.OTS_details != null)
                {
                    // All OTS ship-to fields are copied, city included.
                    openOrderResponse.OTSShipToName = orderDetailsHeader.OTS_details.shipToName;
                    openOrderResponse.OTSShipToName2 = orderDetailsHeader.OTS_details.shipToName2;
                    openOrderResponse.OTSShipToAddress1 = orderDetailsHeader.OTS_details.shipToAddress1;
                    openOrderResponse.OTSShipToAddress2 = orderDetailsHeader.OTS_details.shipToAddress2;
                    openOrderResponse.OTSCity = orderDetailsHeader.OTS_details.city;
                    openOrderResponse.OTSCountry = orderDetailsHeader.OTS_details.country;
                    openOrderResponse.OTSState = orderDetailsHeader.OTS_details.state;
                    openOrderResponse.OTSZipCode = orderDetailsHeader.OTS_details.zipCode;
                }

                // Warnings and errors share one HeaderMessages collection and are told apart by
                // HeaderMessageType, "Warning" or "Error". Only errors add to NumberOfErrors.
                CSPS_HeaderMessages orderResponseHeaderMessages = openOrderResponse.HeaderMessages;
                if (orderDetailsHeader.headerWarningMessageList != null)
                {
                    foreach (headerWarningMessageListTypeHeaderWarningMessage responseHeaderWarningMessage in orderDetailsHeader.headerWarningMessageList)
                    {
                        CSPS_HeaderMessage openOrderHeaderMessage = orderResponseHeaderMessages.AddNew();
                        openOrderHeaderMessage.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        openOrderHeaderMessage.HeaderMessageType = "Warning";
                        openOrderHeaderMessage.HeaderMessageCode = responseHeaderWarningMessage.headerWMessageCode;
                        openOrderHeaderMessage.HeaderMessageText = responseHeaderWarningMessage.headerWMessageText;
                    }
                }
                if (orderDetailsHeader.headerErrorMessageList != null)
                {
                    foreach (headerErrorMessageListTypeHeaderErrorMessage responseHeaderErrorMessage in orderDetailsHeader.headerErrorMessageList)
                    {
                        CSPS_HeaderMessage openOrderHeaderMessage = orderResponseHeaderMessages.AddNew();
                        openOrderHeaderMessage.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        openOrderHeaderMessage.HeaderMessageType = "Error";
                        openOrderHeaderMessage.HeaderMessageCode = responseHeaderErrorMessage.headerEMessageCode;
                        openOrderHeaderMessage.HeaderMessageText = responseHeaderErrorMessage.headerEMessageText;
                        // Each line error and each substitution message below also raises
                        // NumberOfErrors, so the total sums all three sources. For example, two
                        // header errors, one line error and one substitution message add four.
                        openOrderResponse.NumberOfErrors += 1;
                    }
                }

                // Co-product and DFS promotions go into separate collections, but each promotion
                // of either kind adds one to NumberOfPromotions. Two of each add four.
                CSPS_HeaderCoProductPromotions orderResponseHeaderCoProductPromotions = openOrderResponse.HeadercoProductPromotions;
                if (orderDetailsHeader.coProduct_PromotionList != null)
                {
                    foreach (coProduct_PromotionType responseHeaderCoProductPromotion in orderDetailsHeader.coProduct_PromotionList)
                    {
                        CSPS_HeaderCoProductPromotion headerCoProductPromotion = orderResponseHeaderCoProductPromotions.AddNew();
                        headerCoProductPromotion.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        headerCoProductPromotion.PromotionCode = responseHeaderCoProductPromotion.promotionCode;
                        headerCoProductPromotion.PromotionName = responseHeaderCoProductPromotion.promotionName;
                        headerCoProductPromotion.PromotionalMessage = responseHeaderCoProductPromotion.promotionalMessage;
                        openOrderResponse.NumberOfPromotions += 1;
                    }
                }

                CSPS_HeaderDFSPromotions orderResponseHeaderPromotions = openOrderResponse.HeaderDFSPromotions;
                if (orderDetailsHeader.DFS_PromotionList != null)
                {
                    foreach (DFS_PromotionType responseHeaderDFSPromotion in orderDetailsHeader.DFS_PromotionList)
                    {
                        CSPS_HeaderDFSPromotion headerDFSPromotion = orderResponseHeaderPromotions.AddNew();
                        headerDFSPromotion.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        headerDFSPromotion.PromotionCode = responseHeaderDFSPromotion.promotionCode;
                        headerDFSPromotion.PromotionName = responseHeaderDFSPromotion.promotionName;
                        headerDFSPromotion.PromotionalMessage = responseHeaderDFSPromotion.promotionalMessage;
                        headerDFSPromotion.PromotionVendorCode = responseHeaderDFSPromotion.promotionVendorCode;
                        headerDFSPromotion.PromotionVendorName = responseHeaderDFSPromotion.promotionVendorName;
                        // Acceptance is copied only when specified. Promoted parts are appended as
                        // plain strings.
                        if (responseHeaderDFSPromotion.promoAcceptedSpecified)
                        {
                            headerDFSPromotion.PromotionAccepted = Convert.ToBoolean(responseHeaderDFSPromotion.promoAccepted);
                        }
                        if (responseHeaderDFSPromotion.promotedPartList != null)
                        {
                            foreach (string promotedPart in responseHeaderDFSPromotion.promotedPartList)
                            {
                                headerDFSPromotion.PromotedParts.Add(promotedPart);
                            }
                        }
                        openOrderResponse.NumberOfPromotions += 1;
                    }
                }

                // One pickup row is added per vendor, and each of that vendor's parts is appended
                // as a string.
                CSPS_HeaderDFSCustomerPickups orderResponseHeaderDFSCustomerPickups = openOrderResponse.HeaderDFSCustomerPickups;
                if (orderDetailsHeader.DFS_CustomerPickupList != null)
                {
                    foreach (DFS_CustomerPickupType responseDFSCustomerPickup in orderDetailsHeader.DFS_CustomerPickupList)
                    {
                        CSPS_HeaderDFSCustomerPickup headerDFSCustomerPickup = orderResponseHeaderDFSCustomerPickups.AddNew();
                        headerDFSCustomerPickup.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                        headerDFSCustomerPickup.VendorCode = responseDFSCustomerPickup.DFS_vendorCode;
                        headerDFSCustomerPickup.VendorName = responseDFSCustomerPickup.DFS_vendorName;
                        headerDFSCustomerPickup.CustomerPickup = responseDFSCustomerPickup.DFS_customerPickup;
                        if (responseDFSCustomerPickup.DFS_partList != null)
                        {
                            foreach (DFS_CustomerPickupTypeDFS_partList responseDFSPartList in responseDFSCustomerPickup.DFS_partList)
                            {
                                headerDFSCustomerPickup.DFSParts.Add(responseDFSPartList.DFS_part);
                            }
                        }
                    }
                }

                // A null line section skips all the line mapping below.
                orderDetailLineType[] orderLines = responseOpenOrderDetails.orderDetail.lineSection;
                if (orderLines != null)
                {
                    CSPS_OpenOrderDetails orderDetails = openOrderResponse.Details;
                    foreach (orderDetailLineType orderDetailsLine in orderLines)
                    {
                        CSPS_OpenOrderDetail openOrderDetail = orderDetails.AddNew();
                        // Each line row carries the header's customer order code and the order
                        // number, linking it to its order.
                        openOrderDetail.CustomerOrderNumber = openOrderResponse.CustomerOrderNumber;
                        openOrderDetail.PartNumber = orderDetailsLine.part;
                        openOrderDetail.OrderNumber = openOrderResponse.OrderNumber;
                        openOrderDetail.PartDescription = orderDetailsLine.partDescription;
                        openOrderDetail.Quantity = orderDetailsLine.quantity;
                        // Line pricing is optional as a whole block. Inside it, Convert.ToDecimal
                        // turns a null value into 0, so missing promotion and PRD figures read as
                        // zero rather than unset.
                        if (orderDetailsLine.linePricing != null)
                        {
                            openOrderDetail.ListPrice = orderDetailsLine.linePricing.listPrice;
                            openOrderDetail.NetPrice = orderDetailsLine.linePricing.net_price;
                            openOrderDetail.BasicDiscountAmount = orderDetailsLine.linePricing.basicDiscount_amount;
                            openOrderDetail.BasicDiscountCode = orderDetailsLine.linePricing.basicDiscount_code;
                            openOrderDetail.BasicDiscountOrder = orderDetailsLine.linePricing.basicDiscount_order;
                            openOrderDetail.BasicDiscountPerc = orderDetailsLine.linePricing.basicDiscount_perc;
                            openOrderDetail.PRDAmount = Convert.ToDecimal(orderDetailsLine.linePricing.PRD_amount);
                            openOrderDetail.PRDOrder = Convert.ToDecimal(orderDetailsLine.linePricing.PRD_order);
                            openOrderDetail.PRDPerc = Convert.ToDecimal(orderDetailsLine.linePricing.PRD_perc);
                            openOrderDetail.PromoDiscountAmount = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_amount);
                            openOrderDetail.PromoDiscountListAmount = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_list_amount);
                            openOrderDetail.PromoDiscountListOrder = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_list_order);
                            openOrderDetail.PromoDiscountListPerc = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_list_perc);
                            openOrderDetail.PromoDiscountNetAmount = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_net_amount);
                            openOrderDetail.PromoDiscountNetOrder = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_net_order);
                            openOrderDetail.PromoDiscountNetPerc = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_net_perc);
                            openOrderDetail.PromoDiscountOrder = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_order);
                            openOrderDetail.PromoDiscountPerc = Convert.ToDecimal(orderDetailsLine.linePricing.promo_discount_perc);
                            openOrderDetail.PromoPriceAmount = Convert.ToDecimal(orderDetailsLine.linePricing.promo_price_amount);
                            openOrderDetail.PromoPriceListAmount = Convert.ToDecimal(orderDetailsLine.linePricing.promo_price_list_amount);
                            openOrderDetail.PromoPriceListOrder = Convert.ToDecimal(orderDetailsLine.linePricing.promo_price_list_order);
                            openOrderDetail.PromoPriceNetAmount = Convert.ToDecimal(orderDetailsLine.linePricing.promo_price_net_amount);
                            openOrderDetail.PromoPriceNetOrder = Convert.ToDecimal(orderDetailsLine.linePricing.promo_price_net_order);
                            openOrderDetail.PromoPriceOrder = Convert.ToDecimal(orderDetailsLine.linePricing.promo_price_order);
                        }
                        // Requested quantity, package weight and expected shipping date each need
                        // their Specified flag. The shipping date is stored as text.
                        if (orderDetailsLine.requestedQtySpecified)
                        {
                            openOrderDetail.RequestedQuantity = Convert.ToInt32(orderDetailsLine.requestedQty);
                        }
                        openOrderDetail.SubstitutedPart = orderDetailsLine.substitutedPart;
                        openOrderDetail.LineComment = orderDetailsLine.lineComment;
                        openOrderDetail.BinLocation = orderDetailsLine.binLocation;
                        if (orderDetailsLine.pkgWeightSpecified)
                        {
                            openOrderDetail.PkgWeight = Convert.ToDecimal(orderDetailsLine.pkgWeight);
                        }
                        if (orderDetailsLine.expectedShippingDateSpecified)
                        {
                            openOrderDetail.ExpectedShippingDateString = Convert.ToString(orderDetailsLine.expectedShippingDate);
                        }

                        //---
                        //--- Get information for the Wharehouse facing
                        //---
                        if (orderDetailsLine.availability.availability_facing != null)
                        {
                            // The availability element is dereferenced directly, so it must be
                            // present on every line. Only its facing and other-warehouse parts are
                            // optional.
                            openOrderDetail.FacingWarehouseCode = orderDetailsLine.availability.availability_facing.code;
                            openOrderDetail.FacingWarehouseDescription = orderDetailsLine.availability.availability_facing.description;
                            openOrderDetail.FacingWarehouseQuantityAvailable = orderDetailsLine.availability.availability_facing.quantity;
                        }
                        openOrderDetail.AdditionalInfo = orderDetailsLine.additionalInfo;

                        //---
                        //--- Building availability and Boat Information from other warehouses
                        //---
                        CSPS_OpenOrderDetailAvailabilityOthers orderResponseDetailAvailabilityOthers = openOrderDetail.AvailabilityOthers;
                        // One row is added per other warehouse, tagged with the customer order
                        // code and the line's part.
                        if (orderDetailsLine.availability.availability_others != null)
                        {
                            foreach (availableWharehouseType availabilityOther in orderDetailsLine.availability.availability_others)
                            {
                                CSPS_OpenOrderDetailAvailabilityOther detailAvailabilityOther = orderResponseDetailAvailabilityOthers.AddNew();
                                detailAvailabilityOther.CustomerOrderNumber = openOrderResponse.CustomerOrderNumber;
                                detailAvailabilityOther.PartNumber = orderDetailsLine.part;
                                detailAvailabilityOther.WarehouseCode = availabilityOther.code;
                                detailAvailabilityOther.WarehouseDescription = availabilityOther.description;
                                detailAvailabilityOther.Quantity = availabilityOther.quantity;
                            }
                        }

                        CSPS_OpenOrderDetailBOATLines orderResponseDetailBOATLines = openOrderDetail.BOATLines;
                        // BOAT rows always get quantity and status. Reliability and estimated
                        // shipping date are copied only when specified.
                        if (orderDetailsLine.boatReport != null)
                        {
                            foreach (boatReportTypeBoatLine boatInfo in orderDetailsLine.boatReport)
                            {
                                CSPS_OpenOrderDetailBOATLine detailBOATInfo = orderResponseDetailBOATLines.AddNew();
                                detailBOATInfo.CustomerOrderNumber = openOrderResponse.CustomerOrderNumber;
                                detailBOATInfo.PartNumber = orderDetailsLine.part;
                                detailBOATInfo.Quantity = boatInfo.quantity;
                                detailBOATInfo.Status = boatInfo.status;
                                if (boatInfo.reliabilitySpecified)
                                {
                                    detailBOATInfo.Reliability = Convert.ToInt32(boatInfo.reliability);
                                }
                                if (boatInfo.estimatedShippingDateSpecified)
                                {
                                    detailBOATInfo.EstimatedShippingDate = Convert.ToDateTime(boatInfo.estimatedShippingDate);
                                }
                            }
                        }

                        //---
                        //--- Getting response line detail messages
                        //---
                        CSPS_LineMessages orderResponseLineMessages = openOrderDetail.LineMessages;
                        // Line warnings and errors share LineMessages and are told apart by
                        // LineMessageType. Errors also count toward NumberOfErrors.
                        if (orderDetailsLine.lineWarningMessageList != null)
                        {
                            foreach (lineWarningMessageListTypeLineWarningMessage responseLineWarningMessage in orderDetailsLine.lineWarningMessageList)
                            {
                                CSPS_LineMessage openOrderLineMessage = orderResponseLineMessages.AddNew();
                                openOrderLineMessage.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                                openOrderLineMessage.PartNumber = orderDetailsLine.part;
                                openOrderLineMessage.LineMessageType = "Warning";
                                openOrderLineMessage.LineMessageCode = responseLineWarningMessage.lineWMessageCode;
                                openOrderLineMessage.LineMessageText = responseLineWarningMessage.lineWMessageText;
                            }
                        }
                        if (orderDetailsLine.lineErrorMessageList != null)
                        {
                            foreach (lineErrorMessageListTypeLineErrorMessage responseLineErrorMessage in orderDetailsLine.lineErrorMessageList)
                            {
                                CSPS_LineMessage openOrderLineMessage = orderResponseLineMessages.AddNew();
                                openOrderLineMessage.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                                openOrderLineMessage.PartNumber = orderDetailsLine.part;
                                openOrderLineMessage.LineMessageType = "Error";
                                openOrderLineMessage.LineMessageCode = responseLineErrorMessage.lineEMessageCode;
                                openOrderLineMessage.LineMessageText = responseLineErrorMessage.lineEMessageText;
                                openOrderResponse.NumberOfErrors += 1;
                            }
                        }

                        CSPS_LineSubstitutions orderResponseLineSubstitution = openOrderDetail.LineSubstitutions;
                        // Each substitution message becomes a row with its proposed parts as
                        // children. Every message, whatever its substitutionType, adds one to
                        // NumberOfErrors, so a substitution on its own already makes the order
                        // report an error.
                        if (orderDetailsLine.substitutionMessageList != null)
                        {
                            foreach (substitutingListPartTypeSubstitutingMessage responseLineSubstitution in orderDetailsLine.substitutionMessageList)
                            {
                                CSPS_LineSubstitution openOrderLineSubstitution = orderResponseLineSubstitution.AddNew();
                                openOrderLineSubstitution.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                                openOrderLineSubstitution.PartNumber = orderDetailsLine.part;
                                openOrderLineSubstitution.SubstitutionType = responseLineSubstitution.substitutionType;

                                CSPS_LineSubstitutionParts orderResponseLineSubstitutionPart = openOrderLineSubstitution.LineSubstitutionParts;
                                if (responseLineSubstitution.substitutingPart != null)
                                {
                                    foreach (substitutingListPartTypeSubstitutingMessageSubstitutingPart responseLineSubstitutionPart in responseLineSubstitution.substitutingPart)
                                    {
                                        CSPS_LineSubstitutionPart openOrderLineSubstitutionPart = orderResponseLineSubstitutionPart.AddNew();
                                        openOrderLineSubstitutionPart.CustomerOrderNumber = orderDetailsHeader.customerOrderCode;
                                        openOrderLineSubstitutionPart.PartNumber = orderDetailsLine.part;
                                        openOrderLineSubstitutionPart.ProposedPartNumber = responseLineSubstitutionPart.part;
                                        openOrderLineSubstitutionPart.ProposedPartDescription = responseLineSubstitutionPart.partDescription;
                                        openOrderLineSubstitutionPart.ProposedPartAdditionalInfo = responseLineSubstitutionPart.additionalInfo;
                                        openOrderLineSubstitutionPart.ProposedPartQuantity = Convert.ToInt32(responseLineSubstitutionPart.proposedQuantity);
                                    }
                                }
                                openOrderResponse.NumberOfErrors += 1;
                            }
                        }

                        //---
                        //--- Getting Promotions
                        //---
                        if (orderDetailsLine.promotion != null)
                        {
                            // A line carries at most one promotion. Scale level 1 and all Term
                            // values are copied as they are. From and Benefit for levels 2 to 8 go
                            // through Convert.ToDecimal, so an absent level reads as 0.
                            openOrderDetail.PromotionCode = orderDetailsLine.promotion.promotionCode;
                            openOrderDetail.PromotionName = orderDetailsLine.promotion.promotionName;
                            openOrderDetail.PromotionalMessage = orderDetailsLine.promotion.promotionalMessage;
                            openOrderDetail.PromotionType = orderDetailsLine.promotion.promotionType;
                            openOrderDetail.PromotionReached = orderDetailsLine.promotion.promotionReached;
                            openOrderDetail.PromotionGroupName = orderDetailsLine.promotion.promotionGroupName;
                            openOrderDetail.ScaleType = orderDetailsLine.promotion.scaleType;
                            openOrderDetail.ScaleLevel1From = orderDetailsLine.promotion.scaleLevel1_from;
                            openOrderDetail.ScaleLevel1Benefit = orderDetailsLine.promotion.scaleLevel1_benefit;
                            openOrderDetail.ScaleLevel1Term = orderDetailsLine.promotion.scaleLevel1_term;
                            openOrderDetail.ScaleLevel2From = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel2_from);
                            openOrderDetail.ScaleLevel2Benefit = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel2_benefit);
                            openOrderDetail.ScaleLevel2Term = orderDetailsLine.promotion.scaleLevel2_term;
                            openOrderDetail.ScaleLevel3From = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel3_from);
                            openOrderDetail.ScaleLevel3Benefit = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel3_benefit);
                            openOrderDetail.ScaleLevel3Term = orderDetailsLine.promotion.scaleLevel3_term;
                            openOrderDetail.ScaleLevel4From = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel4_from);
                            openOrderDetail.ScaleLevel4Benefit = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel4_benefit);
                            openOrderDetail.ScaleLevel4Term = orderDetailsLine.promotion.scaleLevel4_term;
                            openOrderDetail.ScaleLevel5From = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel5_from);
                            openOrderDetail.ScaleLevel5Benefit = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel5_benefit);
                            openOrderDetail.ScaleLevel5Term = orderDetailsLine.promotion.scaleLevel5_term;
                            openOrderDetail.ScaleLevel6From = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel6_from);
                            openOrderDetail.ScaleLevel6Benefit = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel6_benefit);
                            openOrderDetail.ScaleLevel6Term = orderDetailsLine.promotion.scaleLevel6_term;
                            openOrderDetail.ScaleLevel7From = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel7_from);
                            openOrderDetail.ScaleLevel7Benefit = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel7_benefit);
                            openOrderDetail.ScaleLevel7Term = orderDetailsLine.promotion.scaleLevel7_term;
                            openOrderDetail.ScaleLevel8From = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel8_from);
                            openOrderDetail.ScaleLevel8Benefit = Convert.ToDecimal(orderDetailsLine.promotion.scaleLevel8_benefit);
                            openOrderDetail.ScaleLevel8Term = orderDetailsLine.promotion.scaleLevel8_term;
                        }
                    }
                }
            }
            // ApplyEdit runs once, after every header value and child row has been added.
            openOrderResponse.ApplyEdit();
            return openOrderResponse;
        }

        /// <summary>
        /// Turns the list reply into a CSPS_OpenOrders collection with one header-only order per
        /// entry: order number, retail code, dates, type, type description and notes. A null list
        /// yields an empty collection.
        /// </summary>
        private CSPS_OpenOrders CreateOpenOrdersList(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponseType responseOpenOrders, CSPS_Credential credentials)
        {
            CSPS_Config_OrderTypes cspsConfigurationOrderTypes = CSPS_Config_OrderTypes.GetCSPS_Config_OrderTypes(credentials.CustomerCode);

            CSPS_OpenOrders openOrderList = CSPS_OpenOrders.NewCSPS_OpenOrders();
            if (responseOpenOrders.openOrdersList != null)
            {
                // Counter for substitute customer order numbers. It advances only when a
                // substitute is actually used.
                int iCounter = 1;
                foreach (openOrderListDetailsType orderListDetails in responseOpenOrders.openOrdersList)
                {
                    CSPS_OpenOrder openOrder = openOrderList.AddNew();
                    //---
                    //--- In some cases the customer order code is null, locator need a string so we need to made the workaround
                    //---
                    try
                    {
                        // If assigning the reply's code throws, the order gets the counter text
                        // instead. The first such entry becomes "1" and the second "2", so each
                        // receives a distinct string.
                        openOrder.CustomerOrderNumber = orderListDetails.customerOrderCode;
                    }
                    catch
                    {
                        openOrder.CustomerOrderNumber = iCounter.ToString();
                        iCounter += 1;
                    }
                    
                    openOrder.OrderNumber = orderListDetails.orderNumber;
                    openOrder.RetailCode = orderListDetails.retailCode;
                    openOrder.OrderDateString = orderListDetails.orderDate.ToString();
                    if (orderListDetails.lastSimulationDateSpecified)
                    {
                        openOrder.LastSimulationDateString = orderListDetails.lastSimulationDate.ToString();
                    }
                    openOrder.OrderType = orderListDetails.orderType;
                    // The description lookup is best-effort. A null configuration, or any
                    // exception from FindByCode, leaves OrderTypeDescription unset without
                    // stopping the list.
                    try
                    {
                        if (cspsConfigurationOrderTypes != null)
                        {
                            openOrder.OrderTypeDescription = cspsConfigurationOrderTypes.FindByCode(orderListDetails.orderType).Description;
                        }
                    }
                    catch { }
                    
                    openOrder.Notes = orderListDetails.notes;

                    // ApplyEdit is called on each order as soon as it is filled.
                    openOrder.ApplyEdit();
                }
            }
            return openOrderList;
        }

        /// <summary>
        /// Maps a getBOATInfo reply into a CSPS_BOATInformation: the return code and description,
        /// the summary fields, and one BOAT row per boat line. When boatInformation is missing,
        /// only the return code and description are set.
        /// </summary>
        private object CreateBOATResponse(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponseType getBOATInfoResponse)
        {
            CSPS_BOATInformation boatInformationResponse = new CSPS_BOATInformation();
            CSPS_OpenOrderDetailBOATLines openOrderListBoatLines = boatInformationResponse.BOATLines;
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.boatSummaryType boatSummary = null;

            // The return values are copied before any null checks, so they are present even on an
            // empty reply.
            boatInformationResponse.ReturnCode = getBOATInfoResponse.returnCode.code;
            boatInformationResponse.ReturnDescrpition = getBOATInfoResponse.returnCode.description;
            
            if (getBOATInfoResponse.boatInformation != null)
            {
                if (getBOATInfoResponse.boatInformation.boatSummary != null)
                {
                    boatSummary = getBOATInfoResponse.boatInformation.boatSummary;
                    // The numeric order number is stored as text and reused below as each row's
                    // CustomerOrderNumber.
                    boatInformationResponse.OrderNumber = boatSummary.orderNumber.ToString();
                    boatInformationResponse.OrderLine = boatSummary.orderLine;
                    boatInformationResponse.SubLineNumber = boatSummary.subLineNumber;
                    boatInformationResponse.OrderDate = boatSummary.orderDate;
                    boatInformationResponse.OrderType = boatSummary.orderType;
                    boatInformationResponse.OrderTypeDescription = boatSummary.orderTypeDescription;
                    boatInformationResponse.Part = boatSummary.part;
                    boatInformationResponse.PartDescription = boatSummary.partDescription;
                    boatInformationResponse.BoatQuantity = boatSummary.boatQuantity;
                    boatInformationResponse.BoatMessage = boatSummary.boatMessage;
                }
                // Rows take their part number from the summary, so this loop relies on boatSummary
                // having been set above.
                if (getBOATInfoResponse.boatInformation.boatLines != null)
                {
                    foreach (boatLineType boatLine in getBOATInfoResponse.boatInformation.boatLines)
                    {
                        CSPS_OpenOrderDetailBOATLine openOrderBoatLine = openOrderListBoatLines.AddNew();
                        openOrderBoatLine.CustomerOrderNumber = boatInformationResponse.OrderNumber;
                        openOrderBoatLine.PartNumber = boatSummary.part;
                        openOrderBoatLine.Quantity = boatLine.quantity;
                        openOrderBoatLine.Status = boatLine.status;
                        // Reliability and estimated shipping date are copied only when specified,
                        // as for line BOAT rows in CreateOpenOrderDetails.
                        if (boatLine.reliabilitySpecified)
                        {
                            openOrderBoatLine.Reliability = Convert.ToInt32(boatLine.reliability);
                        }
                        if (boatLine.estimatedShippingDateSpecified)
                        {
                            openOrderBoatLine.EstimatedShippingDate = Convert.ToDateTime(boatLine.estimatedShippingDate);
                        }
                    }
                }
            }
            return boatInformationResponse;
        }
    }
}
