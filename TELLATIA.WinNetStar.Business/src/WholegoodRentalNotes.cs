/*
 * Holds a wholegood's rental notes as a CSLA child list, loaded one note per reader row and saved
 * inside the parent's transaction. On save it deletes removed notes before inserting new ones and
 * updating the rest.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodRentalNotes : BusinessListBase<WholegoodRentalNotes, WholegoodRentalNote>
    {
        /// <summary>
        /// Resets every note still in the list to new with zero ids, so the following Update
        /// inserts them all under the parent passed to it.
        /// </summary>
        public void MakeNew()
        {
            foreach (WholegoodRentalNote w in this)
                w.MakeNew();
        }
        /// <summary>
        /// Creates a note for data binding's add-new and puts it in the list before returning it.
        /// </summary>
        protected override object AddNewCore()
        {
            WholegoodRentalNote wholegoodRentalNote = WholegoodRentalNote.NewWholegoodRentalNote();
            this.Add(wholegoodRentalNote);
            return wholegoodRentalNote;
        }

        #region Factory Methods

        internal static WholegoodRentalNotes NewWholegoodRentalNotes()
        {
            return new WholegoodRentalNotes();
        }

        internal static WholegoodRentalNotes GetWholegoodRentalNotes(SafeDataReader dr)
        {
            return new WholegoodRentalNotes(dr);
        }

        private WholegoodRentalNotes()
        {
            MarkAsChild();
        }

        private WholegoodRentalNotes(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            // Each pass builds one note from the current row, and the loop ends when the reader
            // has no more rows.
            while (dr.Read())
                this.Add(WholegoodRentalNote.GetWholegoodRentalNote(dr));
            this.RaiseListChangedEvents = true;
        }
        #endregion // Factory Methods
        #region Data Access

        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            this.RaiseListChangedEvents = false;

            foreach (WholegoodRentalNote obj in this.DeletedList)
                obj.DeleteSelf(tr);

            // Cleared after the deletes so those notes are not sent to the database again on the
            // next save.
            this.DeletedList.Clear();

            foreach (WholegoodRentalNote obj in this)
            {
                // New notes go to Insert; the others go to Update, which skips them unless they
                // are dirty.
                if (obj.IsNew)
                    obj.Insert(tr, parent);
                else
                    obj.Update(tr, parent);
            }

            this.RaiseListChangedEvents = true;
        }

        #endregion // Data Access
    }
}
