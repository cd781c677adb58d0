using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// KubotaInvoiceLineSurcharges (read-only child list).<br/>
    /// This is a collection of <see cref="KubotaInvoiceLineSurcharge"/> objects, loaded with the
    /// invoice header from the third result set of GetKubotaInvoiceHeader.
    /// </summary>
    [Serializable]
    public class KubotaInvoiceLineSurcharges : ReadOnlyListBase<KubotaInvoiceLineSurcharges, KubotaInvoiceLineSurcharge>
    {
        #region " Factory Methods "

        /// <summary>
        /// Creates an empty list for a new header.
        /// </summary>
        internal static KubotaInvoiceLineSurcharges NewKubotaInvoiceLineSurcharges()
        {
            return new KubotaInvoiceLineSurcharges();
        }

        internal static KubotaInvoiceLineSurcharges GetKubotaInvoiceLineSurcharges(SafeDataReader dr)
        {
            return new KubotaInvoiceLineSurcharges(dr);
        }

        private KubotaInvoiceLineSurcharges()
        { }

        private KubotaInvoiceLineSurcharges(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region " Data Access "

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            while (dr.Read())
            {
                Add(KubotaInvoiceLineSurcharge.GetKubotaInvoiceLineSurcharge(dr));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
