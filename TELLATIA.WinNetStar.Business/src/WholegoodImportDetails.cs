/*
 * Holds the imported rows of one import header as a child list. The header's fetch hands over a
 * reader already moved to the rows' result set, and Fetch turns each remaining row into a
 * WholegoodImportDetail. The header's save passes its open connection to Update, which deletes
 * removed rows before it inserts or updates the others, with the header as their parent.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child list of the imported rows of one WholegoodImportHeader, saved through the header.
    /// </summary>
    [Serializable()]
    public class WholegoodImportDetails : BusinessListBase<WholegoodImportDetails, WholegoodImportDetail>
    {
        #region Factory Methods

        internal static WholegoodImportDetails NewWholegoodImportDetails()
        {
            return new WholegoodImportDetails();
        }

        internal static WholegoodImportDetails GetWholegoodImportDetails(SafeDataReader dr)
        {
            // The reader must already be on the result set that holds the detail rows.
            return new WholegoodImportDetails(dr);
        }

        private WholegoodImportDetails()
        {
            MarkAsChild();
        }

        private WholegoodImportDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            // Reads to the end of the current result set; a set with no rows leaves the list
            // empty.
            while (dr.Read())
            {
                Add(WholegoodImportDetail.GetWholegoodImportDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, WholegoodImportHeader parent)
        {
            RaiseListChangedEvents = false;
            // Deletes run first, on the header's connection, inside the transaction scope the
            // header opens.
            foreach (WholegoodImportDetail item in base.DeletedList)
                item.DeleteSelf(cn);
            // Cleared so that a repeated save does not delete the same rows again.
            base.DeletedList.Clear();
            foreach (WholegoodImportDetail item in this)
            {
                // New rows are inserted and rows loaded from the database are updated, each with
                // the header as parent.
                if (item.IsNew)
                    item.Insert(cn, parent);
                else
                    item.Update(cn, parent);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
