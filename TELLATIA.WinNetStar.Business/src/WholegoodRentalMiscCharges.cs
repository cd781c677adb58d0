/*
 * Holds the miscellaneous rental charges of one wholegood as a CSLA child list. The list is filled
 * row by row from a SafeDataReader, grows through AddNewCore, and is saved by Update inside the
 * parent's SqlTransaction. Update removes deleted items first, then inserts new items and updates
 * existing ones, passing the parent along so that inserts take its Id.
 */
using System;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodRentalMiscCharges : Csla.BusinessListBase<WholegoodRentalMiscCharges, WholegoodRentalMiscCharge>
    {
        /// <summary>
        /// Calling MakeNew on every item makes the next Update insert all of them as new rows under
        /// the parent passed then.
        /// </summary>
        public void MakeNew()
        {
            foreach (WholegoodRentalMiscCharge wholegoods in this)
                wholegoods.MakeNew();
        }

        /// <summary>
        /// Linear search that returns the first item with a matching DatabaseID, or null; unsaved
        /// items all have ID 0, so GetItem(0) returns the first of them.
        /// </summary>
        public WholegoodRentalMiscCharge GetItem(int id)
        {
            foreach (WholegoodRentalMiscCharge wholegoods in this)
            {
                if (wholegoods.DatabaseID == id)
                {
                    return wholegoods;
                }
            }

            return null;
        }

        /// <summary>
        /// Used by data binding's AddNew; the item comes from the child factory, so it is already
        /// marked as a child and has its rules checked.
        /// </summary>
        protected override object AddNewCore()
        {
            WholegoodRentalMiscCharge item = WholegoodRentalMiscCharge.NewWholegoodRentalMiscCharge();
            Add(item);
            return item;
        }


        #region Factory Methods

        internal static WholegoodRentalMiscCharges NewWholegoodRentalMiscCharges()
        {
            return new WholegoodRentalMiscCharges();
        }

        internal static WholegoodRentalMiscCharges GetWholegoodRentalMiscCharges(SafeDataReader dr)
        {
            return new WholegoodRentalMiscCharges(dr);
        }

        private WholegoodRentalMiscCharges()
        {
            /* require use of factory methods */
            MarkAsChild();
        }

        private WholegoodRentalMiscCharges(SafeDataReader dr)
        {
            /* require use of factory methods */
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // value properties
            RaiseListChangedEvents = false;
            // Each Read moves to the next row of the current result set, and the loop ends when
            // the rows run out, so an empty result leaves the list empty; list-changed events are
            // off meanwhile, so bound controls get no notice per row.
            while (dr.Read())
                Add(WholegoodRentalMiscCharge.GetWholegoodRentalMiscCharge(dr));
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Data Access

        internal void Update(System.Data.SqlClient.SqlTransaction tr, Wholegood parent)
        {
            // update (thus deleting) any deleted child objects
            RaiseListChangedEvents = false;
            // Deletes run before inserts and updates in the same transaction; clearing DeletedList
            // afterwards keeps them from being deleted again on the next save.
            foreach (WholegoodRentalMiscCharge item in DeletedList)
            {
                item.DeleteSelf(tr);
            }

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (WholegoodRentalMiscCharge item in this)
            {
                // IsNew chooses Insert or Update, and each of them returns at once when its item
                // is not dirty.
                if (item.IsNew)
                {
                    item.Insert(tr, parent);
                }
                else
                {
                    item.Update(tr, parent);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
