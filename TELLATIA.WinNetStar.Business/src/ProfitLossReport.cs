/*
 * Loads profit-and-loss lines for one company from SQL Server stored procedures and derives
 * filtered report views from them. A factory method builds a private FilterCriteria and calls
 * DataPortal.Fetch, which runs DataPortal_Fetch and then ExecuteFetch to choose a procedure and
 * add one ProfitLossReportLine per result row. The four Create* methods each work on a Clone() of
 * the loaded list. They run a pre-filter that flips signs and drops rows outside the given
 * locations and departments, then optionally roll child lines into their control lines and drop
 * zero-balance rows. DataPortal_Update saves the lines on one connection, handling deletions
 * first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Csla.Reflection;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSLA editable list of ProfitLossReportLine children. Two-period-style reports fill the
    /// current, prior, prior-1 and prior-2 columns, while the grid report fills all thirteen
    /// balance columns.
    /// </summary>
    [Serializable()]
    public class ProfitLossReport : BusinessListBase<ProfitLossReport, ProfitLossReportLine>
    {
        #region " Finder "

        /// <summary>
        /// Linear scan that returns the first line whose DatabaseId equals id, or null when no line
        /// matches or the list is empty.
        /// </summary>
        public ProfitLossReportLine FindByGLAcctID(int id)
        {
            foreach (ProfitLossReportLine line in this)
            {
                if (line.DatabaseId == id)
                {
                    return line;
                }
            }
            return null;
        }

        #endregion

        #region Authorize Methods

        /// <summary>
        /// Each of the four authorization checks returns true as written, so the SecurityException
        /// branches in the factory methods are not reached.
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

        #endregion

        #region Constructor

        /// <summary>
        /// Private so that instances come only from NewProfitLossReport or the DataPortal fetch
        /// path, which CSLA can still reach.
        /// </summary>
        private ProfitLossReport()
        { /* require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates an empty list without touching the database.
        /// </summary>
        public static ProfitLossReport NewProfitLossReport()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ProfitLossReport");

            return new ProfitLossReport();
        }

        /// <summary>
        /// Passes empty location and department strings, which makes ExecuteFetch call
        /// ReportProfitLoss filtered by CompanyID rather than the locations-and-departments
        /// procedure.
        /// </summary>
        public static ProfitLossReport GetProfitLossReport(
            Int32 CompanyID,
            DateTime CurrentFrom,
            DateTime CurrentTo,
            DateTime PriorFrom,
            DateTime PriorTo,
            DateTime Prior1From,
            DateTime Prior1To,
            DateTime Prior2From,
            DateTime Prior2To
            )
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ProfitLossReport");

            return DataPortal.Fetch<ProfitLossReport>(new FilterCriteria(CompanyID, CurrentFrom, CurrentTo, PriorFrom, PriorTo, Prior1From, Prior1To, Prior2From, Prior2To, string.Empty, string.Empty));
        }

        /// <summary>
        /// When locations is non-empty, the fetch uses ReportProfitLossByLocationsAndDepartments
        /// and sends locations and departments instead of CompanyID. When it is null or empty, this
        /// overload behaves like the one above.
        /// </summary>
        public static ProfitLossReport GetProfitLossReport(
            Int32 CompanyID,
            DateTime CurrentFrom,
            DateTime CurrentTo,
            DateTime PriorFrom,
            DateTime PriorTo,
            DateTime Prior1From,
            DateTime Prior1To,
            DateTime Prior2From,
            DateTime Prior2To,
            string locations,
            string departments
            )
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ProfitLossReport");

            return DataPortal.Fetch<ProfitLossReport>(new FilterCriteria(CompanyID, CurrentFrom, CurrentTo, PriorFrom, PriorTo, Prior1From, Prior1To, Prior2From, Prior2To, locations, departments));
        }

        /// <summary>
        /// Uses the grid FilterCriteria constructor, which sets IsGridView. Any From or To date
        /// equal to DateTime.MinValue is left null and reaches the procedure as DBNull, so callers
        /// can pass MinValue for periods they do not want.
        /// </summary>
        public static ProfitLossReport GetProfitLossGrid(
            Int32 CompanyID,
            DateTime CurrentFrom,
            DateTime CurrentTo,
            DateTime PriorFrom,
            DateTime PriorTo,
            DateTime Prior1From,
            DateTime Prior1To,
            DateTime Prior2From,
            DateTime Prior2To,
            DateTime Prior3From,
            DateTime Prior3To,
            DateTime Prior4From,
            DateTime Prior4To,
            DateTime Prior5From,
            DateTime Prior5To,
            DateTime Prior6From,
            DateTime Prior6To,
            DateTime Prior7From,
            DateTime Prior7To,
            DateTime Prior8From,
            DateTime Prior8To,
            DateTime Prior9From,
            DateTime Prior9To,
            DateTime Prior10From,
            DateTime Prior10To,
            DateTime Prior11From,
            DateTime Prior11To,
            bool IncludeZeroBalance
            )
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ProfitLossReport");

            return DataPortal.Fetch<ProfitLossReport>(new FilterCriteria(CompanyID, CurrentFrom, CurrentTo, PriorFrom, PriorTo, Prior1From,
                Prior1To, Prior2From, Prior2To, Prior3From, Prior3To, Prior4From, Prior4To, Prior5From, Prior5To, Prior6From,
                Prior6To, Prior7From, Prior7To, Prior8From, Prior8To, Prior9From, Prior9To, Prior10From, Prior10To, Prior11From, Prior11To, IncludeZeroBalance));
        }

        /// <summary>
        /// Grid counterpart of PerformPreFilter. It renames COGS, flips the signs of all thirteen
        /// balance columns for class numbers 4 and 7 unless GenerateRaw is true, and removes rows
        /// by location and department. Unlike PerformPreFilter, it does not compute DollarChange or
        /// PercentChange.
        /// </summary>
        private void PerformPreFilterGrid(int[] LocID, string[] DeptCode, bool GenerateRaw)
        {
            // Walks from the last index down so that RemoveAt(i) only shifts rows that have
            // already been visited.
            for (int i = (this.Count - 1); i >= 0; i--)
            {

                if (this[i].GlClassType == "COGS")
                {
                    this[i].GlClassType = "COST OF GOODS SOLD";
                }
                if (!GenerateRaw)
                {
                    // Rows of class 4 or 7 have every balance negated. For example, a fetched
                    // -1200 current balance becomes 1200. With GenerateRaw true, the values are
                    // kept exactly as the procedure returned them.
                    if (this[i].GlClassNumber == 4 || this[i].GlClassNumber == 7)
                    {
                        this[i].BalanceCurrent *= -1;
                        this[i].BalancePrior *= -1;
                        this[i].BalancePrior1 *= -1;
                        this[i].BalancePrior2 *= -1;
                        this[i].BalancePrior3 *= -1;
                        this[i].BalancePrior4 *= -1;
                        this[i].BalancePrior5 *= -1;
                        this[i].BalancePrior6 *= -1;
                        this[i].BalancePrior7 *= -1;
                        this[i].BalancePrior8 *= -1;
                        this[i].BalancePrior9 *= -1;
                        this[i].BalancePrior10 *= -1;
                        this[i].BalancePrior11 *= -1;
                    }
                }
                // A row survives only if its S1Location appears in LocID, so an empty LocID array
                // removes every row.
                if (!LocationExists(LocID, this[i].S1Location))
                {
                    this.RemoveAt(i);
                }
                else
                {
                    // A DeptCode array holding exactly one empty string means no department
                    // filter. Any other contents keep only rows whose S4Department matches an
                    // entry after trimming.
                    if (!(DeptCode.GetLength(0) == 1 & DeptCode[0] == ""))
                    {
                        if (!DepartmentExists(DeptCode, this[i].S4Department))
                        {
                            this.RemoveAt(i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prepares each row in place before a report view is built. It renames the COGS class
        /// label and negates the balances of class 4 and 7 rows. It recomputes their dollar and
        /// percent change from the flipped values, then removes rows whose location or department
        /// is not selected. CreateDetailList and CreateSummaryList call it on their clones.
        /// </summary>
        private void PerformPreFilter(int[] LocID, string[] DeptCode)
        {
            for (int i = (this.Count - 1); i >= 0; i--)
            {

                if (this[i].GlClassType == "COGS")
                {
                    this[i].GlClassType = "COST OF GOODS SOLD";
                }
                // Change figures are derived here only for class 4 and 7 rows. Other rows keep the
                // DollarChange and PercentChange they were loaded with, until CreateSummaryList
                // recomputes them for control lines.
                if (this[i].GlClassNumber == 4 || this[i].GlClassNumber == 7)
                {
                    this[i].BalanceCurrent *= -1;
                    this[i].BalancePrior *= -1;
                    this[i].BalancePrior1 *= -1;
                    this[i].BalancePrior2 *= -1;
                    this[i].BalancePrior3 *= -1;
                    this[i].BalancePrior4 *= -1;
                    this[i].BalancePrior5 *= -1;
                    this[i].BalancePrior6 *= -1;
                    this[i].BalancePrior7 *= -1;
                    this[i].BalancePrior8 *= -1;
                    this[i].BalancePrior9 *= -1;
                    this[i].BalancePrior10 *= -1;
                    this[i].BalancePrior11 *= -1;
                    // Computed after the sign flip so the change reflects the displayed signs. For
                    // example, a current balance of -1200 becomes 1200 and a prior balance of
                    // -1000 becomes 1000, giving a DollarChange of 200 and a PercentChange of 0.2.
                    this[i].DollarChange = this[i].BalanceCurrent - this[i].BalancePrior;
                    // Any exception raised by the division sets PercentChange to 0 instead of
                    // escaping to the caller.
                    try
                    {
                        this[i].PercentChange = this[i].DollarChange / this[i].BalancePrior;
                    }
                    catch
                    {
                        this[i].PercentChange = 0;
                    }
                }
                // The location and department removal here follows the same rules as in
                // PerformPreFilterGrid.
                if (!LocationExists(LocID, this[i].S1Location))
                {
                    this.RemoveAt(i);
                }
                else
                {
                    if (!(DeptCode.GetLength(0) == 1 & DeptCode[0] == ""))
                    {
                        if (!DepartmentExists(DeptCode, this[i].S4Department))
                        {
                            this.RemoveAt(i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Exact integer membership test. It returns false for an empty array.
        /// </summary>
        private static bool LocationExists(int[] intArray, int iLocation)
        {
            foreach (int item in intArray)
            {
                if (item == iLocation)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Compares with Trim() on both sides, so "SALES " matches "SALES". The comparison stays
        /// case-sensitive because it uses the string == operator.
        /// </summary>
        private static bool DepartmentExists(string[] stringArray, string sDepartment)
        {
            foreach (string item in stringArray)
            {
                if (item.Trim() == sDepartment.Trim())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the detail view from a clone, so the pre-filter, sign flips and removals act on
        /// the returned list. Control lines are always removed. When ShowZeroBalAccts is false,
        /// rows with no balance to show are removed as well.
        /// </summary>
        public ProfitLossReport CreateDetailList(int[] LocID, string[] DeptCode, bool ShowingPrior, bool ShowZeroBalAccts)
        {
            //returns a profit and loss report
            ProfitLossReport oClone;
            oClone = this.Clone();
            oClone.PerformPreFilter(LocID, DeptCode);
            // Tracing the condition: with ShowingPrior false, a row is dropped if BalanceCurrent
            // is 0, even when BalancePrior is 500. With ShowingPrior true, that same row is kept,
            // because it is only dropped when current, prior, prior-1 and prior-2 are all 0.
            if (ShowZeroBalAccts == false)
            {
                for (int i = (oClone.Count - 1); i >= 0; i--)
                {
                    if (oClone[i].IsControl || ((oClone[i].BalanceCurrent == 0 && ((!ShowingPrior)
                    || (oClone[i].BalanceCurrent == 0 && oClone[i].BalancePrior == 0 && oClone[i].BalancePrior1 == 0 && oClone[i].BalancePrior2 == 0))))
                    )
                    {
                        oClone.RemoveAt(i);
                    }
                }
            }
            else
            {
                // Even when zero-balance accounts are shown, control lines never appear in the
                // detail view.
                for (int i = (oClone.Count - 1); i >= 0; i--)
                {
                    if (oClone[i].IsControl)
                    {
                        oClone.RemoveAt(i);
                    }
                }
            }

            return oClone;

        }
        /// <summary>
        /// Builds the summary view on a clone. Each control line absorbs the balances and revenue
        /// percentages of the lines whose ParentId equals its DatabaseId, and those children are
        /// zeroed. The control's change figures are then recomputed, and zero rows are optionally
        /// dropped. Control lines are kept here, unlike in the detail view.
        /// </summary>
        public ProfitLossReport CreateSummaryList(int[] LocID, string[] DeptCode, bool ShowingPrior, bool ShowZeroBalAccts)
        {
            ProfitLossReport oClone;
            oClone = this.Clone();
            oClone.PerformPreFilter(LocID, DeptCode);
            // Nested scan over the same list, costing O(n²) comparisons. Only field values change
            // inside the loops, not membership, so enumerating while modifying is fine here.
            foreach (ProfitLossReportLine item in oClone)
            {
                if (item.IsControl)
                {
                    foreach (ProfitLossReportLine line in oClone)//find all the children
                    {
                        // A child is matched only once its ParentId equals this control's
                        // DatabaseId. Its values move into the control and are then zeroed. For
                        // example, children with current balances 100 and 50 leave the control at
                        // its own value plus 150 and both children at 0. Zeroed children then fall
                        // to the zero-balance filter below when it is active.
                        if (line.ParentId == item.DatabaseId)
                        {
                            // These sums use the signs left by PerformPreFilter, so flipped class
                            // 4 and 7 children add in their flipped form.
                            item.BalanceCurrent += line.BalanceCurrent;//tally up the total for this control
                            item.BalancePrior += line.BalancePrior;
                            item.BalancePrior1 += line.BalancePrior1;
                            item.BalancePrior2 += line.BalancePrior2;
                            line.BalanceCurrent = 0;
                            line.BalancePrior = 0;
                            line.BalancePrior1 = 0;
                            line.BalancePrior2 = 0;

                            item.RevenueCurrentPct += line.RevenueCurrentPct;
                            item.RevenuePriorPct += line.RevenuePriorPct;
                            item.RevenuePrior1Pct += line.RevenuePrior1Pct;
                            item.RevenuePrior2Pct += line.RevenuePrior2Pct;
                            line.RevenueCurrentPct = 0;
                            line.RevenuePriorPct = 0;
                            line.RevenuePrior1Pct = 0;
                            line.RevenuePrior2Pct = 0;
                        }
                    }
                    // Recomputed from the rolled-up totals, overriding any change figures the
                    // control line had before the rollup.
                    item.DollarChange = item.BalanceCurrent - item.BalancePrior;
                    // Any exception from the division leaves PercentChange at 0.
                    try
                    {
                        item.PercentChange = item.DollarChange / item.BalancePrior;
                    }
                    catch
                    {
                        item.PercentChange = 0;
                    }
                }
            }
            // Same zero test as the detail view, minus the IsControl removal. Without prior
            // columns, a zero current balance is enough to drop a row. With prior columns, all
            // four balances must be 0.
            if (ShowZeroBalAccts == false)
            {
                for (int i = (oClone.Count - 1); i >= 0; i--)
                {
                    if ((oClone[i].BalanceCurrent == 0 && !ShowingPrior)
                        || (oClone[i].BalanceCurrent == 0 && oClone[i].BalancePrior == 0 && oClone[i].BalancePrior1 == 0 && oClone[i].BalancePrior2 == 0))
                    {
                        oClone.RemoveAt(i);
                    }
                }
            }

            return oClone;
        }
        /// <summary>
        /// Grid version of CreateDetailList. GenerateRaw is passed to the pre-filter to skip the
        /// sign flip. The zero-balance test requires all thirteen balance columns to be 0, and
        /// control lines are removed in both branches.
        /// </summary>
        public ProfitLossReport CreateDetailListGrid(int[] LocID, string[] DeptCode, bool ShowZeroBalAccts, bool GenerateRaw)
        {
            //returns a profit and loss report
            ProfitLossReport oClone;
            oClone = this.Clone();
            oClone.PerformPreFilterGrid(LocID, DeptCode, GenerateRaw);
            if (ShowZeroBalAccts == false)
            {
                for (int i = (oClone.Count - 1); i >= 0; i--)
                {
                    if (oClone[i].IsControl || (oClone[i].BalanceCurrent == 0 && oClone[i].BalancePrior == 0 && oClone[i].BalancePrior1 == 0 && oClone[i].BalancePrior2 == 0 && oClone[i].BalancePrior3 == 0 && oClone[i].BalancePrior4 == 0
                        && oClone[i].BalancePrior5 == 0 && oClone[i].BalancePrior6 == 0 && oClone[i].BalancePrior7 == 0 && oClone[i].BalancePrior8 == 0 && oClone[i].BalancePrior9 == 0 && oClone[i].BalancePrior10 == 0 && oClone[i].BalancePrior11 == 0))
                    {
                        oClone.RemoveAt(i);
                    }
                }
            }
            else
            {
                for (int i = (oClone.Count - 1); i >= 0; i--)
                {
                    if (oClone[i].IsControl)
                    {
                        oClone.RemoveAt(i);
                    }
                }
            }

            return oClone;

        }
        /// <summary>
        /// Grid version of CreateSummaryList. It rolls all thirteen balance columns from children
        /// into their control lines and zeroes the children. It does not move the revenue
        /// percentages. RawValues feeds the pre-filter's GenerateRaw flag.
        /// </summary>
        public ProfitLossReport CreateSummaryListGrid(int[] LocID, string[] DeptCode, bool ShowZeroBalAccts, bool RawValues)
        {
            ProfitLossReport oClone;
            oClone = this.Clone();
            oClone.PerformPreFilterGrid(LocID, DeptCode, RawValues);
            // Same parent/child matching as CreateSummaryList. Each control collects every line
            // whose ParentId equals its DatabaseId, and those lines are zeroed after their values
            // are added.
            foreach (ProfitLossReportLine item in oClone)
            {
                if (item.IsControl)
                {
                    foreach (ProfitLossReportLine line in oClone)//find all the children
                    {
                        if (line.ParentId == item.DatabaseId)
                        {
                            item.BalanceCurrent += line.BalanceCurrent;//tally up the total for this control
                            item.BalancePrior += line.BalancePrior;
                            item.BalancePrior1 += line.BalancePrior1;
                            item.BalancePrior2 += line.BalancePrior2;
                            item.BalancePrior3 += line.BalancePrior3;
                            item.BalancePrior4 += line.BalancePrior4;
                            item.BalancePrior5 += line.BalancePrior5;
                            item.BalancePrior6 += line.BalancePrior6;
                            item.BalancePrior7 += line.BalancePrior7;
                            item.BalancePrior8 += line.BalancePrior8;
                            item.BalancePrior9 += line.BalancePrior9;
                            item.BalancePrior10 += line.BalancePrior10;
                            item.BalancePrior11 += line.BalancePrior11;
                            line.BalanceCurrent = 0;
                            line.BalancePrior = 0;
                            line.BalancePrior1 = 0;
                            line.BalancePrior2 = 0;
                            line.BalancePrior3 = 0;
                            line.BalancePrior4 = 0;
                            line.BalancePrior5 = 0;
                            line.BalancePrior6 = 0;
                            line.BalancePrior7 = 0;
                            line.BalancePrior8 = 0;
                            line.BalancePrior9 = 0;
                            line.BalancePrior10 = 0;
                            line.BalancePrior11 = 0;
                        }
                    }
                    // DollarChange and PercentChange cover only the current and first prior
                    // columns, even in the grid view.
                    item.DollarChange = item.BalanceCurrent - item.BalancePrior;
                    try
                    {
                        item.PercentChange = item.DollarChange / item.BalancePrior;
                    }
                    catch
                    {
                        item.PercentChange = 0;
                    }
                }
            }
            // A row, including a control line, is dropped only when all thirteen columns are 0
            // after the rollup. Children that were rolled into a parent always meet this test.
            if (ShowZeroBalAccts == false)
            {
                for (int i = (oClone.Count - 1); i >= 0; i--)
                {
                    if (oClone[i].BalanceCurrent == 0 && oClone[i].BalancePrior == 0 && oClone[i].BalancePrior1 == 0 && oClone[i].BalancePrior2 == 0 && oClone[i].BalancePrior3 == 0 && oClone[i].BalancePrior4 == 0
                        && oClone[i].BalancePrior5 == 0 && oClone[i].BalancePrior6 == 0 && oClone[i].BalancePrior7 == 0 && oClone[i].BalancePrior8 == 0 && oClone[i].BalancePrior9 == 0 && oClone[i].BalancePrior10 == 0 && oClone[i].BalancePrior11 == 0)
                    {
                        oClone.RemoveAt(i);
                    }
                }
            }

            return oClone;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so CSLA's data portal can carry it to the fetch. The date fields are
        /// nullable so the grid path can tell an unset period, which stays null, from a real date.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public Int32 CompanyID;
            public DateTime? CurrentFrom;
            public DateTime? CurrentTo;
            public DateTime? PriorFrom;
            public DateTime? PriorTo;
            public DateTime? Prior1From;
            public DateTime? Prior1To;
            public DateTime? Prior2From;
            public DateTime? Prior2To;
            public DateTime? Prior3From;
            public DateTime? Prior3To;
            public DateTime? Prior4From;
            public DateTime? Prior4To;
            public DateTime? Prior5From;
            public DateTime? Prior5To;
            public DateTime? Prior6From;
            public DateTime? Prior6To;
            public DateTime? Prior7From;
            public DateTime? Prior7To;
            public DateTime? Prior8From;
            public DateTime? Prior8To;
            public DateTime? Prior9From;
            public DateTime? Prior9To;
            public DateTime? Prior10From;
            public DateTime? Prior10To;
            public DateTime? Prior11From;
            public DateTime? Prior11To;
            /// <summary>
            /// Chooses the twelve-period procedure in ExecuteFetch. Only the grid constructor sets
            /// it, so the first constructor leaves it false.
            /// </summary>
            public bool IsGridView;
            public bool IncludeZeroBalance;
            /// <summary>
            /// Initialized to empty so a criteria object built with no locations still selects
            /// ReportProfitLoss.
            /// </summary>
            public string Locations = string.Empty;
            public string Departments = string.Empty;

            /// <summary>
            /// Used by both GetProfitLossReport overloads. The four date pairs are stored as given,
            /// including DateTime.MinValue, and the prior 3 to 11 fields stay null.
            /// </summary>
            public FilterCriteria(Int32 co, DateTime cf, DateTime ct, DateTime pf, DateTime pt, DateTime pf1, DateTime pt1, DateTime pf2, DateTime pt2, string locations, string departments)
            {
                this.CompanyID = co;
                this.CurrentFrom = cf;
                this.CurrentTo = ct;
                this.PriorFrom = pf;
                this.PriorTo = pt;
                this.Prior1From = pf1;
                this.Prior1To = pt1;
                this.Prior2From = pf2;
                this.Prior2To = pt2;
                this.Locations = locations;
                this.Departments = departments;
            }
            /// <summary>
            /// Used by GetProfitLossGrid. Each of the twenty-six dates is stored only when it
            /// differs from DateTime.MinValue and otherwise stays null. Locations and Departments
            /// keep their empty defaults.
            /// </summary>
            public FilterCriteria(Int32 co, DateTime cf, DateTime ct, DateTime pf, DateTime pt, DateTime pf1, DateTime pt1, DateTime pf2, DateTime pt2,
                DateTime pf3, DateTime pt3, DateTime pf4, DateTime pt4, DateTime pf5, DateTime pt5, DateTime pf6, DateTime pt6, DateTime pf7,
                DateTime pt7, DateTime pf8, DateTime pt8, DateTime pf9, DateTime pt9, DateTime pf10, DateTime pt10, DateTime pf11, DateTime pt11, bool bzerobal)
            {
                this.CompanyID = co;
                if (cf != DateTime.MinValue)
                {
                    this.CurrentFrom = cf;
                }
                if (ct != DateTime.MinValue)
                {
                    this.CurrentTo = ct;
                }
                if (pf != DateTime.MinValue)
                {
                    this.PriorFrom = pf;
                }
                if (pt != DateTime.MinValue)
                {
                    this.PriorTo = pt;
                }
                if (pf1 != DateTime.MinValue)
                {
                    this.Prior1From = pf1;
                }
                if (pt1 != DateTime.MinValue)
                {
                    this.Prior1To = pt1;
                }
                if (pf2 != DateTime.MinValue)
                {
                    this.Prior2From = pf2;
                }
                if (pt2 != DateTime.MinValue)
                {
                    this.Prior2To = pt2;
                }
                if (pf3 != DateTime.MinValue)
                {
                    this.Prior3From = pf3;
                }
                if (pt3 != DateTime.MinValue)
                {
                    this.Prior3To = pt3;
                }
                if (pf4 != DateTime.MinValue)
                {
                    this.Prior4From = pf4;
                }
                if (pt4 != DateTime.MinValue)
                {
                    this.Prior4To = pt4;
                }
                if (pf5 != DateTime.MinValue)
                {
                    this.Prior5From = pf5;
                }
                if (pt5 != DateTime.MinValue)
                {
                    this.Prior5To = pt5;
                }
                if (pf6 != DateTime.MinValue)
                {
                    this.Prior6From = pf6;
                }
                if (pt6 != DateTime.MinValue)
                {
                    this.Prior6To = pt6;
                }
                if (pf7 != DateTime.MinValue)
                {
                    this.Prior7From = pf7;
                }
                if (pt7 != DateTime.MinValue)
                {
                    this.Prior7To = pt7;
                }
                if (pf8 != DateTime.MinValue)
                {
                    this.Prior8From = pf8;
                }
                if (pt8 != DateTime.MinValue)
                {
                    this.Prior8To = pt8;
                }
                if (pf9 != DateTime.MinValue)
                {
                    this.Prior9From = pf9;
                }
                if (pt9 != DateTime.MinValue)
                {
                    this.Prior9To = pt9;
                }
                if (pf10 != DateTime.MinValue)
                {
                    this.Prior10From = pf10;
                }
                if (pt10 != DateTime.MinValue)
                {
                    this.Prior10To = pt10;
                }
                if (pf11 != DateTime.MinValue)
                {
                    this.Prior11From = pf11;
                }
                if (pt11 != DateTime.MinValue)
                {
                    this.Prior11To = pt11;
                }
                this.IncludeZeroBalance = bzerobal;
                this.IsGridView = true;
            }
        }
        /// <summary>
        /// Called by CSLA's DataPortal.Fetch with the criteria built by a factory method. It
        /// suppresses ListChanged events while rows are added one at a time and turns them back on
        /// after the connection closes.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;

            // The connection opened here is shared with ExecuteFetch and disposed when the block
            // ends.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Chooses one of three stored procedures from the criteria, binds parameters by name, and
        /// appends each result row to this list in reader order.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 makes ADO.NET wait without limit for the procedure to
                // finish.
                cm.CommandTimeout = 0;

                // the else branch serves the grid view report (the one that shows all 12 months)
                if (criteria.IsGridView == false)
                {
                    // On this path, the nullable dates are passed directly. The first
                    // FilterCriteria constructor always sets these eight values.
                    cm.Parameters.AddWithValue("@CurrentPeriodFrom", criteria.CurrentFrom);
                    cm.Parameters.AddWithValue("@CurrentPeriodTo", criteria.CurrentTo);
                    cm.Parameters.AddWithValue("@PriorPeriodFrom", criteria.PriorFrom);
                    cm.Parameters.AddWithValue("@PriorPeriodTo", criteria.PriorTo);
                    cm.Parameters.AddWithValue("@PriorPeriod1From", criteria.Prior1From);
                    cm.Parameters.AddWithValue("@PriorPeriod1To", criteria.Prior1To);
                    cm.Parameters.AddWithValue("@PriorPeriod2From", criteria.Prior2From);
                    cm.Parameters.AddWithValue("@PriorPeriod2To", criteria.Prior2To);
                    //if locations are not set
                    if (string.IsNullOrEmpty(criteria.Locations))
                    {
                        cm.CommandText = "ReportProfitLoss";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    }
                    else
                    {
                        cm.CommandText = "ReportProfitLossByLocationsAndDepartments";
                        cm.Parameters.AddWithValue("@Locations", criteria.Locations);
                        cm.Parameters.AddWithValue("@Departments", criteria.Departments);
                    }
                }
                else
                {//this is our new report
                    cm.CommandText = "ReportProfitLoss12Periods";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@IncludeZeroBalances", criteria.IncludeZeroBalance);
                    #region Passing 13 months in
                    // Each criteria period is shifted by position: Current maps to Period1, Prior
                    // to Period2, and PriorN to Period(N+2), up to Prior11 as Period13. A null
                    // date is sent as DBNull.Value.
                    if (criteria.CurrentFrom == null)
                        cm.Parameters.AddWithValue("@Period1From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period1From", criteria.CurrentFrom);
                    if (criteria.CurrentTo == null)
                        cm.Parameters.AddWithValue("@Period1To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period1To", criteria.CurrentTo);
                    if (criteria.PriorFrom == null)
                        cm.Parameters.AddWithValue("@Period2From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period2From", criteria.PriorFrom);
                    if (criteria.PriorTo == null)
                        cm.Parameters.AddWithValue("@Period2To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period2To", criteria.PriorTo);
                    if (criteria.Prior1From == null)
                        cm.Parameters.AddWithValue("@Period3From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period3From", criteria.Prior1From);
                    if (criteria.Prior1To == null)
                        cm.Parameters.AddWithValue("@Period3To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period3To", criteria.Prior1To);
                    if (criteria.Prior2From == null)
                        cm.Parameters.AddWithValue("@Period4From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period4From", criteria.Prior2From);
                    if (criteria.Prior2To == null)
                        cm.Parameters.AddWithValue("@Period4To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period4To", criteria.Prior2To);
                    if (criteria.Prior3From == null)
                        cm.Parameters.AddWithValue("@Period5From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period5From", criteria.Prior3From);
                    if (criteria.Prior3To == null)
                        cm.Parameters.AddWithValue("@Period5To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period5To", criteria.Prior3To);
                    if (criteria.Prior4From == null)
                        cm.Parameters.AddWithValue("@Period6From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period6From", criteria.Prior4From);
                    if (criteria.Prior4To == null)
                        cm.Parameters.AddWithValue("@Period6To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period6To", criteria.Prior4To);
                    if (criteria.Prior5From == null)
                        cm.Parameters.AddWithValue("@Period7From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period7From", criteria.Prior5From);
                    if (criteria.Prior5To == null)
                        cm.Parameters.AddWithValue("@Period7To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period7To", criteria.Prior5To);
                    if (criteria.Prior6From == null)
                        cm.Parameters.AddWithValue("@Period8From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period8From", criteria.Prior6From);
                    if (criteria.Prior6To == null)
                        cm.Parameters.AddWithValue("@Period8To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period8To", criteria.Prior6To);
                    if (criteria.Prior7From == null)
                        cm.Parameters.AddWithValue("@Period9From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period9From", criteria.Prior7From);
                    if (criteria.Prior7To == null)
                        cm.Parameters.AddWithValue("@Period9To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period9To", criteria.Prior7To);
                    if (criteria.Prior8From == null)
                        cm.Parameters.AddWithValue("@Period10From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period10From", criteria.Prior8From);
                    if (criteria.Prior8To == null)
                        cm.Parameters.AddWithValue("@Period10To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period10To", criteria.Prior8To);
                    if (criteria.Prior9From == null)
                        cm.Parameters.AddWithValue("@Period11From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period11From", criteria.Prior9From);
                    if (criteria.Prior9To == null)
                        cm.Parameters.AddWithValue("@Period11To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period11To", criteria.Prior9To);
                    if (criteria.Prior10From == null)
                        cm.Parameters.AddWithValue("@Period12From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period12From", criteria.Prior10From);
                    if (criteria.Prior10To == null)
                        cm.Parameters.AddWithValue("@Period12To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period12To", criteria.Prior10To);
                    if (criteria.Prior11From == null)
                        cm.Parameters.AddWithValue("@Period13From", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period13From", criteria.Prior11From);
                    if (criteria.Prior11To == null)
                        cm.Parameters.AddWithValue("@Period13To", DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Period13To", criteria.Prior11To);
                    #endregion
                }
                // SafeDataReader is CSLA's wrapper over the reader. Each row is turned into a
                // ProfitLossReportLine by its factory and added with list events still suppressed.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(ProfitLossReportLine.GetProfitLossReportLine(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Saves the whole list on one connection. Lines removed from the list are deleted first,
        /// then each remaining line is inserted if new and updated otherwise.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();


                // Deletions run before inserts and updates. DeletedList is cleared only after
                // every DeleteSelf call returns.
                foreach (ProfitLossReportLine item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                DeletedList.Clear();
                // Every remaining line gets an Insert or Update call, regardless of whether it was
                // changed.
                foreach (ProfitLossReportLine item in this)
                {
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
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }

}
