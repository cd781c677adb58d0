/*
 * Loads balance sheet lines for a company through one of three stored procedures, for two dates,
 * four dates or up to thirteen periods, and then reshapes copies of them for display. Factory
 * methods build a FilterCriteria whose flags pick the procedure in ExecuteFetch. Each row becomes
 * a BalanceSheetReportLine child. CreateDetailList and CreateSummaryList each work on a clone, so
 * the fetched list keeps its raw signs and amounts. Both clones flip the signs of non-asset lines,
 * and then drop control or all-zero lines according to the caller's flags. DataPortal_Update
 * writes deletions first, then inserts new lines and updates the rest, over one connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{

    /// <summary>
    /// Serializable so CSLA's data portal and Clone can copy the list and its child lines.
    /// </summary>
    [Serializable]
    public class BalanceSheetReport : BusinessListBase<BalanceSheetReport, BalanceSheetReportLine>
    {
        #region Authorization Rules

        /// <summary>
        /// Every authorization check in this region returns true, so the SecurityException branches
        /// in the factory methods cannot be reached as written.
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

        #region Constructors

        /// <summary>
        /// Private so instances come only from the factory methods or the data portal.
        /// </summary>
        private BalanceSheetReport() 
        { 
            /* require use of factory method */ 
        }
        #endregion

        #region Factory Methods

        public static BalanceSheetReport NewBalanceSheetReport()
        {
            if (!BalanceSheetReport.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a BalanceSheetReport");

            return new BalanceSheetReport();
        }

        /// <summary>
        /// Builds a criteria with both column flags false, which ExecuteFetch sends to
        /// ReportBalanceSheet with the current and prior dates.
        /// </summary>
        public static BalanceSheetReport GetBalanceSheetReport(int CompanyID, DateTime Current, DateTime Prior)
        {
            if (!BalanceSheetReport.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a BalanceSheetReport");

            return DataPortal.Fetch<BalanceSheetReport>(
                new FilterCriteria(CompanyID, Current, Prior));
        }
        public static BalanceSheetReport GetBalanceSheetReport4Cols(int CompanyID, DateTime Current, DateTime Prior, DateTime Prior1, DateTime Prior2)
        {
            return DataPortal.Fetch<BalanceSheetReport>(
                new FilterCriteria(CompanyID, Current, Prior, Prior1, Prior2));
        }
        /// <summary>
        /// The fourteen-argument criteria sets is13Cols. Any period left as DateTime.MinValue is
        /// sent to the procedure as a database null.
        /// </summary>
        public static BalanceSheetReport GetBalanceSheetGridView(int CompanyID, DateTime Period1, DateTime Period2, DateTime Period3, DateTime Period4, DateTime Period5, DateTime Period6, DateTime Period7, DateTime Period8, DateTime Period9, DateTime Period10, DateTime Period11, DateTime Period12, DateTime Period13)
        {
            return DataPortal.Fetch<BalanceSheetReport>(
                new FilterCriteria(CompanyID, Period1, Period2, Period3, Period4, Period5, Period6, Period7, Period8, Period9, Period10, Period11, Period12, Period13));
        }
        #endregion
        /// <summary>
        /// Changes the sign on the balances to the Assets side
        /// </summary>
        private void PerformPreFormat()
        {
            // Only line properties are changed here, never the list itself, so enumerating with
            // foreach while editing is allowed.
            foreach (BalanceSheetReportLine report in this)
            {
                // Renames the BANK class type for every line, whether or not it is an asset.
                if (report.GlClassType == "BANK")
                {
                    report.GlClassType = "CASH AND CASH EQUIVALENTS";
                }

                // Lines outside ASSETS carry the opposite sign, so negating them makes every
                // section show positive amounts. For example, a liability stored as -500 current
                // and -400 prior becomes 500 and 400, with a DollarChange of 100.
                if (report.GLClassDescription != "ASSETS")
                {
                    report.BalanceCurrent = report.BalanceCurrent * -1;
                    report.BalancePrior = report.BalancePrior * -1;
                    // Recomputed after both balances are negated; the value computed before the
                    // flip would have the wrong sign.
                    report.DollarChange = report.BalanceCurrent- report.BalancePrior;

                    report.BalancePrior1 *= -1;
                    report.BalancePrior2 *= -1;

                    report.BalancePeriod5 *= -1;
                    report.BalancePeriod6 *= -1;
                    report.BalancePeriod7 *= -1;
                    report.BalancePeriod8 *= -1;
                    report.BalancePeriod9 *= -1;
                    report.BalancePeriod10 *= -1;
                    report.BalancePeriod11 *= -1;
                    report.BalancePeriod12 *= -1;
                    report.BalancePeriod13 *= -1;


                    // If the division throws, for example when the prior balance is zero,
                    // PercentChange falls back to 0 rather than stopping the report. With the
                    // numbers above it is 100 / 400 = 0.25.
                    try
                    {
                        report.PercentChange = report.DollarChange / report.BalancePrior;
                    }
                    catch
                    {
                        report.PercentChange = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Modifies balance to show on a balance sheet Asset first
        /// Removes 0 balances if show zero balances is set
        /// </summary>
        public BalanceSheetReport CreateDetailList(bool ShowingPrior, bool ShowZeroBalances)
        {
          
            // Works on a clone so the fetched list is not sign-flipped twice when several views
            // are built from it.
            BalanceSheetReport reports = Clone();

            reports.PerformPreFormat();


            // Walks from the end so RemoveAt does not shift unvisited items and skip one.
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                if (!ShowZeroBalances)
                {
                    // Control lines are removed from the detail view whatever ShowZeroBalances
                    // says; only posting lines are listed.
                    if (reports[i].IsControl)
                    {
                        reports.RemoveAt(i);
                    }
                    else
                    {
                        // A line is removed when its current balance is zero and no prior column
                        // is shown, or when all thirteen balance columns are zero. With
                        // ShowingPrior true, a line of current 0 and prior 50 stays.
                        if ((reports[i].BalanceCurrent == 0 && !ShowingPrior) || (reports[i].BalanceCurrent == 0 && reports[i].BalancePrior == 0
                            && reports[i].BalancePrior1 == 0 && reports[i].BalancePrior2 == 0 && reports[i].BalancePeriod5 == 0
                            && reports[i].BalancePeriod6 == 0 && reports[i].BalancePeriod7 == 0 && reports[i].BalancePeriod8 == 0
                            && reports[i].BalancePeriod9 == 0 && reports[i].BalancePeriod10 == 0 && reports[i].BalancePeriod11 == 0
                            && reports[i].BalancePeriod12 == 0 && reports[i].BalancePeriod13 == 0))
                        {
                            reports.RemoveAt(i);
                        }
                    }
                }
                else
                {
                    if (reports[i].IsControl)
                    {
                        reports.RemoveAt(i);
                    }

                }
            }

            return reports;
        }
        /// <summary>
        /// Modifies balance to show on a balance sheet Asset first
        /// Removes 0 balances if show zero balances is set
        /// </summary>
        public BalanceSheetReport CreateSummaryList(bool ShowingPrior, bool ShowZeroBalances)
        {
            // Works on a sign-flipped clone like CreateDetailList, but keeps control lines and
            // folds their children into them.
            BalanceSheetReport reports = Clone();

            reports.PerformPreFormat();

            foreach (BalanceSheetReportLine report in reports)
            {
                if (report.IsControl)
                {
                    // Scans the whole list for every control line, so the cost grows with the
                    // square of the line count.
                    foreach (BalanceSheetReportLine level in reports)
                    {
                        // A child is any line whose ParentId equals this control line's
                        // DatabaseId. Its balances are added to the control line and then set to
                        // zero, so no amount appears twice. For example, a control line at 0 with
                        // children of 40 and 60 ends at 100, and both children end at 0.
                        if (level.ParentId == report.DatabaseId)
                        {
                            report.BalanceCurrent += level.BalanceCurrent;
                            report.BalancePrior += level.BalancePrior;
                            report.BalancePrior1 += level.BalancePrior1;
                            report.BalancePrior2 += level.BalancePrior2;
                            // Zeroing the child here means the zero filter below will drop it when
                            // ShowZeroBalances is false.
                            level.BalancePrior2 = level.BalancePrior1 = level.BalanceCurrent = level.BalancePrior = 0;
                            report.BalancePeriod5 += level.BalancePeriod5;
                            level.BalancePeriod5 = 0;
                            report.BalancePeriod6 += level.BalancePeriod6;
                            level.BalancePeriod6 = 0;
                            report.BalancePeriod7 += level.BalancePeriod7;
                            level.BalancePeriod7 = 0;
                            report.BalancePeriod8 += level.BalancePeriod8;
                            level.BalancePeriod8 = 0;
                            report.BalancePeriod9 += level.BalancePeriod9;
                            level.BalancePeriod9 = 0;
                            report.BalancePeriod10 += level.BalancePeriod10;
                            level.BalancePeriod10 = 0;
                            report.BalancePeriod11 += level.BalancePeriod11;
                            level.BalancePeriod11 = 0;
                            report.BalancePeriod12 += level.BalancePeriod12;
                            level.BalancePeriod12 = 0;
                            report.BalancePeriod13 += level.BalancePeriod13;
                            level.BalancePeriod13 = 0;
                        }
                    }
                    // Change figures are recomputed only for control lines, from the summed
                    // balances. Lines that are not control lines keep the values set in
                    // PerformPreFormat.
                    report.DollarChange = report.BalanceCurrent - report.BalancePrior;
                    try
                    {
                        report.PercentChange = report.DollarChange / report.BalancePrior;
                    }
                    catch
                    {
                        report.PercentChange = 0;
                    }
                    // The second comparison runs the other way, Prior2 minus Prior1, and is
                    // measured against Prior1. For example, Prior1 200 and Prior2 250 give 50 and
                    // 0.25. A throwing division gives 0.
                    report.DollarChange2 = report.BalancePrior2 - report.BalancePrior1;
                    try
                    {
                        report.PercentChange2 = report.DollarChange2 / report.BalancePrior1;
                    }
                    catch
                    {
                        report.PercentChange2 = 0;
                    }
                }
            }
            // Same reverse walk and zero rule as the detail list, but control lines are removed
            // only when they meet the zero rule.
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                if (!ShowZeroBalances)
                {
                    if ((reports[i].BalanceCurrent == 0 && !ShowingPrior) || (reports[i].BalanceCurrent == 0 && reports[i].BalancePrior == 0
                            && reports[i].BalancePrior1 == 0 && reports[i].BalancePrior2 == 0 && reports[i].BalancePeriod5 == 0
                            && reports[i].BalancePeriod6 == 0 && reports[i].BalancePeriod7 == 0 && reports[i].BalancePeriod8 == 0
                            && reports[i].BalancePeriod9 == 0 && reports[i].BalancePeriod10 == 0 && reports[i].BalancePeriod11 == 0
                            && reports[i].BalancePeriod12 == 0 && reports[i].BalancePeriod13 == 0))
                    {
                        reports.RemoveAt(i);
                    }

                }
            }

            return reports;
        }

        #region Data Access

        /// <summary>
        /// Serializable because the data portal may carry the criteria across to the server.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime CurrentDate;
            public DateTime PriorDate;
            public DateTime PriorDate1;
            public DateTime PriorDate2;

            /// <summary>
            /// Set only by the five-argument constructor. When neither flag is set, the two-date
            /// procedure is used.
            /// </summary>
            public bool is4Cols;

            public DateTime Period1;
            public DateTime Period2;
            public DateTime Period3;
            public DateTime Period4;
            public DateTime Period5;
            public DateTime Period6;
            public DateTime Period7;
            public DateTime Period8;
            public DateTime Period9;
            public DateTime Period10;
            public DateTime Period11;
            public DateTime Period12;
            public DateTime Period13;

            /// <summary>
            /// Checked before is4Cols in ExecuteFetch, so it takes precedence.
            /// </summary>
            public bool is13Cols;

            /// <summary>
            /// Leaves PriorDate1, PriorDate2 and all PeriodN fields at DateTime.MinValue.
            /// </summary>
            public FilterCriteria(int co, DateTime currentDate, DateTime priorDate)
            {
                CompanyID = co;
                CurrentDate = currentDate;
                PriorDate = priorDate;
            }
            public FilterCriteria(int co, DateTime currentDate, DateTime priorDate, DateTime p1, DateTime p2)
            {
                CompanyID = co;
                CurrentDate = currentDate;
                PriorDate = priorDate;
                PriorDate1 = p1;
                PriorDate2 = p2;
                is4Cols = true;

            }
            /// <summary>
            /// Leaves CurrentDate, PriorDate, PriorDate1 and PriorDate2 unset. The thirteen-period
            /// path reads only the PeriodN fields.
            /// </summary>
            public FilterCriteria(int co, DateTime p1, DateTime p2, DateTime p3, DateTime p4
                , DateTime p5, DateTime p6, DateTime p7, DateTime p8, DateTime p9, DateTime p10
                , DateTime p11, DateTime p12, DateTime p13)
            {
                CompanyID = co;
                Period1 = p1;
                Period2 = p2;
                Period3 = p3;
                Period4 = p4;
                Period5 = p5;
                Period6 = p6;
                Period7 = p7;
                Period8 = p8;
                Period9 = p9;
                Period10 = p10;
                Period11 = p11;
                Period12 = p12;
                Period13 = p13;
                is13Cols = true;

            }
        }
        /// <summary>
        /// Called by the CSLA data portal for Fetch. List-changed events are switched off while
        /// rows are added so bound views are not refreshed once per row.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;

            // The using block closes the connection even if the fetch throws. That early exit also
            // skips re-enabling list events.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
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
                // A timeout of 0 makes the command wait with no time limit for the stored
                // procedure.
                cm.CommandTimeout = 0;

                if (criteria.is13Cols)
                {
                    cm.CommandText = "ReportBalanceSheetGridView";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    // DateTime.MinValue marks an unused period and is sent as DBNull. Each of the
                    // thirteen dates follows the same rule.
                    if (criteria.Period1 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date1", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date1", criteria.Period1);
                    if (criteria.Period2 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date2", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date2", criteria.Period2);
                    if (criteria.Period3 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date3", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date3", criteria.Period3);
                    if (criteria.Period4 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date4", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date4", criteria.Period4);
                    if (criteria.Period5 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date5", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date5", criteria.Period5);
                    if (criteria.Period6 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date6", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date6", criteria.Period6);
                    if (criteria.Period7 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date7", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date7", criteria.Period7);
                    if (criteria.Period8 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date8", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date8", criteria.Period8);
                    if (criteria.Period9 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date9", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date9", criteria.Period9);
                    if (criteria.Period10 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date10", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date10", criteria.Period10);
                    if (criteria.Period11 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date11", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date11", criteria.Period11);
                    if (criteria.Period12 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date12", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date12", criteria.Period12);
                    if (criteria.Period13 == DateTime.MinValue)
                        cm.Parameters.AddWithValue("@Date13", System.DBNull.Value);
                    else
                        cm.Parameters.AddWithValue("@Date13", criteria.Period13);

                }
                else
                {
                    if (!criteria.is4Cols)
                    {
                        // The two-date path passes its dates straight through, with no
                        // MinValue-to-null mapping.
                        cm.CommandText = "ReportBalanceSheet";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@CurrentDate", criteria.CurrentDate);
                        cm.Parameters.AddWithValue("@PriorDate", criteria.PriorDate);
                    }
                    else
                    {
                        cm.CommandText = "ReportBalanceSheetFourPeriods";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@Date1", criteria.CurrentDate);
                        cm.Parameters.AddWithValue("@Date2", criteria.PriorDate);
                        cm.Parameters.AddWithValue("@Date3", criteria.PriorDate1);
                        cm.Parameters.AddWithValue("@Date4", criteria.PriorDate2);
                    }

                }
                // CSLA's SafeDataReader hands back default values in place of DBNull when the line
                // factory reads columns.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are appended in the order the procedure returns them, and the
                        // display methods keep that order.
                        Add(BalanceSheetReportLine.GetBalanceSheetReportLine(dr));
                    }
                }
            }
        }
        /// <summary>
        /// Called by the data portal on Save. Removed lines are deleted before the remaining lines
        /// are written, all on one open connection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (BalanceSheetReportLine obj in DeletedList)
                {
                    obj.DeleteSelf(cn);
                }
                // Cleared after the deletes so a later save does not try to delete the same lines
                // again.
                DeletedList.Clear();


                // Each remaining line is inserted when IsNew and otherwise updated, without
                // checking whether it changed.
                foreach (BalanceSheetReportLine obj in this)
                {
                    if (obj.IsNew)
                    {
                        obj.Insert(cn);
                    }
                    else
                    {
                        obj.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }


        #endregion
    }
}
