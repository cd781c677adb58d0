/*
 * Holds one transfer line as a child object. For each side it keeps the item, its number and
 * description text, pricing units, quantity and account, with a unit cost only on the from side.
 * Lines are read from a reader row and written through stored procedures inside the parent
 * transfer's transaction. Insert takes the parent's id and reads back the new line id, Update
 * addresses the row by that id, and DeleteSelf skips lines never saved. Every save sends Amount,
 * worked out from the from side at that moment, along with the stored fields.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// One line of an inventory transfer: a quantity of one item taken out of inventory (from)
	/// and put into another (to), each booked to its own account.
	/// </summary>
	[Serializable()]
	public class InventoryTransferDetail : BusinessBase<InventoryTransferDetail>
	{
		#region Business Properties and Methods
		#region Properties
		private int _iTDetailID;
		private int _inventoryTransferID;
		/// <summary>
		/// Neither FetchObject nor AddParameters reads or writes this field, so it is zero after
		/// loading.
		/// </summary>
		private int _surrogateKey;
		private int _itemNumberFrom;
		/// <summary>
		/// The text fields start empty rather than null, so their setters can compare with Equals
		/// without a null check.
		/// </summary>
		private string _itemNumberFromConcat = string.Empty;
		private string _itemDescriptionFrom = string.Empty;
		private decimal _numOfPricingUnitsIncludedInCostFrom;
		private decimal _quantityFrom;
		private decimal _unitCostFrom;
		private int _gLAccountIDFrom;
		private string _gLAccountDescFrom = string.Empty;
		private int _itemNumberTo;
		private string _itemNumberToConcat = string.Empty;
		private string _itemDescriptionTo = string.Empty;
		private decimal _numOfPricingUnitsIncludedInCostTo;
		private decimal _quantityTo;
		private int _gLAccountIDTo;
		private string _gLAccountDescTo = string.Empty;
		/// <summary>
		/// Both dates start as today for a new line; loading replaces them.
		/// </summary>
		private SmartDate _postedDate = new SmartDate(DateTime.Today);
		private SmartDate _documentDate = new SmartDate(DateTime.Today);
		#endregion

		/// <summary>
		/// Marks the id as the primary key and an identity column for data-bound designers.
		/// </summary>
		[DataObjectField(true, true)]
		public int ITDetailID
		{
			get
			{
				return _iTDetailID;
			}
		}

		/// <summary>
		/// A transfer line holds no lock of its own; the transfer and its document decide whether
		/// it can be edited.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return false;
			}
		}

		public string BrokenRules
		{
			get
			{
				// Each broken rule's description followed by a new line; empty when no rule is
				// broken.
				System.Text.StringBuilder returnValue = new System.Text.StringBuilder();
				foreach (BrokenRule rule in this.BrokenRulesCollection)
				{
					returnValue.Append(rule.Description + Environment.NewLine);
				}
				return returnValue.ToString();
			}
		}

		/// <summary>
		/// Pairs the line with its two ledger lines while the document is posted; it is not saved.
		/// </summary>
		public int SurrogateKey
		{
			get
			{
				return _surrogateKey;
			}
			set
			{
				// Setting it does not call PropertyHasChanged, so it neither marks the line dirty
				// nor raises a change notice.
				_surrogateKey = value;
			}
		}

		public int ItemNumberFrom
		{
			get
			{
				return _itemNumberFrom;
			}
			set
			{
				// Like the other setters, this raises a change notice and marks the line dirty
				// only when the value really differs.
				if (!_itemNumberFrom.Equals(value))
				{
					_itemNumberFrom = value;
					PropertyHasChanged("ItemNumberFrom");
				}
			}
		}

		/// <summary>
		/// Saved next to ItemNumberFrom; the code keeps no link between the two, so callers set
		/// both.
		/// </summary>
		public string ItemNumberFromConcat
		{
			get
			{
				return _itemNumberFromConcat;
			}
			set
			{
				// A null is stored as an empty string, so the field never holds null and assigning
				// null to an empty field changes nothing.
				if (value == null) { value = string.Empty; }
				if (!_itemNumberFromConcat.Equals(value))
				{
					_itemNumberFromConcat = value;
					PropertyHasChanged("ItemNumberFromConcat");
				}
			}
		}

		public string ItemDescriptionFrom
		{
			get
			{
				return _itemDescriptionFrom;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_itemDescriptionFrom.Equals(value))
				{
					_itemDescriptionFrom = value;
					PropertyHasChanged("ItemDescriptionFrom");
				}
			}
		}

		public decimal NumOfPricingUnitsIncludedInCostFrom
		{
			get
			{
				return _numOfPricingUnitsIncludedInCostFrom;
			}
			set
			{
				if (!_numOfPricingUnitsIncludedInCostFrom.Equals(value))
				{
					_numOfPricingUnitsIncludedInCostFrom = value;
					PropertyHasChanged("NumOfPricingUnitsIncludedInCostFrom");
				}
			}
		}

		public decimal QuantityFrom
		{
			get
			{
				return _quantityFrom;
			}
			set
			{
				if (!_quantityFrom.Equals(value))
				{
					_quantityFrom = value;
					PropertyHasChanged("QuantityFrom");
				}
			}
		}

		/// <summary>
		/// Cost for NumOfPricingUnitsIncludedInCostFrom units, not for one unit, as Amount reads
		/// it.
		/// </summary>
		public decimal UnitCostFrom
		{
			get
			{
				return _unitCostFrom;
			}
			set
			{
				if (!_unitCostFrom.Equals(value))
				{
					_unitCostFrom = value;
					PropertyHasChanged("UnitCostFrom");
				}
			}
		}

		public int GLAccountIDFrom
		{
			get
			{
				return _gLAccountIDFrom;
			}
			set
			{
				if (!_gLAccountIDFrom.Equals(value))
				{
					_gLAccountIDFrom = value;
					PropertyHasChanged("GLAccountIDFrom");
				}
			}
		}

		/// <summary>
		/// Stored with the line and sent on each save, while GLAccountIDFrom identifies the
		/// account; setting one does not update the other.
		/// </summary>
		public string GLAccountDescFrom
		{
			get
			{
				return _gLAccountDescFrom;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_gLAccountDescFrom.Equals(value))
				{
					_gLAccountDescFrom = value;
					PropertyHasChanged("GLAccountDescFrom");
				}
			}
		}

		public int ItemNumberTo
		{
			get
			{
				return _itemNumberTo;
			}
			set
			{
				if (!_itemNumberTo.Equals(value))
				{
					_itemNumberTo = value;
					PropertyHasChanged("ItemNumberTo");
				}
			}
		}

		public string ItemNumberToConcat
		{
			get
			{
				return _itemNumberToConcat;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_itemNumberToConcat.Equals(value))
				{
					_itemNumberToConcat = value;
					PropertyHasChanged("ItemNumberToConcat");
				}
			}
		}

		public string ItemDescriptionTo
		{
			get
			{
				return _itemDescriptionTo;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_itemDescriptionTo.Equals(value))
				{
					_itemDescriptionTo = value;
					PropertyHasChanged("ItemDescriptionTo");
				}
			}
		}

		public decimal NumOfPricingUnitsIncludedInCostTo
		{
			get
			{
				return _numOfPricingUnitsIncludedInCostTo;
			}
			set
			{
				if (!_numOfPricingUnitsIncludedInCostTo.Equals(value))
				{
					_numOfPricingUnitsIncludedInCostTo = value;
					PropertyHasChanged("NumOfPricingUnitsIncludedInCostTo");
				}
			}
		}

		public decimal QuantityTo
		{
			get
			{
				return _quantityTo;
			}
			set
			{
				if (!_quantityTo.Equals(value))
				{
					_quantityTo = value;
					PropertyHasChanged("QuantityTo");
				}
			}
		}

		public int GLAccountIDTo
		{
			get
			{
				return _gLAccountIDTo;
			}
			set
			{
				if (!_gLAccountIDTo.Equals(value))
				{
					_gLAccountIDTo = value;
					PropertyHasChanged("GLAccountIDTo");
				}
			}
		}

		public string GLAccountDescTo
		{
			get
			{
				return _gLAccountDescTo;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_gLAccountDescTo.Equals(value))
				{
					_gLAccountDescTo = value;
					PropertyHasChanged("GLAccountDescTo");
				}
			}
		}

		/// <summary>
		/// The cost moved: the from quantity at the from unit cost, where the unit cost is for
		/// NumOfPricingUnitsIncludedInCostFrom units (none given counts as one). For example, 5 at
		/// 12.00 per 10 units gives 6.00.
		/// </summary>
		public decimal Amount
		{
			get
			{
				// A zero count of pricing units is replaced by one only for this sum; the stored
				// field stays zero.
				decimal units = _numOfPricingUnitsIncludedInCostFrom == 0 ? 1 : _numOfPricingUnitsIncludedInCostFrom;
				return _quantityFrom * _unitCostFrom / units;
			}
		}

		/// <summary>
		/// Assigning the date already held leaves the line unchanged.
		/// </summary>
		public DateTime PostedDate
		{
			get
			{
				return _postedDate.Date;
			}
			set
			{
				if (!_postedDate.Date.Equals(value))
				{
					_postedDate = new SmartDate(value);
					PropertyHasChanged("PostedDate");
				}
			}
		}

		public DateTime DocumentDate
		{
			get
			{
				return _documentDate.Date;
			}
			set
			{
				if (!_documentDate.Date.Equals(value))
				{
					_documentDate = new SmartDate(value);
					PropertyHasChanged("DocumentDate");
				}
			}
		}

		protected override object GetIdValue()
		{
			return _iTDetailID;
		}
		#endregion

		#region Factory Methods

		internal static InventoryTransferDetail NewInventoryTransferDetail()
		{
			return new InventoryTransferDetail();
		}

		internal static InventoryTransferDetail GetInventoryTransferDetail(SafeDataReader dr)
		{
			return new InventoryTransferDetail(dr);
		}

		/// <summary>
		/// A new line starts as a child with zero ids; the transfer id is set only when it is
		/// inserted.
		/// </summary>
		private InventoryTransferDetail()
		{
			/* Require use of factory methods */
			MarkAsChild();
		}

		private InventoryTransferDetail(SafeDataReader dr)
		{
			MarkAsChild();
			// Fields are filled first and then marked saved and unchanged, so a loaded line is not
			// dirty.
			FetchObject(dr);
			MarkOld();
		}
		#endregion

		#region Data Access

		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match the result set the parent reads; an absent column makes the
			// read fail.
			_iTDetailID = dr.GetInt32("ITDetail_ID");
			_inventoryTransferID = dr.GetInt32("InventoryTransfer_ID");
			_itemNumberFrom = dr.GetInt32("ItemNumberFrom");
			_itemNumberFromConcat = dr.GetString("ItemNumberFromConcat");
			_itemDescriptionFrom = dr.GetString("ItemDescriptionFrom");
			_numOfPricingUnitsIncludedInCostFrom = dr.GetDecimal("NumOfPricingUnitsIncludedInCostFrom");
			_quantityFrom = dr.GetDecimal("QuantityFrom");
			_unitCostFrom = dr.GetDecimal("UnitCostFrom");
			_gLAccountIDFrom = dr.GetInt32("GLAccountIDFrom");
			_gLAccountDescFrom = dr.GetString("GLAccountDescFrom");
			_itemNumberTo = dr.GetInt32("ItemNumberTo");
			_itemNumberToConcat = dr.GetString("ItemNumberToConcat");
			_itemDescriptionTo = dr.GetString("ItemDescriptionTo");
			_numOfPricingUnitsIncludedInCostTo = dr.GetDecimal("NumOfPricingUnitsIncludedInCostTo");
			_quantityTo = dr.GetDecimal("QuantityTo");
			_gLAccountIDTo = dr.GetInt32("GLAccountIDTo");
			_gLAccountDescTo = dr.GetString("GLAccountDescTo");
			// A NULL date is read as empty, using the EmptyIsMin setting of the date already in
			// the field.
			_postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
		}

		private void AddParameters(SqlCommand cm)
		{
			// AddParameters serves both Insert and Update; only the line's own id is added by each
			// caller.
			cm.Parameters.AddWithValue("@InventoryTransfer_ID", _inventoryTransferID);
			cm.Parameters.AddWithValue("@ItemNumberFrom", _itemNumberFrom);
			cm.Parameters.AddWithValue("@ItemNumberFromConcat", _itemNumberFromConcat);
			cm.Parameters.AddWithValue("@ItemDescriptionFrom", _itemDescriptionFrom);
			cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCostFrom", _numOfPricingUnitsIncludedInCostFrom);
			cm.Parameters.AddWithValue("@QuantityFrom", _quantityFrom);
			cm.Parameters.AddWithValue("@UnitCostFrom", _unitCostFrom);
			cm.Parameters.AddWithValue("@GLAccountIDFrom", _gLAccountIDFrom);
			cm.Parameters.AddWithValue("@GLAccountDescFrom", _gLAccountDescFrom);
			cm.Parameters.AddWithValue("@ItemNumberTo", _itemNumberTo);
			cm.Parameters.AddWithValue("@ItemNumberToConcat", _itemNumberToConcat);
			cm.Parameters.AddWithValue("@ItemDescriptionTo", _itemDescriptionTo);
			cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCostTo", _numOfPricingUnitsIncludedInCostTo);
			cm.Parameters.AddWithValue("@QuantityTo", _quantityTo);
			cm.Parameters.AddWithValue("@GLAccountIDTo", _gLAccountIDTo);
			cm.Parameters.AddWithValue("@GLAccountDescTo", _gLAccountDescTo);
			// Amount has no field of its own; it is worked out here at save time from the from
			// quantity, unit cost and pricing units, so the saved value always matches the other
			// saved columns. The to side's quantity and pricing units are saved but take no part
			// in it.
			cm.Parameters.AddWithValue("@Amount", Amount);
			// DBValue sends an empty date as NULL.
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
		}

		internal void Insert(SqlTransaction tr, InventoryTransfer parent)
		{
			// A line with no unsaved changes is skipped.
			if (!IsDirty)
			{
				return;
			}

			// The line always belongs to the transfer it is saved with.
			_inventoryTransferID = parent.DatabaseId;
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				// Zero removes the command time limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddInventoryTransferDetail";
				AddParameters(cm);
				// The current id only gives the output parameter its type; after the call it holds
				// the id of the new row, which becomes the line's id.
				cm.Parameters.AddWithValue("@NewITDetail_ID", _iTDetailID);
				cm.Parameters["@NewITDetail_ID"].Direction = ParameterDirection.Output;
				cm.ExecuteNonQuery();
				_iTDetailID = (int)cm.Parameters["@NewITDetail_ID"].Value;
			}
			// The line now counts as saved, so its next save goes to Update.
			MarkOld();
		}

		internal void Update(SqlTransaction tr, InventoryTransfer parent)
		{
			if (!IsDirty)
			{
				return;
			}

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateInventoryTransferDetail";
				// The line's id picks the row to change; for a new line, Insert must have run
				// first.
				cm.Parameters.AddWithValue("@ITDetail_ID", _iTDetailID);
				AddParameters(cm);
				cm.ExecuteNonQuery();
			}
			MarkOld();
		}

		internal void DeleteSelf(SqlTransaction tr)
		{
			// A line that was never saved has no row to remove.
			if (IsNew)
			{
				return;
			}

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteInventoryTransferDetail";
				cm.Parameters.AddWithValue("@ITDetail_ID", _iTDetailID);
				cm.ExecuteNonQuery();
			}
			// Without a row the line counts as new again; a later save would insert it afresh.
			MarkNew();
		}

		#endregion
	}
}
