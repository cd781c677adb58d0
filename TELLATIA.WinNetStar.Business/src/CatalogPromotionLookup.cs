/*
 * Read-only list of CatalogPromotionItem, filled with one item per row remaining in the reader's
 * current result set. An empty result set gives an empty list.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  ///  (CatalogLookup::CatalogPromotionLookup)
  /// </summary>
  [Serializable()]
  public class CatalogPromotionLookup : ReadOnlyListBase<CatalogPromotionLookup, CatalogPromotionItem>
  {

    #region Constructor

    /// <summary>
    /// Built only from a reader already positioned on the promotion result set.
    /// </summary>
    private CatalogPromotionLookup(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access
    internal static CatalogPromotionLookup GetCatalogPromotionLookup(SafeDataReader dr)
    {
      return new CatalogPromotionLookup(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // List-changed events stay off while filling, so bound controls get no event for each Add.
      RaiseListChangedEvents = false;
      // The list is read-only to callers, so it is opened only for the loop and locked again
      // afterwards.
      IsReadOnly = false;
      while (dr.Read())
        Add(CatalogPromotionItem.GetCatalogPromotionItem(dr));
      IsReadOnly = true;
      RaiseListChangedEvents = true;
    }
    #endregion
  }
}
