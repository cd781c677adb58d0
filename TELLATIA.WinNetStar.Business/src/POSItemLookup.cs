/*
 * Loads a read-only list of item rows for one customer through the CSLA data portal.
 * GetPOSItemLookup wraps the customer id in a FilterCriteria; DataPortal_Fetch opens the
 * connection, and ExecuteFetch calls the GetPOSItemLookup stored procedure and adds one
 * POSItemItem per reader row.
 */
using System;
using Csla;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class POSItemLookup : ReadOnlyListBase<POSItemLookup, POSItemItem>
    {

        #region Factory Methods

        private POSItemLookup() { }

        public static POSItemLookup GetPOSItemLookup(int customerid)
        {
            return DataPortal.Fetch<POSItemLookup>(new FilterCriteria(customerid));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are suppressed and the read-only lock is lifted only while rows
            // are added, then both are restored so callers get a locked list.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand command = cn.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "GetPOSItemLookup";
                // A timeout of zero makes ADO.NET wait indefinitely for the procedure.
                command.CommandTimeout = 0;
                command.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(command.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(POSItemItem.GetPOSItemItem(dr));
                    }
                }
            }
        }

        #endregion

        #region Nested Class (Filter Criteria)
        /// <summary>
        /// Serializable so the criteria can cross the data portal boundary.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int CustomerID;

            public FilterCriteria(int customerid)
            {
                CustomerID = customerid;
            }
        }
        #endregion

    }
}
