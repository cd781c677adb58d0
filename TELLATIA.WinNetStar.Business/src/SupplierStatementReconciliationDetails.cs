/*
 * Holds the detail lines of one reconciliation as a CSLA child list, so it is saved only through
 * its parent. It offers checks over which lines are selected, loads every row of a reader's result
 * set, and saves its lines inside the parent's transaction. Removed lines are deleted first, and
 * the rest are then inserted or updated according to whether each is new.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region SupplierStatementReconciliationDetails

    /// <summary>
    /// SupplierStatementReconciliationDetails (editable child list).<br/>
    /// This is a generated <see cref="SupplierStatementReconciliationDetails"/> business object.
    /// </summary>
    [Serializable]
    public class SupplierStatementReconciliationDetails : BusinessListBase<SupplierStatementReconciliationDetails, SupplierStatementReconciliationDetail>
    {
        /// <summary>
        /// Returns true on the first selected line whose DocumentDate is strictly after the given
        /// date; a line dated on that day does not count, and an empty list returns false.
        /// </summary>
        public bool HasFutureSelectedItems(DateTime statementenddate)
        {
            foreach (SupplierStatementReconciliationDetail detail in this)
            {
                if (detail.IsSelected && detail.DocumentDate > statementenddate)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// If not all items are selected, then there are unselected items.
        /// </summary>
        /// <returns></returns>
        public bool HasUnselectedItems()
        {
            // An empty list returns false, even though no line is selected.
            foreach (SupplierStatementReconciliationDetail detail in this)
            {
                if (!detail.IsSelected)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only if a line with this TransactionDetailID is also selected; with
        /// duplicate IDs, any one selected match is enough.
        /// </summary>
        public bool IsSelected(int id)
        {
            foreach (SupplierStatementReconciliationDetail detail in this)
            {
                if (detail.TransactionDetailID == id && detail.IsSelected)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Data binding calls this to add a row; the new blank detail is added to the list before
        /// it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            SupplierStatementReconciliationDetail item = SupplierStatementReconciliationDetail.NewSupplierStatementReconciliationDetail();
            Add(item);
            return item;
        }

        #region Factory Methods

        internal static SupplierStatementReconciliationDetails NewSupplierStatementReconciliationDetails()
        {
            return new SupplierStatementReconciliationDetails();
        }

        internal static SupplierStatementReconciliationDetails GetSupplierStatementReconciliationDetails(SafeDataReader dr)
        {
            return new SupplierStatementReconciliationDetails(dr);
        }

        /// <summary>
        /// MarkAsChild means the list is saved through its parent's Update, not on its own.
        /// </summary>
        private SupplierStatementReconciliationDetails()
        { 
            // Prevent direct creation

            // show the framework that this is a child object
            MarkAsChild();
        }

        private SupplierStatementReconciliationDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // List-changed events are switched off while the rows are added, so bound controls are
            // not notified once per row; they are switched back on after the last row.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(SupplierStatementReconciliationDetail.GetSupplierStatementReconciliationDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, SupplierStatementReconciliation parent)
        {
            RaiseListChangedEvents = false;

            // Deletions run before inserts and updates, and DeletedList is cleared afterwards so
            // the same lines are not deleted again on the next save.
            foreach (SupplierStatementReconciliationDetail detail in DeletedList)
            {
                detail.DeleteSelf(tr);
            }

            DeletedList.Clear();

            foreach (SupplierStatementReconciliationDetail detail in this)
            {
                // Each line's own IsNew flag decides whether it is inserted or updated; the parent
                // is passed to both calls.
                if (detail.IsNew)
                {
                    detail.Insert(tr, parent);
                }
                else
                {
                    detail.Update(tr, parent);
                }
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }

    #endregion

}
