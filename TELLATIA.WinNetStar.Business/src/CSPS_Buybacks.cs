using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// The CSPS buybacks, as the buyback management web service reports them.
  /// </summary>
  [Serializable]
  public class CSPS_Buybacks : BusinessListBase<CSPS_Buybacks, CSPS_Buyback>
  {
    #region Collection Methods

    protected override object AddNewCore()
    {
      CSPS_Buyback newCSPS_Buyback = CSPS_Buyback.NewCSPS_Buyback();
      this.Add(newCSPS_Buyback);
      return newCSPS_Buyback;
    }

    #endregion
    #region Factory Methods

    private CSPS_Buybacks()
    { /* require use of factory method */ }

    public static CSPS_Buybacks NewCSPS_Buybacks()
    {
      return new CSPS_Buybacks();
    }

    #endregion
  }
}
