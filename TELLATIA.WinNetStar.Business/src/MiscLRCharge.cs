/*
 * Represents one charge record as a CSLA child business object. A SafeDataReader row is copied
 * straight into the backing fields by GetMiscLRCharge, and the object is then marked old and its
 * rules are checked. Insert, Update and DeleteSelf take a SqlConnection and run one stored
 * procedure each, and do nothing when the object is not dirty. On save, most zero numbers, zero
 * IDs, empty strings and a false Inactive flag are sent as DBNull. Display texts such as the tax
 * status, GL account and product code are filled only from the reader.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business {
	/// <summary>
	/// MiscLRCharge is a child business object type, it inherits
	/// from BusinessBase, overriding key methods to implement
	/// data access. 
	/// </summary>
	[Serializable()]
	public class MiscLRCharge : BusinessBase<MiscLRCharge> {

		/// <summary>
		/// Setting this turns null into empty and then trims, so " A1 " is stored as "A1".
		/// PropertyHasChanged fires only when the normalised value differs, so assigning the same
		/// code again leaves the object clean. Unlike most setters here, it makes no
		/// CanWriteProperty call.
		/// </summary>
		public string SalesTaxCode 
		{
			get
			{
				return _salesTaxCode;
			}
			set
			{
				if(value == null) value = string.Empty;
				value = value.Trim();
				if(!_salesTaxCode.Equals(value))
				{
					_salesTaxCode = value;
					PropertyHasChanged("SalesTaxCode");
				}
			}
		}

		/// <summary>
		/// A value of 0 means no profile, and both save paths send 0 as DBNull.
		/// </summary>
		private int _multiStateTaxProfileID = 0;
		public int MultiStateTaxProfileID 
		{
			get
			{
				return _multiStateTaxProfileID;
			}
			set
			{
				if(!_multiStateTaxProfileID.Equals(value))
				{
					_multiStateTaxProfileID = value;
					PropertyHasChanged("MultiStateTaxProfileID");
				}
			}
		}

		/// <summary>
		/// This starts as an empty string so that the SalesTaxCode setter can call Equals on it
		/// before any fetch. The fetch keeps this value when the column cannot be read.
		/// </summary>
		private string _salesTaxCode = string.Empty;
		private string _description = string.Empty;
		private string _variable = string.Empty;
		private string _locationName = string.Empty;
		private string _chargeType = string.Empty;

		/// <summary>
		/// These are display texts loaded from the reader. GLAccount, TaxStatus and
		/// GLAccountDescription have no setters, so only a fetch changes them, and changing the
		/// matching ID does not refresh them.
		/// </summary>
		private string _categoryString = string.Empty;
		private string _accountString = string.Empty;
		private string _taxStatusString = string.Empty;
		private string _accountDescription = string.Empty;
		/// <summary>
		/// A new object is stamped with the current CSLA user's name and today's date with no time
		/// part. Fetch overwrites both. ExecuteUpdate restamps them before saving, but Insert saves
		/// whatever they hold.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);

		private string _code = string.Empty;
		private string _prodDesc = string.Empty;

		private string _completeAccountNumber = string.Empty;

		#region Filter
		/// <summary>
		/// The signature takes (object, object) so it can act as a filter callback, and filtervalue
		/// is ignored. It returns true only for an active charge whose VariableAmount is exactly 0:
		/// Inactive false with amount 0 passes, while amount 2.50 fails. An item that is not a
		/// MiscLRCharge throws InvalidCastException.
		/// </summary>
		public static bool FilterVariableAndInactive(object item, object filtervalue)
		{
			if(((MiscLRCharge)item).Inactive) return false;
			if(((MiscLRCharge)item).VariableAmount != 0) return false;
			return true;
		}
		#endregion

		public string CompleteAccountNumber
		{
			get
			{
				return _completeAccountNumber;
			}
		}

		/// <summary>
		/// Joins the account number and its description, so "4000-10" and "Rent" give "4000-10
		/// (Rent)". An empty description still gives "4000-10 ()".
		/// </summary>
		public string CompleteAccountDesc
		{
			get
			{
				return CompleteAccountNumber + " (" + GLAccountDescription + ")";
			}
		}

		#region Properties

		private int _databaseID = 0;
		/// <summary>
		/// DataObjectField(true, true) marks this as the primary key and an identity column for
		/// data-binding tools. The value has no setter and comes only from the fetch or from the
		/// insert's output parameter.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseID
		{
			get
			{
				// Passing true makes CSLA throw when the read is not allowed, instead of returning
				// false.
				CanReadProperty("DatabaseID", true);
				return _databaseID;
			}
		}

		private int _categoryID = 0;
		public int CategoryID
		{
			get
			{
				CanReadProperty("CategoryID", true);
				return _categoryID;
			}
			set
			{
				CanWriteProperty("CategoryID", true);
				if(!_categoryID.Equals(value))
				{
					_categoryID = value;
					PropertyHasChanged("CategoryID");
				}
			}
		}

		public string GLAccountDescription
		{
			get
			{
				CanReadProperty("GLAccountDescription", true);
				return _accountDescription;
			}
		}

		public string GLAccount
		{
			get
			{
				CanReadProperty("GLAccount", true);
				return _accountString;
			}
		}

		public string TaxStatus
		{
			get
			{
				CanReadProperty("TaxStatus", true);
				return _taxStatusString;
			}
		}

		public string Category
		{
			get
			{
				CanReadProperty("Category", true);
				return _categoryString;
			}
			set
			{
				CanWriteProperty("Category", true);
				// This compares and stores the raw value, with no null handling or trimming,
				// unlike Description.
				if(!_categoryString.Equals(value))
				{
					_categoryString = value;
					PropertyHasChanged("Category");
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
				// The value is trimmed before comparison, so "  Rent " is stored as "Rent". A
				// whitespace-only value becomes empty and then breaks the StringRequired rule.
				if(value == null) value = string.Empty;
				value = value.Trim();
				if(!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		private int _gLAccountID = 0;
		public int GLAccountID
		{
			get
			{
				CanReadProperty("GLAccountID", true);
				return _gLAccountID;
			}
			set
			{
				CanWriteProperty("GLAccountID", true);
				if(!_gLAccountID.Equals(value))
				{
					_gLAccountID = value;
					PropertyHasChanged("GLAccountID");
				}
			}
		}

		private int _taxStatusID = 0;
		public int TaxStatusID
		{
			get
			{
				CanReadProperty("TaxStatusID", true);
				return _taxStatusID;
			}
			set
			{
				CanWriteProperty("TaxStatusID", true);
				if(!_taxStatusID.Equals(value))
				{
					_taxStatusID = value;
					PropertyHasChanged("TaxStatusID");
				}
			}
		}

		private decimal _fixedAmount = 0;
		public decimal FixedAmount
		{
			get
			{
				CanReadProperty("FixedAmount", true);
				return _fixedAmount;
			}
			set
			{
				CanWriteProperty("FixedAmount", true);
				if(!_fixedAmount.Equals(value))
				{
					_fixedAmount = value;
					PropertyHasChanged("FixedAmount");
				}
			}
		}

		private int _variableID = 0;
		public int VariableID
		{
			get
			{
				CanReadProperty("VariableID", true);
				return _variableID;
			}
			set
			{
				CanWriteProperty("VariableID", true);
				if(!_variableID.Equals(value))
				{
					_variableID = value;
					PropertyHasChanged("VariableID");
				}
			}
		}

		public string Variable
		{
			get
			{
				CanReadProperty("Variable", true);
				return _variable;
			}
			set
			{
				CanWriteProperty("Variable", true);
				// Null becomes empty, but the value is not trimmed. The length is checked against
				// the 255 limit at validation time.
				if(value == null) value = string.Empty;
				if(!_variable.Equals(value))
				{
					_variable = value;
					PropertyHasChanged("Variable");
				}
			}
		}

		/// <summary>
		/// A nonzero amount removes the charge from FilterVariableAndInactive. An amount of 0 is
		/// saved as DBNull.
		/// </summary>
		private decimal _variableAmount = 0;
		public decimal VariableAmount
		{
			get
			{
				CanReadProperty("VariableAmount", true);
				return _variableAmount;
			}
			set
			{
				CanWriteProperty("VariableAmount", true);
				if(!_variableAmount.Equals(value))
				{
					_variableAmount = value;
					PropertyHasChanged("VariableAmount");
				}
			}
		}

		private decimal _variableIncluded = 0;
		public decimal VariableIncluded
		{
			get
			{
				CanReadProperty("VariableIncluded", true);
				return _variableIncluded;
			}
			set
			{
				CanWriteProperty("VariableIncluded", true);
				if(!_variableIncluded.Equals(value))
				{
					_variableIncluded = value;
					PropertyHasChanged("VariableIncluded");
				}
			}
		}

		private decimal _variableMinAmount = 0;
		public decimal VariableMinAmount
		{
			get
			{
				CanReadProperty("VariableMinAmount", true);
				return _variableMinAmount;
			}
			set
			{
				CanWriteProperty("VariableMinAmount", true);
				if(!_variableMinAmount.Equals(value))
				{
					_variableMinAmount = value;
					PropertyHasChanged("VariableMinAmount");
				}
			}
		}

		private decimal _variableMaxAmount = 0;
		public decimal VariableMaxAmount
		{
			get
			{
				CanReadProperty("VariableMaxAmount", true);
				return _variableMaxAmount;
			}
			set
			{
				CanWriteProperty("VariableMaxAmount", true);
				if(!_variableMaxAmount.Equals(value))
				{
					_variableMaxAmount = value;
					PropertyHasChanged("VariableMaxAmount");
				}
			}
		}

		private decimal _percentage = 0;
		public decimal Percentage
		{
			get
			{
				CanReadProperty("Percentage", true);
				return _percentage;
			}
			set
			{
				CanWriteProperty("Percentage", true);
				if(!_percentage.Equals(value))
				{
					_percentage = value;
					PropertyHasChanged("Percentage");
				}
			}
		}

		private decimal _percentageMinAmount = 0;
		public decimal PercentageMinAmount
		{
			get
			{
				CanReadProperty("PercentageMinAmount", true);
				return _percentageMinAmount;
			}
			set
			{
				CanWriteProperty("PercentageMinAmount", true);
				if(!_percentageMinAmount.Equals(value))
				{
					_percentageMinAmount = value;
					PropertyHasChanged("PercentageMinAmount");
				}
			}
		}

		private decimal _percentageMaxAmount = 0;
		public decimal PercentageMaxAmount
		{
			get
			{
				CanReadProperty("PercentageMaxAmount", true);
				return _percentageMaxAmount;
			}
			set
			{
				CanWriteProperty("PercentageMaxAmount", true);
				if(!_percentageMaxAmount.Equals(value))
				{
					_percentageMaxAmount = value;
					PropertyHasChanged("PercentageMaxAmount");
				}
			}
		}

		/// <summary>
		/// True is saved as true, but false is sent as DBNull rather than false.
		/// </summary>
		private bool _inactive = false;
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
				if(!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

		private int _locationID = 0;
		public int LocationID
		{
			get
			{
				CanReadProperty("LocationID", true);
				return _locationID;
			}
			set
			{
				CanWriteProperty("LocationID", true);
				if(!_locationID.Equals(value))
				{
					_locationID = value;
					PropertyHasChanged("LocationID");
				}
			}
		}

		public string LocationName
		{
			get
			{
				CanReadProperty("LocationName", true);
				return _locationName;
			}
			set
			{
				CanWriteProperty("LocationName", true);
				if(value == null) value = string.Empty;
				if(!_locationName.Equals(value))
				{
					_locationName = value;
					PropertyHasChanged("LocationName");
				}
			}
		}

		public string ChargeType
		{
			get
			{
				CanReadProperty("ChargeType", true);
				return _chargeType;
			}
			set
			{
				CanWriteProperty("ChargeType", true);
				if(value == null) value = string.Empty;
				if(!_chargeType.Equals(value))
				{
					_chargeType = value;
					PropertyHasChanged("ChargeType");
				}
			}
		}

		/// <summary>
		/// The setter changes the stored name, but ExecuteUpdate replaces it with the current user
		/// before the update command runs.
		/// </summary>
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
				if(value == null) value = string.Empty;
				if(!_lastModifiedBy.Equals(value))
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
				if(value == null) value = string.Empty;
				// The SmartDate is compared with the raw text. When they differ, the string is
				// handed to SmartDate.Text, which parses it into the stored date.
				if(!_lastModifiedDate.Equals((object)value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		private int _prodCodeId = 0;
		public int ProdCodeId
		{
			get
			{
				CanReadProperty("ProdCodeId", true);
				return _prodCodeId;
			}
			set
			{
				CanWriteProperty("ProdCodeId", true);
				if(!_prodCodeId.Equals(value))
				{
					_prodCodeId = value;
					PropertyHasChanged("ProdCodeId");
				}
			}
		}

		/// <summary>
		/// Code and ProdDesc come from the "Code" and "CodeDescription" columns. Changing
		/// ProdCodeId leaves them as they were loaded.
		/// </summary>
		public string Code
		{
			get
			{
				return _code;
			}
		}

		public string ProdDesc
		{
			get
			{
				return _prodDesc;
			}
		}
		#endregion

		#region Factory Methods

		/// <summary>
		/// Override this method to return a unique value (a GUID, if
		/// possible) that identifies this object instance.
		/// </summary>
		protected override object GetIdValue()
		{
			// CSLA uses this as the object's identity. Every unsaved object reports 0 until
			// ExecuteInsert stores the key returned by the procedure.
			return _databaseID;
		}
	
		#endregion

		#region Validation Rules

		/// <summary>
		/// No custom rules are registered, so only the common rules apply.
		/// </summary>
		private void AddCustomRules()
		{

		}

		/// <summary>
		/// Description and ChargeType are required and at most 255 characters. Variable and
		/// LastModifiedBy only have the 255 limit. A 256-character Description therefore breaks a
		/// rule and makes the object invalid.
		/// </summary>
		private void AddCommonRules()
		{
			// Description
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Description");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
			// Variable
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Variable", 255));
			// ChargeType
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ChargeType");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ChargeType", 255));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
		}

		/// <summary>
		/// CSLA calls this to register rules: the common rules first, then the custom ones.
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
		/// The private constructor runs CheckRules at once. A new charge therefore starts out
		/// invalid, because Description and ChargeType are empty and required.
		/// </summary>
		internal static MiscLRCharge NewMiscLRCharge()
		{
			return new MiscLRCharge();
		}

		internal static MiscLRCharge GetMiscLRCharge(SafeDataReader dr)
		{
			return new MiscLRCharge(dr);
		}

		private MiscLRCharge()
		{
			// Prevent direct creation
			// Show the framework that this is a child object
			ValidationRules.CheckRules();
			// This marks the object as a child, so it is saved through its owner's connection
			// calls and not on its own.
			MarkAsChild();
		}

		/// <summary>
		/// This constructor marks the object as a child before Fetch, so it is already a child when
		/// MarkOld and the rule check run.
		/// </summary>
		private MiscLRCharge(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region Data Access

		/// <summary>
		/// The fields are set directly, bypassing the setters, so loading raises no
		/// PropertyHasChanged. MarkOld then clears the new and dirty state. Running CheckRules only
		/// after the load makes the broken-rule state reflect the fetched values, not the empty
		/// defaults.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);
			// mark old
			MarkOld();
		    base.ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader returns 0, empty or false for database nulls. A null column therefore
			// reads back in the same form that the save code turns into DBNull.
			_databaseID = dr.GetInt32("DatabaseID");
			_categoryID = dr.GetInt32("CategoryID");
			_categoryString = dr.GetString("Category");
			_description = dr.GetString("Description");
			_gLAccountID = dr.GetInt32("GLAccountID");
			_taxStatusID = dr.GetInt32("TaxStatusID");
			_fixedAmount = dr.GetDecimal("FixedAmount");
			_variable = dr.GetString("Variable");
			_variableID = dr.GetInt32("VariableID");
			_variableAmount = dr.GetDecimal("VariableAmount");
			_variableIncluded = dr.GetDecimal("VariableIncluded");
			_variableMinAmount = dr.GetDecimal("VariableMinAmount");
			_variableMaxAmount = dr.GetDecimal("VariableMaxAmount");
			_percentage = dr.GetDecimal("Percentage");
			_percentageMinAmount = dr.GetDecimal("PercentageMinAmount");
			_percentageMaxAmount = dr.GetDecimal("PercentageMaxAmount");
			_inactive = dr.GetBoolean("Inactive");
			_locationID = dr.GetInt32("LocationID");
			_locationName = dr.GetString("LocationName");
			_chargeType = dr.GetString("ChargeType");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// The default SmartDate's EmptyIsMin setting is passed on, so a null date is handled
			// the same way as the default value.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

			_taxStatusString = dr.GetString("TaxStatus");
			_accountDescription = dr.GetString("GLAccountDescription");
			_prodCodeId = dr.GetInt32("ProdCodeId");
			_code = dr.GetString("Code");
			_prodDesc = dr.GetString("CodeDescription");
			_completeAccountNumber = dr.GetString("CompleteAccountNumber");

			_multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
			// Any exception from reading SalesTaxCode is swallowed, and the field keeps its
			// previous value, which is empty for a freshly built object.
			try
			{
				_salesTaxCode = dr.GetString("SalesTaxCode");
			}
			catch 
			{ }
		}

		/// <summary>
		/// No child objects are loaded, so this has no work.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
		}

		/// <summary>
		/// This returns early when the object is not dirty. After the insert, MarkOld clears the
		/// new and dirty flags, so the next save goes through Update instead of inserting again.
		/// </summary>
		internal void Insert(SqlConnection cn)
		{
			if (!this.IsDirty) return;
			// Value properties
			ExecuteInsert(cn);
			MarkOld();
			// update children
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "AddMiscLeaseRentalCharge";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// The output parameter holds the key generated by the procedure. If it comes back
				// as DBNull, the cast to int throws.
				_databaseID = (int) cm.Parameters["@NewDatabaseID"].Value;
			}
		}

		/// <summary>
		/// Most values are turned into DBNull when they are 0 or empty, so _fixedAmount 0 goes as
		/// NULL and 12.50 goes as 12.50. Description, GLAccountID, TaxStatusID, ChargeType and
		/// SalesTaxCode are always sent as they are. The same mapping is repeated in
		/// AddUpdateParameters, so the two must change together.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm)
		{
			// CategoryID
			if (_categoryID != 0)
			{
				cm.Parameters.AddWithValue("@CategoryID", _categoryID);
			}
			else
			{
				cm.Parameters.AddWithValue("@CategoryID", DBNull.Value);
			}
			// Description
				cm.Parameters.AddWithValue("@Description", _description);
			// GLAccountID
			cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
			// TaxStatusID
			cm.Parameters.AddWithValue("@TaxStatusID", _taxStatusID);
			// FixedAmount
			if (_fixedAmount != 0)
			{
				cm.Parameters.AddWithValue("@FixedAmount", _fixedAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@FixedAmount", DBNull.Value);
			}
			// Variable
			if (_variable.Length > 0)
			{
				cm.Parameters.AddWithValue("@Variable", _variable);
			}
			else
			{
				cm.Parameters.AddWithValue("@Variable", DBNull.Value);
			}
			// VariableID
			if (_variableID != 0)
			{
				cm.Parameters.AddWithValue("@VariableID", _variableID);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableID", DBNull.Value);
			}
			// VariableAmount
			if (_variableAmount != 0)
			{
				cm.Parameters.AddWithValue("@VariableAmount", _variableAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableAmount", DBNull.Value);
			}
			// VariableIncluded
			if (_variableIncluded != 0)
			{
				cm.Parameters.AddWithValue("@VariableIncluded", _variableIncluded);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableIncluded", DBNull.Value);
			}
			// VariableMinAmount
			if (_variableMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@VariableMinAmount", _variableMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableMinAmount", DBNull.Value);
			}
			// VariableMaxAmount
			if (_variableMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@VariableMaxAmount", _variableMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableMaxAmount", DBNull.Value);
			}
			// Percentage
			if (_percentage != 0)
			{
				cm.Parameters.AddWithValue("@Percentage", _percentage);
			}
			else
			{
				cm.Parameters.AddWithValue("@Percentage", DBNull.Value);
			}
			// PercentageMinAmount
			if (_percentageMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@PercentageMinAmount", _percentageMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@PercentageMinAmount", DBNull.Value);
			}
			// PercentageMaxAmount
			if (_percentageMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@PercentageMaxAmount", _percentageMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@PercentageMaxAmount", DBNull.Value);
			}
			// Inactive
			if (_inactive)
			{
				// Only true is sent as a value; false becomes DBNull.
				cm.Parameters.AddWithValue("@Inactive", _inactive);
			}
			else
			{
				cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
			}
			// LocationID
			if (_locationID != 0)
			{
				cm.Parameters.AddWithValue("@LocationID", _locationID);
			}
			else
			{
				cm.Parameters.AddWithValue("@LocationID", DBNull.Value);
			}
			// ChargeType
			cm.Parameters.AddWithValue("@ChargeType", _chargeType);
			// Last_Modified_By
			if (_lastModifiedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			}
			else
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
			}
			// Last_Modified_Date
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

			if (_prodCodeId != 0)
			{
				cm.Parameters.AddWithValue("@ProdCodeId", _prodCodeId);
			}
			else
			{
				cm.Parameters.AddWithValue("@ProdCodeId", DBNull.Value);
			}

			if(_multiStateTaxProfileID != 0)
			{
				cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
			}
			else
			{
				cm.Parameters.AddWithValue("@MultiStateTaxProfileID", DBNull.Value);
			}

			cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);

			// Adding the current _databaseID, which is 0, fixes the parameter type as int. Marking
			// it Output lets ExecuteInsert read the new key after ExecuteNonQuery.
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn)
		{
			// A clean object is skipped. After a successful update, MarkOld clears the dirty flag,
			// so saving again without edits sends nothing.
			if (!this.IsDirty) return;
			// Value properties
			if (base.IsDirty)
			{
				ExecuteUpdate(cn);
				MarkOld();
			}

			// update children
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn)
		{
			// The stamp is set before the command runs. If ExecuteNonQuery throws, the object
			// keeps the new user and time but stays dirty. Unlike the constructor's date-only
			// value, DateTime.Now includes the time of day.
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(System.DateTime.Now);

			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdateMiscLeaseRentalCharge";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			// The row to change is chosen by DatabaseID. Unlike the insert, there is no output
			// parameter.
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);

			// CategoryID
			if (_categoryID != 0)
			{
				cm.Parameters.AddWithValue("@CategoryID", _categoryID);
			}
			else
			{
				cm.Parameters.AddWithValue("@CategoryID", DBNull.Value);
			}
			// Description
				cm.Parameters.AddWithValue("@Description", _description);
			// GLAccountID
			cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
			// TaxStatusID
			cm.Parameters.AddWithValue("@TaxStatusID", _taxStatusID);
			// FixedAmount
			if (_fixedAmount != 0)
			{
				cm.Parameters.AddWithValue("@FixedAmount", _fixedAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@FixedAmount", DBNull.Value);
			}
			// Variable
			if (_variable.Length > 0)
			{
				cm.Parameters.AddWithValue("@Variable", _variable);
			}
			else
			{
				cm.Parameters.AddWithValue("@Variable", DBNull.Value);
			}
			// VariableID
			if (_variableID != 0)
			{
				cm.Parameters.AddWithValue("@VariableID", _variableID);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableID", DBNull.Value);
			}
			// VariableAmount
			if (_variableAmount != 0)
			{
				cm.Parameters.AddWithValue("@VariableAmount", _variableAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableAmount", DBNull.Value);
			}
			// VariableIncluded
			if (_variableIncluded != 0)
			{
				cm.Parameters.AddWithValue("@VariableIncluded", _variableIncluded);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableIncluded", DBNull.Value);
			}
			// VariableMinAmount
			if (_variableMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@VariableMinAmount", _variableMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableMinAmount", DBNull.Value);
			}
			// VariableMaxAmount
			if (_variableMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@VariableMaxAmount", _variableMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@VariableMaxAmount", DBNull.Value);
			}
			// Percentage
			if (_percentage != 0)
			{
				cm.Parameters.AddWithValue("@Percentage", _percentage);
			}
			else
			{
				cm.Parameters.AddWithValue("@Percentage", DBNull.Value);
			}
			// PercentageMinAmount
			if (_percentageMinAmount != 0)
			{
				cm.Parameters.AddWithValue("@PercentageMinAmount", _percentageMinAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@PercentageMinAmount", DBNull.Value);
			}
			// PercentageMaxAmount
			if (_percentageMaxAmount != 0)
			{
				cm.Parameters.AddWithValue("@PercentageMaxAmount", _percentageMaxAmount);
			}
			else
			{
				cm.Parameters.AddWithValue("@PercentageMaxAmount", DBNull.Value);
			}
			// Inactive
			if (_inactive)
			{
				cm.Parameters.AddWithValue("@Inactive", _inactive);
			}
			else
			{
				cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
			}
			// LocationID
			if (_locationID != 0)
			{
				cm.Parameters.AddWithValue("@LocationID", _locationID);
			}
			else
			{
				cm.Parameters.AddWithValue("@LocationID", DBNull.Value);
			}
			// ChargeType
			cm.Parameters.AddWithValue("@ChargeType", _chargeType);
			// Last_Modified_By
			if (_lastModifiedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			}
			else
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
			}
			// Last_Modified_Date
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			if (_prodCodeId != 0)
			{
				cm.Parameters.AddWithValue("@ProdCodeId", _prodCodeId);
			}
			else
			{
				cm.Parameters.AddWithValue("@ProdCodeId", DBNull.Value);
			}

			if(_multiStateTaxProfileID != 0)
			{
				cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
			}
			else
			{
				cm.Parameters.AddWithValue("@MultiStateTaxProfileID", DBNull.Value);
			}

			cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);
		}

		/// <summary>
		/// There are no child collections to save, so this has no work after an insert or update.
		/// </summary>
		private void UpdateChildren(SqlConnection cn)
		{
		}

		// called by root...
		internal void DeleteSelf(SqlConnection cn)
		{
			// This returns when the object is not dirty, or when it is new and so has no row to
			// delete.
			if (!this.IsDirty) return;
			if (base.IsNew) return;
			ExecuteDelete(cn);
			// After the row is deleted, the object is marked new, so its DatabaseID no longer
			// refers to a stored row.
			this.MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeleteMiscLeaseRentalCharge";
				// The delete is keyed only on DatabaseID, so the value set by the fetch or the
				// insert must still be in place.
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion

	}
}
