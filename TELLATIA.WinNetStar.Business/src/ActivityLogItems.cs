using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ActivityLogItems (read only list).<br/>
    /// This is a generated <see cref="ActivityLogItems"/> business object.
    /// This class is a root collection.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="ActivityLogItem"/> objects.
    /// Name of the Stored Procedure called is GetActivityLogRecords
    /// </remarks>
    [Serializable]
    public class ActivityLogItems : Csla.ReadOnlyListBase<ActivityLogItems, ActivityLogItem>
    {
        #region Constructors
        /// <summary>
        /// Private, so instances come only from GetActivityLogItems through the data portal.
        /// </summary>
        private ActivityLogItems() { }// require use of factory method
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="ActivityLogItems" /> collection.
        /// </summary>
        public static ActivityLogItems GetActivityLogItems(int documentReferenceID, DateTime start, DateTime end, Boolean warrantyLinesOnly, int companyID)
        {
            // All filters go straight to GetActivityLogRecords. No range check is made here, so a
            // start later than the end is left to the procedure.
            return Csla.DataPortal.Fetch<ActivityLogItems>(new FilterCriteria(documentReferenceID, start, end, warrantyLinesOnly, companyID));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="ActivityLogItems"/> collection from the database.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Notifications are off and the list is writable only while it loads, and it is
            // read-only again afterwards. If the fetch throws, neither flag is restored on this
            // instance.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Method called by <see cref="DataPortal_Fetch"/> to load a <see cref="ActivityLogItems"/> collection from the database.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        /// <param name="criteria">The fetch criteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            // Build the command
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetActivityLogRecords";
                // No timeout, since history over a wide date range can take long to return.
                cmd.CommandTimeout = 0;

                // Parameters
                cmd.Parameters.AddWithValue("@DocumentReferenceID", criteria.DocumentReferenceID);
                cmd.Parameters.AddWithValue("@Start", criteria.Start);
                cmd.Parameters.AddWithValue("@End", criteria.End);
                cmd.Parameters.AddWithValue("@WarrantyLinesOnly", criteria.WarrantyLinesOnly);
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                // connect to databse and fill datareader cls collections
                using (var safe = new Csla.Data.SafeDataReader(cmd.ExecuteReader()))
                    while (safe.Read())
                        this.Add(ActivityLogItem.GetActivityLogItem(safe));
            }
        }

        #endregion

        #region Nested Class FilterCriteria
        /// <summary>
        /// Serializable because the criteria cross the data portal to the fetch.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int DocumentReferenceID;
            public DateTime Start;
            public DateTime End;
            public Boolean WarrantyLinesOnly;
            public int CompanyID;
            public FilterCriteria(int documentReferenceID, DateTime start, DateTime end, Boolean warrantyLinesOnly, int companyID)
            {
                DocumentReferenceID = documentReferenceID;
                Start = start;
                End = end;
                WarrantyLinesOnly = warrantyLinesOnly;
                CompanyID = companyID;
            }
        }

        #endregion
    }
}
