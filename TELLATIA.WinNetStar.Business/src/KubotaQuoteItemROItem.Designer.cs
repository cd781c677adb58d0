using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteItemROItem : ReadOnlyBase<KubotaQuoteItemROItem>
  {
    #region Fields

    private int _id;
    private int _ikqQuoteEquipmentID;
    private string _itemType = string.Empty;
    private string _kubotaFullModel = string.Empty;
    private string _dealerOptionCategory = string.Empty;
    private string _dealerOptionAutoIncludeIndicator = string.Empty;
    private bool _isTaxableItem;
    private string _itemDescription = string.Empty;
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
    private int _dbsItemId;
    private string _sapProductType = string.Empty;
    private string _seriesCode = string.Empty;
    private string _baseModel = string.Empty;

    #endregion

    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { CanReadProperty("Id", true); return this._id; }
    }

    public int IkqQuoteEquipmentID
    {
      get { CanReadProperty("IkqQuoteEquipmentID", true); return this._ikqQuoteEquipmentID; }
    }

    public string ItemType
    {
      get { CanReadProperty("ItemType", true); return this._itemType; }
    }

    public string KubotaFullModel
    {
      get { CanReadProperty("KubotaFullModel", true); return this._kubotaFullModel; }
    }

    public string DealerOptionCategory
    {
      get { CanReadProperty("DealerOptionCategory", true); return this._dealerOptionCategory; }
    }

    public string DealerOptionAutoIncludeIndicator
    {
      get { CanReadProperty("DealerOptionAutoIncludeIndicator", true); return this._dealerOptionAutoIncludeIndicator; }
    }

    public bool IsTaxableItem
    {
      get { CanReadProperty("IsTaxableItem", true); return this._isTaxableItem; }
    }

    public string ItemDescription
    {
      get { CanReadProperty("ItemDescription", true); return this._itemDescription; }
    }

    public decimal Msrp
    {
      get { CanReadProperty("Msrp", true); return this._msrp; }
    }

    public decimal SellingPrice
    {
      get { CanReadProperty("SellingPrice", true); return this._sellingPrice; }
    }

    public decimal DealerCost
    {
      get { CanReadProperty("DealerCost", true); return this._dealerCost; }
    }

    public int Quantity
    {
      get { CanReadProperty("Quantity", true); return this._quantity; }
    }

    public decimal DiscountAmount
    {
      get { CanReadProperty("DiscountAmount", true); return this._discountAmount; }
    }

    public string SelectedMarginGroup
    {
      get { CanReadProperty("SelectedMarginGroup", true); return this._selectedMarginGroup; }
    }

    public decimal MarginPercentage
    {
      get { CanReadProperty("MarginPercentage", true); return this._marginPercentage; }
    }

    public decimal OverridePrice
    {
      get { CanReadProperty("OverridePrice", true); return this._overridePrice; }
    }

    public decimal OverrideMargin
    {
      get { CanReadProperty("OverrideMargin", true); return this._overrideMargin; }
    }

    public decimal MarginFromOverridePrice
    {
      get { CanReadProperty("MarginFromOverridePrice", true); return this._marginFromOverridePrice; }
    }

    public int DbsItemId
    {
      get { CanReadProperty("DbsItemId", true); return this._dbsItemId; }
    }

    public string SapProductType
    {
      get { CanReadProperty("SapProductType", true); return this._sapProductType; }
    }

    public string SeriesCode
    {
      get { CanReadProperty("SeriesCode", true); return this._seriesCode; }
    }

    public string BaseModel
    {
      get { CanReadProperty("BaseModel", true); return this._baseModel; }
    }

    protected override object GetIdValue()
    {
      return this._id;
    }

    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    internal static KubotaQuoteItemROItem GetKubotaQuoteItemROItem(SafeDataReader dr)
    {
      return new KubotaQuoteItemROItem(dr);
    }

    #endregion

    #region Constructor

    private KubotaQuoteItemROItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      this.FetchObject(dr); // only fetching single object, no children
    }

    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _ikqQuoteEquipmentID = dr.GetInt32("IkqQuoteEquipmentID");
      _itemType = dr.GetString("ItemType");
      _kubotaFullModel = dr.GetString("KubotaFullModel");
      _dealerOptionCategory = dr.GetString("DealerOptionCategory");
      _dealerOptionAutoIncludeIndicator = dr.GetString("DealerOptionAutoIncludeIndicator");
      _isTaxableItem = dr.GetBoolean("IsTaxableItem");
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
      _dbsItemId = dr.GetInt32("DbsItemId");
      _sapProductType = dr.GetString("SapProductType");
      _seriesCode = dr.GetString("SeriesCode");
      _baseModel = dr.GetString("BaseModel");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }
}
