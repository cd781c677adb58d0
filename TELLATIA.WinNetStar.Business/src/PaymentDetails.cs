/*
 * Holds the expense lines of a payment as a CSLA child list. GetPaymentDetails builds the list by
 * reading every remaining row of the reader it is given, so the caller must position that reader
 * on the detail result set first. The reader stays owned by the caller. Update writes the list's
 * changes within the payment's SqlTransaction.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The expense lines of a PaymentCheck (editable child list). Loaded from the second result set
    /// of GetPaymentCheckByDoc and saved through the payment.
    /// </summary>
    [Serializable()]
    public class PaymentDetails : BusinessListBase<PaymentDetails, PaymentDetail>
    {
        #region Business Methods

        /// <summary>
        /// True when any item is read only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Returns true as soon as one line is read only. An empty list gives false.
                foreach (PaymentDetail obj in this)
                    if (obj.ReadOnly)
                        return true;
                return false;
            }
        }

        protected override object AddNewCore()
        {
            PaymentDetail obj = PaymentDetail.NewPaymentDetail();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        internal static PaymentDetails NewPaymentDetails()
        {
            return new PaymentDetails();
        }

        internal static PaymentDetails GetPaymentDetails(SafeDataReader dr)
        {
            return new PaymentDetails(dr);
        }

        private PaymentDetails()
        {
            MarkAsChild();
        }

        private PaymentDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Events are switched off while rows are added, so bound views are not notified once
            // per line.
            RaiseListChangedEvents = false;
            // Reads until the current result set is used up and adds one PaymentDetail per row. An
            // empty result set gives an empty list.
            while (dr.Read())
                Add(PaymentDetail.GetPaymentDetail(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, PaymentCheck parent)
        {
            RaiseListChangedEvents = false;
            // Removed lines are deleted before the others are written. The list is then cleared so
            // a second save does not repeat the deletes.
            foreach (PaymentDetail obj in DeletedList)
                obj.DeleteSelf(tr);
            DeletedList.Clear();

            foreach (PaymentDetail obj in this)
            {
                // IsNew chooses Insert or Update for each line. Lines with no changes return at
                // once inside those methods.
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
