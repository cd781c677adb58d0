using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesByLocationLines (read only list).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesByLocationLines"/> business object.
    /// An instance of this class contains a list of <see cref="WebPartsSalesByLocationLine"/> objects.
    /// </summary>
    [Serializable()]
    public class WebPartsSalesByLocationLines : ReadOnlyListBase<WebPartsSalesByLocationLines, WebPartsSalesByLocationLine>
    {
        #region Factory Methods

        /// <summary>
        /// Private so that creation goes through the factory and the data portal.
        /// </summary>
        private WebPartsSalesByLocationLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="WebPartsSalesByLocationLines"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="WebPartsSalesByLocationLines"/> collection.</returns>
        public static WebPartsSalesByLocationLines GetWebPartsSalesByLocationLines(int companyid)
        {
            // Each call runs the stored procedure again, with no caching.
            return DataPortal.Fetch<WebPartsSalesByLocationLines>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        #region DataPortal

        /// <summary>
        /// Method called by the CSLA framework to fill a collection.
        /// </summary>
        /// <param name="criteria">DataPortal Criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are held off during the bulk load.
            RaiseListChangedEvents = false;
            // Writable only while loading, so Add can run.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // Skipped if the fetch throws, which leaves the list writable with events off.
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
                // No command timeout, so the call waits as long as the procedure runs.
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A shared procedure serves several parts-sales reports. The @Category value picks
                // which one.
                cmd.CommandText = "Web_PartsSalesByCategoryType";

                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // The category text must match a value the procedure recognises exactly. An
                // unknown one gives whatever the procedure returns for it, possibly no rows.
                cmd.Parameters.AddWithValue("@Category", "PartsSalesByLocation");

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows keep the procedure's order.
                        Add(WebPartsSalesByLocationLine.GetWebPartsSalesByLocationLine(dr));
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
            /// The company is the only criterion passed to the procedure.
            /// </summary>
            public int CompanyID;
            
            public FilterCriteria(int companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #endregion
    }
}
