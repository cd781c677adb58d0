/*
 * Loads a company's statement lines from the GetStatementList procedure for a date range and three
 * filter flags, and saves edited lines back. GetStatementList passes a FilterCriteria through the
 * CSLA DataPortal, whose fetch opens one connection and adds a StatementListItem for each returned
 * row. On save, removed items are deleted first, and then each remaining item is inserted or
 * updated on the same connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Core;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class StatementList : BusinessListBase<StatementList, StatementListItem>
    {
        #region Authorization Rules

        /// <summary>
        /// Each permission check returns true, so the security exceptions in the factory methods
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

        #region Constructors
        /// <summary>
        /// Private so that lists are created only through the factories or the data portal.
        /// </summary>
        private StatementList() { /* require use of factory method */ }
        #endregion

        #region Factory Methods
        public static StatementList NewStatementList()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a StatementList");
            return new StatementList();
        }

        public static StatementList GetStatementList(int CompanyID, DateTime From, DateTime To, Boolean noactivity, Boolean nobalance, Boolean nocreditbalance)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a StatementList");

            // DataPortal.Fetch creates the list and calls DataPortal_Fetch with these criteria.
            return DataPortal.Fetch<StatementList>(new FilterCriteria(CompanyID, From, To, noactivity, nobalance, nocreditbalance));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the criteria can cross the data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime FromDate;
            public DateTime ToDate;
            public Boolean NoActivity;
            public Boolean NoBalance;
            public Boolean NoCreditBalance;

            public FilterCriteria(int companyID, DateTime fromDate, DateTime toDate, Boolean noActivity, Boolean noBalance, Boolean noCreditBalance)
            {
                CompanyID = companyID;
                FromDate = fromDate;
                ToDate = toDate;
                NoActivity = noActivity;
                NoBalance = noBalance;
                NoCreditBalance = noCreditBalance;
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are off while loading, so bound controls are not notified once
            // per added row; they are turned back on after the connection closes.
            RaiseListChangedEvents = false;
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
                cm.CommandTimeout = 0;
                cm.CommandText = "GetStatementList";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                cm.Parameters.AddWithValue("@NoActivity", criteria.NoActivity);
                cm.Parameters.AddWithValue("@NoBalance", criteria.NoBalance);
                cm.Parameters.AddWithValue("@NoCreditBalance", criteria.NoCreditBalance);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes one item through StatementListItem's factory, in the order
                    // the procedure returns the rows.
                    while (dr.Read())
                        Add(StatementListItem.GetStatementListItem(dr));
                }
            }
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before inserts and updates, all on one open connection.
                foreach (StatementListItem obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Cleared so that a later save does not delete the same items again.
                DeletedList.Clear();

                foreach (StatementListItem statementListItem in this)
                {
                    // IsNew sends unsaved items to Insert and loaded ones to Update.
                    if (statementListItem.IsNew)
                        statementListItem.Insert(cn);
                    else
                        statementListItem.Update(cn);
                }


            }
            RaiseListChangedEvents = true;
        }
        #endregion

    }
}
