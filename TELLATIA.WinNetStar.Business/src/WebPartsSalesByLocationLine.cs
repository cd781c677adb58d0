using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebPartsSalesByLocationLine (read only object).<br/>
    /// This is a generated base class of <see cref="WebPartsSalesByLocationLine"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="WebPartsSalesByLocationLines"/> collection.
    /// </remarks>
    [Serializable()]
    public class WebPartsSalesByLocationLine : ReadOnlyBase<WebPartsSalesByLocationLine>
    {
        #region Public

        #region Business Methods

        /// <summary>
        /// Marked as key and identity for designers. GetIdValue also uses this value.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Comes from the "Location" column. A null reads as an empty string.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }

        /// <summary>
        /// Month-to-date sales as returned. A null column reads as 0.
        /// </summary>
        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        /// <summary>
        /// Prior year-to-date sales. No variance is computed in this class.
        /// </summary>
        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        /// <summary>
        /// Returns the <see cref="WebPartsSalesByLocationLine"/> ID value.
        /// </summary>
        /// <returns>Returns the object's ID value.</returns>
        /// <remarks>
        /// Overrides the DataPortal_ base class' ID value so the read-write grid will work properly.
        /// </remarks>
        protected override object GetIdValue()
        {
            // Identity is the row ID, so duplicate IDs from the procedure would compare as equal.
            return _id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Expects the reader to be on the current row of the parts-sales result.
        /// </summary>
        internal static WebPartsSalesByLocationLine GetWebPartsSalesByLocationLine(SafeDataReader dr)
        {
            return new WebPartsSalesByLocationLine(dr);
        }

        #endregion

        #endregion

        #region Private

        #region Fields

        private int _id;
        private string _location = string.Empty;
        private decimal _currentMTD;
        private decimal _currentYTD;
        private decimal _priorYTD;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPartsSalesByLocationLine"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private WebPartsSalesByLocationLine(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads the <see cref="WebPartsSalesByLocationLine"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="WebPartsSalesByLocationLine"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // The columns follow the shared layout of Web_PartsSalesByCategoryType. This report
            // reads no dimension column.
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");
        }

        /// <summary>
        /// Loads child objects of a <see cref="WebPartsSalesByLocationLine"/> from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #endregion
    }
}
