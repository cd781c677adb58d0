/*
 * Builds a read-only list of CatalogAssociationItem entries from whatever result set the reader is
 * on, reading rows until that set is exhausted. The list is unlocked only while it is being filled
 * and is locked again afterwards.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  ///  (CatalogLookup::CatalogAssociationLookup)
  /// </summary>
  [Serializable()]
  public class CatalogAssociationLookup : ReadOnlyListBase<CatalogAssociationLookup, CatalogAssociationItem>
  {

    #region Constructor

    private CatalogAssociationLookup(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access
    internal static CatalogAssociationLookup GetCatalogAssociationLookup(SafeDataReader dr)
    {
      return new CatalogAssociationLookup(dr);
    }

    /// <summary>
    /// The caller must already have moved the reader to the association result set;
    /// CatalogItem.FetchChildren does this with NextResult. A set with no rows gives an empty list.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      IsReadOnly = false;
      while (dr.Read())
        Add(CatalogAssociationItem.GetCatalogAssociationItem(dr));
      IsReadOnly = true;
      RaiseListChangedEvents = true;
    }
    #endregion
  }
}
