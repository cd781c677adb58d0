/*
 * Calls the PartInquiry web service for a set of part numbers and copies each reply into CSLA
 * business collections. GetBasicInformation runs six queries in a fixed order over one client and
 * keeps each result in a field exposed by a property. Execute runs the one query chosen by a
 * WebServiceOperation value and returns its result without storing it. Both methods prepare the
 * client the same way from the credentials and make their calls inside an OperationContextScope.
 * After each call, CheckResponseForError throws unless the reply's return description is exactly
 * "OK", and a private Create...BO method then builds a new collection from the reply.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.Web.Services;
using System.Xml.Serialization;
using Csla;
using Csla.Security;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using TELLATIA.WinNetStar.Business.CSPS.PartInquiry;

namespace TELLATIA.WinNetStar.Business

{
    /// <summary>
    /// Data Service class for Part Inquiry
    /// </summary>
    public class PartInquiryDataService
    {
        /// <summary>
        /// User ID and DMSSource from the credentials of the latest call to either public method.
        /// Each call overwrites them before it contacts the service.
        /// </summary>
        string _userId;
        string _source;

        /// <summary>
        /// Results of the latest GetBasicInformation call, one field per query, typed as object.
        /// Each is null until its query has succeeded once. Execute never writes to these fields.
        /// </summary>
        object dsAvailability;
        object dsDimensions;
        object dsGeneralInfo;
        object dsSupersession;
        object dsNotes;
        object dsPrice;

        /// <summary>
        /// Returns the CSPS_Parts collection built by CreateAvailabilityBO, or null if no
        /// GetBasicInformation call has stored one yet.
        /// </summary>
        public object Availability
        {
            get { return dsAvailability; }
        }

        /// <summary>
        /// Returns the CSPS_PartDimensions collection from the dimensions query, or null before one
        /// is stored.
        /// </summary>
        public object Dimensions
        {
            get { return dsDimensions; }
        }

        /// <summary>
        /// Returns the CSPS_PartGenerals collection from the general info query, or null before one
        /// is stored.
        /// </summary>
        public object GeneralInfo
        {
            get { return dsGeneralInfo; }
        }

        /// <summary>
        /// Returns the CSPS_PartSupersessions collection from the supersession query, or null
        /// before one is stored.
        /// </summary>
        public object Supersession
        {
            get { return dsSupersession; }
        }

        /// <summary>
        /// Returns the CSPS_PartNotes collection from the notes query, or null before one is
        /// stored.
        /// </summary>
        public object Notes
        {
            get { return dsNotes; }
        }

        /// <summary>
        /// Returns the CSPS_PartPrices collection from the price query, or null before one is
        /// stored.
        /// </summary>
        public object Price
        {
            get { return dsPrice; }
        }

        /// <summary>
        /// Runs six queries for the same parts array, in this order: availability, dimensions,
        /// general info, supersession, notes and price. Each result goes into its field as soon as
        /// that query passes its return-code check. If a query fails, the method throws at once and
        /// the rest are skipped. Fields filled earlier in this call keep their new data, and the
        /// later fields keep whatever an earlier call left in them, or null.
        /// </summary>
        public void GetBasicInformation(string[] parts, string[] parameters, CSPS_Credential credentials)
        {
            // Set before the try block, so they hold this call's values even when creating the
            // client fails.
            _userId = credentials.UserID;
            _source = credentials.DMSSource;

            try
            {
                // Uses the generated WCF client constructor: the first argument names the endpoint
                // configuration, and the second replaces that endpoint's address with the URL from
                // the credentials.
                CSPS.PartInquiry.PartInquiryClient client = new CSPS.PartInquiry.PartInquiryClient("PartInquiry", credentials.URL_PartInquiry);

                // The behavior is built from the credentials and the single name getBasicInfo,
                // which covers all six queries below. It must be added before the channel factory
                // opens, because WCF applies endpoint behaviors when it opens.
                var simpleEndpointBehavior = new WCFMain.SimpleEndpointBehavior(credentials, "getBasicInfo");
                client.Endpoint.Behaviors.Add(simpleEndpointBehavior);

                // Client credentials must also be set before the channel is created, because they
                // become read-only once the factory is open.
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                // Reading InnerChannel creates the channel. The scope makes that channel's
                // operation context current for every call inside the block, so headers or
                // properties placed on OperationContext.Current here go with all six requests.
                using (new OperationContextScope(client.InnerChannel))
                {
                    #region " Availability "

                    // Each request in this method carries the customer prefix and code from the
                    // credentials and the same parts array. The user ID and DMSSource are passed
                    // as separate arguments on each call.
                    CSPS.PartInquiry.getAvailabilityType getAvailabilityReq = new CSPS.PartInquiry.getAvailabilityType();
                    getAvailabilityReq.customerPrefix = credentials.CustomerPrefix;
                    getAvailabilityReq.customerCode = credentials.CustomerCode;
                    getAvailabilityReq.partList = parts;

                    CSPS.PartInquiry.getAvailabilityResponseType respAvailability = client.getAvailability(credentials.UserID, credentials.DMSSource, getAvailabilityReq);
                    // The check reads returnCode.description, so a reply without a returnCode
                    // raises NullReferenceException here, and that exception is rethrown by the
                    // general catch.
                    CheckResponseForError(respAvailability.returnCode.description);

                    // Assigned only after the return code passed, so a failed query leaves this
                    // field with its previous value.
                    dsAvailability = CreateAvailabilityBO(respAvailability);

                    #endregion

                    #region " Dimensions "

                    CSPS.PartInquiry.getDimensionsType getDimensionsReq = new CSPS.PartInquiry.getDimensionsType();
                    getDimensionsReq.customerPrefix = credentials.CustomerPrefix;
                    getDimensionsReq.customerCode = credentials.CustomerCode;
                    getDimensionsReq.partList = parts;

                    CSPS.PartInquiry.getDimensionsResponseType respDimensions = client.getDimensions(credentials.UserID, credentials.DMSSource, getDimensionsReq);
                    CheckResponseForError(respDimensions.returnCode.description);

                    // Stored only once the dimensions reply has passed its check. The availability
                    // result stored above remains even if a later query fails.
                    dsDimensions = CreateDimensionsBO(respDimensions);

                    #endregion

                    #region " General Info "
                    CSPS.PartInquiry.getGeneralInfoType getGeneralInfoReq = new CSPS.PartInquiry.getGeneralInfoType();
                    getGeneralInfoReq.customerPrefix = credentials.CustomerPrefix;
                    getGeneralInfoReq.customerCode = credentials.CustomerCode;
                    getGeneralInfoReq.partList = parts;

                    CSPS.PartInquiry.getGeneralInfoResponseType respGeneralInfo = client.getGeneralInfo(credentials.UserID, credentials.DMSSource, getGeneralInfoReq);
                    CheckResponseForError(respGeneralInfo.returnCode.description);

                    // CreateGeneralInfoBO also builds model and bill-of-material child rows under
                    // each part.
                    dsGeneralInfo = CreateGeneralInfoBO(respGeneralInfo);

                    #endregion

                    #region " Supersession "

                    CSPS.PartInquiry.getSupersessionType getSupersessionReq = new CSPS.PartInquiry.getSupersessionType();
                    getSupersessionReq.customerPrefix = credentials.CustomerPrefix;
                    getSupersessionReq.customerCode = credentials.CustomerCode;
                    getSupersessionReq.partList = parts;

                    CSPS.PartInquiry.getSupersessionResponseType respSupersession = client.getSupersession(credentials.UserID, credentials.DMSSource, getSupersessionReq);
                    CheckResponseForError(respSupersession.returnCode.description);

                    // CreateSupersessionBO flattens the supersession reply's substitution and
                    // warehouse lists under each part.
                    dsSupersession = CreateSupersessionBO(respSupersession);

                    #endregion

                    #region " Notes "

                    CSPS.PartInquiry.getNotesType getNotesReq = new CSPS.PartInquiry.getNotesType();
                    getNotesReq.customerPrefix = credentials.CustomerPrefix;
                    getNotesReq.customerCode = credentials.CustomerCode;
                    getNotesReq.partList = parts;

                    CSPS.PartInquiry.getNotesResponseType respNotes = client.getNotes(credentials.UserID, credentials.DMSSource, getNotesReq);
                    CheckResponseForError(respNotes.returnCode.description);

                    dsNotes = CreateNotesBO(respNotes);

                    #endregion

                    #region " Price "

                    CSPS.PartInquiry.getPriceType getPriceReq = new CSPS.PartInquiry.getPriceType();
                    getPriceReq.customerPrefix = credentials.CustomerPrefix;
                    getPriceReq.customerCode = credentials.CustomerCode;
                    getPriceReq.partList = parts;
                    // Here only the part list and customer fields are sent for price. Retail code,
                    // order type, contract and pricing date are all null and orderTypeSpecified is
                    // not set, so this price query names no order type, unlike the getPrice path
                    // in Execute.
                    getPriceReq.retailCode = null;
                    getPriceReq.orderType = null;
                    getPriceReq.contract = null;
                    getPriceReq.pricingDate = null;

                    CSPS.PartInquiry.getPriceResponseType respPrice = client.getPrice(credentials.UserID, credentials.DMSSource, getPriceReq);
                    CheckResponseForError(respPrice.returnCode.description);

                    dsPrice = CreatePriceBO(respPrice);

                    #endregion

                    // Reached only when all six queries succeed, because any exception leaves the
                    // block before this line.
                    client.Close();
                }
            }
            catch (System.TimeoutException ex)
            {
                // A timeout becomes a plain Exception whose text asks the user to retry, followed
                // by a blank line and the original timeout message. Only that message text carries
                // over.
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support."
                            + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                // Any other failure is rethrown with its own message, including the Exception that
                // CheckResponseForError raises with the service's description.
                throw ex;
            }
        }

        /// <summary>
        /// The single queries Execute can run. Execute passes the member's name to the endpoint
        /// behavior through ToString, so each name matches the client method its case calls:
        /// getPrice, for example, gives "getPrice". Execute's switch has one case for each of the
        /// eight members.
        /// </summary>
        public enum WebServiceOperation
        {
            getAvailability,
            getNotes,
            getPrice,
            getDimensions,
            getGeneralInfo,
            getSupersession,
            getRemanInfo,
			getVintageAvailability
        }


        /// <summary>
        /// Runs the one query selected by op and returns its collection as object. Availability and
        /// vintage availability give CSPS_Parts, reman info gives CSPS_PartRemans, and each other
        /// query gives its own collection type. Unlike GetBasicInformation, each case closes the
        /// client right after the service call and before checking the return code. Non-timeout
        /// failures are wrapped with a class and step prefix.
        /// </summary>
        public object Execute(string LocalAppDataPath,
								WebServiceOperation op, 
								string[] parts, 
                                string[] parameters,
                                CSPS_Credential credentials)
        {
            // Progress marker added to error messages. Only the getAvailability case moves it
            // forward, so errors from every other case report Step0. Example: an availability
            // reply whose description is "Part not found" fails with "PartInquiryDataService:
            // Step2 Part not found".
            string step = "Step0 ";
            // Stays null only when op matches no case, which can happen only for a value cast from
            // an integer outside the eight members.
            object returnValue = null;

            // Recorded before the try block, as in GetBasicInformation, so they are set even if
            // building the client throws.
            _userId = credentials.UserID;
            _source = credentials.DMSSource;

            try
            {
                CSPS.PartInquiry.PartInquiryClient client = new CSPS.PartInquiry.PartInquiryClient("PartInquiry", credentials.URL_PartInquiry);

                // op.ToString() yields the member name, so the behavior receives the name of the
                // operation actually being run, for example getNotes.
                var simpleEndpointBehavior = new WCFMain.SimpleEndpointBehavior(credentials, op.ToString());
                client.Endpoint.Behaviors.Add(simpleEndpointBehavior);

                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                // Creates the channel through InnerChannel and makes its operation context current
                // for the single call made by the chosen case.
                using (new OperationContextScope(client.InnerChannel))
                {
                    switch (op)
                    {
                        case WebServiceOperation.getAvailability:
                            CSPS.PartInquiry.getAvailabilityType getAvailabilityReq = new CSPS.PartInquiry.getAvailabilityType();
                            getAvailabilityReq.customerPrefix = credentials.CustomerPrefix;
                            getAvailabilityReq.customerCode = credentials.CustomerCode;
                            getAvailabilityReq.partList = parts;
                            // Set just before the network call, so a failure in the call itself or
                            // in Close reports Step1.
                            step = "Step1 ";
                            CSPS.PartInquiry.getAvailabilityResponseType respAvailability = client.getAvailability(credentials.UserID, credentials.DMSSource, getAvailabilityReq);
                            // Close runs before the return code is checked, so the channel is
                            // already closed if CheckResponseForError throws. The reply object is
                            // already in memory and is still read afterwards.
                            client.Close();
                            step = "Step2 ";
                            CheckResponseForError(respAvailability.returnCode.description);
                            // Failures while building the collection, such as a null partList in
                            // the reply, report Step3.
                            step = "Step3 ";
                            returnValue = CreateAvailabilityBO(respAvailability);
                            break;

                        case WebServiceOperation.getSupersession:
                            CSPS.PartInquiry.getSupersessionType getSupersessionReq = new CSPS.PartInquiry.getSupersessionType();
                            getSupersessionReq.customerPrefix = credentials.CustomerPrefix;
                            getSupersessionReq.customerCode = credentials.CustomerCode;
                            getSupersessionReq.partList = parts;

                            // The supersession, dimensions, general info, notes, price, reman and
                            // vintage cases follow the same sequence as availability: build the
                            // request, call, close, check the code, then build the collection.
                            CSPS.PartInquiry.getSupersessionResponseType respSupersession = client.getSupersession(credentials.UserID, credentials.DMSSource, getSupersessionReq);
                            client.Close();
                            CheckResponseForError(respSupersession.returnCode.description);

                            returnValue = CreateSupersessionBO(respSupersession);
                            break;
                        case WebServiceOperation.getDimensions:
                            CSPS.PartInquiry.getDimensionsType getDimensionsReq = new CSPS.PartInquiry.getDimensionsType();
                            getDimensionsReq.customerPrefix = credentials.CustomerPrefix;
                            getDimensionsReq.customerCode = credentials.CustomerCode;
                            getDimensionsReq.partList = parts;

                            CSPS.PartInquiry.getDimensionsResponseType respDimensions = client.getDimensions(credentials.UserID, credentials.DMSSource, getDimensionsReq);
                            client.Close();
                            CheckResponseForError(respDimensions.returnCode.description);

                            returnValue = CreateDimensionsBO(respDimensions);
                            break;

                        case WebServiceOperation.getGeneralInfo:
                            CSPS.PartInquiry.getGeneralInfoType getGeneralInfoReq = new CSPS.PartInquiry.getGeneralInfoType();
                            getGeneralInfoReq.customerPrefix = credentials.CustomerPrefix;
                            getGeneralInfoReq.customerCode = credentials.CustomerCode;
                            getGeneralInfoReq.partList = parts;

                            CSPS.PartInquiry.getGeneralInfoResponseType respGeneralInfo = client.getGeneralInfo(credentials.UserID, credentials.DMSSource, getGeneralInfoReq);
                            client.Close();
                            CheckResponseForError(respGeneralInfo.returnCode.description);

                            returnValue = CreateGeneralInfoBO(respGeneralInfo);
                            break;

                        case WebServiceOperation.getNotes:
                            CSPS.PartInquiry.getNotesType getNotesReq = new CSPS.PartInquiry.getNotesType();
                            getNotesReq.customerPrefix = credentials.CustomerPrefix;
                            getNotesReq.customerCode = credentials.CustomerCode;
                            getNotesReq.partList = parts;

                            CSPS.PartInquiry.getNotesResponseType respNotes = client.getNotes(credentials.UserID, credentials.DMSSource, getNotesReq);
                            client.Close();
                            CheckResponseForError(respNotes.returnCode.description);

                            returnValue = CreateNotesBO(respNotes);
                            break;
                        case WebServiceOperation.getPrice:
                            CSPS.PartInquiry.getPriceType getPriceReq = new CSPS.PartInquiry.getPriceType();
                            getPriceReq.customerPrefix = credentials.CustomerPrefix;
                            getPriceReq.customerCode = credentials.CustomerCode;
                            getPriceReq.partList = parts;
                            getPriceReq.retailCode = null;
                            // parameters needs at least two entries, and index 1 holds the order
                            // type as text. "3" becomes orderType 3 with orderTypeSpecified true,
                            // while null or "" sends no order type. Text that is not an integer
                            // makes Convert.ToInt32 throw FormatException, and a shorter array
                            // throws IndexOutOfRangeException. Either is reported with the Step0
                            // prefix.
                            if (!string.IsNullOrEmpty(parameters[1]))
                            {
                                getPriceReq.orderType = Convert.ToInt32(parameters[1]);
                                // This follows the XmlSerializer convention: the optional
                                // orderType element is written into the request only while its
                                // Specified flag is true.
                                getPriceReq.orderTypeSpecified = true;
                            }
                            else
                            {
                                getPriceReq.orderType = null;
                                getPriceReq.orderTypeSpecified = false;
                            }
                            getPriceReq.contract = null;
                            getPriceReq.pricingDate = null;

                            CSPS.PartInquiry.getPriceResponseType respPrice = client.getPrice(credentials.UserID, credentials.DMSSource, getPriceReq);
                            client.Close();
                            CheckResponseForError(respPrice.returnCode.description);

                            returnValue = CreatePriceBO(respPrice);
                            break;
                        // Reman info and vintage availability can be reached only through Execute,
                        // since GetBasicInformation does not query them.
                        case WebServiceOperation.getRemanInfo:
                            CSPS.PartInquiry.getRemanInfoType getRemanInfoReq = new CSPS.PartInquiry.getRemanInfoType();
                            getRemanInfoReq.customerPrefix = credentials.CustomerPrefix;
                            getRemanInfoReq.customerCode = credentials.CustomerCode;
                            getRemanInfoReq.partList = parts;

                            CSPS.PartInquiry.getRemanInfoResponseType respRemanInfo = client.getRemanInfo(credentials.UserID, credentials.DMSSource, getRemanInfoReq);
                            client.Close();
                            CheckResponseForError(respRemanInfo.returnCode.description);

                            returnValue = CreateRemanInfoBO(respRemanInfo);
                            break;
                        case WebServiceOperation.getVintageAvailability:
                            CSPS.PartInquiry.getVintageAvailabilityType getVintageAvailabilityReq = new CSPS.PartInquiry.getVintageAvailabilityType();
                            getVintageAvailabilityReq.customerPrefix = credentials.CustomerPrefix;
                            getVintageAvailabilityReq.customerCode = credentials.CustomerCode;
                            getVintageAvailabilityReq.partList = parts;

                            CSPS.PartInquiry.getVintageAvailabilityResponseType respVintageAvailability = client.getVintageAvailability(credentials.UserID, credentials.DMSSource, getVintageAvailabilityReq);
                            client.Close();
                            CheckResponseForError(respVintageAvailability.returnCode.description);

                            returnValue = CreateVintageAvailabilityBO(respVintageAvailability);
                            break;
                    }
                }
            }
            catch (System.TimeoutException ex)
            {
                // Same timeout text as GetBasicInformation. The step marker is not included in
                // this message.
                throw new Exception("Query timeout exceeded.  Please try again.  If you continue experiencing these timeouts, please contact IXRAREX CSPS Customer Support."
                            + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                // Wraps every other failure in a new Exception whose message is the class name,
                // the step marker and the original message in that order. Only the original
                // message text carries over.
                Exception e = new Exception("PartInquiryDataService: " + step + ex.Message);
                throw e;
            }
            // Reached only when no exception occurred. It returns the collection built by the case
            // that ran.
            return returnValue;
        }

        /// <summary>
        /// Throws a plain Exception carrying the service's description unless the description is
        /// exactly "OK". The comparison is ordinal and case-sensitive, so "ok" or "OK " also throw,
        /// and so does a null description.
        /// </summary>
        private void CheckResponseForError(string description)
        {
            if (description != "OK")
            {
                throw new System.Exception(description);
            }
        }

        /// <summary>
        /// Builds one part row for each entry in response.partList, in reply order, with child
        /// warehouse rows for warehouses that report a nonzero quantity. partList must not be null,
        /// because a foreach over null throws NullReferenceException.
        /// </summary>
        private CSPS_Parts CreateAvailabilityBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityResponseType response)
        {
            // create BO
            CSPS_Parts cspsParts = CSPS_Parts.NewCSPS_Parts();
            CSPS_Warehouses cspsWarehouses = CSPS_Warehouses.NewCSPS_Warehouses();

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityPartDetailsType partDetail in response.partList)
            {
                // AddNew creates the row inside the collection, so the row already belongs to the
                // result before its fields are filled.
                CSPS_Part cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;
                // The indicator is nullable in the reply and counts only when its Specified flag
                // is set. When it is absent, false is stored explicitly.
                if (partDetail.whAvailabilityIndicatorSpecified)
                {
                    cspsPart.WHAvailabilityIndicator = partDetail.whAvailabilityIndicator.Value;
                }
                else
                {
                    cspsPart.WHAvailabilityIndicator = false;
                }
                cspsPart.AvailabilityMsg = partDetail.availabilityMsg;
                // The part's own fields are committed with ApplyEdit before any of its warehouse
                // rows are added.
                cspsPart.ApplyEdit();

                if (partDetail.warehouseList != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityWarehouseDetailsType warehouseDetail in partDetail.warehouseList)
                    {
                        // Warehouses with a zero quantity are skipped, and any other value,
                        // negatives included, is kept. Example: quantities 5, 0 and 2 give two
                        // warehouse rows, for 5 and 2.
                        if (warehouseDetail.available_qty != 0)
                        {
                            CSPS_Warehouse cspsWarehouse = cspsPart.Warehouses.AddNew();

                            // Each warehouse row repeats its parent part's number, and AddNew on
                            // cspsPart.Warehouses attaches the row to that part.
                            cspsWarehouse.PartNumber = partDetail.partNumber;
                            cspsWarehouse.WHCode = warehouseDetail.whCode;
                            cspsWarehouse.WHDescription = warehouseDetail.whDescription;
                            cspsWarehouse.AvailableQty = warehouseDetail.available_qty;
                            cspsWarehouse.ApplyEdit();
                        }
                    }
                }
            }

            return cspsParts;
        }

        /// <summary>
        /// Same shape as the availability builder but with no warehouse rows and no indicator. The
        /// part's single quantity is copied only when available_qtySpecified is set. Otherwise
        /// PartQuantity keeps whatever value a new part row starts with.
        /// </summary>
        private CSPS_Parts CreateVintageAvailabilityBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityResponseType response)
        {
            // create BO
            CSPS_Parts cspsParts = CSPS_Parts.NewCSPS_Parts();
            CSPS_Warehouses cspsWarehouses = CSPS_Warehouses.NewCSPS_Warehouses();

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityPartDetailsType partDetail in response.partList)
            {
                CSPS_Part cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;
                if(partDetail.available_qtySpecified)
                {
                    cspsPart.PartQuantity = partDetail.available_qty.Value;
                }

                cspsPart.ApplyEdit();
            }

            return cspsParts;
        }

        /// <summary>
        /// Builds one reman row per part, each with up to three child lists of bare part numbers:
        /// new, reman and core. A null list adds no children, and a present list adds one child per
        /// string in reply order. The part is committed with ApplyEdit before its children are
        /// added.
        /// </summary>
        private CSPS_PartRemans CreateRemanInfoBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoResponseType response)
        {
            // create BO
            CSPS_PartRemans cspsParts = CSPS_PartRemans.NewCSPS_PartRemans();

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoPartDetailsType partDetail in response.partList)
            {
                CSPS_PartReman cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;
                cspsPart.ApplyEdit();

                if (partDetail.newParts != null)
                {
                    // The child collection is taken from the part row itself, so each number added
                    // below belongs to that part. The reman and core lists follow the same
                    // pattern.
                    CSPS_PartRemanNewParts cspsNewParts = cspsPart.NewParts;

                    foreach (string newPartNo in partDetail.newParts)
                    {
                        CSPS_PartRemanNewPart cspsNewPart = cspsNewParts.AddNew();
                        cspsNewPart.PartNumber = newPartNo;
                        cspsNewPart.ApplyEdit();
                    }
                }

                if (partDetail.remanParts != null)
                {
                    CSPS_PartRemanRemanParts cspsRemanParts = cspsPart.RemanParts;

                    foreach (string remanPartNo in partDetail.remanParts)
                    {
                        CSPS_PartRemanRemanPart cspsRemanPart = cspsRemanParts.AddNew();
                        cspsRemanPart.PartNumber = remanPartNo;
                        cspsRemanPart.ApplyEdit();
                    }
                }

                if (partDetail.coreParts != null)
                {
                    CSPS_PartRemanCoreParts cspsCoreParts = cspsPart.CoreParts;

                    foreach (string corePartNo in partDetail.coreParts)
                    {
                        CSPS_PartRemanCorePart cspsCorePart = cspsCoreParts.AddNew();
                        cspsCorePart.PartNumber = corePartNo;
                        cspsCorePart.ApplyEdit();
                    }
                }
            }

            return cspsParts;
        }


        /// <summary>
        /// Builds one row per part with two child lists: its substitutions, and a flat list of
        /// warehouses gathered from all of its sub-availability entries. A null list at any level
        /// adds nothing.
        /// </summary>
        private object CreateSupersessionBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionResponseType response)
        {
            // create BO
            CSPS_PartSupersessions cspsParts = CSPS_PartSupersessions.NewCSPS_PartSupersessions();
            
            // Declared once and reassigned for each part to that part's own child collections, so
            // rows never leak into another part.
            CSPS_PartSupersessionSubstitutions cspsPartSupersessionSubstitutions;
            CSPS_PartSupersessionWarehouses cspsWarehouses;

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionPartDetailsType partDetail in response.partList)
            {
                CSPS_PartSupersession cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;
                cspsPart.ApplyEdit();

                if (partDetail.substitutionList != null)
                {
                    cspsPartSupersessionSubstitutions = cspsPart.Substitutions;

                    foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSubstitutionDetailsType substitutionDetail in partDetail.substitutionList)
                    {
                        CSPS_PartSupersessionSubstitution cspsPartSupersessionSubstitution = cspsPartSupersessionSubstitutions.AddNew();
                        
                        // Substitution rows carry the queried part's number, not subFrom or subTo,
                        // which are stored separately.
                        cspsPartSupersessionSubstitution.PartNumber = partDetail.partNumber;
                        cspsPartSupersessionSubstitution.SubFrom = substitutionDetail.subFrom;
                        cspsPartSupersessionSubstitution.SubFromDescription = substitutionDetail.subFromDescription;
                        cspsPartSupersessionSubstitution.SubTo = substitutionDetail.subTo;
                        cspsPartSupersessionSubstitution.SubToDescription = substitutionDetail.subToDescription;
                        cspsPartSupersessionSubstitution.SubType = substitutionDetail.subType;
                        cspsPartSupersessionSubstitution.SubQuantity = substitutionDetail.subQuantity;
                        cspsPartSupersessionSubstitution.ReverseSub = substitutionDetail.reverseSub;
                        // Trim strips surrounding whitespace from the note. subNote must not be
                        // null, because calling Trim on null throws NullReferenceException.
                        cspsPartSupersessionSubstitution.SubNote = substitutionDetail.subNote.Trim();
                        cspsPartSupersessionSubstitution.ApplyEdit();
                    }
                }

                // Warehouses from every sub-availability entry of a part go into that part's
                // single Warehouses collection, each row tagged with its entry's partAvail.
                // Example: entry A with quantities 4 and 0 and entry B with quantity 1 give two
                // rows, one tagged A and one tagged B.
                if (partDetail.subAvailabilityList != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSubAvailabilityDetailsType subAvailabilityDetail in partDetail.subAvailabilityList)
                    {
                        if (subAvailabilityDetail.warehouseList != null)
                        {
                            cspsWarehouses = cspsPart.Warehouses;

                            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSubWarehouseDetailsType subWarehouseDetail in subAvailabilityDetail.warehouseList)
                            {
                                // Zero-quantity warehouses are skipped here as well, using the
                                // same nonzero test as the availability builder.
                                if(subWarehouseDetail.available_qty != 0)
                                {
                                    CSPS_PartSupersessionWarehouse cspsPartSupersessionWarehouse = cspsWarehouses.AddNew();

                                    cspsPartSupersessionWarehouse.PartNumber = partDetail.partNumber;
                                    cspsPartSupersessionWarehouse.PartAvail = subAvailabilityDetail.partAvail;
                                    cspsPartSupersessionWarehouse.WHCode = subWarehouseDetail.whCode;
                                    cspsPartSupersessionWarehouse.WHDescription = subWarehouseDetail.whDescription;
                                    cspsPartSupersessionWarehouse.AvailableQty = subWarehouseDetail.available_qty;
                                    cspsPartSupersessionWarehouse.ApplyEdit();
                                }
                            }
                        }
                    }
                }
            }

            return cspsParts;
        }

        /// <summary>
        /// Builds one flat row per part. Package height, length, width, weight and quantity are
        /// each copied only when their own Specified flag is set. An absent value leaves the
        /// property as a new row starts, and the other values are still copied.
        /// </summary>
        private object CreateDimensionsBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsResponseType response)
        {
            // create BO
            CSPS_PartDimensions cspsParts = CSPS_PartDimensions.NewCSPS_PartDimensions();

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsPartDetailsType partDetail in response.partList)
            {
                CSPS_PartDimension cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;

                if (partDetail.pkgHeightSpecified)
                {
                    cspsPart.PkgHeight = partDetail.pkgHeight.Value;
                }

                if (partDetail.pkgLengthSpecified)
                {
                    cspsPart.PkgLength = partDetail.pkgLength.Value;
                }

                if (partDetail.pkgWidthSpecified)
                {
                    cspsPart.PkgWidth = partDetail.pkgWidth.Value;
                }

                if (partDetail.pkgWeightSpecified)
                {
                    cspsPart.PkgWeight = partDetail.pkgWeight.Value;
                }

                if (partDetail.pkgQuantitySpecified)
                {
                    cspsPart.PkgQuantity = partDetail.pkgQuantity.Value;
                }

                cspsPart.ApplyEdit();
            }

            return cspsParts;
        }

        /// <summary>
        /// Builds one row per part with its general attributes, then child rows for model and
        /// product line entries and for bill-of-material kit components, each tagged with the part
        /// number. Nullable flags are copied only when their Specified flag is set.
        /// </summary>
        private CSPS_PartGenerals CreateGeneralInfoBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoResponseType response)
        {
            // create BO
            CSPS_PartGenerals cspsParts = CSPS_PartGenerals.NewCSPS_PartGenerals();
            CSPS_BillOfMaterials cspsBillOfMaterials = CSPS_BillOfMaterials.NewCSPS_BillOfMaterials();

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoDetailsType partDetail in response.partList)
            {
                CSPS_PartGeneral cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;
                cspsPart.LocalPartType = partDetail.localPartType;
                cspsPart.PCCCode = partDetail.pccCode;
                cspsPart.PCCDescription = partDetail.pccDescription;
                cspsPart.MPCCode = partDetail.mpcCode;
                cspsPart.MPCDescription = partDetail.mpcDescription;
                if (partDetail.epaSpecified)
                {
                    cspsPart.EPAPart = partDetail.epa.Value;
                }
                cspsPart.PartStatus = partDetail.partStatus;
                // HazardousCode is copied only together with the hazardous flag, so when
                // hazardousSpecified is false the code is ignored even if the reply carries one.
                if (partDetail.hazardousSpecified)
                {
                    cspsPart.Hazardous = partDetail.hazardous.Value;
                    cspsPart.HazardousCode= partDetail.hazardousCode;
                }
                if (partDetail.msdsSpecified)
                {
                    cspsPart.Msds = partDetail.msds.Value;
                }
                cspsPart.RemanCode = partDetail.remanCode;
                if (partDetail.dfsSpecified)
                {
                    cspsPart.DirectFromSupplier = partDetail.dfs.Value;
                }
                cspsPart.TariffSuffix= partDetail.tariffSuffix;
                cspsPart.HSTariffSuffix = partDetail.hsTariffSuffix;
                // messageBlock is copied directly into MessageBlockPresent, without a Specified
                // check.
                cspsPart.MessageBlockPresent = partDetail.messageBlock;
                cspsPart.BlockType = partDetail.blockType;
                if (partDetail.manualBigHeavySpecified)
                {
                    cspsPart.BigHeavyPart = partDetail.manualBigHeavy.Value;
                }
                cspsPart.BusinessCode = partDetail.businessCode;
                cspsPart.KitCode = partDetail.kitCode;
                // Committed before the model and bill-of-material child rows are added beneath it.
                cspsPart.ApplyEdit();

                if (partDetail.modelPLList != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoModelDetailsType modelPL in partDetail.modelPLList)
                    {
                        // A null modelPLList or billsOfMaterial adds no child rows. Otherwise
                        // there is one row per entry, in reply order.
                        CSPS_ModelPL cspsModelPL = cspsPart.ModelPLs.AddNew();
                        cspsModelPL.PartNumber = partDetail.partNumber;
                        cspsModelPL.CSPSModel = modelPL.cspsModel;
                        cspsModelPL.CommercialModelNum = modelPL.commercialModelNum;
                        cspsModelPL.CommercialModelName = modelPL.commercialModelName;
                        cspsModelPL.ProductLine = modelPL.productLine;
                        cspsModelPL.ProductLineDesc = modelPL.productLineDesc;
                        cspsModelPL.ApplyEdit();
                    }
                }

                if (partDetail.billsOfMaterial != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoBOMTypeKitComponent bom in partDetail.billsOfMaterial)
                    {
                        CSPS_BillOfMaterial cspsBOM = cspsPart.BOM.AddNew();
                        cspsBOM.PartNumber = partDetail.partNumber;
                        cspsBOM.KitNumber = bom.kitNumber;
                        cspsBOM.KitPartType = bom.kitPartType;
                        cspsBOM.KitPartNumber = bom.kitPartNumber;
                        cspsBOM.KitPartDescription = bom.kitPartDescription;
                        cspsBOM.KitQuantity = bom.kitQuantity;
                        cspsBOM.KitNotes = bom.kitNotes;
                        cspsBOM.ApplyEdit();
                    }
                }
            }

            return cspsParts;
        }

        /// <summary>
        /// Flat copy with no child lists: one row per part holding its description, additional
        /// description, dealer note and description message block.
        /// </summary>
        private object CreateNotesBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesResponseType response)
        {
            // create BO
            CSPS_PartNotes cspsParts = CSPS_PartNotes.NewCSPS_PartNotes();

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesPartDetailsType partDetail in response.partList)
            {
                CSPS_PartNote cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;
                cspsPart.AdditionalDescription = partDetail.additionalDescription;
                cspsPart.DealerNote = partDetail.dealerNote;
                cspsPart.DescriptionMessageBlock = partDetail.descriptionMessageBlock;

                cspsPart.ApplyEdit();
            }

            return cspsParts;
        }

        /// <summary>
        /// Builds one row per part with a child row for each order type. Under each order type that
        /// has a promo offer, it adds a child row for each promo scale. Unlike the other builders,
        /// the part row's ApplyEdit runs only after all its children have been added.
        /// </summary>
        private object CreatePriceBO(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceResponseType response)
        {
            // create BO
            CSPS_PartPrices cspsParts = CSPS_PartPrices.NewCSPS_PartPrices();

            foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPricePartDetailsType partDetail in response.partList)
            {
                CSPS_PartPrice cspsPart = cspsParts.AddNew();

                cspsPart.PartNumber = partDetail.partNumber;
                cspsPart.PartReturnCode = partDetail.partReturnCode;
                cspsPart.PartReturnDescription = partDetail.partReturnDescription;
                cspsPart.PartDescription = partDetail.partDescription;

                // A part with no order type list keeps an empty OrderTypes collection and still
                // gets its own fields and ApplyEdit.
                if (partDetail.orderTypeList != null)
                {
                    CSPS_PartPriceOrderTypes cspsOrderTypes = cspsPart.OrderTypes;

                    foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceOrderTypeDetailsType orderTypeDetail in partDetail.orderTypeList)
                    {
                        CSPS_PartPriceOrderType cspsOrderType = cspsOrderTypes.AddNew();

                        cspsOrderType.PartNumber = partDetail.partNumber;
                        cspsOrderType.BasicDiscountPerc = orderTypeDetail.basicDiscountPerc;
                        // Commitment and PRD amounts come as net and percentage pairs. Each half
                        // is copied only when its own Specified flag is set, so a reply can fill
                        // the net value and leave the percentage unset.
                        if(orderTypeDetail.commitmentNetSpecified)
                        {
                            cspsOrderType.CommitmentNet = orderTypeDetail.commitmentNet.Value;
                        }
                        if (orderTypeDetail.commitmentPercSpecified)
                        {
                            cspsOrderType.CommitmentPerc = orderTypeDetail.commitmentPerc.Value;
                        }
                        cspsOrderType.ConditionedPromo = orderTypeDetail.conditionedPromo;
                        cspsOrderType.CurrencyCode = orderTypeDetail.currencyCode;
                        cspsOrderType.CurrencyDescription = orderTypeDetail.currencyDescription;
                        cspsOrderType.ListPrice = orderTypeDetail.listPrice;
                        cspsOrderType.NetPrice = orderTypeDetail.netPrice;
                        cspsOrderType.OrderType = orderTypeDetail.orderType;
                        cspsOrderType.OrderTypeDescription = orderTypeDetail.orderTypeDescription;
                        cspsOrderType.PDC = orderTypeDetail.pdc;
                        if(orderTypeDetail.prdNetSpecified)
                        {
                            cspsOrderType.PRDNet = orderTypeDetail.prdNet.Value;
                        }
                        if (orderTypeDetail.prdPercSpecified)
                        {
                            cspsOrderType.PRDPerc = orderTypeDetail.prdPerc.Value;
                        }

                        // Without a promo offer, every promo field and the scale collection stay
                        // as a new order type row starts.
                        if(orderTypeDetail.promoOffer != null)
                        {
                            cspsOrderType.PromoCode = orderTypeDetail.promoOffer.promoCode;
                            cspsOrderType.PromoDescription = orderTypeDetail.promoOffer.promoDescription;
                            cspsOrderType.PromoType = orderTypeDetail.promoOffer.promoType;
                            cspsOrderType.GroupName = orderTypeDetail.promoOffer.groupName;
                            cspsOrderType.PromoScaleType = orderTypeDetail.promoOffer.promoScaleType;
                            cspsOrderType.PromoMessage = orderTypeDetail.promoOffer.promoMessage;

                            if (orderTypeDetail.promoOffer.promoScales != null)
                            {
                                CSPS_PartPriceOrderTypeScales cspsOrderTypeScales = cspsOrderType.OrderTypeScales;

                                foreach (TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPricePromoOfferScalesType promoScale in orderTypeDetail.promoOffer.promoScales)
                                {
                                    CSPS_PartPriceOrderTypeScale cspsOrderTypeScale = cspsOrderTypeScales.AddNew();
                                    // Scale rows carry both the part number and the order type of
                                    // their parent order type row, and rows are added in reply
                                    // order.
                                    cspsOrderTypeScale.PartNumber = partDetail.partNumber;
                                    cspsOrderTypeScale.OrderType = orderTypeDetail.orderType;
                                    cspsOrderTypeScale.PromoFrom = promoScale.promoFrom;
                                    cspsOrderTypeScale.PromoBenefit = promoScale.promoBenefit;
                                    cspsOrderTypeScale.PromoPayTerm = promoScale.promoPayTerm;
                                }
                            }
                        }
                    }
                }

                // Commits the part row last, after its order types and their scales have been
                // attached.
                cspsPart.ApplyEdit();
            }

            return cspsParts;
        }
    }
}
