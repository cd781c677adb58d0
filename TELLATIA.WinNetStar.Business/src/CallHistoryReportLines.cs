/*
 * Builds a read-only list of call history rows from the stored procedure
 * GetCallHistoryBySearchType. That procedure is filtered by a search type and value, a flag for
 * including customer details, and a date range. One CallHistoryReportLine is added for each row
 * returned.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CallHistoryReportLines : ReadOnlyListBase<CallHistoryReportLines, CallHistoryReportLine>
    {
        #region Factory Methods
        private CallHistoryReportLines() { } //require use of factory methods

        /// <summary>
        /// All five arguments are passed unchanged to the stored procedure through FilterCriteria.
        /// </summary>
        public static CallHistoryReportLines GetCallHistoryReportLines(string searchType, string searchValue, bool includeCustomerInfo, DateTime dateFrom, DateTime dateTo)
        {
            return DataPortal.Fetch<CallHistoryReportLines>(new FilterCriteria(searchType, searchValue, includeCustomerInfo, dateFrom, dateTo));
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Serializable so that the criteria can travel to wherever the data portal runs the fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public string SearchType;
            public string SearchValue;
            public bool IncludeCustomerInfo;
            public DateTime DateFrom;
            public DateTime DateTo;

            public FilterCriteria(string searchType, string searchValue, bool includeCustomerInfo, DateTime dateFrom, DateTime dateTo)
            {
                SearchType = searchType;
                SearchValue = searchValue;
                IncludeCustomerInfo = includeCustomerInfo;
                DateFrom = dateFrom;
                DateTo = dateTo;
            }
        }

        /// <summary>
        /// The read-only flag is lifted only while rows are added, and list-change events are
        /// suppressed so that bound views do not refresh once per row. Both are restored when
        /// loading finishes.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;

                cm.CommandText = "GetCallHistoryBySearchType";
				// A value of 0 means the query has no time limit.
				cm.CommandTimeout = 0;

				cm.Parameters.AddWithValue("@SearchType", criteria.SearchType);
                cm.Parameters.AddWithValue("@SearchValue", criteria.SearchValue);
                cm.Parameters.AddWithValue("@IncludeCustomerInfo", criteria.IncludeCustomerInfo);
                cm.Parameters.AddWithValue("@DateFrom", criteria.DateFrom);
                cm.Parameters.AddWithValue("@DateTo", criteria.DateTo);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Rows keep the order the procedure returns them in. An empty result gives an
                    // empty list.
                    while (dr.Read())
                    {
                        Add(CallHistoryReportLine.GetCallHistoryReportLine(dr));
                    }
                }
            }
        }
        #endregion
    }
}
