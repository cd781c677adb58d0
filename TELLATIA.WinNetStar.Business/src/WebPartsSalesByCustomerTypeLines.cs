using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesByCustomerTypeLines (read only list).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesByCustomerTypeLines"/> business object.
    /// An instance of this class contains a list of <see cref="WebPartsSalesByCustomerTypeLine"/> objects.
    /// </summary>
    [Serializable()]
    public class WebPartsSalesByCustomerTypeLines : ReadOnlyListBase<WebPartsSalesByCustomerTypeLines, WebPartsSalesByCustomerTypeLine>
    {
        #region Factory Methods

        /// <summary>
        /// Private so that creation goes through the factory and the data portal.
        /// </summary>
        private WebPartsSalesByCustomerTypeLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="WebPartsSalesByCustomerTypeLines"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="WebPartsSalesByCustomerTypeLines"/> collection.</returns>
        public static WebPartsSalesByCustomerTypeLines GetWebPartsSalesByCustomerTypeLines(int companyid)
        {
            // Each call runs the procedure again for the given company.
            return DataPortal.Fetch<WebPartsSalesByCustomerTypeLines>(new FilterCriteria(companyid));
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
            // Events are suppressed while rows are added.
            RaiseListChangedEvents = false;
            // Add needs the list to be writable.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // Not reached if the fetch throws.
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
                // A timeout of 0 means the command waits indefinitely.
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A shared parts-sales procedure. The category below selects the grouping.
                cmd.CommandText = "Web_PartsSalesByCategoryType";

                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // The text must match the procedure's expected category. The DimensionType column
                // then carries customer types.
                cmd.Parameters.AddWithValue("@Category", "PartsSalesByCustomerType");

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows keep the procedure's order.
                        Add(WebPartsSalesByCustomerTypeLine.GetWebPartsSalesByCustomerTypeLine(dr));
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
            /// The company ID is the sole criterion.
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
