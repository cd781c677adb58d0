using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// The CSPS lines of one buyback, as the buyback management web service reports them.
  /// </summary>
  [Serializable]
  public class CSPS_BuybackDetails : BusinessListBase<CSPS_BuybackDetails, CSPS_BuybackDetail>
  {
    #region Collection Methods

    protected override object AddNewCore()
    {
      CSPS_BuybackDetail newCSPS_BuybackDetail = CSPS_BuybackDetail.NewCSPS_BuybackDetail();
      this.Add(newCSPS_BuybackDetail);
      return newCSPS_BuybackDetail;
    }

    #endregion
    #region Factory Methods

    private CSPS_BuybackDetails()
    {
      MarkAsChild();
    }

    internal static CSPS_BuybackDetails NewCSPS_BuybackDetails()
    {
      return new CSPS_BuybackDetails();
    }

    #endregion
  }
}
