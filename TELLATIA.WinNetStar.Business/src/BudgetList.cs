/*
 * Loads and saves one company's list of Budget children through the CSLA data portal.
 * GetBudgetList sends the company ID in a criteria object to DataPortal_Fetch, which adds one
 * Budget for each row the stored procedure returns. DataPortal_Update works on one shared
 * connection inside a transaction scope. It first deletes the removed children, then inserts the
 * new ones and updates the existing ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class BudgetList : BusinessListBase<BudgetList,Budget>
	{

		#region Factory Methods

		/// <summary>
		/// Runs when data binding asks the list for a new row. The new Budget is added before it is
		/// returned, so the caller edits the list's own item.
		/// </summary>
		protected override object AddNewCore()
		{
			Budget item = Budget.NewBudget();
			Add(item);
			return item;
		}

		private BudgetList()
		{
			// Force use of Factory Methods
		}
		
		public static BudgetList NewBudgetList()
		{
			return new BudgetList();
		}

		public static BudgetList GetBudgetList(int CompanyID)
		{
			FilterCriteria criteria = new FilterCriteria(CompanyID);
			return DataPortal.Fetch<BudgetList>(criteria);
		}
		#endregion

		#region Data Access

		// called to retrieve data
		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Turning off list-changed events while rows are added avoids one notification per
			// row. Events are turned back on after the connection closes.
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn,criteria);
			}
			RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn,FilterCriteria criteria)
		{
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the stored procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetBudgetsByCompanyID";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

				using (SafeDataReader sdr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (sdr.Read())
					{
						Add(Budget.GetBudget(sdr));
					}
				}
			}
		}


		// called to handle updates
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Delete all deleted items
                foreach (Budget item in DeletedList)
                    item.DeleteSelf(cn);
                // Clearing the deleted list after the deletes stops a later save from deleting the
                // same rows again.
                DeletedList.Clear();

                // Add/Update any current items
                foreach (Budget item in this)
                {
                    if (item.IsNew)
                        item.Insert(cn,this);
                    else 
                        item.Update(cn,this);
                }
            }

			RaiseListChangedEvents = true;
		}

		#endregion

		#region Nested Class Filter Criteria

		[Serializable]
		private class FilterCriteria
		{
			public int CompanyID;
			public FilterCriteria(int companyid)
			{
				CompanyID = companyid;
			}

		}
		#endregion

	}
}
