/*
 * Holds one editable configuration row for a location as a CSLA child object: a dealer number, an
 * order type, a transaction code and several single-character shipping and back-order flags. A
 * parent builds it through NewHondaConfig, or through GetHondaConfig, which copies one reader row
 * straight into the fields. Property setters turn null into an empty string, change a field only
 * when the value differs, re-run the length rules and mark the object dirty. Insert, Update and
 * DeleteSelf each take an open SqlConnection from the caller and run one stored procedure, sending
 * blank strings and a false Inactive as database nulls. Insert reads the generated key back into
 * DatabaseId.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Security.Principal;
using System.Web;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so CSLA can clone the object and pass it through the data portal; as a
    /// BusinessBase child it tracks its new, dirty and valid state itself.
    /// </summary>
    [Serializable()]
    public class HondaConfig : BusinessBase<HondaConfig>
    {
        #region Business Methods

        /// <summary>
        /// Key assigned by the database; it stays 0 on a new object until ExecuteInsert reads it
        /// back from the output parameter, so every unsaved object reports the same id through
        /// GetIdValue.
        /// </summary>
        private int _databaseId = 0;
        private int _locationId = 0;
        /// <summary>
        /// String fields start empty and setters store null as empty, so the Length checks in the
        /// parameter builders never meet null; SafeDataReader.GetString also gives an empty string
        /// for a database null.
        /// </summary>
        private string _dealerNum = string.Empty;
        private string _order_Type = string.Empty;
        private string _transaction_Code = string.Empty;
        private string _Ship_Via = string.Empty;
        private string _Alt_Ship_Via = string.Empty;
        private string _Cross_Ship = string.Empty;
        private string _Back_Order = string.Empty;
        private string _Alt_Ship_To = string.Empty;
        /// <summary>
        /// False is the default for a new object, and AddInsertParameters and AddUpdateParameters
        /// send false as DBNull rather than as a bit value.
        /// </summary>
        private bool _inactive = false;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// SmartDate(false) treats an empty date as DateTime.MaxValue rather than MinValue, so
        /// LastModifiedDate reports MaxValue until a date is set or loaded.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(false);

        /// <summary>
        /// Tells data-binding designers this is the primary key and an identity column; there is no
        /// setter because only FetchObject and ExecuteInsert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                // CanReadProperty with true throws when the current user may not read the
                // property; AddAuthorizationRules adds no role rules, so nothing here restricts
                // reads.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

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
                // Only a real change marks the object dirty; PropertyHasChanged also re-checks the
                // rules for this property and raises change notification for bound controls.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public string DealerNum
        {
            get
            {
                CanReadProperty("DealerNum", true);
                return _dealerNum;
            }
            set
            {
                CanWriteProperty("DealerNum", true);
                // Null becomes an empty string so that the Equals call below cannot throw and a
                // blank value is later sent as DBNull.
                value = value == null ? string.Empty : value;
                // Example: setting "ABC1234" (7 characters) is still stored and marks the object
                // dirty, but the 6-character rule then makes IsValid false.
                if (!_dealerNum.Equals(value))
                {
                    _dealerNum = value;
                    PropertyHasChanged("DealerNum");
                }
            }
        }

        public string Order_Type
        {
            get
            {
                CanReadProperty("Order_Type", true);
                return _order_Type;
            }
            set
            {
                CanWriteProperty("Order_Type", true);
                value = value == null ? string.Empty : value;
                if (!_order_Type.Equals(value))
                {
                    _order_Type = value;
                    PropertyHasChanged("Order_Type");
                }
            }
        }

        public string Transaction_Code
        {
            get
            {
                CanReadProperty("Transaction_Code", true);
                return _transaction_Code;
            }
            set
            {
                CanWriteProperty("Transaction_Code", true);
                // Same null-to-empty and change-only pattern as DealerNum; AddCommonRules limits
                // this field to 4 characters.
                value = value == null ? string.Empty : value;
                if (!_transaction_Code.Equals(value))
                {
                    _transaction_Code = value;
                    PropertyHasChanged("Transaction_Code");
                }
            }
        }

        public string Ship_Via
        {
            get
            {
                CanReadProperty("Ship_Via", true);
                return _Ship_Via;
            }
            set
            {
                CanWriteProperty("Ship_Via", true);
                // Limited to one character by AddCommonRules; a longer value such as "AB" is kept
                // but breaks the rule.
                value = value == null ? string.Empty : value;
                if (!_Ship_Via.Equals(value))
                {
                    _Ship_Via = value;
                    PropertyHasChanged("Ship_Via");
                }
            }
        }

        public string Alt_Ship_Via
        {
            get
            {
                CanReadProperty("Alt_Ship_Via", true);
                return _Alt_Ship_Via;
            }
            set
            {
                CanWriteProperty("Alt_Ship_Via", true);
                value = value == null ? string.Empty : value;
                if (!_Alt_Ship_Via.Equals(value))
                {
                    _Alt_Ship_Via = value;
                    PropertyHasChanged("Alt_Ship_Via");
                }
            }
        }

        public string Cross_Ship
        {
            get
            {
                CanReadProperty("Cross_Ship", true);
                return _Cross_Ship;
            }
            set
            {
                CanWriteProperty("Cross_Ship", true);
                value = value == null ? string.Empty : value;
                if (!_Cross_Ship.Equals(value))
                {
                    _Cross_Ship = value;
                    PropertyHasChanged("Cross_Ship");
                }
            }
        }

        public string Back_Order
        {
            get
            {
                CanReadProperty("Back_Order", true);
                return _Back_Order;
            }
            set
            {
                CanWriteProperty("Back_Order", true);
                value = value == null ? string.Empty : value;
                if (!_Back_Order.Equals(value))
                {
                    _Back_Order = value;
                    PropertyHasChanged("Back_Order");
                }
            }
        }
        
        public string Alt_Ship_To
        {
            get
            {
                CanReadProperty("Alt_Ship_To", true);
                return _Alt_Ship_To;
            }
            set
            {
                CanWriteProperty("Alt_Ship_To", true);
                value = value == null ? string.Empty : value;
                if (!_Alt_Ship_To.Equals(value))
                {
                    _Alt_Ship_To = value;
                    PropertyHasChanged("Alt_Ship_To");
                }
            }
        }

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                // Bools need no null handling; comparing first avoids marking the object dirty
                // when the same value is set again.
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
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
                // Limited to 50 characters by AddCommonRules; an empty value is saved as DBNull.
                value = value == null ? string.Empty : value;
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
                // Returns DateTime.MaxValue when the date is empty, because the field was created
                // with SmartDate(false).
                return _lastModifiedDate.Date;
            }
        }

        public String LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Text is the formatted date, or an empty string when the date is empty.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                // An empty string assigned to Text makes the date empty, which then reads as
                // MaxValue through LastModifiedDate.
                value = value == null ? string.Empty : value;
                if (!_lastModifiedDate.Equals((object)value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity, so it is 0 for every new object until
            // Insert has run.
            return _databaseId;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Hook for rules beyond the length limits; AddBusinessRules calls it after AddCommonRules,
        /// and it adds nothing.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Registers one max-length rule per editable string: DealerNum 6, Transaction_Code 4,
        /// LastModifiedBy 50 and 1 for each order-type, shipping and back-order flag. A broken rule
        /// does not stop the setter; it only makes the object invalid.
        /// </summary>
        private void AddCommonRules()
        {
            
            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerNum", 6));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Order_Type", 1));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Transaction_Code", 4));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Ship_Via", 1));
            
            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Alt_Ship_Via", 1));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Cross_Ship", 1));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Back_Order", 1));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Alt_Ship_To", 1));
            
            ValidationRules.AddRule(
                CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }

        /// <summary>
        /// CSLA calls this to register the rules that CheckRules and PropertyHasChanged evaluate;
        /// common length rules go in before custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No per-property roles are added, so the CanReadProperty and CanWriteProperty calls find
        /// nothing to deny.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal so that only code in this assembly, such as a parent collection, creates
        /// instances; as a child the object is saved through that parent.
        /// </summary>
        internal static HondaConfig NewHondaConfig()
        {
            return new HondaConfig();
        }

        internal static HondaConfig GetHondaConfig(SafeDataReader dr)
        {
            return new HondaConfig(dr);
        }

        /// <summary>
        /// Runs every rule once so IsValid reflects a new object's empty defaults, then marks it as
        /// a child so Save cannot be called on it directly.
        /// </summary>
        private HondaConfig()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marks it as a child before Fetch so the object is already a child when MarkOld and the
        /// rule check run.
        /// </summary>
        private HondaConfig(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Order matters: fields load first, then MarkOld clears the new and dirty flags so an
        /// unchanged row is skipped by Update. The rule check runs last against the loaded values,
        /// because direct field assignment bypasses PropertyHasChanged.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            #region Fetch
            FetchObject(dr);
            MarkOld();
            // check all object rules and property rules
            ValidationRules.CheckRules();

            // get child objects
            FetchChildren(dr);
            #endregion
        }

        private void FetchObject(SafeDataReader dr)
        {
            #region FetchObject
            // Fields are assigned directly, not through setters, so loading raises no dirty flag
            // or change event; these column names must be present in the reader's result set.
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _dealerNum = dr.GetString("DealerNum");
            _order_Type = dr.GetString("Order_Type");
            _transaction_Code = dr.GetString("Transaction_Code");
            _Ship_Via = dr.GetString("Ship_Via");
            _Alt_Ship_Via = dr.GetString("Alt_Ship_Via");
            _Cross_Ship = dr.GetString("Cross_Ship");
            _Back_Order = dr.GetString("Back_Order");
            _Alt_Ship_To = dr.GetString("Alt_Ship_To");
            
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passes the field's own EmptyIsMin (false), so a null date column still reads as an
            // empty date meaning MaxValue.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            #endregion
        }

        /// <summary>
        /// No child objects are loaded for this type.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region DataPortal methods

        /// <summary>
        /// Called by the parent with an open connection; an object with no changes is not written.
        /// After the procedure runs, MarkOld sends later saves to Update instead of inserting
        /// again.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(cn);
            MarkOld();

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                
                cm.CommandText = "AddHondaConfig";
                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// Blank strings are sent as DBNull rather than "", so the stored row holds NULL for each
        /// blank field; when it is read back, SafeDataReader turns those NULLs into empty strings
        /// again.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            #region Parameters
            cm.Parameters.AddWithValue("@Location_ID", _locationId);

            if (_dealerNum.Length > 0)
            {
                cm.Parameters.AddWithValue("@DealerNum", _dealerNum);
            }
            else
            {
                cm.Parameters.AddWithValue("@DealerNum", DBNull.Value);
            }

            if (_order_Type.Length > 0)
            {
                cm.Parameters.AddWithValue("@Order_Type", _order_Type);
            }
            else
            {
                cm.Parameters.AddWithValue("@Order_Type", DBNull.Value);
            }

            if (_transaction_Code.Length > 0)
            {
                cm.Parameters.AddWithValue("@Transaction_Code", _transaction_Code);
            }
            else
            {
                cm.Parameters.AddWithValue("@Transaction_Code", DBNull.Value);
            }

            if (_Ship_Via.Length > 0)
            {
                cm.Parameters.AddWithValue("@Ship_Via", _Ship_Via);
            }
            else
            {
                cm.Parameters.AddWithValue("@Ship_Via", DBNull.Value);
            }

            if (_Alt_Ship_Via.Length > 0)
            {
                cm.Parameters.AddWithValue("@Alt_Ship_Via", _Alt_Ship_Via);
            }
            else
            {
                cm.Parameters.AddWithValue("@Alt_Ship_Via", DBNull.Value);
            }

            if (_Cross_Ship.Length > 0)
            {
                cm.Parameters.AddWithValue("@Cross_Ship", _Cross_Ship);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cross_Ship", DBNull.Value);
            }

            if (_Back_Order.Length > 0)
            {
                cm.Parameters.AddWithValue("@Back_Order", _Back_Order);
            }
            else
            {
                cm.Parameters.AddWithValue("@Back_Order", DBNull.Value);
            }

            if (_Alt_Ship_To.Length > 0)
            {
                cm.Parameters.AddWithValue("@Alt_Ship_To", _Alt_Ship_To);
            }
            else
            {
                cm.Parameters.AddWithValue("@Alt_Ship_To", DBNull.Value);
            }

            // Only true is sent as a value; false goes as DBNull, so the procedure receives NULL
            // rather than 0 for an active row.
            if (_inactive)
            {
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            }
            else
            {
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            }

            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            }
            // DBValue is DBNull for an empty date and the date itself otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // Declared as an output parameter so that ExecuteInsert can read the generated key
            // after the call; its starting value is the current 0.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
            #endregion
        }

        /// <summary>
        /// Returns at once when nothing has changed; otherwise it writes this row and marks it
        /// clean, so a second save without edits does nothing.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            // update (thus save) any changes to the object
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                
                cm.CommandText = "UpdateHondaConfig";
                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            #region Parameters
            // Identifies the row to change; it holds the key set by FetchObject or ExecuteInsert.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);

            cm.Parameters.AddWithValue("@Location_ID", _locationId);

            if (_dealerNum.Length > 0)
            {
                cm.Parameters.AddWithValue("@DealerNum", _dealerNum);
            }
            else
            {
                cm.Parameters.AddWithValue("@DealerNum", DBNull.Value);
            }

            if (_order_Type.Length > 0)
            {
                cm.Parameters.AddWithValue("@Order_Type", _order_Type);
            }
            else
            {
                cm.Parameters.AddWithValue("@Order_Type", DBNull.Value);
            }

            if (_transaction_Code.Length > 0)
            {
                cm.Parameters.AddWithValue("@Transaction_Code", _transaction_Code);
            }
            else
            {
                cm.Parameters.AddWithValue("@Transaction_Code", DBNull.Value);
            }

            if (_Ship_Via.Length > 0)
            {
                cm.Parameters.AddWithValue("@Ship_Via", _Ship_Via);
            }
            else
            {
                cm.Parameters.AddWithValue("@Ship_Via", DBNull.Value);
            }

            if (_Alt_Ship_Via.Length > 0)
            {
                cm.Parameters.AddWithValue("@Alt_Ship_Via", _Alt_Ship_Via);
            }
            else
            {
                cm.Parameters.AddWithValue("@Alt_Ship_Via", DBNull.Value);
            }

            if (_Cross_Ship.Length > 0)
            {
                cm.Parameters.AddWithValue("@Cross_Ship", _Cross_Ship);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cross_Ship", DBNull.Value);
            }

            if (_Back_Order.Length > 0)
            {
                cm.Parameters.AddWithValue("@Back_Order", _Back_Order);
            }
            else
            {
                cm.Parameters.AddWithValue("@Back_Order", DBNull.Value);
            }

            if (_Alt_Ship_To.Length > 0)
            {
                cm.Parameters.AddWithValue("@Alt_Ship_To", _Alt_Ship_To);
            }
            else
            {
                cm.Parameters.AddWithValue("@Alt_Ship_To", DBNull.Value);
            }

            if (_inactive)
            {
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            }
            else
            {
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            }

            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            #endregion
        }

        /// <summary>
        /// No child objects are saved for this type.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Skips the database for unchanged objects and for never-saved ones, since a new object
        /// has no row yet. After the delete, MarkNew makes the object new again, so a later Insert
        /// would add a fresh row and read back a new key.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (IsNew)
                return;

            ExecuteDelete(cn);

            MarkNew();
        }

        /// <summary>
        /// Deletes the single row whose key is the current DatabaseId.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand 
                cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;

                cm.CommandText = "DeleteHondaConfig";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
