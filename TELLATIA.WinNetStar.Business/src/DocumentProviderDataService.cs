/*
 * Fetches documents from a remote document provider web service and returns them as business
 * objects. Each public Execute method follows the same path. It builds a client for the endpoint
 * URL in the credentials and attaches the custom behavior and user name credentials. It then fills
 * a request with the customer prefix and code plus call-specific data, calls the operation and
 * closes the client. Finally it checks the return code and copies the file name and bytes into a
 * CSPS_OrderConfirmationReport. Timeouts are rethrown as a general exception with retry advice,
 * and any other exception propagates. No state is kept between calls, because each call creates
 * and closes its own client.
 */
using System;
using TELLATIA.WinNetStar.Business.CSPS.DocumentProvider;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls. Every successful Execute
    /// call returns a CSPS_OrderConfirmationReport typed as object.
    /// </summary>
    public class DocumentProviderDataService
    {

        #region Get Invoice Zip
        /// <summary>
        /// Requests one ZIP for several invoices, pairing InvoiceNumbers[i] with InvoiceYears[i].
        /// InvoiceYears must have at least as many entries as InvoiceNumbers or the loop throws
        /// IndexOutOfRangeException, and any extra years are ignored. An empty InvoiceNumbers array
        /// still sends a request, with an empty invoice list.
        /// </summary>
        public object ExecuteGetInvoiceZip(CSPS_Credential credentials, string[] InvoiceNumbers, string[] InvoiceYears)
        {
            object retVal = null;

            try
            {
                // The first argument names the endpoint configuration and the second supplies the
                // address, taken from the credentials, so each customer's URL decides which
                // service is called.
                DocumentProviderClient client = new DocumentProviderClient("DocumentProvider", credentials.URL_DocumentProvider);

                //Attach our custom header for custom authentication
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "getInvoiceZIP"));

                //Attach our Basic Authentication XML Header
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                // Makes the client's channel the current operation context until the block ends,
                // so the request is built and sent inside that context.
                using (new System.ServiceModel.OperationContextScope(client.InnerChannel))
                {
                    //Build data request
                    getInvoiceZIPType requestMessageValues = new getInvoiceZIPType();
                    requestMessageValues.customerPrefix = credentials.CustomerPrefix;

                    requestMessageValues.customerCode = credentials.CustomerCode;

                    // Optional value-type fields come with a Specified flag, and the XML
                    // serializer writes the element only when that flag is true, so watermark and
                    // reprinting are both sent as true.
                    requestMessageValues.watermark = true;
                    requestMessageValues.watermarkSpecified = true;

                    requestMessageValues.reprinting = true;
                    requestMessageValues.reprintingSpecified = true;

                    // Sized from InvoiceNumbers, so that array alone decides how many invoices are
                    // requested.
                    getInvoiceZIPTypeInvoice[] invoiceList = new getInvoiceZIPTypeInvoice[InvoiceNumbers.Length];

                    // i advances in step with the foreach, so entry 0 of both arrays forms the
                    // first invoice, entry 1 the second, and so on.
                    int i = 0;
                    foreach (string invoiceItem in InvoiceNumbers)
                    {
                        getInvoiceZIPTypeInvoice invoice = new getInvoiceZIPTypeInvoice();

                        invoice.invoiceNumber = invoiceItem;
                        invoice.invoiceYear = InvoiceYears[i];

                        invoiceList[i] = invoice;
                        i++;
                    }

                    requestMessageValues.invoiceNumberList = invoiceList;

                    // Make our call and get or data response.....Woot!
                    getInvoiceZIPResponseType response = client.getInvoiceZIP(credentials.UserID, credentials.DMSSource, requestMessageValues);

                    // The client is closed before the return code is inspected, so it is already
                    // closed when a non-OK description raises an exception.
                    client.Close();

                    // Uses the strict one-argument check, so any description other than exactly
                    // "OK" becomes an exception that the generic catch below rethrows.
                    CheckResponseForError(response.returnCode.description);

                    retVal = CreateInvoiceZIP(response);
                }
            }
            catch (System.TimeoutException ex)
            {
                // The new Exception carries the retry advice, two line breaks and the original
                // timeout message, but it does not set the timeout as InnerException.
                throw new Exception("Query timeout exceeded.  Please try again.  " +
                    "If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." +
                    Environment.NewLine + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                // Other failures, including the Exception from CheckResponseForError, reach the
                // caller with the same type and message.
                throw ex;
            }

            return retVal;
        }
        #endregion

        #region Get Others Docs Zip
        /// <summary>
        /// Same flow and array pairing rule as ExecuteGetInvoiceZip, but against the
        /// other-documents operation and without the watermark or reprinting flags.
        /// </summary>
        public object ExecuteGetOtherDocsZip(CSPS_Credential credentials, string[] InvoiceNumbers, string[] InvoiceYears)
        {
            object retVal = null;

            try
            {
                DocumentProviderClient client = new DocumentProviderClient("DocumentProvider", credentials.URL_DocumentProvider);

                //Attach our custom header for custom authentication
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "getOtherDocsZip"));

                //Attach our Basic Authentication XML Header
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (new System.ServiceModel.OperationContextScope(client.InnerChannel))
                {
                    //Build data request
                    getOtherDocsZIPType requestMessageValues = new getOtherDocsZIPType();
                    requestMessageValues.customerPrefix = credentials.CustomerPrefix;
                    requestMessageValues.customerCode = credentials.CustomerCode;

                    getOtherDocsZIPTypeInvoice[] invoiceList = new getOtherDocsZIPTypeInvoice[InvoiceNumbers.Length];

                    int i = 0;
                    foreach (string invoiceItem in InvoiceNumbers)
                    {
                        getOtherDocsZIPTypeInvoice invoice = new getOtherDocsZIPTypeInvoice();

                        invoice.invoiceNumber = invoiceItem;
                        invoice.invoiceYear = InvoiceYears[i];

                        invoiceList[i] = invoice;
                        i++;
                    }

                    requestMessageValues.invoiceNumberList = invoiceList;

                    // Make our call and get or data response.....Woot!
                    getOtherDocsZIPResponseType response = client.getOtherDocsZIP(credentials.UserID, credentials.DMSSource, requestMessageValues);

                    client.Close();

                    CheckResponseForError(response.returnCode.description);

                    retVal = CreateOtherDocsZIP(response);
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
        #endregion

        #region Get GetShipmentReportPDF
        /// <summary>
        /// Fetches the shipment report for a single order number, and CreateShipmentReportPDF then
        /// makes sure the file name ends up carrying a .pdf extension.
        /// </summary>
        public object ExecuteGetShipmentReportPDF(CSPS_Credential credentials, int cspsOrderNumber)
        {
            object retVal = null;

            try
            {
                DocumentProviderClient client = new DocumentProviderClient("DocumentProvider", credentials.URL_DocumentProvider);

                //Attach our custom header for custom authentication
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "getShipmentReportPDF"));

                //Attach our Basic Authentication XML Header
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (new System.ServiceModel.OperationContextScope(client.InnerChannel))
                {
                    //Build data request
                    getShipmentReportPDFType requestMessageValues = new getShipmentReportPDFType();

                    requestMessageValues.orderNumber = cspsOrderNumber;
                    // Without this flag the serializer leaves orderNumber out of the request even
                    // though it was set.
                    requestMessageValues.orderNumberSpecified = true;

                    requestMessageValues.customerPrefix = credentials.CustomerPrefix;
                    requestMessageValues.customerCode = credentials.CustomerCode;

                    // Make our call and get or data response.....Woot!
                    getShipmentAttachmentResponseType response = client.getShipmentReportPDF(credentials.UserID, credentials.DMSSource, requestMessageValues);

                    client.Close();

                    CheckResponseForError(response.returnCode.description);

                    retVal = CreateShipmentReportPDF(response);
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
        #endregion

        #region Get GetOrderConfirmationReport
        /// <summary>
        /// Fetches the order confirmation report for one order. It passes the return code to the
        /// two-argument check, so a response flagged as order processing in progress goes on to
        /// CreateOrderConfirmationReport instead of throwing.
        /// </summary>
        public object ExecuteGetOrderConfirmationReport(CSPS_Credential credentials, int _orderNumber)
        {
            object retVal = null;

            try
            {
                DocumentProviderClient client = new DocumentProviderClient("DocumentProvider", credentials.URL_DocumentProvider);

                //Attach our custom header for custom authentication
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "getOrderConfirmationReport"));

                //Attach our Basic Authentication XML Header
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (new System.ServiceModel.OperationContextScope(client.InnerChannel))
                {
                    //Build data request
                    getOrderConfirmationReportType requestMessageValues = new getOrderConfirmationReportType();

                    requestMessageValues.customerCode = credentials.CustomerCode;
                    requestMessageValues.customerPrefix = credentials.CustomerPrefix;
                    requestMessageValues.orderNumber = _orderNumber;

                    // Make our call and get or data response.....Woot!
                    getOrderConfirmationReportResponseType response = client.getOrderConfirmationReport(credentials.UserID, credentials.DMSSource, requestMessageValues);

                    client.Close();

                    CheckResponseForError(response.returnCode.description, response.returnCode.code);

                    retVal = CreateOrderConfirmationReport(response);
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
        #endregion

        #region DownloadDeductionPDF

        /// <summary>
        /// Fetches the deduction PDF for one buyback line, identified by the buyback number and
        /// line number read from buybackdetail, so buybackdetail must be non-null. Like the order
        /// confirmation call, it uses the lenient two-argument error check.
        /// </summary>
        public object ExecuteDownloadDeductionPDF(CSPS_Credential credentials, CSPS_BuybackDetail buybackdetail)
        {
            object retVal = null;

            try
            {
                DocumentProviderClient client = new DocumentProviderClient("DocumentProvider", credentials.URL_DocumentProvider);

                //Attach our custom header for custom authentication
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "downloadDeductionPDF"));

                //Attach our Basic Authentication XML Header
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (new System.ServiceModel.OperationContextScope(client.InnerChannel))
                {
                    //Build data request
                    downloadDeductionPDFType requestMessageValues = new downloadDeductionPDFType();

                    requestMessageValues.customerPrefix = credentials.CustomerPrefix;
                    requestMessageValues.customerCode = credentials.CustomerCode;
                    requestMessageValues.bbNumber = buybackdetail.BuybackNumber;
                    requestMessageValues.bbLineNumber = buybackdetail.BuybackLineNumber;

                    // Make our call and get or data response.....Woot!
                    downloadDeductionPDFResponseType response = client.downloadDeductionPDF(credentials.UserID, credentials.DMSSource, requestMessageValues);

                    client.Close();

                    CheckResponseForError(response.returnCode.description, response.returnCode.code);

                    retVal = CreateDownloadDeductionPDF(response);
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

        #endregion
        #region Private Helpers
        /// <summary>
        /// The comparison is case-sensitive and untrimmed, so "ok" or "OK " also throw, and the
        /// description itself becomes the exception message.
        /// </summary>
        private void CheckResponseForError(string description)
        {
            if (description != "OK")
            {
                // Some type of error....throw exception
                throw new Exception(description);
            }
        }

        /// <summary>
        /// Lenient check used by the order confirmation and deduction calls, and both arguments
        /// must be non-null because Trim is called on them. For example, code "E1" with description
        /// "Bad" throws "Error Code: E1; Description: Bad", and code "" with description "Bad"
        /// throws "Bad". Code "E1" with an empty description throws the no-description message,
        /// while a description of " OK " passes after trimming.
        /// </summary>
        private void CheckResponseForError(string description, string code)
        {
            string _code = code.Trim();
            string _desc = description.Trim();

            //If OK we're good to go.
            if (_desc != "OK")
            {
                if (string.IsNullOrEmpty(_desc))
                {
                    if (string.IsNullOrEmpty(_code))
                    {
                        throw new Exception("There is no error code or description provided from CSPS Web Service.");
                    }
                    else
                    {
                        throw new Exception("There was no error description but the error code returned was: " + _code);
                    }
                }
                else
                {
                    //-this is the common error code from dms on repeated call. 
                    //Let it carry on.
                    if (_code.Contains("OEWE0113") ||
                        _desc.Contains("Order processing in progress"))
                    {
                        // Both tests are case-sensitive substring matches and either one is
                        // enough, after which the method returns as though the description had
                        // been OK.
                        return;
                    }

                    if (string.IsNullOrEmpty(_code))
                    {
                        throw new Exception(_desc);
                    }
                    else
                    {
                        throw new Exception("Error Code: " + _code + "; Description: " + _desc);
                    }
                }
            }
        }

        #endregion

        #region Create Business Data

        #region Create Invoice ZIP
        /// <summary>
        /// Copies only the file name and file bytes. All five Create helpers reuse
        /// CSPS_OrderConfirmationReport as the container, whatever kind of document it holds.
        /// </summary>
        private object CreateInvoiceZIP(getInvoiceZIPResponseType responseInvoiceZIP)
        {
            CSPS_OrderConfirmationReport invoiceZIP = CSPS_OrderConfirmationReport.NewCSPS_OrderConfirmationReport();

            invoiceZIP.FileName = responseInvoiceZIP.fileName;
            invoiceZIP.PDFFile = responseInvoiceZIP.file;

            return invoiceZIP;
        }
        #endregion

        #region Create Other Docs ZIP
        private object CreateOtherDocsZIP(getOtherDocsZIPResponseType responseOtherDocsZIP)
        {
            CSPS_OrderConfirmationReport otherDocsZIP = CSPS_OrderConfirmationReport.NewCSPS_OrderConfirmationReport();

            otherDocsZIP.FileName = responseOtherDocsZIP.fileName;
            otherDocsZIP.PDFFile = responseOtherDocsZIP.file;

            return otherDocsZIP;
        }
        #endregion

        #region Create GetShipmentReportPDF
        private object CreateShipmentReportPDF(getShipmentAttachmentResponseType responseShipmentReport)
        {
            CSPS_OrderConfirmationReport shipmentReportPDF = CSPS_OrderConfirmationReport.NewCSPS_OrderConfirmationReport();

            // The test is a case-sensitive substring match anywhere in the name. So "report"
            // becomes "report.pdf", "report.pdf" stays as it is, and "report.PDF" becomes
            // "report.PDF.pdf", while a null fileName throws here.
            if (!responseShipmentReport.fileName.Contains(".pdf"))
            {
                shipmentReportPDF.FileName = responseShipmentReport.fileName + ".pdf";
            }
            else
            {
                shipmentReportPDF.FileName = responseShipmentReport.fileName;
            }
            shipmentReportPDF.PDFFile = responseShipmentReport.file;

            return shipmentReportPDF;
        }
        #endregion

        #region Create Order Confirmation
        private object CreateOrderConfirmationReport(getOrderConfirmationReportResponseType responseOrderConfirmation)
        {
            CSPS_OrderConfirmationReport orderConfirmation = CSPS_OrderConfirmationReport.NewCSPS_OrderConfirmationReport();

            orderConfirmation.FileName = responseOrderConfirmation.fileName;
            orderConfirmation.PDFFile = responseOrderConfirmation.file;

            return orderConfirmation;
        }
        #endregion

        #region Create DownloadDeductionPDF
        private object CreateDownloadDeductionPDF(downloadDeductionPDFResponseType response)
        {
            // The file name is kept exactly as returned, without the .pdf handling applied to
            // shipment reports.
            CSPS_OrderConfirmationReport document = CSPS_OrderConfirmationReport.NewCSPS_OrderConfirmationReport();

            document.FileName = response.fileName;
            document.PDFFile = response.file;

            return document;
        }
        #endregion

        #endregion
    }
}
