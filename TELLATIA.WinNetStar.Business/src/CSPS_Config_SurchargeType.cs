/*
 * Holds one editable surcharge type row, a Code and a Description, as a CSLA child object that the
 * CSPS_Config_SurchargeTypes list loads and saves. Loaded rows come from a SafeDataReader, and new
 * ones from NewCSPS_Config_SurchargeType. The list then calls Insert, Update or DeleteSelf on a
 * shared open connection. Inserts and updates both run InsertUpdateCSPS_SurchargeType, while
 * deletes run DeleteCSPS_SurchargeType with _savedCode, so the stored key stays known even after
 * Code is edited.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Text;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_SurchargeType : BusinessBase<CSPS_Config_SurchargeType>
    {

        private string _code = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// The Code the row is stored under, so a save after a Code edit removes the old row.
        /// </summary>
        private string _savedCode = string.Empty;

        [System.ComponentModel.DataObjectField(true, false)]
        public string Code
        {
            get { return _code; }
            set
            {
                // Trims and raises a change on each assignment, including one equal to the current
                // Code, so any set marks the object dirty.
                _code = value.Trim();
                PropertyHasChanged("Code");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The raw input is compared with the trimmed stored text: with "Fuel" stored,
                // assigning "Fuel " differs, so "Fuel" is stored again and the object turns dirty.
                if (!_description.Equals(value))
                {
                    _description = value.Trim();
                    PropertyHasChanged("Description");
                }
            }
        }

        // make base class use our 'id' value
        protected override object GetIdValue()
        {
            // The identity is the current, possibly unsaved Code, while _savedCode still holds the
            // key in the database.
            return _code;
        }

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // A missing Description, or one longer than 50 characters, breaks a rule and makes
            // this child and its parent list invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));

        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region " Factory Methods "

        private CSPS_Config_SurchargeType()
        { /* Require use of factory methods */
            // Running rules here flags a new object as broken from the start, since its empty
            // Description fails StringRequired.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        internal static CSPS_Config_SurchargeType NewCSPS_Config_SurchargeType()
        {
            return new CSPS_Config_SurchargeType();
        }

        internal static CSPS_Config_SurchargeType GetCSPS_Config_SurchargeType(SafeDataReader dr)
        {
            return new CSPS_Config_SurchargeType(dr);
        }

        private CSPS_Config_SurchargeType(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region " Data Access "

        /// <summary>
        /// After the fields are loaded and MarkOld makes the object existing and clean, rules are
        /// checked so a stored row that breaks them is flagged at once.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            this.FetchObject(dr);
            // mark old
            MarkOld();
            // check all object rules and property rules
            this.ValidationRules.CheckRules();
        }


        private void FetchObject(SafeDataReader dr)
        {
            // Direct field assignment skips the setters, so stored values are not trimmed and the
            // object is not marked dirty.
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _savedCode = _code;
        }

        internal void Insert(SqlConnection cn, CSPS_Config_SurchargeTypes parent)
        {
            // Clean items are skipped; after a successful write MarkOld makes the object existing
            // and clean, so its next save goes through Update.
            if (!IsDirty) return;
            this.ExecuteInsert(cn, parent);

            MarkOld();
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_Config_SurchargeTypes parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_SurchargeType";
                this.AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The stored key follows the current Code only after ExecuteNonQuery returns; a
                // failure leaves _savedCode as it was.
                _savedCode = _code;
            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_Config_SurchargeTypes parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void Update(SqlConnection cn, CSPS_Config_SurchargeTypes parent)
        {
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                this.ExecuteUpdate(cn, parent);
                MarkOld();
            }
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_Config_SurchargeTypes parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_SurchargeType";
                this.AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure finds the row by Code, so after a Code edit the old row is removed
                // once the new one is saved.
                if (_savedCode != _code)
                    this.ExecuteDelete(cn);
                // Example: loaded as "S1" and edited to "S2", the row is written as "S2", the "S1"
                // row is deleted, and _savedCode becomes "S2" so no further delete happens.
                _savedCode = _code;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_Config_SurchargeTypes parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // Items never written to the database have no row, so removing them needs no call.
            if (IsNew) return;
            this.ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_SurchargeType";
                // _savedCode names the stored row, so an item whose Code was edited before removal
                // still deletes its original row.
                cm.Parameters.AddWithValue("@Code", _savedCode);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }

}
