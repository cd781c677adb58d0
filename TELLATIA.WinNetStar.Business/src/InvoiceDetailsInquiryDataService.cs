/*
 * Queries a remote invoice inquiry web service for either a list of invoices or the lines of one
 * invoice, and converts the reply into business collections. Execute first copies the supplied
 * filters into instance fields. It then builds a client for the inquiry URL with the custom
 * behavior named after the chosen operation and sends the matching request. After closing the
 * client and checking the return code, it maps the response through CreateInvoiceList or
 * CreateInvoiceLines. A field is overwritten only when its argument is non-null or non-empty, so
 * an instance reused across calls keeps earlier filters that a later call leaves out.
 */
using System;
using TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry;

namespace TELLATIA.WinNetStar.Business
{
    public class InvoiceDetailsInquiryDataService
    {
        /// <summary>
        /// Filter state shared between Execute's argument handling and its request building, where
        /// null or empty means "not supplied".
        /// </summary>
        private DateTime? _DateFrom;
        private DateTime? _DateTo;
        private string _InvoiceNumberFrom = string.Empty;
        private string _InvoiceNumberTo = string.Empty;
        private string _DocumentType = string.Empty;

        /// <summary>
        /// Each member name is also passed to SimpleEndpointBehavior through op.ToString(), so
        /// renaming a member changes the operation name the behavior receives.
        /// </summary>
        public enum WebServiceOperation
        {
            getInvoiceList,
            getInvoiceLines
        }

        /// <summary>
        /// For getInvoiceList the dates, number range and document type act as optional filters.
        /// For getInvoiceLines, InvoiceNumberFrom carries the invoice number and InvoiceNumberTo
        /// carries the invoice year. An op value outside the two members matches no case, so null
        /// is returned after the client has been created.
        /// </summary>
        public object Execute(WebServiceOperation op, DateTime? DateFrom, DateTime? DateTo, string InvoiceNumberFrom, string InvoiceNumberTo, string documentType, string[] InvoiceNumbers, string[] InvoiceYears, CSPS_Credential credentials)
        {
            //Build out object that we will use for the service request

            if (DateFrom != null)

                _DateFrom = Convert.ToDateTime(DateFrom);

            if (DateTo != null)

                _DateTo = Convert.ToDateTime(DateTo);

            if (!string.IsNullOrEmpty(InvoiceNumberFrom))

                _InvoiceNumberFrom = InvoiceNumberFrom;

            if (!string.IsNullOrEmpty(InvoiceNumberTo))

                _InvoiceNumberTo = InvoiceNumberTo;

            if (!string.IsNullOrEmpty(documentType))

                _DocumentType = documentType;

            object retVal = null;

            try
            {
                // Initialize our Invoice Inquiry Proxy
                InvoiceDetailsInquiryClient client = new InvoiceDetailsInquiryClient("InvoiceDetailsInquiry", credentials.URL_InvoiceInquiry);

                //Attach our custom header for custom authentication
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, op.ToString()));

                //Attach our Basic Authentication XML Header
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                // The request is built and sent inside this scope, so both run under the operation
                // context of the client's channel.
                using (new System.ServiceModel.OperationContextScope(client.InnerChannel))
                {
                    switch (op)
                    {
                        case WebServiceOperation.getInvoiceList:

                            getInvoiceListType requestInvoiceList = new getInvoiceListType();

                            requestInvoiceList.customerPrefix = credentials.CustomerPrefix;
                            requestInvoiceList.customerCode = credentials.CustomerCode;

                            // Date filtering depends only on DateFrom. When DateFrom is set, both
                            // dates are flagged as specified and DateTo goes along as given, even
                            // if it is null. When DateFrom is absent, neither date is sent even if
                            // DateTo was supplied.
                            if (_DateFrom != null)
                            {
                                requestInvoiceList.invoiceDateFrom = _DateFrom;
                                requestInvoiceList.invoiceDateFromSpecified = true;
                                requestInvoiceList.invoiceDateTo = _DateTo;
                                requestInvoiceList.invoiceDateToSpecified = true;
                            }
                            else
                            {
                                requestInvoiceList.invoiceDateFromSpecified = false;
                                requestInvoiceList.invoiceDateToSpecified = false;
                            }

                            // The number range likewise depends on InvoiceNumberFrom: a To value
                            // given alone is not sent, and when From is set, To is sent even if it
                            // is still empty.
                            if (!string.IsNullOrEmpty(_InvoiceNumberFrom))
                            {
                                requestInvoiceList.invoiceNumberFrom = _InvoiceNumberFrom;
                                requestInvoiceList.invoiceNumberTo = _InvoiceNumberTo;
                            }

                            // Left at the request's default when no document type has been
                            // supplied.
                            if (!string.IsNullOrEmpty(_DocumentType))
                            {
                                requestInvoiceList.documentType = _DocumentType;
                            }

                            getInvoiceListResponseType responseInvoiceList = client.getInvoiceList(credentials.UserID, credentials.DMSSource, requestInvoiceList);

                            // As in the document calls, the client is closed before the return
                            // code is examined.
                            client.Close();

                            CheckResponseForError(responseInvoiceList.returnCode.description);

                            retVal = CreateInvoiceList(responseInvoiceList);
                            break;

                        case WebServiceOperation.getInvoiceLines:

                            getInvoiceLinesType InvoiceLines = new getInvoiceLinesType();

                            InvoiceLines.customerPrefix = credentials.CustomerPrefix;
                            InvoiceLines.customerCode = credentials.CustomerCode;
                            // This operation reuses the range fields: From becomes the invoice
                            // number and To becomes the invoice year, so a caller asking for lines
                            // must pass the year in InvoiceNumberTo.
                            InvoiceLines.invoiceNumber = _InvoiceNumberFrom;
                            InvoiceLines.invoiceYear = _InvoiceNumberTo;

                            getInvoiceLinesResponseType responseInvoiceLines = client.getInvoiceLines(credentials.UserID, credentials.DMSSource, InvoiceLines);
                            client.Close();

                            CheckResponseForError(responseInvoiceLines.returnCode.description);

                            retVal = CreateInvoiceLines(responseInvoiceLines);

                            break;
                    }
                }
            }
            catch (System.TimeoutException ex)
            {
                throw new Exception("Query timeout exceeded.  Please try again.  " +
                    "If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." +
                    Environment.NewLine + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retVal;
        }

        #region Private Helpers

        /// <summary>
        /// Strict, case-sensitive comparison with no lenient variant, so any description other than
        /// exactly "OK" throws with that description as the message.
        /// </summary>
        private void CheckResponseForError(string description)
        {
            if (description != "OK")
                throw new Exception(description);
        }
        #endregion

        #region Create Business Data

        /// <summary>
        /// A null invoiceNumberList yields an empty list rather than null. Ids follow response
        /// order starting at 1, so three invoices get Ids 1, 2 and 3, and ApplyEdit is called on
        /// each detail once its fields are set.
        /// </summary>
        private CSPS_InvoiceList CreateInvoiceList(getInvoiceListResponseType responseInvoiceList)
        {
            //Create our object
            CSPS_InvoiceList invoiceList = CSPS_InvoiceList.NewCSPS_InvoiceList();

            //Add row items
            int _id = 1;

            if (responseInvoiceList.invoiceNumberList != null)

                foreach (getInvoiceListResponseTypeInvoice invoice in responseInvoiceList.invoiceNumberList)
                {
                    CSPS_InvoiceListDetail details = invoiceList.AddNew();

                    details.Id = _id;
                    details.InvoiceNumber = invoice.invoiceNumber;
                    details.InvoiceYear = invoice.invoiceYear;
                    _id += 1;

                    details.ApplyEdit();
                }

            return invoiceList;
        }

        /// <summary>
        /// Copies each returned line into a new CSPS_InvoiceLine with an Id that starts at 1 and
        /// follows response order. A null invoiceLineList yields an empty collection.
        /// </summary>
        private CSPS_InvoiceLines CreateInvoiceLines(getInvoiceLinesResponseType responseInvoiceLines)
        {
            CSPS_InvoiceLines invoiceLines = CSPS_InvoiceLines.NewCSPS_InvoiceLines();

            if (responseInvoiceLines.invoiceLineList != null)
            {
                //Add row items
                int _id = 1;

                foreach (invoiceLineType invoicelineItem in responseInvoiceLines.invoiceLineList)
                {
                    CSPS_InvoiceLine invoiceLineItem = invoiceLines.AddNew();

                    invoiceLineItem.Id = _id;
                    invoiceLineItem.BillTo = invoicelineItem.billTo;
                    invoiceLineItem.Carrier = invoicelineItem.carrier;
                    invoiceLineItem.CarrierCode = invoicelineItem.carrierCode;
                    invoiceLineItem.CaseNumber = invoicelineItem.caseNumber;

                    // Optional fields are copied only when their Specified flag is true, because
                    // otherwise the raw value is just the serializer's default rather than data
                    // from the service. In that case the property keeps whatever value AddNew gave
                    // it.
                    if (invoicelineItem.claimIDSpecified)
                        invoiceLineItem.ClaimID = Convert.ToInt32(invoicelineItem.claimID);

                    if (invoicelineItem.claimNumberSpecified)
                        invoiceLineItem.ClaimNumber = Convert.ToInt32(invoicelineItem.claimNumber);

                    invoiceLineItem.ClaimReason = invoicelineItem.claimReason;
                    invoiceLineItem.ClaimReasonCode = invoicelineItem.claimReasonCode;
                    invoiceLineItem.CountryOfOrigin = invoicelineItem.countryOfOrigin;
                    invoiceLineItem.Currency = invoicelineItem.currency;

                    if (invoicelineItem.customerClaimNumberSpecified)
                        invoiceLineItem.CustomerClaimNumber = Convert.ToInt32(invoicelineItem.customerClaimNumber);

                    invoiceLineItem.CustomerCode = invoicelineItem.customerCode;
                    // The order number property is filled from customerOrderCode.
                    invoiceLineItem.CustomerOrderNumber = invoicelineItem.customerOrderCode;
                    invoiceLineItem.CustomerPrefix = invoicelineItem.customerPrefix;
                    invoiceLineItem.CustomsCode = invoicelineItem.customsCode;
                    invoiceLineItem.Dfs = invoicelineItem.DFS;
                    invoiceLineItem.DispatchingNote = invoicelineItem.dispatchingNote;

                    if (invoicelineItem.dispatchingNoteDateSpecified)
                        invoiceLineItem.DispatchingNoteDate = Convert.ToDateTime(invoicelineItem.dispatchingNoteDate);

                    invoiceLineItem.DocumentType = invoicelineItem.documentType;
                    invoiceLineItem.Financing = invoicelineItem.financing;
                    invoiceLineItem.IncoTerms = invoicelineItem.incoterms;
                    invoiceLineItem.IncoTermsCode = invoicelineItem.incotermsCode;
                    invoiceLineItem.InvoiceDate = invoicelineItem.invoiceDate;
                    invoiceLineItem.InvoiceNumber = invoicelineItem.invoiceNumber;
                    invoiceLineItem.InvoiceYear = invoicelineItem.invoiceYear;

                    if (invoicelineItem.manualPriceSpecified)
                        invoiceLineItem.ManualPrice = Convert.ToBoolean(invoicelineItem.manualPrice);

                    invoiceLineItem.MeansOfTransport = invoicelineItem.meansOfTransport;

                    if (invoicelineItem.orderDateSpecified)
                        invoiceLineItem.OrderDate = Convert.ToDateTime(invoicelineItem.orderDate);

                    if (invoicelineItem.orderedQuantitySpecified)
                        invoiceLineItem.OrderedQuantity = Convert.ToInt32(invoicelineItem.orderedQuantity);

                    if (invoicelineItem.orderLineSpecified)
                        invoiceLineItem.OrderLine = Convert.ToInt32(invoicelineItem.orderLine);

                    if (invoicelineItem.orderNumberSpecified)
                        invoiceLineItem.OrderNumber = Convert.ToInt32(invoicelineItem.orderNumber);

                    if (invoicelineItem.orderTypeSpecified)
                        invoiceLineItem.OrderType = Convert.ToString(invoicelineItem.orderType);

                    invoiceLineItem.Part = invoicelineItem.part;
                    invoiceLineItem.PartDescription = invoicelineItem.partDescription;
                    invoiceLineItem.PartDescriptionExt = invoicelineItem.partDescriptionExt;
                    invoiceLineItem.PaymentTerm = invoicelineItem.paymentTerm;
                    invoiceLineItem.PaymentTermCode = invoicelineItem.paymentTermCode;

                    if (invoicelineItem.pkgQtySpecified)
                        invoiceLineItem.PkgQty = Convert.ToInt32(invoicelineItem.pkgQty);

                    invoiceLineItem.Quantity = invoicelineItem.quantity;
                    invoiceLineItem.RetailCode = invoicelineItem.retailCode;
                    invoiceLineItem.Sapcc = invoicelineItem.sapCC;
                    invoiceLineItem.SAPCCDescription = invoicelineItem.sapCCDescription;

                    if (invoicelineItem.shippingDepotSpecified)
                        invoiceLineItem.ShippingDepot = Convert.ToString(invoicelineItem.shippingDepot);

                    invoiceLineItem.ShippingDepotName = invoicelineItem.shippingDepotName;
                    invoiceLineItem.ShipTo = invoicelineItem.shipTo;
                    invoiceLineItem.SoldTo = invoicelineItem.soldTo;

                    if (invoicelineItem.subLineNumberSpecified)
                        invoiceLineItem.SubLineNumber = Convert.ToInt32(invoicelineItem.subLineNumber);

                    invoiceLineItem.SubstitutedPart = invoicelineItem.substitutedPart;
                    invoiceLineItem.UnitListPrice = invoicelineItem.unitListPrice;

                    if (invoicelineItem.unitNetWeightSpecified)
                        invoiceLineItem.UnitNetWeight = Convert.ToDecimal(invoicelineItem.unitNetWeight);

                    invoiceLineItem.VATNumber = invoicelineItem.vatNumber;
                    invoiceLineItem.Vendor = invoicelineItem.vendor;
                    invoiceLineItem.VendorCode = invoicelineItem.vendorCode;
                    _id += 1;

                    // Called once per item after every property is set, as in CreateInvoiceList.
                    invoiceLineItem.ApplyEdit();
                }

             }

            // Returned even when empty, so callers always receive a collection.
            return invoiceLines;
        }
        #endregion
    }
}
