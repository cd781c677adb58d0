/*
 * Builds SOAP request envelopes that carry fixed-width text records for a remote dealer parts
 * service, and parses the fixed-width replies into messages, code lists and per-part error flags.
 * A caller first fills UserInfo through SetLoginParameters or ValidateLogin, then calls a
 * CreateRequestPackage overload with a transaction code. That overload takes a sequence number,
 * then joins CreateSoapHeader with a CreateSoapBody overload. The body calls a
 * CreateFunctionSpecificText overload, which picks the record builder for the code and sets
 * CCNRequestNumber for the envelope namespace. Replies pass through SimpleTagParser, are cut at
 * the first "DB", split into segments and checked at fixed character offsets, and UserInfo.Save
 * persists the user record on success unless DEBUG is set.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Keeps UserInfo, SequenceNumber and CCNRequestNumber as instance fields that every builder
	/// and parser reads and writes, so one instance should build or parse one request at a time;
	/// two interleaved requests on the same instance would overwrite each other's numbers.
	/// </summary>
	public class CCNWebService
	{
		/// <summary>
		/// Location key passed to the user and product lookups and stamped as OrgID on every parsed
		/// InterfaceCode.
		/// </summary>
		private int LocID;
		/// <summary>
		/// Company key used only for the user lookups in RefreshUserInfo and ValidateLogin.
		/// </summary>
		private int CompID;
        /// <summary>
        /// When true, the package builders count SequenceNumber locally instead of reloading the
        /// user, and the parsers skip UserInfo.Save; the login and multi-segment body paths still
        /// call UserInfo.
        /// </summary>
        public bool DEBUG;

		/// <summary>
		/// Holds the credentials and location codes written into every request; it is null until
		/// SetLoginParameters or ValidateLogin runs, and every builder dereferences it.
		/// </summary>
		public InterfaceUserInfo UserInfo;
		/// <summary>
		/// Set to 0 at the start of each body, then to 2 or 3 by the matched transaction case; its
		/// final value becomes the digit in the "urn:ccnRequest" namespace.
		/// </summary>
		private int CCNRequestNumber;
		/// <summary>
		/// Five-digit sequence stamped into each input record; the package builders set it before
		/// the body is built, and the multi-segment body builders replace it per segment.
		/// </summary>
		public int SequenceNumber;
		/// <summary>
		/// Pairs of a zero-based character offset in an order or return header reply (kept as text
		/// and parsed with Int32.Parse) and the field label reported when that position is flagged.
		/// </summary>
		private string[,] OrderHeaderErrorBytes = new string[,]
			{
				{"30", "DBS Sequence Number"},
				{"31", "IXRAREX Assigned User ID"},
				{"32", "IXRAREX Assigned Dealer Number"},
				{"33", "Response Alt Dest"},
				{"34", "Message Sequence"},
				{"35", "Repetition Factor"},
				{"52", "PSO Number"},
				{"61", "Dealer Number"},
				{"64", "PSO Order Type"},
				{"75", "Dealer Order Number"},
				{"101", "Routing"},
				{"122", "Marketing Program Identifier"},
				{"158", "Drop Ship Name"},
				{"194", "Drop Ship Address 1"},
				{"230", "Drop Ship Address 2"},
				{"266", "Drop Ship Address 3"},
				{"302", "Drip Ship City/State/Zip"},
				{"383", "Drop Ship Special Shipping Instructions"},
				{"384", "Depot Ship Code Override"}
			};

		/// <summary>
		/// Only stores the keys and clears DEBUG; UserInfo stays null, so a login method must run
		/// before any package is built.
		/// </summary>
		public CCNWebService(int LocationID, int CompanyID)
		{
			LocID = LocationID;
			CompID = CompanyID;
			DEBUG = false;
		}

		/// <summary>
		/// Creates a fresh in-memory user record and fills it from the arguments without any
		/// lookup; RefreshUserInfo, which the package builders call when DEBUG is false, replaces
		/// this object with the stored record for the same user name.
		/// </summary>
		public void SetLoginParameters(string UserName, string PW, string DealerNum, string MainDealerNum)
		{
			UserInfo = InterfaceUserInfo.NewInterfaceUserInfo(0);
			UserInfo.UserName = UserName;
			UserInfo.Password = PW;
			UserInfo.InterfaceLocationCode = DealerNum;
			UserInfo.MainLocationCode = MainDealerNum;
		}

		/// <summary>
		/// Reloads UserInfo from storage by CompID, LocID and the current user name, so the
		/// sequence counter and codes come from the stored record rather than from values set in
		/// memory; skipped entirely in DEBUG.
		/// </summary>
		public void RefreshUserInfo()
		{
			if (DEBUG)
				return;
			string UserName = UserInfo.UserName;
			UserInfo = InterfaceUserInfo.GetInterfaceUserInfo(CompID, LocID, UserName);
		}

		/// <summary>
		/// Returns an empty string on success and a user-facing message otherwise; UserInfo is
		/// replaced by the lookup result even when the check fails.
		/// </summary>
		public string ValidateLogin(string UserName, string PW)
		{
			UserInfo = InterfaceUserInfo.GetInterfaceUserInfo(CompID, LocID, UserName);

			// An empty stored user name is treated as "not found"; the password check is an
			// ordinary case-sensitive string comparison.
			if (string.IsNullOrEmpty(UserInfo.UserName))
                return "Invalid UserName. Please try again.";
            else if (PW != UserInfo.Password)
            {
                return "Incorrect Password entered for this User. Please try again"; 
            }
            else
            {
                return string.Empty;
            }
		}

		/// <summary>
		/// Obtains the sequence number before building the text, because every record builder reads
		/// SequenceNumber; in DEBUG it just adds one to the field, so a new instance starts at 1.
		/// </summary>
		public string CreateRequestPackage(string IXRAREX_TransactionCode)
		{
			if (!DEBUG)
			{
				// The refresh must come first so GetNextSequenceNumber runs against the freshly
				// loaded user record.
				RefreshUserInfo();
				SequenceNumber = UserInfo.GetNextSequenceNumber();
			}
			else
				SequenceNumber += 1;


			string InMessage = string.Empty;

			// The header opens the Envelope element and the body closes it, so the two are always
			// concatenated in this order.
			InMessage += this.CreateSoapHeader();
			InMessage += this.CreateSoapBody(IXRAREX_TransactionCode);
			return InMessage;
		}

		/// <summary>
		/// Same sequence handling as the first overload; the PSO string is passed through to the
		/// PSO inquiry builders.
		/// </summary>
		public string CreateRequestPackage(string IXRAREX_TransactionCode, string PSONumber)
		{
			if (!DEBUG)
			{
				RefreshUserInfo();
				SequenceNumber = UserInfo.GetNextSequenceNumber();
			}
			else
				SequenceNumber += 1;


			string InMessage = string.Empty;

			InMessage += this.CreateSoapHeader();
			InMessage += this.CreateSoapBody(IXRAREX_TransactionCode, PSONumber);
			return InMessage;
		}

		/// <summary>
		/// Same sequence handling; part, manufacturer and quantity reach the part-based builders
		/// through the four-argument body.
		/// </summary>
		public string CreateRequestPackage(string IXRAREX_TransactionCode, string PartNumber, string MfgID, int Quant)
		{
			if (!DEBUG)
			{
				RefreshUserInfo();
				SequenceNumber = UserInfo.GetNextSequenceNumber();
			}
			else
				SequenceNumber += 1;


			string InMessage = string.Empty;

			InMessage += this.CreateSoapHeader();
			InMessage += this.CreateSoapBody(IXRAREX_TransactionCode, PartNumber, MfgID, Quant);
			return InMessage;
		}

		/// <summary>
		/// Same sequence handling; the PODocument drives the order and pre-edit builders, which may
		/// emit several chained records.
		/// </summary>
		public string CreateRequestPackage(string IXRAREX_TransactionCode, PODocument myPo)
		{
			if (!DEBUG)
			{
				RefreshUserInfo();
				SequenceNumber = UserInfo.GetNextSequenceNumber();
			}
			else
				SequenceNumber += 1;


			string OutMessage = string.Empty;

			OutMessage += this.CreateSoapHeader();
			OutMessage += this.CreateSoapBody(IXRAREX_TransactionCode, myPo);
			return OutMessage;
		}

		/// <summary>
		/// Same sequence handling; the list is a flat run of PSO, part and quantity triples used by
		/// the backorder cancel builder.
		/// </summary>
		public string CreateRequestPackage(string IXRAREX_TransactionCode, ArrayList myParams)
		{
			if (!DEBUG)
			{
				RefreshUserInfo();
				SequenceNumber = UserInfo.GetNextSequenceNumber();
			}
			else
				SequenceNumber += 1;


			string OutMessage = string.Empty;

			OutMessage += this.CreateSoapHeader();
			OutMessage += this.CreateSoapBody(IXRAREX_TransactionCode, myParams);
			return OutMessage;
		}

		/// <summary>
		/// Same sequence handling; the return object feeds the parts return header and item
		/// records.
		/// </summary>
		public string CreateRequestPackage(string IXRAREX_TransactionCode, IXRAREXPartsReturn myReturn)
		{
			if (!DEBUG)
			{
				RefreshUserInfo();
				SequenceNumber = UserInfo.GetNextSequenceNumber();
			}
			else
				SequenceNumber += 1;


			string OutMessage = string.Empty;

			OutMessage += this.CreateSoapHeader();
			OutMessage += this.CreateSoapBody(IXRAREX_TransactionCode, myReturn);
			return OutMessage;
		}


		/// <summary>
		/// Emits only the XML declaration and the opening Envelope element with its SOAP and XML
		/// Schema namespace declarations; nothing is closed here.
		/// </summary>
		private string CreateSoapHeader()
		{
			string XMLMessage = string.Empty;

			//CReate Header
			XMLMessage += "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n";
			XMLMessage += "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"\n";
			XMLMessage += "xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\"\n";
			XMLMessage += "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"\n";
			XMLMessage += "xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n";

			return XMLMessage;
		}

		/// <summary>
		/// Builds the request body and closes the envelope; the element values are escaped with
		/// SecurityElement.Escape so ampersands, angle brackets and quotes in credentials or record
		/// text cannot break the XML.
		/// </summary>
		private string CreateSoapBody(string transCode)
		{
			string XMLMessage = string.Empty;
			// Reset so a code that matches no case leaves the namespace as "urn:ccnRequest0".
			CCNRequestNumber = 0;

			//CReate Body
			XMLMessage += "<SOAP-ENV:Body>\n";
			// The "#" is a placeholder; it is replaced only after CreateFunctionSpecificText has
			// run and set CCNRequestNumber.
			XMLMessage += "<ns1:doIXRAREXRequest xmlns:ns1=\"urn:ccnRequest#\"\n";
			XMLMessage += "SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\n";
			XMLMessage += "<userid xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.UserName) + "</userid>\n";
			XMLMessage += "<password xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.Password) + "</password>\n";
			XMLMessage += "<transactionName xsi:type=\"xsd:string\">" + SecurityElement.Escape(transCode) + "</transactionName>\n";
			// This call fixes CCNRequestNumber as a side effect, so it must stay above the Replace
			// at the end; an unknown code yields an empty inputParameters element.
			XMLMessage += "<inputParameters xsi:type=\"xsd:string\">" + SecurityElement.Escape(CreateFunctionSpecificText(transCode)) + "</inputParameters>\n";
			// Local time in the sortable "s" pattern (year-month-dayThour:minute:second) with no
			// time zone offset.
			XMLMessage += "<requestTime xsi:type=\"xsd:dateTime\">" + DateTime.Now.ToString("s") + "</requestTime>\n";
			XMLMessage += "<binaryOutput xsi:type=\"xsd:boolean\">FALSE</binaryOutput>\n";
			XMLMessage += "<auditFlag xsi:type=\"xsd:boolean\">FALSE</auditFlag>\n";
			XMLMessage += "</ns1:doIXRAREXRequest>\n";
			XMLMessage += "</SOAP-ENV:Body>\n";
			XMLMessage += "</SOAP-ENV:Envelope>\n";
			// Example: DB450102 sets CCNRequestNumber to 3, so the namespace becomes
			// "urn:ccnRequest3"; DB030102 gives "urn:ccnRequest2".
			XMLMessage = XMLMessage.Replace("urn:ccnRequest#", string.Format("urn:ccnRequest{0}", CCNRequestNumber));

			return XMLMessage;
		}

		/// <summary>
		/// Same envelope as the parameterless body; only the record text differs, built from the
		/// PSO number.
		/// </summary>
		private string CreateSoapBody(string transCode, string PSO)
		{
			string XMLMessage = string.Empty;
			CCNRequestNumber = 0;

			//CReate Body
			XMLMessage += "<SOAP-ENV:Body>\n";
			XMLMessage += "<ns1:doIXRAREXRequest xmlns:ns1=\"urn:ccnRequest#\"\n";
			XMLMessage += "SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\n";
			XMLMessage += "<userid xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.UserName) + "</userid>\n";
			XMLMessage += "<password xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.Password) + "</password>\n";
			XMLMessage += "<transactionName xsi:type=\"xsd:string\">" + SecurityElement.Escape(transCode) + "</transactionName>\n";
			XMLMessage += "<inputParameters xsi:type=\"xsd:string\">" + SecurityElement.Escape(CreateFunctionSpecificText(transCode, PSO)) + "</inputParameters>\n";
			XMLMessage += "<requestTime xsi:type=\"xsd:dateTime\">" + DateTime.Now.ToString("s") + "</requestTime>\n";
			XMLMessage += "<binaryOutput xsi:type=\"xsd:boolean\">FALSE</binaryOutput>\n";
			XMLMessage += "<auditFlag xsi:type=\"xsd:boolean\">FALSE</auditFlag>\n";
			XMLMessage += "</ns1:doIXRAREXRequest>\n";
			XMLMessage += "</SOAP-ENV:Body>\n";
			XMLMessage += "</SOAP-ENV:Envelope>\n";
			XMLMessage = XMLMessage.Replace("urn:ccnRequest#", string.Format("urn:ccnRequest{0}", CCNRequestNumber));

			return XMLMessage;
		}

		/// <summary>
		/// Same envelope; the record text is built from part, manufacturer and quantity.
		/// </summary>
		private string CreateSoapBody(string transCode, string Part, string Mfg, int Quant)
		{
			string XMLMessage = string.Empty;
			CCNRequestNumber = 0;

			//CReate Body
			XMLMessage += "<SOAP-ENV:Body>\n";
			XMLMessage += "<ns1:doIXRAREXRequest xmlns:ns1=\"urn:ccnRequest#\"\n";
			XMLMessage += "SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\n";
			XMLMessage += "<userid xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.UserName) + "</userid>\n";
			XMLMessage += "<password xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.Password) + "</password>\n";
			XMLMessage += "<transactionName xsi:type=\"xsd:string\">" + SecurityElement.Escape(transCode) + "</transactionName>\n";
			XMLMessage += "<inputParameters xsi:type=\"xsd:string\">" + SecurityElement.Escape(CreateFunctionSpecificText(transCode, Part, Mfg, Quant)) + "</inputParameters>\n";
			XMLMessage += "<requestTime xsi:type=\"xsd:dateTime\">" + DateTime.Now.ToString("s") + "</requestTime>\n";
			XMLMessage += "<binaryOutput xsi:type=\"xsd:boolean\">FALSE</binaryOutput>\n";
			XMLMessage += "<auditFlag xsi:type=\"xsd:boolean\">FALSE</auditFlag>\n";
			XMLMessage += "</ns1:doIXRAREXRequest>\n";
			XMLMessage += "</SOAP-ENV:Body>\n";
			XMLMessage += "</SOAP-ENV:Envelope>\n";
			XMLMessage = XMLMessage.Replace("urn:ccnRequest#", string.Format("urn:ccnRequest{0}", CCNRequestNumber));
			return XMLMessage;
		}

		/// <summary>
		/// Same envelope; the record text is built from the purchase order and may contain several
		/// chained records.
		/// </summary>
		private string CreateSoapBody(string transCode, PODocument myPO)
		{
			string XMLMessage = string.Empty;
			CCNRequestNumber = 0;

			//CReate Body
			XMLMessage += "<SOAP-ENV:Body>\n";
			XMLMessage += "<ns1:doIXRAREXRequest xmlns:ns1=\"urn:ccnRequest#\"\n";
			XMLMessage += "SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\n";
			XMLMessage += "<userid xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.UserName) + "</userid>\n";
			XMLMessage += "<password xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.Password) + "</password>\n";
			XMLMessage += "<transactionName xsi:type=\"xsd:string\">" + SecurityElement.Escape(transCode) + "</transactionName>\n";
			XMLMessage += "<inputParameters xsi:type=\"xsd:string\">" + SecurityElement.Escape(CreateFunctionSpecificText(transCode, myPO)) + "</inputParameters>\n";
			XMLMessage += "<requestTime xsi:type=\"xsd:dateTime\">" + DateTime.Now.ToString("s") + "</requestTime>\n";
			XMLMessage += "<binaryOutput xsi:type=\"xsd:boolean\">FALSE</binaryOutput>\n";
			XMLMessage += "<auditFlag xsi:type=\"xsd:boolean\">FALSE</auditFlag>\n";
			XMLMessage += "</ns1:doIXRAREXRequest>\n";
			XMLMessage += "</SOAP-ENV:Body>\n";
			XMLMessage += "</SOAP-ENV:Envelope>\n";
			XMLMessage = XMLMessage.Replace("urn:ccnRequest#", string.Format("urn:ccnRequest{0}", CCNRequestNumber));
			return XMLMessage;
		}

		/// <summary>
		/// Same envelope; the record text comes from the backorder cancel triples.
		/// </summary>
		private string CreateSoapBody(string transCode, ArrayList myParams)
		{
			string XMLMessage = string.Empty;
			CCNRequestNumber = 0;

			//CReate Body
			XMLMessage += "<SOAP-ENV:Body>\n";
			XMLMessage += "<ns1:doIXRAREXRequest xmlns:ns1=\"urn:ccnRequest#\"\n";
			XMLMessage += "SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\n";
			XMLMessage += "<userid xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.UserName) + "</userid>\n";
			XMLMessage += "<password xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.Password) + "</password>\n";
			XMLMessage += "<transactionName xsi:type=\"xsd:string\">" + SecurityElement.Escape(transCode) + "</transactionName>\n";
			XMLMessage += "<inputParameters xsi:type=\"xsd:string\">" + SecurityElement.Escape(CreateFunctionSpecificText(transCode, myParams)) + "</inputParameters>\n";
			XMLMessage += "<requestTime xsi:type=\"xsd:dateTime\">" + DateTime.Now.ToString("s") + "</requestTime>\n";
			XMLMessage += "<binaryOutput xsi:type=\"xsd:boolean\">FALSE</binaryOutput>\n";
			XMLMessage += "<auditFlag xsi:type=\"xsd:boolean\">FALSE</auditFlag>\n";
			XMLMessage += "</ns1:doIXRAREXRequest>\n";
			XMLMessage += "</SOAP-ENV:Body>\n";
			XMLMessage += "</SOAP-ENV:Envelope>\n";
			XMLMessage = XMLMessage.Replace("urn:ccnRequest#", string.Format("urn:ccnRequest{0}", CCNRequestNumber));
			return XMLMessage;
		}

		/// <summary>
		/// Same envelope; the record text is the return header followed by its item records.
		/// </summary>
		private string CreateSoapBody(string transCode, IXRAREXPartsReturn myReturn)
		{
			string XMLMessage = string.Empty;
			CCNRequestNumber = 0;

			//CReate Body
			XMLMessage += "<SOAP-ENV:Body>\n";
			XMLMessage += "<ns1:doIXRAREXRequest xmlns:ns1=\"urn:ccnRequest#\"\n";
			XMLMessage += "SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\n";
			XMLMessage += "<userid xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.UserName) + "</userid>\n";
			XMLMessage += "<password xsi:type=\"xsd:string\">" + SecurityElement.Escape(UserInfo.Password) + "</password>\n";
			XMLMessage += "<transactionName xsi:type=\"xsd:string\">" + SecurityElement.Escape(transCode) + "</transactionName>\n";
			XMLMessage += "<inputParameters xsi:type=\"xsd:string\">" + SecurityElement.Escape(CreateFunctionSpecificText(transCode, myReturn)) + "</inputParameters>\n";
			XMLMessage += "<requestTime xsi:type=\"xsd:dateTime\">" + DateTime.Now.ToString("s") + "</requestTime>\n";
			XMLMessage += "<binaryOutput xsi:type=\"xsd:boolean\">FALSE</binaryOutput>\n";
			XMLMessage += "<auditFlag xsi:type=\"xsd:boolean\">FALSE</auditFlag>\n";
			XMLMessage += "</ns1:doIXRAREXRequest>\n";
			XMLMessage += "</SOAP-ENV:Body>\n";
			XMLMessage += "</SOAP-ENV:Envelope>\n";
			XMLMessage = XMLMessage.Replace("urn:ccnRequest#", string.Format("urn:ccnRequest{0}", CCNRequestNumber));
			return XMLMessage;
		}


		/// <summary>
		/// Chooses the record builder for the transactions that need no extra input; each matched
		/// case sets CCNRequestNumber to 3.
		/// </summary>
		private string CreateFunctionSpecificText(string transCode)
		{
			string FunctionText = string.Empty;
			switch (transCode)
			{
				case "DB320102":
					// DEALER PARTS RETURN PARAMETER INFORMATION
					FunctionText = this.DealerPartsReturnParameterInformation();
					CCNRequestNumber = 3;
					break;

				case "DB450102":
					// DEALER MASTER INFORMATION
					FunctionText = this.DealerMasterInformation();
					CCNRequestNumber = 3;
					break;

				case "DB420102":
					// DEALER PARTS ORDER PARAMETER INFORMATION
					FunctionText = this.DealerPartsOrderParameterInformation();
					CCNRequestNumber = 3;
					break;

				case "DB710102":
					// ORDER BY DEALER INFORMATION
					FunctionText = this.OrderByDealerInformation();
					CCNRequestNumber = 3;
					break;

				case "DB970102":
					// CONTINUOUS DISCOUNT INFORMATION
					FunctionText = this.ContinuousDiscountInformation();
					CCNRequestNumber = 3;
					break;
				case "DB480102":
					// BACKORDER BY DEALER INFORMATION
					FunctionText = this.BackOrderByDealerInformation();
					CCNRequestNumber = 3;
					break;
			}
			// An unrecognised code returns an empty string and leaves CCNRequestNumber at 0.
			return FunctionText;
		}

		/// <summary>
		/// Handles the two PSO inquiry codes; any other code gives empty text.
		/// </summary>
		private string CreateFunctionSpecificText(string transCode, string PSO)
		{
			string FunctionText = string.Empty;
			switch (transCode)
			{
				case "DB700102":
					// PSO INQUIRY INFORMATION
					FunctionText = this.PSOInquiryInformation(PSO);
					CCNRequestNumber = 3;
					break;

				case "DB870102":
					// PRICED PSO INQUIRY INFORMATION
					FunctionText = this.PricedPSOInquiryInformation(PSO);
					CCNRequestNumber = 3;
					break;
			}
			return FunctionText;
		}

		/// <summary>
		/// Handles the part-based codes; only DB410102 and DB820102 use the quantity, the others
		/// ignore it.
		/// </summary>
		private string CreateFunctionSpecificText(string transCode, string Part, string Mfg, int Quant)
		{
			string FunctionText = string.Empty;
			switch (transCode)
			{
				case "DB410102":
					// PARTS COMPLETE INFORMATION
					FunctionText = this.PartsCompleteInformation(Part, Mfg, Quant);
					CCNRequestNumber = 3;
					break;

				case "DB980102":
					// ORDER BY PART INFORMATION
					FunctionText = this.OrderByPartInformation(Part, Mfg);
					CCNRequestNumber = 3;
					break;

				case "DB740102":
					// PARTS MODEL INFORMATION
					FunctionText = this.PartsModelInformation(Part, Mfg);
					CCNRequestNumber = 3;
					break;

				case "DB550102":
					// PARTS LOCATOR INFORMATION
					FunctionText = this.PartsLocatorInformation(Part, Mfg);
					CCNRequestNumber = 3;
					break;

				case "DB470102":
					// BACKORDER BY PART INFORMATION
					FunctionText = this.BackOrderByPartInformation(Part, Mfg);
					CCNRequestNumber = 3;
					break;

				case "DB820102":
					// PARTS DEPOT AVAILABILITY
					FunctionText = this.PartsDepotAvailability(Part, Mfg, Quant);
					CCNRequestNumber = 3;
					break;
			}
			return FunctionText;
		}

		/// <summary>
		/// DB030102 joins the order header and its item records into one parameter string and uses
		/// request number 2; the two pre-edit codes use 3.
		/// </summary>
		private string CreateFunctionSpecificText(string transCode, PODocument myPO)
		{
			string FunctionText = string.Empty;
			switch (transCode)
			{
				case "DB030102":
					// PARTS ORDER - PROCSSING A
					FunctionText = this.PartsOrderHeaderInformation(myPO);
					// Set between the header and body calls; the body builder calls
					// GetNextSequenceNumber per segment, so the header keeps the number taken by
					// CreateRequestPackage and each body segment gets a new one.
					CCNRequestNumber = 2;
					FunctionText += this.PartsOrderBodyInformation(myPO);
					break;

				case"DB490102":
					// PARTS ORDER - STOCK EDIT
					FunctionText = this.StockPreEditInformation(myPO);
					CCNRequestNumber = 3;
					break;


				case "DB590102":
					// PARTS ORDER - EMERGENCY EDIT
					FunctionText = this.EmergencyPreEditInformation(myPO);
					CCNRequestNumber = 3;
					break;
			}
			return FunctionText;
		}

		/// <summary>
		/// Only DB570102 is handled; the cancel records use request number 2.
		/// </summary>
		private string CreateFunctionSpecificText(string transCode, ArrayList myParams)
		{
			string FunctionText = string.Empty;
			switch (transCode)
			{
				case "DB570102":
					FunctionText = this.BackOrderCancelInformation(myParams);
					CCNRequestNumber = 2;
					break;
			}
			return FunctionText;
		}

		/// <summary>
		/// DB910102 mirrors the order case: header first, then the item records, with request
		/// number 2.
		/// </summary>
		private string CreateFunctionSpecificText(string transCode, IXRAREXPartsReturn myReturn)
		{
			string FunctionText = string.Empty;
			switch (transCode)
			{
				case "DB910102":
					// PARTS RETURN ORDER
					FunctionText = this.PartsReturnHeaderInformation(myReturn);
					CCNRequestNumber = 2;
					FunctionText += this.PartsReturnBodyInformation(myReturn);
					break;
			}
			return FunctionText;
		}


#region INPUT MESSAGES

		/// <summary>
		/// Shows the common record prefix: 8-character code, a space, 5-digit zero-padded sequence,
		/// user name padded to 5, main location code zero-padded to 8, 9 spaces (36 characters),
		/// then a 3-character marker, 7 blanks and the interface location code padded to 8, 54
		/// characters in all.
		/// </summary>
		private string DealerMasterInformation()
		{
			string MasterInformation = "DB450102";
			MasterInformation += string.Empty.PadRight(1, ' ');
			// Example: sequence 42 becomes "00042"; PadLeft never truncates, so a value above
			// 99999 would push every later field one place right.
			MasterInformation += SequenceNumber.ToString().PadLeft(5, '0');
			MasterInformation += UserInfo.UserName.PadRight(5, ' ');
			// Example: "12345" becomes "00012345"; a code longer than 8 characters is not cut and
			// shifts the following fields.
			MasterInformation += UserInfo.MainLocationCode.PadLeft(8, '0');
			MasterInformation += string.Empty.PadRight(9, ' ');
			MasterInformation += "LST";
			MasterInformation += string.Empty.PadRight(3, ' ');
			MasterInformation += string.Empty.PadRight(4, ' ');
			MasterInformation += UserInfo.InterfaceLocationCode.PadLeft(8, '0');

			return MasterInformation;
		}

		/// <summary>
		/// Appends a 20-character part field, a 3-character manufacturer field and a 3-digit
		/// quantity to the common prefix.
		/// </summary>
		private string PartsCompleteInformation(string Part, string Mfg, int Quant)
		{
			string PartSearchInfo = "DB410102";
			PartSearchInfo += string.Empty.PadRight(1, ' ');
			PartSearchInfo += SequenceNumber.ToString().PadLeft(5, '0');
			PartSearchInfo += UserInfo.UserName.PadRight(5, ' ');
			PartSearchInfo += UserInfo.MainLocationCode.PadLeft(8, '0');
			PartSearchInfo += string.Empty.PadRight(9, ' ');
			PartSearchInfo += "LST";
			PartSearchInfo += string.Empty.PadRight(3, ' ');
			PartSearchInfo += string.Empty.PadRight(4, ' ');
			PartSearchInfo += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			// Parts longer than 20 characters are cut to their first 20; shorter ones are padded
			// with spaces.
			if (Part.Length <= 20)
				PartSearchInfo += Part.PadRight(20, ' ');
			else
				PartSearchInfo += Part.Substring(0, 20);
			PartSearchInfo += Mfg.PadRight(3, ' ');
			string Quantity = Quant.ToString();
			// Quantities are capped by width: 7 becomes "007", while 1500 (four digits) is sent as
			// "999".
			if (Quantity.Length > 3)
				PartSearchInfo += "999";
			else
				PartSearchInfo += Quantity.PadLeft(3, '0');

			return PartSearchInfo;
		}

		/// <summary>
		/// Unlike the common prefix, this record writes "000" after the marker and only two spaces
		/// before the interface location code, then part, manufacturer and a five-digit quantity.
		/// </summary>
		private string PartsDepotAvailability(string Part, string Mfg, int Quant)
		{
			string PartSearchInfo = "DB820102";
			PartSearchInfo += string.Empty.PadRight(1, ' ');
			PartSearchInfo += SequenceNumber.ToString().PadLeft(5, '0');
			PartSearchInfo += UserInfo.UserName.PadRight(5, ' ');
			PartSearchInfo += UserInfo.MainLocationCode.PadLeft(8, '0');
			PartSearchInfo += string.Empty.PadRight(9, ' ');
			PartSearchInfo += "LST";
			PartSearchInfo += "000";
			PartSearchInfo += string.Empty.PadRight(2, ' ');
			PartSearchInfo += UserInfo.InterfaceLocationCode.PadLeft(8, '0');

			if (Part.Length <= 20)
				PartSearchInfo += Part.PadRight(20, ' ');
			else
				PartSearchInfo += Part.Substring(0, 20);
			PartSearchInfo += Mfg.PadRight(3, ' ');
			string Quantity = Quant.ToString();
			// Still capped at three significant digits: 42 becomes "00042", and any quantity of
			// four or more digits becomes "00999".
			if (Quantity.Length > 3)
				PartSearchInfo += "00999";
			else
				PartSearchInfo += Quantity.PadLeft(5, '0');

			return PartSearchInfo;
		}

		/// <summary>
		/// Common prefix followed by the 20-character part and 3-character manufacturer fields; no
		/// quantity.
		/// </summary>
		private string PartsModelInformation(string Part, string Mfg)
		{
			string PartSearchInfo = "DB740102";
			PartSearchInfo += string.Empty.PadRight(1, ' ');
			PartSearchInfo += SequenceNumber.ToString().PadLeft(5, '0');
			PartSearchInfo += UserInfo.UserName.PadRight(5, ' ');
			PartSearchInfo += UserInfo.MainLocationCode.PadLeft(8, '0');
			PartSearchInfo += string.Empty.PadRight(9, ' ');
			PartSearchInfo += "LST";
			PartSearchInfo += string.Empty.PadRight(3, ' ');
			PartSearchInfo += string.Empty.PadRight(4, ' ');
			PartSearchInfo += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			if (Part.Length <= 20)
				PartSearchInfo += Part.PadRight(20, ' ');
			else
				PartSearchInfo += Part.Substring(0, 20);
			PartSearchInfo += Mfg.PadRight(3, ' ');

			return PartSearchInfo;
		}

		/// <summary>
		/// Sends a derived dealer number in both location slots instead of the main and interface
		/// codes, and ends with the fixed text "0001".
		/// </summary>
		private string PartsLocatorInformation(string Part, string Mfg)
		{
			string DealerNum = UserInfo.MainLocationCode;
			// A main location code beginning with "00" has those two characters replaced by "61",
			// so "00123456" becomes "61123456"; any other code is used unchanged.
			if (UserInfo.MainLocationCode.StartsWith("00"))
				DealerNum = "61" + UserInfo.MainLocationCode.Substring(2);
		 
			string PartSearchInfo = "DB550102";
			PartSearchInfo += string.Empty.PadRight(1, ' ');
			PartSearchInfo += SequenceNumber.ToString().PadLeft(5, '0');
			PartSearchInfo += UserInfo.UserName.PadRight(5, ' ');
			PartSearchInfo += DealerNum.PadLeft(8, '0');
			PartSearchInfo += string.Empty.PadRight(9, ' ');
			PartSearchInfo += "LST";
			PartSearchInfo += string.Empty.PadRight(3, ' ');
			PartSearchInfo += string.Empty.PadRight(4, ' ');
			PartSearchInfo += DealerNum.PadLeft(8, '0');
			if (Part.Length <= 20)
				PartSearchInfo += Part.PadRight(20, ' ');
			else
				PartSearchInfo += Part.Substring(0, 20);
			PartSearchInfo += Mfg.PadRight(3, ' ');
			PartSearchInfo += "0001";

			return PartSearchInfo;
		}

		/// <summary>
		/// Parameterless record made of the common prefix with the "LST" marker.
		/// </summary>
		private string DealerPartsReturnParameterInformation()
		{
			string RtnParamInfo = "DB320102";
			RtnParamInfo += string.Empty.PadRight(1, ' ');
			RtnParamInfo += SequenceNumber.ToString().PadLeft(5, '0');
			RtnParamInfo += UserInfo.UserName.PadRight(5, ' ');
			RtnParamInfo += UserInfo.MainLocationCode.PadLeft(8, '0');
			RtnParamInfo += string.Empty.PadRight(9, ' ');
			RtnParamInfo += "LST";
			RtnParamInfo += string.Empty.PadRight(3, ' ');
			RtnParamInfo += string.Empty.PadRight(4, ' ');
			RtnParamInfo += UserInfo.InterfaceLocationCode.PadLeft(8, '0');

			return RtnParamInfo;
		}

		/// <summary>
		/// Same layout as the return parameter record, differing only in the transaction code.
		/// </summary>
		private string DealerPartsOrderParameterInformation()
		{
			string RtnParamInfo = "DB420102";
			RtnParamInfo += string.Empty.PadRight(1, ' ');
			RtnParamInfo += SequenceNumber.ToString().PadLeft(5, '0');
			RtnParamInfo += UserInfo.UserName.PadRight(5, ' ');
			RtnParamInfo += UserInfo.MainLocationCode.PadLeft(8, '0');
			RtnParamInfo += string.Empty.PadRight(9, ' ');
			RtnParamInfo += "LST";
			RtnParamInfo += string.Empty.PadRight(3, ' ');
			RtnParamInfo += string.Empty.PadRight(4, ' ');
			RtnParamInfo += UserInfo.InterfaceLocationCode.PadLeft(8, '0');

			return RtnParamInfo;
		}

		/// <summary>
		/// Uses a variant prefix with three spaces where the "LST" marker usually sits and "000" in
		/// the count position, then the 7-character PSO and three trailing spaces.
		/// </summary>
		private string PSOInquiryInformation(string PSONumber)
		{
			string InqMessage = "DB700102";
			InqMessage += string.Empty.PadRight(1, ' ');
			InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
			InqMessage += UserInfo.UserName.PadRight(5, ' ');
			InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
			InqMessage += string.Empty.PadRight(9, ' ');
			InqMessage += string.Empty.PadRight(3, ' ');
			InqMessage += string.Empty.PadRight(3, '0');
			InqMessage += string.Empty.PadRight(4, ' ');
			InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			// PSO numbers longer than 7 characters are cut to the first 7; shorter ones are padded
			// with spaces.
			if (PSONumber.Length > 7)
				InqMessage += PSONumber.Substring(0, 7);
			else
				InqMessage += PSONumber.PadRight(7, ' ');
			InqMessage += string.Empty.PadRight(3, ' ');

			return InqMessage;
		}

		/// <summary>
		/// Same layout as the plain PSO inquiry but without the three trailing spaces.
		/// </summary>
		private string PricedPSOInquiryInformation(string PSONumber)
		{
			string InqMessage = "DB870102";
			InqMessage += string.Empty.PadRight(1, ' ');
			InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
			InqMessage += UserInfo.UserName.PadRight(5, ' ');
			InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
			InqMessage += string.Empty.PadRight(9, ' ');
			InqMessage += string.Empty.PadRight(3, ' ');
			InqMessage += string.Empty.PadRight(3, '0');
			InqMessage += string.Empty.PadRight(4, ' ');
			InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			if (PSONumber.Length > 7)
				InqMessage += PSONumber.Substring(0, 7);
			else
				InqMessage += PSONumber.PadRight(7, ' ');

			return InqMessage;
		}

		/// <summary>
		/// Common prefix followed by the 20-character part and 3-character manufacturer fields.
		/// </summary>
		private string OrderByPartInformation(string Part, string Mfg)
		{
			string InqMessage = "DB980102";
			InqMessage += string.Empty.PadRight(1, ' ');
			InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
			InqMessage += UserInfo.UserName.PadRight(5, ' ');
			InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
			InqMessage += string.Empty.PadRight(9, ' ');
			InqMessage += "LST";
			InqMessage += string.Empty.PadRight(3, ' ');
			InqMessage += string.Empty.PadRight(4, ' ');
			InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			if (Part.Length <= 20)
				InqMessage += Part.PadRight(20, ' ');
			else
				InqMessage += Part.Substring(0, 20);
			InqMessage += Mfg.PadRight(3, ' ');

			return InqMessage;
		}

		/// <summary>
		/// Common prefix followed by the fixed text "PAGES" and "3".
		/// </summary>
		private string OrderByDealerInformation()
		{
			string InqMessage = "DB710102";
			InqMessage += string.Empty.PadRight(1, ' ');
			InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
			InqMessage += UserInfo.UserName.PadRight(5, ' ');
			InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
			InqMessage += string.Empty.PadRight(9, ' ');
			InqMessage += "LST";
			InqMessage += string.Empty.PadRight(3, ' ');
			InqMessage += string.Empty.PadRight(4, ' ');
			InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			InqMessage += "PAGES";
			InqMessage += "3";

			return InqMessage;
		}

		/// <summary>
		/// Uses the blank-marker prefix variant with "000" in the count position and no further
		/// fields.
		/// </summary>
		private string ContinuousDiscountInformation()
		{
			string InqMessage = "DB970102";
			InqMessage += string.Empty.PadRight(1, ' ');
			InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
			InqMessage += UserInfo.UserName.PadRight(5, ' ');
			InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
			InqMessage += string.Empty.PadRight(9, ' ');
			InqMessage += string.Empty.PadRight(3, ' ');
			InqMessage += string.Empty.PadRight(3, '0');
			InqMessage += string.Empty.PadRight(4, ' ');
			InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');

			return InqMessage;
		}

		/// <summary>
		/// Builds the single order header record; after the marker it writes "000" and seven zeros
		/// before the interface code, then order class, reference ID, program name, ship-to block,
		/// carrier and a 340-character customer block.
		/// </summary>
		private string PartsOrderHeaderInformation(PODocument myPO)
		{
			string POHeader = "DB030102";
			POHeader += string.Empty.PadRight(1, ' ');
			POHeader += SequenceNumber.ToString().PadLeft(5, '0');
			POHeader += UserInfo.UserName.PadRight(5, ' ');
			POHeader += UserInfo.MainLocationCode.PadLeft(8, '0');
			POHeader += string.Empty.PadRight(9, ' ');
			POHeader += "LST";
			POHeader += string.Empty.PadRight(3, '0');
			POHeader += string.Empty.PadRight(7, '0');
			POHeader += UserInfo.InterfaceLocationCode.PadLeft(8, '0');

			// PadRight does not truncate, so an order class longer than 2 characters or a
			// reference ID longer than 10 shifts every later field.
			POHeader += myPO.PurchaseOrder.Interface_OrderClass.PadRight(2, ' ');
			POHeader += myPO.Document.ReferenceID.ToString().PadRight(10, ' ');
			POHeader += string.Empty.PadRight(25, ' ');
			POHeader += myPO.PurchaseOrder.Interface_SalesProgramName.ToString().PadRight(20, ' ');
			// Ampersands are removed only from the ship-to name and address lines; the other text
			// fields are sent as they are, apart from the XML escaping done later for the whole
			// body.
			if (myPO.PurchaseOrder.POShipToName.Length <= 35)
				POHeader += myPO.PurchaseOrder.POShipToName.Replace("&", "").PadRight(35, ' ');
			else
				POHeader += myPO.PurchaseOrder.POShipToName.Replace("&", "").Substring(0, 35);
			if (myPO.PurchaseOrder.POShipToAddress1.Length <= 35)
				POHeader += myPO.PurchaseOrder.POShipToAddress1.Replace("&", "").PadRight(35, ' ');
			else
				POHeader += myPO.PurchaseOrder.POShipToAddress1.Replace("&", "").Substring(0, 35);
			if (myPO.PurchaseOrder.POShipToAddress2.Length <= 35)
				POHeader += myPO.PurchaseOrder.POShipToAddress2.Replace("&", "").PadRight(35, ' ');
			else
				POHeader += myPO.PurchaseOrder.POShipToAddress2.Replace("&", "").Substring(0, 35);
			if (myPO.PurchaseOrder.Interface_SpecialInstructions.Length <= 35)
				POHeader += myPO.PurchaseOrder.Interface_SpecialInstructions.PadRight(35, ' ');
			else
				POHeader += myPO.PurchaseOrder.Interface_SpecialInstructions.Substring(0, 35);
			if (myPO.PurchaseOrder.POShipToCity.Length <= 20)
				POHeader += myPO.PurchaseOrder.POShipToCity.PadRight(20, ' ');
			else
				POHeader += myPO.PurchaseOrder.POShipToCity.Substring(0, 20);
			POHeader += string.Empty.PadRight(1, ' ');
			if (myPO.PurchaseOrder.POShipToState.Length <= 3)
				POHeader += myPO.PurchaseOrder.POShipToState.PadRight(3, ' ');
			else
				POHeader += myPO.PurchaseOrder.POShipToState.Substring(0, 3);
			POHeader += string.Empty.PadRight(2, ' ');
			if (myPO.PurchaseOrder.POShipToPostalCode.Length <= 9)
				POHeader += myPO.PurchaseOrder.POShipToPostalCode.PadRight(9, ' ');
			else
				POHeader += myPO.PurchaseOrder.POShipToPostalCode.Substring(0, 9);
			// An 80-character blank gap, then the carrier text padded to 210 characters.
			POHeader += string.Empty.PadRight(80, ' ');
			POHeader += myPO.PurchaseOrder.Interface_Carrier.PadRight(210, ' ');
			// Only order class "1B" sends customer, contact and machine details; every other class
			// sends blanks of the same widths, so both branches add 340 characters when the values
			// fit.
			if (myPO.PurchaseOrder.Interface_OrderClass == "1B")
			{
				if (myPO.PurchaseOrder.Interface_CustomerName.Length <= 35)
					POHeader += myPO.PurchaseOrder.Interface_CustomerName.PadRight(35, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerName.Substring(0, 35);
				if (myPO.PurchaseOrder.Interface_CustomerAddress1.Length <= 35)
					POHeader += myPO.PurchaseOrder.Interface_CustomerAddress1.PadRight(35, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerAddress1.Substring(0, 35);
				if (myPO.PurchaseOrder.Interface_CustomerAddress2.Length <= 35)
					POHeader += myPO.PurchaseOrder.Interface_CustomerAddress2.PadRight(35, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerAddress2.Substring(0, 35);
				if (myPO.PurchaseOrder.Interface_CustomerCity.Length <= 20)
					POHeader += myPO.PurchaseOrder.Interface_CustomerCity.PadRight(20, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerCity.Substring(0, 20);
				if (myPO.PurchaseOrder.Interface_CustomerState.Length <= 2)
					POHeader += myPO.PurchaseOrder.Interface_CustomerState.PadRight(2, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerState.Substring(0, 2);
				if (myPO.PurchaseOrder.Interface_CustomerPostalCode.Length <= 10)
					POHeader += myPO.PurchaseOrder.Interface_CustomerPostalCode.PadRight(10, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerPostalCode.Substring(0, 10);
				if (myPO.PurchaseOrder.Interface_CustomerContactName.Length <= 35)
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactName.PadRight(35, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactName.Substring(0, 35);
				if (myPO.PurchaseOrder.Interface_CustomerContactPhone.Length <= 20)
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactPhone.PadRight(20, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactPhone.Substring(0, 20);
				if (myPO.PurchaseOrder.Interface_CustomerEmail.Length <= 40)
					POHeader += myPO.PurchaseOrder.Interface_CustomerEmail.PadRight(40, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerEmail.Substring(0, 40);
				if (myPO.PurchaseOrder.Interface_CustomerContactDate.Length <= 9)
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactDate.PadRight(9, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactDate.Substring(0, 9);
				if (myPO.PurchaseOrder.Interface_CustomerContactTime.Length <= 4)
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactTime.PadRight(4, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_CustomerContactTime.Substring(0, 4);
				if (myPO.PurchaseOrder.Interface_DealerContactName.Length <= 35)
					POHeader += myPO.PurchaseOrder.Interface_DealerContactName.PadRight(35, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_DealerContactName.Substring(0, 35);
				if (myPO.PurchaseOrder.Interface_DealerContactPhone.Length <= 20)
					POHeader += myPO.PurchaseOrder.Interface_DealerContactPhone.PadRight(20, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_DealerContactPhone.Substring(0, 20);
				if (myPO.PurchaseOrder.Interface_MachineSerialNumber.Length <= 20)
					POHeader += myPO.PurchaseOrder.Interface_MachineSerialNumber.PadRight(20, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_MachineSerialNumber.Substring(0, 20);
				if (myPO.PurchaseOrder.Interface_MachineModelNumber.Length <= 20)
					POHeader += string.Empty.PadRight(20, ' ');
				else
					POHeader += myPO.PurchaseOrder.Interface_MachineModelNumber.Substring(0, 20);
			}
			else
			{
				// Blank widths match the "1B" fields in order: name, two address lines, city,
				// state, postal code, contact name, phone, email, contact date, contact time,
				// dealer contact, dealer phone, serial and model.
				POHeader += string.Empty.PadRight(35, ' ');
				POHeader += string.Empty.PadRight(35, ' ');
				POHeader += string.Empty.PadRight(35, ' ');
				POHeader += string.Empty.PadRight(20, ' ');
				POHeader += string.Empty.PadRight(2, ' ');
				POHeader += string.Empty.PadRight(10, ' ');
				POHeader += string.Empty.PadRight(35, ' ');
				POHeader += string.Empty.PadRight(20, ' ');
				POHeader += string.Empty.PadRight(40, ' ');
				POHeader += string.Empty.PadRight(9, ' ');
				POHeader += string.Empty.PadRight(4, ' ');
				POHeader += string.Empty.PadRight(35, ' ');
				POHeader += string.Empty.PadRight(20, ' ');
				POHeader += string.Empty.PadRight(20, ' ');
				POHeader += string.Empty.PadRight(20, ' ');
			}

			return POHeader;
		}

		/// <summary>
		/// Splits the order's item lines into chained DB030202 records of at most 48 lines each;
		/// each record carries its own sequence number, marker, line count, order class and
		/// reference ID, followed by 38-character line entries.
		/// </summary>
		private string PartsOrderBodyInformation(PODocument myPO)
		{
			int MaxRowCount = 48;
			int RecordCount = myPO.PurchaseOrder.PurchaseOrderLines.ItemRecordCount();
			int NumberOfInputMessages = 1;

			//Determine How Many PO Body RECORS to SEND
			for (int i = RecordCount; i > MaxRowCount; i -= MaxRowCount)
			{
				// Counts the segments: for 100 item records the loop runs while 100 and 52 exceed
				// 48, giving 3 segments carrying 48, 48 and 4 lines; exactly 96 gives 2 segments
				// and 0 gives one segment with count 000.
				NumberOfInputMessages += 1;
			}

			//Build Multiple Input Messages
			string InqMessage = string.Empty;
			int iCount = 0;
			int iLine = 0;
			PurchaseOrderLine Line = null;
			for (int k = 1; k <= NumberOfInputMessages; k++)
			{
				InqMessage += "DB030202";
				InqMessage += string.Empty.PadRight(1, ' ');
				// Calls the user record for a fresh number for every segment, even in DEBUG, so
				// each chained record has a distinct sequence number.
				SequenceNumber = UserInfo.GetNextSequenceNumber();
				InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
				InqMessage += UserInfo.UserName.PadRight(5, ' ');
				InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
				InqMessage += string.Empty.PadRight(9, ' ');
				// A single segment is marked "LST"; with several, the first is "MLT", the middle
				// ones "CNT" and the last "LST".
				if (k == NumberOfInputMessages)
					InqMessage += "LST";
				else if (k == 1)
					InqMessage += "MLT";
				else
					InqMessage += "CNT";

				if (k < NumberOfInputMessages)
					InqMessage += MaxRowCount.ToString().PadLeft(3, '0');
				else
				{
					// Example: 100 records over 3 segments leaves 100 - 48*2 = 4 lines in the last
					// one.
					int LastRowCount = RecordCount - (MaxRowCount * (NumberOfInputMessages - 1));
					InqMessage += LastRowCount.ToString().PadLeft(3, '0');
				}

				InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
				InqMessage += myPO.PurchaseOrder.Interface_OrderClass.PadRight(2, ' ');
				InqMessage += myPO.Document.ReferenceID.ToString().PadRight(10, ' ');

				if (k == NumberOfInputMessages)
				{
					// The last segment takes every remaining line from where the previous segment
					// stopped, filtering again on type "Item" and status "Open".
					for (; iLine < myPO.PurchaseOrder.PurchaseOrderLines.Count; iLine++)
					{
						Line = myPO.PurchaseOrder.PurchaseOrderLines[iLine];
						if (Line.POLType == "Item" && Line.POLStatus == "Open")
							InqMessage += this.ProcessOrderLine(Line, true);
					}
				}
				else
				{
					// A full segment advances iLine past lines that are not open items until it
					// has written 48 qualifying lines, so the next segment resumes at the first
					// unread line.
					iCount = 0;
					while (iCount < MaxRowCount)
					{
						Line = myPO.PurchaseOrder.PurchaseOrderLines[iLine];
						if (Line.POLType == "Item" && Line.POLStatus == "Open")
						{
							InqMessage += this.ProcessOrderLine(Line, true);
							iCount += 1;
						}
						iLine = iLine + 1;
					}
				}
			}

			return InqMessage;
		}

		/// <summary>
		/// Return header uses the same prefix as the order header, then the return code, the dealer
		/// return number and 300 blank characters.
		/// </summary>
		private string PartsReturnHeaderInformation(IXRAREXPartsReturn myReturn)
		{
			string POHeader = "DB910102";
			POHeader += string.Empty.PadRight(1, ' ');
			POHeader += SequenceNumber.ToString().PadLeft(5, '0');
			POHeader += UserInfo.UserName.PadRight(5, ' ');
			POHeader += UserInfo.MainLocationCode.PadLeft(8, '0');
			POHeader += string.Empty.PadRight(9, ' ');
			POHeader += "LST";
			POHeader += string.Empty.PadRight(3, '0');
			POHeader += string.Empty.PadRight(7, '0');
			POHeader += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			POHeader += myReturn.ReturnCode.PadRight(2, ' ');
			POHeader += myReturn.DelearReturnNumber.PadRight(10, ' ');
			POHeader += string.Empty.PadRight(25, ' ');
			POHeader += string.Empty.PadRight(20, ' ');
			POHeader += string.Empty.PadRight(35, ' ');
			POHeader += string.Empty.PadRight(35, ' ');
			POHeader += string.Empty.PadRight(35, ' ');
			POHeader += string.Empty.PadRight(35, ' ');
			POHeader += string.Empty.PadRight(35, ' ');
			POHeader += string.Empty.PadRight(80, ' ');

			return POHeader;
		}

		/// <summary>
		/// Splits return items into chained DB910202 records of at most 48 items, using the same
		/// segment counting and markers as the order body.
		/// </summary>
		private string PartsReturnBodyInformation(IXRAREXPartsReturn myReturn)
		{
			int MaxRowCount = 48;
			// Every item counts; unlike the order body there is no type or status filter.
			int RecordCount = myReturn.Items.Count;
			int NumberOfInputMessages = 1;

			//Determine How Many PO Body RECORS to SEND
			for (int i = RecordCount; i > MaxRowCount; i -= MaxRowCount)
			{
				NumberOfInputMessages += 1;
			}

			//Build Multiple Input Messages
			string InqMessage = string.Empty;
			int iCount = 0;
			int iLine = 0;
			IXRAREXReturnItem Item = null;
			for (int k = 1; k <= NumberOfInputMessages; k++)
			{
				InqMessage += "DB910202";
				InqMessage += string.Empty.PadRight(1, ' ');
				// As in the order body, each segment draws a new number from the user record
				// regardless of DEBUG.
				SequenceNumber = UserInfo.GetNextSequenceNumber();
				InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
				InqMessage += UserInfo.UserName.PadRight(5, ' ');
				InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
				InqMessage += string.Empty.PadRight(9, ' ');
				if (k == NumberOfInputMessages)
					InqMessage += "LST";
				else if (k == 1)
					InqMessage += "MLT";
				else
					InqMessage += "CNT";

				if (k < NumberOfInputMessages)
					InqMessage += MaxRowCount.ToString().PadLeft(3, '0');
				else
				{
					int LastRowCount = RecordCount - (MaxRowCount * (NumberOfInputMessages - 1));
					InqMessage += LastRowCount.ToString().PadLeft(3, '0');
				}

				InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
				InqMessage += myReturn.ReturnCode.PadRight(2, ' ');
				InqMessage += myReturn.DelearReturnNumber.PadRight(10, ' ');

				// The last segment writes all remaining items; earlier segments write exactly 48
				// each.
				if (k == NumberOfInputMessages)
				{
					for (; iLine < myReturn.Items.Count; iLine++)
					{
						Item = myReturn.Items[iLine];
						InqMessage += this.ProcessReturnLine(Item, true);
					}
				}
				else
				{
					iCount = 0;
					while (iCount < MaxRowCount)
					{
						Item = myReturn.Items[iLine];
						InqMessage += this.ProcessReturnLine(Item, true);
						iCount += 1;
						iLine += 1;
					}
				}
			}

			return InqMessage;
		}

		/// <summary>
		/// Builds pre-edit records of up to 64 lines without bin locations, each padded to a fixed
		/// block; all segments reuse the one SequenceNumber set by CreateRequestPackage.
		/// </summary>
		private string StockPreEditInformation(PODocument myPO)
		{
			// With a 56-character prefix and 28-character lines (no bin), 64 lines fill 56 + 64*28
			// = 1848 characters, the block size used below.
			int MaxRowCount = 64;
			int RecordCount = myPO.PurchaseOrder.PurchaseOrderLines.ItemRecordCount();
			int NumberOfInputMessages = 1;

			//Determine How Many PO Body RECORS to SEND
			for (int i = RecordCount; i > MaxRowCount; i -= MaxRowCount)
			{
				NumberOfInputMessages += 1;
			}

			//Build Multiple Input Messages
			string OutMessages = string.Empty;
			string InqMessage = string.Empty;
			int iCount = 0;
			int iLine = 0;
			PurchaseOrderLine Line = null;
			for (int k = 1; k <= NumberOfInputMessages; k++)
			{
				InqMessage = string.Empty;
				InqMessage += "DB490102";
				InqMessage += string.Empty.PadRight(1, ' ');
				InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
				InqMessage += UserInfo.UserName.PadRight(5, ' ');
				InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
				InqMessage += string.Empty.PadRight(9, ' ');
				if (k == NumberOfInputMessages)
					InqMessage += "LST";
				else if (k == 1)
					InqMessage += "MLT";
				else
					InqMessage += "CNT";

				if (k < NumberOfInputMessages)
					InqMessage += MaxRowCount.ToString().PadLeft(3, '0');
				else
				{
					int LastRowCount = RecordCount - (MaxRowCount * (NumberOfInputMessages - 1));
					InqMessage += LastRowCount.ToString().PadLeft(3, '0');
				}

				InqMessage += string.Empty.PadRight(4, ' ');
				InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
				InqMessage += myPO.PurchaseOrder.Interface_OrderClass.PadRight(2, ' ');
				if (k == NumberOfInputMessages)
				{
					for (; iLine < myPO.PurchaseOrder.PurchaseOrderLines.Count; iLine++)
					{
						Line = myPO.PurchaseOrder.PurchaseOrderLines[iLine];
						// Any item line not marked "Closed" is sent, which is wider than the order
						// body's "Open" only filter.
						if (Line.POLType == "Item" && Line.POLStatus != "Closed")
						{
							InqMessage += this.ProcessOrderLine(Line, false);
						}
					}
				}
				else
				{
					iCount = 0;
					for (; iCount < MaxRowCount; iLine++)
					{
						Line = myPO.PurchaseOrder.PurchaseOrderLines[iLine];
						if (Line.POLType == "Item" && Line.POLStatus != "Closed")
						{
							InqMessage += this.ProcessOrderLine(Line, false);
							iCount += 1;
						}
					}
				}
				// Shorter segments are space-padded to 1848 characters so every record is the same
				// size, then eight more spaces are appended.
				if (InqMessage.Length < 1848)
					InqMessage += string.Empty.PadRight(1848 - InqMessage.Length, ' ');
				InqMessage += string.Empty.PadRight(8, ' ');
				OutMessages += InqMessage;
			}

			return OutMessages;
		}

		/// <summary>
		/// Same segmenting and layout as the stock pre-edit, but segments are not padded to a fixed
		/// length.
		/// </summary>
		private string EmergencyPreEditInformation(PODocument myPO)
		{
			int MaxRowCount = 64;
			int RecordCount = myPO.PurchaseOrder.PurchaseOrderLines.ItemRecordCount();
			int NumberOfInputMessages = 1;

			//Determine How Many PO Body RECORS to SEND
			for (int i = RecordCount; i > MaxRowCount; i -= MaxRowCount)
			{
				NumberOfInputMessages += 1;
			}

			//Build Multiple Input Messages
			string OutMessages = string.Empty;
			string InqMessage = string.Empty;
			int iCount = 0;
			int iLine = 0;
			PurchaseOrderLine Line = null;
			for (int k = 1; k <= NumberOfInputMessages; k++)
			{
				InqMessage = string.Empty;
				InqMessage += "DB590102";
				InqMessage += string.Empty.PadRight(1, ' ');
				// All segments carry the same SequenceNumber; no new number is drawn per segment
				// here.
				InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
				InqMessage += UserInfo.UserName.PadRight(5, ' ');
				InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
				InqMessage += string.Empty.PadRight(9, ' ');
				if (k == NumberOfInputMessages)
					InqMessage += "LST";
				else if (k == 1)
					InqMessage += "MLT";
				else
					InqMessage += "CNT";

				if (k < NumberOfInputMessages)
					InqMessage += MaxRowCount.ToString().PadLeft(3, '0');
				else
				{
					int LastRowCount = RecordCount - (MaxRowCount * (NumberOfInputMessages - 1));
					InqMessage += LastRowCount.ToString().PadLeft(3, '0');
				}

				InqMessage += string.Empty.PadRight(4, ' ');
				InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
				InqMessage += myPO.PurchaseOrder.Interface_OrderClass.PadRight(2, ' ');
				if (k == NumberOfInputMessages)
				{
					for (; iLine < myPO.PurchaseOrder.PurchaseOrderLines.Count; iLine++)
					{
						Line = myPO.PurchaseOrder.PurchaseOrderLines[iLine];
						// Same "not Closed" filter as the stock pre-edit.
						if (Line.POLType == "Item" && Line.POLStatus != "Closed")
						{
							InqMessage += this.ProcessOrderLine(Line, false);
						}
					}
				}
				else
				{
					iCount = 0;
					while (iCount < MaxRowCount)
					{
						Line = myPO.PurchaseOrder.PurchaseOrderLines[iLine];
						if (Line.POLType == "Item" && Line.POLStatus != "Closed")
						{
							InqMessage += this.ProcessOrderLine(Line, false);
							iCount += 1;
						}
						iLine = iLine + 1;
					}
				}
				OutMessages += InqMessage;
			}

			return OutMessages;
		}

		/// <summary>
		/// Formats one order line as a 20-character part, 3 spaces, an optional 10-character bin
		/// and a 5-digit quantity: 38 characters with the bin, 28 without.
		/// </summary>
		private string ProcessOrderLine(PurchaseOrderLine POLine, bool addBin)
		{
			string OrderLine = string.Empty;
            ProductItem Prod;

            // The last four characters of POLNumberName are a separator and a three-character
            // manufacturer: "AB1234-198" has length 10, Pos 6, Part "AB1234" and Mfg "198"; names
            // shorter than four characters make Substring throw.
            int Pos = POLine.POLNumberName.Length - 4;
			string Part = POLine.POLNumberName.Substring(0, Pos);
			string Mfg = POLine.POLNumberName.Substring(Pos + 1);

            try
			{
				// Manufacturer "198" is looked up with "CAS" and "198"; every other suffix is
				// looked up with "FNH" and "624".
				if (Mfg == "198")
					Prod = ProductItem.GetProductItem(LocID, Part, "CAS", "198");
				else
					Prod = ProductItem.GetProductItem(LocID, Part, "FNH", "624");
				// A lookup that throws or returns an empty part number leaves Prod null, which
				// only blanks the bin field.
				if (string.IsNullOrEmpty(Prod.PartNumber))
					throw new Exception(); 
			}
			catch
			{
				Prod = null;
			}

			// Pos equals the part's length, so this cuts parts longer than 20 characters to their
			// first 20.
			if (Pos > 20)
				Part = Part.Substring(0, 20);
			OrderLine += Part.PadRight(20, ' ');
			OrderLine += string.Empty.PadRight(3, ' ');
			// The bin drops ampersands and angle brackets before it is cut or padded to exactly 10
			// characters.
			if (addBin)
			{
				if (Prod == null)
					OrderLine += string.Empty.PadRight(10, ' ');
				else if (Prod.PrimaryBin.Replace("&", "").Replace("<", "").Replace(">", "").Length > 10)
					OrderLine += Prod.PrimaryBin.Replace("&", "").Replace("<", "").Replace(">", "").Substring(0, 10);
				else
					OrderLine += Prod.PrimaryBin.Replace("&", "").Replace("<", "").Replace(">", "").PadRight(10, ' ');
			}
			// The cast drops any fraction, and PadLeft does not truncate, so a quantity above
			// 99999 widens the line.
			int Qty = (int)POLine.POLQuantity;
			OrderLine += Qty.ToString().PadLeft(5, '0');
			return OrderLine;
		}

		/// <summary>
		/// Same formatting rules as ProcessOrderLine, applied to a return item's PartNumber and
		/// Quantity.
		/// </summary>
		private string ProcessReturnLine(IXRAREXReturnItem Item, bool addBin)
		{
			string ReturnLine = string.Empty;
            ProductItem Prod;

            int Pos = Item.PartNumber.Length - 4;
			string Part = Item.PartNumber.Substring(0, Pos);
			string Mfg = Item.PartNumber.Substring(Pos + 1);

            try
			{
				if (Mfg == "198")
					Prod = ProductItem.GetProductItem(LocID, Part, "CAS", "198");
				else
					Prod = ProductItem.GetProductItem(LocID, Part, "FNH", "624");
				if (string.IsNullOrEmpty(Prod.PartNumber))
                    throw new Exception(); 
			}
			catch
			{
				Prod = null;
			}

			if (Pos > 20)
				Part = Part.Substring(0, 20);
			ReturnLine += Part.PadRight(20, ' ');
			ReturnLine += string.Empty.PadRight(3, ' ');
			if (addBin)
			{
				if (Prod == null)
					ReturnLine += string.Empty.PadRight(10, ' ');
				else if (Prod.PrimaryBin.Replace("&", "").Replace("<", "").Replace(">", "").Length > 10)
					ReturnLine += Prod.PrimaryBin.Replace("&", "").Replace("<", "").Replace(">", "").Substring(0, 10);
				else
					ReturnLine += Prod.PrimaryBin.Replace("&", "").Replace("<", "").Replace(">", "").PadRight(10, ' ');
			}
			int Qty = (int)Item.Quantity;
			ReturnLine += Qty.ToString().PadLeft(5, '0');
			return ReturnLine;
		}

		/// <summary>
		/// Blank-marker prefix variant with "000" in the count position and no further fields.
		/// </summary>
		private string BackOrderByDealerInformation()
		{
			string BOByDealerInformation = "DB480102";
			BOByDealerInformation += string.Empty.PadRight(1, ' ');
			BOByDealerInformation += SequenceNumber.ToString().PadLeft(5, '0');
			BOByDealerInformation += UserInfo.UserName.PadRight(5, ' ');
			BOByDealerInformation += UserInfo.MainLocationCode.PadLeft(8, '0');
			BOByDealerInformation += string.Empty.PadRight(9, ' ');
			BOByDealerInformation += string.Empty.PadRight(3, ' ');
			BOByDealerInformation += string.Empty.PadRight(3, '0');
			BOByDealerInformation += string.Empty.PadRight(4, ' ');
			BOByDealerInformation += UserInfo.InterfaceLocationCode.PadLeft(8, '0');

			return BOByDealerInformation;
		}

		/// <summary>
		/// Common prefix followed by the 20-character part and 3-character manufacturer fields.
		/// </summary>
		private string BackOrderByPartInformation(string Part, string Mfg)
		{
			string BOByPartInformation = "DB470102";
			BOByPartInformation += string.Empty.PadRight(1, ' ');
			BOByPartInformation += SequenceNumber.ToString().PadLeft(5, '0');
			BOByPartInformation += UserInfo.UserName.PadRight(5, ' ');
			BOByPartInformation += UserInfo.MainLocationCode.PadLeft(8, '0');
			BOByPartInformation += string.Empty.PadRight(9, ' ');
			BOByPartInformation += "LST";
			BOByPartInformation += string.Empty.PadRight(3, ' ');
			BOByPartInformation += string.Empty.PadRight(4, ' ');
			BOByPartInformation += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
			if (Part.Length <= 20)
				BOByPartInformation += Part.PadRight(20, ' ');
			else
				BOByPartInformation += Part.Substring(0, 20);
			BOByPartInformation += Mfg.PadRight(3, ' ');

			return BOByPartInformation;
		}

		/// <summary>
		/// Splits PSO, part and quantity triples into DB570102 records of at most 48 entries; each
		/// entry is 7 PSO, 20 part and 3 quantity characters.
		/// </summary>
		private string BackOrderCancelInformation(ArrayList BOParams)
		{
			int MaxRowCount = 48;
			// Integer division, so one or two leftover list elements beyond the last full triple
			// are not counted.
			int RecordCount = BOParams.Count/3;
			int NumberOfInputMessages = 1;

			//Determine How Many PO Body RECORS to SEND
			for (int i = RecordCount; i > MaxRowCount; i -= MaxRowCount)
			{
				NumberOfInputMessages += 1;
			}

			//Build Multiple Input Messages
			string InqMessage = string.Empty;
			string OutMessage = string.Empty;
			int iCount = 0;
			int iLine = 0;
			string PSO, PartNumber, Qty;

			for (int k = 1; k <= NumberOfInputMessages; k++)
			{
				InqMessage = string.Empty;
				InqMessage += "DB570102";
				InqMessage += string.Empty.PadRight(1, ' ');
				// The five-digit sequence number is written into the output ahead of each segment
				// as well as inside it; all segments use the same number.
				OutMessage += SequenceNumber.ToString().PadLeft(5, '0');
				InqMessage += SequenceNumber.ToString().PadLeft(5, '0');
				InqMessage += UserInfo.UserName.PadRight(5, ' ');
				InqMessage += UserInfo.MainLocationCode.PadLeft(8, '0');
				InqMessage += string.Empty.PadRight(9, ' ');
				if (k == NumberOfInputMessages)
					InqMessage += "LST";
				else if (k == 1)
					InqMessage += "MLT";
				else
					InqMessage += "CNT";
				if (k < NumberOfInputMessages)
					InqMessage += MaxRowCount.ToString().PadLeft(3, '0');
				else
				{
					int LastRowCount = RecordCount - (MaxRowCount * (NumberOfInputMessages - 1));
					InqMessage += LastRowCount.ToString().PadLeft(3, '0');
				}

				InqMessage += UserInfo.InterfaceLocationCode.PadLeft(8, '0');
				if (k == NumberOfInputMessages)
				{
					for (; iLine < BOParams.Count; iLine += 3)
					{
						PSO = (string)BOParams[iLine];
						PartNumber = (string)BOParams[iLine + 1];
						Qty = (string)BOParams[iLine + 2];
						if (PSO.Length > 7)
							PSO = PSO.Substring(0, 7);
						if (PartNumber.Length > 20)
							PartNumber = PartNumber.Substring(0, 20);
						// Quantities are cut to their first three characters, so "1234" becomes
						// "123", and are padded on the right with spaces, not zeros.
						if (Qty.Length > 3)
							Qty = Qty.Substring(0, 3);
						InqMessage += PSO.PadRight(7, ' ');
						InqMessage += PartNumber.PadRight(20, ' ');
						InqMessage += Qty.PadRight(3, ' ');

					}
				}
				else
				{
					iCount = 0;
					while (iCount < MaxRowCount)
					{
						PSO = (string)BOParams[iLine];
						PartNumber = (string)BOParams[iLine + 1];
						Qty = (string)BOParams[iLine + 2];

						if (PSO.Length > 7)
							PSO = PSO.Substring(0, 7);
						if (PartNumber.Length > 20)
							PartNumber = PartNumber.Substring(0, 20);
						if (Qty.Length > 3)
							Qty = Qty.Substring(0, 3);
						InqMessage += PSO.PadRight(7, ' ');
						InqMessage += PartNumber.PadRight(20, ' ');
						InqMessage += Qty.PadRight(3, ' ');
						iCount += 1;
						iLine += 3;
					}
				}
				OutMessage += InqMessage;
			}

			return OutMessage;
		}
#endregion


#region RESPONSE PARSING
		/// <summary>
		/// Returns the first segment-level error, otherwise one line per flagged PSO and part pair,
		/// or a success message after saving the user record when nothing is flagged.
		/// </summary>
		public string ParseBOCancelResponse(string IXRAREXReplyMsg)
		{
			string Response = string.Empty;
			string ErrorText = string.Empty;
            string PartNumber;
            string PSO;

            //Strip XML Crap Wrapper
            string ResponseMsg = this.SimpleTagParser(IXRAREXReplyMsg);

			// IndexOf returns -1 when the payload has no "DB", and Substring then throws, so the
			// reply must contain one.
			ResponseMsg = ResponseMsg.Substring(ResponseMsg.IndexOf("DB"));


			//Split Message into overall order components Header & Body
			string[] split = { ResponseMsg.Substring(0, 8) };
			// Splitting on the leading 8-character code removes it from every segment, so it is
			// added back to keep the error offsets counted from the code.
			string[] mesages = ResponseMsg.Split(split, StringSplitOptions.RemoveEmptyEntries);

			string Msg;
			foreach (string msg in mesages)
			{
				Msg = "DB570102" + msg;
				//Check for Errors
				ErrorText = this.ParseBOCancelForErrors(Msg);
				if (!string.IsNullOrEmpty(ErrorText))
				{
					return ErrorText;
				}

				// Per-pair result entries start at offset 54 and are 32 characters wide: a PSO
				// status character, the 7-character PSO, the 20-character part, three unread
				// characters and a part status character at +31.
				int Index = 54;
				//Process Records
				try
				{
					while (true)
					{
						// The loop has no end test; it stops when a Substring or index reads past
						// the segment end, and the empty catch below ends it there.
						PSO = Msg.Substring(Index + 1, 7).Trim();
						PartNumber = Msg.Substring(Index + 8, 20).Trim();
						if (Msg[Index] == 'E')
						{
							Response += string.Format("Error on PSO - {0} and Part - {1}: {2}", PSO, PartNumber, "This is not a valid IXRAREX PSO number");
							Response += Environment.NewLine;
						}
						else if (Msg[Index] == 'N')
						{
							Response += string.Format("Error on PSO - {0} and Part - {1}: {2}", PSO, PartNumber, "The PSO specified has no backordered parts");
							Response += Environment.NewLine;
						}
						else if (Msg[Index] == 'U')
						{
							Response += string.Format("Error on PSO - {0} and Part - {1}: {2}", PSO, PartNumber, "The PSO specified was not entered by this dealer");
							Response += Environment.NewLine;
						}
						// Part status is checked independently of PSO status, so one pair can add
						// two error lines.
						if (Msg[Index + 31] == 'E')
						{
							Response += string.Format("Error on PSO - {0} and Part - {1}: {2}", PSO, PartNumber, "This is not a valid IXRAREX part number");
							Response += Environment.NewLine;
						}
						else if (Msg[Index + 31] == 'M')
						{
							Response += string.Format("Error on PSO - {0} and Part - {1}: {2}", PSO, PartNumber, "This is not a valid MFR ID in the IXRAREX Scheme");
							Response += Environment.NewLine;
						}
						else if (Msg[Index + 31] == 'N')
						{
							Response += string.Format("Error on PSO - {0} and Part - {1}: {2}", PSO, PartNumber, "The part number specified is not backordered");
							Response += Environment.NewLine;
						}
						else if (Msg[Index + 31] == 'U')
						{
							Response += string.Format("Error on PSO - {0} and Part - {1}: {2}", PSO, PartNumber, "Part number not on this PSO");
							Response += Environment.NewLine;
						}

						Index += 32;
					}
				}
				catch
				{
					// This is done on purpose 
				}
			}

			// The user record is saved only when no pair was flagged; any flagged pair or segment
			// error returns without saving.
			if (string.IsNullOrEmpty(Response))
			{
			    if(!DEBUG)
					UserInfo.Save();
				return "All PSO / Part Number pairs were processed successfully!";
			}
			else
				return Response;
		}

		/// <summary>
		/// Returns the PSO number assigned to the order, or error text from the first failing
		/// segment or a formatted error screen.
		/// </summary>
		public string ParseOrderResponse(string IXRAREXReplyMsg)
		{
			string ReturnPSO = string.Empty;
			string Response = string.Empty;
			string ErrorText = string.Empty;
			Response = this.SimpleTagParser(IXRAREXReplyMsg);
			Response = Response.Substring(Response.IndexOf("DB"));
			Response = this.CleanUpParsedMessage(Response);

			// A reply beginning with DB560101 is a formatted error screen and is handled before
			// any splitting.
			if (Response.Substring(0, 8) == "DB560101")
			{
				//Response contains a Formatted Error Screen - exit;
				return this.ParseFormattedErrorScreen(Response);
			}

			//Split Message into overall order components Header & Body
			string[] split = { Response.Substring(0, 5) };
			// Splits on the first five characters, so the header segment starts with "102" and
			// body segments with the rest of their codes.
			string[] mesages = Response.Split(split, StringSplitOptions.RemoveEmptyEntries);


			string Msg = string.Empty;
			foreach (string msg in mesages)
			{
				if (msg.Substring(0, 3) == "102")
				{
					// The "DB030" prefix restores five characters so the header offsets line up;
					// the PSO is then read from offsets 45 to 51 of the whole cleaned reply, which
					// is the header segment.
					Msg = "DB030" + msg;
					//Check for Errors
					ErrorText = this.ParseOrderHeaderForErrors(Msg);
					if (!string.IsNullOrEmpty(ErrorText))
					{
						return ErrorText;
					}
					//Process Header
					ReturnPSO = Response.Substring(45, 7).Trim();
				}
				else
				{
					// Body segments go through ParseOrderBodyForErrors, which returns empty for
					// any input.
					Msg = "DB030" + msg;
					//Check for Errors
					ErrorText = this.ParseOrderBodyForErrors(Msg);
					if (!string.IsNullOrEmpty(ErrorText))
					{
						return ErrorText;
					}
				}
			}

			// The user record is saved only after every segment passed its check.
			if(!DEBUG)
				UserInfo.Save();

			return ReturnPSO;
		}

		/// <summary>
		/// Follows ParseOrderResponse, but body segments set per-part error text and flags on
		/// orderReturn, and PartsHaveErrors is set when any item's description is not "OK".
		/// </summary>
		public string ParseReturnOrderResponse(string IXRAREXReplyMsg, IXRAREXPartsReturn orderReturn)
		{
			string ReturnPSO = string.Empty;
			string Response = string.Empty;
			string ErrorText = string.Empty;
			Response = this.SimpleTagParser(IXRAREXReplyMsg);
			Response = Response.Substring(Response.IndexOf("DB"));
			Response = this.CleanUpParsedMessage(Response);

			if (Response.Substring(0, 8) == "DB560101")
			{
				//Response contains a Formatted Error Screen - exit;
				return this.ParseFormattedErrorScreen(Response);
			}

			//Split Message into overall order components Header & Body
			string[] split = { Response.Substring(0, 5) };
			string[] mesages = Response.Split(split, StringSplitOptions.RemoveEmptyEntries);


			string Msg = string.Empty;
			foreach (string msg in mesages)
			{
				if (msg.Substring(0, 3) == "102")
				{
					Msg = "DB030" + msg;
					//Check for Errors
					ErrorText = this.ParseReturnOrderHeaderForErrors(Msg);
					if (!string.IsNullOrEmpty(ErrorText))
					{
						return ErrorText;
					}
					//Process Header
					ReturnPSO = Response.Substring(45, 7).Trim();
				}
				else
				{
					// The restored prefix is always "DB030"; the return checks read only offsets
					// past it, so its content does not matter, only its length.
					Msg = "DB030" + msg;
					//Check for Errors
					ErrorText = this.ParseReturnOrderBodyForErrors(Msg, orderReturn);
					if (!string.IsNullOrEmpty(ErrorText))
					{
						return ErrorText;
					}

					foreach (IXRAREXReturnItem Item in orderReturn.Items)
					{
						if (Item.ErrorDescription != "OK")
						{
							orderReturn.PartsHaveErrors = true;
							break;
						}
					}
				}
			}

			if(!DEBUG)
			{
				// The postfix ++ stores the current SequenceNumber in the user record and only
				// then increments the field.
				UserInfo.SequenceNumber = SequenceNumber++;
				UserInfo.Save();
			}

			return ReturnPSO;
		}

		/// <summary>
		/// Reads a parameter reply with fixed sections: two 3-character default depot codes at 73
		/// and 76, 30 depot entries from 79, 30 shipping entries, then up to 15 order entry IDs.
		/// </summary>
		public InterfaceCodes ParseOrderParameterResponse(string IXRAREXReplyMsg)
		{
			InterfaceCodes Codes = InterfaceCodes.NewInterfaceCodes();
			InterfaceCode Code = null;
			string Response = string.Empty;
			string ParameterID;
			Response = this.SimpleTagParser(IXRAREXReplyMsg);
			Response = Response.Substring(Response.IndexOf("DB"));
			string drop1Config = Response.Substring(73, 3).Trim();
			string drop2Config = Response.Substring(76, 3).Trim();
			int Index = 79;
			string CodeValue = string.Empty;

			//Process Drop1
			for (int i = 0; i < 30; i++)
			{
				// Each depot entry is 18 characters: 3-character code, 12-character description,
				// 3-character second description; a blank code skips the other 15 so the next
				// entry stays aligned.
				CodeValue = Response.Substring(Index, 3).Trim();
				Index += 3;
				if (string.IsNullOrEmpty(CodeValue))
				{
					Index += 15;
					continue;
				}

				Code = Codes.AddNew();
				Code.CodeType = "DEPOT";
				Code.OrgID = LocID;
				Code.InterfaceName = "CCNWeb";
				Code.Code = CodeValue;
				Code.Description1 = Response.Substring(Index, 12).Trim();
				Index += 12;
				Code.Description2 = Response.Substring(Index, 3).Trim();
				Index += 3;

				// A depot matching the first default gets Boolean1 and one matching the second
				// gets Boolean2; a depot matching both gets both.
				if (CodeValue == drop1Config)
					Code.Boolean1 = true;
				if (CodeValue == drop2Config)
					Code.Boolean2 = true;
			}

			//Process Drop2
			for (int i = 0; i < 30; i++)
			{
				// Shipping entries are 29 characters, a 4-character code and a 25-character
				// description; after 79 + 30*18 they start at 619 and end at 1489.
				CodeValue = Response.Substring(Index, 4).Trim();
				Index += 4;
				if (string.IsNullOrEmpty(CodeValue))
				{
					Index += 25;
					continue;
				}

				Code = Codes.AddNew();
				Code.CodeType = "SHIP";
				Code.OrgID = LocID;
				Code.InterfaceName = "CCNWeb";
				Code.Code = CodeValue;
				Code.Description1 = Response.Substring(Index, 25).Trim();
				Index += 25;
			}

			//Process Order Entry IDs
			for (int i = 0; i < 15; i++)
			{		
				// Order entry IDs are 28 characters each: 2-character code, 25-character
				// description, 1-character flag; a reply ending before an entry ends the loop.
				try
				{
					CodeValue = Response.Substring(Index, 2).Trim();
					Index += 2;
				}
				catch
				{
					break;
				}

				if (string.IsNullOrEmpty(CodeValue))
				{
					Index += 26;
					continue;
				}

				Code = Codes.AddNew();
				Code.CodeType = "ORDER";
				Code.OrgID = LocID;
				Code.InterfaceName = "CCNWeb";
				Code.Code = CodeValue;
				Code.Description1 = Response.Substring(Index, 25).Trim();
				Index += 25;
				ParameterID = Response.Substring(Index, 1).Trim();
				Index += 1;

				// Flag "E" sets Boolean1 and "S" sets Boolean2; any other flag leaves both false.
				if (ParameterID == "E")
					Code.Boolean1 = true;
				else if (ParameterID == "S")
					Code.Boolean2 = true;
			}

			if (!DEBUG)
				UserInfo.Save();

			return Codes;
		}

		/// <summary>
		/// Parses the same three sections from the first reply, then RETURN codes from the second,
		/// and returns null on a help-desk reply or any exception so callers can treat null as
		/// failure.
		/// </summary>
		public InterfaceCodes ParseOrderParameterResponse(string IXRAREXReplyMsg, string IXRAREXReplyMsg2)
		{
			try
			{
				InterfaceCodes Codes = InterfaceCodes.NewInterfaceCodes();
				InterfaceCode Code = null;
				string Response = string.Empty;
				string ParameterID;
				Response = this.SimpleTagParser(IXRAREXReplyMsg);
				Response = Response.Substring(Response.IndexOf("DB"));
				// A reply with this text carries no parameter layout, so null is returned before
				// any offsets are read.
				if (Response.Contains("CONTACT HELP DESK"))
					return null;
				string drop1Config = Response.Substring(73, 3).Trim();
				string drop2Config = Response.Substring(76, 3).Trim();
				int Index = 79;
				string CodeValue = string.Empty;

				//Process Drop1
				for (int i = 0; i < 30; i++)
				{
					CodeValue = Response.Substring(Index, 3).Trim();
					Index += 3;
					if (string.IsNullOrEmpty(CodeValue))
					{
						Index += 15;
						continue;
					}

					Code = Codes.AddNew();
					Code.CodeType = "DEPOT";
					Code.OrgID = LocID;
					Code.InterfaceName = "CCNWeb";
					Code.Code = CodeValue;
					Code.Description1 = Response.Substring(Index, 12).Trim();
					Index += 12;
					Code.Description2 = Response.Substring(Index, 3).Trim();
					Index += 3;

					if (CodeValue == drop1Config)
						Code.Boolean1 = true;
					if (CodeValue == drop2Config)
						Code.Boolean2 = true;
				}

				//Process Drop2
				for (int i = 0; i < 30; i++)
				{
					CodeValue = Response.Substring(Index, 4).Trim();
					Index += 4;
					if (string.IsNullOrEmpty(CodeValue))
					{
						Index += 25;
						continue;
					}

					Code = Codes.AddNew();
					Code.CodeType = "SHIP";
					Code.OrgID = LocID;
					Code.InterfaceName = "CCNWeb";
					Code.Code = CodeValue;
					Code.Description1 = Response.Substring(Index, 25).Trim();
					Index += 25;
				}

				//Process Order Entry IDs
				for (int i = 0; i < 15; i++)
				{
					try
					{
						CodeValue = Response.Substring(Index, 2).Trim();
						Index += 2;
					}
					catch
					{
						break;
					}

					if (string.IsNullOrEmpty(CodeValue))
					{
						Index += 26;
						continue;
					}

					Code = Codes.AddNew();
					Code.CodeType = "ORDER";
					Code.OrgID = LocID;
					Code.InterfaceName = "CCNWeb";
					Code.Code = CodeValue;
					Code.Description1 = Response.Substring(Index, 25).Trim();
					Index += 25;
					ParameterID = Response.Substring(Index, 1).Trim();
					Index += 1;

					if (ParameterID == "E")
						Code.Boolean1 = true;
					else if (ParameterID == "S")
						Code.Boolean2 = true;
				}

				//Process Return IDs
				Response = this.SimpleTagParser(IXRAREXReplyMsg2);
				Response = Response.Substring(Response.IndexOf("DB"));
				// 1489 is where the order entry IDs begin in the first reply (79 + 30*18 + 30*29),
				// so the second reply is read as having the same layout up to that point.
				Index = 1489;
				CodeValue = string.Empty;
				for (int i = 0; i < 15; i++)
				{
					try
					{
						CodeValue = Response.Substring(Index, 2).Trim();
						Index += 2;
					}
					catch
					{
						break;
					}

					if (string.IsNullOrEmpty(CodeValue))
					{
						Index += 26;
						continue;
					}

					Code = Codes.AddNew();
					Code.CodeType = "RETURN";
					Code.OrgID = LocID;
					Code.InterfaceName = "CCNWeb";
					Code.Code = CodeValue;
					Code.Description1 = Response.Substring(Index, 25).Trim();
					Index += 25;
					// The flag character is read only to move Index; RETURN codes get no Boolean
					// values.
					ParameterID = Response.Substring(Index, 1).Trim();
					Index += 1;
				}

				if (!DEBUG)
					UserInfo.Save();

				return Codes;
			}
			catch
			{
				// Any parsing failure discards the partly filled list, and the user record is not
				// saved.
				return null;
			}
		}

		/// <summary>
		/// Returns a list whose elements are the display text of each reply segment, or a single
		/// error entry, or the raw payload when no "DB" is present.
		/// </summary>
		public ArrayList ParseFormattedScreenResponse(string IXRAREXReplyMsg)
		{
			ArrayList Response = new ArrayList();
			string ResponseStr = string.Empty;
			string ErrorText = string.Empty;

			//Strip XML Crap Wrapper
			string ResponseMsg = this.SimpleTagParser(IXRAREXReplyMsg);

			// Both conditions are evaluated; either text returns a two-element list with the
			// marker "*CCN Web Error*" and the raw payload.
			if (ResponseMsg.Contains("IMS Connector") | ResponseMsg.Contains("CONTACT HELP DESK"))
			{
				Response.Clear();
				Response.Add("*CCN Web Error*");
				Response.Add(ResponseMsg);
				return Response;
			}

			int ResponsePos = ResponseMsg.IndexOf("DB");
			if (ResponsePos != -1)
			{
				ResponseMsg = ResponseMsg.Substring(ResponseMsg.IndexOf("DB"));

				//Split Message into overall order components Header & Body
				string[] split = { ResponseMsg.Substring(0, 8) };
				// Splitting on the 8-character code removes it from each segment, so the offsets
				// used below are counted from the character after it.
				string[] mesages = ResponseMsg.Split(split, StringSplitOptions.RemoveEmptyEntries);

				int ChopPos = 0;
				string TransCode = split[0];
				// Every listed code and the default skip 117 characters before the displayed text;
				// only DB820102 skips 48.
				switch (TransCode)
				{
					case "DB450102":
					case "DB410102":
						ChopPos = 117;
						break;
					case "DB700102":
						ChopPos = 117;
						break;
					case "DB820102":
						ChopPos = 48;
						break;
					default:
						ChopPos = 117;
						break;
				}
				
				foreach (string msg in mesages)
				{
					//Check for Errors
					ErrorText = this.ParseForErrors(msg, split[0]);
					if (!string.IsNullOrEmpty(ErrorText))
					{
						Response.Clear();
						Response.Add(ErrorText);
						return Response;
					}

					ResponseStr = this.CleanUpParsedMessage(msg);
					// A segment shorter than ChopPos makes Substring throw.
					Response.Add(ResponseStr.Substring(ChopPos));
				}

				if(!DEBUG)
					UserInfo.Save();

				return Response;
			}

			// Without a "DB" marker the extracted payload is returned as the only element and the
			// user record is not saved.
			Response.Clear();
			Response.Add(ResponseMsg);
			return Response;
		}
#endregion


#region HELPER FUNCTIONS

		private string ParseForErrors(string Msg, string TransCode)
		{
			//Overall Errors <- All Trans Codes
			//  Pos 23 - 28 <- Should be blank if an error.
			//  Pos 49 - End <- Contains message
			string ErrorCode = Msg.Substring(22, 6).Trim();
			// A blank six-character field at offset 22 means the segment has no error and returns
			// an empty string.
			if (string.IsNullOrEmpty(ErrorCode))
				return string.Empty;

			string ErrorMessage = "No Error Message Received";

			// Each known code's message slice ends at offset 117, matching the chop position used
			// for display; other codes report "No Error Message Received".
			switch (TransCode)
			{
				case "DB450102":
					ErrorMessage = Msg.Substring(49, 68).Trim();
					break;
				case "DB410102":
					ErrorMessage = Msg.Substring(75, 42).Trim();
					break;
				case "DB700102":
					ErrorMessage = Msg.Substring(56, 61).Trim();
					break;
                case "DB490102":
                case "DB590102":
			        ErrorMessage = Msg.Substring(51, 66).Trim();
			        break;
			}
			return "*CCN Web Error* - " + ErrorMessage;
		}

		/// <summary>
		/// Reports every table label whose offset in the header holds a non-space character,
		/// returning empty when none is flagged.
		/// </summary>
		private string ParseOrderHeaderForErrors(string Msg)
		{
			string ErrorMsg = "*CCN Web Error*";
			int Index;
			// Length of the two-dimensional table is its cell count, 38, so after the last of its
			// 19 rows the lookup throws and the catch ends the loop; a message shorter than an
			// offset also ends the scan there.
			for (int i = 0; i < OrderHeaderErrorBytes.Length; i++)
			{
				try
				{
					Index = Int32.Parse(OrderHeaderErrorBytes[i, 0]);
					if (Msg[Index] != ' ')
					{
						ErrorMsg += Environment.NewLine + OrderHeaderErrorBytes[i, 1];
					}
				}
				catch
				{
					// This is done on purpose 
					break;
				}
			}
			if (ErrorMsg == "*CCN Web Error*")
				return string.Empty;
			return ErrorMsg;
		}

		/// <summary>
		/// Returns empty for every body segment, so ParseOrderResponse never stops on body content.
		/// </summary>
		private string ParseOrderBodyForErrors(string Msg)
		{
			return string.Empty;
		}

		/// <summary>
		/// Same check as the order header: any non-space character at a listed offset adds that
		/// label.
		/// </summary>
		private string ParseReturnOrderHeaderForErrors(string Msg)
		{
			string ErrorMsg = "*CCN Web Error*";
			int Index;
			for (int i = 0; i < OrderHeaderErrorBytes.Length; i++)
			{
				try
				{
					Index = Int32.Parse(OrderHeaderErrorBytes[i, 0]);
					if (Msg[Index] != ' ')
					{
						ErrorMsg += Environment.NewLine + OrderHeaderErrorBytes[i, 1];
					}
				}
				catch
				{
					// This is done on purpose 
					break;
				}
			}
			if (ErrorMsg == "*CCN Web Error*")
				return string.Empty;
			return ErrorMsg;
		}

		/// <summary>
		/// Walks up to 48 item entries from offset 75, each a 20-character part, three skipped
		/// characters and one status character, and records the result on orderReturn.
		/// </summary>
		private string ParseReturnOrderBodyForErrors(string Msg, IXRAREXPartsReturn orderReturn)
		{
			string ErrorMsg = "*CCN Web Error*";

			string part = string.Empty;
			int index = 75;
			for (int i = 0; i < 48; i++ )
			{
				try
				{
					part = Msg.Substring(index, 20);
				}
				catch
				{
					break;
				}
				index += 20;
				index += 3;

				try
				{
					// "N", "Q" and "E" set error text and flag the part; a space marks it "OK";
					// any other character leaves the item unchanged.
					switch (Msg[index])
					{
						case 'N':
							orderReturn.SetErrorText(part, "INVALID PART");
							orderReturn.SetErrorFlag(part, true);
							break;
						case 'Q':
							orderReturn.SetErrorText(part, "MINIMUM VALUE ERROR");
							orderReturn.SetErrorFlag(part, true);
							break;
						case 'E':
							orderReturn.SetErrorText(part, "ERROR");
							orderReturn.SetErrorFlag(part, true);
							break;
						case ' ':
							orderReturn.SetErrorText(part, "OK");
							orderReturn.SetErrorFlag(part, false);
							break;
					}

					index += 1;
				}
				catch
				{
					break;
				}
			}
			if (ErrorMsg == "*CCN Web Error*")
				return string.Empty;
			return ErrorMsg;
		}

		/// <summary>
		/// Checks the first six table offsets for an "E", then the dealer status at offset 53; an
		/// empty result means the segment can be processed.
		/// </summary>
		private string ParseBOCancelForErrors(string Msg)
		{
			string ErrorMsg = "*CCN Web Error*";
			int Index;
			for (int i = 0; i <= 5; i++)
			{
				try
				{
					Index = Int32.Parse(OrderHeaderErrorBytes[i, 0]);
					if (Msg[Index] == 'E')
					{
						ErrorMsg += Environment.NewLine + OrderHeaderErrorBytes[i, 1];
					}
				}
				catch
				{
					// This is done on purpose 
					break;
				}
			}
			if (ErrorMsg != "*CCN Web Error*")
				return ErrorMsg;

			// Reached only when none of the six fields was flagged; "E" and "U" at offset 53 name
			// dealer and authorisation problems.
			if (Msg[53] == 'E')
				ErrorMsg += Environment.NewLine + "This is not a valid IXRAREX dealer number";
			else if (Msg[53] == 'U')
				ErrorMsg += Environment.NewLine + "This user is not authorized to obtain the file";

			if (ErrorMsg == "*CCN Web Error*")
				return string.Empty;
			return ErrorMsg;
		}

		/// <summary>
		/// Reads 80-character slices from offset 20 up to 3840, so the cleaned message must be at
		/// least 3840 characters long, and callers always receive the fixed marker "*CCN Web
		/// Error*".
		/// </summary>
		private string ParseFormattedErrorScreen(string Msg)
		{
			string Error = string.Empty;
			Msg = this.CleanUpParsedMessage(Msg);

			for (int i = 20; i < 3840; i += 80)
			{
				Error += Msg.Substring(i, 80); 
			}

			return "*CCN Web Error*";
		}


		// Parsing Functions
		private string SimpleTagParser(string strSource)
		{
			string ret = string.Empty;
			const string start = "<responseString xsi:type=\"xsd:string\">";
			const string end = "</responseString>";

			// Returns the text between the responseString start tag and the next closing tag, or
			// an empty string when either tag is missing; only the first occurrence is used.
			int Pos1 = strSource.IndexOf(start);
			if (Pos1 != -1)
			{
				strSource = strSource.Substring(Pos1 + start.Length);
				int Pos2 = strSource.IndexOf(end);
				if (Pos2 != -1)
				{
					ret = strSource.Substring(0, Pos2);
				}
				else
				{
					ret = string.Empty;
				}
			}

			return ret;
		}

		/// <summary>
		/// Turns the five predefined XML entities back into their characters so fixed offsets count
		/// one character per symbol.
		/// </summary>
		private string CleanUpParsedMessage(string uglyMsg)
		{
			uglyMsg = uglyMsg.Replace("&amp;", "&");
			uglyMsg = uglyMsg.Replace("&lt;", "<");
			uglyMsg = uglyMsg.Replace("&gt;", ">");
			uglyMsg = uglyMsg.Replace("&quot;", "\"");
			uglyMsg = uglyMsg.Replace("&apos;", "'");

			return uglyMsg;
		}
		#endregion
	}
}
