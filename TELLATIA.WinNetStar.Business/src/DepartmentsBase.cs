/*
 * Represents one department record (code, short name, full name and audit fields) as an editable
 * CSLA child object. It is loaded from a SafeDataReader row and saved through the
 * AddDepartmentsBase, UpdateDepartmentsBase and DeleteDepartmentsBase stored procedures on a
 * connection the parent supplies. Unlike DefaultFee, every string is sent to the database exactly
 * as held, with no NULL mapping. The three name fields are required and length-limited by
 * validation rules.
 */
using System;
using System.Data;
using System.Security;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class DepartmentsBase : BusinessBase<DepartmentsBase>
  {
    #region Singular Business Methods

    #region Object Fields

    private int _id;
    private string _departmentCode = string.Empty;
    private string _departmentShort = string.Empty;
    private string _departmentName = string.Empty;
    /// <summary>
    /// Set to the current user's name at construction. ExecuteUpdate replaces it at save time, but
    /// Insert sends it as it is.
    /// </summary>
    private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

    #endregion

    /// <summary>
    /// Manually assigns -1 as the database ID for add mode.
    /// </summary>
    public void SetAllID()
    {
      // This assignment bypasses PropertyHasChanged, so it neither marks the object dirty nor
      // rechecks rules. The -1 also becomes the identity returned by GetIdValue.
      _id = -1;
    }

    #region Object Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { return this._id; }
    }

    public string DepartmentCode
    {
      get
      {
        return this._departmentCode;
      }
      set
      {
        // Null becomes empty and the value is trimmed before comparison. An empty code then breaks
        // the StringRequired rule, and "ABC" breaks the 2-character limit.
        if (value == null)
          value = string.Empty;
        value = value.Trim();
        if (!this._departmentCode.Equals(value))
        {
          this._departmentCode = value;
          PropertyHasChanged("DepartmentCode");
        }
      }
    }

    public string DepartmentShort
    {
      get
      {
        return this._departmentShort;
      }
      set
      {
        if (value == null)
          value = string.Empty;
        value = value.Trim();
        if (!this._departmentShort.Equals(value))
        {
          this._departmentShort = value;
          PropertyHasChanged("DepartmentShort");
        }
      }
    }

    public string DepartmentName
    {
      get
      {
        return this._departmentName;
      }
      set
      {
        if (value == null)
          value = string.Empty;
        value = value.Trim();
        if (!this._departmentName.Equals(value))
        {
          this._departmentName = value;
          PropertyHasChanged("DepartmentName");
        }
      }
    }

    public string LastModifiedBy
    {
      get
      {
        return this._lastModifiedBy;
      }
      // This setter does not trim, so spaces are kept and count toward the 50-character limit.
      set
      {
        if (value == null)
          value = string.Empty;
        if (!this._lastModifiedBy.Equals(value))
        {
          this._lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    public DateTime LastModifiedDate
    {
      get
      {
        return this._lastModifiedDate.Date;
      }
    }

    public string LastModifiedDateString
    {
      get
      {
        return this._lastModifiedDate.Text;
      }
      set
      {
        if (value == null)
          value = string.Empty;
        if (!this._lastModifiedDate.Equals(value))
        {
          this._lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }



    #endregion

    #region Business Rules and Methods

    protected override object GetIdValue()
    {
      // The base class identifies the object by this value, so all unsaved instances share 0
      // unless SetAllID was called.
      return _id;
    }

    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Limits: DepartmentCode 2, DepartmentShort 3, DepartmentName 25 and LastModifiedBy 50
    /// characters, all required. For example, DepartmentShort "ACCT" (4 characters) leaves the
    /// object invalid.
    /// </summary>
    private void AddCommonRules()
    {
      ValidationRules.AddRule(CommonRules.StringRequired, "DepartmentCode");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DepartmentCode", 2));
      ValidationRules.AddRule(CommonRules.StringRequired, "DepartmentShort");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DepartmentShort", 3));
      ValidationRules.AddRule(CommonRules.StringRequired, "DepartmentName");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DepartmentName", 25));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }


    #endregion

    #region Factory Methods

    internal static DepartmentsBase NewDepartmentsBase()
    {
      return new DepartmentsBase();
    }

    internal static DepartmentsBase GetDepartmentsBase(SafeDataReader dr)
    {
      return new DepartmentsBase(dr);
    }

    private DepartmentsBase()
      : base()
    {
      // Rules run at creation, so a new department starts invalid because its three required
      // strings are empty.
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private DepartmentsBase(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      // value properties
      FetchObject(dr);
      // Marking the object old before checking rules makes a loaded object count as existing and
      // clean, while still reporting any rule that the stored values break.
      MarkOld();
      ValidationRules.CheckRules();
      // fetch child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _departmentCode = dr.GetString("Department_Code");
      _departmentShort = dr.GetString("Department_Short");
      _departmentName = dr.GetString("Department_Name");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // A NULL date column yields an empty SmartDate that follows the default date's EmptyIsMin
      // setting.
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn)
    {
      // Nothing is written for a clean object. MarkOld runs only after the insert succeeds, so a
      // failed insert leaves the object new.
      if (!IsDirty)
        return;

      ExecuteInsert(cn);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddDepartmentsBase";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The database-generated id arrives in the @NewID output parameter and replaces 0 or the
        // -1 set by SetAllID.
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      // Strings are passed without empty-to-NULL conversion, so an empty value is stored as an
      // empty string.
      cm.Parameters.AddWithValue("@Department_Code", this._departmentCode);
      cm.Parameters.AddWithValue("@Department_Short", this._departmentShort);
      cm.Parameters.AddWithValue("@Department_Name", this._departmentName);
      cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);

      // An output parameter typed as int by its starting value, which the procedure fills with the
      // new id.
      cm.Parameters.AddWithValue("@NewID", this._id).Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      if (base.IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn)
    {
      // Audit fields are overwritten with the saving user and the current time before the
      // parameters are built, without going through PropertyHasChanged.
      this._lastModifiedBy = ApplicationContext.User.Identity.Name;
      this._lastModifiedDate = new SmartDate(DateTime.Now);
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateDepartmentsBase";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      // The row to update is found by ID.
      cm.Parameters.AddWithValue("@ID", this._id);
      cm.Parameters.AddWithValue("@Department_Code", this._departmentCode);
      cm.Parameters.AddWithValue("@Department_Short", this._departmentShort);
      cm.Parameters.AddWithValue("@Department_Name", this._departmentName);
      cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're not dirty then don't update the database
      if (!IsDirty)
        return;

      // if we're new then don't update the database
      if (this.IsNew)
        return;

      // Only stored, dirty objects reach the delete. MarkNew afterwards treats the object as
      // absent from the database, so a later save would insert it again.
      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // A timeout of 0 means the command waits without a time limit.
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteDepartmentsBase";
        cm.Parameters.AddWithValue("@ID", this._id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

    #endregion
  }
}
