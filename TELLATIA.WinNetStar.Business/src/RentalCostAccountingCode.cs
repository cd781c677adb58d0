/*
 * Represents one rental cost accounting code as an editable CSLA root object that owns a
 * RentalCostAccountingAccounts child collection. Static factory methods check the Can...Object
 * methods, then go through the DataPortal, which calls the matching DataPortal_ method. Each data
 * access method opens its own connection and transaction, runs stored procedures for the code row
 * and hands the same transaction to the accounts, committing only if every step succeeds. A fetch
 * reads two result sets, the code row first and then its account rows. IsValid, IsDirty and
 * BrokenRules each combine the code's own state with that of its accounts.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalCostAccountingCode : BusinessBase<RentalCostAccountingCode>
    {
        #region Business Properties and Methods

        #region Properties

        private int _databaseID;
        [DataObjectField(true, true)]
        public int DatabaseID 
        { 
            get 
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID; 
            }
        }

        private string _code = string.Empty;
        public string Code
        { 
            get 
            {
                CanReadProperty("Code", true);
                return _code; 
            }
            set 
            {
                CanWriteProperty("Code", true);
                // Null becomes empty so _code is never null, which the Equals call and the insert
                // parameters depend on.
                if (value == null)
                    value = string.Empty;
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }

        private string _description = string.Empty;
        public string Description
        { 
            get 
            {
                CanReadProperty("Description", true);
                return _description; 
            }
            set 
            {
                CanWriteProperty("Description", true);
                // Null becomes empty, keeping _description non-null for the Length tests in the
                // parameter builders.
                if (value == null)
                    value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        private bool _inactive;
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
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        private int _locationID;
        public int LocationID
        { 
            get 
            {
                CanReadProperty("LocationID", true);
                return _locationID; 
            }
            set 
            {
                CanWriteProperty("LocationID", true);
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        /// <summary>
        /// Taken from the current CSLA user at construction; no save path in this class restamps
        /// it, so it is stored as set through the property or as loaded.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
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
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        public DateTime LastModifiedDate
        { 
            get
            {
                CanReadProperty("LastModifiedDate", true);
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
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #endregion

        #region Other Properties / Methods

        /// <summary>
        /// Builds one text block: the description of each broken rule on this code, then those of
        /// each account in collection order, each followed by Environment.NewLine. Example: an
        /// empty Code plus one account with one broken rule gives two lines; a fully valid object
        /// gives an empty string.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule br in BrokenRulesCollection)
                {
                    sb.Append(br.Description + Environment.NewLine);
                }
                foreach (RentalCostAccountingAccount rac in Accounts)
                {
                    foreach (BrokenRule br in rac.BrokenRulesCollection)
                    {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }

        #endregion

        #region Child Properties

        /// <summary>
        /// Starts as an empty collection so accounts can be added to a new code before its first
        /// save; FetchChildren replaces it with the loaded collection.
        /// </summary>
        private RentalCostAccountingAccounts _accounts = RentalCostAccountingAccounts.NewRentalCostAccountingAccounts();
        public RentalCostAccountingAccounts Accounts
        { 
            get
            {
                CanReadProperty("Accounts", true);
                return _accounts;
            }
        }

        #endregion

        /// <summary>
        /// The code counts as valid only when its own rules pass and the accounts collection also
        /// reports itself valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _accounts.IsValid;
            }
        }

        /// <summary>
        /// A change to an account alone still makes the code dirty, so Save proceeds and
        /// DataPortal_Update reaches UpdateChildren; base.IsDirty there decides whether the code's
        /// own row is updated.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _accounts.IsDirty;
            }
        }

        #region Validation Rules

        protected override object GetIdValue()
        {
            return _databaseID;
        }
        
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
			// Code is required and at most 50 characters, Description is optional up to 255,
			// LastModifiedBy is required up to 50, and LastModifiedDateString is required.
			ValidationRules.AddRule(CommonRules.StringRequired, "Code");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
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

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// All four checks return true, so the SecurityException branches in the factory methods
        /// and in Save are not reached.
        /// </summary>
        public static bool CanGetObject()
        {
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

        #endregion
        #endregion

        #region Constructor
        
        private RentalCostAccountingCode()
        { /* require use of factory methods */ 
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// DataPortal.Create builds the object and calls DataPortal_Create, which only checks
        /// rules.
        /// </summary>
        public static RentalCostAccountingCode NewRentalCostAccountingCode()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a RentalCostAccountingCode");
            return DataPortal.Create<RentalCostAccountingCode>();
        }

        public static RentalCostAccountingCode GetRentalCostAccountingCode(int databaseID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a RentalCostAccountingCode");

            // The DataPortal hands this Criteria to the private DataPortal_Fetch, which loads the
            // code and its accounts.
            return DataPortal.Fetch<RentalCostAccountingCode>(new Criteria(databaseID));
        }

        public static void DeleteRentalCostAccountingCode(int databaseID)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a RentalCostAccountingCode");
            // Deletes by id without loading the object first, through DataPortal_Delete.
            DataPortal.Delete(new Criteria(databaseID));
        }

        public override RentalCostAccountingCode Save()
        {
            // The checks chain with else-if, so a deleted object that passes the delete check, or
            // a new one that passes the add check, still needs CanEditObject; base.Save then
            // chooses insert, update or delete.
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a RentalCostAccountingCode");
            else if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a RentalCostAccountingCode");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a RentalCostAccountingCode");
            
            return base.Save();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries the id through the DataPortal; Serializable so it can travel when the portal
        /// runs remotely.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int DatabaseID;
            public Criteria(int databaseID)
            {
                DatabaseID = databaseID;
            }
        }

        /// <summary>
        /// RunLocal keeps creation on the calling machine since no database is touched; checking
        /// rules here makes a new code start with Code reported as required.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Even the read runs inside a transaction; any exception rolls it back and throw; rethrows
        /// it with its original stack trace.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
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
        }

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetRentalCostAccountingCode";
                cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
                FetchObject(dr);
                // Rules run after the code's fields load but before the accounts are read, so this
                // check covers only the code's own properties.
                ValidationRules.CheckRules();
                FetchChildren(dr);
            }}
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Moves to the first row of the first result set, which holds the code itself.
            dr.Read();
            _databaseID = dr.GetInt32("DatabaseID");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _locationID = dr.GetInt32("LocationID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The field's current EmptyIsMin setting is reused for the loaded date.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // The second result set holds the account rows, which the collection factory reads
            // from the same reader.
            dr.NextResult();
            _accounts = RentalCostAccountingAccounts.GetRentalCostAccountingAccounts(dr);
        }

        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        // The code row is inserted first so _databaseID already holds the new key
                        // when this object is passed to the accounts; a failure in either step
                        // rolls back both.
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
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalCostAccountingCode";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure's output value becomes the key; the unboxing cast throws if it is
                // DBNull.
                _databaseID = (int) cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Code", _code);

            // An empty description and a false Inactive are sent as DBNull rather than as empty
            // text or 0; Code and LocationID are always sent as held.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            
            // Passed in with the current id but marked Output, so the procedure's new key replaces
            // it.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        // The code's own row is updated only when its fields changed; the
                        // accounts' Update is called either way within the same transaction.
                        if (base.IsDirty)
                        {
                            ExecuteUpdate(tr);
                        }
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
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalCostAccountingCode";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Sends the same values as the insert plus the key; LastModifiedBy and the date go as
            // currently held.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@Code", _code);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);

            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
            // Passes the open transaction and this code as parent, so the account changes commit
            // or roll back together with the code's.
            _accounts.Update(tr, this);
        }

        /// <summary>
        /// Runs when a code marked deleted is saved, reusing the criteria-based delete with the
        /// code's own id.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_databaseID));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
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
        }

        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalCostAccountingCode";
                // The stored procedure receives only the id.
                cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
