/*
 * Keeps an editable list of a company's accounting close entries. Each entry is an AccountingClose
 * child. The list is filled from one of two stored procedures, depending on whether a transaction
 * date was given. Callers can ask whether a completed hard close exists for a period, and
 * UpdateSoftClose drops the soft close entry once a completed hard close reaches its period.
 * Saving goes through DataPortal_Update, which deletes removed entries and then inserts new ones
 * or updates existing ones over one open connection. The remaining methods pass straight through
 * to FiscalPeriods or run a parameterless stored procedure on their own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class AccountingCloses : BusinessListBase<AccountingCloses, AccountingClose>
    {
        #region Business Methods
        /// <summary>
        /// Matches on an exact PeriodToDate, time included. The search ends at the first hard close
        /// for that period. It returns true only when that entry has a CloseDate set, and false
        /// when that date is still DateTime.MinValue, without looking at later entries.
        /// </summary>
        public Boolean FindHardCloseByDate(DateTime period)
        {

            Boolean Found = false;
            foreach (AccountingClose close in this)
            {
                if ((close.PeriodToDate == period) & (close.CloseType == "Hard"))
                {
                    if ((close.CloseDate == DateTime.MinValue) == false)
                    {
	                    Found = true;
	                    break;
                    }
                    break;
                }
            }
            return Found;
        }
	    #endregion

        #region Factory Methods

        /// <summary>
        /// Runs when data binding asks for a new row. The child comes from
        /// AccountingClose.NewAccountingClose and is appended to the list before it is handed back.
        /// </summary>
        protected override object AddNewCore()
        {

            AccountingClose acctclose = AccountingClose.NewAccountingClose();
            Add(acctclose);
            return acctclose;
        }

        private AccountingCloses()
        { /* require use of factory methods */ }

        public static AccountingCloses NewAccountingCloses()
        {
            return new AccountingCloses();
        }

        /// <summary>
        /// A MinValue date in the criteria is what makes ExecuteFetch choose the company-only
        /// procedure.
        /// </summary>
        public static AccountingCloses GetAccountingCloses(Int32 CompanyID)
        {
	        return DataPortal.Fetch<AccountingCloses>(new FilterCriteria(CompanyID, DateTime.MinValue));
        }

        public static AccountingCloses GetAccountingCloses(Int32 CompanyID, DateTime TransactionDate)
        {
	        return DataPortal.Fetch<AccountingCloses>(new FilterCriteria(CompanyID, TransactionDate));
        }

        /// <summary>
        /// Only the first soft close in list order is considered. Example: a soft close ending 31
        /// March and a hard close ending 30 April with a close date set give 30 April &gt;= 31
        /// March, so the soft entry is removed. With no soft entry, SoftIdx stays -1 and nothing
        /// changes.
        /// </summary>
        public void UpdateSoftClose()
        {

            DateTime SoftDate = DateTime.MinValue;
            Int32 SoftIdx = -1;
            foreach (AccountingClose close in this)
            {
	            if (close.CloseType == "Soft")
	            {
	                SoftDate = close.PeriodToDate;
	                SoftIdx = this.IndexOf(close);
	                break;
	            }
            }
            foreach (AccountingClose close in this)
            {
	            if ((close.CloseType == "Hard") & (close.PeriodToDate >= SoftDate) & (close.CloseDate != DateTime.MinValue) & (SoftIdx != -1))
	            {
                    // On a CSLA BusinessListBase, RemoveItem moves the child into DeletedList, so
                    // the soft close is deleted from the database at the next save. The break is
                    // required because changing the list while the foreach enumerator is active
                    // would make the next iteration throw.
                    this.RemoveItem(SoftIdx);
                    break;
	            }
            }
            return;

        }
        /// <summary>
        /// Opens its own connection, independent of this list's contents, and runs the stored
        /// procedure with no parameters. CommandTimeout 0 removes the time limit on that call.
        /// </summary>
        public void UpdateCustomerBalances()
        {
	        string ConnectionString= Database.WinNetStarAppConnection;
	        using (SqlConnection objConnection = new SqlConnection())
	        {
	            objConnection.ConnectionString = ConnectionString;
	            objConnection.Open();
	            using (SqlCommand cm = objConnection.CreateCommand())
	            {
	                cm.CommandType = CommandType.StoredProcedure;
	                cm.CommandTimeout = 0;
	                cm.CommandText = "procname";
	                cm.ExecuteNonQuery();
	            }
	        }
            return;
        }
	    /// <summary>
	    /// Both period-creation methods leave the list untouched and only delegate to
	    /// FiscalPeriods, so this list does not reflect any periods they create.
	    /// </summary>
	    public void CreatePeriodsForCurrentFiscalYear(Int32 CompanyID, string CompanyStartDate, Int32 FiscalPeriodEndingMonth)
	    {
		    FiscalPeriods.CreateFiscalPeriods(CompanyID, CompanyStartDate, FiscalPeriodEndingMonth);
            return;
	    }

	    public void CreatePeriodsForNextFiscalYear(Int32 CompanyID, Int32 PeriodNumber, DateTime PeriodToDate)
	    {
	    FiscalPeriods.CreatePeriodsForNextFiscalYear(CompanyID, PeriodNumber, PeriodToDate);
        return;
	    }

        public DateTime GetAccountingStartDate(Int32 CompanyID)
        {
	        return FiscalPeriods.GetTransactionStartDate(CompanyID);
        }

        public DateTime GetAccountingSoftCloseThruDate(Int32 CompanyID)
        {
	        return FiscalPeriods.GetAccountingSoftCloseThruDate(CompanyID);
        }
        /// <summary>
        /// List change notifications are off while rows are added, so bound controls are not
        /// refreshed once per row. They are turned back on after the connection closes.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
	        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
		    {
		        cn.Open();
                ExecuteFetch(cn, criteria);		      
		    }
		    RaiseListChangedEvents = true;
        }

		#endregion

		#region Data Access

	    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
	        using (SqlCommand cm = cn.CreateCommand())
	        {
	            cm.CommandType = CommandType.StoredProcedure;
	            cm.CommandTimeout = 0;
	            // DateTime.MinValue marks the date as absent and selects the company-only
	            // procedure. Any other date adds @TransactionDate and uses the filtered procedure.
	            if (criteria.TransactionDate == DateTime.MinValue)
	            {
	                cm.CommandText = "GetAccountingClosesByCompany_ID";
	                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyID);
	            }
	            else
	            {
					cm.CommandText = "GetAccountingClosesByCompany_IDandDate";
                    cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@TransactionDate", criteria.TransactionDate);
	            }
	            using (SafeDataReader rdr = new SafeDataReader(cm.ExecuteReader()))
	            {
	                while (rdr.Read())
	                {
	                    this.Add(AccountingClose.GetAccountingClose(rdr));
	                }
	            }
	        }
	    }
        /// <summary>
        /// Deletions run first. Then each remaining child is inserted or updated according to its
        /// IsNew flag, and every call shares the single connection opened here.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // update (thus deleting) any deleted child objects
                foreach (AccountingClose item in DeletedList)
                    item.DeleteSelf(cn);
                // now that they are deleted, remove them from memory too
                DeletedList.Clear();
                // add/update any current child objects
                foreach (AccountingClose item in this)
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
            RaiseListChangedEvents = true;
        }


        #endregion

        #region Nested FilterCriteria Class

        /// <summary>
        /// Serializable so the criteria can travel through the DataPortal to wherever
        /// DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
	        public Int32 CompanyID;
	        public DateTime TransactionDate;
            public FilterCriteria(Int32 CompanyID, DateTime TransactionDate)
            {
	            this.CompanyID = CompanyID;
	            this.TransactionDate = TransactionDate;
            }
        }


        #endregion
    }

}
