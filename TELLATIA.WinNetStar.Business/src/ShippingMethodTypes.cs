/*
 * Loads, looks up and saves the collection of shipping method objects. The fetch runs one stored
 * procedure through the Csla data portal and builds a child object for each row. The save reuses
 * one open connection: it first deletes the removed children, then inserts or updates the rest.
 * The duplicate-description rule on each child reads this list as its parent to compare
 * descriptions.
 */
using System;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class ShippingMethodTypes : BusinessListBase<ShippingMethodTypes, ShippingMethodType>
  {
    /// <summary>
    /// Linear search by id that returns null when nothing matches. Unsaved items carry negative
    /// temporary ids, so a database id never finds them.
    /// </summary>
    public ShippingMethodType GetItem(int id)
    {
      foreach (var item in this)
      {
        if (item.Id == id)
          return item;
      }
      return null;
    }

    /// <summary>
    /// Used by data binding when a grid adds a row, so each new row receives its own negative
    /// temporary id from the child's factory.
    /// </summary>
    protected override object AddNewCore()
    {
      var item = ShippingMethodType.NewShippingMethodType();
      Add(item);
      return item;
    }

    #region Factory Methods

    private ShippingMethodTypes()
    {
      /* require use of factory method */
    }

    public static ShippingMethodTypes NewShippingMethodTypes()
    {
      return new ShippingMethodTypes();
    }

    public static ShippingMethodTypes GetShippingMethodTypes()
    {
      // The empty criteria object is what lets the data portal route this call to the
      // DataPortal_Fetch overload that takes FilterCriteria.
      return DataPortal.Fetch<ShippingMethodTypes>(new FilterCriteria());
    }

    #endregion

    #region Data Access

    [Serializable()]
    private class FilterCriteria
    {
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
        cm.CommandText = "GetShippingMethodTypes";
        // A timeout of 0 lets the procedure run without an ADO.NET time limit.
        cm.CommandTimeout = 0;
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
            Add(ShippingMethodType.GetShippingMethodType(dr));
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
          // The IsNew flag chooses between the insert and update procedures. Each child skips the
          // write itself when it is not dirty.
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
