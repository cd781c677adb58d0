/*
 * Runs one stored procedure inside a transaction to build sales history or set its ignore flag.
 * Each public factory builds the command through a private constructor and hands it to
 * DataPortal.Execute, which calls DataPortal_Execute. ExecuteCommand then chooses the procedure by
 * which id field is nonzero. It checks product, document line and customer in that order and falls
 * back to the date-range build.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Another = Csla.Validation;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SalesHistoryCommand (CommandBase).<br/>
    /// A variable or parameter containing a reference to this class represents an instruction for the server.<br/>
    /// </summary>
    /// <remarks>
    /// This class is an instruction for the database and can be executed by the data portal. Therefore,
    /// its methods (<see cref="SalesHistoryCommand.DataPortal_Execute"/>) are never explicitly called, and it
    /// does not have a specific DataAccess layer to call.
    /// </remarks>
	[Serializable()]
	public class SalesHistoryCommand : CommandBase
	{
		/// <summary>
		/// Each constructor sets only some of these fields; the rest keep their zero defaults, and
		/// ExecuteCommand relies on those zeros to pick its branch.
		/// </summary>
		private Int32 _companyid;
		private Int32 _productid;
		private Int32 _productdetailid;
		private Int32 _locationid;
		private DateTime _startdate;
		private DateTime _enddate;
		private int _documentlineid;
		private int _documenttype;
		private DateTime _documentdate;
		private bool _ignore;
		private int _customerid;

		#region Factory Methods

		/// <summary>
		/// Sends one document line's details and the ignore flag to BuildSalesHistoryIgnore.
		/// </summary>
		public static void IgnoreSalesHistory(int documentlineid, int documenttype, int productdetailid, int locationid, DateTime documentdate, bool ignore)
		{
			DataPortal.Execute<SalesHistoryCommand>(new SalesHistoryCommand(documentlineid, documenttype, productdetailid, locationid, documentdate, ignore));
		}

		/// <summary>
		/// Sends a customer, a location and the ignore flag to BuildSalesHistoryIgnoreCustomer.
		/// </summary>
		public static void IgnoreSalesHistoryCustomer(int customerid, int locationid, bool ignore)
		{
			DataPortal.Execute<SalesHistoryCommand>(new SalesHistoryCommand(customerid, locationid, ignore));
		}

		private SalesHistoryCommand(Int32 productid)
		{
			_productid = productid;
		}

		private SalesHistoryCommand(Int32 companyid, Int32 locationid, Int32 productdetailid, DateTime startdate, DateTime enddate)
		{
			_companyid = companyid;
			_locationid = locationid;
			_productdetailid = productdetailid;
			_startdate = startdate;
			_enddate = enddate;
		}

		/// <summary>
		/// A documentlineid of 0 skips the document-line branch; with the customer id also 0, the
		/// command runs BuildSalesHistory with zero ids and default dates.
		/// </summary>
		private SalesHistoryCommand(Int32 documentlineid, Int32 documenttype, Int32 productdetailid, Int32 locationid, DateTime documentdate, bool ignore) 
		{
			_documentlineid = documentlineid;
			_documenttype = documenttype;
			_productdetailid = productdetailid;
			_locationid = locationid;
			_documentdate = documentdate;
			_ignore = ignore;
		}

		/// <summary>
		/// A customerid of 0 makes ExecuteCommand fall through to BuildSalesHistory.
		/// </summary>
		private SalesHistoryCommand(Int32 customerid, Int32 locationid, bool ignore)
		{
			_customerid = customerid;
			_locationid = locationid;
			_ignore = ignore;
		}
		#endregion

		#region  Data Access 

		/// <summary>
		/// Commits only after the procedure succeeds. Any exception rolls the transaction back and
		/// is rethrown, so the caller sees the failure and no partial change is kept.
		/// </summary>
		protected override void DataPortal_Execute()
		{
			SqlTransaction tr;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				tr = cn.BeginTransaction();
				try
				{
					ExecuteCommand(tr);
					tr.Commit();
				}
				catch
				{
					tr.Rollback();
					throw;
				}
			}
		}

		private void ExecuteCommand(SqlTransaction tr)
		{
			using (var cm = tr.Connection.CreateCommand())
			{
				// SqlClient requires the command to be enlisted in the connection's open
				// transaction, or executing it throws InvalidOperationException.
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;

				// Zero disables the timeout, so long rebuilds are not cut off.
				cm.CommandTimeout = 0;
				// The product id is checked first, so it wins when several ids are set.
				if (_productid != 0)
				{
					cm.CommandText = "BuildSalesHistoryAll";
					cm.Parameters.AddWithValue("@Product_ID", _productid);
				}
				else if (_documentlineid != 0)
				{
					cm.CommandText = "BuildSalesHistoryIgnore";
					cm.Parameters.AddWithValue("@DocumentLineID", _documentlineid);
					cm.Parameters.AddWithValue("@DocumentType", _documenttype);
					cm.Parameters.AddWithValue("@ProductDetailID", _productdetailid);
					cm.Parameters.AddWithValue("@LocationID", _locationid);
					cm.Parameters.AddWithValue("@DocumentDate", _documentdate);
					cm.Parameters.AddWithValue("@Ignore", _ignore);
				}
				else if (_customerid != 0)
				{
					cm.CommandText = "BuildSalesHistoryIgnoreCustomer";
					cm.Parameters.AddWithValue("@CustomerID", _customerid);
					cm.Parameters.AddWithValue("@LocationID", _locationid);
					cm.Parameters.AddWithValue("@Ignore", _ignore);
				}
				else
				{
					cm.CommandText = "BuildSalesHistory";
					cm.Parameters.AddWithValue("@Company_ID", _companyid);
					cm.Parameters.AddWithValue("@Location_ID", _locationid);
					cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailid);
					cm.Parameters.AddWithValue("@StartDate", _startdate);
					cm.Parameters.AddWithValue("@EndDate", _enddate);
				}
				cm.ExecuteNonQuery();
			}
		}

		#endregion
	}
}
