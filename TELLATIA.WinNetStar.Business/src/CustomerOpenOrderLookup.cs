/*
 * Loads the read-only list of open order documents for one customer. GetCustomerOpenOrderLookup
 * wraps the customer id in a FilterCriteria and hands it to the CSLA data portal, which calls
 * DataPortal_Fetch. That method opens a SQL connection, and ExecuteFetch runs a stored procedure
 * and adds one CustomerOpenOrderItem for each returned row.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerOpenOrderLookup : 
        ReadOnlyListBase<CustomerOpenOrderLookup, CustomerOpenOrderItem>
    {
        #region Business Methods

        #endregion

        #region Authorization Rules

        /// <summary>
        /// As written this always returns true, so the check in the factory never throws.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Constructor

        private CustomerOpenOrderLookup()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        public static CustomerOpenOrderLookup GetCustomerOpenOrderLookup(int customerid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a CustomerOpenOrderLookup");
            return DataPortal.Fetch<CustomerOpenOrderLookup>(new FilterCriteria(customerid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the data portal can carry it to wherever the fetch runs, and its type
        /// selects this class's DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CustomerID;

            public FilterCriteria(int customerid)
            {
                this.CustomerID = customerid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change notifications are off and the list is writable only while rows are added.
            // Both are then restored, so callers get a read-only list that raised no per-row
            // events.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(System.Data.SqlClient.SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCustomerOpenOrderLookup";
                // A timeout of zero lets the stored procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                using (var dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(CustomerOpenOrderItem.GetCustomerOpenOrderItem(dr));
                    }
                }
            }
        }
        #endregion
    }
}
