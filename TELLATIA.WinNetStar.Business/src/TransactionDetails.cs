using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The ledger lines of a Transaction (editable child list). Saved through the header.
    /// </summary>
    [Serializable()]
    public class TransactionDetails : BusinessListBase<TransactionDetails, TransactionDetail>
    {
        #region Events

        public delegate void ReconciledDelegate(object obj, EventArgs e);

        /// <summary>
        /// NonSerialized keeps subscribers out of the object graph that goes through the data portal.
        /// </summary>
        [field: NonSerialized()]
        public event ReconciledDelegate OnReconciled;

        #endregion

        #region Business Methods

        /// <summary>
        /// True when any line has been reconciled; such a transaction must not be changed.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                foreach (TransactionDetail item in this)
                    if (item.IsReconciled)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// The first line posted for the given document line, or null.
        /// </summary>
        public TransactionDetail FindDetailByDocumentLineID(int documentLineID)
        {
            foreach (TransactionDetail item in this)
                if (item.DocumentLineID == documentLineID)
                    return item;
            return null;
        }

        /// <summary>
        /// The first line posted for the given document line and account, or null.
        /// </summary>
        public TransactionDetail FindDetailByDocumentLineAccountID(int documentLineID, int glAccountID)
        {
            foreach (TransactionDetail item in this)
                if (item.DocumentLineID == documentLineID && item.GLAccountID == glAccountID)
                    return item;
            return null;
        }

        /// <summary>
        /// The first line carrying the given surrogate key, or null.
        /// </summary>
        public TransactionDetail FindDetailBySurrogateKey(int surrogateKey)
        {
            foreach (TransactionDetail item in this)
                if (item.SurrogateKey == surrogateKey)
                    return item;
            return null;
        }

        #endregion

        #region Overrides

        protected override object AddNewCore()
        {
            TransactionDetail item = TransactionDetail.NewTransactionDetail();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        internal static TransactionDetails NewTransactionDetails()
        {
            return new TransactionDetails();
        }

        internal static TransactionDetails GetTransactionDetails(SafeDataReader dr)
        {
            return new TransactionDetails(dr);
        }

        private TransactionDetails()
        {
            MarkAsChild();
        }

        private TransactionDetails(SafeDataReader dr)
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
                Add(TransactionDetail.GetTransactionDetail(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, Transaction parent)
        {
            RaiseListChangedEvents = false;
            foreach (TransactionDetail item in DeletedList)
                item.DeleteSelf(tr);
            DeletedList.Clear();

            foreach (TransactionDetail item in this)
            {
                if (item.IsNew)
                    item.Insert(tr, parent);
                else
                    item.Update(tr, parent);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
