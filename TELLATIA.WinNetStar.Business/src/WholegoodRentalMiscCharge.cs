/*
 * Represents one miscellaneous rental charge of a wholegood as a CSLA child object. It is created
 * either new through NewWholegoodRentalMiscCharge or from one SafeDataReader row through
 * GetWholegoodRentalMiscCharge, and a loaded object is marked old and then validated. The owning
 * list later calls Insert, Update or DeleteSelf inside the parent's SqlTransaction, and each of
 * these runs one stored procedure. Insert takes the wholegood Id from the parent passed in and
 * reads the new DatabaseID back from an output parameter, while Update first stamps the current
 * user and time. The audit fields start as the current user and now, so a new object begins with
 * values for its required-string rules.
 */
using System;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Validation;
using Csla;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodRentalMiscCharge : BusinessBase<WholegoodRentalMiscCharge>
    {
        /// <summary>
        /// Key assigned by the database on insert; it is 0 before that and again after MakeNew.
        /// </summary>
        private int _databaseID;
        private int _rentalMiscChargeID;
        private int _wholegoodID;
        /// <summary>
        /// Initialised from the current CSLA principal, so a new object already has a value for the
        /// StringRequired rule on LastModifiedBy when that identity name is not empty.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// FetchObject fills these amount fields and the string fields below from the reader; the
        /// insert and update parameter lists in this class do not include them.
        /// </summary>
        private decimal _fixedAmount;
        private decimal _variableAmount;
        private decimal _percentage;
        private decimal _minimum;
        private decimal _maximum;

        string _glAccount = string.Empty;
        string _taxStatus = string.Empty;
        string _variable = string.Empty;
        string _location = string.Empty;

        /// <summary>
        /// Turns a loaded object back into an unsaved one. MarkNew flags it new and dirty, and
        /// zeroing DatabaseID and WholegoodID means the list's next Update routes it to Insert,
        /// which writes a fresh row under whichever parent is passed then.
        /// </summary>
        public void MakeNew()
        {
            MarkNew();
            this._databaseID = 0;
            this._wholegoodID = 0;
        }

        /// <summary>
        /// These plain properties write their fields directly, with no permission check and no
        /// PropertyHasChanged, so setting them neither marks the object dirty nor reruns
        /// validation.
        /// </summary>
        public string GlAccount
        {
            get { return this._glAccount; }
            set { this._glAccount = value; }
        }

        public string TaxStatus
        {
            get { return this._taxStatus; }
            set { this._taxStatus = value; }
        }

        public decimal FixedAmount
        {
            get { return this._fixedAmount; }
            set { this._fixedAmount = value; }
        }

        public decimal VariableAmount
        {
            get { return this._variableAmount; }
            set { this._variableAmount = value; }
        }

        public string Variable
        {
            get { return this._variable; }
            set { this._variable = value; }
        }

        public decimal Percentage
        {
            get { return this._percentage; }
            set { this._percentage = value; }
        }

        public decimal Minimum
        {
            get { return this._minimum; }
            set { this._minimum = value; }
        }

        public decimal Maximum
        {
            get { return this._maximum; }
            set { this._maximum = value; }
        }

        public string Location
        {
            get { return this._location; }
            set { this._location = value; }
        }

        #region Properties

        /// <summary>
        /// Returns the Rental MiscCharge ID.
        /// </summary>
        [DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                // With true, CanReadProperty throws instead of returning false when reading is
                // denied; AddAuthorizationRules adds no rules here.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        /// <summary>
        /// Gets the id of the rental misc charge.
        /// </summary>
        public int RentalMiscChargeID
        {
            get
            {
                CanReadProperty("RentalMiscChargeID", true);
                return _rentalMiscChargeID;
            }
            set
            {
                CanWriteProperty("RentalMiscChargeID", true);
                // Only a real change calls PropertyHasChanged, which marks the object dirty and
                // rechecks rules for the property; assigning the same ID leaves IsDirty as it was.
                if (!_rentalMiscChargeID.Equals(value))
                {
                    _rentalMiscChargeID = value;
                    PropertyHasChanged("RentalMiscChargeID");
                }
            }
        }

        /// <summary>
        /// The Wholegood Id of the record
        /// </summary>
        public int WholegoodID
        {
            get
            {
                CanReadProperty("WholegoodID", true);
                return _wholegoodID;
            }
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
        /// Username of last user to modify this record.
        /// </summary>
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
                // Null is turned into an empty string so the Equals call below cannot throw; the
                // StringRequired rule then reports the empty value as broken.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Date on which the user last modified this record.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // There is no setter; the date changes through LastModifiedDateString, on load, or
                // when ExecuteUpdate stamps it.
                return _lastModifiedDate.Date;
            }
        }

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
                if (!_lastModifiedDate.Equals(value))
                {
                    // Setting Text parses the string into the SmartDate held in this field.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// CSLA uses this value as the object's identity, so every unsaved object reports 0 until
        /// Insert assigns a DatabaseID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        #region Common Rules

        private void AddCommonRules()
        {
            // LastModifiedBy must be non-empty and at most 50 characters, and the date text must
            // be non-empty; AddCustomRules adds nothing further.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");


            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        #endregion

        /// <summary>
        /// Adds common, and custom validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        #region Factory Methods

        internal static WholegoodRentalMiscCharge NewWholegoodRentalMiscCharge()
        {
            return new WholegoodRentalMiscCharge();
        }

        internal static WholegoodRentalMiscCharge GetWholegoodRentalMiscCharge(SafeDataReader dr)
        {
            return new WholegoodRentalMiscCharge(dr);
        }

        /// <summary>
        /// Rules are checked at once, so a new object knows its broken rules before any edit.
        /// MarkAsChild means it is saved only through its parent list.
        /// </summary>
        private WholegoodRentalMiscCharge()
        {
            /* require use of factory methods */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private WholegoodRentalMiscCharge(SafeDataReader dr)
        {
            /* require use of factory methods */
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld clears the new and dirty flags so the list will call Update, not Insert, for
        /// this item; the rules are checked after loading so they judge the stored values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // value properties
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();

            // child properties
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _rentalMiscChargeID = dr.GetInt32("RentalMiscChargeID");
            _wholegoodID = dr.GetInt32("WholegoodID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // SafeDataReader gives empty values for database nulls; the date keeps the
            // empty-is-min setting of the field's initial value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _fixedAmount = dr.GetDecimal("FixedAmount");
            _glAccount = dr.GetString("Account_Description");
            _maximum = dr.GetDecimal("VariableMaxAmount");
            _minimum = dr.GetDecimal("VariableMinAmount");
            _percentage = dr.GetDecimal("Percentage");
            _taxStatus = dr.GetString("TaxStatus");
            _variable = dr.GetString("Variable");
            _variableAmount = dr.GetDecimal("VariableAmount");
            _location = dr.GetString("Location");

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Called by the list for new items; an object that is not dirty costs no database call.
        /// </summary>
        internal void Insert(SqlTransaction tr, Wholegood parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);

            // Marking old after the insert clears the dirty flag, so a later save with no edits
            // goes to Update and returns early.
            MarkOld();

            // update child objects
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, Wholegood parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddWholegoodRentalMiscCharge";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();

                // The output parameter carries the key the stored procedure produced; the cast
                // throws if it comes back as DBNull.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, Wholegood parent)
        {
            // Set the parent
            this._wholegoodID = parent.Id;

            // The parent's Id has just been written straight into the field, without
            // PropertyHasChanged, and is sent here as @WholegoodID.
            cm.Parameters.AddWithValue("@RentalMiscChargeID", _rentalMiscChargeID);
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);

            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The value passed in is ignored for an output parameter; setting the direction to
            // Output is what lets ExecuteInsert read the new key after the call.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Writes an existing row. MarkOld afterwards clears the dirty flag, so repeated saves
        /// without edits write nothing.
        /// </summary>
        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, Wholegood parent)
        {
            // The audit stamp is set just before the parameters are built, so every update records
            // the saving user and time, replacing whatever LastModifiedBy or
            // LastModifiedDateString held.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateWholegoodRentalMiscCharge";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
        {
            // The row is found by @DatabaseID, and @WholegoodID sends the stored field, which
            // Update does not reassign from the parent.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@RentalMiscChargeID", _rentalMiscChargeID);
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {

        }

        /// <summary>
        /// Called for items removed from the list. A new item never reached the database, so there
        /// is nothing to delete; after a delete, MarkNew leaves the object flagged as unsaved.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
                return;
            if (IsNew)  // we are new so don't attempt any updates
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
                cm.CommandText = "DeleteWholegoodRentalMiscCharge";
                // Only the database key identifies the row to delete.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
