/*
 * Loads, edits and saves one company's set of on/off flags, one boolean per vehicle or equipment
 * attribute plus fifteen numbered user-defined slots, along with who last modified the record and
 * when. The object is created, fetched and deleted only through the static factory methods, which
 * pass a Criteria holding the company id to the CSLA data portal; the data portal then calls the
 * matching private DataPortal_ method. Fetch reads one row from a stored procedure into the
 * fields, and save calls insert or update stored procedures, depending on whether the object is
 * new. Property setters mark the object dirty only when a value really changes, and that dirty
 * state decides whether an update is sent at all.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CompanyPrefsWGRequiredField (editable root object).<br/>
    /// This is a generated <see cref="CompanyPrefsWGRequiredField"/> business object.
    /// </summary>
    [Serializable()]
    public class CompanyPrefsWGRequiredField : Csla.BusinessBase<CompanyPrefsWGRequiredField>
    {
        private int _Company_ID;
       
        /// <summary>
        /// A new object starts with every one of these flags false, since nothing in
        /// DataPortal_Create assigns them. A flag added here must also be read by column name in
        /// FetchObject, exposed through a property that calls PropertyHasChanged, and added to both
        /// AddInsertParameters and AddUpdateParameters. If any of those is missed, the value is
        /// silently not loaded or not saved.
        /// </summary>
        private bool _StockNumber;
        private bool _SerialNumber;
        private bool _Make;
        private bool _Model;
        private bool _AccountCode;
        private bool _FleetNumber;
        private bool _NewUsed;
        private bool _Category;
        private bool _Group;
        private bool _Class;
        private bool _Body;
        private bool _Year;
        private bool _Color;
        private bool _LicensePlateState;
        private bool _LicensePlateNumber;
        private bool _LicensePlateExp;
        private bool _Doors;
        private bool _Trim;
        private bool _Passengers;
        private bool _Miles;
        private bool _Hours;
        private bool _Condition;
        private bool _OrderDate;
        private bool _OrderNumber;
        private bool _MSRP;
        private bool _AskingPrice;
        private bool _MinSellingPrice;
        private bool _UserStatus;
        private bool _DueDate;
        private bool _Engine;
        private bool _Cylinders;
        private bool _Horsepower;
        private bool _Displacement;
        private bool _FuelDelivery;
        private bool _CompressionRatio;
        private bool _Torque;
        private bool _FuelType;
        private bool _Transmission;
        private bool _GearRatio;
        private bool _DriveType;
        private bool _RearPTORPM;
        private bool _RearPTOHP;
        private bool _MidPTORPM;
        private bool _MidPTOHP;
        private bool _NumOfRemotes;
        private bool _Length;
        private bool _Width;
        private bool _Height;
        private bool _DryWeight;
        private bool _WetWeight;
        private bool _WheelBase;
        private bool _ROPS;
        private bool _HitchCategory;
        private bool _HitchLiftCapacity;
        private bool _HitchLiftCapat24;
        private bool _FrontTires;
        private bool _RearTires;
        private bool _Brakes;

        /// <summary>
        /// Fifteen numbered slots handled exactly like the named flags. They map to columns and
        /// parameters UserDefined1 through UserDefined15, and nothing here gives them any meaning
        /// beyond their number.
        /// </summary>
        private bool _UserDefined1;
        private bool _UserDefined2;
        private bool _UserDefined3;
        private bool _UserDefined4;
        private bool _UserDefined5;
        private bool _UserDefined6;
        private bool _UserDefined7;
        private bool _UserDefined8;
        private bool _UserDefined9;
        private bool _UserDefined10;
        private bool _UserDefined11;
        private bool _UserDefined12;
        private bool _UserDefined13;
        private bool _UserDefined14;
        private bool _UserDefined15;


        /// <summary>
        /// Evaluated whenever an instance is constructed, which includes the instance the data
        /// portal builds before a fetch, so construction needs a current principal with an
        /// identity. For fetched objects, FetchObject overwrites this with the stored value. Only
        /// new objects keep the constructing user's name.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        /// <summary>
        /// Holds the local clock time at construction. Neither saving nor any property setter
        /// refreshes it, so a new record is stored with its creation time, and a fetched record
        /// keeps the time read from the database unless LastModifiedDateString is assigned.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// DataObjectField(true, false) tells data-binding designers this is the primary key and
        /// that it is not a database identity column. That matches the key being supplied by the
        /// caller rather than generated on insert.
        /// </summary>
        [DataObjectField(true, false)]
        public int CompanyID
        {
            get { return _Company_ID; }
        }

        /// <summary>
        /// Every flag property follows this pattern. The getter returns the field, and the setter
        /// compares first, so assigning the value already held does nothing. Only a real change
        /// stores the value and calls PropertyHasChanged, which in CSLA marks the object dirty,
        /// runs any validation rules for that property and raises change notification.
        /// </summary>
        public bool StockNumber
        {
            get { return _StockNumber; }
            set
            {
                // Without this guard, re-assigning an unchanged value (for example, when a bound
                // form writes back every checkbox) would still mark the object dirty and cause
                // DataPortal_Update to send an update.
                if (!_StockNumber.Equals(value))
                {
                    _StockNumber = value;
                    // The string passed must match the property name exactly, because CSLA uses it
                    // to find per-property rules and binding listeners.
                    PropertyHasChanged("StockNumber");
                }
            }
        }
        public bool SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                if (!_SerialNumber.Equals(value))
                {
                    _SerialNumber = value;
                    PropertyHasChanged("SerialNumber");
                }
            }
        }
        public bool Make
        {
            get { return _Make; }
            set
            {
                if (!_Make.Equals(value))
                {
                    _Make = value;
                    PropertyHasChanged("Make");
                }
            }
        }
        public bool Model
        {
            get { return _Model; }
            set
            {
                if (!_Model.Equals(value))
                {
                    _Model = value;
                    PropertyHasChanged("Model");
                }
            }
        }
        public bool AccountCode
        {
            get { return _AccountCode; }
            set
            {
                if (!_AccountCode.Equals(value))
                {
                    _AccountCode = value;
                    PropertyHasChanged("AccountCode");
                }
            }
        }
        public bool FleetNumber
        {
            get { return _FleetNumber; }
            set
            {
                if (!_FleetNumber.Equals(value))
                {
                    _FleetNumber = value;
                    PropertyHasChanged("FleetNumber");
                }
            }
        }
        public bool NewUsed
        {
            get { return _NewUsed; }
            set
            {
                if (!_NewUsed.Equals(value))
                {
                    _NewUsed = value;
                    PropertyHasChanged("NewUsed");
                }
            }
        }
        public bool Category
        {
            get { return _Category; }
            set
            {
                if (!_Category.Equals(value))
                {
                    _Category = value;
                    PropertyHasChanged("Category");
                }
            }
        }
        public bool Group
        {
            get { return _Group; }
            set
            {
                if (!_Group.Equals(value))
                {
                    _Group = value;
                    PropertyHasChanged("Group");
                }
            }
        }
        public bool Class
        {
            get { return _Class; }
            set
            {
                if (!_Class.Equals(value))
                {
                    _Class = value;
                    PropertyHasChanged("Class");
                }
            }
        }
        public bool Body
        {
            get { return _Body; }
            set
            {
                if (!_Body.Equals(value))
                {
                    _Body = value;
                    PropertyHasChanged("Body");
                }
            }
        }
        public bool Year
        {
            get { return _Year; }
            set
            {
                if (!_Year.Equals(value))
                {
                    _Year = value;
                    PropertyHasChanged("Year");
                }
            }
        }
        public bool Color
        {
            get { return _Color; }
            set
            {
                if (!_Color.Equals(value))
                {
                    _Color = value;
                    PropertyHasChanged("Color");
                }
            }
        }
        public bool LicensePlateState
        {
            get { return _LicensePlateState; }
            set
            {
                if (!_LicensePlateState.Equals(value))
                {
                    _LicensePlateState = value;
                    PropertyHasChanged("LicensePlateState");
                }
            }
        }
        public bool LicensePlateNumber
        {
            get { return _LicensePlateNumber; }
            set
            {
                if (!_LicensePlateNumber.Equals(value))
                {
                    _LicensePlateNumber = value;
                    PropertyHasChanged("LicensePlateNumber");
                }
            }
        }
        public bool LicensePlateExp
        {
            get { return _LicensePlateExp; }
            set
            {
                if (!_LicensePlateExp.Equals(value))
                {
                    _LicensePlateExp = value;
                    PropertyHasChanged("LicensePlateExp");
                }
            }
        }
        public bool Doors
        {
            get { return _Doors; }
            set
            {
                if (!_Doors.Equals(value))
                {
                    _Doors = value;
                    PropertyHasChanged("Doors");
                }
            }
        }
        public bool Trim
        {
            get { return _Trim; }
            set
            {
                if (!_Trim.Equals(value))
                {
                    _Trim = value;
                    PropertyHasChanged("Trim");
                }
            }
        }
        public bool Passengers
        {
            get { return _Passengers; }
            set
            {
                if (!_Passengers.Equals(value))
                {
                    _Passengers = value;
                    PropertyHasChanged("Passengers");
                }
            }
        }
        public bool Miles
        {
            get { return _Miles; }
            set
            {
                if (!_Miles.Equals(value))
                {
                    _Miles = value;
                    PropertyHasChanged("Miles");
                }
            }
        }
        public bool Hours
        {
            get { return _Hours; }
            set
            {
                if (!_Hours.Equals(value))
                {
                    _Hours = value;
                    PropertyHasChanged("Hours");
                }
            }
        }
        public bool Condition
        {
            get { return _Condition; }
            set
            {
                if (!_Condition.Equals(value))
                {
                    _Condition = value;
                    PropertyHasChanged("Condition");
                }
            }
        }
        public bool OrderDate
        {
            get { return _OrderDate; }
            set
            {
                if (!_OrderDate.Equals(value))
                {
                    _OrderDate = value;
                    PropertyHasChanged("OrderDate");
                }
            }
        }
        public bool OrderNumber
        {
            get { return _OrderNumber; }
            set
            {
                if (!_OrderNumber.Equals(value))
                {
                    _OrderNumber = value;
                    PropertyHasChanged("OrderNumber");
                }
            }
        }
        public bool MSRP
        {
            get { return _MSRP; }
            set
            {
                if (!_MSRP.Equals(value))
                {
                    _MSRP = value;
                    PropertyHasChanged("MSRP");
                }
            }
        }
        public bool AskingPrice
        {
            get { return _AskingPrice; }
            set
            {
                if (!_AskingPrice.Equals(value))
                {
                    _AskingPrice = value;
                    PropertyHasChanged("AskingPrice");
                }
            }
        }
        public bool MinSellingPrice
        {
            get { return _MinSellingPrice; }
            set
            {
                if (!_MinSellingPrice.Equals(value))
                {
                    _MinSellingPrice = value;
                    PropertyHasChanged("MinSellingPrice");
                }
            }
        }
        public bool UserStatus
        {
            get { return _UserStatus; }
            set
            {
                if (!_UserStatus.Equals(value))
                {
                    _UserStatus = value;
                    PropertyHasChanged("UserStatus");
                }
            }
        }
        public bool DueDate
        {
            get { return _DueDate; }
            set
            {
                if (!_DueDate.Equals(value))
                {
                    _DueDate = value;
                    PropertyHasChanged("DueDate");
                }
            }
        }
        public bool Engine
        {
            get { return _Engine; }
            set
            {
                if (!_Engine.Equals(value))
                {
                    _Engine = value;
                    PropertyHasChanged("Engine");
                }
            }
        }
        public bool Cylinders
        {
            get { return _Cylinders; }
            set
            {
                if (!_Cylinders.Equals(value))
                {
                    _Cylinders = value;
                    PropertyHasChanged("Cylinders");
                }
            }
        }
        public bool Horsepower
        {
            get { return _Horsepower; }
            set
            {
                if (!_Horsepower.Equals(value))
                {
                    _Horsepower = value;
                    PropertyHasChanged("Horsepower");
                }
            }
        }
        public bool Displacement
        {
            get { return _Displacement; }
            set
            {
                if (!_Displacement.Equals(value))
                {
                    _Displacement = value;
                    PropertyHasChanged("Displacement");
                }
            }
        }
        public bool FuelDelivery
        {
            get { return _FuelDelivery; }
            set
            {
                if (!_FuelDelivery.Equals(value))
                {
                    _FuelDelivery = value;
                    PropertyHasChanged("FuelDelivery");
                }
            }
        }
        public bool CompressionRatio
        {
            get { return _CompressionRatio; }
            set
            {
                if (!_CompressionRatio.Equals(value))
                {
                    _CompressionRatio = value;
                    PropertyHasChanged("CompressionRatio");
                }
            }
        }
        public bool Torque
        {
            get { return _Torque; }
            set
            {
                if (!_Torque.Equals(value))
                {
                    _Torque = value;
                    PropertyHasChanged("Torque");
                }
            }
        }
        public bool FuelType
        {
            get { return _FuelType; }
            set
            {
                if (!_FuelType.Equals(value))
                {
                    _FuelType = value;
                    PropertyHasChanged("FuelType");
                }
            }
        }
        public bool Transmission
        {
            get { return _Transmission; }
            set
            {
                if (!_Transmission.Equals(value))
                {
                    _Transmission = value;
                    PropertyHasChanged("Transmission");
                }
            }
        }
        public bool GearRatio
        {
            get { return _GearRatio; }
            set
            {
                if (!_GearRatio.Equals(value))
                {
                    _GearRatio = value;
                    PropertyHasChanged("GearRatio");
                }
            }
        }
        public bool DriveType
        {
            get { return _DriveType; }
            set
            {
                if (!_DriveType.Equals(value))
                {
                    _DriveType = value;
                    PropertyHasChanged("DriveType");
                }
            }
        }
        public bool RearPTORPM
        {
            get { return _RearPTORPM; }
            set
            {
                if (!_RearPTORPM.Equals(value))
                {
                    _RearPTORPM = value;
                    PropertyHasChanged("RearPTORPM");
                }
            }
        }
        public bool RearPTOHP
        {
            get { return _RearPTOHP; }
            set
            {
                if (!_RearPTOHP.Equals(value))
                {
                    _RearPTOHP = value;
                    PropertyHasChanged("RearPTOHP");
                }
            }
        }
        public bool MidPTORPM
        {
            get { return _MidPTORPM; }
            set
            {
                if (!_MidPTORPM.Equals(value))
                {
                    _MidPTORPM = value;
                    PropertyHasChanged("MidPTORPM");
                }
            }
        }
        public bool MidPTOHP
        {
            get { return _MidPTOHP; }
            set
            {
                if (!_MidPTOHP.Equals(value))
                {
                    _MidPTOHP = value;
                    PropertyHasChanged("MidPTOHP");
                }
            }
        }
        public bool NumOfRemotes
        {
            get { return _NumOfRemotes; }
            set
            {
                if (!_NumOfRemotes.Equals(value))
                {
                    _NumOfRemotes = value;
                    PropertyHasChanged("NumOfRemotes");
                }
            }
        }
        public bool Length
        {
            get { return _Length; }
            set
            {
                if (!_Length.Equals(value))
                {
                    _Length = value;
                    PropertyHasChanged("Length");
                }
            }
        }
        public bool Width
        {
            get { return _Width; }
            set
            {
                if (!_Width.Equals(value))
                {
                    _Width = value;
                    PropertyHasChanged("Width");
                }
            }
        }
        public bool Height
        {
            get { return _Height; }
            set
            {
                if (!_Height.Equals(value))
                {
                    _Height = value;
                    PropertyHasChanged("Height");
                }
            }
        }
        public bool DryWeight
        {
            get { return _DryWeight; }
            set
            {
                if (!_DryWeight.Equals(value))
                {
                    _DryWeight = value;
                    PropertyHasChanged("DryWeight");
                }
            }
        }
        public bool WetWeight
        {
            get { return _WetWeight; }
            set
            {
                if (!_WetWeight.Equals(value))
                {
                    _WetWeight = value;
                    PropertyHasChanged("WetWeight");
                }
            }
        }
        public bool WheelBase
        {
            get { return _WheelBase; }
            set
            {
                if (!_WheelBase.Equals(value))
                {
                    _WheelBase = value;
                    PropertyHasChanged("WheelBase");
                }
            }
        }
        public bool ROPS
        {
            get { return _ROPS; }
            set
            {
                if (!_ROPS.Equals(value))
                {
                    _ROPS = value;
                    PropertyHasChanged("ROPS");
                }
            }
        }
        public bool HitchCategory
        {
            get { return _HitchCategory; }
            set
            {
                if (!_HitchCategory.Equals(value))
                {
                    _HitchCategory = value;
                    PropertyHasChanged("HitchCategory");
                }
            }
        }
        public bool HitchLiftCapacity
        {
            get { return _HitchLiftCapacity; }
            set
            {
                if (!_HitchLiftCapacity.Equals(value))
                {
                    _HitchLiftCapacity = value;
                    PropertyHasChanged("HitchLiftCapacity");
                }
            }
        }
        public bool HitchLiftCapat24
        {
            get { return _HitchLiftCapat24; }
            set
            {
                if (!_HitchLiftCapat24.Equals(value))
                {
                    _HitchLiftCapat24 = value;
                    PropertyHasChanged("HitchLiftCapat24");
                }
            }
        }
        public bool FrontTires
        {
            get { return _FrontTires; }
            set
            {
                if (!_FrontTires.Equals(value))
                {
                    _FrontTires = value;
                    PropertyHasChanged("FrontTires");
                }
            }
        }
        public bool RearTires
        {
            get { return _RearTires; }
            set
            {
                if (!_RearTires.Equals(value))
                {
                    _RearTires = value;
                    PropertyHasChanged("RearTires");
                }
            }
        }
        public bool Brakes
        {
            get { return _Brakes; }
            set
            {
                if (!_Brakes.Equals(value))
                {
                    _Brakes = value;
                    PropertyHasChanged("Brakes");
                }
            }
        }

        /// <summary>
        /// The user-defined slots use the same change-guarded setter, so toggling one twice back to
        /// its original value still leaves the object dirty from the first change.
        /// </summary>
        public bool UserDefined1
        {
            get { return _UserDefined1; }
            set
            {
                if (!_UserDefined1.Equals(value))
                {
                    _UserDefined1 = value;
                    PropertyHasChanged("UserDefined1");
                }
            }
        }
        public bool UserDefined2
        {
            get { return _UserDefined2; }
            set
            {
                if (!_UserDefined2.Equals(value))
                {
                    _UserDefined2 = value;
                    PropertyHasChanged("UserDefined2");
                }
            }
        }
        public bool UserDefined3
        {
            get { return _UserDefined3; }
            set
            {
                if (!_UserDefined3.Equals(value))
                {
                    _UserDefined3 = value;
                    PropertyHasChanged("UserDefined3");
                }
            }
        }
        public bool UserDefined4
        {
            get { return _UserDefined4; }
            set
            {
                if (!_UserDefined4.Equals(value))
                {
                    _UserDefined4 = value;
                    PropertyHasChanged("UserDefined4");
                }
            }
        }
        public bool UserDefined5
        {
            get { return _UserDefined5; }
            set
            {
                if (!_UserDefined5.Equals(value))
                {
                    _UserDefined5 = value;
                    PropertyHasChanged("UserDefined5");
                }
            }
        }
        public bool UserDefined6
        {
            get { return _UserDefined6; }
            set
            {
                if (!_UserDefined6.Equals(value))
                {
                    _UserDefined6 = value;
                    PropertyHasChanged("UserDefined6");
                }
            }
        }
        public bool UserDefined7
        {
            get { return _UserDefined7; }
            set
            {
                if (!_UserDefined7.Equals(value))
                {
                    _UserDefined7 = value;
                    PropertyHasChanged("UserDefined7");
                }
            }
        }
        public bool UserDefined8
        {
            get { return _UserDefined8; }
            set
            {
                if (!_UserDefined8.Equals(value))
                {
                    _UserDefined8 = value;
                    PropertyHasChanged("UserDefined8");
                }
            }
        }
        public bool UserDefined9
        {
            get { return _UserDefined9; }
            set
            {
                if (!_UserDefined9.Equals(value))
                {
                    _UserDefined9 = value;
                    PropertyHasChanged("UserDefined9");
                }
            }
        }
        public bool UserDefined10
        {
            get { return _UserDefined10; }
            set
            {
                if (!_UserDefined10.Equals(value))
                {
                    _UserDefined10 = value;
                    PropertyHasChanged("UserDefined10");
                }
            }
        }
        public bool UserDefined11
        {
            get { return _UserDefined11; }
            set
            {
                if (!_UserDefined11.Equals(value))
                {
                    _UserDefined11 = value;
                    PropertyHasChanged("UserDefined11");
                }
            }
        }
        public bool UserDefined12
        {
            get { return _UserDefined12; }
            set
            {
                if (!_UserDefined12.Equals(value))
                {
                    _UserDefined12 = value;
                    PropertyHasChanged("UserDefined12");
                }
            }
        }
        public bool UserDefined13
        {
            get { return _UserDefined13; }
            set
            {
                if (!_UserDefined13.Equals(value))
                {
                    _UserDefined13 = value;
                    PropertyHasChanged("UserDefined13");
                }
            }
        }
        public bool UserDefined14
        {
            get { return _UserDefined14; }
            set
            {
                if (!_UserDefined14.Equals(value))
                {
                    _UserDefined14 = value;
                    PropertyHasChanged("UserDefined14");
                }
            }
        }
        public bool UserDefined15
        {
            get { return _UserDefined15; }
            set
            {
                if (!_UserDefined15.Equals(value))
                {
                    _UserDefined15 = value;
                    PropertyHasChanged("UserDefined15");
                }
            }
        }

        /// <summary>
        /// The audit user name can be read and written by callers. Fetch fills it from
        /// Last_Modified_By, and both insert and update send whatever it holds at save time.
        /// </summary>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                // Null is normalised to an empty string before comparing, so assigning null to a
                // stored empty name counts as no change, and the field never becomes null through
                // this setter.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Read-only DateTime view of the audit timestamp. Changing it goes through
        /// LastModifiedDateString.
        /// </summary>
        public DateTime LastModifiedDate
        {
            // SmartDate.Date returns a real DateTime even when the SmartDate is empty, using its
            // minimum-or-maximum convention, so callers never see null here.
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Text form of the audit timestamp, meant for data binding. Reading it gives the
        /// SmartDate's formatted text, which is empty when the date is empty.
        /// </summary>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                // A null assignment is turned into an empty string, which SmartDate's text setter
                // treats as an empty date rather than a parse failure.
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string into its date. Text that
                    // cannot be parsed as a date surfaces from the SmartDate here, before
                    // PropertyHasChanged runs.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>
        protected override object GetIdValue()
        {
            // CSLA's base class uses this value as the object's identity, so two instances for the
            // same company id count as the same object.
            return _Company_ID;
        }

        /// <summary>
        /// Hook for rules specific to this type. AddBusinessRules calls it second, after
        /// AddCommonRules. With the body empty, it registers nothing.
        /// </summary>
        private void AddCustomRules()
        {

        }

        /// <summary>
        /// Hook for rules shared with other generated types. It is called first, so custom rules
        /// added later can rely on it having run.
        /// </summary>
        private void AddCommonRules()
        {

        }

        /// <summary>
        /// CSLA calls this to collect validation rules. Every later CheckRules call and every
        /// PropertyHasChanged call evaluates only what is registered here. With both helpers empty,
        /// those checks find no broken rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #region Constructors

        /// <summary>
        /// A private constructor means no outside code can use new, so every instance comes from
        /// the data portal through the factory methods below and goes through DataPortal_Create or
        /// DataPortal_Fetch.
        /// </summary>
        private CompanyPrefsWGRequiredField() { /* require use of factory methods */ }

        /// <summary>
        /// Builds a new, unsaved object for the given company without touching the database. The
        /// first Save then goes to DataPortal_Insert, because the object is new.
        /// </summary>
        public static CompanyPrefsWGRequiredField NewCompanyPrefsWGRequiredField(int companyId)
        {
            // DataPortal.Create routes to DataPortal_Create with this Criteria. Because that
            // method is marked RunLocal, it runs in the calling process.
            return DataPortal.Create<CompanyPrefsWGRequiredField>(new Criteria(companyId));
        }

        /// <summary>
        /// Loads the existing record for the company. The returned object is not new and not dirty,
        /// so a Save with no property changes sends no update.
        /// </summary>
        public static CompanyPrefsWGRequiredField GetCompanyPrefsWGRequiredField(int companyId)
        {
            return DataPortal.Fetch<CompanyPrefsWGRequiredField>(new Criteria(companyId));
        }

        /// <summary>
        /// Deletes the company's record directly by id without first loading it, and returns
        /// nothing to the caller.
        /// </summary>
        public static void DeleteCompanyPrefsWGRequiredField(int companyId)
        {
            // The non-generic Delete finds the business type through the Criteria class, which
            // works because Criteria is nested inside this class.
            DataPortal.Delete(new Criteria(companyId));
        }

        #region Constructor handler

        /// <summary>
        /// RunLocal keeps creation on the client even when the data portal is configured for a
        /// remote application server. This is possible because creation reads no data.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
            // Only the key is set. Every flag keeps its default false, and the audit fields keep
            // the user name and time captured by their initializers.
            _Company_ID = criteria.CompanyId;

            // Runs the registered rules once, so the broken-rules state of a brand-new object is
            // already computed before any property is set.
            ValidationRules.CheckRules();
        }

        #endregion

        #endregion

        #region Data Access

        /// <summary>
        /// Fetch entry point called by DataPortal.Fetch. It opens one connection, hands it to
        /// ExecuteFetch, and the using block closes it even if reading throws.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Database.WinNetStarAppConnection supplies the connection string. Every data method
            // in this class opens its own connection from it.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        /// <summary>
        /// Runs the fetch stored procedure for one company and fills the object from its result,
        /// all while the connection passed in stays open.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCompanyPrefsWGRequiredField";
                // The company id is the only input, so the procedure's result decides which row
                // FetchObject reads.
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);

                // SafeDataReader wraps the raw reader so that database nulls come back as defaults
                // (false, empty string, empty date) instead of throwing. Disposing it closes the
                // reader before the command and connection are disposed.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // The fields are loaded first, rules are checked second, and the children come
                    // last from the same reader. Rules must see the loaded values, and any child
                    // data would follow the main row in the same result stream.
                    FetchObject(dr);
                    // Needed because FetchObject writes the fields directly and bypasses the
                    // property setters. Without this, no rule would be evaluated against the
                    // fetched values, and the object would not be marked dirty either.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Copies one row of the reader into the fields. Assigning the backing fields rather than
        /// the properties keeps the freshly loaded object from being marked dirty.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Advances to the first row returned by the procedure; every read below takes its
            // value from that row.
            dr.Read();

            // The key is read by its column name Company_ID, which differs from the property name
            // CompanyID.
            _Company_ID = dr.GetInt32("Company_ID");
           
            try
            {
                // Columns are read by name, so the procedure's column order does not matter, but
                // each name must exist in the result. SafeDataReader turns a null column into
                // false.
                _StockNumber = dr.GetBoolean("StockNumber");
                _SerialNumber = dr.GetBoolean("SerialNumber");
                _Make = dr.GetBoolean("Make");
                _Model = dr.GetBoolean("Model");
                _AccountCode = dr.GetBoolean("AccountCode");
                _FleetNumber = dr.GetBoolean("FleetNumber");
                _NewUsed = dr.GetBoolean("NewUsed");
                _Category = dr.GetBoolean("Category");
                _Group = dr.GetBoolean("Group");
                _Class = dr.GetBoolean("Class");
                _Body = dr.GetBoolean("Body");
                _Year = dr.GetBoolean("Year");
                _Color = dr.GetBoolean("Color");
                _LicensePlateState = dr.GetBoolean("LicensePlateState");
                _LicensePlateNumber = dr.GetBoolean("LicensePlateNumber");
                _LicensePlateExp = dr.GetBoolean("LicensePlateExp");
                _Doors = dr.GetBoolean("Doors");
                _Trim = dr.GetBoolean("Trim");
                _Passengers = dr.GetBoolean("Passengers");
                _Miles = dr.GetBoolean("Miles");
                _Hours = dr.GetBoolean("Hours");
                _Condition = dr.GetBoolean("Condition");
                _OrderDate = dr.GetBoolean("OrderDate");
                _OrderNumber = dr.GetBoolean("OrderNumber");
                _MSRP = dr.GetBoolean("MSRP");
                _AskingPrice = dr.GetBoolean("AskingPrice");
                _MinSellingPrice = dr.GetBoolean("MinSellingPrice");
                _UserStatus = dr.GetBoolean("UserStatus");
                _DueDate = dr.GetBoolean("DueDate");
                _Engine = dr.GetBoolean("Engine");
                _Cylinders = dr.GetBoolean("Cylinders");
                _Horsepower = dr.GetBoolean("Horsepower");
                _Displacement = dr.GetBoolean("Displacement");
                _FuelDelivery = dr.GetBoolean("FuelDelivery");
                _CompressionRatio = dr.GetBoolean("CompressionRatio");
                _Torque = dr.GetBoolean("Torque");
                _FuelType = dr.GetBoolean("FuelType");
                _Transmission = dr.GetBoolean("Transmission");
                _GearRatio = dr.GetBoolean("GearRatio");
                _DriveType = dr.GetBoolean("DriveType");
                _RearPTORPM = dr.GetBoolean("RearPTORPM");
                _RearPTOHP = dr.GetBoolean("RearPTOHP");
                _MidPTORPM = dr.GetBoolean("MidPTORPM");
                _MidPTOHP = dr.GetBoolean("MidPTOHP");
                _NumOfRemotes = dr.GetBoolean("NumOfRemotes");
                _Length = dr.GetBoolean("Length");
                _Width = dr.GetBoolean("Width");
                _Height = dr.GetBoolean("Height");
                _DryWeight = dr.GetBoolean("DryWeight");
                _WetWeight = dr.GetBoolean("WetWeight");
                _WheelBase = dr.GetBoolean("WheelBase");
                _ROPS = dr.GetBoolean("ROPS");
                _HitchCategory = dr.GetBoolean("HitchCategory");
                _HitchLiftCapacity = dr.GetBoolean("HitchLiftCapacity");
                _HitchLiftCapat24 = dr.GetBoolean("HitchLiftCapat24");
                _FrontTires = dr.GetBoolean("FrontTires");
                _RearTires = dr.GetBoolean("RearTires");
                _Brakes = dr.GetBoolean("Brakes");

                // The numbered slots are read the same way from columns UserDefined1 through
                // UserDefined15.
                _UserDefined1 = dr.GetBoolean("UserDefined1");
                _UserDefined2 = dr.GetBoolean("UserDefined2");
                _UserDefined3 = dr.GetBoolean("UserDefined3");
                _UserDefined4 = dr.GetBoolean("UserDefined4");
                _UserDefined5 = dr.GetBoolean("UserDefined5");
                _UserDefined6 = dr.GetBoolean("UserDefined6");
                _UserDefined7 = dr.GetBoolean("UserDefined7");
                _UserDefined8 = dr.GetBoolean("UserDefined8");
                _UserDefined9 = dr.GetBoolean("UserDefined9");
                _UserDefined10 = dr.GetBoolean("UserDefined10");
                _UserDefined11 = dr.GetBoolean("UserDefined11");
                _UserDefined12 = dr.GetBoolean("UserDefined12");
                _UserDefined13 = dr.GetBoolean("UserDefined13");
                _UserDefined14 = dr.GetBoolean("UserDefined14");
                _UserDefined15 = dr.GetBoolean("UserDefined15");
            }
            catch
            { }
                                
            // Overwrites the constructing user's name captured by the field initializer. A null
            // column comes back from SafeDataReader as an empty string.
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the current field's EmptyIsMin keeps the fetched SmartDate's empty-date
            // convention the same as the initializer's, so LastModifiedDate behaves the same on
            // empty values for new and fetched objects.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        /// <summary>
        /// Receives the same reader after the main row has been consumed. With an empty body,
        /// nothing past that row is read.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {

        }

        /// <summary>
        /// CSLA calls this on Save when the object is new, which is the case for objects from
        /// NewCompanyPrefsWGRequiredField. Unlike DataPortal_Update, it inserts without checking
        /// IsDirty.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The row is inserted before the children are saved, on the same open connection,
                // so any child rows would be written after their parent exists.
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Runs the insert procedure with the full field set. The key comes from the object itself,
        /// and nothing is read back.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddCompanyPrefsWGRequiredField";
                AddInsertParameters(cm);
                // ExecuteNonQuery ignores any rows the procedure might select. A SQL error from
                // the procedure, such as a duplicate company key, surfaces here as an exception
                // and leaves the object marked new.
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends every field as a named parameter. For a stored procedure, SqlClient matches these
        /// by name, so their order is not significant, but every name must exist on the procedure.
        /// AddWithValue infers bit for the bool fields, int for the key and a string type for the
        /// user name.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Company_ID", _Company_ID);
            cm.Parameters.AddWithValue("@StockNumber", _StockNumber);
            cm.Parameters.AddWithValue("@SerialNumber", _SerialNumber);
            cm.Parameters.AddWithValue("@Make", _Make);
            cm.Parameters.AddWithValue("@Model", _Model);
            cm.Parameters.AddWithValue("@AccountCode", _AccountCode);
            cm.Parameters.AddWithValue("@FleetNumber", _FleetNumber);
            cm.Parameters.AddWithValue("@NewUsed", _NewUsed);
            cm.Parameters.AddWithValue("@Category", _Category);
            cm.Parameters.AddWithValue("@Group", _Group);

            cm.Parameters.AddWithValue("@Class", _Class);
            cm.Parameters.AddWithValue("@Body", _Body);
            cm.Parameters.AddWithValue("@Year", _Year);
            cm.Parameters.AddWithValue("@Color", _Color);
            cm.Parameters.AddWithValue("@LicensePlateState", _LicensePlateState);
            cm.Parameters.AddWithValue("@LicensePlateNumber", _LicensePlateNumber);
            cm.Parameters.AddWithValue("@LicensePlateExp", _LicensePlateExp);
            cm.Parameters.AddWithValue("@Doors", _Doors);
            cm.Parameters.AddWithValue("@Trim", _Trim);
            cm.Parameters.AddWithValue("@Passengers", _Passengers);
            cm.Parameters.AddWithValue("@Miles", _Miles);
            cm.Parameters.AddWithValue("@Hours", _Hours);
            cm.Parameters.AddWithValue("@Condition", _Condition);
            cm.Parameters.AddWithValue("@OrderDate", _OrderDate);
            cm.Parameters.AddWithValue("@OrderNumber", _OrderNumber);
            cm.Parameters.AddWithValue("@MSRP", _MSRP);
            cm.Parameters.AddWithValue("@AskingPrice", _AskingPrice);
            cm.Parameters.AddWithValue("@MinSellingPrice", _MinSellingPrice);
            cm.Parameters.AddWithValue("@UserStatus", _UserStatus);
            cm.Parameters.AddWithValue("@DueDate", _DueDate);
            
            cm.Parameters.AddWithValue("@Engine", _Engine);
            cm.Parameters.AddWithValue("@Cylinders", _Cylinders);
            cm.Parameters.AddWithValue("@Horsepower", _Horsepower);
            cm.Parameters.AddWithValue("@Displacement", _Displacement);
            cm.Parameters.AddWithValue("@FuelDelivery", _FuelDelivery);
            cm.Parameters.AddWithValue("@CompressionRatio", _CompressionRatio);
            cm.Parameters.AddWithValue("@Torque", _Torque);
            cm.Parameters.AddWithValue("@FuelType", _FuelType);
            cm.Parameters.AddWithValue("@Transmission", _Transmission);
            cm.Parameters.AddWithValue("@GearRatio", _GearRatio);
            cm.Parameters.AddWithValue("@DriveType", _DriveType);

            cm.Parameters.AddWithValue("@RearPTORPM", _RearPTORPM);
            cm.Parameters.AddWithValue("@RearPTOHP", _RearPTOHP);
            cm.Parameters.AddWithValue("@MidPTORPM", _MidPTORPM);
            cm.Parameters.AddWithValue("@MidPTOHP", _MidPTOHP);
            cm.Parameters.AddWithValue("@NumOfRemotes", _NumOfRemotes);
            cm.Parameters.AddWithValue("@Length", _Length);
            cm.Parameters.AddWithValue("@Width", _Width);
            cm.Parameters.AddWithValue("@Height", _Height);
            cm.Parameters.AddWithValue("@DryWeight", _DryWeight);
            cm.Parameters.AddWithValue("@WetWeight", _WetWeight);
            cm.Parameters.AddWithValue("@WheelBase", _WheelBase);
            cm.Parameters.AddWithValue("@ROPS", _ROPS);
            cm.Parameters.AddWithValue("@HitchCategory", _HitchCategory);
            cm.Parameters.AddWithValue("@HitchLiftCapacity", _HitchLiftCapacity);
            cm.Parameters.AddWithValue("@HitchLiftCapat24", _HitchLiftCapat24);
            cm.Parameters.AddWithValue("@FrontTires", _FrontTires);
            cm.Parameters.AddWithValue("@RearTires", _RearTires);
            cm.Parameters.AddWithValue("@Brakes", _Brakes);

            cm.Parameters.AddWithValue("@UserDefined1", _UserDefined1);
            cm.Parameters.AddWithValue("@UserDefined2", _UserDefined2);
            cm.Parameters.AddWithValue("@UserDefined3", _UserDefined3);
            cm.Parameters.AddWithValue("@UserDefined4", _UserDefined4);
            cm.Parameters.AddWithValue("@UserDefined5", _UserDefined5);
            cm.Parameters.AddWithValue("@UserDefined6", _UserDefined6);
            cm.Parameters.AddWithValue("@UserDefined7", _UserDefined7);
            cm.Parameters.AddWithValue("@UserDefined8", _UserDefined8);
            cm.Parameters.AddWithValue("@UserDefined9", _UserDefined9);
            cm.Parameters.AddWithValue("@UserDefined10", _UserDefined10);
            cm.Parameters.AddWithValue("@UserDefined11", _UserDefined11);
            cm.Parameters.AddWithValue("@UserDefined12", _UserDefined12);
            cm.Parameters.AddWithValue("@UserDefined13", _UserDefined13);
            cm.Parameters.AddWithValue("@UserDefined14", _UserDefined14);
            cm.Parameters.AddWithValue("@UserDefined15", _UserDefined15);

            // The audit values sent are whatever the fields hold at save time. For a new object,
            // that is the user and clock time at construction unless the properties were assigned
            // since.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // SmartDate.DBValue yields DBNull when the date is empty and the DateTime otherwise,
            // so an empty audit date is stored as SQL NULL rather than a sentinel date.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// CSLA calls this on Save for objects that are not new, such as fetched ones. For example,
        /// fetching a record, setting Make to its current value and saving sends no update, because
        /// the guarded setter left IsDirty false.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // When nothing changed, no update is issued, but UpdateChildren still runs, so
                // child changes can be saved on their own.
                if (IsDirty)
                    ExecuteUpdate(cn);

                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateCompanyPrefsWGRequiredField";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds a parameter list identical to AddInsertParameters. The two must change together,
        /// or a flag saved on insert would be lost on update or the other way round.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Company_ID", _Company_ID);
            cm.Parameters.AddWithValue("@StockNumber", _StockNumber);
            cm.Parameters.AddWithValue("@SerialNumber", _SerialNumber);
            cm.Parameters.AddWithValue("@Make", _Make);
            cm.Parameters.AddWithValue("@Model", _Model);
            cm.Parameters.AddWithValue("@AccountCode", _AccountCode);
            cm.Parameters.AddWithValue("@FleetNumber", _FleetNumber);
            cm.Parameters.AddWithValue("@NewUsed", _NewUsed);
            cm.Parameters.AddWithValue("@Category", _Category);
            cm.Parameters.AddWithValue("@Group", _Group);
            
            cm.Parameters.AddWithValue("@Class", _Class);
            cm.Parameters.AddWithValue("@Body", _Body);
            cm.Parameters.AddWithValue("@Year", _Year);
            cm.Parameters.AddWithValue("@Color", _Color);
            cm.Parameters.AddWithValue("@LicensePlateState", _LicensePlateState);
            cm.Parameters.AddWithValue("@LicensePlateNumber", _LicensePlateNumber);
            cm.Parameters.AddWithValue("@LicensePlateExp", _LicensePlateExp);
            cm.Parameters.AddWithValue("@Doors", _Doors);
            cm.Parameters.AddWithValue("@Trim", _Trim);
            cm.Parameters.AddWithValue("@Passengers", _Passengers);
            cm.Parameters.AddWithValue("@Miles", _Miles);
            cm.Parameters.AddWithValue("@Hours", _Hours);
            cm.Parameters.AddWithValue("@Condition", _Condition);
            cm.Parameters.AddWithValue("@OrderDate", _OrderDate);
            cm.Parameters.AddWithValue("@OrderNumber", _OrderNumber);
            cm.Parameters.AddWithValue("@MSRP", _MSRP);
            cm.Parameters.AddWithValue("@AskingPrice", _AskingPrice);
            cm.Parameters.AddWithValue("@MinSellingPrice", _MinSellingPrice);
            cm.Parameters.AddWithValue("@UserStatus", _UserStatus);
            cm.Parameters.AddWithValue("@DueDate", _DueDate);

            cm.Parameters.AddWithValue("@Engine", _Engine);
            cm.Parameters.AddWithValue("@Cylinders", _Cylinders);
            cm.Parameters.AddWithValue("@Horsepower", _Horsepower);
            cm.Parameters.AddWithValue("@Displacement", _Displacement);
            cm.Parameters.AddWithValue("@FuelDelivery", _FuelDelivery);
            cm.Parameters.AddWithValue("@CompressionRatio", _CompressionRatio);
            cm.Parameters.AddWithValue("@Torque", _Torque);
            cm.Parameters.AddWithValue("@FuelType", _FuelType);
            cm.Parameters.AddWithValue("@Transmission", _Transmission);
            cm.Parameters.AddWithValue("@GearRatio", _GearRatio);
            cm.Parameters.AddWithValue("@DriveType", _DriveType);
                        
            cm.Parameters.AddWithValue("@RearPTORPM", _RearPTORPM);
            cm.Parameters.AddWithValue("@RearPTOHP", _RearPTOHP);
            cm.Parameters.AddWithValue("@MidPTORPM", _MidPTORPM);
            cm.Parameters.AddWithValue("@MidPTOHP", _MidPTOHP);
            cm.Parameters.AddWithValue("@NumOfRemotes", _NumOfRemotes);
            cm.Parameters.AddWithValue("@Length", _Length);
            cm.Parameters.AddWithValue("@Width", _Width);
            cm.Parameters.AddWithValue("@Height", _Height);
            cm.Parameters.AddWithValue("@DryWeight", _DryWeight);
            cm.Parameters.AddWithValue("@WetWeight", _WetWeight);
            cm.Parameters.AddWithValue("@WheelBase", _WheelBase);
            cm.Parameters.AddWithValue("@ROPS", _ROPS);
            cm.Parameters.AddWithValue("@HitchCategory", _HitchCategory);
            cm.Parameters.AddWithValue("@HitchLiftCapacity", _HitchLiftCapacity);
            cm.Parameters.AddWithValue("@HitchLiftCapat24", _HitchLiftCapat24);
            cm.Parameters.AddWithValue("@FrontTires", _FrontTires);
            cm.Parameters.AddWithValue("@RearTires", _RearTires);
            cm.Parameters.AddWithValue("@Brakes", _Brakes);

            cm.Parameters.AddWithValue("@UserDefined1", _UserDefined1);
            cm.Parameters.AddWithValue("@UserDefined2", _UserDefined2);
            cm.Parameters.AddWithValue("@UserDefined3", _UserDefined3);
            cm.Parameters.AddWithValue("@UserDefined4", _UserDefined4);
            cm.Parameters.AddWithValue("@UserDefined5", _UserDefined5);
            cm.Parameters.AddWithValue("@UserDefined6", _UserDefined6);
            cm.Parameters.AddWithValue("@UserDefined7", _UserDefined7);
            cm.Parameters.AddWithValue("@UserDefined8", _UserDefined8);
            cm.Parameters.AddWithValue("@UserDefined9", _UserDefined9);
            cm.Parameters.AddWithValue("@UserDefined10", _UserDefined10);
            cm.Parameters.AddWithValue("@UserDefined11", _UserDefined11);
            cm.Parameters.AddWithValue("@UserDefined12", _UserDefined12);
            cm.Parameters.AddWithValue("@UserDefined13", _UserDefined13);
            cm.Parameters.AddWithValue("@UserDefined14", _UserDefined14);
            cm.Parameters.AddWithValue("@UserDefined15", _UserDefined15);

            // The stored user name and date are sent unchanged from the fields, so an update
            // records whatever audit values the object holds, not the time of this save.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// Called after both insert and update with the open connection. With an empty body, it
        /// writes nothing further.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {

        }

        #endregion

        #region DataPortal Implementation

        /// <summary>
        /// CSLA calls this on Save when an existing object has been marked for deletion. It reuses
        /// the criteria-based delete with the object's own key, so both delete paths run the same
        /// procedure.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_Company_ID));
        }

        /// <summary>
        /// Shared target of the static DeleteCompanyPrefsWGRequiredField, through
        /// DataPortal.Delete, and of DataPortal_DeleteSelf. It opens its own connection for the
        /// delete.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// Runs the delete procedure keyed only by company id. No row count is checked, so deleting
        /// a company with no record raises no error from this code.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCompanyPrefsWGRequiredField";
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);

                cm.ExecuteNonQuery();
            }
        }
        #endregion

        #region Criteria

        /// <summary>
        /// Carries the company id through the data portal. Serializable lets it cross to a remote
        /// data portal server, and being nested here lets the non-generic DataPortal.Delete find
        /// this business type from the criteria alone.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// The only lookup value. Create, Fetch and Delete all identify the record solely by
            /// this id.
            /// </summary>
            public int CompanyId;

            /// <summary>
            /// Stores the id exactly as given. No range or existence check happens here, so an
            /// unknown id is only noticed, if at all, by the stored procedure it reaches.
            /// </summary>
            public Criteria(int companyId)
            {
                CompanyId = companyId;
            }
        }

        #endregion
    }
}
