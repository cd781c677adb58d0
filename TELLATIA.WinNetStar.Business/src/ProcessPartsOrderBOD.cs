/*
 * Builds a SOAP envelope that carries a STAR ProcessPartsOrder document for a parts order, and
 * writes it into a MemoryStream supplied by the caller. The class holds the order header settings
 * and the item list as plain properties. GenerateXML reads them in one pass: it writes the
 * transport manifest, lets the base class write the security header, and then writes
 * ApplicationArea and DataArea with one Line per item. The stream is emptied before writing and
 * rewound to position 0 afterwards, so the caller can read it straight away. Several header
 * elements are written or left out depending on whether OrderType is "SOL", "EMG" or "URG".
 */
using System;
using System.Security;
using System.IO;
using System.Xml;//for xmlreader
using System.ComponentModel;//for bindinglist

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// DealerID, BodID, CreationDateTime, DocumentDateTime, MessageType and WriteSecurityHeader are
	/// not declared here, so they come from BODDocument or its bases; GenerateXML reads each of
	/// them.
	/// </summary>
	public class ProcessPartsOrderBOD : BODDocument
	{
		public ProcessPartsOrderBOD() : base()
		{
			// Starting with an empty list means GenerateXML writes a Header with no Line elements,
			// rather than failing, when no items are added.
			_itemList = new BindingList<StarItem>();
            // PutMessage matches the ns1:PutMessage element that GenerateXML writes into the SOAP
            // body.
            MessageType = StarTypes.eStarMessageType.PutMessage;
		}
        private BindingList<StarItem> _itemList;     
		private string _documentID;  
	    private string _returnType;       
	    private string _orderType;
	    private string _shipWarehouse;
	    private string _allowBackOrderIndicator;
	    private string _allowBackOrderPartialShip;
	    private  StarAddress _shiptoAddress;
	    private string _shipmentCarrier;
	    private System.DateTime _requestedShipDate;
	    private string _shipWarehouseAbbr;
	    private bool _allowCrossShipment;
	    private bool _allowSubstitution;
	    private string _promotionCode;
	    private string _crossShipmentRestriction;
        private string _pdcShipmentCarriers;

        /// <summary>
        /// Only the value Customer causes a ShipTo block with ShipToAddress to be written; any
        /// other value leaves the order without a ship-to address.
        /// </summary>
        public StarTypes.eStarOrderShipType OrderShipType;
		
		/// <summary>
		/// Collection of Items to order
		/// </summary>
		public BindingList<StarItem> ItemList
		{
			get{return _itemList;}
			set{_itemList = value;}
		}
		public string DocumentID
		{
			get{return _documentID;}
			set{_documentID = value;}
		}
		public string ReturnType
		{
			get{return _returnType;}
			set{_returnType = value;}
		}
		public string OrderType
		{
			get{return _orderType;}
			set{_orderType = value;}
		}

		public string ShipWarehouse
		{
			get{return _shipWarehouse;}
			set{_shipWarehouse = value;}
		}

		public string AllowBackOrderIndicator
		{
			get{return _allowBackOrderIndicator;}
			set{_allowBackOrderIndicator = value;}
		}

		public string AllowBackOrderPartialShip
		{
			get{return _allowBackOrderPartialShip;}
			set{_allowBackOrderPartialShip = value;}
		}

		public StarAddress ShipToAddress
		{
			get{return _shiptoAddress;}
			set{_shiptoAddress = value;}
		}

		public string ShipmentCarrier
		{
			get{return _shipmentCarrier;}
			set{_shipmentCarrier = value;}
		}
		/// <summary>
		/// This is written only when its date part is later than today, so the default
		/// DateTime.MinValue is never sent.
		/// </summary>
		public System.DateTime RequestedShipDate
		{
			get{return _requestedShipDate;}
			set{_requestedShipDate = value;}
		}
		/// <summary>
		/// Trimmed and joined with ShipmentCarrier to form SpecialInstructions for order types
		/// other than SOL, EMG and URG.
		/// </summary>
		public string ShipWarehouseAbbr{
			get{return _shipWarehouseAbbr;}
			set{_shipWarehouseAbbr = value;}
		}

		public bool AllowCrossShipment{
			get{return _allowCrossShipment;}
			set{_allowCrossShipment = value;}
		}			

		public bool AllowSubstitution{
			get{return _allowSubstitution;}
			set{_allowSubstitution = value;}
		}

		public string PromotionCode
		{
			get { return _promotionCode; }
			set { _promotionCode = value; }
		}

		public string CrossShipmentRestriction
		{
			get { return _crossShipmentRestriction; }
			set { _crossShipmentRestriction = value; }
		}

        /// <summary>
        /// Sent unchanged as SpecialInstructions, but only for SOL, EMG and URG orders.
        /// </summary>
        public string PDCShipmentCarriers
        {
            get { return _pdcShipmentCarriers; }
            set { _pdcShipmentCarriers = value; }
        }
        /// <summary>
        /// Preconditions: ShipmentCarrier and ShipWarehouseAbbr must not be null, because their
        /// Length is read for every order type. When OrderShipType is Customer, ShipToAddress and
        /// its Address2 must also be set. Any bytes already in ms are replaced.
        /// </summary>
        public void GenerateXML( MemoryStream ms )
		{
			StarTypes star = new StarTypes();
			
			int linecount =0;
			
			XmlWriterSettings ws = new XmlWriterSettings();

			ws.Indent = true;
			ws.IndentChars = "   ";
			ws.NewLineOnAttributes = true;

			ms.Seek(0, System.IO.SeekOrigin.Begin);
			// Truncating stops a shorter document from being followed by leftover bytes from a
			// longer earlier one in the same stream.
			ms.SetLength(0);

			XmlWriter x = XmlWriter.Create( ms, ws );
		
			x.WriteStartDocument();
			x.WriteStartElement("soapenv", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");

			x.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");
			x.WriteAttributeString("xmlns", "xsd", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema");
			x.WriteAttributeString("xmlns", "wsu", "http://www.w3.org/2000/xmlns/", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
			
			
			//Manifest
			x.WriteStartElement("soapenv", "Header", "http://schemas.xmlsoap.org/soap/envelope/");

			x.WriteStartElement("ns1", "payloadManifest", "http://www.starstandards.org/webservices/2005/10/transport");
			x.WriteStartElement("ns1", "manifest", "http://www.starstandards.org/webservices/2005/10/transport");
			x.WriteAttributeString("contentID", "Content0");
			x.WriteAttributeString("namespaceURI", "http://www.starstandards.org/STAR");
			x.WriteAttributeString("element", "ProcessPartsOrder");
			x.WriteAttributeString("version", "4.0");

			x.WriteEndElement();
			x.WriteEndElement();

			// The security header goes inside soapenv:Header after the manifest. The base method
			// gets the stream as well as the writer.
			this.WriteSecurityHeader( x, ms );

			// Closes soapenv:Header; Body must be opened after this.
			x.WriteEndElement();

			x.WriteStartElement("soapenv", "Body", "http://schemas.xmlsoap.org/soap/envelope/");

			x.WriteStartElement("ns1", "PutMessage", "http://www.starstandards.org/webservices/2005/10/transport");

			x.WriteStartElement("ns1", "payload", "http://www.starstandards.org/webservices/2005/10/transport");

			x.WriteStartElement("ns1", "content", "http://www.starstandards.org/webservices/2005/10/transport");

			// "Content0" must match the contentID attribute written in the manifest above.
			x.WriteAttributeString("id", "Content0");

			//BOD
			x.WriteStartElement("ProcessPartsOrder", "http://www.starstandards.org/STAR");
			x.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.starstandards.org/STAR ../STAR/Rev4.2.4/BODs/Developer/ProcessPartsOrder.xsd");
			x.WriteAttributeString("bodVersion", "4.0");
			x.WriteAttributeString("revision", "4.0");
			x.WriteAttributeString("release", "8.1-Lite");
			x.WriteAttributeString("environment", "Production");
			x.WriteAttributeString("lang", "en-US");
			x.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");

			//Application Area
			x.WriteStartElement("ApplicationArea");

			x.WriteStartElement("Sender");
			x.WriteElementString("LogicalId", "FSE");
			x.WriteElementString("Component", "Fleet Services, e-Commerce");
			x.WriteElementString("Task", "PartsOrder");
			x.WriteElementString("CreatorNameCode", "FSE");
			x.WriteElementString("SenderNameCode", "RM");
			x.WriteElementString("DealerNumber", DealerID);
			x.WriteEndElement();

			//CreationDateTime
			x.WriteElementString("CreationDateTime", star.GetStarDateTime(this.CreationDateTime));

			//BODId
			x.WriteElementString("BODId", BodID);

			//Destination
			x.WriteStartElement("Destination");
			x.WriteElementString("DestinationNameCode", "NV");
			x.WriteEndElement();

			x.WriteEndElement();
			//End ApplicationArea

			x.WriteStartElement("DataArea");

			x.WriteStartElement("Process");
			x.WriteAttributeString("confirm", "Always");
			x.WriteAttributeString("acknowledge", "Always");
			x.WriteEndElement();

			x.WriteStartElement("PartsOrder");
			x.WriteStartElement("Header");
			x.WriteElementString("DocumentDateTime", star.GetStarDateTime(this.DocumentDateTime));
			x.WriteElementString("DocumentId", this.DocumentID);
			x.WriteElementString("OrderType", this.OrderType);

			//Added ShipmentCarrier and ShipWarehouseAbbr 6/23/11
			if((this.ShipmentCarrier.Length>0) && (this.ShipWarehouseAbbr.Length>0) && (this.OrderType != "SOL") && (this.OrderType != "EMG") && (this.OrderType != "URG"))
			{
				x.WriteElementString("SpecialInstructions", this.ShipWarehouseAbbr.Trim()+","+this.ShipmentCarrier.Trim()+";");
			}
			else if((this.OrderType == "EMG" | this.OrderType == "SOL" | this.OrderType == "URG") && !(String.IsNullOrEmpty(this.PDCShipmentCarriers)))
			{
				x.WriteElementString("SpecialInstructions", this.PDCShipmentCarriers);
			}

			// A promotion code is sent only with SOL orders; for any other type it is dropped
			// quietly.
			if (!string.IsNullOrEmpty(this.PromotionCode) && this.OrderType == "SOL") {
				x.WriteElementString("PromotionCode", PromotionCode);
			}

			x.WriteElementString("AllowBackOrderInd", this.AllowBackOrderIndicator);

			// The indicator is present only as "1". When it is false the element is left out
			// rather than sent as "0".
			if(this.AllowCrossShipment)
			{
				x.WriteElementString("AllowCrossShipmentInd", "1");
			}

			// "Default PDC" works as a marker for no explicit warehouse; SOL, EMG and URG orders
			// never carry ShipWarehouse.
			if(!string.IsNullOrEmpty(this.ShipWarehouse) && this.ShipWarehouse!="Default PDC" && (this.OrderType != "SOL") && (this.OrderType != "EMG") && (this.OrderType != "URG"))
			{
				x.WriteElementString("ShipWarehouse", this.ShipWarehouse);
			}
			// OrderReferenceNumber repeats DocumentID.
			x.WriteElementString("OrderReferenceNumber", this.DocumentID);

			if(this.OrderShipType == StarTypes.eStarOrderShipType.Customer)
			{
				x.WriteStartElement("ShipTo");

                // The writer escapes markup characters in all of these fields itself.
                x.WriteElementString("Name", this.ShipToAddress.Name);
				x.WriteStartElement("Address");
				x.WriteElementString("AddressLine", this.ShipToAddress.Address1);
				// An Address2 that is only whitespace is left out, so at most two AddressLine
				// elements are written. Country is always "US".
				if (this.ShipToAddress.Address2.Trim().Length > 0)
				{
                    x.WriteElementString("AddressLine", this.ShipToAddress.Address2);
				}
                x.WriteElementString("City", this.ShipToAddress.City);
				x.WriteElementString("StateOrProvince", this.ShipToAddress.State);
				x.WriteElementString("Country", "US");
				x.WriteElementString("PostalCode", this.ShipToAddress.Zipcode);
				x.WriteEndElement();//Address
				x.WriteEndElement();//ShipTo
			}
			x.WriteElementString("AllowBackOrderPartialShip", this.AllowBackOrderPartialShip);
 			
			//The date can not be less than today
			DateTime tmpDate = System.DateTime.Now;
			tmpDate = tmpDate.Date;
			// Both sides are compared as dates only. A requested date on the same calendar day
			// gives CompareTo 0 and is left out; only a strictly later day is written.
			if(tmpDate.CompareTo(RequestedShipDate.Date)<0)
			{
				x.WriteElementString("RequestedShipDate", star.GetStarDate(RequestedShipDate));
			}

			// A restriction is sent only when cross shipment is allowed, even if the property is
			// set.
			if(AllowCrossShipment && !string.IsNullOrEmpty(this.CrossShipmentRestriction))
			{
				x.WriteElementString("CrossShipmentRestriction", this.CrossShipmentRestriction);
			}

			x.WriteEndElement();//Header
			foreach (StarItem si in this.ItemList)
			{
				// Decimal.ToInt32 truncates toward zero, so 2.7 is sent as 2. A value outside the
				// int range throws OverflowException partway through writing.
				int qty = Decimal.ToInt32(si.Quantity);
				
				// LineNumber is 1-based and follows the order of ItemList.
				linecount++;
				
					x.WriteStartElement("Line");
						x.WriteElementString("LineNumber", linecount.ToString());
						x.WriteStartElement("OrderQuantity");
							x.WriteAttributeString("uom", "ea");
							x.WriteValue(qty.ToString());
						x.WriteEndElement();
						// ItemId is left out when it is null or blank, but SupplierItemId is
						// always written.
						if(si.ItemID!=null && si.ItemID.Trim().Length>0)
						{
							x.WriteElementString("ItemId", si.ItemID);
						}
						x.WriteElementString("SupplierItemId", si.SupplierItemID);
						if(si.BinLocation!=null && si.BinLocation.Trim().Length>0)
						{
							x.WriteElementString("BinLocation", si.BinLocation);
						}
					x.WriteEndElement();
			}
			// These calls close, in order: PartsOrder, DataArea, ProcessPartsOrder, content,
			// payload, PutMessage, Body and Envelope. The count must match the elements opened
			// above, or WriteEndDocument closes the rest.
			x.WriteEndElement();//PartsOrder
			x.WriteEndElement();//DataArea
			x.WriteEndElement();//content
			x.WriteEndElement();//payload
			x.WriteEndElement();//PutMessage
			x.WriteEndElement();//Body
			x.WriteEndElement();//Envelope
			x.WriteEndDocument();
			x.Flush();
			x.Close();

			// Rewinding lets the caller read the finished document from the beginning.
			ms.Seek(0, System.IO.SeekOrigin.Begin);
        }
        
		
	}
}
