/*
 * Holds one editable category record as a child object, either created new with a temporary id or
 * loaded from one row of a data reader. The parent collection saves it by calling Insert, Update
 * or DeleteSelf with an open connection, and each of these runs a stored procedure. New objects
 * take negative ids from a shared static counter until an insert returns the database id. The
 * setters call PropertyHasChanged only when a value really changes, and Insert and Update do
 * nothing while the object is not dirty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class UserDefinedFieldCategory : BusinessBase<UserDefinedFieldCategory>
    {
        #region Constructors

        /// <summary>
        /// Rules are checked before any value is set, so a blank new object starts with its
        /// validation state already known. The id comes from an atomic decrement of the shared
        /// counter, which starts at 0: the first new object gets -1 and the second gets -2. These
        /// ids stay distinct even when objects are created on several threads at once.
        /// </summary>
        private UserDefinedFieldCategory() : base()
        {
            //Prevent direct creation
            ValidationRules.CheckRules();
            MarkAsChild();
            _udfCategoryId = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        /// <summary>
        /// The object is marked as a child before Fetch runs, so it is saved through its parent
        /// collection and not on its own.
        /// </summary>
        private UserDefinedFieldCategory(SafeDataReader dr) : base()
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Evaluated Properties with protection

        [DataObjectField(true, true)]
        public int UdfCategoryId
        {
            get
            {
                return _udfCategoryId;
            }
        }

        public string CategoryName
        {
            get 
            {
                return _categoryName;
            }
            // A null value becomes empty, and every value is trimmed before it is compared. For
            // example, "  Payroll " is stored as "Payroll". Setting "Payroll " over a stored
            // "Payroll" then changes nothing and does not mark the object dirty.
            set
            {
                // null values not allowed
                if (value == null)
                {
                    value = string.Empty;
                }

                value = value.Trim();
                if (_categoryName != value)
                {
                    _categoryName = value ;
                    PropertyHasChanged("CategoryName");
                }
            }
        }

        private bool _inactive;
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                // value types do not support null values
                if (_inactive != value)
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        #endregion

        #region Identity

        protected override object GetIdValue()
        {
            return _udfCategoryId;
        }

        #endregion
        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // The 255-character limit applies to the trimmed value, because the setter trims
            // before it stores the name.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CategoryName", 255));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods
        internal static UserDefinedFieldCategory NewUserDefinedFieldCategory()
        {
            return new UserDefinedFieldCategory();
        }

        internal static UserDefinedFieldCategory GetUserDefinedFieldCategory(SafeDataReader dr)
        {
            return new UserDefinedFieldCategory(dr);
        }

        #endregion
        #region Data Access
        #region Fetch

        /// <summary>
        /// FetchObject writes the fields directly, so loading raises no change notifications.
        /// MarkOld then flags the object as existing and unchanged, and only after that are the
        /// rules run against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _udfCategoryId = dr.GetInt32("UDF_Category_ID");
            _categoryName = dr.GetString("Category_Name");
            _inactive = dr.GetBoolean("Inactive");
        }

        private void FetchChildren(SafeDataReader dr)
        { 
        }
        #endregion

        #region Insert

        /// <summary>
        /// A clean object is skipped. After the insert, MarkOld makes the object existing and
        /// clean, so a later save sends it to Update instead of inserting it again.
        /// </summary>
        internal void Insert(SqlConnection cn, UserDefinedFieldCategories parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            MarkOld();
            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, UserDefinedFieldCategories parent)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "AddUserDefinedFieldCategory";
                AddInsertParameters(cmd, parent);
                cmd.ExecuteNonQuery();

                // The output parameter replaces the negative temporary id with the id the stored
                // procedure returns.
                _udfCategoryId = (int)cmd.Parameters["@NewUDF_Category_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, UserDefinedFieldCategories parent)
        {
            // An empty name is sent as DBNull, so the database gets NULL and not an empty string.
            // Update does the same.
            if (_categoryName.Length > 0)
                cm.Parameters.AddWithValue("@Category_Name", _categoryName);
            else
                cm.Parameters.AddWithValue("@Category_Name", DBNull.Value);
            // The temporary id is only the parameter's starting value. Because its direction is
            // set to Output below, it is read back after ExecuteNonQuery.
            cm.Parameters.AddWithValue("@NewUDF_Category_ID", _udfCategoryId);
            cm.Parameters.AddWithValue("@Inactive", _inactive);

            cm.Parameters["@NewUDF_Category_ID"].Direction = ParameterDirection.Output;
        }

        #endregion

        #region Update

        internal void Update(SqlConnection cn, UserDefinedFieldCategories parent)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, UserDefinedFieldCategories parent)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "UpdateUserDefinedFieldCategory";

                AddUpdateParameters(cmd, parent);

                cmd.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, UserDefinedFieldCategories parent)
        {
            cm.Parameters.AddWithValue("@UDF_Category_ID", _udfCategoryId);
            if (_categoryName.Length > 0)
                cm.Parameters.AddWithValue("@Category_Name", _categoryName);
            else
                cm.Parameters.AddWithValue("@Category_Name", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        #endregion

        #region DeleteSelf

        /// <summary>
        /// Nothing is sent to the database when the object is clean, or when it is new and so has
        /// no row yet. After the delete, MarkNew makes the object count as unsaved again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "DeleteUserDefinedFieldCategory";
                cmd.Parameters.AddWithValue("@UDF_Category_ID", _udfCategoryId);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
        #endregion

        private int _udfCategoryId;
        private String _categoryName = String.Empty;
        /// <summary>
        /// One counter is shared by all instances and only ever decremented, so the temporary ids
        /// it hands out are always negative.
        /// </summary>
        private static int _lastId;
    }
}
