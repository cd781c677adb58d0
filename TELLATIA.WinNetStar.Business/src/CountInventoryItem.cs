/*
 * Holds one read-only count-inventory document row: identifiers, name, document date, inactive
 * flag, pre-count totals, quantity and dollar variances with their percentages, last-modified
 * data, and optional void and mobile-app fields. Instances come only from the internal factory.
 * The factory hands a SafeDataReader, already positioned on a row, to the private constructor, and
 * Fetch copies each column into a field that nothing changes afterwards. Most getters first call
 * CanReadProperty with their own property name, so renaming a property means renaming that string
 * too.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CountInventoryItem : ReadOnlyBase<CountInventoryItem>
    {
        /// <summary>
        /// Primary key, returned by GetIdValue as this object's identity value for the framework.
        /// </summary>
        private int _countinventoryId;
        private int _documentID;
        private string _name = string.Empty;
        /// <summary>
        /// Built with false, so an empty date counts as the latest date. FetchObject keeps that
        /// setting, so a NULL DocumentDate column reads back as DateTime.MaxValue.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _documentReferenceID;
        private bool _inactive;
        private decimal _totalInventoryPreCount;
        private decimal _totalDollarValuePreCount;
        private decimal _totalQuantityVariance;
        private decimal _totalQuantityVariancePercentage;
        private decimal _totalDollarValueVariance;
        private decimal _totalDollarValueVariancePercentage;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Has the same empty-is-max setting: a NULL Last_Modified_Date gives DateTime.MaxValue
        /// from LastModifiedDate and an empty string from LastModifiedDateString.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(false);
        /// <summary>
        /// The void fields and _FindInMobileApp keep these defaults when the reader has no column
        /// for them.
        /// </summary>
        private string _voidReason = string.Empty;
        private string _voidMemo = string.Empty;
        private bool _FindInMobileApp;

        /// <summary>
        /// Unlike most getters here, this one and the next two do no CanReadProperty check.
        /// </summary>
        public string VoidReason
        {
            get { return _voidReason; }
        }

        public string VoidMemo
        {
            get { return _voidMemo; }
        }

        public bool FindInMobileApp
        {
            get { return _FindInMobileApp; }
        }

        public decimal TotalInventoryPreCount
        {
            get
            {
                // With true as the second argument, CanReadProperty throws when the current user
                // may not read the named property, instead of returning false.
                // AddAuthorizationRules registers no rules in this class.
                CanReadProperty("TotalInventoryPreCount", true);
                return _totalInventoryPreCount;
            }
        }
        public decimal TotalDollarValuePreCount
        {
            get
            {
                CanReadProperty("TotalDollarValuePreCount", true);
                return _totalDollarValuePreCount;
            }
        }
        public decimal TotalQuantityVariance
        {
            get
            {
                CanReadProperty("TotalQuantityVariance", true);
                return _totalQuantityVariance;
            }
        }
        public decimal TotalQuantityVariancePercentage
        {
            get
            {
                CanReadProperty("TotalQuantityVariancePercentage", true);
                return _totalQuantityVariancePercentage;
            }
        }

        public decimal TotalDollarValueVariance
        {
            get
            {
                CanReadProperty("TotalDollarValueVariance", true);
                return _totalDollarValueVariance;
            }
        }

        public decimal TotalDollarValueVariancePercentage
        {
            get
            {
                CanReadProperty("TotalDollarValueVariancePercentage", true);
                return _totalDollarValueVariancePercentage;
            }
        }

        /// <summary>
        /// Gets the Countinventory ID number.
        /// </summary>
        [DataObjectField(true, false)]
        public int CountinventoryId
        {
            get
            {
                CanReadProperty("CountinventoryId", true);
                return _countinventoryId;
            }
        }
        /// <summary>
        /// Gets the Document ID number.
        /// </summary>
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
        }
        /// <summary>
        /// Gets the Name value.
        /// </summary>
        public string Name
        {
            get
            {
                CanReadProperty("Name", true);
                return _name;
            }
        }
        /// <summary>
        /// Gets the Document Date value.
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
        }
        /// <summary>
        /// Gets the Document Reference ID value.
        /// </summary>
        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
        }

        /// <summary>
        /// Gets the Inactive value.
        /// </summary>
        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
        }

        /// <summary>
        /// Gets the Modified By value.
        /// </summary>
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
        }

        /// <summary>
        /// Gets the Last Modified Date value.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets the Last Modified Date value as text.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Text yields an empty string for an empty date, whereas LastModifiedDate yields
                // DateTime.MaxValue.
                return _lastModifiedDate.Text;
            }
        }

        #region Framework Overrides

        /// <summary>
        /// The framework uses this value for equality and hashing, so two items with the same
        /// CountInventory_ID compare equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _countinventoryId;
        }

        /// <summary>
        /// Adds the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Factory method. Gets a <see cref="CountInventoryItem"/> object from the current row of a data reader.
        /// </summary>
        /// <param name="dr">The data reader.</param>
        /// <returns>A reference to the fetched <see cref="CountInventoryItem"/> object.</returns>
        internal static CountInventoryItem GetCountInventoryItem(SafeDataReader dr)
        {
            // The caller must already have called Read on the reader; only the current row is
            // read, and the reader is never advanced here.
            return new CountInventoryItem(dr);
        }

        #endregion //Factory Methods

        #region Constructor

        private CountInventoryItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion //Constructor
        #region Data Access

        /// <summary>
        /// FetchObject copies the scalar columns first; FetchChildren reads nothing and leaves the
        /// reader on the same row.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns NULL columns into 0, false or an empty string, but a column
            // name missing from the result set still throws.
            _countinventoryId = dr.GetInt32("CountInventory_ID");
            _documentID = dr.GetInt32("DocumentID");
            _name = dr.GetString("Name");
            // Passing the field's own EmptyIsMin carries the initializer's empty-is-max setting
            // over to the SmartDate that replaces it.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _inactive = dr.GetBoolean("Inactive");
            _totalInventoryPreCount = dr.GetDecimal("TotalInventoryPreCount");
            _totalDollarValuePreCount = dr.GetDecimal("TotalDollarValuePreCount");
            _totalQuantityVariance = dr.GetDecimal("TotalQuantityVariance");
            _totalQuantityVariancePercentage = dr.GetDecimal("TotalQuantityVariancePercentage");
            _totalDollarValueVariance = dr.GetDecimal("TotalDollarValueVariance");
            _totalDollarValueVariancePercentage = dr.GetDecimal("TotalDollarValueVariancePercentage");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

            //// if the following fails, the columns don't exist in the procedure, ignore any errors
            try
            {
                // Both columns share one try. If VoidReason is missing, VoidMemo is never read and
                // both stay empty; if only VoidMemo is missing, VoidReason keeps its value. The
                // bare catch also swallows any other read failure.
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            }
            catch
            { }

            try
            {
                // Any failure reading this column, including its absence from the result set,
                // leaves the flag false.
                _FindInMobileApp = dr.GetBoolean("FindInMobileApp");
            }
            catch
            {
                _FindInMobileApp = false;
            }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion //Data Access
    }
}
