/*
 * Read-only CSLA object that holds one row of a dispatch/receipt listing: the dispatch document
 * header, one dispatched item with its part, quantity, unit cost and amount, and the matching
 * receipt item and statuses. Code in this assembly creates it through GetDispatchItem, passing a
 * SafeDataReader already positioned on a row. The private constructor runs Fetch, which copies
 * each column into a private field once. After that the data is exposed only through getter-only
 * properties and is not changed again.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DispatchItem : ReadOnlyBase<DispatchItem>
    {
        
        #region business params

        private int _dispatchDocumentID = 0;
        /// <summary>
        /// Stays 0 when the reader has no usable DocumentReferenceID column, because FetchObject
        /// ignores any failure while reading it.
        /// </summary>
        private int _documentReferenceID = 0;
        private bool _voided = false;
        private string _locationName = string.Empty;
        private int _dispatchDocumentNumber = 0;
        /// <summary>
        /// SmartDate(false) makes an empty date count as the latest possible date rather than the
        /// earliest. FetchObject passes this same flag back when reading, so a NULL date column
        /// still gives an empty value.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private string _shippingMethod = string.Empty;
        private SmartDate _shippingDate = new SmartDate(false);
        private SmartDate _deliveryDate = new SmartDate(false);
        private string _fromLocation = string.Empty;
        private string _toLocation = string.Empty;
        private string _dispatchMemo = string.Empty;
        private string _dispatchStatus = string.Empty;
        private string _receiptStatus = string.Empty;
        private string _receiptDocumentNumber = string.Empty;
        private string _receiptMemo = string.Empty;
        /// <summary>
        /// Unlike the other IDs this one is read as text, so a NULL receipt ID shows as an empty
        /// string rather than 0.
        /// </summary>
        private string _receiptDocumentID = string.Empty;                
        private int _dispatchItemID = 0;
        private string _fromPartDescription = string.Empty;
        private string _fromPartNumber = string.Empty;
        /// <summary>
        /// Quantities, unit costs and amounts are copied straight from their columns; nothing here
        /// computes the amount from quantity times unit cost, so callers see the database value.
        /// </summary>
        private decimal _dispatchItemQuantity = 0;
        private decimal _dispatchItemUnitCost = 0;
        private decimal _dispatchItemAmount = 0;
        private int _receiptItemID = 0;
        private string _toPartDescription = string.Empty;
        private string _toPartNumber = string.Empty;
        private decimal _receiptItemQuantity = 0;
        private decimal _receiptItemUnitCost = 0;
        private decimal _receiptItemAmount = 0;
        private int _documentLocationID = 0;
        #endregion
        
        #region business properties and methods
        
        /// <summary>
        /// Marks DispatchDocumentID as the key field for data-binding designers: primary key, not
        /// database-generated.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DispatchDocumentID
        {
            get { return _dispatchDocumentID; }
        }

        public int DocumentReferenceID
        {
            get { return _documentReferenceID; }
        }

        public bool Voided
        {
            get { return _voided; }
        }

        public string LocationName
        {
            get { return _locationName; }
        }

        public int DispatchDocumentNumber
        {
            get { return _dispatchDocumentNumber; }
        }

        /// <summary>
        /// Each Date/DateString pair reads the same SmartDate. An empty date comes back as
        /// DateTime.MaxValue here, because EmptyIsMin is false, but as empty text through
        /// DocumentDateString.
        /// </summary>
        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
        }

        public string DocumentDateString
        {
            get { return _documentDate.Text; }
        }

        public string ShippingMethod
        {
            get { return _shippingMethod; }
        }

        public DateTime ShippingDate
        {
            get { return _shippingDate.Date; }
        }

        public string ShippingDateString
        {
            get { return _shippingDate.Text; }
        }

        public DateTime DeliveryDate
        {
            get { return _deliveryDate.Date; }
        }

        public string DeliveryDateString
        {
            get { return _deliveryDate.Text; }
        }

        public string FromLocation
        {
            get { return _fromLocation; }
        }

        public string ToLocation
        {
            get { return _toLocation; }
        }

        public string DispatchMemo
        {
            get { return _dispatchMemo; }
        }

        public string DispatchStatus
        {
            get { return _dispatchStatus; }
        }

        public string ReceiptStatus
        {
            get { return _receiptStatus; }
        }

        public string ReceiptDocumentNumber
        {
            get { return _receiptDocumentNumber; }
        }

        public string ReceiptMemo
        {
            get { return _receiptMemo; }
        }

        public string ReceiptDocumentID
        {
            get { return _receiptDocumentID; }
        }

        public int DispatchItemID
        {
            get { return _dispatchItemID; }
        }

        public string FromPartDescription
        {
            get { return _fromPartDescription; }
        }

        public string FromPartNumber
        {
            get { return _fromPartNumber; }
        }

        public decimal DispatchItemQuantity
        {
            get { return _dispatchItemQuantity; }
        }

        public decimal DispatchItemUnitCost
        {
            get { return _dispatchItemUnitCost; }
        }

        public decimal DispatchItemAmount
        {
            get { return _dispatchItemAmount; }
        }

        public int ReceiptItemID
        {
            get { return _receiptItemID; }
        }

        public string ToPartDescription
        {
            get { return _toPartDescription; }
        }

        public string ToPartNumber
        {
            get { return _toPartNumber; }
        }

        public decimal ReceiptItemQuantity
        {
            get { return _receiptItemQuantity; }
        }

        public decimal ReceiptItemUnitCost
        {
            get { return _receiptItemUnitCost; }
        }

        public decimal ReceiptItemAmount
        {
            get { return _receiptItemAmount; }
        }

        public int DocumentLocationID
        {
            get { return _documentLocationID; }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity. It is the document ID, not
        /// DispatchItemID, so every row read from one dispatch document returns the same value.
        /// </summary>
        protected override object GetIdValue()
        {
            return _dispatchDocumentID;
        }
        #endregion
        
        #region factory methods
        
        /// <summary>
        /// dr must already be on a current row, after Read returned true; the new object reads only
        /// that row and does not advance the reader.
        /// </summary>
        internal static DispatchItem GetDispatchItem(SafeDataReader dr)
        {
            return new DispatchItem(dr);
        }

        /// <summary>
        /// Private, so instances come only from the factory; the parent supplies the reader, and no
        /// data portal call is made here.
        /// </summary>
        private DispatchItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Loads this row's own columns first, then passes the same reader on to FetchChildren.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Columns are read by name, so their order in the result set does not matter, but any
        /// column read outside a try block must exist or the read throws. SafeDataReader turns NULL
        /// strings into empty strings and NULL numbers or flags into 0 or false, so no field ends
        /// up null.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _dispatchDocumentID = dr.GetInt32("DispatchDocumentID");
            _voided = dr.GetBoolean("Voided");
            _locationName = dr.GetString("LocationName");
            _dispatchDocumentNumber = dr.GetInt32("DispatchDocumentNumber");
            // Passing the field's own EmptyIsMin keeps the rule set by its initializer. For
            // example, a NULL DocumentDate yields an empty SmartDate with EmptyIsMin false, not a
            // real date.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _shippingMethod = dr.GetString("ShippingMethod");
            _shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin);
            _deliveryDate = dr.GetSmartDate("DeliveryDate", _deliveryDate.EmptyIsMin);
            _fromLocation = dr.GetString("FromLocation");
            _toLocation = dr.GetString("ToLocation");
            _dispatchMemo = dr.GetString("DispatchMemo");
            _dispatchStatus = dr.GetString("DispatchStatus");
            _receiptStatus = dr.GetString("ReceiptStatus");
            _receiptDocumentNumber = dr.GetString("ReceiptDocumentNumber");
            _receiptMemo = dr.GetString("ReceiptMemo");
            _receiptDocumentID = dr.GetString("ReceiptDocumentID");            
            _dispatchItemID = dr.GetInt32("DispatchItemID");
            _fromPartDescription = dr.GetString("FromPartDescription");
            _fromPartNumber = dr.GetString("FromPartNumber");
            _dispatchItemQuantity = dr.GetDecimal("DispatchItemQuantity");
            _dispatchItemUnitCost = dr.GetDecimal("DispatchItemUnitCost");
            _dispatchItemAmount = dr.GetDecimal("DispatchItemAmount");
            _receiptItemID = dr.GetInt32("ReceiptItemID");
            _toPartDescription = dr.GetString("ToPartDescription");
            _toPartNumber = dr.GetString("ToPartNumber");
            _receiptItemQuantity = dr.GetDecimal("ReceiptItemQuantity");
            _receiptItemUnitCost = dr.GetDecimal("ReceiptItemUnitCost");
            _receiptItemAmount = dr.GetDecimal("ReceiptItemAmount");
            // These two columns are read inside empty catch blocks. A result set that lacks them,
            // or holds a value GetInt32 cannot read, leaves the field at 0 instead of stopping the
            // load.
            try { _documentReferenceID = dr.GetInt32("DocumentReferenceID"); } catch { }
            try { _documentLocationID = dr.GetInt32("DocumentLocationID"); } catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }
        #endregion
    }
}
