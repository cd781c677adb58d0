/*
 * Editable child row for one warehouse, keyed by an integer Code with a required Description. Rows
 * are built from a reader through GetCSPS_Config_Warehouse. They are saved by the parent list,
 * which passes its open connection to Insert, Update or DeleteSelf. Inserts and updates both run
 * InsertUpdateCSPS_Warehouse. _savedCode holds the code last stored, so a code edit or a delete
 * reaches the stored row.
 */
using System;
using System.Data.SqlTypes;
using System.Text;
using Csla;
using Csla.Validation;
using Csla.Core;
using Csla.Data;
using Csla.DataPortalClient;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CSPS_Config_Warehouse : BusinessBase<CSPS_Config_Warehouse>
    {
        #region " Properties "

        /// <summary>
        /// Code has no rule attached, so 0, the default for a new row, passes validation.
        /// </summary>
        private int _code = default(int);
        /// <summary>
        /// The Code the row is stored under, so a save after a Code edit removes the old row.
        /// </summary>
        private int _savedCode = default(int);
        [System.ComponentModel.DataObjectField(true, false)]
        public int Code
        {
            get
            {
                return _code;
            }
            set
            {
                // There is no equality check, so assigning the current code still marks the object
                // dirty.
                _code = value;
                PropertyHasChanged("Code");
            }
        }

        private string _description = string.Empty;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Null becomes an empty string. The stored value is trimmed, so "Main " is kept as
                // "Main".
                if (value == null) { value = string.Empty; }
                if (!_description.Equals(value))
                {
                    _description = value.Trim();
                    PropertyHasChanged("Description");
                }
            }
        }

        #endregion
        
        #region " Business Methods "
        protected override object GetIdValue()
        {
            // The id is the current Code, so editing Code changes the object's CSLA identity.
            return _code;
        }

        private void AddCustomRules()
        {
            
        }

        private void AddCommonRules()
        {
            // Text over 255 characters breaks the length rule; it is not cut off.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region " Factory Methods "

        internal static CSPS_Config_Warehouse NewCSPS_Config_Warehouse()
        {
            return new CSPS_Config_Warehouse();
        }

        internal static CSPS_Config_Warehouse GetCSPS_Config_Warehouse(SafeDataReader dr)
        {
            return new CSPS_Config_Warehouse(dr);
        }

        private CSPS_Config_Warehouse()
        {
            // Rules run at construction, so a new row reports the empty Description as broken
            // before any edit.
            ValidationRules.CheckRules();

            /* require use of factory method */
            MarkAsChild();
        }
        
        private CSPS_Config_Warehouse(SafeDataReader dr)
        {
            /* require use of factory method */
            MarkAsChild();
            this.Fetch(dr);
        }
        #endregion

        #region " Data Access "
        private void Fetch(SafeDataReader dr)
        {
            this.FetchObject(dr);
            // MarkOld clears the new and dirty flags, so a fetched row that is not edited is
            // skipped on save.
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            _code = dr.GetInt32("Code");
            _description = dr.GetString("Description");
            // Remembers the stored Code so that a later Code edit can remove the row this object
            // was read from.
            _savedCode = _code;
        }

        internal void Insert(SqlConnection cn, CSPS_Config_Warehouses parent)
        {
            // Writing is skipped when nothing changed. After the write, MarkOld routes later saves
            // of this row to Update.
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            MarkOld();
            return;
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_Config_Warehouses parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_Warehouse";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _savedCode = _code;

            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_Config_Warehouses parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void Update(SqlConnection cn, CSPS_Config_Warehouses parent)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            return;
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_Config_Warehouses parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_Warehouse";

                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure finds the row by Code, so after a Code edit the old row is removed
                // once the new one is saved.
                if (_savedCode != _code)
                    ExecuteDelete(cn);
                // Example: a row stored as Code 7 and changed to 8 is written as 8, the row under
                // 7 is deleted, and _savedCode becomes 8, so saving again deletes nothing.
                _savedCode = _code;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_Config_Warehouses parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A row that is still new has no stored row, so no delete is sent.
            if (IsNew) return;
            this.ExecuteDelete(cn);
            // After the delete the object counts as new again, so saving it once more would insert
            // it.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_Warehouse";
                // The saved code is used, so a row whose Code was edited and then removed deletes
                // the stored row rather than one under the new code.
                cm.Parameters.AddWithValue("@Code", _savedCode);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
