/*
 * Holds one purchase order as a CSLA child business object: header fields, a collection of order
 * lines, and validation rules over both. Status, amount and open amount are computed from the
 * lines on every read. Insert and Update copy those computed values into stored fields before
 * saving. Loading starts from a SafeDataReader row through GetPurchaseOrder; when loadchildren is
 * true, the next result set supplies the lines. Saving runs through Insert or Update inside the
 * caller's SqlTransaction, calling the AddPurchaseOrder or UpdatePurchaseOrder stored procedure
 * and then saving the lines with this object as their parent. A timestamp check stamp comes back
 * from each save and is sent again on the next update.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web.Services;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using VB = Microsoft.VisualBasic;

namespace TELLATIA.WinNetStar.Business
{
		/// <summary>
		/// Serializable as CSLA business objects require; the parent creates it through the
		/// internal factories, loads it from a data reader, and saves it through Insert or Update
		/// with the parent's transaction.
		/// </summary>
		[Serializable()]
    public class PurchaseOrder : BusinessBase<PurchaseOrder>
    {
			#region Business  Code

        /// <summary>
        /// A new Guid is made for every instance; it is neither read in FetchObject nor sent in
        /// either parameter list, so a fetched order gets a different value each time it is loaded.
        /// </summary>
        private System.Guid _gSurrogateKey = System.Guid.NewGuid();
			/// <summary>
			/// The setter assigns directly without PropertyHasChanged, so changing this key never
			/// marks the object dirty or reruns rules.
			/// </summary>
			public Guid gSurrogateKey
			{
				get
				{	
					return _gSurrogateKey;
				}
				set
				{	
					_gSurrogateKey = value;
				}
			
			}
		
			private int _id;
			private string _pOStatus = string.Empty;
			private int _documentID;
			/// <summary>
			/// Stored copy of the line total, refreshed from POAmount by privPOAmount just before
			/// Insert or Update build their parameters.
			/// </summary>
			private decimal _pOAmount;
			private string _currencyID = string.Empty;
			/// <summary>
			/// A rate of exactly 0.0 is sent to the database as NULL by both parameter builders.
			/// </summary>
			private double _currencyExchangeRate;
			private string _pOSupplierName = string.Empty;
			private int _pOSupplierId;
			private string _pOSupplierAddress1 = string.Empty;
			private string _pOSupplierAddress2 = string.Empty;
			private string _pOSupplierCity = string.Empty;
			private string _pOSupplierState = string.Empty;
			private string _pOSupplierPostalCode = string.Empty;
			/// <summary>
			/// Defaults to a non-empty value so a new order already passes the StringRequired rule
			/// on POShipToType.
			/// </summary>
			private string _pOShipToType = "Location";
			private int _pOShipToId;
			private string _pOShipToName = string.Empty;
			private string _pOShipToAddress1 = string.Empty;
			private string _pOShipToAddress2 = string.Empty;
			private string _pOShipToCity = string.Empty;
			private string _pOShipToState = string.Empty;
			private string _pOShipToPostalCode = string.Empty;
			private string _pOShipToAttention = string.Empty;
			private string _pOShippingMethodType = string.Empty;
			/// <summary>
			/// A new order's expected delivery date starts as the day it was created.
			/// </summary>
			private SmartDate _pOExpectedDeliveryDate = new SmartDate(DateTime.Today);
			private string _pOSupplierMessage = string.Empty;
			private string _pOMemo = string.Empty;
			/// <summary>
			/// Captured from the current CSLA principal when the object is constructed; FetchObject
			/// overwrites it for loaded orders, and neither Insert nor Update resets it.
			/// </summary>
			private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			/// <summary>
			/// Set to the construction time; the saves send whatever this holds, so it changes only
			/// through FetchObject or LastModifiedDateString.
			/// </summary>
			private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
			private SmartDate _pOApprovalDate = new SmartDate();
			private bool _pOApproved;
			private string _pOApprovedBy = string.Empty;
			/// <summary>
			/// Stored copy of the open amount, refreshed from POOpenAmount by privPOOpenAmount
			/// before each save.
			/// </summary>
			private decimal _pOOpenAmount;
			/// <summary>
			/// The false argument sets emptyIsMin to false, so while empty this date is treated as
			/// the largest date rather than the smallest; TransmitDate below starts the same way.
			/// </summary>
			private SmartDate _exportDate = new SmartDate(false);
			private SmartDate _transmitDate = new SmartDate(false);
			private string _supplierPONumber = string.Empty;
			private string _pOSupplierPhone = string.Empty;
			private string _pOSupplierFax = string.Empty;
			private bool _ssoGenerated;
			private bool _promoOrder;
			private string _supplierAdditionalData = string.Empty;


			/// <summary>
			/// The prefix "xxx" is both the initial value and the fallback when the reader has no
			/// POPrefix column; because it is non-empty, PONumberWithSuffix uses the dashed form
			/// whenever a suffix exists.
			/// </summary>
			private string _poPrefix = "xxx";
			private string _poSuffix = "";

			/// <summary>
			/// Read-only; its only source is FetchObject, and neither save sends it.
			/// </summary>
			public string POPrefix
			{
				get { return _poPrefix; }
			}

			public string POSuffix
			{
				get { return _poSuffix; }
				set 
				{ 
					// Unlike the other string setters, a null suffix becomes "0", not empty, and
					// trimming then runs; a null assignment therefore yields a non-empty suffix
					// and switches PONumberWithSuffix to its dashed form.
					if(value == null) { value = "0"; }
					value = value.Trim();
					if(!_poSuffix.Equals(value))
					{
						_poSuffix = value;
						PropertyHasChanged("POSuffix");
					}
				}
			}

			/// <summary>
			/// These four values come only from FetchObject; they have no setters and are not sent
			/// by either save.
			/// </summary>
			private bool _ExcludeCustomerOnPO;
			private bool _ExcludeOEMonPO;
			private DateTime _DocumentDate;
			private int _DocumentReferenceID;
			
			public bool ExcludeCustomerOnPO
			{
				get { return _ExcludeCustomerOnPO; }
			}

			public bool ExcludeOEMonPO
			{
				get { return _ExcludeOEMonPO; }
			}

			public DateTime DocumentDate
			{
				get { return _DocumentDate; }
			}

			public int DocumentReferenceID
			{
				get { return _DocumentReferenceID; }
			}

			/// <summary>
			/// Builds Prefix-ReferenceID-Suffix and cuts it to 13 characters, or falls back to the
			/// bare reference ID when either part is empty. Example: prefix "ABC", reference 12345
			/// and suffix "1" give "ABC-12345-1" (11 characters). Prefix "xxx", reference 1234567
			/// and suffix "01" give "xxx-1234567-01" (14 characters), which is cut to
			/// "xxx-1234567-0". An empty suffix gives just "12345".
			/// </summary>
			public string PONumberWithSuffix
			{
				get 
				{
					if(POSuffix != null && POSuffix != "" && POPrefix != null && POPrefix != "" )
					{
						string poNum = POPrefix + "-" + this.DocumentReferenceID.ToString() + "-" + POSuffix;
						if(poNum.Length > 13)
						{
							return poNum.Substring(0,13);
						}
						else
						{
							return poNum;
						}
					}
					else
					{
						return this.DocumentReferenceID.ToString();
					}
				}
			}	


		
			/// <summary>
			/// NotUndoable keeps CSLA undo from rolling the stamp back to an older value; eight
			/// bytes is the size of a SQL Server timestamp.
			/// </summary>
			[NotUndoable()]
			private byte[] _checkStamp = new byte[8];
		
			// Child Collections
			private PurchaseOrderLines _purchaseOrderLines = PurchaseOrderLines.NewPurchaseOrderLines();

			/// <summary>
			/// Created for each order and exposed through POLStatusList; nothing in this class
			/// fills it.
			/// </summary>
			private POLStatusList _polstatuslist = new POLStatusList();
		
			#region variables for POReceipt interface usage
			
			/// <summary>
			/// The interface fields below use plain setters: no null guard, no PropertyHasChanged
			/// and no rules. They don't affect IsDirty, and neither FetchObject nor the save
			/// parameter lists touch them.
			/// </summary>
			private string _salesProgramName = string.Empty;
			private string _orderClass = string.Empty;
			private string _pdc = string.Empty;
			private string _specialInstructions = string.Empty;
			private string _carrier = string.Empty;
			private string _boCarrier = string.Empty;
			private string _customerName = string.Empty;
			private string _customerAddress1 = string.Empty;
			private string _customerAddress2 = string.Empty;
			private string _customerCity = string.Empty;
			private string _customerState = string.Empty;
			private string _customerPostalcode = string.Empty;
			private string _customerContactname = string.Empty;
			private string _customerContactphone = string.Empty;
			private string _customerContactemail = string.Empty;
			private string _dealerContactname = string.Empty;
			private string _dealerContactphone = string.Empty;
			private string _machineSerialnumber = string.Empty;
			private string _machineModelnumber = string.Empty;

			private int _discTermsInd;

			#endregion

			#region Public Business Properties

			/// <summary>
			/// Marks ID as the primary key and an identity column for components that read
			/// DataObjectField metadata.
			/// </summary>
			[DataObjectField(true, true)]
			public int ID
			{
					get {return _id;} 
			}
			/// <summary>
			/// Always false; the order gives no read-only state of its own.
			/// </summary>
			public bool ReadOnly
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Puts each broken-rule description for this header on its own line, then appends each
			/// line's own BrokenRules text unchanged. An order and lines with no broken rules give
			/// an empty string.
			/// </summary>
			public string BrokenRules
			{
				get
				{
					System.Text.StringBuilder rules = new System.Text.StringBuilder();

					foreach(Csla.Validation.BrokenRule rule in BrokenRulesCollection)
						rules.Append((rule.Description + Environment.NewLine));

					foreach(PurchaseOrderLine child in _purchaseOrderLines)
						rules.Append(child.BrokenRules);

					return rules.ToString();
				}
			}

			/// <summary>
			/// For inserts, AddInsertParameters overwrites this with the parent's DocumentID
			/// whenever a parent is passed.
			/// </summary>
			public Int32 DocumentID
				{
					get {return _documentID;} 
					set
					{
						if(!_documentID.Equals(value))
						{
							_documentID = value;
							PropertyHasChanged("DocumentID");
						}

					} 
				}
			/// <summary>
			/// Derived from line statuses on every read. No lines gives "Open"; all lines "Open"
			/// gives "Open"; all lines in any of the three closed states gives "Closed"; anything
			/// else gives "Partial". Examples: Open, Closed(User), Partial gives Partial;
			/// Closed(Received), Closed(Supplier) gives Closed. A line with a status outside these
			/// cases counts toward neither total, so one Open line plus one such line gives
			/// Partial. The rules registered for POStatus check this computed value.
			/// </summary>
			public string POStatus
				{
					get
					{
						int openLines = 0;
						int closedLines = 0;
						int partialLines = 0;

						// first check to see if there is anything to be done
						if(_purchaseOrderLines.Count == 0)
						{
							return "Open";
						}

						foreach(PurchaseOrderLine line in _purchaseOrderLines)
						{
							switch(line.POLStatus)
							{
								case "Open":
									openLines++;
									break;
								case "Closed(Received)":
								case "Closed(User)":
								case "Closed(Supplier)":
									closedLines++;
									break;
								case "Partial":
									partialLines++;
									break;
							}
						}

						if(openLines == _purchaseOrderLines.Count)
						{
							return "Open";
						}
						else if(closedLines == _purchaseOrderLines.Count)
						{	
							return "Closed";
						}
						else
						{
							return "Partial";
						}
					} 
				}

			/// <summary>
			/// Write-only bridge from the computed status to the stored field. PropertyHasChanged
			/// fires only on a real change and makes base.IsDirty true, which is what lets Update
			/// send a header update when only line statuses moved.
			/// </summary>
			private string privPOStatus
			{
				set
				{
					if(!_pOStatus.Equals(value))
					{
						_pOStatus = value;
						PropertyHasChanged("POStatus");
					}
				}
			}

			/// <summary>
			/// Sums POLTotal over all lines on every read, so an order with no lines reads 0.
			/// </summary>
			public decimal POAmount
			{
				get
				{
					decimal lineTotals = 0;
					//loop through each of lines adding the total
					foreach(PurchaseOrderLine line in _purchaseOrderLines)
					{
						lineTotals += line.POLTotal;
					}
						
					return lineTotals;
				}
			}

			/// <summary>
			/// Same role as privPOStatus, but for the amount: it copies the computed total into the
			/// stored field and marks the header dirty only when the total differs.
			/// </summary>
			private decimal privPOAmount
			{
				set
				{
					if(!_pOAmount.Equals(value))
					{
						_pOAmount = value;
						PropertyHasChanged("POAmount");
					}
				}
			}

			/// <summary>
			/// Sets every line to "Closed(User)"; afterwards POStatus returns "Closed", provided
			/// the line keeps that status.
			/// </summary>
			private void CloseAllPurchaseOrderLines()
			{
				foreach(PurchaseOrderLine po in _purchaseOrderLines)
				{
					po.POLStatus = "Closed(User)";
				}
			}

			/// <summary>
			/// Adds (ordered minus received) times discounted unit cost for each line. Example: 10
			/// ordered, 4 received at 2.50 gives 15.00. A line with more received than ordered
			/// contributes a negative amount.
			/// </summary>
			public decimal POOpenAmount
			{
				get
				{
					decimal lineTotal = 0;
					foreach(PurchaseOrderLine pol in _purchaseOrderLines)
					{
						lineTotal += (pol.POLQuantity - pol.POLQuantityReceived) * pol.DiscountedUnitCost;
					}

					return lineTotal;
				}
			}
			
			/// <summary>
			/// Copies the computed open amount into the stored field before a save, marking the
			/// header dirty only on change.
			/// </summary>
			private decimal privPOOpenAmount
			{
				set
				{
					if(!_pOOpenAmount.Equals(value))
					{
						_pOOpenAmount = value;
						PropertyHasChanged("POOpenAmount");
					}
				}
			}

			/// <summary>
			/// Null becomes empty; an empty currency is saved as NULL, and rules cap the value at
			/// three characters.
			/// </summary>
			public string CurrencyID
				{
					get {return _currencyID;} 
					set
					{
					if (value == null) { value = string.Empty; }
						if(!_currencyID.Equals(value))
						{
							_currencyID = value;
							PropertyHasChanged("CurrencyID");
						}
					} 
				}
			public double CurrencyExchangeRate
				{
					get {return _currencyExchangeRate;} 
					set
					{
						if(!_currencyExchangeRate.Equals(value))
						{
							_currencyExchangeRate = value;
							PropertyHasChanged("CurrencyExchangeRate");
						}

					} 
				}
			
			/// <summary>
			/// A rule requires at least 1, so a new order with the default 0 is invalid until a
			/// supplier is set.
			/// </summary>
			public int POSupplierID
			{
				get {return _pOSupplierId;} 
				set
				{
					if(!_pOSupplierId.Equals(value))
					{
						_pOSupplierId = value;
						PropertyHasChanged("POSupplierID");
					}
				} 
			}

			
			/// <summary>
			/// Required and limited to 40 characters by AddCommonRules; if empty, it would be sent
			/// as NULL.
			/// </summary>
			public string POSupplierName
				{
					get {return _pOSupplierName;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOSupplierName.Equals(value))
						{
							_pOSupplierName = value;
							PropertyHasChanged("POSupplierName");
						}
					} 
				}
			/// <summary>
			/// The string setters below follow one pattern: null becomes empty, and only a real
			/// change calls PropertyHasChanged. That call marks the object dirty and reruns the
			/// rules for that property name.
			/// </summary>
			public string POSupplierAddress1
				{
					get {return _pOSupplierAddress1;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOSupplierAddress1.Equals(value))
						{
							_pOSupplierAddress1 = value;
							PropertyHasChanged("POSupplierAddress1");
						}

					} 
				}
			public string POSupplierAddress2
				{
					get {return _pOSupplierAddress2;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOSupplierAddress2.Equals(value))
						{
							_pOSupplierAddress2 = value;
							PropertyHasChanged("POSupplierAddress2");
						}

					} 
				}
			public string POSupplierCity
				{
					get {return _pOSupplierCity;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOSupplierCity.Equals(value))
						{
							_pOSupplierCity = value;
							PropertyHasChanged("POSupplierCity");
						}

					} 
				}
			public string POSupplierState
				{
					get {return _pOSupplierState;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOSupplierState.Equals(value))
						{
							_pOSupplierState = value;
							PropertyHasChanged("POSupplierState");
						}

					} 
				}
			public string POSupplierPostalCode
				{
					get {return _pOSupplierPostalCode;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOSupplierPostalCode.Equals(value))
						{
							_pOSupplierPostalCode = value;
							PropertyHasChanged("POSupplierPostalCode");
						}

					} 
				}

			/// <summary>
			/// Required by rule; the initial "Location" satisfies it until a caller empties it.
			/// </summary>
			public string  POShipToType
				{
					get {return _pOShipToType;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToType.Equals(value))
						{
							_pOShipToType = value;
							PropertyHasChanged("POShipToType");
						}
					} 
				}
			/// <summary>
			/// A rule requires at least 1, so the default 0 leaves a new order invalid.
			/// </summary>
			public Int32  POShipToID
				{
					get {return _pOShipToId;} 
					set
					{
						if(!_pOShipToId.Equals(value))
						{
							_pOShipToId = value;
							PropertyHasChanged("POShipToID");
						}
					} 
				}
			/// <summary>
			/// Two maximum-length rules, 50 and 40, are registered for this name, so 40 is the
			/// limit that bites; it is also required.
			/// </summary>
			public string  POShipToName
				{
					get {return _pOShipToName;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToName.Equals(value))
						{
							_pOShipToName = value;
							PropertyHasChanged("POShipToName");
						}

					} 
				}
			public string  POShipToAddress1
				{
					get {return _pOShipToAddress1;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToAddress1.Equals(value))
						{
							_pOShipToAddress1 = value;
							PropertyHasChanged("POShipToAddress1");
						}

					} 
				}
			public string  POShipToAddress2
				{
					get {return _pOShipToAddress2;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToAddress2.Equals(value))
						{
							_pOShipToAddress2 = value;
							PropertyHasChanged("POShipToAddress2");
						}

					} 
				}
			public string  POShipToCity
				{
					get {return _pOShipToCity;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToCity.Equals(value))
						{
							_pOShipToCity = value;
							PropertyHasChanged("POShipToCity");
						}

					} 
				}
			public string  POShipToState
				{
					get {return _pOShipToState;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToState.Equals(value))
						{
							_pOShipToState = value;
							PropertyHasChanged("POShipToState");
						}

					} 
				}
			public string  POShipToPostalCode
				{
					get {return _pOShipToPostalCode;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToPostalCode.Equals(value))
						{
							_pOShipToPostalCode = value;
							PropertyHasChanged("POShipToPostalCode");
						}

					} 
				}
			/// <summary>
			/// No rule limits the attention text; an empty value is sent as NULL.
			/// </summary>
			public string  POShipToAttention
				{
					get {return _pOShipToAttention;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOShipToAttention.Equals(value))
						{
							_pOShipToAttention = value;
							PropertyHasChanged("POShipToAttention");
						}

					} 
				}
			
			public string  POShippingMethodType
				{
					get {return _pOShippingMethodType;} 
					set
					{ 
						if(value == null) { value = string.Empty; }
						if(!_pOShippingMethodType.Equals(value))
						{
							_pOShippingMethodType = value;
							PropertyHasChanged("POShippingMethodType");
						}

					} 
				}
			/// <summary>
			/// Returns the date held by the SmartDate; an empty SmartDate yields its empty-date
			/// substitute, not an error.
			/// </summary>
			public DateTime  POExpectedDeliveryDate
				{
					get {return _pOExpectedDeliveryDate.Date;} 
				}
			/// <summary>
			/// The SmartDate is a struct field, so setting Text here parses the string into the
			/// stored value in place; an empty string makes the date empty.
			/// </summary>
			public string POExpectedDeliveryDateString
			{
				get {return _pOExpectedDeliveryDate.Text;}
				set 
				{
					if(value == null) { value = string.Empty; }
					if(!_pOExpectedDeliveryDate.Equals(value))
					{
						_pOExpectedDeliveryDate.Text = value;
						PropertyHasChanged("POExpectedDeliveryDateString");
					}
				}
			}

			public string POSupplierMessage
			{
				get {return _pOSupplierMessage;} 
				set
				{
					if(value == null) { value = string.Empty; }
					if(!_pOSupplierMessage.Equals(value))
					{
						_pOSupplierMessage = value;
						PropertyHasChanged("POSupplierMessage");
					}

				} 
			}

			public string POMemo
			{
				get {return _pOMemo;} 
				set
				{
					if(value == null) { value = string.Empty; }
					if(!_pOMemo.Equals(value))
					{
						_pOMemo = value;
						PropertyHasChanged("POMemo");
					}

				} 
			}
			/// <summary>
			/// Required and limited to 50 characters; it is sent as-is, with no empty-to-NULL
			/// mapping.
			/// </summary>
			public string  LastModifiedBy
				{
					get {return _lastModifiedBy;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_lastModifiedBy.Equals(value))
						{
							_lastModifiedBy = value;
							PropertyHasChanged("LastModifiedBy");
						}

					} 
				}
			public DateTime  LastModifiedDate
				{
					get {return _lastModifiedDate.Date;} 
				}
			/// <summary>
			/// AddCommonRules puts a StringRequired rule on this string form, so clearing it makes
			/// the order invalid.
			/// </summary>
			public string LastModifiedDateString
			{
				get {return _lastModifiedDate.Text;}
				set 
				{
					if(value == null) { value = string.Empty; }
					if(!_lastModifiedDate.Equals(value))
					{
						_lastModifiedDate.Text = value;
						PropertyHasChanged("LastModifiedDateString");
					}
				}
			}

			public string  POApprovedBy
				{
					get {return _pOApprovedBy;} 
					set
					{
						if(value == null) { value = string.Empty; }
						if(!_pOApprovedBy.Equals(value))
						{
							_pOApprovedBy = value;
							PropertyHasChanged("POApprovedBy");
						}

					} 
				}

			public DateTime  POApprovalDate
				{
					get {return _pOApprovalDate.Date;} 
				}
			/// <summary>
			/// POApproved writes this with today's short date string when approval is turned on.
			/// </summary>
			public string POApprovalDateString
			{
				get {return _pOApprovalDate.Text;}
				set 
				{
					if(value == null) { value = string.Empty; }
					if(!_pOApprovalDate.Equals(value))
					{
						_pOApprovalDate.Text = value;
						PropertyHasChanged("POApprovalDateString");
					}
				}
			}

		/// <summary>
		/// CanWriteProperty with true throws when the current user may not write ExportDate. On a
		/// change the SmartDate is rebuilt from the DateTime instead of having its Text set.
		/// </summary>
		public DateTime  ExportDate
		{
			get {return _exportDate.Date;} 
			set
			{
				CanWriteProperty("ExportDate", true);
				if(!_exportDate.Date.Equals(value))
				{
					_exportDate = new SmartDate(value);
					PropertyHasChanged("ExportDate");
				}
			} 
		}

		/// <summary>
		/// Sets the date's Text, so an empty string clears the export date and DBValue then sends
		/// NULL.
		/// </summary>
		public string  ExportDateString
		{
			get {return _exportDate.Text;} 
			set
			{
				if(value == null) { value = string.Empty; }
				if(!_exportDate.Equals(value))
				{
					_exportDate.Text = value;
					PropertyHasChanged("ExportDateString");
				}
			} 
		}
	
		/// <summary>
		/// Same pattern as ExportDate: authorization check first, then a new SmartDate built from
		/// the value when it differs.
		/// </summary>
		public DateTime  TransmitDate
		{
			get {return _transmitDate.Date;} 
			set
			{
				CanWriteProperty("TransmitDate", true);
				if(!_transmitDate.Date.Equals(value))
				{
					_transmitDate = new SmartDate(value);
					PropertyHasChanged("TransmitDate");
				}

			} 
		}
		
		
		/// <summary>
		/// Parses text into the transmit date; an empty string clears it.
		/// </summary>
		public string  TransmitDateString
		{
			get {return _transmitDate.Text;} 
			set
			{
				if(value == null) { value = string.Empty; }
				if(!_transmitDate.Equals(value))
				{
					_transmitDate.Text = value;
					PropertyHasChanged("TransmitDateString");
				}
			} 
		}
		public string  SupplierPONumber
		{
			get {return _supplierPONumber;} 
			set
			{
				if(value == null) { value = string.Empty; }
				if(!_supplierPONumber.Equals(value))
				{
					_supplierPONumber = value;
					PropertyHasChanged("SupplierPONumber");
				}

			} 
		}

		/// <summary>
		/// Sent as-is on both saves, so an empty value is written as an empty string rather than
		/// NULL.
		/// </summary>
		public string  SupplierAdditionalData
		{
			get {return _supplierAdditionalData;} 
			set
			{
				if(value == null) { value = string.Empty; }
				if(!_supplierAdditionalData.Equals(value))
				{
					_supplierAdditionalData = value;
					PropertyHasChanged("SupplierAdditionalData");
				}

			}
		}
		
		/// <summary>
		/// Whitespace is trimmed before comparison, so "  555 " and "555" count as the same value
		/// and raise no change.
		/// </summary>
		public string  POSupplierPhone
		{
			get {return _pOSupplierPhone;} 
			set
			{
				if(value == null) { value = string.Empty; }
				value = value.Trim();
				if(!_pOSupplierPhone.Equals(value))
				{
					_pOSupplierPhone = value;
					PropertyHasChanged("POSupplierPhone");
				}

			} 
		}
		
		/// <summary>
		/// Trimmed like the phone, so padding alone never marks the order dirty.
		/// </summary>
		public string  POSupplierFax
		{
			get {return _pOSupplierFax;} 
			set
			{
				if(value == null) { value = string.Empty; }
				value = value.Trim();
				if(!_pOSupplierFax.Equals(value))
				{
					_pOSupplierFax = value;
					PropertyHasChanged("POSupplierFax");
				}

			} 
		}
		
		/// <summary>
		/// Turning approval on stamps today's date and the current CSLA user name through their own
		/// setters, each raising its own change. Turning it off leaves the stored approver and date
		/// in place.
		/// </summary>
		public bool POApproved
		{
			get {return _pOApproved;} 
			set
			{
				if(!_pOApproved.Equals(value))
				{
					_pOApproved = value;
					PropertyHasChanged("POApproved");

					if(_pOApproved)
					{
						POApprovalDateString = DateTime.Now.ToShortDateString();
						POApprovedBy = Csla.ApplicationContext.User.Identity.Name;
					}

				}

			} 
		}

		public bool SSOGenerated
		{
			get { return _ssoGenerated; }
			set
			{
				if (!_ssoGenerated.Equals(value))
				{
					_ssoGenerated = value;
					PropertyHasChanged("SSOGenerated");
				}
			}
		}

		public bool PromoOrder
		{
			get { return _promoOrder; }
			set
			{
				if (!_promoOrder.Equals(value))
				{
					_promoOrder = value;
					PropertyHasChanged("PromoOrder");
				}
			}
		}

		#region Public POR Properties

			public string Interface_SalesProgramName
			{
				get { return _salesProgramName; } 
				set
				{
					_salesProgramName = value;
				}
			}

			/// <summary>
			/// Plain integer with no validation or change tracking, like the other interface
			/// fields.
			/// </summary>
			public int Interface_DiscountTermsIndicator
			{
				get {return _discTermsInd; }
				set
				{
					_discTermsInd = value; 
				}
			}
			
			public string Interface_OrderClass
			{
				get { return _orderClass; } 
				set
				{
					_orderClass = value;
				}
			}
			
			public string Interface_PDC
			{
				get { return _pdc; } 
				set
				{
					_pdc = value;
				}
			}
			public string Interface_SpecialInstructions
			{
				get { return _specialInstructions; } 
				set
				{
					_specialInstructions = value;
				}
			}
			public string Interface_Carrier
			{
				get { return _carrier; } 
				set
				{
					_carrier = value;
				}
			}
			public string Interface_BackOrderCarrier
			{
				get { return _boCarrier; } 
				set
				{
					_boCarrier = value;				
				}
			}
			
			public string Interface_CustomerName
			{
				get {return _customerName;} 
				set
				{
					_customerName = value;
				} 
			}

			public string Interface_CustomerAddress1
			{
				get { return _customerAddress1; } 
				set
				{
					_customerAddress1 = value;
				} 
			}
			public string Interface_CustomerAddress2
			{
				get { return _customerAddress2; } 
				set
				{
					_customerAddress2 = value;
				}
			}
			public string Interface_CustomerCity
			{
				get { return _customerCity; } 
				set
				{
					_customerCity = value;
				}
			}
			public string Interface_CustomerState
			{
				get { return _customerState; } 
				set
				{
					_customerState = value;
				}
			}
			public string Interface_CustomerPostalCode
			{
				get { return _customerPostalcode; } 
				set
				{
					_customerPostalcode = value;
				}
			}
			public string Interface_CustomerContactName
			{
				get { return _customerContactname; } 
				set
				{
					_customerContactname = value;
				}
			}	
			public string Interface_CustomerContactPhone
			{
				get { return _customerContactphone; } 
				set
				{
					_customerContactphone = value;
				}
			}
			public string Interface_CustomerEmail
			{
				get { return _customerContactemail; } 
				set
				{
					_customerContactemail = value;
				}
			}
			/// <summary>
			/// Computed from the clock on every read as two-digit day, abbreviated month name and
			/// four-digit year; the month abbreviation follows the current culture.
			/// </summary>
			public string Interface_CustomerContactDate
			{
				get { return DateTime.Now.ToString("ddMMMyyyy"); } 
			}

			/// <summary>
			/// Current time on every read as a 24-hour hour and minute with no separator.
			/// </summary>
			public string Interface_CustomerContactTime
			{
				get { return DateTime.Now.ToString("HHmm"); } 
			}

			public string Interface_DealerContactName
			{
				get { return _dealerContactname; } 
				set
				{
					_dealerContactname = value;
				} 
			}	

			public string Interface_DealerContactPhone
			{ 
				get { return _dealerContactphone; } 
				set
				{
					_dealerContactphone = value;
				} 
			}
			public string Interface_MachineSerialNumber
			{
				get { return _machineSerialnumber; }
				set
				{
					_machineSerialnumber = value;
				}
			}

			public string Interface_MachineModelNumber
			{
				get { return _machineModelnumber; }
				set
				{
					_machineModelnumber = value;
				}
			}
			
			
		#endregion
		#region Public Child Properties

			/// <summary>
			/// Returns the live collection, so callers add, remove or edit lines directly, and
			/// POStatus, POAmount and POOpenAmount reflect those edits at once.
			/// </summary>
			public PurchaseOrderLines PurchaseOrderLines
			{
				get{return this._purchaseOrderLines;}
			}
			public POLStatusList POLStatusList
			{
				get{return this._polstatuslist;}
			}

		
			#endregion

			#region Public Child Properties

			/// <summary>
			/// The order counts as valid only when both its own rules and the line collection pass.
			/// </summary>
			public override bool IsValid
			{
				get
				{
					return base.IsValid && _purchaseOrderLines.IsValid;
				}
			}

			/// <summary>
			/// Dirty when the header or any line has changed; Update checks base.IsDirty
			/// separately, so a change only in lines skips the header update.
			/// </summary>
			public override bool IsDirty
			{
				get
				{
					return base.IsDirty || _purchaseOrderLines.IsDirty;
				}
			}


			

			

			#endregion

			#endregion


			#region Type GetIdValue(Type id) - Required for BusinessBase

			/// <summary>
			/// CSLA uses this as the object's identity value; every new, unsaved order reports 0
			/// until the insert assigns an ID.
			/// </summary>
			protected override object GetIdValue()
			{
				return _id;
			}
			#endregion

			#region Rules

			private void AddCustomRules()
			{

			}

			/// <summary>
			/// Each rule is tied to a property name and runs again when PropertyHasChanged is
			/// raised with that name, or when CheckRules runs them all.
			/// </summary>
			private void AddCommonRules()
			{
				// At most three characters, matching what PONumberWithSuffix appends after the
				// reference ID.
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSuffix", "Purchase Order Suffix",3));
				// POStatus
				ValidationRules.AddRule(CommonRules.StringRequired, "POStatus");
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POStatus", "Purchase Order Status",50));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrencyID", 3));
				// Minimum of 1 on the supplier ID; a new order's default 0 breaks this rule until
				// a supplier is set.
				ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("POSupplierID", "Supplier ID", 1));
				ValidationRules.AddRule(CommonRules.StringRequired, "POSupplierName");
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSupplierName", "Supplier Name",40));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSupplierAddress1", 255));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSupplierAddress2", 255));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSupplierCity", 60));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSupplierState", 50));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSupplierPostalCode", 50));
				ValidationRules.AddRule(CommonRules.StringRequired, "POShipToType");
				// This 50-character limit and the 40-character limit two rules down both apply to
				// POShipToName.
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POShipToName", 50));
				ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("POShipToID", "Ship To", 1));
				ValidationRules.AddRule(CommonRules.StringRequired, "POShipToName");
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POShipToName", 40));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POShipToAddress1", 255));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POShipToAddress2", 255));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POShipToCity", 60));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POShipToState", 50));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POShipToPostalCode", 50));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POSupplierMessage", 255));
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("POMemo", 255));
				// LastModifiedBy
				ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
				ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
				// LastModifiedDate
				ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
			}

			/// <summary>
			/// CSLA calls this to register rules before any CheckRules call, so both constructors
			/// can validate right away.
			/// </summary>
			protected override void AddBusinessRules()
			{
				AddCommonRules();
				AddCustomRules();
			}
			#endregion

			#region Factory Methods

			/// <summary>
			/// Internal so only code in this assembly, such as a parent document, can create a new
			/// order.
			/// </summary>
			internal static PurchaseOrder NewPurchaseOrder()
			{
				return new PurchaseOrder();
			}

			/// <summary>
			/// Reads the header from the reader's current row. With loadchildren true, it advances
			/// to the next result set for the lines, leaving the reader past the header set.
			/// </summary>
			internal static PurchaseOrder GetPurchaseOrder(SafeDataReader dr, bool loadchildren)
			{

				return new PurchaseOrder(dr, loadchildren);
			}

			/// <summary>
			/// CheckRules here makes a blank order start with its broken rules, such as the missing
			/// supplier and ship-to IDs. MarkAsChild means it is saved through its parent's Insert
			/// or Update call, not on its own.
			/// </summary>
			private PurchaseOrder()
			{
				// Must have parent, so prevent direct creation
				ValidationRules.CheckRules();
				MarkAsChild();
			}


			/// <summary>
			/// Marked as a child before loading so the object is a child from its first use.
			/// </summary>
			private PurchaseOrder(SafeDataReader dr, bool loadchildren)
			{
				MarkAsChild();
				Fetch(dr, loadchildren);
			}

			/// <summary>
			/// Adds one line built from the reader's current row, a per-row alternative to loading
			/// all lines at once through FetchChildren.
			/// </summary>
			internal void LoadChild(SafeDataReader dr)
			{
				_purchaseOrderLines.Add(PurchaseOrderLine.GetPurchaseOrderLine(dr));
			}
			/// <summary>
			/// FetchObject assigns fields directly without raising changes. MarkOld then clears the
			/// new and dirty flags, so a freshly loaded order is neither new nor dirty.
			/// </summary>
			private void Fetch(SafeDataReader dr, bool loadchildren)
			{
				// Value properties
				FetchObject(dr);
				MarkOld();
				// Rules run after all fields are loaded, so stored data that breaks a rule shows
				// up in IsValid and BrokenRules at once.
				ValidationRules.CheckRules();
				
				if (loadchildren)
				{
					FetchChildren(dr);
				}
			}

			/// <summary>
			/// Copies the header columns into fields by column name. SafeDataReader's getters
			/// return defaults such as empty strings for database nulls.
			/// </summary>
			private void FetchObject(SafeDataReader dr)
			{
				_id = dr.GetInt32("PurchaseOrderID");
				_documentID = dr.GetInt32("DocumentID");
				_pOStatus = dr.GetString("POStatus");
				_pOAmount = dr.GetDecimal("POAmount");
				_currencyID = dr.GetString("CurrencyID");
				_currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
				_pOSupplierId = dr.GetInt32("POSupplierID");
				_pOSupplierName = dr.GetString("POSupplierName");
				_pOSupplierAddress1 = dr.GetString("POSupplierAddress1");
				_pOSupplierAddress2 = dr.GetString("POSupplierAddress2");
				_pOSupplierCity = dr.GetString("POSupplierCity");
				_pOSupplierState = dr.GetString("POSupplierState");
				_pOSupplierPostalCode = dr.GetString("POSupplierPostalCode");
				_pOShipToType = dr.GetString("POShipToType");
				_pOShipToId = dr.GetInt32("POShipToID");
				_pOShipToName = dr.GetString("POShipToName");
				_pOShipToAddress1 = dr.GetString("POShipToAddress1");
				_pOShipToAddress2 = dr.GetString("POShipToAddress2");
				_pOShipToCity = dr.GetString("POShipToCity");
				_pOShipToState = dr.GetString("POShipToState");
				_pOShipToPostalCode = dr.GetString("POShipToPostalCode");
				_pOShipToAttention = dr.GetString("POShipToAttention");
				_pOShippingMethodType = dr.GetString("POShippingMethodType");
				// Passing the field's own EmptyIsMin keeps the empty-date setting the field was
				// created with.
				_pOExpectedDeliveryDate = dr.GetSmartDate("POExpectedDeliveryDate", _pOExpectedDeliveryDate.EmptyIsMin);
				_pOSupplierMessage = dr.GetString("POSupplierMessage");
				_pOMemo = dr.GetString("POMemo");
				_lastModifiedBy = dr.GetString("Last_Modified_By");
				_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
				_pOApprovalDate = dr.GetSmartDate("POApprovalDate", _pOApprovalDate.EmptyIsMin);
				_pOApproved = dr.GetBoolean("POApproved");
				_pOApprovedBy = dr.GetString("POApprovedBy");
				_pOOpenAmount = dr.GetDecimal("POOpenAmount");
				// These two dates are read without an empty-date argument, so the reader's default
				// setting replaces the false one the fields were created with.
				_exportDate = dr.GetSmartDate("ExportDate");
				_transmitDate = dr.GetSmartDate("TransmitDate");
				_supplierPONumber = dr.GetString("SupplierPONumber");
				_pOSupplierPhone = dr.GetString("POSupplierPhone");
				_pOSupplierFax = dr.GetString("POSupplierFax");
				_ssoGenerated = dr.GetBoolean("SSOGenerated");
				_ExcludeCustomerOnPO = dr.GetBoolean("ExcludeCustomerOnPO");
				_ExcludeOEMonPO = dr.GetBoolean("ExcludeOEMonPO");
				_DocumentDate = dr.GetDateTime("DocumentDate");
				_DocumentReferenceID = dr.GetInt32("DocumentReferenceID");
				_supplierAdditionalData = dr.GetString("SupplierAdditionalData");
				// Timestamp
				_checkStamp = (byte[])dr["CheckStamp"];
				// Be safe - start
				try
				{
					// Reading a column that the result set lacks throws; each try keeps the load
					// going and falls back to the same default as the field initializer.
					_poPrefix = dr.GetString("POPrefix");
				}
				catch
				{ 
					_poPrefix = "xxx";
				}
				try
				{
					_poSuffix = dr.GetString("POSuffix");
				}
				catch 
				{ 
					_poSuffix = ""; 
				}
				try
				{
					_promoOrder = dr.GetBoolean("PromoOrder");
				}
				catch
				{
					_promoOrder = false;
				}
				// Be safe - end
			}
		

			/// <summary>
			/// The reader must hold the line rows in the result set right after the header;
			/// NextResult moves there before the collection reads them.
			/// </summary>
			private void FetchChildren(SafeDataReader dr)
			{
				// load child objects
				dr.NextResult();
				_purchaseOrderLines = PurchaseOrderLines.GetPurchaseOrderLines(dr);
			}

			
		
			#endregion

			#region Insert / Update / Delete


			/// <summary>
			/// Skips all work, lines included, when neither header nor lines are dirty. The three
			/// private setters run first because AddInsertParameters reads the stored fields, not
			/// the computed properties. MarkOld comes before UpdateChildren, so the lines see a
			/// saved parent whose _id has already been read back.
			/// </summary>
			internal void Insert(SqlTransaction tr, IMasterDocument parent)
			{
				if (!IsDirty)
					return;

				privPOAmount = POAmount;
				privPOStatus = POStatus;
				privPOOpenAmount = POOpenAmount;

				ExecuteInsert(tr, parent);

				MarkOld();

				UpdateChildren(tr);
			}


			/// <summary>
			/// Runs on the caller's transaction and connection; a CommandTimeout of 0 lets the
			/// procedure run without a client-side time limit.
			/// </summary>
			private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
			{
				using (SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddPurchaseOrder";

				AddInsertParameters(cm, parent);
				
				cm.ExecuteNonQuery();
				// The output parameters are read only after ExecuteNonQuery, giving the new key
				// and stamp that later updates rely on.
				_id = (int)cm.Parameters["@NewPurchaseOrderID"].Value;
				_checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
				}
			}

			/// <summary>
			/// The parent's DocumentID replaces the local one. Most empty strings and a zero
			/// exchange rate go out as NULL; LastModifiedBy, POApprovedBy, SupplierAdditionalData
			/// and POSuffix go out unchanged even when empty.
			/// </summary>
			private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
			{
				if(parent != null) 
				{
					_documentID = parent.DocumentID;
				}
				cm.Parameters.AddWithValue("@DocumentID", _documentID);
				cm.Parameters.AddWithValue("@POStatus", _pOStatus);
				cm.Parameters.AddWithValue("@POAmount", _pOAmount);
				cm.Parameters.AddWithValue("@POOpenAmount", _pOOpenAmount);
				cm.Parameters.AddWithValue("@POSupplierID", _pOSupplierId);
				cm.Parameters.AddWithValue("@POShipToID", _pOShipToId);
				if (_currencyID.Length > 0)
				{
					cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
				}
				else
				{
					cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
				}
				if ( _currencyExchangeRate != 0.0 )
				{
					cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
				}
				else
				{
					cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
				}
				if (_pOSupplierName.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierName", _pOSupplierName);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierName", DBNull.Value);
				}
				if (_pOSupplierAddress1.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierAddress1", _pOSupplierAddress1);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierAddress1", DBNull.Value);
				}
				if (_pOSupplierAddress2.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierAddress2", _pOSupplierAddress2);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierAddress2", DBNull.Value);
				}
				if (_pOSupplierCity.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierCity", _pOSupplierCity);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierCity", DBNull.Value);
				}
				if (_pOSupplierState.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierState", _pOSupplierState);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierState", DBNull.Value);
				}
				if (_pOSupplierPostalCode.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierPostalCode", _pOSupplierPostalCode);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierPostalCode", DBNull.Value);
				}
				if (_pOShipToType.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToType", _pOShipToType);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToType", DBNull.Value);
				}
				if (_pOShipToName.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToName", _pOShipToName);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToName", DBNull.Value);
				}
				if (_pOShipToAddress1.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToAddress1", _pOShipToAddress1);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToAddress1", DBNull.Value);
				}
				if (_pOShipToAddress2.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToAddress2", _pOShipToAddress2);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToAddress2", DBNull.Value);
				}
				if (_pOShipToCity.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToCity", _pOShipToCity);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToCity", DBNull.Value);
				}
				if (_pOShipToState.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToState", _pOShipToState);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToState", DBNull.Value);
				}
				if (_pOShipToPostalCode.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToPostalCode", _pOShipToPostalCode);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToPostalCode", DBNull.Value);
				}
				if (_pOShipToAttention.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToAttention", _pOShipToAttention);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToAttention", DBNull.Value);
				}
				if (_pOShippingMethodType.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShippingMethodType", _pOShippingMethodType);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShippingMethodType", DBNull.Value);
				}
				cm.Parameters.AddWithValue("@POExpectedDeliveryDate", _pOExpectedDeliveryDate.DBValue);
				if (_pOSupplierMessage.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierMessage", _pOSupplierMessage);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierMessage", DBNull.Value);
				}
				if (_pOMemo.Length > 0)
				{
					cm.Parameters.AddWithValue("@POMemo", _pOMemo);
				}
				else
				{
					cm.Parameters.AddWithValue("@POMemo", DBNull.Value);
				}
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
				cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
				cm.Parameters.AddWithValue("@POApprovalDate", _pOApprovalDate.DBValue);
				cm.Parameters.AddWithValue("@POApproved", _pOApproved);
				cm.Parameters.AddWithValue("@POApprovedBy", _pOApprovedBy);
				cm.Parameters.AddWithValue("@ExportDate", _exportDate.DBValue);
				cm.Parameters.AddWithValue("@TransmitDate", _transmitDate.DBValue);
				if (_supplierPONumber.Length > 0)
				{
					cm.Parameters.AddWithValue("@SupplierPONumber", _supplierPONumber);
				}
				else
				{
					cm.Parameters.AddWithValue("@SupplierPONumber", DBNull.Value);
				}
				cm.Parameters.AddWithValue("@SupplierAdditionalData", _supplierAdditionalData);
				if (_pOSupplierPhone.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierPhone", _pOSupplierPhone);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierPhone", DBNull.Value);
				}
				if (_pOSupplierFax.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierFax", _pOSupplierFax);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierFax", DBNull.Value);
				}			
				// AddWithValue with _id gives the parameter an integer type; the direction switch
				// then turns it into the channel the new key returns through.
				cm.Parameters.AddWithValue("@NewPurchaseOrderID", _id);
				cm.Parameters["@NewPurchaseOrderID"].Direction = ParameterDirection.Output;

				cm.Parameters.AddWithValue("@SSOGenerated", _ssoGenerated);

				// Both branches send a string, so an empty suffix is stored as an empty string,
				// not NULL.
				if (_poSuffix.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSuffix", _poSuffix);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSuffix", "");
				}

				cm.Parameters.AddWithValue("@PromoOrder", _promoOrder);
				cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
				// The parameter must be typed Timestamp and marked Output so the procedure's new
				// row stamp comes back as bytes in ExecuteInsert.
				cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
				cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
			}

			/// <summary>
			/// The private setters run before the base.IsDirty test so that new totals or a new
			/// status from changed lines make the header dirty and get saved. Lines are saved
			/// whether or not the header was.
			/// </summary>
			internal void Update(SqlTransaction tr, IMasterDocument parent)
			{
				if (!IsDirty)
					return;

				privPOAmount = POAmount;
				privPOStatus = POStatus;
				privPOOpenAmount = POOpenAmount;

				if (base.IsDirty) 
				{
					ExecuteUpdate(tr, parent);
					MarkOld();
				}
				UpdateChildren(tr);
				}

			/// <summary>
			/// Same command setup as ExecuteInsert, calling UpdatePurchaseOrder; only the new check
			/// stamp is read back, since the ID is already known.
			/// </summary>
			private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
			{
				using (SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdatePurchaseOrder";

				AddUpdateParameters(cm, parent);

				cm.ExecuteNonQuery();
				_checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
				}
			}

			/// <summary>
			/// Unlike AddInsertParameters, this takes DocumentID from _documentID and never reads
			/// it from the parent argument.
			/// </summary>
			private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
			{
				cm.Parameters.AddWithValue("@PurchaseOrderID", _id);
				cm.Parameters.AddWithValue("@DocumentID", _documentID);
				cm.Parameters.AddWithValue("@POStatus", _pOStatus);
				cm.Parameters.AddWithValue("@POAmount", _pOAmount);
				cm.Parameters.AddWithValue("@POOpenAmount", _pOOpenAmount);
				cm.Parameters.AddWithValue("@POSupplierID", _pOSupplierId);
				cm.Parameters.AddWithValue("@POShipToID", _pOShipToId);
				if (_currencyID.Length > 0)
				{
					cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
				}
				else
				{
					cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
				}
				if ( _currencyExchangeRate != 0.0 )
				{
					cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
				}
				else
				{
					cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
				}
				if (_pOSupplierName.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierName", _pOSupplierName);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierName", DBNull.Value);
				}
				if (_pOSupplierAddress1.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierAddress1", _pOSupplierAddress1);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierAddress1", DBNull.Value);
				}
				if (_pOSupplierAddress2.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierAddress2", _pOSupplierAddress2);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierAddress2", DBNull.Value);
				}
				if (_pOSupplierCity.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierCity", _pOSupplierCity);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierCity", DBNull.Value);
				}
				if (_pOSupplierState.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierState", _pOSupplierState);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierState", DBNull.Value);
				}
				if (_pOSupplierPostalCode.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierPostalCode", _pOSupplierPostalCode);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierPostalCode", DBNull.Value);
				}
				if (_pOShipToType.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToType", _pOShipToType);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToType", DBNull.Value);
				}
				if (_pOShipToName.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToName", _pOShipToName);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToName", DBNull.Value);
				}
				if (_pOShipToAddress1.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToAddress1", _pOShipToAddress1);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToAddress1", DBNull.Value);
				}
				if (_pOShipToAddress2.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToAddress2", _pOShipToAddress2);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToAddress2", DBNull.Value);
				}
				if (_pOShipToCity.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToCity", _pOShipToCity);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToCity", DBNull.Value);
				}
				if (_pOShipToState.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToState", _pOShipToState);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToState", DBNull.Value);
				}
				if (_pOShipToPostalCode.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToPostalCode", _pOShipToPostalCode);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToPostalCode", DBNull.Value);
				}
				if (_pOShipToAttention.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShipToAttention", _pOShipToAttention);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShipToAttention", DBNull.Value);
				}
				if (_pOShippingMethodType.Length > 0)
				{
					cm.Parameters.AddWithValue("@POShippingMethodType", _pOShippingMethodType);
				}
				else
				{
					cm.Parameters.AddWithValue("@POShippingMethodType", DBNull.Value);
				}
				cm.Parameters.AddWithValue("@POExpectedDeliveryDate", _pOExpectedDeliveryDate.DBValue);
				if (_pOSupplierMessage.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierMessage", _pOSupplierMessage);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierMessage", DBNull.Value);
				}
				if (_pOMemo.Length > 0)
				{
					cm.Parameters.AddWithValue("@POMemo", _pOMemo);
				}
				else
				{
					cm.Parameters.AddWithValue("@POMemo", DBNull.Value);
				}
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
				cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
				cm.Parameters.AddWithValue("@POApprovalDate", _pOApprovalDate.DBValue);
				cm.Parameters.AddWithValue("@POApproved", _pOApproved);
				cm.Parameters.AddWithValue("@POApprovedBy", _pOApprovedBy);
				cm.Parameters.AddWithValue("@ExportDate", _exportDate.DBValue);
				cm.Parameters.AddWithValue("@TransmitDate", _transmitDate.DBValue);
				if (_supplierPONumber.Length > 0)
				{
					cm.Parameters.AddWithValue("@SupplierPONumber", _supplierPONumber);
				}
				else
				{
					cm.Parameters.AddWithValue("@SupplierPONumber", DBNull.Value);
				}
				cm.Parameters.AddWithValue("@SupplierAdditionalData", _supplierAdditionalData);
				if (_pOSupplierPhone.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierPhone", _pOSupplierPhone);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierPhone", DBNull.Value);
				}
				if (_pOSupplierFax.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSupplierFax", _pOSupplierFax);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSupplierFax", DBNull.Value);
				}
				cm.Parameters.AddWithValue("@SSOGenerated", _ssoGenerated); 

				if (_poSuffix.Length > 0)
				{
					cm.Parameters.AddWithValue("@POSuffix", _poSuffix);
				}
				else
				{
					cm.Parameters.AddWithValue("@POSuffix", "");
				}

				cm.Parameters.AddWithValue("@PromoOrder", _promoOrder); 

				// The stamp from the last load or save goes out as @CheckStamp; @NewCheckStamp
				// returns the replacement, which ExecuteUpdate stores for the next update.
				cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
				cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
				cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
				cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
				cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
			}
			/// <summary>
			/// Passes this order as the lines' parent, inside the same transaction as the header
			/// save.
			/// </summary>
			private void UpdateChildren(SqlTransaction tr)
			{
				_purchaseOrderLines.Update(tr, this);
			}
			#endregion
		#endregion

		
	}
}
