/*
 * Holds a payment's remittance lines as a CSLA child list and saves them inside the payment's
 * transaction. Fetch turns every remaining row of the reader into a line. Update deletes the lines
 * the user removed, then inserts new lines and updates existing ones, each against the
 * PaymentCheck passed in.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The remittance lines of a payment (editable child list). Loaded from the third result set of
    /// GetPaymentCheckByDoc and saved through the payment.
    /// </summary>
    [Serializable()]
    public class Remittances : BusinessListBase<Remittances, Remittance>
    {
        #region Business Methods

        /// <summary>
        /// True when any item is read only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // One read-only line is enough to make the whole list read only; an empty list
                // reports false.
                foreach (Remittance obj in this)
                    if (obj.ReadOnly)
                        return true;
                return false;
            }
        }

        protected override object AddNewCore()
        {
            // Rows added through data binding are built by NewRemittance, so they are child
            // objects like the fetched ones.
            Remittance obj = Remittance.NewRemittance();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        internal static Remittances NewRemittances()
        {
            return new Remittances();
        }

        internal static Remittances GetRemittances(SafeDataReader dr)
        {
            return new Remittances(dr);
        }

        private Remittances()
        {
            MarkAsChild();
        }

        private Remittances(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Change notifications are switched off while filling and turned back on afterwards,
            // so bound controls are not notified once per row.
            RaiseListChangedEvents = false;
            // Reads until the reader is exhausted, so the reader has to be positioned on the
            // remittance result set.
            while (dr.Read())
                Add(Remittance.GetRemittance(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, PaymentCheck parent)
        {
            RaiseListChangedEvents = false;
            // Deletes run before inserts and updates, against the same transaction.
            foreach (Remittance obj in DeletedList)
                obj.DeleteSelf(tr);
            // Cleared once the deletes are done, so a later save does not issue them again.
            DeletedList.Clear();

            foreach (Remittance obj in this)
            {
                // Both branches return early for lines that have not changed.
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
