/*
 * Loads and saves, through the CSLA data portal, the employee items of one payroll run as a root
 * editable list. GetPayrollGenerationItems wraps the payroll id in FilterCriteria.
 * DataPortal_Fetch records that id, runs the GetPayrollGeneration stored procedure and adds one
 * item per returned row. DataPortal_Update opens one connection and one transaction and passes the
 * transaction and the list itself to each item, so items can read PayrollID while they are
 * written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The employees of one payroll run, as generated for review before the checks are written.
    /// </summary>
    [Serializable()]
    public class PayrollGenerationItems : BusinessListBase<PayrollGenerationItems, PayrollGenerationItem>
    {
        /// <summary>
        /// Set only by the fetch, from its criteria, and 0 before that.
        /// </summary>
        private int _payrollID;
        /// <summary>
        /// The payroll run the items belong to; each item is saved under it.
        /// </summary>
        public int PayrollID
        {
            get { return _payrollID; }
        }

        #region Factory Methods

        private PayrollGenerationItems()
        { /* require use of factory methods */ }

        public static PayrollGenerationItems GetPayrollGenerationItems(int payrollid)
        {
            return DataPortal.Fetch<PayrollGenerationItems>(new FilterCriteria(payrollid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int PayrollID;

            public FilterCriteria(int payrollid)
            {
                PayrollID = payrollid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            // Recorded before the query runs, so it is set even when the procedure returns no
            // rows.
            _payrollID = criteria.PayrollID;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A CommandTimeout of 0 removes the time limit, so the client waits as long as
                    // the generation query runs.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetPayrollGeneration";
                    cm.Parameters.AddWithValue("@PayrollID", criteria.PayrollID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(PayrollGenerationItem.GetPayrollGenerationItem(dr));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Deletes go first, then inserts and updates, all in one transaction.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Every delete, insert and update of this save runs on this one transaction, so
                // they are committed or rolled back together.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Removed items are deleted before anything else, and DeletedList is cleared
                    // so a later save does not repeat the deletes.
                    foreach (PayrollGenerationItem item in DeletedList)
                        item.DeleteSelf(tr);
                    DeletedList.Clear();
                    foreach (PayrollGenerationItem item in this)
                    {
                        // New items are inserted and loaded items are updated. Each receives the
                        // list so it can use PayrollID.
                        if (item.IsNew)
                            item.Insert(tr, this);
                        else
                            item.Update(tr, this);
                    }
                    tr.Commit();
                }
                catch
                {
                    // Undoes every change made by this save, then rethrows the original exception
                    // with its stack trace so the caller sees the real failure.
                    tr.Rollback();
                    throw;
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
