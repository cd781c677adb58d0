/*
 * Holds one row of a finance charge calculation. FinChgCalcList creates each item from its reader
 * through GetFinChgCalcListItem, which runs Fetch, and no member changes the values afterwards.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One period of an invoice's finance charge calculation (read-only item of FinChgCalcList): from
    /// PaymentDate on, RemainingAmount is owed and charged at FinanceRate per day.
    /// </summary>
    [Serializable()]
    public class FinChgCalcListItem : ReadOnlyBase<FinChgCalcListItem>
    {
        #region Business Methods

        /// <summary>
        /// Constructed with emptyIsMin true, so an empty date reads as DateTime.MinValue.
        /// </summary>
        private SmartDate _paymentDate = new SmartDate(true);
        private decimal _remainingAmount;
        private decimal _financeRate;

        public DateTime PaymentDate
        {
            get
            {
                CanReadProperty("PaymentDate", true);
                return _paymentDate.Date;
            }
        }

        public decimal RemainingAmount
        {
            get
            {
                CanReadProperty("RemainingAmount", true);
                return _remainingAmount;
            }
        }

        public decimal FinanceRate
        {
            get
            {
                CanReadProperty("FinanceRate", true);
                return _financeRate;
            }
        }

        /// <summary>
        /// The payment date is the item's identity, so items are told apart by their date.
        /// </summary>
        protected override object GetIdValue()
        {
            return _paymentDate;
        }

        #endregion

        #region Factory Methods

        internal static FinChgCalcListItem GetFinChgCalcListItem(SafeDataReader dr)
        {
            return new FinChgCalcListItem(dr);
        }

        private FinChgCalcListItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Passing the field's own EmptyIsMin keeps the same empty rule when the column is
            // null, so such a row gets DateTime.MinValue as its date.
            _paymentDate = dr.GetSmartDate("PaymentDate", _paymentDate.EmptyIsMin);
            _remainingAmount = dr.GetDecimal("RemainingAmount");
            _financeRate = dr.GetDecimal("FinanceRate");
        }

        #endregion
    }
}
