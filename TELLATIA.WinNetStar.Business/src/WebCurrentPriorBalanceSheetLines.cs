using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebCurrentPriorBalanceSheetLines (read only list).<br/>
    /// This is a generated base class of <see cref="WebCurrentPriorBalanceSheetLines"/> business object.
    /// An instance of this class contains a list of <see cref="WebCurrentPriorBalanceSheetLine"/> objects.
    /// </summary>
    [Serializable()]
    public class WebCurrentPriorBalanceSheetLines : ReadOnlyListBase<WebCurrentPriorBalanceSheetLines, WebCurrentPriorBalanceSheetLine>
    {
        #region Factory Methods

        /// <summary>
        /// Private so that callers go through the factory, which routes the fetch through the CSLA
        /// data portal.
        /// </summary>
        private WebCurrentPriorBalanceSheetLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="WebCurrentPriorBalanceSheetLines"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="WebCurrentPriorBalanceSheetLines"/> collection.</returns>
        public static WebCurrentPriorBalanceSheetLines GetWebCurrentPriorBalanceSheetLines(int companyID)
        {
            // A new list per call, with no caching. Each call runs the stored procedure again.
            return DataPortal.Fetch<WebCurrentPriorBalanceSheetLines>(new FilterCriteria(companyID));
        }

        #endregion

        #region Data Access

        #region DataPortal

        /// <summary>
        /// Method called by the CSLA framework to fetch a collection.
        /// </summary>
        /// <param name="criteria">DataPortal Criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are muted while rows are added, so bound grids don't redraw on every Add.
            RaiseListChangedEvents = false;
            // The list has to be writable for Add to succeed. The flag is put back after loading.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // The list is locked again only on the normal path. An exception from the database
            // skips these two resets.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Executes the fetch.
        /// </summary>
        /// <param name="cn">The connection.</param>
        /// <param name="criteria">The Criteria Object.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                // A timeout of 0 lets the command wait with no limit, so a slow report procedure
                // never times out on the client.
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Web_CurrentPriorBalanceSheetReport";

                // AddWithValue infers the SQL type from the int, so the parameter goes as int.
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // An empty result set leaves the list empty. No rows do not raise an error.
                    while (dr.Read())
                    {
                        // Rows are added in the order the procedure returns them. No sorting
                        // happens here.
                        Add(WebCurrentPriorBalanceSheetLine.GetWebCurrentPriorBalanceSheetLine(dr));
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Nested Class FilterCriteria
            
        #region Criteria

        /// <summary>
        /// Criteria.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// The only filter is the company ID. The procedure decides which periods count as
            /// current and prior.
            /// </summary>
            public int CompanyID;
            
            public FilterCriteria(int companyID)
            {
                CompanyID = companyID;
            }
        }
        #endregion
            
        #endregion
    }
}
