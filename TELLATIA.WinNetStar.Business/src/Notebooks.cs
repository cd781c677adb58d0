/*
 * Holds the notes of one party as a root list that fetches and saves itself through the data
 * portal. Fetch opens one connection, runs the notes procedure for a party id and wraps each
 * returned row in a child note. Save uses one connection for all children, deleting removed notes
 * before inserting new ones and updating changed ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;



namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class Notebooks : BusinessListBase<Notebooks, Notebook>
    {
        #region factory methods

        /// <summary>
        /// Returns true as soon as one note has AutoDisplay set, and false for an empty list.
        /// </summary>
        public bool ContainsAutoDisplayNotes()
        {
            foreach (var existingNote in this)
            {
                if (existingNote.AutoDisplay)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first note with the given id, or null; a new unsaved note is found by its
        /// negative temporary id, which changes once it is saved.
        /// </summary>
        public Notebook Find(int notebookid)
        {
            foreach (var existingNote in this)
            {
                if (existingNote.Id == notebookid)
                {
                    return existingNote;
                }
            }
            return null;
        }

        protected override object AddNewCore()
        {
            var notebook = Notebook.NewNotebook();
            Add(notebook);
            return notebook;
        }

        private Notebooks()
        {
            // Prevent direct creation
        }

        /// <summary>
        /// The list is not marked as a child, so it is saved on its own through the data portal.
        /// </summary>
        public static Notebooks NewNotebooks()
        {
            return new Notebooks();
        }

        public static Notebooks GetNotebooks(int partyId)
        {
            // The data portal runs the private DataPortal_Fetch with this criteria.
            return DataPortal.Fetch<Notebooks>(new FilterCriteria(partyId));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off while rows are added, so no change event fires per row.
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetNotebooks";

                cm.Parameters.AddWithValue("@Party_ID", criteria.PartyId);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(Notebook.GetNotebook(dr));
                    }
                }
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Deletes run and the deleted list is cleared before inserts and updates; each note's own
        /// methods skip notes that are not dirty.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Loop through each deleted child object and call its Update() method
                foreach (Notebook note in DeletedList)
                {
                    note.DeleteSelf(cn);
                }

                // Then clear the list of deleted objects because they are truely gone now.
                DeletedList.Clear();

                // Loop through each non-deleted child object and call its Update() method
                foreach (Notebook note in this)
                {
                    if (note.IsNew)
                    {
                        note.Insert(cn);
                    }
                    else
                    {
                        note.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Criteria

        /// <summary>
        /// Serializable because the criteria is passed through the data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int PartyId;

            public FilterCriteria(int partyId)
            {
                PartyId = partyId;
            }
        }
        #endregion

    }
}
