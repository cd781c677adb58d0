using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child list of quote events. It is loaded from and saved through the parent quote's connection.
  /// </summary>
  [Serializable()]
  public class KubotaQuoteEvents : BusinessListBase<KubotaQuoteEvents, KubotaQuoteEvent>
  {
    /// <summary>
    /// Creates an event for data-grid "add new row" so the row enters the list already initialized
    /// as a new child.
    /// </summary>
    protected override object AddNewCore()
    {
      KubotaQuoteEvent item = KubotaQuoteEvent.NewKubotaQuoteEvent();
      this.Add(item);
      return item;
    }

    #region Factory Methods

    internal static KubotaQuoteEvents NewKubotaQuoteEvents()
    {
      return new KubotaQuoteEvents();
    }

    internal static KubotaQuoteEvents GetKubotaQuoteEvents(SafeDataReader dr)
    {
      return new KubotaQuoteEvents(dr);
    }

    private KubotaQuoteEvents()
    {
      // Use factory methods and do not use direct creation.
      MarkAsChild();
    }

    private KubotaQuoteEvents(SafeDataReader dr)
    {
      // Use factory methods and do not use direct creation.
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // List change events are paused during the bulk load so that bound controls refresh only
      // once.
      RaiseListChangedEvents = false;
      while (dr.Read())
        this.Add(KubotaQuoteEvent.GetKubotaQuoteEvent(dr));
      RaiseListChangedEvents = true;
    }

    internal void Update(SqlConnection cn, KubotaQuote parent)
    {
      // Deleted items are processed first, then the current items are inserted or updated.
      RaiseListChangedEvents = false;
      // update (thus deleting) any deleted child objects
      foreach (KubotaQuoteEvent obj in DeletedList)
        obj.DeleteSelf(cn);
      // clear the list of deleted objects because they are truly gone now
      DeletedList.Clear();
      // add/update any current child objects
      foreach (KubotaQuoteEvent item in this)
      {
        // New events are inserted and existing ones are updated. Each item decides for itself
        // whether it is dirty enough to save.
        if (item.IsNew)
          item.Insert(cn, parent);
        else
          item.Update(cn, parent);
      }
      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
