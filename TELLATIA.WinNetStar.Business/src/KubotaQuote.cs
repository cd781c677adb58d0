/*
 * Holds one sales quote as an editable CSLA business object: dealer, salesperson, customer,
 * address, pricing, finance and tax fields, plus four child collections. Callers get instances
 * only through the static factories, which go through the CSLA DataPortal into the DataPortal_
 * methods. A fetch reads one reader with several result sets in a fixed order, filling the quote's
 * own fields first and then each child collection. Insert and update write the quote row first and
 * then pass the same open connection and this object to each child collection, all inside one
 * transaction scope. Property setters turn null strings into empty ones, mark the object dirty and
 * re-run the 255-character length rules.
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
	/// Serializable so the CSLA DataPortal can copy the whole object graph, children included,
	/// between client and server. BusinessBase supplies the dirty, new and deleted state, the
	/// validation rule engine and the Save workflow that the overrides below hook into.
	/// </summary>
	[Serializable()]
	public class KubotaQuote : BusinessBase<KubotaQuote>
	{
		#region Business Properties

		/// <summary>
		/// Primary key of the quote row. It stays 0 for a new object until ExecuteInsert reads the
		/// key back from the output parameter, and FetchObject sets it on load. It has no setter,
		/// so nothing else changes it.
		/// </summary>
		private Int32 _id = 0;
        /// <summary>
        /// Saved as-is even when 0, unlike most numeric fields below, which are written as NULL
        /// when zero.
        /// </summary>
        private Int32 _ikqQuoteID = 0;
        /// <summary>
        /// Every string field starts as string.Empty, and the setters turn null into empty too, so
        /// none is ever null. The insert and update code relies on this when it calls .Length, and
        /// NameString relies on it when it calls .Trim().
        /// </summary>
        private string _dealerCode = string.Empty;
        private string _dealerName = string.Empty;
        /// <summary>
        /// SmartDate(false) sets EmptyIsMin to false, so an empty date is treated as
        /// DateTime.MaxValue rather than MinValue. The same flag is passed back in when the date is
        /// read from the database, so an empty date keeps that meaning after a round trip.
        /// </summary>
        private SmartDate _dateCreated = new SmartDate(false);
        private string _quoteSourceCode = string.Empty;
        private string _salespersonID = string.Empty;
        private string _salespersonFirstName = string.Empty;
        private string _salespersonLastName = string.Empty;
        private SmartDate _priceEffectivedate = new SmartDate(false);
        private string _quoteStatusCode = string.Empty;
        /// <summary>
        /// Decimal and Int32 fields default to 0. The insert and update parameter code treats 0 as
        /// "no value" and writes NULL for it.
        /// </summary>
        private decimal _quoteNetSumBeforeTax = 0;
        private decimal _quoteMSRPSum = 0;
        private Int32 _ikqCustomerId = 0;
        private Int32 _dbsCustomerId = 0;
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
        /// <summary>
        /// The capital A in the MAx field name matches the property, the reader column and the
        /// stored procedure parameter. All four spellings must change together.
        /// </summary>
        private decimal _selectedMarginMinPrice = 0;
        private decimal _selectedMarginMAxPrice = 0;
        private decimal _marginPercentage = 0;
        private decimal _discountPercentage = 0;
        private Int32 _financeMonths = 0;
        private string _financeType = string.Empty;
        private decimal _freightAmount = 0;
        private string _deliveryString = string.Empty;
        private decimal _taxableTotal = 0;
        private decimal _totalTaxAmount = 0;
        private decimal _quoteNetSumAfterTax = 0;
        private decimal _depositAmount = 0;
        /// <summary>
        /// Display name for the customer. If the company name is blank or only whitespace, it is
        /// the contact's first and last name joined by a space; otherwise it is the company name.
        /// For example, a company of "  " with names "X" and "Y" gives "X Y". It reads the fields
        /// directly, so it skips the CanReadProperty checks that the other getters make.
        /// </summary>
        public string NameString
        {
            get
            {
                if (_customerCompanyName.Trim() == string.Empty)
                    return _contactFirstName + " " + _contactLastName;
                else
                    return _customerCompanyName;
            }
        }
        /// <summary>
        /// The counterpart to NameString. When a company name is present, the person's name is
        /// shown here as the contact; when it is absent, this is empty, because NameString already
        /// shows the person. With a company set and both names empty, the result is a single space.
        /// </summary>
        public string ContactString
        {
            get
            {
                if (_customerCompanyName.Trim() != string.Empty)
                    return _contactFirstName + " " + _contactLastName;
                else
                    return string.Empty;
            }
        }


        /// <summary>
        /// Marked as the key and identity column for data-binding designers. The property is
        /// read-only because the key comes only from the database.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
		public Int32 Id
		{
			// CanReadProperty(true) checks read access for this property and throws when access is
			// denied. AddAuthorizationRules defines no roles, so CSLA allows every read.
			get
			{
				CanReadProperty(true);
				return _id;
			}
		}

        /// <summary>
        /// Integer properties have no null case, so the setter only checks write access and skips
        /// the assignment when the value is unchanged.
        /// </summary>
        public Int32 IkqQuoteID
        {
            get { CanReadProperty(true); return _ikqQuoteID; }
            set {
                    CanWriteProperty(true);
                    if (!_ikqQuoteID.Equals(value))
                    {
                        _ikqQuoteID = value;
                        PropertyHasChanged();
                    }
                }
        }
        /// <summary>
        /// The string setters in this class all follow this pattern: check write access, turn null
        /// into empty, compare with the current value, and only on a real change store it and call
        /// PropertyHasChanged.
        /// </summary>
        public string DealerCode
        {
            get { CanReadProperty(true); return _dealerCode; }
            set {
                    CanWriteProperty(true);
                    // Without this, a null value would later throw in Equals here or in the
                    // .Length checks made when saving.
                    if (value == null) value = string.Empty;
                    // Setting the same value again does nothing, so rebinding a form field does
                    // not mark the quote dirty.
                    if (!_dealerCode.Equals(value))
                    {
                        _dealerCode = value;
                        // PropertyHasChanged marks the object dirty, re-checks the validation
                        // rules for this property and raises the change notification used by data
                        // binding.
                        PropertyHasChanged();
                    }
                }
        }
        public string DealerName
        {
            get { CanReadProperty(true); return _dealerName; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_dealerName.Equals(value))
                {
                    _dealerName = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// A read-only DateTime view of the creation date. When the date is empty, .Date returns
        /// DateTime.MaxValue because EmptyIsMin is false.
        /// </summary>
        public DateTime DateCreated
        {
            get
            {
                CanReadProperty(true);
                return _dateCreated.Date;
            }
        }
        /// <summary>
        /// The only writable form of the creation date. Setting Text makes SmartDate parse the
        /// string, and an empty string makes the date empty, which is saved as NULL through
        /// DBValue.
        /// </summary>
        public string DateCreatedString
        {
            get { CanReadProperty(true); return _dateCreated.Text; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                // Compares the stored SmartDate with the incoming text so that an unchanged entry
                // does not mark the object dirty.
                if (!_dateCreated.Equals(value))
                {
                    _dateCreated.Text = value;
                    PropertyHasChanged();
                }
            }
        }
        public string QuoteSourceCode
        {
            get { CanReadProperty(true); return _quoteSourceCode; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_quoteSourceCode.Equals(value))
                {
                    _quoteSourceCode = value;
                    PropertyHasChanged();
                }
            }
        }
        public string SalespersonID
        {
            get { CanReadProperty(true); return _salespersonID; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_salespersonID.Equals(value))
                {
                    _salespersonID = value;
                    PropertyHasChanged();
                }
            }
        }
        public string SalespersonFirstName
        {
            get { CanReadProperty(true); return _salespersonFirstName; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_salespersonFirstName.Equals(value))
                {
                    _salespersonFirstName = value;
                    PropertyHasChanged();
                }
            }
        }
        public string SalespersonLastName
        {
            get { CanReadProperty(true); return _salespersonLastName; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_salespersonLastName.Equals(value))
                {
                    _salespersonLastName = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// Same SmartDate handling as DateCreated. An empty price date reads back as
        /// DateTime.MaxValue and is saved as NULL.
        /// </summary>
        public DateTime PriceEffectivedate
        {
            get
            {
                CanReadProperty(true);
                return _priceEffectivedate.Date;
            }
        }
        /// <summary>
        /// Text setter for the price date. It follows the same parse and compare steps as
        /// DateCreatedString.
        /// </summary>
        public string PriceEffectivedateString
        {
            get { CanReadProperty(true); return _priceEffectivedate.Text; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_priceEffectivedate.Equals(value))
                {
                    _priceEffectivedate.Text = value;
                    PropertyHasChanged();
                }
            }
        }
        public string QuoteStatusCode
        {
            get { CanReadProperty(true); return _quoteStatusCode; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_quoteStatusCode.Equals(value))
                {
                    _quoteStatusCode = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// Amount fields have no validation rule, so negative values are accepted. A value of 0 is
        /// saved as NULL, and SafeDataReader reads NULL back as 0, so zero and missing cannot be
        /// told apart after a reload.
        /// </summary>
        public decimal QuoteNetSumBeforeTax
        {
            get { CanReadProperty(true); return _quoteNetSumBeforeTax; }
            set
            {
                CanWriteProperty(true);
                if (!_quoteNetSumBeforeTax.Equals(value))
                {
                    _quoteNetSumBeforeTax = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal QuoteMSRPSum
        {
            get { CanReadProperty(true); return _quoteMSRPSum; }
            set
            {
                CanWriteProperty(true);
                if (!_quoteMSRPSum.Equals(value))
                {
                    _quoteMSRPSum = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// Unlike IkqQuoteID, a 0 here is saved as NULL.
        /// </summary>
        public Int32 IkqCustomerId
        {
            get { CanReadProperty(true); return _ikqCustomerId; }
            set
            {
                CanWriteProperty(true);
                if (!_ikqCustomerId.Equals(value))
                {
                    _ikqCustomerId = value;
                    PropertyHasChanged();
                }
            }
        }
        public Int32 DbsCustomerId
        {
            get { CanReadProperty(true); return _dbsCustomerId; }
            set
            {
                CanWriteProperty(true);
                if (!_dbsCustomerId.Equals(value))
                {
                    _dbsCustomerId = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ShowroomCustomerId
        {
            get { CanReadProperty(true); return _showroomCustomerId; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_showroomCustomerId.Equals(value))
                {
                    _showroomCustomerId = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// This value decides which branch NameString and ContactString take. Whitespace alone
        /// counts as no company.
        /// </summary>
        public string CustomerCompanyName
        {
            get { CanReadProperty(true); return _customerCompanyName; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_customerCompanyName.Equals(value))
                {
                    _customerCompanyName = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ContactFirstName
        {
            get { CanReadProperty(true); return _contactFirstName; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_contactFirstName.Equals(value))
                {
                    _contactFirstName = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ContactLastName
        {
            get { CanReadProperty(true); return _contactLastName; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_contactLastName.Equals(value))
                {
                    _contactLastName = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ContactPhoneNumber1
        {
            get { CanReadProperty(true); return _contactPhoneNumber1; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_contactPhoneNumber1.Equals(value))
                {
                    _contactPhoneNumber1 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ContactPhoneType1
        {
            get { CanReadProperty(true); return _contactPhoneType1; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_contactPhoneType1.Equals(value))
                {
                    _contactPhoneType1 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ContactPhoneNum2
        {
            get { CanReadProperty(true); return _contactPhoneNum2; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_contactPhoneNum2.Equals(value))
                {
                    _contactPhoneNum2 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ContactPhoneType2
        {
            get { CanReadProperty(true); return _contactPhoneType2; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_contactPhoneType2.Equals(value))
                {
                    _contactPhoneType2 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string EmailAddress
        {
            get { CanReadProperty(true); return _emailAddress; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_emailAddress.Equals(value))
                {
                    _emailAddress = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ShipToAddressLine1
        {
            get { CanReadProperty(true); return _shipToAddressLine1; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_shipToAddressLine1.Equals(value))
                {
                    _shipToAddressLine1 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ShipToAddressLine2
        {
            get { CanReadProperty(true); return _shipToAddressLine2; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_shipToAddressLine2.Equals(value))
                {
                    _shipToAddressLine2 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ShipToCity
        {
            get { CanReadProperty(true); return _shipToCity; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_shipToCity.Equals(value))
                {
                    _shipToCity = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ShipToStateCode
        {
            get { CanReadProperty(true); return _shipToStateCode; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_shipToStateCode.Equals(value))
                {
                    _shipToStateCode = value;
                    PropertyHasChanged();
                }
            }
        }
        public string ShipToPostalCode
        {
            get { CanReadProperty(true); return _shipToPostalCode; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_shipToPostalCode.Equals(value))
                {
                    _shipToPostalCode = value;
                    PropertyHasChanged();
                }
            }
        }
        public string BillToAddressLine1
        {
            get { CanReadProperty(true); return _billToAddressLine1; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_billToAddressLine1.Equals(value))
                {
                    _billToAddressLine1 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string BillToAddressLine2
        {
            get { CanReadProperty(true); return _billToAddressLine2; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_billToAddressLine2.Equals(value))
                {
                    _billToAddressLine2 = value;
                    PropertyHasChanged();
                }
            }
        }
        public string BillToCity
        {
            get { CanReadProperty(true); return _billToCity; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_billToCity.Equals(value))
                {
                    _billToCity = value;
                    PropertyHasChanged();
                }
            }
        }
        public string BillToStateCode
        {
            get { CanReadProperty(true); return _billToStateCode; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_billToStateCode.Equals(value))
                {
                    _billToStateCode = value;
                    PropertyHasChanged();
                }
            }
        }
        public string BillToPostalCode
        {
            get { CanReadProperty(true); return _billToPostalCode; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_billToPostalCode.Equals(value))
                {
                    _billToPostalCode = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// The field is read from and written to the column and parameter named CustomerTypeCode,
        /// not CustomerType.
        /// </summary>
        public string CustomerType
        {
            get { CanReadProperty(true); return _customerType; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_customerType.Equals(value))
                {
                    _customerType = value;
                    PropertyHasChanged();
                }
            }
        }
        public string CustomerTypeDescription
        {
            get { CanReadProperty(true); return _customerTypeDescription; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_customerTypeDescription.Equals(value))
                {
                    _customerTypeDescription = value;
                    PropertyHasChanged();
                }
            }
        }
        public string PricingMethodType
        {
            get { CanReadProperty(true); return _pricingMethodType; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_pricingMethodType.Equals(value))
                {
                    _pricingMethodType = value;
                    PropertyHasChanged();
                }
            }
        }
        public string MarginType
        {
            get { CanReadProperty(true); return _marginType; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_marginType.Equals(value))
                {
                    _marginType = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal SelectedMarginMinPrice
        {
            get { CanReadProperty(true); return _selectedMarginMinPrice; }
            set
            {
                CanWriteProperty(true);
                if (!_selectedMarginMinPrice.Equals(value))
                {
                    _selectedMarginMinPrice = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// Stored and saved independently of SelectedMarginMinPrice. Nothing here checks that the
        /// maximum is at least the minimum.
        /// </summary>
        public decimal SelectedMarginMAxPrice
        {
            get { CanReadProperty(true); return _selectedMarginMAxPrice; }
            set
            {
                CanWriteProperty(true);
                if (!_selectedMarginMAxPrice.Equals(value))
                {
                    _selectedMarginMAxPrice = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal MarginPercentage
        {
            get { CanReadProperty(true); return _marginPercentage; }
            set
            {
                CanWriteProperty(true);
                if (!_marginPercentage.Equals(value))
                {
                    _marginPercentage = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal DiscountPercentage
        {
            get { CanReadProperty(true); return _discountPercentage; }
            set
            {
                CanWriteProperty(true);
                if (!_discountPercentage.Equals(value))
                {
                    _discountPercentage = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// A 0 here is saved as NULL, like the amount fields.
        /// </summary>
        public Int32 FinanceMonths
        {
            get { CanReadProperty(true); return _financeMonths; }
            set
            {
                CanWriteProperty(true);
                if (!_financeMonths.Equals(value))
                {
                    _financeMonths = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// Mapped to the FinanceTypeCode column and parameter.
        /// </summary>
        public string FinanceType
        {
            get { CanReadProperty(true); return _financeType; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_financeType.Equals(value))
                {
                    _financeType = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal FreightAmount
        {
            get { CanReadProperty(true); return _freightAmount; }
            set
            {
                CanWriteProperty(true);
                if (!_freightAmount.Equals(value))
                {
                    _freightAmount = value;
                    PropertyHasChanged();
                }
            }
        }
        public string DeliveryString
        {
            get { CanReadProperty(true); return _deliveryString; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_deliveryString.Equals(value))
                {
                    _deliveryString = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal TaxableTotal
        {
            get { CanReadProperty(true); return _taxableTotal; }
            set
            {
                CanWriteProperty(true);
                if (!_taxableTotal.Equals(value))
                {
                    _taxableTotal = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal TotalTaxAmount
        {
            get { CanReadProperty(true); return _totalTaxAmount; }
            set
            {
                CanWriteProperty(true);
                if (!_totalTaxAmount.Equals(value))
                {
                    _totalTaxAmount = value;
                    PropertyHasChanged();
                }
            }
        }
        public decimal QuoteNetSumAfterTax
        {
            get { CanReadProperty(true); return _quoteNetSumAfterTax; }
            set
            {
                CanWriteProperty(true);
                if (!_quoteNetSumAfterTax.Equals(value))
                {
                    _quoteNetSumAfterTax = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// Last scalar property. FetchObject and both parameter builders handle the fields in the
        /// same order as these properties, which makes it easier to keep them in step.
        /// </summary>
        public decimal DepositAmount
        {
            get { CanReadProperty(true); return _depositAmount; }
            set
            {
                CanWriteProperty(true);
                if (!_depositAmount.Equals(value))
                {
                    _depositAmount = value;
                    PropertyHasChanged();
                }
            }
        }
        #region Field Equipments

        /// <summary>
        /// Created empty here so a new quote never exposes a null collection. FetchChildren
        /// replaces it with the loaded collection.
        /// </summary>
        private KubotaQuoteEquipments _equipment = KubotaQuoteEquipments.NewKubotaQuoteEquipments();
        /// <summary>
        /// Gets the Equipment.
        /// </summary>
        /// <value>The Equipment.</value>
        public KubotaQuoteEquipments Equipment
        {
            // The collection has no setter, so callers edit its contents rather than swapping it
            // out. Its dirty and valid state feed into IsDirty and IsValid below.
            get
            {
                CanReadProperty(true);
                return _equipment;
            }
        }

        #endregion
        #region Field TradeIns

        /// <summary>
        /// Trade-in collection. It starts empty for new quotes and is replaced during fetch by the
        /// fifth result set.
        /// </summary>
        private KubotaQuoteTradeIns _tradeIns = KubotaQuoteTradeIns.NewKubotaQuoteTradeIns();
        /// <summary>
        /// Gets the TradeIns.
        /// </summary>
        /// <value>The TradeIns.</value>
        public KubotaQuoteTradeIns TradeIns
        {
            get
            {
                CanReadProperty(true);
                return _tradeIns;
            }
        }

        #endregion
        #region Field Taxes

        /// <summary>
        /// Tax collection. It starts empty and is replaced during fetch by the sixth result set.
        /// </summary>
        private KubotaQuoteTaxes _taxes = KubotaQuoteTaxes.NewKubotaQuoteTaxes();
        /// <summary>
        /// Gets the Taxes.
        /// </summary>
        /// <value>The Taxes.</value>
        public KubotaQuoteTaxes Taxes
        {
            get
            {
                CanReadProperty(true);
                return _taxes;
            }
        }

        #endregion
        #region Field Events

        /// <summary>
        /// Event collection. It starts empty and is replaced during fetch by the seventh and last
        /// result set.
        /// </summary>
        private KubotaQuoteEvents _events = KubotaQuoteEvents.NewKubotaQuoteEvents();
        /// <summary>
        /// Gets the Events.
        /// </summary>
        /// <value>The Events.</value>
        public KubotaQuoteEvents Events
        {
            get
            {
                CanReadProperty(true);
                return _events;
            }
        }

        #endregion

        /// <summary>
        /// The quote counts as valid only when its own rules pass and all four child collections
        /// report valid too, so one invalid child blocks the save.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid &&
                 _equipment.IsValid && _tradeIns.IsValid && _taxes.IsValid && _events.IsValid;
            }
        }

        /// <summary>
        /// Includes the children so that a change made only to a child line still makes Save run.
        /// DataPortal_Update then uses base.IsDirty to decide whether the quote row itself needs
        /// rewriting.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _equipment.IsDirty || _tradeIns.IsDirty ||
                 _taxes.IsDirty || _events.IsDirty;
            }
        }

		/// <summary>
		/// Returns the key CSLA uses to identify this object. It is 0 for every quote that has not
		/// been inserted yet.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		#endregion

		#region Business Methods
		/// <summary>
		/// Called from AddBusinessRules after the common rules. It adds no rules, so the length
		/// limits are the only validation on the quote's own fields.
		/// </summary>
		private void AddCustomRules()
		{

		}

		/// <summary>
		/// Registers a 255-character maximum on each string property. Each rule is tied to a
		/// property name passed as a string, so renaming a property without updating its name here
		/// silently drops the rule.
		/// </summary>
		private void AddCommonRules()
		{
            // The rule fires whenever PropertyHasChanged runs for DealerCode and when CheckRules
            // runs after create or fetch. Empty strings pass.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("QuoteSourceCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalespersonID", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalespersonFirstName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalespersonLastName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("QuoteStatusCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShowroomCustomerId", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerCompanyName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactFirstName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactLastName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactPhoneNumber1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactPhoneType1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactPhoneNum2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactPhoneType2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EmailAddress", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipToAddressLine1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipToAddressLine2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipToCity", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipToStateCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipToPostalCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillToAddressLine1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillToAddressLine2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillToCity", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillToStateCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillToPostalCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerType", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerTypeDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PricingMethodType", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MarginType", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FinanceType", 255));
            // The two date text properties and all numeric properties get no rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DeliveryString", 255));
        }

		/// <summary>
		/// CSLA calls this once to set up the rules. The common length rules are registered first
		/// and the custom rules second.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		/// <summary>
		/// Adds no roles, so the CanReadProperty and CanWriteProperty checks all allow access.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}

		/// <summary>
		/// Each of these static checks returns true, so the guards in the factories and in Save
		/// never throw as written. They are the single place where access to each operation is
		/// decided.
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
		#region Factory Methods

		/// <summary>
		/// Private so that callers must use the factory methods. The DataPortal still creates
		/// instances through reflection.
		/// </summary>
		private KubotaQuote()
		{
            /* require use of factory methods */
           
        }


        /// <summary>
        /// Checks add permission, then asks the DataPortal to build a new instance, which ends in
        /// DataPortal_Create.
        /// </summary>
        public static KubotaQuote NewKubotaQuote()
		{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a KubotaQuote");

			// The object that comes back is new and clean, with empty strings, zero amounts, empty
			// dates and empty child collections.
			return DataPortal.Create<KubotaQuote>();
		}



		/// <summary>
		/// The DataPortal chooses the overload of DataPortal_Fetch whose parameter type matches
		/// Criteria, then returns the loaded quote.
		/// </summary>
		public static KubotaQuote GetKubotaQuote(Int32 id)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a KubotaQuote");

			return DataPortal.Fetch<KubotaQuote>(new Criteria(id));
		}

		/// <summary>
		/// Deletes by key without loading the object. This reaches DataPortal_Delete, and the
		/// DataPortal finds this class because Criteria is nested inside it.
		/// </summary>
		public static void DeleteKubotaQuote(Int32 id)
		{
			if (!CanDeleteObject())
				throw new System.Security.SecurityException("User not authorized to remove a KubotaQuote");

			// Only the single delete stored procedure runs here. Child rows are not touched from
			// this class.
			DataPortal.Delete(new Criteria(id));
		}

		/// <summary>
		/// Runs the permission check for the kind of save pending, then hands off to the CSLA save,
		/// which routes to insert, update or delete self depending on the object's state.
		/// </summary>
		public override KubotaQuote Save()
		{
			// Checked first because a deleted new object still has IsNew set, and the delete
			// permission is what matters for it.
			if (IsDeleted && !CanDeleteObject())
				throw new System.Security.SecurityException(
					"User not authorized to remove a KubotaQuote");
			if (IsNew && !CanAddObject())
				throw new System.Security.SecurityException(
					"User not authorized to add a KubotaQuote");
			// This check is not in an else branch, so edit permission is required on every save,
			// including inserts and deletes.
			if (!CanEditObject())
				throw new System.Security.SecurityException(
					"User not authorized to update a KubotaQuote");

			// The base save returns a new instance from the DataPortal. Callers must replace their
			// reference with the returned object.
			return base.Save();
		}

		#endregion
		#region Data Access

		#region Data Access - Create

		/// <summary>
		/// RunLocal keeps creation on the client side with no database work. Creation only
		/// evaluates the rules against the default values.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
			// With every string empty, each length rule passes, so a new quote starts valid as far
			// as its own fields go.
			ValidationRules.CheckRules();
		}


		#endregion
		#region Data Access - Fetch

		/// <summary>
		/// Loads a KubotaQuote object from the database, based on given criteria.
		/// </summary>
		/// <param name="criteria">The fetch criteria.</param>
		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Fetch(Criteria criteria)
		{

			// The connection opens inside the transaction scope set up by the Transactional
			// attribute, so it joins that transaction. The using block closes it even when loading
			// throws.
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Fetching is split from connection handling so that the reading logic only needs
				// an open connection.
				ExecuteFetch(cn, criteria);
			}

		}

		/// <summary>
		/// Loads a KubotaQuote object from the database, based on given criteria.
		/// </summary>
		/// <param name="cn">The database connection.</param>
		/// <param name="criteria">The Criteria.</param>
		private void ExecuteFetch(SqlConnection cn, Criteria criteria)
		{
			// Calls the fetch stored procedure with the key and reads every result set it returns
			// from a single reader.
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetKubotaQuote";
				// The only parameter is the quote key taken from the criteria.
				cm.Parameters.AddWithValue("@ID", criteria.Id);

				// SafeDataReader returns empty strings and zeros for NULL columns. Because of
				// this, values saved as NULL by the parameter builders come back as empty or zero.
				using (var dr = new SafeDataReader(cm.ExecuteReader()))
				{
					// The quote's own fields must be read from the first result set before
					// FetchChildren moves the reader on, since a result set cannot be revisited.
					FetchObject(dr);
					// load child objects
					ValidationRules.CheckRules();
					// The remaining result sets are consumed here in a fixed order that must match
					// the stored procedure.
					FetchChildren(dr);
				}
			}
		}

		/// <summary>
		/// Copies the single row of the first result set into the fields. It writes the fields
		/// directly, not through the setters, so no change events fire and no rules run per field.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			// fetch data object			
			dr.Read();
			// Columns are read by name, so the select list may change order, but every name here
			// must exist in the result set.
			_id = dr.GetInt32("ID");
            _ikqQuoteID = dr.GetInt32("IkqQuoteID");
            _dealerCode = dr.GetString("DealerCode");
            _dealerName = dr.GetString("DealerName");
            // The current EmptyIsMin flag is passed back in, so a NULL column becomes an empty
            // SmartDate with the same meaning as a new one.
            _dateCreated = dr.GetSmartDate("DateCreated", _dateCreated.EmptyIsMin);
            _quoteSourceCode = dr.GetString("QuoteSourceCode");
            _salespersonID = dr.GetString("SalespersonID");
            _salespersonFirstName = dr.GetString("SalespersonFirstName");
            _salespersonLastName = dr.GetString("SalespersonLastName");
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
            // The column is named CustomerTypeCode, and it is stored in the field and property
            // named CustomerType.
            _customerType = dr.GetString("CustomerTypeCode");
            _customerTypeDescription = dr.GetString("CustomerTypeDescription");
            _pricingMethodType = dr.GetString("PricingMethodType");
            _marginType = dr.GetString("MarginType");
            _selectedMarginMinPrice = dr.GetDecimal("SelectedMarginMinPrice");
            _selectedMarginMAxPrice = dr.GetDecimal("SelectedMarginMAxPrice");
            _marginPercentage = dr.GetDecimal("MarginPercentage");
            _discountPercentage = dr.GetDecimal("DiscountPercentage");
            _financeMonths = dr.GetInt32("FinanceMonths");
            // The column is named FinanceTypeCode, and it is stored in the field and property
            // named FinanceType.
            _financeType = dr.GetString("FinanceTypeCode");
            _freightAmount = dr.GetDecimal("FreightAmount");
            _deliveryString = dr.GetString("DeliveryString");
            _taxableTotal = dr.GetDecimal("TaxableTotal");
            _totalTaxAmount = dr.GetDecimal("TotalTaxAmount");
            _quoteNetSumAfterTax = dr.GetDecimal("QuoteNetSumAfterTax");
            // The reader is left on the first result set. FetchChildren starts by calling
            // NextResult to move past it.
            _depositAmount = dr.GetDecimal("DepositAmount");
        }

		/// <summary>
		/// Walks the remaining result sets in order: equipment rows, equipment item rows, equipment
		/// incentive rows, trade-ins, taxes and events. Adding, removing or reordering a result set
		/// in the stored procedure requires the same change here.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
			// fetch child Equipment
			dr.NextResult();
			// The collection's own loader reads every row of the second result set and replaces
			// the empty collection created at construction.
			_equipment = KubotaQuoteEquipments.GetKubotaQuoteEquipments(dr);

            // load child objects           
            dr.NextResult();
            // The third result set holds item rows for the equipment loaded just before. Each row
            // carries the key of the equipment it belongs to.
            while (dr.Read())
            {
                // The row is matched to its equipment by the IKQQuoteEquipmentID column. The
                // equipment with that key must already be in the collection from the previous
                // result set.
                _equipment.FindById(dr.GetInt32("IKQQuoteEquipmentID")).LoadChildItem(dr);

            }
                     
            dr.NextResult();
            // The fourth result set holds incentive rows, matched to equipment in the same way as
            // the item rows.
            while (dr.Read())
            {
                // Same lookup as the item loop, but the row is loaded as an incentive.
                _equipment.FindById(dr.GetInt32("IKQQuoteEquipmentID")).LoadChildIncentive(dr);

            }

            // fetch child TradeIns
            dr.NextResult();
			// The fifth result set is handed whole to the trade-in collection's loader.
			_tradeIns = KubotaQuoteTradeIns.GetKubotaQuoteTradeIns(dr);

			// fetch child Taxes
			dr.NextResult();
			// The sixth result set goes to the tax collection.
			_taxes = KubotaQuoteTaxes.GetKubotaQuoteTaxes(dr);

			// fetch child Events
			dr.NextResult();
			// The seventh and last result set goes to the event collection.
			_events = KubotaQuoteEvents.GetKubotaQuoteEvents(dr);

            
        }

		#endregion
		#region Data Access - Insert

		/// <summary>
		/// Inserts a new KubotaQuote object in the database.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Insert()
		{
			// The same open connection and transaction serve both the quote insert and every child
			// update, so a failure anywhere rolls back the whole save.
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Must run before UpdateChildren because it sets _id from the database. The
				// children receive this object and so see the new key.
				ExecuteInsert(cn);
				// update child objects
				UpdateChildren(cn);
			}
		}

		/// <summary>
		/// Inserts a new KubotaQuote object in the database.
		/// </summary>
		/// <param name="cn">The database connection.</param>
		private void ExecuteInsert(SqlConnection cn)
		{
			// Runs the insert stored procedure and reads the new key from its output parameter.
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddKubotaQuote";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// The output value is cast straight to int. If the procedure leaves @NewID as
				// NULL, this cast throws and the transaction rolls back.
				_id = (int)cm.Parameters["@NewID"].Value;
			}
		}

		/// <summary>
		/// Builds the parameters for the insert. Empty strings and zero numbers become
		/// DBNull.Value, so an empty field is stored as NULL. For example, a FreightAmount of 0 is
		/// stored as NULL and read back as 0 by SafeDataReader.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm)
		{
			// add parameters
			cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
			// A whitespace-only string has a length above 0, so it is stored as-is, not as NULL.
			if (_dealerCode.Length > 0)
				cm.Parameters.AddWithValue("@DealerCode", _dealerCode);
			else
				cm.Parameters.AddWithValue("@DealerCode", DBNull.Value);
			if (_dealerName.Length > 0)
				cm.Parameters.AddWithValue("@DealerName", _dealerName);
			else
				cm.Parameters.AddWithValue("@DealerName", DBNull.Value);
			// DBValue already gives DBNull for an empty date, so the dates need no separate length
			// check.
			cm.Parameters.AddWithValue("@DateCreated", _dateCreated.DBValue);
			if (_quoteSourceCode.Length > 0)
				cm.Parameters.AddWithValue("@QuoteSourceCode", _quoteSourceCode);
			else
				cm.Parameters.AddWithValue("@QuoteSourceCode", DBNull.Value);
			if (_salespersonID.Length > 0)
				cm.Parameters.AddWithValue("@SalespersonID", _salespersonID);
			else
				cm.Parameters.AddWithValue("@SalespersonID", DBNull.Value);
			if (_salespersonFirstName.Length > 0)
				cm.Parameters.AddWithValue("@SalespersonFirstName", _salespersonFirstName);
			else
				cm.Parameters.AddWithValue("@SalespersonFirstName", DBNull.Value);
			if (_salespersonLastName.Length > 0)
				cm.Parameters.AddWithValue("@SalespersonLastName", _salespersonLastName);
			else
				cm.Parameters.AddWithValue("@SalespersonLastName", DBNull.Value);
			cm.Parameters.AddWithValue("@PriceEffectivedate", _priceEffectivedate.DBValue);
			if (_quoteStatusCode.Length > 0)
				cm.Parameters.AddWithValue("@QuoteStatusCode", _quoteStatusCode);
			else
				cm.Parameters.AddWithValue("@QuoteStatusCode", DBNull.Value);
			// Uses != 0 for numbers, so a real zero amount cannot be stored as 0 and is always
			// stored as NULL.
			if (_quoteNetSumBeforeTax != 0)
				cm.Parameters.AddWithValue("@QuoteNetSumBeforeTax", _quoteNetSumBeforeTax);
			else
				cm.Parameters.AddWithValue("@QuoteNetSumBeforeTax", DBNull.Value);
			if (_quoteMSRPSum != 0)
				cm.Parameters.AddWithValue("@QuoteMSRPSum", _quoteMSRPSum);
			else
				cm.Parameters.AddWithValue("@QuoteMSRPSum", DBNull.Value);
			// The two customer keys follow the zero-means-NULL rule, unlike IkqQuoteID.
			if (_ikqCustomerId != 0)
				cm.Parameters.AddWithValue("@IkqCustomerId", _ikqCustomerId);
			else
				cm.Parameters.AddWithValue("@IkqCustomerId", DBNull.Value);
			if (_dbsCustomerId != 0)
				cm.Parameters.AddWithValue("@DbsCustomerId", _dbsCustomerId);
			else
				cm.Parameters.AddWithValue("@DbsCustomerId", DBNull.Value);
			if (_showroomCustomerId.Length > 0)
				cm.Parameters.AddWithValue("@ShowroomCustomerId", _showroomCustomerId);
			else
				cm.Parameters.AddWithValue("@ShowroomCustomerId", DBNull.Value);
			if (_customerCompanyName.Length > 0)
				cm.Parameters.AddWithValue("@CustomerCompanyName", _customerCompanyName);
			else
				cm.Parameters.AddWithValue("@CustomerCompanyName", DBNull.Value);
			if (_contactFirstName.Length > 0)
				cm.Parameters.AddWithValue("@ContactFirstName", _contactFirstName);
			else
				cm.Parameters.AddWithValue("@ContactFirstName", DBNull.Value);
			if (_contactLastName.Length > 0)
				cm.Parameters.AddWithValue("@ContactLastName", _contactLastName);
			else
				cm.Parameters.AddWithValue("@ContactLastName", DBNull.Value);
			if (_contactPhoneNumber1.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneNumber1", _contactPhoneNumber1);
			else
				cm.Parameters.AddWithValue("@ContactPhoneNumber1", DBNull.Value);
			if (_contactPhoneType1.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneType1", _contactPhoneType1);
			else
				cm.Parameters.AddWithValue("@ContactPhoneType1", DBNull.Value);
			if (_contactPhoneNum2.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneNum2", _contactPhoneNum2);
			else
				cm.Parameters.AddWithValue("@ContactPhoneNum2", DBNull.Value);
			if (_contactPhoneType2.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneType2", _contactPhoneType2);
			else
				cm.Parameters.AddWithValue("@ContactPhoneType2", DBNull.Value);
			if (_emailAddress.Length > 0)
				cm.Parameters.AddWithValue("@EmailAddress", _emailAddress);
			else
				cm.Parameters.AddWithValue("@EmailAddress", DBNull.Value);
			if (_shipToAddressLine1.Length > 0)
				cm.Parameters.AddWithValue("@ShipToAddressLine1", _shipToAddressLine1);
			else
				cm.Parameters.AddWithValue("@ShipToAddressLine1", DBNull.Value);
			if (_shipToAddressLine2.Length > 0)
				cm.Parameters.AddWithValue("@ShipToAddressLine2", _shipToAddressLine2);
			else
				cm.Parameters.AddWithValue("@ShipToAddressLine2", DBNull.Value);
			if (_shipToCity.Length > 0)
				cm.Parameters.AddWithValue("@ShipToCity", _shipToCity);
			else
				cm.Parameters.AddWithValue("@ShipToCity", DBNull.Value);
			if (_shipToStateCode.Length > 0)
				cm.Parameters.AddWithValue("@ShipToStateCode", _shipToStateCode);
			else
				cm.Parameters.AddWithValue("@ShipToStateCode", DBNull.Value);
			if (_shipToPostalCode.Length > 0)
				cm.Parameters.AddWithValue("@ShipToPostalCode", _shipToPostalCode);
			else
				cm.Parameters.AddWithValue("@ShipToPostalCode", DBNull.Value);
			if (_billToAddressLine1.Length > 0)
				cm.Parameters.AddWithValue("@BillToAddressLine1", _billToAddressLine1);
			else
				cm.Parameters.AddWithValue("@BillToAddressLine1", DBNull.Value);
			if (_billToAddressLine2.Length > 0)
				cm.Parameters.AddWithValue("@BillToAddressLine2", _billToAddressLine2);
			else
				cm.Parameters.AddWithValue("@BillToAddressLine2", DBNull.Value);
			if (_billToCity.Length > 0)
				cm.Parameters.AddWithValue("@BillToCity", _billToCity);
			else
				cm.Parameters.AddWithValue("@BillToCity", DBNull.Value);
			if (_billToStateCode.Length > 0)
				cm.Parameters.AddWithValue("@BillToStateCode", _billToStateCode);
			else
				cm.Parameters.AddWithValue("@BillToStateCode", DBNull.Value);
			if (_billToPostalCode.Length > 0)
				cm.Parameters.AddWithValue("@BillToPostalCode", _billToPostalCode);
			else
				cm.Parameters.AddWithValue("@BillToPostalCode", DBNull.Value);
			// The parameter name follows the column name CustomerTypeCode, not the property name.
			if (_customerType.Length > 0)
				cm.Parameters.AddWithValue("@CustomerTypeCode", _customerType);
			else
				cm.Parameters.AddWithValue("@CustomerTypeCode", DBNull.Value);
			if (_customerTypeDescription.Length > 0)
				cm.Parameters.AddWithValue("@CustomerTypeDescription", _customerTypeDescription);
			else
				cm.Parameters.AddWithValue("@CustomerTypeDescription", DBNull.Value);
			if (_pricingMethodType.Length > 0)
				cm.Parameters.AddWithValue("@PricingMethodType", _pricingMethodType);
			else
				cm.Parameters.AddWithValue("@PricingMethodType", DBNull.Value);
			if (_marginType.Length > 0)
				cm.Parameters.AddWithValue("@MarginType", _marginType);
			else
				cm.Parameters.AddWithValue("@MarginType", DBNull.Value);
			if (_selectedMarginMinPrice != 0)
				cm.Parameters.AddWithValue("@SelectedMarginMinPrice", _selectedMarginMinPrice);
			else
				cm.Parameters.AddWithValue("@SelectedMarginMinPrice", DBNull.Value);
			if (_selectedMarginMAxPrice != 0)
				cm.Parameters.AddWithValue("@SelectedMarginMAxPrice", _selectedMarginMAxPrice);
			else
				cm.Parameters.AddWithValue("@SelectedMarginMAxPrice", DBNull.Value);
			if (_marginPercentage != 0)
				cm.Parameters.AddWithValue("@MarginPercentage", _marginPercentage);
			else
				cm.Parameters.AddWithValue("@MarginPercentage", DBNull.Value);
			if (_discountPercentage != 0)
				cm.Parameters.AddWithValue("@DiscountPercentage", _discountPercentage);
			else
				cm.Parameters.AddWithValue("@DiscountPercentage", DBNull.Value);
			if (_financeMonths != 0)
				cm.Parameters.AddWithValue("@FinanceMonths", _financeMonths);
			else
				cm.Parameters.AddWithValue("@FinanceMonths", DBNull.Value);
			if (_financeType.Length > 0)
				cm.Parameters.AddWithValue("@FinanceTypeCode", _financeType);
			else
				cm.Parameters.AddWithValue("@FinanceTypeCode", DBNull.Value);
			if (_freightAmount != 0)
				cm.Parameters.AddWithValue("@FreightAmount", _freightAmount);
			else
				cm.Parameters.AddWithValue("@FreightAmount", DBNull.Value);
			if (_deliveryString.Length > 0)
				cm.Parameters.AddWithValue("@DeliveryString", _deliveryString);
			else
				cm.Parameters.AddWithValue("@DeliveryString", DBNull.Value);
			if (_taxableTotal != 0)
				cm.Parameters.AddWithValue("@TaxableTotal", _taxableTotal);
			else
				cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value);
			if (_totalTaxAmount != 0)
				cm.Parameters.AddWithValue("@TotalTaxAmount", _totalTaxAmount);
			else
				cm.Parameters.AddWithValue("@TotalTaxAmount", DBNull.Value);
			if (_quoteNetSumAfterTax != 0)
				cm.Parameters.AddWithValue("@QuoteNetSumAfterTax", _quoteNetSumAfterTax);
			else
				cm.Parameters.AddWithValue("@QuoteNetSumAfterTax", DBNull.Value);
			if (_depositAmount != 0)
				cm.Parameters.AddWithValue("@DepositAmount", _depositAmount);
			else
				cm.Parameters.AddWithValue("@DepositAmount", DBNull.Value);
			// AddWithValue with the int _id sets the parameter's type to Int. Setting the
			// direction to Output makes the procedure's value readable after ExecuteNonQuery.
			cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
		}

		#endregion
		#region Data Access - Update

		/// <summary>
		/// Updates in the database all changes made to the KubotaQuote object.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			// Opens one connection under the transaction scope for both the quote row and its
			// children, as the insert does.
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Uses the base flag so the quote row is rewritten only when its own fields
				// changed. The overridden IsDirty would also be true when only a child changed.
				if (base.IsDirty)
					ExecuteUpdate(cn);
				// update child objects
				UpdateChildren(cn);
			}

		}

		/// <summary>
		/// Updates in the database all changes made to the KubotaQuote object.
		/// </summary>
		/// <param name="cn">The database connection.</param>
		private void ExecuteUpdate(SqlConnection cn)
		{
			// Runs the update stored procedure with every field. No rows-affected count is
			// checked.
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateKubotaQuote";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			// add parameters
			cm.Parameters.AddWithValue("@ID", _id);
			// The row to update is chosen by _id, which came from fetch or insert.
			cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
			if (_dealerCode.Length > 0)
				cm.Parameters.AddWithValue("@DealerCode", _dealerCode);
			else
				cm.Parameters.AddWithValue("@DealerCode", DBNull.Value);
			if (_dealerName.Length > 0)
				cm.Parameters.AddWithValue("@DealerName", _dealerName);
			else
				cm.Parameters.AddWithValue("@DealerName", DBNull.Value);
			// Empty dates are sent as NULL through DBValue, as on insert.
			cm.Parameters.AddWithValue("@DateCreated", _dateCreated.DBValue);
			if (_quoteSourceCode.Length > 0)
				cm.Parameters.AddWithValue("@QuoteSourceCode", _quoteSourceCode);
			else
				cm.Parameters.AddWithValue("@QuoteSourceCode", DBNull.Value);
			if (_salespersonID.Length > 0)
				cm.Parameters.AddWithValue("@SalespersonID", _salespersonID);
			else
				cm.Parameters.AddWithValue("@SalespersonID", DBNull.Value);
			if (_salespersonFirstName.Length > 0)
				cm.Parameters.AddWithValue("@SalespersonFirstName", _salespersonFirstName);
			else
				cm.Parameters.AddWithValue("@SalespersonFirstName", DBNull.Value);
			if (_salespersonLastName.Length > 0)
				cm.Parameters.AddWithValue("@SalespersonLastName", _salespersonLastName);
			else
				cm.Parameters.AddWithValue("@SalespersonLastName", DBNull.Value);
			cm.Parameters.AddWithValue("@PriceEffectivedate", _priceEffectivedate.DBValue);
			if (_quoteStatusCode.Length > 0)
				cm.Parameters.AddWithValue("@QuoteStatusCode", _quoteStatusCode);
			else
				cm.Parameters.AddWithValue("@QuoteStatusCode", DBNull.Value);
			if (_quoteNetSumBeforeTax != 0)
				cm.Parameters.AddWithValue("@QuoteNetSumBeforeTax", _quoteNetSumBeforeTax);
			else
				cm.Parameters.AddWithValue("@QuoteNetSumBeforeTax", DBNull.Value);
			if (_quoteMSRPSum != 0)
				cm.Parameters.AddWithValue("@QuoteMSRPSum", _quoteMSRPSum);
			else
				cm.Parameters.AddWithValue("@QuoteMSRPSum", DBNull.Value);
			if (_ikqCustomerId != 0)
				cm.Parameters.AddWithValue("@IkqCustomerId", _ikqCustomerId);
			else
				cm.Parameters.AddWithValue("@IkqCustomerId", DBNull.Value);
			if (_dbsCustomerId != 0)
				cm.Parameters.AddWithValue("@DbsCustomerId", _dbsCustomerId);
			else
				cm.Parameters.AddWithValue("@DbsCustomerId", DBNull.Value);
			if (_showroomCustomerId.Length > 0)
				cm.Parameters.AddWithValue("@ShowroomCustomerId", _showroomCustomerId);
			else
				cm.Parameters.AddWithValue("@ShowroomCustomerId", DBNull.Value);
			if (_customerCompanyName.Length > 0)
				cm.Parameters.AddWithValue("@CustomerCompanyName", _customerCompanyName);
			else
				cm.Parameters.AddWithValue("@CustomerCompanyName", DBNull.Value);
			if (_contactFirstName.Length > 0)
				cm.Parameters.AddWithValue("@ContactFirstName", _contactFirstName);
			else
				cm.Parameters.AddWithValue("@ContactFirstName", DBNull.Value);
			if (_contactLastName.Length > 0)
				cm.Parameters.AddWithValue("@ContactLastName", _contactLastName);
			else
				cm.Parameters.AddWithValue("@ContactLastName", DBNull.Value);
			if (_contactPhoneNumber1.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneNumber1", _contactPhoneNumber1);
			else
				cm.Parameters.AddWithValue("@ContactPhoneNumber1", DBNull.Value);
			if (_contactPhoneType1.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneType1", _contactPhoneType1);
			else
				cm.Parameters.AddWithValue("@ContactPhoneType1", DBNull.Value);
			if (_contactPhoneNum2.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneNum2", _contactPhoneNum2);
			else
				cm.Parameters.AddWithValue("@ContactPhoneNum2", DBNull.Value);
			if (_contactPhoneType2.Length > 0)
				cm.Parameters.AddWithValue("@ContactPhoneType2", _contactPhoneType2);
			else
				cm.Parameters.AddWithValue("@ContactPhoneType2", DBNull.Value);
			if (_emailAddress.Length > 0)
				cm.Parameters.AddWithValue("@EmailAddress", _emailAddress);
			else
				cm.Parameters.AddWithValue("@EmailAddress", DBNull.Value);
			if (_shipToAddressLine1.Length > 0)
				cm.Parameters.AddWithValue("@ShipToAddressLine1", _shipToAddressLine1);
			else
				cm.Parameters.AddWithValue("@ShipToAddressLine1", DBNull.Value);
			if (_shipToAddressLine2.Length > 0)
				cm.Parameters.AddWithValue("@ShipToAddressLine2", _shipToAddressLine2);
			else
				cm.Parameters.AddWithValue("@ShipToAddressLine2", DBNull.Value);
			if (_shipToCity.Length > 0)
				cm.Parameters.AddWithValue("@ShipToCity", _shipToCity);
			else
				cm.Parameters.AddWithValue("@ShipToCity", DBNull.Value);
			if (_shipToStateCode.Length > 0)
				cm.Parameters.AddWithValue("@ShipToStateCode", _shipToStateCode);
			else
				cm.Parameters.AddWithValue("@ShipToStateCode", DBNull.Value);
			if (_shipToPostalCode.Length > 0)
				cm.Parameters.AddWithValue("@ShipToPostalCode", _shipToPostalCode);
			else
				cm.Parameters.AddWithValue("@ShipToPostalCode", DBNull.Value);
			if (_billToAddressLine1.Length > 0)
				cm.Parameters.AddWithValue("@BillToAddressLine1", _billToAddressLine1);
			else
				cm.Parameters.AddWithValue("@BillToAddressLine1", DBNull.Value);
			if (_billToAddressLine2.Length > 0)
				cm.Parameters.AddWithValue("@BillToAddressLine2", _billToAddressLine2);
			else
				cm.Parameters.AddWithValue("@BillToAddressLine2", DBNull.Value);
			if (_billToCity.Length > 0)
				cm.Parameters.AddWithValue("@BillToCity", _billToCity);
			else
				cm.Parameters.AddWithValue("@BillToCity", DBNull.Value);
			if (_billToStateCode.Length > 0)
				cm.Parameters.AddWithValue("@BillToStateCode", _billToStateCode);
			else
				cm.Parameters.AddWithValue("@BillToStateCode", DBNull.Value);
			if (_billToPostalCode.Length > 0)
				cm.Parameters.AddWithValue("@BillToPostalCode", _billToPostalCode);
			else
				cm.Parameters.AddWithValue("@BillToPostalCode", DBNull.Value);
			// Same mapping of the CustomerType field to the CustomerTypeCode parameter as on
			// insert.
			if (_customerType.Length > 0)
				cm.Parameters.AddWithValue("@CustomerTypeCode", _customerType);
			else
				cm.Parameters.AddWithValue("@CustomerTypeCode", DBNull.Value);
			if (_customerTypeDescription.Length > 0)
				cm.Parameters.AddWithValue("@CustomerTypeDescription", _customerTypeDescription);
			else
				cm.Parameters.AddWithValue("@CustomerTypeDescription", DBNull.Value);
			if (_pricingMethodType.Length > 0)
				cm.Parameters.AddWithValue("@PricingMethodType", _pricingMethodType);
			else
				cm.Parameters.AddWithValue("@PricingMethodType", DBNull.Value);
			if (_marginType.Length > 0)
				cm.Parameters.AddWithValue("@MarginType", _marginType);
			else
				cm.Parameters.AddWithValue("@MarginType", DBNull.Value);
			if (_selectedMarginMinPrice != 0)
				cm.Parameters.AddWithValue("@SelectedMarginMinPrice", _selectedMarginMinPrice);
			else
				cm.Parameters.AddWithValue("@SelectedMarginMinPrice", DBNull.Value);
			if (_selectedMarginMAxPrice != 0)
				cm.Parameters.AddWithValue("@SelectedMarginMAxPrice", _selectedMarginMAxPrice);
			else
				cm.Parameters.AddWithValue("@SelectedMarginMAxPrice", DBNull.Value);
			if (_marginPercentage != 0)
				cm.Parameters.AddWithValue("@MarginPercentage", _marginPercentage);
			else
				cm.Parameters.AddWithValue("@MarginPercentage", DBNull.Value);
			if (_discountPercentage != 0)
				cm.Parameters.AddWithValue("@DiscountPercentage", _discountPercentage);
			else
				cm.Parameters.AddWithValue("@DiscountPercentage", DBNull.Value);
			if (_financeMonths != 0)
				cm.Parameters.AddWithValue("@FinanceMonths", _financeMonths);
			else
				cm.Parameters.AddWithValue("@FinanceMonths", DBNull.Value);
			if (_financeType.Length > 0)
				cm.Parameters.AddWithValue("@FinanceTypeCode", _financeType);
			else
				cm.Parameters.AddWithValue("@FinanceTypeCode", DBNull.Value);
			if (_freightAmount != 0)
				cm.Parameters.AddWithValue("@FreightAmount", _freightAmount);
			else
				cm.Parameters.AddWithValue("@FreightAmount", DBNull.Value);
			if (_deliveryString.Length > 0)
				cm.Parameters.AddWithValue("@DeliveryString", _deliveryString);
			else
				cm.Parameters.AddWithValue("@DeliveryString", DBNull.Value);
			if (_taxableTotal != 0)
				cm.Parameters.AddWithValue("@TaxableTotal", _taxableTotal);
			else
				cm.Parameters.AddWithValue("@TaxableTotal", DBNull.Value);
			if (_totalTaxAmount != 0)
				cm.Parameters.AddWithValue("@TotalTaxAmount", _totalTaxAmount);
			else
				cm.Parameters.AddWithValue("@TotalTaxAmount", DBNull.Value);
			if (_quoteNetSumAfterTax != 0)
				cm.Parameters.AddWithValue("@QuoteNetSumAfterTax", _quoteNetSumAfterTax);
			else
				cm.Parameters.AddWithValue("@QuoteNetSumAfterTax", DBNull.Value);
			if (_depositAmount != 0)
				cm.Parameters.AddWithValue("@DepositAmount", _depositAmount);
			else
				cm.Parameters.AddWithValue("@DepositAmount", DBNull.Value);
		}
		#region Update Children

		/// <summary>
		/// Passes the shared connection and this parent to each collection in a fixed order:
		/// equipment, trade-ins, taxes, then events. Each collection handles its own inserts,
		/// updates and deletes of removed items.
		/// </summary>
		private void UpdateChildren(SqlConnection cn)
		{
			// update (thus deleting) child Equipment
			_equipment.Update(cn, this);
			// update (thus deleting) child TradeIns
			_tradeIns.Update(cn, this);
			// update (thus deleting) child Taxes
			_taxes.Update(cn, this);
			// update (thus deleting) child Events
			_events.Update(cn, this);
		}

		#endregion

		#endregion
		#region Data Access - DeleteSelf

		/// <summary>
		/// Self deletes the KubotaQuote object from database.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			// Reuses the criteria-based delete with this object's own key, so a delete through
			// Save and a delete through the static factory run the same stored procedure.
			DataPortal_Delete(new Criteria(_id));
		}

		#endregion
		#region Data Access - Delete

		/// <summary>
		/// Deletes the KubotaQuote object from database based on given criteria.
		/// </summary>
		/// <param name="criteria">The delete criteria.</param>
		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(Criteria criteria)
		{
			// The delete runs in its own connection, inside the transaction scope set by the
			// attribute.
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteDelete(cn, criteria);
			}
		}

		/// <summary>
		/// Deletes the KubotaQuote object from database based on given criteria.
		/// </summary>
		/// <param name="cn">The database connection.</param>
		/// <param name="criteria">The Criteria.</param>
		private void ExecuteDelete(SqlConnection cn, Criteria criteria)
		{
			// Runs the delete stored procedure for the given key.
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteKubotaQuote";
				// Only the quote key is passed. A key that matches no row raises no error here,
				// because the affected-row count is not checked.
				cm.Parameters.AddWithValue("@ID", criteria.Id);
				cm.ExecuteNonQuery();
			}
		}

		#endregion

        /// <summary>
        /// Serializable because the DataPortal may send it across a process boundary. It is nested
        /// and private so only this class's factories build it, and so the DataPortal can tell from
        /// it which business type to create.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// The quote key used by fetch and delete.
            /// </summary>
            public Int32 Id;

            /// <summary>
            /// The key passed in is stored as-is, with no range check. A value of 0 is passed
            /// straight through to the stored procedure.
            /// </summary>
            public Criteria(Int32 id)
            {
                Id = id;
            }
        }
		#endregion
	}
}
