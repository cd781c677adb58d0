/*
 * Holds one charge attached to a lease document detail line as a CSLA editable child. The parent
 * creates it through the internal factories, either blank or loaded from a SafeDataReader row, and
 * later calls Insert, Update or DeleteSelf inside the parent's SqlTransaction. Each save runs a
 * stored procedure. The insert reads back the new key and row version, and the update sends the
 * held row version and reads back the new one, so _checkStamp must stay in step with the database
 * between saves. Zero amounts and an empty variable name go to the database as NULL, and the same
 * object serves tax calculation through ITaxableDetail by reporting its subtotal as a single item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// LeaseDocumentDetailCharge (editable child object).<br/>
	/// This is a generated <see cref="LeaseDocumentDetailCharge"/> business object.
	/// </summary>
	/// <remarks>
	/// This class is an item of <see cref="LeaseDocumentDetailChargeCollection"/> collection.
	/// </remarks>
	[Serializable]
	public class LeaseDocumentDetailCharge : BusinessBase<LeaseDocumentDetailCharge>, ITaxableDetail
	{
		#region Business Methods
		/// <summary>
		/// Sales tax code, sent unchanged on insert and update even when empty; the setter stores
		/// null as an empty string so Equals is never called on null.
		/// </summary>
		private string _salesTaxCode = string.Empty;
		public string SalesTaxCode 
		{
			get
			{
				CanReadProperty("SalesTaxCode", true);
				return _salesTaxCode;
			}
			// Like the other setters below, this checks write permission and calls
			// PropertyHasChanged only when the value really differs, so assigning the same value
			// leaves IsDirty unchanged.
			set 
			{
				CanWriteProperty("SalesTaxCode", true);
				if (value == null) value = string.Empty;
				if (!_salesTaxCode.Equals(value))
				{
					_salesTaxCode = value;
					PropertyHasChanged("SalesTaxCode");
				}
			}
		}
		 	/// <summary>
		 	/// Part of the tax interface; this charge reports a constant false, and the setter
		 	/// stores nothing.
		 	/// </summary>
		 	public  bool ForceSalesTax
			{
				get{ return false; }
				set{ }
			}
			/// <summary>
			/// Multi-state tax profile key, loaded from the row and always sent to the stored
			/// procedures as a plain value, so 0 is written as 0 rather than NULL.
			/// </summary>
			private int _multiStateTaxProfileID = 0;

			public int MultiStateTaxProfileID
			{
				get
				{
					return _multiStateTaxProfileID;
				}
				set
				{
					if (!_multiStateTaxProfileID.Equals(value))
					{
						_multiStateTaxProfileID = value;
					PropertyHasChanged("MultiStateTaxProfileID");
				}
			}
		}
		#endregion
		#region ITaxableDetail Members

		/// <summary>
		/// Tax calculation identifies the line by the database key, which reads 0 until Insert has
		/// read back the new id.
		/// </summary>
		public int TaxLineItemId
		{
			get { return this.LeasedocumentdetailchargeId; }
		}
		/// <summary>
		/// Passes through to TaxgroupId, so a calculator that sets it goes through the same
		/// authorization check and marks the object dirty when the value differs.
		/// </summary>
		public int TaxGroupId
		{
			get { return this.TaxgroupId; }
			set { this.TaxgroupId = value; }
		}
		/// <summary>
		/// Charges carry no drop-ship data, so both drop-ship ids report 0.
		/// </summary>
		public int DropShipTaxGroupId
		{
			get { return 0; }
		}
		public int TaxStatusId
		{
			get { return this.TaxstatusId; }
		}
		public int DropShipTaxStatusId
		{
			get { return 0; }
		}
		/// <summary>
		/// The taxable base is the stored Subtotal; with Quantity fixed at 1, a subtotal of 40.00
		/// is presented as one unit of 40.00.
		/// </summary>
		public decimal SalesTaxSubtotal
		{

			get { return Subtotal; }
		}
		/// <summary>
		/// Amount stays 0, and the taxable figure is carried by SalesTaxSubtotal instead.
		/// </summary>
		public decimal Amount
		{
			get { return 0; }
		}
		public GenericSalesTaxCalculator.eLineType TaxItemType
		{
			get { return GenericSalesTaxCalculator.eLineType.eItem; }
		}
		public decimal Quantity
		{
			get { return 1; }
		}

		/// <summary>
		/// The BODS figures are all 0 and BODSTax ignores assignments, so only the main subtotal
		/// counts toward tax.
		/// </summary>
		public decimal BODSSalesTaxSubtotal
		{
			get { return 0; }
		}

		public decimal BODSQuantity
		{
			get { return 0; }
		}
		public decimal BODSTax
		{
			get { return 0; }
			set { }
		}
		/// <summary>
		/// Backing field for Tax, declared here because RoundTax reads it directly without the Tax
		/// property's authorization check.
		/// </summary>
		private decimal _tax;
		/// <summary>
		/// Rounds the stored tax to two decimal places through SqlDecimal; for example, 3.14159
		/// becomes 3.14. The stored Tax itself is not changed.
		/// </summary>
		public decimal RoundTax
		{
			get
			{
				return (decimal)System.Data.SqlTypes.SqlDecimal.Round((SqlDecimal)this._tax, 2);
			}
		}

		/// <summary>
		/// Each instance gets its own Guid at construction, which GetIdValue uses as identity while
		/// the database key is still 0.
		/// </summary>
		private Guid _gSurrogateKey = Guid.NewGuid();
		public Guid gSurrogateKey
		{
			get { return _gSurrogateKey; }
			set { _gSurrogateKey = value; }
		}
		#endregion
		#region ChargeTypeProperty
		/// <summary>
		/// Picks the kind of charge from which amount fields are nonzero, checking the variable
		/// amount first and then the percentage. ChargeVariableAmount 5 with ChargePercentage 2
		/// yields eVariable, and both zero yields eFixed even if ChargeFixedAmount is also zero.
		/// </summary>
		public LeaseInvoiceMaster.eChargeType ChargeType
		{
			get
			{
				if (this.ChargeVariableAmount != 0)
				{
					return LeaseInvoiceMaster.eChargeType.eVariable;
				}
				if (this.ChargePercentage != 0)
				{
					return LeaseInvoiceMaster.eChargeType.ePercentage;
				}
				return LeaseInvoiceMaster.eChargeType.eFixed;
			}
		}
		#endregion

		#region Business Properties and Methods
		
		#region Properties
		
		/// <summary>
		/// Database key with no setter; it is assigned only by FetchObject, by the insert's output
		/// parameter, and by MakeNew resetting it to 0.
		/// </summary>
		private int _leasedocumentdetailchargeId;

		/// <summary>
		/// The attribute marks this as the primary key and an identity column for data-binding
		/// designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int LeasedocumentdetailchargeId
		{
			get
			{
				CanReadProperty("LeasedocumentdetailchargeId", true);
				return _leasedocumentdetailchargeId;
			}
		}

		/// <summary>
		/// Key of the owning detail line; AddInsertParameters overwrites it from the parent on
		/// every insert.
		/// </summary>
		private int _leasedocumentdetailId;

		public int LeasedocumentdetailId
		{
			get
			{
				CanReadProperty("LeasedocumentdetailId", true);
				return _leasedocumentdetailId;
			}
			set
			{
				CanWriteProperty("LeasedocumentdetailId", true);
				if (!_leasedocumentdetailId.Equals(value))
				{
					_leasedocumentdetailId = value;
					PropertyHasChanged("LeasedocumentdetailId");
				}
			}
		}
		
		private int _leasechargeId;

		public int LeasechargeId
		{
			get
			{
				CanReadProperty("LeasechargeId", true);
				return _leasechargeId;
			}
			set
			{
				CanWriteProperty("LeasechargeId", true);
				if (!_leasechargeId.Equals(value))
				{
					_leasechargeId = value;
					PropertyHasChanged("LeasechargeId");
				}
			}
		}
		
		/// <summary>
		/// Required and limited to 255 characters by AddCommonRules.
		/// </summary>
		private string _description = string.Empty;

		public string Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}
			set
			{
				CanWriteProperty("Description", true);
				if (value == null) value = string.Empty;
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}
		
		private int _glaccountId;

		public int GlaccountId
		{
			get
			{
				CanReadProperty("GlaccountId", true);
				return _glaccountId;
			}
			set
			{
				CanWriteProperty("GlaccountId", true);
				if (!_glaccountId.Equals(value))
				{
					_glaccountId = value;
					PropertyHasChanged("GlaccountId");
				}
			}
		}
		
		private int _taxgroupId;

		public int TaxgroupId
		{
			get
			{
				CanReadProperty("TaxgroupId", true);
				return _taxgroupId;
			}
			set
			{
				CanWriteProperty("TaxgroupId", true);
				if (!_taxgroupId.Equals(value))
				{
					_taxgroupId = value;
					PropertyHasChanged("TaxgroupId");
				}
			}
		}
		
		private int _taxstatusId;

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
		/// For this and the amount fields below, a value of 0 is sent as NULL on insert and update,
		/// and SafeDataReader reads NULL back as 0, so the two are treated alike.
		/// </summary>
		private decimal _chargeFixedAmount;

		public decimal ChargeFixedAmount
		{
			get
			{
				CanReadProperty("ChargeFixedAmount", true);
				return _chargeFixedAmount;
			}
			set
			{
				CanWriteProperty("ChargeFixedAmount", true);
				if (!_chargeFixedAmount.Equals(value))
				{
					_chargeFixedAmount = value;
					PropertyHasChanged("ChargeFixedAmount");
				}
			}
		}
		
		/// <summary>
		/// Any nonzero value here makes ChargeType report eVariable.
		/// </summary>
		private decimal _chargeVariableAmount;

		public decimal ChargeVariableAmount
		{
			get
			{
				CanReadProperty("ChargeVariableAmount", true);
				return _chargeVariableAmount;
			}
			set
			{
				CanWriteProperty("ChargeVariableAmount", true);
				if (!_chargeVariableAmount.Equals(value))
				{
					_chargeVariableAmount = value;
					PropertyHasChanged("ChargeVariableAmount");
				}
			}
		}
		
		/// <summary>
		/// Limited to 255 characters; an empty string is saved as NULL.
		/// </summary>
		private string _chargeVariable = string.Empty;

		public string ChargeVariable
		{
			get
			{
				CanReadProperty("ChargeVariable", true);
				return _chargeVariable;
			}
			set
			{
				CanWriteProperty("ChargeVariable", true);
				if (value == null) value = string.Empty;
				if (!_chargeVariable.Equals(value))
				{
					_chargeVariable = value;
					PropertyHasChanged("ChargeVariable");
				}
			}
		}
		
		/// <summary>
		/// Sent as NULL when 0, like the amounts.
		/// </summary>
		private int _chargevariableId;

		public int ChargeVariableID
		{
			get
			{
				CanReadProperty("ChargeVariableID", true);
				return _chargevariableId;
			}
			set
			{
				CanWriteProperty("ChargeVariableID", true);
				if (!_chargevariableId.Equals(value))
				{
					_chargevariableId = value;
					PropertyHasChanged("ChargeVariableID");
				}
			}
		}
		
		private decimal _chargeVariableIncluded;

		public decimal ChargeVariableIncluded
		{
			get
			{
				CanReadProperty("ChargeVariableIncluded", true);
				return _chargeVariableIncluded;
			}
			set
			{
				CanWriteProperty("ChargeVariableIncluded", true);
				if (!_chargeVariableIncluded.Equals(value))
				{
					_chargeVariableIncluded = value;
					PropertyHasChanged("ChargeVariableIncluded");
				}
			}
		}
		
		private decimal _chargeVariableMinAmount;

		public decimal ChargeVariableMinAmount
		{
			get
			{
				CanReadProperty("ChargeVariableMinAmount", true);
				return _chargeVariableMinAmount;
			}
			set
			{
				CanWriteProperty("ChargeVariableMinAmount", true);
				if (!_chargeVariableMinAmount.Equals(value))
				{
					_chargeVariableMinAmount = value;
					PropertyHasChanged("ChargeVariableMinAmount");
				}
			}
		}
		
		private decimal _chargeVariableMaxAmount;

		public decimal ChargeVariableMaxAmount
		{
			get
			{
				CanReadProperty("ChargeVariableMaxAmount", true);
				return _chargeVariableMaxAmount;
			}
			set
			{
				CanWriteProperty("ChargeVariableMaxAmount", true);
				if (!_chargeVariableMaxAmount.Equals(value))
				{
					_chargeVariableMaxAmount = value;
					PropertyHasChanged("ChargeVariableMaxAmount");
				}
			}
		}
		
		/// <summary>
		/// A nonzero value makes ChargeType report ePercentage, unless ChargeVariableAmount is also
		/// nonzero.
		/// </summary>
		private decimal _chargePercentage;

		public decimal ChargePercentage
		{
			get
			{
				CanReadProperty("ChargePercentage", true);
				return _chargePercentage;
			}
			set
			{
				CanWriteProperty("ChargePercentage", true);
				if (!_chargePercentage.Equals(value))
				{
					_chargePercentage = value;
					PropertyHasChanged("ChargePercentage");
				}
			}
		}
		
		private decimal _chargePercentageMinAmount;

		public decimal ChargePercentageMinAmount
		{
			get
			{
				CanReadProperty("ChargePercentageMinAmount", true);
				return _chargePercentageMinAmount;
			}
			set
			{
				CanWriteProperty("ChargePercentageMinAmount", true);
				if (!_chargePercentageMinAmount.Equals(value))
				{
					_chargePercentageMinAmount = value;
					PropertyHasChanged("ChargePercentageMinAmount");
				}
			}
		}
		
		private decimal _chargePercentageMaxAmount;

		public decimal ChargePercentageMaxAmount
		{
			get
			{
				CanReadProperty("ChargePercentageMaxAmount", true);
				return _chargePercentageMaxAmount;
			}
			set
			{
				CanWriteProperty("ChargePercentageMaxAmount", true);
				if (!_chargePercentageMaxAmount.Equals(value))
				{
					_chargePercentageMaxAmount = value;
					PropertyHasChanged("ChargePercentageMaxAmount");
				}
			}
		}


		/// <summary>
		/// Defaults to the current CSLA user's name at construction, so a new charge is inserted
		/// under that name; ExecuteUpdate refreshes it before each update. It is required and
		/// limited to 50 characters.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		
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

		/// <summary>
		/// Starts as today's date with no time part; ExecuteUpdate replaces it with the current
		/// date and time before each update.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// Read-only DateTime view; writes go through LastModifiedDateString.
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
			// The SmartDate compares itself with the text, and assigning Text parses the string
			// into the date. The string form is required by AddCommonRules, so setting it to empty
			// leaves the object invalid.
			set
			{
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals((object)value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		
		private decimal _discount;

		public decimal Discount
		{
			get
			{
				CanReadProperty("Discount", true);
				return _discount;
			}
			set
			{
				CanWriteProperty("Discount", true);
				if (!_discount.Equals(value))
				{
					_discount = value;
					PropertyHasChanged("Discount");
				}
			}
		}
		
		/// <summary>
		/// Also the taxable base reported through SalesTaxSubtotal.
		/// </summary>
		private decimal _subtotal;

		public decimal Subtotal
		{
			get
			{
				CanReadProperty("Subtotal", true);
				return _subtotal;
			}
			set
			{
				CanWriteProperty("Subtotal", true);
				if (!_subtotal.Equals(value))
				{
					_subtotal = value;
					PropertyHasChanged("Subtotal");
				}
			}
		}

		/// <summary>
		/// Its backing field _tax is declared next to RoundTax above.
		/// </summary>
		public decimal Tax
		{
			get
			{
				CanReadProperty("Tax", true);
				return _tax;
			}
			set
			{
				CanWriteProperty("Tax", true);
				if (!_tax.Equals(value))
				{
					_tax = value;
					PropertyHasChanged("Tax");
				}
			}
		}
		
		private decimal _total;

		public decimal Total
		{
			get
			{
				CanReadProperty("Total", true);
				return _total;
			}
			set
			{
				CanWriteProperty("Total", true);
				if (!_total.Equals(value))
				{
					_total = value;
					PropertyHasChanged("Total");
				}
			}
		}
		
		private decimal _preDiscountSubtotal;

		public decimal PreDiscountSubtotal
		{
			get
			{
				CanReadProperty("PreDiscountSubtotal", true);
				return _preDiscountSubtotal;
			}
			set
			{
				CanWriteProperty("PreDiscountSubtotal", true);
				if (!_preDiscountSubtotal.Equals(value))
				{
					_preDiscountSubtotal = value;
					PropertyHasChanged("PreDiscountSubtotal");
				}
			}
		}
		
		#endregion
		
		#region Factory Methods

		/// <summary>
		/// Private, so instances come only from the factories. CheckRules runs at once, so a blank
		/// charge starts with its Description rule broken until a description is filled in.
		/// MarkAsChild leaves saving to the parent.
		/// </summary>
		private LeaseDocumentDetailCharge()
		{
			/* Require use of factory methods */
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		/// <summary>
		/// Creates an unsaved child with default values, which CSLA treats as new and dirty, so the
		/// parent's save sends it to Insert.
		/// </summary>
		internal static LeaseDocumentDetailCharge NewLeaseDocumentDetailCharge()
		{
			return new LeaseDocumentDetailCharge();
		}

		/// <summary>
		/// Builds a charge from the reader's current row; the caller positions the reader on that
		/// row.
		/// </summary>
		internal static LeaseDocumentDetailCharge GetLeaseDocumentDetailCharge(SafeDataReader dr)
		{
			return new LeaseDocumentDetailCharge(dr);
		}

		/// <summary>
		/// Marks the charge unsaved, so it is inserted again under the line it belongs to then.
		/// </summary>
		internal void MakeNew()
		{
			MarkNew();
			// Resetting the key makes GetIdValue fall back to the surrogate Guid, and the insert's
			// output parameter then supplies a fresh id.
			_leasedocumentdetailchargeId = 0;
		}
		
		/// <summary>
		/// Loading constructor; it skips the blank constructor's rule check because Fetch checks
		/// the rules after the values are loaded.
		/// </summary>
		private LeaseDocumentDetailCharge(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// MarkOld runs after the fields are copied, so the object is neither new nor dirty and the
		/// parent routes its next save to Update. The rules are then checked against the loaded
		/// values.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			// child objects
			FetchChildren(dr);
		}

		/// <summary>
		/// Copies each column into its backing field directly, bypassing the setters so loading
		/// raises no change notifications or authorization checks. SafeDataReader returns 0 or an
		/// empty string for NULL columns, which matches how zero amounts were saved.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_leasedocumentdetailchargeId = dr.GetInt32("LeaseDocumentDetailCharge_ID");
			_leasedocumentdetailId = dr.GetInt32("LeaseDocumentDetail_ID");
			_leasechargeId = dr.GetInt32("LeaseCharge_ID");
			_description = dr.GetString("Description");
			_glaccountId = dr.GetInt32("GLAccount_ID");
			_taxgroupId = dr.GetInt32("TaxGroup_ID");
			_taxstatusId = dr.GetInt32("TaxStatus_ID");
			_chargeFixedAmount = dr.GetDecimal("ChargeFixedAmount");
			_chargeVariableAmount = dr.GetDecimal("ChargeVariableAmount");
			_chargeVariable = dr.GetString("ChargeVariable");
			_chargeVariableIncluded = dr.GetDecimal("ChargeVariableIncluded");
			_chargeVariableMinAmount = dr.GetDecimal("ChargeVariableMinAmount");
			_chargeVariableMaxAmount = dr.GetDecimal("ChargeVariableMaxAmount");
			_chargePercentage = dr.GetDecimal("ChargePercentage");
			_chargePercentageMinAmount = dr.GetDecimal("ChargePercentageMinAmount");
			_chargePercentageMaxAmount = dr.GetDecimal("ChargePercentageMaxAmount");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// Keeps the empty-date convention of the field's current value.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			// Raw row version, sent back by the next update.
			_checkStamp = (byte[])dr["CheckStamp"];
			_discount = dr.GetDecimal("Discount");
			_subtotal = dr.GetDecimal("Subtotal");
			_tax = dr.GetDecimal("Tax");
			_total = dr.GetDecimal("Total");
			_preDiscountSubtotal = dr.GetDecimal("PreDiscountSubtotal");
			_chargevariableId = dr.GetInt32("ChargeVariableID");
		  _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
			_salesTaxCode = dr.GetString("SalesTaxCode");

		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
		
		/// <summary>
		/// Skips a clean object. After the stored procedure runs, MarkOld clears the new and dirty
		/// flags, so a second save of the same object takes the Update path instead of inserting
		/// again.
		/// </summary>
		internal void Insert(SqlTransaction tr, LeaseDocumentDetail parent)
		{
			if (!IsDirty) return;

			ExecuteInsert(tr, parent);
      MarkOld();
			UpdateChildren(tr);
		}
		#region Common Insert Logic

		/// <summary>
		/// SqlClient will not run a command on a connection with an open transaction unless the
		/// command is given that transaction, so Transaction is set before executing.
		/// </summary>
		private void ExecuteInsert(SqlTransaction tr, LeaseDocumentDetail parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddLeaseDocumentDetailCharge";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();

				// Reads back the database-assigned key and row version; both are output parameters
				// declared at the end of AddInsertParameters.
				_leasedocumentdetailchargeId = (int) cm.Parameters["@NewLeaseDocumentDetailCharge_ID"].Value;
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
			}
		}

		/// <summary>
		/// Builds one parameter per column, and the names must match those the stored procedure
		/// declares.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm, LeaseDocumentDetail parent)
		{
			// Add Insert Parameters

			_leasedocumentdetailId = parent.LeasedocumentdetailId;
			// The parent's key is copied into this object first, so the parent detail line must
			// already be saved and hold its id when its charges are inserted.
			cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _leasedocumentdetailId);

			cm.Parameters.AddWithValue("@LeaseCharge_ID", _leasechargeId);

			cm.Parameters.AddWithValue("@Description", _description);

			cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);

			cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);

			cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);

			// Zero goes to the database as NULL; the same mapping repeats for each amount below.
			if (this._chargeFixedAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeFixedAmount", _chargeFixedAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeFixedAmount", System.DBNull.Value);
			}
			if (this._chargeVariableAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableAmount", _chargeVariableAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableAmount", System.DBNull.Value);
			}
			// An empty variable name is sent as NULL rather than as an empty string.
			if (this._chargeVariable.Length > 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariable", _chargeVariable);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariable", System.DBNull.Value);
			}
			if (this._chargevariableId != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableID", _chargevariableId);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableID", System.DBNull.Value);
			}
			if (this._chargeVariableIncluded != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableIncluded", _chargeVariableIncluded);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableIncluded", System.DBNull.Value);
			}
			if (this._chargeVariableMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableMinAmount", _chargeVariableMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableMinAmount", System.DBNull.Value);
			}
			if (this._chargeVariableMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", _chargeVariableMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", System.DBNull.Value);
			}
			if (this._chargePercentage != 0)
			{
				cm.Parameters.AddWithValue("@ChargePercentage", _chargePercentage);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargePercentage", System.DBNull.Value);
			}
			if (this._chargePercentageMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargePercentageMinAmount", _chargePercentageMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargePercentageMinAmount", System.DBNull.Value);
			}
			if (this._chargePercentageMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", _chargePercentageMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", System.DBNull.Value);
			}

			// On an insert, the audit values come from the field defaults: the creating user's
			// name and the construction date.
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

			if (this._discount != 0)
			{
				cm.Parameters.AddWithValue("@Discount", _discount);
			}
			else
			{
				cm.Parameters.AddWithValue("@Discount", System.DBNull.Value);
			}
			if (this._subtotal != 0)
			{
				cm.Parameters.AddWithValue("@Subtotal", _subtotal);
			}
			else
			{
				cm.Parameters.AddWithValue("@Subtotal", System.DBNull.Value);
			}
			if (this._tax != 0)
			{
				cm.Parameters.AddWithValue("@Tax", _tax);
			}
			else
			{
				cm.Parameters.AddWithValue("@Tax", System.DBNull.Value);
			}
			if (this._total != 0)
			{
				cm.Parameters.AddWithValue("@Total", _total);
			}
			else
			{
				cm.Parameters.AddWithValue("@Total", System.DBNull.Value);
			}
			if (this._preDiscountSubtotal != 0)
			{
				cm.Parameters.AddWithValue("@PreDiscountSubtotal", _preDiscountSubtotal);
			}
			else
			{
				cm.Parameters.AddWithValue("@PreDiscountSubtotal", System.DBNull.Value);
			}
		  // These two are always sent as values, so a 0 profile or an empty code is written as is,
		  // not as NULL.
		  cm.Parameters.AddWithValue("@MultistateTaxProfileID", _multiStateTaxProfileID);
			cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);



			// Declared as output; the current value 0 is replaced by the new id when the procedure
			// returns.
			cm.Parameters.AddWithValue("@NewLeaseDocumentDetailCharge_ID", _leasedocumentdetailchargeId).Direction = ParameterDirection.Output;
			// Typed as Timestamp so the procedure can return the row's version as binary.
			cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
			cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
		  cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }
		#endregion
		
		
		/// <summary>
		/// Skips unchanged objects; after a successful update, MarkOld clears the dirty flag.
		/// </summary>
		internal void Update(SqlTransaction tr, LeaseDocumentDetail parent)
		{
			if (!IsDirty) return;


			if (base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
        MarkOld();
			}
			UpdateChildren(tr);
		}
		#region Common Update Logic

		/// <summary>
		/// The audit fields are refreshed before the parameters are built, so the update sends the
		/// current user and time.
		/// </summary>
		private void ExecuteUpdate(SqlTransaction tr, LeaseDocumentDetail parent)
		{
			// Audit Trail
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(System.DateTime.Now);

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateLeaseDocumentDetailCharge";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();

        // Keeping the new row version means the next update sends the value the database now
        // holds.
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
			}
		}

		/// <summary>
		/// Uses the same NULL-for-zero mapping as the insert, plus the key and the last known row
		/// version; the parent argument is not read here.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm, LeaseDocumentDetail parent)
		{
			// Add Update Parameters

			cm.Parameters.AddWithValue("@LeaseDocumentDetailCharge_ID", _leasedocumentdetailchargeId);
			// The key identifies the row, and the detail id is sent as held, not re-read from the
			// parent.
			cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _leasedocumentdetailId);

			cm.Parameters.AddWithValue("@LeaseCharge_ID", _leasechargeId);

			cm.Parameters.AddWithValue("@Description", _description);

			cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);

			cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);

			cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);

			if (this._chargeFixedAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeFixedAmount", _chargeFixedAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeFixedAmount", System.DBNull.Value);
			}
			if (this._chargeVariableAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableAmount", _chargeVariableAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableAmount", System.DBNull.Value);
			}
			if (this._chargeVariable.Length > 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariable", _chargeVariable);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariable", System.DBNull.Value);
			}
			if (this._chargevariableId != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableID", _chargevariableId);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableID", System.DBNull.Value);
			}
			if (this._chargeVariableIncluded != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableIncluded", _chargeVariableIncluded);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableIncluded", System.DBNull.Value);
			}
			if (this._chargeVariableMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableMinAmount", _chargeVariableMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableMinAmount", System.DBNull.Value);
			}
			if (this._chargeVariableMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", _chargeVariableMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", System.DBNull.Value);
			}
			if (this._chargePercentage != 0)
			{
				cm.Parameters.AddWithValue("@ChargePercentage", _chargePercentage);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargePercentage", System.DBNull.Value);
			}
			if (this._chargePercentageMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargePercentageMinAmount", _chargePercentageMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargePercentageMinAmount", System.DBNull.Value);
			}
			if (this._chargePercentageMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", _chargePercentageMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", System.DBNull.Value);
			}

			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

			// Row version last read by Fetch, Insert or a previous update.
			cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
		  cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
			if (this._discount != 0)
			{
				cm.Parameters.AddWithValue("@Discount", _discount);
			}
			else
			{
				cm.Parameters.AddWithValue("@Discount", System.DBNull.Value);
			}
			if (this._subtotal != 0)
			{
				cm.Parameters.AddWithValue("@Subtotal", _subtotal);
			}
			else
			{
				cm.Parameters.AddWithValue("@Subtotal", System.DBNull.Value);
			}
		if (this._tax != 0)
		{
			cm.Parameters.AddWithValue("@Tax", _tax);
		}
		else
		{
			cm.Parameters.AddWithValue("@Tax", System.DBNull.Value);
		}
			if (this._total != 0)
			{
				cm.Parameters.AddWithValue("@Total", _total);
			}
			else
			{
				cm.Parameters.AddWithValue("@Total", System.DBNull.Value);
			}
			if (this._preDiscountSubtotal != 0)
			{
				cm.Parameters.AddWithValue("@PreDiscountSubtotal", _preDiscountSubtotal);
			}
			else
			{
				cm.Parameters.AddWithValue("@PreDiscountSubtotal", System.DBNull.Value);
			}

		  cm.Parameters.AddWithValue("@MultistateTaxProfileID", _multiStateTaxProfileID);
			cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);

		  // Output parameter that returns the row version after the update; its starting value is
		  // overwritten.
		  cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
        cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
        cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }
		#endregion
		#endregion
		#endregion
		#region Update and Delete

		/// <summary>
		/// Charges hold no child objects, so there is nothing to save beneath them.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
		}

    /// <summary>
    /// Deletes the row inside the parent's transaction. An unsaved charge has no row, so it returns
    /// without a database call.
    /// </summary>
    internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty) return;

			// if we're new then don't update.
			if (this.IsNew) return;

			ExecuteDelete(tr);
      // Marking the object new means a later save would insert it again rather than update a row
      // that no longer exists.
      MarkNew();
		}

		#region Common Delete Logic

		/// <summary>
		/// Deletes by key alone; the row version is not sent.
		/// </summary>
		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteLeaseDocumentDetailCharge";

				cm.Parameters.AddWithValue("@LeaseDocumentDetailCharge_ID", _leasedocumentdetailchargeId);

				cm.ExecuteNonQuery();
            }
		}
		#endregion
		#endregion
		#region Legacy Validate Child

		/// <summary>
		/// Row version from the last fetch, insert or update; it stays unset on a new object until
		/// Insert reads it back.
		/// </summary>
		private byte[] _checkStamp;
		#endregion

		#region ValidationRules & Authorization

		//
		// This region is for declaring ValidationRules and Authorization 
		//

		private void AddCustomRules()
		{
		}

		/// <summary>
		/// Rules are keyed by property name strings, so renaming a property needs the matching
		/// string changed here. They are checked by CheckRules in the constructors and again for a
		/// property when PropertyHasChanged fires.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(
				CommonRules.StringRequired, "Description");
			ValidationRules.AddRule(
				CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("Description", 255));
			ValidationRules.AddRule(
				CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("ChargeVariable", 255));
			ValidationRules.AddRule(
				CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(
				CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(
				CommonRules.StringRequired, "LastModifiedDateString");
		}

		/// <summary>
		/// The common rules are registered before any custom ones.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		/// <summary>
		/// No authorization rules are added, so the CanReadProperty and CanWriteProperty checks
		/// above find no restrictions.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}

		/// <summary>
		/// Until insert every new line returns its in-memory surrogate key here, so each unsaved
		/// line has its own identity value.
		/// </summary>
		protected override object GetIdValue()
		{
			// For example, a new charge returns its Guid; after Insert sets the key to 57 it
			// returns 57, and after MakeNew it returns the same Guid again, because that field
			// changes only through its setter.
			if (_leasedocumentdetailchargeId == 0) return _gSurrogateKey;
			return _leasedocumentdetailchargeId;
		}
		#endregion
	}
}
