/*
 * Fetches a read-only list of alert summaries from the GetAlertListItems stored procedure,
 * filtered by company, eligible party and a variable ID string. GetAlertListItems wraps its
 * arguments in a FilterCriteria and calls the data portal, which runs DataPortal_Fetch.
 * DataPortal_Fetch opens a connection, and ExecuteFetch adds one AlertListItem per result row. The
 * list accepts additions only during this fetch.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertListItem - Provides a method to get alert information based on company, eligibility and the ability to limit the list to selected variables.   SQL Stored Procedure: GetAlertListItems
    /// </summary>
    [Serializable()]
    public class AlertListItems : ReadOnlyListBase<AlertListItems, AlertListItem>
    {
        #region Factory methods region:

        /// <summary>
        /// The constructor is private, so callers must go through GetAlertListItems.
        /// </summary>
        private AlertListItems() { /* require use of factory method */ }

        /// <summary>
        /// All four arguments go unchanged to the stored procedure parameters, and variableIDs is
        /// sent as a single string.
        /// </summary>
        public static AlertListItems GetAlertListItems(int companyid, string eligibleParty, int eligiblePartyID, string variableIDs)
        {
            return DataPortal.Fetch<AlertListItems>(new FilterCriteria(companyid, eligibleParty, eligiblePartyID, variableIDs));
        } // GetAlertListItems

        #endregion

        #region Data Access region:

        /// <summary>
        /// Loads a AlertListItems collection.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // IsReadOnly is cleared because the base list rejects Add otherwise, and notifications
            // are suppressed during the load. Both are restored after the connection is closed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        } // DataPortal_Fetch

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero turns off the command timeout, so a long-running query is waited on with no
                // limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetAlertListItems";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@EligibleParty", criteria.EligibleParty);
                cm.Parameters.AddWithValue("@EligiblePartyID", criteria.EligiblePartyID);
                cm.Parameters.AddWithValue("@VariableIDs", criteria.VariableIDs);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // AlertListItem reads its fields by column name, such as AlertID and
                        // AlertTypeID, so renaming a column in the procedure's result set breaks
                        // this mapping.
                        Add(AlertListItem.GetAlertListItem(dr));
                    }
                }
            }
        } // ExecuteFetch

        #endregion

        #region Criteria

        /// <summary>
        /// The data portal picks DataPortal_Fetch by this criteria type, and the class is
        /// serializable so the criteria can be carried with the fetch call.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID = 0;
            public string EligibleParty = string.Empty;
            public int EligiblePartyID = 0;
            public string VariableIDs = string.Empty;
            public FilterCriteria(int companyid, string eligibleParty, int eligiblePartyID, string variableIDs)
            {
                CompanyID = companyid;
                EligibleParty = eligibleParty;
                EligiblePartyID = eligiblePartyID;
                VariableIDs = variableIDs;
            }
        } // FilterCriteria

        #endregion
    } // AlertListItems
}
