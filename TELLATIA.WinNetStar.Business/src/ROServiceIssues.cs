/*
 * Read-only list of unsettled service documents for one location, filled through the CSLA
 * DataPortal. It runs GetServiceDocumentsUnsettled, and each result row becomes one
 * ROServiceIssue. After the fetch the list is locked read-only, and callers can look up an issue
 * by document and complaint id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ROServiceIssues : ReadOnlyListBase<ROServiceIssues, ROServiceIssue> 
    {
        #region Business Methods

        /// <summary>
        /// A linear scan that returns the first item whose DocumentId equals iRO and whose
        /// ServicecomplaintId equals iSI, or null when none match.
        /// </summary>
        public ROServiceIssue GetServiceIssueByID(int iRO, int iSI)
        {
            foreach (ROServiceIssue roServiceIssue in this)
            {
                if (roServiceIssue.DocumentId == iRO && roServiceIssue.ServicecomplaintId == iSI)
                    return roServiceIssue;
            }
            return null;
        }

        #endregion

        #region Factory Methods

        private ROServiceIssues()
        { /* require use of factory method */ }

        public static ROServiceIssues GetROServiceIssues(int locationid)
        {
            return DataPortal.Fetch<ROServiceIssues>(new FilterCriteria(locationid));
        }

        #endregion

        #region Data Access

        [Serializable]
        private class FilterCriteria
        {
            public int LocationID;

            public FilterCriteria(int locationid)
            { LocationID = locationid; }
        }

        /// <summary>
        /// IsReadOnly is lifted only so that Add works during loading, and events stay off until
        /// every row is added.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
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
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetServiceDocumentsUnsettled";
                // A timeout of 0 lets the command wait with no time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(ROServiceIssue.GetROServiceIssue(dr));
                    }
                }
            }
        }

        #endregion
    }
}
