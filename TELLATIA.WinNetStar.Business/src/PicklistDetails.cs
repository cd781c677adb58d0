/*
 * PicklistDetails is the CSLA child list of PicklistDetail items owned by a Picklist. It is built
 * either empty or from a data reader positioned on the detail result set. On save, Update first
 * deletes removed items, then inserts new ones and updates existing ones, all on the parent's open
 * connection.
 */
using System;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PicklistDetails : Csla.BusinessListBase<PicklistDetails, PicklistDetail>
    {
        #region " Overrides "

        /// <summary>
        /// Called when a bound list adds a row, so new rows are created as new PicklistDetail
        /// children.
        /// </summary>
        protected override object AddNewCore()
        {
            PicklistDetail item = PicklistDetail.NewPicklistDetail();
            Add(item);

            return item;
        }

        #endregion

        #region " Factory Methods "

        internal static PicklistDetails NewPicklistDetails()
        {
            return new PicklistDetails();
        }

        internal static PicklistDetails GetPicklistDetails(Csla.Data.SafeDataReader dr)
        {
            return new PicklistDetails(dr);
        }

        /// <summary>
        /// MarkAsChild makes the list save only through its parent and never on its own.
        /// </summary>
        private PicklistDetails()
        { /* require use of factory methods */
            MarkAsChild();
        }

        private PicklistDetails(Csla.Data.SafeDataReader dr)
        {
            MarkAsChild();

            Fetch(dr);
        }

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // ListChanged events are turned off while loading so that a bound UI does not react to
            // each row, and are turned back on afterwards.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
                this.Add(PicklistDetail.GetPicklistDetail(dr));

            this.RaiseListChangedEvents = true;
        }

        #endregion

        internal void Update(SqlConnection cn, Picklist parent)
        {
            this.RaiseListChangedEvents = false;

            // remove all deleted items
            foreach (PicklistDetail item in this.DeletedList)
                item.DeleteSelf(cn);
            // Clearing the deleted list after the deletes stops a later save from deleting the
            // same rows again.
            this.DeletedList.Clear();

            // insert/update any existing and new items            
            foreach (PicklistDetail item in this)
            {
                // New items are inserted and all others go through item Update with the parent.
                if (item.IsNew)
                    item.Insert(cn, parent);
                else
                    item.Update(cn, parent);
            }

            this.RaiseListChangedEvents = true;
        }
    }

}
