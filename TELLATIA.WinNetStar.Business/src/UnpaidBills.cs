/*
 * Keeps an editable collection of unpaid bills for a company, optionally narrowed to one supplier.
 * The GetUnpaidBills factories send a FilterCriteria through the CSLA data portal to
 * DataPortal_Fetch, which runs the GetUnpaidBills stored procedure and adds one UnpaidBill per
 * row. Saving calls DataPortal_Update, which deletes removed items and then inserts or updates the
 * rest on one shared connection.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class UnpaidBills : BusinessListBase<UnpaidBills, UnpaidBill>
  {

    #region  Business Methods 

    /// <summary>
    /// Linear scan returning the first bill whose TransactionDetailId equals id, or null when none
    /// matches.
    /// </summary>
    public UnpaidBill FindByTransactionDetailID(int id)
    {
      foreach (UnpaidBill UnpaidBill in this)
      {
        if (UnpaidBill.TransactionDetailId == id)
        {
          return UnpaidBill;
        }
      }

      return null;
    }

    /// <summary>
    /// Called by data binding to add a row: the new bill comes from UnpaidBill.NewUnpaidBill and is
    /// added to the list before it is returned.
    /// </summary>
    protected override object AddNewCore()
    {

      UnpaidBill UnpaidBill = UnpaidBill.NewUnpaidBill();
      this.Add(UnpaidBill);
      return UnpaidBill;
    }




    #endregion

    public static bool CanGetObject()
    {
      return true;
    }

    public static bool CanAddObject()
    {
      return true;
    }


    public static bool CanEditObject()
    {
      return true;
    }

    public static bool CanDeleteObject()
    {
      return true;
    }

    #region Factory methods

    private UnpaidBills()
    { /* require use of factory methods */
    }

    /// <summary>
    /// Builds an empty list directly, without going through the data portal or the database.
    /// </summary>
    public static UnpaidBills NewUnpaidBills()
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a UnpaidBills");
      return new UnpaidBills();
    }

    [Serializable()]
    private class FilterCriteria
    {
      public int ID;
      public int SupplierID;

      public FilterCriteria(int id, int supplierid)
      {
        this.ID = id;
        this.SupplierID = supplierid;
      }

    }

    public static UnpaidBills GetUnpaidBills(int CompanyID)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a UnpaidBills");
      // Passes 0 as the supplier id when no supplier is given.
      return DataPortal.Fetch<UnpaidBills>(new FilterCriteria(CompanyID, 0));
    }

    public static UnpaidBills GetUnpaidBills(int CompanyID, int SupplierID)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a UnpaidBills");
      return DataPortal.Fetch<UnpaidBills>(new FilterCriteria(CompanyID, SupplierID));
    }

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      this.RaiseListChangedEvents = false;
      // Notifications stay muted while rows are added and are switched back on once the connection
      // is closed.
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
        cm.CommandType = System.Data.CommandType.StoredProcedure;

        cm.CommandTimeout = 0;

        cm.CommandText = "GetUnpaidBills";
        cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
        cm.Parameters.AddWithValue("@SupplierID", criteria.SupplierID);

        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            this.Add(UnpaidBill.GetUnpaidBill(dr));
          }
        }
      }
    }

    #endregion

    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // Removed items are deleted first, then DeletedList is cleared so a later save does not
        // try to delete them again.
        foreach (UnpaidBill item in DeletedList)
        {
          item.DeleteSelf(cn);
        }
        DeletedList.Clear();

        foreach (UnpaidBill item in this)
        {
          // New items are inserted, and every other item is passed to Update on the same open
          // connection.
          if (item.IsNew)
            item.Insert(cn);
          else
            item.Update(cn);
        }
      }

      this.RaiseListChangedEvents = true;
    }


  }
}
