/*
 * Holds loan transactions in a list that starts empty and is saved as one batch. Saving deletes
 * each removed transaction, then inserts or updates each remaining one, all on a single open
 * connection that is handed to every child along with this list.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Loan transactions saved together (editable root list).
    /// </summary>
    [Serializable()]
    public class LoanTransactions : BusinessListBase<LoanTransactions, LoanTransaction>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            LoanTransaction obj = LoanTransaction.NewLoanTransaction();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        public static LoanTransactions NewLoanTransactions()
        {
            return new LoanTransactions();
        }

        private LoanTransactions()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        protected override void DataPortal_Update()
        {
            // List-change events are off while the children are written, so bound controls do not
            // react in the middle of the save; they resume after the connection is closed.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (LoanTransaction obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Cleared after the deletes run, so a later save does not try to delete the same
                // transactions again.
                DeletedList.Clear();

                foreach (LoanTransaction obj in this)
                {
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
