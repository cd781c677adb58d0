/*
 * Loads and saves a list of per-supplier statement rows for one company. GetSupplierStatementList
 * passes the company, the date range and two flags through the data portal to a stored procedure,
 * and each returned row becomes a child item. On save, removed items are deleted first. The rest
 * are then inserted or updated through the item's own methods, all on one open connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
	{
	[Serializable()]
    public class SupplierStatementList : BusinessListBase<SupplierStatementList, SupplierStatementListItem>
        {
        #region Authorization Rules

        /// <summary>
        /// All four checks return true, so the factory guards never throw.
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

        #region Factory Methods

        private SupplierStatementList()
            {
            /* require use of factory methods */
            }

        public static SupplierStatementList NewSupplierStatementList()
            {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a SupplierStatementList");
            // Built directly, without the data portal, so nothing is read.
            return new SupplierStatementList();
            }

        public static SupplierStatementList GetSupplierStatementList(int CompanyID, DateTime From, DateTime To, bool noactivity, bool nobalance)
            {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SupplierStatementList");
            // The two flags are passed to the stored procedure unchanged, and their effect is
            // decided there.
            return DataPortal.Fetch<SupplierStatementList> (new FilterCriteria(CompanyID, From, To, noactivity, nobalance));	
            }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
            {
            public int CompanyID;
            public DateTime FromDate;
            public DateTime ToDate;
            public bool NoActivity;
            public bool NoBalance;
			
			public FilterCriteria(int companyID, DateTime fromDate, DateTime toDate, bool noActivity, bool noBalance)
				{
                CompanyID = companyID;
                FromDate = fromDate;
                ToDate = toDate;
                NoActivity = noActivity;
                NoBalance = noBalance;
				}
            }

        private void DataPortal_Fetch(FilterCriteria criteria)
            {
			// List-changed events are held off while rows are added one by one, then turned back
			// on.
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
			using (SqlCommand command = cn.CreateCommand())
				{
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = 0;
                command.CommandText = "GetSupplierStatementList";
                command.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                command.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                command.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                command.Parameters.AddWithValue("@NoActivity", criteria.NoActivity);
                command.Parameters.AddWithValue("@NoBalance", criteria.NoBalance);

                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(command.ExecuteReader()))
					{
					while (dr.Read())
						{
                        // Each row becomes one child item, in the order the procedure returns
                        // them.
                        Add(SupplierStatementListItem.GetSupplierStatementListItem(dr));
						}
					}
				}
			}

        /// <summary>
        /// These commands run on the open connection without a transaction, so each item's write
        /// stands on its own.
        /// </summary>
        protected override void DataPortal_Update()
            {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                cn.Open();

                // Process deleted value(s)
                foreach (SupplierStatementListItem item in DeletedList)
                    item.DeleteSelf(cn);
                
                // Cleared after the deletes so they are not sent again on a later save.
                DeletedList.Clear();

                // Process any additions/changes
                foreach(SupplierStatementListItem item in this)
                    if (item.IsNew) item.Insert(cn);
                    else item.Update(cn);
                }
            RaiseListChangedEvents = true;
            }

        #endregion
        }
    }
