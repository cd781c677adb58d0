/*
 * Child collection of PM associations owned by a Wholegood. It is either created empty or filled
 * row by row from a reader the parent has already opened. Later it is saved inside the parent's
 * SQL transaction: removed items are deleted first, then each remaining item is inserted or
 * updated.
 */
using System;
using System.Security.Principal;
using System.Web;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class WholegoodPMAssociations : BusinessListBase<WholegoodPMAssociations, WholegoodPMAssociation>
  {
    /// <summary>
    /// Creating a blank item through data binding builds a new association and adds it, so the next
    /// Update saves it as an insert.
    /// </summary>
    protected override object AddNewCore()
    {
      WholegoodPMAssociation item = WholegoodPMAssociation.NewWholegoodPMAssociation();
      Add(item);
      return item;
    }

    internal static WholegoodPMAssociations NewWholegoodPMAssociations()
    {
      return new WholegoodPMAssociations();
    }

    internal static WholegoodPMAssociations GetWholegoodPMAssociations(SafeDataReader dr)
    {
      return new WholegoodPMAssociations(dr);
    }

    private WholegoodPMAssociations()
    {
      MarkAsChild();
    }

    private WholegoodPMAssociations(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      
      // List-changed notifications are switched off while rows are added, so a bound view is not
      // refreshed once per row.
      this.RaiseListChangedEvents = false;     
      while (dr.Read())
      {
        this.Add(WholegoodPMAssociation.GetWholegoodPMAssociation(dr));
      }

      this.RaiseListChangedEvents = true;
    }

    internal void Update(SqlTransaction tr, Wholegood parent)
    {
      this.RaiseListChangedEvents = false;
      // Deletions run first and the deleted list is then cleared, so saving the list again does
      // not delete the same rows twice.
      foreach (WholegoodPMAssociation obj in DeletedList)
      {
        obj.DeleteSelf(tr);
      }      
      this.DeletedList.Clear();
      foreach (WholegoodPMAssociation item in this)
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
