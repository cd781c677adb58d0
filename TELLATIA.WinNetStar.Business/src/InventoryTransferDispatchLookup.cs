/*
 * Loads a read-only list of InventoryTransferDispatchItem rows for one company and location within
 * a date range, filtered by whether the documents are receipts. The static factory checks
 * CanGetObject, wraps the arguments in FilterCriteria and calls DataPortal.Fetch, which runs
 * DataPortal_Fetch; that opens a connection, and ExecuteFetch runs
 * GetInventoryTransferDispatchLookup and builds one item per row.
 */
namespace TELLATIA.WinNetStar.Business
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using Csla;
	using Csla.Data;
	
	[Serializable()]
	public class InventoryTransferDispatchLookup : ReadOnlyListBase<InventoryTransferDispatchLookup, InventoryTransferDispatchItem>
	{

		#region Factory Methods
		 
		/// <summary>
		/// Returns true without consulting the current user, so GetInventoryTransferDispatchLookup
		/// always gets past its check.
		/// </summary>
		public static bool CanGetObject()
		{
				return true;
		}

		private InventoryTransferDispatchLookup()
		{ /* require use of factory methods */ }

		public static InventoryTransferDispatchLookup GetInventoryTransferDispatchLookup(bool isreceipt, int companyid, int locationid, DateTime startdate, DateTime enddate)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a InventoryTransferDispatchLookup");

			// startdate and enddate become FromDate and ToDate; the criteria constructor takes
			// isreceipt first, then company, then location.
			return (InventoryTransferDispatchLookup)Csla.DataPortal.Fetch(new FilterCriteria(isreceipt, companyid, locationid, startdate, enddate));
		}


		#endregion


		#region Criteria

		[Serializable()]
		private class FilterCriteria
		{			
			public bool IsReceipt;
			public int LocationID;
			public int CompanyID;
			public DateTime FromDate;
			public DateTime ToDate;

			public FilterCriteria(bool isreceipt, int companyid, int locationid, DateTime fromdate, DateTime todate)
			{
				CompanyID = companyid;
				LocationID = locationid;
				FromDate = fromdate;
				ToDate = todate;
				IsReceipt = isreceipt;
			}
		}

		#endregion

		#region Data Access

		private void DataPortal_Fetch(FilterCriteria criteria)
		{

			// List-change events and read-only mode are switched off only while rows are added,
			// then restored after the connection closes.
			this.RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetInventoryTransferDispatchLookup";
				cm.CommandTimeout = 0;

				cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
				cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);
				cm.Parameters.AddWithValue("@IsReceipt", criteria.IsReceipt);


				// Each row is turned into an item by the internal factory while the reader is
				// positioned on it.
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(InventoryTransferDispatchItem.GetInventoryTransferDispatchItem(dr));
					}
				}
			}
		}

		#endregion

	}
}
