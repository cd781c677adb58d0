/*
 * Reads the current status of one receipt from the ExecuteInventoryTransferDispatchStatus stored
 * procedure. CheckStatus sends a private command holding the receipt ID through DataPortal.Execute
 * and returns the status field of the command that comes back, which the procedure fills through
 * an Int32 output parameter.
 */
namespace TELLATIA.WinNetStar.Business
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using Csla;
	using Csla.Data;
	
	public class InventoryTransferDispatchStatus : Csla.CommandBase
	{
		public static InventoryTransferDispatchMaster.eStatus CheckStatus(int receiptid)
		{

			InventoryTransferDispatchStatusCommand command = Csla.DataPortal.Execute(new InventoryTransferDispatchStatusCommand(receiptid));
			return command.status;
		}

		#region InventoryTransferDispatchStatusCommand

		[Serializable()]
		private class InventoryTransferDispatchStatusCommand : Csla.CommandBase
		{

			private int _receiptId;
			public InventoryTransferDispatchMaster.eStatus status;

			public InventoryTransferDispatchStatusCommand(int receiptid)
			{
				_receiptId = receiptid;
			}

			protected override void DataPortal_Execute()
			{

				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandTimeout = 0;
						cm.CommandText = "ExecuteInventoryTransferDispatchStatus";

						cm.Parameters.AddWithValue("@ReceiptID",_receiptId);
						// The initial status value only serves to create the parameter; the Output
						// direction means the procedure's value replaces it.
						cm.Parameters.AddWithValue("@Status",status);
						cm.Parameters["@Status"].DbType = DbType.Int32;
						cm.Parameters["@Status"].Direction = ParameterDirection.Output;
					
						cm.ExecuteNonQuery();

						// The integer is cast to eStatus without a range check, and a NULL output
						// would make the cast throw.
						status = (InventoryTransferDispatchMaster.eStatus)cm.Parameters["@Status"].Value;

}}}

		}
		#endregion

	}
}
