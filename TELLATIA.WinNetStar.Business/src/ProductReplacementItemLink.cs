/*
 * A CSLA business object that links a replacement part to the part it was selected from, with
 * stock figures, descriptive fields and pricing at several price levels. A root object is created
 * through the data portal, fetched by database id or deleted by id. A child object is built from a
 * data reader or constructed directly, and a parent saves it through Insert, Update or DeleteSelf
 * inside the parent's transaction. The part-based factory copies a ProductItem and stores the
 * lookup tables and the "from" part values. Prices depends on those lookups and builds its pricing
 * values lazily the first time it is read. Every database call goes through a stored procedure.
 */
using System;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked serializable so CSLA's data portal can move the object and its field values between
    /// client and server.
    /// </summary>
    [Serializable()]
    public class ProductReplacementItemLink : BusinessBase<ProductReplacementItemLink>, IPricingParent
    {
        private int _databaseId;
        private bool _isTopItem;
        private bool _isUserGenerated;
        private bool _isObsolete;
        private int _productassociationtypeId;
        private decimal _quantityRequired;
        private int _productId;
        private int _productdetailId;
        private int _catalogId;
        /// <summary>
        /// Location used by Prices to match a pricebook default and to run the location-specific
        /// source lookups.
        /// </summary>
        private int _locationID;
        private decimal _afs;
        private decimal _qoh;
        /// <summary>
        /// Zero tells Prices to take the pricing source from the pricebook defaults. A non-zero
        /// value is looked up directly. Only FetchObject sets it.
        /// </summary>
        private int _pricingsourceId;
        /// <summary>
        /// Matched against each pricebook default's OemvendorId in Prices. Only FetchObject sets
        /// it, so it is 0 on objects built by the part-based factory.
        /// </summary>
        private int _oemvendorId;
        /// <summary>
        /// Copied into the pricing values as NumOfPricingUnitsIncludedInCost when Prices is first
        /// built.
        /// </summary>
        private decimal _numOfUnitsIncludedInCost;
        /// <summary>
        /// Cached result of Prices. It is built once and never rebuilt, so a later change to
        /// location or pricing source does not reach values that were already computed.
        /// </summary>
        private ProductPricingValues _prices;

        /// <summary>
        /// Identify the part this replacement was chosen for. FilterSelf compares against them, and
        /// they are sent only by the update parameters. The part-based factory sets them; otherwise
        /// they stay empty.
        /// </summary>
        internal string _fromPartNumber = string.Empty;
        internal string _fromPriceBook = string.Empty;
        internal string _fromOEMVendor = string.Empty;
        internal string _fromOEMDivision = string.Empty;

        #region Business Methods

        /// <summary>
        /// Predicate that returns false only when all four key values match the selected part,
        /// which drops a link pointing back to its own source. For example, PartNumber "X1",
        /// PriceBook "PB", OEMVendor "V", OEMDivision "" against identical Selected values returns
        /// false. Change any one of them and it returns true. The string comparisons are ordinal
        /// and case-sensitive, filtervalue is ignored, and an item of another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public static bool FilterSelf(object item, object filtervalue)
        {
            ProductReplacementItemLink repl = (ProductReplacementItemLink) item;
            if(repl.PartNumber == repl.SelectedPartNumber && repl.PriceBook == repl.SelectedPriceBook && repl.OEMVendor == repl.SelectedOEMVendor && repl.OEMDivision == repl.SelectedOEMDivision)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// CSLA takes the object's identity from this value, so unsaved objects report 0 until
        /// ExecuteInsert reads the generated key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }        

        /// <summary>
        /// Read-only views of the "from" part fields. FilterSelf uses them to compare against this
        /// link's own part values.
        /// </summary>
        public string SelectedPartNumber
        {
            get { return _fromPartNumber;}
        }
        public string SelectedPriceBook
        {
            get { return _fromPriceBook; }
        }
        public string SelectedOEMVendor
        {
            get { return _fromOEMVendor; }
        }
        public string SelectedOEMDivision
        {
            get { return _fromOEMDivision; }
        }

        #endregion

        #region PricingReporter

        /// <summary>
        /// Returns the price-level table stored by the part-based factory or by code that assigns
        /// the internal field. Otherwise it is null.
        /// </summary>
        public PriceLevelTypes PriceTypes
        {
            get { return _pricetypes; }
        }

        /// <summary>
        /// Looks up the source by id only and ignores location, unlike the fallback lookups Prices
        /// performs. It re-reads _pricesources on every call.
        /// </summary>
        public SourcePriceItem PricingSourceItem
        {            
            get
            {
                 return _pricesources.GetSourcePrice(_pricingsourceId);                                 
            }
        }
        public SourcePriceLookup PricingSources { 
            get
            {
                return _pricesources;
            }
        }
        /// <summary>
        /// Derived from the raw fields rather than from Prices. For example, total 120 with PCore
        /// 20 gives 100.
        /// </summary>
        public decimal CostWOCore
        {
            get { return _costTotal - _costPCore; }
        }
        /// <summary>
        /// The raw level values (Cost, List, Trade, Special1-3 with PCore, Total and SCore) come
        /// from FetchObject or are copied from a ProductItem. Their setters do not call
        /// PropertyHasChanged, so changing them leaves the object clean, and no insert or update
        /// parameter sends them.
        /// </summary>
        public decimal CostPCore   
        {
            get { return _costPCore; }
            set { _costPCore = value;}
        }
        public decimal CostTotal                            
        {
            get { return _costTotal; }
            set { _costTotal = value; }
        }
        public decimal CostSCore
        {
            get { return _costSCore; }
            set { _costSCore = value; }
        }
        public decimal ListPCore   
        {
            get { return _listPCore; }
            set { _listPCore = value; }
        }
        public decimal ListTotal
        {
            get { return _listTotal; }
            set { _listTotal = value; }
        }
        public decimal ListSCore
        {
            get { return _listSCore; }
            set { _listSCore = value; }
        }
        public decimal TradePCore
        {
            get { return _tradePCore; }
            set { _tradePCore = value; }
        }
        public decimal TradeTotal
        {
            get { return _tradeTotal; }
            set { _tradeTotal = value; }
        }
        public decimal TradeSCore
        {
            get { return _tradeSCore; }
            set { _tradeSCore = value; }
        }
        public decimal Special1PCore
        {
            get { return _special1PCore; }
            set { _special1PCore = value; }
        }
        public decimal Special1Total
        {
            get { return _special1Total; }
            set { _special1Total = value; }
        }
        public decimal Special1SCore
        {
            get { return _special1SCore; }
            set { _special1SCore = value; }
        }
        public decimal Special2PCore
        {
            get { return _special2PCore; }
            set { _special2PCore = value; }
        }
        public decimal Special2Total
        {
            get { return _special2Total; }
            set { _special2Total = value; }
        }
        public decimal Special2SCore
        {
            get { return _special2SCore; }
            set { _special2SCore = value; }
        }
        public decimal Special3PCore
        {
            get { return _special3PCore; }
            set { _special3PCore = value; }
        }
        public decimal Special3Total
        {
            get { return _special3Total; }
            set { _special3Total = value; }
        }
        public decimal Special3SCore
        {
            get { return _special3SCore; }
            set { _special3SCore = value; }
        }
        /// <summary>
        /// Each store value reads Prices, which builds the cached pricing values on first access,
        /// and then picks the entry for one ProductPricingType. The first read of any of these
        /// needs _pricetypes and _pricesources to be set.
        /// </summary>
        public decimal CostStoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.OrderCost).StorePriceWOCore;}
        }
        public decimal CostStorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.OrderCost).StorePricePCore; }
        }
        public decimal CostStoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.OrderCost).StorePriceTotal; }
        }
        public decimal ListStoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.List).StorePriceWOCore; }
        }
        public decimal ListStorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.List).StorePricePCore; }
        }
        public decimal ListStoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.List).StorePriceTotal; }
        }
        public decimal TradeStoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Trade).StorePriceWOCore; }
        }
        public decimal TradeStorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Trade).StorePricePCore; }
        }
        public decimal TradeStoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Trade).StorePriceTotal; }
        }
        public decimal Special1StoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special1).StorePriceWOCore; }
        }
        public decimal Special1StorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special1).StorePricePCore; }
        }
        public decimal Special1StoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special1).StorePriceTotal; }
        }
        public decimal Special2StoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special2).StorePriceWOCore; }
        }
        public decimal Special2StorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special2).StorePricePCore; }
        }
        public decimal Special2StoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special2).StorePriceTotal; }
        }
        public decimal Special3StoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special3).StorePriceWOCore; }
        }
        public decimal Special3StorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special3).StorePricePCore; }
        }
        public decimal Special3StoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingType.Special3).StorePriceTotal; }
        }
        /// <summary>
        /// Plain setter that does not mark the object dirty and is not saved. Set it before the
        /// first read of Prices so the location-based lookups use it.
        /// </summary>
        public int LocationId
        {
            get { return _locationID; }
            set { _locationID = value; }
        }

        public int ProductdetailId
        {
            get { return _productdetailId; }
            set { _productdetailId = value; }
        }
        /// <summary>
        /// Builds the pricing values on first read. It creates them from this object, which
        /// implements IPricingParent, together with the price types. It then copies the
        /// units-in-cost count and resolves the pricing source, using a location-aware lookup when
        /// needed.
        /// </summary>
        public ProductPricingValues Prices
        {
            get
            {
                if (_prices == null){
                    _prices = ProductPricingValues.GetProductPricingValues(this, _pricetypes);
                    _prices.NumOfPricingUnitsIncludedInCost = _numOfUnitsIncludedInCost;
                    _prices.PricingSource = _pricesources.GetSourcePrice(_pricingsourceId);
                    // With no source id, the first pricebook default matching both OEM vendor id
                    // and location wins. For example, with vendor 7 and location 3, defaults
                    // [(7,2,src 11), (7,3,src 12)] give 12. If nothing matches, the lookup runs
                    // with id 0. This path requires _pricebookdefaults to be set.
                    if(_pricingsourceId == 0) // No Pricing Source, Pricing Source is from PricebookDefault
                    {
                        int _pricing_id = 0;
                        foreach(PricebookDefaultListItem pricebookdefault in _pricebookdefaults)
                        {
                            if(pricebookdefault.OemvendorId == _oemvendorId && pricebookdefault.LocationId == _locationID)
                            {
                                _pricing_id = pricebookdefault.SourcePricingID;
                                break;
                            }
                        }
                        _prices.PricingSource = _pricesources.GetSourcePrice(_pricing_id,_locationID);
                    }
                    else if(_prices.PricingSource == null)
                    {
                        _prices.PricingSource = _pricesources.GetSourcePrice(_pricingsourceId,_locationID);
                    }
                }
                return _prices;
            }
        }
        #endregion

        #region Common Properties

        /// <summary>
        /// Readable association type name. FetchObject loads it from the ProductAssociationType
        /// column, and it is never saved.
        /// </summary>
        public string ProductAssociationType
        {
            get { return _productassociationtype; }
            set { _productassociationtype = value; }
        }
        /// <summary>
        /// Returns "N/S" when ProductId is 0. Otherwise it formats the decimal with the current
        /// culture, so 12.5 shows as "12.5" or "12,5". Reading ProductId goes through its
        /// CanReadProperty check.
        /// </summary>
        public string QOHString
        {
            get
            {
                if (ProductId == 0) return "N/S";
                else return _qoh.ToString();
            }
        }
        /// <summary>
        /// Same rule as QOHString, applied to the available-for-sale quantity.
        /// </summary>
        public string AFSString
        {
            get
            {
                if (ProductId == 0) return "N/S";
                else return _afs.ToString();
            }
        }
        /// <summary>
        /// Same ProductId-zero rule. Otherwise it returns the bin text unchanged, which may be
        /// empty.
        /// </summary>
        public string BinString
        {
            get
            {
                if (ProductId == 0) return "N/S";
                else return _bin;
            }
        }
        public decimal QOH
        {
            get { return _qoh; }
            set { _qoh = value; }
        }
        public decimal AFS
        {
            get { return _afs; }
            set { _afs = value; }
        }
        public string Bin
        {
            get
            {
                return _bin;
            }
            set
            {
                _bin = value;
            }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Alias for CostStoreTotal, so reading it builds Prices if it has not been built yet.
        /// </summary>
        public decimal Cost
        {
            get { return this.CostStoreTotal; }
        }

        #endregion

        #region Product_Properties


        /// <summary>
        /// Tells designer data binding that this is the primary key and an identity column. It has
        /// no setter because only the database assigns the value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                // CanReadProperty with true asks CSLA to throw if the current user may not read
                // this property. The other getters and setters below follow the same pattern.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        public Guid ReplacementitemlinkId
        {
            get
            {
                CanReadProperty("ReplacementitemlinkId", true);
                return _replacementitemlinkId;
            }
            set
            {
                CanWriteProperty("ReplacementitemlinkId", true);
                if (!_replacementitemlinkId.Equals(value))
                {
                    _replacementitemlinkId = value;
                    PropertyHasChanged("ReplacementitemlinkId");
                }
            }
        }

        /// <summary>
        /// Null is turned into an empty string so the Equals call never runs on null and
        /// StringRequired flags the value instead. PropertyHasChanged marks the object dirty and
        /// re-runs the rules for PartNumber.
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }

        /// <summary>
        /// Same null-to-empty normalisation and change check as PartNumber. It is required and
        /// limited to 50 characters.
        /// </summary>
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

        /// <summary>
        /// Same pattern. It is required and limited to 50 characters.
        /// </summary>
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

        /// <summary>
        /// Same pattern, but only the length rule applies, so an empty division is valid.
        /// </summary>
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

        /// <summary>
        /// This flag and the next two are sent only by the insert parameters. An update leaves
        /// their stored values unchanged.
        /// </summary>
        public bool IsTopItem
        {
            get
            {
                CanReadProperty("IsTopItem", true);
                return _isTopItem;
            }
            set
            {
                CanWriteProperty("IsTopItem", true);
                if (!_isTopItem.Equals(value))
                {
                    _isTopItem = value;
                    PropertyHasChanged("IsTopItem");
                }
            }
        }

        public bool IsUserGenerated
        {
            get
            {
                CanReadProperty("IsUserGenerated", true);
                return _isUserGenerated;
            }
            set
            {
                CanWriteProperty("IsUserGenerated", true);
                if (!_isUserGenerated.Equals(value))
                {
                    _isUserGenerated = value;
                    PropertyHasChanged("IsUserGenerated");
                }
            }
        }

        public bool IsObsolete
        {
            get
            {
                CanReadProperty("IsObsolete", true);
                return _isObsolete;
            }
            set
            {
                CanWriteProperty("IsObsolete", true);
                if (!_isObsolete.Equals(value))
                {
                    _isObsolete = value;
                    PropertyHasChanged("IsObsolete");
                }
            }
        }

        public int ProductassociationtypeId
        {
            get
            {
                CanReadProperty("ProductassociationtypeId", true);
                return _productassociationtypeId;
            }
            set
            {
                CanWriteProperty("ProductassociationtypeId", true);
                if (!_productassociationtypeId.Equals(value))
                {
                    _productassociationtypeId = value;
                    PropertyHasChanged("ProductassociationtypeId");
                }
            }
        }

        /// <summary>
        /// Sent by both the insert and the update, so edits to it persist for existing rows.
        /// </summary>
        public decimal QuantityRequired
        {
            get
            {
                CanReadProperty("QuantityRequired", true);
                return _quantityRequired;
            }
            set
            {
                CanWriteProperty("QuantityRequired", true);
                if (!_quantityRequired.Equals(value))
                {
                    _quantityRequired = value;
                    PropertyHasChanged("QuantityRequired");
                }
            }
        }

        /// <summary>
        /// Loaded from Product_ID but sent by neither insert nor update. A value of 0 makes the
        /// string properties show "N/S".
        /// </summary>
        public int ProductId
        {
            get
            {
                CanReadProperty("ProductId", true);
                return _productId;
            }
            set
            {
                CanWriteProperty("ProductId", true);
                if (!_productId.Equals(value))
                {
                    _productId = value;
                    PropertyHasChanged("ProductId");
                }
            }
        }

        /// <summary>
        /// Marks the object dirty when it changes, but neither parameter list includes it.
        /// </summary>
        public int CatalogId
        {
            get
            {
                CanReadProperty("CatalogId", true);
                return _catalogId;
            }
            set
            {
                CanWriteProperty("CatalogId", true);
                if (!_catalogId.Equals(value))
                {
                    _catalogId = value;
                    PropertyHasChanged("CatalogId");
                }
            }
        }

        /// <summary>
        /// Loaded from AssociationString and not sent by insert or update. Unlike the string
        /// properties above, it does not normalise null.
        /// </summary>
        public string AssociationString
        {
            get
            {
                CanReadProperty("AssociationString", true);
                return _associationString;
            }
            set
            {
               CanWriteProperty("AssociationString", true);
               if (!_associationString.Equals(value))
               {
                  _associationString = value;
                  PropertyHasChanged("AssociationString");
               }
            }
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// Hook for rules specific to this type. It currently registers nothing.
        /// </summary>
        private void AddCustomRules()
        {        
        }

        /// <summary>
        /// PartNumber, PriceBook and OEMVendor must be non-empty and at most 50 characters.
        /// OEMDivision only has the length limit. For example, a 51-character PriceBook breaks a
        /// rule and IsValid becomes false.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "PartNumber");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PartNumber", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "PriceBook");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PriceBook", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "OEMVendor");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OEMVendor", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OEMDivision", 50));
        }

        /// <summary>
        /// Called by CSLA to register rules. Common rules go in first, then custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No per-property roles are registered, so the CanReadProperty and CanWriteProperty checks
        /// have no role lists to apply.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// This and the next three return true unconditionally, so the SecurityException branches
        /// in the factories and in Save pass while they stay this way.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

        #region Constructors, Factory Methods, Data Access
        /// <summary>
        /// Initialised to empty values so the Equals calls in the setters never run on a null
        /// field.
        /// </summary>
        private Guid _replacementitemlinkId = Guid.Empty;
        private string _partNumber = string.Empty;
        private string _priceBook = string.Empty;
        private string _oEMVendor = string.Empty;
        private string _oEMDivision = string.Empty;
        private string _associationString = string.Empty;
        /// <summary>
        /// Business object constructor.
        /// </summary>
        private ProductReplacementItemLink()
        {}
        /// <summary>
        /// Holds the Source column after fetch and "Location" before. No member of this class reads
        /// it.
        /// </summary>
        private string _source = "Location";
        private string _description = string.Empty;
        private string _bin = string.Empty;
        private string _productassociationtype = string.Empty;
        /// <summary>
        /// Lookups that Prices depends on. The part-based factory assigns them; other paths leave
        /// them null unless code in the assembly sets these internal fields before Prices is read.
        /// </summary>
        internal PriceLevelTypes _pricetypes;
        internal PricebookDefaultListItems _pricebookdefaults;
        internal SourcePriceLookup _pricesources;

        /// <summary>
        /// Backing fields for the raw level values. They stay zero until a fetch or the part-based
        /// factory fills them.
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
        /// Factory method.
        /// </summary>
        public static ProductReplacementItemLink NewProductReplacementItemLink()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException
                    ("User not authorized to add a ProductReplacementItemLink");
            return DataPortal.Create<ProductReplacementItemLink>();
        }

        /// <summary>
        /// Builds a new, user-generated link from a ProductItem. The location comes from
        /// part.PartyId. The string setters mark the object dirty and re-check their rules. The
        /// lookups and "from" values go straight into fields. The pricing source id, OEM vendor id
        /// and units count stay 0, so Prices takes the pricebook-default path and matches only
        /// defaults whose OemvendorId is 0.
        /// </summary>
        public static ProductReplacementItemLink NewProductReplacementItemLink(ProductItem part, 
                                                                               PricebookDefaultListItems pricebookdefaults,
                                                                               SourcePriceLookup pricesources,
                                                                               PriceLevelTypes pricetypes,
                                                                               string frompricebook, string frompartnumber, 
                                                                               string fromoemvendor, string fromoemdivision)
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException
                    ("User not authorized to add a ProductReplacementItemLink");
            // Created first so the rules run on empty values. Each setter that follows then
            // re-checks the rule for its own property.
            ProductReplacementItemLink prlink = DataPortal.Create<ProductReplacementItemLink>();
            prlink.AFS = part.AFS;
            prlink.Bin = part.PrimaryBin;
            prlink.CatalogId = part.CatalogId;
            prlink.Description = part.Description;
         
            prlink.IsObsolete = false;
            prlink.IsTopItem = false;
            prlink.IsUserGenerated = true;
            prlink.LocationId = part.PartyId;
            prlink.OEMDivision = part.OemDivision;
            prlink.OEMVendor = part.OemVendorCode;
            prlink.PartNumber = part.PartNumber;
            prlink.PriceBook = part.PriceBook;
            prlink.ProductId = part.ProductId;
            prlink.QOH = part.Qoh;

            prlink.CostPCore = part.CostPCore;
            prlink.CostSCore = part.CostSCore;
            prlink.CostTotal = part.CostTotal;
            prlink.TradePCore = part.TradePCore;
            prlink.TradeSCore = part.TradeSCore;
            prlink.TradeTotal = part.TradeTotal;
            prlink.ListPCore = part.ListPCore;
            prlink.ListSCore = part.ListSCore;
            prlink.ListTotal = part.ListTotal;
            prlink.Special1PCore = part.Special1PCore;
            prlink.Special1SCore = part.Special1SCore;
            prlink.Special1Total = part.Special1Total;
            prlink.Special2PCore = part.Special2PCore;
            prlink.Special2SCore = part.Special2SCore;
            prlink.Special2Total = part.Special2Total;
            prlink.Special3PCore = part.Special3PCore;
            prlink.Special3SCore = part.Special3SCore;
            prlink.Special3Total = part.Special3Total;

            prlink._pricebookdefaults = pricebookdefaults;
            prlink._pricesources = pricesources;
            prlink._fromPartNumber = frompartnumber;
            prlink._fromPriceBook = frompricebook;
            prlink._fromOEMVendor = fromoemvendor;
            prlink._fromOEMDivision = fromoemdivision;
            prlink._pricetypes = pricetypes;    
            
            return prlink;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        public static ProductReplacementItemLink GetProductReplacementItemLink(int databaseId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException
                    ("User not authorized to view a ProductReplacementItemLink");
            return DataPortal.Fetch<ProductReplacementItemLink>(new Criteria(databaseId));
        }

        /// <summary>
        /// Factory method. 
        /// </summary>
        public static void DeleteProductReplacementItemLink(int databaseId)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException
                    ("User not authorized to remove a ProductReplacementItemLink");
            DataPortal.Delete(new Criteria(databaseId));
        }

        /// <summary>
        /// The checks run in order: delete, then add, then edit. Because the edit check is the
        /// final else-if, it also runs for deleted or new objects that passed the earlier checks.
        /// For example, a deleted object needs both delete and edit permission.
        /// </summary>
        public override ProductReplacementItemLink Save()
        {
            if (this.IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException
                    ("User not authorized to remove a ProductReplacementItemLink");
            else if (this.IsNew && !CanAddObject())
                throw new System.Security.SecurityException
                    ("User not authorized to add a ProductReplacementItemLink");
            else if (!CanEditObject())
                throw new System.Security.SecurityException
                    ("User not authorized to update a ProductReplacementItemLink");
            return base.Save();
        }

        /// <summary>
        /// Bypasses the data portal. It checks the rules and marks the object as a child, so a
        /// parent saves it through Insert, Update or DeleteSelf.
        /// </summary>
        internal static ProductReplacementItemLink NewProductReplacementItemLinkChild()
        {
            ProductReplacementItemLink item = new ProductReplacementItemLink();
            item.ValidationRules.CheckRules();
            item.MarkAsChild();
            return item;
        }

        /// <summary>
        /// Marked as a child before loading. Fetch then calls MarkOld, so the object starts out
        /// existing and clean.
        /// </summary>
        internal static ProductReplacementItemLink GetProductReplacementItemLink(SafeDataReader dr)
        {
            ProductReplacementItemLink item = new ProductReplacementItemLink();
            item.MarkAsChild();
            item.Fetch(dr);
            return item;
        }

        /// <summary>
        /// Standard create override to ensure needed business rules
        /// are met.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// This is private code used internally by the
        /// GetProductReplacementItemLink() factory method.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
              cn.Open();
              using (SqlTransaction tr = cn.BeginTransaction()) {
                try {
                  ExecuteFetch(tr, criteria);
                  tr.Commit();
                } catch {
                  tr.Rollback();
                  throw;
                }
              }
            }
        }

        /// <summary>
        /// Gets the result of a stored procedure
        /// and fills the current object's fields.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetReplacementItemLink";
                cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
                // Expects the procedure to return one row. The result of Read is ignored, so with
                // no row the first reader call in FetchObject throws and the transaction rolls
                // back.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
                    dr.Read();
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Standard DataPortal_Insert override to invoke stored procedure
        /// as saving via ADO.NET.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
              cn.Open();
              using (SqlTransaction tr = cn.BeginTransaction()) {
                try {
                  ExecuteInsert(tr);
                  UpdateChildren(tr);
                  tr.Commit();
                } catch {
                  tr.Rollback();
                  throw;
                }
              }
            }

        }

        /// <summary>
        /// Standard DataPortal_Update override to invoke stored procedure
        /// as saving via ADO.NET.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
              cn.Open();
              using (SqlTransaction tr = cn.BeginTransaction()) {
                try {
                  if (IsDirty) ExecuteUpdate(tr);
                  UpdateChildren(tr);
                  tr.Commit();
                } catch {
                  tr.Rollback();
                  throw;
                }
              }
            }
        }

        /// <summary>
        /// Self deletion.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_databaseId));
        }

        /// <summary>
        /// Standard DataPortal_Delete override to invoke stored procedure
        /// as saving via ADO.NET.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
              cn.Open();
              using (SqlTransaction tr = cn.BeginTransaction()) {
                try {
                  ExecuteDelete(tr, criteria);
                  tr.Commit();
                } catch {
                  tr.Rollback();
                  throw;
                }
              }
            }
        }

        /// <summary>
        /// Runs DeleteReplacementItemLink with the id from the Criteria, on the caller's
        /// transaction.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteReplacementItemLink";
                cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
                cm.ExecuteNonQuery();
            }
        }

        #region Private Methods

        /// <summary>
        /// Used for child rows. MarkOld clears the new and dirty state before the rules are
        /// evaluated against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads the current object's fields from the reader.
        /// </summary>
        /// <param name="dr">A SafeDataReader positioned to return a single set 
        /// of values</param>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _replacementitemlinkId = dr.GetGuid("ReplacementItemLink_ID");
            _partNumber = dr.GetString("PartNumber");
            _priceBook = dr.GetString("PriceBook");
            _oEMVendor = dr.GetString("OEMVendor");
            _oEMDivision = dr.GetString("OEMDivision");
            _isTopItem = dr.GetBoolean("IsTopItem");
            _isUserGenerated = dr.GetBoolean("IsUserGenerated");
            _isObsolete = dr.GetBoolean("IsObsolete");
            _productassociationtypeId = dr.GetInt32("ProductAssociationType_ID");
            _quantityRequired = dr.GetDecimal("QuantityRequired");
            _productId = dr.GetInt32("Product_ID");
            _catalogId = dr.GetInt32("Catalog_ID");
            _source = dr.GetString("Source");
            _afs = dr.GetDecimal("AvailableForSale");
            _qoh = dr.GetDecimal("QuantityOnHand");
            _description = dr.GetString("Description");
            _bin = dr.GetString("Bin");
            _productassociationtype = dr.GetString("ProductAssociationType");
            _pricingsourceId = dr.GetInt32("PricingSource_ID");
            _oemvendorId = dr.GetInt32("OEMVendor_ID");
            _numOfUnitsIncludedInCost = dr.GetDecimal("NumOfUnitsIncludedInCost");
            _locationID = dr.GetInt32("Location_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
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
            _associationString = dr.GetString("AssociationString");
        }

        /// <summary>
        /// Hook for child collections. It currently loads nothing.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new ProductReplacementItemLink in the database.
        /// </summary>
        internal void Insert(SqlTransaction tr)
        {
            if (!IsDirty) return;
            ExecuteInsert(tr);
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// Inserts a new ProductReplacementItemLink in the database,
        /// setting the primary key based on the automatically
        /// generated value from SQL Server.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddReplacementItemLink";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();                
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// The last parameter goes in with the current id as its value and is switched to Output so
        /// the procedure can return the generated key.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ReplacementItemLink_ID", _replacementitemlinkId);
            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            cm.Parameters.AddWithValue("@OEMVendor", _oEMVendor);
            cm.Parameters.AddWithValue("@OEMDivision", _oEMDivision);
            cm.Parameters.AddWithValue("@IsTopItem", _isTopItem);
            cm.Parameters.AddWithValue("@IsUserGenerated", _isUserGenerated);
            cm.Parameters.AddWithValue("@IsObsolete", _isObsolete);
            cm.Parameters.AddWithValue("@ProductAssociationType_ID", _productassociationtypeId);
            cm.Parameters.AddWithValue("@QuantityRequired", _quantityRequired);
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the ProductReplacementItemLink.
        /// </summary>
        internal void Update(SqlTransaction tr)
        {
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        /// <summary>
        /// Updates in the database all changes made to the ProductReplacementItemLink.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateReplacementItemLink";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();                
            }
        }

        /// <summary>
        /// Sends the "from" values along with the editable keys. Objects loaded from the database
        /// carry empty "from" strings unless code in the assembly sets them.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm) {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@ProductAssociationType_ID", _productassociationtypeId);
            cm.Parameters.AddWithValue("@QuantityRequired", _quantityRequired);
            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            cm.Parameters.AddWithValue("@OEMVendor", _oEMVendor);
            cm.Parameters.AddWithValue("@OEMDivision", _oEMDivision);
            cm.Parameters.AddWithValue("@FromPartNumber", _fromPartNumber);
            cm.Parameters.AddWithValue("@FromPriceBook", _fromPriceBook);
            cm.Parameters.AddWithValue("@FromOEMVendor", _fromOEMVendor);
            cm.Parameters.AddWithValue("@FromOEMDivision", _fromOEMDivision);
        }
        
        /// <summary>
        /// Hook for saving child collections. It currently does nothing.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Deletes the ProductReplacementItemLink in the database.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;
            if (IsNew) return;
            ExecuteDelete(tr, new Criteria(_databaseId));
            MarkNew();
        }

        #endregion

        /// <summary>
        /// Serializable so it can travel through the data portal. It carries only the database id
        /// used by fetch and delete.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int DatabaseId;

            public Criteria(int databaseId)
            {
                DatabaseId = databaseId;
            }
        }
        #endregion
    }
}
