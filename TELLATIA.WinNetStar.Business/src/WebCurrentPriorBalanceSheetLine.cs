using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebCurrentPriorBalanceSheetLine (read only object).<br/>
    /// This is a generated base class of <see cref="WebCurrentPriorBalanceSheetLine"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="WebCurrentPriorBalanceSheetLines"/> collection.
    /// </remarks>
    [Serializable()]
    public class WebCurrentPriorBalanceSheetLine : ReadOnlyBase<WebCurrentPriorBalanceSheetLine>
    {
        #region Public

        #region Business Methods

        /// <summary>
        /// Row ID from the result. It is used for identity.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Marked as the key for designers, although all rows of one company share this value.
        /// </summary>
        [DataObjectField(true, false)]
        public int CompanyID
        {
            get { return _companyID; }
        }

        public decimal ClassNumber
        {
            get { return _classNumber; }
        }

        public string ClassType
        {
            get { return _classType; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
        }

        /// <summary>
        /// The balance for the current period as supplied by the stored procedure.
        /// </summary>
        public decimal Current
        {
            get { return _current; }
        }

        public decimal Prior
        {
            get { return _prior; }
        }

        /// <summary>
        /// Taken from the result set as is, not computed from Current and Prior here.
        /// </summary>
        public decimal Variance
        {
            get { return _variance; }
        }

        /// <summary>
        /// Supplied by the procedure. This class applies no rounding or scaling, so the units
        /// follow the procedure.
        /// </summary>
        public decimal VariancePct
        {
            get { return _variancePct; }
        }

        public DateTime DateGenerated
        {
            // When DateGenerated is null, this returns DateTime.MinValue, because the field uses
            // the default EmptyIsMin true.
            get { return _dateGenerated.Date; }
        }

        public string DateGeneratedString
        {
            get { return _dateGenerated.Text; }
        }

        /// <summary>
        /// Returns the <see cref="WebCurrentPriorBalanceSheetLine"/> ID value.
        /// </summary>
        /// <returns>Returns the object's ID value.</returns>
        /// <remarks>
        /// Overrides the DataPortal_ base class' ID value so the read-write grid will work properly.
        /// </remarks>
        protected override object GetIdValue()
        {
            // Identity is the row, so lines in one list are told apart by CSLA equality.
            return _id;
        }
        #endregion

        #region Factory Methods

        internal static WebCurrentPriorBalanceSheetLine GetWebCurrentPriorBalanceSheetLine(SafeDataReader dr)
        {
            return new WebCurrentPriorBalanceSheetLine(dr);
        }

        #endregion

        #endregion

        #region Private

        #region Fields

        private int _id;
        private int _companyID;
        private string _classType = string.Empty;
        /// <summary>
        /// Ordering key supplied by the procedure. The list itself keeps reader order and does not
        /// sort by it.
        /// </summary>
        private int _sortOrder;
        private decimal _classNumber;
        private decimal _current;
        private decimal _prior;
        private decimal _variance;
        private decimal _variancePct;
        /// <summary>
        /// The starting value only sets EmptyIsMin. The fetched column always replaces it.
        /// </summary>
        private SmartDate _dateGenerated = new SmartDate(DateTime.Today);

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebCurrentPriorBalanceSheetLine"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private WebCurrentPriorBalanceSheetLine(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads the <see cref="WebCurrentPriorBalanceSheetLine"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="WebCurrentPriorBalanceSheetLine"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Null numeric columns read as 0 through SafeDataReader. Missing columns throw.
            _id = dr.GetInt32("ID");
            _companyID = dr.GetInt32("CompanyID");
            _classNumber = dr.GetDecimal("ClassNumber");
            _classType = dr.GetString("ClassType");
            _sortOrder = dr.GetInt32("SortOrder");
            // "Current" and "Prior" must match the procedure's column names exactly.
            _current = dr.GetDecimal("Current");
            _prior = dr.GetDecimal("Prior");
            _variance = dr.GetDecimal("Variance");
            _variancePct = dr.GetDecimal("VariancePct");
            // Keeps the field's EmptyIsMin flag, so a null date becomes an empty min-date
            // SmartDate.
            _dateGenerated = dr.GetSmartDate("DateGenerated", _dateGenerated.EmptyIsMin);
        }

        /// <summary>
        /// Loads child objects of a <see cref="WebCurrentPriorBalanceSheetLine"/> from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #endregion
    }
}
