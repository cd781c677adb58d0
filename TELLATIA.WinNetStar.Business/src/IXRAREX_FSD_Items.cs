/*
 * An editable list of IXRAREX_FSD_Item rows for one manufacturer and report date, loaded and saved
 * through the CSLA data portal. A fetch runs GetIXRAREX_FSDs and wraps each row, and new rows come
 * from AddNewCore. DataPortal_Update writes all changes over one connection in a fixed order:
 * deletions first, then inserts for new items and updates for existing ones.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class IXRAREX_FSD_Items : BusinessListBase<IXRAREX_FSD_Items, IXRAREX_FSD_Item>
    {
        /// <summary>
        /// Runs when a bound grid or an AddNew call asks for a row. The blank item is appended and
        /// then returned so the binding can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            IXRAREX_FSD_Item item = IXRAREX_FSD_Item.NewIXRAREX_FSD_Item();
            Add(item);
            return item;
        }

        #region Constructor/Factory Methods

        private IXRAREX_FSD_Items()
        { /* require use of factory methods */
            
         }

        /// <summary>
        /// Starts an empty list without touching the database.
        /// </summary>
        public static IXRAREX_FSD_Items NewIXRAREX_FSD_Items()
        {
            return new IXRAREX_FSD_Items();
        }

        public static IXRAREX_FSD_Items GetIXRAREX_FSD_Items(string mfg, DateTime reportdate)
        {
            return DataPortal.Fetch<IXRAREX_FSD_Items>(new FilterCriteria(mfg, reportdate));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Criteria for fetch
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public string Manufacturer;
            public DateTime ReportDate;

            public FilterCriteria(string mfg, DateTime reportdate)
            {
                Manufacturer = mfg;
                ReportDate = reportdate;
            }
        }
        /// <summary>
        /// Standard override for the fetch operation
        /// </summary>
        /// <param name="criteria"></param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Unlike the read-only lists, this one has no lock to lift; only change events are
            // paused while rows load.
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            RaiseListChangedEvents = true;
        }
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetIXRAREX_FSDs";
                cm.Parameters.AddWithValue("@Manufacturer", criteria.Manufacturer);
                cm.Parameters.AddWithValue("@ReportDate", criteria.ReportDate);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(IXRAREX_FSD_Item.GetIXRAREX_FSD_Item(dr));
                    }
                }
            }
        }
        protected override void DataPortal_Update()
        {
            // ' Instructs each child object to save/delete itself as needed, then takes care of 
            // ' deleting the "removed" child objects.

            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Removed items are deleted first. DeletedList is then emptied so the same items
                // are not deleted again on a later save.
                foreach (IXRAREX_FSD_Item i in DeletedList)
                {
                    i.DeleteSelf(cn);
                }
                DeletedList.Clear();
                
                foreach (IXRAREX_FSD_Item i in this)
                {
                    // IsNew sends an item to Insert and any other item to Update. Each of those
                    // calls skips items that are not dirty.
                    if (i.IsNew)
                    {
                        i.Insert(cn, this);
                    }
                    else
                    {
                        i.Update(cn, this);
                    }
                }
            }

            RaiseListChangedEvents = true;
        }
    #endregion

    }
}
