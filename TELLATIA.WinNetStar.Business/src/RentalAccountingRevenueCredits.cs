using System;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Csla;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla.Serialization;
using Csla.Serialization.Mobile;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// RentalAccountingRevenueCredits (An editable child list of <see cref="RentalAccountingRevenueCredit"/>).<br />
    /// This is a generated <see cref="RentalAccountingRevenueCredits"/> business object.
    /// </summary>
    /// <remarks>
    /// This collection is part of the parent <see cref="RentalAccountingTemplate"/> business object.
    /// The items of the collection do not have a parent reference set to their containing object.
    /// </remarks>
    [Serializable()]
    public class RentalAccountingRevenueCredits : BusinessListBase<RentalAccountingRevenueCredits, RentalAccountingRevenueCredit>
    {
        #region Factory Methods

        /// <summary>
        /// New rows added through list binding are created as child objects and added before they
        /// are returned to the binding source.
        /// </summary>
        protected override object AddNewCore()
        {
            RentalAccountingRevenueCredit item = RentalAccountingRevenueCredit.NewRentalAccountingRevenueCredit();
            Add(item);
            return item;
        }

        internal static RentalAccountingRevenueCredits NewRentalAccountingRevenueCredits()
        {
            return new RentalAccountingRevenueCredits();
        }

        internal static RentalAccountingRevenueCredits GetRentalAccountingRevenueCredits(SafeDataReader dr)
        {
            return new RentalAccountingRevenueCredits(dr);
        } 
        
        private RentalAccountingRevenueCredits()
        {
            // Marking the list as a child stops it from being saved on its own. It is saved only
            // through the parent template's transaction.
            MarkAsChild();
        }
        private RentalAccountingRevenueCredits(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        // called to retrieve Netstar object
        private void Fetch(SafeDataReader dr)
        {
            // value property changed events are raised as part of the setter methods
            this.RaiseListChangedEvents = false;
            // This reads until the current result set ends, so the caller must already have moved
            // to the revenue credit result set.
            while (dr.Read())
            {
                this.Add(RentalAccountingRevenueCredit.GetRentalAccountingRevenueCredit(dr));
            }
            // Notifications are turned back on only after every row is loaded, so bound controls
            // refresh once.
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            // value property changed events are raised as part of the setter methods
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (RentalAccountingRevenueCredit obj in this.DeletedList)
            {
                // Deleted lines are removed before inserts and updates, all in the parent's
                // transaction, so a row deleted and re-added with the same values does not clash.
                obj.DeleteSelf(tr);
            }
            // now that they are deleted, remove them from memory too
            this.DeletedList.Clear();
            // add/update any current child objects
            foreach (RentalAccountingRevenueCredit obj in this)
            {
                // New lines are inserted with the parent so they take the template's current id,
                // which was set before this runs when the template is new.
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
