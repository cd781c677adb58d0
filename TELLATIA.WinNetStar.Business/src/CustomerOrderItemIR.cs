using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only order line as seen from an inventory receipt. It adds purchase order links,
    /// override locations and a previously allocated quantity.
    /// </summary>
    [Serializable()]
    public class CustomerOrderItemIR : ReadOnlyBase<CustomerOrderItemIR>
    {

        #region Business Methods

        /// <summary>
        /// Overwritten by CustomerOrder_ID on fetch; that value is also the list identity, so two
        /// rows with the same order id compare as the same item.
        /// </summary>
        private Guid _customerorderId = Guid.NewGuid();
        private int _locationId;
        private int _customerId;
        private int _itemId;
        private string _customerName = String.Empty;
        private string _partNumber = string.Empty;
        private string _oEMVendor = string.Empty;
        private string _oEMDivision = string.Empty;
        private string _pricebook = String.Empty;
        private string _partDescription = String.Empty;
        private decimal _quantityOrdered;
        private decimal _quantityReceived;
        private decimal _quantityAllocated;
        private string _memo = String.Empty;
        private decimal _cost;
        private decimal _list;
        private string _primaryBin = String.Empty;

        private int _originDocumentType;
        private int _originDocumentNumber;
        private SmartDate _originDocumentDate = new SmartDate(false);
        private int _origindocumentId;
        private int _pONumber;
        private int _poId;
        private int _polineId;
        private int _origindocumentdetailId;

        /// <summary>
        /// Stays 0 when the result set has no PreviousQuantityAllocated column.
        /// </summary>
        private decimal _previousQuantityAllocated = 0.0000m;

        private int _overrideLocationId = 0;
        private int _sourceLocationId = 0;

        public decimal PreviousQuantityAllocated
        {
            get { return _previousQuantityAllocated; }
        }

        /// <summary>
        /// Gets the Quantity Remaining.
        /// </summary>
        /// <value>A <see cref="decimal"/> value.</value>
        public decimal QuantityRemaining
        {
            // Clamped at zero: for example, 5 received against 4 ordered yields 0, not -1, and 2
            // received against 5 ordered yields 3.
            get
            {
                decimal result = QuantityOrdered - QuantityReceived;

                if (result <= 0.0000m)
                {
                    //in case of over received, set it to 0.0000
                    return 0.0000m;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the CustomerorderId.
        /// </summary>
        /// <value>A <see cref="Guid"/> value</value>
        [DataObjectField(true, false)]
        public Guid CustomerorderId
        {
            get { return _customerorderId; }
        }

        /// <summary>
        /// Gets the LocationId.
        /// </summary>
        /// <value>A <see cref="int"/> value</value>
        public int LocationId
        {
            get { return _locationId; }
        }

        /// <summary>
        /// Gets the Location Id when an IR is created with override
        /// </summary>
        /// <value>A <see cref="int"/> value</value>
        public int OverrideLocationId
        {
            get { return _overrideLocationId; }
        }

        /// <summary>
        /// Gets the SourceLocationId when an IR is created with override
        /// </summary>
        /// <value>A <see cref="int"/> value</value>
        public int SourceLocationId
        {
            get { return _sourceLocationId; }
        }

        /// <summary>
        /// Gets the CustomerId.
        /// </summary>
        /// <value>A <see cref="int"/> value</value>
        public int CustomerId
        {
            get { return _customerId; }
        }

        /// <summary>
        /// Gets the ItemId.
        /// </summary>
        /// <value>A <see cref="int"/> value</value>
        public int ItemId
        {
            get { return _itemId; }
        }

        /// <summary>
        /// Gets the Customer Name.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string CustomerName
        {
            get { return _customerName; }
        }

        /// <summary>
        /// Gets the PartNumber.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string PartNumber
        {
            get { return _partNumber; }
        }

        /// <summary>
        /// Gets the OEM vendor name.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string OEMVendor
        {
            get { return _oEMVendor; }
        }

        /// <summary>
        /// Gets the division.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string OEMDivision
        {
            get { return _oEMDivision; }
        }

        /// <summary>
        /// Gets the price book.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string Pricebook
        {
            get { return _pricebook; }
        }

        /// <summary>
        /// Gets the PartDescription.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string PartDescription
        {
            get { return _partDescription; }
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
        /// Gets the memo.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string Memo
        {
            get { return _memo; }
        }

        /// <summary>
        /// Gets the Cost.
        /// </summary>
        /// <value>A <see cref="decimal"/> value.</value>
        public decimal Cost
        {
            get { return _cost; }
        }

        /// <summary>
        /// Gets the List.
        /// </summary>
        /// <value>A <see cref="decimal"/> value.</value>
        public decimal List
        {
            get { return _list; }
        }

        /// <summary>
        /// Gets the PrimaryBin.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string PrimaryBin
        {
            get { return _primaryBin; }
        }

        /// <summary>
        /// Gets the OriginDocumentType.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int OriginDocumentType
        {
            get { return _originDocumentType; }
        }

        /// <summary>
        /// Gets the Origin Document Type Desc.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string OriginDocumentTypeString
        {
            get
            {
                // Shorter labels than CustomerOrderItem and without the detail-type split. This
                // version also recognises IRBILL; unknown types give an empty string.
                switch (OriginDocumentType)
                {
                    case (int)CustomerOrderLookup.eOriginDocumnetType.INVOICE:
                        return "POS Document";
                    case (int)CustomerOrderLookup.eOriginDocumnetType.RO:
                        return "Service Document";
                    case (int)CustomerOrderLookup.eOriginDocumnetType.WGINVOICE:
                        return "WG POS Document";
                    case (int)CustomerOrderLookup.eOriginDocumnetType.POBACKORDER:
                        return "Purchase Order";
                    case (int)CustomerOrderLookup.eOriginDocumnetType.IRBILL:
                        return "I/R Bill";
                    default:
                        return string.Empty;
                }

            }
        }

        /// <summary>
        /// Gets the OriginDocumentNumber.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int OriginDocumentNumber
        {
            get { return _originDocumentNumber; }
        }

        /// <summary>
        /// Gets the OriginDocumentDate.
        /// </summary>
        /// <value>A <see cref="DateTime"/> value.</value>
        public DateTime OriginDocumentDate
        {
            get { return _originDocumentDate.Date; }
        }

        /// <summary>
        /// Gets the OriginDocumentDateString.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string OriginDocumentDateString
        {
            get { return _originDocumentDate.Text; }
        }

        /// <summary>
        /// Gets the OrigindocumentId.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int OrigindocumentId
        {
            get { return _origindocumentId; }
        }

        /// <summary>
        /// Gets the PONumber.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int PONumber
        {
            get { return _pONumber; }
        }

        /// <summary>
        /// Gets the PoId.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int PoId
        {
            get { return _poId; }
        }

        /// <summary>
        /// Gets the PolineId.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int PolineId
        {
            get { return _polineId; }
        }

        /// <summary>
        /// Gets the OrigindocumentdetailId.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int OrigindocumentdetailId
        {
            get { return _origindocumentdetailId; }
        }

        /// <summary>
        /// Gets the ID property value.
        /// </summary>
        /// <returns>A <see cref="Guid"/> value</returns>
        protected override object GetIdValue()
        {
            return _customerorderId;
        }

        #endregion

        #region Factory Methods

        internal static CustomerOrderItemIR GetCustomerOrderItemIR(SafeDataReader dr)
        {
            return new CustomerOrderItemIR(dr);
        }

        private CustomerOrderItemIR(SafeDataReader dr)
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
            _customerorderId = dr.GetGuid("CustomerOrder_ID");
            _locationId = dr.GetInt32("Location_ID");
            _customerId = dr.GetInt32("Customer_ID");
            _itemId = dr.GetInt32("Item_ID");
            _customerName = dr.GetString("CustomerName");
            _partNumber = dr.GetString("PartNumber");
            _oEMVendor = dr.GetString("OEMVendor"); ;
            _oEMDivision = dr.GetString("OEMDivision");
            _pricebook = dr.GetString("Pricebook");
            _partDescription = dr.GetString("PartDescription");
            _quantityOrdered = dr.GetDecimal("QuantityOrdered");
            _quantityReceived = dr.GetDecimal("QuantityReceived");
            _quantityAllocated = dr.GetDecimal("QuantityAllocated");
            _memo = dr.GetString("Memo");
            _cost = dr.GetDecimal("Cost");
            _primaryBin = dr.GetString("PrimaryBin");
            _originDocumentType = dr.GetInt32("OriginDocumentType");
            _originDocumentNumber = dr.GetInt32("OriginDocumentNumber");
            _originDocumentDate = dr.GetSmartDate("OriginDocumentDate", _originDocumentDate.EmptyIsMin);
            _origindocumentId = dr.GetInt32("OriginDocument_ID");
            _pONumber = dr.GetInt32("PONumber");
            _poId = dr.GetInt32("PO_ID");
            _polineId = dr.GetInt32("POLine_ID");
            _origindocumentdetailId = dr.GetInt32("OriginDocumentDetail_ID");
            // List is optional in these result sets; when it is missing, the value is set
            // explicitly to 0.
            try
            {
                _list = dr.GetDecimal("List");
            }
            catch
            {
                _list = 0.0000m;
            }

            // Optional column. When it is absent, the error is swallowed and the initial value of
            // 0 remains.
            try
            {
                _previousQuantityAllocated = dr.GetDecimal("PreviousQuantityAllocated");
            }
            catch
            {
            }

            _overrideLocationId = dr.GetInt32("OverrideLocation_ID");
            _sourceLocationId = dr.GetInt32("SourceLocation_ID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }



        #endregion
    }
}
