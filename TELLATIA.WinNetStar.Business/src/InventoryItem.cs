/*
 * Holds one inventory balance row as a CSLA child object that its owning ProductDetail loads and
 * saves. The row covers quantities on hand, on order and committed, dollar values and close
 * figures. Loading goes through GetInventoryItem, which reads a SafeDataReader row into fields and
 * marks the object old. New rows come from NewInventoryItem. The parent drives saving by passing
 * its open SqlTransaction to Insert, Update or DeleteSelf, each of which calls a stored procedure
 * on that transaction. Derived figures such as average cost per unit and quantity available are
 * computed on each read.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class InventoryItem : BusinessBase<InventoryItem>
    {
        #region Business Method
        /// <summary>
        /// Display-only values that FetchObject fills from the location, company and bin columns.
        /// They have no setters and are not sent back by insert or update.
        /// </summary>
        string _binLocation = string.Empty;
        string _company = string.Empty;
        string _location = string.Empty;
        public string BinLocation
        {
            get { return _binLocation; }
        }
        public string Location
        {
            get { return _location; }
        }
        public string Company
        {
            get { return _company; }
        }
        /// <summary>
        /// Divides DollarValue by QuantityOnHand, reading the fields directly so no read
        /// authorization check runs. A zero quantity returns 0 instead of throwing
        /// DivideByZeroException. Example: 150.00 over 12 units gives 12.50.
        /// </summary>
        public decimal AverageCostPerUnit
        {
            get
            {
                if (_quantityOnHand == 0)
                {
                    return 0;
                }
                else
                {
                    return _dollarValue / _quantityOnHand;
                }
            }
        }
        /// <summary>
        /// Goes through the property getters, so their CanReadProperty checks run. 20 on hand with
        /// 5 committed gives 15, and the result goes negative if more is committed than is held.
        /// </summary>
        public decimal AvailableForSale
        {
            get { return (QuantityOnHand - QuantityCommittedOnHand); }
        }
        /// <summary>
        /// Same pattern for incoming stock: 40 on order less 10 committed against it gives 30.
        /// </summary>
        public decimal OnStockOrder
        {
            get
            {
                return QuantityOnOrder - QuantityCommittedOnOrder;
            }
        }
        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// A stored cost figure, read from the AverageCost column and written back on insert and
        /// update. Its setter skips CanWriteProperty, and its value is separate from the computed
        /// AverageCostPerUnit.
        /// </summary>
        decimal _averageCost = 0;
        public decimal AverageCost
        {
            get { return _averageCost; }
            set
            {
                if (!_averageCost.Equals(value))
                {
                    _averageCost = value;
                    PropertyHasChanged("AverageCost");
                }
            }
        }
        /// <summary>
        /// A new object starts stamped with the current user name and today's date, so the
        /// required-field rules on LastModifiedBy and LastModifiedDateString can pass before any
        /// edit. FetchObject replaces both for loaded rows, and ExecuteUpdate restamps them before
        /// each update.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// Starts as an empty SmartDate. LastCloseDate exposes its Date, and FetchObject reads it
        /// using this field's own empty-is-min setting.
        /// </summary>
        private SmartDate _lastclosedate = new SmartDate();
        public DateTime LastCloseDate
        {
            get { return _lastclosedate.Date; }
        }

        private int _databaseId = 0;
        /// <summary>
        /// DataObjectField(true, true) marks the key as primary and identity for data-binding
        /// designers. The value comes from the database, either from the fetched row or from the
        /// output parameter of AddInventory.
        /// </summary>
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
        /// CSLA uses this value as the object's identity, so an item not yet inserted reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        private int _productdetailId = 0;
        /// <summary>
        /// Each writable property follows one pattern: check write permission, compare, assign,
        /// then call PropertyHasChanged. That call marks the object dirty and reruns the rules for
        /// that property. Assigning an equal value leaves IsDirty unchanged.
        /// </summary>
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

        private int _productId = 0;
        public int ProductId
        {
            get
            {
                CanReadProperty("ProductId", true);
                return _productId;
            }
            set
            {
                CanWriteProperty("ProductId", true);
                if (!_productId.Equals(value))
                {
                    _productId = value;
                    PropertyHasChanged("ProductId");
                }
            }
        }

        private int _locationId = 0;
        /// <summary>
        /// Holds the location key. When an insert is given a parent, this is overwritten from the
        /// parent's PartyId.
        /// </summary>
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

        private decimal _quantityOnHand = 0.0M;
        public decimal QuantityOnHand
        {
            get
            {
                CanReadProperty("QuantityOnHand", true);
                return _quantityOnHand;
            }
            set
            {
                CanWriteProperty("QuantityOnHand", true);
                if (!_quantityOnHand.Equals(value))
                {
                    _quantityOnHand = value;
                    PropertyHasChanged("QuantityOnHand");
                }
            }
        }

        private decimal _quantityCommittedOnHand = 0.0M;
        public decimal QuantityCommittedOnHand
        {
            get
            {
                CanReadProperty("QuantityCommittedOnHand", true);
                return _quantityCommittedOnHand;
            }
            set
            {
                CanWriteProperty("QuantityCommittedOnHand", true);
                if (!_quantityCommittedOnHand.Equals(value))
                {
                    _quantityCommittedOnHand = value;
                    PropertyHasChanged("QuantityCommittedOnHand");
                }
            }
        }

        private decimal _quantityOnOrder = 0.0M;
        public decimal QuantityOnOrder
        {
            get
            {
                CanReadProperty("QuantityOnOrder", true);
                return _quantityOnOrder;
            }
            set
            {
                CanWriteProperty("QuantityOnOrder", true);
                if (!_quantityOnOrder.Equals(value))
                {
                    _quantityOnOrder = value;
                    PropertyHasChanged("QuantityOnOrder");
                }
            }
        }

        private decimal _quantityOnOrderPromo = 0.0M;
        public decimal QuantityOnOrderPromo
        {
            get
            {
                CanReadProperty("QuantityOnOrderPromo", true);
                return _quantityOnOrderPromo;
            }
            set
            {
                CanWriteProperty("QuantityOnOrderPromo", true);
                if (!_quantityOnOrderPromo.Equals(value))
                {
                    _quantityOnOrderPromo = value;
                    PropertyHasChanged("QuantityOnOrderPromo");
                }
            }
        }

        private decimal _quantityCommittedOnOrder = 0.0M;
        public decimal QuantityCommittedOnOrder
        {
            get
            {
                CanReadProperty("QuantityCommittedOnOrder", true);
                return _quantityCommittedOnOrder;
            }
            set
            {
                CanWriteProperty("QuantityCommittedOnOrder", true);
                if (!_quantityCommittedOnOrder.Equals(value))
                {
                    _quantityCommittedOnOrder = value;
                    PropertyHasChanged("QuantityCommittedOnOrder");
                }
            }
        }

        private decimal _dollarValue = 0.0M;
        public decimal DollarValue
        {
            get
            {
                CanReadProperty("DollarValue", true);
                return _dollarValue;
            }
            set
            {
                CanWriteProperty("DollarValue", true);
                if (!_dollarValue.Equals(value))
                {
                    _dollarValue = value;
                    PropertyHasChanged("DollarValue");
                }
            }
        }

        /// <summary>
        /// The close figures are stored and saved exactly as assigned; nothing in this class
        /// computes them.
        /// </summary>
        private decimal _closeDollarValue = 0.0M;
        public decimal CloseDollarValue
        {
            get
            {
                CanReadProperty("CloseDollarValue", true);
                return _closeDollarValue;
            }
            set
            {
                CanWriteProperty("CloseDollarValue", true);
                if (!_closeDollarValue.Equals(value))
                {
                    _closeDollarValue = value;
                    PropertyHasChanged("CloseDollarValue");
                }
            }
        }

        private decimal _closeQuantityOnHand = 0.0M;
        public decimal CloseQuantityOnHand
        {
            get
            {
                CanReadProperty("CloseQuantityOnHand", true);
                return _closeQuantityOnHand;
            }
            set
            {
                CanWriteProperty("CloseQuantityOnHand", true);
                if (!_closeQuantityOnHand.Equals(value))
                {
                    _closeQuantityOnHand = value;
                    PropertyHasChanged("CloseQuantityOnHand");
                }
            }
        }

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
                // Null is turned into an empty string so Equals can be called on it, and the
                // StringRequired rule, not an exception, then reports the missing value.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }//Property

        /// <summary>
        /// Text form of the modification date for binding. The setter hands the string to
        /// SmartDate.Text to parse.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString",
              true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString",
                true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }


        #endregion

        #region Validation Rules
        private void AddCustomRules()
        {
            //no Custom Rule      
        }

        private void AddCommonRules()
        {
            // LastModifiedBy must be non-empty and at most 50 characters. These rules run on
            // creation, after a fetch, and whenever the property changes.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");

            ValidationRules.AddRule(CommonRules.StringMaxLength,
             new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // Requires a non-empty date string. A fresh object passes because the field defaults
            // to today.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Authorization Rules
        protected override void AddAuthorizationRules()
        {
            //no Authorization Roles
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Used by the owner to add a blank row. The private constructor checks the rules first so
        /// broken rules show at once. It then marks the object as a child so it is saved through
        /// its parent.
        /// </summary>
        internal static InventoryItem NewInventoryItem()
        {
            return new InventoryItem();
        }
        /// <summary>
        /// Wraps one row the caller has already positioned. The constructor marks the object as a
        /// child before fetching.
        /// </summary>
        internal static InventoryItem GetInventoryItem(SafeDataReader dr)
        {
            return new InventoryItem(dr);
        }

        private InventoryItem()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private InventoryItem(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access
        /// <summary>
        /// MarkOld runs after the fields are filled so the loaded row counts as existing and clean.
        /// The rules are then checked against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            //Child Rules
            FetchChildren(dr);
        }

        /// <summary>
        /// Assigns fields directly rather than through the setters, so no authorization check runs
        /// and nothing is flagged as changed. Column names must match the caller's result set.
        /// SafeDataReader turns database nulls into 0, empty strings or empty dates.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _productId = dr.GetInt32("Product_ID");
            _locationId = dr.GetInt32("Location_ID");
            _location = dr.GetString("Location_Name");
            _company = dr.GetString("Company_Name");
            _quantityOnHand = dr.GetDecimal("QuantityOnHand");
            _quantityCommittedOnHand = dr.GetDecimal("QuantityCommittedOnHand");
            _quantityOnOrder = dr.GetDecimal("QuantityOnOrder");
            _quantityOnOrderPromo = dr.GetDecimal("QuantityOnOrderPromo");
            _quantityCommittedOnOrder = dr.GetDecimal("QuantityCommittedOnOrder");
            _dollarValue = dr.GetDecimal("DollarValue");
            _closeDollarValue = dr.GetDecimal("CloseDollarValue");
            _closeQuantityOnHand = dr.GetDecimal("CloseQuantityOnHand");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _averageCost = dr.GetDecimal("AverageCost");
            _lastclosedate = dr.GetSmartDate("LastCloseDate", _lastclosedate.EmptyIsMin);
            _binLocation= dr.GetString("BinLocation");

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Called by the parent inside its transaction, and a clean object is skipped. After the
        /// insert, MarkOld makes the object an existing, clean row, so a later save takes the
        /// update path.
        /// </summary>
        internal void Insert(SqlTransaction tr, ProductDetail parent)
        {
            if (!IsDirty) return;
            ExecuteInsert(tr, parent);
            MarkOld();
            //insert child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// The command joins the caller's transaction, so the insert commits or rolls back with the
        /// rest of the parent's save. A timeout of 0 lets it run without a time limit.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, ProductDetail parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddInventory";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The generated key comes back in the output parameter and replaces the 0
                // placeholder, so GetIdValue and later updates or deletes use it.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }



        private void AddInsertParameters(SqlCommand cm, ProductDetail parent)
        {
            // With a parent, the foreign keys are copied from it before the parameters are built,
            // and the parent's PartyId becomes the location id. Without a parent, the item's own
            // values are sent.
            if (parent != null)
            {
                _productdetailId = parent.ProductdetailId;
                _productId = parent.ProductId;
                _locationId = parent.PartyId;
            }
             

            cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@QuantityOnHand", _quantityOnHand);
            cm.Parameters.AddWithValue("@QuantityCommittedOnHand", _quantityCommittedOnHand);
            cm.Parameters.AddWithValue("@QuantityOnOrder", _quantityOnOrder);
            cm.Parameters.AddWithValue("@QuantityOnOrderPromo", _quantityOnOrderPromo);
            cm.Parameters.AddWithValue("@QuantityCommittedOnOrder", _quantityCommittedOnOrder);
            cm.Parameters.AddWithValue("@DollarValue", _dollarValue);
            cm.Parameters.AddWithValue("@CloseDollarValue", _closeDollarValue);
            cm.Parameters.AddWithValue("@CloseQuantityOnHand", _closeQuantityOnHand);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@AverageCost", _averageCost);
            cm.Parameters.AddWithValue("@LastCloseDate", _lastclosedate.DBValue);
            // Added with the current value and then switched to Output, so the procedure can write
            // the new key into it.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Only dirty objects reach ExecuteUpdate. MarkOld then clears the dirty flag, so saving
        /// again sends nothing.
        /// </summary>
        internal void Update(SqlTransaction tr, ProductDetail parent)
        {
            if (!IsDirty)
                return;
            if (IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            //update child objects if any
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, ProductDetail parent)
        {
            // The audit stamp is refreshed before AddUpdateParameters reads the fields, so each
            // update records the current user and the current date and time.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateInventory";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, ProductDetail parent)
        {
            // The row is found by Database_ID. The parent argument is not read here, so the
            // foreign keys keep whatever values the item holds.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@QuantityOnHand", _quantityOnHand);
            cm.Parameters.AddWithValue("@QuantityCommittedOnHand", _quantityCommittedOnHand);
            cm.Parameters.AddWithValue("@QuantityOnOrder", _quantityOnOrder);
            cm.Parameters.AddWithValue("@QuantityOnOrderPromo", _quantityOnOrderPromo);
            cm.Parameters.AddWithValue("@QuantityCommittedOnOrder", _quantityCommittedOnOrder);
            cm.Parameters.AddWithValue("@DollarValue", _dollarValue);
            cm.Parameters.AddWithValue("@CloseDollarValue", _closeDollarValue);
            cm.Parameters.AddWithValue("@CloseQuantityOnHand", _closeQuantityOnHand);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@AverageCost", _averageCost);
            cm.Parameters.AddWithValue("@LastCloseDate", _lastclosedate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Returns without touching the database when the object is clean or was never saved.
        /// Otherwise the row is deleted by Database_ID, and MarkNew makes the object count as
        /// unsaved, so saving it again would take the insert path.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
                return;

            if (this.IsNew) return;
            ExecuteDelete(tr);
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteInventory";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
