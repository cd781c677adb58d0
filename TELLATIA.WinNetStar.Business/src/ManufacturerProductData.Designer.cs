using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
  // auto-generated

  /// <summary>
  /// ManufacturerProductData (editable list).<br/>
  /// This is a generated base class of <see cref="ManufacturerProductData"/> business object.
  /// </summary>
  /// <remarks>
  /// This class contains one or more of the following WinNetStar Option Codes - LETObs
  ///  Begin WinNetStar timestamps
  ///  Created//Last Modified/Revision #
  /// 10/1/2018 8:28:47 AM/10/1/2018 8:28:47 AM/*Revision Default
  ///  End WinNetStar timestamps
  /// </remarks>
  [Serializable]
#if WINFORMS || PHONE
  public class ManufacturerProductData : Csla.BusinessListBase<ManufacturerProductData, ManufacturerProductDataItems>
#else
  public class ManufacturerProductData
    : BusinessListBase<ManufacturerProductData, ManufacturerProductDataItems>
#endif
  {

    #region " Structures "

    [Serializable()]
    private class FilterCriteria {
      public string PartNumber;
      public string Pricebook;
      public string OEMVendorDivision;
      public string OEMVendorNumber;
      public FilterCriteria(string partnumber, string pricebook, string oemvendordivision, string oemvendornumber)
      {
        PartNumber = partnumber;
        Pricebook = pricebook;
        OEMVendorDivision = oemvendordivision;
        OEMVendorNumber = oemvendornumber;
      }
    }

    #endregion

    #region  Collection Business Methods 

    protected override object AddNewCore()
    {
      ManufacturerProductDataItems item = ManufacturerProductDataItems.NewManufacturerProductDataItems();
      Add(item);
      return item;
    }

    #endregion

    #region  Factory Methods 

    /// <summary>
    /// Factory method. Creates a new editable <see cref="ManufacturerProductData"/> collection.
    /// </summary>
    /// <returns>A reference to the created <see cref="ManufacturerProductData"/> collection.</returns>
    public static ManufacturerProductData NewManufacturerProductData()
    {
      return new ManufacturerProductData();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="ManufacturerProductData"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="ManufacturerProductData"/> collection.</returns>
    public static ManufacturerProductData GetManufacturerProductData(string partnumber, string pricebook, string oemvendordivision, string oemvendornumber)
    {
      return Csla.DataPortal.Fetch<ManufacturerProductData>(new FilterCriteria(partnumber, pricebook, oemvendordivision, oemvendornumber));
    }

    #endregion

    #region  Constructors 

    /// <summary>
    /// Factory constructor. 
    /// This is a default constructor and will not fill the list.
    /// </summary>
    private ManufacturerProductData()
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
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Loads all <see cref="ManufacturerProductData"/> collection items from the database.
    /// </summary>
    /// <param name="cn">The connection to use.</param>
    /// <param name="criteria">The filter criteria.</param>
    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "GetManufacturerProductDatasByProduct_ID";
        cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
        cm.Parameters.AddWithValue("@Pricebook", criteria.Pricebook);
        cm.Parameters.AddWithValue("@OEMVendorDivision", criteria.OEMVendorDivision);
        cm.Parameters.AddWithValue("@OEMVendorNumber", criteria.OEMVendorNumber);
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            Add(ManufacturerProductDataItems.GetManufacturerProductDataItems(dr));
          }
        }
      }
    }

    #endregion

    #region  Data Access - Update 

    /// <summary>
    /// Called by the server-side DataPortal to update the object.
    /// </summary>
    protected override void DataPortal_Update()
    {
      RaiseListChangedEvents = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // Loop through each deleted child object
        foreach (ManufacturerProductDataItems item in DeletedList) {
          item.DeleteSelf(cn);
        }
        DeletedList.Clear();
        // Loop through each non-deleted child object
        foreach (ManufacturerProductDataItems item in this)
        {
          if (item.IsNew)
          {
            item.Insert(cn);
          }
          else
          {
            item.Update(cn);
          }
        }
      }
      RaiseListChangedEvents = true;
    }

    #endregion
  }

}
