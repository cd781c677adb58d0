using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_HeaderCoProductPromotions</summary>
    [Serializable()]
    public class CSPS_HeaderCoProductPromotions : BusinessListBase<CSPS_HeaderCoProductPromotions, CSPS_HeaderCoProductPromotion>
    {
        #region Factory Methods
        protected override object AddNewCore()
        {
            CSPS_HeaderCoProductPromotion item = CSPS_HeaderCoProductPromotion.NewCSPS_HeaderCoProductPromotion();
            base.Add(item);
            return item;
        }

        internal static CSPS_HeaderCoProductPromotions NewCSPS_HeaderCoProductPromotions()
        {
            return new CSPS_HeaderCoProductPromotions();
        }
        #endregion
    }

    /// <summary>CSPS_HeaderCoProductPromotion</summary>
    [Serializable()]
    public class CSPS_HeaderCoProductPromotion : BusinessBase<CSPS_HeaderCoProductPromotion>
    {
        #region Properties
        #endregion

        #region Factory Methods
        internal static CSPS_HeaderCoProductPromotion NewCSPS_HeaderCoProductPromotion()
        {
            return new CSPS_HeaderCoProductPromotion();
        }
        #endregion
    }
}
