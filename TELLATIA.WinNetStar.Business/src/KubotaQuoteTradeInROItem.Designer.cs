using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteTradeInROItem : ReadOnlyBase<KubotaQuoteTradeInROItem>
  {
    #region Fields

    private int _id;
    private int _ikqQuoteID;
    private string _modelYear = string.Empty;
    private string _model = string.Empty;
    private string _serialNumber = string.Empty;
    private int _hours;
    private decimal _value;
    private decimal _lienAmount;
    private string _comment1 = string.Empty;
    private string _comment2 = string.Empty;
    private string _manufacturer = string.Empty;

    #endregion

    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { CanReadProperty("Id", true); return this._id; }
    }

    public int IkqQuoteID
    {
      get { CanReadProperty("IkqQuoteID", true); return this._ikqQuoteID; }
    }

    public string ModelYear
    {
      get { CanReadProperty("ModelYear", true); return this._modelYear; }
    }

    public string Model
    {
      get { CanReadProperty("Model", true); return this._model; }
    }

    public string SerialNumber
    {
      get { CanReadProperty("SerialNumber", true); return this._serialNumber; }
    }

    public int Hours
    {
      get { CanReadProperty("Hours", true); return this._hours; }
    }

    public decimal Value
    {
      get { CanReadProperty("Value", true); return this._value; }
    }

    public decimal LienAmount
    {
      get { CanReadProperty("LienAmount", true); return this._lienAmount; }
    }

    public string Comment1
    {
      get { CanReadProperty("Comment1", true); return this._comment1; }
    }

    public string Comment2
    {
      get { CanReadProperty("Comment2", true); return this._comment2; }
    }

    public string Manufacturer
    {
      get { CanReadProperty("Manufacturer", true); return this._manufacturer; }
    }

    protected override object GetIdValue()
    {
      return this._id;
    }

    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    internal static KubotaQuoteTradeInROItem GetKubotaQuoteTradeInROItem(SafeDataReader dr)
    {
      return new KubotaQuoteTradeInROItem(dr);
    }

    #endregion

    #region Constructor

    private KubotaQuoteTradeInROItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      this.FetchObject(dr); // only fetching single object, no children
      this.FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _ikqQuoteID = dr.GetInt32("IkqQuoteID");
      _modelYear = dr.GetString("ModelYear");
      _model = dr.GetString("Model");
      _serialNumber = dr.GetString("SerialNumber");
      _hours = dr.GetInt32("Hours");
      _value = dr.GetDecimal("Value");
      _lienAmount = dr.GetDecimal("LienAmount");
      _comment1 = dr.GetString("Comment1");
      _comment2 = dr.GetString("Comment2");
      _manufacturer = dr.GetString("Manufacturer");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }
}
