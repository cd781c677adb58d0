using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// BudgetLineDetailItems (editable collection).
  /// </summary>
  [Serializable()]
  public class BudgetLineDetailItems : BusinessListBase<BudgetLineDetailItems, BudgetLineDetailItem>
  {
    #region Methods

    /// <summary>
    /// Finds the item by the Account.
    /// </summary>
    /// <param name="account">The Account.</param>
    public BudgetLineDetailItem FindByAccount(string account)
    {
      foreach (BudgetLineDetailItem item in this)
      {
        // Exact, case-sensitive match; the first matching line wins, and null is returned when
        // none matches.
        if (item.CompleteAccountNumber == account)
        {
          return item;
        }
      }

      return null;
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Adds a new object to the collection.
    /// </summary>
    protected override object AddNewCore()
    {
      // Called by data binding when a grid adds a row; the new item is added to the list before
      // being returned.
      BudgetLineDetailItem item = BudgetLineDetailItem.NewBudgetLineDetailItem();
      Add(item);
      return item;
    }

    private BudgetLineDetailItems() { /* Require use of factory method */ }

    /// <summary>
    /// Factory method. Creates a new <see cref="BudgetLineDetailItems"/> collection.
    /// </summary>
    /// <returns>A reference to the created <see cref="BudgetLineDetailItems"/> collection.</returns>
    public static BudgetLineDetailItems NewBudgetLineDetailItems()
    {
      return new BudgetLineDetailItems();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="BudgetLineDetailItems"/> object from the database.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="BudgetLineDetailItems"/> object.</returns>
    public static BudgetLineDetailItems GetBudgetLineDetailItems(int BudgetID)
    {
      return DataPortal.Fetch<BudgetLineDetailItems>(new FilterCriteria(BudgetID));
    }
    #region Critiera

    [Serializable()]
    private class FilterCriteria
    {
      // declare criteria parameters
      public int BudgetID;

      public FilterCriteria(int BudgetID)
      {
        this.BudgetID = BudgetID;
      }
    }
    #endregion
    #endregion

    #region Data Access

    /// <summary>
    /// Load <see cref="BudgetLineDetailItems"/> collection data from the database.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // List-changed events are turned off while loading, so bound controls are not refreshed once
      // per row. An exception skips the line that turns them back on.
      RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "GetBudgetLinesByBudgetID";

        cm.Parameters.AddWithValue("@BudgetID", criteria.BudgetID);
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          // Every row returned for the budget becomes one child item; an empty result leaves the
          // list empty.
          while (dr.Read())
          {
            Add(BudgetLineDetailItem.GetBudgetLineDetailItem(dr));
          }
        }
      }
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // loop through each deleted child object
        foreach (BudgetLineDetailItem item in DeletedList)
        {
          item.DeleteSelf(cn);
        }
        // now that they are deleted, remove them from memory too
        DeletedList.Clear();

        // loop through each non-deleted child object
        foreach (BudgetLineDetailItem item in this)
        {
          // New items are inserted and existing ones updated; each item skips the write itself
          // when nothing has changed.
          if (item.IsNew)
          {
            item.Insert(cn, this);
          }
          else
          {
            item.Update(cn, this);
          }
        }
      }
      RaiseListChangedEvents = true;
    }
    #endregion
  }
}
