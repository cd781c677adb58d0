/*
 * Read-only snapshot of one product detail row for inventory counting: stock quantities, costs,
 * the cost/list/trade/special price columns, sale and count dates, and classification codes. It
 * also carries a child list of bins and lazily built pricing values. The private constructor
 * copies every column of the current reader row, and bins are added later through LoadChild, one
 * row at a time. The internal _pricetypes and _pricesources fields are not read from the row and
 * must be assigned before Prices, CostStoreTotal or ExtendedReplacementCost is first read.
 * MonthsNoSale, Turnover and ExtendedReplacementCost are derived in their getters.
 */
using System;
using System.ComponentModel;
using System.Text;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CountInventoryProductItem : ReadOnlyBase<CountInventoryProductItem>, IPricingParent
    {
        #region Variables
        private int _productdetailId;
        private int _productId;
        private int _locationId;
        private string _partNumber = string.Empty;
        private string _oEMVendor = string.Empty;
        private string _oEMDivision = string.Empty;
        private string _priceBook = string.Empty;
        private string _description = string.Empty;
        private decimal _qoh;
        private decimal _qc;
        private decimal _afs;
        private decimal _replacementCost;
        private decimal _averageCost;
        private int _monthsNoSale;
        private decimal _dollarValue;
        /// <summary>
        /// Built with true, so an empty date counts as DateTime.MinValue. With the same setting on
        /// _lastSaleDate and _lastReceivedDate, a NULL date column reads back as MinValue and as
        /// empty text.
        /// </summary>
        private SmartDate _lastCountDate = new SmartDate(true);
        private decimal _lastCountVariance;
        private int _returnedCount;
        private decimal _turnover;
        private decimal _cos;
        private string _primaryBin = string.Empty;
        private decimal _costStoreTotal;
        private int _inventoryAcctOverride;
        private int _accountSource;
        private int _iACount;
        private decimal _costPCore;
        private decimal _costTotal;
        private decimal _costSCore;
        private decimal _listPCore;
        private decimal _listTotal;
        private decimal _listSCore;
        private decimal _tradePCore;
        private decimal _tradeTotal;
        private decimal _tradeSCore;
        private decimal _special1PCore;
        private decimal _special1Total;
        private decimal _special1SCore;
        private decimal _special2PCore;
        private decimal _special2Total;
        private decimal _special2SCore;
        private decimal _special3PCore;
        private decimal _special3Total;
        private decimal _special3SCore;
        private int _pricingSource;
        private string _pricingSourceDesc = string.Empty;
        private int _stockingSource;
        private string _stockingSourceDesc = string.Empty;
        private SmartDate _lastSaleDate = new SmartDate(true);
        private decimal _averageInventory;
        private bool _inactive;
        private ProductPricingValues _prices;
        private decimal _numOfUnitsIncludedInCost;
        private string _returnIndicator = string.Empty;
        private string _groupCode = string.Empty;
        private string _productCode = string.Empty;
        private string _itemCode = string.Empty;
        private string _categoryCode = string.Empty;
        private string _orderType = string.Empty;
        private int _grouping;
        private SmartDate _lastReceivedDate = new SmartDate(true);

        /// <summary>
        /// Price level types and price sources shared with the other items of the same lookup; the
        /// lookup assigns them, together with _currentlocationId, after fetching.
        /// </summary>
        internal PriceLevelTypes _pricetypes;
        internal SourcePriceLookup _pricesources;
        internal int _currentlocationId;
        /// <summary>
        /// Starts as an empty list so LoadChild can add bins without a null check; each item owns
        /// its own list.
        /// </summary>
        private CountInventoryProductBinLookup _bins = CountInventoryProductBinLookup.NewCountInventoryProductBinLookup();

        #endregion
        #region Business Methods

        /// <summary>
        /// The setter converts with Convert.ToInt32, so null gives 0 and non-numeric text throws
        /// FormatException. Grouping is not read from the data row and starts at 0.
        /// </summary>
        public string GroupingString  { get { return _grouping.ToString(); } set { _grouping = Convert.ToInt32(value); } 
        }
        /// <summary>
        /// Settable even though the rest of the class is read-only; this property and
        /// GroupingString write the same field.
        /// </summary>
        public Int32 Grouping { get { return _grouping; } set { _grouping = value; } }




        /// <summary>
        /// Gets the Last Received Date value.
        /// </summary>
        public DateTime LastReceivedDate
        {
            // Uses SmartDate's explicit conversion; an empty date gives DateTime.MinValue because
            // of the true passed at construction.
            get { return (DateTime)this._lastReceivedDate; }
        }

        #endregion
        #region Properties
        [DataObjectField(true, true)]
        public int ProductdetailId
        {
            get { return this._productdetailId; }
        }

        public int ProductId
        {
            get { return this._productId; }
        }

        public int LocationId
        {
            get { return this._locationId; }
        }

        public string PartNumber
        {
            get { return this._partNumber; }
        }

        public string OEMVendor
        {
            get { return this._oEMVendor; }
        }

        public string OEMDivision
        {
            get { return this._oEMDivision; }
        }

        public string PriceBook
        {
            get { return this._priceBook; }
        }

        public string Description
        {
            get { return this._description; }
        }

        public decimal Qoh
        {
            get { return this._qoh; }
        }

        public decimal Qc
        {
            get { return this._qc; }
        }

        public decimal Afs
        {
            get { return this._afs; }
        }

        public decimal ExtendedReplacementCost
        {
            // Quantity on hand times the store cost total; for example, QOH 4 with a store total
            // of 12.50 gives 50.00. Reading it builds Prices if that has not happened yet.
            get { return this._qoh * CostStoreTotal; }
        }

        public decimal AverageCost
        {
            get { return this._averageCost; }
        }

        /// <summary>
        /// Counts calendar months between the last sale and today, ignoring the day of the month. A
        /// last sale in March 2022 read in January 2024 gives 2 * 12 - (3 - 1) = 22, and a sale
        /// earlier this month gives 0.
        /// </summary>
        public int MonthsNoSale
        {
            get
            {
                //if the is no last sale date, no months no sale
                if (this._lastSaleDate == DateTime.MinValue)
                    return 0;

                //get the amount of years
                int years = DateTime.Today.Year - this._lastSaleDate.Date.Year;
                //convert years to months
                int yearsInMonths = years * 12;
                //subtract the months
                return (yearsInMonths - (this._lastSaleDate.Date.Month - DateTime.Today.Month));
            }
        }

        public decimal DollarValue
        {
            get { return this._dollarValue; }
        }

        public DateTime LastCountDate
        {
            get { return _lastCountDate.Date; }
        }

        public string LastCountDateString
        {
            get { return this._lastCountDate.Text; }
        }

        public decimal LastCountVariance
        {
            get { return this._lastCountVariance; }
        }

        public int ReturnedCount
        {
            get { return this._returnedCount; }
        }

        public decimal Turnover
        {
            // Cost of sales divided by average inventory, for example 500 / 250 = 2. An average
            // inventory of 0 returns 0 instead of throwing DivideByZeroException.
            get { return this._averageInventory == 0 ? 0M : this._cos / this._averageInventory; }
        }

        public decimal Cos
        {
            get { return this._cos; }
        }

        public string PrimaryBin
        {
            get { return this._primaryBin; }
        }

        public decimal CostStoreTotal
        {
            // Goes through Prices, so the first read builds the pricing values and requires
            // _pricetypes and _pricesources to be set already.
            get { return Prices.GetPricingValue(1).StorePriceTotal; }
        }

        public int InventoryAcctOverride
        {
            get { return this._inventoryAcctOverride; }
        }

        public int AccountSource
        {
            get { return this._accountSource; }
        }

        public int IACount
        {
            get { return this._iACount; }
        }

        public decimal CostPCore
        {
            get { return this._costPCore; }
        }

        public decimal CostTotal
        {
            get { return this._costTotal; }
        }

        public decimal CostSCore
        {
            get { return this._costSCore; }
        }

        public decimal ListPCore
        {
            get { return this._listPCore; }
        }

        public decimal ListTotal
        {
            get { return this._listTotal; }
        }

        public decimal ListSCore
        {
            get { return this._listSCore; }
        }

        public decimal TradePCore
        {
            get { return this._tradePCore; }
        }

        public decimal TradeTotal
        {
            get { return this._tradeTotal; }
        }

        public decimal TradeSCore
        {
            get { return this._tradeSCore; }
        }

        public decimal Special1PCore
        {
            get { return this._special1PCore; }
        }

        public decimal Special1Total
        {
            get { return this._special1Total; }
        }

        public decimal Special1SCore
        {
            get { return this._special1SCore; }
        }

        public decimal Special2PCore
        {
            get { return this._special2PCore; }
        }

        public decimal Special2Total
        {
            get { return this._special2Total; }
        }

        public decimal Special2SCore
        {
            get { return this._special2SCore; }
        }

        public decimal Special3PCore
        {
            get { return this._special3PCore; }
        }

        public decimal Special3Total
        {
            get { return this._special3Total; }
        }

        public decimal Special3SCore
        {
            get { return this._special3SCore; }
        }

        public int PricingSource
        {
            get { return this._pricingSource; }
        }

        public string PricingSourceDesc
        {
            get { return this._pricingSourceDesc; }
        }

        public int StockingSource
        {
            get { return this._stockingSource; }
        }

        public string StockingSourceDesc
        {
            get { return this._stockingSourceDesc; }
        }

        public DateTime LastSaleDate
        {
            get { return _lastSaleDate.Date; }
        }

        public string LastSaleDateString
        {
            get { return this._lastSaleDate.Text; }
        }

        public decimal AverageInventory
        {
            get { return this._averageInventory; }
        }

        public bool Inactive
        {
            get { return this._inactive; }
        }
        
        #endregion //Properties

        #region Framework Overrides

        /// <summary>
        /// The framework's identity value for this item, taken from ProductDetail_ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return this._productdetailId;
        }

        #endregion //Framework Overrides
        #region Pricing Variables

        public ProductPricingValues Prices
        {
            get
            {
                // Built once on first access and then cached, so later changes to _pricetypes,
                // _pricesources or the pricing source are not picked up. If _pricesources is still
                // null here, the call to GetSourcePrice throws NullReferenceException.
                if (this._prices == null)
                {
                    this._prices = ProductPricingValues.GetProductPricingValues(this, this._pricetypes);
                    // The units-in-cost and pricing source settings are applied only in this
                    // first-access branch, right after the values object is created.
                    this._prices.NumOfPricingUnitsIncludedInCost = this._numOfUnitsIncludedInCost;
                    this._prices.PricingSource = _pricesources.GetSourcePrice(PricingSource);
                }
                return this._prices;
            }
        }

        #endregion //Pricing Variables
        #region Bin Variables

        public CountInventoryProductBinLookup Bins
        {
            get { return this._bins; }
        }

        #endregion //Bin Variables

        public string ReturnIndicator { get { return this._returnIndicator; } }

        public string GroupCode { get { return this._groupCode; } }

        public string ProductCode { get { return this._productCode; } }

        public string ItemCode { get { return this._itemCode; } }

        public string CategoryCode { get { return this._categoryCode; } }

        public string OrderType { get { return this._orderType; } }

        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// The reader must be positioned on a row; only the current row is read.
        /// </summary>
        internal static CountInventoryProductItem GetCountInventoryProductItem(SafeDataReader dr)
        {
            return new CountInventoryProductItem(dr);
        }

        private CountInventoryProductItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Called once per bin row with the reader on that row. The bin list is unlocked for the
        /// single Add and locked again, so outside code still sees a read-only list.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            this._bins.PrepareForInsert(true);
            this._bins.Add(CountInventoryProductBinItem.GetCountInventoryProductBinItem(dr));
            this._bins.PrepareForInsert(false);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // FetchChildren reads nothing; bins arrive later through LoadChild from a separate
            // result set.
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            // Every column name here must exist in the result set or SafeDataReader throws; NULL
            // values become 0, false or empty strings.
            this._productdetailId = dr.GetInt32("ProductDetail_ID");
            this._productId = dr.GetInt32("Product_ID");
            this._locationId = dr.GetInt32("Location_ID");
            this._partNumber = dr.GetString("PartNumber");
            this._oEMVendor = dr.GetString("OEMVendor");
            this._oEMDivision = dr.GetString("OEMDivision");
            this._priceBook = dr.GetString("PriceBook");
            this._description = dr.GetString("Description");
            this._qoh = dr.GetDecimal("QOH");
            this._qc = dr.GetDecimal("QC");
            this._afs = dr.GetDecimal("AFS");
            this._replacementCost = dr.GetDecimal("ReplacementCost");
            this._averageCost = dr.GetDecimal("AverageCost");
            this._monthsNoSale = dr.GetInt32("MonthsNoSale");
            this._dollarValue = dr.GetDecimal("DollarValue");
            this._lastCountDate = dr.GetSmartDate("LastCountDate", this._lastCountDate.EmptyIsMin);
            this._lastCountVariance = dr.GetDecimal("LastCountVariance");
            this._returnedCount = dr.GetInt32("ReturnedCount");
            this._turnover = dr.GetDecimal("Turnover");
            // The sign is flipped, so a COS value of -500 is stored as 500, and both Cos and
            // Turnover use the flipped value.
            this._cos = dr.GetDecimal("COS") * -1;
            this._primaryBin = dr.GetString("PrimaryBin");
            this._costStoreTotal = dr.GetDecimal("CostStoreTotal");
            this._inventoryAcctOverride = dr.GetInt32("InventoryAcctOverride");
            this._accountSource = dr.GetInt32("AccountSource");
            this._iACount = dr.GetInt32("IACount");
            this._costPCore = dr.GetDecimal("CostPCore");
            this._costTotal = dr.GetDecimal("CostTotal");
            this._costSCore = dr.GetDecimal("CostSCore");
            this._listPCore = dr.GetDecimal("ListPCore");
            this._listTotal = dr.GetDecimal("ListTotal");
            this._listSCore = dr.GetDecimal("ListSCore");
            this._tradePCore = dr.GetDecimal("TradePCore");
            this._tradeTotal = dr.GetDecimal("TradeTotal");
            this._tradeSCore = dr.GetDecimal("TradeSCore");
            this._special1PCore = dr.GetDecimal("Special1PCore");
            this._special1Total = dr.GetDecimal("Special1Total");
            this._special1SCore = dr.GetDecimal("Special1SCore");
            this._special2PCore = dr.GetDecimal("Special2PCore");
            this._special2Total = dr.GetDecimal("Special2Total");
            this._special2SCore = dr.GetDecimal("Special2SCore");
            this._special3PCore = dr.GetDecimal("Special3PCore");
            this._special3Total = dr.GetDecimal("Special3Total");
            this._special3SCore = dr.GetDecimal("Special3SCore");
            this._pricingSource = dr.GetInt32("PricingSource");
            this._lastSaleDate = dr.GetSmartDate("LastSaleDate", this._lastSaleDate.EmptyIsMin);
            this._averageInventory = dr.GetDecimal("AverageInventory");
            this._numOfUnitsIncludedInCost = dr.GetDecimal("NumOfUnitsIncludedInCost");
            this._inactive = dr.GetBoolean("Inactive");
            this._returnIndicator = dr.GetString("ReturnIndicator");
            this._groupCode = dr.GetString("GroupCode");
            this._productCode = dr.GetString("ProductCode");
            this._itemCode = dr.GetString("ItemCode");
            this._categoryCode = dr.GetString("CategoryCode");
            this._orderType = dr.GetString("OrderType");
            this._lastReceivedDate = dr.GetSmartDate("LastReceivedDate", this._lastReceivedDate.EmptyIsMin);
            this._pricingSourceDesc = dr.GetString("PricingSourceDesc");
            this._stockingSource = dr.GetInt32("StockingSource");
            this._stockingSourceDesc = dr.GetString("StockingSourceDesc");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
