/*
 * Holds one budget row as a CSLA business object that works either alone as a root or inside a
 * BudgetList as a child, with change tracking, validation rules and stored-procedure persistence.
 * Setters record a change only when the value differs, and that dirty state decides whether the
 * save paths call AddBudget or UpdateBudget. As a root it is created, fetched, saved and deleted
 * through DataPortal, with each operation on its own connection inside a TransactionScope. As a
 * child the parent list hands an open connection to Insert, Update and DeleteSelf. Loads copy one
 * GetBudget row into fields, inserts read the new key back from an output parameter, and the rules
 * registered in AddBusinessRules run after each create and load.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Budget (editable root object).
  /// </summary>
  [Serializable()]
  public class Budget : BusinessBase<Budget>
  {
    #region Properties

    #region Id

    private int _id;
    /// <summary>
    /// Gets the Id.
    /// </summary>
    /// <value>The Id.</value>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { return _id;}
    }

    #endregion

    #region BudgetIdOrig

    private int _budgetIdOrig;
    /// <summary>
    /// Gets or sets the Budget Id Orig.
    /// </summary>
    /// <value>The Budget Id Orig.</value>
    public int BudgetIdOrig
    {
      get { return _budgetIdOrig; }
      set
      {
        // The assignment and PropertyHasChanged run only on a real change, so setting the same
        // value leaves IsDirty untouched and raises no event. Every setter in this class follows
        // this pattern.
        if (!_budgetIdOrig.Equals(value))
        {
          _budgetIdOrig = value;
          this.PropertyHasChanged("BudgetIdOrig");
        }
      }
    }

    #endregion

    #region BudgetLoadActual

    private bool _budgetLoadActual;
    /// <summary>
    /// Gets or sets the Budget Load Actual.
    /// </summary>
    /// <value>The Budget Load Actual.</value>
    public bool BudgetLoadActual
    {
      get { return _budgetLoadActual; }
      set
      {
        if (!_budgetLoadActual.Equals(value))
        {
          _budgetLoadActual = value;
          this.PropertyHasChanged("BudgetLoadActual");
        }
      }
    }

    #endregion

    #region CompanyID

    private int _companyID;
    /// <summary>
    /// Gets or sets the Company ID.
    /// </summary>
    /// <value>The Company ID.</value>
    public int CompanyID
    {
      get { return _companyID; }
      set
      {
        if (!_companyID.Equals(value))
        {
          _companyID = value; 
          this.PropertyHasChanged("CompanyID");
        }
      }
    }

    #endregion

    #region Inactive

    private bool _inactive;
    /// <summary>
    /// Gets or sets the Inactive.
    /// </summary>
    /// <value><c>true</c> if Inactive; otherwise, <c>false</c>.</value>
    public bool Inactive
    {
      get { return _inactive; }
      set
      {
        if (!_inactive.Equals(value))
        {
          _inactive = value; 
          this.PropertyHasChanged("Inactive");
        }
      }
    }

    #endregion

    #region Name

    private string _name = string.Empty;
    /// <summary>
    /// Gets or sets the Name.
    /// </summary>
    /// <value>The Name.</value>
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        // Null becomes an empty string before the comparison, so _name is never null and the rules
        // see "" rather than null.
        if (value == null) value = string.Empty;
        if (!_name.Equals(value))
        {
          _name = value;
          this.PropertyHasChanged("Name");
        }
      }
    }

    #endregion

    #region Status

    private string _status = string.Empty;
    /// <summary>
    /// Gets or sets the Status.
    /// </summary>
    /// <value>The Status.</value>
    public string Status
    {
      get
      {
        return _status;
      }
      set
      {
        if (value == null) value = string.Empty;
        if (!_status.Equals(value))
        {
          _status = value;
          this.PropertyHasChanged("Status");
        }
      }
    }

    #endregion

    #region FiscalYearEnd

    /// <summary>
    /// Starts at today's date rather than empty, so a new budget already satisfies the
    /// StringRequired rule on FiscalYearEndString.
    /// </summary>
    private SmartDate _fiscalYearEnd = new SmartDate(System.DateTime.Today);
    /// <summary>
    /// Gets the Fiscal Year End.
    /// </summary>
    /// <value>The Fiscal Year End.</value>
    public DateTime FiscalYearEnd
    {
      get { return _fiscalYearEnd.Date; }
    }

    /// <summary>
    /// Text view for binding. The setter hands the string to SmartDate.Text to parse, while
    /// FiscalYearEnd exposes the parsed DateTime read-only.
    /// </summary>
    public string FiscalYearEndString
    {
      get
      {
        return _fiscalYearEnd.Text;
      }
      set
      {
        if (value == null) value = string.Empty;
        if (!_fiscalYearEnd.Equals(value))
        {
          _fiscalYearEnd.Text = value;
          // The change is reported under the string property's name, matching the rule registered
          // on "FiscalYearEndString", so that rule is rechecked when the text changes.
          this.PropertyHasChanged("FiscalYearEndString");
        }
      }
    }

    #endregion

    #region ActualFiscalYearEnd

    private SmartDate _actualFiscalYearEnd = new SmartDate(System.DateTime.Today);
    /// <summary>
    /// Gets the Actual Fiscal Year End.
    /// </summary>
    /// <value>The Actual Fiscal Year End.</value>
    public DateTime ActualFiscalYearEnd
    {
      get { return _actualFiscalYearEnd.Date; }
    }

    public string ActualFiscalYearEndString
    {
      get
      {
        return _actualFiscalYearEnd.Text;
      }
      set
      {
        if (value == null) value = string.Empty;
        if (!_actualFiscalYearEnd.Equals(value))
        {
          _actualFiscalYearEnd.Text = value;
          this.PropertyHasChanged("ActualFiscalYearEndString");
        }
      }
    }

    #endregion

    #region LastModifiedBy

    /// <summary>
    /// Captured from the current CSLA principal when the object is constructed, so a new budget
    /// defaults to the signed-in user's name. FetchObject overwrites it with the stored value.
    /// </summary>
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    /// <summary>
    /// Gets or sets the Last Modified By.
    /// </summary>
    /// <value>The Last Modified By.</value>
    public string LastModifiedBy
    {
      get
      {
        return _lastModifiedBy;
      }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          this.PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    #endregion

    #region LastModifiedDate

    private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
    /// <summary>
    /// Gets the Last Modified Date.
    /// </summary>
    /// <value>The Last Modified Date.</value>
    public DateTime LastModifiedDate
    {
      get { return _lastModifiedDate.Date; }
    }

    public string LastModifiedDateString
    {
      get
      {
        return _lastModifiedDate.Text;
      }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          this.PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

    #endregion

    #region ReportDefault
    /// <summary>
    /// Unlike the three insert-only values, this flag is fetched, inserted and updated.
    /// </summary>
    public bool ReportDefault
    {
      get { return _reportDefault; }
      set
      {
        if (!_reportDefault.Equals(value))
        {
          _reportDefault = value;
          this.PropertyHasChanged("ReportDefault");
        }
      }
    }
    private bool _reportDefault;
    #endregion

    #endregion

    #region Factory Methods

    /// <summary>
    /// Private so callers must use the factory methods; the CSLA data portal still creates
    /// instances by reflection.
    /// </summary>
    private Budget() { /* Require use of factory method */ }

    public static Budget NewBudget()
    {
      // DataPortal.Create ends in DataPortal_Create, which runs in the caller's process because of
      // RunLocal.
      return DataPortal.Create<Budget>();
    }

    public static Budget GetBudget(int id)
    {
      // The data portal picks DataPortal_Fetch(Criteria) by the criteria's type.
      return DataPortal.Fetch<Budget>(new Criteria(id));
    }

    public static void DeleteBudget(int id)
    {
      // The non-generic Delete routes to DataPortal_Delete(Criteria) through the nested Criteria
      // type.
      DataPortal.Delete(new Criteria(id));
    }

    internal static Budget NewBudgetChild()
    {
      Budget b = new Budget();
      // Rules are checked at once, so a blank Name and Status already show as broken before any
      // input. MarkAsChild makes the object save through its parent list rather than its own Save.
      b.ValidationRules.CheckRules();
      b.MarkAsChild();
      return b;
    }

    /// <summary>
    /// The caller's reader must already be positioned on the row; unlike ExecuteFetch, this path
    /// does not call Read.
    /// </summary>
    internal static Budget GetBudget(SafeDataReader dr)
    {
      Budget b = new Budget();
      b.MarkAsChild();
      b.Fetch(dr);
      return b;
    }

    [RunLocal]
    protected override void DataPortal_Create()
    {
      // Runs the rules against the default values, so IsValid reflects the empty Name and Status
      // right after creation.
      base.ValidationRules.CheckRules();
    }

    #endregion

    #region Data Access Portal

    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Fetch(Criteria criteria)
    {
      // Each root operation opens its own connection inside the TransactionScope from the
      // attribute, so the calls made in it commit or roll back together.
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
    }

    private void ExecuteFetch(SqlConnection cn, Criteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // A timeout of 0 makes the command wait without limit for the stored procedure.
        cm.CommandTimeout = 0;
        cm.CommandText = "GetBudget";

        cm.Parameters.AddWithValue("@ID", criteria.Id);
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          // Moves to the first row GetBudget returns; only that row is read.
          dr.Read();
          FetchObject(dr);
          // Rules run after the fields are filled, because writing fields directly skips the
          // per-property checks that the setters trigger.
          ValidationRules.CheckRules();
          FetchChildren(dr);
        }
      }
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Insert()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // A root has no parent list, so null is passed; the parameter builders never use the
        // parent argument.
        ExecuteInsert(cn, null);
        UpdateChildren(cn);
      }
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // Only the budget row is skipped when clean; UpdateChildren still runs.
        if (base.IsDirty)
          ExecuteUpdate(cn, null);
        UpdateChildren(cn);
      }
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf()
    {
      // Reuses the delete-by-id path with the object's own _id, so saving a root that was marked
      // deleted removes its row through DeleteBudget.
      DataPortal_Delete(new Criteria(_id));
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Delete(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteDelete(cn, criteria);
      }
    }

    private void ExecuteDelete(SqlConnection cn, Criteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteBudget";

        cm.Parameters.AddWithValue("@ID", criteria.Id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

    #region Data Access Methods

    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      // MarkOld clears the new and dirty state, so a later save through the parent goes to Update
      // rather than Insert.
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // Fields are assigned directly rather than through setters, so loading does not mark the
      // object dirty or raise change events. SafeDataReader turns database nulls into default
      // values.
      _id = dr.GetInt32("ID");
      _companyID = dr.GetInt32("CompanyID");
      _inactive = dr.GetBoolean("Inactive");
      _name = dr.GetString("Name");
      _status = dr.GetString("Status");
      // Passing the field's current EmptyIsMin keeps the empty-date mode the field was created
      // with.
      _fiscalYearEnd = dr.GetSmartDate("FiscalYearEnd", _fiscalYearEnd.EmptyIsMin);
      _lastModifiedBy = dr.GetString("LastModifiedBy");
      _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
      _reportDefault = dr.GetBoolean("ReportDefault");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
    
    internal void Insert(SqlConnection cn, BudgetList parent)
    {
      // A clean child skips both its own insert and the children step.
      if (!IsDirty) return;

      ExecuteInsert(cn, parent);
      // Marked old after the insert, so the next save goes to Update using the new _id.
      MarkOld();

      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, BudgetList parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddBudget";

        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The output value replaces _id. For example, if AddBudget sets @NewID to 17, _id becomes
        // 17, and later updates, deletes and GetIdValue use 17.
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, BudgetList parent)
    {
      cm.Parameters.AddWithValue("@CompanyID", _companyID);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@Name", _name);
      cm.Parameters.AddWithValue("@Status", _status);
      // Dates go through DBValue rather than Date, so SmartDate decides how an empty date is
      // stored.
      cm.Parameters.AddWithValue("@FiscalYearEnd", _fiscalYearEnd.DBValue);
      cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
      cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
      // This value, @LoadActual and @ActualFiscalYearEnd are sent only on insert; UpdateBudget
      // receives no value for them.
      cm.Parameters.AddWithValue("@budgetIdOrig", _budgetIdOrig);
      cm.Parameters.AddWithValue("@LoadActual", _budgetLoadActual);
      cm.Parameters.AddWithValue("@ActualFiscalYearEnd", _actualFiscalYearEnd.DBValue);
      cm.Parameters.AddWithValue("@ReportDefault", _reportDefault);
      cm.Parameters.AddWithValue("@NewID", _id);
      // The direction is switched to Output after AddWithValue, so _id's current value only seeds
      // the parameter.
      cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn, BudgetList parent)
    {
      // A clean child returns at once, skipping both its row update and the children step.
      if (!IsDirty) return;

      if (base.IsDirty)
      {
        ExecuteUpdate(cn, parent);
        // Clears the dirty state once the row is written, so re-saving unchanged data does
        // nothing.
        MarkOld();
      }

      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn, BudgetList parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateBudget";

        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, BudgetList parent)
    {
      // @ID selects the row to change; the remaining values overwrite its columns.
      cm.Parameters.AddWithValue("@ID", _id);
      cm.Parameters.AddWithValue("@CompanyID", _companyID);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@Name", _name);
      cm.Parameters.AddWithValue("@Status", _status);
      cm.Parameters.AddWithValue("@FiscalYearEnd", _fiscalYearEnd.DBValue);
      cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
      cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
      cm.Parameters.AddWithValue("@ReportDefault", _reportDefault);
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

      // DELETE Budget
      ExecuteDelete(cn, new Criteria(_id));
      // Marks the object new again, so if it is kept and saved later it is inserted as a fresh row
      // rather than updating the deleted ID.
      MarkNew();
    }
    #region Critiera

    [Serializable()]
    private class Criteria
    {
      // declare criteria parameters
      public int Id;

      /// <summary>
      /// Carries only the ID; being Serializable lets the data portal send it across process
      /// boundaries.
      /// </summary>
      public Criteria(int id)
      {
        Id = id;
      }
    }
    #endregion
    #endregion

    #region Overrides
    /// <summary>
    /// Gets the unique identifier for the current <see cref="T:Csla.BusinessBase`1"/> object.
    /// </summary>
    /// <returns></returns>
    protected override object GetIdValue()
    {
      // CSLA uses this value to tell business objects apart, so all unsaved budgets share 0 until
      // ExecuteInsert assigns a key.
      return _id;
    }

    /// <summary>
    /// Adds the custom rules.
    /// </summary>
    private void AddCustomRules()
    {
      // Registered with priority 0, it repeats the non-empty check on Name with its own "Name
      // required" message.
      ValidationRules.AddRule<Budget>(ValidateBudgetName, "Name", 0);
    }

    /// <summary>
    /// Adds the instance business rules.
    /// </summary>
    protected override void AddInstanceBusinessRules()
    {
      // Only calls the base, so no per-instance rules are added.
      base.AddInstanceBusinessRules();
    }

    /// <summary>
    /// Validates the budget name.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="target">The target.</param>
    /// <param name="e">The <see cref="Csla.Validation.RuleArgs" /> instance containing the event data.</param>
    /// <returns></returns>
    private static bool ValidateBudgetName<T>(T target, Csla.Validation.RuleArgs e) where T : Budget
    {
      // IsNullOrEmpty lets a whitespace-only name pass this rule.
      if (string.IsNullOrEmpty(target._name))
      {
        e.Description = "Name required";
        return false;
      }

      return true;
    }

    /// <summary>
    /// Adds the common validation rules.
    /// </summary>
    private void AddCommonRules()
    {

      // Name, Status and LastModifiedBy must be non-empty and at most 50 characters. The two date
      // rules test the Text form, so an empty date string breaks them.
      ValidationRules.AddRule(CommonRules.StringRequired, "Name");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "Status");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Status", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "FiscalYearEndString");
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
    }

    /// <summary>
    /// Adds the object validation rules.
    /// </summary>
    protected override void AddBusinessRules()
    {
      // Common rules are registered before the custom Name rule.
      AddCommonRules();
      AddCustomRules();
    }

    #endregion
  }
}
