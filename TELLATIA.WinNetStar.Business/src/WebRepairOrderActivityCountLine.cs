/*
 * Holds one read-only row of activity counts for a company, location, activity type and service
 * type. Only WebRepairOrderActivityCountLines builds it, from the reader row it is positioned on.
 * The private constructor calls Fetch, which copies each column once into fields exposed by
 * getters only, so values never change after loading.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ReadOnlyBase gives no edit or save support; Serializable lets the data portal return the
    /// object to the caller.
    /// </summary>
    [Serializable]
    public class WebRepairOrderActivityCountLine : ReadOnlyBase<WebRepairOrderActivityCountLine>
    {
        #region Business Properties and Methods

        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }
        }

        private string _locationName = string.Empty;
        public string LocationName
        {
            get { return _locationName; }
        }
        private string _activityType = string.Empty;
        public string ActivityType
        {
            get { return _activityType; }
        }
        private string _serviceType = string.Empty;
        public string ServiceType
        {
            get { return _serviceType; }
        }

        /// <summary>
        /// Day1 through Day7 hold the columns of the same names as returned; this class does no
        /// date arithmetic of its own.
        /// </summary>
        private int _day1;
        public int Day1
        {
            get { return _day1; }
        }
        private int _day2;
        public int Day2
        {
            get { return _day2; }
        }
        private int _day3;
        public int Day3
        {
            get { return _day3; }
        }
        private int _day4;
        public int Day4
        {
            get { return _day4; }
        }
        private int _day5;
        public int Day5
        {
            get { return _day5; }
        }
        private int _day6;
        public int Day6
        {
            get { return _day6; }
        }
        private int _day7;
        public int Day7
        {
            get { return _day7; }
        }

        /// <summary>
        /// Total, Mtd and the averages below come straight from the result set; nothing here
        /// recomputes them from the day counts.
        /// </summary>
        private int _total;
        public int Total
        {
            get { return _total; }
        }
        private int _mtd;
        public int Mtd
        {
            get { return _mtd; }
        }

        private int _previous12Mths;
        public int Previous12Mths
        {
            get { return _previous12Mths; }
        }

        private decimal _avgPerMonth;
        public decimal AvgPerMonth
        {
            get { return _avgPerMonth; }
        }

        private int _monFriCount;
        public int MonFriCount
        {
            get { return _monFriCount; }
        }

        private decimal _monFriAvgPerDay;
        public decimal MonFriAvgPerDay
        {
            get { return _monFriAvgPerDay; }
        }

        private int _satSunCount;
        public int SatSunCount
        {
            get { return _satSunCount; }
        }

        private decimal _satSunAvgPerDay;
        public decimal SatSunAvgPerDay
        {
            get { return _satSunAvgPerDay; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as the list's read loop, can build a line.
        /// </summary>
        internal static WebRepairOrderActivityCountLine GetWebRepairOrderActivityCountLine(SafeDataReader dr)
        {
            return new WebRepairOrderActivityCountLine(dr);
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must have called Read and got true first.
        /// </summary>
        private WebRepairOrderActivityCountLine(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {


            FetchObject(dr);
            FetchChildren(dr);
        }
        /// <summary>
        /// SafeDataReader returns an empty string or zero for a NULL column, so no field ends up
        /// null; a column missing from the result set still throws.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {

            _companyID = dr.GetInt32("CompanyID");
            _locationName = dr.GetString("LocationName");
            _activityType = dr.GetString("ActivityType");
            _serviceType = dr.GetString("ServiceType");

            _day1 = dr.GetInt32("Day1");
            _day2 = dr.GetInt32("Day2");
            _day3 = dr.GetInt32("Day3");
            _day4 = dr.GetInt32("Day4");
            _day5 = dr.GetInt32("Day5");
            _day6 = dr.GetInt32("Day6");
            _day7 = dr.GetInt32("Day7");
            _total = dr.GetInt32("Total");
            _mtd = dr.GetInt32("MTD");
            _previous12Mths = dr.GetInt32("Previous12Mths");
            // GetDecimal does no type conversion, so these three columns must come back as decimal
            // values.
            _avgPerMonth = dr.GetDecimal("AvgPerMonth");
            _monFriCount = dr.GetInt32("MonFriCount");
            _monFriAvgPerDay = dr.GetDecimal("MonFriAvgPerDay");
            _satSunCount = dr.GetInt32("SatSunCount");
            _satSunAvgPerDay = dr.GetDecimal("SatSunAvgPerDay");

        }

        /// <summary>
        /// No child objects exist here; Fetch still calls this after FetchObject.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
