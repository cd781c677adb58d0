/*
 * Editable child object for one product category, holding an integer id and a description. Items
 * are created blank or from a reader row. Only the parent list saves them, passing its open
 * connection. The commands set no transaction, so they run in whatever transaction that connection
 * is enlisted in. Insert reads the new id back through an output parameter, Update sends the id
 * and description, and DeleteSelf removes the row by id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using Microsoft.VisualBasic;

namespace TELLATIA.WinNetStar.Business
{
      [Serializable()]
    public class ProductCategory : BusinessBase<ProductCategory>
    {
      #region Business Properties and Methods

      //declare members
      private static int _lastId;
      private int _id;
	    private string _description = string.Empty;

      [System.ComponentModel.DataObjectField(true, true)]
      public int ID
      {
         get
         {
           
            return _id;
         }
      }

      public string Description
      {
         get
         {
           
            return _description;
         }
         set
         {
            
            if (value == null) value = string.Empty;
            // Only a real change is stored. PropertyHasChanged marks the object dirty and
            // re-checks the Description rules.
            if (! _description.Equals(value))
            {
               _description = value;
               PropertyHasChanged("Description");
            }
         }
      }

      protected override object GetIdValue()
      {
         return _id;
      }

      #endregion

      #region Validation Rules

      private void AddCustomRules()
      {
      }

      private void AddCommonRules()
      {
          // Description must be non-empty and at most 255 characters. A new object starts with an
          // empty description, so it is invalid until one is set.
          ValidationRules.AddRule(CommonRules.StringRequired, "Description");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
      }

      protected override void AddBusinessRules()
      {
          AddCommonRules();
          AddCustomRules();
      }

      #endregion

      #region Factory Methods

      internal static ProductCategory NewProductCategory()
      {
          return new ProductCategory();
      }

      internal static ProductCategory GetProductCategory(SafeDataReader dr)
      {
          return new ProductCategory(dr);
      }

      private ProductCategory()
      {
         // The atomic decrement keeps temporary ids unique across threads.
         _id = System.Threading.Interlocked.Decrement(ref _lastId);
         // Checking rules right away exposes the empty-description error on a fresh object.
         ValidationRules.CheckRules();
         MarkAsChild();
      }

      private ProductCategory(SafeDataReader dr)
      {
         MarkAsChild();
         Fetch(dr);
      }

      private void Fetch(SafeDataReader dr)
      {
         // Value properties
         FetchObject(dr);
         // Loaded objects are marked existing and clean before their rules are checked.
         MarkOld();
         // check all object rules and property rules
         ValidationRules.CheckRules();
         // get child objects
         FetchChildren(dr);
      }

      private void FetchObject(SafeDataReader dr)
      {
         _id = dr.GetInt32("ProductCategoryID");
         _description = dr.GetString("Description");
      }

      private void FetchChildren(SafeDataReader dr)
      {
      }

      internal void Insert(
        SqlConnection cn)
      {
          // A clean object writes nothing. After the insert, MarkOld makes the next save an
          // update.
          if (!this.IsDirty) return;
          ExecuteInsert(cn);
          MarkOld();
          
          UpdateChildren(cn);
         
      }

      private void ExecuteInsert(SqlConnection cn)
      {

          using (SqlCommand cm = cn.CreateCommand())
         {
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "AddProductCategory";
            AddInsertParameters(cm);
            cm.ExecuteNonQuery();
            // The procedure's output parameter replaces the negative temporary id with the stored
            // id; the cast expects an int.
            _id = (int)cm.Parameters["@NewProductCategoryID"].Value; 
         }
      }

      private void AddInsertParameters(SqlCommand cm)
      {
          cm.Parameters.AddWithValue("@Description", _description);

          // Added with the temporary id, then turned into an output parameter that carries back
          // the new id.
          cm.Parameters.AddWithValue("@NewProductCategoryID", _id);

          cm.Parameters["@NewProductCategoryID"].Direction = ParameterDirection.Output;
      }

      internal void Update(
        SqlConnection cn)
      {
          if (!this.IsDirty) return;
          if (IsDirty)
          {
              ExecuteUpdate(cn);
              MarkOld();
          }
          UpdateChildren(cn);
      }

      private void ExecuteUpdate(SqlConnection cn)
      {
          using (SqlCommand cm = cn.CreateCommand())
         {
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "UpdateProductCategory";
            AddUpdateParameters(cm);
            cm.ExecuteNonQuery();
         }
      }

      private void AddUpdateParameters(SqlCommand cm)
      {
          cm.Parameters.AddWithValue("@ProductCategoryID", _id);
          cm.Parameters.AddWithValue("@Description", _description);

      }

      private void UpdateChildren(SqlConnection cn)
      {
      }

      internal void DeleteSelf(SqlConnection cn)
      {
        // Only saved objects that are dirty reach the delete, since a new object has no row.
        // MarkNew afterwards records that no row backs this instance.
        if (!this.IsDirty) return;
          
          //- if this is a new object, then nothing to do so just return
         if (this.IsNew) return;
            
         // it's not a new object, so delete
         ExecuteDelete(cn);
         MarkNew();
      }

      private void ExecuteDelete(SqlConnection cn)
      {
          using (SqlCommand cm = cn.CreateCommand())
         {
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "DeleteProductCategory";
            cm.Parameters.AddWithValue("@ProductCategoryID", _id);
            cm.ExecuteNonQuery();
         }
         
      }

      #endregion
   }
}
