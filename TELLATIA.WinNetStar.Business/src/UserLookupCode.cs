/*
 * Holds one editable code of a user lookup, a child object either loaded from a data reader or
 * created empty by its list. Code and Description are trimmed on set and checked against required
 * and length rules. The owning list saves the code on an open connection through Insert, Update or
 * DeleteSelf, each a stored procedure. Insert reads the new key back from an output parameter.
 * Every save path then sets the new-or-old state that the next save depends on.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region UserLookupCode

    /// <summary>
    /// One code of a user lookup; saved only through its UserLookupCodes list.
    /// </summary>
    [Serializable()]
    public class UserLookupCode : BusinessBase<UserLookupCode>
    {
        #region Variables

        /// <summary>
        /// Zero until Insert fills it from the database; GetIdValue returns it as the object's
        /// identity.
        /// </summary>
        private int _userlookupcodeId;
        private int _userlookupId;
        private string _code = string.Empty;
        private string _description = string.Empty;

        #endregion : Variables

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int UserlookupcodeId
        {
            get { return _userlookupcodeId; }
        }

        /// <summary>
        /// The lookup the code belongs to; a new code gets it from its caller.
        /// </summary>
        public int UserlookupId
        {
            get { return _userlookupId; }
            set
            {
                if (!_userlookupId.Equals(value))
                {
                    _userlookupId = value;
                    PropertyHasChanged("UserlookupId");
                }
            }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                // Null becomes an empty string and spaces are trimmed before the comparison, so
                // setting " AB " over "AB" is no change.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        #endregion : Properties

        #region Overrides

        protected override object GetIdValue()
        {
            // Every new code returns 0 here until it is inserted.
            return _userlookupcodeId;
        }

        #endregion : Overrides
        #region  Validation Rules

        private void AddCommonRules()
        {
            // Code must be non-empty and at most 50 characters; Description may be empty but at
            // most 255.
            ValidationRules.AddRule(CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Code", 50));
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Description", 255));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion : Validation Rules
        #region Factory Methods

        internal static UserLookupCode NewUserLookupCode()
        {
            return new UserLookupCode();
        }

        internal static UserLookupCode GetUserLookupCode(SafeDataReader dr)
        {
            return new UserLookupCode(dr);
        }

        #endregion : Factory Methods
        #region Constructors

        /// <summary>
        /// Rules are checked at once, so a new code starts with Code empty and a broken required
        /// rule until a code is set.
        /// </summary>
        private UserLookupCode()
        {
            /* Require use of factory methods */ this.ValidationRules.CheckRules();
            MarkAsChild();
        }

        private UserLookupCode(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion : Constructors
        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _userlookupcodeId = dr.GetInt32("UserLookupCode_ID");
            _userlookupId = dr.GetInt32("UserLookup_ID");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            // Rows read from the database are old, so a save goes to Update, not Insert.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn, UserLookupCodes parent)
        {
            // Each save path returns at once when the object has no changes.
            if (!IsDirty)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddUserLookupCode";
                cm.Parameters.AddWithValue("@UserLookup_ID", _userlookupId);
                cm.Parameters.AddWithValue("@Code", _code);
                cm.Parameters.AddWithValue("@Description", _description);
                // The output parameter starts from the current id and receives the key the
                // procedure creates.
                cm.Parameters.AddWithValue("@NewUserLookupCode_ID", _userlookupcodeId).Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _userlookupcodeId = (int)cm.Parameters["@NewUserLookupCode_ID"].Value;
            }
            // Marking the code old after the insert sends later saves to Update.
            MarkOld();
        }

        internal void Update(SqlConnection cn, UserLookupCodes parent)
        {
            if (!IsDirty)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateUserLookupCode";
                cm.Parameters.AddWithValue("@UserLookupCode_ID", _userlookupcodeId);
                cm.Parameters.AddWithValue("@UserLookup_ID", _userlookupId);
                cm.Parameters.AddWithValue("@Code", _code);
                cm.Parameters.AddWithValue("@Description", _description);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // The call is made only for a code that has changes and already exists in the
            // database; a code never inserted has nothing to delete.
            if (!IsDirty)
                return;
            if (IsNew)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteUserLookupCode";
                cm.Parameters.AddWithValue("@UserLookupCode_ID", _userlookupcodeId);
                cm.ExecuteNonQuery();
            }
            // The code is marked new after the delete, so saving it again would insert it.
            MarkNew();
        }
        #endregion
    }
    #endregion
}
