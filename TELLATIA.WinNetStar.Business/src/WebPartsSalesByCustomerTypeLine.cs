using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesByCustomerTypeLine (read only object).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesByCustomerTypeLine"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="WebPartsSalesByCustomerTypeLines"/> collection.
    /// </remarks>
    [Serializable()]
    public class WebPartsSalesByCustomerTypeLine : ReadOnlyBase<WebPartsSalesByCustomerTypeLine>
    {
        #region Public

        #region Business Methods

        /// <summary>
        /// Key field for designers and the value GetIdValue returns.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string Location
        {
            get { return _location; }
        }

        /// <summary>
        /// Comes from the generic DimensionType column rather than a column of its own.
        /// </summary>
        public string CustomerType
        {
            get { return _customerType; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        /// <summary>
        /// Returns the <see cref="WebPartsSalesByCustomerTypeLine"/> ID value.
        /// </summary>
        /// <returns>Returns the object's ID value.</returns>
        /// <remarks>
        /// Overrides the DataPortal_ base class' ID value so the read-write grid will work properly.
        /// </remarks>
        protected override object GetIdValue()
        {
            // Identity by row ID, so the procedure's IDs need to differ across rows for equality
            // to tell lines apart.
            return _id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Reads the reader's current row.
        /// </summary>
        internal static WebPartsSalesByCustomerTypeLine GetWebPartsSalesByCustomerTypeLine(SafeDataReader dr)
        {
            return new WebPartsSalesByCustomerTypeLine(dr);
        }

        #endregion

        #endregion

        #region Private

        #region Fields

        private int _id;
        private string _location = string.Empty;
        private string _customerType = string.Empty;
        private decimal _currentMTD;
        private decimal _currentYTD;
        private decimal _priorYTD;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPartsSalesByCustomerTypeLine"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private WebPartsSalesByCustomerTypeLine(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads the <see cref="WebPartsSalesByCustomerTypeLine"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="WebPartsSalesByCustomerTypeLine"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // DimensionType is the shared grouping column. Under this category it holds the
            // customer type.
            _customerType = dr.GetString("DimensionType");
            // A null amount reads as 0 through SafeDataReader.
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");
        }

        /// <summary>
        /// Loads child objects of a <see cref="WebPartsSalesByCustomerTypeLine"/> from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #endregion
    }
}
