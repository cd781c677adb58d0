/*
 * Loads a read-only list of customer order items that match a set of filters, using one stored
 * procedure call. The public factory packs the filters into a FilterCriteria, and the CSLA data
 * portal passes it to DataPortal_Fetch, which opens the connection and hands off to ExecuteFetch.
 * The procedure returns two result sets. The first becomes the list's items, and the second holds
 * child rows that LoadChildren attaches to their parent item by order ID. The list is unlocked,
 * with its change events muted, only while it fills.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class CustomerOrderLookup : ReadOnlyListBase<CustomerOrderLookup, CustomerOrderItem>
	{
		#region Factory Methods

		public static CustomerOrderLookup GetCustomerOrderLookup(int locationid, string customer, string supplier, int orderstatus, int pricebook, int oemvendor,
			string partnumber, string ordertype, DateTime fromdate, DateTime todate)
		{
			return DataPortal.Fetch<CustomerOrderLookup>(new FilterCriteria(locationid, customer, supplier, orderstatus, pricebook, oemvendor,
				partnumber, ordertype, fromdate, todate));
		}

		private CustomerOrderLookup()
		{
		}

		/// <summary>
		/// Linear search over the loaded items, so attaching children costs one scan per child row;
		/// returns null when no item has the ID.
		/// </summary>
		private CustomerOrderItem FindById(Guid id)
		{
			foreach (CustomerOrderItem coi in this)
			{
				if (coi.CustomerorderId == id)
				{
					return coi;
				}
			}

			return null;
		}

		/// <summary>
		/// Must run after the first result set has been read to its end, because NextResult moves
		/// the reader to the second set; each child row's CustomerOrder_ID picks the parent, which
		/// then reads the rest of the row.
		/// </summary>
		private void LoadChildren(SafeDataReader dr)
		{
			dr.NextResult();
			while (dr.Read())
			{
				FindById(dr.GetGuid("CustomerOrder_ID")).LoadChild(dr);
			}
		}

		#endregion

		#region Data Access

		[Serializable()]
		private class FilterCriteria
		{
			public int LocationID;
			public string Customer = string.Empty;
			public string Supplier = string.Empty;
			public int OrderStatus;
			public int Pricebook;
			public int OEMVendor;
			public string PartNumber = string.Empty;
			public string OrderType = string.Empty;
			public DateTime FromDate = DateTime.MinValue;
			public DateTime ToDate = DateTime.MinValue;

			public FilterCriteria(int locationid, string customer, string supplier, int orderstatus, int pricebook, int oemvendor,
				string partnumber, string ordertype, DateTime fromdate, DateTime todate)
			{
				LocationID = locationid;
				Customer = customer;
				Supplier = supplier;
				OrderStatus = orderstatus;
				Pricebook = pricebook;
				OEMVendor = oemvendor;
				PartNumber = partnumber;
				OrderType = ordertype;
				FromDate = fromdate;
				ToDate = todate;
			}
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Mutes list-changed events and lifts the read-only lock so Add can fill the list
			// without a notification per item; both are restored after the connection closes.
			RaiseListChangedEvents = false;
			IsReadOnly = false;

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}

			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				// A timeout of 0 lets the procedure run with no time limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "GetCustomerOrderLookup";

				// Turns the user's * wildcards into % and appends a trailing %, so "AB*9" is sent
				// as "AB%9%"; an empty filter is sent unchanged. The criteria object itself is
				// rewritten, and Supplier and OrderType get no such conversion.
				if (criteria.Customer.Length > 0)
				{
					criteria.Customer = criteria.Customer.Replace('*', '%') + '%';
				}

				if (criteria.PartNumber.Length > 0)
				{
					criteria.PartNumber = criteria.PartNumber.Replace('*', '%') + '%';
				}

				cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
				cm.Parameters.AddWithValue("@Customer", criteria.Customer);
				cm.Parameters.AddWithValue("@Supplier", criteria.Supplier);
				cm.Parameters.AddWithValue("@OrderStatus", criteria.OrderStatus);
				cm.Parameters.AddWithValue("@PriceBook", criteria.Pricebook);
				cm.Parameters.AddWithValue("@OEMVendor", criteria.OEMVendor);
				cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
				cm.Parameters.AddWithValue("@OrderType", criteria.OrderType);
				cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
				cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						Add(CustomerOrderItem.GetCustomerOrderItem(dr));
					}
					// Children are read only after every parent row has been added, so FindById
					// can see all parents.
					LoadChildren(dr);
				}
			}
		}
		#endregion

		#region Enums

		public enum eOriginDocumnetType : int
		{
			INVOICE = 1,
			RO = 2,
			WGINVOICE = 3,
			POBACKORDER = 4,
			IRBILL = 5
		}

		// Same numbers as the document types (POSMaster.POSDocumentType, ServiceMaster.eDocumentType).
		public enum eOriginDocumentDetailType : int
		{
			DETAILEDINVOICE = 1,
			SALESORDER = 2,
			WGINVOICE = 4,
			WGSALESORDER = 5,
			REPAIRORDER = 8
		}

		#endregion
	}
}
