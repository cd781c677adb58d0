/*
 * Holds a read-only list of SourcePriceMatrixItem. SourcePriceItem fills it one row at a time
 * through AddOnFetch, while the reader constructor reads every remaining row of a result set. Both
 * paths lift IsReadOnly for the adds and then restore it.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SourcePriceMatrixLookup :
      ReadOnlyListBase<SourcePriceMatrixLookup, SourcePriceMatrixItem>
    {
        /// <summary>
        /// Returns an empty list, which SourcePriceItem holds before any matrix rows are attached.
        /// </summary>
        internal static SourcePriceMatrixLookup NewSourcePriceMatrixLookup()
        {
            return new SourcePriceMatrixLookup();
        }

        internal static SourcePriceMatrixLookup GetSourcePriceMatrixLookup(SafeDataReader dr)
        {
            return new SourcePriceMatrixLookup(dr);
        }

        private SourcePriceMatrixLookup()
        { /* Must have parameters */ }

        private SourcePriceMatrixLookup(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Adds the reader's current row without calling Read; the caller loops over the rows.
        /// </summary>
        internal void AddOnFetch(SafeDataReader dr)
        {
            // Single object is part of the collection
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            this.Add(SourcePriceMatrixItem.GetSourcePriceMatrixItem(dr));
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Reads to the end of the current result set, so the reader must be placed just before the
        /// matrix rows.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Single object is part of the collection
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            while (dr.Read())
            {
                this.Add(SourcePriceMatrixItem.GetSourcePriceMatrixItem(dr));
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

    }
}
