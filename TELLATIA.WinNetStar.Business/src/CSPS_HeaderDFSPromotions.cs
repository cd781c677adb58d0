/*
 * Keeps a list of header promotions. Each holds an order number, the promoted parts, an accepted
 * flag, a promotion code and name, the promoting vendor's code and name, and message text. The
 * list creates entries through AddNewCore and the item factory, which marks each as a child.
 * Setters assign fields directly without PropertyHasChanged, so edits are not tracked as dirty, no
 * rules run, and null is kept.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_HeaderDFSPromotions</summary>
    [Serializable()]
    public class CSPS_HeaderDFSPromotions : BusinessListBase<CSPS_HeaderDFSPromotions, CSPS_HeaderDFSPromotion>
    {
        #region Factory Methods
        /// <summary>
        /// Runs when a bound list calls AddNew; the entry is a child before it joins the list.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_HeaderDFSPromotion item = CSPS_HeaderDFSPromotion.NewCSPS_HeaderDFSPromotion();
            base.Add(item);
            return item;
        }

        internal static CSPS_HeaderDFSPromotions NewCSPS_HeaderDFSPromotions()
        {
            return new CSPS_HeaderDFSPromotions();
        }
        #endregion
    }

    /// <summary>CSPS_HeaderDFSPromotion</summary>
    [Serializable()]
    public class CSPS_HeaderDFSPromotion : BusinessBase<CSPS_HeaderDFSPromotion>
    {
        #region Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        /// <summary>
        /// A read-only reference to a list made with the item. Callers fill it in place, and those
        /// changes leave the item's dirty state as it was.
        /// </summary>
        public System.Collections.Generic.List<string> PromotedParts
        {
            get { return _promotedParts; }
        }
        private System.Collections.Generic.List<string> _promotedParts = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool PromotionAccepted
        {
            get { return _promotionAccepted; }
            set
            {
                _promotionAccepted = value;
            }
        }
        private bool _promotionAccepted;

        public string PromotionCode
        {
            get { return _promotionCode; }
            set
            {
                _promotionCode = value;
            }
        }
        private string _promotionCode = string.Empty;

        public string PromotionName
        {
            get { return _promotionName; }
            set
            {
                _promotionName = value;
            }
        }
        private string _promotionName = string.Empty;

        public string PromotionVendorCode
        {
            get { return _promotionVendorCode; }
            set
            {
                _promotionVendorCode = value;
            }
        }
        private string _promotionVendorCode = string.Empty;

        public string PromotionVendorName
        {
            get { return _promotionVendorName; }
            set
            {
                _promotionVendorName = value;
            }
        }
        private string _promotionVendorName = string.Empty;

        public string PromotionalMessage
        {
            get { return _promotionalMessage; }
            set
            {
                _promotionalMessage = value;
            }
        }
        private string _promotionalMessage = string.Empty;
        #endregion

        #region Factory Methods
        /// <summary>
        /// Marks the item as a child, which the implicit public constructor does not do.
        /// </summary>
        internal static CSPS_HeaderDFSPromotion NewCSPS_HeaderDFSPromotion()
        {
            CSPS_HeaderDFSPromotion item = new CSPS_HeaderDFSPromotion();
            item.MarkAsChild();
            return item;
        }
        #endregion
    }
}
