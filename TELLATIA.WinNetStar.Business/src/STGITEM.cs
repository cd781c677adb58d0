/*
 * Builds one sales tax item from a reader already positioned on its row, taking its id, name,
 * agency, rate, limit settings and the tax-on-tax and print flags, and exposes every value
 * read-only. Fetch reads only that row; the Overrides list starts empty and nothing in this class
 * fills it, and since its getter returns the list itself, overrides added through it go into the
 * item's own list.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One tax item of a sales tax group as the tax engine uses it (read-only item of STG.STGItems):
    /// its rate, limit rule, agency, whether it is taxed on the other taxes, and its overrides.
    /// </summary>
    [Serializable()]
    public class STGITEM : ReadOnlyBase<STGITEM>
    {
        #region Business Methods

        private int _salesTaxItemID;
        private string _itemName = string.Empty;
        private int _salesTaxAgencyID;
        private decimal _taxRate;
        /// <summary>
        /// LimitType, TaxableLimit and RateAfterLimit are kept exactly as read; nothing in this
        /// class combines them with TaxRate or checks that the limit type is one of a known set.
        /// </summary>
        private string _limitType = string.Empty;
        private decimal _taxableLimit;
        private decimal _rateAfterLimit;
        private bool _taxOnTax;
        private bool _printOnInvoice;

        public int SalesTaxItemID
        {
            get
            {
                // Each getter calls CanReadProperty with throwOnFalse true, so a user without read
                // rights gets an exception instead of a default value.
                CanReadProperty("SalesTaxItemID", true);
                return _salesTaxItemID;
            }
        }

        public string ItemName
        {
            get
            {
                CanReadProperty("ItemName", true);
                return _itemName;
            }
        }

        public int SalesTaxAgencyID
        {
            get
            {
                CanReadProperty("SalesTaxAgencyID", true);
                return _salesTaxAgencyID;
            }
        }

        public decimal TaxRate
        {
            get
            {
                CanReadProperty("TaxRate", true);
                return _taxRate;
            }
        }

        public string LimitType
        {
            get
            {
                CanReadProperty("LimitType", true);
                return _limitType;
            }
        }

        public decimal TaxableLimit
        {
            get
            {
                CanReadProperty("TaxableLimit", true);
                return _taxableLimit;
            }
        }

        public decimal RateAfterLimit
        {
            get
            {
                CanReadProperty("RateAfterLimit", true);
                return _rateAfterLimit;
            }
        }

        public bool TaxOnTax
        {
            get
            {
                CanReadProperty("TaxOnTax", true);
                return _taxOnTax;
            }
        }

        public bool PrintOnInvoice
        {
            get
            {
                CanReadProperty("PrintOnInvoice", true);
                return _printOnInvoice;
            }
        }

        private List<SalesTaxOverride> _overrides = new List<SalesTaxOverride>();
        /// <summary>
        /// The taxable-status overrides on this tax item, applied in order.
        /// </summary>
        public List<SalesTaxOverride> Overrides
        {
            get
            {
                CanReadProperty("Overrides", true);
                return _overrides;
            }
        }

        /// <summary>
        /// Identity, and so equality, rests on SalesTaxItemID alone; two rows with the same id
        /// compare equal even when their other columns differ.
        /// </summary>
        protected override object GetIdValue()
        {
            return _salesTaxItemID;
        }

        #endregion

        #region Factory Methods

        internal static STGITEM GetSTGITEM(SafeDataReader dr)
        {
            return new STGITEM(dr);
        }

        private STGITEM(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// SafeDataReader turns database nulls into defaults, so a null LimitType reads as an empty
        /// string, a null TaxableLimit as 0 and a null TaxOnTax as false rather than throwing.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _salesTaxItemID = dr.GetInt32("SalesTaxItemID");
            _itemName = dr.GetString("ItemName");
            _salesTaxAgencyID = dr.GetInt32("SalesTaxAgencyID");
            _taxRate = dr.GetDecimal("TaxRate");
            _limitType = dr.GetString("LimitType");
            _taxableLimit = dr.GetDecimal("TaxableLimit");
            _rateAfterLimit = dr.GetDecimal("RateAfterLimit");
            _taxOnTax = dr.GetBoolean("TaxOnTax");
            _printOnInvoice = dr.GetBoolean("PrintOnInvoice");
        }

        #endregion
    }
}
