/*
 * Holds one staged change to a single catalog field for one part, price book and location, with
 * its old and proposed values, and saves, updates or deletes that row through stored procedures
 * inside a caller's SQL transaction. GetCatalogChange loads a row from a SafeDataReader. It
 * fetches the columns, marks the object old, checks the validation rules and then runs SetProps.
 * SetProps turns the raw field name into a display name, a value type and a display format, and
 * the NewValue setter and FieldName getter depend on that result. Insert, Update and DeleteSelf
 * all return early for objects that are not dirty, and the NewValue setter is the only member here
 * that marks an object dirty.
 */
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
    /// Both factory methods and both constructors are non-public, so instances are created only
    /// inside this assembly. Each instance is marked as a child, so it is saved through Insert,
    /// Update and DeleteSelf with a transaction supplied by its owner rather than on its own.
    /// </summary>
    [Serializable()]
    public class CatalogChange : BusinessBase<CatalogChange>
    {
        /// <summary>
        /// Primary key of the change row. It is zero until FetchObject reads it or ExecuteInsert
        /// reads back the output parameter, and it is also the identity returned by GetIdValue.
        /// </summary>
        private int _databaseId = 0;
        private Guid _updateID = Guid.Empty;
        private int _tableID = 0;
        private string _tableName = string.Empty;
        private int _locationID = 0;
        private string _priceBook = string.Empty;
        private string _partNumber = string.Empty;
        private string _oemVendor = string.Empty;
        private string _oemDivision = string.Empty;
        private string _fieldName = string.Empty;
        /// <summary>
        /// Old and proposed values are kept as the raw boxed reader values, so either may be
        /// DBNull; Variance casts them to decimal only for price fields.
        /// </summary>
        private object _fieldValue;
        private object _newValue;
        /// <summary>
        /// Kept and validated as text of at most 50 characters, not as a date.
        /// </summary>
        private string _updateDate = string.Empty;
        private int _ctypecode = 0;
        /// <summary>
        /// Display name from the optional FriendlyName column. When it is empty, SetProps may put a
        /// built-in name here, and FieldName falls back to _fieldName.
        /// </summary>
        private string _friendlyName = string.Empty;
        /// <summary>
        /// Target type for NewValue conversions. It stays String unless SetProps finds a Boolean or
        /// Decimal field, so objects from NewCatalogChange, which never run SetProps, always
        /// convert to string.
        /// </summary>
        private Type _friendlyType = Type.GetType("System.String");
        private Format _friendlyFormat = Format.eString;
        /// <summary>
        /// Filled by FetchObject but not covered by any validation rule and not sent by any save.
        /// </summary>
        private string _location = string.Empty;

        /// <summary>
        /// Display hint chosen by SetProps: currency for price columns, numeric for multiples and
        /// quantities, boolean for Serialized, and string for everything else.
        /// </summary>
        public enum Format
        {
            eCurrency,
            eString,
            eNumeric,
            eBoolean
        }

        /// <summary>
        /// Unlike most getters here, this one, FieldType and FieldFormat skip the CanReadProperty
        /// check.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }

        [DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        public Guid UpdateID
        {
            get
            {
                CanReadProperty("UpdateID", true);
                return _updateID;
            }
        }

        public int TableID
        {
            get
            {
                CanReadProperty("TableID", true);
                return _tableID;
            }
        }

        public string TableName
        {
            get
            {
                CanReadProperty("TableName", true);
                return _tableName;
            }
        }

        public int LocationID
        {
            get
            {
                CanReadProperty("LocationID", true);
                return _locationID;
            }
        }

        public string PriceBook
        {
            get
            {
                CanReadProperty("PriceBook", true);
                return _priceBook;
            }
        }

        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
            }
        }

        public string OemVendor
        {
            get
            {
                CanReadProperty("OemVendor", true);
                return _oemVendor;
            }
        }

        public string OemDivision
        {
            get
            {
                CanReadProperty("OemDivision", true);
                return _oemDivision;
            }
        }

        public Type FieldType
        {
            get { return _friendlyType; }
        }

        public Format FieldFormat
        {
            get { return _friendlyFormat; }
        }

        /// <summary>
        /// Returns the display name when one was fetched or set by SetProps, otherwise the raw
        /// column name. The required and length rules are registered under this property name.
        /// </summary>
        public string FieldName
        {
            get
            {
                CanReadProperty("FieldName", true);
                if (!_friendlyName.Equals(string.Empty))
                    return _friendlyName;
                else
                    return _fieldName;
            }
        }

        public object FieldValue
        {
            get
            {
                CanReadProperty("FieldValue", true);
                return _fieldValue;
            }
        }

        /// <summary>
        /// Relative change of NewValue against FieldValue as a fraction, not a percentage. For
        /// example, 10.00 raised to 12.50 gives (12.50 - 10.00) / 10.00 = 0.25, and a drop to 7.50
        /// gives -0.25.
        /// </summary>
        public decimal Variance
        {
            get
            {
                // A substring test on the raw _fieldName, not the display name, so every Cost,
                // List, Trade and Special price column handled in SetProps qualifies, for example
                // CostWOCore or Special2SCore.
                if (_fieldName.Contains("Total") || _fieldName.Contains("PCore") || _fieldName.Contains("WOCore") || _fieldName.Contains("SCore"))
                {
                    // A zero old value returns zero instead of dividing by zero, and so does a
                    // DBNull value on either side. These casts throw if either value is not a boxed decimal.
                    if (Convert.IsDBNull(FieldValue) || Convert.IsDBNull(NewValue) || ((decimal)FieldValue) == decimal.Zero)
                        return decimal.Zero;
                    else
                        return ((((decimal)NewValue) - ((decimal)FieldValue)) / ((decimal)FieldValue));
                }

                // Fields such as Weight, SetMultiple or MinOrderQuantity always report zero.
                return decimal.Zero;
            }
        }

        public object NewValue
        {
            get
            {
                CanReadProperty("NewValue", true);
                return _newValue;
            }
            // Converts the incoming value to _friendlyType before anything else. For a CostTotal
            // field, "12.50" becomes the decimal 12.50. A value that cannot be converted, such as
            // "abc" for that field, is dropped silently and leaves the old value and dirty state
            // unchanged.
            set
            {
                object checkValue;
                try
                {
                    checkValue = Convert.ChangeType(value, _friendlyType);
                }
                catch
                {
                    // no conversion... no set...
                    return;
                }
                // The authorization check is reached only after a successful conversion, so an
                // unconvertible value returns before it.
                CanWriteProperty("NewValue", true);
                // The comparison uses the converted value, so setting a value equal to the current
                // one does not mark the object dirty.
                if (!_newValue.Equals(checkValue))
                {
                    _newValue = checkValue;
                    // PropertyHasChanged marks the object dirty, which is what lets Update and
                    // DeleteSelf act on it. It also re-checks this property's rules and raises
                    // change notification.
                    PropertyHasChanged("NewValue");
                }
            }
        }

        public string UpdateDate
        {
            get
            {
                CanReadProperty("UpdateDate", true);
                return _updateDate;
            }
        }

        public int cTypeCode
        {
            get
            {
                CanReadProperty("cTypeCode", true);
                return _ctypecode;
            }
        }

        /// <summary>
        /// CSLA uses this value for equality, so all unsaved objects report the same id, zero,
        /// until an insert assigns the key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Every listed string except OemDivision is required. OemDivision may be empty but may not
        /// exceed 15 characters. Each limit here is the maximum length of the value returned by
        /// that property.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "TableName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TableName", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "PriceBook");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PriceBook", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "PartNumber");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PartNumber", 35));
            ValidationRules.AddRule(CommonRules.StringRequired, "OemVendor");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OemVendor", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OemDivision", 15));
            ValidationRules.AddRule(CommonRules.StringRequired, "FieldName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FieldName", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "UpdateDate");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UpdateDate", 50));
        }

        /// <summary>
        /// Registers the common length and required rules first, then the custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Picks the display name, value type and format from the raw field name. A fetched
        /// FriendlyName always wins over the built-in name, but type and format are set regardless.
        /// For example, CostPCore with no fetched name becomes "Primary Core - Cost", Decimal,
        /// currency. Names with no case here, and SKU, UPC and the dimension and weight fields,
        /// keep String type, string format and whatever name was fetched.
        /// </summary>
        internal void SetProps()
        {
            switch (_fieldName)
            {
                case "Description":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Description";
                    break;
                case "SKU":
                    break;
                case "UPC":
                    break;
                case "CorePartNumber":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Core Part Number";
                    break;
                // Serialized changes only type and format, so NewValue input must convert to a
                // Boolean; the displayed name stays the fetched one or the raw column name.
                case "Serialized":
                    _friendlyType = Type.GetType("System.Boolean");
                    _friendlyFormat = Format.eBoolean;
                    break;
                case "Height":
                    break;
                case "Length":
                    break;
                case "Width":
                    break;
                case "Weight":
                    break;
                case "InsideDiameter":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Inside Diameter";
                    break;
                case "OutsideDiameter":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Outside Diameter";
                    break;
                // From here through Special3SCore, every price column is Decimal with currency
                // format, and these are the raw names Variance recognises.
                case "CostTotal":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Cost";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "CostPCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Primary Core - Cost";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "CostWOCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Cost WO Core";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "CostSCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Secondary Core - Cost";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "ListTotal":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "List";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "ListPCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Primary Core - List";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "ListWOCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "List WO Core";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "ListSCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Secondary Core - List";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "TradeTotal":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Trade";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "TradePCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Primary Core - Trade";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "TradeWOCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Trade WO Core";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "TradeSCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Secondary Core - Trade";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special1Total":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Special1";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special1PCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Primary Core - Special1";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special1WOCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Special1 WO Core";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special1SCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Secondary Core - Special1";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special2Total":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Special2";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special2PCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Primary Core - Special2";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special2WOCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Special2 WO Core";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special2SCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Secondary Core - Special2";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special3Total":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Special3";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special3PCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Primary Core - Special3";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special3WOCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Special3 WO Core";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                case "Special3SCore":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Secondary Core - Special3";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eCurrency;
                    break;
                // Multiples and quantities are Decimal but formatted as numeric, not currency, and
                // Variance reports zero for them.
                case "SetMultiple":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Set Multiple";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eNumeric;
                    break;
                case "PackageMultiple":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Package Multiple";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eNumeric;
                    break;
                // PurchaseUoM and ItemCode only get a display name, so their values stay strings.
                case "PurchaseUoM":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Purchase UoM";
                    break;
                case "NumOfPricingUnitsIncludedInCost":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Num. Of Pricing Units In Cost";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eNumeric;
                    break;
                case "MinOrderQuantity":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Min. Order Quantity";
                    _friendlyType = Type.GetType("System.Decimal");
                    _friendlyFormat = Format.eNumeric;
                    break;
                case "ItemCode":
                    if (_friendlyName.Equals(string.Empty))
                        _friendlyName = "Item Code";
                    break;
            }
        }

        /// <summary>
        /// Creates an unsaved child with default field values. SetProps is not run, so NewValue
        /// conversions target string.
        /// </summary>
        internal static CatalogChange NewCatalogChange()
        {
            return new CatalogChange();
        }

        /// <summary>
        /// Builds a child from the reader's current row; the caller is responsible for advancing
        /// the reader.
        /// </summary>
        internal static CatalogChange GetCatalogChange(SafeDataReader dr)
        {
            return new CatalogChange(dr);
        }

        /// <summary>
        /// CheckRules runs against empty defaults, so a new object is invalid from the start,
        /// because every required string begins empty.
        /// </summary>
        private CatalogChange()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// SetProps must follow Fetch because it reads _fieldName and the fetched friendly name.
        /// Run earlier, it would see empty strings and leave every field as a plain string.
        /// </summary>
        private CatalogChange(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
            SetProps();
        }

        /// <summary>
        /// MarkOld clears the new and dirty flags, so a loaded row is neither inserted nor counted
        /// as changed. The rules are then checked against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads one row by column name. FieldValue and NewValue are taken through the indexer, so
        /// they keep their database type and any DBNull. The string columns are read through
        /// SafeDataReader, which returns an empty string for NULL.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _updateID = dr.GetGuid("UpdateID");
            _tableID = dr.GetInt32("TableID");
            _tableName = dr.GetString("TableName");
            _locationID = dr.GetInt32("LocationID");
            _priceBook = dr.GetString("PriceBook");
            _partNumber = dr.GetString("PartNumber");
            _oemVendor = dr.GetString("OemVendor");
            _oemDivision = dr.GetString("OemDivision");
            _fieldName = dr.GetString("FieldName");
            _fieldValue = dr["FieldValue"];
            _newValue = dr["NewValue"];
            _updateDate = dr.GetString("UpdateDate");
            _ctypecode = dr.GetInt32("TypeCode");
            _location = dr.GetString("Location");
            // FriendlyName is optional. It is cleared first, so if the column is absent from the
            // result or reading it throws, the name stays empty and SetProps can supply its
            // built-in name.
            try
            {
                _friendlyName = string.Empty;
                _friendlyName = dr.GetString("FriendlyName");
            }
            catch
            {
            }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Skips clean objects. After AddCatalogChange stores the row and its new key is read back,
        /// MarkOld makes later saves go through Update instead.
        /// </summary>
        internal void Insert(SqlTransaction tr)
        {
            if (!IsDirty)
            {
                return;
            }

            ExecuteInsert(tr);
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// The command joins the caller's transaction, so the insert commits or rolls back with it.
        /// A CommandTimeout of zero lets the procedure run with no time limit.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddCatalogChange";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The unboxing cast expects the procedure to put an int in the output parameter;
                // that value becomes the key used by later updates and deletes.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@UpdateID", _updateID);
            cm.Parameters.AddWithValue("@TableID", _tableID);
            cm.Parameters.AddWithValue("@TableName", _tableName);
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@OemVendor", _oemVendor);
            cm.Parameters.AddWithValue("@OemDivision", _oemDivision);
            cm.Parameters.AddWithValue("@FieldName", _fieldName);
            cm.Parameters.AddWithValue("@FieldValue", _fieldValue);
            cm.Parameters.AddWithValue("@NewValue", _newValue);
            cm.Parameters.AddWithValue("@UpdateDate", _updateDate);
            cm.Parameters.AddWithValue("@TypeCode", _ctypecode);
            // Added with the current key so that AddWithValue infers an int parameter, then
            // switched to output so the procedure can return the new key.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Saves only dirty objects. Every column is sent, not just NewValue, and MarkOld then
        /// clears the dirty flag so a repeated call does nothing.
        /// </summary>
        internal void Update(SqlTransaction tr)
        {
            if (!IsDirty)
            {
                return;
            }

            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateCatalogChange";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The same columns as the insert, plus the existing key passed as input to select the row.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@UpdateID", _updateID);
            cm.Parameters.AddWithValue("@TableID", _tableID);
            cm.Parameters.AddWithValue("@TableName", _tableName);
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@OemVendor", _oemVendor);
            cm.Parameters.AddWithValue("@OemDivision", _oemDivision);
            cm.Parameters.AddWithValue("@FieldName", _fieldName);
            cm.Parameters.AddWithValue("@FieldValue", _fieldValue);
            cm.Parameters.AddWithValue("@NewValue", _newValue);
            cm.Parameters.AddWithValue("@UpdateDate", _updateDate);
            cm.Parameters.AddWithValue("@TypeCode", _ctypecode);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Deletes only an object that is both dirty and already saved. A new object has no row,
        /// and a clean one is left in place. MarkNew afterwards makes the object new again, so a
        /// later Insert would create a fresh row.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
            {
                return;
            }

            // only delete this item if it is old
            if (IsNew)
            {
                return;
            }

            ExecuteDelete(tr);
            MarkNew();
        }

        /// <summary>
        /// The row is removed by its key alone, in the caller's transaction.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteCatalogChange";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
    }
}
