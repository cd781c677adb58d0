/*
 * Root editable list of product categories. GetProductCategories loads, through the data portal,
 * every row returned by the GetProductCategories stored procedure. Saving runs DataPortal_Update,
 * which deletes removed items, then inserts new ones and updates changed ones. Both the fetch and
 * the save run inside a TransactionScope, and every child command uses the single connection
 * opened there.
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
    public class ProductCategories : BusinessListBase<ProductCategories, ProductCategory>
   {
        #region Business Methods
        /// <summary>
        /// Supplies a blank ProductCategory, with a negative temporary id, when a bound control
        /// adds a row.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductCategory item = ProductCategory.NewProductCategory();
            Add(item);
            return item;
        }
        #endregion

        #region Factory Methods  
      private ProductCategories()
      { /* require use of factory method */ }

      public static ProductCategories NewProductCategories()
      {
         return new ProductCategories();
      }

      public static ProductCategories GetProductCategories()
      {
         // FilterCriteria carries no values. Its type only lets the data portal route the call to
         // the matching DataPortal_Fetch.
         return DataPortal.Fetch<ProductCategories>(new FilterCriteria());
      }
      #endregion
      #region Data Access

       [Serializable()]
      private class FilterCriteria
      {
       public FilterCriteria() {}
      }
      
      /// <summary>
      /// The TransactionScope attribute makes the data portal wrap the call in a transaction, and a
      /// SqlConnection opened inside it enlists automatically.
      /// </summary>
      [Transactional(TransactionalTypes.TransactionScope)]
      private void DataPortal_Fetch(FilterCriteria criteria)
      {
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
            cm.CommandText = "GetProductCategories";

            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
               while (dr.Read())
               {
                  Add(ProductCategory.GetProductCategory(dr));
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
             // Every child command reuses this open connection. All deletes, inserts and updates
             // commit together when the method returns normally, and roll back if any of them
             // throws.
             cn.Open();
            // loop through each deleted child object
            foreach (ProductCategory obj in DeletedList)
               obj.DeleteSelf(cn);

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (ProductCategory obj in this)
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
