using System;
using Csla;
using Csla.Data;
using System.Security.Principal;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This is a generated base class of <see cref="ServiceComplaintOpCodes"/> business object.
	/// A generic collection of - <see cref="ServiceComplaintOpCode"/> objects.
	/// This class is a child collection which is a child of parent object class
	/// <see cref="ServiceComplaintCode"/>class.
	/// </summary>
	[Serializable] 
	public class ServiceComplaintOpCodes : BusinessListBase<ServiceComplaintOpCodes, ServiceComplaintOpCode>
	{

        #region Overrides

        /// <summary>
        /// Creates a new <see cref="ServiceComplaintOpCode"/> object and adds it to the collection.
        /// </summary>
        /// <returns>The new <see cref="ServiceComplaintOpCode"/> object.</returns>
        protected override object AddNewCore()
        {
            // Binding calls this when a grid adds a row. The new item goes straight into the list
            // and is saved on the parent's next save.
            ServiceComplaintOpCode item = ServiceComplaintOpCode.NewServiceComplaintOpCode();
            Add(item);
            return item;
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceComplaintOpCodes"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ServiceComplaintOpCodes()
        {
            /* Prevent direct creation */
            // show the framework that this is a child object
            MarkAsChild();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceComplaintOpCodes"/> class.
        /// </summary>
        /// <remarks>Loads the collection from the given SafeDataReader.</remarks>
        /// <param name="dr">The SafeDataReader.</param>
        private ServiceComplaintOpCodes(SafeDataReader dr)
        {
            // show the framework that this is a child object
            MarkAsChild();
            Fetch(dr);
        }
		/// <summary>
		/// Factory method. Creates a new <see cref="ServiceComplaintOpCodes"/> collection.
		/// </summary>
		/// <returns>A reference to the created <see cref="ServiceComplaintOpCodes"/> collection.</returns>
		internal static ServiceComplaintOpCodes NewServiceComplaintOpCodes()
		{
			return new ServiceComplaintOpCodes();
		}

        /// <summary>
        /// Factory method. Loads a <see cref="ServiceComplaintOpCodes"/> collection.
        /// </summary>
        /// <param name="dr">dr.</param>
        /// <returns>A reference to the fetched <see cref="ServiceComplaintOpCodes"/> collection.</returns>
        internal static ServiceComplaintOpCodes GetServiceComplaintOpCodes(SafeDataReader dr)
		{
			
			return new ServiceComplaintOpCodes(dr);
		}

		#endregion
		#region Data Access
 
		/// <summary>
        /// Adds an object loaded from the current row of the reader to the collection.
		/// </summary>
        /// <remarks> 
        /// Called by the parent object while it is fetched. This method adds a new 
        /// <see cref="ServiceComplaintOpCode"/> object to the list.
        /// DOES NOT insert new record into the database.
        /// </remarks>
		/// <param name="dr">SafeDataReader.</param>
        internal void AddOnFetch(SafeDataReader dr)
        {
            // Unlike Fetch, this does not read from the reader. The caller moves to each row and
            // calls this once per row.
            Add(ServiceComplaintOpCode.GetServiceComplaintOpCode(dr));
        }
		/// <summary>
        /// Called by Business Object when Factory method call for initializes a new instance 
        /// <see cref="ServiceComplaintOpCodes"/> collection.
		/// </summary>
		/// <param name="dr">The SafeDataReader.</param>
		private void Fetch(SafeDataReader dr)
		{
			// Disable RaiseListChangedEvents so we don't generate unwanted events
            // as we populate the collection using Add
           
            RaiseListChangedEvents = false;
			// Reads to the end of the current result set. A reader shared with other result sets
			// must be moved on with NextResult by the caller.
			while (dr.Read())
			{
                Add(ServiceComplaintOpCode.GetServiceComplaintOpCode(dr));
			}
 
            RaiseListChangedEvents = true;
        }
        /// <summary>
        /// Called from the parent object during Database Update operation.
        /// Iterate the collection and call for update, insert or delete based on the
        /// object status.
        /// </summary>
        /// <param name="cn">The SqlConnection object.</param>
        /// <param name="parent">The parent object <see cref="ServiceComplaintCode"/>.</param>
        internal void Update(SqlConnection cn, ServiceComplaintCode parent)
        {
            // Disable RaiseListChangedEvents so we don't generate unwanted events
            RaiseListChangedEvents = false;
            // remove all deleted child objects
            foreach (ServiceComplaintOpCode Item in DeletedList)
            {
                // Deletions run before inserts and updates, so a re-added item with the same key
                // does not clash with the row it replaces.
                Item.DeleteSelf(cn);
            }
            // Empty the deleted objects' collection
           
            DeletedList.Clear();
            // loop through list of child objects and save changes
            foreach (ServiceComplaintOpCode Item in this)
            {
                // New items are inserted under the parent's current DatabaseId. Existing ones are
                // updated, and their own Update is expected to skip them when they are clean.
                if (Item.IsNew)
                {
                    Item.Insert(cn, parent);
                }
                else
                {
                    Item.Update(cn, parent);
                }
            }
            // Enable RaiseListChangedEvents
            
            RaiseListChangedEvents = true;
        }

		#endregion
	}
}
