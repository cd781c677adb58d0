/*
 * Read-only view of one product association row. Its values are copied once from a SafeDataReader
 * row at construction and never change afterward. The linked product is not loaded with the row.
 * The first read of AssociatedProduct looks it up and caches it on the instance; reading QOH, Bin,
 * Description or Cost also triggers that read. The lookup keys are location, part number, price
 * book, OEM vendor and division. Instances come only from GetProductAssociationItem, which a
 * caller positioned on a row invokes once per row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Microsoft.VisualBasic;

namespace TELLATIA.WinNetStar.Business
{
   [Serializable()]
    public class ProductAssociationItem : ReadOnlyBase<ProductAssociationItem>
   {
     
     #region Business Properties and Methods
      //declare members
      private int _databaseId = 0;
      private int _productassociationtypeId = 0;
      private int _productId = 0;
      private int _quantityRequired = 0;
      private string _priceBook = string.Empty;
      private string _partNumber = string.Empty;
      private string _oEMVendor = string.Empty;
      private string _oEMDivision = string.Empty;
      private string _lastModifiedBy = string.Empty;
      /// <summary>
      /// Starts as today's date. Fetch replaces it and passes along this initial value's
      /// empty-handling setting for when the column is empty.
      /// </summary>
      private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
      private string _productassociationtypeDesc = string.Empty;
      private bool _hideAssoc = false;

      private bool _isCatalog = false;
      private int _locationid = 0;
      private int _parentid = 0;
      /// <summary>
      /// Null until AssociatedProduct is first read, when the getter fills it. A caller can also
      /// supply a product through the setter, so no lookup runs.
      /// </summary>
      private ProductItem _associatedProduct = null;

      public int ParentId_ForSSOOnly
      {
          get { return _parentid; }
          set { _parentid = value; }
      }

      public ProductItem AssociatedProduct
      {
          get
          {
              // Lazy load: only the first access pays for the lookup. If the setter is later given
              // null, the next read looks the product up again from the stored keys.
              if (_associatedProduct == null)
                  _associatedProduct = ProductItem.GetProductItem(_locationid, _partNumber, _priceBook, _oEMVendor, _oEMDivision, false, null, null, null);

              return _associatedProduct;
          }
          set { _associatedProduct = value; }
      }
      
      [System.ComponentModel.DataObjectField(true, true)]
      public int DatabaseId
      {
         get { return _databaseId; }
      }

      public int LocationId
      {
          get { return _locationid; }
      }

      public bool IsCatalog
      {
          get { return _isCatalog; }
      }

      public string ProductAssociationType
      {
          get { return _productassociationtypeDesc; }
      }

      public string QOH
      {
          // Catalog products report "N/S" instead of a quantity; otherwise the associated
          // product's quantity on hand is shown as text. Reading this runs the product lookup if
          // it has not run yet.
          get { return (AssociatedProduct.IsCatalog ? "N/S" : AssociatedProduct.Qoh.ToString()); }
      }

      public string Bin
      {
          get { return (AssociatedProduct.IsCatalog ? "N/S" : AssociatedProduct.PrimaryBin); }
      }

      public string Description
      {
          get { return AssociatedProduct.Description; }
      }

      public decimal Cost
      {
          // Takes the store price total of the entry at index 1 of the associated product's price
          // list, so it relies on that list having an entry at that index.
          get { return AssociatedProduct.Prices[1].StorePriceTotal; }
      }

      public int ProductassociationtypeId
      {
         get { return _productassociationtypeId; }
      }

      public int ProductId
      {
         get { return _productId; }
      }

      public int QuantityRequired
      {
         get { return _quantityRequired; }
      }

      public string PriceBook
      {
          get { return _priceBook; }
      }
      public string PartNumber
      {
          get { return _partNumber; }
      }
      public string OEMVendor
      {
          get { return _oEMVendor; }
      }
      public string OEMDivision
      {
          get { return _oEMDivision; }
      }
      
      public string LastModifiedBy
      {
         get { return _lastModifiedBy; }
      }

      public DateTime LastModifiedDate
      {
         get { return _lastModifiedDate.Date; }
      }

      public string LastModifiedDateString
      {
         get { return _lastModifiedDate.Text; }
      }

      /// <summary>
      /// CSLA uses this value to identify and compare instances, so two items with the same
      /// database id are treated as the same item.
      /// </summary>
      protected override object GetIdValue()
      {
         return _databaseId;
      }
      #endregion


      /// <summary>
      /// Called once per row by a loader. The reader must already be positioned on the row, because
      /// the constructor never calls Read.
      /// </summary>
      internal static ProductAssociationItem GetProductAssociationItem(SafeDataReader dr)
      {
          return new ProductAssociationItem(dr);
      }

      #region Constructor

      private ProductAssociationItem(SafeDataReader dr)
      {
          Fetch(dr);

      }

     

      private void Fetch(SafeDataReader dr)
      {
         // Value properties
         FetchObject(dr);
         // get child objects
          FetchChildren(dr);
      }

      private void FetchObject(SafeDataReader dr)
      {
         // A NULL column comes back as 0 or an empty string through SafeDataReader instead of
         // throwing.
         _databaseId = dr.GetInt32("Database_ID");
         _productassociationtypeId = dr.GetInt32("ProductAssociationType_ID");
         _productId = dr.GetInt32("Product_ID");
         _quantityRequired = dr.GetInt32("QuantityRequired");
         _priceBook = dr.GetString("PriceBook");
         _partNumber = dr.GetString("PartNumber");
         _oEMVendor = dr.GetString("OEMVendor");
         _oEMDivision = dr.GetString("OEMDivision");
         _lastModifiedBy = dr.GetString("Last_Modified_By");
         _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

         // A product id of -1 marks a catalog entry. Any other value, including 0 from a NULL
         // column, leaves IsCatalog false.
         if (_productId == -1)
             _isCatalog = true;
       
         _locationid = dr.GetInt32("LocationID");
         _productassociationtypeDesc = dr.GetString("ProductAssociationType_Desc");
         _hideAssoc = dr.GetBoolean("HideAssoc");
       
      }

      private void FetchChildren(SafeDataReader dr)
      {
        
      }
      #endregion
   }
}
