/*
 * Answers whether a transfer already exists between two product-detail records by running a stored
 * procedure through a CSLA command, and also declares a plain value holder for one transfer line.
 * The public static HasBeenTransferred builds the private nested command, hands it to
 * DataPortal.Execute, and reads the boolean output field off the command object that comes back.
 * InventoryTransferPartList stores source, quantity and linking data for a part to be transferred
 * and has no behaviour of its own.
 */
namespace TELLATIA.WinNetStar.Business
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using Csla;
	using Csla.Data;
	
	public class InventoryTransferDispatchHasBeenTransferred : Csla.CommandBase
	{
		public static bool HasBeenTransferred(int productdetailidfrom, int productdetailidto)
		{

			// DataPortal.Execute returns the command after DataPortal_Execute has run, so the
			// result must be read from this returned instance and not from the one passed in.
			InventoryTransferDispatchHasBeenTransferredCommand command = Csla.DataPortal.Execute(new InventoryTransferDispatchHasBeenTransferredCommand(productdetailidfrom, productdetailidto));
			return command._hasBeenTransferred;
		}

		#region InventoryTransferDispatchHasBeenTransferredCommand

		[Serializable()]
		private class InventoryTransferDispatchHasBeenTransferredCommand : Csla.CommandBase
		{

			private int _productDetailIDFrom;
			private int _productDetailIDTo;
			/// <summary>
			/// Public so the outer class can read the result; it is set only after the stored
			/// procedure returns.
			/// </summary>
			public bool _hasBeenTransferred;

			public InventoryTransferDispatchHasBeenTransferredCommand(int productdetailidfrom, int productdetailidto)
			{
				_productDetailIDFrom = productdetailidfrom;
				_productDetailIDTo = productdetailidto;
			}

			protected override void DataPortal_Execute()
			{

				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						// A timeout of zero lets the call wait without limit.
						cm.CommandTimeout = 0;
						cm.CommandText = "ExecuteInventoryTransferDispatchHasBeenTransferred";

						cm.Parameters.AddWithValue("@ProductDetailIDFrom",_productDetailIDFrom);
						cm.Parameters.AddWithValue("@ProductDetailIDTo",_productDetailIDTo);
						// The current value only serves to create the parameter; because the
						// direction is Output, whatever the procedure assigns replaces it.
						cm.Parameters.AddWithValue("@HasBeenTransferred",_hasBeenTransferred);
						cm.Parameters["@HasBeenTransferred"].DbType = DbType.Boolean;
						cm.Parameters["@HasBeenTransferred"].Direction = ParameterDirection.Output;
					
						cm.ExecuteNonQuery();

						// If the procedure leaves the output NULL, the value is DBNull and this
						// cast throws InvalidCastException.
						_hasBeenTransferred = (bool)cm.Parameters["@HasBeenTransferred"].Value;

}}}

		}
		#endregion

	}

	public class InventoryTransferPartList
	{
		/// <summary>
		/// The constructor assigns every field, so these initializers are always replaced; a null
		/// memo or source string passed in stays null.
		/// </summary>
		public Guid CustomerOrderId = Guid.Empty;
		public Guid TransferOverrideId = Guid.Empty;
		public Guid CustomerOrderIRLink = Guid.Empty;
		public string Memo = string.Empty;
		public string SourceSalesman = string.Empty;
		public int FromProductDetail_ID;
		public int SourceDocumentNumber;
		public string SourceDocumentType = string.Empty;
		public string SourceReference = string.Empty;
		public DateTime SourceDocumentDate = DateTime.MinValue;

		public Guid QuantityCommitted_ID = Guid.Empty;

		public decimal Quantity;
		public int IRBillDetailId;

		public InventoryTransferPartList(int fromproductdetailid, decimal quantity, Guid customerorderid, Guid transferoverrideid, string memo, string sourcesalesman, int sourcedocumentnumber, string sourcedocumenttype, string sourcereference, DateTime sourcedocumentdate, Guid customerorderirlink, Guid quantitycommittedid, int irbilldetailid)
		{
			FromProductDetail_ID = fromproductdetailid;
			Quantity = quantity;
			CustomerOrderId = customerorderid;
			TransferOverrideId = transferoverrideid;
			CustomerOrderIRLink = customerorderirlink;
			Memo = memo;
			SourceSalesman = sourcesalesman;
			SourceDocumentNumber = sourcedocumentnumber;
			SourceDocumentType = sourcedocumenttype;
			SourceReference = sourcereference;
			SourceDocumentDate = sourcedocumentdate;
			QuantityCommitted_ID = quantitycommittedid;
			IRBillDetailId = irbilldetailid;
		}
		
	}
}
