/*
 * Keeps the withheld payroll taxes of one payroll employee as a CSLA child list that is loaded and
 * saved only through that employee. The reader-based constructor turns each remaining row into a
 * tax. Update uses the parent's open connection to delete removed taxes first and then insert new
 * taxes or update loaded ones. BrokenRules collects the validation messages of every tax.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Child list of the withheld payroll taxes of one payroll employee, saved through the employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeePayrollTaxes : BusinessListBase<PayrollEmployeePayrollTaxes, PayrollEmployeePayrollTax> {
        #region Business Methods
        /// <summary>
        /// Every broken rule description of every tax, each on its own line. An empty string means
        /// no tax has a broken rule.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (PayrollEmployeePayrollTax item in this) {
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection) {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeePayrollTaxes NewPayrollEmployeePayrollTaxes() {
            return new PayrollEmployeePayrollTaxes();
        }

        internal static PayrollEmployeePayrollTaxes GetPayrollEmployeePayrollTaxes(SafeDataReader dr) {
            return new PayrollEmployeePayrollTaxes(dr);
        }

        private PayrollEmployeePayrollTaxes() {
            MarkAsChild();
        }

        private PayrollEmployeePayrollTaxes(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        private void Fetch(SafeDataReader dr) {
            // Notifications are off while rows are added, so bound views are not refreshed row by
            // row.
            this.RaiseListChangedEvents = false;
            while (dr.Read()) {
                Add(PayrollEmployeePayrollTax.GetPayrollEmployeePayrollTax(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            this.RaiseListChangedEvents = false;
            // Removed taxes are deleted before any insert or update. The cleared DeletedList keeps
            // the same deletes from running on the next save.
            foreach (PayrollEmployeePayrollTax item in DeletedList) {
                item.DeleteSelf(cn);
            }
            DeletedList.Clear();
            foreach (PayrollEmployeePayrollTax item in this) {
                // Taxes created since the load are inserted under the parent. Loaded taxes are
                // updated in place.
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
