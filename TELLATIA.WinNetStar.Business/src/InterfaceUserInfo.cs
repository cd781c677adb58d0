/*
 * Loads, creates, saves and deletes one interface user record through CSLA's data portal, using
 * stored procedures on the WinNetStar application connection. Static factory methods check the
 * Can* permission methods, then build a nested Criteria whose constructor decides the operation:
 * the ID-only form drives create and delete, while the company/location/user-name form and the
 * interface-name/location form drive the two fetch procedures. Each data method opens its own
 * connection and transaction, commits on success, and rolls back and rethrows on failure. Setters
 * go through CSLA's read/write checks and change tracking, and GetNextSequenceNumber advances a
 * counter in memory that a later Save writes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Data;
using Csla.Validation;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so CSLA's data portal can copy the object to wherever the data methods run and
    /// back.
    /// </summary>
    [Serializable()]
    public class InterfaceUserInfo : BusinessBase<InterfaceUserInfo>
    {
        /// <summary>
        /// Record key, with no public setter: it is set only by DataPortal_Create from the caller's
        /// ID or by FetchObject from the database row.
        /// </summary>
        private int _userDatabaseID = 0;
        private int _locationDatabaseID = 0;
        private string _userName = String.Empty;
        /// <summary>
        /// Kept as a plain string; an empty value is sent to the database as DBNull on both insert
        /// and update.
        /// </summary>
        private string _password = String.Empty;
        private string _interfaceLocationCode = String.Empty;
        private string _mainLocationCode = String.Empty;
        /// <summary>
        /// Counter handed out by GetNextSequenceNumber, which wraps it from 99999 back to 1.
        /// </summary>
        private int _sequenceNumber = 0;
        private int _orderSequenceNumber = 0;
        private int _financialSequenceNumber = 0;
        private int _retailTrackingSequenceNumber = 0;

        // Key Value
        [System.ComponentModel.DataObjectField(true, false)]
        public int UserDatabaseID
        {
            get
            {
                // Passing true makes CanReadProperty throw if the current user may not read;
                // AddAuthorizationRules registers nothing, so no role restricts this.
                CanReadProperty("UserDatabaseID", true);
                return _userDatabaseID;
            }
        }
        public int LocationDatabaseID
        {
            get
            {
                CanReadProperty("LocationDatabaseID", true);
                return _locationDatabaseID;
            }
            set
            {
                CanWriteProperty("LocationDatabaseID", true);
                // Only a real change calls PropertyHasChanged, which marks the object dirty,
                // reruns the rules for this property and raises the change notification.
                if (!_locationDatabaseID.Equals(value))
                {
                    _locationDatabaseID = value;
                    PropertyHasChanged("LocationDatabaseID");
                }
            }
        }
        public string UserName
        {
            get
            {
                CanReadProperty("UserName", true);
                return _userName;
            }
            set
            {
                CanWriteProperty("UserName", true);
                // Null becomes empty so the Equals call below never runs on null and
                // StringRequired sees an empty string instead.
                if (value == null) value = string.Empty;
                if (!_userName.Equals(value))
                {
                    _userName = value;
                    PropertyHasChanged("UserName");
                }
            }
        }
        public string Password
        {
            get
            {
                CanReadProperty("Password", true);
                return _password;
            }
            set
            {
                CanWriteProperty("Password", true);
                // Null is stored as empty, which AddInsertParameters and AddUpdateParameters then
                // send as DBNull.
                if (value == null) value = string.Empty;
                if (!_password.Equals(value))
                {
                    _password = value;
                    PropertyHasChanged("Password");
                }
            }
        }
        public string InterfaceLocationCode
        {
            get
            {
                CanReadProperty("InterfaceLocationCode", true);
                return _interfaceLocationCode;
            }
            set
            {
                CanWriteProperty("InterfaceLocationCode", true);
                if (value == null) value = string.Empty;
                if (!_interfaceLocationCode.Equals(value))
                {
                    _interfaceLocationCode = value;
                    PropertyHasChanged("InterfaceLocationCode");
                }
            }
        }
        public string MainLocationCode
        {
            get
            {
                CanReadProperty("MainLocationCode", true);
                return _mainLocationCode;
            }
            set
            {
                CanWriteProperty("MainLocationCode", true);
                if (value == null) value = string.Empty;
                if (!_mainLocationCode.Equals(value))
                {
                    _mainLocationCode = value;
                    PropertyHasChanged("MainLocationCode");
                }
            }
        }
        public int SequenceNumber
        {
            get
            {
                CanReadProperty("SequenceNumber", true);
                return _sequenceNumber;
            }
            set
            {
                CanWriteProperty("SequenceNumber", true);
                if (!_sequenceNumber.Equals(value))
                {
                    _sequenceNumber = value;
                    PropertyHasChanged("SequenceNumber");
                }
            }
        }
        public int OrderSequenceNumber
        {
            get
            {
                CanReadProperty("OrderSequenceNumber", true);
                return _orderSequenceNumber;
            }
            set
            {
                CanWriteProperty("OrderSequenceNumber", true);
                if (!_orderSequenceNumber.Equals(value))
                {
                    _orderSequenceNumber = value;
                    PropertyHasChanged("OrderSequenceNumber");
                }
            }
        }
        public int FinancialSequenceNumber
        {
            get
            {
                CanReadProperty("FinancialSequenceNumber", true);
                return _financialSequenceNumber;
            }
            set
            {
                CanWriteProperty("FinancialSequenceNumber", true);
                if (!_financialSequenceNumber.Equals(value))
                {
                    _financialSequenceNumber = value;
                    PropertyHasChanged("FinancialSequenceNumber");
                }
            }
        }
        public int RetailTrackingSequenceNumber
        {
            get
            {
                CanReadProperty("RetailTrackingSequenceNumber", true);
                return _retailTrackingSequenceNumber;
            }
            set
            {
                CanWriteProperty("RetailTrackingSequenceNumber", true);
                if (!_retailTrackingSequenceNumber.Equals(value))
                {
                    _retailTrackingSequenceNumber = value;
                    PropertyHasChanged("RetailTrackingSequenceNumber");
                }
            }
        }

        // Used for CSLA
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity when comparing business objects, so it
            // must be the record key.
            return _userDatabaseID;
        }

        // Add custom validation rules
        private void AddCustomRules()
        {
        }
        // Add validation rules 
        private void AddCommonRules()
        {
            // Username required, maximum of 50 characters
            this.ValidationRules.AddRule(
                CommonRules.StringRequired, "UserName");
            // Example: a 51-character user name breaks this rule, while an empty one breaks
            // StringRequired instead.
            this.ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("UserName", 50));

            // Password maximum of 50 characters
            this.ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Password", 50));

            // Interface Location Code required, maximum of 50 characters
            this.ValidationRules.AddRule(
                CommonRules.StringRequired, "InterfaceLocationCode");
            // InterfaceLocationCode gets the same required and 50-character rules as UserName;
            // MainLocationCode and the counters have none.
            this.ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("InterfaceLocationCode", 50));
        }
        protected override void AddBusinessRules()
        {
            // Called by CSLA when the object sets up validation; common rules are registered
            // before the custom ones, which add nothing.
            AddCommonRules();
            AddCustomRules();
        }
        // Allow object authorization rules
        protected override void AddAuthorizationRules()
        {
            // For my project, since this is for internal tools, all users
            // are authorized to edit the fields.
        }
        /// <summary>
        /// Before a user can create, modify or delete an object of type InterfaceUserInfo,
        /// he must have the proper credentials/roles.
        /// </summary>
        public static bool CanGetObject()
        {
            // Every Can* method returns true, so the SecurityException branches in the factories
            // and in Save are not taken as written.
            return true;
        }
        public static bool CanAddObject()
        {
            return true;
        }
        public static bool CanEditObject()
        {
            return true;
        }
        public static bool CanDeleteObject()
        {
            return true;
        }

        private InterfaceUserInfo()
        { /* require use of factory methods */
        }
        public static InterfaceUserInfo NewInterfaceUserInfo(int userDatabaseID)
        {
            if (!CanAddObject())
                throw new SecurityException("User not authorized to add a InterfaceUserInfo");

            // Runs DataPortal_Create through CSLA; that method's RunLocal attribute keeps it in
            // the calling process, and only the key is filled in.
            return DataPortal.Create<InterfaceUserInfo>(new Criteria(userDatabaseID));
        }
        public static InterfaceUserInfo GetInterfaceUserInfo(int CompanyID, int LocationID, string UserName)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a InterfaceUserInfo");
            // This Criteria constructor sets command 0, so ExecuteFetch calls GetInterfaceUserInfo
            // with company, location and user name.
            return DataPortal.Fetch<InterfaceUserInfo>(new Criteria(CompanyID, LocationID, UserName));
        }
        public static InterfaceUserInfo GetInterfaceUserInfoByInterfaceName(int LocationID, string InterfaceName)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a InterfaceUserInfo");
            // This constructor takes the name first and the location second and sets command 1,
            // selecting GetInterfaceUserInfoByInterfaceName.
            return DataPortal.Fetch<InterfaceUserInfo>(new Criteria(InterfaceName, LocationID));
        }
        public static void DeleteInterfaceUserInfo(int userDatabaseID)
        {
            if (!CanDeleteObject())
                throw new SecurityException("User not authorized to remove a InterfaceUserInfo");
            // Deletes by key without fetching the object first; CSLA routes this Criteria to the
            // private DataPortal_Delete.
            DataPortal.Delete(new Criteria(userDatabaseID));
        }


        // -- Extra Functions --
        public int GetNextSequenceNumber()
        {
            // Example: from 5 the field becomes 6 and 5 is returned; from 99999, or any higher
            // value, the field resets to 1 and 99999 is returned.
            if (_sequenceNumber >= 99999)
            {
                _sequenceNumber = 1;
                // MarkDirty is needed because the field is set directly, bypassing
                // PropertyHasChanged.
                MarkDirty();
                return 99999;
            }
            else
            {
                // Changes the field directly and marks the object dirty, so the next save
                // writes the advanced counter.
                _sequenceNumber++;
                MarkDirty();
                // Returns the value before the increment, so the caller gets the current number
                // and the field holds the next one.
                return _sequenceNumber - 1;
            }
        }

        // -- Overrides --
        public override InterfaceUserInfo Save()
        {
            // Checks the permission that matches the object's state, tested in order: deleted,
            // then new, then any edit.
            if ((IsDeleted) && (!CanDeleteObject()))
                throw new SecurityException("User not authorized to remove a InterfaceUserInfo");
            else
                if ((IsNew) && (!CanAddObject()))
                    throw new SecurityException("User not authorized to add a InterfaceUserInfo");
                else
                    if (!CanEditObject())
                        throw new SecurityException("User not authorized to update a InterfaceUserInfo");
            // base.Save refuses a child object or one with broken validation rules, then sends the
            // object to the insert, update or delete data method its state calls for.
            return base.Save();
        }

        #region CRUD & Data Access
        /// <summary>
        /// RunLocal makes the data portal run this method in the calling process without a server
        /// round trip; nothing touches the database here.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            // Only the key is taken from the criteria; every other field keeps its initializer
            // value.
            _userDatabaseID = criteria.UserDatabaseID;
        }
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Connection and transaction are local to this call; on failure the rollback runs
            // before the exception is rethrown to the data portal.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // The transaction is passed down so the command can be bound to it; SqlClient
                    // requires that when a transaction is open on the connection.
                    ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                // Each Criteria constructor sets command to 0 or 1, so one of the two branches
                // below chooses the procedure and its parameters.
                if (criteria.command == 0)
                {
                    cmd.CommandText = "GetInterfaceUserInfo";
                    cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                    cmd.Parameters.AddWithValue("@Username", criteria.UserName);
                }
                if (criteria.command == 1)
                {
                    cmd.CommandText = "GetInterfaceUserInfoByInterfaceName";

                    cmd.Parameters.AddWithValue("@InterfaceName", criteria.InterfaceName);
                    cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                }

                // SafeDataReader hands back default values instead of DBNull for null columns, so
                // FetchObject needs no null checks.
                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    FetchObject(dr);
                    // Rules run after loading because FetchObject assigns the fields directly and
                    // so never triggers the per-property checks.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }
        private void FetchObject(SafeDataReader dr)
        {
            try
            {
                // Only the first row of the result is used.
                dr.Read();
                _userDatabaseID = dr.GetInt32("UserDatabaseID");
                _locationDatabaseID = dr.GetInt32("LocationDatabaseID");
                _userName = dr.GetString("UserName");
                _password = dr.GetString("Password");
                _interfaceLocationCode = dr.GetString("InterfaceLocationCode");_mainLocationCode = dr.GetString("MainLocationCode");
                _sequenceNumber = dr.GetInt32("SequenceNumber");
                _orderSequenceNumber = dr.GetInt32("OrderSequenceNumber");
                _financialSequenceNumber = dr.GetInt32("FinancialSequenceNumber");
                _retailTrackingSequenceNumber = dr.GetInt32("RetailTrackingSequenceNumber");
            }
            catch { }
        }
        private void FetchChildren(SafeDataReader dr) { }

        /// <summary>
        /// Called by the data portal when a new object is saved; the insert and the child update
        /// share one transaction.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteInsert(tr);
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }
        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "AddInterfaceUserInfo";
                AddInsertParameters(cmd);
                cmd.ExecuteNonQuery();
            }
        }
        private void AddInsertParameters(SqlCommand cm)
        {
            // The key is the value the caller passed to NewInterfaceUserInfo; it is not generated
            // by the database here.
            cm.Parameters.AddWithValue("@UserDatabaseID", _userDatabaseID);
            cm.Parameters.AddWithValue("@LocationDatabaseID", _locationDatabaseID);
            cm.Parameters.AddWithValue("@UserName", _userName);
            // An empty password goes to the database as DBNull rather than as an empty string.
            if (_password.Length > 0)
                cm.Parameters.AddWithValue("@Password", _password);
            else
                cm.Parameters.AddWithValue("@Password", DBNull.Value);
            cm.Parameters.AddWithValue("@InterfaceLocationCode", _interfaceLocationCode);
            
        }
        
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Writes the row only when something changed; UpdateChildren still runs and
                    // the transaction commits either way.
                    if (IsDirty)
                        ExecuteUpdate(tr);

                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }

            }
        }
        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UpdateInterfaceUserInfo";
                AddUpdateParameters(cmd);
                cmd.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@UserDatabaseID", _userDatabaseID);
            cm.Parameters.AddWithValue("@LocationDatabaseID", _locationDatabaseID);
            cm.Parameters.AddWithValue("@UserName", _userName);
            if (_password.Length > 0)
                cm.Parameters.AddWithValue("@Password", _password);
            else
                cm.Parameters.AddWithValue("@Password", DBNull.Value);
            cm.Parameters.AddWithValue("@InterfaceLocationCode", _interfaceLocationCode);
            // The four sequence counters are written back here, which is how a number advanced by
            // GetNextSequenceNumber reaches the database.
            cm.Parameters.AddWithValue("@SequenceNumber", _sequenceNumber);
            cm.Parameters.AddWithValue("@OrderSequenceNumber", _orderSequenceNumber);
            cm.Parameters.AddWithValue("@FinancialSequenceNumber", _financialSequenceNumber);
            cm.Parameters.AddWithValue("@RetailTrackingSequenceNumber", _retailTrackingSequenceNumber);
        }
        private void UpdateChildren(SqlTransaction tr) { }

        /// <summary>
        /// Reached when a fetched object is marked for deletion and saved; it reuses the
        /// criteria-based delete with the current key.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_userDatabaseID));
        }

        /// <summary>
        /// CSLA finds this private method by its Criteria parameter type when
        /// DeleteInterfaceUserInfo is called.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteDelete(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }
        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "DeleteInterfaceUserInfo";
                cmd.Parameters.AddWithValue("@UserDatabaseID", criteria.UserDatabaseID);
                cmd.ExecuteNonQuery();
            }
        }

	#endregion

        /// <summary>
        /// Serializable because the data portal sends it to wherever the data methods run; being
        /// private, it can only be built inside InterfaceUserInfo.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int CompanyID;
            public int LocationID;
            public string UserName;
            public int UserDatabaseID;

            public string InterfaceName;
            public int command;
            // 0 = regular
            // 1 = getbyinterfacename

            public Criteria(int userDatabaseID)
            {
                this.UserDatabaseID = userDatabaseID;
                // The ID-only form also sets command 0, but it only reaches create and delete,
                // which never read command.
                this.command = 0;
            }
            public Criteria(int companyID, int locationID, string userName)
            {
                this.CompanyID = companyID;
                this.LocationID = locationID;
                this.UserName = userName;
                this.command = 0;
            }
            public Criteria(string interfaceName, int locationID) {
                InterfaceName = interfaceName;
                LocationID = locationID;
                command = 1;
            }
        }
    }

}
