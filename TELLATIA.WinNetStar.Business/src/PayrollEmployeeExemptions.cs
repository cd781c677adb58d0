/*
 * Holds the tax exemptions of one payroll employee as a child list, filled from every remaining
 * row of the reader's current result set. It is saved by Update on the parent's connection:
 * removed items are deleted, then each remaining item is inserted or updated. FindByTaxID lets
 * callers pick the settings for one payroll tax, and BrokenRules collects the children's rule
 * messages.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Child list of the tax exemptions of one payroll employee, saved through the employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeExemptions : BusinessListBase<PayrollEmployeeExemptions, PayrollEmployeeExemption> {
        #region Business Methods
        /// <summary>
        /// Each message is followed by a newline. The result is empty when no child has a broken
        /// rule.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (PayrollEmployeeExemption item in this) {
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection) {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }


        /// <summary>
        /// Returns the exemption held for the given payroll tax, or null when the employee has none.
        /// </summary>
        public PayrollEmployeeExemption FindByTaxID(int payrolltaxid) {
            // Linear scan in list order. With two exemptions for the same tax the first one wins,
            // and an empty list returns null.
            foreach (PayrollEmployeeExemption item in this) {
                if (item.PayrollTaxID == payrolltaxid) {
                    return item;
                }
            }
            return null;
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeeExemptions NewPayrollEmployeeExemptions() {
            return new PayrollEmployeeExemptions();
        }

        internal static PayrollEmployeeExemptions GetPayrollEmployeeExemptions(SafeDataReader dr) {
            return new PayrollEmployeeExemptions(dr);
        }

        private PayrollEmployeeExemptions() {
            MarkAsChild();
        }

        private PayrollEmployeeExemptions(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        private void Fetch(SafeDataReader dr) {
            this.RaiseListChangedEvents = false;
            while (dr.Read()) {
                Add(PayrollEmployeeExemption.GetPayrollEmployeeExemption(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            this.RaiseListChangedEvents = false;
            // Deletes run before inserts and updates. DeletedList is cleared afterwards so the
            // same rows are not deleted on the next save.
            foreach (PayrollEmployeeExemption item in DeletedList) {
                item.DeleteSelf(cn);
            }
            DeletedList.Clear();
            foreach (PayrollEmployeeExemption item in this) {
                // IsNew chooses insert over update; each child still skips the call when it is
                // clean.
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
