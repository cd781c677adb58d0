/*
 * Reads, through the CSLA data portal, a read-only list of one wholegood's user-defined field
 * rows. GetWholegoodListUDF wraps the id in a FilterCriteria, and the portal routes that criteria
 * to DataPortal_Fetch. The fetch runs a stored procedure and turns each result row into one item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of units with their user-defined fields, as shown with a service document.
    /// </summary>
    [Serializable]
    public class WholegoodListUDF : ReadOnlyListBase<WholegoodListUDF, WholegoodItemUDF>
    {
        #region Factory Methods

        private WholegoodListUDF()
        { /* require use of factory methods */ }

        public static WholegoodListUDF GetWholegoodListUDF(int wholegoodid)
        {
            return DataPortal.Fetch<WholegoodListUDF>(new FilterCriteria(wholegoodid));
        }

        #endregion

        #region Data Access

        [Serializable]
        private class FilterCriteria
        {
            public int WholegoodID;

            public FilterCriteria(int wholegoodid)
            {
                WholegoodID = wholegoodid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is opened for adding and its change events are silenced only while rows are
            // loaded, then both are restored, so bound controls see no event per row. An id with
            // no rows leaves the list empty.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetWholegoodListUDF";
                    cm.Parameters.AddWithValue("@Wholegood_ID", criteria.WholegoodID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(WholegoodItemUDF.GetWholegoodItemUDF(dr));
                        }
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
