/*
 * Root editable list of ProductCategoryRollup items, loaded and saved the same way as the category
 * list. GetProductCategoryRollups fetches all rows from the GetProductCategoryRollups stored
 * procedure through the data portal. Each row is turned into a child through
 * GetProductCategoryRollup. Saving runs DataPortal_Update inside a TransactionScope on one
 * connection: deleted items are handled first, then new items are inserted and the rest are
 * updated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Microsoft.VisualBasic;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ProductCategoryRollups : BusinessListBase<ProductCategoryRollups, ProductCategoryRollup>
   {
        #region Business Methods
        /// <summary>
        /// Creates a blank rollup through its factory when a bound control adds a row, and appends
        /// it.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductCategoryRollup item = ProductCategoryRollup.NewProductCategoryRollup();
            Add(item);
            return item;
        }
        #endregion

        #region Factory Methods  
      private ProductCategoryRollups()
      { /* require use of factory method */ }

      public static ProductCategoryRollups NewProductCategoryRollups()
      {
         return new ProductCategoryRollups();
      }

      public static ProductCategoryRollups GetProductCategoryRollups()
      {
         // The empty FilterCriteria only selects which DataPortal_Fetch runs.
         return DataPortal.Fetch<ProductCategoryRollups>(new FilterCriteria());
      }
      #endregion
      #region Data Access

       [Serializable()]
      private class FilterCriteria
      {
       public FilterCriteria() {}
      }
      
      [Transactional(TransactionalTypes.TransactionScope)]
      private void DataPortal_Fetch(FilterCriteria criteria)
      {
          // Change notifications stay off while rows are added and come back on after the
          // connection closes.
          this.RaiseListChangedEvents = false;
         using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
           cn.Open();
            ExecuteFetch(cn, criteria);
         }
          this.RaiseListChangedEvents = true;
      }

    
      private void ExecuteFetch(SqlConnection cn, FilterCriteria 
        criteria)
      {
         using (SqlCommand cm = cn.CreateCommand())
         {
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "GetProductCategoryRollups";

            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
               while (dr.Read())
               {
                  Add(ProductCategoryRollup.GetProductCategoryRollup(dr));
               }
            }
         }
      }

      [Transactional(TransactionalTypes.TransactionScope)]
      protected override void DataPortal_Update()
      {
          this.RaiseListChangedEvents = false;
         using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
             // Every child command gets this one connection, so the whole save shares the ambient
             // transaction and rolls back as a unit if any child throws.
             cn.Open();
            // loop through each deleted child object
            foreach (ProductCategoryRollup obj in DeletedList)
               obj.DeleteSelf(cn);

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (ProductCategoryRollup obj in this)
            {
               if (obj.IsNew)
               {
                  obj.Insert(cn);
               }
               else
               {
                  obj.Update(cn);
               }
            }
         }
          this.RaiseListChangedEvents = true;
      }
      #endregion
   }
}
