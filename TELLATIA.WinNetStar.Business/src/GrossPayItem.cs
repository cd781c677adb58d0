/*
 * Represents one gross pay item row as an editable CSLA business object that is loaded and saved
 * through stored procedures on the WinNetStar application connection. Callers use the static
 * factories, which route through the data portal to the matching DataPortal_ methods. Saving runs
 * DataPortal_Insert while the object is new and DataPortal_Update after that. Each property setter
 * turns a null string into empty, ignores an unchanged value, and otherwise calls
 * PropertyHasChanged, which marks the object dirty and reruns that property's rules from
 * AddCommonRules. Every database call opens its own connection and transaction, runs one stored
 * procedure and commits, or rolls back and rethrows.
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
    public class GrossPayItem : Csla.BusinessBase<GrossPayItem>
    {
        #region Business Methods
        private int _id;

        /// <summary>
        /// Marks Id as primary key and identity for data binding. There is no setter, so the value
        /// comes only from FetchObject or ExecuteInsert.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        string _description = string.Empty;

        public string Description
        {
            get { return _description; }
            // Null becomes empty, so the Equals call cannot hit a null and the required rule sees
            // a missing value as empty text. Assigning the current text again raises no change.
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        private int _groupCodeID;

        public int GroupCodeID
        {
            get { return _groupCodeID; }
            set
            {
                // Integers compare by value, so assigning the same number again triggers no
                // PropertyHasChanged and no rule run.
                if (!_groupCodeID.Equals(value))
                {
                    _groupCodeID = value;
                    PropertyHasChanged("GroupCodeID");
                }
            }
        }

        private int _classCodeID;

        public int ClassCodeID
        {
            get { return _classCodeID; }
            set
            {
                if (!_classCodeID.Equals(value))
                {
                    _classCodeID = value;
                    PropertyHasChanged("ClassCodeID");
                }
            }
        }

        string _itemType = string.Empty;

        public string ItemType
        {
            get { return _itemType; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_itemType.Equals(value))
                {
                    _itemType = value;
                    PropertyHasChanged("ItemType");
                }
            }
        }

        /// <summary>
        /// Starts non-empty, so a newly created item already passes the PayType required rule. An
        /// empty string assigned later breaks that rule.
        /// </summary>
        string _payType = "None";

        public string PayType
        {
            get { return _payType; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_payType.Equals(value))
                {
                    _payType = value;
                    PropertyHasChanged("PayType");
                }
            }
        }

        /// <summary>
        /// The 32-character default is non-empty and within the 100 characters allowed, so a new
        /// item passes both PayCategory rules until it is changed.
        /// </summary>
        string _payCategory = "None (Not Updated by Time Slips)";

        public string PayCategory
        {
            get { return _payCategory; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_payCategory.Equals(value))
                {
                    _payCategory = value;
                    PropertyHasChanged("PayCategory");
                }
            }
        }

        private bool _secondaryWithholding;

        public bool SecondaryWithholding
        {
            get { return _secondaryWithholding; }
            set
            {
                if (!_secondaryWithholding.Equals(value))
                {
                    _secondaryWithholding = value;
                    PropertyHasChanged("SecondaryWithholding");
                }
            }
        }

        /// <summary>
        /// PTOAccum has no validation rule, so it may stay empty and is sent to the database as is.
        /// </summary>
        string _ptoAccum = string.Empty;

        public string PTOAccum
        {
            get { return _ptoAccum; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_ptoAccum.Equals(value))
                {
                    _ptoAccum = value;
                    PropertyHasChanged("PTOAccum");
                }
            }
        }

        /// <summary>
        /// Returns the "primary key" value
        /// </summary>
        protected override object GetIdValue()
        {
            // Returns the database ID as the object's identity, which is 0 for an unsaved item.
            return _id;
        }

        /// <summary>
        /// Empty hook that AddBusinessRules runs after the common rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // StringRequired breaks on empty text and StringMaxLength on text over the limit. For
            // example, a 256-character description breaks the second rule and IsValid stays false
            // until it is shortened.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));

            // ItemType starts empty, so a new item is invalid until a value is assigned. Its limit
            // is 50 characters.
            ValidationRules.AddRule(CommonRules.StringRequired, "ItemType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemType", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "PayType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PayType", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "PayCategory");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PayCategory", 100));
        }

        /// <summary>
        /// Registers the rules that PropertyHasChanged and CheckRules evaluate.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so instances come only from the factories below, which let the data portal
        /// construct and fill the object.
        /// </summary>
        private GrossPayItem() { /* require use of factory methods */ }

        public static GrossPayItem NewGrossPayItem()
        {
            // Runs DataPortal_Create, which only checks rules. The returned item is new, unsaved,
            // and already lists broken rules such as the empty ItemType.
            return DataPortal.Create<GrossPayItem>();
        }

        public static GrossPayItem GetGrossPayItem(int id)
        {
            // The Criteria type selects the DataPortal_Fetch overload. The item comes back filled
            // from the row returned for that ID.
            return DataPortal.Fetch<GrossPayItem>(new Criteria(id));
        }

        public static void DeleteGrossPayItem(int id)
        {
            // Deletes by ID through DataPortal_Delete without loading the object first.
            DataPortal.Delete(new Criteria(id));
        }

        #endregion

        #region Criteria

        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }
        }

        #endregion

        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the caller's side, since nothing here touches the database.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Declared outside the using block so the catch can reach it. The using still disposes
            // the connection after a commit, or after a rollback and rethrow.
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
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

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // Required because SqlClient refuses to run a command on a connection with a
                // pending transaction unless the command is enlisted in it.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetGrossPayItem";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // FetchObject writes straight into the fields and bypasses the setters, so
                    // loading marks nothing as changed. CheckRules then runs every rule once, so a
                    // stored row that breaks one, such as an over-long description, shows as
                    // invalid right after the fetch.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Only the first row is read. SafeDataReader gives empty strings, 0 or false for
            // database nulls instead of throwing.
            dr.Read();
            _id = dr.GetInt32("ID");
            _description = dr.GetString("Description");
            _groupCodeID = dr.GetInt32("GroupCodeID");
            _classCodeID = dr.GetInt32("ClassCodeID");
            _itemType = dr.GetString("ItemType");
            _payType = dr.GetString("PayType");
            _payCategory = dr.GetString("PayCategory");
            _secondaryWithholding = dr.GetBoolean("SecondaryWithholding");
            _ptoAccum = dr.GetString("PTOAccum");
        }

        /// <summary>
        /// Empty; called while the reader is still open, after the object's own values are loaded.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        protected override void DataPortal_Insert()
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
                try
                {
                    // The insert and the child updates share one transaction, so a failure in
                    // either leaves no new row behind.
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
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddGrossPayItem";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The output parameter holds the key the stored procedure assigned. The int cast
                // throws if it comes back null, which rolls the insert back.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@GroupCodeID", _groupCodeID);
            cm.Parameters.AddWithValue("@ClassCodeID", _classCodeID);
            cm.Parameters.AddWithValue("@ItemType", _itemType);
            cm.Parameters.AddWithValue("@PayType", _payType);
            cm.Parameters.AddWithValue("@PayCategory", _payCategory);
            cm.Parameters.AddWithValue("@SecondaryWithholding", _secondaryWithholding);
            cm.Parameters.AddWithValue("@PTOAccum", _ptoAccum);
            // The current _id, 0 for a new item, only seeds the parameter. Marking it Output lets
            // ExecuteInsert read the assigned key back.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }


        protected override void DataPortal_Update()
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
                try
                {
                    // A clean object skips the update statement, but UpdateChildren and the commit
                    // still run.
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
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateGrossPayItem";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Here the ID selects the row to change and is not read back.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@GroupCodeID", _groupCodeID);
            cm.Parameters.AddWithValue("@ClassCodeID", _classCodeID);
            cm.Parameters.AddWithValue("@ItemType", _itemType);
            cm.Parameters.AddWithValue("@PayType", _payType);
            cm.Parameters.AddWithValue("@PayCategory", _payCategory);
            cm.Parameters.AddWithValue("@SecondaryWithholding", _secondaryWithholding);
            cm.Parameters.AddWithValue("@PTOAccum", _ptoAccum);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Runs when a loaded object marked for deletion is saved. It reuses the criteria path, so
        /// immediate and deferred deletion make the same procedure call.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_id));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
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
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteGrossPayItem";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
