/*
 * Records back-order and drop-ship quantities for one detail line of a service document estimate
 * by running a single stored procedure. The static UpdateBackorderForEstimate builds a private
 * command with the two ids, both quantities and a customer order id, then sends it through
 * DataPortal.Execute. DataPortal_Execute opens a connection and runs the procedure inside a
 * transaction. It then commits, or rolls back and rethrows on any exception.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using Csla.Data;
using System.Security.Principal;
using TELLATIA.WinNetStar.Business;
using System.Windows;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class UpdateBackorderForEstimateCommand : CommandBase
	{
		#region { Fields }

		private int _serviceDocumentId;
		private int _serviceDocumentDetailId;
		private decimal _backOrder;
		private decimal _dropShip;
		/// <summary>
		/// The constructor always replaces this Guid.Empty default, so the procedure receives
		/// whatever Guid the caller passed.
		/// </summary>
		private Guid _customerOrderId = Guid.Empty;
		private int _command;

		#endregion

		#region { CRUD Methods }

		public static void UpdateBackorderForEstimate(int servicedocumentid, int servicedocumentdetailid, decimal backorder, decimal dropship, Guid customerorderid)
		{
			var cmd = new UpdateBackorderForEstimateCommand(servicedocumentid, servicedocumentdetailid, backorder, dropship, customerorderid);
			cmd = DataPortal.Execute<UpdateBackorderForEstimateCommand>(cmd);
		}
		#endregion

		private UpdateBackorderForEstimateCommand(int servicedocumentid, int servicedocumentdetailid, decimal backorder, decimal dropship, Guid customerorderid)
		{
			_serviceDocumentId = servicedocumentid;
			_serviceDocumentDetailId = servicedocumentdetailid;
			_backOrder = backorder;
			_dropShip = dropship;
			_customerOrderId = customerorderid;
		}

		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// The single procedure call runs inside a transaction so that any work it has done
				// is rolled back if it fails.
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					UpdateBackorderForEstimateSP(tr);
					tr.Commit();
				}
				catch
				{
					tr.Rollback();
					throw;
				}
			}
		}

		private void UpdateBackorderForEstimateSP(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				// Zero disables the command time limit, so a long-running procedure blocks until
				// it completes.
				cm.CommandTimeout = 0;
				cm.CommandText = "ExecuteSetBackorderForEstimates";
				cm.Parameters.AddWithValue("@ServiceDocument_ID", _serviceDocumentId);
				cm.Parameters.AddWithValue("@ServiceDocumentDetail_ID", _serviceDocumentDetailId);
				cm.Parameters.AddWithValue("@BackOrder", _backOrder);
				cm.Parameters.AddWithValue("@DropShip", _dropShip);
				cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerOrderId);
				cm.ExecuteNonQuery();
			}
		}
	}
}
