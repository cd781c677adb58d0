using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderExpenses</summary>
    [Serializable()]
    public class CSPS_OpenOrderExpenses : BusinessListBase<CSPS_OpenOrderExpenses, CSPS_OpenOrderExpense>
    {
        #region Factory Methods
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
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderExpense NewCSPS_OpenOrderExpense()
        {
            return new CSPS_OpenOrderExpense();
        }
        #endregion
    }
}
