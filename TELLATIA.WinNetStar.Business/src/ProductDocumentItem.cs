/*
 * Gives a read-only view of one document line for a product, built from one row of the
 * GetProductDocumentLookup result as ProductDocumentLookup reads it. FetchObject copies each
 * column into a private field once, and after that the properties only read those fields or derive
 * values from them. TotalCost and TotalPrice multiply by quantity and round to two places.
 * QuantityCommittedOnOrder reports zero for closed lines, and QuantityOnOrder gives an open
 * quantity only for approved purchase-order lines that are not closed. Most getters call
 * CanReadProperty with throwOnFalse set to true, while the audit fields, InvoiceNumber, IsVoided,
 * QuantityCommitted and the derived values skip that check.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ProductDocumentItem (read only object).<br/>
    /// This is a generated <see cref="ProductDocumentItem"/> business object.
    /// This class is an item of <see cref="ProductDocumentLookup"/> collection.
    /// </summary>
    [Serializable()]
    public class ProductDocumentItem : ReadOnlyBase<ProductDocumentItem>
    {
        #region Properties
        /// <summary>
        /// Id returned by GetIdValue; DataObjectField(true, false) marks it as a primary key but
        /// not as an identity column.
        /// </summary>
        private int _databaseID;
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }
        private int _companyId;
        public int CompanyId
        {
            get
            {
                CanReadProperty("CompanyId", true);
                return _companyId;
            }
        }
        private string _companyName = string.Empty;
        public string CompanyName
        {
            get
            {
                CanReadProperty("CompanyName", true);
                return _companyName;
            }
        }
        private int _locationId;
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
        }
        private string _locationName = string.Empty;
        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
        }
        private int _documentID;
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
        }
        /// <summary>
        /// SmartDate(false) treats an empty date as DateTime.MaxValue, so a null DocumentDate
        /// column makes DocumentDate return MaxValue.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
        }
        /// <summary>
        /// Text comes from the SmartDate, so an empty date gives an empty string rather than a
        /// formatted MaxValue.
        /// </summary>
        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
            }
        }
        private int _documentTypeId;
        public int DocumentTypeId
        {
            get
            {
                CanReadProperty("DocumentTypeId", true);
                return _documentTypeId;
            }
        }
        private string _documentTypeDescription = string.Empty;
        public string DocumentTypeDescription
        {
            get
            {
                CanReadProperty("DocumentTypeDescription", true);
                return _documentTypeDescription;
            }
        }
        private int _documentNumber;
        public int DocumentNumber
        {
            get
            {
                CanReadProperty("DocumentNumber", true);
                return _documentNumber;
            }
        }
        private decimal _quantity;
        public decimal Quantity
        {
            get
            {
                CanReadProperty("Quantity", true);
                return _quantity;
            }
        }
        private string _name = string.Empty;
        public string Name
        {
            get
            {
                CanReadProperty("Name", true);
                return _name;
            }
        }
        private string _lastModifiedBy = string.Empty;
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
        }
        private int _customerID;
        public int CustomerID
        {
            get
            {
                CanReadProperty("CustomerID", true);
                return _customerID;
            }
        }
        private string _customerRefID = string.Empty;
        public string CustomerRefID
        {
            get
            {
                CanReadProperty("CustomerRefID", true);
                return _customerRefID;
            }
        }
        private int _documentLineID;
        public int DocumentLineID
        {
            get
            {
                CanReadProperty("DocumentLineID", true);
                return _documentLineID;
            }
        }
        private string _documentLineStatus = string.Empty;
        public string DocumentLineStatus
        {
            get
            {
                CanReadProperty("DocumentLineStatus", true);
                return _documentLineStatus;
            }
        }
        private decimal _quantityProcessed;
        public decimal QuantityProcessed
        {
            get
            {
                CanReadProperty("QuantityProcessed", true);
                return _quantityProcessed;
            }
        }
        private decimal _BODS;
        public decimal BODS
        {
            get
            {
                CanReadProperty("BODS", true);
                return _BODS;
            }
        }

        /// <summary>
        /// This getter and the ones down to InvoiceNumber return their fields without calling
        /// CanReadProperty.
        /// </summary>
        private string _addedBy = string.Empty;
        public string AddedBy
        {
            get
            {
                return _addedBy;
            }
        }
        /// <summary>
        /// SmartDate(true) treats an empty date as DateTime.MinValue, unlike _documentDate, so a
        /// null AddedByDate reads as MinValue.
        /// </summary>
        private SmartDate _addedByDate = new SmartDate(true);
        public DateTime AddedByDate
        {
            get
            {
                return _addedByDate.Date;
            }
        }
        private SmartDate _lastModifiedDate = new SmartDate(true);
        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }
        private int _invoiceNumber;
        public int InvoiceNumber
        {
            get
            {
                return _invoiceNumber;
            }
        }
        private decimal _cost;
        public decimal Cost
        {
            get
            {
                CanReadProperty("Cost", true);
                return _cost;
            }
        }
        private decimal _price;
        public decimal Price
        {
            get
            {
                CanReadProperty("Price", true);
                return _price;
            }
        }

        /// <summary>
        /// Cost is read through its property, so its CanReadProperty check runs, and then the
        /// product is rounded to two places through SqlDecimal and cast back to decimal. For
        /// example, a cost of 2.499 and a quantity of 4 give 9.996, which is returned as 10.00.
        /// </summary>
        public decimal TotalCost
        {
            get
            {
                return (decimal)SqlDecimal.Round(Cost * _quantity, 2);
            }
        }

        /// <summary>
        /// Works like TotalCost but uses Price: a price of 1.333 and a quantity of 3 give 3.999,
        /// which becomes 4.00.
        /// </summary>
        public decimal TotalPrice
        {
            get
            {
                return (decimal)SqlDecimal.Round(Price * _quantity, 2);
            }
        }
        private decimal _quantityCommittedOnOrder;
        public decimal QuantityCommittedOnOrder
        {
            get
            {
                // The status must equal "Closed" exactly, since the comparison is ordinal and
                // case-sensitive; any other status returns the stored value.
                if (_documentLineStatus == "Closed")
                    return 0;
                else
                    return _quantityCommittedOnOrder;
            }
        }
        private bool _isVoided;
        public bool IsVoided
        {
            get
            {
                return _isVoided;
            }
        }
        private decimal _quantityCommitted;
        public decimal QuantityCommitted
        {
            get
            {
                return _quantityCommitted;
            }
        }

        /// <summary>
        /// Read only by QuantityOnOrder, where it decides whether an open purchase-order line shows
        /// a remaining quantity.
        /// </summary>
        private bool _poApproved;

        public decimal QuantityOnOrder
        {
            get
            {
                // Document types are matched by their description text, so any description not
                // listed falls through to the default branch.
                switch (DocumentTypeDescription)
                {
                    case "IR / Bill":
                    case "Journal Entry":
                    case "Estimate":
                    case "Inventory Adjustment":
                    case "Inventory Transfer":
                    case "Service Estimate":
                    case "Wholegood Estimate":
                        return 0;
                    case "Repair Order":
                    case "Invoice":
                    case "Sales Order":
                    case "Wholegood Sales Order":
                    case "Wholegood Invoice":
                        // 0.0000m equals 0 in value but carries a scale of four, so ToString shows
                        // "0.0000" for these types and "0" for the others.
                        return 0.0000m;
                    case "Purchase Order":
                        {
                            // For example, an approved, open line with Quantity 10 and
                            // QuantityProcessed 4 returns 6, while a closed or unapproved line
                            // returns 0.
                            if (_documentLineStatus == "Closed")
                            {
                                return 0;
                            }
                            else
                            {
                                if (_poApproved)
                                {
                                    return _quantity - QuantityProcessed;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                        }
                    // Any description not listed above, including a differently spelled one,
                    // returns 0.
                    default:
                        return 0;
                }
            }
        }
        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        internal static ProductDocumentItem GetProductDocumentItem(SafeDataReader dr)
        {
            return new ProductDocumentItem(dr);
        }

        /// <summary>
        /// The constructor is private, so instances come only from GetProductDocumentItem with a
        /// reader that is already on a row.
        /// </summary>
        private ProductDocumentItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }
        /// <summary>
        /// Each value is read by column name. The GetSmartDate calls pass each field's own
        /// EmptyIsMin setting, which keeps that field's handling of an empty date after the load.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _documentID = dr.GetInt32("DocumentID");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentTypeId = dr.GetInt32("Document_Type_ID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentNumber = dr.GetInt32("DocumentNumber");
            _quantity = dr.GetDecimal("Quantity");
            _name = dr.GetString("Name");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            _customerID = dr.GetInt32("CustomerID");
            _customerRefID = dr.GetString("CustomerRefID");
            _documentLineID = dr.GetInt32("DocumentLineID");
            _documentLineStatus = dr.GetString("DocumentLineStatus");
            _quantityProcessed = dr.GetDecimal("QuantityProcessed");
            _BODS = dr.GetDecimal("BODS");
            _quantityCommittedOnOrder = dr.GetDecimal("QuantityCommittedOnOrder");
            _isVoided = dr.GetBoolean("IsVoided");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _price = dr.GetDecimal("Price");
            _cost = dr.GetDecimal("Cost");
            _quantityCommitted = dr.GetDecimal("QuantityCommitted");
            _addedBy = dr.GetString("AddedBy");
            _addedByDate = dr.GetSmartDate("AddedByDate", _addedByDate.EmptyIsMin);
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _poApproved = dr.GetBoolean("POApproved");
        }

        /// <summary>
        /// Left empty: the item has no child objects to load.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
