/*
 * Holds a parent's worksheet items as a CSLA child list. Items added through binding come from
 * AddNewCore. Update is called by the owning IWGWorksheetContainer inside its SqlTransaction: it
 * first calls DeleteSelf on each removed item, then inserts new items and updates existing ones,
 * passing the container along.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WGWorksheetItems (editable child list of <see cref="WGWorksheetItem"/>): the worksheet items
    /// of a wholegood POS line, saved through the line's transaction.
    /// </summary>
    [Serializable()]
    public class WGWorksheetItems : BusinessListBase<WGWorksheetItems, WGWorksheetItem>
    {
        /// <summary>
        /// Called by data binding when a row is added: the item is created through its factory and
        /// joins the list before it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            WGWorksheetItem item = WGWorksheetItem.NewWGWorksheetItem();
            Add(item);
            return item;
        }

        #region Factory Methods

        internal static WGWorksheetItems NewWGWorksheetItems()
        {
            return new WGWorksheetItems();
        }

        private WGWorksheetItems()
        {
            // Marks the list as a child, so it is saved only through its container's Update.
            MarkAsChild();
        }

        #endregion

        #region Data Access

        internal void Update(SqlTransaction tr, IWGWorksheetContainer parent)
        {
            // Turned off so bound controls get no change event for each item during the save.
            RaiseListChangedEvents = false;
            foreach (WGWorksheetItem item in DeletedList)
                item.DeleteSelf(tr);
            // Cleared after the deletes so a later save does not delete the same rows again.
            DeletedList.Clear();

            foreach (WGWorksheetItem item in this)
            {
                // IsNew chooses the call: items never saved are inserted, and items that already
                // exist are updated.
                if (item.IsNew)
                    item.Insert(tr, parent);
                else
                    item.Update(tr, parent);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
