/*
 * Loads budget profit and loss lines for one company, budget and date range through the CSLA data
 * portal and the ReportBudgetProfitLoss procedure, one line per reader row. Callers then ask for a
 * detail or a summary view, and each view clones the list before changing it. PerformPreFilter
 * renames COGS, flips the sign of class 4 and 7 balances, and drops lines outside the chosen
 * locations and departments. The summary view rolls child balances into their control lines. Both
 * views can drop zero balance lines, and DataPortal_Update saves deletions first, then inserts or
 * updates the remaining lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the data portal and Clone can copy the whole list with its lines.
    /// </summary>
    [Serializable()]
    public class BudgetProfitLossReport : Csla.BusinessListBase<BudgetProfitLossReport, BudgetProfitLossReportLine>
    {
        public BudgetProfitLossReportLine FindByGLAcctID(int id)
        {
            // Linear search that returns the first line whose DatabaseId matches, or null when
            // none does.
            foreach (BudgetProfitLossReportLine item in this)
            {
                if (item.DatabaseId == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Each permission check returns true, so the factory methods below never throw their
        /// SecurityException.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        #region Factory Methods

        private BudgetProfitLossReport()
        { }

        public static BudgetProfitLossReport NewProfitLossReport()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ProfitLossReport");
            // Creates an empty list without touching the database.
            return new BudgetProfitLossReport();
        }

        public static BudgetProfitLossReport GetProfitLossReport(int CompanyID, int BudgetID, DateTime CurrentFrom, DateTime CurrentTo)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ProfitLossReport");

            // The data portal creates the list through the private constructor and calls
            // DataPortal_Fetch with this criteria.
            return Csla.DataPortal.Fetch<BudgetProfitLossReport>(new FilterCriteria(CompanyID, BudgetID, CurrentFrom, CurrentTo));
        }

        private void PerformPreFilter(int[] LocID, string[] DeptCode)
        {
            // Walks backward so RemoveAt does not shift lines still to be visited. A line survives
            // only if its S1Location is in LocID, so an empty LocID removes every line. DeptCode
            // filters next, unless it is exactly one empty string, which keeps all departments.
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].GlClassType == "COGS")
                {
                    this[i].GlClassType = "COST OF GOODS SOLD";
                } 
                
                //---------------------------  NO CHANGES TO /FROM THESE ---------------
                if (this[i].GlClassNumber == 4 || this[i].GlClassNumber == 7)
                {
                    // Example: current 500 and prior 100 become current -500. The dollar change is
                    // (100 - (-500)) * -1 = -600, and the percent change is -600 / -500 = 1.2.
                    // This runs before the location check, even on lines then removed.
                    this[i].BalanceCurrent = this[i].BalanceCurrent * -1;
                    this[i].DollarChange = (this[i].BalancePrior - this[i].BalanceCurrent) * -1;
                    try
                    {
                        this[i].PercentChange = this[i].DollarChange / this[i].BalanceCurrent;
                    }
                    catch
                    {
                        // A current balance of 0 makes the division throw, and the percent falls
                        // back to 0.
                        this[i].PercentChange = 0;
                    }
                };
                //---------------------------

                if (!LocationExists(LocID, this[i].S1Location))
                {
                    // remove the object from the list based on filter criteria
                    RemoveAt(i);
                }
                else
                {
                    //---
                    //---  supports "ALL" departments only if there is no entry in array 
                    if (DeptCode.GetLength(0) != 1 | DeptCode[0] != "")
                    {
                        //---
                        if (! DepartmentExists(DeptCode, this[i].S4Department))
                        {
                            // Example: DeptCode {"01", "02"} keeps lines whose trimmed
                            // S4Department is 01 or 02 and removes the rest.
                            RemoveAt(i);
                        }
                        //---
                    }
                    //--- 
                }
            }
        }

        private static bool LocationExists(int[] intArray, int iLocation)
        {
            //return true if specified location exists in the array
            foreach (int location in intArray)
            {
                // Exact integer match, returning on the first hit.
                if (location == iLocation)
                {
                    return true;
                }
            }
            return false;
        }
        private static bool DepartmentExists(string[] stringArray, string sDepartment)
        {
            //return true if specified department exists in the array
            foreach (string department in stringArray)
            {
                // Both sides are trimmed, so a stored department of "01 " matches a requested
                // "01".
                if (department.Trim() == sDepartment.Trim())
                {
                    return true;
                }
            }
            return false;
        }

        public BudgetProfitLossReport CreateDetailList(int[] LocID, string[] DeptCode, bool ShowingPrior, bool ShowZeroBalAccts)
        {
            // Works on a clone, so this fetched list keeps its original signs and lines and can
            // yield further views.
            BudgetProfitLossReport report = this.Clone();
            report.PerformPreFilter(LocID, DeptCode);
            //   Remove Control Accounts and zero current and prior balance accounts
            
            if (ShowZeroBalAccts == false)
            {
                for (int i = report.Count - 1; i >= 0; i--)
                {
                    // Without zero balances, control lines are dropped, and so is any line whose
                    // current and prior balances are both 0.
                    if (report[i].IsControl || ((report[i].BalanceCurrent == 0) && report[i].BalancePrior == 0))
                        report.RemoveAt(i);
                }
            }
            else
            {
                //When showing zero balances,
                //   Remove Control Accounts and both inactive and zero current balance
                for (int i = report.Count - 1; i >= 0; i--)
                {
                    // With zero balances shown, control lines still go. A line with a zero current
                    // balance is dropped only when it is also inactive, so an active zero line
                    // stays.
                    if (report[i].IsControl || ((report[i].BalanceCurrent == 0) && report[i].Inactive))
                        report.RemoveAt(i);
                }
            }
            
           
            return report;
        }

        public BudgetProfitLossReport CreateSummaryList(int[] LocID, string[] DeptCode, bool ShowingPrior, bool ShowZeroBalAccts)
        {
            BudgetProfitLossReport report = this.Clone();
            report.PerformPreFilter(LocID, DeptCode);
            //Sum up all child account balances onto the parent control total
            foreach (BudgetProfitLossReportLine lineParent in report)
            {
                // Each control line adds the balances of lines whose ParentId is its DatabaseId,
                // and those children are zeroed so the amount is not counted twice. Example: a
                // control line with children of 30 and 70 gains 100, and the children end at 0.
                // When one control line is itself a child of another, what reaches the upper line
                // depends on which of the two is visited first.
                if (lineParent.IsControl == true)
                {
                    foreach (BudgetProfitLossReportLine lineChild in report)
                    {
                        if (lineChild.ParentId == lineParent.DatabaseId)
                        {
                            lineParent.BalanceCurrent += lineChild.BalanceCurrent;
                            lineParent.BalancePrior += lineChild.BalancePrior;

                            //set the child balances to zero
                            lineChild.BalanceCurrent = 0;
                            lineChild.BalancePrior = 0;
                        }
                    }
                    // The change is recomputed from the rolled-up totals, and the percent here is
                    // taken over the prior balance. A prior total of 0 makes the division throw,
                    // and the percent falls back to 0.
                    lineParent.DollarChange = lineParent.BalanceCurrent - lineParent.BalancePrior;
                    try
                    {
                        lineParent.PercentChange = (lineParent.DollarChange / lineParent.BalancePrior);
                    }
                    catch
                    {
                        lineParent.PercentChange = 0;
                    }
                }
            }

            //Remove zero current and prior balance accounts
            if (ShowZeroBalAccts == false)
            {
                // Children zeroed by the roll-up are removed here unless zero balances are shown.
                for (int i = report.Count - 1; i >= 0; i--)
                {
                    if ((report[i].BalanceCurrent == 0) && report[i].BalancePrior == 0)
                        report.RemoveAt(i);
                }
            }
            return report;
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are off while rows are added, so bound controls are not notified
            // once per line.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(TELLATIA.WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }


        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the report procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "ReportBudgetProfitLoss";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@BudgetId", criteria.BudgetID);
                cm.Parameters.AddWithValue("@CurrentPeriodFrom", criteria.CurrentFrom);
                cm.Parameters.AddWithValue("@CurrentPeriodTo", criteria.CurrentTo);
                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a line through the line class's factory, which reads
                        // that row's columns.
                        Add(BudgetProfitLossReportLine.GetProfitLossReportLine(dr));
                    }
                }
            }
        }


        /// <summary>
        /// Saves in the database all deleted, new and changed lines of this list.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(TELLATIA.WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletions run first and the deleted list is cleared before inserts and updates.
                // The data portal runs this in a transaction scope, so a failure part way through
                // rolls back earlier changes.
                foreach (BudgetProfitLossReportLine deleted in DeletedList)
                {
                    deleted.DeleteSelf(cn);
                }
                DeletedList.Clear();
                foreach (BudgetProfitLossReportLine item in this)
                {
                    // New lines are inserted and existing ones updated on the same open
                    // connection.
                    if (item.IsNew)
                    {
                        item.Insert(cn);
                    }
                    else
                    {
                        item.Update(cn);
                    }
                }
            }

            RaiseListChangedEvents = true;
        }

        #endregion

        #region Nested Class: FilterCriteria

        //Replace with a section class if more than one query without the need of paging
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Carried through the data portal to DataPortal_Fetch, which passes all four values to
            /// the procedure.
            /// </summary>
            public int CompanyID;
            public int BudgetID;
            public DateTime CurrentFrom;
            public DateTime CurrentTo;

            public FilterCriteria(int co, int bdg, DateTime cf, DateTime ct )
            {
                CompanyID = co;
                BudgetID = bdg;
                CurrentFrom = cf;
                CurrentTo = ct;
            }
        }
        #endregion
    }


}
