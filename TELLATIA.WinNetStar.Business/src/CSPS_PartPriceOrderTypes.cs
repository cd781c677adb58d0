/*
 * Child list of a part's price order types. AddNewCore builds each new entry through the internal
 * factory and appends it, and the constructor marks the list as a child of its owning part.
 */
using System;
using System.Data.SqlTypes;
using Csla;
using Csla.DataPortalClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_PartPriceOrderTypes : BusinessListBase<CSPS_PartPriceOrderTypes, CSPS_PartPriceOrderType>
    {
        #region Factory Methods

        override protected object AddNewCore()
        {
            CSPS_PartPriceOrderType item = CSPS_PartPriceOrderType.NewCSPS_PartPriceOrderType();
            Add(item);
            return item;
        }

        internal static CSPS_PartPriceOrderTypes NewCSPS_PartPriceOrderTypes()
        { return new CSPS_PartPriceOrderTypes(); }

        private CSPS_PartPriceOrderTypes() 
        {
            MarkAsChild(); 
        }
        #endregion
    }
}
