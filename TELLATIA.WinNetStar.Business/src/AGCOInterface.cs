using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;


namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// AGCO Interface Class
	/// </summary>
    public class AGCOInterface
    {
        private int LocID; //LocationID
        private int CompID;//CompanyID
        private bool DEBUG; //flag to determin whether or not to show message boxes for communication troubleshooting
        private const string ORDER_CLASS_CODE_TYPE = "10"; //code type in AGCO Codes Table for Order Classes
        private const string PDC_CODE_TYPE = "02"; //code type in AGCO Codes Table for Picking and Distribution Codes
        public AGCOCodesTable OrderClasses; //Order Classes from AGCO Codes Table. Populated by ImportCodesTable.
        public AGCOCodesTable PDCs; //Picking and Distribution Codes from AGCO Codes Table. Populated by ImportCodesTable.
        public AGCOCodesTable CarrierCodes; //Carrier Codes from AGCO Carrier Table. Populated by ImportCarrierTable.


        /// <summary>
        /// AGCO Interface Constructor
        /// </summary>
        /// <param name="LocationID">Location ID of the Business System operator using this object</param>
        /// <returns>AGCOInterface object</returns>
        public AGCOInterface(int LocationID)
        {
            LocID = LocationID;
        }

        /// <summary>
        /// AGCO Interface Constructor
        /// </summary>
        /// <param name="LocationID">Location ID of the Business System operator using this object</param>
        /// <param name="CompanyID">Company ID for the location</param>
        /// <param name="debug">Debug mode for when new messages are added to verify proper handling by AGCOapp</param>
        /// <returns>AGCOInterface object with preset Company ID</returns>
		public AGCOInterface(int LocationID, int CompanyID, bool debug)
        {
            LocID = LocationID;
            CompID = CompanyID;
            DEBUG = debug;
        }

        /// <summary>
        /// AGCO Interface Constructor
        /// </summary>
        /// <param name="LocationID">Location ID of the Business System operator using this object</param>
        /// <param name="debug">Debug mode for when new messages are added to verify proper handling by AGCOapp</param>
        /// <returns>AGCOInterface object</returns>
		public AGCOInterface(int LocationID, bool debug)
        {
            LocID = LocationID;
            DEBUG = debug;
        }

        /// <summary>
        /// Handles logic for each type of message that TELLATIA can receive from AGCOapp, and
        /// calls the necessary functions to create the appropriate response.
        /// This function does not send a response.
        /// This function is only used when AGCOapp initiates the communication.
        /// </summary>
        /// <param name="sMessage">Message received from AGCOapp, formatted per the AGCOapp documentation</param>
        /// <returns>XML formatted response message, or empty string if LoginRequest fails or invalid message is received</returns>
        public string AnalyzeAndCreateResponse(string sMessage)
        {

            // This marker is checked before the part and pick-list tags, so a message carrying it
            // is only acknowledged, even if it also holds one of those tags.
            if (sMessage.Contains("ADCSm00092"))
                return this.CreateXML_ACK(true); 

            if (sMessage.Contains("<PartRequest>")) //request for identifying a part
            {
                //parse out message data
                string Vend = this.AGCOTagParser("Vendor", sMessage);
                string Part = this.AGCOTagParser("Part", sMessage);
                string Qty = this.AGCOTagParser("Qty", sMessage);
                string sResponse;
                StreamWriter oOut;

                //write XML to file, for troubleshooting
                try
                {
                    // Each request overwrites the previous capture file. Write failures are shown
                    // only in debug mode and never stop the response.
                    oOut = new StreamWriter("C:\\AGCOapp\\PartRequest.xml", false, System.Text.Encoding.Unicode);
                    oOut.Write(sMessage);
                    oOut.Close();
                }
                catch (Exception ex)
                {
                    if (DEBUG)
                        MessageBox.Show(ex.Message, "AGCOapp");
                    //continue regardless of error, because debug file writing is not an essential function
                }
                
                //debug: show part, vend, and qty that were received
                if (DEBUG)
                    MessageBox.Show(string.Format("Searching for:\nPart: {0}\nVend: {1}\nQty: {2}",Part, Vend, Qty));

                //prepare response
                sResponse = CreateXML_PartResponse(Part, Vend, Qty);

                //write XML to file, for troubleshooting
                try
                {
                    oOut = new StreamWriter("C:\\AGCOapp\\PartResponse.xml",false, System.Text.Encoding.Unicode);
                    oOut.Write(sResponse);
                    oOut.Close();
                }
                catch (Exception ex)
                {
                    if (DEBUG)
                        MessageBox.Show(ex.Message, "AGCOapp");
                    //continue regardless of error, because debug file writing is not an essential function
                }
                return sResponse;
            }
            else if (sMessage.Contains("<PickListAdd>")) //add a part to a pick list
            {
                // Any exception from building or saving the pick list propagates out, so no ACK is
                // returned for a failed list.
                CreatePickList(sMessage);
                //no error handling to prevent "reprocessing" of the pick list,
                //which could pose confusion for the user.
                return this.CreateXML_ACK(true); 
            }
            else if (sMessage.Contains("ADCSm00075"))
                return "CLOSE";

			return string.Empty;
        }


        /// <summary>
        /// Creates the XML login request for sending to AGCOapp, per the AGCOapp documentation
        /// </summary>
        /// <returns>string login request XML for AGCOapp</returns>
        public string LoginRequestMessage()
        {
            return "ADCSm00080<LoginRequest><Server>ADCS</Server><Version>Version 1.0</Version></LoginRequest>";
        }

        /// <summary>
        /// Creates the XML ACK for sending to AGCOapp, per the AGCOapp documentation
        /// </summary>
        /// <param name="success">Did the message succeed or fail?</param>
        /// <returns>XML ACK string</returns>
        private string CreateXML_ACK(bool success)
        {
            string XML_ACK = string.Empty;
            // The ten-character prefix comes before the XML declaration, so the XML text itself
            // starts at the eleventh character.
            XML_ACK = "ADCSm00122<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
            XML_ACK += "<Ack>\r\n";

            if (success)
                XML_ACK += "<SuccessFlag>true</SuccessFlag>\r\n";
            else
                XML_ACK += "<SuccessFlag>false</SuccessFlag>\r\n";

            // The message text is always "Login Succeeded", even when success is false; only
            // SuccessFlag changes.
            XML_ACK += "<Message>Login Succeeded</Message>\r\n";
            XML_ACK += "</Ack>";

            return XML_ACK;
        }

        /// <summary>
        /// Creates the sub XML part response portion of the XML parts lookup response. This part is used when a catalog entry with a replacement alternate is to be sent to AGCO
        /// </summary>
        /// <param name="pdi">The catalog item providing description, bin and cost to send for this response item</param>
        /// <param name="subPart">The replacement salesable item providing partnumber, AFS, cost, and list price for this response item</param>
        /// <param name="SubFlag">Flag to indicate if this is a substitution response</param>
        /// <param name="MultiSubFlag">Flag to indicate if this contains multiple substitution responses</param>
        /// <returns>XML PartRespItem string</returns>
        private string CreateXML_SubPartRespItem(TELLATIA.WinNetStar.Business.ProductItem pdi, TELLATIA.WinNetStar.Business.ReplacementItemLink subPart, bool SubFlag, bool MultiSubFlag)
        {
            //function to format the actual substitution part, appendned by OpenXML_PartResponse will call this if there are subs to report
            string Desc = EncodeHTMLCharacters(subPart.Description);
            string Bin = EncodeHTMLCharacters(subPart.Bin);
            string XML_PartRespItem = string.Empty;
            XML_PartRespItem += "<PartRespItem>";
            XML_PartRespItem += "<SubFlag>" + SubFlag.ToString() + "</SubFlag>";
            XML_PartRespItem += "<MultiSubFlag>" + MultiSubFlag.ToString() + "</MultiSubFlag>";
            XML_PartRespItem += "<AdditionalMatchFlag>false</AdditionalMatchFlag>";
            XML_PartRespItem += "<FromBusSysFlag>true</FromBusSysFlag>";
            XML_PartRespItem += "<Vendor></Vendor>";
            XML_PartRespItem += "<Part>" + subPart.PartNumber + "</Part>";
            XML_PartRespItem += "<PartDesc>" + Desc + "</PartDesc>";

            //if catalog is the source, PC Bin illustrates this
            if (subPart.ProductId == 0)
				XML_PartRespItem += "<Bin>Catalog</Bin>";
			else
				XML_PartRespItem += "<Bin>" + Bin + "</Bin>";

            XML_PartRespItem += "<Qty>0.000000</Qty>"; //suggested by AGCO as what we should return for queantity requested.

            XML_PartRespItem += "<QtyOnHand>" + subPart.AFS + "</QtyOnHand>";
            // The on-order quantity for a substitute is always reported as zero.
            XML_PartRespItem += "<QtyOnOrder>0.0</QtyOnOrder>"; //no backorders at AGCO, this field represents what we will return QoO for all parts at 0.
            // Cost is the store total cost; List, Sell and Sell2 all carry the same list total.
            XML_PartRespItem += "<Cost>" + subPart.CostStoreTotal.ToString() + "</Cost>"; //Testing at AGCO proved that cost is returned for all 4 prices
            XML_PartRespItem += "<List>" + subPart.ListStoreTotal.ToString() + "</List>";
            XML_PartRespItem += "<Sell>" + subPart.ListStoreTotal.ToString() + "</Sell>";
            XML_PartRespItem += "<Sell2>" + subPart.ListStoreTotal.ToString() + "</Sell2>";
            XML_PartRespItem += "<Notes></Notes>";
			        XML_PartRespItem += "</PartRespItem>\r\n";

            return XML_PartRespItem;
        }

        /// <summary>
        /// Creates the sub XML part response portion of the XML parts lookup response. This part is used when one stocked item needs description, bin and cost sent to AGCO
        /// </summary>
        /// <param name="pdi">The stocked inventory item object providing description, bin, cost, part number, list, and qoo info</param>
        /// <param name="SubFlag">Flag to indicate if this is a substitution response</param>
        /// <param name="MultiSubFlag">Flag to indicate if this contains multiple substitution responses</param>
        /// <returns>XML PartRespItem string</returns>
        private string CreateXML_PartRespItem(TELLATIA.WinNetStar.Business.ProductItem pdi, bool SubFlag, bool MultiSubFlag)
        {
            //function to format the actual part, appendned by OpenXML_PartResponse will always call this
            string Desc = EncodeHTMLCharacters(pdi.Description);
            string Bin = EncodeHTMLCharacters(pdi.PrimaryBin);
            string XML_PartRespItem = string.Empty;
            XML_PartRespItem += "<PartRespItem>";
            XML_PartRespItem += "<SubFlag>" + SubFlag.ToString() + "</SubFlag>";
            XML_PartRespItem += "<MultiSubFlag>" + MultiSubFlag.ToString() + "</MultiSubFlag>";
            XML_PartRespItem += "<AdditionalMatchFlag>false</AdditionalMatchFlag>";
            XML_PartRespItem += "<FromBusSysFlag>true</FromBusSysFlag>";
            XML_PartRespItem += "<Vendor></Vendor>";
            XML_PartRespItem += "<Part>" + pdi.PartNumber + "</Part>";
            XML_PartRespItem += "<PartDesc>" + Desc + "</PartDesc>";

            //if catalog is the source, PC Bin illustrates this
            if(pdi.Source == "Catalog")
                XML_PartRespItem += "<Bin>Catalog</Bin>";
            else
                XML_PartRespItem += "<Bin>" + Bin + "</Bin>";

            XML_PartRespItem += "<Qty>0.000000</Qty>"; //suggested by AGCO as what we should return for queantity requested.

            XML_PartRespItem += "<QtyOnHand>" + pdi.AFS.ToString() + "</QtyOnHand>";
            XML_PartRespItem += "<QtyOnOrder>" + pdi.Qoo.ToString() + "</QtyOnOrder>";
            XML_PartRespItem += "<Cost>" + pdi.CostStoreTotal.ToString() + "</Cost>"; //Testing at AGCO proved that cost is returned for all 4 prices
            XML_PartRespItem += "<List>" + pdi.ListStoreTotal.ToString() + "</List>";
            XML_PartRespItem += "<Sell>" + pdi.ListStoreTotal.ToString() + "</Sell>";
            XML_PartRespItem += "<Sell2>" + pdi.ListStoreTotal.ToString() + "</Sell2>";
            XML_PartRespItem += "<Notes></Notes>";
			        XML_PartRespItem += "</PartRespItem>\r\n";

            return XML_PartRespItem;
        }

        private string EncodeHTMLCharacters(string sValue)
        {
            //used to sanitize part number, bin location, and part descriptions of special characters that
            //AGCO's AGCOALL only knows how to respectively handle generically
            string sReturn = sValue;
            // Replace on a null value throws, so a null description or bin comes back as the fixed
            // error text instead of failing the response.
            try
            {
                //encode common special characters that cannot be read to XML
                sReturn = sReturn.Replace("&"," ");
                sReturn = sReturn.Replace("<", " ");
                sReturn = sReturn.Replace(">", " ");
                sReturn = sReturn.Replace("\\", " ");
                sReturn = sReturn.Replace("/", " ");
                sReturn = sReturn.Replace("\"", " ");
                sReturn = sReturn.Replace("@", " ");
            }
            catch
            {
                return "INVALID CHARACTER IN VALUE"; //this should never happen but... safety first
            }
            return sReturn;
        }

        /// <summary>
        /// Creates the sub XML part response portion of the XML parts lookup response. This part is used when one stocked item needs description, bin and cost sent to AGCO
        /// </summary>
        /// <param name="Part">Part number that was not found</param>
        /// <param name="MultiSubFlag">Flag to indicate if this contains multiple substitution responses</param>
        /// <returns>XML PartRespItem string</returns>
        private string CreateXML_NotFoundRespItem(string Part, bool MultiSubFlag)
        {
            string XML_PartRespItem = string.Empty;
            XML_PartRespItem += "<PartRespItem>";
            XML_PartRespItem += "<SubFlag>false</SubFlag>";
            XML_PartRespItem += "<MultiSubFlag>" + MultiSubFlag.ToString() + "</MultiSubFlag>";
            XML_PartRespItem += "<AdditionalMatchFlag>false</AdditionalMatchFlag>";
            XML_PartRespItem += "<FromBusSysFlag>true</FromBusSysFlag>";
            XML_PartRespItem += "<Vendor></Vendor>";
            XML_PartRespItem += "<Part>" + Part + "</Part>";
            XML_PartRespItem += "<PartDesc>PART NOT FOUND</PartDesc>";
            XML_PartRespItem += "<Bin>PART NOT FOUND</Bin>";
            XML_PartRespItem += "<Qty>0.000000</Qty>";
            XML_PartRespItem += "<QtyOnHand>0.000000</QtyOnHand>";
            XML_PartRespItem += "<QtyOnOrder>0.000000</QtyOnOrder>";
            XML_PartRespItem += "<Cost>0.00</Cost>";
            XML_PartRespItem += "<List>0.00</List>";
            XML_PartRespItem += "<Sell>0.00</Sell>";
            XML_PartRespItem += "<Sell2>0.00</Sell2>";
            XML_PartRespItem += "<Notes></Notes>";
			        XML_PartRespItem += "</PartRespItem>\r\n";

            return XML_PartRespItem; 
        }

        /// <summary>
        /// Creates the entire XML part response, per the AGCOapp documentation, for sending results to AGCOapp
        /// </summary>
        /// <param name="Part">Part number that AGCOapp asked for</param>
        /// <param name="Vend">Vendor number that AGCOapp asked for</param>
        /// <param name="Qty">Qty that AGCOapp asked for</param>
        /// <returns>XML PartResponse string</returns>
        private string CreateXML_PartResponse(string Part, string Vend, string Qty) //fields parsed from CreateXML
        {
            //Function to parse part data from the Business System to create XML for sending back to the DMS
            string XML = string.Empty;            
            TELLATIA.WinNetStar.Business.ProductItem ProdInventItem = null;
            string NewPart = Part;
            int Count = 0;

            // The response starts with a fixed ten-character prefix, the same way the ACK and
            // login messages do.
            XML = "ADCSm01841<?xml version=\"1.0\"?>";
            XML += "\r\n";
            XML += "<PartResponse>";
            XML += "\r\n";
            XML += "<Vendor>" + Vend + "</Vendor>";
            XML += "\r\n";
            XML += "<Part>" + Part + "</Part>";
            XML += "\r\n";
            XML += "<QtyReq>" + Qty + "</QtyReq>";
            XML += "\r\n";
            XML += "<Count></Count>";
            XML += "\r\n";

            // The do/while(false) runs exactly once. It gives a single-pass block around the
            // lookup; nothing in the body loops back to try another part number.
            do
            {
                ProdInventItem = null;
                

                //Search for the part
                if (DEBUG)
                    MessageBox.Show("Beginning ProductItem search. Part Number = " + NewPart);

                try
                {
                    ProdInventItem = TELLATIA.WinNetStar.Business.ProductItem.GetProductItem(LocID, NewPart, "AGC", "AGC", "", false, null, null, null);
                    
                    //Although ProductItem cannot have full "reference" association management,
                    //to prevent AGCO from producing back orders when it handles back orders internally,
                    //all Catalog and Sellable (AFS > 0) items should be checked for subs. However, since
                    //references made in Catalogs are "global", avoid any subs associated with another product
                    //by the use "LocationIndependent" ReplacementItemLinks.
                    
                    //items in the Catalog whose Alt Parts aren't matched up can fail to reload, so ignore that error
                    try
                    {
                        // Reload failures are swallowed so a catalog item whose alternate parts do
                        // not match up is still answered with what was loaded.
                        ProdInventItem.ReloadAssociationsWithCatalog();
                    }
                    catch
                    { }

                    //if the ProductdetailId is 0, the ProductItem does not exist in the Salesable Product Inventory nor the Product Catalog.
                    //Despite this, the item might still have a ReplacementItemLink created for it...
                    //In order to ensure only those items have their subs checked are those orphaned parts, check for
                    //a non-null Parent Association reference, a valid ProductdetailId, and a non-0 DirectAssociationCount
                    //to verify that this item is not a phantom ReplacementItemLinks.
                    if (ProdInventItem.ProductdetailId == 0 && ProdInventItem.DirectAssociationCount == 0)
                        ProdInventItem = null;
                }
                catch //if the product item doesn't exist, it will return a null object
                {
                    ProdInventItem = null;
                }

                #region "Determining ProductItem Response Record Type"
                //if there is no ProductItem with the requested PartNumber, use the NotFoundResponseItem Type
                if (ProdInventItem == null)
                {
                    if (DEBUG)
                        MessageBox.Show("Part Not Found");

                    //Add the "Not Found" part to the message
                    XML += this.CreateXML_NotFoundRespItem(NewPart, false);
                    Count += 1;
                }
                else //ProductItem was found
                {
                    if (DEBUG)
                        MessageBox.Show("ProductItem search successful");

                    //This ProductItem does not have any subs, so send the normal response
                    if (ProdInventItem.DirectAssociationCount == 0)
                    {
                        if (DEBUG)
                            MessageBox.Show("ProductItem has no subs");
                        //Format for SubFlag and MultiSubFlag are both false

                        //Add the ProductItem to the collection without substitution message
                        XML += this.CreateXML_PartRespItem(ProdInventItem, false, false);
                        Count += 1;
                    }
                    else if (ProdInventItem.DirectAssociationCount == 1)
                    {
                        if (DEBUG)
                            MessageBox.Show("ProductItem has a sub");

                        //This ProductItem has one sub that sends the sub as both the item and description as well..
                        //SubFlag is true, MultiSubFlag is false
                        //Add the original ProductItem
                        XML += this.CreateXML_PartRespItem(ProdInventItem, true, false);
                        Count += 1;

                        //Add the one substitution ItemPartAssociation
                        foreach (TELLATIA.WinNetStar.Business.ReplacementItemLink subitem in ProdInventItem.Associations)
                        {
                            // The associations list includes the original part typed "Selected
                            // Item", so it is skipped here to avoid sending the original twice.
                            if (subitem.ProductAssociationType != "Selected Item") //filter out the Original Part
                            {
                                //could show the qty and volume pricing here, but partiularly for qty will be too many columns to handle
                                XML += this.CreateXML_SubPartRespItem(ProdInventItem, subitem, false, false);
                                Count += 1;
                            }
                        }
                    }
                    else //multiple subs
                    {
                        if (DEBUG)
                            MessageBox.Show("ProductItem has multiple subs");

                        //This ProductItem has multiple subs....
                        //Send the original part as a sub with the multiple sub flag set to true

                        //SubFlag is true, MultiSubFlag is true
                        //First send original ProductItem in same record type as an ItemPartAssociation with the SubFlag and MultiSubFlag both set to true
                        XML += this.CreateXML_PartRespItem(ProdInventItem, true, true);
                        Count += 1;

                        //then send the subs
                        foreach (TELLATIA.WinNetStar.Business.ReplacementItemLink subitem in ProdInventItem.Associations)
                        {
                            if (subitem.ProductAssociationType != "Selected Item")
                            {
                                XML += this.CreateXML_SubPartRespItem(ProdInventItem, subitem,false ,false);
                                Count += 1;
                            }
                        }
                    }
                }
                #endregion

            } while (false);

            //Records appended to the message should end with a CR/LF
            XML += "</PartResponse>\r\n";

            //Update the count field
            XML = XML.Replace("<Count></Count>", "<Count>" + Count.ToString() + "</Count>");
            
            return XML;
        }

        /// <summary>
        /// Handles adding a pick list to the business system, to print or otherwise process labels to mark orders as fulfilled by TELLATIA
        /// </summary>
        /// <param name="sMessage">XML string from AGCOapp</param>
        private void CreatePickList(string sMessage)
        {
            /* XML String Format
             * <PickListAdd><PickListId>26214</PickListId><PickListName>AGCO Easy Clips</PickListName><Items><PickItem><Part>1223-9001-4-00</Part><Qty>100</Qty></PickItem></Items></PickListAdd>
             * <PickListAdd><PickListId>26215</PickListId><PickListName>AGCO Easy Clips</PickListName><Items><PickItem><Part>1223-9003-4-00</Part><Qty>200</Qty></PickItem><PickItem><Part>B-8000-4-43</Part><Qty>300</Qty></PickItem><PickItem><Part>B-8281-4-43</Part><Qty>400</Qty></PickItem></Items></PickListAdd>
            */
            Picklist oPL = Picklist.NewPicklist();

            oPL.ExternalID = AGCOTagParser("PickListId", sMessage);
            oPL.LocationID = LocID;
            oPL.Name = AGCOTagParser("PickListName", sMessage);
            // A timestamp is appended so repeated lists with the same name stay distinguishable,
            // e.g. "AGCO Easy Clips - 3/14/2016 10:05:07 AM" in the current culture's general
            // format.
            oPL.Name = oPL.Name + " - " + DateTime.Now.ToString("G");
            oPL.PicklisttypeId = 1;
            oPL.Source = "EPSILON";

            string[] delimiters = { "<PickItem>" };
            // Splitting on "<PickItem>" leaves the header as the first chunk. That chunk has no
            // Part tag, so the empty-part check below drops it. Each later chunk holds one item's
            // Part and Qty.
            string[] Chunks = sMessage.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

            PicklistDetail oPLD = null;
            string strPart = string.Empty;
            string strQty = string.Empty;

            foreach (string Chunk in Chunks)
            {
                //Part
                strPart = AGCOTagParser("Part", Chunk);

                // Because the Part tag is searched inside each chunk, a header that did contain a
                // Part tag would become an extra line.
                if (!string.IsNullOrEmpty(strPart)) //filter header line
                {
                    //Qty
                    strQty = AGCOTagParser("Qty", Chunk);
                    // A missing Qty and one that cannot be converted both end up as 1. For example
                    // "<Qty>abc</Qty>" requests 1, and "<Qty>2.5</Qty>" requests 2.5.
                    if (string.IsNullOrEmpty(strQty))
                        strQty = "1"; //if Qty is blank, set it to 1

                    oPLD = oPL.picklistdetails.AddNew();
                    oPLD.LocationID = oPL.LocationID;
                    oPLD.Pricebook = "AGC";
                    oPLD.OEMVendorNumber = "AGC";
                    oPLD.OEMDivision = string.Empty;
                    oPLD.Source = oPL.Source;
                    oPLD.SourceMemo = string.Empty;
                    oPLD.ItemNumber = strPart;
                    try
                    {
                        oPLD.QtyRequest = Convert.ToDecimal(strQty);
                    }
                    catch
                    {
                        //default to a quantity of 1 if no quantity is specified
                        oPLD.QtyRequest = 1;
                    }
                }
            }

            //make sure we have line details before saving the pick list
            if (oPL.picklistdetails.Count > 0)
            {
                try
                {
                    oPL.Save();
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Helper function to parse the xml tags for data in AGCOInterface functions
        /// </summary>
        /// <param name="TagName">The tag to extract the value for</param>
        /// <param name="strSource">The source string to extract the tag from</param>
        /// <returns></returns>
        private string AGCOTagParser(string TagName, string strSource) // parameter will be an xml tag, such as <Vendor>
        {
            //returns an empty string when the start tag or the end tag cannot be found

            string ReturnVal = string.Empty;
            string strStartTag = "<" + TagName + ">";
            string strEndTag = "</" + TagName + ">";
            
            // Only the first occurrence of the tag is read. Matching is exact and case-sensitive,
            // and a tag with attributes such as <Part x="1"> is not found.
            int iStart = strSource.IndexOf(strStartTag);

            if (iStart != -1)
            {
                // The end tag is searched only after the start tag, so "<Qty>5</Qty>" yields "5".
                // A start tag with no closing tag yields an empty string.
                strSource = strSource.Substring(iStart + strStartTag.Length);
                int iEnd = strSource.IndexOf(strEndTag);
                if (iEnd != -1)
                    ReturnVal = strSource.Substring(0,iEnd);
                else
                    ReturnVal = string.Empty;
            }
            return ReturnVal;
        }

        /// <summary>
        /// Gets the AGCO Installation Directory, for import of AGCO Codes Table
        /// </summary>
        /// <returns>AGCO Installation Directory, or the test directory upon failure to open that key</returns>
        public string GetAGCOInstallDirectory()
        {
            string sReturn = string.Empty;

			try
			{
				// A missing key makes OpenSubKey return null, and the next call then throws, so
				// any absent level lands in the fallback. A present key without a "Location" value
				// returns null rather than the fallback.
				RegistryKey oReg = Registry.LocalMachine;
				oReg = oReg.OpenSubKey("SOFTWARE");
				oReg = oReg.OpenSubKey("Agco");
				oReg = oReg.OpenSubKey("Solutions On-Line");
				sReturn = (string)oReg.GetValue("Location");
            }
            catch
            {
                return "C:\\AGCO\\Test"; //fall back to the test location when Solutions On-Line is not installed
            }

            return sReturn;
        }

        /// <summary>
        /// Converts PO object into AGCO's specified SOLPO file format
        /// </summary>
        /// <param name="po">Purchase order object</param>
        /// <returns>Contents of AGCO specified SOLPO file as a single string</returns>
        public string GenerateSolutionsOrderFileContents(TELLATIA.WinNetStar.Business.PODocument po)
        {
            string sReturn = string.Empty;

            //header record
            sReturn = this.OrderHeaderRecord(po);

            //order lines
            string sLines = this.OrderLines(po);

            //if the sLines result starts with the error indicator, there was an error, so just return that
            if (sLines.Contains("ERROR:"))
                return sLines;
            
            //otherwise add the lines
            sReturn += sLines;

            //PDC/Carrier Record info
            sReturn += this.PDC_CarrierRecord(po);
  
            return sReturn;
        }

        /// <summary>
        /// Attempts to create SOLPO file from file contents provided
        /// </summary>
        /// <param name="Contents">File contents to write to SOLPO</param>
        /// <param name="FileName">File name for SOLPO file</param>
        /// <returns>Empty string upon success, or error text to show the user upon error</returns>
        public string CreateSolutionsOrderFile(string Contents, string FileName)
        {
            
            FileInfo oFileInfo;
            StreamWriter oWriter;
            string sReturn = string.Empty;

            try
            {
                oFileInfo = new FileInfo(FileName);
                oWriter = oFileInfo.CreateText();
                oWriter.Write(Contents);
                oWriter.Close();
            }
            catch
            {
                sReturn = string.Format("An error occurred while writing {0}\r\n", FileName);
                sReturn += "Please try again. If this error continues, please contact TELLATIA Customer Support.";
            }

            return sReturn;
        }

        /// <summary>
        /// Composes the header record for the SOLPO file content
        /// </summary>
        /// <param name="po">Purchase Order Object</param>
        /// <returns>SOLPO File Header content</returns>
        private string OrderHeaderRecord(TELLATIA.WinNetStar.Business.PODocument po)
        {

            //SOLPO FILE HEADER
            /*
            * REC_TYPE 1
            * REC_TYPE		pos	1	v
            * ARCHIVE_REC	pos	10	V
            * SOFTWARE_VER	pos	10	v
            * REFERENCE_ID	pos	8	v,n
            * REF_NAME		pos	30	v
            * CUSTOMER_NO	pos	7	v,n
            * ORDER_CLASS	re 	2	v,n
            * DISC_IND		re 	1	v,n
            * PRINT_INSTR	pos	254	v		verbiage to print on order
            * PDC			p 	1	v
            * DEFAULT_BIN	p 	1	v,n
            * DEFERRED_DATE	p	4	V,n


            shipping info
            • SHIPTO_NO = all zeros 
            • SHIPTO_NAME = dealer name (must match exactly) 
            • SHIPTO_ADDRESS = street/rural route #1 (must match exactly) 
            • SHIPTO_ADDRESS2 = street/rural route #2 (must match exactly) 
            • SHIPTO_ADDRESS3 = blank 
            • SHIPTO_CITY = city (must match exactly) 
            • SHIPTO_STATE = dealer state 
            • SHIPTO_ZIP = zipcode
            
            SHIPTO_NO		re	3	v,n
            SHIPTO_NAME		pos	30	v
            SHIPTO_ADDR1	pos	30	v
            SHIPTO_ADDR2	pos	30	v
            SHIPTO_ADDR3	pos	30	v	
            SHIPTO_CITY		re	19	v
            SHIPTO_STATE	re	2	v
            SHIPTO_ZIP		re	9	v
            SHIPPING_CODE	re	8	v,n

            GO_BACK_DATE	?	8	v,n		// no go-back date
            TARIFF_CODE		?	6	v		// outside USA
            PRIOR_ORDER_NO	?	30	v		// no prior order
            ACCT_ALPHA		?	6	v,n		// no prior order
            PRIOR_ORD_DATE	?	40	v		// no prior order
            
            SPECIAL_STK_CHG re 	1	v,n		// not special stock charge order
            NEW_FORMAT	re	1	v,n		// no more flat files
            NONSTD_PRICE	pos	10	v,n		// regular price account, pricing updates in Business System
            BPCS_ORD_TYPE	pos	2	v,n		// for NSO updates... warranty parts would be "S6" but not supporting that for now
            DEALERSHIP_NO	pos/?	30	v		// can sub-dealers order from us... not supporting that
            SUB_DEALER_NO	pos/?	30	v		// only used for sub-dealer-orders
            ORIG_SOURCE		pos/?	30	V		// left blank
              
            CUST_COMMENT 	pos	100	v		// order category (i.e. "Parts", intercompany, special orders, etc.). default not required. return this in file 5 on 850 return potentially
            EOR			??? END of orderREC

            */

            string sReturn = string.Empty;
            //1
            sReturn += "0";
            //2
            sReturn += "AGCO-ORDER";
            //3
            sReturn += "01";
            //4
            sReturn += "TELLATIA".PadRight(10, ' ');
            //5
            sReturn += "V3".PadRight(10, ' ');
            //6
            sReturn += po.Document.ReferenceID.ToString().PadLeft(8, '0');
            //7
            sReturn += string.Format("TELLATIA PO #{0}", po.Document.ReferenceID.ToString()).PadRight(30, ' ');
            //8
            sReturn += string.Empty.PadRight(7, ' ');
            //9
            sReturn += po.PurchaseOrder.Interface_OrderClass.PadRight(2, ' ');
            //10
            sReturn += po.PurchaseOrder.Interface_DiscountTermsIndicator.ToString();
            //11
            sReturn += po.PurchaseOrder.Interface_SpecialInstructions.PadRight(254, ' ');

            //12
            sReturn += po.PurchaseOrder.Interface_PDC.PadRight(1, ' ');

            //13
            sReturn += "1";

            //14
            sReturn += string.Empty.PadRight(4, '0');

            #region "Ship To"
            // Only "Location" gets the blank ship-to block; every other ship-to type writes the
            // "000" block with the address.
            if (po.PurchaseOrder.POShipToType == "Location") 
            {
                //request from AGCO is to leave blank, hopefully they copy from the original order file
                //manual for VA: Option 1: SHIPTO_NO set to 0
                //manual for VA: Option 2: SHIPTO_NO blank, rest of address blank
                //Using option 2 above, and if AGCO can't fill our orders with out the SHIPTO overrides they will let us know.
                // 15
                sReturn += string.Empty.PadRight(3, ' '); //blank
                // 16
                sReturn += string.Empty.PadRight(30, ' ');
                // 17
                sReturn += string.Empty.PadRight(30, ' ');
                // 18
                sReturn += string.Empty.PadRight(30, ' ');
                //19
                sReturn += string.Empty.PadRight(30, ' ');
                //20
                sReturn += string.Empty.PadRight(19, ' ');
                //21
                sReturn += string.Empty.PadRight(2, ' ');
                //22
                sReturn += string.Empty.PadRight(9, ' ');
                //23 - must be 10 bytes
                sReturn += string.Empty.PadRight(10, ' ');
            }
            else
            {
                //ship to a customer address, with zeros for the ship to number
                // 15
                sReturn += "000";
                // 16
                sReturn += (po.PurchaseOrder.POShipToName ?? string.Empty).Length > 30 ? (po.PurchaseOrder.POShipToName ?? string.Empty).Substring(0,30) : (po.PurchaseOrder.POShipToName ?? string.Empty).PadRight(30);
                // 17
                sReturn += (po.PurchaseOrder.POShipToAddress1 ?? string.Empty).Length > 30 ? (po.PurchaseOrder.POShipToAddress1 ?? string.Empty).Substring(0, 30) : (po.PurchaseOrder.POShipToAddress1 ?? string.Empty).PadRight(30);
                // 18
                sReturn += (po.PurchaseOrder.POShipToAddress2 ?? string.Empty).Length > 30 ? (po.PurchaseOrder.POShipToAddress2 ?? string.Empty).Substring(0, 30) : (po.PurchaseOrder.POShipToAddress2 ?? string.Empty).PadRight(30);
                //19 - blank
                sReturn += string.Empty.PadRight(30, ' ');
                //20
                sReturn += (po.PurchaseOrder.POShipToCity ?? string.Empty).Length > 19 ? (po.PurchaseOrder.POShipToCity ?? string.Empty).Substring(0, 19) : (po.PurchaseOrder.POShipToCity ?? string.Empty).PadRight(19);
                //21
                string sShipToState = po.PurchaseOrder.POShipToState ?? string.Empty;
                // The state is upper-cased and forced to two characters, e.g. "Iowa" becomes "IO"
                // and "a" becomes "A ".
                if (sShipToState.Length > 2)
                    sReturn += sShipToState.Substring(0, 2).ToUpper();
                else
                    sReturn += sShipToState.ToUpper().PadRight(2);
                //22
                sReturn += (po.PurchaseOrder.POShipToPostalCode ?? string.Empty).Length > 9 ? (po.PurchaseOrder.POShipToPostalCode ?? string.Empty).Substring(0, 9) : (po.PurchaseOrder.POShipToPostalCode ?? string.Empty).PadRight(9);
                //23 - must be 10 bytes
                sReturn += string.Empty.PadRight(10);
            }
            #endregion

            #region "Blank Unneeded Header Fields and add End-of-Record"
            //24
            sReturn += string.Empty.PadRight(8, ' '); //GO_BACK_DATE, Not required

            //25
            sReturn += string.Empty.PadRight(6, ' '); //TARIFF_CODE, AGCO insn't shipping across borders.

            //26
            sReturn += string.Empty.PadRight(30, ' '); //PRIOR_ORDER_NO,not doing this
            
            //27
            sReturn += string.Empty.PadRight(6, ' '); //ACCT_ALPHA, not using 9-bit codes

            //28
            sReturn += string.Empty.PadRight(40, ' '); //PRIOR_ORD_DATE, not doing this

            //29
            sReturn += "1"; //SPECIAL_STK_CHG

            //30
            sReturn += "0"; //NEW_FORMAT flag

            //31
            sReturn += string.Empty.PadRight(10, ' '); //NON_STD_PRICING, left blank

            //32
            sReturn += string.Empty.PadRight(2, ' '); //BPCS_ORD_TYPE, not using this. For kit fabricators to tag orders for warranty type orders

            //33
            sReturn += string.Empty.PadRight(30, ' '); //DEALERSHIP_NO, not subdealerships. this is for that

            //34
            sReturn += string.Empty.PadRight(30, ' '); //SUB_DEALER_NO, bat order for dealership, not subs

            //35
            sReturn += string.Empty.PadRight(30, ' '); //ORIG_SOURCE, left blank

            //36
            sReturn += string.Empty.PadRight(100, ' '); //CUST_COMMENT, This is a "just as well leave blank" order catgorzation

            //37
            sReturn += "END\r\n";
			#endregion
            
            return sReturn;
        }

        /// <summary>
        /// Creates order lines portion of the SOLPO file contents
        /// </summary>
        /// <param name="po">Purchase Order Object</param>
        /// <returns>Contents for order lines portion of SOLPO file</returns>
        private string OrderLines(TELLATIA.WinNetStar.Business.PODocument po)
        {
            string sReturn = string.Empty;
            //SOLPO LINE FILE

            //0000100002133                7   INVENTORY         1 N                                         END

            string sOrderLine;
            // Line numbers count only the lines actually written, starting at 1, so skipped lines
            // leave no gaps.
            int lineCount = 1;
            foreach (PurchaseOrderLine POLine in po.PurchaseOrder.PurchaseOrderLines)
            {
                //filter order lines
                //if it is a item type of order, and it is open, and the Quantity is not zero due to receipts
                decimal Quantity = POLine.POLQuantity - POLine.POLQuantityReceived;
                // Only open Item lines are written; any status containing "Closed" is skipped.
                if (POLine.POLType == "Item" && !POLine.POLStatus.Contains("Closed") && Quantity != 0)
                {
                    sOrderLine = this.ProcessOrderLine(po, POLine, lineCount, Quantity);
                    sReturn += sOrderLine;
                    lineCount++;
                }
            }

            return sReturn;
        }

        /// <summary>
        /// Format a single order line for SOLPO file creation
        /// </summary>
        /// <param name="POLine">Single purchase order line object</param>
        /// <param name="lineCount">Line number (row index of items in PO document as integer)</param>
        /// <returns>A Single line of SOLPO file content for that order line</returns>
        private string ProcessOrderLine(TELLATIA.WinNetStar.Business.PODocument po, TELLATIA.WinNetStar.Business.PurchaseOrderLine POLine, int lineCount, decimal Quantity)
        {
            string sReturn = string.Empty;

            //Fix what is passed in for the line number
            int iPartLength = (POLine.POLNumberName.Length-4);
           
            //Get the Part Number as passed back from findline
            string sItemNumber = POLine.POLNumberName.Substring(0,iPartLength);

            //Get the part number from the object
            sItemNumber = POLine.PartNumber;


            //if the part number is greater than 10 characters, it is truncated below
            int iPartNumberSize = sItemNumber.Length;

            //lookup the bin for this product item, if it exists
            ProductItem objProdInv = null;
            try
            {
                // The bin lookup must not stop the file. A failed lookup, or one that returns an
                // item with no part number, leaves the bin blank.
                objProdInv = ProductItem.GetProductItem(LocID, sItemNumber, "AGC", "AGC", "", false, null, null, null);
                
                if (string.IsNullOrEmpty(objProdInv.PartNumber))
                    throw new Exception();
            }
            catch
            {
                objProdInv = null;
            }

            //Convert the quantity to an integer, and pad it with leading zeroes for size
            int Qty = (int)Quantity;
            
            #region "Format the order line record"
            //record type
            sReturn += "1";

            //er_line_no
            sReturn += lineCount.ToString().PadLeft(5,'0');

            //er_sproduct
            if(iPartNumberSize > 10)
                sItemNumber = sItemNumber.Substring(0,10);

            sReturn += sItemNumber.PadRight(10, ' ');

            //Quantity Format with Leading Zeroes
            sReturn += Qty.ToString().PadLeft(6, '0');

            //er_sname
            if (POLine.POLDescription.Length > 24)
                sReturn += POLine.POLDescription.Substring(0, 24);
            else
                sReturn += POLine.POLDescription.PadRight(24, ' ');

            //Parts Grp
            sReturn += string.Empty.PadRight(7, ' '); //use the default

            //line_comment_cde
            sReturn += string.Empty.PadRight(7, ' '); // AGCO not supporting Line Level comments at this time.

            //Bin
            if (objProdInv == null)
                sReturn += string.Empty.PadRight(12, ' '); //use the default
            else if (objProdInv.PrimaryBin.Length > 12)
                sReturn += objProdInv.PrimaryBin.Substring(0, 12);
            else
                sReturn += objProdInv.PrimaryBin.PadRight(12, ' ');

            sReturn += "1";

            //history_cde
            sReturn += " ";

            //worktable
            sReturn += "0"; //worktable
            
            //extl_comments_cde
            sReturn += string.Empty.PadRight(7, ' '); //AGCO not supporting Line Level comments at this time.

            //Information needed by AGCO for back orders.
            //WO#
            //Customer PO #
            //Comment (optional)

            string sWONo = "";
            string sSalesOrderNo = "";
            string sLineComment = "";

            sWONo = "";
            sSalesOrderNo = "";
            sLineComment = "";

            //SRO Source Doc 
            //Source Doc Number (WO or Invoice Number)
            //Line level comment
            //
            //Line comment will include Account, op code, and customer contact.
            #region "Flag Backorder Lines"
            if (!string.IsNullOrEmpty(POLine.SourceDocType))
            {
                if (POLine.SourceDocType == "POS Invoice")
					sWONo = "POS INV ";
                if (POLine.SourceDocType == "POS Sales Order")
					sWONo = "POS SO ";
                if (POLine.SourceDocType == "WG Invoice")
					sWONo = "WG INV ";
                if (POLine.SourceDocType == "WG Sales Order")
					sWONo = "WG SO ";
                if (POLine.SourceDocType == "Repair Order")
					sWONo = "RO ";

                // SourceDocNumber is appended whenever a source type is present, so it must not be
                // null in that case.
                sWONo += POLine.SourceDocNumber.ToString();
            }

            sLineComment = "PO # " + po.Document.ReferenceID.ToString() + " Line # " + lineCount.ToString();
          
            
            if (POLine.POLReferencedAccountID > 0)
                sLineComment = sLineComment + " Customer " + POLine.POLReferencedAccountDescription + " (" + POLine.POLReferencedAccountID.ToString() + ")";

            // Only "Customer" ship-to lines list the address in the comment; every other type gets
            // at most the bin code.
            if (po.PurchaseOrder.POShipToType == "Customer")
            {
                sLineComment += " Ship To:";


                // The ship-to name is repeated only when it differs from the referenced account
                // name. A bare "," is left out.
                if (!string.IsNullOrEmpty(po.PurchaseOrder.POShipToName) && po.PurchaseOrder.POShipToName.Trim() != POLine.POLReferencedAccountDescription.Trim() && po.PurchaseOrder.POShipToName.Trim() != ",")
                    sLineComment = sLineComment + " " + po.PurchaseOrder.POShipToName;

                if (po.PurchaseOrder.POShipToID != POLine.POLReferencedAccountID )
                    sLineComment = sLineComment + " (" + po.PurchaseOrder.POShipToID.ToString() + ")";

                if (!string.IsNullOrEmpty(po.PurchaseOrder.POShipToAddress1))
                    sLineComment = sLineComment + " " + po.PurchaseOrder.POShipToAddress1;
                if (!string.IsNullOrEmpty(po.PurchaseOrder.POShipToAddress2))
                    sLineComment = sLineComment + " " + po.PurchaseOrder.POShipToAddress2;
                if (!string.IsNullOrEmpty(po.PurchaseOrder.POShipToCity))
                    sLineComment = sLineComment + " " + po.PurchaseOrder.POShipToCity;
                if (!string.IsNullOrEmpty(po.PurchaseOrder.POShipToState))
                    sLineComment = sLineComment + " " + po.PurchaseOrder.POShipToState;
                if (!string.IsNullOrEmpty(po.PurchaseOrder.POShipToPostalCode))
                    sLineComment = sLineComment + " " + po.PurchaseOrder.POShipToPostalCode;

                if (!string.IsNullOrEmpty(po.PurchaseOrder.POShippingMethodType))
                    sLineComment = sLineComment + " " + po.PurchaseOrder.POShippingMethodType;

            }
            else //this is an internal transaction... show them one or two details on the defaulting method
            {
                if (!string.IsNullOrEmpty(POLine.POLBinCode))
                    sLineComment = sLineComment + " Bin " + POLine.POLBinCode;
            }

            if (!string.IsNullOrEmpty(POLine.BackOrderContact) && POLine.BackOrderContact.Trim() != ",")
                sLineComment = sLineComment + " " + POLine.BackOrderContact;

            if (!string.IsNullOrEmpty(POLine.BackOrderPhone))
                sLineComment = sLineComment + " " + POLine.BackOrderPhone; 

            if (!string.IsNullOrEmpty(POLine.POLMemo))
                sLineComment = sLineComment + " " + POLine.POLMemo;
            
			if (!string.IsNullOrEmpty(POLine.SourceDocType))
				sLineComment = sLineComment + " " + POLine.SourceDocType + " " + POLine.SourceDocNumber.ToString();

			//Backorder SRO comment field
			if (sWONo.Length > 20)
                sWONo = sWONo.Substring(0, 20);
            
            //Line Comment
            if (sLineComment.Length > 254)
                sLineComment = sLineComment.Substring(0, 254);
            #endregion

            //Add those details to the end of the line
            sReturn += sWONo.PadRight(20, ' '); 
            sReturn += sLineComment.PadRight(254, ' ');

            //Filler
            sReturn += " "; //this is the last byte of filler

            //customer PO no, left blank
            sReturn += string.Empty.PadRight(254, ' ');
            
            //special order, left blank
            sReturn += string.Empty.PadRight(20, ' ');

            //Add an End of Record
            sReturn += "END\r\n";
            
            #endregion

            return sReturn;
        }

        /// <summary>
        /// Format a PDC/Carrier line for the SOLPO Content file
        /// </summary>
        /// <param name="po">Purchase Order Object</param>
        /// <returns>SOLPO Content file output for PDC and Carriers in use</returns>
        private string PDC_CarrierRecord(TELLATIA.WinNetStar.Business.PODocument po)
        {
            string sReturn = string.Empty;

            //sLines
            //Output should look like the following;
            //2P12 END
            //

            #region "formatted output"
            //1 record type
            sReturn += "2";

            //2 Default PDC
            sReturn += po.PurchaseOrder.Interface_PDC.PadRight(1, ' ');
            
            //3 Default Carrier
            sReturn += po.PurchaseOrder.Interface_Carrier.PadRight(4, ' ');

            //4 Default Backorder carrier
            sReturn += po.PurchaseOrder.Interface_BackOrderCarrier.PadRight(4, ' ');

            //END
            sReturn += "END\r\n";

			#endregion

            return sReturn;
        }

        /// <summary>
        /// Reads AGCO Codes Table into Local Object from AGCO Location
        /// </summary>
        /// <returns>Empty string upon success, error text upon failure</returns>
        public string ImportCodesTable()
        {
            //Gets the location of AGCO Solutions On-Line Installation
            string sReturn = string.Empty;
            string AGCOFilePath = string.Empty;
            try
            {
                RegistryKey oReg = Registry.LocalMachine;
                oReg = oReg.OpenSubKey("SOFTWARE");
                oReg = oReg.OpenSubKey("Agco");
                oReg = oReg.OpenSubKey("Solutions On-Line");
                AGCOFilePath = (string)oReg.GetValue("UpdateFilesFolder");
            }
            catch
            {
                //provide error text
                sReturn = "Unable to read the Solutions On-Line Registry Key." + Environment.NewLine;
                sReturn += "Please ensure that AGCO Solutions On-Line is installed and properly configured on this PC.";

                //fall back to the test location when Solutions On-Line is not installed
                if (File.Exists("C:\\AGCO\\Test\\AGCOCodes.txt"))
                {
                    AGCOFilePath = "C:\\AGCO\\Test";
                    sReturn = string.Empty;
                }
                else
                    return sReturn;
            }

            //formulate filename
            string sFileName = "AGCOCodes.txt";
            FileInfo oFile;
            try
            {
                oFile = new FileInfo(string.Format("{0}\\AGCOCodes.txt",AGCOFilePath));
                sFileName = oFile.ToString();

                //confirm the file exists
                if (!oFile.Exists)
                    throw new Exception();
            }
            catch
            {
                sReturn = "Unable to locate the AGCO Codes Table (" + sFileName + "). Please connect to Solutions On-Line, download ";
                sReturn += "the latest version of this file, and export it for Business System use." + Environment.NewLine;
                sReturn += "If you need help with this task, please refer to the AGCO Solutions On-Line help files, ";
                sReturn += "or contact AGCO Customer Support.";
                return sReturn;
            }

            //populate Local Codes Tables from the AGCO Codes Table, but only the fields we care about
            this.OrderClasses = AGCOCodesTable.NewAGCOCodesTable();
            this.PDCs = AGCOCodesTable.NewAGCOCodesTable();


            string strLine = null;
            try
            {
                StreamReader MyFile = oFile.OpenText();
                while ((strLine = MyFile.ReadLine()) != null)
                {
                    string strCodesType, strCode, strCodesValueCode, strCodesDescription;
                    // Fixed columns: type 0-1, code 3-10, value code 15-22, description 23-100. A
                    // line shorter than 101 characters throws and fails the whole import.
                    strCodesType = strLine.Substring(0,2);
                    strCode = strLine.Substring(3, 8).Trim();
                    strCodesValueCode = strLine.Substring(15, 8).Trim();
                    strCodesDescription = strLine.Substring(23, 78).Trim();

                    // Only order-class and PDC rows are kept; other code types are skipped.
                    if (strCodesType == ORDER_CLASS_CODE_TYPE)
                        this.OrderClasses.AddOrUpdateCode(strCode, strCodesValueCode, strCodesDescription);
                    else if (strCodesType == PDC_CODE_TYPE)
                        this.PDCs.AddOrUpdateCode(strCode, strCodesValueCode, strCodesDescription);
                }
            }
            catch
            {
                // A read failure nulls both tables, so callers never keep a half-loaded table. A
                // missing file instead leaves the previous tables untouched.
                this.OrderClasses = null;
                this.PDCs = null;

                sReturn = "Unable to read the AGCO Codes Table." + Environment.NewLine;
                sReturn += "Please connect to AGCO Solutions On-Line, re-download, and re-export the file for Business System use. If you continue to ";
                sReturn += "receive this error message, please contact TELLATIA customer support.";
                return sReturn;
            }

            return sReturn;
        }

        /// <summary>
        /// Reads AGCO Carrier Table into Local Object from AGCO Location
        /// </summary>
        /// <returns>Empty string upon success, error text upon failure</returns>
        public string ImportCarrierTable()
        {
            //Gets the location of AGCO Solutions On-Line Installation
            string sReturn = string.Empty;
            string AGCOFilePath = string.Empty;
            try
            {
                RegistryKey oReg = Registry.LocalMachine;
                oReg = oReg.OpenSubKey("SOFTWARE");
                oReg = oReg.OpenSubKey("Agco");
                oReg = oReg.OpenSubKey("Solutions On-Line");
                AGCOFilePath = (string)oReg.GetValue("UpdateFilesFolder");
            }
            catch
            {
                //provide error text
                sReturn = "Unable to read the Solutions On-Line Registry Key." + Environment.NewLine;
                sReturn += "Please ensure that AGCO Solutions On-Line is installed and properly configured on this PC.";


                //fall back to the test location when Solutions On-Line is not installed
                if (File.Exists("C:\\AGCO\\Test\\AGCOCarriers.txt"))
                {
                    sReturn = string.Empty;
                    AGCOFilePath = "C:\\AGCO\\Test";
                }
                else
                    return sReturn;
            }

            //formulate filename
            string sFileName = "AGCOCodes.txt";
            FileInfo oFile;
            try
            {
                oFile = new FileInfo(string.Format("{0}\\AGCOCarriers.txt",AGCOFilePath));
                sFileName = oFile.ToString();

                //confirm the file exists
                if (!oFile.Exists)
                    throw new Exception();
            }
            catch
            {
                sReturn = "Unable to locate the AGCO Carrier Table (" + sFileName + "). Please connect to Solutions On-Line, download ";
                sReturn += "the latest version of this file, and export it for Business System use." + Environment.NewLine;
                sReturn += "If you need help with this task, please refer to the AGCO Solutions On-Line help files, ";
                sReturn += "or contact AGCO Customer Support.";
                return sReturn;
            }

            //populate Local Carrier Codes Table from the AGCO Carrier Table, but only the fields we care about
            this.CarrierCodes = AGCOCodesTable.NewAGCOCodesTable();
            
            string strLine = null;
            try
            {
                StreamReader MyFile = oFile.OpenText();
                while ((strLine = MyFile.ReadLine()) != null)
                {
                    string strCarrierCode, strCarrierDescription, strCarrierIndicator;
                    // Fixed columns: code 0-3, description 4-33, indicator 35. A line shorter than
                    // 36 characters throws and clears the table.
                    strCarrierCode = strLine.Substring(0, 4).Trim();
                    strCarrierDescription = strLine.Substring(4, 30).Trim();
                    strCarrierIndicator = strLine.Substring(35, 1).Trim();

                    // Rows flagged "I" are left out, and so are any other inactive rows flagged
                    // that way; every other indicator, blank included, is kept.
                    if (strCarrierIndicator != "I") //active entries only
                        this.CarrierCodes.AddOrUpdateCode(strCarrierCode, string.Empty, strCarrierDescription);
                }
            }
            catch
            {
                this.CarrierCodes = null;

                sReturn = "Unable to read the AGCO Carriers Table." + Environment.NewLine;
                sReturn += "Please connect to AGCO Solutions On-Line, re-download, and re-export the file for Business System use. If you continue to ";
                sReturn += "receive this error message, please contact TELLATIA customer support.";
                return sReturn;
            }

            return sReturn;
        }

        #region "Dealer Inventory File Creation"
        /// <summary>
        /// Create the Dealer Inventory file (DIF) for this dealer based on the provided contents
        /// </summary>
        /// <param name="Contents">Contents for the DIF</param>
        /// <param name="FileName">File name for the DIF</param>
        /// <returns>Empty string for success, or error message on error for use to user by page</returns>
        public string CreateDealerInventoryFile(string Contents, string FileName)
        {
            
            FileInfo oFileInfo;
            StreamWriter oWriter;
            string sReturn = string.Empty;

            try
            {
                oFileInfo = new FileInfo(FileName);
                oWriter = oFileInfo.CreateText();
                oWriter.Write(Contents);
                oWriter.Close();
            }
            catch
            {
                sReturn = string.Format("An error occurred while writing {0}\r\n", FileName);
                sReturn += "Please try again. If this error continues, please contact TELLATIA Customer Support.";
            }

            return sReturn;
        }

        /// <summary>
        /// Returns contents for a DIF file as generated by Bus Sys parts catalog data 
        /// </summary>
        /// <returns>DIF file contents</returns>
        public string CreateDealerInventoryContents()
        {

            /* AGCO PART NUMBER REFERENCE
             * <= 10 characters no special chars
             * never a dash
            */

            #region "Sample File"
            //Sample File
            //0AGCO-INVENTORY00V30000000920110551409                             0END
            //1ZKLVF452H 0000000 END
            //1ZLLPF10404HD0000000END
            //1ZLLPF16387HD0000000END
            //1ZML41ASV-10000001END
            //1ZML41ASV-20000000END
            //1ZMMB68114310000000END
            //1ZMMB75MM53910000003END
            //1ZP05285131 0000000END
            //1ZP05285231 0000000END
            #endregion

            #region "Header Setup"
            string sReturn = string.Empty;
            PriceBookLookup oPriceBooks;
            ProductList oInv;
            int iPricebookId = 0;
            #endregion

            //Get PriceBookLookup
            try
            {
                oPriceBooks = PriceBookLookup.GetPriceBookLookup(LocID);

                if (oPriceBooks == null)
                    throw new Exception();

                foreach (PriceBookItem Pricebook in oPriceBooks)
                {
                    // Only the first price book with code "AGC" is used. A list with none leaves
                    // the id at 0 and is reported as not subscribed.
                    if (Pricebook.Code == "AGC")
                    {
                        iPricebookId = Pricebook.PricebookId;
                        break;
                    }
                }

                // The "ERROR: " prefix on these messages marks a failure for the caller instead of
                // file contents.
                if (iPricebookId == 0)
                    throw new Exception();
            }
            catch
            {
                //provide error text
                sReturn = "ERROR: ";
                sReturn += "Your Location does not appear to be subscribed to the AGC Price Book. ";
                sReturn += "If you would like to subscribe to the AGC Price Book, or you believe you have reached ";
                sReturn += "this message in error, please contact TELLATIA Customer Support.";

                return sReturn;
            }

            //Get AGC Price Book PartsList
            try
            {
                oInv = ProductList.Get_NoLimit_ProductList(CompID, LocID, LocID, iPricebookId, string.Empty, string.Empty, 0, string.Empty, false, false);

                // An empty inventory list is treated as a load failure, so no file with only a
                // header is produced.
                if (oInv.Count == 0)
                    throw new Exception();
            }
            catch
            {
                //provide error text
                sReturn = "ERROR: ";
                sReturn += "Unable to load your AGCO Inventory List.";

                return sReturn;
            }
            
            sReturn = this.DIFHeaderRecord();
            sReturn += this.DIFPartsRecords(oInv);

            return sReturn;
        }

        /// <summary>
        /// Create the header record for the DIF
        /// </summary>
        /// <returns>Header for the DIF</returns>
        private string DIFHeaderRecord()
        {

            #region "DIF File Header"
            /*  
            REC_TYPE 1
            REC_TYPE		pos	1	v
            ARCHIVE_REC		pos	10	V
            SOFTWARE_VER	pos	10	v
            ORDER_DATE		re	8	v,n
            ORDER_TIME		re	6	v,n
            REFERENCE_ID	pos	30	v
            NBR_RECORDS		pos	7	v,n
            ORIGIN_CODE		pos	10	v
            END				pos	100	v
            */
            #endregion

            #region "Header Clipart"
            string sReturn = string.Empty;
            sReturn = "0";
            //2
            sReturn += "AGCO-INVENTORY";
            //3
            sReturn += "00";
            //4
            sReturn += "TELLATIA".PadRight(10, ' ');
            //5
            sReturn += "V3".PadRight(10, ' ');
            //6
            sReturn += System.DateTime.Now.ToString("MMddyyyy");
            //7
            sReturn += System.DateTime.Now.ToString("HHmmss");
            //8
            sReturn += string.Empty.PadRight(30, ' ');
            //9
            sReturn += "0"; //count of dif records will be populated by the reading app, after the file is sent back to AGCO
            //10
            sReturn += string.Empty.PadRight(10, ' ');
            //11
            sReturn += string.Empty.PadRight(100, ' ');
            //12
            sReturn += "END\r\n";
            #endregion

            return sReturn;
        }

        /// <summary>
        /// Create DIF file contents from Parts Inventory
        /// </summary>
        /// <param name="Inv">Parts Inventory List</param>
        /// <returns>DIF record contents for all parts</returns>
        private string DIFPartsRecords(ProductList Inv)
        {
            string sReturn = string.Empty;
            foreach (ProductItem pdi in Inv)
            {
                sReturn += this.ProcessDIFPartLine(pdi);
            }

            return sReturn;
        }

        /// <summary>
        /// Create DIF record for a single part
        /// </summary>
        /// <param name="pdi">Inventory Part</param>
        /// <returns>DIF Record for single part</returns>
        private string ProcessDIFPartLine(ProductItem pdi)
        {
            string sReturn = string.Empty;
            string strPartNumber = string.Empty;
            
            //Part Number (10)
            if (pdi.PartNumber.Length > 10)
                strPartNumber = pdi.PartNumber.Substring(0, 10);
            else
                strPartNumber = pdi.PartNumber.PadRight(10, ' ');
            
            #region "DIF Item Record"
            /*
            1213-0467-4    000000000000000000END
            
            REC_TYPE 1
            REC_TYPE		pos	1	v
            VENDOR_NO	pos	10	v
            VEN_PRODUCT	pos	20	v
            QTY			pos	7	v,n
            END			pos	20	v,n
			 */
            #endregion

            #region "DIF Item record Clipart"
            //1
            sReturn = "1";
            //2
            sReturn += strPartNumber;
            //3 - cast the decimal to an integer
            sReturn += System.Convert.ToInt32(pdi.Qoh).ToString().PadLeft(7,'0');
            //4
            sReturn += string.Empty.PadRight(20, ' ');
            //5
            sReturn += "END\r\n";
            #endregion

            return sReturn;
        }

        #endregion
    }
}
