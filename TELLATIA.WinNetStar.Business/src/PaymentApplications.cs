/*
 * Keeps the payment applications of a master document as a CSLA child list. The list cannot be
 * saved on its own, and Update is called with the master's open SqlTransaction. Update removes
 * deleted items first, then inserts new items and updates existing ones, so every write goes
 * through the same transaction. ReadOnly, BrokenRules and HasChildren each scan the current items
 * in list order.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The applications of a payment to open items (editable child list). Saved through the master
    /// document.
    /// </summary>
    [Serializable()]
    public class PaymentApplications : BusinessListBase<PaymentApplications, PaymentApplication>
    {
        #region Business Methods

        /// <summary>
        /// True when any item is read only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                foreach (PaymentApplication obj in this)
                    if (obj.ReadOnly)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Joins the BrokenRules text of each item in list order. The result is an empty string
        /// when the list is empty or no item reports a rule.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (PaymentApplication obj in this)
                    sb.Append(obj.BrokenRules);
                return sb.ToString();
            }
        }

        /// <summary>
        /// True when another application in the list points at this one's transaction line as its
        /// parent.
        /// </summary>
        public bool HasChildren(PaymentApplication parent)
        {
            // The parent is skipped by reference, so a row that names its own TransactionDetailID
            // as its parent does not count as a child of itself.
            foreach (PaymentApplication obj in this)
                if (obj != parent && obj.ParentTransactionDetailID == parent.TransactionDetailID)
                    return true;
            return false;
        }

        protected override object AddNewCore()
        {
            PaymentApplication obj = PaymentApplication.NewPaymentApplication();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        internal static PaymentApplications NewPaymentApplications()
        {
            return new PaymentApplications();
        }

        private PaymentApplications()
        {
            // Marked as a child, so the list is saved only through the master document's save,
            // never on its own.
            MarkAsChild();
        }

        #endregion

        #region Data Access

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // List-changed events are turned off while items change state during the save, so
            // bound views are not notified once per row. They are turned back on after the loops.
            RaiseListChangedEvents = false;
            // Deletions run before inserts and updates. DeletedList is then cleared so a later
            // save does not try to delete the same rows again.
            foreach (PaymentApplication obj in DeletedList)
                obj.DeleteSelf(tr);
            DeletedList.Clear();

            foreach (PaymentApplication obj in this)
            {
                // IsNew chooses between insert and update. Parent is passed on so each item can
                // take the master's data at save time.
                if (obj.IsNew)
                    obj.Insert(tr, parent);
                else
                    obj.Update(tr, parent);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
