/*
 * Loads the deleted-reason report for one company, location and date range as a read-only list of
 * DeletedReason rows. GetDeletedReasons packs the four values into a FilterCriteria and hands it
 * to the CSLA data portal, which calls DataPortal_Fetch. That method opens a connection and runs
 * ReportDeletedReason through ExecuteFetch, which adds one DeletedReason per returned row in
 * reader order.
 */
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class DeletedReasons : Csla.ReadOnlyListBase<DeletedReasons, DeletedReason>
    {
        /// <summary>
        /// Serializable because the data portal may carry the criteria across a process boundary to
        /// reach DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public Int32 CompanyID;
            public Int32 LocationID;
            public DateTime FromDate;
            public DateTime ToDate;


            public FilterCriteria(int companyid, int locationid, DateTime fromDate, DateTime toDate)
            {
                this.CompanyID = companyid;
                this.LocationID = locationid;
                this.FromDate = fromDate;
                this.ToDate = toDate;
            }
        }

        private DeletedReasons()
        {
            // require use of factory methods
        }
        public static DeletedReasons GetDeletedReasons(int companyid, int locationid, DateTime fromDate, DateTime toDate)
        {
            return Csla.DataPortal.Fetch<DeletedReasons>(
              new FilterCriteria(companyid, locationid, fromDate, toDate));
        }

      
        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are off while rows are added, so bound controls are not notified
            // once per row. The read-only flag is lifted only for the load, because Add is refused
            // on a read-only list.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "ReportDeletedReason";
                // Zero removes the time limit, so the command waits as long as the report
                // procedure runs.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);

                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each call reads the row the reader has just moved to, so list order
                        // follows the procedure's result order.
                        this.Add(TELLATIA.WinNetStar.Business.DeletedReason.GetDeletedReason(dr));
                    }
                }
            }
        }
        #endregion
    }
}
