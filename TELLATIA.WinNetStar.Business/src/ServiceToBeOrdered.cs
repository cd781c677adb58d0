/*
 * Keeps the to-be-ordered rows linked to a service document line as a child list of editable
 * records. The list fills itself from a reader positioned on those rows. On save the parent hands
 * it a SQL transaction and itself, and every command runs in that one transaction. The list
 * deletes removed items, then inserts new ones and updates changed ones through stored procedures.
 * New items take their document and line keys from the parent at insert time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
	[Serializable()]
	public class ServiceToBeOrderedList : BusinessListBase<ServiceToBeOrderedList, ServiceToBeOrdered> {
		internal static ServiceToBeOrderedList NewServiceToBeOrderedList() {
			return new ServiceToBeOrderedList();
		}

		/// <summary>
		/// Reads every remaining row of the reader, so the caller must pass a reader already
		/// positioned on the to-be-ordered result set.
		/// </summary>
		internal static ServiceToBeOrderedList GetServiceToBeOrderedList(SafeDataReader dr) {
			return new ServiceToBeOrderedList(dr);
		}

		/// <summary>
		/// Called when a bound control or caller asks for a new row; the fresh item is added before
		/// it is returned, so it is inserted on the next save.
		/// </summary>
		protected override object AddNewCore() {
			ServiceToBeOrdered item = ServiceToBeOrdered.NewServiceToBeOrdered();
			Add(item);
			return item;
		}

		/// <summary>
		/// Marked as a child so the list is saved only through its parent, never on its own.
		/// </summary>
		private ServiceToBeOrderedList() {
			MarkAsChild();
		}

		private ServiceToBeOrderedList(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}

		private void Fetch(SafeDataReader dr) {
			// Events are switched off while loading so bound controls get one refresh instead of
			// one per row.
			RaiseListChangedEvents = false;
			while (dr.Read()) {
				Add(ServiceToBeOrdered.GetServiceToBeOrdered(dr));
			}
			RaiseListChangedEvents = true;
		}

		/// <summary>
		/// Runs inside the caller's transaction, so a failure in any item lets the caller roll back
		/// the whole set.
		/// </summary>
		internal void Update(SqlTransaction tr, ServiceDocumentDetail parent) {
			RaiseListChangedEvents = false;
			// update (thus deleting) any deleted child objects
			foreach (ServiceToBeOrdered item in DeletedList) {
				item.DeleteSelf(tr);
			}
			// now that they are deleted, remove them from memory too
			DeletedList.Clear();
			// add/update any current child objects
			foreach (ServiceToBeOrdered item in this) {
				// IsNew picks the stored procedure: items never saved get AddToBeOrdered, while
				// fetched or already inserted ones get UpdateToBeOrdered.
				if (item.IsNew) {
					item.Insert(tr, parent);
				} else {
					item.Update(tr, parent);
				}
			}
			RaiseListChangedEvents = true;
		}
	}

	[Serializable()]
	public class ServiceToBeOrdered : BusinessBase<ServiceToBeOrdered> {
		/// <summary>
		/// Stored as its integer value in the Status column; a cast from any other integer still
		/// succeeds and yields an unnamed value.
		/// </summary>
		public enum OrderStatus
		{
			eNA = 0,
			eOpen = 1,
			eOrdered = 2,
			eClosed = 3
		}
		/// <summary>
		/// New items start Open.
		/// </summary>
		private OrderStatus _status = OrderStatus.eOpen;
		private int _tobeorderedId;
		private int _posdocumentId;
		private int _posdocumentdetailId;
		private int _purchaseorderId;
		private int _irbillId;
		/// <summary>
		/// Created per instance, so two unsaved items never share an identity.
		/// </summary>
		private Guid _tempId = Guid.NewGuid();

		[System.ComponentModel.DataObjectField(true, true)]
		public int TobeorderedId {
			get {
				CanReadProperty("TobeorderedId", true);
				return _tobeorderedId;
			}
		}

		public int PosdocumentId {
			get {
				CanReadProperty("PosdocumentId", true);
				return _posdocumentId;
			}
			set {
				CanWriteProperty("PosdocumentId", true);
				if (!_posdocumentId.Equals(value)) {
					_posdocumentId = value;
					PropertyHasChanged("PosdocumentId");
				}
			}
		}

		public int PosdocumentdetailId {
			get {
				CanReadProperty("PosdocumentdetailId", true);
				return _posdocumentdetailId;
			}
			set {
				CanWriteProperty("PosdocumentdetailId", true);
				if (!_posdocumentdetailId.Equals(value)) {
					_posdocumentdetailId = value;
					PropertyHasChanged("PosdocumentdetailId");
				}
			}
		}

		public int PurchaseorderId {
			get {
				CanReadProperty("PurchaseorderId", true);
				return _purchaseorderId;
			}
			set {
				CanWriteProperty("PurchaseorderId", true);
				if (!_purchaseorderId.Equals(value)) {
					_purchaseorderId = value;
					PropertyHasChanged("PurchaseorderId");
				}
			}
		}

		public int IrbillId {
			get {
				CanReadProperty("IrbillId", true);
				return _irbillId;
			}
			set {
				CanWriteProperty("IrbillId", true);
				if (!_irbillId.Equals(value)) {
					_irbillId = value;
					PropertyHasChanged("IrbillId");
				}
			}
		}

		public OrderStatus Status {
			get {
				CanReadProperty("Status", true);
				return _status;
			}
			set {
				CanWriteProperty("Status", true);
				if (!_status.Equals(value)) {
					_status = value;
					PropertyHasChanged("Status");
				}
			}
		}

		/// <summary>
		/// A new item uses its own temporary ID until the insert returns the database key.
		/// </summary>
		protected override object GetIdValue() {
			// Example: a new item reports its Guid; once ExecuteInsert stores a returned key such
			// as 57 it reports 57, so identity changes exactly once, at insert.
			if (_tobeorderedId == 0)
				return _tempId;
			return _tobeorderedId;
		}

		private void AddCustomRules() {
		}

		private void AddCommonRules() {

		}

		protected override void AddBusinessRules() {
			AddCommonRules();
			AddCustomRules();
		}

		protected override void AddAuthorizationRules() {
		}


		internal static ServiceToBeOrdered NewServiceToBeOrdered() {
			return new ServiceToBeOrdered();
		}

		internal static ServiceToBeOrdered GetServiceToBeOrdered(SafeDataReader dr) {
			return new ServiceToBeOrdered(dr);
		}

		/// <summary>
		/// No rules are registered, so CheckRules leaves the new item valid.
		/// </summary>
		private ServiceToBeOrdered() {
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		private ServiceToBeOrdered(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// MarkOld makes a fetched item count as stored and unchanged, so a later save skips it
		/// unless a property changes.
		/// </summary>
		private void Fetch(SafeDataReader dr) {
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		/// <summary>
		/// SafeDataReader returns 0 for a NULL key column, which matches how inserts and updates
		/// send 0 as NULL.
		/// </summary>
		private void FetchObject(SafeDataReader dr) {

			_tobeorderedId = dr.GetInt32("ToBeOrdered_ID");
			_posdocumentId = dr.GetInt32("POSDocument_ID");
			_posdocumentdetailId = dr.GetInt32("POSDocumentDetail_ID");
			_purchaseorderId = dr.GetInt32("PurchaseOrder_ID");
			_irbillId = dr.GetInt32("IRBill_ID");
			_status = (OrderStatus)dr.GetInt32("Status");
		}

		private void FetchChildren(SafeDataReader dr) {
		}

		/// <summary>
		/// A clean item is skipped; after the insert MarkOld clears the new and dirty state, so the
		/// next save updates instead of inserting again.
		/// </summary>
		internal void Insert(SqlTransaction tr, ServiceDocumentDetail parent) {
			if (!IsDirty) return;
			ExecuteInsert(tr, parent);
			MarkOld();
			UpdateChildren(tr);
		}

		private void ExecuteInsert(SqlTransaction tr, ServiceDocumentDetail parent) {
			using (SqlCommand cm = tr.Connection.CreateCommand()) {
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddToBeOrdered";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The cast needs the procedure to set the output parameter to an int; this key
				// then replaces the Guid as the item's identity.
				_tobeorderedId = (int)cm.Parameters["@NewToBeOrdered_ID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, ServiceDocumentDetail parent) {
			// The parent's keys overwrite whatever the item held, so every inserted row links to
			// the parent line being saved.
			_posdocumentId = parent.PosdocumentId;
			_posdocumentdetailId = parent.ServiceDocumentDetailId;
			cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
			cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentdetailId);
			// Zero means no link and is sent as NULL: a purchase order of 0 stores NULL, and 12
			// stores 12. The bill key below follows the same rule.
			if (_purchaseorderId != 0) {
				cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
			} else {
				cm.Parameters.AddWithValue("@PurchaseOrder_ID", DBNull.Value);
			}
			if (_irbillId != 0) {
				cm.Parameters.AddWithValue("@IRBill_ID", _irbillId);
			} else {
				cm.Parameters.AddWithValue("@IRBill_ID", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Status", _status);
			// Seeded with the current key, 0 for a new item, and switched to output so
			// ExecuteInsert can read the generated key back.
			cm.Parameters.AddWithValue("@NewToBeOrdered_ID", _tobeorderedId);
			cm.Parameters["@NewToBeOrdered_ID"].Direction = ParameterDirection.Output;
		}

		/// <summary>
		/// Only a changed item writes its row, and MarkOld then resets its dirty state for the next
		/// save.
		/// </summary>
		internal void Update(SqlTransaction tr, ServiceDocumentDetail parent) {
			if (!IsDirty) return;
			if (base.IsDirty) {
				ExecuteUpdate(tr, parent);
				MarkOld();
			}
			UpdateChildren(tr);
		}

		private void ExecuteUpdate(SqlTransaction tr, ServiceDocumentDetail parent) {
			using (SqlCommand cm = tr.Connection.CreateCommand()) {
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateToBeOrdered";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, ServiceDocumentDetail parent) {
			// Unlike inserts, updates send the stored document keys rather than the parent's.
			cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
			cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
			cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentdetailId);
			if (_purchaseorderId != 0) {
				cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
			} else {
				cm.Parameters.AddWithValue("@PurchaseOrder_ID", DBNull.Value);
			}
			if (_irbillId != 0) {
				cm.Parameters.AddWithValue("@IRBill_ID", _irbillId);
			} else {
				cm.Parameters.AddWithValue("@IRBill_ID", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Status", _status);
		}

		private void UpdateChildren(SqlTransaction tr) {
		}

		/// <summary>
		/// Items that were never stored have no row to delete; after deleting, MarkNew marks the
		/// item as not in the database.
		/// </summary>
		internal void DeleteSelf(SqlTransaction tr) {
			if (!IsDirty) return;
			// if we're new then don't update the database
			if (IsNew) return;
			ExecuteDelete(tr);
			MarkNew();
		}

		private void ExecuteDelete(SqlTransaction tr) {
			using (SqlCommand cm = tr.Connection.CreateCommand()) {
				cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteToBeOrdered";
				cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
				cm.ExecuteNonQuery();
			}
		}
	}
}
