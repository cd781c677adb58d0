/*
 * Represents one read-only linked-part row for a requested part key: stock figures, stored price
 * breakdowns per price level, and a pricing object built on demand. ReplacementItemLinks creates
 * each instance from a reader row. It then fills the internal lookup fields and the four
 * _selected* key fields, which several members here depend on. FetchObject copies every column
 * once, and the stored price getters return those values directly. The Store getters and Cost
 * instead go through Prices, which builds a ProductPricingValues on first use and chooses its
 * pricing source from the shared lookups. ProductAssociationType compares this row's key with the
 * selected key.
 */
#region System.Reference
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Security;
using Csla;
using Csla.Data;
#endregion // System.Reference

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ReplacementItemLink : ReadOnlyBase<ReplacementItemLink>, IPricingParent
    {

        #region Business Properties and Methods

        #region //Members
        
        /// <summary>
        /// Returned by GetIdValue as the object's identity.
        /// </summary>
        private int _databaseId = 0;
        private System.Guid _replacementitemlinkId = System.Guid.Empty;
        private string _partNumber = string.Empty;
        private string _priceBook = string.Empty;
        private string _oEMVendor = string.Empty;
        private string _oEMDivision = string.Empty;
        private string _associationString = string.Empty;

        /// <summary>
        /// Key of the part the list was requested for. These fields are internal so
        /// ReplacementItemLinks can set all four after the fetch. ProductAssociationType compares
        /// them with this row's own PartNumber, PriceBook, OEMVendor and OEMDivision.
        /// </summary>
        internal string _selectedPartNumber = string.Empty;
        internal string _selectedPriceBook = string.Empty;
        internal string _selectedOEMVendor = string.Empty;
        internal string _selectedOEMDivision = string.Empty;
        private bool _isTopItem = false;
        private bool _isUserGenerated = false;
        private bool _isObsolete = false;
        private int _productassociationtypeId = 0;
        private decimal _quantityRequired = 0;

        #region Location Section Fields
        /// <summary>
        /// A value of 0 makes QOH, AFS and Bin return "N/S" instead of the stock values.
        /// </summary>
        private int _productId = 0;
        private int _productdetailId = 0;
        private int _catalogId = 0;
        private int _locationID = 0;

        //Aggregate Data returned from the database
        private string _source = "Location"; //Catalog
        private decimal _afs;
        private decimal _qoh;
        private string _description = string.Empty;
        private string _bin = string.Empty;
        private string _productassociationtype = string.Empty;
        /// <summary>
        /// When 0, Prices takes the OEM default path through _pricebookdefaults; otherwise the ID
        /// is looked up directly in _pricesources.
        /// </summary>
        private int _pricingsourceId = 0;
        /// <summary>
        /// Copied onto the pricing object when Prices first builds it.
        /// </summary>
        private decimal _numOfUnitsIncludedInCost;
        #endregion

        /// <summary>
        /// Matched together with _locationID against the pricebook defaults when _pricingsourceId
        /// is 0.
        /// </summary>
        private int _oemvendorId = 0;

        /// <summary>
        /// Null until the first read of Prices, which builds it once and reuses it afterwards.
        /// </summary>
        private ProductPricingValues _prices;
        internal PriceLevelTypes _pricetypes;
        /// <summary>
        /// Read only by Prices, and only when the row has no pricing source ID.
        /// </summary>
        internal PricebookDefaultListItems _pricebookdefaults;
        /// <summary>
        /// Dereferenced by PricingSourceItem and Prices. It must be assigned before either is read,
        /// or any Store getter or Cost is read, or those reads throw a NullReferenceException.
        /// </summary>
        internal SourcePriceLookup _pricesources;

        #region Pricing Section members
        /// <summary>
        /// Each price level has three stored figures read straight from the row: PCore, Total and
        /// SCore. The getters below return them unchanged, except CostWOCore, which derives a
        /// value.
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
        
        #endregion
        #endregion

        #region //Properties
        public string SelectedPartNumber
        {
            get { return _selectedPartNumber; }
        }
        public string SelectedPriceBook
        {
            get { return _selectedPriceBook; }
        }
        public string SelectedOEMVendor
        {
            get { return _selectedOEMVendor; }
        }
        public string SelectedOEMDivision
        {
            get { return _selectedOEMDivision; }
        }

        public PriceLevelTypes PriceTypes
        {
            get { return _pricetypes; }
        }

        /// <summary>
        /// Uses the single-argument lookup only. The result can differ from Prices.PricingSource,
        /// which may come from a location-aware or OEM-default lookup.
        /// </summary>
        public SourcePriceItem PricingSourceItem
        {
            get { return _pricesources.GetSourcePrice(_pricingsourceId); }
        }

        public SourcePriceLookup PricingSources
        {
            get { return _pricesources; }
        }

        /// <summary>
        /// Derived as total minus PCore; for example, a CostTotal of 120 and a CostPCore of 20 give
        /// 100.
        /// </summary>
        public decimal CostWOCore
        {
            get { return _costTotal - _costPCore; }
        }

        public decimal CostPCore
        {
            get { return _costPCore; }
        }

        public decimal CostTotal
        {
            get { return _costTotal; }
        }

        public decimal CostSCore
        {
            get { return _costSCore; }
        }

        public decimal ListPCore
        {
            get { return _listPCore; }
        }

        public decimal ListTotal
        {
            get { return _listTotal; }
        }

        public decimal ListSCore
        {
            get { return _listSCore; }
        }

        public decimal TradePCore
        {
            get { return _tradePCore; }
        }

        public decimal TradeTotal
        {
            get { return _tradeTotal; }
        }

        public decimal TradeSCore
        {
            get { return _tradeSCore; }
        }
        public decimal Special1PCore
        {
            get { return _special1PCore; }
        }

        public decimal Special1Total
        {
            get { return _special1Total; }
        }

        public decimal Special1SCore
        {
            get { return _special1SCore; }
        }
        public decimal Special2PCore
        {
            get { return _special2PCore; }
        }

        public decimal Special2Total
        {
            get { return _special2Total; }
        }

        public decimal Special2SCore
        {
            get { return _special2SCore; }
        }
        public decimal Special3PCore
        {
            get { return _special3PCore; }
        }

        public decimal Special3Total
        {
            get { return _special3Total; }
        }

        public decimal Special3SCore
        {
            get { return _special3SCore; }
        }

        /// <summary>
        /// Every Store getter reads Prices, so the first one read builds the pricing object. The
        /// cast of the ReturnPriceTypes value selects which price level's store figures come back.
        /// </summary>
        public decimal CostStoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Cost).StorePriceWOCore; }
        }
        public decimal CostStorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Cost).StorePricePCore; }
        }
        public decimal CostStoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Cost).StorePriceTotal; }
        }

        public decimal ListStoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.List).StorePriceWOCore; }
        }
        public decimal ListStorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.List).StorePricePCore; }
        }
        public decimal ListStoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.List).StorePriceTotal; }
        }

        public decimal TradeStoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Trade).StorePriceWOCore; }
        }
        public decimal TradeStorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Trade).StorePricePCore; }
        }
        public decimal TradeStoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Trade).StorePriceTotal; }
        }

        public decimal Special1StoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special1).StorePriceWOCore; }
        }
        public decimal Special1StorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special1).StorePricePCore; }
        }
        public decimal Special1StoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special1).StorePriceTotal; }
        }

        public decimal Special2StoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special2).StorePriceWOCore; }
        }
        public decimal Special2StorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special2).StorePricePCore; }
        }
        public decimal Special2StoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special2).StorePriceTotal; }
        }

        public decimal Special3StoreWOCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special3).StorePriceWOCore; }
        }
        public decimal Special3StorePCore
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special3).StorePricePCore; }
        }
        public decimal Special3StoreTotal
        {
            get { return this.Prices.GetPricingValue((int)ProductPricingValues.ReturnPriceTypes.Special3).StorePriceTotal; }
        }

        #region Interface Properties
        /// <summary>
        /// Sourced from Location_ID in the row; Prices also uses it for the location-aware source
        /// lookups.
        /// </summary>
        public int LocationId
        {
            get { return _locationID; }
        }
        public ProductPricingValues Prices
        {
            get
            {
                // Only the first read builds the object. Later reads return the same instance even
                // if the lookup fields were reassigned in between.
                if (_prices == null)
                {
                    // Passes this row as the pricing parent, together with the price level types.
                    _prices = ProductPricingValues.GetProductPricingValues(this, _pricetypes);
                    _prices.NumOfPricingUnitsIncludedInCost = _numOfUnitsIncludedInCost;
                    // Starts from the row's own source ID without a location; the branches below
                    // may replace this choice.
                    _prices.PricingSource = _pricesources.GetSourcePrice(_pricingsourceId);
                    int sourcepricingprice_id = 0;
                    //Check for an OEM Default
                    if (_pricingsourceId == 0)
                    {
                        // The first default whose OEM vendor ID and location both match supplies
                        // the source ID. For example, a row with vendor 7 at location 2 takes the
                        // first default entry with vendor 7 and location 2. With no match the ID
                        // stays 0, and the location-aware lookup below is called with 0.
                        foreach (PricebookDefaultListItem item in _pricebookdefaults)
                        {
                            if (item.OemvendorId == _oemvendorId && item.LocationId == _locationID)
                            {
                                sourcepricingprice_id = item.SourcePricingID;
                                break;
                            }
                        }
                        _prices.PricingSource = _pricesources.GetSourcePrice(sourcepricingprice_id, _locationID);
                    }
                    else
                    {
                        // A row source that the plain lookup cannot resolve is tried again
                        // together with the location.
                        if (_prices.PricingSource == null)
                        {
                            //Top Item	
                            _prices.PricingSource = _pricesources.GetSourcePrice(_pricingsourceId, _locationID);
                        }
                    }
                }
                return _prices;
            }
        }

        public string ProductAssociationType
        {
            get 
            {
                // All four key parts must be exactly equal under C# string equality for the row to
                // be labelled "Selected Item". Otherwise the association type text from the
                // database is returned.
                if (_partNumber == _selectedPartNumber && _priceBook == _selectedPriceBook && _oEMVendor == _selectedOEMVendor && _oEMDivision==_selectedOEMDivision)
                {
                    return "Selected Item";
                }
                return _productassociationtype; 
            }
        }
        public string QOH
        {
            get
            {
                // Rows without a product ID show "N/S". Otherwise the decimal is formatted with
                // the current culture.
                if (this.ProductId == 0)
                {
                    return "N/S";
                }
                else
                {
                    return _qoh.ToString();
                }
            }
        }
        public string AFS
        {
            get
            {
                if (this.ProductId == 0)
                {
                    return "N/S";
                }
                else
                {
                    return _afs.ToString();
                }
            }
        }
        public string Bin
        {
            get
            {
                if (this.ProductId == 0)
                {
                    return "N/S";
                }
                else
                {
                    return _bin;
                }
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
        }

        /// <summary>
        /// Same value as CostStoreTotal, so reading it builds Prices on first use.
        /// </summary>
        public decimal Cost
        {
            get { return this.CostStoreTotal; }
        }
        #endregion

        public int ProductId
        {
            get { return _productId; }
        }
        public int ProductdetailId
        {
            get { return _productdetailId; }
        }
        public int CatalogId
        {
            get { return _catalogId; }
        }

        #region //Simple Properties

        /// <summary>
        /// In this class only these simple properties check read access. Passing true makes CSLA
        /// throw when the read is denied.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
         public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }
        public System.Guid ReplacementitemlinkId
        {
            get
            {
                CanReadProperty("ReplacementitemlinkId", true);
                return _replacementitemlinkId;
            }
        }
        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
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
        public string OEMVendor
        {
            get
            {
                CanReadProperty("OEMVendor", true);
                return _oEMVendor;
            }
        }
        public string OEMDivision
        {
            get
            {
                CanReadProperty("OEMDivision", true);
                return _oEMDivision;
            }
        }
        public bool IsTopItem
        {
            get
            {
                CanReadProperty("IsTopItem", true);
                return _isTopItem;
            }
        }
        public bool IsUserGenerated
        {
            get
            {
                CanReadProperty("IsUserGenerated", true);
                return _isUserGenerated;
            }
        }
        public bool IsObsolete
        {
            get
            {
                CanReadProperty("IsObsolete", true);
                return _isObsolete;
            }
        }
        public int ProductassociationtypeId
        {
            get
            {
                CanReadProperty("ProductassociationtypeId", true);
                return _productassociationtypeId;
            }
        }
        public decimal QuantityRequired
        {
            get
            {
                CanReadProperty("QuantityRequired", true);
                return _quantityRequired;
            }
        }
        public string AssociationString
        {
            get
            {
                CanReadProperty("AssociationString", true);
                return _associationString;
            }
        }
        #endregion

        #endregion
        
        #endregion #region Business Properties and Methods

        #region Data Access

        /// <summary>
        /// CSLA uses this value for the object's equality, hashing and string form.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        
        #region Factory Methods
        /// <summary>
        /// Called once per item row by ReplacementItemLinks.ExecuteFetch, after any lookup result
        /// sets have been read.
        /// </summary>
        internal static ReplacementItemLink GetReplacementItemLink(SafeDataReader dr)
        {
          return new ReplacementItemLink(dr);
        }


        private ReplacementItemLink(SafeDataReader dr)
        {
            Fetch(dr);
         }
        #endregion //Factory Methods

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the procedure's item result set. SafeDataReader turns null
            // columns into 0, false, an empty string or Guid.Empty.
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

            //Location Section
            _productId = dr.GetInt32("Product_ID");
            // Location section: product, catalog and stock columns, then the pricing source and
            // OEM vendor IDs that Prices uses.
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _catalogId = dr.GetInt32("Catalog_ID");

            _locationID = dr.GetInt32("Location_ID");
            _source = dr.GetString("Source");
            _afs = dr.GetDecimal("AvailableForSale");
            _qoh = dr.GetDecimal("QuantityOnHand");
            _description = dr.GetString("Description");
            _bin = dr.GetString("Bin");
            _productassociationtype = dr.GetString("ProductAssociationType");
            // A null column arrives as 0, which sends Prices down the OEM default path.
            _pricingsourceId = dr.GetInt32("PricingSource_ID");
            _oemvendorId = dr.GetInt32("OEMVendor_ID");
            _numOfUnitsIncludedInCost = dr.GetDecimal("NumOfUnitsIncludedInCost");

            _locationID = dr.GetInt32("Location_ID");
            // Stored price figures for each level, three columns per level.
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

            //Fetch Association section
            _associationString = dr.GetString("AssociationString");
        }

        /// <summary>
        /// Empty because the row has no child objects.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        { }
        #endregion
}
}
