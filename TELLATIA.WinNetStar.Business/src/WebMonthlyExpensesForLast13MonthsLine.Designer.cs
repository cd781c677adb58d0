using System;
using System.ComponentModel;
using Csla.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebMonthlyExpensesForLast13MonthsLine (read only object).<br/>
    /// This is a generated <see cref="WebMonthlyExpensesForLast13MonthsLine"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="WebMonthlyExpensesForLast13MonthsLines"/> collection.
    /// </remarks>
    [Serializable]
    public class WebMonthlyExpensesForLast13MonthsLine : ReadOnlyBase<WebMonthlyExpensesForLast13MonthsLine>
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

        private string _departmentName = string.Empty;

        /// <summary>
        /// Gets the Department Name.
        /// </summary>
        /// <value>The Department Name.</value>
        public string DepartmentName
        {
            get { return _departmentName; }
        }

        private SmartDate _period = new SmartDate(false);

        /// <summary>
        /// Gets the Period Date.
        /// </summary>
        /// <value>The Period.</value>
        public DateTime Period
        {
            get { return _period.Date; }
        }

        /// <summary>
        /// Gets the Period as just a string.
        /// </summary>
        /// <value>The Period.</value>
        public string PeriodString
        {
            get { return _period.Text; }
        }

        private decimal _amount = 0;

        /// <summary>
        /// Gets the amount.
        /// </summary>
        /// <value>The Amount.</value>
        public decimal Amount
        {
            get { return _amount; }
        }

        #endregion

        #region Factory Methods

        internal static WebMonthlyExpensesForLast13MonthsLine GetWebMonthlyExpensesForLast13MonthsLine(SafeDataReader dr)
        {
            return new WebMonthlyExpensesForLast13MonthsLine(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebMonthlyExpensesForLast13MonthsLine" /> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private WebMonthlyExpensesForLast13MonthsLine(SafeDataReader dr)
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
        /// Loads all <see cref="WebMonthlyExpensesForLast13MonthsLine"/> object properties.
        /// </summary>
        /// <param name="dr">
        /// The SafeDataReader to read the values from.
        /// </param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _companyID = dr.GetInt32("CompanyID");
            _locationName = dr.GetString("LocationName");
            _departmentName = dr.GetString("DepartmentName");
            _period = dr.GetSmartDate("Period", _period.EmptyIsMin);
            _amount = dr.GetDecimal("Amount");
        }

        /// <summary>
        /// Loads <see cref="WebMonthlyExpensesForLast13MonthsLine"/> object children.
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
