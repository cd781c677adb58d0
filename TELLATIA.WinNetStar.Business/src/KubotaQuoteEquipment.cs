/*
 * Holds one equipment line of a quote as a CSLA child business object: pricing, margin, finance,
 * extended-warranty and identifying values, plus two child collections, Items and Incentives. Code
 * in the same assembly either creates an empty instance through NewKubotaQuoteEquipment or builds
 * one from the current row of a SafeDataReader through GetKubotaQuoteEquipment. Item and incentive
 * rows are then appended through LoadChildItem and LoadChildIncentive. Saving runs through Insert,
 * Update or DeleteSelf, each calling a stored procedure on an open SqlConnection supplied by the
 * caller; Insert and Update then hand the same connection to both collections. The IsValid and
 * IsDirty overrides fold in both collections, so an edit to a single item makes the whole
 * equipment dirty.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Serializable is required by CSLA, which copies business objects by serialization when cloning
  /// them or moving them through the data portal.
  /// </summary>
  [Serializable]
  public class KubotaQuoteEquipment : Csla.BusinessBase<KubotaQuoteEquipment>
  {

    #region Fields

    private int _id;
    /// <summary>
    /// Set through the property on an existing row, but replaced with the parent quote's Id when
    /// the row is first inserted.
    /// </summary>
    private int _ikqQuoteID;
    /// <summary>
    /// String fields start as empty strings and every string setter turns null into empty, so the
    /// Length checks in the parameter builders never meet null.
    /// </summary>
    private string _equipmentType = string.Empty;
    private string _kubotaFullModel = string.Empty;
    /// <summary>
    /// False flags are written to the database as NULL, and SafeDataReader reads NULL back as
    /// false, so the value survives a save and reload.
    /// </summary>
    private bool _isReferenceOnly;
    private string _itemDescription = string.Empty;
    /// <summary>
    /// Numeric fields default to zero; a zero is written as NULL and read back as 0, so in the
    /// database 0 and a missing value look the same.
    /// </summary>
    private decimal _msrp;
    private decimal _sellingPrice;
    private decimal _dealerCost;
    private int _quantity;
    private decimal _discountAmount;
    private string _selectedMarginGroup = string.Empty;
    private decimal _marginPercentage;
    private decimal _overridePrice;
    private decimal _overrideMargin;
    private decimal _marginFromOverridePrice;
    private string _financeProgramId = string.Empty;
    private decimal _rate;
    private bool _isPromotionalRate;
    private bool _hasExtendedWarranty;
    private string _extendedWarrantyId = string.Empty;
    private string _extendedWarrantyPriceCodeId = string.Empty;
    private int _extendedWarrantyHours;
    private int _extendedWarrantyDuration;
    private decimal _extendedWarrantyListPrice;
    private decimal _extendedWarrantySalePrice;
    private string _equipmentId = string.Empty;
    private string _parentEquipmentId = string.Empty;
    private bool _isSubventionFinancingEligible;
    private int _dbsItemId;
    private string _stockNumber = string.Empty;
    private string _serialNumber = string.Empty;
    private string _sapProductType = string.Empty;
    private string _seriesCode = string.Empty;
    private string _baseModel = string.Empty;

    /// <summary>
    /// Both collections are created with the object, so Items, Incentives, IsValid and IsDirty
    /// never meet null; fetched rows are appended later through LoadChildItem and
    /// LoadChildIncentive.
    /// </summary>
    private KubotaQuoteItems _items = KubotaQuoteItems.NewKubotaQuoteItems();
    private KubotaQuoteIncentives _incentives = KubotaQuoteIncentives.NewKubotaQuoteIncentives();

    #endregion

    #region Properties

    /// <summary>
    /// DataObjectField(true, true) marks Id as primary key and identity column for data-binding
    /// designers; there is no setter because the value comes from the database.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
        // CanReadProperty with true throws instead of returning false when the current user may
        // not read the property; AddAuthorizationRules adds no roles here.
        CanReadProperty("Id", true);
        return _id;
      }
    }

    /// <summary>
    /// Links this equipment to its quote row; AddInsertParameters overwrites it from the parent on
    /// insert, so a value set here only matters for later updates.
    /// </summary>
    public int IkqQuoteID
    {
      get
      {
        CanReadProperty("IkqQuoteID", true);
        return _ikqQuoteID;
      }
      set
      {
        // Setter pattern shared by every writable property: check write permission, skip the
        // assignment when the value is unchanged, otherwise store it and report the change.
        CanWriteProperty("IkqQuoteID", true);
        // The equality test keeps an identical assignment from marking the object dirty or
        // rerunning rules.
        if (!_ikqQuoteID.Equals(value))
          {
          _ikqQuoteID = value;
          // PropertyHasChanged marks the object dirty, reruns the rules registered under this name
          // and raises change notification for bound controls.
          PropertyHasChanged("IkqQuoteID");
          }
      }
    }

    /// <summary>
    /// Limited to 255 characters by AddCommonRules; a longer value is still stored, and the broken
    /// rule makes IsValid false until it is shortened.
    /// </summary>
    public string EquipmentType
    {
      get
      {
        CanReadProperty("EquipmentType", true);
        return _equipmentType;
      }
      set
      {
        CanWriteProperty("EquipmentType", true);
        // Null becomes empty before the comparison, so assigning null to an empty field changes
        // nothing and the field is never null.
        if (value == null) value = string.Empty;
        if (!_equipmentType.Equals(value))
          {
          _equipmentType = value;
          PropertyHasChanged("EquipmentType");
          }
      }
    }

    public string KubotaFullModel
    {
      get
      {
        CanReadProperty("KubotaFullModel", true);
        return _kubotaFullModel;
      }
      set
      {
        CanWriteProperty("KubotaFullModel", true);
        if (value == null) value = string.Empty;
        if (!_kubotaFullModel.Equals(value))
          {
          _kubotaFullModel = value;
          PropertyHasChanged("KubotaFullModel");
          }
      }
    }

    /// <summary>
    /// Only true is sent to the stored procedures; false goes as NULL.
    /// </summary>
    public bool IsReferenceOnly
    {
      get
      {
        CanReadProperty("IsReferenceOnly", true);
        return _isReferenceOnly;
      }
      set
      {
        CanWriteProperty("IsReferenceOnly", true);
        if (!_isReferenceOnly.Equals(value))
          {
          _isReferenceOnly = value;
          PropertyHasChanged("IsReferenceOnly");
          }
      }
    }

    /// <summary>
    /// Text length is capped at 255 by a rule; there is no lower bound, and an empty description is
    /// saved as NULL.
    /// </summary>
    public string ItemDescription
    {
      get
      {
        CanReadProperty("ItemDescription", true);
        return _itemDescription;
      }
      set
      {
        CanWriteProperty("ItemDescription", true);
        if (value == null) value = string.Empty;
        if (!_itemDescription.Equals(value))
          {
          _itemDescription = value;
          PropertyHasChanged("ItemDescription");
          }
      }
    }

    /// <summary>
    /// Zero is saved as NULL, so a cleared Msrp and one never set read back the same way, as 0.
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
        CanWriteProperty("Msrp", true);
        if (!_msrp.Equals(value))
          {
          _msrp = value;
          PropertyHasChanged("Msrp");
          }
      }
    }

    /// <summary>
    /// Stored as given; nothing in this class derives it from Msrp, DealerCost or DiscountAmount.
    /// </summary>
    public decimal SellingPrice
    {
      get
      {
        CanReadProperty("SellingPrice", true);
        return _sellingPrice;
      }
      set
      {
        CanWriteProperty("SellingPrice", true);
        if (!_sellingPrice.Equals(value))
          {
          _sellingPrice = value;
          PropertyHasChanged("SellingPrice");
          }
      }
    }

    public decimal DealerCost
    {
      get
      {
        CanReadProperty("DealerCost", true);
        return _dealerCost;
      }
      set
      {
        CanWriteProperty("DealerCost", true);
        if (!_dealerCost.Equals(value))
          {
          _dealerCost = value;
          PropertyHasChanged("DealerCost");
          }
      }
    }

    /// <summary>
    /// Validation puts no bound on this value; 0 is saved as NULL while, for example, 2 is saved as
    /// 2.
    /// </summary>
    public int Quantity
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
    /// Kept as an amount, not a percentage; no setter applies it to SellingPrice.
    /// </summary>
    public decimal DiscountAmount
    {
      get
      {
        CanReadProperty("DiscountAmount", true);
        return _discountAmount;
      }
      set
      {
        CanWriteProperty("DiscountAmount", true);
        if (!_discountAmount.Equals(value))
          {
          _discountAmount = value;
          PropertyHasChanged("DiscountAmount");
          }
      }
    }

    public string SelectedMarginGroup
    {
      get
      {
        CanReadProperty("SelectedMarginGroup", true);
        return _selectedMarginGroup;
      }
      set
      {
        CanWriteProperty("SelectedMarginGroup", true);
        if (value == null) value = string.Empty;
        if (!_selectedMarginGroup.Equals(value))
          {
          _selectedMarginGroup = value;
          PropertyHasChanged("SelectedMarginGroup");
          }
      }
    }

    /// <summary>
    /// Stored as given; nothing here computes it from SellingPrice and DealerCost, so keeping them
    /// consistent is up to the code that sets them.
    /// </summary>
    public decimal MarginPercentage
    {
      get
      {
        CanReadProperty("MarginPercentage", true);
        return _marginPercentage;
      }
      set
      {
        CanWriteProperty("MarginPercentage", true);
        if (!_marginPercentage.Equals(value))
          {
          _marginPercentage = value;
          PropertyHasChanged("MarginPercentage");
          }
      }
    }

    /// <summary>
    /// OverridePrice, OverrideMargin and MarginFromOverridePrice are independent fields here; no
    /// setter recalculates one when another changes.
    /// </summary>
    public decimal OverridePrice
    {
      get
      {
        CanReadProperty("OverridePrice", true);
        return _overridePrice;
      }
      set
      {
        CanWriteProperty("OverridePrice", true);
        if (!_overridePrice.Equals(value))
          {
          _overridePrice = value;
          PropertyHasChanged("OverridePrice");
          }
      }
    }

    public decimal OverrideMargin
    {
      get
      {
        CanReadProperty("OverrideMargin", true);
        return _overrideMargin;
      }
      set
      {
        CanWriteProperty("OverrideMargin", true);
        if (!_overrideMargin.Equals(value))
          {
          _overrideMargin = value;
          PropertyHasChanged("OverrideMargin");
          }
      }
    }

    public decimal MarginFromOverridePrice
    {
      get
      {
        CanReadProperty("MarginFromOverridePrice", true);
        return _marginFromOverridePrice;
      }
      set
      {
        CanWriteProperty("MarginFromOverridePrice", true);
        if (!_marginFromOverridePrice.Equals(value))
          {
          _marginFromOverridePrice = value;
          PropertyHasChanged("MarginFromOverridePrice");
          }
      }
    }

    /// <summary>
    /// Free-text key limited to 255 characters; an empty value is saved as NULL.
    /// </summary>
    public string FinanceProgramId
    {
      get
      {
        CanReadProperty("FinanceProgramId", true);
        return _financeProgramId;
      }
      set
      {
        CanWriteProperty("FinanceProgramId", true);
        if (value == null) value = string.Empty;
        if (!_financeProgramId.Equals(value))
          {
          _financeProgramId = value;
          PropertyHasChanged("FinanceProgramId");
          }
      }
    }

    /// <summary>
    /// Decimal with no range rule; a rate of 0 is saved as NULL, the same as having no rate.
    /// </summary>
    public decimal Rate
    {
      get
      {
        CanReadProperty("Rate", true);
        return _rate;
      }
      set
      {
        CanWriteProperty("Rate", true);
        if (!_rate.Equals(value))
          {
          _rate = value;
          PropertyHasChanged("Rate");
          }
      }
    }

    public bool IsPromotionalRate
    {
      get
      {
        CanReadProperty("IsPromotionalRate", true);
        return _isPromotionalRate;
      }
      set
      {
        CanWriteProperty("IsPromotionalRate", true);
        if (!_isPromotionalRate.Equals(value))
          {
          _isPromotionalRate = value;
          PropertyHasChanged("IsPromotionalRate");
          }
      }
    }

    /// <summary>
    /// The extended-warranty fields below are kept even when this flag is false; nothing in this
    /// class clears them.
    /// </summary>
    public bool HasExtendedWarranty
    {
      get
      {
        CanReadProperty("HasExtendedWarranty", true);
        return _hasExtendedWarranty;
      }
      set
      {
        CanWriteProperty("HasExtendedWarranty", true);
        if (!_hasExtendedWarranty.Equals(value))
          {
          _hasExtendedWarranty = value;
          PropertyHasChanged("HasExtendedWarranty");
          }
      }
    }

    public string ExtendedWarrantyId
    {
      get
      {
        CanReadProperty("ExtendedWarrantyId", true);
        return _extendedWarrantyId;
      }
      set
      {
        CanWriteProperty("ExtendedWarrantyId", true);
        if (value == null) value = string.Empty;
        if (!_extendedWarrantyId.Equals(value))
          {
          _extendedWarrantyId = value;
          PropertyHasChanged("ExtendedWarrantyId");
          }
      }
    }

    public string ExtendedWarrantyPriceCodeId
    {
      get
      {
        CanReadProperty("ExtendedWarrantyPriceCodeId", true);
        return _extendedWarrantyPriceCodeId;
      }
      set
      {
        CanWriteProperty("ExtendedWarrantyPriceCodeId", true);
        if (value == null) value = string.Empty;
        if (!_extendedWarrantyPriceCodeId.Equals(value))
          {
          _extendedWarrantyPriceCodeId = value;
          PropertyHasChanged("ExtendedWarrantyPriceCodeId");
          }
      }
    }

    /// <summary>
    /// Hours and duration are plain integers with no range rule; each is saved as NULL when 0.
    /// </summary>
    public int ExtendedWarrantyHours
    {
      get
      {
        CanReadProperty("ExtendedWarrantyHours", true);
        return _extendedWarrantyHours;
      }
      set
      {
        CanWriteProperty("ExtendedWarrantyHours", true);
        if (!_extendedWarrantyHours.Equals(value))
          {
          _extendedWarrantyHours = value;
          PropertyHasChanged("ExtendedWarrantyHours");
          }
      }
    }

    public int ExtendedWarrantyDuration
    {
      get
      {
        CanReadProperty("ExtendedWarrantyDuration", true);
        return _extendedWarrantyDuration;
      }
      set
      {
        CanWriteProperty("ExtendedWarrantyDuration", true);
        if (!_extendedWarrantyDuration.Equals(value))
          {
          _extendedWarrantyDuration = value;
          PropertyHasChanged("ExtendedWarrantyDuration");
          }
      }
    }

    /// <summary>
    /// List and sale prices are independent; neither setter checks one against the other.
    /// </summary>
    public decimal ExtendedWarrantyListPrice
    {
      get
      {
        CanReadProperty("ExtendedWarrantyListPrice", true);
        return _extendedWarrantyListPrice;
      }
      set
      {
        CanWriteProperty("ExtendedWarrantyListPrice", true);
        if (!_extendedWarrantyListPrice.Equals(value))
          {
          _extendedWarrantyListPrice = value;
          PropertyHasChanged("ExtendedWarrantyListPrice");
          }
      }
    }

    public decimal ExtendedWarrantySalePrice
    {
      get
      {
        CanReadProperty("ExtendedWarrantySalePrice", true);
        return _extendedWarrantySalePrice;
      }
      set
      {
        CanWriteProperty("ExtendedWarrantySalePrice", true);
        if (!_extendedWarrantySalePrice.Equals(value))
          {
          _extendedWarrantySalePrice = value;
          PropertyHasChanged("ExtendedWarrantySalePrice");
          }
      }
    }

    /// <summary>
    /// Held as text capped at 255 characters; an empty id is saved as NULL.
    /// </summary>
    public string EquipmentId
    {
      get
      {
        CanReadProperty("EquipmentId", true);
        return _equipmentId;
      }
      set
      {
        CanWriteProperty("EquipmentId", true);
        if (value == null) value = string.Empty;
        if (!_equipmentId.Equals(value))
          {
          _equipmentId = value;
          PropertyHasChanged("EquipmentId");
          }
      }
    }

    /// <summary>
    /// Plain string; nothing in this class checks it against the EquipmentId of any other row.
    /// </summary>
    public string ParentEquipmentId
    {
      get
      {
        CanReadProperty("ParentEquipmentId", true);
        return _parentEquipmentId;
      }
      set
      {
        CanWriteProperty("ParentEquipmentId", true);
        if (value == null) value = string.Empty;
        if (!_parentEquipmentId.Equals(value))
          {
          _parentEquipmentId = value;
          PropertyHasChanged("ParentEquipmentId");
          }
      }
    }

    /// <summary>
    /// Only true is sent to the stored procedures; false is written as NULL.
    /// </summary>
    public bool IsSubventionFinancingEligible
    {
      get
      {
        CanReadProperty("IsSubventionFinancingEligible", true);
        return _isSubventionFinancingEligible;
      }
      set
      {
        CanWriteProperty("IsSubventionFinancingEligible", true);
        if (!_isSubventionFinancingEligible.Equals(value))
          {
          _isSubventionFinancingEligible = value;
          PropertyHasChanged("IsSubventionFinancingEligible");
          }
      }
    }

    /// <summary>
    /// Zero is saved as NULL, so 0 cannot be kept as a real id.
    /// </summary>
    public int DbsItemId
    {
      get
      {
        CanReadProperty("DbsItemId", true);
        return _dbsItemId;
      }
      set
      {
        CanWriteProperty("DbsItemId", true);
        if (!_dbsItemId.Equals(value))
          {
          _dbsItemId = value;
          PropertyHasChanged("DbsItemId");
          }
      }
    }

    /// <summary>
    /// StockNumber, SerialNumber, SapProductType, SeriesCode and BaseModel each follow the same
    /// null-to-empty setter and 255-character rule.
    /// </summary>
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

    public string SapProductType
    {
      get
      {
        CanReadProperty("SapProductType", true);
        return _sapProductType;
      }
      set
      {
        CanWriteProperty("SapProductType", true);
        if (value == null) value = string.Empty;
        if (!_sapProductType.Equals(value))
          {
          _sapProductType = value;
          PropertyHasChanged("SapProductType");
          }
      }
    }

    public string SeriesCode
    {
      get
      {
        CanReadProperty("SeriesCode", true);
        return _seriesCode;
      }
      set
      {
        CanWriteProperty("SeriesCode", true);
        if (value == null) value = string.Empty;
        if (!_seriesCode.Equals(value))
          {
          _seriesCode = value;
          PropertyHasChanged("SeriesCode");
          }
      }
    }

    public string BaseModel
    {
      get
      {
        CanReadProperty("BaseModel", true);
        return _baseModel;
      }
      set
      {
        CanWriteProperty("BaseModel", true);
        if (value == null) value = string.Empty;
        if (!_baseModel.Equals(value))
          {
          _baseModel = value;
          PropertyHasChanged("BaseModel");
          }
      }
    }


    /// <summary>
    /// Read-only reference: callers change the collection's contents, not the collection itself,
    /// and those changes count toward this object's IsDirty and IsValid.
    /// </summary>
    public KubotaQuoteItems Items
    {
      get
      {
        CanReadProperty("Items", true);
        return _items;
      }
    }

    public KubotaQuoteIncentives Incentives
    {
      get
      {
        CanReadProperty("Incentives", true);
        return _incentives;
      }
    }

    /// <summary>
    /// True only when this object's own rules and both collections pass; for example a
    /// 300-character SerialNumber, or one invalid item, makes it false.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        return base.IsValid && _items.IsValid && _incentives.IsValid;
      }
    }

    /// <summary>
    /// base.IsDirty covers only this object's own fields; OR-ing in both collections lets Insert,
    /// Update and DeleteSelf notice edits made only to children.
    /// </summary>
    public override bool IsDirty
    {
      get
      {
        return base.IsDirty || _items.IsDirty || _incentives.IsDirty;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Supplies the identity value CSLA uses for this object; every unsaved object reports 0 until
    /// ExecuteInsert assigns the generated key.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }

    #region Validation Rules

    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Caps every string property at 255 characters; numeric and boolean properties get no rules.
    /// CSLA evaluates a rule when PropertyHasChanged names its property and when CheckRules runs.
    /// </summary>
    private void AddCommonRules()
    {
      // Property names are passed as strings and must match the names given to PropertyHasChanged
      // exactly, or the rule will not rerun when that property is edited.
      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("EquipmentType", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("KubotaFullModel", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemDescription", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("SelectedMarginGroup", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("FinanceProgramId", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ExtendedWarrantyId", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ExtendedWarrantyPriceCodeId", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("EquipmentId", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("ParentEquipmentId", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("StockNumber", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("SerialNumber", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("SapProductType", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("SeriesCode", 255));

      ValidationRules.AddRule(
          Csla.Validation.CommonRules.StringMaxLength,
        new Csla.Validation.CommonRules.MaxLengthRuleArgs("BaseModel", 255));
    }

    /// <summary>
    /// CSLA calls this to register the object's rules; the length rules are registered before any
    /// custom ones.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Internal factories plus private constructors mean only code in this assembly can create
    /// instances, and each instance is a child object.
    /// </summary>
    internal static KubotaQuoteEquipment NewKubotaQuoteEquipment()
    {
      return new KubotaQuoteEquipment();
    }

    /// <summary>
    /// Builds an object from the reader's current row; the reader must already be positioned on it
    /// and expose every column FetchObject reads.
    /// </summary>
    internal static KubotaQuoteEquipment GetKubotaQuoteEquipment(Csla.Data.SafeDataReader dr)
    {
      return new KubotaQuoteEquipment(dr);
    }

    /// <summary>
    /// Rules are checked first so broken-rule state is current from the start; with only length
    /// rules, an empty new object is valid.
    /// </summary>
    private KubotaQuoteEquipment()
    {
      // Prevent direct creation
      ValidationRules.CheckRules();
      // A child object is saved through its parent's calls to Insert, Update or DeleteSelf rather
      // than on its own.
      MarkAsChild();
    }

    /// <summary>
    /// Marked as a child before loading, so it is never treated as a root object during Fetch.
    /// </summary>
    private KubotaQuoteEquipment(Csla.Data.SafeDataReader dr)
    {
      // Prevent direct creation
      MarkAsChild();
      Fetch(dr);
    }

    /// <summary>
    /// Passes the reader's current row to Items.AddOnFetch; nothing here checks that the row
    /// belongs to this equipment, so the caller must pick the right rows.
    /// </summary>
    internal void LoadChildItem(Csla.Data.SafeDataReader dr)
    {
        _items.AddOnFetch(dr);
    }

    /// <summary>
    /// Same as LoadChildItem but for Incentives; the reader's current row must carry incentive
    /// columns.
    /// </summary>
    internal void LoadChildIncentive(Csla.Data.SafeDataReader dr)
    {
        _incentives.AddOnFetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Order matters: fields are loaded first, MarkOld clears the new and dirty flags so a freshly
    /// read object is not saved again, then CheckRules validates the loaded values.
    /// </summary>
    private void Fetch(Csla.Data.SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      MarkOld();
      // Because FetchObject bypasses the setters, this is the only rule check for fetched data;
      // for example, a 300-character StockNumber in the database leaves the object invalid right
      // after loading.
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

        /// <summary>
        /// Assigns fields directly, so no permission checks, PropertyHasChanged calls or dirty
        /// marking happen while loading. SafeDataReader returns an empty string, 0 or false for
        /// NULL columns, matching how the parameter builders write those values as NULL.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // Column names differ from field names in places, such as ID and MSRP; a missing or
            // renamed column makes the read throw.
            _id = dr.GetInt32("ID");
            _ikqQuoteID = dr.GetInt32("IkqQuoteID");
            _equipmentType = dr.GetString("EquipmentType");
            _kubotaFullModel = dr.GetString("KubotaFullModel");
            _isReferenceOnly = dr.GetBoolean("IsReferenceOnly");
            _itemDescription = dr.GetString("ItemDescription");
            _msrp = dr.GetDecimal("MSRP");
            _sellingPrice = dr.GetDecimal("SellingPrice");
            _dealerCost = dr.GetDecimal("DealerCost");
            _quantity = dr.GetInt32("Quantity");
            _discountAmount = dr.GetDecimal("DiscountAmount");
            _selectedMarginGroup = dr.GetString("SelectedMarginGroup");
            _marginPercentage = dr.GetDecimal("MarginPercentage");
            _overridePrice = dr.GetDecimal("OverridePrice");
            _overrideMargin = dr.GetDecimal("OverrideMargin");
            _marginFromOverridePrice = dr.GetDecimal("MarginFromOverridePrice");
            _financeProgramId = dr.GetString("FinanceProgramId");
            _rate = dr.GetDecimal("Rate");
            _isPromotionalRate = dr.GetBoolean("IsPromotionalRate");
            _hasExtendedWarranty = dr.GetBoolean("HasExtendedWarranty");
            _extendedWarrantyId = dr.GetString("ExtendedWarrantyId");
            _extendedWarrantyPriceCodeId = dr.GetString("ExtendedWarrantyPriceCodeId");
            _extendedWarrantyHours = dr.GetInt32("ExtendedWarrantyHours");
            _extendedWarrantyDuration = dr.GetInt32("ExtendedWarrantyDuration");
            _extendedWarrantyListPrice = dr.GetDecimal("ExtendedWarrantyListPrice");
            _extendedWarrantySalePrice = dr.GetDecimal("ExtendedWarrantySalePrice");
            _equipmentId = dr.GetString("EquipmentId");
            _parentEquipmentId = dr.GetString("ParentEquipmentId");
            _isSubventionFinancingEligible = dr.GetBoolean("IsSubventionFinancingEligible");
            _dbsItemId = dr.GetInt32("DbsItemId");
            _stockNumber = dr.GetString("StockNumber");
            _serialNumber = dr.GetString("SerialNumber");
            _sapProductType = dr.GetString("SapProductType");
            _seriesCode = dr.GetString("SeriesCode");
            _baseModel = dr.GetString("BaseModel");
        }

    private void FetchChildren(Csla.Data.SafeDataReader dr)
    {
    }

    /// <summary>
    /// Returns at once when neither this object nor its collections changed. Otherwise it inserts
    /// the row, marks the object as existing and clean, then saves the collections with the new Id
    /// already set.
    /// </summary>
    internal void Insert(SqlConnection cn, KubotaQuote parent)
    {
      if (!IsDirty)
        return;

      // Must come before UpdateChildren, because _id is filled from @NewID inside this call.
      ExecuteInsert(cn, parent);
      MarkOld();

      // update child objects
      UpdateChildren(cn);
    }

    /// <summary>
    /// Runs the AddKubotaQuoteEquipment stored procedure on the caller's open connection; the
    /// command is disposed when the using block ends.
    /// </summary>
    private void ExecuteInsert(SqlConnection cn, KubotaQuote parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddKubotaQuoteEquipment";
        AddInsertParameters(cm, parent);

        cm.ExecuteNonQuery();
        // The output parameter is only filled after ExecuteNonQuery returns; the procedure must
        // set @NewID to an integer for this cast to succeed.
        _id = (int)cm.Parameters["@NewID"].Value;
        
      }
    }

    /// <summary>
    /// Sends one parameter for each field except Id. Empty strings, zero numbers and false flags
    /// all become DBNull, so Quantity 0 with DiscountAmount 0 stores two NULLs while Quantity 2
    /// stores 2.
    /// </summary>
    private void AddInsertParameters(SqlCommand cm, KubotaQuote parent)
    {
      // The quote key is always taken from the parent at insert, replacing any earlier value; the
      // assignment bypasses the setter, so it does not mark the object dirty.
      _ikqQuoteID = parent.Id;
      cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);

      if (_equipmentType.Length > 0)
        cm.Parameters.AddWithValue("@EquipmentType", _equipmentType);
      else
        cm.Parameters.AddWithValue("@EquipmentType", DBNull.Value);

      if (_kubotaFullModel.Length > 0)
        cm.Parameters.AddWithValue("@KubotaFullModel", _kubotaFullModel);
      else
        cm.Parameters.AddWithValue("@KubotaFullModel", DBNull.Value);

      // Booleans are sent only when true; false is sent as NULL.
      if (_isReferenceOnly)
        cm.Parameters.AddWithValue("@IsReferenceOnly", _isReferenceOnly);
      else
        cm.Parameters.AddWithValue("@IsReferenceOnly", DBNull.Value);

      if (_itemDescription.Length > 0)
        cm.Parameters.AddWithValue("@ItemDescription", _itemDescription);
      else
        cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value);

      // Decimal zero check: 0.00m counts as zero and is sent as NULL.
      if (_msrp != 0)
        cm.Parameters.AddWithValue("@MSRP", _msrp);
      else
        cm.Parameters.AddWithValue("@MSRP", DBNull.Value);

      if (_sellingPrice != 0)
        cm.Parameters.AddWithValue("@SellingPrice", _sellingPrice);
      else
        cm.Parameters.AddWithValue("@SellingPrice", DBNull.Value);

      if (_dealerCost != 0)
        cm.Parameters.AddWithValue("@DealerCost", _dealerCost);
      else
        cm.Parameters.AddWithValue("@DealerCost", DBNull.Value);

      if (_quantity != 0)
        cm.Parameters.AddWithValue("@Quantity", _quantity);
      else
        cm.Parameters.AddWithValue("@Quantity", DBNull.Value);

      if (_discountAmount != 0)
        cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount);
      else
        cm.Parameters.AddWithValue("@DiscountAmount", DBNull.Value);

      if (_selectedMarginGroup.Length > 0)
        cm.Parameters.AddWithValue("@SelectedMarginGroup", _selectedMarginGroup);
      else
        cm.Parameters.AddWithValue("@SelectedMarginGroup", DBNull.Value);

      if (_marginPercentage != 0)
        cm.Parameters.AddWithValue("@MarginPercentage", _marginPercentage);
      else
        cm.Parameters.AddWithValue("@MarginPercentage", DBNull.Value);

      if (_overridePrice != 0)
        cm.Parameters.AddWithValue("@OverridePrice", _overridePrice);
      else
        cm.Parameters.AddWithValue("@OverridePrice", DBNull.Value);

      if (_overrideMargin != 0)
        cm.Parameters.AddWithValue("@OverrideMargin", _overrideMargin);
      else
        cm.Parameters.AddWithValue("@OverrideMargin", DBNull.Value);

      if (_marginFromOverridePrice != 0)
        cm.Parameters.AddWithValue("@MarginFromOverridePrice", _marginFromOverridePrice);
      else
        cm.Parameters.AddWithValue("@MarginFromOverridePrice", DBNull.Value);

      if (_financeProgramId.Length > 0)
        cm.Parameters.AddWithValue("@FinanceProgramId", _financeProgramId);
      else
        cm.Parameters.AddWithValue("@FinanceProgramId", DBNull.Value);

      if (_rate != 0)
        cm.Parameters.AddWithValue("@Rate", _rate);
      else
        cm.Parameters.AddWithValue("@Rate", DBNull.Value);

      if (_isPromotionalRate)
        cm.Parameters.AddWithValue("@IsPromotionalRate", _isPromotionalRate);
      else
        cm.Parameters.AddWithValue("@IsPromotionalRate", DBNull.Value);

      if (_hasExtendedWarranty)
        cm.Parameters.AddWithValue("@HasExtendedWarranty", _hasExtendedWarranty);
      else
        cm.Parameters.AddWithValue("@HasExtendedWarranty", DBNull.Value);

      if (_extendedWarrantyId.Length > 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyId", _extendedWarrantyId);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyId", DBNull.Value);

      if (_extendedWarrantyPriceCodeId.Length > 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyPriceCodeId", _extendedWarrantyPriceCodeId);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyPriceCodeId", DBNull.Value);

      // Integer warranty terms follow the same rule: 0 becomes NULL.
      if (_extendedWarrantyHours != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyHours", _extendedWarrantyHours);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyHours", DBNull.Value);

      if (_extendedWarrantyDuration != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyDuration", _extendedWarrantyDuration);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyDuration", DBNull.Value);

      if (_extendedWarrantyListPrice != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyListPrice", _extendedWarrantyListPrice);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyListPrice", DBNull.Value);

      if (_extendedWarrantySalePrice != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantySalePrice", _extendedWarrantySalePrice);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantySalePrice", DBNull.Value);

      if (_equipmentId.Length > 0)
        cm.Parameters.AddWithValue("@EquipmentId", _equipmentId);
      else
        cm.Parameters.AddWithValue("@EquipmentId", DBNull.Value);

      if (_parentEquipmentId.Length > 0)
        cm.Parameters.AddWithValue("@ParentEquipmentId", _parentEquipmentId);
      else
        cm.Parameters.AddWithValue("@ParentEquipmentId", DBNull.Value);

      if (_isSubventionFinancingEligible)
        cm.Parameters.AddWithValue("@IsSubventionFinancingEligible", _isSubventionFinancingEligible);
      else
        cm.Parameters.AddWithValue("@IsSubventionFinancingEligible", DBNull.Value);

      if (_dbsItemId != 0)
        cm.Parameters.AddWithValue("@DbsItemId", _dbsItemId);
      else
        cm.Parameters.AddWithValue("@DbsItemId", DBNull.Value);

      if (_stockNumber.Length > 0)
        cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
      else
        cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);

      if (_serialNumber.Length > 0)
        cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
      else
        cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);

      if (_sapProductType.Length > 0)
        cm.Parameters.AddWithValue("@SapProductType", _sapProductType);
      else
        cm.Parameters.AddWithValue("@SapProductType", DBNull.Value);

      if (_seriesCode.Length > 0)
        cm.Parameters.AddWithValue("@SeriesCode", _seriesCode);
      else
        cm.Parameters.AddWithValue("@SeriesCode", DBNull.Value);

      if (_baseModel.Length > 0)
        cm.Parameters.AddWithValue("@BaseModel", _baseModel);
      else
        cm.Parameters.AddWithValue("@BaseModel", DBNull.Value);

      // Declared as an output parameter; its input value is the current _id, which is 0 for an
      // object that has never been saved.
      cm.Parameters.AddWithValue("@NewID", _id);
      cm.Parameters["@NewID"].Direction = ParameterDirection.Output;

    }


    /// <summary>
    /// Two levels of dirty check: the first skips all work when nothing changed, and base.IsDirty
    /// limits the stored procedure call to changes in this object's own fields. For example,
    /// editing only an item sends no UpdateKubotaQuoteEquipment call, but the item is still saved.
    /// </summary>
    internal void Update(SqlConnection cn, KubotaQuote parent)
    {
      if (!IsDirty)
        return;

      if (base.IsDirty)
      {
        ExecuteUpdate(cn, parent);
        // MarkOld clears only this object's dirty flag; the collections clear their own state when
        // saved.
        MarkOld();
      }

      // update child objects
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn, KubotaQuote parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateKubotaQuoteEquipment";
        AddUpdateParameters(cm, parent);

        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, KubotaQuote parent)
    {
      // The key is sent as-is and never marked as output; updates do not change Id.
      cm.Parameters.AddWithValue("@ID", _id);
      cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);

      if (_equipmentType.Length > 0)
        cm.Parameters.AddWithValue("@EquipmentType", _equipmentType);
      else
        cm.Parameters.AddWithValue("@EquipmentType", DBNull.Value);

      if (_kubotaFullModel.Length > 0)
        cm.Parameters.AddWithValue("@KubotaFullModel", _kubotaFullModel);
      else
        cm.Parameters.AddWithValue("@KubotaFullModel", DBNull.Value);

      if (_isReferenceOnly)
        cm.Parameters.AddWithValue("@IsReferenceOnly", _isReferenceOnly);
      else
        cm.Parameters.AddWithValue("@IsReferenceOnly", DBNull.Value);

      if (_itemDescription.Length > 0)
        cm.Parameters.AddWithValue("@ItemDescription", _itemDescription);
      else
        cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value);

      if (_msrp != 0)
        cm.Parameters.AddWithValue("@MSRP", _msrp);
      else
        cm.Parameters.AddWithValue("@MSRP", DBNull.Value);

      if (_sellingPrice != 0)
        cm.Parameters.AddWithValue("@SellingPrice", _sellingPrice);
      else
        cm.Parameters.AddWithValue("@SellingPrice", DBNull.Value);

      if (_dealerCost != 0)
        cm.Parameters.AddWithValue("@DealerCost", _dealerCost);
      else
        cm.Parameters.AddWithValue("@DealerCost", DBNull.Value);

      if (_quantity != 0)
        cm.Parameters.AddWithValue("@Quantity", _quantity);
      else
        cm.Parameters.AddWithValue("@Quantity", DBNull.Value);

      if (_discountAmount != 0)
        cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount);
      else
        cm.Parameters.AddWithValue("@DiscountAmount", DBNull.Value);

      if (_selectedMarginGroup.Length > 0)
        cm.Parameters.AddWithValue("@SelectedMarginGroup", _selectedMarginGroup);
      else
        cm.Parameters.AddWithValue("@SelectedMarginGroup", DBNull.Value);

      if (_marginPercentage != 0)
        cm.Parameters.AddWithValue("@MarginPercentage", _marginPercentage);
      else
        cm.Parameters.AddWithValue("@MarginPercentage", DBNull.Value);

      if (_overridePrice != 0)
        cm.Parameters.AddWithValue("@OverridePrice", _overridePrice);
      else
        cm.Parameters.AddWithValue("@OverridePrice", DBNull.Value);

      if (_overrideMargin != 0)
        cm.Parameters.AddWithValue("@OverrideMargin", _overrideMargin);
      else
        cm.Parameters.AddWithValue("@OverrideMargin", DBNull.Value);

      if (_marginFromOverridePrice != 0)
        cm.Parameters.AddWithValue("@MarginFromOverridePrice", _marginFromOverridePrice);
      else
        cm.Parameters.AddWithValue("@MarginFromOverridePrice", DBNull.Value);

      if (_financeProgramId.Length > 0)
        cm.Parameters.AddWithValue("@FinanceProgramId", _financeProgramId);
      else
        cm.Parameters.AddWithValue("@FinanceProgramId", DBNull.Value);

      if (_rate != 0)
        cm.Parameters.AddWithValue("@Rate", _rate);
      else
        cm.Parameters.AddWithValue("@Rate", DBNull.Value);

      if (_isPromotionalRate)
        cm.Parameters.AddWithValue("@IsPromotionalRate", _isPromotionalRate);
      else
        cm.Parameters.AddWithValue("@IsPromotionalRate", DBNull.Value);

      if (_hasExtendedWarranty)
        cm.Parameters.AddWithValue("@HasExtendedWarranty", _hasExtendedWarranty);
      else
        cm.Parameters.AddWithValue("@HasExtendedWarranty", DBNull.Value);

      if (_extendedWarrantyId.Length > 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyId", _extendedWarrantyId);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyId", DBNull.Value);

      if (_extendedWarrantyPriceCodeId.Length > 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyPriceCodeId", _extendedWarrantyPriceCodeId);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyPriceCodeId", DBNull.Value);

      if (_extendedWarrantyHours != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyHours", _extendedWarrantyHours);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyHours", DBNull.Value);

      if (_extendedWarrantyDuration != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyDuration", _extendedWarrantyDuration);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyDuration", DBNull.Value);

      if (_extendedWarrantyListPrice != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantyListPrice", _extendedWarrantyListPrice);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantyListPrice", DBNull.Value);

      if (_extendedWarrantySalePrice != 0)
        cm.Parameters.AddWithValue("@ExtendedWarrantySalePrice", _extendedWarrantySalePrice);
      else
        cm.Parameters.AddWithValue("@ExtendedWarrantySalePrice", DBNull.Value);

      if (_equipmentId.Length > 0)
        cm.Parameters.AddWithValue("@EquipmentId", _equipmentId);
      else
        cm.Parameters.AddWithValue("@EquipmentId", DBNull.Value);

      if (_parentEquipmentId.Length > 0)
        cm.Parameters.AddWithValue("@ParentEquipmentId", _parentEquipmentId);
      else
        cm.Parameters.AddWithValue("@ParentEquipmentId", DBNull.Value);

      if (_isSubventionFinancingEligible)
        cm.Parameters.AddWithValue("@IsSubventionFinancingEligible", _isSubventionFinancingEligible);
      else
        cm.Parameters.AddWithValue("@IsSubventionFinancingEligible", DBNull.Value);

      if (_dbsItemId != 0)
        cm.Parameters.AddWithValue("@DbsItemId", _dbsItemId);
      else
        cm.Parameters.AddWithValue("@DbsItemId", DBNull.Value);

      if (_stockNumber.Length > 0)
        cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
      else
        cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);

      if (_serialNumber.Length > 0)
        cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
      else
        cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);

      if (_sapProductType.Length > 0)
        cm.Parameters.AddWithValue("@SapProductType", _sapProductType);
      else
        cm.Parameters.AddWithValue("@SapProductType", DBNull.Value);

      if (_seriesCode.Length > 0)
        cm.Parameters.AddWithValue("@SeriesCode", _seriesCode);
      else
        cm.Parameters.AddWithValue("@SeriesCode", DBNull.Value);

      if (_baseModel.Length > 0)
        cm.Parameters.AddWithValue("@BaseModel", _baseModel);
      else
        cm.Parameters.AddWithValue("@BaseModel", DBNull.Value);

    }

    /// <summary>
    /// Items are saved before Incentives; each collection gets the same connection and this object
    /// as its parent.
    /// </summary>
    private void UpdateChildren(SqlConnection cn)
    {
      _items.Update(cn, this);
      _incentives.Update(cn, this);
    }

    /// <summary>
    /// Makes no database call when the object is unchanged or has never been saved, since a new
    /// object has no row to delete. After the delete, MarkNew flags the object as new again because
    /// no row backs it any more.
    /// </summary>
    internal void DeleteSelf(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      if (IsNew)
        return;

      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteKubotaQuoteEquipment";
        cm.Parameters.AddWithValue("@ID", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
    #endregion

  }
}
