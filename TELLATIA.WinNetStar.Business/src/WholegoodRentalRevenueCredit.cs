/*
 * Represents one revenue credit of a wholegood's rental accounting, made of an account, a
 * percentage and a charge type, as a CSLA child object created new or from one SafeDataReader row.
 * The owning list saves it through Insert, Update or DeleteSelf inside the parent's
 * SqlTransaction, and each of these runs one stored procedure. On both insert and update, a zero
 * account ID, percentage or charge type is sent as a database NULL, which the reader turns back
 * into zero on load. Insert takes the wholegood Id from the parent and reads the new key from an
 * output parameter, while Update stamps the current user and time first.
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
    public class WholegoodRentalRevenueCredit : BusinessBase<WholegoodRentalRevenueCredit>
    {
        /// <summary>
        /// Key assigned by the database on insert; it is 0 before that and again after MakeNew.
        /// </summary>
        private int _databaseID;
        private int _accountID;
        /// <summary>
        /// Filled from the AccountDesc column on load; the insert and update parameter lists do not
        /// include it.
        /// </summary>
        string _accountDesc = string.Empty;
        decimal _percentage;
        /// <summary>
        /// Held as RentalAccountingRevenueCreditType but read from the database as an int; its zero
        /// value is written as NULL.
        /// </summary>
        private RentalAccountingRevenueCreditType _chargeTypeID;

        private int _wholegoodID;

        /// <summary>
        /// Initialised from the current CSLA principal and the current time, so a new object starts
        /// with values for both required audit rules.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Turns a loaded object back into an unsaved one. MarkNew flags it new and dirty, so the
        /// list's next Update inserts it as a fresh row under the parent passed then.
        /// </summary>
        public void MakeNew()
        {
            MarkNew();
            this._databaseID = 0;
            this._wholegoodID = 0;
        }

        #region Properties

        /// <summary>
        /// Returns the Wholegood Rental Revenue Credits ID.
        /// </summary>
        [DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        /// <summary>
        /// Gets the account id of the revenue credit.
        /// </summary>
        public int AccountID
        {
            get
            {
                // With true, CanReadProperty throws instead of returning false when reading is
                // denied; no authorization rules are added here.
                CanReadProperty("AccountID", true);
                return _accountID;
            }
            set
            {
                CanWriteProperty("AccountID", true);
                // Only a real change calls PropertyHasChanged, which marks the object dirty so
                // that Update will write it.
                if (!_accountID.Equals(value))
                {
                    _accountID = value;
                    PropertyHasChanged("AccountID");
                }
            }
        }

        /// <summary>
        /// Gets the account description of the revenue credit.
        /// </summary>
        public string AccountDesc
        {
            get
            {
                CanReadProperty("AccountDesc", true);
                return _accountDesc;
            }
            set
            {
                CanWriteProperty("AccountDesc", true);
                // Null becomes an empty string, so the Equals call below cannot throw.
                if (value == null) value = string.Empty;
                if (!_accountDesc.Equals(value))
                {
                    _accountDesc = value;
                    PropertyHasChanged("AccountDesc");
                }
            }
        }


        public decimal Percentage
        {
            get
            {
                CanReadProperty("Percentage", true);
                return _percentage;
            }
            set
            {
                CanWriteProperty("Percentage", true);
                // Decimal equality ignores scale, so replacing 12.5m with 12.50m is no change and
                // does not mark the object dirty.
                if (!_percentage.Equals(value))
                {
                    _percentage = value;
                    PropertyHasChanged("Percentage");
                }
            }
        }

        public RentalAccountingRevenueCreditType ChargeTypeID
        {
            get
            {
                CanReadProperty("ChargeTypeID", true);
                return _chargeTypeID;
            }
            set
            {
                CanWriteProperty("ChargeTypeID", true);
                // Comparison is by the enum's numeric value.
                if (!_chargeTypeID.Equals(value))
                {
                    _chargeTypeID = value;
                    PropertyHasChanged("ChargeTypeID");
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
                // Null is stored as an empty string, which the StringRequired rule then reports as
                // broken.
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

        internal static WholegoodRentalRevenueCredit NewWholegoodRentalRevenueCredit()
        {
            return new WholegoodRentalRevenueCredit();
        }

        internal static WholegoodRentalRevenueCredit GetWholegoodRentalRevenueCredit(SafeDataReader dr)
        {
            return new WholegoodRentalRevenueCredit(dr);
        }

        /// <summary>
        /// Rules are checked at once, so a new object knows its broken rules before any edit;
        /// MarkAsChild means it is saved only through its parent list.
        /// </summary>
        private WholegoodRentalRevenueCredit()
        {
            /* require use of factory methods */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private WholegoodRentalRevenueCredit(SafeDataReader dr)
        {
            /* require use of factory methods */
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld clears the new and dirty flags so the list will call Update rather than Insert,
        /// and rules are checked after loading so they judge the stored values.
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
            _accountID = dr.GetInt32("AccountID");
            _accountDesc = dr.GetString("AccountDesc");
            // SafeDataReader gives 0 for a NULL AccountID or Percentage, which matches the
            // zero-to-NULL mapping used when saving.
            _percentage = dr.GetDecimal("Percentage");
            // Any stored integer is cast to the enum without checking that it is a defined member,
            // and a NULL reads as 0.
            _chargeTypeID = (RentalAccountingRevenueCreditType)dr.GetInt32("ChargeTypeID");
            _wholegoodID = dr.GetInt32("WholegoodID");

            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The date keeps the empty-is-min setting of the field's initial value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Called by the list for new items; an object that is not dirty costs no database call,
        /// and MarkOld afterwards makes later saves go to Update.
        /// </summary>
        internal void Insert(SqlTransaction tr, Wholegood parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);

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
                cm.CommandText = "AddWholegoodRentalRevenueCredit";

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

            // The parent's Id has just been written straight into the field. A zero AccountID is
            // sent as NULL: 0 becomes DBNull, while 42 is sent as 42.
            if (_accountID != 0)
                cm.Parameters.AddWithValue("@AccountID", _accountID);
            else
                cm.Parameters.AddWithValue("@AccountID", System.DBNull.Value);
            // Any zero percentage, 0.00m included, is sent as NULL, so a credit of 0% is stored as
            // NULL and reads back as 0.
            if (_percentage != 0.00m)
                cm.Parameters.AddWithValue("@Percentage", _percentage);
            else
                cm.Parameters.AddWithValue("@Percentage", System.DBNull.Value);
            // The literal 0 converts to any enum type, so this tests for the enum's zero value.
            if (_chargeTypeID != 0)
                cm.Parameters.AddWithValue("@ChargeTypeID", _chargeTypeID);
            else
                cm.Parameters.AddWithValue("@ChargeTypeID", System.DBNull.Value);

            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);

            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The value passed in is ignored for an output parameter; the Output direction is what
            // lets ExecuteInsert read the new key.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Writes an existing row; MarkOld afterwards clears the dirty flag, so repeated saves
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
            // the saving user and time, replacing what the properties held.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateWholegoodRentalRevenueCredit";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
        {
            // @DatabaseID locates the row, and the same zero-to-NULL rules as on insert apply
            // below.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            if (_accountID != 0)
                cm.Parameters.AddWithValue("@AccountID", _accountID);
            else
                cm.Parameters.AddWithValue("@AccountID", System.DBNull.Value);
            if (_percentage != 0.00m)
                cm.Parameters.AddWithValue("@Percentage", _percentage);
            else
                cm.Parameters.AddWithValue("@Percentage", System.DBNull.Value);
            if (_chargeTypeID != 0)
                cm.Parameters.AddWithValue("@ChargeTypeID", _chargeTypeID);
            else
                cm.Parameters.AddWithValue("@ChargeTypeID", System.DBNull.Value);

            // Sends the stored field; unlike insert, update does not reassign it from the parent.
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
                cm.CommandText = "DeleteWholegoodRentalRevenueCredit";
                // Only the database key identifies the row to delete.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
