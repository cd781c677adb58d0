/*
 * Keeps one party's collection notes as an editable list of CollectionNoteItem children.
 * GetCollectionNoteItems sends a FilterCriteria through the CSLA data portal to DataPortal_Fetch,
 * and ExecuteFetch turns each row of the GetCollectionNotesByPartyID stored procedure into a
 * child. Saving runs DataPortal_Update, which deletes removed children first and then inserts or
 * updates the rest over one shared connection inside a transaction scope. NewCollectionNoteItems
 * gives an empty list, and AddNewCore lets bound controls append fresh children.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CollectionNoteItems : BusinessListBase<CollectionNoteItems, CollectionNoteItem>
    {

        /// <summary>
        /// Marked serializable so it can be passed through the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int PartyID;

            public FilterCriteria(int partyID)
            {
                PartyID = partyID;
            }
        }

        #region Constructors

        private CollectionNoteItems() { }

        public static CollectionNoteItems NewCollectionNoteItems()
        {
            return new CollectionNoteItems();
        }


        public static CollectionNoteItems GetCollectionNoteItems(int partyID)
        {
            return DataPortal.Fetch<CollectionNoteItems>(new FilterCriteria(partyID));
        }

        #endregion

        #region DataPortal methods
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // ListChanged is switched off while rows are added, so bound controls are not
            // refreshed once per row; it is switched back on after the connection closes.
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetCollectionNotesByPartyID";
                // A CommandTimeout of 0 makes the command wait without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@PartyID", criteria.PartyID);

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // Each row becomes one child, so a party with no notes yields an empty list.
                    while (dr.Read())
                        Add(CollectionNoteItem.GetCollectionNoteItem(dr));
                }
            }

        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection())
            {
                cn.ConnectionString = Database.WinNetStarAppConnection;
                cn.Open();
                // Removed children are deleted before any insert or update runs, all on the same
                // open connection.
                foreach (CollectionNoteItem deleted in DeletedList)
                    deleted.DeleteSelf(cn);

                // Clearing the deleted list keeps a later save from deleting the same rows again.
                DeletedList.Clear();

                foreach (CollectionNoteItem item in this)
                {
                    // IsNew decides between insert and update, and the list itself is handed to
                    // each child as its parent.
                    if (item.IsNew)
                    {
                        item.Insert(cn, this);
                    }
                    else
                    {
                        item.Update(cn, this);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
        /// <summary>
        /// Called by data binding's AddNew, so the new child is already in the list when it is
        /// returned.
        /// </summary>
        protected override object AddNewCore()
        {
            CollectionNoteItem item = CollectionNoteItem.NewCollectionNoteItem();
            this.Add(item);
            return item;
        }
    }
}
