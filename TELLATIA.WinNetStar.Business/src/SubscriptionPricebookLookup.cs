using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SubscriptionPricebookLookup Business Class
    /// </summary>
    [Serializable()]
    public class SubscriptionPricebookLookup : ReadOnlyListBase<SubscriptionPricebookLookup, SubscriptionPricebookItem>
    {


        #region Factory Methods

        internal static SubscriptionPricebookLookup GetSubscriptionPricebookLookup(SafeDataReader dr)
        {
            return new SubscriptionPricebookLookup(dr);

        }

        internal static SubscriptionPricebookLookup NewSubscriptionPricebookLookup()
        {

            return new SubscriptionPricebookLookup();
        }

        #endregion

        #region Ctor
        private SubscriptionPricebookLookup(SafeDataReader dr)
        {
            Fetch(dr);
        }
        private SubscriptionPricebookLookup() { }
        #endregion

        #region Data Access Region Calls

        internal SubscriptionPricebookItem FindById(int id)
        {
            foreach (SubscriptionPricebookItem item in this)
            {
                if (item.PricebookId == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Addes data portal items to the bindinglist without setting raise changed events to false.
        /// Allows loading landed items in pieces by their role structures instead of in the fetch method forcing the children to load together
        /// </summary>
        /// <param name="dr"></param>
        internal void AddOnFetch(SafeDataReader dr)
        {
            // Adds one row at a time, each unlocking and relocking the list, so a location's
            // pricebooks can arrive from a shared result set.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            this.Add(SubscriptionPricebookItem.GetSubscriptionPricebookItem(dr));

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        private void Fetch(SafeDataReader dr)
        {

            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // Reads every remaining row of the current result set into this list; the caller
            // positions the reader beforehand.
            while (dr.Read())
            {
                this.Add(SubscriptionPricebookItem.GetSubscriptionPricebookItem(dr));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        #endregion

    }
}
