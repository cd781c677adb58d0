/*
 * Loads every alert lookup row from the GetAlertLookups stored procedure into a read-only list,
 * with no filtering. GetAlertLookupItems sends an empty FilterCriteria through the data portal,
 * and DataPortal_Fetch opens a connection. ExecuteFetch then adds one AlertLookupItem per row.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertLookupItem.cs - Provider methods to get alert lookup items such as Alert Types, Eligibility Types, Variable Types, etc.
    /// </summary>
    [Serializable()]
    public class AlertLookupItems : ReadOnlyListBase<AlertLookupItems, AlertLookupItem>
    {
        #region Factory methods region:

        private AlertLookupItems() { /* require use of factory method */ }

        public static AlertLookupItems GetAlertLookupItems()
        {
            return DataPortal.Fetch<AlertLookupItems>(new FilterCriteria());
        } // GetAlertLookupItems

        #endregion

        #region Data Access region:

        /// <summary>
        /// Loads a AlertLookupItems collection.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is briefly made writable so Add can work, with list-change events turned
            // off until loading ends.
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
                // No timeout is set here, so the command keeps the SqlCommand default, and no
                // parameters are added.
                cm.CommandText = "GetAlertLookups";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each AlertLookupItem takes its ID, AlertLookupType, AlertLookupCode and
                        // AlertLookupValue columns from the current row.
                        Add(AlertLookupItem.GetAlertLookupItem(dr));
                    }
                }
            }
        } // ExecuteFetch

        #endregion

        #region Criteria

        /// <summary>
        /// The criteria carries no data; it exists only so the data portal can route the fetch to
        /// DataPortal_Fetch(FilterCriteria).
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        } // FilterCriteria

        #endregion
    } // AlertLookupItems
}
