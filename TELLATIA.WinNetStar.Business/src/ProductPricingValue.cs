/*
 * Holds a product's six price levels as a CSLA child list and works out store prices from each
 * level's raw cost amounts. The raw amounts are PCore, Total and SCore. Factory methods build the
 * list in level order 1 to 6, either from a parent record's matching amounts or from zeros.
 * Setting PricingSource on the list passes the source to every value, and each value then looks up
 * its own level with GetLevel; until that happens a value uses defaults (percentage 1, no
 * matrices, zero margin). Derived prices reach sibling rows through Parent: level 1 is the cost
 * row, and a level can take its base amounts from its reference level.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Child list (see MarkAsChild in the constructor) with one value per level number;
	/// GetPricingValue finds entries by level number, not by index.
	/// </summary>
	[Serializable()] 
	public class ProductPricingValues : BusinessListBase<ProductPricingValues, ProductPricingValue>
	{
        /// <summary>
        /// The level numbers GetPricingValue is asked for; level 1 is cost.
        /// </summary>
        public enum ReturnPriceTypes
        {
            /// <summary>
            /// Members match the level numbers the factories create, so a member cast to int is a
            /// valid GetPricingValue argument.
            /// </summary>
            Cost = 1,
            List = 2,
            Trade = 3,
            Special1 = 4,
            Special2 = 5,
            Special3 = 6
        }

	    #region Business Properties and Methods
        /// <summary>
        /// Kept only so the getter can return the last source set; each value holds its own
        /// reference and its looked-up level.
        /// </summary>
        private SourcePriceItem _pricingsource = null;
        public SourcePriceItem PricingSource
        {
            get{return this._pricingsource;}
            // The source reaches only values already in the list, so it must be set again after
            // the list is rebuilt.
            set
            {
                foreach(ProductPricingValue val in this)
                {
                    val.PricingSource = value;
                }
                this._pricingsource = value;
            }
        }

        /// <summary>
        /// Write-only, with no backing field; it only sets the values in the list now, and each
        /// value reads a stored 0 as 1.
        /// </summary>
        public decimal NumOfPricingUnitsIncludedInCost
        {
            set
            {
                foreach (ProductPricingValue val in this)
                {
                    val.NumOfPricingUnitsIncludedInCost = value;
                }
            }
        }

        /// <summary>
        /// Linear search returning the first value with this level number, or null when none has
        /// it, e.g. 7 against the six factory levels.
        /// </summary>
        public ProductPricingValue GetPricingValue(int pricetype)
        {
            foreach (ProductPricingValue val in this)
            {
                if (val.ProductPricingType == pricetype)
                {
                    return val;
                }
            }
            return null;
        }
    #endregion

        #region Factory Methods
        /// <summary>
        /// Returning null means a binding add-new makes no row; rows come only from the factory
        /// methods.
        /// </summary>
        protected override object AddNewCore()
        {
            return null;
        }

        /// <summary>
        /// Returns an empty child list without loading price level types or adding any level.
        /// </summary>
        internal static ProductPricingValues NewProductPricingValues(bool donotinit)
        {
            ProductPricingValues pricings = new ProductPricingValues();
            return pricings;
        }

        /// <summary>
        /// Loads all price level types only to get the six descriptions; each level starts with
        /// zero amounts and is marked new (isnew true).
        /// </summary>
        internal static ProductPricingValues NewProductPricingValues()
        {
            PriceLevelTypes types = PriceLevelTypes.GetPriceLevelTypes(CustomFilterCriteria.SearchTypesEnum.GetAll);
            ProductPricingValues pricings = new ProductPricingValues();
            // List-changed events are off during the six adds, so bound controls get no
            // notification for each add; they are turned back on before returning.
            pricings.RaiseListChangedEvents = false;
            pricings.Add(ProductPricingValue.GetProductPricingValue(true, 1, types .GetPriceLevelTypeDescription(1), 0.00M, 0.00M, 0.00M));
            pricings.Add(ProductPricingValue.GetProductPricingValue(true, 2, types .GetPriceLevelTypeDescription(2), 0.00M, 0.00M, 0.00M));
            pricings.Add(ProductPricingValue.GetProductPricingValue(true, 3, types .GetPriceLevelTypeDescription(3), 0.00M, 0.00M, 0.00M));
            pricings.Add(ProductPricingValue.GetProductPricingValue(true, 4, types.GetPriceLevelTypeDescription(4), 0.00M, 0.00M, 0.00M));
            pricings.Add(ProductPricingValue.GetProductPricingValue(true, 5, types.GetPriceLevelTypeDescription(5), 0.00M, 0.00M, 0.00M));
            pricings.Add(ProductPricingValue.GetProductPricingValue(true, 6, types.GetPriceLevelTypeDescription(6), 0.00M, 0.00M, 0.00M));
            pricings.RaiseListChangedEvents = true;
            return pricings;
        }
        #endregion

        #region Factory Methods - From Product Details Record
        /// <summary>
        /// Copies each level's PCore, Total and SCore from the ProductDetail's matching properties;
        /// isnew false leaves every value marked old.
        /// </summary>
        internal static ProductPricingValues GetProductPricingValues(ProductDetail parent, PriceLevelTypes types)
        {
            ProductPricingValues pricings = new ProductPricingValues();
            pricings.RaiseListChangedEvents = false;
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 1, types.GetPriceLevelTypeDescription(1), parent.CostPCore, parent.CostTotal, parent.CostSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 2, types.GetPriceLevelTypeDescription(2), parent.ListPCore, parent.ListTotal, parent.ListSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 3, types.GetPriceLevelTypeDescription(3), parent.TradePCore, parent.TradeTotal, parent.TradeSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 4, types.GetPriceLevelTypeDescription(4), parent.Special1PCore, parent.Special1Total, parent.Special1SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 5, types.GetPriceLevelTypeDescription(5), parent.Special2PCore, parent.Special2Total, parent.Special2SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 6, types.GetPriceLevelTypeDescription(6), parent.Special3PCore, parent.Special3Total, parent.Special3SCore));
            pricings.RaiseListChangedEvents = true;
            return pricings;
        }
        #endregion

        #region Factory Methods - From Product Details Record (Edit Product window)
        /// <summary>
        /// Same mapping as the ProductDetail overload, reading the amounts from a ProductItem.
        /// </summary>
        internal static ProductPricingValues GetProductPricingValues(ProductItem parent, PriceLevelTypes types)
        {
            ProductPricingValues pricings = new ProductPricingValues();
            pricings.RaiseListChangedEvents = false;
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 1, types.GetPriceLevelTypeDescription(1), parent.CostPCore, parent.CostTotal, parent.CostSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 2, types.GetPriceLevelTypeDescription(2), parent.ListPCore, parent.ListTotal, parent.ListSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 3, types.GetPriceLevelTypeDescription(3), parent.TradePCore, parent.TradeTotal, parent.TradeSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 4, types.GetPriceLevelTypeDescription(4), parent.Special1PCore, parent.Special1Total, parent.Special1SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 5, types.GetPriceLevelTypeDescription(5), parent.Special2PCore, parent.Special2Total, parent.Special2SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 6, types.GetPriceLevelTypeDescription(6), parent.Special3PCore, parent.Special3Total, parent.Special3SCore));
            pricings.RaiseListChangedEvents = true;
            return pricings;
        }
        #endregion

        #region Factory Methods - From Product Metric
        /// <summary>
        /// Same mapping, reading the amounts from a ProductMetricItem.
        /// </summary>
        internal static ProductPricingValues GetProductPricingValues(ProductMetricItem parent, PriceLevelTypes types)
        {
            ProductPricingValues pricings = new ProductPricingValues();
            pricings.RaiseListChangedEvents = false;
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 1, types.GetPriceLevelTypeDescription(1), parent.CostPCore, parent.CostTotal, parent.CostSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 2, types.GetPriceLevelTypeDescription(2), parent.ListPCore, parent.ListTotal, parent.ListSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 3, types.GetPriceLevelTypeDescription(3), parent.TradePCore, parent.TradeTotal, parent.TradeSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 4, types.GetPriceLevelTypeDescription(4), parent.Special1PCore, parent.Special1Total, parent.Special1SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 5, types.GetPriceLevelTypeDescription(5), parent.Special2PCore, parent.Special2Total, parent.Special2SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 6, types.GetPriceLevelTypeDescription(6), parent.Special3PCore, parent.Special3Total, parent.Special3SCore));
            pricings.RaiseListChangedEvents = true;
            return pricings;
        }
        #endregion

        #region Factory Methods - From Sales Order Record
        /// <summary>
        /// Same mapping, reading the amounts from an SSOrderItem.
        /// </summary>
        internal static ProductPricingValues GetProductPricingValues(SSOrderItem parent, PriceLevelTypes types)
        {
            ProductPricingValues pricings = new ProductPricingValues();
            pricings.RaiseListChangedEvents = false;
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 1, types.GetPriceLevelTypeDescription(1), parent.CostPCore, parent.CostTotal, parent.CostSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 2, types.GetPriceLevelTypeDescription(2), parent.ListPCore, parent.ListTotal, parent.ListSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 3, types.GetPriceLevelTypeDescription(3), parent.TradePCore, parent.TradeTotal, parent.TradeSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 4, types.GetPriceLevelTypeDescription(4), parent.Special1PCore, parent.Special1Total, parent.Special1SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 5, types.GetPriceLevelTypeDescription(5), parent.Special2PCore, parent.Special2Total, parent.Special2SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 6, types.GetPriceLevelTypeDescription(6), parent.Special3PCore, parent.Special3Total, parent.Special3SCore));
            pricings.RaiseListChangedEvents = true;
            return pricings;
        }
        #endregion

        #region Update Product Prices on Record Retrieval

        /// <summary>
        /// Builds the same six levels from a ProductItem as the two-argument overload, but leaves
        /// list-changed events on during the adds.
        /// </summary>
        internal static ProductPricingValues GetProductPricingValues(ProductItem parent, PriceLevelTypes types, bool isstandalone)
        {
            ProductPricingValues pricings = new ProductPricingValues();
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 1, types.GetPriceLevelTypeDescription(1), parent.CostPCore, parent.CostTotal, parent.CostSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 2, types.GetPriceLevelTypeDescription(2), parent.ListPCore, parent.ListTotal, parent.ListSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 3, types.GetPriceLevelTypeDescription(3), parent.TradePCore, parent.TradeTotal, parent.TradeSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 4, types.GetPriceLevelTypeDescription(4), parent.Special1PCore, parent.Special1Total, parent.Special1SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 5, types.GetPriceLevelTypeDescription(5), parent.Special2PCore, parent.Special2Total, parent.Special2SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 6, types.GetPriceLevelTypeDescription(6), parent.Special3PCore, parent.Special3Total, parent.Special3SCore));
            return pricings;
        }
        /// <summary>
        /// Takes any IPricingParent, with the same level-to-property mapping and events left on.
        /// </summary>
        internal static ProductPricingValues GetProductPricingValues(IPricingParent parent, PriceLevelTypes types)
        {
            ProductPricingValues pricings = new ProductPricingValues();
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 1, types.GetPriceLevelTypeDescription(1), parent.CostPCore, parent.CostTotal, parent.CostSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 2, types.GetPriceLevelTypeDescription(2), parent.ListPCore, parent.ListTotal, parent.ListSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 3, types.GetPriceLevelTypeDescription(3), parent.TradePCore, parent.TradeTotal, parent.TradeSCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 4, types.GetPriceLevelTypeDescription(4), parent.Special1PCore, parent.Special1Total, parent.Special1SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 5, types.GetPriceLevelTypeDescription(5), parent.Special2PCore, parent.Special2Total, parent.Special2SCore));
            pricings.Add(ProductPricingValue.GetProductPricingValue(false, 6, types.GetPriceLevelTypeDescription(6), parent.Special3PCore, parent.Special3Total, parent.Special3SCore));
            return pricings;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// MarkAsChild makes the list a CSLA child, so it is saved through its owning object and
        /// not on its own.
        /// </summary>
        private ProductPricingValues()
        {
            MarkAsChild();
        }

 
        #endregion

        #region Data Access

        /// <summary>
        /// Writes no data: each value's Update only calls MarkOld, which clears its new and dirty
        /// state.
        /// </summary>
        internal void Update()
        {
            foreach (ProductPricingValue pricing in this)
            {
                pricing.Update();
            }
        }
        #endregion
	}

	/// <summary>
	/// One price level. It stores raw PCore, Total and SCore amounts and derives the without-core
	/// amount as Total minus PCore. Every markup and store price is computed again on each read;
	/// nothing is cached.
	/// </summary>
	[Serializable()]
	public class ProductPricingValue : BusinessBase<ProductPricingValue>
	{
	    #region Business Properties and Methods
	   
	    /// <summary>
	    /// Set through PricingSource; it supplies the matrix lookups and the AllowBelowCost flag.
	    /// </summary>
	    private SourcePriceItem _pricingSource = null;
        /// <summary>
        /// The source's level for this level number; while it is null, every lookup below falls
        /// back to a default.
        /// </summary>
        private SourcePriceLevelItem _pricingLevel = null;
        /// <summary>
        /// Level number, which also serves as the object's id; level 1 is the cost row for its
        /// siblings.
        /// </summary>
        private int _productPricingType = 1;
        private string _productPricingTypeDesc = string.Empty;
        /// <summary>
        /// Count of pricing units the raw amounts cover; every converted price divides by it.
        /// </summary>
        private decimal _numOfPricingUnitsIncludedInCost = 1.0M;
        /// <summary>
        /// Raw amounts as loaded; PriceWOCore is Total minus PCore, not a stored field.
        /// </summary>
        private decimal _pricePCore = 0.00M;
        private decimal _priceTotal = 0.00M;
        private decimal _priceSCore = 0.00M;
        #region Basic Propoerties

        /// <summary>
        /// Marks this as the key column for data-binding tools; it returns the level number, the
        /// same value as ProductPricingType and GetIdValue.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductpricingvalueId
        {
            get { return this._productPricingType; }
        }

        /// <summary>
        /// Changing the level does not look up _pricingLevel again, so PricingSource must be set
        /// again afterwards for the new level to take effect.
        /// </summary>
        public int ProductPricingType
        {
            get { return this._productPricingType; }
            set
            {
                if (!this._productPricingType.Equals(value))
                {
                    _productPricingType = value;
                    PropertyHasChanged("ProductPricingType");
                }
            }
        }
        /// <summary>
        /// The setter does not call PropertyHasChanged, so editing the description neither marks
        /// the object dirty nor runs rules.
        /// </summary>
        public string ProductPricingTypeDesc
        {
            get { return this._productPricingTypeDesc; }
            set { this._productPricingTypeDesc = value; }
        }
        /// <summary>
        /// A stored 0 is read as 1, so conversions divide by 1; e.g. a raw 12.00 with 0 units
        /// converts to 12.00.
        /// </summary>
        public decimal NumOfPricingUnitsIncludedInCost
        {
            get
            {
                if (this._numOfPricingUnitsIncludedInCost == 0.0M)
                {
                    return 1M;
                }
                else
                {
                    return this._numOfPricingUnitsIncludedInCost;
                }
            }
            set { this._numOfPricingUnitsIncludedInCost = value; }
        }

        /// <summary>
        /// Write-only; a non-null source also fetches this level's settings from it using the
        /// current level number.
        /// </summary>
        public SourcePriceItem PricingSource
        {
            set
            {
                this._pricingSource = value;
                if (this._pricingSource != null)
                {
                    this._pricingLevel = value.GetLevel(this._productPricingType);
                }
            }
        }
        /// <summary>
        /// Description of the source's level, or an empty string when no level has been found.
        /// </summary>
        public string MfgPriceLevel
        {
            get
            {
                if (this._pricingLevel == null)
                {
                    return string.Empty;
                }
                else
                {
                    return this._pricingLevel.RefPriceLevelDescription;
                }
            }
        }

        /// <summary>
        /// Multiplier used by BeforeMatrixPrice; with no level it is 1, which leaves the converted
        /// price unchanged.
        /// </summary>
        public decimal Percentage
        {
            get
            {
                if (this._pricingLevel == null)
                {
                    return 1;
                }
                else
                {
                    return this._pricingLevel.Percentage;
                }
            }
        }

        /// <summary>
        /// False without a level, so PartMatrixMarkup adds nothing.
        /// </summary>
        private bool IsPartMatrixed
        {
            get
            {
                if (this._pricingLevel == null)
                {
                    return false;
                }
                else
                {
                    return this._pricingLevel.IsPartMatrixed;
                }
            }
        }
        /// <summary>
        /// False without a level, so CoreMatrixMarkup adds nothing.
        /// </summary>
        private bool IsCoreMatrixed
        {
            get
            {
                if (this._pricingLevel == null)
                {
                    return false;
                }
                else
                {
                    return this._pricingLevel.IsCoreMatrixed;
                }
            }
        }

        /// <summary>
        /// Level whose amounts this row prices from; with no level the row uses its own level
        /// number, and so its own amounts.
        /// </summary>
        private int ReferencePriceLevelID
        {
            get
            {
                if (this._pricingLevel == null)
                {
                    return this._productPricingType;
                }
                else
                {
                    return this._pricingLevel.ReferencePriceLevelID;
                }
            }
        }

        /// <summary>
        /// Callers pass matrixtype 0 for the part matrix and 1 for the core matrix, along with the
        /// price before the matrix is applied; the result is the percentage of the matrix entry
        /// GetMatrix returns.
        /// </summary>
        private decimal MatrixPercentage(decimal beforematrix, int matrixtype)
        {
            if (this._pricingLevel == null)
            {
                return 0.00M;
            }

            // Any exception from the lookup, including one from a null source, gives 0, the same
            // as finding no matrix entry.
            try
            {
                SourcePriceMatrixItem matrix = this._pricingSource.GetMatrix(matrixtype, beforematrix);
                if (matrix == null)
                {
                    return 0.00M;
                }
                else
                {
                    return matrix.Percentage;
                }
            }
            catch 
            {
                return 0.00M;
            }
        }

        /// <summary>
        /// Same lookup as MatrixPercentage, but returns the entry's MinProfit; 0 when there is no
        /// level or no entry, or when the lookup throws.
        /// </summary>
        private decimal MatrixMinProfit(decimal beforematrix, int matrixtype)
        {
            if (this._pricingLevel == null)
            {
                return 0.00M;
            }

            try
            {
                SourcePriceMatrixItem matrix = this._pricingSource.GetMatrix(matrixtype, beforematrix);
                if (matrix == null)
                {
                    return 0.00M;
                }
                else
                {
                    return matrix.MinProfit;
                }
            }
            catch
            {
                return 0.00M;
            }
        }

        /// <summary>
        /// Level's minimum margin as a fraction, or 0 without a level; 0 makes MinMarginMarkup
        /// require only the cost.
        /// </summary>
        public decimal PriceLevelMinimumMargin()
        {
            if (this._pricingLevel == null)
            {
                return 0.00M;
            }
            else
            {
                return this._pricingLevel.MinimumMargin;
            }
        }
        /// <summary>
        /// Returns the minimum margin of the pricing level
        /// </summary>
        private decimal MinimumMargin()
        {
            if (this._pricingLevel == null)
            {
                return 0.00M;
            }
            else
            {
                return this.PriceLevelMinimumMargin();
            }
        }
        #endregion 

        /// <summary>
        /// Cost row: this row when it is level 1, otherwise the list's level-1 value. It falls back
        /// to this row when there is no level 1 or when the Parent cast or call throws, including
        /// on a null Parent.
        /// </summary>
        private ProductPricingValue Cost
        {
            get
            {
                if (this._productPricingType == 1)
                {
                    return this;
                }
                else
                {
                    try
                    {
                        ProductPricingValue v = ((ProductPricingValues)this.Parent).GetPricingValue(1);
                        if (v == null)
                        {
                            return this;
                        }
                        else
                        {
                            return v;
                        }
                    }
                    catch
                    {
                        return this;
                    }
                }
            }
        }

        /// <summary>
        /// Base without-core amount: this row's own amount when it is its own reference, otherwise
        /// the reference sibling's amount, e.g. level 3 referencing level 2 prices from level 2's
        /// amount.
        /// </summary>
        private decimal GetBaseWOCore()
        {
            if (this.ReferencePriceLevelID == this._productPricingType)
            {
                return this.PriceWOCore;
            }
            else
            {
                return ((ProductPricingValues)this.Parent).GetPricingValue(this.ReferencePriceLevelID).PriceWOCore;
            }

        }

        /// <summary>
        /// PCore counterpart of GetBaseWOCore, choosing the same row by ReferencePriceLevelID.
        /// </summary>
        private decimal GetBasePCore()
        {
            if (this.ReferencePriceLevelID == this._productPricingType)
            {
                return this.PricePCore;
            }
            else
            {
                return ((ProductPricingValues)this.Parent).GetPricingValue(this.ReferencePriceLevelID).PricePCore;
            }
        }

        /// <summary>
        /// SCore counterpart of GetBaseWOCore, choosing the same row by ReferencePriceLevelID.
        /// </summary>
        private decimal GetBaseSCore()
        {
            if (this.ReferencePriceLevelID == this._productPricingType)
            {
                return this.PriceSCore;
            }
            else
            {
                return ((ProductPricingValues)this.Parent).GetPricingValue(this.ReferencePriceLevelID).PriceSCore;
            }
        }


        /// <summary>
        /// Applies number of units value per cost
        /// </summary>
        private decimal ConvMfgValuePrice(decimal basevalue)
        {
            if (this.NumOfPricingUnitsIncludedInCost == 0.00M)
            {
                return 0.00M;
            }
            else
            {
                // Rounded to 2 places with Math.Round's default round-half-to-even, e.g. 25.00
                // over 4 units gives 6.25, and 0.25 over 2 gives 0.12.
                return Math.Round(basevalue / this.NumOfPricingUnitsIncludedInCost, 2);
            }
        }
        /// <summary>
        /// Applies Pricing level percentage
        /// </summary>
        private decimal BeforeMatrixPrice(decimal basevalue)
        {
                // Rounds after converting and again after the percentage, e.g. base 100 over 2
                // units gives 50.00; at 1.30 that becomes 65.00.
                return Math.Round(this.ConvMfgValuePrice(basevalue) * this.Percentage, 2);

        }

        /// <summary>
        /// Applies part pricing matrix
        /// </summary>
        private decimal PartMatrixMarkup(decimal basevalue)
        {
            // Returns only the extra amount above the before-matrix price, never the full price;
            // callers add it to BeforeMatrixPrice.
            decimal beforePriceLevelMarkup = 0.00M;

            //only apply if tells to be
            if (!this.IsPartMatrixed)
            {
                return 0.00M;
            }

            beforePriceLevelMarkup = this.BeforeMatrixPrice(basevalue);

            // After-matrix price is before times (1 + matrix percentage); the floor is matrix min
            // profit plus the cost row's raw without-core amount converted by this row's unit
            // count. E.g. before 65 at 0.20 gives 78; with converted cost 50 and min profit 10 the
            // floor is 60, so the markup is 13; with min profit 40 the floor is 90, so the markup
            // is 25.
            decimal afterPriceLevelMarkUp = (beforePriceLevelMarkup * this.MatrixPercentage(beforePriceLevelMarkup, 0)) + beforePriceLevelMarkup;
            decimal minPriceLevelMarkUp = this.MatrixMinProfit(beforePriceLevelMarkup, 0) + this.ConvMfgValuePrice(this.Cost.PriceWOCore);
            //set data
            if (afterPriceLevelMarkUp < minPriceLevelMarkUp)
            {
                return minPriceLevelMarkUp - beforePriceLevelMarkup;
            }
            else
            {
                return afterPriceLevelMarkUp - beforePriceLevelMarkup;
            }

        }

        /// <summary>
        /// Applies core pricing matrix
        /// </summary>
        private decimal CoreMatrixMarkup(decimal basevalue)
        {
            // Core version of PartMatrixMarkup: it uses matrix type 1 and starts from the
            // converted price without the level percentage.
            decimal beforePriceLevelMarkup = 0.00M;

            if (!this.IsCoreMatrixed)
            {
                return 0.00M;
            }

            // No level percentage here, unlike the part path, so core amounts are converted for
            // units only.
            beforePriceLevelMarkup = this.ConvMfgValuePrice(basevalue);

            decimal afterPriceLevelMarkUp = (beforePriceLevelMarkup * this.MatrixPercentage(beforePriceLevelMarkup, 1)) + beforePriceLevelMarkup;
            // The floor always uses the cost row's PCore, also when called with SCore amounts.
            decimal minPriceLevelMarkUp = this.MatrixMinProfit(beforePriceLevelMarkup, 1) + this.ConvMfgValuePrice(this.Cost.PricePCore);
            //set data
            if (afterPriceLevelMarkUp < minPriceLevelMarkUp)
            {
                return minPriceLevelMarkUp - beforePriceLevelMarkup;
            }
            else
            {
                return afterPriceLevelMarkUp - beforePriceLevelMarkup;
            }
        }

        /// <summary>
        /// Applies carreers Minimum margin, only if is bigger that other margins,
        /// </summary>
        public decimal MinMarginMarkup(decimal basevalue)
        {
            // Works on without-core amounts. Cost is the cost row's before-matrix price, and the
            // price before markup is this row's before-matrix price plus its part-matrix markup.
            decimal CostValue = this.Cost.BeforeMatrixPriceWOCore;
            decimal PriceBeforeMarkup = this.BeforeMatrixPrice(this.GetBaseWOCore()) + this.PartMatrixMarkup(this.GetBaseWOCore());
            decimal margin = this.MinimumMargin();

            // A margin of exactly 1 would make 1 − margin zero, so there is no margin markup.
            // Otherwise the margin price is cost / (1 − margin) and is not rounded, e.g. cost 50
            // at 0.25 gives 66.666…; a price before markup of 60 then gets 6.666… added, while 70
            // gets nothing.
            if (margin == 1.0M)
            {
                return 0.00M;
            }

            //calculate margin price
                decimal  marginPrice = CostValue / (1 - margin);

            // A source's AllowBelowCost turns the margin markup off; with no source it is applied.
            bool avoidmarg = false;
            if (this._pricingSource != null)
            {
                avoidmarg = this._pricingSource.AllowBelowCost;
            }

            //incase bigger or not set above cost margin
            if (marginPrice > PriceBeforeMarkup && !avoidmarg)
            {
                return marginPrice - PriceBeforeMarkup;
            }
            else
            {
                return 0.00M;
            }
        }
        #endregion

        #region Cost Value Properties
        #region Without Core Cost
        /// <summary>
        /// E.g. Total 120 and PCore 20 give 100. The Raw property converts this row's own amount;
        /// the others price from the reference level's base: converted, then the level percentage,
        /// then the part-matrix markup, then the margin markup, all summed into StorePriceWOCore.
        /// </summary>
        public decimal PriceWOCore { get { return this.PriceTotal - this.PricePCore; } }
        //economic piece value value
        public decimal RawConvMfgValuePriceWOCore { get { return this.ConvMfgValuePrice(this.PriceWOCore); } }
        //Basic Fixed Cost price 
        public decimal ConvMfgValuePriceWOCore { get { return this.ConvMfgValuePrice(this.GetBaseWOCore()); } }
        //PriceLevel Percentage Markup
        public decimal BeforeMatrixPriceWOCore { get { return this.BeforeMatrixPrice(this.GetBaseWOCore()); } }
        //PriceLevel Matrix Markup
        public decimal MatrixMarkupWOCore { get { return this.PartMatrixMarkup(this.GetBaseWOCore()); } }
        //PriceLevel Minimum Markup
        public decimal MinMarginMarkupWOCore { get { return this.MinMarginMarkup(this.GetBaseWOCore()); } }
        //Store Price                                              
        public decimal StorePriceWOCore { get { return this.BeforeMatrixPriceWOCore + this.MatrixMarkupWOCore + this.MinMarginMarkupWOCore; } }
        #endregion

        #region PCore Cost
        /// <summary>
        /// PropertyHasChanged marks the object dirty and rechecks this property's rules. In the
        /// PCore chain, the before-matrix price equals the converted base (no level percentage),
        /// and the store price adds only the core-matrix markup.
        /// </summary>
        public decimal PricePCore
            {
                get { return this._pricePCore; }
                set
                {
                    if (!this._pricePCore.Equals(value))
                    {
                        this._pricePCore = value;
                        PropertyHasChanged("PricePCore");
                    }
                }
            }
        //economic piece value
            public decimal RawConvMfgValuePricePCore { get { return this.ConvMfgValuePrice(this.PricePCore); } }
        //Basic Fixed Cost price 
            public decimal ConvMfgValuePricePCore { get { return this.ConvMfgValuePrice(this.GetBasePCore()); } }
        //PriceLevel Percentage Markup
            public decimal BeforeMatrixPricePCore { get { return this.ConvMfgValuePrice(this.GetBasePCore()); } }
        //PriceLevel Matrix Markup
            public decimal MatrixMarkupPCore { get { return this.CoreMatrixMarkup(this.GetBasePCore()); } }
        //Store Price
            public decimal StorePricePCore { get { return this.BeforeMatrixPricePCore + this.MatrixMarkupPCore; } }

        #endregion

        #region Total Cost
            /// <summary>
            /// Stored total including core; the without-core amount is derived from it.
            /// </summary>
            public decimal PriceTotal
            {
                get
                {
                    return this._priceTotal;
                }
                set
                {
                    if (!this._priceTotal.Equals(value))
                    {
                        this._priceTotal = value;
                        PropertyHasChanged("PriceTotal");
                    }
                }
            }
            /// <summary>
            /// Converts this row's own total, while ConvMfgValuePriceTotal uses base amounts.
            /// </summary>
            public decimal RawConvMfgValuePriceTotal { get { return this.ConvMfgValuePrice(this.PriceTotal); } }
            /// <summary>
            /// Sums parts that were each rounded, so it can differ from converting the total, e.g.
            /// 10.01 and 10.01 over 2 units give 5.00 + 5.00 = 10.00, not 10.01.
            /// </summary>
            public decimal ConvMfgValuePriceTotal { get { return this.ConvMfgValuePriceWOCore + this.ConvMfgValuePricePCore; } }

            /// <summary>
            /// Totals leave SCore out; StorePriceTotal includes the margin markup through
            /// StorePriceWOCore.
            /// </summary>
            public decimal BeforeMatrixPriceTotal { get { return this.BeforeMatrixPriceWOCore + this.BeforeMatrixPricePCore; } }
            public decimal MatrixMarkupTotal { get { return this.MatrixMarkupWOCore + this.MatrixMarkupPCore; } }
            public decimal StorePriceTotal { get { return this.StorePriceWOCore + this.StorePricePCore; } }
        #endregion

        #region SCore Cost
            /// <summary>
            /// Same change tracking and 0.10 minimum rule as PricePCore.
            /// </summary>
            public decimal PriceSCore
            {
                get
                {
                    return this._priceSCore;
                }
                set
                {
                    if (!this._priceSCore.Equals(value))
                    {
                        this._priceSCore = value;
                        PropertyHasChanged("PriceSCore");
                    }
                }
            }
            /// <summary>
            /// Converts this row's own SCore, not the reference level's.
            /// </summary>
            public decimal RawConvMfgValuePriceSCore { get { return this.ConvMfgValuePrice(this.PriceSCore); } }

            /// <summary>
            /// SCore gets no level percentage: its before-matrix price is this same converted base,
            /// and its matrix markup uses the core matrix.
            /// </summary>
            public decimal ConvMfgValuePriceSCore { get { return this.ConvMfgValuePrice(this.GetBaseSCore()); } }
            //PriceLevel Percentage Markup
            public decimal BeforeMatrixPriceSCore { get { return this.ConvMfgValuePrice(this.GetBaseSCore()); } }
            //PriceLevel Matrix Markup
            public decimal MatrixMarkupSCore { get { return this.CoreMatrixMarkup(this.GetBaseSCore()); } }

        //Store Price
            public decimal StorePriceSCore { get { return this.BeforeMatrixPriceSCore + this.MatrixMarkupSCore; } }
        #endregion
        #endregion

        #region Profits Calculation
        /// <summary>
        /// Calculates Margin as diference of pricestore minus cost
        /// </summary>
        public decimal Margin
        {
            get
            {
                // E.g. cost 50 and store price 80 give (80 − 50) / 80 = 0.375; a zero store price
                // returns 0 instead of dividing.
                decimal cost = this.Cost.BeforeMatrixPriceWOCore;
                decimal price = this.StorePriceWOCore;
              
                if (price == 0.00M)

                    return 0.00M;

                return ((price - cost) / price);
            }
        }
        /// <summary>
        /// Calculates Markup as diference of pricestore minus cost
        /// </summary>
        public decimal MarkUp
        {
            get
            {
                // Unlike Margin, the cost here is the cost row's full store price, e.g. 60 against
                // 80 gives 0.333…; either value at zero returns 0.
                decimal cost = this.Cost.StorePriceWOCore;
                decimal price = this.StorePriceWOCore;

                if (cost == 0.00M || price == 0.00M)

                    return 0.00M;

                return ((price - cost) / cost);
            }
        }
        /// <summary>
        /// Calculates Cost of Sales
        /// </summary>
        public decimal COS
        {
            get
            {
                // Cost row's store price over this row's store price, e.g. 60 / 80 = 0.75; a zero
                // price returns 0.
                decimal cost = this.Cost.StorePriceWOCore;
                decimal price = this.StorePriceWOCore;

                if (price == 0.00M)
                    return 0.00M;

                return (cost / price);
            }
        }

        #endregion 
		#region Initialize/Override Methods

        protected override object GetIdValue()
        {
            // The level number is the identity CSLA uses for this object.
            return this._productPricingType;
        }

  		private void AddCustomRules()
        {
            // Each raw amount must be at least 0.10; the constructor runs these rules, so values
            // built with zero amounts start with broken rules.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("PricePCore", 0.10M));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("PriceTotal", 0.10M));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("PriceSCore", 0.10M));
        }



		private void AddCommonRules()
		{
		}

        protected override void AddBusinessRules()
        {
            // Common rules are added before the custom ones; AddCommonRules adds none.
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }
		#endregion

        #region Factory Methods


        /// <summary>
        /// isnew false marks the value old on construction; amounts are taken as given.
        /// </summary>
        internal static ProductPricingValue GetProductPricingValue(bool isnew, int priceleveltype, string pricetypedesc, decimal pricepcore ,decimal pricetotal, decimal pricescore)
        {
            return new ProductPricingValue(isnew, priceleveltype, pricetypedesc, pricepcore, pricetotal, pricescore);
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Fields are set directly, so no change events or dirty marks occur; MarkOld then clears
        /// the new and dirty state for loaded values, and CheckRules runs last so the broken rules
        /// reflect the loaded amounts.
        /// </summary>
        private ProductPricingValue(bool isnew, int priceleveltype, string pricetypedesc, decimal pricepcore, decimal pricetotal, decimal pricescore)
        {
            MarkAsChild();
            this._productPricingType = priceleveltype;
            this._productPricingTypeDesc = pricetypedesc;
            this._priceTotal = pricetotal;
            this._pricePCore = pricepcore;
            this._priceSCore = pricescore;
            if (!isnew)
            {
                MarkOld();
            }
            ValidationRules.CheckRules();
        }

#endregion

        #region Data Access

  
        /// <summary>
        /// Only marks the value old and clean; no data is written.
        /// </summary>
        internal void Update()
        {
            MarkOld();
        }
        #endregion
    }
}
