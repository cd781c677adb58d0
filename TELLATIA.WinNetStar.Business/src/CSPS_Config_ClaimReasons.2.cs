/*
 * Loads all claim reasons into a bindable CSLA list through the data portal and writes the list's
 * changes back. GetCSPS_Config_ClaimReasons runs DataPortal_Fetch, which turns each row of
 * GetCSPS_ClaimReasons into a child item; DataPortal_Update deletes removed items, then inserts or
 * updates the rest on one connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Windows.Forms;



namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_ClaimReasons : BusinessListBase<CSPS_Config_ClaimReasons, CSPS_Config_ClaimReason>
    {
        #region add new core

        /// <summary>
        /// Data binding calls this to add a row; the new item is unsaved and already lists its
        /// empty Description as a broken rule.
        /// </summary>
        protected override object AddNewCore()
        {
            //create a new item and add it to the collection
            CSPS_Config_ClaimReason item = CSPS_Config_ClaimReason.NewCSPS_Config_ClaimReason();
            Add(item);
            return item;
        }

        #endregion

        #region factory methods

        private CSPS_Config_ClaimReasons()
        {
            // Use factory methods and do not use direct creation.
        }

        public static CSPS_Config_ClaimReasons NewCSPS_Config_ClaimReasons()
        {
            return new CSPS_Config_ClaimReasons();
        }

        public static CSPS_Config_ClaimReasons GetCSPS_Config_ClaimReasons()
        {
            // The data portal builds the list and calls DataPortal_Fetch with this criteria.
            return DataPortal.Fetch<CSPS_Config_ClaimReasons>(new FilterCriteria());
        }

        #endregion

        #region DataAccess

        /// <summary>
        /// Carries no filter; its type alone picks DataPortal_Fetch, and Serializable lets it cross
        /// the data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off while rows load, so bound controls are not refreshed once per row.
            RaiseListChangedEvents = false;

            using (SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                ExecuteFetch(connection, criteria);
            }

            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_ClaimReasons";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each reader row becomes a clean child item.
                        Add(CSPS_Config_ClaimReason.GetCSPS_Config_ClaimReason(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Removed items are deleted first. Then every item is visited, and each one skips itself
        /// unless dirty.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before the writes, so a Code freed by a removed item is gone before
                // a new item with that Code is saved.
                foreach (CSPS_Config_ClaimReason item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Emptied so the same rows are not deleted again on the next save.
                DeletedList.Clear();
                foreach (CSPS_Config_ClaimReason item in this)
                {
                    // New items go to Insert and loaded ones to Update.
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
