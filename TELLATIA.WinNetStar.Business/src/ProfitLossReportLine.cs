/*
 * Holds one account row of a profit-and-loss report as a CSLA child business object. The object is
 * either loaded from a SafeDataReader row or started new with only an id, and it can run insert,
 * update and delete stored procedures on a connection the caller supplies. GetProfitLossReportLine
 * builds it through Fetch, which copies the columns, derives DollarChange and PercentChange, marks
 * the object old and runs validation. GLClassDescription, SubtotalGroup1 and SubtotalGroupOrder
 * derive report grouping from the GL class number alone. Insert, Update and DeleteSelf each return
 * without touching the database unless the object is dirty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using Csla;
using Csla.Data;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
/// <summary>
/// CSLA's data portal and undo support copy business objects by serialization, so this attribute is
/// needed for the object to move through them.
/// </summary>
[Serializable()]
public class ProfitLossReportLine : BusinessBase<ProfitLossReportLine>
{

#region  Business Methods 

private int _databaseId;
private string _accountDescription = string.Empty;
private int _glClassNumber;
private string _locationName = string.Empty;
private bool _inactive;
private bool _isControl;
private bool _systemGenerated;
private int _parentId;
private decimal _balancePrior;
private decimal _balanceCurrent;
private int _s1Location;
private int _sortOrder;
private string _glClassType = string.Empty;
private string _completeAccountNumber = string.Empty;
private string _s4Department = string.Empty;
/// <summary>
/// FetchObject never fills this date, so it stays empty unless PostedDateString is set.
/// </summary>
private SmartDate _postedDate = new SmartDate(false);
private int _companyId;
/// <summary>
/// DollarChange and PercentChange are computed in FetchObject rather than read from the reader.
/// </summary>
private decimal _dollarChange;
private decimal _percentChange;
private string _departmentName = string.Empty;
/// <summary>
/// Filled from optional reader columns; each stays zero when its column is absent.
/// </summary>
private decimal _balancePrior1;
private decimal _balancePrior2;

private decimal _balancePrior3;
/// <summary>
/// Unlike the checked properties further down, these accessors skip CanReadProperty,
/// CanWriteProperty and PropertyHasChanged, so setting them neither checks permissions nor marks
/// the object dirty or revalidates it.
/// </summary>
public decimal BalancePrior3
{
    get { return _balancePrior3; }
    set { _balancePrior3 = value; }
}
private decimal _balancePrior4;
public decimal BalancePrior4
{
    get { return _balancePrior4; }
    set { _balancePrior4 = value; }
}
private decimal _balancePrior5;
public decimal BalancePrior5
{
    get { return _balancePrior5; }
    set { _balancePrior5 = value; }
}
private decimal _balancePrior6;
public decimal BalancePrior6
{
    get { return _balancePrior6; }
    set { _balancePrior6 = value; }
}
private decimal _balancePrior7;
public decimal BalancePrior7
{
    get { return _balancePrior7; }
    set { _balancePrior7 = value; }
}
private decimal _balancePrior8;
public decimal BalancePrior8
{
    get { return _balancePrior8; }
    set { _balancePrior8 = value; }
}
private decimal _balancePrior9;
public decimal BalancePrior9
{
    get { return _balancePrior9; }
    set { _balancePrior9 = value; }
}
private decimal _balancePrior10;
public decimal BalancePrior10
{
    get { return _balancePrior10; }
    set { _balancePrior10 = value; }
}
private decimal _balancePrior11;
public decimal BalancePrior11
{
    get { return _balancePrior11; }
    set { _balancePrior11 = value; }
}

/// <summary>
/// Properties for Revenue report formatted lines
/// </summary>
private decimal _RevenueCurrentPct;
/// <summary>
/// Plain accessors like BalancePrior3 to BalancePrior11, filled from optional columns and left at
/// zero when those columns are missing.
/// </summary>
public decimal RevenueCurrentPct
{
    get { return _RevenueCurrentPct; }
    set { _RevenueCurrentPct = value; }
}
private decimal _RevenuePriorPct;
public decimal RevenuePriorPct
{
    get { return _RevenuePriorPct; }
    set { _RevenuePriorPct = value; }
}
private decimal _RevenuePrior1Pct;
public decimal RevenuePrior1Pct
{
    get { return _RevenuePrior1Pct; }
    set { _RevenuePrior1Pct = value; }
}
private decimal _RevenuePrior2Pct;
public decimal RevenuePrior2Pct
{
    get { return _RevenuePrior2Pct; }
    set { _RevenuePrior2Pct = value; }
}
private decimal _GPCurrentPct;
public decimal GPCurrentPct
{
    get { return _GPCurrentPct; }
    set { _GPCurrentPct = value; }
}


/// <summary>
/// Marks DatabaseId as the primary key and not an identity column for data-bound designers; the
/// property is read-only.
/// </summary>
[System.ComponentModel.DataObjectField(true, false)]
public int DatabaseId
{
   get
   {
      // With true as its second argument, CanReadProperty throws when the current user may not
      // read the property instead of returning false.
      CanReadProperty("DatabaseId", true);
      return _databaseId;
   }
}

public string AccountDescription
{
   get
   {
      CanReadProperty("AccountDescription", true);
      return this._accountDescription;
   }
   set
   {
      CanWriteProperty("AccountDescription", true);
      // Turning null into an empty string keeps the field non-null for the Equals call below, so
      // setting null on an empty description counts as no change.
      if (value == null)
      {
         value = string.Empty;
      }
      // Only a real change calls PropertyHasChanged, which marks the object dirty, reruns that
      // property's rules and raises change notification; assigning the same value leaves the
      // object clean.
      if (!_accountDescription.Equals(value))
      {
         _accountDescription = value;
         PropertyHasChanged("AccountDescription");
      }
   }
}

public int GlClassNumber
{
   get
   {
      CanReadProperty("GlClassNumber", true);
      return _glClassNumber;
   }
   set
   {
      CanWriteProperty("GlClassNumber", true);
      if (!_glClassNumber.Equals(value))
      {
         _glClassNumber = value;
         PropertyHasChanged("GlClassNumber");
      }
   }
}

public string LocationName
{
   get
   {
      CanReadProperty("LocationName", true);
      return this._locationName;
   }
   set
   {
      CanWriteProperty("LocationName", true);
      if (value == null)
      {
         value = string.Empty;
      }
      if (!_locationName.Equals(value))
      {
         _locationName = value;
         PropertyHasChanged("LocationName");
      }
   }
}

/// <summary>
/// Read-only, with no permission check; it is empty when the reader had no Department_Name column.
/// </summary>
public string DepartmentName
{
   get
   {
      return this._departmentName;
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

public bool IsControl
{
   get
   {
      CanReadProperty("IsControl", true);
      return _isControl;
   }
   set
   {
      CanWriteProperty("IsControl", true);
      if (!_isControl.Equals(value))
      {
         _isControl = value;
         PropertyHasChanged("IsControl");
      }
   }
}

public bool SystemGenerated
{
   get
   {
      CanReadProperty("SystemGenerated", true);
      return _systemGenerated;
   }
   set
   {
      CanWriteProperty("SystemGenerated", true);
      if (!_systemGenerated.Equals(value))
      {
         _systemGenerated = value;
         PropertyHasChanged("SystemGenerated");
      }
   }
}

public int ParentId
{
   get
   {
      CanReadProperty("ParentId", true);
      return _parentId;
   }
   set
   {
      CanWriteProperty("ParentId", true);
      if (!_parentId.Equals(value))
      {
         _parentId = value;
         PropertyHasChanged("ParentId");
      }
   }
}

/// <summary>
/// Setting BalanceCurrent or BalancePrior does not recompute DollarChange or PercentChange, which
/// are derived only while fetching.
/// </summary>
public decimal BalanceCurrent
{
   get
   {
      CanReadProperty("BalanceCurrent", true);
      return _balanceCurrent;
   }
   set
   {
      CanWriteProperty("BalanceCurrent", true);
      if (!_balanceCurrent.Equals(value))
      {
         _balanceCurrent = value;
         PropertyHasChanged("BalanceCurrent");
      }
   }
}

public decimal BalancePrior
{
   get
   {
      CanReadProperty("BalancePrior", true);
      return _balancePrior;
   }
   set
   {
      CanWriteProperty("BalancePrior", true);
      if (!_balancePrior.Equals(value))
      {
         _balancePrior = value;
         PropertyHasChanged("BalancePrior");
      }
   }
}

public decimal BalancePrior1
{
   get
   {
      CanReadProperty("BalancePrior1", true);
      return _balancePrior1;
   }
   set
   {
      CanWriteProperty("BalancePrior1", true);
      if (!_balancePrior1.Equals(value))
      {
         _balancePrior1 = value;
         PropertyHasChanged("BalancePrior1");
      }
   }
}

public decimal BalancePrior2
{
   get
   {
      CanReadProperty("BalancePrior2", true);
      return _balancePrior2;
   }
   set
   {
      CanWriteProperty("BalancePrior2", true);
      if (!_balancePrior2.Equals(value))
      {
         _balancePrior2 = value;
         PropertyHasChanged("BalancePrior2");
      }
   }
}

public int S1Location
{
   get
   {
      CanReadProperty("S1Location", true);
      return _s1Location;
   }
   set
   {
      CanWriteProperty("S1Location", true);
      if (!_s1Location.Equals(value))
      {
         _s1Location = value;
         PropertyHasChanged("S1Location");
      }
   }
}

public int SortOrder
{
   get
   {
      CanReadProperty("SortOrder", true);
      return _sortOrder;
   }
   set
   {
      CanWriteProperty("SortOrder", true);
      if (!_sortOrder.Equals(value))
      {
         _sortOrder = value;
         PropertyHasChanged("SortOrder");
      }
   }
}

public string GlClassType
{
   get
   {
      CanReadProperty("GlClassType", true);
      return this._glClassType;
   }
   set
   {
      CanWriteProperty("GlClassType", true);
      if (value == null)
      {
         value = string.Empty;
      }
      if (!_glClassType.Equals(value))
      {
         _glClassType = value;
         PropertyHasChanged("GlClassType");
      }
   }
}

public string CompleteAccountNumber
{
   get
   {
      CanReadProperty("CompleteAccountNumber", true);
      return this._completeAccountNumber;
   }
   set
   {
      CanWriteProperty("CompleteAccountNumber", true);
      if (value == null)
      {
         value = string.Empty;
      }
      if (!_completeAccountNumber.Equals(value))
      {
         _completeAccountNumber = value;
         PropertyHasChanged("CompleteAccountNumber");
      }
   }
}

public string S4Department
{
   get
   {
      CanReadProperty("S4Department", true);
      return this._s4Department;
   }
   set
   {
      CanWriteProperty("S4Department", true);
      if (value == null)
      {
         value = string.Empty;
      }
      if (!_s4Department.Equals(value))
      {
         _s4Department = value;
         PropertyHasChanged("S4Department");
      }
   }
}

public DateTime PostedDate
{
   get
   {
      CanReadProperty("PostedDate", true);
      return _postedDate.Date;
   }
}

public string PostedDateString
{
   get
   {
      CanReadProperty("PostedDateString", true);
      return _postedDate.Text;
   }
   set
   {
      CanWriteProperty("PostedDateString", true);
      if (value == null)
      {
         value = string.Empty;
      }
      if (!_postedDate.Equals(value))
      {
         _postedDate.Text = value;
         PropertyHasChanged("PostedDateString");
      }
   }
}

public int CompanyId
{
   get
   {
      CanReadProperty("CompanyId", true);
      return _companyId;
   }
   set
   {
      CanWriteProperty("CompanyId", true);
      if (!_companyId.Equals(value))
      {
         _companyId = value;
         PropertyHasChanged("CompanyId");
      }
   }
}

public decimal DollarChange
{
   get
   {
      CanReadProperty("DollarChange", true);
      return _dollarChange;
   }
   set
   {
      CanWriteProperty("DollarChange", true);
      if (!_dollarChange.Equals(value))
      {
         _dollarChange = value;
         PropertyHasChanged("DollarChange");
      }
   }
}

public decimal PercentChange
{
   get
   {
      CanReadProperty("PercentChange", true);
      return _percentChange;
   }
   set
   {
      CanWriteProperty("PercentChange", true);
      if (!_percentChange.Equals(value))
      {
         _percentChange = value;
         PropertyHasChanged("PercentChange");
      }
   }
}

/// <summary>
/// Maps GL class numbers 4 to 8 to category names; for example class 6 gives "Expenses", and any
/// number outside 4 to 8 gives "ERROR".
/// </summary>
public string GLClassDescription
{
   get
   {
      switch (_glClassNumber)
      {
         case 4:
            return "Revenue";
         case 5:
            return "Cost of Goods Sold";
         case 6:
            return "Expenses";
         case 7:
            return "Other Income";
         case 8:
            return "Other Expense";
         default:
            return "ERROR";
      }
   }
}

/// <summary>
/// Classes 4 and 5 share the gross profit group, and 7 and 8 share the net income group; the first
/// two labels include a leading space, and unknown classes get an empty string.
/// </summary>
public string SubtotalGroup1
{
   get
   {
      switch (_glClassNumber)
      {
         case 4:
         case 5:
    return " GROSS PROFIT";
         case 6:
            return " ORDINARY INCOME(LOSS)";
         case 7:
         case 8:
            return "NET INCOME(LOSS)";
         default:
            return string.Empty;
      }
   }
}

/// <summary>
/// Numbers the same groups as SubtotalGroup1: class 5 gives 0 and class 7 gives 2. The -1 for
/// unknown classes places them before group 0 in an ascending sort.
/// </summary>
public int SubtotalGroupOrder
{
   get
   {
      switch (_glClassNumber)
      {
         case 4:
         case 5:
            return 0;
         case 6:
            return 1;
         case 7:
         case 8:
            return 2;
         default:
            return -1;
      }
   }
}

/// <summary>
/// The base class uses this value as the object's identity, so it depends on DatabaseId being set
/// by the constructor or fetch.
/// </summary>
protected override object GetIdValue()
{
   return _databaseId;
}

#endregion

#region  Validation Rules 
private void AddCustomRules()
{
}

/// <summary>
/// LocationName must be non-empty. SafeDataReader returns an empty string for a null column, so a
/// fetched line with no location is flagged broken when CheckRules runs.
/// </summary>
private void AddCommonRules()
{
   ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
   ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LocationName");
   ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationName", 40));
   ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GlClassType", 25));
   ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));
   ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("S4Department", 2));
}

/// <summary>
/// Common rules are registered before custom ones.
/// </summary>
protected override void AddBusinessRules()
{
   // add common rules
   AddCommonRules();
   // add custom rules
   AddCustomRules();
}
#endregion

#region  Authorization Rules 

protected override void AddAuthorizationRules()
{
}

#endregion

#region  Factory Methods 
        /// <summary>
        /// Creates a new child that holds only its id; validation runs at once, so it starts out
        /// invalid because LocationName is empty.
        /// </summary>
        internal static ProfitLossReportLine NewProfitLossReportLine(int databaseId)
        {
            return new ProfitLossReportLine(databaseId);
        }
/// <summary>
/// Reads the reader's current row, so the caller must already have called Read on it.
/// </summary>
internal static ProfitLossReportLine GetProfitLossReportLine(SafeDataReader dr)
{
   return new ProfitLossReportLine(dr);
}

/// <summary>
/// Rules are checked before the object is marked as a child, so a new line carries its broken rules
/// from the start.
/// </summary>
private ProfitLossReportLine(int databaseId)
{
   _databaseId = databaseId;
   ValidationRules.CheckRules();
   MarkAsChild();
}

/// <summary>
/// Marking as child first means the object is never saved on its own but through the Insert, Update
/// or DeleteSelf calls that take a connection.
/// </summary>
private ProfitLossReportLine(SafeDataReader dr)
{
   MarkAsChild();
   Fetch(dr);
}

#endregion

#region  Data Access 

private void Fetch(SafeDataReader dr)
{
   FetchObject(dr);
   // FetchObject assigns fields directly and bypasses PropertyHasChanged; MarkOld then marks the
   // object as existing and clean, and CheckRules afterwards evaluates the loaded values.
   MarkOld();
   ValidationRules.CheckRules();
   FetchChildren(dr);
}

private void FetchObject(SafeDataReader dr)
{
   // SafeDataReader gives 0, empty string or false for database nulls. A missing column still
   // throws, and these first columns are not guarded, so a result set without any of them aborts
   // the fetch.
   _databaseId = dr.GetInt32("Database_ID");
   _accountDescription = dr.GetString("Account_Description");
   _glClassNumber = dr.GetInt32("GL_Class_Number");
   _locationName = dr.GetString("LocationName");
   _inactive = dr.GetBoolean("Inactive");
   _isControl = dr.GetBoolean("IsControl");
   _systemGenerated = dr.GetBoolean("SystemGenerated");
   _parentId = dr.GetInt32("Parent_ID");
   _balanceCurrent = dr.GetDecimal("BalanceCurrent");
   _balancePrior = dr.GetDecimal("BalancePrior");
   _s1Location = dr.GetInt32("S1_Location");
   _sortOrder = dr.GetInt32("Sort_Order");
   _glClassType = dr.GetString("GL_Class_Type");
   _completeAccountNumber = dr.GetString("Complete_Account_Number");
   _s4Department = dr.GetString("S4_Department");
   // For example, BalanceCurrent 150 and BalancePrior 100 give DollarChange 50.
   _dollarChange = _balanceCurrent - _balancePrior;
   try
   {
      // The result is a fraction, not a percentage: 50 / 100 gives 0.5. When BalancePrior is zero,
      // decimal division throws, and the empty catch leaves PercentChange at zero.
      _percentChange = _dollarChange / _balancePrior;
   }
   catch (Exception)
   {
   }

   // Each guarded read below treats its column as optional: when it is missing, the field keeps
   // its default.
   try
   {
      _departmentName = dr.GetString("Department_Name");
   }
   catch (Exception)
   {
   }

   try
   {
      _balancePrior1 = dr.GetDecimal("BalancePrior1");
   }
   catch (Exception)
   {
   }

   try
   {
      _balancePrior2 = dr.GetDecimal("BalancePrior2");
   }
   catch (Exception)
   {
   }
   // These nine reads share one try block, so they stop at the first missing column. If the row
   // only goes up to BalancePrior5, then 3 to 5 are set and 6 to 11 stay zero.
   try
   {
      _balancePrior3 = dr.GetDecimal("BalancePrior3");
      _balancePrior4 = dr.GetDecimal("BalancePrior4");
      _balancePrior5 = dr.GetDecimal("BalancePrior5");
      _balancePrior6 = dr.GetDecimal("BalancePrior6");
      _balancePrior7 = dr.GetDecimal("BalancePrior7");
      _balancePrior8 = dr.GetDecimal("BalancePrior8");
      _balancePrior9 = dr.GetDecimal("BalancePrior9");
      _balancePrior10 = dr.GetDecimal("BalancePrior10");
      _balancePrior11 = dr.GetDecimal("BalancePrior11");
   }
   catch (Exception)
   {
   }

   // The four revenue percentages likewise share one try block and stop at the first missing
   // column.
   try
   {
      _RevenueCurrentPct = dr.GetDecimal("RevenueCurrentPct");
      _RevenuePriorPct = dr.GetDecimal("RevenuePriorPct");
      _RevenuePrior1Pct = dr.GetDecimal("RevenuePrior1Pct");
      _RevenuePrior2Pct = dr.GetDecimal("RevenuePrior2Pct");
   }
   catch (Exception)
   {
   }
   try
   {
      _GPCurrentPct = dr.GetDecimal("GPCurrentPct");
   }
   catch (Exception)
   {
   }
}

private void FetchChildren(SafeDataReader dr)
{
	
}

/// <summary>
/// Runs on the connection the caller passes in. MarkOld after the insert makes later saves go
/// through Update instead of inserting again.
/// </summary>
internal void Insert(SqlConnection cn)
{
   if (!IsDirty)
   {
      return;
   }
   ExecuteInsert(cn);
   MarkOld();
   // update child objects
   UpdateChildren(cn);
}

private void ExecuteInsert(SqlConnection cn)
{
   using (var cm = cn.CreateCommand())
   {
      cm.CommandType = CommandType.StoredProcedure;
      // A timeout of zero makes ADO.NET wait for the stored procedure without a time limit.
      cm.CommandTimeout = 0;
      cm.CommandText = "AddProfitLossReportLine";
      AddInsertParameters(cm);
      cm.ExecuteNonQuery();
   }
}

private void AddInsertParameters(SqlCommand cm)
{
}

/// <summary>
/// A clean object makes no database call at all, not even for child updates.
/// </summary>
internal void Update(SqlConnection cn)
{
   if (!IsDirty)
   {
      return;
   }
   if (IsDirty)
   {
      ExecuteUpdate(cn);
      MarkOld();
   }
   // update child objects
   UpdateChildren(cn);
}

private void ExecuteUpdate(SqlConnection cn)
{
   using (var cm = cn.CreateCommand())
   {
      cm.CommandType = CommandType.StoredProcedure;
      cm.CommandTimeout = 0;
      cm.CommandText = "UpdateProfitLossReportLine";
      AddUpdateParameters(cm);
      cm.ExecuteNonQuery();
   }
}

private void AddUpdateParameters(SqlCommand cm)
{
}

private void UpdateChildren(SqlConnection cn)
{
}

/// <summary>
/// Because of the dirty check, a line that has not been changed since it was fetched is not
/// deleted. A new line is skipped because it was never stored. After a delete, MarkNew makes the
/// object count as unsaved again.
/// </summary>
internal void DeleteSelf(SqlConnection cn)
{
   if (!IsDirty)
   {
      return;
   }
   // if we're new - then don't do anything
   if (IsNew)
   {
      return;
   }
   ExecuteDelete(cn);
   MarkNew();
}

private void ExecuteDelete(SqlConnection cn)
{
   using (var cm = cn.CreateCommand())
   {
      cm.CommandType = CommandType.StoredProcedure;
      cm.CommandTimeout = 0;
      cm.CommandText = "DeleteProfitLossReportLine";
      // The only parameter is the key, so the procedure identifies the row by Database_ID alone.
      cm.Parameters.AddWithValue("@Database_ID", _databaseId);
      cm.ExecuteNonQuery();
   }
}

#endregion
}
}
