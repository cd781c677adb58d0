/*
 * Holds one row of the deleted-reason report as a read-only CSLA object whose values can only be
 * read through getters. The internal factory GetDeletedReason wraps the reader's current row. The
 * private constructor calls Fetch, which copies every column into the private fields through
 * FetchObject and then calls the empty FetchChildren. Because the reader is a SafeDataReader, null
 * columns arrive as empty strings, zeros or empty dates rather than as exceptions. The caller owns
 * the reader and must already have advanced it with Read before calling the factory.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// DeletedReason
    /// </summary>
    /// <remarks>
    /// <para>
    /// Class <c>DeletedReason</c> is a read-only object loaded from a data reader row.
    /// </para>
    /// </remarks>
    [Serializable]
    public class DeletedReason : Csla.ReadOnlyBase<DeletedReason>
    {
        #region Attributes
        private Int32 _id;
        private String _locationName = string.Empty;
        private int _documentNumber;
        private int _invoiceNumber;
        private String _customerName = string.Empty;
        private String _completionStatus = string.Empty;
        private String _serviceType = string.Empty;
        private String _serviceIssue = string.Empty;
        private String _itemType = string.Empty;
        private String _itemNumber = string.Empty;
        private String _description = string.Empty;
        private decimal _quantity;
        private decimal _price;
        private String _addedBy = string.Empty;
        /// <summary>
        /// Built with false, so an empty date from a null column reports DateTime.MaxValue from
        /// Date while Text gives an empty string.
        /// </summary>
        private Csla.SmartDate _addedByDate = new Csla.SmartDate(false);
        private String _deletedBy = string.Empty;
        private Csla.SmartDate _deletedByDate = new Csla.SmartDate(false);
        private String _deletedReason = string.Empty;
        private String _memo = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Tells data-binding designers that Id is the primary key and not an identity column;
        /// GetIdValue returns the same field.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public Int32 Id
        {
            get { return _id; }
        }

        public String LocationName
        {
            get { return _locationName; }
        }
        public int DocumentNumber
        {
            get { return _documentNumber; }

        }
        public int InvoiceNumber
        {
            get { return _invoiceNumber; }

        }
        public String CustomerName
        {
            get { return _customerName; }
        }
        public String CompletionStatus
        {
            get { return _completionStatus; }
        }
        public String ServiceType
        {
            get { return _serviceType; }
        }
        public String ServiceIssue
        {
            get { return _serviceIssue; }
        }
        public String ItemType
        {
            get { return _itemType; }
        }
        public String ItemNumber
        {
            get { return _itemNumber; }
        }
        public string Description
        {
            get { return _description; }
        }
        public decimal Quantity
        {
            get { return _quantity; }
        }
        public decimal Price
        {
            get { return _price; }
        }
        public String AddedBy
        {
            get { return _addedBy; }
        }
        /// <summary>
        /// Returns the underlying DateTime, so a row with no added date yields DateTime.MaxValue;
        /// AddedByDateString shows the same case as a blank string.
        /// </summary>
        public DateTime AddedByDate
        {
            get { return _addedByDate.Date; }
        }
        public String AddedByDateString
        {
            get { return _addedByDate.Text; }
        }

        public String DeletedBy
        {
            get { return _deletedBy; }
        }
        /// <summary>
        /// As with AddedByDate, an empty deleted date comes back as DateTime.MaxValue here and as
        /// an empty string from DeletedByDateString.
        /// </summary>
        public DateTime DeletedByDate
        {
            get { return _deletedByDate.Date; }
        }
        public String DeletedByDateString
        {
            get { return _deletedByDate.Text; }
        }
        /// <summary>
        /// C# does not let a member share its enclosing class's name, so the DeletedReason column
        /// is exposed as ReasonDeleted.
        /// </summary>
        public String ReasonDeleted
        {
            get { return _deletedReason; }
        }
        public String Memo
        {
            get { return _memo; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Supplies the identity CSLA uses for this object, here the ID column.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as DeletedReasons, can build rows; it
        /// reads the row the reader is on and does not advance it.
        /// </summary>
        internal static DeletedReason GetDeletedReason(Csla.Data.SafeDataReader dr)
        {
            return new DeletedReason(dr);
        }

        #endregion

        #region Data Access (SafeDataReader)

        /// <summary>
        /// Loads a <see cref="DeletedReason"/> from the current data
        /// reader row.
        /// </summary>
        private DeletedReason(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(Csla.Data.SafeDataReader dr)
        {

            // Load the object itself
            FetchObject(dr);

            // Load the child objects
            FetchChildren(dr);
        }


        /// <summary>
        /// Loads the class from the DataReader parameter.
        /// </summary>
        /// <param name="dr">The <see cref="Csla.Data.SafeDataReader "/>
        /// object.</param>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // Names must match the columns the report procedure returns; an unknown column name
            // throws from the reader, while a null value becomes the SafeDataReader default such
            // as 0 or an empty string.
            _id = dr.GetInt32("ID");
            _locationName = dr.GetString("Location_Name");
            _documentNumber = dr.GetInt32("DocumentNumber");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _customerName = dr.GetString("CustomerName");
            _completionStatus = dr.GetString("CompletionStatus");
            _serviceType = dr.GetString("ServiceType");
            _serviceIssue = dr.GetString("ServiceIssue");
            _itemType = dr.GetString("ItemType");
            _itemNumber = dr.GetString("ItemNumber");
            _description = dr.GetString("Description");
            _quantity = dr.GetDecimal("Quantity");
            _price = dr.GetDecimal("Price");
            _addedBy = dr.GetString("AddedBy");
            // Passing the field's own EmptyIsMin keeps the false setting from the initializer, so
            // a null AddedByDate stays an empty date at DateTime.MaxValue.
            _addedByDate = dr.GetSmartDate("AddedByDate", _addedByDate.EmptyIsMin);
            _deletedBy = dr.GetString("DeletedBy");
            _deletedByDate = dr.GetSmartDate("DeletedByDate", _deletedByDate.EmptyIsMin);
            _deletedReason = dr.GetString("DeletedReason");
            _memo = dr.GetString("Memo");

        }

        /// <summary>
        /// Loads nothing; Fetch calls it after FetchObject, so any child data would be read from
        /// the same row.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {


        }

        #endregion

    }
}
