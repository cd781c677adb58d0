using System;
using System.ComponentModel;
using Csla.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CachedObject (read only object).<br/>
    /// This is a generated <see cref="CachedObject"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="CachedObjects"/> collection.
    /// </remarks>
    [Serializable]
    public class CachedObject : ReadOnlyBase<CachedObject>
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

        private string _level = string.Empty;

        /// <summary>
        /// Gets the Level.
        /// </summary>
        /// <value>The Level.</value>
        public string Level
        {
            get { return _level; }
        }

        private string _lookupType = string.Empty;

        /// <summary>
        /// Gets the Lookup Type.
        /// </summary>
        /// <value>The Lookup Type.</value>
        public string LookupType
        {
            get { return _lookupType; }
        }

        private SmartDate _lastModified = new SmartDate(false);

        /// <summary>
        /// Gets the Last Modified Date.
        /// </summary>
        /// <value>The Last Modified.</value>
        public DateTime LastModified
        {
            get { return _lastModified.Date; }
        }

        /// <summary>
        /// Gets the LastModified as just a string.
        /// </summary>
        /// <value>The Last Modified.</value>
        public string LastModifiedString
        {
            get { return _lastModified.Text; }
        }

        #endregion

        #region Factory Methods

        internal static CachedObject GetCachedObject(SafeDataReader dr)
        {
            return new CachedObject(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedObject" /> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private CachedObject(SafeDataReader dr)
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
        /// Loads all <see cref="CachedObject"/> object properties.
        /// </summary>
        /// <param name="dr">
        /// The SafeDataReader to read the values from.
        /// </param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _level = dr.GetString("Level");
            _lookupType = dr.GetString("LookupType");
            _lastModified = dr.GetSmartDate("LastModified", _lastModified.EmptyIsMin);
        }

        /// <summary>
        /// Loads <see cref="CachedObject"/> object children.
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
