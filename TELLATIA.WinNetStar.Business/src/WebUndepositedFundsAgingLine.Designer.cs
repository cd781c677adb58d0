using System;
using System.ComponentModel;
using Csla.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebUndepositedFundsAgingLine (read only object).<br/>
    /// This is a generated <see cref="WebUndepositedFundsAgingLine"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="WebUndepositedFundsAgingLines"/> collection.
    /// </remarks>
    [Serializable]
    public class WebUndepositedFundsAgingLine : ReadOnlyBase<WebUndepositedFundsAgingLine>
    {
        #region Business Properties

        private int _id = 0;

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private int _companyID = 0;

        /// <summary>
        /// Gets the Company ID.
        /// </summary>
        /// <value>The Company ID.</value>
        public int CompanyID
        {
            get { return _companyID; }
        }

        private string _locationName = string.Empty;

        /// <summary>
        /// Gets the Location Name.
        /// </summary>
        /// <value>The Location Name.</value>
        public string LocationName
        {
            get { return _locationName; }
        }

        private decimal _day1 = 0;

        /// <summary>
        /// Gets the day1.
        /// </summary>
        /// <value>The day1.</value>
        public decimal Day1
        {
            get { return _day1; }
        }

        private decimal _day2 = 0;

        /// <summary>
        /// Gets the day2.
        /// </summary>
        /// <value>The day2.</value>
        public decimal Day2
        {
            get { return _day2; }
        }

        private decimal _day3 = 0;

        /// <summary>
        /// Gets the day3.
        /// </summary>
        /// <value>The day3.</value>
        public decimal Day3
        {
            get { return _day3; }
        }

        private decimal _day4 = 0;

        /// <summary>
        /// Gets the day4.
        /// </summary>
        /// <value>The day4.</value>
        public decimal Day4
        {
            get { return _day4; }
        }

        private decimal _day5 = 0;

        /// <summary>
        /// Gets the day5.
        /// </summary>
        /// <value>The day5.</value>
        public decimal Day5
        {
            get { return _day5; }
        }

        private decimal _gTDay5 = 0;

        /// <summary>
        /// Gets the greater than day5.
        /// </summary>
        /// <value>The greater than day5.</value>
        public decimal GTDay5
        {
            get { return _gTDay5; }
        }

        private decimal _total = 0;

        /// <summary>
        /// Gets the Total.
        /// </summary>
        /// <value>The Total.</value>
        public decimal Total
        {
            get { return _total; }
        }

        private decimal _accountBalance = 0;

        /// <summary>
        /// Gets the AccountBalance.
        /// </summary>
        /// <value>The AccountBalance.</value>
        public decimal AccountBalance
        {
            get { return _accountBalance; }
        }

        private decimal _difference = 0;

        /// <summary>
        /// Gets the Difference.
        /// </summary>
        /// <value>The Difference.</value>
        public decimal Difference
        {
            get { return _difference; }
        }

        #endregion

        #region Factory Methods

        internal static WebUndepositedFundsAgingLine GetWebUndepositedFundsAgingLine(SafeDataReader dr)
        {
            return new WebUndepositedFundsAgingLine(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebUndepositedFundsAgingLine" /> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private WebUndepositedFundsAgingLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region  Key Members



        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <returns>ID.</returns>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Populates the object from database.
        /// </summary>
        /// <param name="dr">
        /// The SafeDataReader object.
        /// </param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads all <see cref="WebUndepositedFundsAgingLine"/> object properties.
        /// </summary>
        /// <param name="dr">
        /// The SafeDataReader to read the values from.
        /// </param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _companyID = dr.GetInt32("CompanyID");
            _locationName = dr.GetString("LocationName");
            _day1 = dr.GetDecimal("Day1");
            _day2 = dr.GetDecimal("Day2");
            _day3 = dr.GetDecimal("Day3");
            _day4 = dr.GetDecimal("Day4");
            _day5 = dr.GetDecimal("Day5");
            _gTDay5 = dr.GetDecimal("GTDay5");
            _total = dr.GetDecimal("Total");
            _accountBalance = dr.GetDecimal("AccountBalance");
            _difference = dr.GetDecimal("Difference");
        }

        /// <summary>
        /// Loads <see cref="WebUndepositedFundsAgingLine"/> object children.
        /// </summary>
        /// <param name="dr">
        /// The SafeDataReader to read the values from.
        /// </param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
