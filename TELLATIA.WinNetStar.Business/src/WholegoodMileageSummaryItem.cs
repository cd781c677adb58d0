/*
 * Holds one wholegood's summary row for a reporting period as a read-only CSLA object. Identity,
 * descriptive text, sales and rental status, revenue, expense, allowance data and user-defined
 * fields are copied from one SafeDataReader row when the object is built. Day counts, mileage and
 * hours are not read from the row; they stay zero until a caller uses their public setters.
 * Percentages, changes and per-mile or per-hour rates are worked out on every read from those
 * stored values. The company and the date range pushed in by the owning list are kept for a
 * transaction list that loads on first access.
 */
using System;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region WholegoodMileageSummaryItem

    /// <summary>
    /// Serializable so the CSLA data portal can carry instances between processes; as a
    /// ReadOnlyBase it has no save path, but several properties still have public setters that
    /// change the object in memory only.
    /// </summary>
    [Serializable()]
    public class WholegoodMileageSummaryItem : ReadOnlyBase<WholegoodMileageSummaryItem>
    {
        #region Business Methods

        /// <summary>
        /// Primary identity of the row, filled from the ID column and also returned by GetIdValue.
        /// </summary>
        private int _id;
        private int _wholegoodId;
        private string _stockNumber = string.Empty;
        private string _description = string.Empty;
        private string _serialNumber = string.Empty;
        private string _wholegoodMake = string.Empty;
        private string _wholegoodModel = string.Empty;
        private string _wholegoodYear = string.Empty;
        private string _wholegoodCategory = string.Empty;
        private string _wholegoodGroup = string.Empty;
        private string _wholegoodClass = string.Empty;
        /// <summary>
        /// Day counts start at zero and are not read by FetchObject, so every percentage stays zero
        /// until they are set.
        /// </summary>
        private int _daysRented = 0;
        private int _daysAFR = 0;
        private int _daysOOS = 0;
        /// <summary>
        /// Only a cache: the TotalDays getter overwrites it with the sum of the three day counts on
        /// every read.
        /// </summary>
        private int _totalDays = 0;
        /// <summary>
        /// Mileage and hour readings are never filled from the reader; MilesChange and HoursChange
        /// stay zero until both ends are set.
        /// </summary>
        private decimal _beginMileage = 0;
        private decimal _endMileage = 0;
        private decimal _beginHours = 0;
        private decimal _endHours = 0;
        private decimal _revenue = 0;
        private decimal _expense = 0;
        private decimal _mileageAllowance = 0;
        /// <summary>
        /// SmartDate(true) treats an empty date as DateTime.MinValue, so an unset add or remove
        /// date reads as MinValue through the DateTime properties.
        /// </summary>
        private SmartDate _leaseRentalAddDate = new SmartDate(true);
        private SmartDate _leaseRentalRemoveDate = new SmartDate(true);
        private Wholegood.eRentalStatus _wholegoodRentalStatus;
        private string _locationName = string.Empty;
        private string _mileageAllowancePeriod = string.Empty;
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
        /// Same empty-as-MinValue rule for the two user-defined date fields, matched by the true
        /// flag passed when they are read.
        /// </summary>
        private SmartDate _userDefined11 = new SmartDate(true);
        private SmartDate _userDefined12 = new SmartDate(true);
        private decimal _userDefined13 = 0;
        private decimal _userDefined14 = 0;
        private decimal _userDefined15 = 0;
        /// <summary>
        /// The rental status has no initializer and starts at default(Wholegood.eRentalStatus);
        /// both statuses are overwritten by FetchObject.
        /// </summary>
        private Wholegood.eSalesStatus _wholegoodSalesStatus = Wholegood.eSalesStatus.eNA;
        /// <summary>
        /// These three are written only through their setters and read only when Transactions first
        /// loads; if never set, the query gets company 0 and DateTime.MinValue for both dates.
        /// </summary>
        private int _companyID = 0;
        private DateTime _totalStartDate = DateTime.MinValue;
        private DateTime _totalEndDate = DateTime.MinValue;
        /// <summary>
        /// Null until Transactions is first read, then kept for the life of the object.
        /// </summary>
        private WholegoodSalesTransactionLookup _transactions;

        /// <summary>
        /// The user-defined properties pass straight to their fields without the CanReadProperty
        /// check used by most other getters.
        /// </summary>
        public string UserDefined1
        {
            get { return _userDefined1; }
            set { _userDefined1 = value; }
        }

        public string UserDefined2
        {
            get { return _userDefined2; }
            set { _userDefined2 = value; }
        }

        public string UserDefined3
        {
            get { return _userDefined3; }
            set { _userDefined3 = value; }
        }

        public string UserDefined4
        {
            get { return _userDefined4; }
            set { _userDefined4 = value; }
        }

        public string UserDefined5
        {
            get { return _userDefined5; }
            set { _userDefined5 = value; }
        }

        public string UserDefined6
        {
            get { return _userDefined6; }
            set { _userDefined6 = value; }
        }

        public string UserDefined7
        {
            get { return _userDefined7; }
            set { _userDefined7 = value; }
        }

        public string UserDefined8
        {
            get { return _userDefined8; }
            set { _userDefined8 = value; }
        }

        public string UserDefined9
        {
            get { return _userDefined9; }
            set { _userDefined9 = value; }
        }

        public string UserDefined10
        {
            get { return _userDefined10; }
            set { _userDefined10 = value; }
        }

        /// <summary>
        /// Exposes the SmartDate as a DateTime; an empty value comes back as DateTime.MinValue
        /// because the field was read with the empty-is-min flag.
        /// </summary>
        public DateTime UserDefined11
        {
            get { return _userDefined11.Date; }
            set { _userDefined11.Date = value; }
        }

        public DateTime UserDefined12
        {
            get { return _userDefined12.Date; }
            set { _userDefined12.Date = value; }
        }

        public decimal UserDefined13
        {
            get { return _userDefined13; }
            set { _userDefined13 = value; }
        }

        public decimal UserDefined14
        {
            get { return _userDefined14; }
            set { _userDefined14 = value; }
        }

        public decimal UserDefined15
        {
            get { return _userDefined15; }
            set { _userDefined15 = value; }
        }

        public Wholegood.eSalesStatus WholegoodSalesStatus
        {
            get { return _wholegoodSalesStatus; }
            set { _wholegoodSalesStatus = value; }
        }

        public Wholegood.eRentalStatus WholegoodRentalStatus
        {
            get { return _wholegoodRentalStatus; }
            set { _wholegoodRentalStatus = value; }
        }

        /// <summary>
        /// Despite the name, rental status wins: only when the rental status is eNA does the sales
        /// status decide the text. For example, eOnContract gives "Rental Contract" whatever the
        /// sales status, while eNA with eSold gives "Sold".
        /// </summary>
        public string WholegoodSalesStatusString
        {
            get
            {
                switch (this.WholegoodRentalStatus)
                {
                    case Wholegood.eRentalStatus.eAFR:
                        return "AFR";
                    case Wholegood.eRentalStatus.eOnContract:
                        return "Rental Contract";
                    case Wholegood.eRentalStatus.eReserved:
                        return "Rental Reserved";
                    case Wholegood.eRentalStatus.eNA:
                        // Reached only for rental eNA; a sales value not listed here leaves the
                        // inner switch without returning.
                        switch (this.WholegoodSalesStatus)
                        {
                            case Wholegood.eSalesStatus.eAFS:
                                return "AFS";
                            case Wholegood.eSalesStatus.eEstimate:
                                return "Estimate";
                            case Wholegood.eSalesStatus.eLease:
                                return "Lease Contract";
                            case Wholegood.eSalesStatus.eNA:
                                return "N/A";
                            case Wholegood.eSalesStatus.eSalesOrder:
                                return "Sales Order";
                            case Wholegood.eSalesStatus.eSold:
                                return "Sold";
                        }
                        // Breaking out falls through to the final "N/A", which also covers any
                        // rental value not named in the outer switch.
                        break;
                }
                return "N/A";
            }
        }

        /// <summary>
        /// Write-only input: the list's setter pushes the company here so the lazy transaction
        /// query filters by it.
        /// </summary>
        public int CompanyID
        {
            set { _companyID = value; }
        }

        public DateTime TotalStartDate
        {
            set { _totalStartDate = value; }
        }

        public DateTime TotalEndDate
        {
            set { _totalEndDate = value; }
        }

        /// <summary>
        /// Loads on first read with the item's wholegood id, date range and company, then returns
        /// the cached list. Changing CompanyID, TotalStartDate or TotalEndDate afterwards does not
        /// reload it, so those must be set before the first read.
        /// </summary>
        public WholegoodSalesTransactionLookup Transactions
        {
            get
            {
                if (_transactions == null)
                {
                    _transactions = WholegoodSalesTransactionLookup.GetWholegoodSalesTransactionLookup(this._wholegoodId, this._totalStartDate, this._totalEndDate, this._companyID);
                }
                return _transactions;
            }
        }

        /// <summary>
        /// Returns the SmartDate's DateTime; an empty add date reads as DateTime.MinValue.
        /// </summary>
        public DateTime LeaseRentalAddDate
        {
            get
            {
                CanReadProperty("LeaseRentalAddDate", true);
                return _leaseRentalAddDate.Date;
            }
            set { _leaseRentalAddDate.Date = value; }
        }

        /// <summary>
        /// Text form of the same SmartDate, blank when the date is empty.
        /// </summary>
        public string LeaseRentalAddDateString
        {
            get
            {
                CanReadProperty("LeaseRentalAddDateString", true);
                return _leaseRentalAddDate.Text;
            }
        }

        public DateTime LeaseRentalRemoveDate
        {
            get
            {
                CanReadProperty("LeaseRentalRemoveDate", true);
                return _leaseRentalRemoveDate.Date;
            }
            set { _leaseRentalRemoveDate.Date = value; }
        }

        public string LeaseRentalRemoveDateString
        {
            get
            {
                CanReadProperty("LeaseRentalRemoveDateString", true);
                return _leaseRentalRemoveDate.Text;
            }
        }

        /// <summary>
        /// A fraction between days rented and total days, not multiplied by 100. With 10 rented, 5
        /// AFR and 15 OOS, TotalDays is 30 and the result is 10 / 30 rounded to 4 places, 0.3333.
        /// </summary>
        public decimal PercentUtilized
        {
            get
            {
                // Guards the division: with all three counts zero the result is 0 rather than a
                // DivideByZeroException.
                if (this.TotalDays == 0)
                    return 0;
                // The cast makes this decimal division; without it 10 / 30 would be integer
                // division and give 0.
                return System.Math.Round(DaysRented / (decimal)this.TotalDays, 4);
            }
        }

        /// <summary>
        /// Same formula with AFR days: 5 AFR of 30 total gives 0.1667.
        /// </summary>
        public decimal PercentAvailable
        {
            get
            {
                if (this.TotalDays == 0)
                    return 0;
                return System.Math.Round(DaysAFR / (decimal)this.TotalDays, 4);
            }
        }

        /// <summary>
        /// Same formula with out-of-service days: 15 of 30 gives 0.5.
        /// </summary>
        public decimal PercentOOS
        {
            get
            {
                if (this.TotalDays == 0)
                    return 0;
                return System.Math.Round(DaysOOS / (decimal)this.TotalDays, 4);
            }
        }

        /// <summary>
        /// Marks Id as the primary key and identity column for designers and data-binding tools
        /// that read DataObjectField.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // The true argument makes CanReadProperty throw a SecurityException when the read
                // is not allowed, rather than return false.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public int WholegoodId
        {
            get
            {
                CanReadProperty("WholegoodId", true);
                return _wholegoodId;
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

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);

                return _description;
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

        public string WholegoodMake
        {
            get
            {
                CanReadProperty("WholegoodMake", true);

                return _wholegoodMake;
            }
        }

        public string WholegoodModel
        {
            get
            {
                CanReadProperty("WholegoodModel", true);

                return _wholegoodModel;
            }
        }

        public string WholegoodYear
        {
            get
            {
                CanReadProperty("WholegoodYear", true);

                return _wholegoodYear;
            }
        }

        public string WholegoodCategory
        {
            get
            {
                CanReadProperty("WholegoodCategory", true);

                return _wholegoodCategory;
            }
        }

        public string WholegoodGroup
        {
            get
            {
                CanReadProperty("WholegoodGroup", true);

                return _wholegoodGroup;
            }
        }

        public string WholegoodClass
        {
            get
            {
                CanReadProperty("WholegoodClass", true);

                return _wholegoodClass;
            }
        }

        /// <summary>
        /// The setters accept any value, including negatives, which then flow into TotalDays and
        /// the percentages unchecked.
        /// </summary>
        public int DaysRented
        {
            get
            {
                CanReadProperty("DaysRented", true);

                return _daysRented;
            }
            set
            {
                _daysRented = value;
            }
        }

        public int DaysAFR
        {
            get
            {
                CanReadProperty("DaysAFR", true);

                return _daysAFR;
            }
            set
            {
                _daysAFR = value;
            }
        }

        public int DaysOOS
        {
            get
            {
                CanReadProperty("DaysOOS", true);

                return _daysOOS;
            }
            set
            {
                _daysOOS = value;
            }
        }

        /// <summary>
        /// The getter never trusts the stored value: it recomputes AFR + OOS + rented each time, so
        /// the three percentages always divide by the current sum.
        /// </summary>
        public int TotalDays
        {
            get
            {
                CanReadProperty("TotalDays", true);
                // Writes the sum back into the field, replacing anything the setter stored.
                _totalDays = _daysAFR + _daysOOS + _daysRented;
                return _totalDays;
            }
            set
            {
                _totalDays = value;
            }
        }

        public decimal BeginMileage
        {
            get
            {
                CanReadProperty("BeginMileage", true);

                return _beginMileage;
            }
            set
            {
                _beginMileage = value;
            }
        }

        public decimal EndMileage
        {
            get
            {
                CanReadProperty("EndMileage", true);

                return _endMileage;
            }
            set
            {
                _endMileage = value;
            }
        }

        /// <summary>
        /// Has no read check of its own, but EndMileage and BeginMileage each call CanReadProperty;
        /// End below Begin gives a negative change.
        /// </summary>
        public decimal MilesChange
        {
            get
            {
                return EndMileage - BeginMileage;
            }
        }


        public decimal MileageAllowance
        {
            get
            {
                CanReadProperty("MileageAllowance", true);

                return _mileageAllowance;
            }
            set
            {
                _mileageAllowance = value;
            }
        }

        /// <summary>
        /// Positive means driven beyond the allowance, negative means under it. With begin 1000,
        /// end 1600 and allowance 500, MilesChange is 600 and the result is 100.
        /// </summary>
        public decimal MileageAllowanceOverUnder
        {
            get
            {
                CanReadProperty("MileageAllowanceOverUnder", true);

                return this.MilesChange - this.MileageAllowance;
            }
        }

        public string MileageAllowancePeriod
        {
            get
            {
                CanReadProperty("MileageAllowancePeriod", true);

                return _mileageAllowancePeriod;
            }
            set
            {
                _mileageAllowancePeriod = value;
            }
        }

        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);

                return _locationName;
            }
            set
            {
                _locationName = value;
            }
        }

        public decimal BeginHours
        {
            get
            {
                CanReadProperty("BeginHours", true);

                return _beginHours;
            }
            set
            {
                _beginHours = value;
            }
        }

        public decimal EndHours
        {
            get
            {
                CanReadProperty("EndHours", true);

                return _endHours;
            }
            set
            {
                _endHours = value;
            }
        }

        /// <summary>
        /// End minus begin hours, negative when the end reading is lower; each side goes through
        /// its own read check.
        /// </summary>
        public decimal HoursChange
        {
            get
            {
                return EndHours - BeginHours;
            }
        }

        /// <summary>
        /// Revenue and Expense come only from the reader and have no setters.
        /// </summary>
        public decimal Revenue
        {
            get
            {
                CanReadProperty("Revenue", true);

                return _revenue;
            }
        }

        public decimal Expense
        {
            get
            {
                CanReadProperty("Expense", true);

                return _expense;
            }
        }

        /// <summary>
        /// Computed on each read; a negative value means expense exceeded revenue.
        /// </summary>
        public decimal Profit
        {
            get { return this.Revenue - this.Expense; }
        }

        /// <summary>
        /// When there is no mileage change the full revenue is returned instead of dividing by
        /// zero. Revenue 500 over 250 miles gives 2; over 0 miles it gives 500.
        /// </summary>
        public decimal RevenuePerMile
        {
            get
            {
                if (this.MilesChange == 0)
                    return this.Revenue;
                else
                    return this.Revenue / this.MilesChange;
            }
        }

        /// <summary>
        /// Same zero-change fallback as RevenuePerMile, applied to Expense.
        /// </summary>
        public decimal ExpensePerMile
        {
            get
            {
                if (this.MilesChange == 0)
                    return this.Expense;
                else
                    return this.Expense / this.MilesChange;
            }
        }

        /// <summary>
        /// Same zero-change fallback, applied to Profit.
        /// </summary>
        public decimal ProfitPerMile
        {
            get
            {
                if (this.MilesChange == 0)
                    return this.Profit;
                else
                    return this.Profit / this.MilesChange;
            }
        }

        /// <summary>
        /// Divides by HoursChange; with no hour change the whole revenue is returned, so 300 over 0
        /// hours gives 300 and over 60 hours gives 5.
        /// </summary>
        public decimal RevenuePerHour
        {
            get
            {
                if (this.HoursChange == 0)
                    return this.Revenue;
                else
                    return this.Revenue / this.HoursChange;
            }
        }

        /// <summary>
        /// Same zero-hours fallback, applied to Expense.
        /// </summary>
        public decimal ExpensePerHour
        {
            get
            {
                if (this.HoursChange == 0)
                    return this.Expense;
                else
                    return this.Expense / this.HoursChange;
            }
        }

        /// <summary>
        /// Same zero-hours fallback, applied to Profit.
        /// </summary>
        public decimal ProfitPerHour
        {
            get
            {
                if (this.HoursChange == 0)
                    return this.Profit;
                else
                    return this.Profit / this.HoursChange;
            }
        }

        /// <summary>
        /// CSLA uses this value to compare and hash items, so two items with the same ID count as
        /// equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// No rules are registered here, so the CanReadProperty calls fall back to the framework's
        /// default for properties without rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Public constructor; an object made here skips Fetch and keeps every field at its
        /// initializer value.
        /// </summary>
        public WholegoodMileageSummaryItem()
        {/* Use factory methods and do not use direct creation. */ }

        /// <summary>
        /// Called once per reader row by the mileage summary list; the reader must already be
        /// positioned on that row.
        /// </summary>
        internal static WholegoodMileageSummaryItem GetWholegoodMileageSummaryItem(SafeDataReader dr)
        {
            return new WholegoodMileageSummaryItem(dr);
        }

        private WholegoodMileageSummaryItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Value fields are copied first, then children; FetchChildren does nothing, so only
        /// FetchObject has effect.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads columns by name from the current row; a column missing from the result set makes
        /// the reader throw.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _stockNumber = dr.GetString("StockNumber");
            _description = dr.GetString("Description");
            _serialNumber = dr.GetString("SerialNumber");
            _wholegoodMake = dr.GetString("WholegoodMake");
            _wholegoodModel = dr.GetString("WholegoodModel");
            _wholegoodYear = dr.GetString("WholegoodYear");
            _wholegoodCategory = dr.GetString("WholegoodCategory");
            _wholegoodGroup = dr.GetString("WholegoodGroup");
            _wholegoodClass = dr.GetString("WholegoodClass");
            // The integers are cast to the enums without a range check; a value with no named
            // member ends up as "N/A" in WholegoodSalesStatusString.
            _wholegoodSalesStatus = (Wholegood.eSalesStatus)dr.GetInt32("WholegoodSalesStatus");
            _wholegoodRentalStatus = (Wholegood.eRentalStatus)dr.GetInt32("WholegoodRentalStatus");
            _revenue = dr.GetDecimal("Revenue");
            _expense = dr.GetDecimal("Expense");
            _leaseRentalAddDate = dr.GetSmartDate("LeaseRentalAddDate");
            _leaseRentalRemoveDate = dr.GetSmartDate("LeaseRentalRemoveDate");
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
            // The true flag makes an empty database value become an empty SmartDate that reads as
            // DateTime.MinValue, matching the field initializers.
            _userDefined11 = dr.GetSmartDate("UserDefined11", true);
            _userDefined12 = dr.GetSmartDate("UserDefined12", true);
            _userDefined13 = dr.GetDecimal("UserDefined13");
            _userDefined14 = dr.GetDecimal("UserDefined14");
            _userDefined15 = dr.GetDecimal("UserDefined15");
            _locationName = dr.GetString("LocationName");
            _mileageAllowance = dr.GetDecimal("MileageAllowance");
            _mileageAllowancePeriod = dr.GetString("MileageAllowancePeriod");
        }

        /// <summary>
        /// Present to keep the Fetch pattern; this item loads no children here.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
    #endregion
}
