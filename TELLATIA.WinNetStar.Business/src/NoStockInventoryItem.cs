/*
 * Holds one read-only row of inventory figures for a product detail at one location: quantities
 * such as available, on hand, on order and committed, last sale and receipt dates, supplier, bin,
 * and purchasing multiples. The lookup list builds each item through GetNoStockInventoryItem, and
 * the private constructor copies the current reader row into the fields via Fetch and FetchObject.
 * Every getter except Transfer checks read permission first. Identity combines the product detail
 * id and the location id, so one list can hold the same product detail at several locations as
 * distinct items.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class NoStockInventoryItem : ReadOnlyBase<NoStockInventoryItem>
    {
        #region Business Properties
        int _productdetailId;
        int _productId;
        int _locationId;
        string _location = string.Empty;
        string _company = string.Empty;
        decimal _afs;
        decimal _onStockOrder;
        decimal _qoh;
        decimal _qoo;
        decimal _committed;
        decimal _onCustomerOrder;
        /// <summary>
        /// Created with EmptyIsMin false, so an empty date stands for the maximum date. FetchObject
        /// passes the same flag, so a null LastSaleDate column reads back as DateTime.MaxValue
        /// through LastSaleDate and as an empty string through LastSaleDateString.
        /// </summary>
        Csla.SmartDate _lastSaleDate = new Csla.SmartDate(false);
        /// <summary>
        /// The received date follows the same empty-is-maximum rule as _lastSaleDate.
        /// </summary>
        Csla.SmartDate _lastReceivedDate = new Csla.SmartDate(false);
        string _returnIndicator = string.Empty;
        string _supplier = string.Empty;
        string _primaryBin = string.Empty;
        decimal _packageMultiple;
        decimal _setMultiple;
        string _purchaseUoM = string.Empty;
        decimal _numOfUnitsInCost;
        decimal _minOrderQuantity;
        decimal _transfer;
        /// <summary>
        /// Transfer is the only writable property and has no read check. FetchObject never fills
        /// it, so it starts at 0 for every fetched item and holds whatever a caller sets. It also
        /// plays no part in GetIdValue.
        /// </summary>
        public decimal Transfer
        {
            get { return _transfer; }
            set { _transfer = value; }
        }

        /// <summary>
        /// Marks ProductdetailId as key and identity for designer data binding, although GetIdValue
        /// also uses the location id.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductdetailId
        {
            get
            {
                // Passing true makes a denied read throw, and each getter below uses the same
                // check under its own property name.
                CanReadProperty("ProductdetailId", true);
                return _productdetailId;
            }
        }

        public int ProductId
        {
            get
            {
                CanReadProperty("ProductId", true);
                return _productId;
            }
        }

        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
        }

        public string Location
        {
            get
            {
                CanReadProperty("Location", true);
                return _location;
            }
        }

        public string Company
        {
            get
            {
                CanReadProperty("Company", true);
                return _company;
            }
        }

        public decimal Afs
        {
            get
            {
                CanReadProperty("Afs", true);
                return _afs;
            }
        }

        public decimal OnStockOrder
        {
            get
            {
                CanReadProperty("OnStockOrder", true);
                return _onStockOrder;
            }
        }

        public decimal Qoh
        {
            get
            {
                CanReadProperty("Qoh", true);
                return _qoh;
            }
        }

        public decimal Qoo
        {
            get
            {
                CanReadProperty("Qoo", true);
                return _qoo;
            }
        }

        public decimal Committed
        {
            get
            {
                CanReadProperty("Committed", true);
                return _committed;
            }
        }

        public decimal OnCustomerOrder
        {
            get
            {
                CanReadProperty("OnCustomerOrder", true);
                return _onCustomerOrder;
            }
        }

        public DateTime LastSaleDate
        {
            get
            {
                CanReadProperty("LastSaleDate", true);
                return _lastSaleDate.Date;
            }
        }

        /// <summary>
        /// Gives the sale date as text: an empty date yields an empty string here, while
        /// LastSaleDate yields the maximum date.
        /// </summary>
        public string LastSaleDateString
        {
            get
            {
                CanReadProperty("LastSaleDateString", true);
                return _lastSaleDate.Text;
            }
        }

        public DateTime LastReceivedDate
        {
            get
            {
                CanReadProperty("LastReceivedDate", true);
                return _lastReceivedDate.Date;
            }
        }

        public string LastReceivedDateString
        {
            get
            {
                CanReadProperty("LastReceivedDateString", true);
                return _lastReceivedDate.Text;
            }
        }

        public string ReturnIndicator
        {
            get
            {
                CanReadProperty("ReturnIndicator", true);
                return _returnIndicator;
            }
        }

        public string Supplier
        {
            get
            {
                CanReadProperty("Supplier", true);
                return _supplier;
            }
        }

        public string PrimaryBin
        {
            get
            {
                CanReadProperty("PrimaryBin", true);
                return _primaryBin;
            }
        }

        public decimal PackageMultiple
        {
            get
            {
                CanReadProperty("PackageMultiple", true);
                return _packageMultiple;
            }
        }

        public decimal SetMultiple
        {
            get
            {
                CanReadProperty("SetMultiple", true);
                return _setMultiple;
            }
        }

        public string PurchaseUoM
        {
            get
            {
                CanReadProperty("PurchaseUoM", true);
                return _purchaseUoM;
            }
        }

        public decimal NumOfUnitsInCost
        {
            get
            {
                CanReadProperty("NumOfUnitsInCost", true);
                return _numOfUnitsInCost;
            }
        }

        public decimal MinOrderQuantity
        {
            get
            {
                CanReadProperty("MinOrderQuantity", true);
                return _minOrderQuantity;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Identity is the product detail id together with the location id, so the same product
        /// detail at two locations counts as different items.
        /// </summary>
        protected override object GetIdValue()
        {
            // For product detail 42 at location 7 the id is "42/7". The slash keeps pairs such as
            // 1 and 23 apart from 12 and 3, which would otherwise both give "123".
            return string.Format("{0}/{1}", _productdetailId, _locationId);
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Internal Factory Methods

        /// <summary>
        /// Internal, so only this assembly builds items, and the reader must already be positioned
        /// on a row.
        /// </summary>
        internal static NoStockInventoryItem GetNoStockInventoryItem(Csla.Data.SafeDataReader dr)
        {
            return new NoStockInventoryItem(dr);
        }

        #endregion

        #region Constructor

        private NoStockInventoryItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion
        
        #region Fetch

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // Value properties
            this.FetchObject(dr);
            // get child objects
            this.FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // These column names must match the stored procedure's result set, and SafeDataReader
            // turns database nulls into 0 or an empty string.
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _productId = dr.GetInt32("Product_ID");
            _locationId = dr.GetInt32("Location_ID");
			_location = dr.GetString("Location");
			_company = dr.GetString("Company");
			_afs = dr.GetDecimal("AFS");
			_onStockOrder = dr.GetDecimal("OnStockOrder");
			_qoh = dr.GetDecimal("Qoh");
			_qoo = dr.GetDecimal("Qoo");
			_committed = dr.GetDecimal("Committed");
			_onCustomerOrder = dr.GetDecimal("OnCustomerOrder");
			// Passing the field's own EmptyIsMin keeps the empty-is-maximum setting chosen where
			// the field is declared.
			_lastSaleDate = dr.GetSmartDate("LastSaleDate", _lastSaleDate.EmptyIsMin);
			_lastReceivedDate = dr.GetSmartDate("LastReceivedDate", _lastReceivedDate.EmptyIsMin);
			_returnIndicator = dr.GetString("ReturnIndicator");
			_supplier = dr.GetString("Supplier");
			_primaryBin = dr.GetString("PrimaryBin");
			_packageMultiple = dr.GetDecimal("PackageMultiple");
			_setMultiple = dr.GetDecimal("SetMultiple");
			_purchaseUoM = dr.GetString("PurchaseUoM");
			_numOfUnitsInCost = dr.GetDecimal("NumOfUnitsInCost");
			_minOrderQuantity = dr.GetDecimal("MinOrderQuantity");
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
            
        }
        #endregion
    }
}
