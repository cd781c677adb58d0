using System;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FleetItems (editable child list).<br/>
    /// This is a generated <see cref="FleetItems"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is child of <see cref="FleetTrx"/> object.<br/>
    /// The items of the collection are <see cref="FleetItem"/> objects.
    /// </remarks>
    [Serializable]
    public class FleetItems : BusinessListBase<FleetItems, FleetItem>
    {
        #region Factory Methods
        /// <summary>
        /// AddNew Method Override
        /// </summary>
        /// <returns>Ref to new object</returns>
        protected override object AddNewCore()
        {
            // The item is created through the factory so it is marked as a child and its rules
            // have already run. A new grid row starts invalid because Detailid is empty.
            FleetItem item = FleetItem.NewFleetItem();
            Add(item);
            return item;
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="FleetItems"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="FleetItems"/> collection.</returns>
        internal static FleetItems NewFleetItems()
        {
            // Empty list marked as a child. It is saved only through its parent FleetTrx.
            return new FleetItems();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="FleetItems"/> collection, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="FleetItems"/> collection.</returns>
        internal static FleetItems GetFleetItems(SafeDataReader dr)
        {
            // Reads every remaining row of the reader. The caller must position it on the
            // FleetItem result set.
            return new FleetItems(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetItems"/> class from being created.
        /// </summary>
        private FleetItems()
        {

            // Use factory methods and do not use direct creation.

            // Show the framework that this is a child object
            MarkAsChild();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetItems"/> class from being created.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private FleetItems(SafeDataReader dr)
        {
            // Use factory methods and do not use direct creation.

            // Show the framework that this is a child object
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Fetch

        /// <summary>
        /// Loads all <see cref="FleetItem"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // List change events are off while loading, so bound grids are not refreshed once per
            // row. They are switched back on after the last row.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                // Each row becomes a clean, old item with its rules checked.
                Add(FleetItem.GetFleetItem(dr));
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        #region Update

        /// <summary>
        /// Update all changes made to the <see cref="FleetItems"/> collection.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void Update(SqlConnection cn, FleetTrx parent)
        {
            // Events stay off while items are saved, so MarkOld on each item does not redraw bound
            // controls.
            RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (var childObj in DeletedList)
            {
                // Deletes run before inserts and updates, so a row removed and re-added in the
                // same edit does not clash in the database.
                childObj.DeleteSelf(cn);
            }

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (FleetItem obj in this)
            {
                // New items are inserted and old ones updated. Each call returns at once if the
                // item is not dirty.
                if (obj.IsNew)
                    obj.Insert(cn, parent);
                else
                    obj.Update(cn, parent);
            }

            // Events come back on only after every child has been saved.
            RaiseListChangedEvents = true;
        }
        #endregion

    }
}
