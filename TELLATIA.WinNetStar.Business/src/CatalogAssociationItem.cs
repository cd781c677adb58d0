/*
 * Read-only CSLA child that keeps one row's Database_ID, read from the row a SafeDataReader
 * currently stands on. That id is its whole state and also its identity.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  ///  (CatalogLookup::CatalogAssociationItem)
  /// </summary>
  [Serializable()]
  public class CatalogAssociationItem : ReadOnlyBase<CatalogAssociationItem>
  {
    #region Business Methods
    private int _databaseId;

    protected override object GetIdValue()
    {
      return _databaseId;
    }
    #endregion

    #region Constructor
    private CatalogAssociationItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access
    internal static CatalogAssociationItem GetCatalogAssociationItem(SafeDataReader dr)
    {
      return new CatalogAssociationItem(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // SafeDataReader returns 0 rather than throwing when Database_ID is NULL.
      _databaseId = dr.GetInt32("Database_ID");
    }
    #endregion
  }
}
