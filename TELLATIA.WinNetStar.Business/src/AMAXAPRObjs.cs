/*
 * Holds the editable child rows for one product, loads them from a reader and saves them inside
 * the parent's transaction. Fetch adds one object per reader row. Update first deletes the removed
 * items, then inserts new items and updates the rest, passing the same transaction and product to
 * each.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Security;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class AMAXAPRObjs : BusinessListBase<AMAXAPRObjs, AMAXAPRObj>
  {
    /// <summary>
    /// Creates an empty child for a new-row request, appends it to the list and returns it.
    /// </summary>
    protected override object AddNewCore()
    {
      AMAXAPRObj _amaxaprobj;
      _amaxaprobj = AMAXAPRObj.NewAMAXAPRObj();
      this.Add(_amaxaprobj);
      return _amaxaprobj;
    }
    #region Factory Methods
    internal static AMAXAPRObjs NewAMAXAPRObjs()
    { return new AMAXAPRObjs(); }
    internal static AMAXAPRObjs GetAMAXAPRObjs(SafeDataReader dr)
    { return new AMAXAPRObjs(dr); }
    private AMAXAPRObjs() { MarkAsChild(); }
    private AMAXAPRObjs(SafeDataReader dr) { MarkAsChild(); Fetch(dr); }
    #endregion
    #region Fetching
    private void Fetch(SafeDataReader dr)
    {
      // List change events are off while loading, so the Add for each row does not notify
      // listeners; they are turned back on once the reader is exhausted.
      this.RaiseListChangedEvents = false;
      while (dr.Read())
      {
        this.Add(AMAXAPRObj.GetAMAXAPRObj(dr));
      }
      this.RaiseListChangedEvents = true;
    }
    #endregion
    #region Saving
    internal void Update(SqlTransaction tr, Product parent)
    {
      this.RaiseListChangedEvents = false;
      //// update (thus deleting) all deleted Product item
      foreach (AMAXAPRObj item in DeletedList)
      { item.DeleteSelf(tr); }
      // Clearing the list after the deletes stops the same rows from being deleted again on the
      // next save.
      DeletedList.Clear();
      //// now loop through all the new/dirty Product items and let them save themselves
      foreach (AMAXAPRObj item in this)
      {
        // IsNew decides the path: rows that were never inserted go to Insert, and fetched or
        // already saved rows go to Update.
        if (item.IsNew)
        { item.Insert(tr, parent);  }
        else { item.Update(tr, parent); }
      }

      this.RaiseListChangedEvents = true;
    }
    #endregion
  }

}
