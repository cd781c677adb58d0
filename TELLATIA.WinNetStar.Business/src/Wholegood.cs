/*
 * Holds one wholegood record as a CSLA editable root object, loaded and saved through stored
 * procedures on SQL Server. The record has header fields, a Details collection that mirrors
 * several of them, and ten child collections. A fetch runs GetWholegood: the first result set
 * fills the fields and the following result sets fill the children in a fixed order. Insert and
 * update send the header fields as parameters, then save each child collection and Details inside
 * the same transaction. Save first hands the header and Details to
 * WholegoodDetails.UpdateCollection, then lets CSLA pick insert, update or delete. IsValid and
 * IsDirty fold in every child, and static helpers run single procedures through private command
 * objects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security;

using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Wholegood (editable root object).
    /// </summary>
    /// <remarks>
    /// This is the generated <see cref="Wholegood"/> business object.
    /// </remarks>
    [Serializable()]
    public class Wholegood : BusinessBase<Wholegood>, INotebookContainer
    {
		#region status
		/// <summary>
		/// Sales state of the unit. FetchObject casts the stored int back to this enum, and insert
		/// and update write it as an int, so the numbers must stay aligned with the SalesStatus
		/// column. SalesStatusDesc gives display text for some members and an empty string for
		/// eEmpty, eEstimate and the eNotUsed members.
		/// </summary>
		public enum eSalesStatus
		{
			 /// <summary>
			 /// eEmpty is only the field default before a load; MakeNew and CopyWholegood never
			 /// choose it and set eNA or another state instead.
			 /// </summary>
			 eEmpty = 0
			,eNA = 1
			,eAFS = 2
			,eEstimate = 3
			,eSalesOrder = 4
			,eLease = 5
			,eSold = 6
			,eNotUsed7 = 7
			,eNotUsed8 = 8
			,eNotUsed9 = 9
			,eQuote = 10
			,eNotUsed11 = 11
		}

		/// <summary>
		/// Rental state of the unit, stored and read back as its int value. RentalStatusString
		/// reports N/A whenever the sales status is eSold, whatever this holds.
		/// </summary>
		public enum eRentalStatus
		{
			 /// <summary>
			 /// eNA is the field default, and MakeNew chooses it when the unit is not in the rental
			 /// fleet.
			 /// </summary>
			 eNA = 0
			,eAFR = 1
			,eOnContract = 2
			,eReserved = 3
		}
		#endregion status
    	#region Business Rules

        /// <summary>
        /// Rule handler that reads the named property by reflection and passes when its integer
        /// value is 1 or more, so 0 and negative values fail with a "&lt;name&gt; is Required"
        /// message. The property must be a public int, because the unboxing cast throws for any
        /// other type.
        /// </summary>
        private static bool LookupRequired(object target, RuleArgs e)
        {
            // GetProperty returns null for a name that matches no public property, and this line
            // then throws, so e.PropertyName must match a property name exactly.
            int val = (int) target.GetType().GetProperty(e.PropertyName).GetValue(target,null);
            if (val >= 1)
                return true;
            else
            {
                // The friendly name comes from the RuleArgs, and this text becomes the broken-rule
                // description shown for the property.
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
        }

		/// <summary>
		/// Rule that applies only to units in the rental fleet. It sums the Percentage of each
		/// revenue credit by charge type and passes only when each of the four types (base rate,
		/// overage hours, overage miles, overage other) adds up to exactly 1. Example: base-rate
		/// credits of 0.6 and 0.4 give 1, but with no overage-hours rows that sum stays 0 and the
		/// rule fails. It is registered under the name OneHundredPercent, so it runs on a full
		/// CheckRules() or when that name is checked, as DoValidation does.
		/// </summary>
		private static bool OneHundredPercent(object target, RuleArgs e)
		{
			Wholegood wg = (Wholegood)target;

			// A unit outside the fleet passes at once, so its credits are never summed or checked.
			if (!wg.RentalIncludeInFleet)
				return true;

			// Each sum starts at zero, so a charge type with no credit rows can never reach 1 and
			// always fails the rule.
			decimal BaseRate;
			BaseRate = 0;
			decimal OverageHours;
			OverageHours = 0;
			decimal OverageMiles;
			OverageMiles = 0;
			decimal OverageOther;
			OverageOther = 0;
			
			// The switch has no default, so a credit whose ChargeTypeID is none of the four listed
			// types adds to no sum and does not affect the result.
			foreach (WholegoodRentalRevenueCredit wrrc in wg.RentalRevenueCredits)
			{
				switch (wrrc.ChargeTypeID)
				{
					case RentalAccountingRevenueCreditType.BaseRate:
						BaseRate += wrrc.Percentage;
						break;
					case RentalAccountingRevenueCreditType.OverageHours:
						OverageHours += wrrc.Percentage;
						break;
					case RentalAccountingRevenueCreditType.OverageMiles:
						OverageMiles += wrrc.Percentage;
						break;
					case RentalAccountingRevenueCreditType.OverageOther:
						OverageOther += wrrc.Percentage;
						break;
				}
			}
			// The decimal comparison is exact, so 0.999 or 1.001 fails. Percentages must be
			// fractions: credits entered as 60 and 40 sum to 100, not 1, and are rejected.
			if ((BaseRate == 1) && (OverageHours == 1) && (OverageMiles == 1) && (OverageOther == 1))
				return true;

			// One message covers all four sums and does not say which charge type is off.
			e.Description = "The sum of all Rental Revenue Credit charges must equal 100%";
			return false;
		}
		
		/// <summary>
		/// Re-runs only the revenue-credit rule on demand, for example after RentalRevenueCredits
		/// has been edited. No header property carries the name OneHundredPercent, so no property
		/// change triggers this rule.
		/// </summary>
		public void DoValidation()
		{
			ValidationRules.CheckRules("OneHundredPercent");
		}
		#endregion

		#region Common Rules

		/// <summary>
		/// Add custom validation rules.
		/// </summary>
		private void AddCustomRules()
		{
			// Type must be non-empty; the Type setter trims first, so whitespace alone also breaks
			// this rule.
			ValidationRules.AddRule(CommonRules.StringRequired, "Type");
			// The RuleArgs name is the handle that DoValidation and a full CheckRules use to reach
			// this rule; it is not a property.
			ValidationRules.AddRule(OneHundredPercent, new RuleArgs("OneHundredPercent"));
		}
		
		/// <summary>
		/// Add common validation rules.
		/// </summary>
		private void AddCommonRules()
		{
			// Rules are keyed by property-name strings, so renaming a property needs the matching
			// string changed here. Stock and serial numbers are capped at 30, NewUsed at 4 and the
			// free-text fields at 255.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("StockNumber", 30));
			// Description is both required and capped at 255 characters; MakeNew leaves it alone,
			// so a copied record keeps the source's description.
			ValidationRules.AddRule(CommonRules.StringRequired, "Description");			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SerialNumber", 30));			
			// NewUsed is limited to 4 characters; its setter also writes the value into the
			// NewUsed detail row.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NewUsed", 4));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Body", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Color", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LicensePlateState", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LicensePlateNumber", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Doors", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Trim", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Passengers", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OrderNumber", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Engine", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Cylinders", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Horsepower", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Displacement", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FuelDelivery", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CompressionRatio", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Torque", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FuelType", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Transmission", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GearRatio", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DriveType", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RearPTORPM", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RearPTOHP", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MidPTORPM", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MidPTOHP", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NumOfRemotes", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Length", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Width", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Height", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DryWeight", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WetWeight", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WheelBase", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Rops", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("HitchCategory", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("HitchLiftCapacity", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("HitchLiftCapat24", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FrontTires", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RearTires", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Brakes", 255));			
			// The ten string user-defined fields share the 255 limit; UserDefined11 to 15 are
			// dates and decimals and have no rule here.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined1", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined2", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined3", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined4", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined5", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined6", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined7", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined8", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined9", 255));			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined10", 255));			
			// LastModifiedBy starts as the current identity name, so an identity whose Name is
			// empty breaks this rule until a name is set.
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
			// FleetNumber has a length cap but is not required; an empty value is saved as DBNull.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FleetNumber", 255));			
		}

		#endregion

        #region Authorization Rules

        /// <summary>
        /// Add business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Called by CSLA when the validation rules are set up; it registers the field-length
            // and required rules first, then the type and revenue-credit rules.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Add authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules() {
        }

        /// <summary>
        /// Check if user can get a Wholegood.
        /// </summary>
        /// <returns><c>true</c> if user can get an object; otherwise, <c>false</c>.</returns>
        public static bool CanGetObject()
        {
            // The four permission checks return true unconditionally, so the SecurityException
            // branches in the factory methods and in Save are never taken as the code stands.
            return true;
        }

        /// <summary>
        /// Check if user can add a Wholegood.
        /// </summary>
        /// <returns><c>true</c> if user can add an object; otherwise, <c>false</c>.</returns>
        public static bool CanAddObject()
        {
            // Consulted by NewWholegood and by Save when the object is new.
            return true;
        }

        /// <summary>
        /// Check if user can edit a Wholegood.
        /// </summary>
        /// <returns><c>true</c> if user can change an object; otherwise, <c>false</c>.</returns>
        public static bool CanEditObject()
        {
            // Save consults this for every save whose delete or add check has passed, so new and
            // deleted objects also go through it.
            return true;
        }

        /// <summary>
        /// Check if user can delete a Wholegood.
        /// </summary>
        /// <returns><c>true</c> if user can remove an object; otherwise, <c>false</c>.</returns>
        public static bool CanDeleteObject()
        {
            // Consulted by DeleteWholegood and by Save when the object is marked for deletion.
            return true;
        }

        #endregion

        #region Business Methods

        /// <summary>
		/// Gets or sets the Stock Number.
		/// </summary>
		/// <value>The Stock Number.</value>
		public string StockNumber
		{
			get
			{
				// With throwOnFalse set to true, CanReadProperty throws a SecurityException when
				// reading is denied instead of returning false; the same pattern guards every
				// checked property below.
				CanReadProperty("StockNumber", true);
				return _stockNumber;
			}
			set
			{
				CanWriteProperty("StockNumber", true);
				// Null becomes an empty string and whitespace is trimmed, so the field never holds
				// null and " A1 " and "A1" count as the same value.
				if (value == null) value = string.Empty;
				value = value.Trim();
				// PropertyHasChanged runs only on a real change. It marks the object dirty,
				// rechecks the StockNumber rules and raises change notification, so setting the
				// same value twice does not dirty the object.
				if (!_stockNumber.Equals(value))
				{
					_stockNumber = value;
					PropertyHasChanged("StockNumber");
				}
			}
		}
		/// <summary>
		/// Make and Model are filled only by FetchObject and exposed read-only; neither insert nor
		/// update sends them.
		/// </summary>
		private string _make = string.Empty;
		private string _model = string.Empty;
		/// <summary>
		/// Both tax codes are read in guarded blocks during a fetch and are always sent on insert
		/// and update, empty strings included.
		/// </summary>
		private string _salesTaxCode = string.Empty;
		private string _rentalSalesTaxCode = string.Empty;
		/// <summary>
		/// Passed by Save to WholegoodDetails.UpdateCollection together with the trade-in flag;
		/// this class only stores and forwards it.
		/// </summary>
		private bool _updateParentFromDetails = true;

        /// <summary>
        /// Turns this instance into an unsaved new record. It marks it new, replaces six child
        /// collections with empty ones and tells the four rental collections to MakeNew on their
        /// existing instances. It then resets identity, status, price and date fields and stamps
        /// the audit fields with the current user. CopyWholegood calls it on a clone so the copy
        /// inserts as a new row instead of updating the source.
        /// </summary>
        public void MakeNew()
        {
            // MarkNew makes the next Save go to DataPortal_Insert rather than DataPortal_Update.
            MarkNew();
            _components = WholegoodComponents.NewWholegoodComponents();
            _pmAssociations = WholegoodPMAssociations.NewWholegoodPMAssociations();
            _wGNotebook = GenericNotebook.NewGenericNotebook();
            _owningcustomers = WholegoodCustomers.NewWholegoodCustomers();
            _billingcustomers = WholegoodCustomers.NewWholegoodCustomers();
            _rentalNotes = WholegoodRentalNotes.NewWholegoodRentalNotes();
            // These four collections keep their instances and are told to reset themselves, unlike
            // the six above, which are replaced.
            RentalCosts.MakeNew();
            RentalMiscCharges.MakeNew();
            RentalRates.MakeNew();
            RentalRevenueCredits.MakeNew();

            //Setting initial values
            _id = 0;
            // These go through the properties, not the fields, so each change is marked and its
            // rules rechecked. Type becomes empty here, which breaks its required rule until a
            // type is set again.
            StockNumber = string.Empty;
            SerialNumber = string.Empty;
            CurrentOwnerCustomerId = 0;
            Type = string.Empty;
            // A reset record gets eNA, not the eEmpty field default.
            SalesStatus = eSalesStatus.eNA;
            AskingPrice = decimal.Zero;
            POSDocumentNumber = 0;
            // RentalIncludeInFleet is not reset. A clone of a fleet unit therefore gets eAFR,
            // while a fresh object, whose flag is false, gets eNA.
            if (RentalIncludeInFleet)
                RentalStatus = eRentalStatus.eAFR;
            else
                RentalStatus = eRentalStatus.eNA;
            Inactive = false;
            OnOrder = false;

            // Minimum selling price is cleared while MSRP and the cost fields are left as they
            // were.
            MinSellingPrice = decimal.Zero;

			// These are now in the details table, so they are initialised here too...

			Details.GetDetailObject(WholegoodDetail.eDetailRow.ArrivalDate).DetailValue = ArrivalDate = DateTime.MinValue;
			// Each line sets the header date to MinValue and also stores that value in the
			// matching detail row, keeping Details and the header in step. Details must already
			// exist, which holds after DataPortal_Create, after a fetch, and on a clone of either.
			Details.GetDetailObject(WholegoodDetail.eDetailRow.DueDate).DetailValue = DueDate = DateTime.MinValue;
			Details.GetDetailObject(WholegoodDetail.eDetailRow.InServiceDate).DetailValue = InServiceDate = DateTime.MinValue;
			Details.GetDetailObject(WholegoodDetail.eDetailRow.OrderDate).DetailValue = OrderDate = DateTime.MinValue;
			Details.GetDetailObject(WholegoodDetail.eDetailRow.SoldDate).DetailValue = SoldDate = DateTime.MinValue;
            // The two user-defined dates are handled the same way as the named dates above.
            Details.GetDetailObject(WholegoodDetail.eDetailRow.UserDefined11).DetailValue = UserDefined11 = DateTime.MinValue;
			Details.GetDetailObject(WholegoodDetail.eDetailRow.UserDefined12).DetailValue = UserDefined12 = DateTime.MinValue;
			//end Set Dates

            //Check Audit Fields
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
			// The modified stamp uses today's date while the created stamp uses the current time;
			// ExecuteUpdate later sets the modified stamp to DateTime.Now.
			_lastModifiedDate = new SmartDate(DateTime.Today);

            // ExecuteInsert stamps the creator and creation time again when the row is inserted,
            // so these values last only until then.
            _createdBy = ApplicationContext.User.Identity.Name;
            _createdDate = new SmartDate(DateTime.Now);
            //Check Audit Fields
        }

        /// <summary>
        /// The trade-in flag is not part of the header row in either insert or update; Save only
        /// passes it to WholegoodDetails.UpdateCollection.
        /// </summary>
        private bool _isTradeIn;
        private int _id = 0;
        /// <summary>
        /// Read in a guarded block during a fetch, so it stays 0 when that read fails; it is always
        /// sent, 0 included.
        /// </summary>
        private int _washOutId;
        private string _stockNumber = string.Empty;
        private string _description = string.Empty;
        private string _serialNumber = string.Empty;
        /// <summary>
        /// A location or customer ID of 0 is sent to the database as DBNull on both insert and
        /// update.
        /// </summary>
        private int _currentownerLocationId = 0;
        private int _currentownerCustomerId = 0;
        private decimal _minSellingPrice = decimal.Zero;

		/// <summary>
		/// Plain property with no permission check or change tracking. It is filled only by the
		/// fetch, and neither insert nor update sends it.
		/// </summary>
		public int CurrentOwnerCompanyID
		{
			get { return _currentOwnerCompanyID; }
			set { _currentOwnerCompanyID = value; }
		}
		private int _currentOwnerCompanyID = 0;

		/// <summary>
		/// Filled by the fetch for display; setting it does not mark the object dirty and it is not
		/// saved.
		/// </summary>
		public string CurrentOwnerLocation
		{
			get { return _currentOwnerLocation; }
			set { _currentOwnerLocation = value; }
		}
		/// <summary>
		/// An empty physical location is saved as DBNull rather than an empty string.
		/// </summary>
		private string _physicallocation = string.Empty;
		private string _currentOwnerLocation = string.Empty;
		/// <summary>
		/// Filled by the fetch for display; setting it does not mark the object dirty and it is not
		/// saved.
		/// </summary>
		public string CurrentOwnerCustomer
		{
			get { return _currentOwnerCustomer; }
			set { _currentOwnerCustomer = value; }
		}
		private string _currentOwnerCustomer = string.Empty;
		/// <summary>
		/// An empty type is sent as DBNull to the WholegoodType parameter.
		/// </summary>
		private string _type = string.Empty;

        public eSalesStatus SalesStatus
        {
            get
            {
                // Reads and writes are guarded like the other checked properties; any enum value,
                // including an undefined number, is kept and saved as its int.
                CanReadProperty("SalesStatus", true);
                return _salesStatus;
            }
            set
            {
                CanWriteProperty("SalesStatus", true);
                if (!_salesStatus.Equals(value))
                {
                    _salesStatus = value;
                    PropertyHasChanged("SalesStatus");
                }
            }
        }
        /// <summary>
        /// eEmpty holds only until MakeNew or a fetch sets a real state.
        /// </summary>
        private eSalesStatus _salesStatus = eSalesStatus.eEmpty;
        /// <summary>
        /// A document number of 0 is saved as DBNull.
        /// </summary>
        private int _pOSDocumentNumber = 0;
        private bool _onOrder = false;
		/// <summary>
		/// The four account IDs are always sent as stored, 0 included, unlike the owner IDs, which
		/// turn 0 into DBNull.
		/// </summary>
		private int _inventoryAccountID = 0;
        private int _liabilityAccountID = 0;
        private int _revenueAccountID = 0;
        private int _accountCodeID = 0;
        private string _newUsed = string.Empty;
        private int _categoryID = 0;
        private int _groupID = 0;
        private int _classID = 0;
        private int _makeID = 0;
        private int _modelID = 0;
        private string _body = string.Empty;
        private string _year = string.Empty;
        private string _color = string.Empty;
        private string _licensePlateState = string.Empty;
        private string _licensePlateNumber = string.Empty;
        /// <summary>
        /// SmartDate(true) treats DateTime.MinValue as empty, and DBValue turns an empty date into
        /// DBNull when it is saved; every SmartDate field here follows this pattern.
        /// </summary>
        private SmartDate _licensePlateExp = new SmartDate(true);
        private string _doors = string.Empty;
        private string _trim = string.Empty;
        private string _passengers = string.Empty;
        /// <summary>
        /// Miles and hours are mirrored into the matching detail rows by their setters.
        /// </summary>
        private decimal _miles = 0;
        private decimal _hours = 0;
        private int _conditionID = 0;
        private SmartDate _orderDate = new SmartDate(true);
        private string _orderNumber = string.Empty;
        private SmartDate _arrivalDate = new SmartDate(true);
        private SmartDate _inServiceDate = new SmartDate(true);
        private SmartDate _soldDate = new SmartDate(true);
        /// <summary>
        /// Taxable status is always sent as stored, 0 included.
        /// </summary>
        private int _taxableStatusID = 0;
        private decimal _msrp = 0;
        private decimal _askingPrice = 0;
        private int _userStatusID = 0;
        private SmartDate _dueDate = new SmartDate(true);
        private int _tradeInID = 0;
        private string _engine = string.Empty;
        private string _cylinders = string.Empty;
        private string _horsepower = string.Empty;
        private string _displacement = string.Empty;
        private string _fuelDelivery = string.Empty;
        private string _compressionRatio = string.Empty;
        private string _torque = string.Empty;
        private string _fuelType = string.Empty;
        private string _transmission = string.Empty;
        private string _gearRatio = string.Empty;
        private string _driveType = string.Empty;
        private string _rearPTORPM = string.Empty;
        private string _rearPTOHP = string.Empty;
        private string _midPTORPM = string.Empty;
        private string _midPTOHP = string.Empty;
        private string _numOfRemotes = string.Empty;
        private string _length = string.Empty;
        private string _width = string.Empty;
        private string _height = string.Empty;
        private string _dryWeight = string.Empty;
        private string _wetWeight = string.Empty;
        private string _wheelBase = string.Empty;
        private string _rops = string.Empty;
        private string _hitchCategory = string.Empty;
        private string _hitchLiftCapacity = string.Empty;
        private string _hitchLiftCapat24 = string.Empty;
        private string _frontTires = string.Empty;
        private string _rearTires = string.Empty;
        private string _brakes = string.Empty;
        private string _userDefined1 = string.Empty;
        private string _userDefined2 = string.Empty;
        private string _userDefined3 = string.Empty;
        private string _userDefined4 = string.Empty;
        private string _userDefined5 = string.Empty;
        private string _userDefined6 = string.Empty;
        private string _userDefined7 = string.Empty;
        private string _userDefined8 = string.Empty;
        private string _userDefined9 = string.Empty;
        private string _userDefined10 = string.Empty;
        /// <summary>
        /// UserDefined11 and UserDefined12 are dates, and UserDefined12 can also be set as text
        /// through UserDefined12String.
        /// </summary>
        private SmartDate _userDefined11 = new SmartDate(true);
        private SmartDate _userDefined12 = new SmartDate(true);
        private decimal _userDefined13 = decimal.Zero;
        private decimal _userDefined14 = decimal.Zero;
        private decimal _userDefined15 = decimal.Zero;
        private bool _inactive = false;
        /// <summary>
        /// These initializers read the current principal's name when the object is constructed,
        /// including for fetched objects; FetchObject then replaces them with the stored values.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _createdBy = ApplicationContext.User.Identity.Name;
        private SmartDate _createdDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// eNA stays unless MakeNew puts a fleet unit at eAFR or a fetch supplies another state.
        /// </summary>
        private eRentalStatus _rentalStatus = eRentalStatus.eNA;

        /// <summary>
		/// Gets or sets the fleet Number.
		/// </summary>
		/// <value>The fleet Number.</value>
		public string FleetNumber
		{
			get
			{
				// The fleet number is trimmed and null becomes empty like the other strings, and
				// an empty value is saved as DBNull.
				CanReadProperty("FleetNumber", true);
				return _fleetNumber;
			}
			set
			{
				CanWriteProperty("FleetNumber", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_fleetNumber.Equals(value))
				{
					_fleetNumber = value;
					PropertyHasChanged("FleetNumber");
				}
			}
		}
		private string _fleetNumber = string.Empty;
        /// <summary>
        /// False is sent as DBNull on insert and update, true as true. This flag also decides
        /// whether the revenue-credit rule applies at all.
        /// </summary>
        private bool _rentalIncludeInFleet = false;
        /// <summary>
        /// Starts at 1, so a new record sends 1 unless it is changed; a value of 0 is sent as
        /// DBNull.
        /// </summary>
        private int _rentalTaxStatus = 1;
        /// <summary>
        /// The rate and accounting template IDs turn 0 into DBNull on save.
        /// </summary>
        private int _rentalRateTemplateID = 0;
        private bool _rentalExcludeRateUpdate = false;
        private int _rentalAcctTemplateID = 0;
        /// <summary>
        /// Depreciation cost is read-only here: it is set only by the fetch and is not sent on
        /// insert or update.
        /// </summary>
        private decimal _rentalDeprCost = decimal.Zero;
        private decimal _rentalDeprSalvageValue = decimal.Zero;
        /// <summary>
        /// Estimated rental life, per-unit depreciation and salvage value turn 0 into DBNull on
        /// save.
        /// </summary>
        private decimal _rentalDeprEstRentalLife = decimal.Zero;
        private string _rentalDeprUnit = string.Empty;
        private decimal _rentalDeprPerUnit = decimal.Zero;
        /// <summary>
        /// The expense and accumulated-depreciation account IDs turn 0 into DBNull; their
        /// description strings are only read.
        /// </summary>
        private int _rentalDeprExpDebit = 0;
        private string _rentalDeprExpDebitDesc = string.Empty;
        private int _rentalDeprAccumCredit = 0;
        private string _rentalDeprAccumCreditDesc = string.Empty;
        /// <summary>
        /// Accumulated depreciation comes only from the fetch; it feeds RentalDeprNetBookValue and
        /// is never sent.
        /// </summary>
        private decimal _rentalDeprAccum = decimal.Zero;
        /// <summary>
        /// The lease add and remove dates are read in guarded blocks and saved through DBValue, so
        /// an empty date becomes DBNull.
        /// </summary>
        private SmartDate _leaseRentalAddDate = new SmartDate(true);
        private SmartDate _leaseRentalRemoveDate = new SmartDate(true);



//implemented this last in case there is a problem with the multi state functions, so that we don't have to pull it out
       private int _multiStateTaxProfileID = 0;
       /// <summary>
       /// Both tax profile IDs are read in guarded blocks and turn 0 into DBNull on save.
       /// </summary>
       private int _multiStateTaxProfileIDRental = 0;

       //needed to get the value from the function I needed did not have a private data member
       private decimal _liabilityAmount = decimal.Zero;

        //09/21/2010 - Profit Least Equipment Columns
        private decimal _manufacturerCost = decimal.Zero;
        /// <summary>
        /// With the manufacturer cost, this feeds ProjectedProfit and the two percentage
        /// properties.
        /// </summary>
        private decimal _estimatedPDICost = decimal.Zero;

		/// <summary>
		/// No initializer creates this field; DataPortal_Create or FetchChildren builds it. The
		/// NewUsed, Year, Miles and Hours setters write into it, so one of those must have run
		/// before those setters are used.
		/// </summary>
		private WholegoodDetails _details;

		/// <summary>
        /// Gets or sets the Minimum Selling Price
        /// </summary>
        /// <value>The Minimum Selling Price</value>
        public decimal MinSellingPrice
        {
            get
            {
                CanReadProperty("MinSellingPrice", true);
                return _minSellingPrice;
            }
            set
            {
                CanWriteProperty("MinSellingPrice", true);
                // A real change marks the object dirty; this price is always sent on save, 0
                // included.
                if (!_minSellingPrice.Equals(value))
                {
                    _minSellingPrice = value;
                    PropertyHasChanged("MinSellingPrice");
                }
            }
        }

        /// <summary>
        /// Gets or sets the the flag indicating whether or not this class is a trade in...
        /// </summary>
        /// <value>The Flag that indicates whether or not this class is a trade in.</value>
        public bool IsTradeIn
        {
            // No permission check or change tracking; toggling it does not dirty the object, and
            // Save only forwards it.
            get { return _isTradeIn; }
            set { _isTradeIn = value; }
        }

        /// <summary>
        /// Gets or sets whether the header fields are updated from the details on save.
        /// </summary>
        public bool UpdateParentFromDetails
        {
            // Plain flag with no change tracking; Save forwards it to
            // WholegoodDetails.UpdateCollection.
            get { return _updateParentFromDetails; }
            set { _updateParentFromDetails = value; }
        }

        /// <summary>
        /// Filled by the fetch for display; the setter does not mark the object dirty and the value
        /// is not saved.
        /// </summary>
        public string RentalDeprAccumCreditDesc
        {
            get { return _rentalDeprAccumCreditDesc; }
            set { _rentalDeprAccumCreditDesc = value; }
        }

        /// <summary>
        /// Filled by the fetch for display; the setter does not mark the object dirty and the value
        /// is not saved.
        /// </summary>
        public string RentalDeprExpDebitDesc
        {
            get { return _rentalDeprExpDebitDesc; }
            set { _rentalDeprExpDebitDesc = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public int NotebookParentId
        {
            // Notebook parent key for INotebookContainer. It returns the same _id as Id without a
            // read check, so it is 0 until the record is inserted.
            get { return _id; }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            // Read-only: the key comes from a fetch or from the insert's output parameter.
            // DataObjectField(true, true) marks it as key and identity for data binding.
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                // Description is required, so an empty or whitespace-only value breaks its rule
                // after trimming.
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

		/// <summary>
		/// 
		/// </summary>
        public string SerialNumber
        {
			get
			{
				CanReadProperty("SerialNumber", true);
				return _serialNumber;
			}
			set
			{
				// An empty serial number is sent as DBNull, so several records can leave it blank.
				CanWriteProperty("SerialNumber", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_serialNumber.Equals(value))
				{
					_serialNumber = value;
					PropertyHasChanged("SerialNumber");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
        public int CurrentOwnerCustomerId
        {
			get
			{
				CanReadProperty("CurrentOwnerCustomerId", true);
				return _currentownerCustomerId;
			}
			set
			{
				// Set to 0 by MakeNew; 0 is saved as DBNull.
				CanWriteProperty("CurrentOwnerCustomerId", true);
				if (!_currentownerCustomerId.Equals(value))
				{
					_currentownerCustomerId = value;
					PropertyHasChanged("CurrentOwnerCustomerId");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
        public int CurrentOwnerLocationId
        {
			get
			{
				CanReadProperty("CurrentOwnerLocationId", true);
				return _currentownerLocationId;
			}
			set
			{
				// Same 0-to-DBNull rule on save as the customer ID.
				CanWriteProperty("CurrentOwnerLocationId", true);
				if (!_currentownerLocationId.Equals(value))
				{
					_currentownerLocationId = value;
					PropertyHasChanged("CurrentOwnerLocationId");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
        public string Physicallocation
        {
			get
			{
				CanReadProperty("Physicallocation", true);
				return _physicallocation;
			}
			set
			{
				// This setter stores the value as given, without trimming or turning null into
				// empty.
				CanWriteProperty("Physicallocation", true);
				if (!_physicallocation.Equals(value))
				{
					_physicallocation = value;
					PropertyHasChanged("Physicallocation");
				}
			}
        }

        /// <summary>
        /// 
        /// </summary>
        public string Type
        {
            get
            {
				CanReadProperty("Type", true);
				return _type;
			}
			set
			{
				// Type is trimmed, and an empty result is both a broken rule and a DBNull on save.
				CanWriteProperty("Type", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_type.Equals(value))
				{
					_type = value;
					PropertyHasChanged("Type");
					// A real type change also raises a change for AccountCodeID, so that
					// property's rules and bound controls refresh.
					PropertyHasChanged("AccountCodeID");
				}
			}
        }

		public int WashOutId
		{
			get
			{
				CanReadProperty("WashOutId", true);
				return _washOutId;
			}
			set
			{
				// The wash-out ID is always sent as stored, 0 included.
				CanWriteProperty("WashOutId", true);
				if (!_washOutId.Equals(value))
				{
					_washOutId = value;
					PropertyHasChanged("WashOutId");
				}
			}
		}

		public string Make
		{
			// Read-only value loaded from the Make column in the fetch.
			get { return _make; }
		}

		public string Model
		{
			// Read-only value loaded from the Model column in the fetch.
			get { return _model; }
		}

		public string SalesTaxCode
		{
			get { return _salesTaxCode; }
			set
			{
				// This setter has no CanWriteProperty check, but it still trims, turns null into
				// empty and marks a real change.
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_salesTaxCode.Equals(value))
				{
					_salesTaxCode = value;
					PropertyHasChanged("SalesTaxCode");
				}
			}
		}

		public string RentalSalesTaxCode
		{
			get { return _rentalSalesTaxCode; }
			set
			{
				// Same handling as SalesTaxCode: no write check, trimmed, null to empty, marked on
				// a real change.
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_rentalSalesTaxCode.Equals(value))
				{
					_rentalSalesTaxCode = value;
					PropertyHasChanged("RentalSalesTaxCode");
				}
			}
		}

		/// <summary>
		/// Runs WholegoodStatusCommand through the data portal and copies its document type and
		/// reference number into the ref arguments, overwriting whatever the caller passed in.
		/// </summary>
		public static void CheckStatus(int wholegoodid, int documentid, int convertedid, ref WholegoodPOSMaster.eDocumentType documenttype, ref int documentreferencenumber)
		{
			WholegoodStatusCommand cmd = DataPortal.Execute<WholegoodStatusCommand>(new WholegoodStatusCommand(wholegoodid, documentid, convertedid));
			documenttype = cmd.DocumentType;
			documentreferencenumber = cmd.DocumentReferenceNumber;
		}

		/// <summary>
		/// Runs WholegoodTradeInOnDocument for the given ID and replaces the ref string with the
		/// command's Documents value.
		/// </summary>
		public static void CheckTradeInOnDocuments(int wholegoodid, ref string documents)
		{
			WholegoodTradeInOnDocument cmd = DataPortal.Execute<WholegoodTradeInOnDocument>(new WholegoodTradeInOnDocument(wholegoodid));
			documents = cmd.Documents;
		}

		/// <summary>
		/// 
		/// </summary>
        public string SalesStatusDesc
        {
			get
			{
				// Display text for the sales status. It returns an empty string for eEmpty,
				// eEstimate and the eNotUsed members.
				switch(_salesStatus)
				{
					case eSalesStatus.eAFS:
						return "AFS";
					case eSalesStatus.eLease:
						return "Lease";
					case eSalesStatus.eNA:
						return "N/A";
					case eSalesStatus.eSalesOrder:
						return "Sales Order";
					case eSalesStatus.eSold:
						return "Sold";
   					case eSalesStatus.eQuote:
					    return "Quote";
					default:
						return "";
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int POSDocumentNumber
        {
			get
			{
				CanReadProperty("POSDocumentNumber", true);
				return _pOSDocumentNumber;
			}
			set
			{
				// A value of 0 is saved as DBNull.
				CanWriteProperty("POSDocumentNumber", true);
				if (!_pOSDocumentNumber.Equals(value))
				{
					_pOSDocumentNumber = value;
					PropertyHasChanged("POSDocumentNumber");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public bool OnOrder
        {
			get
			{
				CanReadProperty("OnOrder", true);
				return _onOrder;
			}
			set
			{
				// On-order flag, always sent as a bool on save.
				CanWriteProperty("OnOrder", true);
				if (!_onOrder.Equals(value))
				{
					_onOrder = value;
					PropertyHasChanged("OnOrder");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
		public int AccountCodeID
		{
			get
			{
				CanReadProperty("AccountCodeID", true);
				return _accountCodeID;
			}
			set
			{
				// Besides its own setter, this property is also marked changed whenever Type
				// changes.
				CanWriteProperty("AccountCodeID", true);
				if (!_accountCodeID.Equals(value))
				{
					_accountCodeID = value;
					PropertyHasChanged("AccountCodeID");
				}
			}
		}

		public int InventoryAccountID
		{
			get
			{
				CanReadProperty("InventoryAccountID", true);
				return _inventoryAccountID;
			}
			set
			{
				// The three account IDs are always saved as stored, with no DBNull mapping for 0.
				CanWriteProperty("InventoryAccountID", true);
				if (!_inventoryAccountID.Equals(value))
				{
					_inventoryAccountID = value;
					PropertyHasChanged("InventoryAccountID");
				}
			}
		}

		public int LiabilityAccountID
		{
			get
			{
				CanReadProperty("LiabilityAccountID", true);
				return _liabilityAccountID;
			}
			set
			{
				CanWriteProperty("LiabilityAccountID", true);
				if (!_liabilityAccountID.Equals(value))
				{
					_liabilityAccountID = value;
					PropertyHasChanged("LiabilityAccountID");
				}
			}
		}

		public int RevenueAccountID
		{
			get
			{
				CanReadProperty("RevenueAccountID", true);
				return _revenueAccountID;
			}
			set
			{
				CanWriteProperty("RevenueAccountID", true);
				if (!_revenueAccountID.Equals(value))
				{
					_revenueAccountID = value;
					PropertyHasChanged("RevenueAccountID");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
        public string NewUsed
        {
			get
			{
				CanReadProperty("NewUsed", true);
				return _newUsed;
			}
			set
			{
				// NewUsed is trimmed and limited to 4 characters by its rule.
				CanWriteProperty("NewUsed", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_newUsed.Equals(value))
				{
					_newUsed = value;
					// The trimmed value is written into the NewUsed detail row before the change
					// is announced, so listeners see Details already updated.
					_details.GetDetailObject(WholegoodDetail.eDetailRow.NewUsed).DetailValue = value;
					PropertyHasChanged("NewUsed");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int CategoryID
        {
			get
			{
				CanReadProperty("CategoryID", true);
				return _categoryID;
			}
			set
			{
				// Category, group, class, make and model IDs are always sent as stored, 0
				// included.
				CanWriteProperty("CategoryID", true);
				if (!_categoryID.Equals(value))
				{
					_categoryID = value;
					PropertyHasChanged("CategoryID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int GroupID
        {
			get
			{
				CanReadProperty("GroupID", true);
				return _groupID;
			}
			set
			{
				CanWriteProperty("GroupID", true);
				if (!_groupID.Equals(value))
				{
					_groupID = value;
					PropertyHasChanged("GroupID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int ClassID
        {
			get
			{
				CanReadProperty("ClassID", true);
				return _classID;
			}
			set
			{
				CanWriteProperty("ClassID", true);
				if (!_classID.Equals(value))
				{
					_classID = value;
					PropertyHasChanged("ClassID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int MakeID
        {
			get
			{
				CanReadProperty("MakeID", true);
				return _makeID;
			}
			set
			{
				// MakeID is saved, while the Make text is only loaded by the fetch.
				CanWriteProperty("MakeID", true);
				if (!_makeID.Equals(value))
				{
					_makeID = value;
					PropertyHasChanged("MakeID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int ModelID
        {
			get
			{
				CanReadProperty("ModelID", true);
				return _modelID;
			}
			set
			{
				CanWriteProperty("ModelID", true);
				if (!_modelID.Equals(value))
				{
					_modelID = value;
					PropertyHasChanged("ModelID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Body
        {
			get
			{
				CanReadProperty("Body", true);
				return _body;
			}
			set
			{
				CanWriteProperty("Body", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_body.Equals(value))
				{
					_body = value;
					PropertyHasChanged("Body");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Year
        {
			get
			{
				CanReadProperty("Year", true);
				return _year;
			}
			set
			{
				// Year is stored as given, without the null replacement and trimming most string
				// setters apply.
				CanWriteProperty("Year", true);
				if (!_year.Equals(value))
				{
					_year = value;
					// The Year detail row receives the same untrimmed value.
					_details.GetDetailObject(WholegoodDetail.eDetailRow.Year).DetailValue = value;
					PropertyHasChanged("Year");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Color
        {
			get
			{
				CanReadProperty("Color", true);
				return _color;
			}
			set
			{
				CanWriteProperty("Color", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_color.Equals(value))
				{
					_color = value;
					PropertyHasChanged("Color");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string LicensePlateState
        {
			get
			{
				CanReadProperty("LicensePlateState", true);
				return _licensePlateState;
			}
			set
			{
				CanWriteProperty("LicensePlateState", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_licensePlateState.Equals(value))
				{
					_licensePlateState = value;
					PropertyHasChanged("LicensePlateState");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string LicensePlateNumber
        {
			get
			{
				CanReadProperty("LicensePlateNumber", true);
				return _licensePlateNumber;
			}
			set
			{
				CanWriteProperty("LicensePlateNumber", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_licensePlateNumber.Equals(value))
				{
					_licensePlateNumber = value;
					PropertyHasChanged("LicensePlateNumber");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime LeaseRentalAddDate
        {
			get
			{
				CanReadProperty("LeaseRentalAddDate", true);
				return _leaseRentalAddDate.Date;
			}
			set
			{
				// SmartDate.Equals compares against the DateTime. Assigning .Date changes the
				// field in place, and MinValue makes the date empty, so it saves as DBNull.
				CanWriteProperty("LeaseRentalAddDate", true);
				if (!_leaseRentalAddDate.Equals(value))
				{
					_leaseRentalAddDate.Date = value;
					PropertyHasChanged("LeaseRentalAddDate");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime LeaseRentalRemoveDate
        {
			get
			{
				CanReadProperty("LeaseRentalRemoveDate", true);
				return _leaseRentalRemoveDate.Date;
			}
			set
			{
				// Same empty-date handling as the add date: setting MinValue clears the date and
				// saves DBNull.
				CanWriteProperty("LeaseRentalRemoveDate", true);
				if (!_leaseRentalRemoveDate.Equals(value))
				{
					_leaseRentalRemoveDate.Date = value;
					PropertyHasChanged("LeaseRentalRemoveDate");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime LicensePlateExp
        {
			get
			{
				CanReadProperty("LicensePlateExp", true);
				return _licensePlateExp.Date;
			}
			set
			{
				// License plate expiry follows the same SmartDate rules, so MinValue is stored as
				// DBNull.
				CanWriteProperty("LicensePlateExp", true);
				if (!_licensePlateExp.Equals(value))
				{
					_licensePlateExp.Date = value;
					PropertyHasChanged("LicensePlateExp");
				}
			}
        }

        /// <summary>
        /// 
        /// </summary>
        public string Doors
        {
			get
			{
				CanReadProperty("Doors", true);
				return _doors;
			}
			set
			{
				CanWriteProperty("Doors", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_doors.Equals(value))
				{
					_doors = value;
					PropertyHasChanged("Doors");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Trim
        {
			get
			{
				CanReadProperty("Trim", true);
				return _trim;
			}
			set
			{
				CanWriteProperty("Trim", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_trim.Equals(value))
				{
					_trim = value;
					PropertyHasChanged("Trim");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Passengers
        {
			get
			{
				CanReadProperty("Passengers", true);
				return _passengers;
			}
			set
			{
				CanWriteProperty("Passengers", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_passengers.Equals(value))
				{
					_passengers = value;
					PropertyHasChanged("Passengers");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public decimal Miles
        {
			get
			{
				CanReadProperty("Miles", true);
				return _miles;
			}
			set
			{
				// A real change also writes the value into the Miles detail row, keeping Details
				// in step with the header.
				CanWriteProperty("Miles", true);
				if (!_miles.Equals(value))
				{
					_miles = value;
					_details.GetDetailObject(WholegoodDetail.eDetailRow.Miles).DetailValue = value;
					PropertyHasChanged("Miles");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public decimal Hours
        {
			get
			{
				CanReadProperty("Hours", true);
				return _hours;
			}
			set
			{
				// A real change also writes the value into the Hours detail row.
				CanWriteProperty("Hours", true);
				if (!_hours.Equals(value))
				{
					_hours = value;
					_details.GetDetailObject(WholegoodDetail.eDetailRow.Hours).DetailValue = value;
					PropertyHasChanged("Hours");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int ConditionID
        {
			get
			{
				CanReadProperty("ConditionID", true);
				return _conditionID;
			}
			set
			{
				// The condition ID is always sent as stored, 0 included.
				CanWriteProperty("ConditionID", true);
				if (!_conditionID.Equals(value))
				{
					_conditionID = value;
					PropertyHasChanged("ConditionID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime OrderDate
        {
			get
			{
				CanReadProperty("OrderDate", true);
				return _orderDate.Date;
			}
			set
			{
				// This setter does not touch Details; MakeNew and CopyWholegood write the
				// order-date detail row themselves.
				CanWriteProperty("OrderDate", true);
				if (!_orderDate.Equals(value))
				{
					_orderDate.Date = value;
					PropertyHasChanged("OrderDate");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string OrderNumber
        {
			get
			{
				CanReadProperty("OrderNumber", true);
				return _orderNumber;
			}
			set
			{
				CanWriteProperty("OrderNumber", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_orderNumber.Equals(value))
				{
					_orderNumber = value;
					PropertyHasChanged("OrderNumber");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime ArrivalDate
        {
			get
			{
				CanReadProperty("ArrivalDate", true);
				return _arrivalDate.Date;
			}
			set
			{
				// This setter does not touch Details; CopyWholegood copies the arrival-date detail
				// row from the source.
				CanWriteProperty("ArrivalDate", true);
				if (!_arrivalDate.Equals(value))
				{
					_arrivalDate.Date = value;
					PropertyHasChanged("ArrivalDate");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime InServiceDate
        {
			get
			{
				CanReadProperty("InServiceDate", true);
				return _inServiceDate.Date;
			}
			set
			{
				// MakeNew clears this through the property and the detail row.
				// UpdateWholegoodInServiceDate writes it to the database directly, bypassing this
				// object.
				CanWriteProperty("InServiceDate", true);
				if (!_inServiceDate.Equals(value))
				{
					_inServiceDate.Date = value;
					PropertyHasChanged("InServiceDate");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime SoldDate
        {
			get
			{
				CanReadProperty("SoldDate", true);
				return _soldDate.Date;
			}
			set
			{
				// MakeNew clears the sold date and its detail row.
				CanWriteProperty("SoldDate", true);
				if (!_soldDate.Equals(value))
				{
					_soldDate.Date = value;
					PropertyHasChanged("SoldDate");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int TaxableStatusID
        {
			get
			{
				CanReadProperty("TaxableStatusID", true);
				return _taxableStatusID;
			}
			set
			{
				// The taxable status ID is always sent as stored, 0 included.
				CanWriteProperty("TaxableStatusID", true);
				if (!_taxableStatusID.Equals(value))
				{
					_taxableStatusID = value;
					PropertyHasChanged("TaxableStatusID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public decimal Msrp
        {
			get
			{
				CanReadProperty("Msrp", true);
				return _msrp;
			}
			set
			{
				// MSRP is not reset by MakeNew, so a copy keeps the source's value.
				CanWriteProperty("Msrp", true);
				if (!_msrp.Equals(value))
				{
					_msrp = value;
					PropertyHasChanged("Msrp");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public decimal AskingPrice
        {
			get
			{
				CanReadProperty("AskingPrice", true);
				return _askingPrice;
			}
			set
			{
				// The asking price feeds ProjectedProfit and ProjectedMarginPct; CopyWholegood
				// copies it explicitly after MakeNew zeroes it.
				CanWriteProperty("AskingPrice", true);
				if (!_askingPrice.Equals(value))
				{
					_askingPrice = value;
					PropertyHasChanged("AskingPrice");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int UserStatusID
        {
			get
			{
				CanReadProperty("UserStatusID", true);
				return _userStatusID;
			}
			set
			{
				CanWriteProperty("UserStatusID", true);
				// The user status ID is always sent as stored, 0 included.
				if (!_userStatusID.Equals(value))
				{
					_userStatusID = value;
					PropertyHasChanged("UserStatusID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime DueDate
        {
			get
			{
				CanReadProperty("DueDate", true);
				return _dueDate.Date;
			}
			set
			{
				// MakeNew clears the due date and its detail row.
				CanWriteProperty("DueDate", true);
				if (!_dueDate.Equals(value))
				{
					_dueDate.Date = value;
					PropertyHasChanged("DueDate");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public int TradeInID
        {
			get
			{
				CanReadProperty("TradeInID", true);
				return _tradeInID;
			}
			set
			{
				// The trade-in ID is always sent as stored; it is separate from the IsTradeIn
				// flag.
				CanWriteProperty("TradeInID", true);
				if (!_tradeInID.Equals(value))
				{
					_tradeInID = value;
					PropertyHasChanged("TradeInID");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Engine
        {
			// Engine through Brakes are free-text spec fields with the same handling: trimmed,
			// null turned into empty, capped at 255 by rule, and saved as empty strings rather
			// than DBNull.
			get
			{
				CanReadProperty("Engine", true);
				return _engine;
			}
			set
			{
				CanWriteProperty("Engine", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_engine.Equals(value))
				{
					_engine = value;
					PropertyHasChanged("Engine");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Cylinders
        {
			get
			{
				CanReadProperty("Cylinders", true);
				return _cylinders;
			}
			set
			{
				CanWriteProperty("Cylinders", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_cylinders.Equals(value))
				{
					_cylinders = value;
					PropertyHasChanged("Cylinders");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Horsepower
        {
			get
			{
				CanReadProperty("Horsepower", true);
				return _horsepower;
			}
			set
			{
				CanWriteProperty("Horsepower", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_horsepower.Equals(value))
				{
					_horsepower = value;
					PropertyHasChanged("Horsepower");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Displacement
        {
			get
			{
				CanReadProperty("Displacement", true);
				return _displacement;
			}
			set
			{
				CanWriteProperty("Displacement", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_displacement.Equals(value))
				{
					_displacement = value;
					PropertyHasChanged("Displacement");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string FuelDelivery
        {
			get
			{
				CanReadProperty("FuelDelivery", true);
				return _fuelDelivery;
			}
			set
			{
				CanWriteProperty("FuelDelivery", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_fuelDelivery.Equals(value))
				{
					_fuelDelivery = value;
					PropertyHasChanged("FuelDelivery");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string CompressionRatio
        {
			get
			{
				CanReadProperty("CompressionRatio", true);
				return _compressionRatio;
			}
			set
			{
				CanWriteProperty("CompressionRatio", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_compressionRatio.Equals(value))
				{
					_compressionRatio = value;
					PropertyHasChanged("CompressionRatio");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Torque
        {
			get
			{
				CanReadProperty("Torque", true);
				return _torque;
			}
			set
			{
				CanWriteProperty("Torque", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_torque.Equals(value))
				{
					_torque = value;
					PropertyHasChanged("Torque");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string FuelType
        {
			get
			{
				CanReadProperty("FuelType", true);
				return _fuelType;
			}
			set
			{
				CanWriteProperty("FuelType", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_fuelType.Equals(value))
				{
					_fuelType = value;
					PropertyHasChanged("FuelType");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Transmission
        {
			get
			{
				CanReadProperty("Transmission", true);
				return _transmission;
			}
			set
			{
				CanWriteProperty("Transmission", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_transmission.Equals(value))
				{
					_transmission = value;
					PropertyHasChanged("Transmission");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string GearRatio
        {
			get
			{
				CanReadProperty("GearRatio", true);
				return _gearRatio;
			}
			set
			{
				CanWriteProperty("GearRatio", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_gearRatio.Equals(value))
				{
					_gearRatio = value;
					PropertyHasChanged("GearRatio");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string DriveType
        {
			get
			{
				CanReadProperty("DriveType", true);
				return _driveType;
			}
			set
			{
				CanWriteProperty("DriveType", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_driveType.Equals(value))
				{
					_driveType = value;
					PropertyHasChanged("DriveType");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string RearPTORPM
        {
			get
			{
				CanReadProperty("RearPTORPM", true);
				return _rearPTORPM;
			}
			set
			{
				CanWriteProperty("RearPTORPM", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_rearPTORPM.Equals(value))
				{
					_rearPTORPM = value;
					PropertyHasChanged("RearPTORPM");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string RearPTOHP
        {
			get
			{
				CanReadProperty("RearPTOHP", true);
				return _rearPTOHP;
			}
			set
			{
				CanWriteProperty("RearPTOHP", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_rearPTOHP.Equals(value))
				{
					_rearPTOHP = value;
					PropertyHasChanged("RearPTOHP");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string MidPTORPM
        {
			get
			{
				CanReadProperty("MidPTORPM", true);
				return _midPTORPM;
			}
			set
			{
				CanWriteProperty("MidPTORPM", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_midPTORPM.Equals(value))
				{
					_midPTORPM = value;
					PropertyHasChanged("MidPTORPM");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string MidPTOHP
        {
			get
			{
				CanReadProperty("MidPTOHP", true);
				return _midPTOHP;
			}
			set
			{
				CanWriteProperty("MidPTOHP", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_midPTOHP.Equals(value))
				{
					_midPTOHP = value;
					PropertyHasChanged("MidPTOHP");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string NumOfRemotes
        {
			get
			{
				CanReadProperty("NumOfRemotes", true);
				return _numOfRemotes;
			}
			set
			{
				CanWriteProperty("NumOfRemotes", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_numOfRemotes.Equals(value))
				{
					_numOfRemotes = value;
					PropertyHasChanged("NumOfRemotes");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Length
        {
			// Length, Width and Height are text, not numbers, so any unit text the user types is
			// kept.
			get
			{
				CanReadProperty("Length", true);
				return _length;
			}
			set
			{
				CanWriteProperty("Length", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_length.Equals(value))
				{
					_length = value;
					PropertyHasChanged("Length");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Width
        {
			get
			{
				CanReadProperty("Width", true);
				return _width;
			}
			set
			{
				CanWriteProperty("Width", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_width.Equals(value))
				{
					_width = value;
					PropertyHasChanged("Width");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Height
        {
			get
			{
				CanReadProperty("Height", true);
				return _height;
			}
			set
			{
				CanWriteProperty("Height", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_height.Equals(value))
				{
					_height = value;
					PropertyHasChanged("Height");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string DryWeight
        {
			get
			{
				CanReadProperty("DryWeight", true);
				return _dryWeight;
			}
			set
			{
				CanWriteProperty("DryWeight", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_dryWeight.Equals(value))
				{
					_dryWeight = value;
					PropertyHasChanged("DryWeight");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string WetWeight
        {
			get
			{
				CanReadProperty("WetWeight", true);
				return _wetWeight;
			}
			set
			{
				CanWriteProperty("WetWeight", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_wetWeight.Equals(value))
				{
					_wetWeight = value;
					PropertyHasChanged("WetWeight");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string WheelBase
        {
			get
			{
				CanReadProperty("WheelBase", true);
				return _wheelBase;
			}
			set
			{
				CanWriteProperty("WheelBase", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_wheelBase.Equals(value))
				{
					_wheelBase = value;
					PropertyHasChanged("WheelBase");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Rops
        {
			// Stored under the ROPS column and parameter, in capitals, in the fetch and the save.
			get
			{
				CanReadProperty("Rops", true);
				return _rops;
			}
			set
			{
				CanWriteProperty("Rops", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_rops.Equals(value))
				{
					_rops = value;
					PropertyHasChanged("Rops");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string HitchCategory
        {
			get
			{
				CanReadProperty("HitchCategory", true);
				return _hitchCategory;
			}
			set
			{
				CanWriteProperty("HitchCategory", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_hitchCategory.Equals(value))
				{
					_hitchCategory = value;
					PropertyHasChanged("HitchCategory");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string HitchLiftCapacity
        {
			get
			{
				CanReadProperty("HitchLiftCapacity", true);
				return _hitchLiftCapacity;
			}
			set
			{
				CanWriteProperty("HitchLiftCapacity", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_hitchLiftCapacity.Equals(value))
				{
					_hitchLiftCapacity = value;
					PropertyHasChanged("HitchLiftCapacity");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string HitchLiftCapat24
        {
			get
			{
				CanReadProperty("HitchLiftCapat24", true);
				return _hitchLiftCapat24;
			}
			set
			{
				CanWriteProperty("HitchLiftCapat24", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_hitchLiftCapat24.Equals(value))
				{
					_hitchLiftCapat24 = value;
					PropertyHasChanged("HitchLiftCapat24");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string FrontTires
        {
			get
			{
				CanReadProperty("FrontTires", true);
				return _frontTires;
			}
			set
			{
				CanWriteProperty("FrontTires", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_frontTires.Equals(value))
				{
					_frontTires = value;
					PropertyHasChanged("FrontTires");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string RearTires
        {
			get
			{
				CanReadProperty("RearTires", true);
				return _rearTires;
			}
			set
			{
				CanWriteProperty("RearTires", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_rearTires.Equals(value))
				{
					_rearTires = value;
					PropertyHasChanged("RearTires");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string Brakes
        {
			get
			{
				CanReadProperty("Brakes", true);
				return _brakes;
			}
			set
			{
				CanWriteProperty("Brakes", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_brakes.Equals(value))
				{
					_brakes = value;
					PropertyHasChanged("Brakes");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined1
        {
			// UserDefined1 to UserDefined10 are free-text fields: trimmed, null turned into empty,
			// capped at 255 and saved as empty strings when blank.
			get
			{
				CanReadProperty("UserDefined1", true);
				return _userDefined1;
			}
			set
			{
				CanWriteProperty("UserDefined1", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined1.Equals(value))
				{
					_userDefined1 = value;
					PropertyHasChanged("UserDefined1");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined2
        {
			get
			{
				CanReadProperty("UserDefined2", true);
				return _userDefined2;
			}
			set
			{
				CanWriteProperty("UserDefined2", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined2.Equals(value))
				{
					_userDefined2 = value;
					PropertyHasChanged("UserDefined2");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined3
        {
			get
			{
				CanReadProperty("UserDefined3", true);
				return _userDefined3;
			}
			set
			{
				CanWriteProperty("UserDefined3", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined3.Equals(value))
				{
					_userDefined3 = value;
					PropertyHasChanged("UserDefined3");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined4
        {
			get
			{
				CanReadProperty("UserDefined4", true);
				return _userDefined4;
			}
			set
			{
				CanWriteProperty("UserDefined4", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined4.Equals(value))
				{
					_userDefined4 = value;
					PropertyHasChanged("UserDefined4");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined5
        {
			get
			{
				CanReadProperty("UserDefined5", true);
				return _userDefined5;
			}
			set
			{
				CanWriteProperty("UserDefined5", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined5.Equals(value))
				{
					_userDefined5 = value;
					PropertyHasChanged("UserDefined5");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined6
        {
			get
			{
				CanReadProperty("UserDefined6", true);
				return _userDefined6;
			}
			set
			{
				CanWriteProperty("UserDefined6", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined6.Equals(value))
				{
					_userDefined6 = value;
					PropertyHasChanged("UserDefined6");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined7
        {
			get
			{
				CanReadProperty("UserDefined7", true);
				return _userDefined7;
			}
			set
			{
				CanWriteProperty("UserDefined7", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined7.Equals(value))
				{
					_userDefined7 = value;
					PropertyHasChanged("UserDefined7");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined8
        {
			get
			{
				CanReadProperty("UserDefined8", true);
				return _userDefined8;
			}
			set
			{
				CanWriteProperty("UserDefined8", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined8.Equals(value))
				{
					_userDefined8 = value;
					PropertyHasChanged("UserDefined8");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined9
        {
			get
			{
				CanReadProperty("UserDefined9", true);
				return _userDefined9;
			}
			set
			{
				CanWriteProperty("UserDefined9", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined9.Equals(value))
				{
					_userDefined9 = value;
					PropertyHasChanged("UserDefined9");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string UserDefined10
        {
			get
			{
				CanReadProperty("UserDefined10", true);
				return _userDefined10;
			}
			set
			{
				CanWriteProperty("UserDefined10", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined10.Equals(value))
				{
					_userDefined10 = value;
					PropertyHasChanged("UserDefined10");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime UserDefined11
        {
			get
			{
				CanReadProperty("UserDefined11", true);
				return _userDefined11.Date;
			}
			set
			{
				// MakeNew sets this to MinValue, which saves as DBNull.
				CanWriteProperty("UserDefined11", true);
				if (!_userDefined11.Equals(value))
				{
					_userDefined11.Date = value;
					PropertyHasChanged("UserDefined11");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public DateTime UserDefined12
        {
			get
			{
				CanReadProperty("UserDefined12", true);
				return _userDefined12.Date;
			}
			set
			{
				// This date shares its SmartDate with UserDefined12String, so a change made
				// through either property shows in both.
				CanWriteProperty("UserDefined12", true);
				if (!_userDefined12.Equals(value))
				{
					_userDefined12.Date = value;
					PropertyHasChanged("UserDefined12");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
		public string UserDefined12String
		{
			get
			{
				CanReadProperty("UserDefined12String", true);
				return _userDefined12.Text;
			}
			set
			{
				// The text is trimmed before being parsed by SmartDate through its Text property.
				CanWriteProperty("UserDefined12String", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_userDefined12.Equals(value))
				{
					// The SmartDate parses the text into a date; an empty string gives the empty
					// date, which saves as DBNull.
					_userDefined12.Text = value;
					PropertyHasChanged("UserDefined12String");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
        public decimal UserDefined13
        {
			get
			{
				CanReadProperty("UserDefined13", true);
				return _userDefined13;
			}
			set
			{
				// UserDefined13 to UserDefined15 are decimals, always sent as stored, 0 included.
				CanWriteProperty("UserDefined13", true);
				if (!_userDefined13.Equals(value))
				{
					_userDefined13 = value;
					PropertyHasChanged("UserDefined13");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public decimal UserDefined14
        {
			get
			{
				CanReadProperty("UserDefined14", true);
				return _userDefined14;
			}
			set
			{
				CanWriteProperty("UserDefined14", true);
				if (!_userDefined14.Equals(value))
				{
					_userDefined14 = value;
					PropertyHasChanged("UserDefined14");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public decimal UserDefined15
        {
			get
			{
				CanReadProperty("UserDefined15", true);
				return _userDefined15;
			}
			set
			{
				CanWriteProperty("UserDefined15", true);
				if (!_userDefined15.Equals(value))
				{
					_userDefined15 = value;
					PropertyHasChanged("UserDefined15");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public bool Inactive
        {
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
				// The inactive flag is always saved as a bool; MakeNew clears it.
				CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string LastModifiedBy
        {
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
			set
			{
				// The value is not trimmed, and ExecuteUpdate overwrites it with the current user
				// before each header update.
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
		/// 
		/// </summary>
        public DateTime LastModifiedDate
        {
			get
			{
				// Read-only view of the modified stamp, set by MakeNew, by the fetch or by
				// ExecuteUpdate.
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
        }

		/// <summary>
		/// 
		/// </summary>
        public string LastModifiedDateString
        {
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
			set
			{
				// Sets the modified stamp through SmartDate text parsing; ExecuteUpdate still
				// overwrites it with the current time on update.
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
        }

        /// <summary>
        /// 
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
				// ExecuteInsert overwrites the creator with the current user, so a value set
				// before the first save does not reach the database.
				CanWriteProperty("CreatedBy", true);
				if (value == null) value = string.Empty;
				if (!_createdBy.Equals(value))
				{
					_createdBy = value;
					PropertyHasChanged("CreatedBy");
				}
			}
        }

        /// <summary>
        /// 
        /// </summary>
        public DateTime CreatedDate
        {
            get
            {
                // The created stamp comes from the fetch or from ExecuteInsert; update never sends
                // it, so the database keeps its original value.
                CanReadProperty("CreatedDate", true);
                return _createdDate.Date;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string CreatedDateString
        {
			get
			{
				CanReadProperty("CreatedDateString", true);
				return _createdDate.Text;
			}
			set
			{
				// Any text set here is replaced by ExecuteInsert on insert and is not sent on
				// update.
				CanWriteProperty("CreatedDateString", true);
				if (value == null) value = string.Empty;
				if (!_createdDate.Equals(value))
				{
					_createdDate.Text = value;
					PropertyHasChanged("CreatedDateString");
				}
			}
        }

        /// <summary>
        /// 
        /// </summary>
        public string RentalStatusString
        {
            get
            {
                // A sold unit shows N/A regardless of its rental status.
                if (_salesStatus == eSalesStatus.eSold)
                    return "N/A";

            	switch(_rentalStatus)
				{
					case eRentalStatus.eNA:
						return "N/A";
					case eRentalStatus.eAFR:
						return "AFR";
					case eRentalStatus.eOnContract:
						return "On Contract";
					case eRentalStatus.eReserved:
						return "Reserved";						
					default:
						// Only undefined enum numbers reach this empty-string default, since all
						// four members are handled above.
						return "";
				}
            }
        }
		public eRentalStatus RentalStatus
		{
			get
			{
				CanReadProperty("RentalStatus", true);
				return _rentalStatus;
			}
			set
			{
				// Rental status is saved as its enum value, which AddWithValue maps to the
				// underlying int.
				CanWriteProperty("RentalStatus", true);
				if (!_rentalStatus.Equals(value))
				{
					_rentalStatus = value;
					PropertyHasChanged("RentalStatus");
				}
			}
		}
        /// <summary>
        /// 
        /// </summary>
        public bool RentalIncludeInFleet
        {
            get
            {
                CanReadProperty("RentalIncludeInFleet", true);
                return _rentalIncludeInFleet;
            }
            set
            {
                // Changing this flag rechecks only its own rules, not OneHundredPercent, which is
                // registered under its own name; call DoValidation to re-run it.
                CanWriteProperty("RentalIncludeInFleet", true);
                if (!_rentalIncludeInFleet.Equals(value))
                {
                    _rentalIncludeInFleet = value;
                    PropertyHasChanged("RentalIncludeInFleet");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int RentalTaxStatus
        {
            get
            {
                CanReadProperty("RentalTaxStatus", true);
                return _rentalTaxStatus;
            }
            set
            {
                // A tax status of 0 is saved as DBNull, and the default of 1 is sent as is.
                CanWriteProperty("RentalTaxStatus", true);
                if (!_rentalTaxStatus.Equals(value))
                {
                    _rentalTaxStatus = value;
                    PropertyHasChanged("RentalTaxStatus");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int RentalRateTemplateID
        {
            get
            {
                CanReadProperty("RentalRateTemplateID", true);
                return _rentalRateTemplateID;
            }
            set
            {
                // A rate template ID of 0 is saved as DBNull.
                CanWriteProperty("RentalRateTemplateID", true);
                if (!_rentalRateTemplateID.Equals(value))
                {
                    _rentalRateTemplateID = value;
                    PropertyHasChanged("RentalRateTemplateID");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool RentalExcludeRateUpdate
        {
            get
            {
                CanReadProperty("RentalExcludeRateUpdate", true);
                return _rentalExcludeRateUpdate;
            }
            set
            {
                // Always saved as a bool, with no DBNull mapping.
                CanWriteProperty("RentalExcludeRateUpdate", true);
                if (!_rentalExcludeRateUpdate.Equals(value))
                {
                    _rentalExcludeRateUpdate = value;
                    PropertyHasChanged("RentalExcludeRateUpdate");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int RentalAcctTemplateID
        {
            get
            {
                CanReadProperty("RentalAcctTemplateID", true);
                return _rentalAcctTemplateID;
            }
            set
            {
                // An accounting template ID of 0 is saved as DBNull.
                CanWriteProperty("RentalAcctTemplateID", true);
                if (!_rentalAcctTemplateID.Equals(value))
                {
                    _rentalAcctTemplateID = value;
                    PropertyHasChanged("RentalAcctTemplateID");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal RentalDeprCost
        {
            get
            {
                // Read-only: this value comes only from the fetch.
                CanReadProperty("RentalDeprCost", true);
                return _rentalDeprCost;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal RentalDeprSalvageValue
        {
            get
            {
                CanReadProperty("RentalDeprSalvageValue", true);
                return _rentalDeprSalvageValue;
            }
            set
            {
                // A salvage value of 0 is saved as DBNull.
                CanWriteProperty("RentalDeprSalvageValue", true);
                if (!_rentalDeprSalvageValue.Equals(value))
                {
                    _rentalDeprSalvageValue = value;
                    PropertyHasChanged("RentalDeprSalvageValue");
                }
            }
        }

        public decimal RentalDeprBasis
        {
            get
            {
                CanReadProperty("RentalDeprBasis", true);
                // Depreciable basis is cost minus salvage; for example, cost 50,000 and salvage
                // 8,000 give 42,000. Both inputs go through their getters, so their read checks
                // apply too.
                return RentalDeprCost - RentalDeprSalvageValue;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string RentalDeprUnit
        {
            get
            {
                CanReadProperty("RentalDeprUnit", true);
                return _rentalDeprUnit;
            }
            set
            {
                // The unit is stored as given, without trimming; an empty unit is saved as DBNull.
                CanWriteProperty("RentalDeprUnit", true);
                if (!_rentalDeprUnit.Equals(value))
                {
                    _rentalDeprUnit = value;
                    PropertyHasChanged("RentalDeprUnit");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal RentalDeprEstRentalLife
        {
            get
            {
                CanReadProperty("RentalDeprEstRentalLife", true);
                return _rentalDeprEstRentalLife;
            }
            set
            {
                // An estimated rental life of 0 is saved as DBNull.
                CanWriteProperty("RentalDeprEstRentalLife", true);
                if (!_rentalDeprEstRentalLife.Equals(value))
                {
                    _rentalDeprEstRentalLife = value;
                    PropertyHasChanged("RentalDeprEstRentalLife");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal RentalDeprPerUnit
        {
            get
            {
                CanReadProperty("RentalDeprPerUnit", true);
                return _rentalDeprPerUnit;
            }
            set
            {
                // A per-unit amount of 0 is saved as DBNull.
                CanWriteProperty("RentalDeprPerUnit", true);
                if (!_rentalDeprPerUnit.Equals(value))
                {
                    _rentalDeprPerUnit = value;
                    PropertyHasChanged("RentalDeprPerUnit");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int RentalDeprExpDebit
        {
            get
            {
                CanReadProperty("RentalDeprExpDebit", true);
                return _rentalDeprExpDebit;
            }
            set
            {
                // An expense debit account of 0 is saved as DBNull.
                CanWriteProperty("RentalDeprExpDebit", true);
                if (!_rentalDeprExpDebit.Equals(value))
                {
                    _rentalDeprExpDebit = value;
                    PropertyHasChanged("RentalDeprExpDebit");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int RentalDeprAccumCredit
        {
            get
            {
                CanReadProperty("RentalDeprAccumCredit", true);
                return _rentalDeprAccumCredit;
            }
            set
            {
                // An accumulated credit account of 0 is saved as DBNull.
                CanWriteProperty("RentalDeprAccumCredit", true);
                if (!_rentalDeprAccumCredit.Equals(value))
                {
                    _rentalDeprAccumCredit = value;
                    PropertyHasChanged("RentalDeprAccumCredit");
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public decimal RentalDeprAccum
        {
            get
            {
                // Read-only: this value comes only from the fetch.
                CanReadProperty("RentalDeprAccum", true);
                return _rentalDeprAccum;
            }
        }

        public decimal RentalDeprNetBookValue
        {
            get
            {
                CanReadProperty("RentalDeprNetBookValue", true);
                // Net book value is cost minus accumulated depreciation; for example, 50,000 minus
                // 12,500 gives 37,500. Both inputs come only from the fetch, so this changes only
                // on reload.
                return RentalDeprCost - RentalDeprAccum;
            }
        }
        //implemented this last in case there is a problem with the multi state functions, so that we don't have to pull it out
        public int MultiStateTaxProfileID
        {
			get
			{
				// No read or write permission check guards the tax profile IDs; a real change
				// still marks the object dirty.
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
        public int MultiStateTaxProfileIDRental
        {
			get
			{
				// Same handling as the sales profile: no permission check, and 0 is saved as
				// DBNull.
				return _multiStateTaxProfileIDRental;
			}
			set
			{
				if (!_multiStateTaxProfileIDRental.Equals(value))
				{
					_multiStateTaxProfileIDRental = value;
					PropertyHasChanged("MultiStateTaxProfileIDRental");
				}
			}
        }

        //needed to get the value from the function I needed did not have a private data member
        public decimal LiabilityAmount
        {
			get
			{
				// Read-only amount from a guarded fetch read; it stays 0 when the column read
				// fails, and it is never saved.
				return _liabilityAmount;
			}
        }

        //09/21/2010 - Profit Least Equipment Columns
        public decimal ManufacturerCost
        {
			get
			{
				return _manufacturerCost;
			}
			set
			{
				// No permission check; the cost is always sent, 0 included, and feeds the
				// projected figures.
				if (!_manufacturerCost.Equals(value))
				{
					_manufacturerCost = value;
					PropertyHasChanged("ManufacturerCost");
				}
			}
        }

        public decimal EstimatedPDICost
        {
			get
			{
				return _estimatedPDICost;
			}
			set
			{
				// No permission check; the cost is always sent and adds to the manufacturer cost
				// in the projections.
				if (!_estimatedPDICost.Equals(value))
				{
					_estimatedPDICost = value;
					PropertyHasChanged("EstimatedPDICost");
				}
			}
        }

        //09/21/2010 - Profit Least Equipment Functions
        public decimal ProjectedProfit
        {
            get
            {
                // Asking price less manufacturer and estimated PDI cost; for example, 30,000 −
                // 24,000 − 1,500 = 4,500. The result goes negative when costs exceed the price.
                return (AskingPrice - ManufacturerCost - EstimatedPDICost);
            }
        }

        public decimal ProjectedMarginPct
        {
            get
            {
                // A zero asking price returns 0 instead of dividing by zero.
                if (AskingPrice == decimal.Zero)
                {
                    return decimal.Zero;
                }
                else
                {
                    // Margin as a fraction of the price, not a percentage: 4,500 / 30,000 = 0.15.
                    return (ProjectedProfit / AskingPrice);
                }
            }
        }

        public decimal ProjectedMarkupPct
        {
            get
            {
                // When both costs are zero this returns 0 instead of dividing by zero.
                if ((ManufacturerCost + EstimatedPDICost) == decimal.Zero)
                {
                    return decimal.Zero;
                }
                else
                {
                    // Markup as a fraction of total cost: 4,500 / (24,000 + 1,500) ≈ 0.1765.
                    return (ProjectedProfit / (ManufacturerCost + EstimatedPDICost));
                }
            }
        }

		/// <summary>
		/// Gets the Components child object.
		/// </summary>
		/// <value>The Components object.</value>
		public WholegoodComponents Components
		{
			get
			{
				CanReadProperty("Components", true);
				return _components;
			}
		}
		/// <summary>
		/// Each child collection starts empty through its field initializer, so a new object has
		/// them all; FetchChildren replaces them from the result sets and MakeNew replaces or
		/// resets them.
		/// </summary>
		private WholegoodComponents _components = WholegoodComponents.NewWholegoodComponents();

		/// <summary>
		/// Gets the PMAssociations child object.
		/// </summary>
		/// <value>The PMAssociations object.</value>
		public WholegoodPMAssociations PMAssociations
		{
			get
			{
				CanReadProperty("PMAssociations", true);
				return _pmAssociations;
			}
		}
		private WholegoodPMAssociations _pmAssociations = WholegoodPMAssociations.NewWholegoodPMAssociations();

		/// <summary>
		/// Gets the Owningcustomers child object.
		/// </summary>
		/// <value>The Owningcustomers object.</value>
		public WholegoodCustomers OwningCustomers
		{
			get
			{
				CanReadProperty("OwningCustomers", true);
				return _owningcustomers;
			}
		}
		/// <summary>
		/// Owning and billing customers share the WholegoodCustomers type; only their result-set
		/// position in the fetch tells them apart.
		/// </summary>
		private WholegoodCustomers _owningcustomers = WholegoodCustomers.NewWholegoodCustomers();

		/// <summary>
		/// Gets the Billingcustomers child object.
		/// </summary>
		/// <value>The Billingcustomers object.</value>
		public WholegoodCustomers BillingCustomers
		{
			get
			{
				CanReadProperty("BillingCustomers", true);
				return _billingcustomers;
			}
		}
		private WholegoodCustomers _billingcustomers = WholegoodCustomers.NewWholegoodCustomers();

		/// <summary>
		/// Gets the WholegoodDetails business object.
		/// </summary>
		/// <value>The WholegoodDetails object.</value>
		public WholegoodDetails Details
		{
			// Returns null until DataPortal_Create or a fetch has built the details collection.
			get
			{
				CanReadProperty("WholegoodDetails", true);
				return _details;
			}
		}

		/// <summary>
		/// Gets the WGNotebook child object.
		/// </summary>
		/// <value>The WGNotebook object.</value>
		public GenericNotebook WGNotebook
		{
			get
			{
				CanReadProperty("WGNotebook", true);
				return _wGNotebook;
			}
		}
		/// <summary>
		/// Notes in this notebook are tagged with the Wholegood parent type during UpdateChildren,
		/// just before they are saved.
		/// </summary>
		private GenericNotebook _wGNotebook = GenericNotebook.NewGenericNotebook();

        /// <summary>
        /// 
        /// </summary>
        public WholegoodRentalNotes RentalNotes
        {
            get
            {
                CanReadProperty("RentalNotes", true);
                return _rentalNotes;
            }
        }
        private WholegoodRentalNotes _rentalNotes = WholegoodRentalNotes.NewWholegoodRentalNotes();

        /// <summary>
        /// 
        /// </summary>
        public WholegoodRentalCosts RentalCosts
        {
            get
            {
                CanReadProperty("RentalCosts", true);
                return _rentalCosts;
            }
        }
        private WholegoodRentalCosts _rentalCosts = WholegoodRentalCosts.NewWholegoodRentalCosts();

        /// <summary>
        /// 
        /// </summary>
        public WholegoodRentalRates RentalRates
        {
            get
            {
                CanReadProperty("RentalRates", true);
                return _rentalRates;
            }
        }
        private WholegoodRentalRates _rentalRates = WholegoodRentalRates.NewWholegoodRentalRates();

        /// <summary>
        /// 
        /// </summary>
        public WholegoodRentalMiscCharges RentalMiscCharges
        {
            get
            {
                CanReadProperty("RentalMiscCharges", true);
                return _rentalMiscCharges;
            }
        }
        private WholegoodRentalMiscCharges _rentalMiscCharges = WholegoodRentalMiscCharges.NewWholegoodRentalMiscCharges();

        /// <summary>
        /// 
        /// </summary>
        public WholegoodRentalRevenueCredits RentalRevenueCredits
        {
            get
            {
                CanReadProperty("RentalRevenueCredits", true);
                return _rentalRevenueCredits;
            }
        }
        /// <summary>
        /// The revenue credits hold the percentages that OneHundredPercent sums by charge type.
        /// </summary>
        private WholegoodRentalRevenueCredits _rentalRevenueCredits = WholegoodRentalRevenueCredits.NewWholegoodRentalRevenueCredits();

        public override bool IsValid
        {
            get
            {
                // Valid only when the header rules and every child collection, including Details,
                // are valid. CSLA's Save refuses an invalid object, so one broken child blocks the
                // whole save.
                return base.IsValid && 
                        _components.IsValid && 
                        _pmAssociations.IsValid && 
                        _owningcustomers.IsValid && 
                        _billingcustomers.IsValid && 
                _wGNotebook.IsValid && 
                _details.IsValid && 
                _rentalNotes.IsValid && 
                _rentalRates.IsValid && 
                _rentalCosts.IsValid && 
                _rentalMiscCharges.IsValid && 
                _rentalRevenueCredits.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Dirty when the header or any child changed, so a child-only edit still makes
                // Save run DataPortal_Update, where header parameters go out only when
                // base.IsDirty.
                return base.IsDirty ||
                        _components.IsDirty ||
                        _pmAssociations.IsDirty ||
                        _owningcustomers.IsDirty ||
                        _billingcustomers.IsDirty ||
                _wGNotebook.IsDirty ||
                _details.IsDirty ||
                _rentalNotes.IsDirty ||
                _rentalRates.IsDirty ||
                _rentalCosts.IsDirty ||
                _rentalMiscCharges.IsDirty ||
                _rentalRevenueCredits.IsDirty;
            }
        }

        /// <summary>
        /// Is called by CSLA when adding a Wholegood
        /// </summary>
        /// <returns>The value to be inserted as key.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value to compare instances, so every unsaved object reports 0.
            return _id;
        }

        public static Wholegood NewWholegood()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a Wholegood");
            // The data portal runs DataPortal_Create, which builds Details and runs all rules, so
            // a new object starts with its required-field rules broken.
            return DataPortal.Create<Wholegood>();
        }

        public static Wholegood GetWholegood(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a Wholegood");
            // The data portal routes this Criteria to DataPortal_Fetch, which loads the header and
            // children in one transaction.
            return DataPortal.Fetch<Wholegood>(new Criteria(id));
        }

		public static Wholegood GetWholegood(SafeDataReader dr)
        {
			// Builds the object from a reader that must hold the header result set followed by the
			// ten child result sets in FetchChildren's order. It runs no permission check and no
			// data portal call.
			return new Wholegood(dr);
        }

        public static void DeleteWholegood(int id)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a Wholegood");

            // Deletes by ID through DataPortal_Delete without loading the object first.
            DataPortal.Delete(new Criteria(id));
        }

		/// <summary>
        /// Saves the Wholegood
        /// </summary>
		public override Wholegood Save()
        {
            // Permission checks run in order: delete, then add, then edit. The edit check applies
            // to any save that passed the first two.
            if (this.IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a Wholegood");
            else if (this.IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a Wholegood");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a Wholegood");

			// This updates the Header fields from the Details... If you need  to change the way the header fields are updated, change the code in this procedure
			WholegoodDetails.UpdateCollection(this, Details, _isTradeIn, _updateParentFromDetails);
				// base.Save chooses insert, update or delete from IsNew and IsDeleted and returns
				// the object the data portal hands back; callers must continue with that returned
				// instance.
				return base.Save();
        }
		#endregion // Business Methods

		#region Precedure Methods
        /// <summary>
        /// Private constructor for the data portal, which needs a parameterless constructor to
        /// create instances.
        /// </summary>
        private Wholegood() : base()
		{
			// Prevent direct creation
		}

		/// <summary>
		/// Loads the header and children from an open reader without running validation rules,
		/// unlike ExecuteFetch.
		/// </summary>
		private Wholegood(SafeDataReader dr) : base()
		{
            FetchObject(dr);
            FetchChildren(dr);
            // MarkOld makes a later Save update this row instead of inserting a new one.
            MarkOld();


			WholegoodDetails myDetails = Details;

		}

        #region updatewholegoodmodelid
        /// <summary>
        /// Runs the UpdateWholegoodModelID procedure directly by ID and returns its integer output.
        /// A loaded instance keeps its old ModelID until it is fetched again.
        /// </summary>
        public static int UpdateWholegoodModelID(int wholegoodID, int modelID)
        {
            UpdateWholegoodModelIDCommand cmd = DataPortal.Execute<UpdateWholegoodModelIDCommand>(new UpdateWholegoodModelIDCommand(wholegoodID, modelID));
            return cmd.WholegoodModelIDUpdated;
        }

        /// <summary>
        /// Serializable so the data portal can carry it to wherever DataPortal_Execute runs and
        /// back with its result.
        /// </summary>
        [Serializable()]
        private class UpdateWholegoodModelIDCommand : CommandBase
        {
            private int _wholegoodID;
            private int _modelID;
            private int _WholegoodModelIDUpdated;
            public int WholegoodModelIDUpdated
            {
                get { return _WholegoodModelIDUpdated; }
            }

            public UpdateWholegoodModelIDCommand(int wholegoodID, int modelID)
            {
                this._wholegoodID = wholegoodID;
                this._modelID = modelID;
            }

            /// <summary>
            /// Opens its own connection outside any Wholegood transaction; a CommandTimeout of 0
            /// means no time limit.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "UpdateWholegoodModelID";
                        cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
                        cm.Parameters.AddWithValue("@ModelID", _modelID);
                        // The output parameter is added with the current field value, which is 0,
                        // so its type is inferred as int before its direction is switched to
                        // Output.
                        cm.Parameters.AddWithValue("@WholegoodModelIDUpdated", _WholegoodModelIDUpdated);
                        cm.Parameters["@WholegoodModelIDUpdated"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        // The procedure must set an integer here, because the cast expects an int
                        // in the output value.
                        _WholegoodModelIDUpdated = (int)cm.Parameters["@WholegoodModelIDUpdated"].Value;
                    }
                }
            }
        }
        #endregion // UpdateWholegoodModelID

        #region updatewholegoodinservicedate
        /// <summary>
        /// Writes the in-service date straight to the database by ID and returns the procedure's
        /// integer output; loaded objects are not updated.
        /// </summary>
        public static int UpdateWholegoodInServiceDate(int wholegoodID, DateTime inServiceDate)
        {
            UpdateWholegoodInServiceDateCommand cmd = DataPortal.Execute<UpdateWholegoodInServiceDateCommand>(new UpdateWholegoodInServiceDateCommand(wholegoodID, inServiceDate));
            return cmd.WholegoodInServiceDateUpdated;
        }

        [Serializable()]
        private class UpdateWholegoodInServiceDateCommand : CommandBase
        {
            private int _wholegoodID;
            /// <summary>
            /// The default of today is always replaced by the constructor argument.
            /// </summary>
            private DateTime _inServiceDate = DateTime.Today;
            private int _WholegoodInServiceDateUpdated;
            public int WholegoodInServiceDateUpdated
            {
                get { return _WholegoodInServiceDateUpdated; }
            }

            public UpdateWholegoodInServiceDateCommand(int wholegoodID, DateTime inServiceDate)
            {
                this._wholegoodID = wholegoodID;
                this._inServiceDate = inServiceDate;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "UpdateWholegoodInServiceDate";
                        cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
                        cm.Parameters.AddWithValue("@InServiceDate", _inServiceDate);
                        // Same output-parameter pattern: it is typed from the 0 field value,
                        // switched to Output and read after execution.
                        cm.Parameters.AddWithValue("@WholegoodInServiceDateUpdated", _WholegoodInServiceDateUpdated);
                        cm.Parameters["@WholegoodInServiceDateUpdated"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        _WholegoodInServiceDateUpdated = (int)cm.Parameters["@WholegoodInServiceDateUpdated"].Value;
                    }
                }
            }
        }
        #endregion // UpdateWholegoodInServiceDate

        #region updatewholegoodrevenuecogsaccounts
        /// <summary>
        /// Sends a revenue account ID for the wholegood to UpdateWholegoodRevenueCOGSAccounts and
        /// returns the procedure's integer output.
        /// </summary>
        public static int UpdateWholegoodRevenueCOGSAccounts(int wholegoodID, int revenueAccountID)
        {
            UpdateWholegoodRevenueCOGSAccountsCommand cmd = DataPortal.Execute<UpdateWholegoodRevenueCOGSAccountsCommand>(new UpdateWholegoodRevenueCOGSAccountsCommand(wholegoodID, revenueAccountID));
            return cmd.WholegoodRevenueCOGSUpdated;
        }

        [Serializable()]
        private class UpdateWholegoodRevenueCOGSAccountsCommand : CommandBase
        {
            private int _wholegoodID;
            private int _revenueAccountID;
            private int _WholegoodRevenueCOGSUpdated;
            public int WholegoodRevenueCOGSUpdated
            {
                get { return _WholegoodRevenueCOGSUpdated; }
            }

            public UpdateWholegoodRevenueCOGSAccountsCommand(int wholegoodID, int revenueAccoutID)
            {
                this._wholegoodID = wholegoodID;
                this._revenueAccountID = revenueAccoutID;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "UpdateWholegoodRevenueCOGSAccounts";
                        cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
                        // The procedure parameter is named @RevenueAcctID, not @RevenueAccountID,
                        // so the name must match the procedure.
                        cm.Parameters.AddWithValue("@RevenueAcctID", _revenueAccountID);
                        cm.Parameters.AddWithValue("@WholegoodRevenueCOGSUpdated", _WholegoodRevenueCOGSUpdated);
                        cm.Parameters["@WholegoodRevenueCOGSUpdated"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        _WholegoodRevenueCOGSUpdated = (int)cm.Parameters["@WholegoodRevenueCOGSUpdated"].Value;
                    }
                }
            }
        }
        #endregion // UpdateWholegoodRevenueCOGSAccounts

        #region Rented
        /// <summary>
        /// Asks RentedWholegood about this wholegood for the given document and returns the integer
        /// output unchanged; the meaning of each value comes from the procedure.
        /// </summary>
        public static int IsRented(int wholegoodid, int documentid)
        {
            RentedCommand cmd = DataPortal.Execute<RentedCommand>(new RentedCommand(wholegoodid, documentid));
            return cmd.Rented;
        }

        [Serializable()]
        private class RentedCommand : CommandBase
        {
            private int _id;
            private int _documentid;
            private int _rented;

            public int Rented
            {
                get { return _rented; }
            }

            public RentedCommand(int id, int documentid)
            {
                this._id = id;
                this._documentid = documentid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "RentedWholegood";
                        cm.Parameters.AddWithValue("@ID", _id);
                        cm.Parameters.AddWithValue("@DocumentID", _documentid);
                        // The @Rented output is seeded with 0 so its type is int, then filled by
                        // the procedure.
                        cm.Parameters.AddWithValue("@Rented", _rented);
                        cm.Parameters["@Rented"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        _rented = (int)cm.Parameters["@Rented"].Value;
                    }
                }
            }
        }
        #endregion // IsRented

        #region Exists
        /// <summary>
        /// Sends the stock number, serial number and wholegood ID to ExistsWholegood and returns
        /// its integer output as is.
        /// </summary>
        public static int Exists(string stocknumber, string serialnumber, int wholegoodid)
        {
            ExistsCommand cmd = DataPortal.Execute<ExistsCommand>(new ExistsCommand(stocknumber, serialnumber, wholegoodid));
            return cmd.Exists;
        }

        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            private int _id;
            private string _stockNumber = string.Empty;
            private string _serialNumber = string.Empty;
            private int _exists;

            public int Exists
            {
                get { return _exists; }
            }

            /// <summary>
            /// The constructor takes the ID last, while the static Exists method takes it third in
            /// its own order; both pass the same three values.
            /// </summary>
            public ExistsCommand(string stocknumber, string serialnumber, int id)
            {
                this._stockNumber = stocknumber;
                this._serialNumber = serialnumber;
                this._id = id;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "ExistsWholegood";
                        cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
                        cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
                        cm.Parameters.AddWithValue("@ID", _id);
                        cm.Parameters.AddWithValue("@Exists", _exists);
                        cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        _exists = (int)cm.Parameters["@Exists"].Value;
                    }
                }
            }
        }
        #endregion // Exists

        #region ExistsVIN_Ordernumber
        /// <summary>
        /// Looks up a wholegood by VIN and order number and returns the ID from the procedure's
        /// output parameter.
        /// </summary>
        public static int Exists_VIN_OrderNumber(string vin, string ordernumber)
        {
            ExistsVINOrderNumber cmd = DataPortal.Execute<ExistsVINOrderNumber>(new ExistsVINOrderNumber(vin, ordernumber));
            return cmd.WholegoodID;
        }

        [Serializable()]
        private class ExistsVINOrderNumber : CommandBase
        {
            private int _wholegoodID;
            private string _VIN = string.Empty;
            private string _OrderNumber = string.Empty;

            public int WholegoodID
            {
                get { return _wholegoodID; }
            }

            public ExistsVINOrderNumber(string vin, string ordernumber)
            {
                this._VIN = vin;
                this._OrderNumber = ordernumber;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "ExistsWholegood_VIN_OrderNumber";
                        cm.Parameters.AddWithValue("@VIN", _VIN);
                        cm.Parameters.AddWithValue("@OrderNumber", _OrderNumber);
                        cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
                        cm.Parameters["@WholegoodID"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        // The ID is read from the output parameter, so the procedure must assign
                        // an integer there.
                        _wholegoodID = (int)cm.Parameters["@WholegoodID"].Value;
                    }
                }
            }
        }
        #endregion // Exists_VIN_OrderNumber
        #region DataPortal_Create
        /// <summary>
        /// RunLocal keeps creation on the client with no database call. Details is built for this
        /// object and every rule runs, so broken rules show at once.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create() {
			_details = WholegoodDetails.GetWholegoodDetails(this);
			ValidationRules.CheckRules();
        }
        #endregion // DataPortal_Create

        #region Data Access
        // called to retrieve data from the database
        private void DataPortal_Fetch(Criteria criteria)
        {
            // The fetch reads inside a transaction so the header and all child result sets come
            // from one consistent call.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteFetch(tr, criteria);
					// Details is built from this object after the header and children have loaded,
					// so it sees the fetched values.
					_details = WholegoodDetails.GetWholegoodDetails(this);
                    tr.Commit();
                }
                catch
                {
                    // Any failure rolls back and rethrows, and the caller gets no object.
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetWholegood";
                // The single key parameter selects the header row and all the child result sets.
                cm.Parameters.AddWithValue("@Wholegood_ID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    FetchChildren(dr);
                    // Rules run after the header fields and the child collections are read.
                    ValidationRules.CheckRules();
                    WholegoodDetails myDetails = Details;
                }
            }
        }

        /// <summary>
        /// Reads the first row of the current result set straight into the fields, bypassing the
        /// setters, so nothing is marked changed and no detail rows are written. The result of Read
        /// is not checked, so GetWholegood must return a row.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            dr.Read();
            _id = dr.GetInt32("Wholegood_ID");
            _stockNumber = dr.GetString("StockNumber");
            _description = dr.GetString("Description");
            _serialNumber = dr.GetString("SerialNumber");
            _currentownerLocationId = dr.GetInt32("CurrentOwnerLocation_ID");
            _currentownerCustomerId = dr.GetInt32("CurrentOwnerCustomer_ID");
            _minSellingPrice = dr.GetDecimal("MinSellingPrice");
            _currentOwnerCompanyID = dr.GetInt32("CurrentOwnerCompanyID");
            _currentOwnerCustomer = dr.GetString("CurrentOwnerCustomer");
            _currentOwnerLocation = dr.GetString("CurrentOwnerLocation");
            _physicallocation = dr.GetString("PhysicalLocation");
            _type = dr.GetString("WholegoodType");
            // The int is cast to the enum without a range check, so any stored number is accepted.
            _salesStatus = (eSalesStatus)dr.GetInt32("SalesStatus");
            _pOSDocumentNumber = dr.GetInt32("POSDocumentNumber");
            _onOrder = dr.GetBoolean("OnOrder");
            _accountCodeID = dr.GetInt32("AccountCodeID");
            _inventoryAccountID = dr.GetInt32("InventoryAccountID");
            _liabilityAccountID = dr.GetInt32("LiabilityAccountID");
            _revenueAccountID = dr.GetInt32("RevenueAccountID");
            _newUsed = dr.GetString("NewUsed");
            _categoryID = dr.GetInt32("CategoryID");
            _groupID = dr.GetInt32("GroupID");
            _classID = dr.GetInt32("ClassID");
            _makeID = dr.GetInt32("MakeID");
            _modelID = dr.GetInt32("ModelID");
            _body = dr.GetString("Body");
            _year = dr.GetString("Year");
            _color = dr.GetString("Color");
            _licensePlateState = dr.GetString("LicensePlateState");
            _licensePlateNumber = dr.GetString("LicensePlateNumber");
            // Passing EmptyIsMin keeps DateTime.MinValue as the empty value, matching how the
            // field was created.
            _licensePlateExp = dr.GetSmartDate("LicensePlateExp", _licensePlateExp.EmptyIsMin);
            _doors = dr.GetString("Doors");
            _trim = dr.GetString("Trim");
            _passengers = dr.GetString("Passengers");
            _miles = dr.GetDecimal("Miles");
            _hours = dr.GetDecimal("Hours");
            _conditionID = dr.GetInt32("ConditionID");
            _orderDate = dr.GetSmartDate("OrderDate", _orderDate.EmptyIsMin);
            _orderNumber = dr.GetString("OrderNumber");
            _arrivalDate = dr.GetSmartDate("ArrivalDate", _arrivalDate.EmptyIsMin);
            _inServiceDate = dr.GetSmartDate("InServiceDate", _inServiceDate.EmptyIsMin);
            _soldDate = dr.GetSmartDate("SoldDate", _soldDate.EmptyIsMin);
            _taxableStatusID = dr.GetInt32("TaxableStatusID");
            _msrp = dr.GetDecimal("MSRP");
            _askingPrice = dr.GetDecimal("AskingPrice");
            _userStatusID = dr.GetInt32("UserStatusID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _tradeInID = dr.GetInt32("TradeInID");
            _engine = dr.GetString("Engine");
            _cylinders = dr.GetString("Cylinders");
            _horsepower = dr.GetString("Horsepower");
            _displacement = dr.GetString("Displacement");
            _fuelDelivery = dr.GetString("FuelDelivery");
            _compressionRatio = dr.GetString("CompressionRatio");
            _torque = dr.GetString("Torque");
            _fuelType = dr.GetString("FuelType");
            _transmission = dr.GetString("Transmission");
            _gearRatio = dr.GetString("GearRatio");
            _driveType = dr.GetString("DriveType");
            _rearPTORPM = dr.GetString("RearPTORPM");
            _rearPTOHP = dr.GetString("RearPTOHP");
            _midPTORPM = dr.GetString("MidPTORPM");
            _midPTOHP = dr.GetString("MidPTOHP");
            _numOfRemotes = dr.GetString("NumOfRemotes");
            _length = dr.GetString("Length");
            _width = dr.GetString("Width");
            _height = dr.GetString("Height");
            _dryWeight = dr.GetString("DryWeight");
            _wetWeight = dr.GetString("WetWeight");
            _wheelBase = dr.GetString("WheelBase");
            _rops = dr.GetString("ROPS");
            _hitchCategory = dr.GetString("HitchCategory");
            _hitchLiftCapacity = dr.GetString("HitchLiftCapacity");
            _hitchLiftCapat24 = dr.GetString("HitchLiftCapat24");
            _frontTires = dr.GetString("FrontTires");
            _rearTires = dr.GetString("RearTires");
            _brakes = dr.GetString("Brakes");
            _userDefined1 = dr.GetString("UserDefined1");
            _userDefined2 = dr.GetString("UserDefined2");
            _userDefined3 = dr.GetString("UserDefined3");
            _userDefined4 = dr.GetString("UserDefined4");
            _userDefined5 = dr.GetString("UserDefined5");
            _userDefined6 = dr.GetString("UserDefined6");
            _userDefined7 = dr.GetString("UserDefined7");
            _userDefined8 = dr.GetString("UserDefined8");
            _userDefined9 = dr.GetString("UserDefined9");
            _userDefined10 = dr.GetString("UserDefined10");
            _userDefined11 = dr.GetSmartDate("UserDefined11", _userDefined11.EmptyIsMin);
            _userDefined12 = dr.GetSmartDate("UserDefined12", _userDefined12.EmptyIsMin);
            _userDefined13 = dr.GetDecimal("UserDefined13");
            _userDefined14 = dr.GetDecimal("UserDefined14");
            _userDefined15 = dr.GetDecimal("UserDefined15");
            _inactive = dr.GetBoolean("Inactive");
            // The modified stamp is read without a guard, so that column must be present.
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // The created columns are read in a guarded block. If a read throws, that field and
            // any later one in the block keep their initial values: the current user and the
            // construction time.
            try
            {
                _createdBy = dr.GetString("CreatedBy");
                _createdDate = dr.GetSmartDate("CreatedDate", _createdDate.EmptyIsMin);
            }
            catch
            { }
            // Reads resume without guards, so these rental and depreciation columns must be
            // present in the result.
            _rentalStatus = (eRentalStatus)dr.GetInt32("RentalStatus");
            _fleetNumber = dr.GetString("FleetNumber");
            _rentalIncludeInFleet = dr.GetBoolean("RentalIncludeInFleet");
            _rentalTaxStatus = dr.GetInt32("RentalTaxStatus");
            _rentalRateTemplateID = dr.GetInt32("RentalRateTemplateID");
            _rentalExcludeRateUpdate = dr.GetBoolean("RentalExcludeRateUpdate");
            _rentalAcctTemplateID = dr.GetInt32("RentalAcctTemplateID");
            _rentalDeprCost = dr.GetDecimal("RentalDeprCost");
            _rentalDeprSalvageValue = dr.GetDecimal("RentalDeprSalvageValue");
            _rentalDeprUnit = dr.GetString("RentalDeprUnit");
            _rentalDeprEstRentalLife = dr.GetDecimal("RentalDeprEstRentalLife");
            _rentalDeprPerUnit = dr.GetDecimal("RentalDeprPerUnit");
            _rentalDeprExpDebit = dr.GetInt32("RentalDeprExpDebit");
            _rentalDeprExpDebitDesc = dr.GetString("RentalDeprExpDebitDesc");
            _rentalDeprAccumCredit = dr.GetInt32("RentalDeprAccumCredit");
            _rentalDeprAccumCreditDesc = dr.GetString("RentalDeprAccumCreditDesc");
            _rentalDeprAccum = dr.GetDecimal("RentalDeprAccum");
            // Make and Model are only read here; no save path sends them.
            _make = dr.GetString("Make");
            _model = dr.GetString("Model");
            // If the wash-out column cannot be read, the ID stays 0.
            try
            {
                _washOutId = dr.GetInt32("WashOut_ID");
            }
            catch { }

            // Each lease date has its own guard, so one failing does not stop the other from
            // loading.
            try { _leaseRentalAddDate = dr.GetSmartDate("LeaseRentalAddDate"); }
            catch { }
            try { _leaseRentalRemoveDate = dr.GetSmartDate("LeaseRentalRemoveDate"); }
            catch { }
            // Both costs share one guard, so if the manufacturer cost fails the PDI cost is not
            // read either.
            try
            {
                _manufacturerCost = dr.GetDecimal("ManufacturerCost");
                _estimatedPDICost = dr.GetDecimal("EstimatedPDICost");
            }
            catch { }
			// Each remaining column has its own guard and keeps its default of 0 or empty when its
			// read fails.
			try { _liabilityAmount = dr.GetDecimal("LiabilityAmount"); }
			catch {}
			try { _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID"); }
			catch { }
			try { _multiStateTaxProfileIDRental = dr.GetInt32("MultiStateTaxProfileIDRental"); }
			catch { }
			try { _salesTaxCode = dr.GetString("SalesTaxCode"); }
			catch { }
			try { _rentalSalesTaxCode = dr.GetString("RentalSalesTaxCode"); }
			catch { }
		}

        private void FetchChildren(SafeDataReader dr)
        {
            // load child objects
            dr.NextResult();
            // Each NextResult must match the procedure's result-set order: components, owning
            // customers, billing customers, notebook, rental notes, costs, rates, misc charges,
            // revenue credits, PM associations. Reordering either side loads data into the wrong
            // collection.
            _components = WholegoodComponents.GetWholegoodComponents(dr);
            dr.NextResult();
            _owningcustomers = WholegoodCustomers.GetWholegoodCustomers(dr);
            dr.NextResult();
            // The billing list uses the same loader as the owning list, so position alone decides
            // which collection gets which customers.
            _billingcustomers = WholegoodCustomers.GetWholegoodCustomers(dr);
            dr.NextResult();
            _wGNotebook = GenericNotebook.GetGenericNotebook(dr);
            dr.NextResult();
            _rentalNotes = WholegoodRentalNotes.GetWholegoodRentalNotes(dr);
            dr.NextResult();
            _rentalCosts = WholegoodRentalCosts.GetWholegoodRentalCosts(dr);
            dr.NextResult();
            _rentalRates = WholegoodRentalRates.GetWholegoodRentalRates(dr);
            dr.NextResult();
            _rentalMiscCharges = WholegoodRentalMiscCharges.GetWholegoodRentalMiscCharges(dr);
            dr.NextResult();
            _rentalRevenueCredits = WholegoodRentalRevenueCredits.GetWholegoodRentalRevenueCredits(dr);
			dr.NextResult();
			_pmAssociations = WholegoodPMAssociations.GetWholegoodPMAssociations(dr);
			// Details is built last, after every field and child is loaded.
			_details = WholegoodDetails.GetWholegoodDetails(this);
        }
        #endregion // Data Access

        #region DataPortal_Insert
        /// <summary>
        /// Called by Csla.Windows.BusinessBase.ApplyEdit to create a new database record for this object.
        /// </summary>
        #region AddWholegood
        protected override void DataPortal_Insert() {
            // Inserts the header and then the children in one transaction, so a failing child also
            // undoes the header insert.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteInsert(tr);
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            // The creation stamp is taken at insert time, replacing any value set earlier.
            _createdDate = new SmartDate(DateTime.Now);
            _createdBy = ApplicationContext.User.Identity.Name;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddWholegood";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();

                // The new key is stored before UpdateChildren runs, so each child saved with this
                // object as parent can use it.
                _id = (int)cm.Parameters["@NewWholegood_ID"].Value;
            }
        }

        /// <summary>
        /// Builds the parameters for the AddWholegood procedure, and each name must match a
        /// parameter of that procedure. Some empty strings and zero IDs are sent as DBNull, while
        /// other fields go as stored.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@MinSellingPrice", _minSellingPrice);
            cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
            cm.Parameters.AddWithValue("@Description", _description);
            // A blank serial number becomes DBNull rather than an empty string.
            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
            if (_currentownerCustomerId != 0)
                cm.Parameters.AddWithValue("@CurrentOwnerCustomer_ID", _currentownerCustomerId);
            else
                cm.Parameters.AddWithValue("@CurrentOwnerCustomer_ID", DBNull.Value);
            if (_currentownerLocationId != 0)
                cm.Parameters.AddWithValue("@CurrentOwnerLocation_ID", _currentownerLocationId);
            else
                cm.Parameters.AddWithValue("@CurrentOwnerLocation_ID", DBNull.Value);
            if (_physicallocation != string.Empty)
                cm.Parameters.AddWithValue("@PhysicalLocation", _physicallocation);
			else
				cm.Parameters.AddWithValue("@PhysicalLocation", DBNull.Value);

			if (_type != string.Empty)
                cm.Parameters.AddWithValue("@WholegoodType", _type);
            else
                cm.Parameters.AddWithValue("@WholegoodType", DBNull.Value);

            // The sales status is cast to int explicitly, while the rental status below is passed
            // as the enum.
            cm.Parameters.AddWithValue("@SalesStatus", (int)_salesStatus);
            if (_pOSDocumentNumber != 0)
                cm.Parameters.AddWithValue("@POSDocumentNumber", _pOSDocumentNumber);
            else
                cm.Parameters.AddWithValue("@POSDocumentNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@AccountCodeID", _accountCodeID);
            cm.Parameters.AddWithValue("@InventoryAccountID", _inventoryAccountID);
            cm.Parameters.AddWithValue("@LiabilityAccountID", _liabilityAccountID);
            cm.Parameters.AddWithValue("@RevenueAccountID", _revenueAccountID);
            cm.Parameters.AddWithValue("@OnOrder", _onOrder);
            cm.Parameters.AddWithValue("@NewUsed", _newUsed);
            cm.Parameters.AddWithValue("@CategoryID", _categoryID);
            cm.Parameters.AddWithValue("@GroupID", _groupID);
            cm.Parameters.AddWithValue("@ClassID", _classID);
            cm.Parameters.AddWithValue("@MakeID", _makeID);
            cm.Parameters.AddWithValue("@ModelID", _modelID);
            cm.Parameters.AddWithValue("@Body", _body);
            cm.Parameters.AddWithValue("@Year", _year);
            cm.Parameters.AddWithValue("@Color", _color);
            cm.Parameters.AddWithValue("@LicensePlateState", _licensePlateState);
            cm.Parameters.AddWithValue("@LicensePlateNumber", _licensePlateNumber);
            // DBValue sends DBNull for an empty SmartDate, so unset dates are stored as nulls.
            cm.Parameters.AddWithValue("@LicensePlateExp", _licensePlateExp.DBValue);
            cm.Parameters.AddWithValue("@Doors", _doors);
            cm.Parameters.AddWithValue("@Trim", _trim);
            cm.Parameters.AddWithValue("@Passengers", _passengers);
            cm.Parameters.AddWithValue("@Miles", _miles);
            cm.Parameters.AddWithValue("@Hours", _hours);
            cm.Parameters.AddWithValue("@ConditionID", _conditionID);
            cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
            cm.Parameters.AddWithValue("@OrderNumber", _orderNumber);
            cm.Parameters.AddWithValue("@ArrivalDate", _arrivalDate.DBValue);
            cm.Parameters.AddWithValue("@InServiceDate", _inServiceDate.DBValue);
            cm.Parameters.AddWithValue("@SoldDate", _soldDate.DBValue);
            cm.Parameters.AddWithValue("@TaxableStatusID", _taxableStatusID);
            cm.Parameters.AddWithValue("@MSRP", _msrp);
            cm.Parameters.AddWithValue("@AskingPrice", _askingPrice);
            cm.Parameters.AddWithValue("@UserStatusID", _userStatusID);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@TradeInID", _tradeInID);
            cm.Parameters.AddWithValue("@Engine", _engine);
            cm.Parameters.AddWithValue("@Cylinders", _cylinders);
            cm.Parameters.AddWithValue("@Horsepower", _horsepower);
            cm.Parameters.AddWithValue("@Displacement", _displacement);
            cm.Parameters.AddWithValue("@FuelDelivery", _fuelDelivery);
            cm.Parameters.AddWithValue("@CompressionRatio", _compressionRatio);
            cm.Parameters.AddWithValue("@Torque", _torque);
            cm.Parameters.AddWithValue("@FuelType", _fuelType);
            cm.Parameters.AddWithValue("@Transmission", _transmission);
            cm.Parameters.AddWithValue("@GearRatio", _gearRatio);
            cm.Parameters.AddWithValue("@DriveType", _driveType);
            cm.Parameters.AddWithValue("@RearPTORPM", _rearPTORPM);
            cm.Parameters.AddWithValue("@RearPTOHP", _rearPTOHP);
            cm.Parameters.AddWithValue("@MidPTORPM", _midPTORPM);
            cm.Parameters.AddWithValue("@MidPTOHP", _midPTOHP);
            cm.Parameters.AddWithValue("@NumOfRemotes", _numOfRemotes);
            cm.Parameters.AddWithValue("@Length", _length);
            cm.Parameters.AddWithValue("@Width", _width);
            cm.Parameters.AddWithValue("@Height", _height);
            cm.Parameters.AddWithValue("@DryWeight", _dryWeight);
            cm.Parameters.AddWithValue("@WetWeight", _wetWeight);
            cm.Parameters.AddWithValue("@WheelBase", _wheelBase);
            cm.Parameters.AddWithValue("@ROPS", _rops);
            cm.Parameters.AddWithValue("@HitchCategory", _hitchCategory);
            cm.Parameters.AddWithValue("@HitchLiftCapacity", _hitchLiftCapacity);
            cm.Parameters.AddWithValue("@HitchLiftCapat24", _hitchLiftCapat24);
            cm.Parameters.AddWithValue("@FrontTires", _frontTires);
            cm.Parameters.AddWithValue("@RearTires", _rearTires);
            cm.Parameters.AddWithValue("@Brakes", _brakes);
            cm.Parameters.AddWithValue("@UserDefined1", _userDefined1);
            cm.Parameters.AddWithValue("@UserDefined2", _userDefined2);
            cm.Parameters.AddWithValue("@UserDefined3", _userDefined3);
            cm.Parameters.AddWithValue("@UserDefined4", _userDefined4);
            cm.Parameters.AddWithValue("@UserDefined5", _userDefined5);
            cm.Parameters.AddWithValue("@UserDefined6", _userDefined6);
            cm.Parameters.AddWithValue("@UserDefined7", _userDefined7);
            cm.Parameters.AddWithValue("@UserDefined8", _userDefined8);
            cm.Parameters.AddWithValue("@UserDefined9", _userDefined9);
            cm.Parameters.AddWithValue("@UserDefined10", _userDefined10);
            cm.Parameters.AddWithValue("@UserDefined11", _userDefined11.DBValue);
            cm.Parameters.AddWithValue("@UserDefined12", _userDefined12.DBValue);
            cm.Parameters.AddWithValue("@UserDefined13", _userDefined13);
            cm.Parameters.AddWithValue("@UserDefined14", _userDefined14);
            cm.Parameters.AddWithValue("@UserDefined15", _userDefined15);
            // The enum is passed as is, and AddWithValue maps it to its underlying int.
            cm.Parameters.AddWithValue("@RentalStatus", _rentalStatus);
            if (_fleetNumber != string.Empty)
                cm.Parameters.AddWithValue("@FleetNumber", _fleetNumber);
            else
                cm.Parameters.AddWithValue("@FleetNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
            cm.Parameters.AddWithValue("@CreatedDate", _createdDate.DBValue);
            // Seeded with the current 0 ID so the parameter is int-typed, then marked Output for
            // the new key.
            cm.Parameters.AddWithValue("@NewWholegood_ID", _id);
            cm.Parameters["@NewWholegood_ID"].Direction = ParameterDirection.Output;

            // False is sent as DBNull, so a non-fleet unit stores null rather than false.
            if (_rentalIncludeInFleet)
                cm.Parameters.AddWithValue("@RentalIncludeInFleet", _rentalIncludeInFleet);
            else
                cm.Parameters.AddWithValue("@RentalIncludeInFleet", DBNull.Value);
            // A tax status of 0 is sent as DBNull; the default of 1 is sent as 1.
            if (_rentalTaxStatus != 0)
                cm.Parameters.AddWithValue("@RentalTaxStatus", _rentalTaxStatus);
            else
                cm.Parameters.AddWithValue("@RentalTaxStatus", DBNull.Value);
            if (_rentalRateTemplateID != 0)
                cm.Parameters.AddWithValue("@RentalRateTemplateID", _rentalRateTemplateID);
            else
                cm.Parameters.AddWithValue("@RentalRateTemplateID", DBNull.Value);
            // Sent as a bool in both states, unlike the fleet flag above.
            cm.Parameters.AddWithValue("@RentalExcludeRateUpdate", _rentalExcludeRateUpdate);
            if (_rentalAcctTemplateID != 0)
                cm.Parameters.AddWithValue("@RentalAcctTemplateID", _rentalAcctTemplateID);
            else
                cm.Parameters.AddWithValue("@RentalAcctTemplateID", DBNull.Value);
            // The depreciation inputs send 0 or empty as DBNull.
            if (_rentalDeprSalvageValue != decimal.Zero)
                cm.Parameters.AddWithValue("@RentalDeprSalvageValue", _rentalDeprSalvageValue);
            else
                cm.Parameters.AddWithValue("@RentalDeprSalvageValue", DBNull.Value);
            if (_rentalDeprUnit != string.Empty)
                cm.Parameters.AddWithValue("@RentalDeprUnit", _rentalDeprUnit);
            else
                cm.Parameters.AddWithValue("@RentalDeprUnit", DBNull.Value);
            if (_rentalDeprEstRentalLife != decimal.Zero)
                cm.Parameters.AddWithValue("@RentalDeprEstRentalLife", _rentalDeprEstRentalLife);
            else
                cm.Parameters.AddWithValue("@RentalDeprEstRentalLife", DBNull.Value);
            if (_rentalDeprPerUnit != decimal.Zero)
                cm.Parameters.AddWithValue("@RentalDeprPerUnit", _rentalDeprPerUnit);
            else
                cm.Parameters.AddWithValue("@RentalDeprPerUnit", DBNull.Value);
            if (_rentalDeprExpDebit != 0)
                cm.Parameters.AddWithValue("@RentalDeprExpDebit", _rentalDeprExpDebit);
            else
                cm.Parameters.AddWithValue("@RentalDeprExpDebit", DBNull.Value);
            if (_rentalDeprAccumCredit != 0)
                cm.Parameters.AddWithValue("@RentalDeprAccumCredit", _rentalDeprAccumCredit);
            else
                cm.Parameters.AddWithValue("@RentalDeprAccumCredit", DBNull.Value);

            // The wash-out ID and the cost fields always go as stored, 0 included.
            cm.Parameters.AddWithValue("@WashOut_ID", _washOutId);
            cm.Parameters.AddWithValue("@LeaseRentalAddDate", _leaseRentalAddDate.DBValue);
            cm.Parameters.AddWithValue("@LeaseRentalRemoveDate", _leaseRentalRemoveDate.DBValue);
            cm.Parameters.AddWithValue("@ManufacturerCost", _manufacturerCost);
            cm.Parameters.AddWithValue("@EstimatedPDICost", _estimatedPDICost);


            // Tax profile IDs of 0 are sent as DBNull.
            if (_multiStateTaxProfileID != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", DBNull.Value);

            if (_multiStateTaxProfileIDRental != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileIDRental", _multiStateTaxProfileIDRental);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileIDRental", DBNull.Value);

            // The tax codes go as stored, empty strings included.
            cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);
            cm.Parameters.AddWithValue("@RentalSalesTaxCode", _rentalSalesTaxCode);
        }
        #endregion // AddWholegood
        #endregion // DataPortal_Insert

        #region DataPortal_Update
        /// <summary>
        /// Called by Csla.Windows.BusinessBase.ApplyEdit to update a database record for this object.
        /// </summary>
        #region UpdateWholegood
        protected override void DataPortal_Update()
        {
            // Updates the header if it changed, then the children, in one transaction that rolls
            // back entirely on any failure.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // The header update runs only when the header's own fields changed. A
                    // child-only edit skips UpdateWholegood, so the modified stamps stay as they
                    // were.
                    if (base.IsDirty) ExecuteUpdate(tr);
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            // The modified stamp is refreshed with the current user and time before each header
            // update.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateWholegood";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@MinSellingPrice", _minSellingPrice);
            // The key selects the row to update; the remaining parameters mirror the insert list.
            cm.Parameters.AddWithValue("@Wholegood_ID", _id);
            cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
            cm.Parameters.AddWithValue("@Description", _description);
            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
            if (_currentownerCustomerId != 0)
                cm.Parameters.AddWithValue("@CurrentOwnerCustomer_ID", _currentownerCustomerId);
            else
                cm.Parameters.AddWithValue("@CurrentOwnerCustomer_ID", DBNull.Value);
            if (_currentownerLocationId != 0)
                cm.Parameters.AddWithValue("@CurrentOwnerLocation_ID", _currentownerLocationId);
            else
                cm.Parameters.AddWithValue("@CurrentOwnerLocation_ID", DBNull.Value);
            if (_physicallocation != string.Empty)
                cm.Parameters.AddWithValue("@PhysicalLocation", _physicallocation);
			else
				cm.Parameters.AddWithValue("@PhysicalLocation", DBNull.Value);

			if (_type != string.Empty)
                cm.Parameters.AddWithValue("@WholegoodType", _type);
            else
                cm.Parameters.AddWithValue("@WholegoodType", DBNull.Value);

            cm.Parameters.AddWithValue("@SalesStatus", (int)_salesStatus);
            if (_pOSDocumentNumber != 0)
                cm.Parameters.AddWithValue("@POSDocumentNumber", _pOSDocumentNumber);
            else
				cm.Parameters.AddWithValue("@POSDocumentNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@AccountCodeID", _accountCodeID);
			cm.Parameters.AddWithValue("@InventoryAccountID", _inventoryAccountID);
			cm.Parameters.AddWithValue("@LiabilityAccountID", _liabilityAccountID);
            cm.Parameters.AddWithValue("@RevenueAccountID", _revenueAccountID);
            cm.Parameters.AddWithValue("@OnOrder", _onOrder);
            cm.Parameters.AddWithValue("@NewUsed", _newUsed);
            cm.Parameters.AddWithValue("@CategoryID", _categoryID);
            cm.Parameters.AddWithValue("@GroupID", _groupID);
            cm.Parameters.AddWithValue("@ClassID", _classID);
            cm.Parameters.AddWithValue("@MakeID", _makeID);
            cm.Parameters.AddWithValue("@ModelID", _modelID);
            cm.Parameters.AddWithValue("@Body", _body);
            cm.Parameters.AddWithValue("@Year", _year);
            cm.Parameters.AddWithValue("@Color", _color);
            cm.Parameters.AddWithValue("@LicensePlateState", _licensePlateState);
            cm.Parameters.AddWithValue("@LicensePlateNumber", _licensePlateNumber);
            cm.Parameters.AddWithValue("@LicensePlateExp", _licensePlateExp.DBValue);
            cm.Parameters.AddWithValue("@Doors", _doors);
            cm.Parameters.AddWithValue("@Trim", _trim);
            cm.Parameters.AddWithValue("@Passengers", _passengers);
            cm.Parameters.AddWithValue("@Miles", _miles);
            cm.Parameters.AddWithValue("@Hours", _hours);
            cm.Parameters.AddWithValue("@ConditionID", _conditionID);
            cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
            cm.Parameters.AddWithValue("@OrderNumber", _orderNumber);
            cm.Parameters.AddWithValue("@ArrivalDate", _arrivalDate.DBValue);
            cm.Parameters.AddWithValue("@InServiceDate", _inServiceDate.DBValue);
            cm.Parameters.AddWithValue("@SoldDate", _soldDate.DBValue);
            cm.Parameters.AddWithValue("@TaxableStatusID", _taxableStatusID);
            cm.Parameters.AddWithValue("@MSRP", _msrp);
            cm.Parameters.AddWithValue("@AskingPrice", _askingPrice);
            cm.Parameters.AddWithValue("@UserStatusID", _userStatusID);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@TradeInID", _tradeInID);
            cm.Parameters.AddWithValue("@Engine", _engine);
            cm.Parameters.AddWithValue("@Cylinders", _cylinders);
            cm.Parameters.AddWithValue("@Horsepower", _horsepower);
            cm.Parameters.AddWithValue("@Displacement", _displacement);
            cm.Parameters.AddWithValue("@FuelDelivery", _fuelDelivery);
            cm.Parameters.AddWithValue("@CompressionRatio", _compressionRatio);
            cm.Parameters.AddWithValue("@Torque", _torque);
            cm.Parameters.AddWithValue("@FuelType", _fuelType);
            cm.Parameters.AddWithValue("@Transmission", _transmission);
            cm.Parameters.AddWithValue("@GearRatio", _gearRatio);
            cm.Parameters.AddWithValue("@DriveType", _driveType);
            cm.Parameters.AddWithValue("@RearPTORPM", _rearPTORPM);
            cm.Parameters.AddWithValue("@RearPTOHP", _rearPTOHP);
            cm.Parameters.AddWithValue("@MidPTORPM", _midPTORPM);
            cm.Parameters.AddWithValue("@MidPTOHP", _midPTOHP);
            cm.Parameters.AddWithValue("@NumOfRemotes", _numOfRemotes);
            cm.Parameters.AddWithValue("@Length", _length);
            cm.Parameters.AddWithValue("@Width", _width);
            cm.Parameters.AddWithValue("@Height", _height);
            cm.Parameters.AddWithValue("@DryWeight", _dryWeight);
            cm.Parameters.AddWithValue("@WetWeight", _wetWeight);
            cm.Parameters.AddWithValue("@WheelBase", _wheelBase);
            cm.Parameters.AddWithValue("@ROPS", _rops);
            cm.Parameters.AddWithValue("@HitchCategory", _hitchCategory);
            cm.Parameters.AddWithValue("@HitchLiftCapacity", _hitchLiftCapacity);
            cm.Parameters.AddWithValue("@HitchLiftCapat24", _hitchLiftCapat24);
            cm.Parameters.AddWithValue("@FrontTires", _frontTires);
            cm.Parameters.AddWithValue("@RearTires", _rearTires);
            cm.Parameters.AddWithValue("@Brakes", _brakes);
            cm.Parameters.AddWithValue("@UserDefined1", _userDefined1);
            cm.Parameters.AddWithValue("@UserDefined2", _userDefined2);
            cm.Parameters.AddWithValue("@UserDefined3", _userDefined3);
            cm.Parameters.AddWithValue("@UserDefined4", _userDefined4);
            cm.Parameters.AddWithValue("@UserDefined5", _userDefined5);
            cm.Parameters.AddWithValue("@UserDefined6", _userDefined6);
            cm.Parameters.AddWithValue("@UserDefined7", _userDefined7);
            cm.Parameters.AddWithValue("@UserDefined8", _userDefined8);
            cm.Parameters.AddWithValue("@UserDefined9", _userDefined9);
            cm.Parameters.AddWithValue("@UserDefined10", _userDefined10);
            cm.Parameters.AddWithValue("@UserDefined11", _userDefined11.DBValue);
            cm.Parameters.AddWithValue("@UserDefined12", _userDefined12.DBValue);
            cm.Parameters.AddWithValue("@UserDefined13", _userDefined13);
            cm.Parameters.AddWithValue("@UserDefined14", _userDefined14);
            cm.Parameters.AddWithValue("@UserDefined15", _userDefined15);
            cm.Parameters.AddWithValue("@RentalStatus", _rentalStatus);
            if (_fleetNumber != string.Empty)
                cm.Parameters.AddWithValue("@FleetNumber", _fleetNumber);
            else
                cm.Parameters.AddWithValue("@FleetNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // No created-by or created-date parameters are sent on update, so the values stored at
            // insert are kept.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The fleet flag follows the same false-to-DBNull rule as on insert.
            if (_rentalIncludeInFleet)
                cm.Parameters.AddWithValue("@RentalIncludeInFleet", _rentalIncludeInFleet);
            else
                cm.Parameters.AddWithValue("@RentalIncludeInFleet", DBNull.Value);
            if (_rentalTaxStatus != 0)
                cm.Parameters.AddWithValue("@RentalTaxStatus", _rentalTaxStatus);
            else
                cm.Parameters.AddWithValue("@RentalTaxStatus", DBNull.Value);
            if (_rentalRateTemplateID != 0)
                cm.Parameters.AddWithValue("@RentalRateTemplateID", _rentalRateTemplateID);
            else
                cm.Parameters.AddWithValue("@RentalRateTemplateID", DBNull.Value);
            cm.Parameters.AddWithValue("@RentalExcludeRateUpdate", _rentalExcludeRateUpdate);
            if (_rentalAcctTemplateID != 0)
                cm.Parameters.AddWithValue("@RentalAcctTemplateID", _rentalAcctTemplateID);
            else
                cm.Parameters.AddWithValue("@RentalAcctTemplateID", DBNull.Value);
            if (_rentalDeprSalvageValue != decimal.Zero)
                cm.Parameters.AddWithValue("@RentalDeprSalvageValue", _rentalDeprSalvageValue);
            else
                cm.Parameters.AddWithValue("@RentalDeprSalvageValue", DBNull.Value);
            if (_rentalDeprUnit != string.Empty)
                cm.Parameters.AddWithValue("@RentalDeprUnit", _rentalDeprUnit);
            else
                cm.Parameters.AddWithValue("@RentalDeprUnit", DBNull.Value);
            if (_rentalDeprEstRentalLife != decimal.Zero)
                cm.Parameters.AddWithValue("@RentalDeprEstRentalLife", _rentalDeprEstRentalLife);
            else
                cm.Parameters.AddWithValue("@RentalDeprEstRentalLife", DBNull.Value);
            if (_rentalDeprPerUnit != decimal.Zero)
                cm.Parameters.AddWithValue("@RentalDeprPerUnit", _rentalDeprPerUnit);
            else
                cm.Parameters.AddWithValue("@RentalDeprPerUnit", DBNull.Value);
            if (_rentalDeprExpDebit != 0)
                cm.Parameters.AddWithValue("@RentalDeprExpDebit", _rentalDeprExpDebit);
            else
                cm.Parameters.AddWithValue("@RentalDeprExpDebit", DBNull.Value);
            if (_rentalDeprAccumCredit != 0)
                cm.Parameters.AddWithValue("@RentalDeprAccumCredit", _rentalDeprAccumCredit);
            else
                cm.Parameters.AddWithValue("@RentalDeprAccumCredit", DBNull.Value);

            // The wash-out ID, lease dates and costs are sent as on insert.
            cm.Parameters.AddWithValue("@WashOut_ID", _washOutId);
            cm.Parameters.AddWithValue("@LeaseRentalAddDate", _leaseRentalAddDate.DBValue);
            cm.Parameters.AddWithValue("@LeaseRentalRemoveDate", _leaseRentalRemoveDate.DBValue);
            cm.Parameters.AddWithValue("@ManufacturerCost", _manufacturerCost);
            cm.Parameters.AddWithValue("@EstimatedPDICost", _estimatedPDICost);


            if (_multiStateTaxProfileID != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", DBNull.Value);

            if (_multiStateTaxProfileIDRental != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileIDRental", _multiStateTaxProfileIDRental);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileIDRental", DBNull.Value);

            // The tax codes go as stored, matching the insert.
            cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);
            cm.Parameters.AddWithValue("@RentalSalesTaxCode", _rentalSalesTaxCode);
        }
        #endregion // UpdateWholegood

		#region UpdateChildren
		/// <summary>
		/// Updates the child objects.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
			// Each collection saves with the open transaction and this object as parent, so
			// children can read the key that ExecuteInsert assigned.
			_components.Update(tr, this);
			_pmAssociations.Update(tr, this);
			_owningcustomers.Update(tr, this);
			_billingcustomers.Update(tr, this);
			// Every note is tagged with the Wholegood parent type before the notebook saves it, so
			// notes are stored against this kind of record.
			foreach (GenericNote gn in _wGNotebook)
			{
				gn.ParentType = (int) GenericNote.eParent.Wholegood;
			}
			_wGNotebook.Update(tr, this);
			_rentalCosts.Update(tr, this);
			_rentalMiscCharges.Update(tr, this);
			_rentalNotes.Update(tr, this);
			_rentalRates.Update(tr, this);
			_rentalRevenueCredits.Update(tr, this);

			// Details saves last, through its own Update, which takes no transaction argument.
			_details.Update();
		}
		#endregion // UpdateChildren

        #endregion // DataPortal_Update

        #region DataPortal_DeleteSelf
        /// <summary>
        /// Called by Csla.Windows.BusinessBase.ApplyEdit to delete a database record for this object.
        /// </summary>
        protected override void DataPortal_DeleteSelf() {
            // Save on an object marked deleted routes here, and it reuses the delete path that
            // DeleteWholegood uses, with the current key.
            DataPortal_Delete(new Criteria(_id));
        }
        #endregion // DataPortal_DeleteSelf

        #region DataPortal_Delete
        // called to delete data from the database
        private void DataPortal_Delete(Criteria criteria)
        {
            // The delete runs in its own transaction and is rolled back on any error.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteDelete(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteWholegood";
                // Only the key is sent to the procedure.
                cm.Parameters.AddWithValue("@Wholegood_ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion // DataPortal_Delete
        #endregion // Precedure Methods

        #region Copy Wholegood For Sales
        /// <summary>
        /// Makes an unsaved copy for a new sales record. It clones the source, calls MakeNew,
        /// restores Type, AskingPrice and OnOrder from the source and picks the sales status from
        /// the type. Order and arrival dates go back into the detail rows, which MakeNew cleared.
        /// Fields MakeNew leaves alone, such as Description and MSRP, keep the cloned values.
        /// </summary>
        public static Wholegood CopyWholegood(Wholegood source)
        {
            // CSLA's Clone makes a deep copy by serialization, so the children of the copy are
            // separate objects from the source's.
            Wholegood output = source.Clone();

            output.MakeNew();

            // The field is set directly because Id has no setter.
            output._id = 0;
            // Restoring Type after MakeNew cleared it satisfies the required rule again.
            output.Type = source.Type;
            output.AskingPrice = source.AskingPrice;
            output.OnOrder = source.OnOrder;
            // The comparison is exact and case-sensitive: "Sales" gives eAFS, "Quote" gives eQuote
            // and any other text, such as "sales", gives eNA.
            if (source.Type == "Sales")
                output.SalesStatus = eSalesStatus.eAFS;
            else if (source.Type == "Quote")
            	output.SalesStatus = eSalesStatus.eQuote;
            else
            	output.SalesStatus = eSalesStatus.eNA;
            // Only the detail rows get the source dates; the header order and arrival dates stay
            // at the MinValue that MakeNew set.
            output.Details.GetDetailObject(WholegoodDetail.eDetailRow.OrderDate).DetailValue = source.Details.GetDetailObject(WholegoodDetail.eDetailRow.OrderDate).DetailValue;
            output.Details.GetDetailObject(WholegoodDetail.eDetailRow.ArrivalDate).DetailValue = source.Details.GetDetailObject(WholegoodDetail.eDetailRow.ArrivalDate).DetailValue;
            return output;
        }
        #endregion // Copy Wholegood For Sales

        /// <summary>
        /// Serializable so the data portal can carry the key to the fetch and delete handlers.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public Criteria(int id) {
                this.Id = id;
            }
        }
    }
}
