/*
 * Holds the employer-tax children of one payroll employee as a child list. It is created empty or
 * read from every remaining row of the reader's current result set. Update saves it inside the
 * parent's save on the connection the parent passes in: deletions first, then an insert or an
 * update for each remaining item. BrokenRules joins the broken-rule descriptions of all children.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Child list of the employer taxes of one payroll employee, saved through the employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeEmployerTaxes : BusinessListBase<PayrollEmployeeEmployerTaxes, PayrollEmployeeEmployerTax> {
        #region Business Methods
        /// <summary>
        /// Each description is followed by a newline. With no broken rules on any child the result
        /// is an empty string.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (PayrollEmployeeEmployerTax item in this) {
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection) {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeeEmployerTaxes NewPayrollEmployeeEmployerTaxes() {
            return new PayrollEmployeeEmployerTaxes();
        }

        internal static PayrollEmployeeEmployerTaxes GetPayrollEmployeeEmployerTaxes(SafeDataReader dr) {
            return new PayrollEmployeeEmployerTaxes(dr);
        }

        private PayrollEmployeeEmployerTaxes() {
            MarkAsChild();
        }

        private PayrollEmployeeEmployerTaxes(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        private void Fetch(SafeDataReader dr) {
            this.RaiseListChangedEvents = false;
            while (dr.Read()) {
                Add(PayrollEmployeeEmployerTax.GetPayrollEmployeeEmployerTax(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            this.RaiseListChangedEvents = false;
            // Deleting first and then clearing DeletedList means each removed row is deleted at
            // most once across saves.
            foreach (PayrollEmployeeEmployerTax item in DeletedList) {
                item.DeleteSelf(cn);
            }
            DeletedList.Clear();
            foreach (PayrollEmployeeEmployerTax item in this) {
                // New children are inserted and the others updated; each child skips the database
                // when it is not dirty.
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
