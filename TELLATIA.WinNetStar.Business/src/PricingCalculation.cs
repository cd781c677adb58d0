/*
 * Holds one pricing option for a document line, with its overrides and resulting price, and saves
 * it through stored procedures inside a SqlTransaction the caller owns. The parent, seen only
 * through IPricingCalculationParent, supplies the id and the enum type written as @Parent_ID and
 * @ParentType. Once InitializeItemPricing has built item prices for a pricing source,
 * CalculateFinalPrice derives a price from the chosen level and the discount. It returns that
 * value without storing it, so a caller must set FinalPrice to keep it. Every property read and
 * write passes CSLA's authorization checks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// PricingCalculation (editable child object).<br />
    /// One way of pricing a document line (the default price level or a promotion), with the price
    /// it gives.
    /// </summary>
    [Serializable]
    public class PricingCalculation : BusinessBase<PricingCalculation>
    {
        #region Enums

        /// <summary>The kind of document line a calculation belongs to.</summary>
        public enum ePricingCalculationParentType
        {
            Service = 1,
            POS = 2,
            WGPOS = 3
        }

        /// <summary>Which part of an item's price a calculation gives.</summary>
        public enum ePricingCalculationPriceType
        {
            /// <summary>
            /// Selects StorePriceWOCore (1) or StorePricePCore (2) in CalculateFinalPrice; this
            /// value is not saved.
            /// </summary>
            WOCore = 1,
            Core = 2
        }

        #endregion

        #region Business Properties and Methods

        private int _pricingcalculationId = 0;
        private string _description = string.Empty;
        /// <summary>
        /// CalculateFinalPrice treats this as a fraction: 0.15 takes 15 percent off.
        /// </summary>
        private decimal _discountOverride = 0;
        private decimal _fixedOverride = 0;
        private bool _isDefault = false;
        private int _priceLevelOverrideID = 0;
        private string _priceLevelOverride = string.Empty;
        private int _pricingSourceOverrideID = 0;
        private string _pricingSourceOverride = string.Empty;
        private decimal _finalPrice = 0;
        private bool _isSelected = false;
        /// <summary>
        /// Never loaded or saved; it stays null until InitializeItemPricing runs, and while it is
        /// null CalculateFinalPrice returns the stored FinalPrice.
        /// </summary>
        private ProductPricingValues _itemPrices = null;

        [System.ComponentModel.DataObjectField(true, true)]
        public int PricingcalculationId
        {
            get
            {
                // With true, a denied read throws instead of returning false; every property below
                // follows the same pattern for reads and writes.
                CanReadProperty("PricingcalculationId", true);
                return _pricingcalculationId;
            }
        }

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
                // Null becomes empty so that neither the Equals comparison nor the database
                // parameter ever sees null.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public decimal DiscountOverride
        {
            get
            {
                CanReadProperty("DiscountOverride", true);
                return _discountOverride;
            }
            set
            {
                CanWriteProperty("DiscountOverride", true);
                if (!_discountOverride.Equals(value))
                {
                    _discountOverride = value;
                    PropertyHasChanged("DiscountOverride");
                }
            }
        }

        public decimal FixedOverride
        {
            get
            {
                CanReadProperty("FixedOverride", true);
                return _fixedOverride;
            }
            set
            {
                CanWriteProperty("FixedOverride", true);
                if (!_fixedOverride.Equals(value))
                {
                    _fixedOverride = value;
                    PropertyHasChanged("FixedOverride");
                }
            }
        }

        public bool IsDefault
        {
            get
            {
                CanReadProperty("IsDefault", true);
                return _isDefault;
            }
            set
            {
                CanWriteProperty("IsDefault", true);
                if (!_isDefault.Equals(value))
                {
                    _isDefault = value;
                    PropertyHasChanged("IsDefault");
                }
            }
        }

        public int PriceLevelOverrideID
        {
            get
            {
                CanReadProperty("PriceLevelOverrideID", true);
                return _priceLevelOverrideID;
            }
            set
            {
                CanWriteProperty("PriceLevelOverrideID", true);
                if (!_priceLevelOverrideID.Equals(value))
                {
                    _priceLevelOverrideID = value;
                    PropertyHasChanged("PriceLevelOverrideID");
                }
            }
        }

        public string PriceLevelOverride
        {
            get
            {
                CanReadProperty("PriceLevelOverride", true);
                return _priceLevelOverride;
            }
            set
            {
                CanWriteProperty("PriceLevelOverride", true);
                if (value == null) value = string.Empty;
                if (!_priceLevelOverride.Equals(value))
                {
                    _priceLevelOverride = value;
                    PropertyHasChanged("PriceLevelOverride");
                }
            }
        }

        public int PricingSourceOverrideID
        {
            get
            {
                CanReadProperty("PricingSourceOverrideID", true);
                return _pricingSourceOverrideID;
            }
            set
            {
                CanWriteProperty("PricingSourceOverrideID", true);
                if (!_pricingSourceOverrideID.Equals(value))
                {
                    _pricingSourceOverrideID = value;
                    PropertyHasChanged("PricingSourceOverrideID");
                }
            }
        }

        public string PricingSourceOverride
        {
            get
            {
                CanReadProperty("PricingSourceOverride", true);
                return _pricingSourceOverride;
            }
            set
            {
                CanWriteProperty("PricingSourceOverride", true);
                if (value == null) value = string.Empty;
                if (!_pricingSourceOverride.Equals(value))
                {
                    _pricingSourceOverride = value;
                    PropertyHasChanged("PricingSourceOverride");
                }
            }
        }

        public decimal FinalPrice
        {
            get
            {
                CanReadProperty("FinalPrice", true);
                return _finalPrice;
            }
            set
            {
                CanWriteProperty("FinalPrice", true);
                if (!_finalPrice.Equals(value))
                {
                    _finalPrice = value;
                    PropertyHasChanged("FinalPrice");
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                CanReadProperty("IsSelected", true);
                return _isSelected;
            }
            set
            {
                CanWriteProperty("IsSelected", true);
                if (!_isSelected.Equals(value))
                {
                    _isSelected = value;
                    PropertyHasChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Prices the item's levels under the pricing source of this calculation, so
        /// CalculateFinalPrice can take the level of PriceLevelOverrideID.
        /// </summary>
        public void InitializeItemPricing(ProductItem item, PriceLevelTypes types, SourcePriceItem pricingsource, decimal numofunitsincost)
        {
            // Each call replaces any earlier item prices, so later level lookups use this set.
            _itemPrices = ProductPricingValues.GetProductPricingValues(item, types, true);
            // Both settings are placed on the new values object before CalculateFinalPrice looks
            // up a level.
            _itemPrices.NumOfPricingUnitsIncludedInCost = numofunitsincost;
            _itemPrices.PricingSource = pricingsource;
        }

        /// <summary>
        /// The store price of the item at PriceLevelOverrideID (without core, or the core alone),
        /// less DiscountOverride as a fraction, rounded to 2 places. A calculation whose item
        /// pricing was not initialized, or whose level the item lacks, keeps its FinalPrice.
        /// </summary>
        public decimal CalculateFinalPrice(ePricingCalculationPriceType pricetype)
        {
            if (_itemPrices == null) return _finalPrice;
            ProductPricingValue level = _itemPrices.GetPricingValue(_priceLevelOverrideID);
            if (level == null) return _finalPrice;
            decimal price = (pricetype == ePricingCalculationPriceType.Core) ? level.StorePricePCore : level.StorePriceWOCore;
            // Worked example: a price of 19.99 with DiscountOverride 0.10 gives 19.99 - 1.999 =
            // 17.991, which rounds to 17.99. Math.Round on a decimal rounds halves to even, so
            // 10.005 becomes 10.00. A discount of 0 returns the price unchanged, and a discount
            // above 1 gives a negative result.
            return Math.Round(price - (price * _discountOverride), 2);
        }

        protected override object GetIdValue()
        {
            // Every new calculation returns 0 here until Insert sets the real id.
            return _pricingcalculationId;
        }

        #endregion

        #region Factory Methods

        internal static PricingCalculation NewPricingCalculation()
        {
            return new PricingCalculation();
        }

        internal static PricingCalculation GetPricingCalculation(SafeDataReader dr)
        {
            return new PricingCalculation(dr);
        }

        private PricingCalculation()
        {
            // This class registers no business rules, so no rule check runs on a new object.
            MarkAsChild();
        }

        private PricingCalculation(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _pricingcalculationId = dr.GetInt32("PricingCalculation_ID");
            _description = dr.GetString("Description");
            _discountOverride = dr.GetDecimal("DiscountOverride");
            _fixedOverride = dr.GetDecimal("FixedOverride");
            _isDefault = dr.GetBoolean("IsDefault");
            _priceLevelOverrideID = dr.GetInt32("PriceLevelOverride_ID");
            _priceLevelOverride = dr.GetString("PriceLevelOverride");
            _pricingSourceOverrideID = dr.GetInt32("PricingSourceOverride_ID");
            _pricingSourceOverride = dr.GetString("PricingSourceOverride");
            _finalPrice = dr.GetDecimal("FinalPrice");
            _isSelected = dr.GetBoolean("IsSelected");
            // No CheckRules call follows because this class adds no rules; MarkOld clears the new
            // and dirty flags, so an unchanged loaded object is skipped on save.
            MarkOld();
        }

        internal void Insert(SqlTransaction tr, IPricingCalculationParent parent)
        {
            // A clean object skips the round trip.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // ADO.NET requires a command on a connection with an open local transaction to
                // carry that transaction, or ExecuteNonQuery throws; setting it also makes the
                // insert commit or roll back with the rest of the caller's work.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPricingCalculation";
                AddParameters(cm, parent);
                // AddWithValue returns the parameter, so its direction is set inline; the seed
                // value 0 is replaced by the procedure's output.
                cm.Parameters.AddWithValue("@NewPricingCalculation_ID", _pricingcalculationId).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // If the procedure leaves the output NULL, this unboxing cast throws and the
                // object stays new.
                _pricingcalculationId = (int)cm.Parameters["@NewPricingCalculation_ID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, IPricingCalculationParent parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePricingCalculation";
                // The key is passed as input first; AddParameters then adds the same parent and
                // field values that Insert sends.
                cm.Parameters.AddWithValue("@PricingCalculation_ID", _pricingcalculationId);
                AddParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm, IPricingCalculationParent parent)
        {
            cm.Parameters.AddWithValue("@Parent_ID", parent.PricingCalculationParentID);
            // The enum is sent as its number; POS, for example, is sent as 2.
            cm.Parameters.AddWithValue("@ParentType", (int)parent.PricingCalculationParentType);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@DiscountOverride", _discountOverride);
            cm.Parameters.AddWithValue("@FixedOverride", _fixedOverride);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@PriceLevelOverride_ID", _priceLevelOverrideID);
            cm.Parameters.AddWithValue("@PriceLevelOverride", _priceLevelOverride);
            cm.Parameters.AddWithValue("@PricingSourceOverride_ID", _pricingSourceOverrideID);
            cm.Parameters.AddWithValue("@PricingSourceOverride", _pricingSourceOverride);
            cm.Parameters.AddWithValue("@FinalPrice", _finalPrice);
            cm.Parameters.AddWithValue("@IsSelected", _isSelected);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // An object that was never saved has no row; after a delete, MarkNew below flags it as
            // new, so a later save would insert it.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // The command is enlisted in the caller's transaction, as in Insert, so the delete
                // rolls back with it.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePricingCalculation";
                cm.Parameters.AddWithValue("@PricingCalculation_ID", _pricingcalculationId);
                cm.ExecuteNonQuery();
            }
            MarkNew();
        }

        #endregion
    }
}
