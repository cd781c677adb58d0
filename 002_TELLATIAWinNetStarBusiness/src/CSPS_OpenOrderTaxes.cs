using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderTaxes</summary>
    [Serializable()]
    public class CSPS_OpenOrderTaxes : BusinessListBase<CSPS_OpenOrderTaxes, CSPS_OpenOrderTax>
    {
        #region Factory Methods
        protected override object AddNewCore()
        {
            CSPS_OpenOrderTax item = CSPS_OpenOrderTax.NewCSPS_OpenOrderTax();
            base.Add(item);
            return item;
        }

        internal static CSPS_OpenOrderTaxes NewCSPS_OpenOrderTaxes()
        {
            return new CSPS_OpenOrderTaxes();
        }
        #endregion
    }

    /// <summary>CSPS_OpenOrderTax</summary>
    [Serializable()]
    public class CSPS_OpenOrderTax : BusinessBase<CSPS_OpenOrderTax>
    {
        #region Properties
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderTax NewCSPS_OpenOrderTax()
        {
            return new CSPS_OpenOrderTax();
        }
        #endregion
    }
}
