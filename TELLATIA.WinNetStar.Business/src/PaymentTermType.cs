/*
 * Holds one payment-terms record as an editable CSLA child object. It loads from a row of a
 * SafeDataReader and saves itself through the AddPaymentTermType, UpdatePaymentTermType and
 * DeletePaymentTermType stored procedures, using a connection its caller opens. Each setter checks
 * write permission, normalises the value and calls PropertyHasChanged only on a real change, which
 * marks the object dirty and reruns its validation rules. A new object gets a temporary negative
 * id from a shared counter, and Insert replaces it with the id the procedure returns in an output
 * parameter. Callers choose Insert for a new object, Update for an existing one and DeleteSelf for
 * a removed one, and each of these returns early when the object is clean.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Cryptography;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class PaymentTermType : BusinessBase<PaymentTermType>
	{
		#region Private Fields
		
		/// <summary>
		/// Shared by every instance in the process; the constructor decrements it atomically, so
		/// new objects get ids -1, -2, -3 and so on, distinct from one another even when created on
		/// different threads.
		/// </summary>
		static int _lastId;
		private int _paymentTermsTypeId;
		private string _paymentTerm = string.Empty;
		private string _description = string.Empty;
		/// <summary>
		/// New objects start with a payment-due type of 5 rather than 0; FetchObject overwrites it
		/// from the row.
		/// </summary>
		private int _paymentDueTypeId = 5;
		private int _days;
		private decimal _cashDiscount;
		private int _cashDiscountDays;
		private bool _inactive;
		private bool _userMaintainable = true;
		/// <summary>
		/// Set when the instance is created to the current CSLA user's name; Insert sends this
		/// value as is, while ExecuteUpdate overwrites it and the date just before each update.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		/// <summary>
		/// Defaults to the construction time; FetchObject passes this field's EmptyIsMin setting
		/// on, so a fetched date keeps the same empty-date handling.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);
		private int _statementCutOff;
		private bool _treat_As_COD;

		#endregion
		
		#region Public Properties
		/// <summary>
		/// The attribute flags this as the primary key and identity column for design-time data
		/// binding; the setter skips permission checks and PropertyHasChanged, so assigning it
		/// neither marks the object dirty nor reruns rules.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int PaymentTermsTypeId
		{
			get
			{
				CanReadProperty("PaymentTermsTypeId", true);
				return _paymentTermsTypeId;
			}
			set
			{
				//This should not be edited by user
				_paymentTermsTypeId = value;
			}
		}
		public string PaymentTerm
		{
			get 
			{
				CanReadProperty("PaymentTerm", true);
				return _paymentTerm; 
			}
			set
			{
				// CanWriteProperty with true throws if the current user may not write this
				// property, so in that case the value is never stored.
				CanWriteProperty("PaymentTerm", true);
				// Null becomes empty and surrounding spaces are removed before the comparison, so
				// setting "  Net 30 " over "Net 30" counts as no change and raises no event.
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_paymentTerm.Equals(value)) 
				{
					_paymentTerm = value;
					PropertyHasChanged("PaymentTerm");
				}
			}
		}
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
				value = value.Trim();
				if (!_description.Equals(value)) 
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}
		public int PaymentDueTypeId
		{
			get
			{
				CanReadProperty("PaymentDueTypeId", true);
				return _paymentDueTypeId;
			}
			set
			{
				CanWriteProperty("PaymentDueTypeId", true);
				if (!_paymentDueTypeId.Equals(value))
				{
					_paymentDueTypeId = value;
					PropertyHasChanged("PaymentDueTypeId");
				}
			}
		}
		public int Days
		{
			get
			{
				CanReadProperty("Days", true);
				return _days;
			}
			set
			{
				CanWriteProperty("Days", true);
				if (!_days.Equals(value)) 
				{
					_days = value;
					PropertyHasChanged("Days");
				}
			}
		}
		public decimal CashDiscount
		{
			get
			{
				CanReadProperty("CashDiscount", true);
				return _cashDiscount;
			}
			set
			{
				CanWriteProperty("CashDiscount", true);
				if (!_cashDiscount.Equals(value)) 
				{
					_cashDiscount = value;
					PropertyHasChanged("CashDiscount");
				}
			}
		}
		public int CashDiscountDays
		{
			get
			{
				CanReadProperty("CashDiscountDays", true);
				return _cashDiscountDays;
			}
			set
			{
				CanWriteProperty("CashDiscountDays", true);
				if (!_cashDiscountDays.Equals(value)) 
				{
					_cashDiscountDays = value;
					PropertyHasChanged("CashDiscountDays");
				}
			}
		}
		public bool Inactive
		{
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
				CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value)) 
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}
		
		public bool UserMaintainable
		{
			get
			{
				CanReadProperty("UserMaintainable", true);
				return _userMaintainable;
			}
			set
			{
				CanWriteProperty("UserMaintainable", true);
				if (!_userMaintainable.Equals(value)) 
				{
					_userMaintainable = value;
					PropertyHasChanged("UserMaintainable");
				}
			}
		}
		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
			set
			{
				CanWriteProperty("LastModifiedBy", true);
				if (value == null) value = string.Empty;
				// Unlike PaymentTerm and Description the value is not trimmed; only null is mapped
				// to empty.
				if (! _lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}
		/// <summary>
		/// Read-only view of the SmartDate; LastModifiedDateString is the editable text form of the
		/// same field.
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}
		public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
			set
			{
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) value = string.Empty;
				if (! _lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		/// <summary>
		/// This property has no CanReadProperty or CanWriteProperty calls, so it is readable and
		/// writable regardless of the per-property authorization the others use.
		/// </summary>
		public int StatementCutOff
		{
			get { return _statementCutOff; }
			set
			{
				if (!_statementCutOff.Equals(value))
				{
					_statementCutOff = value;
					PropertyHasChanged("StatementCutOff");
				}
			}
		}
		public bool Treat_As_COD
		{
			get
			{
				CanReadProperty("Treat_As_COD", true);
				return _treat_As_COD;
			}
			set
			{
				CanWriteProperty("Treat_As_COD", true);
				if (!_treat_As_COD.Equals(value))
				{
					_treat_As_COD = value;
					PropertyHasChanged("Treat_As_COD");
				}
			}
		}
		#endregion

		#region Base Overrides

		/// <summary>
		/// CSLA uses this value as the object's identity; for an unsaved object it is the negative
		/// temporary id.
		/// </summary>
		protected override object GetIdValue()
		{
			return _paymentTermsTypeId;
		}

		#endregion
	
		#region Validation Rules

		private void AddCommonRules()
		{
			// PaymentTerm, Description and LastModifiedBy must be non-empty and at most 50
			// characters; for the first two the length counts the trimmed value, since their
			// setters trim.
			ValidationRules.AddRule(CommonRules.StringRequired, "PaymentTerm");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentTerm", 50));
		
			ValidationRules.AddRule(CommonRules.StringRequired, "Description");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
		
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
		
			// Only presence is checked for the date text, not its format.
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		#endregion

		/// <summary>
		/// CSLA calls this to register the rules that CheckRules and PropertyHasChanged evaluate;
		/// common rules are added first, then the custom ones.
		/// </summary>
		protected override void AddBusinessRules()
	    {
			AddCommonRules();
		    AddCustomRules();
	    }

		#region Custom Business Rules

		/// <summary>
		/// Holds no rules, so only the common rules apply.
		/// </summary>
		private void AddCustomRules()
		{
		}
		#endregion
		
		#region Factory Methods

		/// <summary>
		/// Creates an unsaved child with default values; it starts invalid because PaymentTerm and
		/// Description are empty.
		/// </summary>
		internal static PaymentTermType NewPaymentTermType()
		{
			return new PaymentTermType();
		}

		/// <summary>
		/// Builds an existing child from the reader's current row, so the caller must already have
		/// called Read.
		/// </summary>
		internal static PaymentTermType GetPaymentTermType(SafeDataReader dr)
		{
			return new PaymentTermType(dr);    }

		#region Constructors

		/// <summary>
		/// Rules are checked first so the broken-rule state reflects the empty defaults;
		/// MarkAsChild means this object is saved through a parent, not on its own.
		/// </summary>
		private PaymentTermType()
		{
			/* require use of factory method */
            ValidationRules.CheckRules();
			MarkAsChild();
			// Interlocked keeps the shared counter correct when objects are constructed
			// concurrently.
			_paymentTermsTypeId = Interlocked.Decrement(ref _lastId);
		}
		private PaymentTermType(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region DataAccess

		/// <summary>
		/// MarkOld comes after the fields are set, so loading leaves the object clean and not new;
		/// rules are then checked against the loaded values, so bad stored data shows up as broken
		/// rules.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// value properties
			FetchObject(dr);
			// mark old
			MarkOld();
			// check all object rules and property rules
			ValidationRules.CheckRules();	
			// get child collections
			FetchChildren(dr);	
		}
		/// <summary>
		/// Column names must match the rows the caller's query returns; SafeDataReader yields 0,
		/// false or an empty string for NULL columns, which pairs with the save methods sending
		/// those values as NULL.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_paymentTermsTypeId = dr.GetInt32("Payment_Terms_Type_ID");
			_paymentTerm = dr.GetString("Payment_Term");
			_description = dr.GetString("Description");
			_paymentDueTypeId = dr.GetInt32("Payment_Due_Type_ID");
			_days = dr.GetInt32("Days");
			_cashDiscount = dr.GetDecimal("Cash_Discount");
			_cashDiscountDays = dr.GetInt32("Cash_Discount_Days");
			_inactive = dr.GetBoolean("Inactive");
			_userMaintainable = dr.GetBoolean("User_Maintainable");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_statementCutOff = dr.GetInt32("StatementCutOff");
			_treat_As_COD = dr.GetBoolean("Treat_As_COD");
		}
		private void FetchChildren(SafeDataReader dr)
		{
		}
		/// <summary>
		/// Does nothing for a clean object; after the insert, MarkOld clears the new and dirty
		/// flags so the next save goes through Update.
		/// </summary>
		internal void Insert(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;

			ExecuteInsert(cn);
			// mark ourselves as old
			MarkOld();
			// update child objects
			UpdateChildren(cn);
		}
		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddPaymentTermType";

				AddInsertParameters(cm);
				
				cm.ExecuteNonQuery();
				// The procedure must set this output; the unboxing cast to int would throw if it
				// came back as DBNull, and the temporary negative id is replaced only on success.
				_paymentTermsTypeId = (int)cm.Parameters["@NewPayment_Terms_Type_ID"].Value;
			}
		}
		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Payment_Term", _paymentTerm);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@Payment_Due_Type_ID", _paymentDueTypeId);
			if(_days != 0)
			{
				cm.Parameters.AddWithValue("@Days", _days);
			}
			else
			{
				cm.Parameters.AddWithValue("@Days", DBNull.Value);
			}
			if (_cashDiscount != 0)
			{
				cm.Parameters.AddWithValue("@Cash_Discount", _cashDiscount);
			}
			else
			{
				cm.Parameters.AddWithValue("@Cash_Discount", DBNull.Value);
			}
			if(_cashDiscountDays != 0)
			{
				cm.Parameters.AddWithValue("@Cash_Discount_Days", _cashDiscountDays);
			}
			else
			{
				cm.Parameters.AddWithValue("@Cash_Discount_Days", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			if(_userMaintainable)
			{
				cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
			}
			else
			{
				cm.Parameters.AddWithValue("@User_Maintainable", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

			cm.Parameters.AddWithValue("@StatementCutOff", _statementCutOff);
			if (_treat_As_COD)
			{
				cm.Parameters.AddWithValue("@Treat_As_COD", _treat_As_COD);
			}
			else
			{
				cm.Parameters.AddWithValue("@Treat_As_COD", DBNull.Value);
			}
			
			// The initial value is the temporary id, but as an output parameter only what the
			// procedure returns is read back.
			cm.Parameters.AddWithValue("@NewPayment_Terms_Type_ID", _paymentTermsTypeId);
			cm.Parameters["@NewPayment_Terms_Type_ID"].Direction = ParameterDirection.Output;
		}
		/// <summary>
		/// Only a dirty object is written; ExecuteUpdate restamps the modifier and date, then
		/// MarkOld clears the dirty flag.
		/// </summary>
		internal void Update(SqlConnection cn)
		{
			// if we're not dirty then don't update the database			
			if (!this.IsDirty) return;

			if (base.IsDirty)
			{
				ExecuteUpdate(cn);
				// mark ourselves as old
				MarkOld();
			}
			// update child objects
			UpdateChildren(cn);
		}
		private void ExecuteUpdate(SqlConnection cn)
		{
			// Stamped before the parameters are built so the row gets the current user and time;
			// these assignments bypass the property setters, so no rules run and no events fire.
			_lastModifiedDate = new SmartDate(System.DateTime.Now);
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdatePaymentTermType";
				
				AddUpdateParameters(cm);

				cm.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Same NULL mapping as AddInsertParameters, plus the id that selects the row to change.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Payment_Terms_Type_ID", _paymentTermsTypeId);
			cm.Parameters.AddWithValue("@Payment_Term", _paymentTerm);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@Payment_Due_Type_ID", _paymentDueTypeId);
			if (_days != 0)
			{
				cm.Parameters.AddWithValue("@Days", _days);
			}
			else
			{
				cm.Parameters.AddWithValue("@Days", DBNull.Value);
			}
			if (_cashDiscount != 0)
			{
				cm.Parameters.AddWithValue("@Cash_Discount", _cashDiscount);
			}
			else
			{
				cm.Parameters.AddWithValue("@Cash_Discount", DBNull.Value);
			}
			if (_cashDiscountDays != 0)
			{
				cm.Parameters.AddWithValue("@Cash_Discount_Days", _cashDiscountDays);
			}
			else
			{
				cm.Parameters.AddWithValue("@Cash_Discount_Days", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			if (_userMaintainable)
			{
				cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
			}
			else
			{
				cm.Parameters.AddWithValue("@User_Maintainable", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

			cm.Parameters.AddWithValue("@StatementCutOff", _statementCutOff);
			if (_treat_As_COD)
			{
				cm.Parameters.AddWithValue("@Treat_As_COD", _treat_As_COD);
			}
			else
			{
				cm.Parameters.AddWithValue("@Treat_As_COD", DBNull.Value);
			}
		}
		private void UpdateChildren(SqlConnection cn)
		{
		}
		/// <summary>
		/// Skips clean and never-saved objects, since a new object has no row to delete; afterwards
		/// MarkNew flags it as new again, so saving it once more would insert a fresh row.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;
			// if we're new then don't update the database
			if (base.IsNew) return;
			ExecuteDelete(cn);
			MarkNew();
		}
		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.
					StoredProcedure;
				cm.CommandText = "DeletePaymentTermType";
				cm.Parameters.AddWithValue("@Payment_Terms_Type_ID", _paymentTermsTypeId);
				cm.ExecuteNonQuery();
			}
		}
		#endregion

		#endregion

	}
}
