/*
 * Fetches payment term types as a CSLA root list through the DataPortal. GetPaymentTermTypes wraps
 * the search type in FilterCriteria, and DataPortal_Fetch opens a connection and hands it to
 * ExecuteFetch. ExecuteFetch picks the stored procedure for that search type and adds one
 * PaymentTermType per returned row.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Editable root list of PaymentTermType. Saving deletes removed items first and then inserts or
	/// updates the rest, all on one connection.
	/// </summary>
	[Serializable]
	public class PaymentTermTypes : BusinessListBase<PaymentTermTypes, PaymentTermType>
	{
		#region Factory Methods

		protected override object AddNewCore()
		{
			PaymentTermType newPaymentTermType = PaymentTermType.NewPaymentTermType();
			this.Add(newPaymentTermType);
			return newPaymentTermType;
		}

		/// <summary>
		/// Private, so instances come only from the factory method and the data portal.
		/// </summary>
		private PaymentTermTypes()
		{ /* require use of factory methods */ }

		public static PaymentTermTypes GetPaymentTermTypes(CustomFilterCriteria.SearchTypesEnum SearchType)
		{
			return DataPortal.Fetch<PaymentTermTypes>(new FilterCriteria(SearchType));
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Events are turned off while rows are added, so bound views are not notified once per
			// item.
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
				// GetActive and GetAll each map to their own procedure. Any other value leaves
				// CommandText empty, and ExecuteReader then throws.
				switch (criteria.SearchType)
				{
					case CustomFilterCriteria.SearchTypesEnum.GetActive:
						cm.CommandText = "GetPaymentTermTypes_Active";
						break;
					case CustomFilterCriteria.SearchTypesEnum.GetAll:
						cm.CommandText = "GetPaymentTermTypes";
						break;
				}

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						Add(PaymentTermType.GetPaymentTermType(dr));
					}
				}
			}
		}

		#region Update

		/// <summary>
		/// No transaction is opened here, so each item's procedure commits on its own. If one call
		/// fails, the deletes and writes made before it remain in the database.
		/// </summary>
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Removed items are deleted first. DeletedList is then cleared so the same rows
				// are not deleted again on the next save.
				foreach (PaymentTermType item in DeletedList)
				{
					item.DeleteSelf(cn);
				}
				DeletedList.Clear();
				foreach (PaymentTermType item in this)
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
			this.RaiseListChangedEvents = true;
		}

		#endregion

		#endregion

		#region Criteria Classes

		/// <summary>
		/// Marked Serializable so the criteria can be passed through the data portal to
		/// DataPortal_Fetch.
		/// </summary>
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
