/*
 * Holds read-only order detail rows loaded from a SafeDataReader that the caller supplies, as a
 * list type and its element type. The list fills itself in one of two ways. Its private
 * constructor walks every remaining row of the reader, or AddOnFetch takes just the reader's
 * current row, so a caller that reads rows itself can append them one at a time. Each row becomes
 * a CustomerOrderDetailItem whose fields are copied once from named columns and then exposed only
 * through getters. Neither type opens a connection, so the reader must already hold a result set
 * with every column that the item's FetchObject reads.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region CustomerOrderDetail
    /// <summary>
    /// Read-only list; Add calls succeed only inside the short windows where IsReadOnly is switched
    /// off during loading.
    /// </summary>
    [Serializable()]
    public class CustomerOrderDetailLookup : ReadOnlyListBase<CustomerOrderDetailLookup, CustomerOrderDetailItem>
    {

        #region Factory Methods

        /// <summary>
        /// Returns a list with no rows, ready for rows to be appended later through AddOnFetch.
        /// </summary>
        internal static CustomerOrderDetailLookup NewCustomerOrderDetailLookup()
        {
            return new CustomerOrderDetailLookup();
        }

        /// <summary>
        /// Builds a list from every row the reader still has, starting with the next Read; rows the
        /// caller has already read are not included.
        /// </summary>
        internal static CustomerOrderDetailLookup GetCustomerOrderDetailLookup(SafeDataReader dr)
        {
            return new CustomerOrderDetailLookup(dr);
        }

        private CustomerOrderDetailLookup()
        { /* require use of factory method */ }

        private CustomerOrderDetailLookup(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Appends exactly one item built from the row the reader is already on. It does not call
        /// Read, so the caller must advance the reader first, otherwise the column reads have no
        /// current row to use.
        /// </summary>
        internal void AddOnFetch(SafeDataReader dr)
        {
            // List-changed events are silenced while the list is unlocked, so bound controls get
            // no notification for the add. Both flags are then restored, which leaves the list
            // read-only again.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            Add(CustomerOrderDetailItem.GetCustomerOrderDetailItem(dr));
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Uses the same unlock and relock pattern as AddOnFetch, but wrapped around the whole
        /// loop, so a bulk load raises no event for each row.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            // Reads until the current result set has no more rows; an empty result set gives an
            // empty but usable list.
            while (dr.Read())
            {
                Add(CustomerOrderDetailItem.GetCustomerOrderDetailItem(dr));
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }
        #endregion

    }

    /// <summary>
    /// Immutable snapshot of one detail row; every value comes from FetchObject and the class has
    /// no setters.
    /// </summary>
    [Serializable()]
    public class CustomerOrderDetailItem : ReadOnlyBase<CustomerOrderDetailItem>
    {
        #region Business Methods

        /// <summary>
        /// Starts as a random Guid only so that a value exists before loading. FetchObject
        /// overwrites it with the Temp_ID column, and GetIdValue returns it as the item's identity.
        /// </summary>
        private Guid _tempId = Guid.NewGuid();
        private Guid _customerorderId = Guid.Empty;
        private int _documentId;
        private int _documentNumber;
        /// <summary>
        /// Created with false, so an empty date does not count as the minimum date. FetchObject
        /// passes the same flag when it reads DocumentDate, so the setting survives the load.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _documentType;

        private decimal _quantityOrdered;
        private decimal _quantityReceived;
        private decimal _quantityAllocated;

        private string _supplier = String.Empty;
        private int _newSalesOrderNumber;
        private int _newsalesorderId;
        private string _documentLocation = String.Empty;
        private String _transferLocation = String.Empty;
        private String _transferDispatchStatus = String.Empty;
        private String _transferReceiptStatus = String.Empty;

        private int _transferDispatchDocumentId;
        private int _transferReceiptDocumentId;
        private int _transferDispatchDocumentNumber;
        private int _transferReceiptDocumentNumber;
        private Guid _transferOverride_ID = Guid.Empty;

        public String TransferLocation
        {
            get { return _transferLocation; }
        }

        public String TransferDispatchStatus
        {
            get { return _transferDispatchStatus; }
        }

        public String TransferReceiptStatus
        {
            get { return _transferReceiptStatus; }
        }

        public int TransferDispatchDocumentId
        {
            get { return _transferDispatchDocumentId; }
        }

        public int TransferReceiptDocumentId
        {
            get { return _transferReceiptDocumentId; }
        }

        public int TransferDispatchDocumentNumber
        {
            get { return _transferDispatchDocumentNumber; }
        }

        public int TransferReceiptDocumentNumber
        {
            get { return _transferReceiptDocumentNumber; }
        }

        public Guid TransferOverride_ID
        {
            get { return _transferOverride_ID; }
        }
        

        /// <summary>
        /// Gets the TempId.
        /// </summary>
        /// <value>A <see cref="Guid"/> value</value>
        [DataObjectField(true, false)]
        public Guid TempId
        {
            get { return _tempId; }
        }

        /// <summary>
        /// Gets the CustomerorderId.
        /// </summary>
        /// <value>A <see cref="Guid"/> value.</value>
        public Guid CustomerorderId
        {
            get { return _customerorderId; }
        }

        /// <summary>
        /// Gets the DocumentId.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int DocumentId
        {
            get { return _documentId; }
        }

        /// <summary>
        /// Gets the Document Number.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int DocumentNumber
        {
            get { return _documentNumber; }
        }

        /// <summary>
        /// Gets the Document Date.
        /// </summary>
        /// <value>A <see cref="DateTime"/> value.</value>
        public DateTime DocumentDate
        {
            // For a null DocumentDate column the SmartDate is empty; because empty does not mean
            // minimum here, this returns DateTime.MaxValue, while DocumentDateString returns an
            // empty string.
            get { return _documentDate.Date; }
        }

        /// <summary>
        /// Gets the Document Date.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string DocumentDateString
        {
            get { return _documentDate.Text; }
        }

        /// <summary>
        /// Gets the Document Type.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int DocumentType
        {
            get { return _documentType; }
        }

        /// <summary>
        /// Gets the Quantity Ordered.
        /// </summary>
        /// <value>A <see cref="decimal"/> value.</value>
        public decimal QuantityOrdered
        {
            get { return _quantityOrdered; }
        }

        /// <summary>
        /// Gets the Quantity Received.
        /// </summary>
        /// <value>A <see cref="decimal"/> value.</value>
        public decimal QuantityReceived
        {
            get { return _quantityReceived; }
        }

        /// <summary>
        /// Gets the Quantity Allocated.
        /// </summary>
        /// <value>A <see cref="decimal"/> value.</value>
        public decimal QuantityAllocated
        {
            get { return _quantityAllocated; }
        }

        /// <summary>
        /// Gets the Supplier.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string Supplier
        {
            get { return _supplier; }
        }

        /// <summary>
        /// Gets the New Sales Order.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int NewSalesOrderNumber
        {
            get { return _newSalesOrderNumber; }
        }

        /// <summary>
        /// Gets the New Sales Order Id.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int NewsalesorderId
        {
            get { return _newsalesorderId; }
        }

        /// <summary>
        /// Gets the DocumentLocation.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string DocumentLocation
        {
            get { return _documentLocation; }
        }

        /// <summary>
        /// Gets the ID property value.
        /// </summary>
        /// <returns>A <see cref="Guid"/> value</returns>
        protected override object GetIdValue()
        {
            // Identity is Temp_ID rather than CustomerOrder_ID, so detail rows that share one
            // order Guid are told apart by their Temp_ID values.
            return _tempId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory used by both list load paths; it reads no further rows and only copies the
        /// current one.
        /// </summary>
        internal static CustomerOrderDetailItem GetCustomerOrderDetailItem(SafeDataReader dr)
        {
            return new CustomerOrderDetailItem(dr);
        }

        private CustomerOrderDetailItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Every column named below must exist in the result set, or the read throws.
            // SafeDataReader turns database nulls into Guid.Empty, 0 or an empty string instead of
            // throwing.
            _tempId = dr.GetGuid("Temp_ID");
            _customerorderId = dr.GetGuid("CustomerOrder_ID");
            _documentId = dr.GetInt32("Document_ID");
            _documentNumber = dr.GetInt32("DocumentNumber");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentType = dr.GetInt32("DocumentType");
            _quantityOrdered = dr.GetDecimal("QuantityOrdered");
            _quantityReceived = dr.GetDecimal("QuantityReceived");
            _quantityAllocated = dr.GetDecimal("QuantityAllocated");
            _supplier = dr.GetString("Supplier");
            // NewSalesOrder_ID and NewSalesOrderNumber go to separate fields; a null in either one
            // loads as 0.
            _newsalesorderId = dr.GetInt32("NewSalesOrder_ID");
            _newSalesOrderNumber = dr.GetInt32("NewSalesOrderNumber");
            _documentLocation = dr.GetString("DocumentLocation");

            _transferLocation = dr.GetString("TransferLocation");
            _transferDispatchStatus = dr.GetString("TransferDispatchStatus");
            _transferReceiptStatus = dr.GetString("TransferReceiptStatus");

            _transferDispatchDocumentId = dr.GetInt32("TransferDispatchDocumentId");
            _transferReceiptDocumentId = dr.GetInt32("TransferReceiptDocumentId");
            _transferDispatchDocumentNumber = dr.GetInt32("TransferDispatchDocumentNumber");
            _transferReceiptDocumentNumber = dr.GetInt32("TransferReceiptDocumentNumber");

            // A null TransferOverride_ID loads as Guid.Empty, which matches the field's initial
            // value.
            _transferOverride_ID = dr.GetGuid("TransferOverride_ID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
    #endregion
}
