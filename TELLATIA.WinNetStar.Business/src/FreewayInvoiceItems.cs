/*
 * Keeps the line items of a FreewayInvoice as a child list that is loaded from a reader and saved
 * through its parent. The constructors mark the list as a child, so it is created only through the
 * internal factories. It is saved only when FreewayInvoice calls Update with its open connection.
 * Update first deletes removed items, then inserts new items and updates existing ones.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FreewayInvoiceItems (editable child list).
    /// </summary>
    [Serializable]
    public class FreewayInvoiceItems : BusinessListBase<FreewayInvoiceItems, FreewayInvoiceItem>
    {

        #region Business Methods

        /// <summary>
        /// Runs when a bound control adds a row. The item is created through its factory and added,
        /// so the list tracks it as a new child.
        /// </summary>
        protected override object AddNewCore()
        {
            FreewayInvoiceItem item = FreewayInvoiceItem.NewFreewayInvoiceItem();
            this.Add(item);
            return item;
        }

        #endregion //Business Methods

        #region Factory Methods

        internal static FreewayInvoiceItems NewFreewayInvoiceItems()
        {
            return new FreewayInvoiceItems();
        }

        internal static FreewayInvoiceItems GetFreewayInvoiceItems(SafeDataReader dr)
        {
            return new FreewayInvoiceItems(dr);
        }

        #endregion //Factory Methods

        #region Constructor

        private FreewayInvoiceItems()
        {
            MarkAsChild();
        }

        private FreewayInvoiceItems(SafeDataReader dr)
        {
            MarkAsChild();
            this.Fetch(dr);
        }
        #endregion //Constructor

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Notifications stay off while rows are added, so bound controls are not refreshed
            // once per row. They are switched back on after the reader is exhausted.
            this.RaiseListChangedEvents = false;
            // Each row becomes one item, so an empty reader leaves the list empty.
            while (dr.Read())
            {
                this.Add(FreewayInvoiceItem.GetFreewayInvoiceItem(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, FreewayInvoice parent)
        {
            this.RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (FreewayInvoiceItem deleted in DeletedList)
                deleted.DeleteSelf(cn);
            // now that they are deleted, remove them from memory too
            this.DeletedList.Clear();

            // add/update any current child objects
            foreach (FreewayInvoiceItem item in this)
            {
                // An item added through AddNewCore is inserted, while one loaded by Fetch is
                // updated.
                if (item.IsNew)
                {
                    item.Insert(cn, parent);
                }
                else
                {
                    item.Update(cn, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }


        #endregion //Data Access
    }
}
