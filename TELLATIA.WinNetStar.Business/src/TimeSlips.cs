/*
 * Loads a read-only list of time slips from one of three stored procedures, chosen by which
 * criteria fields are nonzero. Each static factory fills a private criteria object and hands it to
 * DataPortal.Fetch, which reaches DataPortal_Fetch. That method opens a connection and transaction
 * and unlocks the list. ExecuteFetch then picks the procedure, binds its parameters and adds one
 * TimeSlip per returned row. After a successful load, DataPortal_Fetch locks the list again.
 */
using Csla;
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// TimeSlips (read only list).
    /// </summary>
    [Serializable]
    public class TimeSlips : ReadOnlyListBase<TimeSlips, TimeSlip>
    {
        #region !  Factory Methods  !
        private TimeSlips()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="TimeSlips"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="TimeSlips"/> collection.</returns>
        public static TimeSlips GetTimeSlips(int companyid, int employeeid, DateTime datefrom, DateTime dateto, 
            int categoryid, int taskid, bool opentimeslipsonly, string datetype, bool unbilledtimeslipsonly, bool displaycostdata)
        {
            // Passes zero for both location and document, so ExecuteFetch takes the GetTimeSlips
            // branch. The unbilledtimeslipsonly argument arrives there as
            // @UnbilledROTimeSlipsOnly.
            return DataPortal.Fetch<TimeSlips>(new FilterCriteria(companyid, 0, employeeid, datefrom, dateto, categoryid, taskid,
                0, opentimeslipsonly, datetype, unbilledtimeslipsonly, displaycostdata));
        }
        public static TimeSlips GetTimeSlipsForEmployee(int companyid, int locationid, int employeeid)
        {
            // Only locationid and employeeid reach the procedure, and only when locationid is
            // nonzero. For example, (5, 3, 7) runs GetTimeSlipsForEmployee with @LocationID 3 and
            // @EmployeeID 7. With locationid 0, the call falls into GetTimeSlips with company 5,
            // employee 7, both dates set to now and an empty date type.
            return DataPortal.Fetch<TimeSlips>(new FilterCriteria(companyid, locationid, employeeid, DateTime.Now, DateTime.Now, 0, 0,
                0, false, "", false,true));
        }
        public static TimeSlips GetTimeSlipsForDocument(int documentid, bool displaycostdata)
        {
            // Company, location and employee are zero, and only documentid and displaycostdata
            // matter because the document procedure takes just @DocumentID and @DisplayCostData.
            return DataPortal.Fetch<TimeSlips>(new FilterCriteria(0, 0, 0, DateTime.Now, DateTime.Now, 0, 0, 
                documentid, false,"", false, displaycostdata));
        }
        #endregion

        #region ! Data Access (readonly list, no update or insert)!

        /// <summary>
        /// Serializable because the data portal may serialize the criteria when passing it to
        /// DataPortal_Fetch.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int CompanyID;
            public int LocationID;
            public int EmployeeID;
            public DateTime DateFrom;
            public DateTime DateTo;
            public int CategoryID;
            public int TaskID;
            public int DocumentID;
            public bool OpenTimeSlipsOnly;
            public bool UnbilledROTimeSlipsOnly;
            public string DateType;
            public bool DisplayCostData;

            /// <summary>
            /// The argument order differs from the field order, with documentid placed between
            /// taskid and opentimeslipsonly. Positional callers must match this order, because the
            /// adjacent ints and bools would still compile if swapped.
            /// </summary>
            public FilterCriteria(int companyid, int locationid, int employeeid, 
                DateTime datefrom, DateTime dateto, int categoryid, int taskid, int documentid, bool opentimeslipsonly, string datetype, bool unbilledtimeslipsonly, bool displaycostdata)
            {
                CompanyID = companyid;
                LocationID = locationid;
                EmployeeID = employeeid;
                DateFrom = datefrom;
                DateTo = dateto;
                CategoryID = categoryid;
                TaskID = taskid;
                DocumentID = documentid;
                OpenTimeSlipsOnly = opentimeslipsonly;
                DateType = datetype;
                UnbilledROTimeSlipsOnly = unbilledtimeslipsonly;
                DisplayCostData = displaycostdata;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are switched off and the list is unlocked so Add works during the load
            // without raising one list-change notification per row. Both settings are restored
            // after a successful fetch.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The read runs inside a transaction that is committed on success. On any
                // exception it is rolled back and the exception is rethrown, so the caller
                // receives the original error.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlTransaction tr, FilterCriteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of zero removes the limit, so a slow procedure is waited on
                // indefinitely.
                cm.CommandTimeout = 0;
                // DocumentID is checked before LocationID, so a nonzero DocumentID always selects
                // GetTimeSlipsByDoc and every other filter but DisplayCostData is ignored.
                if (criteria.DocumentID!= 0)
                {
                    cm.CommandText = "GetTimeSlipsByDoc";
                    cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
                    cm.Parameters.AddWithValue("@DisplayCostData", criteria.DisplayCostData);
                }
                else
                {
                    // With no document, a nonzero LocationID selects the employee procedure. A
                    // zero LocationID selects the fully filtered GetTimeSlips, which ignores
                    // LocationID.
                    if (criteria.LocationID == 0)
                    {
                        cm.CommandText = "GetTimeSlips";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@DateFrom", criteria.DateFrom);
                        cm.Parameters.AddWithValue("@DateTo", criteria.DateTo);
                        cm.Parameters.AddWithValue("@EmployeeID", criteria.EmployeeID);
                        cm.Parameters.AddWithValue("@CategoryID", criteria.CategoryID);
                        cm.Parameters.AddWithValue("@TaskID", criteria.TaskID);
                        cm.Parameters.AddWithValue("@OpenTimeslipsOnly", criteria.OpenTimeSlipsOnly);
                        cm.Parameters.AddWithValue("@DateType", criteria.DateType);
                        cm.Parameters.AddWithValue("@UnbilledROTimeSlipsOnly", criteria.UnbilledROTimeSlipsOnly);
                        cm.Parameters.AddWithValue("@DisplayCostData", criteria.DisplayCostData);
                    }
                    else
                    {
                        cm.CommandText = "GetTimeSlipsForEmployee";
                        cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                        cm.Parameters.AddWithValue("@EmployeeID", criteria.EmployeeID);

                    }
                }
                // SafeDataReader returns default values in place of database nulls when
                // TimeSlip.GetTimeSlip reads each row.
                using (var dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are added in the order the procedure returns them. An empty result
                        // leaves an empty list.
                        this.Add(TimeSlip.GetTimeSlip(dr));
                    }
                }
            }
        }

        #endregion
    }
}
