using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// PricebookLocationItems (editable root list).<br/>
    /// This is a generated base class of <see cref="PricebookLocationItems"/> collection.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="PricebookLocationItem"/> objects.
    /// </remarks>
    [Serializable()]
    public class PricebookLocationItems : BusinessListBase<PricebookLocationItems, PricebookLocationItem>
    {
        #region Factory Methods

        /// <summary>
        /// Called by data binding, for example when a grid adds a row. The new child is added here,
        /// so the caller gets an item that is already in the list.
        /// </summary>
        protected override object AddNewCore()
        {
            PricebookLocationItem res = PricebookLocationItem.NewPricebookLocationItem();
            this.Add(res);
            return res;
        }

        private PricebookLocationItems()
        { /* require use of factory methods */ }

        public static PricebookLocationItems NewPricebookLocationItems()
        {
            return new PricebookLocationItems();
        }

        public static PricebookLocationItems GetPricebookLocationItems(int pricebookid)
        {
            // DataPortal routes this to DataPortal_Fetch by matching the criteria type, so
            // FilterCriteria must stay serializable and its type unique within this class.
            return DataPortal.Fetch<PricebookLocationItems>(new FilterCriteria(pricebookid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable because the criteria may cross the data portal boundary.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int PriceBookID;

            public FilterCriteria(int pricebookid)
            {
                PriceBookID = pricebookid;
            }
        }

        /// <summary>
        /// Loads a <see cref="PricebookLocationItems"/> collection from the database.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppresses a ListChanged event for every row while loading. Events come back on only
            // after the connection is closed.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Execute the fetch operation.
        /// </summary>
        /// <param name="cn">Connection.</param>
        /// <param name="criteria">Critera.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetPricebookLocationItems";
                // Zero means no command timeout, so a slow procedure blocks the caller until it
                // finishes.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Pricebook_ID", criteria.PriceBookID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(PricebookLocationItem.GetPricebookLocationItem(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="PricebookLocationItems"/> collection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before inserts and updates on the same connection. A row removed and
                // then re-added with the same keys is therefore gone before the new one is
                // inserted.
                foreach (PricebookLocationItem item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // now that they are deleted, remove them from memory too
                DeletedList.Clear();

                // add/update any current child objects
                foreach (PricebookLocationItem item in this)
                {
                    // IsNew picks insert or update. Fetched items are marked old when loaded, so
                    // only items created through AddNewCore or the factory reach Insert.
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
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
