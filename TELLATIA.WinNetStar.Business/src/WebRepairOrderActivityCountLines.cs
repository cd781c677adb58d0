/*
 * Loads all activity count lines for one company with a single stored procedure call. The public
 * factory hands a FilterCriteria to the CSLA data portal, which calls DataPortal_Fetch.
 * DataPortal_Fetch opens a connection, and ExecuteFetch adds one line per result row. Callers
 * receive the list locked read-only.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebRepairOrderActivityCountLines : ReadOnlyListBase<WebRepairOrderActivityCountLines, WebRepairOrderActivityCountLine>
    {
        #region Factory Methods

        private WebRepairOrderActivityCountLines()
        { /* require use of factory method */ }

        public static WebRepairOrderActivityCountLines GetWebRepairOrderActivityCountLines(int companyid)
        {
            return DataPortal.Fetch<WebRepairOrderActivityCountLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Serializable because the data portal may send the criteria to a server; its type selects
        /// which DataPortal_Fetch overload runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;

            public FilterCriteria(int companyid)
            {
                CompanyID = companyid;
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change notifications and the read-only lock are switched off while rows are added,
            // so bound controls are not notified per row and Add is allowed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {

            using (var cm = cn.CreateCommand())
            {
                // A timeout of zero lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_RepairOrderActivity";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Lines are added in the order the procedure returns them; an empty result
                        // gives an empty list.
                        this.Add(WebRepairOrderActivityCountLine.GetWebRepairOrderActivityCountLine(dr));
                    }
                }
            }
        }
        #endregion
    }
}
