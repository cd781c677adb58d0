/*
 * Editable list of carrier configuration rows. GetCSPS_Config_Carriers goes through the CSLA data
 * portal to DataPortal_Fetch, which opens a connection and has ExecuteFetch run GetCSPS_Carriers
 * and turn each reader row into a child item. Saving goes through DataPortal_Update, which passes
 * the same open connection to each child's DeleteSelf, Insert or Update. List change events are
 * switched off while either path adds or saves items.
 */
using System;
using System.Data.SqlTypes;
using Csla;
using Csla.Validation;
using Csla.Data;
using Csla.DataPortalClient;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_Carriers : BusinessListBase<CSPS_Config_Carriers, CSPS_Config_Carrier>
    {
        #region Factory Methods

        /// <summary>
        /// CSLA calls this when AddNew is used, for example by a bound grid. The row is added
        /// before it is returned, so it is already part of the list when the caller gets it.
        /// </summary>
        override protected object AddNewCore()
        {
            CSPS_Config_Carrier item = CSPS_Config_Carrier.NewCSPS_Config_Carrier();
            Add(item);
            return item;
        }

        private CSPS_Config_Carriers() { /* require use of factory methods */ }

        public static CSPS_Config_Carriers NewCSPS_Config_Carriers()
        { return new CSPS_Config_Carriers(); }

        /// <summary>
        /// The criteria carries no filter, so every row the procedure returns is loaded.
        /// </summary>
        public static CSPS_Config_Carriers GetCSPS_Config_Carriers()
        { return DataPortal.Fetch<CSPS_Config_Carriers>(new FilterCriteria()); }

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
            // Events stay off while rows are added, so bound controls are refreshed once rather
            // than once per row.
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
                // A timeout of 0 lets the command wait with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_Carriers";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CSPS_Config_Carrier.GetCSPS_Config_Carrier(dr));
                    }
                }
            }
        }

        /// <summary>
        /// One connection, no transaction: rows saved before a failure stay saved. Removed rows are
        /// deleted first, then new rows are inserted and changed rows updated.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (CSPS_Config_Carrier item in DeletedList)
                    item.DeleteSelf(cn);
                // The list is cleared only after each removed row's delete has run, so those rows
                // are not deleted again on a later save.
                DeletedList.Clear();
                foreach (CSPS_Config_Carrier item in this)
                {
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
