using System;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FleetCmtGrps (editable child list).<br/>
    /// This is a generated <see cref="FleetCmtGrps"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is child of <see cref="FleetTrx"/> object.<br/>
    /// The items of the collection are <see cref="FleetCmtGrp"/> objects.
    /// </remarks>
    [Serializable]
    public class FleetCmtGrps : BusinessListBase<FleetCmtGrps, FleetCmtGrp>
    {
        #region Factory Methods
        /// <summary>
        /// AddNew Method Override
        /// </summary>
        /// <returns>Ref to new object</returns>
        protected override object AddNewCore()
        {
            // Created through the factory, so the new grid row is a child with its rules already
            // checked.
            FleetCmtGrp item = FleetCmtGrp.NewFleetCmtGrp();
            Add(item);
            return item;
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="FleetCmtGrps"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="FleetCmtGrps"/> collection.</returns>
        internal static FleetCmtGrps NewFleetCmtGrps()
        {
            // Empty child list. It is saved only through FleetTrx.
            return new FleetCmtGrps();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="FleetCmtGrps"/> collection, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="FleetCmtGrps"/> collection.</returns>
        internal static FleetCmtGrps GetFleetCmtGrps(SafeDataReader dr)
        {
            // Reads every remaining row. The caller must position the reader on the comment result
            // set.
            return new FleetCmtGrps(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetCmtGrps"/> class from being created.
        /// </summary>
        private FleetCmtGrps()
        {

            // Use factory methods and do not use direct creation.

            // Show the framework that this is a child object
            MarkAsChild();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetCmtGrps"/> class from being created.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private FleetCmtGrps(SafeDataReader dr)
        {
            // Use factory methods and do not use direct creation.

            // Show the framework that this is a child object
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Fetch

        /// <summary>
        /// Loads all <see cref="FleetCmtGrp"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // List change events are off during the load, so bound controls refresh once at the
            // end.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                // Each row becomes a clean, old group.
                Add(FleetCmtGrp.GetFleetCmtGrp(dr));
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        #region Update

        /// <summary>
        /// Update all changes made to the <see cref="FleetCmtGrps"/> collection.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void Update(SqlConnection cn, FleetTrx parent)
        {
            // Events stay off while the children are saved.
            RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (var childObj in DeletedList)
            {
                // Deletes run first, so re-adding a removed group in the same edit does not
                // conflict.
                childObj.DeleteSelf(cn);
            }

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (FleetCmtGrp obj in this)
            {
                // New groups are inserted and old ones updated. Clean groups return at once.
                if (obj.IsNew)
                    obj.Insert(cn, parent);
                else
                    obj.Update(cn, parent);
            }

            // Events come back on after the save loop ends.
            RaiseListChangedEvents = true;
        }
        #endregion

    }
}
