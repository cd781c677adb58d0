/*
 * Holds one line of a rental invoice as a CSLA editable child object and moves it between a
 * SafeDataReader row and stored procedures that run inside the caller's SqlTransaction. The
 * invoice creates lines through the internal factories, loads each line's fields, then passes it
 * note rows through LoadChildNote. Later the invoice calls Insert, Update or DeleteSelf with an
 * open transaction. Every property setter checks write permission and marks the object dirty only
 * when the value really changes. The line's notes count toward IsValid and IsDirty, and they are
 * saved after the line itself so they can read its database id.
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
	/// A line of a rental invoice (editable child object): a rented wholegood or a misc charge,
	/// with its notes.
	/// </summary>
	[Serializable()]
	public class RentalInvoiceDocumentDetail : BusinessBase<RentalInvoiceDocumentDetail>, IRentalNotebookContainer
	{
		#region Business Properties and Methods

		/// <summary>
		/// Database key of the line. Callers can only read it; it is set from the reader or from
		/// the insert's output parameter, and MakeNew resets it to 0.
		/// </summary>
		private int _rentalinvoicedocumentdetailId;
		/// <summary>
		/// DataObjectField(true, true) flags the property as primary key and identity for
		/// data-binding designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int RentalinvoicedocumentdetailId
		{
			get
			{
				// The true argument makes CanReadProperty throw, rather than return false, when
				// the current user may not read the value; every getter below follows the same
				// pattern.
				CanReadProperty("RentalinvoicedocumentdetailId", true);
				return _rentalinvoicedocumentdetailId;
			}
		}

		/// <summary>
		/// Key of the owning invoice. It is not exposed: it is read from the reader, copied from
		/// the parent in Insert, and sent only to the add procedure.
		/// </summary>
		private int _rentalinvoicedocumentId;

		private Guid _linkId = Guid.Empty;
		public Guid LinkId
		{
			get
			{
				CanReadProperty("LinkId", true);
				return _linkId;
			}
			set
			{
				CanWriteProperty("LinkId", true);
				// Assigning the value the field already holds does nothing, so a control that
				// writes back unchanged values leaves the line clean.
				if (!_linkId.Equals(value))
				{
					_linkId = value;
					// PropertyHasChanged marks the object dirty and reruns the validation rules
					// for this property.
					PropertyHasChanged("LinkId");
				}
			}
		}

		private RentalMaster.eLineType _linetypeId;
		public RentalMaster.eLineType LinetypeId
		{
			get
			{
				CanReadProperty("LinetypeId", true);
				return _linetypeId;
			}
			set
			{
				CanWriteProperty("LinetypeId", true);
				if (!_linetypeId.Equals(value))
				{
					_linetypeId = value;
					PropertyHasChanged("LinetypeId");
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
				// Null is stored as the empty string, so the field is never null; the Equals call
				// on it cannot fail and the stored procedure always receives a string.
				if (value == null) value = string.Empty;
				if (!_itemNumber.Equals(value))
				{
					_itemNumber = value;
					PropertyHasChanged("ItemNumber");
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

		private decimal _cost;
		public decimal Cost
		{
			get
			{
				CanReadProperty("Cost", true);
				return _cost;
			}
			set
			{
				CanWriteProperty("Cost", true);
				if (!_cost.Equals(value))
				{
					_cost = value;
					PropertyHasChanged("Cost");
				}
			}
		}

		private int _taxstatusId;
		public int TaxstatusId
		{
			get
			{
				CanReadProperty("TaxstatusId", true);
				return _taxstatusId;
			}
			set
			{
				CanWriteProperty("TaxstatusId", true);
				if (!_taxstatusId.Equals(value))
				{
					_taxstatusId = value;
					PropertyHasChanged("TaxstatusId");
				}
			}
		}

		private int _taxgroupId;
		public int TaxgroupId
		{
			get
			{
				CanReadProperty("TaxgroupId", true);
				return _taxgroupId;
			}
			set
			{
				CanWriteProperty("TaxgroupId", true);
				if (!_taxgroupId.Equals(value))
				{
					_taxgroupId = value;
					PropertyHasChanged("TaxgroupId");
				}
			}
		}

		private int _glaccountId;
		public int GlaccountId
		{
			get
			{
				CanReadProperty("GlaccountId", true);
				return _glaccountId;
			}
			set
			{
				CanWriteProperty("GlaccountId", true);
				if (!_glaccountId.Equals(value))
				{
					_glaccountId = value;
					PropertyHasChanged("GlaccountId");
				}
			}
		}

		private decimal _miscFixedAmount;
		public decimal MiscFixedAmount
		{
			get
			{
				CanReadProperty("MiscFixedAmount", true);
				return _miscFixedAmount;
			}
			set
			{
				CanWriteProperty("MiscFixedAmount", true);
				if (!_miscFixedAmount.Equals(value))
				{
					_miscFixedAmount = value;
					PropertyHasChanged("MiscFixedAmount");
				}
			}
		}

		private decimal _miscPercentage;
		public decimal MiscPercentage
		{
			get
			{
				CanReadProperty("MiscPercentage", true);
				return _miscPercentage;
			}
			set
			{
				CanWriteProperty("MiscPercentage", true);
				if (!_miscPercentage.Equals(value))
				{
					_miscPercentage = value;
					PropertyHasChanged("MiscPercentage");
				}
			}
		}

		private decimal _miscPercentageMaxAmount;
		public decimal MiscPercentageMaxAmount
		{
			get
			{
				CanReadProperty("MiscPercentageMaxAmount", true);
				return _miscPercentageMaxAmount;
			}
			set
			{
				CanWriteProperty("MiscPercentageMaxAmount", true);
				if (!_miscPercentageMaxAmount.Equals(value))
				{
					_miscPercentageMaxAmount = value;
					PropertyHasChanged("MiscPercentageMaxAmount");
				}
			}
		}

		private decimal _miscPercentageMinAmount;
		public decimal MiscPercentageMinAmount
		{
			get
			{
				CanReadProperty("MiscPercentageMinAmount", true);
				return _miscPercentageMinAmount;
			}
			set
			{
				CanWriteProperty("MiscPercentageMinAmount", true);
				if (!_miscPercentageMinAmount.Equals(value))
				{
					_miscPercentageMinAmount = value;
					PropertyHasChanged("MiscPercentageMinAmount");
				}
			}
		}

		private string _miscVariable = string.Empty;
		public string MiscVariable
		{
			get
			{
				CanReadProperty("MiscVariable", true);
				return _miscVariable;
			}
			set
			{
				CanWriteProperty("MiscVariable", true);
				if (value == null) value = string.Empty;
				if (!_miscVariable.Equals(value))
				{
					_miscVariable = value;
					PropertyHasChanged("MiscVariable");
				}
			}
		}

		private decimal _miscVariableAmount;
		public decimal MiscVariableAmount
		{
			get
			{
				CanReadProperty("MiscVariableAmount", true);
				return _miscVariableAmount;
			}
			set
			{
				CanWriteProperty("MiscVariableAmount", true);
				if (!_miscVariableAmount.Equals(value))
				{
					_miscVariableAmount = value;
					PropertyHasChanged("MiscVariableAmount");
				}
			}
		}

		private decimal _miscVariableIncluded;
		public decimal MiscVariableIncluded
		{
			get
			{
				CanReadProperty("MiscVariableIncluded", true);
				return _miscVariableIncluded;
			}
			set
			{
				CanWriteProperty("MiscVariableIncluded", true);
				if (!_miscVariableIncluded.Equals(value))
				{
					_miscVariableIncluded = value;
					PropertyHasChanged("MiscVariableIncluded");
				}
			}
		}

		private decimal _miscVariableMaxAmount;
		public decimal MiscVariableMaxAmount
		{
			get
			{
				CanReadProperty("MiscVariableMaxAmount", true);
				return _miscVariableMaxAmount;
			}
			set
			{
				CanWriteProperty("MiscVariableMaxAmount", true);
				if (!_miscVariableMaxAmount.Equals(value))
				{
					_miscVariableMaxAmount = value;
					PropertyHasChanged("MiscVariableMaxAmount");
				}
			}
		}

		private decimal _miscVariableMinAmount;
		public decimal MiscVariableMinAmount
		{
			get
			{
				CanReadProperty("MiscVariableMinAmount", true);
				return _miscVariableMinAmount;
			}
			set
			{
				CanWriteProperty("MiscVariableMinAmount", true);
				if (!_miscVariableMinAmount.Equals(value))
				{
					_miscVariableMinAmount = value;
					PropertyHasChanged("MiscVariableMinAmount");
				}
			}
		}

		private int _miscproductcodeId;
		public int MiscproductcodeId
		{
			get
			{
				CanReadProperty("MiscproductcodeId", true);
				return _miscproductcodeId;
			}
			set
			{
				CanWriteProperty("MiscproductcodeId", true);
				if (!_miscproductcodeId.Equals(value))
				{
					_miscproductcodeId = value;
					PropertyHasChanged("MiscproductcodeId");
				}
			}
		}

		private string _miscProductCode = string.Empty;
		public string MiscProductCode
		{
			get
			{
				CanReadProperty("MiscProductCode", true);
				return _miscProductCode;
			}
			set
			{
				CanWriteProperty("MiscProductCode", true);
				if (value == null) value = string.Empty;
				if (!_miscProductCode.Equals(value))
				{
					_miscProductCode = value;
					PropertyHasChanged("MiscProductCode");
				}
			}
		}

		private decimal _tax;
		/// <summary>
		/// Tax has no setter; it is only loaded from the reader and written back unchanged. The
		/// getter rounds it to two places, e.g. 12.3456 gives 12.35, while AddParameters saves the
		/// unrounded value.
		/// </summary>
		public decimal RoundTax { get { return (decimal)SqlDecimal.Round(_tax, 2); } }

		// Tax on the back ordered / drop shipped part of the line.
		private decimal _bodsTax;
		/// <summary>
		/// Applies the same two-place rounding as RoundTax to the BODS tax; the stored value stays
		/// unrounded.
		/// </summary>
		public decimal BODSRoundTax { get { return (decimal)SqlDecimal.Round(_bodsTax, 2); } }

		/// <summary>
		/// A rental line has no back ordered or drop shipped quantity, so its BODS total is its
		/// BODS tax alone.
		/// </summary>
		public decimal BODSTotal { get { return BODSRoundTax; } }

		/// <summary>
		/// A new line starts with the current user and today's date; Insert and Update overwrite
		/// both with the current user and time just before saving.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// Appends each broken rule's description followed by a newline; returns an empty string
		/// when every rule passes.
		/// </summary>
		public string BrokenRules
		{
			get
			{
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				foreach (Csla.Validation.BrokenRule rule in BrokenRulesCollection)
					result.Append(rule.Description + Environment.NewLine);
				return result.ToString();
			}
		}

		/// <summary>
		/// Starts empty; a fetched line receives its notes one row at a time through LoadChildNote.
		/// </summary>
		private RentalDocumentDetailNotes _notes = RentalDocumentDetailNotes.NewRentalDocumentDetailNotes();

		/// <summary>
		/// Notes use this value as their parent key, so it stays 0 until Insert stores the line and
		/// reads back its id.
		/// </summary>
		public int NotebookParentId { get { return _rentalinvoicedocumentdetailId; } }
		public RentalDocumentDetailNote.eParentType NotebookParentType { get { return RentalDocumentDetailNote.eParentType.eInvoice; } }

		/// <summary>
		/// A broken rule in any note makes the line invalid, even when the line's own fields pass.
		/// </summary>
		public override bool IsValid
		{
			get { return base.IsValid && _notes.IsValid; }
		}

		/// <summary>
		/// A change to a note alone makes the line dirty, which is what lets Insert and Update
		/// reach UpdateChildren when no field of the line has changed.
		/// </summary>
		public override bool IsDirty
		{
			get { return base.IsDirty || _notes.IsDirty; }
		}

		/// <summary>
		/// Gives CSLA the line's database id as its identity value; this is 0 for any line not yet
		/// inserted.
		/// </summary>
		protected override object GetIdValue()
		{
			return _rentalinvoicedocumentdetailId;
		}

		/// <summary>
		/// Marks the line and its notes as unsaved, so the next save inserts a copy of them.
		/// </summary>
		public void MakeNew()
		{
			MarkNew();
			// The id returns to 0 because Insert seeds the output parameter with it, and the notes
			// read it as their parent key until the new id comes back.
			_rentalinvoicedocumentdetailId = 0;
			foreach (RentalDocumentDetailNote note in _notes)
				note.MakeNew();
		}

		#endregion

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			// Limits both text fields to 255 characters; the rules run at construction, after a
			// fetch, and whenever either property changes.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemNumber", 255));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Internal, so only code in this assembly can create lines.
		/// </summary>
		internal static RentalInvoiceDocumentDetail NewRentalInvoiceDocumentDetail()
		{
			return new RentalInvoiceDocumentDetail();
		}

		internal static RentalInvoiceDocumentDetail GetRentalInvoiceDocumentDetail(SafeDataReader dr)
		{
			return new RentalInvoiceDocumentDetail(dr);
		}

		private RentalInvoiceDocumentDetail()
		{
			// MarkAsChild makes the line save through its parent rather than on its own. Checking
			// the rules at once lets a new line report broken rules before any edit.
			MarkAsChild();
			ValidationRules.CheckRules();
		}

		private RentalInvoiceDocumentDetail(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// FetchObject assigns the fields directly, bypassing PropertyHasChanged. MarkOld then
			// clears the new and dirty flags, so a freshly read line is not saved again unless it
			// is edited.
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader returns 0, an empty string or an empty Guid for database nulls, so no
			// value read here is null.
			_rentalinvoicedocumentdetailId = dr.GetInt32("RentalInvoiceDocumentDetail_ID");
			_rentalinvoicedocumentId = dr.GetInt32("RentalInvoiceDocument_ID");
			_linkId = dr.GetGuid("Link_ID");
			// The stored integer is cast straight to the enum; the cast accepts any integer value.
			_linetypeId = (RentalMaster.eLineType)dr.GetInt32("LineType_ID");
			_itemId = dr.GetInt32("Item_ID");
			_itemNumber = dr.GetString("ItemNumber");
			_description = dr.GetString("Description");
			_quantity = dr.GetDecimal("Quantity");
			_cost = dr.GetDecimal("Cost");
			_taxstatusId = dr.GetInt32("TaxStatus_ID");
			_taxgroupId = dr.GetInt32("TaxGroup_ID");
			_tax = dr.GetDecimal("Tax");
			_bodsTax = dr.GetDecimal("BODSTax");
			_glaccountId = dr.GetInt32("GLAccount_ID");
			_miscFixedAmount = dr.GetDecimal("MiscFixedAmount");
			_miscPercentage = dr.GetDecimal("MiscPercentage");
			_miscPercentageMaxAmount = dr.GetDecimal("MiscPercentageMaxAmount");
			_miscPercentageMinAmount = dr.GetDecimal("MiscPercentageMinAmount");
			_miscVariable = dr.GetString("MiscVariable");
			_miscVariableAmount = dr.GetDecimal("MiscVariableAmount");
			_miscVariableIncluded = dr.GetDecimal("MiscVariableIncluded");
			_miscVariableMaxAmount = dr.GetDecimal("MiscVariableMaxAmount");
			_miscVariableMinAmount = dr.GetDecimal("MiscVariableMinAmount");
			_miscproductcodeId = dr.GetInt32("MiscProductCode_ID");
			_miscProductCode = dr.GetString("MiscProductCode");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// The EmptyIsMin setting of the default date decides whether a null date reads as the
			// minimum or the maximum date.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		// The note rows come in a later result set of the invoice's fetch; the invoice hands each
		// row to the line it names.
		internal void LoadChildNote(SafeDataReader dr)
		{
			_notes.AddOnFetch(dr);
		}

		internal void Insert(SqlTransaction tr, RentalInvoiceDocument parent)
		{
			// If neither the line nor its notes have changed, nothing is written, not even the
			// notes.
			if (!IsDirty) return;

			// The parent's id is copied before the command is built, because the add procedure
			// takes it as the owning key.
			_rentalinvoicedocumentId = parent.RentalinvoicedocumentId;
			// The audit fields are refreshed first because AddParameters reads them.
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddRentalInvoiceDocumentDetail";
				cm.Parameters.AddWithValue("@RentalInvoiceDocument_ID", _rentalinvoicedocumentId);
				AddParameters(cm);
				cm.Parameters.AddWithValue("@NewRentalInvoiceDocumentDetail_ID", _rentalinvoicedocumentdetailId);
				// The id goes in as its current value (0 for a new or MakeNew'd line) and comes
				// back as the key the procedure assigned.
				cm.Parameters["@NewRentalInvoiceDocumentDetail_ID"].Direction = ParameterDirection.Output;
				cm.ExecuteNonQuery();
				_rentalinvoicedocumentdetailId = (int)cm.Parameters["@NewRentalInvoiceDocumentDetail_ID"].Value;
			}
			// MarkOld clears the line's own new and dirty flags. The notes are saved only after
			// the new id is in place, since they read it as their parent key.
			MarkOld();
			UpdateChildren(tr);
		}

		internal void Update(SqlTransaction tr, RentalInvoiceDocument parent)
		{
			if (!IsDirty) return;

			// base.IsDirty covers only the line's own fields; when only a note changed, the update
			// procedure is skipped and just the notes are saved.
			if (base.IsDirty)
			{
				_lastModifiedBy = ApplicationContext.User.Identity.Name;
				_lastModifiedDate = new SmartDate(DateTime.Now);
				using (SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandText = "UpdateRentalInvoiceDocumentDetail";
					// The row is matched by its id. The owning invoice id is not sent, so a line
					// stays with the invoice it was added to.
					cm.Parameters.AddWithValue("@RentalInvoiceDocumentDetail_ID", _rentalinvoicedocumentdetailId);
					AddParameters(cm);
					cm.ExecuteNonQuery();
				}
				MarkOld();
			}
			UpdateChildren(tr);
		}

		/// <summary>
		/// Insert and Update both call this, so both procedures receive the same field parameters
		/// under the same names.
		/// </summary>
		private void AddParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Link_ID", _linkId);
			// The enum is sent as its integer value, matching how FetchObject reads it.
			cm.Parameters.AddWithValue("@LineType_ID", (int)_linetypeId);
			cm.Parameters.AddWithValue("@Item_ID", _itemId);
			cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@Quantity", _quantity);
			cm.Parameters.AddWithValue("@Cost", _cost);
			cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
			cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
			cm.Parameters.AddWithValue("@Tax", _tax);
			cm.Parameters.AddWithValue("@BODSTax", _bodsTax);
			cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);
			cm.Parameters.AddWithValue("@MiscFixedAmount", _miscFixedAmount);
			cm.Parameters.AddWithValue("@MiscPercentage", _miscPercentage);
			cm.Parameters.AddWithValue("@MiscPercentageMaxAmount", _miscPercentageMaxAmount);
			cm.Parameters.AddWithValue("@MiscPercentageMinAmount", _miscPercentageMinAmount);
			cm.Parameters.AddWithValue("@MiscVariable", _miscVariable);
			cm.Parameters.AddWithValue("@MiscVariableAmount", _miscVariableAmount);
			cm.Parameters.AddWithValue("@MiscVariableIncluded", _miscVariableIncluded);
			cm.Parameters.AddWithValue("@MiscVariableMaxAmount", _miscVariableMaxAmount);
			cm.Parameters.AddWithValue("@MiscVariableMinAmount", _miscVariableMinAmount);
			cm.Parameters.AddWithValue("@MiscProductCode_ID", _miscproductcodeId);
			cm.Parameters.AddWithValue("@MiscProductCode", _miscProductCode);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			// DBValue sends DBNull when the date is empty instead of a placeholder date.
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		/// <summary>
		/// The notes are saved after the line, once its id is known.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
			_notes.Update(tr, this);
		}

		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty) return;
			// A line that was never inserted has no row, so the method returns before any SQL
			// runs.
			if (IsNew) return;

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteRentalInvoiceDocumentDetail";
				cm.Parameters.AddWithValue("@RentalInvoiceDocumentDetail_ID", _rentalinvoicedocumentdetailId);
				cm.ExecuteNonQuery();
			}
			// After the delete, MarkNew makes the object report itself as new, since it no longer
			// stands for a stored row.
			MarkNew();
		}

		#endregion
	}
}
