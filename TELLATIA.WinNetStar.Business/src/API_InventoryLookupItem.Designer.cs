using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
  // auto-generated

  /// <summary>
  /// API_InventoryLookupItem (read only object).<br/>
  /// This is a generated base class of <see cref="API_InventoryLookupItem"/> business object.
  /// </summary>
  /// <remarks>
  /// This class is an item of <see cref="API_InventoryLookup"/> collection.
  /// </remarks>
  /// <remarks>
  ///  Begin WinNetStar timestamps
  ///  Created//Last Modified/Revision #
  /// 9/29/2018 12:03:33 PM/9/29/2018 12:03:33 PM/*Revision Default
  ///  End WinNetStar timestamps
  /// </remarks>
  [Serializable]
#if WINFORMS
  public class API_InventoryLookupItem : Csla.ReadOnlyBase<API_InventoryLookupItem>
#else
  public class API_InventoryLookupItem
    : ReadOnlyBase<API_InventoryLookupItem>
#endif
  {

    #region  Business Properties and Methods 

    #region " Properties "
    private int _databaseId = 0;
    /// <summary>
    /// Gets the Database Id value.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId {
      get {
        return _databaseId;
      }
    }

    private int _productdetailId;
    private int _productId;

    private int _locationId;

    private decimal _quantityOnHand;

    private decimal _quantityCommittedOnHand;

    private decimal _quantityOnOrder;
    private decimal _quantityCommittedOnOrder;

    private decimal _dollarValue;
    private string _lastModifiedBy = string.Empty;

    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

    private decimal _closeDollarValue;
    private decimal _closeQuantityOnHand;
    private decimal _averageCost;

    private SmartDate _lastCloseDate = new SmartDate(false);

    // UnWrite property Location_Name
    // Location
    private string _location = string.Empty;

    // UnWrite property Company_Name
    // Company
    private string _company = string.Empty;

    private decimal _replacementCost;
    public string Location
    {
      get {
        return _location;
      }
    }
    public string Company
    {
      get {
        return _company;
      }
    }
    public decimal AvailableForSale
    {
      get {
        return QuantityOnHand - QuantityCommittedOnHand;
      }
    }
    public decimal ReplacementCost
    {
      get {
        return _replacementCost;
      }
    }
    public decimal OnStockOrder
    {
      get {
        return QuantityOnOrder - QuantityCommittedOnOrder;
      }
    }
    public int ProductdetailId
    {
      get {
        return _productdetailId;
      }
    }
    public int ProductId
    {
      get {
        return _productId;
      }
    }
    public int LocationId
    {
      get {
        return _locationId;
      }
    }
    public decimal QuantityOnHand
    {
      get {
        return _quantityOnHand;
      }
    }
    public decimal QuantityCommittedOnHand
    {
      get {
        return _quantityCommittedOnHand;
      }
    }
    public decimal QuantityOnOrder
    {
      get {
        return _quantityOnOrder;
      }
    }
    public decimal QuantityCommittedOnOrder
    {
      get {
        return _quantityCommittedOnOrder;
      }
    }
    public decimal DollarValue
    {
      get {
        return _dollarValue;
      }
    }
    public decimal CloseDollarValue
    {
      get {
        return _closeDollarValue;
      }
    }
    public decimal CloseQuantityOnHand
    {
      get {
        return _closeQuantityOnHand;
      }
    }
    public String LastModifiedBy
    {
      get {
        return _lastModifiedBy;
      }
    }
    public System.DateTime LastModifiedDate
    {
      get {
        return _lastModifiedDate.Date;
      }
    }
    public string LastModifiedDateString
    {
      get {
        return _lastModifiedDate.Text;
      }
    }
    public decimal AverageCost
    {
      get {
        return _averageCost;
      }
    }
    public System.DateTime LastCloseDate
    {
      get {
        return _lastCloseDate.Date;
      }
    }
    public string LastCloseDateString
    {
      get {
        return _lastCloseDate.Text;
      }
    }
    #endregion

    /// <summary>
    /// Returns the value of the <see cref="DatabaseId"/> property.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseId;
    }

    internal static API_InventoryLookupItem GetAPI_InventoryLookupItem(SafeDataReader dr)
    {
      return new API_InventoryLookupItem(dr);
    }

    #endregion

    #region  Constructors 
    /// <summary>
    /// Initializes a new instance of the <see cref="API_InventoryLookupItem"/> class.
    /// </summary>
    private API_InventoryLookupItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region  Data Access - Fetch 

    /// <summary>
    /// Loads an <see cref="API_InventoryLookupItem"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      FetchChildren(dr);
    }

    /// <summary>
    /// Loads a <see cref="API_InventoryLookupItem"/> object from the given <see cref="SafeDataReader"/>.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void FetchObject(SafeDataReader dr)
    {
      // Value properties
      _databaseId = dr.GetInt32("Database_ID");
      _productdetailId = dr.GetInt32("ProductDetail_ID");
      _productId = dr.GetInt32("Product_ID");
      _locationId = dr.GetInt32("Location_ID");
      _quantityOnHand = dr.GetDecimal("QuantityOnHand");
      _quantityCommittedOnHand = dr.GetDecimal("QuantityCommittedOnHand");
      _quantityOnOrder = dr.GetDecimal("QuantityOnOrder");
      _quantityCommittedOnOrder = dr.GetDecimal("QuantityCommittedOnOrder");
      _dollarValue = dr.GetDecimal("DollarValue");
      _closeDollarValue = dr.GetDecimal("CloseDollarValue");
      _closeQuantityOnHand = dr.GetDecimal("CloseQuantityOnHand");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      _averageCost = dr.GetDecimal("AverageCost");
      _lastCloseDate = dr.GetSmartDate("LastCloseDate", _lastCloseDate.EmptyIsMin);
      _location = dr.GetString("Location_Name");
      _company = dr.GetString("Company_Name");
      _replacementCost = dr.GetDecimal("ReplacementCost");
    }

    /// <summary>
    /// Loads child collections from the given <see cref="SafeDataReader"/>.
    /// </summary>
    /// <param name="dr">The SafeDataReader to process.</param>
    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }

}
