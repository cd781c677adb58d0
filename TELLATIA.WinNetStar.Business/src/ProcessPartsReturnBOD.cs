/*
 * Turns a parts return into one of two outputs from the same item list: a SOAP-wrapped STAR
 * ProcessPartsReturn document, or a flat, tag-based "Heritage" record file. Each generator empties
 * the caller's MemoryStream, writes the output, and rewinds the stream to 0. In both outputs,
 * quantities are truncated to integers and made positive. PieceCount and LineCount are computed
 * from the list when they are read, and supply the totals in the STAR header.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
	public class ProcessPartsReturnBOD : BODDocument
	{
		public ProcessPartsReturnBOD() : base()
		{
			_itemList = new BindingList<StarItem>();
            // PutMessage matches the ns1:PutMessage element written by GenerateXML.
            MessageType = StarTypes.eStarMessageType.PutMessage;
		}
        private BindingList<StarItem> _itemList;  
		private string _documentID;  
	    private string _returnType;
	    private string _FileName;
	    private string _DealerCNumber;
	    private string _CustomerLocationCode;
	    private string _ReturnReferenceNumber;
	    private string _DealerReturnReference;
	    private string _BatchNumber;

		/// <summary>
		/// Collection of Items to return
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
		/// <summary>
		/// ReturnType (RCD) - Return Code
		/// </summary>
		public string ReturnType
		{
			get{return _returnType;}
			set{_returnType = value;}
		}

		public string FileName {
			get {
				return _FileName;
			}
			set {
				_FileName = value;
			}
		}

		public string DealerCNumber {
			get {
				return _DealerCNumber;
			}
			set {
				_DealerCNumber = value;
			}
		}

		public string CustomerLocationCode {
			get {
				return _CustomerLocationCode;
			}
			set {
				_CustomerLocationCode = value;
			}
		}

		public string ReturnReferenceNumber {
			get {
				return _ReturnReferenceNumber;
			}
			set {
				_ReturnReferenceNumber = value;
			}
		}

		public string DealerReturnReference {
			get {
				return _DealerReturnReference;
			}
			set {
				_DealerReturnReference = value;
			}
		}

		public string BatchNumber {
			get {
				return _BatchNumber;
			}
			set {
				_BatchNumber = value;
			}
		}


		/// <summary>
		/// Counts list entries, including any with a zero quantity.
		/// </summary>
		public int LineCount {
			get{return this.ItemList.Count;}
		}

		/// <summary>
		/// Example: quantities -2.5 and 3 give 2 + 3 = 5, because each value is truncated toward
		/// zero before its absolute value is taken.
		/// </summary>
		public int PieceCount 
		{
			get 
			{
				int intReturn = 0;
				foreach (StarItem s in this.ItemList)
				{
					intReturn += System.Math.Abs(Decimal.ToInt32(s.Quantity));
				}
				return intReturn;
			}
		}

		/// <summary>
		/// Writes the Heritage format: one FHR header record, one SRH return header, one SRD per
		/// item and one FTR trailer, each followed by a newline. Everything is written with
		/// WriteRaw, which passes text through unchanged, so property values go into the output
		/// exactly as they are.
		/// </summary>
		public void GenerateHeritageXML(MemoryStream ms)
		{
			try{
			StarTypes star = new StarTypes();

			// Counts SRD records. The three fixed records are added later to give the trailer's
			// record count.
			int i=0;//count for PieceCount and LineCount

			XmlWriterSettings ws = new XmlWriterSettings();

			ws.Indent = false;
			ws.NewLineOnAttributes = false;
			// With no indentation and no XML declaration, the only line breaks are the explicit
			// NewLine writes after each record.
			ws.OmitXmlDeclaration = true;

			ms.Seek(0, System.IO.SeekOrigin.Begin);
			ms.SetLength(0);

			XmlWriter x = XmlWriter.Create( ms, ws );

            x.WriteRaw("<RET>");
            //FILE HEADER RECORD - FHR
            x.WriteRaw("<FHR>");
	        x.WriteRaw("<FN>RET</FN>");
	        x.WriteRaw("<FGD>" + star.GetHeritageDate(this.CreationDateTime) + "</FGD>");
	        x.WriteRaw("<FGT>" + star.GetHeritageTime(this.CreationDateTime) + "</FGT>");
	        x.WriteRaw("<CNO>" + this.DealerCNumber + "</CNO>");
	        x.WriteRaw("<CLC>" + this.CustomerLocationCode + "</CLC>");
	        x.WriteRaw("<BSV>RIM</BSV>");
	        x.WriteRaw("<BAT>" + this.BatchNumber + "</BAT>");
	        // These empty elements are always written as fixed placeholders in the header record.
	        x.WriteRaw("<BSVH1></BSVH1><BSVH2></BSVH2><BSVH3></BSVH3><CPO></CPO>");
            x.WriteRaw("</FHR>");
            x.WriteRaw(System.Environment.NewLine);
		
            //RETURN HEADER RECORD - SRH
            x.WriteRaw("<SRH>");
	        x.WriteRaw("<RRN>" + this.ReturnReferenceNumber + "</RRN>");
	        x.WriteRaw("<RS>U</RS>");
	        x.WriteRaw("<RCD>" + this.ReturnType + "</RCD>");
	        x.WriteRaw("<DRR>" + this.DealerReturnReference + "</DRR>");
            x.WriteRaw("</SRH>");
            x.WriteRaw(System.Environment.NewLine);

			//RETURN LINE RECORD - SRD
			foreach (StarItem si in this.ItemList)
			{
				//Negative numbers are not allowed, so convert to absolute value
				int qty = System.Math.Abs(Decimal.ToInt32(si.Quantity));

               i++;
                x.WriteRaw("<SRD>");
                x.WriteRaw("<PRT>" + si.ItemID + "</PRT>");
                x.WriteRaw("<OWN>NAVISTR</OWN>");
                x.WriteRaw("<RQ>" + qty.ToString() + "</RQ>");
                // BinLocation must not be null. Each '&' is replaced by a space; no other
                // character is changed.
                x.WriteRaw("<BLC>" + si.BinLocation.Replace("&", " ") + "</BLC>");
                x.WriteRaw("<BSVD1></BSVD1><BSVD2></BSVD2><BSVD3></BSVD3><RRC></RRC><INV></INV>");
                x.WriteRaw("<RE>Y</RE>");
                x.WriteRaw("</SRD>");
                x.WriteRaw(System.Environment.NewLine);
			}
			
            // Adds FHR, SRH and FTR to the SRD count, so two items give RC 5 and an empty list
            // gives RC 3.
            i += 3;

			//FOOTER TRAILER RECORD - FTR
            x.WriteRaw("<FTR>");
	        x.WriteRaw("<RC>" + i.ToString() + "</RC>");
            x.WriteRaw("</FTR>");
            x.WriteRaw(System.Environment.NewLine);
            x.WriteRaw("</RET>");

            x.Flush();
			x.Close();

			ms.Seek(0, System.IO.SeekOrigin.Begin);
			}
			catch(Exception ex){System.Windows.Forms.MessageBox.Show(ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Writes the STAR ProcessPartsReturn in a SOAP envelope with the same manifest, security
		/// header and Content0 link layout as the other BOD writers. Each Line holds the part and
		/// its quantity.
		/// </summary>
		public void GenerateXML(MemoryStream ms)
		{
			StarTypes star = new StarTypes();

			int linecount =0;
			
			XmlWriterSettings ws = new XmlWriterSettings();

			ws.Indent = true;
			ws.IndentChars = "   ";
			ws.NewLineOnAttributes = true;

			ms.Seek(0, System.IO.SeekOrigin.Begin);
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
			x.WriteAttributeString("element", "ProcessPartsReturn");
			x.WriteAttributeString("version", "4.0");

			x.WriteEndElement();
			x.WriteEndElement();

			// The security header goes inside soapenv:Header after the manifest and before that
			// element is closed.
			this.WriteSecurityHeader( x, ms );

			x.WriteEndElement();

			x.WriteStartElement("soapenv", "Body", "http://schemas.xmlsoap.org/soap/envelope/");

			x.WriteStartElement("ns1", "PutMessage", "http://www.starstandards.org/webservices/2005/10/transport");

			x.WriteStartElement("ns1", "payload", "http://www.starstandards.org/webservices/2005/10/transport");

			x.WriteStartElement("ns1", "content", "http://www.starstandards.org/webservices/2005/10/transport");

			// "Content0" must match the manifest's contentID.
			x.WriteAttributeString("id", "Content0");

			//BOD
			x.WriteStartElement("ProcessPartsReturn", "http://www.starstandards.org/STAR");
			x.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.starstandards.org/STAR ProcessPartsReturn.xsd");
			x.WriteAttributeString("bodVersion", "4.0");
			x.WriteAttributeString("revision", "4.0");
			x.WriteAttributeString("release", "8.1-Lite");
			x.WriteAttributeString("environment", "Production");
			x.WriteAttributeString("lang", "en-US");

			x.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");

			//Application Area
			x.WriteStartElement("ApplicationArea");

			x.WriteStartElement("Sender");
			x.WriteElementString("LogicalId", "SI");
			x.WriteElementString("Component", "Fleet Services, e-Commerce");
			x.WriteElementString("Task", "PartsReturn");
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
			// DestinationSoftwareCode is written in addition to the name code.
			x.WriteElementString("DestinationSoftwareCode", "FEC");
			x.WriteEndElement();

			x.WriteEndElement();
			//End ApplicationArea

			x.WriteStartElement("DataArea");

			x.WriteStartElement("Process");
			x.WriteAttributeString("confirm", "Always");
			x.WriteAttributeString("acknowledge", "Always");
			x.WriteEndElement();

			x.WriteStartElement("PartsReturn");
			x.WriteStartElement("Header");
			x.WriteElementString("DocumentDateTime", star.GetStarDateTime(this.DocumentDateTime));
			x.WriteElementString("DocumentId", this.DocumentID);
			x.WriteElementString("ReturnType", this.ReturnType);
			// Both totals are computed again from ItemList here, using the same truncation and
			// absolute value as the Line quantities below.
			x.WriteElementString("TotalPartPieces", this.PieceCount.ToString());
			x.WriteElementString("TotalPartLines", this.LineCount.ToString());
			x.WriteEndElement();//Header

			foreach (StarItem si in this.ItemList)
			{
				//Negative numbers are not allowed, so convert to absolute value
				int qty = System.Math.Abs(Decimal.ToInt32(si.Quantity));
				
				linecount++;
				
					x.WriteStartElement("Line");
					x.WriteStartElement("Part");
					x.WriteElementString("ItemId", si.ItemID);
					x.WriteElementString("ItemIdDescription", si.Description);
					// PartType is always "H", whatever the item.
					x.WriteElementString("PartType", "H");
					x.WriteEndElement();//Part

					x.WriteStartElement("ItemQuantity");
					x.WriteAttributeString("uom", "ea");
					x.WriteValue(qty.ToString());
					x.WriteEndElement();
					
					x.WriteEndElement();//Line
			}
			// These calls close, in order: PartsReturn, DataArea, then content, payload,
			// PutMessage, Body and Envelope. ProcessPartsReturn is left open and is closed by
			// WriteEndDocument.
			x.WriteEndElement();//PartsReturn
			x.WriteEndElement();//DataArea

			x.WriteEndElement();//content
			x.WriteEndElement();//payload
			x.WriteEndElement();//PutMessage
			x.WriteEndElement();//Body
			x.WriteEndElement();//Envelope
			x.WriteEndDocument();
			x.Flush();
			x.Close();

			ms.Seek(0, System.IO.SeekOrigin.Begin);
        }
	}
}
