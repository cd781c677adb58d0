/*
 * Models one rental contract line as a CSLA editable child that owns four child lists: rates,
 * usage rows, operators and notes. The contract builds each line from a reader row and then passes
 * later rows in through the LoadChild methods. Both constructors give the usage list this line as
 * its DetailParent, so usage rows can reach UsageBaseCharge, UsageAmountIncluded and
 * UsageOverageRate, which all read the first non-blank rate. IsDirty and IsValid include the four
 * lists. Insert and Update write the line's own row first and then hand the same transaction to
 * each child list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// A line of a rental contract (editable child object): a rented wholegood or a misc charge.
	/// Its rates, usage rows, operators and notes are child lists; the usage rows price themselves
	/// from the line's charged rate.
	/// </summary>
	[Serializable()]
	public class RentalDocumentDetail : BusinessBase<RentalDocumentDetail>, IRentalNotebookContainer
	{
		#region Business Properties and Methods

		private int _rentaldocumentdetailId;
		[System.ComponentModel.DataObjectField(true, true)]
		public int RentaldocumentdetailId
		{
			get
			{
				CanReadProperty("RentaldocumentdetailId", true);
				return _rentaldocumentdetailId;
			}
		}

		/// <summary>
		/// Key of the owning contract. It is read on fetch but overwritten from the parent on
		/// Insert, so a copied line is saved under the contract it now belongs to.
		/// </summary>
		private int _rentaldocumentId;

		/// <summary>
		/// Stays Guid.Empty until a caller sets it, and is written to Link_ID as it is.
		/// </summary>
		private Guid _linkId = Guid.Empty;
		public Guid LinkId
		{
			get
			{
				CanReadProperty("LinkId", true);
				return _linkId;
			}
			set
			{
				CanWriteProperty("LinkId", true);
				if (!_linkId.Equals(value))
				{
					_linkId = value;
					PropertyHasChanged("LinkId");
				}
			}
		}

		/// <summary>
		/// Stored as the enum's int value. FetchObject casts the column back, and a C# cast keeps
		/// numbers outside the enum without raising an error.
		/// </summary>
		private RentalMaster.eLineType _linetypeId;
		public RentalMaster.eLineType LinetypeId
		{
			get
			{
				CanReadProperty("LinetypeId", true);
				return _linetypeId;
			}
			set
			{
				CanWriteProperty("LinetypeId", true);
				if (!_linetypeId.Equals(value))
				{
					_linetypeId = value;
					PropertyHasChanged("LinetypeId");
				}
			}
		}

		private RentalMaster.eLineStatus _status;
		public RentalMaster.eLineStatus Status
		{
			get
			{
				CanReadProperty("Status", true);
				return _status;
			}
			set
			{
				CanWriteProperty("Status", true);
				if (!_status.Equals(value))
				{
					_status = value;
					PropertyHasChanged("Status");
				}
			}
		}

		private int _itemId;
		public int ItemId
		{
			get
			{
				CanReadProperty("ItemId", true);
				return _itemId;
			}
			set
			{
				CanWriteProperty("ItemId", true);
				if (!_itemId.Equals(value))
				{
					_itemId = value;
					PropertyHasChanged("ItemId");
				}
			}
		}

		private string _itemNumber = string.Empty;
		public string ItemNumber
		{
			get
			{
				CanReadProperty("ItemNumber", true);
				return _itemNumber;
			}
			set
			{
				CanWriteProperty("ItemNumber", true);
				// A null value becomes an empty string, so Equals never runs on null and the
				// database gets text rather than NULL.
				if (value == null) value = string.Empty;
				if (!_itemNumber.Equals(value))
				{
					_itemNumber = value;
					PropertyHasChanged("ItemNumber");
				}
			}
		}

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

		private decimal _quantity;
		public decimal Quantity
		{
			get
			{
				CanReadProperty("Quantity", true);
				return _quantity;
			}
			set
			{
				CanWriteProperty("Quantity", true);
				if (!_quantity.Equals(value))
				{
					_quantity = value;
					PropertyHasChanged("Quantity");
				}
			}
		}

		/// <summary>
		/// BaseCharge and SingleBaseCharge are plain stored values; nothing in this class derives
		/// them from the rates.
		/// </summary>
		private decimal _baseCharge;
		public decimal BaseCharge
		{
			get
			{
				CanReadProperty("BaseCharge", true);
				return _baseCharge;
			}
			set
			{
				CanWriteProperty("BaseCharge", true);
				if (!_baseCharge.Equals(value))
				{
					_baseCharge = value;
					PropertyHasChanged("BaseCharge");
				}
			}
		}

		private decimal _singleBaseCharge;
		public decimal SingleBaseCharge
		{
			get
			{
				CanReadProperty("SingleBaseCharge", true);
				return _singleBaseCharge;
			}
			set
			{
				CanWriteProperty("SingleBaseCharge", true);
				if (!_singleBaseCharge.Equals(value))
				{
					_singleBaseCharge = value;
					PropertyHasChanged("SingleBaseCharge");
				}
			}
		}

		private decimal _cost;
		public decimal Cost
		{
			get
			{
				CanReadProperty("Cost", true);
				return _cost;
			}
			set
			{
				CanWriteProperty("Cost", true);
				if (!_cost.Equals(value))
				{
					_cost = value;
					PropertyHasChanged("Cost");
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

		/// <summary>
		/// Stored as its int value and cast back on fetch, the same way as LinetypeId.
		/// </summary>
		private RentalMaster.eMiscChargeType _miscChargeTypeId;
		public RentalMaster.eMiscChargeType MiscChargeTypeId
		{
			get
			{
				CanReadProperty("MiscChargeTypeId", true);
				return _miscChargeTypeId;
			}
			set
			{
				CanWriteProperty("MiscChargeTypeId", true);
				if (!_miscChargeTypeId.Equals(value))
				{
					_miscChargeTypeId = value;
					PropertyHasChanged("MiscChargeTypeId");
				}
			}
		}

		private decimal _miscFixedAmount;
		public decimal MiscFixedAmount
		{
			get
			{
				CanReadProperty("MiscFixedAmount", true);
				return _miscFixedAmount;
			}
			set
			{
				CanWriteProperty("MiscFixedAmount", true);
				if (!_miscFixedAmount.Equals(value))
				{
					_miscFixedAmount = value;
					PropertyHasChanged("MiscFixedAmount");
				}
			}
		}

		private decimal _miscPercentage;
		public decimal MiscPercentage
		{
			get
			{
				CanReadProperty("MiscPercentage", true);
				return _miscPercentage;
			}
			set
			{
				CanWriteProperty("MiscPercentage", true);
				if (!_miscPercentage.Equals(value))
				{
					_miscPercentage = value;
					PropertyHasChanged("MiscPercentage");
				}
			}
		}

		/// <summary>
		/// The percentage and variable min/max amounts are stored as given; no rule here checks
		/// that a minimum is below its maximum.
		/// </summary>
		private decimal _miscPercentageMaxAmount;
		public decimal MiscPercentageMaxAmount
		{
			get
			{
				CanReadProperty("MiscPercentageMaxAmount", true);
				return _miscPercentageMaxAmount;
			}
			set
			{
				CanWriteProperty("MiscPercentageMaxAmount", true);
				if (!_miscPercentageMaxAmount.Equals(value))
				{
					_miscPercentageMaxAmount = value;
					PropertyHasChanged("MiscPercentageMaxAmount");
				}
			}
		}

		private decimal _miscPercentageMinAmount;
		public decimal MiscPercentageMinAmount
		{
			get
			{
				CanReadProperty("MiscPercentageMinAmount", true);
				return _miscPercentageMinAmount;
			}
			set
			{
				CanWriteProperty("MiscPercentageMinAmount", true);
				if (!_miscPercentageMinAmount.Equals(value))
				{
					_miscPercentageMinAmount = value;
					PropertyHasChanged("MiscPercentageMinAmount");
				}
			}
		}

		private string _miscVariable = string.Empty;
		public string MiscVariable
		{
			get
			{
				CanReadProperty("MiscVariable", true);
				return _miscVariable;
			}
			set
			{
				CanWriteProperty("MiscVariable", true);
				if (value == null) value = string.Empty;
				if (!_miscVariable.Equals(value))
				{
					_miscVariable = value;
					PropertyHasChanged("MiscVariable");
				}
			}
		}

		private decimal _miscVariableAmount;
		public decimal MiscVariableAmount
		{
			get
			{
				CanReadProperty("MiscVariableAmount", true);
				return _miscVariableAmount;
			}
			set
			{
				CanWriteProperty("MiscVariableAmount", true);
				if (!_miscVariableAmount.Equals(value))
				{
					_miscVariableAmount = value;
					PropertyHasChanged("MiscVariableAmount");
				}
			}
		}

		private decimal _miscVariableIncluded;
		public decimal MiscVariableIncluded
		{
			get
			{
				CanReadProperty("MiscVariableIncluded", true);
				return _miscVariableIncluded;
			}
			set
			{
				CanWriteProperty("MiscVariableIncluded", true);
				if (!_miscVariableIncluded.Equals(value))
				{
					_miscVariableIncluded = value;
					PropertyHasChanged("MiscVariableIncluded");
				}
			}
		}

		private decimal _miscVariableMaxAmount;
		public decimal MiscVariableMaxAmount
		{
			get
			{
				CanReadProperty("MiscVariableMaxAmount", true);
				return _miscVariableMaxAmount;
			}
			set
			{
				CanWriteProperty("MiscVariableMaxAmount", true);
				if (!_miscVariableMaxAmount.Equals(value))
				{
					_miscVariableMaxAmount = value;
					PropertyHasChanged("MiscVariableMaxAmount");
				}
			}
		}

		private decimal _miscVariableMinAmount;
		public decimal MiscVariableMinAmount
		{
			get
			{
				CanReadProperty("MiscVariableMinAmount", true);
				return _miscVariableMinAmount;
			}
			set
			{
				CanWriteProperty("MiscVariableMinAmount", true);
				if (!_miscVariableMinAmount.Equals(value))
				{
					_miscVariableMinAmount = value;
					PropertyHasChanged("MiscVariableMinAmount");
				}
			}
		}

		private int _miscproductcodeId;
		public int MiscproductcodeId
		{
			get
			{
				CanReadProperty("MiscproductcodeId", true);
				return _miscproductcodeId;
			}
			set
			{
				CanWriteProperty("MiscproductcodeId", true);
				if (!_miscproductcodeId.Equals(value))
				{
					_miscproductcodeId = value;
					PropertyHasChanged("MiscproductcodeId");
				}
			}
		}

		private string _miscProductCode = string.Empty;
		public string MiscProductCode
		{
			get
			{
				CanReadProperty("MiscProductCode", true);
				return _miscProductCode;
			}
			set
			{
				CanWriteProperty("MiscProductCode", true);
				if (value == null) value = string.Empty;
				if (!_miscProductCode.Equals(value))
				{
					_miscProductCode = value;
					PropertyHasChanged("MiscProductCode");
				}
			}
		}

		private string _wholegoodMake = string.Empty;
		public string WholegoodMake
		{
			get
			{
				CanReadProperty("WholegoodMake", true);
				return _wholegoodMake;
			}
			set
			{
				CanWriteProperty("WholegoodMake", true);
				if (value == null) value = string.Empty;
				if (!_wholegoodMake.Equals(value))
				{
					_wholegoodMake = value;
					PropertyHasChanged("WholegoodMake");
				}
			}
		}

		private string _wholegoodModel = string.Empty;
		public string WholegoodModel
		{
			get
			{
				CanReadProperty("WholegoodModel", true);
				return _wholegoodModel;
			}
			set
			{
				CanWriteProperty("WholegoodModel", true);
				if (value == null) value = string.Empty;
				if (!_wholegoodModel.Equals(value))
				{
					_wholegoodModel = value;
					PropertyHasChanged("WholegoodModel");
				}
			}
		}

		private string _wholegoodSerialNumber = string.Empty;
		public string WholegoodSerialNumber
		{
			get
			{
				CanReadProperty("WholegoodSerialNumber", true);
				return _wholegoodSerialNumber;
			}
			set
			{
				CanWriteProperty("WholegoodSerialNumber", true);
				if (value == null) value = string.Empty;
				if (!_wholegoodSerialNumber.Equals(value))
				{
					_wholegoodSerialNumber = value;
					PropertyHasChanged("WholegoodSerialNumber");
				}
			}
		}

		private decimal _milesOut;
		public decimal MilesOut
		{
			get
			{
				CanReadProperty("MilesOut", true);
				return _milesOut;
			}
			set
			{
				CanWriteProperty("MilesOut", true);
				if (!_milesOut.Equals(value))
				{
					_milesOut = value;
					PropertyHasChanged("MilesOut");
				}
			}
		}

		private decimal _machineHoursOut;
		public decimal MachineHoursOut
		{
			get
			{
				CanReadProperty("MachineHoursOut", true);
				return _machineHoursOut;
			}
			set
			{
				CanWriteProperty("MachineHoursOut", true);
				if (!_machineHoursOut.Equals(value))
				{
					_machineHoursOut = value;
					PropertyHasChanged("MachineHoursOut");
				}
			}
		}

		/// <summary>
		/// SmartDate(false) treats an empty date as the latest possible date, and DBValue writes it
		/// as DBNull.
		/// </summary>
		private SmartDate _usageDateOut = new SmartDate(false);
		public DateTime UsageDateOut
		{
			get
			{
				CanReadProperty("UsageDateOut", true);
				return _usageDateOut.Date;
			}
			set
			{
				CanWriteProperty("UsageDateOut", true);
				if (!_usageDateOut.Date.Equals(value))
				{
					// SmartDate is a struct, and setting Date on the field changes the stored
					// value in place while keeping its EmptyIsMin setting.
					_usageDateOut.Date = value;
					PropertyHasChanged("UsageDateOut");
				}
			}
		}

		private SmartDate _usageDateIn = new SmartDate(false);
		public DateTime UsageDateIn
		{
			get
			{
				CanReadProperty("UsageDateIn", true);
				return _usageDateIn.Date;
			}
			set
			{
				CanWriteProperty("UsageDateIn", true);
				if (!_usageDateIn.Date.Equals(value))
				{
					// Updated in place like UsageDateOut, keeping the field's empty-date setting.
					_usageDateIn.Date = value;
					PropertyHasChanged("UsageDateIn");
				}
			}
		}

		private bool _adjustForPreviousBillings;
		public bool AdjustForPreviousBillings
		{
			get
			{
				CanReadProperty("AdjustForPreviousBillings", true);
				return _adjustForPreviousBillings;
			}
			set
			{
				CanWriteProperty("AdjustForPreviousBillings", true);
				if (!_adjustForPreviousBillings.Equals(value))
				{
					_adjustForPreviousBillings = value;
					PropertyHasChanged("AdjustForPreviousBillings");
				}
			}
		}

		// Recurring billing and its period text are the contract's; the contract sets them on every
		// line when it is loaded or changed, so they are not stored with the line.
		private bool _recurring;
		public bool Recurring
		{
			get { return _recurring; }
			set { _recurring = value; }
		}

		private string _recurringPeriod = string.Empty;
		public string RecurringPeriod
		{
			get { return _recurringPeriod; }
			set { _recurringPeriod = value ?? string.Empty; }
		}

		// Tax on the back ordered / drop shipped part of the line.
		private decimal _bodsTax;
		/// <summary>
		/// Rounds to two decimal places, so a tax of 3.14159 reads as 3.14. AddParameters stores
		/// the unrounded _bodsTax.
		/// </summary>
		public decimal BODSRoundTax { get { return (decimal)SqlDecimal.Round(_bodsTax, 2); } }

		/// <summary>
		/// A rental line has no back ordered or drop shipped quantity, so its BODS total is its
		/// BODS tax alone.
		/// </summary>
		public decimal BODSTotal { get { return BODSRoundTax; } }

		/// <summary>
		/// The user and date are captured at construction; Insert and Update overwrite both before
		/// writing.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		public string BrokenRules
		{
			get
			{
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				foreach (Csla.Validation.BrokenRule rule in BrokenRulesCollection)
					result.Append(rule.Description + Environment.NewLine);
				return result.ToString();
			}
		}

		/// <summary>
		/// Has no public property, yet it still takes part in IsValid, IsDirty, MakeNew and saving.
		/// </summary>
		private RentalDocumentDetailOperators _operators = RentalDocumentDetailOperators.NewRentalDocumentDetailOperators();

		private RentalDocumentDetailNotes _notes = RentalDocumentDetailNotes.NewRentalDocumentDetailNotes();
		public RentalDocumentDetailNotes Notes
		{
			get
			{
				CanReadProperty("Notes", true);
				return _notes;
			}
		}

		/// <summary>
		/// The line's own key serves as the notes' parent id; it is 0 until the line is inserted.
		/// </summary>
		public int NotebookParentId { get { return _rentaldocumentdetailId; } }
		public RentalDocumentDetailNote.eParentType NotebookParentType { get { return RentalDocumentDetailNote.eParentType.eContract; } }

		private RentalDocumentDetailRates _rates = RentalDocumentDetailRates.NewRentalDocumentDetailRates();
		public RentalDocumentDetailRates Rates
		{
			get
			{
				CanReadProperty("Rates", true);
				return _rates;
			}
		}

		private RentalDocumentDetailUsages _usage = RentalDocumentDetailUsages.NewRentalDocumentDetailUsages();
		public RentalDocumentDetailUsages Usage
		{
			get
			{
				CanReadProperty("Usage", true);
				return _usage;
			}
		}

		/// <summary>
		/// The rate the line is charged at: the first rate marked as full or discount rate, or null
		/// when every rate is blank.
		/// </summary>
		private RentalDocumentDetailRate ChargedRate()
		{
			// List order decides the result: with rates [blank, full 100, discount 80], the
			// full-rate row is returned.
			foreach (RentalDocumentDetailRate rate in _rates)
			{
				if (rate.RateType != RentalDocumentDetailRate.eRateType.eBlank)
					return rate;
			}
			return null;
		}

		/// <summary>
		/// The base charge of one rental period.
		/// </summary>
		public decimal UsageBaseCharge()
		{
			RentalDocumentDetailRate rate = ChargedRate();
			// With no charged rate, a period is priced at 0 instead of raising an error.
			if (rate == null) return 0;
			return rate.BaseRate;
		}

		/// <summary>
		/// The amount of the given reading that one rental period includes.
		/// </summary>
		public decimal UsageAmountIncluded(RentalDocumentDetailUsage.eFieldType fieldtype)
		{
			RentalDocumentDetailRate rate = ChargedRate();
			if (rate == null) return 0;
			// Each reading type maps to its own included-amount field on the charged rate; a rate
			// that includes 8 machine hours returns 8 for eMachineHours, and an unlisted type
			// returns 0.
			switch (fieldtype)
			{
				case RentalDocumentDetailUsage.eFieldType.eClockHours:
					return rate.ClockHoursIncluded;
				case RentalDocumentDetailUsage.eFieldType.eMachineHours:
					return rate.MachineHoursIncluded;
				case RentalDocumentDetailUsage.eFieldType.eMiles:
					return rate.MilesIncluded;
				case RentalDocumentDetailUsage.eFieldType.eOther:
					return rate.OtherIncluded;
				default:
					return 0;
			}
		}

		/// <summary>
		/// The price of one unit of the given reading above the included amount.
		/// </summary>
		public decimal UsageOverageRate(RentalDocumentDetailUsage.eFieldType fieldtype)
		{
			RentalDocumentDetailRate rate = ChargedRate();
			if (rate == null) return 0;
			// Uses the same mapping as UsageAmountIncluded but returns the per-unit overage price
			// fields; an unlisted type returns 0.
			switch (fieldtype)
			{
				case RentalDocumentDetailUsage.eFieldType.eClockHours:
					return rate.ClockHourOverage;
				case RentalDocumentDetailUsage.eFieldType.eMachineHours:
					return rate.MachineHourOverageRate;
				case RentalDocumentDetailUsage.eFieldType.eMiles:
					return rate.MileageOverageRate;
				case RentalDocumentDetailUsage.eFieldType.eOther:
					return rate.OtherOverageRate;
				default:
					return 0;
			}
		}

		public override bool IsValid
		{
			// The line is valid only when its own rules pass and all four child lists are valid.
			get { return base.IsValid && _rates.IsValid && _usage.IsValid && _operators.IsValid && _notes.IsValid; }
		}

		public override bool IsDirty
		{
			// A change in any child list marks the line dirty, so Insert and Update get past their
			// checks and reach UpdateChildren even when the line's own fields are unchanged.
			get { return base.IsDirty || _rates.IsDirty || _usage.IsDirty || _operators.IsDirty || _notes.IsDirty; }
		}

		protected override object GetIdValue()
		{
			return _rentaldocumentdetailId;
		}

		/// <summary>
		/// Marks the line and its rates, usage, operators and notes as unsaved, so the next save
		/// inserts a copy of all of them.
		/// </summary>
		public void MakeNew()
		{
			// MarkNew and the zero key send the next save to Insert, which then reads a fresh key.
			// _rentaldocumentId is left alone because Insert takes it from the parent.
			MarkNew();
			_rentaldocumentdetailId = 0;
			foreach (RentalDocumentDetailRate rate in _rates)
				rate.MakeNew();
			foreach (RentalDocumentDetailUsage usage in _usage)
				usage.MakeNew();
			foreach (RentalDocumentDetailOperator op in _operators)
				op.MakeNew();
			foreach (RentalDocumentDetailNote note in _notes)
				note.MakeNew();
		}

		#endregion

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			// Only ItemNumber and Description are length-checked, each to 255 characters.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemNumber", 255));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
		}

		#endregion

		#region Factory Methods

		internal static RentalDocumentDetail NewRentalDocumentDetail()
		{
			return new RentalDocumentDetail();
		}

		internal static RentalDocumentDetail GetRentalDocumentDetail(SafeDataReader dr)
		{
			return new RentalDocumentDetail(dr);
		}

		private RentalDocumentDetail()
		{
			// Marking it as a child means the line is saved only through its contract.
			MarkAsChild();
			// The usage list is linked to this line before any rows can be added, so every usage
			// row can reach the pricing methods.
			_usage.DetailParent = this;
			// Checking rules on a new line evaluates the length rules up front.
			ValidationRules.CheckRules();
		}

		private RentalDocumentDetail(SafeDataReader dr)
		{
			MarkAsChild();
			_usage.DetailParent = this;
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// MarkOld after loading turns the object into an existing, unchanged line, so it goes
			// to Update rather than Insert.
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
		}

		private void FetchObject(SafeDataReader dr)
		{
			_rentaldocumentdetailId = dr.GetInt32("RentalDocumentDetail_ID");
			_rentaldocumentId = dr.GetInt32("RentalDocument_ID");
			// SafeDataReader returns NULL columns as empty values (0, empty string, Guid.Empty),
			// so nullable columns do not throw here.
			_linkId = dr.GetGuid("Link_ID");
			_linetypeId = (RentalMaster.eLineType)dr.GetInt32("LineType_ID");
			_status = (RentalMaster.eLineStatus)dr.GetInt32("Status");
			_itemId = dr.GetInt32("Item_ID");
			_itemNumber = dr.GetString("ItemNumber");
			_description = dr.GetString("Description");
			_quantity = dr.GetDecimal("Quantity");
			_baseCharge = dr.GetDecimal("BaseCharge");
			_singleBaseCharge = dr.GetDecimal("SingleBaseCharge");
			_cost = dr.GetDecimal("Cost");
			_taxstatusId = dr.GetInt32("TaxStatus_ID");
			_taxgroupId = dr.GetInt32("TaxGroup_ID");
			_bodsTax = dr.GetDecimal("BODSTax");
			_glaccountId = dr.GetInt32("GLAccount_ID");
			_miscChargeTypeId = (RentalMaster.eMiscChargeType)dr.GetInt32("MiscChargeType_ID");
			_miscFixedAmount = dr.GetDecimal("MiscFixedAmount");
			_miscPercentage = dr.GetDecimal("MiscPercentage");
			_miscPercentageMaxAmount = dr.GetDecimal("MiscPercentageMaxAmount");
			_miscPercentageMinAmount = dr.GetDecimal("MiscPercentageMinAmount");
			_miscVariable = dr.GetString("MiscVariable");
			_miscVariableAmount = dr.GetDecimal("MiscVariableAmount");
			_miscVariableIncluded = dr.GetDecimal("MiscVariableIncluded");
			_miscVariableMaxAmount = dr.GetDecimal("MiscVariableMaxAmount");
			_miscVariableMinAmount = dr.GetDecimal("MiscVariableMinAmount");
			_miscproductcodeId = dr.GetInt32("MiscProductCode_ID");
			_miscProductCode = dr.GetString("MiscProductCode");
			_wholegoodMake = dr.GetString("WholegoodMake");
			_wholegoodModel = dr.GetString("WholegoodModel");
			_wholegoodSerialNumber = dr.GetString("WholegoodSerialNumber");
			_milesOut = dr.GetDecimal("MilesOut");
			_machineHoursOut = dr.GetDecimal("MachineHoursOut");
			// Passes the field's own EmptyIsMin (false), so a NULL date reads back as an empty
			// date using the same convention as a new line.
			_usageDateOut = dr.GetSmartDate("UsageDateOut", _usageDateOut.EmptyIsMin);
			_usageDateIn = dr.GetSmartDate("UsageDateIn", _usageDateIn.EmptyIsMin);
			_adjustForPreviousBillings = dr.GetBoolean("AdjustForPreviousBillings");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		// The child rows come in later result sets of the contract's fetch; the contract hands
		// each row to the line it names.
		internal void LoadChildRate(SafeDataReader dr)
		{
			_rates.AddOnFetch(dr);
		}

		internal void LoadChildUsage(SafeDataReader dr)
		{
			// Hands the row to the usage list, which this line serves as DetailParent.
			_usage.AddOnFetch(dr);
		}

		internal void LoadChildOperator(SafeDataReader dr)
		{
			_operators.AddOnFetch(dr);
		}

		internal void LoadChildNote(SafeDataReader dr)
		{
			_notes.AddOnFetch(dr);
		}

		internal void Insert(SqlTransaction tr, RentalDocument parent)
		{
			// IsDirty includes the child lists, so a line with only child changes still passes
			// this check.
			if (!IsDirty) return;

			// The parent's key is read at this point, so the contract row has to hold its saved id
			// by the time its lines are inserted.
			_rentaldocumentId = parent.RentaldocumentId;
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddRentalDocumentDetail";
				cm.Parameters.AddWithValue("@RentalDocument_ID", _rentaldocumentId);
				AddParameters(cm);
				// The current key only seeds the output parameter and is replaced after execution.
				cm.Parameters.AddWithValue("@NewRentalDocumentDetail_ID", _rentaldocumentdetailId);
				cm.Parameters["@NewRentalDocumentDetail_ID"].Direction = ParameterDirection.Output;
				cm.ExecuteNonQuery();
				_rentaldocumentdetailId = (int)cm.Parameters["@NewRentalDocumentDetail_ID"].Value;
			}
			// MarkOld runs before UpdateChildren so the line is no longer new, and the children
			// save with the line's fresh key through this object.
			MarkOld();
			UpdateChildren(tr);
		}

		internal void Update(SqlTransaction tr, RentalDocument parent)
		{
			if (!IsDirty) return;

			// base.IsDirty covers only this line's own fields; when only children changed, the
			// UPDATE is skipped and just UpdateChildren runs.
			if (base.IsDirty)
			{
				_lastModifiedBy = ApplicationContext.User.Identity.Name;
				_lastModifiedDate = new SmartDate(DateTime.Now);
				using (SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandText = "UpdateRentalDocumentDetail";
					cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
					AddParameters(cm);
					cm.ExecuteNonQuery();
				}
				MarkOld();
			}
			UpdateChildren(tr);
		}

		/// <summary>
		/// Shared by Insert and Update, which add their own key parameters before these.
		/// </summary>
		private void AddParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Link_ID", _linkId);
			cm.Parameters.AddWithValue("@LineType_ID", (int)_linetypeId);
			cm.Parameters.AddWithValue("@Status", (int)_status);
			cm.Parameters.AddWithValue("@Item_ID", _itemId);
			cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@Quantity", _quantity);
			cm.Parameters.AddWithValue("@BaseCharge", _baseCharge);
			cm.Parameters.AddWithValue("@SingleBaseCharge", _singleBaseCharge);
			cm.Parameters.AddWithValue("@Cost", _cost);
			cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
			cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
			// Writes the unrounded BODS tax, not BODSRoundTax.
			cm.Parameters.AddWithValue("@BODSTax", _bodsTax);
			cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);
			cm.Parameters.AddWithValue("@MiscChargeType_ID", (int)_miscChargeTypeId);
			cm.Parameters.AddWithValue("@MiscFixedAmount", _miscFixedAmount);
			cm.Parameters.AddWithValue("@MiscPercentage", _miscPercentage);
			cm.Parameters.AddWithValue("@MiscPercentageMaxAmount", _miscPercentageMaxAmount);
			cm.Parameters.AddWithValue("@MiscPercentageMinAmount", _miscPercentageMinAmount);
			cm.Parameters.AddWithValue("@MiscVariable", _miscVariable);
			cm.Parameters.AddWithValue("@MiscVariableAmount", _miscVariableAmount);
			cm.Parameters.AddWithValue("@MiscVariableIncluded", _miscVariableIncluded);
			cm.Parameters.AddWithValue("@MiscVariableMaxAmount", _miscVariableMaxAmount);
			cm.Parameters.AddWithValue("@MiscVariableMinAmount", _miscVariableMinAmount);
			cm.Parameters.AddWithValue("@MiscProductCode_ID", _miscproductcodeId);
			cm.Parameters.AddWithValue("@MiscProductCode", _miscProductCode);
			cm.Parameters.AddWithValue("@WholegoodMake", _wholegoodMake);
			cm.Parameters.AddWithValue("@WholegoodModel", _wholegoodModel);
			cm.Parameters.AddWithValue("@WholegoodSerialNumber", _wholegoodSerialNumber);
			cm.Parameters.AddWithValue("@MilesOut", _milesOut);
			cm.Parameters.AddWithValue("@MachineHoursOut", _machineHoursOut);
			cm.Parameters.AddWithValue("@UsageDateOut", _usageDateOut.DBValue);
			cm.Parameters.AddWithValue("@UsageDateIn", _usageDateIn.DBValue);
			cm.Parameters.AddWithValue("@AdjustForPreviousBillings", _adjustForPreviousBillings);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		/// <summary>
		/// Rates, usage, operators and notes are saved after the line, once its id is known.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
			// Every list saves on the same transaction, so the line and its children commit or
			// roll back together with the contract.
			_rates.Update(tr, this);
			_usage.Update(tr, this);
			_operators.Update(tr, this);
			_notes.Update(tr, this);
		}

		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty) return;
			// A line that was never inserted has no row to delete.
			if (IsNew) return;

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteRentalDocumentDetail";
				cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
				cm.ExecuteNonQuery();
			}
			// Once its row is deleted, the object is flagged as unsaved again.
			MarkNew();
		}

		#endregion
	}
}
