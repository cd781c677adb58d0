/*
 * Models one read-only line of a parts detail report, built from the current row of a CSLA
 * SafeDataReader. Inside the assembly, GetPartsDetail goes through the private constructor to
 * Fetch, and FetchObject copies the columns into private fields that the getters return unchanged.
 * Most columns are read outside any try block and must be present, or construction fails. Three
 * groups are read inside try blocks whose catch ignores the exception: item, product, group and
 * category codes; user-defined fields, classification text, supplier data and per-core prices; and
 * the fifteen renameable POS fields. If a column in one of these groups is missing, that field and
 * every later field in the same group keep their initial values.
 */
using System;
using System.Text;
using Csla.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only and Serializable, with getters only, so its values are fixed once FetchObject
    /// finishes. GetIdValue supplies TransactionDetailID as its identity value.
    /// </summary>
    [Serializable()]
    public class PartsDetail : ReadOnlyBase<PartsDetail>
    {

        #region "Private Variables"
        /// <summary>
        /// Read from the RemovedFromDocument column outside any try block, so that column must be
        /// present in every result set.
        /// </summary>
        private Boolean _removedFromDocument = false;
        private int _transactionDetailID = 0;
        private int _companyId = 0;
        private string _companyName = string.Empty;
        private int _locationId = 0;
        private string _locationName = string.Empty;
        /// <summary>
        /// Constructed with false, so EmptyIsMin is false. When the column is empty, the Date
        /// getter returns DateTime.MaxValue instead of DateTime.MinValue. The document and supplier
        /// invoice dates pick up this same setting in FetchObject.
        /// </summary>
        private Csla.SmartDate _postedDate = new SmartDate(false);
        private int _documentTypeId = 0;
        private string _documentTypeDescription= string.Empty;
        private int _documentID = 0;
        private int _documentNumber = 0;
        private string _glAccountDescription= string.Empty;
        /// <summary>
        /// Debit and credit are kept as two separate column values. Nothing here nets or combines
        /// them.
        /// </summary>
        private decimal _amountDebit = 0;
        private decimal _amountCredit = 0;
        private decimal _cost = 0;
        private decimal _quantity = 0;
        private int _referencedAccountId = 0;
        private string _referencedAccountDescription= string.Empty;
        private string _glClassType= string.Empty;
        private string _partNumber= string.Empty;
        private string _itemDescription= string.Empty;
        private string _oEMVendorNumber= string.Empty;
        private string _pricebookCode= string.Empty;
        private string _pricebookDescription= string.Empty;
        private string _name= string.Empty;
        private decimal _revenueAmount = 0;
        private string _revenueAcct= string.Empty;
        private decimal _grossProfit = 0;
        private decimal _margin = 0;
        private string _salesman= string.Empty;
        private string _lastmodifiedby= string.Empty;
        /// <summary>
        /// Filled from the CustomerRefID column, not from a column named ReferenceID.
        /// </summary>
        private string _referenceID= string.Empty;
        private string _primaryBinLocation= string.Empty;
        private int _documentLineID = 0;
        private Boolean _ignoreSalesHistory = false;
        private int _productDetailID = 0;
        private Csla.SmartDate _documentDate = new SmartDate(false);
        private Csla.SmartDate _supplierInvoiceDate = new SmartDate(false);
        private string _supplierInvoiceReference= string.Empty;
        private string _supplierName = string.Empty;
        private string _serialNumber= string.Empty;
        private string _itemSerialNumber= string.Empty;
        private decimal _costPCore = 0;
        private decimal _listPCore = 0;
        private decimal _tradePCore = 0;
        private decimal _special1PCore = 0;
        private decimal _special2PCore = 0;
        private decimal _special3PCore = 0;
        private decimal _replacementCost = 0;
        private decimal _subTotal = 0;
        private decimal _extendedReplCost = 0;
        private decimal _rcGrossProfit = 0;
        private decimal _rcGPPct = 0;

        /// <summary>
        /// Typed as object and filled through the reader's indexer, so each field holds whatever
        /// the reader yields for its column. They stay null if the second try block stops before
        /// reaching them.
        /// </summary>
        private  object _cudf1, _cudf2, _cudf3, _cudf4, _cudf5, _cudf6, _cudf7, _cudf8, _cudf9, _cudf10;
        private object _pudf1, _pudf2, _pudf3, _pudf4, _pudf5, _pudf6, _pudf7, _pudf8, _pudf9, _pudf10;
        private string _addedBy = string.Empty;
        /// <summary>
        /// Constructed with true, so an empty AddedByDate reads as DateTime.MinValue. This differs
        /// from the other dates, which use the posted date's false setting.
        /// </summary>
        private Csla.SmartDate _addedByDate = new SmartDate(true);
        private string _transferStatus = string.Empty;
        /// <summary>
        /// These four code fields are filled only in the first try block. They stay empty strings
        /// if any earlier column in that block is missing.
        /// </summary>
        private string _item_Code = string.Empty;
        private string _product_Code = string.Empty;
        private string _group_Code = string.Empty;
        private string _category_Code = string.Empty;
        /// <summary>
        /// Filled only in the last try block, in order from 1 to 15. If POSRenameableField7 is
        /// missing, for example, fields 7 through 15 stay empty while 1 through 6 keep their
        /// values.
        /// </summary>
        private string _posRenameableField1 = string.Empty;
        private string _posRenameableField2 = string.Empty;
        private string _posRenameableField3 = string.Empty;
        private string _posRenameableField4 = string.Empty;
        private string _posRenameableField5 = string.Empty;
        private string _posRenameableField6 = string.Empty;
        private string _posRenameableField7 = string.Empty;
        private string _posRenameableField8 = string.Empty;
        private string _posRenameableField9 = string.Empty;
        private string _posRenameableField10 = string.Empty;
        private string _posRenameableField11 = string.Empty;
        private string _posRenameableField12 = string.Empty;
        private string _posRenameableField13 = string.Empty;
        private string _posRenameableField14 = string.Empty;
        private string _posRenameableField15 = string.Empty;
        /// <summary>
        /// Classification text read in the second try block after all twenty user-defined fields. A
        /// missing user-defined column leaves these empty as well.
        /// </summary>
        private string _category = string.Empty;
        private string _group = string.Empty;
        private string _class = string.Empty;


        #endregion

        #region "Properties"
        /// <summary>
        /// Reports the RemovedFromDocument flag from the row. SafeDataReader turns a NULL there
        /// into false.
        /// </summary>
        public Boolean RemovedFromDocument
        {
            get { return _removedFromDocument; }
        }

        /// <summary>
        /// Returns the raw object read for CustomerUserDefinedField1. Callers must cast it or test
        /// its type themselves. The other CUDF and PUDF getters work the same way.
        /// </summary>
        public object CUDF1
        {
            get { return _cudf1; }
        }
        public object CUDF2
        {
            get { return _cudf2; }
        }
        public object CUDF3
        {
            get { return _cudf3; }
        }
        public object CUDF4
        {
            get { return _cudf4; }
        }
        public object CUDF5
        {
            get { return _cudf5; }
        }
        public object CUDF6
        {
            get { return _cudf6; }
        }
        public object CUDF7
        {
            get { return _cudf7; }
        }
        public object CUDF8
        {
            get { return _cudf8; }
        }
        public object CUDF9
        {
            get { return _cudf9; }
        }
        public object CUDF10
        {
            get { return _cudf10; }
        }
        public object PUDF1
        {
            get { return _pudf1; }
        }
        public object PUDF2
        {
            get { return _pudf2; }
        }
        public object PUDF3
        {
            get { return _pudf3; }
        }
        public object PUDF4
        {
            get { return _pudf4; }
        }
        public object PUDF5
        {
            get { return _pudf5; }
        }
        public object PUDF6
        {
            get { return _pudf6; }
        }
        public object PUDF7
        {
            get { return _pudf7; }
        }
        public object PUDF8
        {
            get { return _pudf8; }
        }
        public object PUDF9
        {
            get { return _pudf9; }
        }
        public object PUDF10
        {
            get { return _pudf10; }
        }
        
        public string AddedBy
        {
            
            get {return _addedBy;}
        }
        /// <summary>
        /// Because its SmartDate has EmptyIsMin set to true, an empty date in the row comes back as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime AddedByDate
        {
            get { return _addedByDate.Date; }
        }
        public string TransferStatus
        {
            get { return _transferStatus; }
        }
        public string Item_Code
        {
            get { return _item_Code; }
        }
        public string Product_Code
        {
            get { return _product_Code; }
        }
        public string Group_Code
        {
            get { return _group_Code; }
        }
        public string Category_Code
        {
            get { return _category_Code; }
        }
        public string POSRenameableField1
        {
            get { return _posRenameableField1; }
        }
        public string POSRenameableField2
        {
            get { return _posRenameableField2; }
        }

        public string POSRenameableField3
        {
            get { return _posRenameableField3; }
        }
        public string POSRenameableField4
        {
            get { return _posRenameableField4; }
        }
        public string POSRenameableField5
        {
            get { return _posRenameableField5; }
        }
        public string POSRenameableField6
        {
            get { return _posRenameableField6; }
        }
        public string POSRenameableField7
        {
            get { return _posRenameableField7; }
        }
        public string POSRenameableField8
        {
            get { return _posRenameableField8; }
        }
        public string POSRenameableField9
        {
            get { return _posRenameableField9; }
        }
        public string POSRenameableField10
        {
            get { return _posRenameableField10; }
        }

        public string POSRenameableField11
        {
            get { return _posRenameableField11; }
        }
        public string POSRenameableField12
        {
            get { return _posRenameableField12; }
        }
        public string POSRenameableField13
        {
            get { return _posRenameableField13; }
        }
        public string POSRenameableField14
        {
            get { return _posRenameableField14; }
        }
        public string POSRenameableField15
        {
            get { return _posRenameableField15; }
        }
      /// <summary>
      /// DataObjectField(true, false) marks this property as the primary key, not an identity
      /// column, for data-binding tools that read System.ComponentModel metadata.
      /// </summary>
      [System.ComponentModel.DataObjectField(true, false)]
      public int TransactionDetailID
      {
         get { return _transactionDetailID; }
      }
      public int CompanyId
      {
         get { return _companyId; }
      }
      public string CompanyName
      {
         get { return _companyName; }
      }
      public int LocationId
      {
         get { return _locationId; }
      }
      public string LocationName
      {
          get { return _locationName; }
      }
      /// <summary>
      /// Returns the SmartDate's Date. With EmptyIsMin false, an empty posted date yields
      /// DateTime.MaxValue.
      /// </summary>
      public DateTime PostedDate
      {
          get { return _postedDate.Date; }
      }
      /// <summary>
      /// Returns the SmartDate's Text, so an empty posted date shows as an empty string rather than
      /// a formatted extreme date.
      /// </summary>
      public string PostedDateString
        {
            get { return _postedDate.Text; }
        }
      public int DocumentTypeId
      {
          get { return _documentTypeId; }
      }
      public string DocumentTypeDescription
      {
          get { return _documentTypeDescription; }
      }
      public int DocumentID
      {
          get { return _documentID; }
      }
      public int DocumentNumber
      {
          get { return _documentNumber; }
      }
      public string GlAccountDescription
      {
          get { return _glAccountDescription; }
      }
      public decimal AmountDebit
      {
          get { return _amountDebit; }
      }
      public decimal AmountCredit
      {
          get { return _amountCredit; }
      }
      public decimal Cost
      {
          get { return _cost; }
      }
      public decimal Quantity
      {
          get { return _quantity; }
      }
      public int ReferencedAccountId
      {
          get { return _referencedAccountId; }
      }
      public string ReferencedAccountDescription
      {
          get { return _referencedAccountDescription; }
      }
      public string GlClassType
      {
          get { return _glClassType; }
      }
      public string PartNumber
      {
          get { return _partNumber; }
      }
      public string ItemDescription
      {
          get { return _itemDescription; }
      }
      public string OEMVendorNumber
      {
          get { return _oEMVendorNumber; }
      }
      public string PricebookCode
      {
          get { return _pricebookCode; }
      }
      public string PricebookDescription
      {
          get { return _pricebookDescription; }
      }
      public string Name
      {
          get { return _name; }
      }
      public decimal RevenueAmount
      {
          get { return _revenueAmount; }
      }
      public string RevenueAcct
      {
          get { return _revenueAcct; }
      }
      public decimal GrossProfit
      {
          get { return _grossProfit; }
      }
      public decimal Margin
      {
          get { return _margin; }
      }
      public string Salesman
      {
          get { return _salesman; }
      }
      public string LastModifiedBy
      {
          get { return _lastmodifiedby; }
      }
      /// <summary>
      /// Holds the value of the CustomerRefID column.
      /// </summary>
      public string ReferenceID
      {
          get { return _referenceID; }
      }
      public string PrimaryBinLocation
      {
          get { return _primaryBinLocation; }
      }
      public int DocumentLineID
      {
          get { return _documentLineID; }
      }
      public Boolean IgnoreSalesHistory
      {
          get { return _ignoreSalesHistory; }
      }
      public int ProductDetailID
      {
          get { return _productDetailID; }
      }
      /// <summary>
      /// Shares the posted date's EmptyIsMin setting, so an empty document date also reads as
      /// DateTime.MaxValue. SupplierInvoiceDate behaves the same way.
      /// </summary>
      public DateTime DocumentDate
      {
          get { return _documentDate.Date; }
      }
      
      public DateTime SupplierInvoiceDate
      {
          get { return _supplierInvoiceDate.Date; }
      }
      public string SerialNumber
      {
          get { return _serialNumber; }
      }
      public string ItemSerialNumber
      {
          get { return _itemSerialNumber; }
      }
      
      /// <summary>
      /// Gives CSLA the TransactionDetailID read from the row as this object's identity value.
      /// </summary>
      protected override object GetIdValue()
      {
      return _transactionDetailID;
      }
        public string Category
        {
            get { return _category; }
        }
        public string Group
        {
            get { return _group; }
        }
        public string Class
        {
            get { return _class; }
        }
        public string SupplierInvoiceReference
        {
            get { return _supplierInvoiceReference; }
        }
        public string SupplierName
        {
            get { return _supplierName;  }
        }
      /// <summary>
      /// The per-core prices and replacement-cost figures below are filled late in the second try
      /// block. They stay 0 if any column before them in that block is missing.
      /// </summary>
      public decimal CostPCore
      {
          get { return _costPCore; }
      }
      public decimal ListPCore
      {
          get { return _listPCore; }
      }
      public decimal TradePCore
      {
          get { return _tradePCore; }
      }
      public decimal Special1PCore
      {
          get { return _special1PCore; }
      }
      public decimal Special2PCore
      {
          get { return _special2PCore; }
      }
      public decimal Special3PCore
      {
          get { return _special3PCore; }
      }
      public decimal ReplacementCost
      {
          get { return _replacementCost; }
      }
      public decimal SubTotal
      {
          get { return _subTotal; }
      }
      public decimal ExtendedReplCost
      {
          get { return _extendedReplCost; }
      }
      public decimal RCGrossProfit
      {
          get { return _rcGrossProfit; }
      }
      public decimal RCGPPct
      {
          get { return _rcGPPct; }
      }
       #endregion

        #region "Factory Methods/Constructors"

        /// <summary>
        /// Only this assembly can call this factory. The reader must already be positioned on a
        /// row, because the object reads that row and never calls Read.
        /// </summary>
        internal static PartsDetail GetPartsDetail(Csla.Data.SafeDataReader dr)
        {
            return new PartsDetail(dr);
        }

        /// <summary>
        /// Private, so instances come only from the factory above.
        /// </summary>
        private PartsDetail(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region "Data Acess"

        /// <summary>
        /// Runs FetchObject and then FetchChildren on the same current row.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads the required columns first, then the three optional groups, each guarded by a
        /// catch that ignores its exception. TransferStatus and RemovedFromDocument sit between
        /// those groups, outside any try, so a missing column there still fails construction.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            // GetSmartDate is passed the field's own EmptyIsMin, which is false, so the SmartDate
            // it returns keeps that setting.
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _documentTypeId = dr.GetInt32("Document_Type_ID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentID = dr.GetInt32("DocumentID");
            _documentNumber = dr.GetInt32("DocumentNumber");
            _glAccountDescription = dr.GetString("GL_Account_Description");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _cost = dr.GetDecimal("Cost");
            _quantity = dr.GetDecimal("Quantity");
            _referencedAccountId = dr.GetInt32("Referenced_Account_ID");
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            _glClassType = dr.GetString("GL_Class_Type");
            _partNumber = dr.GetString("Part_Number");
            _itemDescription = dr.GetString("ItemDescription");
            _oEMVendorNumber = dr.GetString("OEMVendorNumber");
            _pricebookCode = dr.GetString("PricebookCode");
            _pricebookDescription = dr.GetString("PricebookDescription");
            _name = dr.GetString("Name");
            _revenueAmount = dr.GetDecimal("RevenueAmount");
            _revenueAcct = dr.GetString("RevenueAcct");
            _grossProfit = dr.GetDecimal("GrossProfit");
            _margin = dr.GetDecimal("Margin");
            _salesman = dr.GetString("Salesman");
            _lastmodifiedby = dr.GetString("LastModifiedBy");
            // The ReferenceID property is filled from the CustomerRefID column.
            _referenceID = dr.GetString("CustomerRefID");
            _primaryBinLocation = dr.GetString("PrimaryBinLocation");
            _documentLineID = dr.GetInt32("DocumentLineID");
            _ignoreSalesHistory = dr.GetBoolean("IgnoreSalesHistory");
            _productDetailID = dr.GetInt32("ProductDetailID");
            // Uses the posted date's EmptyIsMin, still false after the read above, instead of the
            // document date's own field. SupplierInvoiceDate does the same.
            _documentDate = dr.GetSmartDate("DocumentDate", _postedDate.EmptyIsMin);
            _supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate", _postedDate.EmptyIsMin);
            _addedBy = dr.GetString("AddedBy");
            // Uses the added-by date's own EmptyIsMin, which is true, so an empty value maps to
            // DateTime.MinValue.
            _addedByDate = dr.GetSmartDate("AddedByDate", _addedByDate.EmptyIsMin);
            _serialNumber = dr.GetString("SerialNumber");
            _itemSerialNumber = dr.GetString("ItemSerialNumber");

            // The codes are read in order. If Item_Code is missing, the lookup throws before any
            // of the four codes is set, and all four stay empty strings.
            try
            {
                _item_Code = dr.GetString("Item_Code");
                _product_Code = dr.GetString("Product_Code");
                _group_Code = dr.GetString("Group_Code");
                _category_Code = dr.GetString("Category_Code");

            }
            catch 
            { 
            
            }
            // Reads the user-defined fields, classification text, supplier data and costs in one
            // block. The first missing column ends the block. For example, if Category is absent,
            // the twenty user-defined values are already stored, while Category through RCGPPct
            // keep their initial empty strings and zeros.
            try
            {

                // Read through the indexer rather than a typed getter, so each value keeps the
                // object type the reader returns for its column.
                _cudf1 = dr["CustomerUserDefinedField1"];
                _cudf2= dr["CustomerUserDefinedField2"];
                _cudf3 = dr["CustomerUserDefinedField3"];
                _cudf4 = dr["CustomerUserDefinedField4"];
                _cudf5 = dr["CustomerUserDefinedField5"];
                _cudf6 = dr["CustomerUserDefinedField6"];
                _cudf7 = dr["CustomerUserDefinedField7"];
                _cudf8 = dr["CustomerUserDefinedField8"];
                _cudf9 = dr["CustomerUserDefinedField9"];
                _cudf10 = dr["CustomerUserDefinedField10"];
                _pudf1 = dr["PartUserDefinedField1"];
                _pudf2 = dr["PartUserDefinedField2"];
                _pudf3 = dr["PartUserDefinedField3"];
                _pudf4 = dr["PartUserDefinedField4"];
                _pudf5 = dr["PartUserDefinedField5"];
                _pudf6 = dr["PartUserDefinedField6"];
                _pudf7 = dr["PartUserDefinedField7"];
                _pudf8 = dr["PartUserDefinedField8"];
                _pudf9 = dr["PartUserDefinedField9"];
                _pudf10 = dr["PartUserDefinedField10"];
                _category = dr.GetString("Category");
                _group = dr.GetString("Group");
                _class = dr.GetString("Class");
                _supplierInvoiceReference = dr.GetString("SupplierInvoiceReference");
                _supplierName = dr.GetString("SupplierName");
                _costPCore = dr.GetDecimal("CostPCore");
                _listPCore = dr.GetDecimal("ListPCore");
                _tradePCore = dr.GetDecimal("TradePCore");
                _special1PCore = dr.GetDecimal("Special1PCore");
                _special2PCore = dr.GetDecimal("Special2PCore");
                _special3PCore = dr.GetDecimal("Special3PCore");
                _replacementCost = dr.GetDecimal("ReplacementCost");
                _subTotal = dr.GetDecimal("SubTotal");
                _extendedReplCost = dr.GetDecimal("ExtendedReplCost");
                _rcGrossProfit = dr.GetDecimal("RCGrossProfit");
                _rcGPPct = dr.GetDecimal("RCGPPct");
            }
            catch 
            { 
            }
            // Read outside any try block, so TransferStatus and RemovedFromDocument must exist in
            // every result set this class is built from.
            _transferStatus = dr.GetString("TransferStatus");
            _removedFromDocument = dr.GetBoolean("RemovedFromDocument");
            // The fifteen renameable POS fields are read in order, and the first missing column
            // stops the rest.
            try 
            {
                _posRenameableField1 = dr.GetString("POSRenameableField1");
                _posRenameableField2 = dr.GetString("POSRenameableField2");
                _posRenameableField3 = dr.GetString("POSRenameableField3");
                _posRenameableField4 = dr.GetString("POSRenameableField4");
                _posRenameableField5 = dr.GetString("POSRenameableField5");
                _posRenameableField6 = dr.GetString("POSRenameableField6");
                _posRenameableField7 = dr.GetString("POSRenameableField7");
                _posRenameableField8 = dr.GetString("POSRenameableField8");
                _posRenameableField9 = dr.GetString("POSRenameableField9");
                _posRenameableField10 = dr.GetString("POSRenameableField10");
                _posRenameableField11 = dr.GetString("POSRenameableField11");
                _posRenameableField12 = dr.GetString("POSRenameableField12");
                _posRenameableField13 = dr.GetString("POSRenameableField13");
                _posRenameableField14 = dr.GetString("POSRenameableField14");
                _posRenameableField15 = dr.GetString("POSRenameableField15");
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Called after FetchObject and reads nothing from the reader.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }
        #endregion


    }
}
