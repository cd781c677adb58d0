/*
 * Loads all sales-by-type lines for one company through the stored procedure
 * Web_ServiceSalesGroupByCategoryType. The static factory passes a FilterCriteria to the CSLA data
 * portal, which calls DataPortal_Fetch. DataPortal_Fetch opens a connection, and ExecuteFetch
 * wraps the reader and adds one line per row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebServiceSalesGroupByTypeLines : ReadOnlyListBase<WebServiceSalesGroupByTypeLines, WebServiceSalesGroupByTypeLine>
    {
        #region Factory Methods

        private WebServiceSalesGroupByTypeLines()
        { /* require use of factory method */ }

        /// <summary>
        /// The only way to get a list, since the constructor is private; the company id is passed
        /// unchanged to the procedure.
        /// </summary>
        public static WebServiceSalesGroupByTypeLines GetWebServiceSalesGroupByTypeLines(int companyid)
        {
            return DataPortal.Fetch<WebServiceSalesGroupByTypeLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the data portal can carry it; its type decides which DataPortal_Fetch is
        /// called.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;

            public FilterCriteria(int companyid)
            {
                CompanyID = companyid;
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Notifications and the read-only lock stay off during loading and are switched back
            // on once the connection is closed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {

            using (var cm = cn.CreateCommand())
            {
                // Zero removes the command timeout, so a slow query is not cut off.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_ServiceSalesGroupByCategoryType";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one line in result order; no rows gives an empty list.
                        this.Add(WebServiceSalesGroupByTypeLine.GetWebServiceSalesGroupByTypeLine(dr));
                    }
                }
            }
        }
        #endregion
    }
}
