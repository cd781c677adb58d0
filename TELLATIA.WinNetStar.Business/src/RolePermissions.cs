/*
 * Loads role-permission rows for one of three searches into a list of RolePermission children, and
 * saves the list back. The factory packs the search type and its arguments into a criteria object,
 * the data portal hands it to DataPortal_Fetch, and ExecuteFetch picks a stored procedure and
 * parameters by search type before reading each row into a child. Saving runs the child deletes
 * first, then inserts new children and updates the rest, all on one connection.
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
  /// RolePermissions TypeCollection (Editable Root List).
  /// </summary>
  [Serializable]
  public class RolePermissions : BusinessListBase<RolePermissions, RolePermission>
  {
    #region Factory Methods

    // Factory Method for AddNew 
    protected override object AddNewCore()
    {
      RolePermission newRolePermission = RolePermission.NewRolePermission();
      Add(newRolePermission);
      return newRolePermission;
    }

    private RolePermissions()
    { /* Prevent direct creation */
    }

    public static RolePermissions NewRolePermissions()
    {
      return new RolePermissions();
    }

    /// <summary>
    /// Factory Method for Get
    /// </summary>
    public static RolePermissions GetRolePermissions(
      CustomFilterCriteria.RolePermissionsSearchTypes SearchType,
      int roleid, string functionalarea, int locationid)
    {
      // Every argument is carried along, though each search reads only some of them.
      return DataPortal.Fetch<RolePermissions>(new FilterCriteria(SearchType, roleid, functionalarea, locationid));      
    }
    #endregion //Factory Methods

    #region Data Access Portal

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // List-change events stay off while rows are added, so bound controls are not notified once
      // per row; they are turned back on after the connection closes.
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
        cm.CommandTimeout = 0;
        // A search type outside these three cases leaves CommandText unset, so ExecuteReader below
        // throws instead of returning an empty list.
        switch (criteria.SearchType)
        {
          case CustomFilterCriteria.RolePermissionsSearchTypes.GetAll:
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "GetRolePermissionsByRole_ID";
            cm.Parameters.AddWithValue("@Role_ID", criteria.roleid);
            cm.Parameters.AddWithValue("@Location_ID", criteria.locationid);
            break;
          case CustomFilterCriteria.RolePermissionsSearchTypes.GetForRoleAuthorized:
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "GetRolePermissionsByRole_Name_Authorized";
            // In this search the functionalarea argument carries the role name, and roleid is not
            // used.
            cm.Parameters.AddWithValue("@Role_Name", criteria.functionalarea);
            cm.Parameters.AddWithValue("@Location_ID", criteria.locationid);
            break;
          case CustomFilterCriteria.RolePermissionsSearchTypes.GetForRoleFunctionalArea:
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "GetRolePermissionsByRole_ID_And_FunctionalArea";
            cm.Parameters.AddWithValue("@Role_ID", criteria.roleid);
            cm.Parameters.AddWithValue("@FunctionalArea", criteria.functionalarea);
            cm.Parameters.AddWithValue("@Location_ID", criteria.locationid);
            break;
        }


        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            Add(RolePermission.GetRolePermission(dr));
          }
        }
      }
    }

    /// <summary>
    /// With no Transactional attribute the data portal does not wrap these calls in a transaction,
    /// so a failure part-way leaves the procedures already run applied.
    /// </summary>
    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        foreach (RolePermission obj in DeletedList)
          obj.DeleteSelf(cn);
        // Cleared once the deletes have run, so the same removed children are not deleted again by
        // the next save.
        DeletedList.Clear();

        foreach (RolePermission obj in this)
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
      public CustomFilterCriteria.RolePermissionsSearchTypes SearchType;
      public int roleid;
      public string functionalarea;
      public int locationid;
      public FilterCriteria(
        CustomFilterCriteria.RolePermissionsSearchTypes SearchType, 
        int roleid, string functionalarea, int locationid)
      {
        this.SearchType = SearchType;
        this.roleid = roleid;
        this.functionalarea = functionalarea;
        this.locationid = locationid;
      }
    }

    #endregion
  }
}
