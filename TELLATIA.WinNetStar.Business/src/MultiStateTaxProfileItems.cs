/*
 * Editable list of multi-state tax profile items for a location, loaded and saved through the CSLA
 * data portal. GetMultiStateTaxProfileItems fetches the list for a location ID by calling
 * GetMultiStateTaxProfilesByLocationID and builds one child item per returned row.
 * NewMultiStateTaxProfileItems returns an empty list. On save, DataPortal_Update first deletes the
 * removed items, then inserts new items and updates the rest, all over one shared connection.
 */
using Csla;
using System;
using System.Data.SqlClient;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class MultiStateTaxProfileItems : BusinessListBase<MultiStateTaxProfileItems, MultiStateTaxProfileItem>
    {
        #region " Collection Business Methods "
        /// <summary>
        /// Creates a child through its own factory, adds it to this list and returns it to whatever
        /// requested a new row.
        /// </summary>
        protected override object AddNewCore()
        {
            MultiStateTaxProfileItem item = MultiStateTaxProfileItem.NewMultiStateTaxProfileItem();
            this.Add(item);
            return item;
        }
        #endregion

        #region " Factory Methods "


        private MultiStateTaxProfileItems() { }// require use of factory methods


        public static MultiStateTaxProfileItems NewMultiStateTaxProfileItems()
        {
            return new MultiStateTaxProfileItems();
        }


        public static MultiStateTaxProfileItems GetMultiStateTaxProfileItems(int locationID)
        {
            return DataPortal.Fetch<MultiStateTaxProfileItems>(new FilterCriteria(locationID));
        }


        #endregion

        #region " Data Access "

        private void DataPortal_Fetch(FilterCriteria criteria)
        {

            // List-change notifications stay off while rows are added, so listeners are not told
            // once per row. They are switched back on after the connection closes.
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
            using (var cm = cn.CreateCommand())
            {

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                cm.CommandText = "GetMultiStateTaxProfilesByLocationID";

                // Parameters
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);

                using (var safe = new SafeDataReader(cm.ExecuteReader()))
                    while (safe.Read())
                        this.Add(MultiStateTaxProfileItem.GetMultiStateTaxProfileItem(safe));
            }
        }


        /// <summary>
        /// Deletions run before inserts and updates. DeletedList is then cleared so the same rows
        /// are not deleted again on a later save. Each item receives the open connection and this
        /// list.
        /// </summary>
        protected override void DataPortal_Update()
        {

            this.RaiseListChangedEvents = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (MultiStateTaxProfileItem obj in this.DeletedList)
                    obj.DeleteSelf(cn);

                this.DeletedList.Clear();
                foreach (MultiStateTaxProfileItem obj in this)
                {
                    // IsNew decides whether each remaining item is inserted or updated.
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }

            this.RaiseListChangedEvents = true;
        }



        #endregion

        #region " Nested Classes "

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;


            public FilterCriteria(int locationID)
            {
                LocationID = locationID;
            }

        }
        #endregion
    }

}
