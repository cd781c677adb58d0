/*
 * Runs the ExecuteUpdateWashOutID stored procedure for one POS document ID through the CSLA data
 * portal. UpdateWashoutID is the only entry point, because the constructor is private.
 * DataPortal_Execute opens a connection and runs ExecuteCommand inside a transaction. It commits
 * when the procedure succeeds, and rolls back and rethrows otherwise.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
	#region Wholegood Wash Out ID Command
	[Serializable]
	public class WholegoodWashOutIDCommand : CommandBase
	{
		int POSDocumentID;

		#region Static Methods
		public static void UpdateWashoutID(int posdocumentid)
		{
			var cmd = new WholegoodWashOutIDCommand(posdocumentid);
			cmd = DataPortal.Execute<WholegoodWashOutIDCommand>(cmd);
		}

		#endregion

		#region private New

		private WholegoodWashOutIDCommand(int posdocumentid)
		{
			POSDocumentID = posdocumentid;
		}

		#endregion

		#region Data Access
		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Running a single procedure inside a transaction means any change it makes is
				// rolled back if it throws.
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					this.ExecuteCommand(tr);
					tr.Commit();
				}
				catch (Exception ex)
				{
					tr.Rollback();
					// A bare throw keeps the original exception and stack trace.
					throw;
				}
				finally
				{
				}
			}
		}

		private void ExecuteCommand(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "ExecuteUpdateWashOutID";
				// The POS document ID is sent as @posid.
				cm.Parameters.AddWithValue("@posid", POSDocumentID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
	#endregion
}
