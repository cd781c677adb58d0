/*
 * Runs the ExecuteUpdateWholegoodStatusChangeNew stored procedure for one wholegood ID through the
 * CSLA data portal. The constructor is private, so callers go through the static
 * UpdateWholegoodStatus. DataPortal_Execute opens a connection, starts a transaction and passes it
 * to ExecuteCommand. It commits on success, and on any exception it rolls back and rethrows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
	#region Wholegood Status New Command
	[Serializable]
	public class WholegoodStatusNewCommand : CommandBase
	{
		int WholegoodID;

		#region Static Methods
		public static void UpdateWholegoodStatus(int wholegoodid)
		{
			var cmd = new WholegoodStatusNewCommand(wholegoodid);
			cmd = DataPortal.Execute<WholegoodStatusNewCommand>(cmd);
		}

		#endregion

		#region private New

		private WholegoodStatusNewCommand(int wholegoodid)
		{
			WholegoodID = wholegoodid;
		}

		#endregion

		#region Data Access
		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// The transaction belongs to this connection; ExecuteCommand builds its command
				// from tr.Connection.
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					this.ExecuteCommand(tr);
					tr.Commit();
				}
				catch (Exception ex)
				{
					tr.Rollback();
					// A bare throw keeps the original exception and its stack trace for the caller
					// of UpdateWholegoodStatus.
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
				// A timeout of zero lets the procedure run with no time limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "ExecuteUpdateWholegoodStatusChangeNew";
				cm.Parameters.AddWithValue("@Wholegood_ID", WholegoodID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
	#endregion
}
