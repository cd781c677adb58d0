/*
 * Loads the ledger transaction lines for one wholegood, company and date range through the
 * GetWholegoodSalesTransactionLookup stored procedure. The factory wraps the four filters in
 * criteria and calls the CSLA data portal, whose DataPortal_Fetch opens a connection, unlocks the
 * list, adds one item per row and locks it again. The mileage summary item calls this factory the
 * first time its Transactions property is read.
 */
using Csla;
using Csla.Data;
using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{ 
    #region WholegoodSalesTransactionLookup

    [Serializable()]
    public class WholegoodSalesTransactionLookup : ReadOnlyListBase<WholegoodSalesTransactionLookup, WholegoodSalesTransactionItem>
    {
        #region FilterCriterion

        /// <summary>
        /// Serializable so the data portal can carry the filters to DataPortal_Fetch in another
        /// process.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int WholegoodID = 0;
            /// <summary>
            /// Today is only an initializer; the constructor always overwrites both dates.
            /// </summary>
            public DateTime StartDate = DateTime.Today;
            public DateTime EndDate = DateTime.Today;
            public int CompanyID = 0;

            public FilterCriteria(int wholegoodid, DateTime startdate, DateTime enddate, int companyid)
            {
                this.WholegoodID = wholegoodid;
                this.StartDate = startdate;
                this.EndDate = enddate;
                this.CompanyID = companyid;
            }
        }

        #endregion

        #region Factory Methods

        public static bool CanGetObject()
        {
            return true;
        }

        private WholegoodSalesTransactionLookup()
        { /* require use of factory methods */ }

        /// <summary>
        /// Called lazily by WholegoodMileageSummaryItem.Transactions, which may pass company 0 and
        /// DateTime.MinValue dates if its inputs were never set.
        /// </summary>
        public static WholegoodSalesTransactionLookup GetWholegoodSalesTransactionLookup(int wholegoodid, DateTime startdate, DateTime enddate, int companyid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WholegoodSalesTransactionLookup");

            return DataPortal.Fetch<WholegoodSalesTransactionLookup>(new FilterCriteria(wholegoodid, startdate, enddate, companyid));
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppresses a list-changed notification for each added row while loading.
            this.RaiseListChangedEvents = false;
            // The list must be writable for Add to succeed during ExecuteFetch.
            this.IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            // Locks the list again after loading, so consumers cannot add or remove items.
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetWholegoodSalesTransactionLookup";
                // 0 means ADO.NET waits for the procedure without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@WholegoodID", criteria.WholegoodID);
                // Dates are passed as plain DateTime values, not through SmartDate as in the
                // mileage summary lookup.
                cmd.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One item per returned row, in procedure order.
                        this.Add(WholegoodSalesTransactionItem.GetWholegoodSalesTransactionItem(dr));
                    }
                }
            }
        }
        #endregion

    }

    #endregion
}
