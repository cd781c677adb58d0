/*
 * Read-only list of incentives for one equipment line. It is built either from a whole result set
 * through GetKubotaQuoteIncentiveROList, or row by row by
 * KubotaQuoteEquipmentROItem.LoadChildIncentive. That method calls PrepareForInsert(true),
 * AddOnFetch and PrepareForInsert(false), in that order.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class KubotaQuoteIncentiveROList : ReadOnlyListBase<KubotaQuoteIncentiveROList, KubotaQuoteIncentiveROItem>
    {
        #region Business Methods

        public static KubotaQuoteIncentiveROList NewKubotaQuoteIncentiveROList()
        {
            return new KubotaQuoteIncentiveROList();
        }

        private KubotaQuoteIncentiveROList() { }

        #endregion

        #region Data Access

        // called to create a RO list from data access
        internal static KubotaQuoteIncentiveROList GetKubotaQuoteIncentiveROList
            (SafeDataReader dr)
        {
            return new KubotaQuoteIncentiveROList(dr);
        }

        #region Constructors

        private KubotaQuoteIncentiveROList(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region List, Object and Child Fetch Methods

        public void PrepareForInsert(bool inserting)
        {
            // true clears IsReadOnly so Add works, and false restores it. Each true must be
            // followed by a false.
            IsReadOnly = !inserting;
        }
        internal void AddOnFetch(SafeDataReader dr)
        {
            // Adds one incentive from the reader's current row without moving the reader.
            // ReadOnlyListBase accepts this Add only after PrepareForInsert(true).
            this.Add(KubotaQuoteIncentiveROItem.GetKubotaQuoteIncentiveROItem(dr));

        }
        /// <summary>
        /// Loads a KubotaQuoteIncentiveROItem collection from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;

            IsReadOnly = false;
            // Consumes all remaining rows of the current result set, with change events off and
            // the list writable until the loop ends.
            while (dr.Read())
            {
                this.Add(KubotaQuoteIncentiveROItem.GetKubotaQuoteIncentiveROItem(dr));
            }

            IsReadOnly = true;

            RaiseListChangedEvents = true;
        }
        #endregion
        #endregion // data access
    }
}
