/*
 * Child row holding one step of a promotion scale for a part and order type: a starting amount,
 * the benefit from that point and a payment term. It has no rules and no data access, and the
 * caller fills its fields after creating it through the scales list. The caller copies in the part
 * number and order type rather than reading them from a parent.
 */
using System;
using System.Data.SqlTypes;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CSPS_PartPriceOrderTypeScale : BusinessBase<CSPS_PartPriceOrderTypeScale>
    {
        #region " Properties "

        private string _partNumber = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                // Setters store values directly with no PropertyHasChanged call, so edits do not
                // mark the row dirty.
                _partNumber = value;
            }
        }

        private int _orderType = default(int);
        public int OrderType
        {
            get
            {
                return _orderType;
            }
            set
            {
                _orderType = value;
            }
        }

        /// <summary>
        /// No ordering of rows by PromoFrom is kept here; rows stay in the order they were added.
        /// </summary>
        private decimal _promoFrom = default(decimal);
        public decimal PromoFrom
        {
            get
            {
                return _promoFrom;
            }
            set
            {
                _promoFrom = value;
            }
        }

        private decimal _promoBenefit = default(decimal);
        public decimal PromoBenefit
        {
            get
            {
                return _promoBenefit;
            }
            set
            {
                _promoBenefit = value;
            }
        }

        private string _promoPayTerm = string.Empty;
        public string PromoPayTerm
        {
            get
            {
                return _promoPayTerm;
            }
            set
            {
                _promoPayTerm = value;
            }
        }

        #endregion

        #region " Business Methods "
        /// <summary>
        /// A new Guid is drawn for each instance. Because the class is serializable, a serialized
        /// copy keeps the same Guid and therefore the same id.
        /// </summary>
        private Guid _rowId = Guid.NewGuid();

        /// <summary>
        /// Id is unique per row, so scale rows of one part are told apart by id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _rowId;
        }

        private void AddCustomRules()
        {
            
        }

        private void AddCommonRules()
        {
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region " Factory Methods "

        internal static CSPS_PartPriceOrderTypeScale NewCSPS_PartPriceOrderTypeScale()
        {
            return new CSPS_PartPriceOrderTypeScale();
        }

        private CSPS_PartPriceOrderTypeScale()
        {
            // No rules are registered, so this check leaves the row valid.
            ValidationRules.CheckRules();

            /* require use of factory method */
            MarkAsChild();
        }

        #endregion
    }
}
