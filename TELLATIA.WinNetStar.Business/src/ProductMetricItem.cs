/*
 * Loads a read-only snapshot of one product at one location, covering catalog, stock, pricing and
 * sales figures, and derives ratios from it such as fill rate, gross profit fraction and turnover.
 * A static factory builds a Criteria and passes it to the CSLA DataPortal, which calls
 * DataPortal_Fetch. ExecuteFetch then picks one of three stored procedures, reads two lookup
 * result sets into _pricetypes and _pricesources, and maps the product row through FetchObject.
 * Most properties return fetched fields unchanged. The store-price and margin properties go
 * through Prices, which is built on first read from those two lookups. Notebook, Associations and
 * Locations also load on first read and stay cached for the item's lifetime.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using Csla.Core;
namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked serializable because CSLA objects passed through the DataPortal must be. Every public
    /// property is get-only except Grouping and GroupingString.
    /// </summary>
    [Serializable()]
    public class ProductMetricItem : ReadOnlyBase<ProductMetricItem>
    {
        /// <summary>
        /// Never read from the database. Only Grouping and GroupingString assign it, so a fetched
        /// item starts at 0.
        /// </summary>
        private int _grouping;
        /// <summary>
        /// String fields start as string.Empty, so an item whose fetch found no product row still
        /// reports empty text rather than null.
        /// </summary>
        private string _corePartNumber = string.Empty;
        private string _location = string.Empty;
        private string _company = string.Empty;
        private string _partNumber = string.Empty;
        private string _primaryBin = string.Empty;
        private string _oemVendorCode = string.Empty;
        private string _oemVendorName = string.Empty;
        private string _oemDivision = string.Empty;
        private string _priceBook = string.Empty;
        private string _description = string.Empty;
        private string _sku = string.Empty;
        private string _upc = string.Empty;
        private string _userDescription = string.Empty;
        private string _returnIndicator = string.Empty;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Starts at the current time. FetchObject passes this field's EmptyIsMin flag back in when
        /// it reads Last_Modified_Date.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private string _supplier = string.Empty;
        private string _pricingUoM = string.Empty;
        private string _purchaseUoM = string.Empty;
        private string _lkpCategory = string.Empty;
        private string _lkpGroup = string.Empty;
        private string _lkpClass = string.Empty;
        private string _item_Code = string.Empty;
        private string _product_Code = string.Empty;
        private string _group_Code = string.Empty;
        private string _category_Code = string.Empty;
        private string _stockingSourceDesc = string.Empty;
        private string _pricingSourceDesc = string.Empty;
        private string _accountingSourceDesc = string.Empty;
        private string _stockClassDesc = string.Empty;
        private string _taxStatusDesc = string.Empty;
        /// <summary>
        /// SmartDate(true) makes an empty date read as DateTime.MinValue. For _lastSaleDate that is
        /// the case MonthsNoSale tests for.
        /// </summary>
        private SmartDate _lastSaleDate = new SmartDate(true);
        private SmartDate _lastReceivedDate = new SmartDate(true);
        private decimal _currentMonthSales = 0.00M;
        /// <summary>
        /// The three COS fields hold the column values with their sign flipped; see FetchObject.
        /// </summary>
        private decimal _currentMonthCOS = 0.00M;
        private decimal _currentYearSales = 0.00M;
        private decimal _currentYearCOS = 0.00M;
        private decimal _currentFiscalSales = 0.00M;
        private decimal _currentFiscalCOS = 0.00M;
        private SmartDate _lastPriceFileUpdate = new SmartDate(true);
        private SmartDate _createDate = new SmartDate(true);
        /// <summary>
        /// Read from the AverageInventory column. It is the divisor in Turnover.
        /// </summary>
        private decimal _aiInventory = 0.00M;

        private SmartDate _firstTransactionDate = new SmartDate(true);
        /// <summary>
        /// Starts at DateTime.MinValue and is re-read with empty-as-minimum, so LastCountDate
        /// returns DateTime.MinValue when the column is null.
        /// </summary>
        private SmartDate _lastCountDate = new SmartDate(DateTime.MinValue);
        private decimal _lastCountVariance = 0.00M;

        /// <summary>
        /// Lost sales, back orders, drop ships and quantity are the inputs to CurrentMonthFillRate
        /// and CurrentYearFillRate.
        /// </summary>
        private decimal _currentMonthLostSales = 0.00M;
        private decimal _currentYearLostSales = 0.00M;
        private decimal _currentMonthBackOrders = 0.00M;
        private decimal _currentYearBackOrders = 0.00M;
        private decimal _currentMonthDropShips = 0.00M;
        private decimal _currentYearDropShips = 0.00M;
        private decimal _currentMonthQuantity = 0.00M;
        private decimal _currentYearQuantity = 0.00M;

        /// <summary>
        /// Copied from the HasAssociations column. It does not depend on whether Associations has
        /// been loaded.
        /// </summary>
        private bool _hasAssociations = false;

        /// <summary>
        /// Read from the Last13to24MonthQuantity and Last25to36MonthQuantity columns.
        /// </summary>
        private decimal _current13to24YearQuantity = 0.00M;
        private decimal _current25to36YearQuantity = 0.00M;

        /// <summary>
        /// Internal, and set from Party_ID in FetchObject, not from the LocationID carried in
        /// Criteria.
        /// </summary>
        internal int _currentlocationId;
        /// <summary>
        /// Cost, list, trade and special price parts come straight from the product row. The
        /// matching *Store* properties instead read the lazily built Prices collection, so the two
        /// sets can differ.
        /// </summary>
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
        /// <summary>
        /// Quantities from the product row. Qoo returns _oncustomerorder plus _onstockorder.
        /// </summary>
        private decimal _qoh;
        private decimal _committed;
        private decimal _afs;
        private decimal _onstockorder;
        private decimal _oncustomerorder;
        private int _productId;
        private int _catalogId;
        private int _productdetailId;
        private int _oemVendorId;
        private int _partyId;
        /// <summary>
        /// The two static filter predicates test this flag.
        /// </summary>
        private bool _inactive;
        private int _supplierId;
        /// <summary>
        /// Exposed unchanged through matching getters; nothing in this class computes from these
        /// fields.
        /// </summary>
        private decimal _bslQty;
        private decimal _bslOverrideQty;
        private decimal _bslDays;
        private decimal _brpQty;
        private decimal _brpOverrideQty;
        private decimal _brpDays;
        private decimal _packageMultiple;
        private decimal _numOfUnitsIncludedInCost;
        private bool _serialized;
        private decimal _setMultiple;
        private int _pricingSource;
        private int _stockingSource;
        private int _stockClass;
        private int _taxStatus;
        private int _accountSource;
        private int _inventoryAcctOverride;
        private bool _seasonalPart;
        /// <summary>
        /// Multiplied by AFS in AFSDollars and by Committed in CommittedDollars.
        /// </summary>
        private decimal _averageCost;
        private decimal _dollarValue;
        private decimal _minOrderQuantity;
        /// <summary>
        /// Returned by both MiscChargeID and RegEnvFees_ID.
        /// </summary>
        private int _regEnvFees_ID;
        private int _numberOfTimesReturned;

        /// <summary>
        /// Filter predicate. An active item always passes, and an inactive item passes only when
        /// its ProductdetailId equals filtervalue. Example: with filtervalue 42, inactive detail 42
        /// stays and inactive detail 7 is dropped. filtervalue must be a boxed int, or the unboxing
        /// cast throws.
        /// </summary>
        public static bool FilterInactiveDetail(object item, object filtervalue)
        {
            if (!((ProductMetricItem)item).Inactive)
            {
                return true;
            }
            else
            {
                if (((ProductMetricItem)item).ProductdetailId == ((int)filtervalue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same rule as FilterInactiveDetail but matched on ProductId, so every inactive item whose
        /// ProductId equals filtervalue passes. filtervalue must again be a boxed int.
        /// </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            if (!((ProductMetricItem)item).Inactive)
            {
                return true;
            }
            else
            {
                if (((ProductMetricItem)item).ProductId == ((int)filtervalue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the same field as HasPOSAssociations.
        /// </summary>
        public bool HasAssociations
        {
            get { return _hasAssociations; }
        }

        public decimal CurrentMonthQuantity
        {
            get { return _currentMonthQuantity; }
        }

        public decimal CurrentMonthLostSales
        {
            get { return _currentMonthLostSales; }
        }

        public decimal CurrentMonthBackOrders
        {
            get { return _currentMonthBackOrders; }
        }

        public decimal CurrentMonthDropShips
        {
            get { return _currentMonthDropShips; }
        }

        public decimal CurrentYearQuantity
        {
            get { return _currentYearQuantity; }
        }

        public decimal CurrentYearLostSales
        {
            get { return _currentYearLostSales; }
        }

        public decimal CurrentYearBackOrders
        {
            get { return _currentYearBackOrders; }
        }

        public decimal CurrentYearDropShips
        {
            get { return _currentYearDropShips; }
        }

        public decimal Current13to24YearQuantity
        {
            get { return _current13to24YearQuantity; }
        }

        public decimal Current25to36YearQuantity
        {
            get { return _current25to36YearQuantity; }
        }

        /// <summary>
        /// Fraction between units that shipped directly and all demand, where lost sales count as
        /// demand that was not filled.
        /// </summary>
        public decimal CurrentMonthFillRate
        {
            get
            {
                //if the divide fills at 0 then we are logically at 100%
                //done this way so that your percent fluxuates until a valid reading can be taken
                if ((_currentMonthQuantity + _currentMonthLostSales) == 0)
                {
                    return 1;
                }
                // Back orders and drop ships reduce the numerator, and lost sales enlarge the
                // divisor. Example: quantity 100, back orders 10, drop ships 5 and lost sales 20
                // give 85 / 120 ≈ 0.7083.
                decimal tempresult = (_currentMonthQuantity - _currentMonthBackOrders - _currentMonthDropShips) / (_currentMonthQuantity + _currentMonthLostSales);
                // A negative ratio, for instance when back orders plus drop ships exceed quantity,
                // is reported as 0.
                if (tempresult < 0)
                {
                    return 0;
                }
                return (_currentMonthQuantity - _currentMonthBackOrders - _currentMonthDropShips) / (_currentMonthQuantity + _currentMonthLostSales);
            }
        }

        /// <summary>
        /// Yearly counterpart of CurrentMonthFillRate, using the same rules on the current-year
        /// fields.
        /// </summary>
        public decimal CurrentYearFillRate
        {
            get
            {
                //if the divide fills at 0 then we are logically at 100%
                //done this way so that your percent fluxuates until a valid reading can be taken
                if ((_currentYearQuantity + _currentYearLostSales) == 0)
                {
                    return 1;
                }
                // Example: quantity 1,000, back orders 50, drop ships 30 and lost sales 0 give 920
                // / 1,000 = 0.92.
                decimal tempresult = (_currentYearQuantity - _currentYearBackOrders - _currentYearDropShips) / (_currentYearQuantity + _currentYearLostSales);
                if (tempresult < 0)
                {
                    return 0;
                }
                return (_currentYearQuantity - _currentYearBackOrders - _currentYearDropShips) / (_currentYearQuantity + _currentYearLostSales);
            }
        }

        public string lkpCategory
        {
            get { return _lkpCategory; }
        }

        public string lkpGroup
        {
            get { return _lkpGroup; }
        }

        public string lkpClass
        {
            get { return _lkpClass; }
        }

        public string Item_Code
        {
            get { return _item_Code; }
        }

        public string Product_Code
        {
            get { return _product_Code; }
        }

        public string Group_Code
        {
            get { return _group_Code; }
        }

        public string Category_Code
        {
            get { return _category_Code; }
        }

        /// <summary>
        /// Returns a fraction rounded to 4 places, not a percentage. Sales 1,000 with COS 600 give
        /// profit 400 and 0.4. Zero sales returns 0 before any division happens.
        /// </summary>
        public decimal CurrentYearGrossProfitPercent
        {
            get
            {
                if (CurrentYearSales == 0)
                {
                    return 0;
                }
                return Math.Round(CurrentYearProfit / CurrentYearSales, 4);
            }
        }

        /// <summary>
        /// Multiplies the gross-profit fraction by Turnover and by 100, then rounds to 4 places:
        /// 0.4 × 3 × 100 = 120. No sales or zero average inventory makes a factor 0, and so the
        /// result is 0.
        /// </summary>
        public decimal CurrentYearTurnEarn
        {
            get { return Math.Round(CurrentYearGrossProfitPercent * Turnover * 100, 4); }
        }

        /// <summary>
        /// AFS valued at average cost and rounded to cents with Math.Round's default to-even rule.
        /// Example: AFS 1 at 2.125 gives 2.12.
        /// </summary>
        public decimal AFSDollars
        {
            get { return Math.Round(AFS * AverageCost, 2); }
        }

        /// <summary>
        /// Committed quantity valued at average cost, rounded the same way as AFSDollars.
        /// </summary>
        public decimal CommittedDollars
        {
            get { return Math.Round(Committed * AverageCost, 2); }
        }

        /// <summary>
        /// Uses the OrderCost store total, so reading it builds Prices if that has not happened
        /// yet.
        /// </summary>
        public decimal ReplacementCostDollars
        {
            get { return Math.Round(AFS * CostStoreTotal, 2); }
        }

        public decimal ExtendedReplacementCost
        {
            // Uses quantity on hand instead of AFS and is not rounded. Example: Qoh 3 at a store
            // cost of 12.345 gives 37.035.
            get { return _qoh * CostStoreTotal; }
        }

        public DateTime FirstTransactionDate
        {
            get { return _firstTransactionDate.Date; }
        }

        public string FirstTransactionDateString
        {
            get { return _firstTransactionDate.Text; }
        }

        /// <summary>
        /// Counts calendar-month steps between a date and today, ignoring the day of the month:
        /// years × 12 − (start month − current month). Example: last sale in March of last year and
        /// today in January give 12 − (3 − 1) = 10.
        /// </summary>
        public int MonthsNoSale
        {
            get
            {
                int years = 0;
                int months = 0;

                // A last sale date equal to DateTime.MinValue means no sale is recorded, so the
                // age is measured from CreateDate instead. If CreateDate is also empty, its year
                // is 1 and the result is correspondingly large.
                if (_lastSaleDate == DateTime.MinValue)
                {
                    //if this has never been sold find out how long it has actually been in our system
                    years = DateTime.Today.Year - _createDate.Date.Year;
                    months = years * 12;
                    return months - (_createDate.Date.Month - DateTime.Today.Month);
                }
                else
                {
                    years = DateTime.Today.Year - _lastSaleDate.Date.Year;
                    months = years * 12;
                    return months - (_lastSaleDate.Date.Month - DateTime.Today.Month);
                }
            }
        }

        public decimal AverageInventory
        {
            get
            {
                return _aiInventory;
            }
        }

        /// <summary>
        /// Current-year COS divided by average inventory, unrounded. Example: 600 / 200 = 3.
        /// Returns 0 when average inventory is 0.
        /// </summary>
        public decimal Turnover
        {
            get
            {
                if (_aiInventory == 0)
                {
                    return 0;
                }
                return _currentYearCOS / _aiInventory;
            }
        }

        /// <summary>
        /// Takes the first entry of Prices by position rather than by pricing type, so its value
        /// follows the order in which GetProductPricingValues returns levels.
        /// </summary>
        public decimal ReplacementCost
        {
            get
            {
                return Prices[0].StorePriceTotal;
            }
        }

        public DateTime LastCountDate
        {
            get { return _lastCountDate.Date; }
        }

        public decimal LastCountVariance
        {
            get { return _lastCountVariance; }
        }

        public int NumberOfTimesReturned
        {
            get { return _numberOfTimesReturned; }
        }

        /// <summary>
        /// Text view of the same _grouping that Grouping exposes. The setter uses Convert.ToInt32,
        /// so null sets 0 and non-numeric text throws FormatException.
        /// </summary>
        public string GroupingString
        {
            get
            {
                return _grouping.ToString();
            }
            set
            {
                _grouping = Convert.ToInt32(value);
            }
        }

        public int Grouping
        {
            get
            {
                return _grouping;
            }
            set
            {
                _grouping = value;
            }
        }

        /// <summary>
        /// Counts Associations entries whose PartNumber equals this item's PartNumber, using the
        /// ordinal, case-sensitive string comparison. Reading it loads Associations if not yet
        /// cached.
        /// </summary>
        public int DirectAssociationCount
        {
            get
            {
                int count = 0;
                foreach(ReplacementItemLink replacement in Associations)
                {
                    if (replacement.PartNumber == PartNumber)
                    {
                        count = count + 1;
                    }
                }
                return count;
            }
        }

        public DateTime LastSaleDate
        {
            get { return _lastSaleDate.Date; }
        }

        public DateTime LastReceivedDate
        {
            get { return _lastReceivedDate.Date; }
        }

        public decimal CurrentMonthSales
        {
            get { return _currentMonthSales; }
        }

        public decimal CurrentMonthCOS
        {
            get { return _currentMonthCOS; }
        }

        public decimal CurrentYearSales
        {
            get { return _currentYearSales; }
        }

        public decimal CurrentYearCOS
        {
            get { return _currentYearCOS; }
        }

        public decimal CurrentFiscalSales
        {
            get { return _currentFiscalSales; }
        }

        public decimal CurrentFiscalCOS
        {
            get { return _currentFiscalCOS; }
        }

        public System.DateTime LastPriceFileUpdate
        {
            get { return _lastPriceFileUpdate.Date; }
        }

        public DateTime CreateDate
        {
            get { return _createDate.Date; }
        }

        /// <summary>
        /// Sales minus the already sign-flipped COS, for example 1,000 − 600 = 400.
        /// CurrentYearProfit and CurrentFiscalProfit follow the same rule.
        /// </summary>
        public decimal CurrentMonthProfit
        {
            get { return CurrentMonthSales - CurrentMonthCOS; }
        }

        public decimal CurrentYearProfit
        {
            get { return CurrentYearSales - CurrentYearCOS; }
        }

        public decimal CurrentFiscalProfit
        {
            get { return CurrentFiscalSales - CurrentFiscalCOS; }
        }

        public string UserDescription
        {
            get { return _userDescription; }
        }

        public string StockingSourceDesc
        {
            get { return _stockingSourceDesc; }
        }

        public string PricingSourceDesc
        {
            get { return _pricingSourceDesc; }
        }

        public string AccountingSourceDesc
        {
            get { return _accountingSourceDesc; }
        }

        public string StockClassDesc
        {
            get { return _stockClassDesc; }
        }

        public string TaxStatusDesc
        {
            get { return _taxStatusDesc; }
        }

        public string ReturnIndicator
        {
            get { return _returnIndicator; }
        }

        public int SupplierId
        {
            get { return _supplierId; }
        }

        public string Supplier
        {
            get { return _supplier; }
        }

        public string CorePartNumber
        {
            get { return _corePartNumber; }
        }

        /// <summary>
        /// Returns the same field as RegEnvFees_ID.
        /// </summary>
        public int MiscChargeID
        {
            get { return _regEnvFees_ID; }
        }

        /// <summary>
        /// True as soon as any pricing level in Prices has a non-zero PricePCore. Reading it builds
        /// Prices on first use, and an empty collection gives false.
        /// </summary>
        public bool HasPrimaryCore
        {
            get
            {
                foreach (ProductPricingValue pricingvalue in Prices)
                {
                    if (pricingvalue.PricePCore != 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Checks only the OrderCost level's PriceSCore, unlike HasPrimaryCore, which scans every
        /// level.
        /// </summary>
        public bool HasSecondaryCore
        {
            get
            {
                if (Prices.GetPricingValue((int)ProductPricingType.OrderCost).PriceSCore == 0.00M)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Same flag as HasAssociations, taken from the fetched row.
        /// </summary>
        public bool HasPOSAssociations
        {
            get { return _hasAssociations; }
        }

        /// <summary>
        /// Loads the product notebook on first read and reports whether any note has AutoDisplay
        /// set. An empty notebook gives false.
        /// </summary>
        public bool HasNotes
        {
            get
            {
                foreach (ProductNote note in Notebook)
                {
                    if (note.AutoDisplay == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public string PrimaryBin
        {
            get { return _primaryBin; }
        }

        public string Company
        {
            get { return _company; }
        }

        public string Location
        {
            get { return _location; }
        }

        public int ProductId
        {
            get { return _productId; }
        }

        public int CatalogId
        {
            get { return _catalogId; }
        }
        public int RegEnvFees_ID
        {
            get { return _regEnvFees_ID; }
        }

        public string PartNumber
        {
            get { return _partNumber; }
        }

        public int OemVendor_Id
        {
            get { return _oemVendorId; }
        }

        public string OemVendorCode
        {
            get { return _oemVendorCode; }
        }

        public string OemVendorName
        {
            get { return _oemVendorName; }
        }

        public string OemDivision
        {
            get { return _oemDivision; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string PriceBook
        {
            get { return _priceBook; }
        }

        public string Sku
        {
            get { return _sku; }
        }

        public string Upc
        {
            get { return _upc; }
        }

        public decimal PackageMultiple
        {
            get { return _packageMultiple; }
        }

        public bool Serialized
        {
            get { return _serialized; }
        }

        /// <summary>
        /// Marks ProductdetailId as the primary-key field for data-bound components. GetIdValue
        /// returns the same value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int ProductdetailId
        {
            get { return _productdetailId; }
        }

        public int PartyId
        {
            get { return _partyId; }
        }

        public decimal BslQty
        {
            get { return _bslQty; }
        }

        public decimal BslOverrideQty
        {
            get { return _bslOverrideQty; }
        }

        public decimal BslDays
        {
            get { return _bslDays; }
        }

        public decimal BrpQty
        {
            get { return _brpQty; }
        }

        public decimal BrpOverrideQty
        {
            get { return _brpOverrideQty; }
        }

        public decimal BrpDays
        {
            get { return _brpDays; }
        }

        public decimal SetMultiple
        {
            get { return _setMultiple; }
        }

        public int PricingSource
        {
            get { return _pricingSource; }
        }

        public int StockingSource
        {
            get { return _stockingSource; }
        }

        public int StockClass
        {
            get { return _stockClass; }
        }

        public int TaxStatus
        {
            get { return _taxStatus; }
        }

        public int AccountSource
        {
            get { return _accountSource; }
        }

        public int InventoryAcctOverride
        {
            get { return _inventoryAcctOverride; }
        }

        public bool SeasonalPart
        {
            get { return _seasonalPart; }
        }

        public bool Inactive
        {
            get { return _inactive; }
        }

        public decimal Qoh
        {
            get { return _qoh; }
        }

        /// <summary>
        /// On customer order plus on stock order. Example: 4 + 6 = 10.
        /// </summary>
        public decimal Qoo
        {
            get { return _oncustomerorder + _onstockorder; }
        }

        public decimal Committed
        {
            get { return _committed; }
        }

        public decimal AFS
        {
            get { return _afs; }
        }

        public decimal OnStockOrder
        {
            get { return _onstockorder; }
        }

        public decimal OnCustomerOrder
        {
            get { return _oncustomerorder; }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }

        public string PurchaseUoM
        {
            get { return _purchaseUoM; }
        }

        public string PricingUoM
        {
            get { return _pricingUoM; }
        }

        public decimal NumOfUnitsInCost
        {
            get { return _numOfUnitsIncludedInCost; }
        }

        public decimal MinOrderQuantity
        {
            get { return _minOrderQuantity; }
        }

        /// <summary>
        /// Computed from the row's cost fields, so CostTotal 25 and CostPCore 5 give 20.
        /// CostStoreWOCore is a separate value taken from Prices.
        /// </summary>
        public decimal CostWOCore
        {
            get { return _costTotal - _costPCore; }
        }

        public decimal CostPCore
        {
            get
            {
                return _costPCore;
            }
        }

        public decimal CostTotal
        {
            get
            {
                return _costTotal;
            }
        }

        public decimal CostSCore
        {
            get
            {
                return _costSCore;
            }
        }

        public decimal ListPCore
        {
            get
            {
                return _listPCore;
            }
        }

        public decimal ListTotal
        {
            get
            {
                return _listTotal;
            }
        }

        public decimal ListSCore
        {
            get
            {
                return _listSCore;
            }
        }

        public decimal TradePCore
        {
            get
            {
                return _tradePCore;
            }
        }

        public decimal TradeTotal
        {
            get
            {
                return _tradeTotal;
            }
        }

        public decimal TradeSCore
        {
            get
            {
                return _tradeSCore;
            }
        }

        public decimal Special1PCore
        {
            get
            {
                return _special1PCore;
            }
        }

        public decimal Special1Total
        {
            get
            {
                return _special1Total;
            }
        }

        public decimal Special1SCore
        {
            get
            {
                return _special1SCore;
            }
        }

        public decimal Special2PCore
        {
            get
            {
                return _special2PCore;
            }
        }

        public decimal Special2Total
        {
            get
            {
                return _special2Total;
            }
        }

        public decimal Special2SCore
        {
            get
            {
                return _special2SCore;
            }
        }

        public decimal Special3PCore
        {
            get
            {
                return _special3PCore;
            }
        }

        public decimal Special3Total
        {
            get
            {
                return _special3Total;
            }
        }

        public decimal Special3SCore
        {
            get
            {
                return _special3SCore;
            }
        }

        /// <summary>
        /// Each *Store* property fetches the entry for one ProductPricingType, cast to int, from
        /// Prices. The first read of any of them builds Prices.
        /// </summary>
        public decimal CostStoreWOCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.OrderCost).StorePriceWOCore; }
        }

        public decimal CostStorePCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.OrderCost).StorePricePCore; }
        }

        public decimal CostStoreTotal
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.OrderCost).StorePriceTotal; }
        }

        public decimal ListStoreWOCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.List).StorePriceWOCore; }
        }

        public decimal ListStorePCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.List).StorePricePCore; }
        }

        public decimal ListStoreTotal
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.List).StorePriceTotal; }
        }

        public decimal TradeStoreWOCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Trade).StorePriceWOCore; }
        }

        public decimal TradeStorePCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Trade).StorePricePCore; }
        }

        public decimal TradeStoreTotal
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Trade).StorePriceTotal; }
        }

        public decimal Special1StoreWOCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special1).StorePriceWOCore; }
        }

        public decimal Special1StorePCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special1).StorePricePCore; }
        }

        public decimal Special1StoreTotal
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special1).StorePriceTotal; }
        }

        public decimal Special2StoreWOCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special2).StorePriceWOCore; }
        }

        public decimal Special2StorePCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special2).StorePricePCore; }
        }

        public decimal Special2StoreTotal
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special2).StorePriceTotal; }
        }

        public decimal Special3StoreWOCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special3).StorePriceWOCore; }
        }

        public decimal Special3StorePCore
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special3).StorePricePCore; }
        }

        public decimal Special3StoreTotal
        {
            get { return Prices.GetPricingValue((int)ProductPricingType.Special3).StorePriceTotal; }
        }

        /// <summary>
        /// Margins are read from the same pricing entries; this class does not compute them.
        /// </summary>
        public decimal CostMargin
        {
            get
            {
                return Prices.GetPricingValue((int)ProductPricingType.OrderCost).Margin;
            }
        }

        public decimal ListMargin
        {
            get
            {
                return Prices.GetPricingValue((int)ProductPricingType.List).Margin;
            }
        }

        public decimal TradeMargin
        {
            get
            {
                return Prices.GetPricingValue((int)ProductPricingType.Trade).Margin;
            }
        }

        public decimal Special1Margin
        {
            get
            {
                return Prices.GetPricingValue((int)ProductPricingType.Special1).Margin;
            }
        }

        public decimal Special2Margin
        {
            get
            {
                return Prices.GetPricingValue((int)ProductPricingType.Special2).Margin;
            }
        }

        public decimal Special3Margin
        {
            get
            {
                return Prices.GetPricingValue((int)ProductPricingType.Special3).Margin;
            }
        }

        public decimal AverageCost
        {
            get { return _averageCost; }
        }

        public decimal DollarValue
        {
            get { return _dollarValue; }
        }

        /// <summary>
        /// Supplies the identity value the CSLA base class asks for: the product detail id, which
        /// is 0 when no row was mapped.
        /// </summary>
        protected override object GetIdValue()
        {
            return _productdetailId;
        }

        private ProductNotebook _notebook;
        /// <summary>
        /// Loaded by product id on first read and then kept; nothing in this class reloads it.
        /// </summary>
        public ProductNotebook Notebook
        {
            get
            {
                if (_notebook == null)
                {
                    _notebook = ProductNotebook.GetProductNotebook(_productId);
                }
                return _notebook;
            }
        }

        private ProductPricingValues _prices;
        /// <summary>
        /// Built on first read from _pricetypes, then given the cost-unit count and the source
        /// price looked up for PricingSource. ExecuteFetch sets _pricetypes and _pricesources, but
        /// the reader constructor does not, so on that path they must be assigned before this runs.
        /// </summary>
        public ProductPricingValues Prices
        {
            get
            {
                if (_prices == null)
                {
                    _prices = ProductPricingValues.GetProductPricingValues(this, _pricetypes);
                    _prices.NumOfPricingUnitsIncludedInCost = _numOfUnitsIncludedInCost;
                    _prices.PricingSource = _pricesources.GetSourcePrice(this.PricingSource);
                }
                return _prices;
            }
        }

        /// <summary>
        /// Internal: items created through GetProductMetricItem(SafeDataReader) get these lookups
        /// only if other code in the assembly assigns them.
        /// </summary>
        internal PriceLevelTypes _pricetypes;
        internal SourcePriceLookup _pricesources;

        /// <summary>
        /// Cache shared by the lazy Associations getter and ReloadAssociationsWithCatalog.
        /// </summary>
        ReplacementItemLinks _associations;
        /// <summary>
        /// Replaces the cached list unconditionally with one fetched using true as the sixth
        /// argument. Associations and DirectAssociationCount then see the new list.
        /// </summary>
        public void ReloadAssociationsWithCatalog()
        {
            _associations = ReplacementItemLinks.GetReplacementItemLinks(_partyId, _priceBook, _partNumber, _oemVendorCode, _oemDivision, true, false, null, null, null);
        }
        /// <summary>
        /// Loaded on first read with false as the sixth argument, keyed by party, price book, part
        /// number, OEM vendor code and division.
        /// </summary>
        public ReplacementItemLinks Associations
        {
            get
            {
                if (_associations == null)
                {
                    _associations = ReplacementItemLinks.GetReplacementItemLinks(_partyId, _priceBook, _partNumber, _oemVendorCode, _oemDivision, false, false, null, null, null);
                }
                return _associations;
            }
        }

        private InventoryLookup _inventory;
        /// <summary>
        /// Inventory lookup keyed by product id, loaded on first read and then cached.
        /// </summary>
        public InventoryLookup Locations
        {
            get
            {
                if (_inventory == null)
                {
                    _inventory = InventoryLookup.GetInventoryLookup(_productId);
                }
                return _inventory;
            }
        }

        /// <summary>
        /// Part-number lookup. Both ids in Criteria are 0, so ExecuteFetch takes the
        /// GetProductMetricItem branch.
        /// </summary>
        public static ProductMetricItem GetProductMetricItem(int locationid, string partnumber, string pricebook, string oemvendor, string oemdivision)
        {
            ProductMetricItem product = DataPortal.Fetch<ProductMetricItem>(new Criteria(0, 0, locationid, partnumber, pricebook, oemvendor, oemdivision));

            // A ProductdetailId of 0 means no detail row was mapped. The requested keys are
            // therefore written back, so that Associations can still query replacement links for
            // this part.
            if (product.ProductdetailId == 0)
            {
                //its a clean catalog item or never delated copy of a part, hopefully this results in less queries
                product._partNumber = partnumber;
                product._priceBook = pricebook;
                product._oemVendorCode = oemvendor;
                product._oemDivision = oemdivision;
            }

            return product;
        }

        /// <summary>
        /// Detail-id lookup. Passing 0 here sends ExecuteFetch on to the part-number branch with
        /// null keys, because the product id is also 0.
        /// </summary>
        public static ProductMetricItem GetProductMetricItem(int productdetailid, int locationid)
        {
            return DataPortal.Fetch<ProductMetricItem>(new Criteria(0, productdetailid, locationid, null, null, null, null));
        }

        /// <summary>
        /// Product-id lookup. It takes effect only because this factory always passes a detail id
        /// of 0.
        /// </summary>
        public static ProductMetricItem GetProductMetricItemByProductID(int productid, int locationid)
        {
            return DataPortal.Fetch<ProductMetricItem>(new Criteria(productid, 0, locationid, null, null, null, null));
        }

        /// <summary>
        /// Builds an item from a reader already positioned on a row. No lookup result sets are
        /// read, so _pricetypes and _pricesources stay unset.
        /// </summary>
        internal static ProductMetricItem GetProductMetricItem(SafeDataReader dr)
        {
            return new ProductMetricItem(dr);
        }

        private ProductMetricItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Non-public parameterless constructor, which the DataPortal uses to create the instance
        /// before calling DataPortal_Fetch.
        /// </summary>
        private ProductMetricItem() { }

        /// <summary>
        /// Carries the search keys through the DataPortal. A zero id means that id is not supplied.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int ProductDetailID;
            public int ProductID;
            public string PartNumber;
            public string PriceBook;
            public string OEMVendor;
            public string OEMDivision;
            public int LocationID;

            public Criteria(int productid, int productdetailid, int locationid, string partnumber, string pricebook, string oemvendor, string oemdivision)
            {
                ProductID = productid;
                ProductDetailID = productdetailid;
                PartNumber = partnumber;
                PriceBook = pricebook;
                OEMVendor = oemvendor;
                OEMDivision = oemdivision;
                LocationID = locationid;
            }

        }

        /// <summary>
        /// Called by DataPortal.Fetch for a Criteria. The connection is opened here and disposed
        /// when ExecuteFetch returns, so no reader outlives it.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the procedure run without an ADO.NET time limit.
                cm.CommandTimeout = 0;
                // The branch order sets precedence: a non-zero detail id wins over a product id,
                // and the part-number search runs only when both are 0.
                if (criteria.ProductDetailID != 0)
                {
                    cm.CommandText = "GetProductMetricItemByDetailID";
                    cm.Parameters.AddWithValue("@ProductDetailID", criteria.ProductDetailID);
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                }
                else
                    if (criteria.ProductID != 0)
                {
                    cm.CommandText = "GetProductMetricItemByProductID";
                    cm.Parameters.AddWithValue("@ProductID", criteria.ProductID);
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                }
                else
                {
                    cm.CommandText = "GetProductMetricItem";
                    cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
                    cm.Parameters.AddWithValue("@PriceBook", criteria.PriceBook);
                    cm.Parameters.AddWithValue("@OEMVendor", criteria.OEMVendor);
                    cm.Parameters.AddWithValue("@OEMDivision", criteria.OEMDivision);
                    // This procedure takes @Location_ID, while the other two take @LocationID.
                    cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                }

                // Each procedure must return three result sets in this order: price level types,
                // source price lookup, then the product row. Reading them out of that order would
                // map the wrong columns.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    _pricetypes = PriceLevelTypes.GetPriceLevelTypes(dr);
                    dr.NextResult();

                    _pricesources = SourcePriceLookup.GetSourcePriceLookup(dr);
                    dr.NextResult();

                    // With no product row, FetchObject is skipped and every field keeps its
                    // initial value, so ProductdetailId stays 0. The part-number factory checks
                    // for exactly that.
                    if (dr.Read())
                    {
                        FetchObject(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Reader-constructor path. It maps the current row only and reads no lookup sets.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
        }

        /// <summary>
        /// Maps one row by column name. SafeDataReader turns database nulls into empty strings,
        /// zeros and false, so string fields are never null. Every column named here must exist in
        /// the result.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _corePartNumber = dr.GetString("Core_Part_Number");
            _primaryBin = dr.GetString("PrimaryBin");
            _company = dr.GetString("Company_Name");
            _location = dr.GetString("Location_Name");
            _productId = dr.GetInt32("Product_ID");
            _catalogId = dr.GetInt32("Catalog_ID");
            _partNumber = dr.GetString("Part_Number");
            _oemVendorId = dr.GetInt32("OEM_Vendor");
            _oemVendorCode = dr.GetString("OEMVendorNumber");
            _oemVendorName = dr.GetString("OEMVendorName");
            _oemDivision = dr.GetString("OEM_Division");
            _description = dr.GetString("Description");
            _priceBook = dr.GetString("PriceBook");
            _sku = dr.GetString("SKU");
            _upc = dr.GetString("UPC");
            _packageMultiple = dr.GetDecimal("PackageMultiple");
            _serialized = dr.GetBoolean("Serialized");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _partyId = dr.GetInt32("Party_ID");
            // Copies Party_ID rather than the location passed in Criteria.
            _currentlocationId = _partyId;
            _bslQty = dr.GetDecimal("BSL_Qty");
            _bslOverrideQty = dr.GetDecimal("BSL_Override_Qty");
            _bslDays = dr.GetDecimal("BSL_Days");
            _brpQty = dr.GetDecimal("BRP_Qty");
            _brpOverrideQty = dr.GetDecimal("BRP_Override_Qty");
            _brpDays = dr.GetDecimal("BRP_Days");
            _setMultiple = dr.GetDecimal("SetMultiple");
            _pricingSource = dr.GetInt32("PricingSource");
            _stockingSource = dr.GetInt32("StockingSource");
            _stockClass = dr.GetInt32("StockClass");
            _taxStatus = dr.GetInt32("TaxStatus");
            _accountSource = dr.GetInt32("AccountSource");
            _inventoryAcctOverride = dr.GetInt32("InventoryAcctOverride");
            _seasonalPart = dr.GetBoolean("SeasonalPart");
            _inactive = dr.GetBoolean("Inactive");
            _qoh = dr.GetDecimal("QuantityOnHand");
            _committed = dr.GetDecimal("QuantityCommitted");
            _onstockorder = dr.GetDecimal("OnStockOrder");
            _oncustomerorder = dr.GetDecimal("OnCustomerOrder");
            _afs = dr.GetDecimal("AvailableForSale");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Reuses the current field's EmptyIsMin setting when converting the column.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _costPCore = dr.GetDecimal("CostPCore");
            _costTotal = dr.GetDecimal("CostTotal");
            _costSCore = dr.GetDecimal("CostSCore");
            _listPCore = dr.GetDecimal("ListPCore");
            _listTotal = dr.GetDecimal("ListTotal");
            _listSCore = dr.GetDecimal("ListSCore");
            _tradePCore = dr.GetDecimal("TradePCore");
            _tradeTotal = dr.GetDecimal("TradeTotal");
            _tradeSCore = dr.GetDecimal("TradeSCore");
            _special1PCore = dr.GetDecimal("Special1PCore");
            _special1Total = dr.GetDecimal("Special1Total");
            _special1SCore = dr.GetDecimal("Special1SCore");
            _special2PCore = dr.GetDecimal("Special2PCore");
            _special2Total = dr.GetDecimal("Special2Total");
            _special2SCore = dr.GetDecimal("Special2SCore");
            _special3PCore = dr.GetDecimal("Special3PCore");
            _special3Total = dr.GetDecimal("Special3Total");
            _special3SCore = dr.GetDecimal("Special3SCore");
            _averageCost = dr.GetDecimal("AverageCost");
            _dollarValue = dr.GetDecimal("DollarValue");
            _pricingUoM = dr.GetString("PricingUoM");
            _purchaseUoM = dr.GetString("PurchaseUoM");
            _numOfUnitsIncludedInCost = dr.GetDecimal("NumOfPricingUnitsIncludedInCost");
            _minOrderQuantity = dr.GetDecimal("MinOrderQuantity");
            _regEnvFees_ID = dr.GetInt32("RegEnvFees_ID");
            _supplier = dr.GetString("Supplier");
            _supplierId = dr.GetInt32("Supplier_ID");

            _stockingSourceDesc = dr.GetString("StockingSourceDesc");
            _pricingSourceDesc = dr.GetString("PricingSourceDesc");
            _accountingSourceDesc = dr.GetString("AccountingSourceDesc");
            _stockClassDesc = dr.GetString("StockClassDesc");
            _taxStatusDesc = dr.GetString("TaxStatusDesc");

            // A null LastSaleDate column becomes an empty SmartDate, which MonthsNoSale detects as
            // DateTime.MinValue.
            _lastSaleDate = dr.GetSmartDate("LastSaleDate");
            _lastReceivedDate = dr.GetSmartDate("LastReceivedDate");
            _currentMonthSales = dr.GetDecimal("CurrentMonthSales");
            // COS columns are negated on load, so a stored −600 becomes 600. The profit properties
            // then subtract it from sales.
            _currentMonthCOS = -1 * dr.GetDecimal("CurrentMonthCOS");
            _currentYearSales = dr.GetDecimal("CurrentYearSales");
            _currentYearCOS = -1 * dr.GetDecimal("CurrentYearCOS");
            _currentFiscalSales = dr.GetDecimal("CurrentFiscalSales");
            _currentFiscalCOS = -1 * dr.GetDecimal("CurrentFiscalCOS");
            _createDate = dr.GetSmartDate("CreateDate");
            _lastPriceFileUpdate = dr.GetSmartDate("LastPriceFileUpdate");
            _returnIndicator = dr.GetString("ReturnIndicator");
            _hasAssociations = dr.GetBoolean("HasAssociations");
            _userDescription = dr.GetString("UserDescription");
            _firstTransactionDate = dr.GetSmartDate("FirstTransactionDate");
            // A value of 0 here makes Turnover, and with it CurrentYearTurnEarn, return 0.
            _aiInventory = dr.GetDecimal("AverageInventory");
            // True makes a null LastCountDate read as DateTime.MinValue, matching the field's
            // initial value.
            _lastCountDate = dr.GetSmartDate("LastCountDate", true);
            _lastCountVariance = dr.GetDecimal("LastCountVariance");

            _currentMonthLostSales = dr.GetDecimal("CurrentMonthLostSales");
            _currentYearLostSales = dr.GetDecimal("CurrentYearLostSales");
            _currentMonthBackOrders = dr.GetDecimal("CurrentMonthBackOrders");
            _currentYearBackOrders = dr.GetDecimal("CurrentYearBackOrders");
            _currentMonthDropShips = dr.GetDecimal("CurrentMonthDropShips");
            _currentYearDropShips = dr.GetDecimal("CurrentYearDropShips");
            _currentMonthQuantity = dr.GetDecimal("CurrentMonthQuantity");
            _currentYearQuantity = dr.GetDecimal("CurrentYearQuantity");

            _lkpCategory = dr.GetString("lkpCategory");
            _lkpGroup = dr.GetString("lkpGroup");
            _lkpClass = dr.GetString("lkpClass");
            _item_Code = dr.GetString("Item_Code");
            _product_Code = dr.GetString("Product_Code");
            _group_Code = dr.GetString("Group_Code");
            _category_Code = dr.GetString("Category_Code");
            // These columns fill the 13-to-24 and 25-to-36 quantity fields.
            _current13to24YearQuantity = dr.GetDecimal("Last13to24MonthQuantity");
            _current25to36YearQuantity = dr.GetDecimal("Last25to36MonthQuantity");
        }
    }
}
