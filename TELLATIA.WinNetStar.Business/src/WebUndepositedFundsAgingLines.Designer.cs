using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebUndepositedFundsAgingLines (read only list).<br/>
    /// This is a generated <see cref="WebUndepositedFundsAgingLines"/> business object.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="WebUndepositedFundsAgingLine"/> objects.
    /// </remarks>
    [Serializable]
    public class WebUndepositedFundsAgingLines : ReadOnlyListBase<WebUndepositedFundsAgingLines, WebUndepositedFundsAgingLine>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebUndepositedFundsAgingLines" /> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private WebUndepositedFundsAgingLines()
        { /* Require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="WebUndepositedFundsAgingLines"/> object, based on given parameters.
        /// </summary>
        /// <param name="companyid">The CompanyID parameter of the WebUndepositedFundsAgingLines to fetch.</param>
        /// <returns>A reference to the fetched <see cref="WebUndepositedFundsAgingLines"/> object.</returns>
        public static WebUndepositedFundsAgingLines GetWebUndepositedFundsAgingLines(int companyid)
        {
            return DataPortal.Fetch<WebUndepositedFundsAgingLines>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Load factory data.
        /// </summary>
        /// <remarks>
        /// This method is called by the <see cref="GetWebUndepositedFundsAgingLines(int)"/> factory method.
        /// </remarks>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_UndepositedFundsAgingLines";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WebUndepositedFundsAgingLine.GetWebUndepositedFundsAgingLine(dr));
                    }

                }
            }
        }

        #endregion

        #region Nested Class

        [Serializable]
        private class FilterCriteria
        {
            public int CompanyID;
            public FilterCriteria(int companyid)
            {
                CompanyID = companyid;
            }
        }

        #endregion
    }

}
