/*
 * Holds one read-only row for the to-be-ordered list: the ids of a source document line and of any
 * linked purchase order, receiving bill and new document, plus display data such as customer,
 * part, vendor, pricing, quantities and dates. ToBeOrderedNewLookup creates each instance through
 * GetToBeOrderedNewItem with a SafeDataReader positioned on a row. The constructor copies the
 * columns once, and none of the properties has a setter. Reference ids of zero are shown as empty
 * strings, and the dates are SmartDate values exposed as text.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the data portal can return the filled list to the caller.
    /// </summary>
    [Serializable]
    public class ToBeOrderedNewItem : ReadOnlyBase<ToBeOrderedNewItem>
    {
        /// <summary>
        /// Starts as a fresh Guid but FetchObject replaces it with the ToBeOrdered_ID column read
        /// as a Guid, so the lookup procedures must return that column as a uniqueidentifier,
        /// unlike the integer key ToBeOrdered reads under the same column name.
        /// </summary>
        private Guid _tobeorderedId = System.Guid.NewGuid();
        public string CustomerName
        {
            get { return _customerName; }

        }

        public int POSDocumentReferenceId
        {
            get { return _posDocumentReferenceId; }

        }

        /// <summary>
        /// SmartDate Text is an empty string for an empty date, so a row without this date displays
        /// blank instead of a minimum date.
        /// </summary>
        public string POSDocumentDate
        {
            get { return _posDocumentDate.Text; }

        }

        public string PartDescription
        {
            get { return _partDescription; }
        }

        public string Memo
        {
            get { return _memo; }
        }

        public decimal Cost
        {
            get { return _cost; }
        }

        public string PrimaryBin
        {
            get { return _primaryBin; }
        }

        public int CustomerId
        {
            get { return _customerId; }
        }

        /// <summary>
        /// Raw integer for code that needs the number; PurchaseOrderReferenceId gives the display
        /// form of the same field.
        /// </summary>
        public int PurchaseOrderReferenceIdInt
        {
            get
            {
                return _purchaseOrderReferenceId;
            }
        }

        /// <summary>
        /// Zero means no purchase order, so 0 shows as an empty string and 1045 as "1045";
        /// IRBillReferenceId and NewDocumentReferenceId use the same rule.
        /// </summary>
        public string PurchaseOrderReferenceId
        {
            get
            {
                if (_purchaseOrderReferenceId == 0)
                    return string.Empty;
                else
                    return _purchaseOrderReferenceId.ToString();
            }
        }

        public string PurchaseOrderDate
        {
            get { return _purchaseOrderDate.Text; }

        }

        public string IRBillReferenceId
        {
            get
            {
                if (_irBillReferenceId == 0)
                    return string.Empty;
                else
                    return _irBillReferenceId.ToString();
            }
        }

        public string IRBillDate
        {
            get { return _irBillDate.Text; }

        }


        public string NewDocumentReferenceId
        {
            get
            {
                if (_newDocumentReferenceId == 0)
                    return string.Empty;
                else
                    return _newDocumentReferenceId.ToString();
            }


        }

        public string NewDocumentDate
        {
            get { return _newDocumentDate.Text; }

        }



        public string POSDocumentType
        {
            get { return _posDocumentType; }

        }

        public string PartNumber
        {
            get { return _partNumber; }
        }

        public string OEMVendor
        {
            get { return _oemVendor; }

        }

        public string OEMDivision
        {
            get { return _oemDivision; }

        }

        public string Pricebook
        {
            get { return _pricebook; }
        }

        public int ProductdetailID
        {
            get { return _productdetailId; }
        }

        /// <summary>
        /// Declared as primary key but not identity for data-bound designers; the value is the Guid
        /// read from ToBeOrdered_ID.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public Guid TobeorderedId
        {
            get { return _tobeorderedId; }
        }
        
        private int _documentId = 0;
        public int DocumentId
        {
            get { return _documentId; }
        }
        
        private int _documentdetailId = 0;
        public int DocumentdetailId
        {
            get { return _documentdetailId; }
        }
        
        private int _purchaseorderId = 0;
        public int PurchaseorderId
        {
            get { return _purchaseorderId; }
        }
        
        private int _purchaseorderdetailId = 0;
        public int PurchaseorderdetailId
        {
            get { return _purchaseorderdetailId; }
        }
        
        private int _irbillId = 0;
        public int IrbillId
        {
            get { return _irbillId; }
        }
        
        private int _irbilldetailId = 0;
        public int IrbilldetailId
        {
            get { return _irbilldetailId; }
        }
        
        private int _newdocumentId = 0;
        public int NewdocumentId
        {
            get { return _newdocumentId; }
        }
        
        private int _newdocumentdetailId = 0;
        public int NewdocumentdetailId
        {
            get { return _newdocumentdetailId; }
        }
        
        private int _documentType = 0;
        public int DocumentType
        {
            get { return _documentType; }
        }
        
        /// <summary>
        /// Quantity, ISQuantity and OriginalQuantity are kept exactly as read from their columns;
        /// nothing here derives one from another.
        /// </summary>
        private decimal _quantity = 0.0M;
        public decimal Quantity
        {
            get { return _quantity; }
        }

        private decimal _iSQuantity = 0.0M;
        public decimal ISQuantity
        {
            get { return _iSQuantity; }
        }
        
        private int _newDocumentType = 0;
        public int NewDocumentType
        {
            get { return _newDocumentType; }
        }
        
        private decimal _originalQuantity = 0.0M;
        public decimal OriginalQuantity
        {
            get { return _originalQuantity; }
        }

        /// <summary>
        /// CSLA uses the Guid key as the object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _tobeorderedId;
        }

        internal static ToBeOrderedNewItem GetToBeOrderedNewItem(SafeDataReader dr)
        {
            return new ToBeOrderedNewItem(dr);
        }

        /// <summary>
        /// Each date starts empty and is replaced by FetchObject; GetSmartDate returns an empty
        /// SmartDate for a NULL column, which Text then shows as blank.
        /// </summary>
        private SmartDate _posDocumentDate = new SmartDate(true);
        private SmartDate _purchaseOrderDate = new SmartDate(true);
        private SmartDate _irBillDate = new SmartDate(true);
        private SmartDate _newDocumentDate = new SmartDate(true);


        /// <summary>
        /// Strings start empty, and SafeDataReader.GetString returns an empty string for NULL, so
        /// none of these is null after a fetch.
        /// </summary>
        private string _posDocumentType = string.Empty;
        private string _customerName = string.Empty;
        private string _partDescription = string.Empty;
        private string _memo = string.Empty;
        private string _primaryBin = string.Empty;
        private string _partNumber = string.Empty;
        private string _oemVendor = string.Empty;
        private string _oemDivision = string.Empty;
        private string _pricebook = string.Empty;
        private decimal _cost = 0.0M;
        private int _customerId = 0;

        private int _posDocumentReferenceId = 0;
        private int _purchaseOrderReferenceId = 0;

        private int _irBillReferenceId = 0;
        private int _newDocumentReferenceId = 0;
        private int _productdetailId = 0;
        /// <summary>
        /// Private, so rows can only be built through GetToBeOrderedNewItem from a reader.
        /// </summary>
        private ToBeOrderedNewItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);

            FetchChildren(dr);
        }

        /// <summary>
        /// Every column is looked up by name, so each result set the lookup reads must carry all of
        /// them or the lookup throws; NULL integers and decimals load as 0, which the reference-id
        /// properties then show as empty text.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _tobeorderedId = dr.GetGuid("ToBeOrdered_ID");
            _documentId = dr.GetInt32("Document_ID");
            _documentdetailId = dr.GetInt32("DocumentDetail_ID");
            _purchaseorderId = dr.GetInt32("PurchaseOrder_ID");
            _purchaseorderdetailId = dr.GetInt32("PurchaseOrderDetail_ID");
            _irbillId = dr.GetInt32("IRBill_ID");
            _irbilldetailId = dr.GetInt32("IRBillDetail_ID");
            _newdocumentId = dr.GetInt32("NewDocument_ID");
            _newdocumentdetailId = dr.GetInt32("NewDocumentDetail_ID");
            _documentType = dr.GetInt32("DocumentType");
            _quantity = dr.GetDecimal("Quantity");
            _iSQuantity = dr.GetDecimal("ISQuantity");
            _newDocumentType = dr.GetInt32("NewDocumentType");

            _posDocumentReferenceId = dr.GetInt32("POSDocumentReference_ID");
            _posDocumentDate = dr.GetSmartDate("POSDocumentDate");

            _purchaseOrderReferenceId = dr.GetInt32("PurchaseOrderReference_ID");
            _purchaseOrderDate = dr.GetSmartDate("PurchaseOrderDate");

            _irBillReferenceId = dr.GetInt32("IRBillReference_ID");
            _irBillDate = dr.GetSmartDate("IRBillDate");

            _newDocumentReferenceId = dr.GetInt32("NewDocumentReference_ID");
            _newDocumentDate = dr.GetSmartDate("NewDocumentDate");


            _posDocumentType = dr.GetString("POSDocumentType");
            _partNumber = dr.GetString("PartNumber");
            _oemVendor = dr.GetString("OEMVendor");
            _oemDivision = dr.GetString("OEMDivision");
            _pricebook = dr.GetString("Pricebook");
            _customerName = dr.GetString("CustomerName");
            _originalQuantity = dr.GetDecimal("OriginalQuantity");
            _productdetailId = dr.GetInt32("ProductDetail_ID");

            _partDescription = dr.GetString("PartDescription");
            _memo = dr.GetString("Memo");
            _cost = dr.GetDecimal("Cost");
            _primaryBin = dr.GetString("PrimaryBin");
            _customerId = dr.GetInt32("Customer_ID");

        }

        private void FetchChildren(SafeDataReader dr)
        {

        }
    }
}
