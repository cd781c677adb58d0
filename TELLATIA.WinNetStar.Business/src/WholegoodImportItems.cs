/*
 * Holds the list of wholegood import items and loads and saves it through the CSLA data portal.
 * GetWholegoodImportItems fetches through DataPortal_Fetch, which turns each row of the
 * GetWholegoodImports procedure into an item, while NewWholegoodImportItems gives an empty list.
 * DataPortal_Update first deletes removed items, then inserts or updates the remaining ones on one
 * shared connection, passing this list to each item.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WholegoodImportItems
    /// Business object for a list of WholegoodImportItem.
    /// </summary>
    [Serializable()]
    public class WholegoodImportItems : BusinessListBase<WholegoodImportItems, WholegoodImportItem>
    {
        #region Factory Methods

        /// <summary>
        /// Used when bound controls ask for a new row; the new item is added to the list and
        /// returned so the binding can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            WholegoodImportItem item =  WholegoodImportItem.NewWholegoodImportItem();
            Add(item);
            return item;
        }

        private WholegoodImportItems()
        { /*require user code to use factory methods */ }

        public static WholegoodImportItems NewWholegoodImportItems()
        {
            return new WholegoodImportItems();
        }

        public static WholegoodImportItems GetWholegoodImportItems()
        {
            return DataPortal.Fetch<WholegoodImportItems>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries no filter values; it only lets DataPortal.Fetch select the DataPortal_Fetch
        /// overload that takes this type, so a fetch loads every row the procedure returns.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are off while rows are added, so bound controls are not
            // refreshed once per row; they are turned back on after the connection closes.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetWholegoodImports";
                cmd.CommandTimeout = 0;
                // Each row is wrapped in SafeDataReader for GetWholegoodImportItem, and items are
                // added in the order the procedure returns them.
                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WholegoodImportItem.GetWholegoodImportItem(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Deletes run first, and DeletedList is cleared afterwards so those items are not
                // deleted again on a later save.
                foreach (WholegoodImportItem item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }

                DeletedList.Clear();

                foreach (WholegoodImportItem obj in this)
                {
                    // New items are inserted and all others are passed to Update, each getting the
                    // open connection and this list as parent.
                    if (obj.IsNew)
                    {
                        obj.Insert(cn, this);
                    }
                    else
                    {
                        obj.Update(cn, this);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
