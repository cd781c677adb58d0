/*
 * Builds a read-only, serializable snapshot of one inventory item row taken from a CSLA
 * SafeDataReader, and exposes every column through get-only properties. The internal factory
 * creates an instance through the private constructor, and Fetch then hands the reader to
 * FetchObject. FetchObject fills the fixed columns with typed getters, fills the 150
 * UserDefinedField columns with the raw indexer, and makes a guarded read of WashOut_ID. Because
 * no setters exist, the object cannot change once FetchObject returns. Only two properties compute
 * a value: WGSalesStatus turns the status enum into a label, and Owner picks between the customer
 * name and the location name.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WholegoodItemUDF business object.
    /// </summary>
    [Serializable]
    public class WholegoodItemUDF : Csla.ReadOnlyBase<WholegoodItemUDF>
    {
        #region Business Methods

        /// <summary>
        /// Key from the Wholegood_ID column. Id exposes it and GetIdValue returns it, so it also
        /// serves as this object's identity in the CSLA base class.
        /// </summary>
        private int _id;
        private int _currentownerlocationId;
        /// <summary>
        /// A nonzero value makes Owner return the customer name. SafeDataReader.GetInt32 turns a
        /// null column into 0, so a null customer id and a stored 0 both make Owner fall back to
        /// the location name.
        /// </summary>
        private int _currentownercustomerId;
        /// <summary>
        /// Holds the raw SalesStatus integer, cast to the enum in FetchObject with no range check.
        /// It can therefore carry a number that matches no named member, and WGSalesStatus shows
        /// such values as an empty string.
        /// </summary>
        private Wholegood.eSalesStatus _salesStatusID;
        private int _pOSDocumentNumber;
        private int _accountCodeID;
        private bool _onOrder;
        private int _categoryID;
        private int _groupID;
        private int _classID;
        private int _makeID;
        private int _modelID;
        /// <summary>
        /// Miles and hours come from decimal columns, so fractional readings such as 1234.5 hours
        /// keep their fraction. A null column reads as 0 through SafeDataReader.GetDecimal, so zero
        /// and missing look the same here.
        /// </summary>
        private decimal _miles;
        private decimal _hours;
        private int _conditionID;
        private int _taxableStatusID;
        /// <summary>
        /// Price fields follow the same decimal rule as the others. A null MSRP or asking price
        /// loads as 0, so a caller cannot tell an unpriced item from one priced at zero by these
        /// values alone.
        /// </summary>
        private decimal _msrp;
        private decimal _askingPrice;
        private int _userStatusID;
        private int _tradeInID;
        /// <summary>
        /// Decimal user-defined slots 13 to 15. They sit beside the text slots 1 to 10 and the date
        /// slots 11 and 12, and each group is read with a getter matching its type.
        /// </summary>
        private decimal _userDefined13;
        private decimal _userDefined14;
        private decimal _userDefined15;
        private bool _inactive;
        /// <summary>
        /// Account ids that pair with the name strings declared further down. Each id and its name
        /// are loaded from separate columns, and nothing here checks that they refer to the same
        /// account.
        /// </summary>
        private int _inventoryAccountId;
        private int _revenueAccountId;
        private int _liabilityAccountId;
        private bool _hasNotes;
        /// <summary>
        /// The only field read inside a try block in FetchObject. If reading WashOut_ID throws, for
        /// example because the column is absent from the result set, this keeps its default of 0.
        /// </summary>
        private int _washOutId;
        /// <summary>
        /// Cost and liability load as decimals from their own columns. Nothing here derives one
        /// from the other or from the prices above.
        /// </summary>
        private decimal _cost;
        private decimal _liability;
        /// <summary>
        /// Every string field starts as an empty string, so even a bare instance never returns null
        /// from a text property. FetchObject overwrites each one through SafeDataReader.GetString,
        /// which also maps a null column to an empty string.
        /// </summary>
        private string _stockNumber = string.Empty;
        private string _description = string.Empty;
        private string _serialNumber = string.Empty;
        private string _physicalLocation = string.Empty;
        private string _type = string.Empty;
        private string _newUsed = string.Empty;
        private string _body = string.Empty;
        private string _year = string.Empty;
        private string _color = string.Empty;
        private string _licensePlateState = string.Empty;
        private string _licensePlateNumber = string.Empty;
        /// <summary>
        /// SmartDate(false) treats an empty date as the maximum value rather than the minimum. For
        /// an empty date, Date returns DateTime.MaxValue while Text returns an empty string.
        /// FetchObject passes this same EmptyIsMin flag to GetSmartDate, so a null column keeps
        /// that convention after loading.
        /// </summary>
        private Csla.SmartDate _licensePlateExp = new Csla.SmartDate(false);
        private string _doors = string.Empty;
        private string _trim = string.Empty;
        private string _passengers = string.Empty;
        private Csla.SmartDate _orderDate = new Csla.SmartDate(false);
        private string _orderNumber = string.Empty;
        private Csla.SmartDate _arrivalDate = new Csla.SmartDate(false);
        private Csla.SmartDate _inServiceDate = new Csla.SmartDate(false);
        private Csla.SmartDate _soldDate = new Csla.SmartDate(false);
        private Csla.SmartDate _dueDate = new Csla.SmartDate(false);
        /// <summary>
        /// Engine, driveline, dimension, hitch and tire specs are all kept as free text rather than
        /// numbers. Whatever units or wording the column holds, such as "540" or "540 rpm", passes
        /// through unparsed, and the values compare as strings.
        /// </summary>
        private string _engine = string.Empty;
        private string _cylinders = string.Empty;
        private string _horsepower = string.Empty;
        private string _displacement = string.Empty;
        private string _fuelDelivery = string.Empty;
        private string _compressionRatio = string.Empty;
        private string _torque = string.Empty;
        private string _fuelType = string.Empty;
        private string _transmission = string.Empty;
        private string _gearRatio = string.Empty;
        private string _driveType = string.Empty;
        private string _rearPTORPM = string.Empty;
        private string _rearPTOHP = string.Empty;
        private string _midPTORPM = string.Empty;
        private string _midPTOHP = string.Empty;
        private string _numOfRemotes = string.Empty;
        private string _length = string.Empty;
        private string _width = string.Empty;
        private string _height = string.Empty;
        private string _dryWeight = string.Empty;
        private string _wetWeight = string.Empty;
        private string _wheelBase = string.Empty;
        private string _rops = string.Empty;
        private string _hitchCategory = string.Empty;
        private string _hitchLiftCapacity = string.Empty;
        private string _hitchLiftCapat24 = string.Empty;
        private string _frontTires = string.Empty;
        private string _rearTires = string.Empty;
        private string _brakes = string.Empty;
        /// <summary>
        /// Text user-defined slots 1 to 10, each loaded from the UserDefined column with the same
        /// number. This class gives them no meaning beyond that column.
        /// </summary>
        private string _userDefined1 = string.Empty;
        private string _userDefined2 = string.Empty;
        private string _userDefined3 = string.Empty;
        private string _userDefined4 = string.Empty;
        private string _userDefined5 = string.Empty;
        private string _userDefined6 = string.Empty;
        private string _userDefined7 = string.Empty;
        private string _userDefined8 = string.Empty;
        private string _userDefined9 = string.Empty;
        private string _userDefined10 = string.Empty;
        /// <summary>
        /// Date user-defined slots 11 and 12 follow the same empty-as-maximum SmartDate convention
        /// as the other dates. Each has a Date property and a String property.
        /// </summary>
        private Csla.SmartDate _userDefined11 = new Csla.SmartDate(false);
        private Csla.SmartDate _userDefined12 = new Csla.SmartDate(false);
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Unlike the other dates, this one starts at today's date, but only a bare instance ever
        /// shows that value. FetchObject replaces it and passes its EmptyIsMin flag along, so a
        /// null Last_Modified_Date column becomes an empty SmartDate rather than today.
        /// </summary>
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Today);
        /// <summary>
        /// Display names read from their own columns, separate from the id fields above. Nothing
        /// ties a name to its id at load time, and nothing refreshes either one after the fetch.
        /// </summary>
        private string _currentOwnerLocation = string.Empty;
        private string _currentOwnerCustomer = string.Empty;
        private string _accountingCode = string.Empty;
        private string _wGCategory = string.Empty;
        private string _wGGroup = string.Empty;
        private string _wGClass = string.Empty;
        private string _wGMake = string.Empty;
        private string _wGModel = string.Empty;
        private string _wGCondition = string.Empty;
        private string _wGUserStatus = string.Empty;
        private string _taxableStatus = string.Empty;
        private string _inventoryAccount = string.Empty;
        private string _revenueAccount = string.Empty;
        private string _liabilityAccount = string.Empty;
        /// <summary>
        /// Flag read straight from the HasNotes column. This class loads no note text itself.
        /// </summary>
        public bool HasNotes
        {
            get { return _hasNotes; }
        }
        /// <summary>
        /// Returns 0 in three cases: the column held 0, the column was null, or the WashOut_ID read
        /// threw and was swallowed in FetchObject.
        /// </summary>
        public int WashOutId
        {
            get { return _washOutId; }
        }
        /// <summary>
        /// Account name strings come from the InventoryAccount, RevenueAccount and LiabilityAccount
        /// columns. Their numeric partners are exposed by the matching Id properties.
        /// </summary>
        public string InventoryAccount
        {
            get { return _inventoryAccount; }
        }
        public string RevenueAccount
        {
            get { return _revenueAccount; }
        }
        public string LiabilityAccount
        {
            get { return _liabilityAccount; }
        }
        public int InventoryAccountId
        {
            get { return _inventoryAccountId; }
        }
        public int RevenueAccountId
        {
            get { return _revenueAccountId; }
        }
        public int LiabilityAccountId
        {
            get { return _liabilityAccountId; }
        }
        /// <summary>
        /// Owner returns this name whenever CurrentownercustomerId is 0.
        /// </summary>
        public string CurrentOwnerLocation
        {
            get { return _currentOwnerLocation; }
        }
        /// <summary>
        /// Owner returns this name only when CurrentownercustomerId is nonzero. When the id is 0,
        /// this name can be loaded yet never surface through Owner.
        /// </summary>
        public string CurrentOwnerCustomer
        {
            get { return _currentOwnerCustomer; }
        }
        public string AccountingCode
        {
            get { return _accountingCode; }
        }
        public string WGCategory
        {
            get { return _wGCategory; }
        }
        public string WGGroup
        {
            get { return _wGGroup; }
        }
        public string WGClass
        {
            get { return _wGClass; }
        }
        public string WGMake
        {
            get { return _wGMake; }
        }
        public string WGModel
        {
            get { return _wGModel; }
        }
        public string WGCondition
        {
            get { return _wGCondition; }
        }
        public string WGUserStatus
        {
            get { return _wGUserStatus; }
        }
        public string TaxableStatus
        {
            get { return _taxableStatus; }
        }
        /// <summary>
        /// A switch maps each of the five listed enum members to a fixed label; for example,
        /// eSalesOrder gives "Sales Order" and eNA gives "N/A". Any other value reaches the default
        /// branch.
        /// </summary>
        public string WGSalesStatus
        {
            get
            {
                switch (this._salesStatusID)
                {
                    case Wholegood.eSalesStatus.eAFS:
                        return "AFS";
                    case Wholegood.eSalesStatus.eLease:
                        return "Lease";
                    case Wholegood.eSalesStatus.eNA:
                        return "N/A";
                    case Wholegood.eSalesStatus.eSalesOrder:
                        return "Sales Order";
                    case Wholegood.eSalesStatus.eSold:
                        return "Sold";
                    // FetchObject casts the raw integer with no check, so an integer from the row
                    // that matches none of the five listed members lands here and shows as blank
                    // instead of throwing.
                    default:
                        return "";
                }
            }
        }
        public decimal Cost
        {
            get { return _cost; }
        }
        public decimal Liability
        {
            get { return _liability; }
        }
        /// <summary>
        /// Gives one owner name for display, choosing between customer and location by the customer
        /// id alone.
        /// </summary>
        public string Owner
        {
            get
            {
                // Trace: customer id 7 with name "Customer A" returns "Customer A", whatever the
                // location name is. Customer id 0 with location "North Yard" returns "North Yard".
                // A negative id also counts as set, because the test is only != 0.
                if (_currentownercustomerId != 0)
                    return _currentOwnerCustomer;
                else
                    return _currentOwnerLocation;
            }
        }
        /// <summary>
        /// DataObjectField(true, true) marks Id as the primary key and as an identity column for
        /// data-binding designers. It has no effect on how the value is loaded.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        public string StockNumber
        {
            get { return _stockNumber; }
        }
        public string Description
        {
            get { return _description; }
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
        }
        /// <summary>
        /// Raw location id read with GetInt32, so a null column appears as 0.
        /// </summary>
        public int CurrentownerlocationId
        {
            get { return _currentownerlocationId; }
        }
        public int CurrentownercustomerId
        {
            get { return _currentownercustomerId; }
        }
        public string PhysicalLocation
        {
            get { return _physicalLocation; }
        }
        public string Type
        {
            get { return _type; }
        }
        /// <summary>
        /// Typed enum form of the status. WGSalesStatus gives the display label for the same value.
        /// </summary>
        public Wholegood.eSalesStatus SalesStatusID
        {
            get { return _salesStatusID; }
        }
        public int POSDocumentNumber
        {
            get { return _pOSDocumentNumber; }
        }
        /// <summary>
        /// Id partner of AccountingCode. The two are loaded from separate columns.
        /// </summary>
        public int AccountCodeID
        {
            get { return _accountCodeID; }
        }
        /// <summary>
        /// Read with GetBoolean, so a null OnOrder column loads as false.
        /// </summary>
        public bool OnOrder
        {
            get { return _onOrder; }
        }

        public string NewUsed
        {
            get { return _newUsed; }
        }
        public int CategoryID
        {
            get { return _categoryID; }
        }
        public int GroupID
        {
            get { return _groupID; }
        }
        public int ClassID
        {
            get { return _classID; }
        }
        public int MakeID
        {
            get { return _makeID; }
        }
        public int ModelID
        {
            get { return _modelID; }
        }
        public string Body
        {
            get { return _body; }
        }
        /// <summary>
        /// Year is text, so "2009" and "09" are distinct values and ordering by it is string
        /// ordering, not numeric.
        /// </summary>
        public string Year
        {
            get { return _year; }
        }
        public string Color
        {
            get { return _color; }
        }
        public string LicensePlateState
        {
            get { return _licensePlateState; }
        }
        public string LicensePlateNumber
        {
            get { return _licensePlateNumber; }
        }
        /// <summary>
        /// For an empty plate expiry date, this returns DateTime.MaxValue because the field uses
        /// SmartDate(false). LicensePlateExpString returns an empty string in the same case, so
        /// bind the String form where a blank should show as blank.
        /// </summary>
        public DateTime LicensePlateExp
        {
            get { return _licensePlateExp.Date; }
        }
        /// <summary>
        /// Text form of the same SmartDate. It is empty when no date is set, rather than showing
        /// the maximum date.
        /// </summary>
        public string LicensePlateExpString
        {
            get { return _licensePlateExp.Text; }
        }
        public string Doors
        {
            get { return _doors; }
        }
        public string Trim
        {
            get { return _trim; }
        }
        public string Passengers
        {
            get { return _passengers; }
        }
        /// <summary>
        /// Decimal, so fractional values survive. A null column shows as 0.
        /// </summary>
        public decimal Miles
        {
            get { return _miles; }
        }
        /// <summary>
        /// Same decimal rule as Miles: fractions are kept, and a null column reads as 0.
        /// </summary>
        public decimal Hours
        {

            get { return _hours; }
        }
        public int ConditionID
        {
            get { return _conditionID; }
        }
        /// <summary>
        /// Like the other date pairs, this property yields DateTime.MaxValue when no order date is
        /// set, and OrderDateString yields an empty string.
        /// </summary>
        public DateTime OrderDate
        {
            get { return _orderDate.Date; }
        }
        public string OrderDateString
        {
            get { return _orderDate.Text; }
        }
        public string OrderNumber
        {
            get { return _orderNumber; }
        }
        public DateTime ArrivalDate
        {
            get { return _arrivalDate.Date; }
        }
        public string ArrivalDateString
        {
            get { return _arrivalDate.Text; }
        }
        public DateTime InServiceDate
        {
            get { return _inServiceDate.Date; }
        }
        public string InServiceDateString
        {
            get { return _inServiceDate.Text; }
        }
        /// <summary>
        /// Empty sold dates come back as DateTime.MaxValue here. A test such as SoldDate &lt;
        /// DateTime.Today is therefore false for unsold items without needing a separate null
        /// check.
        /// </summary>
        public DateTime SoldDate
        {
            get { return _soldDate.Date; }
        }
        public string SoldDateString
        {
            get { return _soldDate.Text; }
        }
        public int TaxableStatusID
        {
            get { return _taxableStatusID; }
        }
        public decimal Msrp
        {
            get { return _msrp; }
        }
        public decimal AskingPrice
        {
            get { return _askingPrice; }
        }
        public int UserStatusID
        {
            get { return _userStatusID; }
        }
        /// <summary>
        /// Shares the empty-as-maximum rule. DueDateString is the blank-friendly form of the same
        /// value.
        /// </summary>
        public DateTime DueDate
        {
            get { return _dueDate.Date; }
        }
        public string DueDateString
        {
            get { return _dueDate.Text; }
        }
        public int TradeInID
        {
            get { return _tradeInID; }
        }
        public string Engine
        {
            get { return _engine; }
        }
        public string Cylinders
        {
            get { return _cylinders; }
        }
        public string Horsepower
        {
            get { return _horsepower; }
        }
        public string Displacement
        {
            get { return _displacement; }
        }
        public string FuelDelivery
        {
            get { return _fuelDelivery; }
        }
        public string CompressionRatio
        {
            get { return _compressionRatio; }
        }
        public string Torque
        {
            get { return _torque; }
        }
        public string FuelType
        {
            get { return _fuelType; }
        }
        public string Transmission
        {
            get { return _transmission; }
        }
        public string GearRatio
        {
            get { return _gearRatio; }
        }
        public string DriveType
        {
            get { return _driveType; }
        }
        public string RearPTORPM
        {
            get { return _rearPTORPM; }
        }
        public string RearPTOHP
        {
            get { return _rearPTOHP; }
        }
        public string MidPTORPM
        {
            get { return _midPTORPM; }
        }
        public string MidPTOHP
        {
            get { return _midPTOHP; }
        }
        public string NumOfRemotes
        {
            get { return _numOfRemotes; }
        }
        public string Length
        {
            get { return _length; }
        }
        public string Width
        {
            get { return _width; }
        }
        public string Height
        {
            get { return _height; }
        }
        public string DryWeight
        {
            get { return _dryWeight; }
        }
        public string WetWeight
        {
            get { return _wetWeight; }
        }
        public string WheelBase
        {
            get { return _wheelBase; }
        }
        public string Rops
        {
            get { return _rops; }
        }
        public string HitchCategory
        {
            get { return _hitchCategory; }
        }
        public string HitchLiftCapacity
        {
            get { return _hitchLiftCapacity; }
        }
        public string HitchLiftCapat24
        {
            get { return _hitchLiftCapat24; }
        }
        public string FrontTires
        {
            get { return _frontTires; }
        }
        public string RearTires
        {
            get { return _rearTires; }
        }
        public string Brakes
        {
            get { return _brakes; }
        }
        /// <summary>
        /// Free-text user slot, returned exactly as GetString loaded it, with an empty string for a
        /// null column.
        /// </summary>
        public string UserDefined1
        {
            get { return _userDefined1; }
        }
        public string UserDefined2
        {
            get { return _userDefined2; }
        }
        public string UserDefined3
        {
            get { return _userDefined3; }
        }
        public string UserDefined4
        {
            get { return _userDefined4; }
        }
        public string UserDefined5
        {
            get { return _userDefined5; }
        }
        public string UserDefined6
        {
            get { return _userDefined6; }
        }
        public string UserDefined7
        {
            get { return _userDefined7; }
        }
        public string UserDefined8
        {
            get { return _userDefined8; }
        }
        public string UserDefined9
        {
            get { return _userDefined9; }
        }
        public string UserDefined10
        {
            get { return _userDefined10; }
        }
        /// <summary>
        /// Date user slot. It returns DateTime.MaxValue when empty, and UserDefined11String returns
        /// an empty string instead.
        /// </summary>
        public DateTime UserDefined11
        {
            get { return _userDefined11.Date; }
        }
        public string UserDefined11String
        {
            get { return _userDefined11.Text; }
        }
        public DateTime UserDefined12
        {
            get { return _userDefined12.Date; }
        }
        public string UserDefined12String
        {
            get { return _userDefined12.Text; }
        }
        /// <summary>
        /// Decimal user slot. A null UserDefined13 column reads as 0.
        /// </summary>
        public decimal UserDefined13
        {
            get { return _userDefined13; }
        }
        public decimal UserDefined14
        {
            get { return _userDefined14; }
        }
        public decimal UserDefined15
        {
            get { return _userDefined15; }
        }
        /// <summary>
        /// Read with GetBoolean, so a null Inactive column loads as false and the item counts as
        /// active.
        /// </summary>
        public bool Inactive
        {
            get { return _inactive; }
        }
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }
        /// <summary>
        /// After a fetch this holds the row's Last_Modified_Date. When that column is null, the
        /// result follows the EmptyIsMin flag set by the field's initializer, not today's date.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }
        /// <summary>
        /// The 150 UDF properties return the stored column object with no conversion, so callers
        /// must cast it themselves. Because the column type is not fixed here, test the runtime
        /// type, or test for null or DBNull, before casting.
        /// </summary>
        public object UDF1 { get { return this._udf1; } }
        public object UDF2 { get { return this._udf2; } }
        public object UDF3 { get { return this._udf3; } }
        public object UDF4 { get { return this._udf4; } }
        public object UDF5 { get { return this._udf5; } }
        public object UDF6 { get { return this._udf6; } }
        public object UDF7 { get { return this._udf7; } }
        public object UDF8 { get { return this._udf8; } }
        public object UDF9 { get { return this._udf9; } }
        public object UDF10 { get { return this._udf10; } }
        public object UDF11 { get { return this._udf11; } }
        public object UDF12 { get { return this._udf12; } }
        public object UDF13 { get { return this._udf13; } }
        public object UDF14 { get { return this._udf14; } }
        public object UDF15 { get { return this._udf15; } }
        public object UDF16 { get { return this._udf16; } }
        public object UDF17 { get { return this._udf17; } }
        public object UDF18 { get { return this._udf18; } }
        public object UDF19 { get { return this._udf19; } }
        public object UDF20 { get { return this._udf20; } }
        public object UDF21 { get { return this._udf21; } }
        public object UDF22 { get { return this._udf22; } }
        public object UDF23 { get { return this._udf23; } }
        public object UDF24 { get { return this._udf24; } }
        public object UDF25 { get { return this._udf25; } }
        public object UDF26 { get { return this._udf26; } }
        public object UDF27 { get { return this._udf27; } }
        public object UDF28 { get { return this._udf28; } }
        public object UDF29 { get { return this._udf29; } }
        public object UDF30 { get { return this._udf30; } }
        public object UDF31 { get { return this._udf31; } }
        public object UDF32 { get { return this._udf32; } }
        public object UDF33 { get { return this._udf33; } }
        public object UDF34 { get { return this._udf34; } }
        public object UDF35 { get { return this._udf35; } }
        public object UDF36 { get { return this._udf36; } }
        public object UDF37 { get { return this._udf37; } }
        public object UDF38 { get { return this._udf38; } }
        public object UDF39 { get { return this._udf39; } }
        public object UDF40 { get { return this._udf40; } }
        public object UDF41 { get { return this._udf41; } }
        public object UDF42 { get { return this._udf42; } }
        public object UDF43 { get { return this._udf43; } }
        public object UDF44 { get { return this._udf44; } }
        public object UDF45 { get { return this._udf45; } }
        public object UDF46 { get { return this._udf46; } }
        public object UDF47 { get { return this._udf47; } }
        public object UDF48 { get { return this._udf48; } }
        public object UDF49 { get { return this._udf49; } }
        public object UDF50 { get { return this._udf50; } }
        public object UDF51 { get { return this._udf51; } }
        public object UDF52 { get { return this._udf52; } }
        public object UDF53 { get { return this._udf53; } }
        public object UDF54 { get { return this._udf54; } }
        public object UDF55 { get { return this._udf55; } }
        public object UDF56 { get { return this._udf56; } }
        public object UDF57 { get { return this._udf57; } }
        public object UDF58 { get { return this._udf58; } }
        public object UDF59 { get { return this._udf59; } }
        public object UDF60 { get { return this._udf60; } }
        public object UDF61 { get { return this._udf61; } }
        public object UDF62 { get { return this._udf62; } }
        public object UDF63 { get { return this._udf63; } }
        public object UDF64 { get { return this._udf64; } }
        public object UDF65 { get { return this._udf65; } }
        public object UDF66 { get { return this._udf66; } }
        public object UDF67 { get { return this._udf67; } }
        public object UDF68 { get { return this._udf68; } }
        public object UDF69 { get { return this._udf69; } }
        public object UDF70 { get { return this._udf70; } }
        public object UDF71 { get { return this._udf71; } }
        public object UDF72 { get { return this._udf72; } }
        public object UDF73 { get { return this._udf73; } }
        public object UDF74 { get { return this._udf74; } }
        public object UDF75 { get { return this._udf75; } }
        public object UDF76 { get { return this._udf76; } }
        public object UDF77 { get { return this._udf77; } }
        public object UDF78 { get { return this._udf78; } }
        public object UDF79 { get { return this._udf79; } }
        public object UDF80 { get { return this._udf80; } }
        public object UDF81 { get { return this._udf81; } }
        public object UDF82 { get { return this._udf82; } }
        public object UDF83 { get { return this._udf83; } }
        public object UDF84 { get { return this._udf84; } }
        public object UDF85 { get { return this._udf85; } }
        public object UDF86 { get { return this._udf86; } }
        public object UDF87 { get { return this._udf87; } }
        public object UDF88 { get { return this._udf88; } }
        public object UDF89 { get { return this._udf89; } }
        public object UDF90 { get { return this._udf90; } }
        public object UDF91 { get { return this._udf91; } }
        public object UDF92 { get { return this._udf92; } }
        public object UDF93 { get { return this._udf93; } }
        public object UDF94 { get { return this._udf94; } }
        public object UDF95 { get { return this._udf95; } }
        public object UDF96 { get { return this._udf96; } }
        public object UDF97 { get { return this._udf97; } }
        public object UDF98 { get { return this._udf98; } }
        public object UDF99 { get { return this._udf99; } }
        /// <summary>
        /// Same pattern as UDF1: the raw object from UserDefinedField100, returned unconverted.
        /// </summary>
        public object UDF100 { get { return this._udf100; } }
        public object UDF101 { get { return this._udf101; } }
        public object UDF102 { get { return this._udf102; } }
        public object UDF103 { get { return this._udf103; } }
        public object UDF104 { get { return this._udf104; } }
        public object UDF105 { get { return this._udf105; } }
        public object UDF106 { get { return this._udf106; } }
        public object UDF107 { get { return this._udf107; } }
        public object UDF108 { get { return this._udf108; } }
        public object UDF109 { get { return this._udf109; } }
        public object UDF110 { get { return this._udf110; } }
        public object UDF111 { get { return this._udf111; } }
        public object UDF112 { get { return this._udf112; } }
        public object UDF113 { get { return this._udf113; } }
        public object UDF114 { get { return this._udf114; } }
        public object UDF115 { get { return this._udf115; } }
        public object UDF116 { get { return this._udf116; } }
        public object UDF117 { get { return this._udf117; } }
        public object UDF118 { get { return this._udf118; } }
        public object UDF119 { get { return this._udf119; } }
        public object UDF120 { get { return this._udf120; } }
        public object UDF121 { get { return this._udf121; } }
        public object UDF122 { get { return this._udf122; } }
        public object UDF123 { get { return this._udf123; } }
        public object UDF124 { get { return this._udf124; } }
        public object UDF125 { get { return this._udf125; } }
        public object UDF126 { get { return this._udf126; } }
        public object UDF127 { get { return this._udf127; } }
        public object UDF128 { get { return this._udf128; } }
        public object UDF129 { get { return this._udf129; } }
        public object UDF130 { get { return this._udf130; } }
        public object UDF131 { get { return this._udf131; } }
        public object UDF132 { get { return this._udf132; } }
        public object UDF133 { get { return this._udf133; } }
        public object UDF134 { get { return this._udf134; } }
        public object UDF135 { get { return this._udf135; } }
        public object UDF136 { get { return this._udf136; } }
        public object UDF137 { get { return this._udf137; } }
        public object UDF138 { get { return this._udf138; } }
        public object UDF139 { get { return this._udf139; } }
        public object UDF140 { get { return this._udf140; } }
        public object UDF141 { get { return this._udf141; } }
        public object UDF142 { get { return this._udf142; } }
        public object UDF143 { get { return this._udf143; } }
        public object UDF144 { get { return this._udf144; } }
        public object UDF145 { get { return this._udf145; } }
        public object UDF146 { get { return this._udf146; } }
        public object UDF147 { get { return this._udf147; } }
        public object UDF148 { get { return this._udf148; } }
        public object UDF149 { get { return this._udf149; } }
        /// <summary>
        /// Last slot. Fields, properties and reads all run from 1 to 150 in step, so adding a slot
        /// takes a new field, a new property and a new read line in FetchObject.
        /// </summary>
        public object UDF150 { get { return this._udf150; } }


        #region Private Fields

        /// <summary>
        /// Untyped holders for UserDefinedField1 through UserDefinedField150. As fields of a
        /// Serializable class they are serialized with the object, so each value the reader puts
        /// here must itself be serializable.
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
        private object _udf101;
        private object _udf102;
        private object _udf103;
        private object _udf104;
        private object _udf105;
        private object _udf106;
        private object _udf107;
        private object _udf108;
        private object _udf109;
        private object _udf110;
        private object _udf111;
        private object _udf112;
        private object _udf113;
        private object _udf114;
        private object _udf115;
        private object _udf116;
        private object _udf117;
        private object _udf118;
        private object _udf119;
        private object _udf120;
        private object _udf121;
        private object _udf122;
        private object _udf123;
        private object _udf124;
        private object _udf125;
        private object _udf126;
        private object _udf127;
        private object _udf128;
        private object _udf129;
        private object _udf130;
        private object _udf131;
        private object _udf132;
        private object _udf133;
        private object _udf134;
        private object _udf135;
        private object _udf136;
        private object _udf137;
        private object _udf138;
        private object _udf139;
        private object _udf140;
        private object _udf141;
        private object _udf142;
        private object _udf143;
        private object _udf144;
        private object _udf145;
        private object _udf146;
        private object _udf147;
        private object _udf148;
        private object _udf149;
        private object _udf150;

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private so that outside code cannot construct the object; instances come from
        /// GetWholegoodItemUDF, which fills every field from a reader. A bare instance would hold
        /// only the initial defaults above.
        /// </summary>
        private WholegoodItemUDF()
        {
            // require use of factory method
        }

        /// <summary>
        /// Builds one object from the reader's current row. The caller must already have moved the
        /// reader onto a row, and keeps ownership of it: this method neither advances nor closes
        /// the reader.
        /// </summary>
        internal static WholegoodItemUDF GetWholegoodItemUDF(Csla.Data.SafeDataReader dr)
        {
            WholegoodItemUDF info = new WholegoodItemUDF();
            // If any required column is missing or has an incompatible type, the exception escapes
            // from here, and the caller gets no half-filled object.
            info.Fetch(dr);
            return info;
        }

        #endregion

        #region Data Access

        private WholegoodItemUDF(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Single entry point that sets the fields. It forwards to FetchObject, which does all the
        /// column reads.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
        }

        /// <summary>
        /// Loads an item from the passed SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // Reads each column by name, so the column order in the result set does not matter.
            // Every name read outside the final try block must exist, however, or the read throws.
            // Typed SafeDataReader getters turn nulls into defaults: 0, false or an empty string.
            _id = dr.GetInt32("Wholegood_ID");
            _stockNumber = dr.GetString("StockNumber");
            _description = dr.GetString("Description");
            _serialNumber = dr.GetString("SerialNumber");
            _currentownerlocationId = dr.GetInt32("CurrentOwnerLocation_ID");
            _currentownercustomerId = dr.GetInt32("CurrentOwnerCustomer_ID");
            _physicalLocation = dr.GetString("PhysicalLocation");
            _type = dr.GetString("WholegoodType");
            // Casts the raw integer straight to the enum. No value check is made, so WGSalesStatus
            // must cope with unknown numbers, which it does by returning an empty string.
            _salesStatusID = (Wholegood.eSalesStatus)dr.GetInt32("SalesStatus");
            _pOSDocumentNumber = dr.GetInt32("POSDocumentNumber");
            _accountCodeID = dr.GetInt32("AccountCodeID");
            _onOrder = dr.GetBoolean("OnOrder");
            _newUsed = dr.GetString("NewUsed");
            _categoryID = dr.GetInt32("CategoryID");
            _groupID = dr.GetInt32("GroupID");
            _classID = dr.GetInt32("ClassID");
            _makeID = dr.GetInt32("MakeID");
            _modelID = dr.GetInt32("ModelID");
            _body = dr.GetString("Body");
            _year = dr.GetString("Year");
            _color = dr.GetString("Color");
            _licensePlateState = dr.GetString("LicensePlateState");
            _licensePlateNumber = dr.GetString("LicensePlateNumber");
            // Passes the field's own EmptyIsMin flag, set to false by its initializer, so a null
            // column becomes an empty SmartDate that reports DateTime.MaxValue through Date.
            _licensePlateExp = dr.GetSmartDate("LicensePlateExp", _licensePlateExp.EmptyIsMin);
            _doors = dr.GetString("Doors");
            _trim = dr.GetString("Trim");
            _passengers = dr.GetString("Passengers");
            // GetDecimal requires the column to be convertible to decimal; a null becomes 0.
            _miles = dr.GetDecimal("Miles");
            _hours = dr.GetDecimal("Hours");
            _conditionID = dr.GetInt32("ConditionID");
            _orderDate = dr.GetSmartDate("OrderDate", _orderDate.EmptyIsMin);
            _orderNumber = dr.GetString("OrderNumber");
            _arrivalDate = dr.GetSmartDate("ArrivalDate", _arrivalDate.EmptyIsMin);
            _inServiceDate = dr.GetSmartDate("InServiceDate", _inServiceDate.EmptyIsMin);
            _soldDate = dr.GetSmartDate("SoldDate", _soldDate.EmptyIsMin);
            _taxableStatusID = dr.GetInt32("TaxableStatusID");
            _msrp = dr.GetDecimal("MSRP");
            _askingPrice = dr.GetDecimal("AskingPrice");
            _userStatusID = dr.GetInt32("UserStatusID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _tradeInID = dr.GetInt32("TradeInID");
            _engine = dr.GetString("Engine");
            _cylinders = dr.GetString("Cylinders");
            _horsepower = dr.GetString("Horsepower");
            _displacement = dr.GetString("Displacement");
            _fuelDelivery = dr.GetString("FuelDelivery");
            _compressionRatio = dr.GetString("CompressionRatio");
            _torque = dr.GetString("Torque");
            _fuelType = dr.GetString("FuelType");
            _transmission = dr.GetString("Transmission");
            _gearRatio = dr.GetString("GearRatio");
            _driveType = dr.GetString("DriveType");
            _rearPTORPM = dr.GetString("RearPTORPM");
            _rearPTOHP = dr.GetString("RearPTOHP");
            _midPTORPM = dr.GetString("MidPTORPM");
            _midPTOHP = dr.GetString("MidPTOHP");
            _numOfRemotes = dr.GetString("NumOfRemotes");
            _length = dr.GetString("Length");
            _width = dr.GetString("Width");
            _height = dr.GetString("Height");
            _dryWeight = dr.GetString("DryWeight");
            _wetWeight = dr.GetString("WetWeight");
            _wheelBase = dr.GetString("WheelBase");
            _rops = dr.GetString("ROPS");
            _hitchCategory = dr.GetString("HitchCategory");
            _hitchLiftCapacity = dr.GetString("HitchLiftCapacity");
            _hitchLiftCapat24 = dr.GetString("HitchLiftCapat24");
            _frontTires = dr.GetString("FrontTires");
            _rearTires = dr.GetString("RearTires");
            _brakes = dr.GetString("Brakes");
            // Text user slots 1 to 10 use GetString, so null columns load as empty strings rather
            // than null.
            _userDefined1 = dr.GetString("UserDefined1");
            _userDefined2 = dr.GetString("UserDefined2");
            _userDefined3 = dr.GetString("UserDefined3");
            _userDefined4 = dr.GetString("UserDefined4");
            _userDefined5 = dr.GetString("UserDefined5");
            _userDefined6 = dr.GetString("UserDefined6");
            _userDefined7 = dr.GetString("UserDefined7");
            _userDefined8 = dr.GetString("UserDefined8");
            _userDefined9 = dr.GetString("UserDefined9");
            _userDefined10 = dr.GetString("UserDefined10");
            // Date user slots keep their empty-as-maximum convention by passing their own
            // EmptyIsMin flag.
            _userDefined11 = dr.GetSmartDate("UserDefined11", _userDefined11.EmptyIsMin);
            _userDefined12 = dr.GetSmartDate("UserDefined12", _userDefined12.EmptyIsMin);
            _userDefined13 = dr.GetDecimal("UserDefined13");
            _userDefined14 = dr.GetDecimal("UserDefined14");
            _userDefined15 = dr.GetDecimal("UserDefined15");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Uses the flag from the today-initialised SmartDate, so the empty convention here
            // comes from that constructor rather than from SmartDate(false).
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Owner and lookup display names load after their ids. The order is harmless because
            // every read is by column name.
            _currentOwnerLocation = dr.GetString("CurrentOwnerLocation");
            _currentOwnerCustomer = dr.GetString("CurrentOwnerCustomer");
            _accountingCode = dr.GetString("AccountingCode");
            _wGCategory = dr.GetString("WGCategory");
            _wGGroup = dr.GetString("WGGroup");
            _wGClass = dr.GetString("WGClass");
            _wGMake = dr.GetString("WGMake");
            _wGModel = dr.GetString("WGModel");
            _wGCondition = dr.GetString("WGCondition");
            _taxableStatus = dr.GetString("TaxableStatus");
            _wGUserStatus = dr.GetString("WGUserStatus");
            // HasNotes must be a column the reader can read as a boolean. A null loads as false.
            _hasNotes = dr.GetBoolean("HasNotes");
            _cost = dr.GetDecimal("Cost");
            _liability = dr.GetDecimal("Liability");
            // The liability account id is read last among the account fields. As elsewhere, the
            // order of these reads has no effect.
            _inventoryAccountId = dr.GetInt32("InventoryAccount_ID");
            _revenueAccountId = dr.GetInt32("RevenueAccount_ID");
            _inventoryAccount = dr.GetString("InventoryAccount");
            _revenueAccount = dr.GetString("RevenueAccount");
            _liabilityAccount = dr.GetString("LiabilityAccount");
            _liabilityAccountId = dr.GetInt32("LiabilityAccount_ID");

            // The indexer bypasses the typed getters, so a null column does not become 0 or an
            // empty string here the way it would through GetInt32 or GetString. Each value keeps
            // whatever type the reader supplies.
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
            this._udf101 = dr["UserDefinedField101"];
            this._udf102 = dr["UserDefinedField102"];
            this._udf103 = dr["UserDefinedField103"];
            this._udf104 = dr["UserDefinedField104"];
            this._udf105 = dr["UserDefinedField105"];
            this._udf106 = dr["UserDefinedField106"];
            this._udf107 = dr["UserDefinedField107"];
            this._udf108 = dr["UserDefinedField108"];
            this._udf109 = dr["UserDefinedField109"];
            this._udf110 = dr["UserDefinedField110"];
            this._udf111 = dr["UserDefinedField111"];
            this._udf112 = dr["UserDefinedField112"];
            this._udf113 = dr["UserDefinedField113"];
            this._udf114 = dr["UserDefinedField114"];
            this._udf115 = dr["UserDefinedField115"];
            this._udf116 = dr["UserDefinedField116"];
            this._udf117 = dr["UserDefinedField117"];
            this._udf118 = dr["UserDefinedField118"];
            this._udf119 = dr["UserDefinedField119"];
            this._udf120 = dr["UserDefinedField120"];
            this._udf121 = dr["UserDefinedField121"];
            this._udf122 = dr["UserDefinedField122"];
            this._udf123 = dr["UserDefinedField123"];
            this._udf124 = dr["UserDefinedField124"];
            this._udf125 = dr["UserDefinedField125"];
            this._udf126 = dr["UserDefinedField126"];
            this._udf127 = dr["UserDefinedField127"];
            this._udf128 = dr["UserDefinedField128"];
            this._udf129 = dr["UserDefinedField129"];
            this._udf130 = dr["UserDefinedField130"];
            this._udf131 = dr["UserDefinedField131"];
            this._udf132 = dr["UserDefinedField132"];
            this._udf133 = dr["UserDefinedField133"];
            this._udf134 = dr["UserDefinedField134"];
            this._udf135 = dr["UserDefinedField135"];
            this._udf136 = dr["UserDefinedField136"];
            this._udf137 = dr["UserDefinedField137"];
            this._udf138 = dr["UserDefinedField138"];
            this._udf139 = dr["UserDefinedField139"];
            this._udf140 = dr["UserDefinedField140"];
            this._udf141 = dr["UserDefinedField141"];
            this._udf142 = dr["UserDefinedField142"];
            this._udf143 = dr["UserDefinedField143"];
            this._udf144 = dr["UserDefinedField144"];
            this._udf145 = dr["UserDefinedField145"];
            this._udf146 = dr["UserDefinedField146"];
            this._udf147 = dr["UserDefinedField147"];
            this._udf148 = dr["UserDefinedField148"];
            this._udf149 = dr["UserDefinedField149"];
            this._udf150 = dr["UserDefinedField150"];

            // WashOut_ID is the only optional column. Any exception from reading it is caught, and
            // _washOutId keeps its default 0, so this one read cannot stop the fetch.
            try
            {
                _washOutId = dr.GetInt32("WashOut_ID");
            }
            catch
            {
                //ignore wash out ID error
            }
        }

        /// <summary>
        /// The CSLA base class uses this value for Equals, GetHashCode and ToString, so two
        /// instances loaded with the same Wholegood_ID compare as equal even when other fields
        /// differ.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #endregion
    }
}
