/*
 * Loads and saves the collection of StateProvinceType objects through the Csla data portal. A
 * boolean filter travels in the criteria object and is passed to the fetch procedure as a
 * parameter. The save reuses one open connection: it first deletes the removed children, then
 * inserts or updates the remaining ones. List-changed events are switched off during both
 * operations so that bound controls are not notified item by item.
 */
using System;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class StateProvinceTypes : BusinessListBase<StateProvinceTypes, StateProvinceType>
  {
    /// <summary>
    /// Used by data binding when a grid adds a row, so new rows are built through the child's
    /// factory.
    /// </summary>
    protected override object AddNewCore()
    {
      var item = StateProvinceType.NewStateProvinceType();
      Add(item);
      return item;
    }

    #region Factory Methods

    private StateProvinceTypes()
    {
      /* require use of factory method */
    }

    public static StateProvinceTypes NewStateProvinceTypes()
    {
      return new StateProvinceTypes();
    }

    public static StateProvinceTypes GetStateProvinceTypes()
    {
      // The parameterless overload is the same as calling GetStateProvinceTypes(false).
      return DataPortal.Fetch<StateProvinceTypes>(new FilterCriteria(false));
    }

    public static StateProvinceTypes GetStateProvinceTypes(bool StateTaxDisplay)
    {
      return DataPortal.Fetch<StateProvinceTypes>(new FilterCriteria(StateTaxDisplay));
    }
    #endregion

    #region Data Access

    /// <summary>
    /// The criteria class must be serializable so the data portal can carry the flag to wherever
    /// DataPortal_Fetch runs.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
      public bool StateTaxDisplay;
      public FilterCriteria(bool stateTaxDisplay)
      {
        StateTaxDisplay = stateTaxDisplay;
      }
    }

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      RaiseListChangedEvents = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "GetStateProvinceTypes";
        // The flag from the factory call is passed straight to the procedure. Which rows it
        // selects depends on the procedure itself.
        cm.Parameters.AddWithValue("@StateTaxDisplay", criteria.StateTaxDisplay);
        // A timeout of 0 lets the procedure run without an ADO.NET time limit.
        cm.CommandTimeout = 0;
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
            Add(StateProvinceType.GetStateProvinceType(dr));
        }
      }
    }

    protected override void DataPortal_Update()
    {
      RaiseListChangedEvents = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // Deletes run first and DeletedList is cleared afterwards, so removed rows are not
        // processed again on the next save.
        foreach (var item in DeletedList)
          item.DeleteSelf(cn);
        DeletedList.Clear();
        foreach (var x in this)
        {
          // The IsNew flag chooses between Insert and Update on each child.
          if (x.IsNew)
            x.Insert(cn);
          else
            x.Update(cn);
        }
      }
      RaiseListChangedEvents = true;
    }

    #endregion
  }

}
