/*
 * Loads a read-only list of reconciliation summaries for one company and a date range by calling
 * the GetReconList stored procedure and turning each row into a ReconListItem. The factory wraps
 * its arguments in a FilterCriteria for the data portal. DataPortal_Fetch lifts the list's
 * read-only flag and change notifications while rows are added, then sets them back.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ReconList : ReadOnlyListBase<ReconList, ReconListItem>
    {
        #region Factory Methods

        public static bool CanGetObject()
        {
            return true;
        }

        private ReconList()
        {
            /* require use of factory methods */
        }

        public static ReconList GetReconList(int CompanyID, DateTime From, DateTime To)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ReconList");
            return DataPortal.Fetch<ReconList>(new FilterCriteria(CompanyID, From, To));
        }

        #endregion Factory Methods

        #region Data Access

        /// <summary>
        /// ID carries the company ID passed to GetReconList.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int ID;
            public DateTime StartDate;
            public DateTime EndDate;

            public FilterCriteria(int c, DateTime s, DateTime e)
            {
                ID = c;
                StartDate = s;
                EndDate = e;
            }
        }

        /// <summary>
        /// Called when fetching a read-only list
        /// containing criteria information.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are off during loading so bound controls see no per-row events.
            // IsReadOnly must be false for Add to succeed, and both flags are restored after the
            // connection closes.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetReconList";

                cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Every returned row becomes one item, in the order the procedure returns the
                    // rows.
                    while (dr.Read())
                    {
                        this.Add(ReconListItem.GetReconListItem(dr));
                    }
                }
            }
        }

        #endregion Data Access
    }
}
