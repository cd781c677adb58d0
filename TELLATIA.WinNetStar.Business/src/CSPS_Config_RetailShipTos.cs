/*
 * Loads the retail ship-to rows for one customer code through GetCSPS_RetailShipTos into a CSLA
 * editable list of CSPS_Config_RetailShipTo children. The list can find an item by retail code and
 * writes all pending changes back in one pass. GetCSPS_Config_RetailShipTos goes through the data
 * portal to DataPortal_Fetch, carrying the customer code in FilterCriteria. Saving reaches
 * DataPortal_Update, which opens one connection and passes it to each child's DeleteSelf, Insert
 * or Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_RetailShipTos : BusinessListBase<CSPS_Config_RetailShipTos, CSPS_Config_RetailShipTo>
    {

        /// <summary>
        /// Walks the list in order and returns the first item whose Code equals retailCode, or null
        /// if no item matches, so with duplicate codes the earlier item wins.
        /// </summary>
        public CSPS_Config_RetailShipTo FindByRetailCode(int retailCode)
        {
            foreach (CSPS_Config_RetailShipTo item in this)
            {
                if (item.Code == retailCode)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs when a bound control adds a row: the child comes from its own factory and is
        /// appended before being returned.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_Config_RetailShipTo item = CSPS_Config_RetailShipTo.NewCSPS_Config_RetailShipTo();
            Add(item);
            return item;
        }

        #region " Factory Methods "

        private CSPS_Config_RetailShipTos()
        { /* require use of factory methods */ }

        public static CSPS_Config_RetailShipTos NewCSPS_Config_RetailShipTos()
        {
            return new CSPS_Config_RetailShipTos();
        }

        /// <summary>
        /// The customer code travels inside the criteria object, so the fetch on the data portal
        /// side gets it without any other shared state.
        /// </summary>
        public static CSPS_Config_RetailShipTos GetCSPS_Config_RetailShipTos(string customerCode)
        {
            return DataPortal.Fetch<CSPS_Config_RetailShipTos>(new FilterCriteria(customerCode));
        }
        #endregion

        #region " Data Access "

        [Serializable()]
        private class FilterCriteria
        {
            public String CustomerCode;
            public FilterCriteria(String customercode)
            {
                CustomerCode = customercode;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off while rows are added, so bound controls are not notified per row, and
            // they are switched back on after the connection closes.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_RetailShipTos";
                // The procedure gets the customer code as its one parameter and returns the rows
                // that become children.
                cm.Parameters.AddWithValue("@CustomerCode", criteria.CustomerCode);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One child is created per reader row, built from that row's columns.
                        Add(CSPS_Config_RetailShipTo.GetCSPS_Config_RetailShipTo(dr));
                    }
                }

            }
        }

        /// <summary>
        /// Removed rows are deleted from the database before the other rows are saved.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            // delete the removed child objects, then loop through each non-deleted child object
            // and call its Update() method
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (CSPS_Config_RetailShipTo obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Emptying the deleted list keeps a later save from deleting the same rows twice.
                DeletedList.Clear();
                foreach (CSPS_Config_RetailShipTo obj in this)
                {
                    // New children are inserted and the rest updated, all over the one connection
                    // opened above.
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }

            this.RaiseListChangedEvents = true;

        }

        #endregion

    }
}
