/*
 * Holds the gross pay items of one payroll employee as a CSLA child list that lives and saves
 * inside its parent. Fetch reads rows from a reader the parent has already positioned and turns
 * each row into an item until the reader runs out. Update works on the parent's open connection:
 * it deletes removed items first, then inserts new items and updates the rest, passing the parent
 * so each row can be tied to it. Both private constructors mark the list as a child, so it cannot
 * be saved on its own.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Child list of the gross pay items of one payroll employee, saved through the employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeGrossPayItems : BusinessListBase<PayrollEmployeeGrossPayItems, PayrollEmployeeGrossPayItem> {
        #region Business Methods
        /// <summary>
        /// Joins the description of every broken rule on every item, each followed by a newline, in
        /// list order. An empty string means no item has a broken rule.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (PayrollEmployeeGrossPayItem item in this) {
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection) {
                        sb.Append(br.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeeGrossPayItems NewPayrollEmployeeGrossPayItems() {
            return new PayrollEmployeeGrossPayItems();
        }

        internal static PayrollEmployeeGrossPayItems GetPayrollEmployeeGrossPayItems(SafeDataReader dr) {
            return new PayrollEmployeeGrossPayItems(dr);
        }

        private PayrollEmployeeGrossPayItems() {
            MarkAsChild();
        }

        private PayrollEmployeeGrossPayItems(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        private void Fetch(SafeDataReader dr) {
            // Change events are switched off while rows are added, so bound controls are not
            // refreshed once per row.
            this.RaiseListChangedEvents = false;
            while (dr.Read()) {
                Add(PayrollEmployeeGrossPayItem.GetPayrollEmployeeGrossPayItem(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            this.RaiseListChangedEvents = false;
            // Deletes run before inserts and updates. DeletedList is cleared afterwards so a later
            // save does not try to delete the same rows again.
            foreach (PayrollEmployeeGrossPayItem item in DeletedList) {
                item.DeleteSelf(cn);
            }
            DeletedList.Clear();
            foreach (PayrollEmployeeGrossPayItem item in this) {
                // IsNew selects the path: items created since the fetch are inserted, and items
                // loaded from the database are updated.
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
