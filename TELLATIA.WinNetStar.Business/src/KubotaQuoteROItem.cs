/*
 * Holds one read-only quote header and four child lists for equipment, trade-ins, taxes and
 * events. The header carries dealer, salesperson, customer, ship-to and bill-to address, pricing,
 * finance and total values, all read from the current row of a SafeDataReader.
 * GetKubotaQuoteROItem runs the private constructor, which calls Fetch and then FetchObject to
 * copy the row into fields; nothing on this path advances the reader. The child lists start empty
 * and are filled afterwards, one row per call, through LoadEquipmentChild, LoadTradeInChild,
 * LoadTaxChild and LoadEventChild. Each of those opens its list, adds one item and closes it
 * again. Every getter checks CSLA read authorization before returning its field.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Kubota Quote ROI
    /// </summary>
    [Serializable]
    public class KubotaQuoteROItem : ReadOnlyBase<KubotaQuoteROItem>
    {
        #region List

        /// <summary>
        /// All header fields are set only in FetchObject, which runs once from the constructor.
        /// There are no setters, so the values stay as they were read.
        /// </summary>
        private int _id;
        private int _ikqQuoteID;
        /// <summary>
        /// String fields start as empty strings so getters never return null.
        /// SafeDataReader.GetString also maps a database null to an empty string.
        /// </summary>
        private string _dealerCode = string.Empty;
        private string _dealerName = string.Empty;
        /// <summary>
        /// SmartDate(false) sets EmptyIsMin to false, so an empty date is treated as the largest
        /// date rather than the smallest. FetchObject passes this flag back to GetSmartDate, so a
        /// null DateCreated column keeps the same meaning.
        /// </summary>
        private SmartDate _dateCreated = new SmartDate(false);  // not EmptyIsMin
        private string _quoteSourceCode = string.Empty;
        private string _salespersonID = string.Empty;
        private string _salespersonFirstName = string.Empty;
        private string _salespersonLastName = string.Empty;
        /// <summary>
        /// Same empty-date rule as _dateCreated. FetchObject reads the flag from this field when
        /// loading PriceEffectivedate.
        /// </summary>
        private SmartDate _priceEffectivedate = new SmartDate(false); // not EmptyIsMin
        private string _quoteStatusCode = string.Empty;
        /// <summary>
        /// Money, count and ID fields default to 0, which is also what SafeDataReader returns for a
        /// null column. A missing amount therefore reads as zero.
        /// </summary>
        private decimal _quoteNetSumBeforeTax;
        private decimal _quoteMSRPSum;
        private int _ikqCustomerId;
        private int _dbsCustomerId;
        private string _showroomCustomerId = string.Empty;
        private string _customerCompanyName = string.Empty;
        private string _contactFirstName = string.Empty;
        private string _contactLastName = string.Empty;
        private string _contactPhoneNumber1 = string.Empty;
        private string _contactPhoneType1 = string.Empty;
        private string _contactPhoneNum2 = string.Empty;
        private string _contactPhoneType2 = string.Empty;
        private string _emailAddress = string.Empty;
        private string _shipToAddressLine1 = string.Empty;
        private string _shipToAddressLine2 = string.Empty;
        private string _shipToCity = string.Empty;
        private string _shipToStateCode = string.Empty;
        private string _shipToPostalCode = string.Empty;
        private string _billToAddressLine1 = string.Empty;
        private string _billToAddressLine2 = string.Empty;
        private string _billToCity = string.Empty;
        private string _billToStateCode = string.Empty;
        private string _billToPostalCode = string.Empty;
        private string _customerType = string.Empty;
        private string _customerTypeDescription = string.Empty;
        private string _pricingMethodType = string.Empty;
        private string _marginType = string.Empty;
        private decimal _selectedMarginMinPrice;
        /// <summary>
        /// The field and property name are used exactly as written, with this capitalization, and
        /// the column read in FetchObject has the same spelling.
        /// </summary>
        private decimal _selectedMarginMAxPrice;
        private decimal _marginPercentage;
        private decimal _discountPercentage;
        private int _financeMonths;
        private string _financeType = string.Empty;
        private decimal _freightAmount;
        private string _deliveryString = string.Empty;
        private decimal _taxableTotal;
        private decimal _totalTaxAmount;
        private decimal _quoteNetSumAfterTax;
        private decimal _depositAmount;
        /// <summary>
        /// Each child list is created empty here, so its getter returns an empty list, not null,
        /// when no child rows are loaded. Only the matching Load...Child method adds rows
        /// afterwards.
        /// </summary>
        private KubotaQuoteEquipmentROList _equipment = KubotaQuoteEquipmentROList.NewKubotaQuoteEquipmentROList();
        private KubotaQuoteTaxROList _taxes = KubotaQuoteTaxROList.NewKubotaQuoteTaxROList();
        private KubotaQuoteTradeInROList _tradeIns = KubotaQuoteTradeInROList.NewKubotaQuoteTradeInROList();
        private KubotaQuoteEventROList _events = KubotaQuoteEventROList.NewKubotaQuoteEventROList();
        
        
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
                // reading is denied instead of returning false. No rules are added in
                // AddAuthorizationRules, so under CSLA's defaults the read is allowed. Every
                // getter here follows this pattern, with the property's own name as the key.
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
        public string DealerCode
        {
            get
            {
                CanReadProperty("DealerCode", true);
                return _dealerCode;
            }
        }

        public string DealerName
        {
            get
            {
                CanReadProperty("DealerName", true);
                return _dealerName;
            }
        }

        public DateTime DateCreated
        {
            get
            {
                CanReadProperty("DateCreated", true);
                // For an empty date this returns SmartDate's empty value. Because EmptyIsMin is
                // false, that value is DateTime.MaxValue, so a quote with no creation date shows
                // the latest possible date unless callers check for it or use DateCreatedString.
                return _dateCreated.Date;
            }
        }

        public string DateCreatedString
        {
            get
            {
                CanReadProperty("DateCreatedString", true);
                // SmartDate.Text returns an empty string for an empty date and the formatted date
                // otherwise. That makes it the value to show in a display, where DateTime.MaxValue
                // would be misleading.
                return _dateCreated.Text;
            }
        }
        public string QuoteSourceCode
        {
            get
            {
                CanReadProperty("QuoteSourceCode", true);
                return _quoteSourceCode;
            }

        }

        public string SalespersonID
        {
            get
            {
                CanReadProperty("SalespersonID", true);
                return _salespersonID;
            }

        }

        public string SalespersonFirstName
        {
            get
            {
                CanReadProperty("SalespersonFirstName", true);
                return _salespersonFirstName;
            }

        }
        public string SalespersonLastName
        {
            get
            {
                CanReadProperty("SalespersonLastName", true);
                return _salespersonLastName;
            }

        }

        public DateTime PriceEffectivedate
        {
            get
            {
                CanReadProperty("PriceEffectivedate", true);
                // Same rule as DateCreated: an unset price date comes back as DateTime.MaxValue.
                return _priceEffectivedate.Date;
            }
        }

        public string PriceEffectivedateString
        {
            get
            {
                CanReadProperty("PriceEffectivedateString", true);
                // Empty string when no price date was stored, otherwise the formatted date.
                return _priceEffectivedate.Text;
            }
        }

        public string QuoteStatusCode
        {
            get
            {
                CanReadProperty("QuoteStatusCode", true);
                return _quoteStatusCode;
            }
        }
        public decimal QuoteNetSumBeforeTax
        {
            get
            {
                CanReadProperty("QuoteNetSumBeforeTax", true);
                return _quoteNetSumBeforeTax;
            }
        }
        public decimal QuoteMSRPSum
        {
            get
            {
                CanReadProperty("QuoteMSRPSum", true);
                return _quoteMSRPSum;
            }
        }
        public int IkqCustomerId
        {
            get
            {
                CanReadProperty("IkqCustomerId", true);
                return _ikqCustomerId;
            }
        }
        public int DbsCustomerId
        {
            get
            {
                CanReadProperty("DbsCustomerId", true);
                return _dbsCustomerId;
            }
        }
        public string ShowroomCustomerId
        {
            get
            {
                CanReadProperty("ShowroomCustomerId", true);
                return _showroomCustomerId;
            }
        }
        public string CustomerCompanyName
        {
            get
            {
                CanReadProperty("CustomerCompanyName", true);
                return _customerCompanyName;
            }
        }
        public string ContactFirstName
        {
            get
            {
                CanReadProperty("ContactFirstName", true);
                return _contactFirstName;
            }

        }
        public string ContactLastName
        {
            get
            {
                CanReadProperty("ContactLastName", true);
                return _contactLastName;
            }

        }
        public string ContactPhoneNumber1
        {
            get
            {
                CanReadProperty("ContactPhoneNumber1", true);
                return _contactPhoneNumber1;
            }
        }
        public string ContactPhoneType1
        {
            get
            {
                CanReadProperty("ContactPhoneType1", true);
                return _contactPhoneType1;
            }
        }
        public string ContactPhoneNum2
        {
            get
            {
                CanReadProperty("ContactPhoneNum2", true);
                return _contactPhoneNum2;
            }
        }
        public string ContactPhoneType2
        {
            get
            {
                CanReadProperty("ContactPhoneType2", true);
                return _contactPhoneType2;
            }
        }
        public string EmailAddress
        {
            get
            {
                CanReadProperty("EmailAddress", true);
                return _emailAddress;
            }
        }
        public string ShipToAddressLine1
        {
            get
            {
                CanReadProperty("ShipToAddressLine1", true);
                return _shipToAddressLine1;
            }
        }
        public string ShipToAddressLine2
        {
            get
            {
                CanReadProperty("ShipToAddressLine2", true);
                return _shipToAddressLine2;
            }
        }
        public string ShipToCity
        {
            get
            {
                CanReadProperty("ShipToCity", true);
                return _shipToCity;
            }
        }
        public string ShipToStateCode
        {
            get
            {
                CanReadProperty("ShipToStateCode", true);
                return _shipToStateCode;
            }
        }
        public string ShipToPostalCode
        {
            get
            {
                CanReadProperty("ShipToPostalCode", true);
                return _shipToPostalCode;
            }
        }
        public string BillToAddressLine1
        {
            get
            {
                CanReadProperty("BillToAddressLine1", true);
                return _billToAddressLine1;
            }
        }
        public string BillToAddressLine2
        {
            get
            {
                CanReadProperty("BillToAddressLine2", true);
                return _billToAddressLine2;
            }
        }
        public string BillToCity
        {
            get
            {
                CanReadProperty("BillToCity", true);
                return _billToCity;
            }
        }
        public string BillToStateCode
        {
            get
            {
                CanReadProperty("BillToStateCode", true);
                return _billToStateCode;
            }
        }
        public string BillToPostalCode
        {
            get
            {
                CanReadProperty("BillToPostalCode", true);
                return _billToPostalCode;
            }
        }
        public string CustomerType
        {
            get
            {
                CanReadProperty("CustomerType", true);
                // Filled from the CustomerTypeCode column, not from a column named CustomerType.
                return _customerType;
            }
        }
        public string CustomerTypeDescription
        {
            get
            {
                CanReadProperty("CustomerTypeDescription", true);
                return _customerTypeDescription;
            }
        }
        public string PricingMethodType
        {
            get
            {
                CanReadProperty("PricingMethodType", true);
                return _pricingMethodType;
            }
        }
        public string MarginType
        {
            get
            {
                CanReadProperty("MarginType", true);
                return _marginType;
            }
        }
        public decimal SelectedMarginMinPrice
        {
            get
            {
                CanReadProperty("SelectedMarginMinPrice", true);
                return _selectedMarginMinPrice;
            }
        }
        public decimal SelectedMarginMAxPrice
        {
            get
            {
                CanReadProperty("SelectedMarginMAxPrice", true);
                return _selectedMarginMAxPrice;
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
        public decimal DiscountPercentage
        {
            get
            {
                CanReadProperty("DiscountPercentage", true);
                return _discountPercentage;
            }
        }
        public int FinanceMonths
        {
            get
            {
                CanReadProperty("FinanceMonths", true);
                return _financeMonths;
            }
        }
        public string FinanceType
        {
            get
            {
                CanReadProperty("FinanceType", true);
                // Filled from the FinanceTypeCode column, not from a column named FinanceType.
                return _financeType;
            }
        }

        public decimal FreightAmount
        {
            get
            {
                CanReadProperty("FreightAmount", true);
                return _freightAmount;
            }
        }
        public string DeliveryString
        {
            get
            {
                CanReadProperty("DeliveryString", true);
                return _deliveryString;
            }
        }


        public decimal TaxableTotal
        {
            get
            {
                CanReadProperty("TaxableTotal", true);
                return _taxableTotal;
            }
        }
        public decimal TotalTaxAmount
        {
            get
            {
                CanReadProperty("TotalTaxAmount", true);
                return _totalTaxAmount;
            }
        }
        public decimal QuoteNetSumAfterTax
        {
            get
            {
                CanReadProperty("QuoteNetSumAfterTax", true);
                return _quoteNetSumAfterTax;
            }
        }
        public decimal DepositAmount
        {
            get
            {
                CanReadProperty("DepositAmount", true);
                return _depositAmount;
            }
        }
        public KubotaQuoteEquipmentROList Equipment
        {
            get
            {
                CanReadProperty("Equipment",true);
                // Returns the list that LoadEquipmentChild adds to. It may be empty, but it is not
                // null, because of the field initializer.
                return _equipment;
            }
        }
        public KubotaQuoteTaxROList Taxes
        {
            get
            {
                CanReadProperty("Taxes", true);
                return _taxes;
            }
        }
        public KubotaQuoteTradeInROList TradeIns
        {
            get
            {
                CanReadProperty("TradeIns", true);
                return _tradeIns;
            }
        }
        public KubotaQuoteEventROList Events
        {
            get
            {
                CanReadProperty("Events", true);
                return _events;
            }
        }
        #endregion


        #region Business Methods

        /// <summary>
        /// CSLA's ReadOnlyBase uses this value for Equals, GetHashCode and ToString. Two quotes
        /// with the same ID compare equal even if other fields differ.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// No roles are registered, so the CanReadProperty checks in the getters find no
        /// restriction.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Data Access

        // called to create a ROItem from data access
        internal static KubotaQuoteROItem GetKubotaQuoteROItem
            (SafeDataReader dr)
        {
            // Builds a quote header from the reader's current row. The child lists stay empty
            // until the Load...Child methods are called.
            return new KubotaQuoteROItem(dr);
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Private, so a quote can only be built from a reader through the factory above. The
        /// reader must already be on the header row.
        /// </summary>
        private KubotaQuoteROItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion


        #region List and Object Fetch Methods

        internal void LoadEquipmentChild(SafeDataReader dr)
        {
            // KubotaQuoteEquipmentROList.PrepareForInsert(true) clears IsReadOnly so Add is
            // accepted, and the call after the Add sets IsReadOnly back. The item is built from
            // the reader's current row, so the caller advances the reader and calls this once per
            // equipment row.
            _equipment.PrepareForInsert(true);  // allow bypass readonly
            // After it is added, an equipment line can be found again with Equipment.FindById. Its
            // own item and incentive rows can then be attached through LoadChildItem and
            // LoadChildIncentive.
            _equipment.Add(KubotaQuoteEquipmentROItem.GetKubotaQuoteEquipmentROItem(dr));

            _equipment.PrepareForInsert(false); // put back to readonly

        }
        internal void LoadTradeInChild(SafeDataReader dr)
        {
            // Same open, add and close order as LoadEquipmentChild, around one trade-in built from
            // the current row. The three calls must stay in this order.
            _tradeIns.PrepareForInsert(true);  // allow bypass readonly
            _tradeIns.Add(KubotaQuoteTradeInROItem.GetKubotaQuoteTradeInROItem(dr));
            _tradeIns.PrepareForInsert(false); // put back to readonly

        }

        internal void LoadTaxChild(SafeDataReader dr)
        {
            // Same order as the other loaders, around one tax row built from the reader's current
            // row. Call once per tax row.
            _taxes.PrepareForInsert(true);  // allow bypass readonly
            _taxes.Add(KubotaQuoteTaxROItem.GetKubotaQuoteTaxROItem(dr));
            _taxes.PrepareForInsert(false); // put back to readonly

        }

        internal void LoadEventChild(SafeDataReader dr)
        {
            // Same order as the other loaders, around one event built from the current row. The
            // reader is not advanced here.
            _events.PrepareForInsert(true);  // allow bypass readonly
            _events.Add(KubotaQuoteEventROItem.GetKubotaQuoteEventROItem(dr));
            _events.PrepareForInsert(false); // put back to readonly

        }


        /// <summary>
        /// Loads an individual quote from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // load list fields

            FetchObject(dr);


        }
        /// <summary>
        /// Copies the current row into fields by column name. A column missing from the result set
        /// makes its read throw. Null values become empty strings, zero, false or an empty
        /// SmartDate.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {

            // The column is named ID, while the property and field use Id.
            _id = dr.GetInt32("ID");
            _ikqQuoteID = dr.GetInt32("IkqQuoteID");
            _dealerCode = dr.GetString("DealerCode");
            _dealerName = dr.GetString("DealerName");
            // _dateCreated.EmptyIsMin is still false from the field initializer. Passing it here
            // keeps the empty-date rule when a null DateCreated is read.
            _dateCreated = dr.GetSmartDate("DateCreated", _dateCreated.EmptyIsMin);
            _quoteSourceCode = dr.GetString("QuoteSourceCode");
            _salespersonID = dr.GetString("SalespersonID");
            _salespersonFirstName = dr.GetString("SalespersonFirstName");
            _salespersonLastName = dr.GetString("SalespersonLastName");
            // Passes the flag from the initializer in the same way, so an empty price date keeps
            // being treated as the maximum date.
            _priceEffectivedate = dr.GetSmartDate("PriceEffectivedate", _priceEffectivedate.EmptyIsMin);
            _quoteStatusCode = dr.GetString("QuoteStatusCode");
            _quoteNetSumBeforeTax = dr.GetDecimal("QuoteNetSumBeforeTax");
            _quoteMSRPSum = dr.GetDecimal("QuoteMSRPSum");
            _ikqCustomerId = dr.GetInt32("IkqCustomerId");
            _dbsCustomerId = dr.GetInt32("DbsCustomerId");
            _showroomCustomerId = dr.GetString("ShowroomCustomerId");
            _customerCompanyName = dr.GetString("CustomerCompanyName");
            _contactFirstName = dr.GetString("ContactFirstName");
            _contactLastName = dr.GetString("ContactLastName");
            _contactPhoneNumber1 = dr.GetString("ContactPhoneNumber1");
            _contactPhoneType1 = dr.GetString("ContactPhoneType1");
            _contactPhoneNum2 = dr.GetString("ContactPhoneNum2");
            _contactPhoneType2 = dr.GetString("ContactPhoneType2");
            _emailAddress = dr.GetString("EmailAddress");
            _shipToAddressLine1 = dr.GetString("ShipToAddressLine1");
            _shipToAddressLine2 = dr.GetString("ShipToAddressLine2");
            _shipToCity = dr.GetString("ShipToCity");
            _shipToStateCode = dr.GetString("ShipToStateCode");
            _shipToPostalCode = dr.GetString("ShipToPostalCode");
            _billToAddressLine1 = dr.GetString("BillToAddressLine1");
            _billToAddressLine2 = dr.GetString("BillToAddressLine2");
            _billToCity = dr.GetString("BillToCity");
            _billToStateCode = dr.GetString("BillToStateCode");
            _billToPostalCode = dr.GetString("BillToPostalCode");
            // The column is CustomerTypeCode. The field and property drop the Code suffix.
            _customerType = dr.GetString("CustomerTypeCode");
            _customerTypeDescription = dr.GetString("CustomerTypeDescription");
            _pricingMethodType = dr.GetString("PricingMethodType");
            _marginType = dr.GetString("MarginType");
            _selectedMarginMinPrice = dr.GetDecimal("SelectedMarginMinPrice");
            _selectedMarginMAxPrice = dr.GetDecimal("SelectedMarginMAxPrice");
            _marginPercentage = dr.GetDecimal("MarginPercentage");
            _discountPercentage = dr.GetDecimal("DiscountPercentage");
            _financeMonths = dr.GetInt32("FinanceMonths");
            // The column is FinanceTypeCode. The field and property drop the Code suffix.
            _financeType = dr.GetString("FinanceTypeCode");
            _freightAmount = dr.GetDecimal("FreightAmount");
            _deliveryString = dr.GetString("DeliveryString");
            _taxableTotal = dr.GetDecimal("TaxableTotal");
            _totalTaxAmount = dr.GetDecimal("TotalTaxAmount");
            _quoteNetSumAfterTax = dr.GetDecimal("QuoteNetSumAfterTax");
            _depositAmount = dr.GetDecimal("DepositAmount");

        }
        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            _equipment = KubotaQuoteEquipmentROList.GetKubotaQuoteEquipmentROList(dr);

            dr.NextResult();
            _tradeIns = KubotaQuoteTradeInROList.GetKubotaQuoteTradeInROList(dr);

            dr.NextResult();
            _taxes = KubotaQuoteTaxROList.GetKubotaQuoteTaxROList(dr);

            dr.NextResult();
            _events = KubotaQuoteEventROList.GetKubotaQuoteEventROList(dr);
        }
        #endregion

	}

}
