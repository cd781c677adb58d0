/*
 * Represents one editable supplier type row as a CSLA child object. Factories create a blank item
 * or load one from a SafeDataReader, and the property setters report edits through
 * PropertyHasChanged. Validation rules check required fields and lengths, guard the description
 * and Inactive flag of the record whose id is 1, and keep Description unique, ignoring case, among
 * siblings in a parent SupplierTypes list. Persistence goes through Insert, Update and DeleteSelf,
 * which take an open SqlConnection, run a stored procedure and then reset the object's new and
 * dirty state. New items carry temporary negative ids from a shared static counter until an insert
 * returns the database key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Threading;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SupplierType : BusinessBase<SupplierType>
    {
        #region Business Methods


        /// <summary>
        /// Shared by all instances and decremented atomically, so each new unsaved item gets a
        /// distinct negative id (-1, then -2, and so on) that GetIdValue can report before a
        /// database key exists.
        /// </summary>
        private static int _lastId;
        private int _id;
        private string _description = string.Empty;
        private bool _userMaintainable = true;
        private bool _inactive = false;
        /// <summary>
        /// Taken from the current CSLA user when the object is built; AddInsertParameters and
        /// ExecuteUpdate overwrite it with the user at save time before writing.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Holds the construction time until a save replaces it with the current time just before
        /// the insert or update is sent.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            // Null becomes an empty string and surrounding whitespace is trimmed before the
            // comparison, so assigning "  OEM " to an object holding "OEM" changes nothing and
            // does not mark it dirty.
            set
            {
                CanWriteProperty("Description", true);
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    this.PropertyHasChanged("Description");
                }
            }
        }

        public bool UserMaintainable
        {
            get
            {
                CanReadProperty("UserMaintainable", true);
                return _userMaintainable;
            }
            set
            {
                CanWriteProperty("UserMaintainable", true);
                if (!_userMaintainable.Equals(value))
                {
                    _userMaintainable = value;
                    PropertyHasChanged("UserMaintainable");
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
            // Null becomes an empty string, which the StringRequired rule then reports as broken;
            // unlike Description, this value is not trimmed.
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


        /// <summary>
        /// Returns the DateTime inside the SmartDate; only the string form below can be set.
        /// </summary>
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

        /// <summary>
        /// CSLA uses this value as the object's identity: the temporary negative id for a new item,
        /// and the database key after a fetch or insert.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCommonRules()
        {
            // Required and maximum length 50 are checked against the trimmed value that the setter
            // stores.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                    new CommonRules.MaxLengthRuleArgs("Description", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                    new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// The priority argument orders rules on the same property, so ValidateDescription (1) runs
        /// before NoDuplicates (2) whenever Description changes.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule<SupplierType>(ValidateInactive, "Inactive", 0);
            ValidationRules.AddRule<SupplierType>(ValidateDescription, "Description", 1);
            ValidationRules.AddRule<SupplierType>(NoDuplicates, "Description", 2);
        }

        /// <summary>
        /// Fails only for the record whose id is 1 when its description is anything other than
        /// exactly "OEM", with case counted; every other record passes. The message is set first
        /// but is shown only when the rule returns false.
        /// </summary>
        private static bool ValidateDescription<T>(T target, Csla.Validation.RuleArgs e) where T : SupplierType
        {
            e.Description = "Cannot modify description for OEM Supplier Type.";
            int idx = target._id;
            if (idx == 1 && target._description != "OEM")
                return false;
            return true;
        }

        /// <summary>
        /// Breaks when the record with id 1 is marked inactive; setting Inactive back to false
        /// clears the break.
        /// </summary>
        private static bool ValidateInactive<T>(T target, Csla.Validation.RuleArgs e) where T : SupplierType
        {
            e.Description = "Cannot modify Inactive status for OEM Supplier Type.";
            int idx = target._id;
            if (idx == 1 && target._inactive == true)
                return false;
            return true;
        }

        /// <summary>
        /// Compares the upper-cased description with every sibling in the owning SupplierTypes
        /// list, so "oem" and "OEM" count as duplicates. An item with no SupplierTypes parent has
        /// nothing to compare against and passes.
        /// </summary>
        private static bool NoDuplicates<T>(T target, Csla.Validation.RuleArgs e) where T : SupplierType
        {
            SupplierTypes parent = target.Parent as SupplierTypes;
            if (parent != null)
            {
                foreach (SupplierType st in parent)
                {
                    // The st != target test excludes the item being validated, which is itself a
                    // member of the list.
                    if (st.Description.ToUpper() == target._description.ToUpper() && st != target)
                    {
                        e.Description = "Supplier Type Description must be unique";
                        return false;
                    }
                }
            }
            return true;
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        internal static SupplierType NewSupplierType()
        {
            return new SupplierType();
        }

        internal static SupplierType GetSupplierType(SafeDataReader dr)
        {
            return new SupplierType(dr);
        }

        /// <summary>
        /// CheckRules runs while _id is still 0 and Description is empty. The id-1 rules therefore
        /// pass, but StringRequired breaks, so a new item stays invalid until a description is
        /// entered. The negative id is assigned only afterwards.
        /// </summary>
        private SupplierType()
        {
            /* require use of factory method */
            ValidationRules.CheckRules();/* force validation of data so BusinessBase knows if object is still valid */
            MarkAsChild();
            _id = Interlocked.Decrement(ref _lastId);
        }

        private SupplierType(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld comes before CheckRules, so a loaded item counts as existing and clean while any
        /// rule broken by the stored data still makes it invalid.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();/* force validation of data so BusinessBase knows if object is still valid */
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns defaults for null columns, so a null description loads as an
            // empty string and fails StringRequired.
            _id = dr.GetInt32("Supplier_Type_ID");
            _description = dr.GetString("Description");
            _userMaintainable = dr.GetBoolean("User_Maintainable");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the field's own EmptyIsMin setting makes a null date load with the same
            // empty-value convention that the field was created with.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        /// <summary>
        /// Unchanged items are skipped. After a successful insert the item is marked old, so a
        /// later save routes it to Update instead.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!this.IsDirty) return;
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddSupplierType";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure's output value replaces the temporary negative id with the
                // database key.
                _id = (int)cm.Parameters["@NewSupplier_Type_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            // The audit fields are stamped here, just before the parameters are built, so the
            // stored row records who inserted it and when.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@NewSupplier_Type_ID", _id);
            // Declared as Output so that the new key the procedure assigns can be read back after
            // ExecuteNonQuery.
            cm.Parameters["@NewSupplier_Type_ID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// The first check returns early for clean items. The second runs the stored procedure only
        /// when this object's own state is dirty, and UpdateChildren runs either way (it saves
        /// nothing here).
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!this.IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // Stamped before the command is built, so the updated row carries the current user and
            // time.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateSupplierType";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Supplier_Type_ID", _id);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// A new item never reached the table, so it returns without a call. After a real delete,
        /// MarkNew means a later save of the same object would insert it again rather than update
        /// it.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!this.IsDirty) return;
            if (base.IsNew) return;
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteSupplierType";
                cm.Parameters.AddWithValue("@Supplier_Type_ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
