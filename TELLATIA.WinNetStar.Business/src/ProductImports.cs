/*
 * Child list of product import rows owned by ProductImportHeader, filled from the header's open
 * reader and saved on the header's connection. MarkAsChild makes it save only through its parent.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ProductImports : BusinessListBase<ProductImports, ProductImport>
    {
        /// <summary>
        /// Code to implement a child BindingList that raises changed events as a BusinessListBase subclass.
        /// </summary>


        #region Factory Methods

        protected override object AddNewCore()
        {
            // Used by binding when a user adds a row, so the new item joins the list.
            ProductImport item = ProductImport.NewProductImport();
            Add(item);
            return item;
        }

        internal static ProductImports NewProductImports()
        {
            return new ProductImports();
        }

        internal static ProductImports GetProductImports(SafeDataReader dr)
        {
            return new ProductImports(dr);
        }

        private ProductImports()
        {
            MarkAsChild();
        }

        private ProductImports(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Change events are turned off during bulk loading and turned back on afterward.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(ProductImport.GetProductImport(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(System.Data.SqlClient.SqlConnection cn, ProductImportHeader parent)
        {
            RaiseListChangedEvents = false;
            // Removed items are deleted before saving the rest. Clearing DeletedList stops them
            // from being deleted again on the next save.
            foreach (ProductImport item in base.DeletedList)
                item.DeleteSelf(cn);
            base.DeletedList.Clear();
            foreach (ProductImport item in this)
            {
                // New items are inserted and existing items are updated.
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
