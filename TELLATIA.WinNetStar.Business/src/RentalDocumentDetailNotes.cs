/*
 * Holds the notes of a notebook container as a child list, filled either row by row through
 * AddOnFetch while the parent reads, or from a whole reader. Update saves the list in one pass
 * inside the parent's transaction: pending deletes first, then inserts and updates, with each note
 * taking the container's id and type when it is inserted.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{

  [Serializable()]
  public class RentalDocumentDetailNotes : BusinessListBase<RentalDocumentDetailNotes, RentalDocumentDetailNote>
  {

    #region Business Methods
    /// <summary>
    /// Used by data binding's AddNew; the new note starts with id 0 and the current user and time.
    /// </summary>
    protected override object AddNewCore()
    {
      var item = RentalDocumentDetailNote.NewRentalDocumentDetailNote();
      Add(item);
      return item;
    }
    #endregion

    #region Data Access — Create

    internal static RentalDocumentDetailNotes NewRentalDocumentDetailNotes()
    {
      return new RentalDocumentDetailNotes();
    }
    #endregion

    #region Data Access — Retrieve

    internal static RentalDocumentDetailNotes GetRentalDocumentDetailNotes(SafeDataReader dr)
    {
      return new RentalDocumentDetailNotes(dr);
    }
    #endregion

    #region Constructor

    private RentalDocumentDetailNotes()
    {
      MarkAsChild();
    }

    private RentalDocumentDetailNotes(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Add RentalDocumentDetailNote on Fetch
    //This is done when fetching the parent, to avoid fetching the list twice
    internal void AddOnFetch(SafeDataReader dr)
    {
      // Reads only the current row and leaves advancing the reader to the caller; list-change
      // events stay on here, so bound views see each note as it is added.
      Add(RentalDocumentDetailNote.GetRentalDocumentDetailNote(dr));
    }
    #endregion

    #region Fetch
    //Only left for compatibility, do not call directly

      private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      // Reads to the end of the reader with events off, so bound views are not refreshed once per
      // row.
      while (dr.Read())
      {
        Add(RentalDocumentDetailNote.GetRentalDocumentDetailNote(dr));
      }
      RaiseListChangedEvents = true;
    }
    #endregion

    #region Update
    // Inserts, updates, or deletes child RentalDocumentDetailNotes in one operation.

      internal void Update(SqlTransaction tr, IRentalNotebookContainer parent)
      {
      RaiseListChangedEvents = false;
      // DeletedList is cleared after the deletes so a later save doesn't delete the same notes
      // again; the container is passed to inserts and updates alike.
      foreach (RentalDocumentDetailNote item in DeletedList) {
        item.DeleteSelf(tr);
      }
      DeletedList.Clear();
      foreach (RentalDocumentDetailNote item in this) {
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
