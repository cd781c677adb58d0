/*
 * Fetches lookup lists from a SOAP configuration-data service and returns them as ADO.NET DataSets
 * named "response". Each entry point builds a ConfigurationDataClient from the credential object
 * (endpoint URL, a SimpleEndpointBehavior tagged with an operation name, user name and password)
 * and sends requests carrying the customer prefix and code. Execute serves one operation picked by
 * the WebServiceOperation enum and throws on any return code other than "OK".
 * ExecuteServiceLevelsBatch reads the shared retailOrderTypeList field, requests service levels
 * once per distinct retail/order-type pair, skips failed replies and merges the rest. Private
 * builders shape the tables, and both entry points turn two known error markers into readable
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Csla.Data;
using Csla.Serialization;
using Csla.Validation;
using Csla;
using System.Windows.Forms;
using System.Web;
using System.Xml.Schema;
using WCFMain;
using RestSharp;
using Newtonsoft.Json;
using System.ServiceModel;
using TELLATIA.WinNetStar.Business.CSPS.ConfigurationData;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// 1.5.4-6	CSPS_ConfigurationDataRelatedOperations partner invocable webservices are invoked by specifying the 'CSPS_ConfigurationData' element with the proper values.  Authenticated credentials are expected for services on this interface.
    /// </summary>
    public class IXRAREXConfigurationData
    {
        #region Local variables

        /// <summary>
        /// Input for ExecuteServiceLevelsBatch: callers fill this list with retail/order-type pairs
        /// before calling it. The list is public and mutable, and the batch never clears it, so
        /// pairs added for one call remain for later calls on the same instance. Duplicates may be
        /// added here because they are removed when the batch runs.
        /// </summary>
        public List<RetailOrderType> retailOrderTypeList = new List<RetailOrderType>();
        /// <summary>
        /// One pair of integer codes that keys a single getServiceLevelList request; the batch
        /// copies both values into the request and into every row built from its reply.
        /// </summary>
        public class RetailOrderType
        {
            public int OrderTypeCode { get; set; }
            public int RetailCode { get; set; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// If a NEW _ADDRESS is added, NEW code must be developed based on the spec in order to CALL the service for the new addresses ONLY.
        /// </summary>
        /// <param name="credentials"></param>
        /// <returns></returns>
        public DataSet ExecuteServiceLevelsBatch(CSPS_Credential credentials)
        {
            // Removes duplicate pairs so the service is called once per combination. Grouping on
            // an anonymous type compares both codes by value, and First keeps the earliest entry
            // of each group in list order. Example: (1,10),(1,10),(2,10) becomes (1,10),(2,10). An
            // empty list makes no requests and returns an empty DataSet.
            List<RetailOrderType> retailOrderTypeListDistinct = retailOrderTypeList
                                                                .GroupBy(c => new { c.OrderTypeCode, c.RetailCode })
                                                                .Select(c => c.First())
                                                                .ToList();
            // The merge target; it keeps no tables at all if the list is empty or every reply is
            // skipped.
            DataSet ds = new DataSet("response");
            try
            {
                // One client serves the whole batch: the named endpoint configuration
                // "ConfigurationData" is combined with the URL taken from the credentials. The
                // behavior added next gets a fixed operation name, since this path only calls
                // getServiceLevelList.
                ConfigurationDataClient client = new ConfigurationDataClient("ConfigurationData", credentials.URL_ConfigurationData);
                // Behaviors and credentials are set before InnerChannel is first used, because
                // using it creates the channel and after that the factory's settings can no longer
                // be changed.
                client.Endpoint.Behaviors.Add(new SimpleEndpointBehavior(credentials, "getServiceLevelList"));
                // User name and password go into the client credentials for authentication; the
                // same user id is also passed as the first argument of every operation call.
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;
                // Each distinct pair gets its own request. A reply whose return code is not "OK"
                // is only skipped, while a thrown exception ends the whole batch through the catch
                // below and the rows gathered so far are not returned.
                foreach (RetailOrderType item in retailOrderTypeListDistinct)
                {
                    // A new OperationContextScope per request gives each call its own outgoing
                    // operation context on the shared channel; disposing it at the end of the
                    // iteration restores the previous context.
                    using (new OperationContextScope(client.InnerChannel))
                    {
                        getServiceLevelListType request = new getServiceLevelListType();
                        request.customerPrefix = credentials.CustomerPrefix;
                        request.customerCode = credentials.CustomerCode;
                        request.retailCode = item.RetailCode;
                        request.orderTypeCode = item.OrderTypeCode;
                        // Besides the request body, the call passes the user id and the DMS source
                        // from the credentials as separate arguments, as every operation in this
                        // class does.
                        getServiceLevelListResponseType response = client.getServiceLevelList(credentials.UserID, credentials.DMSSource, request);
                        // Only the exact, case-sensitive text "OK" counts as success. A reply
                        // without a returnCode object throws a NullReferenceException here, which
                        // the catch rethrows.
                        if (response.returnCode.description != "OK")
                        {
                            //just skip it if it has an error on ReturnCode
                            continue;                           
                        }
                        // The batch builder stamps every row with the customer code and this
                        // pair's codes, so rows from different requests stay distinguishable once
                        // they share one table.
                        DataSet dsTemp = CreateServiceLevelListBatchDataset(response, credentials.CustomerCode, item.RetailCode, item.OrderTypeCode);
                        // Every per-request DataSet holds one table named "Main" with the same six
                        // columns, so Merge adds their rows to a single "Main" table in ds. No
                        // primary key is defined, so rows are appended rather than matched.
                        // Example: two pairs returning 3 and 2 rows give one table of 5 rows.
                        ds.Merge(dsTemp);
                        dsTemp = null;
                    }
                }
                // Closed once, after every pair has been handled; Execute instead closes inside
                // each case right after its single call.
                client.Close();
            }
            catch (Exception ex)
            {
                // Exception text containing one of two known markers is replaced by a fixed
                // user-facing message; Contains is case-sensitive, so only the exact marker text
                // matches. The new exceptions carry no inner exception. Execute repeats this
                // mapping, so a change to one copy should be made in the other.
                if (ex.Message.Contains("HPDIA0306W"))
                {
                    Exception ex1 = new Exception("This account has been temporarily locked out due to too many failed login attempts.  Please contact CSPS Customer Support for assistance.");
                    throw ex1;
                }
                else if (ex.Message.Contains("HPDIA0200W"))
                {
                    Exception ex1 = new Exception("Authentication failed.  You have used an invalid user name, password, or client certificate.  Please contact CSPS Customer support for assistance.");
                    throw ex1;
                }
                else throw ex;
            }

            // Reached only when no exception escaped; the DataSet may hold no tables.
            return ds;
        }

        /// <summary>
        /// Execute a WebService operation from the ConfigurationData namespace.
        /// </summary>
        /// <param name="op">The ws function to execute.</param>
        /// <param name="parameterCode">Array of parameter code as string variable.  Items inside the array will be converted to integers if applicable.</param>
        /// <param name="credentials"></param>
        /// <returns></returns>
        public DataSet Execute(WebServiceOperation op, string[] parameterCode, CSPS_Credential credentials)
        {
            // Every enum member has a case below, so this empty DataSet with no tables is returned
            // unchanged only for a value outside the enum.
            DataSet ds = new DataSet("response");
            try
            {
                ConfigurationDataClient client = new ConfigurationDataClient("ConfigurationData", credentials.URL_ConfigurationData);
                // The behavior receives op's name; the enum member names match the client's method
                // names, so the text given to the behavior is the name of the operation this
                // client is about to call.
                client.Endpoint.Behaviors.Add(new SimpleEndpointBehavior(credentials, op.ToString()));
                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;
                // Each case makes exactly one call inside this scope and then closes the client,
                // so a new client is created on every Execute invocation.
                using (new OperationContextScope(client.InnerChannel))
                {
                    // Each case follows the same order: build the request with the customer prefix
                    // and code, call the matching client method, close the client, check the
                    // return code, then build the DataSet. An error reply therefore still closes
                    // the client before its exception is thrown.
                    switch (op)
                    {
                        case WebServiceOperation.getWarehouseList:
                            #region getWarehouseList
                            getWarehouseListType getWarehouseListRequest = new getWarehouseListType();
                            getWarehouseListRequest.customerPrefix = credentials.CustomerPrefix;
                            getWarehouseListRequest.customerCode = credentials.CustomerCode;
                            getWarehouseListResponseType getWarehouseListResponse = client.getWarehouseList(credentials.UserID, credentials.DMSSource, getWarehouseListRequest);
                            client.Close();
                            // Throws with the service's description as message when it is not
                            // "OK"; the catch below rethrows it unchanged unless the text contains
                            // one of the two known markers.
                            CheckResponseForError(getWarehouseListResponse.returnCode.description);
                            // CreateGenericDataset chooses its fill routine from the runtime class
                            // name of the response, not from op.
                            ds = CreateGenericDataset(getWarehouseListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getOrderTypeList:
                            #region getOrderTypeList
                            getOrderTypeListType getOrderTypeListRequest = new getOrderTypeListType();
                            getOrderTypeListRequest.customerPrefix = credentials.CustomerPrefix;
                            getOrderTypeListRequest.customerCode = credentials.CustomerCode;
                            getOrderTypeListResponseType getOrderTypeListResponse = client.getOrderTypeList(credentials.UserID, credentials.DMSSource, getOrderTypeListRequest);
                            client.Close();
                            CheckResponseForError(getOrderTypeListResponse.returnCode.description);
                            ds = CreateGenericDataset(getOrderTypeListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getOrderTypeListByAddress:
                            #region getOrderTypeListByAddress
                            getOrderTypeListByAddressType getOrderTypeListByAddressRequest = new getOrderTypeListByAddressType();
                            getOrderTypeListByAddressRequest.customerPrefix = credentials.CustomerPrefix;
                            getOrderTypeListByAddressRequest.customerCode = credentials.CustomerCode;
                            // parameterCode[0] must hold the retail code as a decimal integer. A
                            // null array, a missing element or non-numeric text makes this line
                            // throw, and the catch rethrows it. The cases without parameters never
                            // read parameterCode, so it may be null for them.
                            getOrderTypeListByAddressRequest.retailCode = int.Parse(parameterCode[0]);
                            getOrderTypeListByAddressResponseType getOrderTypeListByAddressResponse = client.getOrderTypeListByAddress(credentials.UserID, credentials.DMSSource, getOrderTypeListByAddressRequest);
                            client.Close();
                            CheckResponseForError(getOrderTypeListByAddressResponse.returnCode.description);
                            ds = CreateGenericDataset(getOrderTypeListByAddressResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getOrderLineStatusList:
                            #region getOrderLineStatusList
                            getOrderLineStatusListType getOrderLineStatusListRequest = new getOrderLineStatusListType();
                            getOrderLineStatusListRequest.customerPrefix = credentials.CustomerPrefix;
                            getOrderLineStatusListRequest.customerCode = credentials.CustomerCode;
                            getOrderLineStatusListResponseType getOrderLineStatusListResponse = client.getOrderLineStatusList(credentials.UserID, credentials.DMSSource, getOrderLineStatusListRequest);
                            client.Close();
                            CheckResponseForError(getOrderLineStatusListResponse.returnCode.description);
                            ds = CreateGenericDataset(getOrderLineStatusListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getInvoiceDocumentTypeList:
                            #region getInvoiceDocumentTypeList
                            // The request type for this operation is getInvoiceDocumentType,
                            // without the List suffix the other request types have.
                            getInvoiceDocumentType getInvocdeDocumentTypeListRequest = new getInvoiceDocumentType();
                            getInvocdeDocumentTypeListRequest.customerPrefix = credentials.CustomerPrefix;
                            getInvocdeDocumentTypeListRequest.customerCode = credentials.CustomerCode;
                            getInvoiceDocumentTypeListResponseType getInvocdeDocumentTypeListResponse = client.getInvoiceDocumentTypeList(credentials.UserID, credentials.DMSSource, getInvocdeDocumentTypeListRequest);
                            client.Close();
                            CheckResponseForError(getInvocdeDocumentTypeListResponse.returnCode.description);
                            ds = CreateGenericDataset(getInvocdeDocumentTypeListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getClaimReasonList:
                            #region getClaimReasonList
                            getClaimReasonListType getClaimReasonListRequest = new getClaimReasonListType();
                            getClaimReasonListRequest.customerPrefix = credentials.CustomerPrefix;
                            getClaimReasonListRequest.customerCode = credentials.CustomerCode;
                            getClaimReasonListResponseType getClaimReasonListResponse = client.getClaimReasonList(credentials.UserID, credentials.DMSSource, getClaimReasonListRequest);
                            client.Close();
                            CheckResponseForError(getClaimReasonListResponse.returnCode.description);
                            // Claim reasons use the dedicated wide builder, so this operation
                            // returns every flag and field setting of each reason.
                            // CreateGenericDataset also has a claim reason branch, which keeps
                            // only code and description.
                            ds = CreateClaimReasonListDataset(getClaimReasonListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getClaimStatusList:
                            #region getClaimStatusList
                            getClaimStatusListType getClaimStatusListRequest = new getClaimStatusListType();
                            getClaimStatusListRequest.customerPrefix = credentials.CustomerPrefix;
                            getClaimStatusListRequest.customerCode = credentials.CustomerCode;
                            getClaimStatusListResponseType getClaimStatusListResponse = client.getClaimStatusList(credentials.UserID, credentials.DMSSource, getClaimStatusListRequest);
                            client.Close();
                            CheckResponseForError(getClaimStatusListResponse.returnCode.description);
                            ds = CreateGenericDataset(getClaimStatusListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getBuybackStatusList:
                            #region getBuybackStatusList
                            getBuybackStatusListType getBuybackStatusListRequest = new getBuybackStatusListType();
                            getBuybackStatusListRequest.customerPrefix = credentials.CustomerPrefix;
                            getBuybackStatusListRequest.customerCode = credentials.CustomerCode;
                            getBuybackStatusListResponseType getBuybackStatusListResponse = client.getBuybackStatusList(credentials.UserID, credentials.DMSSource, getBuybackStatusListRequest);
                            client.Close();
                            CheckResponseForError(getBuybackStatusListResponse.returnCode.description);
                            ds = CreateGenericDataset(getBuybackStatusListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getBuybackTypeList:
                            #region getBuybackTypeList
                            getBuybackTypeListType getBuybackTypeListRequest = new getBuybackTypeListType();
                            getBuybackTypeListRequest.customerPrefix = credentials.CustomerPrefix;
                            getBuybackTypeListRequest.customerCode = credentials.CustomerCode;
                            getBuybackTypeListResponseType getBuybackTypeListResponse = client.getBuybackTypeList(credentials.UserID, credentials.DMSSource, getBuybackTypeListRequest);
                            client.Close();
                            CheckResponseForError(getBuybackTypeListResponse.returnCode.description);
                            ds = CreateGenericDataset(getBuybackTypeListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getBDAsubSystems:
                            #region getBDAsubSystems
                            getBDAsubSystemsType getBDAsubSystemsRequest = new getBDAsubSystemsType();
                            getBDAsubSystemsRequest.customerPrefix = credentials.CustomerPrefix;
                            getBDAsubSystemsRequest.customerCode = credentials.CustomerCode;
                            getBDAsubSystemsResponseType getBDAsubSystemsResponse = client.getBDAsubSystems(credentials.UserID, credentials.DMSSource, getBDAsubSystemsRequest);
                            client.Close();
                            CheckResponseForError(getBDAsubSystemsResponse.returnCode.description);
                            ds = CreateGenericDataset(getBDAsubSystemsResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getSurchargeTypeList:
                            #region getSurchargeTypeList
                            getSurchargeTypeListType getSurchargeTypeListRequest = new getSurchargeTypeListType();
                            getSurchargeTypeListRequest.customerPrefix = credentials.CustomerPrefix;
                            getSurchargeTypeListRequest.customerCode = credentials.CustomerCode;
                            getSurchargeTypeListResponseType getSurchargeTypeListResponse = client.getSurchargeTypeList(credentials.UserID, credentials.DMSSource, getSurchargeTypeListRequest);
                            client.Close();
                            CheckResponseForError(getSurchargeTypeListResponse.returnCode.description);
                            ds = CreateGenericDataset(getSurchargeTypeListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getCarrierList:
                            #region getCarrierList
                            getCarrierListType getCarrierListRequest = new getCarrierListType();
                            getCarrierListRequest.customerPrefix = credentials.CustomerPrefix;
                            getCarrierListRequest.customerCode = credentials.CustomerCode;
                            getCarrierListResponseType getCarrierListResponse = client.getCarrierList(credentials.UserID, credentials.DMSSource, getCarrierListRequest);
                            // As in the other cases the client is closed here before the
                            // result is built.
                            client.Close();
                            CheckResponseForError(getCarrierListResponse.returnCode.description);
                            ds = CreateGenericDataset(getCarrierListResponse);
                            break;
                            #endregion
                        case WebServiceOperation.getServiceLevelList:
                            #region getServiceLevelList
                            getServiceLevelListType getServiceLevelListRequest = new getServiceLevelListType();
                            getServiceLevelListRequest.customerPrefix = credentials.CustomerPrefix;
                            getServiceLevelListRequest.customerCode = credentials.CustomerCode;
                            // parameterCode must hold at least two integers, in this order:
                            // element 0 is the retail code and element 1 the order type code.
                            // Example: {"12","3"} asks for retail 12 and order type 3.
                            getServiceLevelListRequest.retailCode = int.Parse(parameterCode[0]);
                            getServiceLevelListRequest.orderTypeCode = int.Parse(parameterCode[1]);
                            getServiceLevelListResponseType getServiceLevelListResponse = client.getServiceLevelList(credentials.UserID, credentials.DMSSource, getServiceLevelListRequest);
                            client.Close();
                            CheckResponseForError(getServiceLevelListResponse.returnCode.description);
                            // Unlike the batch, which builds one flat table, this single call
                            // returns the two-table warehouse and service-level layout joined by a
                            // relation.
                            ds = CreateServiceLevelListDataset(getServiceLevelListResponse);
                            break;
                            #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Same marker translation as in ExecuteServiceLevelsBatch; a description thrown by
                // CheckResponseForError passes through here too and is translated if it contains a
                // marker.
                if (ex.Message.Contains("HPDIA0306W"))
                {
                    Exception ex1 = new Exception("This account has been temporarily locked out due to too many failed login attempts.  Please contact CSPS Customer Support for assistance.");
                    throw ex1;
                }
                else if (ex.Message.Contains("HPDIA0200W"))
                {
                    Exception ex1 = new Exception("Authentication failed.  You have used an invalid user name, password, or client certificate.  Please contact CSPS Customer support for assistance.");
                    throw ex1;
                }
                else throw ex;
            }

            // Holds the DataSet built by the matching case, or the empty default when no case ran.
            return ds;
        }

        /// <summary>
        /// Each member names one service operation handled by Execute's switch. Its text is also
        /// given to SimpleEndpointBehavior through ToString, so renaming a member changes that
        /// value as well as the case it selects.
        /// </summary>
        public enum WebServiceOperation
        {
            getWarehouseList,
            getOrderTypeList,
            getOrderTypeListByAddress,
            getOrderLineStatusList,
            getInvoiceDocumentTypeList,
            getClaimReasonList,
            getClaimStatusList,
            getBuybackStatusList,
            getBuybackTypeList,
            getBDAsubSystems,
            getSurchargeTypeList,
            getCarrierList,
            getServiceLevelList
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Check for errors in case this is the 2nd or later request in the same batch.
        /// </summary>
        /// <param name="description"></param>
        private void CheckResponseForError(string description)
        {
            // Exact, case-sensitive comparison with "OK"; any other value, null and empty
            // included, becomes a plain Exception. Only Execute calls this, whereas the batch
            // skips such replies without throwing.
            if (description != "OK")
                throw new Exception(description);
        }

        /// <summary>
        /// Builds one "ClaimReason" table with nineteen typed columns and one row per claim reason;
        /// each column also gets a caption for display.
        /// </summary>
        private DataSet CreateClaimReasonListDataset(getClaimReasonListResponseType response)
        {
            DataSet ds = new DataSet("response");
            DataTable dt = new DataTable();
            dt.TableName = "ClaimReason";
            DataRow dr;

            // The array size matches the nineteen columns assigned below at indexes 0 to 18; a
            // column added later needs both a larger array and its own slot.
            DataColumn[] dcs = new DataColumn[19];
            DataColumn dc = new DataColumn();
            dc.ColumnName = "code"; dc.DataType = typeof(string); dc.Caption = "Code";
            dcs[0] = dc;
            dc = new DataColumn();
            dc.ColumnName = "description"; dc.DataType = typeof(string); dc.Caption = "Description";
            dcs[1] = dc;
            dc = new DataColumn();
            dc.ColumnName = "stockReturn"; dc.DataType = typeof(bool); dc.Caption = "Stock Return";
            dcs[2] = dc;
            dc = new DataColumn();
            dc.ColumnName = "hazardousAllowed"; dc.DataType = typeof(bool); dc.Caption = "Hazardous Allowed";
            dcs[3] = dc;
            dc = new DataColumn();
            dc.ColumnName = "minimumAmount"; dc.DataType = typeof(decimal); dc.Caption = "Minimum Amount";
            dcs[4] = dc;
            dc = new DataColumn();
            dc.ColumnName = "daysForStockReturn"; dc.DataType = typeof(int); dc.Caption = "Days For Stock Return";
            dcs[5] = dc;
            dc = new DataColumn();
            dc.ColumnName = "daysToComplaints"; dc.DataType = typeof(int); dc.Caption = "Days to Complaint";
            dcs[6] = dc;
            dc = new DataColumn();
            dc.ColumnName = "claimType"; dc.DataType = typeof(string); dc.Caption = "Claim Type";
            dcs[7] = dc;
            dc = new DataColumn();
            dc.ColumnName = "receivedPart"; dc.DataType = typeof(string); dc.Caption = "Received Part Field";
            dcs[8] = dc;
            dc = new DataColumn();
            dc.ColumnName = "deliveryDocument"; dc.DataType = typeof(string); dc.Caption = "Delivery Document Field";
            dcs[9] = dc;
            dc = new DataColumn();
            dc.ColumnName = "deliveryDocumentDate"; dc.DataType = typeof(string); dc.Caption = "Delivery Document Date Field";
            dcs[10] = dc;
            dc = new DataColumn();
            dc.ColumnName = "creditPrice"; dc.DataType = typeof(string); dc.Caption = "Credit Price Field";
            dcs[11] = dc;
            dc = new DataColumn();
            dc.ColumnName = "basicDiscountPerc"; dc.DataType = typeof(string); dc.Caption = "Basic Discount Pct Field";
            dcs[12] = dc;
            dc = new DataColumn();
            dc.ColumnName = "extraDiscountPerc"; dc.DataType = typeof(string); dc.Caption = "Extra Discount Pct Field";
            dcs[13] = dc;
            dc = new DataColumn();
            dc.ColumnName = "VAT"; dc.DataType = typeof(string); dc.Caption = "VAT Field";
            dcs[14] = dc;
            dc = new DataColumn();
            dc.ColumnName = "caseNumber"; dc.DataType = typeof(string); dc.Caption = "Case Field";
            dcs[15] = dc;
            dc = new DataColumn();
            dc.ColumnName = "notes"; dc.DataType = typeof(string); dc.Caption = "Notes Field";
            dcs[16] = dc;
            dc = new DataColumn();
            dc.ColumnName = "surcharges"; dc.DataType = typeof(string); dc.Caption = "Surcharges Field";
            dcs[17] = dc;
            dc = new DataColumn();
            dc.ColumnName = "invoiceNumber"; dc.DataType = typeof(string); dc.Caption = "Invoice Number Field";
            dcs[18] = dc;

            // AddRange adds the columns in array order, which is the column order callers see.
            dt.Columns.AddRange(dcs);

            // A null claimReasonList makes this foreach throw; an empty list yields a table with
            // all columns and no rows.
            foreach (claimReasonInstance item in response.claimReasonList)
            {
                dr = dt.NewRow();
                dr["code"] = item.code;
                dr["description"] = item.description;
                // The Specified flags tell whether the optional element was present in the reply.
                // The two boolean columns fall back to false when it was not, while the decimal
                // and int columns are left unassigned and stay DBNull. Example: a reason without
                // minimumAmount shows DBNull there, not 0.
                if (item.stockReturnSpecified)
                    dr["stockReturn"] = item.stockReturn;
                else
                    dr["stockReturn"] = false;
                if (item.hazardousAllowedSpecified)
                    dr["hazardousAllowed"] = item.hazardousAllowed;
                else
                    dr["hazardousAllowed"] = false;
                if (item.minimumAmountSpecified)
                    dr["minimumAmount"] = item.minimumAmount;
                if (item.daysForStockReturnSpecified)
                    dr["daysForStockReturn"] = item.daysForStockReturn;
                if (item.daysToComplaintSpecified)
                    dr["daysToComplaints"] = item.daysToComplaint;
                dr["claimType"] = item.claimType;
                // All fieldToEnable values go into string columns; fieldToEnable must be present
                // on every item, or the first access to it throws.
                dr["receivedPart"] = item.fieldToEnable.receivedPart;
                dr["deliveryDocument"] = item.fieldToEnable.deliveryDocument;
                dr["deliveryDocumentDate"] = item.fieldToEnable.deliveryDocumentDate;
                dr["creditPrice"] = item.fieldToEnable.creditPrice;
                dr["basicDiscountPerc"] = item.fieldToEnable.basicDiscount_Perc;
                dr["extraDiscountPerc"] = item.fieldToEnable.extraDiscount_Perc;
                dr["VAT"] = item.fieldToEnable.VAT;
                dr["caseNumber"] = item.fieldToEnable.caseNumber;
                dr["notes"] = item.fieldToEnable.notes;
                dr["surcharges"] = item.fieldToEnable.surcharges;
                dr["invoiceNumber"] = item.fieldToEnable.invoiceNumber;
                dt.Rows.Add(dr);
            }

            // The table is attached only after all rows are filled.
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Builds the flat "Main" table used by the batch: one row per service level of each
        /// warehouse, each row stamped with the customer, retail and order type codes passed in, so
        /// replies from many requests can be merged and still told apart.
        /// </summary>
        private DataSet CreateServiceLevelListBatchDataset(getServiceLevelListResponseType response, string customerCode, int retailCode, int ordertypeCode)
        {
            DataSet ds = new DataSet("response");
            DataTable dt = new DataTable();
            DataRow dr;
            DataColumn[] dcs = new DataColumn[6];

            dt.TableName = "Main";
            // These names and types must stay the same on every call so DataSet.Merge in the batch
            // unites the tables; WarehouseCode is Int32 here, while CreateServiceLevelListDataset
            // stores WHCode as String.
            dcs[0] = new DataColumn("CustomerCode", System.Type.GetType("System.String"));
            dcs[1] = new DataColumn("RetailCode", System.Type.GetType("System.Int32"));
            dcs[2] = new DataColumn("OrderTypeCode", System.Type.GetType("System.Int32"));
            dcs[3] = new DataColumn("WarehouseCode", System.Type.GetType("System.Int32"));
            dcs[4] = new DataColumn("CarrierCode", System.Type.GetType("System.String"));
            dcs[5] = new DataColumn("UpgradeDowngrade", System.Type.GetType("System.String"));
            dt.Columns.AddRange(dcs);

            // A null warehouseList makes this foreach throw; an empty one returns a table with no
            // rows, which adds nothing when merged.
            foreach (warehouseSLType whtypes in response.warehouseList)
            {
                // A warehouse without service levels still yields one row, with empty strings for
                // carrier and upgrade/downgrade, so it is not lost from the result. Example:
                // warehouse A with two levels and B with none give three rows.
                if (whtypes.serviceLevels != null)
                {
                    foreach (warehouseSLTypeServiceLevels sltypes in whtypes.serviceLevels)
                    {
                        dr = dt.NewRow();
                        dr["CustomerCode"] = customerCode;
                        dr["RetailCode"] = retailCode;
                        dr["OrderTypeCode"] = ordertypeCode;
                        dr["WarehouseCode"] = whtypes.whCode;
                        dr["CarrierCode"] = sltypes.carrierCode;
                        dr["UpgradeDowngrade"] = sltypes.upgradeDowngrade;
                        dt.Rows.Add(dr);
                    }
                }
                else
                {
                    dr = dt.NewRow();
                    dr["CustomerCode"] = customerCode;
                    dr["RetailCode"] = retailCode;
                    dr["OrderTypeCode"] = ordertypeCode;
                    dr["WarehouseCode"] = whtypes.whCode;
                    dr["CarrierCode"] = string.Empty;
                    dr["UpgradeDowngrade"] = string.Empty;
                    dt.Rows.Add(dr);
                }
            }

            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Builds two tables for a single service-level reply: "Main" with one row per warehouse
        /// and its availableSL flag, and "ServiceLevel" with one row per carrier level, linked on
        /// WHCode.
        /// </summary>
        private DataSet CreateServiceLevelListDataset(getServiceLevelListResponseType response)
        {
            DataSet ds = new DataSet("response");
            DataTable dtMain = new DataTable();
            dtMain.TableName = "Main";
            DataRow dr;
            DataColumn dc = new DataColumn("WHCode", System.Type.GetType("System.String"));
            dtMain.Columns.Add(dc);
            dc = new DataColumn("AvailableSL", System.Type.GetType("System.Boolean"));
            dtMain.Columns.Add(dc);

            DataTable dtServiceLevel = new DataTable();
            dtServiceLevel.TableName = "ServiceLevel";
            DataRow drs;
            DataColumn dcs = new DataColumn("WHCode", System.Type.GetType("System.String"));
            dtServiceLevel.Columns.Add(dcs);
            dcs = new DataColumn("CarrierCode", System.Type.GetType("System.String"));
            dtServiceLevel.Columns.Add(dcs);
            dcs = new DataColumn("UpgradeDowngrade", System.Type.GetType("System.String"));
            dtServiceLevel.Columns.Add(dcs);

            // Every warehouse gets a Main row, even when serviceLevels is null; only warehouses
            // that list levels add child rows.
            foreach (warehouseSLType whtypes in response.warehouseList)
            {
                dr = dtMain.NewRow();
                dr["WHCode"] = whtypes.whCode;
                dr["AvailableSL"] = whtypes.availableSL;
                dtMain.Rows.Add(dr);

                if (whtypes.serviceLevels != null)
                {
                    foreach (warehouseSLTypeServiceLevels sltypes in whtypes.serviceLevels)
                    {
                        drs = dtServiceLevel.NewRow();
                        drs["WHCode"] = whtypes.whCode;
                        drs["CarrierCode"] = sltypes.carrierCode;
                        drs["UpgradeDowngrade"] = sltypes.upgradeDowngrade;
                        dtServiceLevel.Rows.Add(drs);
                    }
                }
            }

            // Both tables must belong to ds before the relation between them can be added.
            ds.Tables.Add(dtMain);
            ds.Tables.Add(dtServiceLevel);

            // The relation is created with constraints, which puts a unique constraint on
            // Main.WHCode, so a reply listing the same warehouse code twice throws when the
            // relation is added. Every ServiceLevel row has a parent because both rows come from
            // the same warehouse in the loop above.
            DataColumn[] dm = new DataColumn[1];
            dm[0] = dtMain.Columns["WHCode"];
            DataColumn[] ds1 = new DataColumn[1];
            ds1[0] = dtServiceLevel.Columns["WHCode"];
            DataRelation dRelationRetailCode;
            dRelationRetailCode = new DataRelation("Retail Code Service levels", dm, ds1);
            ds.Relations.Add(dRelationRetailCode);

            return ds;
        }

        /// <summary>
        /// Turns any of twelve list response types into a "Main" table with Code, Description and
        /// Treatment columns. The parameter is typed object because the fill routine is chosen from
        /// the runtime class name of the response.
        /// </summary>
        private DataSet CreateGenericDataset(object response)
        {
            DataSet ds = new DataSet("response");
            DataTable dt = new DataTable();
            dt.TableName = "Main";
            DataRow dr;
            DataColumn dc = new DataColumn("Code", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);
            dc = new DataColumn("Description", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);
            dc = new DataColumn("Treatment", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);

            #region Look at Response

            // Only the simple class name, without namespace, is compared; each case then casts
            // response to the matching proxy type before reading its list.
            string type = response.GetType().Name;

            switch (type)
            {
                case "getWarehouseListResponseType":
                    #region Fill the dataset
                    foreach (warehouseType whc in ((getWarehouseListResponseType)response).warehouseList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = whc.code;
                        // In every branch a null or empty description is replaced by a fixed
                        // placeholder, so the Description column is never empty. Treatment is
                        // filled only by the two order-type branches and stays DBNull elsewhere.
                        if (string.IsNullOrEmpty(whc.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = whc.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getOrderTypeListResponseType":
                    #region Fill the dataset
                    // Both order-type responses share the orderTypeType item class and are the
                    // only ones that fill Treatment.
                    foreach (orderTypeType otc in ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListResponseType)response).orderTypeList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = otc.code;
                        if (string.IsNullOrEmpty(otc.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = otc.description;

                        dr["Treatment"] = otc.treatment;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getOrderTypeListByAddressResponseType":
                    #region Fill the dataset
                    foreach (orderTypeType otc in ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressResponseType)response).orderTypeList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = otc.code;
                        if (string.IsNullOrEmpty(otc.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = otc.description;
                        dr["Treatment"] = otc.treatment;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getOrderLineStatusListResponseType":
                    #region Fill the dataset
                    foreach (codeDescription cd in ((getOrderLineStatusListResponseType)response).orderLineStatusList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cd.code;
                        if (string.IsNullOrEmpty(cd.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cd.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getInvoiceDocumentTypeListResponseType":
                    #region Fill the dataset
                    foreach (codeDescription cd in ((getInvoiceDocumentTypeListResponseType)response).invoiceDocumentList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cd.code;
                        if (string.IsNullOrEmpty(cd.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cd.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getClaimReasonListResponseType":
                    #region Fill the dataset
                    // This branch keeps only code and description of each claim reason; the wide
                    // claim reason layout comes from CreateClaimReasonListDataset instead.
                    foreach (claimReasonInstance cri in ((getClaimReasonListResponseType)response).claimReasonList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cri.code;
                        if (string.IsNullOrEmpty(cri.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cri.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getClaimStatusListResponseType":
                    #region Fill the dataset
                    foreach (codeDescription cd in ((getClaimStatusListResponseType)response).claimStatusList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cd.code;
                        if (string.IsNullOrEmpty(cd.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cd.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getBuybackStatusListResponseType":
                    #region Fill the dataset
                    foreach (codeDescription cd in ((getBuybackStatusListResponseType)response).buybackStatusList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cd.code;
                        if (string.IsNullOrEmpty(cd.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cd.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getBuybackTypeListResponseType":
                    #region Fill the dataset
                    foreach (codeDescription cd in ((getBuybackTypeListResponseType)response).buybackTypeList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cd.code;
                        if (string.IsNullOrEmpty(cd.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cd.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getBDAsubSystemsResponseType":
                    #region Fill the dataset
                    foreach (codeDescription cd in ((getBDAsubSystemsResponseType)response).BDAsubSystemList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cd.code;
                        if (string.IsNullOrEmpty(cd.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cd.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getSurchargeTypeListResponseType":
                    #region Fill the dataset
                    foreach (codeDescription cd in ((getSurchargeTypeListResponseType)response).surchargeTypeList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = cd.code;
                        if (string.IsNullOrEmpty(cd.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = cd.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                case "getCarrierListResponseType":
                    #region Fill the dataset
                    foreach (carrierType carrierTypes in ((getCarrierListResponseType)response).carrierList)
                    {
                        dr = dt.NewRow();
                        dr["Code"] = carrierTypes.code;
                        if (string.IsNullOrEmpty(carrierTypes.description))
                            dr["Description"] = "No description provided";
                        else
                            dr["Description"] = carrierTypes.description;
                        dt.Rows.Add(dr);
                    }
                    break;
                #endregion
                default:
                    // Any response type without a branch ends here; a new list operation added to
                    // Execute that uses this builder needs a case keyed by its response class
                    // name.
                    throw new Exception("No routine exists for: " + type);
            }

            #endregion

            // The table is attached only after filling; a list with no items still yields a table
            // with its three columns and no rows.
            ds.Tables.Add(dt);

            return ds;
        }
        #endregion
    }
}
