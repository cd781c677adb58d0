/*
 * Holds one general-ledger transaction detail row for a wholegood sales report as a CSLA child
 * business object. A row comes in through GetWGSalesReportItem, whose constructor reads the
 * columns from a SafeDataReader, routes the signed amount into a revenue or expense pair by GL
 * class number, then marks the item old and checks its validation rules. Report bindings read
 * derived values such as Amount, GLAccount, GrossProfit and GrossProfitPercent from those pairs.
 * Calling code passes an open SqlConnection to Insert, Update or DeleteSelf, each of which runs
 * one stored procedure and then resets CSLA's new and dirty flags.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Serializable so CSLA can copy the object through its data portal and n-level undo, both of
	/// which serialize the whole field set.
	/// </summary>
	[Serializable()]
	public class WGSalesReportItem : BusinessBase<WGSalesReportItem>
	{
		/// <summary>
		/// Key of the item; set only by the constructor or FetchObject and returned by GetIdValue,
		/// so it also drives equality between items.
		/// </summary>
		private int _transactionDetailID;
		private int _gLAccountID;
		/// <summary>
		/// FetchObject switches on this value to route the row's amount into the revenue (4, 7) or
		/// expense (5, 6, 8) fields; zero is sent to the database as null.
		/// </summary>
		private int _glClassNumber;
		/// <summary>
		/// String fields start empty rather than null, which the setters' Equals calls and the
		/// parameter Length checks rely on.
		/// </summary>
		private string _glClassType = string.Empty;
		private string _accountDescription = string.Empty;
		private string _completeAccountNumber = string.Empty;
		/// <summary>
		/// Debit and credit are kept apart; Amount combines them into one signed figure with debits
		/// negative.
		/// </summary>
		private decimal _amountDebit;
		private decimal _amountCredit;
		private int _documentID;
		private string _documentTypeDescription = string.Empty;
		private int _documentReferenceID;
		private int _locationId;
		private string _locationName = string.Empty;
		/// <summary>
		/// Date fields start at today so a new item has a date before any fetch; FetchObject
		/// replaces them, passing each field's own EmptyIsMin setting for null columns.
		/// </summary>
		private SmartDate _documentDate = new SmartDate(DateTime.Today);
		private int _wholegoodId;
		private string _stockNumber = string.Empty;
		private string _wGDescription = string.Empty;
		private string _serialNumber = string.Empty;
		private string _model = string.Empty;
		private string _make = string.Empty;
		private string _salesman = string.Empty;
		private string _customerName = string.Empty;
		private string _lastModifiedBy = string.Empty;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// The fields from here down are filled or derived by FetchObject and are not among the
		/// stored-procedure parameters, so changing them does not alter what Insert or Update
		/// write.
		/// </summary>
		private string _referenceID = string.Empty;
		private string _customertype = string.Empty;
        private string _rentalStatus = string.Empty;
		private string _wholegoodCategory = string.Empty;
        private string _wholegoodGroup = string.Empty;
        private string _wholegoodClass = string.Empty;
        /// <summary>
        /// Keeps today's date when the reader has no WGDueDate column, because FetchObject swallows
        /// that read failure.
        /// </summary>
        private SmartDate _wGDueDate = new SmartDate(DateTime.Today);
        private string _newUsed = string.Empty;
        private decimal _hours;
        private decimal _miles;
        private SmartDate _soldDate = new SmartDate(DateTime.Today);
		private int _salesmanId;
		private int _customerId;
		private int _customerPOId;
		private string _customerPO = string.Empty;
		private decimal _documentTotal;
		private string _salesStatus = string.Empty;
		private string _year = string.Empty;
		private string _chargeDescription = string.Empty;
		private string _memo = string.Empty;
		private string _detailMemo = string.Empty;
        private string _assetAccountDescription = string.Empty;
        private string _assetAccountComplete = string.Empty;
        private string _liabilityAccountDescription = string.Empty;
        private string _liabilityAccountComplete = string.Empty;
        private string _leaseChargeDescription = string.Empty;
        /// <summary>
        /// FetchObject's GL class switch fills at most one of the revenue or expense pairs per row,
        /// leaving the other empty and zero.
        /// </summary>
        private decimal _revenueAmount;
		private int _invoiceNumber;
		private string _revenueAccount = string.Empty;
		private decimal _expenseAmount;
		private string _expenseAccount = string.Empty;
		private string _glAccount = string.Empty;

		/// <summary>
		/// These five read-only values come from one guarded block at the end of FetchObject and
		/// stay zero or empty when the reader lacks their columns.
		/// </summary>
		public int SalesmanID
		{
			get { return _salesmanId; }
		}

		public int CustomerID
		{
			get { return _customerId; }
		}

		public int CustomerPOID
		{
			get { return _customerPOId; }
		}

		public string CustomerPO
		{
			get { return _customerPO; }
		}

		public decimal DocumentTotal
		{
			get { return _documentTotal; }
		}

		/// <summary>
		/// Marks this as the key column, not database-generated, for data-binding tools that read
		/// DataObjectField.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public int TransactionDetailID
		{
			get
			{
				// Passing true makes CSLA throw when the current user may not read the property
				// instead of returning false; the other guarded getters follow the same pattern.
				CanReadProperty("TransactionDetailID", true);
				return _transactionDetailID;
			}
		}

		public int GLAccountID
		{
			get
			{
				CanReadProperty("GLAccountID", true);
				return _gLAccountID;
			}
			set
			{
				// The write check throws on denial; the field is assigned and PropertyHasChanged
				// raised only when the value differs, so reassigning the current value leaves the
				// object clean.
				CanWriteProperty("GLAccountID", true);
				if (!_gLAccountID.Equals(value))
				{
					_gLAccountID = value;
					// PropertyHasChanged marks the object dirty, reruns the rules registered under
					// this name and raises PropertyChanged for bound controls.
					PropertyHasChanged("GLAccountID");
				}
			}
		}

		public int GlClassNumber
		{
			get
			{
				CanReadProperty("GlClassNumber", true);
				return _glClassNumber;
			}
			set
			{
				CanWriteProperty("GlClassNumber", true);
				if (!_glClassNumber.Equals(value))
				{
					_glClassNumber = value;
					PropertyHasChanged("GlClassNumber");
				}
			}
		}

		public string GlClassType
		{
			get
			{
				CanReadProperty("GlClassType", true);
				return _glClassType;
			}
			set
			{
				CanWriteProperty("GlClassType", true);
				// Null becomes empty so the Equals call below cannot throw and the insert and
				// update Length checks always see a string.
				if (value == null) value = string.Empty;
				if (!_glClassType.Equals(value))
				{
					_glClassType = value;
					PropertyHasChanged("GlClassType");
				}
			}
		}

		public string AccountDescription
		{
			get
			{
				CanReadProperty("AccountDescription", true);
				return _accountDescription;
			}
			set
			{
				CanWriteProperty("AccountDescription", true);
				if (value == null) value = string.Empty;
				if (!_accountDescription.Equals(value))
				{
					_accountDescription = value;
					PropertyHasChanged("AccountDescription");
				}
			}
		}

		public string CompleteAccountNumber
		{
			get
			{
				CanReadProperty("CompleteAccountNumber", true);
				return _completeAccountNumber;
			}
			set
			{
				CanWriteProperty("CompleteAccountNumber", true);
				if (value == null) value = string.Empty;
				if (!_completeAccountNumber.Equals(value))
				{
					_completeAccountNumber = value;
					PropertyHasChanged("CompleteAccountNumber");
				}
			}
		}

		public decimal AmountDebit
		{
			get
			{
				CanReadProperty("AmountDebit", true);
				return _amountDebit;
			}
			set
			{
				CanWriteProperty("AmountDebit", true);
				if (!_amountDebit.Equals(value))
				{
					_amountDebit = value;
					PropertyHasChanged("AmountDebit");
				}
			}
		}

		public decimal AmountCredit
		{
			get
			{
				CanReadProperty("AmountCredit", true);
				return _amountCredit;
			}
			set
			{
				CanWriteProperty("AmountCredit", true);
				if (!_amountCredit.Equals(value))
				{
					_amountCredit = value;
					PropertyHasChanged("AmountCredit");
				}
			}
		}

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
				if (!_documentID.Equals(value))
				{
					_documentID = value;
					PropertyHasChanged("DocumentID");
				}
			}
		}

		public string DocumentTypeDescription
		{
			get
			{
				CanReadProperty("DocumentTypeDescription", true);
				return _documentTypeDescription;
			}
			set
			{
				CanWriteProperty("DocumentTypeDescription", true);
				if (value == null) value = string.Empty;
				if (!_documentTypeDescription.Equals(value))
				{
					_documentTypeDescription = value;
					PropertyHasChanged("DocumentTypeDescription");
				}
			}
		}

		public int DocumentReferenceID
		{
			get
			{
				CanReadProperty("DocumentReferenceID", true);
				return _documentReferenceID;
			}
			set
			{
				CanWriteProperty("DocumentReferenceID", true);
				if (!_documentReferenceID.Equals(value))
				{
					_documentReferenceID = value;
					PropertyHasChanged("DocumentReferenceID");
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

		public string LocationName
		{
			get
			{
				CanReadProperty("LocationName", true);
				return _locationName;
			}
			set
			{
				CanWriteProperty("LocationName", true);
				if (value == null) value = string.Empty;
				if (!_locationName.Equals(value))
				{
					_locationName = value;
					PropertyHasChanged("LocationName");
				}
			}
		}

		public DateTime DocumentDate
		{
			get
			{
				CanReadProperty("DocumentDate", true);
				// Returns the SmartDate's DateTime; an empty date comes back as DateTime.MinValue
				// or MaxValue depending on EmptyIsMin.
				return _documentDate.Date;
			}
		}

		/// <summary>
		/// String side of the same SmartDate: reads give its formatted text and writes are parsed
		/// through SmartDate.Text, with empty text producing an empty date.
		/// </summary>
		public string DocumentDateString
		{
			get
			{
				CanReadProperty("DocumentDateString", true);
				return _documentDate.Text;
			}
			set
			{
				CanWriteProperty("DocumentDateString", true);
				if (value == null) value = string.Empty;
				if (!_documentDate.Equals(value))
				{
					_documentDate.Text = value;
					PropertyHasChanged("DocumentDateString");
				}
			}
		}

		public int WholegoodId
		{
			get
			{
				CanReadProperty("WholegoodId", true);
				return _wholegoodId;
			}
			set
			{
				CanWriteProperty("WholegoodId", true);
				if (!_wholegoodId.Equals(value))
				{
					_wholegoodId = value;
					PropertyHasChanged("WholegoodId");
				}
			}
		}

		public string StockNumber
		{
			get
			{
				CanReadProperty("StockNumber", true);
				return _stockNumber;
			}
			set
			{
				CanWriteProperty("StockNumber", true);
				if (value == null) value = string.Empty;
				if (!_stockNumber.Equals(value))
				{
					_stockNumber = value;
					PropertyHasChanged("StockNumber");
				}
			}
		}

		public string WGDescription
		{
			get
			{
				CanReadProperty("WGDescription", true);
				return _wGDescription;
			}
			set
			{
				CanWriteProperty("WGDescription", true);
				if (value == null) value = string.Empty;
				if (!_wGDescription.Equals(value))
				{
					_wGDescription = value;
					PropertyHasChanged("WGDescription");
				}
			}
		}

		public string SerialNumber
		{
			get
			{
				CanReadProperty("SerialNumber", true);
				return _serialNumber;
			}
			set
			{
				CanWriteProperty("SerialNumber", true);
				if (value == null) value = string.Empty;
				if (!_serialNumber.Equals(value))
				{
					_serialNumber = value;
					PropertyHasChanged("SerialNumber");
				}
			}
		}

		public string Model
		{
			get
			{
				CanReadProperty("Model", true);
				return _model;
			}
			set
			{
				CanWriteProperty("Model", true);
				if (value == null) value = string.Empty;
				if (!_model.Equals(value))
				{
					_model = value;
					PropertyHasChanged("Model");
				}
			}
		}

		public string Make
		{
			get
			{
				CanReadProperty("Make", true);
				return _make;
			}
			set
			{
				CanWriteProperty("Make", true);
				if (value == null) value = string.Empty;
				if (!_make.Equals(value))
				{
					_make = value;
					PropertyHasChanged("Make");
				}
			}
		}

		public string Salesman
		{
			get
			{
				CanReadProperty("Salesman", true);
				return _salesman;
			}
			set
			{
				CanWriteProperty("Salesman", true);
				if (value == null) value = string.Empty;
				if (!_salesman.Equals(value))
				{
					_salesman = value;
					PropertyHasChanged("Salesman");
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
				if (value == null) value = string.Empty;
				if (!_customerName.Equals(value))
				{
					_customerName = value;
					PropertyHasChanged("CustomerName");
				}
			}
		}

		public string ReferenceID
		{
			// ReferenceID and the other properties below with plain getters skip CanReadProperty
			// and CanWriteProperty, so no authorization check applies to them.
			get { return _referenceID; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_referenceID.Equals(value))
				{
					_referenceID = value;
					PropertyHasChanged("ReferenceID");
				}
			}
		}

		public string CustomerType
		{
			get { return _customertype; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_customertype.Equals(value))
				{
					_customertype = value;
					PropertyHasChanged("CustomerType");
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
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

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
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		public string RentalStatus
		{
			get { return _rentalStatus; }
			set 
			{
				if (value == null) value = string.Empty;
				if (!_rentalStatus.Equals(value))
				{
					_rentalStatus = value;
					PropertyHasChanged("RentalStatus");
				}
			}
		}

		/// <summary>
		/// Category, class, group and NewUsed have no setters; only FetchObject assigns them.
		/// </summary>
		public string WholegoodCategory { get { return _wholegoodCategory; } }

		public string WholegoodClass { get { return _wholegoodClass; } }

		public string WholegoodGroup { get { return _wholegoodGroup; } }

		public string NewUsed { get { return _newUsed; } }
			
		/// <summary>
		/// Explicit SmartDate-to-DateTime conversion; when the column was missing this is today's
		/// date from the field initializer.
		/// </summary>
		public DateTime WGDueDate { get { return (DateTime)_wGDueDate; } }

		/// <summary>
		/// Hours and Miles fall back to zero in FetchObject when the reader lacks their columns.
		/// </summary>
		public decimal Hours
		{
			get { return _hours; }
			set
			{
				if (!_hours.Equals(value))
				{
					_hours = value;
					PropertyHasChanged("Hours");
				}
			}
		}

		public decimal Miles
		{
			get { return _miles; }
			set
			{
				if (!_miles.Equals(value))
				{
					_miles = value;
					PropertyHasChanged("Miles");
				}
			}
		}

		public DateTime SoldDate
		{
			get
			{
				CanReadProperty("SoldDate", true);
				return _soldDate.Date;
			}
		}

		public string SoldDateString
		{
			get
			{
				CanReadProperty("SoldDateString", true);
				return _soldDate.Text;
			}
			set
			{
 				CanWriteProperty("SoldDateString", true);
				if (value == null) value = string.Empty;
				if (!_soldDate.Equals(value))
				{
					_soldDate.Text = value;
					PropertyHasChanged("SoldDateString");
				}
			}
		}

		public string SalesStatus
		{
			get { return _salesStatus; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_salesStatus.Equals(value))
				{
					_salesStatus = value;
					PropertyHasChanged("SalesStatus");
				}
			}
		}

		public string Year
		{
			get { return _year; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_year.Equals(value))
				{
					_year = value;
					PropertyHasChanged("Year");
				}
			}
		}

		/// <summary>
		/// CSLA uses this value for Equals, GetHashCode and ToString, so two items with the same
		/// TransactionDetailID compare equal.
		/// </summary>
		protected override object GetIdValue()
		{
			return _transactionDetailID;
		}

		public string AssetAccount
		{
			// Description followed by the number in parentheses, e.g. "Cash (1000)"; when both
			// parts are empty the result is " ()".
			get { return string.Format("{0} ({1})", _assetAccountDescription, _assetAccountComplete); }
		}

		public string LiabilityAccount
		{
			get { return string.Format("{0} ({1})", _liabilityAccountDescription, _liabilityAccountComplete); }
		}

		public string LeaseChargeDescription { get { return _leaseChargeDescription; } }

		public decimal RevenueAmount
		{
			get { return _revenueAmount; }
			set
			{
				if (!_revenueAmount.Equals(value))
				{
					_revenueAmount = value;
					PropertyHasChanged("RevenueAmount");
				}
			}
		}

		public int InvoiceNumber { get { return _invoiceNumber; } }

		/// <summary>
		/// Zero means no invoice and displays as an empty string; 1045 displays as "1045".
		/// </summary>
		public string InvoiceNumberString { get { return (_invoiceNumber == 0 ? string.Empty : _invoiceNumber.ToString()); } }

		public decimal ExpenseAmount
		{
			get { return _expenseAmount; }
			set
			{
				if (!_expenseAmount.Equals(value))
				{
					_expenseAmount = value;
					PropertyHasChanged("ExpenseAmount");
				}
			}
		}

		public string RevenueAccount
		{
			get
			{
				CanReadProperty("RevenueAccount", true);
				return _revenueAccount;
			}
			set
			{
				CanWriteProperty("RevenueAccount", true);
				if (value == null) value = string.Empty;
				if (!_revenueAccount.Equals(value))
				{
					_revenueAccount = value;
					PropertyHasChanged("RevenueAccount");
				}
			}
		}

		public string ExpenseAccount
		{
			get
			{
				CanReadProperty("ExpenseAccount", true);
				return _expenseAccount;
			}
			set
			{
				CanWriteProperty("ExpenseAccount", true);
				if (value == null) value = string.Empty;
				if (!_expenseAccount.Equals(value))
				{
					_expenseAccount = value;
					PropertyHasChanged("ExpenseAccount");
				}
			}
		}

		/// <summary>
		/// Picks the expense account when one was set, else the revenue account; a row whose GL
		/// class matched neither branch of the FetchObject switch yields an empty string.
		/// </summary>
		public string GLAccount { get { return (_expenseAccount != string.Empty ? _expenseAccount : _revenueAccount); } }

		/// <summary>
		/// FetchObject copies this formatted name into either the revenue or the expense account
		/// field.
		/// </summary>
		public string ReportAcctName { get { return string.Format("{0} ({1})", _accountDescription, _completeAccountNumber); } }

		/// <summary>
		/// Any positive debit wins and is negated, otherwise the credit is returned as is. Debit
		/// 150, credit 0 gives -150; debit 0, credit 200 gives 200; debit 150 with credit 200 still
		/// gives -150.
		/// </summary>
		public decimal Amount { get { return (_amountDebit > 0 ? (_amountDebit * -1) : _amountCredit); } }

		/// <summary>
		/// Revenue plus expense; expense rows posted as debits carry a negative Amount, so revenue
		/// 1000 and expense -750 give 250.
		/// </summary>
		public decimal GrossProfit { get { return _revenueAmount + _expenseAmount; } }

		/// <summary>
		/// A ratio, not a hundred-based figure: revenue 1000 and expense -750 give 0.25. Zero
		/// revenue returns 0 because decimal division by zero would throw.
		/// </summary>
		public decimal GrossProfitPercent { get { return (_revenueAmount == 0M ? 0M : (_revenueAmount + _expenseAmount) / _revenueAmount); } }

		public string ChargeDescription { get { return _chargeDescription; } }

		public string Memo { get { return _memo; } }

		public string DetailMemo { get { return _detailMemo; } }

		#region Validation Rules

		/// <summary>
		/// AddBusinessRules calls this after the common rules, so anything added here is checked
		/// alongside them.
		/// </summary>
		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// Property names here must match the names passed to PropertyHasChanged, since CSLA
			// reruns rules by that name. The required rules on LocationName, DocumentDateString,
			// WGDescription, LastModifiedBy and LastModifiedDateString leave a new item invalid
			// until those are filled.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GlClassType", 25));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DocumentTypeDescription", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LocationName");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationName", 40));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DocumentDateString");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("StockNumber", 30));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "WGDescription");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("WGDescription", 255));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SerialNumber", 30));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Model", 255));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Make", 255));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Salesman", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerName", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
		}

		/// <summary>
		/// Registers the rules that ValidationRules.CheckRules evaluates in the constructors;
		/// common rules are added first, then custom ones.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region Authorization Rules
		/// <summary>
		/// No authorization rules are registered here, so CanReadProperty and CanWriteProperty
		/// answer from CSLA's defaults.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}
		#endregion

		#region Factory Methods

		/// <summary>
		/// Creates an unsaved item carrying only its key; every other field keeps its initial
		/// value.
		/// </summary>
		internal static WGSalesReportItem NewWGSalesReportItem(int transactionDetailID)
		{
			return new WGSalesReportItem(transactionDetailID);
		}

		/// <summary>
		/// Builds an item from the reader's current row, so the caller must position the reader
		/// before calling.
		/// </summary>
		internal static WGSalesReportItem GetWGSalesReportItem(Csla.Data.SafeDataReader dr)
		{
			return new WGSalesReportItem(dr);
		}

		/// <summary>
		/// Rules are checked at once so broken required-field rules show immediately; MarkAsChild
		/// makes CSLA refuse a direct Save, leaving persistence to the internal data methods.
		/// </summary>
		private WGSalesReportItem(int transactionDetailID)
		{
			_transactionDetailID = transactionDetailID;
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		private WGSalesReportItem(Csla.Data.SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// Order matters: fields load first, MarkOld then clears the new and dirty flags, and only
		/// then are rules checked, so the rules see fetched data rather than defaults.
		/// </summary>
		private void Fetch(Csla.Data.SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		/// <summary>
		/// Fields are assigned directly, not through setters, so loading raises no
		/// PropertyHasChanged; SafeDataReader turns database nulls into zero, empty string or an
		/// empty date.
		/// </summary>
		private void FetchObject(Csla.Data.SafeDataReader dr)
		{
			_transactionDetailID = dr.GetInt32("TransactionDetailID");
			_gLAccountID = dr.GetInt32("GLAccountID");
			_glClassNumber = dr.GetInt32("GL_Class_Number");
			_glClassType = dr.GetString("GL_Class_Type");
			_accountDescription = dr.GetString("Account_Description");
			_completeAccountNumber = dr.GetString("Complete_Account_Number");
			_amountDebit = dr.GetDecimal("AmountDebit");
			_amountCredit = dr.GetDecimal("AmountCredit");
			_documentID = dr.GetInt32("DocumentID");
			_documentTypeDescription = dr.GetString("Document_Type_Description");
			_documentReferenceID = dr.GetInt32("DocumentReferenceID");
			_locationId = dr.GetInt32("Location_ID");
			_locationName = dr.GetString("Location_Name");
			// Passing the field's own EmptyIsMin keeps a null date column consistent with how this
			// field treats empty dates.
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
			_wholegoodId = dr.GetInt32("Wholegood_ID");
			_stockNumber = dr.GetString("StockNumber");
			_wGDescription = dr.GetString("WGDescription");
			_serialNumber = dr.GetString("SerialNumber");
			_model = dr.GetString("Model");
			_make = dr.GetString("Make");
			_salesman = dr.GetString("Salesman");
			_customerName = dr.GetString("CustomerName");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

			_referenceID = dr.GetString("ReferenceID");
			_customertype = dr.GetString("CustomerType");
            _rentalStatus = dr.GetString("RentalStatus");
            _soldDate = dr.GetSmartDate("SoldDate", _soldDate.EmptyIsMin);
			// The column is named SaleStatus, unlike the property.
			_salesStatus = dr.GetString("SaleStatus");
			_year = dr.GetString("Year");
			_chargeDescription = dr.GetString("ChargeDescription");
			_memo = dr.GetString("Memo");
			_detailMemo = dr.GetString("DetailMemo");
			_liabilityAccountComplete = dr.GetString("LiabilityAccountComplete");
			_liabilityAccountDescription = dr.GetString("LiabilityAccountDescription");
			_assetAccountComplete = dr.GetString("AssetAccountComplete");
			_assetAccountDescription = dr.GetString("AssetAccountDescription");
			_leaseChargeDescription = dr.GetString("LeaseChargeDescription");
			_invoiceNumber = dr.GetInt32("InvoiceNumber");
			_wholegoodCategory = dr.GetString("WholegoodCategory");
            _wholegoodGroup = dr.GetString("WholegoodGroup");
            _wholegoodClass = dr.GetString("WholegoodClass");
            // These columns are optional: if the read throws, the catch keeps the prior value,
            // today's date for WGDueDate and empty for NewUsed.
            try
            {
                _wGDueDate = dr.GetSmartDate("WGDueDate", _wGDueDate.EmptyIsMin);
            }
            catch
            { }
            try
            {
                _newUsed = dr.GetString("NewUsed");
            }
            catch
            { }
            // Unlike the two reads above, Hours and Miles are reset to zero explicitly on any read
            // failure.
            try
            {
                _hours = dr.GetDecimal("Hours");
            }
            catch
            {
                _hours = 0M;
            }
            try
            {
                _miles = dr.GetDecimal("Miles");
            }
            catch
            {
                _miles = 0M;
            }
			// Must run after the account and amount fields above are loaded, since ReportAcctName
			// and Amount read them. Class 4 or 7 fills the revenue pair, 5, 6 or 8 the expense
			// pair, and any other class leaves both empty and zero. Class 5 with debit 750 sets
			// ExpenseAmount to -750.
			switch (_glClassNumber)
			{
				case 4:
				case 7:
					_revenueAccount = ReportAcctName;
					_revenueAmount = Amount;
					break;
				case 5:
				case 6:
				case 8:
					_expenseAccount = ReportAcctName;
					_expenseAmount = Amount;
					break;
			}

			// One try covers all five reads, so the first failing read skips every later one in
			// the block; a missing CustomerID also leaves CustomerPOID, CustomerPO and
			// DocumentTotal at their defaults.
			try
			{
				_salesmanId = dr.GetInt32("SalesmanID");
				_customerId = dr.GetInt32("CustomerID");
				_customerPOId = dr.GetInt32("CustomerPOID");
				_customerPO = dr.GetString("CustomerPO");
				_documentTotal = dr.GetDecimal("DocumentTotal");
			}
			catch { }
		}

		/// <summary>
		/// Fetch still calls this after the rules are checked.
		/// </summary>
		private void FetchChildren(Csla.Data.SafeDataReader dr)
		{
		}

		#endregion

		#region Data Access

		/// <summary>
		/// Does nothing unless the item is dirty; after the procedure runs, MarkOld clears the new
		/// and dirty flags so a repeat call is a no-op.
		/// </summary>
		internal void Insert(System.Data.SqlClient.SqlConnection cn)
		{
			if (!IsDirty) return;
			ExecuteInsert(cn);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(System.Data.SqlClient.SqlConnection cn)
		{
			// The connection must already be open; an exception from ExecuteNonQuery propagates
			// before MarkOld, leaving the item dirty so a retry runs again.
			using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;				
				cm.CommandText = "AddWGSalesReportItem";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Parameter names must match the AddWGSalesReportItem procedure. Empty strings and a zero
		/// class number go as DBNull, while Location_Name, WGDescription, Model, Make and
		/// Last_Modified_By are sent even when empty.
		/// </summary>
		private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
			cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
			if (_glClassNumber != 0)
				cm.Parameters.AddWithValue("@GL_Class_Number", _glClassNumber);
			else
				cm.Parameters.AddWithValue("@GL_Class_Number", DBNull.Value);
			if (_glClassType.Length > 0)
				cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
			else
				cm.Parameters.AddWithValue("@GL_Class_Type", DBNull.Value);
			if (_accountDescription.Length > 0)
				cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
			else
				cm.Parameters.AddWithValue("@Account_Description", DBNull.Value);
			if (_completeAccountNumber.Length > 0)
				cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
			else
				cm.Parameters.AddWithValue("@Complete_Account_Number", DBNull.Value);
			cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
			cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
			cm.Parameters.AddWithValue("@DocumentID", _documentID);
			if (_documentTypeDescription.Length > 0)
				cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
			else
				cm.Parameters.AddWithValue("@Document_Type_Description", DBNull.Value);
			cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@Location_Name", _locationName);
			// DBValue gives DBNull for an empty SmartDate and the DateTime otherwise.
			cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
			cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
			if (_stockNumber.Length > 0)
				cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
			else
				cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);
			cm.Parameters.AddWithValue("@WGDescription", _wGDescription);
			if (_serialNumber.Length > 0)
				cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
			else
				cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
			cm.Parameters.AddWithValue("@Model", _model);
			cm.Parameters.AddWithValue("@Make", _make);
			if (_salesman.Length > 0)
				cm.Parameters.AddWithValue("@Salesman", _salesman);
			else
				cm.Parameters.AddWithValue("@Salesman", DBNull.Value);
			if (_customerName.Length > 0)
				cm.Parameters.AddWithValue("@CustomerName", _customerName);
			else
				cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		/// <summary>
		/// Skips the database when nothing changed; otherwise runs the update procedure and MarkOld
		/// clears the dirty flag.
		/// </summary>
		internal void Update(System.Data.SqlClient.SqlConnection cn)
		{
			if (!IsDirty) return;
			if (IsDirty)
			{
				ExecuteUpdate(cn);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(System.Data.SqlClient.SqlConnection cn)
		{
			using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdateWGSalesReportItem";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Mirrors AddInsertParameters parameter for parameter, including which empty values become
		/// DBNull, but targets UpdateWGSalesReportItem.
		/// </summary>
		private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
			cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
			if (_glClassNumber != 0)
				cm.Parameters.AddWithValue("@GL_Class_Number", _glClassNumber);
			else
				cm.Parameters.AddWithValue("@GL_Class_Number", DBNull.Value);
			if (_glClassType.Length > 0)
				cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
			else
				cm.Parameters.AddWithValue("@GL_Class_Type", DBNull.Value);
			if (_accountDescription.Length > 0)
				cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
			else
				cm.Parameters.AddWithValue("@Account_Description", DBNull.Value);
			if (_completeAccountNumber.Length > 0)
				cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
			else
				cm.Parameters.AddWithValue("@Complete_Account_Number", DBNull.Value);
			cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
			cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
			cm.Parameters.AddWithValue("@DocumentID", _documentID);
			if (_documentTypeDescription.Length > 0)
				cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
			else
				cm.Parameters.AddWithValue("@Document_Type_Description", DBNull.Value);
			cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@Location_Name", _locationName);
			cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
			cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
			if (_stockNumber.Length > 0)
				cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
			else
				cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);
			cm.Parameters.AddWithValue("@WGDescription", _wGDescription);
			if (_serialNumber.Length > 0)
				cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
			else
				cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
			cm.Parameters.AddWithValue("@Model", _model);
			cm.Parameters.AddWithValue("@Make", _make);
			if (_salesman.Length > 0)
				cm.Parameters.AddWithValue("@Salesman", _salesman);
			else
				cm.Parameters.AddWithValue("@Salesman", DBNull.Value);
			if (_customerName.Length > 0)
				cm.Parameters.AddWithValue("@CustomerName", _customerName);
			else
				cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		/// <summary>
		/// Insert and Update call this after MarkOld.
		/// </summary>
		private void UpdateChildren(System.Data.SqlClient.SqlConnection cn)
		{
		}

		/// <summary>
		/// Runs the delete only for an item that is both dirty and already saved; a new item never
		/// reached the database. MarkNew afterward means a later Insert would write the row again.
		/// </summary>
		internal void DeleteSelf(System.Data.SqlClient.SqlConnection cn)
		{
			if (!IsDirty) return;
			if (IsNew) return;
			ExecuteDelete(cn);
			MarkNew();
		}

		private void ExecuteDelete(System.Data.SqlClient.SqlConnection cn)
		{
			using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeleteWGSalesReportItem";
				// The key alone identifies the row to delete.
				cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
