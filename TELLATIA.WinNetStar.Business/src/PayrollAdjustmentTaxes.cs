using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The payroll taxes a pay adjustment is taken before.
    /// </summary>
    [Serializable()]
    public class PayrollAdjustmentTaxes : ReadOnlyListBase<PayrollAdjustmentTaxes, PayrollAdjustmentTax>
    {
        /// <summary>
        /// Returns the entry for the given payroll tax, or null when the adjustment does not
        /// apply to it.
        /// </summary>
        public PayrollAdjustmentTax FindByTaxID(int payrolltaxid)
        {
            foreach (PayrollAdjustmentTax item in this)
                if (item.PayrollTaxID == payrolltaxid)
                    return item;
            return null;
        }

        #region Factory Methods

        private PayrollAdjustmentTaxes()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the rows of the reader's current result set.
        /// </summary>
        internal static PayrollAdjustmentTaxes GetPayrollAdjustmentTaxes(SafeDataReader dr)
        {
            PayrollAdjustmentTaxes list = new PayrollAdjustmentTaxes();
            list.Fetch(dr);
            return list;
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            while (dr.Read())
            {
                Add(PayrollAdjustmentTax.GetPayrollAdjustmentTax(dr));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
