/*
 * Holds one rental invoice as a CSLA child business object: customer and shipping details,
 * settlement amounts split by payment method, tax and total figures, and a collection of detail
 * lines. A parent creates it through the internal factories, either empty or from a data reader
 * positioned on a header row that is followed by result sets of detail lines and detail notes.
 * Loading then replaces the stored invoice status with one derived from the account amount and the
 * remaining balance. The computed total getters recalculate from the taxable and nontaxable
 * amounts and the lines' rounded taxes, and write each result back into the field that a save
 * sends. Saving runs inside the caller's SqlTransaction through insert, update and delete stored
 * procedures, writing the header before the detail lines, with zero numbers, empty strings, an
 * empty Guid and empty dates sent as NULL.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;

using System.Data;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable is required for a CSLA business object so it can be cloned for undo and copied
    /// across the data portal. The class implements IFarmPlanMasterDocument, whose alias properties
    /// further down map onto the manufacturer credit and farm plan fields. Both constructors call
    /// MarkAsChild, so the object is saved only through a parent that calls Insert, Update or
    /// DeleteSelf.
    /// </summary>
    [Serializable()]
    public class RentalInvoiceDocument : BusinessBase<RentalInvoiceDocument>, IFarmPlanMasterDocument
    {
        #region " Properties "

        /// <summary>
        /// Loaded from the Remaining column and read only by Fetch, where it is compared with
        /// AmountAccount to choose Open, Partial or Paid.
        /// </summary>
        private decimal _remaining;
        private bool _manualProcessMfgCredit;
        /// <summary>
        /// Read only by ContractStatusString; FetchObject does not load it and nothing in this
        /// class assigns it.
        /// </summary>
        private RentalMaster.eStatus _contractStatus;
        private int _rentalinvoicedocumentId;
        private int _documentId;
        private int _locationId;
        private int _contractId;
        private int _taxgroupId;
        private int _customerId;
        private int _customertypeId;
        private int _contractNumber;
        /// <summary>
        /// FetchObject loads this from the InvoiceStatus column, but Fetch then overwrites it with
        /// a status derived from AmountAccount and _remaining, so the stored value never survives a
        /// load.
        /// </summary>
        private RentalMaster.eInvoiceStatus _invoiceStatus;
        private int _salesmanId;
        private int _customerPOId;
        private int _paymenttermsId;
        private int _pricelevelId;
        private decimal _availableCredit;
        private decimal _balance;
        private decimal _taxRate;
        private int _taxstatusId;
        private byte[] _checkStamp;
        /// <summary>
        /// Backing fields for the tax and total figures. FetchObject loads them from the row, the
        /// matching getters overwrite them with freshly computed values, and the insert and update
        /// parameters send whatever the fields last held.
        /// </summary>
        private decimal _taxableSubtotal;
        private decimal _taxableTax;
        private decimal _taxableTotal;
        private decimal _nonTaxableSubtotal;
        private decimal _nonTaxableTax;
        private decimal _nonTaxableTotal;
        private decimal _totalSubtotal;
        private decimal _totalTax;
        private decimal _totalTotal;
        /// <summary>
        /// Zero means no invoice number yet; both parameter builders send zero as NULL.
        /// </summary>
        private int _invoiceNumber;
        /// <summary>
        /// Settlement amount charged to the customer's account. Fetch uses it with _remaining to
        /// derive the invoice status, and ResetSettlement zeroes it.
        /// </summary>
        private decimal _amountAccount;
        private decimal _amountCash;
        private decimal _amountCheck;
        private decimal _amountCreditCard;
        private decimal _amountContract;
        private decimal _amountDeposit;
        private decimal _amountOther;
        private decimal _amountInternal;
        private decimal _amountWarranty;
        private decimal _amountCustomer;
        private decimal _amountMfgCredit;
        private int _mfgCreditTypeID;
        /// <summary>
        /// String fields start as string.Empty and every string setter turns null into
        /// string.Empty, which keeps the Length checks in the parameter builders from meeting a
        /// null.
        /// </summary>
        private string _mfgCreditAccount = string.Empty;
        private string _mfgCreditAuthorization = string.Empty;
        private int _refID;
        private string _refCheck = string.Empty;
        private string _contractRef = string.Empty;
        private int _contractRefID;
        private string _otherRef = string.Empty;
        private int _otherRefID;
        private int _creditcardtypeId;
        private decimal _amountTendered;
        private decimal _amountChange;
        private decimal _taxableAmount;
        private decimal _nonTaxableAmount;
        private string _farmPlanDBC = string.Empty;
        private string _farmPlanCPN = string.Empty;
        /// <summary>
        /// Guid.Empty stands for no farm plan transaction and is sent to the database as NULL;
        /// SafeDataReader.GetGuid turns a NULL column back into Guid.Empty on load.
        /// </summary>
        private Guid _farmplantransactionId = Guid.Empty;
        private int _originalRefID;
        private string _mfgCreditTerms = string.Empty;
        private bool _mfgCreditApproved;
        private string _farmPlanDBCDescription = string.Empty;
        private string _farmPlanCPNDescription = string.Empty;
        private string _checkNumber = string.Empty;
        private int _paymentType;
        /// <summary>
        /// Held in memory only; its property has no authorization check and no change notification.
        /// </summary>
        private Transaction.ReferenceType _otherReferenceType;
        private string _creditCardRef = string.Empty;
        private bool _isFinalInvoice;
        private int _accountingOverride;
        private bool _printMemoOnInvoice;
        /// <summary>
        /// A fresh Guid is created for every instance, including each instance built by the fetch
        /// constructor, since FetchObject does not overwrite it.
        /// </summary>
        private Guid _gSurrogateKey = Guid.NewGuid();

        /// <summary>
        /// Public field with no dirty tracking; when true, InvoiceStatusString reports Void
        /// whatever _invoiceStatus holds.
        /// </summary>
        public bool IsVoid = false;
        /// <summary>
        /// Filled by FetchObject only when the PrintDocumentNumber column can be read; otherwise it
        /// stays empty.
        /// </summary>
        public string PrintDocumentNumber { get; set; } = string.Empty;

        /// <summary>
        /// Filled by FetchObject only when the PrintInvoiceNumber column can be read; otherwise it
        /// stays empty.
        /// </summary>
        public string PrintInvoiceNumber { get; set; } = string.Empty;

        /// <summary>
        /// Loaded from BODSTaxableAmount and sent as NULL when zero; it feeds BODSSubTotalTaxable
        /// and the BODS totals below.
        /// </summary>
        private decimal _bodsTaxableAmount;
        /// <summary>
        /// Every tracked setter in this class follows the same shape: CanWriteProperty with true
        /// throws if writing is not allowed, the Equals test skips unchanged values, and
        /// PropertyHasChanged marks the object dirty, rechecks the rules registered under that name
        /// and raises PropertyChanged. Assigning the same amount twice therefore leaves IsDirty
        /// unchanged.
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

        /// <summary>
        /// Nontaxable counterpart of _bodsTaxableAmount; no tax is ever added to it in the BODS
        /// totals.
        /// </summary>
        private decimal _bodsNonTaxableAmount;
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
        /// Returns the raw field without the authorization check that BODSTaxableAmount performs.
        /// </summary>
        public decimal BODSSubTotalTaxable
        {
            get
            {
                return _bodsTaxableAmount;
            }
        }

        /// <summary>
        /// Returns the raw nontaxable BODS amount without an authorization check.
        /// </summary>
        public decimal BODSSubTotalNonTaxable
        {
            get
            {
                return _bodsNonTaxableAmount;
            }
        }

        /// <summary>
        /// Sum of the two BODS amounts before tax, for example 200.00 taxable plus 50.00 nontaxable
        /// gives 250.00.
        /// </summary>
        public decimal BODSSubTotalTotal
        {
            get
            {
                return (_bodsTaxableAmount + _bodsNonTaxableAmount);
            }
        }
        /// <summary>
        /// Recomputed on every read by summing each detail line's BODSRoundTax; with lines carrying
        /// 4.13 and 1.87 the result is 6.00, and an empty Details collection gives 0.
        /// </summary>
        public decimal BODSTaxTaxable
        {
            get
            {
                decimal _tax;

                _tax = 0;
                foreach (RentalInvoiceDocumentDetail child in Details)
                {
                    _tax += child.BODSRoundTax;
                }
                return _tax;
            }
        }

        /// <summary>
        /// Equal to BODSTaxTaxable, since no tax is computed on the nontaxable BODS amount.
        /// </summary>
        public decimal BODSTaxTotal
        {
            get
            {
                return BODSTaxTaxable;
            }
        }

        /// <summary>
        /// BODS taxable amount plus the summed line tax: 200.00 plus 6.00 gives 206.00.
        /// </summary>
        public decimal BODSTotalTaxable
        {
            get
            {
                return (BODSSubTotalTaxable + BODSTaxTaxable);
            }
        }

        /// <summary>
        /// Equals the nontaxable BODS subtotal because no tax is added to it.
        /// </summary>
        public decimal BODSTotalNonTaxable
        {
            get
            {
                return BODSSubTotalNonTaxable;
            }
        }

        /// <summary>
        /// Subtotal of both BODS amounts plus the line tax: with 200.00 taxable, 50.00 nontaxable
        /// and 6.00 tax the result is 256.00.
        /// </summary>
        public decimal BODSTotalTotal
        {
            get
            {
                return (BODSSubTotalTotal + BODSTaxTotal);
            }
        }
        /// <summary>
        /// Built only from the detail lines by summing each line's BODSTotal; it does not read the
        /// header BODS amounts, so it is calculated independently of BODSTotalTotal.
        /// </summary>
        public decimal BODSTotal
        {
            get
            {
                decimal _total;
                _total = 0;
                foreach (RentalInvoiceDocumentDetail child in Details)
                {
                    _total += child.BODSTotal;
                }
                return _total;
            }
        }

        /// <summary>
        /// Clears the settlement so it can be entered again: the payment-method amounts and their
        /// references go back to zero or empty. Each assignment goes through the tracked setter, so
        /// only values that really change mark the object dirty. AmountInternal, AmountWarranty,
        /// AmountCustomer, AmountTendered, AmountChange, PaymentType, MfgCreditAuthorization and
        /// the farm plan descriptions are left untouched.
        /// </summary>
        public void ResetSettlement()
        {
            AmountMfgCredit = 0;
            AmountDeposit = 0;
            AmountCreditCard = 0;
            AmountContract = 0;
            AmountCheck = 0;
            AmountCash = 0;
            AmountAccount = 0;

            // Clearing the check, contract and other references together with their amounts keeps
            // no reference behind for a payment method whose amount is now zero.
            CheckNumber = string.Empty;
            ContractRefID = 0;
            ContractRef = string.Empty;

            MfgCreditTypeID = 0;

            OtherRefID = 0;
            OtherRef = string.Empty;

            CreditCardRef = string.Empty;
            CreditcardtypeId = 0;

            FarmPlanCPN = string.Empty;
            FarmPlanDBC = string.Empty;
            MfgCreditAccount = string.Empty;
            MfgCreditTypeID = 0;

            AmountOther = 0;
        }



        /// <summary>
        /// Alias of MfgCreditAuthorization; reads and writes go through that property's
        /// authorization check and change tracking.
        /// </summary>
        public string AuthorizationNumber
        {
            get { return this.MfgCreditAuthorization; }
            set { this.MfgCreditAuthorization = value; }
        }

        /// <summary>
        /// Alias of MfgCreditAccount, with the same checks and tracking.
        /// </summary>
        public string AccountNumber
        {
            get { return this.MfgCreditAccount; }
            set { this.MfgCreditAccount = value; }
        }

        /// <summary>
        /// Alias of FarmPlanDBC.
        /// </summary>
        public string DBC
        {
            get { return this.FarmPlanDBC; }
            set { this.FarmPlanDBC = value; }
        }

        /// <summary>
        /// Alias of FarmPlanCPN.
        /// </summary>
        public string CPN
        {
            get { return this.FarmPlanCPN; }
            set { this.FarmPlanCPN = value; }
        }

        /// <summary>
        /// Alias of AmountCreditCard, so setting Amount through this name changes the credit card
        /// settlement amount.
        /// </summary>
        public decimal Amount
        {
            get { return AmountCreditCard; }
            set { AmountCreditCard = value; }
        }


        /// <summary>
        /// Returns the same field as CustomerId but skips the CanReadProperty check and offers no
        /// setter.
        /// </summary>
        public int CustomerID
        {
            get { return _customerId; }
        }

        /// <summary>
        /// Plain flag with no authorization check and no PropertyHasChanged call, so setting it
        /// never makes the object dirty.
        /// </summary>
        public bool ManualProcessMfgCredit
        {
            get { return _manualProcessMfgCredit; }
            set { _manualProcessMfgCredit = value; }
        }

        /// <summary>
        /// Always true; no state of the invoice is consulted.
        /// </summary>
        public bool Voidable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// False only while the object is new; once fetched or inserted (MarkOld) it reports true,
        /// and MakeNew or DeleteSelf switches it back to false.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                if (IsNew)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Maps the contract status to a display word; any value outside Open, Closed and Voided,
        /// including the default, gives an empty string.
        /// </summary>
        public string ContractStatusString
        {
            get
            {
                switch (_contractStatus)
                {
                    case RentalMaster.eStatus.eOpen:
                        return "Open";
                    case RentalMaster.eStatus.eClosed:
                        return "Closed";
                    case RentalMaster.eStatus.eVoided:
                        return "Void";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// IsVoid wins over the stored status. Otherwise eClosed is shown as Paid rather than
        /// Closed, and any unlisted value yields an empty string.
        /// </summary>
        public string InvoiceStatusString
        {
            get
            {
                if (IsVoid)
                {
                    return "Void";
                }
                switch (_invoiceStatus)
                {
                    case RentalMaster.eInvoiceStatus.eOpen:
                        return "Open";
                    case RentalMaster.eInvoiceStatus.ePartial:
                        return "Partial";
                    case RentalMaster.eInvoiceStatus.eClosed:
                        return "Paid";
                    case RentalMaster.eInvoiceStatus.eVoid:
                        return "Void";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Builds one text from this object's broken rule descriptions, each followed by a newline,
        /// then appends each detail line's own BrokenRules text in collection order; a valid
        /// invoice with valid lines gives an empty string.
        /// </summary>
        public string BrokenRules
        {

            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule br in this.BrokenRulesCollection)
                {
                    sb.Append(br.Description + System.Environment.NewLine);
                }
                // Reads _details directly, bypassing the CanReadProperty check in the Details
                // property.
                foreach (RentalInvoiceDocumentDetail child in _details)
                {
                    sb.Append(child.BrokenRules);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Plain in-memory value set by SetCustomerInformation from the customer's credit limit; it
        /// is neither loaded nor tracked as a change.
        /// </summary>
        private decimal _creditLimit;
        public decimal CreditLimit
        {
            get { return _creditLimit; }
            set { _creditLimit = value; }
        }

        /// <summary>
        /// Plain in-memory value passed to SetCustomerInformation; not loaded by FetchObject and
        /// not tracked as a change.
        /// </summary>
        private int _daysPastDue;
        public int DaysPastDue
        {
            get { return _daysPastDue; }
            set { _daysPastDue = value; }
        }

        /// <summary>
        /// Alias of NonTaxableSubtotal, so reading it also refreshes _nonTaxableSubtotal from
        /// NonTaxableAmount.
        /// </summary>
        public decimal SubTotalNonTaxable
        {
            get
            {
                return this.NonTaxableSubtotal;
            }
        }
        /// <summary>
        /// Alias of NonTaxableTotal; reading it recomputes subtotal plus the stored nontaxable tax.
        /// </summary>
        public decimal TotalNonTaxable
        {
            get
            {
                return this.NonTaxableTotal;
            }
        }
        /// <summary>
        /// Alias of TaxableSubtotal, which copies TaxableAmount into its backing field on each
        /// read.
        /// </summary>
        public decimal SubTotalTaxable
        {
            get
            {
                return this.TaxableSubtotal;
            }
        }
        /// <summary>
        /// Alias of TaxableTax, which sums the lines' RoundTax on every read.
        /// </summary>
        public decimal TaxTaxable
        {
            get
            {
                return this.TaxableTax;
            }
        }
        /// <summary>
        /// Alias of TaxableTotal; reading it recomputes the taxable subtotal and tax.
        /// </summary>
        public decimal TotalTaxable
        {
            get
            {
                return this.TaxableTotal;
            }
        }
        /// <summary>
        /// Alias of TotalSubtotal, the sum of TaxableAmount and NonTaxableAmount.
        /// </summary>
        public decimal SubTotalTotal
        {
            get
            {
                return this.TotalSubtotal;
            }
        }

        /// <summary>
        /// Alias of TotalTax, which equals the summed taxable line tax.
        /// </summary>
        public decimal TaxTotal
        {
            get
            {
                return this.TotalTax;
            }
        }
        /// <summary>
        /// Turns a loaded invoice into an unsaved copy: MarkNew sets IsNew and marks it dirty, and
        /// zeroing the id plus making every line new means the next parent save takes the Insert
        /// path for the header and all lines.
        /// </summary>
        public void MakeNew()
        {
            //set the id properties to values indicating new status
            MarkNew();

            //make this object's child collections new too
            _rentalinvoicedocumentId = 0;
            // Each detail line must be made new as well, or the lines would be updated against
            // their old rows instead of being inserted under the new header id.
            foreach (RentalInvoiceDocumentDetail child in _details)
            {
                child.MakeNew();
            }
        }


        /// <summary>
        /// Copies a customer's defaults onto the invoice. The customer id is written straight into
        /// the field, bypassing the setter's permission check and change notification; the
        /// remaining values go through tracked setters. The credit limit and days past due are kept
        /// only in memory.
        /// </summary>
        public void SetCustomerInformation(Customer customer, decimal availablecredit, int dayspastdue, DateTime duedate)
        {
            _customerId = customer.PartyId;
            // A payment terms id of -99 already on the invoice is kept; any other value, including
            // 0, is replaced with the customer's payment term type.
            if (PaymenttermsId != -99)
            {
                PaymenttermsId = customer.PaymentTermTypeId;
            }

            TaxstatusId = customer.CTaxStatusId;
            CustomertypeId = customer.CCustomerTypeId;
            // The salesperson is taken from the customer only when the customer has one (id above
            // zero); otherwise any salesman already on the invoice stays.
            if (customer.LSalespersonId > 0)
            {
                SalesmanId = customer.LSalespersonId;
            }
            DueDate = duedate;
            PricelevelId = customer.PriceLevelId;
            CreditLimit = customer.CCreditLimit;
            AvailableCredit = availablecredit;
            DaysPastDue = dayspastdue;
        }

        /// <summary>
        /// Per-instance key generated at construction; callers may replace it.
        /// </summary>
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }

        /// <summary>
        /// Returns the first detail line whose line type and item id both match. Guid.Empty for
        /// linkid acts as a wildcard that matches any LinkId; otherwise LinkId must also match.
        /// Null when nothing matches or Details is empty.
        /// </summary>
        private RentalInvoiceDocumentDetail GetDetailByItem(RentalMaster.eLineType linetype, int itemid, Guid linkid)
        {
            foreach (RentalInvoiceDocumentDetail detail in this.Details)
            {
                if (detail.LinetypeId == linetype && detail.ItemId == itemid)
                {
                    // With linkid Guid.Empty, a line for item 42 matches whatever its LinkId is;
                    // with a specific Guid, only the line carrying that Guid matches.
                    if (detail.LinkId == linkid || linkid == Guid.Empty)
                    {
                        return detail;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a rental-equipment line for a wholegood, or returns the existing one. The check
        /// uses the wildcard link id, so at most one rental-equipment line per wholegood id is
        /// created here.
        /// </summary>
        public RentalInvoiceDocumentDetail AddLineItemWholegood(Customer customer, Wholegood wholegood, int taxgroupid,
                                                        RentalPeriodList periods)
        {
            //check for existing line

            //Does this line already exist?
            RentalInvoiceDocumentDetail detail = GetDetailByItem(RentalMaster.eLineType.eRentalEquipment, wholegood.Id, Guid.Empty);
            if (detail != null)
            {
                // The existing line is returned unchanged; none of its fields are refreshed from
                // the passed wholegood or tax group.
                return detail; // don't add a duplicate wholegood
            }

            // AddNew puts the new line into Details before it is filled in, so it counts toward
            // the line-based totals as soon as it exists.
            detail = Details.AddNew();

            // Each new equipment line gets its own fresh LinkId, so a later GetDetailByItem call
            // with that Guid finds exactly this line.
            detail.LinkId = Guid.NewGuid();
            // The line's tax status comes from the wholegood's rental tax status, not from the
            // invoice's TaxstatusId.
            detail.TaxstatusId = wholegood.RentalTaxStatus;
            detail.TaxgroupId = taxgroupid;
            detail.LinetypeId = RentalMaster.eLineType.eRentalEquipment;
            detail.ItemNumber = wholegood.StockNumber;
            detail.Description = wholegood.Description;
            detail.ItemId = wholegood.Id;
            // New equipment lines start with zero cost and a quantity of one.
            detail.Cost = 0;
            detail.Quantity = 1;
            return detail;
        }

        /// <summary>
        /// Always adds a new miscellaneous charge line; unlike the wholegood path there is no
        /// duplicate check, so calling it twice with the same charge yields two lines.
        /// </summary>
        public RentalInvoiceDocumentDetail AddLineItemMisc(Customer customer, MiscLRCharge misc,
                                                            decimal quantity, Guid linkid, int taxgroupid)
        {
            RentalInvoiceDocumentDetail detail = Details.AddNew();
            // The caller's link id is stored as given instead of a new Guid.
            detail.LinkId = linkid;
            detail.LinetypeId = RentalMaster.eLineType.eMisc;
            detail.TaxstatusId = misc.TaxStatusID;
            detail.TaxgroupId = taxgroupid;
            // The charge's description is stored as the line's item number.
            detail.ItemNumber = misc.Description;
            // Quantity is set to one here and overwritten further down with the caller's quantity,
            // so the caller's value is what the line keeps.
            detail.Quantity = 1;
            detail.ItemId = misc.DatabaseID;

            // Copies the charge's fixed, percentage and variable pricing settings with their
            // minimum and maximum bounds onto the line.
            detail.MiscFixedAmount = misc.FixedAmount;
            detail.MiscPercentage = misc.Percentage;
            detail.MiscPercentageMaxAmount = misc.PercentageMaxAmount;
            detail.MiscPercentageMinAmount = misc.PercentageMinAmount;
            detail.MiscVariable = misc.Variable;
            detail.MiscVariableAmount = misc.VariableAmount;
            detail.MiscVariableIncluded = misc.VariableIncluded;
            detail.MiscVariableMaxAmount = misc.VariableMaxAmount;
            detail.MiscVariableMinAmount = misc.VariableMinAmount;
            // The charge's general ledger account and product code also travel with the line.
            detail.GlaccountId = misc.GLAccountID;
            detail.Quantity = quantity;
            detail.MiscproductcodeId = misc.ProdCodeId;
            detail.MiscProductCode = misc.Code;
            return detail;
        }

        private string _customerrefId = string.Empty; //Text Field to print on Rental Invoice; carries over the Reference ID of a payment to be able to void the transaction on the BODS side
        /// <summary>
        /// Plain accessors with no authorization check and no change notification, so setting it
        /// does not make the invoice dirty.
        /// </summary>
        public string CustomerRefId
        {
            get { return _customerrefId; }
            set { _customerrefId = value; }
        }

        /// <summary>
        /// Tracked flag; both parameter builders always send its true or false value rather than
        /// NULL.
        /// </summary>
        public bool IsFinalInvoice
        {
            get
            {
                CanReadProperty("IsFinalInvoice", true);
                return _isFinalInvoice;
            }
            set
            {
                CanWriteProperty("IsFinalInvoice", true);
                if (!_isFinalInvoice.Equals(value))
                {
                    _isFinalInvoice = value;
                    PropertyHasChanged("IsFinalInvoice");
                }
            }
        }

        /// <summary>
        /// Tracked integer; zero is sent to the database as NULL.
        /// </summary>
        public int AccountingOverride
        {
            get
            {
                CanReadProperty("AccountingOverride", true);
                return _accountingOverride;
            }
            set
            {
                CanWriteProperty("AccountingOverride", true);
                if (!_accountingOverride.Equals(value))
                {
                    _accountingOverride = value;
                    PropertyHasChanged("AccountingOverride");
                }
            }
        }

        /// <summary>
        /// Tracked flag, loaded from PrintMemoOnInvoice and always sent as true or false.
        /// </summary>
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


        private string _MfgCreditData = string.Empty; // Manufacturing credit data
        /// <summary>
        /// Unlike most properties here, it has no CanReadProperty or CanWriteProperty call, but
        /// changes still go through PropertyHasChanged.
        /// </summary>
        public string MfgCreditData
        {
            get
            {
                return _MfgCreditData;
            }
            set
            {
                if (!this._MfgCreditData.Equals(value))
                {
                    this._MfgCreditData = value;
                    this.PropertyHasChanged("MfgCreditData");
                }
            }
        }


        /// <summary>
        /// DataObjectField(true, true) marks this property as the primary key and an identity
        /// column for data-bound designers. It has no setter; the value comes from FetchObject,
        /// ExecuteInsert or MakeNew.
        /// </summary>
        [DataObjectField(true, true)]
        public int RentalinvoicedocumentId
        {
            get
            {
                CanReadProperty("RentalinvoicedocumentId", true);
                return _rentalinvoicedocumentId;
            }
        }

        /// <summary>
        /// AddInsertParameters overwrites this field with the parent's DocumentID before every
        /// insert, so a value set here before the first save is replaced.
        /// </summary>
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

        /// <summary>
        /// Zero means no location and is sent as NULL.
        /// </summary>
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

        /// <summary>
        /// Zero means no contract and is sent as NULL.
        /// </summary>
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

        /// <summary>
        /// Invoice-level tax group; each line added by AddLineItemWholegood or AddLineItemMisc
        /// takes the tax group passed to that call instead.
        /// </summary>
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

        /// <summary>
        /// Tracked accessor for the same field that CustomerID reads without a check and
        /// SetCustomerInformation writes without notification.
        /// </summary>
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
        /// Set from the customer by SetCustomerInformation; zero is sent as NULL.
        /// </summary>
        public int CustomertypeId
        {
            get
            {
                CanReadProperty("CustomertypeId", true);
                return _customertypeId;
            }
            set
            {
                CanWriteProperty("CustomertypeId", true);
                if (!_customertypeId.Equals(value))
                {
                    _customertypeId = value;
                    PropertyHasChanged("CustomertypeId");
                }
            }
        }

        /// <summary>
        /// Zero is sent as NULL.
        /// </summary>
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

        /// <summary>
        /// Read-only and unchecked; the value is set only during Fetch, so a new invoice reports
        /// the enum's default value.
        /// </summary>
        public RentalMaster.eInvoiceStatus InvoiceStatus
        {
            get
            {
                return _invoiceStatus;
            }
        }

        /// <summary>
        /// Set from the customer only when the customer has a salesperson; zero is sent as NULL.
        /// </summary>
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
        /// SmartDate(false) starts empty, and an empty SmartDate's DBValue is DBNull, so an invoice
        /// date that was never set is saved as NULL.
        /// </summary>
        private SmartDate _invoiceDate = new SmartDate(false);

        /// <summary>
        /// Getting returns the wrapped DateTime; setting compares the SmartDate with the incoming
        /// date and writes only on a difference.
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
        /// Text view of the same date. The setter turns null into an empty string, which SmartDate
        /// treats as an empty date and saves as NULL.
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
                if (value == null) value = string.Empty;
                if (!_invoiceDate.Equals(value))
                {
                    _invoiceDate.Text = value;
                    PropertyHasChanged("InvoiceDateString");
                }
            }
        }

        /// <summary>
        /// Limited to 50 characters by AddCommonRules; an empty value is sent as NULL.
        /// </summary>
        private string _customerPONumber = string.Empty;

        public string CustomerPONumber
        {
            get
            {
                CanReadProperty("CustomerPONumber", true);
                return _customerPONumber;
            }
            set
            {
                CanWriteProperty("CustomerPONumber", true);
                if (value == null) value = string.Empty;
                if (!_customerPONumber.Equals(value))
                {
                    _customerPONumber = value;
                    PropertyHasChanged("CustomerPONumber");
                }
            }
        }

        public int CustomerPO_ID
        {
            get
            {
                CanReadProperty("CustomerPO_ID", true);
                return _customerPOId;
            }
            set
            {
                CanWriteProperty("CustomerPO_ID", true);
                if (!_customerPOId.Equals(value))
                {
                    _customerPOId = value;
                    PropertyHasChanged("CustomerPO_ID");
                }
            }
        }
        /// <summary>
        /// Limited to 255 characters; PrintMemoOnInvoice is a separate flag.
        /// </summary>
        private string _memo = string.Empty;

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
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }
        /// <summary>
        /// Limited to 50 characters by AddCommonRules.
        /// </summary>
        private string _customerName = string.Empty;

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
        /// <summary>
        /// Limited to 255 characters, as is CustomerAddress2.
        /// </summary>
        private string _customerAddress1 = string.Empty;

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
                if (value == null) value = string.Empty;
                if (!_customerAddress1.Equals(value))
                {
                    _customerAddress1 = value;
                    PropertyHasChanged("CustomerAddress1");
                }
            }
        }
        private string _customerAddress2 = string.Empty;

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
                if (value == null) value = string.Empty;
                if (!_customerAddress2.Equals(value))
                {
                    _customerAddress2 = value;
                    PropertyHasChanged("CustomerAddress2");
                }
            }
        }
        /// <summary>
        /// Limited to 60 characters.
        /// </summary>
        private string _customerCity = string.Empty;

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
                if (value == null) value = string.Empty;
                if (!_customerCity.Equals(value))
                {
                    _customerCity = value;
                    PropertyHasChanged("CustomerCity");
                }
            }
        }
        /// <summary>
        /// Limited to 50 characters.
        /// </summary>
        private string _customerState = string.Empty;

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
                if (value == null) value = string.Empty;
                if (!_customerState.Equals(value))
                {
                    _customerState = value;
                    PropertyHasChanged("CustomerState");
                }
            }
        }
        /// <summary>
        /// Limited to 50 characters.
        /// </summary>
        private string _customerZip = string.Empty;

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
                if (value == null) value = string.Empty;
                if (!_customerZip.Equals(value))
                {
                    _customerZip = value;
                    PropertyHasChanged("CustomerZip");
                }
            }
        }
        /// <summary>
        /// Limited to 255 characters.
        /// </summary>
        private string _customerContact = string.Empty;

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
                if (value == null) value = string.Empty;
                if (!_customerContact.Equals(value))
                {
                    _customerContact = value;
                    PropertyHasChanged("CustomerContact");
                }
            }
        }
        /// <summary>
        /// The shipping fields have no length rules in AddCommonRules; each empty value is sent as
        /// NULL.
        /// </summary>
        private string _shipAddress1 = string.Empty;
        public string ShipAddress1
        {
            get
            {
                CanReadProperty("ShipAddress1", true);
                return _shipAddress1;
            }
            set
            {
                CanWriteProperty("ShipAddress1", true);
                if (value == null) value = string.Empty;
                if (!_shipAddress1.Equals(value))
                {
                    _shipAddress1 = value;
                    PropertyHasChanged("ShipAddress1");
                }
            }
        }

        private string _shipAddress2 = string.Empty;
        public string ShipAddress2
        {
            get
            {
                CanReadProperty("ShipAddress2", true);
                return _shipAddress2;
            }
            set
            {
                CanWriteProperty("ShipAddress2", true);
                if (value == null) value = string.Empty;
                if (!_shipAddress2.Equals(value))
                {
                    _shipAddress2 = value;
                    PropertyHasChanged("ShipAddress2");
                }
            }
        }

        private string _shipCity = string.Empty;
        public string ShipCity
        {
            get
            {
                CanReadProperty("ShipCity", true);
                return _shipCity;
            }
            set
            {
                CanWriteProperty("ShipCity", true);
                if (value == null) value = string.Empty;
                if (!_shipCity.Equals(value))
                {
                    _shipCity = value;
                    PropertyHasChanged("ShipCity");
                }
            }
        }
        private string _shipState = string.Empty;
        public string ShipState
        {
            get
            {
                CanReadProperty("ShipState", true);
                return _shipState;
            }
            set
            {
                CanWriteProperty("ShipState", true);
                if (value == null) value = string.Empty;
                if (!_shipState.Equals(value))
                {
                    _shipState = value;
                    PropertyHasChanged("ShipState");
                }
            }
        }
        private string _shipZip = string.Empty;
        public string ShipZip
        {
            get
            {
                CanReadProperty("ShipZip", true);
                return _shipZip;
            }


            set
            {
                CanWriteProperty("ShipZip", true);
                if (value == null) value = string.Empty;
                if (!_shipZip.Equals(value))
                {
                    _shipZip = value;
                    PropertyHasChanged("ShipZip");
                }
            }
        }
        private string _shipContact = string.Empty;
        public string ShipContact
        {
            get
            {
                CanReadProperty("ShipContact", true);
                return _shipContact;
            }
            set
            {
                CanWriteProperty("ShipContact", true);
                if (value == null) value = string.Empty;
                if (!_shipContact.Equals(value))
                {
                    _shipContact = value;
                    PropertyHasChanged("ShipContact");
                }
            }
        }

        /// <summary>
        /// No length rule is registered; an empty value is sent as NULL.
        /// </summary>
        private string _locationOfUse = string.Empty;
        public string LocationOfUse
        {
            get
            {
                CanReadProperty("LocationOfUse", true);
                return _locationOfUse;
            }
            set
            {
                CanWriteProperty("LocationOfUse", true);
                if (value == null) value = string.Empty;
                if (!_locationOfUse.Equals(value))
                {
                    _locationOfUse = value;
                    PropertyHasChanged("LocationOfUse");
                }
            }
        }
        /// <summary>
        /// Replaced from the customer by SetCustomerInformation unless it currently holds -99; zero
        /// is sent as NULL.
        /// </summary>
        public int PaymenttermsId
        {
            get
            {
                CanReadProperty("PaymenttermsId", true);
                return _paymenttermsId;
            }
            set
            {
                CanWriteProperty("PaymenttermsId", true);
                if (!_paymenttermsId.Equals(value))
                {
                    _paymenttermsId = value;
                    PropertyHasChanged("PaymenttermsId");
                }
            }
        }

        /// <summary>
        /// Replaced from the customer by SetCustomerInformation; zero is sent as NULL.
        /// </summary>
        public int PricelevelId
        {
            get
            {
                CanReadProperty("PricelevelId", true);
                return _pricelevelId;
            }
            set
            {
                CanWriteProperty("PricelevelId", true);
                if (!_pricelevelId.Equals(value))
                {
                    _pricelevelId = value;
                    PropertyHasChanged("PricelevelId");
                }
            }
        }
        /// <summary>
        /// Starts empty like the invoice date; SetCustomerInformation fills it with the due date
        /// passed in.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(false);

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
                // The setter compares against the SmartDate and writes only when the date differs.
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Date = value;
                    PropertyHasChanged("DueDate");
                }
            }
        }
        /// <summary>
        /// Text view of the due date; null and empty text both give an empty date, saved as NULL.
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
                if (value == null) value = string.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }
        /// <summary>
        /// Set by SetCustomerInformation from the value passed in; zero is sent as NULL.
        /// </summary>
        public decimal AvailableCredit
        {
            get
            {
                CanReadProperty("AvailableCredit", true);
                return _availableCredit;
            }
            set
            {
                CanWriteProperty("AvailableCredit", true);
                if (!_availableCredit.Equals(value))
                {
                    _availableCredit = value;
                    PropertyHasChanged("AvailableCredit");
                }
            }
        }

        /// <summary>
        /// Loaded from the Balance column; zero is sent as NULL.
        /// </summary>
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
        /// <summary>
        /// Stored and saved only; the header tax figures are summed from the lines' RoundTax
        /// values, not computed from this rate.
        /// </summary>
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

        /// <summary>
        /// Invoice-level tax status, copied from the customer; each wholegood line takes its tax
        /// status from the wholegood instead.
        /// </summary>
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
        /// Initialised from the current CSLA principal's identity name when the object is
        /// constructed; AddCommonRules requires it to be non-empty and at most 50 characters.
        /// </summary>
        private string _createdBy = ApplicationContext.User.Identity.Name;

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
                if (value == null) value = string.Empty;
                if (!_createdBy.Equals(value))
                {
                    _createdBy = value;
                    PropertyHasChanged("CreatedBy");
                }
            }
        }
        /// <summary>
        /// Creation time is taken with DateTime.Now at construction and replaced by the stored
        /// value on fetch; the DateTime view is read-only.
        /// </summary>
        private SmartDate _createdByDate = new SmartDate(DateTime.Now);

        public DateTime CreatedByDate
        {
            get
            {
                CanReadProperty("CreatedByDate", true);
                return _createdByDate.Date;
            }
        }

        /// <summary>
        /// Text view of the creation date; AddCommonRules requires this text to be non-empty, so
        /// clearing it breaks a rule.
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_createdByDate.Equals(value))
                {
                    _createdByDate.Text = value;
                    PropertyHasChanged("CreatedByDateString");
                }
            }
        }


        /// <summary>
        /// Starts as the current principal's name and is overwritten with it again by ExecuteUpdate
        /// before each update.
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
        /// Starts at DateTime.Today (midnight); ExecuteUpdate replaces it with DateTime.Now before
        /// each update.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Text view of the modification date; it must be non-empty under AddCommonRules.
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
        /// The getter copies TaxableAmount into the field each time it is read, so a value assigned
        /// through the setter lasts only until the next read, and the database receives the field's
        /// last value.
        /// </summary>
        public decimal TaxableSubtotal
        {
            get
            {
                CanReadProperty("TaxableSubtotal", true);
                _taxableSubtotal = this.TaxableAmount;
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
        /// Recomputed on every read as the sum of each detail line's RoundTax, across all lines;
        /// lines of 3.50 and 2.25 give 5.75. The result is also stored in _taxableTax for the save.
        /// </summary>
        public decimal TaxableTax
        {
            get
            {
                CanReadProperty("TaxableTax", true);
                decimal _tax;

                _tax = 0;
                foreach (RentalInvoiceDocumentDetail child in Details)
                {
                    _tax += child.RoundTax;
                }
                _taxableTax = _tax;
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
        /// SubTotalTaxable plus TaxTaxable, which go through TaxableSubtotal and TaxableTax and
        /// refresh both fields: TaxableAmount 100.00 with line tax 5.75 gives 105.75.
        /// </summary>
        public decimal TaxableTotal
        {
            get
            {
                CanReadProperty("TaxableTotal", true);
                _taxableTotal = this.SubTotalTaxable + this.TaxTaxable;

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
        /// Copies NonTaxableAmount into the field on each read, the nontaxable counterpart of
        /// TaxableSubtotal.
        /// </summary>
        public decimal NonTaxableSubtotal
        {
            get
            {
                CanReadProperty("NonTaxableSubtotal", true);
                _nonTaxableSubtotal = this.NonTaxableAmount;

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
        /// The only tax figure here that is not computed; it returns whatever was loaded or set.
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
        /// NonTaxableSubtotal plus the stored NonTaxableTax; with 40.00 and no stored tax the
        /// result is 40.00.
        /// </summary>
        public decimal NonTaxableTotal
        {
            get
            {
                CanReadProperty("NonTaxableTotal", true);
                _nonTaxableTotal = this.NonTaxableSubtotal + this.NonTaxableTax;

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
        /// TaxableAmount plus NonTaxableAmount, read straight from the amount fields: 100.00 and
        /// 40.00 give 140.00.
        /// </summary>
        public decimal TotalSubtotal
        {
            get
            {
                CanReadProperty("TotalSubtotal", true);
                _totalSubtotal = this.TaxableAmount + this.NonTaxableAmount;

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
        /// Equal to TaxableTax, so it too sums the lines' RoundTax and refreshes _taxableTax on the
        /// way.
        /// </summary>
        public decimal TotalTax
        {
            get
            {
                CanReadProperty("TotalTax", true);
                _totalTax = this.TaxableTax;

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
        /// TotalSubtotal plus TotalTax: 140.00 plus 5.75 gives 145.75, and _totalSubtotal,
        /// _taxableTax and _totalTax are all refreshed by the call.
        /// </summary>
        public decimal TotalTotal
        {
            get
            {
                CanReadProperty("TotalTotal", true);
                _totalTotal = this.TotalSubtotal + this.TotalTax;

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

        /// <summary>
        /// Zero is sent as NULL.
        /// </summary>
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
        /// Zero here makes Fetch report the invoice as Paid, whatever _remaining holds.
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
        /// <summary>
        /// Like the other settlement amounts, zero is sent as NULL and ResetSettlement sets it back
        /// to zero.
        /// </summary>
        public decimal AmountCash
        {
            get
            {
                CanReadProperty("AmountCash", true);
                return _amountCash;
            }
            set
            {
                CanWriteProperty("AmountCash", true);
                if (!_amountCash.Equals(value))
                {
                    _amountCash = value;
                    PropertyHasChanged("AmountCash");
                }
            }
        }
        /// <summary>
        /// Check settlement amount; the check number is kept in CheckNumber.
        /// </summary>
        public decimal AmountCheck
        {
            get
            {
                CanReadProperty("AmountCheck", true);
                return _amountCheck;
            }
            set
            {
                CanWriteProperty("AmountCheck", true);
                if (!_amountCheck.Equals(value))
                {
                    _amountCheck = value;
                    PropertyHasChanged("AmountCheck");
                }
            }
        }
        /// <summary>
        /// Also exposed as Amount.
        /// </summary>
        public decimal AmountCreditCard
        {
            get
            {
                CanReadProperty("AmountCreditCard", true);
                return _amountCreditCard;
            }
            set
            {
                CanWriteProperty("AmountCreditCard", true);
                if (!_amountCreditCard.Equals(value))
                {
                    _amountCreditCard = value;
                    PropertyHasChanged("AmountCreditCard");
                }
            }
        }
        /// <summary>
        /// Paired with ContractRef and ContractRefID, which ResetSettlement clears together with
        /// this amount.
        /// </summary>
        public decimal AmountContract
        {
            get
            {
                CanReadProperty("AmountContract", true);
                return _amountContract;
            }
            set
            {
                CanWriteProperty("AmountContract", true);
                if (!_amountContract.Equals(value))
                {
                    _amountContract = value;
                    PropertyHasChanged("AmountContract");
                }
            }
        }
        /// <summary>
        /// Cleared by ResetSettlement.
        /// </summary>
        public decimal AmountDeposit
        {
            get
            {
                CanReadProperty("AmountDeposit", true);
                return _amountDeposit;
            }
            set
            {
                CanWriteProperty("AmountDeposit", true);
                if (!_amountDeposit.Equals(value))
                {
                    _amountDeposit = value;
                    PropertyHasChanged("AmountDeposit");
                }
            }
        }
        /// <summary>
        /// Paired with OtherRef and OtherRefID; ResetSettlement clears all three.
        /// </summary>
        public decimal AmountOther
        {
            get
            {
                CanReadProperty("AmountOther", true);
                return _amountOther;
            }
            set
            {
                CanWriteProperty("AmountOther", true);
                if (!_amountOther.Equals(value))
                {
                    _amountOther = value;
                    PropertyHasChanged("AmountOther");
                }
            }
        }

        /// <summary>
        /// Not touched by ResetSettlement; zero is sent as NULL.
        /// </summary>
        public decimal AmountInternal
        {
            get
            {
                CanReadProperty("AmountInternal", true);
                return _amountInternal;
            }
            set
            {
                CanWriteProperty("AmountInternal", true);
                if (!_amountInternal.Equals(value))
                {
                    _amountInternal = value;
                    PropertyHasChanged("AmountInternal");
                }
            }
        }

        /// <summary>
        /// Not touched by ResetSettlement.
        /// </summary>
        public decimal AmountWarranty
        {
            get
            {
                CanReadProperty("AmountWarranty", true);
                return _amountWarranty;
            }
            set
            {
                CanWriteProperty("AmountWarranty", true);
                if (!_amountWarranty.Equals(value))
                {
                    _amountWarranty = value;
                    PropertyHasChanged("AmountWarranty");
                }
            }
        }

        /// <summary>
        /// Not touched by ResetSettlement.
        /// </summary>
        public decimal AmountCustomer
        {
            get
            {
                CanReadProperty("AmountCustomer", true);
                return _amountCustomer;
            }
            set
            {
                CanWriteProperty("AmountCustomer", true);
                if (!_amountCustomer.Equals(value))
                {
                    _amountCustomer = value;
                    PropertyHasChanged("AmountCustomer");
                }
            }
        }
        /// <summary>
        /// Manufacturer credit amount, cleared by ResetSettlement along with the credit type and
        /// account.
        /// </summary>
        public decimal AmountMfgCredit
        {
            get
            {
                CanReadProperty("AmountMfgCredit", true);
                return _amountMfgCredit;
            }
            set
            {
                CanWriteProperty("AmountMfgCredit", true);
                if (!_amountMfgCredit.Equals(value))
                {
                    _amountMfgCredit = value;
                    PropertyHasChanged("AmountMfgCredit");
                }
            }
        }
        /// <summary>
        /// Zero is sent as NULL.
        /// </summary>
        public int MfgCreditTypeID
        {
            get
            {
                CanReadProperty("MfgCreditTypeID", true);
                return _mfgCreditTypeID;
            }
            set
            {
                CanWriteProperty("MfgCreditTypeID", true);
                if (!_mfgCreditTypeID.Equals(value))
                {
                    _mfgCreditTypeID = value;
                    PropertyHasChanged("MfgCreditTypeID");
                }
            }
        }
        /// <summary>
        /// Also exposed as AccountNumber; limited to 255 characters.
        /// </summary>
        public string MfgCreditAccount
        {
            get
            {
                CanReadProperty("MfgCreditAccount", true);
                return _mfgCreditAccount;
            }
            set
            {
                CanWriteProperty("MfgCreditAccount", true);
                if (value == null) value = string.Empty;
                if (!_mfgCreditAccount.Equals(value))
                {
                    _mfgCreditAccount = value;
                    PropertyHasChanged("MfgCreditAccount");
                }
            }
        }
        /// <summary>
        /// Also exposed as AuthorizationNumber; limited to 50 characters and not cleared by
        /// ResetSettlement.
        /// </summary>
        public string MfgCreditAuthorization
        {
            get
            {
                CanReadProperty("MfgCreditAuthorization", true);
                return _mfgCreditAuthorization;
            }
            set
            {
                CanWriteProperty("MfgCreditAuthorization", true);
                if (value == null) value = string.Empty;
                if (!_mfgCreditAuthorization.Equals(value))
                {
                    _mfgCreditAuthorization = value;
                    PropertyHasChanged("MfgCreditAuthorization");
                }
            }
        }
        /// <summary>
        /// Zero is sent as NULL.
        /// </summary>
        public int RefID
        {
            get
            {
                CanReadProperty("RefID", true);
                return _refID;
            }
            set
            {
                CanWriteProperty("RefID", true);
                if (!_refID.Equals(value))
                {
                    _refID = value;
                    PropertyHasChanged("RefID");
                }
            }
        }
        /// <summary>
        /// Limited to 255 characters.
        /// </summary>
        public string RefCheck
        {
            get
            {
                CanReadProperty("RefCheck", true);
                return _refCheck;
            }
            set
            {
                CanWriteProperty("RefCheck", true);
                if (value == null) value = string.Empty;
                if (!_refCheck.Equals(value))
                {
                    _refCheck = value;
                    PropertyHasChanged("RefCheck");
                }
            }
        }
        /// <summary>
        /// Limited to 255 characters.
        /// </summary>
        public string ContractRef
        {
            get
            {
                CanReadProperty("ContractRef", true);
                return _contractRef;
            }
            set
            {
                CanWriteProperty("ContractRef", true);
                if (value == null) value = string.Empty;
                if (!_contractRef.Equals(value))
                {
                    _contractRef = value;
                    PropertyHasChanged("ContractRef");
                }
            }
        }
        /// <summary>
        /// Zero is sent as NULL.
        /// </summary>
        public int ContractRefID
        {
            get
            {
                CanReadProperty("ContractRefID", true);
                return _contractRefID;
            }
            set
            {
                CanWriteProperty("ContractRefID", true);
                if (!_contractRefID.Equals(value))
                {
                    _contractRefID = value;
                    PropertyHasChanged("ContractRefID");
                }
            }
        }
        /// <summary>
        /// Limited to 255 characters.
        /// </summary>
        public string OtherRef
        {
            get
            {
                CanReadProperty("OtherRef", true);
                return _otherRef;
            }
            set
            {
                CanWriteProperty("OtherRef", true);
                if (value == null) value = string.Empty;
                if (!_otherRef.Equals(value))
                {
                    _otherRef = value;
                    PropertyHasChanged("OtherRef");
                }
            }
        }
        /// <summary>
        /// Zero is sent as NULL.
        /// </summary>
        public int OtherRefID
        {
            get
            {
                CanReadProperty("OtherRefID", true);
                return _otherRefID;
            }
            set
            {
                CanWriteProperty("OtherRefID", true);
                if (!_otherRefID.Equals(value))
                {
                    _otherRefID = value;
                    PropertyHasChanged("OtherRefID");
                }
            }
        }

        /// <summary>
        /// Cleared by ResetSettlement along with CreditCardRef.
        /// </summary>
        public int CreditcardtypeId
        {
            get
            {
                CanReadProperty("CreditcardtypeId", true);
                return _creditcardtypeId;
            }
            set
            {
                CanWriteProperty("CreditcardtypeId", true);
                if (!_creditcardtypeId.Equals(value))
                {
                    _creditcardtypeId = value;
                    PropertyHasChanged("CreditcardtypeId");
                }
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class derives it from the settlement amounts.
        /// </summary>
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
        /// <summary>
        /// Stored as given; nothing here computes it from AmountTendered.
        /// </summary>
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
        /// Base figure for TaxableSubtotal and TotalSubtotal; changing it changes those getters'
        /// results on the next read.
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
        /// <summary>
        /// Base figure for NonTaxableSubtotal and TotalSubtotal.
        /// </summary>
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
        /// <summary>
        /// Also exposed as DBC; limited to 50 characters.
        /// </summary>
        public string FarmPlanDBC
        {
            get
            {
                CanReadProperty("FarmPlanDBC", true);
                return _farmPlanDBC;
            }
            set
            {
                CanWriteProperty("FarmPlanDBC", true);
                if (value == null) value = string.Empty;
                if (!_farmPlanDBC.Equals(value))
                {
                    _farmPlanDBC = value;
                    PropertyHasChanged("FarmPlanDBC");
                }
            }
        }
        /// <summary>
        /// Also exposed as CPN; limited to 50 characters.
        /// </summary>
        public string FarmPlanCPN
        {
            get
            {
                CanReadProperty("FarmPlanCPN", true);
                return _farmPlanCPN;
            }
            set
            {
                CanWriteProperty("FarmPlanCPN", true);
                if (value == null) value = string.Empty;
                if (!_farmPlanCPN.Equals(value))
                {
                    _farmPlanCPN = value;
                    PropertyHasChanged("FarmPlanCPN");
                }
            }
        }

        /// <summary>
        /// Guid.Empty is sent as NULL.
        /// </summary>
        public Guid FarmplantransactionId
        {
            get
            {
                CanReadProperty("FarmplantransactionId", true);
                return _farmplantransactionId;
            }
            set
            {
                CanWriteProperty("FarmplantransactionId", true);
                if (!_farmplantransactionId.Equals(value))
                {
                    _farmplantransactionId = value;
                    PropertyHasChanged("FarmplantransactionId");
                }
            }
        }
        /// <summary>
        /// Zero is sent as NULL.
        /// </summary>
        public int OriginalRefID
        {
            get
            {
                CanReadProperty("OriginalRefID", true);
                return _originalRefID;
            }
            set
            {
                CanWriteProperty("OriginalRefID", true);
                if (!_originalRefID.Equals(value))
                {
                    _originalRefID = value;
                    PropertyHasChanged("OriginalRefID");
                }
            }
        }
        /// <summary>
        /// Limited to 8000 characters by AddCommonRules.
        /// </summary>
        public string MfgCreditTerms
        {
            get
            {
                CanReadProperty("MfgCreditTerms", true);
                return _mfgCreditTerms;
            }
            set
            {
                CanWriteProperty("MfgCreditTerms", true);
                if (value == null) value = string.Empty;
                if (!_mfgCreditTerms.Equals(value))
                {
                    _mfgCreditTerms = value;
                    PropertyHasChanged("MfgCreditTerms");
                }
            }
        }
        /// <summary>
        /// Only true is sent as a value; false is sent as NULL, which SafeDataReader.GetBoolean
        /// reads back as false.
        /// </summary>
        public bool MfgCreditApproved
        {
            get
            {
                CanReadProperty("MfgCreditApproved", true);
                return _mfgCreditApproved;
            }
            set
            {
                CanWriteProperty("MfgCreditApproved", true);
                if (!_mfgCreditApproved.Equals(value))
                {
                    _mfgCreditApproved = value;
                    PropertyHasChanged("MfgCreditApproved");
                }
            }
        }
        /// <summary>
        /// Limited to 255 characters; not cleared by ResetSettlement.
        /// </summary>
        public string FarmPlanDBCDescription
        {
            get
            {
                CanReadProperty("FarmPlanDBCDescription", true);
                return _farmPlanDBCDescription;
            }
            set
            {
                CanWriteProperty("FarmPlanDBCDescription", true);
                if (value == null) value = string.Empty;
                if (!_farmPlanDBCDescription.Equals(value))
                {
                    _farmPlanDBCDescription = value;
                    PropertyHasChanged("FarmPlanDBCDescription");
                }
            }
        }
        /// <summary>
        /// Limited to 255 characters; not cleared by ResetSettlement.
        /// </summary>
        public string FarmPlanCPNDescription
        {
            get
            {
                CanReadProperty("FarmPlanCPNDescription", true);
                return _farmPlanCPNDescription;
            }
            set
            {
                CanWriteProperty("FarmPlanCPNDescription", true);
                if (value == null) value = string.Empty;
                if (!_farmPlanCPNDescription.Equals(value))
                {
                    _farmPlanCPNDescription = value;
                    PropertyHasChanged("FarmPlanCPNDescription");
                }
            }
        }

        /// <summary>
        /// Limited to 10 characters, the shortest limit among the rules here.
        /// </summary>
        public string CheckNumber
        {
            get
            {
                CanReadProperty("CheckNumber", true);
                return _checkNumber;
            }
            set
            {
                CanWriteProperty("CheckNumber", true);
                if (value == null) value = string.Empty;
                if (!_checkNumber.Equals(value))
                {
                    _checkNumber = value;
                    PropertyHasChanged("CheckNumber");
                }
            }
        }

        /// <summary>
        /// Integer payment type; zero is sent as NULL, and ResetSettlement leaves it alone.
        /// </summary>
        public int PaymentType
        {
            get
            {
                CanReadProperty("PaymentType", true);
                return _paymentType;
            }
            set
            {
                CanWriteProperty("PaymentType", true);
                if (!_paymentType.Equals(value))
                {
                    _paymentType = value;
                    PropertyHasChanged("PaymentType");
                }
            }
        }

        /// <summary>
        /// No authorization check and no change notification, so setting it does not mark the
        /// invoice dirty.
        /// </summary>
        public Transaction.ReferenceType OtherReferenceType
        {
            get
            {
                return _otherReferenceType;
            }
            set
            {
                _otherReferenceType = value;
            }
        }



        /// <summary>
        /// Limited to 50 characters.
        /// </summary>
        public string CreditCardRef
        {
            get
            {
                CanReadProperty("CreditCardRef", true);
                return _creditCardRef;
            }
            set
            {
                CanWriteProperty("CreditCardRef", true);
                if (value == null) value = string.Empty;
                if (!_creditCardRef.Equals(value))
                {
                    _creditCardRef = value;
                    PropertyHasChanged("CreditCardRef");
                }
            }
        }

        /// <summary>
        /// Starts as an empty collection; FetchChildren replaces it with the lines read from the
        /// second result set.
        /// </summary>
        private RentalInvoiceDocumentDetails _details = RentalInvoiceDocumentDetails.NewRentalInvoiceDocumentDetails();

        /// <summary>
        /// Read-only; callers add lines through Details.AddNew or the AddLineItem methods, never by
        /// replacing the collection.
        /// </summary>
        public RentalInvoiceDocumentDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }


        /// <summary>
        /// The invoice counts as valid only when its own rules pass and the detail collection
        /// reports valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _details.IsValid;
            }
        }

        /// <summary>
        /// Dirty when either the header or any line collection change is pending; Update uses
        /// base.IsDirty to tell the two apart.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _details.IsDirty;
            }
        }

        #endregion

        #region " Common Validation Rules "

        /// <summary>
        /// CSLA uses this value for the object's identity; every instance that has not been
        /// inserted reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _rentalinvoicedocumentId;
        }

        /// <summary>
        /// Registers no rules; AddBusinessRules still calls it after the common rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Registers the maximum-length checks and the required-text checks. Each rule is keyed by
        /// the property name that the setter passes to PropertyHasChanged, so renaming a property
        /// means renaming the matching string here.
        /// </summary>
        private void AddCommonRules()
        {
            CommonRules.MaxLengthRuleArgs args;

            args = new CommonRules.MaxLengthRuleArgs("CustomerPONumber", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("Memo", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CustomerName", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CustomerAddress1", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CustomerAddress2", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CustomerCity", 60);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CustomerState", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CustomerZip", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CustomerContact", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            // CreatedBy must be non-empty, so an object built for a principal with an empty
            // identity name starts with a broken rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
            args = new CommonRules.MaxLengthRuleArgs("CreatedBy", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            // The required rules sit on the text views of the two audit dates, and an empty date
            // gives empty text, so either date left empty breaks a rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedByDateString");
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");

            args = new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

            args = new CommonRules.MaxLengthRuleArgs("MfgCreditAccount", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("MfgCreditAuthorization", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("RefCheck", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("ContractRef", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("OtherRef", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("FarmPlanDBC", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("FarmPlanCPN", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            // MfgCreditTerms allows up to 8000 characters, far more than the other fields.
            args = new CommonRules.MaxLengthRuleArgs("MfgCreditTerms", 8000);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("FarmPlanDBCDescription", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("FarmPlanCPNDescription", 255);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CheckNumber", 10);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);

            args = new CommonRules.MaxLengthRuleArgs("CreditCardRef", 50);
            ValidationRules.AddRule(CommonRules.StringMaxLength, args);
        }

        /// <summary>
        /// CSLA calls this to register the validation rules; the common rules are added before the
        /// custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region " Authorization Rules "

        /// <summary>
        /// No roles are registered, so the CanReadProperty and CanWriteProperty calls in the
        /// accessors allow every caller.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region " Factory Methods "

        /// <summary>
        /// Internal, so only code in the same assembly, typically the owning parent, creates
        /// invoices.
        /// </summary>
        internal static RentalInvoiceDocument NewRentalInvoiceDocument()
        {
            return new RentalInvoiceDocument();
        }

        /// <summary>
        /// Expects the reader positioned on the header row, with the detail lines and detail notes
        /// in the following result sets.
        /// </summary>
        internal static RentalInvoiceDocument GetRentalInvoiceDocument(SafeDataReader dr)
        {
            return new RentalInvoiceDocument(dr);
        }



        /// <summary>
        /// Rules are checked right away so a new invoice's broken-rule list reflects its defaults,
        /// such as an empty CreatedBy, before any edit.
        /// </summary>
        private RentalInvoiceDocument()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marked as a child before loading, so it can only be saved through its parent.
        /// </summary>
        private RentalInvoiceDocument(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Loads the header row, marks the object as existing and clean, checks rules against the
        /// loaded values, reads the child result sets and finally derives the invoice status.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld comes before the rules check so the loaded values are not treated as pending
            // edits.
            MarkOld();
            ValidationRules.CheckRules();
            // Must run after FetchObject has consumed the header row, because it advances the
            // reader to the following result sets.
            FetchChildren(dr);
            // With AmountAccount 0 the invoice is Paid, since nothing was charged to the account.
            if (_amountAccount == 0)
            {
                _invoiceStatus = RentalMaster.eInvoiceStatus.eClosed;
            }
            else if ((_remaining == 0) && (AmountAccount != 0))
            {
                // AmountAccount 250.00 with Remaining 0 means the account portion has been
                // settled, so the status is Paid.
                _invoiceStatus = RentalMaster.eInvoiceStatus.eClosed;
            }
            else if (_remaining == AmountAccount)
            {
                // AmountAccount 250.00 with Remaining 250.00 means nothing has been paid on it
                // yet, so the status is Open.
                _invoiceStatus = RentalMaster.eInvoiceStatus.eOpen;
            }
            else
            {
                // Any other mix, such as 250.00 charged with 100.00 remaining, gives Partial.
                _invoiceStatus = RentalMaster.eInvoiceStatus.ePartial;
            }
        }

        /// <summary>
        /// Copies the current header row into the fields directly, bypassing the setters, so no
        /// change notifications fire and no rules run here. SafeDataReader turns NULL columns into
        /// 0, empty strings, Guid.Empty or false, so values saved as NULL load back as their
        /// defaults.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _rentalinvoicedocumentId = dr.GetInt32("RentalInvoiceDocument_ID");
            _documentId = dr.GetInt32("Document_ID");
            _locationId = dr.GetInt32("Location_ID");
            _contractId = dr.GetInt32("Contract_ID");
            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _customerId = dr.GetInt32("Customer_ID");
            _customertypeId = dr.GetInt32("CustomerType_ID");
            _contractNumber = dr.GetInt32("ContractNumber");
            // The integer column is cast straight to the enum, though Fetch replaces the result
            // afterwards.
            _invoiceStatus = (RentalMaster.eInvoiceStatus)dr.GetInt32("InvoiceStatus");
            _salesmanId = dr.GetInt32("Salesman_ID");
            // An empty or NULL date column yields an empty SmartDate, using the same empty-as-min
            // setting as the field's initial value.
            _invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);
            _customerPONumber = dr.GetString("CustomerPONumber");

            // Any exception while reading CustomerPO_ID leaves the id at 0 and loading continues.
            try
            {
                _customerPOId = dr.GetInt32("CustomerPO_ID");
            }
            catch
            {
                _customerPOId = 0;
            }
            _memo = dr.GetString("Memo");
            _customerName = dr.GetString("CustomerName");
            _customerAddress1 = dr.GetString("CustomerAddress1");
            _customerAddress2 = dr.GetString("CustomerAddress2");
            _customerCity = dr.GetString("CustomerCity");
            _customerState = dr.GetString("CustomerState");
            _customerZip = dr.GetString("CustomerZip");
            _customerContact = dr.GetString("CustomerContact");
            _paymenttermsId = dr.GetInt32("PaymentTerms_ID");
            _pricelevelId = dr.GetInt32("PriceLevel_ID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _availableCredit = dr.GetDecimal("AvailableCredit");
            _balance = dr.GetDecimal("Balance");
            _taxRate = dr.GetDecimal("TaxRate");
            _taxstatusId = dr.GetInt32("TaxStatus_ID");
            // The stored audit values replace the ones the field initialisers took from the
            // current principal and clock.
            _createdBy = dr.GetString("Created_By");
            _createdByDate = dr.GetSmartDate("Created_By_Date", _createdByDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Stored totals are loaded here but the computed getters overwrite them on their next
            // read.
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
            _amountCash = dr.GetDecimal("AmountCash");
            _amountCheck = dr.GetDecimal("AmountCheck");
            _amountCreditCard = dr.GetDecimal("AmountCreditCard");
            _amountContract = dr.GetDecimal("AmountContract");
            _amountDeposit = dr.GetDecimal("AmountDeposit");
            _amountOther = dr.GetDecimal("AmountOther");
            _amountInternal = dr.GetDecimal("AmountInternal");
            _amountWarranty = dr.GetDecimal("AmountWarranty");
            _amountCustomer = dr.GetDecimal("AmountCustomer");
            _amountMfgCredit = dr.GetDecimal("AmountMfgCredit");
            _mfgCreditTypeID = dr.GetInt32("MfgCreditTypeID");
            _mfgCreditAccount = dr.GetString("MfgCreditAccount");
            _mfgCreditAuthorization = dr.GetString("MfgCreditAuthorization");
            _refID = dr.GetInt32("RefID");
            _refCheck = dr.GetString("RefCheck");

            _contractRef = dr.GetString("ContractRef");
            _contractRefID = dr.GetInt32("ContractRefID");

            _otherRef = dr.GetString("OtherRef");
            _otherRefID = dr.GetInt32("OtherRefID");

            _creditcardtypeId = dr.GetInt32("CreditCardType_ID");
            _amountTendered = dr.GetDecimal("AmountTendered");
            _amountChange = dr.GetDecimal("AmountChange");

            _taxableAmount = dr.GetDecimal("TaxableAmount");
            _nonTaxableAmount = dr.GetDecimal("NonTaxableAmount");
            _farmPlanDBC = dr.GetString("FarmPlanDBC");
            _farmPlanCPN = dr.GetString("FarmPlanCPN");
            _farmplantransactionId = dr.GetGuid("FarmPlanTransaction_ID");
            _originalRefID = dr.GetInt32("OriginalRefID");
            _mfgCreditTerms = dr.GetString("MfgCreditTerms");
            _mfgCreditApproved = dr.GetBoolean("MfgCreditApproved");
            _farmPlanDBCDescription = dr.GetString("FarmPlanDBCDescription");
            _farmPlanCPNDescription = dr.GetString("FarmPlanCPNDescription");

            _checkNumber = dr.GetString("CheckNumber");
            _paymentType = dr.GetInt32("PaymentType");
            _creditCardRef = dr.GetString("CreditCardRef");

            // Read through the indexer instead of a SafeDataReader helper, so the value is cast as
            // returned; a DBNull in this column fails the cast to byte[].
            _checkStamp = (byte[])dr["CheckStamp"];
            // Used only by Fetch to derive the invoice status; it is not among the saved
            // parameters.
            _remaining = dr.GetDecimal("Remaining");
            _bodsNonTaxableAmount = dr.GetDecimal("BODSNonTaxableAmount");
            _bodsTaxableAmount = dr.GetDecimal("BODSTaxableAmount");
            _printMemoOnInvoice = dr.GetBoolean("PrintMemoOnInvoice");
            // If MfgCreditData cannot be read, the field keeps its empty default and loading
            // carries on.
            try
            {
                _MfgCreditData = dr.GetString("MfgCreditData");
            }
            catch
            {
            }
            _shipAddress1 = dr.GetString("ShipAddress1");
            _shipAddress2 = dr.GetString("ShipAddress2");
            _shipCity = dr.GetString("ShipCity");
            _shipState = dr.GetString("ShipState");
            _shipZip = dr.GetString("ShipZip");
            _shipContact = dr.GetString("ShipContact");
            _locationOfUse = dr.GetString("LocationOfUse");
            _accountingOverride = dr.GetInt32("AccountingOverride");
            _isFinalInvoice = dr.GetBoolean("IsFinalInvoice");
            // Both print numbers are read in one try block: if the first read throws, neither is
            // set; if only the second throws, the first keeps its loaded value.
            try
            {
                PrintInvoiceNumber = dr.GetString("PrintInvoiceNumber");
                PrintDocumentNumber = dr.GetString("PrintDocumentNumber");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads the two result sets that follow the header: first the detail lines, then notes
        /// attached to those lines.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
            // Advances past the header result set; the detail collection's factory reads the rows
            // of the set it lands on.
            dr.NextResult();
            _details = RentalInvoiceDocumentDetails.GetRentalInvoiceDocumentDetails(dr);

            // The third result set holds notes, each carrying the id of the detail line it belongs
            // to.
            dr.NextResult();
            while (dr.Read())
            {
                // Notes are matched to lines by RentalDocumentDetail_ID; a note whose id matches
                // no loaded line is skipped.
                RentalInvoiceDocumentDetail parent = _details.FindById(dr.GetInt32("RentalDocumentDetail_ID"));
                if (parent != null)
                {
                    parent.LoadChildNote(dr);
                }
            }
        }
        #endregion

        #region " Data Access Portal "


        /// <summary>
        /// Called by the parent inside its transaction. A clean object is skipped; otherwise the
        /// header row is inserted, the object is marked old, and then the lines are saved.
        /// </summary>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
            {
                return;
            }
            // The header goes first so that _rentalinvoicedocumentId holds the new id before the
            // lines are saved with this object as their parent.
            ExecuteInsert(tr, parent);
            // MarkOld before saving the lines leaves IsNew false, so a later save takes the Update
            // path.
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// Runs the AddRentalInvoiceDocument stored procedure on the transaction's connection and
        /// stores the new identity it returns.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalInvoiceDocument";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The output parameter is cast straight to int, so the stored procedure must set
                // it to a value.
                _rentalinvoicedocumentId = (int)(cm.Parameters["@NewRentalInvoiceDocument_ID"].Value);
            }
        }
        /// <summary>
        /// Builds every parameter for the insert procedure. Zero numbers, empty strings, an empty
        /// Guid and a false credit approval become DBNull; dates go through SmartDate.DBValue.
        /// Values the caller set to zero on purpose are therefore stored as NULL and load back as
        /// zero.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The header's document id always comes from the parent here, replacing any value set
            // through DocumentId.
            _documentId = parent.DocumentID;
            if (_documentId != 0)
            {
                cm.Parameters.AddWithValue("@Document_ID", _documentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_ID", DBNull.Value);
            }

            if (_locationId != 0)
            {
                cm.Parameters.AddWithValue("@Location_ID", _locationId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);
            }

            if (_contractId != 0)
            {
                cm.Parameters.AddWithValue("@Contract_ID", _contractId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Contract_ID", DBNull.Value);
            }

            if (_taxgroupId != 0)
            {
                cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);
            }

            if (_customerId != 0)
            {
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
            }

            if (_customertypeId != 0)
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", _customertypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", DBNull.Value);
            }

            if (_contractNumber != 0)
            {
                cm.Parameters.AddWithValue("@ContractNumber", _contractNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractNumber", DBNull.Value);
            }

            // The enum is compared with 0, so an invoice whose status holds the enum's zero value
            // is saved with a NULL status.
            if (_invoiceStatus != 0)
            {
                cm.Parameters.AddWithValue("@InvoiceStatus", _invoiceStatus);
            }
            else
            {
                cm.Parameters.AddWithValue("@InvoiceStatus", DBNull.Value);
            }

            if (_salesmanId != 0)
            {
                cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);
            }
            // An empty invoice date becomes DBNull through DBValue.
            cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);

            if (_customerPONumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerPONumber", _customerPONumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerPONumber", DBNull.Value);
            }
            // Sent as the raw integer, so a missing purchase order id is sent as 0 rather than
            // NULL.
            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);

            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }

            if (_customerName.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerName", _customerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);
            }

            if (_customerAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value);
            }

            if (_customerAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value);
            }

            if (_customerCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);
            }

            if (_customerState.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);
            }

            if (_customerZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);
            }

            if (_customerContact.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);
            }

            if (_paymenttermsId != 0)
            {
                cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            }
            else
            {
                cm.Parameters.AddWithValue("@PaymentTerms_ID", DBNull.Value);
            }

            if (_pricelevelId != 0)
            {
                cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId);
            }
            else
            {
                cm.Parameters.AddWithValue("@PriceLevel_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);

            if (_availableCredit != 0)
            {
                cm.Parameters.AddWithValue("@AvailableCredit", _availableCredit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AvailableCredit", DBNull.Value);
            }

            if (_balance != 0)
            {
                cm.Parameters.AddWithValue("@Balance", _balance);
            }
            else
            {
                cm.Parameters.AddWithValue("@Balance", DBNull.Value);
            }

            if (_taxRate != 0)
            {
                cm.Parameters.AddWithValue("@TaxRate", _taxRate);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxRate", DBNull.Value);
            }

            if (_taxstatusId != 0)
            {
                cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);
            }
            // The audit fields are sent as held, with no zero or empty check.
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The totals are sent from their fields, which hold the last values their getters
            // computed or the values loaded at fetch.
            if (_taxableSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@TaxableSubtotal", _taxableSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableSubtotal", DBNull.Value);
            }

            if (_taxableTax != 0)
            {
                cm.Parameters.AddWithValue("@TaxableTax", _taxableTax);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableTax", DBNull.Value);
            }

            if (_taxableTotal != 0)
            {
                cm.Parameters.AddWithValue("@TaxableTotal", _taxableTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value);
            }

            if (_nonTaxableSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableSubtotal", _nonTaxableSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableSubtotal", DBNull.Value);
            }

            if (_nonTaxableTax != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableTax", _nonTaxableTax);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableTax", DBNull.Value);
            }

            if (_nonTaxableTotal != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableTotal", _nonTaxableTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableTotal", DBNull.Value);
            }

            if (_totalSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@TotalSubtotal", _totalSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalSubtotal", DBNull.Value);
            }

            if (_totalTax != 0)
            {
                cm.Parameters.AddWithValue("@TotalTax", _totalTax);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalTax", DBNull.Value);
            }

            if (_totalTotal != 0)
            {
                cm.Parameters.AddWithValue("@TotalTotal", _totalTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalTotal", DBNull.Value);
            }

            if (_invoiceNumber != 0)
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);
            }

            if (_amountAccount != 0)
            {
                cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountAccount", DBNull.Value);
            }

            if (_amountCash != 0)
            {
                cm.Parameters.AddWithValue("@AmountCash", _amountCash);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCash", DBNull.Value);
            }

            if (_amountCheck != 0)
            {
                cm.Parameters.AddWithValue("@AmountCheck", _amountCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCheck", DBNull.Value);
            }

            if (_amountCreditCard != 0)
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", DBNull.Value);
            }

            if (_amountContract != 0)
            {
                cm.Parameters.AddWithValue("@AmountContract", _amountContract);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountContract", DBNull.Value);
            }

            if (_amountDeposit != 0)
            {
                cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountDeposit", DBNull.Value);
            }

            if (_amountOther != 0)
            {
                cm.Parameters.AddWithValue("@AmountOther", _amountOther);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountOther", DBNull.Value);
            }

            if (_amountInternal != 0)
            {
                cm.Parameters.AddWithValue("@AmountInternal", _amountInternal);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountInternal", DBNull.Value);
            }

            if (_amountWarranty != 0)
            {
                cm.Parameters.AddWithValue("@AmountWarranty", _amountWarranty);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountWarranty", DBNull.Value);
            }

            if (_amountCustomer != 0)
            {
                cm.Parameters.AddWithValue("@AmountCustomer", _amountCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCustomer", DBNull.Value);
            }

            if (_amountMfgCredit != 0)
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", DBNull.Value);
            }

            if (_mfgCreditTypeID != 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeID);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", DBNull.Value);
            }

            if (_mfgCreditAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", DBNull.Value);
            }

            if (_mfgCreditAuthorization.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", DBNull.Value);
            }

            if (_refID != 0)
            {
                cm.Parameters.AddWithValue("@RefID", _refID);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefID", DBNull.Value);
            }

            if (_refCheck.Length > 0)
            {
                cm.Parameters.AddWithValue("@RefCheck", _refCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefCheck", DBNull.Value);
            }

            if (_contractRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContractRef", _contractRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRef", DBNull.Value);
            }

            if (_contractRefID != 0)
            {
                cm.Parameters.AddWithValue("@ContractRefID", _contractRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRefID", DBNull.Value);
            }

            if (_otherRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@OtherRef", _otherRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRef", DBNull.Value);
            }

            if (_otherRefID != 0)
            {
                cm.Parameters.AddWithValue("@OtherRefID", _otherRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRefID", DBNull.Value);
            }

            if (_creditcardtypeId != 0)
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", _creditcardtypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", DBNull.Value);
            }

            if (_amountTendered != 0)
            {
                cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountTendered", DBNull.Value);
            }

            if (_amountChange != 0)
            {
                cm.Parameters.AddWithValue("@AmountChange", _amountChange);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountChange", DBNull.Value);
            }

            if (_taxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);
            }

            if (_nonTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", DBNull.Value);
            }

            if (_farmPlanDBC.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", DBNull.Value);
            }

            if (_farmPlanCPN.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", DBNull.Value);
            }
            if (_farmplantransactionId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", DBNull.Value);
            }

            if (_originalRefID != 0)
            {
                cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OriginalRefID", DBNull.Value);
            }

            if (_mfgCreditTerms.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", DBNull.Value);
            }

            // Only true is passed as a value; false becomes NULL.
            if (_mfgCreditApproved)
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", DBNull.Value);
            }

            if (_farmPlanDBCDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", DBNull.Value);
            }

            if (_farmPlanCPNDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", DBNull.Value);
            }

            if (_checkNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@CheckNumber", _checkNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@CheckNumber", DBNull.Value);
            }

            if (_paymentType != 0)
            {
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);
            }

            if (_creditCardRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@CreditCardRef", _creditCardRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@CreditCardRef", DBNull.Value);
            }

            // BODS amounts follow the same rule: zero becomes NULL.
            if (_bodsTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", DBNull.Value);
            }
            if (_bodsNonTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", DBNull.Value);
            }
            // Sent as true or false in every case.
            cm.Parameters.AddWithValue("PrintMemoOnInvoice", _printMemoOnInvoice);

            if (_shipAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress1", DBNull.Value);
            }

            if (_shipAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress2", DBNull.Value);
            }

            if (_shipCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipCity", _shipCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipCity", DBNull.Value);
            }

            if (_shipState.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipState", _shipState);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipState", DBNull.Value);
            }

            if (_shipZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipZip", _shipZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipZip", DBNull.Value);
            }
            if (_shipContact.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipContact", _shipContact);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipContact", DBNull.Value);
            }

            if (_locationOfUse.Length > 0)
            {
                cm.Parameters.AddWithValue("@LocationOfUse", _locationOfUse);
            }
            else
            {
                cm.Parameters.AddWithValue("@LocationOfUse", DBNull.Value);
            }

            if (_accountingOverride != 0)
            {
                cm.Parameters.AddWithValue("@AccountingOverride", _accountingOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@AccountingOverride", DBNull.Value);
            }
            // Sent as true or false in every case.
            cm.Parameters.AddWithValue("@IsFinalInvoice", _isFinalInvoice);

            // Declared as output so the stored procedure can return the new identity, which
            // ExecuteInsert reads after the call.
            cm.Parameters.AddWithValue("@NewRentalInvoiceDocument_ID", _rentalinvoicedocumentId);
            cm.Parameters["@NewRentalInvoiceDocument_ID"].Direction = ParameterDirection.Output;

            // The check stamp is declared as a Timestamp-typed output parameter.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Saves changes of an existing invoice: nothing happens when neither the header nor the
        /// lines are dirty. The header row is rewritten only if its own fields changed, while the
        /// lines are always passed on to the collection.
        /// </summary>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
            {
                return;
            }
            // base.IsDirty covers only this object's fields, so a change limited to the lines
            // leaves the header row and its modification audit untouched.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        /// <summary>
        /// Stamps the current principal and time as the last modifier before building the
        /// parameters, so these values are both saved and kept in the object.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            // DateTime.Now includes the time of day, unlike the DateTime.Today used when the
            // object was constructed.
            _lastModifiedDate = new SmartDate(System.DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalInvoiceDocument";

                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Mirrors AddInsertParameters, with the same zero-or-empty-to-NULL rules, but the document
        /// id is taken from the stored field instead of from the parent.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            if (_documentId != 0)
            {
                cm.Parameters.AddWithValue("@Document_ID", _documentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_ID", DBNull.Value);
            }

            if (_locationId != 0)
            {
                cm.Parameters.AddWithValue("@Location_ID", _locationId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);
            }

            if (_contractId != 0)
            {
                cm.Parameters.AddWithValue("@Contract_ID", _contractId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Contract_ID", DBNull.Value);
            }

            if (_taxgroupId != 0)
            {
                cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);
            }

            if (_customerId != 0)
            {
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
            }


            if (_customertypeId != 0)
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", _customertypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", DBNull.Value);
            }

            if (_contractNumber != 0)
            {
                cm.Parameters.AddWithValue("@ContractNumber", _contractNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractNumber", DBNull.Value);
            }

            if (_invoiceStatus != 0)
            {
                cm.Parameters.AddWithValue("@InvoiceStatus", _invoiceStatus);
            }
            else
            {
                cm.Parameters.AddWithValue("@InvoiceStatus", DBNull.Value);
            }

            if (_salesmanId != 0)
            {
                cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);

            if (_customerPONumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerPONumber", _customerPONumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerPONumber", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);

            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }

            if (_customerName.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerName", _customerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);
            }

            if (_customerAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value);
            }

            if (_customerAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value);
            }

            if (_customerCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);
            }

            if (_customerState.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);
            }

            if (_customerZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);
            }

            if (_customerContact.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);
            }

            if (_paymenttermsId != 0)
            {
                cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            }
            else
            {
                cm.Parameters.AddWithValue("@PaymentTerms_ID", DBNull.Value);
            }

            if (_pricelevelId != 0)
            {
                cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId);
            }
            else
            {
                cm.Parameters.AddWithValue("@PriceLevel_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);

            if (_availableCredit != 0)
            {
                cm.Parameters.AddWithValue("@AvailableCredit", _availableCredit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AvailableCredit", DBNull.Value);
            }

            if (_balance != 0)
            {
                cm.Parameters.AddWithValue("@Balance", _balance);
            }
            else
            {
                cm.Parameters.AddWithValue("@Balance", DBNull.Value);
            }

            if (_taxRate != 0)
            {
                cm.Parameters.AddWithValue("@TaxRate", _taxRate);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxRate", DBNull.Value);
            }

            if (_taxstatusId != 0)
            {
                cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);
            }
            // The creation audit values are sent as loaded, so an update keeps the original
            // creator and date.
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
            // Carries the principal and time that ExecuteUpdate just stamped.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            if (_taxableSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@TaxableSubtotal", _taxableSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableSubtotal", DBNull.Value);
            }

            if (_taxableTax != 0)
            {
                cm.Parameters.AddWithValue("@TaxableTax", _taxableTax);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableTax", DBNull.Value);
            }

            if (_taxableTotal != 0)
            {
                cm.Parameters.AddWithValue("@TaxableTotal", _taxableTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value);
            }

            if (_nonTaxableSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableSubtotal", _nonTaxableSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableSubtotal", DBNull.Value);
            }

            if (_nonTaxableTax != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableTax", _nonTaxableTax);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableTax", DBNull.Value);
            }

            if (_nonTaxableTotal != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableTotal", _nonTaxableTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableTotal", DBNull.Value);
            }

            if (_totalSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@TotalSubtotal", _totalSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalSubtotal", DBNull.Value);
            }

            if (_totalTax != 0)
            {
                cm.Parameters.AddWithValue("@TotalTax", _totalTax);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalTax", DBNull.Value);
            }

            if (_totalTotal != 0)
            {
                cm.Parameters.AddWithValue("@TotalTotal", _totalTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalTotal", DBNull.Value);
            }

            if (_invoiceNumber != 0)
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);
            }

            if (_amountAccount != 0)
            {
                cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountAccount", DBNull.Value);
            }

            if (_amountCash != 0)
            {
                cm.Parameters.AddWithValue("@AmountCash", _amountCash);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCash", DBNull.Value);
            }

            if (_amountCheck != 0)
            {
                cm.Parameters.AddWithValue("@AmountCheck", _amountCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCheck", DBNull.Value);
            }

            if (_amountCreditCard != 0)
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", DBNull.Value);
            }

            if (_amountContract != 0)
            {
                cm.Parameters.AddWithValue("@AmountContract", _amountContract);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountContract", DBNull.Value);
            }

            if (_amountDeposit != 0)
            {
                cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountDeposit", DBNull.Value);
            }

            if (_amountOther != 0)
            {
                cm.Parameters.AddWithValue("@AmountOther", _amountOther);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountOther", DBNull.Value);
            }

            if (_amountInternal != 0)
            {
                cm.Parameters.AddWithValue("@AmountInternal", _amountInternal);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountInternal", DBNull.Value);
            }

            if (_amountWarranty != 0)
            {
                cm.Parameters.AddWithValue("@AmountWarranty", _amountWarranty);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountWarranty", DBNull.Value);
            }

            if (_amountCustomer != 0)
            {
                cm.Parameters.AddWithValue("@AmountCustomer", _amountCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCustomer", DBNull.Value);
            }

            if (_amountMfgCredit != 0)
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", DBNull.Value);
            }

            if (_mfgCreditTypeID != 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeID);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", DBNull.Value);
            }

            if (_mfgCreditAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", DBNull.Value);
            }

            if (_mfgCreditAuthorization.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", DBNull.Value);
            }

            if (_refID != 0)
            {
                cm.Parameters.AddWithValue("@RefID", _refID);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefID", DBNull.Value);
            }

            if (_refCheck.Length > 0)
            {
                cm.Parameters.AddWithValue("@RefCheck", _refCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefCheck", DBNull.Value);
            }

            if (_contractRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContractRef", _contractRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRef", DBNull.Value);
            }

            if (_contractRefID != 0)
            {
                cm.Parameters.AddWithValue("@ContractRefID", _contractRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRefID", DBNull.Value);
            }

            if (_otherRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@OtherRef", _otherRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRef", DBNull.Value);
            }

            if (_otherRefID != 0)
            {
                cm.Parameters.AddWithValue("@OtherRefID", _otherRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRefID", DBNull.Value);
            }

            if (_creditcardtypeId != 0)
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", _creditcardtypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", DBNull.Value);
            }

            if (_amountTendered != 0)
            {
                cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountTendered", DBNull.Value);
            }

            if (_amountChange != 0)
            {
                cm.Parameters.AddWithValue("@AmountChange", _amountChange);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountChange", DBNull.Value);
            }

            if (_taxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);
            }

            if (_nonTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", DBNull.Value);
            }

            if (_farmPlanDBC.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", DBNull.Value);
            }

            if (_farmPlanCPN.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", DBNull.Value);
            }
            if ((_farmplantransactionId != Guid.Empty))
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", DBNull.Value);
            }

            if (_originalRefID != 0)
            {
                cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OriginalRefID", DBNull.Value);
            }

            if (_mfgCreditTerms.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", DBNull.Value);
            }

            if (_mfgCreditApproved)
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", DBNull.Value);
            }

            if (_farmPlanDBCDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", DBNull.Value);
            }

            if (_farmPlanCPNDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", DBNull.Value);
            }

            if (_checkNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@CheckNumber", _checkNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@CheckNumber", DBNull.Value);
            }

            if (_paymentType != 0)
            {
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);
            }

            if (_creditCardRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@CreditCardRef", _creditCardRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@CreditCardRef", DBNull.Value);
            }

            if (_bodsTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", DBNull.Value);
            }
            if (_bodsNonTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", DBNull.Value);
            }
            cm.Parameters.AddWithValue("PrintMemoOnInvoice", _printMemoOnInvoice);
            if (_shipAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress1", DBNull.Value);
            }

            if (_shipAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress2", DBNull.Value);
            }

            if (_shipCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipCity", _shipCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipCity", DBNull.Value);
            }

            if (_shipState.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipState", _shipState);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipState", DBNull.Value);
            }

            if (_shipZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipZip", _shipZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipZip", DBNull.Value);
            }
            if (_shipContact.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipContact", _shipContact);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipContact", DBNull.Value);
            }

            if (_locationOfUse.Length > 0)
            {
                cm.Parameters.AddWithValue("@LocationOfUse", _locationOfUse);
            }
            else
            {
                cm.Parameters.AddWithValue("@LocationOfUse", DBNull.Value);
            }

            if (_accountingOverride != 0)
            {
                cm.Parameters.AddWithValue("@AccountingOverride", _accountingOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@AccountingOverride", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@IsFinalInvoice", _isFinalInvoice);

            cm.Parameters.AddWithValue("@NewRentalInvoiceDocument_ID", _rentalinvoicedocumentId);
            cm.Parameters["@NewRentalInvoiceDocument_ID"].Direction = ParameterDirection.Output;

            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Hands the whole line collection to its own Update, passing this invoice as the parent
        /// for the lines' saves.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            _details.Update(tr, this);
        }


        /// <summary>
        /// Deletes the header row inside the caller's transaction. A clean object or one that was
        /// never inserted is skipped, since a new object has no row to delete.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
            {
                return;
            }
            if (IsNew)
            {
                return;
            }
            // After the row is gone, MarkNew sets IsNew and marks the object dirty, so saving it
            // again would insert it as a fresh row.
            ExecuteDelete(tr);
            MarkNew();
        }


        /// <summary>
        /// Runs DeleteRentalInvoiceDocument with the current id; the detail lines are not deleted
        /// by this method.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalInvoiceDocument";
                cm.Parameters.AddWithValue("@RentalInvoiceDocument_ID", _rentalinvoicedocumentId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
