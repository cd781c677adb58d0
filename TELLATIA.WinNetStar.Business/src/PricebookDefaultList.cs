using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// PricebookDefaultListItem (read only object).<br/>
    /// This is a generated base class of <see cref="PricebookDefaultListItem"/> object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="PricebookDefaultList"/> collection.
    /// </remarks>
    [Serializable()]
    public class PricebookDefaultListItem : Csla.ReadOnlyBase<PricebookDefaultListItem>
    {
        #region Business Properties

        /// <summary>
        /// Maintains metadata about <see cref="OemvendorId"/> property.
        /// </summary>
        [NotUndoable]
        private int _oemvendorId = default(int);

        /// <summary>
        /// Gets the OEM Vendor ID.
        /// </summary>
        /// <value>The OEM Vendor ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int OemvendorId
        {
            // Key for data binding and data-source designers only. Object identity comes from
            // GetIdValue, which returns this same value.
            get { return _oemvendorId; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="PricebookDefaultID"/> property.
        /// </summary>
        [NotUndoable]
        private int _pricebookDefaultID = default(int);

        /// <summary>
        /// Gets the Pricebook Default ID.
        /// </summary>
        /// <value>The Pricebook Default ID.</value>
        public int PricebookDefaultID
        {
            get { return _pricebookDefaultID; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="OEMVendorNumber"/> property.
        /// </summary>
        [NotUndoable]
        private string _oEMVendorNumber = string.Empty;

        /// <summary>
        /// Gets the OEM Vendor Number.
        /// </summary>
        /// <value>The OEM Vendor Number.</value>
        public string OEMVendorNumber
        {
            get { return _oEMVendorNumber; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="OEMVendorName"/> property.
        /// </summary>
        [NotUndoable]
        private string _oEMVendorName = string.Empty;

        /// <summary>
        /// Gets the OEM Vendor Name.
        /// </summary>
        /// <value>The OEM Vendor Name.</value>
        public string OEMVendorName
        {
            get { return _oEMVendorName; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="PricebookId"/> property.
        /// </summary>
        [NotUndoable]
        private int _pricebookId = default(int);

        /// <summary>
        /// Gets the Price Book ID.
        /// </summary>
        /// <value>The Price Book ID.</value>
        public int PricebookId
        {
            get { return _pricebookId; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="PriceBook"/> property.
        /// </summary>
        [NotUndoable]
        private string _priceBook = string.Empty;

        /// <summary>
        /// Gets the Price Book.
        /// </summary>
        /// <value>The Price Book.</value>
        public string PriceBook
        {
            get { return _priceBook; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="IsSystem"/> property.
        /// </summary>
        [NotUndoable]
        private bool _isSystem = default(bool);

        /// <summary>
        /// Gets the Is System.
        /// </summary>
        /// <value><c>true</c> if Is System; otherwise, <c>false</c>.</value>
        public bool IsSystem
        {
            get { return _isSystem; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="LastModifiedBy"/> property.
        /// </summary>
        [NotUndoable]
        private string _lastModifiedBy = string.Empty;

        /// <summary>
        /// Gets the Last Modified By.
        /// </summary>
        /// <value>The Last Modified By.</value>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="LastModifiedDate"/> property.
        /// </summary>
        [NotUndoable]
        private SmartDate _lastModifiedDate = new SmartDate(false);

        /// <summary>
        /// Gets the Last Modified Date.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public DateTime LastModifiedDate
        {
            // A null Last_Modified_Date becomes an empty SmartDate. Because the field is built
            // with SmartDate(false), an empty date reads here as DateTime.MaxValue, not MinValue.
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets the Last Modified Date for display.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public string LastModifiedDateString
        {
            // Text for an empty SmartDate is an empty string, so callers can show a blank date
            // instead of the MaxValue sentinel.
            get { return _lastModifiedDate.Text; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="LocationId"/> property.
        /// </summary>
        [NotUndoable]
        private int _locationId = default(int);

        /// <summary>
        /// Gets the Location ID.
        /// </summary>
        /// <value>The Location ID.</value>
        public int LocationId
        {
            get { return _locationId; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SourceAccounting"/> property.
        /// </summary>
        [NotUndoable]
        private string _sourceAccounting = string.Empty;

        /// <summary>
        /// Gets the Accounting Source.
        /// </summary>
        /// <value>The Accounting Source.</value>
        public string SourceAccounting
        {
            get { return _sourceAccounting; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SourcePricing"/> property.
        /// </summary>
        [NotUndoable]
        private string _sourcePricing = string.Empty;

        /// <summary>
        /// Gets the Pricing Source.
        /// </summary>
        /// <value>The Pricing Source.</value>
        public string SourcePricing
        {
            get { return _sourcePricing; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SourceStocking"/> property.
        /// </summary>
        [NotUndoable]
        private string _sourceStocking = string.Empty;

        /// <summary>
        /// Gets the Stocking Source.
        /// </summary>
        /// <value>The Stocking Source.</value>
        public string SourceStocking
        {
            get { return _sourceStocking; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="StockClass"/> property.
        /// </summary>
        [NotUndoable]
        private string _stockClass = string.Empty;

        /// <summary>
        /// Gets the Stock Class.
        /// </summary>
        /// <value>The Stock Class.</value>
        public string StockClass
        {
            get { return _stockClass; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="OEMVendorInactive"/> property.
        /// </summary>
        [NotUndoable]
        private bool _oEMVendorInactive = default(bool);

        /// <summary>
        /// Gets the OEMVendor Inactive.
        /// </summary>
        /// <value><c>true</c> if OEMVendor Inactive; otherwise, <c>false</c>.</value>
        public bool OEMVendorInactive
        {
            get { return _oEMVendorInactive; }
        }


        /// <summary>
        /// Maintains metadata about <see cref="SSOLocationOverride"/> property.
        /// </summary>
        [NotUndoable]
        private int _ssoLocationOverride = default(int);

        /// <summary>
        /// Gets the SSO Location Override Id.
        /// </summary>
        /// <value>The SSO Location Override Id.</value>
        public int SSOLocationOverride
        {
            get { return _ssoLocationOverride; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SSOLocationOverrideString"/> property.
        /// </summary>
        [NotUndoable]
        private string _ssoLocationOverrideString = string.Empty;

        /// <summary>
        /// Gets the SSO Location Override Text.
        /// </summary>
        /// <value>The SSO Location Override Text.</value>
        public string SSOLocationOverrideString
        {
            get { return _ssoLocationOverrideString; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SourceAccountingID"/> property.
        /// </summary>
        [NotUndoable]
        private int _sourceAccountingId = default(int);

        /// <summary>
        /// Gets the Accounting Source ID.
        /// </summary>
        /// <value>The Accounting Source ID.</value>
        public int SourceAccountingID
        {
            get { return _sourceAccountingId; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SourcePricingID"/> property.
        /// </summary>
        [NotUndoable]
        private int _sourcePricingId = default(int);

        /// <summary>
        /// Gets the Pricing Source ID.
        /// </summary>
        /// <value>The Pricing Source ID.</value>
        public int SourcePricingID
        {
            get { return _sourcePricingId; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SourceStockingID"/> property.
        /// </summary>
        [NotUndoable]
        private int _sourceStockingId = default(int);

        /// <summary>
        /// Gets the Stocking Source ID.
        /// </summary>
        /// <value>The Stocking Source ID.</value>
        public int SourceStockingID
        {
            get { return _sourceStockingId; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="StockClassID"/> property.
        /// </summary>
        [NotUndoable]
        private int _stockClassId = default(int);

        /// <summary>
        /// Gets the Stock Class ID.
        /// </summary>
        /// <value>The Stock Class ID.</value>
        public int StockClassID
        {
            get { return _stockClassId; }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Returns the identity value of the current object.
        /// </summary>
        protected override object GetIdValue()
        {
            // Identity is the OEM vendor alone. Two rows for the same vendor at different
            // locations or price books count as equal wherever CSLA uses this value for equality
            // or hashing.
            return _oemvendorId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal so that only the list in this assembly builds items, always from an
        /// already-positioned reader row.
        /// </summary>
        internal static PricebookDefaultListItem GetPricebookDefaultListItem(SafeDataReader dr)
        {
            return new PricebookDefaultListItem(dr);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PricebookDefaultListItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to initialize from.</param>
        private PricebookDefaultListItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="PricebookDefaultListItem"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads the values of a <see cref="PricebookDefaultListItem"/> object from the data source.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // These columns are required. A missing column throws and the whole list load fails.
            // SafeDataReader turns database nulls into 0, empty string or false, so those values
            // cannot be told apart from real zeros or blanks.
            _oemvendorId = dr.GetInt32("OEMVendor_ID");
            _pricebookDefaultID = dr.GetInt32("PricebookDefaultID");
            _oEMVendorNumber = dr.GetString("OEMVendorNumber");
            _oEMVendorName = dr.GetString("OEMVendorName");
            _pricebookId = dr.GetInt32("PriceBook_ID");
            _priceBook = dr.GetString("PriceBook");
            _isSystem = dr.GetBoolean("IsSystem");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the field's own EmptyIsMin keeps the empty-date convention set by the
            // initializer, instead of switching it per row.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _locationId = dr.GetInt32("Location_ID");
            _sourceAccounting = dr.GetString("SourceAccounting");
            _sourcePricing = dr.GetString("SourcePricing");
            _sourceStocking = dr.GetString("SourceStocking");
            _stockClass = dr.GetString("StockClass");
            _oEMVendorInactive = dr.GetBoolean("OEMVendorInactive");
            _ssoLocationOverride = dr.GetInt32("SSOLocationOverride");
            _ssoLocationOverrideString = dr.GetString("SSOLocationOverrideString");
            
            // The four ID columns are optional, and they are read in sequence. If one is absent,
            // the ones before it keep their values and the rest stay 0. For example, if
            // SourcePricingID is missing, SourceAccountingID is loaded but the pricing, stocking
            // and stock class IDs all read 0.
            try
            {
                _sourceAccountingId = dr.GetInt32("SourceAccountingID");
                _sourcePricingId = dr.GetInt32("SourcePricingID");
                _sourceStockingId = dr.GetInt32("SourceStockingID");
                _stockClassId = dr.GetInt32("StockClassID");
            }
            catch
            {
                // Do Nothing, SP doesn't return this value    
            }
        }

        /// <summary>
        /// Loads child <see cref="PricebookDefaultListItem"/> objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
