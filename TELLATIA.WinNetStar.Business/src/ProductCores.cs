/*
 * Holds product cores as a child list. NewProductCores starts an empty list. GetProductCores fills
 * one through the data portal with one ProductCore per row returned for a customer and company.
 * The owner calls Update with its own transaction: removed cores are deleted first, then new ones
 * are inserted and loaded ones updated. Committing or rolling back stays with the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child list of the <see cref="ProductCore"/> rows of a document; the owning document saves
    /// it through Update inside its own transaction. GetProductCores loads a customer's cores of a
    /// company, from which the document takes the ones it works on.
    /// </summary>
    [Serializable()]
    public class ProductCores : BusinessListBase<ProductCores, ProductCore>
    {
        #region Business Methods

        /// <summary>
        /// Data binding calls this for a new row. The item is added before it is returned, so the
        /// list and the bound control match.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductCore item = ProductCore.NewProductCore();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        internal static ProductCores NewProductCores()
        {
            return new ProductCores();
        }

        internal static ProductCores GetProductCores(int customerid, int companyid)
        {
            return DataPortal.Fetch<ProductCores>(new FilterCriteria(customerid, companyid));
        }

        private ProductCores()
        {
            // Being marked as a child means the list is saved through its owner's Update, not on
            // its own.
            MarkAsChild();
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int Customer_ID;
            public int Company_ID;

            public FilterCriteria(int customer_id, int company_id)
            {
                Customer_ID = customer_id;
                Company_ID = company_id;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the fetch wait without limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetProductCores";
                    cm.Parameters.AddWithValue("@Customer_ID", criteria.Customer_ID);
                    cm.Parameters.AddWithValue("@Company_ID", criteria.Company_ID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(ProductCore.GetProductCore(dr));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr)
        {
            // List-change events are off for the save and are turned back on after all items are
            // written.
            RaiseListChangedEvents = false;

            foreach (ProductCore item in DeletedList)
                item.DeleteSelf(tr);
            // This runs only after every delete has returned. If a delete throws, the removed
            // cores stay in the list and the exception goes to the caller.
            DeletedList.Clear();

            foreach (ProductCore item in this)
            {
                if (item.IsNew)
                    item.Insert(tr);
                else
                    item.Update(tr);
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
