/*
 * Holds one product's settings and price figures at one location as a CSLA editable child, and
 * writes them to the database inside a transaction that the parent Product supplies. A fetched
 * detail reads only its own row. Its bin locations, seasonal dates, user codes and inventory
 * record are read together by the first access of any of them, while a new detail starts with
 * empty ones. Pricing rows are loaded separately, and their figures are copied into the detail's
 * price fields before each save and whenever HandleProductPricingChange runs. Insert or Update
 * writes the detail row first, then its children. IsDirty and IsValid combine the detail with each
 * child that has been loaded.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable child: a product as stocked at one location (party). Its bin locations, seasonal
    /// dates, user codes and inventory record are saved as its children and take its ids; they are
    /// read on first use by GetProductDetailChildren.
    /// </summary>
    [Serializable()]
    public class ProductDetail : BusinessBase<ProductDetail>
    {
        #region Business Properties and Methods

        /// <summary>
        /// Set from the ProductDetail_ID column on fetch, or from the output parameter of
        /// AddProductDetail on insert. It stays 0 for a detail that was never saved, and GetIdValue
        /// returns it.
        /// </summary>
        private int _productdetailId = 0;
        /// <summary>
        /// Has no setter: Fetch reads it and Insert copies it from the parent Product, so a new
        /// detail holds 0 until it is inserted.
        /// </summary>
        private int _productId = 0;
        private int _partyId = 0;
        private decimal _bslQty = 0;
        private decimal _bslOverrideQty = 0;
        private decimal _bslDays = 0;
        private decimal _brpQty = 0;
        private decimal _brpOverrideQty = 0;
        private decimal _brpDays = 0;
        private decimal _setMultiple = 0;
        private int _pricingSource = 0;
        private int _stockingSource = 0;
        private int _stockClass = 0;
        private int _taxStatus = 0;
        private int _accountSource = 0;
        private int _multiStateTaxProfileID = 0;
        private int _inventoryAcctOverride = 0;
        private bool _seasonalPart = false;
        private bool _inactive = false;
        private int _categoryID = 0;
        private int _groupID = 0;
        private int _classID = 0;
        private int _licTypeId = 0;
        private int _regEnvFees_ID = 0;
        private string _pricingUoM = string.Empty;
        private decimal _numOfPricingUnitsIncludedInCost = 0;
        private bool _excludeFromUpdates = false;
        private bool _excludeCoreCostFromUpdates = false;
        /// <summary>
        /// Taken from the current user's identity name when the object is built. Fetch replaces it
        /// with the stored value, and Update stamps it again before writing the row.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Construction time, clock time included. Fetch replaces it and Update restamps it, but
        /// Insert sends whatever value is held at that point.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// DateTime.Today drops the time part, so a new detail's create date is at midnight.
        /// </summary>
        private SmartDate _createDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// The eighteen price figures from here on, three for each of six price levels, have only
        /// getters. Fetch and CopyPricing are the only code here that assigns them, and
        /// AddParameters sends all of them.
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
        /// Stays null until the ProductPricing getter first runs. CopyPricing, BrokenRules,
        /// IsValid, IsDirty and UpdateChildren all skip pricing while it is null.
        /// </summary>
        private ProductPricingValues _productPricing = null;
        /// <summary>
        /// These four are null only on a fetched detail whose children have not been read yet. The
        /// constructor for a new detail and LoadChildren both assign all four together, so any
        /// getter that finds null fills every one of them.
        /// </summary>
        private ProductBinLocations _binLocations = null;
        private ProductSeasonalDates _seasonalDates = null;
        private ProductUserCodes _userCodes = null;
        private InventoryItem _inventory = null;

        /// <summary>
        /// Marks the id as primary key and identity for design-time data binding; it has no setter
        /// because the value only comes from the database.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductdetailId
        {
            get
            {
                // Passing true makes CSLA throw when the current user may not read the property,
                // instead of just returning false.
                CanReadProperty("ProductdetailId", true);
                return _productdetailId;
            }
        }

        public int ProductId
        {
            get
            {
                // Read-only here; the value is set only by Fetch or by Insert from the parent.
                CanReadProperty("ProductId", true);
                return _productId;
            }
        }

        public int PartyId
        {
            get
            {
                CanReadProperty("PartyId", true);
                return _partyId;
            }
            set
            {
                // Every setter in this class follows one pattern: the write check throws when the
                // user may not write, and the change is recorded only if the value differs.
                CanWriteProperty("PartyId", true);
                // Comparing first means assigning an equal value leaves the detail clean.
                // PropertyHasChanged marks it dirty, rechecks the rules for that property and
                // raises the change notice.
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        public DateTime CreateDate
        {
            get
            {
                CanReadProperty("CreateDate", true);
                // For an empty SmartDate this still yields a DateTime, MinValue or MaxValue
                // depending on its EmptyIsMin setting, so the getter never returns null.
                return _createDate.Date;
            }
            set
            {
                CanWriteProperty("CreateDate", true);
                // Compares against the stored date only, so assigning the same DateTime is
                // ignored; a changed value replaces the SmartDate with a new one.
                if (!_createDate.Date.Equals(value))
                {
                    _createDate = new SmartDate(value);
                    PropertyHasChanged("CreateDate");
                }
            }
        }

        public decimal BslQty
        {
            get
            {
                CanReadProperty("BslQty", true);
                return _bslQty;
            }
            set
            {
                CanWriteProperty("BslQty", true);
                // The setter itself accepts any decimal, zero and negative values included; it
                // does not check any range.
                if (!_bslQty.Equals(value))
                {
                    _bslQty = value;
                    PropertyHasChanged("BslQty");
                }
            }
        }

        public decimal BslOverrideQty
        {
            get
            {
                CanReadProperty("BslOverrideQty", true);
                return _bslOverrideQty;
            }
            set
            {
                CanWriteProperty("BslOverrideQty", true);
                if (!_bslOverrideQty.Equals(value))
                {
                    _bslOverrideQty = value;
                    PropertyHasChanged("BslOverrideQty");
                }
            }
        }

        public decimal BslDays
        {
            get
            {
                CanReadProperty("BslDays", true);
                return _bslDays;
            }
            set
            {
                CanWriteProperty("BslDays", true);
                if (!_bslDays.Equals(value))
                {
                    _bslDays = value;
                    PropertyHasChanged("BslDays");
                }
            }
        }

        public decimal BrpQty
        {
            get
            {
                CanReadProperty("BrpQty", true);
                return _brpQty;
            }
            set
            {
                CanWriteProperty("BrpQty", true);
                if (!_brpQty.Equals(value))
                {
                    _brpQty = value;
                    PropertyHasChanged("BrpQty");
                }
            }
        }

        public decimal BrpOverrideQty
        {
            get
            {
                CanReadProperty("BrpOverrideQty", true);
                return _brpOverrideQty;
            }
            set
            {
                CanWriteProperty("BrpOverrideQty", true);
                if (!_brpOverrideQty.Equals(value))
                {
                    _brpOverrideQty = value;
                    PropertyHasChanged("BrpOverrideQty");
                }
            }
        }

        public decimal BrpDays
        {
            get
            {
                CanReadProperty("BrpDays", true);
                return _brpDays;
            }
            set
            {
                CanWriteProperty("BrpDays", true);
                if (!_brpDays.Equals(value))
                {
                    _brpDays = value;
                    PropertyHasChanged("BrpDays");
                }
            }
        }

        /// <summary>
        /// SetMultiple is stored as given; nothing in this class divides by it or checks it against
        /// zero.
        /// </summary>
        public decimal SetMultiple
        {
            get
            {
                CanReadProperty("SetMultiple", true);
                return _setMultiple;
            }
            set
            {
                CanWriteProperty("SetMultiple", true);
                if (!_setMultiple.Equals(value))
                {
                    _setMultiple = value;
                    PropertyHasChanged("SetMultiple");
                }
            }
        }

        public int PricingSource
        {
            get
            {
                CanReadProperty("PricingSource", true);
                return _pricingSource;
            }
            set
            {
                CanWriteProperty("PricingSource", true);
                if (!_pricingSource.Equals(value))
                {
                    _pricingSource = value;
                    PropertyHasChanged("PricingSource");
                }
            }
        }

        public int StockingSource
        {
            get
            {
                CanReadProperty("StockingSource", true);
                return _stockingSource;
            }
            set
            {
                CanWriteProperty("StockingSource", true);
                if (!_stockingSource.Equals(value))
                {
                    _stockingSource = value;
                    PropertyHasChanged("StockingSource");
                }
            }
        }

        public int StockClass
        {
            get
            {
                CanReadProperty("StockClass", true);
                return _stockClass;
            }
            set
            {
                CanWriteProperty("StockClass", true);
                if (!_stockClass.Equals(value))
                {
                    _stockClass = value;
                    PropertyHasChanged("StockClass");
                }
            }
        }

        public int TaxStatus
        {
            get
            {
                CanReadProperty("TaxStatus", true);
                return _taxStatus;
            }
            set
            {
                CanWriteProperty("TaxStatus", true);
                if (!_taxStatus.Equals(value))
                {
                    _taxStatus = value;
                    PropertyHasChanged("TaxStatus");
                }
            }
        }

        public int AccountSource
        {
            get
            {
                CanReadProperty("AccountSource", true);
                return _accountSource;
            }
            set
            {
                CanWriteProperty("AccountSource", true);
                if (!_accountSource.Equals(value))
                {
                    _accountSource = value;
                    PropertyHasChanged("AccountSource");
                }
            }
        }

        public int MultiStateTaxProfileID
        {
            get
            {
                CanReadProperty("MultiStateTaxProfileID", true);
                return _multiStateTaxProfileID;
            }
            set
            {
                CanWriteProperty("MultiStateTaxProfileID", true);
                if (!_multiStateTaxProfileID.Equals(value))
                {
                    _multiStateTaxProfileID = value;
                    PropertyHasChanged("MultiStateTaxProfileID");
                }
            }
        }

        public int InventoryAcctOverride
        {
            get
            {
                CanReadProperty("InventoryAcctOverride", true);
                return _inventoryAcctOverride;
            }
            set
            {
                CanWriteProperty("InventoryAcctOverride", true);
                if (!_inventoryAcctOverride.Equals(value))
                {
                    _inventoryAcctOverride = value;
                    PropertyHasChanged("InventoryAcctOverride");
                }
            }
        }

        public bool SeasonalPart
        {
            get
            {
                CanReadProperty("SeasonalPart", true);
                return _seasonalPart;
            }
            set
            {
                CanWriteProperty("SeasonalPart", true);
                if (!_seasonalPart.Equals(value))
                {
                    _seasonalPart = value;
                    PropertyHasChanged("SeasonalPart");
                }
            }
        }

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        public int CategoryID
        {
            get
            {
                CanReadProperty("CategoryID", true);
                return _categoryID;
            }
            set
            {
                CanWriteProperty("CategoryID", true);
                if (!_categoryID.Equals(value))
                {
                    _categoryID = value;
                    PropertyHasChanged("CategoryID");
                }
            }
        }

        public int GroupID
        {
            get
            {
                CanReadProperty("GroupID", true);
                return _groupID;
            }
            set
            {
                CanWriteProperty("GroupID", true);
                if (!_groupID.Equals(value))
                {
                    _groupID = value;
                    PropertyHasChanged("GroupID");
                }
            }
        }

        public int ClassID
        {
            get
            {
                CanReadProperty("ClassID", true);
                return _classID;
            }
            set
            {
                CanWriteProperty("ClassID", true);
                if (!_classID.Equals(value))
                {
                    _classID = value;
                    PropertyHasChanged("ClassID");
                }
            }
        }

        public int LicTypeId
        {
            get
            {
                CanReadProperty("LicTypeId", true);
                return _licTypeId;
            }
            set
            {
                CanWriteProperty("LicTypeId", true);
                if (!_licTypeId.Equals(value))
                {
                    _licTypeId = value;
                    PropertyHasChanged("LicTypeId");
                }
            }
        }

        public int RegEnvFees_ID
        {
            get
            {
                CanReadProperty("RegEnvFees_ID", true);
                return _regEnvFees_ID;
            }
            set
            {
                CanWriteProperty("RegEnvFees_ID", true);
                if (!_regEnvFees_ID.Equals(value))
                {
                    _regEnvFees_ID = value;
                    PropertyHasChanged("RegEnvFees_ID");
                }
            }
        }

        /// <summary>
        /// One of two string properties; both turn null into empty text in their setters.
        /// </summary>
        public string PricingUoM
        {
            get
            {
                CanReadProperty("PricingUoM", true);
                return _pricingUoM;
            }
            set
            {
                CanWriteProperty("PricingUoM", true);
                // Turning null into empty text keeps the field non-null, so the Equals call on the
                // field cannot fail on a later assignment.
                if (value == null) value = string.Empty;
                if (!_pricingUoM.Equals(value))
                {
                    _pricingUoM = value;
                    PropertyHasChanged("PricingUoM");
                }
            }
        }

        public decimal NumOfPricingUnitsIncludedInCost
        {
            get
            {
                CanReadProperty("NumOfPricingUnitsIncludedInCost", true);
                return _numOfPricingUnitsIncludedInCost;
            }
            set
            {
                CanWriteProperty("NumOfPricingUnitsIncludedInCost", true);
                // Stored as given, zero included; nothing in this class uses it in a calculation.
                if (!_numOfPricingUnitsIncludedInCost.Equals(value))
                {
                    _numOfPricingUnitsIncludedInCost = value;
                    PropertyHasChanged("NumOfPricingUnitsIncludedInCost");
                }
            }
        }

        public bool ExcludeFromUpdates
        {
            get
            {
                CanReadProperty("ExcludeFromUpdates", true);
                return _excludeFromUpdates;
            }
            set
            {
                CanWriteProperty("ExcludeFromUpdates", true);
                if (!_excludeFromUpdates.Equals(value))
                {
                    _excludeFromUpdates = value;
                    PropertyHasChanged("ExcludeFromUpdates");
                }
            }
        }

        public bool ExcludeCoreCostFromUpdates
        {
            get
            {
                CanReadProperty("ExcludeCoreCostFromUpdates", true);
                return _excludeCoreCostFromUpdates;
            }
            set
            {
                CanWriteProperty("ExcludeCoreCostFromUpdates", true);
                if (!_excludeCoreCostFromUpdates.Equals(value))
                {
                    _excludeCoreCostFromUpdates = value;
                    PropertyHasChanged("ExcludeCoreCostFromUpdates");
                }
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                // As with PricingUoM, null is stored as empty text. Update overwrites this field
                // with the current user's name before writing the row, so a value set here reaches
                // the database only through Insert.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Read-only: the price figures follow the pricing rows through CopyPricing and cannot be
        /// set directly.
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
        /// The six price levels of the part here, built from the price figures of the detail on
        /// first use.
        /// </summary>
        public ProductPricingValues ProductPricing
        {
            get
            {
                // Built once and then cached. A new detail gets an empty set because it has no
                // stored rows. A saved detail passes itself and every price level type (GetAll) to
                // the fetch.
                if (_productPricing == null)
                {
                    if (IsNew)
                        _productPricing = ProductPricingValues.NewProductPricingValues();
                    else
                        _productPricing = ProductPricingValues.GetProductPricingValues(this, PriceLevelTypes.GetPriceLevelTypes(CustomFilterCriteria.SearchTypesEnum.GetAll));
                }
                return _productPricing;
            }
        }

        public ProductBinLocations BinLocations
        {
            get
            {
                // Any of the four child getters triggers LoadChildren, which fills all four with
                // one database call. On a new detail the constructor has already filled them, so
                // no query runs while the id is still 0.
                if (_binLocations == null) LoadChildren();
                return _binLocations;
            }
        }

        public ProductSeasonalDates SeasonalDates
        {
            get
            {
                if (_seasonalDates == null) LoadChildren();
                return _seasonalDates;
            }
        }

        public ProductUserCodes UserCodes
        {
            get
            {
                if (_userCodes == null) LoadChildren();
                return _userCodes;
            }
        }

        public InventoryItem Inventory
        {
            get
            {
                if (_inventory == null) LoadChildren();
                return _inventory;
            }
        }

        public ProductBinLocation AddNew_BinLocation(int binlocationid, string code, string description)
        {
            // Goes through the BinLocations getter, so on a fetched detail whose children are
            // unread this first loads every child from the database. The new item is written later
            // by UpdateChildren.
            ProductBinLocation bin = BinLocations.AddNew();
            bin.BinlocationId = binlocationid;
            bin.Code = code;
            bin.Description = description;
            return bin;
        }

        public ProductUserCode AddNew_UserCode(int usercodeid, string code, string description)
        {
            // Same path as AddNew_BinLocation: the getter may load all children first. Nothing in
            // this method checks whether the same code id is already present.
            ProductUserCode usercode = UserCodes.AddNew();
            usercode.UserlookupcodeId = usercodeid;
            usercode.Code = code;
            usercode.Description = description;
            return usercode;
        }

        public ProductSeasonalDate AddNew_SeasonalDate(int startmonth, int endmonth)
        {
            // Months are stored exactly as given; this method does not check their range or their
            // order.
            ProductSeasonalDate seasonaldate = SeasonalDates.AddNew();
            seasonaldate.StartMonth = startmonth;
            seasonaldate.EndMonth = endmonth;
            return seasonaldate;
        }

        /// <summary>
        /// Takes the price figures of the pricing rows into the detail, which saves them.
        /// </summary>
        public void HandleProductPricingChange(object sender, EventArgs e)
        {
            // The copy assigns the price fields directly, which marks nothing. PropertyHasChanged
            // then marks the detail itself dirty and rechecks its rules, so Update writes the row
            // even when no other field changed.
            CopyPricing();
            PropertyHasChanged("ProductPricing");
        }

        private void CopyPricing()
        {
            // With pricing never loaded, the price fields keep the values Fetch read, so saving
            // such a detail sends its stored prices unchanged.
            if (_productPricing == null) return;
            ProductPricingValue value;
            // Each of the six levels is looked up by its ProductPricingType number. A missing
            // level returns null and its three fields keep their old values. For example, a set
            // holding only List and Trade rows leaves the cost and special figures as they were.
            value = _productPricing.GetPricingValue((int)ProductPricingType.OrderCost);
            if (value != null)
            {
                // PricePCore, PriceTotal and PriceSCore map to the PCore, Total and SCore fields
                // of the same level; every level below follows this mapping.
                _costPCore = value.PricePCore;
                _costTotal = value.PriceTotal;
                _costSCore = value.PriceSCore;
            }
            value = _productPricing.GetPricingValue((int)ProductPricingType.List);
            if (value != null)
            {
                _listPCore = value.PricePCore;
                _listTotal = value.PriceTotal;
                _listSCore = value.PriceSCore;
            }
            value = _productPricing.GetPricingValue((int)ProductPricingType.Trade);
            if (value != null)
            {
                _tradePCore = value.PricePCore;
                _tradeTotal = value.PriceTotal;
                _tradeSCore = value.PriceSCore;
            }
            value = _productPricing.GetPricingValue((int)ProductPricingType.Special1);
            if (value != null)
            {
                _special1PCore = value.PricePCore;
                _special1Total = value.PriceTotal;
                _special1SCore = value.PriceSCore;
            }
            value = _productPricing.GetPricingValue((int)ProductPricingType.Special2);
            if (value != null)
            {
                _special2PCore = value.PricePCore;
                _special2Total = value.PriceTotal;
                _special2SCore = value.PriceSCore;
            }
            value = _productPricing.GetPricingValue((int)ProductPricingType.Special3);
            if (value != null)
            {
                _special3PCore = value.PricePCore;
                _special3Total = value.PriceTotal;
                _special3SCore = value.PriceSCore;
            }
        }

        /// <summary>
        /// The broken rule descriptions of the detail and of its price levels, one per line.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                // The detail's own rules come first, one per line. Price level rules follow, each
                // prefixed with that row's ProductPricingTypeDesc and a colon. One detail rule and
                // one List rule therefore give two lines, the second starting with the List row's
                // description.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (BrokenRule r in this.BrokenRulesCollection)
                {
                    sb.Append(r.Description + Environment.NewLine);
                }
                // Pricing rules appear only if pricing was loaded. Rules of bin locations,
                // seasonal dates, user codes and inventory are not listed here, although IsValid
                // counts them.
                if (_productPricing != null)
                {
                    foreach (ProductPricingValue value in _productPricing)
                    {
                        foreach (BrokenRule r in value.BrokenRulesCollection)
                        {
                            sb.Append(value.ProductPricingTypeDesc + ": " + r.Description + Environment.NewLine);
                        }
                    }
                }
                return sb.ToString();
            }
        }

        public override bool IsValid
        {
            get
            {
                // A child that was never loaded counts as valid, so checking validity never reads
                // children from the database. Any loaded child with a broken rule makes the whole
                // detail invalid.
                return base.IsValid
                    && (_productPricing == null || _productPricing.IsValid)
                    && (_binLocations == null || _binLocations.IsValid)
                    && (_seasonalDates == null || _seasonalDates.IsValid)
                    && (_userCodes == null || _userCodes.IsValid)
                    && (_inventory == null || _inventory.IsValid);
            }
        }

        public override bool IsDirty
        {
            get
            {
                // base.IsDirty covers only the detail's own fields. Any loaded child that is dirty
                // makes the detail dirty too, which lets Update go ahead when only a child
                // changed.
                return base.IsDirty
                    || (_productPricing != null && _productPricing.IsDirty)
                    || (_binLocations != null && _binLocations.IsDirty)
                    || (_seasonalDates != null && _seasonalDates.IsDirty)
                    || (_userCodes != null && _userCodes.IsDirty)
                    || (_inventory != null && _inventory.IsDirty);
            }
        }

        protected override object GetIdValue()
        {
            // Before Insert this is 0 for every new detail; afterwards it is the id the database
            // assigned.
            return _productdetailId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly can create or fetch details.
        /// </summary>
        internal static ProductDetail NewProductDetail()
        {
            return new ProductDetail();
        }

        internal static ProductDetail GetProductDetail(SafeDataReader dr)
        {
            return new ProductDetail(dr);
        }

        private ProductDetail()
        {
            // MarkAsChild makes CSLA refuse to save the detail by itself; it is written through
            // Insert or Update with the parent's transaction.
            MarkAsChild();
            // Empty children are created here so a new detail never calls LoadChildren, which
            // would query with an id of 0.
            _binLocations = ProductBinLocations.NewProductBinLocations();
            _seasonalDates = ProductSeasonalDates.NewProductSeasonalDates();
            _userCodes = ProductUserCodes.NewProductUserCodes();
            _inventory = InventoryItem.NewInventoryItem();
        }

        private ProductDetail(SafeDataReader dr)
        {
            // Only the current row of the reader is read, so the caller must have positioned it
            // already. Children stay null until first use.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // SafeDataReader turns database nulls into defaults (0, false, empty text), so every
            // field gets a value and no null check is needed.
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _productId = dr.GetInt32("Product_ID");
            _partyId = dr.GetInt32("Party_ID");
            // Passing the field's own EmptyIsMin keeps the empty-date handling of the default
            // SmartDate for the value read.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _createDate = dr.GetSmartDate("CreateDate", _createDate.EmptyIsMin);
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
            _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
            _inventoryAcctOverride = dr.GetInt32("InventoryAcctOverride");
            _seasonalPart = dr.GetBoolean("SeasonalPart");
            _inactive = dr.GetBoolean("Inactive");
            _categoryID = dr.GetInt32("Category_ID");
            _groupID = dr.GetInt32("Group_ID");
            _classID = dr.GetInt32("Class_ID");
            _licTypeId = dr.GetInt32("LicTypeId");
            _regEnvFees_ID = dr.GetInt32("RegEnvFees_ID");
            // Null becomes empty text here, which matches the non-null rule that the setter keeps.
            _pricingUoM = dr.GetString("PricingUoM");
            _numOfPricingUnitsIncludedInCost = dr.GetDecimal("NumOfPricingUnitsIncludedInCost");
            _excludeFromUpdates = dr.GetBoolean("ExcludeFromUpdates");
            _excludeCoreCostFromUpdates = dr.GetBoolean("ExcludeCoreCostFromUpdates");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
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
            // MarkOld flags the detail as existing and clean, so the values just read do not count
            // as changes and a later save takes the update path.
            MarkOld();
        }

        /// <summary>
        /// Reads the bin locations, seasonal dates, user codes and inventory record of the detail,
        /// in that order; a detail without an inventory row gets a new one.
        /// </summary>
        private void LoadChildren()
        {
            // Opens its own connection outside any save transaction, so this read can run whenever
            // a child getter is first used.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    // A command timeout of 0 lets the procedure run without a time limit.
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetProductDetailChildren";
                    // The id must be a real one; a new detail never reaches here because its
                    // constructor already created empty children.
                    cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Each factory reads its own result set and NextResult moves to the next
                        // one. The procedure must therefore return bin locations, seasonal dates,
                        // user codes and the inventory row in exactly this order.
                        _binLocations = ProductBinLocations.GetProductBinLocations(dr);
                        dr.NextResult();
                        _seasonalDates = ProductSeasonalDates.GetProductSeasonalDates(dr);
                        dr.NextResult();
                        _userCodes = ProductUserCodes.GetProductUserCodes(dr);
                        dr.NextResult();
                        // Only the first row of the last result set is read. A record created in
                        // the else branch is new, so UpdateChildren inserts it on the next save.
                        if (dr.Read())
                            _inventory = InventoryItem.GetInventoryItem(dr);
                        else
                            _inventory = InventoryItem.NewInventoryItem();
                    }
                }
            }
        }

        internal void Insert(SqlTransaction tr, Product parent)
        {
            // Copies pricing first so the new row carries the current price levels. The product id
            // is whatever the parent holds at this moment.
            CopyPricing();
            _productId = parent.ProductId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // The command runs on the transaction's connection; SqlClient requires the
                // Transaction property to be set as well, or it rejects the command.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddProductDetail";
                cm.Parameters.AddWithValue("@Product_ID", _productId);
                AddParameters(cm);
                // The output parameter is created from the current id only to fix its type as int.
                // After the call it holds the id the procedure assigned, and the cast expects an
                // int there, not a database null.
                cm.Parameters.AddWithValue("@NewProductDetail_ID", _productdetailId).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _productdetailId = (int)cm.Parameters["@NewProductDetail_ID"].Value;
            }
            // MarkOld runs before UpdateChildren, so by the time the children save, the detail is
            // no longer new and carries its real id.
            MarkOld();
            UpdateChildren(tr);
        }

        internal void Update(SqlTransaction tr, Product parent)
        {
            // Uses the overridden IsDirty, so a detail where only a child changed still gets past
            // this check.
            if (!IsDirty) return;
            CopyPricing();
            // The row is written only when the detail's own fields or its pricing changed. For
            // example, adding just a bin location skips UpdateProductDetail and leaves the
            // last-modified stamp as it was, while the bin is still saved below.
            if (base.IsDirty || (_productPricing != null && _productPricing.IsDirty))
            {
                // Stamped before AddParameters so the row records the saving user and time,
                // overriding anything set through LastModifiedBy.
                _lastModifiedBy = ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateProductDetail";
                    cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
                    cm.Parameters.AddWithValue("@Product_ID", _productId);
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
                // Runs only when the row was written; a detail that changed only through a child
                // is not marked old here.
                MarkOld();
            }
            // Runs whether or not the row was written. Each child list receives the transaction
            // and this detail.
            UpdateChildren(tr);
        }

        /// <summary>
        /// Shared by Insert and Update, which differ only in the id parameters they add before
        /// calling this. AddWithValue infers each SQL type from the field's .NET type.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            // DBValue sends a database null for an empty SmartDate instead of a minimum or maximum
            // date.
            cm.Parameters.AddWithValue("@CreateDate", _createDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@BSL_Qty", _bslQty);
            cm.Parameters.AddWithValue("@BSL_Override_Qty", _bslOverrideQty);
            cm.Parameters.AddWithValue("@BSL_Days", _bslDays);
            cm.Parameters.AddWithValue("@BRP_Qty", _brpQty);
            cm.Parameters.AddWithValue("@BRP_Override_Qty", _brpOverrideQty);
            cm.Parameters.AddWithValue("@BRP_Days", _brpDays);
            cm.Parameters.AddWithValue("@SetMultiple", _setMultiple);
            cm.Parameters.AddWithValue("@PricingSource", _pricingSource);
            cm.Parameters.AddWithValue("@StockingSource", _stockingSource);
            cm.Parameters.AddWithValue("@StockClass", _stockClass);
            cm.Parameters.AddWithValue("@TaxStatus", _taxStatus);
            cm.Parameters.AddWithValue("@AccountSource", _accountSource);
            cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
            cm.Parameters.AddWithValue("@InventoryAcctOverride", _inventoryAcctOverride);
            cm.Parameters.AddWithValue("@SeasonalPart", _seasonalPart);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Category_ID", _categoryID);
            cm.Parameters.AddWithValue("@Group_ID", _groupID);
            cm.Parameters.AddWithValue("@Class_ID", _classID);
            cm.Parameters.AddWithValue("@LicTypeId", _licTypeId);
            cm.Parameters.AddWithValue("@RegEnvFees_ID", _regEnvFees_ID);
            cm.Parameters.AddWithValue("@PricingUoM", _pricingUoM);
            cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", _numOfPricingUnitsIncludedInCost);
            cm.Parameters.AddWithValue("@ExcludeFromUpdates", _excludeFromUpdates);
            cm.Parameters.AddWithValue("@ExcludeCoreCostFromUpdates", _excludeCoreCostFromUpdates);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // The price figures sent are those left by CopyPricing, which both callers run first.
            cm.Parameters.AddWithValue("@CostPCore", _costPCore);
            cm.Parameters.AddWithValue("@CostTotal", _costTotal);
            cm.Parameters.AddWithValue("@CostSCore", _costSCore);
            cm.Parameters.AddWithValue("@ListPCore", _listPCore);
            cm.Parameters.AddWithValue("@ListTotal", _listTotal);
            cm.Parameters.AddWithValue("@ListSCore", _listSCore);
            cm.Parameters.AddWithValue("@TradePCore", _tradePCore);
            cm.Parameters.AddWithValue("@TradeTotal", _tradeTotal);
            cm.Parameters.AddWithValue("@TradeSCore", _tradeSCore);
            cm.Parameters.AddWithValue("@Special1PCore", _special1PCore);
            cm.Parameters.AddWithValue("@Special1Total", _special1Total);
            cm.Parameters.AddWithValue("@Special1SCore", _special1SCore);
            cm.Parameters.AddWithValue("@Special2PCore", _special2PCore);
            cm.Parameters.AddWithValue("@Special2Total", _special2Total);
            cm.Parameters.AddWithValue("@Special2SCore", _special2SCore);
            cm.Parameters.AddWithValue("@Special3PCore", _special3PCore);
            cm.Parameters.AddWithValue("@Special3Total", _special3Total);
            cm.Parameters.AddWithValue("@Special3SCore", _special3SCore);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
            // Pricing saves first and, unlike the other children, is called without the
            // transaction or this detail.
            if (_productPricing != null) _productPricing.Update();
            // A child that was never loaded is skipped, so an unread child costs no database work
            // on save.
            if (_binLocations != null) _binLocations.Update(tr, this);
            if (_seasonalDates != null) _seasonalDates.Update(tr, this);
            if (_userCodes != null) _userCodes.Update(tr, this);
            if (_inventory != null)
            {
                // The inventory record is a single item rather than a list, so insert or update is
                // chosen here from its IsNew flag. A record made by the constructor or by
                // LoadChildren is inserted.
                if (_inventory.IsNew)
                    _inventory.Insert(tr, this);
                else
                    _inventory.Update(tr, this);
            }
        }

        #endregion
    }
}
