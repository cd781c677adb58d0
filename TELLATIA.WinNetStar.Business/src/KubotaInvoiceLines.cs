/*
 * Holds an invoice's lines as a CSLA child list that the header owns. The list is either created
 * empty or filled from the reader's current result set. It is saved only through the header's open
 * connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// KubotaInvoiceLines (editable child list).<br/>
    /// This is a collection of <see cref="KubotaInvoiceLine"/> objects.
    /// </summary>
    [Serializable]
    public class KubotaInvoiceLines : BusinessListBase<KubotaInvoiceLines, KubotaInvoiceLine>
    {
        #region " Collection Business Methods "

        protected override object AddNewCore()
        {
            // Creates a new line, adds it to this list and returns it, so a grid can add new rows
            // to the list.
            var item = KubotaInvoiceLine.NewKubotaInvoiceLine();
            Add(item);
            return item;
        }
        #endregion
        #region " Factory Methods "

        internal static KubotaInvoiceLines NewKubotaInvoiceLines()
        {
            return new KubotaInvoiceLines();
        }

        internal static KubotaInvoiceLines GetKubotaInvoiceLines(SafeDataReader dr)
        {
            return new KubotaInvoiceLines(dr);
        }

        private KubotaInvoiceLines()
        {
            // MarkAsChild makes CSLA refuse to save this list directly; it is saved only through
            // the header's Update call.
            MarkAsChild();
        }

        private KubotaInvoiceLines(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region " Data Access "

        private void Fetch(SafeDataReader dr)
        {
            // List change events are turned off while rows are loaded, so bound controls are not
            // notified once per line.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(KubotaInvoiceLine.GetKubotaInvoiceLine(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, KubotaInvoiceHeader parent)
        {
            RaiseListChangedEvents = false;

            // update (thus deleting) deleted child objects
            foreach (KubotaInvoiceLine obj in DeletedList)
            {
                obj.DeleteSelf(cn);
            }
            // The deleted lines are cleared after their deletes run, so a later save does not try
            // to delete them again.
            DeletedList.Clear();

            // add/update any current child objects
            foreach (KubotaInvoiceLine obj in this)
            {
                // IsNew decides whether each remaining line is inserted or updated.
                if (obj.IsNew)
                {
                    obj.Insert(cn, this);
                }
                else
                {
                    obj.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion

    }
}
