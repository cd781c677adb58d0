/*
 * Holds one unpaid supplier document as a CSLA child business object. A parent in the same
 * assembly either builds it from the current SafeDataReader row or creates it through the internal
 * factories. Later the parent calls Insert, Update or DeleteSelf with an open SqlConnection, which
 * runs the AddUnpaidBill, UpdateUnpaidBill or DeleteUnpaidBill stored procedure. Most properties
 * check authorization and call PropertyHasChanged, which marks the object dirty so the save
 * methods act. A separate set of payment-entry values (discount, credit, payment, check data)
 * lives only in memory. Validation requires the supplier, GL account and location names and limits
 * several string lengths.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked serializable because the framework copies business objects by serialization, for
    /// example when cloning or taking undo snapshots.
    /// </summary>
    [Serializable()]

    public class UnpaidBill : BusinessBase<UnpaidBill>
    {
        #region Business Methods

        /// <summary>
        /// These fields are filled by FetchObject and most are passed to the stored procedures;
        /// _documentID is also the object's identity through GetIdValue.
        /// </summary>
        private int _documentID;
        private int _supplierID;
        private int _documentReferenceID;
        private int _documentTypeID;
        private int _paymentTermsID;
        private int _paymentMethodID;
        private decimal _balance;
        private decimal _iROpenAmount;
        private decimal _amountPaid;
        private int _gLAccountID;
        private decimal _amountCredit;
        private int _referencedAccountId;
        private Transaction.ReferenceType _referenceType;
        private int _locationId;
        private int _companyId;
        private int _transactionDetailID;
        private Csla.SmartDate _supplierInvoiceDate;
        private bool _isSeparate;
        /// <summary>
        /// _discExp, _discount, _credit, _payment, _paymentDate, _ccTypeID, _parentBill and
        /// _creditCheckID are set only through their properties. FetchObject and the parameter
        /// builders never touch them, so their values last only as long as this instance.
        /// </summary>
        private Csla.SmartDate _discExp;
        private decimal _discount;
        private decimal _credit;
        private decimal _payment;
        private Csla.SmartDate _documentDate;
        private Csla.SmartDate _paymentDate;
        private int _ccTypeID;
        private int _parentBill;
        private int _creditCheckID;
        /// <summary>
        /// Public field with no property wrapper, so assigning it neither checks authorization nor
        /// marks the object dirty.
        /// </summary>
        public int MyCheck;
        /// <summary>
        /// Read inside a try block in FetchObject, so it stays 0 when the column cannot be read; it
        /// is saved by both parameter builders and feeds AdjustedAmount.
        /// </summary>
        private decimal _exchangeRateGainLoss;
        private string _supplierReferenceID;
        private string _headerMemo;
        private string _detailMemo;

        /// <summary>
        /// Holds the raw OldTimeStamp column captured by FetchObject; there is no setter and
        /// neither parameter builder sends it.
        /// </summary>
        public byte[] OldTimeStamp
        {
            get { return _oldTimeStamp; }
        }

        /// <summary>
        /// Becomes an empty string when FetchObject cannot read the SupplierReferenceID column.
        /// </summary>
        public string SupplierReferenceID => _supplierReferenceID;
        /// <summary>
        /// Plain accessor with no authorization or dirty tracking; stays null when FetchObject
        /// cannot read HeaderMemo, and it is not saved.
        /// </summary>
        public string HeaderMemo { 
            get { return _headerMemo; }
            set { _headerMemo = value; } 
        }
        /// <summary>
        /// Same pattern as HeaderMemo: null when the DetailMemo column cannot be read, never saved,
        /// and setting it does not mark the object dirty.
        /// </summary>
        public string DetailMemo
        {
            get { return _detailMemo; }
            set { _detailMemo = value; }
        }
        /// <summary>
        /// Starts as an eight-byte zero array and is replaced by the raw DocumentCheckStamp column
        /// on fetch; the setter does not mark the object dirty.
        /// </summary>
        public byte[] DocumentCheckStamp
        {
            get { return _documentCheckStamp; }
            set { _documentCheckStamp = value;}
        }

        /// <summary>
        /// A new bill therefore has today's due date until DueDateString or FetchObject replaces
        /// it; DBValue sends it to the stored procedures.
        /// </summary>
        private Csla.SmartDate _dueDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// String fields start empty rather than null. The name and description setters turn null
        /// into an empty string, so the Length checks in the parameter builders can rely on a
        /// non-null value.
        /// </summary>
        private string _supplierName = string.Empty;
        private string _documentTypeDescription = string.Empty;
        private string _supplierReference = string.Empty;
        private string _paymentMethod = string.Empty;

        private string _glAccountDescription = string.Empty;
        private string _referencedAccountDescription = string.Empty;
        private string _companyName = string.Empty;
        private string _locationName = string.Empty;
        private string _referencedTo = string.Empty;
        
        /// <summary>
        /// True for every new or fetched bill; only the IsPaying setter changes it.
        /// </summary>
        private bool _isPaying = true;

        private string _paymentSubType = string.Empty;
        private string _checkNum = string.Empty;
        private string _memo = string.Empty;

        /// <summary>
        /// Eight-byte zero buffers that serve as the values until FetchObject assigns the raw
        /// column contents.
        /// </summary>
        private byte[] _oldTimeStamp = new byte[8];
        private byte[] _documentCheckStamp = new byte[8];

        /// <summary>
        /// Marks DocumentID as the key field, not database-generated, for data-bound designers. The
        /// value has no setter and comes only from the constructor or FetchObject.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DocumentID
        {
            // The true argument makes a denied read throw instead of returning false; every
            // guarded property below uses the same convention.
            get { CanReadProperty("DocumentID", true); return _documentID; }
        }

        /// <summary>
        /// CreditCheckID, ParentBill, IsPaying and IsSeparate are plain accessors: no authorization
        /// check, no dirty marking, and not persisted.
        /// </summary>
        public int CreditCheckID{
            get => _creditCheckID;
            set => _creditCheckID = value;
        }
        public int ParentBill{
            get => _parentBill;
            set => _parentBill = value;
        }

        public bool IsPaying{
            get => _isPaying;
            set => _isPaying = value;
        }

        public bool IsSeparate
        {
            get => _isSeparate;
            set => _isSeparate = value;
        }

        /// <summary>
        /// Compares only against the stored date before replacing it, so assigning the same
        /// DateTime neither raises PropertyChanged nor marks the object dirty.
        /// </summary>
        public DateTime DiscountExpiration
        {
            get { CanReadProperty("DiscountExpiration", true); return _discExp.Date; }
            set
            {
                CanWriteProperty("DiscountExpiration", true);
                if(!_discExp.Date.Equals(value))
                {
                    _discExp = new SmartDate(value);
                    PropertyHasChanged("DiscountExpiration");
                }
            }
        }

        /// <summary>
        /// Returns an empty string for an empty SmartDate, otherwise the SmartDate's formatted
        /// text.
        /// </summary>
        public string DiscountExpirationString
        {
            get { if(_discExp.IsEmpty) {return string.Empty;} return _discExp.ToString();}
        }

        /// <summary>
        /// Stores the discount as zero or negative: 5 becomes -5, -5 stays -5, 0 stays 0.
        /// AdjustedAmount can therefore add it and always reduce the total. No PropertyHasChanged
        /// call here, so changing the discount leaves IsDirty unchanged.
        /// </summary>
        public decimal Discount
        {
            get { return _discount;}
            set {if(value>0){value *= -1;}_discount = value;}
        }

        /// <summary>
        /// No sign rule, unlike Discount. PropertyHasChanged runs even when the value is unchanged,
        /// so any assignment marks the object dirty, although _credit itself is never saved.
        /// </summary>
        public decimal Credit
        {
            get { return _credit;}
            set {_credit = value; PropertyHasChanged("Credit");}
        }

        /// <summary>
        /// Marks the object dirty on every assignment, equal value or not; the value is saved by
        /// both stored procedures.
        /// </summary>
        public decimal ExchangeRateGainLoss{
            get => _exchangeRateGainLoss;
            set { _exchangeRateGainLoss = value; PropertyHasChanged("ExchangeRateGainLoss"); }
        }

        /// <summary>
        /// Sums open amount, discount, credit and gain/loss. Example: IROpenAmount 100, Discount
        /// set to 2 (stored -2), Credit 0, ExchangeRateGainLoss 1.5 gives 99.5.
        /// </summary>
        public decimal AdjustedAmount
        {
            get { return _iROpenAmount + _discount + _credit + _exchangeRateGainLoss; }
        }

        /// <summary>
        /// In-memory only; setting it does not mark the object dirty.
        /// </summary>
        public decimal Payment
        {
            get { return _payment; }
            set { _payment = value; }
        }

        /// <summary>
        /// Read-only view of the same _dueDate that DueDateString edits.
        /// </summary>
        public DateTime DueDate
        {
            get { CanReadProperty("DueDate", true); return _dueDate.Date; }
        }

        /// <summary>
        /// Edits the due date as text. Null becomes an empty string, and empty text gives an empty
        /// SmartDate, which DBValue sends to the database as DBNull.
        /// </summary>
        public string DueDateString
        {
            get { CanReadProperty("DueDateString", true); return _dueDate.Text; }
            set
            {
                CanWriteProperty("DueDateString", true);
                if (value == null) value = string.Empty;
                // Compares the SmartDate with the incoming text, so re-entering the same date text
                // does not raise PropertyChanged or mark the object dirty.
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }

        /// <summary>
        /// Marks the object dirty when the date changes, but _paymentDate is neither fetched nor
        /// included in the save parameters.
        /// </summary>
        public DateTime PaymentDate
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
        /// Filled from the DocumentDate column on fetch; changes mark the object dirty but are not
        /// among the save parameters.
        /// </summary>
        public DateTime DocumentDate
        {
            get { CanReadProperty("DocumentDate", true); return _documentDate.Date; }
            set
            {
                CanWriteProperty("DocumentDate", true);
                if (!_documentDate.Date.Equals(value))
                {
                    _documentDate = new SmartDate(value);
                    PropertyHasChanged("DocumentDate");
                }
            }
        }

        /// <summary>
        /// Loaded from the reader with the same empty-date convention as the other dates; not part
        /// of the save parameters.
        /// </summary>
        public DateTime SupplierInvoiceDate
        {
            get { CanReadProperty("SupplierInvoiceDate", true); return _supplierInvoiceDate.Date; }
            set
            {
                CanWriteProperty("SupplierInvoiceDate", true);
                if (!_supplierInvoiceDate.Date.Equals(value))
                {
                    _supplierInvoiceDate = new SmartDate(value);
                    PropertyHasChanged("SupplierInvoiceDate");
                }
            }
        }

        /// <summary>
        /// Shares _paymentDate with PaymentDate, so setting either changes both; they raise
        /// different property names, so bound controls on the other one see no notification.
        /// </summary>
        public string PaymentDateString
        {
            get { CanReadProperty("PaymentDateString", true); return _paymentDate.Text; }
            set
            {
                CanWriteProperty("PaymentDateString", true);
                if (value == null) value = string.Empty;
                if (!_paymentDate.Equals(value))
                {
                    _paymentDate.Text = value;
                    PropertyHasChanged("PaymentDateString");
                }
            }
        }

        /// <summary>
        /// PaymentSubType, CCTypeID, CheckNum and Memo are plain in-memory values with no
        /// authorization, dirty tracking or persistence.
        /// </summary>
        public string PaymentSubType
        {
            get { return _paymentSubType;}
            set { _paymentSubType = value;}
        }

        public int CCTypeID
        {
            get { return _ccTypeID;}
            set { _ccTypeID = value;}
        }

        public string CheckNum
        {
            get { return _checkNum;}
            set { _checkNum = value;}
        }

        public string Memo
        {
            get { return _memo;}
            set { _memo = value;}
        }

        /// <summary>
        /// Guarded setter pattern used from here on: check write permission, skip equal values,
        /// assign, then PropertyHasChanged, which marks the object dirty and re-runs the rules for
        /// that property.
        /// </summary>
        public int SupplierID
        {
            get { CanReadProperty("SupplierID", true); return _supplierID; }
            set
            {
                CanWriteProperty("SupplierID", true);
                if (!_supplierID.Equals(value))
                {
                    _supplierID = value;
                    PropertyHasChanged("SupplierID");
                }
            }
        }

        /// <summary>
        /// Null becomes empty, which the StringRequired rule then reports as broken; the rules also
        /// cap the name at 50 characters.
        /// </summary>
        public string SupplierName
        {
            get { CanReadProperty("SupplierName", true); return _supplierName; }
            set
            {
                CanWriteProperty("SupplierName", true);
                if (value == null) value = string.Empty;
                if (!_supplierName.Equals(value))
                {
                    _supplierName = value;
                    PropertyHasChanged("SupplierName");
                }
            }
        }

        public int DocumentReferenceID
        {
            get { CanReadProperty("DocumentReferenceID", true); return _documentReferenceID; }
            set
            {
                CanWriteProperty("DocumentReferenceID", true);
                if (!_documentReferenceID.Equals(value))
                {
                    _documentReferenceID = value;
                    PropertyHasChanged("DocumentReferenceID");
                }
            }
        }

        public int DocumentTypeID
        {
            get { CanReadProperty("DocumentTypeID", true); return _documentTypeID; }
            set
            {
                CanWriteProperty("DocumentTypeID", true);
                if (!_documentTypeID.Equals(value))
                {
                    _documentTypeID = value;
                    PropertyHasChanged("DocumentTypeID");
                }
            }
        }

        /// <summary>
        /// Fetched from Document_Type_Description; an empty value is saved as DBNull, and the rules
        /// limit it to 50 characters.
        /// </summary>
        public string DocumentTypeDescription
        {
            get { CanReadProperty("DocumentTypeDescription", true); return _documentTypeDescription; }
            set
            {
                CanWriteProperty("DocumentTypeDescription", true);
                if (value == null) value = string.Empty;
                if (!_documentTypeDescription.Equals(value))
                {
                    _documentTypeDescription = value;
                    PropertyHasChanged("DocumentTypeDescription");
                }
            }
        }

        /// <summary>
        /// Saved as DBNull when empty; limited to 255 characters by the rules.
        /// </summary>
        public string SupplierReference
        {
            get { CanReadProperty("SupplierReference", true); return _supplierReference; }
            set
            {
                CanWriteProperty("SupplierReference", true);
                if (value == null) value = string.Empty;
                if (!_supplierReference.Equals(value))
                {
                    _supplierReference = value;
                    PropertyHasChanged("SupplierReference");
                }
            }
        }

        public int PaymentTermsID
        {
            get { CanReadProperty("PaymentTermsID", true); return _paymentTermsID; }
            set
            {
                CanWriteProperty("PaymentTermsID", true);
                if (!_paymentTermsID.Equals(value))
                {
                    _paymentTermsID = value;
                    PropertyHasChanged("PaymentTermsID");
                }
            }
        }

        public int PaymentMethodID
        {
            get { CanReadProperty("PaymentMethodID", true); return _paymentMethodID; }
            set
            {
                CanWriteProperty("PaymentMethodID", true);
                if (!_paymentMethodID.Equals(value))
                {
                    _paymentMethodID = value;
                    PropertyHasChanged("PaymentMethodID");
                }
            }
        }

        /// <summary>
        /// Filled from the PaymentMethod column when it can be read and sent to both stored
        /// procedures as is, with no DBNull mapping.
        /// </summary>
        public string PaymentMethod
        {
            get { CanReadProperty("PaymentMethod", true); return _paymentMethod; }
            set
            {
                CanWriteProperty("PaymentMethod", true);
                if (!_paymentMethod.Equals(value))
                {
                    _paymentMethod = value;
                    PropertyHasChanged("PaymentMethod");
                }
            }
        }

        public decimal Balance
        {
            get { CanReadProperty("Balance", true); return _balance; }
            set
            {
                CanWriteProperty("Balance", true);
                if (!_balance.Equals(value))
                {
                    _balance = value;
                    PropertyHasChanged("Balance");
                }
            }
        }

        /// <summary>
        /// Base value for AdjustedAmount; every other term is added to it.
        /// </summary>
        public decimal IROpenAmount
        {
            get { CanReadProperty("IROpenAmount", true); return _iROpenAmount; }
            set
            {
                CanWriteProperty("IROpenAmount", true);
                if (!_iROpenAmount.Equals(value))
                {
                    _iROpenAmount = value;
                    PropertyHasChanged("IROpenAmount");
                }
            }
        }

        /// <summary>
        /// No authorization check, unlike its neighbours. Changes mark the object dirty, but the
        /// value is not among the save parameters.
        /// </summary>
        public decimal AmountPaid
        {
            get { return _amountPaid; }
            set
            {
                if (!_amountPaid.Equals(value))
                {
                    _amountPaid = value;
                    PropertyHasChanged("AmountPaid");
                }
            }
        }

        public int GLAccountID
        {
            get { CanReadProperty("GLAccountID", true); return _gLAccountID; }
            set
            {
                CanWriteProperty("GLAccountID", true);
                if (!_gLAccountID.Equals(value))
                {
                    _gLAccountID = value;
                    PropertyHasChanged("GLAccountID");
                }
            }
        }

        /// <summary>
        /// Required and limited to 255 characters; it is always sent as a value, never as DBNull.
        /// </summary>
        public string GlAccountDescription
        {
            get { CanReadProperty("GlAccountDescription", true); return _glAccountDescription; }
            set
            {
                CanWriteProperty("GlAccountDescription", true);
                if (value == null) value = string.Empty;
                if (!_glAccountDescription.Equals(value))
                {
                    _glAccountDescription = value;
                    PropertyHasChanged("GlAccountDescription");
                }
            }
        }

        public decimal AmountCredit
        {
            get { CanReadProperty("AmountCredit", true); return _amountCredit; }
            set
            {
                CanWriteProperty("AmountCredit", true);
                if (!_amountCredit.Equals(value))
                {
                    _amountCredit = value;
                    PropertyHasChanged("AmountCredit");
                }
            }
        }

        /// <summary>
        /// Zero is saved as DBNull rather than as the number 0.
        /// </summary>
        public int ReferencedAccountId
        {
            get { CanReadProperty("ReferencedAccountId", true); return _referencedAccountId; }
            set
            {
                CanWriteProperty("ReferencedAccountId", true);
                if (!_referencedAccountId.Equals(value))
                {
                    _referencedAccountId = value;
                    PropertyHasChanged("ReferencedAccountId");
                }
            }
        }

        public string ReferencedAccountDescription
        {
            get { CanReadProperty("ReferencedAccountDescription", true); return _referencedAccountDescription; }
            set
            {
                CanWriteProperty("ReferencedAccountDescription", true);
                if (value == null) value = string.Empty;
                if (!_referencedAccountDescription.Equals(value))
                {
                    _referencedAccountDescription = value;
                    PropertyHasChanged("ReferencedAccountDescription");
                }
            }
        }

        /// <summary>
        /// FetchObject casts the stored integer to this enum; a C# enum cast accepts any integer,
        /// including values with no named member.
        /// </summary>
        public Transaction.ReferenceType ReferenceType
        {
            get { CanReadProperty("ReferenceType", true); return _referenceType; }
            set
            {
                CanWriteProperty("ReferenceType", true);
                if (!_referenceType.Equals(value))
                {
                    _referenceType = value;
                    PropertyHasChanged("ReferenceType");
                }
            }
        }

        /// <summary>
        /// Unlike CompanyId, a zero location id is sent as 0, not DBNull.
        /// </summary>
        public int LocationId
        {
            get { CanReadProperty("LocationId", true); return _locationId; }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        /// <summary>
        /// Loaded from TransactionDetailID but not sent by either stored procedure call.
        /// </summary>
        public int TransactionDetailId
        {
            get { CanReadProperty("TransactionDetailId", true); return _transactionDetailID; }
            set
            {
                CanWriteProperty("TransactionDetailId", true);
                if (!_transactionDetailID.Equals(value))
                {
                    _transactionDetailID = value;
                    PropertyHasChanged("TransactionDetailId");
                }
            }
        }

        /// <summary>
        /// Zero is saved as DBNull, as with ReferencedAccountId.
        /// </summary>
        public int CompanyId
        {
            get { CanReadProperty("CompanyId", true); return _companyId; }
            set
            {
                CanWriteProperty("CompanyId", true);
                if (!_companyId.Equals(value))
                {
                    _companyId = value;
                    PropertyHasChanged("CompanyId");
                }
            }
        }

        /// <summary>
        /// Saved as DBNull when empty; limited to 40 characters.
        /// </summary>
        public string CompanyName
        {
            get { CanReadProperty("CompanyName", true); return _companyName; }
            set
            {
                CanWriteProperty("CompanyName", true);
                if (value == null) value = string.Empty;
                if (!_companyName.Equals(value))
                {
                    _companyName = value;
                    PropertyHasChanged("CompanyName");
                }
            }
        }

        /// <summary>
        /// Required and limited to 40 characters; always sent as a value.
        /// </summary>
        public string LocationName
        {
            get { CanReadProperty("LocationName", true); return _locationName; }
            set
            {
                CanWriteProperty("LocationName", true);
                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

        /// <summary>
        /// Saved as DBNull when empty; limited to 255 characters.
        /// </summary>
        public string ReferencedTo
        {
            get { CanReadProperty("ReferencedTo", true); return _referencedTo; }
            set
            {
                CanWriteProperty("ReferencedTo", true);
                if (value == null) value = string.Empty;
                if (!_referencedTo.Equals(value))
                {
                    _referencedTo = value;
                    PropertyHasChanged("ReferencedTo");
                }
            }
        }

        /// <summary>
        /// Supplies the identity the framework uses for equality and hashing. Two bills made by
        /// NewUnpaidBill() both report 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _documentID;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Three rules make names mandatory: SupplierName, GlAccountDescription and LocationName.
        /// Because those fields start empty, a bill from NewUnpaidBill is invalid until all three
        /// are set. The rest only cap lengths.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "SupplierName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SupplierName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DocumentTypeDescription", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SupplierReference", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "GlAccountDescription");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GlAccountDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ReferencedAccountDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CompanyName", 40));
            ValidationRules.AddRule(CommonRules.StringRequired, "LocationName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationName", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ReferencedTo", 255));
        }

        /// <summary>
        /// The framework calls this to register the rules that CheckRules and PropertyHasChanged
        /// evaluate.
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

        internal static UnpaidBill NewUnpaidBill(int documentID)
        {
            return new UnpaidBill(documentID);
        }

        /// <summary>
        /// Same as the overload above with DocumentID 0.
        /// </summary>
        internal static UnpaidBill NewUnpaidBill()
        {
            return new UnpaidBill(0);
        }

        /// <summary>
        /// Reads the reader's current row; the caller must already have positioned it with Read.
        /// </summary>
        internal static UnpaidBill GetUnpaidBill(SafeDataReader dr)
        {
            return new UnpaidBill(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The framework starts a new object as new and dirty, so Insert will run for it. Rules are
        /// checked at once, so missing required names are already reported as broken.
        /// </summary>
        private UnpaidBill(int documentID)
        {
            _documentID = documentID;
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marked as a child before loading, so the parent, not this object, decides when it is
        /// saved.
        /// </summary>
        private UnpaidBill(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Order matters. FetchObject fills the fields; MarkOld then clears the new and dirty flags
        /// so a loaded bill is not inserted again. CheckRules runs on the loaded values, and
        /// FetchChildren has nothing to load.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader turns database nulls into defaults (empty string, 0, empty SmartDate), so
        /// the plain reads need no null checks. The GetSmartDate calls keep each field's current
        /// empty-date convention.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _documentID = dr.GetInt32("DocumentID");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _supplierID = dr.GetInt32("SupplierID");
            _supplierName = dr.GetString("SupplierName");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _supplierReference = dr.GetString("SupplierReference");
            _paymentTermsID = dr.GetInt32("PaymentTermsID");
            _balance = dr.GetDecimal("Balance");
            _iROpenAmount = dr.GetDecimal("IROpenAmount");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _glAccountDescription = dr.GetString("GL_Account_Description");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _referencedAccountId = dr.GetInt32("Referenced_Account_ID");
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
            _locationId = dr.GetInt32("Location_ID");
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
            _locationName = dr.GetString("Location_Name");
            _referencedTo = dr.GetString("ReferencedTo");
            // Read through the raw indexer, bypassing the null handling, so the column must hold a
            // binary value for the cast to succeed.
            _documentCheckStamp = (byte[])dr["DocumentCheckStamp"];
            _supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate", _supplierInvoiceDate.EmptyIsMin);
            // The later columns are read inside try blocks, so a result set that lacks them still
            // loads. Failures leave SupplierReferenceID empty, the memos null, PaymentMethodID and
            // ExchangeRateGainLoss 0, and PaymentMethod empty.
            try
            {
                _supplierReferenceID = dr.GetString("SupplierReferenceID");
            }
            catch { _supplierReferenceID = string.Empty; }
            try
            {
                _headerMemo = dr.GetString("HeaderMemo");
            }
            catch { }
            try
            {
                _detailMemo = dr.GetString("DetailMemo");
            }
            catch { }
            try
            {
                _paymentMethodID = dr.GetInt32("PaymentMethodID");
            }
            catch { }
            try {
                _paymentMethod = dr.GetString("PaymentMethod");
            }
            catch { }
            try
            {
                _exchangeRateGainLoss = dr.GetDecimal("ExchangeRateGainLoss");
            }
            catch { }
            
            // Outside any try block and read raw, so the whole fetch throws if this column is
            // missing or null.
            _oldTimeStamp = (byte[])dr["OldTimeStamp"];
        }

        private void FetchChildren(SafeDataReader dr)
        {
            
        }

        /// <summary>
        /// A bill that is not dirty is skipped. After the insert, MarkOld makes a later save go
        /// through Update instead.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Uses the caller's open connection. CommandTimeout 0 lets the stored procedure run with
        /// no time limit.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddUnpaidBill";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the same parameters, in the same form, as AddUpdateParameters, so a new column
        /// must be added to both. Empty strings and zero ids in the optional columns become DBNull.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@SupplierID", _supplierID);
            cm.Parameters.AddWithValue("@SupplierName", _supplierName);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            if (_documentTypeDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", System.DBNull.Value);
            }
            if (_supplierReference.Length > 0)
            {
                cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            }
            else
            {
                cm.Parameters.AddWithValue("@SupplierReference", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@PaymentTermsID", _paymentTermsID);
            cm.Parameters.AddWithValue("@Balance", _balance);
            cm.Parameters.AddWithValue("@IROpenAmount", _iROpenAmount);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
            if (_referencedAccountId != 0)
            {
                cm.Parameters.AddWithValue("@Referenced_Account_ID", _referencedAccountId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Referenced_Account_ID", System.DBNull.Value);
            }
            if (_referencedAccountDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", _referencedAccountDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", System.DBNull.Value);
            }
            // The enum value is passed straight to AddWithValue without a cast.
            cm.Parameters.AddWithValue("@ReferenceType", _referenceType);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            if (_companyId != 0)
            {
                cm.Parameters.AddWithValue("@Company_ID", _companyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Company_ID", System.DBNull.Value);
            }
            if (_companyName.Length > 0)
            {
                cm.Parameters.AddWithValue("@Company_Name", _companyName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Company_Name", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Location_Name", _locationName);
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", System.DBNull.Value);
            }

            // These three have no DBNull mapping, so 0 and empty strings are stored as they are.
            cm.Parameters.AddWithValue("@PaymentMethodID", _paymentMethodID);
            cm.Parameters.AddWithValue("@PaymentMethod", _paymentMethod);
            cm.Parameters.AddWithValue("@ExchangeRateGainLoss",_exchangeRateGainLoss);

            

        }

        /// <summary>
        /// Returns at once when nothing has changed. Otherwise the bill runs UpdateUnpaidBill and
        /// is marked clean, so saving twice without edits runs the procedure only once.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Same command setup as ExecuteInsert, but runs UpdateUnpaidBill with the full parameter
        /// set from AddUpdateParameters.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateUnpaidBill";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@SupplierID", _supplierID);
            cm.Parameters.AddWithValue("@SupplierName", _supplierName);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            if (_documentTypeDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", System.DBNull.Value);
            }
            if (_supplierReference.Length > 0)
            {
                cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            }
            else
            {
                cm.Parameters.AddWithValue("@SupplierReference", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@PaymentTermsID", _paymentTermsID);
            cm.Parameters.AddWithValue("@Balance", _balance);
            cm.Parameters.AddWithValue("@IROpenAmount", _iROpenAmount);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
            if (_referencedAccountId != 0)
            {
                cm.Parameters.AddWithValue("@Referenced_Account_ID", _referencedAccountId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Referenced_Account_ID", System.DBNull.Value);
            }
            if (_referencedAccountDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", _referencedAccountDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@ReferenceType", _referenceType);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            if (_companyId != 0)
            {
                cm.Parameters.AddWithValue("@Company_ID", _companyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Company_ID", System.DBNull.Value);
            }
            if (_companyName.Length > 0)
            {
                cm.Parameters.AddWithValue("@Company_Name", _companyName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Company_Name", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Location_Name", _locationName);
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", System.DBNull.Value);
            }

            cm.Parameters.AddWithValue("@PaymentMethodID", _paymentMethodID);
            cm.Parameters.AddWithValue("@PaymentMethod", _paymentMethod);
            cm.Parameters.AddWithValue("@ExchangeRateGainLoss", _exchangeRateGainLoss);

            
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Skips bills that are not dirty and bills never stored (IsNew). After deleting, MarkNew
        /// makes the instance count as unsaved, so saving it again would insert it.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (base.IsNew) return;
            ExecuteDelete(cn);
            MarkNew();
        }

        /// <summary>
        /// The delete is keyed only by DocumentID; no timestamp is sent.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteUnpaidBill";
                cm.Parameters.AddWithValue("@DocumentID", _documentID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
