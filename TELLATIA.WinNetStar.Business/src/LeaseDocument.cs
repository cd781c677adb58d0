/*
 * Holds one lease document as a CSLA child business object: customer, tax, billing and audit
 * fields, plus a LeaseDocumentDetails collection whose lines feed the BODS tax and total figures.
 * Instances come only from the internal factories, either fresh from NewLeaseDocument or loaded
 * from a SafeDataReader. That reader's first result set gives the document row and the next four
 * give details, charges, operators and notes. A parent implementing IMasterDocument drives saving
 * by calling Insert, Update or DeleteSelf inside its SqlTransaction. Insert and Update run a
 * stored procedure and then pass the same transaction to the details; DeleteSelf runs only its own
 * delete.
 */
#pragma warning disable RCS1090 // Add call to 'ConfigureAwait' (or vice versa).
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Text;






using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
#region LeaseDocument_LeaseDocument Business Object

/// <summary>
/// Marked as a child in both constructors, so it is saved through its parent's calls to Insert,
/// Update and DeleteSelf rather than on its own. IsValid and IsDirty are overridden to include the
/// detail collection.
/// </summary>
[Serializable()]
public class LeaseDocument : BusinessBase<LeaseDocument>
{
    /// <summary>
    /// These two amounts are the base of every BODS subtotal and total below, and no fetch or save
    /// code in this class reads or writes them.
    /// </summary>
    private decimal _bodsTaxableAmount;
    private decimal _bodsNonTaxableAmount;
    private int _leasedocumentId;
    private int _documentId;
    private int _locationId;
    private int _taxgroupId;
    private int _customerId;
    private int _customertypeId;
    private int _salesmanId;
    private decimal _totalAmount;
    private int _billingFrequencyId;
    private byte[] _checkStamp;

    /// <summary>
    /// Built with true (empty means min), so while nothing else is set, LastInvoiceDate reads as
    /// DateTime.MinValue.
    /// </summary>
    private SmartDate _lastInvoiceDate = new SmartDate(true);

    /// <summary>
    /// Not part of the fetch or of the insert and update parameters, so any value set here lives
    /// only in memory.
    /// </summary>
    private DateTime _documentDate = DateTime.MaxValue;

    #region Business Logic Status

    /// <summary>
    /// A new Guid per instance from its initializer at the end of the class; it is not persisted,
    /// and MakeNew does not replace it.
    /// </summary>
    public Guid gSurrogateKey
    {
        get { return _gSurrogateKey; }
        set { _gSurrogateKey = value; }
    }

    #endregion

    #region Business Properties

    /// <summary>
    /// Marks this property as the primary key and as identity for data binding; it has no setter
    /// because the value comes from the fetch or from the insert's output parameter.
    /// </summary>
    [DataObjectField(true, true)]
    public int LeasedocumentId
    {
        get
        {
            CanReadProperty("LeasedocumentId", true);
            return _leasedocumentId;
        }
    }

    /// <summary>
    /// Scans the details and returns true at the first line with at least one charge; with no
    /// details, or no charges on any of them, it returns false.
    /// </summary>
    public bool hasCharges
    {
        get
        {
            foreach (LeaseDocumentDetail d in Details)
            {
                if (d.leaseDocumentDetailCharges.Count > 0)
                {
                    return true;
                }
            }
            return false;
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
            // CanWriteProperty with true throws if the user may not write, and PropertyHasChanged,
            // called only when the value really differs, marks the object dirty, rechecks that
            // property's rules and raises change notification; every setter below follows this
            // pattern.
            CanWriteProperty("DocumentId", true);
            if (!_documentId.Equals(value))
            {
                _documentId = value;
                PropertyHasChanged("DocumentId");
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

    public LeaseMaster.eStatus ContractStatus
    {
        get
        {
            CanReadProperty("ContractStatus", true);
            return _contractStatus;
        }
        set
        {
            CanWriteProperty("ContractStatus", true);
            if (!_contractStatus.Equals(value))
            {
                _contractStatus = value;
                PropertyHasChanged("ContractStatus");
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

    public string CustomerDOTNumber
    {
        get
        {
            CanReadProperty("CustomerDOTNumber", true);
            return _customerDOTNumber;
        }
        set
        {
            CanWriteProperty("CustomerDOTNumber", true);
            // Null becomes an empty string, so the Equals call on the field and the Length checks
            // in the save parameter builders never see null; the same holds for every string
            // setter here.
            if (value == null)
                value = string.Empty;
            if (!_customerDOTNumber.Equals(value))
            {
                _customerDOTNumber = value;
                PropertyHasChanged("CustomerDOTNumber");
            }
        }
    }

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

    public string UserReference
    {
        get
        {
            CanReadProperty("UserReference", true);
            return _userReference;
        }
        set
        {
            CanWriteProperty("UserReference", true);
            if (value == null)
                value = string.Empty;
            if (!_userReference.Equals(value))
            {
                _userReference = value;
                PropertyHasChanged("UserReference");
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

    public decimal TotalAmount
    {
        get
        {
            CanReadProperty("TotalAmount", true);
            return _totalAmount;
        }
        set
        {
            CanWriteProperty("TotalAmount", true);
            if (!_totalAmount.Equals(value))
            {
                _totalAmount = value;
                PropertyHasChanged("TotalAmount");
            }
        }
    }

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
    /// Read-only view of the SmartDate; changes go through CreatedByDateString, which sets the
    /// SmartDate's Text.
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

    #endregion

    /// <summary>
    /// Compares with == on decimals, so a value equal to the current one (for example 10.0 versus
    /// 10.00) does not mark the object dirty.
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
            if (!(_bodsTaxableAmount == value))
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
            if (!(_bodsNonTaxableAmount == value))
            {
                _bodsNonTaxableAmount = value;
                PropertyHasChanged("BODSNonTaxableAmount");
            }
        }
    }

    /// <summary>
    /// The subtotals just pass through the stored amounts; tax comes only from the detail lines.
    /// </summary>
    public decimal BODSSubTotalTaxable
    {
        get { return _bodsTaxableAmount; }
    }

    public decimal BODSSubTotalNonTaxable
    {
        get { return _bodsNonTaxableAmount; }
    }

    /// <summary>
    /// Sum of both stored amounts, for example 100 taxable plus 50 non-taxable gives 150.
    /// </summary>
    public decimal BODSSubTotalTotal
    {
        get
        {
            return _bodsTaxableAmount + _bodsNonTaxableAmount;
        }
    }

    /// <summary>
    /// Adds each detail's BODSRoundTax; with lines taxed 6 and 2 the result is 8, and with no
    /// details it is 0.
    /// </summary>
    public decimal BODSTaxTaxable
    {
        get
        {
            decimal temp = 0m;
            foreach (LeaseDocumentDetail d in Details)
            {
                temp += d.BODSRoundTax;
            }
            return temp;
        }
    }

    public decimal BODSTaxTotal
    {
        get { return BODSTaxTaxable; }
    }

    /// <summary>
    /// Taxable subtotal plus the detail tax, for example 100 + 8 = 108.
    /// </summary>
    public decimal BODSTotalTaxable
    {
        get
        {
            return BODSSubTotalTaxable + BODSTaxTaxable;
        }
    }

    public decimal BODSTotalNonTaxable
    {
        get { return BODSSubTotalNonTaxable; }
    }

    /// <summary>
    /// Both subtotals plus tax, for example 150 + 8 = 158.
    /// </summary>
    public decimal BODSTotalTotal
    {
        get { return BODSSubTotalTotal + BODSTaxTotal; }
    }

    /// <summary>
    /// Sums each detail's own BODSTotal instead of using the stored amounts above, so this can
    /// differ from BODSTotalTotal when the two sources disagree.
    /// </summary>
    public decimal BODSTotal
    {
        get
        {
            decimal tempSum = 0m;
            foreach (LeaseDocumentDetail d in Details)
            {
                tempSum += d.BODSTotal;
            }
            return tempSum;
        }
    }

    /// <summary>
    /// Returns the SmartDate's date; with the empty-is-min initializer this is DateTime.MinValue
    /// until a date is set.
    /// </summary>
    public DateTime LastInvoiceDate
    {
        get { return _lastInvoiceDate.Date; }
    }

    public DateTime DocumentDate
    {
        get { return _documentDate; }
        set { _documentDate = value; }
    }

    public bool Voidable
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// True only for Closed or Voided status; Open, eNA and any other value give false.
    /// </summary>
    public bool ReadOnly
    {
        get
        {
            if (ContractStatus == LeaseMaster.eStatus.eClosed || ContractStatus == LeaseMaster.eStatus.eVoided)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Maps the three known statuses to display text; eNA or any other value gives an empty string.
    /// </summary>
    public string ContractStatusString
    {
        get
        {
            switch (ContractStatus)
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
    /// Writes the document's own rule descriptions, one per line, then appends each detail's
    /// BrokenRules text in collection order.
    /// </summary>
    public string BrokenRules
    {
        get
        {
            var sb = new StringBuilder();
            foreach (var br in this.BrokenRulesCollection)
                sb.Append(br.Description + Environment.NewLine);
            foreach (var d in _details)
                sb.Append(d.BrokenRules);
            return sb.ToString();
        }
    }

    #region Methods

    /// <summary>
    /// Sets IsNew again, clears the id to 0 and does the same to every detail.
    /// </summary>
    public void MakeNew()
    {
        this.MarkNew();
        _leasedocumentId = 0;
        foreach (LeaseDocumentDetail d in _details)
            d.MakeNew();
    }

    public void SetTotalValues()
    {
        //this is the total of the line amounts, let the links drive it
        foreach (LeaseDocumentDetail d in Details)
        {
        }
    }

    /// <summary>
    /// Copies the customer's id and type onto this document; the salesman is replaced only when the
    /// customer carries a positive salesperson id, otherwise the current SalesmanId stays.
    /// </summary>
    public void SetCustomerInformation(Customer customer, decimal availablecredit, int dayspastdue, DateTime duedate)
    {
        // Assigned to the field directly, so unlike CustomertypeId and SalesmanId this change
        // raises no notification and reruns no rules.
        _customerId = customer.PartyId;
        CustomertypeId = customer.CCustomerTypeId;
        if (customer.LSalespersonId > 0)
        {
            SalesmanId = customer.LSalespersonId;
        }
    }
    #endregion

    Guid _gSurrogateKey = Guid.NewGuid();
    LeaseMaster.eStatus _contractStatus = LeaseMaster.eStatus.eOpen;
    string _customerDOTNumber = string.Empty;
    string _userReference = string.Empty;
    string _memo = string.Empty;
    string _customerName = string.Empty;
    string _customerAddress1 = string.Empty;
    string _customerAddress2 = string.Empty;
    string _customerCity = string.Empty;
    string _customerState = string.Empty;
    string _customerZip = string.Empty;
    string _customerContact = string.Empty;
    /// <summary>
    /// Taken from the current CSLA user when the object is built; fetched rows overwrite it from
    /// the database.
    /// </summary>
    string _createdBy = ApplicationContext.User.Identity.Name;
    /// <summary>
    /// Starts as today's date; ExecuteUpdate later replaces the last-modified value with
    /// DateTime.Now, which includes the time.
    /// </summary>
    SmartDate _createdByDate = new SmartDate(DateTime.Today);
    string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
    /// <summary>
    /// A new object starts with an empty detail collection, and FetchChildren replaces it with the
    /// loaded one.
    /// </summary>
    LeaseDocumentDetails _details = LeaseDocumentDetails.NewLeaseDocumentDetails();

    public LeaseDocumentDetails Details
    {
        get
        {
            CanReadProperty("Details", true);
            return _details;
        }
    }

    /// <summary>
    /// The document counts as valid only when its own rules pass and the detail collection is valid
    /// as well.
    /// </summary>
    public override bool IsValid
    {
        get { return base.IsValid && _details.IsValid; }
    }

    /// <summary>
    /// Dirty if its own fields changed or any detail changed; Update uses base.IsDirty to tell the
    /// two cases apart.
    /// </summary>
    public override bool IsDirty
    {
        get { return (base.IsDirty || _details.IsDirty); }
    }
    /// <summary>
    /// Linear search that returns the first detail with the given wholegood id, or null when none
    /// matches.
    /// </summary>
    private LeaseDocumentDetail GetDetailByItem(int itemid)
    {
        foreach (LeaseDocumentDetail d in Details)
        {
            if (d.WholegoodId == itemid)
            {
                return d;
            }
        }
        return null;
    }

    /// <summary>
    /// Adds one detail per wholegood: if a line for this wholegood already exists, it is returned
    /// unchanged and nothing is added.
    /// </summary>
    public LeaseDocumentDetail AddLineItem(Customer customer, Wholegood wholegood, int taxgroupid)
    {
        LeaseDocumentDetail item = GetDetailByItem(wholegood.Id);
        if (item != null)
        {
            return item;
        }

        item = Details.AddNew();
        item.WholegoodId = wholegood.Id;
        // Shows the id in brackets before the stock number, for example id 42 with stock number
        // T-100 gives "(42) T-100".
        item.VehicleNumber = "(" + wholegood.Id.ToString() + ") " + wholegood.StockNumber;
        item.SerialNumber = wholegood.SerialNumber;
        item.OriginalValue = decimal.Zero;
        item.Model = wholegood.Model;
        item.MaxGVWGCW = decimal.Zero;
        item.Make = wholegood.Make;
        item.LocationOfUse = string.Empty;
        item.Year = wholegood.Year;
        item.LicensedWeight = decimal.Zero;
        item.DateOfDelivery = DateTime.Today;
        item.CPICode = string.Empty;
        item.Commodity = string.Empty;
        // Only rental notes flagged IncludeOnContract are copied, each as a new detail note with
        // PrintOnContract set.
        foreach (WholegoodRentalNote wgRN in wholegood.RentalNotes)
        {
            //if we print on contract, include this call 
            if (wgRN.IncludeOnContract == true)
            {
                LeaseDocumentDetailNote lddn = item.Notes.AddNew();
                lddn.Note = wgRN.Note;
                lddn.PrintOnContract = true;
            }
        }
        return item;
    }

    public LeaseDocumentDetail AddLineItemCharge(Customer customer, MiscLRCharge misc, decimal quantity, Guid linkid, int taxgroupid)
    {
        LeaseDocumentDetail item = Details.AddNew();
        return item;
    }

    #region Validation Rules
    void AddCustomRules()
    {
    }
    /// <summary>
    /// Length limits apply to the text fields; the two audit names and both audit date strings are
    /// also required, so an empty user name or an empty date text makes the object invalid.
    /// </summary>
    private void AddCommonRules()
    {
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerDOTNumber", 50));
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserReference", 50));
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
    /// Called by CSLA when it sets up rules for the object; common rules are registered first and
    /// then custom ones.
    /// </summary>
    protected override void AddBusinessRules()
    {
        AddCommonRules();
        AddCustomRules();
    }

    protected override void AddAuthorizationRules()
    {
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// CSLA uses this value for object identity; unsaved documents all report 0 until the insert
    /// returns a real id.
    /// </summary>
    protected override object GetIdValue()
    {
        return _leasedocumentId;
    }
    private LeaseDocument()
    {
        /* require use of factory method */
        ValidationRules.CheckRules();
        // Running CheckRules first means a new document already carries broken rules, such as an
        // empty CreatedBy, before anyone edits it.
        MarkAsChild();
    }
    internal static LeaseDocument NewLeaseDocument()
    {
        return new LeaseDocument();
    }
    /// <summary>
    /// The reader must already be positioned on the document row, because FetchObject reads columns
    /// without calling Read.
    /// </summary>
    internal static LeaseDocument GetLeaseDocument(SafeDataReader dr)
    {
        return new LeaseDocument(dr);
    }

    private LeaseDocument(SafeDataReader dr)
    {
        MarkAsChild();
        Fetch(dr);
    }

    /// <summary>
    /// Loads the fields, marks the object old (not new and not dirty), checks rules against the
    /// loaded values and then moves to the child result sets; the children are loaded last because
    /// FetchChildren advances the reader past the document row.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
        FetchObject(dr);
        MarkOld();
        ValidationRules.CheckRules();
        FetchChildren(dr);
    }
    void FetchObject(SafeDataReader dr)
    {
        // SafeDataReader returns 0 or an empty string for NULL columns, so values saved as DBNull
        // (a zero id, an empty string or a zero TotalAmount) come back as 0 or "".
        _leasedocumentId = dr.GetInt32("LeaseDocument_ID");
        _documentId = dr.GetInt32("Document_ID");
        _locationId = dr.GetInt32("Location_ID");
        _taxgroupId = dr.GetInt32("TaxGroup_ID");
        _customerId = dr.GetInt32("Customer_ID");
        _customertypeId = dr.GetInt32("CustomerType_ID");
        // The stored integer is cast straight to the enum, so a NULL column becomes the enum value
        // that equals 0.
        _contractStatus = (LeaseMaster.eStatus)dr.GetInt32("ContractStatus");
        _salesmanId = dr.GetInt32("Salesman_ID");
        _customerDOTNumber = dr.GetString("CustomerDOTNumber");
        _userReference = dr.GetString("UserReference");
        _memo = dr.GetString("Memo");
        _customerName = dr.GetString("CustomerName");
        _customerAddress1 = dr.GetString("CustomerAddress1");
        _customerAddress2 = dr.GetString("CustomerAddress2");
        _customerCity = dr.GetString("CustomerCity");
        _customerState = dr.GetString("CustomerState");
        _customerZip = dr.GetString("CustomerZip");
        _customerContact = dr.GetString("CustomerContact");
        _totalAmount = dr.GetDecimal("TotalAmount");
        _createdBy = dr.GetString("Created_By");
        // Passing the field's EmptyIsMin flag keeps the same empty-date meaning that the new
        // object used.
        _createdByDate = dr.GetSmartDate("Created_By_Date", _createdByDate.EmptyIsMin);
        _lastModifiedBy = dr.GetString("Last_Modified_By");
        _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        _checkStamp = (byte[])dr["CheckStamp"];
        _billingFrequencyId = dr.GetInt32("BillingFrequencyID");
    }


    /// <summary>
    /// Expects four more result sets in this order: details, then charges, operators and notes,
    /// each keyed by LeaseDocumentDetail_ID.
    /// </summary>
    void FetchChildren(SafeDataReader dr)
    {
        dr.NextResult();//Get back to the right result set being returned
        _details = LeaseDocumentDetails.GetLeaseDocumentDetails(dr);
        // After the details are loaded, each later row is routed to its detail by id; a row whose
        // id matches no detail gets null from FindById and fails on the call.
        dr.NextResult();
        while (dr.Read())
        {
            _details.FindById(dr.GetInt32("LeaseDocumentDetail_ID")).LoadChildCharge(dr);
        }
        dr.NextResult();
        while (dr.Read())
        {
            _details.FindById(dr.GetInt32("LeaseDocumentDetail_ID")).LoadChildOperator(dr);
        }
        dr.NextResult();
        while (dr.Read())
        {
            _details.FindById(dr.GetInt32("LeaseDocumentDetail_ID")).LoadChildNote(dr);
        }
    }
    #endregion

    #region Data Access

    /// <summary>
    /// Runs the insert procedure, marks the object old and then saves the details in the same
    /// transaction; nothing happens if neither the document nor any detail is dirty.
    /// </summary>
    internal void Insert(SqlTransaction tr, IMasterDocument parent)
    {
        if (!IsDirty)
            return;
        // The details are saved only after this call, once the new LeaseDocument_ID is set on this
        // object, which the details receive through UpdateChildren.
        ExecuteInsert(tr, parent);
        MarkOld();
        UpdateChildren(tr);
    }
    private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
    {
        using (SqlCommand cm = tr.Connection.CreateCommand())
        {
            cm.Transaction = tr;
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.CommandText = "AddLeaseDocument";
            AddInsertParameters(cm, parent);
            cm.ExecuteNonQuery();
            // The output values can be read only after ExecuteNonQuery; they give the new row its
            // id and check stamp for later updates.
            _leasedocumentId = (int)cm.Parameters["@NewLeaseDocument_ID"].Value;
            _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
        }
    }
    private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
    {
        // The document id is taken from the parent when the insert runs, so the parent's
        // DocumentID must already be set before Insert is called.
        _documentId = parent.DocumentID;
        cm.Parameters.AddWithValue("@Document_ID", _documentId);
        cm.Parameters.AddWithValue("@Location_ID", _locationId);

        // Zero ids, an eNA status, empty strings and a zero TotalAmount are sent as DBNull; for
        // example _taxgroupId 0 writes NULL, and fetching it back gives 0 again.
        if (_taxgroupId != 0)
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
        else
            cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);

        cm.Parameters.AddWithValue("@Customer_ID", _customerId);

        if (_customertypeId != 0)
            cm.Parameters.AddWithValue("@CustomerType_ID", _customertypeId);
        else
            cm.Parameters.AddWithValue("@CustomerType_ID", DBNull.Value);

        if (_contractStatus != LeaseMaster.eStatus.eNA)
            cm.Parameters.AddWithValue("@ContractStatus", _contractStatus);
        else
            cm.Parameters.AddWithValue("@ContractStatus", DBNull.Value);

        if (_salesmanId != 0)
            cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
        else
            cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);

        if (_customerDOTNumber.Length > 0)
            cm.Parameters.AddWithValue("@CustomerDOTNumber", _customerDOTNumber);
        else
            cm.Parameters.AddWithValue("@CustomerDOTNumber", DBNull.Value);

        if (_userReference.Length > 0)
            cm.Parameters.AddWithValue("@UserReference", _userReference);
        else
            cm.Parameters.AddWithValue("@UserReference", DBNull.Value);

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

        if (_totalAmount != 0m)
            cm.Parameters.AddWithValue("@TotalAmount", _totalAmount);
        else
            cm.Parameters.AddWithValue("@TotalAmount", DBNull.Value);

        if (_billingFrequencyId != 0)
        {
            cm.Parameters.AddWithValue("@BillingFrequencyID", _billingFrequencyId);
        }
        else
        {
            cm.Parameters.AddWithValue("@BillingFrequencyID", DBNull.Value);
        }

        cm.Parameters.AddWithValue("@Created_By", _createdBy);
        cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
        cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        // Declared as output so the procedure can return the new identity; the current value only
        // sets the parameter's type.
        cm.Parameters.AddWithValue("@NewLeaseDocument_ID", _leasedocumentId).Direction = System.Data.ParameterDirection.Output;
        // Setting SqlDbType to Timestamp and Direction to Output lets the procedure return the
        // row's version bytes.
        cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
        cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
        cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
    }
    /// <summary>
    /// When only details changed, the document row is left untouched and only UpdateChildren runs;
    /// when the document itself changed, its row is updated first.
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
    /// The audit fields are set before the parameters are built so that this save writes the
    /// current user and time, and the same values then remain in memory.
    /// </summary>
    private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
    {
        _lastModifiedBy = ApplicationContext.User.Identity.Name;
        _lastModifiedDate = new SmartDate(DateTime.Now);
        using (SqlCommand cm = tr.Connection.CreateCommand())
        {
            cm.Transaction = tr;
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.CommandText = "UpdateLeaseDocument";
            AddUpdateParameters(cm, parent);
            cm.ExecuteNonQuery();
            _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
        }
    }

    /// <summary>
    /// Builds the same parameter set as the insert, plus the row id and the stored check stamp;
    /// unlike the insert, _documentId here is the value already held rather than the parent's.
    /// </summary>
    private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
    {
        cm.Parameters.AddWithValue("@LeaseDocument_ID", _leasedocumentId);
        cm.Parameters.AddWithValue("@Document_ID", _documentId);
        cm.Parameters.AddWithValue("@Location_ID", _locationId);

        if (_taxgroupId != 0)
        {
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
        }
        else
        {
            cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);
        }

        cm.Parameters.AddWithValue("@Customer_ID", _customerId);

        if (_customertypeId != 0)
        {
            cm.Parameters.AddWithValue("@CustomerType_ID", _customertypeId);
        }
        else
        {
            cm.Parameters.AddWithValue("@CustomerType_ID", DBNull.Value);
        }

        if (_contractStatus != LeaseMaster.eStatus.eNA)
        {
            cm.Parameters.AddWithValue("@ContractStatus", _contractStatus);
        }
        else
        {
            cm.Parameters.AddWithValue("@ContractStatus", DBNull.Value);
        }

        if (_salesmanId != 0)
        {
            cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
        }
        else
        {
            cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);
        }

        if (_customerDOTNumber.Length > 0)
        {
            cm.Parameters.AddWithValue("@CustomerDOTNumber", _customerDOTNumber);
        }
        else
        {
            cm.Parameters.AddWithValue("@CustomerDOTNumber", DBNull.Value);
        }

        if (_userReference.Length > 0)
        {
            cm.Parameters.AddWithValue("@UserReference", _userReference);
        }
        else
        {
            cm.Parameters.AddWithValue("@UserReference", DBNull.Value);
        }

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

        if (_totalAmount != 0m)
        {
            cm.Parameters.AddWithValue("@TotalAmount", _totalAmount);
        }
        else
        {
            cm.Parameters.AddWithValue("@TotalAmount", DBNull.Value);
        }

        if (_billingFrequencyId != 0)
        {
            cm.Parameters.AddWithValue("@BillingFrequencyID", _billingFrequencyId);
        }
        else
        {
            cm.Parameters.AddWithValue("@BillingFrequencyID", DBNull.Value);
        }

        cm.Parameters.AddWithValue("@Created_By", _createdBy);
        cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
        cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        // The check stamp from the last fetch or save goes in as input, and the value returned in
        // @NewCheckStamp replaces it afterwards.
        cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
        cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
        cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
        cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
        cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
    }
    /// <summary>
    /// Hands the transaction and this document to the detail collection, which saves its own lines.
    /// </summary>
    private void UpdateChildren(SqlTransaction tr)
    {
        _details.Update(tr, this);
    }

    /// <summary>
    /// Returns early when the object is not dirty or was never saved (IsNew), so only loaded,
    /// changed documents reach the delete procedure.
    /// </summary>
    internal void DeleteSelf(SqlTransaction tr)
    {
        if (!IsDirty)
            return;
        if (base.IsNew)
            return;
        ExecuteDelete(tr);
        // After the row is deleted, the object is marked new, so a later save would insert it
        // again.
        MarkNew();
    }
    /// <summary>
    /// Deletes only by LeaseDocument_ID and sends no check stamp; the details are not passed this
    /// transaction here.
    /// </summary>
    private void ExecuteDelete(SqlTransaction tr)
    {
        using (SqlCommand cm = tr.Connection.CreateCommand())
        {
            cm.Transaction = tr;
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.CommandText = "DeleteLeaseDocument";
            cm.Parameters.AddWithValue("@LeaseDocument_ID", _leasedocumentId);
            cm.ExecuteNonQuery();
        }
    }
    #endregion
}

#endregion
}
