using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesByManufacturerLines (read only list).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesByManufacturerLines"/> business object.
    /// An instance of this class contains a list of <see cref="WebPartsSalesByManufacturerLine"/> objects.
    /// </summary>
    [Serializable()]
    public class WebPartsSalesByManufacturerLines : ReadOnlyListBase<WebPartsSalesByManufacturerLines, WebPartsSalesByManufacturerLine>
    {
        #region Factory Methods

        /// <summary>
        /// Private so that creation goes through the factory and the data portal.
        /// </summary>
        private WebPartsSalesByManufacturerLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="WebPartsSalesByManufacturerLines"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="WebPartsSalesByManufacturerLines"/> collection.</returns>
        public static WebPartsSalesByManufacturerLines GetWebPartsSalesByManufacturerLines(int companyid)
        {
            // No caching, so every call queries the database.
            return DataPortal.Fetch<WebPartsSalesByManufacturerLines>(new FilterCriteria(companyid));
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
            // Events are held back during the bulk add.
            RaiseListChangedEvents = false;
            // Temporarily writable so that Add succeeds.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // Left unrestored if an exception escapes the fetch.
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
                // A value of 0 removes the client-side command timeout.
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Same shared procedure as the other parts-sales lists.
                cmd.CommandText = "Web_PartsSalesByCategoryType";

                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // Category text selecting manufacturer grouping. It must match the procedure's
                // value exactly.
                cmd.Parameters.AddWithValue("@Category", "PartsSalesByManufacturer");

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Order follows the result set.
                        Add(WebPartsSalesByManufacturerLine.GetWebPartsSalesByManufacturerLine(dr));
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
            /// Company is the only filter.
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
