/*
 * Represents one pay adjustment attached to a payroll employee as an editable CSLA child. It holds
 * a fixed amount or a percentage of gross pay with a maximum, tied to a general ledger account and
 * a reference. The owning list builds it from a reader row, after which it is marked old and
 * validated. The list later calls DeleteSelf, Insert or Update on the parent's open connection.
 * Apart from AmountPerPayPeriod, every property is read-only, so the stored fields change only
 * through a fetch or through the new id an insert returns.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Pay adjustment (deduction or addition) applied to a given payroll employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeePayrollAdjustment : BusinessBase<PayrollEmployeePayrollAdjustment> {
        #region Private Instance Members
        private int _id;
        /// <summary>
        /// Not exposed as a property, but sent on every insert and update. It is overwritten with
        /// the parent's id just before an insert.
        /// </summary>
        private int _payrollEmployeeID;
        private int _payAdjustmentID;
        private string _adjustmentType = string.Empty;
        private decimal _adjustmentAmount;
        private decimal _maxAmount;
        private int _gLAccountID;
        private int _referenceID;
        private string _referenceDescription = string.Empty;
        private bool _inactive;
        private string _adjustmentDescription = string.Empty;
        private string _accountDisplayName = string.Empty;
        private decimal _amountPerPayPeriod;
        #endregion
        #region Business Properties and Methods
        /// <summary>
        /// DataObjectField(true, true) marks Id to data binding as the primary key and as an
        /// identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id {
            get { return _id; }
        }
        public int PayAdjustmentID {
            get { return _payAdjustmentID; }
        }
        /// <summary>
        /// FixedAmount or PctGrossPay.
        /// </summary>
        public string AdjustmentType {
            get { return _adjustmentType; }
        }
        public decimal AdjustmentAmount {
            get { return _adjustmentAmount; }
        }
        public decimal MaxAmount {
            get { return _maxAmount; }
        }
        public int GLAccountID {
            get { return _gLAccountID; }
        }
        public int ReferenceID {
            get { return _referenceID; }
        }
        public string ReferenceDescription {
            get { return _referenceDescription; }
        }
        public bool Inactive {
            get { return _inactive; }
        }
        /// <summary>
        /// The adjustment description, read with the row from the Description column.
        /// </summary>
        public string AdjustmentDescription {
            get { return _adjustmentDescription; }
        }
        public string AccountDisplayName {
            get { return _accountDisplayName; }
        }
        /// <summary>
        /// Worked out by the payroll calculator for the check at hand; it is not saved.
        /// </summary>
        public decimal AmountPerPayPeriod {
            get { return _amountPerPayPeriod; }
            set {
                // The value is stored only when it differs. A real change goes through
                // PropertyHasChanged, which marks the object dirty, checks its rules for that
                // property and raises the change notification; setting the same amount does none
                // of this.
                if (!_amountPerPayPeriod.Equals(value)) {
                    _amountPerPayPeriod = value;
                    PropertyHasChanged("AmountPerPayPeriod");
                }
            }
        }

        /// <summary>
        /// The database row id is the object's identity for CSLA.
        /// </summary>
        protected override object GetIdValue() {
            return _id;
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeePayrollAdjustment GetPayrollEmployeePayrollAdjustment(SafeDataReader dr) {
            return new PayrollEmployeePayrollAdjustment(dr);
        }
        private PayrollEmployeePayrollAdjustment(SafeDataReader dr) {
            // Marked as a child so the object is saved only through its parent list.
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            // MarkOld flags the object as existing and clean. A save therefore takes the Update
            // path, and Update skips the object until a property changes. Rules are then checked
            // against the loaded values.
            MarkOld();
            ValidationRules.CheckRules();
        }
        /// <summary>
        /// Reads only the current row. SafeDataReader gives empty strings, zero or false for null
        /// columns.
        /// </summary>
        private void FetchObject(SafeDataReader dr) {
            _id = dr.GetInt32("ID");
            _payrollEmployeeID = dr.GetInt32("PayrollEmployeeID");
            _payAdjustmentID = dr.GetInt32("PayAdjustmentID");
            _adjustmentType = dr.GetString("AdjustmentType");
            _adjustmentAmount = dr.GetDecimal("AdjustmentAmount");
            _maxAmount = dr.GetDecimal("MaxAmount");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _referenceID = dr.GetInt32("ReferenceID");
            _referenceDescription = dr.GetString("ReferenceDescription");
            _inactive = dr.GetBoolean("Inactive");
            _adjustmentDescription = dr.GetString("Description");
            _accountDisplayName = dr.GetString("AccountDisplayName");
        }
        internal void Insert(SqlConnection cn, PayrollEmployee parent) {
            // A clean object is not written. After the insert, MarkOld clears the new and dirty
            // flags so the next save takes the update path.
            if (!IsDirty)
                return;
            ExecuteInsert(cn, parent);
            MarkOld();
        }
        private void ExecuteInsert(SqlConnection cn, PayrollEmployee parent) {
            // The row always belongs to the employee it is saved with.
            _payrollEmployeeID = parent.Id;
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollEmployeePayrollAdjustment";
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@PayAdjustmentID", _payAdjustmentID);
                cm.Parameters.AddWithValue("@AdjustmentType", _adjustmentType);
                cm.Parameters.AddWithValue("@AdjustmentAmount", _adjustmentAmount);
                cm.Parameters.AddWithValue("@MaxAmount", _maxAmount);
                cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
                cm.Parameters.AddWithValue("@ReferenceDescription", _referenceDescription);
                cm.Parameters.AddWithValue("@Inactive", _inactive);
                // @NewID is sent with the current id but declared as output. The stored
                // procedure's value replaces _id after the call, and the int cast throws if the
                // value comes back as null.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }
        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            // Only dirty objects are sent. The row keeps the employee id it was loaded with.
            if (!IsDirty)
                return;
            ExecuteUpdate(cn, parent);
            MarkOld();
        }
        private void ExecuteUpdate(SqlConnection cn, PayrollEmployee parent) {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollEmployeePayrollAdjustment";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@PayAdjustmentID", _payAdjustmentID);
                cm.Parameters.AddWithValue("@AdjustmentType", _adjustmentType);
                cm.Parameters.AddWithValue("@AdjustmentAmount", _adjustmentAmount);
                cm.Parameters.AddWithValue("@MaxAmount", _maxAmount);
                cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
                cm.Parameters.AddWithValue("@ReferenceDescription", _referenceDescription);
                cm.Parameters.AddWithValue("@Inactive", _inactive);
                cm.ExecuteNonQuery();
            }
        }
        internal void DeleteSelf(SqlConnection cn) {
            // An object that was never stored has no row, so nothing is sent. After the delete,
            // MarkNew flags the object as new, so saving it again would insert a fresh row instead
            // of updating the deleted one.
            if (base.IsNew)
                return;
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollEmployeePayrollAdjustment";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            MarkNew();
        }
        #endregion
    }
}
