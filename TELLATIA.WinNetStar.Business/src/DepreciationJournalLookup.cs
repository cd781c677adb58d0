/*
 * Loads a read-only list of depreciation journal entries for one company and date range. The
 * public factory wraps its three arguments in a FilterCriteria and hands it to the CSLA data
 * portal, which calls DataPortal_Fetch. DataPortal_Fetch opens a connection, runs the
 * GetDepreciationJournalLookup stored procedure and adds one DepreciationJournalItem per returned
 * row. The list is unlocked only while loading and is read-only afterwards.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DepreciationJournalLookup : ReadOnlyListBase<DepreciationJournalLookup, DepreciationJournalItem>
    {

        #region " Server-side Code "

        #region " Filter Helper "

        /// <summary>
        /// Serializable so the data portal can carry the criteria to wherever DataPortal_Fetch
        /// runs.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {

            public int Company_ID;
            public DateTime StartDate;
            public DateTime EndDate;

            public FilterCriteria(int companyid, DateTime startdate, DateTime enddate)
            {
                Company_ID = companyid;
                StartDate = startdate;
                EndDate = enddate;
            }

        }

        #endregion

        #region " Data Access "

        public static DepreciationJournalLookup GetDepreciationJournalLookup(int companyid, DateTime startdate, DateTime enddate)
        {
            return DataPortal.Fetch<DepreciationJournalLookup>(new FilterCriteria(companyid, startdate, enddate));
        }

        /// <summary>
        /// Private so that instances come only through the factory and the data portal.
        /// </summary>
        private DepreciationJournalLookup() { }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Turning events off and lifting the read-only lock lets Add work during the load
            // without notifying bound controls row by row. Both are restored after the connection
            // closes; if the fetch throws, they stay in the loading state.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of zero lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("Company_ID", criteria.Company_ID);
                cm.Parameters.AddWithValue("StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("EndDate", criteria.EndDate);
                cm.CommandText = "GetDepreciationJournalLookup";
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each item copies its fields from the row the reader is on, so it must be
                        // built before the next Read.
                        Add(DepreciationJournalItem.GetDepreciationJournalItem(dr));
                    }
                }
            }
        }

        #endregion

        #endregion

    }
}
