/*
 * Holds one rental cost line of a Wholegood as a CSLA child object, which is loaded from a
 * SafeDataReader row and saved only through its parent's SqlTransaction. The factory methods
 * create it new or fetched, and both paths mark it as a child. The property setters mark it dirty
 * and rerun its rules. The parent then calls Insert for new objects, Update for old ones and
 * DeleteSelf for removed ones, each of which runs one stored procedure. Until an insert returns a
 * database key, identity comes from a per-instance Guid.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;
    using System;
    using Csla.Validation;

    /// <summary>
    /// Rental WholeGoods
    /// </summary>
    [Serializable()]
    public class WholegoodRentalCost : BusinessBase<WholegoodRentalCost>
    {
        #region Business Methods

        private int _databaseID;
        /// <summary>
        /// Per-instance identity used by GetIdValue while _databaseID is 0, so two unsaved costs
        /// never report the same id.
        /// </summary>
        private Guid _tempID = Guid.NewGuid();
        private int _wholegoodID;
        private string _description = string.Empty;
        private string _variable = string.Empty;
        private decimal _cost;
        private int _accountID;
        private string _accountDesc = string.Empty;
        /// <summary>
        /// Audit defaults are captured at construction from the current CSLA principal and the
        /// local clock. A fetch overwrites them and ExecuteUpdate restamps them, but Insert sends
        /// them as they stand.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Marks the business object as new and clears its Database ID.
        /// </summary>
        public void MakeNew()
        {
            // MarkNew flags the object as new and dirty, so the parent's next save sends it to
            // Insert. Zeroing _databaseID switches GetIdValue back to _tempID. _wholegoodID is
            // refilled from parent.Id in AddInsertParameters.
            MarkNew();
            _databaseID = 0;
            _wholegoodID = 0;
        }

        #region Validation Rules

        private void AddCustomRules()
        {
            // Accounting Code is required for top level rentals
            ValidationRules.AddRule(LookupRequired, new RuleArgs("AccountID", "Accounting Code"));
        }

        /// <summary>
        /// Reads the named property by reflection and casts it to int, so it only suits int
        /// properties. Any value below 1 fails, for example AccountID 0 (its default), which
        /// produces "Accounting Code is Required" from the friendly name passed in RuleArgs.
        /// </summary>
        private static bool LookupRequired(object target, RuleArgs e)
        {
            //Get the type of target.
            Type t = target.GetType();

            //Use reflection to get the property.
            System.Reflection.PropertyInfo pi = t.GetProperty(e.PropertyName);

            // The cast to int throws if the named property is missing or is not an int.
            if ((int)pi.GetValue(target, null) < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Description and Variable must be non-empty and at most 255 characters, and
        /// LastModifiedBy at most 50. The date rule checks the text form, so an empty SmartDate
        /// breaks it.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "Variable");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Variable", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

        }

        #endregion

        #region Property overrides

        /// <summary>
        /// Gets the DatabaseID.
        /// </summary>
        /// <value>The DatabaseID value.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            // Read-only here: only FetchObject and ExecuteInsert's output parameter set it.
            // DataObjectField marks it as primary key and identity for data-binding tools.
            get { CanReadProperty("DatabaseID", true); return _databaseID; }
        }

        /// <summary>
        /// Gets or sets the WholegoodID.
        /// </summary>
        /// <value>The WholegoodID value.</value>
        public int WholegoodID
        {
            get { CanReadProperty("WholegoodID", true); return _wholegoodID; }
            set
            {
                CanWriteProperty("WholegoodID", true);
                // Each setter checks write permission first. It skips equal values, so
                // PropertyHasChanged, which marks the object dirty, reruns that property's rules
                // and raises change notification, fires only on a real change.
                if (!_wholegoodID.Equals(value))
                {
                    _wholegoodID = value;
                    PropertyHasChanged("WholegoodID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description value.</value>
        public string Description
        {
            get { CanReadProperty("Description", true); return _description; }
            set
            {
                CanWriteProperty("Description", true);
                // Converting null to empty keeps the field non-null, so later Equals calls work
                // and StringRequired reports a blank value.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Variable.
        /// </summary>
        /// <value>The Variable value.</value>
        public string Variable
        {
            get { CanReadProperty("Variable", true); return _variable; }
            set
            {
                CanWriteProperty("Variable", true);
                if (value == null) value = string.Empty;
                if (!_variable.Equals(value))
                {
                    _variable = value;
                    PropertyHasChanged("Variable");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Cost.
        /// </summary>
        /// <value>The Cost value.</value>
        public decimal Cost
        {
            get { CanReadProperty("Cost", true); return _cost; }
            set
            {
                CanWriteProperty("Cost", true);
                if (!_cost.Equals(value))
                {
                    _cost = value;
                    PropertyHasChanged("Cost");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AccountID.
        /// </summary>
        /// <value>The AccountID value.</value>
        public int AccountID
        {
            get { CanReadProperty("AccountID", true); return _accountID; }
            set
            {
                CanWriteProperty("AccountID", true);
                if (!_accountID.Equals(value))
                {
                    _accountID = value;
                    PropertyHasChanged("AccountID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AccountDesc.
        /// </summary>
        /// <value>The AccountDesc value.</value>
        public string AccountDesc
        {
            get { CanReadProperty("AccountDesc", true); return _accountDesc; }
            set
            {
                CanWriteProperty("AccountDesc", true);
                if (value == null) value = string.Empty;
                if (!_accountDesc.Equals(value))
                {
                    _accountDesc = value;
                    PropertyHasChanged("AccountDesc");
                }
            }
        }

        /// <summary>
        /// Gets or sets the LastModifiedBy.
        /// </summary>
        /// <value>The LastModifiedBy value.</value>
        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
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
        /// Gets the LastModifiedDate.
        /// </summary>
        /// <value>The LastModifiedDate value.</value>
        public DateTime LastModifiedDate
        {
            get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets or sets the LastModifiedDateString.
        /// </summary>
        /// <value>The LastModifiedDateString value.</value>
        public string LastModifiedDateString
        {
            // Exposes the SmartDate as text so it can be edited as a string. Setting it parses the
            // text back into _lastModifiedDate.
            get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }


        /// <summary>
        /// Returns the DatabaseID value as the value used to identify a new object.
        /// </summary>
        /// <returns>The new object identifier.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this ID for equality, so each unsaved item uses its own temporary ID
            // until its insert returns a real one.
            if (_databaseID == 0)
                return _tempID;
            return _databaseID;
        }
        #endregion

        #endregion

        #region Validation Rules
        /// <summary>
        /// Add object business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {

            // Common rules are registered before the custom AccountID rule. The constructors then
            // run all of them through CheckRules.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Authorization Rules

        /// <summary>
        /// Add user authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods


        internal static WholegoodRentalCost NewWholegoodRentalCost()
        {
            return new WholegoodRentalCost();
        }

        internal static WholegoodRentalCost GetWholegoodRentalCost(SafeDataReader dr)
        {
            return new WholegoodRentalCost(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Running CheckRules at once means a fresh object starts invalid, because Description and
        /// Variable are empty and AccountID is 0. It stays invalid until those are filled.
        /// MarkAsChild makes it savable only through its parent.
        /// </summary>
        private WholegoodRentalCost()
        {
            /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private WholegoodRentalCost(SafeDataReader dr)
        {
            MarkAsChild();
            // Marked as a child before Fetch so that the state changes made while loading apply to
            // a child object.
            Fetch(dr);
        }

        #endregion

        #region Data Access
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so a row that was just loaded is not written
            // back. CheckRules runs after loading, so a row stored with AccountID 0 loads already
            // invalid.
            MarkOld();
            ValidationRules.CheckRules();
            // get child object
            FetchChildren(dr);

        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _wholegoodID = dr.GetInt32("WholegoodID");
            _description = dr.GetString("Description");
            _variable = dr.GetString("Variable");
            _cost = dr.GetDecimal("Cost");
            _accountID = dr.GetInt32("AccountID");
            // AccountDesc is loaded, but neither insert nor update sends it.
            _accountDesc = dr.GetString("AccountDesc");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Reuses the EmptyIsMin setting of the initializer's SmartDate, so a null column
            // becomes an empty date that is handled the same way.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlTransaction tr, Wholegood parent)
        {
            // A clean object is skipped. MarkOld runs only after ExecuteInsert returns, so if the
            // procedure throws, the object stays new and dirty and a retry inserts again.
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);

        }

        private void ExecuteInsert(SqlTransaction tr, Wholegood parent)
        {

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddWholegoodRentalCost";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure must set this output to an int, or the cast throws. Once it is
                // set, GetIdValue switches from _tempID to this key.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, Wholegood parent)
        {

            // The foreign key always comes from the parent and is written back into the field, so
            // any value set through WholegoodID, or cleared by MakeNew, is replaced by parent.Id.
            _wholegoodID = parent.Id;
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Variable", _variable);
            cm.Parameters.AddWithValue("@Cost", _cost);
            cm.Parameters.AddWithValue("@AccountID", _accountID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The value sent here only lets AddWithValue infer an int type for the output
            // parameter. The procedure's result replaces it.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            // A clean object is neither updated nor restamped. After a successful update, MarkOld
            // clears the dirty flag.
            if (!IsDirty)
                return;

            // Value properties
            if (IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);

        }

        private void ExecuteUpdate(SqlTransaction tr, Wholegood parent)
        {
            // The audit fields are stamped before the parameters are built, so the row records the
            // saving user and time rather than the construction values.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateWholegoodRentalCost";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            // Update sends the stored _wholegoodID, not parent.Id, so the row keeps its existing
            // link.
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Variable", _variable);
            cm.Parameters.AddWithValue("@Cost", _cost);
            cm.Parameters.AddWithValue("@AccountID", _accountID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {

        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A removed child is dirty, so it passes this check. A new one was never stored, so
            // there is nothing to delete. MarkNew afterwards means a later save would insert it
            // again.
            if (!IsDirty)
                return;

            // if we're new then don't do anything
            if (IsNew)
                return;

            ExecuteDelete(tr);
            MarkNew();

        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteWholegoodRentalCost";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
