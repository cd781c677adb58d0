using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_HeaderDFSPromotions</summary>
    [Serializable()]
    public class CSPS_HeaderDFSPromotions : BusinessListBase<CSPS_HeaderDFSPromotions, CSPS_HeaderDFSPromotion>
    {
        #region Factory Methods
        protected override object AddNewCore()
        {
            CSPS_HeaderDFSPromotion item = CSPS_HeaderDFSPromotion.NewCSPS_HeaderDFSPromotion();
            base.Add(item);
            return item;
        }

        internal static CSPS_HeaderDFSPromotions NewCSPS_HeaderDFSPromotions()
        {
            return new CSPS_HeaderDFSPromotions();
        }
        #endregion
    }

    /// <summary>CSPS_HeaderDFSPromotion</summary>
    [Serializable()]
    public class CSPS_HeaderDFSPromotion : BusinessBase<CSPS_HeaderDFSPromotion>
    {
        #region Properties
        #endregion

        #region Factory Methods
        internal static CSPS_HeaderDFSPromotion NewCSPS_HeaderDFSPromotion()
        {
            return new CSPS_HeaderDFSPromotion();
        }
        #endregion
    }
}
