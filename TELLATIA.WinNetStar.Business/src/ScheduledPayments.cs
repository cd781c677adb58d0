/*
 * Editable child list of ScheduledPayment objects owned by an IRBill. It loads one payment per
 * reader row and saves its members inside the parent's transaction, removing deleted payments
 * first and then inserting new ones or updating existing ones.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class ScheduledPayments : BusinessListBase<ScheduledPayments, ScheduledPayment>
  {
    #region Factory Methods
    /// <summary>
    /// Called by data binding's AddNew. The added payment is already marked as a child and has had
    /// its rules checked.
    /// </summary>
    protected override object AddNewCore()
    {
      ScheduledPayment item = ScheduledPayment.NewScheduledPayment();
      this.Add(item);
      return item;
    }

    internal static ScheduledPayments NewScheduledPayments()
    {
      return new ScheduledPayments();
    }

    internal static ScheduledPayments GetScheduledPayments(SafeDataReader dr)
    {
      return new ScheduledPayments(dr);
    }
    #endregion

    #region Constructor

    private ScheduledPayments()
    {
      MarkAsChild();
    }

    private ScheduledPayments(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Data Access
    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      // Change events are off during loading, so many rows do not raise one notification per added
      // item.
      while (dr.Read())
        Add(ScheduledPayment.GetScheduledPayment(dr));
      RaiseListChangedEvents = true;
    }
    #endregion

    #region Update

    internal void Update(SqlTransaction tr, IRBill parent)
    {
      // Deletes run before inserts and updates within the same transaction. DeletedList is cleared
      // afterwards so those rows are not deleted a second time.
      RaiseListChangedEvents = false;
      // update (thus deleting) any deleted child objects
      foreach (ScheduledPayment item in DeletedList)
        item.DeleteSelf(tr);
      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach (ScheduledPayment item in this)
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
      RaiseListChangedEvents = true;
    }
    #endregion
  }
}
