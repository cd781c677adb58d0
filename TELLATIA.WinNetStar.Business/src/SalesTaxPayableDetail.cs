/*
 * Holds one sales-tax payable line as a CSLA child object. It is loaded from a data reader row,
 * edited through its properties, and written back inside a transaction the caller supplies. The
 * factory methods either build an empty object with its rules already checked or fill one from the
 * current reader row. Both paths mark it as a child, so a parent drives when it is saved. Setters
 * that call PropertyHasChanged mark the object dirty and rerun that property's rules, and Insert,
 * Update and DeleteSelf check IsDirty and IsNew to decide whether any SQL runs. Payment-entry
 * fields such as AmountToPay and CheckNum live only in memory: no reader column fills them and no
 * parameter sends them.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SalesTaxPayableDetail : BusinessBase<SalesTaxPayableDetail>
    {
        #region Business Methods

        /// <summary>
        /// Key of the stored row. It is 0 until FetchObject loads it or ExecuteInsert reads it back
        /// from the output parameter, and the update and delete procedures use it to find the row.
        /// </summary>
        private int _databaseId;
        private int _sourceDocumentId;
        private int _invoiceId;
        private int _locationId;
        private int _lineitemId;
        private int _taxgroupId;
        private int _salestaxitemId;
        private decimal _lineAmount;
        private int _salestaxagencyId;
        private decimal _salesTaxAmount;
        private decimal _taxRate;
        private decimal _taxableLimit;
        private decimal _rateAfterLimit;
        private decimal _taxableSales;
        private decimal _nonTaxableSales;
        private int _paymentDocumentId;
        private bool _printOnInvoice;
        /// <summary>
        /// Raw line-kind code, read only from the optional LineType column. The LineType property
        /// turns it into a label, and which labels apply depends on _documentType.
        /// </summary>
        private int _lineType;
        private int _customerSalesTaxStatusId;
        private int _itemSalesTaxStatusId;
        /// <summary>
        /// The fields from _isPaying through _ccTypeID are never read from the reader or sent as a
        /// parameter. They only hold what callers assign on this instance.
        /// </summary>
        private bool _isPaying = false;
        private int _keyID;
        private int _parentID;
        private decimal _adjustment;
        private decimal _amountToPay;
        /// <summary>
        /// Unlike _dueDate and _documentDate, this date is not set to today, so it begins as a
        /// default SmartDate.
        /// </summary>
        private SmartDate _paymentDate;
        private int _ccTypeID;
        /// <summary>
        /// _documentReferenceId, _invoiceNumber and _wholegoodId come from optional columns and
        /// stay 0 when the reader does not supply them.
        /// </summary>
        private int _documentReferenceId;
        private int _invoiceNumber;
        private int _wholegoodId;

        #region Read Properties

        /// <summary>
        /// A Guid set by the caller, Guid.Empty by default. Nothing in this class loads, saves or
        /// compares it.
        /// </summary>
        System.Guid _surrogateKey = System.Guid.Empty;
        public System.Guid SurrogateKey
        {
            get { return _surrogateKey; }
            set { _surrogateKey = value; }
        }


        private string _documentType = string.Empty;

        /// <summary>
        /// Defaults to true for new objects, and FetchObject overwrites it with the
        /// ItemCustomerTaxStatus column.
        /// </summary>
        private bool _itemCustomerTaxStatus = true;

        private string _salestaxitemDescription = string.Empty;

        /// <summary>
        /// Starts at today, so a new object passes the required rule on DueDateString until its
        /// text is cleared.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(DateTime.Today);

        private string _limitType = string.Empty;

        private string _newUsed = string.Empty;
        private string _itemNumber = string.Empty;
        private string _glRevenueAccount = string.Empty;

        public string GLRevenueAccount
        {
            get { return _glRevenueAccount; }
        }

        /// <summary>
        /// Maps _lineType to a display label. For a "Rental Invoice", only codes 1 and 2 have
        /// labels. For example, code 3 on a rental invoice returns "", while code 5 on any other
        /// document type returns "Wholegood".
        /// </summary>
        public string LineType
        {
            get 
            {
                // This is an exact, case-sensitive comparison with the stored document type text.
                if (_documentType == "Rental Invoice")
                {
                    if (_lineType == 1)
                        return "Rental Equipment";
                    else if (_lineType == 2)
                        return "Rental Misc Charge";
                }
                else
                {
                    switch (_lineType)
                    {
                        case 0:
                            return "";
                        case 1:
                            return "Item";
                        case 2:
                            return "Core Charge";
                        case 3:
                            return "Core Return";
                        case 4:
                            return "Misc Charge";
                        case 5:
                            return "Wholegood";
                        case 6:
                            return "Trade In";
                        case 7:
                            return "Labor";
                        default:
                            return "";
                    }
                }
                // Only rental invoices whose code is not 1 or 2 reach this line. Every other
                // document type returns from inside the switch.
                return "";
            }
        }
        public string NewUsed
        {
            get { return _newUsed; }
        }
        public string ItemNumber
        {
            get { return _itemNumber; }
        }

        public int CustomerSalesTaxStatusId
        {
            get { return _customerSalesTaxStatusId; }
            set
            {
                // These setters compare before assigning, so setting the current value again
                // raises no notification and leaves IsDirty unchanged.
                if (!_customerSalesTaxStatusId.Equals(value))
                {
                    _customerSalesTaxStatusId = value;
                    this.PropertyHasChanged("CustomerSalesTaxStatusId");
                }
            }
        }

        /// <summary>
        /// Code 0 and any unknown code give "". Codes 2 and 3 read "Non-Taxable" and "Tax Exempt"
        /// here, which differs from the item status labels.
        /// </summary>
        public string CustomerSalesTaxStatusIdString
        {
            get 
            {
                switch(_customerSalesTaxStatusId)
                {
                    case 0:
                        return "";
                    case 1:
                        return "Taxable";
                    case 2:
                        return "Non-Taxable";
                    case 3:
                        return "Tax Exempt";
                    default:
                        return "";
                }
            
            }
        }

        public int ItemSalesTaxStatusId
        {
            get { return _itemSalesTaxStatusId; }
            set
            {
                if (!_itemSalesTaxStatusId.Equals(value))
                {
                    _itemSalesTaxStatusId = value;
                    this.PropertyHasChanged("ItemSalesTaxStatusId");
                }
            }
        }

        /// <summary>
        /// Uses the same codes as the customer status but different wording. Code 2 is "Never
        /// Taxable" and code 3 is "Always Taxable".
        /// </summary>
        public string ItemSalesTaxStatusIdString
        {
            get
            {
                switch (_itemSalesTaxStatusId)
                {
                    case 0:
                        return "";
                    case 1:
                        return "Taxable";
                    case 2:
                        return "Never Taxable";
                    case 3:
                        return "Always Taxable";
                    default:
                        return "";
                }

            }
        }

        public bool PrintOnInvoice
        {
            get { return _printOnInvoice; }
            set
            {
                if (!_printOnInvoice.Equals(value))
                {
                    _printOnInvoice = value;
                    this.PropertyHasChanged("PrintOnInvoice");
                }
            }
        }
        /// <summary>
        /// Eight zero bytes until FetchObject reads DocumentCheckStamp. The property returns and
        /// accepts the array reference itself, so a caller that changes the returned array changes
        /// this object's stamp.
        /// </summary>
        private byte[] _documentCheckStamp = new byte[8];
        private string _taxgroupname = string.Empty;
        private string _paymentSubType = string.Empty;
        private string _checkNum = string.Empty;
        private string _memo = string.Empty;
        private string _supplierName = string.Empty;
        private string _locationName = string.Empty;
        /// <summary>
        /// Defaults to today and is replaced only when the optional DocumentDate column can be
        /// read.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private string _salesTaxAgencyName = string.Empty;
        private string _wholegoodStockNumber = string.Empty;
        private string _billToAddress = string.Empty;
        private string _shipToAddress = string.Empty;
        private string _customerName = string.Empty;
        private string _customerType = string.Empty;

        public byte[] DocumentCheckStamp
        {
            get { return _documentCheckStamp; }
            set { _documentCheckStamp = value; }
        }
        public string TaxGroupName
        {
            get { return _taxgroupname; }
            set { _taxgroupname = value; }
        }
        /// <summary>
        /// IsPaying, KeyID, ParentID, AmountToPay and the other plain setters below do not notify,
        /// so assigning them neither marks the object dirty nor reruns any rules.
        /// </summary>
        public bool IsPaying
        {
            get { return _isPaying; }
            set { _isPaying = value; }
        }
        public int KeyID
        {
            get { return _keyID; }
            set { _keyID = value; }
        }
        public int ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }
        public decimal Adjustment
        {
            get { return _adjustment; }
            // Notifies on every assignment, even when the value is unchanged, so assigning
            // Adjustment always marks the object dirty.
            set { _adjustment = value; PropertyHasChanged("Adjustment"); }
        }
        public decimal AmountToPay
        {
            get { return _amountToPay; }
            set { _amountToPay = value; }
        }
        public DateTime PaymentDate
        {
            get
            {
                // Passing true makes CSLA throw when the current user may not read this property,
                // instead of returning false.
                CanReadProperty("PaymentDate", true);
                return _paymentDate.Date;
            }
            set
            {
                CanWriteProperty("PaymentDate", true);
                // Compares only the DateTime part, then replaces the whole SmartDate with one
                // built from the new value.
                if (!_paymentDate.Date.Equals(value))
                {
                    _paymentDate = new SmartDate(value);
                    this.PropertyHasChanged("PaymentDate");
                }
            }
        }
        public string PaymentDateString
        {
            get
            {
                CanReadProperty("PaymentDateString", true);
                return _paymentDate.Text;
            }
            set
            {
                CanWriteProperty("PaymentDateString", true);
                // Null becomes an empty string before the text is handed to SmartDate, which
                // treats empty text as an empty date.
                if (value == null)
                    value = string.Empty;
                if (!_paymentDate.Equals(value))
                {
                    _paymentDate.Text = value;
                    this.PropertyHasChanged("PaymentDateString");
                }
            }
        }
        public string PaymentSubType
        {
            get { return _paymentSubType; }
            set { _paymentSubType = value; }
        }
        public int CCTypeID
        {
            get { return _ccTypeID; }
            set { _ccTypeID = value; }
        }
        public string CheckNum
        {
            get { return _checkNum; }
            set { _checkNum = value; }
        }
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        public string SupplierName
        {
            get { return _supplierName; }
            set { _supplierName = value; }
        }

        public string BillToAddress
        {
            get { return _billToAddress; }
        }

        public string ShipToAddress
        {
            get { return _shipToAddress; }
        }

        public string CustomerName
        {
            get { return _customerName; }
        }

        /// <summary>
        /// The List* properties and the other getter-only properties in this block expose optional
        /// reader columns for display. They have no setters, so only FetchObject fills them.
        /// </summary>
        public string ListLocationName
        {
            get { return _locationName; }
        }

        public int ListDocRefID
        {
            get { return _documentReferenceId; }
        }

        public DateTime ListDocDate
        {
            get { return _documentDate.Date; }
        }

        public string ListAgencyName
        {
            get { return _salesTaxAgencyName; }
        }

        public int InvoiceNumber
        {
            get { return _invoiceNumber; }
        }

        public int WholegoodID
        {
            get { return _wholegoodId; }
        }

        public string StockNumber
        {
            get { return _wholegoodStockNumber; }
        }

        public string CustomerType
        {
            get { return _customerType; }
        }

        /// <summary>
        /// Marks DatabaseId as the primary key and an identity column for data-binding designers.
        /// </summary>
        [DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                return _databaseId;
            }

        }
        public int SourceDocumentId
        {
            get
            {
                return _sourceDocumentId;
            }
            set
            {
                if (!_sourceDocumentId.Equals(value))
                {
                    _sourceDocumentId = value;
                    PropertyHasChanged("SourceDocumentId");
                }
            }
        }
        public int InvoiceId
        {
            get
            {
                return _invoiceId;
            }
            set
            {
                if (!_invoiceId.Equals(value))
                {
                    _invoiceId = value;
                    PropertyHasChanged("InvoiceId");
                }
            }
        }
        public string DocumentType
        {
            get
            {
                return _documentType;
            }
            set
            {
                // Null becomes an empty string, which then fails the StringRequired rule on
                // DocumentType. This value also decides which label set LineType uses.
                if (value == null) value = string.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }
        public int LocationId
        {
            get
            {
                return _locationId;
            }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }
        public bool ItemCustomerTaxStatus
        {
            get
            {
                return _itemCustomerTaxStatus;
            }
            set
            {
                if (!_itemCustomerTaxStatus.Equals(value))
                {
                    _itemCustomerTaxStatus = value;
                    PropertyHasChanged("ItemCustomerTaxStatus");
                }
            }
        }
        public int LineitemId
        {
            get
            {
                return _lineitemId;
            }
            set
            {
                if (!_lineitemId.Equals(value))
                {
                    _lineitemId = value;
                    PropertyHasChanged("LineitemId");
                }
            }
        }
        public int TaxgroupId
        {
            get
            {
                return _taxgroupId;
            }
            set
            {
                if (!_taxgroupId.Equals(value))
                {
                    _taxgroupId = value;
                    PropertyHasChanged("TaxgroupId");
                }
            }
        }
        public int SalestaxitemId
        {
            get
            {
                return _salestaxitemId;
            }
            set
            {
                if (!_salestaxitemId.Equals(value))
                {
                    _salestaxitemId = value;
                    PropertyHasChanged("SalestaxitemId");
                }
            }
        }
        public string SalestaxitemDescription
        {
            get
            {
                return _salestaxitemDescription;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_salestaxitemDescription.Equals(value))
                {
                    _salestaxitemDescription = value;
                    PropertyHasChanged("SalestaxitemDescription");
                }
            }
        }
        public decimal LineAmount
        {
            get
            {
                return _lineAmount;
            }
            set
            {
                if (!_lineAmount.Equals(value))
                {
                    _lineAmount = value;
                    PropertyHasChanged("LineAmount");
                }
            }
        }
        public int SalestaxagencyId
        {
            get
            {
                return _salestaxagencyId;
            }
            set
            {
                if (!_salestaxagencyId.Equals(value))
                {
                    _salestaxagencyId = value;
                    PropertyHasChanged("SalestaxagencyId");
                }
            }
        }
        public decimal SalesTaxAmount
        {
            get
            {
                return _salesTaxAmount;
            }
            set
            {
                if (!_salesTaxAmount.Equals(value))
                {
                    _salesTaxAmount = value;
                    PropertyHasChanged("SalesTaxAmount");
                }
            }
        }
        public DateTime DueDate
        {
            // A read-only view of the due date. Changes go through DueDateString.
            get { return _dueDate.Date; }
        }
        public string DueDateString
        {
            get { return _dueDate.Text; }
            set
            {
                // Null becomes an empty string, so clearing the text empties the date and breaks
                // the required rule on DueDateString.
                if (value == null) value = string.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }
        public decimal TaxRate
        {
            get
            {
                return _taxRate;
            }
            set
            {
                if (!_taxRate.Equals(value))
                {
                    _taxRate = value;
                    PropertyHasChanged("TaxRate");
                }
            }
        }
        public string LimitType
        {
            get
            {
                return _limitType;
            }
            set
            {
                // Empty is the unset state. Both AddInsertParameters and AddUpdateParameters send
                // an empty LimitType as NULL.
                if (value == null) value = string.Empty;
                if (!_limitType.Equals(value))
                {
                    _limitType = value;
                    PropertyHasChanged("LimitType");
                }
            }
        }
        public decimal TaxableLimit
        {
            get
            {
                return _taxableLimit;
            }
            set
            {
                // Both parameter builders send zero as NULL, so a limit of 0 and no limit look the
                // same in the stored row.
                if (!_taxableLimit.Equals(value))
                {
                    _taxableLimit = value;
                    PropertyHasChanged("TaxableLimit");
                }
            }
        }
        public decimal RateAfterLimit
        {
            get
            {
                return _rateAfterLimit;
            }
            set
            {
                if (!_rateAfterLimit.Equals(value))
                {
                    _rateAfterLimit = value;
                    PropertyHasChanged("RateAfterLimit");
                }
            }
        }
        public decimal TaxableSales
        {
            get
            {
                return _taxableSales;
            }
            set
            {
                if (!_taxableSales.Equals(value))
                {
                    _taxableSales = value;
                    PropertyHasChanged("TaxableSales");
                }
            }
        }
        public decimal NonTaxableSales
        {
            get
            {
                return _nonTaxableSales;
            }
            set
            {
                if (!_nonTaxableSales.Equals(value))
                {
                    _nonTaxableSales = value;
                    PropertyHasChanged("NonTaxableSales");
                }
            }
        }
        public int PaymentDocumentId
        {
            get
            {
                return _paymentDocumentId;
            }
            set
            {
                if (!_paymentDocumentId.Equals(value))
                {
                    _paymentDocumentId = value;
                    PropertyHasChanged("PaymentDocumentId");
                }
            }
        }

        private string _wtyCustomer = string.Empty;
        public string WtyCustomer
        {
            get { return _wtyCustomer; }
        }
        #endregion

        /// <summary>
        /// CSLA uses this value as the object's identity. Every object not yet inserted returns 0,
        /// so unsaved instances share the same id until ExecuteInsert sets a real key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Empty hook for rules beyond the common length and required checks. AddBusinessRules
        /// calls it after AddCommonRules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // DocumentType must be non-empty and at most 50 characters.
            ValidationRules.AddRule(CommonRules.StringRequired, "DocumentType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentType", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "SalestaxitemDescription");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalestaxitemDescription", 50));

            // Only emptiness is checked here. Whether the text forms a valid date is left to
            // SmartDate when the text is assigned.
            ValidationRules.AddRule(CommonRules.StringRequired, "DueDateString");

            // LimitType only has a length check, so empty is allowed and is stored as NULL.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LimitType", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Builds a new, unsaved child whose rules are already evaluated. Only code in the same
        /// assembly can call it.
        /// </summary>
        internal static SalesTaxPayableDetail NewSalesTaxPayableDetail()
        {
            return new SalesTaxPayableDetail();
        }
        /// <summary>
        /// Reads whatever row the reader currently points at, so the caller must already have
        /// called Read and must handle one row per call.
        /// </summary>
        internal static SalesTaxPayableDetail GetSalesTaxPayableDetail(SafeDataReader dr)
        {
            return new SalesTaxPayableDetail(dr);
        }

        private SalesTaxPayableDetail()
        {
            // Rules are checked as soon as the object exists, so a new object reports broken rules
            // for its empty DocumentType and SalestaxitemDescription right away.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private SalesTaxPayableDetail(SafeDataReader dr)
        {
            // The object is marked as a child before loading, so it can only be saved through its
            // parent.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// FetchObject writes the fields directly and bypasses the setters, so no change
        /// notifications fire. MarkOld then clears the new and dirty flags so the loaded object
        /// starts clean. After that, CheckRules evaluates the rules against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            // The columns up to ItemSalesTaxStatus_ID are required. If any is missing, the
            // exception escapes and the load fails.
            _databaseId = dr.GetInt32("Database_ID");
            _sourceDocumentId = dr.GetInt32("Source_Document_ID");
            _invoiceId = dr.GetInt32("Invoice_ID");
            _documentType = dr.GetString("Document_Type");
            _locationId = dr.GetInt32("Location_ID");
            _itemCustomerTaxStatus = dr.GetBoolean("ItemCustomerTaxStatus");
            _lineitemId = dr.GetInt32("LineItem_ID");
            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _salestaxitemId = dr.GetInt32("SalesTaxItem_ID");
            _salestaxitemDescription = dr.GetString("SalesTaxItem_Description");
            _lineAmount = dr.GetDecimal("LineAmount");
            _salestaxagencyId = dr.GetInt32("SalesTaxAgency_ID");
            _salesTaxAmount = dr.GetDecimal("SalesTaxAmount");
            // A null DueDate becomes an empty SmartDate, and the field's existing EmptyIsMin
            // setting decides whether empty counts as the minimum date.
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _taxRate = dr.GetDecimal("TaxRate");
            _limitType = dr.GetString("LimitType");
            _taxableLimit = dr.GetDecimal("TaxableLimit");
            _rateAfterLimit = dr.GetDecimal("RateAfterLimit");
            _taxableSales = dr.GetDecimal("TaxableSales");
            _nonTaxableSales = dr.GetDecimal("NonTaxableSales");
            _paymentDocumentId = dr.GetInt32("Payment_Document_ID");
            _printOnInvoice = dr.GetBoolean("PrintOnInvoice");
            _customerSalesTaxStatusId = dr.GetInt32("CustomerSalesTaxStatus_ID");
            _itemSalesTaxStatusId = dr.GetInt32("ItemSalesTaxStatus_ID");
            // Every column from here on is optional. If the column is absent or the read throws,
            // the catch swallows the error and the field keeps its initializer value. For example,
            // _wtyCustomer stays an empty string, and _lineType stays 0, so LineType returns "".
            try
            {
                _wtyCustomer = dr.GetString("WtyCustomer");
            }
            catch
            {
                // do nothing
            }
            try
            {
                // Read through the untyped indexer and cast to a byte array. If the read or the
                // cast fails, the field keeps its default of eight zero bytes.
                _documentCheckStamp = (byte[])dr["DocumentCheckStamp"];
            }
            catch
            {
                //do nothing
            }
            try
            {
                _locationName = dr.GetString("Location_Name");
            }
            catch
            {
                //do nothing
            }
            try
            {
                _documentReferenceId = dr.GetInt32("DocumentReferenceID");
            }
            catch
            {
                //do nothing
            }
            try
            {
                _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            }
            catch
            {
                //do nothing
            }
            try
            {
                // The Organization_Name column fills the agency name shown by ListAgencyName.
                _salesTaxAgencyName = dr.GetString("Organization_Name");
            }
            catch
            {
                //do nothing
            }
            try
            {
                _invoiceNumber = dr.GetInt32("InvoiceNumber");
            }
            catch
            {
                //do nothing
            }
            try
            {
                _wholegoodId = dr.GetInt32("WholegoodID");
            }
            catch
            {
                //do nothing
            }
            try
            {
                _wholegoodStockNumber = dr.GetString("WholegoodStockNumber");
            }
            catch
            {
                //do nothing
            }
            try
            {
                _taxgroupname = dr.GetString("TaxGroupName");
            }
            catch
            {
                //do nothing
            }

            try
            {
                _shipToAddress = dr.GetString("ShipToAddress");
            }
            catch
            {
                //do nothing
            }

            try
            {
                _billToAddress = dr.GetString("BillToAddress");
            }
            catch
            {
                //do nothing
            }

            try
            {
                _customerName = dr.GetString("CustomerName");
            }
            catch
            {
                //do nothing
            }

            try
            {
                _newUsed = dr.GetString("NewUsed");
            }
            catch
            {
                //do nothing
            }

            try
            {
                _itemNumber = dr.GetString("ItemNumber");
            }
            catch
            {
                //do nothing
            }
            try
            {
                _lineType = dr.GetInt32("LineType");
            }
            catch
            {
                //do nothing
            }

            try
            {
                _glRevenueAccount = dr.GetString("GLRevenueAccount");
            }
            catch
            {
                //do nothing
            }

            try
            {
                _customerType = dr.GetString("CustomerType");
            }
            catch
            {
                //do nothing
            }
        }
        /// <summary>
        /// Empty hook, called last in Fetch.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// The caller owns the transaction and commits or rolls it back. A clean object returns
        /// without running SQL, and the MarkOld after the insert makes a second call on the same
        /// instance do nothing.
        /// </summary>
        internal void Insert(SqlTransaction tr)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr);
            MarkOld();

            UpdateChildren(tr);
        }
        private void ExecuteInsert(SqlTransaction tr)
        {
            // The command uses the transaction's connection and must be enlisted in the
            // transaction before it runs, because SqlClient refuses to run commands on a
            // connection with a pending transaction unless they are enlisted.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSalesTaxPayableDetail";

                AddInsertParameters(cm);

                cm.ExecuteNonQuery();

                // After the procedure runs, the new key is read from the output parameter. If the
                // procedure leaves it NULL, this cast throws, and the object stays marked as new.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }

        }
        /// <summary>
        /// Fills the insert procedure's parameters. Several values use zero or empty to mean unset
        /// and are sent as NULL: Invoice_ID, LimitType, TaxableLimit, RateAfterLimit and
        /// Payment_Document_ID. TaxableSales, NonTaxableSales and the tax status ids are always
        /// sent as given, even when 0.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Source_Document_ID", _sourceDocumentId);
            if (_invoiceId != 0)
                cm.Parameters.AddWithValue("@Invoice_ID", _invoiceId);
            else
                cm.Parameters.AddWithValue("@Invoice_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@Document_Type", _documentType);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@ItemCustomerTaxStatus", _itemCustomerTaxStatus);
            cm.Parameters.AddWithValue("@LineItem_ID", _lineitemId);
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            cm.Parameters.AddWithValue("@SalesTaxItem_ID", _salestaxitemId);
            cm.Parameters.AddWithValue("@SalesTaxItem_Description", _salestaxitemDescription);
            cm.Parameters.AddWithValue("@LineAmount", _lineAmount);
            cm.Parameters.AddWithValue("@SalesTaxAgency_ID", _salestaxagencyId);
            cm.Parameters.AddWithValue("@SalesTaxAmount", _salesTaxAmount);
            // DBValue turns an empty SmartDate into a database NULL and sends any other date as
            // itself.
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@TaxRate", _taxRate);
            if (_limitType.Length > 0)
                cm.Parameters.AddWithValue("@LimitType", _limitType);
            else
                cm.Parameters.AddWithValue("@LimitType", DBNull.Value);
            // For example, a _taxableLimit of 0m is sent as NULL, while 250m is sent as 250.
            if (_taxableLimit != 0)
                cm.Parameters.AddWithValue("@TaxableLimit", _taxableLimit);
            else
                cm.Parameters.AddWithValue("@TaxableLimit", DBNull.Value);
            if (_rateAfterLimit != 0)
                cm.Parameters.AddWithValue("@RateAfterLimit", _rateAfterLimit);
            else
                cm.Parameters.AddWithValue("@RateAfterLimit", DBNull.Value);
            cm.Parameters.AddWithValue("@TaxableSales", _taxableSales);
            cm.Parameters.AddWithValue("@NonTaxableSales", _nonTaxableSales);
            if (_paymentDocumentId != 0)
                cm.Parameters.AddWithValue("@Payment_Document_ID", _paymentDocumentId);
            else
                cm.Parameters.AddWithValue("@Payment_Document_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
            cm.Parameters.AddWithValue("@CustomerSalesTaxStatus_ID", _customerSalesTaxStatusId);
            cm.Parameters.AddWithValue("@ItemSalesTaxStatus_ID", _itemSalesTaxStatusId);
            cm.Parameters.AddWithValue("@TaxGroupName", _taxgroupname);
            // Starts from _databaseId, which is 0 for a new object, so the parameter gets an int
            // type. It is then switched to output so ExecuteInsert can read the generated key.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlTransaction tr)
        {
            // A clean object returns here. A dirty one is written and then marked old, so IsDirty
            // is false afterwards.
            if (!IsDirty)
                return;
            if (IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }

            UpdateChildren(tr);
        }
        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSalesTaxPayableDetail";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }

        }
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Source_Document_ID", _sourceDocumentId);
            if (_invoiceId != 0)
                cm.Parameters.AddWithValue("@Invoice_ID", _invoiceId);
            else
                cm.Parameters.AddWithValue("@Invoice_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@Document_Type", _documentType);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@ItemCustomerTaxStatus", _itemCustomerTaxStatus);
            cm.Parameters.AddWithValue("@LineItem_ID", _lineitemId);
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            cm.Parameters.AddWithValue("@SalesTaxItem_ID", _salestaxitemId);
            cm.Parameters.AddWithValue("@SalesTaxItem_Description", _salestaxitemDescription);
            cm.Parameters.AddWithValue("@LineAmount", _lineAmount);
            cm.Parameters.AddWithValue("@SalesTaxAgency_ID", _salestaxagencyId);
            cm.Parameters.AddWithValue("@SalesTaxAmount", _salesTaxAmount);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@TaxRate", _taxRate);
            if (_limitType.Length > 0)
                cm.Parameters.AddWithValue("@LimitType", _limitType);
            else
                cm.Parameters.AddWithValue("@LimitType", DBNull.Value);
            if (_taxableLimit != 0)
                cm.Parameters.AddWithValue("@TaxableLimit", _taxableLimit);
            else
                cm.Parameters.AddWithValue("@TaxableLimit", DBNull.Value);
            if (_rateAfterLimit != 0)
                cm.Parameters.AddWithValue("@RateAfterLimit", _rateAfterLimit);
            else
                cm.Parameters.AddWithValue("@RateAfterLimit", DBNull.Value);
            cm.Parameters.AddWithValue("@TaxableSales", _taxableSales);
            cm.Parameters.AddWithValue("@NonTaxableSales", _nonTaxableSales);
            if (_paymentDocumentId != 0)
                cm.Parameters.AddWithValue("@Payment_Document_ID", _paymentDocumentId);
            else
                cm.Parameters.AddWithValue("@Payment_Document_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
            cm.Parameters.AddWithValue("@CustomerSalesTaxStatus_ID", _customerSalesTaxStatusId);
            cm.Parameters.AddWithValue("@ItemSalesTaxStatus_ID", _itemSalesTaxStatusId);
            cm.Parameters.AddWithValue("@TaxGroupName", _taxgroupname);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Runs the delete only for an object that is dirty and was loaded or inserted before. A
        /// new object was never stored, so it returns without SQL.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't bother
            if (!IsDirty)
                return;

            if (IsNew)
                return;

            ExecuteDelete(tr);
            // The row is gone, so the object is flagged as new again and a later save inserts it
            // rather than updating it. _databaseId keeps its old value until the next insert
            // replaces it.
            MarkNew();
        }
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSalesTaxPayableDetail";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);

                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
