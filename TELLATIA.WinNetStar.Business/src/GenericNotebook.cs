/*
 * Keeps the notes of one parent in a child list that is filled from a reader the parent has
 * already positioned, and saved inside the parent's transaction. Update writes removed notes
 * first, then inserts new notes and updates the rest, passing the parent to each note. List change
 * events stay off during both loading and saving.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The notes of one parent (editable child list); the parent loads it from its own result set
    /// and saves it in its own transaction.
    /// </summary>
    [Serializable()]
    public class GenericNotebook : BusinessListBase<GenericNotebook, GenericNote>
    {
        /// <summary>
        /// Runs when a bound grid or list asks for a new row; the new note is added to the list
        /// before it is returned for editing.
        /// </summary>
        protected override object AddNewCore()
        {
            GenericNote item = GenericNote.NewGenericNote();
            this.Add(item);
            return item;
        }

        #region Factory Methods

        internal static GenericNotebook NewGenericNotebook()
        {
            return new GenericNotebook();
        }

        internal static GenericNotebook GetGenericNotebook(SafeDataReader dr)
        {
            return new GenericNotebook(dr);
        }

        private GenericNotebook()
        {
            MarkAsChild();
        }

        private GenericNotebook(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(GenericNote.GetGenericNote(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, INotebookContainer parent)
        {
            this.RaiseListChangedEvents = false;
            foreach (GenericNote item in DeletedList)
            {
                item.DeleteSelf(tr);
            }
            // Cleared after the deletes so a later save does not delete the same notes again.
            DeletedList.Clear();

            foreach (GenericNote item in this)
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

        #endregion
    }
}
