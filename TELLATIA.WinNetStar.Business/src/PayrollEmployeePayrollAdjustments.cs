/*
 * Keeps the payroll adjustments of one payroll employee as a CSLA child list that is loaded and
 * saved only through that employee. The reader-based constructor adds one adjustment per remaining
 * row. Update receives the parent's open connection: it deletes removed adjustments, then inserts
 * new adjustments and updates the others, and each of these calls returns without writing when the
 * adjustment is not dirty. BrokenRules gathers the validation messages of all adjustments.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Child list of the payroll adjustments of one payroll employee, saved through the employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeePayrollAdjustments : BusinessListBase<PayrollEmployeePayrollAdjustments, PayrollEmployeePayrollAdjustment> {
        #region Business Methods
        /// <summary>
        /// Concatenates every broken rule description of every adjustment, one per line. An empty
        /// result means all adjustments are valid.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (PayrollEmployeePayrollAdjustment item in this) {
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection) {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeePayrollAdjustments NewPayrollEmployeePayrollAdjustments() {
            return new PayrollEmployeePayrollAdjustments();
        }

        internal static PayrollEmployeePayrollAdjustments GetPayrollEmployeePayrollAdjustments(SafeDataReader dr) {
            return new PayrollEmployeePayrollAdjustments(dr);
        }

        private PayrollEmployeePayrollAdjustments() {
            MarkAsChild();
        }

        private PayrollEmployeePayrollAdjustments(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        private void Fetch(SafeDataReader dr) {
            // Change notifications stay off during the load so binding does not react to each
            // added row.
            this.RaiseListChangedEvents = false;
            while (dr.Read()) {
                Add(PayrollEmployeePayrollAdjustment.GetPayrollEmployeePayrollAdjustment(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            this.RaiseListChangedEvents = false;
            // Removed adjustments are deleted before anything is inserted or updated. DeleteSelf
            // skips adjustments that were never stored, and clearing DeletedList keeps the next
            // save from repeating the deletes.
            foreach (PayrollEmployeePayrollAdjustment item in DeletedList) {
                item.DeleteSelf(cn);
            }
            DeletedList.Clear();
            foreach (PayrollEmployeePayrollAdjustment item in this) {
                // New adjustments take the parent's id on insert. Loaded adjustments are updated
                // with the employee id they already hold.
                if (item.IsNew) {
                    item.Insert(cn, parent);
                } else {
                    item.Update(cn, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
