/*
 * Loads a read-only list of POS document items by running one of two stored procedures, with the
 * filter values packed into a criteria object. GetPOSDocumentLookup passes the search filters with
 * a customer id of zero, which selects the general document search. GetOpenSalesOrders passes only
 * a customer id, which selects the open sales orders procedure when that id is positive. Filters
 * that are not given reach the procedure as sentinel values rather than NULL.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class POSDocumentLookup : ReadOnlyListBase<POSDocumentLookup, POSDocumentItem>
	{
		#region Criteria
		[Serializable]
		private class FilterCriteria
		{
			public DateTime StartDate;
			public DateTime EndDate;
			public int Location_ID;
			public int Company_ID;
			public POSMaster.POSDocumentType DocType;
			public int DocumentTypeID;
			public string ReportStatus;
			public int CustomerId;

			/// <summary>
			/// BLANK_VALUE in a string filter and -1 in a number filter stand for a filter that was
			/// not given.
			/// </summary>
			private static string BLANK_VALUE = "TELLATIA_BLANK_FIELD";
			public string CustomerName = BLANK_VALUE;
			public int DocumentNumber = -1;
			public int InvoiceNumber = -1;
			public decimal Total = -1;
			public string Salesman = BLANK_VALUE;
			public string CustomerPO = BLANK_VALUE;

			public FilterCriteria(POSMaster.POSDocumentType doctype, int locationid, int companyid,DateTime startdate, DateTime enddate,
				int documenttypeid,string reportstatus,string customername,int documentnumber,
				int invoicenumber,decimal total,string salesman,string custpo,int customerid)
			{
				DocType = doctype;
				Location_ID = locationid;
				Company_ID = companyid;
				StartDate = startdate;
				EndDate = enddate;
				DocumentTypeID = documenttypeid;
				ReportStatus = reportstatus;
				CustomerId = customerid;

				// Null or empty names keep the sentinel, and document or invoice numbers of zero
				// or less stay at -1. Total is kept whenever it differs from -1, so a total of 0
				// is passed on as 0.
				if (!string.IsNullOrEmpty(customername)) CustomerName = customername;
				if (documentnumber > 0) this.DocumentNumber = documentnumber;
				if (invoicenumber > 0) InvoiceNumber = invoicenumber;
				if (total != -1) Total = total;
				if (!string.IsNullOrEmpty(salesman)) Salesman = salesman;
				if (!string.IsNullOrEmpty(custpo)) CustomerPO = custpo;
			}
		}
		#endregion
		#region Factory Methods

		private POSDocumentLookup()
		{
		}
		public static POSDocumentLookup GetPOSDocumentLookup(POSMaster.POSDocumentType doctype, int locationid, int companyid, DateTime startdate, DateTime enddate,
				int documenttypeid, string reportstatus, string customername, int documentnumber,
				int invoicenumber, decimal total, string salesman, string customerpo)
		{
			return DataPortal.Fetch<POSDocumentLookup>(new FilterCriteria(doctype,locationid,companyid,startdate,enddate,
				documenttypeid,reportstatus,customername,documentnumber,invoicenumber,total,salesman,customerpo,0));
		}

		public static POSDocumentLookup GetOpenSalesOrders(int customerid)
		{
			// The document type, dates and other filters here are used only when customerid is
			// zero or less; in that case the call falls through to the general GetPOSDocuments
			// search.
			return DataPortal.Fetch<POSDocumentLookup>(new FilterCriteria(POSMaster.POSDocumentType.eNA, 0, 0, DateTime.Now, DateTime.Now,
				0, string.Empty, string.Empty, 0, 0, 0, string.Empty, string.Empty,customerid));
		}
		#endregion

		#region Data Aceess
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			RaiseListChangedEvents = false;
			// The list is unlocked so Add can fill it and locked again afterwards. ListChanged
			// events stay off while it loads.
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
			using(SqlCommand cm = cn.CreateCommand())
			{
				// A positive customer id selects the open sales orders procedure, which receives
				// only the location, company and customer ids.
				if (criteria.CustomerId > 0)
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "GetPOSDocumentsOpenSalesOrders";
					cm.Parameters.AddWithValue("@Location_ID", criteria.Location_ID);
					cm.Parameters.AddWithValue("@Company_ID", criteria.Company_ID);
					cm.Parameters.AddWithValue("@Customer_ID", criteria.CustomerId);
				} else
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "GetPOSDocuments";
					cm.Parameters.AddWithValue("@DocumentType", (int)criteria.DocType);
					cm.Parameters.AddWithValue("@Location_ID", criteria.Location_ID);
					cm.Parameters.AddWithValue("@Company_ID", criteria.Company_ID);
					cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
					cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
					cm.Parameters.AddWithValue("@DocumentTypeID", criteria.DocumentTypeID);
					cm.Parameters.AddWithValue("@ReportStatus", criteria.ReportStatus);

					// Each '*' in the text filters becomes '%', so "Smi*" is passed as "Smi%". The
					// sentinel contains no '*', so it passes through unchanged.
					cm.Parameters.AddWithValue("@CustomerName", criteria.CustomerName.Replace('*', '%'));
					cm.Parameters.AddWithValue("@DocumentNumber", criteria.DocumentNumber);
					cm.Parameters.AddWithValue("@InvoiceNumber", criteria.InvoiceNumber);
					cm.Parameters.AddWithValue("@Total", criteria.Total);
					cm.Parameters.AddWithValue("@Salesman", criteria.Salesman.Replace('*', '%'));
					cm.Parameters.AddWithValue("@CustomerPO", criteria.CustomerPO.Replace('*', '%'));
				}
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						// Each row returned becomes one item, in the order the procedure returns
						// the rows.
						this.Add(POSDocumentItem.GetPOSDocumentItem(dr));
					}
				}

			}
		}

		#endregion
	}
}
