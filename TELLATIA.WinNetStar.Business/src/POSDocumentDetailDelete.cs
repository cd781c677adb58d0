/*
 * Holds the POS document detail lines recorded as deleted, as a child list owned by a POS
 * document, together with the child items in it. Items are loaded from a data reader and saved
 * through stored procedures inside the parent's SQL transaction. The list's Update first runs
 * DeleteSelf on each removed item and clears the removed list. It then inserts new items and
 * updates existing ones, passing the parent along so that inserts take its document id. Each item
 * fills its fields directly in FetchObject, marks itself old and then validates. Its setters mark
 * it dirty only when the value actually changes, and every save method skips items that are not
 * dirty.
 */
using System;
using System.ComponentModel;
using System.Text;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    #region POSDocumentDetailDeletes
    [Serializable]
	public class POSDocumentDetailDeletes : BusinessListBase<POSDocumentDetailDeletes, POSDocumentDetailDelete>
	{
		/// <summary>
		/// Data binding calls this when a grid adds a row: a new child item is created, appended to
		/// the list and returned so the grid can edit it.
		/// </summary>
		protected override object AddNewCore()
		{
			POSDocumentDetailDelete poslist = POSDocumentDetailDelete.NewPOSDocumentDetailDelete();
			Add(poslist);
			return poslist;
		}

		#region Factory Methods
		internal static POSDocumentDetailDeletes NewPOSDocumentDetailDeletes()
		{
			return new POSDocumentDetailDeletes();
		}
		internal static POSDocumentDetailDeletes GetPOSDocumentDetailDeletes(SafeDataReader dr)
		{
			return new POSDocumentDetailDeletes(dr);
		}
		private POSDocumentDetailDeletes()
		{
			// As a child, the list is saved only through its parent calling Update with the
			// parent's transaction, never by calling Save on it directly.
			MarkAsChild();
		}
		private POSDocumentDetailDeletes(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		#endregion

		private void Fetch(SafeDataReader dr)
		{
			// ListChanged events are turned off while rows are added so that bound controls are
			// not notified once per row; they are turned back on after the loop.
			RaiseListChangedEvents = false;
			// The loop consumes every remaining row of the reader, and each row becomes one item.
			while(dr.Read())
			{
				Add(POSDocumentDetailDelete.GetPOSDocumentDetailDelete(dr));
			}
			RaiseListChangedEvents = true;
		}

		internal void Update(SqlTransaction tr, POSDocument parent)
		{
			RaiseListChangedEvents = false;
			// Items removed from the list are deleted first. DeleteSelf does nothing for items
			// that never reached the database, and clearing DeletedList afterwards stops them from
			// being deleted again on the next save.
			foreach(POSDocumentDetailDelete obj in DeletedList)
			{
				obj.DeleteSelf(tr);
			}
			DeletedList.Clear();

			// IsNew decides between Insert and Update. Both return at once when the item is not
			// dirty, so unchanged rows cause no database call.
			foreach (POSDocumentDetailDelete poslist in this)
			{
				if (poslist.IsNew)
				{
					poslist.Insert(tr, parent);
				} else
				{
					poslist.Update(tr, parent);
				}
			}
			RaiseListChangedEvents = true;
		}
	}
	#endregion


	#region POSDocumentDetailDelete
	[Serializable]
	public class POSDocumentDetailDelete : BusinessBase<POSDocumentDetailDelete>
	{
		#region Properties
		/// <summary>
		/// This is the database key. It stays zero on a new item until ExecuteInsert reads the
		/// generated value back from the output parameter.
		/// </summary>
		private int _POSdocumentdetaildeleteId;
		/// <summary>
		/// DataObjectField(true, true) marks the property as the primary key and an identity column
		/// for data-binding designers.
		/// </summary>
		[DataObjectField(true, true)]
		public int POSdocumentdetaildeleteId
		{
			get
			{
				// With the second argument true, CanReadProperty throws when authorization rules
				// deny the read. AddAuthorizationRules adds no rules here.
				CanReadProperty("POSdocumentdetaildeleteId", true);
				return _POSdocumentdetaildeleteId;
			}
		}

		private int _POSdocumentId;
		public int POSdocumentId
		{
			get
			{
				CanReadProperty("POSdocumentId", true);
				return _POSdocumentId;
			}
			set
			{
				CanWriteProperty("POSdocumentId", true);
				// The Equals guard means that assigning the same value does not mark the object
				// dirty. PropertyHasChanged marks it dirty, rechecks that property's rules and
				// raises change notification.
				if (!_POSdocumentId.Equals(value))
				{
					_POSdocumentId = value;
					PropertyHasChanged("POSdocumentId");
				}
			}
		}

		private int _deletedReason;
		public int DeletedReason
		{
			get 
			{
				CanReadProperty("DeletedReason", true);
				return _deletedReason;
			}
			set
			{
				CanWriteProperty("DeletedReason", true);
				if (!_deletedReason.Equals(value))
				{
					_deletedReason = value;
					PropertyHasChanged("DeletedReason");
				}
			}
		}

		private int _itemId;
		public int ItemId
		{
			get
			{
				CanReadProperty("ItemId", true);
				return _itemId;
			}
			set
			{
				CanWriteProperty("ItemId", true);
				if (!_itemId.Equals(value))
				{
					_itemId = value;
					PropertyHasChanged("ItemId");
				}
			}
		}

		/// <summary>
		/// String fields start as empty strings and the setters turn null into empty, so the Length
		/// checks in the parameter builders and the Equals calls never meet null.
		/// </summary>
		private string _itemNumber = string.Empty;
		public string ItemNumber
		{
			get
			{
				CanReadProperty("ItemNumber", true);
				return _itemNumber;
			}
			set
			{
				CanWriteProperty("ItemNumber", true);
				if (value == null) value = string.Empty;
				if (!_itemNumber.Equals(value))
				{
					_itemNumber = value;
					PropertyHasChanged("ItemNumber");
				}
			}
		}

		private string _memo = string.Empty;
		public string Memo
		{
			get
			{
				CanReadProperty("Memo", true);
				return _memo;
			}
			set
			{
				CanWriteProperty("Memo", true);
				if (value == null) value = string.Empty;
				if (!_memo.Equals(value))
				{
					_memo = value;
					PropertyHasChanged("Memo");
				}
			}
		}

		/// <summary>
		/// A new line starts as an item line unless the caller changes LineType.
		/// </summary>
		private WholegoodPOSMaster.eLineType _lineType = WholegoodPOSMaster.eLineType.eItem;
		public WholegoodPOSMaster.eLineType LineType
		{
			get
			{
				CanReadProperty("LineType", true);
				return _lineType;
			}
			set
			{
				CanWriteProperty("LineType", true);
				if (!_lineType.Equals(value))
				{
					_lineType = value;
					PropertyHasChanged("LineType");
				}
			}
		}
		/// <summary>
		/// ItemType is derived text for display and has no authorization check. For example,
		/// eCoreReturn gives "Core Ret.", and any value not listed gives an empty string.
		/// </summary>
		public string ItemType
		{
			get
			{
				switch (_lineType)
				{
					case WholegoodPOSMaster.eLineType.eItem:
						return "Item";
					case WholegoodPOSMaster.eLineType.eCoreCharge:
						return "Core Chrg.";
					case WholegoodPOSMaster.eLineType.eCoreReturn:
						return "Core Ret.";
					case WholegoodPOSMaster.eLineType.eMisc:
						return "Misc.";
					case WholegoodPOSMaster.eLineType.eWholegood:
						return "Wholegood";
					case WholegoodPOSMaster.eLineType.eTradeIn:
						return "Trade-In";
					default:
						return "";
				}
			}
		}

		private string _complaint = string.Empty;
		public string Complaint
		{
			get
			{
				CanReadProperty("Complaint", true);
				return _complaint;
			}
			set
			{
				CanWriteProperty("Complaint", true);
				if (value == null) value = string.Empty;
				if (!_complaint.Equals(value))
				{
					_complaint = value;
					PropertyHasChanged("Complaint");
				}
			}
		}

		private string _description = string.Empty;
		public string Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}
			set
			{
				CanWriteProperty("Description", true);
				if (value == null) value = string.Empty;
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		private decimal _quantity;
		public decimal Quantity
		{
			get
			{
				CanReadProperty("Quantity", true);
				return _quantity;
			}
			set
			{
				CanWriteProperty("Quantity", true);
				if (!_quantity.Equals(value))
				{
					_quantity = value;
					PropertyHasChanged("Quantity");
				}
			}
		}

		private decimal _price;
		public decimal Price
		{
			get
			{
				CanReadProperty("Price", true);
				return _price;
			}
			set
			{
				CanWriteProperty("Price", true);
				if (!_price.Equals(value))
				{
					_price = value;
					PropertyHasChanged("Price");
				}
			}
		}

		private string _addedBy = string.Empty;
		public string AddedBy
		{
			get
			{
				CanReadProperty("AddedBy", true);
				return _addedBy;
			}
			set
			{
				CanWriteProperty("AddedBy", true);
				if (value == null) value = string.Empty;
				if (!_addedBy.Equals(value))
				{
					_addedBy = value;
					PropertyHasChanged("AddedBy");
				}
			}
		}

		/// <summary>
		/// The constructor argument false sets up an empty date that does not count as the minimum
		/// date. While the date is empty, DBValue yields DBNull, so an insert writes NULL for
		/// AddedByDate unless a date was set.
		/// </summary>
		SmartDate _addedByDate = new SmartDate(false);
		public DateTime AddedByDate
		{
			get
			{
				CanReadProperty("AddedByDate", true);
				return _addedByDate.Date;
			}
			set
			{
				CanWriteProperty("AddedByDate", true);
				if (!_addedByDate.Equals(value))
				{
					_addedByDate.Date = value;
					PropertyHasChanged("AddedByDate");
				}
			}
		}

		/// <summary>
		/// This property exposes the same SmartDate as text, so setting it parses through
		/// SmartDate.Text and also changes AddedByDate.
		/// </summary>
		public string AddedByDateString
		{
			get
			{
				CanReadProperty("AddedByDateString", true);
				return _addedByDate.Text;
			}
			set
			{
				CanWriteProperty("AddedByDateString", true);
				if (value == null) value = string.Empty;
				if (!_addedByDate.Equals(value))
				{
					_addedByDate.Text = value;
					PropertyHasChanged("AddedByDateString");
				}
			}
		}

		/// <summary>
		/// The initialiser records the current CSLA user name on each new item, so callers need not
		/// set DeletedBy. A fetched item overwrites it from the DeletedBy column.
		/// </summary>
		private string _deletedBy = Csla.ApplicationContext.User.Identity.Name;
		public string DeletedBy
		{
			get
			{
				CanReadProperty("DeletedBy", true);
				return _deletedBy;
			}
			set
			{
				CanWriteProperty("DeletedBy", true);
				if (value == null) value = string.Empty;
				if (!_deletedBy.Equals(value))
				{
					_deletedBy = value;
					PropertyHasChanged("DeletedBy");
				}
			}
		}

		/// <summary>
		/// The date starts at the moment the object is constructed. DeletedByDate has no setter, so
		/// only DeletedByDateString or a fetch can change it.
		/// </summary>
		SmartDate _deletedByDate = new SmartDate(DateTime.Now);
		public DateTime DeletedByDate
		{
			get
			{
				CanReadProperty("DeletedByDate", true);
				return _deletedByDate.Date;
			}
		}

		public string DeletedByDateString
		{
			get
			{
				CanReadProperty("DeletedByDateString", true);
				return _deletedByDate.Text;
			}
			set
			{
				CanWriteProperty("DeletedByDateString", true);
				if (value == null) value = string.Empty;
				if (!_deletedByDate.Equals(value))
				{
					_deletedByDate.Text = value;
					PropertyHasChanged("DeletedByDateString");
				}
			}
		}
		#endregion

		/// <summary>
		/// CSLA uses this value as the object's identity. It is zero until the row has been
		/// inserted.
		/// </summary>
		protected override object GetIdValue()
		{
			return _POSdocumentdetaildeleteId;
		}


		#region Business Rules
		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// The length limits are ItemNumber and Description at 255 characters and AddedBy and
			// DeletedBy at 50. A longer value leaves the object invalid; the rules are rechecked
			// when a property changes and when the item is created or fetched.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemNumber", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
			
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddedBy", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DeletedBy", 50));
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		protected override void AddAuthorizationRules()
		{
		}
		#endregion


		#region Factory Methods
		internal static POSDocumentDetailDelete NewPOSDocumentDetailDelete()
		{
			return new POSDocumentDetailDelete();
		}
		internal static POSDocumentDetailDelete GetPOSDocumentDetailDelete(SafeDataReader dr)
		{
			return new POSDocumentDetailDelete(dr);
		}
		private POSDocumentDetailDelete()
		{
			// A new item runs its rules at once, so any broken rules show before the first edit.
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		private POSDocumentDetailDelete(SafeDataReader dr)
		{
			MarkAsChild();
			// The item reads the reader's current row and does not advance the reader itself; the
			// list's Fetch loop moves it along.
			Fetch(dr);
		}
		#endregion


		#region Data Access - Fetch Methods
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// MarkOld sets both IsNew and IsDirty to false, so a fetched item that is never edited
			// is not written back when the document is saved.
			MarkOld();
			// The rules are checked after loading, so values from the database that break the
			// length limits show up as invalid.
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader returns zero or an empty string for NULL columns. For example, a NULL
			// Item_ID loads as 0, and the parameter builders send 0 back as NULL.
			_POSdocumentdetaildeleteId = dr.GetInt32("POSDocumentDetailDelete_ID");
			
			_POSdocumentId = dr.GetInt32("POSDocument_ID");
			_itemId = dr.GetInt32("Item_ID");
			_itemNumber = dr.GetString("ItemNumber");
			_description = dr.GetString("Description");
			_quantity = dr.GetDecimal("Quantity");
			_price = dr.GetDecimal("Price");
			_addedBy = dr.GetString("AddedBy");
			// Passing the field's current EmptyIsMin keeps the same handling of empty dates that
			// the initialiser set up.
			_addedByDate = dr.GetSmartDate("AddedByDate", _addedByDate.EmptyIsMin);
			_deletedBy = dr.GetString("DeletedBy");
			_deletedByDate = dr.GetSmartDate("DeletedByDate", _deletedByDate.EmptyIsMin);
			// The stored integer is cast to the enum without a range check; a value outside the
			// listed cases shows as an empty ItemType.
			_lineType = (WholegoodPOSMaster.eLineType)dr.GetInt32("LineType");
			_complaint = dr.GetString("Complaint");
			_deletedReason = dr.GetInt32("DeletedReason");
			_memo = dr.GetString("Memo");

		}
		/// <summary>
		/// The item has no child objects, so FetchChildren and UpdateChildren have nothing to load
		/// or save.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
		}
		#endregion

		#region Data Access - Insert
		internal void Insert(SqlTransaction tr, POSDocument parent)
		{
			if (!IsDirty) return;

			// The insert runs first and MarkOld follows, so the item counts as existing and later
			// saves go through Update.
			ExecuteInsert(tr,parent);
			MarkOld();
			UpdateChildren(tr);
		}
		private void ExecuteInsert(SqlTransaction tr, POSDocument parent)
		{
			using(SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "AddPOSDocumentDetailDelete";
				AddInsertParameters(cm,parent);
				cm.ExecuteNonQuery();
				// The new key is read from the output parameter after the procedure has run; the
				// cast to int needs the procedure to have set it.
				_POSdocumentdetaildeleteId = (int) cm.Parameters["@NewPOSDocumentDetailDelete_ID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, POSDocument parent)
		{
			// The parent's document id overwrites any value set through POSdocumentId, so the
			// stored row is attached to the document being saved.
			_POSdocumentId = parent.PosdocumentId;
			cm.Parameters.AddWithValue("@POSDocument_ID", _POSdocumentId);
			// Zero numbers and empty strings are sent as DBNull. For example, a quantity of 0 is
			// stored as NULL and loads back as 0 through SafeDataReader.
			if (_itemId != 0)
			{
				cm.Parameters.AddWithValue("@Item_ID", _itemId);
			} else {
				cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);
			}
			if (_itemNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
			} else {
				cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value);
			}
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			} else {
				cm.Parameters.AddWithValue("@Description", DBNull.Value);
			}
			if (_quantity != 0)
			{
				cm.Parameters.AddWithValue("@Quantity", _quantity);
			} else {
				cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
			}
			if (_price != 0)
			{
				cm.Parameters.AddWithValue("@Price", _price);
			} else {
				cm.Parameters.AddWithValue("@Price", DBNull.Value);
			}
			if (_addedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@AddedBy", _addedBy);
			} else {
				cm.Parameters.AddWithValue("@AddedBy", DBNull.Value);
			}
			// DBValue is already DBNull for an empty date, so no separate empty check is needed
			// here.
			cm.Parameters.AddWithValue("@AddedByDate", _addedByDate.DBValue);
			if (_deletedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@DeletedBy", _deletedBy);
			} else {
				cm.Parameters.AddWithValue("@DeletedBy", DBNull.Value);
			}
			// The enum is compared with its underlying value zero; a line type with that
			// underlying value is sent as NULL.
			if (_lineType != 0)
			{
				cm.Parameters.AddWithValue("@LineType", _lineType);
			} else {
				cm.Parameters.AddWithValue("@LineType", DBNull.Value);
			}
			if (_complaint.Length > 0)
			{
				cm.Parameters.AddWithValue("@Complaint", _complaint);
			} else {
				cm.Parameters.AddWithValue("@Complaint", DBNull.Value);
			}
			if (_memo.Length > 0)
			{
				cm.Parameters.AddWithValue("@Memo", _memo);
			} else {
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);
			}

			cm.Parameters.AddWithValue("@DeletedByDate", _deletedByDate.DBValue);
			// Unlike the other numbers, DeletedReason is always sent as a value, even when it is
			// zero.
			cm.Parameters.AddWithValue("@DeletedReason", _deletedReason);

			// The parameter starts with the current key, which is zero on a new item. Its
			// direction is Output so the procedure can return the generated key.
			cm.Parameters.AddWithValue("@NewPOSDocumentDetailDelete_ID", _POSdocumentdetaildeleteId);
			cm.Parameters["@NewPOSDocumentDetailDelete_ID"].Direction = System.Data.ParameterDirection.Output;
		}
		#endregion
	
	
		#region Data Access - Update
		/// <summary>
		/// An existing item is written only when it is dirty. MarkOld then clears the dirty flag,
		/// so the next save skips it unless it is edited again.
		/// </summary>
		internal void Update(SqlTransaction tr, POSDocument parent)
		{
			if (!IsDirty) return;

			if (IsDirty)
			{
				ExecuteUpdate(tr, parent);
				MarkOld();
			}
			UpdateChildren(tr);
		}
		private void ExecuteUpdate(SqlTransaction tr, POSDocument parent)
		{
			using(SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdatePOSDocumentDetailDelete";
				AddUpdateParameters(cm,parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, POSDocument parent)
		{
			// The row is found by its key. The document id sent here is the stored value, not the
			// parent's id as in the insert.
			cm.Parameters.AddWithValue("@POSDocumentDetailDelete_ID", _POSdocumentdetaildeleteId);
			
			cm.Parameters.AddWithValue("@POSDocument_ID", _POSdocumentId);
			if (_itemId != 0)
			{
				cm.Parameters.AddWithValue("@Item_ID", _itemId);
			} else {
				cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);
			}
			if (_itemNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
			} else {
				cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value);
			}
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			} else {
				cm.Parameters.AddWithValue("@Description", DBNull.Value);
			}
			if (_quantity != 0)
			{
				cm.Parameters.AddWithValue("@Quantity", _quantity);
			} else {
				cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
			}
			if (_price != 0)
			{
				cm.Parameters.AddWithValue("@Price", _price);
			} else {
				cm.Parameters.AddWithValue("@Price", DBNull.Value);
			}
			if (_addedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@AddedBy", _addedBy);
			} else {
				cm.Parameters.AddWithValue("@AddedBy", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@AddedByDate", _addedByDate.DBValue);
			if (_deletedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@DeletedBy", _deletedBy);
			} else {
				cm.Parameters.AddWithValue("@DeletedBy", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@DeletedByDate", _deletedByDate.DBValue);
			if (_lineType != 0)
			{
				cm.Parameters.AddWithValue("@LineType", _lineType);
			} else {
				cm.Parameters.AddWithValue("@LineType", DBNull.Value);
			}
			if (_complaint.Length > 0)
			{
				cm.Parameters.AddWithValue("@Complaint", _complaint);
			} else {
				cm.Parameters.AddWithValue("@Complaint", DBNull.Value);
			}
			if (_memo.Length > 0)
			{
				cm.Parameters.AddWithValue("@Memo", _memo);
			} else {
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@DeletedReason", _deletedReason);
		}

		private void UpdateChildren(SqlTransaction tr)
		{
		}
		#endregion
	
		#region Data Access - Delete
		/// <summary>
		/// A new item never reached the database, so there is nothing to delete. After deleting,
		/// MarkNew flags the object as new again, so if it were added back it would be inserted as
		/// a fresh row.
		/// </summary>
		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty) return;
			// if we're new then don't update the database
			if (this.IsNew) return;
			ExecuteDelete(tr);
			MarkNew();
		}
		private void ExecuteDelete(SqlTransaction tr)
		{
			using(SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeletePOSDocumentDetailDelete";
				cm.Parameters.AddWithValue("@POSDocumentDetailDelete_ID",_POSdocumentdetaildeleteId);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
		
	}
    #endregion
}
