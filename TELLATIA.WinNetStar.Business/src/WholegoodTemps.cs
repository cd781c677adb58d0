/*
 * Loads a document's traded-in units from a data reader and saves them when the document is saved,
 * on the caller's transaction. Removed items are deleted first; then each remaining item is
 * inserted if new and updated otherwise.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// The units traded in on a wholegood sales document, kept as a child collection and saved
  /// only through the document, within its transaction.
  /// </summary>
  [Serializable()]
  public class WholegoodTemps : BusinessListBase<WholegoodTemps, WholegoodTemp>
  {
    internal static WholegoodTemps NewWholegoodTemps()
    {
      return new WholegoodTemps();
    }

    internal static WholegoodTemps GetWholegoodTemps(SafeDataReader dr)
    {
      return new WholegoodTemps(dr);
    }

    private WholegoodTemps()
    {
      MarkAsChild();
    }

    private WholegoodTemps(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // List change events stay off while rows are added, so bound controls are not notified once
      // per row.
      this.RaiseListChangedEvents = false;
      while (dr.Read())
      {
        this.Add(WholegoodTemp.GetWholegoodTemp(dr));
      }
      this.RaiseListChangedEvents = true;
    }

    internal void Update(SqlTransaction tr, IMasterDocument parent)
    {
      this.RaiseListChangedEvents = false;
      foreach (WholegoodTemp obj in DeletedList)
      {
        obj.DeleteSelf(tr);
      }
      // Emptied after the deletes, so the next save does not send them again.
      this.DeletedList.Clear();
      foreach (WholegoodTemp item in this)
      {
        if (item.IsNew)
        {
          item.Insert(tr, parent);
        }
        else
        {
          item.Update(tr, parent);
        }
      }
      this.RaiseListChangedEvents = true;
    }
  }
}
