using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SubscriptionPricebookItem Business Class: one price book a location subscribes to, with the
    /// OEM vendors of the subscription.
    /// </summary>
    [Serializable()]
    public class SubscriptionPricebookItem : ReadOnlyBase<SubscriptionPricebookItem>
    {
        #region Business Properties and Methods

        private int _pricebookId = 0;
        [System.ComponentModel.DataObjectField(true, false)]
        public int PricebookId
        { get { return _pricebookId; } }

        private List<int> _oemVendorIds = new List<int>();

        protected override object GetIdValue()
        {
            return _pricebookId;
        }

        #endregion

        #region Factory Methods
        internal static SubscriptionPricebookItem GetSubscriptionPricebookItem(SafeDataReader dr)
        {
            return new SubscriptionPricebookItem(dr);
        }
        #endregion

        #region Data Access
        private SubscriptionPricebookItem(SafeDataReader dr)
        {
            _pricebookId = dr.GetInt32("PriceBook_ID");
        }

        /// <summary>
        /// Adds one row of the price book's child result set.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            _oemVendorIds.Add(dr.GetInt32("OEMVendor_ID"));
        }
        #endregion
    }
}
