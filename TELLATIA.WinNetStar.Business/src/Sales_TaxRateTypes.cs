/*
 * Loads and saves the whole collection of sales rate objects. The fetch runs one stored procedure
 * through the Csla data portal and builds a child object for each row. The save reuses one open
 * connection: it first deletes the removed children, then inserts or updates the remaining ones.
 * List-changed events are switched off during both operations so that bound controls are not
 * notified item by item.
 */
using System;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class Sales_TaxRateTypes : BusinessListBase<Sales_TaxRateTypes, Sales_RateType>
  {
    /// <summary>
    /// Used by data binding when a grid adds a row, so new rows are built through the child's
    /// factory and get its default values and rule checks.
    /// </summary>
    protected override object AddNewCore()
    {
      var item = Sales_RateType.NewSales_RateType();
      Add(item);
      return item;
    }

    #region Factory Methods

    private Sales_TaxRateTypes()
    {
      /* require use of factory method */
    }

    public static Sales_TaxRateTypes NewSales_TaxRateTypes()
    {
      return new Sales_TaxRateTypes();
    }

    public static Sales_TaxRateTypes GetSales_TaxRateTypes()
    {
      // The empty criteria object is what lets the data portal route this call to the
      // DataPortal_Fetch overload that takes FilterCriteria.
      return DataPortal.Fetch<Sales_TaxRateTypes>(new FilterCriteria());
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
        cm.CommandText = "GetSales_RateTypes";
        // A timeout of 0 lets the procedure run without an ADO.NET time limit.
        cm.CommandTimeout = 0;
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
            Add(Sales_RateType.GetSales_RateType(dr));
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
