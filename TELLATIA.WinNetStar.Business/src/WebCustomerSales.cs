/*
 * Read-only list of customer sales for one company and date range. GetWebCustomerSales packs its
 * three arguments into FilterCriteria and hands them to the CSLA data portal. The portal builds
 * the list through the private constructor and calls DataPortal_Fetch with those criteria. The
 * fetch opens a connection, runs Web_CustomerSalesReport and adds one WebCustomerSale per returned
 * row, in reader order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [System.Serializable]
    public class WebCustomerSales : ReadOnlyListBase<WebCustomerSales, WebCustomerSale>
    {
        #region Factory Methods

        private WebCustomerSales()
        { /* Require use of factory method */ }

        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime DateFrom;
            public DateTime DateTo;

            public FilterCriteria(int companyid,DateTime dateFrom,DateTime dateTo)
            {
                this.CompanyID = companyid;
                this.DateFrom = dateFrom;
                this.DateTo = dateTo;
            }
        }

        public static WebCustomerSales GetWebCustomerSales(int companyid,DateTime dateFrom,DateTime dateTo)
        {
            return DataPortal.Fetch<WebCustomerSales>(new FilterCriteria(companyid, dateFrom, dateTo));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a collection of WebCustomerSale objects.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are held back so data binding gets no event per added row. IsReadOnly
            // is lifted because Add fails on a read-only list; both flags are restored once
            // loading is done.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            // Debug output only; the call is removed from release builds.
            System.Diagnostics.Debug.WriteLine(System.DateTime.Now.ToString());

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
                System.Diagnostics.Debug.WriteLine("Closing Connection");
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;

        }

        /// <summary>
        /// Loads WebCustomerSale objects.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of 0 means no limit, so the call waits as long as the report takes.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_CustomerSalesReport";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // AddWithValue infers the SQL datetime type from a DateTime. A date before 1753,
                // such as default(DateTime), is out of range and fails when the command runs.
                cm.Parameters.AddWithValue("@DateFrom", criteria.DateFrom);
                cm.Parameters.AddWithValue("@DateTo", criteria.DateTo);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WebCustomerSale.GetWebCustomerSale(dr));
                    }
                }
            }
        }
        #endregion
    }
}
