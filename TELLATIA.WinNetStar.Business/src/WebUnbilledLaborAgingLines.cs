/*
 * Loads all unbilled labor aging lines for one company through the stored procedure
 * Web_UnbilledLaborAgingLines. The factory hands a FilterCriteria to the CSLA data portal, which
 * calls DataPortal_Fetch. DataPortal_Fetch opens a connection, and ExecuteFetch adds one line per
 * result row before the list is locked read-only.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebUnbilledLaborAgingLines : ReadOnlyListBase<WebUnbilledLaborAgingLines, WebUnbilledLaborAgingLine>
    {
        #region Factory Methods

        private WebUnbilledLaborAgingLines()
        { /* require use of factory method */ }

        /// <summary>
        /// Only public way to obtain the list; the company id goes to the procedure as given.
        /// </summary>
        public static WebUnbilledLaborAgingLines GetWebUnbilledLaborAgingLines(int companyid)
        {
            return DataPortal.Fetch<WebUnbilledLaborAgingLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the data portal can carry it; its type routes the call to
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
            // The list must be writable while rows are added, and notifications wait until loading
            // is finished.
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
                // Zero lets the aging query run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_UnbilledLaborAgingLines";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Lines keep the procedure's row order; no rows gives an empty list.
                        this.Add(WebUnbilledLaborAgingLine.GetWebUnbilledLaborAgingLine(dr));
                    }
                }
            }
        }
        #endregion
    }
}
