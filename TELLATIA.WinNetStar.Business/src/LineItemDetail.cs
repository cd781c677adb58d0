/*
 * Builds one read-only line-item record from the current row of a SafeDataReader. The record
 * carries document header values, the line's item, quantity and money figures, customer and
 * address text, wholegood, warranty, rental, project and user-defined fields. The only way in is
 * the internal GetLineItemDetail factory: it calls the private constructor, which calls Fetch,
 * which runs FetchObject and then FetchChildren. FetchObject copies columns into private fields.
 * Reads outside a try are required, while reads inside a try are optional and leave the field at
 * its initializer when the column is absent. After construction nothing changes the fields, and
 * the public getters only return them, some after a CSLA read-authorization check and a few after
 * a small calculation.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar.Business;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Serializable lets an instance be serialized with all its private fields. ReadOnlyBase
	/// supplies the CanReadProperty checks many getters use, and relies on the GetIdValue override
	/// below.
	/// </summary>
	[Serializable()]
	public class LineItemDetail : ReadOnlyBase<LineItemDetail>
	{
		/// <summary>
		/// Most fields start at a neutral value (0, empty string, false or an empty SmartDate), so
		/// an optional column that fails to load leaves a predictable value. The object fields and
		/// the few strings with no initializer stay null in that case.
		/// </summary>
		private int _id = 0;
        /// <summary>
        /// _posdocumentId and _documentID come from two separate columns, POSDocument_ID and
        /// DocumentID, and are exposed separately. Neither is the object's identity; that is _id.
        /// </summary>
        private int _posdocumentId = 0;
        private int _documentID = 0;
        private int _documentTypeID = 0;
        private string _documentTypeDesc = string.Empty;
        private int _invoiceNumber = 0;
        private string _customerName = string.Empty;
        private string _customerPO = string.Empty;
        private decimal _amountAccount = 0;
        private int _customerId = 0;
        private int _locationId = 0;
        private string _salesman = string.Empty;
        private string _customerType = string.Empty;
        private bool _isVoided = false;
        /// <summary>
        /// SmartDate(false) makes an empty date read as DateTime.MaxValue. FetchObject passes this
        /// field's own EmptyIsMin back into GetSmartDate, so the flag chosen in this initializer
        /// decides what an empty DocumentDate column becomes.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _documentNumber = 0;
        private string _locationName = string.Empty;
        private decimal _total = 0;
        private decimal _remaining = 0;
        private int _openStatus = 0;
        private string _referenceID = string.Empty;
        private int _refID = 0;
        private string _reportStatus = string.Empty;
        private int _lineType = 0;
        private string _lineTypeDesc = string.Empty;
        private string _itemNumber = string.Empty;
        private string _itemDesc = string.Empty;
        private decimal _quantity = 0;
        private decimal _price = 0;
        private decimal _lineAmount = 0;
        private decimal _discount = 0;
        private decimal _salesTax = 0;
        private decimal _salesTaxSubtotal = 0;
        private decimal _lineTotal = 0;
        private string _taxGroupID = string.Empty;
        private decimal _backorder = 0;
        private int _dropShip = 0;

        private decimal _milesIn = 0;
        private decimal _milesOut = 0;
        private decimal _hoursIn = 0;
        private decimal _hoursOut = 0;
        private string _wgMake = string.Empty;
        private string _wgModel = string.Empty;
        private string _wtyCustomer = string.Empty;
        /// <summary>
        /// The default is N/A rather than empty because the LineStatus read sits in its own try.
        /// When the result set has no LineStatus column, the property returns N/A; when the column
        /// is present, its value replaces the default.
        /// </summary>
        private string _lineStatus = "N/A";

		private string _rentalPeriod = string.Empty;
		private int _rentalContractNumber = 0;

		private string _voidReason = string.Empty;
		private string _voidMemo = string.Empty;
		private int _documentDetailID = 0;

		private string _item_Code = string.Empty;
		private string _product_Code = string.Empty;
		private string _group_Code = string.Empty;
		private string _category_Code = string.Empty;

        private int _priceLevel_ID = 0;
		private string _priceLevelDesc = string.Empty;
        private decimal _WGCpriMonths = 0;
        private decimal _WGCpriMileshours = 0;
        private decimal _WGCsecMonths = 0;
        private decimal _WGCsecMileshours = 0;
        private string _WGCdescription = string.Empty;
        private string _WGCserialNumber = string.Empty;
        private SmartDate _WGCbuildDate = new SmartDate(false);
        /// <summary>
        /// The start dates use SmartDate(true), so an empty start reads as DateTime.MinValue. The
        /// matching end dates use SmartDate(false) and read as DateTime.MaxValue. A contract with
        /// neither date set therefore reports MinValue as its start and MaxValue as its end.
        /// </summary>
        private SmartDate _WGCpriStartdate = new SmartDate(true);
        private string _WGCpriProvider = string.Empty;
        private SmartDate _WGCpriEnddate = new SmartDate(false);
        private SmartDate _WGCsecStartdate = new SmartDate(true);
        private string _WGCsecProvider = string.Empty;
        private SmartDate _WGCsecEnddate = new SmartDate(false);
        private string _WGCmake = string.Empty;
        private string _WGCmodel = string.Empty;
        private string _WGCitemDescription = string.Empty;
        private SmartDate _shippingDate = new SmartDate(false);
        /// <summary>
        /// The user-defined slots are typed object and filled through the reader's indexer, so they
        /// hold whatever value the indexer returned for the column. Callers must convert them to a
        /// usable type.
        /// </summary>
        private object _WGCudf1 = null;
        private object _WGCudf2 = null;
        private object _WGCudf3 = null;
        private object _WGCudf4 = null;
        private object _WGCudf5 = null;
        private object _WGCudf6 = null;
        private object _WGCudf7 = null;
        private object _WGCudf8 = null;
        private object _WGCudf9 = null;
        private object _WGCudf10 = null;

        /// <summary>
        /// _outDate and _inDate start as SmartDate(false), so an empty column becomes
        /// DateTime.MaxValue. The OutDate, InDate, OutTime and InTime getters test for exactly that
        /// value to show blank text. Building these with SmartDate(true) instead would make a blank
        /// print as the MinValue date.
        /// </summary>
        private SmartDate _outDate = new SmartDate(false);
        private SmartDate _inDate = new SmartDate(false);
        private decimal _outMachineHours = 0;
        private decimal _inMachineHours = 0;
        private decimal _outMiles = 0;
        private decimal _inMiles = 0;
        private decimal _outOther = 0;
        private decimal _inOther = 0;
        /// <summary>
        /// The six InitialVariable fields pair with the six Variable fields below, and each
        /// VariableNChange property subtracts the initial value from the current one.
        /// </summary>
        private decimal _initialVariable1 = 0;
        private decimal _initialVariable2 = 0;
        private decimal _initialVariable3 = 0;
        private decimal _initialVariable4 = 0;
        private decimal _initialVariable5 = 0;
        private decimal _initialVariable6 = 0;
        private decimal _variable1 = 0;
        private decimal _variable2 = 0;
        private decimal _variable3 = 0;
        private decimal _variable4 = 0;
        private decimal _variable5 = 0;
        private decimal _variable6 = 0;

        private decimal _cost = 0;
        private decimal _grossProfit = 0;
        private SmartDate _dateClosed = new SmartDate(false);

        private decimal _OrigUnitCost = 0;
        private decimal _AdjUnitCost = 0;
        private decimal _OrigGrossProfitPct = 0;
        private decimal _AdjGrossProfitPct = 0;

        private string _cause = string.Empty;
        private string _description = string.Empty;
        private string _fix = string.Empty;
        private string _ComplaintTypeString = string.Empty;
        private string _itemSerialNumber = string.Empty;
        private string _serialNumber = string.Empty;
        private string _fleetNumber = string.Empty;
        private string _PrimaryBinLocation = string.Empty;
        private string _BusinessAddress_Address1 = string.Empty;
        private string _BusinessAddress_Address2 = string.Empty;
        private string _BusinessAddress_City = string.Empty;
        private string _BusinessAddress_State = string.Empty;
        private string _BusinessAddress_PostalCode = string.Empty;
        private bool _CustomerInactive = false;
        private SmartDate _serviceInitiationDate = new SmartDate(false);
        private SmartDate _serviceSettlementDate = new SmartDate(false);

        private bool _isPM = false;

        /// <summary>
        /// The customer, part and wholegood user-defined fields have no initializer. Each one stays
        /// null if its shared try block in FetchObject stops before reaching it.
        /// </summary>
        private object _cudf1;
		private object _cudf2;
		private object _cudf3;
		private object _cudf4;
		private object _cudf5;
		private object _cudf6;
		private object _cudf7;
		private object _cudf8;
		private object _cudf9;
		private object _cudf10;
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
		private object _wudf1;
		private object _wudf2;
		private object _wudf3;
		private object _wudf4;
		private object _wudf5;
		private object _wudf6;
		private object _wudf7;
		private object _wudf8;
		private object _wudf9;
		private object _wudf10;

        /// <summary>
        /// The project fields are all loaded in one try block, so when project columns are absent
        /// ProjectID stays 0, the strings stay empty and the PJUDF objects stay null.
        /// </summary>
        private int _ProjectID = 0;
        private string _ProjectNumber = string.Empty;
        private string _ProjectDescription = string.Empty;
        private string _SubProjectID = string.Empty;
        private object _pjudf1;
        private object _pjudf2;
        private object _pjudf3;
        private object _pjudf4;
        private object _pjudf5;
        private object _pjudf6;
        private object _pjudf7;
        private object _pjudf8;
        private object _pjudf9;
        private object _pjudf10;
        private object _pjudf11;
        private object _pjudf12;
        private object _pjudf13;
        private object _pjudf14;
        private object _pjudf15;

		/// <summary>
		/// These three descriptions have no initializer. If the Category, Group or Class column is
		/// missing they stay null, unlike most strings here, which fall back to string.Empty.
		/// </summary>
		private string _categoryDesc;
		private string _groupDesc;
		private string _classDesc;
        private string _WgStockNumber = string.Empty;

		private string _addedBy = string.Empty; 
		/// <summary>
		/// The audit dates use SmartDate(true), so an empty value reads as DateTime.MinValue
		/// through AddedByDate and LastModifiedDate.
		/// </summary>
		private SmartDate _addedByDate = new SmartDate(true); 
		private string _lastModifiedBy = string.Empty; 
		private SmartDate _lastModifiedDate = new SmartDate(true); 

		private string _lic_Buyer = string.Empty;
		private string _lic_Number = string.Empty;
		private string _lic_Type = string.Empty;
		private string _lic_Expiration = string.Empty;

		private string _priceBook = string.Empty;
		private string _oemVendor = string.Empty;
		private string _soldToAddress = string.Empty;
		private string _soldToCity = string.Empty;
		private string _soldToState = string.Empty;
		private string _soldToZip = string.Empty;
		private string _shipToAddress = string.Empty;
		private string _shipToCity = string.Empty;
		private string _shipToState = string.Empty;
		private string _shipToZip = string.Empty;
		private string _shippingMethodDesc = string.Empty;
		/// <summary>
		/// A plain DateTime filled by GetDateTime rather than a SmartDate, so there is no text form
		/// that turns an empty date into a blank string.
		/// </summary>
		private DateTime _invoiceDueDate;
		private string _customerPaymentTerms = string.Empty;
		private string _issueCode1 = string.Empty;
		private string _issueCode2 = string.Empty;
		private string _issueCode3 = string.Empty;
		private string _issueCode4 = string.Empty;
		private string _revenueAccount = string.Empty;
		private string _cogsAccount = string.Empty;
		private string _headerMemo = string.Empty;
        private decimal _overallowance = 0;
		private decimal _adjCost = 0;
		private decimal _adjGrossProfit = 0;
        /// <summary>
        /// No initializer and read inside a try, so ServiceType returns null when the result set
        /// lacks the column.
        /// </summary>
        private string _serviceType;


		public int DocumentDetailID 
		{
			get { return _documentDetailID; }
		}

		public string VoidReason
		{
			get { return _voidReason; }
		}

		public string VoidMemo
		{
			get { return _voidMemo; }
		}
		
		public string Item_Code
		{
			get { return _item_Code; }
		}
		public string Product_Code
		{
			get { return _product_Code; }
		}
		public string Group_Code
		{
			get { return _group_Code; }
		}
		public string Category_Code
		{
			get { return _category_Code; }
		}

        public int PriceLevel_ID
        {
            get { return _priceLevel_ID; }
        }
		public string PriceLevelDesc
		{
			get { return _priceLevelDesc; }
		}

        public string WGCDescription
        {
            // CanReadProperty with true throws when the current user may not read the named
            // property, so the getter never returns a denied value. The name checked is the string
            // passed here, Description, not WGCDescription, so authorization rules must be
            // registered under that string.
            get { CanReadProperty("Description", true); return _WGCdescription; }
        }
        public string WGCSerialNumber
        {
            get { CanReadProperty("SerialNumber", true); return _WGCserialNumber; }
        }
        public DateTime WGCBuildDate
        {
            // Date gives the DateTime behind the SmartDate; for an empty build date that is
            // DateTime.MaxValue, because the field uses SmartDate(false). WGCBuildDateString
            // returns Text, which is an empty string for the same case.
            get { CanReadProperty("BuildDate", true); return _WGCbuildDate.Date; }
        }
        public string WGCBuildDateString
        {
            get { CanReadProperty("BuildDateString", true); return _WGCbuildDate.Text; }
        }
        public DateTime WGCPriStartdate
        {
            // An empty primary start date comes back as DateTime.MinValue here because its field
            // uses SmartDate(true). WGCPriStartdateString gives an empty string instead.
            get { CanReadProperty("PriStartdate", true); return _WGCpriStartdate.Date; }
        }
        public string WGCPriStartdateString
        {
            get { CanReadProperty("PriStartdateString", true); return _WGCpriStartdate.Text; }
        }
        public string WGCPriProvider
        {
            get { CanReadProperty("WGCPriProvider", true); return _WGCpriProvider; }
        }
        public decimal WGCPriMonths
        {
            get { CanReadProperty("PriMonths", true); return _WGCpriMonths; }
        }
        public decimal WGCPriMileshours
        {
            get { CanReadProperty("PriMileshours", true); return _WGCpriMileshours; }
        }
        /// <summary>
        /// An empty primary end date comes back as DateTime.MaxValue, since its field uses
        /// SmartDate(false).
        /// </summary>
        public DateTime WGCPriEnddate
        {
            get { CanReadProperty("PriEnddate", true); return _WGCpriEnddate.Date; }
        }
        public string WGCPriEnddateString
        {
            get { CanReadProperty("PriEnddateString", true); return _WGCpriEnddate.Text; }
        }
        public DateTime ShippingDate
        {
            get { CanReadProperty("ShippingDate", true); return _shippingDate.Date; }
        }
        public string ShippingDateString
        {
            get { CanReadProperty("ShippingDateString", true); return _shippingDate.Text; }
        }
        public DateTime WGCSecStartdate
        {
            get { CanReadProperty("SecStartdate", true); return _WGCsecStartdate.Date; }
        }
        public string WGCSecStartdateString
        {
            get { CanReadProperty("SecStartdateString", true); return _WGCsecStartdate.Text; }
        }
        public string WGCSecProviderId
        {
            // Checks the rule named SecProvider and returns the secondary provider text, despite
            // the Id in the property name.
            get { CanReadProperty("SecProvider", true); return _WGCsecProvider; }
        }
        public decimal WGCSecMonths
        {
            get { CanReadProperty("SecMonths", true); return _WGCsecMonths; }
        }
        public decimal WGCSecMileshours
        {
            get { CanReadProperty("SecMileshours", true); return _WGCsecMileshours; }
        }
        public DateTime WGCSecEnddate
        {
            get { CanReadProperty("SecEnddate", true); return _WGCsecEnddate.Date; }
        }
        public string WGCSecEnddateString
        {
            get { CanReadProperty("SecEnddateString", true); return _WGCsecEnddate.Text; }
        }
        public string WGCMake
        {
            // The rules checked for WGCMake and WGCModel are MakeId and ModelId, while both
            // getters return text fields.
            get { CanReadProperty("MakeId", true); return _WGCmake; }
        }
        public string WGCModel
        {
            get { CanReadProperty("ModelId", true); return _WGCmodel; }
        }
        public string WGCItemDescription
        {
            get { CanReadProperty("ItemDescription", true); return _WGCitemDescription; }
        }
        public object WGCUDF1
        {
            // The ten WGC user-defined getters run no CanReadProperty check, unlike the other WGC
            // getters, and return the raw object read from the reader.
            get { return _WGCudf1; }
        }
        public object WGCUDF2
        {
            get { return _WGCudf2; }
        }
        public object WGCUDF3
        {
            get { return _WGCudf3; }
        }
        public object WGCUDF4
        {
            get { return _WGCudf4; }
        }
        public object WGCUDF5
        {
            get { return _WGCudf5; }
        }
        public object WGCUDF6
        {
            get { return _WGCudf6; }
        }
        public object WGCUDF7
        {
            get { return _WGCudf7; }
        }
        public object WGCUDF8
        {
            get { return _WGCudf8; }
        }
        public object WGCUDF9
        {
            get { return _WGCudf9; }
        }
        public object WGCUDF10
        {
            get { return _WGCudf10; }
        }
        public string OutDate
        {
            // Returns the date part as short date text in the current culture's format. If the
            // stored date is DateTime.MaxValue, which is what an empty OutDate column becomes, it
            // returns an empty string instead.
            get { CanReadProperty("OutDate", true); if (_outDate.Date == DateTime.MaxValue) { return string.Empty; } else { return _outDate.Date.ToShortDateString(); } }
        }
        public string InDate
        {
            get { CanReadProperty("InDate", true); if (_inDate.Date == DateTime.MaxValue) { return string.Empty; } else { return _inDate.Date.ToShortDateString(); } }
        }
        public string OutTime
        {
            // Reads the same _outDate as OutDate and checks the same OutDate rule, but returns
            // only the time part. An empty date gives empty text for both properties.
            get { CanReadProperty("OutDate", true); if (_outDate.Date == DateTime.MaxValue) { return string.Empty; } else { return _outDate.Date.ToShortTimeString(); } }
        }
        public string InTime
        {
            get { CanReadProperty("InDate", true); if (_inDate.Date == DateTime.MaxValue) { return string.Empty; } else { return _inDate.Date.ToShortTimeString(); } }
        }
        public decimal OutMachineHours { get { CanReadProperty("OutMachineHours", true); return _outMachineHours; } }
        public decimal InMachineHours { get { CanReadProperty("InMachineHours", true); return _inMachineHours; } }
        public decimal OutMiles { get { CanReadProperty("OutMiles", true); return _outMiles; } }
        public decimal InMiles { get { CanReadProperty("InMiles", true); return _inMiles; } }
        public decimal OutOther { get { CanReadProperty("OutOther", true); return _outOther; } }
        public decimal InOther { get { CanReadProperty("InOther", true); return _inOther; } }
        public decimal Variable1 { get { CanReadProperty("Variable1", true); return _variable1; } }
        public decimal Variable2 { get { CanReadProperty("Variable2", true); return _variable2; } }
        public decimal Variable3 { get { CanReadProperty("Variable3", true); return _variable3; } }
        public decimal Variable4 { get { CanReadProperty("Variable4", true); return _variable4; } }
        public decimal Variable5 { get { CanReadProperty("Variable5", true); return _variable5; } }
        public decimal Variable6 { get { CanReadProperty("Variable6", true); return _variable6; } }
        public decimal InitialVariable1 { get { CanReadProperty("InitialVariable1", true); return _initialVariable1; } }
        public decimal InitialVariable2 { get { CanReadProperty("InitialVariable2", true); return _initialVariable2; } }
        public decimal InitialVariable3 { get { CanReadProperty("InitialVariable3", true); return _initialVariable3; } }
        public decimal InitialVariable4 { get { CanReadProperty("InitialVariable4", true); return _initialVariable4; } }
        public decimal InitialVariable5 { get { CanReadProperty("InitialVariable5", true); return _initialVariable5; } }
        public decimal InitialVariable6 { get { CanReadProperty("InitialVariable6", true); return _initialVariable6; } }
        /// <summary>
        /// Reads through the Variable1 and InitialVariable1 properties rather than the fields, so
        /// the rules for both Variable1 and InitialVariable1 must allow the read. With Variable1 at
        /// 120 and InitialVariable1 at 100 the change is 20; a reading that went down gives a
        /// negative result.
        /// </summary>
        public decimal Variable1Change { get { CanReadProperty("Variable1", true); return (Variable1 - InitialVariable1); } }
        public decimal Variable2Change { get { CanReadProperty("Variable2", true); return (Variable2 - InitialVariable2); } }
        public decimal Variable3Change { get { CanReadProperty("Variable3", true); return (Variable3 - InitialVariable3); } }
        public decimal Variable4Change { get { CanReadProperty("Variable4", true); return (Variable4 - InitialVariable4); } }
        public decimal Variable5Change { get { CanReadProperty("Variable5", true); return (Variable5 - InitialVariable5); } }
        public decimal Variable6Change { get { CanReadProperty("Variable6", true); return (Variable6 - InitialVariable6); } }

		public decimal Overallowance
		{
			get { return _overallowance; }
		}
		public decimal OverallowanceSubtotal
		{
			// Computed rather than stored: with SalesTaxSubtotal 100.00 and Overallowance 15.00 it
			// returns 115.00. Neither operand is checked with CanReadProperty.
			get { return SalesTaxSubtotal + Overallowance; }
		}
        public decimal OrigUnitCost
        {
            get { return _OrigUnitCost;}
        }
        public decimal AdjUnitCost
        {
            get { return _AdjUnitCost;}
        }
        public decimal OrigGrossProfitPct
        {
            get { return _OrigGrossProfitPct;}
        }
        public decimal AdjGrossProfitPct
        {
            get { return _AdjGrossProfitPct;}
        }
        public string Cause
        {
            get { return _cause; }
        }
        public string Description
        {
            get { return _description; }
        }
        public string Fix
        {
            get { return _fix; }
        }
        public string ComplaintTypeString
        {
            get { return _ComplaintTypeString; }
        }
        public string ItemSerialNumber
        {
            get { return _itemSerialNumber; }
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
        }
        public string FleetNumber
        {
            get { return _fleetNumber; }
        }
        public string BusinessAddress_Address1
        {
            get { return _BusinessAddress_Address1; }
        }
        public string BusinessAddress_Address2
        {
            get { return _BusinessAddress_Address2; }
        }
        public string BusinessAddress_City
        {
            get { return _BusinessAddress_City; }
        }
        public string BusinessAddress_State
        {
            get { return _BusinessAddress_State; }
        }
        public string BusinessAddress_PostalCode
        {
            get { return _BusinessAddress_PostalCode; }
        }
        public bool CustomerInactive
        {
            get { return _CustomerInactive; }
        }
        public string PrimaryBinLocation
        {
            get { return _PrimaryBinLocation; }
        }
        public DateTime ServiceInitiationDate
        {
            // Both service dates use SmartDate(false) and are read inside a try, so an empty or
            // unread date returns DateTime.MaxValue.
            get { return _serviceInitiationDate.Date; }
        }
        public DateTime ServiceSettlementDate
        {
            get { return _serviceSettlementDate.Date; }
        }
		public object CUDF1 
		{
			// Returns the value the reader's indexer gave for the column, or null if the
			// user-defined block in FetchObject failed before this field was set.
			get { return _cudf1;}
		}
		public object CUDF2
		{
			get { return _cudf2; }
		}
		public object CUDF3
		{
			get { return _cudf3; }
		}
		public object CUDF4
		{
			get { return _cudf4; }
		}
		public object CUDF5
		{
			get { return _cudf5; }
		}
		public object CUDF6
		{
			get { return _cudf6; }
		}
		public object CUDF7
		{
			get { return _cudf7; }
		}
		public object CUDF8
		{
			get { return _cudf8; }
		}
		public object CUDF9
		{
			get { return _cudf9; }
		}
		public object CUDF10
		{
			get { return _cudf10; }
		}
		public object PUDF1
		{
			get { return _pudf1; }
		}
		public object PUDF2
		{
			get { return _pudf2; }
		}
		public object PUDF3
		{
			get { return _pudf3; }
		}
		public object PUDF4
		{
			get { return _pudf4; }
		}
		public object PUDF5
		{
			get { return _pudf5; }
		}
		public object PUDF6
		{
			get { return _pudf6; }
		}
		public object PUDF7
		{
			get { return _pudf7; }
		}
		public object PUDF8
		{
			get { return _pudf8; }
		}
		public object PUDF9
		{
			get { return _pudf9; }
		}
		public object PUDF10
		{
			get { return _pudf10; }
		}
		public object WUDF1
		{
			get { return _wudf1; }
		}
		public object WUDF2
		{
			get { return _wudf2; }
		}
		public object WUDF3
		{
			get { return _wudf3; }
		}
		public object WUDF4
		{
			get { return _wudf4; }
		}
		public object WUDF5
		{
			get { return _wudf5; }
		}
		public object WUDF6
		{
			get { return _wudf6; }
		}
		public object WUDF7
		{
			get { return _wudf7; }
		}
		public object WUDF8
		{
			get { return _wudf8; }
		}
		public object WUDF9
		{
			get { return _wudf9; }
		}
		public object WUDF10
		{
			get { return _wudf10; }
		}
        public int ProjectID
        {
            // Returns 0 when the project columns are absent, because this read is the first in its
            // try block and a failure there skips every project field.
            get { return _ProjectID; }
        }
        public string ProjectNumber
        {
            get { return _ProjectNumber; }
        }
        public string ProjectDescription
        {
            get { return _ProjectDescription; }
        }
        public string SubProjectID
        {
            get { return _SubProjectID; }
        }
        public object PJUDF1
        {
            get { return _pjudf1; }
        }
        public object PJUDF2
        {
            get { return _pjudf2; }
        }
        public object PJUDF3
        {
            get { return _pjudf3; }
        }
        public object PJUDF4
        {
            get { return _pjudf4; }
        }
        public object PJUDF5
        {
            get { return _pjudf5; }
        }
        public object PJUDF6
        {
            get { return _pjudf6; }
        }
        public object PJUDF7
        {
            get { return _pjudf7; }
        }
        public object PJUDF8
        {
            get { return _pjudf8; }
        }
        public object PJUDF9
        {
            get { return _pjudf9; }
        }
        public object PJUDF10
        {
            get { return _pjudf10; }
        }
        public object PJUDF11
        {
            get { return _pjudf11; }
        }
        public object PJUDF12
        {
            get { return _pjudf12; }
        }
        public object PJUDF13
        {
            get { return _pjudf13; }
        }
        public object PJUDF14
        {
            get { return _pjudf14; }
        }
        public object PJUDF15
        {
            get { return _pjudf15; }
        }

		public string CategoryDescription
		{
			// Can return null, since the category, group and class descriptions have no
			// initializer.
			get { return _categoryDesc; }
		}
		public string Group
		{
			get { return _groupDesc; }
		}
		public string Class
		{
			get { return _classDesc; }
		}

        public decimal MilesIn
        {
            get { return _milesIn; }
        }
        public decimal MilesOut
        {
            get { return _milesOut; }
        }
        public decimal HoursIn
        {
            get { return _hoursIn; }
        }
        public decimal HoursOut
        {
            get { return _hoursOut; }
        }

        public string WgMake
        {
            get { return _wgMake; }
        }
        public string WgModel
        {
            get { return _wgModel; }
        }
        public string WgStockNumber
        {
            get { return _WgStockNumber; }
        }
        public string WtyCustomer
        {
            get { return _wtyCustomer; }
        }

        public decimal AdjCost
        {
            get { return _adjCost; }
        }
        public decimal AdjGrossProfit
        {
            get { return _adjGrossProfit; }
        }

		public string AddedBy 
		{ 
			get { return _addedBy; } 
		}
		public DateTime AddedByDate 
		{ 
			// An empty AddedByDate returns DateTime.MinValue because the field uses
			// SmartDate(true).
			get { return _addedByDate.Date; } 
		}
		public string LastModifiedBy 
		{ 
			get { return _lastModifiedBy; } 
		}
		public DateTime LastModifiedDate 
		{ 
			get { return _lastModifiedDate.Date; } 
		}

		
		public string Lic_Buyer
		{
			get { return _lic_Buyer; }
		}
		public string Lic_Number
		{
			get { return _lic_Number; }
		}
		public string Lic_Type
		{
			get { return _lic_Type; }
		}
		public string Lic_Expiration
		{
			get { return _lic_Expiration; }
		}
		public string PriceBook
		{
			get { return _priceBook; }
		}
		public string OEMVendor
		{
			get { return _oemVendor; }
		}
		public string SoldToAddress
		{
			get { return _soldToAddress; }
		}
		public string SoldToCity
		{
			get { return _soldToCity; }
		}
		public string SoldToState
		{
			get { return _soldToState; }
		}
		public string SoldToZip
		{
			get { return _soldToZip; }
		}

		public string ShipToAddress
		{
			get { return _shipToAddress; }
		}
		public string ShipToCity
		{
			get { return _shipToCity; }
		}
		public string ShipToState
		{
			get { return _shipToState; }
		}
		public string ShipToZip
		{
			get { return _shipToZip; }
		}
		public string ShippingMethodDesc
		{
			get { return _shippingMethodDesc; }
		}
		public DateTime InvoiceDueDate
		{
			get { return _invoiceDueDate; }
		}
		public string CustomerPaymentTerms
		{
			get { return _customerPaymentTerms; }
		}
		public string IssueCode1
		{
			get { return _issueCode1; }
		}
		public string IssueCode2
		{
			get { return _issueCode2; }
		}
		public string IssueCode3
		{
			get { return _issueCode3; }
		}
		public string IssueCode4
		{
			get { return _issueCode4; }
		}
		public string RevenueAccount_Number
		{
			get { return _revenueAccount; }
		}
		public string COGSAccount_Number
		{
			get { return _cogsAccount; }
		}

		public string HeaderMemo
		{
			get { return _headerMemo; }
		}

        /// <summary>
        /// DataObjectField(true, true) marks Id as the primary key and identity column for
        /// data-binding tools that read System.ComponentModel metadata.
        /// </summary>
        [DataObjectField(true, true)]
		public int Id 
		{
			get { return _id; }
		}
		public int RentalContractNumber
		{
			get { return _rentalContractNumber; }
		}
		public string RentalPeriod 
		{
			get { return _rentalPeriod; }
		}
        public int PosdocumentId
        {
            get { return _posdocumentId; }
        }
		public int DocumentID  
		{
			get { return _documentID; }
		}
		public int DocumentTypeID  
		{
			get { return _documentTypeID; }
		}
		public string DocumentTypeDesc  
		{
			get { return _documentTypeDesc; }
		}
		public int InvoiceNumber  
		{
			get { return _invoiceNumber; }
		}
		public string CustomerName  
		{
			get { return _customerName; }
		}
		public string CustomerPO  
		{
			get { return _customerPO; }
		}
		public decimal AmountAccount  
		{
			get { return _amountAccount; }
		}
		public int CustomerId  
		{
			get { return _customerId; }
		}
		public int LocationId 
		{
			get { return _locationId; }
		}
		public string Salesman  
		{
			get { return _salesman; }
		}
		public string CustomerType
		{
			get { return _customerType; }
		}
		public bool IsVoided
		{
			get { return _isVoided; }
		}
		public DateTime DocumentDate 
		{
			get { return _documentDate.Date; }
		}
		/// <summary>
		/// Text of the SmartDate, an empty string when the column was empty. DocumentDate returns
		/// DateTime.MaxValue for the same row.
		/// </summary>
		public string DocumentDateString 
		{
			get { return _documentDate.Text; }
		}
		public int DocumentNumber 
		{
			get { return _documentNumber; }
		}
		public string LocationName  
		{
			get { return _locationName; }
		}
		public decimal Total  
		{
			get { return _total; }
		}
		public decimal Remaining  
		{
			get { return _remaining; }
		}
		public int OpenStatus  
		{
			get { return _openStatus; }
		}
		public string ReferenceID  
		{
			get { return _referenceID; }
		}
		public int RefID  
		{
			get { return _refID; }
		}
		public string ReportStatus  
		{
			get { return _reportStatus; }
		}
		public int LineType  
		{
			get { return _lineType; }
		}
		public string LineTypeDesc  
		{
			get { return _lineTypeDesc; }
		}
		public string ItemNumber  
		{
			get { return _itemNumber; }
		}
		public string ItemDesc  
		{
			get { return _itemDesc; }
		}
		public decimal Quantity  
		{
			get { return _quantity; }
		}
		public decimal Price  
		{
			get { return _price; }
		}
		public decimal LineAmount  
		{
			get { return _lineAmount; }
		}
		public decimal Discount  
		{
			get { return _discount; }
		}
		public decimal SalesTax  
		{
			get { return _salesTax; }
		}
		public decimal SalesTaxSubtotal  
		{
			get { return _salesTaxSubtotal; }
		}
		public decimal LineTotal  
		{
			get { return _lineTotal; }
		}
		public string TaxGroupID  
		{
			// Holds the value of the TaxGroup column; the field and property carry an ID suffix,
			// but the value is the string read there.
			get { return _taxGroupID; }
		}		
		public decimal Backorder  
		{
			get { return _backorder; }
		}
		public int DropShip  
		{
			get { return _dropShip; }
		}
		public string LineStatus  
		{
			get { return _lineStatus; }
		}

		public bool IsPM
		{
			get {return _isPM;}
		}

		public decimal Cost
		{
			get { return _cost; }
		}
		public decimal GrossProfit 
		{
			get { return _grossProfit; }
		}
		public DateTime DateClosed 
		{
			// Stays an empty SmartDate(false) if the cost block failed before DateClosed, so this
			// returns DateTime.MaxValue in that case.
			get { return _dateClosed.Date; }
		}
		public string ServiceType 
		{
			get { return _serviceType; }
		}

		/// <summary>
		/// Returns _id, read from the ID column, as the value ReadOnlyBase uses to identify this
		/// object. Two instances loaded from rows with the same ID return the same value.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		/// <summary>
		/// This is the only entry point for building an instance. It is internal, so code in this
		/// assembly that holds a SafeDataReader positioned on a row can wrap that row. It reads
		/// only the current row and never calls Read, so the caller keeps control of advancing.
		/// </summary>
		internal static LineItemDetail GetLineItemDetail(SafeDataReader dr)
		{
			return new LineItemDetail(dr);
		}

		/// <summary>
		/// Private, so instances come only from GetLineItemDetail and are filled exactly once from
		/// a reader.
		/// </summary>
		private LineItemDetail(SafeDataReader dr)
		{
			Fetch(dr);
		}

		/// <summary>
		/// FetchObject runs first and fills every field. FetchChildren has no body, so the result
		/// depends only on FetchObject.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}

		/// <summary>
		/// Column reads outside a try are required: if the result set lacks one, the exception ends
		/// construction and no object is returned. Reads inside a try are optional: a missing
		/// column leaves the field at its initializer. SafeDataReader's typed getters turn database
		/// nulls into defaults such as 0 or an empty string.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("ID");
            _posdocumentId = dr.GetInt32("POSDocument_ID");
            _documentID = dr.GetInt32("DocumentID");
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _documentTypeDesc = dr.GetString("DocumentTypeDesc");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _customerName = dr.GetString("CustomerName");
            _customerPO = dr.GetString("CustomerPO");
            _amountAccount = dr.GetDecimal("AmountAccount");
            _customerId = dr.GetInt32("Customer_ID");
            _locationId = dr.GetInt32("Location_ID");
            _salesman = dr.GetString("Salesman");
            _customerType = dr.GetString("CustomerType");
            _isVoided = dr.GetBoolean("IsVoided");
            // Passing the field's own EmptyIsMin keeps the empty-date convention set in the
            // initializer; for DocumentDate an empty value maps to MaxValue.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentNumber = dr.GetInt32("DocumentNumber");
            _locationName = dr.GetString("Location_Name");
            _total = dr.GetDecimal("Total");
            _remaining = dr.GetDecimal("Remaining");
            _openStatus = dr.GetInt32("OpenStatus");
            _referenceID = dr.GetString("ReferenceID");
            _refID = dr.GetInt32("RefID");
            _reportStatus = dr.GetString("ReportStatus");
            _lineType = dr.GetInt32("LineType");
            _lineTypeDesc = dr.GetString("LineTypeDesc");
            _itemNumber = dr.GetString("ItemNumber");
            _itemDesc = dr.GetString("ItemDesc");
            _quantity = dr.GetDecimal("Quantity");
            _price = dr.GetDecimal("Price");
            _lineAmount = dr.GetDecimal("LineAmount");
            _discount = dr.GetDecimal("Discount");
            _salesTax = dr.GetDecimal("SalesTax");
            _salesTaxSubtotal = dr.GetDecimal("SalesTaxSubtotal");
            _lineTotal = dr.GetDecimal("LineTotal");
            // The column is TaxGroup, while the field and property use a TaxGroupID name; both
            // hold the same string.
            _taxGroupID = dr.GetString("TaxGroup");
            _backorder = dr.GetDecimal("Backorder");
            _dropShip = dr.GetInt32("DropShip");

            _milesIn = dr.GetDecimal("MilesIn");
            _milesOut = dr.GetDecimal("MilesOut");
            _hoursIn = dr.GetDecimal("HoursIn");
            _hoursOut = dr.GetDecimal("HoursOut");
            _wgMake = dr.GetString("WGMake");
            _wgModel = dr.GetString("WGModel");
            _wtyCustomer = dr.GetString("WtyCustomer");
			_isPM = dr.GetBoolean("IsPM");
			// IsPM and RentalContractNumber are required reads, while the related RentalPeriod
			// text is optional further down.
			_rentalContractNumber = dr.GetInt32("RentalContractNumber");

			_OrigUnitCost = dr.GetDecimal("OrigUnitCost");
			_AdjUnitCost = dr.GetDecimal("AdjUnitCost");
			_OrigGrossProfitPct = dr.GetDecimal("OrigGrossProfitPct");
			_AdjGrossProfitPct = dr.GetDecimal("AdjGrossProfitPct");

			_ComplaintTypeString = dr.GetString("ComplaintTypeString");
			// SerialNumber is read here and ItemSerialNumber later, from separate columns into
			// separate fields.
			_serialNumber = dr.GetString("SerialNumber");
            _fleetNumber = dr.GetString("FleetNumber");
            _cause = dr.GetString("Cause");
            _description = dr.GetString("Description");
            _fix = dr.GetString("Fix");

            // In its own try so a result set without LineStatus keeps the N/A default instead of
            // throwing.
            try { _lineStatus = dr.GetString("LineStatus"); }
            catch { }
			
            // One try covers all thirty customer, part and wholegood fields, so the first missing
            // column stops the whole block. Earlier assignments stay, while that field and every
            // later one stay null. For example, if PartUserDefinedField1 is missing, the ten
            // customer fields load and all part and wholegood fields are null.
            try
            {
                _cudf1 = dr["CustomerUserDefinedField1"];
                _cudf2 = dr["CustomerUserDefinedField2"];
                _cudf3 = dr["CustomerUserDefinedField3"];
                _cudf4 = dr["CustomerUserDefinedField4"];
                _cudf5 = dr["CustomerUserDefinedField5"];
                _cudf6 = dr["CustomerUserDefinedField6"];
                _cudf7 = dr["CustomerUserDefinedField7"];
                _cudf8 = dr["CustomerUserDefinedField8"];
                _cudf9 = dr["CustomerUserDefinedField9"];
                _cudf10 = dr["CustomerUserDefinedField10"];
                _pudf1 = dr["PartUserDefinedField1"];
                _pudf2 = dr["PartUserDefinedField2"];
                _pudf3 = dr["PartUserDefinedField3"];
                _pudf4 = dr["PartUserDefinedField4"];
                _pudf5 = dr["PartUserDefinedField5"];
                _pudf6 = dr["PartUserDefinedField6"];
                _pudf7 = dr["PartUserDefinedField7"];
                _pudf8 = dr["PartUserDefinedField8"];
                _pudf9 = dr["PartUserDefinedField9"];
                _pudf10 = dr["PartUserDefinedField10"];
                _wudf1 = dr["WholegoodUserDefinedField1"];
                _wudf2 = dr["WholegoodUserDefinedField2"];
                _wudf3 = dr["WholegoodUserDefinedField3"];
                _wudf4 = dr["WholegoodUserDefinedField4"];
                _wudf5 = dr["WholegoodUserDefinedField5"];
                _wudf6 = dr["WholegoodUserDefinedField6"];
                _wudf7 = dr["WholegoodUserDefinedField7"];
                _wudf8 = dr["WholegoodUserDefinedField8"];
                _wudf9 = dr["WholegoodUserDefinedField9"];
                _wudf10 = dr["WholegoodUserDefinedField10"];
            }
            catch { }

            // Cost and profit columns load as a group. If GrossProfit is absent, _cost keeps its
            // value, but gross profit, the adjusted pair and DateClosed keep their 0 and empty
            // defaults.
            try {				
				_cost = dr.GetDecimal("Cost");
				_grossProfit = dr.GetDecimal("GrossProfit");
                _adjCost = dr.GetDecimal("AdjCost");
                _adjGrossProfit = dr.GetDecimal("AdjGrossProfit");
				// DateClosed keeps the SmartDate(false) convention, so a missing or empty value
				// reads as DateTime.MaxValue.
				_dateClosed = dr.GetSmartDate("DateClosed", _dateClosed.EmptyIsMin);
			}
			catch{}
			
			// If Category is absent, all three descriptions stay null. If only Class is absent,
			// Category and Group are set and Class stays null.
			try{
				_categoryDesc = dr.GetString("Category");
				_groupDesc = dr.GetString("Group");
				_classDesc = dr.GetString("Class");
			}
			catch{}
			// From here on, the audit, business address, in and out readings, variables, license
			// and overallowance columns are required; any one missing ends construction.
			_addedBy = dr.GetString("AddedBy");
			_addedByDate = dr.GetSmartDate("AddedByDate", _addedByDate.EmptyIsMin);
			_lastModifiedBy = dr.GetString("LastModifiedBy");
			_lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);

            _BusinessAddress_Address1 = dr.GetString("BusinessAddress_Address1");
            _BusinessAddress_Address2 = dr.GetString("BusinessAddress_Address2");
            _BusinessAddress_City = dr.GetString("BusinessAddress_City");
            _BusinessAddress_State = dr.GetString("BusinessAddress_State");
            _BusinessAddress_PostalCode = dr.GetString("BusinessAddress_PostalCode");
            _CustomerInactive = dr.GetBoolean("CustomerInactive");
            // These dates keep the SmartDate(false) convention, which the OutDate, InDate, OutTime
            // and InTime getters rely on to detect blanks by DateTime.MaxValue.
            _outDate = dr.GetSmartDate("OutDate", _outDate.EmptyIsMin);
            _inDate = dr.GetSmartDate("InDate", _inDate.EmptyIsMin);
            _outMachineHours = dr.GetDecimal("OutMachineHours");
            _inMachineHours = dr.GetDecimal("InMachineHours");
            _outMiles = dr.GetDecimal("OutMiles");
            _inMiles = dr.GetDecimal("InMiles");
            _outOther = dr.GetDecimal("OutOther");
            _inOther = dr.GetDecimal("InOther");
            _variable1 = dr.GetDecimal("Variable1");
            _variable2 = dr.GetDecimal("Variable2");
            _variable3 = dr.GetDecimal("Variable3");
            _variable4 = dr.GetDecimal("Variable4");
            _variable5 = dr.GetDecimal("Variable5");
            _variable6 = dr.GetDecimal("Variable6");
            // The initial variable values must come from the same row as the current ones, since
            // the VariableNChange properties subtract them pairwise.
            _initialVariable1 = dr.GetDecimal("InitialVariable1");
            _initialVariable2 = dr.GetDecimal("InitialVariable2");
            _initialVariable3 = dr.GetDecimal("InitialVariable3");
            _initialVariable4 = dr.GetDecimal("InitialVariable4");
            _initialVariable5 = dr.GetDecimal("InitialVariable5");
            _initialVariable6 = dr.GetDecimal("InitialVariable6");
            _lic_Buyer = dr.GetString("Lic_Buyer");
            _lic_Expiration = dr.GetString("Lic_Expiration");
            _lic_Number = dr.GetString("Lic_Number");
            _lic_Type = dr.GetString("Lic_Type");
            // Overallowance is added to SalesTaxSubtotal, read earlier, to form
            // OverallowanceSubtotal.
            _overallowance = dr.GetDecimal("Overallowance");

            try { _serviceType = dr.GetString("ServiceType"); }
            catch { }

			// DocumentDetailID is required, unlike the optional columns around it.
			_documentDetailID = dr.GetInt32("DocumentDetailID");

			_priceBook = dr.GetString("PriceBook");
			_oemVendor = dr.GetString("OEMVendor");
			_soldToAddress = dr.GetString("SoldToAddress");
			_soldToCity = dr.GetString("SoldToCity");
			_soldToState = dr.GetString("SoldToState");
			_soldToZip = dr.GetString("SoldToZip");
			_shipToAddress = dr.GetString("ShipToAddress");
			_shipToCity = dr.GetString("ShipToCity");
			_shipToState = dr.GetString("ShipToState");
			_shipToZip = dr.GetString("ShipToZip");
            // Only ShippingMethodDesc is optional among the address and shipping columns; the
            // sold-to and ship-to values before it are required.
            try { _shippingMethodDesc = dr.GetString("ShippingMethodDesc"); }
            catch { }
			// A plain DateTime read rather than a SmartDate, so no EmptyIsMin flag is involved for
			// this column.
			_invoiceDueDate = dr.GetDateTime("InvoiceDueDate");
			_customerPaymentTerms = dr.GetString("CustomerPaymentTerms");
			_itemSerialNumber = dr.GetString("ItemSerialNumber");
			_issueCode1 = dr.GetString("IssueCode1");
			_issueCode2 = dr.GetString("IssueCode2");
			_issueCode3 = dr.GetString("IssueCode3");
			_issueCode4 = dr.GetString("IssueCode4");
			_revenueAccount = dr.GetString("RevenueAccount_Number");
			_cogsAccount = dr.GetString("COGSAccount_Number");
			_PrimaryBinLocation = dr.GetString("PrimaryBinLocation");
            
            // ProjectID is read first, so a result set with no project columns leaves every
            // project field at 0, empty or null. If only a later project user-defined column is
            // missing, the fields read before it are kept.
            try
            {
                _ProjectID = dr.GetInt32("ProjectID");
                _ProjectNumber = dr.GetString("ProjectNumber");
                _ProjectDescription = dr.GetString("ProjectDescription");
                _SubProjectID = dr.GetString("SubProjectID");
                _pjudf1 = dr["ProjectUserDefinedField1"];
                _pjudf2 = dr["ProjectUserDefinedField2"];
                _pjudf3 = dr["ProjectUserDefinedField3"];
                _pjudf4 = dr["ProjectUserDefinedField4"];
                _pjudf5 = dr["ProjectUserDefinedField5"];
                _pjudf6 = dr["ProjectUserDefinedField6"];
                _pjudf7 = dr["ProjectUserDefinedField7"];
                _pjudf8 = dr["ProjectUserDefinedField8"];
                _pjudf9 = dr["ProjectUserDefinedField9"];
                _pjudf10 = dr["ProjectUserDefinedField10"];
                _pjudf11 = dr["ProjectUserDefinedField11"];
                _pjudf12 = dr["ProjectUserDefinedField12"];
                _pjudf13 = dr["ProjectUserDefinedField13"];
                _pjudf14 = dr["ProjectUserDefinedField14"];
                _pjudf15 = dr["ProjectUserDefinedField15"];
            }
            catch { }

            // The WGC columns, including the ten WGCUDF values read through the indexer, are
            // required; a missing one throws and ends construction.
            _WGCdescription = dr.GetString("WGCDescription");
            _WGCserialNumber = dr.GetString("WGCSerialNumber");
            _WGCbuildDate = dr.GetSmartDate("WGCBuildDate", _WGCbuildDate.EmptyIsMin);
            _WGCpriStartdate = dr.GetSmartDate("WGCPri_StartDate", _WGCpriStartdate.EmptyIsMin);
            _WGCpriProvider = dr.GetString("WGCPri_Provider");
            _WGCpriMonths = dr.GetDecimal("WGCPri_Months");
            _WGCpriMileshours = dr.GetDecimal("WGCPri_MilesHours");
            _WGCpriEnddate = dr.GetSmartDate("WGCPri_EndDate", _WGCpriEnddate.EmptyIsMin);
            _WGCsecStartdate = dr.GetSmartDate("WGCSec_StartDate", _WGCsecStartdate.EmptyIsMin);
            _WGCsecProvider = dr.GetString("WGCSec_Provider");
            _WGCsecMonths = dr.GetDecimal("WGCSec_Months");
            _WGCsecMileshours = dr.GetDecimal("WGCSec_MilesHours");
            _WGCsecEnddate = dr.GetSmartDate("WGCSec_EndDate", _WGCsecEnddate.EmptyIsMin);
            _WGCmake = dr.GetString("WGCMake");
            _WGCmodel = dr.GetString("WGCModel");
            _WGCitemDescription = dr.GetString("WGCItemDescription");
            _WGCudf1 = dr["WGCUDF1"];
            _WGCudf2 = dr["WGCUDF2"];
            _WGCudf3 = dr["WGCUDF3"];
            _WGCudf4 = dr["WGCUDF4"];
            _WGCudf5 = dr["WGCUDF5"];
            _WGCudf6 = dr["WGCUDF6"];
            _WGCudf7 = dr["WGCUDF7"];
            _WGCudf8 = dr["WGCUDF8"];
            _WGCudf9 = dr["WGCUDF9"];
            _WGCudf10 = dr["WGCUDF10"];

            // Each remaining optional column sits in its own try or in a small group, so one
            // missing column does not stop unrelated columns from loading.
            try { _headerMemo = dr.GetString("HeaderMemo"); }
            catch { }
            try { _rentalPeriod = dr.GetString("RentalPeriod"); }
			catch { }
            try
            {
                // If ServiceInitiationDate is absent, ServiceSettlementDate is not read either,
                // and both stay empty SmartDate(false) values.
                _serviceInitiationDate = dr.GetSmartDate("ServiceInitiationDate", _serviceInitiationDate.EmptyIsMin);
                _serviceSettlementDate = dr.GetSmartDate("ServiceSettlementDate", _serviceSettlementDate.EmptyIsMin);
            }
            catch { }

            try
            {
                // VoidMemo is read only after VoidReason succeeds; without a VoidReason column,
                // both stay empty.
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            } catch{}
            try
            {
                // The four codes load in order. A missing Group_Code keeps Item_Code and
                // Product_Code but leaves Group_Code and Category_Code empty.
                _item_Code = dr.GetString("Item_Code");
                _product_Code = dr.GetString("Product_Code");
                _group_Code = dr.GetString("Group_Code");
                _category_Code = dr.GetString("Category_Code");
            }
            catch { }
            // PriceLevel_ID and PriceLevelDesc are in separate tries, so a result set can carry
            // either one alone.
            try { _priceLevel_ID = dr.GetInt32("PriceLevel_ID"); }
            catch { }
            try
            {				
				_priceLevelDesc = dr.GetString("PriceLevelDesc");
            }
			catch{}
            // If ShippingDate is absent it stays empty. ShippingDate then returns
            // DateTime.MaxValue, and ShippingDateString returns an empty string.
            try { _shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin); }
            catch { }
            // The column name WGStockNumber differs only in case from the field; the value is
            // exposed through WgStockNumber.
            try { _WgStockNumber = dr.GetString("WGStockNumber"); }
            catch { }

        }
		
		/// <summary>
		/// Has no body: it reads nothing, and the reader stays on the row it was on when passed in.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
		}
	}
}
