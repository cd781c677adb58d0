/*
 * Holds one row of a profit and loss detail report as a read-only CSLA object. The internal
 * factory takes a SafeDataReader already on a row and calls the private constructor. The
 * constructor runs Fetch, which calls FetchObject to copy every column into a private field and
 * then FetchChildren, which loads nothing. The properties only return those fields; nothing is
 * computed here, so every actual, prior, budget, percentage and variance figure is exactly what
 * the row held. The two SmartDate fields are each exposed twice, once as a DateTime and once as
 * text.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebProfitLossDetailReportLine (read only object).<br/>
    /// This is a generated base class of <see cref="WebProfitLossDetailReportLine"/> business object.
    /// </summary>
    [Serializable()]
    public class WebProfitLossDetailReportLine : ReadOnlyBase<WebProfitLossDetailReportLine>
    {
        #region Business Methods

        /// <summary>
        /// Row identifier taken from the "ID" column. GetIdValue returns this value for CSLA
        /// identity.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// The attribute marks CompanyID as the primary key and not as an identity column for
        /// data-bound designers, while CSLA equality goes through Id in GetIdValue, so the two keys
        /// differ.
        /// </summary>
        [DataObjectField(true, false)]
        public int CompanyID
        {
            get { return _companyID; }
        }

        public string LocationName
        {
            get { return _locationName; }
        }

        public string Department
        {
            get { return _department; }
        }

        public string GlClassType
        {
            get { return _glClassType; }
        }

        public decimal GlClassNumber
        {
            get { return _glClassNumber; }
        }

        public DateTime TransactionDate
        {
            // An empty transaction date comes back here as DateTime.MaxValue, because the field's
            // empty value counts as the maximum date.
            get { return _transactionDate.Date; }
        }

        public string TransactionDateString
        {
            // For an empty date this is an empty string rather than a formatted maximum date, so
            // displays should use this property when the column may be null.
            get { return _transactionDate.Text; }
        }

        public decimal MTDActual
        {
            get { return _mTDActual; }
        }

        public decimal MTDActualGPPct
        {
            get { return _mTDActualGPPct; }
        }

        public decimal MTDActualMUPct
        {
            get { return _mTDActualMUPct; }
        }

        public decimal MTDPrior
        {
            get { return _mTDPrior; }
        }

        public decimal MTDPriorGPPct
        {
            get { return _mTDPriorGPPct; }
        }

        public decimal MTDPriorMUPct
        {
            get { return _mTDPriorMUPct; }
        }

        public decimal MTDActualPriorVariance
        {
            get { return _mTDActualPriorVariance; }
        }

        public decimal MTDBudget
        {
            get { return _mTDBudget; }
        }

        public decimal MTDBudgetGPPct
        {
            get { return _mTDBudgetGPPct; }
        }

        public decimal MTDBudgetMUPct
        {
            get { return _mTDBudgetMUPct; }
        }

        public decimal MTDActualBudgetVariance
        {
            get { return _mTDActualBudgetVariance; }
        }

        public decimal YTDActual
        {
            get { return _yTDActual; }
        }

        public decimal YTDActualGPPct
        {
            get { return _yTDActualGPPct; }
        }

        public decimal YTDActualMUPct
        {
            get { return _yTDActualMUPct; }
        }

        public decimal YTDPrior
        {
            get { return _yTDPrior; }
        }

        public decimal YTDPriorGPPct
        {
            get { return _yTDPriorGPPct; }
        }

        public decimal YTDPriorMUPct
        {
            get { return _yTDPriorMUPct; }
        }

        public decimal YTDActualPriorVariance
        {
            get { return _yTDActualPriorVariance; }
        }

        public decimal YTDBudget
        {
            get { return _yTDBudget; }
        }

        public decimal YTDBudgetGPPct
        {
            get { return _yTDBudgetGPPct; }
        }

        public decimal YTDBudgetMUPct
        {
            get { return _yTDBudgetMUPct; }
        }

        public decimal YTDActualBudgetVariance
        {
            get { return _yTDActualBudgetVariance; }
        }

        public DateTime DateGenerated
        {
            // An empty generation date comes back here as DateTime.MinValue, the opposite of
            // TransactionDate, because the two fields were built with different empty rules.
            get { return _dateGenerated.Date; }
        }

        public string DateGeneratedString
        {
            get { return _dateGenerated.Text; }
        }

        /// <summary>
        /// Returns the <see cref="WebProfitLossDetailReportLine"/> ID value.
        /// </summary>
        /// <returns>Returns the object's ID value.</returns>
        /// <remarks>
        /// Overrides the DataPortal_ base class' ID value so the read-write grid will work properly.
        /// </remarks>
        protected override object GetIdValue()
        {
            // Identity is the row, so lines of one report are told apart by CSLA equality.
            return _id;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The reader must already be positioned on a row by a prior Read. Each call builds a new
        /// object from that current row, and a missing column makes the reader throw while the
        /// object is being built.
        /// </summary>
        internal static WebProfitLossDetailReportLine GetWebProfitLossDetailReportLine(SafeDataReader dr)
        {
            return new WebProfitLossDetailReportLine(dr);
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Filled from the "ID" column and used as the CSLA identity, so two lines with the same ID
        /// compare as equal.
        /// </summary>
        private int _id;
        private int _companyID;
        private string _locationName = string.Empty;
        private string _department = string.Empty;
        private string _glClassType = string.Empty;
        private decimal _glClassNumber;
        /// <summary>
        /// The false argument means an empty date is treated as the maximum date. FetchObject
        /// passes this flag back to the reader, so it also governs null TransactionDate values.
        /// </summary>
        private SmartDate _transactionDate = new SmartDate(false);
        private decimal _mTDActual;
        private decimal _mTDActualGPPct;
        private decimal _mTDActualMUPct;
        private decimal _mTDPrior;
        private decimal _mTDPriorGPPct;
        private decimal _mTDPriorMUPct;
        private decimal _mTDActualPriorVariance;
        private decimal _mTDBudget;
        private decimal _mTDBudgetGPPct;
        private decimal _mTDBudgetMUPct;
        private decimal _mTDActualBudgetVariance;
        private decimal _yTDActual;
        private decimal _yTDActualGPPct;
        private decimal _yTDActualMUPct;
        private decimal _yTDPrior;
        private decimal _yTDPriorGPPct;
        private decimal _yTDPriorMUPct;
        private decimal _yTDActualPriorVariance;
        private decimal _yTDBudget;
        private decimal _yTDBudgetGPPct;
        private decimal _yTDBudgetMUPct;
        private decimal _yTDActualBudgetVariance;
        /// <summary>
        /// The Today value never survives a fetch because FetchObject replaces it. The initializer
        /// matters only for the EmptyIsMin flag it carries, which is true here.
        /// </summary>
        private SmartDate _dateGenerated = new SmartDate(DateTime.Today);

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebProfitLossDetailReportLine"/> class.
        /// </summary>
        /// <param name="dr">The SqlDataReader.</param>
        private WebProfitLossDetailReportLine(SafeDataReader dr)
        {
            // The constructor is private, so the static factory is the only way to create a line.
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads the <see cref="WebProfitLossDetailReportLine"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="WebProfitLossDetailReportLine"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns database nulls into 0 for numbers and into an empty string for
            // text, so a missing value reads the same as a real zero or blank.
            _id = dr.GetInt32("ID");
            _companyID = dr.GetInt32("CompanyID");
            _locationName = dr.GetString("LocationName");
            _department = dr.GetString("Department");
            // Column names here use underscores, while the property names do not. Renaming a
            // column in the result set needs a change here and not in the properties.
            _glClassType = dr.GetString("GL_Class_Type");
            _glClassNumber = dr.GetDecimal("GL_Class_Number");
            // Passing the field's own flag keeps the empty-is-maximum rule from the initializer. A
            // null column yields an empty SmartDate rather than throwing.
            _transactionDate = dr.GetSmartDate("TransactionDate", _transactionDate.EmptyIsMin);
            // The month-to-date columns come in three groups: actual, prior and budget. Each group
            // has its GP and MU percentages, and the actual-versus-prior and actual-versus-budget
            // variances are read as stored rather than computed from the amounts.
            _mTDActual = dr.GetDecimal("MTDActual");
            _mTDActualGPPct = dr.GetDecimal("MTDActualGPPct");
            _mTDActualMUPct = dr.GetDecimal("MTDActualMUPct");
            _mTDPrior = dr.GetDecimal("MTDPrior");
            _mTDPriorGPPct = dr.GetDecimal("MTDPriorGPPct");
            _mTDPriorMUPct = dr.GetDecimal("MTDPriorMUPct");
            _mTDActualPriorVariance = dr.GetDecimal("MTDActualPriorVariance");
            _mTDBudget = dr.GetDecimal("MTDBudget");
            _mTDBudgetGPPct = dr.GetDecimal("MTDBudgetGPPct");
            _mTDBudgetMUPct = dr.GetDecimal("MTDBudgetMUPct");
            _mTDActualBudgetVariance = dr.GetDecimal("MTDActualBudgetVariance");
            // The year-to-date block mirrors the month-to-date block column for column. A column
            // added to one block does not appear in the other unless it is added there too.
            _yTDActual = dr.GetDecimal("YTDActual");
            _yTDActualGPPct = dr.GetDecimal("YTDActualGPPct");
            _yTDActualMUPct = dr.GetDecimal("YTDActualMUPct");
            _yTDPrior = dr.GetDecimal("YTDPrior");
            _yTDPriorGPPct = dr.GetDecimal("YTDPriorGPPct");
            _yTDPriorMUPct = dr.GetDecimal("YTDPriorMUPct");
            _yTDActualPriorVariance = dr.GetDecimal("YTDActualPriorVariance");
            _yTDBudget = dr.GetDecimal("YTDBudget");
            _yTDBudgetGPPct = dr.GetDecimal("YTDBudgetGPPct");
            _yTDBudgetMUPct = dr.GetDecimal("YTDBudgetMUPct");
            _yTDActualBudgetVariance = dr.GetDecimal("YTDActualBudgetVariance");
            // This uses the EmptyIsMin flag of the initial Today value, which is true, so a null
            // DateGenerated yields an empty date read as DateTime.MinValue.
            _dateGenerated = dr.GetSmartDate("DateGenerated", _dateGenerated.EmptyIsMin);
        }

        /// <summary>
        /// Loads child objects of a <see cref="WebProfitLossDetailReportLine"/> from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
