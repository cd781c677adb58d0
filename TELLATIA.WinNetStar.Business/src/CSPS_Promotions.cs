/*
 * Keeps a bindable list of CSPS_Promotion children that is loaded and saved through the CSLA data
 * portal. GetCSPS_Promotions passes an empty FilterCriteria to DataPortal.Fetch, which runs
 * DataPortal_Fetch. That method opens a connection, and ExecuteFetch adds one child for each row
 * the stored procedure returns. DataPortal_Update deletes removed items first, then inserts new
 * items and updates the rest, all on one connection.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Promotions : BusinessListBase<CSPS_Promotions, CSPS_Promotion>
    {
        /// <summary>
        /// Called when a bound control adds a row; the new child comes from its factory and is
        /// added to the list before it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_Promotion item = CSPS_Promotion.NewCSPS_Promotion();
            Add(item);
            return item;
        }

        #region Factory Methods

        private CSPS_Promotions()
        { /* require use of factory methods */ }

        public static CSPS_Promotions NewCSPS_Promotions()
        {
            return new CSPS_Promotions();
        }

        public static CSPS_Promotions GetCSPS_Promotions()
        {
            return DataPortal.Fetch<CSPS_Promotions>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries no values. Its type routes DataPortal.Fetch to the DataPortal_Fetch overload
        /// below, and it is serializable so it can travel to a remote data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { 
            
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events stay off while rows are added, so bound controls are not
            // notified once per row.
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
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_Promotions";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CSPS_Promotion.GetCSPS_Promotion(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (CSPS_Promotion obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Removed items are deleted first, and clearing the deleted list stops a later
                // save from deleting them again.
                DeletedList.Clear();
                foreach (CSPS_Promotion obj in this)
                {
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        } 
        #endregion
    }
}
