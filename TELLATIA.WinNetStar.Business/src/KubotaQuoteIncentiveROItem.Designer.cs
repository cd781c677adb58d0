using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteIncentiveROItem : ReadOnlyBase<KubotaQuoteIncentiveROItem>
  {
    #region Fields

    private int _id;
    private int _ikqQuoteEquipmentID;
    private string _incentiveId = string.Empty;
    private string _productItemId = string.Empty;
    private string _incentiveSourceCode = string.Empty;
    private string _description = string.Empty;
    private decimal _amount;

    #endregion

    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { CanReadProperty("Id", true); return this._id; }
    }

    public int IkqQuoteEquipmentID
    {
      get { CanReadProperty("IkqQuoteEquipmentID", true); return this._ikqQuoteEquipmentID; }
    }

    public string IncentiveId
    {
      get { CanReadProperty("IncentiveId", true); return this._incentiveId; }
    }

    public string ProductItemId
    {
      get { CanReadProperty("ProductItemId", true); return this._productItemId; }
    }

    public string IncentiveSourceCode
    {
      get { CanReadProperty("IncentiveSourceCode", true); return this._incentiveSourceCode; }
    }

    public string Description
    {
      get { CanReadProperty("Description", true); return this._description; }
    }

    public decimal Amount
    {
      get { CanReadProperty("Amount", true); return this._amount; }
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

    internal static KubotaQuoteIncentiveROItem GetKubotaQuoteIncentiveROItem(SafeDataReader dr)
    {
      return new KubotaQuoteIncentiveROItem(dr);
    }

    #endregion

    #region Constructor

    private KubotaQuoteIncentiveROItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      this.FetchObject(dr); // only fetching single object, no children
    }

    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _ikqQuoteEquipmentID = dr.GetInt32("IkqQuoteEquipmentID");
      _incentiveId = dr.GetString("IncentiveId");
      _productItemId = dr.GetString("ProductItemId");
      _incentiveSourceCode = dr.GetString("IncentiveSourceCode");
      _description = dr.GetString("Description");
      _amount = dr.GetDecimal("Amount");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }
}
