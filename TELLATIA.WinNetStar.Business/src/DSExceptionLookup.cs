/*
 * Loads a read-only list of DSExceptionItem rows for a set of customer orders by running
 * GetDSExceptionLookup. Callers use the static GetDSExceptionLookup, which checks CanGetObject and
 * hands a FilterCriteria to the CSLA data portal. The portal calls DataPortal_Fetch, which opens
 * the connection, and ExecuteFetch turns each reader row into an item. The list is writable only
 * while it is being filled.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Security;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DSExceptionLookup : ReadOnlyListBase<DSExceptionLookup, DSExceptionItem>
    {
        #region Authorization Rules
        /// <summary>
        /// Returns true unconditionally, so the SecurityException in the factory is never raised.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }


        #endregion

        #region Factory Methods

        DSExceptionLookup()
        { /* require use of factory methods */ }

        /// <summary>
        /// The customer order IDs travel as one string, unchanged. How they are split is up to the
        /// stored procedure.
        /// </summary>
        public static DSExceptionLookup GetDSExceptionLookup(string customerorderids)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a DSExceptionLookup");
            return DataPortal.Fetch<DSExceptionLookup>(new FilterCriteria(customerorderids));
        }

        #endregion

        #region Data Access
        [Serializable()]
        private class FilterCriteria
        {
            public string CustomerOrderIDs = string.Empty;


            public FilterCriteria(string customerorderids)
            {
                this.CustomerOrderIDs = customerorderids;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // ReadOnlyListBase refuses Add while IsReadOnly is true, so the list is unlocked for
            // loading. ListChanged is suppressed to avoid one event per row. Both flags are
            // restored after the connection closes.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetDSExceptionLookup";
                cm.Parameters.AddWithValue("@CustomerOrderIDs", criteria.CustomerOrderIDs);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Adds one item per row in reader order. An empty result set leaves an empty
                    // list.
                    while (dr.Read())
                    {
                        Add(DSExceptionItem.GetDSExceptionItem(dr));
                    }
                }
            }
        }

        #endregion
    }

}
