/*
 * Loads a read-only list of ProductAsOfItem rows that match a set of filters. GetProductAsOfList
 * checks CanGetObject, packs the filters into a FilterCriteria and hands it to DataPortal.Fetch,
 * which calls DataPortal_Fetch. DataPortal_Fetch opens a connection, runs the GetProductAsOfList
 * stored procedure through ExecuteFetch and adds one item per returned row. The list can be
 * written to only while it is being filled.
 */
using System;
using System.Security;
using System.Security.Principal;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ProductAsOfList : ReadOnlyListBase<ProductAsOfList, ProductAsOfItem>
	{
		#region Client-Side Business Rules
		
		#endregion
		
		#region Authorization Rules
		
		public static bool CanGetObject()
		{
			// Returns true for every caller, so the security check in GetProductAsOfList lets all
			// requests through.
			return true;
		}
		#endregion
		
		#region Factory Methods
		
		private ProductAsOfList() {}
       
		public static ProductAsOfList GetProductAsOfList(
			DateTime startdate, 
			DateTime enddate, 
			int locationid, 
			int pricebookid, 
			string partnumber, 
			int oemvendorid, 
			string oemdivision, 
			string description, 
			int categoryid, 
			int groupid, 
			int classid)
		{	
			if (!ProductAsOfList.CanGetObject())
			{
				throw new System.Security.SecurityException("User not authorized to view a ProductAsOfList");
			}
			
			return DataPortal.Fetch<ProductAsOfList>(new FilterCriteria(
				startdate, 
				enddate, 
				locationid, 
				pricebookid, 
				partnumber, 
				oemvendorid, 
				oemdivision, 
				description, 
				categoryid, 
				groupid, 
				classid));
		}
		
		#endregion
		
		#region Data Access Portal
				
		// called to load data from a filter
		[Serializable()]
		private class FilterCriteria
		{
			public DateTime StartDate;
			public DateTime EndDate;
			public int LocationID;
			public int PriceBookID;
			public string PartNumber = string.Empty;
			public int OEMVendorID;
			public string OEMDivision = string.Empty;
			public string Description = string.Empty;
			public int CategoryID;
			public int GroupID;
			public int ClassID;

			public FilterCriteria(
				DateTime startdate, 
				DateTime enddate, 
				int locationid, 
				int pricebookid, 
				string partnumber, 
				int oemvendorid, 
				string oemdivision, 
				string description, 
				int categoryid, 
				int groupid, 
				int classid)
			{
				this.StartDate = startdate;
				this.EndDate = enddate;
				this.LocationID = locationid;
				this.PriceBookID = pricebookid;
				// Part number and description become % wildcard patterns: each * becomes % and a
				// trailing % is added, so "AB*12" becomes "AB%12%". Blank or whitespace-only input
				// keeps string.Empty, and a null argument throws at Trim. The untrimmed text is
				// used, so " AB" becomes " AB%".
				if (partnumber.Trim().Length > 0)
					this.PartNumber = partnumber.Replace('*', '%') + "%";
				this.OEMVendorID = oemvendorid;
				// OEMDivision is passed through unchanged, with no wildcard handling.
				this.OEMDivision = oemdivision;
				if (description.Trim().Length > 0)
					this.Description = description.Replace('*', '%') + "%";
				this.CategoryID = categoryid;
				this.GroupID = groupid;
				this.ClassID = classid;
				
			}
		}
		
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Events are suppressed so that each Add does not raise ListChanged. IsReadOnly is
			// lifted because the read-only list rejects Add otherwise. Both settings are restored
			// once loading finishes.
			this.RaiseListChangedEvents = false;
			this.IsReadOnly = false;

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				this.ExecuteFetch(cn, criteria);
			}						
			this.IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}
		
		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetProductAsOfList";
				cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
				cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				cm.Parameters.AddWithValue("@PriceBookID", criteria.PriceBookID);
				cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
				cm.Parameters.AddWithValue("@OEMVendorID", criteria.OEMVendorID);
				cm.Parameters.AddWithValue("@OEMDivision", criteria.OEMDivision);
				cm.Parameters.AddWithValue("@Description", criteria.Description);
				cm.Parameters.AddWithValue("@CategoryID", criteria.CategoryID);
				cm.Parameters.AddWithValue("@GroupID", criteria.GroupID);
				cm.Parameters.AddWithValue("@ClassID", criteria.ClassID);

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						// Each row becomes an item through the item's own factory, so the column
						// mapping lives in ProductAsOfItem.FetchObject.
						this.Add(ProductAsOfItem.GetProductAsOfItem(dr));
					}
				}
			}
		}
								
		#endregion
	}
}
