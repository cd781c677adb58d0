/*
 * Holds a wholegood's rental cost items as a CSLA child list, filled one item per reader row and
 * saved inside the parent's transaction. Update deletes removed items first, then inserts new ones
 * and updates the rest, all with the same parent.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodRentalCosts : BusinessListBase<WholegoodRentalCosts, WholegoodRentalCost>
    {
        /// <summary>
        /// Applies MakeNew to every item still in the list; items in DeletedList are not touched.
        /// </summary>
        public void MakeNew()
        {
            foreach (WholegoodRentalCost w in this)
                w.MakeNew();
        }
        /// <summary>
        /// Called when a bound control adds a row; the item is put in the list before it is
        /// returned.
        /// </summary>
        protected override object AddNewCore()
        {
            WholegoodRentalCost wholegoodRentalCost = WholegoodRentalCost.NewWholegoodRentalCost();
            this.Add(wholegoodRentalCost);
            return wholegoodRentalCost;
        }

        #region Factory Methods

        internal static WholegoodRentalCosts NewWholegoodRentalCosts()
        {
            return new WholegoodRentalCosts();
        }

        internal static WholegoodRentalCosts GetWholegoodRentalCosts(SafeDataReader dr)
        {
            return new WholegoodRentalCosts(dr);
        }

        private WholegoodRentalCosts()
        {
            MarkAsChild();
        }

        private WholegoodRentalCosts(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // List change events are off while rows are added, so bound controls are not told once
            // per row.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
                this.Add(WholegoodRentalCost.GetWholegoodRentalCost(dr));
            this.RaiseListChangedEvents = true;
        }
        #endregion // Factory Methods
        #region Data Access

        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            this.RaiseListChangedEvents = false;

            // Deletions run before inserts and updates, and DeletedList is cleared afterwards so
            // the same items are not deleted again on the next save.
            foreach (WholegoodRentalCost obj in this.DeletedList)
                obj.DeleteSelf(tr);

            this.DeletedList.Clear();

            foreach (WholegoodRentalCost obj in this)
            {
                if (obj.IsNew)
                    obj.Insert(tr, parent);
                else
                    obj.Update(tr, parent);
            }

            this.RaiseListChangedEvents = true;
        }

        #endregion // Data Access
    }
}
