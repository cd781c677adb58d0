/*
 * Models one editable child row, built on the CSLA BusinessBase, that ties a source document line
 * to the purchase order, receiving bill and new document lines recorded against it. Owning code
 * creates it with NewToBeOrdered, or with GetToBeOrdered on a SafeDataReader positioned on a row.
 * That code later calls Insert, Update or DeleteSelf inside its own SqlTransaction. Each of those
 * runs one stored procedure and then resets the CSLA new/old flags so the next save takes the
 * right path. Insert first copies the document keys and type from the IToBeOrdered parent. Zero
 * link ids go to the database as nulls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business 
{
	/// <summary>
	/// Serializable because the CSLA data portal copies business objects by serialization.
	/// </summary>
	[Serializable()]
	public class ToBeOrdered : BusinessBase < ToBeOrdered >
	{
		#region Business Properties and Methods

		#region Properties
		
		/// <summary>
		/// Database key: 0 until FetchObject reads it or ExecuteInsert takes it from the output
		/// parameter; it has no setter, and DataObjectField(true,true) marks it as primary key and
		/// identity for data-bound designers.
		/// </summary>
		private int _tobeorderedId = 0;
		[System.ComponentModel.DataObjectField(true,true)]
		public int TobeorderedId 
		{	
			get 
			{ 
				// With true as the second argument, CSLA throws instead of returning false when
				// the current user may not read the property; AddAuthorizationRules adds no rules
				// here.
				CanReadProperty("TobeorderedId",true);
				return _tobeorderedId; 
			}
		}
		
		private int _documentId = 0;
		public int DocumentId 
		{
			get 
			{
				CanReadProperty("DocumentId",true);
				return _documentId; 
			}
			set 
			{
				CanWriteProperty("DocumentId",true);
				// Only a real change goes on: PropertyHasChanged marks the object dirty, reruns
				// the property's rules and raises change notification, and that dirty flag is what
				// lets Update write the row; every setter below follows the same pattern.
				if (!_documentId.Equals(value))
				{
					_documentId = value;
					PropertyHasChanged("DocumentId");
				}
			}
		}
		
		private int _documentdetailId = 0;
		public int DocumentdetailId 
		{
			get 
			{
				CanReadProperty("DocumentdetailId",true);
				return _documentdetailId; 
			}
			set 
			{
				CanWriteProperty("DocumentdetailId",true);
				if (!_documentdetailId.Equals(value))
				{
					_documentdetailId = value;
					PropertyHasChanged("DocumentdetailId");
				}
			}
		}
		
		private int _purchaseorderId = 0;
		public int PurchaseorderId 
		{
			get 
			{
				CanReadProperty("PurchaseorderId",true);
				return _purchaseorderId; 
			}
			set 
			{
				CanWriteProperty("PurchaseorderId",true);
				if (!_purchaseorderId.Equals(value))
				{
					_purchaseorderId = value;
					PropertyHasChanged("PurchaseorderId");
				}
			}
		}
		
		private int _purchaseorderdetailId = 0;
		public int PurchaseorderdetailId 
		{
			get 
			{
				CanReadProperty("PurchaseorderdetailId",true);
				return _purchaseorderdetailId; 
			}
			set 
			{
				CanWriteProperty("PurchaseorderdetailId",true);
				if (!_purchaseorderdetailId.Equals(value))
				{
					_purchaseorderdetailId = value;
					PropertyHasChanged("PurchaseorderdetailId");
				}
			}
		}
		
		private int _irbillId = 0;
		public int IrbillId 
		{
			get 
			{
				CanReadProperty("IrbillId",true);
				return _irbillId; 
			}
			set 
			{
				CanWriteProperty("IrbillId",true);
				if (!_irbillId.Equals(value))
				{
					_irbillId = value;
					PropertyHasChanged("IrbillId");
				}
			}
		}
		
		private int _irbilldetailId = 0;
		public int IrbilldetailId 
		{
			get 
			{
				CanReadProperty("IrbilldetailId",true);
				return _irbilldetailId; 
			}
			set 
			{
				CanWriteProperty("IrbilldetailId",true);
				if (!_irbilldetailId.Equals(value))
				{
					_irbilldetailId = value;
					PropertyHasChanged("IrbilldetailId");
				}
			}
		}
		private int _documentType = 0;
		public int DocumentType 
		{
			get 
			{
				CanReadProperty("DocumentType",true);
				return _documentType; 
			}
			set 
			{
				CanWriteProperty("DocumentType",true);
				if (!_documentType.Equals(value))
				{
					_documentType = value;
					PropertyHasChanged("DocumentType");
				}
			}
		}
		
		/// <summary>
		/// New objects start as eOpen; FetchObject replaces this with the stored integer.
		/// </summary>
		private OrderStatus _status = OrderStatus.eOpen;
		public OrderStatus Status 
		{
			get 
			{
				CanReadProperty("Status",true);
				return _status; 
			}
			set 
			{
				CanWriteProperty("Status",true);
				if (!_status.Equals(value))
				{
					_status = value;
					PropertyHasChanged("Status");
				}
			}
		}
		
		private int _newdocumentId = 0;
		public int NewdocumentId 
		{
			get 
			{
				CanReadProperty("NewdocumentId",true);
				return _newdocumentId; 
			}
			set 
			{
				CanWriteProperty("NewdocumentId",true);
				if (!_newdocumentId.Equals(value))
				{
					_newdocumentId = value;
					PropertyHasChanged("NewdocumentId");
				}
			}
		}
		
		private int _newdocumentdetailId = 0;
		public int NewdocumentdetailId 
		{
			get 
			{
				CanReadProperty("NewdocumentdetailId",true);
				return _newdocumentdetailId; 
			}
			set 
			{
				CanWriteProperty("NewdocumentdetailId",true);
				if (!_newdocumentdetailId.Equals(value))
				{
					_newdocumentdetailId = value;
					PropertyHasChanged("NewdocumentdetailId");
				}
			}
		}
        #region Order Status
        /// <summary>
        /// Stored as its integer value in the Status column; FetchObject casts the column straight
        /// to this enum, so an integer with no member here still loads, as an unnamed value.
        /// </summary>
        public enum OrderStatus
        {
            eNA = 0,
            eOpen = 1,
            eOrdered = 2,
            eClosed = 3
        }
        #endregion
		#endregion
		#endregion

		#region Validation Rules

		/// <summary>
		/// CSLA uses this value as the object's identity, so every unsaved instance reports 0 until
		/// its insert returns a key.
		/// </summary>
		protected override object GetIdValue()
		{
			return _tobeorderedId;
		}

		private void AddCustomRules()
		{

		}

		private void AddCommonRules()
		{

		}

		/// <summary>
		/// Both rule methods have no body, so CheckRules records no broken rules and the object
		/// stays valid.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region Authorization Rules

		protected override void AddAuthorizationRules()
		{

		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// The private constructor checks rules and calls MarkAsChild, so the object can only be
		/// saved through its parent, not through its own Save.
		/// </summary>
		internal static ToBeOrdered NewToBeOrdered()
		{
			return new ToBeOrdered();
		}
		internal static ToBeOrdered GetToBeOrdered(SafeDataReader dr)
		{
            return new ToBeOrdered(dr);
		}
	
		private ToBeOrdered()
		{ 
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		/// <summary>
		/// MarkAsChild runs before Fetch so the loaded object is a child from the start; Fetch then
		/// marks it old.
		/// </summary>
		private ToBeOrdered(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region Data Access

		/// <summary>
		/// FetchObject writes the fields directly, so no setter marks anything dirty; MarkOld then
		/// clears the new and dirty flags, so Update and DeleteSelf later treat the row as
		/// existing, and only after that are rules checked.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
            MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		/// <summary>
		/// Columns are read by name, so each must be present in the result set; SafeDataReader
		/// turns a NULL int into 0, for example a NULL IRBill_ID loads as 0 and AddUpdateParameters
		/// writes it back as DBNull, keeping the zero-means-none convention both ways.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_tobeorderedId = dr.GetInt32("ToBeOrdered_ID");
			_documentId = dr.GetInt32("Document_ID");
			_documentdetailId = dr.GetInt32("DocumentDetail_ID");
			_purchaseorderId = dr.GetInt32("PurchaseOrder_ID");
			_purchaseorderdetailId = dr.GetInt32("PurchaseOrderDetail_ID");
			_irbillId = dr.GetInt32("IRBill_ID");
			_irbilldetailId = dr.GetInt32("IRBillDetail_ID");
			_documentType = dr.GetInt32("DocumentType");
			_status = (OrderStatus)dr.GetInt32("Status");
			_documentType = dr.GetInt32("DocumentType");
            _newdocumentId = dr.GetInt32("NewDocument_ID");
			_newdocumentdetailId = dr.GetInt32("NewDocumentDetail_ID");
		}

		private void FetchChildren(SafeDataReader dr)
		{

		}

		/// <summary>
		/// An object whose IsDirty is false writes nothing; after the insert, MarkOld makes the
		/// next save go through Update instead of inserting again.
		/// </summary>
		internal void Insert(SqlTransaction tr, IToBeOrdered parent)
		{
			if (!IsDirty)
			{	return;	}
			
          	ExecuteInsert(tr,parent);
            MarkOld();

			UpdateChildren(tr);
		}

		/// <summary>
		/// The command must be enlisted in tr, because ADO.NET rejects a command on a connection
		/// with a pending local transaction unless it carries that transaction; CommandTimeout 0
		/// means it waits without a time limit.
		/// </summary>
		private void ExecuteInsert(SqlTransaction tr, IToBeOrdered parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddToBeOrdered";
				AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();

				// The output value is cast straight to int, so the procedure must set
				// @NewToBeOrdered_ID; a DBNull there would make the cast throw.
				_tobeorderedId = (int)cm.Parameters["@NewToBeOrdered_ID"].Value;
			}
		}

		/// <summary>
		/// The parent's document id, detail id and type overwrite the fields before any parameter
		/// is built, so values set on the object itself are discarded; Document_ID and
		/// DocumentDetail_ID are sent even when 0, while for the optional links a _purchaseorderId
		/// of 0 sends NULL and 57 sends 57.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm, IToBeOrdered parent)
		{
			_documentId = parent.TOBDocumentId;
			_documentdetailId = parent.TOBDocumentDetailId;
			_documentType = parent.TOBDocumentType;

			cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@DocumentDetail_ID", _documentdetailId);

            if (_purchaseorderId != 0)
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
            else
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", DBNull.Value);

            if (_purchaseorderdetailId != 0)
                cm.Parameters.AddWithValue("@PurchaseOrderDetail_ID", _purchaseorderdetailId);
            else
                cm.Parameters.AddWithValue("@PurchaseOrderDetail_ID", DBNull.Value);

            if (_irbillId != 0)
                cm.Parameters.AddWithValue("@IRBill_ID", _irbillId);
            else
                cm.Parameters.AddWithValue("@IRBill_ID", DBNull.Value);

            if (_irbilldetailId != 0)
                cm.Parameters.AddWithValue("@IRBillDetail_ID", _irbilldetailId);
            else
                cm.Parameters.AddWithValue("@IRBillDetail_ID", DBNull.Value);

            cm.Parameters.AddWithValue("@Status", _status);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);

            if (_newdocumentId != 0)
                cm.Parameters.AddWithValue("@NewDocument_ID", _newdocumentId);
            else
                cm.Parameters.AddWithValue("@NewDocument_ID", DBNull.Value);

            if (_newdocumentdetailId != 0)
                cm.Parameters.AddWithValue("@NewDocumentDetail_ID", _newdocumentdetailId);
            else
                cm.Parameters.AddWithValue("@NewDocumentDetail_ID", DBNull.Value);

            // Adding it with the current value lets AddWithValue infer an int parameter type
            // before the direction is switched to Output.
            cm.Parameters.AddWithValue("@NewToBeOrdered_ID", _tobeorderedId).Direction = ParameterDirection.Output;
		}

		/// <summary>
		/// The early return skips both the write and UpdateChildren when nothing changed; IsDirty
		/// is not overridden here, so the second check reads the same flag as the first.
		/// </summary>
		internal void Update(SqlTransaction tr, IToBeOrdered parent)
		{
			if (!IsDirty)
			{	return;	}
			
			if (base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
                MarkOld();
			}

			UpdateChildren(tr);
		}

		private void ExecuteUpdate(SqlTransaction tr, IToBeOrdered parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateToBeOrdered";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Unlike AddInsertParameters, the document keys and type are sent as held in the fields
		/// and are not re-read from the parent; zero link ids again become DBNull.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm, IToBeOrdered parent)
		{
			cm.Parameters.AddWithValue("@Document_ID", _documentId);
			cm.Parameters.AddWithValue("@DocumentDetail_ID", _documentdetailId);
			
			if (_purchaseorderId != 0)
				cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
			else
				cm.Parameters.AddWithValue("@PurchaseOrder_ID", DBNull.Value);
			
			if (_purchaseorderdetailId != 0)
				cm.Parameters.AddWithValue("@PurchaseOrderDetail_ID", _purchaseorderdetailId);
			else
				cm.Parameters.AddWithValue("@PurchaseOrderDetail_ID", DBNull.Value);
			
			if (_irbillId != 0)
				cm.Parameters.AddWithValue("@IRBill_ID", _irbillId);
			else
				cm.Parameters.AddWithValue("@IRBill_ID", DBNull.Value);
			
			if (_irbilldetailId != 0)
				cm.Parameters.AddWithValue("@IRBillDetail_ID", _irbilldetailId);
			else
				cm.Parameters.AddWithValue("@IRBillDetail_ID", DBNull.Value);
			
			cm.Parameters.AddWithValue("@Status", _status);
			cm.Parameters.AddWithValue("@DocumentType", _documentType);

			if (_newdocumentId != 0)
				cm.Parameters.AddWithValue("@NewDocument_ID", _newdocumentId);
			else
				cm.Parameters.AddWithValue("@NewDocument_ID", DBNull.Value);
			
			if (_newdocumentdetailId != 0)
				cm.Parameters.AddWithValue("@NewDocumentDetail_ID", _newdocumentdetailId);
			else
				cm.Parameters.AddWithValue("@NewDocumentDetail_ID", DBNull.Value);							
		}

		private void UpdateChildren(SqlTransaction tr)
		{

		}
	
		/// <summary>
		/// Returns without touching the database when the object is clean or was never inserted;
		/// after the delete, MarkNew flags it as new again so the in-memory object no longer claims
		/// a database row.
		/// </summary>
		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty)
			{	return;	}

			// if we're new then don't delete
			if (base.IsNew)
				return;

			ExecuteDelete(tr);
            MarkNew();
		}
		
		/// <summary>
		/// Deletes by the key alone.
		/// </summary>
		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteToBeOrdered";
				
				cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);

				cm.ExecuteNonQuery();
			}
		}

		#endregion
	}
}
