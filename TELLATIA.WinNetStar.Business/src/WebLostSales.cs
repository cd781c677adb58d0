/*
 * Read-only list of lost sales for one company. GetWebLostSales wraps the company id in
 * FilterCriteria and fetches through the CSLA data portal, which calls DataPortal_Fetch. That
 * method opens a connection, runs Web_ProductLostSales with @CompanyID and adds one WebLostSale
 * per row, in reader order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [System.Serializable]
    public class WebLostSales : ReadOnlyListBase<WebLostSales, WebLostSale>
    {
        #region Factory Methods

        private WebLostSales()
        { /* Require use of factory method */ }

        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;

            public FilterCriteria(int companyid)
            {
                this.CompanyID = companyid;
            }
        }

        public static WebLostSales GetWebLostSales(int companyid)
        {
            return DataPortal.Fetch<WebLostSales>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a collection of WebLostSale objects.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Add is blocked on a read-only list, so IsReadOnly is lifted for the load and set
            // back afterward. Change events are held back so there is no event per row.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            // Writes the start time to debug output; the call is removed from release builds.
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
        /// Loads WebLostSale objects.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // Zero means the query may run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_ProductLostSales";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WebLostSale.GetWebLostSale(dr));
                    }
                }
            }
        }
        #endregion
    }
}
