/*
 * Holds one leased unit of a lease contract as an editable CSLA child object and saves it inside
 * the transaction its parent contract passes in. The object comes only from its factory methods. A
 * new one runs its validation rules at once. A fetched one is filled from the reader's current row
 * and marked old, and the contract then feeds child rows in through the LoadChild methods. On save
 * the unit row is written first so its key exists, then UpdateChildren writes the charges,
 * operators and notes, each handed this object. IsDirty and IsValid fold in all three child lists,
 * so a change made only in a child still reaches the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// A leased unit on a lease contract (editable child object), with the charges, operators and
	/// notes of the unit as child lists.
	/// </summary>
	[Serializable()]
	public class LeaseDocumentDetail : BusinessBase<LeaseDocumentDetail>, ILeaseNotebookContainer
	{
		#region Business Properties and Methods

		/// <summary>
		/// Database key of the unit. It is 0 until Insert reads the new key back from the
		/// procedure's output parameter, and MakeNew resets it to 0; callers can only read it.
		/// </summary>
		private int _leasedocumentdetailId;
		[System.ComponentModel.DataObjectField(true, true)]
		public int LeasedocumentdetailId
		{
			// CanReadProperty with true throws when the current user may not read the property;
			// most getters in this class start the same way.
			get
			{
				CanReadProperty("LeasedocumentdetailId", true);
				return _leasedocumentdetailId;
			}
		}

		/// <summary>
		/// Key of the owning contract, with no property. It is loaded on fetch and replaced from
		/// the parent on Insert, and it is not passed to the update procedure.
		/// </summary>
		private int _leasedocumentId;

		private int _wholegoodId;
		public int WholegoodId
		{
			get
			{
				CanReadProperty("WholegoodId", true);
				return _wholegoodId;
			}
			// Setters check write permission, then store the value and call PropertyHasChanged
			// only when it differs, so assigning the current value leaves the object clean.
			set
			{
				CanWriteProperty("WholegoodId", true);
				if (!_wholegoodId.Equals(value))
				{
					_wholegoodId = value;
					PropertyHasChanged("WholegoodId");
				}
			}
		}

		private string _vehicleNumber = string.Empty;
		public string VehicleNumber
		{
			get
			{
				CanReadProperty("VehicleNumber", true);
				return _vehicleNumber;
			}
			set
			{
				CanWriteProperty("VehicleNumber", true);
				// Null is turned into an empty string, so the field never holds null and the
				// Equals call below cannot throw; the other string setters do the same.
				if (value == null) value = string.Empty;
				if (!_vehicleNumber.Equals(value))
				{
					_vehicleNumber = value;
					PropertyHasChanged("VehicleNumber");
				}
			}
		}

		private string _serialNumber = string.Empty;
		public string SerialNumber
		{
			get
			{
				CanReadProperty("SerialNumber", true);
				return _serialNumber;
			}
			set
			{
				CanWriteProperty("SerialNumber", true);
				if (value == null) value = string.Empty;
				if (!_serialNumber.Equals(value))
				{
					_serialNumber = value;
					PropertyHasChanged("SerialNumber");
				}
			}
		}

		private string _make = string.Empty;
		public string Make
		{
			get
			{
				CanReadProperty("Make", true);
				return _make;
			}
			set
			{
				CanWriteProperty("Make", true);
				if (value == null) value = string.Empty;
				if (!_make.Equals(value))
				{
					_make = value;
					PropertyHasChanged("Make");
				}
			}
		}

		private string _model = string.Empty;
		public string Model
		{
			get
			{
				CanReadProperty("Model", true);
				return _model;
			}
			set
			{
				CanWriteProperty("Model", true);
				if (value == null) value = string.Empty;
				if (!_model.Equals(value))
				{
					_model = value;
					PropertyHasChanged("Model");
				}
			}
		}

		private string _year = string.Empty;
		public string Year
		{
			get
			{
				CanReadProperty("Year", true);
				return _year;
			}
			set
			{
				CanWriteProperty("Year", true);
				if (value == null) value = string.Empty;
				if (!_year.Equals(value))
				{
					_year = value;
					PropertyHasChanged("Year");
				}
			}
		}

		private decimal _originalValue;
		public decimal OriginalValue
		{
			get
			{
				CanReadProperty("OriginalValue", true);
				return _originalValue;
			}
			set
			{
				CanWriteProperty("OriginalValue", true);
				if (!_originalValue.Equals(value))
				{
					_originalValue = value;
					PropertyHasChanged("OriginalValue");
				}
			}
		}

		private decimal _maxGVWGCW;
		public decimal MaxGVWGCW
		{
			get
			{
				CanReadProperty("MaxGVWGCW", true);
				return _maxGVWGCW;
			}
			set
			{
				CanWriteProperty("MaxGVWGCW", true);
				if (!_maxGVWGCW.Equals(value))
				{
					_maxGVWGCW = value;
					PropertyHasChanged("MaxGVWGCW");
				}
			}
		}

		private decimal _licensedWeight;
		public decimal LicensedWeight
		{
			get
			{
				CanReadProperty("LicensedWeight", true);
				return _licensedWeight;
			}
			set
			{
				CanWriteProperty("LicensedWeight", true);
				if (!_licensedWeight.Equals(value))
				{
					_licensedWeight = value;
					PropertyHasChanged("LicensedWeight");
				}
			}
		}

		private string _locationOfUse = string.Empty;
		public string LocationOfUse
		{
			get
			{
				CanReadProperty("LocationOfUse", true);
				return _locationOfUse;
			}
			set
			{
				CanWriteProperty("LocationOfUse", true);
				if (value == null) value = string.Empty;
				if (!_locationOfUse.Equals(value))
				{
					_locationOfUse = value;
					PropertyHasChanged("LocationOfUse");
				}
			}
		}

		/// <summary>
		/// With false, an empty SmartDate reads as DateTime.MaxValue, so an unset delivery date
		/// reads as the maximum date and is saved as DBNull through DBValue.
		/// </summary>
		private SmartDate _dateOfDelivery = new SmartDate(false);
		public DateTime DateOfDelivery
		{
			get
			{
				CanReadProperty("DateOfDelivery", true);
				return _dateOfDelivery.Date;
			}
			set
			{
				CanWriteProperty("DateOfDelivery", true);
				if (!_dateOfDelivery.Date.Equals(value))
				{
					_dateOfDelivery.Date = value;
					PropertyHasChanged("DateOfDelivery");
				}
			}
		}

		private string _cpiCode = string.Empty;
		public string CPICode
		{
			get
			{
				CanReadProperty("CPICode", true);
				return _cpiCode;
			}
			set
			{
				CanWriteProperty("CPICode", true);
				if (value == null) value = string.Empty;
				if (!_cpiCode.Equals(value))
				{
					_cpiCode = value;
					PropertyHasChanged("CPICode");
				}
			}
		}

		private string _commodity = string.Empty;
		public string Commodity
		{
			get
			{
				CanReadProperty("Commodity", true);
				return _commodity;
			}
			set
			{
				CanWriteProperty("Commodity", true);
				if (value == null) value = string.Empty;
				if (!_commodity.Equals(value))
				{
					_commodity = value;
					PropertyHasChanged("Commodity");
				}
			}
		}
		/// <summary>
		/// The three child lists start empty for a new unit and are filled through the LoadChild
		/// methods after a fetch; they have no setters, so callers edit the lists in place.
		/// </summary>
		private LeaseDocumentDetailOperators _operators = LeaseDocumentDetailOperators.NewLeaseDocumentDetailOperators();
		public LeaseDocumentDetailOperators Operators
		{
			get
			{
				CanReadProperty("Operators", true);
				return _operators;
			}
		}


		private LeaseDocumentDetailCharges _charges = LeaseDocumentDetailCharges.NewLeaseDocumentDetailCharges();
		public LeaseDocumentDetailCharges leaseDocumentDetailCharges
		{
			get
			{
				CanReadProperty("leaseDocumentDetailCharges", true);
				return _charges;
			}
		}

		private LeaseDocumentDetailNotes _notes = LeaseDocumentDetailNotes.NewLeaseDocumentDetailNotes();
		public LeaseDocumentDetailNotes Notes
		{
			get
			{
				CanReadProperty("Notes", true);
				return _notes;
			}
		}

		/// <summary>
		/// Implements ILeaseNotebookContainer for the notes list; the id is 0 until the unit is
		/// inserted, which is why the notes are written only after the unit row.
		/// </summary>
		public int NotebookParentId { get { return _leasedocumentdetailId; } }
		/// <summary>
		/// The same note class serves invoice lines, which report eInvoice; a contract unit reports
		/// eContract here.
		/// </summary>
		public LeaseDocumentDetailNote.eParentType NotebookParentType { get { return LeaseDocumentDetailNote.eParentType.eContract; } }

		/// <summary>
		/// The unit's BODS tax: the rounded BODS tax of its charges.
		/// </summary>
		public decimal BODSRoundTax
		{
			get
			{
				// Each charge's tax is rounded to two places before summing, so the result can
				// differ from rounding the sum: two charges of 1.004 give 1.00 + 1.00 = 2.00, not
				// 2.01. With no charges the result is 0.
				decimal tax = 0;
				foreach (LeaseDocumentDetailCharge charge in _charges)
					tax += (decimal)SqlDecimal.Round(charge.BODSTax, 2);
				return tax;
			}
		}

		/// <summary>
		/// The unit's BODS total: the BODS subtotal and tax of its charges.
		/// </summary>
		public decimal BODSTotal
		{
			get
			{
				// Subtotal and tax are added and rounded per charge: a subtotal of 10.004 with tax
				// 0.503 gives 10.507, which rounds to 10.51 before being added to the other
				// charges' rounded amounts.
				decimal total = 0;
				foreach (LeaseDocumentDetailCharge charge in _charges)
					total += (decimal)SqlDecimal.Round(charge.BODSSalesTaxSubtotal + charge.BODSTax, 2);
				return total;
			}
		}

		/// <summary>
		/// Default to the current user and today for a new unit. The fetched row replaces both, and
		/// each Insert, and each Update that writes the unit row, sets them again to the current
		/// user and time.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		public string BrokenRules
		{
			get
			{
				// Appends each broken rule's description followed by a newline; the result is an
				// empty string when all rules pass.
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				foreach (Csla.Validation.BrokenRule rule in BrokenRulesCollection)
					result.Append(rule.Description + Environment.NewLine);
				return result.ToString();
			}
		}

		public override bool IsValid
		{
			// An invalid charge, operator or note makes the whole unit invalid, so the contract's
			// validity covers the full tree.
			get { return base.IsValid && _operators.IsValid && _charges.IsValid && _notes.IsValid; }
		}

		public override bool IsDirty
		{
			// Dirty when the unit or any child list changed; Update depends on this to reach child
			// changes when the unit's own fields are clean.
			get { return base.IsDirty || _operators.IsDirty || _charges.IsDirty || _notes.IsDirty; }
		}

		/// <summary>
		/// Identity CSLA uses for the object; all unsaved units report 0 until Insert assigns a
		/// key.
		/// </summary>
		protected override object GetIdValue()
		{
			return _leasedocumentdetailId;
		}

		/// <summary>
		/// Marks the unit and its charges, operators and notes as unsaved, so the next save inserts
		/// a copy of all of them.
		/// </summary>
		public void MakeNew()
		{
			// MarkNew makes the next save call Insert. _leasedocumentId is left as it is, because
			// Insert takes the contract key from the parent anyway.
			MarkNew();
			_leasedocumentdetailId = 0;
			foreach (LeaseDocumentDetailCharge charge in _charges)
				charge.MakeNew();
			foreach (LeaseDocumentDetailOperator op in _operators)
				op.MakeNew();
			foreach (LeaseDocumentDetailNote note in _notes)
				note.MakeNew();
		}

		#endregion

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			// Only two lengths are checked: LocationOfUse up to 50 characters and Commodity up to
			// 255; the other strings are not length-checked here.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationOfUse", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Commodity", 255));
		}

		#endregion

		#region Factory Methods

		internal static LeaseDocumentDetail NewLeaseDocumentDetail()
		{
			return new LeaseDocumentDetail();
		}

		internal static LeaseDocumentDetail GetLeaseDocumentDetail(SafeDataReader dr)
		{
			return new LeaseDocumentDetail(dr);
		}

		private LeaseDocumentDetail()
		{
			MarkAsChild();
			// Rules run at creation, so a new unit already lists its broken rules before any edit.
			ValidationRules.CheckRules();
		}

		private LeaseDocumentDetail(SafeDataReader dr)
		{
			// MarkAsChild makes the unit savable only through its parent contract.
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// MarkOld clears the new and dirty flags left by construction, so a unit that was just
			// loaded is not written again unless it changes. The rules are then checked against
			// the loaded values.
			MarkOld();
			ValidationRules.CheckRules();
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader returns 0 or an empty string for database nulls, so a null column
			// loads as a default value instead of throwing.
			_leasedocumentdetailId = dr.GetInt32("LeaseDocumentDetail_ID");
			_leasedocumentId = dr.GetInt32("LeaseDocument_ID");
			_wholegoodId = dr.GetInt32("Wholegood_ID");
			_vehicleNumber = dr.GetString("VehicleNumber");
			_serialNumber = dr.GetString("SerialNumber");
			_make = dr.GetString("Make");
			_model = dr.GetString("Model");
			_year = dr.GetString("Year");
			_originalValue = dr.GetDecimal("OriginalValue");
			_maxGVWGCW = dr.GetDecimal("MaxGVWGCW");
			_licensedWeight = dr.GetDecimal("LicensedWeight");
			_locationOfUse = dr.GetString("LocationOfUse");
			// Passing the field's own EmptyIsMin keeps the same empty-date convention when a null
			// date is loaded.
			_dateOfDelivery = dr.GetSmartDate("DateOfDelivery", _dateOfDelivery.EmptyIsMin);
			_cpiCode = dr.GetString("CPICode");
			_commodity = dr.GetString("Commodity");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		// The child rows come in later result sets of the contract's fetch; the contract hands
		// each row to the unit it names.
		internal void LoadChildCharge(SafeDataReader dr)
		{
			_charges.AddOnFetch(dr);
		}

		internal void LoadChildOperator(SafeDataReader dr)
		{
			_operators.AddOnFetch(dr);
		}

		internal void LoadChildNote(SafeDataReader dr)
		{
			_notes.AddOnFetch(dr);
		}

		internal void Insert(SqlTransaction tr, LeaseDocument parent)
		{
			// IsDirty includes the child lists, so a unit with no change anywhere is skipped.
			if (!IsDirty) return;

			// The unit row is written under the parent's key, so the parent must already hold its
			// key when this runs.
			_leasedocumentId = parent.LeasedocumentId;
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddLeaseDocumentDetail";
				cm.Parameters.AddWithValue("@LeaseDocument_ID", _leasedocumentId);
				AddParameters(cm);
				// This is an output-only parameter, so the value given here is not sent; after the
				// call it holds the key that the procedure assigned.
				cm.Parameters.AddWithValue("@NewLeaseDocumentDetail_ID", _leasedocumentdetailId);
				cm.Parameters["@NewLeaseDocumentDetail_ID"].Direction = ParameterDirection.Output;
				cm.ExecuteNonQuery();
				_leasedocumentdetailId = (int)cm.Parameters["@NewLeaseDocumentDetail_ID"].Value;
			}
			// MarkOld clears the new and own-dirty flags. UpdateChildren then runs with the unit's
			// key already set, so each child list can use it.
			MarkOld();
			UpdateChildren(tr);
		}

		internal void Update(SqlTransaction tr, LeaseDocument parent)
		{
			if (!IsDirty) return;

			// base.IsDirty covers only the unit's own fields. When only the children changed, the
			// unit row and its modified stamp are left untouched, but the children are still
			// saved.
			if (base.IsDirty)
			{
				_lastModifiedBy = ApplicationContext.User.Identity.Name;
				_lastModifiedDate = new SmartDate(DateTime.Now);
				using (SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandText = "UpdateLeaseDocumentDetail";
					cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _leasedocumentdetailId);
					AddParameters(cm);
					cm.ExecuteNonQuery();
				}
				MarkOld();
			}
			UpdateChildren(tr);
		}

		/// <summary>
		/// Shared by the add and update procedures. The parameters are bound by name, so their
		/// order does not matter. The dates are sent as DBValue, which is DBNull for an empty
		/// SmartDate.
		/// </summary>
		private void AddParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
			cm.Parameters.AddWithValue("@VehicleNumber", _vehicleNumber);
			cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
			cm.Parameters.AddWithValue("@Make", _make);
			cm.Parameters.AddWithValue("@Model", _model);
			cm.Parameters.AddWithValue("@Year", _year);
			cm.Parameters.AddWithValue("@OriginalValue", _originalValue);
			cm.Parameters.AddWithValue("@MaxGVWGCW", _maxGVWGCW);
			cm.Parameters.AddWithValue("@LicensedWeight", _licensedWeight);
			cm.Parameters.AddWithValue("@LocationOfUse", _locationOfUse);
			cm.Parameters.AddWithValue("@DateOfDelivery", _dateOfDelivery.DBValue);
			cm.Parameters.AddWithValue("@CPICode", _cpiCode);
			cm.Parameters.AddWithValue("@Commodity", _commodity);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		/// <summary>
		/// Charges, operators and notes are saved after the unit, once its id is known.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
			_charges.Update(tr, this);
			_operators.Update(tr, this);
			_notes.Update(tr, this);
		}

		internal void DeleteSelf(SqlTransaction tr)
		{
			// CSLA marks a deleted object dirty, so this test passes for units removed from the
			// list. A new unit was never stored, so there is no row to delete.
			if (!IsDirty) return;
			if (IsNew) return;

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteLeaseDocumentDetail";
				cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _leasedocumentdetailId);
				cm.ExecuteNonQuery();
			}
			// The row is gone, so the object is marked new; a later save would insert it rather
			// than update a missing row.
			MarkNew();
		}

		#endregion
	}
}
