/*
 * Holds one sales-tax-payable detail row as a CSLA child business object. It is filled either from
 * a database row through a SafeDataReader or by copying a SalesTaxPayableDetail, and written back
 * through three stored procedures inside a caller-supplied SqlTransaction. The owning code creates
 * instances only through the internal factory methods, then calls Insert, Update or DeleteSelf on
 * each child with the shared transaction and the parent document. Setters that call
 * PropertyHasChanged mark the object dirty and rerun its rules, and the data methods do nothing
 * while the object is clean. After a write, MarkOld or MarkNew sets the state that decides which
 * path the next save takes.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;
using Csla.Serialization;


namespace  TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked serializable, which CSLA business objects need for cloning and for moving across the
    /// data portal; every private field, including the engine-side ones below, is part of that
    /// state.
    /// </summary>
    [Serializable()] 
    public class DocumentSalesTaxPayableDetail : 
        BusinessBase<DocumentSalesTaxPayableDetail>


    {
        /// <summary>
        /// Identifier kept apart from the database key: each instance starts with a fresh Guid from
        /// its field initializer, and CloneEngineItem replaces it with the source item's
        /// SurrogateKey. The setter does not mark the object dirty, and the value is not sent by
        /// the insert or update parameters.
        /// </summary>
        public System.Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }

        /// <summary>
        /// Copies a calculated SalesTaxPayableDetail into this object field by field. Most
        /// assignments go through the public setters, so each one checks write permission and, when
        /// the value differs, calls PropertyHasChanged. This leaves the object dirty and ready for
        /// Insert or Update. TaxGroupName, DatabaseId, PaymentDate, Adjustment and the other
        /// engine-side values are not copied and keep whatever they held before.
        /// </summary>
        public void CloneEngineItem(SalesTaxPayableDetail item)
        {
            gSurrogateKey = item.SurrogateKey;
            SourceDocumentId = item.SourceDocumentId;
            InvoiceId = item.InvoiceId;
            this.DocumentType = item.DocumentType;
            LocationId = item.LocationId;
            ItemCustomerTaxStatus = item.ItemCustomerTaxStatus;
            LineitemId = item.LineitemId;
            TaxgroupId = item.TaxgroupId;
            SalestaxitemId = item.SalestaxitemId;
            SalestaxitemDescription = item.SalestaxitemDescription;
            LineAmount = item.LineAmount;
            SalestaxagencyId = item.SalestaxagencyId;
            SalesTaxAmount = item.SalesTaxAmount;
            // The due date is copied as text, so SmartDate reparses it. An empty string leaves the
            // date empty, and the insert then sends the SmartDate DBValue for an empty date, which
            // is NULL.
            DueDateString = item.DueDateString;
            TaxRate = item.TaxRate;
            LimitType = item.LimitType;
            TaxableLimit = item.TaxableLimit;
            RateAfterLimit = item.RateAfterLimit;
            TaxableSales = item.TaxableSales;
            NonTaxableSales = item.NonTaxableSales;
            PaymentDocumentId = item.PaymentDocumentId;
            PrintOnInvoice = item.PrintOnInvoice;
            CustomerSalesTaxStatusId = item.CustomerSalesTaxStatusId;
            ItemSalesTaxStatusId = item.ItemSalesTaxStatusId;
        }

        #region Business Properties and Methods
        //declare members
        private System.Guid _gSurrogateKey = System.Guid.NewGuid();
        private System.Guid _surrogateKey = System.Guid.Empty;
        private int _surrogateIntegerKey;
        private int _databaseId;
        private int _sourceDocumentId;
        private int _invoiceId;
        private string _documentType = string.Empty;
        private int _locationId;
        private bool _itemCustomerTaxStatus;
        private int _lineitemId;
        private int _taxgroupId;
        private int _salestaxitemId;
        private string _salestaxitemDescription = string.Empty;
        private decimal _lineAmount;
        private int _salestaxagencyId;
        private decimal _salesTaxAmount;
        /// <summary>
        /// Starts at today's date; Fetch replaces it with the stored DueDate, and DueDateString
        /// edits it in place through its Text.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(DateTime.Today);
        private decimal _taxRate;
        private string _limitType = string.Empty;
        private decimal _taxableLimit;
        private decimal _rateAfterLimit;
        private decimal _taxableSales;
        private decimal _nonTaxableSales;
        private int _paymentDocumentId;
        private string _taxgroupname = string.Empty; 
        private bool _printOnInvoice;
        private int _customerSalesTaxStatusId;
        private int _itemSalesTaxStatusId;
        /// <summary>
        /// Starts as a new eight-byte array and is read or replaced only through
        /// DocumentCheckStamp; none of the stored procedure calls in this class send it.
        /// </summary>
        private byte[] _documentCheckStamp = new byte[8];

        /// <summary>
        /// Null is turned into an empty string. That way the Equals call on the field always has an
        /// instance, and insert and update send an empty string rather than null. Fetch reads it
        /// from the TaxGroupName column, but CloneEngineItem leaves it unchanged.
        /// </summary>
        public string TaxGroupName
        {
            get { CanReadProperty("TaxGroupName", true); return _taxgroupname; }
            set
            {
                CanWriteProperty("TaxGroupName", true);
                if (value == null) value = string.Empty;
                if (!_taxgroupname.Equals(value))
                {
                    _taxgroupname = value;
                    PropertyHasChanged("TaxGroupName");
                }
            }
        }
        
        public int CustomerSalesTaxStatusId
        {
            get { return _customerSalesTaxStatusId; }
            set
            {
                if (!_customerSalesTaxStatusId.Equals(value))
                {
                    _customerSalesTaxStatusId = value;
                    PropertyHasChanged("CustomerSalesTaxStatusId");
                }
            }
        }

        /// <summary>
        /// Maps the stored customer status number to display text: 1 gives "Taxable", 2
        /// "Non-Taxable" and 3 "Tax Exempt". Both 0 and any other number give an empty string. The
        /// text is computed on each read and never stored.
        /// </summary>
        public string CustomerSalesTaxStatusIdString
        {
            get {
                switch (_customerSalesTaxStatusId) {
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
                    PropertyHasChanged("ItemSalesTaxStatusId");
                }
            }
        }

        /// <summary>
        /// Uses the same numbering as the customer status but different wording: 2 reads "Never
        /// Taxable" and 3 "Always Taxable". So the two strings differ even when both ids are 2.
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
                    PropertyHasChanged("PrintOnInvoice");
                }
            }
        }
        #region New functions
        /// <summary>
        /// Plain engine-side key; setting it does not mark the object dirty, and this class never
        /// writes it to the database.
        /// </summary>
        public int SurrogateIntegerKey
        {
            get { return _surrogateIntegerKey; }
            set { _surrogateIntegerKey = value; }
        }
        /// <summary>
        /// Returns the array itself, so a caller writing into the returned array changes this
        /// object's stamp directly.
        /// </summary>
        public byte[] DocumentCheckStamp
        {
            get { return _documentCheckStamp; }
            set { _documentCheckStamp = value; }
        }
        // Column utilized for functionality but propertydescriptors are not employed
        // because these are enginedriven rather that user driven.
        private bool _isPaying;
        public bool IsPaying
        {
            get { return _isPaying; }
            set { _isPaying = value; }
        }

        private int _keyID;
        /// <summary>
        /// KeyID and ParentID are plain values for the engine. Neither is sent to the database, and
        /// setting either does not mark the object dirty.
        /// </summary>
        public int KeyID
        {
            get { return _keyID; }
            set { _keyID = value; }
        }
        private int _parentID;
        public int ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        private decimal _adjustment;
        /// <summary>
        /// Unlike the neighbouring engine fields, this setter calls PropertyHasChanged on every
        /// assignment, even with an unchanged value. So setting it always marks the object dirty,
        /// which lets the next Insert or Update write the row.
        /// </summary>
        public decimal Adjustment
        {
            get { return _adjustment; }
            set
            {
                _adjustment = value;
                PropertyHasChanged("Adjustment");
            }
        }

        private decimal _amountToPay;
        public decimal AmountToPay
        {
            get { return _amountToPay; }
            set { _amountToPay = value; }
        }

        /// <summary>
        /// Has no initializer, so it holds the default SmartDate value until PaymentDate or
        /// PaymentDateString assigns it.
        /// </summary>
        private SmartDate _paymentDate;
        /// <summary>
        /// Assigning a different date replaces the whole SmartDate with a new one built from that
        /// date; assigning the same date leaves the object unchanged.
        /// </summary>
        public System.DateTime PaymentDate
        {
            get { CanReadProperty("PaymentDate", true); return _paymentDate.Date; }
            set
            {
                CanWriteProperty("PaymentDate", true);
                if (!_paymentDate.Date.Equals(value))
                {
                    _paymentDate = new SmartDate(value);
                    PropertyHasChanged("PaymentDate");
                }
            }
        }

        /// <summary>
        /// The setter hands the text to SmartDate.Text, which parses it into the date. Null is
        /// turned into an empty string first, so clearing the text leaves an empty date rather than
        /// throwing on null.
        /// </summary>
        public string PaymentDateString
        {
            get { CanReadProperty("PaymentDateString", true); return _paymentDate.Text; }
            set
            {
                CanWriteProperty("PaymentDateString", true);
                if (value == null) value = string.Empty;
                if (!_paymentDate.Equals(value))
                { _paymentDate.Text = value; PropertyHasChanged("PaymentDateString"); }
            }
        }

        private string _paymentSubType = string.Empty;
        /// <summary>
        /// PaymentSubType, CCTypeID, CheckNum, Memo and SupplierName are plain holders with no
        /// change tracking. None of them is read by FetchObject or sent by the insert, update or
        /// delete commands.
        /// </summary>
        public string PaymentSubType
        {
            get { return _paymentSubType; }
            set { _paymentSubType = value; }
        }

        private int _ccTypeID;
        public int CCTypeID
        {
            get { return _ccTypeID; }
            set { _ccTypeID = value; }
        }

        private string _checkNum = string.Empty;
        public string CheckNum
        {
            get { return _checkNum; }
            set { _checkNum = value; }
        }

        private string _memo = string.Empty;
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        private string _supplierName = string.Empty;
        public string SupplierName
        {
            get { return _supplierName; }
            set { _supplierName = value; }
        }

        private string _locationName = string.Empty;
        /// <summary>
        /// Read-only values for list display with no setters; ListDocDate starts at today from its
        /// field initializer.
        /// </summary>
        public string ListLocationName
        { get { return _locationName; } }

        private int _documentReferenceId;
        public int ListDocRefID
        { get { return _documentReferenceId; } }

        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        public System.DateTime ListDocDate
        { get { return _documentDate.Date; } }

        private string _salesTaxAgencyName = string.Empty;
        public string ListAgencyName
        { get { return _salesTaxAgencyName; } }
        #endregion



        //declare properties
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            // Primary key and identity for data binding, per the DataObjectField attribute. It is
            // 0 until Fetch reads Database_ID or ExecuteInsert copies back the generated id.
            // GetIdValue returns this same field.
            get { CanReadProperty("DatabaseId", true); return _databaseId; }
        }
        /// <summary>
        /// Persisted properties from here on share one pattern: check read or write permission,
        /// ignore an equal value, otherwise store it and call PropertyHasChanged. That call marks
        /// the object dirty and reruns the rules for that property. On insert this value is
        /// overwritten by the parent's DocumentID whenever a parent is passed.
        /// </summary>
        public int SourceDocumentId
        {
            get { CanReadProperty("SourceDocumentId", true); return _sourceDocumentId; }
            set
            {
                CanWriteProperty("SourceDocumentId", true);
                if (!_sourceDocumentId.Equals(value)) { _sourceDocumentId = value; PropertyHasChanged("SourceDocumentId"); }
            }
        }
        public int InvoiceId
        {
            get { CanReadProperty("InvoiceId", true); return _invoiceId; }
            set
            {
                CanWriteProperty("InvoiceId", true);
                if (!_invoiceId.Equals(value)) { _invoiceId = value; PropertyHasChanged("InvoiceId"); }
            }
        }
        /// <summary>
        /// Required and limited to 50 characters by AddCommonRules. A null value is turned into an
        /// empty string, which then fails the required rule and makes the object invalid.
        /// </summary>
        public string DocumentType
        {
            get { CanReadProperty("DocumentType", true); return _documentType; }
            set
            {
                CanWriteProperty("DocumentType", true);
                if (value == null) value = string.Empty;
                if (!_documentType.Equals(value))
                { _documentType = value; PropertyHasChanged("DocumentType"); }
            }
        }
        public int LocationId
        {
            get { CanReadProperty("LocationId", true); return _locationId; }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value)) { _locationId = value; PropertyHasChanged("LocationId"); }
            }
        }
        public bool ItemCustomerTaxStatus
        {
            get { CanReadProperty("ItemCustomerTaxStatus", true); return _itemCustomerTaxStatus; }
            set
            {
                CanWriteProperty("ItemCustomerTaxStatus", true);
                if (!_itemCustomerTaxStatus.Equals(value)) { _itemCustomerTaxStatus = value; PropertyHasChanged("ItemCustomerTaxStatus"); }
            }
        }
        public int LineitemId
        {
            get { CanReadProperty("LineitemId", true); return _lineitemId; }
            set
            {
                CanWriteProperty("LineitemId", true);
                if (!_lineitemId.Equals(value)) { _lineitemId = value; PropertyHasChanged("LineitemId"); }
            }
        }
        public int TaxgroupId
        {
            get { CanReadProperty("TaxgroupId", true); return _taxgroupId; }
            set
            {
                CanWriteProperty("TaxgroupId", true);
                if (!_taxgroupId.Equals(value)) { _taxgroupId = value; PropertyHasChanged("TaxgroupId"); }
            }
        }
        public int SalestaxitemId
        {
            get { CanReadProperty("SalestaxitemId", true); return _salestaxitemId; }
            set
            {
                CanWriteProperty("SalestaxitemId", true);
                if (!_salestaxitemId.Equals(value)) { _salestaxitemId = value; PropertyHasChanged("SalestaxitemId"); }
            }
        }
        /// <summary>
        /// Same rules as DocumentType: required, at most 50 characters, and null becomes an empty
        /// string that fails the required rule.
        /// </summary>
        public string SalestaxitemDescription
        {
            get { CanReadProperty("SalestaxitemDescription", true); return _salestaxitemDescription; }
            set
            {
                CanWriteProperty("SalestaxitemDescription", true);
                if (value == null) value = string.Empty;
                if (!_salestaxitemDescription.Equals(value))
                { _salestaxitemDescription = value; PropertyHasChanged("SalestaxitemDescription"); }
            }
        }
        public decimal LineAmount
        {
            get { CanReadProperty("LineAmount", true); return _lineAmount; }
            set
            {
                CanWriteProperty("LineAmount", true);
                if (!_lineAmount.Equals(value)) { _lineAmount = value; PropertyHasChanged("LineAmount"); }
            }
        }
        public int SalestaxagencyId
        {
            get { CanReadProperty("SalestaxagencyId", true); return _salestaxagencyId; }
            set
            {
                CanWriteProperty("SalestaxagencyId", true);
                if (!_salestaxagencyId.Equals(value)) { _salestaxagencyId = value; PropertyHasChanged("SalestaxagencyId"); }
            }
        }
        public decimal SalesTaxAmount
        {
            get { CanReadProperty("SalesTaxAmount", true); return _salesTaxAmount; }
            set
            {
                CanWriteProperty("SalesTaxAmount", true);
                if (!_salesTaxAmount.Equals(value)) { _salesTaxAmount = value; PropertyHasChanged("SalesTaxAmount"); }
            }
        }
        public System.DateTime DueDate
        {
            get { CanReadProperty("DueDate", true); return _dueDate.Date; }
        }
        public string DueDateString
        {
            get { CanReadProperty("DueDateString", true); return _dueDate.Text; }
            set
            {
                CanWriteProperty("DueDateString", true);
                if (value == null) value = string.Empty;
                if (!_dueDate.Equals(value))
                { _dueDate.Text = value; PropertyHasChanged("DueDateString"); }
            }
        }
        public decimal TaxRate
        {
            get { CanReadProperty("TaxRate", true); return _taxRate; }
            set
            {
                CanWriteProperty("TaxRate", true);
                if (!_taxRate.Equals(value)) { _taxRate = value; PropertyHasChanged("TaxRate"); }
            }
        }
        public string LimitType
        {
            get { CanReadProperty("LimitType", true); return _limitType; }
            set
            {
                CanWriteProperty("LimitType", true);
                if (value == null) value = string.Empty;
                if (!_limitType.Equals(value))
                { _limitType = value; PropertyHasChanged("LimitType"); }
            }
        }
        /// <summary>
        /// Written as NULL when it is 0. A NULL read back through SafeDataReader becomes 0, so 0
        /// and a missing limit round-trip to the same value.
        /// </summary>
        public decimal TaxableLimit
        {
            get { CanReadProperty("TaxableLimit", true); return _taxableLimit; }
            set
            {
                CanWriteProperty("TaxableLimit", true);
                if (!_taxableLimit.Equals(value)) { _taxableLimit = value; PropertyHasChanged("TaxableLimit"); }
            }
        }
        /// <summary>
        /// Follows the same 0-to-NULL handling on write and NULL-to-0 handling on read as
        /// TaxableLimit.
        /// </summary>
        public decimal RateAfterLimit
        {
            get { CanReadProperty("RateAfterLimit", true); return _rateAfterLimit; }
            set
            {
                CanWriteProperty("RateAfterLimit", true);
                if (!_rateAfterLimit.Equals(value)) { _rateAfterLimit = value; PropertyHasChanged("RateAfterLimit"); }
            }
        }
        public decimal TaxableSales
        {
            get { CanReadProperty("TaxableSales", true); return _taxableSales; }
            set
            {
                CanWriteProperty("TaxableSales", true);
                if (!_taxableSales.Equals(value)) { _taxableSales = value; PropertyHasChanged("TaxableSales"); }
            }
        }
        public decimal NonTaxableSales
        {
            get { CanReadProperty("NonTaxableSales", true); return _nonTaxableSales; }
            set
            {
                CanWriteProperty("NonTaxableSales", true);
                if (!_nonTaxableSales.Equals(value)) { _nonTaxableSales = value; PropertyHasChanged("NonTaxableSales"); }
            }
        }
        /// <summary>
        /// 0 stands for no payment document and is written as NULL; a row read with NULL in
        /// Payment_Document_ID comes back as 0.
        /// </summary>
        public int PaymentDocumentId
        {
            get { CanReadProperty("PaymentDocumentId", true); return _paymentDocumentId; }
            set
            {
                CanWriteProperty("PaymentDocumentId", true);
                if (!_paymentDocumentId.Equals(value)) { _paymentDocumentId = value; PropertyHasChanged("PaymentDocumentId"); }
            }
        }
        /// <summary>
        /// CSLA uses this id when comparing business objects for equality and hashing. Before an
        /// insert assigns the database id, every new instance reports 0.
        /// </summary>
        protected override object GetIdValue() { return _databaseId; }
        #endregion
        #region Validation Rules

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Two text fields are required and three are capped at 50 characters. For example, a
        /// 51-character LimitType makes the object invalid, while an empty LimitType passes because
        /// LimitType has no required rule.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "DocumentType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentType", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "SalestaxitemDescription");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalestaxitemDescription", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LimitType", 50));

        }
        /// <summary>
        /// CSLA calls this to register the rules. The common rules are added before the custom
        /// ones, so any custom rule would run after the required and length checks for the same
        /// property.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion
        #region Authorization Rules
        protected override void AddAuthorizationRules()
        {

        }
        #endregion
        #region Factory Methods
        /// <summary>
        /// Internal, so only code in this assembly can create a child. The object it returns is new
        /// and dirty, and it is invalid because its required text fields are still empty.
        /// </summary>
        internal static DocumentSalesTaxPayableDetail NewDocumentSalesTaxPayableDetail()
        {
            return new DocumentSalesTaxPayableDetail();
        }
        /// <summary>
        /// Builds a child from the reader's current row only; moving the reader from row to row is
        /// the caller's job.
        /// </summary>
        internal static DocumentSalesTaxPayableDetail GetDocumentSalesTaxPayableDetail(SafeDataReader dr)
        {
            return new DocumentSalesTaxPayableDetail(dr);
        }
        /// <summary>
        /// Running CheckRules straight away lets the required rules flag DocumentType and
        /// SalestaxitemDescription before any edit. IsValid therefore stays false until both are
        /// set. MarkAsChild then ties saving to the parent instead of a standalone Save.
        /// </summary>
        private DocumentSalesTaxPayableDetail()
        {
            /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        /// <summary>
        /// MarkAsChild makes the object save through its parent rather than on its own; Fetch then
        /// loads the row and leaves the object clean.
        /// </summary>
        private DocumentSalesTaxPayableDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        /// <summary>
        /// MarkOld runs after the fields are loaded, so the object reads as existing and clean.
        /// CheckRules then evaluates the loaded values; for example, a row with an empty
        /// Document_Type comes back already invalid. FetchChildren runs last.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            // child objects            
            FetchChildren(dr);
        }
        /// <summary>
        /// Writes the fields directly instead of going through the setters, so loading skips
        /// permission checks and does not make the object dirty. SafeDataReader turns NULL columns
        /// into 0, an empty string or false. That maps the NULLs the writes produce for Invoice_ID,
        /// Payment_Document_ID, TaxableLimit and RateAfterLimit back to 0.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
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
            // A NULL DueDate becomes an empty SmartDate. The EmptyIsMin setting of the current
            // field decides whether that empty date behaves as the minimum or maximum date.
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
            _taxgroupname = dr.GetString("TaxGroupName");
        }
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region Data Access Methods
        // This function will insert a new item into the database.
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // Only dirty objects are written. After the row is added, MarkOld makes the object
            // existing and clean, so a later save takes the Update path using the DatabaseId just
            // returned.
            if (!IsDirty) return; // don't do anything if not dirty.

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSalesTaxPayableDetail";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        // This function will create a new record in the database with each of the paramters 
        // needed from the DataProxy.
        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // When a parent is passed, its DocumentID replaces the stored SourceDocumentId
            // directly in the field, without PropertyHasChanged; with a null parent the current
            // value is sent.
            if (parent != null)
                _sourceDocumentId = parent.DocumentID;

            cm.Parameters.AddWithValue("@Source_Document_ID", _sourceDocumentId);
            // Optional ids go in as DBNull when they hold 0. For example, InvoiceId 0 is sent as
            // NULL, while InvoiceId 512 is sent as 512.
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
            cm.Parameters.AddWithValue("@TaxGroupName", _taxgroupname);
            cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
            cm.Parameters.AddWithValue("@CustomerSalesTaxStatus_ID", _customerSalesTaxStatusId);
            cm.Parameters.AddWithValue("@ItemSalesTaxStatus_ID", _itemSalesTaxStatusId);

            // Declared as an output parameter. Its input value is the current DatabaseId, normally
            // 0 for a new object, and ExecuteInsert replaces that with the value the procedure
            // returns.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        // This function will update a line item in the database and is called by the dataproxy.
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty) return; // don't do anything if not dirty.
            // The row is written only when the object is dirty, and MarkOld then marks it clean.
            // The parent argument is passed on, but AddUpdateParameters does not read it, so
            // SourceDocumentId keeps its loaded or set value.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSalesTaxPayableDetail";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        // Build the update parameters needed
        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The parameters mirror the insert list, with @Database_ID added and no output
            // parameter. The same 0-to-NULL and empty-to-NULL conversions apply, so a value that
            // round-trips through Fetch is written back unchanged.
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

        // Delete this line item from the database.
        internal void DeleteSelf(SqlTransaction tr)
        {
            // Returns without touching the database when the object is clean. A child that is to
            // be deleted must therefore be dirty, as CSLA's MarkDeleted leaves it, for
            // ExecuteDelete to run.
            if (!IsDirty) return; // don't do anything if not dirty.
            // if we're not dirty then don't update the database
            if (this.IsNew) return;
            // if we're new then don't update the database
            ExecuteDelete(tr);
            this.MarkNew();
            // consider the object marked as New so that it cannot be deleted again
            // and flag it as Dirty so it can have a Save() applied.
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
