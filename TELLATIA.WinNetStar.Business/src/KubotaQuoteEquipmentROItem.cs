/*
 * Holds one read-only equipment line of a quote, copied from the current row of a SafeDataReader
 * and exposed through getters that each check CSLA read authorization before returning a field. A
 * loader calls GetKubotaQuoteEquipmentROItem, which runs the private constructor, then Fetch, then
 * FetchObject to fill every field from the row. Nothing on this path advances the reader, so the
 * caller must position it on a row first. Child rows are attached afterwards, one row per call,
 * through LoadChildItem and LoadChildIncentive. Both child lists start empty, so Items and
 * Incentives return a list rather than null even when no child rows are loaded.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Describes an object in the KubotaQuoteEquipment list.
    /// </summary>
    [Serializable]
    public class KubotaQuoteEquipmentROItem : ReadOnlyBase<KubotaQuoteEquipmentROItem>
    {
        #region List
        #region Business Properties
        /// <summary>
        /// Every field below is assigned only in FetchObject, which runs once from the constructor.
        /// There are no setters, so the values stay as they were read.
        /// </summary>
        private int _id;
        private int _ikqQuoteID;
        /// <summary>
        /// String fields start as empty strings so a getter never returns null.
        /// SafeDataReader.GetString also returns an empty string for a database null, so an empty
        /// value and a null column look the same here.
        /// </summary>
        private string _equipmentType = string.Empty;
        private string _kubotaFullModel = string.Empty;
        private bool _isReferenceOnly;
        private string _itemDescription = string.Empty;
        /// <summary>
        /// Numeric and bool fields default to 0 or false, which is also what SafeDataReader returns
        /// for a null column. A stored zero and a null therefore cannot be told apart after
        /// loading.
        /// </summary>
        private decimal _msrp;
        private decimal _sellingPrice;
        private decimal _dealerCost;
        private int _quantity;
        private decimal _discountAmount;
        private string _selectedMarginGroup = string.Empty;
        private decimal _marginPercentage;
        private decimal _overridePrice;
        private decimal _overrideMargin;
        private decimal _marginFromOverridePrice;
        private string _financeProgramId = string.Empty;
        private decimal _rate;
        private bool _isPromotionalRate;
        private bool _hasExtendedWarranty;
        private string _extendedWarrantyId = string.Empty;
        private string _extendedWarrantyPriceCodeId = string.Empty;
        private int _extendedWarrantyHours;
        private int _extendedWarrantyDuration;
        private decimal _extendedWarrantyListPrice;
        private decimal _extendedWarrantySalePrice;
        private string _equipmentId = string.Empty;
        private string _parentEquipmentId = string.Empty;
        private bool _isSubventionFinancingEligible;
        private int _dbsItemId;

        private string _stockNumber = string.Empty;
        private string _serialNumber = string.Empty;
        private string _sapProductType = string.Empty;
        private string _seriesCode = string.Empty;
        private string _baseModel = string.Empty;
        /// <summary>
        /// Created empty with the item, so Incentives is never null. Rows are added only through
        /// LoadChildIncentive.
        /// </summary>
        private KubotaQuoteIncentiveROList _incentives = KubotaQuoteIncentiveROList.NewKubotaQuoteIncentiveROList();
        /// <summary>
        /// Created empty with the item, so Items is never null. Rows are added only through
        /// LoadChildItem.
        /// </summary>
        private KubotaQuoteItemROList _items = KubotaQuoteItemROList.NewKubotaQuoteItemROList();
        
        /// <summary>
        /// Marks Id as the primary key and identity column for data-binding tools. GetIdValue
        /// returns the same field.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // With throwOnFalse set to true, CanReadProperty throws a security exception when
                // reading is denied instead of returning false. AddAuthorizationRules registers no
                // roles, so under CSLA's defaults the read is allowed. Every getter in this class
                // uses this pattern, and the string passed must match the property name for any
                // rule to apply.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public int IkqQuoteID
        {
            get
            {
                CanReadProperty("IkqQuoteID", true);
                return _ikqQuoteID;
            }
        }
        public string EquipmentType
        {
            get
            {
                CanReadProperty("EquipmentType", true);
                return _equipmentType;
            }
        }

        public string KubotaFullModel
        {
            get
            {
                CanReadProperty("KubotaFullModel", true);
                return _kubotaFullModel;
            }
        }
        public bool IsReferenceOnly
        {
            get
            {
                CanReadProperty("IsReferenceOnly", true);
                return _isReferenceOnly;
            }

        }
        public string ItemDescription
        {
            get
            {
                CanReadProperty("ItemDescription", true);
                return _itemDescription ;
            }

        }
        public decimal Msrp
        {
            get
            {
                CanReadProperty("Msrp", true);
                return _msrp;
            }
        }
        public decimal SellingPrice
        {
            get
            {
                CanReadProperty("SellingPrice", true);
                return _sellingPrice;
            }
        }
        public decimal DealerCost
        {
            get
            {
                CanReadProperty("DealerCost", true);
                return _dealerCost;
            }
        }
        public int Quantity
        {
            get
            {
                CanReadProperty("Quantity", true);
                return _quantity;
            }
        }
        public decimal DiscountAmount
        {
            get
            {
                CanReadProperty("DiscountAmount", true);
                return _discountAmount ;
            }
        }
        public string SelectedMarginGroup
        {
            get
            {
                CanReadProperty("SelectedMarginGroup", true);
                return _selectedMarginGroup;
            }
        }
        public decimal MarginPercentage
        {
            get
            {
                CanReadProperty("MarginPercentage", true);
                return _marginPercentage;
            }
        }
        

        public decimal OverridePrice
        {
            get
            {
                CanReadProperty("OverridePrice", true);
                return _overridePrice;
            }

        }

        public decimal OverrideMargin
        {
            get
            {
                CanReadProperty("OverrideMargin", true);
                return _overrideMargin;
            }

        }
        public decimal MarginFromOverridePrice
        {
            get
            {
                CanReadProperty("MarginFromOverridePrice", true);
                return _marginFromOverridePrice;
            }
        }
        public string FinanceProgramId
        {
            get
            {
                CanReadProperty("FinanceProgramId", true);
                return _financeProgramId;
            }
        }
        public decimal  Rate
        {
            get
            {
                CanReadProperty("Rate", true);
                return _rate;
            }
        }
        public bool IsPromotionalRate
        {
            get
            {
                CanReadProperty("IsPromotionalRate", true);
                return _isPromotionalRate;
            }
        }
        public bool HasExtendedWarranty
        {
            get
            {
                CanReadProperty("HasExtendedWarranty", true);
                return _hasExtendedWarranty;
            }
        }
        public string ExtendedWarrantyId
        {
            get
            {
                CanReadProperty("ExtendedWarrantyId", true);
                return _extendedWarrantyId;
            }
        }
        public string ExtendedWarrantyPriceCodeId
        {
            get
            {
                CanReadProperty("ExtendedWarrantyPriceCodeId", true);
                return _extendedWarrantyPriceCodeId;
            }
        }
        public int ExtendedWarrantyHours
        {
            get
            {
                CanReadProperty("ExtendedWarrantyHours", true);
                return _extendedWarrantyHours;
            }
        }
        public int ExtendedWarrantyDuration
        {
            get
            {
                CanReadProperty("ExtendedWarrantyDuration", true);
                return _extendedWarrantyDuration;
            }
        }

        public decimal  ExtendedWarrantyListPrice
        {
            get
            {
                CanReadProperty("ExtendedWarrantyListPrice", true);
                return _extendedWarrantyListPrice;
            }
        }
        public decimal  ExtendedWarrantySalePrice
        {
            get
            {
                CanReadProperty("ExtendedWarrantySalePrice", true);
                return _extendedWarrantySalePrice;
            }
        }
        public string EquipmentId
        {
            get
            {
                CanReadProperty("EquipmentId", true);
                return _equipmentId;
            }
        }
        public string ParentEquipmentId
        {
            get
            {
                CanReadProperty("ParentEquipmentId", true);
                return _parentEquipmentId;
            }
        }

        public bool IsSubventionFinancingEligible
        {
            get
            {
                CanReadProperty("IsSubventionFinancingEligible", true);
                return _isSubventionFinancingEligible;
            }

        }
        public int DbsItemId
        {
            get
            {
                CanReadProperty("DbsItemId", true);
                return _dbsItemId;
            }

        }
        public string StockNumber
        {
            get
            {
                CanReadProperty("StockNumber", true);
                return _stockNumber;
            }
        }

        public string SerialNumber
        {
            get
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
        }

        public string SapProductType
        {
            get
            {
                CanReadProperty("SapProductType", true);
                return _sapProductType;
            }
        }

        public string SeriesCode
        {
            get
            {
                CanReadProperty("SeriesCode", true);
                return _seriesCode;
            }
        }

        public string BaseModel
        {
            get
            {
                CanReadProperty("BaseModel", true);
                return _baseModel;
            }
        }
        #endregion

        #region Child Lists
		
		public KubotaQuoteIncentiveROList Incentives
        {
            get
            {
                CanReadProperty("Incentives", true);
                return _incentives;
            }
        }

		public KubotaQuoteItemROList Items
        {
            get
            {
                CanReadProperty("Items", true);
                return _items;
            }
        }
		#endregion

        #endregion

        #region Business Methods

        /// <summary>
        /// CSLA's ReadOnlyBase uses this value for Equals, GetHashCode and ToString. Two items with
        /// the same ID therefore compare equal even if their other fields differ.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// No roles are added here, so the CanReadProperty checks in the getters find no
        /// restriction for any property.
        /// </summary>
        protected override void AddAuthorizationRules()
        {

        }

        #endregion

        #region Data Access

        // called to create a ROItem from data access
        internal static KubotaQuoteEquipmentROItem GetKubotaQuoteEquipmentROItem(SafeDataReader dr)
        {
            // Builds one item from the reader's current row. KubotaQuoteEquipmentROList.Fetch
            // calls this for each row, and KubotaQuoteROItem.LoadEquipmentChild calls it for a
            // single row.
            return new KubotaQuoteEquipmentROItem(dr);
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Private, so items can only be built from a reader through the factory above. The reader
        /// must already be on a row, because Fetch reads without calling Read.
        /// </summary>
        private KubotaQuoteEquipmentROItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion //constructors

        #region List, Object and Child Fetch Methods

        internal void LoadChildItem(SafeDataReader dr)
        {
            // The three calls must stay in this order. PrepareForInsert(true) opens the list for
            // adding, AddOnFetch adds exactly one child built from the reader's current row, and
            // PrepareForInsert(false) closes the list again. The caller advances the reader and
            // calls this once per item row.
            _items.PrepareForInsert(true);
            _items.AddOnFetch(dr);  // add the item
            _items.PrepareForInsert(false);

        }


        internal void LoadChildIncentive(SafeDataReader dr)
        {
            // KubotaQuoteIncentiveROList.PrepareForInsert(true) clears IsReadOnly so Add is
            // accepted. AddOnFetch then builds one incentive from the current row without moving
            // the reader, and PrepareForInsert(false) makes the list read-only again. Call once
            // per incentive row.
            _incentives.PrepareForInsert(true);
            _incentives.AddOnFetch(dr);  // add the item
            _incentives.PrepareForInsert(false);

        }

        /// <summary>
        /// Loads an individual equipment line from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // load list fields

            FetchObject(dr);


        }
        /// <summary>
        /// Copies each column of the current row by name into its field. A column missing from the
        /// result set makes its read throw. A null value becomes an empty string, 0 or false
        /// through SafeDataReader. The reader is not moved, so the caller still controls which row
        /// comes next.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // The column is named ID, while the property and field use Id.
            _id = dr.GetInt32("ID");
            _ikqQuoteID = dr.GetInt32("IkqQuoteID");
            _equipmentType = dr.GetString("EquipmentType");
            _kubotaFullModel = dr.GetString("KubotaFullModel");
            _isReferenceOnly = dr.GetBoolean("IsReferenceOnly");
            _itemDescription = dr.GetString("ItemDescription");
            _msrp = dr.GetDecimal("MSRP");
            _sellingPrice = dr.GetDecimal("SellingPrice");
            _dealerCost = dr.GetDecimal("DealerCost");
            _quantity = dr.GetInt32("Quantity");
            _discountAmount = dr.GetDecimal("DiscountAmount");
            _selectedMarginGroup = dr.GetString("SelectedMarginGroup");
            _marginPercentage = dr.GetDecimal("MarginPercentage");
            _overridePrice = dr.GetDecimal("OverridePrice");
            _overrideMargin = dr.GetDecimal("OverrideMargin");
            _marginFromOverridePrice = dr.GetDecimal("MarginFromOverridePrice");
            _financeProgramId = dr.GetString("FinanceProgramId");
            _rate = dr.GetDecimal("Rate");
            _isPromotionalRate = dr.GetBoolean("IsPromotionalRate");
            _hasExtendedWarranty = dr.GetBoolean("HasExtendedWarranty");
            _extendedWarrantyId = dr.GetString("ExtendedWarrantyId");
            _extendedWarrantyPriceCodeId = dr.GetString("ExtendedWarrantyPriceCodeId");
            _extendedWarrantyHours = dr.GetInt32("ExtendedWarrantyHours");
            _extendedWarrantyDuration = dr.GetInt32("ExtendedWarrantyDuration");
            _extendedWarrantyListPrice = dr.GetDecimal("ExtendedWarrantyListPrice");
            _extendedWarrantySalePrice = dr.GetDecimal("ExtendedWarrantySalePrice");
            _equipmentId = dr.GetString("EquipmentId");
            _parentEquipmentId = dr.GetString("ParentEquipmentId");
            _isSubventionFinancingEligible = dr.GetBoolean("IsSubventionFinancingEligible");
            _dbsItemId = dr.GetInt32("DbsItemId");
            _stockNumber = dr.GetString("StockNumber");
            _serialNumber = dr.GetString("SerialNumber");
            _sapProductType = dr.GetString("SapProductType");
            _seriesCode = dr.GetString("SeriesCode");
            _baseModel = dr.GetString("BaseModel");
        }

        private void FetchChildren(SafeDataReader dr)
        {
             
          }

        #endregion
    }
     }
