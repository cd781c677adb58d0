/*
 * Child list of price-file import detail rows belonging to one PriceFileImportHeader; it is only
 * created or loaded by the header and saved through the header's connection.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class PriceFileImports : BusinessListBase<PriceFileImports, PriceFileImport>
    {
        #region Factory Methods

        /// <summary>
        /// Supports adding a row through data binding by creating a new blank item and adding it to
        /// the list.
        /// </summary>
        protected override object AddNewCore()
        {
            PriceFileImport item = PriceFileImport.NewPriceFileImport();
            Add(item);
            return item;
        }

        internal static PriceFileImports NewPriceFileImports()
        {
            return new PriceFileImports();
        }

        internal static PriceFileImports GetPriceFileImports(SafeDataReader dr)
        {
            return new PriceFileImports(dr);
        }

        private PriceFileImports()
        {
            // Marked as a child so it is saved only through its parent and not on its own.
            MarkAsChild();
        }

        private PriceFileImports(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion Factory Methods

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Change notifications are turned off while rows are added in bulk and turned back on
            // afterwards.
            RaiseListChangedEvents = false;
            while (dr.Read())
                Add(PriceFileImport.GetPriceFileImport(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, PriceFileImportHeader parent)
        {
            RaiseListChangedEvents = false;
            // Removed items are deleted before new or changed items are written, and the deleted
            // list is cleared so they are not deleted again on the next save.
            foreach (PriceFileImport item in DeletedList)
                item.DeleteSelf(cn);
            DeletedList.Clear();
            foreach (PriceFileImport item in this)
            {
                // Each remaining item is inserted or updated according to its IsNew flag, with the
                // header passed in as the parent.
                if (item.IsNew)
                    item.Insert(cn, parent);
                else
                    item.Update(cn, parent);
            }
            RaiseListChangedEvents = true;
        }
        #endregion Data Access
    }
}
