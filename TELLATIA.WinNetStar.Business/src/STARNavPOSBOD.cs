/*
 * Sends a list of parts as a STAR 5 ProcessPartsPickList request and reads the priced reply back
 * into the same list. GenerateXML first derives XmitFleetNumber from FleetAccountNumber. It then
 * numbers each STARPricedItem from 1 to n as it writes it, and echoes that number in
 * LineNumberString. LoadResults parses the reply text and replaces each list entry whose
 * LineNumber matches a reply line's LineNumberString, keeping the entry's gSurrogateKey. Because
 * matching relies on the numbers GenerateXML assigns, the request is generated on an instance
 * before its results are loaded.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
	public class STARNavPOSBOD : BODDocument
	{
        private string _fleetAccountNumber;
        private string _documentID;
        private bool _isInquiry;
        private string _xmitFleetNumber;
        private string _link;

		public STARNavPOSBOD() : base()
		{
            // ProcessMessage matches the ns1:ProcessMessage element written in the body.
            MessageType = StarTypes.eStarMessageType.ProcessMessage;
            PricedItemList = new BindingList<STARPricedItem>();
		}
        /// <summary>
        /// GenerateXML overwrites LineNumber on each entry, and LoadResults replaces whole entries,
        /// so references to old entries go stale after a load.
        /// </summary>
        public BindingList<STARPricedItem> PricedItemList;

        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }
        public string FleetAccountNumber
        {
            get{ return _fleetAccountNumber;}
            set{ _fleetAccountNumber = value;}
        }
        public string DocumentID
        {
            get{ return _documentID;}
            set{ _documentID = value;}
        }
        public bool IsInquiry
        {
            get { return _isInquiry; }
            set { _isInquiry = value; }
        }
        public string XmitFleetNumber
        {
            get { return _xmitFleetNumber; }
            set { _xmitFleetNumber = value; }
        }
        /// <summary>
        /// dealercountrycode is written as DealerCountryCode, and currency as the currencyID
        /// attribute of each ChargeAmount, both unchanged.
        /// </summary>
        public void GenerateXML(MemoryStream ms, string dealercountrycode, string currency)
        {
            StarTypes star = new StarTypes();
            XmlWriterSettings ws = new XmlWriterSettings();
            // This must run before the FleetAccount element is written, because that element uses
            // XmitFleetNumber.
            FormatFleetAccountNumber();

            ws.Indent = true;
            ws.IndentChars = "   ";
            ws.NewLineOnAttributes = true;
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            ms.SetLength(0);

            XmlWriter x = XmlWriter.Create( ms, ws );
            x.WriteStartDocument();
            x.WriteStartElement("soapenv", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");

            //Manifest
            x.WriteStartElement("soapenv", "Header", "http://schemas.xmlsoap.org/soap/envelope/");
            x.WriteStartElement("ns1", "payloadManifest", "http://www.starstandards.org/webservices/2005/10/transport");
            x.WriteStartElement("ns1", "manifest", "http://www.starstandards.org/webservices/2005/10/transport");
            x.WriteAttributeString("contentID", "Content0");
            x.WriteAttributeString("namespaceURI", "http://www.starstandards.org/STAR");
            x.WriteAttributeString("element", "ProcessPartsPickList");
            x.WriteAttributeString("version", "5.0");
            x.WriteEndElement();
            x.WriteEndElement();
            WriteSecurityHeader(x, ms);
            x.WriteEndElement();

            x.WriteStartElement("soapenv", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
            x.WriteStartElement("ns1", "ProcessMessage", "http://www.starstandards.org/webservices/2005/10/transport");
            x.WriteStartElement("ns1", "payload", "http://www.starstandards.org/webservices/2005/10/transport");
            x.WriteStartElement("ns1", "content", "http://www.starstandards.org/webservices/2005/10/transport");
            x.WriteAttributeString("id", "Content0");

            //BOD namespace
            x.WriteStartElement("ProcessPartsPickList", "http://www.starstandard.org/STAR/5");
            x.WriteAttributeString("releaseID", "5.0");
            // Inside this element, the ns1 prefix is bound to the OAGIS namespace, which replaces
            // its transport-namespace binding for all descendants.
            x.WriteAttributeString("xmlns", "ns1", "http://www.w3.org/2000/xmlns/", "http://www.openapplications.org/oagis/9");
            x.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");
            x.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.starstandard.org/STAR/5 ../STAR/Rev5.1.3/BODs/Standalone/ProcessPartsPickList.xsd");

            //Application Area
            x.WriteStartElement("ApplicationArea");

            x.WriteStartElement("Sender");
            x.WriteElementString("TaskID", "Picklist");
            x.WriteElementString("CreatorNameCode", "RM");
            x.WriteElementString("SenderNameCode", "RM");
            x.WriteElementString("DealerNumberID", DealerID);
            x.WriteElementString("DealerCountryCode", dealercountrycode);
            x.WriteEndElement();

            //CreationDateTime
            x.WriteElementString("CreationDateTime", star.GetStarDateTime(System.DateTime.Now));

            //BODID
            x.WriteElementString("BODID", BodID);

            //Destination
            x.WriteStartElement("Destination");
            // Destination, and Process below, are written as empty elements.
            x.WriteEndElement();

            x.WriteEndElement();
            //End ApplicationArea

            x.WriteStartElement("ProcessPartsPickListDataArea");

            x.WriteStartElement("Process");
            x.WriteEndElement();

            x.WriteStartElement("PartsPickList");
            x.WriteStartElement("PartsPickListHeaderBase");
            x.WriteStartElement("DocumentIdentificationGroup");
            x.WriteStartElement("DocumentIdentification");
            x.WriteElementString("DocumentID", DocumentID);
            x.WriteEndElement();
            x.WriteEndElement();

            x.WriteStartElement("FleetAccount");
            // FleetAccount is always present. It is empty for an inquiry or when no fleet number
            // was derived; otherwise it holds the four-character number and a fixed code label.
            if (!_isInquiry && !string.IsNullOrEmpty(XmitFleetNumber))
            {
                x.WriteElementString("FleetAccountString", XmitFleetNumber);

                x.WriteElementString("FleetAccountCode", "Fleet Account Number");
            }
            x.WriteEndElement();
            // Prices are requested as of today's date.
            x.WriteElementString("PriceAsOfDate", star.GetStarDate(System.DateTime.Now));
            x.WriteEndElement();

            int linecount = 0;
            foreach (STARPricedItem i in PricedItemList)
            {
                linecount++;
                // Writing the number back into the item is what lets LoadResults find this entry
                // again from the reply's LineNumberString.
                i.LineNumber = linecount;

                x.WriteStartElement("PartsPickListLine");
                x.WriteStartElement("ItemQuantity");
                x.WriteAttributeString("unitCode", "ea");
                x.WriteValue(i.Quantity);
                x.WriteEndElement();

                x.WriteStartElement("PartsProductItem");
                x.WriteElementString("ItemID", i.ItemID);
                x.WriteElementString("PartManufacturer", "NAVISTR");
                x.WriteEndElement();

                x.WriteStartElement("Pricing");
                x.WriteStartElement("Price");
                x.WriteElementString("PriceCode", "Retail");
                x.WriteStartElement("ChargeAmount");
                x.WriteAttributeString("currencyID", currency);
                // The item's current RetailPrice is sent under the "Retail" price code.
                x.WriteValue(i.RetailPrice);
                x.WriteEndElement();
                x.WriteEndElement();
                x.WriteEndElement();

                x.WriteElementString("LineNumberString", i.LineNumber.ToString());
                x.WriteEndElement();
            }

            x.WriteEndElement(); //PartsPickList
			
			// Closes ProcessPartsPickListDataArea and then ProcessPartsPickList. The calls that
			// follow close content, payload, ProcessMessage, Body and Envelope, in that order.
			x.WriteEndElement();
            x.WriteEndElement();

            x.WriteEndElement(); //ProcessPartsPickListDataArea
            x.WriteEndElement();
            x.WriteEndElement();
            x.WriteEndElement();

            x.WriteEndElement();

            x.WriteEndDocument();
            x.Flush();
            x.Close();
            // Rewinding lets the caller read the request from the beginning.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
        }

        /// <summary>
        /// Reads the reply in one forward pass. Values collect in tmpPricedItem until a
        /// PartsPickListLine end tag, and then replace the list entry with the same line number. A
        /// reply line whose number matches no entry is discarded, and entries with no reply line
        /// stay as they were.
        /// </summary>
        public void LoadResults(string ResultString)
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            MemoryStream ms = new MemoryStream(System.Text.ASCIIEncoding.ASCII.GetBytes(ResultString));
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            XmlTextReader xReader = new XmlTextReader( ms );
            // No DTD is processed and no resolver is set, so the reader fetches no external
            // resources.
            xReader.DtdProcessing = DtdProcessing.Ignore;
            xReader.XmlResolver = null;

            // These three values carry state between nodes. A PriceCode must be read before its
            // ChargeAmount, and LineNumberString before the line's end tag.
            STARPricedItem tmpPricedItem = new STARPricedItem();
            string tempItemPriceCode = String.Empty;
            int tempLineNumber = 0;

            while (xReader.Read())
            {
                if (xReader.LocalName == "PartsPickListLine") //Start of item section
                {
                    // A start tag begins a fresh item and clears the price code, so prices from
                    // the previous line are not carried over.
                    if (xReader.NodeType == XmlNodeType.Element)
                    {
                        tmpPricedItem = new STARPricedItem();
                        tempItemPriceCode = "";
                    }
                    if (xReader.NodeType == XmlNodeType.EndElement)
                    {
                        //Done with item.  Add to list
                        int i = 0;
                        // Only the first entry with a matching LineNumber is replaced. The break
                        // ends the foreach right after the list is changed, so enumeration does
                        // not continue over the modified list.
                        foreach (STARPricedItem pi in this.PricedItemList)
                        {
                            if (pi.LineNumber == tempLineNumber)
                            {
                                // The new item replaces the old one but takes over its
                                // gSurrogateKey, so code that tracks entries by that key still
                                // finds them.
                                Guid tmpGuid = PricedItemList[i].gSurrogateKey; //Persist old surrogate key

                                PricedItemList[i] = tmpPricedItem;
                                tmpPricedItem.gSurrogateKey = tmpGuid;  //restore surrogate key
                                break;
                            }
                            i++;
                        }
                    }
                }


                // For each recognised element, Read() moves to the following node, and its Value
                // is taken as the element's text.
                if (xReader.NodeType != XmlNodeType.EndElement)
                {
                    if (xReader.LocalName == "ItemID")
                    {
                        xReader.Read();
                        tmpPricedItem.ItemID = xReader.Value;
                    }
                    if (xReader.LocalName == "PartItemDescription")
                    {
                        xReader.Read();
                        tmpPricedItem.Description = xReader.Value;
                    }
                    if (xReader.LocalName == "StatusCode")
                    {
                        xReader.Read();
                        tmpPricedItem.ReturnMessage = xReader.Value;

                        // "Invalid Fleet Account" is ignored for an inquiry
                        if (tmpPricedItem.ReturnMessage == "Invalid Fleet Account" && this.IsInquiry)
                        {
                            tmpPricedItem.ReturnMessage = "";
                        }
                    }
                    if (xReader.LocalName == "LineNumberString")
                    {
                        xReader.Read();
                        // If the text is not a number, TryParse sets 0. GenerateXML numbers lines
                        // from 1, so that line matches no entry and is discarded.
                        Int32.TryParse(xReader.Value, out tempLineNumber);
                    }
                    if (xReader.LocalName == "PriceCode")
                    {
                        xReader.Read();
                        tempItemPriceCode = xReader.Value;
                    }
                    if (xReader.LocalName == "ChargeAmount")
                    {
                        xReader.Read();
                        decimal tempPrice;
                        // Text that does not parse gives 0, which is then stored under whichever
                        // price code came before it.
                        decimal.TryParse(xReader.Value, out tempPrice);

                        // Both "Suggested Retail Price" and "Retail" set RetailPrice, so whichever
                        // comes later in a line wins. Any unlisted code is ignored.
                        switch (tempItemPriceCode)
                        {
                            case "Suggested Retail Price": //PriceCode for SRP
                                tmpPricedItem.RetailPrice = tempPrice;
                                break;
                            case "National Fleet Price": //PriceCode for OCR
                                tmpPricedItem.NationalFleetPrice = tempPrice;
                                break;

                            case "Major Fleet Price": //PriceCode for LCR
                                tmpPricedItem.MajorFleetPrice = tempPrice;
                                break;

                            case "Fleet Price": //PriceCode for FLR/DLR
                                tmpPricedItem.FleetPrice = tempPrice;
                                break;
                            case "Retail":
                                tmpPricedItem.RetailPrice = tempPrice;
                                break;
                            case "Actual Wholesale Price":
                                tmpPricedItem.WholesalePrice= tempPrice;
                                break;
                            case "OEM Discount Amount":
                                tmpPricedItem.OemDiscount = tempPrice;
                                break;
                        }
                    }

                }

            }
        }
        /// <summary>
        /// Trims FleetAccountNumber in place. Examples: "1234567890123456" (16 characters) gives
        /// "8901" from indexes 7 to 10; "ABCDEFGH" (8) gives "ABCD"; "ABC" is kept whole. For an
        /// inquiry, or a null number, XmitFleetNumber is left unchanged.
        /// </summary>
        public void FormatFleetAccountNumber()
        {
            if (IsInquiry || FleetAccountNumber == null) return;
            FleetAccountNumber = FleetAccountNumber.Trim();

            //1)   16 digits - use characters 8 through 11.
            //2)    8 digits - use characters 1 through 4.
            //3)   Otherwise characters 1 through 4 of the Fleet Account number will be used.
            if (FleetAccountNumber.Length==16) XmitFleetNumber = FleetAccountNumber.Substring(7, 4);
            else if (FleetAccountNumber.Length==8) XmitFleetNumber = FleetAccountNumber.Substring(0, 4);
            else XmitFleetNumber = FleetAccountNumber.Length > 4 ? FleetAccountNumber.Substring(0, 4) : FleetAccountNumber;

        }
	}
}
