using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A child collection of time slips for one repair order. It is only created through the
    /// internal factories and is saved by its parent inside the parent's transaction.
    /// </summary>
    [Serializable()]
    public class ServiceTimeSlips : BusinessListBase<ServiceTimeSlips, ServiceTimeSlip>
    {
        #region Business Methods

        /// <summary>
        /// Gets the service time slip that was brought in by the employee and for the issue passed in.
        /// </summary>
        /// <param name="employeeID">The ID of the employee to look for.</param>
        /// <param name="serviceIssueID">The ID of the issue to look for.</param>
        /// <returns>The ServiceTimeSlip if the employee is on there or null if they aren't.</returns>
        public ServiceTimeSlip GetByEmployeeIDandServiceIssueID(int employeeID, int serviceIssueID)
        {
            foreach (ServiceTimeSlip ts in this)
            {
                // The non-short-circuit & evaluates both sides, which has no effect here because
                // both are plain property reads. The first match in list order is returned, so
                // duplicates after it are never seen.
                if (ts.EmployeeID == employeeID & ts.ServiceIssueID == serviceIssueID)
                    return ts;
            }
            return null;
        }

        /// <summary>
        /// Gets whether or not all of the time slips are void or not.  If all are void then
        /// returns true, otherwise returns false.
        /// </summary>
        public bool Voidable
        {
            get
            {
                // An empty list has no slip that isn't void, so it returns true.
                foreach (ServiceTimeSlip ts in this)
                {
                    if (!ts.IsVoid)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Marks every slip as new, so the next Update calls Insert for each of them and not
        /// Update. The rows they were loaded from are left in place.
        /// </summary>
        public void MakeNew()
        {
            foreach (ServiceTimeSlip ts in this)
            {
                ts.MakeNew();
            }
        }

        #endregion

        #region Custom Insert

        /// <summary>
        /// Grid and binding code that asks the list for a new row gets a fresh child slip added
        /// here.
        /// </summary>
        protected override object AddNewCore()
        {
            ServiceTimeSlip ts = ServiceTimeSlip.NewServiceTimeSlip();
            Add(ts);
            return ts;
        }

        #endregion

        #region Factory Methods

        internal static ServiceTimeSlips NewServiceTimeSlips()
        {
            ServiceTimeSlips c = new ServiceTimeSlips();
            return c;
        }

        internal static ServiceTimeSlips GetServiceTimeSlips(SafeDataReader dr)
        {
            ServiceTimeSlips c = new ServiceTimeSlips(dr);
            return c;
        }

        private ServiceTimeSlips()
        {
            // The list is a child, so it can't be saved on its own. Its parent has to call Update
            // with an open transaction.
            MarkAsChild();
        }

        private ServiceTimeSlips(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // List-changed events are turned off while rows are loaded, so bound controls get no
            // event for each added slip. An exception from the reader leaves them off.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(ServiceTimeSlip.GetServiceTimeSlip(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The order matters. Deletes run first, then inserts and updates, all on the same
        /// transaction, so a failure in any call lets the caller roll back the whole save.
        /// </summary>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            this.RaiseListChangedEvents = false;
            // Update deleted ServiceTimeSlip objects
            foreach (ServiceTimeSlip ts in DeletedList)
            {
                // DeleteSelf skips slips that were never saved or that aren't dirty.
                ts.DeleteSelf(tr);
            }
            // Now that they are deleted, remove them from memory too
            DeletedList.Clear();
            // Add/Update ServiceTimeSlip objects
            foreach (ServiceTimeSlip ts in this)
            {
                // A new slip that isn't dirty is skipped by Insert and never saved.
                if (ts.IsNew)
                {
                    ts.Insert(tr, parent);
                }
                else
                {
                    ts.Update(tr, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion

    }
}
