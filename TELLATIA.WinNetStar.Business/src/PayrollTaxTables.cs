using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Bracket rows of one payroll tax for one tax year (editable child collection).
    /// This class is a child collection of <see cref="PayrollTax"/>.
    /// </summary>
    [Serializable]
    public class PayrollTaxTables : BusinessListBase<PayrollTaxTables, PayrollTaxTable>
    {
        #region Business Methods

        /// <summary>
        /// Returns the first row whose bracket holds the amount: Over up to ButNotOver, where a
        /// ButNotOver of zero leaves the bracket open at the top. Flat-rate taxes keep a single row,
        /// so FindByAmount(0) returns it. Returns null when no row holds the amount.
        /// </summary>
        public PayrollTaxTable FindByAmount(decimal amount)
        {
            foreach (PayrollTaxTable item in this)
            {
                if (amount >= item.Over && (item.ButNotOver == 0 || amount <= item.ButNotOver))
                    return item;
            }
            return null;
        }

        #endregion

        #region Factory Methods

        internal static PayrollTaxTables NewPayrollTaxTables()
        {
            return new PayrollTaxTables();
        }

        /// <summary>
        /// Loads the rows of the reader's current result set.
        /// </summary>
        internal static PayrollTaxTables GetPayrollTaxTables(SafeDataReader dr)
        {
            return new PayrollTaxTables(dr);
        }

        private PayrollTaxTables()
        {
            MarkAsChild();
        }

        private PayrollTaxTables(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(PayrollTaxTable.GetPayrollTaxTable(dr));
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
