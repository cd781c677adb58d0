using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesBySalesmanLine (read only object).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesBySalesmanLine"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="WebPartsSalesBySalesmanLines"/> collection.
    /// </remarks>
    [Serializable()]
    public class WebPartsSalesBySalesmanLine : ReadOnlyBase<WebPartsSalesBySalesmanLine>
    {
        #region Public

        #region Business Methods

        /// <summary>
        /// Key for designers and CSLA identity, through GetIdValue.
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
        /// Filled from the generic DimensionType column of the shared procedure.
        /// </summary>
        public string Salesman
        {
            get { return _salesman; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        /// <summary>
        /// Prior year-to-date value as returned. A null reads as 0.
        /// </summary>
        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        /// <summary>
        /// Returns the <see cref="WebPartsSalesBySalesmanLine"/> ID value.
        /// </summary>
        /// <returns>Returns the object's ID value.</returns>
        /// <remarks>
        /// Overrides the DataPortal_ base class' ID value so the read-write grid will work properly.
        /// </remarks>
        protected override object GetIdValue()
        {
            // Identity is the row ID returned by the procedure.
            return _id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Built from the current reader row.
        /// </summary>
        internal static WebPartsSalesBySalesmanLine GetWebPartsSalesBySalesmanLine(SafeDataReader dr)
        {
            return new WebPartsSalesBySalesmanLine(dr);
        }

        #endregion

        #endregion

        #region Private
        #region Fields

        private int _id;
        private string _location = string.Empty;
        private string _salesman = string.Empty;
        private decimal _currentMTD;
        private decimal _currentYTD;
        private decimal _priorYTD;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPartsSalesBySalesmanLine"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private WebPartsSalesBySalesmanLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion
        #region Data Access

        /// <summary>
        /// Loads the <see cref="WebPartsSalesBySalesmanLine"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="WebPartsSalesBySalesmanLine"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // The shared procedure returns the grouping value as DimensionType. For this category
            // that value is the salesman.
            _salesman = dr.GetString("DimensionType");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");
        }

        /// <summary>
        /// Loads child objects of a <see cref="WebPartsSalesBySalesmanLine"/> from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #endregion
    }
}
