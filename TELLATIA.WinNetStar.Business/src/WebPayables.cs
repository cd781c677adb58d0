/*
 * Read-only list of payables aging rows for one company. GetWebPayables wraps the company id in
 * FilterCriteria and passes it to the CSLA data portal, which creates the list and calls
 * DataPortal_Fetch. The fetch opens a connection, runs Web_PayablesAging with @CompanyID and adds
 * one WebPayable per row, in reader order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [System.Serializable]
    public class WebPayables : ReadOnlyListBase<WebPayables, WebPayable>
    {
        #region Factory Methods

        private WebPayables()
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

        public static WebPayables GetWebPayables(int companyid)
        {
            return DataPortal.Fetch<WebPayables>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a collection of WebPayable objects.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Lifting IsReadOnly lets Add work during the load; turning events off avoids a
            // ListChanged event per row. Both are restored after the connection closes.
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
        /// Loads WebPayable objects.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // No time limit for the aging query.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_PayablesAging";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WebPayable.GetWebPayable(dr));
                    }
                }
            }
        }
        #endregion
    }
}
