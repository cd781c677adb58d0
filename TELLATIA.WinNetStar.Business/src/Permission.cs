/*
 * Holds one permission record as an editable child object that is loaded from a data reader row,
 * edited through change-tracking properties and written back through stored procedures on a
 * connection its parent list supplies. New instances get a temporary negative ID from a shared
 * counter, and the insert procedure's output parameter replaces it with the stored ID. Loading
 * sets the fields, marks the object old and then runs the validation rules. Saving goes through
 * Insert, Update or DeleteSelf, each of which checks the dirty and new flags before touching the
 * database and resets the flags afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Permission Business object (Editable Child Object).
  /// </summary>
  /// <remarks>
  /// This is a generated <see cref="Permission"/> business object.
  /// This class is a child object.
  /// </remarks>
  [Serializable]
  public class Permission : BusinessBase<Permission>
  {

    #region Business Properties and Methods

    //declare members
    private static int _lastId;
    /// <summary>
    /// Negative from construction until insert. The private constructor takes the next value from
    /// the static counter shared by all Permission instances, so the first two new objects in a
    /// process get -1 and -2, and ExecuteInsert then overwrites the value with the stored ID.
    /// </summary>
    private int _permissionId = default(int);
    private string _permissionName = string.Empty;
    private string _functionalArea = string.Empty;
    private string _objectName = string.Empty;
    private string _description = string.Empty;
    private int _functionalSortOrder = default(int);
    private bool _inactive = default(bool);
    private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
    //new properties
    private int _parentID = default(int);
    private bool _allowAccess = default(bool);

    //name properties
    [System.ComponentModel.DataObjectField(true, true)]
    public int PermissionId
    {
      get { return _permissionId; }
    }

    public string PermissionName
    {
      get { return _permissionName; }
      set
      {
        // A null value is stored as an empty string, so the field is never null and the Equals
        // call below cannot throw; the other string setters follow the same pattern.
        if (value == null) value = string.Empty;
        // Only a real change calls PropertyHasChanged, which marks the object dirty and reruns the
        // rules for this property; assigning the current value leaves the object clean.
        if (!_permissionName.Equals(value))
        {
          _permissionName = value;
          PropertyHasChanged("PermissionName");
        }
      }
    }
    public string FunctionalArea
    {
      get { return _functionalArea; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_functionalArea.Equals(value))
        {
          _functionalArea = value;
          PropertyHasChanged("FunctionalArea");
        }
      }
    }
    public string ObjectName
    {
      get { return _objectName; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_objectName.Equals(value))
        {
          _objectName = value;
          PropertyHasChanged("ObjectName");
        }
      }
    }
    public string Description
    {
      get { return _description; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_description.Equals(value))
        {
          _description = value;
          PropertyHasChanged("Description");
        }
      }
    }
    public int FunctionalSortOrder
    {
      get { return _functionalSortOrder; }
      set
      {
        if (!_functionalSortOrder.Equals(value))
        {
          _functionalSortOrder = value;
          PropertyHasChanged("FunctionalSortOrder");
        }
      }
    }
    public bool Inactive
    {
      get { return _inactive; }
      set
      {
        if (!_inactive.Equals(value))
        {
          _inactive = value;
          PropertyHasChanged("Inactive");
        }
      }
    }

    //////new properties
    public int ParentID
    {
      get { return _parentID; }
      // Assigned without PropertyHasChanged, so a change here neither marks the object dirty nor
      // reruns rules, and neither this value nor AllowAccess is sent by the insert or update
      // procedures.
      set {  _parentID = value;}
    }

    public bool AllowAccess
    {
      get { return _allowAccess; }
      set { _allowAccess = value; }
    }

    // Used by Csla to identify this object in lists.
    protected override object GetIdValue()
    {
      return _permissionId;
    }
    #endregion //Business Properties and Methods

    #region Validation Rules
    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
      // Add any common rules that can be applied to many properties/classes.
      ValidationRules.AddRule(CommonRules.StringRequired, "PermissionName");
      // For example, a 251-character name breaks this rule and leaves the object invalid until it
      // is shortened; ObjectName has no length rule.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PermissionName", 250));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FunctionalArea", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 250));
    }

    protected override void AddBusinessRules()
    {
      // Add common rules to this object.
      this.AddCommonRules();
      // Add custom rules to this object.
      this.AddCustomRules();
    }

    #endregion // Validation Rules

    #region Constructor

    internal static Permission NewPermission()
    {
      return new Permission();
    }

    internal static Permission GetPermission(SafeDataReader dr)
    {
      return new Permission(dr);
    }


    private Permission()
    { /* require use of factory method */
      // Rules run before any property is set, so a new permission starts invalid because its
      // PermissionName is empty and required.
      ValidationRules.CheckRules();
      MarkAsChild();
      // Interlocked keeps the decrement atomic when objects are created on several threads, so no
      // two new instances share a temporary ID.
      _permissionId = System.Threading.Interlocked.Decrement(ref _lastId);
    }

    private Permission(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion //Constructor

    #region Data Access Portal

    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      this.FetchObject(dr);
      // MarkOld clears the new and dirty flags so a freshly loaded row is not written back by the
      // next save; the rules then run on the loaded values, so a stored name longer than 250
      // characters loads as invalid.
      this.MarkOld();
      // check all object rules and property rules
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _permissionId = dr.GetInt32("Permission_ID");
      _permissionName = dr.GetString("PermissionName");
      _functionalArea = dr.GetString("FunctionalArea");
      _objectName = dr.GetString("ObjectName");
      _description = dr.GetString("Description");
      _functionalSortOrder = dr.GetInt32("FunctionalSortOrder");
      _inactive = dr.GetBoolean("Inactive");

      //new properties
      try
      {
        // Any exception from this read is swallowed, so ParentID stays 0 whenever the column
        // cannot be read.
        _parentID = dr.GetInt32("ParentID");
      }
      catch
      {
        //for those stored procedures which do not return the ParentID column
      }
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      ExecuteInsert(cn);
      // Runs after the returned ID is copied in, so from here on the object counts as stored and
      // later saves go through Update.
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // Zero means no time limit, so the call waits as long as the procedure runs; the update
        // and delete commands use the same setting.
        cm.CommandTimeout = 0;
        cm.CommandText = "AddPermission";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The procedure's output replaces the negative temporary ID; the cast needs an int back,
        // since a DBNull output would throw here.
        _permissionId = (int)cm.Parameters["@NewPermission_ID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@PermissionName", _permissionName);
      // Empty strings are sent as DBNull, so a blank FunctionalArea, ObjectName or Description
      // reaches the procedure as NULL rather than as an empty value.
      if (_functionalArea.Length > 0)
      {
            cm.Parameters.AddWithValue("@FunctionalArea", _functionalArea);
      }
      else
      {
            cm.Parameters.AddWithValue("@FunctionalArea", DBNull.Value);
      }

      if (_objectName.Length > 0)
      {
            cm.Parameters.AddWithValue("@ObjectName", _objectName);
      }
      else
      {
            cm.Parameters.AddWithValue("@ObjectName", DBNull.Value);
      }

      if (_description.Length > 0)
      {
            cm.Parameters.AddWithValue("@Description", _description);
      }
      else
      {
            cm.Parameters.AddWithValue("@Description", DBNull.Value);
      }

      // Zero and false are also sent as DBNull: a sort order of 0 and Inactive false both arrive
      // as NULL, while 5 and true pass as they are.
      if (_functionalSortOrder != 0)
      {
            cm.Parameters.AddWithValue("@FunctionalSortOrder", _functionalSortOrder);
      }
      else
      {
            cm.Parameters.AddWithValue("@FunctionalSortOrder", DBNull.Value);
      }

      if (_inactive != false)
      {
            cm.Parameters.AddWithValue("@Inactive", _inactive);
      }
      else
      {
            cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
      }

            cm.Parameters.AddWithValue("@Last_Modified_By", ApplicationContext.User.Identity.Name);
            cm.Parameters.AddWithValue("@Last_Modified_Date", System.DateTime.Now);
            // AddWithValue with the current ID types the parameter as int; the next line makes it
            // an output, and ExecuteInsert reads the procedure's value from it.
            cm.Parameters.AddWithValue("@NewPermission_ID", _permissionId);
            cm.Parameters["@NewPermission_ID"].Direction =   ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      // Guards the procedure call on the object's own dirty state; UpdateChildren has nothing to
      // save, so this matches the check above.
      if (base.IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }

      UpdateChildren(cn);
    }


    private void ExecuteUpdate(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdatePermission";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      // The stored ID selects the row to change, and the other values follow the same DBNull
      // mapping as the insert.
      cm.Parameters.AddWithValue("@Permission_ID", _permissionId);
      cm.Parameters.AddWithValue("@PermissionName", _permissionName);

      if (_functionalArea.Length > 0)
      {
          cm.Parameters.AddWithValue("@FunctionalArea", _functionalArea);
      }
      else
      {
          cm.Parameters.AddWithValue("@FunctionalArea", DBNull.Value);
      }
      
      if (_objectName.Length > 0)
      {
          cm.Parameters.AddWithValue("@ObjectName", _objectName);
      }
      else
      {
          cm.Parameters.AddWithValue("@ObjectName", DBNull.Value);
      }

      if (_description.Length > 0)
      {
          cm.Parameters.AddWithValue("@Description", _description);
      }
      else
      {
          cm.Parameters.AddWithValue("@Description", DBNull.Value);
      }

      if (_functionalSortOrder != 0)
      {
          cm.Parameters.AddWithValue("@FunctionalSortOrder", _functionalSortOrder);
      }
      else
      {
          cm.Parameters.AddWithValue("@FunctionalSortOrder", DBNull.Value);
      }

      if (_inactive != false)
      {
          cm.Parameters.AddWithValue("@Inactive", _inactive);
      }
      else
      {
          cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
      }

          cm.Parameters.AddWithValue("@Last_Modified_By", ApplicationContext.User.Identity.Name);
          cm.Parameters.AddWithValue("@Last_Modified_Date", System.DateTime.Now);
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
      if (IsNew)
        return;

      ExecuteDelete(cn);
      // After DeletePermission runs, MarkNew flags the object as unsaved, so a later save of the
      // same object would go through Insert.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeletePermission";
        cm.Parameters.AddWithValue("@Permission_ID", _permissionId);
        cm.ExecuteNonQuery();
      }
    }    
      
      
    #endregion
  }
}
