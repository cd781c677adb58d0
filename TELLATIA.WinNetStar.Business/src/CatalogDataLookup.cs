using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  ///  (CatalogLookup::CatalogDataLookup)
  /// </summary>
  [Serializable()]
  public class CatalogDataLookup : ReadOnlyListBase<CatalogDataLookup, CatalogDataItem>
  {

    #region Constructor

    /// <summary>
    /// Built only from a reader already positioned on the manufacturer data result set.
    /// </summary>
    private CatalogDataLookup(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access
    internal static CatalogDataLookup GetCatalogDataLookup(SafeDataReader dr)
    {
      return new CatalogDataLookup(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      IsReadOnly = false;
      while (dr.Read())
        Add(CatalogDataItem.GetCatalogDataItem(dr));
      IsReadOnly = true;
      RaiseListChangedEvents = true;
    }
    #endregion
  }
}
