/*
 * Child list of promotion scale rows. AddNewCore creates and appends a new scale row, and the
 * private constructor marks the list as a child, so it cannot be saved on its own.
 */
using System;
using System.Data.SqlTypes;
using Csla;
using Csla.DataPortalClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_PartPriceOrderTypeScales : BusinessListBase<CSPS_PartPriceOrderTypeScales, CSPS_PartPriceOrderTypeScale>
    {
        #region Factory Methods

        override protected object AddNewCore()
        {
            CSPS_PartPriceOrderTypeScale item = CSPS_PartPriceOrderTypeScale.NewCSPS_PartPriceOrderTypeScale();
            Add(item);
            return item;
        }

        internal static CSPS_PartPriceOrderTypeScales NewCSPS_PartPriceOrderTypeScales()
        { return new CSPS_PartPriceOrderTypeScales(); }

        private CSPS_PartPriceOrderTypeScales() 
        {
            MarkAsChild(); 
        }
        #endregion
    }
}
