using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_HeaderDFSCustomerPickups</summary>
    [Serializable()]
    public class CSPS_HeaderDFSCustomerPickups : BusinessListBase<CSPS_HeaderDFSCustomerPickups, CSPS_HeaderDFSCustomerPickup>
    {
        #region Factory Methods
        protected override object AddNewCore()
        {
            CSPS_HeaderDFSCustomerPickup item = CSPS_HeaderDFSCustomerPickup.NewCSPS_HeaderDFSCustomerPickup();
            base.Add(item);
            return item;
        }

        internal static CSPS_HeaderDFSCustomerPickups NewCSPS_HeaderDFSCustomerPickups()
        {
            return new CSPS_HeaderDFSCustomerPickups();
        }
        #endregion
    }

    /// <summary>CSPS_HeaderDFSCustomerPickup</summary>
    [Serializable()]
    public class CSPS_HeaderDFSCustomerPickup : BusinessBase<CSPS_HeaderDFSCustomerPickup>
    {
        #region Properties
        #endregion

        #region Factory Methods
        internal static CSPS_HeaderDFSCustomerPickup NewCSPS_HeaderDFSCustomerPickup()
        {
            return new CSPS_HeaderDFSCustomerPickup();
        }
        #endregion
    }
}
