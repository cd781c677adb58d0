/*
 * Editable list of all warehouse rows. GetCSPS_Config_Warehouses goes through the CSLA data portal
 * to DataPortal_Fetch, which opens a connection and has ExecuteFetch turn each row from
 * GetCSPS_Warehouses into a child. DataPortal_Update saves removed, new and changed children on
 * one connection.
 */
using System;
using System.Data.SqlTypes;
using Csla;
using Csla.Validation;
using Csla.Data;
using Csla.Core;
using Csla.DataPortalClient;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_Warehouses : BusinessListBase<CSPS_Config_Warehouses, CSPS_Config_Warehouse>
    {
        #region Factory Methods

        /// <summary>
        /// CSLA calls this when AddNew is used, for example by a bound grid. The row is added
        /// before it is returned, so it is part of the list when the caller gets it.
        /// </summary>
        override protected object AddNewCore()
        {
            CSPS_Config_Warehouse item = CSPS_Config_Warehouse.NewCSPS_Config_Warehouse();
            Add(item);
            return item;
        }

        private CSPS_Config_Warehouses() { /* require use of factory methods */ }

        public static CSPS_Config_Warehouses NewCSPS_Config_Warehouses()
        { return new CSPS_Config_Warehouses(); }

        /// <summary>
        /// The criteria holds no filter, so every warehouse row is loaded.
        /// </summary>
        public static CSPS_Config_Warehouses GetCSPS_Config_Warehouses()
        { return DataPortal.Fetch<CSPS_Config_Warehouses>(new FilterCriteria()); }

        #endregion

        #region Data Access

        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { }
        }

        #endregion

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events stay off while rows are added, so bindings are refreshed once
            // rather than once per row.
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
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of 0 lets the command run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_Warehouses";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CSPS_Config_Warehouse.GetCSPS_Config_Warehouse(dr));
                    }
                }
            }
        }

        /// <summary>
        /// All rows share one open connection but no transaction, so a failure midway leaves
        /// earlier rows saved. Removed rows are deleted first.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (CSPS_Config_Warehouse obj in DeletedList)
                    obj.DeleteSelf(cn);
                // The list is cleared after every delete has run, so the same rows are not deleted
                // again on the next save.
                DeletedList.Clear();
                foreach (CSPS_Config_Warehouse item in this)
                {
                    // IsNew decides the path: new rows go to Insert and the others to Update, and
                    // each call skips the row when it is not dirty.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
