/*
 * Represents one role as an editable child of the Roles list, loaded from a reader row and saved
 * through add, update and delete stored procedures on a connection the list passes in. The
 * Rolename setter trims input, and the rules require a unique name of at most 50 characters that
 * is not the reserved super-user name and, for role IDs 1 to 5, equals a fixed name. New roles
 * hold negative temporary IDs from a shared counter until the insert's output parameter replaces
 * them, and update refreshes the audit fields just before sending them.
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
  /// Role Business object (Editable Child Object).
  /// </summary>
  /// <remarks>
  /// This is a generated <see cref="Role"/> business object.
  /// This class is a child object.
  /// </remarks>
  [Serializable]
  public class Role : BusinessBase<Role>
  {

    #region Business Properties and Methods

    //declare members
    private static int _lastId;
    private int _roleId = default(int);
    private string _rolename = string.Empty;
    /// <summary>
    /// Initialized for every instance, fetched ones included, because FetchObject does not read
    /// these columns; only ExecuteUpdate refreshes them before sending.
    /// </summary>
    private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);


    //name properties
    [System.ComponentModel.DataObjectField(true, true)]
    public int RoleId
    {
      get { return _roleId; }
    }

    public string Rolename
    {
      get { return _rolename; }
      set
      {
        if (value == null) value = string.Empty;
        // Trimming happens before the comparison, so assigning " Clerk " to a role named "Clerk"
        // is no change and does not mark it dirty.
        value = value.Trim();
        if (!_rolename.Equals(value))
        {
          _rolename = value;
          PropertyHasChanged("Rolename");
        }
      }
    }
    public string LastModifiedBy
    {
      get { return _lastModifiedBy; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }
    public DateTime LastModifiedDate
    {
      get { return _lastModifiedDate.Date; }
    }
    public string LastModifiedDateString
    {
      get { return _lastModifiedDate.Text; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");

        }
      }

    }

    // Used by Csla to identify this object in lists.
    protected override object GetIdValue()
    {
      return _roleId;
    }
    #endregion //Business Properties and Methods

    #region Validation Rules
    private void AddCustomRules()
    {
      // Add any custom rules that cannot be added by attributes.
      ValidationRules.AddRule<Role>(new RuleHandler<Role, RuleArgs>(ValidateName<Role>), "Rolename");
      ValidationRules.AddRule<Role>(new RuleHandler<Role, RuleArgs>(NoDuplicates<Role>), "Rolename");
      ValidationRules.AddRule<Role>(new RuleHandler<Role, RuleArgs>(RestrictedRolename<Role>), "Rolename");
    }

    private void AddCommonRules()
    {
      // Add any common rules that can be applied to many properties/classes.
      ValidationRules.AddRule(CommonRules.StringRequired, "Rolename");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Rolename", 50));
    }

    protected override void AddBusinessRules()
    {
      // Add common rules to this object.
      this.AddCommonRules();
      // Add custom rules to this object.
      this.AddCustomRules();
    }

    /// <summary>
    /// The comparison is upper-cased, so "superuser", "SuperUser" and "SUPERUSER" are all rejected.
    /// </summary>
    private static bool RestrictedRolename<T>(T target, RuleArgs e) where T : Role
    {
      if (target._rolename.ToUpper() == "SUPERUSER")
      {
        e.Description = "Cannot create/modify this restricted Role Name";
        return false;
      }
      else
      {
        return true;
      }
    }
    private static bool ValidateName<T>(T target, RuleArgs e) where T : Role
    {
      // The description is set up front and shows only when a case below returns false.
      e.Description = "Cannot modify description for first five roles";
      // Roles 1 to 5 must keep exactly their listed names, compared case-sensitively: role 2
      // renamed "owner" fails, while new roles with negative IDs and stored roles above 5 match no
      // case and pass.
      switch (target._roleId)
      {
        case 1:
          if (target._rolename != "Administrator")
          { return false; }
          break;
        case 2:
          if (target._rolename != "Owner")
          { return false; }
          break;
        case 3:
          if (target._rolename != "Accountant")
          { return false; }
          break;
        case 4:
          if (target._rolename != "Office Manager")
          { return false; }
          break;
        case 5:
          if (target._rolename != "Clerk")
          { return false; }
          break;
      }
      return true;
    }
    private static bool NoDuplicates<T>(T target, RuleArgs e) where T : Role
    {
      // Parent is null until the role is added to a list, so this check passes in the constructor
      // and during Fetch; duplicates are found only when the rules rerun after a Rolename change
      // inside the list.
      var parent = (Roles)target.Parent;
      if (parent != null)
      {
        // Go through the Parent list and check for duplicates.
        foreach (Role item in parent)
        {
          // Names compare case-insensitively through ToUpper, and item != target skips the role
          // itself, so "Clerk" and "clerk" in two rows conflict.
          if (item.Rolename.ToUpper() == target._rolename.ToUpper() && item != target)
          {
            e.Description = "Role name must be unique";
            return false;
          }
        }
      }
      return true;
    }

    #endregion // Validation Rules

    #region Constructor

    internal static Role NewRole()
    {
      return new Role();
    }

    internal static Role GetRole(SafeDataReader dr)
    {
      return new Role(dr);
    }


    private Role()
    { /* require use of factory method */
      // Rules run before an ID is assigned, so a new role starts invalid only because its empty
      // name fails the required rule.
      ValidationRules.CheckRules();
      MarkAsChild();
      // Each new role gets the next negative number from the counter shared by all Role instances,
      // for example -1 then -2.
      _roleId = System.Threading.Interlocked.Decrement(ref _lastId);
    }

    private Role(SafeDataReader dr)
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
      // Marked old before the rules run, so a loaded role is saved only if later edited; a stored
      // role 3 not named "Accountant" loads as invalid.
      this.MarkOld();
      // check all object rules and property rules
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _roleId = dr.GetInt32("Role_ID");
      _rolename = dr.GetString("Rolename");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn)
    {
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
        cm.CommandText = "AddRole";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // Replaces the temporary negative ID with the ID the procedure returns, which later
        // updates and deletes use.
        _roleId = (int)cm.Parameters["@NewRole_ID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      // Only the name and the output ID are sent on insert; the audit fields are not.
      cm.Parameters.AddWithValue("@Rolename", _rolename);
      cm.Parameters.AddWithValue("@NewRole_ID", _roleId);
      cm.Parameters["@NewRole_ID"].Direction =   ParameterDirection.Output;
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
      // Audit values are refreshed here, after the dirty checks, so they show the user and time of
      // the save rather than of construction.
      _lastModifiedBy = ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateRole";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Role_ID", _roleId);
      cm.Parameters.AddWithValue("@Rolename", _rolename);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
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
      // Runs only for a stored role marked dirty; MarkNew afterwards means a later save would
      // insert it again.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteRole";
        cm.Parameters.AddWithValue("@Role_ID", _roleId);
        cm.ExecuteNonQuery();
      }
    }    
      
      
    #endregion
  }
}
