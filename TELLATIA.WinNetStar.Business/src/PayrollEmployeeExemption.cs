/*
 * Represents one employee's withholding settings for a single payroll tax as an editable child
 * object: filing status, exemption and dependent counts, extra withholding, a secondary percentage
 * and an exempt flag. Instances are only built from a reader row, then marked old and validated.
 * The owning list saves them on the caller's connection through insert, update and delete stored
 * procedures. Every property is read-only, so within this class only MarkNew after a delete leaves
 * an object dirty.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Withholding exemptions a given payroll employee claims for one payroll tax.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeExemption : BusinessBase<PayrollEmployeeExemption> {
        #region Private Instance Members
        private int _id;
        /// <summary>
        /// Owning employee's id, replaced by parent.Id when the row is inserted.
        /// </summary>
        private int _payrollEmployeeID;
        private int _payrollTaxID;
        private string _filingStatus = string.Empty;
        /// <summary>
        /// The counts are decimals. They are read and written exactly as they come from the row,
        /// with no range check in this class.
        /// </summary>
        private decimal _numberOfExemptions;
        private decimal _numberOfDependents;
        private decimal _additionalAmountWithheld;
        private decimal _secondaryWithholdingPercentage;
        private bool _exempt;
        #endregion
        #region Business Properties and Methods
        [DataObjectField(true, true)]
        public int Id {
            get { return _id; }
        }
        public int PayrollTaxID {
            get { return _payrollTaxID; }
        }
        public string FilingStatus {
            get { return _filingStatus; }
        }
        public decimal NumberOfExemptions {
            get { return _numberOfExemptions; }
        }
        public decimal NumberOfDependents {
            get { return _numberOfDependents; }
        }
        public decimal AdditionalAmountWithheld {
            get { return _additionalAmountWithheld; }
        }
        public decimal SecondaryWithholdingPercentage {
            get { return _secondaryWithholdingPercentage; }
        }
        public bool Exempt {
            get { return _exempt; }
        }

        /// <summary>
        /// Row ID, used as the identity the base class compares objects by.
        /// </summary>
        protected override object GetIdValue() {
            return _id;
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeeExemption GetPayrollEmployeeExemption(SafeDataReader dr) {
            return new PayrollEmployeeExemption(dr);
        }
        /// <summary>
        /// Marked as a child, so it is saved only through its parent list.
        /// </summary>
        private PayrollEmployeeExemption(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        /// <summary>
        /// MarkOld leaves the fetched row clean and not new. CheckRules then records any broken
        /// rules for the list's BrokenRules text.
        /// </summary>
        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }
        private void FetchObject(SafeDataReader dr) {
            // SafeDataReader maps nulls to 0, false or an empty string, so a null filing status
            // loads as an empty string.
            _id = dr.GetInt32("ID");
            _payrollEmployeeID = dr.GetInt32("PayrollEmployeeID");
            _payrollTaxID = dr.GetInt32("PayrollTaxID");
            _filingStatus = dr.GetString("FilingStatus");
            _numberOfExemptions = dr.GetDecimal("NumberOfExemptions");
            _numberOfDependents = dr.GetDecimal("NumberOfDependents");
            _additionalAmountWithheld = dr.GetDecimal("AdditionalAmountWithheld");
            _secondaryWithholdingPercentage = dr.GetDecimal("SecondaryWithholdingPercentage");
            _exempt = dr.GetBoolean("Exempt");
        }
        internal void Insert(SqlConnection cn, PayrollEmployee parent) {
            // A clean object returns without a call. Afterwards MarkOld makes the next save use
            // the update procedure.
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
                cm.CommandText = "AddPayrollEmployeeExemption";
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@PayrollTaxID", _payrollTaxID);
                cm.Parameters.AddWithValue("@FilingStatus", _filingStatus);
                cm.Parameters.AddWithValue("@NumberOfExemptions", _numberOfExemptions);
                cm.Parameters.AddWithValue("@NumberOfDependents", _numberOfDependents);
                cm.Parameters.AddWithValue("@AdditionalAmountWithheld", _additionalAmountWithheld);
                cm.Parameters.AddWithValue("@SecondaryWithholdingPercentage", _secondaryWithholdingPercentage);
                cm.Parameters.AddWithValue("@Exempt", _exempt);
                // @NewID starts as an input carrying the current ID but is read back as output.
                // The procedure must set it, because the result is cast straight to int.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }
        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            // Only a dirty object is written.
            if (!IsDirty)
                return;
            ExecuteUpdate(cn, parent);
            MarkOld();
        }
        private void ExecuteUpdate(SqlConnection cn, PayrollEmployee parent) {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollEmployeeExemption";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@PayrollTaxID", _payrollTaxID);
                cm.Parameters.AddWithValue("@FilingStatus", _filingStatus);
                cm.Parameters.AddWithValue("@NumberOfExemptions", _numberOfExemptions);
                cm.Parameters.AddWithValue("@NumberOfDependents", _numberOfDependents);
                cm.Parameters.AddWithValue("@AdditionalAmountWithheld", _additionalAmountWithheld);
                cm.Parameters.AddWithValue("@SecondaryWithholdingPercentage", _secondaryWithholdingPercentage);
                cm.Parameters.AddWithValue("@Exempt", _exempt);
                cm.ExecuteNonQuery();
            }
        }
        internal void DeleteSelf(SqlConnection cn) {
            // A never-saved object has no row, so there is nothing to delete.
            if (base.IsNew)
                return;
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollEmployeeExemption";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew makes the object new and dirty again, so a later save would insert it as a
            // new row.
            MarkNew();
        }
        #endregion
    }
}
