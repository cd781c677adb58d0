/*
 * Loads one part at one location as a read-only CSLA object and prices it at six levels.
 * DataPortal.Fetch picks a fetch by criteria type. The Criteria path runs GetProductItem and
 * copies store totals straight from its row. The FilterCriteria path runs one of three lookup
 * procedures and can first read the price level types, source prices and pricebook defaults. The
 * list path reads a row from a ProductList's reader. On the last two paths the pricing tables,
 * either fetched or handed in by the caller, feed the lazily built Prices, and SetStoreTotals
 * fills the store totals from it. Replacement links are also read lazily, on first use of
 * Associations.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One part as sold at a location: from the location's inventory when it is stocked there,
    /// else from the catalog of the price book and vendor. Source tells which, and is empty when
    /// the part is in neither.
    /// </summary>
    [Serializable()]
    public class ProductItem : BusinessBase<ProductItem>
    {
        #region Business Methods

        /// <summary>
        /// The location the part is looked up at. Each fetch sets it from the criteria before
        /// reading, so a part that is not found still carries it, and FetchItem then overwrites it
        /// with the row's Location_ID. Prices, Associations and GetIdValue all depend on it.
        /// </summary>
        private int _locationId = 0;
        /// <summary>
        /// Also half of the id built by GetIdValue, so two items for the same location and part
        /// number compare equal.
        /// </summary>
        private string _partNumber = string.Empty;
        private string _oemVendorCode = string.Empty;
        private string _oemDivision = string.Empty;
        /// <summary>
        /// IsCatalog compares this with "Catalog". It stays empty when no row is read.
        /// </summary>
        private string _source = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// FetchItem reads this from the AvailableForSale column and FetchObject reads it from the
        /// AFS column; the two procedures name it differently.
        /// </summary>
        private decimal _afs = 0;
        /// <summary>
        /// Only FetchObject fills this, so it stays 0 for parts read by key, detail id, product id
        /// or from a list reader.
        /// </summary>
        private decimal _brpOverrideQty = 0;
        /// <summary>
        /// FetchObject copies these six store totals straight from the GetProductItem row. On every
        /// other path SetStoreTotals computes them from Prices.
        /// </summary>
        private decimal _listStoreTotal = 0;
        private decimal _costStoreTotal = 0;
        private decimal _tradeStoreTotal = 0;
        private decimal _special1StoreTotal = 0;
        private decimal _special2StoreTotal = 0;
        private decimal _special3StoreTotal = 0;
        private string _primaryBin = string.Empty;
        /// <summary>
        /// These three ids stay 0 when no row is read, because only FetchItem sets them.
        /// </summary>
        private int _productdetailId = 0;
        private int _productId = 0;
        private int _catalogId = 0;
        private string _priceBook = string.Empty;
        private string _oemVendorName = string.Empty;
        private decimal _qoh = 0;
        private decimal _qoo = 0;
        private decimal _committed = 0;
        private decimal _onCustomerOrder = 0;
        private decimal _onStockOrder = 0;
        private decimal _quantityOnOrderPromo = 0;
        private decimal _averageCost = 0;
        private int _taxStatus = 0;
        private int _inventoryAcctOverride = 0;
        private int _accountSource = 0;
        private int _licTypeId = 0;
        private int _multiStateTaxProfileID = 0;
        private string _salesTaxCode = string.Empty;
        private string _sku = string.Empty;
        private string _upc = string.Empty;
        private string _pricingUoM = string.Empty;
        private string _purchaseUoM = string.Empty;
        /// <summary>
        /// Copied into the pricing values as NumOfPricingUnitsIncludedInCost when Prices is first
        /// built.
        /// </summary>
        private decimal _numOfUnitsInCost = 0;
        private string _iXRAREXDirectPart = string.Empty;
        private bool _serialized = false;
        private string _returnIndicator = string.Empty;
        private string _weight = string.Empty;
        /// <summary>
        /// Read from the PricingSource_ID column. A value of 0 makes Prices look up the pricebook
        /// default of the part's OEM vendor at the location instead.
        /// </summary>
        private int _pricingSource = 0;
        private int _stockingSource = 0;
        private int _stockClass = 0;
        private bool _seasonalPart = false;
        private string _supplier = string.Empty;
        private int _supplierId = 0;
        private decimal _packageMultiple = 0;
        private decimal _setMultiple = 0;
        private decimal _mfgCore = 0;
        private decimal _mfgCost = 0;
        private decimal _mfgList = 0;
        private decimal _mfgTrade = 0;
        private decimal _mfgSpecial1 = 0;
        private decimal _mfgSpecial2 = 0;
        private decimal _mfgSpecial3 = 0;
        private decimal _salesMonth0Quantity = 0;
        private decimal _salesMonth1Quantity = 0;
        private decimal _salesMonth2Quantity = 0;
        private decimal _salesMonth3Quantity = 0;
        private decimal _salesMonth4Quantity = 0;
        private decimal _salesMonth5Quantity = 0;
        private decimal _salesMonth6Quantity = 0;
        private decimal _salesMonth7Quantity = 0;
        private decimal _salesMonth8Quantity = 0;
        private decimal _salesMonth9Quantity = 0;
        private decimal _salesMonth10Quantity = 0;
        private decimal _salesMonth11Quantity = 0;
        private decimal _salesMonth12Quantity = 0;
        private decimal _salesTotalQuantity = 0;
        private decimal _salesTotalQuantityCompany = 0;
        private int _salesTotalBinTrips = 0;
        private int _salesTotalBinTripsCompany = 0;
        /// <summary>
        /// These core and total figures come as columns of the row and are returned unchanged. They
        /// are separate from the store prices that Prices works out.
        /// </summary>
        private decimal _costPCore = 0;
        private decimal _costTotal = 0;
        private decimal _costSCore = 0;
        private decimal _listPCore = 0;
        private decimal _listTotal = 0;
        private decimal _listSCore = 0;
        private decimal _tradePCore = 0;
        private decimal _tradeTotal = 0;
        private decimal _tradeSCore = 0;
        private decimal _special1PCore = 0;
        private decimal _special1Total = 0;
        private decimal _special1SCore = 0;
        private decimal _special2PCore = 0;
        private decimal _special2Total = 0;
        private decimal _special2SCore = 0;
        private decimal _special3PCore = 0;
        private decimal _special3Total = 0;
        private decimal _special3SCore = 0;
        /// <summary>
        /// The level index passed to GetPricingValue by CustomerWOCore and CustomerPCore. It is 0
        /// until a caller sets CustomerPriceLevel.
        /// </summary>
        private int _customerPriceLevel = 0;
        /// <summary>
        /// No property exposes this. Prices uses it only to find the pricebook default entry for
        /// the part's vendor.
        /// </summary>
        private int _oemVendorId = 0;
        /// <summary>
        /// Built on the first read of Prices and reused afterwards. Nothing shown resets it, so
        /// pricing tables assigned after that first read are not used by it.
        /// </summary>
        private ProductPricingValues _prices = null;
        /// <summary>
        /// Read on first use of Associations and replaced wholesale by
        /// ReloadAssociationsWithCatalog.
        /// </summary>
        private ReplacementItemLinks _associations = null;
        /// <summary>
        /// These three tables are either read from the first result sets during a FilterCriteria
        /// fetch or handed in by the caller when pricing is cached. Prices needs the price types
        /// and source prices, and needs the pricebook defaults when the part has no pricing source
        /// of its own.
        /// </summary>
        private SourcePriceLookup _pricesources = null;
        private PriceLevelTypes _pricetypes = null;
        private PricebookDefaultListItems _pricebookdefaults = null;

        /// <summary>
        /// Each property getter first calls CanReadProperty with true, which in CSLA throws when
        /// the current user may not read that property. The field is returned only after that check
        /// passes.
        /// </summary>
        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
            }
        }

        public string OemVendorCode
        {
            get
            {
                CanReadProperty("OemVendorCode", true);
                return _oemVendorCode;
            }
        }

        public string OemDivision
        {
            get
            {
                CanReadProperty("OemDivision", true);
                return _oemDivision;
            }
        }

        /// <summary>
        /// Holds the row's Source column as read. IsCatalog tests it for "Catalog", and it is empty
        /// when the part was found nowhere.
        /// </summary>
        public string Source
        {
            get
            {
                CanReadProperty("Source", true);
                return _source;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        /// <summary>
        /// Holds the same value whichever column name the loading procedure used.
        /// </summary>
        public decimal AFS
        {
            get
            {
                CanReadProperty("AFS", true);
                return _afs;
            }
        }

        /// <summary>
        /// Always 0 unless the part came through the four-argument GetProductItem.
        /// </summary>
        public decimal BrpOverrideQty
        {
            get
            {
                CanReadProperty("BrpOverrideQty", true);
                return _brpOverrideQty;
            }
        }

        /// <summary>
        /// This total and the five after it depend on how the part was loaded: a row column on the
        /// Criteria path, otherwise the StorePriceTotal of the matching level in Prices.
        /// </summary>
        public decimal ListStoreTotal
        {
            get
            {
                CanReadProperty("ListStoreTotal", true);
                return _listStoreTotal;
            }
        }

        public decimal CostStoreTotal
        {
            get
            {
                CanReadProperty("CostStoreTotal", true);
                return _costStoreTotal;
            }
        }

        public decimal TradeStoreTotal
        {
            get
            {
                CanReadProperty("TradeStoreTotal", true);
                return _tradeStoreTotal;
            }
        }

        public decimal Special1StoreTotal
        {
            get
            {
                CanReadProperty("Special1StoreTotal", true);
                return _special1StoreTotal;
            }
        }

        public decimal Special2StoreTotal
        {
            get
            {
                CanReadProperty("Special2StoreTotal", true);
                return _special2StoreTotal;
            }
        }

        public decimal Special3StoreTotal
        {
            get
            {
                CanReadProperty("Special3StoreTotal", true);
                return _special3StoreTotal;
            }
        }

        /// <summary>
        /// Filled by both FetchItem and FetchObject, so it is set on every path that reads a row.
        /// </summary>
        public string PrimaryBin
        {
            get
            {
                CanReadProperty("PrimaryBin", true);
                return _primaryBin;
            }
        }

        /// <summary>
        /// The location the part was looked up at.
        /// </summary>
        public int PartyId
        {
            get
            {
                CanReadProperty("PartyId", true);
                return _locationId;
            }
        }

        /// <summary>
        /// An exact, case-sensitive comparison. An empty Source, or any other value, gives false.
        /// </summary>
        public bool IsCatalog
        {
            get
            {
                CanReadProperty("IsCatalog", true);
                return _source == "Catalog";
            }
        }

        /// <summary>
        /// 0 when nothing was read, or when the part came through the four-argument factory, which
        /// never sets it.
        /// </summary>
        public int ProductdetailId
        {
            get
            {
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

        public int CatalogId
        {
            get
            {
                CanReadProperty("CatalogId", true);
                return _catalogId;
            }
        }

        public string PriceBook
        {
            get
            {
                CanReadProperty("PriceBook", true);
                return _priceBook;
            }
        }

        public string OemVendorName
        {
            get
            {
                CanReadProperty("OemVendorName", true);
                return _oemVendorName;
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

        public decimal OnStockOrder
        {
            get
            {
                CanReadProperty("OnStockOrder", true);
                return _onStockOrder;
            }
        }

        public decimal QuantityOnOrderPromo
        {
            get
            {
                CanReadProperty("QuantityOnOrderPromo", true);
                return _quantityOnOrderPromo;
            }
        }

        public decimal AverageCost
        {
            get
            {
                CanReadProperty("AverageCost", true);
                return _averageCost;
            }
        }

        public int TaxStatus
        {
            get
            {
                CanReadProperty("TaxStatus", true);
                return _taxStatus;
            }
        }

        public int InventoryAcctOverride
        {
            get
            {
                CanReadProperty("InventoryAcctOverride", true);
                return _inventoryAcctOverride;
            }
        }

        public int AccountSource
        {
            get
            {
                CanReadProperty("AccountSource", true);
                return _accountSource;
            }
        }

        public int LicTypeId
        {
            get
            {
                CanReadProperty("LicTypeId", true);
                return _licTypeId;
            }
        }

        public int MultiStateTaxProfileID
        {
            get
            {
                CanReadProperty("MultiStateTaxProfileID", true);
                return _multiStateTaxProfileID;
            }
        }

        public string SalesTaxCode
        {
            get
            {
                CanReadProperty("SalesTaxCode", true);
                return _salesTaxCode;
            }
        }

        public string Sku
        {
            get
            {
                CanReadProperty("Sku", true);
                return _sku;
            }
        }

        public string Upc
        {
            get
            {
                CanReadProperty("Upc", true);
                return _upc;
            }
        }

        public string PricingUoM
        {
            get
            {
                CanReadProperty("PricingUoM", true);
                return _pricingUoM;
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

        /// <summary>
        /// The figure that Prices hands to the pricing values as the number of pricing units
        /// included in the cost.
        /// </summary>
        public decimal NumOfUnitsInCost
        {
            get
            {
                CanReadProperty("NumOfUnitsInCost", true);
                return _numOfUnitsInCost;
            }
        }

        public string IXRAREXDirectPart
        {
            get
            {
                CanReadProperty("IXRAREXDirectPart", true);
                return _iXRAREXDirectPart;
            }
        }

        public bool Serialized
        {
            get
            {
                CanReadProperty("Serialized", true);
                return _serialized;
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

        public string Weight
        {
            get
            {
                CanReadProperty("Weight", true);
                return _weight;
            }
        }

        /// <summary>
        /// 0 here means the part has no pricing source of its own, and Prices then falls back to
        /// the pricebook default.
        /// </summary>
        public int PricingSource
        {
            get
            {
                CanReadProperty("PricingSource", true);
                return _pricingSource;
            }
        }

        public int StockingSource
        {
            get
            {
                CanReadProperty("StockingSource", true);
                return _stockingSource;
            }
        }

        public int StockClass
        {
            get
            {
                CanReadProperty("StockClass", true);
                return _stockClass;
            }
        }

        public bool SeasonalPart
        {
            get
            {
                CanReadProperty("SeasonalPart", true);
                return _seasonalPart;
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

        public int SupplierId
        {
            get
            {
                CanReadProperty("SupplierId", true);
                return _supplierId;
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

        public decimal MfgCore
        {
            get
            {
                CanReadProperty("MfgCore", true);
                return _mfgCore;
            }
        }

        public decimal MfgCost
        {
            get
            {
                CanReadProperty("MfgCost", true);
                return _mfgCost;
            }
        }

        public decimal MfgList
        {
            get
            {
                CanReadProperty("MfgList", true);
                return _mfgList;
            }
        }

        public decimal MfgTrade
        {
            get
            {
                CanReadProperty("MfgTrade", true);
                return _mfgTrade;
            }
        }

        public decimal MfgSpecial1
        {
            get
            {
                CanReadProperty("MfgSpecial1", true);
                return _mfgSpecial1;
            }
        }

        public decimal MfgSpecial2
        {
            get
            {
                CanReadProperty("MfgSpecial2", true);
                return _mfgSpecial2;
            }
        }

        public decimal MfgSpecial3
        {
            get
            {
                CanReadProperty("MfgSpecial3", true);
                return _mfgSpecial3;
            }
        }

        /// <summary>
        /// The monthly sales quantities are returned as read from the row; no code here computes or
        /// shifts them.
        /// </summary>
        public decimal SalesMonth0Quantity
        {
            get
            {
                CanReadProperty("SalesMonth0Quantity", true);
                return _salesMonth0Quantity;
            }
        }

        public decimal SalesMonth1Quantity
        {
            get
            {
                CanReadProperty("SalesMonth1Quantity", true);
                return _salesMonth1Quantity;
            }
        }

        public decimal SalesMonth2Quantity
        {
            get
            {
                CanReadProperty("SalesMonth2Quantity", true);
                return _salesMonth2Quantity;
            }
        }

        public decimal SalesMonth3Quantity
        {
            get
            {
                CanReadProperty("SalesMonth3Quantity", true);
                return _salesMonth3Quantity;
            }
        }

        public decimal SalesMonth4Quantity
        {
            get
            {
                CanReadProperty("SalesMonth4Quantity", true);
                return _salesMonth4Quantity;
            }
        }

        public decimal SalesMonth5Quantity
        {
            get
            {
                CanReadProperty("SalesMonth5Quantity", true);
                return _salesMonth5Quantity;
            }
        }

        public decimal SalesMonth6Quantity
        {
            get
            {
                CanReadProperty("SalesMonth6Quantity", true);
                return _salesMonth6Quantity;
            }
        }

        public decimal SalesMonth7Quantity
        {
            get
            {
                CanReadProperty("SalesMonth7Quantity", true);
                return _salesMonth7Quantity;
            }
        }

        public decimal SalesMonth8Quantity
        {
            get
            {
                CanReadProperty("SalesMonth8Quantity", true);
                return _salesMonth8Quantity;
            }
        }

        public decimal SalesMonth9Quantity
        {
            get
            {
                CanReadProperty("SalesMonth9Quantity", true);
                return _salesMonth9Quantity;
            }
        }

        public decimal SalesMonth10Quantity
        {
            get
            {
                CanReadProperty("SalesMonth10Quantity", true);
                return _salesMonth10Quantity;
            }
        }

        public decimal SalesMonth11Quantity
        {
            get
            {
                CanReadProperty("SalesMonth11Quantity", true);
                return _salesMonth11Quantity;
            }
        }

        public decimal SalesMonth12Quantity
        {
            get
            {
                CanReadProperty("SalesMonth12Quantity", true);
                return _salesMonth12Quantity;
            }
        }

        /// <summary>
        /// Read from its own column rather than summed from the monthly quantities, so it need not
        /// equal their sum.
        /// </summary>
        public decimal SalesTotalQuantity
        {
            get
            {
                CanReadProperty("SalesTotalQuantity", true);
                return _salesTotalQuantity;
            }
        }

        public decimal SalesTotalQuantityCompany
        {
            get
            {
                CanReadProperty("SalesTotalQuantityCompany", true);
                return _salesTotalQuantityCompany;
            }
        }

        public int SalesTotalBinTrips
        {
            get
            {
                CanReadProperty("SalesTotalBinTrips", true);
                return _salesTotalBinTrips;
            }
        }

        public int SalesTotalBinTripsCompany
        {
            get
            {
                CanReadProperty("SalesTotalBinTripsCompany", true);
                return _salesTotalBinTripsCompany;
            }
        }

        /// <summary>
        /// The core and total figures from here through Special3SCore come from the row and are
        /// independent of the store prices computed by Prices.
        /// </summary>
        public decimal CostPCore
        {
            get
            {
                CanReadProperty("CostPCore", true);
                return _costPCore;
            }
        }

        public decimal CostTotal
        {
            get
            {
                CanReadProperty("CostTotal", true);
                return _costTotal;
            }
        }

        public decimal CostSCore
        {
            get
            {
                CanReadProperty("CostSCore", true);
                return _costSCore;
            }
        }

        public decimal ListPCore
        {
            get
            {
                CanReadProperty("ListPCore", true);
                return _listPCore;
            }
        }

        public decimal ListTotal
        {
            get
            {
                CanReadProperty("ListTotal", true);
                return _listTotal;
            }
        }

        public decimal ListSCore
        {
            get
            {
                CanReadProperty("ListSCore", true);
                return _listSCore;
            }
        }

        public decimal TradePCore
        {
            get
            {
                CanReadProperty("TradePCore", true);
                return _tradePCore;
            }
        }

        public decimal TradeTotal
        {
            get
            {
                CanReadProperty("TradeTotal", true);
                return _tradeTotal;
            }
        }

        public decimal TradeSCore
        {
            get
            {
                CanReadProperty("TradeSCore", true);
                return _tradeSCore;
            }
        }

        public decimal Special1PCore
        {
            get
            {
                CanReadProperty("Special1PCore", true);
                return _special1PCore;
            }
        }

        public decimal Special1Total
        {
            get
            {
                CanReadProperty("Special1Total", true);
                return _special1Total;
            }
        }

        public decimal Special1SCore
        {
            get
            {
                CanReadProperty("Special1SCore", true);
                return _special1SCore;
            }
        }

        public decimal Special2PCore
        {
            get
            {
                CanReadProperty("Special2PCore", true);
                return _special2PCore;
            }
        }

        public decimal Special2Total
        {
            get
            {
                CanReadProperty("Special2Total", true);
                return _special2Total;
            }
        }

        public decimal Special2SCore
        {
            get
            {
                CanReadProperty("Special2SCore", true);
                return _special2SCore;
            }
        }

        public decimal Special3PCore
        {
            get
            {
                CanReadProperty("Special3PCore", true);
                return _special3PCore;
            }
        }

        public decimal Special3Total
        {
            get
            {
                CanReadProperty("Special3Total", true);
                return _special3Total;
            }
        }

        public decimal Special3SCore
        {
            get
            {
                CanReadProperty("Special3SCore", true);
                return _special3SCore;
            }
        }

        /// <summary>
        /// The six price levels of the part, built on first read from its price figures, unit
        /// count and pricing source. A part without a pricing source of its own is priced by the
        /// pricebook default of its OEM vendor at the location.
        /// </summary>
        public ProductPricingValues Prices
        {
            get
            {
                // Unlike the other getters, this one makes no CanReadProperty check. The first
                // read builds the pricing values and every later read returns the same instance.
                if (_prices == null)
                {
                    // Passes this item so the pricing values can take the part's own price
                    // figures. The price level types must already be assigned, which is why every
                    // factory sets the tables before SetStoreTotals reads this property.
                    _prices = ProductPricingValues.GetProductPricingValues(this, _pricetypes, true);
                    _prices.NumOfPricingUnitsIncludedInCost = _numOfUnitsInCost;
                    // Picks the source price: a part with PricingSource 0 uses its vendor's
                    // default at the location, and any other part uses its own pricing source.
                    if (_pricingSource == 0)
                    {
                        // Stays 0 when no pricebook default matches, and that 0 is then looked up
                        // at the location like any other id.
                        int sourcepricingid = 0;
                        foreach (PricebookDefaultListItem item in _pricebookdefaults)
                        {
                            // The first entry matching both vendor id and location wins, and later
                            // duplicates are ignored. Example: with an entry (vendor 7, location
                            // 3, source 12), a part of vendor 7 at location 3 looks up
                            // GetSourcePrice(12, 3).
                            if (item.OemvendorId == _oemVendorId && item.LocationId == _locationId)
                            {
                                sourcepricingid = item.SourcePricingID;
                                break;
                            }
                        }
                        _prices.PricingSource = _pricesources.GetSourcePrice(sourcepricingid, _locationId);
                    }
                    else
                    {
                        // Tries the lookup by source id alone first. Only when that returns null
                        // is it retried with the location added.
                        _prices.PricingSource = _pricesources.GetSourcePrice(_pricingSource);
                        if (_prices.PricingSource == null)
                            _prices.PricingSource = _pricesources.GetSourcePrice(_pricingSource, _locationId);
                    }
                }
                return _prices;
            }
        }

        public decimal CostStoreWOCore
        {
            get
            {
                CanReadProperty("CostStoreWOCore", true);
                // Reading any of these store-price properties builds Prices if that has not
                // happened yet. Each one selects one of the six levels through a ReturnPriceTypes
                // cast and returns either the price without core or the price with core.
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Cost).StorePriceWOCore;
            }
        }

        public decimal CostStorePCore
        {
            get
            {
                CanReadProperty("CostStorePCore", true);
                // Same level as CostStoreWOCore, taking the price-with-core figure instead.
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Cost).StorePricePCore;
            }
        }

        public decimal ListStoreWOCore
        {
            get
            {
                CanReadProperty("ListStoreWOCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.List).StorePriceWOCore;
            }
        }

        public decimal ListStorePCore
        {
            get
            {
                CanReadProperty("ListStorePCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.List).StorePricePCore;
            }
        }

        public decimal TradeStoreWOCore
        {
            get
            {
                CanReadProperty("TradeStoreWOCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Trade).StorePriceWOCore;
            }
        }

        public decimal TradeStorePCore
        {
            get
            {
                CanReadProperty("TradeStorePCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Trade).StorePricePCore;
            }
        }

        public decimal Special1StoreWOCore
        {
            get
            {
                CanReadProperty("Special1StoreWOCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special1).StorePriceWOCore;
            }
        }

        public decimal Special1StorePCore
        {
            get
            {
                CanReadProperty("Special1StorePCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special1).StorePricePCore;
            }
        }

        public decimal Special2StoreWOCore
        {
            get
            {
                CanReadProperty("Special2StoreWOCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special2).StorePriceWOCore;
            }
        }

        public decimal Special2StorePCore
        {
            get
            {
                CanReadProperty("Special2StorePCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special2).StorePricePCore;
            }
        }

        public decimal Special3StoreWOCore
        {
            get
            {
                CanReadProperty("Special3StoreWOCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special3).StorePriceWOCore;
            }
        }

        public decimal Special3StorePCore
        {
            get
            {
                CanReadProperty("Special3StorePCore", true);
                return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special3).StorePricePCore;
            }
        }

        /// <summary>
        /// The price at the customer's price level (set CustomerPriceLevel first).
        /// </summary>
        public decimal CustomerWOCore
        {
            get
            {
                CanReadProperty("CustomerWOCore", true);
                // The level is chosen on each read rather than when Prices is built. Changing
                // CustomerPriceLevel therefore takes effect on the next read without rebuilding
                // the cached prices.
                return this.Prices.GetPricingValue(_customerPriceLevel).StorePriceWOCore;
            }
        }

        public decimal CustomerPCore
        {
            get
            {
                CanReadProperty("CustomerPCore", true);
                // Uses the same customer level as CustomerWOCore, taking the price-with-core
                // figure.
                return this.Prices.GetPricingValue(_customerPriceLevel).StorePricePCore;
            }
        }

        /// <summary>
        /// The parts linked to this one at the location, read on first use.
        /// </summary>
        public ReplacementItemLinks Associations
        {
            get
            {
                // No CanReadProperty check is made here. The links are read once and then kept
                // until ReloadAssociationsWithCatalog replaces them.
                if (_associations == null)
                {
                    // Keyed on the location, price book, part number, vendor code and division
                    // held by this item. The only difference from ReloadAssociationsWithCatalog is
                    // the first flag, which is false here.
                    _associations = ReplacementItemLinks.GetReplacementItemLinks(_locationId, _priceBook, _partNumber, _oemVendorCode, _oemDivision, false, false, null, null, null);
                }
                return _associations;
            }
        }

        /// <summary>
        /// Replaces the links read so far with the ones that include the catalog's.
        /// </summary>
        public void ReloadAssociationsWithCatalog()
        {
            // Replaces the cached list whether or not it was read before. Later reads of
            // Associations and DirectAssociationCount see the new list.
            _associations = ReplacementItemLinks.GetReplacementItemLinks(_locationId, _priceBook, _partNumber, _oemVendorCode, _oemDivision, true, false, null, null, null);
        }

        /// <summary>
        /// The number of linked parts, not counting the row of the part itself.
        /// </summary>
        public int DirectAssociationCount
        {
            get
            {
                int count = 0;
                // Going through Associations loads the links on first use. An empty list gives a
                // count of 0.
                foreach (ReplacementItemLink link in this.Associations)
                {
                    // A case-sensitive comparison. Example: three links, one typed "Selected
                    // Item", give a count of 2.
                    if (link.ProductAssociationType != "Selected Item")
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// The price level of the customer the part is being sold to; documents set it before
        /// they read the customer prices.
        /// </summary>
        public int CustomerPriceLevel
        {
            get
            {
                CanReadProperty("CustomerPriceLevel", true);
                return _customerPriceLevel;
            }
            set
            {
                CanWriteProperty("CustomerPriceLevel", true);
                // Setting the same level again does nothing, so no change notification is raised
                // and the object is not marked changed.
                if (!_customerPriceLevel.Equals(value))
                {
                    _customerPriceLevel = value;
                    // The CSLA call that marks the object changed and raises the property change
                    // notification.
                    PropertyHasChanged("CustomerPriceLevel");
                }
            }
        }

        protected override object GetIdValue()
        {
            // Joins the location and part number with a colon, so location 3 and part "AB-100"
            // give "3:AB-100". CSLA uses this value to tell objects apart.
            return _locationId.ToString() + ":" + _partNumber;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// DataPortal builds the object through this private constructor, so callers must go
        /// through the factory methods.
        /// </summary>
        private ProductItem()
        { /* require use of factory methods */ }

        /// <summary>
        /// Looks the part up at the location, for the price book and OEM vendor number.
        /// </summary>
        public static ProductItem GetProductItem(int locationid, string itemnumber, string pricebook, string oemvendor)
        {
            // The only path that uses Criteria. Its fetch copies the store totals from the row and
            // neither assigns the pricing tables nor calls SetStoreTotals.
            return DataPortal.Fetch<ProductItem>(new Criteria(locationid, itemnumber, pricebook, oemvendor));
        }


        /// <summary>
        /// Looks the part up by price book, part number, OEM vendor and division at the location.
        /// When pricingiscached is true the caller hands in the price level types, price sources
        /// and pricebook defaults and the stored procedure does not return them; otherwise they
        /// are read with the part and the three arguments are ignored.
        /// </summary>
        public static ProductItem GetProductItem(int locationid, string partnumber, string pricebook, string oemvendor, string oemdivision,
            bool pricingiscached, SourcePriceLookup pricesources, PriceLevelTypes pricetypes, PricebookDefaultListItems pricebookdefaults)
        {
            // Builds a ByKey criteria from the part's identifying fields and passes the caller's
            // tables along, which matter only when pricingiscached is true.
            return GetProductItem(new FilterCriteria(locationid, partnumber, pricebook, oemvendor, oemdivision, pricingiscached),
                pricesources, pricetypes, pricebookdefaults);
        }

        /// <summary>
        /// Looks the part up by its product detail id at the location.
        /// </summary>
        public static ProductItem GetProductItem(int productdetailid, int locationid,
            bool pricingiscached, SourcePriceLookup pricesources, PriceLevelTypes pricetypes, PricebookDefaultListItems pricebookdefaults)
        {
            // The part number, price book, vendor and division stay empty in this criteria. They
            // take their values only from the row, if one is found.
            return GetProductItem(new FilterCriteria(FilterCriteria.Commands.ByDetailID, productdetailid, locationid, pricingiscached),
                pricesources, pricetypes, pricebookdefaults);
        }

        /// <summary>
        /// Looks the part up by its product id, as stocked at the location.
        /// </summary>
        public static ProductItem GetProductItemByProductID(int productid, int locationid,
            bool pricingiscached, SourcePriceLookup pricesources, PriceLevelTypes pricetypes, PricebookDefaultListItems pricebookdefaults)
        {
            // Same as the detail-id overload except that the Command is ByProductID, which selects
            // a different procedure.
            return GetProductItem(new FilterCriteria(FilterCriteria.Commands.ByProductID, productid, locationid, pricingiscached),
                pricesources, pricetypes, pricebookdefaults);
        }

        /// <summary>
        /// One part of a ProductList, read from the list's reader and priced with the list's
        /// pricing tables.
        /// </summary>
        internal static ProductItem GetProductItem(SafeDataReader dr,
            SourcePriceLookup pricesources, PriceLevelTypes pricetypes, PricebookDefaultListItems pricebookdefaults)
        {
            // The list already owns an open reader positioned on a row. No DataPortal call is
            // made, and the list's tables are always used.
            ProductItem item = new ProductItem();
            item.FetchItem(dr);
            item._pricesources = pricesources;
            item._pricetypes = pricetypes;
            item._pricebookdefaults = pricebookdefaults;
            // Must run after the tables are assigned: it reads Prices, which builds and caches the
            // pricing values from those tables.
            item.SetStoreTotals();
            // CSLA marks the item as a child of the list and as an existing object rather than a
            // new one.
            item.MarkAsChild();
            item.MarkOld();
            return item;
        }

        private static ProductItem GetProductItem(FilterCriteria criteria,
            SourcePriceLookup pricesources, PriceLevelTypes pricetypes, PricebookDefaultListItems pricebookdefaults)
        {
            // DataPortal runs DataPortal_Fetch(FilterCriteria), which reads the pricing tables
            // itself when they are not cached.
            ProductItem item = DataPortal.Fetch<ProductItem>(criteria);
            // Only take the caller's pricing tables when it holds them; otherwise the ones read
            // during the fetch are kept.
            if (criteria.PricingIsCached)
            {
                item._pricesources = pricesources;
                item._pricetypes = pricetypes;
                item._pricebookdefaults = pricebookdefaults;
            }
            // This is the first read of Prices on this path, so the pricing values are built from
            // whichever tables were kept just above.
            item.SetStoreTotals();
            return item;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so that DataPortal can carry the criteria to where the fetch runs.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int LocationId;
            public string ItemNumber;
            public string PriceBook;
            public string OEMVendor;

            public Criteria(int locationid, string itemnumber, string pricebook, string oemvendor)
            {
                LocationId = locationid;
                ItemNumber = itemnumber;
                PriceBook = pricebook;
                OEMVendor = oemvendor;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // The connection and command are disposed at the end of each fetch, so no connection
            // outlives the call.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // Returns a row with Source, Description, AFS, BrpOverrideQty, the six store
                    // totals and PrimaryBin, which FetchObject reads.
                    cm.CommandText = "GetProductItem";
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationId);
                    cm.Parameters.AddWithValue("@ItemNumber", criteria.ItemNumber);
                    cm.Parameters.AddWithValue("@PriceBook", criteria.PriceBook);
                    cm.Parameters.AddWithValue("@OEMVendorNumber", criteria.OEMVendor);
                    // Set before the reader runs, so a part that is not found still keeps the
                    // location, item number and vendor it was asked for.
                    _locationId = criteria.LocationId;
                    _partNumber = criteria.ItemNumber;
                    _oemVendorCode = criteria.OEMVendor;
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // No row leaves Source empty: the part is neither stocked nor in the catalog.
                        if (dr.Read())
                            FetchObject(dr);
                    }
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Selects the stored procedure and its parameters in DataPortal_Fetch(FilterCriteria).
            /// </summary>
            public enum Commands
            {
                ByKey = 1,
                ByDetailID = 2,
                ByProductID = 3
            }

            public Commands Command;
            public int Id;
            public int LocationId;
            public string PartNumber = string.Empty;
            public string PriceBook = string.Empty;
            public string OEMVendor = string.Empty;
            public string OEMDivision = string.Empty;
            public bool PricingIsCached;

            public FilterCriteria(int locationid, string partnumber, string pricebook, string oemvendor, string oemdivision, bool pricingiscached)
            {
                Command = Commands.ByKey;
                LocationId = locationid;
                PartNumber = partnumber;
                PriceBook = pricebook;
                OEMVendor = oemvendor;
                OEMDivision = oemdivision;
                PricingIsCached = pricingiscached;
            }

            /// <summary>
            /// Used for the detail-id and product-id lookups. The string fields keep their empty
            /// defaults.
            /// </summary>
            public FilterCriteria(Commands command, int id, int locationid, bool pricingiscached)
            {
                Command = command;
                Id = id;
                LocationId = locationid;
                PricingIsCached = pricingiscached;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // Both constructors set Command to one of the three values, so one of these
                    // cases always runs.
                    switch (criteria.Command)
                    {
                        case FilterCriteria.Commands.ByKey:
                            cm.CommandText = "GetProductItemByKey";
                            cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                            cm.Parameters.AddWithValue("@PriceBook", criteria.PriceBook);
                            cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
                            cm.Parameters.AddWithValue("@OEMVendor", criteria.OEMVendor);
                            cm.Parameters.AddWithValue("@OEMDivision", criteria.OEMDivision);
                            break;
                        case FilterCriteria.Commands.ByDetailID:
                            cm.CommandText = "GetProductItemByDetailID";
                            cm.Parameters.AddWithValue("@ProductDetail_ID", criteria.Id);
                            cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                            break;
                        case FilterCriteria.Commands.ByProductID:
                            cm.CommandText = "GetProductItemByProductID";
                            cm.Parameters.AddWithValue("@Product_ID", criteria.Id);
                            cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                            break;
                    }
                    // Added for every command, whichever procedure was chosen above.
                    cm.Parameters.AddWithValue("@PricingIsCached", criteria.PricingIsCached);
                    // A part that is found nowhere keeps the key it was asked for, with ids 0 and
                    // Source empty.
                    _locationId = criteria.LocationId;
                    // For detail-id and product-id lookups these copy the empty strings left by
                    // the second criteria constructor.
                    _partNumber = criteria.PartNumber;
                    _priceBook = criteria.PriceBook;
                    _oemVendorCode = criteria.OEMVendor;
                    _oemDivision = criteria.OEMDivision;
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The result sets come in this order: price level types, source prices and
                        // pricebook defaults (only when the pricing is not cached), then the part.
                        if (!criteria.PricingIsCached)
                        {
                            // These three reads must stay in this order and each must be followed
                            // by NextResult. Otherwise the reader would sit on the wrong result
                            // set when the part row is read.
                            _pricetypes = PriceLevelTypes.GetPriceLevelTypes(dr);
                            dr.NextResult();
                            _pricesources = SourcePriceLookup.GetSourcePriceLookup(dr);
                            dr.NextResult();
                            _pricebookdefaults = PricebookDefaultListItems.GetPricebookDefaultListItems(dr);
                            dr.NextResult();
                        }
                        // Only the first row of the last result set is read. With no row, the item
                        // keeps the criteria values, zero ids and an empty Source.
                        if (dr.Read())
                            FetchItem(dr);
                    }
                }
            }
        }

        /// <summary>
        /// The store totals of a part read by key, detail id or product id come from its prices.
        /// </summary>
        private void SetStoreTotals()
        {
            // Each line reads Prices, so the first line builds the pricing values if needed. Each
            // total is the StorePriceTotal of the matching level.
            _costStoreTotal = this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Cost).StorePriceTotal;
            _listStoreTotal = this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.List).StorePriceTotal;
            _tradeStoreTotal = this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Trade).StorePriceTotal;
            _special1StoreTotal = this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special1).StorePriceTotal;
            _special2StoreTotal = this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special2).StorePriceTotal;
            _special3StoreTotal = this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special3).StorePriceTotal;
        }

        /// <summary>
        /// Reads one part row of GetProductItemByKey, GetProductItemByDetailID or
        /// GetProductItemByProductID.
        /// </summary>
        private void FetchItem(SafeDataReader dr)
        {
            // Overwrites the key fields that the fetch set from the criteria with the values in
            // the row. For id lookups this is where the part number, price book, vendor and
            // division come from.
            _locationId = dr.GetInt32("Location_ID");
            _partNumber = dr.GetString("PartNumber");
            _oemVendorCode = dr.GetString("OEMVendor");
            _oemDivision = dr.GetString("OEMDivision");
            _source = dr.GetString("Source");
            _description = dr.GetString("Description");
            // The CSLA SafeDataReader returns empty strings, zeros or false for null columns, so
            // absent values fall to the same defaults as the field initialisers.
            _afs = dr.GetDecimal("AvailableForSale");
            _primaryBin = dr.GetString("PrimaryBin");
            _oemVendorId = dr.GetInt32("OEMVendor_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _productId = dr.GetInt32("Product_ID");
            _catalogId = dr.GetInt32("Catalog_ID");
            _priceBook = dr.GetString("PriceBook");
            _oemVendorName = dr.GetString("OEMVendorName");
            _qoh = dr.GetDecimal("QuantityOnHand");
            _qoo = dr.GetDecimal("QuantityOnOrder");
            _committed = dr.GetDecimal("QuantityCommitted");
            _onCustomerOrder = dr.GetDecimal("OnCustomerOrder");
            _onStockOrder = dr.GetDecimal("OnStockOrder");
            _quantityOnOrderPromo = dr.GetDecimal("QuantityOnPromoOrder");
            _averageCost = dr.GetDecimal("AverageCost");
            _taxStatus = dr.GetInt32("TaxStatus");
            _inventoryAcctOverride = dr.GetInt32("InventoryAcctOverride");
            _accountSource = dr.GetInt32("AccountSource");
            _licTypeId = dr.GetInt32("LicTypeId");
            _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
            _salesTaxCode = dr.GetString("SalesTaxCode");
            _sku = dr.GetString("SKU");
            _upc = dr.GetString("UPC");
            _pricingUoM = dr.GetString("PricingUoM");
            _purchaseUoM = dr.GetString("PurchaseUoM");
            _numOfUnitsInCost = dr.GetDecimal("NumOfUnitsInCost");
            _iXRAREXDirectPart = dr.GetString("IXRAREXDirectPart");
            _serialized = dr.GetBoolean("Serialized");
            _returnIndicator = dr.GetString("ReturnIndicator");
            _weight = dr.GetString("Weight");
            // The column named PricingSource_ID fills the pricing source that Prices tests against
            // 0.
            _pricingSource = dr.GetInt32("PricingSource_ID");
            _stockingSource = dr.GetInt32("StockingSource");
            _stockClass = dr.GetInt32("StockClass");
            _seasonalPart = dr.GetBoolean("SeasonalPart");
            _supplier = dr.GetString("Supplier");
            _supplierId = dr.GetInt32("Supplier_ID");
            _packageMultiple = dr.GetDecimal("PackageMultiple");
            _setMultiple = dr.GetDecimal("SetMultiple");
            _mfgCore = dr.GetDecimal("MfgCore");
            _mfgCost = dr.GetDecimal("MfgCost");
            _mfgList = dr.GetDecimal("MfgList");
            _mfgTrade = dr.GetDecimal("MfgTrade");
            _mfgSpecial1 = dr.GetDecimal("MfgSpecial1");
            _mfgSpecial2 = dr.GetDecimal("MfgSpecial2");
            _mfgSpecial3 = dr.GetDecimal("MfgSpecial3");
            _salesMonth0Quantity = dr.GetDecimal("SalesMonth0Quantity");
            _salesMonth1Quantity = dr.GetDecimal("SalesMonth1Quantity");
            _salesMonth2Quantity = dr.GetDecimal("SalesMonth2Quantity");
            _salesMonth3Quantity = dr.GetDecimal("SalesMonth3Quantity");
            _salesMonth4Quantity = dr.GetDecimal("SalesMonth4Quantity");
            _salesMonth5Quantity = dr.GetDecimal("SalesMonth5Quantity");
            _salesMonth6Quantity = dr.GetDecimal("SalesMonth6Quantity");
            _salesMonth7Quantity = dr.GetDecimal("SalesMonth7Quantity");
            _salesMonth8Quantity = dr.GetDecimal("SalesMonth8Quantity");
            _salesMonth9Quantity = dr.GetDecimal("SalesMonth9Quantity");
            _salesMonth10Quantity = dr.GetDecimal("SalesMonth10Quantity");
            _salesMonth11Quantity = dr.GetDecimal("SalesMonth11Quantity");
            _salesMonth12Quantity = dr.GetDecimal("SalesMonth12Quantity");
            _salesTotalQuantity = dr.GetDecimal("SalesTotalQuantity");
            _salesTotalQuantityCompany = dr.GetDecimal("SalesTotalQuantityCompany");
            _salesTotalBinTrips = dr.GetInt32("SalesTotalBinTrips");
            _salesTotalBinTripsCompany = dr.GetInt32("SalesTotalBinTripsCompany");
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
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Reads only the columns of the GetProductItem procedure. The ids, quantities and
            // price figures keep their defaults on this path.
            _source = dr.GetString("Source");
            _description = dr.GetString("Description");
            // The column here is AFS, while FetchItem reads AvailableForSale into the same field.
            _afs = dr.GetDecimal("AFS");
            _brpOverrideQty = dr.GetDecimal("BrpOverrideQty");
            _listStoreTotal = dr.GetDecimal("ListStoreTotal");
            _costStoreTotal = dr.GetDecimal("CostStoreTotal");
            _tradeStoreTotal = dr.GetDecimal("TradeStoreTotal");
            _special1StoreTotal = dr.GetDecimal("Special1StoreTotal");
            _special2StoreTotal = dr.GetDecimal("Special2StoreTotal");
            _special3StoreTotal = dr.GetDecimal("Special3StoreTotal");
            _primaryBin = dr.GetString("PrimaryBin");
        }

        #endregion
    }
}
