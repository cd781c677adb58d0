/*
 * Holds one product part, its per-location detail object and its child collections; it validates
 * them, loads them and saves them through stored procedures. Factory methods either create a new
 * part, seeded from a catalog entry or from fixed defaults, or fetch an existing part by product
 * id and location. When a fetched part has no detail row at that location, the detail is seeded
 * from a catalog entry, a source part or the defaults. Many public properties simply read and
 * write the shared detail object, so the root and the detail hold state together. Saving runs
 * inside one SQL transaction that writes the product row first and then the detail and each child
 * collection on that same transaction. Nested command objects run existence lookups and create
 * parts from catalog entries.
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
    /// Editable Root business object class
    /// </summary>
    [Serializable()]
    public class Product : BusinessBase<Product>
    {
        #region Member Variables
        //Product
        private int _companyId = 0;
        /// <summary>
        /// Database key of the product. It stays zero until FetchObject loads it or ExecuteInsert
        /// reads it back from the output parameter. GetIdValue also returns it, so every unsaved
        /// product reports the id zero.
        /// </summary>
        private int _productId = 0;
        private string _partNumber = string.Empty;
        private int _oemVendor = 0;
        private string _oemVendorCode = string.Empty;
        private string _oemDivision = string.Empty;
        private string _description = string.Empty;        
        private string _priceBook = string.Empty;
        private string _corePartNumber = string.Empty;        
        private string _height = string.Empty;
        private string _length = string.Empty;
        private string _width = string.Empty;
        private string _weight = string.Empty;
        private string _insideDiameter = string.Empty;
        private string _outsideDiameter = string.Empty;
        private string _primarySupplier = string.Empty;
        /// <summary>
        /// Set to the current user's name when the object is constructed. ExecuteUpdate replaces it
        /// with the current user right before each UpdateProduct call, so a value assigned through
        /// the property is written as given only on insert.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Set to the construction time, and restamped by ExecuteUpdate before each update.
        /// FetchObject replaces it with the stored value and keeps this instance's EmptyIsMin
        /// setting.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private string _sku = string.Empty;
        private string _upc = string.Empty;
        /// <summary>
        /// Defaults to one. The MinValue rule in AddCommonRules rejects anything below 0.1, so
        /// leaving this at zero would make the object invalid.
        /// </summary>
        private decimal _packageMultiple = Decimal.One;
        private decimal _unitsInMfgCost = 0;
        private bool _serialized = false;
        private bool _hasAssociations = false;
        private string _userDescription = string.Empty;
        private bool _excludeFromUpdates = false;

        /// <summary>
        /// Set by the catalog initializers and loaded from the FromCatalog column. Together with
        /// IsNew it decides PartIdentificationLocked, and it is written back on both insert and
        /// update.
        /// </summary>
        private bool _fromCatalog = false;
        private string _purchaseUoM = String.Empty;
        /// <summary>
        /// Loaded by FetchObject and sent in the insert and update parameters. No setter changes
        /// it, and the OrderCostPerUoM property reads the pricing collection instead of this field.
        /// </summary>
        private Decimal _orderCostPerUoM = 0;
        private decimal _minOrderQuantity = 0;

        //Detail
        private ProductDetail _detail = ProductDetail.NewProductDetail();

        //Data
        private ProductManufacturerDatas _productData = ProductManufacturerDatas.NewProductManufacturerDatas();

        //PromotionCodes
        private ProductPromotionCodes _promotionCodes = ProductPromotionCodes.NewProductPromotionCodes();

        //ProductNotebook
        private ProductNotebook _productNotebook = ProductNotebook.NewProductNotebook();

        //ProductUPCs
        private ProductUPCs _productUPCs = ProductUPCs.NewProductUPCs();

        //ProductAPRs
        private AMAXAPRObjs _productAPRs = AMAXAPRObjs.NewAMAXAPRObjs();

    #endregion

        #region Public Methods

        /// <summary>
        /// Retrieves a list of part price changes that have been applied to the pricing collection
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList GetPartPriceUpdates()
        {
            // Collects the ProductPricingType code of every pricing value whose IsDirty is set; it
            // collects the codes, not the value objects. For example, if only the List and Trade
            // rows were edited, the list holds those two codes. When nothing changed, an empty
            // list comes back.
            System.Collections.ArrayList updates = new System.Collections.ArrayList();

            foreach (ProductPricingValue prodprice in this.ProductPricing)
            {
                if (prodprice.IsDirty)
                {
                    updates.Add(prodprice.ProductPricingType);
                }
            }

            return updates;
        }

        /// <summary>
        /// Uses the pattern that most string properties here share. Reading and writing first go
        /// through CanReadProperty and CanWriteProperty with the throw flag set. A null value
        /// becomes an empty string, so Equals and the max-length rule never see null.
        /// PropertyHasChanged runs only when the value really differs, so assigning the current
        /// value does not mark the object dirty or rerun its rules.
        /// </summary>
        public string UserDescription
        {
          get 
          {
            CanReadProperty("UserDescription", true);
            return _userDescription; 
          }
          set 
          {
            CanWriteProperty("UserDescription", true);
            if (value == null) value = string.Empty;
            if (_userDescription.Equals(value) == false)
            {
              _userDescription = value;
              this.PropertyHasChanged("UserDescription");
            }
          }
        }

        /// <summary>
        /// Calls the detail's pricing-change handler directly, with no sender and empty event
        /// arguments. Callers can use it to make the detail react after they edit pricing values
        /// from outside.
        /// </summary>
        public void HandleProductPricingChange()
        {
            _detail.HandleProductPricingChange(null, new EventArgs());
        }


        /// <summary>
        /// True for any product whose IsNew is false, and for a new product seeded from a catalog.
        /// The PartNumber, OemVendor, OemVendorCode, OemDivision and PriceBook setters throw
        /// ValidationException while it is true. For example, a blank new product is unlocked, but
        /// once InitializeProductFromCatalog sets _fromCatalog, it is locked.
        /// </summary>
        public bool PartIdentificationLocked { get { return ((!IsNew) || _fromCatalog); } }
    
        #endregion
                                    
        #region Expose Properties

        /// <summary>
        /// Marks ProductId as the primary key and identity column for data-bound designers. The
        /// property has no setter; only FetchObject and ExecuteInsert assign the field.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductId
        {
            get
            {
                CanReadProperty("ProductId", true);
                return _productId;
            }
        }

        /// <summary>
        /// Reads the id from the detail object and does not call CanReadProperty.
        /// </summary>
        public int ProductDetailId
        {
            get
            {
                return _detail.ProductdetailId;
            }
        }

        /// <summary>
        /// All of the broken rule descriptions for this object and its children
        /// </summary>
        public string BrokenRules
        {
            // Builds one text block from this object's broken-rule descriptions, one per line, and
            // then appends the detail's own BrokenRules text. Broken rules in the other child
            // collections do not appear here, although IsValid does take them into account.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                foreach (BrokenRule r in this.BrokenRulesCollection)
                {
                    sb.Append(r.Description + Environment.NewLine);
                }

                sb.Append(_detail.BrokenRules);

                return sb.ToString();
            }
        }

        /// <summary>
        /// New products get "Each" from InitializeProduct, and catalog initialization overwrites it
        /// with the catalog's purchase unit.
        /// </summary>
        public String PurchaseUoM
        {
            get
            {
                CanReadProperty("PurchaseUoM", true);
                return _purchaseUoM;
            }
            set
            {
                CanWriteProperty("PurchaseUoM", true);
                if (value == null) value = String.Empty;
                if (_purchaseUoM.Equals(value) == false)
                {
                    _purchaseUoM = value;
                    PropertyHasChanged("PurchaseUoM");
                }
            }
        }

        /// <summary>
        /// Returns the PriceTotal of the detail's OrderCost pricing value, or zero when the pricing
        /// collection has no such entry. There is no setter and no read-permission check.
        /// </summary>
        public decimal OrderCostPerUoM
        {
            get
            {
	            ProductPricingValue proPriceValue = _detail.ProductPricing.GetPricingValue((int)ProductPricingType.OrderCost);
                if (proPriceValue == null) return decimal.Zero;
                return proPriceValue.PriceTotal;
            }
        }

        /// <summary>
        /// Reads the same OrderCost pricing entry as OrderCostPerUoM, but returns its
        /// ConvMfgValuePriceTotal, and likewise gives zero when the entry is absent.
        /// </summary>
        public decimal PricingCostPerUoM
        {
            get
            {
                ProductPricingValue proPriceValue = _detail.ProductPricing.GetPricingValue((int)ProductPricingType.OrderCost);
                if (proPriceValue == null) return decimal.Zero;
                return proPriceValue.ConvMfgValuePriceTotal;
            }
        }

        /// <summary>
        /// Catalog initialization assigns it only when the catalog's minimum order quantity is
        /// nonzero, so otherwise the default of zero remains.
        /// </summary>
        public decimal MinOrderQuantity
        {
            get
            {
                CanReadProperty("MinOrderQuantity", true);
                return _minOrderQuantity;
            }
            set
            {
                CanWriteProperty("MinOrderQuantity", true);
                if (!_minOrderQuantity.Equals(value))
                {
                    _minOrderQuantity = value;
                    PropertyHasChanged("MinOrderQuantity");
                }
            }
        }

        /// <summary>
        /// The lock check comes after the write-permission check and before any comparison. As a
        /// result, a locked product throws even when the assigned value equals the current part
        /// number. A required rule and a 35-character limit apply.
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
                if (PartIdentificationLocked)
                {
                    throw new ValidationException("Cannot modify the Part Number");
                }
                else
                {
                    if (value == null) value = string.Empty;
                    if (_partNumber.Equals(value) == false)
                    {
                        _partNumber = value;
                        PropertyHasChanged("PartNumber");
                    }
                }
            }
        }

        /// <summary>
        /// The LookupRequired rule registered in AddCustomRules treats any value below 1 as
        /// missing. A new product therefore stays invalid until a vendor id is set. Like the other
        /// identification fields, it cannot be changed once PartIdentificationLocked is true.
        /// </summary>
        public int OemVendor
        {
          get 
          {
            CanReadProperty("OemVendor", true);
            return _oemVendor; 
          }
          set 
          {
            CanWriteProperty("OemVendor", true);
              if (PartIdentificationLocked)
              {
                  throw new ValidationException("Cannot modify the Oem Vendor");
              }
              else
              {
                  if (_oemVendor.Equals(value) == false)
                  {
                      _oemVendor = value;
                      PropertyHasChanged("OemVendor");
                  }
              }
          }
        }

        /// <summary>
        /// Uses the same identification lock as OemVendor and throws the same message.
        /// </summary>
        public string OemVendorCode
        {
            get
            {
                CanReadProperty("OemVendorCode", true);
                return _oemVendorCode;
            }
            set
            {
                CanWriteProperty("OemVendorCode", true);
                if (PartIdentificationLocked)
                {
                    throw new ValidationException("Cannot modify the Oem Vendor");
                }
                else
                {
                    if (_oemVendorCode.Equals(value) == false)
                    {
                        _oemVendorCode = value;
                        PropertyHasChanged("OemVendorCode");
                    }
                }
            }
        }

        /// <summary>
        /// Locked like the other identification fields and limited to 15 characters by
        /// AddCommonRules.
        /// </summary>
        public string OemDivision
        {
            get
            {
                CanReadProperty("OemDivision", true);
                return _oemDivision;
            }
            set
            {
                CanWriteProperty("OemDivision", true);
                if (PartIdentificationLocked)
                {
                    throw new ValidationException("Cannot modify the OEM Division");
                }
                else
                {
                    if (value == null) value = string.Empty;
                    if (_oemDivision.Equals(value) == false)
                    {
                        _oemDivision = value;
                        PropertyHasChanged("OemDivision");
                    }
                }
            }
        }

        /// <summary>
        /// Required and limited to 255 characters. It is not locked, so it stays editable after the
        /// part is saved.
        /// </summary>
        public string Description
        {
          get 
          {
            CanReadProperty("Description", true);
            return _description; 
          }
          set 
          {
            CanWriteProperty("Description", true);
            if (value == null) value = string.Empty;
            if (_description.Equals(value) == false)
            {
              _description = value;
              PropertyHasChanged("Description");
            }
          }
        }
        
        /// <summary>
        /// Part of the identification lock, limited to 10 characters. The catalog initializer never
        /// sets it, so a catalog-seeded product keeps an empty value it can no longer change.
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
              if (PartIdentificationLocked)
              {
                  throw new ValidationException("Cannot modify the Price Book");
              }
              else
              {
                  if (value == null) value = string.Empty;
                  if (_priceBook.Equals(value) == false)
                  {
                      _priceBook = value;
                      PropertyHasChanged("PriceBook");
                  }
              }
          }
        }

        /// <summary>
        /// Limited to 35 characters. The catalog initializer fills it from the catalog's
        /// PCorePartNumber.
        /// </summary>
        public string CorePartNumber
        {
          get 
          {
            CanReadProperty("CorePartNumber", true);
            return _corePartNumber; 
          }
          set 
          {
            CanWriteProperty("CorePartNumber", true);
            if (value == null) value = string.Empty;
            if (_corePartNumber.Equals(value) == false)
            {
              _corePartNumber = value;
              PropertyHasChanged("CorePartNumber");
            }
          }
        }
        
        /// <summary>
        /// Height, Length, Width, Weight and the two diameters are kept as free text of at most 10
        /// characters each. Nothing in these setters parses them as numbers.
        /// </summary>
        public string Height
        {
          get 
          {
            CanReadProperty("Height", true);
            return _height; 
          }
          set 
          {
            CanWriteProperty("Height", true);
            if (value == null) value = string.Empty;
            if (_height.Equals(value) == false)
            {
              _height = value;
              PropertyHasChanged("Height");
            }
          }
        }

        public string Length
        {
          get 
          {
            CanReadProperty("Length", true);
            return _length; 
          }
          set 
          {
            CanWriteProperty("Length", true);
            if (value == null) value = string.Empty;
            if (_length.Equals(value) == false)
            {
              _length = value;
              PropertyHasChanged("Length");
            }
          }
        }

        public string Width
        {
          get 
          {
            CanReadProperty("Width", true);
            return _width; 
          }
          set 
          {
            CanWriteProperty("Width", true);
            if (value == null) value = string.Empty;
            if (_width.Equals(value) == false)
            {
              _width = value;
              PropertyHasChanged("Width");
            }
          }
        }

        public string Weight
        {
          get 
          {
            CanReadProperty("Weight", true);
            return _weight; 
          }
          set 
          {
            CanWriteProperty("Weight", true);
            if (value == null) value = string.Empty;
            if (_weight.Equals(value) == false)
            {
              _weight = value;
              PropertyHasChanged("Weight");
            }
          }
        }

        public string InsideDiameter
        {
          get 
          {
            CanReadProperty("InsideDiameter", true);
            return _insideDiameter; 
          }
          set 
          {
            CanWriteProperty("InsideDiameter", true);
            if (value == null) value = string.Empty;
            if (_insideDiameter.Equals(value) == false)
            {
              _insideDiameter = value;
              PropertyHasChanged("InsideDiameter");
            }
          }
        }

        public string OutsideDiameter
        {
          get 
          {
            CanReadProperty("OutsideDiameter", true);
            return _outsideDiameter; 
          }
          set 
          {
            CanWriteProperty("OutsideDiameter", true);
            if (value == null) value = string.Empty;
            if (_outsideDiameter.Equals(value) == false)
            {
              _outsideDiameter = value;
              PropertyHasChanged("OutsideDiameter");
            }
          }
        }
        
        /// <summary>
        /// Limited to 30 characters. None of the initializers set it.
        /// </summary>
        public string PrimarySupplier
        {
          get 
          {
            CanReadProperty("PrimarySupplier", true);
            return _primarySupplier; 
          }
          set 
          {
            CanWriteProperty("PrimarySupplier", true);
            if (value == null) value = string.Empty;
            if (_primarySupplier.Equals(value) == false)
            {
              _primarySupplier = value;
              PropertyHasChanged("PrimarySupplier");
            }
          }
        }

        /// <summary>
        /// Also copies the value to the detail's LastModifiedBy on every assignment, even when the
        /// root's own value is unchanged, so the two objects stay in step. The required rule and
        /// the 50-character limit apply to the root value.
        /// </summary>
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
            if (value == null) value = string.Empty;
            if (_lastModifiedBy.Equals(value) == false)
            {
              _lastModifiedBy = value;
              PropertyHasChanged("LastModifiedBy");
            }
            _detail.LastModifiedBy = value;
          }
        }
        
        /// <summary>
        /// Returns the date part of the SmartDate, with no setter. Assign LastModifiedDateString to
        /// change it.
        /// </summary>
        public DateTime LastModifiedDate
        {
          get 
          {
            CanReadProperty("LastModifiedDate", true);
            return _lastModifiedDate.Date; 
          }
        }

        /// <summary>
        /// Exposes the stored date as text. Assigning text sets the SmartDate from that text. A
        /// required rule on this property rejects an empty date.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (_lastModifiedDate.Equals(value) == false)
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Limited to 35 characters, and filled from the catalog SKU when seeded from a catalog.
        /// </summary>
        public string Sku
        {
          get 
          {
            CanReadProperty("Sku", true);
            return _sku; 
          }
          set 
          {
            CanWriteProperty("Sku", true);
            if (value == null) value = string.Empty;
            if (_sku.Equals(value) == false)
            {
              _sku = value;
              PropertyHasChanged("Sku");
            }
          }
        }

        /// <summary>
        /// Limited to 35 characters. It is separate from the UPCs child collection.
        /// </summary>
        public string Upc
        {
          get 
          {
            CanReadProperty("Upc", true);
            return _upc; 
          }
          set 
          {
            CanWriteProperty("Upc", true);
            if (value == null) value = string.Empty;
            if (_upc.Equals(value) == false)
            {
              _upc = value;
              PropertyHasChanged("Upc");
            }
          }
        }
        
        /// <summary>
        /// The MinValue rule requires at least 0.1. For example, 0.05 breaks the rule, while 1
        /// passes. Catalog seeding copies the catalog value only when it is nonzero, so a zero
        /// catalog value leaves the default of one in place.
        /// </summary>
        public decimal PackageMultiple
        {
          get 
          {
            CanReadProperty("PackageMultiple", true);
            return _packageMultiple; 
          }
          set 
          {
            CanWriteProperty("PackageMultiple", true);
            if (_packageMultiple.Equals(value) == false)
            {
              _packageMultiple = value;
              PropertyHasChanged("PackageMultiple");
            }
          }
        }

        /// <summary>
        /// A plain decimal with no range rule, loaded from and saved to the UnitsInMfgCost column.
        /// </summary>
        public decimal UnitsInMfgCost
        {
          get 
          {
            CanReadProperty("UnitsInMfgCost", true);
            return _unitsInMfgCost; 
          }
          set 
          {
            CanWriteProperty("UnitsInMfgCost", true);
            if (_unitsInMfgCost.Equals(value) == false)
            {
              _unitsInMfgCost = value;
              PropertyHasChanged("UnitsInMfgCost");
            }
          }
        }

        /// <summary>
        /// Catalog seeding fills it from the catalog's SerialFlag.
        /// </summary>
        public bool Serialized
        {
          get 
          {
            CanReadProperty("Serialized", true);
            return _serialized; 
          }
          set 
          {
            CanWriteProperty("Serialized", true);
            if (_serialized.Equals(value) == false)
            {
              _serialized = value;
              PropertyHasChanged("Serialized");
            }
          }
        }
        
        public bool HasAssociations
        {
          get 
          {
            CanReadProperty("HasAssociations", true);
            return _hasAssociations; 
          }
          set 
          {
            CanWriteProperty("HasAssociations", true);
            if (_hasAssociations.Equals(value) == false)
            {
              _hasAssociations = value;
              PropertyHasChanged("HasAssociations");
            }
          }
        }

        /// <summary>
        /// When this object's own flag changes, the chained assignment writes the value to the
        /// detail and to the local field together. The detail's flag is written only in that case,
        /// so assigning the value the root already holds does not touch the detail.
        /// </summary>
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
                    _excludeFromUpdates = _detail.ExcludeFromUpdates = value;
                    PropertyHasChanged("ExcludeFromUpdates");
                }
            }
        }

        /// <summary>
        /// Keeps its value only on the detail. Calling PropertyHasChanged on the root still marks
        /// the root dirty, so the next save also runs UpdateProduct as well as the detail update.
        /// </summary>
        public bool ExcludeCoreCostFromUpdates
        {
            get
            {
                CanReadProperty("ExcludeCoreCostFromUpdates", true);
                return _detail.ExcludeCoreCostFromUpdates;
            }

            set
            {
                CanWriteProperty("ExcludeCoreCostFromUpdates", true);
                if (!_detail.ExcludeCoreCostFromUpdates.Equals(value))
                {
                    _detail.ExcludeCoreCostFromUpdates = value;
                    PropertyHasChanged("ExcludeCoreCostFromUpdates");
                }
            }
        }


        /// <summary>
        /// From here on, most properties just read and write the detail object, with no permission
        /// checks or change notifications on the root. Their changes reach saving through the
        /// detail's own IsDirty, which the IsDirty override includes.
        /// </summary>
        public DateTime CreateDate 
        { 
            get{ return _detail.CreateDate; } 
            set{_detail.CreateDate = value;} 
        }
        
        public string PricingUoM 
        { 
            get{ return _detail.PricingUoM; } 
            set{_detail.PricingUoM = value;} 
        }
        
        public decimal NumOfPricingUnitsIncludedInCost 
        { 
            get { return _detail.NumOfPricingUnitsIncludedInCost; } 
            set { _detail.NumOfPricingUnitsIncludedInCost = value; } 
        }
        
        public int RegEnvFees_ID 
        { 
            get{ return _detail.RegEnvFees_ID; } 
            set{_detail.RegEnvFees_ID = value; }   
        }
        
        public int PartyId 
        { 
            get { return _detail.PartyId; } 
            set { _detail.PartyId = value; } 
        }
        
        public decimal BslQty 
        { 
            get { return _detail.BslQty; } 
            set { _detail.BslQty = value; } 
        }
        
        public decimal BslOverrideQty 
        { 
            get { return _detail.BslOverrideQty; } 
            set { _detail.BslOverrideQty = value; } 
        }
        
        public decimal BslDays 
        { 
            get { return _detail.BslDays; } 
            set { _detail.BslDays = value; } 
        }
        
        public decimal BrpQty 
        { 
            get { return _detail.BrpQty; } 
            set { _detail.BrpQty = value; } 
        }
        
        public decimal BrpOverrideQty 
        { 
            get { return _detail.BrpOverrideQty; } 
            set { _detail.BrpOverrideQty = value; } 
        }
        
        public decimal BrpDays 
        { 
            get { return _detail.BrpDays; } 
            set { _detail.BrpDays = value; } 
        }
        
        public decimal SetMultiple 
        { 
            get { return _detail.SetMultiple; } 
            set { _detail.SetMultiple = value; } 
        }
        
        public Int32 PricingSource 
        { 
            get { return _detail.PricingSource; } 
            set { _detail.PricingSource = value; } 
        }
        
        public Int32 StockingSource 
        { 
            get { return _detail.StockingSource; } 
            set { _detail.StockingSource = value; } 
        }
        
        public Int32 StockClass 
        { 
            get { return _detail.StockClass; } 
            set { _detail.StockClass = value; } 
        }
        
        public Int32 TaxStatus 
        { 
            get { return _detail.TaxStatus; } 
            set { _detail.TaxStatus = value; } 
        }
        
        public Int32 AccountSource 
        { 
            get { return _detail.AccountSource; } 
            set { _detail.AccountSource = value; } 
        }

        public Int32 MultiStateTaxProfileID
        {
            get { return _detail.MultiStateTaxProfileID; }
            set { _detail.MultiStateTaxProfileID = value; }
        }

        public Int32 InventoryAcctOverride
        {
            get { return _detail.InventoryAcctOverride; }
            set { _detail.InventoryAcctOverride = value; }
        }

        public Boolean SeasonalPart 
        { 
            get { return _detail.SeasonalPart; } 
            set { _detail.SeasonalPart = value; } 
        }
        
        public Boolean Inactive 
        { 
            get { return _detail.Inactive; } 
            set { _detail.Inactive = value; } 
        }
        
        public Int32 CategoryID 
        { 
            get { return _detail.CategoryID; } 
            set { _detail.CategoryID = value; } 
        }
        
        public Int32 GroupID 
        { 
            get { return _detail.GroupID; } 
            set { _detail.GroupID = value; } 
        }
        
        public Int32 ClassID 
        { 
            get { return _detail.ClassID; } 
            set { _detail.ClassID = value; } 
        }
        
        public Int32 LicTypeId 
        { 
            get { return _detail.LicTypeId; } 
            set { _detail.LicTypeId = value; } 
        }
        
        /// <summary>
        /// Read-only access to collections owned by the detail. Edits made through them count
        /// toward the detail's dirty and valid state, not the root's.
        /// </summary>
        public InventoryItem Inventory 
        { 
            get { return _detail.Inventory; } 
        }
        
        public ProductBinLocations BinLocations 
        { 
            get { return _detail.BinLocations; } 
        }
        
        public ProductSeasonalDates SeasonalDates 
        { 
            get { return _detail.SeasonalDates; } 
        }
        
        public ProductUserCodes UserCodes 
        { 
            get { return _detail.UserCodes; } 
        }
        
        public ProductPricingValues ProductPricing 
        { 
            get { return _detail.ProductPricing; } 
        }

        /// <summary>
        /// Adds the bin location through the detail, which owns the collection, and returns the new
        /// entry so the caller can set its remaining fields.
        /// </summary>
        public ProductBinLocation AddNew_BinLocation(int binlocationid, string code, string description)
        {
            return _detail.AddNew_BinLocation(binlocationid, code, description);
        }

        public ProductUserCode AddNew_UserCode(int usercodeid, string code, string description)
        {
            return _detail.AddNew_UserCode(usercodeid, code, description);
        }

        public ProductSeasonalDate AddNew_SeasonalDate(int startmonth, int endmonth)
        {
            return _detail.AddNew_SeasonalDate(startmonth, endmonth);
        }

        /// <summary>
        /// NewProduct fills this with one entry per manufacturer data type. A fetch replaces the
        /// whole collection with the rows from the second result set.
        /// </summary>
        public ProductManufacturerDatas ProductData
        {
          get 
          {
            CanReadProperty("ProductData", true);
            return _productData; 
          }            
        }
        
        /// <summary>
        /// Catalog seeding adds one entry per catalog promotion. A fetch replaces the collection
        /// with the rows from the third result set.
        /// </summary>
        public ProductPromotionCodes PromotionCodes
        {
          get {
            CanReadProperty("PromotionCodes", true);
            return _promotionCodes; 
          }
        }
                                
        public ProductNotebook ProductNotebook
        {
          get 
          {
            CanReadProperty("ProductNotebook", true);
            return _productNotebook;
          }
        }

        public ProductUPCs UPCs
        {
          get
          {
            CanReadProperty("UPCs", true);
            return _productUPCs;
            }
        }

        public AMAXAPRObjs AMAXAPRs
        {
          get
          {
            CanReadProperty("AMAXAPRs", true);
              return _productAPRs;
            }
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Returns true only when the root's own rules pass and every child object also reports
        /// valid. A single broken rule in any collection therefore keeps the whole product invalid
        /// for saving.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return 
                    base.IsValid &&
                    _detail.IsValid && 
                    _productData.IsValid && 
                    _promotionCodes.IsValid && 
                    _productNotebook.IsValid && 
                    _productUPCs.IsValid &&
                    _productAPRs.IsValid;
            }
        }

        /// <summary>
        /// Any change in the root or in any child makes the product dirty. DataPortal_Update and
        /// Update still check base.IsDirty on its own, so UpdateProduct runs only when the root's
        /// own fields changed.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || 
                    _detail.IsDirty ||
                    _productData.IsDirty || 
                    _promotionCodes.IsDirty || 
                    _productNotebook.IsDirty || 
                    _productUPCs.IsDirty ||
                    _productAPRs.IsDirty;
            }
        }
        
        /// <summary>
        /// Gives the framework the product key as the object's identity; all new products share the
        /// value zero until they are inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _productId;
        }

        #endregion

        #region General Functions

        /// <summary>
        /// Clears PrimaryBin on every bin location whose association id differs from the one passed
        /// in. It leaves the matching bin as it is, so the caller sets that one. For example, with
        /// bin 1 primary and a call for bin 2, bin 1 is cleared and bin 2 keeps its current flag.
        /// </summary>
        public void PrimaryBin(int productbinassociationID)
        {
            foreach (ProductBinLocation binLoc in _detail.BinLocations)
            {
                if (binLoc.ProductbinassociationId != productbinassociationID)
                {
                    if (binLoc.PrimaryBin == true)
                    {
                        binLoc.PrimaryBin = false;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the pricing collection and gives each of the six known pricing types its core,
        /// total and second-core values from the matching arguments. Entries of any other type are
        /// left untouched, and a type missing from the collection is simply skipped.
        /// </summary>
        public void SetPricingValuesFromProductItem(decimal costpcore,decimal costtotal,decimal costscore,
                                                    decimal listpcore, decimal listtotal, decimal listscore,
                                                    decimal tradepcore, decimal tradetotal, decimal tradescore,
                                                    decimal special1pcore, decimal special1total, decimal special1score,
                                                    decimal special2pcore, decimal special2total, decimal special2score,
                                                    decimal special3pcore, decimal special3total, decimal special3score)
        {
          foreach (ProductPricingValue childProductPrice in ProductPricing)
            {
                switch (childProductPrice.ProductPricingType)
                {
                    case (int)ProductPricingType.OrderCost:
                        childProductPrice.PricePCore = costpcore;
                        childProductPrice.PriceTotal = costtotal;
                        childProductPrice.PriceSCore = costscore;																
                        break;

                    case (int)ProductPricingType.List:
                        childProductPrice.PricePCore = listpcore;
                        childProductPrice.PriceTotal = listtotal;
                        childProductPrice.PriceSCore = listscore;	
                        break;

                    case (int)ProductPricingType.Trade:
                        childProductPrice.PricePCore = tradepcore;
                        childProductPrice.PriceTotal = tradetotal;
                        childProductPrice.PriceSCore = tradescore;	
                        break;

                    case (int)ProductPricingType.Special1:
                        childProductPrice.PricePCore = special1pcore;
                        childProductPrice.PriceTotal = special1total;
                        childProductPrice.PriceSCore = special1score;	
                        break;

                    case (int)ProductPricingType.Special2:
                        childProductPrice.PricePCore = special2pcore;
                        childProductPrice.PriceTotal = special2total;
                        childProductPrice.PriceSCore = special2score;	
                        break;

                    case (int)ProductPricingType.Special3:
                        childProductPrice.PricePCore = special3pcore;
                        childProductPrice.PriceTotal = special3total;
                        childProductPrice.PriceSCore = special3score;	
                        break;
                }
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Keeping the constructor private forces callers through the factories. NewProductChild
        /// and the reader-based GetProduct use it directly, bypassing the data portal.
        /// </summary>
        private Product() { /* require use of factory methods */ }

        /// <summary>
        /// Creates a new root product. It checks add permission, has the data portal create the
        /// object and run its rules, and sets the company id. It then adds an empty manufacturer
        /// data entry per type, sets the location and seeds the part either from a catalog entry or
        /// from plain defaults.
        /// </summary>
        public static Product NewProduct (int companyid, int locationid, int catalogid, int stockclassdefault, int taxstatusdefault,
                                        int accountsourcedefault, int stocksourcedefault, int pricesourcedefault, ManufacturerProductDataTypeLookup datatypes)
        {
            if (!CanAddObject())
            {
                throw new System.Security.SecurityException("User not authorized to add a Product");
            }

            // DataPortal_Create is marked RunLocal, so creation runs in the calling process and
            // only checks rules; no database is touched here.
            Product newProduct = DataPortal.Create<Product>();
            newProduct._companyId = companyid;

            // Each manufacturer data type becomes one entry with its id and description but no
            // value. InitializeProductFromCatalog later fills the values whose type ids match
            // catalog data.
            foreach (ManufacturerProductDataTypeItem productdatatype in datatypes)
            {
                ProductManufacturerData productData = newProduct.ProductData.AddNew();
                productData.ManufacturerproductdatatypeId = productdatatype.Id;
                productData.Description = productdatatype.Description;
            }

            // The location goes into the detail's PartyId, so the detail row is tied to that
            // location when it is inserted.
            newProduct.PartyId = locationid;

            if(catalogid != 0)
            {
                CatalogItem cat = CatalogItem.GetCatalogItem(catalogid, locationid);

                // A DatabaseId of zero means the lookup by catalog id and location found nothing,
                // so the code retries by catalog id alone before seeding.
                if (cat.DatabaseId == 0)
                {
                    cat = CatalogItem.GetCatalogItemById(catalogid);
                }

                InitializeProductFromCatalog(newProduct, cat, 
                    stockclassdefault, taxstatusdefault, accountsourcedefault, stocksourcedefault, pricesourcedefault);
            }
            else
            {
                InitializeProduct(newProduct, null, 
                    stockclassdefault, taxstatusdefault, accountsourcedefault, stocksourcedefault, pricesourcedefault);
            }
            
            return newProduct;
        }

        /// <summary>
        /// Sets the product-level defaults of a package multiple of one and a purchase unit of
        /// "Each", then hands the detail defaults on. NewProduct calls it with a null source, so
        /// the detail gets the fixed defaults.
        /// </summary>
        private static void InitializeProduct(Product product, ProductItem sourceproduct,
            int stockclassdefault, int taxstatusdefault, int accountsourcedefault, int stocksourcedefault, int pricesourcedefault)
        {
            product.PackageMultiple = Decimal.One;
            product.PurchaseUoM = "Each";

            InitializeProductDetail(product,
                sourceproduct,
                stockclassdefault,
                taxstatusdefault,
                accountsourcedefault,
                stocksourcedefault,
                pricesourcedefault);
        }

        /// <summary>
        /// With no source part, the pricing unit becomes "Each" with one unit included in cost.
        /// Otherwise the pricing unit, the units in cost and all six pricing triples are copied
        /// from the source part. In both cases, the stock class, tax status, account, stocking and
        /// pricing sources come from the given defaults.
        /// </summary>
        private static void InitializeProductDetail(Product product, ProductItem sourceproduct,
            int stockclassdefault, int taxstatusdefault, int accountsourcedefault, int stocksourcedefault, int pricesourcedefault)
        {
            if (sourceproduct == null)
            {
                product.PricingUoM = "Each";
                product.NumOfPricingUnitsIncludedInCost = Decimal.One;
            }
            else
            {
                product.PricingUoM = sourceproduct.PricingUoM;
                product.NumOfPricingUnitsIncludedInCost = sourceproduct.NumOfUnitsInCost;

                foreach (ProductPricingValue childProductPrice in product.ProductPricing)
                {
                    switch (childProductPrice.ProductPricingType)
                    {
                        case (int)ProductPricingType.OrderCost:
                            childProductPrice.PriceTotal = sourceproduct.CostTotal;
                            childProductPrice.PricePCore = sourceproduct.CostPCore;
                            childProductPrice.PriceSCore = sourceproduct.CostSCore;
                            break;

                        case (int)ProductPricingType.List:
                            childProductPrice.PriceTotal = sourceproduct.ListTotal;
                            childProductPrice.PricePCore = sourceproduct.ListPCore;
                            childProductPrice.PriceSCore = sourceproduct.ListSCore;
                            break;

                        case (int)ProductPricingType.Trade:
                            childProductPrice.PriceTotal = sourceproduct.TradeTotal;
                            childProductPrice.PricePCore = sourceproduct.TradePCore;
                            childProductPrice.PriceSCore = sourceproduct.TradeSCore;
                            break;

                        case (int)ProductPricingType.Special1:
                            childProductPrice.PriceTotal = sourceproduct.Special1Total;
                            childProductPrice.PricePCore = sourceproduct.Special1PCore;
                            childProductPrice.PriceSCore = sourceproduct.Special1SCore;
                            break;

                        case (int)ProductPricingType.Special2:
                            childProductPrice.PriceTotal = sourceproduct.Special2Total;
                            childProductPrice.PricePCore = sourceproduct.Special2PCore;
                            childProductPrice.PriceSCore = sourceproduct.Special2SCore;
                            break;

                        case (int)ProductPricingType.Special3:
                            childProductPrice.PriceTotal = sourceproduct.Special3Total;
                            childProductPrice.PricePCore = sourceproduct.Special3PCore;
                            childProductPrice.PriceSCore = sourceproduct.Special3SCore;
                            break;
                    }
                }
            }
            
            product.StockClass = stockclassdefault;
            product.TaxStatus = taxstatusdefault;
            product.AccountSource = accountsourcedefault;
            product.StockingSource = stocksourcedefault;
            product.PricingSource = pricesourcedefault;
        }

        /// <summary>
        /// Applies the same values as the null-source path of the other overload, without taking a
        /// source part.
        /// </summary>
        private static void InitializeProductDetail(Product product, int stockclassdefault, int taxstatusdefault,
                                        int accountsourcedefault, int stocksourcedefault, int pricesourcedefault)
        {
            product.PricingUoM = "Each";
            product.NumOfPricingUnitsIncludedInCost = Decimal.One;
                        
            product.StockClass = stockclassdefault;
            product.TaxStatus = taxstatusdefault;
            product.AccountSource = accountsourcedefault;
            product.StockingSource = stocksourcedefault;
            product.PricingSource = pricesourcedefault;
        }
        
        /// <summary>
        /// Copies a catalog entry's identification, dimensions, flags, manufacturer data and
        /// promotions into a new product, then seeds the detail. The identification setters run
        /// before _fromCatalog is set at the end; setting the flag first would lock the part and
        /// make those setters throw.
        /// </summary>
        private static void InitializeProductFromCatalog(Product product, CatalogItem catalog,
            int stockclassdefault, int taxstatusdefault, int accountsourcedefault, int stocksourcedefault, int pricesourcedefault)
        {
            product.PartNumber = catalog.PartNumber;
            product.OemVendor = catalog.OEMVendorID;
            product.OemDivision = catalog.OEMVendorDivision;
            product.Description = catalog.Description;
            product.Sku = catalog.Sku;
            product.Upc = catalog.Upc;
            product.Height = catalog.Height;
            product.Length = catalog.Length;
            product.Width = catalog.Width;
            product.Weight = catalog.Weight;
            product.InsideDiameter = catalog.InsideDiameter;
            product.OutsideDiameter = catalog.OutsideDiameter;
            product.HasAssociations = catalog.HasAssociations;
            product.Serialized = catalog.SerialFlag;            
            product.CorePartNumber = catalog.PCorePartNumber;

            // A zero in the catalog means no value, so the field keeps its default: one for
            // PackageMultiple and zero for MinOrderQuantity.
            if (catalog.PackageMultiple != decimal.Zero)            
                product.PackageMultiple = catalog.PackageMultiple;
            
            if(catalog.MinimumOrderQuantity != decimal.Zero)            
                product.MinOrderQuantity = catalog.MinimumOrderQuantity;                        

                        
            product.PurchaseUoM = catalog.PurchaseUoM;
            
            // Matches catalog data to product data by manufacturer data type id. A catalog value
            // whose type has no entry in ProductData is dropped, and a product entry with no
            // catalog match stays empty.
            foreach (CatalogDataItem catData in catalog.Data)
            {
                foreach (ProductManufacturerData productData in product.ProductData)
                {
                    if (catData.ManufacturerproductdatatypeId == productData.ManufacturerproductdatatypeId)
                    {
                        productData.DataValue = catData.DataValue;
                    }
                }
            }

            // Each catalog promotion becomes a new promotion code flagged as coming from the
            // catalog. Its ProductId starts at -1 because the product has no database key yet.
            foreach (CatalogPromotionItem catProm in catalog.Promotions)
            {
                ProductPromotionCode newProductPromo = product.PromotionCodes.AddNew();

                newProductPromo.Code = catProm.Code;
                newProductPromo.Cost = catProm.Cost;
                newProductPromo.Description = catProm.Description;
                newProductPromo.EffectiveDate = catProm.EffectiveDate;
                newProductPromo.ExpirationDate = catProm.ExpirationDate;
                newProductPromo.FromQuantity = catProm.FromQuantity;
                newProductPromo.OrderType = catProm.OrderType;
                newProductPromo.ToQuantity = catProm.ToQuantity;
                newProductPromo.ProductId = -1;
                newProductPromo.IsCatalog = true;
            }

            // InitializeProductDetailFromCatalog also sets _fromCatalog, so the assignment after
            // it repeats the same value.
            InitializeProductDetailFromCatalog(product, catalog, 
                stockclassdefault, taxstatusdefault, accountsourcedefault, stocksourcedefault, pricesourcedefault);

            product._fromCatalog = true;
        }

        /// <summary>
        /// Copies the set multiple and the six pricing triples from the catalog into the detail and
        /// applies the given defaults. It then marks the product as catalog-sourced, which locks
        /// its identification fields. GetProduct also uses it when a fetched product has no detail
        /// row at the requested location.
        /// </summary>
        private static void InitializeProductDetailFromCatalog(Product product, CatalogItem catalog,
            int stockclassdefault, int taxstatusdefault, int accountsourcedefault, int stocksourcedefault, int pricesourcedefault)
        {
            product.SetMultiple = catalog.SetMultiple;

            foreach(ProductPricingValue childProductPrice in product.ProductPricing)
            {
                switch (childProductPrice.ProductPricingType)
                {
                    // Each case copies total, primary core and secondary core for one pricing
                    // type; entries of other types keep their values.
                    case (int)ProductPricingType.OrderCost:
                        childProductPrice.PriceTotal = catalog.CostTotal;
                        childProductPrice.PricePCore = catalog.CostPCore;
                        childProductPrice.PriceSCore = catalog.CostSCore;
                        break;

                    case (int)ProductPricingType.List:
                        childProductPrice.PriceTotal = catalog.ListTotal;
                        childProductPrice.PricePCore = catalog.ListPCore;
                        childProductPrice.PriceSCore = catalog.ListSCore;
                        break;

                    case (int)ProductPricingType.Trade:
                        childProductPrice.PriceTotal = catalog.TradeTotal;
                        childProductPrice.PricePCore = catalog.TradePCore;
                        childProductPrice.PriceSCore = catalog.TradeSCore;
                        break;

                    case (int)ProductPricingType.Special1:
                        childProductPrice.PriceTotal = catalog.Special1Total;
                        childProductPrice.PricePCore = catalog.Special1PCore;
                        childProductPrice.PriceSCore = catalog.Special1SCore;
                        break;

                    case (int)ProductPricingType.Special2:
                        childProductPrice.PriceTotal = catalog.Special2Total;
                        childProductPrice.PricePCore = catalog.Special2PCore;
                        childProductPrice.PriceSCore = catalog.Special2SCore;
                        break;

                    case (int)ProductPricingType.Special3:
                        childProductPrice.PriceTotal = catalog.Special3Total;
                        childProductPrice.PricePCore = catalog.Special3PCore;
                        childProductPrice.PriceSCore = catalog.Special3SCore;
                        break;
                }
            }

            product.StockClass = stockclassdefault;
            product.TaxStatus = taxstatusdefault;
            product.AccountSource = accountsourcedefault;
            product.StockingSource = stocksourcedefault;
            product.PricingSource = pricesourcedefault;

            product._fromCatalog = true;
        }

        /// <summary>
        /// Passes zero for the catalog and for every default. If the product has no detail at the
        /// location, the detail then gets "Each" pricing and zero codes.
        /// </summary>
        public static Product GetProduct(int productid, int locationid, bool loadallassoc)
        {
            return GetProduct(productid, locationid, 0, 0, 0, 0, 0, 0, loadallassoc);
        }

        /// <summary>
        /// Same as the three-argument overload with all associations loaded.
        /// </summary>
        public static Product GetProduct(int productid, int locationid)
        {
            return GetProduct(productid, locationid, 0, 0, 0, 0, 0, 0, true);
        }

        /// <summary>
        /// Fetches a product at a location. FetchChildren leaves a new detail when no detail row
        /// exists for that location. In that case the detail is seeded from the catalog entry, or
        /// with fixed defaults when the catalog id is zero, and tied to the location.
        /// </summary>
        public static Product GetProduct(int productid, int locationid, int catalogid, int stockclassdefault, int taxstatusdefault,
            int accountsourcedefault, int stocksourcedefault, int pricesourcedefault, bool loadallassoc)
        {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a Product");
            }

            Product prod = DataPortal.Fetch<Product>(new Criteria(productid, locationid, loadallassoc));

            if (prod._detail.IsNew)
            {
                if (catalogid != 0)
                {
                    // This lookup uses the catalog id and location only; unlike NewProduct, there
                    // is no second lookup by catalog id alone.
                    CatalogItem catalog = CatalogItem.GetCatalogItem(catalogid, locationid);

                    InitializeProductDetailFromCatalog(prod, catalog, 
                        stockclassdefault, taxstatusdefault, accountsourcedefault, stocksourcedefault, pricesourcedefault);
                }
                else
                {
                    InitializeProductDetail(prod, null, 
                        stockclassdefault, taxstatusdefault, accountsourcedefault, stocksourcedefault, pricesourcedefault);
                }

                prod.PartyId = locationid;
            }
                        
            return prod;
        }

        //Copy from another product location
        public static Product GetProduct(int sourceproductid, int sourceproductdetailid, int sourcelocationid, int targetlocationid, 
            int catalogid, int stockclassdefault, int taxstatusdefault, int accountsourcedefault, int stocksourcedefault,
            int pricesourcedefault, bool loadallassoc)
        {
            // Builds a product for a target location from a product kept at another location. It
            // fetches by the source product id at the target location. If no detail exists there,
            // it seeds one from the catalog entry, or from the source part's detail at the source
            // location, and assigns the target location.
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a Product");
            }

            Product prod = DataPortal.Fetch<Product>(new Criteria(sourceproductid, targetlocationid, loadallassoc));

            if (prod._detail.IsNew)
            {
                if (catalogid != 0)
                {
                    CatalogItem catalog = CatalogItem.GetCatalogItem(catalogid, targetlocationid);

                    InitializeProductDetailFromCatalog(prod, catalog,
                        stockclassdefault, taxstatusdefault, accountsourcedefault, stocksourcedefault, pricesourcedefault);
                }
                else
                {
                    // Reads the source part's detail at the source location so that its pricing
                    // unit and pricing values can be copied into the new detail.
                    ProductItem sourcepart = ProductItem.GetProductItem(sourceproductdetailid, sourcelocationid, false, null, null, null);

                    InitializeProductDetail(prod, sourcepart,
                        stockclassdefault, taxstatusdefault, accountsourcedefault, stocksourcedefault, pricesourcedefault);
                }

                prod.PartyId = targetlocationid;
            }

            return prod;
        }


        /// <summary>
        /// Deletes by product id through the data portal, which calls DataPortal_Delete. The
        /// location in the criteria is zero because the DeleteProduct procedure receives only the
        /// product id.
        /// </summary>
        public static void DeleteProduct(int productId)
        {
            if (!CanDeleteObject())
            {
                throw new System.Security.SecurityException("User not authorized to remove a Product");
            }
            
            DataPortal.Delete(new Criteria(productId, 0, true));
        }

        /// <summary>
        /// Checks permissions before passing control to the framework's save. The delete check
        /// applies only to deleted objects and the add check only to new ones, but the edit check
        /// applies to every save, so any save needs edit rights as well.
        /// </summary>
        public override Product Save()
        {
            if (IsDeleted && !CanDeleteObject())
            {
                throw new System.Security.SecurityException("User not authorized to remove a Product");
            }
            
            if (IsNew && !CanAddObject())
            {
                throw new System.Security.SecurityException("User not authorized to add a Product");
            }
            
            if (!CanEditObject())
            {
                throw new System.Security.SecurityException("User not authorized to update a Product");
            }
            
            return base.Save();
        }
        #endregion

        #region Common Rules

        /// <summary>
        /// Registers the vendor lookup rule. Its friendly name becomes part of the rule message.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule(LookupRequired,
                 new RuleArgs("OemVendor", "OEM Vendor"));
        }

        /// <summary>
        /// Reads the named property through reflection and casts it to Int32, so it only suits
        /// integer properties. Values below 1 break the rule. For example, OemVendor = 0 gives "OEM
        /// Vendor is Required", while 5 passes.
        /// </summary>
        private static bool LookupRequired(object target, RuleArgs e)
        {
            Type thisType = target.GetType();
            System.Reflection.PropertyInfo propertyInfo = thisType.GetProperty(e.PropertyName);
            Int32 intValue = (Int32)propertyInfo.GetValue(target, null);

            if (intValue < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Reads a string property by name and breaks when decimal.TryParse rejects it. For
        /// example, "12.5" passes, and "abc" or an empty string gives "&lt;name&gt; must be a
        /// numeric value".
        /// </summary>
        private static bool NumericRequired(object target, RuleArgs e)
        {
            Type thisType = target.GetType();
            System.Reflection.PropertyInfo propertyInfo = thisType.GetProperty(e.PropertyName);
            String decstring = (string)propertyInfo.GetValue(target, null);

            decimal returnVal;

            if (!decimal.TryParse(decstring, out returnVal))
            {
                e.Description = e.PropertyFriendlyName + " must be a numeric value";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Each rule reruns when PropertyHasChanged fires for its property and whenever
        /// ValidationRules.CheckRules runs for the whole object. The string limits here match the
        /// sizes the setters are expected to hold.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired,
                new RuleArgs("PartNumber", "Part Number"));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PartNumber", "Part Number", 35));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("OemDivision", "Division", 15));

            ValidationRules.AddRule(CommonRules.StringRequired,
                new RuleArgs("Description", "Description"));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Description", "Description", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PriceBook", "Price Book", 10));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("CorePartNumber", "Core Part Number", 35));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Height", "Height", 10));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Length", "Length", 10));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Width", "Width", 10));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Weight", "Weight", 10));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("InsideDiameter", "Inside Diameter", 10));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("OutsideDiameter", "Outside Diameter", 10));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PrimarySupplier", "Primary Supplier", 30));

            ValidationRules.AddRule(CommonRules.StringRequired,
                new RuleArgs("LastModifiedBy", "Last Modified By"));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", "Last Modified By", 50));

            ValidationRules.AddRule(CommonRules.StringRequired,
                new RuleArgs("LastModifiedDateString", "Last Modified Date"));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Sku", "SKU", 35));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Upc", "UPC", 35));

            // The minimum is 0.1 converted to decimal, so a package multiple of 0.1 passes and
            // anything smaller fails.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("PackageMultiple", "Package Multiple", Convert.ToDecimal(.1)));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("UserDescription", "User Description", 255));
        }

        /// <summary>
        /// The framework calls this to register rules. Common rules go first, then the vendor
        /// lookup rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
            // allow all users for now
        }

        /// <summary>
        /// GetProduct and its overloads call this before fetching; NewProduct, DeleteProduct and
        /// Save consult the add, edit and delete checks below.
        /// </summary>
        public static bool CanGetObject()
        {
            // allow anyone for now
            return true;
        }

        public static bool CanAddObject()
        {
            // allow anyone for now
            return true; 
        }

        public static bool CanEditObject()
        {
            // allow anyone for now
            return true; 
        }

        public static bool CanDeleteObject()
        {
            // allow anyone for now
            return true; 
        }

        #endregion

        #region Data Access

        #region Common Data Access

        /// <summary>
        /// Carries the fetch and delete keys through the data portal, which is why it must be
        /// serializable. Deletes pass a location of zero because only the product id reaches
        /// DeleteProduct.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Product_ID;
            public int Party_ID;
            public bool LoadAllAssoc;

            public Criteria(int product_ID,int party_ID,bool loadallassoc)
            {
                Product_ID = product_ID;
                Party_ID = party_ID;
                LoadAllAssoc = loadallassoc;
            }
        }

        #endregion

        #region Common
        
        /// <summary>
        /// Runs in the caller's process and only checks rules, so a blank product starts with
        /// broken required rules such as part number, description, vendor and last-modified date.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {            
            ValidationRules.CheckRules();
        }

        #endregion


        #region Fetch

        /// <summary>
        /// Opens its own connection and wraps the fetch in a transaction. Any failure rolls the
        /// transaction back and rethrows, so the caller sees the original exception.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
              cn.Open();
              using (SqlTransaction tr = cn.BeginTransaction())
              {
                  try
                  {
                    ExecuteFetch(tr, criteria);
                    tr.Commit();
                  }
                  catch
                  {
                    tr.Rollback();
                    throw;
                  }
              }
            }
        }

        /// <summary>
        /// Calls GetProduct with no timeout (zero), then reads the first row as the product. Rules
        /// are checked on the loaded values before the later result sets fill the children, so
        /// broken rules reflect stored data.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetProduct";

                cm.Parameters.AddWithValue("@Product_ID", criteria.Product_ID);
                cm.Parameters.AddWithValue("@Party_ID", criteria.Party_ID);
                cm.Parameters.AddWithValue("@LoadAllAssoc", criteria.LoadAllAssoc);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    dr.Read();
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr, criteria.Party_ID);
                }
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// Inserts the product row before the children, because the children are written after
        /// ExecuteInsert has read back the new product id. Both steps share one transaction, so a
        /// failing child undoes the product row as well.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
              cn.Open();
              using (SqlTransaction tr = cn.BeginTransaction())
              {
                  try
                  {
                      ExecuteInsert(tr);
                      UpdateChildren(tr);
                      tr.Commit();
                  }
                  catch
                  {
                    tr.Rollback();
                    throw;
                  }
              }
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// UpdateProduct runs only when the root's own fields changed. The detail and the child
        /// collections are always passed to UpdateChildren, and each decides what to write.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
              cn.Open();
              using (SqlTransaction tr = cn.BeginTransaction())
                {

                  try
                  {
                        if(base.IsDirty)
                        {
                            ExecuteUpdate(tr);
                        }
                        UpdateChildren(tr);
                        tr.Commit();
                  }
                  catch
                  {
                    tr.Rollback();
                    throw;
                  }
                }
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes using the object's own product id, on the same path as the static DeleteProduct.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_productId, 0, true));
        }

        /// <summary>
        /// Wraps the single delete command in a transaction and rolls back and rethrows on failure.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteDelete(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();                        
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the DeleteProduct stored procedure with the product id only. Removing any related
        /// rows is left to that procedure.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteProduct";
                cm.Parameters.AddWithValue("@Product_ID", criteria.Product_ID);

                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #region Data Access Helpers

        #region Fetch

        /// <summary>
        /// Loads a product that is a child of another object. MarkOld comes before the rule check
        /// so the loaded values are not treated as unsaved changes, and the children are read from
        /// the same reader afterwards.
        /// </summary>
        private void Fetch(SafeDataReader dr, int partyid)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr, partyid);
        }

        /// <summary>
        /// Copies the columns of the first result row into the fields without going through the
        /// setters, so no rules fire and the lock checks do not apply.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // value properties
            _productId = dr.GetInt32("Product_ID");
            _fromCatalog = dr.GetBoolean("FromCatalog");
            _purchaseUoM = dr.GetString("PurchaseUoM");
            _orderCostPerUoM = dr.GetDecimal("OrderCostPerUoM");
            _minOrderQuantity = dr.GetDecimal("MinOrderQuantity");
            _partNumber = dr.GetString("Part_Number");
            _oemVendor = dr.GetInt32("OEM_Vendor");
            _oemVendorCode = dr.GetString("OEMVendorCode");
            _priceBook = dr.GetString("PriceBook");
            _oemDivision = dr.GetString("OEM_Division");
            _description = dr.GetString("Description");
            _corePartNumber = dr.GetString("Core_Part_Number");
            _height = dr.GetString("Height");
            _length = dr.GetString("Length");
            _width = dr.GetString("Width");
            _weight = dr.GetString("Weight");
            _insideDiameter = dr.GetString("Inside_Diameter");
            _outsideDiameter = dr.GetString("Outside_Diameter");
            _primarySupplier = dr.GetString("Primary_Supplier");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The empty-date handling of the SmartDate created at construction is passed on to the
            // loaded value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _sku = dr.GetString("SKU");
            _upc = dr.GetString("UPC");
            _packageMultiple = dr.GetDecimal("PackageMultiple");
            _unitsInMfgCost = dr.GetDecimal("UnitsInMfgCost");
            _serialized = dr.GetBoolean("Serialized");
            _hasAssociations = dr.GetBoolean("HasAssociations");
            _userDescription = dr.GetString("UserDescription");
            _excludeFromUpdates = dr.GetBoolean("ExcludeFromUpdates");
            
        }

        /// <summary>
        /// Depends on the exact order of the procedure's result sets. After the product row come
        /// manufacturer data, promotions, a set this code skips, the notebook, UPCs, an optional
        /// detail row and APR objects. If that order changes, each collection reads the wrong rows.
        /// </summary>
        private void FetchChildren(SafeDataReader dr, int partyid)
        {
            dr.NextResult();
            _productData = ProductManufacturerDatas.GetProductManufacturerDatas(dr);
            dr.NextResult();
            _promotionCodes = ProductPromotionCodes.GetProductPromotionCodes(dr);
            dr.NextResult();
            // The second NextResult in a row skips the fourth result set without reading it.
            dr.NextResult();
            _productNotebook = ProductNotebook.GetProductNotebook(dr);
            dr.NextResult();
            _productUPCs = ProductUPCs.GetProductUPCs(dr);
            dr.NextResult();
            // When the location has no detail row, the detail created with the object stays new
            // and only receives the location. GetProduct checks IsNew on it to decide whether to
            // seed it.
            if (dr.Read())
            {
                _detail = ProductDetail.GetProductDetail(dr);
            }
            else
            {
                _detail.PartyId = partyid;
            }
            dr.NextResult();
            _productAPRs = AMAXAPRObjs.GetAMAXAPRObjs(dr);
        }
        #endregion
                
        #region Insert
        /// <summary>
        /// Child-style insert on a transaction owned by the parent. The product row is inserted and
        /// marked old before the children are written, so they are saved after the product has its
        /// new id.
        /// </summary>
        internal void Insert(SqlTransaction tr)
        {
            if (IsDirty)
            {
                ExecuteInsert(tr);
                MarkOld();
                UpdateChildren(tr);    
            }
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
              cm.Transaction = tr;
              cm.CommandType = CommandType.StoredProcedure;
              cm.CommandTimeout = 0;
              cm.CommandText = "AddProduct";

              AddInsertParameters(cm);

              cm.ExecuteNonQuery();
              _productId = (int)cm.Parameters["@NewProduct_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Company_ID", _companyId);
            cm.Parameters.AddWithValue("@FromCatalog", _fromCatalog);
            cm.Parameters.AddWithValue("@PurchaseUoM", _purchaseUoM);
            cm.Parameters.AddWithValue("@OrderCostPerUoM", _orderCostPerUoM);
            cm.Parameters.AddWithValue("@MinOrderQuantity", _minOrderQuantity);
            cm.Parameters.AddWithValue("@Part_Number", _partNumber);
            cm.Parameters.AddWithValue("@OEM_Vendor", _oemVendor);
            cm.Parameters.AddWithValue("@OEM_Division", _oemDivision);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Core_Part_Number", _corePartNumber);
            cm.Parameters.AddWithValue("@Height", _height);
            cm.Parameters.AddWithValue("@Length", _length);
            cm.Parameters.AddWithValue("@Width", _width);
            cm.Parameters.AddWithValue("@Weight", _weight);
            cm.Parameters.AddWithValue("@Inside_Diameter", _insideDiameter);
            cm.Parameters.AddWithValue("@Outside_Diameter", _outsideDiameter);
            cm.Parameters.AddWithValue("@Primary_Supplier", _primarySupplier);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@SKU", _sku);
            cm.Parameters.AddWithValue("@UPC", _upc);
            cm.Parameters.AddWithValue("@PackageMultiple", _packageMultiple);
            cm.Parameters.AddWithValue("@UnitsInMfgCost", _unitsInMfgCost);
            cm.Parameters.AddWithValue("@Serialized", _serialized);
            cm.Parameters.AddWithValue("@HasAssociations", _hasAssociations);
            cm.Parameters.AddWithValue("@NewProduct_ID", _productId);
            cm.Parameters.AddWithValue("@UserDescription", _userDescription);
            cm.Parameters.AddWithValue("@ExcludeFromUpdates", _excludeFromUpdates);

            cm.Parameters["@NewProduct_ID"].Direction = ParameterDirection.Output;
        }
        #endregion
        
        #region Update
        /// <summary>
        /// Child-style update. The product row is written and marked old only when the root's own
        /// fields changed, while the children are passed on whenever anything in the product is
        /// dirty.
        /// </summary>
        internal void Update(SqlTransaction tr)
        {
            if (IsDirty)
            {
                if (base.IsDirty)
                {
                    ExecuteUpdate(tr);
                    MarkOld();
                }
                UpdateChildren(tr);
            }
        }

        /// <summary>
        /// Stamps the current user and time before the parameters are built, so the stored values
        /// always name whoever saved last, whatever was assigned through the properties.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr)
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateProduct";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();                
            }
        }

        /// <summary>
        /// Same values as the insert except that the product id identifies the row and the company
        /// id is not sent.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            cm.Parameters.AddWithValue("@FromCatalog", _fromCatalog);
            cm.Parameters.AddWithValue("@PurchaseUoM", _purchaseUoM);
            cm.Parameters.AddWithValue("@OrderCostPerUoM", _orderCostPerUoM);
            cm.Parameters.AddWithValue("@MinOrderQuantity", _minOrderQuantity);
            cm.Parameters.AddWithValue("@Part_Number", _partNumber);
            cm.Parameters.AddWithValue("@OEM_Vendor", _oemVendor);
            cm.Parameters.AddWithValue("@OEM_Division", _oemDivision);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Core_Part_Number", _corePartNumber);
            cm.Parameters.AddWithValue("@Height", _height);
            cm.Parameters.AddWithValue("@Length", _length);
            cm.Parameters.AddWithValue("@Width", _width);
            cm.Parameters.AddWithValue("@Weight", _weight);
            cm.Parameters.AddWithValue("@Inside_Diameter", _insideDiameter);
            cm.Parameters.AddWithValue("@Outside_Diameter", _outsideDiameter);
            cm.Parameters.AddWithValue("@Primary_Supplier", _primarySupplier);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@SKU", _sku);
            cm.Parameters.AddWithValue("@UPC", _upc);
            cm.Parameters.AddWithValue("@PackageMultiple", _packageMultiple);
            cm.Parameters.AddWithValue("@UnitsInMfgCost", _unitsInMfgCost);
            cm.Parameters.AddWithValue("@Serialized", _serialized);
            cm.Parameters.AddWithValue("@HasAssociations", _hasAssociations);
            cm.Parameters.AddWithValue("@UserDescription", _userDescription);
            cm.Parameters.AddWithValue("@ExcludeFromUpdates", _excludeFromUpdates);
        }
        #endregion                

        #region Update Children
        /// <summary>
        /// The detail is inserted when new, for example after a fetch at a location without a
        /// detail row, and updated otherwise. The collections follow in a fixed order, each
        /// receiving the same transaction and this product.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            if (_detail.IsNew)
            {
                _detail.Insert(tr, this);
            }
            else
            {
                _detail.Update(tr, this);
            }

            _productData.Update(tr, this);
            _promotionCodes.Update(tr, this);
            _productNotebook.Update(tr, this);
            _productUPCs.Update(tr, this);
            _productAPRs.Update(tr, this);
        }
        #endregion

        #region Self Deletion
        /// <summary>
        /// After deleting the row, MarkNew makes the object behave as never saved, so a later save
        /// would insert it again.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;


            ExecuteDelete(tr, new Criteria(_productId, 0, true));
            MarkNew();            
        }
        #endregion

        #endregion
       
        #region Exists

        /// <summary>
        /// Runs existence lookups. Which constructor is used decides which fields are set, and
        /// DataPortal_Execute picks a stored procedure from those fields in a fixed order of
        /// priority. The results come back through the read-only properties after the portal
        /// returns the command.
        /// </summary>
        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            private int _catalog_ID =0;            
            private int _product_ID = 0;
            private int _location_ID = 0;
            private int _exists = 0;
            private int _productDetail_ID = 0;
            private int _targetproductdetail_ID = 0;
            private bool _searchProductDetailID = false;

            public int Exists
            {
                get { return _exists; }
            }

            public int Product_ID
            {
              get { return _product_ID; }
            }

            public int ProductDetail_ID
            {
              get { return _productDetail_ID; }
            }

            public int TargetProductDetail_ID
            {
              get { return _targetproductdetail_ID; }
            }

            private string _partnumber = string.Empty;
            private string _oemvendornumber = string.Empty;
            private string _oemvendordivision = string.Empty;
            private string _pricebook = string.Empty;
          

            /// <summary>
            /// Used for the part-number lookup. It leaves the catalog and detail ids at zero, so
            /// DataPortal_Execute reaches the ExistsProduct branch.
            /// </summary>
            public ExistsCommand(int location_id, string partnumber, string oemvendornumber, 
                string oemvendordivision , string pricebook)
            {
                _location_ID = location_id;                
                _oemvendordivision = oemvendordivision;
                _oemvendornumber = oemvendornumber;
                _partnumber = partnumber;
                _pricebook = pricebook;
            }

            /// <summary>
            /// Used by ExistsAtLocation. A nonzero detail id selects ExistsProductDetailByLocation.
            /// </summary>
            public ExistsCommand(int location_id, int productdetailid)
            {
                _location_ID = location_id;                                
                _productDetail_ID = productdetailid;
            }

            /// <summary>
            /// With searchproductdetailid true and a nonzero catalog id, this selects
            /// ExistsProductDetailByCatalog. With false, the catalog-only branch runs instead and
            /// the location is not sent.
            /// </summary>
            public ExistsCommand(int location_id, int catalog_id, bool searchproductdetailid)
            {
                _location_ID = location_id;
                _catalog_ID = catalog_id;
                _searchProductDetailID = searchproductdetailid;
            }
                        
            /// <summary>
            /// Sets only the catalog id, which selects ExistsProductByCatalog.
            /// </summary>
            public ExistsCommand(int catalog_id)
            {
                _catalog_ID = catalog_id;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandTimeout = 0;
                        // Checks run in order: detail by catalog, then product by catalog, then
                        // detail by location, then product by part number. For example,
                        // ExistsCommand(5, 0) leaves the detail id at zero, so it falls through to
                        // the part-number lookup with empty strings.
                        if (_searchProductDetailID && _catalog_ID != 0)
                        {
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.CommandText = "ExistsProductDetailByCatalog";
                            cm.Parameters.AddWithValue("@Catalog_ID", _catalog_ID);
                            cm.Parameters.AddWithValue("@Location_ID", _location_ID);
                            cm.Parameters.AddWithValue("@Product_ID", _product_ID);
                            cm.Parameters["@Product_ID"].Direction = ParameterDirection.Output;
                            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetail_ID);
                            cm.Parameters["@ProductDetail_ID"].Direction = ParameterDirection.Output;
                            cm.ExecuteNonQuery();

                            // Output parameters are read as int after the call; the caller treats
                            // any value above zero as found.
                            _product_ID = (int)cm.Parameters["@Product_ID"].Value;
                            _productDetail_ID = (int)cm.Parameters["@ProductDetail_ID"].Value;
                        }
                        else if(_catalog_ID != 0)
                        {
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.CommandText = "ExistsProductByCatalog";
                            cm.Parameters.AddWithValue("@Catalog_ID", _catalog_ID);
                            cm.Parameters.AddWithValue("@Product_ID", _product_ID);
                            cm.Parameters["@Product_ID"].Direction = ParameterDirection.Output;
                            cm.ExecuteNonQuery();

                            _product_ID = (int)cm.Parameters["@Product_ID"].Value;
                        }
                        else if (_productDetail_ID != 0)
                        {
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.CommandText = "ExistsProductDetailByLocation";
                            cm.Parameters.AddWithValue("@Location_ID", _location_ID);

                            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetail_ID);
                            cm.Parameters.AddWithValue("@TargetProductDetail_ID", _targetproductdetail_ID);
                            cm.Parameters["@TargetProductDetail_ID"].Direction = ParameterDirection.Output;
                            cm.ExecuteNonQuery();

                            _targetproductdetail_ID = (int)cm.Parameters["@TargetProductDetail_ID"].Value;
                        }
                        else if (_product_ID == 0)
                        {
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.CommandText = "ExistsProduct";
                            cm.Parameters.AddWithValue("@Location_ID", _location_ID);
                            cm.Parameters.AddWithValue("@PartNumber", _partnumber);
                            cm.Parameters.AddWithValue("@OEMVendorNumber", _oemvendornumber);
                            cm.Parameters.AddWithValue("@OEMVendorDivision", _oemvendordivision);
                            cm.Parameters.AddWithValue("@Pricebook", _pricebook);
                            cm.Parameters.AddWithValue("@Product_ID", _product_ID);
                            cm.Parameters["@Product_ID"].Direction = ParameterDirection.Output;
                            // @Exists is returned as an int status, and @Product_ID gives the
                            // matching product's key, which the static Exists method passes back
                            // through its ref parameter.
                            cm.Parameters.AddWithValue("@Exists", _exists);
                            cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                            cm.ExecuteNonQuery();

                            _exists = (int)cm.Parameters["@Exists"].Value;
                            _product_ID = (int)cm.Parameters["@Product_ID"].Value;
                        }
                        else
                        {
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.CommandText = "ExistsProductDetail";
                            cm.Parameters.AddWithValue("@Location_ID", _location_ID);
                            cm.Parameters.AddWithValue("@Product_ID", _product_ID);

                            cm.Parameters.AddWithValue("@Exists", _exists);
                            cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                            cm.ExecuteNonQuery();

                            _exists = (int)cm.Parameters["@Exists"].Value;
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a part by location, part number, vendor number, division and price book. It
        /// returns the procedure's exists value and copies the product id it found into product_id.
        /// </summary>
        public static int Exists(int locationid, string partnumber, string oemvendornumber, string oemvendordivision, string pricebook, ref int product_id)
        {
            ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(locationid, partnumber, oemvendornumber, oemvendordivision, pricebook));
          product_id =  result.Product_ID;
          return result.Exists;          
        }

        /// <summary>
        /// Returns the detail id that ExistsProductDetailByLocation reports for the given source
        /// detail at the given location.
        /// </summary>
        public static int ExistsAtLocation(int locationid,int productdetailid)
        {
            ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(locationid, productdetailid));
            return result.TargetProductDetail_ID;                    
        }

        /// <summary>
        /// Returns the product id that ExistsProductByCatalog reports for the catalog id.
        /// </summary>
        public static int ExistsFromCatalog(int locationid, int catalogid)
        {
          ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(catalogid));
          return result.Product_ID;
        }

        /// <summary>
        /// Returns 2 when a detail exists for the catalog at the location, 1 when only the product
        /// exists, and 0 when neither does. The ref ids are filled to match. For example, product
        /// 40 with no detail gives 1, productid 40 and productdetailid 0.
        /// </summary>
        public static int ExistsFromCatalog(int locationid, int catalogid, ref int productid, ref int productdetailid)
        {
            ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(locationid, catalogid, true));
            if (result.ProductDetail_ID > 0)
            {
                productid = result.Product_ID;
                productdetailid = result.ProductDetail_ID;
                return 2;
            }
            else if (result.Product_ID > 0)
            {
                productid = result.Product_ID;
                productdetailid = 0;
                return 1;
            }
            else
            {
                productid = 0;
                productdetailid = 0;
                return 0;
            }
        }

        #endregion

        #region Child Factory

        /// <summary>
        /// Creates a child product without the data portal. Rules are checked so the blank object
        /// starts with its broken rules, and MarkAsChild means it is saved through its parent's
        /// Insert and Update calls rather than its own Save.
        /// </summary>
        internal static Product NewProductChild()
        {
            Product child = new Product();
            child.ValidationRules.CheckRules();
            child.MarkAsChild();
            return child;
        }

        /// <summary>
        /// Expects the reader to be positioned on this product's result set. Fetch reads the row,
        /// marks it old and consumes the following result sets for the children.
        /// </summary>
        internal static Product GetProduct(SafeDataReader dr, Int32 partyid)
        {
            Product child = new Product();
            child.MarkAsChild();
            child.Fetch(dr, partyid);
            return child;
        }

        #endregion

        #region Add From Catalog

        /// <summary>
        /// Creates a part from a catalog entry entirely in the database and returns the new detail
        /// id, or 0 when the catalog id is 0.
        /// </summary>
        public static int AddFromCatalog(int locationid, int catalogid)
        {
          AddFromCatalogCommand result = DataPortal.Execute<AddFromCatalogCommand>(new AddFromCatalogCommand(locationid, catalogid));
          return result.ProductDetail_ID;
        }

        /// <summary>
        /// Serializable so it can travel through the data portal, and it carries the output id back
        /// in _productDetail_ID.
        /// </summary>
        [Serializable()]
        private class AddFromCatalogCommand : CommandBase
        {
            private int _catalog_ID = 0;
            private int _location_ID = 0;
            private int _productDetail_ID = 0;

            public int Catalog_ID
            {
                get { return _catalog_ID; }
            }

            public int Location_ID
            {
                get { return _location_ID; }
            }

            public int ProductDetail_ID
            {
                get { return _productDetail_ID; }
            }

            public AddFromCatalogCommand(int location_id, int catalog_id)
            {
                _location_ID = location_id;
                _catalog_ID = catalog_id;
            }
            
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandTimeout = 0;
                        // A zero catalog id ends the command before any procedure runs, so
                        // ProductDetail_ID stays 0.
                        if (_catalog_ID == 0) return;
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "ExecuteCreatePartFromCatalog";
                        cm.Parameters.AddWithValue("@Location_ID", _location_ID);
                        cm.Parameters.AddWithValue("@Catalog_ID", _catalog_ID);
                        cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetail_ID);
                        cm.Parameters["@ProductDetail_ID"].Direction = ParameterDirection.Output;
                        // ExecuteCreatePartFromCatalog returns the created detail id through its
                        // output parameter.
                        cm.ExecuteNonQuery();

                        _productDetail_ID = (int)cm.Parameters["@ProductDetail_ID"].Value;
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
