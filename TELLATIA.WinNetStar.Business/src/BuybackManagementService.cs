/*
 * Calls a SOAP buyback web service through a generated WCF client and turns its replies into the
 * program's buyback business objects. Execute is the entry point: it stores its inputs in fields,
 * builds a client from the credentials, and switches on the operation to build the request, send
 * it, close the client and pass the reply's code and description to CheckResponseForError, which
 * throws unless the description is OK. Verify replies become one CSPS_Buyback through
 * CreateBuybackDetails, and detail queries become a CSPS_Buybacks list through CreateBuybacksList.
 * Both then fill part descriptions from a product list lookup whose failures are ignored.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using TELLATIA.WinNetStar.Business.CSPS.BuybackManagement;

namespace TELLATIA.WinNetStar.Business
{
    public class BuybackManagementService
    {
        /// <summary>
        /// Buyback read by the verify, cancel and confirm branches; it must be non-null for those
        /// operations, since its number and details are dereferenced there.
        /// </summary>
        private CSPS_Buyback _buyback;
        /// <summary>
        /// Stored dates are used only by the getBuybackDetails branch, and only when both are set.
        /// </summary>
        private DateTime? _DateFrom;
        private DateTime? _DateTo;
        private CSPS_BuybackDetail _buyBackDetail;

        
        /// <summary>
        /// Runs one service operation and returns its result as object, so callers cast by
        /// operation: a CSPS_Buyback for verifyBuyback, a CSPS_Buybacks for getBuybackDetails, and
        /// null for cancelOpenBuyback and confirmBuyback. A service error surfaces as an exception
        /// from CheckResponseForError.
        /// </summary>
        public object Execute(WebServiceOperation op, CSPS_Buyback buyback, DateTime? DateFrom, DateTime? DateTo, CSPS_BuybackDetail buybackdetail, CSPS_Credential credentials)
        {
            object returnValue = null;
            // The dates are stored in fields; a null date clears the stored one, so a later call
            // with null dates on the same instance does not use the earlier dates.
            if (!((DateFrom == null)))
            {
                _DateFrom = (DateTime?)System.Convert.ToDateTime(DateFrom);
            }
            else
            {
                _DateFrom = null;
            }

            if (!((DateTo == null)))
            {
                _DateTo = (DateTime?)System.Convert.ToDateTime(DateTo);
            }
            else
            {
                _DateTo = null;
            }

            _buyback = buyback;
            _buyBackDetail = buybackdetail;

            try
            {
                // The client is built per call from the named endpoint configuration and the
                // credential's buyback URL, so each Execute uses its own channel.
                var client = new CSPS.BuybackManagement.BuybackManagementClient("BuybackManagement", credentials.URL_Buyback);
                // The operation name goes to the endpoint behavior as text, so renaming a
                // WebServiceOperation member changes what the behavior receives.
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, op.ToString()));
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;
                // The operation context scope wraps the single service call made by whichever
                // branch runs.
                using (new OperationContextScope(client.InnerChannel))
                {
                    switch (op)
                    {
                        case BuybackManagementService.WebServiceOperation.verifyBuyback:
                            var xverifyBuyback = new verifyBuybackType();
                            xverifyBuyback.customerPrefix = credentials.CustomerPrefix;
                            xverifyBuyback.customerCode = credentials.CustomerCode;
                            xverifyBuyback.bbNumber = _buyback.BuybackNumber;
                            // Without this flag the generated request type leaves bbNumber out of
                            // the serialized message.
                            xverifyBuyback.bbNumberSpecified = true;
                            xverifyBuyback.customerBBNumber = _buyback.CustomerOrderNumber.ToString();
                            xverifyBuyback.bbType = _buyback.BuybackTypeCode.ToString();
                            xverifyBuyback.rejectedStock = _buyback.RejectedStock;

                            // Request lines keep the order of _buyback.Details; the array is sized
                            // to its count and filled by a running index, so three details fill
                            // slots 0, 1 and 2.
                            var xBbLines = new verifyBuybackTypeBbLine[_buyback.Details.Count];
                            int iLine = 0;
                            foreach (var bl in _buyback.Details)
                            {
                                var xLine = new verifyBuybackTypeBbLine();
                                xLine.part = bl.PartNumber;
                                xLine.binLocation = bl.BinLocation;
                                xLine.quantity = bl.Quantity;
                                xBbLines[iLine] = xLine;
                                iLine += 1;
                            }
                            xverifyBuyback.bbLines = xBbLines;


                            verifyBuybackResponseType verifyResponse;
                            verifyResponse = client.verifyBuyback(credentials.UserID, credentials.DMSSource, xverifyBuyback);
                            // The client is closed before the reply is checked, so it is already
                            // closed when an error reply throws.
                            client.Close();
                            CheckResponseForError(verifyResponse.returnCode.description, verifyResponse.returnCode.code);

                            // The result is a new buyback built from the service's reply, not an
                            // update of _buyback.
                            returnValue = CreateBuybackDetails(verifyResponse, credentials);
                            break;
                        case BuybackManagementService.WebServiceOperation.getBuybackDetails:

                            var xgetBuyback = new getBuybackDetailsType();
                            xgetBuyback.customerPrefix = credentials.CustomerPrefix;
                            xgetBuyback.customerCode = credentials.CustomerCode;
                            // Dates are sent only as a pair: if either is null both Specified
                            // flags are false, so a query given only DateFrom is sent with no date
                            // range at all.
                            if (_DateFrom != null && _DateTo != null)
                            {
                                xgetBuyback.bbDateFrom = _DateFrom;
                                xgetBuyback.bbDateFromSpecified = true;
                                xgetBuyback.bbDateTo = _DateTo;
                                xgetBuyback.bbDateToSpecified = true;
                            }
                            else
                            {
                                xgetBuyback.bbDateFromSpecified = false;
                                xgetBuyback.bbDateToSpecified = false;
                            }

                            // Number and simulation filters are not sent, so the query is narrowed
                            // only by customer and, when both are given, dates.
                            xgetBuyback.bbNumberSpecified = false;
                            xgetBuyback.bbSimulationSpecified = false;
                            xgetBuyback.bbNumberSpecified = false;
                            getBuybackDetailsResponseType responseBuybacks;
                            responseBuybacks = client.getBuybackDetails(credentials.UserID, credentials.DMSSource, xgetBuyback);
                            client.Close();
                            CheckResponseForError(responseBuybacks.returnCode.description, responseBuybacks.returnCode.code);
                            returnValue = CreateBuybacksList(responseBuybacks, credentials);
                            break;
                        case BuybackManagementService.WebServiceOperation.cancelOpenBuyback:
                            var xcancelBuyback = new cancelBuybackType();
                            xcancelBuyback.customerPrefix = credentials.CustomerPrefix;
                            xcancelBuyback.customerCode = credentials.CustomerCode;
                            xcancelBuyback.bbNumber = _buyback.BuybackNumber;
                            codeDescription cancelResponse;
                            cancelResponse = client.cancelBuyback(credentials.UserID, credentials.DMSSource, xcancelBuyback);
                            client.Close();
                            // Cancel and confirm read only the returned code and description; a
                            // non-OK reply throws and an OK one leaves returnValue null.
                            CheckResponseForError(cancelResponse.description, cancelResponse.code);
                            break;
                        case BuybackManagementService.WebServiceOperation.confirmBuyback:
                            var xconfirmBuyback = new confirmBuybackType();
                            xconfirmBuyback.customerPrefix = credentials.CustomerPrefix;
                            xconfirmBuyback.customerCode = credentials.CustomerCode;
                            xconfirmBuyback.bbNumber = _buyback.BuybackNumber;
                            codeDescription confirmResponse;
                            confirmResponse = client.confirmBuyback(credentials.UserID, credentials.DMSSource, xconfirmBuyback);
                            client.Close();
                            CheckResponseForError(confirmResponse.description, confirmResponse.code);
                            break;
                    }
                }

            }
            catch (System.TimeoutException ex)
            {
                // A timeout becomes a new exception asking the user to retry, followed by two line
                // breaks and the original exception message.
                throw new System.Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support." + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                // Other exceptions, including those thrown by CheckResponseForError, pass on to
                // the caller.
                throw ex;
            }
            return returnValue;
        }

        /// <summary>
        /// Treats a trimmed description of exactly "OK" as success whatever the code holds, and
        /// otherwise throws with a message that depends on which parts are blank. For example, " OK
        /// " passes; an empty description with code "E12" gives the no-description message ending
        /// in E12; description "Bad part" with an empty code gives just "Bad part"; both present
        /// give "Error Code: E12; Description: Bad part". The comparison is case-sensitive.
        /// </summary>
        private void CheckResponseForError(string description, string code)
        {
            string errorCode = code.Trim();
            string errorDescription = description.Trim();
            if (errorDescription != "OK")
            {
                if (string.IsNullOrEmpty(errorDescription))
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        throw new System.Exception("There is no error code or description provided from CSPS Web Service.");
                    }
                    else
                    {
                        throw new System.Exception("There was no error description but the error code returned was: " + errorCode);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        throw new System.Exception(errorDescription);
                    }
                    else
                    {
                        throw new System.Exception("Error Code: " + errorCode + "; " + "Description: " + errorDescription);
                    }
                }
            }
        }


        /// <summary>
        /// Turns the flat line rows of a getBuybackDetails reply into buybacks with detail lists,
        /// then looks up part descriptions per buyback. Rows are grouped by consecutive bbNumber,
        /// so lines of one buyback must arrive together: numbers 5, 5, 7 give two buybacks, but 5,
        /// 7, 5 give three. A null buybacks array yields an empty list.
        /// </summary>
        private CSPS_Buybacks CreateBuybacksList(getBuybackDetailsResponseType responseBuybacks, CSPS_Credential credentials)
        {
            CSPS_Buybacks csps_Buybacks;
            CSPS_Buyback csps_Buyback;
            int currentBuybackNumber = 0;
            CSPS_Config_BuyBackTypes csps_Config_BuyBackTypes;
            CSPS_Config_BuyBackStatuses csps_Config_BuyBackStatuses;
            CSPS_Config_BuyBackType csps_Config_BuyBackType;

            // The status and type tables are read once per call and used to turn codes into
            // display text.
            csps_Config_BuyBackTypes = CSPS_Config_BuyBackTypes.GetCSPS_Config_BuyBackTypes();
            csps_Config_BuyBackStatuses = CSPS_Config_BuyBackStatuses.GetCSPS_Config_BuyBackStatuses();

            csps_Buybacks = CSPS_Buybacks.NewCSPS_Buybacks();
            if (!((responseBuybacks.buybacks == null)))
            {
                currentBuybackNumber = 0;
                // A placeholder so csps_Buyback is assigned before the loop; since
                // currentBuybackNumber starts at 0, the first row with a nonzero number replaces
                // it with a new list entry.
                csps_Buyback = CSPS_Buyback.NewCSPS_Buyback();
                foreach (var b in responseBuybacks.buybacks)
                {
                    // A change of number opens a new buyback and copies the header fields from
                    // this row; later rows with the same number only add a line.
                    if ((b.bbNumber != currentBuybackNumber))
                    {
                        currentBuybackNumber = b.bbNumber;

                        csps_Buyback = csps_Buybacks.AddNew();
                        csps_Buyback.BuybackNumber = b.bbNumber;
                        csps_Buyback.BuybackStatusCode = b.bbStatus;
                        csps_Buyback.BuybackTypeCode = b.bbType;
                        csps_Buyback.CustomerOrderNumber = b.customerBBNumber;
                        csps_Buyback.BuybackSimulation = b.bbSimulation;
                        csps_Buyback.BuybackCreationDate = b.bbCreationDate;
                        if (!((csps_Config_BuyBackStatuses == null)))
                        {
                            // An unknown status code leaves the status text unset.
                            var csps_Config_BuyBackStatus = csps_Config_BuyBackStatuses.FindByCode(b.bbStatus);
                            if (csps_Config_BuyBackStatus != null)
                                csps_Buyback.BuybackStatus = csps_Config_BuyBackStatus.Description;
                        }

                        if (!((csps_Config_BuyBackTypes == null)))
                        {
                            csps_Config_BuyBackType = csps_Config_BuyBackTypes.FindByCode(b.bbType);
                            if (!((csps_Config_BuyBackType == null)))
                            {
                                csps_Buyback.BuybackType = csps_Config_BuyBackType.Description;
                            }
                            else
                            {
                                // An unknown type code gets this fixed text, unlike an unknown
                                // status, which stays unset; neither text is set when its
                                // configuration table is null.
                                csps_Buyback.BuybackType = "Buyback type not supported";
                            }
                        }
                    }

                    // Every row, including the one that opened the buyback, becomes a detail line
                    // of the current buyback.
                    var buybackDetail = csps_Buyback.Details.AddNew();

                    buybackDetail.BuybackNumber = b.bbNumber;
                    buybackDetail.CustomerOrderNumber = b.customerBBNumber;
                    if (b.binLocation != null)
                        buybackDetail.BinLocation = b.binLocation.Trim();

                    buybackDetail.BuybackLineNumber = b.bbLineNumber;
                    buybackDetail.PartNumber = b.part.Trim();
                    buybackDetail.PartType = b.partType;
                    buybackDetail.Quantity = b.submittedQty;
                    buybackDetail.SubmittedAmount = b.submittedAmount;
                    // Each optional numeric field is copied only when its Specified flag shows the
                    // service sent it; otherwise the detail keeps its default value.
                    if (b.returnDepotSpecified)
                        buybackDetail.ReturnDepot = System.Convert.ToInt32(b.returnDepot);

                    if (b.evalAcceptedAmountSpecified)
                        buybackDetail.EvalAcceptAmount = System.Convert.ToDecimal(b.evalAcceptedAmount);

                    if (b.evalAcceptedQtySpecified)
                        buybackDetail.EvalAcceptedQty = System.Convert.ToInt32(b.evalAcceptedQty);

                    if (b.evalRejectedQtySpecified)
                        buybackDetail.EvalRejectedQty = System.Convert.ToInt32(b.evalRejectedQty);

                    buybackDetail.EvalRejectionReason = b.evalRejectionReason.Trim();

                    if (b.inspAcceptedAmountSpecified)
                        buybackDetail.InspAcceptedAmount = System.Convert.ToDecimal(b.inspAcceptedAmount);

                    if (b.inspAcceptedQtySpecified)
                        buybackDetail.InspAcceptedQty = System.Convert.ToInt32(b.inspAcceptedQty);

                    if (b.inspRejectedQtySpecified)
                        buybackDetail.InspRejectedQty = System.Convert.ToInt32(b.inspRejectedQty);

                    buybackDetail.InvoiceNumber = b.invoiceNumber.Trim();

                    if (b.creditValueSpecified)
                        buybackDetail.CreditValue = System.Convert.ToDecimal(b.creditValue);
                }

                // Fill in the Part Description for all of the Buyback part numbers
                foreach (var buyback in csps_Buybacks)
                {
                    // The lookup runs once per buyback: one search holding all of its part
                    // numbers, one product list fetch, then a match for each detail by part number
                    // with the same PriceBook and OEMVendor values used in the search. Any
                    // exception is swallowed, so a failed lookup leaves that buyback's
                    // descriptions unset and the loop moves on to the next buyback.
                    try
                    {
                        var productListSearch = ProductListSearch.NewProductListSearch();
                        foreach (var bd in buyback.Details)
                        {
                            var productListSearchItem = productListSearch.AddNew();
                            productListSearchItem.PriceBook = "CAS";
                            productListSearchItem.PartNumber = bd.PartNumber;
                            productListSearchItem.OEMVendor = "198";
                            productListSearchItem.OEMDivision = string.Empty;
                            productListSearchItem.ApplyEdit();
                        }

                        var productlist = ProductList.GetProductList(credentials.CompanyID, credentials.LocationID, credentials.LocationID, productListSearch, true, false);

                        foreach (var bd in buyback.Details)
                        {
                            var productitem = productlist.GetProductItem("Catalog", bd.PartNumber, "CAS", "198", string.Empty);
                            if (productitem != null)
                                bd.PartDescription = productitem.Description;
                        }
                    }
                    catch { }
                }
            }
            return csps_Buybacks;
        }

        /// <summary>
        /// Builds one buyback from a verify reply, copying header fields and then one detail per
        /// returned line; each line takes the header's buyback number and customer order number and
        /// keeps the service's blocking and warning messages. When bbData is null an empty buyback
        /// is returned.
        /// </summary>
        private CSPS_Buyback CreateBuybackDetails(verifyBuybackResponseType responseBuyback, CSPS_Credential credentials)
        {
            var buyback = CSPS_Buyback.NewCSPS_Buyback();

            if (!((responseBuyback.bbData == null)))
            {
                buyback.BuybackNumber = responseBuyback.bbData.bbNumber;
                buyback.BuybackStatusCode = responseBuyback.bbData.bbStatus;
                buyback.BuybackTypeCode = responseBuyback.bbData.bbType;
                buyback.CustomerOrderNumber = responseBuyback.bbData.customerBBNumber;
                buyback.RejectedStock = responseBuyback.bbData.rejectedStock;

                verifyBuybackResponseTypeBbDataBbLine[] bbLines;
                bbLines = responseBuyback.bbData.bbLines;
                if ((bbLines != null))
                {
                    CSPS_BuybackDetails csps_BuybackDetails = buyback.Details;

                    foreach (verifyBuybackResponseTypeBbDataBbLine bdl in bbLines)
                    {
                        CSPS_BuybackDetail bd = csps_BuybackDetails.AddNew();
                        bd.BuybackLineNumber = bdl.bbLineNumber;
                        bd.CustomerOrderNumber = buyback.CustomerOrderNumber;
                        bd.PartNumber = bdl.part;
                        bd.BuybackNumber = buyback.BuybackNumber;
                        bd.Quantity = bdl.quantity;
                        bd.BlockingMessage = bdl.blockingMessage;
                        bd.WarningMessage = bdl.warningMessage;
                        bd.BinLocation = bdl.binLocation;

                    }

                    // Fill in the Part Description for all of the Buyback part numbers
                    try
                    {
                        // Part descriptions are filled as in CreateBuybacksList, but here a null
                        // product list is skipped; any exception leaves the descriptions unset.
                        var productListSearch = ProductListSearch.NewProductListSearch();
                        foreach (var bd in buyback.Details)
                        {
                            var productListSearchItem = productListSearch.AddNew();
                            productListSearchItem.PriceBook = "CAS";
                            productListSearchItem.PartNumber = bd.PartNumber;
                            productListSearchItem.OEMVendor = "198";
                            productListSearchItem.OEMDivision = string.Empty;
                            productListSearchItem.ApplyEdit();
                        }

                        var productlist = ProductList.GetProductList(credentials.CompanyID, credentials.LocationID, credentials.LocationID, productListSearch, true, false);
                        if (productlist != null)
                        {
                            foreach (var bd in buyback.Details)
                            {
                                var productitem = productlist.GetProductItem("Catalog", bd.PartNumber, "CAS", "198", string.Empty);
                                if (productitem != null)
                                    bd.PartDescription = productitem.Description;
                            }
                        }
                    }
                    catch { }
                }
            }

            // ApplyEdit runs on every path, including an empty result from a null bbData.
            buyback.ApplyEdit();
            return buyback;
        }

        /// <summary>
        /// Members are matched by Execute's switch; a value outside these four sends no request and
        /// makes Execute return null.
        /// </summary>
        public enum WebServiceOperation
        {
            getBuybackDetails = 0,
            verifyBuyback = 1,
            confirmBuyback = 2,
            cancelOpenBuyback = 3
        }

    }
}
