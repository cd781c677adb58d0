using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebMonthlyExpensesForLast13MonthsLines (read only list).<br/>
    /// This is a generated <see cref="WebMonthlyExpensesForLast13MonthsLines"/> business object.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="WebMonthlyExpensesForLast13MonthsLine"/> objects.
    /// </remarks>
    [Serializable]
    public class WebMonthlyExpensesForLast13MonthsLines : ReadOnlyListBase<WebMonthlyExpensesForLast13MonthsLines, WebMonthlyExpensesForLast13MonthsLine>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebMonthlyExpensesForLast13MonthsLines" /> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private WebMonthlyExpensesForLast13MonthsLines()
        { /* Require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="WebMonthlyExpensesForLast13MonthsLines"/> object, based on given parameters.
        /// </summary>
        /// <param name="companyid">The CompanyID parameter of the WebMonthlyExpensesForLast13MonthsLines to fetch.</param>
        /// <returns>A reference to the fetched <see cref="WebMonthlyExpensesForLast13MonthsLines"/> object.</returns>
        public static WebMonthlyExpensesForLast13MonthsLines GetWebMonthlyExpensesForLast13MonthsLines(int companyid)
        {
            return DataPortal.Fetch<WebMonthlyExpensesForLast13MonthsLines>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Load factory data.
        /// </summary>
        /// <remarks>
        /// This method is called by the <see cref="GetWebMonthlyExpensesForLast13MonthsLines(int)"/> factory method.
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
                cm.CommandText = "Web_MonthlyExpensesForLast13MonthsReport";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WebMonthlyExpensesForLast13MonthsLine.GetWebMonthlyExpensesForLast13MonthsLine(dr));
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
