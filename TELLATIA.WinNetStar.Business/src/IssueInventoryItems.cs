/*
 * Loads a read-only list of IssueInventoryItem objects for one location through the CSLA data
 * portal. GetIssueInventoryItems wraps the location id in FilterCriteria and passes it to
 * DataPortal.Fetch, which reaches DataPortal_Fetch. That method opens a connection and hands it to
 * ExecuteFetch, which runs the GetIssueInventoryItems stored procedure and builds one child item
 * per returned row. The list is unlocked and stops raising change events only while it is being
 * filled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class IssueInventoryItems : ReadOnlyListBase<IssueInventoryItems, IssueInventoryItem>
    {
        #region Factory Methods



        private IssueInventoryItems() { /* Require use of factory methods */ }

        public static IssueInventoryItems GetIssueInventoryItems(int locationid)
        {
            return DataPortal.Fetch<IssueInventoryItems>(new FilterCriteria(locationid));
        }
        #endregion
        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public FilterCriteria(int locationid)
            {

                LocationID = locationid;
            }
        }
        /// <summary>
        /// Reached through the data portal with the criteria passed by the factory method.
        /// IsReadOnly is lifted so Add can be used during the load, then restored once the
        /// connection is closed.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetIssueInventoryItems";
                // A timeout of zero lets the stored procedure run without an ADO.NET time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                // Each row is handed to the child factory, which reads its own columns from the
                // current position of the reader.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(IssueInventoryItem.GetIssueInventoryItem(dr));
                    }

                }
            }
        }

        #endregion

    }
}
