/*
 * Loads the closing issues for one company and closing date from the ExistsClosingIssues stored
 * procedure, and reports whether any of them is a general-ledger imbalance. GetClosingIssues sends
 * a FilterCriteria through the CSLA DataPortal, which calls DataPortal_Fetch. That method opens a
 * connection and ExecuteFetch turns each returned row into a ClosingIssue.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ClosingIssues : ReadOnlyListBase<ClosingIssues, ClosingIssue>
    {
        /// <summary>
        /// True when any item's ErrorState contains the exact, case-sensitive phrase "General
        /// Ledger Out Of Balance". An empty list returns false.
        /// </summary>
        public bool GLOutOfBalance()
        {
            foreach (ClosingIssue item in this)
            {
                if (item.ErrorState.Contains("General Ledger Out Of Balance"))
                    return true;
            }
            return false;
        }

        #region factory methods

        private ClosingIssues()
        { }

        /// <summary>
        /// The company id and closing date are packed into FilterCriteria; the DataPortal matches
        /// that type to DataPortal_Fetch.
        /// </summary>
        public static ClosingIssues GetClosingIssues(int CompanyID, System.DateTime ClosingDate)
        {
            return DataPortal.Fetch<ClosingIssues>(new FilterCriteria(CompanyID, ClosingDate));
        }

        #endregion

        #region sync criteria weirdness

        [Serializable()]
        private class FilterCriteria
        {
            public int companyid;
            public DateTime closingdate;

            public FilterCriteria(int CompanyID, DateTime ClosingDate)
            {
                this.companyid = CompanyID;
                this.closingdate = ClosingDate;
            }
        }

        #endregion

        #region csla data & methods

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // IsReadOnly is lifted so Add works, and list-changed events are off so adding rows
            // raises no event per row. Both are restored after the connection is disposed.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;

                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "ExistsClosingIssues";
                cm.Parameters.AddWithValue("@CompanyID", criteria.companyid);
                cm.Parameters.AddWithValue("@ClosingDate", criteria.closingdate);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(ClosingIssue.GetClosingIssue(dr));
                    }
                }
            }
        }

        #endregion
    }
}
