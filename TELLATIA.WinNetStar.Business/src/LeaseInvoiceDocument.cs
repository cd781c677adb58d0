/*
 * Holds one lease invoice as a CSLA child object: header fields for customer, dates, contract,
 * amounts and status, plus a LeaseInvoiceDocumentDetails collection of charge lines that
 * AddLineItem builds or the database supplies. Loading reads the header from the reader's current
 * row, then moves to a result set of detail rows and then to one of child notes, and finally
 * derives the invoice status from the loaded remaining amount. Saving goes through Insert, Update
 * or DeleteSelf inside a caller's SqlTransaction; each calls a stored procedure, and Insert and
 * Update then pass the same transaction to the detail collection. Several total getters overwrite
 * their own backing fields, so what Insert and Update send depends on which getters were read
 * beforehand.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using System.Linq;
namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class LeaseInvoiceDocument : BusinessBase<LeaseInvoiceDocument>
	{
        /// <summary>
        /// FetchObject fills this only when the reader supplies the column. Insert and Update send
        /// neither this nor PrintInvoiceNumber, and neither one takes part in dirty tracking or
        /// authorization.
        /// </summary>
        public string PrintDocumentNumber { get; set; } = string.Empty;

        public string PrintInvoiceNumber { get; set; } = string.Empty;
		#region Business Methods

		#region BillOfDocumentSummary
		/// <summary>
		/// Each instance gets a fresh Guid, exposed through gSurrogateKey. No data access method
		/// here reads or writes it, so a reloaded document gets a new value.
		/// </summary>
		Guid _gSurrogateKey = Guid.NewGuid();

       

		/// <summary>
		/// These are kept apart from _taxableAmount and _nonTaxableAmount. FetchObject does not
		/// load them and the insert and update parameters do not include them, so they stay zero
		/// until a caller sets them through the BODS properties.
		/// </summary>
		private decimal _bodsTaxableAmount;
		private decimal _bodsNonTaxableAmount;
		/// <summary>
		/// Uses the same setter pattern as the other tracked properties. CanWriteProperty with true
		/// throws when authorization denies the write, and an unchanged value returns early so the
		/// object is not marked dirty. Otherwise PropertyHasChanged marks the object dirty, reruns
		/// that property's validation rules and raises change notification.
		/// </summary>
		public decimal BODSTaxableAmount
		{
			get
			{
				CanReadProperty("BODSTaxableAmount", true);
				return _bodsTaxableAmount;
			}
			set
			{
				CanWriteProperty("BODSTaxableAmount", true);
				if (!_bodsTaxableAmount.Equals(value))
				{
					_bodsTaxableAmount = value;
					PropertyHasChanged("BODSTaxableAmount");
				}
			}
		}

		public decimal BODSNonTaxableAmount
		{
			get
			{
				CanReadProperty("BODSNonTaxableAmount", true);
				return _bodsNonTaxableAmount;
			}
			set
			{
				CanWriteProperty("BODSNonTaxableAmount", true);
				if (!_bodsNonTaxableAmount.Equals(value))
				{
					_bodsNonTaxableAmount = value;
					PropertyHasChanged("BODSNonTaxableAmount");
				}
			}
		}

        /// <summary>
        /// All the BODS figures are computed on each read from the two BODS fields and the detail
        /// lines, with nothing cached.
        /// </summary>
        public decimal BODSSubTotalTaxable => _bodsTaxableAmount;

        public decimal BODSSubTotalNonTaxable => _bodsNonTaxableAmount;

        /// <summary>
        /// For example, a taxable amount of 100.00 and a non-taxable amount of 40.00 give 140.00.
        /// </summary>
        public decimal BODSSubTotalTotal => _bodsTaxableAmount + _bodsNonTaxableAmount;

        /// <summary>
        /// Sums BODSRoundTax over every detail line on each read, so it follows lines added or
        /// removed; an empty collection gives 0.
        /// </summary>
        public decimal BODSTaxTaxable
        {
            get
            {
                decimal returnValue = 0;
                foreach (LeaseInvoiceDocumentDetail detail in Details)
                {
                    returnValue += detail.BODSRoundTax;
                }
                return returnValue;
            }
        }

        public decimal BODSTaxTotal => BODSTaxTaxable;

        /// <summary>
        /// With the figures above and line BODS taxes of 4.00 and 3.25, this is 100.00 + 7.25 =
        /// 107.25. The non-taxable side carries no tax, so its total equals its subtotal.
        /// </summary>
        public decimal BODSTotalTaxable => BODSSubTotalTaxable + BODSTaxTaxable;

        public decimal BODSTotalNonTaxable => BODSSubTotalNonTaxable;

        /// <summary>
        /// Continuing the example, 140.00 + 7.25 = 147.25.
        /// </summary>
        public decimal BODSTotalTotal => BODSSubTotalTotal + BODSTaxTotal;

        /// <summary>
        /// Sums each detail's own BODSTotal rather than the header figures, so it can differ from
        /// BODSTotalTotal when the lines' totals do not match the BODS amounts set on the header.
        /// </summary>
        public decimal BODSTotal
		{
			get
			{
				decimal returnValue = 0;
				foreach (LeaseInvoiceDocumentDetail detail in Details)
				{
					returnValue += detail.BODSTotal;
				}
				return returnValue;
			}
		}

		/// <summary>
		/// Goes through the AmountAccount property rather than the field, so the change is
		/// authorized. It marks the document dirty when AmountAccount was not already zero, and the
		/// next Update then picks it up.
		/// </summary>
		public void ResetSettlement()
		{
			AmountAccount = 0;
		}

        /// <summary>
        /// Always true; no status or balance is checked here.
        /// </summary>
        public bool Voidable 
        { 
            get 
            {
                return (true);
            }
        }

        /// <summary>
        /// False only while the object is new. A fetched or saved document reports true, and
        /// MakeNew or DeleteSelf, which call MarkNew, turn it back to false.
        /// </summary>
        public bool ReadOnly 
        { 
            get 
            { 
                if (IsNew) 
                { 
                    return (false); 
                } 
                return (true); 
            } 
        }

        /// <summary>
        /// Loaded from the Remaining column and used only by Fetch to derive the invoice status. It
        /// is neither exposed nor sent back to the database.
        /// </summary>
        private decimal _remaining;
        private LeaseMaster.eStatus _contractStatus;

        /// <summary>
        /// Maps the contract status to display text; any value outside the three listed cases gives
        /// an empty string.
        /// </summary>
        public string ContractStatusString
        {
            get
            {
                switch (_contractStatus)                
                {
                    case LeaseMaster.eStatus.eOpen:
                        return "Open";
                    case LeaseMaster.eStatus.eClosed:
                        return "Closed";
                    case LeaseMaster.eStatus.eVoided:
                        return "Void";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Builds one text block from each of this object's broken rule descriptions, each followed
        /// by a newline, and then appends each detail's BrokenRules text exactly as the detail
        /// returns it. It reads _details directly, so it skips the Details read-authorization
        /// check.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder returnvalue = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule br in this.BrokenRulesCollection)
                {
                    returnvalue.Append(br.Description + System.Environment.NewLine);
                }
                foreach (LeaseInvoiceDocumentDetail cd in _details)
                {
                    returnvalue.Append(cd.BrokenRules);
                }
                return returnvalue.ToString();
            }
        }

        /// <summary>
        /// CreditLimit and DaysPastDue are plain values that SetCustomerInformation fills. They
        /// bypass authorization and dirty tracking, and this class neither loads nor saves them.
        /// </summary>
        private decimal _creditLimit;
        private int _daysPastDue;

        public decimal CreditLimit
        {
            get
            {
                return _creditLimit;
            }
            set
            {
                _creditLimit = value;
            }
        }

        public int DaysPastDue
        {
            get
            {
                return _daysPastDue;
            }
            set
            {
                _daysPastDue = value;
            }
        }

        /// <summary>
        /// These aliases forward to the stored-total properties further down, whose getters
        /// recompute and overwrite their backing fields. Reading TaxTaxable, for example, refreshes
        /// _taxableTax before it is next sent to the database.
        /// </summary>
        public decimal SubTotalNonTaxable => NonTaxableSubtotal;

        public decimal TotalNonTaxable => NonTaxableTotal;

        public decimal SubTotalTaxable => TaxableSubtotal;

        public decimal TaxTaxable => TaxableTax;

        public decimal TotalTaxable => TaxableTotal;

        public decimal SubTotalTotal => TotalSubtotal;

        public decimal TaxTotal => TotalTax;

        /// <summary>
        /// Turns a loaded document into an unsaved copy. MarkNew sets IsNew and marks the object
        /// dirty, the key is reset to zero, and every detail line is made new as well. A following
        /// Insert therefore writes the header and its lines as new rows and receives a fresh key.
        /// </summary>
        public void MakeNew()
		{
			MarkNew();
			_leaseinvoicedocumentId = 0;
			foreach (LeaseInvoiceDocumentDetail childItem in _details)
			{
				childItem.MakeNew();
			}
		}

        /// <summary>
        /// Copies the customer's identity, tax status and credit limit onto the invoice, together
        /// with the caller's due date and days past due. The customer id is written straight to the
        /// field, so that assignment raises no change notification of its own. The tax status,
        /// salesman and due date go through their tracked setters.
        /// </summary>
        public void SetCustomerInformation(Customer customer, decimal availablecredit, int dayspastdue, System.DateTime duedate)
        {
            _customerId = customer.PartyId;
            TaxstatusId = customer.CTaxStatusId;
            // A customer with no positive salesperson id leaves whatever SalesmanId the invoice
            // already has; it is not cleared to zero.
            if (customer.LSalespersonId > 0)
            {
                SalesmanId = customer.LSalespersonId;
            }
            DueDate = duedate;
            CreditLimit = customer.CCreditLimit;
            DaysPastDue = dayspastdue;
        }


        public Guid gSurrogateKey { get => _gSurrogateKey; set => _gSurrogateKey = value; }

        /// <summary>
        /// Scans Details in order and returns the first line whose LeasedocumentdetailId equals
        /// itemid, or null when none does. The Guid argument takes no part in the match.
        /// </summary>
        private LeaseInvoiceDocumentDetail GetDetailByItem(int itemid, Guid linkid)
        {
            foreach (LeaseInvoiceDocumentDetail returnItem in this.Details)
                if (returnItem.LeasedocumentdetailId == itemid)
                    return (returnItem);
            return (null);
        }

        /// <summary>
        /// Appends a new line to Details and fills it from two sources. The invoice row supplies
        /// contract, schedule, wholegood and the prior and current meter variables. The charge
        /// supplies type, tax status, tax group, description, quantity, price, account and amounts.
        /// The returned line is already in the collection, so callers change it in place.
        /// </summary>
        public LeaseInvoiceDocumentDetail AddLineItem(LeaseInvoiceCreate invoice, LeaseDocumentDetailChargeItem charge)
        {
            LeaseInvoiceDocumentDetail returnValue = Details.AddNew();

            returnValue.LeasedocumentdetailId = invoice.LeasedocumentdetailId;
            returnValue.LeasedocumentId = invoice.LeasedocumentId;
            returnValue.ChargeType = charge.ChargeType;
            returnValue.TaxstatusId = charge.TaxstatusId;
            returnValue.TaxgroupId = charge.TaxgroupId;
            returnValue.ChargeId = charge.LeasechargeId;
            returnValue.ChargeDescription = charge.Description;
            returnValue.WholegoodId = invoice.WholegoodId;
            returnValue.Wholegood = invoice.VehicleNumber;
            returnValue.WholegoodDescription = invoice.WholegoodDescription;
            returnValue.Quantity = charge.Quantity;
            returnValue.Price = charge.Price;
            returnValue.GlaccountId = charge.GlaccountId;
            // The charge subtotal is rounded to two decimal places before it is stored, so 12.3456
            // becomes 12.35. Total, in the last assignment below, is copied unrounded.
            returnValue.Subtotal = System.Data.SqlTypes.SqlDecimal.Round(charge.Subtotal, 2).Value;
            returnValue.ScheduleNumber = invoice.ScheduleNumber;
            // All six current and prior variables are copied whatever the charge is. The switch
            // below only chooses which pair becomes the line's begin and end readings.
            returnValue.Variable1 = invoice.CurrentVariable1;
            returnValue.Variable2 = invoice.CurrentVariable2;
            returnValue.Variable3 = invoice.CurrentVariable3;
            returnValue.Variable4 = invoice.CurrentVariable4;
            returnValue.Variable5 = invoice.CurrentVariable5;
            returnValue.Variable6 = invoice.CurrentVariable6;
            returnValue.InitialVariable1 = invoice.PriorVariable1;
            returnValue.InitialVariable2 = invoice.PriorVariable2;
            returnValue.InitialVariable3 = invoice.PriorVariable3;
            returnValue.InitialVariable4 = invoice.PriorVariable4;
            returnValue.InitialVariable5 = invoice.PriorVariable5;
            returnValue.InitialVariable6 = invoice.PriorVariable6;
            returnValue.ContractNumber = invoice.ContractNumber;
            returnValue.ContractDate = invoice.ContractDate;
            returnValue.ContractId = invoice.DocumentId;
            returnValue.Total = charge.Total;
            

            // ChargeVariableID selects the variable pair; 3, for example, takes PriorVariable3 as
            // BeginVariable and CurrentVariable3 as EndVariable. Any value outside 1 to 6,
            // including 0, matches no case and leaves both readings as the new line created them.
            switch(charge.ChargeVariableID)
            {
                case 1:
                    returnValue.BeginVariable = invoice.PriorVariable1;
                    returnValue.EndVariable = invoice.CurrentVariable1;
                    break;

                case 2:
                    returnValue.BeginVariable = invoice.PriorVariable2;
                    returnValue.EndVariable = invoice.CurrentVariable2;
                    break;

                case 3:
                    returnValue.BeginVariable = invoice.PriorVariable3;
                    returnValue.EndVariable = invoice.CurrentVariable3;
                    break;

                case 4:
                    returnValue.BeginVariable = invoice.PriorVariable4;
                    returnValue.EndVariable = invoice.CurrentVariable4;
                    break;

                case 5:
                    returnValue.BeginVariable = invoice.PriorVariable5;
                    returnValue.EndVariable = invoice.CurrentVariable5;
                    break;

                case 6:
                    returnValue.BeginVariable = invoice.PriorVariable6;
                    returnValue.EndVariable = invoice.CurrentVariable6;
                    break;

            }


            return (returnValue);

        }

        public string CustomerRefId { get => _customerRefId; set => _customerRefId = value; }

        #endregion
        #region Properties

        /// <summary>
        /// A plain field without authorization or dirty tracking, unlike PrintMemoOnInvoice below.
        /// A change to this value alone leaves base.IsDirty false, so Update writes it only when
        /// some tracked property has also changed.
        /// </summary>
        private bool _nonRecurringInvoice;

        public bool NonRecurringInvoice
        {
            get
            {
                return _nonRecurringInvoice;
            }
            set
            {
                _nonRecurringInvoice = value;
            }
        }

        private bool _printMemoOnInvoice;

        public bool PrintMemoOnInvoice
        {
            get
            {
                CanReadProperty("PrintMemoOnInvoice", true);
                return _printMemoOnInvoice;
            }
            set
            {
                CanWriteProperty("PrintMemoOnInvoice", true);
                if (!_printMemoOnInvoice.Equals(value))
                {
                    _printMemoOnInvoice = value;
                    PropertyHasChanged("PrintMemoOnInvoice");
                }
            }
        }

        /// <summary>
        /// A contract id of zero shows as "Multiple" whatever _contractNumber holds. Otherwise the
        /// number is shown, so 1234 gives "1234".
        /// </summary>
        public string ContractNumberString
        {
            get
            {
                if (_contractId == 0)
                {
                    return "Multiple";
                }
                else
                {
                    return _contractNumber.ToString();
                }
            }
        }

        /// <summary>
        /// FetchObject fills these fields column by column, and AddInsertParameters and
        /// AddUpdateParameters send them back. The defaults below apply only to a document created
        /// through NewLeaseInvoiceDocument.
        /// </summary>
        private int _leaseinvoicedocumentId ;
        private int _documentId ;
        private int _locationId ;
        private int _customerId ;
        /// <summary>
        /// New documents start as open, and both parameter builders send the open status as a
        /// database null.
        /// </summary>
        private LeaseInvoiceMaster.eInvoiceStatus _invoiceStatus = LeaseInvoiceMaster.eInvoiceStatus.eOpen;
        private int _salesmanId ;
        /// <summary>
        /// SmartDate(false) treats an empty date as the maximum date rather than the minimum.
        /// FetchObject passes the same EmptyIsMin setting on when it reloads each date.
        /// </summary>
        private SmartDate _invoiceDate = new SmartDate(false);
        private string _memo = string.Empty;
        private string _customerName = string.Empty;
        private string _customerAddress1 = string.Empty;
        private string _customerAddress2 = string.Empty;
        private string _customerCity = string.Empty;
        private string _customerState = string.Empty;
        private string _customerZip = string.Empty;
        private string _customerContact = string.Empty;
        private SmartDate _dueDate = new SmartDate(false);
        private decimal _balance ;
        private decimal _taxRate ;
        private int _taxstatusId ;
        /// <summary>
        /// Both the creator and the modifier are taken from the current CSLA user when the object
        /// is constructed. The creation stamp keeps the time of day. The modified stamp starts from
        /// DateTime.Today with no time until ExecuteUpdate replaces it with DateTime.Now.
        /// </summary>
        private string _createdBy = ApplicationContext.User.Identity.Name;
        private SmartDate _createdByDate = new SmartDate(System.DateTime.Now);
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        private decimal _taxableSubtotal ;
        private decimal _taxableTax ;
        private decimal _taxableTotal ;
        private decimal _nonTaxableSubtotal ;
        private decimal _nonTaxableTax ;
        private decimal _nonTaxableTotal ;
        private decimal _totalSubtotal ;
        private decimal _totalTax ;
        private decimal _totalTotal ;
        private int _invoiceNumber ;
        private decimal _amountAccount ;
        private decimal _amountTendered ;
        private decimal _amountChange ;
        private decimal _taxableAmount ;
        private decimal _nonTaxableAmount ;
        private int _contractId ;
        private int _contractNumber;
        private SmartDate _contractDate = new SmartDate(false);
        private string _paymentTerms = string.Empty;
        private string _customerRefId = string.Empty;
        private int _billingFrequencyId;

        public int BillingFrequencyId
        {
            get
            {
                CanReadProperty("BillingFrequencyId", true);
                return _billingFrequencyId;
            }
            set
            {
                CanWriteProperty("BillingFrequencyId", true);
                if (!_billingFrequencyId.Equals(value))
                {
                    _billingFrequencyId = value;
                    PropertyHasChanged("BillingFrequencyId");
                }
            }
        }

        /// <summary>
        /// Marks the key as primary key and identity for data binding. It has no setter: the value
        /// comes from FetchObject or from the insert procedure's output parameter, and MakeNew
        /// resets it to zero.
        /// </summary>
        [DataObjectField(true, true)]
        public int LeaseinvoicedocumentId
        {
            get
            {
                CanReadProperty("LeaseinvoicedocumentId", true);
                return _leaseinvoicedocumentId;
            }
        }

        public int DocumentId
		{
			get
			{
				CanReadProperty("DocumentId", true);
				return _documentId;
			}
			set
			{
				CanWriteProperty("DocumentId", true);
				if (!_documentId.Equals(value))
				{
					_documentId = value;
					PropertyHasChanged("DocumentId");
				}
			}
		}

		public int ContractId
		{
			get
			{
				CanReadProperty("ContractId", true);
				return _contractId;
			}
			set
			{
				CanWriteProperty("ContractId", true);
				if (!_contractId.Equals(value))
				{
					_contractId = value;
					PropertyHasChanged("ContractId");
				}
			}
		}

		public int ContractNumber
		{
			get
			{
				CanReadProperty("ContractNumber", true);
				return _contractNumber;
			}
			set
			{
				CanWriteProperty("ContractNumber", true);
				if (!_contractNumber.Equals(value))
				{
					_contractNumber = value;
					PropertyHasChanged("ContractNumber");
				}
			}
		}

		public int LocationId
		{
			get
			{
				CanReadProperty("LocationId", true);
				return _locationId;
			}
			set
			{
				CanWriteProperty("LocationId", true);
				if (!_locationId.Equals(value))
				{
					_locationId = value;
					PropertyHasChanged("LocationId");
				}
			}
		}

		public int CustomerId
		{
			get
			{
				CanReadProperty("CustomerId", true);
				return _customerId;
			}
			set
			{
				CanWriteProperty("CustomerId", true);
				if (!_customerId.Equals(value))
				{
					_customerId = value;
					PropertyHasChanged("CustomerId");
				}
			}
		}

		/// <summary>
		/// Read-only. It changes only when FetchObject loads it and Fetch then derives it from the
		/// remaining amount.
		/// </summary>
		public LeaseInvoiceMaster.eInvoiceStatus InvoiceStatus => _invoiceStatus;

        /// <summary>
        /// A closed invoice is shown as "Paid"; an undefined status value gives an empty string.
        /// </summary>
        public string InvoiceStatusString
        {
            get
            {
                switch (_invoiceStatus)
                {
                    case LeaseInvoiceMaster.eInvoiceStatus.eOpen:
                        return "Open";
                    case LeaseInvoiceMaster.eInvoiceStatus.ePartial:
                        return "Partial";
                    case LeaseInvoiceMaster.eInvoiceStatus.eClosed:
                        return "Paid";
                    case LeaseInvoiceMaster.eInvoiceStatus.eVoid:
                        return "Void";
                    default:
                        return "";
                }
            }
        }

        public int SalesmanId
		{
			get
			{
				CanReadProperty("SalesmanId", true);
				return _salesmanId;
			}
			set
			{
				CanWriteProperty("SalesmanId", true);
				if (!_salesmanId.Equals(value))
				{
					_salesmanId = value;
					PropertyHasChanged("SalesmanId");
				}
			}
		}

		/// <summary>
		/// InvoiceDate and InvoiceDateString share one SmartDate, so setting either changes both
		/// views. Each raises change notification under its own property name.
		/// </summary>
		public DateTime InvoiceDate
		{
			get
			{
				CanReadProperty("InvoiceDate", true);
				return _invoiceDate.Date;
			}
			set
			{
				CanWriteProperty("InvoiceDate", true);
				if (!_invoiceDate.Equals(value))
				{
					_invoiceDate.Date = value;
					PropertyHasChanged("InvoiceDate");
				}
			}
		}

		/// <summary>
		/// A null value becomes an empty string before the SmartDate parses it, and the SmartDate
		/// turns empty text into its empty date.
		/// </summary>
		public string InvoiceDateString
		{
			get
			{
				CanReadProperty("InvoiceDateString", true);
				return _invoiceDate.Text;
			}
			set
			{
				CanWriteProperty("InvoiceDateString", true);
				if (value == null) 
                  value = string.Empty;
				if (!_invoiceDate.Equals(value))
				{
					_invoiceDate.Text = value;
					PropertyHasChanged("InvoiceDateString");
				}
			}
		}

		/// <summary>
		/// Null is stored as an empty string here and in the other string setters. This keeps the
		/// Length checks in the parameter builders from failing on null and lets them send a
		/// database null instead.
		/// </summary>
		public string Memo
		{
			get
			{
				CanReadProperty("Memo", true);
				return _memo;
			}
			set
			{
				CanWriteProperty("Memo", true);
				if (value == null) 
                  value = string.Empty;
				if (!_memo.Equals(value))
				{
					_memo = value;
					PropertyHasChanged("Memo");
				}
			}
		}

		public string CustomerName
		{
			get
			{
				CanReadProperty("CustomerName", true);
				return _customerName;
			}
			set
			{
				CanWriteProperty("CustomerName", true);
				if (value == null) 
                  value = string.Empty;
				if (!_customerName.Equals(value))
				{
					_customerName = value;
					PropertyHasChanged("CustomerName");
				}
			}
		}

		public string CustomerAddress1
		{
			get
			{
				CanReadProperty("CustomerAddress1", true);
				return _customerAddress1;
			}
			set
			{
				CanWriteProperty("CustomerAddress1", true);
				if (value == null) 
                  value = string.Empty;
				if (!_customerAddress1.Equals(value))
				{
					_customerAddress1 = value;
					PropertyHasChanged("CustomerAddress1");
				}
			}
		}

		public string CustomerAddress2
		{
			get
			{
				CanReadProperty("CustomerAddress2", true);
				return _customerAddress2;
			}
			set
			{
				CanWriteProperty("CustomerAddress2", true);
				if (value == null) 
                  value = string.Empty;
				if (!_customerAddress2.Equals(value))
				{
					_customerAddress2 = value;
					PropertyHasChanged("CustomerAddress2");
				}
			}
		}

		public string CustomerCity
		{
			get
			{
				CanReadProperty("CustomerCity", true);
				return _customerCity;
			}
			set
			{
				CanWriteProperty("CustomerCity", true);
				if (value == null) 
                  value = string.Empty;
				if (!_customerCity.Equals(value))
				{
					_customerCity = value;
					PropertyHasChanged("CustomerCity");
				}
			}
		}

		public string CustomerState
		{
			get
			{
				CanReadProperty("CustomerState", true);
				return _customerState;
			}
			set
			{
				CanWriteProperty("CustomerState", true);
				if (value == null) 
                  value = string.Empty;
				if (!_customerState.Equals(value))
				{
					_customerState = value;
					PropertyHasChanged("CustomerState");
				}
			}
		}

		public string CustomerZip
		{
			get
			{
				CanReadProperty("CustomerZip", true);
				return _customerZip;
			}
			set
			{
				CanWriteProperty("CustomerZip", true);
				if (value == null) 
                  value = string.Empty;
				if (!_customerZip.Equals(value))
				{
					_customerZip = value;
					PropertyHasChanged("CustomerZip");
				}
			}
		}

		public string CustomerContact
		{
			get
			{
				CanReadProperty("CustomerContact", true);
				return _customerContact;
			}
			set
			{
				CanWriteProperty("CustomerContact", true);
				if (value == null) 
                  value = string.Empty;
				if (!_customerContact.Equals(value))
				{
					_customerContact = value;
					PropertyHasChanged("CustomerContact");
				}
			}
		}

		public DateTime DueDate
		{
			get
			{
				CanReadProperty("DueDate", true);
				return _dueDate.Date;
			}
			set
			{
				CanWriteProperty("DueDate", true);
				if (!_dueDate.Equals(value))
				{
					_dueDate.Date = value;
					PropertyHasChanged("DueDate");
				}
			}
		}

		public string DueDateString
		{
			get
			{
				CanReadProperty("DueDateString", true);
				return _dueDate.Text;
			}
			set
			{
				CanWriteProperty("DueDateString", true);
				if (value == null) 
                  value = string.Empty;
				if (!_dueDate.Equals(value))
				{
					_dueDate.Text = value;
					PropertyHasChanged("DueDateString");
				}
			}
		}

		public string PaymentTerms
		{
			get
			{
				CanReadProperty("PaymentTerms", true);
				return _paymentTerms;
			}
			set
			{
				CanWriteProperty("PaymentTerms", true);
				if (value == null) 
                  value = string.Empty;
				if (!_paymentTerms.Equals(value))
				{
					_paymentTerms = value;
					PropertyHasChanged("PaymentTerms");
				}
			}
		}

		public decimal Balance
		{
			get
			{
				CanReadProperty("Balance", true);
				return _balance;
			}
			set
			{
				CanWriteProperty("Balance", true);
				if (!_balance.Equals(value))
				{
					_balance = value;
					PropertyHasChanged("Balance");
				}
			}
		}

		public decimal TaxRate
		{
			get
			{
				CanReadProperty("TaxRate", true);
				return _taxRate;
			}
			set
			{
				CanWriteProperty("TaxRate", true);
				if (!_taxRate.Equals(value))
				{
					_taxRate = value;
					PropertyHasChanged("TaxRate");
				}
			}
		}

		public int TaxstatusId
		{
			get
			{
				CanReadProperty("TaxstatusId", true);
				return _taxstatusId;
			}
			set
			{
				CanWriteProperty("TaxstatusId", true);
				if (!_taxstatusId.Equals(value))
				{
					_taxstatusId = value;
					PropertyHasChanged("TaxstatusId");
				}
			}
		}

		/// <summary>
		/// Validation requires a non-empty value of at most 50 characters, and both insert and
		/// update always send it, even when empty.
		/// </summary>
		public string CreatedBy
		{
			get
			{
				CanReadProperty("CreatedBy", true);
				return _createdBy;
			}
			set
			{
				CanWriteProperty("CreatedBy", true);
				if (value == null) 
                  value = string.Empty;
				if (!_createdBy.Equals(value))
				{
					_createdBy = value;
					PropertyHasChanged("CreatedBy");
				}
			}
		}

		/// <summary>
		/// Read-only as a DateTime; only CreatedByDateString can change the stored stamp.
		/// </summary>
		public DateTime CreatedByDate
		{
			get
			{
				CanReadProperty("CreatedByDate", true);
				return _createdByDate.Date;
			}
		}

		public string CreatedByDateString
		{
			get
			{
				CanReadProperty("CreatedByDateString", true);
				return _createdByDate.Text;
			}
			set
			{
				CanWriteProperty("CreatedByDateString", true);
				if (value == null) 
                  value = string.Empty;
				if (!_createdByDate.Equals(value))
				{
					_createdByDate.Text = value;
					PropertyHasChanged("CreatedByDateString");
				}
			}
		}

		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
			set
			{
				CanWriteProperty("LastModifiedBy", true);
				if (value == null) 
                  value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		/// <summary>
		/// Read-only as a DateTime; ExecuteUpdate sets the stamp to the current time before each
		/// header update.
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}

		public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
			set
			{
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) 
                  value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		/// <summary>
		/// The getter discards whatever was set or loaded and copies _taxableAmount into the field
		/// on every read. A value from the setter therefore lasts only until the next read, and the
		/// loaded TaxableSubtotal column is replaced the same way.
		/// </summary>
		public decimal TaxableSubtotal
		{
			get
			{
				CanReadProperty("TaxableSubtotal", true);
				_taxableSubtotal = _taxableAmount;
				return _taxableSubtotal;
			}
			set
			{
				CanWriteProperty("TaxableSubtotal", true);
				if (!_taxableSubtotal.Equals(value))
				{
					_taxableSubtotal = value;
					PropertyHasChanged("TaxableSubtotal");
				}
			}
		}

		/// <summary>
		/// Recomputed on each read as the sum of every detail's RoundTax, not the BODSRoundTax that
		/// BODSTaxTaxable uses. Lines taxed 1.10 and 2.05 give 3.15, which is also stored in the
		/// field that insert and update send.
		/// </summary>
		public decimal TaxableTax
		{
			get
			{
				CanReadProperty("TaxableTax", true);
				decimal returnValue = 0;
				foreach(LeaseInvoiceDocumentDetail detail in Details)
				{
					returnValue += detail.RoundTax;
				}
				_taxableTax = returnValue;
				return _taxableTax;
			}
			set
			{
				CanWriteProperty("TaxableTax", true);
				if (!_taxableTax.Equals(value))
				{
					_taxableTax = value;
					PropertyHasChanged("TaxableTax");
				}
			}
		}

		/// <summary>
		/// Adds the taxable amount and the summed line tax, so 100.00 + 3.15 = 103.15. Reading it
		/// also refreshes _taxableSubtotal and _taxableTax through the aliases it calls.
		/// </summary>
		public decimal TaxableTotal
		{
			get
			{
				CanReadProperty("TaxableTotal", true);
				_taxableTotal = SubTotalTaxable + TaxTaxable;
				return _taxableTotal;
			}
			set
			{
				CanWriteProperty("TaxableTotal", true);
				if (!_taxableTotal.Equals(value))
				{
					_taxableTotal = value;
					PropertyHasChanged("TaxableTotal");
				}
			}
		}

		/// <summary>
		/// Like TaxableSubtotal, the getter replaces the field with _nonTaxableAmount on every
		/// read.
		/// </summary>
		public decimal NonTaxableSubtotal
		{
			get
			{
				CanReadProperty("NonTaxableSubtotal", true);
				_nonTaxableSubtotal = _nonTaxableAmount;
				return _nonTaxableSubtotal;
			}
			set
			{
				CanWriteProperty("NonTaxableSubtotal", true);
				if (!_nonTaxableSubtotal.Equals(value))
				{
					_nonTaxableSubtotal = value;
					PropertyHasChanged("NonTaxableSubtotal");
				}
			}
		}

		/// <summary>
		/// Unlike the other totals, this one is never recomputed and keeps the loaded or assigned
		/// value.
		/// </summary>
		public decimal NonTaxableTax
		{
			get
			{
				CanReadProperty("NonTaxableTax", true);
				return _nonTaxableTax;
			}
			set
			{
				CanWriteProperty("NonTaxableTax", true);
				if (!_nonTaxableTax.Equals(value))
				{
					_nonTaxableTax = value;
					PropertyHasChanged("NonTaxableTax");
				}
			}
		}

		/// <summary>
		/// No tax applies here, so this equals the non-taxable subtotal and ends up as
		/// _nonTaxableAmount.
		/// </summary>
		public decimal NonTaxableTotal
		{
			get
			{
				CanReadProperty("NonTaxableTotal", true);
				_nonTaxableTotal = SubTotalNonTaxable;
				return _nonTaxableTotal;
			}
			set
			{
				CanWriteProperty("NonTaxableTotal", true);
				if (!_nonTaxableTotal.Equals(value))
				{
					_nonTaxableTotal = value;
					PropertyHasChanged("NonTaxableTotal");
				}
			}
		}

		/// <summary>
		/// Adds TaxableAmount and NonTaxableAmount, so 100.00 + 40.00 = 140.00. It reads both
		/// through their authorized properties.
		/// </summary>
		public decimal TotalSubtotal
		{
			get
			{
				CanReadProperty("TotalSubtotal", true);
				_totalSubtotal = TaxableAmount + NonTaxableAmount;
				return _totalSubtotal;
			}
			set
			{
				CanWriteProperty("TotalSubtotal", true);
				if (!_totalSubtotal.Equals(value))
				{
					_totalSubtotal = value;
					PropertyHasChanged("TotalSubtotal");
				}
			}
		}

		/// <summary>
		/// Only taxable lines carry tax, so the total tax is the recomputed TaxableTax.
		/// </summary>
		public decimal TotalTax
		{
			get
			{
				CanReadProperty("TotalTax", true);
				_totalTax = TaxableTax;
				return _totalTax;
			}
			set
			{
				CanWriteProperty("TotalTax", true);
				if (!_totalTax.Equals(value))
				{
					_totalTax = value;
					PropertyHasChanged("TotalTax");
				}
			}
		}

		/// <summary>
		/// Adds TotalSubtotal and TotalTax, so 140.00 + 3.15 = 143.15. One read refreshes
		/// _totalSubtotal, _totalTax, _taxableTax and _totalTotal, but not the taxable or
		/// non-taxable subtotal and total fields.
		/// </summary>
		public decimal TotalTotal
		{
			get
			{
				CanReadProperty("TotalTotal", true);
				_totalTotal = TotalSubtotal + TotalTax;
				return _totalTotal;
			}
			set
			{
				CanWriteProperty("TotalTotal", true);
				if (!_totalTotal.Equals(value))
				{
					_totalTotal = value;
					PropertyHasChanged("TotalTotal");
				}
			}
		}

		public int InvoiceNumber
		{
			get
			{
				CanReadProperty("InvoiceNumber", true);
				return _invoiceNumber;
			}
			set
			{
				CanWriteProperty("InvoiceNumber", true);
				if (!_invoiceNumber.Equals(value))
				{
					_invoiceNumber = value;
					PropertyHasChanged("InvoiceNumber");
				}
			}
		}

		/// <summary>
		/// Fetch compares this with the loaded remaining amount to set the status, and
		/// ResetSettlement sets it to zero.
		/// </summary>
		public decimal AmountAccount
		{
			get
			{
				CanReadProperty("AmountAccount", true);
				return _amountAccount;
			}
			set
			{
				CanWriteProperty("AmountAccount", true);
				if (!_amountAccount.Equals(value))
				{
					_amountAccount = value;
					PropertyHasChanged("AmountAccount");
				}
			}
		}

		public decimal AmountTendered
		{
			get
			{
				CanReadProperty("AmountTendered", true);
				return _amountTendered;
			}
			set
			{
				CanWriteProperty("AmountTendered", true);
				if (!_amountTendered.Equals(value))
				{
					_amountTendered = value;
					PropertyHasChanged("AmountTendered");
				}
			}
		}

		public decimal AmountChange
		{
			get
			{
				CanReadProperty("AmountChange", true);
				return _amountChange;
			}
			set
			{
				CanWriteProperty("AmountChange", true);
				if (!_amountChange.Equals(value))
				{
					_amountChange = value;
					PropertyHasChanged("AmountChange");
				}
			}
		}

		/// <summary>
		/// The base figure for TaxableSubtotal, TaxableTotal, TotalSubtotal and TotalTotal, which
		/// copy or add it on read.
		/// </summary>
		public decimal TaxableAmount
		{
			get
			{
				CanReadProperty("TaxableAmount", true);
				return _taxableAmount;
			}
			set
			{
				CanWriteProperty("TaxableAmount", true);
				if (!_taxableAmount.Equals(value))
				{
					_taxableAmount = value;
					PropertyHasChanged("TaxableAmount");
				}
			}
		}

		public decimal NonTaxableAmount
		{
			get
			{
				CanReadProperty("NonTaxableAmount", true);
				return _nonTaxableAmount;
			}
			set
			{
				CanWriteProperty("NonTaxableAmount", true);
				if (!_nonTaxableAmount.Equals(value))
				{
					_nonTaxableAmount = value;
					PropertyHasChanged("NonTaxableAmount");
				}
			}
		}

		public DateTime ContractDate
		{
			get
			{
				CanReadProperty("ContractDate", true);
				return _contractDate.Date;
			}
			set
			{
				CanWriteProperty("ContractDate", true);
				if (!_contractDate.Equals(value))
				{
					_contractDate.Date = value;
					PropertyHasChanged("ContractDate");
				}
			}
		}

		public string ContractDateString
		{
			get
			{
				CanReadProperty("ContractDateString", true);
				return _contractDate.Text;
			}
			set
			{
				CanWriteProperty("ContractDateString", true);
				if (value == null) 
                  value = string.Empty;
				if (!_contractDate.Equals(value))
				{
					_contractDate.Text = value;
					PropertyHasChanged("ContractDateString");
				}
			}
		}
		#endregion

		#region Combined Properties

		/// <summary>
		/// Starts as an empty collection so a new document can take lines at once; FetchChildren
		/// replaces it with the loaded lines.
		/// </summary>
		LeaseInvoiceDocumentDetails _details = LeaseInvoiceDocumentDetails.NewLeaseInvoiceDocumentDetails();
		public LeaseInvoiceDocumentDetails Details
		{
			get
			{
				CanReadProperty("Details", true);
				return _details;
			}
		}

		/// <summary>
		/// A broken rule on any detail line makes the whole document invalid.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				return base.IsValid && _details.IsValid;
			}
		}

		/// <summary>
		/// A change to any single detail line makes the document dirty, so Insert and Update do not
		/// skip it. Update then saves only the lines, because base.IsDirty stays false.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				return base.IsDirty || _details.IsDirty;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// CSLA uses this value to identify the object. Every unsaved document reports zero until
		/// Insert stores the key from the procedure.
		/// </summary>
		protected override object GetIdValue()
		{
			return _leaseinvoicedocumentId;
		}

		#endregion

		#region Validation Rules

		private void AddCustomRules()
		{
		}

		/// <summary>
		/// Sets maximum lengths on the header's text fields; a 51-character CustomerName, for
		/// example, breaks its rule and makes IsValid false. The audit user fields and the two
		/// audit date strings must also be non-empty.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerName", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerAddress1", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerAddress2", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerCity", 60));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerState", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerZip", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerContact", 255));

			ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "CreatedByDateString");
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		/// <summary>
		/// The common rules are registered before the custom hook, which adds none.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		/// <summary>
		/// No authorization rules are registered, so every CanReadProperty and CanWriteProperty
		/// check falls back to CSLA's default for properties without rules, which allows access.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}

		#endregion
		#endregion
		#region Factory Methods

		/// <summary>
		/// These factories are internal, so only code in this assembly creates or loads documents,
		/// and both constructors mark the result as a child.
		/// </summary>
		internal static LeaseInvoiceDocument NewLeaseInvoiceDocument()
		{
			return new LeaseInvoiceDocument();
		}

		internal static LeaseInvoiceDocument GetLeaseInvoiceDocument(SafeDataReader dr)
		{
			return new LeaseInvoiceDocument(dr);
		}

		/// <summary>
		/// Runs the rules against the default values right away, so a fresh document already
		/// reports any required field that is empty. MarkAsChild means it is saved through a parent
		/// rather than on its own.
		/// </summary>
		private LeaseInvoiceDocument()
		{
			/* require use of factory methods */
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		/// <summary>
		/// Marks the object as a child before Fetch reads its header, details and notes from the
		/// reader.
		/// </summary>
		private LeaseInvoiceDocument(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion
		#region Data Access - Fetch
		/// <summary>
		/// The order matters. The header is read from the current row first, and MarkOld then
		/// clears the new and dirty flags. Rules are checked against the loaded values, and only
		/// then does FetchChildren advance the reader to later result sets, after which the header
		/// row can no longer be read.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
            // now that it's fetched we can see if it is a status update
            if (_invoiceStatus != LeaseInvoiceMaster.eInvoiceStatus.eVoid)
            {
                // The status is derived unless the invoice is void, and it is assigned to the
                // field without marking the object dirty. Remaining 0 with AmountAccount 250 gives
                // closed, remaining 250 with AmountAccount 250 gives open, and remaining 100 with
                // AmountAccount 250 gives partial. When both are 0, the first test fails and the
                // second matches, so the invoice is open.
                if ((_remaining == 0) && (AmountAccount != 0))
                {
                    _invoiceStatus = LeaseInvoiceMaster.eInvoiceStatus.eClosed;
                }
                else if (_remaining == AmountAccount)
                {
                    _invoiceStatus = LeaseInvoiceMaster.eInvoiceStatus.eOpen;
                }
                else
                {
                    _invoiceStatus = LeaseInvoiceMaster.eInvoiceStatus.ePartial;
                }
            }
		}

		/// <summary>
		/// Copies each header column into its field without going through the setters, so nothing
		/// is marked dirty. The status integer is cast straight to the enum, and each date keeps
		/// the EmptyIsMin setting of its default SmartDate.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_leaseinvoicedocumentId = dr.GetInt32("LeaseInvoiceDocument_ID");
			_documentId = dr.GetInt32("Document_ID");
			_locationId = dr.GetInt32("Location_ID");
			_customerId = dr.GetInt32("Customer_ID");
			_invoiceStatus = ((LeaseInvoiceMaster.eInvoiceStatus)(dr.GetInt32("InvoiceStatus")));
			_salesmanId = dr.GetInt32("Salesman_ID");
			_invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);
			_memo = dr.GetString("Memo");
			_customerName = dr.GetString("CustomerName");
			_customerAddress1 = dr.GetString("CustomerAddress1");
			_customerAddress2 = dr.GetString("CustomerAddress2");
			_customerCity = dr.GetString("CustomerCity");
			_customerState = dr.GetString("CustomerState");
			_customerZip = dr.GetString("CustomerZip");
			_customerContact = dr.GetString("CustomerContact");
			_dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
			_balance = dr.GetDecimal("Balance");
			_taxRate = dr.GetDecimal("TaxRate");
			_taxstatusId = dr.GetInt32("TaxStatus_ID");
			_createdBy = dr.GetString("Created_By");
			_createdByDate = dr.GetSmartDate("Created_By_Date", _createdByDate.EmptyIsMin);
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_taxableSubtotal = dr.GetDecimal("TaxableSubtotal");
			_taxableTax = dr.GetDecimal("TaxableTax");
			_taxableTotal = dr.GetDecimal("TaxableTotal");
			_nonTaxableSubtotal = dr.GetDecimal("NonTaxableSubtotal");
			_nonTaxableTax = dr.GetDecimal("NonTaxableTax");
			_nonTaxableTotal = dr.GetDecimal("NonTaxableTotal");
			_totalSubtotal = dr.GetDecimal("TotalSubtotal");
			_totalTax = dr.GetDecimal("TotalTax");
			_totalTotal = dr.GetDecimal("TotalTotal");
			_invoiceNumber = dr.GetInt32("InvoiceNumber");
			_amountAccount = dr.GetDecimal("AmountAccount");
			_amountTendered = dr.GetDecimal("AmountTendered");
			_amountChange = dr.GetDecimal("AmountChange");
			_taxableAmount = dr.GetDecimal("TaxableAmount");
			_nonTaxableAmount = dr.GetDecimal("NonTaxableAmount");
            _remaining = dr.GetDecimal("Remaining");
            _contractNumber = dr.GetInt32("ContractNumber");
			_contractId = dr.GetInt32("Contract_ID");
			_contractDate = dr.GetSmartDate("ContractDate", _contractDate.EmptyIsMin);
			_paymentTerms = dr.GetString("PaymentTerms");
            _nonRecurringInvoice = dr.GetBoolean("NonRecurringInvoice");
            _billingFrequencyId = dr.GetInt32("BillingFrequencyID");
            _printMemoOnInvoice = dr.GetBoolean("PrintMemoOnInvoice");
            // Any failure reading the two print columns is swallowed and leaves the properties as
            // they were. If the first read fails, the second is not attempted.
            try
            {
                this.PrintDocumentNumber = (dr.GetString("PrintDocumentNumber"));
                this.PrintInvoiceNumber = (dr.GetString("PrintInvoiceNumber"));
            }catch
            {

            }
		}

		/// <summary>
		/// Reads the next result set as the detail lines and the one after it as note rows. Each
		/// note row is matched to its line by LeaseDocumentDetail_ID.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
			dr.NextResult();
			_details = LeaseInvoiceDocumentDetails.GetLeaseInvoiceDocumentDetails(dr);
            dr.NextResult();
            while (dr.Read())
            {
                // this should marry up to the item. and that item should be the only place where we need to worry about retrieving
                // Due to child rows we have a two step lookup to find the afore mentioned item in a list.
                LeaseInvoiceDocumentDetail itemDetail = _details.FindById(dr.GetInt32("LeaseDocumentDetail_ID"));
                // A note whose id matches no loaded line is skipped rather than treated as an
                // error.
                if (itemDetail != null)
                {
                    itemDetail.LoadChildNote(dr);
                }
            }
        }
		#endregion
		#region Data Access - Insert
		/// <summary>
		/// Skips all work when neither the header nor any line has changed. The header row is
		/// written first and marked old, so that the lines, saved afterwards with this document as
		/// parent, can use its new key.
		/// </summary>
		internal void Insert(SqlTransaction tr, IMasterDocument parent)
		{
			if (!IsDirty)
				return;
			
			ExecuteInsert(tr, parent);
			MarkOld();
			UpdateChildren(tr);
		}

		/// <summary>
		/// Runs the insert procedure in the caller's transaction and then reads the new key from
		/// the output parameter. The cast expects the procedure to set that parameter, because a
		/// database null there would make the cast throw.
		/// </summary>
		private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "AddLeaseInvoiceDocument";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				_leaseinvoicedocumentId = (int)cm.Parameters["@NewLeaseInvoiceDocument_ID"].Value;
			}
		}

		/// <summary>
		/// The document id comes from the parent and is stored in the field before it is sent, so a
		/// later Update sends the same value. Zero numbers and empty strings are sent as database
		/// nulls, so a SalesmanId of 0 reaches the procedure as NULL.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
		{
			_documentId = parent.DocumentID;
			cm.Parameters.AddWithValue("@Document_ID", _documentId);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@Customer_ID", _customerId);
			cm.Parameters.AddWithValue("@Contract_ID", _contractId);
			cm.Parameters.AddWithValue("@ContractNumber", _contractNumber);
			cm.Parameters.AddWithValue("@ContractDate", _contractDate.DBValue);

			// The open status is sent as a null; any other status is sent as its enum value.
			if (_invoiceStatus != LeaseInvoiceMaster.eInvoiceStatus.eOpen)
				cm.Parameters.AddWithValue("@InvoiceStatus", _invoiceStatus);
			else
				cm.Parameters.AddWithValue("@InvoiceStatus", DBNull.Value);

			if (_salesmanId != 0)
				cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
			else
				cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);

			cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);

			if (_memo.Length > 0)
				cm.Parameters.AddWithValue("@Memo", _memo);
			else
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);

			if (_customerName.Length > 0)
				cm.Parameters.AddWithValue("@CustomerName", _customerName);
			else
				cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);

			if (_customerAddress1.Length > 0)
				cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
			else
				cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value);

            
			if (_customerAddress2.Length > 0)
				cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
			else
				cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value);

            
			if (_customerCity.Length > 0)
				cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
			else
				cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);

            
			if (_customerState.Length > 0)
				cm.Parameters.AddWithValue("@CustomerState", _customerState);
			else
				cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);

            
			if (_customerZip.Length > 0)
				cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
			else
				cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);

            
			if (_customerContact.Length > 0)
				cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
			else
				cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);

            
			// Dates go out through SmartDate.DBValue, which turns an empty date into a database
			// null.
			cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);

            
			if (_balance != 0)
				cm.Parameters.AddWithValue("@Balance", _balance);
			else
				cm.Parameters.AddWithValue("@Balance", DBNull.Value);

            
			if (_taxRate != 0)
				cm.Parameters.AddWithValue("@TaxRate", _taxRate);
			else
				cm.Parameters.AddWithValue("@TaxRate", DBNull.Value);

            
			if (_taxstatusId != 0)
				cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
			else
				cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);

            
			// The audit fields are always sent as they stand, with no zero or empty check.
			cm.Parameters.AddWithValue("@Created_By", _createdBy);
			cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            
			// The stored totals are sent from their fields, which hold either the loaded values or
			// whatever the last read of the matching getter computed. Reading TotalTotal,
			// TaxableTotal and NonTaxableTotal before saving refreshes every total field here
			// except _nonTaxableTax.
			if (_taxableSubtotal != 0)
				cm.Parameters.AddWithValue("@TaxableSubtotal", _taxableSubtotal);
			else
				cm.Parameters.AddWithValue("@TaxableSubtotal", DBNull.Value);

            
			if (_taxableTax != 0)
				cm.Parameters.AddWithValue("@TaxableTax", _taxableTax);
			else
				cm.Parameters.AddWithValue("@TaxableTax", DBNull.Value);

            
			if (_taxableTotal != 0)
				cm.Parameters.AddWithValue("@TaxableTotal", _taxableTotal);
			else
				cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value);

            
			if (_nonTaxableSubtotal != 0)
				cm.Parameters.AddWithValue("@NonTaxableSubtotal", _nonTaxableSubtotal);
			else
				cm.Parameters.AddWithValue("@NonTaxableSubtotal", DBNull.Value);

            
			if (_nonTaxableTax != 0)
				cm.Parameters.AddWithValue("@NonTaxableTax", _nonTaxableTax);
			else
				cm.Parameters.AddWithValue("@NonTaxableTax", DBNull.Value);

            
			if (_nonTaxableTotal != 0)
				cm.Parameters.AddWithValue("@NonTaxableTotal", _nonTaxableTotal);
			else
				cm.Parameters.AddWithValue("@NonTaxableTotal", DBNull.Value);

            
			if (_totalSubtotal != 0)
				cm.Parameters.AddWithValue("@TotalSubtotal", _totalSubtotal);
			else
				cm.Parameters.AddWithValue("@TotalSubtotal", DBNull.Value);

            
			if (_totalTax != 0)
				cm.Parameters.AddWithValue("@TotalTax", _totalTax);
			else
				cm.Parameters.AddWithValue("@TotalTax", DBNull.Value);

            
			if (_totalTotal != 0)
				cm.Parameters.AddWithValue("@TotalTotal", _totalTotal);
			else
				cm.Parameters.AddWithValue("@TotalTotal", DBNull.Value);

            
			if (_invoiceNumber != 0)
				cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
			else
				cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);

            
			if (_amountAccount != 0)
				cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
			else
				cm.Parameters.AddWithValue("@AmountAccount", DBNull.Value);

            
			if (_amountTendered != 0)
				cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
			else
				cm.Parameters.AddWithValue("@AmountTendered", DBNull.Value);

            
			if (_amountChange != 0)
				cm.Parameters.AddWithValue("@AmountChange", _amountChange);
			else
				cm.Parameters.AddWithValue("@AmountChange", DBNull.Value);

            
			if (_taxableAmount != 0)
				cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
			else
				cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);

            
			if (_nonTaxableAmount != 0)
				cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
			else
				cm.Parameters.AddWithValue("@NonTaxableAmount", DBNull.Value);

          
			if (_paymentTerms.Length > 0)
				cm.Parameters.AddWithValue("@PaymentTerms", _paymentTerms);
			else
				cm.Parameters.AddWithValue("@PaymentTerms", DBNull.Value);

            if (_billingFrequencyId != 0)
            {
                cm.Parameters.AddWithValue("@BillingFrequencyID", _billingFrequencyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@BillingFrequencyID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("NonRecurringInvoice", _nonRecurringInvoice);
            cm.Parameters.AddWithValue("PrintMemoOnInvoice", _printMemoOnInvoice);
            // Registered as an output parameter. The procedure's value replaces what is passed
            // here, and ExecuteInsert reads it back after the call.
            cm.Parameters.AddWithValue("@NewLeaseInvoiceDocument_ID", _leaseinvoicedocumentId);
            cm.Parameters["@NewLeaseInvoiceDocument_ID"].Direction = System.Data.ParameterDirection.Output;
        }
		#endregion
		#region Data Access - Update
		/// <summary>
		/// Returns early when nothing has changed. The header is written only when its own fields
		/// changed, while the lines are saved whenever this method gets past the first check.
		/// </summary>
		internal void Update(SqlTransaction tr, IMasterDocument parent)
		{
			if (!IsDirty)
				return;

			if (base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
				MarkOld();
			}
			UpdateChildren(tr);
		}

		/// <summary>
		/// The modified user and time are refreshed in the fields before the parameters are built,
		/// so the update sends them. The fields are set directly, and the MarkOld that follows
		/// clears the dirty flag anyway.
		/// </summary>
		private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
		{
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(System.DateTime.Now);
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdateLeaseInvoiceDocument";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();			
			}
		}

		/// <summary>
		/// Mirrors the insert parameters but adds the key and sends the stored _documentId instead
		/// of taking it from the parent. There is no output parameter, and the two boolean flags
		/// are sent as they stand.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
		{
			cm.Parameters.AddWithValue("@LeaseInvoiceDocument_ID", _leaseinvoicedocumentId);
			cm.Parameters.AddWithValue("@Document_ID", _documentId);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@Contract_ID", _contractId);
			cm.Parameters.AddWithValue("@ContractNumber", _contractNumber);
			cm.Parameters.AddWithValue("@ContractDate", _contractDate.DBValue);
			cm.Parameters.AddWithValue("@Customer_ID", _customerId);

			if (_invoiceStatus != LeaseInvoiceMaster.eInvoiceStatus.eOpen)
				cm.Parameters.AddWithValue("@InvoiceStatus", _invoiceStatus);
			else
				cm.Parameters.AddWithValue("@InvoiceStatus", DBNull.Value);

			if (_salesmanId != 0)
				cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
			else
				cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);

			cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);

			if (_memo.Length > 0)
				cm.Parameters.AddWithValue("@Memo", _memo);
			else
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);

			if (_customerName.Length > 0)
				cm.Parameters.AddWithValue("@CustomerName", _customerName);
			else
				cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);

			if (_customerAddress1.Length > 0)
				cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
			else
				cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value);

			if (_customerAddress2.Length > 0)
				cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
			else
				cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value);

			if (_customerCity.Length > 0)
				cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
			else
				cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);

			if (_customerState.Length > 0)
				cm.Parameters.AddWithValue("@CustomerState", _customerState);
			else
				cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);

			if (_customerZip.Length > 0)
				cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
			else
				cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);

			if (_customerContact.Length > 0)
				cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
			else
				cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);

			cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);

			if (_balance != 0)
				cm.Parameters.AddWithValue("@Balance", _balance);
			else
				cm.Parameters.AddWithValue("@Balance", DBNull.Value);

			if (_taxRate != 0)
				cm.Parameters.AddWithValue("@TaxRate", _taxRate);
			else
				cm.Parameters.AddWithValue("@TaxRate", DBNull.Value);

			if (_taxstatusId != 0)
				cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
			else
				cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);

			cm.Parameters.AddWithValue("@Created_By", _createdBy);
			cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

			if (_taxableSubtotal != 0)
				cm.Parameters.AddWithValue("@TaxableSubtotal", _taxableSubtotal);
			else
				cm.Parameters.AddWithValue("@TaxableSubtotal", DBNull.Value);

			if (_taxableTax != 0)
				cm.Parameters.AddWithValue("@TaxableTax", _taxableTax);
			else
				cm.Parameters.AddWithValue("@TaxableTax", DBNull.Value);

			if (_taxableTotal != 0)
				cm.Parameters.AddWithValue("@TaxableTotal", _taxableTotal);
			else
				cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value);

			if (_nonTaxableSubtotal != 0)
				cm.Parameters.AddWithValue("@NonTaxableSubtotal", _nonTaxableSubtotal);
			else
				cm.Parameters.AddWithValue("@NonTaxableSubtotal", DBNull.Value);

			if (_nonTaxableTax != 0)
				cm.Parameters.AddWithValue("@NonTaxableTax", _nonTaxableTax);
			else
				cm.Parameters.AddWithValue("@NonTaxableTax", DBNull.Value);

			if (_nonTaxableTotal != 0)
				cm.Parameters.AddWithValue("@NonTaxableTotal", _nonTaxableTotal);
			else
				cm.Parameters.AddWithValue("@NonTaxableTotal", DBNull.Value);

			if (_totalSubtotal != 0)
				cm.Parameters.AddWithValue("@TotalSubtotal", _totalSubtotal);
			else
				cm.Parameters.AddWithValue("@TotalSubtotal", DBNull.Value);

			if (_totalTax != 0)
				cm.Parameters.AddWithValue("@TotalTax", _totalTax);
			else
				cm.Parameters.AddWithValue("@TotalTax", DBNull.Value);

			if (_totalTotal != 0)
				cm.Parameters.AddWithValue("@TotalTotal", _totalTotal);
			else
				cm.Parameters.AddWithValue("@TotalTotal", DBNull.Value);

			if (_invoiceNumber != 0)
				cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
			else
				cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);

			if (_amountAccount != 0)
				cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
			else
				cm.Parameters.AddWithValue("@AmountAccount", DBNull.Value);

			if (_amountTendered != 0)
				cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
			else
				cm.Parameters.AddWithValue("@AmountTendered", DBNull.Value);

			if (_amountChange != 0)
				cm.Parameters.AddWithValue("@AmountChange", _amountChange);
			else
				cm.Parameters.AddWithValue("@AmountChange", DBNull.Value);

			if (_taxableAmount != 0)
				cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
			else
				cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);

			if (_nonTaxableAmount != 0)
				cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
			else
				cm.Parameters.AddWithValue("@NonTaxableAmount", DBNull.Value);

			if (_paymentTerms.Length > 0)
				cm.Parameters.AddWithValue("@PaymentTerms", _paymentTerms);
			else
				cm.Parameters.AddWithValue("@PaymentTerms", DBNull.Value);
            cm.Parameters.AddWithValue("NonRecurringInvoice", _nonRecurringInvoice);
            if (_billingFrequencyId != 0)
            {
                cm.Parameters.AddWithValue("@BillingFrequencyID", _billingFrequencyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@BillingFrequencyID", DBNull.Value);
            }

            cm.Parameters.AddWithValue("PrintMemoOnInvoice", (_printMemoOnInvoice));
        }

		/// <summary>
		/// Passes the same transaction and this document to the detail collection, so the line
		/// writes share the header's transaction.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
			_details.Update(tr, this);
		}
		#endregion
		#region Data Access - Delete
		/// <summary>
		/// Nothing is deleted for a document that has no changes or was never saved. After the
		/// delete procedure runs, MarkNew flags the object as new again, so it reports IsNew and
		/// ReadOnly turns false.
		/// </summary>
		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty)
				return;
			if (IsNew)
				return;

			ExecuteDelete(tr);
            MarkNew();
		}

		/// <summary>
		/// Sends only the key to the delete procedure; the detail lines are not touched from here.
		/// </summary>
		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeleteLeaseInvoiceDocument";
				cm.Parameters.AddWithValue("@LeaseInvoiceDocument_ID", _leaseinvoicedocumentId);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
