/*
 * Represents one employer tax row of a payroll employee as an editable child object. It is loaded
 * from a reader row and saved through stored procedures on a connection the caller owns. The list
 * builds each instance with GetPayrollEmployeeEmployerTax, which reads the columns, marks the
 * object old and runs validation. The list's Update then calls DeleteSelf for removed rows and
 * Insert or Update for the rest. Every property except AmountPerPayPeriod is read-only, so within
 * this class only that setter, or MarkNew after a delete, can make a fetched object dirty.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Employer tax charged for a given payroll employee, booked to a debit and a credit account.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeEmployerTax : BusinessBase<PayrollEmployeeEmployerTax> {
        #region Private Instance Members
        private int _id;
        /// <summary>
        /// Owning employee's id. An insert overwrites it with parent.Id; an update writes it back
        /// as it was read.
        /// </summary>
        private int _payrollEmployeeID;
        private int _payrollTaxID;
        private int _gLAccountDebitID;
        private int _referenceDebitID;
        private string _referenceDebitDesc = string.Empty;
        private int _gLAccountCreditID;
        private int _referenceCreditID;
        private string _referenceCreditDesc = string.Empty;
        private bool _inactive;
        private string _employerTaxDescription = string.Empty;
        private string _debitAccountDisplayName = string.Empty;
        private string _creditAccountDisplayName = string.Empty;
        private decimal _amountPerPayPeriod;
        #endregion
        #region Business Properties and Methods
        [DataObjectField(true, true)]
        public int Id {
            get { return _id; }
        }
        public int PayrollTaxID {
            get { return _payrollTaxID; }
        }
        public int GLAccountDebitID {
            get { return _gLAccountDebitID; }
        }
        public int ReferenceDebitID {
            get { return _referenceDebitID; }
        }
        public string ReferenceDebitDesc {
            get { return _referenceDebitDesc; }
        }
        public int GLAccountCreditID {
            get { return _gLAccountCreditID; }
        }
        public int ReferenceCreditID {
            get { return _referenceCreditID; }
        }
        public string ReferenceCreditDesc {
            get { return _referenceCreditDesc; }
        }
        public bool Inactive {
            get { return _inactive; }
        }
        /// <summary>
        /// The tax description, read with the row from the Description column.
        /// </summary>
        public string EmployerTaxDescription {
            get { return _employerTaxDescription; }
        }
        public string DebitAccountDisplayName {
            get { return _debitAccountDisplayName; }
        }
        public string CreditAccountDisplayName {
            get { return _creditAccountDisplayName; }
        }
        /// <summary>
        /// Worked out by the payroll calculator for the check at hand; it is not saved.
        /// </summary>
        public decimal AmountPerPayPeriod {
            get { return _amountPerPayPeriod; }
            set {
                // Only a real change marks the object dirty and raises PropertyChanged. The amount
                // itself is not sent by the insert or update procedures, but the dirty flag it
                // sets makes the next save run the update procedure for the row.
                if (!_amountPerPayPeriod.Equals(value)) {
                    _amountPerPayPeriod = value;
                    PropertyHasChanged("AmountPerPayPeriod");
                }
            }
        }

        /// <summary>
        /// Row ID, used as the identity the base class compares objects by.
        /// </summary>
        protected override object GetIdValue() {
            return _id;
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeeEmployerTax GetPayrollEmployeeEmployerTax(SafeDataReader dr) {
            return new PayrollEmployeeEmployerTax(dr);
        }
        /// <summary>
        /// Every instance is a child, so it is saved only through its parent list, never on its
        /// own.
        /// </summary>
        private PayrollEmployeeEmployerTax(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        /// <summary>
        /// MarkOld clears the new and dirty flags, so a freshly read row is not written back unless
        /// something changes. CheckRules then fills BrokenRulesCollection, which the list's
        /// BrokenRules text reads.
        /// </summary>
        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }
        private void FetchObject(SafeDataReader dr) {
            // SafeDataReader turns null column values into 0, false or an empty string, so such
            // rows load with those defaults.
            _id = dr.GetInt32("ID");
            _payrollEmployeeID = dr.GetInt32("PayrollEmployeeID");
            _payrollTaxID = dr.GetInt32("PayrollTaxID");
            _gLAccountDebitID = dr.GetInt32("GLAccountDebitID");
            _referenceDebitID = dr.GetInt32("ReferenceDebitID");
            _referenceDebitDesc = dr.GetString("ReferenceDebitDesc");
            _gLAccountCreditID = dr.GetInt32("GLAccountCreditID");
            _referenceCreditID = dr.GetInt32("ReferenceCreditID");
            _referenceCreditDesc = dr.GetString("ReferenceCreditDesc");
            _inactive = dr.GetBoolean("Inactive");
            _employerTaxDescription = dr.GetString("Description");
            _debitAccountDisplayName = dr.GetString("DebitAccountDisplayName");
            _creditAccountDisplayName = dr.GetString("CreditAccountDisplayName");
        }
        internal void Insert(SqlConnection cn, PayrollEmployee parent) {
            // A clean object is skipped. After the insert, MarkOld clears the new and dirty flags,
            // so the next save takes the update path.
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
                cm.CommandText = "AddPayrollEmployeeEmployerTax";
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@PayrollTaxID", _payrollTaxID);
                cm.Parameters.AddWithValue("@GLAccountDebitID", _gLAccountDebitID);
                cm.Parameters.AddWithValue("@ReferenceDebitID", _referenceDebitID);
                cm.Parameters.AddWithValue("@ReferenceDebitDesc", _referenceDebitDesc);
                cm.Parameters.AddWithValue("@GLAccountCreditID", _gLAccountCreditID);
                cm.Parameters.AddWithValue("@ReferenceCreditID", _referenceCreditID);
                cm.Parameters.AddWithValue("@ReferenceCreditDesc", _referenceCreditDesc);
                cm.Parameters.AddWithValue("@Inactive", _inactive);
                // @NewID is sent with the current ID but switched to output. The procedure must
                // assign it, because the returned value is unboxed straight to int.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }
        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            // Nothing is written unless a property change or MarkNew has made the object dirty.
            if (!IsDirty)
                return;
            ExecuteUpdate(cn, parent);
            MarkOld();
        }
        private void ExecuteUpdate(SqlConnection cn, PayrollEmployee parent) {
            // Sends every stored column keyed by @ID, including the employee id kept from the
            // fetch or from the last insert.
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollEmployeeEmployerTax";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@PayrollTaxID", _payrollTaxID);
                cm.Parameters.AddWithValue("@GLAccountDebitID", _gLAccountDebitID);
                cm.Parameters.AddWithValue("@ReferenceDebitID", _referenceDebitID);
                cm.Parameters.AddWithValue("@ReferenceDebitDesc", _referenceDebitDesc);
                cm.Parameters.AddWithValue("@GLAccountCreditID", _gLAccountCreditID);
                cm.Parameters.AddWithValue("@ReferenceCreditID", _referenceCreditID);
                cm.Parameters.AddWithValue("@ReferenceCreditDesc", _referenceCreditDesc);
                cm.Parameters.AddWithValue("@Inactive", _inactive);
                cm.ExecuteNonQuery();
            }
        }
        internal void DeleteSelf(SqlConnection cn) {
            // An object that was never saved has no row to delete, so the method returns without a
            // database call.
            if (base.IsNew)
                return;
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollEmployeeEmployerTax";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew sets the new and dirty flags, so if the object is saved again it is inserted
            // as a fresh row and gets a new ID.
            MarkNew();
        }
        #endregion
    }
}
