/*
 * Loads every supplier type into an editable CSLA list and writes the list's changes back.
 * GetSupplierTypes goes through the data portal to DataPortal_Fetch, which opens a connection and
 * adds one child per row that GetSupplierTypes returns. A save runs DataPortal_Update on one
 * connection: removed children are deleted first, then new ones are inserted and the rest updated.
 * Every data portal method here is marked Transactional.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Root editable list of all supplier types; every change is written in a single
    /// TransactionScope.
    /// </summary>
    [Serializable()]
    public class SupplierTypes : BusinessListBase<SupplierTypes, SupplierType>
   {
        #region Business Methods
        /// <summary>
        /// BindingList.AddNew, for example from a grid's new row, calls this. The child is made by
        /// the SupplierType factory and joins the list before it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            SupplierType item = SupplierType.NewSupplierType();
            Add(item);
            return item;
        }
        #endregion

        #region Factory Methods  
      private SupplierTypes()
      { /* require use of factory method */ }

      /// <summary>
      /// Going through DataPortal.Fetch lets CSLA run DataPortal_Fetch locally or on an application
      /// server.
      /// </summary>
      public static SupplierTypes GetSupplierTypes()
      {
         // The criteria holds no filters, so every supplier type is loaded.
         return DataPortal.Fetch<SupplierTypes>(new FilterCriteria());
      }
      #endregion
      #region Data Access

       /// <summary>
       /// Serializable so the data portal can carry the criteria across a remote boundary.
       /// </summary>
       [Serializable()]
      private class FilterCriteria
      {
       public FilterCriteria() {}
      }
      
      [Transactional(TransactionalTypes.TransactionScope)]
      private void DataPortal_Fetch(FilterCriteria criteria)
      {
          // ListChanged is off while rows are added, so bound controls are not refreshed once per
          // row. It is turned back on after the connection closes.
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
            cm.CommandText = "GetSupplierTypes";

            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
               while (dr.Read())
               {
                  Add(SupplierType.GetSupplierType(dr));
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
             // Deletes run before inserts and updates. DeletedList is then cleared so the same
             // children are not deleted again on the next save.
             cn.Open();
            // loop through each deleted child object
            foreach (SupplierType obj in DeletedList)
               obj.DeleteSelf(cn);

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (SupplierType obj in this)
            {
               // IsNew chooses the path: Insert for children never saved, Update for the rest.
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
          // Bound controls receive list notifications again once the save is done.
          this.RaiseListChangedEvents = true;
      }
      #endregion
   }
}
