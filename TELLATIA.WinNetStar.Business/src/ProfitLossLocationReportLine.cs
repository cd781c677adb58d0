/*
 * Represents one profit-and-loss row for a location and general ledger account as an editable CSLA
 * child object owned by ProfitLossLocationReportLines. A line comes either from a data reader
 * through GetProfitLossLocationReportLine, which marks it old, or from a ledger ID alone through
 * NewProfitLossLocationReportLine, which leaves it new. Both paths run the validation rules before
 * the line is used. Setters store a changed value and call PropertyHasChanged, which marks the
 * line dirty. When the parent saves, it calls Insert, Update or DeleteSelf with its open
 * connection, and each returns early for a line that is not dirty.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ProfitLossLocationReportLine : BusinessBase<ProfitLossLocationReportLine>
  {

		#region Attributes
    /// <summary>
    /// The ledger ID is the key: GetIdValue returns it, and the delete procedure uses it alone to
    /// find the row.
    /// </summary>
    private int _generalLedgerID = 0;
		private int _groupingID = 0;
		private string _groupName = string.Empty;
		private string _accountNumber = string.Empty;
		private int _s1Location = 0;
		private string _s2AccountClass = string.Empty;
		private string _s3AccountNumber = string.Empty;
		private string _s4Department = string.Empty;
		private string _locationName = string.Empty;
		private string _glClassType = string.Empty;
		private string _locationAccountDescription = string.Empty;
		private string _accountDescription = string.Empty;
		private string _departmentName = string.Empty;
    private bool _isControl = false;
    private string _completeAccountNumber = string.Empty;
    private decimal _balanceCurrent = 0;
    #endregion
		
		#region Business Properties and Methods
    
    /// <summary>
    /// DataObjectField(true, false) tells data-binding tools this is the primary key but not an
    /// identity column.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, false)]
    public int GeneralLedgerID
    {
      get { return _generalLedgerID; }
    }

    /// <summary>
    /// GroupingID and GroupName have no setter and are filled only by FetchObject.
    /// </summary>
    public int GroupingID
    {
      get { return _groupingID; }
    }

		public string GroupName
		{
			get { return _groupName; }
		}

		public string AccountNumber
		{
			get
			{
				return _accountNumber;
			}
			set
			{
				// Each string setter turns null into string.Empty, so the Length checks in the
				// parameter builders never meet null. PropertyHasChanged is called only when the
				// value really differs, so assigning the same text leaves IsDirty as it was.
				if (value == null)
					value = string.Empty;
				if (!_accountNumber.Equals(value))
				{
					 _accountNumber = value;
						PropertyHasChanged("AccountNumber");
				}
			}
		}

		public int S1Location
		{
			get
			{
				return _s1Location;
			}
			set
			{
				// Value types need no null step. The equality test keeps an unchanged assignment
				// from marking the line dirty.
				if (!_s1Location.Equals(value))
				{
					 _s1Location = value;
						PropertyHasChanged("S1Location");
				}
			}
		}
		
		public string S2AccountClass
		{
			get
			{
				return _s2AccountClass;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_s2AccountClass.Equals(value))
				{
					 _s2AccountClass = value;
						PropertyHasChanged("S2AccountClass");
				}
			}
		}
		
		public string S3AccountNumber
		{
			get
			{
				return _s3AccountNumber;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_s3AccountNumber.Equals(value))
				{
					 _s3AccountNumber = value;
						PropertyHasChanged("S3AccountNumber");
				}
			}
		}
		
		public string S4Department
		{
			get
			{
				return _s4Department;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_s4Department.Equals(value))
				{
					 _s4Department = value;
						PropertyHasChanged("S4Department");
				}
			}
		}
		
		public string LocationName
		{
			get
			{
				return _locationName;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_locationName.Equals(value))
				{
					 _locationName = value;
						PropertyHasChanged("LocationName");
				}
			}
		}
		
		public string GlClassType
		{
			get
			{
				return _glClassType;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_glClassType.Equals(value))
				{
					 _glClassType = value;
						PropertyHasChanged("GlClassType");
				}
			}
		}
				
		public string LocationAccountDescription
		{
			get
			{
				return _locationAccountDescription;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_locationAccountDescription.Equals(value))
				{
           _locationAccountDescription = value;
           PropertyHasChanged("LocationAccountDescription");
				}
			}
		}
		
		public string AccountDescription
		{
			get
			{
				return _accountDescription;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_accountDescription.Equals(value))
				{
           _accountDescription = value;
           PropertyHasChanged("AccountDescription");
				}
			}
		}
		
		public string DepartmentName
		{
			get
			{
				return _departmentName;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_departmentName.Equals(value))
				{
           _departmentName = value;
           PropertyHasChanged("DepartmentName");
				}
			}
		}

    public bool IsControl
    {
      get { return _isControl; }
      set
      {
        if (!_isControl.Equals(value))
        {
          _isControl = value;
          PropertyHasChanged("IsControl");
        }
      }
    }

    public string CompleteAccountNumber
		{
			get
			{
				return _completeAccountNumber;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_completeAccountNumber.Equals(value))
				{
           _completeAccountNumber = value;
           PropertyHasChanged("CompleteAccountNumber");
				}
			}
		}

    /// <summary>
    /// Decimal equality ignores trailing zeros, so setting 1.00 over 1.0 counts as no change and
    /// does not mark the line dirty.
    /// </summary>
    public decimal BalanceCurrent
		{
			get
			{
				return _balanceCurrent;
			}
			set
			{
				if (!_balanceCurrent.Equals(value))
				{
           _balanceCurrent = value;
           PropertyHasChanged("BalanceCurrent");
				}
			}
		}

		/// <summary>
		/// CSLA uses this ID as the object's identity, so two lines with the same ledger ID are
		/// treated as equal.
		/// </summary>
		protected override object GetIdValue()
		{
			return _generalLedgerID;
		}
		
    	private void AddCustomRules()
		{
		}
		
		/// <summary>
		/// These limits use CSLA's StringMaxLength rule. A longer value breaks the rule and leaves
		/// IsValid false rather than throwing. For example, S2AccountClass allows one character, so
		/// "AB" breaks its rule while "A" passes.
		/// </summary>
		private void AddCommonRules()
		{
			// static rule
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountNumber", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("S2AccountClass", 1));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("S3AccountNumber", 5));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("S4Department", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LocationName", 40));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlClassType", 25));
 			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
 			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DepartmentName", 50));
 			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));
		}
		
		/// <summary>
		/// CSLA calls this to register the rules before any CheckRules call. The common length
		/// rules are added first, then any custom rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			this.AddCustomRules();
		}

		#endregion
		
		#region Factory Methods

		internal static ProfitLossLocationReportLine NewProfitLossLocationReportLine(int generalLedgerID)
		{
			return new ProfitLossLocationReportLine(generalLedgerID);
		}

		internal static ProfitLossLocationReportLine GetProfitLossLocationReportLine(SafeDataReader dr)
		{
			return new ProfitLossLocationReportLine(dr);
		}
		
		/// <summary>
		/// The base constructor has already registered the rules, so CheckRules can flag any rule
		/// the blank line breaks at once. The line stays new, and MarkAsChild means it is saved
		/// only through its parent list and never on its own.
		/// </summary>
		private ProfitLossLocationReportLine(int generalLedgerID)
		{
			_generalLedgerID = generalLedgerID; 
			// force validation of the new object
			this.ValidationRules.CheckRules();
			MarkAsChild();
		}

		/// <summary>
		/// MarkAsChild comes first, so the line is already a child when Fetch marks it old.
		/// </summary>
		private ProfitLossLocationReportLine(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		
		/// <summary>
		/// Loads all of the business object's data.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			this.FetchObject(dr);
			// we're now loaded, so mark ourselves as old and then run validation rules.
			this.MarkOld();
			// FetchObject writes fields directly and bypasses the setters, so no rule has been
			// checked yet. MarkOld first makes the line old and clean; CheckRules then evaluates
			// every rule without making it dirty.
			this.ValidationRules.CheckRules();
			// load child objects

			this.FetchChildren(dr);
		}
		
		/// <summary>
		/// Loads all of the BusinessBase properties.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match the ReportProfitLossLocation result set. SafeDataReader
			// returns 0, an empty string or false for null columns.
			_generalLedgerID = dr.GetInt32("GeneralLedgerID");
			_groupingID = dr.GetInt32("GroupingID");
			_groupName = dr.GetString("GroupName");
			_accountNumber = dr.GetString("AccountNumber");
			_s1Location = dr.GetInt32("S1_Location");
			_s2AccountClass = dr.GetString("S2_Account_Class");
			_s3AccountNumber = dr.GetString("S3_Account_Number");
			_s4Department = dr.GetString("S4_Department");
			_locationName = dr.GetString("LocationName");
			_glClassType = dr.GetString("GL_Class_Type");
			_locationAccountDescription = dr.GetString("Location_Account_Description");
			_accountDescription = dr.GetString("Account_Description");
			_departmentName = dr.GetString("Department_Name");
      _isControl = dr.GetBoolean("IsControl");
      _completeAccountNumber = dr.GetString("Complete_Account_Number");
      _balanceCurrent = dr.GetDecimal("BalanceCurrent");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
		
		#endregion

		#region Data Access

		/// <summary>
		/// The parent calls this for lines whose IsNew is set. New CSLA objects start dirty, so a
		/// line from NewProfitLossLocationReportLine passes this check. After the insert, MarkOld
		/// clears IsNew and IsDirty, so a later save sends the line to Update, which skips it while
		/// it stays clean.
		/// </summary>
		internal void Insert(SqlConnection cn, ProfitLossLocationReportLines parent)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;

			// if we're new then execute an insert
			this.ExecuteInsert(cn, parent);
			// we're not dirty anymore, mark us as old in case caller is doing multiple operations
			this.MarkOld();
			this.UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, ProfitLossLocationReportLines parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
 				cm.CommandText = "AddProfitLossLocationReportLine";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}
		
		/// <summary>
		/// Empty strings, zero numbers and a false IsControl are all sent as DBNull, so the
		/// procedure receives NULL rather than 0, an empty string or false. Example: BalanceCurrent
		/// 0 goes as NULL, while BalanceCurrent 12.50 goes as 12.50.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm, ProfitLossLocationReportLines parent)
		{
      cm.Parameters.AddWithValue("@GeneralLedgerID", _generalLedgerID);
			
			if (_accountNumber.Length > 0)
				cm.Parameters.AddWithValue("@AccountNumber", _accountNumber);
			else
 				cm.Parameters.AddWithValue("@AccountNumber", System.DBNull.Value);
			
			if (_s1Location != 0)
				cm.Parameters.AddWithValue("@S1_Location", _s1Location);
			else
 				cm.Parameters.AddWithValue("@S1_Location", System.DBNull.Value);
			
			if (_s2AccountClass.Length > 0)
				cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
			else
 				cm.Parameters.AddWithValue("@S2_Account_Class", System.DBNull.Value);
			
			if (_s3AccountNumber.Length > 0)
				cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
			else
 				cm.Parameters.AddWithValue("@S3_Account_Number", System.DBNull.Value);
			
			if (_s4Department.Length > 0)
				cm.Parameters.AddWithValue("@S4_Department", _s4Department);
			else
 				cm.Parameters.AddWithValue("@S4_Department", System.DBNull.Value);
			
			if (_locationName.Length > 0)
				cm.Parameters.AddWithValue("@LocationName", _locationName);
			else
 				cm.Parameters.AddWithValue("@LocationName", System.DBNull.Value);
			
			if (_glClassType.Length > 0)
				cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
			else
 				cm.Parameters.AddWithValue("@GL_Class_Type", System.DBNull.Value);
			
			if (_accountDescription.Length > 0)
				cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
			else
 				cm.Parameters.AddWithValue("@Account_Description", System.DBNull.Value);
			
			if (_departmentName.Length > 0)
				cm.Parameters.AddWithValue("@Department_Name", _departmentName);
			else
 				cm.Parameters.AddWithValue("@Department_Name", System.DBNull.Value);
			
			// True is sent as true, but false is sent as DBNull rather than false.
			if (_isControl)
				cm.Parameters.AddWithValue("@IsControl", _isControl);
			else
 				cm.Parameters.AddWithValue("@IsControl", System.DBNull.Value);
			
			if (_completeAccountNumber.Length > 0)
				cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
			else
 				cm.Parameters.AddWithValue("@Complete_Account_Number", System.DBNull.Value);
			
			if (_balanceCurrent != 0)
				cm.Parameters.AddWithValue("@BalanceCurrent", _balanceCurrent);
			else
 				cm.Parameters.AddWithValue("@BalanceCurrent", System.DBNull.Value);
		}
        
    /// <summary>
    /// The parent calls this for lines that are not new, and a clean line is left alone. A dirty
    /// line is written through UpdateProfitLossLocationReportLine and then marked old and clean, so
    /// saving again without changes writes nothing.
    /// </summary>
    internal void Update(SqlConnection cn, ProfitLossLocationReportLines parent)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;
			
			// if we're not dirty then don't update the database, but do update child objects
      if (this.IsDirty)
      {
        // if we're dirty then do the update against the database
        this.ExecuteUpdate(cn, parent);
        // we're no longer dirty, so let's be honest and mark ourselves as old
        this.MarkOld();
      }
      // update all child objects
			this.UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn, ProfitLossLocationReportLines parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
 				cm.CommandText = "UpdateProfitLossLocationReportLine";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

    /// <summary>
    /// Builds the same parameter set as AddInsertParameters, with the same DBNull mapping for
    /// empty, zero and false values. Keep the two methods in step when a column is added.
    /// </summary>
    private void AddUpdateParameters(SqlCommand cm, ProfitLossLocationReportLines parent)
		{
      cm.Parameters.AddWithValue("@GeneralLedgerID", _generalLedgerID);
			
			if (_accountNumber.Length > 0)
				cm.Parameters.AddWithValue("@AccountNumber", _accountNumber);
			else
 				cm.Parameters.AddWithValue("@AccountNumber", System.DBNull.Value);
			
			if (_s1Location != 0)
				cm.Parameters.AddWithValue("@S1_Location", _s1Location);
			else
 				cm.Parameters.AddWithValue("@S1_Location", System.DBNull.Value);
			
			if (_s2AccountClass.Length > 0)
				cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
			else
 				cm.Parameters.AddWithValue("@S2_Account_Class", System.DBNull.Value);
			
			if (_s3AccountNumber.Length > 0)
				cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
			else
 				cm.Parameters.AddWithValue("@S3_Account_Number", System.DBNull.Value);
			
			if (_s4Department.Length > 0)
				cm.Parameters.AddWithValue("@S4_Department", _s4Department);
			else
 				cm.Parameters.AddWithValue("@S4_Department", System.DBNull.Value);
			
			if (_locationName.Length > 0)
				cm.Parameters.AddWithValue("@LocationName", _locationName);
			else
 				cm.Parameters.AddWithValue("@LocationName", System.DBNull.Value);
			
			if (_glClassType.Length > 0)
				cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
			else
 				cm.Parameters.AddWithValue("@GL_Class_Type", System.DBNull.Value);
			
			if (_accountDescription.Length > 0)
				cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
			else
 				cm.Parameters.AddWithValue("@Account_Description", System.DBNull.Value);
			
			if (_departmentName.Length > 0)
				cm.Parameters.AddWithValue("@Department_Name", _departmentName);
			else
 				cm.Parameters.AddWithValue("@Department_Name", System.DBNull.Value);

      if (_isControl)
        cm.Parameters.AddWithValue("@IsControl", _isControl);
      else
        cm.Parameters.AddWithValue("@IsControl", System.DBNull.Value);

      if (_completeAccountNumber.Length > 0)
        cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
      else
        cm.Parameters.AddWithValue("@Complete_Account_Number", System.DBNull.Value);

      if (_balanceCurrent != 0)
        cm.Parameters.AddWithValue("@BalanceCurrent", _balanceCurrent);
      else
        cm.Parameters.AddWithValue("@BalanceCurrent", System.DBNull.Value);
    }
        
		private void UpdateChildren(SqlConnection cn)
		{
		}

		/// <summary>
		/// The parent calls this for lines removed from it. In CSLA, removal marks a line deleted
		/// and dirty, so those lines pass the dirty check. A line that was never saved has no
		/// database row, so nothing is deleted for it. MarkNew afterwards records that the row no
		/// longer exists.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;

			// if we're new then don't update the database
			if (this.IsNew) return;

			this.ExecuteDelete(cn);
			// tell the business object that it's in a new state
			this.MarkNew();
		}

		/// <summary>
		/// The delete is keyed on the ledger ID alone.
		/// </summary>
		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
 				cm.CommandText = "DeleteProfitLossLocationReportLine";
 				cm.Parameters.AddWithValue("@GeneralLedgerID", _generalLedgerID);
				cm.ExecuteNonQuery();
			}
		}
		
		#endregion

	}
}
