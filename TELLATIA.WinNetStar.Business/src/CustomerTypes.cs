/*
 * Loads customer types into a bindable list, either all of them or only the active ones, and
 * writes the list's changes back. GetCustomerTypes wraps the search type in a FilterCriteria. The
 * data portal passes it to DataPortal_Fetch, which opens the connection; ExecuteFetch then picks
 * the stored procedure and adds one child per row.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Editable root list of CustomerType. Saving deletes removed items first and then inserts or
	/// updates the rest, all on one connection.
	/// </summary>
	[Serializable]
	public class CustomerTypes : BusinessListBase<CustomerTypes, CustomerType>
	{
		#region Factory Methods

		protected override object AddNewCore()
		{
			CustomerType newCustomerType = CustomerType.NewCustomerType();
			this.Add(newCustomerType);
			return newCustomerType;
		}

		private CustomerTypes()
		{ /* require use of factory methods */ }

		public static CustomerTypes GetCustomerTypes(CustomFilterCriteria.SearchTypesEnum SearchType)
		{
			return DataPortal.Fetch<CustomerTypes>(new FilterCriteria(SearchType));
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Off during loading so bound controls are not refreshed once per row.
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
				cm.CommandTimeout = 0;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				// Only GetActive and GetAll set a procedure name. Any other search type leaves
				// CommandText unset when ExecuteReader runs.
				switch (criteria.SearchType)
				{
					case CustomFilterCriteria.SearchTypesEnum.GetActive:
						cm.CommandText = "GetCustomerTypes_Active";
						break;
					case CustomFilterCriteria.SearchTypesEnum.GetAll:
						cm.CommandText = "GetCustomerTypes";
						break;
				}

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						Add(CustomerType.GetCustomerType(dr));
					}
				}
			}
		}

		#region Update

		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Deletions go first, and the deleted list is cleared afterwards so the next save
				// does not repeat them.
				foreach (CustomerType item in DeletedList)
				{
					item.DeleteSelf(cn);
				}
				DeletedList.Clear();
				foreach (CustomerType item in this)
				{
					// New children are inserted and all others updated, each on the same open
					// connection.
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

		#endregion

		#region Criteria Classes

		[Serializable]
		private class FilterCriteria
		{
			public CustomFilterCriteria.SearchTypesEnum SearchType;

			public FilterCriteria(CustomFilterCriteria.SearchTypesEnum SearchType)
			{
				this.SearchType = SearchType;
			}
		}

		#endregion
	}
}
