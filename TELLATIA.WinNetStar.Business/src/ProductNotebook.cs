/*
 * Holds the notes of one product. The internal factories build it as a child, either empty or
 * filled from a reader, for a product to load and save. The public factory instead fetches it
 * through the data portal by product id, as a root list that uses its own connection. Saving, done
 * by the product, deletes removed notes first and then inserts or updates the rest on the
 * product's transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The notes of one product. A Product loads it from its own result set and saves it in its
    /// own transaction; other callers fetch it on its own by product id to read it.
    /// </summary>
    [Serializable()]
    public class ProductNotebook : BusinessListBase<ProductNotebook, ProductNote>
    {
        protected override object AddNewCore()
        {
            ProductNote item = ProductNote.NewProductNote();
            this.Add(item);
            return item;
        }

        #region Factory Methods

        internal static ProductNotebook NewProductNotebook()
        {
            ProductNotebook notebook = new ProductNotebook();
            notebook.MarkAsChild();
            return notebook;
        }

        internal static ProductNotebook GetProductNotebook(SafeDataReader dr)
        {
            ProductNotebook notebook = new ProductNotebook();
            notebook.MarkAsChild();
            notebook.Fetch(dr);
            return notebook;
        }

        public static ProductNotebook GetProductNotebook(int productid)
        {
            // DataPortal.Fetch builds the list and calls DataPortal_Fetch with this criteria.
            // Unlike the lists the internal factories return, this one is not marked as a child.
            return DataPortal.Fetch<ProductNotebook>(new Criteria(productid));
        }

        private ProductNotebook()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the criteria can travel through the data portal.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int ProductId;

            public Criteria(int productid)
            {
                ProductId = productid;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // The connection lives only for this fetch and is closed when the using block ends.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetProductNotebook";
                    cm.Parameters.AddWithValue("@Product_ID", criteria.ProductId);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        Fetch(dr);
                    }
                }
            }
        }

        private void Fetch(SafeDataReader dr)
        {
            // Events are off while the rows are added, so bound lists are not told of each one.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(ProductNote.GetProductNote(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, Product parent)
        {
            this.RaiseListChangedEvents = false;
            foreach (ProductNote item in DeletedList)
            {
                item.DeleteSelf(tr);
            }
            // Cleared after the deletes so the same notes are not deleted again on a later save.
            DeletedList.Clear();

            foreach (ProductNote item in this)
            {
                if (item.IsNew)
                {
                    item.Insert(tr, parent);
                }
                else
                {
                    item.Update(tr, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
