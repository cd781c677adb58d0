/*
 * Child object for the price data of one part under one order type. It holds list, net and
 * discount amounts, currency, promotion fields and a child list of promotion scale rows. It has no
 * data access and no validation rules; the caller sets its values, and the object is created only
 * through NewCSPS_PartPriceOrderType, normally via the parent list's AddNew. Setters store values
 * directly without PropertyHasChanged, so assignments here do not mark the object dirty or raise
 * property change notifications.
 */
using System;
using System.Data.SqlTypes;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CSPS_PartPriceOrderType : BusinessBase<CSPS_PartPriceOrderType>
    {
        #region " Child Collections "
        /// <summary>
        /// The list is created with the object and never replaced, so it is never null. Its dirty
        /// and valid state is not folded into this object's own.
        /// </summary>
        public CSPS_PartPriceOrderTypeScales OrderTypeScales
        {
            get
            {
                return orderTypeScales;
            }
        }

        #endregion

        #region " Properties "

        private string _partNumber = string.Empty;
        /// <summary>
        /// Marks PartNumber as the key for data-binding designers; together with OrderType it forms
        /// the id.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                // A null assignment is stored as null, unlike the config classes, which turn null
                // into an empty string. string.Format in GetIdValue then writes it as empty,
                // giving for example "|2".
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
                // Changing OrderType changes the id returned by GetIdValue.
                _orderType = value;
            }
        }

        private string _orderTypeDescription = string.Empty;
        public string OrderTypeDescription
        {
            get
            {
                return _orderTypeDescription;
            }
            set
            {
                _orderTypeDescription = value;
            }
        }

        /// <summary>
        /// No relation between the amounts is kept here: NetPrice is not computed from ListPrice
        /// and BasicDiscountPerc.
        /// </summary>
        private decimal _listPrice = default(decimal);
        public decimal ListPrice
        {
            get
            {
                return _listPrice;
            }
            set
            {
                _listPrice = value;
            }
        }

        private decimal _basicDiscountPerc = default(decimal);
        public decimal BasicDiscountPerc
        {
            get
            {
                return _basicDiscountPerc;
            }
            set
            {
                _basicDiscountPerc = value;
            }
        }

        private decimal _netPrice = default(decimal);
        public decimal NetPrice
        {
            get
            {
                return _netPrice;
            }
            set
            {
                _netPrice = value;
            }
        }

        /// <summary>
        /// PRDPerc and PRDNet, like CommitmentPerc and CommitmentNet, are stored independently;
        /// nothing here derives one from the other.
        /// </summary>
        private decimal _prdPerc = default(decimal);
        public decimal PRDPerc
        {
            get
            {
                return _prdPerc;
            }
            set
            {
                _prdPerc = value;
            }
        }


        private decimal _prdNet = default(decimal);
        public decimal PRDNet
        {
            get
            {
                return _prdNet;
            }
            set
            {
                _prdNet = value;
            }
        }

        /// <summary>
        /// Kept as free text; no format is checked.
        /// </summary>
        private string _conditionedPromo = string.Empty;
        public string ConditionedPromo
        {
            get
            {
                return _conditionedPromo;
            }
            set
            {
                _conditionedPromo = value;
            }
        }

        private string _pdc = string.Empty;
        public string PDC
        {
            get
            {
                return _pdc;
            }
            set
            {
                _pdc = value;
            }
        }

        private decimal _commitmentPerc = default(decimal);
        public decimal CommitmentPerc
        {
            get
            {
                return _commitmentPerc;
            }
            set
            {
                _commitmentPerc = value;
            }
        }

        private decimal _commitmentNet = default(decimal);
        public decimal CommitmentNet
        {
            get
            {
                return _commitmentNet;
            }
            set
            {
                _commitmentNet = value;
            }
        }

        /// <summary>
        /// CurrencyCode and CurrencyDescription are kept separately, so setting one does not update
        /// the other.
        /// </summary>
        private string _currencyCode = string.Empty;
        public string CurrencyCode
        {
            get
            {
                return _currencyCode;
            }
            set
            {
                _currencyCode = value;
            }
        }

        private string _currencyDescription = string.Empty;
        public string CurrencyDescription
        {
            get
            {
                return _currencyDescription;
            }
            set
            {
                _currencyDescription = value;
            }
        }

        private string _promoCode = string.Empty;
        public string PromoCode
        {
            get
            {
                return _promoCode;
            }
            set
            {
                _promoCode = value;
            }
        }

        private string _promoDescription = string.Empty;
        public string PromoDescription
        {
            get
            {
                return _promoDescription;
            }
            set
            {
                _promoDescription = value;
            }
        }

        /// <summary>
        /// PromoType is a plain integer; no values are checked or named here.
        /// </summary>
        private int _promoType = default(int);
        public int PromoType
        {
            get
            {
                return _promoType;
            }
            set
            {
                _promoType = value;
            }
        }

        private string _groupName = string.Empty;
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
            }
        }

        private string _promoScaleType = string.Empty;
        public string PromoScaleType
        {
            get
            {
                return _promoScaleType;
            }
            set
            {
                _promoScaleType = value;
            }
        }

        /// <summary>
        /// Like the other promotion fields, this is stored as given, with no trimming or null
        /// replacement.
        /// </summary>
        private string _promoMessage = string.Empty;
        public string PromoMessage
        {
            get
            {
                return _promoMessage;
            }
            set
            {
                _promoMessage = value;
            }
        }

        #endregion

        #region " Business Methods "
        /// <summary>
        /// Returns the part number together with the order type, so each order type of one part
        /// has its own id.
        /// </summary>
        protected override object GetIdValue()
        {
            // Example: part "A100" with order type 3 gives "A100|3". Two entries with the same
            // part and order type get the same id.
            return string.Format("{0}|{1}", _partNumber, _orderType);
        }

        /// <summary>
        /// Starts empty; the caller adds scale rows through this list.
        /// </summary>
        private CSPS_PartPriceOrderTypeScales orderTypeScales = CSPS_PartPriceOrderTypeScales.NewCSPS_PartPriceOrderTypeScales();

        private void AddCustomRules()
        {
            
        }

        /// <summary>
        /// No rules are registered, so CheckRules in the constructor finds nothing and the object
        /// is always valid.
        /// </summary>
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

        internal static CSPS_PartPriceOrderType NewCSPS_PartPriceOrderType()
        {
            // The factory is internal, so objects are created from within this assembly, for
            // example by the list's AddNewCore.
            return new CSPS_PartPriceOrderType();
        }

        private CSPS_PartPriceOrderType()
        {
            ValidationRules.CheckRules();

            /* require use of factory method */
            MarkAsChild();
        }

        #endregion
    }
}
