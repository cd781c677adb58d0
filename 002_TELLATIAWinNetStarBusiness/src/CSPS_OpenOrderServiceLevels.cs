using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderServiceLevels</summary>
    [Serializable()]
    public class CSPS_OpenOrderServiceLevels : BusinessListBase<CSPS_OpenOrderServiceLevels, CSPS_OpenOrderServiceLevel>
    {
        #region Factory Methods
        protected override object AddNewCore()
        {
            CSPS_OpenOrderServiceLevel item = CSPS_OpenOrderServiceLevel.NewCSPS_OpenOrderServiceLevel();
            base.Add(item);
            return item;
        }

        internal static CSPS_OpenOrderServiceLevels NewCSPS_OpenOrderServiceLevels()
        {
            return new CSPS_OpenOrderServiceLevels();
        }
        #endregion
    }

    /// <summary>CSPS_OpenOrderServiceLevel</summary>
    [Serializable()]
    public class CSPS_OpenOrderServiceLevel : BusinessBase<CSPS_OpenOrderServiceLevel>
    {
        #region Properties
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderServiceLevel NewCSPS_OpenOrderServiceLevel()
        {
            return new CSPS_OpenOrderServiceLevel();
        }
        #endregion
    }
}
