/*
 * Holds one line of a payroll detail report as a CSLA child business object. The object is loaded
 * from a SafeDataReader row, edited through setters that track dirty state and run length rules,
 * and written back through three stored procedures. New lines come only from the internal factory
 * methods, which mark the object as a child, so a caller saves it through Insert, Update or
 * DeleteSelf with an open SqlConnection and a PayrollDetailReportLines parent. Fetch fills the
 * fields directly and then clears the new and dirty flags. Insert and Update act only on dirty
 * lines and mark them old afterward, and DeleteSelf marks the line new again once its row is
 * removed.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Serializable, as CSLA requires for cloning objects and moving them through the data portal.
	/// </summary>
	[Serializable]
	public class PayrollDetailReportLine : BusinessBase<PayrollDetailReportLine>
	{
		private int _id = default(int);

		/// <summary>
		/// Marks Id as the primary key and identity column for data-binding designers; the property
		/// has no setter.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get { return _id; }
		}

		private int _documentID = default(int);

		public int DocumentID
		{
			get { return _documentID; }
			set
			{
				// The Equals check gates PropertyHasChanged, so assigning the current value leaves
				// IsDirty unchanged and raises no change notification; every setter in this class
				// follows the same pattern.
				if (!_documentID.Equals(value))
				{
					_documentID = value;
					// PropertyHasChanged marks the object dirty, reruns the rules registered under
					// this property name and raises PropertyChanged; the string must match the
					// property name exactly.
					PropertyHasChanged("DocumentID");
				}
			}
		}

		private int _documentReferenceID = default(int);

		public int DocumentReferenceID
		{
			get { return _documentReferenceID; }
			set
			{
				if (!_documentReferenceID.Equals(value))
				{
					_documentReferenceID = value;
					PropertyHasChanged("DocumentReferenceID");
				}
			}
		}

		private int _locationId = default(int);

		public int LocationId
		{
			get { return _locationId; }
			set
			{
				if (!_locationId.Equals(value))
				{
					_locationId = value;
					PropertyHasChanged("LocationId");
				}
			}
		}

		private string _locationName = string.Empty;

		public string LocationName
		{
			get { return _locationName; }
			set
			{
				// Null becomes empty so _locationName is never null, which keeps the Equals call
				// below and the Length checks in the parameter builders from throwing; the other
				// string setters do the same.
				if (value == null)
					value = string.Empty;
				if (!_locationName.Equals(value))
				{
					_locationName = value;
					PropertyHasChanged("LocationName");
				}
			}
		}

		private int _paymentID = default(int);

		public int PaymentID
		{
			get { return _paymentID; }
			set
			{
				if (!_paymentID.Equals(value))
				{
					_paymentID = value;
					PropertyHasChanged("PaymentID");
				}
			}
		}

		private int _payrollID = default(int);

		public int PayrollID
		{
			get { return _payrollID; }
			set
			{
				if (!_payrollID.Equals(value))
				{
					_payrollID = value;
					PropertyHasChanged("PayrollID");
				}
			}
		}

		/// <summary>
		/// SmartDate(false) treats an empty date as the largest DateTime, so HourlyPaidThroughDate
		/// returns DateTime.MaxValue when no date is set.
		/// </summary>
		private SmartDate _hourlyPaidThroughDate = new SmartDate(false);

		public DateTime HourlyPaidThroughDate
		{
			get { return _hourlyPaidThroughDate.Date; }
		}

		/// <summary>
		/// The text form is the only writable side of the date; the DateTime property above is
		/// read-only.
		/// </summary>
		public string HourlyPaidThroughDateString
		{
			get { return _hourlyPaidThroughDate.Text; }
			set
			{
				if (value == null)
					value = string.Empty;

				if (!_hourlyPaidThroughDate.Equals(value))
				{
					// Setting Text parses the string into the SmartDate; an empty string makes the
					// date empty, which DBValue later sends to the database as DBNull.
					_hourlyPaidThroughDate.Text = value;
					PropertyHasChanged("HourlyPaidThroughDateString");
				}
			}
		}

		/// <summary>
		/// Same empty-is-max SmartDate handling as the hourly paid-through date.
		/// </summary>
		private SmartDate _payrollPeriodDate = new SmartDate(false);

		public DateTime PayrollPeriodDate
		{
			get { return _payrollPeriodDate.Date; }
		}

		public string PayrollPeriodDateString
		{
			get { return _payrollPeriodDate.Text; }
			set
			{
				if (value == null)
					value = string.Empty;

				if (!_payrollPeriodDate.Equals(value))
				{
					_payrollPeriodDate.Text = value;
					PropertyHasChanged("PayrollPeriodDateString");
				}
			}
		}

		/// <summary>
		/// Same empty-is-max SmartDate handling; the text setter below is the only way to change it
		/// after a fetch.
		/// </summary>
		private SmartDate _postedDate = new SmartDate(false);

		public DateTime PostedDate
		{
			get { return _postedDate.Date; }
		}

		public string PostedDateString
		{
			get { return _postedDate.Text; }
			set
			{
				if (value == null)
					value = string.Empty;

				if (!_postedDate.Equals(value))
				{
					_postedDate.Text = value;
					PropertyHasChanged("PostedDateString");
				}
			}
		}

		private string _paymentReference = string.Empty;

		public string PaymentReference
		{
			get { return _paymentReference; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_paymentReference.Equals(value))
				{
					_paymentReference = value;
					PropertyHasChanged("PaymentReference");
				}
			}
		}

		private int _employeeID = default(int);

		public int EmployeeID
		{
			get { return _employeeID; }
			set
			{
				if (!_employeeID.Equals(value))
				{
					_employeeID = value;
					PropertyHasChanged("EmployeeID");
				}
			}
		}

		private string _employeeName = string.Empty;

		public string EmployeeName
		{
			get { return _employeeName; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_employeeName.Equals(value))
				{
					_employeeName = value;
					PropertyHasChanged("EmployeeName");
				}
			}
		}
		/// <summary>
		/// Filled only when the result set has an EmployeeNameCurrent column, otherwise it stays
		/// empty; it has no setter and is not written back.
		/// </summary>
		private string _currentEmployeeName = string.Empty;

		public string CurrentEmployeeName
		{
			get { return _currentEmployeeName; }
		}

		private int _gLAccountID = default(int);

		public int GLAccountID
		{
			get { return _gLAccountID; }
			set
			{
				if (!_gLAccountID.Equals(value))
				{
					_gLAccountID = value;
					PropertyHasChanged("GLAccountID");
				}
			}
		}

		private string _gLAccountDesc = string.Empty;

		public string GLAccountDesc
		{
			get { return _gLAccountDesc; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_gLAccountDesc.Equals(value))
				{
					_gLAccountDesc = value;
					PropertyHasChanged("GLAccountDesc");
				}
			}
		}

		private int _referenceID = default(int);

		public int ReferenceID
		{
			get { return _referenceID; }
			set
			{
				if (!_referenceID.Equals(value))
				{
					_referenceID = value;
					PropertyHasChanged("ReferenceID");
				}
			}
		}

		private string _referenceDesc = string.Empty;

		public string ReferenceDesc
		{
			get { return _referenceDesc; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_referenceDesc.Equals(value))
				{
					_referenceDesc = value;
					PropertyHasChanged("ReferenceDesc");
				}
			}
		}

		private decimal _debit = default(decimal);

		public decimal Debit
		{
			get { return _debit; }
			set
			{
				if (!_debit.Equals(value))
				{
					_debit = value;
					PropertyHasChanged("Debit");
				}
			}
		}

		private decimal _credit = default(decimal);

		public decimal Credit
		{
			get { return _credit; }
			set
			{
				if (!_credit.Equals(value))
				{
					_credit = value;
					PropertyHasChanged("Credit");
				}
			}
		}

		private string _entity = string.Empty;

		public string Entity
		{
			get { return _entity; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_entity.Equals(value))
				{
					_entity = value;
					PropertyHasChanged("Entity");
				}
			}
		}

		private string _itemType = string.Empty;

		public string ItemType
		{
			get { return _itemType; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_itemType.Equals(value))
				{
					_itemType = value;
					PropertyHasChanged("ItemType");
				}
			}
		}

		private int _itemID = default(int);

		public int ItemID
		{
			get { return _itemID; }
			set
			{
				if (!_itemID.Equals(value))
				{
					_itemID = value;
					PropertyHasChanged("ItemID");
				}
			}
		}

		private string _itemDescription = string.Empty;

		public string ItemDescription
		{
			get { return _itemDescription; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_itemDescription.Equals(value))
				{
					_itemDescription = value;
					PropertyHasChanged("ItemDescription");
				}
			}
		}

		private decimal _hours = default(decimal);

		public decimal Hours
		{
			get { return _hours; }
			set
			{
				if (!_hours.Equals(value))
				{
					_hours = value;
					PropertyHasChanged("Hours");
				}
			}
		}

		private decimal _rate = default(decimal);

		public decimal Rate
		{
			get { return _rate; }
			set
			{
				if (!_rate.Equals(value))
				{
					_rate = value;
					PropertyHasChanged("Rate");
				}
			}
		}

		private string _rateType = string.Empty;

		public string RateType
		{
			get { return _rateType; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_rateType.Equals(value))
				{
					_rateType = value;
					PropertyHasChanged("RateType");
				}
			}
		}

		private bool _secondaryWithholding = default(bool);

		public bool SecondaryWithholding
		{
			get { return _secondaryWithholding; }
			set
			{
				if (!_secondaryWithholding.Equals(value))
				{
					_secondaryWithholding = value;
					PropertyHasChanged("SecondaryWithholding");
				}
			}
		}

		private string _groupCode = string.Empty;

		public string GroupCode
		{
			get { return _groupCode; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_groupCode.Equals(value))
				{
					_groupCode = value;
					PropertyHasChanged("GroupCode");
				}
			}
		}

		private string _classCode = string.Empty;

		public string ClassCode
		{
			get { return _classCode; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_classCode.Equals(value))
				{
					_classCode = value;
					PropertyHasChanged("ClassCode");
				}
			}
		}

		private decimal _timeslipHours = default(decimal);

		public decimal TimeslipHours
		{
			get { return _timeslipHours; }
			set
			{
				if (!_timeslipHours.Equals(value))
				{
					_timeslipHours = value;
					PropertyHasChanged("TimeslipHours");
				}
			}
		}

		/// <summary>
		/// TaxBase is filled from an optional column in FetchObject and, like TaxCode, is not among
		/// the insert or update parameters.
		/// </summary>
		private decimal _taxBase = default(decimal);

		public decimal TaxBase
		{
			get { return _taxBase; }
			set
			{
				if (!_taxBase.Equals(value))
				{
					_taxBase = value;
					PropertyHasChanged("TaxBase");
				}
			}
		}
		/// <summary>
		/// Derived, not stored: only a line whose ItemType is exactly "PayrollTax" (case-sensitive)
		/// with a nonzero TaxBase gets a rate, and the nonzero check also keeps the division from
		/// throwing DivideByZeroException.
		/// </summary>
		public decimal TaxRate
		{
			get
			{
				// Example: Debit 0, Credit 12.40 and TaxBase 200 give (0 + 12.40) / 200 = 0.062; a
				// "PayrollTax" line with TaxBase 0, or any other item type, returns 0.
				if ((_itemType == "PayrollTax") && (_taxBase != Decimal.Zero))
				{
					return (_debit + _credit) / _taxBase;
				}
				return Decimal.Zero;
			}
		}

		private string _taxCode = string.Empty;

		public string TaxCode
		{
			get { return _taxCode; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_taxCode.Equals(value))
				{
					_taxCode = value;
					PropertyHasChanged("TaxCode");
				}
			}
		}

		/// <summary>
		/// StateLocal, like the UDF, Pretax and Amount fields below, is set only by FetchObject and
		/// has no setter.
		/// </summary>
		private string _stateLocal = string.Empty;

		public string StateLocal
		{
			get { return _stateLocal; }
		}
		/// <summary>
		/// UDF1 to UDF10 hold whatever untyped object the reader returns for each column; they stay
		/// null when the columns are absent, as the try block in FetchObject allows.
		/// </summary>
		object _udf1;

		public object UDF1
		{
			get { return _udf1; }
		}

		object _udf2;

		public object UDF2
		{
			get { return _udf2; }
		}

		object _udf3;

		public object UDF3
		{
			get { return _udf3; }
		}

		object _udf4;

		public object UDF4
		{
			get { return _udf4; }
		}

		object _udf5;

		public object UDF5
		{
			get { return _udf5; }
		}
		object _udf6;

		public object UDF6
		{
			get { return _udf6; }
		}

		object _udf7;

		public object UDF7
		{
			get { return _udf7; }
		}

		object _udf8;

		public object UDF8
		{
			get { return _udf8; }
		}

		object _udf9;

		public object UDF9
		{
			get { return _udf9; }
		}

		object _udf10;

		public object UDF10
		{
			get { return _udf10; }
		}

		/// <summary>
		/// Loaded from the E_Social_Security_Number column when the result set has it; otherwise it
		/// stays empty.
		/// </summary>
		private string _eSocialSecurityNumber = string.Empty;
		
		public string SocialSecurityNumber
		{
			get { return _eSocialSecurityNumber; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_eSocialSecurityNumber.Equals(value))
				{
					_eSocialSecurityNumber = value;
					PropertyHasChanged("SocialSecurityNumber");
				}
			}
		}
		/// <summary>
		/// Pretax and Amount are read in the same try block, so if the PreTax column is missing
		/// Amount is not read either and both keep their defaults, false and 0.
		/// </summary>
		private bool _pretax;

		public bool Pretax
		{
			get { return _pretax; }
		}

		decimal _amount;
		public decimal Amount
		{
			get { return _amount; }
		}

		/// <summary>
		/// Gives CSLA the database ID as the object's identity value; every line not yet inserted
		/// reports 0.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		/// <summary>
		/// Empty hook that AddBusinessRules runs after AddCommonRules; rules added here join the
		/// length rules.
		/// </summary>
		private void AddCustomRules()
		{
		}

		/// <summary>
		/// Adds object-wide rules.
		/// </summary>
		private void AddCommonRules()
		{
			// Each rule breaks when the named property's text is longer than the limit, 100
			// characters here and 50 for PaymentReference and Entity. A broken rule makes IsValid
			// false but does not truncate the value. The rules are keyed by property-name strings,
			// so renaming a property means changing these too.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LocationName", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentReference", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EmployeeName", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GLAccountDesc", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ReferenceDesc", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Entity", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemType", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemDescription", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RateType", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GroupCode", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ClassCode", 100));
		}

		/// <summary>
		/// CSLA calls this to register rules before any CheckRules call; the length rules go in
		/// first, then any custom ones.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
		/// <summary>
		/// Private so new lines come only from the factory methods. CheckRules runs every rule
		/// against the defaults, whose empty strings pass all length limits. MarkAsChild means the
		/// line is saved through Insert, Update and DeleteSelf rather than through its own Save.
		/// </summary>
		private PayrollDetailReportLine()
		{
			/* require use of factory method */
			ValidationRules.CheckRules();

			MarkAsChild();
		}

		/// <summary>
		/// Internal, so only this assembly creates lines; the result is new and counts as dirty, so
		/// Insert will write it.
		/// </summary>
		internal static PayrollDetailReportLine NewPayrollDetailReportLine()
		{
			return new PayrollDetailReportLine();
		}

		/// <summary>
		/// Builds a line from the reader's current row; the caller positions the reader and keeps
		/// ownership of it.
		/// </summary>
		internal static PayrollDetailReportLine GetPayrollDetailReportLine(SafeDataReader dr)
		{
			return new PayrollDetailReportLine(dr);
		}

		/// <summary>
		/// Marks the line as a child before loading it through Fetch.
		/// </summary>
		private PayrollDetailReportLine(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// Order matters: fields load first, MarkOld then clears the new and dirty flags so loaded
		/// values are not taken for edits, and CheckRules runs last so broken rules reflect the
		/// stored data.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			// No-op; the line holds no child objects.
			FetchChildren(dr);
		}

		/// <summary>
		/// Assigns fields directly rather than through the setters, so no PropertyHasChanged fires
		/// during the load. SafeDataReader's typed getters return empty strings, 0 and false for
		/// NULL columns, so string fields never become null here.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("ID");
			_documentID = dr.GetInt32("DocumentID");
			_documentReferenceID = dr.GetInt32("DocumentReferenceID");
			_locationId = dr.GetInt32("Location_ID");
			_locationName = dr.GetString("Location_Name");
			_paymentID = dr.GetInt32("PaymentID");
			_payrollID = dr.GetInt32("PayrollID");
			// GetSmartDate gets the field's own EmptyIsMin (false), so a NULL column becomes an
			// empty date with the same empty-is-max behavior the field was created with.
			_hourlyPaidThroughDate = dr.GetSmartDate("HourlyPaidThroughDate", _hourlyPaidThroughDate.EmptyIsMin);
			_payrollPeriodDate = dr.GetSmartDate("PayrollPeriodDate", _payrollPeriodDate.EmptyIsMin);
			_postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
			_paymentReference = dr.GetString("PaymentReference");
			_employeeID = dr.GetInt32("EmployeeID");
			_employeeName = dr.GetString("EmployeeName");
			_gLAccountID = dr.GetInt32("GLAccountID");
			_gLAccountDesc = dr.GetString("GLAccountDesc");
			_referenceID = dr.GetInt32("ReferenceID");
			_referenceDesc = dr.GetString("ReferenceDesc");
			_debit = dr.GetDecimal("Debit");
			_credit = dr.GetDecimal("Credit");
			_entity = dr.GetString("Entity");
			_itemType = dr.GetString("ItemType");
			_itemID = dr.GetInt32("ItemID");
			_itemDescription = dr.GetString("ItemDescription");
			_hours = dr.GetDecimal("Hours");
			_rate = dr.GetDecimal("Rate");
			_rateType = dr.GetString("RateType");
			_secondaryWithholding = dr.GetBoolean("SecondaryWithholding");
			_groupCode = dr.GetString("GroupCode");
			_classCode = dr.GetString("ClassCode");
			_timeslipHours = dr.GetDecimal("TimeslipHours");
			// Every column up to and including StateLocal must be in the result set; a missing one
			// makes the reader throw and the fetch fails.
			_stateLocal = dr.GetString("StateLocal");
			// All ten UDF columns share one try block, so a missing column stops the block there:
			// with UDF3 absent, UDF1 and UDF2 are set and UDF3 to UDF10 stay null.
			try
			{
				_udf1 = dr["UDF1"];
				_udf2 = dr["UDF2"];
				_udf3 = dr["UDF3"];
				_udf4 = dr["UDF4"];
				_udf5 = dr["UDF5"];
				_udf6 = dr["UDF6"];
				_udf7 = dr["UDF7"];
				_udf8 = dr["UDF8"];
				_udf9 = dr["UDF9"];
				_udf10 = dr["UDF10"];
			}
			catch { }

			// Each remaining optional column has its own try block so one absent column does not
			// skip the others; the empty catch leaves the field at its default.
			try
			{
				_taxBase = dr.GetDecimal("TaxBase");
			}
			catch { }

			try
			{
				_taxCode = dr.GetString("TaxCode");
			}
			catch { }
			try
			{
				_eSocialSecurityNumber = dr.GetString("E_Social_Security_Number");
			}
			catch { }

			// Needed for report.
			try
			{
				_pretax = dr.GetBoolean("PreTax");
				_amount = dr.GetDecimal("Amount");
			}
			catch { }
			
			try
			{
				// Optional like the columns above; if it is absent CurrentEmployeeName stays
				// empty.
				_currentEmployeeName = dr.GetString("EmployeeNameCurrent");
			}
			catch{}
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		/// <summary>
		/// Skips clean lines; after the insert, MarkOld clears the new and dirty flags so the next
		/// save of this line goes through Update.
		/// </summary>
		internal void Insert(SqlConnection cn, PayrollDetailReportLines parent)
		{
			if (!this.IsDirty)
				return;

			ExecuteInsert(cn, parent);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, PayrollDetailReportLines parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddPayrollDetailReportLine";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The procedure sets @NewID to the new row's ID; if it comes back NULL the cast
				// throws InvalidCastException before Insert reaches MarkOld, so the line stays new
				// and dirty.
				_id = (int)cm.Parameters["@NewID"].Value;
			}
		}

		/// <summary>
		/// Zero numbers, empty strings and false are sent as DBNull, so the row stores NULL for
		/// them; SafeDataReader turns those NULLs back into 0, empty or false on fetch, so the
		/// values round-trip. TaxBase, TaxCode and the read-only report fields are not sent.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm, PayrollDetailReportLines parent)
		{
			if (_documentID != 0) { cm.Parameters.AddWithValue("@DocumentID", _documentID); } else { cm.Parameters.AddWithValue("@DocumentID", DBNull.Value); }
			if (_documentReferenceID != 0) { cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID); } else { cm.Parameters.AddWithValue("@DocumentReferenceID", DBNull.Value); }
			if (_locationId != 0) { cm.Parameters.AddWithValue("@Location_ID", _locationId); } else { cm.Parameters.AddWithValue("@Location_ID", DBNull.Value); }
			if (_locationName.Length > 0) { cm.Parameters.AddWithValue("@Location_Name", _locationName); } else { cm.Parameters.AddWithValue("@Location_Name", DBNull.Value); }
			if (_paymentID != 0) { cm.Parameters.AddWithValue("@PaymentID", _paymentID); } else { cm.Parameters.AddWithValue("@PaymentID", DBNull.Value); }
			if (_payrollID != 0) { cm.Parameters.AddWithValue("@PayrollID", _payrollID); } else { cm.Parameters.AddWithValue("@PayrollID", DBNull.Value); }
			// Dates go through SmartDate.DBValue, which yields DBNull for an empty date instead of
			// DateTime.MaxValue.
			cm.Parameters.AddWithValue("@HourlyPaidThroughDate", _hourlyPaidThroughDate.DBValue);
			cm.Parameters.AddWithValue("@PayrollPeriodDate", _payrollPeriodDate.DBValue);
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			if (_paymentReference.Length > 0) { cm.Parameters.AddWithValue("@PaymentReference", _paymentReference); } else { cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value); }
			if (_employeeID != 0) { cm.Parameters.AddWithValue("@EmployeeID", _employeeID); } else { cm.Parameters.AddWithValue("@EmployeeID", DBNull.Value); }
			if (_employeeName.Length > 0) { cm.Parameters.AddWithValue("@EmployeeName", _employeeName); } else { cm.Parameters.AddWithValue("@EmployeeName", DBNull.Value); }
			if (_gLAccountID != 0) { cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID); } else { cm.Parameters.AddWithValue("@GLAccountID", DBNull.Value); }
			if (_gLAccountDesc.Length > 0) { cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc); } else { cm.Parameters.AddWithValue("@GLAccountDesc", DBNull.Value); }
			if (_referenceID != 0) { cm.Parameters.AddWithValue("@ReferenceID", _referenceID); } else { cm.Parameters.AddWithValue("@ReferenceID", DBNull.Value); }
			if (_referenceDesc.Length > 0) { cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc); } else { cm.Parameters.AddWithValue("@ReferenceDesc", DBNull.Value); }
			if (_debit != Decimal.Zero) { cm.Parameters.AddWithValue("@Debit", _debit); } else { cm.Parameters.AddWithValue("@Debit", DBNull.Value); }
			if (_credit != Decimal.Zero) { cm.Parameters.AddWithValue("@Credit", _credit); } else { cm.Parameters.AddWithValue("@Credit", DBNull.Value); }
			if (_entity.Length > 0) { cm.Parameters.AddWithValue("@Entity", _entity); } else { cm.Parameters.AddWithValue("@Entity", DBNull.Value); }
			if (_itemType.Length > 0) { cm.Parameters.AddWithValue("@ItemType", _itemType); } else { cm.Parameters.AddWithValue("@ItemType", DBNull.Value); }
			if (_itemID != 0) { cm.Parameters.AddWithValue("@ItemID", _itemID); } else { cm.Parameters.AddWithValue("@ItemID", DBNull.Value); }
			if (_itemDescription.Length > 0) { cm.Parameters.AddWithValue("@ItemDescription", _itemDescription); } else { cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value); }
			if (_hours != Decimal.Zero) { cm.Parameters.AddWithValue("@Hours", _hours); } else { cm.Parameters.AddWithValue("@Hours", DBNull.Value); }
			if (_rate != Decimal.Zero) { cm.Parameters.AddWithValue("@Rate", _rate); } else { cm.Parameters.AddWithValue("@Rate", DBNull.Value); }
			if (_rateType.Length > 0) { cm.Parameters.AddWithValue("@RateType", _rateType); } else { cm.Parameters.AddWithValue("@RateType", DBNull.Value); }
			// A false SecondaryWithholding is also sent as DBNull rather than as 0.
			if (_secondaryWithholding != false) { cm.Parameters.AddWithValue("@SecondaryWithholding", _secondaryWithholding); } else { cm.Parameters.AddWithValue("@SecondaryWithholding", DBNull.Value); }
			if (_groupCode.Length > 0) { cm.Parameters.AddWithValue("@GroupCode", _groupCode); } else { cm.Parameters.AddWithValue("@GroupCode", DBNull.Value); }
			if (_classCode.Length > 0) { cm.Parameters.AddWithValue("@ClassCode", _classCode); } else { cm.Parameters.AddWithValue("@ClassCode", DBNull.Value); }
			if (_timeslipHours != Decimal.Zero) { cm.Parameters.AddWithValue("@TimeslipHours", _timeslipHours); } else { cm.Parameters.AddWithValue("@TimeslipHours", DBNull.Value); }
			// The initial _id value only gives the output parameter its int type; the procedure
			// overwrites it.
			cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
		}

		/// <summary>
		/// Returns early for clean lines; base.IsDirty gates the stored procedure call and MarkOld,
		/// while UpdateChildren runs either way.
		/// </summary>
		internal void Update(SqlConnection cn, PayrollDetailReportLines parent)
		{
			if (!this.IsDirty)
				return;

			if (base.IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn, PayrollDetailReportLines parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdatePayrollDetailReportLine";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, PayrollDetailReportLines parent)
		{
			cm.Parameters.AddWithValue("@ID", _id);
			if (_documentID != 0) { cm.Parameters.AddWithValue("@DocumentID", _documentID); } else { cm.Parameters.AddWithValue("@DocumentID", DBNull.Value); }
			if (_documentReferenceID != 0) { cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID); } else { cm.Parameters.AddWithValue("@DocumentReferenceID", DBNull.Value); }
			if (_locationId != 0) { cm.Parameters.AddWithValue("@Location_ID", _locationId); } else { cm.Parameters.AddWithValue("@Location_ID", DBNull.Value); }
			if (_locationName.Length > 0) { cm.Parameters.AddWithValue("@Location_Name", _locationName); } else { cm.Parameters.AddWithValue("@Location_Name", DBNull.Value); }
			if (_paymentID != 0) { cm.Parameters.AddWithValue("@PaymentID", _paymentID); } else { cm.Parameters.AddWithValue("@PaymentID", DBNull.Value); }
			if (_payrollID != 0) { cm.Parameters.AddWithValue("@PayrollID", _payrollID); } else { cm.Parameters.AddWithValue("@PayrollID", DBNull.Value); }
			cm.Parameters.AddWithValue("@HourlyPaidThroughDate", _hourlyPaidThroughDate.DBValue);
			cm.Parameters.AddWithValue("@PayrollPeriodDate", _payrollPeriodDate.DBValue);
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			if (_paymentReference.Length > 0) { cm.Parameters.AddWithValue("@PaymentReference", _paymentReference); } else { cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value); }
			if (_employeeID != 0) { cm.Parameters.AddWithValue("@EmployeeID", _employeeID); } else { cm.Parameters.AddWithValue("@EmployeeID", DBNull.Value); }
			if (_employeeName.Length > 0) { cm.Parameters.AddWithValue("@EmployeeName", _employeeName); } else { cm.Parameters.AddWithValue("@EmployeeName", DBNull.Value); }
			if (_gLAccountID != 0) { cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID); } else { cm.Parameters.AddWithValue("@GLAccountID", DBNull.Value); }
			if (_gLAccountDesc.Length > 0) { cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc); } else { cm.Parameters.AddWithValue("@GLAccountDesc", DBNull.Value); }
			if (_referenceID != 0) { cm.Parameters.AddWithValue("@ReferenceID", _referenceID); } else { cm.Parameters.AddWithValue("@ReferenceID", DBNull.Value); }
			if (_referenceDesc.Length > 0) { cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc); } else { cm.Parameters.AddWithValue("@ReferenceDesc", DBNull.Value); }
			if (_debit != Decimal.Zero) { cm.Parameters.AddWithValue("@Debit", _debit); } else { cm.Parameters.AddWithValue("@Debit", DBNull.Value); }
			if (_credit != Decimal.Zero) { cm.Parameters.AddWithValue("@Credit", _credit); } else { cm.Parameters.AddWithValue("@Credit", DBNull.Value); }
			if (_entity.Length > 0) { cm.Parameters.AddWithValue("@Entity", _entity); } else { cm.Parameters.AddWithValue("@Entity", DBNull.Value); }
			if (_itemType.Length > 0) { cm.Parameters.AddWithValue("@ItemType", _itemType); } else { cm.Parameters.AddWithValue("@ItemType", DBNull.Value); }
			if (_itemID != 0) { cm.Parameters.AddWithValue("@ItemID", _itemID); } else { cm.Parameters.AddWithValue("@ItemID", DBNull.Value); }
			if (_itemDescription.Length > 0) { cm.Parameters.AddWithValue("@ItemDescription", _itemDescription); } else { cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value); }
			if (_hours != Decimal.Zero) { cm.Parameters.AddWithValue("@Hours", _hours); } else { cm.Parameters.AddWithValue("@Hours", DBNull.Value); }
			if (_rate != Decimal.Zero) { cm.Parameters.AddWithValue("@Rate", _rate); } else { cm.Parameters.AddWithValue("@Rate", DBNull.Value); }
			if (_rateType.Length > 0) { cm.Parameters.AddWithValue("@RateType", _rateType); } else { cm.Parameters.AddWithValue("@RateType", DBNull.Value); }
			if (_secondaryWithholding != false) { cm.Parameters.AddWithValue("@SecondaryWithholding", _secondaryWithholding); } else { cm.Parameters.AddWithValue("@SecondaryWithholding", DBNull.Value); }
			if (_groupCode.Length > 0) { cm.Parameters.AddWithValue("@GroupCode", _groupCode); } else { cm.Parameters.AddWithValue("@GroupCode", DBNull.Value); }
			if (_classCode.Length > 0) { cm.Parameters.AddWithValue("@ClassCode", _classCode); } else { cm.Parameters.AddWithValue("@ClassCode", DBNull.Value); }
			if (_timeslipHours != Decimal.Zero) { cm.Parameters.AddWithValue("@TimeslipHours", _timeslipHours); } else { cm.Parameters.AddWithValue("@TimeslipHours", DBNull.Value); }
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;

			// if we're new then don't update the database
			if (this.IsNew) return;
			// After the row is deleted, MarkNew flags the object as new and dirty, so a later
			// Insert would add it again rather than update a row that no longer exists.
			ExecuteDelete(cn);
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeletePayrollDetailReportLine";
				// The row is matched by ID alone.
				cm.Parameters.AddWithValue("@ID", _id);
				cm.ExecuteNonQuery();
			}
		}
	}
}
