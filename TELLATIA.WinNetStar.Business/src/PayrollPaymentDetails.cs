/*
 * Gathers the lines of one payment so the parent can report their validation errors and write all
 * of them within its transaction.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Child list of the lines of one payroll payment, saved within the payment's transaction.
    /// </summary>
    [Serializable()]
    public class PayrollPaymentDetails : BusinessListBase<PayrollPaymentDetails, PayrollPaymentDetail> {
        #region Business Methods
        /// <summary>
        /// Joins the broken-rule descriptions of every line, each followed by a newline; an empty
        /// string means no line has a broken rule.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (PayrollPaymentDetail item in this) {
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection) {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }
        #endregion
        #region Factory Methods
        internal static PayrollPaymentDetails NewPayrollPaymentDetails() {
            return new PayrollPaymentDetails();
        }

        private PayrollPaymentDetails() {
            // As a child list it is saved only through its parent payment.
            MarkAsChild();
        }
        #endregion
        #region Data Access
        internal void Update(SqlTransaction tr, PayrollPayment parent) {
            // Events stay off while items change state, so bound controls are not refreshed once
            // per item.
            this.RaiseListChangedEvents = false;
            foreach (PayrollPaymentDetail item in DeletedList) {
                item.DeleteSelf(tr);
            }
            // Cleared after the deletes, so a later save does not delete the same lines again.
            DeletedList.Clear();
            // IsNew picks the procedure for each line; each method still returns early for a line
            // with no changes.
            foreach (PayrollPaymentDetail item in this) {
                if (item.IsNew) {
                    item.Insert(tr, parent);
                } else {
                    item.Update(tr, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
