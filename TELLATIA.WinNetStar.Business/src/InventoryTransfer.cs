/*
 * Models an inventory transfer between two locations as a header plus a list of detail lines, both
 * CSLA child objects saved by a parent inside the caller's SqlTransaction. The header is built by
 * its factories either empty or from a SafeDataReader row, optionally reading details from the
 * next result set. Its Amount is always recomputed from the details and copied into the stored
 * field just before Insert or Update. Changes to the posted or document date are pushed down to
 * every detail. On save the header row is written through stored procedures first, then the detail
 * list deletes removed lines before inserting or updating the rest.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Child business object: it is marked as a child in both constructors, so it is persisted
	/// through Insert, Update and DeleteSelf called by its owner rather than by saving it directly.
	/// </summary>
	[Serializable()]
	public class InventoryTransfer : BusinessBase<InventoryTransfer>
	{
		#region Business Properties and Methods
		#region Properties
		private int _databaseId;
		private int _documentID;
		private int _locationId;
		private int _fromLocationID;
		private int _toLocationID;
		private string _memo = string.Empty;
		private decimal _amount;
		/// <summary>
		/// Created and modified user fields default to the current CSLA user name when the object
		/// is constructed, and the date fields default to today.
		/// </summary>
		private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _createdDateTime = new SmartDate(DateTime.Today);
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
		private SmartDate _postedDate = new SmartDate(DateTime.Today);
		private SmartDate _documentDate = new SmartDate(DateTime.Today);
		private string _currencyID = string.Empty;
		private double _currencyExchangeRate;
		/// <summary>
		/// Excluded from CSLA undo snapshots, so cancelling an edit does not roll back the row
		/// stamp last returned by the database; eight bytes matches the SQL Server rowversion size.
		/// </summary>
		[NotUndoable()]
		private byte[] _checkStamp = new byte[8];
		#endregion
		#region Child Items
		/// <summary>
		/// Starts as an empty list for new transfers and is replaced by FetchChildren when details
		/// are loaded.
		/// </summary>
		private InventoryTransferDetails _details = InventoryTransferDetails.NewInventoryTransferDetails();
		#endregion

		#region Pre-Save Values
		/// <summary>
		/// Marks this as the primary key and an identity column for data-binding designers; it
		/// stays 0 until ExecuteInsert reads the new id back.
		/// </summary>
		[DataObjectField(true, true)]
		public int DatabaseId
		{
			get
			{
				return _databaseId;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Joins each header rule description followed by a newline, then appends each detail's own
		/// BrokenRules text unchanged.
		/// </summary>
		public string BrokenRules
		{
			get
			{
				System.Text.StringBuilder returnValue = new System.Text.StringBuilder();
				foreach (BrokenRule rule in this.BrokenRulesCollection)
				{
					returnValue.Append(rule.Description + Environment.NewLine);
				}
				foreach (InventoryTransferDetail item in _details)
				{
					returnValue.Append(item.BrokenRules);
				}
				return returnValue.ToString();
			}
		}

		public int DocumentID
		{
			get
			{
				return _documentID;
			}
			set
			{
				if (!_documentID.Equals(value))
				{
					_documentID = value;
					PropertyHasChanged("DocumentID");
				}
			}
		}

		public int LocationId
		{
			get
			{
				return _locationId;
			}
			set
			{
				if (!_locationId.Equals(value))
				{
					_locationId = value;
					PropertyHasChanged("LocationId");
				}
			}
		}

		public int FromLocationID
		{
			get
			{
				return _fromLocationID;
			}
			set
			{
				if (!_fromLocationID.Equals(value))
				{
					_fromLocationID = value;
					// ValidateToLocation compares both location fields but is registered only
					// under ToLocationID, so changing the source must re-run it here or the
					// equal-locations result would be stale.
					ValidationRules.CheckRules("ToLocationID");
					PropertyHasChanged("FromLocationID");
				}
			}
		}

		public int ToLocationID
		{
			get
			{
				return _toLocationID;
			}
			set
			{
				if (!_toLocationID.Equals(value))
				{
					_toLocationID = value;
					PropertyHasChanged("ToLocationID");
				}
			}
		}

		public string Memo
		{
			get
			{
				return _memo;
			}
			set
			{
				// Null is turned into an empty string so the Equals call and the Length checks in
				// the parameter builders never see null.
				if (value == null) { value = string.Empty; }
				if (!_memo.Equals(value))
				{
					_memo = value;
					PropertyHasChanged("Memo");
				}
			}
		}

		/// <summary>
		/// Ignores _amount and sums each detail amount rounded to two places; for example, lines of
		/// 2.114 and 3.251 give 2.11 + 3.25 = 5.36.
		/// </summary>
		public decimal Amount
		{
			get
			{
				decimal returnValue = 0;
				foreach (InventoryTransferDetail item in _details)
				{
					returnValue += (decimal)SqlDecimal.Round(item.Amount, 2);
				}
				return returnValue;
			}
		}

		private decimal privAmount
		{
			set
			{
				if (!_amount.Equals(value))
				{
					_amount = value;
					PropertyHasChanged("Amount");
				}
			}
		}

		public string CreatedBy
		{
			get
			{
				return _createdBy;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_createdBy.Equals(value))
				{
					_createdBy = value;
					PropertyHasChanged("CreatedBy");
				}
			}
		}

		public DateTime CreatedDateTime
		{
			get
			{
				return _createdDateTime.Date;
			}
		}

		public string CreatedDateTimeString
		{
			get
			{
				return _createdDateTime.Text;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_createdDateTime.Equals(value))
				{
					// Assigning Text parses the string into the underlying date.
					_createdDateTime.Text = value;
					PropertyHasChanged("CreatedDateTimeString");
				}
			}
		}

		public string LastModifiedBy
		{
			get
			{
				return _lastModifiedBy;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		public DateTime LastModifiedDate
		{
			get
			{
				return _lastModifiedDate.Date;
			}
		}

		public string LastModifiedDateString
		{
			get
			{
				return _lastModifiedDate.Text;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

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
					// The whole SmartDate is replaced, then the new date is copied to every detail
					// so lines keep the header's posting date.
					_postedDate = new SmartDate(value);

					foreach (InventoryTransferDetail item in _details)
					{
						item.PostedDate = value;
					}
					PropertyHasChanged("PostedDate");
				}
			}
		}

		public string PostedDateString
		{
			get
			{
				return _postedDate.Text;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_postedDate.Equals(value))
				{
					// The parsed date, not the raw string, is pushed to each detail.
					_postedDate.Text = value;
					foreach (InventoryTransferDetail item in _details)
					{
						item.PostedDate = _postedDate.Date;
					}
					PropertyHasChanged("PostedDateString");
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
					// Same propagation as PostedDate: every detail receives the new document date.
					_documentDate = new SmartDate(value);

					foreach (InventoryTransferDetail item in _details)
					{
						item.DocumentDate = value;
					}
					PropertyHasChanged("DocumentDate");
				}
			}
		}

		public string DocumentDateString
		{
			get
			{
				return _documentDate.Text;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_documentDate.Equals(value))
				{
					_documentDate.Text = value;
					foreach (InventoryTransferDetail item in _details)
					{
						item.DocumentDate = _documentDate.Date;
					}
					PropertyHasChanged("DocumentDateString");
				}
			}
		}

		public string CurrencyID
		{
			get
			{
				return _currencyID;
			}
			set
			{
				if (value == null) { value = string.Empty; }
				if (!_currencyID.Equals(value))
				{
					_currencyID = value;
					PropertyHasChanged("CurrencyID");
				}
			}
		}

		public double CurrencyExchangeRate
		{
			get
			{
				return _currencyExchangeRate;
			}
			set
			{
				if (!_currencyExchangeRate.Equals(value))
				{
					_currencyExchangeRate = value;
					PropertyHasChanged("CurrencyExchangeRate");
				}
			}
		}

		public InventoryTransferDetails Details
		{
			get
			{
				return _details;
			}
		}


		/// <summary>
		/// The transfer counts as valid only when the header and its detail list are both valid.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				return base.IsValid && _details.IsValid;
			}
		}
		/// <summary>
		/// True when either the header or any part of the detail list has changed, so Insert and
		/// Update still run when only lines were edited.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				return base.IsDirty || _details.IsDirty;
			}
		}

		#endregion

		/// <summary>
		/// Gives the base class the database id as this object's identity; all new objects share 0
		/// until inserted.
		/// </summary>
		protected override object GetIdValue()
		{
			return _databaseId;
		}

		#endregion 

		#region Validation Rules

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// Length limits match the parameters sent: memo up to 255 characters, user names up to
			// 50, and currency codes up to 3.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "CreatedDateTimeString");
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
			ValidationRules.AddRule(CommonRules.StringRequired, "DocumentDateString");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrencyID", 3));
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();

			// The location rule is attached to ToLocationID; FromLocationID's setter re-checks it
			// under that name.
			ValidationRules.AddRule<InventoryTransfer>(ValidateToLocation, "ToLocationID");
		}

		/// <summary>
		/// Fails whenever source and destination are equal; a new transfer has both at 0, so it
		/// starts with this rule broken until the locations differ.
		/// </summary>
		private static bool ValidateToLocation<T>(T target, Csla.Validation.RuleArgs e) where T : InventoryTransfer
		{
			e.Description = "Locations cannot be the same.";

			if (target._toLocationID == target._fromLocationID)
			{
				return false;
			}
			return true;
		}

		#endregion

		#region Factory Methods

		internal static InventoryTransfer NewInventoryTransfer()
		{
			return new InventoryTransfer();
		}

		internal static InventoryTransfer GetInventoryTransfer(SafeDataReader dr, bool loadchildren)
		{
			return new InventoryTransfer(dr, loadchildren);
		}

		/// <summary>
		/// Checks all rules at once so a new object reports its broken rules, such as the equal 0
		/// locations, before any property is set.
		/// </summary>
		private InventoryTransfer()
		{
			/* Require use of factory methods */
			ValidationRules.CheckRules();

			MarkAsChild();
		}

		private InventoryTransfer(SafeDataReader dr, bool loadchildren)
		{
			MarkAsChild();
			Fetch(dr, loadchildren);
		}

		/// <summary>
		/// Appends one detail built from the reader's current row without advancing the reader.
		/// </summary>
		internal void LoadChild(SafeDataReader dr)
		{
			_details.Add(InventoryTransferDetail.GetInventoryTransferDetail(dr));
		}

		private void Fetch(SafeDataReader dr, bool loadchildren)
		{
			// Value properties
			FetchObject(dr);
			// Marked old so a loaded transfer is neither new nor dirty, then rules are checked
			// against the loaded values.
			MarkOld();
			ValidationRules.CheckRules();
			if (loadchildren)
			{
				FetchChildren(dr);
			}
		}

		private void FetchObject(SafeDataReader dr)
		{
			_databaseId = dr.GetInt32("Database_ID");
			_documentID = dr.GetInt32("DocumentID");
			_locationId = dr.GetInt32("Location_ID");
			_fromLocationID = dr.GetInt32("FromLocationID");
			_toLocationID = dr.GetInt32("ToLocationID");
			_memo = dr.GetString("Memo");
			_amount = dr.GetDecimal("Amount");
			_createdBy = dr.GetString("CreatedBy");
			// Passing the field's own EmptyIsMin keeps the same empty-date handling as the
			// defaults.
			_createdDateTime = dr.GetSmartDate("CreatedDateTime", _createdDateTime.EmptyIsMin);
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
			_currencyID = dr.GetString("CurrencyID");
			_currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
			_checkStamp = (byte[])(dr["CheckStamp"]);
		}

		private void FetchChildren(SafeDataReader dr)
		{
			// Details are expected in the result set that follows the header row; each remaining
			// row there becomes one detail.
			dr.NextResult();
			_details = InventoryTransferDetails.GetInventoryTransferDetails(dr);
		}
		#endregion

		#region Data Access

		internal void Insert(SqlTransaction tr, IMasterDocument parent)
		{
			if (!IsDirty)
			{
				return;
			}

			// Copying the total first makes the stored Amount match the current lines before the
			// row is written.
			privAmount = Amount;

			ExecuteInsert(tr, parent);
			// The header is inserted and marked old before the details are saved with this object
			// as parent, so _databaseId already holds the new id when they run.
			MarkOld();
			UpdateChildren(tr);
		}

		private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				// A timeout of 0 lets the procedure run without a time limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddInventoryTransfer";

				AddInsertParameters(cm, parent);

				cm.ExecuteNonQuery();
				// The procedure returns the new row id and row stamp through output parameters,
				// which replace the local values.
				_databaseId = (int)(cm.Parameters["@NewDatabase_ID"].Value);
				_checkStamp = (byte[])(cm.Parameters["@NewCheckStamp"].Value);
			}
		}

		private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
		{

			// When a parent document is given, its DocumentID overwrites this transfer's own
			// before the insert.
			if (parent != null)
			{
				_documentID = parent.DocumentID;
			}

			cm.Parameters.AddWithValue("@DocumentID", _documentID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@FromLocationID", _fromLocationID);
			cm.Parameters.AddWithValue("@ToLocationID", _toLocationID);
			// An empty memo, an empty currency code and a zero exchange rate are all sent as NULL
			// rather than as values.
			if (_memo.Length > 0)
			{
				cm.Parameters.AddWithValue("@Memo", _memo);
			}
			else
			{
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Amount", _amount);
			cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
			cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
			if (_currencyID.Length > 0)
			{
				cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
			}
			else
			{
				cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
			}
			if (_currencyExchangeRate != 0)
			{
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
			}
			else
			{
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
			}

			// Both output parameters are added with the current values, but only the returned
			// values are read after execution.
			cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
			cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
			cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
			cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
			cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
		}

		internal void Update(SqlTransaction tr, IMasterDocument parent)
		{
			if (!IsDirty)
			{
				return;
			}

			// If detail amounts changed, this setter marks the header changed, so base.IsDirty
			// becomes true and the header row is rewritten with the new total.
			privAmount = Amount;

			// The header row is written only when its own fields changed; detail changes alone go
			// straight to UpdateChildren.
			if ((base.IsDirty))
			{
				ExecuteUpdate(tr, parent);
				MarkOld();
			}

			UpdateChildren(tr);
		}

		private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateInventoryTransfer";

				AddUpdateParameters(cm, parent);

				cm.ExecuteNonQuery();
				_checkStamp = (byte[])(cm.Parameters["@NewCheckStamp"].Value);
			}
		}

		private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
		{
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			cm.Parameters.AddWithValue("@DocumentID", _documentID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@FromLocationID", _fromLocationID);
			cm.Parameters.AddWithValue("@ToLocationID", _toLocationID);
			if (_memo.Length > 0)
			{
				cm.Parameters.AddWithValue("@Memo", _memo);
			}
			else
			{
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Amount", _amount);
			cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
			cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
			if (_currencyID.Length > 0)
			{
				cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
			}
			else
			{
				cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
			}
			if (_currencyExchangeRate != 0)
			{
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
			}
			else
			{
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
			}

			// Sends the stamp last read or returned for this row and receives the new stamp
			// through @NewCheckStamp.
			cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
			cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
			cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
			cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
			cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
		}

		private void UpdateChildren(SqlTransaction tr)
		{
			_details.Update(tr, this);
		}

		/// <summary>
		/// Returns without deleting when IsDirty is false or when the transfer was never inserted;
		/// after a delete it is marked new so it is treated as absent from the database.
		/// </summary>
		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty)
			{
				return;
			}

			// If we are new there is no need to delete the object
			if (IsNew)
			{
				return;
			}

			ExecuteDelete(tr);
			MarkNew();
		}

		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteInventoryTransfer";

				// Deletes by database id only; no detail rows are touched here.
				cm.Parameters.AddWithValue("@Database_ID", _databaseId);

				cm.ExecuteNonQuery();
			}
		}

		#endregion

	}

	/// <summary>
	/// Child collection of transfer lines, loaded from a reader and saved by InventoryTransfer
	/// through UpdateChildren.
	/// </summary>
	[Serializable()]
	public class InventoryTransferDetails : BusinessListBase<InventoryTransferDetails, InventoryTransferDetail>
	{
		#region Business Properties and Methods

		/// <summary>
		/// Reports read-only when at least one line is read-only; an empty list reports false.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				foreach (InventoryTransferDetail child in this)
				{
					if (child.ReadOnly)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Supplies data binding with a new detail from the detail factory, added to this list
		/// before it is returned.
		/// </summary>
		protected override object AddNewCore()
		{
			InventoryTransferDetail item = InventoryTransferDetail.NewInventoryTransferDetail();
			Add(item);
			return item;
		}
		#endregion 

		#region Factory Methods

		internal static InventoryTransferDetails NewInventoryTransferDetails()
		{
			return new InventoryTransferDetails();
		}

		internal static InventoryTransferDetails GetInventoryTransferDetails(SafeDataReader dr)
		{
			return new InventoryTransferDetails(dr);
		}

		private InventoryTransferDetails()
		{
			/* Require use of factory methods */
			MarkAsChild();
		}

		private InventoryTransferDetails(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// List change notifications are switched off during the bulk load and switched back on
			// afterwards.
			RaiseListChangedEvents = false;
			// Reads until the current result set is exhausted, adding one detail per row.
			while (dr.Read())
			{
				Add(InventoryTransferDetail.GetInventoryTransferDetail(dr));
			}
			RaiseListChangedEvents = true;
		}

		/// <summary>
		/// Removed lines are deleted first and dropped from DeletedList, then each remaining line
		/// is inserted if new or updated otherwise, all in the same transaction.
		/// </summary>
		internal void Update(SqlTransaction tr, InventoryTransfer parent)
		{
			RaiseListChangedEvents = false;

			// Update (thus deleting) any deleted child objects
			foreach (InventoryTransferDetail item in DeletedList)
			{
				item.DeleteSelf(tr);
			}

			// Now that they are deleted, remove them from memory too
			DeletedList.Clear();

			// Add/Update any current child objects
			foreach (InventoryTransferDetail item in this)
			{
				if (item.IsNew)
				{
					item.Insert(tr, parent);
				}
				else
				{
					item.Update(tr, parent);
				}
			}

			RaiseListChangedEvents = true;
		}

		#endregion

	}

}
