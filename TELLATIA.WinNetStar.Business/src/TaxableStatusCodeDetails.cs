/*
 * Keeps the detail rows of one taxable status code as a child list that is never saved on its own.
 * The parent creates it empty or fills it from a reader already on the detail result set. When the
 * parent saves, Update first deletes the removed rows and then inserts or updates the remaining
 * ones. All of these commands run inside the parent's transaction.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The detail rows of a TaxableStatusCode (editable child list).
    /// </summary>
    [Serializable()]
    public class TaxableStatusCodeDetails : BusinessListBase<TaxableStatusCodeDetails, TaxableStatusCodeDetail>
    {
        #region Business Methods

        /// <summary>
        /// Called when bound controls request a new row, so grid additions get a properly created
        /// child detail.
        /// </summary>
        protected override object AddNewCore()
        {
            TaxableStatusCodeDetail obj = TaxableStatusCodeDetail.NewTaxableStatusCodeDetail();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        internal static TaxableStatusCodeDetails NewTaxableStatusCodeDetails()
        {
            return new TaxableStatusCodeDetails();
        }

        internal static TaxableStatusCodeDetails GetTaxableStatusCodeDetails(SafeDataReader dr)
        {
            return new TaxableStatusCodeDetails(dr);
        }

        private TaxableStatusCodeDetails()
        {
            // Marking the list as a child means it is saved only through TaxableStatusCode, never
            // through its own Save.
            MarkAsChild();
        }

        private TaxableStatusCodeDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // ListChanged is suppressed during the bulk load so bound controls aren't notified
            // once per row.
            RaiseListChangedEvents = false;
            while (dr.Read())
                Add(TaxableStatusCodeDetail.GetTaxableStatusCodeDetail(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, TaxableStatusCode parent)
        {
            RaiseListChangedEvents = false;
            // Removed rows are deleted first, and DeletedList is cleared so a later save does not
            // delete them again.
            foreach (TaxableStatusCodeDetail obj in DeletedList)
                obj.DeleteSelf(tr);
            DeletedList.Clear();

            foreach (TaxableStatusCodeDetail obj in this)
            {
                // New rows are inserted and all others go through Update, with the parent handed
                // on to each one.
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
