/*
 * Editable child row for one order type under a customer and contract, with a description and a
 * payment term. Rows come from a SafeDataReader through GetCSPS_Config_OrderType. They are saved
 * by the parent list's DataPortal_Update, which passes its open connection to Insert, Update or
 * DeleteSelf. Both inserts and updates run InsertUpdateCSPS_OrderType. The three _saved key fields
 * remember the key the row was last stored under, so DeleteSelf and a key edit act on the stored
 * row. Text setters trim their value and call PropertyHasChanged, which marks the object dirty and
 * rechecks that property's rules.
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
    public class CSPS_Config_OrderType : BusinessBase<CSPS_Config_OrderType>
    {
        #region " Properties "

        private string _customerCode = string.Empty;
        /// <summary>
        /// Marks CustomerCode as part of the key for data-binding designers; ContractCode and Code
        /// carry the same mark.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string CustomerCode
        {
            get
            {
                return _customerCode;
            }
            set
            {
                // Null becomes an empty string. The check compares the untrimmed value with the
                // trimmed stored one, so assigning "AB " over "AB" stores "AB" again and still
                // marks the object changed.
                if (value == null) { value = string.Empty; }
                if (!_customerCode.Equals(value))
                {
                    _customerCode = value.Trim();
                    PropertyHasChanged("CustomerCode");
                }
            }
        }

        private string _contractCode = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string ContractCode
        {
            get
            {
                return _contractCode;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_contractCode.Equals(value))
                {
                    _contractCode = value.Trim();
                    PropertyHasChanged("ContractCode");
                }
            }
        }

        private int _code = default(int);
        [System.ComponentModel.DataObjectField(true, false)]
        public int Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Unlike the text setters there is no equality check, so assigning the current
                // value still marks the object dirty.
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
                if (value == null) { value = string.Empty; }
                if (!_description.Equals(value))
                {
                    _description = value.Trim();
                    PropertyHasChanged("Description");
                }
            }
        }

        private string _paymentTermCode = string.Empty;
        public string PaymentTermCode
        {
            get
            {
                return _paymentTermCode;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_paymentTermCode.Equals(value))
                {
                    _paymentTermCode = value.Trim();
                    PropertyHasChanged("PaymentTermCode");
                }
            }
        }

        private string _paymentTerm = string.Empty;
        public string PaymentTerm
        {
            get
            {
                return _paymentTerm;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_paymentTerm.Equals(value))
                {
                    _paymentTerm = value.Trim();
                    PropertyHasChanged("PaymentTerm");
                }
            }
        }

        /// <summary>
        /// The key the row is stored under, so a save after a key edit removes the old row.
        /// </summary>
        private string _savedCustomerCode = string.Empty;
        /// <summary>
        /// Together with _savedCustomerCode and _savedCode, this is set only when the row is read
        /// or written, never by the setters.
        /// </summary>
        private string _savedContractCode = string.Empty;
        private int _savedCode = default(int);

        #endregion
        
        #region " Business Methods "
        protected override object GetIdValue()
        {
            // Example: customer "C1", contract "K2" and code 5 give "C1:K2:5". CSLA uses this
            // value as the object's identity, so the identity changes whenever a key property is
            // edited.
            return string.Format("{0}:{1}:{2}", _customerCode, _contractCode, _code.ToString());
        }

        private void AddCustomRules()
        {
            
        }

        private void AddCommonRules()
        {
            // Description must be non-empty. The length limits are 255 except CustomerCode at 50.
            // Code and PaymentTerm carry no rules.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentTermCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContractCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerCode", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region " Factory Methods "

        internal static CSPS_Config_OrderType NewCSPS_Config_OrderType()
        {
            return new CSPS_Config_OrderType();
        }

        internal static CSPS_Config_OrderType GetCSPS_Config_OrderType(SafeDataReader dr)
        {
            return new CSPS_Config_OrderType(dr);
        }

        private CSPS_Config_OrderType()
        {
            // Rules are checked at once, so a new row starts with a broken Description rule until
            // a description is set.
            ValidationRules.CheckRules();

            /* require use of factory method */
            MarkAsChild();
        }
        
        private CSPS_Config_OrderType(SafeDataReader dr)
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
            // MarkOld after the fields are loaded clears the new and dirty flags, so an unchanged
            // fetched row is skipped by Update.
            MarkOld();
            // Rules are rechecked on the loaded data, so a stored row with an empty Description
            // reads back as invalid.
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns an empty string or zero for database nulls, so these fields
            // are not left null.
            _customerCode = dr.GetString("CustomerCode");
            _contractCode = dr.GetString("ContractCode");
            _code = dr.GetInt32("Code");
            _description = dr.GetString("Description");
            _paymentTermCode = dr.GetString("PaymentTermCode");
            _paymentTerm = dr.GetString("PaymentTerm");
            // The stored key is copied so that a later key edit can still find and remove this
            // row.
            _savedCustomerCode = _customerCode;
            _savedContractCode = _contractCode;
            _savedCode = _code;
        }

        internal void Insert(SqlConnection cn, CSPS_Config_OrderTypes parent)
        {
            // The procedure is skipped when nothing changed. After a write, MarkOld makes the
            // list's next save treat the row as existing and route it to Update.
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            MarkOld();
            return;
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_Config_OrderTypes parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_OrderType";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // From here on, DeleteSelf and key changes refer to the key just written.
                _savedCustomerCode = _customerCode;
                _savedContractCode = _contractCode;
                _savedCode = _code;

            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_Config_OrderTypes parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@ContractCode", _contractCode);
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@PaymentTermCode", _paymentTermCode);
            cm.Parameters.AddWithValue("@PaymentTerm", _paymentTerm);
        }

        internal void Update(SqlConnection cn, CSPS_Config_OrderTypes parent)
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

        private void ExecuteUpdate(SqlConnection cn, CSPS_Config_OrderTypes parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_OrderType";

                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure finds the row by its key, so after a key edit the old row is
                // removed once the new one is saved.
                if (_savedCustomerCode != _customerCode || _savedContractCode != _contractCode
                    || _savedCode != _code)
                    ExecuteDelete(cn);
                // Example: a row saved with code 3 and edited to 4 is written as 4, the row under
                // 3 is deleted, and the saved code becomes 4, so the next save deletes nothing.
                _savedCustomerCode = _customerCode;
                _savedContractCode = _contractCode;
                _savedCode = _code;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_Config_OrderTypes parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@ContractCode", _contractCode);
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@PaymentTermCode", _paymentTermCode);
            cm.Parameters.AddWithValue("@PaymentTerm", _paymentTerm);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A row that is still new was never written, so no delete is sent.
            if (IsNew) return;
            this.ExecuteDelete(cn);
            // MarkNew flags the object as new again, so saving it once more would insert it rather
            // than update it.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_OrderType";
                // The saved key is used rather than the current fields, so a row removed after a
                // key edit deletes what is actually stored.
                cm.Parameters.AddWithValue("@CustomerCode", _savedCustomerCode);
                cm.Parameters.AddWithValue("@ContractCode", _savedContractCode);
                cm.Parameters.AddWithValue("@Code", _savedCode);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
