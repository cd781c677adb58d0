/*
 * Holds the child list of lease document detail objects, filled row by row from a data reader and
 * saved inside a transaction the caller supplies. A parent creates it through the internal
 * factories, may attach a change callback with HookupList, and later calls Update. Update deletes
 * removed items first, then inserts new items and updates existing ones.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class LeaseDocumentDetails : BusinessListBase<LeaseDocumentDetails, LeaseDocumentDetail>
  {
    #region Business Methods

    LeaseMaster.Del _listChanged;

    /// <summary>
    /// The callback is kept in _listChanged and subscribed to ListChanged, so it runs for each add,
    /// remove or item change the list reports.
    /// </summary>
    public void HookupList(LeaseMaster.Del listchanged)
    {
        _listChanged = listchanged;
        this.ListChanged += new System.ComponentModel.ListChangedEventHandler(_listChanged);
    }

    /// <summary>
    /// Data binding calls this for a new row; the item comes from the child's own factory and is
    /// added before being returned for editing.
    /// </summary>
    protected override object AddNewCore()
    {
      LeaseDocumentDetail item = LeaseDocumentDetail.NewLeaseDocumentDetail();
      Add(item);
      return item;
    }

    #endregion

    #region Factory Methods

    internal static LeaseDocumentDetails NewLeaseDocumentDetails()
    {
      return new LeaseDocumentDetails();
    }

    internal static LeaseDocumentDetails GetLeaseDocumentDetails(SafeDataReader dr)
    {
      return new LeaseDocumentDetails(dr);
    }

    private LeaseDocumentDetails()
    {
      // Prevent direct creation
      MarkAsChild();
    }

    private LeaseDocumentDetails(SafeDataReader dr)
    {
      // Prevent direct creation
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region utility methods
    /// <summary>
    /// Linear scan that returns the first item with a matching id, or null when none matches.
    /// </summary>
    public LeaseDocumentDetail FindById(int id)
    {
        foreach(LeaseDocumentDetail l in this)
        {
            if (l.LeasedocumentdetailId == id)
            {
                return l;
            }

        }
        return null;
    }

    #endregion

    #region Data Access

    private void LoadChildren(SafeDataReader dr)
    {

    }
    private void Fetch(SafeDataReader dr)
    {
      // Events are off during loading so bound controls and the hooked callback are not notified
      // once per row.
      RaiseListChangedEvents = false;

      while (dr.Read())
        Add(LeaseDocumentDetail.GetLeaseDocumentDetail(dr));

      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Deleted items are removed first, and DeletedList is cleared so they are not deleted again on
    /// a later save; each remaining item then inserts or updates according to IsNew.
    /// </summary>
    internal void Update(SqlTransaction tr, LeaseDocument parent)
    {
      RaiseListChangedEvents = false;

      // update (thus deleting) any deleted child objects
      foreach (LeaseDocumentDetail obj in DeletedList)
        obj.DeleteSelf(tr);

      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach (LeaseDocumentDetail obj in this)
      {
        if (obj.IsNew)
          obj.Insert(tr, parent);
        else
          obj.Update(tr, parent);
      }

      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
