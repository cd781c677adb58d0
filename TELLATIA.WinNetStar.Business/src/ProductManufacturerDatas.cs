/*
 * Keeps a product's manufacturer data values as a child list. It is filled from a reader row by
 * row and saved by its parent product, which passes in the open transaction.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child list of a product's manufacturer data values, saved inside the product's transaction.
    /// </summary>
    [Serializable()]
    public class ProductManufacturerDatas : BusinessListBase<ProductManufacturerDatas, ProductManufacturerData>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            ProductManufacturerData item = ProductManufacturerData.NewProductManufacturerData();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        internal static ProductManufacturerDatas NewProductManufacturerDatas()
        {
            return new ProductManufacturerDatas();
        }

        internal static ProductManufacturerDatas GetProductManufacturerDatas(SafeDataReader dr)
        {
            return new ProductManufacturerDatas(dr);
        }

        private ProductManufacturerDatas()
        {
            MarkAsChild();
        }

        private ProductManufacturerDatas(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // List change events are off while rows are added, so bound controls get no event for
            // each row.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(ProductManufacturerData.GetProductManufacturerData(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, Product parent)
        {
            this.RaiseListChangedEvents = false;
            // Deletes run first and the deleted list is then cleared, so a second save does not
            // delete the same rows again.
            foreach (ProductManufacturerData obj in DeletedList)
                obj.DeleteSelf(tr);
            DeletedList.Clear();

            foreach (ProductManufacturerData obj in this)
            {
                // Each remaining item is inserted if new and updated otherwise; both calls return
                // at once for items that are not dirty.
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
