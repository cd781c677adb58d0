/*
 * Loads one catalog entry through the CSLA data portal with its pricing, dimensions and three
 * child lists, and can separately ask the database for the catalog ID that matches a location,
 * price book, vendor, part and division. Each factory method packs its arguments into a Criteria
 * object. DataPortal_Fetch opens a connection, and ExecuteFetch picks either the by-ID procedure
 * or the general one. A single reader is then shared: FetchObject takes the first row of the first
 * result set, and FetchChildren steps through the next three result sets in a fixed order. Every
 * property is read-only and is set only during that fetch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// CatalogBase::CatalogItem 
  /// </summary>
  [Serializable()]
  public class CatalogItem : ReadOnlyBase<CatalogItem>
  {
    #region Serialization
    /// <summary>
    /// Carries the fetch arguments through the data portal. The zeros and empty strings that the
    /// factory methods fill in decide which stored procedure ExecuteFetch calls.
    /// </summary>
    [Serializable]
    private class Criteria
    {
      public int Catalogid;
      public int Locationid;
      public string Pricebook = string.Empty;
      public string Oemvendornumber = string.Empty;
      public string Partnumber = string.Empty;
      public string Oemvendordivision = string.Empty;
      public Criteria(int catalogid, int locationid, string pricebook, string oemvendornumber, string partnumber, string oemvendordivision)
      {
        Catalogid = catalogid;
        Locationid = locationid;
        Pricebook = pricebook;
        Oemvendornumber = oemvendornumber;
        Partnumber = partnumber;
        Oemvendordivision = oemvendordivision;
      }
    }

    /// <summary>
    /// Runs the ExistsCatalog procedure and hands back the matching ID through an output parameter.
    /// Catalog_ID is the only result visible after the portal call.
    /// </summary>
    [Serializable]
    private class ExistsCommand : CommandBase
    {
      public int Catalog_ID
      {
        get { return _catalogid; }
      }

      private int _locationid;
      private int _catalogid;
      private string _pricebook = string.Empty;
      private string _oemvendornumber = string.Empty;
      private string _partnumber = string.Empty;
      private string _oemvendordivision = string.Empty;

      public ExistsCommand(int locationid, string pricebook, string oemvendornumber, string partnumber, string oemvendordivision)
      {
        _locationid = locationid;
        _pricebook = pricebook;
        _oemvendornumber = oemvendornumber;
        _partnumber = partnumber;
        _oemvendordivision = oemvendordivision;
      }

      protected override void DataPortal_Execute()
      {
        // The connection exists only for this one procedure call.
        using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open();
          using (SqlCommand cm = cn.CreateCommand())
          {
            cm.CommandType = CommandType.StoredProcedure;
            // A timeout of 0 lets the call wait without limit.
            cm.CommandTimeout = 0;
            cm.CommandText = "ExistsCatalog";
            cm.Parameters.AddWithValue("@Location_ID", _locationid);
            cm.Parameters.AddWithValue("@PriceBook", _pricebook);
            cm.Parameters.AddWithValue("@OEMVendorNumber", _oemvendornumber);
            cm.Parameters.AddWithValue("@PartNumber", _partnumber);
            cm.Parameters.AddWithValue("@OEMVendorDivision", _oemvendordivision);
            // _catalogid is still 0 here. It is sent only to declare the parameter, whose
            // direction becomes output on the next line so that the procedure's value can be read
            // back.
            cm.Parameters.AddWithValue("@Catalog_ID", _catalogid);
            cm.Parameters["@Catalog_ID"].Direction = ParameterDirection.Output;
            cm.ExecuteNonQuery();
            // The output value is cast directly to int, and this becomes the return value of
            // Exists.
            _catalogid = (int)cm.Parameters["@Catalog_ID"].Value;
          }
        }
      }
    }
    #endregion

    #region Business Methods

    /// <summary>
    /// Comes from its own column in the main row, not from counting the rows in the Associations
    /// list.
    /// </summary>
    private bool _hasAssociations;
    public bool HasAssociations
    {
      get { return _hasAssociations; }
    }

    private int _databaseId;
    /// <summary>
    /// Marks DatabaseId as the key and identity field for data-bound components. GetIdValue returns
    /// the same value.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId
    {
      get { return _databaseId; }
    }

    private int _locationId;
    public int LocationId
    {
      get { return _locationId; }
    }
    private int _catalogNumber;
    public int CatalogNumber
    {
      get { return _catalogNumber; }
    }

    private string _partNumber = string.Empty;
    public string PartNumber
    {
      get { return _partNumber; }
    }

    private string _oEMVendorNumber = string.Empty;
    public string OEMVendorNumber
    {
      get { return _oEMVendorNumber; }
    }

    private int _oEMVendorId;
    public int OEMVendorID
    {
      get { return _oEMVendorId; }
    }

    private string _priceBook = string.Empty;
    public string PriceBook
    {
      get { return _priceBook; }
    }

    private int _priceBookId;
    public int PriceBookID
    {
      get { return _priceBookId; }
    }

    private string _oEMVendorDivision = string.Empty;
    public string OEMVendorDivision
    {
      get { return _oEMVendorDivision; }
    }

    private string _description = string.Empty;
    public string Description
    {
      get { return _description; }
    }

    private string _sku = string.Empty;
    public string Sku
    {
      get { return _sku; }
    }

    private string _upc = string.Empty;
    public string Upc
    {
      get { return _upc; }
    }

    private string _pCorePartNumber = string.Empty;
    public string PCorePartNumber
    {
      get { return _pCorePartNumber; }
    }

    private bool _serialFlag;
    public bool SerialFlag
    {
      get { return _serialFlag; }
    }

    private string _height = string.Empty;
    public string Height
    {
      get { return _height; }
    }

    private string _length = string.Empty;
    public string Length
    {
      get { return _length; }
    }

    private string _width = string.Empty;
    public string Width
    {
      get { return _width; }
    }

    private string _weight = string.Empty;
    public string Weight
    {
      get { return _weight; }
    }

    private string _insideDiameter = string.Empty;
    public string InsideDiameter
    {
      get { return _insideDiameter; }
    }

    private string _outsideDiameter = string.Empty;
    public string OutsideDiameter
    {
      get { return _outsideDiameter; }
    }

    /// <summary>
    /// Read from the row, but no property exposes it.
    /// </summary>
    private int _processTimeStamp;
    private decimal _costPCore;
    /// <summary>
    /// Derived, not stored: total cost minus core cost. For example, CostTotal 120.00 and CostPCore
    /// 20.00 give 100.00.
    /// </summary>
    public decimal CostWOCore
    {
      get { return _costTotal - _costPCore; }
    }

    public decimal CostPCore
    {
      get { return _costPCore; }
    }

    private decimal _costTotal;
    public decimal CostTotal
    {
      get { return _costTotal; }
    }

    private decimal _costSCore;
    public decimal CostSCore
    {
      get { return _costSCore; }
    }
    private decimal _listPCore;
    public decimal ListPCore
    {
      get { return _listPCore; }
    }
    private decimal _listTotal;
    public decimal ListTotal
    {
      get { return _listTotal; }
    }
    private decimal _listSCore;
    public decimal ListSCore
    {
      get { return _listSCore; }
    }
    private decimal _tradePCore;
    public decimal TradePCore
    {
      get { return _tradePCore; }
    }
    private decimal _tradeTotal;
    public decimal TradeTotal
    {
      get { return _tradeTotal; }
    }
    private decimal _tradeSCore;
    public decimal TradeSCore
    {
      get { return _tradeSCore; }
    }
    private decimal _special1PCore;
    public decimal Special1PCore
    {
      get { return _special1PCore; }
    }
    private decimal _special1Total;
    public decimal Special1Total
    {
      get { return _special1Total; }
    }
    private decimal _special1SCore;
    public decimal Special1SCore
    {
      get { return _special1SCore; }
    }
    private decimal _special2PCore;
    public decimal Special2PCore
    {
      get { return _special2PCore; }
    }
    private decimal _special2Total;
    public decimal Special2Total
    {
      get { return _special2Total; }
    }
    private decimal _special2SCore;
    public decimal Special2SCore
    {
      get { return _special2SCore; }
    }
    private decimal _special3PCore;
    public decimal Special3PCore
    {
      get { return _special3PCore; }
    }
    private decimal _special3Total;
    public decimal Special3Total
    {
      get { return _special3Total; }
    }
    private decimal _special3SCore;
    public decimal Special3SCore
    {
      get { return _special3SCore; }
    }

    private decimal _setMultiple;
    public decimal SetMultiple
    {
      get { return _setMultiple; }
    }

    private decimal _packageMultiple;
    public decimal PackageMultiple
    {
      get { return _packageMultiple; }
    }

    private string _purchaseUoM = string.Empty;
    public string PurchaseUoM
    {
      get { return _purchaseUoM; }
    }

    private decimal _numOfPricingUnitsIncludedInCost;
    public decimal NumOfPricingUnitsIncludedInCost
    {
      get { return _numOfPricingUnitsIncludedInCost; }
    }

    private decimal _minOrderQuantity;
    public decimal MinimumOrderQuantity
    {
      get { return _minOrderQuantity; }
    }

    private string _lastModifiedBy = string.Empty;
    public string LastModifiedBy
    {
      get { return _lastModifiedBy; }
    }

    /// <summary>
    /// Constructed with EmptyIsMin false. FetchObject passes this same setting to GetSmartDate, so
    /// a null Last_Modified_Date follows the same empty-date convention.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(false);

    public DateTime LastModifiedDate
    {
      get { return _lastModifiedDate.Date; }
    }

    public string LastModifiedDateString
    {
      get { return _lastModifiedDate.Text; }
    }

    /// <summary>
    /// These three child lists stay null until FetchChildren assigns them, and only a fetch
    /// replaces them.
    /// </summary>
    private CatalogDataLookup _data;
    public CatalogDataLookup Data
    {
      get { return _data; }
    }

    private CatalogAssociationLookup _associations;
    public CatalogAssociationLookup Associations
    {
      get { return _associations; }
    }

    private CatalogPromotionLookup _promotions;
    public CatalogPromotionLookup Promotions
    {
      get { return _promotions; }
    }
    #endregion

    #region Factory Methods
    /// <summary>
    /// The base class uses this value as the object's identity.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseId;
    }

    /// <summary>
    /// Private, so instances come only from the factory methods by way of the data portal.
    /// </summary>
    private CatalogItem() { }

    /// <summary>
    /// A nonzero locationid sends this to GetCatalog. With locationid 0 and a catalogid above 0, it
    /// takes the same path as GetCatalogItemById.
    /// </summary>
    public static CatalogItem GetCatalogItem(int catalogid, int locationid)
    {
      return DataPortal.Fetch<CatalogItem>(new Criteria(catalogid, locationid, "", "", "", ""));
    }

    /// <summary>
    /// Catalogid is 0 here, so ExecuteFetch always uses GetCatalog and matches on location plus the
    /// text keys.
    /// </summary>
    public static CatalogItem GetCatalogItem(int locationid, string pricebook, string oemvendornumber, string partnumber, string oemdivision)
    {
      return DataPortal.Fetch<CatalogItem>(new Criteria(0, locationid, pricebook, oemvendornumber, partnumber, oemdivision));
    }

    /// <summary>
    /// Locationid 0 sends a positive catalogid to GetCatalogById. A catalogid of 0 or less falls
    /// through to GetCatalog with every text key empty.
    /// </summary>
    public static CatalogItem GetCatalogItemById(int catalogid)
    {
      return DataPortal.Fetch<CatalogItem>(new Criteria(catalogid, 0, "", "", "", ""));
    }

    /// <summary>
    /// Unlike the Get methods, this loads no item and returns only the ID set by ExistsCatalog.
    /// </summary>
    public static int Exists(int locationid, string pricebook, string oemvendornumber, string partnumber, string oemdivision)
    {
      // DataPortal.Execute returns the command after DataPortal_Execute has run, so the ID is read
      // from the returned object, not from the one passed in.
      var cmd = DataPortal.Execute(new ExistsCommand(locationid, pricebook, oemvendornumber, partnumber, oemdivision));
      return cmd.Catalog_ID;
    }

    /// <summary>
    /// The data portal calls this with the Criteria built by a factory method. The connection stays
    /// open while every result set, including the child sets, is read.
    /// </summary>
    private void DataPortal_Fetch(Criteria criteria)
    {
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
    }

    private void ExecuteFetch(SqlConnection cn, Criteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        // Example: Criteria(57, 0, ...) uses GetCatalogById, while Criteria(57, 3, ...) or
        // Criteria(0, 0, ...) uses GetCatalog with all six values.
        if (criteria.Catalogid > 0 && criteria.Locationid == 0)
        {
          cm.CommandText = "GetCatalogById";
          cm.Parameters.AddWithValue("Catalog_ID", criteria.Catalogid);
        }
        else
        {
          cm.CommandText = "GetCatalog";
          cm.Parameters.AddWithValue("@PriceBook", criteria.Pricebook);
          cm.Parameters.AddWithValue("Catalog_ID", criteria.Catalogid);
          cm.Parameters.AddWithValue("@Location_ID", criteria.Locationid);
          cm.Parameters.AddWithValue("@OEMVendorNumber", criteria.Oemvendornumber);
          cm.Parameters.AddWithValue("@PartNumber", criteria.Partnumber);
          cm.Parameters.AddWithValue("@OEMVendorDivision", criteria.Oemvendordivision);
        }
        // One reader serves every result set, so FetchObject must run before FetchChildren, which
        // moves the reader forward.
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          FetchObject(dr);
          FetchChildren(dr);
        }
      }
    }

    private void FetchObject(SafeDataReader dr)
    {
      // If there is no first row, the fields keep their initial values, and FetchChildren still
      // reads the following result sets.
      if (!dr.Read()) return;
      _databaseId = dr.GetInt32("Database_ID");
      _locationId = dr.GetInt32("Location_ID");
      _catalogNumber = dr.GetInt32("CatalogNumber");
      _partNumber = dr.GetString("Part_Number");
      _oEMVendorNumber = dr.GetString("OEM_Vendor");
      _oEMVendorId = dr.GetInt32("OEMVendor_ID");
      _priceBook = dr.GetString("PriceBook");
      _priceBookId = dr.GetInt32("Pricebook_ID");
      _oEMVendorDivision = dr.GetString("OEM_Division");
      _processTimeStamp = dr.GetInt32("ProcessTimeStamp");
      _description = dr.GetString("Description");
      _sku = dr.GetString("SKU");
      _upc = dr.GetString("UPC");
      _pCorePartNumber = dr.GetString("Core_Part_Number");
      _serialFlag = dr.GetBoolean("Serialized");
      _height = dr.GetString("Height");
      _length = dr.GetString("Length");
      _width = dr.GetString("Width");
      _weight = dr.GetString("Weight");
      _insideDiameter = dr.GetString("Inside_Diameter");
      _outsideDiameter = dr.GetString("Outside_Diameter");
      _costPCore = dr.GetDecimal("CostPCore");
      _costTotal = dr.GetDecimal("CostTotal");
      _costSCore = dr.GetDecimal("CostSCore");
      _listPCore = dr.GetDecimal("ListPCore");
      _listTotal = dr.GetDecimal("ListTotal");
      _listSCore = dr.GetDecimal("ListSCore");
      _tradePCore = dr.GetDecimal("TradePCore");
      _tradeTotal = dr.GetDecimal("TradeTotal");
      _tradeSCore = dr.GetDecimal("TradeSCore");
      _special1PCore = dr.GetDecimal("Special1PCore");
      _special1Total = dr.GetDecimal("Special1Total");
      _special1SCore = dr.GetDecimal("Special1SCore");
      _special2PCore = dr.GetDecimal("Special2PCore");
      _special2Total = dr.GetDecimal("Special2Total");
      _special2SCore = dr.GetDecimal("Special2SCore");
      _special3PCore = dr.GetDecimal("Special3PCore");
      _special3Total = dr.GetDecimal("Special3Total");
      _special3SCore = dr.GetDecimal("Special3SCore");
      _hasAssociations = dr.GetBoolean("HasAssociations");
      _setMultiple = dr.GetDecimal("SetMultiple");
      _packageMultiple = dr.GetDecimal("PackageMultiple");
      _purchaseUoM = dr.GetString("PurchaseUoM");
      _numOfPricingUnitsIncludedInCost = dr.GetDecimal("NumOfPricingUnitsIncludedInCost");
      _minOrderQuantity = dr.GetDecimal("MinOrderQuantity");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // Passing EmptyIsMin keeps the field's own empty-date setting when the column is null.
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    /// <summary>
    /// Takes the second, third and fourth result sets in the order data, promotions, associations.
    /// The stored procedure must return them in this order, or each list reads another list's rows.
    /// </summary>
    private void FetchChildren(SafeDataReader dr)
    {
      // Moves past any further rows of the main result set, since only the first row was read.
      dr.NextResult();
      _data = CatalogDataLookup.GetCatalogDataLookup(dr);

      dr.NextResult();
      _promotions = CatalogPromotionLookup.GetCatalogPromotionLookup(dr);

      dr.NextResult();
      _associations = CatalogAssociationLookup.GetCatalogAssociationLookup(dr);
    }
    #endregion
  }
}
