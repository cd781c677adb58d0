using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebWGSalesByLocationLines (read only list).<br/>
    /// This is a generated base class of <see cref="WebWGSalesByLocationLines"/> business object.
    /// An instance of this class contains a list of <see cref="WebWGSalesByLocationLine"/> objects.
    /// </summary>
    [Serializable()]
    public class WebWGSalesByLocationLines : ReadOnlyListBase<WebWGSalesByLocationLines, WebWGSalesByLocationLine>
    {
        #region Factory Methods

        /// <summary>
        /// Private so that creation goes through the factory and the data portal.
        /// </summary>
        private WebWGSalesByLocationLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="WebWGSalesByLocationLines"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="WebWGSalesByLocationLines"/> collection.</returns>
        public static WebWGSalesByLocationLines GetWebWGSalesByLocationLines(int companyid)
        {
            // Runs the procedure again on every call.
            return DataPortal.Fetch<WebWGSalesByLocationLines>(new FilterCriteria(companyid));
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
            // Events are muted while the list fills.
            RaiseListChangedEvents = false;
            // Writable only for the duration of the load.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // Restored only when no exception occurs.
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
                // A timeout of 0 lets the command run without a client time limit.
                cmd.CommandTimeout = 0;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A separate procedure from the parts reports, with the same company and category
                // parameter pattern.
                cmd.CommandText = "Web_WGSalesByCategoryType";

                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // The category must match a value Web_WGSalesByCategoryType recognises.
                cmd.Parameters.AddWithValue("@Category", "WGSalesByLocation");

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are added in the procedure's order.
                        Add(WebWGSalesByLocationLine.GetWebWGSalesByLocationLine(dr));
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
            /// Only the company is passed to the procedure.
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
