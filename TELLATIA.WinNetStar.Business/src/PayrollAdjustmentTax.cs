/*
 * Holds one payroll tax id, read from the PayrollTaxID column of the reader's current row. That id
 * also serves as the object's identity through GetIdValue, and the object has no setters.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One payroll tax a pay adjustment is taken before.
    /// </summary>
    [Serializable()]
    public class PayrollAdjustmentTax : ReadOnlyBase<PayrollAdjustmentTax>
    {
        private int _payrollTaxID;
        public int PayrollTaxID
        {
            get { return _payrollTaxID; }
        }

        protected override object GetIdValue()
        {
            return _payrollTaxID;
        }

        internal static PayrollAdjustmentTax GetPayrollAdjustmentTax(SafeDataReader dr)
        {
            return new PayrollAdjustmentTax(dr);
        }

        /// <summary>
        /// Reads only the current row. Moving the reader forward is left to the caller that builds
        /// the list.
        /// </summary>
        private PayrollAdjustmentTax(SafeDataReader dr)
        {
            _payrollTaxID = dr.GetInt32("PayrollTaxID");
        }
    }
}
