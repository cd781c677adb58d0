/*
 * Holds one buy-back status row, a trimmed Code and a Description, as a CSLA child object that its
 * parent list loads and saves over a connection the list opens. Rows arrive through
 * GetCSPS_Config_BuyBackStatus from a data reader, and new rows come from
 * NewCSPS_Config_BuyBackStatus; both mark the object as a child. On save the list calls Insert for
 * new objects and Update for the others, and both run the same stored procedure with Code and
 * Description. _savedCode tracks the Code last read or written, so a changed Code can be followed
 * by a delete of the old row, and DeleteSelf also removes by that stored Code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Core;
using Csla.Data;
using System.Windows.Forms;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_BuyBackStatus : BusinessBase<CSPS_Config_BuyBackStatus>
    {
        #region defalt property values

        /// <summary>
        /// Both start empty, so a new object fails the Description required rule until a
        /// Description is set.
        /// </summary>
        private string _code = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// The Code the row is stored under, so a save after a Code edit removes the old row.
        /// </summary>
        private string _savedCode = string.Empty;

        #endregion

        #region get set

        /// <summary>
        /// Marks Code as the key field, not an identity column, for data-binding tools.
        /// </summary>
        [DataObjectField(true, false)]
        public string Code
        {
            get { return _code; }
            set
            {
                // Stores the trimmed value and marks the object dirty on every set, even when the
                // trimmed text equals the current Code; for example setting " A1 " stores "A1".
                _code = value.Trim();
                PropertyHasChanged("Code");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                // The comparison uses the untrimmed incoming value while the stored one is
                // trimmed, so setting "abc " when "abc" is stored still raises a change.
                if (!_description.Equals(value))
                {
                    _description = value.Trim();
                    PropertyHasChanged("Description");
                }
            }
        }

        #endregion

        #region BusinessBase overrides

        protected override object GetIdValue()
        {
            // CSLA uses this as the object's identity, so two objects with the same Code count as
            // the same item.
            return _code;
        }

        private void AddCustomRules()
        {
        }


        /// <summary>
        /// Adds the common (field level) rules.
        /// </summary>
        private void AddCommonRules()
        {

            //set the description as nesseacary
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            // A Description longer than 50 characters makes the object invalid; the rule only
            // flags it, and the setter still stores the text.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));

        
        }


        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region factory methods

        internal static CSPS_Config_BuyBackStatus NewCSPS_Config_BuyBackStatus()
        {
            return new CSPS_Config_BuyBackStatus();
        }

        internal static CSPS_Config_BuyBackStatus GetCSPS_Config_BuyBackStatus(SafeDataReader dr)
        {
            return new CSPS_Config_BuyBackStatus(dr);
        }

        /// <summary>
        /// Rules are checked at once, so a new object starts with its empty Description listed as
        /// broken; MarkAsChild means it is saved only through its parent list.
        /// </summary>
        private CSPS_Config_BuyBackStatus()
        {
            // Use factory methods and do not use direct creation.

            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CSPS_Config_BuyBackStatus(SafeDataReader dr)
        {
            // MarkAsChild runs before Fetch, so the object is already a child when MarkOld clears
            // its new and dirty state.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // After loading, the object counts as existing and unchanged, so the list's save skips
            // it until an edit.
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            // Records which row this object came from; ExecuteUpdate and ExecuteDelete use it to
            // reach that row even after Code is edited.
            _savedCode = _code;
        }

        internal void Insert(SqlConnection cn, CSPS_Config_BuyBackStatuses parent)
        {
            // A clean new object is not written.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            // MarkOld turns the object into an existing, clean one, so its next save goes through
            // Update.
            MarkOld();
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_Config_BuyBackStatuses parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of zero gives the command no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_BuyBackStatus";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // From here on the row is known under the inserted Code.
                _savedCode = _code;
            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_Config_BuyBackStatuses parent)
		{
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void Update(SqlConnection cn, CSPS_Config_BuyBackStatuses parent)
        {
            if (!IsDirty) return;

            if (this.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_Config_BuyBackStatuses parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_BuyBackStatus";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The procedure finds the row by Code, so after a Code edit the old row is removed
                // once the new one is saved.
                if (_savedCode != _code)
                    ExecuteDelete(cn);
                // Example: a row loaded as "A" and edited to "B" is written as "B", the row under
                // "A" is deleted, and only then does _savedCode become "B".
                _savedCode = _code;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_Config_BuyBackStatuses parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // An object that was never saved has no row, so nothing is deleted.
            if (IsNew) return;
            ExecuteDelete(cn);
            // MarkNew leaves the object as unsaved, so saving it again would insert it.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_BuyBackStatus";
                // Uses the stored Code, not the current one, so an object removed after a Code
                // edit deletes the row it was loaded from.
                cm.Parameters.AddWithValue("@Code", _savedCode);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
