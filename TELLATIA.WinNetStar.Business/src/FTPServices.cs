/*
 * Loads the service entries for one service name and location through the CSLA data portal. The
 * factory wraps both values in FilterCriteria, DataPortal_Fetch opens a connection, and
 * ExecuteFetch runs the stored procedure and turns each row into an FTPServiceItem. The list is
 * unlocked only while it is filled and is read-only afterwards, so callers cannot add or remove
 * entries.
 */
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of the FTP / web service entries configured for one service name and
    /// location; built only through GetFTPServicesByServiceAndLocationID.
    /// </summary>
    [Serializable]
    public class FTPServices : Csla.ReadOnlyListBase<FTPServices, FTPServiceItem>
    {
        /// <summary>
        /// Serializable because the data portal may carry the criteria to another process before
        /// the fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public String ServiceName;
            public Int32 LocationID;

            public FilterCriteria(string serviceName, int locationID)
            {
                this.ServiceName = serviceName;
                this.LocationID = locationID;
            }
        }

        private FTPServices()
        {
            // require use of factory methods
        }

        public static FTPServices GetFTPServicesByServiceAndLocationID(string serviceName, int locationID)
        {
            return Csla.DataPortal.Fetch<FTPServices>(new FilterCriteria(serviceName, locationID));
        }

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-change events are held back so bound controls are not told about each row.
            // IsReadOnly must be false here or Add would be refused.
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
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // No CommandTimeout is set, so the SqlCommand default limit applies.
                cm.CommandText = "GetFTPServicesByServiceAndLocationID";
                cm.Parameters.AddWithValue("@ServiceName", criteria.ServiceName);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);

                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    // A result with no rows leaves the list empty rather than failing.
                    while (dr.Read())
                    {
                        this.Add(FTPServiceItem.GetFTPServiceItem(dr));
                    }
                }
            }
        }
        #endregion
    }
}
