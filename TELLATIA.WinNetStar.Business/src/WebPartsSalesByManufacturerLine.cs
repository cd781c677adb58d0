using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesByManufacturerLine (read only object).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesByManufacturerLine"/> business object.
    /// </summary>
    [Serializable()]
    public class WebPartsSalesByManufacturerLine : ReadOnlyBase<WebPartsSalesByManufacturerLine>
    {
        #region Public

        #region Business Methods

        /// <summary>
        /// Key for designers and CSLA identity.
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
        /// Filled from the DimensionType column of the shared result layout.
        /// </summary>
        public string Manufacturer
        {
            get { return _manufacturer; }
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
        /// Returns the <see cref="WebPartsSalesByManufacturerLine"/> ID value.
        /// </summary>
        /// <returns>Returns the object's ID value.</returns>
        /// <remarks>
        /// Overrides the DataPortal_ base class' ID value so the read-write grid will work properly.
        /// </remarks>
        protected override object GetIdValue()
        {
            // Row ID as identity.
            return _id;
        }
        #endregion

        #region Factory Methods

        internal static WebPartsSalesByManufacturerLine GetWebPartsSalesByManufacturerLine(SafeDataReader dr)
        {
            // Built from the current reader row.
            return new WebPartsSalesByManufacturerLine(dr);
        }

        #endregion

        #endregion

        #region Private
        #region Fields

        private int _id;
        private string _location = string.Empty;
        private string _manufacturer = string.Empty;
        private decimal _currentMTD;
        private decimal _currentYTD;
        private decimal _priorYTD;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPartsSalesByManufacturerLine"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private WebPartsSalesByManufacturerLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion
        #region Data Access

        /// <summary>
        /// Loads the <see cref="WebPartsSalesByManufacturerLine"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="WebPartsSalesByManufacturerLine"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // For this category the shared DimensionType column carries the manufacturer.
            _manufacturer = dr.GetString("DimensionType");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");
        }

        /// <summary>
        /// Loads child objects of a <see cref="WebPartsSalesByManufacturerLine"/> from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #endregion
    }
}
