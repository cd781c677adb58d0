using System;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The codes rental contracts, rental invoices and their lines are stored with, and the
    /// handler type their detail lists report changes through.
    /// </summary>
    public static class RentalMaster
    {
        public delegate void Del(object sender, ListChangedEventArgs e);

        public enum eDocumentType : int
        {
            eNA = 0,
            eInvoice = 1,
        }

        public enum eStatus : int
        {
            eNA = 0,
            eOpen = 1,
            eClosed = 2,
            eReserved = 3,
            eVoided = 4,
        }

        public enum eInvoiceStatus : int
        {
            eNA = 0,
            eOpen = 1,
            ePartial = 2,
            eClosed = 3,
            eVoid = 4,
        }

        public enum eLineType : int
        {
            eNA = 0,
            eRentalEquipment = 1,
            eMisc = 2,
        }

        public enum eLineStatus : int
        {
            eNA = 0,
            eOut = 1,
            eReserved = 2,
        }

        public enum eMiscChargeType : int
        {
            eNA = 0,
            eFixed = 1,
            eVariable = 2,
            ePercentage = 3,
        }
    }
}
