/*
 * Holds the user lookup codes of one product detail as a CSLA child list. The list loads them from
 * a reader positioned on their rows and saves them inside the product detail's transaction. Update
 * removes the deleted items first, then inserts new ones and updates the rest, and each item skips
 * the database when it is clean.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child list of the user lookup codes given to a product at one location, saved inside the product detail's transaction.
    /// </summary>
    [Serializable()]
    public class ProductUserCodes : BusinessListBase<ProductUserCodes, ProductUserCode>
    {
        #region Business Methods

        /// <summary>
        /// Used when a bound control adds a row; the new item carries a negative temporary id and a
        /// lookup-code id of 0 until one is set.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductUserCode item = ProductUserCode.NewProductUserCode();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        internal static ProductUserCodes NewProductUserCodes()
        {
            return new ProductUserCodes();
        }

        internal static ProductUserCodes GetProductUserCodes(SafeDataReader dr)
        {
            return new ProductUserCodes(dr);
        }

        private ProductUserCodes()
        {
            MarkAsChild();
        }

        private ProductUserCodes(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // List events stay off during loading, so a bound control is not notified once per
            // row.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                // Each row becomes one old, clean item; a reader with no rows leaves the list
                // empty.
                Add(ProductUserCode.GetProductUserCode(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, ProductDetail parent)
        {
            this.RaiseListChangedEvents = false;
            // Deletes run before inserts and updates, all in the same transaction.
            foreach (ProductUserCode obj in DeletedList)
                obj.DeleteSelf(tr);
            // Emptied so the next save does not walk these items again.
            DeletedList.Clear();

            foreach (ProductUserCode obj in this)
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
