/*
 * Loads the rows of a gross profit report for one company, location and department over a primary
 * and a comparative date range, and can write edited rows back. GetGrossProfitReport packs its
 * arguments into a FilterCriteria, and the CSLA data portal hands that to DataPortal_Fetch.
 * DataPortal_Fetch opens a connection, and ExecuteFetch turns each row returned by one stored
 * procedure into a child GrossProfitReportLine. On save, DataPortal_Update passes a single open
 * connection first to removed children and then to current ones, and each child runs its own
 * command.
 */
using System;

using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// GrossProfitReport (editable list).
    /// </summary>
    /// <remarks>
    /// This class holds a collection of <see cref="GrossProfitReportLine"/> items.
    /// </remarks>
    [Serializable]
    public class GrossProfitReport : BusinessListBase<GrossProfitReport, GrossProfitReportLine>
    {
        #region  Factory Methods

        /// <summary>
        /// The constructor is private, so instances come only from the two factories below or from
        /// the data portal creating the object itself.
        /// </summary>
        private GrossProfitReport()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Returns an empty list without touching the database; lines added to it are written later
        /// through DataPortal_Update.
        /// </summary>
        public static GrossProfitReport NewGrossProfitReport()
        {
            return new GrossProfitReport();
        }

        /// <summary>
        /// None of the arguments are checked here: a null DeptID or reportType, or a From date
        /// after its To date, is passed to the procedure as given.
        /// </summary>
        public static GrossProfitReport GetGrossProfitReport(int CompanyID, int LocationID, string DeptID,
                                                            DateTime PrimaryFrom, DateTime PrimaryTo,
                                                            DateTime ComparativeFrom, DateTime ComparativeTo, string reportType)
        {
            // The data portal calls the DataPortal_Fetch overload whose parameter type matches the
            // criteria object, so FilterCriteria links this call to the fetch below.
            return DataPortal.Fetch<GrossProfitReport>(
                        new FilterCriteria(CompanyID, LocationID, DeptID, 
                                            PrimaryFrom, PrimaryTo, 
                                            ComparativeFrom, ComparativeTo,reportType));
        }
        #endregion

        #region  Data Access

        /// <summary>
        /// Marked serializable because the data portal may carry the criteria across a process
        /// boundary to where the fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public int LocationID;
            public string DeptID;
            public DateTime PrimaryFrom;
            public DateTime PrimaryTo;
            public DateTime ComparativeFrom;
            public DateTime ComparativeTo;
            public string ReportType;

            /// <summary>
            /// Copies each argument unchanged into its field; co and loc become CompanyID and
            /// LocationID.
            /// </summary>
            public FilterCriteria(int co, int loc, string deptId, DateTime primaryFrom, DateTime primaryTo, 
                                DateTime comparativeFrom, DateTime comparativeTo, string reportType)
            {
                this.CompanyID = co;
                this.LocationID = loc;
                this.DeptID = deptId;
                this.PrimaryFrom = primaryFrom;
                this.PrimaryTo = primaryTo;
                this.ComparativeFrom = comparativeFrom;
                this.ComparativeTo = comparativeTo;
                this.ReportType = reportType;
            }
        }

        /// <summary>
        /// Load all Gross Profit Report Lines
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Notifications are turned off while rows are added, so bound controls do not react to
            // each single Add; they are turned back on after the connection is closed.
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "ReportGrossProfit";
                // ADO.NET treats a timeout of 0 as no limit, so a long-running report query is
                // never cut off by the command.
                cm.CommandTimeout = 0;
                // Parameter names must match those of the procedure; DeptID is bound as
                // @DepartmentID and the four dates as the period bounds.
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@DepartmentID", criteria.DeptID);
                cm.Parameters.AddWithValue("@PrimaryPeriodFrom", criteria.PrimaryFrom);
                cm.Parameters.AddWithValue("@PrimaryPeriodTo", criteria.PrimaryTo);
                cm.Parameters.AddWithValue("@ComparativePeriodFrom", criteria.ComparativeFrom);
                cm.Parameters.AddWithValue("@ComparativePeriodTo", criteria.ComparativeTo);
                cm.Parameters.AddWithValue("@ReportType", criteria.ReportType);

                // SafeDataReader returns database nulls as default values such as 0 or an empty
                // string, so the field reads in GrossProfitReportLine never see DBNull.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one child, kept in the order the procedure returns the
                        // rows; a result with no rows leaves the list empty.
                        Add(GrossProfitReportLine.GetGrossProfitReportLine(dr));
                    }
                }
            }
        }
        /// <summary>
        /// Save all Child objects
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Deletes run first, then inserts and updates, all on the one open connection inside
            // one transaction, so a failure partway rolls back earlier statements.
            this.RaiseListChangedEvents = false;
            using (var ctx = new SqlConnection(Database.WinNetStarAppConnection))
            {
                ctx.Open();
                // DeletedList holds children removed from the list; each deletes its own row and
                // skips one that was never stored.
                foreach (var item in this.DeletedList)
                {
                    item.DeleteSelf(ctx);
                }

                // Clears the queue
                DeletedList.Clear();

                // Each remaining child is inserted if IsNew is set and updated otherwise; a child
                // with no pending changes returns without running a command.
                foreach (var item in this)
                {
                    if (item.IsNew)
                    {
                        item.Insert(ctx);
                    }
                    else
                    {
                        item.Update(ctx);
                    }
                }

            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
