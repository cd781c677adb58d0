/*
 * Stores an order's expenses as a CSLA editable list of child items, each holding a customer order
 * number, a name and two decimal figures, with no rules or computed values.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderExpenses</summary>
    [Serializable()]
    public class CSPS_OpenOrderExpenses : BusinessListBase<CSPS_OpenOrderExpenses, CSPS_OpenOrderExpense>
    {
        #region Factory Methods
        /// <summary>
        /// Data-bound AddNew returns whatever this yields as the new row, so the expense has to be
        /// in the list before it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_OpenOrderExpense item = CSPS_OpenOrderExpense.NewCSPS_OpenOrderExpense();
            base.Add(item);
            return item;
        }

        internal static CSPS_OpenOrderExpenses NewCSPS_OpenOrderExpenses()
        {
            return new CSPS_OpenOrderExpenses();
        }
        #endregion
    }

    /// <summary>CSPS_OpenOrderExpense</summary>
    [Serializable()]
    public class CSPS_OpenOrderExpense : BusinessBase<CSPS_OpenOrderExpense>
    {
        #region Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        /// <summary>
        /// ExpenseAmount and ExpenseOrder are separate decimals that start at 0, and neither is
        /// worked out from the other.
        /// </summary>
        public decimal ExpenseAmount
        {
            get { return _expenseAmount; }
            set
            {
                _expenseAmount = value;
            }
        }
        private decimal _expenseAmount;

        public string ExpenseName
        {
            get { return _expenseName; }
            set
            {
                _expenseName = value;
            }
        }
        private string _expenseName = string.Empty;

        public decimal ExpenseOrder
        {
            get { return _expenseOrder; }
            set
            {
                _expenseOrder = value;
            }
        }
        private decimal _expenseOrder;
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderExpense NewCSPS_OpenOrderExpense()
        {
            CSPS_OpenOrderExpense item = new CSPS_OpenOrderExpense();
            // MarkAsChild makes CSLA refuse a direct Save of the expense, so it can only be saved
            // as part of its parent.
            item.MarkAsChild();
            return item;
        }
        #endregion
    }
}
