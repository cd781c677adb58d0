/*
 * Wraps a remote parts inquiry service for one location. The constructor reads that location's
 * single service entry and builds a request header that every call reuses. Submit or
 * DealerInventorySubmit then makes a call and keeps its response object, message text and result
 * code in fields. The matching Get methods only read those fields, so they must run after their
 * submit: GetResponseMessage, GetResponse and GetResponseTabular after Submit, and the two dealer
 * inventory readers after DealerInventorySubmit. The readers turn results into DataSets and tie
 * rows back to the caller's inquiry lines through each KubotaInquiryPart's ID and Used flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Authentication;
using System.Text;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One instance is bound to one location's credentials and endpoint; both calls share the
    /// header and the responseMessage, iResponseCode and ext fields, so the second call overwrites
    /// what the first left.
    /// </summary>
    public class KubotaPartsInquiryWebService
    {
        private int LocationID;
        /// <summary>
        /// Sent with every call; its values, including the timestamp, are fixed in the constructor,
        /// so every call from one instance carries the construction time.
        /// </summary>
        private TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.KubotaWSHeader wsheader =
            new TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.KubotaWSHeader();
        private TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiry webService =
            new TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiry();
        private TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryReq request =
            new TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryReq();
        /// <summary>
        /// Starts as an empty response object and is replaced by the out value of CallPartsInquiry;
        /// GetResponse and GetResponseTabular enumerate its result list.
        /// </summary>
        private TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryResp response =
            new TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryResp();
        private TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.DealerInventoryReq dealerInventoryRequest =
            new TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.DealerInventoryReq();
        private TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.DealerInventoryResp dealerInventoryResponse =
            new TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.DealerInventoryResp();
        /// <summary>
        /// Holds the service entry's Server value, used as the prefix of the endpoint address.
        /// </summary>
        private string ftpServerIp = String.Empty;
        private string userId = String.Empty;
        private string password = String.Empty;
        private string dealerCode = String.Empty;
        /// <summary>
        /// Filled by each call's out parameter; when a call throws, the exception text is appended
        /// to whatever text the field already holds.
        /// </summary>
        private string responseMessage = String.Empty;
        private string ext1 = String.Empty;
        private string ext2 = String.Empty;
        private int iResponseCode;
        private int ext3;
        private bool ext3Specified;

        public KubotaPartsInquiryWebService(int LocationID)
        {
            this.LocationID = LocationID;
            //Validate for FTP Service setup
            FTPServices ftpServicesKubotaWebServices = FTPServices.GetFTPServicesByServiceAndLocationID("KubotaWebServices", LocationID);
            // Exactly one entry is required; zero entries and several entries both throw the same
            // configuration exception.
            if (ftpServicesKubotaWebServices.Count != 1)
            {
                throw new Exception("This functionality has not been configured." + Environment.NewLine +
                    "You must add an FTP service entry, KubotaWebServices, for this location.");
            }
            FTPServiceItem itemKubotaWebServices = ftpServicesKubotaWebServices[0];
            ftpServerIp = itemKubotaWebServices.Server;
            userId = itemKubotaWebServices.UserID;
            password = itemKubotaWebServices.Password;
            dealerCode = itemKubotaWebServices.DealerCode;

            // Set the Kubota Web Service header.
            wsheader.DealerID = dealerCode;
            // The header's Key carries the password from the service entry; the UserID read above
            // is not placed in the header.
            wsheader.Key = password;
            // The 24-hour format gives, for example, "2024-03-05 14:07:09"; it is computed only
            // here.
            wsheader.TS = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            wsheader.DBSID = "TELLATIA";
            wsheader.DBSVer = Application.ProductVersion;
            wsheader.Ext1 = String.Empty;
            wsheader.Ext2 = String.Empty;
            wsheader.Ext3 = 0;
            wsheader.Ext3Specified = false;
            request.dealerNumber = dealerCode;
            // The path is appended with no separator, so the stored server value must already end
            // with any slash the endpoint needs.
            webService.Url = ftpServerIp + "PartsInquiry";
            // Timeout is in milliseconds, so 300000 is five minutes.
            webService.Timeout = 300000; //300 seconds.
        }

        /// <summary>
        /// Sends the part numbers and returns the service's message text. A result code of 600, or
        /// any exception, is turned into a thrown exception, so a normal return means the call
        /// completed with some other code.
        /// </summary>
        public string Submit(string[] parts)
        {
            Boolean bError = false;
            try
            {
                request.PartsInquiryReqList = parts;
                // Resetting first keeps a code from an earlier call from reaching the 600 check
                // when this call throws.
                iResponseCode = 0;
                iResponseCode = webService.CallPartsInquiry(
                    wsheader, request, out responseMessage,
                    out response, out ext1, out ext2, out ext3, out ext3Specified);
                // 600 is the only return code treated as a failure here; every other code returns
                // the message to the caller.
                if (iResponseCode == 600)
                {
                    bError = true;
                }
            }
            catch (Exception ex)
            {
                bError = true;
                // The exception text follows any message text already stored, so the thrown
                // message below can hold both.
                responseMessage += (Environment.NewLine + ex.Message);
            }
            if (bError)
            {
                // The code checked here is from this call. If the call threw before returning, it
                // holds 0.
                if (iResponseCode == 600)
                {
                    // Code 600 is reported as an authentication problem rather than as the general
                    // message.
                    throw new AuthenticationException("Kubota Web Services either are not configured or you have invalid credentials.");
                }
                else
                {
                    throw new Exception(responseMessage);
                }
            }
            return responseMessage;
        }

        /// <summary>
        /// Formats the last parts inquiry as text: the code and message, the primary warehouse,
        /// then one line per service message.
        /// </summary>
        public string GetResponseMessage()
        {
            // The field starts as a non-null empty response, so before any call this still prints
            // a header with code 0.
            if (response == null)
                return String.Empty;
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(iResponseCode.ToString() + " " + responseMessage);
                sb.AppendLine();
                sb.AppendLine("Primary Warehouse Code: " + response.primaryWarehouseCode);
                sb.AppendLine("Primary Warehouse Name: " + response.primaryWarehouseName);
                sb.AppendLine();
                // PartsInquiryMessageList is null-checked here, like the dealer inventory
                // version.
                if (response.PartsInquiryMessageList != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryMessage pim in response.PartsInquiryMessageList)
                    {
                        sb.AppendLine("MESSAGE:\tCode: " + pim.msgCode + "\tSource: " + pim.msgSrc + "\tText: " + pim.msgText);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds three tables from the last Submit result: part rows, warehouse availability rows
        /// and an empty dealer inventory table, linked by relations on origPartNumber, partNumber
        /// and lineID.
        /// </summary>
        public DataSet GetResponse(List<KubotaInquiryPart> aParts)
        {
            DataSet ds = new DataSet("Response");

            //create parts dt
            DataTable dtPartResults = DataDefinitions.PartResults("PartsInquiryResultList");
            // The three-column key lets the same part number appear on several inquiry lines, kept
            // apart by lineID.
            dtPartResults.PrimaryKey = new DataColumn[] {dtPartResults.Columns["origPartNumber"] 
                , dtPartResults.Columns["partNumber"] 
                , dtPartResults.Columns["lineID"] 
                };

            //Create availability dt
            DataTable dtAvailabilityResults = DataDefinitions.AvailabilityResults("PartsInquiryAvailabilityList", false);
            dtAvailabilityResults.PrimaryKey = new DataColumn[] {dtAvailabilityResults.Columns["origPartNumber"] 
                , dtAvailabilityResults.Columns["partNumber"] 
                , dtAvailabilityResults.Columns["lineID"] 
                , dtAvailabilityResults.Columns["warehouseCd"] 
                };

            //create dealer dt
            DataTable dtDealerInventoryResults = DataDefinitions.DealerInventory("DealerInventory");
            dtDealerInventoryResults.PrimaryKey = new DataColumn[] {dtDealerInventoryResults.Columns["origPartNumber"] 
                , dtDealerInventoryResults.Columns["partNumber"] 
                , dtDealerInventoryResults.Columns["lineID"] 
                , dtDealerInventoryResults.Columns["dealerNumber"] 
                };

            // Clears every line's Used flag so matching starts fresh on each call, even with a
            // list already used by an earlier call.
            foreach (KubotaInquiryPart kipTemp in aParts) 
            {
                kipTemp.Used = false;
            }

            foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryResult pir in response.PartsInquiryResultList)
            {
                DataRow row = dtPartResults.NewRow();
                row["origPartNumber"] = pir.origPartNumber;
                row["partNumber"] = pir.partNumber;
                row["packageQuantity"] = pir.packageQuantity;
                row["partDescription"] = pir.partDescription;
                row["unitCost"] = pir.unitCost;
                if (pir.PartsInquiryMessage != null)
                {
                    row["msgCode"] = pir.PartsInquiryMessage.msgCode;
                    row["msgSrc"] = pir.PartsInquiryMessage.msgSrc;
                    row["msgText"] = pir.PartsInquiryMessage.msgText;
                    row["msgType"] = pir.PartsInquiryMessage.msgType;
                }
                else
                {
                    row["msgCode"] = string.Empty;
                    row["msgSrc"] = string.Empty;
                    row["msgText"] = string.Empty;
                    row["msgType"] = string.Empty;
                }

                //find all
                List<KubotaInquiryPart> list = aParts.FindAll(delegate(KubotaInquiryPart x) { return x.PartNumber == pir.origPartNumber; });
                KubotaInquiryPart kipOuter = null;
                foreach (KubotaInquiryPart kipTemp in list)
                {
                    // The first unused candidate takes the row. Example: lines with IDs 1 and 2
                    // both ask for part A; the first result for A gets lineID 1 and marks it used,
                    // and the second gets lineID 2.
                    if (!kipTemp.Used)
                    {
                        row["lineID"] = kipTemp.ID;
                        // Add throws on a duplicate key; the exception is swallowed and the loop
                        // tries the next unused candidate with a new lineID.
                        try
                        {
                            dtPartResults.Rows.Add(row);
                            kipTemp.Used = true;
                            kipOuter = kipTemp;
                            break;
                        }
                        catch
                        {
                        }
                    }
                }

                // Zero quantities are skipped, so only warehouses that report stock get
                // availability rows.
                foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryAvailability pia in pir.PartsInquiryAvailabilityList)
                {
                    if (pia.quantity != 0)
                    {
                        try
                        {
                            row = dtAvailabilityResults.NewRow();
                            row["origPartNumber"] = pir.origPartNumber;
                            row["partNumber"] = pir.partNumber;
                            // The child row reuses the matched line's ID so it shares the
                            // three-column key with its part row. With no matched line kipOuter is
                            // null, the exception is caught, and that result gets no availability
                            // rows.
                            row["lineID"] = kipOuter.ID;
                            row["warehouseCd"] = pia.warehouseCd;
                            row["warehouseName"] = pia.warehouseName;
                            row["quantity"] = pia.quantity;
                            dtAvailabilityResults.Rows.Add(row);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            ds.Tables.Add(dtPartResults);
            ds.Tables.Add(dtAvailabilityResults);
            // This method never fills the dealer inventory table; it is added empty, with only its
            // schema and key.
            ds.Tables.Add(dtDealerInventoryResults);

            DataColumn dcPrimary = ds.Tables["PartsInquiryResultList"].Columns["origPartNumber"];
            DataColumn dcPrimary2 = ds.Tables["PartsInquiryResultList"].Columns["partNumber"];
            DataColumn dcPrimary3 = ds.Tables["PartsInquiryResultList"].Columns["lineID"];

            DataColumn dc = ds.Tables["PartsInquiryAvailabilityList"].Columns["origPartNumber"];
            DataColumn dc2 = ds.Tables["PartsInquiryAvailabilityList"].Columns["partNumber"];
            DataColumn dc3 = ds.Tables["PartsInquiryAvailabilityList"].Columns["lineID"];

            DataColumn dc7 = ds.Tables["DealerInventory"].Columns["origPartNumber"];
            DataColumn dc8 = ds.Tables["DealerInventory"].Columns["partNumber"];
            DataColumn dc9 = ds.Tables["DealerInventory"].Columns["lineID"];

            // Relation failures are swallowed, so the DataSet is returned even if a relation could
            // not be created.
            try { ds.Relations.Add("PartAvailability",                new DataColumn[] { dcPrimary, dcPrimary2, dcPrimary3 }, new DataColumn[] { dc, dc2, dc3 }); } catch { }
            try { ds.Relations.Add("DealerInventory",                 new DataColumn[] { dcPrimary, dcPrimary2, dcPrimary3 }, new DataColumn[] { dc7, dc8, dc9 }); } catch { }
            return ds;
        }


        /// <summary>
        /// Builds a single table with one row per result, spreading warehouse quantities across
        /// per-warehouse columns instead of child rows.
        /// </summary>
        public DataSet GetResponseTabular(List<KubotaInquiryPart> aParts)
        {
            DataSet ds = new DataSet("Response");

            // Create parts dt
            DataTable dtPartResults = DataDefinitions.PartResultsTabular("PartsInquiryResultList");
            // The key and the line matching below follow the same rules as GetResponse.
            dtPartResults.PrimaryKey = new DataColumn[] {dtPartResults.Columns["origPartNumber"] 
                , dtPartResults.Columns["partNumber"] 
                , dtPartResults.Columns["lineID"] 
                };

            foreach (KubotaInquiryPart kipTemp in aParts)
            {
                kipTemp.Used = false;
            }

            foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryResult pir in response.PartsInquiryResultList)
            {
                DataRow row = dtPartResults.NewRow();
                row["origPartNumber"] = pir.origPartNumber;
                row["partNumber"] = pir.partNumber;
                row["packageQuantity"] = pir.packageQuantity;
                row["partDescription"] = pir.partDescription;
                row["unitCost"] = pir.unitCost;
                if (pir.PartsInquiryMessage != null)
                {
                    row["msgCode"] = pir.PartsInquiryMessage.msgCode;
                    row["msgSrc"] = pir.PartsInquiryMessage.msgSrc;
                    row["msgText"] = pir.PartsInquiryMessage.msgText;
                    row["msgType"] = pir.PartsInquiryMessage.msgType;
                }
                else
                {
                    row["msgCode"] = string.Empty;
                    row["msgSrc"] = string.Empty;
                    row["msgText"] = string.Empty;
                    row["msgType"] = string.Empty;
                }

                // find all
                List<KubotaInquiryPart> list = aParts.FindAll(delegate (KubotaInquiryPart x) { return x.PartNumber == pir.origPartNumber; });
                KubotaInquiryPart kipOuter = null;
                foreach (KubotaInquiryPart kipTemp in list)
                {
                    if (!kipTemp.Used)
                    {
                        row["lineID"] = kipTemp.ID;
                        try
                        {
                            dtPartResults.Rows.Add(row);
                            kipTemp.Used = true;
                            kipOuter = kipTemp;
                            break;
                        }
                        catch
                        {
                        }
                    }
                }

                // The row was already added above, so the quantities set here update the row in
                // place inside the table.
                foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryAvailability pia in pir.PartsInquiryAvailabilityList)
                {
                    if (pia.quantity != 0)
                    {
                        try
                        {
                            // Only the listed warehouse codes fill a column; any other code leaves
                            // the row unchanged.
                            switch (pia.warehouseCd)
                            {
                                case "P500": row["TX_quantity"] = pia.quantity; break;
                                case "P300": row["GA_quantity"] = pia.quantity; break;
                                case "P400": row["OH_quantity"] = pia.quantity; break;
                                case "P700": row["CA_quantity"] = pia.quantity; break;
                                case "P200": row["KS_quantity"] = pia.quantity; break;
                                case "54": row["ON_quantity"] = pia.quantity; break;
                                case "P210": row["KS-NEW_quantity"] = pia.quantity; break;
                            }
                            dtPartResults.Rows.Add(row);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            ds.Tables.Add(dtPartResults);

            return ds;
        }

        /// <summary>
        /// Sends every caller line's part number, in list order, to the dealer inventory check and
        /// returns the message text. Unlike Submit it throws nothing: exceptions are appended to
        /// the message, and the result code is stored but not checked.
        /// </summary>
        public string DealerInventorySubmit(List<KubotaInquiryPart> aParts)
        {
            try
            {
                string[] lst = new string[aParts.Count];
                int i = 0;
                foreach (KubotaInquiryPart kip in aParts)
                {
                    lst[i] = kip.PartNumber;
                    i++;
                }
                dealerInventoryRequest.partNumber = lst;
                // The dealer number goes in this request's body as well as in the shared header.
                dealerInventoryRequest.dealerNumber = dealerCode;

                iResponseCode = webService.DealerInventoryCheck(
                    wsheader, dealerInventoryRequest, out responseMessage,
                    out dealerInventoryResponse, out ext1, out ext2, out ext3, out ext3Specified);
            }
            catch (Exception ex)
            {
                responseMessage += (Environment.NewLine + ex.Message);
            }
            return responseMessage;
        }

        /// <summary>
        /// Formats the last dealer inventory call as text: code and message, then one line per
        /// service message.
        /// </summary>
        public string GetDealerInventoryResponseMessage()
        {
            if (dealerInventoryResponse == null)
                return String.Empty;
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(iResponseCode.ToString() + " " + responseMessage);
                sb.AppendLine();
                if (dealerInventoryResponse.PartsInquiryMessageList != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryMessage pim in dealerInventoryResponse.PartsInquiryMessageList)
                    {
                        sb.AppendLine("MESSAGE:\tCode: " + pim.msgCode + "\tSource: " + pim.msgSrc + "\tText: " + pim.msgText);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds one table of dealer stock rows, sorted by dealer distance, from the last
        /// DealerInventorySubmit result.
        /// </summary>
        public DataSet GetDealerInventoryResponse(List<KubotaInquiryPart> aParts)
        {
            DataSet ds = new DataSet("Response");
            DataRow row;
            DataTable dt = DataDefinitions.DealerInventory("DealerInventory");
            // Every row gets the first caller line's ID, so aParts must hold at least one line or
            // indexing throws. The partNumber copied here is not written to any row; rows use the
            // number the service returns.
            KubotaInquiryPart kipColresponding = aParts[0];
            string partNumber = kipColresponding.PartNumber;
            int lineID = kipColresponding.ID;

            foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.DealerInventoryResult pir in dealerInventoryResponse.DealerInventoryResultList)
            {
                string msgText = string.Empty;

                if (pir.PartsInquiryMessage != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.PartsInquiryMessage pm in pir.PartsInquiryMessage)
                    {
                        // Messages containing that success text are dropped, and the rest are
                        // joined with no separator. Example: "X" and "Y" become "XY".
                        if(!pm.msgText.Contains("Transaction Successful"))
                        {
                            msgText += pm.msgText;
                        }
                    }
                }

                if (pir.DealerInventory != null)
                {
                    foreach (TELLATIA.WinNetStar.Business.KubotaPartsInquiryService.DealerInventory di in pir.DealerInventory)
                    {
                        // Any failure while filling or adding a row drops just that row.
                        try
                        {
                            row = dt.NewRow();
                            row["origPartNumber"] = pir.partNumber;
                            row["partNumber"] = pir.partNumber;
                            row["lineID"] = lineID;
                            row["msgText"] = msgText;
                            row["partCondCd"] = di.partCondCd;
                            row["partInvQty"] = di.partInvQty;
                            row["partClassCd"] = di.partClassCd;
                            row["partUpdTmStmp"] = di.partUpdTmStmp;
                            // Distance goes through its string form into a decimal and is rounded
                            // to zero places with Decimal.Round's default to-even rounding: 12.6
                            // gives 13, 12.5 gives 12.
                            row["dealerDistance"] = Decimal.Round(Decimal.Parse(di.DealerInfo.distance.ToString()),0);
                            row["dealerName"] = di.DealerInfo.dealerName;
                            row["dealerNumber"] = di.DealerInfo.dealerNumber;
                            row["dealerStreetAddress"] = di.DealerInfo.streetAddress;
                            row["dealerCity"] = di.DealerInfo.city;
                            row["dealerState"] = di.DealerInfo.state;
                            row["dealerZipCode"] = di.DealerInfo.zipCode;
                            row["dealerPhoneNumber"] = di.DealerInfo.phoneNumber;
                            dt.Rows.Add(row);
                        }
                        catch 
                        {  }
                    }
                }
                else
                {
                    // A result with no dealer inventory still gets a row, with dealerNumber 0 and
                    // only its message, so the part is not lost from the table.
                    try
                    {
                        row = dt.NewRow();
                        row["origPartNumber"] = pir.partNumber;
                        row["partNumber"] = pir.partNumber;
                        row["lineID"] = lineID;
                        row["dealerNumber"] = 0;
                        row["msgText"] = msgText;
                        dt.Rows.Add(row);
                    }
                    catch
                    {  }
                }
            }
            // Setting the sort and calling ToTable copies the rows into a new table in ascending
            // distance order; the original unsorted table is discarded.
            dt.DefaultView.Sort = "dealerDistance ASC";
            dt = dt.DefaultView.ToTable();
            ds.Tables.Add(dt);

            return ds;
        }
    }
}
