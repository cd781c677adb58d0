/*
 * Keeps the RentalDocumentDetailUsage children of one RentalDocumentDetail as a CSLA child list
 * and saves them inside the parent's transaction. The list is filled from a SafeDataReader, either
 * with all remaining rows at once or one row at a time through AddOnFetch, and list-changed events
 * are turned off during the bulk load. Update first deletes the removed items, then inserts new
 * ones and updates the rest. A RentalMaster delegate can be hooked to its ListChanged event.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// 
  /// </summary>
  [Serializable()]
  public class RentalDocumentDetailUsages : BusinessListBase<RentalDocumentDetailUsages, RentalDocumentDetailUsage>
  {
    #region Reference to RentalMaster

    /// <summary>
    /// 
    /// </summary>
    private RentalMaster.Del _listChanged;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="listchanged"></param>
    public void HookupList(RentalMaster.Del listchanged)
    {
      // The delegate is kept in a field and subscribed; each call adds another subscription, so
      // hooking twice invokes it twice per change.
      _listChanged = listchanged;
      ListChanged += new System.ComponentModel.ListChangedEventHandler(_listChanged.Invoke);
    }

    #endregion

    #region Computed Properties

    private RentalDocumentDetail _detailParent;

    /// <summary>
    /// 
    /// </summary>
    public RentalDocumentDetail DetailParent
    {
      get { return _detailParent; }
      set { _detailParent = value; }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="usagetype"></param>
    /// <returns></returns>
    public RentalDocumentDetailUsage GetByType(RentalDocumentDetailUsage.eUsageType usagetype)
    {
      foreach (RentalDocumentDetailUsage rdiu in this)
      {
        // Returns the first item of the given type, or null when none matches.
        if (rdiu.UsageType == usagetype) return rdiu;
      }
      return null;
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="RentalDocumentDetailUsages"/> collection.
    /// </summary>
    /// <returns></returns>
    internal static RentalDocumentDetailUsages NewRentalDocumentDetailUsages()
    {
      return new RentalDocumentDetailUsages();
    }

    internal static RentalDocumentDetailUsages GetRentalDocumentDetailUsages(SafeDataReader dr)
    {
      return new RentalDocumentDetailUsages(dr);
    }

    #endregion

    #region Override Methods

    /// <summary>
    /// override AddNewCore to add a new item
    /// </summary>
    /// <returns></returns>
    protected override object AddNewCore()
    {
      RentalDocumentDetailUsage item = RentalDocumentDetailUsage.NewRentalDocumentDetailUsage();
      Add(item);
      return item;
    }

    #endregion

    #region Constructor

    private RentalDocumentDetailUsages()
    {
      /* require use of factory methods */
      MarkAsChild();
    }

    private RentalDocumentDetailUsages(Csla.Data.SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    internal void AddOnFetch(SafeDataReader dr)
    {
      // Adds a child for the reader's current row without calling Read; the caller advances the
      // reader, and ListChanged still fires for the added item.
      Add(RentalDocumentDetailUsage.GetRentalDocumentDetailUsage(dr));
    }

    private void Fetch(SafeDataReader dr)
    {
      // Events are off while loading, so adding each row raises no ListChanged.
      RaiseListChangedEvents = false;
      while (dr.Read())
      {
        Add(RentalDocumentDetailUsage.GetRentalDocumentDetailUsage(dr));
      }
      RaiseListChangedEvents = true;
    }

    internal void Update(SqlTransaction tr, RentalDocumentDetail parent)
    {
      // Deleted items are processed first, and DeletedList is then cleared so a second Update does
      // not delete them again; the remaining items are inserted or updated according to IsNew.
      RaiseListChangedEvents = false;
      // update (thus deleting) any deleted child objects
      foreach (RentalDocumentDetailUsage rrdiu in DeletedList)
        rrdiu.DeleteSelf(tr);

      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach (RentalDocumentDetailUsage rdiu in this)
      {
        if (rdiu.IsNew)
        {
          rdiu.Insert(tr, parent);
        }
        else
        {
          rdiu.Update(tr, parent);
        }
      }
      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
