using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WebUnbilledLaborAgingHour (read only object).<br/>
    /// This is a generated <see cref="WebUnbilledLaborAgingHour"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="WebUnbilledLaborAgingHours"/> collection.
    /// </remarks>
    [Serializable]
    public class WebUnbilledLaborAgingHour : ReadOnlyBase<WebUnbilledLaborAgingHour>
    {
        #region Business Properties

        private string _locationName = string.Empty;

        /// <summary>
        /// Gets the Location Name.
        /// </summary>
        /// <value>The Location Name.</value>
        public string LocationName
        {
            get { return _locationName; }
        }

        private int _sorting = 0;

        /// <summary>
        /// Gets the Sorting.
        /// </summary>
        /// <value>The Sorting.</value>
        public int Sorting
        {
            get { return _sorting; }
        }

        private string _aging = string.Empty;

        /// <summary>
        /// Gets the Aging.
        /// </summary>
        /// <value>The Aging.</value>
        public string Aging
        {
            get { return _aging; }
        }

        private int _unbilledLaborHours = 0;

        /// <summary>
        /// Gets the Unbilled Labor Hours.
        /// </summary>
        /// <value>The Unbilled Labor Hours.</value>
        public int UnbilledLaborHours
        {
            get { return _unbilledLaborHours; }
        }

        #endregion

        #region Factory Methods

        internal static WebUnbilledLaborAgingHour GetWebUnbilledLaborAgingHour(SafeDataReader dr)
        {
            return new WebUnbilledLaborAgingHour(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebUnbilledLaborAgingHour" /> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private WebUnbilledLaborAgingHour(SafeDataReader dr)
        {
            Fetch(dr);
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
        /// Loads all <see cref="WebUnbilledLaborAgingHour"/> object properties.
        /// </summary>
        /// <param name="dr">
        /// The SafeDataReader to read the values from.
        /// </param>
        private void FetchObject(SafeDataReader dr)
        {
            _locationName = dr.GetString("LocationName");
            _sorting = dr.GetInt32("Sorting");
            _aging = dr.GetString("Aging");
            _unbilledLaborHours = dr.GetInt32("UnbilledLaborHours");
        }

        /// <summary>
        /// Loads <see cref="WebUnbilledLaborAgingHour"/> object children.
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
