using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteTaxROItem : ReadOnlyBase<KubotaQuoteTaxROItem>
  {
    #region Fields

    private int _id;
    private int _ikqQuoteID;
    private string _taxRuleName = string.Empty;
    private decimal _percentage;
    private decimal _taxableAmount;
    private decimal _capAmount;
    private decimal _totalTax;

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

    public string TaxRuleName
    {
      get { CanReadProperty("TaxRuleName", true); return this._taxRuleName; }
    }

    public decimal Percentage
    {
      get { CanReadProperty("Percentage", true); return this._percentage; }
    }

    public decimal TaxableAmount
    {
      get { CanReadProperty("TaxableAmount", true); return this._taxableAmount; }
    }

    public decimal CapAmount
    {
      get { CanReadProperty("CapAmount", true); return this._capAmount; }
    }

    public decimal TotalTax
    {
      get { CanReadProperty("TotalTax", true); return this._totalTax; }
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

    internal static KubotaQuoteTaxROItem GetKubotaQuoteTaxROItem(SafeDataReader dr)
    {
      return new KubotaQuoteTaxROItem(dr);
    }

    #endregion

    #region Constructor

    private KubotaQuoteTaxROItem(SafeDataReader dr)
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
      _taxRuleName = dr.GetString("TaxRuleName");
      _percentage = dr.GetDecimal("Percentage");
      _taxableAmount = dr.GetDecimal("TaxableAmount");
      _capAmount = dr.GetDecimal("CapAmount");
      _totalTax = dr.GetDecimal("TotalTax");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }
}
