/*
 * Keeps a list of co-product promotions for a header, each holding an order number, a promotion
 * code and name, and message text. The list's AddNewCore makes each new entry through the item
 * factory, which marks it as a child before it is added. Unlike the buyback classes, the item
 * setters store values straight into their fields without PropertyHasChanged. As a result, edits
 * neither mark an item dirty nor raise change notices, and null is kept as null.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_HeaderCoProductPromotions</summary>
    [Serializable()]
    public class CSPS_HeaderCoProductPromotions : BusinessListBase<CSPS_HeaderCoProductPromotions, CSPS_HeaderCoProductPromotion>
    {
        #region Factory Methods
        /// <summary>
        /// Runs when a bound list calls AddNew, so the new item is already a child when it joins
        /// the list.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_HeaderCoProductPromotion item = CSPS_HeaderCoProductPromotion.NewCSPS_HeaderCoProductPromotion();
            base.Add(item);
            return item;
        }

        internal static CSPS_HeaderCoProductPromotions NewCSPS_HeaderCoProductPromotions()
        {
            return new CSPS_HeaderCoProductPromotions();
        }
        #endregion
    }

    /// <summary>CSPS_HeaderCoProductPromotion</summary>
    [Serializable()]
    public class CSPS_HeaderCoProductPromotion : BusinessBase<CSPS_HeaderCoProductPromotion>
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
        /// Items have no explicit constructor, so one made with new is not a child; this factory is
        /// what marks it as one.
        /// </summary>
        internal static CSPS_HeaderCoProductPromotion NewCSPS_HeaderCoProductPromotion()
        {
            CSPS_HeaderCoProductPromotion item = new CSPS_HeaderCoProductPromotion();
            item.MarkAsChild();
            return item;
        }
        #endregion
    }
}
