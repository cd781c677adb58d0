/*
 * Read-only list of monthly sales history rows for a product or a product detail between two
 * dates. Both factories build the same FilterCriteria with the other id left at 0. ExecuteFetch
 * picks the stored procedure by whether ProductDetailID is nonzero and turns each returned row
 * into a SalesHistoryItem.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Csla;
using Csla.Data;
using Another = Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// SalesHistory (read only list).<br/>
	/// This is a generated <see cref="SalesHistory"/> business object.
	/// </summary>
	/// <remarks>
	/// This class is a collection of <see cref="SalesHistoryItem"/> objects.
	/// </remarks>
	[Serializable()]
	public class SalesHistory : ReadOnlyListBase<SalesHistory, SalesHistoryItem>
	{
		#region Factory Methods

		private SalesHistory() 
		{ /* Require use of factory methods */ }

		public static SalesHistory GetSalesHistory(Int32 productid, DateTime startdate, DateTime enddate)
		{
			return DataPortal.Fetch<SalesHistory>(new FilterCriteria(productid, 0, startdate, enddate));
		}

		/// <summary>
		/// ProductMetric uses this; passing 0 as the product id lets the detail id choose the
		/// detail procedure.
		/// </summary>
		public static SalesHistory GetSalesHistoryDetail(Int32 productdetailid, DateTime startdate, DateTime enddate)
		{
			return DataPortal.Fetch<SalesHistory>(new FilterCriteria(0, productdetailid, startdate, enddate));
		}
		#endregion

		#region Data Access

		/// <summary>
		/// Serializable so the data portal can carry it to DataPortal_Fetch.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int ProductID;
			public int ProductDetailID;
			public DateTime StartDate;
			public DateTime EndDate;

			public FilterCriteria(Int32 productid, Int32 productdetailid, DateTime startdate, DateTime enddate)
			{
				this.ProductID = productid;
				this.ProductDetailID = productdetailid;
				this.StartDate = startdate;
				this.EndDate = enddate;
			}
		}


		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// The list is read-only once loaded, so it is unlocked for the Adds below. Change
			// events are off so bound controls aren't notified for each row, and both settings are
			// restored afterwards.
			this.RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				this.ExecuteFetch(cn, criteria);
			}
			IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;

				// Zero means the command never times out.
				cm.CommandTimeout = 0;
				// A nonzero detail id takes precedence; with both ids at 0, the product procedure
				// runs with product 0.
				if (criteria.ProductDetailID != 0)
				{
					cm.CommandText = "GetSalesHistoryDetail";
					cm.Parameters.AddWithValue("@ProductDetail_ID", criteria.ProductDetailID);
					cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
					cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
				}
				else
				{
					cm.CommandText = "GetSalesHistory";
					cm.Parameters.AddWithValue("@Product_ID", criteria.ProductID);
					cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
					cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
				}
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(SalesHistoryItem.GetSalesHistoryItem(dr));
					}
				}
			}
		}

		#endregion
	}
}
