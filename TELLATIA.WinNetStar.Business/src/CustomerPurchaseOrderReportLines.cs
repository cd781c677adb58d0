/*
 * Loads the customer purchase order report as a read-only list of report lines for one company, a
 * customer name filter and a date range. The public factory builds a FilterCriteria, and the CSLA
 * data portal passes it to DataPortal_Fetch. DataPortal_Fetch opens a connection, runs
 * ExecuteFetch inside a transaction, and commits or rolls back. ExecuteFetch calls the
 * GetCustomerPurchaseOrderReport stored procedure and adds one CustomerPurchaseOrderReportLine per
 * row.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerPurchaseOrderReportLines : ReadOnlyListBase<CustomerPurchaseOrderReportLines,
      CustomerPurchaseOrderReportLine>
    {
        #region Authorization

        /// <summary>
        /// Returns true for every caller, so the check in the factory passes as written.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Marked Serializable so it can travel through the CSLA data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public string CustomerName;
            public DateTime StartDate;
            public DateTime EndDate;
            public FilterCriteria(int companyID, string customername,
              DateTime startdate, DateTime enddate)
            {
                CompanyID = companyID;
                // Every asterisk is removed and a trailing % is added, shaping the name like a SQL
                // LIKE prefix pattern. For example, "Ac*me" becomes "Acme%". Null or empty input
                // becomes just "%", because null concatenated with "%" gives "%".
                if (!String.IsNullOrEmpty(customername))
                {
                    customername = customername.Replace("*", "");
                }
                customername = customername + "%";
                CustomerName = customername;
                StartDate = startdate;
                EndDate = enddate;
            }
        }

        #endregion

        #region Factory Methods
        private CustomerPurchaseOrderReportLines()
        {
            /* require use of factory methods */ }

        /// <summary>
        /// Throws SecurityException when CanGetObject is false. Otherwise it returns the list built
        /// by DataPortal_Fetch.
        /// </summary>
        public static CustomerPurchaseOrderReportLines GetCustomerPurchaseOrderReportLines(
          int companyID, string customername, DateTime startdate, DateTime enddate)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view " +
                  "a CustomerPurchaseOrderReportLines");
            return DataPortal.Fetch<CustomerPurchaseOrderReportLines>(
              new FilterCriteria(companyID, customername, startdate, enddate));
        }
        #endregion
        #region Data Access
        /// <summary>
        /// ReadOnlyListBase refuses Add while IsReadOnly is true, so the flag is cleared while rows
        /// are added and set again afterwards. List-changed events are switched off so that each
        /// Add does not notify bound controls.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    // Any failure in the read rolls back and rethrows, so the caller gets the
                    // original exception and no list.
                    tr.Rollback();
                    throw;
                }
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlTransaction tr, FilterCriteria criteria)
        {
            using (var cmd = tr.Connection.CreateCommand())
            {
                // The command must be enlisted in the open transaction, or SqlClient rejects it on
                // a connection that has a pending transaction.
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetCustomerPurchaseOrderReport";
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@CustomerName", criteria.CustomerName);
                cmd.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(CustomerPurchaseOrderReportLine.GetCustomerPurchaseOrderReportLine(dr));
                    }
                }
            }
        }

        #endregion
    }
}
