/*
 * Queries a remote order status service through a WCF client and turns each reply into CSLA
 * business objects. Execute first stores the optional filters in instance fields, filling defaults
 * where that code supplies them. It then builds a client from the credential object and sends
 * either a header request or a line request, depending on the operation. A reply whose return code
 * description is not "OK" is rejected. Otherwise the reply goes to one of two private mappers,
 * which fill a CSPS_OpenOrders list or the details collection of a fresh CSPS_OpenOrder. The
 * filter fields keep their values between calls on the same instance.
 */
using System;
using Csla;
using TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Declares no constructor of its own. Callers create an instance, call Execute and cast the
    /// returned object according to the operation they asked for.
    /// </summary>
    public class OrderStatusInquiryDataService
    {
        /// <summary>
        /// Execute also passes each member name as a string to the endpoint behavior through
        /// op.ToString(). Renaming a member therefore changes that string: getOrderHeaderDetails
        /// yields "getOrderHeaderDetails".
        /// </summary>
        public enum WebServiceOperation
        {
            /// <summary>
            /// Execute returns a CSPS_OpenOrders list for this operation, built by
            /// CreateOrderHeaderDetailsBO.
            /// </summary>
            getOrderHeaderDetails,
            /// <summary>
            /// Execute returns the CSPS_OpenOrderDetails collection for this operation. The request
            /// always flags its order number as present, so callers are expected to pass
            /// cspsOrderNumber.
            /// </summary>
            getOrderLineDetails
        }

        private int? _retailCode;
        /// <summary>
        /// Set only when a value is passed. Otherwise it keeps what an earlier Execute on this
        /// instance stored, which is null on a new instance. A non-null value turns the header
        /// query into a direct lookup instead of a date-range search.
        /// </summary>
        private int? _cspsOrderNumber;
        /// <summary>
        /// Like the order number, this keeps an earlier call's value when none is passed. A
        /// non-null value also switches the header query to a direct lookup.
        /// </summary>
        private string _customerOrderCode;
        /// <summary>
        /// 0 means retail and campaign orders together, and it causes the order type to be left out
        /// of the header request.
        /// </summary>
        private int? _orderType;

        // Only used by getOrderHeaderDetails
        private DateTime? _orderDateFrom;
        /// <summary>
        /// Both dates are sent only for the date-range search. When either order identifier is
        /// present they are dropped from the request.
        /// </summary>
        private DateTime? _orderDateTo;

        // Instead of Fetch(), we use Execute() as the name for the method that encapsulates what we do.
        // This keeps our character as a read-write DataService, NOT a true Factory object.
        public object Execute(WebServiceOperation op, int? retailCode, int? cspsOrderNumber, string customerOrderCode, int? orderType, DateTime? orderDateFrom, DateTime? orderDateTo, CSPS_Credential credentials)
        {
            // Set any of our optional parameters to the defaults if not provided
            if (retailCode != null)
            {
                _retailCode = Convert.ToInt32(retailCode);
            }
            else
            {
                _retailCode = 1;
            }

            if (cspsOrderNumber != null)
            {
                _cspsOrderNumber = Convert.ToInt32(cspsOrderNumber);
            }

            // Null and empty are treated alike. Passing "" leaves the field untouched, so the
            // header query uses the date range unless an order number is set.
            if (customerOrderCode != null && customerOrderCode != string.Empty)
            {
                _customerOrderCode = Convert.ToString(customerOrderCode);
            }

            // An omitted order type becomes 0, the value the header request treats as no type
            // filter.
            if (orderType != null)
            {
                _orderType = Convert.ToInt32(orderType);
            }
            else
            {
                // 0 = Retail orders AND Campaign orders
                _orderType = 0;
            }

            if (orderDateFrom != null)
            {
                _orderDateFrom = Convert.ToDateTime(orderDateFrom);
            }
            else
            {
                // DateTime.Today has a zero time part. With no dates given, the window runs from
                // midnight 90 days ago to midnight today.
                _orderDateFrom = DateTime.Today.AddDays(-90);
            }

            if (orderDateTo != null)
            {
                _orderDateTo = Convert.ToDateTime(orderDateTo);
            }
            else
            {
                // The default end is midnight today, not the current time.
                _orderDateTo = DateTime.Today;
            }

            // Stays null only if the switch below matches no case. With the two defined members
            // that can happen only when an undefined value is cast to the enum.
            object returnedObject = null;
            try
            {
                // Uses the endpoint configuration name "OrderStatusInquiry" with the address taken
                // from the credential object. The name must match an entry in the application's
                // WCF configuration.
                OrderStatusInquiryClient _inquiryClient = new OrderStatusInquiryClient("OrderStatusInquiry", credentials.URL_OrderStatusInquiry);
                // The behavior gets the credential object and the operation name string. This and
                // the user name and password below must stay before the InnerChannel access,
                // because creating the channel opens the factory, after which WCF rejects changes
                // to behaviors and credentials.
                _inquiryClient.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, op.ToString()));
                _inquiryClient.ClientCredentials.UserName.UserName = credentials.UserID;
                _inquiryClient.ClientCredentials.UserName.Password = credentials.UserPassword;
                // Makes an operation context bound to this client's channel current for the
                // service call. The using disposes it and restores the previous context, even when
                // a call throws.
                using (new System.ServiceModel.OperationContextScope(_inquiryClient.InnerChannel))
                {
                    switch (op)
                    {
                        case WebServiceOperation.getOrderHeaderDetails:
                            // Every header request identifies the customer by prefix and code from
                            // the credential object, whatever filters follow.
                            getOrderHeaderDetailsType getOrderHeaderDetailsReq = new getOrderHeaderDetailsType();
                            getOrderHeaderDetailsReq.customerPrefix = credentials.CustomerPrefix;
                            getOrderHeaderDetailsReq.customerCode = credentials.CustomerCode;
                            getOrderHeaderDetailsReq.retailCodeSpecified = false; // Only applies to Request for Bid applications

                            // For the range search with no type filter, the order type is cleared
                            // here and the branch below leaves it alone. The request then carries
                            // no order type.
                            if (_orderType == 0)
                            {
                                getOrderHeaderDetailsReq.orderType = null;
                                getOrderHeaderDetailsReq.orderTypeSpecified = false;
                            }

                            // With the XmlSerializer convention used by these request types, an
                            // optional value-type element is written only when its matching
                            // Specified flag is true. Setting the value without the flag would
                            // leave it out.
                            if (_cspsOrderNumber != null)
                            {
                                getOrderHeaderDetailsReq.orderNumber = _cspsOrderNumber;
                                getOrderHeaderDetailsReq.orderNumberSpecified = true;
                            }

                            // A string element needs no Specified flag. The code is copied only
                            // when a non-empty one was stored.
                            if (_customerOrderCode != null)
                            {
                                getOrderHeaderDetailsReq.customerOrderCode = _customerOrderCode;
                            }

                            // Are we retrieving the OrderHeaderDetails for all orders within a Date range?
                            // ..or by the Customer's OrderCode or CSPS OrderNumber?
                            if (_customerOrderCode != null || _cspsOrderNumber != null)
                            {
                                // Direct lookups override the type filter. For example,
                                // cspsOrderNumber 12345 with orderType 3 sends no order type at
                                // all.
                                getOrderHeaderDetailsReq.orderType = null;
                                getOrderHeaderDetailsReq.orderTypeSpecified = false;
                            }
                            else if (_orderType != 0)
                            {
                                // Reached only for the date-range search with a non-zero type. For
                                // example, orderType 2 is sent as 2 with its flag set.
                                getOrderHeaderDetailsReq.orderType = _orderType;
                                getOrderHeaderDetailsReq.orderTypeSpecified = true;
                            }

                            // The same test decides the dates. A direct lookup sends neither date,
                            // while the range search always sends both, using the 90-day defaults
                            // when the caller passed none.
                            if (_customerOrderCode != null || _cspsOrderNumber != null)
                            {
                                getOrderHeaderDetailsReq.orderDateFrom = null;
                                getOrderHeaderDetailsReq.orderDateFromSpecified = false;

                                getOrderHeaderDetailsReq.orderDateTo = null;
                                getOrderHeaderDetailsReq.orderDateToSpecified = false;
                            }
                            else
                            {
                                getOrderHeaderDetailsReq.orderDateFrom = _orderDateFrom;
                                getOrderHeaderDetailsReq.orderDateFromSpecified = true;

                                getOrderHeaderDetailsReq.orderDateTo = _orderDateTo;
                                getOrderHeaderDetailsReq.orderDateToSpecified = true;
                            }

                            // Besides the request, the service call takes the user id and the DMS
                            // source from the credential object as separate arguments.
                            getOrderHeaderDetailsResponseType getOrderHeaderDetailsResp = _inquiryClient.getOrderHeaderDetails(credentials.UserID, credentials.DMSSource, getOrderHeaderDetailsReq);
                            // Closes the client once the reply is in hand, so the channel is
                            // already closed when a non-OK reply is turned into an exception
                            // below.
                            _inquiryClient.Close();

                            // A failing description throws before any business object is built.
                            // The general catch then rethrows that exception to the caller
                            // unchanged in type and message.
                            CheckResponseForError(getOrderHeaderDetailsResp.returnCode.description);

                            // The credential object is passed on so the mapper can load the order
                            // type configuration for this customer code.
                            returnedObject = CreateOrderHeaderDetailsBO(getOrderHeaderDetailsResp, credentials);
                            break;

                        case WebServiceOperation.getOrderLineDetails:
                            getOrderLineDetailsType getOrderLineDetailsReq = new getOrderLineDetailsType();
                            // The line request identifies the customer the same way as the header
                            // request, but takes no date or type filters.
                            getOrderLineDetailsReq.customerPrefix = credentials.CustomerPrefix;
                            getOrderLineDetailsReq.customerCode = credentials.CustomerCode;
                            getOrderLineDetailsReq.orderNumber = _cspsOrderNumber;
                            getOrderLineDetailsReq.orderNumberSpecified = true;

                            getOrderLineDetailsResponseType getOrderLineDetailsResp = _inquiryClient.getOrderLineDetails(credentials.UserID, credentials.DMSSource, getOrderLineDetailsReq);
                            // Closed before the return code check, as in the header case.
                            _inquiryClient.Close();

                            CheckResponseForError(getOrderLineDetailsResp.returnCode.description);

                            // Only the details collection is returned, not the order object that
                            // holds it.
                            returnedObject = CreateOrderLineDetailsBO(getOrderLineDetailsResp);
                            break;
                    }
                }
            }
            catch (TimeoutException te)
            {
                // Only timeouts get a friendlier message, with the original text appended after
                // two line breaks. This new exception is not caught by the catch clause that
                // follows, since sibling catch clauses do not handle each other's throws.
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." + System.Environment.NewLine + System.Environment.NewLine + te.Message);
            }
            catch (Exception e)
            {
                // Re-throw:
                throw e;
            }

            // The caller must cast the result: CSPS_OpenOrders for header details,
            // CSPS_OpenOrderDetails for line details.
            return returnedObject;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "ok" or "OK " also throw. The description
        /// itself becomes the exception message.
        /// </summary>
        private void CheckResponseForError(string description)
        {
            if (description != "OK")
            {
                throw new Exception(description);
            }
        }

        #region Create [Child] Objects

        /// <summary>
        /// Builds one CSPS_OpenOrder per returned order. Each order is filled from its header
        /// section, its optional BDA, OTS and pricing blocks, and its summary section.
        /// </summary>
        private object CreateOrderHeaderDetailsBO(getOrderHeaderDetailsResponseType responseHeaderDetails, CSPS_Credential credentials)
        {
            // Loaded once per reply and used to turn each numeric order type into its description.
            CSPS_Config_OrderTypes OrderTypes = CSPS_Config_OrderTypes.GetCSPS_Config_OrderTypes(credentials.CustomerCode);
            // If the reply has no order list, this empty list is returned. Callers cannot tell "no
            // list" apart from "no orders".
            CSPS_OpenOrders cspsOpenOrders = CSPS_OpenOrders.NewCSPS_OpenOrders();
            if (responseHeaderDetails.orderHeaderDetailList != null)
            {
                // For EACH OPEN ORDER (aka RBA) [HAS COUNT]
                foreach (getOrderHeaderDetailsResponseTypeOrder orderHeaderDetail in responseHeaderDetails.orderHeaderDetailList)
                {
                    // AddNew creates the child and appends it to the list. The matching ApplyEdit
                    // comes after every property is set.
                    CSPS_OpenOrder _cspsOpenOrder = cspsOpenOrders.AddNew();

                    _cspsOpenOrder.CustomerOrderNumber = orderHeaderDetail.headerSection.customerOrderCode;
                    // Convert.ToInt32 yields 0 for a null value, so an absent number shows up as 0
                    // rather than failing.
                    _cspsOpenOrder.OrderNumber = Convert.ToInt32(orderHeaderDetail.headerSection.orderNumber);
                    _cspsOpenOrder.RetailCode = Convert.ToInt32(orderHeaderDetail.headerSection.retailCode);

                    _cspsOpenOrder.OrderType = Convert.ToInt32(orderHeaderDetail.headerSection.orderType);
                    // The type code stored on the line above is the key into the configuration
                    // loaded at the start of this method.
                    _cspsOpenOrder.OrderTypeDescription = OrderTypes.FindByCode(_cspsOpenOrder.OrderType).Description;

                    // The order date is kept only as its string form.
                    _cspsOpenOrder.OrderDateString = orderHeaderDetail.headerSection.orderDate.ToString();

                    // Guarding on the Specified flag leaves the property at its own default when
                    // the element was absent, instead of writing false.
                    if (orderHeaderDetail.headerSection.backOrderNotAllowedSpecified)
                    {
                        _cspsOpenOrder.BackOrderNotAllowed = Convert.ToBoolean(orderHeaderDetail.headerSection.backOrderNotAllowed);
                    }

                    if (orderHeaderDetail.headerSection.customerPickupSpecified)
                    {
                        _cspsOpenOrder.CustomerPickup = Convert.ToBoolean(orderHeaderDetail.headerSection.customerPickup);
                    }

                    _cspsOpenOrder.Notes = orderHeaderDetail.headerSection.notes;
                    _cspsOpenOrder.CaseText = orderHeaderDetail.headerSection.caseText;
                    _cspsOpenOrder.InvoiceText = orderHeaderDetail.headerSection.invoiceText;

                    if (orderHeaderDetail.headerSection.numberOfLinesSpecified)
                    {
                        _cspsOpenOrder.NumberOfLines = Convert.ToInt32(orderHeaderDetail.headerSection.numberOfLines);
                    }

                    _cspsOpenOrder.Currency = orderHeaderDetail.headerSection.currency;

                    // BDA fields are copied only when the block is present. Otherwise those
                    // properties keep their defaults.
                    if (orderHeaderDetail.headerSection.BDA_details != null)
                    {
                        _cspsOpenOrder.BDAAssistReportNumber = orderHeaderDetail.headerSection.BDA_details.assistReportNumber;
                        _cspsOpenOrder.BDACountry = orderHeaderDetail.headerSection.BDA_details.country;
                        _cspsOpenOrder.BDACustomerName = orderHeaderDetail.headerSection.BDA_details.customerName;
                        _cspsOpenOrder.BDADateCustomerRequestString = orderHeaderDetail.headerSection.BDA_details.dateCustomerRequest.ToString();
                        _cspsOpenOrder.BDADealerContactName = orderHeaderDetail.headerSection.BDA_details.dealerContactName;
                        _cspsOpenOrder.BDADealerContactPhone = orderHeaderDetail.headerSection.BDA_details.dealerContactPhone;
                        // Convert.ToDateTime gives DateTime.MinValue for a null value, so a
                        // missing time becomes that minimum date rather than an error.
                        _cspsOpenOrder.BDADealerExtraHourAvailability = Convert.ToDateTime(orderHeaderDetail.headerSection.BDA_details.dealerExtraHourAvailability);
                        _cspsOpenOrder.BDAEmail = orderHeaderDetail.headerSection.BDA_details.email;
                        _cspsOpenOrder.BDAHourCustomerRequest = Convert.ToDateTime(orderHeaderDetail.headerSection.BDA_details.hourCustomerRequest);
                        _cspsOpenOrder.BDALocationBreakdown = orderHeaderDetail.headerSection.BDA_details.locationBreakdown;
                        _cspsOpenOrder.BDAMachineBreakdownDescription = orderHeaderDetail.headerSection.BDA_details.machineBreakdownDescription;
                        _cspsOpenOrder.BDAMachineSubsystem = orderHeaderDetail.headerSection.BDA_details.machineSubSystem;
                        _cspsOpenOrder.BDAModel = orderHeaderDetail.headerSection.BDA_details.model;
                        _cspsOpenOrder.BDAPhoneNumber = orderHeaderDetail.headerSection.BDA_details.phoneNumber;
                        // A missing previous part order number becomes 0 through Convert.ToInt32.
                        _cspsOpenOrder.BDAPreviousPartOrderNumber = Convert.ToInt32(orderHeaderDetail.headerSection.BDA_details.previousPartOrderNumber);
                        _cspsOpenOrder.BDASerialNumber = orderHeaderDetail.headerSection.BDA_details.serialNumber;
                        _cspsOpenOrder.BDATimeZoneCustomerRequest = orderHeaderDetail.headerSection.BDA_details.timezoneCustomerRequest;
                        _cspsOpenOrder.BDAWarrantyEndDateString = orderHeaderDetail.headerSection.BDA_details.warrantyEndDate.ToString();
                        _cspsOpenOrder.BDAWarrantyStartDateString = orderHeaderDetail.headerSection.BDA_details.warrantyStartDate.ToString();
                    }

                    // Ship-to fields are copied only when the block is present.
                    if (orderHeaderDetail.headerSection.OTS_details != null)
                    {
                        _cspsOpenOrder.OTSCity = orderHeaderDetail.headerSection.OTS_details.city;
                        _cspsOpenOrder.OTSCountry = orderHeaderDetail.headerSection.OTS_details.country;
                        _cspsOpenOrder.OTSShipToAddress1 = orderHeaderDetail.headerSection.OTS_details.shipToAddress1;
                        _cspsOpenOrder.OTSShipToAddress2 = orderHeaderDetail.headerSection.OTS_details.shipToAddress2;
                        _cspsOpenOrder.OTSShipToName = orderHeaderDetail.headerSection.OTS_details.shipToName;
                        _cspsOpenOrder.OTSShipToName2 = orderHeaderDetail.headerSection.OTS_details.shipToName2;
                        _cspsOpenOrder.OTSState = orderHeaderDetail.headerSection.OTS_details.state;
                        _cspsOpenOrder.OTSZipCode = orderHeaderDetail.headerSection.OTS_details.zipCode;
                    }

                    // List and net prices are copied as given. Every later pricing read repeats
                    // the null check on orderPricing.
                    if (orderHeaderDetail.headerSection.orderPricing != null)
                    {
                        _cspsOpenOrder.ListPrice = orderHeaderDetail.headerSection.orderPricing.listPrice;
                        _cspsOpenOrder.NetPrice = orderHeaderDetail.headerSection.orderPricing.net_price;
                    }

                    if (orderHeaderDetail.headerSection.orderPricing != null && orderHeaderDetail.headerSection.orderPricing.expensesList != null)
                    {
                        // For EACH EXPENSE
                        foreach (orderPricingTypeExpenseComponent expense in orderHeaderDetail.headerSection.orderPricing.expensesList)
                        {
                        }
                    }

                    // Each total is copied only when its Specified flag says it was sent.
                    if (orderHeaderDetail.headerSection.orderPricing != null && orderHeaderDetail.headerSection.orderPricing.total_price_before_taxesSpecified)
                    {
                        _cspsOpenOrder.TotalPriceBeforeTaxes = Convert.ToDecimal(orderHeaderDetail.headerSection.orderPricing.total_price_before_taxes);
                    }

                    if (orderHeaderDetail.headerSection.orderPricing != null && orderHeaderDetail.headerSection.orderPricing.total_price_after_taxesSpecified)
                    {
                        _cspsOpenOrder.TotalPriceAfterTaxes = Convert.ToDecimal(orderHeaderDetail.headerSection.orderPricing.total_price_after_taxes);
                    }

                    if (orderHeaderDetail.headerSection.orderPricing != null && orderHeaderDetail.headerSection.orderPricing.taxesList != null)
                    {
                        // For EACH TAX
                        foreach (orderPricingTypeTax tax in orderHeaderDetail.headerSection.orderPricing.taxesList)
                        {
                        }
                    }

                    if (orderHeaderDetail.headerSection.serviceLevelsList != null)
                    {
                        // For EACH SERVICE LEVEL
                        foreach (serviceLevelsListTypeServiceLevel serviceLevel in orderHeaderDetail.headerSection.serviceLevelsList)
                        {
                        }
                    }

                    // Each summary count and amount is copied only when flagged as present. An
                    // absent figure keeps the property default instead of a converted 0.
                    if (orderHeaderDetail.summarySection != null)
                    {
                        if (orderHeaderDetail.summarySection.total_lines_numberSpecified)
                        {
                            _cspsOpenOrder.SummaryTotalLinesNumber = Convert.ToInt32(orderHeaderDetail.summarySection.total_lines_number);
                        }

                        if (orderHeaderDetail.summarySection.total_lines_amountSpecified)
                        {
                            _cspsOpenOrder.SummaryTotalLinesAmount = Convert.ToDecimal(orderHeaderDetail.summarySection.total_lines_amount);
                        }

                        if (orderHeaderDetail.summarySection.accepted_numberSpecified)
                        {
                            _cspsOpenOrder.SummaryAcceptedNumber = Convert.ToInt32(orderHeaderDetail.summarySection.accepted_number);
                        }

                        if (orderHeaderDetail.summarySection.accepted_amountSpecified)
                        {
                            _cspsOpenOrder.SummaryAcceptedAmount = Convert.ToDecimal(orderHeaderDetail.summarySection.accepted_amount);
                        }

                        if (orderHeaderDetail.summarySection.cancelled_numberSpecified)
                        {
                            _cspsOpenOrder.SummaryCancelledNumber = Convert.ToInt32(orderHeaderDetail.summarySection.cancelled_number);
                        }

                        if (orderHeaderDetail.summarySection.cancelled_amountSpecified)
                        {
                            _cspsOpenOrder.SummaryCancelledAmount = Convert.ToDecimal(orderHeaderDetail.summarySection.cancelled_amount);
                        }
                    }

                    // Commits the edit on this child. It must follow every assignment above,
                    // including the optional ones.
                    _cspsOpenOrder.ApplyEdit();
                }
            }

            return cspsOpenOrders;
        }

        /// <summary>
        /// Uses a new CSPS_OpenOrder only as a holder whose Details collection is filled and
        /// returned. Each detail line carries its own BOAT lines and line messages.
        /// </summary>
        private object CreateOrderLineDetailsBO(getOrderLineDetailsResponseType responseLineDetails)
        {
            // Line status descriptions are loaded once per reply and are not tied to a customer
            // code.
            CSPS_Config_OrderLineStatuses orderLineStatuses = CSPS_Config_OrderLineStatuses.GetCSPS_Config_OrderLineStatuses();
            CSPS_OpenOrder cspsOpenOrder = CSPS_OpenOrder.NewCSPS_OpenOrder();
            // A null line list leaves the holder's details empty, and that empty collection is
            // returned.
            if (responseLineDetails.orderLineDetailList != null)
            {
                CSPS_OpenOrderDetails cspsOpenOrderDetails = cspsOpenOrder.Details;

                //new OLD for EACH ORDER LINE [HAS COUNT]
                foreach (orderDetailLineType orderLineDetail in responseLineDetails.orderLineDetailList)
                {
                    // AddNew appends a new detail to the holder's collection, and ApplyEdit at the
                    // end of the loop commits it.
                    CSPS_OpenOrderDetail _cspsOpenOrderDetail = cspsOpenOrderDetails.AddNew();
                    _cspsOpenOrderDetail.OrderNumber = orderLineDetail.orderNumber;
                    _cspsOpenOrderDetail.OrderLine = orderLineDetail.orderLine;
                    _cspsOpenOrderDetail.SubLineNumber = orderLineDetail.subLineNumber;
                    _cspsOpenOrderDetail.CustomerOrderNumber = orderLineDetail.customerOrderCode;
                    _cspsOpenOrderDetail.PartNumber = orderLineDetail.part;
                    _cspsOpenOrderDetail.PartDescription = orderLineDetail.partDescription;
                    _cspsOpenOrderDetail.Quantity = orderLineDetail.quantity;
                    // Requested quantity is copied only when flagged. Quantity above is copied as
                    // is.
                    if (orderLineDetail.requestedQtySpecified)
                    {
                        _cspsOpenOrderDetail.RequestedQuantity = Convert.ToInt32(orderLineDetail.requestedQty);
                    }
                    _cspsOpenOrderDetail.LineComment = orderLineDetail.lineComment;
                    _cspsOpenOrderDetail.BinLocation = orderLineDetail.binLocation;
                    _cspsOpenOrderDetail.DFS = orderLineDetail.DFS;
                    _cspsOpenOrderDetail.CaseNumber = orderLineDetail.caseNumber;
                    _cspsOpenOrderDetail.InvoiceNumber = orderLineDetail.invoiceNumber;
                    // A null invoice date becomes DateTime.MinValue through Convert.ToDateTime.
                    _cspsOpenOrderDetail.InvoiceDate = Convert.ToDateTime(orderLineDetail.invoiceDate);

                    // Promotion fields, including its single scale level mapped into the Level1
                    // properties, are filled only when a promotion is present.
                    if (orderLineDetail.promotion != null)
                    {
                        _cspsOpenOrderDetail.PromotionCode = orderLineDetail.promotion.promotionCode;
                        _cspsOpenOrderDetail.PromotionName = orderLineDetail.promotion.promotionName;
                        _cspsOpenOrderDetail.PromotionType = orderLineDetail.promotion.promotionType;
                        _cspsOpenOrderDetail.PromotionGroupName = orderLineDetail.promotion.promotionGroupName;
                        _cspsOpenOrderDetail.ScaleType = orderLineDetail.promotion.scaleType;
                        _cspsOpenOrderDetail.ScaleLevel1From = orderLineDetail.promotion.scaleLevel_from;
                        _cspsOpenOrderDetail.ScaleLevel1Benefit = orderLineDetail.promotion.scaleLevel_benefit;
                        _cspsOpenOrderDetail.ScaleLevel1Term = orderLineDetail.promotion.scaleLevel_term;
                    }

                    if (orderLineDetail.boatReport != null)
                    {
                        // BOAT lines belong to this detail line and go into its own child
                        // collection.
                        CSPS_OpenOrderDetailBOATLines _cspsOpenOrderDetailBOATLines = _cspsOpenOrderDetail.BOATLines;

                        // For EACH bOAT LINE
                        foreach (boatReportTypeBoatLine boatLine in orderLineDetail.boatReport)
                        {
                            CSPS_OpenOrderDetailBOATLine _cspsOpenOrderDetailBOATLine = _cspsOpenOrderDetailBOATLines.AddNew();
                            // The customer order number comes from the holder order, not from the
                            // reply line. The part comes from the parent line, and quantity and
                            // status come from each BOAT line.
                            _cspsOpenOrderDetailBOATLine.CustomerOrderNumber = cspsOpenOrder.CustomerOrderNumber;
                            _cspsOpenOrderDetailBOATLine.PartNumber = orderLineDetail.part;
                            _cspsOpenOrderDetailBOATLine.Quantity = boatLine.quantity;
                            _cspsOpenOrderDetailBOATLine.Status = boatLine.status;

                            if (boatLine.reliabilitySpecified)
                            {
                                _cspsOpenOrderDetailBOATLine.Reliability = Convert.ToInt32(boatLine.reliability);
                            }

                            // The estimated shipping date is copied only when flagged. Unflagged
                            // lines keep the property default.
                            if (boatLine.estimatedShippingDateSpecified)
                            {
                                _cspsOpenOrderDetailBOATLine.EstimatedShippingDate = Convert.ToDateTime(boatLine.estimatedShippingDate);
                            }
                        }
                    }

                    // Warnings and errors share this one collection, so warnings always come
                    // before errors for a given line.
                    CSPS_LineMessages _cspsLineMessages = _cspsOpenOrderDetail.LineMessages;

                    if (orderLineDetail.lineWarningMessageList != null)
                    {
                        // For EACH LINE WARNING MESSAGE
                        foreach (lineWarningMessageListTypeLineWarningMessage lineWarningMessage in orderLineDetail.lineWarningMessageList)
                        {
                            CSPS_LineMessage _cspsLineMessage = _cspsLineMessages.AddNew();
                            _cspsLineMessage.CustomerOrderNumber = orderLineDetail.customerOrderCode;
                            _cspsLineMessage.PartNumber = orderLineDetail.part;
                            // The type string is the only thing that tells a warning from an error
                            // once both sit in the same collection.
                            _cspsLineMessage.LineMessageType = "Warning";
                            _cspsLineMessage.LineMessageCode = lineWarningMessage.lineWMessageCode;
                            _cspsLineMessage.LineMessageText = lineWarningMessage.lineWMessageText;
                        }
                    }

                    if (orderLineDetail.lineErrorMessageList != null)
                    {
                        // For EACH LINE ERROR MESSAGE
                        foreach (lineErrorMessageListTypeLineErrorMessage lineErrorMessage in orderLineDetail.lineErrorMessageList)
                        {
                            CSPS_LineMessage _cspsLineMessage = _cspsLineMessages.AddNew();
                            _cspsLineMessage.CustomerOrderNumber = orderLineDetail.customerOrderCode;
                            _cspsLineMessage.PartNumber = orderLineDetail.part;
                            // Code and text come from the error-specific fields, while the
                            // customer order number and part come from the parent line.
                            _cspsLineMessage.LineMessageType = "Error";
                            _cspsLineMessage.LineMessageCode = lineErrorMessage.lineEMessageCode;
                            _cspsLineMessage.LineMessageText = lineErrorMessage.lineEMessageText;
                        }
                    }

                    if (orderLineDetail.pkgWeightSpecified)
                    {
                        // Package weight is converted only when the reply says it was sent.
                        _cspsOpenOrderDetail.PkgWeight = Convert.ToDecimal(orderLineDetail.pkgWeight);
                    }

                    _cspsOpenOrderDetail.SubLineStatus = orderLineDetail.subLineStatus;
                    // The raw status code is stored either way. An unknown code leaves the
                    // description unset instead of failing.
                    CSPS_Config_OrderLineStatus _cspsOrderLineStatus = orderLineStatuses.FindByCode(orderLineDetail.subLineStatus);
                    if (_cspsOrderLineStatus != null)
                    {
                        _cspsOpenOrderDetail.SubLineStatusDescription = _cspsOrderLineStatus.Description;
                    }

                    // The expected shipping date is kept only as its string form.
                    _cspsOpenOrderDetail.ExpectedShippingDateString = orderLineDetail.expectedShippingDate.ToString();

                    if (orderLineDetail.allocationDateSpecified)
                    {
                        // The allocation date and shipping depot below are copied only when
                        // flagged. The depot name is copied regardless.
                        _cspsOpenOrderDetail.AllocationDate = Convert.ToDateTime(orderLineDetail.allocationDate);
                    }

                    if (orderLineDetail.shippingDepotSpecified)
                    {
                        _cspsOpenOrderDetail.ShippingDepot = Convert.ToInt32(orderLineDetail.shippingDepot);
                    }

                    _cspsOpenOrderDetail.ShippingDepotName = orderLineDetail.shippingDepotName;

                    // Line pricing is mapped only when present. Each Convert.ToDecimal turns a
                    // null amount, order or percentage into 0.
                    if (orderLineDetail.linePricing != null)
                    {
                        _cspsOpenOrderDetail.ListPrice = orderLineDetail.linePricing.listPrice;
                        _cspsOpenOrderDetail.BasicDiscountCode = orderLineDetail.linePricing.basicDiscount_code;
                        _cspsOpenOrderDetail.BasicDiscountPerc = orderLineDetail.linePricing.basicDiscount_perc;
                        _cspsOpenOrderDetail.BasicDiscountOrder = orderLineDetail.linePricing.basicDiscount_order;
                        _cspsOpenOrderDetail.BasicDiscountAmount = orderLineDetail.linePricing.basicDiscount_amount;
                        _cspsOpenOrderDetail.NetPrice = orderLineDetail.linePricing.net_price;
                        _cspsOpenOrderDetail.PRDAmount = Convert.ToDecimal(orderLineDetail.linePricing.PRD_amount);
                        _cspsOpenOrderDetail.PRDOrder = Convert.ToDecimal(orderLineDetail.linePricing.PRD_order);
                        _cspsOpenOrderDetail.PRDPerc = Convert.ToDecimal(orderLineDetail.linePricing.PRD_perc);
                        _cspsOpenOrderDetail.PromoDiscountAmount = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_amount);
                        _cspsOpenOrderDetail.PromoDiscountListAmount = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_list_amount);
                        _cspsOpenOrderDetail.PromoDiscountListOrder = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_list_order);
                        _cspsOpenOrderDetail.PromoDiscountListPerc = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_list_perc);
                        _cspsOpenOrderDetail.PromoDiscountNetAmount = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_net_amount);
                        _cspsOpenOrderDetail.PromoDiscountNetOrder = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_net_order);
                        _cspsOpenOrderDetail.PromoDiscountNetPerc = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_net_perc);
                        _cspsOpenOrderDetail.PromoDiscountOrder =  Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_order);
                        _cspsOpenOrderDetail.PromoDiscountPerc = Convert.ToDecimal(orderLineDetail.linePricing.promo_discount_perc);
                        _cspsOpenOrderDetail.PromoPriceAmount = Convert.ToDecimal(orderLineDetail.linePricing.promo_price_amount);
                        _cspsOpenOrderDetail.PromoPriceListAmount = Convert.ToDecimal(orderLineDetail.linePricing.promo_price_list_amount);
                        _cspsOpenOrderDetail.PromoPriceListOrder = Convert.ToDecimal(orderLineDetail.linePricing.promo_price_list_order);
                        _cspsOpenOrderDetail.PromoPriceNetAmount = Convert.ToDecimal(orderLineDetail.linePricing.promo_price_net_amount);
                        _cspsOpenOrderDetail.PromoPriceNetOrder = Convert.ToDecimal(orderLineDetail.linePricing.promo_price_net_order);
                        _cspsOpenOrderDetail.PromoPriceOrder = Convert.ToDecimal(orderLineDetail.linePricing.promo_price_order);
                    }

                    _cspsOpenOrderDetail.CarrierCode = orderLineDetail.carrierCode;

                    // Commits this detail after its nested BOAT lines and messages have been
                    // added.
                    _cspsOpenOrderDetail.ApplyEdit();
                }
            }

            // Returns the filled collection. The holder order is not kept.
            return cspsOpenOrder.Details;
        }

        #endregion
    }
}
