/*
 * Loads a read-only list of deposit summaries for one company and date range, one DepositListItem
 * per row of the GetDepositList stored procedure. GetDepositList passes the filter to the data
 * portal. The fetch opens a connection, lifts the read-only lock, adds the rows in the order
 * returned and restores the lock.
 */
using Csla;
using Csla.Data;
using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DepositList : ReadOnlyListBase<DepositList, DepositListItem>
    {
        /// <summary>
        /// Serializable so the data portal can carry the filter to wherever the fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime StartDate;            
            public DateTime EndDate;
                        
            public FilterCriteria(int companyID, DateTime startDate, DateTime endDate)
            {
                CompanyID = companyID;
                StartDate = startDate;
                EndDate = endDate;
            }
        }

        #region Factory Methods

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        private DepositList()
        { 
            // prevent direct creation
        }

        /// <summary>
        /// Factory method. Loads a <see cref="DepositList"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="DepositList"/> collection.</returns>
        public static DepositList GetDepositList(int CompanyID, DateTime Start, DateTime End)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DepositList");

            return DataPortal.Fetch<DepositList>(new FilterCriteria(CompanyID, Start, End));
        }
               

        #endregion        

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are suppressed and the read-only lock lifted only while rows are
            // added, because the base list rejects additions while read-only.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // Unlike the document fetch, this read runs without a SQL transaction.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "GetDepositList";                
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.EndDate);               

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // An empty result leaves an empty list.
                    while (dr.Read())
                        Add(DepositListItem.GetDepositListItem(dr));
                }
            }
        }

        #endregion

    }
}
