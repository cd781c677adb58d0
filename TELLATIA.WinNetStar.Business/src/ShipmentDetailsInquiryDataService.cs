/*
 * Calls a WCF shipment inquiry service and turns its replies into a CSPS_ShipmentDetails list or a
 * CSPS_TrackingDetail object. Execute normalises its optional filters into fields, builds a
 * ShipmentDetailsInquiryClient for the URL held in the credentials, and attaches an endpoint
 * behaviour and user-name credentials. Inside an OperationContextScope it then sends either a
 * getShipmentDetails or a getTrackingDetails request, chosen by op. Each reply's return code goes
 * through CheckResponseForError, which throws unless it reads OK, and then CreateShipmentDetails
 * or CreateTrackingDetails maps the reply fields, copying optional values only when the reply
 * marks them as specified. A timeout is rethrown as a plain Exception carrying a support message;
 * other failures pass through unchanged.
 */
using System;
using TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry;
using System.ServiceModel;
using WCFMain;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    public class ShipmentDetailsInquiryDataService
    {
        /// <summary>
        /// The member names are also sent as text, because op.ToString() is handed to the endpoint
        /// behaviour, so renaming a member changes that string.
        /// </summary>
        public enum WebServiceOperation { getShipmentDetails, getTrackingDetails };

        /// <summary>
        /// Carrier code and tracking number feed only the tracking request.
        /// </summary>
        private string _carrierCode = string.Empty;
        private string _trackingNumber = string.Empty;
        // The following are not use... Argh!
        private int? _retailCode = null;
        private int? _cspsOrderNumber = null;
        private string _customerOrderCode;
        private int? _orderType = null;
        private DateTime? _orderDateFrom = null;
        private DateTime? _orderDateTo = null;

        /// <summary>
        /// Returns a CSPS_ShipmentDetails for getShipmentDetails, a CSPS_TrackingDetail for
        /// getTrackingDetails, and null for any other op value.
        /// </summary>
        public Object Execute(
            WebServiceOperation op,
            int? retailCode,
            int? cspsOrderNumber,
            string customerOrderCode,
            int? orderType,
            DateTime? orderDateFrom,
            DateTime? orderDateTo,
            string carrierCode,
            string trackingNumber,
            CSPS_Credential credentials)
        {
            // A null retail code becomes 1 and a null order type becomes 0, while a null order
            // number or customer order code leaves that field as it was on this instance.
            if (retailCode != null)
                _retailCode = Convert.ToInt32(retailCode);
            else _retailCode = 1;
            if (cspsOrderNumber != null)
                _cspsOrderNumber = Convert.ToInt32(cspsOrderNumber);
            if (customerOrderCode != null)
                _customerOrderCode = Convert.ToString(customerOrderCode);
            if (orderType != null)
                _orderType = Convert.ToInt32(orderType);
            else _orderType = 0;
            // DateTime.MinValue counts the same as null, so either one clears the date bound.
            if (orderDateFrom != null && orderDateFrom != System.DateTime.MinValue)
                _orderDateFrom = Convert.ToDateTime(orderDateFrom);
            else _orderDateFrom = null;
            if (orderDateTo != null && orderDateTo != System.DateTime.MinValue)
                _orderDateTo = Convert.ToDateTime(orderDateTo);
            else _orderDateTo = null;
            _trackingNumber = trackingNumber;
            _carrierCode = carrierCode;

            Object retMe = null;

            try
            {
                // Set up the endpoint and the webservice object.
                ShipmentDetailsInquiryClient _dataServiceProxy = new ShipmentDetailsInquiryClient("ShipmentDetailsInquiry", credentials.URL_ShipmentDetailsInquiry);

                // Now add the message inspector.
                _dataServiceProxy.Endpoint.Behaviors.Add(new SimpleEndpointBehavior(credentials, op.ToString()));

                _dataServiceProxy.ClientCredentials.UserName.UserName = credentials.UserID;
                _dataServiceProxy.ClientCredentials.UserName.Password = credentials.UserPassword;
                // The scope makes this proxy's channel the current operation context for the
                // service calls inside it.
                using (OperationContextScope scope = new OperationContextScope(_dataServiceProxy.InnerChannel))
                {
                    switch (op)
                    {
                        case WebServiceOperation.getShipmentDetails:
                            getShipmentDetailsType details = new getShipmentDetailsType();
                            details.customerPrefix = credentials.CustomerPrefix;
                            details.customerCode = credentials.CustomerCode;
                            // Filters take priority in order: order number, then customer order
                            // code, then date range. For example, order number 123 sent with both
                            // dates searches by the number alone.
                            if (cspsOrderNumber != null)
                            {
                                details.orderNumber = cspsOrderNumber;
                                details.orderNumberSpecified = true;
                                details.shipmentDateFromSpecified = false;
                                details.shipmentDateToSpecified = false;
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(customerOrderCode))
                                {
                                    details.customerOrderCode = customerOrderCode;
                                    details.shipmentDateFromSpecified = false;
                                    details.shipmentDateToSpecified = false;
                                }
                                else
                                {
                                    // The range is sent only when both dates are present; with
                                    // only one date, no date filter is sent.
                                    if (_orderDateFrom == null || _orderDateTo == null)
                                    {
                                        details.shipmentDateFromSpecified = false;
                                        details.shipmentDateToSpecified = false;
                                    }
                                    else
                                    {
                                        details.shipmentDateFrom = this._orderDateFrom;
                                        details.shipmentDateFromSpecified = true;
                                        details.shipmentDateTo = this._orderDateTo;
                                        details.shipmentDateToSpecified = true;
                                    }
                                }
                            }
                            // The user id and DMS source travel as separate arguments besides the
                            // request body.
                            getShipmentDetailsResponseType responseShipmentDetails = _dataServiceProxy.getShipmentDetails(credentials.UserID, credentials.DMSSource, details);
                            // The proxy is closed before the return code is checked, so it is
                            // already closed when an error description is thrown.
                            _dataServiceProxy.Close();
                            CheckResponseForError(responseShipmentDetails.returnCode.description);
                            retMe = CreateShipmentDetails(responseShipmentDetails);
                            break;
                        case WebServiceOperation.getTrackingDetails:
                            getTrackingDetailsType trackingDetails = new getTrackingDetailsType();
                            trackingDetails.customerPrefix = credentials.CustomerPrefix;
                            trackingDetails.customerCode = credentials.CustomerCode;
                            trackingDetails.trackingNumber = _trackingNumber;
                            trackingDetails.carrierCode = _carrierCode;
                            // The tracking request reads the fields set from the parameters above,
                            // not the parameters directly.
                            getTrackingDetailsResponseType responseTrackingDetails = _dataServiceProxy.getTrackingDetails(credentials.UserID, credentials.DMSSource, trackingDetails);
                            _dataServiceProxy.Close();
                            CheckResponseForError(responseTrackingDetails.returnCode.description);
                            retMe = CreateTrackingDetails(responseTrackingDetails);
                            break;

                        // Any other operation leaves retMe null, which Execute returns.
                        default:
                            break;
                    }
                } // End of using block.
            }
            catch (TimeoutException ex)
            {
                // Only timeouts are wrapped, and the original message follows after a blank line;
                // every other exception propagates as thrown.
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." + Environment.NewLine + Environment.NewLine + ex.Message);
            }

            return retMe;
        }
        #region Private Methods

        /// <summary>
        /// The comparison is exact and case-sensitive, so any description other than "OK" becomes
        /// the message of the thrown exception.
        /// </summary>
        private void CheckResponseForError(string description)
        {
            if (description != "OK")
                throw new Exception(description);
        }
        private CSPS_TrackingDetail CreateTrackingDetails(getTrackingDetailsResponseType responseTrackingDetails)
        {
            // When the reply has no tracking detail, a new empty object is returned rather than
            // null.
            CSPS_TrackingDetail retTrackingDetail = CSPS_TrackingDetail.NewCCSPS_TrackingDetail();
            if (responseTrackingDetails.trackingDetail != null)
            {
                retTrackingDetail.CarrierCode = responseTrackingDetails.trackingDetail.carrierCode;
                retTrackingDetail.CarrierName = responseTrackingDetails.trackingDetail.carrierName;
                retTrackingDetail.Destination = responseTrackingDetails.trackingDetail.destination;
                // Optional dates are copied only when their Specified flag is set, so unset dates
                // keep the new object's defaults.
                if (responseTrackingDetails.trackingDetail.expectedDeliveryDateSpecified)
                    retTrackingDetail.ExpectedDeliveryDate = Convert.ToDateTime(responseTrackingDetails.trackingDetail.expectedDeliveryDate);
                if (responseTrackingDetails.trackingDetail.lastScanDateSpecified)
                    retTrackingDetail.LastScanDate = Convert.ToDateTime(responseTrackingDetails.trackingDetail.lastScanDate);
                retTrackingDetail.LastScanLocation = responseTrackingDetails.trackingDetail.lastScanLocation;
                if (responseTrackingDetails.trackingDetail.shipDateSpecified)
                    retTrackingDetail.ShipDate = Convert.ToDateTime(responseTrackingDetails.trackingDetail.shipDate);
                retTrackingDetail.Status = responseTrackingDetails.trackingDetail.status;
                retTrackingDetail.TrackingNumber = responseTrackingDetails.trackingDetail.trackingNumber;

            }
            return retTrackingDetail;
        }
        private CSPS_ShipmentDetails CreateShipmentDetails(getShipmentDetailsResponseType responseShipmentDetails)
        {
            CSPS_ShipmentDetails retShipmentDetails = CSPS_ShipmentDetails.NewCSPS_ShipmentDetails();
            // When the reply has no shipment list, the returned list is empty.
            if (responseShipmentDetails.shipmentList != null)
            {
                int count = 1;
                foreach (shipmentListDetailsType list in responseShipmentDetails.shipmentList)
                {
                    // AddNew creates a child and appends it to the list before its fields are
                    // filled.
                    CSPS_ShipmentDetail retShipmentDetail = retShipmentDetails.AddNew();
                    retShipmentDetail.Id = count;
                    retShipmentDetail.BinLocation = list.binLocation;
                    retShipmentDetail.CarrierCode = list.carrierCode;
                    retShipmentDetail.CarrierName = list.carrierName;
                    // Each optional numeric, boolean and date value is copied only when its
                    // Specified flag is true; otherwise the child keeps its default.
                    if (list.caseGrossWeightSpecified)
                        retShipmentDetail.CaseGrossWeight = Convert.ToDecimal(list.caseGrossWeight);
                    if(list.caseHeightSpecified)
                        retShipmentDetail.CaseHeight = Convert.ToDecimal(list.caseHeight);
                    if(list.caseLengthSpecified)
                        retShipmentDetail.CaseLength = Convert.ToDecimal(list.caseLength);
                    if(list.caseNetWeightSpecified)
                        retShipmentDetail.CaseNetWeight = Convert.ToDecimal(list.caseNetWeight);
                    retShipmentDetail.CaseNumber = list.caseNumber;
                    if(list.caseVolumeSpecified)
                        retShipmentDetail.CaseVolume = Convert.ToDecimal(list.caseVolume);
                    if(list.caseWidthSpecified)
                        retShipmentDetail.CaseWidth = Convert.ToDecimal(list.caseWidth);
                    retShipmentDetail.Currency = list.currency;
                    retShipmentDetail.CustomerOrderNumber = list.customerOrderCode;
                    retShipmentDetail.DeliveredQty = list.deliveredQty;
                    if (list.deliveryDateSpecified)
                        retShipmentDetail.DeliveryDateString = Convert.ToString(list.deliveryDate);
                    retShipmentDetail.Dfs = list.DFS;
                    retShipmentDetail.DirectIndirect = list.directIndirect;
                    retShipmentDetail.DispatchingNote = list.dispatchingNote;
                    if(list.dispatchingNoteDateSpecified)
                        retShipmentDetail.DispatchingNoteDateString = Convert.ToString(list.dispatchingNoteDate.Value.ToShortDateString());
                    if(list.facingDepotSpecified)
                        retShipmentDetail.FacingDepot = Convert.ToInt32(list.facingDepot);
                    retShipmentDetail.FacingDepotName = list.facingDepotName;
                    if(list.hazardousSpecified)
                        retShipmentDetail.Hazardous = Convert.ToBoolean(list.hazardous);
                    retShipmentDetail.IncoTerms = list.incoterms;
                    if(list.linesOrderedSpecified)
                        retShipmentDetail.LinesOrdered = Convert.ToInt32(list.linesOrdered);
                    retShipmentDetail.LoadNumber = list.loadNumber;
                    retShipmentDetail.NetValue = list.netValue;
                    if(list.orderDateSpecified)
                        retShipmentDetail.OrderDateString = Convert.ToString(list.orderDate.Value.ToShortDateString());
                    retShipmentDetail.OrderedQty = list.orderedQty;
                    retShipmentDetail.OrderLine = list.orderLine;
                    retShipmentDetail.OrderNumber = list.orderNumber;
                    retShipmentDetail.OrderSubLine = list.orderSubLine;
                    retShipmentDetail.OrderType = list.orderType;
                    if(list.packQtySpecified)
                        retShipmentDetail.PackQty = Convert.ToInt32(list.packQty);
                    if (list.packSeparateSpecified)
                        retShipmentDetail.PackSeparate = Convert.ToBoolean(list.packSeparate);
                    retShipmentDetail.Part = list.part;
                    retShipmentDetail.PartDescription = list.partDescription;
                    retShipmentDetail.RetailCode = list.retailCode;
                    if(list.shippingDateSpecified)
                        retShipmentDetail.ShippingDateString = Convert.ToString(list.shippingDate.Value.ToShortDateString());
                    if(list.shippingDepotSpecified)
                        retShipmentDetail.ShippingDepot = Convert.ToInt32(list.shippingDepot);
                    retShipmentDetail.ShippingDepotName = list.shippingDepotName;
                    retShipmentDetail.SubstitutedPart = list.substitutedPart;
                    retShipmentDetail.TrackingNumber = list.trackingNumber;
                    retShipmentDetail.TripNumber = list.tripNumber;
                    // ApplyEdit commits the values set on the child since AddNew.
                    retShipmentDetail.ApplyEdit();
                }
            }
            return retShipmentDetails;
        }
        


        #endregion
    }
}
