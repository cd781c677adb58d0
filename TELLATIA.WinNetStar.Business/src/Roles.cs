/*
 * Loads all roles through one stored procedure into a list of Role children, and saves the list
 * back on one connection, deleting removed roles before inserting new ones and updating the rest.
 * Role's duplicate-name rule reads this list through each child's Parent, so names are checked
 * against the other roles held here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using Csla.Validation;
namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Roles TypeCollection (Editable Root List).
  /// </summary>
  [Serializable]
  public class Roles : BusinessListBase<Roles, Role>
  {
    #region Factory Methods

    // Factory Method for AddNew 
    protected override object AddNewCore()
    {
      Role newRole = Role.NewRole();
      // Adding the role sets this list as its parent, which lets its duplicate-name rule compare
      // it with the other roles once its name changes.
      Add(newRole);
      return newRole;
    }

    private Roles()
    { /* Prevent direct creation */
    }

    public static Roles NewRoles()
    {
      return new Roles();
    }

    /// <summary>
    /// Factory Method for Get
    /// </summary>
    public static Roles GetRoles()
    {
      // The empty criteria type exists only to select the DataPortal_Fetch overload.
      return DataPortal.Fetch<Roles>(new FilterCriteria()); 
    }
    #endregion //Factory Methods

    #region Data Access Portal

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      this.RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      this.RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "GetRoles";
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            Add(Role.GetRole(dr));
          }
        }
      }
    }

    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        foreach (Role obj in DeletedList)
          obj.DeleteSelf(cn);
        // Deletes run before inserts, so a role removed and re-added under the same name in one
        // save is deleted first; clearing stops repeat deletes on the next save.
        DeletedList.Clear();

        foreach (Role obj in this)
        {
          if (obj.IsNew)
            obj.Insert(cn);
          else
            obj.Update(cn);
        }
      }

      this.RaiseListChangedEvents = true;
    }


    #endregion // Data Access Portal


    #region FilterCriteria

    [Serializable]
    private class FilterCriteria
    {
      public FilterCriteria()
      {
      }
    }

    #endregion

  }
}
