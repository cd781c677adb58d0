/*
 * Loads all surcharge types into a bindable CSLA list through the data portal and saves the list's
 * changes back. GetCSPS_Config_SurchargeTypes runs DataPortal_Fetch, which reads each row of
 * GetCSPS_SurchargeTypes into an item built by
 * CSPS_Config_SurchargeType.GetCSPS_Config_SurchargeType. DataPortal_Update opens one connection,
 * handles the removed items, then inserts new items and updates the rest.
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
    public class CSPS_Config_SurchargeTypes : BusinessListBase<CSPS_Config_SurchargeTypes, CSPS_Config_SurchargeType>
    {
        #region add new core

        /// <summary>
        /// Data binding calls this when a row is added; the item joins the list unsaved.
        /// </summary>
        protected override object AddNewCore()
        {
            //create a new item and add it to the collection
            CSPS_Config_SurchargeType item = CSPS_Config_SurchargeType.NewCSPS_Config_SurchargeType();
            Add(item);
            return item;
        }

        #endregion

        #region factory methods

        private CSPS_Config_SurchargeTypes()
        {
            // Use factory methods and do not use direct creation.
        }

        public static CSPS_Config_SurchargeTypes NewCSPS_Config_SurchargeTypes()
        {
            return new CSPS_Config_SurchargeTypes();
        }

        public static CSPS_Config_SurchargeTypes GetCSPS_Config_SurchargeTypes()
        {
            // The data portal creates the list and passes this criteria to DataPortal_Fetch.
            return DataPortal.Fetch<CSPS_Config_SurchargeTypes>(new FilterCriteria());
        }

        #endregion

        #region DataAccess

        /// <summary>
        /// Has no fields; the type alone selects DataPortal_Fetch, and Serializable lets it cross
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
            // Turned off while loading so each added row does not raise its own list-changed
            // event, then turned back on at the end.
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
                // A timeout of zero lets the procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_SurchargeTypes";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CSPS_Config_SurchargeType.GetCSPS_Config_SurchargeType(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Removed items are deleted first, then new items are inserted and the others updated.
        /// Each item skips itself when unchanged. No transaction wraps the loops.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Removed items are handled first, so their rows are deleted before any new rows
                // are written.
                foreach (CSPS_Config_SurchargeType obj in DeletedList)
                {
                    obj.DeleteSelf(cn);
                }
                // Emptied so the next save does not repeat these deletes.
                DeletedList.Clear();
                foreach (CSPS_Config_SurchargeType item in this)
                {
                    // IsNew chooses between Insert and Update for each remaining item.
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
