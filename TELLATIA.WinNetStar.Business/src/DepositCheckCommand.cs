/*
 * Asks the database, through the ExecuteDepositApplied stored procedure, how much of a deposit has
 * been applied, and returns that amount. DepositAppliedCheck builds a command holding the deposit
 * id, runs it through the CSLA data portal and reads AmountApplied from the instance that comes
 * back. DataPortal_Execute fills that field from the procedure's output parameter.
 */
using System;
using Csla;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class DepositCheckCommand : CommandBase
	{
		public decimal AmountApplied;

		public static decimal DepositAppliedCheck(Guid depositid)
		{
			DepositCheckCommand cmd = new DepositCheckCommand(depositid);
			// The data portal can hand back a different instance from the one passed in, so the
			// result is read from the returned object.
			cmd = DataPortal.Execute<DepositCheckCommand>(cmd);
			return cmd.AmountApplied;
		}

		private Guid DepositId = Guid.Empty;

		private DepositCheckCommand(Guid depositid)
		{
			DepositId = depositid;
		}

		protected override void DataPortal_Execute()
		{
			using(SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					// A timeout of zero makes ADO.NET wait for the procedure with no time limit.
					cm.CommandTimeout = 0;
					cm.CommandText = "ExecuteDepositApplied";
					cm.Parameters.AddWithValue("@DepositId", DepositId);
					cm.Parameters.AddWithValue("@AmountApplied", AmountApplied);
					cm.Parameters["@AmountApplied"].Direction = System.Data.ParameterDirection.Output;
					cm.Parameters["@AmountApplied"].Precision = 18;
					cm.Parameters["@AmountApplied"].Scale = 2;
					cm.ExecuteNonQuery();
					AmountApplied = (decimal)cm.Parameters["@AmountApplied"].Value;
				}
			}
		}
	}
}
