/*
 * Read-only list of CountInventoryProductBinItem objects, filled in one of two ways. Either every
 * remaining row of a reader's current result set is loaded at once, or a caller adds one item at a
 * time, bracketing each Add with PrepareForInsert(true) and PrepareForInsert(false).
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CountInventoryProductBinLookup : ReadOnlyListBase<CountInventoryProductBinLookup, CountInventoryProductBinItem>
    {
        #region Insert methods

        public void PrepareForInsert(bool inserting)
        {
            // Add is refused while IsReadOnly is true, so callers pass true before adding and
            // false afterwards to lock the list again.
            this.IsReadOnly = !inserting;
        }

        #endregion

        #region Factory Methods

        internal static CountInventoryProductBinLookup NewCountInventoryProductBinLookup()
        {
            return new CountInventoryProductBinLookup();
        }

        internal static CountInventoryProductBinLookup GetCountInventoryProductBinLookup(SafeDataReader dr)
        {
            return new CountInventoryProductBinLookup(dr);
        }

        #endregion //Factory Methods

        #region Constructor

        private CountInventoryProductBinLookup() { }

        private CountInventoryProductBinLookup(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion //Constructor
        #region Data Access

        /// <summary>
        /// Loads a <see cref="CountInventoryProductBinLookup"/> collection.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // List-changed notifications stay off while loading, so bound controls are not told
            // about each row; an empty result set yields an empty list.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            while (dr.Read())
                Add(CountInventoryProductBinItem.GetCountInventoryProductBinItem(dr));
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion //Data Access
    }
}
