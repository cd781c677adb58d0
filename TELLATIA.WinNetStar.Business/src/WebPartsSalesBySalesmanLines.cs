using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesBySalesmanLines (read only list).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesBySalesmanLines"/> business object.
    /// An instance of this class contains a list of <see cref="WebPartsSalesBySalesmanLine"/> objects.
    /// </summary>
    [Serializable()]
    public class WebPartsSalesBySalesmanLines : ReadOnlyListBase<WebPartsSalesBySalesmanLines, WebPartsSalesBySalesmanLine>
    {
        #region Factory Methods

        /// <summary>
        /// Private so that creation goes through the factory and the data portal.
        /// </summary>
        private WebPartsSalesBySalesmanLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="WebPartsSalesBySalesmanLines"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="WebPartsSalesBySalesmanLines"/> collection.</returns>
        public static WebPartsSalesBySalesmanLines GetWebPartsSalesBySalesmanLines(int companyid)
        {
            // Runs the shared procedure with the salesman category on each call.
            return DataPortal.Fetch<WebPartsSalesBySalesmanLines>(new FilterCriteria(companyid));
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
            // Events are muted during loading so bound controls don't refresh on each row.
            RaiseListChangedEvents = false;
            // Must be writable while Add runs.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // Only restored when the fetch completes without an exception.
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
                // A value of 0 disables the client command timeout.
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Same procedure as the other parts-sales lists. Only the category differs.
                cmd.CommandText = "Web_PartsSalesByCategoryType";

                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // Must match the procedure's category value exactly. The rows' DimensionType
                // column then holds salesmen.
                cmd.Parameters.AddWithValue("@Category", "PartsSalesBySalesman");

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Reader order is kept.
                        Add(WebPartsSalesBySalesmanLine.GetWebPartsSalesBySalesmanLine(dr));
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
            /// The company is the only filter.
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
