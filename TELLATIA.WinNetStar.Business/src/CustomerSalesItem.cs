/*
 * Represents one customer sales row as a read-only CSLA object, created through the internal
 * factory GetCustomerSalesItem from a SafeDataReader positioned on a row. The factory calls the
 * private constructor, which runs Fetch; Fetch copies columns into the private fields through
 * FetchObject and then calls FetchChildren, which is empty. Core columns are read without a guard,
 * so they must exist. Later groups, such as the user-defined fields, addresses, project data,
 * payment and tender amounts, are wrapped in try blocks, so a narrower result set still yields an
 * object. Most properties just return a field, while NonTaxableAmount, Subtotal, Total,
 * GrossProfit, TimeSold and DayOfWeekSold compute their values.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CustomerSalesItem (read only object).
    /// </summary>
    [Serializable]
    public class CustomerSalesItem : ReadOnlyBase<CustomerSalesItem>
    {
        #region State Fields

        /// <summary>
        /// Starts as a fresh Guid, but FetchObject overwrites it with the Database_ID column before
        /// the constructor returns. That read is unguarded, so a reader without the column makes
        /// construction throw rather than leave the random value in place.
        /// </summary>
        private System.Guid _databaseId = System.Guid.NewGuid();
        private System.String _locationName = string.Empty;
        /// <summary>
        /// Constructed with emptyIsMin set to false, so an empty date stands for the largest
        /// possible date. FetchObject passes this same flag back into GetSmartDate, so the setting
        /// survives when the reader replaces the value.
        /// </summary>
        private Csla.SmartDate _documentDate = new Csla.SmartDate(false);
        private System.String _documentType = string.Empty;
        private System.Int32 _invoiceNumber;
        private System.String _customerName = string.Empty;
        private System.Decimal _taxableAmount;
        private System.Decimal _nonTaxableAmount;
        /// <summary>
        /// Holds the Subtotal column exactly as stored. The Subtotal property is computed from
        /// other values instead, while GrossProfit subtracts _cost from this stored figure.
        /// </summary>
        private System.Decimal _subtotal;
        private System.Decimal _salesTax;
        private System.Decimal _total;
        /// <summary>
        /// NonTaxableAmount compares this field with the exact, case-sensitive text Warranty to
        /// decide whether the deductible is subtracted or added.
        /// </summary>
        private System.String _customerType = string.Empty;
        private System.String _customerTaxStatus = string.Empty;
        private System.String _salesman = string.Empty;
        private System.Decimal _grossProfit;
        private System.String _billToZip = string.Empty;
        private System.String _billToState = string.Empty;
        private System.String _billToCity = string.Empty;
        private System.String _businessZip = string.Empty;
        private System.String _businessState = string.Empty;
        private System.String _businessCity = string.Empty;
        private System.String _businessCounty = string.Empty;
        private Int32 _documentId;
        private Int32 _locationId;
        private Int32 _companyId;
        /// <summary>
        /// Amount by which NonTaxableAmount shifts the stored non-taxable amount, downward for
        /// Warranty customers and upward for every other customer type.
        /// </summary>
        private System.Decimal _deductable;
        private System.Decimal _cost;
        private String _soldToCity = string.Empty;
        private String _soldToState = string.Empty;
        private String _soldToZip = string.Empty;
        private String _shipToCity = string.Empty;
        private String _shipToState = string.Empty;
        private String _shipToZip = string.Empty;
        private Int32 _documentNumber;
        private String _referenceID = string.Empty;
        /// <summary>
        /// The hundred user-defined values are kept as object because they come straight from the
        /// reader's indexer with no type conversion. The first twenty are read unguarded. The other
        /// eighty are read inside a single try block, so any of them can remain null.
        /// </summary>
        private object _udf1;
        private object _udf2;
        private object _udf3;
        private object _udf4;
        private object _udf5;
        private object _udf6;
        private object _udf7;
        private object _udf8;
        private object _udf9;
        private object _udf10;
        private object _udf11;
        private object _udf12;
        private object _udf13;
        private object _udf14;
        private object _udf15;
        private object _udf16;
        private object _udf17;
        private object _udf18;
        private object _udf19;
        private object _udf20;
        private object _udf21;
        private object _udf22;
        private object _udf23;
        private object _udf24;
        private object _udf25;
        private object _udf26;
        private object _udf27;
        private object _udf28;
        private object _udf29;
        private object _udf30;
        private object _udf31;
        private object _udf32;
        private object _udf33;
        private object _udf34;
        private object _udf35;
        private object _udf36;
        private object _udf37;
        private object _udf38;
        private object _udf39;
        private object _udf40;
        private object _udf41;
        private object _udf42;
        private object _udf43;
        private object _udf44;
        private object _udf45;
        private object _udf46;
        private object _udf47;
        private object _udf48;
        private object _udf49;
        private object _udf50;
        private object _udf51;
        private object _udf52;
        private object _udf53;
        private object _udf54;
        private object _udf55;
        private object _udf56;
        private object _udf57;
        private object _udf58;
        private object _udf59;
        private object _udf60;
        private object _udf61;
        private object _udf62;
        private object _udf63;
        private object _udf64;
        private object _udf65;
        private object _udf66;
        private object _udf67;
        private object _udf68;
        private object _udf69;
        private object _udf70;
        private object _udf71;
        private object _udf72;
        private object _udf73;
        private object _udf74;
        private object _udf75;
        private object _udf76;
        private object _udf77;
        private object _udf78;
        private object _udf79;
        private object _udf80;
        private object _udf81;
        private object _udf82;
        private object _udf83;
        private object _udf84;
        private object _udf85;
        private object _udf86;
        private object _udf87;
        private object _udf88;
        private object _udf89;
        private object _udf90;
        private object _udf91;
        private object _udf92;
        private object _udf93;
        private object _udf94;
        private object _udf95;
        private object _udf96;
        private object _udf97;
        private object _udf98;
        private object _udf99;
        private object _udf100;
        private System.Int32 _ProjectID;
        private System.String _BillToAddress = string.Empty;
        private System.String _BillToAddress2 = string.Empty;
        private System.String _BusinessAddress = string.Empty;
        private System.String _BusinessAddress2 = string.Empty;
        private System.String _SoldToAddress = string.Empty;
        private System.String _SoldToAddress2 = string.Empty;
        private System.String _ShipToAddress = string.Empty;
        private System.String _ShipToAddress2 = string.Empty;
        private System.String _HeaderMemo = string.Empty;
        private System.Boolean _CustomerInactive;
        /// <summary>
        /// Uses the same emptyIsMin false setting as _documentDate, so a missing or null
        /// ExtractDate column leaves an empty SmartDate whose Date is DateTime.MaxValue.
        /// </summary>
        private Csla.SmartDate _ExtractDate = new Csla.SmartDate(false);
        private System.Int32 _CustomerID;
        private System.String _CustomerEmail = string.Empty;
        private System.String _PaymentType = string.Empty;
        private System.Decimal _RemainingBalance;
        private System.Int32 _priceLevel_ID;
        private System.String _priceLevelDesc = string.Empty;
        private System.String _ProjectNumber = string.Empty;
        private System.String _ProjectDescription = string.Empty;
        private System.String _SubProjectID = string.Empty;
        private System.String _serviceWGMake = string.Empty;
        private System.String _serviceWGModel = string.Empty;
        private System.String _serviceWGSN = string.Empty;
        /// <summary>
        /// The fifteen project user-defined values are loaded in the same guarded block as the
        /// project columns, so they stay null whenever that block stops early.
        /// </summary>
        private object _pudf1;
        private object _pudf2;
        private object _pudf3;
        private object _pudf4;
        private object _pudf5;
        private object _pudf6;
        private object _pudf7;
        private object _pudf8;
        private object _pudf9;
        private object _pudf10;
        private object _pudf11;
        private object _pudf12;
        private object _pudf13;
        private object _pudf14;
        private object _pudf15;
        /// <summary>
        /// Source for both TimeSold and DayOfWeekSold. If the TimeSold read fails, it keeps
        /// DateTime's default of midnight on 1 January of year 1.
        /// </summary>
        private DateTime _timeSold;
        /// <summary>
        /// The card type and the tender amounts below are each read in their own try block. A
        /// missing column therefore leaves only that field at an empty string or 0.
        /// </summary>
        private string _creditCardType = string.Empty;
        private decimal _amountAccount;
        private decimal _amountCash;
        private decimal _amountCheck;
        private decimal _amountContract;
        private decimal _amountCreditCard;
        private decimal _amountDeposit;
        private decimal _amountMfgCredit;
        private decimal _amountOther;
        private decimal _amountTendered;
        private decimal _amountChange;

        #endregion State Fields
        #region Business Properties

        /// <summary>
        /// Most getters from here on return the field as loaded. SafeDataReader turns database
        /// nulls into empty strings, zero or false, and guarded reads that fail keep the
        /// initializer values, so string properties return empty rather than null.
        /// </summary>
        public string SoldToCity{get{return _soldToCity;}}
        public string SoldToState{get{return _soldToState;}}
        public string SoldToZip{get{return _soldToZip;}}
        public string ShipToCity{get{return _shipToCity;}}
        public string ShipToState{get{return _shipToState;}}
        public string ShipToZip{get{return _shipToZip;}}
        public string ReferenceID{get{return _referenceID;}}
        public string BillToAddress {get {return _BillToAddress;}}
        public string BillToAddress2 {get {return _BillToAddress2;}}
        public string BusinessAddress {get {return _BusinessAddress;}}
        public string BusinessAddress2 {get {return _BusinessAddress2;}}
        public string SoldToAddress {get {return _SoldToAddress;}}
        public string SoldToAddress2 {get {return _SoldToAddress2;}}
        public string ShipToAddress {get {return _ShipToAddress;}}
        public string ShipToAddress2 {get {return _ShipToAddress2;}}
        public string HeaderMemo {get {return _HeaderMemo;}}
        /// <summary>
        /// False both when the column holds false and when the CustomerInactive column cannot be
        /// read, so callers cannot tell these two cases apart.
        /// </summary>
        public bool CustomerInactive {get {return _CustomerInactive;}}
        /// <summary>
        /// Returns the SmartDate's underlying DateTime. For an empty or unread extract date, this
        /// is DateTime.MaxValue, not a null or minimum value.
        /// </summary>
        public DateTime ExtractDate { get { return _ExtractDate.Date; } }
        /// <summary>
        /// Zero when the CustomerID column is absent, because its read is guarded and the field
        /// keeps its default.
        /// </summary>
        public int CustomerID {get {return _CustomerID;}}
        public string CustomerEmail {get {return _CustomerEmail;}}
        public string PaymentType {get{return _PaymentType;}}
        public decimal RemainingBalance { get { return _RemainingBalance; } }
        /// <summary>
        /// PriceLevel_ID and PriceLevelDesc are read in separate guards, so one can be filled while
        /// the other stays 0 or empty.
        /// </summary>
        public int PriceLevel_ID { get { return _priceLevel_ID; } }
        public string PriceLevelDesc { get { return _priceLevelDesc; } }
        /// <summary>
        /// Each UDF property returns whatever the reader's indexer produced, so callers must check
        /// and convert the type themselves. UDF21 to UDF100 return null for any column the guarded
        /// block did not reach.
        /// </summary>
        public object UDF1 { get { return _udf1; } }
        public object UDF2 { get { return _udf2; } }
        public object UDF3 { get { return _udf3; } }
        public object UDF4 { get { return _udf4; } }
        public object UDF5 { get { return _udf5; } }
        public object UDF6 { get { return _udf6; } }
        public object UDF7 { get { return _udf7; } }
        public object UDF8 { get { return _udf8; } }
        public object UDF9 { get { return _udf9; } }
        public object UDF10 { get { return _udf10; } }
        public object UDF11 { get { return _udf11; } }
        public object UDF12 { get { return _udf12; } }
        public object UDF13 { get { return _udf13; } }
        public object UDF14 { get { return _udf14; } }
        public object UDF15 { get { return _udf15; } }
        public object UDF16 { get { return _udf16; } }
        public object UDF17 { get { return _udf17; } }
        public object UDF18 { get { return _udf18; } }
        public object UDF19 { get { return _udf19; } }
        public object UDF20 { get { return _udf20; } }
        public object UDF21 { get { return _udf21; } }
        public object UDF22 { get { return _udf22; } }
        public object UDF23 { get { return _udf23; } }
        public object UDF24 { get { return _udf24; } }
        public object UDF25 { get { return _udf25; } }
        public object UDF26 { get { return _udf26; } }
        public object UDF27 { get { return _udf27; } }
        public object UDF28 { get { return _udf28; } }
        public object UDF29 { get { return _udf29; } }
        public object UDF30 { get { return _udf30; } }
        public object UDF31 { get { return _udf31; } }
        public object UDF32 { get { return _udf32; } }
        public object UDF33 { get { return _udf33; } }
        public object UDF34 { get { return _udf34; } }
        public object UDF35 { get { return _udf35; } }
        public object UDF36 { get { return _udf36; } }
        public object UDF37 { get { return _udf37; } }
        public object UDF38 { get { return _udf38; } }
        public object UDF39 { get { return _udf39; } }
        public object UDF40 { get { return _udf40; } }
        public object UDF41 { get { return _udf41; } }
        public object UDF42 { get { return _udf42; } }
        public object UDF43 { get { return _udf43; } }
        public object UDF44 { get { return _udf44; } }
        public object UDF45 { get { return _udf45; } }
        public object UDF46 { get { return _udf46; } }
        public object UDF47 { get { return _udf47; } }
        public object UDF48 { get { return _udf48; } }
        public object UDF49 { get { return _udf49; } }
        public object UDF50 { get { return _udf50; } }
        public object UDF51 { get { return _udf51; } }
        public object UDF52 { get { return _udf52; } }
        public object UDF53 { get { return _udf53; } }
        public object UDF54 { get { return _udf54; } }
        public object UDF55 { get { return _udf55; } }
        public object UDF56 { get { return _udf56; } }
        public object UDF57 { get { return _udf57; } }
        public object UDF58 { get { return _udf58; } }
        public object UDF59 { get { return _udf59; } }
        public object UDF60 { get { return _udf60; } }
        public object UDF61 { get { return _udf61; } }
        public object UDF62 { get { return _udf62; } }
        public object UDF63 { get { return _udf63; } }
        public object UDF64 { get { return _udf64; } }
        public object UDF65 { get { return _udf65; } }
        public object UDF66 { get { return _udf66; } }
        public object UDF67 { get { return _udf67; } }
        public object UDF68 { get { return _udf68; } }
        public object UDF69 { get { return _udf69; } }
        public object UDF70 { get { return _udf70; } }
        public object UDF71 { get { return _udf71; } }
        public object UDF72 { get { return _udf72; } }
        public object UDF73 { get { return _udf73; } }
        public object UDF74 { get { return _udf74; } }
        public object UDF75 { get { return _udf75; } }
        public object UDF76 { get { return _udf76; } }
        public object UDF77 { get { return _udf77; } }
        public object UDF78 { get { return _udf78; } }
        public object UDF79 { get { return _udf79; } }
        public object UDF80 { get { return _udf80; } }
        public object UDF81 { get { return _udf81; } }
        public object UDF82 { get { return _udf82; } }
        public object UDF83 { get { return _udf83; } }
        public object UDF84 { get { return _udf84; } }
        public object UDF85 { get { return _udf85; } }
        public object UDF86 { get { return _udf86; } }
        public object UDF87 { get { return _udf87; } }
        public object UDF88 { get { return _udf88; } }
        public object UDF89 { get { return _udf89; } }
        public object UDF90 { get { return _udf90; } }
        public object UDF91 { get { return _udf91; } }
        public object UDF92 { get { return _udf92; } }
        public object UDF93 { get { return _udf93; } }
        public object UDF94 { get { return _udf94; } }
        public object UDF95 { get { return _udf95; } }
        public object UDF96 { get { return _udf96; } }
        public object UDF97 { get { return _udf97; } }
        public object UDF98 { get { return _udf98; } }
        public object UDF99 { get { return _udf99; } }
        public object UDF100 { get { return _udf100; } }
        public int ProjectID { get { return _ProjectID; } }
        public string ProjectNumber { get { return _ProjectNumber; } }
        public string ProjectDescription { get { return _ProjectDescription; } }
        public string SubProjectID { get { return _SubProjectID; } }
        /// <summary>
        /// The three service values are loaded together in one guard, so a failure on ServiceWGMake
        /// leaves all three empty.
        /// </summary>
        public string ServiceWGMake { get { return _serviceWGMake; } }
        public string ServiceWGModel { get { return _serviceWGModel; } }
        public string ServiceWGSN { get { return _serviceWGSN; } }
        public string CreditCardType { get { return _creditCardType; } }
        public decimal AmountAccount { get { return _amountAccount; } }
        public decimal AmountCash { get { return _amountCash; } }
        public decimal AmountCheck { get { return _amountCheck; } }
        public decimal AmountContract { get { return _amountContract; } }
        public decimal AmountCreditCard { get { return _amountCreditCard; } }
        public decimal AmountDeposit { get { return _amountDeposit; } }
        public decimal AmountMfgCredit { get { return _amountMfgCredit; } }
        public decimal AmountOther { get { return _amountOther; } }
        public decimal AmountTendered { get { return _amountTendered; } }
        public decimal AmountChange { get { return _amountChange; } }
        /// <summary>
        /// Return null when the project block failed before reaching the matching
        /// ProjectUserDefinedField column, including when ProjectID itself could not be read.
        /// </summary>
        public object PUDF1 { get { return _pudf1; } }
        public object PUDF2 { get { return _pudf2; } }
        public object PUDF3 { get { return _pudf3; } }
        public object PUDF4 { get { return _pudf4; } }
        public object PUDF5 { get { return _pudf5; } }
        public object PUDF6 { get { return _pudf6; } }
        public object PUDF7 { get { return _pudf7; } }
        public object PUDF8 { get { return _pudf8; } }
        public object PUDF9 { get { return _pudf9; } }
        public object PUDF10 { get { return _pudf10; } }
        public object PUDF11 { get { return _pudf11; } }
        public object PUDF12 { get { return _pudf12; } }
        public object PUDF13 { get { return _pudf13; } }
        public object PUDF14 { get { return _pudf14; } }
        public object PUDF15 { get { return _pudf15; } }
        /// <summary>
        /// Drops the date and seconds by formatting to the current culture's short time and parsing
        /// it back. The result is today's date at that time: a sale at 14:35:50 yields today at
        /// 14:35:00. If TimeSold never loaded, the result is midnight today.
        /// </summary>
        public DateTime TimeSold { get { return DateTime.Parse(_timeSold.ToShortTimeString()); } }
        /// <summary>
        /// Returns the English enum name, such as Friday, without localization. An unloaded
        /// _timeSold reports Monday, because 1 January of year 1 fell on a Monday.
        /// </summary>
        public string DayOfWeekSold { get { return _timeSold.DayOfWeek.ToString(); } }


        /// <summary>
        /// Gets the Database ID.
        /// </summary>
        /// <value>The Database ID.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public System.Guid DatabaseId
        {
            get
            {
                // DataObjectField marks this as the key and not an identity column for design-time
                // data binding. It is the same value that GetIdValue returns.
                return _databaseId;
            }
        }
        /// <summary>
        /// Gets the Location Name.
        /// </summary>
        /// <value>The Location.</value>
        public string LocationName
        {
            get { return _locationName; }
        }
        /// <summary>
        /// Gets the Location Id.
        /// </summary>
        /// <value>The Location Id.</value>
        public Int32 LocationId
        {
            get { return _locationId; }
        }
        /// <summary>
        /// Gets the Company Id.
        /// </summary>
        /// <value>The Company Id.</value>
        public Int32 CompanyId
        {
            get { return _companyId; }
        }
        /// <summary>
        /// Gets the Document Id.
        /// </summary>
        /// <value>The Document Id.</value>
        public Int32 DocumentId
        {
            get { return _documentId; }
        }
        /// <summary>
        /// Gets the Document Number.
        /// </summary>
        /// <value>The Document Number.</value>
        public Int32 DocumentNumber
        {
            get { return _documentNumber; }
        }
        /// <summary>
        /// Gets the Document Date.
        /// </summary>
        /// <value>The Document Date.</value>
        public DateTime DocumentDate
        {
            // For an empty DocumentDate, this returns DateTime.MaxValue, because the SmartDate was
            // created with emptyIsMin false.
            get { return _documentDate.Date; }
        }
        /// <summary>
        /// Gets the Document Date as text.
        /// </summary>
        /// <value>The Document Date as text.</value>
        public string DocumentDateString
        {
            // SmartDate.Text yields an empty string for an empty date, so displays show a blank
            // rather than the maximum-date sentinel that DocumentDate returns.
            get { return _documentDate.Text; }
        }
        /// <summary>
        /// Gets the Document Type.
        /// </summary>
        /// <value>The Document Type.</value>
        public string DocumentType
        {
            get { return _documentType; }
        }
        /// <summary>
        /// Gets the Invoice Number.
        /// </summary>
        /// <value>The Invoice Number.</value>
        public int InvoiceNumber
        {
            get { return _invoiceNumber; }
        }
        /// <summary>
        /// Gets the Customer Name.
        /// </summary>
        /// <value>The Customer Name.</value>
        public string CustomerName
        {
            get { return _customerName; }
        }
        /// <summary>
        /// Gets the Taxable Amount.
        /// </summary>
        /// <value>The Taxable Amount.</value>
        public decimal TaxableAmount
        {
            get { return _taxableAmount; }
        }
        /// <summary>
        /// Gets the Non Taxable Amount.
        /// </summary>
        /// <value>The Non Taxable Amount.</value>
        public decimal NonTaxableAmount
        {
            get
            {
                // Exact string match: warranty in lower case, or a null or empty type, takes the
                // else branch and adds the deductible.
                if(_customerType == "Warranty")
                {
                    // Example: a stored non-taxable amount of 100 with a deductible of 25 gives 75
                    // for a Warranty customer.
                    return _nonTaxableAmount - _deductable;
                }
                else
                {
                    // With the same numbers, any other customer type gives 125. A deductible of 0
                    // leaves the stored amount unchanged in both branches.
                    return _nonTaxableAmount + _deductable;
                }
            }
        }
        /// <summary>
        /// Gets the Subtotal.
        /// </summary>
        /// <value>The Subtotal.</value>
        public decimal Subtotal
        {
            // Built from the two getters rather than _subtotal, so the deductible rule carries
            // through. Taxable 200 plus adjusted non-taxable 75 gives 275 for a Warranty customer.
            get { return TaxableAmount + NonTaxableAmount; }
        }
        /// <summary>
        /// Gets the Sales Tax.
        /// </summary>
        /// <value>The Sales Tax.</value>
        public decimal SalesTax
        {
            get { return _salesTax; }
        }
        /// <summary>
        /// Gets the Total.
        /// </summary>
        /// <value>The Total.</value>
        public decimal Total
        {
            // Adds sales tax to the computed Subtotal, so it also follows the deductible rule.
            // Subtotal 275 plus tax 22 gives 297.
            get { return Subtotal + SalesTax; }
        }
        /// <summary>
        /// Gets the Customer Type.
        /// </summary>
        /// <value>The Customer Type.</value>
        public string CustomerType
        {
            get { return _customerType; }
        }
        /// <summary>
        /// Gets the Customer Tax Status.
        /// </summary>
        /// <value>The Customer Tax Status.</value>
        public string CustomerTaxStatus
        {
            get { return _customerTaxStatus; }
        }
        /// <summary>
        /// Gets the Salesman.
        /// </summary>
        /// <value>The Salesman.</value>
        public string Salesman
        {
            get { return _salesman; }
        }
        /// <summary>
        /// Gets the GrossProfit.
        /// </summary>
        /// <value>The GrossProfit.</value>
        public decimal GrossProfit
        {
            // Uses the stored _subtotal, not the Subtotal property, so the deductible adjustment
            // does not enter it. A stored subtotal of 500 and a cost of 320 give 180, whatever the
            // customer type.
            get { return _subtotal - _cost; }
        }

        public string BillToZip
        {
            get { return _billToZip; }
        }
        public string BillToState
        {
            get { return _billToState; }
        }
        public string BillToCity
        {
            get { return _billToCity; }
        }
        public string BusinessZip
        {
            get { return _businessZip; }
        }
        public string BusinessState
        {
            get { return _businessState; }
        }
        public string BusinessCity
        {
            get { return _businessCity; }
        }
        public string BusinessCounty
        {
            get { return _businessCounty; }
        }
        #endregion // Business Properties

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="CustomerSalesItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A CustomerSalesItem object.</returns>
        internal static CustomerSalesItem GetCustomerSalesItem(SafeDataReader dr)
        {
            // With the constructor private, this internal method is the one way shown to create an
            // item. The reader must already be positioned on a row by the caller, and the method
            // reads only that row.
            return new CustomerSalesItem(dr);
        }

        #endregion // Factory Methods

        #region Business Methods

        /// <summary>
        /// Returns the id value of this object.
        /// </summary>
        protected override object GetIdValue()
        {
            // ReadOnlyBase uses this value to identify the object, for example in its equality and
            // hashing. Two items loaded with the same Database_ID are therefore treated as the
            // same object.
            return _databaseId;
        }

        #endregion // Business Methods

        #region Constructor
        private CustomerSalesItem(SafeDataReader dr)
        {
            // Any exception from the unguarded core reads in FetchObject escapes here, so the
            // factory throws instead of returning a partly loaded item.
            Fetch(dr);
        }
        #endregion Constructor

        #region Data Access

        /// <summary>
        /// Fetches the specified dr.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);

        }

        /// <summary>
        /// Fetches the object.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Values of the main object

            _databaseId = dr.GetGuid("Database_ID");
            // These core columns sit outside any try block, so each must exist in the result set.
            // Null values are converted by SafeDataReader to empty strings or zeros instead of
            // throwing.
            _locationName = dr.GetString("Location_Name");
            // Passing the field's own EmptyIsMin keeps the false setting, so a null DocumentDate
            // gives an empty SmartDate with an empty Text and a Date of DateTime.MaxValue.
            _documentDate = dr.GetSmartDate("DocumentDate", this._documentDate.EmptyIsMin);
            _documentType = dr.GetString("DocumentType");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _customerName = dr.GetString("CustomerName");
            _taxableAmount = dr.GetDecimal("TaxableAmount");
            _nonTaxableAmount = dr.GetDecimal("NonTaxableAmount");
            _subtotal = dr.GetDecimal("Subtotal");
            _salesTax = dr.GetDecimal("SalesTax");
            _total = dr.GetDecimal("Total");
            _customerType = dr.GetString("CustomerType");
            _customerTaxStatus = dr.GetString("CustomerTaxStatus");
            _salesman = dr.GetString("Salesman");
            _grossProfit = dr.GetDecimal("GrossProfit");
            _billToZip = dr.GetString("BillToZip");
            _billToState = dr.GetString("BillToState");
            _billToCity = dr.GetString("BillToCity");
            _businessZip = dr.GetString("BusinessZip");
            _businessState = dr.GetString("BusinessState");
            _businessCity = dr.GetString("BusinessCity");
            _businessCounty = dr.GetString("BusinessCounty");

            // Also unguarded. Deductable feeds NonTaxableAmount, and Cost feeds GrossProfit, so
            // these columns directly change the computed money values.
            _documentId = dr.GetInt32("DocumentID");
            _locationId = dr.GetInt32("Location_ID");
            _companyId = dr.GetInt32("Company_ID");
            _deductable = dr.GetDecimal("Deductable");
            _cost = dr.GetDecimal("Cost");

            // The ship-to and sold-to columns and ReferenceID are still required columns. A result
            // set lacking any of them makes the whole fetch fail.
            _shipToCity = dr.GetString("ShipToCity");
            _shipToState = dr.GetString("ShipToState");
            _shipToZip = dr.GetString("ShipToZip");
            _soldToCity = dr.GetString("SoldToCity");
            _soldToState = dr.GetString("SoldToState");
            _soldToZip = dr.GetString("SoldToZip");
            _referenceID = dr.GetString("ReferenceID");

            // The first twenty user-defined columns are read through the indexer with no guard.
            // Each keeps the runtime type the reader supplies, and a missing column stops
            // construction.
            this._udf1 = dr["UserDefinedField1"];
            this._udf2 = dr["UserDefinedField2"];
            this._udf3 = dr["UserDefinedField3"];
            this._udf4 = dr["UserDefinedField4"];
            this._udf5 = dr["UserDefinedField5"];
            this._udf6 = dr["UserDefinedField6"];
            this._udf7 = dr["UserDefinedField7"];
            this._udf8 = dr["UserDefinedField8"];
            this._udf9 = dr["UserDefinedField9"];
            this._udf10 = dr["UserDefinedField10"];
            this._udf11 = dr["UserDefinedField11"];
            this._udf12 = dr["UserDefinedField12"];
            this._udf13 = dr["UserDefinedField13"];
            this._udf14 = dr["UserDefinedField14"];
            this._udf15 = dr["UserDefinedField15"];
            this._udf16 = dr["UserDefinedField16"];
            this._udf17 = dr["UserDefinedField17"];
            this._udf18 = dr["UserDefinedField18"];
            this._udf19 = dr["UserDefinedField19"];
            this._udf20 = dr["UserDefinedField20"];
            // One try block covers all eighty remaining user-defined columns, and the catch
            // swallows the error. If the lookup for UserDefinedField40 throws, fields 21 to 39
            // keep their values, fields 40 to 100 stay null, and loading continues with the
            // addresses.
            try
            {
                this._udf21 = dr["UserDefinedField21"];
                this._udf22 = dr["UserDefinedField22"];
                this._udf23 = dr["UserDefinedField23"];
                this._udf24 = dr["UserDefinedField24"];
                this._udf25 = dr["UserDefinedField25"];
                this._udf26 = dr["UserDefinedField26"];
                this._udf27 = dr["UserDefinedField27"];
                this._udf28 = dr["UserDefinedField28"];
                this._udf29 = dr["UserDefinedField29"];
                this._udf30 = dr["UserDefinedField30"];
                this._udf31 = dr["UserDefinedField31"];
                this._udf32 = dr["UserDefinedField32"];
                this._udf33 = dr["UserDefinedField33"];
                this._udf34 = dr["UserDefinedField34"];
                this._udf35 = dr["UserDefinedField35"];
                this._udf36 = dr["UserDefinedField36"];
                this._udf37 = dr["UserDefinedField37"];
                this._udf38 = dr["UserDefinedField38"];
                this._udf39 = dr["UserDefinedField39"];
                this._udf40 = dr["UserDefinedField40"];
                this._udf41 = dr["UserDefinedField41"];
                this._udf42 = dr["UserDefinedField42"];
                this._udf43 = dr["UserDefinedField43"];
                this._udf44 = dr["UserDefinedField44"];
                this._udf45 = dr["UserDefinedField45"];
                this._udf46 = dr["UserDefinedField46"];
                this._udf47 = dr["UserDefinedField47"];
                this._udf48 = dr["UserDefinedField48"];
                this._udf49 = dr["UserDefinedField49"];
                this._udf50 = dr["UserDefinedField50"];
                this._udf51 = dr["UserDefinedField51"];
                this._udf52 = dr["UserDefinedField52"];
                this._udf53 = dr["UserDefinedField53"];
                this._udf54 = dr["UserDefinedField54"];
                this._udf55 = dr["UserDefinedField55"];
                this._udf56 = dr["UserDefinedField56"];
                this._udf57 = dr["UserDefinedField57"];
                this._udf58 = dr["UserDefinedField58"];
                this._udf59 = dr["UserDefinedField59"];
                this._udf60 = dr["UserDefinedField60"];
                this._udf61 = dr["UserDefinedField61"];
                this._udf62 = dr["UserDefinedField62"];
                this._udf63 = dr["UserDefinedField63"];
                this._udf64 = dr["UserDefinedField64"];
                this._udf65 = dr["UserDefinedField65"];
                this._udf66 = dr["UserDefinedField66"];
                this._udf67 = dr["UserDefinedField67"];
                this._udf68 = dr["UserDefinedField68"];
                this._udf69 = dr["UserDefinedField69"];
                this._udf70 = dr["UserDefinedField70"];
                this._udf71 = dr["UserDefinedField71"];
                this._udf72 = dr["UserDefinedField72"];
                this._udf73 = dr["UserDefinedField73"];
                this._udf74 = dr["UserDefinedField74"];
                this._udf75 = dr["UserDefinedField75"];
                this._udf76 = dr["UserDefinedField76"];
                this._udf77 = dr["UserDefinedField77"];
                this._udf78 = dr["UserDefinedField78"];
                this._udf79 = dr["UserDefinedField79"];
                this._udf80 = dr["UserDefinedField80"];
                this._udf81 = dr["UserDefinedField81"];
                this._udf82 = dr["UserDefinedField82"];
                this._udf83 = dr["UserDefinedField83"];
                this._udf84 = dr["UserDefinedField84"];
                this._udf85 = dr["UserDefinedField85"];
                this._udf86 = dr["UserDefinedField86"];
                this._udf87 = dr["UserDefinedField87"];
                this._udf88 = dr["UserDefinedField88"];
                this._udf89 = dr["UserDefinedField89"];
                this._udf90 = dr["UserDefinedField90"];
                this._udf91 = dr["UserDefinedField91"];
                this._udf92 = dr["UserDefinedField92"];
                this._udf93 = dr["UserDefinedField93"];
                this._udf94 = dr["UserDefinedField94"];
                this._udf95 = dr["UserDefinedField95"];
                this._udf96 = dr["UserDefinedField96"];
                this._udf97 = dr["UserDefinedField97"];
                this._udf98 = dr["UserDefinedField98"];
                this._udf99 = dr["UserDefinedField99"];
                this._udf100 = dr["UserDefinedField100"];
            }
            catch { }
            // All eight address reads share one guard. A failure on BusinessAddress leaves the two
            // bill-to values set and the other six as empty strings.
            try
            {
                _BillToAddress = dr.GetString("BillToAddress");
                _BillToAddress2 = dr.GetString("BillToAddress2");
                _BusinessAddress = dr.GetString("BusinessAddress");
                _BusinessAddress2 = dr.GetString("BusinessAddress2");
                _SoldToAddress = dr.GetString("SoldToAddress");
                _SoldToAddress2 = dr.GetString("SoldToAddress2");
                _ShipToAddress = dr.GetString("ShipToAddress");
                _ShipToAddress2 = dr.GetString("ShipToAddress2");
            }
            catch { }
            // From here on, most optional columns get a guard of their own, so one missing column
            // does not stop the reads after it. A skipped field keeps its initializer or default
            // value.
            try
            {
                _HeaderMemo = dr.GetString("HeaderMemo");
            }
            catch { }
            try
            {
                _CustomerInactive =dr.GetBoolean("CustomerInactive");
            }
            catch { }
            try
            {
                // Reuses the false EmptyIsMin flag, so a null ExtractDate leaves the property
                // returning DateTime.MaxValue, the same as when the column is missing.
                _ExtractDate =dr.GetSmartDate("ExtractDate",_ExtractDate.EmptyIsMin);
            }
            catch { }
            try
            {
                _CustomerID =dr.GetInt32("CustomerID");
            }
            catch { }
            try
            {
                _CustomerEmail = dr.GetString("CustomerEmail");
            }
            catch { }
            try
            {
                _PaymentType = dr.GetString("PaymentType");
            }
            catch { }
            try
            {
                _RemainingBalance = dr.GetDecimal("RemainingBalance");
            }
            catch { }
            try
            {
                _priceLevel_ID = dr.GetInt32("PriceLevel_ID");
            }
            catch { }
            try
            {
                _priceLevelDesc = dr.GetString("PriceLevelDesc");
            }
            catch { }
            try
            {
                // ProjectID, the three project text columns and the fifteen project user-defined
                // values form one unit. If ProjectID cannot be read, none of the others are
                // attempted and the PUDF properties return null.
                _ProjectID = dr.GetInt32("ProjectID");
                _ProjectNumber = dr.GetString("ProjectNumber");
                _ProjectDescription = dr.GetString("ProjectDescription");
                _SubProjectID = dr.GetString("SubProjectID");
                this._pudf1 = dr["ProjectUserDefinedField1"];
                this._pudf2 = dr["ProjectUserDefinedField2"];
                this._pudf3 = dr["ProjectUserDefinedField3"];
                this._pudf4 = dr["ProjectUserDefinedField4"];
                this._pudf5 = dr["ProjectUserDefinedField5"];
                this._pudf6 = dr["ProjectUserDefinedField6"];
                this._pudf7 = dr["ProjectUserDefinedField7"];
                this._pudf8 = dr["ProjectUserDefinedField8"];
                this._pudf9 = dr["ProjectUserDefinedField9"];
                this._pudf10 = dr["ProjectUserDefinedField10"];
                this._pudf11 = dr["ProjectUserDefinedField11"];
                this._pudf12 = dr["ProjectUserDefinedField12"];
                this._pudf13 = dr["ProjectUserDefinedField13"];
                this._pudf14 = dr["ProjectUserDefinedField14"];
                this._pudf15 = dr["ProjectUserDefinedField15"];
            }
            catch { }
            try
            {
                _serviceWGMake =dr.GetString("ServiceWGMake");
                _serviceWGModel =dr.GetString("ServiceWGModel");
                _serviceWGSN =dr.GetString("ServiceWGSN");
            }
            catch { }
            try
            {
                // If this read fails, _timeSold stays at DateTime's default. TimeSold then reports
                // midnight of the current day, and DayOfWeekSold reports Monday.
                _timeSold =dr.GetDateTime("TimeSold");
            }
            catch (Exception)
            {
            }
            try
            {
                this._creditCardType= dr.GetString("CreditCardType");
            }
            catch (Exception)
            {
            }
            try
            {
                // Each tender amount is loaded independently, so a source supplying only
                // AmountCash and AmountTendered fills those two. The others stay 0, which matches
                // what a null column yields.
                this._amountAccount= dr.GetDecimal("AmountAccount");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountCash= dr.GetDecimal("AmountCash");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountCheck= dr.GetDecimal("AmountCheck");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountContract= dr.GetDecimal("AmountContract");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountCreditCard= dr.GetDecimal("AmountCreditCard");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountDeposit= dr.GetDecimal("AmountDeposit");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountMfgCredit= dr.GetDecimal("AmountMfgCredit");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountOther= dr.GetDecimal("AmountOther");
            }
            catch (Exception)
            {
            }
            try
            {
                this._amountTendered= dr.GetDecimal("AmountTendered");
            }
            catch (Exception)
            {
            }
            try
            {
                // Last guarded read. Nothing after it depends on success, and FetchChildren runs
                // next with the reader still on the same row.
                this._amountChange= dr.GetDecimal("AmountChange");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fetches the children.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion // Data Access
    }
}
