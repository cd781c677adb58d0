using System;
using System.Data.SqlClient;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A self loading read-write Service Complaint collection object
    /// </summary>
    [Serializable()]
    public class ServiceComplaints : Csla.BusinessListBase<ServiceComplaints, ServiceComplaint>
    {
        #region Business Methods

        /// <summary>
        /// A public find method to locate a specific complaint in the collection.
        /// </summary>
        /// <param name="id">The complaint's id.</param>
        /// <returns>The item matching the id.</returns>
        public ServiceComplaint GetItem(int id)
        {
            // Returns the first match in list order, or null when no item has that id. Unsaved
            // items with id 0 can match an id of 0.
            foreach (ServiceComplaint to in this)
            {
                if (to.ServicecomplaintId == id)
                    return to;
            }
            return null;
        }

        /// <summary>
        /// Returns the first item with the given complaint number, or null. Duplicate numbers are
        /// not rejected, so later duplicates are never found.
        /// </summary>
        public ServiceComplaint GetItemByComplaintNumber(int complaintNumber)
        {
            foreach (ServiceComplaint to in this)
            {
                if (to.ComplaintNumber == complaintNumber)
                {
                    return to;
                }
            }
            return null;
        }


        #endregion

        #region Factory Methods

        /// <summary>
        /// Add a new item to the collection.
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            // New items are created through the child factory and added immediately, so a bound
            // grid sees the row at once.
            ServiceComplaint item = ServiceComplaint.NewServiceComplaint();
            Add(item);
            return item;
        }

        /// <summary>
        /// Create a new ServiceComplaints list
        /// </summary>
        /// <returns>The ServiceComplaints list</returns>
        internal static ServiceComplaints NewServiceComplaints()
        {
            return new ServiceComplaints();
        }

        /// <summary>
        /// Create a ServiceComplaints list from the database
        /// </summary>
        /// <param name="dr">The reader object</param>
        /// <returns>The ServiceComplaints list</returns>
        internal static ServiceComplaints GetServiceComplaints(Csla.Data.SafeDataReader dr)
        {
            return new ServiceComplaints(dr);
        }


        /// <summary>
        /// Mark as a child and make a blank request collection
        /// </summary>
        private ServiceComplaints()
        {
            // A child list is saved only through its parent's Update call with the parent's
            // transaction.
            MarkAsChild();
        }

        /// <summary>
        /// Mark as a child and fill it from the reader
        /// </summary>
        /// <param name="dr">The reader object</param>
        private ServiceComplaints(Csla.Data.SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Load the collection from the database
        /// </summary>
        /// <param name="dr">Reader object</param>
        void Fetch(Csla.Data.SafeDataReader dr)
        {
            // List-changed events are turned off during the bulk load so bound controls are not
            // refreshed once per row.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                // Reads until the reader is exhausted. An empty result gives an empty list.
                this.Add(ServiceComplaint.GetServiceComplaint(dr));
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Update the collection in the database
        /// </summary>
        /// <param name="tr">database transaction</param>
        /// <param name="parent">parent ServiceDocument</param>
        internal void Update(SqlTransaction tr, ServiceDocument parent)
        {
            // Events stay off while children are saved so that state changes do not refresh bound
            // controls mid-save.
            this.RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (ServiceComplaint obj in DeletedList)
                obj.DeleteSelf(tr);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (ServiceComplaint obj in this)
            {
                // Each child chooses insert or update from its own new flag, and receives the
                // parent for its foreign key.
                if (obj.IsNew)
                {
                    obj.Insert(tr, parent);
                }
                else
                {
                    obj.Update(tr, parent);
                }
            }
            this.RaiseListChangedEvents = true;

        }
        #endregion
    }
}
