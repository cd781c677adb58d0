/*
 * Holds a read-only list of SourcePriceLevelItem. It can be filled one row at a time through
 * AddOnFetch, which is how SourcePriceItem builds its levels, or all at once through the reader
 * constructor. Each fill path turns IsReadOnly off while adding and turns it back on afterwards.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SourcePriceLevelLookup :
      ReadOnlyListBase<SourcePriceLevelLookup, SourcePriceLevelItem>
    {
        /// <summary>
        /// Returns an empty list, which SourcePriceItem starts with before any level rows arrive.
        /// </summary>
        internal static SourcePriceLevelLookup NewSourcePriceLevelLookup()
        {
            return new SourcePriceLevelLookup();
        }

        internal static SourcePriceLevelLookup GetSourcePriceLevelLookup(SafeDataReader dr)
        {
            return new SourcePriceLevelLookup(dr);
        }

        private SourcePriceLevelLookup()
        { /* Must have parameters */ }

        private SourcePriceLevelLookup(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Adds the reader's current row without advancing the reader; the caller drives Read.
        /// </summary>
        internal void AddOnFetch(SafeDataReader dr)
        {
            // Single object is part of the collection
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            this.Add(SourcePriceLevelItem.GetSourcePriceLevelItem(dr));
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Consumes every remaining row of the current result set, so the reader must be positioned
        /// just before the level rows.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Single object is part of the collection
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            while (dr.Read())
            {
                this.Add(SourcePriceLevelItem.GetSourcePriceLevelItem(dr));
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

    }
}
