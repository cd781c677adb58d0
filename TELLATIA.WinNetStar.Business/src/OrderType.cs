/*
 * Represents one order type as an editable CSLA child object that loads from a data reader row and
 * saves through stored procedures on an open connection passed in by OrderTypes. Text setters trim
 * input and turn null into empty before comparing, so edits that only add whitespace do not mark
 * the object dirty. A new object takes a temporary negative DatabaseID from a static counter, and
 * ExecuteInsert replaces it with the key the database returns. Insert, Update and DeleteSelf each
 * return early when IsDirty is false, and an update stamps the current user and time before
 * writing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Csla;
using Csla.Validation;
using System.ComponentModel;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class OrderType : BusinessBase<OrderType>
    {

        #region Business Properties And Methods

        //declare members
        private static int _lastId;
        /// <summary>
        /// Negative for unsaved objects, taken from the static _lastId counter shared by every
        /// OrderType in the process; FetchObject loads the stored key and ExecuteInsert sets the
        /// generated one.
        /// </summary>
        private int _databaseID;
        private string _description = string.Empty;
        /// <summary>
        /// These defaults already satisfy the rules ("None" is 4 and "Stock on Order" 14
        /// characters, under the limit of 25), so a new object breaks only the Description rule.
        /// </summary>
        private string _reference = "None";
        private string _onOrderClassification = "Stock on Order";
        private bool _inactive;
        private bool _userMaintainable = true;
        /// <summary>
        /// Set from the current CSLA principal at construction; ExecuteUpdate replaces it on each
        /// update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                return _databaseID;
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Trimming comes before the comparison, so "  Retail  " is stored as "Retail",
                // typing it again with spaces is not a change, and whitespace-only input becomes
                // empty and fails StringRequired.
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }
        public string Reference
        {
            get
            {
                return _reference;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_reference.Equals(value))
                {
                    _reference = value;
                    PropertyHasChanged("Reference");
                }
            }
        }
        public string OnOrderClassification
        {
            get
            {
                return _onOrderClassification;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_onOrderClassification.Equals(value))
                {
                    _onOrderClassification = value;
                    PropertyHasChanged("OnOrderClassification");
                }
            }
        }
        public bool Inactive
        {
            get
            {
                return _inactive;
            }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }
        public bool UserMaintainable
        {
            get
            {
                return _userMaintainable;
            }
            set
            {
                if (!_userMaintainable.Equals(value))
                {
                    _userMaintainable = value;
                    PropertyHasChanged("UserMaintainable");
                }
            }
        }
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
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
                // Read-only DateTime view; changes go through LastModifiedDateString or the stamp
                // in ExecuteUpdate.
                return _lastModifiedDate.Date;
            }
        }
        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Returns the temporary negative id for new objects, so unsaved order types have distinct
        /// identities such as -1 and -2 until they are inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
            //Put validation rules that are specific to this class here

        }

        /// <summary>
        /// Description allows 50 characters, Reference and OnOrderClassification 25 each, and all
        /// three plus the modification fields are required.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "Reference");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Reference", 25));
            ValidationRules.AddRule(CommonRules.StringRequired, "OnOrderClassification");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OnOrderClassification", 25));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        internal static OrderType NewOrderType()
        {
            return new OrderType();
        }

        internal static OrderType GetOrderType(SafeDataReader dr)
        {
            return new OrderType(dr);
        }

        /// <summary>
        /// Rules run at once so a new object reports its empty Description as broken before any
        /// edit; MarkAsChild means it is saved through OrderTypes.
        /// </summary>
        private OrderType()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
            // Interlocked.Decrement makes the shared counter change atomic, so objects built on
            // different threads still get distinct ids: the first new object gets -1, the next -2.
            _databaseID = Interlocked.Decrement(ref _lastId);
        }

        private OrderType(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access Portal

        /// <summary>
        /// MarkOld after loading makes the object existing and clean, so a later save goes to
        /// Update; rules are checked against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            this.MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns NULL columns into empty strings, false or zero instead of
            // throwing.
            _databaseID = dr.GetInt32("DatabaseID");
            _description = dr.GetString("Description");
            _reference = dr.GetString("Reference");
            _onOrderClassification = dr.GetString("OnOrderClassification");
            _inactive = dr.GetBoolean("Inactive");
            _userMaintainable = dr.GetBoolean("User_Maintainable");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Skips clean objects; after the insert MarkOld ensures a second save of the list calls
        /// Update with the real key.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;
            ExecuteInsert(cn);
            this.MarkOld();

            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            // The command runs on the open connection passed in, without setting a transaction on
            // it.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddOrderType";
                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                // Overwrites the temporary negative id with the key the procedure returns through
                // @NewDatabaseID.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Reference", _reference);
            cm.Parameters.AddWithValue("@OnOrderClassification", _onOrderClassification);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The value passed here only creates the parameter; the Output direction lets the
            // procedure fill it.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Returns early when clean; after the write MarkOld clears IsDirty so repeated saves send
        /// nothing.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (this.IsDirty)
            {
                ExecuteUpdate(cn);
                this.MarkOld();
            }

            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The stamp is set before AddUpdateParameters so this update records who saved the row
            // and when; it only happens when the object was dirty.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateOrderType";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // @DatabaseID selects the row; the other columns are overwritten with the current
            // field values.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Reference", _reference);
            cm.Parameters.AddWithValue("@OnOrderClassification", _onOrderClassification);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Returns without a call when the object is clean or new, since a new object has no stored
        /// row; MarkNew afterwards makes a later save insert rather than update.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (this.IsNew) return;
            ExecuteDelete(cn);
            this.MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteOrderType";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);

                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
