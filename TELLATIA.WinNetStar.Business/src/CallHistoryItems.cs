/*
 * Holds a list of CallHistoryItem children that is loaded by a filter and saved back as one batch.
 * GetCallHistoryItems sends a FilterCriteria through the data portal to DataPortal_Fetch, which
 * runs the GetCallHistory procedure and turns each result row into a child with
 * CallHistoryItem.GetCallHistoryItem. DataPortal_Update opens one connection and hands it to every
 * child: items in DeletedList are deleted first, then each remaining item is inserted or updated
 * according to IsNew. List-changed events are switched off while either pass runs and switched
 * back on afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region CallHistoryItems class

    /// <summary>
    /// CallHistoryItems (Editable).<br/>
    /// This is a generated <see cref="CallHistoryItems"/> business object.
    /// </summary>
	[Serializable()]
    public class CallHistoryItems : BusinessListBase<CallHistoryItems, CallHistoryItem>
    {
        #region Business Methods

        /// <summary>
        /// Scans the list in order, requiring all three key parts to match under ordinal string
        /// equality, and returns the first match or null. For example, ("A1", "100", "200") finds
        /// only an item whose Id, caller number and called number are exactly those strings.
        /// </summary>
        public CallHistoryItem FindByID(string id, string callerPhoneNumber, string calledPhoneNumber)
        {
            foreach (CallHistoryItem item in this)
                if (item.Id == id && item.CallerPhoneNumber == callerPhoneNumber && item.CalledPhoneNumber == calledPhoneNumber)
                    return item;

            return null;
        }
        #endregion

        #region Factory Methods

        private CallHistoryItems()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Factory method. Creates a new <see cref="CallHistoryItems"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="CallHistoryItems"/> collection.</returns>
        public static CallHistoryItems NewCallHistoryItems()
        {
            // Builds an empty list directly, with no data portal call and no database access.
            return new CallHistoryItems();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="CallHistoryItems"/> collection, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="CallHistoryItems"/> collection.</returns>
        public static CallHistoryItems GetCallHistoryItems(string employeeName, DateTime startDate, DateTime endDate, int customerID, string callerName, string callerPhoneNumber)
        {
            // All six filter values are passed unchanged as parameters to the GetCallHistory
            // procedure.
            return DataPortal.Fetch<CallHistoryItems>(new FilterCriteria(employeeName, startDate, endDate, customerID, callerName, callerPhoneNumber));
        }

        #endregion

        #region Data Access Methods

        [Transactional(TransactionalTypes.Manual)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // With notifications off, adding many rows raises no per-item list-changed event;
            // notifications come back on once the connection has closed.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCallHistory";
                // A CommandTimeout of 0 lets the query run with no time limit.
                cm.CommandTimeout = 0;

                cm.Parameters.AddWithValue("@EmployeeName", criteria.EmployeeName);
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                cm.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                cm.Parameters.AddWithValue("@CallerName", criteria.CallerName);
                cm.Parameters.AddWithValue("@CallerPhoneNumber", criteria.CallerPhoneNumber);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // The child reads the row the reader is currently on and comes back marked
                        // existing and unchanged.
                        Add(CallHistoryItem.GetCallHistoryItem(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="CallHistoryItems"/> collection.
        /// </summary>
        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before inserts and updates, all on the same connection. DeletedList
                // is then cleared, so removed items are not deleted again on the next save.
                foreach (CallHistoryItem item in DeletedList)
                    item.DeleteSelf(cn);

                DeletedList.Clear();

                // IsNew chooses the call: new items go to Insert and loaded items go to Update,
                // and each of those returns without a database call when the item is unchanged.
                foreach (CallHistoryItem item in this)
                {
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }

            RaiseListChangedEvents = true;
        }

        #endregion

        #region Nested FilterCriteria class

        /// <summary>
        /// Serializable so it can travel to a remote data portal, which picks DataPortal_Fetch by
        /// matching this parameter type.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public string EmployeeName = string.Empty;
            public DateTime StartDate;
            public DateTime EndDate;
            public int CustomerID;
            public string CallerName;
            public string CallerPhoneNumber;

            /// <summary>
            /// Criteria Class Constructor
            /// </summary>
            public FilterCriteria(string employeeName,
                DateTime startDate,
                DateTime endDate,
                int customerid,
                string callername,
                string callerphonenumber)
            {
                EmployeeName = employeeName;
                StartDate = startDate;
                EndDate = endDate;
                CustomerID = customerid;
                CallerName = callername;
                CallerPhoneNumber = callerphonenumber;
            }
        }

        #endregion
    }

    #endregion

}
