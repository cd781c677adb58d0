using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_InvoiceList (editable list).<br/>
    /// This is a generated <see cref="CSPS_InvoiceList"/> business object.
    /// </summary>
    /// <remarks>
    /// This class contains <see cref="CSPS_InvoiceListDetail"/> objects.
    /// </remarks>
    [Serializable]
    public class CSPS_InvoiceList : BusinessListBase<CSPS_InvoiceList, CSPS_InvoiceListDetail>
    {
        #region Data Access

        /// <summary>
        /// Creates a new item and adds it to the list.
        /// </summary>
        protected override object AddNewCore()
        {
            // New items are created through the child factory so that they are already marked as
            // child objects before Add puts them in the list.
            CSPS_InvoiceListDetail item = CSPS_InvoiceListDetail.NewCSPS_InvoiceListDetail();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The private constructor means callers must go through NewCSPS_InvoiceList.
        /// </summary>
        private CSPS_InvoiceList()
        {
            
        }

        public static CSPS_InvoiceList NewCSPS_InvoiceList()
        {
            return new CSPS_InvoiceList();
        }



        #endregion

    }
}
