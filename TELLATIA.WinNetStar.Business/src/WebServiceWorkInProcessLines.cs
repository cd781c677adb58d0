/*
 * Loads all work-in-progress lines for one company through the stored procedure
 * Web_ServiceWorkInProcessLines. The factory sends a FilterCriteria through the CSLA data portal
 * to DataPortal_Fetch, which opens a connection. ExecuteFetch then adds one line per result row,
 * and the list is locked read-only before it is returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebServiceWorkInProcessLines : ReadOnlyListBase<WebServiceWorkInProcessLines, WebServiceWorkInProcessLine>
    {
        #region Factory Methods

        private WebServiceWorkInProcessLines()
        { /* require use of factory method */ }

        /// <summary>
        /// Public entry point; the private constructor forces callers through here.
        /// </summary>
        public static WebServiceWorkInProcessLines GetWebServiceWorkInProcessLines(int companyid)
        {
            return DataPortal.Fetch<WebServiceWorkInProcessLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Serializable criteria carried by the data portal; its type picks the matching
        /// DataPortal_Fetch.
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
            // Adding is only allowed while IsReadOnly is false, and notifications are held back
            // until loading ends.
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
                // Zero means the command never times out.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_ServiceWorkInProcessLines";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One line per row, kept in the order returned; an empty result leaves the
                        // list empty.
                        this.Add(WebServiceWorkInProcessLine.GetWebServiceWorkInProcessLine(dr));
                    }
                }
            }
        }
        #endregion
    }
}
