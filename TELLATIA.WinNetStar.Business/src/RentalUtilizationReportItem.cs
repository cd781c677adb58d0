/*
 * Holds one read-only row of a rental utilization report for a single wholegood: identity,
 * descriptive fields, rental figures and status codes, plus ratios derived from them. The internal
 * factory calls the private constructor, which runs Fetch, and Fetch copies the current reader row
 * into private fields through FetchObject; nothing changes those fields afterward. Most getters
 * call CanReadProperty before returning a field or computing a ratio such as revenue per day, and
 * each ratio returns zero rather than dividing by zero. Status codes arrive as integers, are cast
 * to the nested enums, and are turned into display text by the two *String properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked serializable so instances can be serialized, as CSLA requires for objects it moves
    /// through its data portal.
    /// </summary>
    [Serializable()]
    public class RentalUtilizationReportItem : ReadOnlyBase<RentalUtilizationReportItem>
    {
        #region Business Methods

        /// <summary>
        /// Identity of the row, returned by GetIdValue and exposed as the key through WholegoodId.
        /// </summary>
        private int _wholegoodId = 0;
        private string _description = string.Empty;
        private bool _inactive = false;
        private string _location_Name = string.Empty;
        private string _stockNumber = string.Empty;
        private string _serialNumber = string.Empty;
        /// <summary>
        /// Year is kept as text because FetchObject reads it with GetString, not as a number.
        /// </summary>
        private string _year = string.Empty;
        private string _make = string.Empty;
        private string _model = string.Empty;
        /// <summary>
        /// Stored as an int; DaysRented widens it to decimal, and DaysRentedPercent and
        /// RevenuePerRentedDay divide by it.
        /// </summary>
        private int _daysRented = 0;
        private decimal _revenue = 0;
        private string _wGCategory = string.Empty;
        private string _wGGroup = string.Empty;
        private string _wGClass = string.Empty;
        private decimal _clockHours = 0;
        private decimal _machineHours = 0;
        private decimal _miles = 0;
        private decimal _other = 0;
        /// <summary>
        /// Constructed with EmptyIsMin false, so an empty date compares as DateTime.MaxValue;
        /// CurrentAge relies on that to detect a missing in-service date.
        /// </summary>
        private SmartDate _inServiceDate = new SmartDate(false);
        /// <summary>
        /// Denominator for DaysRentedPercent and RevenuePerDay; when it is zero both return zero.
        /// </summary>
        private int _daysTotal = 0;
        private string _physicalLocation = string.Empty;
        private string _wholegoodType = string.Empty;

        /// <summary>
        /// These defaults stay in place whenever the try block in FetchObject fails before
        /// assigning them.
        /// </summary>
        private eSalesStatus _salesStatus = eSalesStatus.eEmpty;
        private eRentalStatus _rentalStatus = eRentalStatus.eNA;

        /// <summary>
        /// Values match the integers in the SalesStatus column, which FetchObject casts directly;
        /// an integer outside 0 to 6 yields an unnamed enum value that SalesStatusString shows as
        /// an empty string.
        /// </summary>
        public enum eSalesStatus
        {
            eEmpty = 0,
            eNA = 1,
            eAFS = 2,
            eEstimate = 3,
            eSalesOrder = 4,
            eLease = 5,
            eSold = 6
        }


        /// <summary>
        /// Values match the integers in the RentalStatus column; an integer outside 0 to 3 yields
        /// an unnamed value that RentalStatusString shows as an empty string.
        /// </summary>
        public enum eRentalStatus
        {
            eNA = 0,
            eAFR = 1,
            eOnContract = 2,
            eReserved = 3
        }

        public string PhysicalLocation
        {
            get
            {
                CanReadProperty("PhysicalLocation", true);
                return _physicalLocation;
            }
        }

        public string WholegoodType
        {
            get
            {
                CanReadProperty("WholegoodType", true);
                return _wholegoodType;
            }
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public int WholegoodId
        {
            get
            {
                CanReadProperty("WholegoodId", true);
                return _wholegoodId;
            }
        }

        /// <summary>
        /// A sold unit shows N/A whatever its rental status, so eSold with eOnContract gives "N/A",
        /// not "On Contract". This getter makes no CanReadProperty call.
        /// </summary>
        public string RentalStatusString
        {
            get
            {
                if (_salesStatus == eSalesStatus.eSold) return "N/A";

                switch (_rentalStatus)
                {
                    case eRentalStatus.eNA:
                        return "N/A";
                    case eRentalStatus.eAFR:
                        return "AFR";
                    case eRentalStatus.eOnContract:
                        return "On Contract";
                    case eRentalStatus.eReserved:
                        return "Reserved";
                    default:
                        return "";
                }
            }
        }

        public eRentalStatus RentalStatus
        {
            get
            {
                CanReadProperty("RentalStatus", true);
                return _rentalStatus;
            }

        }
        /// <summary>
        /// eEmpty and eEstimate have no case of their own and fall through to the default, so both
        /// display as an empty string.
        /// </summary>
        public string SalesStatusString
        {
            get
            {
                switch (_salesStatus)
                {

                    case eSalesStatus.eAFS:
                        return "AFS";
                    case eSalesStatus.eLease:
                        return "Lease";
                    case eSalesStatus.eNA:
                        return "N/A";
                    case eSalesStatus.eSalesOrder:
                        return "Sales Order";
                    case eSalesStatus.eSold:
                        return "Sold";
                    default:
                        return "";
                }
            }
        }

        public eSalesStatus SalesStatus
        {
            get
            {
                CanReadProperty("SalesStatus", true);
                return _salesStatus;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
        }

        /// <summary>
        /// The access check uses the name LocationId, while the value returned is the location name
        /// read from Location_Name.
        /// </summary>
        public string Location
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _location_Name;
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

        public string Year
        {
            get
            {
                CanReadProperty("Year", true);
                return _year;
            }
        }

        public string Make
        {
            get
            {
                CanReadProperty("Make", true);
                return _make;
            }
        }

        public string Model
        {
            get
            {
                CanReadProperty("Model", true);
                return _model;
            }
        }

        /// <summary>
        /// Returns the int field widened to decimal, so callers receive whole numbers only.
        /// </summary>
        public decimal DaysRented
        {
            get
            {
                CanReadProperty("DaysRented", true);
                return _daysRented;
            }
        }

        /// <summary>
        /// Yields a fraction, not a value out of 100, and it is not rounded: 15 rented days out of
        /// 30 gives 0.5. A zero total returns zero.
        /// </summary>
        public decimal DaysRentedPercent
        {
            get
            {
                CanReadProperty("DaysRentedPercent", true);
                if (_daysTotal == 0) return decimal.Zero;

                // Casting to decimal before dividing avoids integer division, which would turn 15
                // / 30 into 0.
                return (decimal)_daysRented / _daysTotal;
            }
        }

        /// <summary>
        /// Age in whole days, measured from the in-service date to today.
        /// </summary>
        public int CurrentAge
        {
            get
            {
                CanReadProperty("CurrentAge", true);
                // An empty SmartDate built with EmptyIsMin false equals DateTime.MaxValue, so a
                // row with no in-service date reports an age of 0.
                if (_inServiceDate == DateTime.MaxValue) return 0;

                // DateTime.Today is midnight, so a time part on the in-service date leaves a
                // fraction of a day, which is rounded half to even. A date in the future gives a
                // negative age.
                return (int)Math.Round((DateTime.Today - InServiceDate).TotalDays, 0);
            }
        }

        public decimal Revenue
        {
            get
            {
                CanReadProperty("Revenue", true);
                return _revenue;
            }
        }

        public decimal Miles
        {
            get
            {
                CanReadProperty("Miles", true);
                return _miles;
            }
        }

        /// <summary>
        /// Rounded to two places on every read; RevenuePerClockHour divides by this rounded value,
        /// not by the raw field.
        /// </summary>
        public decimal ClockHours
        {
            get
            {
                CanReadProperty("ClockHours", true);
                return Math.Round(_clockHours, 2);
            }
        }

        public decimal MachineHours
        {
            get
            {
                CanReadProperty("MachineHours", true);
                return _machineHours;
            }
        }

        public decimal Other
        {
            get
            {
                CanReadProperty("Other", true);
                return _other;
            }
        }


        public string WGCategory
        {
            get
            {
                CanReadProperty("WGCategory", true);
                return _wGCategory;
            }
        }

        public string WGGroup
        {
            get
            {
                CanReadProperty("WGGroup", true);
                return _wGGroup;
            }
        }

        public string WGClass
        {
            get
            {
                CanReadProperty("WGClass", true);
                return _wGClass;
            }
        }

        public DateTime InServiceDate
        {
            get
            {
                CanReadProperty("InServiceDate", true);
                return _inServiceDate.Date;
            }
        }

        /// <summary>
        /// SmartDate.Text gives an empty string for an empty date, while InServiceDate gives
        /// DateTime.MaxValue for the same row.
        /// </summary>
        public string InServiceDateString
        {
            get
            {
                CanReadProperty("InServiceDateString", true);
                return _inServiceDate.Text;
            }
        }

        /// <summary>
        /// Divides by total days, not rented days: revenue 1000 over 30 total days gives 33.333…,
        /// rounded to 33.33. Math.Round on decimal rounds midpoints to the even digit.
        /// </summary>
        public decimal RevenuePerDay
        {
            get
            {
                CanReadProperty("RevenuePerDay", true);
                if (_daysTotal == 0) return decimal.Zero;
                return Math.Round(
                    _revenue / _daysTotal, 2);
            }
        }
        /// <summary>
        /// Returns zero when no miles were recorded, which also keeps the division from throwing.
        /// </summary>
        public decimal RevenuePerMile
        {
            get
            {
                CanReadProperty("RevenuePerMile", true);
                if (_miles == decimal.Zero) return decimal.Zero;

                return Math.Round(
                    _revenue / _miles, 2);
            }
        }

        /// <summary>
        /// Divides by machine hours; zero hours returns zero rather than throwing.
        /// </summary>
        public decimal RevenuePerHour
        {
            get
            {
                CanReadProperty("RevenuePerHour", true);
                if (_machineHours == decimal.Zero) return decimal.Zero;

                return Math.Round(
                    _revenue / _machineHours, 2);
            }
        }

        /// <summary>
        /// Both the zero test and the divisor go through the ClockHours property, so a raw value of
        /// 0.004 rounds to 0.00 and this returns zero. Reading it also runs the ClockHours access
        /// check.
        /// </summary>
        public decimal RevenuePerClockHour
        {
            get
            {
                CanReadProperty("RevenuePerClockHour", true);
                if (ClockHours == decimal.Zero) return decimal.Zero;

                return Math.Round(
                    _revenue / ClockHours, 2);
            }
        }

        /// <summary>
        /// Divides by the Other reading; zero returns zero.
        /// </summary>
        public decimal RevenuePerOther
        {
            get
            {
                CanReadProperty("RevenuePerOther", true);
                if (_other == decimal.Zero) return decimal.Zero;

                return Math.Round(
                    _revenue / _other, 2);
            }
        }

        /// <summary>
        /// The int rented-day count is promoted to decimal for the division: revenue 1000 over 20
        /// rented days gives 50.00.
        /// </summary>
        public decimal RevenuePerRentedDay
        {
            get
            {
                CanReadProperty("RevenuePerRentedDay", true);
                if (_daysRented == 0) return decimal.Zero;

                return Math.Round(
                    _revenue / _daysRented, 2);
            }
        }



        /// <summary>
        /// CSLA's base class uses this value to identify the object, so two items with the same
        /// wholegood ID count as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _wholegoodId;
        }

        /// <summary>
        /// No rules are registered here, so the CanReadProperty calls in the getters find no role
        /// restrictions to apply.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }


        #region Factory Methods

        /// <summary>
        /// Called once per row by the list that reads the report; the reader must already sit on a
        /// row, after Read has returned true.
        /// </summary>
        internal static RentalUtilizationReportItem GetRentalUtilizationReportItem(SafeDataReader dr)
        {
            return new RentalUtilizationReportItem(dr);
        }


        /// <summary>
        /// Private so that instances come only from the factory, fully loaded from a row.
        /// </summary>
        private RentalUtilizationReportItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads the scalar fields first, then calls FetchChildren.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads properies from the database row.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set exactly. SafeDataReader turns database nulls
            // into 0, an empty string or false, so null columns load as those defaults.
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _location_Name = dr.GetString("Location_Name");
            _stockNumber = dr.GetString("StockNumber");
            _serialNumber = dr.GetString("SerialNumber");
            _year = dr.GetString("Year");
            _make = dr.GetString("Make");
            _model = dr.GetString("Model");
            _daysRented = dr.GetInt32("DaysRented");
            _revenue = dr.GetDecimal("Revenue");
            _miles = dr.GetDecimal("Miles");
            _clockHours = dr.GetDecimal("ClockHours");
            _machineHours = dr.GetDecimal("MachineHours");
            _other = dr.GetDecimal("Other");
            _wGCategory = dr.GetString("WGCategory");
            _wGGroup = dr.GetString("WGGroup");
            _wGClass = dr.GetString("WGClass");
            // Passing the field's own EmptyIsMin flag (false) keeps a null InServiceDate as an
            // empty date that compares as the maximum.
            _inServiceDate = dr.GetSmartDate("InServiceDate", _inServiceDate.EmptyIsMin);

            //Not String
            _daysTotal = dr.GetInt32("DaysTotal");

            // Any exception in this block is discarded. A read that fails skips every assignment
            // after it, so a failure on SalesStatus also leaves RentalStatus, PhysicalLocation and
            // WholegoodType at their defaults.
            try
            {
                //Not string
                _salesStatus = (eSalesStatus)dr.GetInt32("SalesStatus");
                _rentalStatus = (eRentalStatus)dr.GetInt32("RentalStatus");
                _physicalLocation = dr.GetString("PhysicalLocation");
                _wholegoodType = dr.GetString("WholegoodType");
            }
            catch { }
        }

        /// <summary>
        /// Empty: the item has no child objects to load.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {

        }

        #endregion

        #endregion
    }
}
