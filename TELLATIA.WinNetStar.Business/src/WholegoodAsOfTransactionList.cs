/*
 * Read-only collection of WholegoodAsOfTransactionItem. It is built either empty, for a parent to
 * fill item by item, or directly from a reader.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodAsOfTransactionList : ReadOnlyListBase<WholegoodAsOfTransactionList, WholegoodAsOfTransactionItem>
    {

        /// <summary>
        /// Public toggle of the read-only lock: true unlocks the list for Add, false locks it
        /// again. Change events still fire for each add made this way.
        /// </summary>
        public void PrepareForInsert(bool inserting)
        {
            this.IsReadOnly = !inserting;
        }
        #region Factory Methods

        internal static WholegoodAsOfTransactionList GetWholegoodAsOfTransactionList(SafeDataReader dr)
        {
            return new WholegoodAsOfTransactionList(dr);
        }

        /// <summary>
        /// Empty list for WholegoodAsOfItem, which fills it through PrepareForInsert and Add.
        /// </summary>
        internal static WholegoodAsOfTransactionList NewWholegoodAsOfTransactionList()
        {
            return new WholegoodAsOfTransactionList();
        }

        private WholegoodAsOfTransactionList(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private WholegoodAsOfTransactionList()
        {
            /* require use of factory method */
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Consumes every remaining row of the current result set, one item per row, with events
        /// muted and the lock lifted during the loop.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            while (dr.Read())
            {
                this.Add(WholegoodAsOfTransactionItem.GetWholegoodAsOfTransactionItem(dr));
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
