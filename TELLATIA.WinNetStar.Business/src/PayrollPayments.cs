/*
 * Loads a filtered set of payroll payments and their lines with one stored-procedure call, and
 * saves the whole set in one transaction. The fetch builds the payments from the first result set,
 * then hands each line row of the second set to the payment with the matching PaymentID. Saving
 * deletes removed payments first, then inserts new ones and updates the rest, passing the one
 * SqlTransaction to each payment. Any exception rolls the transaction back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Payroll payments (checks and direct deposits) of one company, each with its lines.
    /// </summary>
    [Serializable()]
    public class PayrollPayments : BusinessListBase<PayrollPayments, PayrollPayment> {
        #region Factory Methods
        private PayrollPayments() {
            /* require use of factory methods */
        }

        /// <summary>
        /// Loads the payments of the company for the list type ("Employee Checks", "Employee
        /// Checks YTD" and the like) between the two dates; partyid and paymentid narrow the list
        /// to one employee and one payment when not zero.
        /// </summary>
        public static PayrollPayments GetPayrollPaymentList(int companyid, string paymentreference, DateTime fromdate, DateTime todate, int partyid, string listtype, int paymentid) {
            // DataPortal.Fetch creates the list and calls DataPortal_Fetch with this criteria.
            return DataPortal.Fetch<PayrollPayments>(new FilterCriteria(companyid, paymentreference, fromdate, todate, partyid, listtype, paymentid));
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Serializable so the DataPortal can carry it across a remote portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria {
            public int CompanyID;
            public string PaymentReference;
            public DateTime FromDate;
            public DateTime ToDate;
            public int PartyID;
            public string ListType;
            public int PaymentID;

            public FilterCriteria(int companyid, string paymentreference, DateTime fromdate, DateTime todate, int partyid, string listtype, int paymentid) {
                CompanyID = companyid;
                PaymentReference = paymentreference;
                FromDate = fromdate;
                ToDate = todate;
                PartyID = partyid;
                ListType = listtype;
                PaymentID = paymentid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria) {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand()) {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of zero makes SqlClient wait for the procedure without limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetPayrollPaymentList";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@PaymentReference", criteria.PaymentReference);
                    cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                    cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                    cm.Parameters.AddWithValue("@PartyID", criteria.PartyID);
                    cm.Parameters.AddWithValue("@ListType", criteria.ListType);
                    cm.Parameters.AddWithValue("@PaymentID", criteria.PaymentID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
                        while (dr.Read()) {
                            Add(PayrollPayment.GetPayrollPayment(dr));
                        }
                        // The second result set holds the lines of all the payments; each goes to
                        // the payment with its PaymentID.
                        dr.NextResult();
                        // Each line row scans the payments in order, so the work grows with
                        // payments times lines; a row whose PaymentID matches no loaded payment is
                        // dropped.
                        while (dr.Read()) {
                            int paymentid = dr.GetInt32("PaymentID");
                            foreach (PayrollPayment item in this) {
                                if (item.PaymentID == paymentid) {
                                    item.LoadChild(dr);
                                    // Stops at the first match; if two payments shared a
                                    // PaymentID, only the first would receive lines.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Deletes go first, then inserts and updates, all in one transaction.
        /// </summary>
        protected override void DataPortal_Update() {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                // One transaction spans the deletes, inserts and updates, so they commit together
                // or not at all.
                SqlTransaction tr = cn.BeginTransaction();
                try {
                    foreach (PayrollPayment item in DeletedList) {
                        item.DeleteSelf(tr);
                    }
                    // Reached only if every delete succeeded; after a failure, the removed
                    // payments stay in DeletedList.
                    DeletedList.Clear();
                    foreach (PayrollPayment item in this) {
                        if (item.IsNew) {
                            // The list itself is passed as the parent.
                            item.Insert(tr, this);
                        } else {
                            item.Update(tr, this);
                        }
                    }
                    tr.Commit();
                } catch {
                    tr.Rollback();
                    // A bare throw rethrows the original exception with its stack after the
                    // rollback.
                    throw;
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
