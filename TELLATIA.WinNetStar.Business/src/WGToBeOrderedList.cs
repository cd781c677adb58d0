/*
 * Child list of to-be-ordered records that belongs to a WholegoodPOSDocumentDetail.
 * GetWGToBeOrderedList reads every remaining row of the reader's current result set into items.
 * Update saves the list inside the caller's transaction. It deletes removed items first, then
 * inserts or updates the rest, passing the parent so inserts take its document and detail ids.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WGToBeOrderedList : BusinessListBase<WGToBeOrderedList, WGToBeOrdered>
    {
        /// <summary>
        /// Makes a blank child and adds it, so a grid's new row is saved with the list.
        /// </summary>
        protected override object AddNewCore()
        {
            WGToBeOrdered item = WGToBeOrdered.NewWGToBeOrdered();
            Add(item);
            return item;
        }

        internal static WGToBeOrderedList NewWGToBeOrderedList()
        {
            return new WGToBeOrderedList();
        }

        internal static WGToBeOrderedList GetWGToBeOrderedList(SafeDataReader dr)
        {
            return new WGToBeOrderedList(dr);
        }

        private WGToBeOrderedList()
        {
            // A child list cannot be saved by itself; its parent calls Update.
            MarkAsChild();
        }

        private WGToBeOrderedList(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            // Reads until the current result set ends, so the caller must pass a reader on the
            // to-be-ordered result set; if that set has no rows, the list stays empty.
            while (dr.Read())
                Add(WGToBeOrdered.GetWGToBeOrdered(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, WholegoodPOSDocumentDetail parent)
        {
            RaiseListChangedEvents = false;
            foreach (WGToBeOrdered item in DeletedList)
                item.DeleteSelf(tr);
            // Emptying DeletedList after the deletes keeps a later save from deleting the same
            // rows again.
            DeletedList.Clear();
            foreach (WGToBeOrdered item in this)
            {
                // New items are inserted with the parent's ids; items that already exist go
                // through Update, which skips clean ones.
                if (item.IsNew)
                    item.Insert(tr,parent);
                else
                    item.Update(tr,parent);
            }
            RaiseListChangedEvents = true;
        }

    }
}
