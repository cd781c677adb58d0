/*
 * Keeps the editable depreciation schedule rows of a parent object. It is marked as a child, so it
 * is loaded from a reader the parent supplies and is written only when the parent calls Update
 * with an open connection. Update removes deleted rows from the database before it inserts new
 * rows and updates changed ones.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DepreciationSchedule : BusinessListBase<DepreciationSchedule, DepreciationScheduleItem>
    {

        #region " Business Methods "

        /// <summary>
        /// Called by data binding when a grid adds a row; the new item goes straight into the list
        /// and is returned to the binding source.
        /// </summary>
        protected override object AddNewCore()
        {
            var item = DepreciationScheduleItem.NewDepreciationScheduleItem();
            Add(item);
            return item;
        }

        #endregion

        #region " Factory Methods "

        internal static DepreciationSchedule NewDepreciationSchedule()
        {
            return new DepreciationSchedule();
        }

        internal static DepreciationSchedule GetDepreciationSchedule(SafeDataReader dr)
        {
            return new DepreciationSchedule(dr);
        }

        private DepreciationSchedule()
        {
            MarkAsChild();
        }

        private DepreciationSchedule(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region " Data Access & Object state methods "

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            // Reads every remaining row of the reader, so the caller must position it on the
            // schedule result set; the reader is left at its end.
            while (dr.Read())
            {
                Add(DepreciationScheduleItem.GetDepreciationScheduleItem(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, IDepreciationContainer parent)
        {
            // Deleted rows are written first, and clearing DeletedList afterwards stops them from
            // being deleted again on the next save.
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (var obj in DeletedList)
                obj.DeleteSelf(cn);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();
            // add/update any current child objects
            foreach (var obj in this)
            {
                // New rows are inserted and the rest updated; each item skips the database call
                // when it has no changes.
                if (obj.IsNew)
                {
                    obj.Insert(cn, parent);
                }
                else
                {
                    obj.Update(cn, parent);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion

    }
}
