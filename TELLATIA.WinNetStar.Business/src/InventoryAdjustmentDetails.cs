/*
 * Holds an inventory adjustment's detail lines as a CSLA child list, loads them from a reader and
 * saves them in the header's transaction. The header creates it empty or from its detail result
 * set. Its Update first deletes removed lines, then inserts new lines and updates the rest,
 * passing the header as parent.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    using Csla;
    using Csla.Data;

    [Serializable()]
    public partial class InventoryAdjustmentDetails : BusinessListBase<InventoryAdjustmentDetails, InventoryAdjustmentDetail>
    {
        #region " Business Methods "

        /// <summary>
        /// True when any one detail is read-only; an empty list is not read-only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                foreach (InventoryAdjustmentDetail i in this)
                {
                    if (i.ReadOnly)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Adds a new InventoryAdjustmentDetail
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            // Used by data binding's AddNew: builds a detail through its factory, adds it to the
            // list, and returns it to the binding source.
            InventoryAdjustmentDetail item = InventoryAdjustmentDetail.NewInventoryAdjustmentDetail();
            Add(item);
            return item;
        }

        #endregion " Business Methods "

        #region " Factory Methods "

        internal static InventoryAdjustmentDetails NewInventoryAdjustmentDetails()
        {
            return new InventoryAdjustmentDetails();
        }

        internal static InventoryAdjustmentDetails GetInventoryAdjustmentDetails(SafeDataReader dr)
        {
            return new InventoryAdjustmentDetails(dr);
        }

        /// <summary>
        /// Marked as a child so the list is saved only through the header's UpdateChildren.
        /// </summary>
        private InventoryAdjustmentDetails()
        { 
            /* require use of factory method */
            MarkAsChild();
        }

        private InventoryAdjustmentDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region " Data Access "

        private void Fetch(SafeDataReader dr)
        {
            // load the child objects
            RaiseListChangedEvents = false;
            // List-change events are off while loading, and each remaining row of the current
            // result set becomes one detail until Read returns false.
            while (dr.Read())
            {
                Add(InventoryAdjustmentDetail.GetInventoryAdjustmentDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, InventoryAdjustment parent)
        {
            // Events stay off while saving, so binding sees no list changes during the loops.
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (InventoryAdjustmentDetail i in DeletedList)
            {
                // Removed details are deleted first, then the deleted list is cleared so the next
                // save does not delete them again.
                i.DeleteSelf(tr); 
            }
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (InventoryAdjustmentDetail i in this)
            {
                // New details are inserted and the others updated; each call gets the same
                // transaction and the header.
                if (i.IsNew)
                {
                    i.Insert(tr, parent);
                }
                else
                {
                    i.Update(tr, parent);
                }
            }
            RaiseListChangedEvents = true;

        }

        #endregion

   }
}
