/*
 * Keeps a product's extra UPC codes as a CSLA child list. The list loads from a reader positioned
 * on the UPC rows and saves inside the product's transaction. Update first deletes the items
 * removed from the list, then inserts new items and updates the remaining ones, and each item
 * decides for itself whether it needs a database call.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child list of a product's additional UPC codes, saved inside the product's transaction.
    /// </summary>
    [Serializable()]
    public class ProductUPCs : BusinessListBase<ProductUPCs, ProductUPC>
    {
        #region Business Methods

        /// <summary>
        /// Called when a bound control adds a row; the new item already carries a negative
        /// temporary id and is in the list before it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductUPC item = ProductUPC.NewProductUPC();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        internal static ProductUPCs NewProductUPCs()
        {
            return new ProductUPCs();
        }

        internal static ProductUPCs GetProductUPCs(SafeDataReader dr)
        {
            return new ProductUPCs(dr);
        }

        private ProductUPCs()
        {
            MarkAsChild();
        }

        private ProductUPCs(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Turning list events off stops a bound control from reacting to every row added; they
            // are turned back on once loading ends.
            this.RaiseListChangedEvents = false;
            // Reads until the reader runs out of rows; each row becomes one old, clean item, and
            // no rows leave the list empty.
            while (dr.Read())
            {
                Add(ProductUPC.GetProductUPC(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, Product parent)
        {
            this.RaiseListChangedEvents = false;
            // Deletes run before inserts, so a code that was removed and entered again with the
            // same value is gone from the table before its new row is added.
            foreach (ProductUPC obj in DeletedList)
                obj.DeleteSelf(tr);
            // Emptying the deleted list keeps these items from being visited again on the next
            // save.
            DeletedList.Clear();

            foreach (ProductUPC obj in this)
            {
                if (obj.IsNew)
                    obj.Insert(tr, parent);
                else
                    obj.Update(tr, parent);
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
