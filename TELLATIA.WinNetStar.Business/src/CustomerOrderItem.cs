/*
 * Represents one read-only customer order line built from a SafeDataReader row. It turns raw
 * columns into display strings for order status, line status, receipt status and the kind of
 * origin document. Detail rows live in a CustomerOrderDetailLookup that starts empty and grows one
 * row per LoadChild call, so the caller alternates between creating an item and appending its
 * details. The static Exists, ExistsDropShip and ExistsTransfer methods send a nested
 * ExistsCommand through the CSLA data portal. There, DataPortal_Execute picks one of three stored
 * procedures from flags that the chosen constructor sets, and only the standard path reads output
 * values back.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Values are fixed after loading; every public property is a getter, and the derived status
    /// strings are recomputed from the stored fields on each read.
    /// </summary>
    [Serializable()]
    public class CustomerOrderItem : ReadOnlyBase<CustomerOrderItem>
    {

        #region Business Methods

        /// <summary>
        /// The random initial Guid is replaced by CustomerOrder_ID during FetchObject, and
        /// GetIdValue returns it as the line's identity.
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
        /// <summary>
        /// Built with false, so an empty origin date does not count as the minimum date;
        /// FetchObject reuses this flag when it reads OriginDocumentDate.
        /// </summary>
        private SmartDate _originDocumentDate = new SmartDate(false);
        private int _origindocumentId;
        private int _originDocumentDetailType;
        private bool _isVoided;
        private string _orderType = String.Empty;
        private bool _userClosed = false;
        /// <summary>
        /// These three values feed SalesOrderLineStatus: a line counts as closed once the quantity
        /// sold reaches quantity plus backorder.
        /// </summary>
        private decimal _quantitySold = 0.0000m;
        private decimal _quantity = 0.0000m;
        private decimal _backorder = 0.0000m;
        private Guid _transferOverride_ID = Guid.Empty;
        private string _originDocumentLocation = String.Empty;

        /// <summary>
        /// Compared against eOrderStatus values in SalesOrderStatus; any number outside 0 to 3
        /// falls to the default branch and shows N/A.
        /// </summary>
        private int _salesOrderStatus = 0;
        /// <summary>
        /// The gap between the original and applied deposit decides whether a sales order with
        /// status Closed still shows Partial.
        /// </summary>
        private decimal _originalDepositAmount = 0.0000m;
        private decimal _appliedDepositAmount = 0.0000m;

        private string _salesman = String.Empty;
        private string _businessPhoneNumber = String.Empty;
        private string _businessEmail = String.Empty;

        /// <summary>
        /// Runs the standard check through the data portal and copies the command's two output
        /// values into the ref arguments. The values that Exists and ExistsQuantity held before the
        /// call are never read, only overwritten.
        /// </summary>
        public static void Exists(Guid customerorderid, decimal quantity, int currentirid, Guid irlink, ref int Exists, ref decimal ExistsQuantity)
        {
            ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(customerorderid, quantity, currentirid, irlink));
            Exists = result.Exists;
            ExistsQuantity = result.ExistsQuantity;
        }

        /// <summary>
        /// Runs the drop-ship procedure with the order and link Guids. No output is read back, so
        /// the method returns nothing to the caller.
        /// </summary>
        public static void ExistsDropShip(Guid customerorderid, Guid irlink)
        {
            ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(customerorderid, irlink));
        }

        /// <summary>
        /// Runs the transfer procedure keyed by the transfer override Guid instead of the order
        /// Guid; like ExistsDropShip, it reads nothing back.
        /// </summary>
        public static void ExistsTransfer(Guid transferoverrideid, Guid irlink, decimal quantity)
        {
            ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(transferoverrideid, irlink, quantity));
        }

        public Guid TransferOverride_ID
        {
            get { return _transferOverride_ID; }
        }


        public string Salesman
        {
            get { return _salesman; }
        }

        public string BusinessPhoneNumber
        {
            get { return _businessPhoneNumber; }
        }

        public string BusinessEmail
        {
            get { return _businessEmail; }
        }
         

        /// <summary>
        /// Gets the SalesOrder Status.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string SalesOrderStatus
        {
            get
            {
                string result = String.Empty;

                // Only lines whose origin detail type is SALESORDER or WGSALESORDER get an order
                // status; any other detail type shows N/A.
                if ((_originDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.SALESORDER) ||
                    (_originDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.WGSALESORDER))
                {
                    switch (_salesOrderStatus)
                    {
                        case (int)eOrderStatus.NA:
                            result = "N/A";
                            break;
                        case (int)eOrderStatus.Open:
                            result = "Open";
                            break;
                        case (int)eOrderStatus.Partial:
                            result = "Partial";
                            break;
                        case (int)eOrderStatus.Closed:
                            // A closed order still shows Partial while any deposit remains
                            // unapplied. Original 100 and applied 60 leave 40, giving Partial; 100
                            // and 100 leave 0, giving Closed. A negative gap, such as 60 minus
                            // 100, also gives Partial.
                            if ((_originalDepositAmount - _appliedDepositAmount) != 0)
                            {
                                result = "Partial";
                            }
                            else
                            {
                                result = "Closed";
                            }
                            break;
                        default:
                            result = "N/A";
                            break;
                    }
                }
                else
                {
                    result = "N/A";
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the SalesOrder Line Status.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string SalesOrderLineStatus
        {
            get
            {
                string result = String.Empty;

                // Uses the same detail-type gate as SalesOrderStatus, so any other origin line
                // shows N/A.
                if ((_originDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.SALESORDER) ||
                    (_originDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.WGSALESORDER))
                {
                    // A line the user closed shows Closed whatever its quantities are.
                    if (_userClosed)
                    {
                        result = "Closed";
                    }
                    else
                    {
                        // Closed needs the quantity sold to be non-zero and at least quantity plus
                        // backorder. With quantity 3 and backorder 2, selling 5 gives Closed,
                        // selling 2 gives Partial and selling 0 gives Open. Selling 0 gives Open
                        // even when quantity and backorder are both 0.
                        if ((_quantitySold >= (_quantity + _backorder)) && (_quantitySold != 0.0000m))
                        {
                            result = "Closed";
                        }
                        else if (_quantitySold != 0.0000m)
                        {
                            result = "Partial";
                        }
                        else
                        {
                            result = "Open";
                        }
                    }
                }
                else
                {
                    result = "N/A";
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the Status.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string Status
        {
            get
            {
                string result = String.Empty;
                // Voided takes priority over any quantities.
                if (_isVoided)
                {
                    result = "Voided";
                }
                else
                {
                    // This test comes before the zero test, so a line with 0 ordered and 0
                    // received shows Received, and so does an over-receipt such as 12 of 10. Open
                    // results only when 0 has been received against a positive order quantity.
                    if (_quantityReceived >= _quantityOrdered)
                    {
                        result = "Received";
                    }
                    else if (_quantityReceived == 0.0000m)
                    {
                        result = "Open";
                    }
                    else
                    {
                        result = "Partial";
                    }
                }
                return result;
            }
        }

        #endregion

        #region Business Properties and Methods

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
        /// Gets the OriginDocumentDetailType.
        /// </summary>
        /// <value>A <see cref="int"/> value.</value>
        public int OriginDocumentDetailType
        {
            get { return _originDocumentDetailType; }
        }

        /// <summary>
        /// Gets the OriginDocumentLocation.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string OriginDocumentLocation
        {
            get { return _originDocumentLocation; }
        }

        /// <summary>
        /// Gets the OrderType.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string OrderType
        {
            get { return _orderType; }
        }

        /// <summary>
        /// Gets the Origin Document Type Desc.
        /// </summary>
        /// <value>A <see cref="string"/> value.</value>
        public string OriginDocumentTypeString
        {
            get
            {
                // The label depends on both the origin type and the detail type. A detail type
                // outside the values known for its origin type falls back to that type's generic
                // label, so INVOICE with a WGSALESORDER detail type gives POS Document. An unknown
                // origin type gives an empty string.
                switch (OriginDocumentType)
                {
                    case (int)CustomerOrderLookup.eOriginDocumnetType.INVOICE:
                        if (OriginDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.DETAILEDINVOICE)
                        {
                            return "POS Invoice";
                        }
                        else if (OriginDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.SALESORDER)
                        {
                            return "POS Sales Order";
                        }
                        else
                        {
                            return "POS Document";
                        }
                    case (int)CustomerOrderLookup.eOriginDocumnetType.RO:
                        if (OriginDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.REPAIRORDER)
                        {
                            return "Service Repair Order";
                        }
                        else
                        {
                            return "Service Document";
                        }
                    case (int)CustomerOrderLookup.eOriginDocumnetType.WGINVOICE:
                        if (OriginDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.WGINVOICE)
                        {
                            return "Wholegood POS Invoice";
                        }
                        else if (OriginDocumentDetailType == (int)CustomerOrderLookup.eOriginDocumentDetailType.WGSALESORDER)
                        {
                            return "Wholegood POS Sales Order";
                        }
                        else
                        {
                            return "Wholegood POS Document";
                        }
                    // POBACKORDER ignores the detail type.
                    case (int)CustomerOrderLookup.eOriginDocumnetType.POBACKORDER:
                        return "Purchase Order";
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
        /// Gets the Details.
        /// </summary>
        /// <value>A <see cref="CustomerOrderDetailLookup"/> value.</value>
        public CustomerOrderDetailLookup Details
        {
            // Never null, because the field initializer creates an empty lookup before the
            // constructor body calls Fetch.
            get { return _details; }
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

        /// <summary>
        /// Created together with the item, so LoadChild can append detail rows without a null
        /// check. Fetch does not fill it; only LoadChild adds rows.
        /// </summary>
        private CustomerOrderDetailLookup _details =
            CustomerOrderDetailLookup.NewCustomerOrderDetailLookup();

        internal static CustomerOrderItem GetCustomerOrderItem(SafeDataReader dr)
        {
            return new CustomerOrderItem(dr);
        }

        private CustomerOrderItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Adds one detail built from the reader's current row to this line's details. The reader
        /// is not advanced here, so the caller controls which result set and which row are used.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            _details.AddOnFetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Every column up to AppliedDepositAmount must be present or the read throws.
        /// SafeDataReader maps database nulls to 0, false, Guid.Empty or an empty string.
        /// </summary>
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
            _originDocumentDetailType = dr.GetInt32("OriginDocumentDetailType");
            _originDocumentNumber = dr.GetInt32("OriginDocumentNumber");
            _originDocumentDate = dr.GetSmartDate("OriginDocumentDate", _originDocumentDate.EmptyIsMin);
            _origindocumentId = dr.GetInt32("OriginDocument_ID");
            _isVoided = dr.GetBoolean("IsVoided");
            _orderType = dr.GetString("OrderType");
            _userClosed = dr.GetBoolean("UserClosed");
            _quantitySold = dr.GetDecimal("QuantitySold");
            _quantity = dr.GetDecimal("Quantity");
            _backorder = dr.GetDecimal("BackOrder");
            _salesOrderStatus = dr.GetInt32("SalesOrderStatus");
            _originalDepositAmount = dr.GetDecimal("OriginalDepositAmount");
            _appliedDepositAmount = dr.GetDecimal("AppliedDepositAmount");

            // List is optional. If reading it throws, for example because the result set has no
            // List column, the exception is discarded and _list keeps its default of 0.
            try
            {
                _list = dr.GetDecimal("List");
            }
            catch
            {
                ;
            }

            _originDocumentLocation = dr.GetString("OriginDocumentLocation");

            //transfer override
            _transferOverride_ID = dr.GetGuid("TransferOverride_ID");
            // The three contact fields are reset to empty and then read in order. If one read
            // throws, the exception is dropped and the earlier reads keep their values. For
            // example, a missing BusinessPhoneNumber column leaves Salesman loaded and the phone
            // and email fields empty.
            try
            {
                _salesman = string.Empty;
                _businessPhoneNumber = string.Empty;
                _businessEmail = string.Empty;

                _salesman = dr.GetString("Salesman");
                _businessPhoneNumber = dr.GetString("BusinessPhoneNumber");
                _businessEmail = dr.GetString("BusinessEmail");
            }
            catch
            {
                ;
            }

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Serializable so the data portal can carry the command to where DataPortal_Execute runs
        /// and bring it back with its output fields filled.
        /// </summary>
        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            private Guid _customerorderId = Guid.Empty;
            private decimal _quantity;
            private Guid _irLink = Guid.Empty;
            private int _exists;
            private decimal _existsQuantity;
            private int _currentIRID;
            private bool _overridelock;
            /// <summary>
            /// Set only by the drop-ship and transfer constructors, these flags pick the branch in
            /// DataPortal_Execute; with neither set, the standard check runs.
            /// </summary>
            private bool _isDropShip = false;
            private bool _isTransfer = false;

            private Guid _transferoverrideId = Guid.Empty;

            public int CurrentIRID
            {
                get { return _currentIRID; }
            }

            public int Exists
            {
                get { return _exists; }
            }

            public decimal ExistsQuantity
            {
                get { return _existsQuantity; }
            }

            /// <summary>
            /// Standard check with the lock override turned off.
            /// </summary>
            public ExistsCommand(Guid customerorderid, decimal quantity, int currentirid, Guid irlink)
            {
                _customerorderId = customerorderid;
                _quantity = quantity;
                _currentIRID = currentirid;
                _irLink = irlink;
                _overridelock = false;
                _existsQuantity = 0.0000m;
            }

            public ExistsCommand(Guid customerorderid, decimal quantity, int currentirid, Guid irlink, bool overridelock)
            {
                _customerorderId = customerorderid;
                _quantity = quantity;
                _currentIRID = currentirid;
                _irLink = irlink;
                _overridelock = overridelock;
                _existsQuantity = 0.0000m;
            }

            /// <summary>
            /// Drop-ship form: only the order and link Guids are sent, so quantity and the current
            /// id are left unset.
            /// </summary>
            public ExistsCommand(Guid customerorderid, Guid irlink)
            {
                _customerorderId = customerorderid;
                _irLink = irlink;
                _isDropShip = true;
            }

            /// <summary>
            /// Transfer form keyed by the transfer override Guid; the order Guid stays Guid.Empty
            /// and is not sent.
            /// </summary>
            public ExistsCommand(Guid transferoverrideid, Guid irlink, decimal quantity)
            {
                _transferoverrideId = transferoverrideid;
                _irLink = irlink;
                _quantity = quantity;
                _isTransfer = true;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        // Flags are tested in this order, so drop-ship would take precedence, but
                        // no constructor sets both flags.
                        if (_isDropShip)
                        {
                            cm.CommandType = System.Data.CommandType.StoredProcedure;
                            // A timeout of 0 lets the call wait with no time limit.
                            cm.CommandTimeout = 0;
                            cm.CommandText = "ExistsCustomerOrderDropShip";

                            cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
                            cm.Parameters.AddWithValue("@IRLink", _irLink);

                            cm.ExecuteNonQuery();
                        }
                        else if (_isTransfer)
                        {
                            cm.CommandType = System.Data.CommandType.StoredProcedure;
                            cm.CommandTimeout = 0;
                            cm.CommandText = "ExistsCustomerOrderTransfer";

                            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferoverrideId);
                            cm.Parameters.AddWithValue("@IRLink", _irLink);
                            cm.Parameters.AddWithValue("@Quantity", _quantity);

                            cm.ExecuteNonQuery();
                        }
                        else
                        {
                            cm.CommandType = System.Data.CommandType.StoredProcedure;
                            cm.CommandTimeout = 0;
                            cm.CommandText = "ExistsCustomerOrder";

                            cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
                            cm.Parameters.AddWithValue("@Quantity", _quantity);
                            cm.Parameters.AddWithValue("@CurrentIRID", _currentIRID);
                            cm.Parameters.AddWithValue("@IRLink", _irLink);
                            cm.Parameters.AddWithValue("@OverrideLock", _overridelock);

                            // Added with the field's current value and then switched to output, so
                            // the procedure's value replaces it after execution.
                            cm.Parameters.AddWithValue("@Exists", _exists);
                            cm.Parameters["@Exists"].Direction = System.Data.ParameterDirection.Output;

                            cm.Parameters.AddWithValue("@ExistsQuantity", _existsQuantity);
                            cm.Parameters["@ExistsQuantity"].Direction = System.Data.ParameterDirection.Output;
                            // Precision 18 and scale 4 are set explicitly, so the output decimal
                            // is not limited to the precision and scale inferred from the initial
                            // 0.0000 value.
                            cm.Parameters["@ExistsQuantity"].SqlDbType = System.Data.SqlDbType.Decimal;
                            cm.Parameters["@ExistsQuantity"].Precision = 18;
                            cm.Parameters["@ExistsQuantity"].Scale = 4;

                            cm.ExecuteNonQuery();

                            // These are direct casts, so a NULL output comes back as DBNull and
                            // the cast throws. The error then surfaces from the data portal call.
                            _exists = (int)cm.Parameters["@Exists"].Value;
                            _existsQuantity = (decimal)cm.Parameters["@ExistsQuantity"].Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Numeric codes matched against the SalesOrderStatus column. Each name maps straight to
        /// display text, except Closed, which also depends on the deposit gap.
        /// </summary>
        public enum eOrderStatus
        {
            NA = 0,
            Open = 1,
            Partial = 2,
            Closed = 3
        };
        #endregion
    }
}
