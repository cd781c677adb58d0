/*
 * Read-only list of receivables aging rows for one company. GetWebReceivables puts the company id
 * in FilterCriteria and fetches through the CSLA data portal, which builds the list and calls
 * DataPortal_Fetch. That method opens a connection, runs Web_ReceivablesAging with @CompanyID and
 * adds one WebReceivable per row, in reader order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [System.Serializable]
    public class WebReceivables : ReadOnlyListBase<WebReceivables, WebReceivable>
    {
        #region Factory Methods

        private WebReceivables()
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

        public static WebReceivables GetWebReceivables(int companyid)
        {
            return DataPortal.Fetch<WebReceivables>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a collection of WebReceivable objects.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events stay off and the read-only flag stays lifted while rows are added, because
            // Add fails on a read-only list. Both are restored after the load.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            // Debug-only timestamp, removed from release builds.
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
        /// Loads WebReceivable objects.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // The query may run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_ReceivablesAging";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WebReceivable.GetWebReceivable(dr));
                    }
                }
            }
        }
        #endregion
    }
}
