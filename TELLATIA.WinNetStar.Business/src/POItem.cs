/*
 * Holds one purchase-order header row as a read-only CSLA object filled from a data reader. A list
 * calls the internal GetPOItem factory, whose constructor runs Fetch to copy columns into private
 * fields; the properties then only expose those fields. Columns read inside try blocks are
 * optional, so the same class can be filled from procedures that return different column sets.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class POItem : Csla.ReadOnlyBase<POItem>
  {
    #region Attributes & Properties

    private int _company_id = 0;
    private string _company_name = string.Empty;
    private string _location_name = string.Empty;
    private int _locationId = 0;
    private int _documentID = 0;
    private int _documentreferenceid = 0;
    private int _purchaseOrderID = 0;
    /// <summary>
    /// Dates start empty with emptyIsMin false, so an unset date reads as DateTime.MaxValue from
    /// its Date property and as an empty string from its matching String property.
    /// </summary>
    private Csla.SmartDate _postedDate = new Csla.SmartDate(false);
    private bool _readOnly = false;
    private bool _isVoided = false;
    private Csla.SmartDate _documentDate = new Csla.SmartDate(false);
    private string _pOStatus = string.Empty;
    private decimal _pOAmount = 0;
    private string _pOSupplierName = string.Empty;
    private string _pOShipToName = string.Empty;
    private Csla.SmartDate _pOExpectedDeliveryDate = new Csla.SmartDate(false);
    private string _pOSupplierMessage = string.Empty;
    private string _pOMemo = string.Empty;
    private Csla.SmartDate _pOApprovalDate = new Csla.SmartDate(false);
    private string _pOApprovedBy = string.Empty;
    private bool _pOApproved;
    private decimal _pOOpenAmount = 0;
    private Csla.SmartDate _exportDate = new Csla.SmartDate(false);
    private Csla.SmartDate _transmitDate = new Csla.SmartDate(false);
    private string _supplierPONumber = string.Empty;
    private int _pOSupplierId = 0;
    private string _pOShippingMethod = string.Empty;
    private string _pOCreatedBy = string.Empty;
    private string _voidReason = string.Empty;
    private string _voidMemo = string.Empty;
    /// <summary>
    /// Unlike the other strings this has no initializer, so it stays null when the POPrefix column
    /// is missing.
    /// </summary>
    private string _poPrefix;
    private string _poSuffix = "";
    private int _lineCount = 0;
    private bool _isSelected = false;

      public string POShippingMethod
      {
          get { return _pOShippingMethod; }
      }
      public string POCreatedBy
      {
          get { return _pOCreatedBy; }
      }


      public string VoidReason
    {
      get { return _voidReason; }
    }

    public string VoidMemo
    {
      get { return _voidMemo; }
    }
    public string POPrefix
    {
      get { return _poPrefix; }
    }

    public string POSuffix
    {
      get { return _poSuffix; }
    }

    public int LineCount
    {
      get { return _lineCount; }
    }

    /// <summary>
    /// The only settable property; it is never read from the reader and its setter raises no change
    /// notification.
    /// </summary>
    public bool IsSelected
    {
      get { return _isSelected; }
      set { _isSelected = value; }
    }

    public int Company_ID
    {
      get { return _company_id; }
    }

    public string Company_Name
    {
      get { return _company_name; }
    }

    public string Location_Name
    {
        get { return _location_name; }
    }

    public int LocationId
    {
      get { return _locationId; }
    }

    public int DocumentID
    {
      get { return _documentID; }
    }

    public int DocumentReferenceID
    {
      get { return _documentreferenceid; }
    }

    /// <summary>
    /// Marks PurchaseOrderID as the primary key and identity column for designers that bind to data
    /// objects.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int PurchaseOrderID
    {
      get { return _purchaseOrderID; }
    }
    
    public DateTime PostedDate
    {
      get { return _postedDate.Date; }
    }

    public string PostedDateString
    {
      // SmartDate.Text is empty for an empty date, so this string form returns an empty string for
      // an unset date instead of DateTime.MaxValue.
      get { return _postedDate.Text; }
    }

    public bool ReadOnly
    {
      get { return _readOnly; }
    }

    public bool IsVoided
    {
      get { return _isVoided; }
    }

    public DateTime DocumentDate
    {
      get { return _documentDate.Date; }
    }

    public string DocumentDateString
    {
      get { return _documentDate.Text; }
    }

    public string POStatus
    {
      get { return _pOStatus; }
    }

    public decimal POAmount
    {
      get { return _pOAmount; }
    }

    public string POSupplierName
    {
      get { return _pOSupplierName; }
    }

    public string POShipToName
    {
      get { return _pOShipToName; }
    }

    public DateTime POExpectedDeliveryDate
    {
      get { return _pOExpectedDeliveryDate.Date; }
    }

    public string POExpectedDeliveryDateString
    {
      get { return _pOExpectedDeliveryDate.Text; }
    }
    public string POSupplierMessage
    {
      get { return _pOSupplierMessage; }
    }

    public string POMemo
    {
      get { return _pOMemo; }
    }

    public DateTime POApprovalDate
    {
      get { return _pOApprovalDate.Date; }
    }

    public string POApprovalDateString
    {
      get { return _pOApprovalDate.Text; }
    }

    public string POApprovedBy
    {
      get { return _pOApprovedBy; }
    }

    public bool POApproved
    {
      get { return _pOApproved; }
    }

    public decimal POOpenAmount
    {
      get { return _pOOpenAmount; }
    }


    public DateTime ExportDate
    {
      get { return _exportDate.Date; }
    }

    public string ExportDateString
    {
      get { return _exportDate.Text; }
    }

    public DateTime TransmitDate
    {
      get { return _transmitDate.Date; }
    }

    public string TransmitDateString
    {
      get { return _transmitDate.Text; }
    }

    public string SupplierPONumber
    {
      get { return _supplierPONumber; }
    }

    public int POSupplierID
    {
      get { return _pOSupplierId; }
    }

    #endregion //Attributes & Properties

    #region Business Methods

    /// <summary>
    /// CSLA uses this value for object identity, so two items with the same PurchaseOrderID compare
    /// equal.
    /// </summary>
    protected override object GetIdValue()
    {
      return _purchaseOrderID;
    }

    #endregion //Business Methods

    #region Factory Methods

    /// <summary>
    /// Internal factory, so only code in this assembly, such as POList, creates items, each from
    /// the reader's current row.
    /// </summary>
    internal static POItem GetPOItem(Csla.Data.SafeDataReader dr)
    {
      return new POItem(dr);
    }
    #endregion //Factory Methods

    #region Constructors

    private POItem(Csla.Data.SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion //Constructors

    #region Data Access Methods

    #region Fetch

    /// <summary>
    /// Copies the row's fields and then its children; FetchChildren is empty, so only FetchObject
    /// has any effect.
    /// </summary>
    private void Fetch(Csla.Data.SafeDataReader dr)
    {
      FetchObject(dr);
      FetchChildren(dr);
    }

    private void FetchObject(Csla.Data.SafeDataReader dr)
    {
      // SafeDataReader turns database nulls into empty strings, zero and false, so these required
      // reads only throw when a column name is absent from the result set.
      _company_id = dr.GetInt32("Company_ID");
      _company_name = dr.GetString("Company_Name");
      _location_name = dr.GetString("Location_Name");
      _locationId = dr.GetInt32("Location_ID");
      _documentID = dr.GetInt32("DocumentID");
      _documentreferenceid = dr.GetInt32("DocumentReferenceID");
      _purchaseOrderID = dr.GetInt32("PurchaseOrderID");
      // Passing the field's own EmptyIsMin keeps the MaxValue convention for null dates read from
      // the database.
      _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
      _readOnly = dr.GetBoolean("ReadOnly");
      _isVoided = dr.GetBoolean("IsVoided");
      _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
      _pOStatus = dr.GetString("POStatus");
      _pOAmount = dr.GetDecimal("POAmount");
      _pOSupplierName = dr.GetString("POSupplierName");
      _pOShipToName = dr.GetString("POShipToName");
      _pOExpectedDeliveryDate = dr.GetSmartDate("POExpectedDeliveryDate", _pOExpectedDeliveryDate.EmptyIsMin);
      _pOSupplierMessage = dr.GetString("POSupplierMessage");
      _pOMemo = dr.GetString("POMemo");
      _pOApprovalDate = dr.GetSmartDate("POApprovalDate", _pOApprovalDate.EmptyIsMin);
      _pOApprovedBy = dr.GetString("POApprovedBy");
      _pOApproved = dr.GetBoolean("POApproved");
      _pOOpenAmount = dr.GetDecimal("POOpenAmount");
      _exportDate = dr.GetSmartDate("ExportDate", _exportDate.EmptyIsMin);
      _transmitDate = dr.GetSmartDate("TransmitDate", _transmitDate.EmptyIsMin);
      //not all sprocs get this data
      try { _supplierPONumber = dr.GetString("SupplierPONumber"); } catch { }
      // Each optional read catches any exception and leaves the field at its default, so a result
      // set without SupplierPONumber, POSupplierID, POShippingMethod or POCreatedBy still loads;
      // for example, a missing POSupplierID keeps 0.
      try { _pOSupplierId = dr.GetInt32("POSupplierID"); } catch { }
      try { _pOShippingMethod = dr.GetString("POShippingMethod"); } catch { }
      try { _pOCreatedBy = dr.GetString("POCreatedBy"); } catch { }
        // VoidReason and VoidMemo share one try, so if VoidReason is absent neither is read, while
        // a VoidReason already read is kept even if reading VoidMemo then fails.
        try
      {
        _voidReason = dr.GetString("VoidReason");
        _voidMemo = dr.GetString("VoidMemo");
      }
      catch
      {
      }
      // A missing POPrefix column leaves the prefix null because this catch assigns nothing.
      try { _poPrefix = dr.GetString("POPrefix"); } catch { }
      // The catch resets the suffix to an empty string, so a missing column yields an empty suffix
      // rather than null.
      try { _poSuffix = dr.GetString("POSuffix"); }
      catch { _poSuffix = ""; }
      // LineCount likewise falls back to 0 when the column is absent.
      try { _lineCount = dr.GetInt32("LineCount"); }
      catch { _lineCount = 0; }
    }

    /// <summary>
    /// Empty hook; an item has no child objects to load.
    /// </summary>
    private void FetchChildren(Csla.Data.SafeDataReader dr)
    {
    }
    #endregion //Fetch

    #endregion //Data Access Methods
  }
}
