/*
 * Holds one read-only row describing a document tied to a customer purchase order: its ids, type,
 * invoice and document numbers, customer PO, customer, location and salesman, three dates and a
 * total. An instance can only be built by GetCPORelatedDocument from a SafeDataReader that the
 * caller has already moved onto a row. The constructor runs Fetch, which copies each column into a
 * private field through FetchObject. There are no setters, so values are fixed once construction
 * ends.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CPORelatedDocument : ReadOnlyBase<CPORelatedDocument>
    {
        #region Class Properties

        /// <summary>
        /// Key of the row, read from the POSDocument_ID column. GetIdValue returns it as the
        /// object's identity.
        /// </summary>
        private int _posdocumentId = 0;
        /// <summary>
        /// Marks PosdocumentId as the primary key for data-bound designers, but not as an identity
        /// column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int PosdocumentId
        {
            get { return _posdocumentId; }
        }

        private int _documentID = 0;
        public int DocumentID
        {
            get { return _documentID; }
        }

        private string _documentType = string.Empty;
        public string DocumentType
        {
            get { return _documentType; }
        }

        private int _invoiceNumber = 0;
        public int InvoiceNumber
        {
            get { return _invoiceNumber; }
        }

        private string _customerPO = string.Empty;
        public string CustomerPO
        {
            get { return _customerPO; }
        }

        private int _customerId = 0;
        public int CustomerId
        {
            get { return _customerId; }
        }

        private int _locationId = 0;
        public int LocationId
        {
            get { return _locationId; }
        }

        private string _salesman = string.Empty;
        public string Salesman
        {
            get { return _salesman; }
        }

        /// <summary>
        /// Built with emptyIsMin false, so an empty date counts as the largest date. FetchObject
        /// hands this flag back to GetSmartDate, so the setting holds after loading.
        /// </summary>
        private SmartDate _invoiceDate = new SmartDate(false);
        /// <summary>
        /// Returns DateTime.MaxValue when the date is empty, because of the false flag above.
        /// </summary>
        public DateTime InvoiceDate
        {
            get { return _invoiceDate.Date; }
        }

        /// <summary>
        /// An empty SmartDate gives an empty string here, so a missing invoice date shows as blank
        /// rather than as a far-future date.
        /// </summary>
        public string InvoiceDateString
        {
            get { return _invoiceDate.Text; }
        }

        private string _lastModifiedBy = string.Empty;
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        private SmartDate _lastModifiedDate = new SmartDate(false);
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }

        private SmartDate _documentDate = new SmartDate(false);
        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
        }

        public string DocumentDateString
        {
            get { return _documentDate.Text; }
        }

        private int _documentNumber = 0;
        public int DocumentNumber
        {
            get { return _documentNumber; }
        }

        private string _locationName = string.Empty;
        public string LocationName
        {
            get { return _locationName; }
        }

        private decimal _total = 0;
        public decimal Total
        {
            get { return _total; }
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Key the CSLA base class uses as this object's identity, so two instances with the same
        /// POSDocument_ID compare as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _posdocumentId;
        }

        /// <summary>
        /// Nothing here calls Read, so the reader must already be positioned on a row. Each call
        /// copies the current row into a new object.
        /// </summary>
        internal static CPORelatedDocument GetCPORelatedDocument(SafeDataReader dr)
        {
            return new CPORelatedDocument(dr);
        }

        private CPORelatedDocument(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader turns database nulls into defaults, so a null int column becomes 0 and a
        /// null string column becomes an empty string. A column name absent from the result set
        /// throws instead.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _posdocumentId = dr.GetInt32("POSDocument_ID");
            _documentID = dr.GetInt32("DocumentID");
            _documentType = dr.GetString("DocumentType");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _customerPO = dr.GetString("CustomerPO");
            _customerId = dr.GetInt32("Customer_ID");
            _locationId = dr.GetInt32("Location_ID");
            _salesman = dr.GetString("Salesman");
            // A null InvoiceDate becomes an empty SmartDate with the same empty-as-max setting, so
            // InvoiceDate reads DateTime.MaxValue and InvoiceDateString reads "".
            _invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentNumber = dr.GetInt32("DocumentNumber");
            _locationName = dr.GetString("Location_Name");
            _total = dr.GetDecimal("Total");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
