/*
 * Holds the rental revenue credits of one wholegood as a CSLA child list. The list is filled row
 * by row from a SafeDataReader, grows through AddNewCore, and is saved by Update inside the
 * parent's SqlTransaction. Update deletes removed items first, then inserts new items and updates
 * existing ones, passing the parent so that inserts take its Id.
 */
using System;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodRentalRevenueCredits : Csla.BusinessListBase<WholegoodRentalRevenueCredits, WholegoodRentalRevenueCredit>
    {
        /// <summary>
        /// Calling MakeNew on every item makes the next Update insert all of them as new rows under
        /// the parent passed then.
        /// </summary>
        public void MakeNew()
        {
            foreach (WholegoodRentalRevenueCredit wholegoodRentalRevenueCredit in this)
                wholegoodRentalRevenueCredit.MakeNew();
        }

        /// <summary>
        /// Used by data binding's AddNew; the factory returns a child object whose rules are
        /// already checked.
        /// </summary>
        protected override object AddNewCore()
        {
            WholegoodRentalRevenueCredit item = WholegoodRentalRevenueCredit.NewWholegoodRentalRevenueCredit();
            Add(item);
            return item;
        }

        #region Factory Methods
        internal static WholegoodRentalRevenueCredits NewWholegoodRentalRevenueCredits()
        {
            return new WholegoodRentalRevenueCredits();
        }

        internal static WholegoodRentalRevenueCredits GetWholegoodRentalRevenueCredits(SafeDataReader dr)
        {
            return new WholegoodRentalRevenueCredits(dr);
        }

        private WholegoodRentalRevenueCredits()
        {
            /* require use of factory methods */
            MarkAsChild();
        }

        private WholegoodRentalRevenueCredits(SafeDataReader dr)
        {
            /* require use of factory methods */
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // value properties
            RaiseListChangedEvents = false;
            // Reads until the current result set runs out, so an empty result leaves the list
            // empty; list-changed events are off meanwhile, so bound controls get no notice per
            // row.
            while (dr.Read())
                Add(WholegoodRentalRevenueCredit.GetWholegoodRentalRevenueCredit(dr));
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
            foreach (WholegoodRentalRevenueCredit item in DeletedList)
            {
                item.DeleteSelf(tr);
            }

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (WholegoodRentalRevenueCredit item in this)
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
