/*
 * Answers a parts inquiry message with an XML reply that gives, for each requested part number,
 * stock, bin, prices, availability at the company's other locations, and a replacement part. For
 * an order request it also builds and saves a picklist of the requested parts. The constructor
 * resolves the location's company and that company's locations once. AnalyzeAndCreateResponse
 * writes the raw request to a local file, reads the Param value, splits the message on Part tags
 * and hands both to CreateXML_PartResponse. That method reads each part's fields with
 * KUBTagParser, substitutes Part_404_Message for parts it cannot find, and writes the finished
 * reply to a second local file before returning it.
 */
using System;
using System.Collections.Generic;


namespace TELLATIA.WinNetStar.Business
{
    public class KUBInterface  
    {
        /// <summary>
        /// CompID stays 0 when the constructor cannot resolve a company, and the reply then leaves
        /// the other-location comment empty.
        /// </summary>
        private int LocID;
        private int CompID;
        /// <summary>
        /// The request and response files go in this folder under the user's local application
        /// data. StreamWriter throws if the folder does not exist.
        /// </summary>
        private string LocalAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TELLATIA\TELLATIA.WinNetStar\";

        /// <summary>
        /// When set, a message box appears at each lookup step and blocks the reply until it is
        /// dismissed.
        /// </summary>
        private bool DEBUG;

        /// <summary>
        /// eclCompany lists every location of the company and is null when no company was found for
        /// the location.
        /// </summary>
        private EnterpriseCompanyLocations eclLocation;
        private EnterpriseCompanyLocations eclCompany;

        public KUBInterface(int LocationID, bool debug)
        {
            this.LocID = LocationID;
            this.DEBUG = debug;
            
            this.eclLocation = EnterpriseCompanyLocations.GetEnterpriseCompanyLocations(CustomFilterCriteria.LocationSearchTypes.GetForLocation, this.LocID);
            // The company lookup runs only if the location resolves to a row with a positive
            // company id.
            if (this.eclLocation.Count > 0 && eclLocation[0].CompanyId > 0)
            {
                this.CompID = this.eclLocation[0].CompanyId;
                this.eclCompany = EnterpriseCompanyLocations.GetEnterpriseCompanyLocations(CustomFilterCriteria.LocationSearchTypes.GetForCompany, this.CompID);
            }

        }

        /// <summary>
        /// Returns the XML reply for the message. ParamType defaults to STOCK and is replaced only
        /// by STOCK or ORDER, in any case, keeping the caller's casing.
        /// </summary>
        public string AnalyzeAndCreateResponse(string sMessage)
        {
            string requestTextFile = LocalAppDataPath + "kubotarequest.txt";

            //Check for the Param Type
            string ParamType = "STOCK";
            // The request file is overwritten on each call, not appended to.
            System.IO.TextWriter TW1 = new System.IO.StreamWriter(requestTextFile, false);
            TW1.WriteLine(sMessage);
            TW1.Close();

            string[] seps = { "<Param>", "</Param>" };
            try
            {
                // wParts[1] is the Param text only when something comes before the opening tag.
                // RemoveEmptyEntries drops an empty first piece, so a message that starts with
                // "<Param>" puts the Param text at wParts[0]. For example,
                // "<Req><Param>Order</Param>..." gives wParts[1] = "Order".
                string[] wParts = sMessage.Split(seps, StringSplitOptions.RemoveEmptyEntries);
                if (wParts.Length > 1)
                {
                    if (wParts[1].ToUpper() == "STOCK" | wParts[1].ToUpper() == "ORDER")
                    {
                        ParamType = wParts[1];
                    }
                }
            }
            catch
            {
            }

            string[] seps2 = { "<Part>" };
            // The piece before the first Part tag normally has no PNO, so the loop skips it, along
            // with any other piece that lacks PNO.
            string[] Parts = sMessage.Split(seps2, StringSplitOptions.RemoveEmptyEntries);

            return CreateXML_PartResponse(Parts, ParamType);
        }

        /// <summary>
        /// Builds the reply by string concatenation. ORDER requests first emit a placeholder
        /// OrderNum, which is replaced by the saved picklist id once all parts are processed. Parts
        /// are reported in request order.
        /// </summary>
        private string CreateXML_PartResponse(string[] Parts, string sParamType)
        {
            string sOrderNum = string.Empty;

            Picklist wkPL = null;
            PicklistDetail wkPLD = null;


            string strResponse = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            strResponse += "<Return>";
            strResponse += "<Req>";
            if (sParamType.ToUpper() == "ORDER")
            {
                sOrderNum = "ORDERNUMXXXX";

                wkPL = Picklist.NewPicklist();
                wkPL.CompanyId = this.CompID;
                wkPL.LocationID = this.LocID;
                wkPL.PicklisttypeId = 1;
                wkPL.PicklistType = "Item";
                wkPL.Name = "Kubota KPAD Picklist - " + System.DateTime.Now.ToString("G");
                wkPL.Source = "KPAD";

                strResponse = strResponse + "<OrderNum>" + sOrderNum + "</OrderNum>";
            }
            else
            {
                strResponse += "<OrderNum></OrderNum>";
            }


            strResponse = strResponse + "<Param>" + sParamType + "</Param>";
            strResponse += "</Req>";

            //Parts is a collection
            foreach (string Part in Parts)
            {
                string PartRequest = KUBTagParser("PNO", Part);

                if (!string.IsNullOrEmpty(PartRequest))
                {
                    string qtyRequest = KUBTagParser("QTYReq", Part);
                    // A missing QTYReq defaults to 1. For ORDER requests the value must be an
                    // integer, because int.Parse reads it when the picklist line is added.
                    if (string.IsNullOrEmpty(qtyRequest))
                    {
                        qtyRequest = "1";
                    }

                   
                    if (this.DEBUG)
                    {
                        System.Windows.Forms.MessageBox.Show("Searching for Part: " + PartRequest);
                    }

                    
                    ProductItem newProdItem = null;
                    ProductItem newAltProdItem = null;

                    if (DEBUG)
                    {
                        System.Windows.Forms.MessageBox.Show("Beginning ProductItem search for Part Number '" + PartRequest + "' in Location ID " + this.LocID.ToString());
                    }
                    try
                    {
                        // A lookup that throws, or that returns ProductdetailId 0, is treated as
                        // not found and falls through to the not-found block.
                        newProdItem = ProductItem.GetProductItem(this.LocID, PartRequest, "KUB", "620", "", false, null, null, null);
                        if (newProdItem.ProductdetailId == 0)
                        {
                            throw new Exception();
                        }
                    }
                    catch
                    {
                        newProdItem = null;
                    }


                    if (newProdItem != null)
                    {
                        string wkComments = "";
                        if (this.DEBUG)
                        {
                            System.Windows.Forms.MessageBox.Show("ProductItem search successful");
                        }

                        strResponse += "<Part>";
                        strResponse = strResponse + "<PNO>" + newProdItem.PartNumber + "</PNO>";
                        //QtyAvailable Must be an integer
                        strResponse = strResponse + "<QTYAvailable>" + newProdItem.AFS.ToString("0") + "</QTYAvailable>";
                        //Catalog items show "Catalog" in PrimaryBin.  KUB would like to see "Catalog" in their BIN field if the Part
                        //Source is Catalog and the PrimaryBin is not "Catalog"
                        if (newProdItem.Source == "Catalog")
                        {
                            strResponse += "<BIN>CATALOG</BIN>";
                        }
                        else
                        {
                            strResponse = strResponse + "<BIN>" + newProdItem.PrimaryBin + "</BIN>";
                        }
                        // Prices are written with two decimals. SugList is always 0.00.
                        strResponse = strResponse + "<DlrList>" + newProdItem.ListStoreTotal.ToString("0.00") + "</DlrList>";
                        strResponse += "<SugList>0.00</SugList>";
                        strResponse = strResponse + "<List>" + newProdItem.ListTotal.ToString("0.00") + "</List>";
                        strResponse = strResponse + "<DlrNet>" + newProdItem.CostStoreTotal.ToString("0.00") + "</DlrNet>";


                        // The comment stays empty when there is no company or the company has
                        // fewer than two locations. Otherwise it lists each other location that
                        // has positive AFS, comma separated, for example "B: AFS = 2.0, C: AFS =
                        // 5.0". A location whose lookup throws is skipped.
                        if (this.CompID == 0 || this.eclCompany == null || this.eclCompany.Count < 2)
                        {
                            strResponse += "<Comment></Comment>";
                        }
                        else
                        {
                            foreach (EnterpriseCompanyLocation ecl in this.eclCompany)
                            {

                                try
                                {
                                    if (ecl.LocationId != this.LocID)
                                    {
                                        newAltProdItem = ProductItem.GetProductItem(ecl.LocationId, PartRequest, "KUB", "620", "", false, null, null, null);
                                        if (newAltProdItem.ProductdetailId > 0 && newAltProdItem.AFS > 0)
                                        {
                                            if (wkComments.Length > 0)
                                            {
                                                wkComments = wkComments + ", ";
                                            }
                                            wkComments = wkComments + ecl.Code + ": AFS = " + newAltProdItem.AFS.ToString("0.0");
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            strResponse = strResponse + "<Comment>" + wkComments + "</Comment>";
                        }

                        //Look for Supersession Part Numbers....
                        try
                        {
                            string superPart = string.Empty;
                            string interchangePart = string.Empty;
                            // A link counts only if it has price book KUB, vendor 620, an empty
                            // division and a positive AFS that parses, and only if its part number
                            // differs from the found part. Type 1 links set the interchange part
                            // and type 2 links set the supersession part. A later match overwrites
                            // an earlier one, and a supersession wins over an interchange. If the
                            // lookup throws, the reply gets Subflag N.
                            ReplacementItemLinks links = ReplacementItemLinks.GetReplacementItemLinks(this.LocID, "KUB", PartRequest, "620", "", false, false, null, null, null);
                            if (links.Count == 0)
                            {
                                strResponse += "<Subflag>N</Subflag>";
                            }
                            else
                            {
                                foreach (ReplacementItemLink i in links)
                                {
                                    if (i.PriceBook == "KUB" && i.OEMVendor == "620" && i.OEMDivision == "" && i.AFS != string.Empty)
                                    {
                                        decimal iAFS = new decimal();
                                        try
                                        {
                                            iAFS = decimal.Parse(i.AFS);
                                        }
                                        catch
                                        {
                                            iAFS = new decimal();
                                        }
                                        if (iAFS > 0.0M && i.PartNumber != newProdItem.PartNumber)
                                        {
                                            if (i.ProductassociationtypeId == 1)
                                            {
                                                interchangePart = i.PartNumber;
                                            }
                                            if (i.ProductassociationtypeId == 2)
                                            {
                                                superPart = i.PartNumber;
                                            }
                                        }
                                    }
                                }
                                if (superPart != string.Empty)
                                {
                                    strResponse = strResponse + "<Supersession>" + superPart + "</Supersession>";
                                    strResponse += "<Subflag>Y</Subflag>";
                                }
                                else if (interchangePart != string.Empty)
                                {
                                    strResponse = strResponse + "<Supersession>" + interchangePart + "</Supersession>";
                                    strResponse += "<Subflag>Y</Subflag>";
                                }
                                else
                                {
                                    strResponse += "<Subflag>N</Subflag>";
                                }
                            }
                        }
                        catch
                        {
                            strResponse += "<Subflag>N</Subflag>";
                        }


                        strResponse += "<BusSystemFlag>Y</BusSystemFlag>";
                        strResponse += "<ERRCode></ERRCode>";
                        strResponse += "<ERRComment></ERRComment>";

                        strResponse += "</Part>";

                        //If Param is Order, start adding parts to a Picklist.
                        if (sParamType.ToUpper() == "ORDER")
                        {
                            wkPLD = wkPL.picklistdetails.AddNew();
                            wkPLD.ItemNumber = newProdItem.PartNumber;
                            wkPLD.ItemDescription = newProdItem.Description;
                            wkPLD.QtyRequest = int.Parse(qtyRequest);
                            wkPLD.Source = wkPL.Source;
                            wkPLD.LocationID = wkPL.LocationID;
                            wkPLD.PricebookId = 60;
                            wkPLD.Pricebook = "KUB";
                            wkPLD.OemvendorId = 207;
                            wkPLD.OEMVendorNumber = "620";
                        }
                    }
                    else
                    {
                        if (this.DEBUG)
                        {
                            System.Windows.Forms.MessageBox.Show("Part Not Found");
                        }


                        strResponse += Part_404_Message(PartRequest);

                        //If Param is Order, start adding parts to a Picklist.
                        if (sParamType.ToUpper() == "ORDER")
                        {
                            // A part that was not found is still added to the picklist, under the
                            // requested number, with a "Part Not Found" description and a fixed
                            // source string.
                            wkPLD = wkPL.picklistdetails.AddNew();
                            wkPLD.ItemNumber = PartRequest;
                            wkPLD.ItemDescription = "Part Not Found";
                            wkPLD.QtyRequest = int.Parse(qtyRequest);
                            wkPLD.Source = "Kubota KPAD";
                            wkPLD.LocationID = wkPL.LocationID;
                            wkPLD.PricebookId = 60;
                            wkPLD.Pricebook = "KUB";
                            wkPLD.OemvendorId = 207;
                            wkPLD.OEMVendorNumber = "620";
                        }
                    }
                }
            }

            strResponse += "</Return>";

            //If Param is Order, save Picklist and replace OrderNum XXXX with the actual Id
            int refPicklistId = 0;

            // If the save fails, the id stays 0, so OrderNum becomes "0" and the exception message
            // is appended after the closing Return tag.
            if (sParamType.ToUpper() == "ORDER")
            {
                string sErrorMessage = string.Empty;
                try
                {
                    Picklist newPL = wkPL.Save();
                    refPicklistId = newPL.Id;
                }
                catch (Exception ex)
                {
                    sErrorMessage = ex.Message;
                }

                string strSearch = "<OrderNum>ORDERNUMXXXX</OrderNum>";
                string strReplace = "<OrderNum>" + refPicklistId.ToString() + "</OrderNum>";
                strResponse = strResponse.Replace(strSearch, strReplace);

                if (!string.IsNullOrEmpty(sErrorMessage))
                {
                    strResponse += sErrorMessage;
                }
            }

            // The response is written after the OrderNum replacement, so the file matches the
            // returned reply; it is overwritten on each call.
            string responseTextFile = LocalAppDataPath + "kubotaresponse.txt";
            System.IO.TextWriter TW2 = new System.IO.StreamWriter(responseTextFile, false);
            TW2.WriteLine(strResponse);
            TW2.Close();

            return strResponse;
        }

        /// <summary>
        /// Returns a fixed Part block for a part that was not found: zero quantity and prices, a
        /// CATALOG bin, error code 404 and BusSystemFlag "True". The requested part number is the
        /// only value that changes.
        /// </summary>
        private string Part_404_Message(string Part)
        {
            string wPart = string.Empty;

            wPart += "<Part>";
            //Empty the fields, but return defaults for what isn't in DK.
            wPart = wPart + "<PNO>" + Part + "</PNO>";
            wPart += "<QTYAvailable>0</QTYAvailable>";
            wPart += "<BIN>CATALOG</BIN>";
            wPart += "<DlrList>0.00</DlrList>";
            wPart += "<SugList>0.00</SugList>";
            wPart += "<List>0.00</List>";
            wPart += "<DlrNet>0.00</DlrNet>";
            wPart += "<Comment>Part Not Found</Comment>";
            wPart += "<Subflag>N</Subflag>";
            wPart += "<BusSystemFlag>True</BusSystemFlag>";
            wPart += "<ERRCode>404</ERRCode>";
            wPart += "<ERRComment>Part Not Found</ERRComment>";
            wPart += "</Part>";

            return wPart;
        }

        /// <summary>
        /// Returns the text between the first exact opening tag and the first closing tag after it,
        /// or empty if either tag is missing. For example, "PNO" with "&lt;PNO&gt;123&lt;/PNO&gt;"
        /// gives "123". A tag that carries attributes does not match, because the exact
        /// "&lt;PNO&gt;" text is searched for.
        /// </summary>
        private string KUBTagParser(string TagName, string strSource)
        {
            string retVal = string.Empty;

            string beginTag = "<" + TagName + ">";
            string endTag = "</" + TagName + ">";

            int tagIndex = strSource.IndexOf(beginTag);
            if (tagIndex != -1)
            {
                strSource = strSource.Substring(tagIndex + beginTag.Length);

                tagIndex = strSource.IndexOf(endTag);
                if (tagIndex != -1)
                {
                    retVal = strSource.Substring(0, tagIndex);
                }
                else
                {
                    retVal = string.Empty;
                }
            }

            return retVal;
        }
    }
}
