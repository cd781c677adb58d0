using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
#if !SILVERLIGHT
using System.Data.SqlTypes;
#endif
namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class CSPS_ShipmentDetail : BusinessBase<CSPS_ShipmentDetail>
  {
		#region BusinessBase
    private int _id;

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { return _id; }
      set 
      { 
        _id = value; 
      }
    }

    protected override object GetIdValue()
    {
      return _id;
    }
    #endregion

    #region Properties
    
    private string _customerOrderNumber = String.Empty;
    public string CustomerOrderNumber
    {
      get { return _customerOrderNumber; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_customerOrderNumber.Equals(value))
        {
          _customerOrderNumber = value; 
          PropertyHasChanged("CustomerOrderNumber");
        }
      }
    }

    private int _retailCode = 0;
    public int RetailCode
    {
      get { return _retailCode; }
      set 
      {
        if (!_retailCode.Equals(value))
        {
          _retailCode = value; 
          PropertyHasChanged("RetailCode");
        }
      }
    }

    private int _orderNumber = 0;
    public int OrderNumber
    {
      get { return _orderNumber; }
      set 
      {
        if (!_orderNumber.Equals(value))
        {
          _orderNumber = value; 
          PropertyHasChanged("OrderNumber");
        }
      }
    }

    private int _orderLine = 0;
    public int OrderLine
    {
      get { return _orderLine; }
      set 
      {
        if (!_orderLine.Equals(value))
        {
          _orderLine = value; 
          PropertyHasChanged("OrderLine");
        }
      }
    }

    private int _orderSubLine = 0;
    public int OrderSubLine
    {
      get { return _orderSubLine; }
      set 
      {
        if (!_orderSubLine.Equals(value))
        {
          _orderSubLine = value; 
          PropertyHasChanged("OrderSubLine");
        }
      }
    }

    private string _dfs = String.Empty;
    public string Dfs
    {
      get { return _dfs; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_dfs.Equals(value))
        {
          _dfs = value; 
          PropertyHasChanged("Dfs");
        }
      }
    }

    private int _orderType = 0;
    public int OrderType
    {
      get { return _orderType; }
      set 
      {
        if (!_orderType.Equals(value))
        {
          _orderType = value; 
          PropertyHasChanged("OrderType");
        }
      }
    }

    private SmartDate _orderDate = new SmartDate(false);
    public DateTime OrderDate
    {
      get { return _orderDate.Date; }
    }

    public string OrderDateString
    {
      get { return _orderDate.Text; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_orderDate.Equals(value))
        {
          _orderDate.Text = value; 
          PropertyHasChanged("OrderDateString");
        }
      }
    }

    private int _linesOrdered = 0;
    public int LinesOrdered
    {
      get { return _linesOrdered; }
      set 
      {
        if (!_linesOrdered.Equals(value))
        {
          _linesOrdered = value; 
          PropertyHasChanged("LinesOrdered");
        }
      }
    }

    private string _part = String.Empty;
    public string Part
    {
      get { return _part; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_part.Equals(value))
        {
          _part = value; 
          PropertyHasChanged("Part");
        }
      }
    }

    private string _partDescription = String.Empty;
    public string PartDescription
    {
      get { return _partDescription; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_partDescription.Equals(value))
        {
          _partDescription = value; 
          PropertyHasChanged("PartDescription");
        }
      }
    }

    private string _substitutedPart = String.Empty;
    public string SubstitutedPart
    {
      get { return _substitutedPart; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_substitutedPart.Equals(value))
        {
          _substitutedPart = value; 
          PropertyHasChanged("SubstitutedPart");
        }
      }
    }

    private int _packQty = 0;
    public int PackQty
    {
      get { return _packQty; }
      set 
      {
        if (!_packQty.Equals(value))
        {
          _packQty = value; 
          PropertyHasChanged("PackQty");
        }
      }
    }

    private int _orderedQty = 0;
    public int OrderedQty
    {
      get { return _orderedQty; }
      set 
      {
        if (!_orderedQty.Equals(value))
        {
          _orderedQty = value; 
          PropertyHasChanged("OrderedQty");
        }
      }
    }

    private int _deliveredQty = 0;
    public int DeliveredQty
    {
      get { return _deliveredQty; }
      set 
      {
        if (!_deliveredQty.Equals(value))
        {
          _deliveredQty = value; 
          PropertyHasChanged("DeliveredQty");
        }
      }
    }

    private bool _packSeparate = false;
    public bool PackSeparate
    {
      get { return _packSeparate; }
      set 
      {
        if (!_packSeparate.Equals(value))
        {
          _packSeparate = value; 
          PropertyHasChanged("PackSeparate");
        }
      }
    }

    private string _binLocation = String.Empty;
    public string BinLocation
    {
      get { return _binLocation; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_binLocation.Equals(value))
        {
          _binLocation = value; 
          PropertyHasChanged("BinLocation");
        }
      }
    }

    private decimal _netValue = 0;
    public decimal NetValue
    {
      get { return _netValue; }
      set 
      {
        if (!_netValue.Equals(value))
        {
          _netValue = value; 
          PropertyHasChanged("NetValue");
        }
      }
    }

    private string _currency = String.Empty;
    public string Currency
    {
      get { return _currency; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_currency.Equals(value))
        {
          _currency = value; 
          PropertyHasChanged("Currency");
        }
      }
    }

    private int _shippingDepot = 0;
    public int ShippingDepot
    {
      get { return _shippingDepot; }
      set 
      {
        if (!_shippingDepot.Equals(value))
        {
          _shippingDepot = value; 
          PropertyHasChanged("ShippingDepot");
        }
      }
    }

    private string _shippingDepotName = String.Empty;
    public string ShippingDepotName
    {
      get { return _shippingDepotName; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_shippingDepotName.Equals(value))
        {
          _shippingDepotName = value; 
          PropertyHasChanged("ShippingDepotName");
        }
      }
    }

    private int _facingDepot = 0;
    public int FacingDepot
    {
      get { return _facingDepot; }
      set 
      {
        if (!_facingDepot.Equals(value))
        {
          _facingDepot = value; 
          PropertyHasChanged("FacingDepot");
        }
      }
    }

    private string _facingDepotName = String.Empty;
    public string FacingDepotName
    {
      get { return _facingDepotName; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_facingDepotName.Equals(value))
        {
          _facingDepotName = value; 
          PropertyHasChanged("FacingDepotName");
        }
      }
    }

    private SmartDate _shippingDate = new SmartDate(false);
    public DateTime ShippingDate
    {
      get { return _shippingDate.Date; }
    }

    public string ShippingDateString
    {
      get { return _shippingDate.Text; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_shippingDate.Equals(value))
        {
          _shippingDate.Text = value; 
          PropertyHasChanged("ShippingDateString");
        }
      }
    }

    private SmartDate _deliveryDate = new SmartDate(false);
    public DateTime DeliveryDate
    {
      get { return _deliveryDate.Date; }
    }

    public string DeliveryDateString
    {
      get { return _deliveryDate.Text; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_deliveryDate.Equals(value))
        {
          _deliveryDate.Text = value; 
          PropertyHasChanged("DeliveryDateString");
        }
      }
    }

    private string _dispatchingNote = String.Empty;
    public string DispatchingNote
    {
      get { return _dispatchingNote; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_dispatchingNote.Equals(value))
        {
          _dispatchingNote = value; 
          PropertyHasChanged("DispatchingNote");
        }
      }
    }

    private SmartDate _dispatchingNoteDate = new SmartDate(false);
    public DateTime DispatchingNoteDate
    {
      get { return _dispatchingNoteDate.Date; }
    }

    public string DispatchingNoteDateString
    {
      get { return _dispatchingNoteDate.Text; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_dispatchingNoteDate.Equals(value))
        {
          _dispatchingNoteDate.Text = value; 
          PropertyHasChanged("DispatchingNoteDateString");
        }
      }
    }

    private string _tripNumber = String.Empty;
    public string TripNumber
    {
      get { return _tripNumber; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_tripNumber.Equals(value))
        {
          _tripNumber = value; 
          PropertyHasChanged("TripNumber");
        }
      }
    }

    private string _caseNumber = String.Empty;
    public string CaseNumber
    {
      get { return _caseNumber; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_caseNumber.Equals(value))
        {
          _caseNumber = value; 
          PropertyHasChanged("CaseNumber");
        }
      }
    }

    private string _loadNumber = String.Empty;
    public string LoadNumber
    {
      get { return _loadNumber; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_loadNumber.Equals(value))
        {
          _loadNumber = value; 
          PropertyHasChanged("LoadNumber");
        }
      }
    }

    private string _incoTerms = String.Empty;
    public string IncoTerms
    {
      get { return _incoTerms; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_incoTerms.Equals(value))
        {
          _incoTerms = value; 
          PropertyHasChanged("IncoTerms");
        }
      }
    }

    private bool _hazardous = false;
    public bool Hazardous
    {
      get { return _hazardous; }
      set 
      {
        if (!_hazardous.Equals(value))
        {
          _hazardous = value; 
          PropertyHasChanged("Hazardous");
        }
      }
    }

    private string _directIndirect = String.Empty;
    public string DirectIndirect
    {
      get { return _directIndirect; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_directIndirect.Equals(value))
        {
          _directIndirect = value; 
          PropertyHasChanged("DirectIndirect");
        }
      }
    }

    private decimal _caseGrossWeight = 0;
    public decimal CaseGrossWeight
    {
      get { return _caseGrossWeight; }
      set 
      {
        if (!_caseGrossWeight.Equals(value))
        {
          _caseGrossWeight = value; 
          PropertyHasChanged("CaseGrossWeight");
        }
      }
    }

    private decimal _caseNetWeight = 0;
    public decimal CaseNetWeight
    {
      get { return _caseNetWeight; }
      set 
      {
        if (!_caseNetWeight.Equals(value))
        {
          _caseNetWeight = value; 
          PropertyHasChanged("CaseNetWeight");
        }
      }
    }

    private decimal _caseVolume = 0;
    public decimal CaseVolume
    {
      get { return _caseVolume; }
      set 
      {
        if (!_caseVolume.Equals(value))
        {
          _caseVolume = value; 
          PropertyHasChanged("CaseVolume");
        }
      }
    }

    private decimal _caseLength = 0;
    public decimal CaseLength
    {
      get { return _caseLength; }
      set 
      {
        if (!_caseLength.Equals(value))
        {
          _caseLength = value; 
          PropertyHasChanged("CaseLength");
        }
      }
    }

    private decimal _caseWidth = 0;
    public decimal CaseWidth
    {
      get { return _caseWidth; }
      set 
      {
        if (!_caseWidth.Equals(value))
        {
          _caseWidth = value; 
          PropertyHasChanged("CaseWidth");
        }
      }
    }

    private decimal _caseHeight = 0;
    public decimal CaseHeight
    {
      get { return _caseHeight; }
      set 
      {
        if (!_caseHeight.Equals(value))
        {
          _caseHeight = value; 
          PropertyHasChanged("CaseHeight");
        }
      }
    }

    private string _carrierCode = String.Empty;
    public string CarrierCode
    {
      get { return _carrierCode; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_carrierCode.Equals(value))
        {
          _carrierCode = value; 
          PropertyHasChanged("CarrierCode");
        }
      }
    }

    private string _carrierName = String.Empty;
    public string CarrierName
    {
      get { return _carrierName; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_carrierName.Equals(value))
        {
          _carrierName = value; 
          PropertyHasChanged("CarrierName");
        }
      }
    }

    private string _trackingNumber = String.Empty;
    public string TrackingNumber
    {
      get { return _trackingNumber; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_trackingNumber.Equals(value))
        {
          _trackingNumber = value; 
          PropertyHasChanged("TrackingNumber");
        }
      }
    }


    #endregion //Properties

    #region Factory Methods

    private CSPS_ShipmentDetail()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    internal static CSPS_ShipmentDetail NewCSPS_ShipmentDetail()
    {
      return new CSPS_ShipmentDetail();
    }

    internal static CSPS_ShipmentDetail GetCSPS_ShipmentDetail(
      SafeDataReader dr)
    {
      return new CSPS_ShipmentDetail(dr);
    }

    private CSPS_ShipmentDetail(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    /// <summary>
    /// Loads object from database.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      // value properties
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    /// <summary>
    /// Loads the state of the object's properties.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _customerOrderNumber = dr.GetString("CustomerOrderNumber");
      _retailCode = dr.GetInt32("RetailCode");
      _orderNumber = dr.GetInt32("OrderNumber");
      _orderLine = dr.GetInt32("OrderLine");
      _orderSubLine = dr.GetInt32("OrderSubLine");
      _dfs = dr.GetString("DFS");
      _orderType = dr.GetInt32("OrderType");
      _orderDate = dr.GetSmartDate("OrderDate", _orderDate.EmptyIsMin);
      _linesOrdered = dr.GetInt32("LinesOrdered");
      _part = dr.GetString("Part");
      _partDescription = dr.GetString("PartDescription");
      _substitutedPart = dr.GetString("SubstitutedPart");
      _packQty = dr.GetInt32("PackQty");
      _orderedQty = dr.GetInt32("OrderedQty");
      _deliveredQty = dr.GetInt32("DeliveredQty");
      _packSeparate = dr.GetBoolean("PackSeparate");
      _binLocation = dr.GetString("BinLocation");
      _netValue = dr.GetDecimal("NetValue");
      _currency = dr.GetString("Currency");
      _shippingDepot = dr.GetInt32("ShippingDepot");
      _shippingDepotName = dr.GetString("ShippingDepotName");
      _facingDepot = dr.GetInt32("FacingDepot");
      _facingDepotName = dr.GetString("FacingDepotName");
      _shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin);
      _deliveryDate = dr.GetSmartDate("DeliveryDate", _deliveryDate.EmptyIsMin);
      _dispatchingNote = dr.GetString("DispatchingNote");
      _dispatchingNoteDate = dr.GetSmartDate("DispatchingNoteDate", _dispatchingNoteDate.EmptyIsMin);
      _tripNumber = dr.GetString("TripNumber");
      _caseNumber = dr.GetString("CaseNumber");
      _loadNumber = dr.GetString("LoadNumber");
      _incoTerms = dr.GetString("IncoTerms");
      _hazardous = dr.GetBoolean("Hazardous");
      _directIndirect = dr.GetString("DirectIndirect");
      _caseGrossWeight = dr.GetDecimal("CaseGrossWeight");
      _caseNetWeight = dr.GetDecimal("CaseNetWeight");
      _caseVolume = dr.GetDecimal("CaseVolume");
      _caseLength = dr.GetDecimal("CaseLength");
      _caseWidth = dr.GetDecimal("CaseWidth");
      _caseHeight = dr.GetDecimal("CaseHeight");
      _carrierCode = dr.GetString("CarrierCode");
      _carrierName = dr.GetString("CarrierName");
      _trackingNumber = dr.GetString("TrackingNumber");
    }
    
    /// <summary>
    /// Loads the collections and child objects.
    /// </summary>
    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion

    #region Data Access

    /// <summary>
		/// Inserts a new <see cref="CSPS_ShipmentDetail" /> object in the database.
		/// </summary>
	  internal void Insert(SqlConnection cn, CSPS_ShipmentDetails parent)
    {
      if (!IsDirty) return;

      ExecuteInsert(cn, parent);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, CSPS_ShipmentDetails parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddCSPS_ShipmentDetail";
      
        AddInsertParameters(cm, parent);
        
        cm.ExecuteNonQuery();
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, CSPS_ShipmentDetails parent)
    {
      // Add Insert Parameters      
      if (_customerOrderNumber.Length > 0)
        cm.Parameters.AddWithValue("@CustomerOrderNumber", _customerOrderNumber);
      else
        cm.Parameters.AddWithValue("@CustomerOrderNumber", DBNull.Value);
      if (_retailCode != 0)
        cm.Parameters.AddWithValue("@RetailCode", _retailCode);
      else
        cm.Parameters.AddWithValue("@RetailCode", DBNull.Value);
      if (_orderNumber != 0)
        cm.Parameters.AddWithValue("@OrderNumber", _orderNumber);
      else
        cm.Parameters.AddWithValue("@OrderNumber", DBNull.Value);
      if (_orderLine != 0)
        cm.Parameters.AddWithValue("@OrderLine", _orderLine);
      else
        cm.Parameters.AddWithValue("@OrderLine", DBNull.Value);
      if (_orderSubLine != 0)
        cm.Parameters.AddWithValue("@OrderSubLine", _orderSubLine);
      else
        cm.Parameters.AddWithValue("@OrderSubLine", DBNull.Value);
      if (_dfs.Length > 0)
        cm.Parameters.AddWithValue("@DFS", _dfs);
      else
        cm.Parameters.AddWithValue("@DFS", DBNull.Value);
      if (_orderType != 0)
        cm.Parameters.AddWithValue("@OrderType", _orderType);
      else
        cm.Parameters.AddWithValue("@OrderType", DBNull.Value);
      cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
      if (_linesOrdered != 0)
        cm.Parameters.AddWithValue("@LinesOrdered", _linesOrdered);
      else
        cm.Parameters.AddWithValue("@LinesOrdered", DBNull.Value);
      if (_part.Length > 0)
        cm.Parameters.AddWithValue("@Part", _part);
      else
        cm.Parameters.AddWithValue("@Part", DBNull.Value);
      if (_partDescription.Length > 0)
        cm.Parameters.AddWithValue("@PartDescription", _partDescription);
      else
        cm.Parameters.AddWithValue("@PartDescription", DBNull.Value);
      if (_substitutedPart.Length > 0)
        cm.Parameters.AddWithValue("@SubstitutedPart", _substitutedPart);
      else
        cm.Parameters.AddWithValue("@SubstitutedPart", DBNull.Value);
      if (_packQty != 0)
        cm.Parameters.AddWithValue("@PackQty", _packQty);
      else
        cm.Parameters.AddWithValue("@PackQty", DBNull.Value);
      if (_orderedQty != 0)
        cm.Parameters.AddWithValue("@OrderedQty", _orderedQty);
      else
        cm.Parameters.AddWithValue("@OrderedQty", DBNull.Value);
      if (_deliveredQty != 0)
        cm.Parameters.AddWithValue("@DeliveredQty", _deliveredQty);
      else
        cm.Parameters.AddWithValue("@DeliveredQty", DBNull.Value);
      if (_packSeparate)
        cm.Parameters.AddWithValue("@PackSeparate", _packSeparate);
      else
        cm.Parameters.AddWithValue("@PackSeparate", DBNull.Value);
      if (_binLocation.Length > 0)
        cm.Parameters.AddWithValue("@BinLocation", _binLocation);
      else
        cm.Parameters.AddWithValue("@BinLocation", DBNull.Value);
      if (_netValue != 0)
        cm.Parameters.AddWithValue("@NetValue", _netValue);
      else
        cm.Parameters.AddWithValue("@NetValue", DBNull.Value);
      if (_currency.Length > 0)
        cm.Parameters.AddWithValue("@Currency", _currency);
      else
        cm.Parameters.AddWithValue("@Currency", DBNull.Value);
      if (_shippingDepot != 0)
        cm.Parameters.AddWithValue("@ShippingDepot", _shippingDepot);
      else
        cm.Parameters.AddWithValue("@ShippingDepot", DBNull.Value);
      if (_shippingDepotName.Length > 0)
        cm.Parameters.AddWithValue("@ShippingDepotName", _shippingDepotName);
      else
        cm.Parameters.AddWithValue("@ShippingDepotName", DBNull.Value);
      if (_facingDepot != 0)
        cm.Parameters.AddWithValue("@FacingDepot", _facingDepot);
      else
        cm.Parameters.AddWithValue("@FacingDepot", DBNull.Value);
      if (_facingDepotName.Length > 0)
        cm.Parameters.AddWithValue("@FacingDepotName", _facingDepotName);
      else
        cm.Parameters.AddWithValue("@FacingDepotName", DBNull.Value);
      cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
      cm.Parameters.AddWithValue("@DeliveryDate", _deliveryDate.DBValue);
      if (_dispatchingNote.Length > 0)
        cm.Parameters.AddWithValue("@DispatchingNote", _dispatchingNote);
      else
        cm.Parameters.AddWithValue("@DispatchingNote", DBNull.Value);
      cm.Parameters.AddWithValue("@DispatchingNoteDate", _dispatchingNoteDate.DBValue);
      if (_tripNumber.Length > 0)
        cm.Parameters.AddWithValue("@TripNumber", _tripNumber);
      else
        cm.Parameters.AddWithValue("@TripNumber", DBNull.Value);
      if (_caseNumber.Length > 0)
        cm.Parameters.AddWithValue("@CaseNumber", _caseNumber);
      else
        cm.Parameters.AddWithValue("@CaseNumber", DBNull.Value);
      if (_loadNumber.Length > 0)
        cm.Parameters.AddWithValue("@LoadNumber", _loadNumber);
      else
        cm.Parameters.AddWithValue("@LoadNumber", DBNull.Value);
      if (_incoTerms.Length > 0)
        cm.Parameters.AddWithValue("@IncoTerms", _incoTerms);
      else
        cm.Parameters.AddWithValue("@IncoTerms", DBNull.Value);
      if (_hazardous)
        cm.Parameters.AddWithValue("@Hazardous", _hazardous);
      else
        cm.Parameters.AddWithValue("@Hazardous", DBNull.Value);
      if (_directIndirect.Length > 0)
        cm.Parameters.AddWithValue("@DirectIndirect", _directIndirect);
      else
        cm.Parameters.AddWithValue("@DirectIndirect", DBNull.Value);
      if (_caseGrossWeight != 0)
        cm.Parameters.AddWithValue("@CaseGrossWeight", _caseGrossWeight);
      else
        cm.Parameters.AddWithValue("@CaseGrossWeight", DBNull.Value);
      if (_caseNetWeight != 0)
        cm.Parameters.AddWithValue("@CaseNetWeight", _caseNetWeight);
      else
        cm.Parameters.AddWithValue("@CaseNetWeight", DBNull.Value);
      if (_caseVolume != 0)
        cm.Parameters.AddWithValue("@CaseVolume", _caseVolume);
      else
        cm.Parameters.AddWithValue("@CaseVolume", DBNull.Value);
      if (_caseLength != 0)
        cm.Parameters.AddWithValue("@CaseLength", _caseLength);
      else
        cm.Parameters.AddWithValue("@CaseLength", DBNull.Value);
      if (_caseWidth != 0)
        cm.Parameters.AddWithValue("@CaseWidth", _caseWidth);
      else
        cm.Parameters.AddWithValue("@CaseWidth", DBNull.Value);
      if (_caseHeight != 0)
        cm.Parameters.AddWithValue("@CaseHeight", _caseHeight);
      else
        cm.Parameters.AddWithValue("@CaseHeight", DBNull.Value);
      if (_carrierCode.Length > 0)
        cm.Parameters.AddWithValue("@CarrierCode", _carrierCode);
      else
        cm.Parameters.AddWithValue("@CarrierCode", DBNull.Value);
      if (_carrierName.Length > 0)
        cm.Parameters.AddWithValue("@CarrierName", _carrierName);
      else
        cm.Parameters.AddWithValue("@CarrierName", DBNull.Value);
      if (_trackingNumber.Length > 0)
        cm.Parameters.AddWithValue("@TrackingNumber", _trackingNumber);
      else
        cm.Parameters.AddWithValue("@TrackingNumber", DBNull.Value);
      
      cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Updates in the database all changes made to the <see cref="CSPS_ShipmentDetail"/> object.
    /// </summary>
	  internal void Update(SqlConnection cn, CSPS_ShipmentDetails parent)
    {
      if (!IsDirty) return;

      if (base.IsDirty)
      {
        ExecuteUpdate(cn, parent);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn, CSPS_ShipmentDetails parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateCSPS_ShipmentDetail";

        AddUpdateParameters(cm, parent);
        
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, CSPS_ShipmentDetails parent)
    {
      cm.Parameters.AddWithValue("@ID", _id);
      // Add Update Parameters
      if (_customerOrderNumber.Length > 0)
        cm.Parameters.AddWithValue("@CustomerOrderNumber", _customerOrderNumber);
      else
        cm.Parameters.AddWithValue("@CustomerOrderNumber", DBNull.Value);
      if (_retailCode != 0)
        cm.Parameters.AddWithValue("@RetailCode", _retailCode);
      else
        cm.Parameters.AddWithValue("@RetailCode", DBNull.Value);
      if (_orderNumber != 0)
        cm.Parameters.AddWithValue("@OrderNumber", _orderNumber);
      else
        cm.Parameters.AddWithValue("@OrderNumber", DBNull.Value);
      if (_orderLine != 0)
        cm.Parameters.AddWithValue("@OrderLine", _orderLine);
      else
        cm.Parameters.AddWithValue("@OrderLine", DBNull.Value);
      if (_orderSubLine != 0)
        cm.Parameters.AddWithValue("@OrderSubLine", _orderSubLine);
      else
        cm.Parameters.AddWithValue("@OrderSubLine", DBNull.Value);
      if (_dfs.Length > 0)
        cm.Parameters.AddWithValue("@DFS", _dfs);
      else
        cm.Parameters.AddWithValue("@DFS", DBNull.Value);
      if (_orderType != 0)
        cm.Parameters.AddWithValue("@OrderType", _orderType);
      else
        cm.Parameters.AddWithValue("@OrderType", DBNull.Value);
      cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
      if (_linesOrdered != 0)
        cm.Parameters.AddWithValue("@LinesOrdered", _linesOrdered);
      else
        cm.Parameters.AddWithValue("@LinesOrdered", DBNull.Value);
      if (_part.Length > 0)
        cm.Parameters.AddWithValue("@Part", _part);
      else
        cm.Parameters.AddWithValue("@Part", DBNull.Value);
      if (_partDescription.Length > 0)
        cm.Parameters.AddWithValue("@PartDescription", _partDescription);
      else
        cm.Parameters.AddWithValue("@PartDescription", DBNull.Value);
      if (_substitutedPart.Length > 0)
        cm.Parameters.AddWithValue("@SubstitutedPart", _substitutedPart);
      else
        cm.Parameters.AddWithValue("@SubstitutedPart", DBNull.Value);
      if (_packQty != 0)
        cm.Parameters.AddWithValue("@PackQty", _packQty);
      else
        cm.Parameters.AddWithValue("@PackQty", DBNull.Value);
      if (_orderedQty != 0)
        cm.Parameters.AddWithValue("@OrderedQty", _orderedQty);
      else
        cm.Parameters.AddWithValue("@OrderedQty", DBNull.Value);
      if (_deliveredQty != 0)
        cm.Parameters.AddWithValue("@DeliveredQty", _deliveredQty);
      else
        cm.Parameters.AddWithValue("@DeliveredQty", DBNull.Value);
      if (_packSeparate)
        cm.Parameters.AddWithValue("@PackSeparate", _packSeparate);
      else
        cm.Parameters.AddWithValue("@PackSeparate", DBNull.Value);
      if (_binLocation.Length > 0)
        cm.Parameters.AddWithValue("@BinLocation", _binLocation);
      else
        cm.Parameters.AddWithValue("@BinLocation", DBNull.Value);
      if (_netValue != 0)
        cm.Parameters.AddWithValue("@NetValue", _netValue);
      else
        cm.Parameters.AddWithValue("@NetValue", DBNull.Value);
      if (_currency.Length > 0)
        cm.Parameters.AddWithValue("@Currency", _currency);
      else
        cm.Parameters.AddWithValue("@Currency", DBNull.Value);
      if (_shippingDepot != 0)
        cm.Parameters.AddWithValue("@ShippingDepot", _shippingDepot);
      else
        cm.Parameters.AddWithValue("@ShippingDepot", DBNull.Value);
      if (_shippingDepotName.Length > 0)
        cm.Parameters.AddWithValue("@ShippingDepotName", _shippingDepotName);
      else
        cm.Parameters.AddWithValue("@ShippingDepotName", DBNull.Value);
      if (_facingDepot != 0)
        cm.Parameters.AddWithValue("@FacingDepot", _facingDepot);
      else
        cm.Parameters.AddWithValue("@FacingDepot", DBNull.Value);
      if (_facingDepotName.Length > 0)
        cm.Parameters.AddWithValue("@FacingDepotName", _facingDepotName);
      else
        cm.Parameters.AddWithValue("@FacingDepotName", DBNull.Value);
      cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
      cm.Parameters.AddWithValue("@DeliveryDate", _deliveryDate.DBValue);
      if (_dispatchingNote.Length > 0)
        cm.Parameters.AddWithValue("@DispatchingNote", _dispatchingNote);
      else
        cm.Parameters.AddWithValue("@DispatchingNote", DBNull.Value);
      cm.Parameters.AddWithValue("@DispatchingNoteDate", _dispatchingNoteDate.DBValue);
      if (_tripNumber.Length > 0)
        cm.Parameters.AddWithValue("@TripNumber", _tripNumber);
      else
        cm.Parameters.AddWithValue("@TripNumber", DBNull.Value);
      if (_caseNumber.Length > 0)
        cm.Parameters.AddWithValue("@CaseNumber", _caseNumber);
      else
        cm.Parameters.AddWithValue("@CaseNumber", DBNull.Value);
      if (_loadNumber.Length > 0)
        cm.Parameters.AddWithValue("@LoadNumber", _loadNumber);
      else
        cm.Parameters.AddWithValue("@LoadNumber", DBNull.Value);
      if (_incoTerms.Length > 0)
        cm.Parameters.AddWithValue("@IncoTerms", _incoTerms);
      else
        cm.Parameters.AddWithValue("@IncoTerms", DBNull.Value);
      if (_hazardous)
        cm.Parameters.AddWithValue("@Hazardous", _hazardous);
      else
        cm.Parameters.AddWithValue("@Hazardous", DBNull.Value);
      if (_directIndirect.Length > 0)
        cm.Parameters.AddWithValue("@DirectIndirect", _directIndirect);
      else
        cm.Parameters.AddWithValue("@DirectIndirect", DBNull.Value);
      if (_caseGrossWeight != 0)
        cm.Parameters.AddWithValue("@CaseGrossWeight", _caseGrossWeight);
      else
        cm.Parameters.AddWithValue("@CaseGrossWeight", DBNull.Value);
      if (_caseNetWeight != 0)
        cm.Parameters.AddWithValue("@CaseNetWeight", _caseNetWeight);
      else
        cm.Parameters.AddWithValue("@CaseNetWeight", DBNull.Value);
      if (_caseVolume != 0)
        cm.Parameters.AddWithValue("@CaseVolume", _caseVolume);
      else
        cm.Parameters.AddWithValue("@CaseVolume", DBNull.Value);
      if (_caseLength != 0)
        cm.Parameters.AddWithValue("@CaseLength", _caseLength);
      else
        cm.Parameters.AddWithValue("@CaseLength", DBNull.Value);
      if (_caseWidth != 0)
        cm.Parameters.AddWithValue("@CaseWidth", _caseWidth);
      else
        cm.Parameters.AddWithValue("@CaseWidth", DBNull.Value);
      if (_caseHeight != 0)
        cm.Parameters.AddWithValue("@CaseHeight", _caseHeight);
      else
        cm.Parameters.AddWithValue("@CaseHeight", DBNull.Value);
      if (_carrierCode.Length > 0)
        cm.Parameters.AddWithValue("@CarrierCode", _carrierCode);
      else
        cm.Parameters.AddWithValue("@CarrierCode", DBNull.Value);
      if (_carrierName.Length > 0)
        cm.Parameters.AddWithValue("@CarrierName", _carrierName);
      else
        cm.Parameters.AddWithValue("@CarrierName", DBNull.Value);
      if (_trackingNumber.Length > 0)
        cm.Parameters.AddWithValue("@TrackingNumber", _trackingNumber);
      else
        cm.Parameters.AddWithValue("@TrackingNumber", DBNull.Value);
    }
    
    private void UpdateChildren(SqlConnection cn)
    {
    }

    /// <summary>
    /// Self deletes the <see cref="CSPS_ShipmentDetail"/> object from database.
    /// </summary>
	  internal void DeleteSelf(SqlConnection cn)
    {
      if (!IsDirty) return;

      if (IsNew) return;

      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteCSPS_ShipmentDetail";
        cm.Parameters.AddWithValue("@ID", _id);

        cm.ExecuteNonQuery();
      }
    }
    #endregion

    #region Rules

    #region Common Rules

    private void AddCommonRules()
    {
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("CustomerOrderNumber", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("Dfs", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("Part", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("PartDescription", 100));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("SubstitutedPart", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("BinLocation", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("Currency", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("ShippingDepotName", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("FacingDepotName", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("IncoTerms", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("DirectIndirect", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("CarrierCode", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("CarrierName", 50));
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("TrackingNumber", 50));
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    #endregion

    #region Custom Rules

    private void AddCustomRules()
    {
    }
    
    #endregion
#endregion

  }
}
