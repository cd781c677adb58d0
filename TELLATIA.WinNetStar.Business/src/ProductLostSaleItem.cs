using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ProductLostSaleItem (editable child object).<br/>
    /// This class is a child object of <see cref="ProductLostSaleInventory"/> collection.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ProductLostSaleInventory"/> collection.
    /// </remarks>
    [Serializable]
    public class ProductLostSaleItem : BusinessBase<ProductLostSaleItem>
    {
        #region Business Properties and Methods

        private string _customer = string.Empty;
        private string _location = string.Empty;
        private string _itemNumber = string.Empty;
        private string _pricebook = string.Empty;
        private string _oEMVendor = string.Empty;
        private string _oEMDivision = string.Empty;
        private SmartDate _lostSaleDate = new SmartDate(false);
        private string _memo = string.Empty;
        private string _lastModifiedBy = string.Empty;
        private string _salesman = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _reason = string.Empty;
        private string _itemDescription = string.Empty;

        // Category, Group, Class
        private string _category = string.Empty;
        private string _group = string.Empty;
        private string _class = string.Empty;

        public string Customer { get { return _customer; } }
        public string Location { get { return _location; } }
        public string Salesman { get { return _salesman; } }
        public string Reason { get { return _reason; } }
        private int _databaseId;
        private int _productdetailId;
        private int _customerId;
        private int _locationId;
        private decimal _lostSaleQuantity;
        private bool _lostSaleExludeSSO;
        private int _reasonId;
        private int _pricebookId;
        private int _oemvendorId;

        // ADD List Price
        private decimal _listPrice;
        public decimal ListPrice { get { return _listPrice; } }

        // ADD Extended List Price
        private decimal _extendedListPrice;
        public decimal ExtendedListPrice { get { return _extendedListPrice; } }

        // Category, Group, Class
        public string Category { get { return _category; } }
        public string Group { get { return _group; } }
        public string Class { get { return _class; } }

        /// <summary>
        /// Gets the Product lost sale item database ID.
        /// </summary>
        /// <value>The database ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item product detail.
        /// </summary>
        /// <value>The product detail ID.</value>
        public int ProductdetailId
        {
            get
            {
                CanReadProperty("ProductdetailId", true);
                return _productdetailId;
            }
            set
            {
                CanWriteProperty("ProductdetailId", true);
                if (!_productdetailId.Equals(value))
                {
                    _productdetailId = value;
                    PropertyHasChanged("ProductdetailId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item customer.
        /// </summary>
        /// <value>The customer ID.</value>
        public int CustomerId
        {
            get
            {
                CanReadProperty("CustomerId", true);
                return _customerId;
            }
            set
            {
                CanWriteProperty("CustomerId", true);
                if (!_customerId.Equals(value))
                {
                    _customerId = value;
                    PropertyHasChanged("CustomerId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item location.
        /// </summary>
        /// <value>The location ID.</value>
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item NetSuite item number.
        /// </summary>
        /// <value>The item number.</value>
        public string ItemNumber
        {
            get
            {
                CanReadProperty("ItemNumber", true);
                return _itemNumber;
            }
            set
            {
                CanWriteProperty("ItemNumber", true);
                // Null is stored as string.Empty, so the field is never null. The Length checks
                // and the StringRequired rule rely on that.
                if (value == null) value = string.Empty;
                if (!_itemNumber.Equals(value))
                {
                    _itemNumber = value;
                    PropertyHasChanged("ItemNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item NetSuite item description.
        /// </summary>
        /// <value>The item description.</value>
        public string ItemDescription
        {
            get
            {
                CanReadProperty("ItemDescription", true);
                return _itemDescription;
            }
            set
            {
                CanWriteProperty("ItemDescription", true);
                if (value == null) value = string.Empty;
                if (!_itemDescription.Equals(value))
                {
                    _itemDescription = value;
                    PropertyHasChanged("ItemDescription");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item pricebook.
        /// </summary>
        /// <value>The pricebook.</value>
        public string Pricebook
        {
            get
            {
                CanReadProperty("Pricebook", true);
                return _pricebook;
            }
            set
            {
                CanWriteProperty("Pricebook", true);
                if (value == null) value = string.Empty;
                if (!_pricebook.Equals(value))
                {
                    _pricebook = value;
                    PropertyHasChanged("Pricebook");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item OEM vendor.
        /// </summary>
        /// <value>The OEM vendor.</value>
        public string OEMVendor
        {
            get
            {
                CanReadProperty("OEMVendor", true);
                return _oEMVendor;
            }
            set
            {
                CanWriteProperty("OEMVendor", true);
                if (value == null) value = string.Empty;
                if (!_oEMVendor.Equals(value))
                {
                    _oEMVendor = value;
                    PropertyHasChanged("OEMVendor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item OEM division.
        /// </summary>
        /// <value>The OEM division.</value>
        public string OEMDivision
        {
            get
            {
                CanReadProperty("OEMDivision", true);
                return _oEMDivision;
            }
            set
            {
                CanWriteProperty("OEMDivision", true);
                if (value == null) value = string.Empty;
                if (!_oEMDivision.Equals(value))
                {
                    _oEMDivision = value;
                    PropertyHasChanged("OEMDivision");
                }
            }
        }

        /// <summary>
        /// Gets the Product lost sale item lost sale date.
        /// </summary>
        /// <value>The lost sale date.</value>
        public DateTime LostSaleDate
        {
            get
            {
                CanReadProperty("LostSaleDate", true);
                return _lostSaleDate.Date;
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item lost sale date string value.
        /// </summary>
        /// <value>The lost sale date string.</value>
        public string LostSaleDateString
        {
            get
            {
                CanReadProperty("LostSaleDateString", true);
                return _lostSaleDate.Text;
            }
            set
            {
                CanWriteProperty("LostSaleDateString", true);
                if (value == null) value = string.Empty;
                // This compares the SmartDate with the incoming string. When they count as equal,
                // the text is not set again and no change is raised.
                if (!_lostSaleDate.Equals(value))
                {
                    // Setting Text parses the string into the date. Text that cannot be parsed is
                    // left to SmartDate's own handling.
                    _lostSaleDate.Text = value;
                    PropertyHasChanged("LostSaleDateString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item lost sale quantity.
        /// </summary>
        /// <value>The lost sale quantity.</value>
        public decimal LostSaleQuantity
        {
            get
            {
                CanReadProperty("LostSaleQuantity", true);
                return _lostSaleQuantity;
            }
            set
            {
                CanWriteProperty("LostSaleQuantity", true);
                if (!_lostSaleQuantity.Equals(value))
                {
                    _lostSaleQuantity = value;
                    PropertyHasChanged("LostSaleQuantity");
                }
            }
        }

        /// <summary>
        /// Gets the Product lost sale item lost sale exclude SSO flag.
        /// </summary>
        /// <value>The lost sale exclude SSO flag.</value>
        public bool LostSaleExcludeSSO
        {
            get
            {
                CanReadProperty("LostSaleExcludeSSO", true);
                return _lostSaleExludeSSO;
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item memo.
        /// </summary>
        /// <value>The memo.</value>
        public string Memo
        {
            get
            {
                CanReadProperty("Memo", true);
                return _memo;
            }
            set
            {
                CanWriteProperty("Memo", true);
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item last modified by.
        /// </summary>
        /// <value>The last modified by.</value>
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets the Lost Sales line item last modified date.
        /// </summary>
        /// <value>The last modified date.</value>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets or sets the Lost Sales line item last modified date.
        /// </summary>
        /// <value>The last modified date.</value>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                // The same comparison between the SmartDate and the string guards the
                // last-modified date.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item reason.
        /// </summary>
        /// <value>The reason ID.</value>
        public int ReasonId
        {
            get
            {
                CanReadProperty("ReasonId", true);
                return _reasonId;
            }
            set
            {
                CanWriteProperty("ReasonId", true);
                if (!_reasonId.Equals(value))
                {
                    _reasonId = value;
                    PropertyHasChanged("ReasonId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item Pricebook.
        /// </summary>
        /// <value>The Pricebook ID.</value>
        public int PricebookId
        {
            get
            {
                CanReadProperty("PricebookId", true);
                return _pricebookId;
            }
            set
            {
                CanWriteProperty("PricebookId", true);
                if (!_pricebookId.Equals(value))
                {
                    _pricebookId = value;
                    PropertyHasChanged("PricebookId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Product lost sale item OEM vendor.
        /// </summary>
        /// <value>The OEM vendor ID.</value>
        public int OemvendorId
        {
            get
            {
                CanReadProperty("OemvendorId", true);
                return _oemvendorId;
            }
            set
            {
                CanWriteProperty("OemvendorId", true);
                if (!_oemvendorId.Equals(value))
                {
                    _oemvendorId = value;
                    PropertyHasChanged("OemvendorId");
                }
            }
        }

        /// <summary>
        /// Provides access to the ID values for this object type.
        /// </summary>
        /// <remarks>This value will often be a simple integer, but can also be a more
        /// complex object value when a composite key is required. Any classes which use an <see cref="T:System.Object"/>
        /// as this property's value should override <see cref="M:System.Object.ToString"/> and
        /// <see cref="M:System.Object.Equals(System.Object)"/> to provide appropriate comparison semantics. This
        /// value will be used by the UndoableBase.Equals(System.Object) method to determine
        /// reference equality of objects of this type.</remarks>
        protected override object GetIdValue()
        {
            // The database id is the identity, so every unsaved item shares id zero until the
            // insert returns its key.
            return _databaseId;
        }

        /// <summary>
        /// Adds the custom rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common rules.
        /// </summary>
        private void AddCommonRules()
        {
            // ItemNumber
            ValidationRules.AddRule(CommonRules.StringRequired, "ItemNumber");
            // At most 50 characters, matching the rule's length. StringRequired above rejects an
            // empty value.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemNumber", 50));

            // Pricebook
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Pricebook", 50));

            // OEMVendor
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("OEMVendor", 255));

            // OEMDivision
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("OEMDivision", 255));

            // Memo
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Memo", 255));

            // LastModifiedBy
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            // LastModifiedBy is required and capped at 50 characters. It is always sent to the
            // database as given, never as NULL.
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // LastModifiedDateString
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are added first, then custom ones. Both run when CheckRules is called.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Creates a new <see cref="ProductLostSaleItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ProductLostSaleItem"/> object.</returns>
        internal static ProductLostSaleItem NewProductLostSaleItem()
        {
            return new ProductLostSaleItem();
        }

        /// <summary>
        /// Gets a <see cref="ProductLostSaleItem"/> object, based on <see cref="SafeDataReader"/>.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ProductLostSaleItem"/> object.</returns>
        internal static ProductLostSaleItem GetProductLostSaleItem(Csla.Data.SafeDataReader dr)
        {
            return new ProductLostSaleItem(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductLostSaleItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProductLostSaleItem()
        {
            // A new item is validated at once. ItemNumber, LastModifiedBy and
            // LastModifiedDateString start empty or as today's text, so the StringRequired rules
            // make a new item invalid until ItemNumber and LastModifiedBy are set.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductLostSaleItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProductLostSaleItem(SafeDataReader dr)
        {
            // A fetched object is marked as a child before it is loaded, so the parent list owns
            // its saving. Rules are checked in Fetch, after the fields are filled.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Fetches the data from a SafeDataReader to populate a Csla object.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // Order matters here. The fields are loaded first, then MarkOld makes the object clean
            // and not new, so a freshly read row is not saved back. Rules are checked last,
            // against the loaded values.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Fetches the data from a SafeDataReader to populate a Csla object.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _customerId = dr.GetInt32("Customer_ID");
            _locationId = dr.GetInt32("Location_ID");
            _itemNumber = dr.GetString("ItemNumber");
            _pricebook = dr.GetString("Pricebook");
            _oEMVendor = dr.GetString("OEMVendor");
            _oEMDivision = dr.GetString("OEMDivision");
            // The current EmptyIsMin setting is passed on, so a null LostSaleDate column becomes
            // an empty SmartDate that sorts as the minimum date. _lostSaleDate starts as new
            // SmartDate(false), so an empty date counts as the maximum.
            _lostSaleDate = dr.GetSmartDate("LostSaleDate", _lostSaleDate.EmptyIsMin);
            _lostSaleQuantity = dr.GetDecimal("LostSaleQuantity");
            _lostSaleExludeSSO = dr.GetBoolean("LostSaleSSOExclude");
            _memo = dr.GetString("Memo");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _reasonId = dr.GetInt32("Reason_ID");
            _pricebookId = dr.GetInt32("Pricebook_ID");
            _oemvendorId = dr.GetInt32("OEMVendor_ID");
            _reason = dr.GetString("Reason");
            _salesman = dr.GetString("Employee");
            _location = dr.GetString("Location");
            _customer = dr.GetString("Customer");
            _itemDescription = dr.GetString("ItemDescription");

            // Add List Price, Extended List Price
            // Use Try Catch to get around broken .exe references in impacted systems
            try
            {
                _listPrice = dr.GetDecimal("ListPrice");
                _extendedListPrice = dr.GetDecimal("ExtendedListPrice");
            }
            catch { }

            // Category, Group, Class
            // Use Try Catch to get around broken .exe references in impacted systems
            try
            {
                _category = dr.GetString("Category");
                _group = dr.GetString("Group");
                _class = dr.GetString("Class");
            }
            catch { }

        }


        /// <summary>
        /// Fetches the children.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Inserts a new Product lost sale item object in the database.
        /// </summary>
        /// <param name="cn">The connection object reference.</param>
        internal void Insert(SqlConnection cn)
        {
            // A clean item is not written. Once the insert succeeds, MarkOld turns it into an
            // existing row, so the next save goes through Update.
            if (!IsDirty) return;
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the insert command.
        /// </summary>
        /// <param name="cn">The connection object.</param>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "AddProductLostSale";
                AddInsertParameters(cmd);
                cmd.ExecuteNonQuery();
                // The stored procedure returns the new key through the output parameter. It must
                // be read after ExecuteNonQuery, and it replaces the zero that a new object holds,
                // so later updates and deletes target this row.
                _databaseId = (int)cmd.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The sql command object.</param>
        private void AddInsertParameters(SqlCommand cm)
        {
            // omit .Add(..., _databaseId) value as it is auto-generated
            if (_productdetailId != 0)
                cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            else
                cm.Parameters.AddWithValue("@ProductDetail_ID", DBNull.Value);

            if (_customerId != 0)
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            else
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);

            if (_locationId != 0)
                cm.Parameters.AddWithValue("@Location_ID", _locationId);
            else
                cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);

            cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            cm.Parameters.AddWithValue("@Pricebook", _pricebook);

            // An empty vendor string is stored as NULL, not as ''. The same applies to division
            // and memo. ItemNumber and Pricebook are always sent as text, even when empty.
            if (_oEMVendor.Length > (0))
                cm.Parameters.AddWithValue("@OEMVendor", _oEMVendor);
            else
                cm.Parameters.AddWithValue("@OEMVendor", DBNull.Value);

            if (_oEMDivision.Length > (0))
                cm.Parameters.AddWithValue("@OEMDivision", _oEMDivision);
            else
                cm.Parameters.AddWithValue("@OEMDivision", DBNull.Value);

            // DBValue turns an empty SmartDate into DBNull, so a cleared date is stored as NULL.
            cm.Parameters.AddWithValue("@LostSaleDate", _lostSaleDate.DBValue);

            // A quantity of exactly zero is stored as NULL. For example, 0m goes in as NULL and
            // 2.5m goes in as 2.5, so a zero quantity cannot be told apart from a missing one in
            // the database.
            if (_lostSaleQuantity != (0))
                cm.Parameters.AddWithValue("@LostSaleQuantity", _lostSaleQuantity);
            else
                cm.Parameters.AddWithValue("@LostSaleQuantity", DBNull.Value);

            if (_memo.Length > (0))
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            if (_reasonId != 0)
                cm.Parameters.AddWithValue("@Reason_ID", _reasonId);
            else
                cm.Parameters.AddWithValue("@Reason_ID", DBNull.Value);

            if (_pricebookId != 0)
                cm.Parameters.AddWithValue("@Pricebook_ID", _pricebookId);
            else
                cm.Parameters.AddWithValue("@Pricebook_ID", DBNull.Value);

            if (_oemvendorId != 0)
                cm.Parameters.AddWithValue("@OEMVendor_ID", _oemvendorId);
            else
                cm.Parameters.AddWithValue("@OEMVendor_ID", DBNull.Value);

            // _databaseId is only a placeholder for the output parameter's type and value. Its
            // direction is changed to Output next, and the procedure fills it in.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Updates in the database all changes made to the Product lost sale item object.
        /// </summary>
        /// <param name="cn">The connection object.</param>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            // The first check asks whether this object or its children are dirty. The second asks
            // only about this object's own fields, so an unchanged row is not rewritten when only
            // its children changed.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the update command.
        /// </summary>
        /// <param name="cn">The connection object.</param>
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UpdateProductLostSale";
                AddUpdateParameters(cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            // The key picks the row to update. Its value came from the fetch or from the insert
            // output.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);

            if (_productdetailId != 0)
                cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            else
                cm.Parameters.AddWithValue("@ProductDetail_ID", DBNull.Value);

            if (_customerId != 0)
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            else
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);

            if (_locationId != 0)
                cm.Parameters.AddWithValue("@Location_ID", _locationId);
            else
                cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);

            cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            cm.Parameters.AddWithValue("@Pricebook", _pricebook);

            if (_oEMVendor.Length > (0))
                cm.Parameters.AddWithValue("@OEMVendor", _oEMVendor);
            else
                cm.Parameters.AddWithValue("@OEMVendor", DBNull.Value);

            if (_oEMDivision.Length > (0))
                cm.Parameters.AddWithValue("@OEMDivision", _oEMDivision);
            else
                cm.Parameters.AddWithValue("@OEMDivision", DBNull.Value);

            cm.Parameters.AddWithValue("@LostSaleDate", _lostSaleDate.DBValue);

            if (_lostSaleQuantity != (0))
                cm.Parameters.AddWithValue("@LostSaleQuantity", _lostSaleQuantity);
            else
                cm.Parameters.AddWithValue("@LostSaleQuantity", DBNull.Value);

            if (_memo.Length > (0))
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            if (_reasonId != 0)
                cm.Parameters.AddWithValue("@Reason_ID", _reasonId);
            else
                cm.Parameters.AddWithValue("@Reason_ID", DBNull.Value);

            if (_pricebookId != 0)
                cm.Parameters.AddWithValue("@Pricebook_ID", _pricebookId);
            else
                cm.Parameters.AddWithValue("@Pricebook_ID", DBNull.Value);

            if (_oemvendorId != 0)
                cm.Parameters.AddWithValue("@OEMVendor_ID", _oemvendorId);
            else
                cm.Parameters.AddWithValue("@OEMVendor_ID", DBNull.Value);
        }

        /// <summary>
        /// Updates the children.
        /// </summary>
        /// <param name="cn">The connection object.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        #endregion

        #region Data Access - Delete

        /// <summary>
        /// Self deletes the Product lost sale item object from database.
        /// </summary>
        /// <param name="cn">The connection object.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (IsNew) return;

            ExecuteDelete(cn);
            // After the delete, MarkNew treats the object as never saved. If it were saved again,
            // it would be inserted, not updated.
            MarkNew();
        }

        /// <summary>
        /// Executes the delete command.
        /// </summary>
        /// <param name="cn">The connection object.</param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "DeleteProductLostSale";
                cmd.Parameters.AddWithValue("@Database_ID", _databaseId);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
