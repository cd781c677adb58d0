/*
 * Holds one lease invoice line as an editable CSLA child object and saves it inside the
 * transaction its parent invoice passes in. A line copies the contract, unit and charge it bills
 * along with its amounts. It also keeps a begin and an end value and three sets of six numbered
 * readings. The class stores these as given and derives nothing itself apart from rounding the two
 * taxes to two places. After a fetch the invoice feeds note rows in through LoadChildNote. On save
 * the line row is written first so its key exists, then its notes are written with this object as
 * their parent.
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
	/// A line of a lease invoice (editable child object): one charge of a leased unit, with the
	/// unit's meter readings it was billed on and its notes.
	/// </summary>
	[Serializable()]
	public class LeaseInvoiceDocumentDetail : BusinessBase<LeaseInvoiceDocumentDetail>, ILeaseNotebookContainer
	{
		#region Business Properties and Methods

		/// <summary>
		/// Key of the line. It is 0 until Insert reads it back from the output parameter, and
		/// MakeNew resets it to 0.
		/// </summary>
		private int _leaseinvoicedocumentdetailId;
		[System.ComponentModel.DataObjectField(true, true)]
		public int LeaseinvoicedocumentdetailId
		{
			get
			{
				// CanReadProperty with true throws when the current user may not read the
				// property; most getters in this class start this way.
				CanReadProperty("LeaseinvoicedocumentdetailId", true);
				return _leaseinvoicedocumentdetailId;
			}
		}

		/// <summary>
		/// Key of the owning invoice, with no property. It is loaded on fetch and replaced from the
		/// parent on Insert, and the update procedure is not given it.
		/// </summary>
		private int _leaseinvoicedocumentId;

		/// <summary>
		/// Link to the contract unit this line bills. Unlike the line's own key, callers can set
		/// it, and it is sent on both insert and update.
		/// </summary>
		private int _leasedocumentdetailId;
		public int LeasedocumentdetailId
		{
			get
			{
				CanReadProperty("LeasedocumentdetailId", true);
				return _leasedocumentdetailId;
			}
			// Setters check write permission and call PropertyHasChanged only when the value
			// differs, which marks the line dirty and reruns its rules.
			set
			{
				CanWriteProperty("LeasedocumentdetailId", true);
				if (!_leasedocumentdetailId.Equals(value))
				{
					_leasedocumentdetailId = value;
					PropertyHasChanged("LeasedocumentdetailId");
				}
			}
		}

		private int _leasedocumentId;
		public int LeasedocumentId
		{
			get
			{
				CanReadProperty("LeasedocumentId", true);
				return _leasedocumentId;
			}
			set
			{
				CanWriteProperty("LeasedocumentId", true);
				if (!_leasedocumentId.Equals(value))
				{
					_leasedocumentId = value;
					PropertyHasChanged("LeasedocumentId");
				}
			}
		}

		private int _contractId;
		public int ContractId
		{
			get
			{
				CanReadProperty("ContractId", true);
				return _contractId;
			}
			set
			{
				CanWriteProperty("ContractId", true);
				if (!_contractId.Equals(value))
				{
					_contractId = value;
					PropertyHasChanged("ContractId");
				}
			}
		}

		private int _contractNumber;
		public int ContractNumber
		{
			get
			{
				CanReadProperty("ContractNumber", true);
				return _contractNumber;
			}
			set
			{
				CanWriteProperty("ContractNumber", true);
				if (!_contractNumber.Equals(value))
				{
					_contractNumber = value;
					PropertyHasChanged("ContractNumber");
				}
			}
		}

		/// <summary>
		/// With false, an empty contract date reads as DateTime.MaxValue and is saved as DBNull
		/// through DBValue.
		/// </summary>
		private SmartDate _contractDate = new SmartDate(false);
		public DateTime ContractDate
		{
			get
			{
				CanReadProperty("ContractDate", true);
				return _contractDate.Date;
			}
			set
			{
				CanWriteProperty("ContractDate", true);
				if (!_contractDate.Date.Equals(value))
				{
					_contractDate.Date = value;
					PropertyHasChanged("ContractDate");
				}
			}
		}

		private string _scheduleNumber = string.Empty;
		public string ScheduleNumber
		{
			get
			{
				CanReadProperty("ScheduleNumber", true);
				return _scheduleNumber;
			}
			set
			{
				CanWriteProperty("ScheduleNumber", true);
				// Null becomes an empty string, so the field never holds null and Equals cannot
				// throw; the other string setters do the same.
				if (value == null) value = string.Empty;
				if (!_scheduleNumber.Equals(value))
				{
					_scheduleNumber = value;
					PropertyHasChanged("ScheduleNumber");
				}
			}
		}

		private int _wholegoodId;
		public int WholegoodId
		{
			get
			{
				CanReadProperty("WholegoodId", true);
				return _wholegoodId;
			}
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

		private string _wholegood = string.Empty;
		public string Wholegood
		{
			get
			{
				CanReadProperty("Wholegood", true);
				return _wholegood;
			}
			set
			{
				CanWriteProperty("Wholegood", true);
				if (value == null) value = string.Empty;
				if (!_wholegood.Equals(value))
				{
					_wholegood = value;
					PropertyHasChanged("Wholegood");
				}
			}
		}

		private string _wholegoodDescription = string.Empty;
		public string WholegoodDescription
		{
			get
			{
				CanReadProperty("WholegoodDescription", true);
				return _wholegoodDescription;
			}
			set
			{
				CanWriteProperty("WholegoodDescription", true);
				if (value == null) value = string.Empty;
				if (!_wholegoodDescription.Equals(value))
				{
					_wholegoodDescription = value;
					PropertyHasChanged("WholegoodDescription");
				}
			}
		}

		private int _chargeId;
		public int ChargeId
		{
			get
			{
				CanReadProperty("ChargeId", true);
				return _chargeId;
			}
			set
			{
				CanWriteProperty("ChargeId", true);
				if (!_chargeId.Equals(value))
				{
					_chargeId = value;
					PropertyHasChanged("ChargeId");
				}
			}
		}

		/// <summary>
		/// Stored in the database as the enum's int value: FetchObject reads it with a cast and
		/// AddParameters writes it back as an int. An int with no named member still loads, because
		/// the cast does not check it.
		/// </summary>
		private LeaseInvoiceMaster.eChargeType _chargeType;
		public LeaseInvoiceMaster.eChargeType ChargeType
		{
			get
			{
				CanReadProperty("ChargeType", true);
				return _chargeType;
			}
			set
			{
				CanWriteProperty("ChargeType", true);
				if (!_chargeType.Equals(value))
				{
					_chargeType = value;
					PropertyHasChanged("ChargeType");
				}
			}
		}

		private string _chargeDescription = string.Empty;
		public string ChargeDescription
		{
			get
			{
				CanReadProperty("ChargeDescription", true);
				return _chargeDescription;
			}
			set
			{
				CanWriteProperty("ChargeDescription", true);
				if (value == null) value = string.Empty;
				if (!_chargeDescription.Equals(value))
				{
					_chargeDescription = value;
					PropertyHasChanged("ChargeDescription");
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

		/// <summary>
		/// Quantity, Price, Subtotal and Total are independent here. Nothing in this class computes
		/// Subtotal or Total from the others, so whoever sets them must keep them consistent.
		/// </summary>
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

		private decimal _subtotal;
		public decimal Subtotal
		{
			get
			{
				CanReadProperty("Subtotal", true);
				return _subtotal;
			}
			set
			{
				CanWriteProperty("Subtotal", true);
				if (!_subtotal.Equals(value))
				{
					_subtotal = value;
					PropertyHasChanged("Subtotal");
				}
			}
		}

		private decimal _total;
		public decimal Total
		{
			get
			{
				CanReadProperty("Total", true);
				return _total;
			}
			set
			{
				CanWriteProperty("Total", true);
				if (!_total.Equals(value))
				{
					_total = value;
					PropertyHasChanged("Total");
				}
			}
		}

		/// <summary>
		/// BeginVariable, EndVariable and the three numbered sets are stored and saved exactly as
		/// set, and no relation between them is checked here.
		/// </summary>
		private decimal _beginVariable;
		public decimal BeginVariable
		{
			get
			{
				CanReadProperty("BeginVariable", true);
				return _beginVariable;
			}
			set
			{
				CanWriteProperty("BeginVariable", true);
				if (!_beginVariable.Equals(value))
				{
					_beginVariable = value;
					PropertyHasChanged("BeginVariable");
				}
			}
		}

		private decimal _endVariable;
		public decimal EndVariable
		{
			get
			{
				CanReadProperty("EndVariable", true);
				return _endVariable;
			}
			set
			{
				CanWriteProperty("EndVariable", true);
				if (!_endVariable.Equals(value))
				{
					_endVariable = value;
					PropertyHasChanged("EndVariable");
				}
			}
		}

		private decimal _variable1;
		public decimal Variable1
		{
			get
			{
				CanReadProperty("Variable1", true);
				return _variable1;
			}
			set
			{
				CanWriteProperty("Variable1", true);
				if (!_variable1.Equals(value))
				{
					_variable1 = value;
					PropertyHasChanged("Variable1");
				}
			}
		}

		private decimal _variable2;
		public decimal Variable2
		{
			get
			{
				CanReadProperty("Variable2", true);
				return _variable2;
			}
			set
			{
				CanWriteProperty("Variable2", true);
				if (!_variable2.Equals(value))
				{
					_variable2 = value;
					PropertyHasChanged("Variable2");
				}
			}
		}

		private decimal _variable3;
		public decimal Variable3
		{
			get
			{
				CanReadProperty("Variable3", true);
				return _variable3;
			}
			set
			{
				CanWriteProperty("Variable3", true);
				if (!_variable3.Equals(value))
				{
					_variable3 = value;
					PropertyHasChanged("Variable3");
				}
			}
		}

		private decimal _variable4;
		public decimal Variable4
		{
			get
			{
				CanReadProperty("Variable4", true);
				return _variable4;
			}
			set
			{
				CanWriteProperty("Variable4", true);
				if (!_variable4.Equals(value))
				{
					_variable4 = value;
					PropertyHasChanged("Variable4");
				}
			}
		}

		private decimal _variable5;
		public decimal Variable5
		{
			get
			{
				CanReadProperty("Variable5", true);
				return _variable5;
			}
			set
			{
				CanWriteProperty("Variable5", true);
				if (!_variable5.Equals(value))
				{
					_variable5 = value;
					PropertyHasChanged("Variable5");
				}
			}
		}

		private decimal _variable6;
		public decimal Variable6
		{
			get
			{
				CanReadProperty("Variable6", true);
				return _variable6;
			}
			set
			{
				CanWriteProperty("Variable6", true);
				if (!_variable6.Equals(value))
				{
					_variable6 = value;
					PropertyHasChanged("Variable6");
				}
			}
		}

		private decimal _initialVariable1;
		public decimal InitialVariable1
		{
			get
			{
				CanReadProperty("InitialVariable1", true);
				return _initialVariable1;
			}
			set
			{
				CanWriteProperty("InitialVariable1", true);
				if (!_initialVariable1.Equals(value))
				{
					_initialVariable1 = value;
					PropertyHasChanged("InitialVariable1");
				}
			}
		}

		private decimal _initialVariable2;
		public decimal InitialVariable2
		{
			get
			{
				CanReadProperty("InitialVariable2", true);
				return _initialVariable2;
			}
			set
			{
				CanWriteProperty("InitialVariable2", true);
				if (!_initialVariable2.Equals(value))
				{
					_initialVariable2 = value;
					PropertyHasChanged("InitialVariable2");
				}
			}
		}

		private decimal _initialVariable3;
		public decimal InitialVariable3
		{
			get
			{
				CanReadProperty("InitialVariable3", true);
				return _initialVariable3;
			}
			set
			{
				CanWriteProperty("InitialVariable3", true);
				if (!_initialVariable3.Equals(value))
				{
					_initialVariable3 = value;
					PropertyHasChanged("InitialVariable3");
				}
			}
		}

		private decimal _initialVariable4;
		public decimal InitialVariable4
		{
			get
			{
				CanReadProperty("InitialVariable4", true);
				return _initialVariable4;
			}
			set
			{
				CanWriteProperty("InitialVariable4", true);
				if (!_initialVariable4.Equals(value))
				{
					_initialVariable4 = value;
					PropertyHasChanged("InitialVariable4");
				}
			}
		}

		private decimal _initialVariable5;
		public decimal InitialVariable5
		{
			get
			{
				CanReadProperty("InitialVariable5", true);
				return _initialVariable5;
			}
			set
			{
				CanWriteProperty("InitialVariable5", true);
				if (!_initialVariable5.Equals(value))
				{
					_initialVariable5 = value;
					PropertyHasChanged("InitialVariable5");
				}
			}
		}

		private decimal _initialVariable6;
		public decimal InitialVariable6
		{
			get
			{
				CanReadProperty("InitialVariable6", true);
				return _initialVariable6;
			}
			set
			{
				CanWriteProperty("InitialVariable6", true);
				if (!_initialVariable6.Equals(value))
				{
					_initialVariable6 = value;
					PropertyHasChanged("InitialVariable6");
				}
			}
		}

		/// <summary>
		/// Tax has no setter: it comes only from the fetched row and is written back unchanged on
		/// save. RoundTax rounds it to two places, so a stored 1.234 reads as 1.23 and is still
		/// saved as 1.234.
		/// </summary>
		private decimal _tax;
		public decimal RoundTax { get { return (decimal)SqlDecimal.Round(_tax, 2); } }

		// Tax on the back ordered / drop shipped part of the line.
		private decimal _bodsTax;
		/// <summary>
		/// Rounded the same way as RoundTax, so a stored 0.567 reads as 0.57.
		/// </summary>
		public decimal BODSRoundTax { get { return (decimal)SqlDecimal.Round(_bodsTax, 2); } }

		/// <summary>
		/// A lease charge has no back ordered or drop shipped quantity, so its BODS total is its
		/// BODS tax alone.
		/// </summary>
		public decimal BODSTotal { get { return BODSRoundTax; } }

		/// <summary>
		/// Default to the current user and today for a new line. The fetched row replaces both, and
		/// so does every write of the line row itself, with the current user and time.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		public string BrokenRules
		{
			get
			{
				// Appends each broken rule's description followed by a newline; the result is
				// empty when all rules pass.
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				foreach (Csla.Validation.BrokenRule rule in BrokenRulesCollection)
					result.Append(rule.Description + Environment.NewLine);
				return result.ToString();
			}
		}

		/// <summary>
		/// This uses the same note list type as a contract unit. This class reports eInvoice as
		/// NotebookParentType where a contract unit reports eContract.
		/// </summary>
		private LeaseDocumentDetailNotes _notes = LeaseDocumentDetailNotes.NewLeaseDocumentDetailNotes();

		/// <summary>
		/// The id is 0 until the line is inserted, which is why the notes are written only after
		/// Insert has the key.
		/// </summary>
		public int NotebookParentId { get { return _leaseinvoicedocumentdetailId; } }
		public LeaseDocumentDetailNote.eParentType NotebookParentType { get { return LeaseDocumentDetailNote.eParentType.eInvoice; } }

		public override bool IsValid
		{
			// An invalid note makes the line invalid. A changed note likewise makes the line dirty
			// even when the line's own fields are unchanged.
			get { return base.IsValid && _notes.IsValid; }
		}

		public override bool IsDirty
		{
			get { return base.IsDirty || _notes.IsDirty; }
		}

		/// <summary>
		/// All unsaved lines report 0 until Insert assigns a key.
		/// </summary>
		protected override object GetIdValue()
		{
			return _leaseinvoicedocumentdetailId;
		}

		/// <summary>
		/// Marks the line and its notes as unsaved, so the next save inserts a copy of them.
		/// </summary>
		public void MakeNew()
		{
			// MarkNew makes the next save call Insert, so the line and each of its notes are
			// stored again as new rows with new keys. _leaseinvoicedocumentId is left as it is
			// because Insert takes it from the parent.
			MarkNew();
			_leaseinvoicedocumentdetailId = 0;
			foreach (LeaseDocumentDetailNote note in _notes)
				note.MakeNew();
		}

		#endregion

		#region Validation Rules

		protected override void AddBusinessRules()
		{
			// This is the only rule: ChargeDescription may be up to 255 characters. The other
			// strings are not length-checked here.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ChargeDescription", 255));
		}

		#endregion

		#region Factory Methods

		internal static LeaseInvoiceDocumentDetail NewLeaseInvoiceDocumentDetail()
		{
			return new LeaseInvoiceDocumentDetail();
		}

		internal static LeaseInvoiceDocumentDetail GetLeaseInvoiceDocumentDetail(SafeDataReader dr)
		{
			return new LeaseInvoiceDocumentDetail(dr);
		}

		private LeaseInvoiceDocumentDetail()
		{
			MarkAsChild();
			// Rules run at creation, so a new line lists its broken rules before any edit.
			ValidationRules.CheckRules();
		}

		private LeaseInvoiceDocumentDetail(SafeDataReader dr)
		{
			MarkAsChild();
			// MarkAsChild makes the line savable only through its parent invoice.
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// MarkOld clears the new and dirty flags left by construction, so a line that was just
			// loaded is not written again unless it changes.
			MarkOld();
			ValidationRules.CheckRules();
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader returns 0 or an empty string for database nulls, so a null column
			// loads as a default value instead of throwing.
			_leaseinvoicedocumentdetailId = dr.GetInt32("LeaseInvoiceDocumentDetail_ID");
			_leaseinvoicedocumentId = dr.GetInt32("LeaseInvoiceDocument_ID");
			_leasedocumentdetailId = dr.GetInt32("LeaseDocumentDetail_ID");
			_leasedocumentId = dr.GetInt32("LeaseDocument_ID");
			_contractId = dr.GetInt32("Contract_ID");
			_contractNumber = dr.GetInt32("ContractNumber");
			// Passing the field's own EmptyIsMin keeps the same empty-date convention when a null
			// date is loaded.
			_contractDate = dr.GetSmartDate("ContractDate", _contractDate.EmptyIsMin);
			_scheduleNumber = dr.GetString("ScheduleNumber");
			_wholegoodId = dr.GetInt32("Wholegood_ID");
			_wholegood = dr.GetString("Wholegood");
			_wholegoodDescription = dr.GetString("WholegoodDescription");
			_chargeId = dr.GetInt32("Charge_ID");
			_chargeType = (LeaseInvoiceMaster.eChargeType)dr.GetInt32("ChargeType");
			_chargeDescription = dr.GetString("ChargeDescription");
			_glaccountId = dr.GetInt32("GLAccount_ID");
			_taxstatusId = dr.GetInt32("TaxStatus_ID");
			_taxgroupId = dr.GetInt32("TaxGroup_ID");
			_quantity = dr.GetDecimal("Quantity");
			_price = dr.GetDecimal("Price");
			_subtotal = dr.GetDecimal("Subtotal");
			_tax = dr.GetDecimal("Tax");
			_bodsTax = dr.GetDecimal("BODSTax");
			_total = dr.GetDecimal("Total");
			_beginVariable = dr.GetDecimal("BeginVariable");
			_endVariable = dr.GetDecimal("EndVariable");
			_variable1 = dr.GetDecimal("Variable1");
			_variable2 = dr.GetDecimal("Variable2");
			_variable3 = dr.GetDecimal("Variable3");
			_variable4 = dr.GetDecimal("Variable4");
			_variable5 = dr.GetDecimal("Variable5");
			_variable6 = dr.GetDecimal("Variable6");
			_initialVariable1 = dr.GetDecimal("InitialVariable1");
			_initialVariable2 = dr.GetDecimal("InitialVariable2");
			_initialVariable3 = dr.GetDecimal("InitialVariable3");
			_initialVariable4 = dr.GetDecimal("InitialVariable4");
			_initialVariable5 = dr.GetDecimal("InitialVariable5");
			_initialVariable6 = dr.GetDecimal("InitialVariable6");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		// The note rows come in a later result set of the invoice's fetch; the invoice hands each
		// row to the line it names.
		internal void LoadChildNote(SafeDataReader dr)
		{
			_notes.AddOnFetch(dr);
		}

		internal void Insert(SqlTransaction tr, LeaseInvoiceDocument parent)
		{
			// IsDirty includes the notes, so a line with no change anywhere is skipped.
			if (!IsDirty) return;

			// The line row is written under the parent's key, so the parent must already hold its
			// key when this runs.
			_leaseinvoicedocumentId = parent.LeaseinvoicedocumentId;
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddLeaseInvoiceDocumentDetail";
				cm.Parameters.AddWithValue("@LeaseInvoiceDocument_ID", _leaseinvoicedocumentId);
				AddParameters(cm);
				// This is an output-only parameter, so the value given here is not sent; after the
				// call it holds the key that the procedure assigned.
				cm.Parameters.AddWithValue("@NewLeaseInvoiceDocumentDetail_ID", _leaseinvoicedocumentdetailId);
				cm.Parameters["@NewLeaseInvoiceDocumentDetail_ID"].Direction = ParameterDirection.Output;
				cm.ExecuteNonQuery();
				_leaseinvoicedocumentdetailId = (int)cm.Parameters["@NewLeaseInvoiceDocumentDetail_ID"].Value;
			}
			// UpdateChildren runs only after the new key is set, so the notes are written with the
			// line's key available to them.
			MarkOld();
			UpdateChildren(tr);
		}

		internal void Update(SqlTransaction tr, LeaseInvoiceDocument parent)
		{
			if (!IsDirty) return;

			// base.IsDirty covers only the line's own fields. When only the notes changed, the
			// line row and its modified stamp are left as they are.
			if (base.IsDirty)
			{
				_lastModifiedBy = ApplicationContext.User.Identity.Name;
				_lastModifiedDate = new SmartDate(DateTime.Now);
				using (SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandText = "UpdateLeaseInvoiceDocumentDetail";
					cm.Parameters.AddWithValue("@LeaseInvoiceDocumentDetail_ID", _leaseinvoicedocumentdetailId);
					AddParameters(cm);
					cm.ExecuteNonQuery();
				}
				MarkOld();
			}
			UpdateChildren(tr);
		}

		/// <summary>
		/// Shared by the add and update procedures. The parameters are bound by name, so their
		/// order does not matter. ChargeType is sent as its int value, and ContractDate goes as
		/// DBNull when the date is empty.
		/// </summary>
		private void AddParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _leasedocumentdetailId);
			cm.Parameters.AddWithValue("@LeaseDocument_ID", _leasedocumentId);
			cm.Parameters.AddWithValue("@Contract_ID", _contractId);
			cm.Parameters.AddWithValue("@ContractNumber", _contractNumber);
			cm.Parameters.AddWithValue("@ContractDate", _contractDate.DBValue);
			cm.Parameters.AddWithValue("@ScheduleNumber", _scheduleNumber);
			cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
			cm.Parameters.AddWithValue("@Wholegood", _wholegood);
			cm.Parameters.AddWithValue("@WholegoodDescription", _wholegoodDescription);
			cm.Parameters.AddWithValue("@Charge_ID", _chargeId);
			cm.Parameters.AddWithValue("@ChargeType", (int)_chargeType);
			cm.Parameters.AddWithValue("@ChargeDescription", _chargeDescription);
			cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);
			cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
			cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
			cm.Parameters.AddWithValue("@Quantity", _quantity);
			cm.Parameters.AddWithValue("@Price", _price);
			cm.Parameters.AddWithValue("@Subtotal", _subtotal);
			cm.Parameters.AddWithValue("@Tax", _tax);
			cm.Parameters.AddWithValue("@BODSTax", _bodsTax);
			cm.Parameters.AddWithValue("@Total", _total);
			cm.Parameters.AddWithValue("@BeginVariable", _beginVariable);
			cm.Parameters.AddWithValue("@EndVariable", _endVariable);
			cm.Parameters.AddWithValue("@Variable1", _variable1);
			cm.Parameters.AddWithValue("@Variable2", _variable2);
			cm.Parameters.AddWithValue("@Variable3", _variable3);
			cm.Parameters.AddWithValue("@Variable4", _variable4);
			cm.Parameters.AddWithValue("@Variable5", _variable5);
			cm.Parameters.AddWithValue("@Variable6", _variable6);
			cm.Parameters.AddWithValue("@InitialVariable1", _initialVariable1);
			cm.Parameters.AddWithValue("@InitialVariable2", _initialVariable2);
			cm.Parameters.AddWithValue("@InitialVariable3", _initialVariable3);
			cm.Parameters.AddWithValue("@InitialVariable4", _initialVariable4);
			cm.Parameters.AddWithValue("@InitialVariable5", _initialVariable5);
			cm.Parameters.AddWithValue("@InitialVariable6", _initialVariable6);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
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
			// CSLA marks a deleted object dirty, so this test passes for lines removed from the
			// list. A new line was never stored, so there is no row to delete.
			if (!IsDirty) return;
			if (IsNew) return;

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteLeaseInvoiceDocumentDetail";
				cm.Parameters.AddWithValue("@LeaseInvoiceDocumentDetail_ID", _leaseinvoicedocumentdetailId);
				cm.ExecuteNonQuery();
			}
			// The row is gone, so the line is marked new; a later save would insert it rather than
			// update a missing row.
			MarkNew();
		}

		#endregion
	}
}
