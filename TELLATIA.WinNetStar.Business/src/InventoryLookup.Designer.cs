using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
  // auto-generated

  /// <summary>
  /// InventoryLookup (read only list).<br/>
  /// This is a generated base class of <see cref="InventoryLookup"/> business object.
  /// </summary>
  /// <remarks>
  ///  Begin WinNetStar timestamps
  ///  Created//Last Modified/Revision #
  /// 5/27/2018 9:47:38 AM/5/27/2018 9:47:38 AM/*Revision Default
  ///  End WinNetStar timestamps
  /// </remarks>
  [Serializable]
#if WINFORMS
  public class InventoryLookup : Csla.ReadOnlyListBase<InventoryLookup, InventoryLookupItem>
#else
  public class InventoryLookup
    : ReadOnlyListBase<InventoryLookup, InventoryLookupItem>
#endif
  {

    #region " Structures "

    [Serializable()]
    private class FilterCriteria {
      public int ProductId;
      public FilterCriteria(int productId)
      {
        ProductId = productId;
      }
    }

    #endregion

    #region  Factory Methods 

    /// <summary>
    /// Factory method. Loads a <see cref="InventoryLookup"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="InventoryLookup"/> collection.</returns>
    public static InventoryLookup GetInventoryLookup(int productId)
    {
      return Csla.DataPortal.Fetch<InventoryLookup>(new FilterCriteria(productId));
    }

    #endregion

    #region  Constructors 

    /// <summary>
    /// Factory constructor. 
    /// This is a default constructor and will not fill the list.
    /// </summary>
    private InventoryLookup()
    {
      // Prevent direct creation
    }

    #endregion

    #region  Data Access - Fetch 

    /// <summary>
    /// Called by the server-side DataPortal to fetch the object.
    /// </summary>
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      RaiseListChangedEvents = false;
      IsReadOnly = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      IsReadOnly = true;
      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Loads all <see cref="InventoryLookup"/> collection items from the database.
    /// </summary>
    /// <param name="cn">The connection to use.</param>
    /// <param name="criteria">The filter criteria.</param>
    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "GetInventoryByProduct";
        cm.Parameters.AddWithValue("@Product_ID", criteria.ProductId);
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            Add(InventoryLookupItem.GetInventoryLookupItem(dr));
          }
        }
      }
    }

    #endregion
  }
}
