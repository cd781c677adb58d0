/*
 * Holds the allocation accounts of one cost accounting code as a child list, fills it from a
 * reader and saves every change in one pass inside the parent's transaction. Items removed from
 * the list wait in DeletedList until Update deletes them, before the remaining items are inserted
 * or updated.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{

  [Serializable()]
  public class RentalCostAccountingAccounts : BusinessListBase<RentalCostAccountingAccounts, RentalCostAccountingAccount>
  {

    #region Business Methods
    /// <summary>
    /// Called by data binding's AddNew; the item is already in the list when it is returned,
    /// carrying its temporary negative id.
    /// </summary>
    protected override object AddNewCore()
    {
      var item = RentalCostAccountingAccount.NewRentalCostAccountingAccount();
      Add(item);
      return item;
    }
    #endregion

    #region Data Access — Create

    internal static RentalCostAccountingAccounts NewRentalCostAccountingAccounts()
    {
      return new RentalCostAccountingAccounts();
    }
    #endregion

    #region Data Access — Retrieve

    internal static RentalCostAccountingAccounts GetRentalCostAccountingAccounts(SafeDataReader dr)
    {
      return new RentalCostAccountingAccounts(dr);
    }
    #endregion

    #region Constructor

    private RentalCostAccountingAccounts()
    {
      MarkAsChild();
    }

    private RentalCostAccountingAccounts(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Fetch

    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      // Consumes every remaining row of the reader; list-change events are off so bound views
      // don't refresh once per row.
      while (dr.Read())
      {
        Add(RentalCostAccountingAccount.GetRentalCostAccountingAccount(dr));
      }
      RaiseListChangedEvents = true;
    }
    #endregion

    #region Update
    // Inserts, updates, or deletes child RentalCostAccountingAccounts in one operation.

      internal void Update(SqlTransaction tr, RentalCostAccountingCode parent)
      {
      RaiseListChangedEvents = false;
      // Deletes run first and DeletedList is then cleared, so a later save doesn't send the same
      // deletes again.
      foreach (RentalCostAccountingAccount item in DeletedList) {
        item.DeleteSelf(tr);
      }
      DeletedList.Clear();
      foreach (RentalCostAccountingAccount item in this) {
        // IsNew chooses the procedure: new items are inserted and the rest updated, and each one
        // skips itself when it is unchanged.
        if (item.IsNew) {
          item.Insert(tr, parent);
        }else{
          item.Update(tr, parent);
        }
      }
      RaiseListChangedEvents = true;
    }
    #endregion
  }
}
