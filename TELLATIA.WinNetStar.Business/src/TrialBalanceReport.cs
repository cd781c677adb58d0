using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// TrialBalanceReport (editable root list).<br/>
    /// An item of type <see cref="TrialBalanceReportLine"/> is the child class.
    /// </summary>
    [Serializable()]
    public class TrialBalanceReport : BusinessListBase<TrialBalanceReport, TrialBalanceReportLine>
    {
        #region Authorization Rules

        /// <summary>
        /// Every permission check returns true, so the security exceptions in the factory methods
        /// are never thrown.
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

        #region Criteria

        #region Filter Criteria

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// 1 selects the as-of trial balance and 2 the mapped one; each constructor sets Mode,
            /// and ExecuteFetch switches on it.
            /// </summary>
            public int Mode;

            public int CompanyID;

            public int COAMapID;

            public DateTime Date;

            public DateTime Date2;

            public bool SortByType;

            public FilterCriteria(int co, DateTime date, bool sortByType)
            {
                Mode = 1;
                CompanyID = co;
                Date = date;
                SortByType = sortByType;
            }

            public FilterCriteria(int co, int coa, DateTime fromDate, DateTime toDate)
            {
                Mode = 2;
                CompanyID = co;
                COAMapID = coa;
                // In mode 2, Date holds the start of the range and Date2 the end.
                Date = fromDate;
                Date2 = toDate;
            }
        }

        #endregion
        #endregion

        #region Factory Methods

        private TrialBalanceReport()
        { /* require use of factory methods */ }

        public static TrialBalanceReport NewTrialBalanceReport()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a TrialBalanceReport");
            return new TrialBalanceReport();
        }

        /// <summary>
        /// Gets a list of TrialBalanceReport objects summed up
        /// </summary>
        /// <returns>Default mode is sorted by GL account type</returns>
        public static TrialBalanceReport GetTrialBalanceReport(int CompanyID, DateTime AsOfDate, bool SortByType)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a TrialBalanceReport");

            return DataPortal.Fetch<TrialBalanceReport>(new FilterCriteria(CompanyID, AsOfDate, SortByType));
        }

        /// <summary>
        /// Gets a list of TrialBalanceReport objects summed up and mapped using the criteria of a COA Map
        /// </summary>
        /// <returns>Default mode is sorted by mapping description</returns>
        public static TrialBalanceReport GetMappedTrialBalanceReport(int CompanyID, int COAMapID, DateTime FromDate, DateTime ToDate)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a TrialBalanceReport");

            return DataPortal.Fetch<TrialBalanceReport>(new FilterCriteria(CompanyID, COAMapID, FromDate, ToDate));
        }

        /// <summary>
        /// Makes a clone of the TrialBalanceReport, and removes the summary rows
        /// </summary>
        /// <returns></returns>
        public TrialBalanceReport CreateDetailList(bool IncludeZeroBalanceAccounts)
        {
            // Works on a clone, so removing rows leaves the cached report as it was.
            TrialBalanceReport tbrl = base.Clone();

            // Goes backward so that RemoveAt does not move rows that have not been checked yet.
            for (int i = tbrl.Count - 1; i >= 0; i--)
            {
                if (tbrl[i].IsControl)
                {
                    tbrl.RemoveAt(i);

                    continue;
                }

                //No balance and no control accounts
                if (tbrl[i].Balance == 0 && !IncludeZeroBalanceAccounts)
                {
                    tbrl.RemoveAt(i);

                    continue;
                }

                //Zero balance accounts and if the account is inactivated
                if (tbrl[i].Balance == 0 && IncludeZeroBalanceAccounts && tbrl[i].Inactive)
                {
                    tbrl.RemoveAt(i);

                    continue;
                }
            }

            return tbrl;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The DataPortal.Fetch method fills an editable root collection. While every other collection inherits from readonly root list, this handles editable rows for caching the data
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                ExecuteFetch(cn, criteria);
            }

            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the report procedures run with no time limit.
                cm.CommandTimeout = 0;

                // A Mode other than 1 or 2 leaves CommandText unset, so ExecuteReader fails.
                switch (criteria.Mode)
                {
                    case 1:
                        cm.CommandText = "ReportTrialBalance";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@AsOfDate", criteria.Date);
                        cm.Parameters.AddWithValue("@GroupByAccountType", criteria.SortByType);
                        break;
                    case 2:
                        cm.CommandText = "ReportMappedTrialBalance";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@COAMapID", criteria.COAMapID);
                        cm.Parameters.AddWithValue("@FromDate", criteria.Date);
                        cm.Parameters.AddWithValue("@ToDate", criteria.Date2);
                        break;
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(TrialBalanceReportLine.GetTrialBalanceReportLine(dr));
                    }
                }

            }

        }

        /// <summary>
        /// Here we have to manually handle updates as well because we are an editable root collection
        /// which behaves like an object, and not an editable root list which acts like a smart collection
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                //First, delete objects
                foreach (TrialBalanceReportLine item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                DeletedList.Clear();
                //Then, add and update
                foreach (TrialBalanceReportLine item in this)
                {
                    // New rows are inserted and all others updated, whether or not they changed.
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
