namespace TELLATIA.WinNetStar.Business
{
    using System;
    using Csla;
    using System.Data.SqlClient;
    using System.Data;
    using Csla.Data;

    /// <summary>
    /// DetectValidCOA (read only object).<br/>
    /// This is a generated <see cref="DetectValidCOA"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="DetectValidCOAS"/> collection.
    /// </remarks>
    [Serializable]
    public class DetectValidCOA : ReadOnlyBase<DetectValidCOA>
    {
        #region Business Properties

        private int _validCOA;

        /// <summary>
        /// Maintains metadata about <see cref="ValidCOA"/> property.
        /// </summary>
        public int ValidCOA
        {
            get { return _validCOA; }
        }

        #endregion Business Properties

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="DetectValidCOA"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A <see cref="DetectValidCOA"/> object.</returns>
        internal static DetectValidCOA GetDetectValidCOA(SafeDataReader dr)
        {
            return new DetectValidCOA(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectValidCOA"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private DetectValidCOA(SafeDataReader dr)
        {
            /* Require use of factory methods */
            Fetch(dr);
        }

        /// <summary>
        /// Loads the <see cref="DetectValidCOA"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value propeties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads properties from the current data reader row.
        /// </summary>
        /// <param name="dr">The SafeDataReader currently being used.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _validCOA = dr.GetInt32("ValidAccounts");
        }

        /// <summary>
        /// Loads the data from the current data reader row.
        /// </summary>
        /// <param name="dr">The current data reader.</param>
        private void FetchChildren(SafeDataReader dr)
        {
            // Load child objects
        }
        #endregion
    }
}
