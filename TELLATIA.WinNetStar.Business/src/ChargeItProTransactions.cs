/*
 * Editable root list of ChargeItProTransaction children. AddNewCore supplies new children when
 * data binding adds a row. DataPortal_Update saves every child over one open connection: it first
 * deletes the removed children and then inserts new ones or updates existing ones. No transaction
 * is opened here, so each child's work stands on its own if a later child fails.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ChargeItPro card transactions saved together (editable root list).
    /// </summary>
    [Serializable()]
    public class ChargeItProTransactions : BusinessListBase<ChargeItProTransactions, ChargeItProTransaction>
    {
        #region Business Methods

        /// <summary>
        /// Called by the binding list's AddNew, so rows added in a grid arrive here already created
        /// as children.
        /// </summary>
        protected override object AddNewCore()
        {
            ChargeItProTransaction obj = ChargeItProTransaction.NewChargeItProTransactionChild();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        public static ChargeItProTransactions NewChargeItProTransactions()
        {
            return new ChargeItProTransactions();
        }

        private ChargeItProTransactions()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (ChargeItProTransaction obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Clearing after the deletes keeps a later save from trying to delete the same
                // rows again.
                DeletedList.Clear();

                foreach (ChargeItProTransaction obj in this)
                {
                    // IsNew picks the stored-procedure path: a child never saved is inserted, and
                    // any other child is updated.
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
