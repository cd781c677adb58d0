/*
 * Editable child object linking one product detail to one bin location, with a flag marking the
 * primary bin. It is created blank through NewProductBinLocation or from a reader row through
 * GetProductBinLocation. Only its parent list saves it, passing the open SqlTransaction and the
 * owning ProductDetail into Insert, Update or DeleteSelf. Each save runs one stored procedure on
 * that transaction; an insert reads the new database id back through an output parameter, and an
 * update stamps the current user and time first. Code and Description are loaded for display, and
 * none of the save commands sends them.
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
    public class ProductBinLocation : BusinessBase<ProductBinLocation>
    {
      #region Business Properties and Methods

      //declare members
      private static int _lastId;
      private int _productbinassociationId;
      private int _productdetailId = 0;
      private int _binlocationId = 0;
      private string _code = string.Empty;
      private string _description = string.Empty;
      private bool _primarybin = false;
      /// <summary>
      /// Defaults to the signed-in user's name, and the date to the current time, at construction.
      /// An insert sends these values as they are, while an update overwrites them first.
      /// </summary>
      private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
      private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
      [System.ComponentModel.DataObjectField(true, true)]
      public int ProductbinassociationId
      {
         get
         {
           // Passing true makes CanReadProperty throw, rather than return false, when
           // authorization rules deny the read.
           CanReadProperty("ProductbinassociationId", true);
            return _productbinassociationId;
         }
      }

      public int ProductdetailId
      {
         get
         {
           CanReadProperty("ProductdetailId", true);
            return _productdetailId;
         }
         set
         {
           CanWriteProperty("ProductdetailId", true);
              // Stores only a real change. PropertyHasChanged then marks the object dirty and
              // re-runs this property's rules, which is what makes the parent list save the
              // object.
              if (!_productdetailId.Equals(value))
              {
            _productdetailId = value;
            PropertyHasChanged("ProductdetailId");
              }
         }
      }

      public int BinlocationId
      {
         get
         {
           CanReadProperty("BinlocationId", true);
            return _binlocationId;
         }
         set
         {
           CanWriteProperty("BinlocationId", true);
              if (!_binlocationId.Equals(value))
              {
            _binlocationId = value;
            PropertyHasChanged("BinlocationId");
              }
         }
      }

      public bool PrimaryBin
      {
          get
          {
              CanReadProperty("PrimaryBin", true);
              return _primarybin;
          }
          set
          {
              CanWriteProperty("PrimaryBin", true);
              if (!_primarybin.Equals(value))
              {
                  _primarybin = value;
                  PropertyHasChanged("PrimaryBin");
              }
          }
      }

     

      public string Code
      {
          get
          {
              { CanReadProperty("Code", true); return _code; }
          }
          set
          {
              CanWriteProperty("Code", true);
              // A null assignment is stored as an empty string, so the Equals call and later
              // readers never see null.
              if (value == null) value = string.Empty;
              if (!_code.Equals(value))
              {
                  _code = value;
              }
          }
      }

      public string Description
      {
          get
          {
              CanReadProperty("Description", true); return _description;
          }
          set
          {
              CanWriteProperty("Description", true);
              if (value == null) value = string.Empty;
              if (!_description.Equals(value))
              {
                  _description = value;
              }
          }
      }

      public string LastModifiedBy
      {
          get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
          set
          {
              CanWriteProperty("LastModifiedBy", true);
              if (value == null) value = string.Empty;
              if (!_lastModifiedBy.Equals(value))
              {
                  _lastModifiedBy = value;
                  PropertyHasChanged("LastModifiedBy");
              }
          }
      }

      public DateTime LastModifiedDate
      {
          get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
      }

      public string LastModifiedDateString
      {
          get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
          set
          {
              CanWriteProperty("LastModifiedDateString", true);
              if (value == null) value = string.Empty;
              if (!_lastModifiedDate.Equals(value))
              {
                  _lastModifiedDate.Text = value;
                  PropertyHasChanged("LastModifiedDateString");
              }
          }
      }

      protected override object GetIdValue()
      {
         return _productbinassociationId;
      }

      #endregion

      #region Validation Rules

      private void AddCustomRules()
      {
      }

      private void AddCommonRules()
      {
          // LastModifiedBy must be non-empty and at most 50 characters, and the date string must
          // be non-empty.
          ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
          ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
      }

      protected override void AddBusinessRules()
      {
          AddCommonRules();
          AddCustomRules();
      }

      #endregion

      #region Authorization Rules

      protected override void AddAuthorizationRules()
      {
      }

      #endregion

      #region Factory Methods

      internal static ProductBinLocation NewProductBinLocation()
      {
          return new ProductBinLocation();
      }

      internal static ProductBinLocation GetProductBinLocation(SafeDataReader dr)
      {
          return new ProductBinLocation(dr);
      }

      private ProductBinLocation()
      {
         
         
         // Interlocked makes the decrement atomic, so objects created on different threads still
         // get different temporary ids. Example: with _lastId at -2, the next new object gets -3.
         _productbinassociationId = System.Threading.Interlocked.Decrement(ref _lastId);
         // Rules run at once, so broken rules are visible before anything is edited.
         ValidationRules.CheckRules();
         // Marks the object as a child so it is saved through its parent rather than on its own.
         MarkAsChild();
      }

      private ProductBinLocation(SafeDataReader dr)
      {
         
         MarkAsChild();
         Fetch(dr);
      }

      private void Fetch(SafeDataReader dr)
      {
         // Value properties
         FetchObject(dr);
         // Flags the loaded object as existing and not dirty, so a save with no edits writes
         // nothing. The rules are then checked against the loaded values.
         MarkOld();
         // check all object rules and property rules
         ValidationRules.CheckRules();
         // get child objects
         FetchChildren(dr);
      }

      private void FetchObject(SafeDataReader dr)
      {
         _productbinassociationId = dr.GetInt32("ProductBinAssociation_ID");
         _productdetailId          = dr.GetInt32("ProductDetail_ID");
         _binlocationId            = dr.GetInt32("BinLocation_ID");
         // A NULL column reads as false, 0 or an empty string through SafeDataReader.
         _primarybin              = dr.GetBoolean("PrimaryBin");
         _code = dr.GetString("Code");
         _description = dr.GetString("Description");
         _lastModifiedBy = dr.GetString("Last_Modified_By");
         _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      }

      private void FetchChildren(SafeDataReader dr)
      {
       
      }

      internal void Insert(
      SqlTransaction tr, ProductDetail parent)
      {
          // Nothing is written for a clean object. Otherwise the row is inserted, the object is
          // marked old so the next save runs an update, and children are saved last.
          if (! this.IsDirty) return;
         
            ExecuteInsert(tr,parent);
            MarkOld();
            UpdateChildren(tr);
         
      }

      private void ExecuteInsert(
        SqlTransaction tr, ProductDetail parent)
      {
        
          // The command uses the transaction's own connection and is enlisted in it. SqlClient
          // requires the Transaction property to be set while the connection has a pending local
          // transaction.
          using (SqlCommand cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "AddProductBinAssociation";
            AddInsertParameters(cm, parent);
            cm.ExecuteNonQuery();
             // After ExecuteNonQuery, the output parameter holds the id assigned by the procedure,
             // which replaces the negative temporary id. The cast expects the procedure to have
             // set an int.
             _productbinassociationId = (int)cm.Parameters["@NewProductBinAssociation_ID"].Value; 
         }
      }

      private void AddInsertParameters( 
        SqlCommand cm, ProductDetail parent)
      {
          // The product detail id is taken from the parent at save time, overwriting any value set
          // on this object, so the row is tied to the parent passed in.
          _productdetailId = parent.ProductdetailId;
          cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
          cm.Parameters.AddWithValue("@BinLocation_ID", _binlocationId);
          cm.Parameters.AddWithValue("@PrimaryBin", _primarybin);
          cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
          cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
          // Sent with the current temporary id, then switched to Output below so the procedure can
          // return the new id in it.
          cm.Parameters.AddWithValue("@NewProductBinAssociation_ID", _productbinassociationId);

          cm.Parameters["@NewProductBinAssociation_ID"].Direction = ParameterDirection.Output;
      }

      internal void Update(
      SqlTransaction tr, ProductDetail parent)
      {
      
          // Clean objects are skipped. After a successful update, MarkOld clears the dirty flag.
          if (!this.IsDirty) return;
          if (IsDirty)
          {
              ExecuteUpdate(tr,parent);
              MarkOld();
          }
          UpdateChildren(tr);

      }

      private void ExecuteUpdate(
        SqlTransaction tr, ProductDetail parent)
      {
         // Stamps the current user and time before the parameters are built, so the row records
         // who last saved it rather than the values loaded from the database.
         _lastModifiedBy = ApplicationContext.User.Identity.Name;
         _lastModifiedDate = new SmartDate(System.DateTime.Now);

          using (SqlCommand cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "UpdateProductBinAssociation";
            AddUpdateParameters(cm, parent);
            cm.ExecuteNonQuery();
         }
      }

      private void AddUpdateParameters(
        SqlCommand cm, ProductDetail parent)
      {
          cm.Parameters.AddWithValue("@ProductBinAssociation_ID", _productbinassociationId);
          cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
          cm.Parameters.AddWithValue("@BinLocation_ID", _binlocationId);
          cm.Parameters.AddWithValue("@PrimaryBin", _primarybin);
          cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
          cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      }

      private void UpdateChildren(SqlTransaction tr)
      {
      }

      internal void DeleteSelf(SqlTransaction tr)
      {
        // A clean object is left alone, and a new one has no database row, so only saved objects
        // reach ExecuteDelete. MarkNew afterwards records that no row backs this instance any
        // more.
        if (!this.IsDirty) return;
          
          //- if this is a new object, then nothing to do so just return
         if (this.IsNew) return;
            
         // it's not a new object, so delete
         ExecuteDelete(tr);
         MarkNew();
      }

      private void ExecuteDelete(SqlTransaction tr)
      {
         // get the connection for this transaction
         using (SqlCommand cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "DeleteProductBinAssociation";
            // The delete is keyed on the association id alone. It runs inside the parent's
            // transaction, so it rolls back with the rest of the save.
            cm.Parameters.AddWithValue("@ProductBinAssociation_ID", _productbinassociationId);
            cm.ExecuteNonQuery();
         }
         
      }

      #endregion
   }
   
}
