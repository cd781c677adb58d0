using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The codes lease invoices and their charges are stored with.
    /// </summary>
    public static class LeaseInvoiceMaster
    {
        public enum eInvoiceStatus : int
        {
            eNA = 0,
            eOpen = 1,
            ePartial = 2,
            eClosed = 3,
            eVoid = 4,
        }

        public enum eChargeType : int
        {
            eNA = 0,
            eFixed = 1,
            eVariable = 2,
            ePercentage = 3,
        }
    }
}
