/*
 * Keeps an order's lines in a CSLA editable list; AddNew, as data binding calls it, makes each
 * line through the line type's own factory and adds it.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderDetails</summary>
    [Serializable()]
    public class CSPS_OpenOrderDetails : BusinessListBase<CSPS_OpenOrderDetails, CSPS_OpenOrderDetail>
    {
        #region Factory Methods
        protected override object AddNewCore()
        {
            CSPS_OpenOrderDetail item = CSPS_OpenOrderDetail.NewCSPS_OpenOrderDetail();
            base.Add(item);
            return item;
        }

        /// <summary>
        /// Internal, and the list it returns starts empty.
        /// </summary>
        internal static CSPS_OpenOrderDetails NewCSPS_OpenOrderDetails()
        {
            return new CSPS_OpenOrderDetails();
        }
        #endregion
    }
}
