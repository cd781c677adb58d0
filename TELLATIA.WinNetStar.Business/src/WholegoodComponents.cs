using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// The components (attachments and other serialized parts) of a machine, kept as a child
  /// collection, so it is saved only through its parent Wholegood within that parent's transaction.
  /// </summary>
  [Serializable()]
  public class WholegoodComponents : BusinessListBase<WholegoodComponents, WholegoodComponent>
  {
    internal static WholegoodComponents NewWholegoodComponents()
    {
      return new WholegoodComponents();
    }

    internal static WholegoodComponents GetWholegoodComponents(SafeDataReader dr)
    {
      return new WholegoodComponents(dr);
    }

    private WholegoodComponents()
    {
      MarkAsChild();
    }

    private WholegoodComponents(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // Events are turned off during the bulk load so that list-bound controls are not refreshed
      // once per row.
      this.RaiseListChangedEvents = false;
      while (dr.Read())
      {
        this.Add(WholegoodComponent.GetWholegoodComponent(dr));
      }

      this.RaiseListChangedEvents = true;
    }

    internal void Update(SqlTransaction tr, Wholegood parent)
    {
      this.RaiseListChangedEvents = false;
      // Deletions run before inserts and updates, so a removed row is gone before a replacement
      // row is added. The deleted list is cleared only after every delete succeeds.
      foreach (WholegoodComponent obj in DeletedList)
      {
        obj.DeleteSelf(tr);
      }
      this.DeletedList.Clear();
      foreach (WholegoodComponent item in this)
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
