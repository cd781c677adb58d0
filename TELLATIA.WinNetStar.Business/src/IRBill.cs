/*
 * Models an item receipt bill as a CSLA child business object. It holds the supplier, date,
 * currency and allocation header fields, plus a collection of detail lines and a collection of
 * scheduled payments. The bill builds detail lines from purchase order lines or customer order
 * items, then spreads a lump allocation amount and a currency adjustment across those lines. It
 * loads from a SafeDataReader that returns the bill row followed by two result sets for the
 * children. It saves through stored procedures inside a caller's SqlTransaction and keeps the
 * returned check stamp for the next update. After its own row is written, it saves the details and
 * then the scheduled payments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Item Receipt Bill
    /// </summary>
    [Serializable()] public class IRBill : BusinessBase<IRBill>

	{
		#region Business Methods
/// <summary>
/// Sets each line's currency adjustment to SubTotalAfterAllocation times (rate minus 1), then
/// rebuilds DetailTotal from the cent-rounded extension, the allocation and that adjustment. Any
/// exception returns false, and lines already visited keep their new values.
/// </summary>
public bool CalculateCurrencyAdjustment() {
            try {
                foreach (IRBillDetail ibd in Details) {
                    // Example: rate 1.25 and SubTotalAfterAllocation 100 give 125 - 100 = 25. The
                    // default rate of 1 gives 0. Convert.ToDecimal throws for a rate that decimal
                    // cannot hold, which lands in the catch.
                    ibd.CurrencyAdjustment = ibd.SubTotalAfterAllocation * Convert.ToDecimal(CurrencyExchangeRate) - ibd.SubTotalAfterAllocation;
                    // Only Quantity × UnitCost is rounded to two places; Allocation and
                    // CurrencyAdjustment are added as they stand.
                    ibd.DetailTotal = (decimal)SqlDecimal.Round(ibd.Quantity * ibd.UnitCost, 2) + ibd.Allocation + ibd.CurrencyAdjustment;
                }
                return true;
            }
            catch {
                return false;
            }
        }
        
        /// <summary>
        /// Spreads AllocationAmount across lines not flagged IgnoreAllocation, in proportion to
        /// weight, cost or quantity. It rounds each share to cents and then pushes the rounding
        /// remainder onto the line with the largest share. It returns false if any step throws,
        /// leaving lines partly updated.
        /// </summary>
        public bool CalculateAllocation() {
            try {
                // Every line is reset first, including ignored ones, so a previous allocation
                // never survives a recalculation. The DetailTotal set here excludes any currency
                // adjustment.
                foreach (IRBillDetail ibd in Details) {
                    ibd.Allocation = 0;
                    ibd.DetailTotal = (decimal)SqlDecimal.Round(ibd.Quantity * ibd.UnitCost, 2);
                }
                
                // With nothing to allocate, the method ends here and every line keeps only its
                // rounded extension as DetailTotal.
                if (AllocationAmount == 0)
                    return true;
                
                decimal TotalAllocation;
                decimal TotalExtendedWeight = 0;
                decimal TotalExtendedCost = 0;
                decimal TotalQuantity = 0;
                
                // The denominators are summed over non-ignored lines only, so ignored lines
                // neither receive a share nor dilute the others.
                foreach (IRBillDetail ibd in Details) {
                    if (!ibd.IgnoreAllocation) {
                        TotalExtendedWeight += ibd.ExtendedWeight;
                        TotalExtendedCost += ibd.ExtendedCost;
                        TotalQuantity += ibd.Quantity;
                    }
                }
                
                TotalAllocation = 0;
                
                foreach (IRBillDetail ibd in Details) {
                    if (!ibd.IgnoreAllocation) {
                        // "ExtendedWeight" and "ExtendedDollars" select those bases; any other
                        // value, including the empty default, allocates by quantity.
                        switch (AllocationType) {
                            case "ExtendedWeight":
                                // A zero denominator makes the decimal division throw, and the
                                // catch turns that into false. Example: 100.00 over three lines of
                                // equal weight gives 33.33 each, for a total of 99.99.
                                ibd.Allocation = (decimal)SqlDecimal.Round((AllocationAmount * (ibd.ExtendedWeight / TotalExtendedWeight)), 2);
                                break;
                            case "ExtendedDollars":
                                ibd.Allocation = (decimal)SqlDecimal.Round((AllocationAmount * (ibd.ExtendedCost / TotalExtendedCost)), 2);
                                break;
                            default:
                                ibd.Allocation = (decimal)SqlDecimal.Round((AllocationAmount * (ibd.Quantity / TotalQuantity)), 2);
                                break;
                        }
                        
                        // The currency adjustment is recomputed inline from
                        // SubTotalAfterAllocation. It is added to DetailTotal, but
                        // ibd.CurrencyAdjustment itself is not updated.
                        ibd.DetailTotal = (decimal)SqlDecimal.Round(ibd.Quantity * ibd.UnitCost, 2) + ibd.Allocation + (ibd.SubTotalAfterAllocation * Convert.ToDecimal(CurrencyExchangeRate) - ibd.SubTotalAfterAllocation);
                        
                        TotalAllocation += ibd.Allocation;
                    }
                }
                
                // This is the rounding gap; in the three-line example it is 100.00 - 99.99 = 0.01.
                decimal TotalAllocationMissing = AllocationAmount - TotalAllocation;
                
                if (TotalAllocationMissing != 0) {
                    IRBillDetail MaxAllocationDetail = null;
                    // Seeding with the remainder means only a line whose absolute allocation
                    // exceeds the absolute remainder can take it. Because the comparison is
                    // strict, the first of several equal lines wins.
                    decimal MaxAllocationValue = TotalAllocationMissing;
                    foreach (IRBillDetail ibd in Details) {
                        if (!ibd.IgnoreAllocation && (ibd.Allocation != 0) && (Math.Abs(ibd.Allocation) > Math.Abs(MaxAllocationValue))) {
                            MaxAllocationDetail = ibd;
                            MaxAllocationValue = ibd.Allocation;
                        }
                    }
                    // If no line qualifies, the remainder stays unassigned and the method still
                    // returns true.
                    if (MaxAllocationDetail != null) {
                        MaxAllocationDetail.Allocation += TotalAllocationMissing;
                        // DetailTotal is rebuilt with the same formula as above so it reflects the
                        // adjusted allocation.
                        MaxAllocationDetail.DetailTotal = (decimal)SqlDecimal.Round(MaxAllocationDetail.Quantity * MaxAllocationDetail.UnitCost, 2) + MaxAllocationDetail.Allocation + (MaxAllocationDetail.SubTotalAfterAllocation * Convert.ToDecimal(CurrencyExchangeRate) - MaxAllocationDetail.SubTotalAfterAllocation);
                    }
                }
            }
            catch {
                return false;
            }
            return true;
        }
 /// <summary>
 /// Marks the bill and each detail line as new, so the next save inserts them rather than updating
 /// existing rows. Scheduled payments are not touched here.
 /// </summary>
 public void CopyNew() {
            
            this.MarkNew();
            
            foreach (IRBillDetail ibd in this.Details) {
                ibd.CopyNew();
            }
        }
   /// <summary>
   /// The setters in this region skip CanWriteProperty and, for strings, do not map null to empty,
   /// unlike the setters in the Properties region.
   /// </summary>
   public int LiabilityAccountID {
            get {
                return _liabilityAccountID;
            }
            set {
                if (!_liabilityAccountID.Equals(value)) {
                    _liabilityAccountID = value;
                    PropertyHasChanged("LiabilityAccountID");
                }
            }
        }
        
        public string AllocationDescription {
            get {
                return _allocationDescription;
            }
            set {
                if (!_allocationDescription.Equals(value)) {
                    _allocationDescription = value;
                    PropertyHasChanged("AllocationDescription");
                }
            }
        }
        
        /// <summary>
        /// This is the total that CalculateAllocation spreads over the lines; setting it does not
        /// trigger a recalculation.
        /// </summary>
        public decimal AllocationAmount {
            get {
                return _allocationAmount;
            }
            set {
                if (!_allocationAmount.Equals(value)) {
                    _allocationAmount = value;
                    PropertyHasChanged("AllocationAmount");
                }
            }
        }
        
        public string AllocationMemo {
            get {
                return _allocationMemo;
            }
            set {
                if (!_allocationMemo.Equals(value)) {
                    _allocationMemo = value;
                    PropertyHasChanged("AllocationMemo");
                }
            }
        }
        
        /// <summary>
        /// CalculateAllocation recognises "ExtendedWeight" and "ExtendedDollars" here; any other
        /// value allocates by quantity.
        /// </summary>
        public string AllocationType {
            get {
                return _allocationType;
            }
            set {
                if (!_allocationType.Equals(value)) {
                    _allocationType = value;
                    PropertyHasChanged("AllocationType");
                }
            }
        }
        #endregion
        
        #region Members
        
        private int _id;
        private int _documentID;
        private int _supplierID;
        private string _supplierName = string.Empty;
        private string _address1 = string.Empty;
        private string _address2 = string.Empty;
        private string _city = string.Empty;
        private string _state = string.Empty;
        private string _postalCode = string.Empty;
        private string _supplierReference = string.Empty;
        /// <summary>
        /// New bills default DueDate, LastModifiedDate and SupplierInvoiceDate to today;
        /// FetchObject overwrites all three.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(System.DateTime.Today);
        private string _status = string.Empty;
        private string _memo = string.Empty;
        private int _paymentTermsID;
        /// <summary>
        /// This is captured from the current CSLA principal when the object is constructed, and the
        /// StringRequired rule on LastModifiedBy depends on it.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        private decimal _iROpenAmount;
        /// <summary>
        /// Excluded from CSLA n-level undo, so cancelling edits cannot roll back the stamp last
        /// returned by the database.
        /// </summary>
        [NotUndoable()]
        private byte[] _checkStamp = new byte[8];
        private string _subtype = "Item Receipt";
        private string _currencyID = string.Empty;
        /// <summary>
        /// A rate of 1 makes every currency adjustment zero, because the calculations multiply by
        /// (rate - 1).
        /// </summary>
        private double _currencyExchangeRate = 1;
        private SmartDate _supplierInvoiceDate = new SmartDate(System.DateTime.Today);
        
        private int _liabilityAccountID;
        private string _allocationDescription = string.Empty;
        private decimal _allocationAmount;
        private string _allocationMemo = string.Empty;
        private string _allocationType = string.Empty;
        
        /// <summary>
        /// Both child collections start empty; FetchChildren replaces them with the loaded lists
        /// when children are requested.
        /// </summary>
        private IRBillDetails _details = IRBillDetails.NewIRBillDetails();
        private ScheduledPayments _scheduledPayments = Business.ScheduledPayments.NewScheduledPayments();
        
        
		#endregion
		
        #region Properties
		
		
		/// <summary>
		/// This marks ID as the primary key and an identity column for data-bound designers. The
		/// value comes only from the reader or from the insert's output parameter.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int ID 
		{
				get
				{
						CanReadProperty("ID", true);
						return _id;
				}

			
		}
		
		
		/// <summary>
		/// Concatenates the bill's broken rule descriptions, then each detail line's, one per line.
		/// The result is an empty string when nothing is broken. Scheduled payments are not
		/// inspected.
		/// </summary>
		public string BrokenRules 
		{
		        get
		        {
			            StringBuilder ErrMsg= new StringBuilder();
			            			            
			            foreach (Csla.Validation.BrokenRule err in this.BrokenRulesCollection)
			            {
			                ErrMsg.Append(err.Description + System.Environment.NewLine);
			            }

			            foreach (IRBillDetail ibd in Details)
                        {
                            foreach (Csla.Validation.BrokenRule err in ibd.BrokenRulesCollection)
                            {
			                    ErrMsg.Append(err.Description + System.Environment.NewLine);
			                }
                        }
			            
			            return ErrMsg.ToString(); 
			            
		        }
		}
	
		
		/// <summary>
		/// Each property in this region follows one pattern. CanReadProperty or CanWriteProperty is
		/// called with true, so a denied access throws. The field changes only when the value
		/// differs, and PropertyHasChanged then marks the object dirty, reruns that property's
		/// rules and raises change notification.
		/// </summary>
		public int DocumentID 
		{
				get
				{
						CanReadProperty("DocumentID", true);
						return _documentID;
				} 
				set
				{			
						CanWriteProperty("DocumentID", true);
						if(!_documentID.Equals(value))
						{
    						_documentID = value;
	                        PropertyHasChanged("DocumentID");
						}
				}
		}
		
		public int SupplierID 
		{
				get
				{
						CanReadProperty("SupplierID", true);
						return _supplierID;
				} 
				set
				{			
						CanWriteProperty("SupplierID", true);
						if(!_supplierID.Equals(value))
						{
    						_supplierID = value;
	                        PropertyHasChanged("SupplierID");
						}
				}
		}
		
		public string SupplierName 
		{
				get
				{
						CanReadProperty("SupplierName", true);
						return _supplierName;
				} 
				set
				{			
						CanWriteProperty("SupplierName", true);
						// Null is mapped to empty so that the Equals call below and the later
						// Length checks in the parameter builders never see null.
						if(value== null)
						    value= string.Empty;
						
						if(!_supplierName.Equals(value))
						{
    						_supplierName = value;
	                        PropertyHasChanged("SupplierName");
						}
				}
		}
		
		public string Address1 
		{
				get
				{
						CanReadProperty("Address1", true);
						return _address1;
				} 
				set
				{			
						CanWriteProperty("Address1", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_address1.Equals(value))
						{
    						_address1 = value;
	                        PropertyHasChanged("Address1");
						}
				}
		}
		
		public string Address2 
		{
				get
				{
						CanReadProperty("Address2", true);
						return _address2;
				} 
				set
				{			
						CanWriteProperty("Address2", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_address2.Equals(value))
						{
    						_address2 = value;
	                        PropertyHasChanged("Address2");
						}
				}
		}
		
		public string City 
		{
				get
				{
						CanReadProperty("City", true);
						return _city;
				} 
				set
				{			
						CanWriteProperty("City", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_city.Equals(value))
						{
    						_city = value;
	                        PropertyHasChanged("City");
						}
				}
		}
		
		public string State 
		{
				get
				{
						CanReadProperty("State", true);
						return _state;
				} 
				set
				{			
						CanWriteProperty("State", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_state.Equals(value))
						{
    						_state = value;
	                        PropertyHasChanged("State");
						}
				}
		}
		
		public string PostalCode 
		{
				get
				{
						CanReadProperty("PostalCode", true);
						return _postalCode;
				} 
				set
				{			
						CanWriteProperty("PostalCode", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_postalCode.Equals(value))
						{
    						_postalCode = value;
	                        PropertyHasChanged("PostalCode");
						}
				}
		}
		
		public string SupplierReference 
		{
				get
				{
						CanReadProperty("SupplierReference", true);
						return _supplierReference;
				} 
				set
				{			
						CanWriteProperty("SupplierReference", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_supplierReference.Equals(value))
						{
    						_supplierReference = value;
	                        PropertyHasChanged("SupplierReference");
						}
				}
		}
		
		/// <summary>
		/// This is the same stored date as DueDateString, viewed as a DateTime; setting it replaces
		/// the SmartDate wholesale.
		/// </summary>
		public System.DateTime DueDate 
		{
				get
				{
						CanReadProperty("DueDate", true);
						return _dueDate.Date;
				} 
				set
				{			
						CanWriteProperty("DueDate", true);
						if(!_dueDate.Date.Equals(value))
						{
						    _dueDate=new SmartDate(value);
	                        PropertyHasChanged("DueDate");
						}
				}
		}
		public System.DateTime SupplierInvoiceDate 
		{
				get
				{
						CanReadProperty("SupplierInvoiceDate", true);
						return _supplierInvoiceDate.Date;
				} 
				set
				{			
						CanWriteProperty("SupplierInvoiceDate", true);
						if(!_supplierInvoiceDate.Date.Equals(value))
						{
						    _supplierInvoiceDate=new SmartDate(value);
	                        PropertyHasChanged("SupplierInvoiceDate");
						}
				}
		}
		
		
		/// <summary>
		/// A text view of _dueDate; the StringRequired rule is registered on this name rather than
		/// on DueDate.
		/// </summary>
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
                        if(value== null)
                            value= string.Empty;
                        if (!_dueDate.Equals(value))
                    {
                            // Assigning Text makes SmartDate parse the string into the shared
                            // _dueDate, so DueDate changes too.
                            _dueDate.Text = value;
                        PropertyHasChanged("DueDateString");
                    }
                }
        }

		public string Status 
		{
				get
				{
						CanReadProperty("Status", true);
						return _status;
				} 
				set
				{			
						CanWriteProperty("Status", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_status.Equals(value))
						{
    						_status = value;
	                        PropertyHasChanged("Status");
						}
				}
		}
		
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
						if(value== null)
						    value= string.Empty;
						
						if(!_memo.Equals(value))
						{
    						_memo = value;
	                        PropertyHasChanged("Memo");
						}
				}
		}
		
		public int PaymentTermsID 
		{
				get
				{
						CanReadProperty("PaymentTermsID", true);
						return _paymentTermsID;
				} 
				set
				{			
						CanWriteProperty("PaymentTermsID", true);
						if(!_paymentTermsID.Equals(value))
						{
    						_paymentTermsID = value;
	                        PropertyHasChanged("PaymentTermsID");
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
						if(value== null)
						    value= string.Empty;
						
						if(!_lastModifiedBy.Equals(value))
						{
    						_lastModifiedBy = value;
	                        PropertyHasChanged("LastModifiedBy");
						}
				}
		}
		
		/// <summary>
		/// This property is read-only; the date can only be changed through LastModifiedDateString
		/// or by loading from the reader.
		/// </summary>
		public System.DateTime LastModifiedDate 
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
                        if(value== null)
                            value= string.Empty;
                        if (!_lastModifiedDate.Equals(value))
                    {
                            _lastModifiedDate.Text = value;
                        PropertyHasChanged("LastModifiedDateString");
                    }
                }
        }
		
		public decimal IROpenAmount 
		{
				get
				{
						CanReadProperty("IROpenAmount", true);
						return _iROpenAmount;
				} 
				set
				{			
						CanWriteProperty("IROpenAmount", true);
						if(!_iROpenAmount.Equals(value))
						{
    						_iROpenAmount = value;
	                        PropertyHasChanged("IROpenAmount");
						}
				}
		}
		
		public string Subtype 
		{
				get
				{
						CanReadProperty("Subtype", true);
						return _subtype;
				} 
				set
				{			
						CanWriteProperty("Subtype", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_subtype.Equals(value))
						{
    						_subtype = value;
	                        PropertyHasChanged("Subtype");
						}
				}
		}
		
		public string CurrencyID 
		{
				get
				{
						CanReadProperty("CurrencyID", true);
						return _currencyID;
				} 
				set
				{			
						CanWriteProperty("CurrencyID", true);
						if(value== null)
						    value= string.Empty;
						
						if(!_currencyID.Equals(value))
						{
    						_currencyID = value;
	                        PropertyHasChanged("CurrencyID");
						}
				}
		}
		
		/// <summary>
		/// This is the multiplier used by both calculation methods. A value of 0 is saved as DBNull
		/// by the parameter builders.
		/// </summary>
		public double CurrencyExchangeRate 
		{
				get
				{
						CanReadProperty("CurrencyExchangeRate", true);
						return _currencyExchangeRate;
				} 
				set
				{			
						CanWriteProperty("CurrencyExchangeRate", true);
						if(!_currencyExchangeRate.Equals(value))
						{
    						_currencyExchangeRate = value;
	                        PropertyHasChanged("CurrencyExchangeRate");
						}
				}
		}
		
		
		
		
		/// <summary>
		/// The getter returns the live collection reference, so callers add and remove lines
		/// directly. FetchChildren can swap the instance, so holders of an old reference would miss
		/// the new one.
		/// </summary>
		public IRBillDetails Details 
		{
				get
				{
				    CanReadProperty("Details", true);
					return _details;
				}
		}

		/// <summary>
		/// Unlike Details, this getter performs no CanReadProperty check.
		/// </summary>
		public ScheduledPayments ScheduledPayments {
			get { return _scheduledPayments; }
		}
		#endregion


		#region Appended Overrides
		/// <summary>
		/// Details are included, so an invalid line makes the bill invalid, but scheduled payments
		/// are not consulted.
		/// </summary>
		public override bool IsValid {
			get {
				return base.IsValid && this._details.IsValid;
			}
		}



		/// <summary>
		/// Children are included, so Insert and Update proceed when only a line or a scheduled
		/// payment changed.
		/// </summary>
		public override bool IsDirty {
			get {
				return base.IsDirty || this._details.IsDirty || this._scheduledPayments.IsDirty;
			}
		}

		/// <summary>
		/// CSLA uses this value for object identity; every unsaved bill reports 0 until
		/// ExecuteInsert sets _id.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}
		#endregion

		#region Validation Rules
		/// <summary>
		/// Registers the two custom rules, each tied to the property whose change reruns it.
		/// </summary>
		private void AddCustomRules()
		{
			ValidationRules.AddRule<IRBill>(new RuleHandler<IRBill, RuleArgs>(SupplierReq<IRBill>), "SupplierID");
			ValidationRules.AddRule<IRBill>(new RuleHandler<IRBill, RuleArgs>(PmtTermReq<IRBill>), "PaymentTermsID");
		}

		/// <summary>
		/// These are length and required checks on header strings; CurrencyID is limited to three
		/// characters.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "SupplierName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SupplierName", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address1", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address2", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 60));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PostalCode", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SupplierReference", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "DueDateString");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Status", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
			ValidationRules.AddRule(CommonRules.StringRequired, "Subtype");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Subtype", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrencyID", 3));
		}

		/// <summary>
		/// SupplierID defaults to 0, so a new bill breaks this rule until a supplier is assigned.
		/// The message names the supplier name even though the check is on the ID.
		/// </summary>
		private static bool SupplierReq<T>(T target, RuleArgs e) where T : IRBill
		{
			if (target.SupplierID <= 0)
			{
				e.Description = "Supplier Name is required";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Like SupplierReq, this fails on the default of 0, so payment terms must be set before
		/// the bill is valid.
		/// </summary>
		private static bool PmtTermReq<T>(T target, RuleArgs e) where T : IRBill
		{
			if (target.PaymentTermsID <= 0)
			{
				e.Description = "Payment Terms is a required field";
				return false;
			}
			return true;
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		/// <summary>
		/// No roles are registered, so the CanReadProperty and CanWriteProperty calls receive no
		/// per-property restrictions from this class.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}
		#endregion


		#region Common factory Methods
/// <summary>
/// These factories are internal, so bills are created and loaded by the owning document code rather
/// than by callers directly.
/// </summary>
internal static IRBill NewIRBill()
		{
			return new IRBill();
		}


		internal static IRBill GetIRBill(SafeDataReader dr, bool loadchildren)
		{
			return new IRBill(dr, loadchildren);
		}

		#endregion

		#region Constructors
		private IRBill()
		{
		    // Rules are checked at once, so a new bill reports its required-field failures before
		    // any edit is made.
		    ValidationRules.CheckRules();
		    MarkAsChild();
		}

		private IRBill(SafeDataReader dr, bool loadchildren)
		{
			MarkAsChild();
			// Marking as child comes first so the loaded object is treated as owned by its parent
			// from the start.
			Fetch(dr, loadchildren);

		}
		#endregion
		#region DataAccessMethods
		/// <summary>
		/// Removes every detail line of this bill. When a Transaction is given, it also removes
		/// from it each detail whose DocumentLineID is not -1, keeping those that are. Both loops
		/// run from the last index down so that removals do not shift entries not yet visited.
		/// </summary>
		public void ClearDetails(Transaction t)
        {
            for (int i = _details.Count - 1; i >= 0; i--)
            {
                _details.RemoveAt(i);
            }
            if (t != null)
            {
                for (int i = t.Details.Count - 1; i >= 0; i--)
                {
                    if (t.Details[i].DocumentLineID != -1)
                    {
                        t.Details.RemoveAt(i);
                    }
                }
            }
        }
        
        /// <summary>
        /// Merges customer order items into the detail lines. An item already present, matched on
        /// customer order ID and PO line ID, only has its UnitList refreshed; any other item
        /// becomes a new auto-added line with quantity 0. The product list is fetched once, only
        /// when the lookup yields search entries, and is used to look up bins.
        /// </summary>
        public void CreateDetailsFromCustomerOrder(CustomerOrderLookupIR lkp, Int32 companyid, Int32 locationid) {
            ProductListSearch pls = lkp.GetProductSearchList();
            ProductList pl = null;
            if (pls.Count > 0) {
                pl = ProductList.GetDynamicProductList(companyid, locationid, locationid, 0, "", "", 0, "", false, false, "--POS", true, pls, 0, 0, 0, 0, 0, 0, Guid.Empty, false, false, null, null, null);
            }
    
            foreach (CustomerOrderItemIR coii in lkp) {
                bool FoundNdx = false;
                foreach (IRBillDetail ibd in this.Details) {
                    // Both IDs must match; the same PO line under another customer order becomes a
                    // separate line.
                    if (ibd.CustomerorderId == coii.CustomerorderId && ibd.DetailPOLineID == coii.PolineId) {
                        FoundNdx = true;
                        ibd.UnitList = coii.List;
                        break;
                    }
                }

                if (!FoundNdx) {
                    IRBillDetail ibd = this.Details.AddNew();
                
                    ibd.DetailType = Business.IRBillDetail.IRBillTypes.Item.ToString();
                    ibd.DetailItemID = coii.ItemId;
                    // Example: part number "A1", vendor "V" and division "D" give "A1-V-D"; an
                    // empty division gives "A1-V".
                    ibd.DetailItemName = coii.PartNumber + "-" + coii.OEMVendor;
                    if (!String.IsNullOrEmpty(coii.OEMDivision)) {
                        ibd.DetailItemName += "-" + coii.OEMDivision;
                    }
                    ibd.DetailDescription = coii.PartDescription;
                    ibd.DetailMemo = coii.Memo;
                    ibd.OrderType = "Customer Order";
                    ibd.ReferenceID = coii.CustomerId;
                    ibd.ReferenceDescription = coii.CustomerName;
                    
                    // Quantity starts at 0 and the quantity still owed goes to QuantityNeeded. As
                    // a result, DetailTotal starts as 0 plus the line's current
                    // CurrencyAdjustment.
                    ibd.Quantity = 0;
                    ibd.QuantityNeeded = coii.QuantityRemaining;
                    ibd.UnitCost = coii.Cost;
                    ibd.UnitList = coii.List;
                    ibd.DetailTotal = (decimal)SqlDecimal.Round((ibd.Quantity * ibd.UnitCost), 2) + ibd.CurrencyAdjustment;
                    ibd.DetailPONumber = coii.PONumber;
                    ibd.DetailPOID = coii.PoId;
                    ibd.DetailPOLineID = coii.PolineId;
                    ibd.IsDropShip = false;
                    ibd.POSDetailID = coii.OrigindocumentdetailId;
                    
                    // The product list's bin is preferred. The order item's bin is used when the
                    // product is not found or the lookup throws. When no product list was fetched,
                    // PrimaryBin is left unassigned.
                    try {
                        if (pl != null) {
                            ProductItem pi = pl.GetProductItemByDetailID(coii.ItemId);
                            if (pi != null) {
                                ibd.PrimaryBin = pi.PrimaryBin;
                            }
                            else {
                                ibd.PrimaryBin = coii.PrimaryBin;
                            }
                        }
                    }
                    catch {
                        ibd.PrimaryBin = coii.PrimaryBin;
                    }
                    ibd.CustomerorderId = coii.CustomerorderId;
                    ibd.SourceDocNumber = coii.OriginDocumentNumber;
                    ibd.SourceDocType = coii.OriginDocumentTypeString;
                    ibd.LocationId = coii.LocationId;
                    ibd.OverrideLocationId = coii.OverrideLocationId;
                    ibd.LocationId = coii.LocationId;
                    ibd.AutoAdded = true;
                }
            }
        }
        
        /// <summary>
        /// Adds one detail line for each open purchase order line, optionally limited to the IDs in
        /// PODetailIDList. Each line copies the remaining quantity, the discounted cost, the order
        /// type and reference, the core cost, the bin, the source document, the weight and the
        /// location data. The product list is fetched once up front and shared by the core cost and
        /// bin lookups.
        /// </summary>
        public void CreateDetailsFromPO(PODocument po, Business.CompanyPrefsCRM companyPrefsCRM, ArrayList PODetailIDList, string GlobalMemo, Int32 companyid, Int32 locationid) {
            ProductListSearch pls = po.GetProductSearchList();
            ProductList pl = null;
            if (pls.Count > 0) {
                pl = ProductList.GetDynamicProductList(companyid, locationid, locationid, 0, "", "", 0, "", false, false, "--POS", true, pls, 0, 0, 0, 0, 0, 0, Guid.Empty, false, false, null, null, null);
            }

            foreach (PurchaseOrderLine pol in po.PurchaseOrder.PurchaseOrderLines) {
                // A null list means every line of the purchase order is considered.
                if (PODetailIDList != null) {
                    bool found = false;
                    foreach(int podetailid in PODetailIDList) {
                        if (podetailid == pol.PurchaseOrderLineID) {
                            found = true;
                            break;
                        }
                    }
                    if (!found) continue;
                }

                // Skips lines with nothing left to receive, for example 10 ordered and 10
                // received, and lines whose status text contains "Closed". A negative remainder is
                // not skipped.
                if (pol.POLQuantity - pol.POLQuantityReceived == 0 || (pol.POLStatus.Contains("Closed"))) continue;

                IRBillDetail ibd = this.Details.AddNew();

                // Example: 10 ordered, 4 received and 6 previously allocated give 6 + 4 >= 10. An
                // Item line like this is treated as a plain stock order with no referenced
                // account; otherwise the PO line's own order type and reference are kept.
                if ((pol.PreviousQuantityAllocated + pol.POLQuantityReceived) >= pol.POLQuantity && pol.POLType == "Item") {
                    ibd.OrderType = "Stock Order";
                    ibd.ReferenceID = 0;
                    ibd.ReferenceDescription = string.Empty;
                }
                else {
                    ibd.OrderType = pol.POLOrderType;
                    ibd.ReferenceID = pol.POLReferencedAccountID;
                    ibd.ReferenceDescription = pol.POLReferencedAccountDescription;
                }

                // For G/L lines, the company owning the PO's location is found by scanning all
                // enterprise locations, leaving 0 if none matches. Its GL accounts are then loaded
                // to see whether this account refers to a wholegood.
                if (pol.POLType == "G/L") {
                    EnterpriseCompanyLocations ECL = EnterpriseCompanyLocations.GetEnterpriseCompanyLocations(CustomFilterCriteria.LocationSearchTypes.GetAll, 0);
                    int foundCompanyId = 0;
                    foreach (EnterpriseCompanyLocation ECLitem in ECL) {
                        if (ECLitem.LocationId == po.LocationID) {
                            foundCompanyId = ECLitem.CompanyId;
                            break;
                        }
                    }

                    GLAccounts GLA = GLAccounts.GetGLAccountsCompany(foundCompanyId);

                    GLAccount selectedItem = GLA.GetItem(pol.POLItemID);

                    // The wholegood is looked up by the PO line's referenced account ID; if found,
                    // the line is tagged as a wholegood reference and carries its make, model and
                    // serial number.
                    if (selectedItem != null && selectedItem.ReferencedTo == "Wholegood") {
                        Wholegood Whl = Wholegood.GetWholegood(pol.POLReferencedAccountID);
                        if (Whl != null) {
                            ibd.ReferenceType = Transaction.ReferenceType.eWholegood;
                            ibd.Make = pol.Make;
                            ibd.Model = pol.Model;
                            ibd.SerialNumber = Whl.SerialNumber;
                        }
                    }
                }

                ibd.DetailType = pol.POLType;
                ibd.DetailItemID = pol.POLItemID;
                ibd.DetailItemName = pol.POLNumberName;
                ibd.DetailDescription = pol.POLDescription;
                ibd.RemovedFromDocument = pol.RemovedFromDocument;
                // The memo becomes "POLMemo; SupplierLineMessage GlobalMemo", trimmed; for example
                // "A", "B" and "" give "A; B". Any exception is swallowed, leaving the memo as far
                // as it got.
                try {
                    if (!string.IsNullOrEmpty(pol.POLMemo)) {
                        ibd.DetailMemo = pol.POLMemo + "; " + pol.SupplierLineMessage;
                    }
                    else {
                        ibd.DetailMemo = pol.SupplierLineMessage;
                    }
                    ibd.DetailMemo += " " + GlobalMemo;
                    ibd.DetailMemo = ibd.DetailMemo.Trim();
                }
                catch {
                }
                // Only the unreceived remainder is proposed for receipt.
                ibd.Quantity = pol.POLQuantity - pol.POLQuantityReceived;
                ibd.UnitCost = pol.DiscountedUnitCost;
                

                try {
                    // Unless the company preference excludes it, the per-unit core cost is scaled
                    // by NumOfUnitsInCost, for example 2.50 × 4 = 10.00. A value of 0 leaves it
                    // unscaled. Any exception sets it to 0, and when no product list was fetched
                    // it is not assigned.
                    if (!companyPrefsCRM.ExcludeDisplayCoreCostIRBill) {
                        System.Console.WriteLine("  Started IRBillForm CreateDetailsFromPO.ProductItem.GetProductItem for " + ibd.DetailItemID.ToString() + ": " + System.DateTime.Now.ToString());
                        if (pl != null) {
                            ProductItem pi = pl.GetProductItemByDetailID(ibd.DetailItemID);
                            if (pi.NumOfUnitsInCost == 0) {
                                ibd.UnitCoreCost = pi.CostStorePCore;
                            }
                            else {
                                ibd.UnitCoreCost = pi.CostStorePCore * pi.NumOfUnitsInCost;
                            }
                        }

                        System.Console.WriteLine("  Ended IRBillForm CreateDetailsFromPO.ProductItem.GetProductItem for " + ibd.DetailItemID.ToString() + ": " + System.DateTime.Now.ToString());
                    }
                    else {
                        ibd.UnitCoreCost = 0;
                    }
                }
                catch {
                    ibd.UnitCoreCost = 0;
                }

                ibd.DetailPONumber = po.Document.ReferenceID;
                ibd.DetailPOID = pol.PurchaseOrderID;
                ibd.DetailPOLineID = pol.PurchaseOrderLineID;
                ibd.IsDropShip = (po.PurchaseOrder.POShipToType == "Customer");
                ibd.POSDetailID = pol.POLPOSDetailID;
                ibd.TobeorderedId = pol.TobeorderedId;
                // The bin choice works the same as in CreateDetailsFromCustomerOrder, falling back
                // to the PO line's bin code.
                try {
                    if (pl != null) {
                        ProductItem pi = pl.GetProductItemByDetailID(pol.POLItemID);
                        if (pi != null) {
                            ibd.PrimaryBin = pi.PrimaryBin;
                        }
                        else {
                            ibd.PrimaryBin = pol.POLBinCode;
                        }
                    }
                }
                catch {
                    ibd.PrimaryBin = pol.POLBinCode;
                }
                ibd.CustomerorderId = pol.CustomerorderId;
                // QuantityNeeded mirrors the proposed quantity, so both start equal to the
                // unreceived remainder.
                ibd.QuantityNeeded = ibd.Quantity;

                
                
                ibd.POSDetailReference = pol.OriginatingDocument;
                ibd.CustomerOrderDocumentNumber = pol.CustomerOrderDocumentNumber;
                ibd.CustomerOrderDocumentType = pol.CustomerOrderDocumentType;

                // The originating document text is split at its last space into a type and a
                // number, so "Work Order 1234" gives "Work Order" and 1234. A non-numeric tail
                // makes Convert.ToInt32 throw, and that exception is not caught here.
                int ndx = pol.OriginatingDocument.LastIndexOf(' ');
                if (ndx > 0) {
                    ibd.SourceDocType = pol.OriginatingDocument.Substring(0, ndx);
                    ibd.SourceDocNumber = Convert.ToInt32(pol.OriginatingDocument.Substring(ndx + 1));
                }

                ibd.InactiveItem = pol.InactiveItem;
                ibd.UnitWeight = pol.POLUnitWeight;

                // The override is cut to 10 characters, and the cut value is written back onto the
                // PO line object as well as copied to the detail.
                if (pol.KubotaOrderBinOverride.Length > 10) {
                    pol.KubotaOrderBinOverride = pol.KubotaOrderBinOverride.Substring(0, 10);
                }
                ibd.KubotaOrderBinOverride = pol.KubotaOrderBinOverride;

                // Allocation and CurrencyAdjustment are whatever the new line already holds, so
                // later CalculateAllocation or CalculateCurrencyAdjustment calls are what fill
                // them in.
                ibd.DetailTotal = (decimal)SqlDecimal.Round((ibd.Quantity * ibd.UnitCost), 2) + ibd.Allocation + ibd.CurrencyAdjustment;
                ibd.LocationId = pol.LocationId;
                ibd.OverrideLocationId = pol.OverrideLocationId;
                ibd.TransferOverrideId = pol.TransferOverrideId;
                ibd.SourceProductDetailId = pol.SourceProductDetailId;
                
                // Make and Model are copied for every G/L line, not only those matched to a
                // wholegood above.
                if (pol.POLType == "G/L") {
                    try {
                        ibd.Make = pol.Make;
                        ibd.Model = pol.Model;
                    }
                    catch {
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads a IRBillDetail object from the current data source row.
        /// </summary>
        /// <param name="dr">A SafeDataReader positioned at a row from IRBillDetails</param>
		internal void LoadChild(SafeDataReader dr)
		{
			
			// The reader must be positioned on a detail row; each call appends one line.
			_details.Add(IRBillDetail.GetIRBillDetail(dr));
		}
		
		
        /// <summary>
        /// Reads the bill row, marks the object as old so that it is neither new nor dirty, and
        /// checks rules against the loaded values. It then, optionally, advances the reader to the
        /// detail and scheduled payment result sets, in that order.
        /// </summary>
        private void Fetch(SafeDataReader dr  , Boolean loadchildren)
        {
		    // Value properties
		    FetchObject(dr);
		    MarkOld();
            ValidationRules.CheckRules();
         

            if (loadchildren)
                FetchChildren(dr);
        }
        
        private void FetchObject(SafeDataReader dr)
        {
		        _id = dr.GetInt32("IRBillID");
				_documentID = dr.GetInt32("DocumentID");
				_supplierID = dr.GetInt32("SupplierID");
				_supplierName = dr.GetString("SupplierName");
				_address1 = dr.GetString("Address1");
				_address2 = dr.GetString("Address2");
				_city = dr.GetString("City");
				_state = dr.GetString("State");
				_postalCode = dr.GetString("PostalCode");
				_supplierReference = dr.GetString("SupplierReference");
				_dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
				_supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate", _supplierInvoiceDate.EmptyIsMin);
				_status = dr.GetString("IRBillStatus");
				_memo = dr.GetString("Memo");
				_paymentTermsID = dr.GetInt32("PaymentTermsID");
				_lastModifiedBy = dr.GetString("Last_Modified_By");
				_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
				_iROpenAmount = dr.GetDecimal("IROpenAmount");
				_subtype = dr.GetString("Subtype");
				_currencyID = dr.GetString("CurrencyID");
				_currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
				_liabilityAccountID = dr.GetInt32("LiabilityAccountID");
				_allocationDescription = dr.GetString("AllocationDescription");
				_allocationAmount = dr.GetDecimal("AllocationAmount");
				_allocationMemo = dr.GetString("AllocationMemo");
				_allocationType = dr.GetString("AllocationType");
				// The raw stamp is kept so that the next update can send it back as @CheckStamp.
				_checkStamp = (byte[])dr["CheckStamp"];
      
        }
        
		
		private void FetchChildren(SafeDataReader dr)
		{

            // The stored result order must be bill, details, then scheduled payments; each
            // NextResult moves to the next of these.
            dr.NextResult();
            _details = IRBillDetails.GetIRBillDetails(dr);

			dr.NextResult();
			this._scheduledPayments = ScheduledPayments.GetScheduledPayments(dr);

		}
		
		#endregion
		#region InsertMethods
		/// <summary>
		/// Does nothing for an unchanged bill. Otherwise it inserts the header, marks it old, and
		/// then saves the children with this bill as parent. Because the header runs first, _id and
		/// the check stamp are already set when the children are saved.
		/// </summary>
		internal void Insert(SqlTransaction tr, IMasterDocument parent )
        {
        
            if (!IsDirty)
                return;
            
            

                ExecuteInsert(tr, parent);
                MarkOld();
                
                UpdateChildren(tr);

		}
		
	
		private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
		{
            
			// The command joins the caller's transaction, so a failure anywhere can be rolled back
			// by the caller together with the children.
			using (SqlCommand cm = tr.Connection.CreateCommand()) {
				cm.Transaction = tr;
				
				cm.CommandType = CommandType.StoredProcedure;
				// A CommandTimeout of 0 lets the stored procedure run without an ADO.NET time
				// limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddIRBill";

				 AddInsertParameters(cm, parent);
            
				cm.ExecuteNonQuery();

                // These outputs are only readable after ExecuteNonQuery; they give the new row's
                // identity and its first check stamp.
                _id = (int)(cm.Parameters["@NewIRBillID"].Value);
                _checkStamp = (byte[])(cm.Parameters["@NewCheckStamp"].Value);
            }
		}


/// <summary>
/// When a parent document is given, its DocumentID replaces the bill's own before it is sent. Empty
/// optional strings and a zero exchange rate are sent as DBNull.
/// </summary>
void AddInsertParameters(SqlCommand cm, IMasterDocument parent) {

            if (parent != null) {
                _documentID = parent.DocumentID;
            }
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@SupplierID", _supplierID);
            cm.Parameters.AddWithValue("@SupplierName", _supplierName);
            if (_address1.Length > 0) {
                cm.Parameters.AddWithValue("@Address1", _address1);
            }
            else {
                cm.Parameters.AddWithValue("@Address1", System.DBNull.Value);
            }
            if (_address2.Length > 0) {
                cm.Parameters.AddWithValue("@Address2", _address2);
            }
            else {
                cm.Parameters.AddWithValue("@Address2", System.DBNull.Value);
            }
            if (_city.Length > 0) {
                cm.Parameters.AddWithValue("@City", _city);
            }
            else {
                cm.Parameters.AddWithValue("@City", System.DBNull.Value);
            }
            if (_state.Length > 0) {
                cm.Parameters.AddWithValue("@State", _state);
            }
            else {
                cm.Parameters.AddWithValue("@State", System.DBNull.Value);
            }
            if (_postalCode.Length > 0) {
                cm.Parameters.AddWithValue("@PostalCode", _postalCode);
            }
            else {
                cm.Parameters.AddWithValue("@PostalCode", System.DBNull.Value);
            }
            if (_supplierReference.Length > 0) {
                cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            }
            else {
                cm.Parameters.AddWithValue("@SupplierReference", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@SupplierInvoiceDate", _supplierInvoiceDate.DBValue);
            if (_status.Length > 0) {
                cm.Parameters.AddWithValue("@IRBillStatus", _status);
            }
            else {
                cm.Parameters.AddWithValue("@IRBillStatus", System.DBNull.Value);
            }
            if (_memo.Length > 0) {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else {
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@PaymentTermsID", _paymentTermsID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@IROpenAmount", _iROpenAmount);

            cm.Parameters.AddWithValue("@Subtype", _subtype);
            if (_currencyID.Length > 0) {
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            }
            else {
                cm.Parameters.AddWithValue("@CurrencyID", System.DBNull.Value);
            }
            if (_currencyExchangeRate != 0) {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            }
            else {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", System.DBNull.Value);
            }
            
            cm.Parameters.AddWithValue("@LiabilityAccountID", _liabilityAccountID);
            if (_allocationDescription.Length > 0) {
                cm.Parameters.AddWithValue("@AllocationDescription", _allocationDescription);
            }
            else {
                cm.Parameters.AddWithValue("@AllocationDescription", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("AllocationAmount", _allocationAmount);
            if (_allocationMemo.Length > 0) {
                cm.Parameters.AddWithValue("@AllocationMemo", _allocationMemo);
            }
            else {
                cm.Parameters.AddWithValue("@AllocationMemo", System.DBNull.Value);
            }
            if (_allocationType.Length > 0) {
                cm.Parameters.AddWithValue("@AllocationType", _allocationType);
            }
            else {
                cm.Parameters.AddWithValue("@AllocationType", System.DBNull.Value);
            }
            
            // The current _id is only a placeholder value; the parameter is output-only and is
            // read back in ExecuteInsert.
            cm.Parameters.AddWithValue("@NewIRBillID", _id);
            cm.Parameters["@NewIRBillID"].Direction = ParameterDirection.Output;
            
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            // Typing the parameter as Timestamp lets the procedure return the row's new stamp into
            // it.
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            
		}
		#endregion
		
		#region UpdateMethods
		
		/// <summary>
		/// When only children changed, base.IsDirty is false, so the header update is skipped and
		/// only the children are saved. This keeps the stored check stamp unchanged in that case.
		/// </summary>
		internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;
            
            if (base.IsDirty) {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
		    
		}
		
		private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand()) {
				cm.Transaction = tr;
				
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateIRBill";

				AddUpdateParameters(cm, parent);
            
				cm.ExecuteNonQuery();

                // The refreshed stamp replaces the old one so that the next update compares
                // against the current row version.
                _checkStamp = (byte[])(cm.Parameters["@NewCheckStamp"].Value);
            }
		}


/// <summary>
/// Unlike the insert builder, this ignores the parent and sends the bill's current _documentID.
/// </summary>
void AddUpdateParameters(SqlCommand cm, IMasterDocument parent) {

            cm.Parameters.AddWithValue("@IRBillID", _id);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@SupplierID", _supplierID);
            cm.Parameters.AddWithValue("@SupplierName", _supplierName);
            if (_address1.Length > 0) {
                cm.Parameters.AddWithValue("@Address1", _address1);
            }
            else {
                cm.Parameters.AddWithValue("@Address1", System.DBNull.Value);
            }
            if (_address2.Length > 0) {
                cm.Parameters.AddWithValue("@Address2", _address2);
            }
            else {
                cm.Parameters.AddWithValue("@Address2", System.DBNull.Value);
            }
            if (_city.Length > 0) {
                cm.Parameters.AddWithValue("@City", _city);
            }
            else {
                cm.Parameters.AddWithValue("@City", System.DBNull.Value);
            }
            if (_state.Length > 0) {
                cm.Parameters.AddWithValue("@State", _state);
            }
            else {
                cm.Parameters.AddWithValue("@State", System.DBNull.Value);
            }
            if (_postalCode.Length > 0) {
                cm.Parameters.AddWithValue("@PostalCode", _postalCode);
            }
            else {
                cm.Parameters.AddWithValue("@PostalCode", System.DBNull.Value);
            }
            if (_supplierReference.Length > 0) {
                cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            }
            else {
                cm.Parameters.AddWithValue("@SupplierReference", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@SupplierInvoiceDate", _supplierInvoiceDate.DBValue);
            if (_status.Length > 0) {
                cm.Parameters.AddWithValue("@IRBillStatus", _status);
            }
            else {
                cm.Parameters.AddWithValue("@IRBillStatus", System.DBNull.Value);
            }
            if (_memo.Length > 0) {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else {
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@PaymentTermsID", _paymentTermsID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@IROpenAmount", _iROpenAmount);

            cm.Parameters.AddWithValue("@Subtype", _subtype);
            if (_currencyID.Length > 0) {
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            }
            else {
                cm.Parameters.AddWithValue("@CurrencyID", System.DBNull.Value);
            }
            if (_currencyExchangeRate != 0) {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            }
            else {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", System.DBNull.Value);
            }
            
            cm.Parameters.AddWithValue("@LiabilityAccountID", _liabilityAccountID);
            if (_allocationDescription.Length > 0) {
                cm.Parameters.AddWithValue("@AllocationDescription", _allocationDescription);
            }
            else {
                cm.Parameters.AddWithValue("@AllocationDescription", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("AllocationAmount", _allocationAmount);
            if (_allocationMemo.Length > 0) {
                cm.Parameters.AddWithValue("@AllocationMemo", _allocationMemo);
            }
            else {
                cm.Parameters.AddWithValue("@AllocationMemo", System.DBNull.Value);
            }
            if (_allocationType.Length > 0) {
                cm.Parameters.AddWithValue("@AllocationType", _allocationType);
            }
            else {
                cm.Parameters.AddWithValue("@AllocationType", System.DBNull.Value);
            }
            
            // The stamp from the last load or save goes in as @CheckStamp, and the new one comes
            // back through @NewCheckStamp.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
		}
		
		/// <summary>
		/// Details are saved before scheduled payments, both inside the same transaction and with
		/// this bill as parent.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
        {
		    _details.Update(tr, this);

			this._scheduledPayments.Update(tr, this);
        }
        
		#endregion
		
		#region DeleteMethods
		/// <summary>
		/// Returns without a database call when neither the bill nor its children have changes, or
		/// when the bill was never saved. After deletion the object is marked new again, so a later
		/// Insert would add it afresh.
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
		/// The row is deleted by ID alone; no check stamp is sent.
		/// </summary>
		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand()) {
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteIRBill";

				cm.Parameters.AddWithValue("@IRBillID", _id);
				
				
				cm.ExecuteNonQuery();
			}
		}

		#endregion
    }
}
