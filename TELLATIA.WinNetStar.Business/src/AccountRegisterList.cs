/*
 * Loads the account register for a GL account over a date range as a read-only list.
 * GetAccountRegisterList packs its arguments into FilterCriteria and hands them to the CSLA
 * DataPortal, which calls DataPortal_Fetch. DataPortal_Fetch opens a connection, and ExecuteFetch
 * runs the GetAccountRegister stored procedure and adds one AccountRegister per returned row.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class AccountRegisterList :
      ReadOnlyListBase<AccountRegisterList, AccountRegister>
    {
        #region Factory Methods
        private AccountRegisterList()
        {
            /* require use of factory methods */
        }


        public static AccountRegisterList GetAccountRegisterList(int GLAccID, DateTime Start, DateTime End, int FPME, int CompanyID, bool unreconly)
        {
            return DataPortal.Fetch<AccountRegisterList>(new FilterCriteria(GLAccID, Start, End, FPME, CompanyID, unreconly));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the DataPortal can carry the criteria to wherever the fetch runs. The
        /// DataPortal chooses DataPortal_Fetch by matching this parameter type.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int GLAccountID;
            public DateTime StartDate;
            public DateTime EndDate;
            public int FPME;
            public int CompanyID;
            public bool UnRecOnly;
            public FilterCriteria(int glAccountID, DateTime startDate, DateTime endDate, int fpme, int companyID, bool unreconly)
            {
                GLAccountID = glAccountID;
                StartDate = startDate;
                EndDate = endDate;
                FPME = fpme;
                CompanyID = companyID;
                UnRecOnly = unreconly;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events stay off, and the read-only lock stays lifted, only while rows
            // are added. Binding clients therefore get one finished list instead of one event per
            // row.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {

                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of zero lets the procedure run without limit instead of failing after
                // the ADO.NET default of 30 seconds.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetAccountRegister";
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                cm.Parameters.AddWithValue("@GLAccountID", criteria.GLAccountID);
                cm.Parameters.AddWithValue("@FPME", criteria.FPME);
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyID);
                // Each parameter name must match the procedure's. AddWithValue sends UnRecOnly as
                // a bit, and the dates and IDs go through unchanged.
                cm.Parameters.AddWithValue("@UnRecOnly", criteria.UnRecOnly);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are added in the order the procedure returns them; no rows gives an
                        // empty list.
                        Add(AccountRegister.GetAccountRegister(dr));
                    }
                }
            }
        }
        #endregion
    }
}
