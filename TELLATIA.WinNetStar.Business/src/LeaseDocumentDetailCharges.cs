/*
 * Keeps the charge rows of one lease document detail line as a child list. It fills itself from a
 * data reader, either all rows at once in Fetch or one row at a time through AddOnFetch. On save
 * it first deletes removed charges, then inserts new ones and updates existing ones, all inside
 * the caller's transaction.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class LeaseDocumentDetailCharges : BusinessListBase<LeaseDocumentDetailCharges, LeaseDocumentDetailCharge>
  {
    #region Ojbect Factory Factory Methods/Constructors/Data Access
    protected override object AddNewCore()
    {
      var item = LeaseDocumentDetailCharge.NewLeaseDocumentDetailCharge();
      Add(item);
      return item;
    }
    internal static LeaseDocumentDetailCharges NewLeaseDocumentDetailCharges()
    {
      return new LeaseDocumentDetailCharges();
    }
    internal static LeaseDocumentDetailCharges GetLeaseDocumentDetailCharges(SafeDataReader dr)
    {
      return new LeaseDocumentDetailCharges(dr);
    }
    private LeaseDocumentDetailCharges()
    { MarkAsChild(); }
    private LeaseDocumentDetailCharges(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    /// <summary>
    /// Adds a charge from the reader's current row without calling Read, so the caller keeps
    /// control of the reader loop.
    /// </summary>
    internal void AddOnFetch(SafeDataReader dr)
    {
      Add(LeaseDocumentDetailCharge.GetLeaseDocumentDetailCharge(dr));
    }
    private void Fetch(SafeDataReader dr)
    {
      // List-changed events are off while loading so bound controls are not told about each row;
      // they are turned back on once the reader has no more rows.
      RaiseListChangedEvents = false;
      while (dr.Read())
      {
        Add(LeaseDocumentDetailCharge.GetLeaseDocumentDetailCharge(dr));
      }
      RaiseListChangedEvents = true;
    }
    internal void Update(SqlTransaction tr, LeaseDocumentDetail parent)
    {
      RaiseListChangedEvents = false;
      // update any deletions
      foreach (LeaseDocumentDetailCharge LeaseDocumentDetailCharge in DeletedList)
      {
        LeaseDocumentDetailCharge.DeleteSelf(tr);
      }
      // Deleted charges leave the tracking list once their deletes have run, so a later save does
      // not delete them again.
      DeletedList.Clear();
      // add/update any current child objects
      foreach (var LeaseDocumentDetailCharge in this)
      {
        if (LeaseDocumentDetailCharge.IsNew)
        {
          LeaseDocumentDetailCharge.Insert(tr, parent);
        }
        else
        {
          LeaseDocumentDetailCharge.Update(tr, parent);
        }
      }
      RaiseListChangedEvents = true;
    }
    #endregion
  }
}
