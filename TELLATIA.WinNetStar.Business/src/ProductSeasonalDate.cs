/*
 * Represents one seasonal span of months for a product detail, either loaded from a reader row or
 * made new with a negative temporary id. Its parent list saves it inside a transaction with
 * Insert, Update or DeleteSelf. Each runs one stored procedure and then resets the new and dirty
 * flags. Update restamps the last-modified user and time, while Insert sends the values set when
 * the object was built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
      /// <summary>
      /// Editable child: a span of months in which a part is seasonal at a location; it is saved
      /// only through the parent list's transaction.
      /// </summary>
      [Serializable()]
    public class ProductSeasonalDate : BusinessBase<ProductSeasonalDate>
    {
      #region Business Properties and Methods

      //declare members
      private static int _lastId;
      /// <summary>
      /// Negative while unsaved, and the stored id after a fetch or insert; it is also the identity
      /// that GetIdValue returns.
      /// </summary>
      private int _productseasonaldateId;
      private int _productdetailId = 0;
      private int _startMonth = 0;
      private int _endMonth = 0;
      /// <summary>
      /// These defaults take the current user and time when the object is built, and they are what
      /// a first insert sends.
      /// </summary>
      private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
      private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

      [System.ComponentModel.DataObjectField(true, true)]
      public int ProductseasonaldateId
      {
         get
         {
           CanReadProperty("ProductseasonaldateId", true);
            return _productseasonaldateId;
         }
      }

      public int StartMonth
      {
         get
         {
           CanReadProperty("StartMonth", true);
            return _startMonth;
         }
         set
         {
           CanWriteProperty("StartMonth", true);
              // The field is flagged as changed only when the value differs, so setting the same
              // month leaves the object clean and Update skips it.
              if (!_startMonth.Equals(value))
              {
            _startMonth = value;
            PropertyHasChanged("StartMonth");
              }
         }
      }

      public int EndMonth
      {
         get
         {
           CanReadProperty("EndMonth", true);
            return _endMonth;
         }
         set
         {
           CanWriteProperty("EndMonth", true);
              if (!_endMonth.Equals(value))
              {
            _endMonth = value;
            PropertyHasChanged("EndMonth");
              }
         }
      }

      protected override object GetIdValue()
      {
         return _productseasonaldateId;
      }

      #endregion

      #region Factory Methods

      internal static ProductSeasonalDate NewProductSeasonalDate()
      {
          return new ProductSeasonalDate();
      }

      internal static ProductSeasonalDate GetProductSeasonalDate(SafeDataReader dr)
      {
          return new ProductSeasonalDate(dr);
      }

      private ProductSeasonalDate()
      {
         // New unsaved rows get decreasing negative ids (-1, -2, ...) until the insert returns the
         // real one.
         _productseasonaldateId = System.Threading.Interlocked.Decrement(ref _lastId);
         MarkAsChild();
      }

      /// <summary>
      /// The row is read straight into the fields here, and MarkOld then leaves the object neither
      /// new nor dirty.
      /// </summary>
      private ProductSeasonalDate(SafeDataReader dr)
      {
         MarkAsChild();
         _productseasonaldateId = dr.GetInt32("ProductSeasonalDate_ID");
         _productdetailId = dr.GetInt32("ProductDetail_ID");
         _startMonth = dr.GetInt32("StartMonth");
         _endMonth = dr.GetInt32("EndMonth");
         _lastModifiedBy = dr.GetString("Last_Modified_By");
         _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
         MarkOld();
      }

      internal void Insert(SqlTransaction tr, ProductDetail parent)
      {
          // Objects that are new but were never edited are not inserted.
          if (!this.IsDirty) return;

          using (SqlCommand cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "AddProductSeasonalDate";
            // The parent's id is copied in here, once the parent itself has been inserted.
            _productdetailId = parent.ProductdetailId;
            AddParameters(cm);
            // The temporary id seeds the output parameter. After the call it holds the database's
            // id, so for example -2 becomes the new row's id.
            cm.Parameters.AddWithValue("@NewProductSeasonalDate_ID", _productseasonaldateId);
            cm.Parameters["@NewProductSeasonalDate_ID"].Direction = ParameterDirection.Output;
            cm.ExecuteNonQuery();
            _productseasonaldateId = (int)cm.Parameters["@NewProductSeasonalDate_ID"].Value;
         }
          MarkOld();
      }

      internal void Update(SqlTransaction tr, ProductDetail parent)
      {
          // An unchanged row sends nothing, and its audit fields keep their stored values.
          if (!this.IsDirty) return;

         // Audit fields are stamped just before each update.
         _lastModifiedBy = ApplicationContext.User.Identity.Name;
         _lastModifiedDate = new SmartDate(System.DateTime.Now);
          using (SqlCommand cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "UpdateProductSeasonalDate";
            // The id goes first, followed by the same five values the insert sends.
            cm.Parameters.AddWithValue("@ProductSeasonalDate_ID", _productseasonaldateId);
            AddParameters(cm);
            cm.ExecuteNonQuery();
         }
          MarkOld();
      }

      /// <summary>
      /// Shared by insert and update, so both procedures get the product detail id, both months and
      /// the audit fields in the same way.
      /// </summary>
      private void AddParameters(SqlCommand cm)
      {
          cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
          cm.Parameters.AddWithValue("@StartMonth", _startMonth);
          cm.Parameters.AddWithValue("@EndMonth", _endMonth);
          cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
          cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      }

      internal void DeleteSelf(SqlTransaction tr)
      {
         // A row never inserted has nothing to delete.
         if (this.IsNew) return;

         using (SqlCommand cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
            cm.CommandText = "DeleteProductSeasonalDate";
            cm.Parameters.AddWithValue("@ProductSeasonalDate_ID", _productseasonaldateId);
            cm.ExecuteNonQuery();
         }
         // MarkNew records that the row is gone, so if the object were saved again it would be
         // inserted.
         MarkNew();
      }

      #endregion
   }

}
