/*
 * Read-only list of equipment lines. It is filled either in one pass over a result set by
 * GetKubotaQuoteEquipmentROList, or one row at a time by a parent that wraps each Add in
 * PrepareForInsert(true) and PrepareForInsert(false). NewKubotaQuoteEquipmentROList gives an empty
 * list for a parent to start from. FindById looks up a line by its Id.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{


    [Serializable]
    public class KubotaQuoteEquipmentROList : ReadOnlyListBase<KubotaQuoteEquipmentROList, KubotaQuoteEquipmentROItem>
    {
        #region Business Methods

        public static KubotaQuoteEquipmentROList NewKubotaQuoteEquipmentROList()
        {
            return new KubotaQuoteEquipmentROList();
        }

        private KubotaQuoteEquipmentROList() { }

        #endregion

        #region Data Access

        // called to create a RO list from data access
        internal static KubotaQuoteEquipmentROList GetKubotaQuoteEquipmentROList
            (SafeDataReader dr)
        {
            return new KubotaQuoteEquipmentROList(dr);
        }

        #region Constructors

        private KubotaQuoteEquipmentROList(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        // find an item in a list by id, null if not available
        public KubotaQuoteEquipmentROItem FindById(int id)
        {
            // Linear scan that returns the first item whose Id matches, so with duplicate IDs the
            // earliest one wins. An empty list or no match returns null.
            foreach (KubotaQuoteEquipmentROItem anKubotaQuoteItem in this)
            {
                if (anKubotaQuoteItem.Id == id)
                {
                    return anKubotaQuoteItem;
                }
            }
            return null;
        }

        #region List, Object and Child Fetch Methods

        public void PrepareForInsert(bool inserting)
        {
            // ReadOnlyListBase refuses Add while IsReadOnly is true. Callers therefore pass true
            // before adding and false afterwards.
            IsReadOnly = !inserting;
        }

        /// <summary>
        /// Loads a KubotaQuoteEquipmentROItem collection from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Stops a ListChanged event for every added row. It is turned back on at the end, so
            // bound controls see only the finished list.
            RaiseListChangedEvents = false;

            IsReadOnly = false;
            // Reads every remaining row of the current result set and adds one item per row. An
            // empty result leaves the list empty but read-only again.
            while (dr.Read())
            {
                this.Add(KubotaQuoteEquipmentROItem.GetKubotaQuoteEquipmentROItem(dr));
            }

            IsReadOnly = true;

            RaiseListChangedEvents = true;
        }
        #endregion
        #endregion // data access
    }
}
