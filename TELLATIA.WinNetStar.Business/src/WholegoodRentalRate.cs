/*
 * Holds one rental rate of a Wholegood as a CSLA child object, which WholegoodRentalRates fills
 * from a SafeDataReader and saves inside the parent's SqlTransaction. Setters mark it dirty and
 * revalidate, and Insert, Update and DeleteSelf each run one stored procedure. Before every insert
 * and update, zero numeric values and an empty DiscountType are sent as database NULL, while
 * reading back yields zero or empty again. HideFlag is a plain field outside this save and
 * validation cycle.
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
    public class WholegoodRentalRate : BusinessBase<WholegoodRentalRate>
    {
        #region Business Methods

        /// <summary>
        /// Not read from or written to the database, and not tracked for changes; see HideFlag.
        /// </summary>
        private bool _hideFlag;
        private int _databaseID;
        private int _rentalPeriodID;
        private decimal _baseRate;
        private decimal _machineHoursIncluded;
        private decimal _machineHoursOverageRate;
        private decimal _milesIncluded;
        private decimal _mileageOverageRate;
        private decimal _otherIncluded;
        private decimal _otherOverageRate;
        private string _discountType = string.Empty;
        private decimal _discountAmount;
        private int _wholegoodID;
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Audit defaults are taken from the current CSLA principal and the local clock when the
        /// object is constructed. Fetch overwrites them and ExecuteUpdate restamps them before
        /// saving.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Marks the business object as new and clears its Database ID.
        /// </summary>
        public void MakeNew()
        {
            // MarkNew flags the object as new and dirty, so the list's next Update routes it to
            // Insert. _wholegoodID is refilled from parent.Id in AddInsertParameters.
            MarkNew();
            _databaseID = 0;
            _wholegoodID = 0;
        }

        /// <summary>
        /// A plain field with no permission check or PropertyHasChanged, so setting it neither
        /// marks the object dirty nor reruns rules. It starts false on every fetched or new object.
        /// </summary>
        public bool HideFlag
        {
            get
            {
                return _hideFlag;
            }
            set
            {
                _hideFlag = value;
            }
        }
        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // No value property is required. Only DiscountType is limited to 50 characters, and
            // the audit fields follow the same rules as in WholegoodRentalCost.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DiscountType", 50));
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
            // Set only by FetchObject and by the output parameter of ExecuteInsert.
            // DataObjectField marks it as primary key and identity for data-binding tools.
            get { CanReadProperty("DatabaseID", true); return _databaseID; }
        }

        /// <summary>
        /// Gets or sets the RentalPeriodID.
        /// </summary>
        /// <value>The RentalPeriodID value.</value>
        public int RentalPeriodID
        {
            get { CanReadProperty("RentalPeriodID", true); return _rentalPeriodID; }
            set
            {
                CanWriteProperty("RentalPeriodID", true);
                // Each setter checks write permission and ignores equal values, so
                // PropertyHasChanged, which marks the object dirty, reruns that property's rules
                // and raises notification, fires only on a real change.
                if (!_rentalPeriodID.Equals(value))
                {
                    _rentalPeriodID = value;
                    PropertyHasChanged("RentalPeriodID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the BaseRate.
        /// </summary>
        /// <value>The BaseRate value.</value>
        public decimal BaseRate
        {
            get { CanReadProperty("BaseRate", true); return _baseRate; }
            set
            {
                CanWriteProperty("BaseRate", true);
                // Decimal Equals compares numeric value, so setting 10.0 over 10 is not a change.
                if (!_baseRate.Equals(value))
                {
                    _baseRate = value;
                    PropertyHasChanged("BaseRate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MachineHoursIncluded.
        /// </summary>
        /// <value>The MachineHoursIncluded value.</value>
        public decimal MachineHoursIncluded
        {
            get { CanReadProperty("MachineHoursIncluded", true); return _machineHoursIncluded; }
            set
            {
                CanWriteProperty("MachineHoursIncluded", true);
                if (!_machineHoursIncluded.Equals(value))
                {
                    _machineHoursIncluded = value;
                    PropertyHasChanged("MachineHoursIncluded");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MachineHoursOverageRate.
        /// </summary>
        /// <value>The MachineHoursOverageRate value.</value>
        public decimal MachineHoursOverageRate
        {
            get { CanReadProperty("MachineHoursOverageRate", true); return _machineHoursOverageRate; }
            set
            {
                CanWriteProperty("MachineHoursOverageRate", true);
                if (!_machineHoursOverageRate.Equals(value))
                {
                    _machineHoursOverageRate = value;
                    PropertyHasChanged("MachineHoursOverageRate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MilesIncluded.
        /// </summary>
        /// <value>The MilesIncluded value.</value>
        public decimal MilesIncluded
        {
            get { CanReadProperty("MilesIncluded", true); return _milesIncluded; }
            set
            {
                CanWriteProperty("MilesIncluded", true);
                if (!_milesIncluded.Equals(value))
                {
                    _milesIncluded = value;
                    PropertyHasChanged("MilesIncluded");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MileageOverageRate.
        /// </summary>
        /// <value>The MileageOverageRate value.</value>
        public decimal MileageOverageRate
        {
            get { CanReadProperty("MileageOverageRate", true); return _mileageOverageRate; }
            set
            {
                CanWriteProperty("MileageOverageRate", true);
                if (!_mileageOverageRate.Equals(value))
                {
                    _mileageOverageRate = value;
                    PropertyHasChanged("MileageOverageRate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OtherIncluded.
        /// </summary>
        /// <value>The OtherIncluded value.</value>
        public decimal OtherIncluded
        {
            get { CanReadProperty("OtherIncluded", true); return _otherIncluded; }
            set
            {
                CanWriteProperty("OtherIncluded", true);
                if (!_otherIncluded.Equals(value))
                {
                    _otherIncluded = value;
                    PropertyHasChanged("OtherIncluded");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OtherOverageRate.
        /// </summary>
        /// <value>The OtherOverageRate value.</value>
        public decimal OtherOverageRate
        {
            get { CanReadProperty("OtherOverageRate", true); return _otherOverageRate; }
            set
            {
                CanWriteProperty("OtherOverageRate", true);
                if (!_otherOverageRate.Equals(value))
                {
                    _otherOverageRate = value;
                    PropertyHasChanged("OtherOverageRate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DiscountType.
        /// </summary>
        /// <value>The DiscountType value.</value>
        public string DiscountType
        {
            get { CanReadProperty("DiscountType", true); return _discountType; }
            set
            {
                CanWriteProperty("DiscountType", true);
                // Null is stored as empty, which keeps the Length test in the parameter methods
                // from meeting a null field.
                if (value == null) value = string.Empty;
                if (!_discountType.Equals(value))
                {
                    _discountType = value;
                    PropertyHasChanged("DiscountType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DiscountAmount.
        /// </summary>
        /// <value>The DiscountAmount value.</value>
        public decimal DiscountAmount
        {
            get { CanReadProperty("DiscountAmount", true); return _discountAmount; }
            set
            {
                CanWriteProperty("DiscountAmount", true);
                if (!_discountAmount.Equals(value))
                {
                    _discountAmount = value;
                    PropertyHasChanged("DiscountAmount");
                }
            }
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
                if (!_wholegoodID.Equals(value))
                {
                    _wholegoodID = value;
                    PropertyHasChanged("WholegoodID");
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
            // Exposes the SmartDate as editable text. Setting it parses the string into
            // _lastModifiedDate.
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
            // Returns 0 for every rate that has not been inserted yet, and the database key after
            // ExecuteInsert or a fetch.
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

            // Registers the common rules and then an empty custom set. The constructors run them
            // through CheckRules.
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


        internal static WholegoodRentalRate NewWholegoodRentalRate()
        {
            return new WholegoodRentalRate();
        }

        internal static WholegoodRentalRate GetWholegoodRentalRate(SafeDataReader dr)
        {
            return new WholegoodRentalRate(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Rules are checked at creation so IsValid is correct before any edit. MarkAsChild makes
        /// the rate savable only through its list and parent.
        /// </summary>
        private WholegoodRentalRate()
        {
            /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private WholegoodRentalRate(SafeDataReader dr)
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
            // MarkOld clears the new and dirty flags, so an unedited loaded rate is skipped by
            // Update. The rules are checked against the loaded values.
            MarkOld();
            ValidationRules.CheckRules();
            // get child object
            FetchChildren(dr);

        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns 0 or an empty string for NULL columns, so a value that was
            // saved as NULL comes back as 0 or empty.
            _databaseID = dr.GetInt32("DatabaseID");
            _rentalPeriodID = dr.GetInt32("RentalPeriodID");
            _baseRate = dr.GetDecimal("BaseRate");
            _machineHoursIncluded = dr.GetDecimal("MachineHoursIncluded");
            _machineHoursOverageRate = dr.GetDecimal("MachineHoursOverageRate");
            _milesIncluded = dr.GetDecimal("MilesIncluded");
            _mileageOverageRate = dr.GetDecimal("MileageOverageRate");
            _otherIncluded = dr.GetDecimal("OtherIncluded");
            _otherOverageRate = dr.GetDecimal("OtherOverageRate");
            _discountType = dr.GetString("DiscountType");
            _discountAmount = dr.GetDecimal("DiscountAmount");
            _wholegoodID = dr.GetInt32("WholegoodID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Reuses the EmptyIsMin setting of the initializer's SmartDate for a null date column.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlTransaction tr, Wholegood parent)
        {
            // A clean object is skipped. Because MarkOld follows ExecuteInsert, a failed insert
            // leaves the object new and dirty for a retry.
            if (!IsDirty)
                return;

            ExecuteInsert(tr,parent);
            MarkOld();
            UpdateChildren(tr);

        }

        private void ExecuteInsert(SqlTransaction tr, Wholegood parent)
        {

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddWholegoodRentalRate";
                AddInsertParameters(cm,parent);
                cm.ExecuteNonQuery();
                // The procedure must assign this output an int, or the cast throws. From here on
                // GetIdValue returns the new key.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, Wholegood parent)
        {

            // The foreign key is always taken from the parent and copied back into the field, so a
            // WholegoodID set by hand or cleared by MakeNew is replaced.
            _wholegoodID = parent.Id;
            cm.Parameters.AddWithValue("@RentalPeriodID", _rentalPeriodID);
            // Each optional value is sent as NULL when it is zero. For example, MilesIncluded 0
            // goes out as NULL and 150 goes out as 150, so a zero can't be stored as an actual
            // number.
            if (_baseRate != 0)
                cm.Parameters.AddWithValue("@BaseRate", _baseRate);
            else
                cm.Parameters.AddWithValue("@BaseRate", DBNull.Value);
            if (_machineHoursIncluded != 0)
                cm.Parameters.AddWithValue("@MachineHoursIncluded", _machineHoursIncluded);
            else
                cm.Parameters.AddWithValue("@MachineHoursIncluded", DBNull.Value);
            if (_machineHoursOverageRate != 0)
                cm.Parameters.AddWithValue("@MachineHoursOverageRate", _machineHoursOverageRate);
            else
                cm.Parameters.AddWithValue("@MachineHoursOverageRate", DBNull.Value);
            if (_milesIncluded != 0)
                cm.Parameters.AddWithValue("@MilesIncluded", _milesIncluded);
            else
                cm.Parameters.AddWithValue("@MilesIncluded", DBNull.Value);
            if (_mileageOverageRate != 0)
                cm.Parameters.AddWithValue("@MileageOverageRate", _mileageOverageRate);
            else
                cm.Parameters.AddWithValue("@MileageOverageRate", DBNull.Value);
            if (_otherIncluded != 0)
                cm.Parameters.AddWithValue("@OtherIncluded", _otherIncluded);
            else
                cm.Parameters.AddWithValue("@OtherIncluded", DBNull.Value);
            if (_otherOverageRate != 0)
                cm.Parameters.AddWithValue("@OtherOverageRate", _otherOverageRate);
            else
                cm.Parameters.AddWithValue("@OtherOverageRate", DBNull.Value);
            // An empty DiscountType is sent as NULL. Because the setter turns null into empty, the
            // field is never null here.
            if (_discountType.Length>0)
                cm.Parameters.AddWithValue("@DiscountType", _discountType);
            else
                cm.Parameters.AddWithValue("@DiscountType", DBNull.Value);
            if (_discountAmount != 0)
                cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount);
            else
                cm.Parameters.AddWithValue("@DiscountAmount", DBNull.Value);
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The initial value only gives AddWithValue an int type for the output parameter. The
            // procedure's result replaces it.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            // A clean rate is neither updated nor restamped. After a successful update, MarkOld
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
            // Stamps the saving user and time before the parameters are built, so they reach the
            // database with this update.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateWholegoodRentalRate";
                AddUpdateParameters(cm,parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
        {
            // The row is located by the stored key, and the same zero-to-NULL mapping as insert is
            // applied to the optional values.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@RentalPeriodID", _rentalPeriodID);
            if (_baseRate!=0)
                cm.Parameters.AddWithValue("@BaseRate", _baseRate);
            else
                cm.Parameters.AddWithValue("@BaseRate", DBNull.Value);
            if (_machineHoursIncluded!=0)
                cm.Parameters.AddWithValue("@MachineHoursIncluded", _machineHoursIncluded);
            else
                cm.Parameters.AddWithValue("@MachineHoursIncluded", DBNull.Value);
            if (_machineHoursOverageRate!=0)
                cm.Parameters.AddWithValue("@MachineHoursOverageRate", _machineHoursOverageRate);
            else
                cm.Parameters.AddWithValue("@MachineHoursOverageRate", DBNull.Value);
            if (_milesIncluded!=0)
                cm.Parameters.AddWithValue("@MilesIncluded", _milesIncluded);
            else
                cm.Parameters.AddWithValue("@MilesIncluded", DBNull.Value);
            if (_mileageOverageRate!=0)
                cm.Parameters.AddWithValue("@MileageOverageRate", _mileageOverageRate);
            else
                cm.Parameters.AddWithValue("@MileageOverageRate", DBNull.Value);
            if (_otherIncluded!=0)
                cm.Parameters.AddWithValue("@OtherIncluded", _otherIncluded);
            else
                cm.Parameters.AddWithValue("@OtherIncluded", DBNull.Value);
            if (_otherOverageRate!=0)
                cm.Parameters.AddWithValue("@OtherOverageRate", _otherOverageRate);
            else
                cm.Parameters.AddWithValue("@OtherOverageRate", DBNull.Value);
            if (_discountType.Length>0)
                cm.Parameters.AddWithValue("@DiscountType", _discountType);
            else
                cm.Parameters.AddWithValue("@DiscountType", DBNull.Value);
            if (_discountAmount!=0)
                cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount);
            else
                cm.Parameters.AddWithValue("@DiscountAmount", DBNull.Value);
            // Sends the stored _wholegoodID. The parent argument is not used in the update path.
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {

        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A removed child is dirty, so it passes this check. A new one never reached the
            // database and is skipped. MarkNew afterwards lets a later save insert it again.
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
                cm.CommandText = "DeleteWholegoodRentalRate";
                // Deletes by key only. After a fetch or an insert, _databaseID holds that key.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
