/*
 * Groups four inventory transfer operations behind static methods that all run one private CSLA
 * command whose _command code selects the stored procedure: 1 checks whether a dispatch can be
 * created between two locations, 2 inserts a dispatch detail and then updates inventory balances,
 * 3 collects lock information for a document, and 4 recalculates average cost for a dispatch. Each
 * static method builds the command with the constructor that sets the fields it needs, sends it
 * through DataPortal.Execute and reads outputs from public fields on the returned command.
 */
namespace TELLATIA.WinNetStar.Business
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using Csla;
	using Csla.Data;
	
	public class InventoryTransferDispatchUpdate : Csla.CommandBase
	{
		/// <summary>
		/// NA is the default, so Status reads NA until command 1 copies the procedure's output into
		/// it.
		/// </summary>
		public enum eStatus {NA, Open, Locked, NotFound}
		/// <summary>
		/// The incoming value of the ref argument is ignored: the command is built with ID 0, and
		/// the argument is overwritten with the ID the procedure returns.
		/// </summary>
		public static eStatus CheckStatus(int fromlocation, int tolocation, bool istransferrequest, ref int inventorytransferdispatchid)
		{
	
			InventoryTransferDispatchUpdateCommand command = Csla.DataPortal.Execute(new InventoryTransferDispatchUpdateCommand(null, fromlocation, tolocation, istransferrequest, 0, 1));
			inventorytransferdispatchid = command.InventoryTransferDispatchId;
			return command.Status;
		}

		public static int AddDetail(InventoryTransferDispatchDetail detail, int inventorytransferdispatchid, int fromlocation)
		{
			// The detail travels inside the command and comes back with
			// InventorytransferdispatchdetailId set from the output parameter; a null detail would
			// fail when DataPortal_Execute reads its fields.
			InventoryTransferDispatchUpdateCommand command = Csla.DataPortal.Execute(new InventoryTransferDispatchUpdateCommand(detail, fromlocation, 0, false, inventorytransferdispatchid, 2));
			return command.Detail.InventorytransferdispatchdetailId;
		}

		public static string CheckLocks(int documentid)
		{
			// Locks is an empty string when the procedure returns NULL, because DBNull converts to
			// an empty string.
			InventoryTransferDispatchUpdateCommand command = Csla.DataPortal.Execute(new InventoryTransferDispatchUpdateCommand(documentid));
			return command.Locks;
		}

		public static void UpdateAvgCost(int inventorydispatchid)
		{
			// The Boolean only selects the overload that sets code 4; nothing is read back from
			// the command.
			InventoryTransferDispatchUpdateCommand command = Csla.DataPortal.Execute(new InventoryTransferDispatchUpdateCommand(inventorydispatchid, true));
		}		
		#region InventoryTransferDispatchUpdateCommand

		[Serializable()]
		private class InventoryTransferDispatchUpdateCommand : CommandBase
		{
			/// <summary>
			/// 1 is the create-dispatch status check, 2 adds a detail, 3 checks locks and 4 updates
			/// average cost; any other value makes DataPortal_Execute open a connection and run
			/// nothing.
			/// </summary>
			private int _command;
			private int _fromLocation;
			private int _toLocation;
			private bool _isTransferRequest;
			private int _documentid;

			/// <summary>
			/// Public output fields that the static methods read after the command returns.
			/// </summary>
			public InventoryTransferDispatchUpdate.eStatus Status;
			public int InventoryTransferDispatchId;
			public InventoryTransferDispatchDetail Detail;
			public string Locks = string.Empty;

			public InventoryTransferDispatchUpdateCommand(InventoryTransferDispatchDetail detail, int fromlocation, int tolocation, bool istransferrequest, int inventorytransferdispatchid, int command)
			{
				Detail = detail;
                InventoryTransferDispatchId = inventorytransferdispatchid;
				_fromLocation = fromlocation;
				_toLocation = tolocation;
				_isTransferRequest = istransferrequest;
				_command = command;
			}

			public InventoryTransferDispatchUpdateCommand(int documentid)
			{
				_documentid = documentid;
                _command = 3;
			}

			/// <summary>
			/// The value of updatecommand is not stored; the extra parameter only gives this
			/// overload a signature distinct from the documentid constructor.
			/// </summary>
			public InventoryTransferDispatchUpdateCommand(int inventorydispatchid, Boolean updatecommand)
			{
				InventoryTransferDispatchId = inventorydispatchid;
				_command = 4;
			}

			protected override void DataPortal_Execute()
			{

				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						if(_command == 1)
						{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandTimeout = 0;
						cm.CommandText = "ExecuteInventoryTransferCreateDispatchStatus";

						cm.Parameters.AddWithValue("@FromLocation",_fromLocation);
						cm.Parameters.AddWithValue("@ToLocation",_toLocation);
						cm.Parameters.AddWithValue("@IsTransferRequest",_isTransferRequest);
						// Status and the ID are sent with their current values only to define the
						// parameters; after ExecuteNonQuery both are replaced with the procedure's
						// outputs.
						cm.Parameters.AddWithValue("@Status", Status);
						cm.Parameters["@Status"].Direction = ParameterDirection.Output;
						cm.Parameters.AddWithValue("@InventoryTransferDispatch_ID", InventoryTransferDispatchId);
						cm.Parameters["@InventoryTransferDispatch_ID"].Direction = ParameterDirection.Output;
						cm.ExecuteNonQuery();

						// A NULL in either output would make these casts throw.
						Status = (eStatus) cm.Parameters["@Status"].Value;
						InventoryTransferDispatchId = (int)cm.Parameters["@InventoryTransferDispatch_ID"].Value;
						}
						else if(_command == 2)
						{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandTimeout = 0;
						cm.CommandText = "AddInventoryTransferDispatchDetailManual";

						cm.Parameters.AddWithValue("@InventoryTransferDispatch_ID", InventoryTransferDispatchId);
						cm.Parameters.AddWithValue("@ProductDetail_FromID", Detail.ProductdetailFromid);
						cm.Parameters.AddWithValue("@ProductDetail_ToID", Detail.ProductdetailToid);
						cm.Parameters.AddWithValue("@Quantity", Detail.Quantity);
						cm.Parameters.AddWithValue("@UnitCost", Detail.UnitCost);
						cm.Parameters.AddWithValue("@GLAccountID", Detail.GLAccountID);
						cm.Parameters.AddWithValue("@Amount", Detail.Amount);
						cm.Parameters.AddWithValue("@Last_Modified_By", Detail.LastModifiedBy);
						cm.Parameters.AddWithValue("@Last_Modified_Date", Detail.LastModifiedDate);
						cm.Parameters.AddWithValue("@Memo", Detail.Memo);
						cm.Parameters.AddWithValue("@CustomerOrder_ID", Detail.CustomerorderId);
						cm.Parameters.AddWithValue("@TransferOverride_ID", Detail.TransferOverrideId);
						cm.Parameters.AddWithValue("@Link_ID", Detail.LinkId);
						cm.Parameters.AddWithValue("@CustomerOrderIRLink", Detail.CustomerOrderIRLink);
						cm.Parameters.AddWithValue("@IRBillDetail_ID",Detail.IRBillDetailId);
						cm.Parameters.AddWithValue("@SourceDocumentNumber", Detail.SourceDocumentNumber);
						// DBValue sends DBNull for an empty SmartDate, so the database stores NULL
						// and not a minimum or maximum date.
						cm.Parameters.AddWithValue("@SourceDocumentDate", Detail.SourceDocumentDateDB.DBValue);
						cm.Parameters.AddWithValue("@SourceDocumentType", Detail.SourceDocumentType);
						cm.Parameters.AddWithValue("@SourceSalesman", Detail.SourceSalesman);
						cm.Parameters.AddWithValue("@SourceReference", Detail.SourceReference);
						cm.Parameters.AddWithValue("@QuantityCommitted_ID", Detail.QuantityCommittedId);
						cm.Parameters.AddWithValue("@InventoryTransferDispatchDetailFrom_ID", Detail.InventorytransferdispatchdetailfromId);

						cm.Parameters.AddWithValue("@NewInventoryTransferDispatchDetail_ID", Detail.InventorytransferdispatchdetailId);
						cm.Parameters["@NewInventoryTransferDispatchDetail_ID"].Direction = ParameterDirection.Output;
						cm.Parameters.AddWithValue("@NewCheckStamp", Detail.CheckStamp);
						cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
						cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

						cm.ExecuteNonQuery();
						
						Detail.InventorytransferdispatchdetailId = (int) cm.Parameters["@NewInventoryTransferDispatchDetail_ID"].Value;

						// After the insert, the source product detail's balance at the
						// from-location is updated with the line's unit cost and today's date; the
						// list holds just this one item.
						Document.UpdateInventoryCommandItem inventoryitem = new Document.UpdateInventoryCommandItem { ProductDetailID = Detail.ProductdetailFromid, ProductCost = Detail.UnitCost, LocationID = _fromLocation, DocumentDate = DateTime.Today };
						ArrayList list = new ArrayList();
						list.Add(inventoryitem);
						UpdateInventoryCommand.UpdateInventoryBalances(list);

						}
						else if(_command == 3)
						{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandTimeout = 0;
						cm.CommandText = "ExecuteInventoryTransferCheckLocks";

						cm.Parameters.AddWithValue("@DocumentID",_documentid);
						cm.Parameters.AddWithValue("@Locks", Locks);
						cm.Parameters["@Locks"].Direction = ParameterDirection.Output;
					
						// A variable-length output parameter needs a Size; 8000 is the largest
						// non-MAX varchar length, so a longer lock list would be cut off.
						cm.Parameters["@Locks"].Size = 8000;
						cm.Parameters["@Locks"].DbType = DbType.AnsiString;

						cm.ExecuteNonQuery();

						Locks = cm.Parameters["@Locks"].Value.ToString();
						}
						else if(_command == 4)
						{
							cm.CommandType = CommandType.StoredProcedure;
							cm.CommandTimeout = 0;
							// Only the dispatch ID is passed, and there are no outputs to read.
							cm.CommandText = "ExecuteInventoryTransferUpdateAverageCost";

							cm.Parameters.AddWithValue("@InventoryTransferDispatch_ID",InventoryTransferDispatchId);

							cm.ExecuteNonQuery();	
						}					
					}
				}
			}

		}
		#endregion

	}
}
