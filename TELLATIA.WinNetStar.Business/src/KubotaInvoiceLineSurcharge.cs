/*
 * Holds one surcharge of an invoice line as a read-only CSLA child. It is filled once from the
 * current SafeDataReader row in its private constructor and exposed only through getters.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// KubotaInvoiceLineSurcharge (read-only child object).<br/>
    /// One surcharge of a Kubota invoice line.
    /// </summary>
    [Serializable]
    public class KubotaInvoiceLineSurcharge : ReadOnlyBase<KubotaInvoiceLineSurcharge>
    {
        #region " Business Properties and Methods "

        private string _invoiceNo = string.Empty;
        private string _lineNo = string.Empty;
        private string _surchargeCode = string.Empty;
        private string _surchargeDescription = string.Empty;
        private decimal _surchargeAmount = 0;

        public string InvoiceNo
        {
            get { return _invoiceNo; }
        }

        public string LineNo
        {
            get { return _lineNo; }
        }

        public string SurchargeCode
        {
            get { return _surchargeCode; }
        }

        public string SurchargeDescription
        {
            get { return _surchargeDescription; }
        }

        public decimal SurchargeAmount
        {
            get { return _surchargeAmount; }
        }

        /// <summary>
        /// The identity joins three keys: invoice "INV1", line "10" and code "FRT" give
        /// "INV1/10/FRT".
        /// </summary>
        protected override object GetIdValue()
        {
            return _invoiceNo + "/" + _lineNo + "/" + _surchargeCode;
        }
        #endregion

        #region " Factory Methods "

        internal static KubotaInvoiceLineSurcharge GetKubotaInvoiceLineSurcharge(SafeDataReader dr)
        {
            return new KubotaInvoiceLineSurcharge(dr);
        }

        /// <summary>
        /// Reads the columns of the current row by name. The caller advances the reader, as the
        /// Read loop in KubotaInvoiceLineSurcharges.Fetch does for each row.
        /// </summary>
        private KubotaInvoiceLineSurcharge(SafeDataReader dr)
        {
            _invoiceNo = dr.GetString("Invoice_No");
            _lineNo = dr.GetString("Line_No");
            _surchargeCode = dr.GetString("Surcharge_Code");
            _surchargeDescription = dr.GetString("Surcharge_Description");
            _surchargeAmount = dr.GetDecimal("Surcharge_Amount");
        }
        #endregion
    }
}
