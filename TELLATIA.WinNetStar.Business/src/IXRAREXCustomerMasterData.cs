/*
 * Calls a customer master data web service through the generated WCF client and returns either a
 * success flag or the reply reshaped into an ADO.NET DataSet. Each call builds its own client from
 * the credential's endpoint address, adds an endpoint behavior that is given the credential and
 * the operation name, sets the user name and password, and then makes exactly one service call
 * inside an OperationContextScope. The request's customer prefix and code always come from the
 * credential, never from the caller. A reply counts as successful only when its return description
 * is exactly "OK". ManageRetailShipTo reports failure through its return value and ref parameters.
 * Execute throws on failure, and on success it hands the reply to one of three private builders
 * that turn the reply into named tables joined by DataRelations.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Data.SqlClient;
using TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Holds no fields, so every method works only from its arguments and the service reply, and no
    /// call affects another.
    /// </summary>
    public class IXRAREXCustomerMasterData
    {
        /// <summary>
        /// Returns true only when the service answers "OK", and then writes the new or updated
        /// retail code into retailCode. On a non-OK reply it fills returnCode and returnDescription
        /// and returns false, leaving retailCode as passed. When any exception occurs it returns
        /// false and leaves all three ref values as the caller passed them, so callers must not
        /// read returnCode on that path.
        /// </summary>
        public bool ManageRetailShipTo(manageRetailShipToType typeManageRetailShipToType, ref int retailCode, ref string returnCode, ref string returnDescription, CSPS_Credential credentials)
        {
            try
            {
                // A fresh client is built on every call, using the endpoint configuration named
                // "CustomerMasterData" with its address replaced by the credential's URL.
                CustomerMasterDataClient client = new CustomerMasterDataClient("CustomerMasterData", credentials.URL_CustomerMasterData);
                // The behavior and the user name credentials must be set before InnerChannel is
                // first read on the using line below. Reading it opens the channel factory, and
                // WCF does not accept changes to behaviors or credentials after that.
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "manageRetailShipTo"));

                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                // The scope makes this client's channel the current OperationContext for the call
                // and restores the previous context when the block ends.
                using (new OperationContextScope(client.InnerChannel))
                {
                    // These assignments change the caller's request object. Any customer code or
                    // prefix the caller placed on it is replaced by the credential's values.
                    typeManageRetailShipToType.customerCode = credentials.CustomerCode;
                    typeManageRetailShipToType.customerPrefix = credentials.CustomerPrefix;

                    // The user ID and DMS source from the credential are sent as separate
                    // arguments alongside the request body.
                    manageRetailShipToResponseType response = client.manageRetailShipTo(credentials.UserID, credentials.DMSSource, typeManageRetailShipToType);

                    // The client is closed before the reply is inspected, because the reply object
                    // is already fully received and no longer needs the channel.
                    client.Close();

                    // Success is decided by the description text alone, compared case-sensitively.
                    // For example, a reply with description "ok" or "OK " takes the failure branch
                    // even if its code looks like success.
                    if (response.returnCode.description != @"OK")
                    {
                        returnCode = response.returnCode.code;
                        returnDescription = response.returnCode.description;

                        return false;
                    }

                    // If the service answers "OK" but leaves retailShipTo empty, this line throws
                    // a NullReferenceException, and the catch below turns it into a false result.
                    retailCode = response.retailShipTo.retailCode;
                }
            }
            catch (Exception ex)
            {
                // The exception is only written to the console. The caller receives nothing beyond
                // false, and returnCode and returnDescription keep whatever values they had before
                // the call.
                Console.WriteLine(ex.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Member names are passed to the endpoint behavior as text through op.ToString(). Renaming
        /// a member therefore changes the operation name the behavior receives.
        /// </summary>
        public enum WebServiceOperation
        {
            getCustomerDetails,
            getRetailShipTo,
            getContract
        }

        /// <summary>
        /// The meaning of parameterCode depends on op. getCustomerDetails ignores it, so it may be
        /// null. getRetailShipTo needs an integer retail code in [0] and "true" or "false" in [1].
        /// getContract needs integers in [0] (retail code) and [1] (order type). For example, op
        /// getRetailShipTo with {"42", "false"} asks for retail code 42 with enabledRetailShipTo
        /// false. Parse errors, a too-short array, service faults and non-OK replies all reach the
        /// caller as exceptions.
        /// </summary>
        public DataSet Execute(WebServiceOperation op, string[] parameterCode, CSPS_Credential credentials)
        {
            // This empty DataSet is returned unchanged only when op is a value outside the three
            // enum members, because the switch has no default branch.
            DataSet ret = new DataSet("response");

            try
            {
                CustomerMasterDataClient client = new CustomerMasterDataClient("CustomerMasterData", credentials.URL_CustomerMasterData);
                // The operation name passed to the behavior is the enum member name. For example,
                // WebServiceOperation.getContract gives "getContract".
                client.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, op.ToString()));

                client.ClientCredentials.UserName.UserName = credentials.UserID;
                client.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (new OperationContextScope(client.InnerChannel))
                {
                    // Every case follows the same order: build the request, call, close the
                    // client, check the description, then build the DataSet.
                    switch (op)
                    {
                        case WebServiceOperation.getCustomerDetails:
                            // Only the credential's prefix and code identify the customer here.
                            // The parameterCode array is not read.
                            getCustomerDetailsType typegetCustomerDetailsType = new getCustomerDetailsType()
                            {
                                customerPrefix = credentials.CustomerPrefix,
                                customerCode = credentials.CustomerCode
                            };

                            getCustomerDetailsResponseType getCustomerDetailsResponse = client.getCustomerDetails(credentials.UserID, credentials.DMSSource, typegetCustomerDetailsType);

                            client.Close();

                            // The check runs before the builder, so a non-OK reply throws and
                            // never reaches CreateCustomerDetailsDataset.
                            CheckResponseForError(getCustomerDetailsResponse.returnCode.description);
                            ret = CreateCustomerDetailsDataset(getCustomerDetailsResponse);

                            break;
                        case WebServiceOperation.getRetailShipTo:
                            // int.Parse and bool.Parse throw a FormatException on text such as
                            // "abc" or "yes". bool.Parse accepts "true" and "false" in any letter
                            // case.
                            getRetailShipToType typegetRetailShipToType = new getRetailShipToType()
                            {
                                customerPrefix = credentials.CustomerPrefix,
                                customerCode = credentials.CustomerCode,
                                retailCode = int.Parse(parameterCode[0]),
                                enabledRetailShipTo = bool.Parse(parameterCode[1])
                            };

                            getRetailShipToResponseType getRetailShipToResponse = client.getRetailShipTo(credentials.UserID, credentials.DMSSource, typegetRetailShipToType);

                            client.Close();

                            // On an "OK" reply the builder may still return a DataSet with no
                            // tables, if the reply carries no retail ship-to list.
                            CheckResponseForError(getRetailShipToResponse.returnCode.description);
                            ret = CreateRetailShipToDataset(getRetailShipToResponse);

                            break;
                        case WebServiceOperation.getContract:
                            // This case uses the same two-entry layout as getRetailShipTo, but [1]
                            // must parse as an integer order type instead of a boolean.
                            getContractType typegetContractType = new getContractType()
                            {
                                customerPrefix = credentials.CustomerPrefix,
                                customerCode = credentials.CustomerCode,
                                retailCode = int.Parse(parameterCode[0]),
                                orderType = int.Parse(parameterCode[1])
                            };

                            getContractResponseType getContractResponse = client.getContract(credentials.UserID, credentials.DMSSource, typegetContractType);

                            client.Close();

                            // A non-OK contract reply throws with the service's description as the
                            // exception message.
                            CheckResponseForError(getContractResponse.returnCode.description);
                            ret = CreateContractTypeDataset(getContractResponse);

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception caught here is thrown again, so Execute never hides a failure
                // from its caller.
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Throws a plain Exception whose message is the service's description text. Any value
        /// other than exactly "OK" counts as an error.
        /// </summary>
        private void CheckResponseForError(string description)
        {
            if (description != "OK") throw new Exception(description);
        }

        /// <summary>
        /// Builds five tables from one customer-details reply. BillToAddress, ShipToAddress and
        /// SoldToAddress each hold exactly one row. ContractType and ContractTypeOrderType are
        /// linked by the relation "Contract Type Order Types" on contractCode. The bill-to, default
        /// ship-to and sold-to addresses in the reply must all be present, otherwise a
        /// NullReferenceException is thrown while the rows are filled.
        /// </summary>
        private DataSet CreateCustomerDetailsDataset(getCustomerDetailsResponseType response)
        {
            DataSet ret = new DataSet("response");

            DataTable billToAddress = new DataTable("BillToAddress");

            // All eight bill-to columns are string-typed. The reply's values are copied into them
            // without change.
            DataColumn[] parentColumn1 = new DataColumn[8];

            parentColumn1[0] = new DataColumn();
            parentColumn1[0].ColumnName = "addressName";
            parentColumn1[0].DataType = typeof(string);
            parentColumn1[0].Caption = "Address Name";

            parentColumn1[1] = new DataColumn();
            parentColumn1[1].ColumnName = "addressDescription";
            parentColumn1[1].DataType = typeof(string);
            parentColumn1[1].Caption = "Address Description";

            parentColumn1[2] = new DataColumn();
            parentColumn1[2].ColumnName = "addressDescription2";
            parentColumn1[2].DataType = typeof(string);
            parentColumn1[2].Caption = "Address Description 2";

            parentColumn1[3] = new DataColumn();
            parentColumn1[3].ColumnName = "city";
            parentColumn1[3].DataType = typeof(string);
            parentColumn1[3].Caption = "City";

            parentColumn1[4] = new DataColumn();
            parentColumn1[4].ColumnName = "state";
            parentColumn1[4].DataType = typeof(string);
            parentColumn1[4].Caption = "State";

            parentColumn1[5] = new DataColumn();
            parentColumn1[5].ColumnName = "zipCode";
            parentColumn1[5].DataType = typeof(string);
            parentColumn1[5].Caption = "Zip Code";

            parentColumn1[6] = new DataColumn();
            parentColumn1[6].ColumnName = "country";
            parentColumn1[6].DataType = typeof(string);
            parentColumn1[6].Caption = "Country";

            parentColumn1[7] = new DataColumn();
            parentColumn1[7].ColumnName = "telephone";
            parentColumn1[7].DataType = typeof(string);
            parentColumn1[7].Caption = "Telephone";

            billToAddress.Columns.AddRange(parentColumn1);

            // NewRow only creates a row that follows the table's schema. The row becomes part of
            // the table only when Rows.Add is called.
            DataRow billToAddressRow = billToAddress.NewRow();
            billToAddressRow["addressName"] = response.billToAddress.addressName;
            billToAddressRow["addressDescription"] = response.billToAddress.addressDescription;
            billToAddressRow["addressDescription2"] = response.billToAddress.addressDescription2;
            billToAddressRow["city"] = response.billToAddress.city;
            billToAddressRow["state"] = response.billToAddress.state;
            billToAddressRow["zipCode"] = response.billToAddress.zipCode;
            billToAddressRow["country"] = response.billToAddress.country;
            billToAddressRow["telephone"] = response.billToAddress.telephone;

            billToAddress.Rows.Add(billToAddressRow);

            ret.Tables.Add(billToAddress);

            // The ship-to table is filled from defaultShipToAddress. Its last column is freeText,
            // whereas the bill-to and sold-to tables end with telephone.
            DataTable shipToAddress = new DataTable("ShipToAddress");

            DataColumn[] parentColumn2 = new DataColumn[8];

            parentColumn2[0] = new DataColumn();
            parentColumn2[0].ColumnName = "addressName";
            parentColumn2[0].DataType = typeof(string);
            parentColumn2[0].Caption = "Address Name";

            parentColumn2[1] = new DataColumn();
            parentColumn2[1].ColumnName = "addressDescription";
            parentColumn2[1].DataType = typeof(string);
            parentColumn2[1].Caption = "Address Description";

            parentColumn2[2] = new DataColumn();
            parentColumn2[2].ColumnName = "addressDescription2";
            parentColumn2[2].DataType = typeof(string);
            parentColumn2[2].Caption = "Address Description 2";

            parentColumn2[3] = new DataColumn();
            parentColumn2[3].ColumnName = "city";
            parentColumn2[3].DataType = typeof(string);
            parentColumn2[3].Caption = "City";

            parentColumn2[4] = new DataColumn();
            parentColumn2[4].ColumnName = "state";
            parentColumn2[4].DataType = typeof(string);
            parentColumn2[4].Caption = "State";

            parentColumn2[5] = new DataColumn();
            parentColumn2[5].ColumnName = "zipCode";
            parentColumn2[5].DataType = typeof(string);
            parentColumn2[5].Caption = "Zip Code";

            parentColumn2[6] = new DataColumn();
            parentColumn2[6].ColumnName = "country";
            parentColumn2[6].DataType = typeof(string);
            parentColumn2[6].Caption = "Country";

            parentColumn2[7] = new DataColumn();
            parentColumn2[7].ColumnName = "freeText";
            parentColumn2[7].DataType = typeof(string);
            parentColumn2[7].Caption = "Free Text";

            shipToAddress.Columns.AddRange(parentColumn2);

            DataRow shipToAddressRow = shipToAddress.NewRow();
            shipToAddressRow["addressName"] = response.defaultShipToAddress.addressName;
            shipToAddressRow["addressDescription"] = response.defaultShipToAddress.addressDescription;
            shipToAddressRow["addressDescription2"] = response.defaultShipToAddress.addressDescription2;
            shipToAddressRow["city"] = response.defaultShipToAddress.city;
            shipToAddressRow["state"] = response.defaultShipToAddress.state;
            shipToAddressRow["zipCode"] = response.defaultShipToAddress.zipCode;
            shipToAddressRow["country"] = response.defaultShipToAddress.country;
            shipToAddressRow["freeText"] = response.defaultShipToAddress.freeText;

            shipToAddress.Rows.Add(shipToAddressRow);

            ret.Tables.Add(shipToAddress);

            // Sold-to uses the same eight-column layout as bill-to.
            DataTable soldToAddress = new DataTable("SoldToAddress");

            DataColumn[] parentColumn3 = new DataColumn[8];

            parentColumn3[0] = new DataColumn();
            parentColumn3[0].ColumnName = "addressName";
            parentColumn3[0].DataType = typeof(string);
            parentColumn3[0].Caption = "Address Name";

            parentColumn3[1] = new DataColumn();
            parentColumn3[1].ColumnName = "addressDescription";
            parentColumn3[1].DataType = typeof(string);
            parentColumn3[1].Caption = "Address Description";

            parentColumn3[2] = new DataColumn();
            parentColumn3[2].ColumnName = "addressDescription2";
            parentColumn3[2].DataType = typeof(string);
            parentColumn3[2].Caption = "Address Description 2";

            parentColumn3[3] = new DataColumn();
            parentColumn3[3].ColumnName = "city";
            parentColumn3[3].DataType = typeof(string);
            parentColumn3[3].Caption = "City";

            parentColumn3[4] = new DataColumn();
            parentColumn3[4].ColumnName = "state";
            parentColumn3[4].DataType = typeof(string);
            parentColumn3[4].Caption = "State";

            parentColumn3[5] = new DataColumn();
            parentColumn3[5].ColumnName = "zipCode";
            parentColumn3[5].DataType = typeof(string);
            parentColumn3[5].Caption = "Zip Code";

            parentColumn3[6] = new DataColumn();
            parentColumn3[6].ColumnName = "country";
            parentColumn3[6].DataType = typeof(string);
            parentColumn3[6].Caption = "Country";

            parentColumn3[7] = new DataColumn();
            parentColumn3[7].ColumnName = "telephone";
            parentColumn3[7].DataType = typeof(string);
            parentColumn3[7].Caption = "Telephone";

            soldToAddress.Columns.AddRange(parentColumn3);

            DataRow soldToAddressRow = soldToAddress.NewRow();
            soldToAddressRow["addressName"] = response.soldToAddress.addressName;
            soldToAddressRow["addressDescription"] = response.soldToAddress.addressDescription;
            soldToAddressRow["addressDescription2"] = response.soldToAddress.addressDescription2;
            soldToAddressRow["city"] = response.soldToAddress.city;
            soldToAddressRow["state"] = response.soldToAddress.state;
            soldToAddressRow["zipCode"] = response.soldToAddress.zipCode;
            soldToAddressRow["country"] = response.soldToAddress.country;
            soldToAddressRow["telephone"] = response.soldToAddress.telephone;

            soldToAddress.Rows.Add(soldToAddressRow);

            ret.Tables.Add(soldToAddress);

            DataTable contractType = new DataTable("ContractType");

            // Of the eleven contract columns, isValid and the two Specified flags are bool,
            // validFrom and validTo are DateTime, and the rest are strings.
            DataColumn[] parentColumn4 = new DataColumn[11];

            parentColumn4[0] = new DataColumn();
            parentColumn4[0].ColumnName = "contractCode";
            parentColumn4[0].DataType = typeof(string);
            parentColumn4[0].Caption = "Contract Code";

            parentColumn4[1] = new DataColumn();
            parentColumn4[1].ColumnName = "contractName";
            parentColumn4[1].DataType = typeof(string);
            parentColumn4[1].Caption = "Contract Name";

            parentColumn4[2] = new DataColumn();
            parentColumn4[2].ColumnName = "brands";
            parentColumn4[2].DataType = typeof(string);
            parentColumn4[2].Caption = "Brands";

            parentColumn4[3] = new DataColumn();
            parentColumn4[3].ColumnName = "currency";
            parentColumn4[3].DataType = typeof(string);
            parentColumn4[3].Caption = "Currency";

            parentColumn4[4] = new DataColumn();
            parentColumn4[4].ColumnName = "incotermsCode";
            parentColumn4[4].DataType = typeof(string);
            parentColumn4[4].Caption = "Inco Terms Code";

            parentColumn4[5] = new DataColumn();
            parentColumn4[5].ColumnName = "incoterms";
            parentColumn4[5].DataType = typeof(string);
            parentColumn4[5].Caption = "Inco Terms";

            parentColumn4[6] = new DataColumn();
            parentColumn4[6].ColumnName = "isValid";
            parentColumn4[6].DataType = typeof(bool);
            parentColumn4[6].Caption = "Is Valid";

            parentColumn4[7] = new DataColumn();
            parentColumn4[7].ColumnName = "validFrom";
            parentColumn4[7].DataType = typeof(DateTime);
            parentColumn4[7].Caption = "Valid From";

            parentColumn4[8] = new DataColumn();
            parentColumn4[8].ColumnName = "validFromSpecified";
            parentColumn4[8].DataType = typeof(bool);
            parentColumn4[8].Caption = "Valid From Specified";

            parentColumn4[9] = new DataColumn();
            parentColumn4[9].ColumnName = "validTo";
            parentColumn4[9].DataType = typeof(DateTime);
            parentColumn4[9].Caption = "Valid To";

            parentColumn4[10] = new DataColumn();
            parentColumn4[10].ColumnName = "validToSpecified";
            parentColumn4[10].DataType = typeof(bool);
            parentColumn4[10].Caption = "Valid To Specified";

            contractType.Columns.AddRange(parentColumn4);

            DataColumn[] keyColumn1 = new DataColumn[1];
            keyColumn1[0] = parentColumn4[0];
            // Making contractCode the primary key means two valid contracts with the same code
            // make Rows.Add throw a ConstraintException. That exception passes out through
            // Execute.
            contractType.PrimaryKey = keyColumn1;

            DataTable contractTypeOrderType = new DataTable("ContractTypeOrderType");

            DataColumn[] childColumn1 = new DataColumn[5];

            childColumn1[0] = new DataColumn();
            childColumn1[0].ColumnName = "contractCode";
            childColumn1[0].DataType = typeof(string);
            childColumn1[0].Caption = "Contract Code";

            childColumn1[1] = new DataColumn();
            childColumn1[1].ColumnName = "orderType";
            childColumn1[1].DataType = typeof(string);
            childColumn1[1].Caption = "Order Type";

            childColumn1[2] = new DataColumn();
            childColumn1[2].ColumnName = "orderTypeName";
            childColumn1[2].DataType = typeof(string);
            childColumn1[2].Caption = "Order Type Name";

            childColumn1[3] = new DataColumn();
            childColumn1[3].ColumnName = "paymentTermCode";
            childColumn1[3].DataType = typeof(string);
            childColumn1[3].Caption = "Payment Term Code";

            childColumn1[4] = new DataColumn();
            childColumn1[4].ColumnName = "paymentTerm";
            childColumn1[4].DataType = typeof(string);
            childColumn1[4].Caption = "Payment Term";

            contractTypeOrderType.Columns.AddRange(childColumn1);

            DataColumn[] keyColumn2 = new DataColumn[2];
            keyColumn2[0] = childColumn1[0];
            keyColumn2[1] = childColumn1[1];
            // The composite key (contractCode, orderType) allows the same order type under
            // different contracts but rejects it twice under one contract.
            contractTypeOrderType.PrimaryKey = keyColumn2;

            // When contracts is null, both contract tables are still added to the set, empty and
            // joined by the relation, so callers always find all five tables.
            if (response.contracts != null)
            foreach (CSPS.CustomerMasterData.contractType row in response.contracts)
            {
                // Contracts whose isValid is false are skipped together with their order types. As
                // a result, every row in ContractType has isValid true.
                if (row.isValid == true)
                {
                    DataRow contractTypeRow = contractType.NewRow();
                    contractTypeRow["contractCode"] = row.contractCode;
                    contractTypeRow["contractName"] = row.contractName;
                    contractTypeRow["brands"] = row.brands;
                    contractTypeRow["currency"] = row.currency;
                    contractTypeRow["incotermsCode"] = row.incotermsCode;
                    contractTypeRow["incoterms"] = row.incoterms;
                    contractTypeRow["isValid"] = row.isValid;
                    // The dates are copied even when their Specified flag is false. The companion
                    // Specified columns are the only way to tell whether the service actually sent
                    // each date.
                    contractTypeRow["validFrom"] = row.validFrom;
                    contractTypeRow["validFromSpecified"] = row.validFromSpecified;
                    contractTypeRow["validTo"] = row.validTo;
                    contractTypeRow["validToSpecified"] = row.validToSpecified;

                    contractType.Rows.Add(contractTypeRow);

                    // A valid contract with a null orderTypeList still gets its ContractType row,
                    // but has no child rows.
                    if (row.orderTypeList != null)
                    foreach (contractOTType contractOTRow in row.orderTypeList)
                    {
                        DataRow contractTypeOrderTypeRow = contractTypeOrderType.NewRow();
                        // Child rows take their contractCode from the parent contract, which is
                        // what the relation added below joins on.
                        contractTypeOrderTypeRow["contractCode"] = row.contractCode;
                        contractTypeOrderTypeRow["orderType"] = contractOTRow.orderType;
                        contractTypeOrderTypeRow["orderTypeName"] = contractOTRow.orderTypeName;
                        contractTypeOrderTypeRow["paymentTermCode"] = contractOTRow.paymentTermCode;
                        contractTypeOrderTypeRow["paymentTerm"] = contractOTRow.paymentTerm;

                        contractTypeOrderType.Rows.Add(contractTypeOrderTypeRow);
                    }
                }
            }

            // Both tables must be in the same DataSet before the relation between them can be
            // added to ret.Relations.
            ret.Tables.Add(contractType);
            ret.Tables.Add(contractTypeOrderType);

            DataColumn parentColumn = contractType.Columns["contractCode"];
            DataColumn childColumn = contractTypeOrderType.Columns["contractCode"];
            // Adding this relation also creates constraints that require every child contractCode
            // to exist in ContractType. That holds here, because child rows are only written under
            // a parent row that was already added.
            DataRelation relation = new DataRelation("Contract Type Order Types", parentColumn, childColumn);

            ret.Relations.Add(relation);

            return ret;
        }

        /// <summary>
        /// Builds up to three tables. RetailShipTo is linked to RetailShipToOrderType by
        /// retailCode. RetailShipToOrderType is linked to RetailShipToOrderTypeWHClass by the
        /// triple (retailCode, orderTypeCode, logisticClass). Child rows copy their parent's key
        /// values, so the relations line up. No primary keys are set, so key uniqueness is first
        /// checked when the relations are added after all rows are filled.
        /// </summary>
        private DataSet CreateRetailShipToDataset(getRetailShipToResponseType response)
        {
            DataSet ret = new DataSet("response");

            DataTable retailShipTo = new DataTable("RetailShipTo");

            // retailCode is an int column here, unlike the string contract codes, so the relation
            // keys below compare integers.
            DataColumn[] parentColumn1 = new DataColumn[10];

            parentColumn1[0] = new DataColumn();
            parentColumn1[0].ColumnName = "retailCode";
            parentColumn1[0].DataType = typeof(int);
            parentColumn1[0].Caption = "Retail Code";

            parentColumn1[1] = new DataColumn();
            parentColumn1[1].ColumnName = "address";
            parentColumn1[1].DataType = typeof(string);
            parentColumn1[1].Caption = "Address";

            parentColumn1[2] = new DataColumn();
            parentColumn1[2].ColumnName = "addressDescription";
            parentColumn1[2].DataType = typeof(string);
            parentColumn1[2].Caption = "Address Description";

            parentColumn1[3] = new DataColumn();
            parentColumn1[3].ColumnName = "addressDescription2";
            parentColumn1[3].DataType = typeof(string);
            parentColumn1[3].Caption = "Address Description 2";

            parentColumn1[4] = new DataColumn();
            parentColumn1[4].ColumnName = "city";
            parentColumn1[4].DataType = typeof(string);
            parentColumn1[4].Caption = "City";

            parentColumn1[5] = new DataColumn();
            parentColumn1[5].ColumnName = "state";
            parentColumn1[5].DataType = typeof(string);
            parentColumn1[5].Caption = "State";

            parentColumn1[6] = new DataColumn();
            parentColumn1[6].ColumnName = "zipCode";
            parentColumn1[6].DataType = typeof(string);
            parentColumn1[6].Caption = "Zip";

            parentColumn1[7] = new DataColumn();
            parentColumn1[7].ColumnName = "country";
            parentColumn1[7].DataType = typeof(string);
            parentColumn1[7].Caption = "Country";

            parentColumn1[8] = new DataColumn();
            parentColumn1[8].ColumnName = "freeText";
            parentColumn1[8].DataType = typeof(string);
            parentColumn1[8].Caption = "Free Text";

            parentColumn1[9] = new DataColumn();
            parentColumn1[9].ColumnName = "enabled";
            parentColumn1[9].DataType = typeof(bool);
            parentColumn1[9].Caption = "Enabled";

            retailShipTo.Columns.AddRange(parentColumn1);

            DataTable orderTypeList = new DataTable("RetailShipToOrderType");

            DataColumn[] childColumn1 = new DataColumn[6];

            childColumn1[0] = new DataColumn();
            childColumn1[0].ColumnName = "retailCode";
            childColumn1[0].DataType = typeof(int);
            childColumn1[0].Caption = "Retail Code";

            childColumn1[1] = new DataColumn();
            childColumn1[1].ColumnName = "orderTypeCode";
            childColumn1[1].DataType = typeof(int);
            childColumn1[1].Caption = "Order Type Code";

            childColumn1[2] = new DataColumn();
            childColumn1[2].ColumnName = "logisticClass";
            childColumn1[2].DataType = typeof(string);
            childColumn1[2].Caption = "Logistic Class Code";

            childColumn1[3] = new DataColumn();
            childColumn1[3].ColumnName = "declassedLogisticClass";
            childColumn1[3].DataType = typeof(string);
            childColumn1[3].Caption = "Declassed Logistic Class Code";

            childColumn1[4] = new DataColumn();
            childColumn1[4].ColumnName = "extraTime";
            childColumn1[4].DataType = typeof(int);
            childColumn1[4].Caption = "Extra Time";

            childColumn1[5] = new DataColumn();
            childColumn1[5].ColumnName = "cutOffOrders";
            childColumn1[5].DataType = typeof(DateTime);
            childColumn1[5].Caption = "Cut Off Time";

            orderTypeList.Columns.AddRange(childColumn1);

            // Each warehouse row copies the three key values of its order-type row, so the
            // warehouse table can be joined back through the second relation.
            DataTable warehouseList = new DataTable("RetailShipToOrderTypeWHClass");

            DataColumn[] childColumn2 = new DataColumn[6];

            childColumn2[0] = new DataColumn();
            childColumn2[0].ColumnName = "retailCode";
            childColumn2[0].DataType = typeof(int);
            childColumn2[0].Caption = "Retail Code";

            childColumn2[1] = new DataColumn();
            childColumn2[1].ColumnName = "orderTypeCode";
            childColumn2[1].DataType = typeof(int);
            childColumn2[1].Caption = "Order Type Code";

            childColumn2[2] = new DataColumn();
            childColumn2[2].ColumnName = "logisticClass";
            childColumn2[2].DataType = typeof(string);
            childColumn2[2].Caption = "Logistic Class Code";

            childColumn2[3] = new DataColumn();
            childColumn2[3].ColumnName = "sequence";
            childColumn2[3].DataType = typeof(int);
            childColumn2[3].Caption = "Sequence";

            childColumn2[4] = new DataColumn();
            childColumn2[4].ColumnName = "whCode";
            childColumn2[4].DataType = typeof(string);
            childColumn2[4].Caption = "Warehouse Code";

            childColumn2[5] = new DataColumn();
            childColumn2[5].ColumnName = "whDescription";
            childColumn2[5].DataType = typeof(string);
            childColumn2[5].Caption = "Warehouse Description";

            warehouseList.Columns.AddRange(childColumn2);

            // When the reply has no list, the method returns before any table is added. The caller
            // then receives a DataSet named "response" with zero tables, not three empty ones, so
            // code that reads Tables["RetailShipTo"] gets null.
            if (response.retailShipToList == null) return ret;

            // Each entry of the list becomes one RetailShipTo row, followed by its order types
            // and, nested under those, its warehouses.
            foreach (retailShipToDetailsType retailShipToRow in response.retailShipToList)
            {
                DataRow retailShipToRow1 = retailShipTo.NewRow();
                retailShipToRow1["retailCode"] = retailShipToRow.retailCode;
                retailShipToRow1["address"] = retailShipToRow.address;
                retailShipToRow1["addressDescription"] = retailShipToRow.addressDescription;
                retailShipToRow1["addressDescription2"] = retailShipToRow.addressDescription2;
                retailShipToRow1["city"] = retailShipToRow.city;
                retailShipToRow1["state"] = retailShipToRow.state;
                retailShipToRow1["zipCode"] = retailShipToRow.zipCode;
                retailShipToRow1["country"] = retailShipToRow.country;
                retailShipToRow1["freeText"] = retailShipToRow.freeText;
                retailShipToRow1["enabled"] = retailShipToRow.enabled;

                retailShipTo.Rows.Add(retailShipToRow1);

                // A ship-to with a null warehouseList still gets its RetailShipTo row, but no
                // order-type or warehouse rows.
                if (retailShipToRow.warehouseList != null)
                {
                    foreach (warehouseListType orderTypeRow in retailShipToRow.warehouseList)
                    {
                        DataRow orderTypeRow1 = orderTypeList.NewRow();
                        // The parent's retailCode is copied into each order-type row because the
                        // reply's order-type entries do not carry it themselves.
                        orderTypeRow1["retailCode"] = retailShipToRow.retailCode;
                        orderTypeRow1["orderTypeCode"] = orderTypeRow.orderTypeCode;
                        orderTypeRow1["logisticClass"] = orderTypeRow.logisticClass;
                        orderTypeRow1["declassedLogisticClass"] = orderTypeRow.declassedLogisticClass;
                        // When either value is missing, its column keeps the new row's default,
                        // which is DBNull because these columns define no default value.
                        if (orderTypeRow.extraTime != null) orderTypeRow1["extraTime"] = orderTypeRow.extraTime;
                        if (orderTypeRow.cutOffOrders != null) orderTypeRow1["cutOffOrders"] = orderTypeRow.cutOffOrders;

                        orderTypeList.Rows.Add(orderTypeRow1);

                        if (orderTypeRow.whLogisticClassList != null)
                        {
                            foreach (warehouseListTypeWhLogisticClass warehouseRow in orderTypeRow.whLogisticClassList)
                            {
                                DataRow warehouseRow1 = warehouseList.NewRow();
                                // The retail code, order type and logistic class are taken from
                                // the enclosing loops, so all warehouses listed under one
                                // order-type entry share that entry's key.
                                warehouseRow1["retailCode"] = retailShipToRow.retailCode;
                                warehouseRow1["orderTypeCode"] = orderTypeRow.orderTypeCode;
                                warehouseRow1["logisticClass"] = orderTypeRow.logisticClass;
                                warehouseRow1["sequence"] = warehouseRow.sequence;
                                warehouseRow1["whCode"] = warehouseRow.whCode;
                                warehouseRow1["whDescription"] = warehouseRow.whDescription;

                                warehouseList.Rows.Add(warehouseRow1);
                            }
                        }

                        if (orderTypeRow.declassedLogisticClass != null && orderTypeRow.declassedWhLogisticClassList != null)
                        {
                            foreach (warehouseListTypeDeclassedWhLogisticClass warehouseRow in orderTypeRow.declassedWhLogisticClassList)
                            {
                            }
                        }
                    }
                }
            }

            // The tables are added only after they are fully filled. The relations below need all
            // three tables in the same DataSet.
            ret.Tables.Add(retailShipTo);
            ret.Tables.Add(orderTypeList);
            ret.Tables.Add(warehouseList);

            DataColumn[] parentColumns = new DataColumn[1];
            parentColumns[0] = retailShipTo.Columns["retailCode"];

            DataColumn[] childColumns = new DataColumn[1];
            childColumns[0] = orderTypeList.Columns["retailCode"];

            // Adding this relation puts a unique constraint on RetailShipTo.retailCode. If the
            // reply lists the same retail code twice, Relations.Add throws at this point.
            DataRelation relation = new DataRelation("Retail Code Order Types", parentColumns, childColumns);

            ret.Relations.Add(relation);

            // These three columns are used because the reply nests warehouses under one order type
            // and logistic class. Together they identify the parent row of each warehouse row.
            parentColumns = new DataColumn[3];
            parentColumns[0] = orderTypeList.Columns["retailCode"];
            parentColumns[1] = orderTypeList.Columns["orderTypeCode"];
            parentColumns[2] = orderTypeList.Columns["logisticClass"];

            childColumns = new DataColumn[3];
            childColumns[0] = warehouseList.Columns["retailCode"];
            childColumns[1] = warehouseList.Columns["orderTypeCode"];
            childColumns[2] = warehouseList.Columns["logisticClass"];

            // Two order-type entries with the same retail code, order type code and logistic class
            // would break the unique constraint this relation creates, and Relations.Add would
            // throw.
            relation = new DataRelation("Retail Code Order Types Logistic Class Warehouses", parentColumns, childColumns);

            ret.Relations.Add(relation);

            return ret;
        }

        /// <summary>
        /// Returns one table, ContractType, with a single int column. It holds one row per contract
        /// number in the reply. An empty list gives no rows, while a null list gives exactly one
        /// row with contractCode 0.
        /// </summary>
        private DataSet CreateContractTypeDataset(getContractResponseType response)
        {
            DataSet ret = new DataSet("response");

            DataTable contractType = new DataTable("ContractType");

            DataColumn[] parentColumn1 = new DataColumn[1];

            parentColumn1[0] = new DataColumn();
            parentColumn1[0].ColumnName = "contractCode";
            parentColumn1[0].DataType = typeof(int);
            parentColumn1[0].Caption = "Contact Code";

            contractType.Columns.AddRange(parentColumn1);

            if (response.contractList != null)
            {
                // The contract list holds plain integers, so each value goes straight into
                // contractCode with no further mapping.
                foreach (int row in response.contractList)
                {
                    DataRow contractTypeRow = contractType.NewRow();
                    contractTypeRow["contractCode"] = row;

                    contractType.Rows.Add(contractTypeRow);
                }
            }
            else
            {
                // Because a null list also produces a row, this table has at least one row
                // whenever contractList is null. Callers cannot tell that case apart from a reply
                // that lists contract 0.
                DataRow contractTypeRow = contractType.NewRow();
                contractTypeRow["contractCode"] = 0;

                contractType.Rows.Add(contractTypeRow);
            }

            // Unlike the other builders, this one adds no relations and sets no primary key, so
            // duplicate contract numbers are kept as separate rows.
            ret.Tables.Add(contractType);

            return ret;
        }
    }
}
