/*
 * Contains a plain data holder, CoreGrouping, and the child list of ProductCoreTemp items. The
 * list is filled from a SafeDataReader, one item per row. It is saved within a caller's
 * transaction: removed items are deleted first, then each remaining item is inserted or updated
 * against the same parent container.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// All fields are public and start at zero or empty string. The ArrayLists are untyped, so any
    /// object can be added and readers must cast.
    /// </summary>
    public class CoreGrouping
    {
        public int TaxStatusId = 0;
        public int Quantity = 0;
        public decimal Price = 0;
        public decimal Cost = 0;
        public string ItemNumber = string.Empty;
        public string Description = string.Empty;
        public string PartNumber = string.Empty;
        public string OEMVendor = string.Empty;
        public string OEMDivision = string.Empty;
        public string Pricebook = string.Empty;
        public int ProductId = 0;
        public System.Collections.ArrayList CoreIDs = new System.Collections.ArrayList();
        public System.Collections.ArrayList DocumentCheckIDs = new System.Collections.ArrayList();
        public System.Collections.ArrayList LinkIDs = new System.Collections.ArrayList();
        public System.Collections.ArrayList DocumentCheckStamps = new System.Collections.ArrayList();

        public CoreGrouping()
        {
        }
    }

    [Serializable()]
    public class ProductCoreTemps : BusinessListBase<ProductCoreTemps, ProductCoreTemp>
    {
        /// <summary>
        /// Called by CSLA when data binding requests a new row. The item comes from the child
        /// factory, so it is a new, dirty child.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductCoreTemp item = ProductCoreTemp.NewProductCoreTemp();
            Add(item);
            return item;
        }

        #region Factory Methods

        internal static ProductCoreTemps NewProductCoreTemps()
        {
            return new ProductCoreTemps();
        }

        internal static ProductCoreTemps GetProductCoreTemps(SafeDataReader dr)
        {
            return new ProductCoreTemps(dr);
        }

        #endregion

        #region Constructor

        private ProductCoreTemps()
        {
            MarkAsChild();
        }

        private ProductCoreTemps(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// List-changed events are off while rows load, so bound controls are not notified once per
        /// row. The loop advances the reader itself, and each row becomes one item.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(ProductCoreTemp.GetProductCoreTemp(dr));
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        /// <summary>
        /// Deletions run first and DeletedList is then cleared, so removed items are not deleted
        /// again on the next save. Each item decides for itself whether it is dirty enough to
        /// write.
        /// </summary>
        internal void Update(SqlTransaction tr, ICoreContainer parent)
        {
            RaiseListChangedEvents = false;
            foreach (ProductCoreTemp item in DeletedList)
                item.DeleteSelf(tr);
            DeletedList.Clear();
            foreach (ProductCoreTemp item in this)
            {
                // IsNew picks the path. New items get a database id from AddProductCoreTemp.
                // Existing ones are matched by Database_ID in UpdateProductCoreTemp.
                if (item.IsNew)
                {
                    item.Insert(tr, parent);
                }
                else
                {
                    item.Update(tr, parent);
                }
            }
            RaiseListChangedEvents = true;
        }
    }
}
