/*
 * Holds one search key for a product list lookup: a product detail id plus part number, price
 * book, OEM vendor and division. It has no data access of its own. Instances come only from the
 * internal factory, which the owning search list calls when a new row is added. Each is marked as
 * a child so it lives only inside that list. Every setter checks that the caller may write, and
 * only flags a change when the value really differs.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One part of a <see cref="ProductListSearch"/>.
    /// </summary>
    [Serializable()]
    public class ProductListSearchItem : BusinessBase<ProductListSearchItem>
    {
        #region Business Methods

        /// <summary>
        /// Zero and empty strings are what an item holds before any key part is filled in.
        /// </summary>
        private int _productdetailId = 0;
        private string _partNumber = string.Empty;
        private string _priceBook = string.Empty;
        private string _oEMVendor = string.Empty;
        private string _oEMDivision = string.Empty;

        public int ProductdetailId
        {
            get
            {
                CanReadProperty("ProductdetailId", true);
                return _productdetailId;
            }
            set
            {
                CanWriteProperty("ProductdetailId", true);
                if (!_productdetailId.Equals(value))
                {
                    _productdetailId = value;
                    PropertyHasChanged("ProductdetailId");
                }
            }
        }

        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
            }
            set
            {
                CanWriteProperty("PartNumber", true);
                // Null is stored as empty, so the Equals call on the next line and the identity
                // string below never meet a null.
                if (value == null) value = string.Empty;
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }

        public string PriceBook
        {
            get
            {
                CanReadProperty("PriceBook", true);
                return _priceBook;
            }
            set
            {
                CanWriteProperty("PriceBook", true);
                if (value == null) value = string.Empty;
                if (!_priceBook.Equals(value))
                {
                    _priceBook = value;
                    PropertyHasChanged("PriceBook");
                }
            }
        }

        public string OEMVendor
        {
            get
            {
                CanReadProperty("OEMVendor", true);
                return _oEMVendor;
            }
            set
            {
                CanWriteProperty("OEMVendor", true);
                if (value == null) value = string.Empty;
                if (!_oEMVendor.Equals(value))
                {
                    _oEMVendor = value;
                    PropertyHasChanged("OEMVendor");
                }
            }
        }

        public string OEMDivision
        {
            get
            {
                CanReadProperty("OEMDivision", true);
                return _oEMDivision;
            }
            set
            {
                CanWriteProperty("OEMDivision", true);
                if (value == null) value = string.Empty;
                if (!_oEMDivision.Equals(value))
                {
                    _oEMDivision = value;
                    PropertyHasChanged("OEMDivision");
                }
            }
        }

        protected override object GetIdValue()
        {
            // The identity joins all five key parts with colons in the order id, price book,
            // vendor, division, part. For example, id 42, book "A", vendor "V", division "D" and
            // part "P" give "42:A:V:D:P". Two items with the same keys share one identity, and a
            // fresh item gives "0::::".
            return _productdetailId.ToString() + ":" + _priceBook + ":" + _oEMVendor + ":" + _oEMDivision + ":" + _partNumber;
        }

        #endregion

        #region Factory Methods

        internal static ProductListSearchItem NewProductListSearchItem()
        {
            return new ProductListSearchItem();
        }

        /// <summary>
        /// Marked as a child so it is handled as part of its list rather than on its own.
        /// </summary>
        private ProductListSearchItem()
        {
            MarkAsChild();
        }

        #endregion
    }
}
