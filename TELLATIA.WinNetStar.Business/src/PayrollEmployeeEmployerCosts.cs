/*
 * Holds the employer-cost children of one payroll employee as a child list. It starts either empty
 * or filled from every remaining row of the reader's current result set. Update saves it on the
 * parent's already open connection: it first deletes removed items, then inserts new ones and
 * updates the rest. BrokenRules gathers each child's broken-rule descriptions into one text.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Child list of the employer costs of one payroll employee, saved through the employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeEmployerCosts : BusinessListBase<PayrollEmployeeEmployerCosts, PayrollEmployeeEmployerCost> {
        #region Business Methods
        /// <summary>
        /// Each description ends with Environment.NewLine, so two broken rules give two lines and
        /// no broken rules give an empty string.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (PayrollEmployeeEmployerCost item in this) {
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection) {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeeEmployerCosts NewPayrollEmployeeEmployerCosts() {
            return new PayrollEmployeeEmployerCosts();
        }

        internal static PayrollEmployeeEmployerCosts GetPayrollEmployeeEmployerCosts(SafeDataReader dr) {
            return new PayrollEmployeeEmployerCosts(dr);
        }

        private PayrollEmployeeEmployerCosts() {
            MarkAsChild();
        }

        private PayrollEmployeeEmployerCosts(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        private void Fetch(SafeDataReader dr) {
            this.RaiseListChangedEvents = false;
            while (dr.Read()) {
                Add(PayrollEmployeeEmployerCost.GetPayrollEmployeeEmployerCost(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            this.RaiseListChangedEvents = false;
            // Removed items are deleted before anything else. DeletedList is then cleared so a
            // later save does not delete them a second time.
            foreach (PayrollEmployeeEmployerCost item in DeletedList) {
                item.DeleteSelf(cn);
            }
            DeletedList.Clear();
            foreach (PayrollEmployeeEmployerCost item in this) {
                // IsNew picks the insert path and every other item takes the update path; both get
                // the same connection and parent.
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
