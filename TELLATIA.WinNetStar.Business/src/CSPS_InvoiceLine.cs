/*
 * Represents one invoice line as a CSLA editable child object that is read from and written to SQL
 * Server through stored procedures. The internal factories build a line either empty or from a
 * SafeDataReader row. Insert, Update and DeleteSelf then take an open SqlConnection and the parent
 * CSPS_InvoiceLines to write that line. Property setters turn null strings into empty ones and
 * call PropertyHasChanged only on a real change, while FetchObject assigns the backing fields
 * directly so a loaded line starts clean. On the way out, empty strings, zero numbers, a false
 * flag and empty dates all go to the database as NULL; on the way in, SafeDataReader turns NULLs
 * back into those same defaults.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
  /// <summary>
  /// CSLA clones business objects and moves them through its data portal by serialization, so this
  /// attribute is needed on the class and on every type its fields hold.
  /// </summary>
  [Serializable()]
  public class CSPS_InvoiceLine : BusinessBase<CSPS_InvoiceLine> {

    #region Business Properties

    /// <summary>
    /// Holds the database key; it stays 0 for a line that has not been fetched or inserted, and
    /// GetIdValue treats 0 as "no key yet".
    /// </summary>
    private int _id = 0;
    /// <summary>
    /// NotUndoable keeps this Guid out of CSLA's n-level undo snapshots, so cancelling an edit
    /// never swaps a new line's identity value.
    /// </summary>
    [NotUndoable]
    private Guid _tempId = Guid.NewGuid();
    /// <summary>
    /// Flags Id as the primary key and an identity column for data-binding designers; it has no
    /// effect on how this class saves.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id {
      get { return _id; }
      // Unlike the other setters this does not call PropertyHasChanged, so assigning Id neither
      // marks the line dirty nor runs rules; it still changes the value GetIdValue returns and the
      // @ID that Update and DeleteSelf send.
      set { _id = value; }
    }

    /// <summary>
    /// Every string field starts as empty rather than null, and the setters keep it that way, so
    /// the Equals calls here and the Length checks in the parameter methods never meet a null.
    /// </summary>
    private string _invoiceNumber = string.Empty;
    /// <summary>
    /// Gets and sets the Invoice Number value.
    /// </summary>
    public string InvoiceNumber {
      get { return _invoiceNumber; }
      set {
        // Null and empty are one value for these properties: setting null on a field that is
        // already empty is seen as no change and leaves the dirty flag alone.
        if (value == null) 
          value = string.Empty;
        // string.Equals(string) is an ordinal, case-sensitive comparison, so changing "abc" to
        // "ABC" counts as a change and marks the line dirty.
        if (!_invoiceNumber.Equals(value)) {
          _invoiceNumber = value;
          // In CSLA this marks the object dirty, reruns the validation rules registered under the
          // same name (here the 50-character limit) and raises PropertyChanged; the string must
          // match the name used in AddCommonRules exactly.
          PropertyHasChanged("InvoiceNumber");
        }
      }
    }

    private string _documentType = string.Empty;
    /// <summary>
    /// Gets and sets the Document Type value.
    /// </summary>
    public string DocumentType {
      get { return _documentType; }
      set {
        if (value == null) value = string.Empty;
        if (!_documentType.Equals(value)) {
          _documentType = value;
          PropertyHasChanged("DocumentType");
        }
      }
    }

    private string _customerPrefix = string.Empty;
    /// <summary>
    /// Gets and sets the Customer Prefix value.
    /// </summary>
    public string CustomerPrefix {
      get { return _customerPrefix; }
      set {
        if (value == null) value = string.Empty;
        if (!_customerPrefix.Equals(value)) {
          _customerPrefix = value;
          PropertyHasChanged("CustomerPrefix");
        }
      }
    }

    private string _customerCode = string.Empty;
    /// <summary>
    /// Gets and sets the Customer Code value.
    /// </summary>
    public string CustomerCode {
      get { return _customerCode; }
      set {
        if (value == null) value = string.Empty;
        if (!_customerCode.Equals(value)) {
          _customerCode = value;
          PropertyHasChanged("CustomerCode");
        }
      }
    }

    /// <summary>
    /// The property is spelled Sapcc while the reader column and stored-procedure parameter are
    /// SAPCC; the rule in AddCommonRules keys on the property spelling, because that is the name
    /// passed to PropertyHasChanged.
    /// </summary>
    private string _sapcc = string.Empty;
    /// <summary>
    /// Gets and sets the SAPCC value.
    /// </summary>
    public string Sapcc {
      get { return _sapcc; }
      set {
        if (value == null) value = string.Empty;
        if (!_sapcc.Equals(value)) {
          _sapcc = value;
          PropertyHasChanged("Sapcc");
        }
      }
    }

    private string _sAPCCDescription = string.Empty;
    /// <summary>
    /// Gets and sets the SAPCC Description value.
    /// </summary>
    public string SAPCCDescription {
      get { return _sAPCCDescription; }
      set {
        if (value == null) value = string.Empty;
        if (!_sAPCCDescription.Equals(value)) {
          _sAPCCDescription = value;
          PropertyHasChanged("SAPCCDescription");
        }
      }
    }

    /// <summary>
    /// BillTo, ShipTo and SoldTo are checked against a 100-character limit rather than the 50 used
    /// for most string fields.
    /// </summary>
    private string _billTo = string.Empty;
    /// <summary>
    /// Gets and sets the Bill To value.
    /// </summary>
    public string BillTo {
      get { return _billTo; }
      set {
        if (value == null) value = string.Empty;
        if (!_billTo.Equals(value)) {
          _billTo = value;
          PropertyHasChanged("BillTo");
        }
      }
    }

    private string _shipTo = string.Empty;
    /// <summary>
    /// Gets and sets the Ship To value.
    /// </summary>
    public string ShipTo {
      get { return _shipTo; }
      set {
        if (value == null) value = string.Empty;
        if (!_shipTo.Equals(value)) {
          _shipTo = value;
          PropertyHasChanged("ShipTo");
        }
      }
    }

    private string _soldTo = string.Empty;
    /// <summary>
    /// Gets and sets the Sold To value.
    /// </summary>
    public string SoldTo {
      get { return _soldTo; }
      set {
        if (value == null) value = string.Empty;
        if (!_soldTo.Equals(value)) {
          _soldTo = value;
          PropertyHasChanged("SoldTo");
        }
      }
    }

    /// <summary>
    /// Like every string field, an empty VATNumber is sent to the stored procedures as NULL and a
    /// NULL column reads back as empty, so the two round-trip to each other.
    /// </summary>
    private string _vATNumber = string.Empty;
    /// <summary>
    /// Gets and sets the VAT number value.
    /// </summary>
    public string VATNumber {
      get { return _vATNumber; }
      set {
        if (value == null)
          value = string.Empty;
        if (!_vATNumber.Equals(value)) {
          _vATNumber = value;
          PropertyHasChanged("VATNumber");
        }
      }
    }

    private string _financing = string.Empty;
    /// <summary>
    /// Gets and sets the Financing value.
    /// </summary>
    public string Financing {
      get { return _financing; }
      set {
        if (value == null) value = string.Empty;
        if (!_financing.Equals(value)) {
          _financing = value;
          PropertyHasChanged("Financing");
        }
      }
    }

    private string _orderType = string.Empty;
    /// <summary>
    /// Gets and sets the Order Type value.
    /// </summary>
    public string OrderType {
      get { return _orderType; }
      set {
        if (value == null) value = string.Empty;
        if (!_orderType.Equals(value)) {
          _orderType = value;
          PropertyHasChanged("OrderType");
        }
      }
    }

    /// <summary>
    /// SmartDate(false) means an empty date is treated as the maximum date rather than the minimum;
    /// an empty OrderDate reads back through the property as DateTime.MaxValue and is written to
    /// the database as NULL through DBValue.
    /// </summary>
    private SmartDate _orderDate = new SmartDate(false);
    /// <summary>
    /// Gets and sets the Order Date value.
    /// </summary>
    public DateTime OrderDate {
      // Returns the DateTime inside the SmartDate, so callers never see "empty" directly; for an
      // empty date they get the max value chosen by the constructor flag above.
      get { return _orderDate.Date; }
      // The setter assigns through SmartDate's implicit conversion and calls PropertyHasChanged
      // when the date differs, so changing only a date marks the line dirty.
      set {
        // Compares the unwrapped DateTime values, so setting the same instant twice causes no
        // PropertyHasChanged call.
        if (!_orderDate.Date.Equals(value)) {
          _orderDate = value;
          PropertyHasChanged("OrderDate");
        }
      }
    }

    private string _customerOrderNumber = string.Empty;
    /// <summary>
    /// Gets and sets the Customer Order Number value.
    /// </summary>
    public string CustomerOrderNumber {
      get { return _customerOrderNumber; }
      set {
        if (value == null) value = string.Empty;
        if (!_customerOrderNumber.Equals(value)) {
          _customerOrderNumber = value;
          PropertyHasChanged("CustomerOrderNumber");
        }
      }
    }

    /// <summary>
    /// For this and the other int fields, 0 is both the default and what SafeDataReader returns for
    /// a NULL column, and the parameter methods send 0 as NULL, so 0 and NULL cannot be told apart
    /// once saved.
    /// </summary>
    private int _orderNumber = 0;
    /// <summary>
    /// Gets and sets the Order Number value.
    /// </summary>
    public int OrderNumber {
      get { return _orderNumber; }
      set {
        if (!_orderNumber.Equals(value)) {
          _orderNumber = value;
          PropertyHasChanged("OrderNumber");
        }
      }
    }

    private int _orderLine = 0;
    /// <summary>
    /// Gets and sets the Order Line value.
    /// </summary>
    public int OrderLine {
      get { return _orderLine; }
      set {
        if (!_orderLine.Equals(value)) {
          _orderLine = value;
          PropertyHasChanged("OrderLine");
        }
      }
    }

    private int _subLineNumber = 0;
    /// <summary>
    /// Gets and sets the Sub Line Number value.
    /// </summary>
    public int SubLineNumber {
      get { return _subLineNumber; }
      set {
        if (!_subLineNumber.Equals(value)) {
          _subLineNumber = value;
          PropertyHasChanged("SubLineNumber");
        }
      }
    }

    private int _customerClaimNumber = 0;
    /// <summary>
    /// Gets and sets the Customer Claim Number value.
    /// </summary>
    public int CustomerClaimNumber {
      get { return _customerClaimNumber; }
      set {
        if (!_customerClaimNumber.Equals(value)) {
          _customerClaimNumber = value;
          PropertyHasChanged("CustomerClaimNumber");
        }
      }
    }

    /// <summary>
    /// ClaimID is stored as an int like the claim numbers around it; no validation rule covers it,
    /// so any int value is accepted by the setter.
    /// </summary>
    private int _claimID = 0;
    /// <summary>
    /// Gets and sets the Claim ID value.
    /// </summary>
    public int ClaimID {
      get { return _claimID; }
      set {
        if (!_claimID.Equals(value)) {
          _claimID = value;
          PropertyHasChanged("ClaimID");
        }
      }
    }

    private int _claimNumber = 0;
    /// <summary>
    /// Gets and sets the Claim Number value.
    /// </summary>
    public int ClaimNumber {
      get { return _claimNumber; }
      set {
        if (!_claimNumber.Equals(value)) {
          _claimNumber = value;
          PropertyHasChanged("ClaimNumber");
        }
      }
    }

    private string _claimReasonCode = string.Empty;
    /// <summary>
    /// Gets and sets the ClaimReasonCode value.
    /// </summary>
    public string ClaimReasonCode {
      get { return _claimReasonCode; }
      set {
        if (value == null) value = string.Empty;
        if (!_claimReasonCode.Equals(value)) {
          _claimReasonCode = value;
          PropertyHasChanged("ClaimReasonCode");
        }
      }
    }

    private string _claimReason = string.Empty;
    /// <summary>
    /// Gets and sets the ClaimReason value.
    /// </summary>
    public string ClaimReason {
      get { return _claimReason; }
      set {
        if (value == null) value = string.Empty;
        if (!_claimReason.Equals(value)) {
          _claimReason = value;
          PropertyHasChanged("ClaimReason");
        }
      }
    }

    private int _retailCode = 0;
    /// <summary>
    /// Gets and sets the Retail Code value.
    /// </summary>
    public int RetailCode {
      get { return _retailCode; }
      set {
        if (!_retailCode.Equals(value)) {
          _retailCode = value;
          PropertyHasChanged("RetailCode");
        }
      }
    }

    /// <summary>
    /// InvoiceYear is held as a string, not a number, so its only check is the 50-character limit
    /// and an empty value is saved as NULL.
    /// </summary>
    private string _invoiceYear = string.Empty;
    /// <summary>
    /// Gets and sets the Invoice Year value.
    /// </summary>
    public string InvoiceYear {
      get { return _invoiceYear; }
      set {
        if (value == null) value = string.Empty;
        if (!_invoiceYear.Equals(value)) {
          _invoiceYear = value;
          PropertyHasChanged("InvoiceYear");
        }
      }
    }

    /// <summary>
    /// Same empty-as-max convention as _orderDate; the value written comes from DBValue, not from
    /// the DateTime the property returns.
    /// </summary>
    private SmartDate _invoiceDate = new SmartDate(false);
    /// <summary>
    /// Gets and sets the Invoice Date value.
    /// </summary>
    public DateTime InvoiceDate {
       get { return _invoiceDate.Date; }
       // Same as OrderDate, setting a different InvoiceDate marks the object dirty and reruns rules.
       set {
         if (!_invoiceDate.Date.Equals(value)) {
           _invoiceDate = value;
           PropertyHasChanged("InvoiceDate");
         }
       }
    }

    /// <summary>
    /// DispatchingNote has no StringMaxLength rule in AddCommonRules, so any length passes
    /// validation here and only the database decides what fits.
    /// </summary>
    private string _dispatchingNote = string.Empty;
    /// <summary>
    /// Gets and sets the Dispatching Note value.
    /// </summary>
    public string DispatchingNote {
      get { return _dispatchingNote; }
      set {
        if (value == null) value = string.Empty;
        if (!_dispatchingNote.Equals(value)) {
          _dispatchingNote = value;
          PropertyHasChanged("DispatchingNote");
        }
      }
    }

    /// <summary>
    /// Third SmartDate with the same empty-as-max flag; FetchObject passes this flag back into
    /// GetSmartDate so a NULL column keeps the convention.
    /// </summary>
    private SmartDate _dispatchingNoteDate = new SmartDate(false);
    /// <summary>
    /// Gets and sets the Dispatching Note Date value.
    /// </summary>
    public DateTime DispatchingNoteDate {
       get { return _dispatchingNoteDate.Date; }
       // Same as the other dates, this change alone marks the line dirty and is saved.
       set {
         if (!_dispatchingNoteDate.Date.Equals(value)) {
           _dispatchingNoteDate = value;
           PropertyHasChanged("DispatchingNoteDate");
         }
       }
    }

    /// <summary>
    /// CaseNumber, like DispatchingNote, is not length-checked in AddCommonRules.
    /// </summary>
    private string _caseNumber = string.Empty;
    /// <summary>
    /// Gets and sets the Case Number value.
    /// </summary>
    public string CaseNumber {
      get { return _caseNumber; }
      set {
        if (value == null) value = string.Empty;
        if (!_caseNumber.Equals(value)) {
          _caseNumber = value;
          PropertyHasChanged("CaseNumber");
        }
      }
    }

    private string _vendorCode = string.Empty;
    /// <summary>
    /// Gets and sets the Vendor Code value.
    /// </summary>
    public string VendorCode {
      get { return _vendorCode; }
      set {
        if (value == null) value = string.Empty;
        if (!_vendorCode.Equals(value)) {
          _vendorCode = value;
          PropertyHasChanged("VendorCode");
        }
      }
    }

    private string _vendor = string.Empty;
    /// <summary>
    /// Gets and sets the Vendor value.
    /// </summary>
    public string Vendor {
      get { return _vendor; }
      set {
        if (value == null) value = string.Empty;
        if (!_vendor.Equals(value)) {
          _vendor = value;
          PropertyHasChanged("Vendor");
        }
      }
    }

    private string _carrierCode = string.Empty;
    /// <summary>
    /// Gets and sets the Carrier Code value.
    /// </summary>
    public string CarrierCode {
      get { return _carrierCode; }
      set {
        if (value == null) value = string.Empty;
        if (!_carrierCode.Equals(value)) {
          _carrierCode = value;
          PropertyHasChanged("CarrierCode");
        }
      }
    }

    private string _carrier = string.Empty;
    /// <summary>
    /// Gets and sets the Carrier value.
    /// </summary>
    public string Carrier {
      get { return _carrier; }
      set {
        if (value == null) value = string.Empty;
        if (!_carrier.Equals(value)) {
          _carrier = value;
          PropertyHasChanged("Carrier");
        }
      }
    }

    private string _meansOfTransport = string.Empty;
    /// <summary>
    /// Gets and sets the Means of Transport value.
    /// </summary>
    public string MeansOfTransport {
      get { return _meansOfTransport; }
      set {
        if (value == null) value = string.Empty;
        if (!_meansOfTransport.Equals(value)) {
          _meansOfTransport = value;
          PropertyHasChanged("MeansOfTransport");
        }
      }
    }

    private string _part = string.Empty;
    /// <summary>
    /// Gets and sets the Part value.
    /// </summary>
    public string Part {
      get { return _part; }
      set {
        if (value == null) value = string.Empty;
        if (!_part.Equals(value)) {
          _part = value;
          PropertyHasChanged("Part");
        }
      }
    }

    private string _partDescription = string.Empty;
    /// <summary>
    /// Gets and sets the Part Description value.
    /// </summary>
    public string PartDescription {
      get { return _partDescription; }
      set {
        if (value == null) value = string.Empty;
        if (!_partDescription.Equals(value)) {
          _partDescription = value;
          PropertyHasChanged("PartDescription");
        }
      }
    }

    private string _partDescriptionExt = string.Empty;
    /// <summary>
    /// Gets and sets the Part Description Ext value.
    /// </summary>
    public string PartDescriptionExt {
      get { return _partDescriptionExt; }
      set {
        if (value == null) value = string.Empty;
        if (!_partDescriptionExt.Equals(value)) {
          _partDescriptionExt = value;
          PropertyHasChanged("PartDescriptionExt");
        }
      }
    }

    /// <summary>
    /// The property is Dfs but the column and parameter are DFS; the rule uses Dfs to match the
    /// PropertyHasChanged name.
    /// </summary>
    private string _dfs = string.Empty;
    /// <summary>
    /// Gets and sets the DFS value.
    /// </summary>
    public string Dfs {
      get { return _dfs; }
      set {
        if (value == null) value = string.Empty;
        if (!_dfs.Equals(value)) {
          _dfs = value;
          PropertyHasChanged("Dfs");
        }
      }
    }

    private string _countryOfOrigin = string.Empty;
    /// <summary>
    /// Gets and sets the Country Of Origin value.
    /// </summary>
    public string CountryOfOrigin {
      get { return _countryOfOrigin; }
      set {
        if (value == null) value = string.Empty;
        if (!_countryOfOrigin.Equals(value)) {
          _countryOfOrigin = value;
          PropertyHasChanged("CountryOfOrigin");
        }
      }
    }

    private string _substitutedPart = string.Empty;
    /// <summary>
    /// Gets and sets the Substituted Part value.
    /// </summary>
    public string SubstitutedPart {
      get { return _substitutedPart; }
      set {
        if (value == null) value = string.Empty;
        if (!_substitutedPart.Equals(value)) {
          _substitutedPart = value;
          PropertyHasChanged("SubstitutedPart");
        }
      }
    }

    private string _shippingDepot = string.Empty;
    /// <summary>
    /// Gets and sets the Shipping Depot value.
    /// </summary>
    public string ShippingDepot {
      get { return _shippingDepot; }
      set {
        if (value == null) value = string.Empty;
        if (!_shippingDepot.Equals(value)) {
          _shippingDepot = value;
          PropertyHasChanged("ShippingDepot");
        }
      }
    }

    private string _shippingDepotName = string.Empty;
    /// <summary>
    /// Gets and sets the Shipping Depot Name value.
    /// </summary>
    public string ShippingDepotName {
      get { return _shippingDepotName; }
      set {
        if (value == null) value = string.Empty;
        if (!_shippingDepotName.Equals(value)) {
          _shippingDepotName = value;
          PropertyHasChanged("ShippingDepotName");
        }
      }
    }

    /// <summary>
    /// A decimal weight of 0m is sent as NULL, and a NULL column comes back as 0 through
    /// GetDecimal.
    /// </summary>
    private decimal _unitNetWeight = 0;
    /// <summary>
    /// Gets and sets the Unit Net Weight value.
    /// </summary>
    public decimal UnitNetWeight {
      get { return _unitNetWeight; }
      set {
        if (!_unitNetWeight.Equals(value)) {
          _unitNetWeight = value;
          PropertyHasChanged("UnitNetWeight");
        }
      }
    }

    /// <summary>
    /// Quantity, PkgQty and OrderedQuantity are separate ints with no rule relating them; each is
    /// saved independently and a 0 in any of them is written as NULL.
    /// </summary>
    private int _quantity = 0;
    /// <summary>
    /// Gets and sets the Quantity value.
    /// </summary>
    public int Quantity {
      get { return _quantity; }
      set {
        if (!_quantity.Equals(value)) {
          _quantity = value;
          PropertyHasChanged("Quantity");
        }
      }
    }

    private int _pkgQty = 0;
    /// <summary>
    /// Gets and sets the Pkg Qty value.
    /// </summary>
    public int PkgQty {
      get { return _pkgQty; }
      set {
        if (!_pkgQty.Equals(value)) {
          _pkgQty = value;
          PropertyHasChanged("PkgQty");
        }
      }
    }

    private int _orderedQuantity = 0;
    /// <summary>
    /// Gets and sets the Ordered Quantity value.
    /// </summary>
    public int OrderedQuantity {
      get { return _orderedQuantity; }
      set {
        if (!_orderedQuantity.Equals(value)) {
          _orderedQuantity = value;
          PropertyHasChanged("OrderedQuantity");
        }
      }
    }

    /// <summary>
    /// A false flag is sent as NULL rather than as a bit 0, and only true is written as a value; a
    /// NULL column reads back as false through GetBoolean.
    /// </summary>
    private bool _manualPrice = false;
    /// <summary>
    /// Gets and sets the Manual Price value.
    /// </summary>
    public bool ManualPrice {
      get { return _manualPrice; }
      set {
        if (!_manualPrice.Equals(value)) {
          _manualPrice = value;
          PropertyHasChanged("ManualPrice");
        }
      }
    }

    /// <summary>
    /// Same zero-as-NULL handling as UnitNetWeight; a list price of exactly 0 cannot be stored as 0
    /// through these methods.
    /// </summary>
    private decimal _unitListPrice = 0;
    /// <summary>
    /// Gets and sets the Unit List Price value.
    /// </summary>
    public decimal UnitListPrice {
      get { return _unitListPrice; }
      set {
        if (!_unitListPrice.Equals(value)) {
          _unitListPrice = value;
          PropertyHasChanged("UnitListPrice");
        }
      }
    }

    /// <summary>
    /// Currency is kept as free text up to 50 characters with no further check on its format.
    /// </summary>
    private string _currency = string.Empty;
    /// <summary>
    /// Gets and sets the Currency value.
    /// </summary>
    public string Currency {
      get { return _currency; }
      set {
        if (value == null) value = string.Empty;
        if (!_currency.Equals(value)) {
          _currency = value;
          PropertyHasChanged("Currency");
        }
      }
    }

    private string _customsCode = string.Empty;
    /// <summary>
    /// Gets and sets the Customs Code value.
    /// </summary>
    public string CustomsCode {
      get { return _customsCode; }
      set {
        if (value == null) value = string.Empty;
        if (!_customsCode.Equals(value)) {
          _customsCode = value;
          PropertyHasChanged("CustomsCode");
        }
      }
    }

    private string _incoTermsCode = string.Empty;
    /// <summary>
    /// Gets and sets the Inco Terms Code value.
    /// </summary>
    public string IncoTermsCode {
      get { return _incoTermsCode; }
      set {
        if (value == null) value = string.Empty;
        if (!_incoTermsCode.Equals(value)) {
          _incoTermsCode = value;
          PropertyHasChanged("IncoTermsCode");
        }
      }
    }

    private string _incoTerms = string.Empty;
    /// <summary>
    /// Gets and sets the Inco Terms value.
    /// </summary>
    public string IncoTerms {
      get { return _incoTerms; }
      set {
        if (value == null) value = string.Empty;
        if (!_incoTerms.Equals(value)) {
          _incoTerms = value;
          PropertyHasChanged("IncoTerms");
        }
      }
    }

    private string _paymentTermCode = string.Empty;
    /// <summary>
    /// Gets and sets the Payment Term Code value.
    /// </summary>
    public string PaymentTermCode {
      get { return _paymentTermCode; }
      set {
        if (value == null) value = string.Empty;
        if (!_paymentTermCode.Equals(value)) {
          _paymentTermCode = value;
          PropertyHasChanged("PaymentTermCode");
        }
      }
    }

    private string _paymentTerm = string.Empty;
    /// <summary>
    /// Gets and sets the Payment Term value.
    /// </summary>
    public string PaymentTerm {
      get { return _paymentTerm; }
      set {
        if (value == null) value = string.Empty;
        if (!_paymentTerm.Equals(value)) {
          _paymentTerm = value;
          PropertyHasChanged("PaymentTerm");
        }
      }
    }
    #endregion

    #region Factory Methods



    /// <summary>
    /// Private so lines are created only through the internal factories; this one builds a new,
    /// unsaved line with every field at its default.
    /// </summary>
    private CSPS_InvoiceLine() { 
      // Evaluates all registered rules against the defaults; every field is an empty string and
      // max-length rules do not break on empty text, so a new line starts valid.
      ValidationRules.CheckRules();
			// Marks the object as a child, which makes CSLA refuse a direct Save on it; it is
			// saved only by calls to Insert, Update or DeleteSelf with a connection.
			MarkAsChild();
    }

    /// <summary>
    /// Returns a new line that CSLA reports as new and dirty, so the first Insert call writes it.
    /// </summary>
    internal static CSPS_InvoiceLine NewCSPS_InvoiceLine() {
      return new CSPS_InvoiceLine();
    }

    /// <summary>
    /// Expects the reader to be positioned on a row that has every column FetchObject reads; a
    /// missing column makes the named lookup throw.
    /// </summary>
    internal static CSPS_InvoiceLine GetCSPS_InvoiceLine(SafeDataReader dr) {
      return new CSPS_InvoiceLine(dr);
    }



    /// <summary>
    /// Used for existing rows; the loading sequence in Fetch decides the line's new, dirty and
    /// valid state.
    /// </summary>
    private CSPS_InvoiceLine(SafeDataReader dr) {
			MarkAsChild();
      // MarkAsChild runs first so the object is already flagged as a child when MarkOld and
      // CheckRules act on it.
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// The order matters: fields are loaded first, MarkOld then clears the new and dirty flags that
    /// a freshly built object carries, and only then are rules checked so the broken-rule list
    /// reflects the loaded values rather than the defaults.
    /// </summary>
    private void Fetch(SafeDataReader dr) {
	      // Writes the backing fields directly instead of going through the setters, so loading
	      // triggers no PropertyHasChanged and does not mark the line dirty.
	      FetchObject(dr);
        // Without this the loaded line would still count as new, and a later save would call
        // Insert and create a duplicate row instead of updating.
        MarkOld();
			  // A row whose text is longer than its limit, for example a 120-character BillTo
			  // against the 100 limit, loads without error but leaves the line invalid until the
			  // value is shortened.
			  ValidationRules.CheckRules();
        // Has no body, so nothing further is read from the row.
        FetchChildren(dr);

    }

		/// <summary>
		/// Reads each column by name through SafeDataReader, which returns empty strings, zero
		/// numbers, false and empty dates for NULL columns; renaming a column requires changing it
		/// here and in both parameter methods.
		/// </summary>
		private void FetchObject(SafeDataReader dr) {
      // A NULL ID would read as 0, which GetIdValue would then treat as an unsaved line.
      _id = dr.GetInt32("ID");
      _invoiceNumber = dr.GetString("InvoiceNumber");
      _documentType = dr.GetString("DocumentType");
      _customerPrefix = dr.GetString("CustomerPrefix");
      _customerCode = dr.GetString("CustomerCode");
      _sapcc = dr.GetString("SAPCC");
      _sAPCCDescription = dr.GetString("SAPCCDescription");
      _billTo = dr.GetString("BillTo");
      _shipTo = dr.GetString("ShipTo");
      _soldTo = dr.GetString("SoldTo");
      _vATNumber = dr.GetString("VATNumber");
      _financing = dr.GetString("Financing");
      _orderType = dr.GetString("OrderType");
      // The second argument reuses the field's own empty-as-max setting, so a NULL date loads as
      // an empty SmartDate that behaves like one built by the constructor.
      _orderDate = dr.GetSmartDate("OrderDate", _orderDate.EmptyIsMin);
      _customerOrderNumber = dr.GetString("CustomerOrderNumber");
      _orderNumber = dr.GetInt32("OrderNumber");
      _orderLine = dr.GetInt32("OrderLine");
      _subLineNumber = dr.GetInt32("SubLineNumber");
      _customerClaimNumber = dr.GetInt32("CustomerClaimNumber");
      _claimID = dr.GetInt32("ClaimID");
      _claimNumber = dr.GetInt32("ClaimNumber");
      _claimReasonCode = dr.GetString("ClaimReasonCode");
      _claimReason = dr.GetString("ClaimReason");
      _retailCode = dr.GetInt32("RetailCode");
      _invoiceYear = dr.GetString("InvoiceYear");
      _invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);
      _dispatchingNote = dr.GetString("DispatchingNote");
      _dispatchingNoteDate = dr.GetSmartDate("DispatchingNoteDate", _dispatchingNoteDate.EmptyIsMin);
      _caseNumber = dr.GetString("CaseNumber");
      _vendorCode = dr.GetString("VendorCode");
      _vendor = dr.GetString("Vendor");
      _carrierCode = dr.GetString("CarrierCode");
      _carrier = dr.GetString("Carrier");
      _meansOfTransport = dr.GetString("MeansOfTransport");
      _part = dr.GetString("Part");
      _partDescription = dr.GetString("PartDescription");
      _partDescriptionExt = dr.GetString("PartDescriptionExt");
      _dfs = dr.GetString("DFS");
      _countryOfOrigin = dr.GetString("CountryOfOrigin");
      _substitutedPart = dr.GetString("SubstitutedPart");
      _shippingDepot = dr.GetString("ShippingDepot");
      _shippingDepotName = dr.GetString("ShippingDepotName");
      // Decimal columns come back as 0 when NULL, matching the zero-as-NULL rule used when saving.
      _unitNetWeight = dr.GetDecimal("UnitNetWeight");
      _quantity = dr.GetInt32("Quantity");
      _pkgQty = dr.GetInt32("PkgQty");
      _orderedQuantity = dr.GetInt32("OrderedQuantity");
      // A NULL ManualPrice column reads as false, which is also what Insert and Update write NULL
      // for.
      _manualPrice = dr.GetBoolean("ManualPrice");
      _unitListPrice = dr.GetDecimal("UnitListPrice");
      _currency = dr.GetString("Currency");
      _customsCode = dr.GetString("CustomsCode");
      _incoTermsCode = dr.GetString("IncoTermsCode");
      _incoTerms = dr.GetString("IncoTerms");
      _paymentTermCode = dr.GetString("PaymentTermCode");
      _paymentTerm = dr.GetString("PaymentTerm");

    
    }

		/// <summary>
		/// Empty; Fetch calls it last, so it adds nothing to loading.
		/// </summary>
		private void FetchChildren(SafeDataReader dr) {
    }
		
    /// <summary>
    /// Writes a new row; the parent argument is handed on to the parameter method and the
    /// connection must already be open.
    /// </summary>
    internal void Insert(SqlConnection cn, CSPS_InvoiceLines parent) {
      // A line that is not dirty is skipped and gets no ID.
      if (!IsDirty)  return;

      // If the stored procedure throws, the exception leaves this method before MarkOld, so the
      // line stays new and dirty and can be retried.
      ExecuteInsert(cn, parent);
      // Clears IsNew and IsDirty once the row exists, so the next save goes through Update rather
      // than inserting again.
      MarkOld();

      // update child object(s)
      UpdateChildren(cn);
    }

    /// <summary>
    /// Runs AddCSPS_InvoiceLine and copies the generated key back into _id, which also switches
    /// GetIdValue from the Guid to the real ID.
    /// </summary>
    private void ExecuteInsert(SqlConnection cn, CSPS_InvoiceLines parent) {

      // The using block disposes the command even when execution throws; the connection itself is
      // left open for the caller.
      using (SqlCommand cm = cn.CreateCommand()) {
		    cm.CommandType = CommandType.StoredProcedure;
		    cm.CommandText = "AddCSPS_InvoiceLine";
		    // SqlClient binds stored-procedure parameters by name, so the order in which they are
		    // added does not matter, but every name must match a parameter of the procedure.
		    AddInsertParameters(cm, parent);
        // ExecuteNonQuery needs an open connection; on a closed one it throws before anything is
        // written.
        cm.ExecuteNonQuery();
        // Reads the output value set by the procedure; if it comes back as DBNull the cast throws
        // and _id keeps its old value.
        _id = (int)cm.Parameters["@NewID"].Value;
      }

    }

    /// <summary>
    /// Each field is sent either as its value or as DBNull: strings when Length is 0, numbers when
    /// 0, the flag when false, and dates through SmartDate.DBValue.
    /// </summary>
    private void AddInsertParameters(SqlCommand cm, CSPS_InvoiceLines parent) {
      // Example: an InvoiceNumber of "" is sent as NULL, while "INV1" is sent as the text itself.
      if (this._invoiceNumber.Length > 0)
        cm.Parameters.AddWithValue("@InvoiceNumber", this._invoiceNumber);
      else cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);

      if (this._documentType.Length > 0)
        cm.Parameters.AddWithValue("@DocumentType", this._documentType);
      else cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);

      if (this._customerPrefix.Length > 0)
        cm.Parameters.AddWithValue("@CustomerPrefix", this._customerPrefix);
      else cm.Parameters.AddWithValue("@CustomerPrefix", DBNull.Value);

      if (this._customerCode.Length > 0)
        cm.Parameters.AddWithValue("@CustomerCode", this._customerCode);
      else cm.Parameters.AddWithValue("@CustomerCode", DBNull.Value);

      if (this._sapcc.Length > 0)
        cm.Parameters.AddWithValue("@SAPCC", this._sapcc);
      else cm.Parameters.AddWithValue("@SAPCC", DBNull.Value);

      if (this._sAPCCDescription.Length > 0)
        cm.Parameters.AddWithValue("@SAPCCDescription", this._sAPCCDescription);
      else cm.Parameters.AddWithValue("@SAPCCDescription", DBNull.Value);

      if (this._billTo.Length > 0)
        cm.Parameters.AddWithValue("@BillTo", this._billTo);
      else cm.Parameters.AddWithValue("@BillTo", DBNull.Value);

      if (this._shipTo.Length > 0)
        cm.Parameters.AddWithValue("@ShipTo", this._shipTo);
      else cm.Parameters.AddWithValue("@ShipTo", DBNull.Value);

      if (this._soldTo.Length > 0)
        cm.Parameters.AddWithValue("@SoldTo", this._soldTo);
      else cm.Parameters.AddWithValue("@SoldTo", DBNull.Value);

      if (this._vATNumber.Length > 0)
        cm.Parameters.AddWithValue("@VATNumber", this._vATNumber);
      else cm.Parameters.AddWithValue("@VATNumber", DBNull.Value);

      if (this._financing.Length > 0)
        cm.Parameters.AddWithValue("@Financing", this._financing);
      else cm.Parameters.AddWithValue("@Financing", DBNull.Value);

      if (this._orderType.Length > 0)
        cm.Parameters.AddWithValue("@OrderType", this._orderType);
      else cm.Parameters.AddWithValue("@OrderType", DBNull.Value);

      // DBValue yields DBNull for an empty SmartDate and the DateTime otherwise, so date fields
      // need no Length or zero test.
      cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
      if (this._customerOrderNumber.Length > 0)
        cm.Parameters.AddWithValue("@CustomerOrderNumber", this._customerOrderNumber);
      else cm.Parameters.AddWithValue("@CustomerOrderNumber", DBNull.Value);

      // A valid order number of 0 would be written as NULL by this test, the same as an unset one.
      if (this._orderNumber != 0)
        cm.Parameters.AddWithValue("@OrderNumber", this._orderNumber);
      else cm.Parameters.AddWithValue("@OrderNumber", DBNull.Value);

      if (this._orderLine != 0)
        cm.Parameters.AddWithValue("@OrderLine", this._orderLine);
      else cm.Parameters.AddWithValue("@OrderLine", DBNull.Value);

      if (this._subLineNumber != 0)
        cm.Parameters.AddWithValue("@SubLineNumber", this._subLineNumber);
      else cm.Parameters.AddWithValue("@SubLineNumber", DBNull.Value);

      if (this._customerClaimNumber != 0)
        cm.Parameters.AddWithValue("@CustomerClaimNumber", this._customerClaimNumber);
      else cm.Parameters.AddWithValue("@CustomerClaimNumber", DBNull.Value);

      if (this._claimID != 0)
        cm.Parameters.AddWithValue("@ClaimID", this._claimID);
      else cm.Parameters.AddWithValue("@ClaimID", DBNull.Value);

      if (this._claimNumber != 0)
        cm.Parameters.AddWithValue("@ClaimNumber", this._claimNumber);
      else cm.Parameters.AddWithValue("@ClaimNumber", DBNull.Value);

      if (this._claimReasonCode.Length > 0)
        cm.Parameters.AddWithValue("@ClaimReasonCode", this._claimReasonCode);
      else cm.Parameters.AddWithValue("@ClaimReasonCode", DBNull.Value);

      if (this._claimReason.Length > 0)
        cm.Parameters.AddWithValue("@ClaimReason", this._claimReason);
      else cm.Parameters.AddWithValue("@ClaimReason", DBNull.Value);

      if (this._retailCode != 0)
        cm.Parameters.AddWithValue("@RetailCode", this._retailCode);
      else cm.Parameters.AddWithValue("@RetailCode", DBNull.Value);

      if (this._invoiceYear.Length > 0)
        cm.Parameters.AddWithValue("@InvoiceYear", this._invoiceYear);
      else cm.Parameters.AddWithValue("@InvoiceYear", DBNull.Value);

      cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);
      if (this._dispatchingNote.Length > 0)
        cm.Parameters.AddWithValue("@DispatchingNote", this._dispatchingNote);
      else cm.Parameters.AddWithValue("@DispatchingNote", DBNull.Value);

      cm.Parameters.AddWithValue("@DispatchingNoteDate", _dispatchingNoteDate.DBValue);
      if (this._caseNumber.Length > 0)
        cm.Parameters.AddWithValue("@CaseNumber", this._caseNumber);
      else cm.Parameters.AddWithValue("@CaseNumber", DBNull.Value);

      if (this._vendorCode.Length > 0)
        cm.Parameters.AddWithValue("@VendorCode", this._vendorCode);
      else cm.Parameters.AddWithValue("@VendorCode", DBNull.Value);

      if (this._vendor.Length > 0)
        cm.Parameters.AddWithValue("@Vendor", this._vendor);
      else cm.Parameters.AddWithValue("@Vendor", DBNull.Value);

      if (this._carrierCode.Length > 0)
        cm.Parameters.AddWithValue("@CarrierCode", this._carrierCode);
      else cm.Parameters.AddWithValue("@CarrierCode", DBNull.Value);

      if (this._carrier.Length > 0)
        cm.Parameters.AddWithValue("@Carrier", this._carrier);
      else cm.Parameters.AddWithValue("@Carrier", DBNull.Value);

      if (this._meansOfTransport.Length > 0)
        cm.Parameters.AddWithValue("@MeansOfTransport", this._meansOfTransport);
      else cm.Parameters.AddWithValue("@MeansOfTransport", DBNull.Value);

      if (this._part.Length > 0)
        cm.Parameters.AddWithValue("@Part", this._part);
      else cm.Parameters.AddWithValue("@Part", DBNull.Value);

      if (this._partDescription.Length > 0)
        cm.Parameters.AddWithValue("@PartDescription", this._partDescription);
      else cm.Parameters.AddWithValue("@PartDescription", DBNull.Value);

      if (this._partDescriptionExt.Length > 0)
        cm.Parameters.AddWithValue("@PartDescriptionExt", this._partDescriptionExt);
      else cm.Parameters.AddWithValue("@PartDescriptionExt", DBNull.Value);

      if (this._dfs.Length > 0)
        cm.Parameters.AddWithValue("@DFS", this._dfs);
      else cm.Parameters.AddWithValue("@DFS", DBNull.Value);

      if (this._countryOfOrigin.Length > 0)
        cm.Parameters.AddWithValue("@CountryOfOrigin", this._countryOfOrigin);
      else cm.Parameters.AddWithValue("@CountryOfOrigin", DBNull.Value);

      if (this._substitutedPart.Length > 0)
        cm.Parameters.AddWithValue("@SubstitutedPart", this._substitutedPart);
      else cm.Parameters.AddWithValue("@SubstitutedPart", DBNull.Value);

      if (this._shippingDepot.Length > 0)
        cm.Parameters.AddWithValue("@ShippingDepot", this._shippingDepot);
      else cm.Parameters.AddWithValue("@ShippingDepot", DBNull.Value);

      if (this._shippingDepotName.Length > 0)
        cm.Parameters.AddWithValue("@ShippingDepotName", this._shippingDepotName);
      else cm.Parameters.AddWithValue("@ShippingDepotName", DBNull.Value);

      if (this._unitNetWeight != 0)
        cm.Parameters.AddWithValue("@UnitNetWeight", this._unitNetWeight);
      else cm.Parameters.AddWithValue("@UnitNetWeight", DBNull.Value);

      if (this._quantity != 0)
        cm.Parameters.AddWithValue("@Quantity", this._quantity);
      else cm.Parameters.AddWithValue("@Quantity", DBNull.Value);

      if (this._pkgQty != 0)
        cm.Parameters.AddWithValue("@PkgQty", this._pkgQty);
      else cm.Parameters.AddWithValue("@PkgQty", DBNull.Value);

      if (this._orderedQuantity != 0)
        cm.Parameters.AddWithValue("@OrderedQuantity", this._orderedQuantity);
      else cm.Parameters.AddWithValue("@OrderedQuantity", DBNull.Value);

      // Only true is sent as a value; false becomes NULL.
      if (this._manualPrice == true)
        cm.Parameters.AddWithValue("@ManualPrice", this._manualPrice);
      else cm.Parameters.AddWithValue("@ManualPrice", DBNull.Value);

      if (this._unitListPrice != 0)
        cm.Parameters.AddWithValue("@UnitListPrice", this._unitListPrice);
      else cm.Parameters.AddWithValue("@UnitListPrice", DBNull.Value);

      if (this._currency.Length > 0)
        cm.Parameters.AddWithValue("@Currency", this._currency);
      else cm.Parameters.AddWithValue("@Currency", DBNull.Value);

      if (this._customsCode.Length > 0)
        cm.Parameters.AddWithValue("@CustomsCode", this._customsCode);
      else cm.Parameters.AddWithValue("@CustomsCode", DBNull.Value);

      if (this._incoTermsCode.Length > 0)
        cm.Parameters.AddWithValue("@IncoTermsCode", this._incoTermsCode);
      else cm.Parameters.AddWithValue("@IncoTermsCode", DBNull.Value);

      if (this._incoTerms.Length > 0)
        cm.Parameters.AddWithValue("@IncoTerms", this._incoTerms);
      else cm.Parameters.AddWithValue("@IncoTerms", DBNull.Value);

      if (this._paymentTermCode.Length > 0)
        cm.Parameters.AddWithValue("@PaymentTermCode", this._paymentTermCode);
      else cm.Parameters.AddWithValue("@PaymentTermCode", DBNull.Value);

      if (this._paymentTerm.Length > 0)
        cm.Parameters.AddWithValue("@PaymentTerm", this._paymentTerm);
      else cm.Parameters.AddWithValue("@PaymentTerm", DBNull.Value);

      // _id is 0 here for a new line; the value is given only so AddWithValue can infer an int
      // type, and Direction = Output lets the procedure return the new key.
      cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
    }

		/// <summary>
		/// Writes changes to an existing row; a line reaching here is expected to have a real _id
		/// from Fetch or Insert.
		/// </summary>
		internal void Update(SqlConnection cn, CSPS_InvoiceLines parent) {
      // Skips a clean line entirely, so an untouched line causes no database call.
      if (!IsDirty) return;

      if (base.IsDirty) {
        // Sends every field, not just the changed ones, so the row ends up matching the whole
        // object.
        ExecuteUpdate(cn, parent);
        // Clears the dirty flag after a successful write; if ExecuteNonQuery throws, this is
        // skipped and the line stays dirty.
        MarkOld();
      }
      // update child object(s)
      UpdateChildren(cn);
    }

		/// <summary>
		/// Runs UpdateCSPS_InvoiceLine with the same value-or-NULL mapping as inserts; no key is
		/// read back because the row already has one.
		/// </summary>
		private void ExecuteUpdate(SqlConnection cn, CSPS_InvoiceLines parent)
        {

          using (SqlCommand cm = cn.CreateCommand()) {
			      cm.CommandType = CommandType.StoredProcedure;
			      cm.CommandText = "UpdateCSPS_InvoiceLine";
	          AddUpdateParameters(cm, parent);
            // The number of rows affected is not checked, so an @ID with no matching row updates
            // nothing without raising an error.
            cm.ExecuteNonQuery();
          }
				}

    private void AddUpdateParameters(SqlCommand cm, CSPS_InvoiceLines parent) {
      // @ID is sent as-is, with no zero-to-NULL rule, because it selects the row to change.
      cm.Parameters.AddWithValue("@ID", _id);
      if (this._invoiceNumber.Length > 0)
        cm.Parameters.AddWithValue("@InvoiceNumber", this._invoiceNumber);
      else cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);

      if (this._documentType.Length > 0)
        cm.Parameters.AddWithValue("@DocumentType", this._documentType);
      else cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);

      if (this._customerPrefix.Length > 0)
        cm.Parameters.AddWithValue("@CustomerPrefix", this._customerPrefix);
      else cm.Parameters.AddWithValue("@CustomerPrefix", DBNull.Value);

      if (this._customerCode.Length > 0)
        cm.Parameters.AddWithValue("@CustomerCode", this._customerCode);
      else cm.Parameters.AddWithValue("@CustomerCode", DBNull.Value);

      if (this._sapcc.Length > 0)
        cm.Parameters.AddWithValue("@SAPCC", this._sapcc);
      else cm.Parameters.AddWithValue("@SAPCC", DBNull.Value);

      if (this._sAPCCDescription.Length > 0)
        cm.Parameters.AddWithValue("@SAPCCDescription", this._sAPCCDescription);
      else cm.Parameters.AddWithValue("@SAPCCDescription", DBNull.Value);

      if (this._billTo.Length > 0)
        cm.Parameters.AddWithValue("@BillTo", this._billTo);
      else cm.Parameters.AddWithValue("@BillTo", DBNull.Value);

      if (this._shipTo.Length > 0)
        cm.Parameters.AddWithValue("@ShipTo", this._shipTo);
      else cm.Parameters.AddWithValue("@ShipTo", DBNull.Value);

      if (this._soldTo.Length > 0)
        cm.Parameters.AddWithValue("@SoldTo", this._soldTo);
      else cm.Parameters.AddWithValue("@SoldTo", DBNull.Value);

      if (this._vATNumber.Length > 0)
        cm.Parameters.AddWithValue("@VATNumber", this._vATNumber);
      else cm.Parameters.AddWithValue("@VATNumber", DBNull.Value);

      if (this._financing.Length > 0)
        cm.Parameters.AddWithValue("@Financing", this._financing);
      else cm.Parameters.AddWithValue("@Financing", DBNull.Value);

      if (this._orderType.Length > 0)
        cm.Parameters.AddWithValue("@OrderType", this._orderType);
      else cm.Parameters.AddWithValue("@OrderType", DBNull.Value);

      // Same empty-date-to-NULL mapping as in AddInsertParameters.
      cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
      if (this._customerOrderNumber.Length > 0)
        cm.Parameters.AddWithValue("@CustomerOrderNumber", this._customerOrderNumber);
      else cm.Parameters.AddWithValue("@CustomerOrderNumber", DBNull.Value);

      if (this._orderNumber != 0)
        cm.Parameters.AddWithValue("@OrderNumber", this._orderNumber);
      else cm.Parameters.AddWithValue("@OrderNumber", DBNull.Value);

      if (this._orderLine != 0)
        cm.Parameters.AddWithValue("@OrderLine", this._orderLine);
      else cm.Parameters.AddWithValue("@OrderLine", DBNull.Value);

      if (this._subLineNumber != 0)
        cm.Parameters.AddWithValue("@SubLineNumber", this._subLineNumber);
      else cm.Parameters.AddWithValue("@SubLineNumber", DBNull.Value);

      if (this._customerClaimNumber != 0)
        cm.Parameters.AddWithValue("@CustomerClaimNumber", this._customerClaimNumber);
      else cm.Parameters.AddWithValue("@CustomerClaimNumber", DBNull.Value);

      if (this._claimID != 0)
        cm.Parameters.AddWithValue("@ClaimID", this._claimID);
      else cm.Parameters.AddWithValue("@ClaimID", DBNull.Value);

      if (this._claimNumber != 0)
        cm.Parameters.AddWithValue("@ClaimNumber", this._claimNumber);
      else cm.Parameters.AddWithValue("@ClaimNumber", DBNull.Value);

      if (this._claimReasonCode.Length > 0)
        cm.Parameters.AddWithValue("@ClaimReasonCode", this._claimReasonCode);
      else cm.Parameters.AddWithValue("@ClaimReasonCode", DBNull.Value);

      if (this._claimReason.Length > 0)
        cm.Parameters.AddWithValue("@ClaimReason", this._claimReason);
      else cm.Parameters.AddWithValue("@ClaimReason", DBNull.Value);

      if (this._retailCode != 0)
        cm.Parameters.AddWithValue("@RetailCode", this._retailCode);
      else cm.Parameters.AddWithValue("@RetailCode", DBNull.Value);

      if (this._invoiceYear.Length > 0)
        cm.Parameters.AddWithValue("@InvoiceYear", this._invoiceYear);
      else cm.Parameters.AddWithValue("@InvoiceYear", DBNull.Value);

      cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);
      if (this._dispatchingNote.Length > 0)
        cm.Parameters.AddWithValue("@DispatchingNote", this._dispatchingNote);
      else cm.Parameters.AddWithValue("@DispatchingNote", DBNull.Value);

      cm.Parameters.AddWithValue("@DispatchingNoteDate", _dispatchingNoteDate.DBValue);
      if (this._caseNumber.Length > 0)
        cm.Parameters.AddWithValue("@CaseNumber", this._caseNumber);
      else cm.Parameters.AddWithValue("@CaseNumber", DBNull.Value);

      if (this._vendorCode.Length > 0)
        cm.Parameters.AddWithValue("@VendorCode", this._vendorCode);
      else cm.Parameters.AddWithValue("@VendorCode", DBNull.Value);

      if (this._vendor.Length > 0)
        cm.Parameters.AddWithValue("@Vendor", this._vendor);
      else cm.Parameters.AddWithValue("@Vendor", DBNull.Value);

      if (this._carrierCode.Length > 0)
        cm.Parameters.AddWithValue("@CarrierCode", this._carrierCode);
      else cm.Parameters.AddWithValue("@CarrierCode", DBNull.Value);

      if (this._carrier.Length > 0)
        cm.Parameters.AddWithValue("@Carrier", this._carrier);
      else cm.Parameters.AddWithValue("@Carrier", DBNull.Value);

      if (this._meansOfTransport.Length > 0)
        cm.Parameters.AddWithValue("@MeansOfTransport", this._meansOfTransport);
      else cm.Parameters.AddWithValue("@MeansOfTransport", DBNull.Value);

      if (this._part.Length > 0)
        cm.Parameters.AddWithValue("@Part", this._part);
      else cm.Parameters.AddWithValue("@Part", DBNull.Value);

      if (this._partDescription.Length > 0)
        cm.Parameters.AddWithValue("@PartDescription", this._partDescription);
      else cm.Parameters.AddWithValue("@PartDescription", DBNull.Value);

      if (this._partDescriptionExt.Length > 0)
        cm.Parameters.AddWithValue("@PartDescriptionExt", this._partDescriptionExt);
      else cm.Parameters.AddWithValue("@PartDescriptionExt", DBNull.Value);

      if (this._dfs.Length > 0)
        cm.Parameters.AddWithValue("@DFS", this._dfs);
      else cm.Parameters.AddWithValue("@DFS", DBNull.Value);

      if (this._countryOfOrigin.Length > 0)
        cm.Parameters.AddWithValue("@CountryOfOrigin", this._countryOfOrigin);
      else cm.Parameters.AddWithValue("@CountryOfOrigin", DBNull.Value);

      if (this._substitutedPart.Length > 0)
        cm.Parameters.AddWithValue("@SubstitutedPart", this._substitutedPart);
      else cm.Parameters.AddWithValue("@SubstitutedPart", DBNull.Value);

      if (this._shippingDepot.Length > 0)
        cm.Parameters.AddWithValue("@ShippingDepot", this._shippingDepot);
      else cm.Parameters.AddWithValue("@ShippingDepot", DBNull.Value);

      if (this._shippingDepotName.Length > 0)
        cm.Parameters.AddWithValue("@ShippingDepotName", this._shippingDepotName);
      else cm.Parameters.AddWithValue("@ShippingDepotName", DBNull.Value);

      if (this._unitNetWeight != 0)
        cm.Parameters.AddWithValue("@UnitNetWeight", this._unitNetWeight);
      else cm.Parameters.AddWithValue("@UnitNetWeight", DBNull.Value);

      if (this._quantity != 0)
        cm.Parameters.AddWithValue("@Quantity", this._quantity);
      else cm.Parameters.AddWithValue("@Quantity", DBNull.Value);

      if (this._pkgQty != 0)
        cm.Parameters.AddWithValue("@PkgQty", this._pkgQty);
      else cm.Parameters.AddWithValue("@PkgQty", DBNull.Value);

      if (this._orderedQuantity != 0)
        cm.Parameters.AddWithValue("@OrderedQuantity", this._orderedQuantity);
      else cm.Parameters.AddWithValue("@OrderedQuantity", DBNull.Value);

      // As on insert, false is written as NULL, so clearing ManualPrice stores NULL rather than 0.
      if (this._manualPrice == true)
        cm.Parameters.AddWithValue("@ManualPrice", this._manualPrice);
      else cm.Parameters.AddWithValue("@ManualPrice", DBNull.Value);

      if (this._unitListPrice != 0)
        cm.Parameters.AddWithValue("@UnitListPrice", this._unitListPrice);
      else cm.Parameters.AddWithValue("@UnitListPrice", DBNull.Value);

      if (this._currency.Length > 0)
        cm.Parameters.AddWithValue("@Currency", this._currency);
      else cm.Parameters.AddWithValue("@Currency", DBNull.Value);

      if (this._customsCode.Length > 0)
        cm.Parameters.AddWithValue("@CustomsCode", this._customsCode);
      else cm.Parameters.AddWithValue("@CustomsCode", DBNull.Value);

      if (this._incoTermsCode.Length > 0)
        cm.Parameters.AddWithValue("@IncoTermsCode", this._incoTermsCode);
      else cm.Parameters.AddWithValue("@IncoTermsCode", DBNull.Value);

      if (this._incoTerms.Length > 0)
        cm.Parameters.AddWithValue("@IncoTerms", this._incoTerms);
      else cm.Parameters.AddWithValue("@IncoTerms", DBNull.Value);

      if (this._paymentTermCode.Length > 0)
        cm.Parameters.AddWithValue("@PaymentTermCode", this._paymentTermCode);
      else cm.Parameters.AddWithValue("@PaymentTermCode", DBNull.Value);

      if (this._paymentTerm.Length > 0)
        cm.Parameters.AddWithValue("@PaymentTerm", this._paymentTerm);
      else cm.Parameters.AddWithValue("@PaymentTerm", DBNull.Value);
    }

    /// <summary>
    /// Empty, so Insert and Update are finished once their own row is written.
    /// </summary>
    private void UpdateChildren(SqlConnection cn) {
			
		}
		
    /// <summary>
    /// Removes this line's row; the guards below leave the database untouched for a clean line or
    /// one that was never inserted.
    /// </summary>
    internal void DeleteSelf(SqlConnection cn) {
      // If we're not dirty then don't update the database
      // as there is nothing to do.
      if (!IsDirty) return;
      // A new line has no row yet, so there is nothing to delete and it also skips the MarkNew
      // below.
      if (this.IsNew) return;

      // tell the database to delete us
      ExecuteDelete(cn);

      // flag ourselves as new
      MarkNew();
    }

    /// <summary>
    /// Deletes by _id alone; the row count is not checked, so a missing row is not reported.
    /// </summary>
    private void ExecuteDelete(SqlConnection cn) {

      using (SqlCommand cm = cn.CreateCommand()) {
			  cm.CommandType = CommandType.StoredProcedure;
			  cm.CommandText = "DeleteCSPS_InvoiceLine";
        // Uses the stored _id as-is, so a line with ID 0 would ask the procedure to delete row 0.
        cm.Parameters.AddWithValue("@ID", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

    #region Validation Rules

    /// <summary>
    /// Has no rules, so AddBusinessRules adds only the length checks from AddCommonRules.
    /// </summary>
    private void AddCustomRules() {
    }

    /// <summary>
    /// Registers one StringMaxLength rule per listed property name; CSLA runs each when
    /// PropertyHasChanged is called with that name and on every CheckRules call.
    /// </summary>
    private void AddCommonRules() {
      // Example: setting InvoiceNumber to a 51-character string stores it, then breaks this rule,
      // so IsValid turns false until the text is 50 characters or fewer.
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("InvoiceNumber", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("DocumentType", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerPrefix", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("Sapcc", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("SAPCCDescription", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("BillTo", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipTo", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("SoldTo", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("VATNumber", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("Financing", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("OrderType", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerOrderNumber", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ClaimReasonCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ClaimReason", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("InvoiceYear", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("VendorCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("Vendor", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("CarrierCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("Carrier", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("MeansOfTransport", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("Part", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("PartDescription", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("PartDescriptionExt", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("Dfs", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("CountryOfOrigin", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("SubstitutedPart", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShippingDepot", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShippingDepotName", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("Currency", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomsCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("IncoTermsCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("IncoTerms", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentTermCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentTerm", 100));
    }

		/// <summary>
		/// CSLA calls this to collect the rules that CheckRules and PropertyHasChanged later run;
		/// custom rules are added after the common length rules.
		/// </summary>
		protected override void AddBusinessRules() {
      AddCommonRules();
      AddCustomRules();
		}
		
		  /// <summary>
		  /// CSLA uses this value for equality and identity; a line whose Id is still zero uses its
		  /// own instance key, so new lines stay distinct from one another.
		  /// </summary>
		  protected override object GetIdValue() {
     // Example: a new line returns its Guid; once ExecuteInsert stores 42 in _id it returns 42, so
     // its identity value changes at the first save, and any two lines that hold ID 42 compare as
     // equal.
     if (_id == 0)
       return _tempId;
     // The int is boxed, so identity compares by value: two separately fetched copies of row 7
     // count as the same line.
     return _id;
  }

    #endregion

  }
}
