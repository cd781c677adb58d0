using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertLookupItem (<see cref="ReadOnlyBase"/>)
    /// </summary>
    [Serializable()]
    public class AlertLookupItem : ReadOnlyBase<AlertLookupItem>
    {
        #region Fields declaration region:

        /// <summary>
        /// The key is unique per row, not per Type and Code pair.
        /// </summary>
        private int _id;
        private string _type = string.Empty;
        private int _code;
        private string _value = string.Empty;

        #endregion
        #region Properties declaration region:

        /// <summary>
        /// Gets the Id property.
        /// </summary>
        /// <value>The value of the Id property.</value>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                return _id;
            }
        } // Id

        /// <summary>
        /// Gets the Type property.
        /// </summary>
        /// <value>The value of the Type property.</value>
        public string Type
        {
            get
            {
                return _type;
            }
        } // Type

        /// <summary>
        /// Gets the Code property.
        /// </summary>
        /// <value>The value of the Code property.</value>
        public int Code
        {
            get
            {
                return _code;
            }
        } // Code

        /// <summary>
        /// Gets the Value property.
        /// </summary>
        /// <value>The value of the Value property.</value>
        public string Value
        {
            get
            {
                return _value;
            }
        } // Value

        #endregion

        #region Data Access region:

        #region Data Access - Fetch region:

        /// <summary>
        /// Loads a <see cref="AlertLookupItem"/> object from the given data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        } // Fetch

        /// <summary>
        /// Loads this <see cref="AlertLookupItem"/> object data.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _id = dr.GetInt32("ID");
            _type = dr.GetString("AlertLookupType");
            // Code is read as an int and Value as a string; a lookup is found by Type together
            // with Code or Value.
            _code = dr.GetInt32("AlertLookupCode");
            _value = dr.GetString("AlertLookupValue");
        } // FetchObject

        /// <summary>
        /// Loads the <see cref="AlertLookupItem"/> object's child objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        } // FetchChildren

        #endregion

        #endregion

        protected override object GetIdValue()
        {
            return _id;
        }

        #region Factory methods region:

        /// <summary>
        /// Factory method. Loads a <see cref="AlertLookupItem"/> object from a data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="AlertLookupItem"/> object.</returns>
        internal static AlertLookupItem GetAlertLookupItem(SafeDataReader dr)
        {
            return new AlertLookupItem(dr);
        } // GetAlertLookupItem

        #endregion

        #region Constructor(s) region:

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertLookupItem"/> class from a data reader.
        /// <remarks> This constructor is private, always use the Factory methods to create/get new objects. </remarks>
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private AlertLookupItem(SafeDataReader dr)
        {
            Fetch(dr);
        } // AlertLookupItem

        #endregion
    } // AlertLookupItem
}
