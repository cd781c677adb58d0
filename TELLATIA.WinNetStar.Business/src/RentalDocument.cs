/*
 * Represents one rental document as a CSLA child business object. It holds header values such as
 * customer, operator, shipping, insurance, rental period and stored totals, and it owns a list of
 * detail lines and a list of contract notes. A document is created empty through NewRentalDocument
 * or loaded through GetRentalDocument, whose Fetch reads the header row and then further result
 * sets for details, their rates, usage, operators and notes, and the contract notes.
 * AddLineItemWholegood and AddLineItemMisc fill new detail lines from equipment or charge data and
 * from document-level values such as rental period, quantity and status, and several header
 * setters copy their new value onto every existing detail. Insert, Update and DeleteSelf run
 * stored procedures inside a transaction passed in by the caller; saves write the header row
 * before the children and keep the row's check stamp for the next update.
 */
using System;
using System.Text;
using System.Data.Sql;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;

using Csla.Core;
using System.ComponentModel;
using RestSharp;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Rental Document Business Object Class
    /// </summary>
    /// <remarks>
    /// Notes:      This class contains rental document information.
    /// </remarks>
    [Serializable()]
    public class RentalDocument : BusinessBase<RentalDocument>
    {
        //*********************************************
        //
        // Private Class Fields
        //
        //*********************************************
        #region Private Fields
        private decimal _bodsTaxableAmount = 0;
        /// <summary>
        /// This stored non-taxable amount and the taxable amount above are the bases of the BODS
        /// subtotal properties, while BODS tax is summed from the details instead. Each amount is
        /// sent as NULL when zero, and SafeDataReader reads a NULL decimal back as zero, so a zero
        /// amount comes back unchanged after a save and fetch.
        /// </summary>
        private decimal _bodsNonTaxableAmount = 0;
        /// <summary>
        /// Credit limit and days past due are filled only by SetCustomerInformation or their plain
        /// setters. FetchObject never reads them and neither parameter builder sends them, so they
        /// last only as long as this instance.
        /// </summary>
        private decimal _creditLimit = 0;
        private int _daysPastDue = 0;
        private int _rentaldocumentId = 0;
        /// <summary>
        /// AddInsertParameters overwrites this field with the parent's DocumentID before sending
        /// it, so on insert any value set through DocumentId is replaced. Updates send the field as
        /// it stands.
        /// </summary>
        private int _documentId = 0;
        private int _locationId = 0;
        private RentalMaster.eDocumentType _documentType = RentalMaster.eDocumentType.eInvoice;
        private int _taxgroupId = 0;
        private int _customerId = 0;
        private int _customertypeId = 0;
        private int _salesmanId = 0;
        /// <summary>
        /// Read inside its own try block in FetchObject, so a result set that lacks this column or
        /// can't convert it leaves 0 here instead of stopping the fetch.
        /// </summary>
        private int _customerPOId = 0;
        private int _operatorId = 0;
        private int _rentalperiodId = 0;
        private decimal _taxableEquipmentRental = 0;
        private decimal _taxableOther = 0;
        private decimal _taxableTotal = 0;
        private decimal _nonTaxableEquipmentRental = 0;
        private decimal _nonTaxableOther = 0;
        private decimal _nonTaxableTotal = 0;
        private decimal _taxEquipmentRental = 0;
        private decimal _taxOther = 0;
        private decimal _taxTotal = 0;
        private decimal _totalEquipmentRental = 0;
        private decimal _totalOther = 0;
        private decimal _totalTotal = 0;
        private int _paymenttermsId = 0;
        private int _pricelevelId = 0;
        private decimal _availableCredit = 0;
        private decimal _balance = 0;
        private decimal _taxRate = 0;
        private int _taxstatusId = 0;
        /// <summary>
        /// Built with emptyIsMin true, so an empty value reads as DateTime.MinValue. Only
        /// FetchObject sets it, and LastInvoiceDate only exposes it.
        /// </summary>
        private SmartDate _lastInvoiceDate = new SmartDate(true);
        private bool _isSettled = false;
        private byte[] _checkStamp;

        /// <summary>
        /// Starts at DateTime.MaxValue and has no link to the database here: FetchObject doesn't
        /// load it and neither parameter builder sends it.
        /// </summary>
        private DateTime _documentDate = DateTime.MaxValue;
        /// <summary>
        /// A fresh GUID for every instance, fetched ones included, since FetchObject doesn't
        /// overwrite it. It is not written by either save path.
        /// </summary>
        private Guid _gSurrogateKey = System.Guid.NewGuid();
        /// <summary>
        /// New documents start open. The status decides ReadOnly and the line status that the
        /// AddLineItem methods give each new detail.
        /// </summary>
        private RentalMaster.eStatus _contractStatus = RentalMaster.eStatus.eOpen;
        private string _subFor = string.Empty;
        /// <summary>
        /// A new document's contract date is today. ContractDate and ContractDateString both read
        /// and write this same SmartDate.
        /// </summary>
        private SmartDate _contractDate = new SmartDate(DateTime.Today);
        private string _customerPONumber = string.Empty;
        private string _customerDOTNumber = string.Empty;
        private string _userReference = string.Empty;
        /// <summary>
        /// Defaults to true. The save code sends true as true but false as NULL, and
        /// SafeDataReader.GetBoolean reads NULL as false, so either value comes back as it was
        /// saved.
        /// </summary>
        private bool _adjustForPreviousBillings = true;
        private string _memo = string.Empty;
        private string _customerName = string.Empty;
        private string _customerAddress1 = string.Empty;
        private string _customerAddress2 = string.Empty;
        private string _customerCity = string.Empty;
        private string _customerState = string.Empty;
        private string _customerZip = string.Empty;
        private string _customerContact = string.Empty;
        private string _shipAddress1 = string.Empty;
        private string _shipAddress2 = string.Empty;
        private string _shipCity = string.Empty;
        private string _shipState = string.Empty;
        private string _shipZip = string.Empty;
        private string _shipContact = string.Empty;
        private string _operatorName = string.Empty;
        private string _operatorAddress1 = string.Empty;
        private string _operatorAddress2 = string.Empty;
        private string _operatorCity = string.Empty;
        private string _operatorState = string.Empty;
        private string _operatorZip = string.Empty;
        private string _operatorDLNumber = string.Empty;
        private string _operatorDLState = string.Empty;
        /// <summary>
        /// Empty SmartDates built with emptyIsMin true: the DateTime properties return
        /// DateTime.MinValue until a date is set, the string properties return empty text, and
        /// DBValue sends DBNull while the date is empty.
        /// </summary>
        private SmartDate _operatorDLExpiration = new SmartDate(true);
        private string _operatorDLType = string.Empty;
        private SmartDate _operatorBirthDate = new SmartDate(true);
        private string _operatorOther = string.Empty;
        private string _operatorPhone = string.Empty;
        private string _rentalPeriodDesc = string.Empty;
        /// <summary>
        /// Number of rental periods. It starts at 1, becomes the quantity of each new
        /// rental-equipment line, and through its setter is copied onto every existing equipment
        /// line.
        /// </summary>
        private decimal _rentalPeriodQuantity = (decimal)1.00;
        /// <summary>
        /// Date out starts at the current date and time when the object is constructed, including
        /// just before FetchObject replaces it with the stored value.
        /// </summary>
        private SmartDate _rentalPeriodDateOut = new SmartDate(DateTime.Now, true);
        private SmartDate _rentalPeriodDateDue = new SmartDate(true);
        private SmartDate _rentalPeriodDateIn = new SmartDate(true);
        private string _locationOfUse = string.Empty;
        private string _insuranceCarrier = string.Empty;
        private string _insuranceContact = string.Empty;
        private SmartDate _insuranceExpirationDate = new SmartDate(true);

        /// <summary>
        /// The due date starts empty; SetCustomerInformation fills it from the caller's due date.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(true);
        /// <summary>
        /// Created-by and last-modified names come from the current CSLA principal when the object
        /// is constructed. Both are required by AddCommonRules, so an identity with an empty name
        /// leaves a new document invalid until they are set.
        /// </summary>
        private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _createdByDate = new SmartDate(DateTime.Today);
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// The due override date and time are kept as free text and never parsed as dates; each is
        /// limited to 50 characters and saved as NULL when empty.
        /// </summary>
        private string _dueOverrideDate=string.Empty;
        private string _dueOverrideTime=string.Empty;
        private string _commodity = string.Empty;
        private string _ins1Type = string.Empty;
        private string _ins1Carrier = string.Empty;
        private string _ins1Policy = string.Empty;
        private string _ins1ContactName = string.Empty;
        private string _ins1ContactPhone = string.Empty;
        /// <summary>
        /// FetchObject fills the Ins1 and Ins2 text and date fields, but neither parameter builder
        /// sends them, so values changed through their setters are not written back by this class.
        /// </summary>
        private SmartDate _ins1ExpDate = new SmartDate(true);
        private string _ins2Type = string.Empty;
        private string _ins2Carrier = string.Empty;
        private string _ins2Policy = string.Empty;
        private string _ins2ContactName = string.Empty;
        private string _ins2ContactPhone = string.Empty;
        private SmartDate _ins2ExpDate = new SmartDate(true);

        /// <summary>
        /// Policy limits and deductibles are loaded as strings and exposed only through read-only
        /// properties.
        /// </summary>
        private string _ins1PolicyLimit = string.Empty;
        private string _ins1PolicyDeductible = string.Empty;
        private string _ins2PolicyLimit = string.Empty;
        private string _ins2PolicyDeductible = string.Empty;
        /// <summary>
        /// Loaded beside SubWGID and ContractTypeID inside the same try block in FetchObject. Only
        /// the two IDs are saved; these names are display values.
        /// </summary>
        private string _subWGIDDescription = string.Empty;
        private string _contractTypeName = string.Empty;

        /// <summary>
        /// Loaded text shown beside AccountingOverride; only the integer override is saved.
        /// </summary>
        private string _accountingOverrideString = string.Empty;

        /// <summary>
        /// Saved as NULL when empty; FetchObject reads it back as an empty string.
        /// </summary>
        private string _MfgCreditAuthorization = string.Empty;

        //Lookup on _subWGID & _ContractTypeID
        private int _subWGID = 0;
        /// <summary>
        /// SubWGID and ContractTypeID are sent as NULL when 0 and read back as 0, so 0 means none
        /// is set.
        /// </summary>
        private int _contractTypeID = 0;
        private int _accountingOverride = 0;//1 = Debit, 2 = Credit
        private int _MfgCreditTypeID = 0; //=0 (None), 1=Fixed, 2=Variable
        //child objects aka detail
        private RentalDocumentDetails _details = RentalDocumentDetails.NewRentalDocumentDetails();
        /// <summary>
        /// Contract notes owned by this document. The empty list made here is replaced by the one
        /// built at the end of FetchChildren, is counted in IsDirty, and is saved after the details
        /// in UpdateChildren.
        /// </summary>
        private RentalContractNotes _contractNotes = RentalContractNotes.NewRentalContractNotes();

        /// <summary>
        /// The recurring flag, billing frequency and two insurance IDs are all saved. The flag is
        /// also copied onto each detail's Recurring value, while the others stay on the header.
        /// </summary>
        private Boolean _recurringBilling = false;
        private int _billingFreq = 0;
        private int _insurance1Id = 0;
        private int _insurance2Id = 0;

        #endregion

        //*********************************************
        //
        // Properties
        //
        //*********************************************
        #region BODS Totals

        public decimal BODSTaxableAmount
        {
            // CanReadProperty with true as its second argument throws a SecurityException when the
            // current user may not read the named property; most properties below guard their
            // getters the same way.
            get { CanReadProperty("BODSTaxableAmount", true); return this._bodsTaxableAmount; }
            set
            {
                // CanWriteProperty throws in the same way when writing is not allowed, before the
                // field is touched.
                CanWriteProperty("BODSTaxableAmount", true);
                // Assigning the same amount does nothing. Only a real change reaches
                // PropertyHasChanged, which marks the object dirty, reruns the rules for this
                // property and raises the change notification.
                if (!this._bodsTaxableAmount.Equals(value))
                {
                    this._bodsTaxableAmount = value;
                    PropertyHasChanged("BODSTaxableAmount");
                }
            }
        }


        /// <summary>
        /// Non-taxable BODS amount, with the same read check, write check and change guard as the
        /// taxable amount above.
        /// </summary>
        public decimal BODSNonTaxableAmount
        {
            get { CanReadProperty("BODSNonTaxableAmount", true); return this._bodsNonTaxableAmount; }
            set
            {
                CanWriteProperty("BODSNonTaxableAmount", true);
                if (!this._bodsNonTaxableAmount.Equals(value))
                {
                    this._bodsNonTaxableAmount = value;
                    PropertyHasChanged("BODSNonTaxableAmount");
                }
            }
        }
        /// <summary>
        /// The BODS subtotal properties read the fields directly with no permission check; the
        /// taxable subtotal is simply the stored taxable amount.
        /// </summary>
        public decimal BODSSubTotalTaxable
        {
            get
            {
                return _bodsTaxableAmount;

            }
        }
        public decimal BODSSubTotalNonTaxable
        {
            get
            {

                return _bodsNonTaxableAmount;
            }
        }
        /// <summary>
        /// Sum of both stored amounts; for example 100 taxable and 40 non-taxable give 140.
        /// </summary>
        public decimal BODSSubTotalTotal
        {
            get
            {

                return _bodsTaxableAmount + _bodsNonTaxableAmount;
            }
        }
        /// <summary>
        /// BODS tax is not stored on the header. It is rebuilt on every read by summing each
        /// detail's BODSRoundTax, so an empty detail list gives 0.
        /// </summary>
        public decimal BODSTaxTaxable
        {
            get
            {
                decimal tax = 0;

                // Going through Details applies its read check on each call.
                foreach (RentalDocumentDetail x in Details)
                {
                    tax += x.BODSRoundTax;
                }

                return tax;
            }
        }
        public decimal BODSTaxTotal
        {
            get
            {
                //Currently, taxes are applied to only taxable number,
                //not to any "charges" if any.
                return BODSTaxTaxable;
            }
        }
        /// <summary>
        /// Taxable amount plus summed detail tax: with 100 taxable and two details taxing 3.50
        /// each, this returns 107.
        /// </summary>
        public decimal BODSTotalTaxable
        {
            get
            {
                return BODSSubTotalTaxable + BODSTaxTaxable;
            }
        }
        /// <summary>
        /// The non-taxable side carries no tax, so its total equals its subtotal.
        /// </summary>
        public decimal BODSTotalNonTaxable
        {
            get
            {
                return BODSSubTotalNonTaxable;
            }
        }
        /// <summary>
        /// Continuing the example above with 40 non-taxable: a 140 subtotal plus 7 tax gives 147.
        /// </summary>
        public decimal BODSTotalTotal
        {
            get
            {
                return BODSSubTotalTotal + BODSTaxTotal;
            }
        }

        /// <summary>
        /// Sums each detail's own BODSTotal rather than the stored header amounts, so it matches
        /// BODSTotalTotal only while the stored amounts agree with the detail lines.
        /// </summary>
        public decimal BODSTotal
        {
            get
            {
                decimal total = 0;

                foreach (RentalDocumentDetail x in Details)
                {
                    total += x.BODSTotal;
                }

                return total;

            }
        }
        #endregion
        /// <summary>
        /// The last invoice date.
        /// </summary>
        public DateTime LastInvoiceDate
        {
            // Exposes the fetched SmartDate as a plain DateTime; with emptyIsMin, an empty value
            // comes back as DateTime.MinValue.
            get
            {
                return _lastInvoiceDate.Date;
            }
        }
        /// <summary>
        /// Document date
        /// </summary>
        public DateTime DocumentDate
        {
            // Plain field access with no permission check and no PropertyHasChanged, so setting it
            // doesn't mark the document dirty.
            get { return this._documentDate; }
            set { this._documentDate = value; }
        }

        /// <summary>
        /// Whether the document can be voided.
        /// </summary>
        public Boolean Voidable
        {
            // Returns true for every document, whatever its status.
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Whether the document can be edited (as in removing items?)
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Closed and voided documents report read-only. Open, reserved and any other
                // status report editable.
                if (this.ContractStatus == RentalMaster.eStatus.eClosed || this.ContractStatus == RentalMaster.eStatus.eVoided)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }

        }
        /// <summary>
        /// Holds the description of the contract status.
        /// </summary>
        public string ContractStatusString
        {
            get
            {
                // Maps the four named statuses to display text; any other status value gives an
                // empty string.
                switch (this.ContractStatus)
                {
                    case RentalMaster.eStatus.eOpen:
                        return "Open";
                    case RentalMaster.eStatus.eClosed:
                        return "Closed";
                    case RentalMaster.eStatus.eReserved:
                        return "Reserved";
                    case RentalMaster.eStatus.eVoided:
                        return "Void";
                    default:
                        return "";
                }

            }
            set
            {
                // Goes through the ContractStatus property, so its permission check and change
                // tracking apply. Only these three texts change the status; any other string
                // leaves it as it was.
                switch (value)
                {
                    case "Open":
                        this.ContractStatus = RentalMaster.eStatus.eOpen;
                        break;
                    case "Closed":
                        this.ContractStatus = RentalMaster.eStatus.eClosed;
                        break;
                    case "Reserved":
                        this.ContractStatus = RentalMaster.eStatus.eReserved;
                        break;
                }
            }
        }
        /// <summary>
        /// Gets the broken rules.
        /// </summary>
        /// <value>The broken rules.</value>
        public string BrokenRules
        {
            get
            {

                // Collects this object's broken-rule descriptions, each followed by a newline,
                // then appends each detail's own BrokenRules text exactly as the detail returns
                // it.
                StringBuilder strBroken = new StringBuilder();

                foreach (Csla.Validation.BrokenRule x in this.BrokenRulesCollection)
                {
                    strBroken.Append(x.Description + System.Environment.NewLine);
                }

                // Walks the field directly, so the Details read check is not made here.
                foreach (RentalDocumentDetail x in _details)
                {
                    strBroken.Append(x.BrokenRules);
                }

                return strBroken.ToString();
            }
        }


        /// <summary>
        /// Gets the credit limit.
        /// </summary>
        /// <value>The credit limit.</value>
        public decimal CreditLimit
        {
            // Plain field access with no permission check or dirty marking.
            get { return _creditLimit; }
            set { _creditLimit = value; }
        }
        /// <summary>
        /// Gets the days past due.
        /// </summary>
        /// <value>The days past due.</value>
        public int DaysPastDue
        {
            get { return _daysPastDue; }
            set { _daysPastDue = value; }
        }

        //*********************************************
        //
        // Public methods
        //
        //*********************************************
        #region Public Methods
        /// <summary>
        /// Creates a new object and marks it as new.
        /// </summary>
        public void MakeNew()
        {
            // Turns a loaded document into one that the next save inserts as new rows. MarkNew
            // sets the new and dirty flags, the key goes back to 0, and each detail is made new as
            // well. Other header values are kept as they were.
            MarkNew();
            _rentaldocumentId = 0;

            foreach (RentalDocumentDetail x in _details)
            {
                x.MakeNew();
            }
        }
        /// <summary>
        /// Sets the total values for various controls.
        /// </summary>
        /// <param name="equiptaxable">Equipment Taxable</param>
        /// <param name="equipnontaxable">Equipment Non-Taxable</param>
        /// <param name="equiptax">Equipment Taxes</param>
        /// <param name="othertaxable">Other Taxable</param>
        /// <param name="othernontaxable">Other Non-Taxable</param>
        /// <param name="othertax">Other Taxes</param>
        public void SetTotalValues(decimal equiptaxable, decimal equipnontaxable, decimal equiptax,
            decimal othertaxable, decimal othernontaxable, decimal othertax)
        {
            // The six inputs go through their setters first, so each is checked and reported as
            // changed, and the derived totals below read the values just stored.
            this.TaxableEquipmentRental = equiptaxable;
            this.NonTaxableEquipmentRental = equipnontaxable;
            this.TaxEquipmentRental = equiptax;
            this.TaxableOther = othertaxable;
            this.NonTaxableOther = othernontaxable;
            this.TaxOther = othertax;

            // Example with equipment 100 taxable, 50 non-taxable, 7 tax and other 20, 10, 1.40:
            // taxable total 120, non-taxable 60, tax 8.40, equipment total 157, other total 31.40,
            // grand total 120 + 60 + 8.40 = 188.40. Adding the equipment and other totals gives
            // the same 188.40.
            this.TaxableTotal = this.TaxableEquipmentRental + this.TaxableOther;
            this.NonTaxableTotal = this.NonTaxableEquipmentRental + this.NonTaxableOther;
            this.TaxTotal = this.TaxOther + this.TaxEquipmentRental;

            this.TotalEquipmentRental = this.TaxableEquipmentRental + this.NonTaxableEquipmentRental + this.TaxEquipmentRental;
            this.TotalOther = this.TaxableOther + this.NonTaxableOther + this.TaxOther;
            this.TotalTotal = this.TaxableTotal + this.NonTaxableTotal + this.TaxTotal;
        }

        /// <summary>
        /// Sets the customer information.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="availablecredit">The available credit.</param>
        /// <param name="dayspastdue">The days past due.</param>
        /// <param name="duedate">The due date.</param>
        public void SetCustomerInformation(Customer customer, decimal availablecredit, int dayspastdue, DateTime duedate)
        {
            // The customer ID goes straight to the field, so this assignment neither raises a
            // change nor marks the object dirty by itself. The IDs, due date, balance, price level
            // and available credit below go through their setters and do.
            this._customerId = customer.PartyId;
            this.PaymenttermsId = customer.PaymentTermTypeId;
            this.TaxstatusId = customer.CTaxStatusId;
            this.CustomertypeId = customer.CCustomerTypeId;

            // The salesman is replaced only when the customer has a positive salesperson ID;
            // otherwise the document keeps the salesman it already had.
            if (customer.LSalespersonId > 0) { this.SalesmanId = customer.LSalespersonId; }

            this.DueDate = duedate;
            this.Balance = customer.CBalance;
            this.PricelevelId = customer.PriceLevelId;
            // Credit limit and days past due are plain fields here and are not saved.
            this.CreditLimit = customer.CCreditLimit;
            this.AvailableCredit = availablecredit;
            this.DaysPastDue = dayspastdue;
        }

        /// <summary>
        /// Reads and writes the per-instance GUID without checks or change tracking.
        /// </summary>
        public System.Guid gSurrogateKey
        {
            get { return this._gSurrogateKey; }
            set { this._gSurrogateKey = value; }
        }

        /// <summary>
        /// Builds one rate record on the detail for every period in the list, in list order. Each
        /// record starts blank, and the one whose period matches the document's RentalperiodId
        /// becomes the full rate. Rate values are then copied from the first wholegood rate with
        /// the same period ID; a period with no such rate keeps the new record's defaults.
        /// </summary>
        private void AddRateRecords(RentalDocumentDetail detail, RentalPeriodList periods, Wholegood wholegood)
        {

            foreach (RentalPeriod x in periods)
            {
                // AddNew creates the rate and attaches it to the detail's Rates list in one step.
                RentalDocumentDetailRate rate = detail.Rates.AddNew();
                rate.RateType = RentalDocumentDetailRate.eRateType.eBlank;
                rate.RentalPeriod = x.PeriodName;
                rate.RentalperiodId = x.DatabaseID;

                // Clock hours included and the inactive flag come from the period, not from the
                // wholegood.
                rate.ClockHoursIncluded = x.ClockHoursIncluded;
                rate.Inactive = x.Inactive;

                if (x.DatabaseID == this.RentalperiodId)
                {
                    rate.RateType = RentalDocumentDetailRate.eRateType.eFullRate;
                }

                foreach (WholegoodRentalRate r in wholegood.RentalRates)
                {
                    if (x.DatabaseID == r.RentalPeriodID)
                    {
                        rate.BaseRate = r.BaseRate;
                        rate.DiscountAmount = r.DiscountAmount;
                        rate.DiscountType = r.DiscountType;

                        // Clock-hour overage spreads the base rate over the included hours, so a
                        // 400 base rate with 8 hours included gives 50 per hour. With no included
                        // hours the overage is 0, which also keeps the decimal division from
                        // dividing by zero.
                        if (x.ClockHoursIncluded == 0)
	                    {
		                    rate.ClockHourOverage = 0;
	                    }
                        else
	                    {
		                    rate.ClockHourOverage = r.BaseRate / x.ClockHoursIncluded;
	                    }

                        rate.MachineHourOverageRate = r.MachineHoursOverageRate;
                        rate.MachineHoursIncluded = r.MachineHoursIncluded;
                        rate.MileageOverageRate = r.MileageOverageRate;
                        rate.MilesIncluded = r.MilesIncluded;
                        rate.OtherIncluded = r.OtherIncluded;
                        rate.OtherOverageRate = r.OtherOverageRate;


                        // Stops at the first matching wholegood rate, so a later rate for the same
                        // period is not looked at.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds thirteen usage records to the detail, one for each usage-type value from 1 to 13,
        /// each starting with the detail's current quantity. No usage amounts are filled in here.
        /// </summary>
        private void AddUsageRecords(RentalDocumentDetail detail, Wholegood wholegood)
        {
            for (int x = 1; x < 14; x++)
            {
                RentalDocumentDetailUsage usage = detail.Usage.AddNew();
                // The loop counter is cast to the usage-type enum, so the records follow the enum
                // values 1 to 13 in order.
                usage.UsageType = (RentalDocumentDetailUsage.eUsageType)x;

                // Reads detail.Quantity, which AddLineItemWholegood sets before calling this
                // method.
                usage.RentalPeriodQuantity = detail.Quantity;

                switch (usage.UsageType)
                {
                    case RentalDocumentDetailUsage.eUsageType.eOut:
                    case RentalDocumentDetailUsage.eUsageType.eIn:
                        //these will just be set after creation, no default quantity.
                        break;

                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Gets the detail by item.
        /// </summary>
        /// <param name="linetype">The linetype.</param>
        /// <param name="itemid">The itemid.</param>
        /// <param name="linkid">The linkid.</param>
        /// <returns>RentalDocumentDetail</returns>
        private RentalDocumentDetail GetDetailByItem(RentalMaster.eLineType linetype, int itemid, Guid linkid)
        {
            //loop through the existing details object. 
            foreach (RentalDocumentDetail x in this.Details)
            {
                //match by linetype and item id first.
                if (x.LinetypeId == linetype && x.ItemId == itemid)
                {
                    //if a linkid has not been sent in, don't worry about.
                    if (x.LinkId == linkid || linkid == System.Guid.Empty)
                    {
                        //return.
                        return x;
                    }
                }
            }

            // Reached when no detail has the same line type and item ID with a matching LinkId. An
            // empty GUID argument matches any LinkId, so the first detail in list order with that
            // line type and item wins. Returning null tells AddLineItemWholegood to create a new
            // line.
            return null;
        }

        /// <summary>
        /// Adds the line item.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="wholegood">The wholegood.</param>
        /// <param name="taxgroupid">The taxgroupid.</param>
        /// <param name="periods">The periods.</param>
        /// <returns>RentalDocumentDetail</returns>
        /// <remarks>
        /// This would probably be part of the RentalDocumentDetail class, but this particular route was taken.
        /// </remarks>
        public RentalDocumentDetail AddLineItemWholegood(Customer customer, Wholegood wholegood, int taxgroupid, RentalPeriodList periods)
        {
            //find the current existing record. Will be null if no record exists.
            RentalDocumentDetail detail = GetDetailByItem(RentalMaster.eLineType.eRentalEquipment, wholegood.Id, Guid.Empty);

            //check to see if an existing record is returned. If so, no need to create new, return existing reference.
            if (detail != null)
            {
                // Adding the same wholegood twice returns the existing line untouched; none of the
                // values below are refreshed for it.
                return detail;
            }

            // AddNew both creates the detail and places it in Details, so it is part of the
            // document before any value is filled in.
            detail = Details.AddNew();

            // Each equipment line gets its own new LinkId. The lookup above passes Guid.Empty, so
            // it finds an existing line regardless of its LinkId.
            detail.LinkId = System.Guid.NewGuid();
            // Quantity must be set before AddUsageRecords, which copies it into each usage record.
            detail.Quantity = RentalPeriodQuantity;

            // Open documents put the line out and reserved ones reserve it. Closed, voided or any
            // other status leaves the detail's status at its default.
            switch (this.ContractStatus)
            {
                case RentalMaster.eStatus.eOpen:
                    detail.Status = RentalMaster.eLineStatus.eOut;
                    break;
                case RentalMaster.eStatus.eReserved:
                    detail.Status = RentalMaster.eLineStatus.eReserved;
                    break;
                case RentalMaster.eStatus.eClosed:
                    break;
                default:
                    break;
            }
            // The single base charge is the wholegood's base rate for the document's current
            // rental period; when no rate matches, the charge stays at the detail's default.
            foreach (WholegoodRentalRate r in wholegood.RentalRates)
            {
                if (RentalperiodId == r.RentalPeriodID)
                {
                    detail.SingleBaseCharge = r.BaseRate;
                    break;
                }
            }

            // Rates and usage are added after quantity and status are set. The rate step reads the
            // document's RentalperiodId, so changing the period later doesn't rebuild these
            // records.
            AddRateRecords(detail, periods, wholegood);
            AddUsageRecords(detail, wholegood);

            // Miles and machine hours at checkout are taken from the wholegood's current readings.
            detail.MilesOut = wholegood.Miles;
            detail.MachineHoursOut = wholegood.Hours;
            // Tax status comes from the wholegood's rental tax status, while the tax group is the
            // one passed in, not the document's TaxgroupId.
            detail.TaxstatusId = wholegood.RentalTaxStatus;
            detail.TaxgroupId = taxgroupid;
            detail.LinetypeId = RentalMaster.eLineType.eRentalEquipment;
            // The item number joins the wholegood ID in parentheses with the stock number; for
            // example, ID 42 and stock number A100 give "(42) A100".
            detail.ItemNumber = "(" + wholegood.Id.ToString() + ") " + wholegood.StockNumber;
            detail.Description = wholegood.Description;

            // The item ID, together with the line type set above, is what GetDetailByItem matches
            // on the next time the same wholegood is added.
            detail.ItemId = wholegood.Id;
            detail.WholegoodMake = wholegood.Make;
            detail.WholegoodModel = wholegood.Model;
            detail.WholegoodSerialNumber = wholegood.SerialNumber;
            detail.MilesOut = wholegood.Miles;
            detail.MachineHoursOut = wholegood.Hours;
            // Usage dates out and in are copied from the document's rental period dates at the
            // time of the add; later changes to those header dates are not pushed to this line.
            detail.UsageDateOut = this.RentalPeriodDateOut;
            detail.UsageDateIn = this.RentalPeriodDateIn;
            // Cost starts at 0 for a rented equipment line.
            detail.Cost = 0;


            //Notes
            foreach (WholegoodRentalNote r in wholegood.RentalNotes)
            {
                // Only notes flagged for the contract are copied, and each copy is marked to print
                // on the contract.
                if (r.IncludeOnContract )
                {
                    RentalDocumentDetailNote rnew = detail.Notes.AddNew();
                    rnew.Note = r.Note;
                    rnew.PrintOnContract = true;
                }
            }


            // Returns the line that is already attached to Details.
            return detail;

        }
        /// <summary>
        /// Adds the misc line item.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="misc">The misc charges.</param>
        /// <param name="quantity">The item quantity.</param>
        /// <param name="linkid">The linkid.</param>
        /// <param name="taxgroupid">The taxgroup id.</param>
        /// <returns>RentalDocumentDetail</returns>
        public RentalDocumentDetail AddLineItemMisc(Customer customer, MiscLRCharge misc, decimal quantity, System.Guid linkid, int taxgroupid)
        {
            // Unlike the equipment add, this has no duplicate check, so every call appends a new
            // miscellaneous line.
            RentalDocumentDetail detail = Details.AddNew();

            // The LinkId is whatever the caller passes, which lets GetDetailByItem find this line
            // again by line type, item ID and LinkId.
            detail.LinkId = linkid;
            detail.LinetypeId = RentalMaster.eLineType.eMisc;
            detail.TaxstatusId = misc.TaxStatusID;
            detail.TaxgroupId = taxgroupid;
            detail.ItemNumber = misc.Description;
            // Quantity starts at 1 and is replaced below only for fixed or variable charges.
            detail.Quantity = (decimal)1.0000;
            detail.ItemId = misc.DatabaseID;

            // Same status rule as for equipment lines: open puts the line out, reserved reserves
            // it, anything else leaves the default.
            switch (this.ContractStatus)
            {
                case RentalMaster.eStatus.eOpen:
                    detail.Status = RentalMaster.eLineStatus.eOut;
                    break;
                case RentalMaster.eStatus.eReserved:
                    detail.Status = RentalMaster.eLineStatus.eReserved;
                    break;
                case RentalMaster.eStatus.eClosed:
                    break;
                default:
                    break;
            }

            // BaseCharge takes the fixed amount in every case, including 0 when the charge is
            // variable or a percentage.
            detail.BaseCharge = misc.FixedAmount;

            // The first non-zero of fixed amount, variable amount and percentage decides the
            // charge. With fixed 0, variable 2.50 and a quantity argument of 4, the single charge
            // is 2.50 and the quantity 4. If all three are zero, no branch runs and the line keeps
            // quantity 1 and its default single charge.
            if (misc.FixedAmount != 0)
            {
                detail.SingleBaseCharge = misc.FixedAmount;
                detail.Quantity = quantity;
            }
            else if (misc.VariableAmount != 0)
            {
                detail.SingleBaseCharge = misc.VariableAmount;
                detail.Quantity = quantity;
            }
            else if (misc.Percentage != 0)
            {
                // A percentage charge stores the percentage itself as the single charge and always
                // uses quantity 1, whatever quantity was passed; 10 percent gives a single charge
                // of 10.
                detail.SingleBaseCharge = misc.Percentage;
                detail.Quantity = 1;
            }

            // All charge settings are copied as given, so the line keeps the minimum, maximum and
            // variable settings even when the fixed amount decides the charge.
            detail.MiscFixedAmount = misc.FixedAmount;
            detail.MiscPercentage = misc.Percentage;
            detail.MiscPercentageMaxAmount = misc.PercentageMaxAmount;
            detail.MiscPercentageMinAmount = misc.PercentageMinAmount;
            detail.MiscVariable = misc.Variable;
            detail.MiscVariableAmount = misc.VariableAmount;
            detail.MiscVariableIncluded = misc.VariableIncluded;
            detail.MiscVariableMaxAmount = misc.VariableMaxAmount;
            detail.MiscVariableMinAmount = misc.VariableMinAmount;
            detail.GlaccountId = misc.GLAccountID;
            detail.MiscproductcodeId = misc.ProdCodeId;

            detail.MiscProductCode = misc.Code;

            // The charge type follows the same order as above, so it agrees with how the single
            // charge was chosen; with all three zero it stays at its default.
            if (misc.FixedAmount != 0)
            {
                detail.MiscChargeTypeId = RentalMaster.eMiscChargeType.eFixed;
            }
            else if (misc.VariableAmount != 0)
            {
                detail.MiscChargeTypeId = RentalMaster.eMiscChargeType.eVariable;
            }
            else if (misc.Percentage != 0)
            {
                detail.MiscChargeTypeId = RentalMaster.eMiscChargeType.ePercentage;
            }

            // The returned line is already part of Details.
            return detail;
        }
        #endregion
        public string Ins1Type
        {
            get
            {
                return this._ins1Type;

            }
            // The Ins1 and Ins2 setters assign directly, with no permission check and no
            // PropertyHasChanged, so they neither mark the document dirty nor run rules.
            set { this._ins1Type = value; }
        }
        public string Ins1Carrier
        {
            get
            {
                return this._ins1Carrier;

            }
            set { this._ins1Carrier = value; }
        }
        public string Ins1Policy
        {
            get
            {
                return this._ins1Policy;

            }
            set { this._ins1Policy = value; }
        }
        public string Ins1ContactName
        {
            get
            {
                return this._ins1ContactName;

            }
            set { this._ins1ContactName = value; }
        }
        public string Ins1ContactPhone
        {
            get
            {
                return this._ins1ContactPhone;

            }
            set { this._ins1ContactPhone = value; }
        }
        public DateTime Ins1ExpDate
        {
            get
            {
                return this._ins1ExpDate.Date;

            }
            // Writes the date into the SmartDate field in place; an empty date reads back as
            // DateTime.MinValue.
            set { this._ins1ExpDate.Date = value; }
        }
        public string Ins2Type
        {
            get
            {
                return this._ins2Type;

            }
            set { this._ins2Type = value; }
        }
        public string Ins2Carrier
        {
            get
            {
                return this._ins2Carrier;

            }
            set { this._ins2Carrier = value; }
        }
        public string Ins2Policy
        {
            get
            {
                return this._ins2Policy;

            }
            set { this._ins2Policy = value; }
        }
        public string Ins2ContactName
        {
            get
            {
                return this._ins2ContactName;

            }
            set { this._ins2ContactName = value; }
        }
        public string Ins2ContactPhone
        {
            get
            {
                return this._ins2ContactPhone;

            }
            set { this._ins2ContactPhone = value; }
        }
        public DateTime Ins2ExpDate
        {
            get
            {
                return this._ins2ExpDate.Date;

            }
            set { this._ins2ExpDate.Date = value; }
        }
        /// <summary>
        /// Read-only views of the loaded policy limit and deductible text; nothing in this class
        /// changes them after FetchObject.
        /// </summary>
        public string Ins1PolicyLimit { get { return this._ins1PolicyLimit; } }
        public string Ins1PolictyDeductible { get { return this._ins1PolicyDeductible; } }
        public string Ins2PolicyLimit { get { return this._ins2PolicyLimit; } }
        public string Ins2PolictyDeductible { get { return this._ins2PolicyDeductible; } }

        /// <summary>
        /// No permission check here, but a real change goes through PropertyHasChanged and marks
        /// the document dirty. The paired description is not updated along with it.
        /// </summary>
        public int SubWGID
        {
            get
            {
                return this._subWGID;

            }
            set
            {
                if (!this._subWGID.Equals(value))
                {
                    this._subWGID = value;
                    PropertyHasChanged("SubWGID");
                }


            }
        }

        /// <summary>
        /// Plain text property set by callers or by FetchObject; it is not saved and setting it
        /// doesn't mark the document dirty.
        /// </summary>
        public string SubWGIDDescription
        {
            get
            {
                return _subWGIDDescription;

            }

            set
            {
                _subWGIDDescription = value;

            }
        }

        /// <summary>
        /// Like SubWGID: tracked when it really changes, saved as NULL when 0.
        /// </summary>
        public int ContractTypeID
        {
            get
            {
                return this._contractTypeID;

            }
            set
            {
                if (!this._contractTypeID.Equals(value))
                {
                    this._contractTypeID = value;
                    PropertyHasChanged("ContractTypeID");
                }

            }
        }

        /// <summary>
        /// Display name only; it is not saved.
        /// </summary>
        public string ContractTypeName
        {
            get
            {
                return this._contractTypeName;
            }
            set
            {
                _contractTypeName = value;
            }
        }
        
        /// <summary>
        /// Display text only; changing it doesn't change AccountingOverride and is not saved.
        /// </summary>
        public string AccountingOverrideString
        {
            get
            {
                return this._accountingOverrideString;
            }
            set
            {
                this._accountingOverrideString = value;
            }

        }
        
        
        /// <summary>
        /// Gets or sets the accounting override (1-debit, 2-credit).
        /// </summary>
        /// <value>The accounting override.</value>
        public int AccountingOverride
        {
            // Saved as NULL when 0 and read back as 0, so 0 means no override.
            get
            {
                CanReadProperty("AccountingOverride", true);

                return this._accountingOverride;
            }
            set
            {
                CanWriteProperty("AccountingOverride", true);

                if (!this._accountingOverride.Equals(value))
                {
                    this._accountingOverride = value;
                    PropertyHasChanged("AccountingOverride");
                }
            }
        }

        /// <summary>
        /// The setter calls PropertyHasChanged on every assignment, even with the same text, so any
        /// set marks the document dirty.
        /// </summary>
        public string MfgCreditAuthorization 
        { 
            get { return this._MfgCreditAuthorization; }
            set 
            {
                this._MfgCreditAuthorization = value;
                PropertyHasChanged("MfgCreditAuthorization");
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer's credit type id.
        /// </summary>
        /// <value>The manufacturer' credit type Id.</value>
        public int MfgCreditTypeID
        {
            // Like MfgCreditAuthorization, every set marks the document dirty; 0 is saved as NULL
            // and loads back as 0.
            get { return this._MfgCreditTypeID; }
            set
            {
                this._MfgCreditTypeID = value;
                PropertyHasChanged("MfgCreditTypeID");
            }
        }

        /// <summary>
        /// Gets or sets whether the document is billed on a recurring basis.
        /// </summary>
        public Boolean RecurringBilling
        {
            get
            {
                CanReadProperty("RecurringBilling", true);

                return _recurringBilling;
            }

            set
            {
                CanWriteProperty("RecurringBilling", true);

                // On a real change the flag is pushed to every detail already on the document
                // before the change is reported. FetchChildren applies the same header value to
                // lines when the document is loaded.
                if(!_recurringBilling.Equals(value))
                {
                    _recurringBilling = value;
                    // Walks the field rather than Details, so no read check is made for the
                    // children.
                    foreach (RentalDocumentDetail x in _details)
                    {
                        x.Recurring = value;
                    }
                    PropertyHasChanged("RecurringBilling");
                }
            }
        }

        /// <summary>
        /// Holds the billing frequency.
        /// </summary>
        public int BillingFreq
        {
            // Billing frequency stays on the header; 0 is saved as NULL and read back as 0.
            get
            {
                CanReadProperty("BillingFreq", true);

                return _billingFreq;
            }

            set
            {
                CanWriteProperty("BillingFreq", true);

                if (!_billingFreq.Equals(value))
                {
                    _billingFreq = value;
                    PropertyHasChanged("BillingFreq");
                }
            }
        }

        /// <summary>
        /// Insurance IDs are saved as NULL when 0. The loaded Ins1 and Ins2 text fields are not
        /// refreshed when an ID changes here.
        /// </summary>
        public int Insurance1Id
        {
            get
            {
                CanReadProperty("Insurance1Id", true);

                return _insurance1Id;
            }

            set
            {
                CanWriteProperty("Insurance1Id", true);

                if (!_insurance1Id.Equals(value))
                {
                    _insurance1Id = value;
                    PropertyHasChanged("Insurance1Id");
                }
            }
        }

        public int Insurance2Id
        {
            get
            {
                CanReadProperty("Insurance2Id", true);

                return _insurance2Id;
            }

            set
            {
                CanWriteProperty("Insurance2Id", true);

                if (!_insurance2Id.Equals(value))
                {
                    _insurance2Id = value;
                    PropertyHasChanged("Insurance2Id");
                }
            }
        }


        /// <summary>
        /// Holds the commodity string
        /// </summary>
        public string Commodity
        {
            // Limited to 255 characters by AddCommonRules; PropertyHasChanged reruns that rule on
            // each real change.
            get
            {
                CanReadProperty("Commodity", true);

                return this._commodity;
            }

            set
            {
                CanWriteProperty("Commodity", true);
                // Null becomes an empty string, keeping the field non-null for the Equals call
                // here and for the Length test in the save code.
                if (value == null) { value = string.Empty; }

                if (!this._commodity.Equals(value))
                {
                    this._commodity = value;
                    PropertyHasChanged("Commodity");
                }
            }
        }


        /// <summary>
        /// Holds the rental period description string
        /// </summary>
        public string RentalPeriodDesc
        {
            // The description also serves as each detail's RecurringPeriod: a real change is
            // copied onto every current line, and FetchChildren does the same on load.
            get
            {
                CanReadProperty("RentalPeriodDesc", true);

                return this._rentalPeriodDesc;
            }

            set
            {
                CanWriteProperty("RentalPeriodDesc", true);
                if (value == null) { value = string.Empty; }

                if (!this._rentalPeriodDesc.Equals(value))
                {
                    this._rentalPeriodDesc = value;
                    // Goes through Details, so its read check applies here.
                    foreach (RentalDocumentDetail x in Details)
                    {
                        x.RecurringPeriod = value;
                    }
                    PropertyHasChanged("RentalPeriodDesc");
                }
            }
        }

        /// <summary>
        /// Holds the due date override
        /// </summary>
        public string DueOverrideDate
        {
            // Free text, checked only against the 50-character limit and never as a date.
            get
            {
                CanReadProperty("DueOverrideDate", true);

                return this._dueOverrideDate;
            }

            set
            {
                CanWriteProperty("DueOverrideDate", true);
                if (value == null) { value = string.Empty; }

                if (!this._dueOverrideDate.Equals(value))
                {
                    this._dueOverrideDate = value;
                    PropertyHasChanged("DueOverrideDate");
                }
            }
        }

        /// <summary>
        /// Holds the due time override
        /// </summary>
        public string DueOverrideTime
        {
            // The time override follows the same rules as the date override: null becomes empty,
            // 50 characters at most, NULL when saved empty.
            get
            {
                CanReadProperty("DueOverrideTime", true);

                return this._dueOverrideTime;
            }

            set
            {
                CanWriteProperty("DueOverrideTime", true);
                if (value == null) { value = string.Empty; }

                if (!this._dueOverrideTime.Equals(value))
                {
                    this._dueOverrideTime = value;
                    PropertyHasChanged("DueOverrideTime");
                }
            }
        }



        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int RentaldocumentId
        {
            // Read-only key. The attribute marks it as primary key and identity for data-bound
            // tools, and the value only changes through ExecuteInsert and MakeNew.
            get
            {
                CanReadProperty("RentaldocumentId", true);

                return this._rentaldocumentId;
            }
        }
        /// <summary>
        /// Gets or sets the document id.
        /// </summary>
        /// <value>The document id.</value>
        public int DocumentId
        {
            get
            {
                CanReadProperty("DocumentId", true);
                return this._documentId;
            }
            set
            {
                CanWriteProperty("DocumentId", true);
                // Changes are tracked, but an insert replaces this value with the parent's
                // DocumentID.
                if (!this._documentId.Equals(value))
                {
                    this._documentId = value;
                    PropertyHasChanged("DocumentId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the location id.
        /// </summary>
        /// <value>The location id.</value>
        public int LocationId
        {
            // Sent as-is in both save paths, so 0 is saved as 0, not NULL.
            get
            {
                CanReadProperty("LocationId", true);
                return this._locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!this._locationId.Equals(value))
                {
                    this._locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }
        /// <summary>
        /// The type of document to use for saving this object.
        /// </summary>
        public RentalMaster.eDocumentType DocumentType
        {
            // Read and written as the enum; FetchObject casts the stored integer directly.
            get
            {
                CanReadProperty("DocumentType", true);
                return this._documentType;
            }
            set
            {
                CanWriteProperty("DocumentType", true);

                if (!this._documentType.Equals(value))
                {
                    this._documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }
        /// <summary>
        /// Gets or sets the taxgroup id.
        /// </summary>
        /// <value>The taxgroup id.</value>
        public int TaxgroupId
        {
            // A real change is copied onto every current detail before it is reported, so all
            // existing lines share the header tax group. A line added later uses the tax group
            // passed to the add method.
            get
            {
                CanReadProperty("TaxgroupId", true);
                return this._taxgroupId;
            }
            set
            {
                CanWriteProperty("TaxgroupId", true);
                if (!this._taxgroupId.Equals(value))
                {
                    this._taxgroupId = value;

                    foreach (RentalDocumentDetail x in Details)
                    {
                        x.TaxgroupId = value;
                    }


                    PropertyHasChanged("TaxgroupId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer id.
        /// </summary>
        /// <value>The customer id.</value>
        public int CustomerId
        {
            // Sent as-is in both save paths. SetCustomerInformation writes the field directly and
            // bypasses this setter.
            get
            {
                CanReadProperty("CustomerId", true);
                return this._customerId;
            }
            set
            {
                CanWriteProperty("CustomerId", true);
                if (!this._customerId.Equals(value))
                {
                    this._customerId = value;
                    PropertyHasChanged("CustomerId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customertype id.
        /// </summary>
        /// <value>The customertype id.</value>
        public int CustomertypeId
        {
            // Customer type 0 is saved as NULL and loads back as 0.
            get
            {
                CanReadProperty("CustomertypeId", true);
                return this._customertypeId;
            }
            set
            {
                CanWriteProperty("CustomertypeId", true);
                if (!this._customertypeId.Equals(value))
                {
                    this._customertypeId = value;
                    PropertyHasChanged("CustomertypeId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the contract status.
        /// </summary>
        /// <value>The contract status.</value>
        public RentalMaster.eStatus ContractStatus
        {
            // Changing the status here doesn't touch the statuses of existing lines; it only
            // affects ReadOnly and lines added afterwards. A status whose value is 0 is saved as
            // NULL.
            get
            {
                CanReadProperty("ContractStatus", true);
                return this._contractStatus;
            }
            set
            {
                CanWriteProperty("ContractStatus", true);
                if (!this._contractStatus.Equals(value))
                {
                    this._contractStatus = value;
                    PropertyHasChanged("ContractStatus");
                }
            }
        }
        /// <summary>
        /// Gets or sets the salesman id.
        /// </summary>
        /// <value>The salesman id.</value>
        public int SalesmanId
        {
            // Salesman 0 is saved as NULL; SetCustomerInformation sets this through the setter
            // only for a positive salesperson ID.
            get
            {
                CanReadProperty("SalesmanId", true);
                return this._salesmanId;
            }
            set
            {
                CanWriteProperty("SalesmanId", true);
                if (!this._salesmanId.Equals(value))
                {
                    this._salesmanId = value;
                    PropertyHasChanged("SalesmanId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the subfor value.
        /// </summary>
        /// <value>The subfor value.</value>
        public string SubFor
        {
            // Limited to 255 characters by AddCommonRules; empty is saved as NULL and loaded back
            // as empty.
            get
            {
                CanReadProperty("SubFor", true);
                return this._subFor;
            }
            set
            {
                CanWriteProperty("SubFor", true);
                if (value == null) { value = string.Empty; }
                if (!this._subFor.Equals(value))
                {
                    this._subFor = value;
                    PropertyHasChanged("SubFor");
                }
            }
        }
        /// <summary>
        /// Gets or sets the contract date.
        /// </summary>
        /// <value>The contract date.</value>
        public DateTime ContractDate
        {
            // Date view of the contract date: the setter writes into the SmartDate in place and
            // reports ContractDate, while the string view reports ContractDateString for the same
            // field.
            get
            {
                CanReadProperty("ContractDate", true);
                return this._contractDate.Date;
            }
            set
            {
                CanWriteProperty("ContractDate", true);
                if (!this._contractDate.Equals(value))
                {
                    this._contractDate.Date = value;
                    PropertyHasChanged("ContractDate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the contract date string.
        /// </summary>
        /// <value>The contract date string.</value>
        public string ContractDateString
        {
            get
            {
                CanReadProperty("ContractDateString", true);
                // Text gives the SmartDate's formatted date, or an empty string when the date is
                // empty.
                return this._contractDate.Text; ;
            }
            set
            {
                CanWriteProperty("ContractDateString", true);
                if (value == null) { value = string.Empty; }
                if (!this._contractDate.Equals(value))
                {
                    // Setting Text parses the string into the date; an empty string makes the date
                    // empty, which then saves as DBNull through DBValue.
                    this._contractDate.Text = value;
                    PropertyHasChanged("ContractDateString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer PO number.
        /// </summary>
        /// <value>The customer PO number.</value>
        public string CustomerPONumber
        {
            // Limited to 50 characters; empty is saved as NULL.
            get
            {
                CanReadProperty("CustomerPONumber", true);
                return this._customerPONumber;
            }
            set
            {
                CanWriteProperty("CustomerPONumber", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerPONumber.Equals(value))
                {
                    this._customerPONumber = value;
                    PropertyHasChanged("CustomerPONumber");
                }
            }
        }
        /// <summary>
        /// Get or sets the customer PO ID
        /// </summary>
        public int CustomerPO_ID
        {
            // Sent as-is, so 0 is saved as 0, under the @CustomerPOID parameter name in both save
            // paths.
            get
            {
                CanReadProperty("CustomerPO_ID", true);
                return this._customerPOId;
            }
            set
            {
                CanWriteProperty("CustomerPO_ID", true);
                if (!this._customerPOId.Equals(value))
                {
                    this._customerPOId = value;
                    PropertyHasChanged("CustomerPO_ID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer DOT number.
        /// </summary>
        /// <value>The customer DOT number.</value>
        public string CustomerDOTNumber
        {
            // Limited to 50 characters; empty is saved as NULL.
            get
            {
                CanReadProperty("CustomerDOTNumber", true);
                return this._customerDOTNumber;
            }
            set
            {
                CanWriteProperty("CustomerDOTNumber", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerDOTNumber.Equals(value))
                {
                    this._customerDOTNumber = value;
                    PropertyHasChanged("CustomerDOTNumber");
                }
            }
        }
        /// <summary>
        /// Gets or sets the user reference.
        /// </summary>
        /// <value>The user reference.</value>
        public string UserReference
        {
            get
            {
                CanReadProperty("UserReference", true);
                return this._userReference;
            }
            set
            {
                CanWriteProperty("UserReference", true);
                if (value == null) { value = string.Empty; }
                if (!this._userReference.Equals(value))
                {
                    this._userReference = value;
                    PropertyHasChanged("UserReference");
                }
            }
        }
        /// <summary>
        /// Gets or sets the adjust for previous billings.
        /// </summary>
        /// <value>The adjust for previous billings.</value>
        public bool AdjustForPreviousBillings
        {
            // A real change is copied onto every current detail before it is reported, so the
            // lines follow the header setting.
            get
            {
                CanReadProperty("AdjustForPreviousBillings", true);
                return this._adjustForPreviousBillings;
            }
            set
            {
                CanWriteProperty("AdjustForPreviousBillings", true);
                if (!this._adjustForPreviousBillings.Equals(value))
                {
                    this._adjustForPreviousBillings = value;

                    foreach (RentalDocumentDetail x in _details)
                    {
                        x.AdjustForPreviousBillings = value;

                    }
                    PropertyHasChanged("AdjustForPreviousBillings");
                }
            }
        }
        /// <summary>
        /// Gets or sets the memo.
        /// </summary>
        /// <value>The memo.</value>
        public string Memo
        {
            // Limited to 255 characters by AddCommonRules.
            get
            {
                CanReadProperty("Memo", true);
                return this._memo;
            }
            set
            {
                CanWriteProperty("Memo", true);
                if (value == null) { value = string.Empty; }
                if (!this._memo.Equals(value))
                {
                    this._memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer name.
        /// </summary>
        /// <value>The customer name.</value>
        public string CustomerName
        {
            // Customer fields carry these length limits: name 50, both addresses 255, city 60,
            // state and zip 50, contact 255. Each rule reruns when its property changes, and empty
            // values save as NULL.
            get
            {
                CanReadProperty("CustomerName", true);
                return this._customerName;
            }
            set
            {
                CanWriteProperty("CustomerName", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerName.Equals(value))
                {
                    this._customerName = value;
                    PropertyHasChanged("CustomerName");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer address1.
        /// </summary>
        /// <value>The customer address1.</value>
        public string CustomerAddress1
        {
            get
            {
                CanReadProperty("CustomerAddress1", true);
                return this._customerAddress1;
            }
            set
            {
                CanWriteProperty("CustomerAddress1", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerAddress1.Equals(value))
                {
                    this._customerAddress1 = value;
                    PropertyHasChanged("CustomerAddress1");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer address2.
        /// </summary>
        /// <value>The customer address2.</value>
        public string CustomerAddress2
        {
            get
            {
                CanReadProperty("CustomerAddress2", true);
                return this._customerAddress2;
            }
            set
            {
                CanWriteProperty("CustomerAddress2", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerAddress2.Equals(value))
                {
                    this._customerAddress2 = value;
                    PropertyHasChanged("CustomerAddress2");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer city.
        /// </summary>
        /// <value>The customer city.</value>
        public string CustomerCity
        {
            get
            {
                CanReadProperty("CustomerCity", true);
                return this._customerCity;
            }
            set
            {
                CanWriteProperty("CustomerCity", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerCity.Equals(value))
                {
                    this._customerCity = value;
                    PropertyHasChanged("CustomerCity");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer state.
        /// </summary>
        /// <value>The customer state.</value>
        public string CustomerState
        {
            get
            {
                CanReadProperty("CustomerState", true);
                return this._customerState;
            }
            set
            {
                CanWriteProperty("CustomerState", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerState.Equals(value))
                {
                    this._customerState = value;
                    PropertyHasChanged("CustomerState");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer zip.
        /// </summary>
        /// <value>The customer zip.</value>
        public string CustomerZip
        {
            get
            {
                CanReadProperty("CustomerZip", true);
                return this._customerZip;
            }
            set
            {
                CanWriteProperty("CustomerZip", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerZip.Equals(value))
                {
                    this._customerZip = value;
                    PropertyHasChanged("CustomerZip");
                }
            }
        }
        /// <summary>
        /// Gets or sets the customer contact.
        /// </summary>
        /// <value>The customer contact.</value>
        public string CustomerContact
        {
            get
            {
                CanReadProperty("CustomerContact", true);
                return this._customerContact;
            }
            set
            {
                CanWriteProperty("CustomerContact", true);
                if (value == null) { value = string.Empty; }
                if (!this._customerContact.Equals(value))
                {
                    this._customerContact = value;
                    PropertyHasChanged("CustomerContact");
                }
            }
        }


        /// <summary>
        /// Gets or sets the ship address1.
        /// </summary>
        /// <value>The ship address1.</value>
        public string ShipAddress1
        {
            // The shipping fields have no max-length rules in AddCommonRules, unlike the customer
            // and operator fields; empty values save as NULL.
            get
            {
                CanReadProperty("ShipAddress1", true);
                return this._shipAddress1;
            }
            set
            {
                CanWriteProperty("ShipAddress1", true);
                if (value == null) { value = string.Empty; }
                if (!this._shipAddress1.Equals(value))
                {
                    this._shipAddress1 = value;
                    PropertyHasChanged("ShipAddress1");
                }
            }
        }
        /// <summary>
        /// Gets or sets the ship address2.
        /// </summary>
        /// <value>The ship address2.</value>
        public string ShipAddress2
        {
            get
            {
                CanReadProperty("ShipAddress2", true);
                return this._shipAddress2;
            }
            set
            {
                CanWriteProperty("ShipAddress2", true);
                if (value == null) { value = string.Empty; }
                if (!this._shipAddress2.Equals(value))
                {
                    this._shipAddress2 = value;
                    PropertyHasChanged("ShipAddress2");
                }
            }
        }
        /// <summary>
        /// Gets or sets the ship city.
        /// </summary>
        /// <value>The ship city.</value>
        public string ShipCity
        {
            get
            {
                CanReadProperty("ShipCity", true);
                return this._shipCity;
            }
            set
            {
                CanWriteProperty("ShipCity", true);
                if (value == null) { value = string.Empty; }
                if (!this._shipCity.Equals(value))
                {
                    this._shipCity = value;
                    PropertyHasChanged("ShipCity");
                }
            }
        }
        /// <summary>
        /// Gets or sets the ship state.
        /// </summary>
        /// <value>The ship state.</value>
        public string ShipState
        {
            get
            {
                CanReadProperty("ShipState", true);
                return this._shipState;
            }
            set
            {
                CanWriteProperty("ShipState", true);
                if (value == null) { value = string.Empty; }
                if (!this._shipState.Equals(value))
                {
                    this._shipState = value;
                    PropertyHasChanged("ShipState");
                }
            }
        }
        /// <summary>
        /// Gets or sets the ship zip.
        /// </summary>
        /// <value>The ship zip.</value>
        public string ShipZip
        {
            get
            {
                CanReadProperty("ShipZip", true);
                return this._shipZip;
            }
            set
            {
                CanWriteProperty("ShipZip", true);
                if (value == null) { value = string.Empty; }
                if (!this._shipZip.Equals(value))
                {
                    this._shipZip = value;
                    PropertyHasChanged("ShipZip");
                }
            }
        }
        /// <summary>
        /// Gets or sets the ship contact.
        /// </summary>
        /// <value>The ship contact.</value>
        public string ShipContact
        {
            get
            {
                CanReadProperty("ShipContact", true);
                return this._shipContact;
            }
            set
            {
                CanWriteProperty("ShipContact", true);
                if (value == null) { value = string.Empty; }
                if (!this._shipContact.Equals(value))
                {
                    this._shipContact = value;
                    PropertyHasChanged("ShipContact");
                }
            }
        }

        /// <summary>
        /// Gets or sets the operator id.
        /// </summary>
        /// <value>The operator id.</value>
        public int OperatorId
        {
            // Sent as-is in both save paths, so 0 is saved as 0 rather than NULL.
            get
            {
                CanReadProperty("OperatorId", true);
                return this._operatorId;
            }
            set
            {
                CanWriteProperty("OperatorId", true);
                if (!this._operatorId.Equals(value))
                {
                    this._operatorId = value;
                    PropertyHasChanged("OperatorId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the name of the operator.
        /// </summary>
        /// <value>The name of the operator.</value>
        public string OperatorName
        {
            // Operator text limits: name 50, both addresses and the other field 255, city 60, and
            // state, zip, licence number, licence state, licence type and phone 50.
            get
            {
                CanReadProperty("OperatorName", true);
                return this._operatorName;
            }
            set
            {
                CanWriteProperty("OperatorName", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorName.Equals(value))
                {
                    this._operatorName = value;
                    PropertyHasChanged("OperatorName");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator address1.
        /// </summary>
        /// <value>The operator address1.</value>
        public string OperatorAddress1
        {
            get
            {
                CanReadProperty("OperatorAddress1", true);
                return this._operatorAddress1;
            }
            set
            {
                CanWriteProperty("OperatorAddress1", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorAddress1.Equals(value))
                {
                    this._operatorAddress1 = value;
                    PropertyHasChanged("OperatorAddress1");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator address2.
        /// </summary>
        /// <value>The operator address2.</value>
        public string OperatorAddress2
        {
            get
            {
                CanReadProperty("OperatorAddress2", true);
                return this._operatorAddress2;
            }
            set
            {
                CanWriteProperty("OperatorAddress2", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorAddress2.Equals(value))
                {
                    this._operatorAddress2 = value;
                    PropertyHasChanged("OperatorAddress2");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator city.
        /// </summary>
        /// <value>The operator city.</value>
        public string OperatorCity
        {
            get
            {
                CanReadProperty("OperatorCity", true);
                return this._operatorCity;
            }
            set
            {
                CanWriteProperty("OperatorCity", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorCity.Equals(value))
                {
                    this._operatorCity = value;
                    PropertyHasChanged("OperatorCity");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator state.
        /// </summary>
        /// <value>The operator state.</value>
        public string OperatorState
        {
            get
            {
                CanReadProperty("OperatorState", true);
                return this._operatorState;
            }
            set
            {
                CanWriteProperty("OperatorState", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorState.Equals(value))
                {
                    this._operatorState = value;
                    PropertyHasChanged("OperatorState");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator zip.
        /// </summary>
        /// <value>The operator zip.</value>
        public string OperatorZip
        {
            get
            {
                CanReadProperty("OperatorZip", true);
                return this._operatorZip;
            }
            set
            {
                CanWriteProperty("OperatorZip", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorZip.Equals(value))
                {
                    this._operatorZip = value;
                    PropertyHasChanged("OperatorZip");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator DL number.
        /// </summary>
        /// <value>The operator DL number.</value>
        public string OperatorDLNumber
        {
            get
            {
                CanReadProperty("OperatorDLNumber", true);
                return this._operatorDLNumber;
            }
            set
            {
                CanWriteProperty("OperatorDLNumber", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorDLNumber.Equals(value))
                {
                    this._operatorDLNumber = value;
                    PropertyHasChanged("OperatorDLNumber");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator DL state.
        /// </summary>
        /// <value>The operator DL state.</value>
        public string OperatorDLState
        {
            get
            {
                CanReadProperty("OperatorDLState", true);
                return this._operatorDLState;
            }
            set
            {
                CanWriteProperty("OperatorDLState", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorDLState.Equals(value))
                {
                    this._operatorDLState = value;
                    PropertyHasChanged("OperatorDLState");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator DL expiration.
        /// </summary>
        /// <value>The operator DL expiration.</value>
        public DateTime OperatorDLExpiration
        {
            // Date and string views of the same SmartDate; each reports only its own property name
            // when changed.
            get
            {
                CanReadProperty("OperatorDLExpiration", true);
                return this._operatorDLExpiration.Date;
            }
            set
            {
                CanWriteProperty("OperatorDLExpiration", true);
                if (!this._operatorDLExpiration.Equals(value))
                {
                    this._operatorDLExpiration.Date = value;
                    PropertyHasChanged("OperatorDLExpiration");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator DL expiration string.
        /// </summary>
        /// <value>The operator DL expiration string.</value>
        public string OperatorDLExpirationString
        {
            // Setting an empty string clears the expiration date, which then saves as DBNull.
            get
            {
                CanReadProperty("OperatorDLExpirationString", true);
                return this._operatorDLExpiration.Text;
            }
            set
            {
                CanWriteProperty("OperatorDLExpirationString", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorDLExpiration.Equals(value))
                {
                    this._operatorDLExpiration.Text = value;
                    PropertyHasChanged("OperatorDLExpirationString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the type of the operator DL.
        /// </summary>
        /// <value>The type of the operator DL.</value>
        public string OperatorDLType
        {
            get
            {
                CanReadProperty("OperatorDLType", true);
                return this._operatorDLType;
            }
            set
            {
                CanWriteProperty("OperatorDLType", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorDLType.Equals(value))
                {
                    this._operatorDLType = value;
                    PropertyHasChanged("OperatorDLType");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator birth date.
        /// </summary>
        /// <value>The operator birth date.</value>
        public DateTime OperatorBirthDate
        {
            // An empty birth date reads as DateTime.MinValue and saves as DBNull.
            get
            {
                CanReadProperty("OperatorBirthDate", true);
                return this._operatorBirthDate.Date;
            }
            set
            {
                CanWriteProperty("OperatorBirthDate", true);
                if (!this._operatorBirthDate.Equals(value))
                {
                    this._operatorBirthDate.Date = value;
                    PropertyHasChanged("OperatorBirthDate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator birth date string.
        /// </summary>
        /// <value>The operator birth date string.</value>
        public string OperatorBirthDateString
        {
            get
            {
                CanReadProperty("OperatorBirthDateString", true);
                return this._operatorBirthDate.Text;
            }
            set
            {
                CanWriteProperty("OperatorBirthDateString", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorBirthDate.Equals(value))
                {
                    this._operatorBirthDate.Text = value;
                    PropertyHasChanged("OperatorBirthDateString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator other.
        /// </summary>
        /// <value>The operator other.</value>
        public string OperatorOther
        {
            get
            {
                CanReadProperty("OperatorOther", true);
                return this._operatorOther;
            }
            set
            {
                CanWriteProperty("OperatorOther", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorOther.Equals(value))
                {
                    this._operatorOther = value;
                    PropertyHasChanged("OperatorOther");
                }
            }
        }
        /// <summary>
        /// Gets or sets the operator phone.
        /// </summary>
        /// <value>The operator phone.</value>
        public string OperatorPhone
        {
            get
            {
                CanReadProperty("OperatorPhone", true);
                return this._operatorPhone;
            }
            set
            {
                CanWriteProperty("OperatorPhone", true);
                if (value == null) { value = string.Empty; }
                if (!this._operatorPhone.Equals(value))
                {
                    this._operatorPhone = value;
                    PropertyHasChanged("OperatorPhone");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period id.
        /// </summary>
        /// <value>The rental period id.</value>
        public int RentalperiodId
        {
            // The current period ID decides which rate becomes the full rate and which base charge
            // a new equipment line gets. Changing it leaves the rates of existing lines as they
            // are; 0 is saved as NULL.
            get
            {
                CanReadProperty("RentalperiodId", true);
                return this._rentalperiodId;
            }
            set
            {
                CanWriteProperty("RentalperiodId", true);

                if (!this._rentalperiodId.Equals(value))
                {
                    this._rentalperiodId = value;
                    PropertyHasChanged("RentalperiodId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period quantity.
        /// </summary>
        /// <value>The rental period quantity.</value>
        public decimal RentalPeriodQuantity
        {
            // A real change becomes the quantity of every rental-equipment line; miscellaneous
            // lines keep their own quantities. 0 is saved as NULL and read back as 0.
            get
            {
                CanReadProperty("RentalPeriodQuantity", true);
                return this._rentalPeriodQuantity;
            }
            set
            {
                CanWriteProperty("RentalPeriodQuantity", true);

                if (!this._rentalPeriodQuantity.Equals(value))
                {
                    this._rentalPeriodQuantity = value;

                    foreach (RentalDocumentDetail x in _details)
                    {
                        // Only equipment lines follow the period quantity.
                        if (x.LinetypeId == RentalMaster.eLineType.eRentalEquipment)
                        {
                            x.Quantity = value;
                        }
                    }

                    PropertyHasChanged("RentalPeriodQuantity");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period date out.
        /// </summary>
        /// <value>The rental period date out.</value>
        public DateTime RentalPeriodDateOut
        {
            // Date out and date in are copied into each new equipment line's usage dates when the
            // line is added.
            get
            {
                CanReadProperty("RentalPeriodDateOut", true);
                return this._rentalPeriodDateOut.Date;
            }
            set
            {
                CanWriteProperty("RentalPeriodDateOut", true);
                if (!this._rentalPeriodDateOut.Equals(value))
                {
                    this._rentalPeriodDateOut.Date = value;
                    PropertyHasChanged("RentalPeriodDateOut");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period date out string.
        /// </summary>
        /// <value>The rental period date out string.</value>
        public string RentalPeriodDateOutString
        {
            // Text view of date out; an empty string clears the date.
            get
            {
                CanReadProperty("RentalPeriodDateOutString", true);
                return this._rentalPeriodDateOut.Text;
            }
            set
            {
                CanWriteProperty("RentalPeriodDateOutString", true);
                if (value == null) { value = string.Empty; }
                if (!this._rentalPeriodDateOut.Equals(value))
                {
                    this._rentalPeriodDateOut.Text = value;
                    PropertyHasChanged("RentalPeriodDateOutString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period date due.
        /// </summary>
        /// <value>The rental period date due.</value>
        public DateTime RentalPeriodDateDue
        {
            get
            {
                CanReadProperty("RentalPeriodDateDue", true);
                return this._rentalPeriodDateDue.Date;
            }
            set
            {
                CanWriteProperty("RentalPeriodDateDue", true);
                if (!this._rentalPeriodDateDue.Equals(value))
                {
                    this._rentalPeriodDateDue.Date = value;
                    PropertyHasChanged("RentalPeriodDateDue");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period date due string.
        /// </summary>
        /// <value>The rental period date due string.</value>
        public string RentalPeriodDateDueString
        {
            get
            {
                CanReadProperty("RentalPeriodDateDueString", true);
                return this._rentalPeriodDateDue.Text;
            }
            set
            {
                CanWriteProperty("RentalPeriodDateDueString", true);
                if (value == null) { value = string.Empty; }
                if (!this._rentalPeriodDateDue.Equals(value))
                {
                    this._rentalPeriodDateDue.Text = value;
                    PropertyHasChanged("RentalPeriodDateDueString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period date in.
        /// </summary>
        /// <value>The rental period date in.</value>
        public DateTime RentalPeriodDateIn
        {
            // Date in starts empty, so a new equipment line's usage date in is empty until this is
            // set before the add.
            get
            {
                CanReadProperty("RentalPeriodDateIn", true);
                return this._rentalPeriodDateIn.Date;
            }
            set
            {
                CanWriteProperty("RentalPeriodDateIn", true);
                if (!this._rentalPeriodDateIn.Equals(value))
                {
                    this._rentalPeriodDateIn.Date = value;
                    PropertyHasChanged("RentalPeriodDateIn");
                }
            }
        }
        /// <summary>
        /// Gets or sets the rental period date in string.
        /// </summary>
        /// <value>The rental period date in string.</value>
        public string RentalPeriodDateInString
        {
            get
            {
                CanReadProperty("RentalPeriodDateInString", true);
                return this._rentalPeriodDateIn.Text;
            }
            set
            {
                CanWriteProperty("RentalPeriodDateInString", true);
                if (value == null) { value = string.Empty; }
                if (!this._rentalPeriodDateIn.Equals(value))
                {
                    this._rentalPeriodDateIn.Text = value;
                    PropertyHasChanged("RentalPeriodDateInString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the location of use.
        /// </summary>
        /// <value>The location of use.</value>
        public string LocationOfUse
        {
            // Limited to 50 characters; empty is saved as NULL.
            get
            {
                CanReadProperty("LocationOfUse", true);
                return this._locationOfUse;
            }
            set
            {
                CanWriteProperty("LocationOfUse", true);
                if (value == null) { value = string.Empty; }
                if (!this._locationOfUse.Equals(value))
                {
                    this._locationOfUse = value;
                    PropertyHasChanged("LocationOfUse");
                }
            }
        }
        /// <summary>
        /// Gets or sets the insurance carrier.
        /// </summary>
        /// <value>The insurance carrier.</value>
        public string InsuranceCarrier
        {
            // Insurance carrier and contact are each limited to 50 characters.
            get
            {
                CanReadProperty("InsuranceCarrier", true);
                return this._insuranceCarrier;
            }
            set
            {
                CanWriteProperty("InsuranceCarrier", true);
                if (value == null) { value = string.Empty; }
                if (!this._insuranceCarrier.Equals(value))
                {
                    this._insuranceCarrier = value;
                    PropertyHasChanged("InsuranceCarrier");
                }
            }
        }
        /// <summary>
        /// Gets or sets the insurance contact.
        /// </summary>
        /// <value>The insurance contact.</value>
        public string InsuranceContact
        {
            get
            {
                CanReadProperty("InsuranceContact", true);
                return this._insuranceContact;
            }
            set
            {
                CanWriteProperty("InsuranceContact", true);
                if (value == null) { value = string.Empty; }
                if (!this._insuranceContact.Equals(value))
                {
                    this._insuranceContact = value;
                    PropertyHasChanged("InsuranceContact");
                }
            }
        }
        /// <summary>
        /// Gets or sets the insurance expiration date.
        /// </summary>
        /// <value>The insurance expiration date.</value>
        public DateTime InsuranceExpirationDate
        {
            // This single insurance expiration date is saved, unlike the Ins1 and Ins2 expiration
            // dates.
            get
            {
                CanReadProperty("InsuranceExpirationDate", true);
                return this._insuranceExpirationDate.Date;
            }
            set
            {
                CanWriteProperty("InsuranceExpirationDate", true);
                if (!this._insuranceExpirationDate.Equals(value))
                {
                    this._insuranceExpirationDate.Date = value;
                    PropertyHasChanged("InsuranceExpirationDate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the insurance expiration date string.
        /// </summary>
        /// <value>The insurance expiration date string.</value>
        public string InsuranceExpirationDateString
        {
            get
            {
                CanReadProperty("InsuranceExpirationDateString", true);
                return this._insuranceExpirationDate.Text;
            }
            set
            {
                CanWriteProperty("InsuranceExpirationDateString", true);
                if (value == null) { value = string.Empty; }
                if (!this._insuranceExpirationDate.Equals(value))
                {
                    this._insuranceExpirationDate.Text = value;
                    PropertyHasChanged("InsuranceExpirationDateString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the taxable equipment rental.
        /// </summary>
        /// <value>The taxable equipment rental.</value>
        public decimal TaxableEquipmentRental
        {
            // The stored totals are independent values: setting one alone doesn't recompute
            // TaxableTotal or any other sum, and SetTotalValues is where this class sets them
            // together. Each total is saved as NULL when zero.
            get
            {
                CanReadProperty("TaxableEquipmentRental", true);
                return this._taxableEquipmentRental;
            }
            set
            {
                CanWriteProperty("TaxableEquipmentRental", true);
                if (!this._taxableEquipmentRental.Equals(value))
                {
                    this._taxableEquipmentRental = value;
                    PropertyHasChanged("TaxableEquipmentRental");
                }
            }
        }
        /// <summary>
        /// Gets or sets the taxable others.
        /// </summary>
        /// <value>The taxable others.</value>
        public decimal TaxableOther
        {
            get
            {
                CanReadProperty("TaxableOther", true);
                return this._taxableOther;
            }
            set
            {
                CanWriteProperty("TaxableOther", true);
                if (!this._taxableOther.Equals(value))
                {
                    this._taxableOther = value;
                    PropertyHasChanged("TaxableOther");
                }
            }
        }
        /// <summary>
        /// Gets or sets the taxable total.
        /// </summary>
        /// <value>The taxable total.</value>
        public decimal TaxableTotal
        {
            // SetTotalValues sets this to TaxableEquipmentRental plus TaxableOther.
            get
            {
                CanReadProperty("TaxableTotal", true);
                return this._taxableTotal;
            }
            set
            {
                CanWriteProperty("TaxableTotal", true);
                if (!this._taxableTotal.Equals(value))
                {
                    this._taxableTotal = value;
                    PropertyHasChanged("TaxableTotal");
                }
            }
        }
        /// <summary>
        /// Gets or sets the non taxable equipment rental.
        /// </summary>
        /// <value>The non taxable equipment rental.</value>
        public decimal NonTaxableEquipmentRental
        {
            get
            {
                CanReadProperty("NonTaxableEquipmentRental", true);
                return this._nonTaxableEquipmentRental;
            }
            set
            {
                CanWriteProperty("NonTaxableEquipmentRental", true);
                if (!this._nonTaxableEquipmentRental.Equals(value))
                {
                    this._nonTaxableEquipmentRental = value;
                    PropertyHasChanged("NonTaxableEquipmentRental");
                }
            }
        }
        /// <summary>
        /// Gets or sets the non taxable others.
        /// </summary>
        /// <value>The non taxable others.</value>
        public decimal NonTaxableOther
        {
            // Non-taxable other charges; zero is saved as NULL.
            get
            {
                CanReadProperty("NonTaxableOther", true);
                return this._nonTaxableOther;
            }
            set
            {
                CanWriteProperty("NonTaxableOther", true);
                if (!this._nonTaxableOther.Equals(value))
                {
                    this._nonTaxableOther = value;
                    PropertyHasChanged("NonTaxableOther");
                }
            }
        }
        /// <summary>
        /// Gets or sets the non taxable total.
        /// </summary>
        /// <value>The non taxable total.</value>
        public decimal NonTaxableTotal
        {
            // SetTotalValues sets this to NonTaxableEquipmentRental plus NonTaxableOther.
            get
            {
                CanReadProperty("NonTaxableTotal", true);
                return this._nonTaxableTotal;
            }
            set
            {
                CanWriteProperty("NonTaxableTotal", true);
                if (!this._nonTaxableTotal.Equals(value))
                {
                    this._nonTaxableTotal = value;
                    PropertyHasChanged("NonTaxableTotal");
                }
            }
        }
        /// <summary>
        /// Gets or sets the tax equipment rental.
        /// </summary>
        /// <value>The tax equipment rental.</value>
        public decimal TaxEquipmentRental
        {
            get
            {
                CanReadProperty("TaxEquipmentRental", true);
                return this._taxEquipmentRental;
            }
            set
            {
                CanWriteProperty("TaxEquipmentRental", true);
                if (!this._taxEquipmentRental.Equals(value))
                {
                    this._taxEquipmentRental = value;
                    PropertyHasChanged("TaxEquipmentRental");
                }
            }
        }
        /// <summary>
        /// Gets or sets the tax other.
        /// </summary>
        /// <value>The tax other.</value>
        public decimal TaxOther
        {
            get
            {
                CanReadProperty("TaxOther", true);
                return this._taxOther;
            }
            set
            {
                CanWriteProperty("TaxOther", true);
                if (!this._taxOther.Equals(value))
                {
                    this._taxOther = value;
                    PropertyHasChanged("TaxOther");
                }
            }
        }
        /// <summary>
        /// Gets or sets the tax total.
        /// </summary>
        /// <value>The tax total.</value>
        public decimal TaxTotal
        {
            // SetTotalValues sets this to TaxEquipmentRental plus TaxOther.
            get
            {
                CanReadProperty("TaxTotal", true);
                return this._taxTotal;
            }
            set
            {
                CanWriteProperty("TaxTotal", true);
                if (!this._taxTotal.Equals(value))
                {
                    this._taxTotal = value;
                    PropertyHasChanged("TaxTotal");
                }
            }
        }
        /// <summary>
        /// Gets or sets the total equipment rental.
        /// </summary>
        /// <value>The total equipment rental.</value>
        public decimal TotalEquipmentRental
        {
            // SetTotalValues sets this to taxable plus non-taxable plus tax for equipment.
            get
            {
                CanReadProperty("TotalEquipmentRental", true);
                return this._totalEquipmentRental;
            }
            set
            {
                CanWriteProperty("TotalEquipmentRental", true);
                if (!this._totalEquipmentRental.Equals(value))
                {
                    this._totalEquipmentRental = value;
                    PropertyHasChanged("TotalEquipmentRental");
                }
            }
        }
        /// <summary>
        /// Gets or sets the total other.
        /// </summary>
        /// <value>The total other.</value>
        public decimal TotalOther
        {
            // SetTotalValues sets this to taxable plus non-taxable plus tax for other charges.
            get
            {
                CanReadProperty("TotalOther", true);
                return this._totalOther;
            }
            set
            {
                CanWriteProperty("TotalOther", true);
                if (!this._totalOther.Equals(value))
                {
                    this._totalOther = value;
                    PropertyHasChanged("TotalOther");
                }
            }
        }
        /// <summary>
        /// Gets or sets the total total.
        /// </summary>
        /// <value>The total total.</value>
        public decimal TotalTotal
        {
            // SetTotalValues sets this to the taxable, non-taxable and tax totals added together.
            get
            {
                CanReadProperty("TotalTotal", true);
                return this._totalTotal;
            }
            set
            {
                CanWriteProperty("TotalTotal", true);
                if (!this._totalTotal.Equals(value))
                {
                    this._totalTotal = value;
                    PropertyHasChanged("TotalTotal");
                }
            }
        }
        /// <summary>
        /// Gets or sets the payments terms id.
        /// </summary>
        /// <value>The payments terms id.</value>
        public int PaymenttermsId
        {
            // Payment terms and price level IDs are sent as-is, so 0 stays 0 in the database.
            get
            {
                CanReadProperty("PaymenttermsId", true);
                return this._paymenttermsId;
            }
            set
            {
                CanWriteProperty("PaymenttermsId", true);
                if (!this._paymenttermsId.Equals(value))
                {
                    this._paymenttermsId = value;
                    PropertyHasChanged("PaymenttermsId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the price level id.
        /// </summary>
        /// <value>The price level id.</value>
        public int PricelevelId
        {
            get
            {
                CanReadProperty("PricelevelId", true);
                return this._pricelevelId;
            }
            set
            {
                CanWriteProperty("PricelevelId", true);
                if (!this._pricelevelId.Equals(value))
                {
                    this._pricelevelId = value;
                    PropertyHasChanged("PricelevelId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the due date.
        /// </summary>
        /// <value>The due date.</value>
        public DateTime DueDate
        {
            // Compared with and written into the SmartDate in place; SetCustomerInformation uses
            // this setter.
            get
            {
                CanReadProperty("DueDate", true);
                return this._dueDate.Date;
            }
            set
            {
                CanWriteProperty("DueDate", true);
                if (!this._dueDate.Equals(value))
                {
                    this._dueDate.Date = value;
                    PropertyHasChanged("DueDate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the due date string.
        /// </summary>
        /// <value>The due date string.</value>
        public string DueDateString
        {
            // Text view of the due date; an empty string clears it and it saves as DBNull.
            get
            {
                CanReadProperty("DueDateString", true);
                return this._dueDate.Text;
            }
            set
            {
                CanWriteProperty("DueDateString", true);
                if (value == null) { value = string.Empty; }
                if (!this._dueDate.Equals(value))
                {
                    this._dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the available credit.
        /// </summary>
        /// <value>The available credit.</value>
        public decimal AvailableCredit
        {
            // Available credit and balance are saved as NULL when zero and load back as zero.
            get
            {
                CanReadProperty("AvailableCredit", true);
                return this._availableCredit;
            }
            set
            {
                CanWriteProperty("AvailableCredit", true);
                if (!this._availableCredit.Equals(value))
                {
                    this._availableCredit = value;
                    PropertyHasChanged("AvailableCredit");
                }
            }
        }
        /// <summary>
        /// Gets or sets the balance.
        /// </summary>
        /// <value>The balance.</value>
        public decimal Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return this._balance;
            }
            set
            {
                CanWriteProperty("Balance", true);
                if (!this._balance.Equals(value))
                {
                    this._balance = value;
                    PropertyHasChanged("Balance");
                }
            }
        }
        /// <summary>
        /// Gets or sets the tax rate.
        /// </summary>
        /// <value>The tax rate.</value>
        public decimal TaxRate
        {
            // Stored and saved only; the BODS tax in this class comes from the details, not from
            // this rate.
            get
            {
                CanReadProperty("TaxRate", true);
                return this._taxRate;
            }
            set
            {
                CanWriteProperty("TaxRate", true);
                if (!this._taxRate.Equals(value))
                {
                    this._taxRate = value;
                    PropertyHasChanged("TaxRate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the taxstatus id.
        /// </summary>
        /// <value>The taxstatus id.</value>
        public int TaxstatusId
        {
            // Set from the customer's tax status by SetCustomerInformation; 0 is saved as NULL.
            get
            {
                CanReadProperty("TaxstatusId", true);
                return this._taxstatusId;
            }
            set
            {
                CanWriteProperty("TaxstatusId", true);
                if (!this._taxstatusId.Equals(value))
                {
                    this._taxstatusId = value;
                    PropertyHasChanged("TaxstatusId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>The created by.</value>
        public string CreatedBy
        {
            // Required and limited to 50 characters, so setting null, which becomes empty, breaks
            // the required rule.
            get
            {
                CanReadProperty("CreatedBy", true);
                return this._createdBy;
            }
            set
            {
                CanWriteProperty("CreatedBy", true);
                if (value == null) { value = string.Empty; }
                if (!this._createdBy.Equals(value))
                {
                    this._createdBy = value;
                    PropertyHasChanged("CreatedBy");
                }
            }
        }
        /// <summary>
        /// Gets the created by date.
        /// </summary>
        /// <value>The created by date.</value>
        public DateTime CreatedByDate
        {
            // Read-only date view; only the string property below changes the created date.
            get
            {
                CanReadProperty("CreatedByDate", true);
                return this._createdByDate.Date;
            }
        }
        /// <summary>
        /// Gets or sets the created by date string.
        /// </summary>
        /// <value>The created by date string.</value>
        public string CreatedByDateString
        {
            // Required by AddCommonRules, so clearing it leaves the document invalid.
            get
            {
                CanReadProperty("CreatedByDateString", true);
                return this._createdByDate.Text;
            }
            set
            {
                CanWriteProperty("CreatedByDateString", true);
                if (value == null) { value = string.Empty; }
                if (!this._createdByDate.Equals(value))
                {
                    this._createdByDate.Text = value;
                    PropertyHasChanged("CreatedByDateString");
                }
            }
        }
        /// <summary>
        /// Gets or sets the last modified by.
        /// </summary>
        /// <value>The last modified by.</value>
        public string LastModifiedBy
        {
            // ExecuteUpdate overwrites this with the current user's name before each update, so a
            // value set here is kept only until the next update.
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return this._lastModifiedBy;
            }
                set
                {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) { value = string.Empty; }
                if (!this._lastModifiedBy.Equals(value))
                {
                    this._lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        /// <summary>
        /// Gets the last modified date.
        /// </summary>
        /// <value>The last modified date.</value>
        public DateTime LastModifiedDate
        {
            // ExecuteUpdate replaces this with the current date and time before each update.
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return this._lastModifiedDate.Date;
            }
        }
        /// <summary>
        /// Gets or sets the last modified date string.
        /// </summary>
        /// <value>The last modified date string.</value>
        public string LastModifiedDateString
        {
            // Required like the created date string; clearing it leaves the document invalid.
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return this._lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) { value = string.Empty; }
                if (!this._lastModifiedDate.Equals(value))
                {
                    this._lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        /// <summary>
        /// Gets or sets whether or not the document has been settled.
        /// </summary>
        /// <value>The is settled.</value>
        public bool IsSettled
        {
            // Sent as-is in both save paths.
            get
            {
                CanReadProperty("IsSettled", true);
                return this._isSettled;
            }
            set
            {
                CanWriteProperty("IsSettled", true);
                if (!this._isSettled.Equals(value))
                {
                    this._isSettled = value;
                    PropertyHasChanged("IsSettled");
                }
            }
        }


        /// <summary>
        /// Gets the rental document details. 
        /// </summary>
        /// <value>RentalDocumentDetails</value>
        public RentalDocumentDetails Details
        {
            // Returns the live list, not a copy; the list object itself is replaced when
            // FetchChildren loads.
            get
            {
                CanReadProperty("Details", true);
                return this._details;
            }
        }

        /// <summary>
        /// Gets the rental contract notes. 
        /// </summary>
        /// <value>RentalContractNotes</value>
        public RentalContractNotes Notes
        {
            // Returns the live notes list with no permission check.
            get
            {
                return this._contractNotes;
            }
        }

        /// <summary>
        /// Gets whether the object is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Valid only when this object's own rules pass and the details list reports valid;
                // the contract notes are not part of this test.
                return base.IsValid && this._details.IsValid;
            }
        }

        /// <summary>
        /// Gets whether the object is dirty.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // Dirty when the header, any detail or any contract note has changed. Update
                // checks base.IsDirty separately to skip the header row when only children
                // changed.
                return base.IsDirty || _details.IsDirty || _contractNotes.IsDirty;
            }
        }
        #region BO Boilerplate
        //*********************************************
        //
        // Public Overridden Methods
        //
        //*********************************************
        protected override object GetIdValue()
        {
            // The CSLA base class uses this value for identity, so every unsaved document reports
            // 0 until it is inserted.
            return _rentaldocumentId;
        }

        //*********************************************
        //
        // Validation Rules
        //
        //*********************************************

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Registers max-length rules for the text properties and required rules for the audit
        /// fields. Rules are keyed by property name string, so renaming a property without changing
        /// its name here stops PropertyHasChanged from rerunning that rule.
        /// </summary>
        private void AddCommonRules()
        {
            // This is where you add commonly used Validation Rules.
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("SubFor", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerPONumber", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerDOTNumber", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserReference", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Memo", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerName", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerAddress1", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerAddress2", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerCity", 60));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerState", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerZip", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerContact", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorName", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorAddress1", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorAddress2", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorCity", 60));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorState", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorZip", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorDLNumber", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorDLState", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorDLType", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorOther", 255));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("OperatorPhone", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationOfUse", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("InsuranceCarrier", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("InsuranceContact", 50));
            // Required rules on the audit name and its date text; with the constructor defaults
            // these pass as long as the current identity has a name.
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringRequired), "CreatedBy");
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringRequired), "CreatedByDateString");
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringRequired), "LastModifiedBy");
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringRequired), "LastModifiedDateString");
           
            // The override date and time are checked only for length, not for format.
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("DueOverrideDate", 50));
            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("DueOverrideTime", 50));

            ValidationRules.AddRule(new Csla.Validation.RuleHandler(Csla.Validation.CommonRules.StringMaxLength),
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Commodity", 255));
        }
       
        /// <summary>
        /// Common rules are registered first, then the custom set, which adds none.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
       
        /// <summary>
        /// No role rules are declared here for the read and write checks used by the properties.
        /// </summary>
        protected override void AddAuthorizationRules()
        {

        }
        //*********************************************
        //
        // Factory Methods
        //
        //*********************************************
        /// <summary>
        /// Instantiates a new RentalDocument object.
        /// </summary>
        /// <returns>RentalDocument.</returns>
        internal static RentalDocument NewRentalDocument()
        {
            
            // Internal factory, so only code in this assembly creates new documents.
            return new RentalDocument();
        }

        /// <summary>
        /// Gets a rental document from the specified data reader.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns>RentalDocument.</returns>
        internal static RentalDocument GetRentalDocument(SafeDataReader dr)
        {
            // Builds from the current row of a reader positioned on the header result set, which
            // must be followed by the detail, rate, usage, operator, note and contract-note result
            // sets in that order.
            return new RentalDocument(dr);
        }


        #endregion

        #region BOInit & Fetch

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalDocument"/> class.
        /// </summary>
        private RentalDocument()
        {
            // Running all rules at construction makes a new document's broken rules visible right
            // away. Marking it a child means it is saved through the Insert and Update methods
            // with a caller's transaction rather than on its own.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalDocument"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private RentalDocument(SafeDataReader dr)
        {
            // Marked as child before loading, so the fetched object is a child from the start.
            MarkAsChild();
            Fetch(dr);
        }
        /// <summary>
        /// Loads the object and its children.
        /// </summary>
        /// <param name="dr">Data Reader.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Header values are loaded, then MarkOld clears the new and dirty flags, the rules are
            // checked on the loaded values, and only then are the children read from the following
            // result sets.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads the object's values.
        /// </summary>
        /// <param name="dr">Data Reader.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // value properties
            _rentaldocumentId = dr.GetInt32("RentalDocument_ID");
            // SafeDataReader returns 0, false or an empty string for NULL columns, which is how
            // values saved as NULL come back as zero or empty.
            _documentId = dr.GetInt32("Document_ID");
            _locationId = dr.GetInt32("Location_ID");
            _documentType = (RentalMaster.eDocumentType)dr.GetInt32("DocumentType");
            _isSettled = dr.GetBoolean("IsSettled");

            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _customerId = dr.GetInt32("Customer_ID");
            _customertypeId = dr.GetInt32("CustomerType_ID");
            // Stored integers are cast straight to the enums.
            _contractStatus = (RentalMaster.eStatus)dr.GetInt32("ContractStatus");
            _salesmanId = dr.GetInt32("Salesman_ID");
            _subFor = dr.GetString("SubFor");
            // Each SmartDate is read with the emptyIsMin setting of the field's initial value, so
            // a NULL date loads as empty and behaves like an unset one.
            _contractDate = dr.GetSmartDate("ContractDate", _contractDate.EmptyIsMin);
            _customerPONumber = dr.GetString("CustomerPONumber");
            // CustomerPO_ID is read on its own in this try block: if the column is absent or can't
            // be read as an integer, the field becomes 0 and the rest of the row still loads.
            try
            {
                _customerPOId = dr.GetInt32("CustomerPO_ID");
            }
            catch
            {
                _customerPOId = 0;
            }

            _customerDOTNumber = dr.GetString("CustomerDOTNumber");
            _userReference = dr.GetString("UserReference");
            _adjustForPreviousBillings = dr.GetBoolean("AdjustForPreviousBillings");
            _memo = dr.GetString("Memo");
            _customerName = dr.GetString("CustomerName");
            _customerAddress1 = dr.GetString("CustomerAddress1");
            _customerAddress2 = dr.GetString("CustomerAddress2");
            _customerCity = dr.GetString("CustomerCity");
            _customerState = dr.GetString("CustomerState");
            _customerZip = dr.GetString("CustomerZip");
            _customerContact = dr.GetString("CustomerContact");
            _operatorId = dr.GetInt32("Operator_ID");
            _operatorName = dr.GetString("OperatorName");
            _operatorAddress1 = dr.GetString("OperatorAddress1");
            _operatorAddress2 = dr.GetString("OperatorAddress2");
            _operatorCity = dr.GetString("OperatorCity");
            _operatorState = dr.GetString("OperatorState");
            _operatorZip = dr.GetString("OperatorZip");
            _operatorDLNumber = dr.GetString("OperatorDLNumber");
            _operatorDLState = dr.GetString("OperatorDLState");
            _operatorDLExpiration = dr.GetSmartDate("OperatorDLExpiration", _operatorDLExpiration.EmptyIsMin);
            _operatorDLType = dr.GetString("OperatorDLType");
            _operatorBirthDate = dr.GetSmartDate("OperatorBirthDate", _operatorBirthDate.EmptyIsMin);
            _operatorOther = dr.GetString("OperatorOther");
            _operatorPhone = dr.GetString("OperatorPhone");
            _rentalperiodId = dr.GetInt32("RentalPeriod_ID");
            _rentalPeriodQuantity = dr.GetDecimal("RentalPeriodQuantity");
            _rentalPeriodDateOut = dr.GetSmartDate("RentalPeriodDateOut", _rentalPeriodDateOut.EmptyIsMin);
            _rentalPeriodDateDue = dr.GetSmartDate("RentalPeriodDateDue", _rentalPeriodDateDue.EmptyIsMin);
            _rentalPeriodDateIn = dr.GetSmartDate("RentalPeriodDateIn", _rentalPeriodDateIn.EmptyIsMin);
            _locationOfUse = dr.GetString("LocationOfUse");
            _insuranceCarrier = dr.GetString("InsuranceCarrier");
            _insuranceContact = dr.GetString("InsuranceContact");
            _insuranceExpirationDate = dr.GetSmartDate("InsuranceExpirationDate", _insuranceExpirationDate.EmptyIsMin);
            _taxableEquipmentRental = dr.GetDecimal("TaxableEquipmentRental");
            _taxableOther = dr.GetDecimal("TaxableOther");
            _taxableTotal = dr.GetDecimal("TaxableTotal");
            _nonTaxableEquipmentRental = dr.GetDecimal("NonTaxableEquipmentRental");
            _nonTaxableOther = dr.GetDecimal("NonTaxableOther");
            _nonTaxableTotal = dr.GetDecimal("NonTaxableTotal");
            _taxEquipmentRental = dr.GetDecimal("TaxEquipmentRental");
            _taxOther = dr.GetDecimal("TaxOther");
            _taxTotal = dr.GetDecimal("TaxTotal");
            _totalEquipmentRental = dr.GetDecimal("TotalEquipmentRental");
            _totalOther = dr.GetDecimal("TotalOther");
            _totalTotal = dr.GetDecimal("TotalTotal");
            _paymenttermsId = dr.GetInt32("PaymentTerms_ID");
            _pricelevelId = dr.GetInt32("PriceLevel_ID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _availableCredit = dr.GetDecimal("AvailableCredit");
            _balance = dr.GetDecimal("Balance");
            _taxRate = dr.GetDecimal("TaxRate");
            _taxstatusId = dr.GetInt32("TaxStatus_ID");
            _createdBy = dr.GetString("Created_By");
            _createdByDate = dr.GetSmartDate("Created_By_Date", _createdByDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Read through the indexer and cast to bytes, unlike the typed getters around it.
            _checkStamp = (byte[])dr["CheckStamp"];

            //This will return 1900/1/1 if no invoices.
            _lastInvoiceDate = dr.GetSmartDate("LastInvoiceDate", _lastInvoiceDate.EmptyIsMin);


            // BODS amounts, override strings and insurance IDs follow the same NULL-to-default
            // reading.
            _bodsNonTaxableAmount = dr.GetDecimal("BODSNonTaxableAmount");
            _bodsTaxableAmount = dr.GetDecimal("BODSTaxableAmount");
            _dueOverrideDate = dr.GetString("DueOverrideDate");
            _dueOverrideTime = dr.GetString("DueOverrideTime");

            _insurance1Id = dr.GetInt32("Insurance1ID");
            _insurance2Id = dr.GetInt32("Insurance2ID");

            _ins1Type = dr.GetString("Ins1Type");
            _ins1Carrier = dr.GetString("Ins1Carrier");
            _ins1Policy = dr.GetString("Ins1Policy");
            _ins1ContactName = dr.GetString("Ins1ContactName");
            _ins1ContactPhone = dr.GetString("Ins1ContactPhone");
            _ins1ExpDate = dr.GetSmartDate("Ins1ExpDate", _ins1ExpDate.EmptyIsMin);

            _ins2Type = dr.GetString("Ins2Type");
            _ins2Carrier = dr.GetString("Ins2Carrier");
            _ins2Policy = dr.GetString("Ins2Policy");
            _ins2ContactName = dr.GetString("Ins2ContactName");
            _ins2ContactPhone = dr.GetString("Ins2ContactPhone");
            _ins2ExpDate = dr.GetSmartDate("Ins2ExpDate", _ins2ExpDate.EmptyIsMin);

            _commodity = dr.GetString("Commodity");
            _rentalPeriodDesc = dr.GetString("RentalPeriodDesc");

            _billingFreq = dr.GetInt32("BillingFreq");

            _ins1PolicyLimit = dr.GetString("Ins1PolicyLimit");
            _ins1PolicyDeductible = dr.GetString("Ins1PolicyDeductible");
            _ins2PolicyLimit = dr.GetString("Ins2PolicyLimit");
            _ins2PolicyDeductible = dr.GetString("Ins2PolicyDeductible");

            _MfgCreditAuthorization =  dr.GetString("MfgCreditAuthorization"); 
            _MfgCreditTypeID = dr.GetInt32("MfgCreditTypeID");

            _recurringBilling = dr.GetBoolean("RecurringBilling");

            _shipAddress1 = dr.GetString("ShipAddress1");
            _shipAddress2 = dr.GetString("ShipAddress2");
            _shipCity = dr.GetString("ShipCity");
            _shipState = dr.GetString("ShipState");
            _shipZip = dr.GetString("ShipZip");
            _shipContact = dr.GetString("ShipContact");

            _accountingOverride = dr.GetInt32("AccountingOverride");
            _accountingOverrideString = dr.GetString("AccountingOverrideString");
            // These four reads share one try block: if any one fails, the ones before it keep
            // their loaded values and the rest keep their defaults. For example, a failure on
            // ContractTypeID leaves SubWGID loaded and both text fields empty.
            try
            {
                _subWGID = dr.GetInt32("SubWGID");
                _contractTypeID = dr.GetInt32("ContractTypeID");
                _subWGIDDescription = dr.GetString("SubWGIDDescription");
                _contractTypeName = dr.GetString("ContractTypeName");
            }
            catch { }
            
        }
        /// <summary>
        /// Loads the child objects for the fetch process.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private void FetchChildren(SafeDataReader dr)
        {

            //primary detail
            dr.NextResult();
            // After advancing to the second result set, the detail list is built from it,
            // replacing the empty list made at construction.
            _details = RentalDocumentDetails.GetRentalDocumentDetails(dr);

            // Loaded lines get the header's recurring flag and period description, so every line
            // agrees with the header after a fetch.
            foreach (RentalDocumentDetail x in _details)
            {
                x.Recurring = this.RecurringBilling;
                x.RecurringPeriod = this.RentalPeriodDesc;
            }

            //detail rates
            dr.NextResult();
            // Each rate row names its detail by RentalDocumentDetail_ID; FindById looks it up in
            // the list just loaded and hands the row to that line, so every row must belong to a
            // detail from the previous result set.
            while (dr.Read())
            {
                _details.FindById(dr.GetInt32("RentalDocumentDetail_ID")).LoadChildRate(dr);
            }
            //detail usage
            dr.NextResult();
            // Usage rows are attached to their lines the same way.
            while (dr.Read())
            {
                _details.FindById(dr.GetInt32("RentalDocumentDetail_ID")).LoadChildUsage(dr);
            }

            //detail operator
            dr.NextResult();
            // Operator rows are attached to their lines the same way.
            while (dr.Read())
            {
                _details.FindById(dr.GetInt32("RentalDocumentDetail_ID")).LoadChildOperator(dr);
            }

            //detail notes.
            dr.NextResult();
            // Note rows are attached to their lines the same way.
            while (dr.Read())
            {
                _details.FindById(dr.GetInt32("RentalDocumentDetail_ID")).LoadChildNote(dr);

            }

            // The last result set holds the contract notes for the whole document.
            dr.NextResult();
            _contractNotes = RentalContractNotes.GetRentalContractNotes(dr);

        }

        #endregion

        #region BOData

        /// <summary>
        /// Inserts the object and its children.
        /// </summary>
        /// <param name="tr">Transaction.</param>
        /// <param name="parent">Parent.</param>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // Nothing is written unless the header or a child is dirty.
            if (!IsDirty) { return; }

            // The header row is inserted first, so the new key and check stamp are on this object
            // before UpdateChildren passes it to the child lists.
            ExecuteInsert(tr, parent);
            // MarkOld clears the header's new and dirty flags; the children still save afterwards
            // because they track their own state.
            MarkOld();
            UpdateChildren(tr);

        }

        /// <summary>
        /// Runs the insert stored procedure.
        /// </summary>
        /// <param name="tr">Transaction.</param>
        /// <param name="parent">Parent.</param>
        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            // The command runs on the transaction's connection, and SqlClient requires the
            // Transaction property to be set for a command on a connection with an open local
            // transaction.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalDocument";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();

                // Both output parameters are read only after execution: the new key and the first
                // check stamp.
                _rentaldocumentId =  (int)cm.Parameters["@NewRentalDocument_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;

            }
        }


        void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The parent supplies the document ID, which is also stored on this object.
            _documentId = parent.DocumentID;
            cm.Parameters.AddWithValue("@Document_ID", this._documentId);
            cm.Parameters.AddWithValue("@Location_ID", this._locationId);
            cm.Parameters.AddWithValue("@DocumentType", this._documentType);
            cm.Parameters.AddWithValue("@IsSettled", this._isSettled);


            cm.Parameters.AddWithValue("@TaxGroup_ID", this._taxgroupId);
            cm.Parameters.AddWithValue("@Customer_ID", this._customerId);
            // Zero IDs and empty strings are sent as DBNull, so the database gets NULL rather than
            // 0 or an empty string; SafeDataReader turns them back into 0 and empty on fetch.
            if (this._customertypeId != 0) { cm.Parameters.AddWithValue("@CustomerType_ID", this._customertypeId); }
            else { cm.Parameters.AddWithValue("@CustomerType_ID", DBNull.Value); }
            if (this._contractStatus != 0) { cm.Parameters.AddWithValue("@ContractStatus", this._contractStatus); }
            else { cm.Parameters.AddWithValue("@ContractStatus", DBNull.Value); }
            if (this._salesmanId != 0) { cm.Parameters.AddWithValue("@Salesman_ID", this._salesmanId); }
            else { cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value); }
            if (this._subFor.Length > 0) { cm.Parameters.AddWithValue("@SubFor", this._subFor); }
            else { cm.Parameters.AddWithValue("@SubFor", DBNull.Value); }
            // SmartDate.DBValue gives DBNull for an empty date and the date otherwise.
            cm.Parameters.AddWithValue("@ContractDate", this._contractDate.DBValue);
            if (this._customerPONumber.Length > 0) { cm.Parameters.AddWithValue("@CustomerPONumber", this._customerPONumber); }
            else { cm.Parameters.AddWithValue("@CustomerPONumber", DBNull.Value); }

            // Sent as-is, zero included.
            cm.Parameters.AddWithValue("@CustomerPOID", this._customerPOId);


            if (this._customerDOTNumber.Length > 0) { cm.Parameters.AddWithValue("@CustomerDOTNumber", this._customerDOTNumber); }
            else { cm.Parameters.AddWithValue("@CustomerDOTNumber", DBNull.Value); }
            if (this._userReference.Length > 0) { cm.Parameters.AddWithValue("@UserReference", this._userReference); }
            else { cm.Parameters.AddWithValue("@UserReference", DBNull.Value); }
            // Only true is sent as a value; false goes as NULL.
            if (this._adjustForPreviousBillings) { cm.Parameters.AddWithValue("@AdjustForPreviousBillings", this._adjustForPreviousBillings); }
            else { cm.Parameters.AddWithValue("@AdjustForPreviousBillings", DBNull.Value); }
            if (this._memo.Length > 0) { cm.Parameters.AddWithValue("@Memo", this._memo); }
            else { cm.Parameters.AddWithValue("@Memo", DBNull.Value); }
            if (this._customerName.Length > 0) { cm.Parameters.AddWithValue("@CustomerName", this._customerName); }
            else { cm.Parameters.AddWithValue("@CustomerName", DBNull.Value); }
            if (this._customerAddress1.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress1", this._customerAddress1); }
            else { cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value); }
            if (this._customerAddress2.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress2", this._customerAddress2); }
            else { cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value); }
            if (this._customerCity.Length > 0) { cm.Parameters.AddWithValue("@CustomerCity", this._customerCity); }
            else { cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value); }
            if (this._customerState.Length > 0) { cm.Parameters.AddWithValue("@CustomerState", this._customerState); }
            else { cm.Parameters.AddWithValue("@CustomerState", DBNull.Value); }
            if (this._customerZip.Length > 0) { cm.Parameters.AddWithValue("@CustomerZip", this._customerZip); }
            else { cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value); }
            if (this._customerContact.Length > 0) { cm.Parameters.AddWithValue("@CustomerContact", this._customerContact); }
            else { cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value); }
            // The operator ID is always sent, even as 0.
            cm.Parameters.AddWithValue("@Operator_ID", this._operatorId);
            if (this._operatorName.Length > 0) { cm.Parameters.AddWithValue("@OperatorName", this._operatorName); }
            else { cm.Parameters.AddWithValue("@OperatorName", DBNull.Value); }
            if (this._operatorAddress1.Length > 0) { cm.Parameters.AddWithValue("@OperatorAddress1", this._operatorAddress1); }
            else { cm.Parameters.AddWithValue("@OperatorAddress1", DBNull.Value); }
            if (this._operatorAddress2.Length > 0) { cm.Parameters.AddWithValue("@OperatorAddress2", this._operatorAddress2); }
            else { cm.Parameters.AddWithValue("@OperatorAddress2", DBNull.Value); }
            if (this._operatorCity.Length > 0) { cm.Parameters.AddWithValue("@OperatorCity", this._operatorCity); }
            else { cm.Parameters.AddWithValue("@OperatorCity", DBNull.Value); }
            if (this._operatorState.Length > 0) { cm.Parameters.AddWithValue("@OperatorState", this._operatorState); }
            else { cm.Parameters.AddWithValue("@OperatorState", DBNull.Value); }
            if (this._operatorZip.Length > 0) { cm.Parameters.AddWithValue("@OperatorZip", this._operatorZip); }
            else { cm.Parameters.AddWithValue("@OperatorZip", DBNull.Value); }
            if (this._operatorDLNumber.Length > 0) { cm.Parameters.AddWithValue("@OperatorDLNumber", this._operatorDLNumber); }
            else { cm.Parameters.AddWithValue("@OperatorDLNumber", DBNull.Value); }
            if (this._operatorDLState.Length > 0) { cm.Parameters.AddWithValue("@OperatorDLState", this._operatorDLState); }
            else { cm.Parameters.AddWithValue("@OperatorDLState", DBNull.Value); }
            cm.Parameters.AddWithValue("@OperatorDLExpiration", this._operatorDLExpiration.DBValue);
            if (this._operatorDLType.Length > 0) { cm.Parameters.AddWithValue("@OperatorDLType", this._operatorDLType); }
            else { cm.Parameters.AddWithValue("@OperatorDLType", DBNull.Value); }
            cm.Parameters.AddWithValue("@OperatorBirthDate", this._operatorBirthDate.DBValue);
            if (this._operatorOther.Length > 0) { cm.Parameters.AddWithValue("@OperatorOther", this._operatorOther); }
            else { cm.Parameters.AddWithValue("@OperatorOther", DBNull.Value); }
            if (this._operatorPhone.Length > 0) { cm.Parameters.AddWithValue("@OperatorPhone", this._operatorPhone); }
            else { cm.Parameters.AddWithValue("@OperatorPhone", DBNull.Value); }
            if (this._rentalperiodId != 0) { cm.Parameters.AddWithValue("@RentalPeriod_ID", this._rentalperiodId); }
            else { cm.Parameters.AddWithValue("@RentalPeriod_ID", DBNull.Value); }
            // A rental period quantity of 0 becomes NULL; the default of 1 is sent as 1.
            if (this._rentalPeriodQuantity != 0) { cm.Parameters.AddWithValue("@RentalPeriodQuantity", this._rentalPeriodQuantity); }
            else { cm.Parameters.AddWithValue("@RentalPeriodQuantity", DBNull.Value); }
            cm.Parameters.AddWithValue("@RentalPeriodDateOut", this._rentalPeriodDateOut.DBValue);
            cm.Parameters.AddWithValue("@RentalPeriodDateDue", this._rentalPeriodDateDue.DBValue);
            cm.Parameters.AddWithValue("@RentalPeriodDateIn", this._rentalPeriodDateIn.DBValue);
            if (this._locationOfUse.Length > 0) { cm.Parameters.AddWithValue("@LocationOfUse", this._locationOfUse); }
            else { cm.Parameters.AddWithValue("@LocationOfUse", DBNull.Value); }
            if (this._insuranceCarrier.Length > 0) { cm.Parameters.AddWithValue("@InsuranceCarrier", this._insuranceCarrier); }
            else { cm.Parameters.AddWithValue("@InsuranceCarrier", DBNull.Value); }
            if (this._insuranceContact.Length > 0) { cm.Parameters.AddWithValue("@InsuranceContact", this._insuranceContact); }
            else { cm.Parameters.AddWithValue("@InsuranceContact", DBNull.Value); }
            cm.Parameters.AddWithValue("@InsuranceExpirationDate", this._insuranceExpirationDate.DBValue);
            // Each stored total is sent as NULL when zero, so a zero total loads back as 0.
            if (this._taxableEquipmentRental != 0) { cm.Parameters.AddWithValue("@TaxableEquipmentRental", this._taxableEquipmentRental); }
            else { cm.Parameters.AddWithValue("@TaxableEquipmentRental", DBNull.Value); }
            if (this._taxableOther != 0) { cm.Parameters.AddWithValue("@TaxableOther", this._taxableOther); }
            else { cm.Parameters.AddWithValue("@TaxableOther", DBNull.Value); }
            if (this._taxableTotal != 0) { cm.Parameters.AddWithValue("@TaxableTotal", this._taxableTotal); }
            else { cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value); }
            if (this._nonTaxableEquipmentRental != 0) { cm.Parameters.AddWithValue("@NonTaxableEquipmentRental", this._nonTaxableEquipmentRental); }
            else { cm.Parameters.AddWithValue("@NonTaxableEquipmentRental", DBNull.Value); }
            if (this._nonTaxableOther != 0) { cm.Parameters.AddWithValue("@NonTaxableOther", this._nonTaxableOther); }
            else { cm.Parameters.AddWithValue("@NonTaxableOther", DBNull.Value); }
            if (this._nonTaxableTotal != 0) { cm.Parameters.AddWithValue("@NonTaxableTotal", this._nonTaxableTotal); }
            else { cm.Parameters.AddWithValue("@NonTaxableTotal", DBNull.Value); }
            if (this._taxEquipmentRental != 0) { cm.Parameters.AddWithValue("@TaxEquipmentRental", this._taxEquipmentRental); }
            else { cm.Parameters.AddWithValue("@TaxEquipmentRental", DBNull.Value); }
            if (this._taxOther != 0) { cm.Parameters.AddWithValue("@TaxOther", this._taxOther); }
            else { cm.Parameters.AddWithValue("@TaxOther", DBNull.Value); }
            if (this._taxTotal != 0) { cm.Parameters.AddWithValue("@TaxTotal", this._taxTotal); }
            else { cm.Parameters.AddWithValue("@TaxTotal", DBNull.Value); }
            if (this._totalEquipmentRental != 0) { cm.Parameters.AddWithValue("@TotalEquipmentRental", this._totalEquipmentRental); }
            else { cm.Parameters.AddWithValue("@TotalEquipmentRental", DBNull.Value); }
            if (this._totalOther != 0) { cm.Parameters.AddWithValue("@TotalOther", this._totalOther); }
            else { cm.Parameters.AddWithValue("@TotalOther", DBNull.Value); }
            if (this._totalTotal != 0) { cm.Parameters.AddWithValue("@TotalTotal", this._totalTotal); }
            else { cm.Parameters.AddWithValue("@TotalTotal", DBNull.Value); }
            // Payment terms, price level and the due date are sent without the zero test.
            cm.Parameters.AddWithValue("@PaymentTerms_ID", this._paymenttermsId);
            cm.Parameters.AddWithValue("@PriceLevel_ID", this._pricelevelId);
            cm.Parameters.AddWithValue("@DueDate", this._dueDate.DBValue);
            if (this._availableCredit != 0) { cm.Parameters.AddWithValue("@AvailableCredit", this._availableCredit); }
            else { cm.Parameters.AddWithValue("@AvailableCredit", DBNull.Value); }
            if (this._balance != 0) { cm.Parameters.AddWithValue("@Balance", this._balance); }
            else { cm.Parameters.AddWithValue("@Balance", DBNull.Value); }
            if (this._taxRate != 0) { cm.Parameters.AddWithValue("@TaxRate", this._taxRate); }
            else { cm.Parameters.AddWithValue("@TaxRate", DBNull.Value); }
            if (this._taxstatusId != 0) { cm.Parameters.AddWithValue("@TaxStatus_ID", this._taxstatusId); }
            else { cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value); }
            if (_bodsTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSTaxableAmount", this._bodsTaxableAmount); }
            else { cm.Parameters.AddWithValue("@BODSTaxableAmount", DBNull.Value); }
            if (_bodsNonTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", this._bodsNonTaxableAmount); }
            else { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", DBNull.Value); }

            if (this._dueOverrideDate.Length > 0) { cm.Parameters.AddWithValue("@DueOverrideDate", this._dueOverrideDate); }
            else { cm.Parameters.AddWithValue("@DueOverrideDate", DBNull.Value); }
            if (this._dueOverrideTime.Length > 0) { cm.Parameters.AddWithValue("@DueOverrideTime", this._dueOverrideTime); }
            else { cm.Parameters.AddWithValue("@DueOverrideTime", DBNull.Value);  }

            if (this._insurance1Id != 0) {cm.Parameters.AddWithValue("@Insurance1ID", this._insurance1Id); }
            else { cm.Parameters.AddWithValue("@Insurance1ID", DBNull.Value); }
            if (this._insurance2Id != 0) { cm.Parameters.AddWithValue("@Insurance2ID", this._insurance2Id); }
            else { cm.Parameters.AddWithValue("@Insurance2ID", DBNull.Value); }


            if (this._commodity.Length > 0) { cm.Parameters.AddWithValue("@Commodity", this._commodity); }
            else { cm.Parameters.AddWithValue("@Commodity", DBNull.Value); }

            if (this._rentalPeriodDesc.Length > 0) { cm.Parameters.AddWithValue("@RentalPeriodDesc", this._rentalPeriodDesc); }
            else { cm.Parameters.AddWithValue("@RentalPeriodDesc", DBNull.Value); }

            if (this._billingFreq != 0) { cm.Parameters.AddWithValue("@BillingFreq", this._billingFreq); }
            else { cm.Parameters.AddWithValue("@BillingFreq", DBNull.Value); }

            if (this._MfgCreditAuthorization.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditAuthorization", this._MfgCreditAuthorization); }
            else { cm.Parameters.AddWithValue("@MfgCreditAuthorization", DBNull.Value); }
            if (this._MfgCreditTypeID != 0) { cm.Parameters.AddWithValue("@MfgCreditTypeID", this._MfgCreditTypeID); }
            else { cm.Parameters.AddWithValue("@MfgCreditTypeID", DBNull.Value); }


            // The recurring flag is always sent, true or false.
            cm.Parameters.AddWithValue("RecurringBilling", this._recurringBilling);

            if (this._shipAddress1.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress1", this._shipAddress1); }
            else { cm.Parameters.AddWithValue("@ShipAddress1", DBNull.Value); }
            if (this._shipAddress2.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress2", this._shipAddress2); }
            else { cm.Parameters.AddWithValue("@ShipAddress2", DBNull.Value); }
            if (this._shipCity.Length > 0) { cm.Parameters.AddWithValue("@ShipCity", this._shipCity); }
            else { cm.Parameters.AddWithValue("@ShipCity", DBNull.Value); }
            if (this._shipState.Length > 0) { cm.Parameters.AddWithValue("@ShipState", this._shipState); }
            else { cm.Parameters.AddWithValue("@ShipState", DBNull.Value); }
            if (this._shipZip.Length > 0) { cm.Parameters.AddWithValue("@ShipZip", this._shipZip); }
            else { cm.Parameters.AddWithValue("@ShipZip", DBNull.Value); }
            if (this._shipContact.Length > 0) { cm.Parameters.AddWithValue("@ShipContact", this._shipContact); }
            else { cm.Parameters.AddWithValue("@ShipContact", DBNull.Value); }

            if (this._accountingOverride != 0) { cm.Parameters.AddWithValue("@AccountingOverride", this._accountingOverride); }
            else { cm.Parameters.AddWithValue("@AccountingOverride", DBNull.Value); }

            if (this._subWGID != 0) { cm.Parameters.AddWithValue("@SubWGID", this._subWGID); }
            else { cm.Parameters.AddWithValue("@SubWGID", DBNull.Value); }
            if (this._contractTypeID != 0) { cm.Parameters.AddWithValue("@ContractTypeID", this._contractTypeID); }
            else { cm.Parameters.AddWithValue("@ContractTypeID", DBNull.Value); }


            // Audit names and dates are sent as they stand, which on insert are the values set at
            // construction unless changed since.
            cm.Parameters.AddWithValue("@Created_By", this._createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", this._createdByDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);

            // Marked as output, so after execution the parameter holds the key the procedure sets.
            cm.Parameters.AddWithValue("@NewRentalDocument_ID", this._rentaldocumentId);
            cm.Parameters["@NewRentalDocument_ID"].Direction = ParameterDirection.Output;

            // The check stamp output is typed as a timestamp so its value comes back as a byte
            // array.
            cm.Parameters.AddWithValue("@NewCheckStamp", this._checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;



        }
        /// <summary>
        /// Updates the object and its children.
        /// </summary>
        /// <param name="tr">Transaction.</param>
        /// <param name="parent">Parent</param>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // An untouched document and its children skip the save entirely.
            if (!IsDirty) { return; }

            // base.IsDirty covers only the header, so the header row is updated only when header
            // values changed; changes in details or notes alone go straight to UpdateChildren.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

            // Children are saved after the header in the same transaction.
            UpdateChildren(tr);
        }

        /// <summary>
        /// Runs the update stored procedure.
        /// </summary>
        /// <param name="tr">Transaction.</param>
        /// <param name="parent">Parent.</param>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            {
                // Audit fields are refreshed before the parameters are built, so the update sends
                // the current user and the current date and time rather than the date-only
                // default.
                _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "UpdateRentalDocument";
                    AddUpdateParameters(cm,parent);
                    cm.ExecuteNonQuery();
                    // The returned stamp replaces the old one, so the next update sends the stamp
                    // of this write.
                    _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
                }
            }
        }

        void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            // Update sends the existing key and the document ID already held on this object; the
            // zero-to-NULL and empty-to-NULL rules below match AddInsertParameters.
            cm.Parameters.AddWithValue("@RentalDocument_ID", this._rentaldocumentId);
            cm.Parameters.AddWithValue("@Document_ID", this._documentId);
            cm.Parameters.AddWithValue("@Location_ID", this._locationId);
            cm.Parameters.AddWithValue("@IsSettled", this._isSettled);
            cm.Parameters.AddWithValue("@DocumentType", this._documentType);

            cm.Parameters.AddWithValue("@TaxGroup_ID", this._taxgroupId);
            cm.Parameters.AddWithValue("@Customer_ID", this._customerId);

            if (this._customertypeId != 0) { cm.Parameters.AddWithValue("@CustomerType_ID", this._customertypeId); }
            else { cm.Parameters.AddWithValue("@CustomerType_ID", DBNull.Value); }
            if (this._contractStatus != 0) { cm.Parameters.AddWithValue("@ContractStatus", this._contractStatus); }
            else { cm.Parameters.AddWithValue("@ContractStatus", DBNull.Value); }
            if (this._salesmanId != 0) { cm.Parameters.AddWithValue("@Salesman_ID", this._salesmanId); }
            else { cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value); }
            if (this._subFor.Length > 0) { cm.Parameters.AddWithValue("@SubFor", this._subFor); }
            else { cm.Parameters.AddWithValue("@SubFor", DBNull.Value); }
            cm.Parameters.AddWithValue("@ContractDate", this._contractDate.DBValue);
            if (this._customerPONumber.Length > 0) { cm.Parameters.AddWithValue("@CustomerPONumber", this._customerPONumber); }
            else { cm.Parameters.AddWithValue("@CustomerPONumber", DBNull.Value); }

            cm.Parameters.AddWithValue("@CustomerPOID", this._customerPOId);
            
            
            if (this._customerDOTNumber.Length > 0) { cm.Parameters.AddWithValue("@CustomerDOTNumber", this._customerDOTNumber); }
            else { cm.Parameters.AddWithValue("@CustomerDOTNumber", DBNull.Value); }
            if (this._userReference.Length > 0) { cm.Parameters.AddWithValue("@UserReference", this._userReference); }
            else { cm.Parameters.AddWithValue("@UserReference", DBNull.Value); }
            if (this._adjustForPreviousBillings) { cm.Parameters.AddWithValue("@AdjustForPreviousBillings", this._adjustForPreviousBillings); }
            else { cm.Parameters.AddWithValue("@AdjustForPreviousBillings", DBNull.Value); }
            if (this._memo.Length > 0) { cm.Parameters.AddWithValue("@Memo", this._memo); }
            else { cm.Parameters.AddWithValue("@Memo", DBNull.Value); }
            if (this._customerName.Length > 0) { cm.Parameters.AddWithValue("@CustomerName", this._customerName); }
            else { cm.Parameters.AddWithValue("@CustomerName", DBNull.Value); }
            if (this._customerAddress1.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress1", this._customerAddress1); }
            else { cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value); }
            if (this._customerAddress2.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress2", this._customerAddress2); }
            else { cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value); }
            if (this._customerCity.Length > 0) { cm.Parameters.AddWithValue("@CustomerCity", this._customerCity); }
            else { cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value); }
            if (this._customerState.Length > 0) { cm.Parameters.AddWithValue("@CustomerState", this._customerState); }
            else { cm.Parameters.AddWithValue("@CustomerState", DBNull.Value); }
            if (this._customerZip.Length > 0) { cm.Parameters.AddWithValue("@CustomerZip", this._customerZip); }
            else { cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value); }
            if (this._customerContact.Length > 0) { cm.Parameters.AddWithValue("@CustomerContact", this._customerContact); }
            else { cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value); }
            cm.Parameters.AddWithValue("@Operator_ID", this._operatorId);
            if (this._operatorName.Length > 0) { cm.Parameters.AddWithValue("@OperatorName", this._operatorName); }
            else { cm.Parameters.AddWithValue("@OperatorName", DBNull.Value); }
            if (this._operatorAddress1.Length > 0) { cm.Parameters.AddWithValue("@OperatorAddress1", this._operatorAddress1); }
            else { cm.Parameters.AddWithValue("@OperatorAddress1", DBNull.Value); }
            if (this._operatorAddress2.Length > 0) { cm.Parameters.AddWithValue("@OperatorAddress2", this._operatorAddress2); }
            else { cm.Parameters.AddWithValue("@OperatorAddress2", DBNull.Value); }
            if (this._operatorCity.Length > 0) { cm.Parameters.AddWithValue("@OperatorCity", this._operatorCity); }
            else { cm.Parameters.AddWithValue("@OperatorCity", DBNull.Value); }
            if (this._operatorState.Length > 0) { cm.Parameters.AddWithValue("@OperatorState", this._operatorState); }
            else { cm.Parameters.AddWithValue("@OperatorState", DBNull.Value); }
            if (this._operatorZip.Length > 0) { cm.Parameters.AddWithValue("@OperatorZip", this._operatorZip); }
            else { cm.Parameters.AddWithValue("@OperatorZip", DBNull.Value); }
            if (this._operatorDLNumber.Length > 0) { cm.Parameters.AddWithValue("@OperatorDLNumber", this._operatorDLNumber); }
            else { cm.Parameters.AddWithValue("@OperatorDLNumber", DBNull.Value); }
            if (this._operatorDLState.Length > 0) { cm.Parameters.AddWithValue("@OperatorDLState", this._operatorDLState); }
            else { cm.Parameters.AddWithValue("@OperatorDLState", DBNull.Value); }
            cm.Parameters.AddWithValue("@OperatorDLExpiration", this._operatorDLExpiration.DBValue);
            if (this._operatorDLType.Length > 0) { cm.Parameters.AddWithValue("@OperatorDLType", this._operatorDLType); }
            else { cm.Parameters.AddWithValue("@OperatorDLType", DBNull.Value); }
            cm.Parameters.AddWithValue("@OperatorBirthDate", this._operatorBirthDate.DBValue);
            if (this._operatorOther.Length > 0) { cm.Parameters.AddWithValue("@OperatorOther", this._operatorOther); }
            else { cm.Parameters.AddWithValue("@OperatorOther", DBNull.Value); }
            if (this._operatorPhone.Length > 0) { cm.Parameters.AddWithValue("@OperatorPhone", this._operatorPhone); }
            else { cm.Parameters.AddWithValue("@OperatorPhone", DBNull.Value); }
            if (this._rentalperiodId != 0) { cm.Parameters.AddWithValue("@RentalPeriod_ID", this._rentalperiodId); }
            else { cm.Parameters.AddWithValue("@RentalPeriod_ID", DBNull.Value); }
            if (this._rentalPeriodQuantity != 0) { cm.Parameters.AddWithValue("@RentalPeriodQuantity", this._rentalPeriodQuantity); }
            else { cm.Parameters.AddWithValue("@RentalPeriodQuantity", DBNull.Value); }
            cm.Parameters.AddWithValue("@RentalPeriodDateOut", this._rentalPeriodDateOut.DBValue);
            cm.Parameters.AddWithValue("@RentalPeriodDateDue", this._rentalPeriodDateDue.DBValue);
            cm.Parameters.AddWithValue("@RentalPeriodDateIn", this._rentalPeriodDateIn.DBValue);
            if (this._locationOfUse.Length > 0) { cm.Parameters.AddWithValue("@LocationOfUse", this._locationOfUse); }
            else { cm.Parameters.AddWithValue("@LocationOfUse", DBNull.Value); }
            if (this._insuranceCarrier.Length > 0) { cm.Parameters.AddWithValue("@InsuranceCarrier", this._insuranceCarrier); }
            else { cm.Parameters.AddWithValue("@InsuranceCarrier", DBNull.Value); }
            if (this._insuranceContact.Length > 0) { cm.Parameters.AddWithValue("@InsuranceContact", this._insuranceContact); }
            else { cm.Parameters.AddWithValue("@InsuranceContact", DBNull.Value); }
            cm.Parameters.AddWithValue("@InsuranceExpirationDate", this._insuranceExpirationDate.DBValue);
            if (this._taxableEquipmentRental != 0) { cm.Parameters.AddWithValue("@TaxableEquipmentRental", this._taxableEquipmentRental); }
            else { cm.Parameters.AddWithValue("@TaxableEquipmentRental", DBNull.Value); }
            if (this._taxableOther != 0) { cm.Parameters.AddWithValue("@TaxableOther", this._taxableOther); }
            else { cm.Parameters.AddWithValue("@TaxableOther", DBNull.Value); }
            if (this._taxableTotal != 0) { cm.Parameters.AddWithValue("@TaxableTotal", this._taxableTotal); }
            else { cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value); }
            if (this._nonTaxableEquipmentRental != 0) { cm.Parameters.AddWithValue("@NonTaxableEquipmentRental", this._nonTaxableEquipmentRental); }
            else { cm.Parameters.AddWithValue("@NonTaxableEquipmentRental", DBNull.Value); }
            if (this._nonTaxableOther != 0) { cm.Parameters.AddWithValue("@NonTaxableOther", this._nonTaxableOther); }
            else { cm.Parameters.AddWithValue("@NonTaxableOther", DBNull.Value); }
            if (this._nonTaxableTotal != 0) { cm.Parameters.AddWithValue("@NonTaxableTotal", this._nonTaxableTotal); }
            else { cm.Parameters.AddWithValue("@NonTaxableTotal", DBNull.Value); }
            if (this._taxEquipmentRental != 0) { cm.Parameters.AddWithValue("@TaxEquipmentRental", this._taxEquipmentRental); }
            else { cm.Parameters.AddWithValue("@TaxEquipmentRental", DBNull.Value); }
            if (this._taxOther != 0) { cm.Parameters.AddWithValue("@TaxOther", this._taxOther); }
            else { cm.Parameters.AddWithValue("@TaxOther", DBNull.Value); }
            if (this._taxTotal != 0) { cm.Parameters.AddWithValue("@TaxTotal", this._taxTotal); }
            else { cm.Parameters.AddWithValue("@TaxTotal", DBNull.Value); }
            if (this._totalEquipmentRental != 0) { cm.Parameters.AddWithValue("@TotalEquipmentRental", this._totalEquipmentRental); }
            else { cm.Parameters.AddWithValue("@TotalEquipmentRental", DBNull.Value); }
            if (this._totalOther != 0) { cm.Parameters.AddWithValue("@TotalOther", this._totalOther); }
            else { cm.Parameters.AddWithValue("@TotalOther", DBNull.Value); }
            if (this._totalTotal != 0) { cm.Parameters.AddWithValue("@TotalTotal", this._totalTotal); }
            else { cm.Parameters.AddWithValue("@TotalTotal", DBNull.Value); }
            cm.Parameters.AddWithValue("@PaymentTerms_ID", this._paymenttermsId);
            cm.Parameters.AddWithValue("@PriceLevel_ID", this._pricelevelId);
            cm.Parameters.AddWithValue("@DueDate", this._dueDate.DBValue);
            if (this._availableCredit != 0) { cm.Parameters.AddWithValue("@AvailableCredit", this._availableCredit); }
            else { cm.Parameters.AddWithValue("@AvailableCredit", DBNull.Value); }
            if (this._balance != 0) { cm.Parameters.AddWithValue("@Balance", this._balance); }
            else { cm.Parameters.AddWithValue("@Balance", DBNull.Value); }
            if (this._taxRate != 0) { cm.Parameters.AddWithValue("@TaxRate", this._taxRate); }
            else { cm.Parameters.AddWithValue("@TaxRate", DBNull.Value); }
            if (this._taxstatusId != 0) { cm.Parameters.AddWithValue("@TaxStatus_ID", this._taxstatusId); }
            else { cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value); }
            if (_bodsTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSTaxableAmount", this._bodsTaxableAmount); }
            else { cm.Parameters.AddWithValue("@BODSTaxableAmount", DBNull.Value); }
            if (_bodsNonTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", this._bodsNonTaxableAmount); }
            else { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", DBNull.Value); }

            if (this._dueOverrideDate.Length > 0) { cm.Parameters.AddWithValue("@DueOverrideDate", this._dueOverrideDate); }
            else { cm.Parameters.AddWithValue("@DueOverrideDate", DBNull.Value); }
            if (this._dueOverrideTime.Length > 0) { cm.Parameters.AddWithValue("@DueOverrideTime", this._dueOverrideTime); }
            else { cm.Parameters.AddWithValue("@DueOverrideTime", DBNull.Value); }


            if (this._insurance1Id != 0) { cm.Parameters.AddWithValue("@Insurance1ID", this._insurance1Id); }
            else { cm.Parameters.AddWithValue("@Insurance1ID", DBNull.Value); }
            if (this._insurance2Id != 0) { cm.Parameters.AddWithValue("@Insurance2ID", this._insurance2Id); }
            else { cm.Parameters.AddWithValue("@Insurance2ID", DBNull.Value); }

            if (this._commodity.Length > 0) { cm.Parameters.AddWithValue("@Commodity", this._commodity); }
            else { cm.Parameters.AddWithValue("@Commodity", DBNull.Value); }

            if (this._rentalPeriodDesc.Length > 0) { cm.Parameters.AddWithValue("@RentalPeriodDesc", this._rentalPeriodDesc); }
            else { cm.Parameters.AddWithValue("@RentalPeriodDesc", DBNull.Value); }

            if (this._billingFreq != 0) { cm.Parameters.AddWithValue("@BillingFreq", this._billingFreq); }
            else { cm.Parameters.AddWithValue("@BillingFreq", DBNull.Value); }


            if (this._MfgCreditAuthorization.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditAuthorization", this._MfgCreditAuthorization); }
            else { cm.Parameters.AddWithValue("@MfgCreditAuthorization", DBNull.Value); }
            if (this._MfgCreditTypeID != 0) { cm.Parameters.AddWithValue("@MfgCreditTypeID", this._MfgCreditTypeID); }
            else { cm.Parameters.AddWithValue("@MfgCreditTypeID", DBNull.Value); }


            cm.Parameters.AddWithValue("RecurringBilling", this._recurringBilling);

            if (this._shipAddress1.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress1", this._shipAddress1); }
            else { cm.Parameters.AddWithValue("@ShipAddress1", DBNull.Value); }
            if (this._shipAddress2.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress2", this._shipAddress2); }
            else { cm.Parameters.AddWithValue("@ShipAddress2", DBNull.Value); }
            if (this._shipCity.Length > 0) { cm.Parameters.AddWithValue("@ShipCity", this._shipCity); }
            else { cm.Parameters.AddWithValue("@ShipCity", DBNull.Value); }
            if (this._shipState.Length > 0) { cm.Parameters.AddWithValue("@ShipState", this._shipState); }
            else { cm.Parameters.AddWithValue("@ShipState", DBNull.Value); }
            if (this._shipZip.Length > 0) { cm.Parameters.AddWithValue("@ShipZip", this._shipZip); }
            else { cm.Parameters.AddWithValue("@ShipZip", DBNull.Value); }
            if (this._shipContact.Length > 0) { cm.Parameters.AddWithValue("@ShipContact", this._shipContact); }
            else { cm.Parameters.AddWithValue("@ShipContact", DBNull.Value); }

            if (this._accountingOverride != 0) { cm.Parameters.AddWithValue("@AccountingOverride", this._accountingOverride); }
            else { cm.Parameters.AddWithValue("@AccountingOverride", DBNull.Value); }

            if (this._subWGID != 0) { cm.Parameters.AddWithValue("@SubWGID", this._subWGID); }
            else { cm.Parameters.AddWithValue("@SubWGID", DBNull.Value); }
            if (this._contractTypeID != 0) { cm.Parameters.AddWithValue("@ContractTypeID", this._contractTypeID); }
            else { cm.Parameters.AddWithValue("@ContractTypeID", DBNull.Value); }


            cm.Parameters.AddWithValue("@Created_By", this._createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", this._createdByDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);

            // The stamp held since the last fetch or save is passed in, typed as a timestamp.
            cm.Parameters.AddWithValue("@CheckStamp", this._checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;

            // A second timestamp parameter, marked as output, returns the row's new stamp.
            cm.Parameters.AddWithValue("@NewCheckStamp", this._checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Saves the detail list and then the contract notes within the same transaction, passing
        /// this document as their parent.
        /// </summary>
        void UpdateChildren(SqlTransaction tr)
        {
            // Update child objects.
            _details.Update(tr, this);
            _contractNotes.Update(tr, this);
        }
        /// <summary>
        /// Deletes the object.
        /// </summary>
        /// <param name="tr">Transaction.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) { return; }

            // A new document has no row yet, so there is nothing to delete.
            if (this.IsNew) { return; }

            // Deletes by key only; the check stamp is not sent.
            ExecuteDelete(tr);
            // MarkNew leaves the object new and dirty, so a later save would insert it again.
            MarkNew();
        }

        /// <summary>
        /// Runs the delete stored procedure.
        /// </summary>
        /// <param name="tr">Transaction.</param>
        private void ExecuteDelete(SqlTransaction tr)
        {

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalDocument";
                cm.Parameters.AddWithValue("@RentalDocument_ID", _rentaldocumentId);

                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
