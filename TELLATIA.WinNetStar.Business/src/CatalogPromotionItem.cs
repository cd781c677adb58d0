/*
 * Read-only promotion tier, filled from the current reader row by the internal factory. It holds a
 * code, description, quantity range, cost, effective and expiration dates and order type.
 * CatalogPromotionLookup creates one per row while it reads the promotion result set.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  ///  (CatalogLookup::CatalogPromotionItem)
  /// </summary>
  [Serializable()]
  public class CatalogPromotionItem : ReadOnlyBase<CatalogPromotionItem>
  {
    #region Business Methods
    private string _code = string.Empty;
    public string Code
    {
      get { return _code; }
    }

    private string _description = string.Empty;
    public string Description
    {
      get { return _description; }
    }

    private decimal _fromQuantity;
    public decimal FromQuantity
    {
      get { return _fromQuantity; }
    }

    private decimal _toQuantity;
    public decimal ToQuantity
    {
      get { return _toQuantity; }
    }

    private decimal _cost;
    public decimal Cost
    {
      get { return _cost; }
    }

    /// <summary>
    /// SmartDate(false) treats an empty date as the maximum. The getter therefore returns
    /// DateTime.MaxValue for a missing effective date rather than DateTime.MinValue, and the same
    /// applies to the expiration date below.
    /// </summary>
    private SmartDate _effectiveDate = new SmartDate(false);
    public DateTime EffectiveDate
    {
      get { return _effectiveDate.Date; }
    }

    private SmartDate _expirationDate = new SmartDate(false);
    public DateTime ExpirationDate
    {
      get { return _expirationDate.Date; }
    }

    private string _orderType = string.Empty;
    public string OrderType
    {
      get { return _orderType; }
    }

    protected override object GetIdValue()
    {
      // The identity joins code, order type and starting quantity with colons, so tiers of one
      // code and order type are told apart by FromQuantity. For example, code "P1", order type "S"
      // and 10 give "P1:S:10". Decimal ToString keeps the scale and uses the current culture, so
      // 10 and 10.00 give different ids.
      return _code + ":" + _orderType + ":" + _fromQuantity.ToString();
    }
    #endregion

    #region Constructor
    private CatalogPromotionItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access
    internal static CatalogPromotionItem GetCatalogPromotionItem(SafeDataReader dr)
    {
      return new CatalogPromotionItem(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      _code = dr.GetString("Code");
      _description = dr.GetString("Description");
      _fromQuantity = dr.GetDecimal("FromQuantity");
      _toQuantity = dr.GetDecimal("ToQuantity");
      _cost = dr.GetDecimal("Cost");
      // Passing the field's own EmptyIsMin keeps the empty-is-max setting, so a NULL column
      // becomes an empty date that reads back as DateTime.MaxValue.
      _effectiveDate = dr.GetSmartDate("EffectiveDate", _effectiveDate.EmptyIsMin);
      _expirationDate = dr.GetSmartDate("ExpirationDate", _expirationDate.EmptyIsMin);
      _orderType = dr.GetString("OrderType");
    }
    #endregion
  }
}
