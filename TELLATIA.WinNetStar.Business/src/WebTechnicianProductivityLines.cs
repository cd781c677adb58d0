/*
 * Loads technician productivity lines for one company and one category through
 * Web_TechnicianProductivityLines. The factory builds a two-field FilterCriteria and passes it
 * through the CSLA data portal to DataPortal_Fetch. DataPortal_Fetch opens a connection, and
 * ExecuteFetch adds one line per result row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebTechnicianProductivityLines : ReadOnlyListBase<WebTechnicianProductivityLines, WebTechnicianProductivityLine>
    {
        #region Factory Methods

        private WebTechnicianProductivityLines()
        { /* require use of factory method */ }

        /// <summary>
        /// Both arguments go to the procedure unchanged; the category string is not checked here.
        /// </summary>
        public static WebTechnicianProductivityLines GetWebTechnicianProductivityLines(int companyid, string category)
        {
            return DataPortal.Fetch<WebTechnicianProductivityLines>(new FilterCriteria(companyid, category));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable for the data portal; carries both filter values to DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public string Category;

            public FilterCriteria(int companyid, string category)
            {
                CompanyID = companyid;
                Category = category;
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Notifications are held and the lock lifted while rows are added, then both are
            // restored after the connection closes.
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
                // Zero disables the command timeout.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_TechnicianProductivityLines";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // Unlike @CompanyID, this parameter name is written without a leading @.
                cm.Parameters.AddWithValue("Category", criteria.Category);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Lines are added in result order; no matching rows gives an empty list.
                        this.Add(WebTechnicianProductivityLine.GetWebTechnicianProductivityLine(dr));
                    }
                }
            }
        }
        #endregion
    }
}
