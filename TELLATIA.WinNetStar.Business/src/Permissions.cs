/*
 * Loads every permission row through one stored procedure into a list of Permission child objects,
 * and saves the whole list through the data portal. Fetch opens a connection, reads each row into
 * a child through its factory, and keeps list-change events off while filling. Saving deletes
 * removed children first, then inserts new ones and updates the rest, all on one connection inside
 * a transaction scope.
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
  /// Permissions TypeCollection (Editable Root List).
  /// </summary>
  [Serializable]
  public class Permissions : BusinessListBase<Permissions, Permission>
  {
    #region Factory Methods

    // Factory Method for AddNew 
    protected override object AddNewCore()
    {
      // The child gets its own negative temporary ID, so several rows added before a save stay
      // distinct.
      Permission newPermission = Permission.NewPermission();
      Add(newPermission);
      return newPermission;
    }

    private Permissions()
    { /* Prevent direct creation */
    }

    public static Permissions NewPermissions()
    {
      return new Permissions();
    }

    /// <summary>
    /// Factory Method for Get
    /// </summary>
    public static Permissions GetPermissions()
    {
      // The empty criteria object only lets the data portal pick the DataPortal_Fetch overload
      // below.
      return DataPortal.Fetch<Permissions>(new FilterCriteria()); 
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
        cm.CommandText = "GetPermissions";
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            Add(Permission.GetPermission(dr));
          }
        }
      }
    }

    /// <summary>
    /// TransactionScope makes the deletes, inserts and updates one unit, so a failing procedure
    /// rolls back the changes already made in this save.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        foreach (Permission obj in DeletedList)
          obj.DeleteSelf(cn);
        DeletedList.Clear();

        foreach (Permission obj in this)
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
