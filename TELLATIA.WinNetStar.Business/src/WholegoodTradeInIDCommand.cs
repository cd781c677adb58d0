/*
 * Runs the ExecuteUpdateTradeInID stored procedure with a wholegood ID and a trade-in ID through
 * the CSLA data portal. UpdateTradeInID is the only entry point, because the constructor is
 * private. The command holds both IDs until the portal runs DataPortal_Execute. That method opens
 * a connection and runs ExecuteCommand inside a transaction, committing on success and rolling
 * back before rethrowing any exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
	#region Wholegood Trade In ID Command
	[Serializable]
	public class WholegoodTradeInIDCommand : CommandBase
	{
		int WholegoodID;
		int TradeInID;

		#region Static Methods
		public static void UpdateTradeInID(int wholegoodid, int tradeinid)
		{
			var cmd = new WholegoodTradeInIDCommand(wholegoodid, tradeinid);
			// Execute runs DataPortal_Execute on this command wherever the portal is set to run.
			cmd = DataPortal.Execute<WholegoodTradeInIDCommand>(cmd);
		} 
		#endregion

		#region private New

		private WholegoodTradeInIDCommand(int wholegoodid, int tradeinid)
		{
			WholegoodID = wholegoodid;
			TradeInID = tradeinid;
		}

		#endregion

		#region Data Access
		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					this.ExecuteCommand(tr);
					tr.Commit();
				}
				catch (Exception ex)
				{
					tr.Rollback();
					// A bare throw keeps the original exception after the rollback.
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
				cm.CommandText = "ExecuteUpdateTradeInID";
				// These parameter names have no underscore, unlike the status command's
				// @Wholegood_ID, and must match this procedure's own names.
				cm.Parameters.AddWithValue("@WholegoodID", WholegoodID);
				cm.Parameters.AddWithValue("@TradeInID", TradeInID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
	#endregion
}
