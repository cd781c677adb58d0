/*
 * Holds the rate items of a rental document line as a child list, filled row by row during the
 * parent's fetch or from a whole reader, and saved in one pass inside the parent's transaction.
 * HookupList lets a RentalMaster delegate hear every change to the list through ListChanged.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{

  [Serializable()]
  public class RentalDocumentDetailRates : BusinessListBase<RentalDocumentDetailRates, RentalDocumentDetailRate>
  {

    /// <summary>
    /// Keeps the delegate with the list; the handler subscribed to ListChanged wraps this
    /// delegate's Invoke.
    /// </summary>
    private RentalMaster.Del _listChanged;

    /// <summary>
    /// The delegate must take a sender and ListChangedEventArgs; each call adds another
    /// subscription, so calling it twice makes the delegate run twice for each change.
    /// </summary>
    public void HookupList(RentalMaster.Del listchanged)
    {
      _listChanged = listchanged;
      this.ListChanged += new System.ComponentModel.ListChangedEventHandler(_listChanged.Invoke);
    }

    #region Business Methods
    protected override object AddNewCore()
    {
      var item = RentalDocumentDetailRate.NewRentalDocumentDetailRate();
      Add(item);
      return item;
    }
    #endregion

    #region Data Access — Create

    internal static RentalDocumentDetailRates NewRentalDocumentDetailRates()
    {
      return new RentalDocumentDetailRates();
    }
    #endregion

    #region Data Access — Retrieve

    internal static RentalDocumentDetailRates GetRentalDocumentDetailRates(SafeDataReader dr)
    {
      return new RentalDocumentDetailRates(dr);
    }
    #endregion

    #region Constructor

    private RentalDocumentDetailRates()
    {
      MarkAsChild();
    }

    private RentalDocumentDetailRates(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Add RentalDocumentDetailRate on Fetch
    //This is done when fetching the parent, to avoid fetching the list twice
    internal void AddOnFetch(SafeDataReader dr)
    {
      // Reads only the current row and leaves moving the reader to the caller; because events are
      // on, a hooked-up delegate fires once for each row added.
      Add(RentalDocumentDetailRate.GetRentalDocumentDetailRate(dr));
    }
    #endregion

    #region Fetch
    //Only left for compatibility, do not call directly

      private void Fetch(SafeDataReader dr)
    {
      // Turns off ListChanged, including any delegate from HookupList, while all remaining rows
      // are loaded.
      RaiseListChangedEvents = false;
      while (dr.Read())
      {
        Add(RentalDocumentDetailRate.GetRentalDocumentDetailRate(dr));
      }
      RaiseListChangedEvents = true;
    }
    #endregion

    #region Update
    // Inserts, updates, or deletes child RentalDocumentDetailRates in one operation.

      internal void Update(SqlTransaction tr, RentalDocumentDetail parent)
      {
      RaiseListChangedEvents = false;
      // Deletes come first and the deleted list is emptied afterwards; the remaining rates are
      // then inserted or updated, according to their IsNew flag, under the given line.
      foreach (RentalDocumentDetailRate item in DeletedList) {
        item.DeleteSelf(tr);
      }
      DeletedList.Clear();
      foreach (RentalDocumentDetailRate item in this) {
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
