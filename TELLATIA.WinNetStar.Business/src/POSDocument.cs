/*
 * Holds one point-of-sale document (estimate, sales order, invoice or a wholegood form of these)
 * as a CSLA child business object: header fields, the payment split, customer and shipping data, a
 * collection of line details and a log of deleted lines. A parent loads it through GetPOSDocument
 * from a reader whose first result set is the header row and whose next two are the lines and the
 * deleted lines. Fetch then derives the status shown to users from the payment type, the remaining
 * balance and the stored sales-order status. Lines enter through the AddLineItem and
 * UpdateLineItem methods and leave through RemoveLineItem and RemoveLinkID, which log each
 * removal. Saving runs inside the parent's SqlTransaction: Insert or Update writes the header
 * through stored procedures, then saves the lines and the deleted-line log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Security.Permissions;
using Newtonsoft.Json;

using System.Linq;

namespace TELLATIA.WinNetStar.Business

{
	/// <summary>
	/// Marked serializable so the whole object graph, lines included, can be serialized.
	/// Constructors do not run when the object is deserialized, so OnDeserialized has to re-attach
	/// the details ListChanged handler itself.
	/// </summary>
	[Serializable()]
	public class POSDocument : Csla.BusinessBase<POSDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
	{
        /// <summary>
        /// Each new instance gets a fresh GUID here. FetchObject replaces it with the DepositID
        /// column, and CopyNew generates another so a copied document does not share the deposit id
        /// of its source.
        /// </summary>
        private System.Guid _depositId = System.Guid.NewGuid();
        private string _creditCardRef = System.String.Empty;
        private string _customerName = System.String.Empty;
        private string _customerAddress1 = System.String.Empty;
        private string _customerAddress2 = System.String.Empty;
        private string _customerCity = System.String.Empty;
        private string _customerState = System.String.Empty;
        private string _customerZip = System.String.Empty;
        private string _customerContact = System.String.Empty;
        private string _shipAttention = System.String.Empty;
        private string _shipAddress1 = System.String.Empty;
        private string _shipAddress2 = System.String.Empty;
        private string _shipCity = System.String.Empty;
        private string _shipState = System.String.Empty;
        private string _shipZip = System.String.Empty;
        /// <summary>
        /// The SmartDate fields start at today's date with no time part. _invoiceDate and
        /// _createdByDate below start at DateTime.Now, so they carry the time of construction.
        /// </summary>
        private Csla.SmartDate _shippingDate = new Csla.SmartDate(System.DateTime.Today);
        private string _customerPO = System.String.Empty;
        private string _memo = System.String.Empty;
        private string _printedmemo = System.String.Empty;
        private string _checkNumber = System.String.Empty;
        private Csla.SmartDate _dueDate = new Csla.SmartDate(System.DateTime.Today);
        private string _salesman = System.String.Empty;
        private Csla.SmartDate _invoiceDate = new Csla.SmartDate(System.DateTime.Now);
        /// <summary>
        /// Both audit names start as the current CSLA user's identity name when the object is
        /// built. ExecuteUpdate overwrites _lastModifiedBy and _lastModifiedDate before every
        /// update, while _createdBy keeps its fetched value.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(System.DateTime.Today);
        private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
        private Csla.SmartDate _createdByDate = new Csla.SmartDate(System.DateTime.Now);
        private string _contractRef = System.String.Empty;
        private string _otherRef = System.String.Empty;
        private string _wholegoodDescription = System.String.Empty;
        private string _customerTaxStatus = System.String.Empty;
        private string _defaultPaymentMethod = System.String.Empty;
        private string _mfgCreditAccount = System.String.Empty;
        private string _mfgCreditAuthorization = System.String.Empty;
        private string _farmPlanDBC = System.String.Empty;
        private string _farmPlanCPN = System.String.Empty;
        /// <summary>
        /// Fresh GUID per instance, like _depositId. It is always sent to the database, never as
        /// null, and CopyNew regenerates it for a copy.
        /// </summary>
        private System.Guid _farmplantransactionId = System.Guid.NewGuid();
        private string _mfgCreditTerms = System.String.Empty;
        private string _farmPlanDBCDescription = System.String.Empty;
        private string _farmPlanCPNDescription = System.String.Empty;

        private int _posdocumentId;
        /// <summary>
        /// Holds the parent document's id; AddInsertParameters copies it from parent.DocumentID
        /// before building the insert, and updates send the stored value.
        /// </summary>
        private int _documentID;
        private POSMaster.POSDocumentType _documentType;
        private int _invoiceNumber;
        /// <summary>
        /// No column loads this status. Fetch computes it after the lines are loaded, and MakeNew
        /// and CopyNew reset it to open, so a value set through POSDocumentStatus lasts only until
        /// the next fetch.
        /// </summary>
        private POSMaster.POSStatus _invoiceStatus;
        private bool _shipTo;
        private int _shippingMethod;
        private int _paymenttermsId;
        private int _pricelevelId;
        private int _customerPOId;
        /// <summary>
        /// AmountCash, AmountCheck, AmountCreditCard and AmountMfgCredit are summed into
        /// _amountTendered by their setters; _amountAccount is not part of that sum and is
        /// subtracted instead in AmountTenderedTotal.
        /// </summary>
        private decimal _amountAccount;
        private decimal _amountCash;
        private decimal _amountCheck;
        private decimal _amountCreditCard;
        private int _cCType;
        private int _customerId;
        private int _locationId;
        /// <summary>
        /// Credit limit and available credit feed CustomerBalance as limit minus available.
        /// </summary>
        private decimal _creditLimit;
        private decimal _availableCredit;
        private int _daysPastDue;
        private int _taxgroupId;
        private int _taxStatusId;
        private decimal _taxRate;
        private int _customerType;
        private POSMaster.POSPaymentType _paymentType;
        private decimal _amountTendered;
        private decimal _amountChange;
        private decimal _taxableAmount;
        private decimal _nonTaxableAmount;
        private int _salesmanId;
        private decimal _amountContract;
        private decimal _amountDeposit;
        private decimal _amountOther;
        private int _contractRefID;
        private int _otherRefID;
        private decimal _amountMfgCredit;
        private int _mfgCreditTypeId;
        private int _refID;
        private int _originalRefID;
        private bool _mfgCreditApproved;
        private byte[] _checkStamp;
        /// <summary>
        /// Outstanding balance read from the Remaining column; it is used only by Fetch to decide
        /// whether an invoice is open, partial or closed.
        /// </summary>
        private decimal _remaining;
        private string _ShippingMethodDescription;
        private string _PaymentTermsDescription;
        private string _MfgCreditTypeDescription;
        private string _MfgCreditData;
        private string _CreditCardDescription;
        private string _CustomerRefID;
        private string _ResellerNumber;
        private string _TaxExemptExpiration;
        private bool _IncludeCustomerRefID;
        private bool _ExcludeListPrice;
        /// <summary>
        /// Starts as an empty collection so a new document can take lines at once. FetchChildren
        /// replaces this instance with the loaded lines, which is why it re-attaches the
        /// ListChanged handler.
        /// </summary>
        private POSDocumentDetails _details = POSDocumentDetails.NewPOSDocumentDetails();
        /// <summary>
        /// Log of removed lines, filled by AddLineItemToDeleted and saved with the lines in
        /// UpdateChildren.
        /// </summary>
        private ServiceDocumentDetailDeletes _deletedLines = ServiceDocumentDetailDeletes.NewServiceDocumentDetailDeletes();

        /// <summary>
        /// Builds a new ArrayList on every call holding the same detail objects as Details, in the
        /// same order. Adding to or removing from the returned list does not change Details, but
        /// changes made to an item in it affect the document's line.
        /// </summary>
        public System.Collections.ArrayList TransferItems
        {
            get
            {
                System.Collections.ArrayList a = new System.Collections.ArrayList();
                foreach (POSDocumentDetail d in Details)
                {
                    a.Add(d);
                }
                return a;
            }
        }
        /// <summary>
        /// Returns the customer name as the document's reference text.
        /// </summary>
        public string DocumentReference
        {
            get { return CustomerName; }
        }

        /// <summary>
        /// Adapters for IAPIItemDocument: each forwards its arguments unchanged to the matching
        /// AddLineItem method and returns the new line typed as IAPIItemDetail.
        /// </summary>
        public IAPIItemDetail AddLineItemPartAPI(Customer customer, ProductItem part, decimal quantity, int taxgroupid, int inventoryaccountid)
        {
            return AddLineItemPart(customer, part, quantity, taxgroupid, inventoryaccountid);
        }

        public IAPIItemDetail AddLineItemCoreChargeAPI(ProductItem core, decimal quantity, System.Guid linkid, int taxgroupid, int inventoryaccountid, int coredays)
        {
            return AddLineItemCoreCharge(core, quantity, linkid, taxgroupid, inventoryaccountid, coredays);
        }

        /// <summary>
        /// The misc adapter does not pass skipCalculation, so the fee price is always derived from
        /// partprice by the percentage rule when the fee has a percentage.
        /// </summary>
        public IAPIItemDetail AddLineItemMiscAPI(Customer customer, FeesAndCharge misc, decimal quantity, System.Guid linkid, int taxgroupid, decimal partprice)
        {
            return AddLineItemMisc(customer, misc, quantity, linkid, taxgroupid, partprice);
        }

        /// <summary>
        /// The source document number and type are loaded and saved with the header; SourceDocument
        /// turns them into display text.
        /// </summary>
        private int _sourceDocumentNumber;
        private POSMaster.POSDocumentType _sourceDocumentType;

        /// <summary>
        /// The deposit amounts and the deposit and return flags have plain setters without
        /// PropertyHasChanged, so changing only these does not make the document dirty, and Update
        /// skips the header when nothing else has changed.
        /// </summary>
        private decimal _depositOriginalAmount;
        private decimal _depositAppliedAmount;
        private bool _isDeposit;
        private bool _isReturn;

        /// <summary>
        /// Kept in memory only; no fetch column or save parameter reads or writes it, and CopyNew
        /// clears it.
        /// </summary>
        private bool _manualProcessMfgCredit = false;

        #region Properties

        /// <summary>
        /// Guarded property pattern used throughout: the getter calls CanReadProperty and the
        /// setter CanWriteProperty with throwOnFalse true, and the setter calls PropertyHasChanged
        /// only when the value differs, which marks the object dirty and re-runs that property's
        /// rules. Assigning the same value leaves the object clean.
        /// </summary>
        public int SourceDocumentNumber
        {
            get
            {
                CanReadProperty("SourceDocumentNumber", true);
                return _sourceDocumentNumber;
            }
            set
            {
                CanWriteProperty("SourceDocumentNumber", true);
                if (!_sourceDocumentNumber.Equals(value))
                {
                    _sourceDocumentNumber = value;
                    PropertyHasChanged("SourceDocumentNumber");
                }
            }
        }

        public POSMaster.POSDocumentType SourceDocumentType
        {
            get
            {
                CanReadProperty("SourceDocumentType", true);
                return _sourceDocumentType;
            }
            set
            {
                CanWriteProperty("SourceDocumentType", true);
                if (!_sourceDocumentType.Equals(value))
                {
                    _sourceDocumentType = value;
                    PropertyHasChanged("SourceDocumentType");
                }
            }
        }

        /// <summary>
        /// Combines the source type with the source number. Example: type eSalesOrder with number
        /// 1042 gives "Sales Order 1042"; any type outside the six listed cases gives an empty
        /// string and the number is dropped.
        /// </summary>
        public string SourceDocument
        {
            get
            {
                switch (SourceDocumentType)
                {
                    case POSMaster.POSDocumentType.eEstimate:
                        return "Estimate " + SourceDocumentNumber.ToString();
                    case POSMaster.POSDocumentType.eSalesOrder:
                        return "Sales Order " + SourceDocumentNumber.ToString();
                    case POSMaster.POSDocumentType.eInvoice:
                        return "Invoice " + SourceDocumentNumber.ToString();
                    case POSMaster.POSDocumentType.eWholegoodEstimate:
                        return "Wholegood Estimate " + SourceDocumentNumber.ToString();
                    case POSMaster.POSDocumentType.eWholegoodSalesOrder:
                        return "Wholegood Sales Order " + SourceDocumentNumber.ToString();
                    case POSMaster.POSDocumentType.eWholegoodInvoice:
                        return "Wholegood Invoice " + SourceDocumentNumber.ToString();
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Guarded like the other header properties; CopyNew assigns a new GUID through this setter
        /// so the copy is marked dirty.
        /// </summary>
        public System.Guid DepositId
        {
            get
            {
                CanReadProperty("DepositId", true);
                return _depositId;
            }
            set
            {
                CanWriteProperty("DepositId", true);
                if (!_depositId.Equals(value))
                {
                    _depositId = value;
                    PropertyHasChanged("DepositId");
                }
            }
        }

        /// <summary>
        /// Plain flag with no authorization check or dirty marking. Voidable refuses to void a
        /// deposit once any of it has been applied.
        /// </summary>
        public bool IsDeposit
        {
            get
            {
                return _isDeposit;
            }
            set
            {
                _isDeposit = value;
            }
        }

        public bool IsReturn
        {
            get
            {
                return _isReturn;
            }
            set
            {
                _isReturn = value;
            }
        }

        public decimal DepositOriginalAmount
        {
            get
            {
                return _depositOriginalAmount;
            }
            set
            {
                _depositOriginalAmount = value;
            }
        }

        /// <summary>
        /// Derived, not stored. Example: an original deposit of 100 with 40 applied leaves 60
        /// unused. A nonzero result blocks voiding, keeps a completed sales order partial in Fetch,
        /// and is subtracted in NetAmountDue.
        /// </summary>
        public decimal DepositUnusedAmount
        {
            get
            {
                return DepositOriginalAmount - DepositAppliedAmount;
            }
        }

        public decimal DepositAppliedAmount
        {
            get
            {
                return _depositAppliedAmount;
            }
            set
            {
                _depositAppliedAmount = value;
            }
        }

        /// <summary>
        /// Alias of MfgCreditAuthorization; reads and writes go through that property, including
        /// its null-to-empty conversion and dirty marking.
        /// </summary>
        public string AuthorizationNumber
        {
            get
            {
                return MfgCreditAuthorization;
            }
            set
            {
                MfgCreditAuthorization = value;
            }
        }

        /// <summary>
        /// Alias of MfgCreditAccount, routed through that property's checks.
        /// </summary>
        public string AccountNumber
        {
            get
            {
                return MfgCreditAccount;
            }
            set
            {
                MfgCreditAccount = value;
            }
        }

        /// <summary>
        /// Alias of FarmPlanDBC, routed through that property's checks.
        /// </summary>
        public string DBC
        {
            get
            {
                return FarmPlanDBC;
            }
            set
            {
                FarmPlanDBC = value;
            }
        }

        /// <summary>
        /// Alias of FarmPlanCPN, routed through that property's checks.
        /// </summary>
        public string CPN
        {
            get
            {
                return FarmPlanCPN;
            }
            set
            {
                FarmPlanCPN = value;
            }
        }

        /// <summary>
        /// Alias of AmountCreditCard, so setting Amount also recomputes AmountTendered and
        /// AmountChange through that setter.
        /// </summary>
        public decimal Amount
        {
            get
            {
                return AmountCreditCard;
            }
            set
            {
                AmountCreditCard = value;
            }
        }

        /// <summary>
        /// Read-only view of the customer id with no authorization check; CustomerId below is the
        /// guarded read-write form of the same field.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return _customerId;
            }
        }

        /// <summary>
        /// In-memory flag only; it is not part of the fetched columns or the save parameters.
        /// </summary>
        public bool ManualProcessMfgCredit
        {
            get
            {
                return _manualProcessMfgCredit;
            }
            set
            {
                _manualProcessMfgCredit = value;
            }
        }

        /// <summary>
        /// Clears every payment amount and reference. AmountChange and AmountTendered are zeroed
        /// after the individual amounts because the cash, check and card setters each recompute
        /// both, which would otherwise leave values based on the total.
        /// </summary>
        public void ResetSettlement()
        {
            AmountMfgCredit = 0;
            AmountCreditCard = 0;
            AmountContract = 0;
            AmountCheck = 0;
            AmountCash = 0;
            AmountAccount = 0;
            CheckNumber = "";
            ContractRefID = 0;
            ContractRef = "";
            MfgCreditTypeId = 0;
            OtherRefID = 0;
            OtherRef = "";
            CreditCardRef = "";
            CCType = 0;
            AmountChange = 0;
            AmountTendered = 0;
            FarmPlanCPN = "";
            FarmPlanDBC = "";
            MfgCreditAccount = "";
            MfgCreditTypeId = 0;
            AmountOther = 0;
        }

        /// <summary>
        /// Kept in memory only; FetchObject does not read it and neither save procedure receives
        /// it. CopyNew and ResetSettlement clear it.
        /// </summary>
        public string CreditCardRef
        {
            get
            {
                return _creditCardRef;
            }
            set
            {
                _creditCardRef = value;
            }
        }

        /// <summary>
        /// Attached to the details ListChanged event by both constructors, by FetchChildren and by
        /// OnDeserialized. Its body is empty, so line changes trigger no header recalculation here.
        /// </summary>
        internal void _details_ListChanged(object obj, System.EventArgs e)
        {
        }

        /// <summary>
        /// Loaded from an optional CustomerTaxStatus column and not sent on save; it stays empty
        /// when the column is missing.
        /// </summary>
        public string CustomerTaxStatus
        {
            get
            {
                return _customerTaxStatus;
            }
            set
            {
                _customerTaxStatus = value;
            }
        }

        /// <summary>
        /// Loaded together with CustomerTaxStatus in one try block, so if that column is missing
        /// this one is not read either. It is not saved.
        /// </summary>
        public string DefaultPaymentMethod
        {
            get
            {
                return _defaultPaymentMethod;
            }
            set
            {
                _defaultPaymentMethod = value;
            }
        }

        /// <summary>
        /// The twenty-five renameable text fields share one shape: the setter calls
        /// PropertyHasChanged without comparing, so any assignment, even of the same text, marks
        /// the document dirty. All are sent on insert and update, and FetchObject reads them in two
        /// groups, 1 to 15 and 16 to 25.
        /// </summary>
        private string _renameableField1 = System.String.Empty;
        public string RenameableField1
        {
            get
            {
                return _renameableField1;
            }
            set
            {
                _renameableField1 = value;
                PropertyHasChanged("RenameableField1");
            }
        }
        private string _renameableField2 = System.String.Empty;
        public string RenameableField2
        {
            get
            {
                return _renameableField2;
            }
            set
            {
                _renameableField2 = value;
                PropertyHasChanged("RenameableField2");
            }
        }
        private string _renameableField3 = System.String.Empty;
        public string RenameableField3
        {
            get
            {
                return _renameableField3;
            }
            set
            {
                _renameableField3 = value;
                PropertyHasChanged("RenameableField3");
            }
        }
        private string _renameableField4 = System.String.Empty;
        public string RenameableField4
        {
            get
            {
                return _renameableField4;
            }
            set
            {
                _renameableField4 = value;
                PropertyHasChanged("RenameableField4");
            }
        }
        private string _renameableField5 = System.String.Empty;
        public string RenameableField5
        {
            get
            {
                return _renameableField5;
            }
            set
            {
                _renameableField5 = value;
                PropertyHasChanged("RenameableField5");
            }
        }
        private string _renameableField6 = System.String.Empty;
        public string RenameableField6
        {
            get
            {
                return _renameableField6;
            }
            set
            {
                _renameableField6 = value;
                PropertyHasChanged("RenameableField6");
            }
        }
        private string _renameableField7 = System.String.Empty;
        public string RenameableField7
        {
            get
            {
                return _renameableField7;
            }
            set
            {
                _renameableField7 = value;
                PropertyHasChanged("RenameableField7");
            }
        }
        private string _renameableField8 = System.String.Empty;
        public string RenameableField8
        {
            get
            {
                return _renameableField8;
            }
            set
            {
                _renameableField8 = value;
                PropertyHasChanged("RenameableField8");
            }
        }
        private string _renameableField9 = System.String.Empty;
        public string RenameableField9
        {
            get
            {
                return _renameableField9;
            }
            set
            {
                _renameableField9 = value;
                PropertyHasChanged("RenameableField9");
            }
        }
        private string _renameableField10 = System.String.Empty;
        public string RenameableField10
        {
            get
            {
                return _renameableField10;
            }
            set
            {
                _renameableField10 = value;
                PropertyHasChanged("RenameableField10");
            }
        }
        private string _renameableField11 = System.String.Empty;
        public string RenameableField11
        {
            get
            {
                return _renameableField11;
            }
            set
            {
                _renameableField11 = value;
                PropertyHasChanged("RenameableField11");
            }
        }
        private string _renameableField12 = System.String.Empty;
        public string RenameableField12
        {
            get
            {
                return _renameableField12;
            }
            set
            {
                _renameableField12 = value;
                PropertyHasChanged("RenameableField12");
            }
        }
        private string _renameableField13 = System.String.Empty;
        public string RenameableField13
        {
            get
            {
                return _renameableField13;
            }
            set
            {
                _renameableField13 = value;
                PropertyHasChanged("RenameableField13");
            }
        }
        private string _renameableField14 = System.String.Empty;
        public string RenameableField14
        {
            get
            {
                return _renameableField14;
            }
            set
            {
                _renameableField14 = value;
                PropertyHasChanged("RenameableField14");
            }
        }
        private string _renameableField15 = System.String.Empty;
        public string RenameableField15
        {
            get
            {
                return _renameableField15;
            }
            set
            {
                _renameableField15 = value;
                PropertyHasChanged("RenameableField15");
            }
        }
        private string _renameableField16 = System.String.Empty;
        public string RenameableField16
        {
            get
            {
                return _renameableField16;
            }
            set
            {
                _renameableField16 = value;
                PropertyHasChanged("RenameableField16");
            }
        }
        private string _renameableField17 = System.String.Empty;
        public string RenameableField17
        {
            get
            {
                return _renameableField17;
            }
            set
            {
                _renameableField17 = value;
                PropertyHasChanged("RenameableField17");
            }
        }
        private string _renameableField18 = System.String.Empty;
        public string RenameableField18
        {
            get
            {
                return _renameableField18;
            }
            set
            {
                _renameableField18 = value;
                PropertyHasChanged("RenameableField18");
            }
        }
        private string _renameableField19 = System.String.Empty;
        public string RenameableField19
        {
            get
            {
                return _renameableField19;
            }
            set
            {
                _renameableField19 = value;
                PropertyHasChanged("RenameableField19");
            }
        }
        private string _renameableField20 = System.String.Empty;
        public string RenameableField20
        {
            get
            {
                return _renameableField20;
            }
            set
            {
                _renameableField20 = value;
                PropertyHasChanged("RenameableField20");
            }
        }
        private string _renameableField21 = System.String.Empty;
        public string RenameableField21
        {
            get
            {
                return _renameableField21;
            }
            set
            {
                _renameableField21 = value;
                PropertyHasChanged("RenameableField21");
            }
        }
        private string _renameableField22 = System.String.Empty;
        public string RenameableField22
        {
            get
            {
                return _renameableField22;
            }
            set
            {
                _renameableField22 = value;
                PropertyHasChanged("RenameableField22");
            }
        }
        private string _renameableField23 = System.String.Empty;
        public string RenameableField23
        {
            get
            {
                return _renameableField23;
            }
            set
            {
                _renameableField23 = value;
                PropertyHasChanged("RenameableField23");
            }
        }
        private string _renameableField24 = System.String.Empty;
        public string RenameableField24
        {
            get
            {
                return _renameableField24;
            }
            set
            {
                _renameableField24 = value;
                PropertyHasChanged("RenameableField24");
            }
        }
        private string _renameableField25 = System.String.Empty;
        public string RenameableField25
        {
            get
            {
                return _renameableField25;
            }
            set
            {
                _renameableField25 = value;
                PropertyHasChanged("RenameableField25");
            }
        }
        /// <summary>
        /// Read from an optional PrintInvoiceNumber column; it is not part of either save
        /// procedure's parameters.
        /// </summary>
        public string PrintInvoiceNumber { get; set; } = System.String.Empty;
        /// <summary>
        /// Backing date for DocumentDate, starting at today; no column loads it and no parameter
        /// saves it.
        /// </summary>
        private Csla.SmartDate _documentDate = new Csla.SmartDate(System.DateTime.Today);
        /// <summary>
        /// Loaded from the optional FreewayOrderRequestID column; it is not sent on save.
        /// </summary>
        private string _freewayOrderId = System.String.Empty;
        public string FreewayOrderId
        {
            get
            {
                return _freewayOrderId;
            }
            set
            {
                _freewayOrderId = value;
            }
        }
        /// <summary>
        /// In-memory value only; it is neither fetched nor saved.
        /// </summary>
        private Transaction.ReferenceType _otherReferenceType;
        public Transaction.ReferenceType OtherReferenceType
        {
            get
            {
                return _otherReferenceType;
            }
            set
            {
                _otherReferenceType = value;
            }
        }
        /// <summary>
        /// In-memory text only; it is neither fetched nor saved.
        /// </summary>
        private string _copyDesc = System.String.Empty;
        public string CopyDesc
        {
            get
            {
                return _copyDesc;
            }
            set
            {
                _copyDesc = value;
            }
        }
        /// <summary>
        /// Reports shipped as soon as any line has a nonzero PurchaseOrderId; a document with no
        /// lines, or none linked to a purchase order, reports to-be-shipped.
        /// </summary>
        public POSMaster.POSOrderStatus OrderedStatus
        {
            get
            {
                foreach (POSDocumentDetail c in Details)
                {
                    if (c.PurchaseOrderId != 0)
                    {
                        return POSMaster.POSOrderStatus.eShipped;
                    }
                }
                return POSMaster.POSOrderStatus.eToBeShipped;
            }
        }

        /// <summary>
        /// Text form of the same test as OrderedStatus: "Ordered" if any line has a purchase order
        /// id, otherwise "To Be Ordered".
        /// </summary>
        public string OrderedStatusDesc
        {
            get
            {
                foreach (POSDocumentDetail c in Details)
                {
                    if (c.PurchaseOrderId != 0)
                    {
                        return "Ordered";
                    }
                }
                return "To Be Ordered";
            }
        }
        private int _coreExpirationDays = 0;
        public int CoreExpirationDays
        {
            set
            {
                _coreExpirationDays = value;
            }
        }
        private bool _readOnly;
        /// <summary>
        /// A document is read-only when its status is closed, when the line collection reports
        /// read-only, or when _readOnly is set. Fetch sets _readOnly for every invoice and CopyNew
        /// clears it.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                if (POSDocumentStatus == POSMaster.POSStatus.eClosed)
                {
                    return true;
                }
                if (Details.ReadOnly)
                {
                    return true;
                }
                return _readOnly;
            }
        }

        /// <summary>
        /// The checks apply in order and later ones override earlier ones. The base test needs
        /// voidable lines, a saved document, open status for invoices, and no unused deposit. Any
        /// invoice paid by cash, credit or check is then made voidable regardless. Finally a
        /// deposit with any applied amount is never voidable. Example: a fetched cash invoice is
        /// closed, so the base test fails, but the payment-type rule makes it voidable.
        /// </summary>
        public bool Voidable
        {
            get
            {
                bool voidable = Details.Voidable && !IsNew && (POSDocumentStatus == POSMaster.POSStatus.eOpen || _documentType != POSMaster.POSDocumentType.eInvoice) && DepositUnusedAmount == 0;

                if (_documentType == POSMaster.POSDocumentType.eInvoice)
                {
                    if (_paymentType == POSMaster.POSPaymentType.eCash || _paymentType == POSMaster.POSPaymentType.eCredit || _paymentType == POSMaster.POSPaymentType.eCheck)
                    {
                        voidable = true;
                    }
                }
                if (_isDeposit && _depositAppliedAmount != 0)
                {
                    voidable = false;
                }
                return voidable;
            }

            
        }
        
        /// <summary>
        /// Both status codes come from the OverrideStatus and SalesOrderStatus columns and are read
        /// only by Fetch, when it derives a sales order's status.
        /// </summary>
        private int _overrideStatus;

        private int _salesOrderStatus;
        /// <summary>
        /// Lists this document's broken-rule descriptions, one per line, followed by the text each
        /// line detail returns from its own BrokenRules property.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder brokenRulesStringBuilder = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule brokenRule in this.BrokenRulesCollection)
                {
                    brokenRulesStringBuilder.Append(brokenRule.Description + System.Environment.NewLine);
                }
                foreach (POSDocumentDetail detail in _details)
                {
                    brokenRulesStringBuilder.Append(detail.BrokenRules);
                }
                return brokenRulesStringBuilder.ToString();
            }
        }
        /// <summary>
        /// Loaded from an optional DocumentTypeDescription column; it stays null if the column is
        /// missing and is not saved.
        /// </summary>
        private string _DocumentTypeDescription;
        public string DocumentTypeDescription
        {
            get
            {
                return _DocumentTypeDescription;
            }
            set
            {
                _DocumentTypeDescription = value;
            }
        }
        /// <summary>
        /// Only the three plain types get text; the wholegood types and any other value give an
        /// empty string, unlike SourceDocument, which names six types.
        /// </summary>
        public string DocumentTypeString
        {
            get
            {
                switch (_documentType)
                {
                    case POSMaster.POSDocumentType.eInvoice:
                        return "Invoice";
                    case POSMaster.POSDocumentType.eEstimate:
                        return "Estimate";
                    case POSMaster.POSDocumentType.eSalesOrder:
                        return "Sales Order";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Example: a credit limit of 1000 with 250 available gives a balance of 750.
        /// </summary>
        public decimal CustomerBalance
        {
            get
            {
                return _creditLimit - _availableCredit;
            }
        }
        /// <summary>
        /// Reads the same field as POSDocumentStatus, without an authorization check.
        /// </summary>
        public POSMaster.POSStatus InvoiceStatus
        {
            get { return _invoiceStatus; }
        }
        /// <summary>
        /// The same status reads "Paid" on an invoice but "Closed" on a sales order; for every
        /// other document type the text is "Open" whatever the stored status.
        /// </summary>
        public string POSDocumentStatusString
        {
            get
            {
                switch (_documentType)
                {
                    case POSMaster.POSDocumentType.eInvoice:
                        switch (InvoiceStatus)
                        {
                            case POSMaster.POSStatus.eOpen:
                                return "Open";
                            case POSMaster.POSStatus.ePartial:
                                return "Partial";
                            case POSMaster.POSStatus.eClosed:
                                return "Paid";
                            default:
                                return "";
                        }
                    case POSMaster.POSDocumentType.eSalesOrder:
                        switch (InvoiceStatus)
                        {
                            case POSMaster.POSStatus.eOpen:
                                return "Open";
                            case POSMaster.POSStatus.ePartial:
                                return "Partial";
                            case POSMaster.POSStatus.eClosed:
                                return "Closed";
                            default:
                                return "";
                        }
                    default:
                        return "Open";
                }
            }
        }
        /// <summary>
        /// The subtotals come from the stored taxable and non-taxable amounts, which are loaded or
        /// assigned through TaxableAmount and NonTaxableAmount; they are not summed from the lines
        /// here.
        /// </summary>
        public decimal SubTotalTaxable
        {
            get
            {
                return _taxableAmount;
            }
        }
        public decimal SubTotalNonTaxable
        {
            get
            {
                return _nonTaxableAmount;
            }
        }
        public decimal SubTotalTotal
        {
            get
            {
                return _taxableAmount + _nonTaxableAmount;
            }
        }
        /// <summary>
        /// Sums each line's RoundTax on every read, so it follows the current lines even while the
        /// stored subtotals do not.
        /// </summary>
        public decimal TaxTaxable
        {
            get
            {
                decimal taxable;

                taxable = 0;
                foreach (POSDocumentDetail detail in Details)
                {
                    taxable += detail.RoundTax;
                }

                return taxable;
            }
        }
        /// <summary>
        /// Total tax is the taxable tax alone; no tax is added for the non-taxable portion.
        /// </summary>
        public decimal TaxTotal
        {
            get
            {
                return TaxTaxable;
            }
        }
        /// <summary>
        /// Stored taxable subtotal plus the tax summed from the lines.
        /// </summary>
        public decimal TotalTaxable
        {
            get
            {
                return SubTotalTaxable + TaxTaxable;
            }
        }
        public decimal TotalNonTaxable
        {
            get
            {
                return SubTotalNonTaxable;
            }
        }
        /// <summary>
        /// Example: a taxable subtotal of 100, a non-taxable subtotal of 50 and line tax of 8.25
        /// give 158.25. NetAmountDue starts from this figure, while AmountChange uses Total
        /// instead.
        /// </summary>
        public decimal TotalTotal
        {
            get
            {
                return SubTotalTotal + TaxTotal;
            }
        }
        /// <summary>
        /// Exposes _documentDate, a date kept only in memory.
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                return _documentDate.Date;
            }
            set
            {
                _documentDate.Date = value;
            }
        }
        /// <summary>
        /// Sums each line's own Total. The cash, check and card setters compute change against this
        /// figure, and Fetch compares it with the remaining balance to set invoice status.
        /// </summary>
        public decimal Total
        {
            get
            {
                decimal total;

                total = 0;
                foreach (POSDocumentDetail detail in Details)
                {
                    total += detail.Total;
                }

                return total;
            }
        }
        // Wholegood Start
        private decimal _lostSale;

        /// <summary>
        /// The BODS amounts are a second set of stored subtotals, loaded and saved alongside the
        /// regular ones and guarded like other header properties.
        /// </summary>
        private decimal _bodsTaxableAmount;
        public decimal BODSTaxableAmount
        {
            get
            {
                CanReadProperty("BODSTaxableAmount", true);
                return _bodsTaxableAmount;
            }
            set
            {
                CanWriteProperty("BODSTaxableAmount", true);
                if (!_bodsTaxableAmount.Equals(value))
                {
                    _bodsTaxableAmount = value;
                    PropertyHasChanged("BODSTaxableAmount");
                }
            }
        }

        private decimal _bodsNonTaxableAmount;
        public decimal BODSNonTaxableAmount
        {
            get
            {
                CanReadProperty("BODSNonTaxableAmount", true);
                return _bodsNonTaxableAmount;
            }
            set
            {
                CanWriteProperty("BODSNonTaxableAmount", true);
                if (!_bodsNonTaxableAmount.Equals(value))
                {
                    _bodsNonTaxableAmount = value;
                    PropertyHasChanged("BODSNonTaxableAmount");
                }
            }
        }

        /// <summary>
        /// The BODS subtotal properties mirror the regular ones: the subtotals are the stored
        /// amounts and the tax is summed from the lines' BODSRoundTax.
        /// </summary>
        public decimal BODSSubTotalTaxable
        {
            get
            {
                return _bodsTaxableAmount;
            }
        }
        public decimal BODSSubTotalNonTaxable
        {
            get
            {
                return _bodsNonTaxableAmount;
            }
        }
        public decimal BODSSubTotalTotal
        {
            get
            {
                return _bodsTaxableAmount + _bodsNonTaxableAmount;
            }
        }
        /// <summary>
        /// Sums each line's BODSRoundTax on every read.
        /// </summary>
        public decimal BODSTaxTaxable
        {
            get
            {
                decimal taxable;
                taxable = 0;

                foreach (POSDocumentDetail detail in Details)
                {
                    taxable += detail.BODSRoundTax;
                }

                return taxable;
            }
        }
        public decimal BODSTaxTotal
        {
            get
            {
                return BODSTaxTaxable;
            }
        }
        public decimal BODSTotalTaxable
        {
            get
            {
                return BODSSubTotalTaxable + BODSTaxTaxable;
            }
        }
        public decimal BODSTotalNonTaxable
        {
            get
            {
                return BODSSubTotalNonTaxable;
            }
        }
        public decimal BODSTotalTotal
        {
            get
            {
                return BODSSubTotalTotal + BODSTaxTotal;
            }
        }
        /// <summary>
        /// Sums each line's BODSTotal, the counterpart of Total.
        /// </summary>
        public decimal BODSTotal
        {
            get
            {
                decimal total;

                total = 0;
                foreach (POSDocumentDetail detail in Details)
                {
                    total += detail.BODSTotal;
                }

                return total;
            }
        }
        /// <summary>
        /// The TOT properties add each BODS figure to its regular counterpart.
        /// </summary>
        public decimal TOTSubTotalTaxable
        {
            get
            {
                return BODSSubTotalTaxable + SubTotalTaxable;
            }
        }
        public decimal TOTSubTotalNonTaxable
        {
            get
            {
                return BODSSubTotalNonTaxable + SubTotalNonTaxable;
            }
        }
        public decimal TOTSubTotalTotal
        {
            get
            {
                return BODSSubTotalTotal + SubTotalTotal;
            }
        }
        public decimal TOTTaxTaxable
        {
            get
            {
                return BODSTaxTaxable + TaxTaxable;
            }
        }
        public decimal TOTTaxTotal
        {
            get
            {
                return BODSTaxTotal + TaxTotal;
            }
        }
        public decimal TOTTotalTaxable
        {
            get
            {
                return BODSTotalTaxable + TotalTaxable;
            }
        }
        public decimal TOTTotalNonTaxable
        {
            get
            {
                return BODSTotalNonTaxable + TotalNonTaxable;
            }
        }
        /// <summary>
        /// Example: a BODS grand total of 1200 and a regular grand total of 300 give 1500.
        /// </summary>
        public decimal TOTTotalTotal
        {
            get
            {
                return BODSTotalTotal + TotalTotal;
            }
        }
        // Wholegood End

        public decimal LostSale
        {
            // LostSale is kept in memory only; no fetch column or save parameter reads or writes
            // it.
            get
            {
                return _lostSale;
            }
            set
            {
                _lostSale = value;
            }
        }
        /// <summary>
        /// Example: TotalTotal 500, AmountTendered 300 and AmountAccount 50 give
        /// AmountTenderedTotal 250; with 60 of deposit unused the amount due is 500 - 250 - 60 =
        /// 190.
        /// </summary>
        public decimal NetAmountDue
        {
            get
            {
                return TotalTotal - AmountTenderedTotal - DepositUnusedAmount;
            }
        }

        /// <summary>
        /// Copies the customer's id, terms, price level, tax status, type, name and credit limit
        /// onto the header, takes the availability, age and due date from the caller, then applies
        /// the customer's parts discount to every line and runs ProcessCustomerChange.
        /// </summary>
        public void SetCustomerInformation(Customer customer, decimal availablecredit, int dayspastdue, DateTime duedate)
        {
            // The id is written to the field directly, so this step raises no change notification;
            // the other assignments go through their setters.
            _customerId = customer.PartyId;
            PaymenttermsId = customer.PaymentTermTypeId;
            // Setting PricelevelId through its property also pushes the new level to every
            // existing line.
            PricelevelId = customer.PriceLevelId;
            TaxStatusId = customer.CTaxStatusId;
            CustomerType = customer.CCustomerTypeId;
            CustomerName = customer.OrganizationName;
            CreditLimit = customer.CCreditLimit;
            // A customer without a salesperson (id 0 or below) leaves the document's current
            // salesman in place rather than clearing it.
            if (customer.LSalespersonId > 0)
            {
                Salesman = customer.LSalesperson;
                SalesmanId = customer.LSalespersonId;
            }
            AvailableCredit = availablecredit;
            DaysPastDue = dayspastdue;
            DueDate = duedate;
            // The discount is applied to the lines before ProcessCustomerChange removes
            // core-return lines, so the removed lines also receive it.
            SetCustomerDiscount(customer.LDiscountPartsCounter);
            ProcessCustomerChange();
        }


        /// <summary>
        /// On a customer change, every core-return line is removed and the drop-ship address and
        /// back-order contact fields on all lines are cleared. Removed lines are not logged in
        /// DeletedLines.
        /// </summary>
        private void ProcessCustomerChange()
        {
            System.Collections.ArrayList deletedCoreReturns = new System.Collections.ArrayList();
            foreach (POSDocumentDetail row in Details)
            {
                if (row.LineType == POSMaster.POSLineType.eCoreReturn)
                {
                    deletedCoreReturns.Add(row);
                }

                row.DropShipAddress1 = "";
                row.DropShipAddress2 = "";
                row.DropShipCity = "";
                row.DropShipState = "";
                row.DropShipZip = "";
                row.DropShipName = "";
                row.BackOrderContact = "";
                row.BackOrderPhone = "";

            }
            // Removal happens in a second loop so the collection is not modified while the first
            // loop is enumerating it.
            foreach (POSDocumentDetail row in deletedCoreReturns)
            {
                Details.Remove(row);
            }
        }

        /// <summary>
        /// Sets the given discount on each current line; lines added later take the customer
        /// discount in the AddLineItem methods instead.
        /// </summary>
        public void SetCustomerDiscount(decimal discount)
        {
            foreach (POSDocumentDetail detail in _details)
            {
                detail.SetCustomerDiscount(discount);
            }
        }
        // Wholegood Start
        private int _wholegoodId;
        /// <summary>
        /// Guarded wholegood id, loaded from WholegoodID and always sent on save, including 0.
        /// </summary>
        public int WholegoodId
        {
            get
            {
                CanReadProperty("WholegoodId", true);
                return _wholegoodId;
            }
            set
            {
                CanWriteProperty("WholegoodId", true);
                if (!_wholegoodId.Equals(value))
                {
                    _wholegoodId = value;
                    PropertyHasChanged("WholegoodId");
                }
            }
        }
        /// <summary>
        /// Null becomes an empty string so the Equals comparison and the save parameter never see
        /// null.
        /// </summary>
        public string WholegoodDescription
        {
            get
            {
                CanReadProperty("WholegoodDescription", true);
                return _wholegoodDescription;
            }
            set
            {
                CanWriteProperty("WholegoodDescription", true);
                if (value == null) value = String.Empty;
                if (!_wholegoodDescription.Equals(value))
                {
                    _wholegoodDescription = value;
                    PropertyHasChanged("WholegoodDescription");
                }
            }
        }
        private bool _settledToGL = false;
        /// <summary>
        /// Guarded flag loaded from SettledToGL and sent on both insert and update.
        /// </summary>
        public bool SettledToGL
        {
            get
            {
                CanReadProperty("SettledToGL", true);
                return _settledToGL;
            }
            set
            {
                CanWriteProperty("SettledToGL", true);
                if (!_settledToGL.Equals(value))
                {
                    _settledToGL = value;
                    PropertyHasChanged("SettledToGL");
                }
            }
        }

        /// <summary>
        /// DataObjectField(true, true) marks this as the primary key and an identity column for
        /// data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int PosdocumentId
        {
            get
            {
                CanReadProperty("PosdocumentId", true);
                return _posdocumentId;
            }
        }

        /// <summary>
        /// Returns only the date part of the SmartDate even though the field starts at
        /// DateTime.Now.
        /// </summary>
        public DateTime InvoiceDate
        {
            get
            {
                CanReadProperty("InvoiceDate", true);
                return _invoiceDate.Date;
            }
            set
            {
                CanWriteProperty("InvoiceDate", true);
                if (!_invoiceDate.Equals(value))
                {
                    _invoiceDate.Date = value;
                    PropertyHasChanged("InvoiceDate");
                }
            }
        }

        /// <summary>
        /// Usually written by the cash, check, card and manufacturer-credit setters rather than
        /// directly; ResetSettlement and CopyNew set it to zero.
        /// </summary>
        public decimal AmountTendered
        {
            get
            {
                CanReadProperty("AmountTendered", true);
                return _amountTendered;
            }
            set
            {
                CanWriteProperty("AmountTendered", true);
                if (!_amountTendered.Equals(value))
                {
                    _amountTendered = value;
                    PropertyHasChanged("AmountTendered");
                }
            }
        }

        /// <summary>
        /// Example: 300 tendered with 50 on account gives 250.
        /// </summary>
        public decimal AmountTenderedTotal
        {
            get
            {
                return _amountTendered - AmountAccount;
            }
        }

        /// <summary>
        /// The cash, check and card setters recompute this as AmountTendered minus Total, so it can
        /// be negative while the payment is short.
        /// </summary>
        public decimal AmountChange
        {
            get
            {
                CanReadProperty("AmountChange", true);
                return _amountChange;
            }
            set
            {
                CanWriteProperty("AmountChange", true);
                if (!_amountChange.Equals(value))
                {
                    _amountChange = value;
                    PropertyHasChanged("AmountChange");
                }
            }
        }

        /// <summary>
        /// Unlike cash, check and card, this setter recomputes AmountTendered but leaves
        /// AmountChange as it was.
        /// </summary>
        public decimal AmountMfgCredit
        {
            get
            {
                CanReadProperty("AmountMfgCredit", true);
                return _amountMfgCredit;
            }
            set
            {
                CanWriteProperty("AmountMfgCredit", true);
                if (!_amountMfgCredit.Equals(value))
                {
                    _amountMfgCredit = value;
                    AmountTendered = AmountCash + AmountCheck + AmountCreditCard + AmountMfgCredit;
                    PropertyHasChanged("AmountMfgCredit");
                }
            }
        }

        /// <summary>
        /// Stored taxable subtotal read by SubTotalTaxable and the totals built on it; changing
        /// lines does not update it here.
        /// </summary>
        public decimal TaxableAmount
        {
            get
            {
                CanReadProperty("TaxableAmount", true);
                return _taxableAmount;
            }
            set
            {
                CanWriteProperty("TaxableAmount", true);
                if (!_taxableAmount.Equals(value))
                {
                    _taxableAmount = value;
                    PropertyHasChanged("TaxableAmount");
                }
            }
        }

        /// <summary>
        /// Stored non-taxable subtotal; it is likewise set from outside or loaded, not computed
        /// from the lines here.
        /// </summary>
        public decimal NonTaxableAmount
        {
            get
            {
                CanReadProperty("NonTaxableAmount", true);
                return _nonTaxableAmount;
            }
            set
            {
                CanWriteProperty("NonTaxableAmount", true);
                if (!_nonTaxableAmount.Equals(value))
                {
                    _nonTaxableAmount = value;
                    PropertyHasChanged("NonTaxableAmount");
                }
            }
        }

        /// <summary>
        /// Guarded access to the parent document id; AddInsertParameters overwrites it from the
        /// parent on insert.
        /// </summary>
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
            set
            {
                CanWriteProperty("DocumentID", true);
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

        /// <summary>
        /// Changing the type does not update existing lines; Fetch and the AddLineItem methods copy
        /// the type onto lines, and MakeNew and CopyNew pass it to each line.
        /// </summary>
        public POSMaster.POSDocumentType DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }
            set
            {
                CanWriteProperty("DocumentType", true);
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        public int InvoiceNumber
        {
            get
            {
                CanReadProperty("InvoiceNumber", true);
                return _invoiceNumber;
            }
            set
            {
                CanWriteProperty("InvoiceNumber", true);
                if (!_invoiceNumber.Equals(value))
                {
                    _invoiceNumber = value;
                    PropertyHasChanged("InvoiceNumber");
                }
            }
        }

        /// <summary>
        /// The getter has no authorization check, and the setter checks and reports the change
        /// under the name "InvoiceStatus". The value is not saved; Fetch recomputes it on every
        /// load.
        /// </summary>
        public POSMaster.POSStatus POSDocumentStatus
        {
            get
            {
                return _invoiceStatus;
            }
            set
            {
                CanWriteProperty("InvoiceStatus", true);
                if (!_invoiceStatus.Equals(value))
                {
                    _invoiceStatus = value;
                    PropertyHasChanged("InvoiceStatus");
                }
            }
        }

        /// <summary>
        /// Null becomes an empty string. The rules require a value and allow at most 50 characters,
        /// and a new document fails the required rule until a name is set.
        /// </summary>
        public string CustomerName
        {
            get
            {
                CanReadProperty("CustomerName", true);
                return _customerName;
            }
            set
            {
                CanWriteProperty("CustomerName", true);
                if (value == null) value = String.Empty;
                if (!_customerName.Equals(value))
                {
                    _customerName = value;
                    PropertyHasChanged("CustomerName");
                }
            }
        }

        /// <summary>
        /// The customer and shipping address fields all convert null to an empty string, and an
        /// empty value is sent to the database as DBNull.
        /// </summary>
        public string CustomerAddress1
        {
            get
            {
                CanReadProperty("CustomerAddress1", true);
                return _customerAddress1;
            }
            set
            {
                CanWriteProperty("CustomerAddress1", true);
                if (value == null) value = String.Empty;
                if (!_customerAddress1.Equals(value))
                {
                    _customerAddress1 = value;
                    PropertyHasChanged("CustomerAddress1");
                }
            }
        }

        public string CustomerAddress2
        {
            get
            {
                CanReadProperty("CustomerAddress2", true);
                return _customerAddress2;
            }
            set
            {
                CanWriteProperty("CustomerAddress2", true);
                if (value == null) value = String.Empty;
                if (!_customerAddress2.Equals(value))
                {
                    _customerAddress2 = value;
                    PropertyHasChanged("CustomerAddress2");
                }
            }
        }

        public string CustomerCity
        {
            get
            {
                CanReadProperty("CustomerCity", true);
                return _customerCity;
            }
            set
            {
                CanWriteProperty("CustomerCity", true);
                if (value == null) value = String.Empty;
                if (!_customerCity.Equals(value))
                {
                    _customerCity = value;
                    PropertyHasChanged("CustomerCity");
                }
            }
        }

        public string CustomerState
        {
            get
            {
                CanReadProperty("CustomerState", true);
                return _customerState;
            }
            set
            {
                CanWriteProperty("CustomerState", true);
                if (value == null) value = String.Empty;
                if (!_customerState.Equals(value))
                {
                    _customerState = value;
                    PropertyHasChanged("CustomerState");
                }
            }
        }

        public string CustomerZip
        {
            get
            {
                CanReadProperty("CustomerZip", true);
                return _customerZip;
            }
            set
            {
                CanWriteProperty("CustomerZip", true);
                if (value == null) value = String.Empty;
                if (!_customerZip.Equals(value))
                {
                    _customerZip = value;
                    PropertyHasChanged("CustomerZip");
                }
            }
        }

        public string CustomerContact
        {
            get
            {
                CanReadProperty("CustomerContact", true);
                return _customerContact;
            }
            set
            {
                CanWriteProperty("CustomerContact", true);
                if (value == null) value = String.Empty;
                if (!_customerContact.Equals(value))
                {
                    _customerContact = value;
                    PropertyHasChanged("CustomerContact");
                }
            }
        }

        /// <summary>
        /// The shipping-address and shipping-method rules pass whenever ShipTo is false, so
        /// toggling it re-runs them explicitly; PropertyHasChanged re-runs only the ShipTo rules.
        /// </summary>
        public bool ShipTo
        {
            get
            {
                CanReadProperty("ShipTo", true);
                return _shipTo;
            }
            set
            {
                CanWriteProperty("ShipTo", true);
                if (!_shipTo.Equals(value))
                {
                    _shipTo = value;
                    PropertyHasChanged("ShipTo");
                    ValidationRules.CheckRules("ShipAddress1");
                    ValidationRules.CheckRules("ShipCity");
                    ValidationRules.CheckRules("ShipZip");
                    ValidationRules.CheckRules("ShipState");
                    ValidationRules.CheckRules("ShippingMethod");
                    // Turning shipping on resets the shipping date to today; turning it off leaves
                    // the date alone.
                    if (_shipTo)
                    {
                        ShippingDate = System.DateTime.Today;
                    }
                }
            }
        }

        /// <summary>
        /// This setter has no write-permission check and the getter no read check, unlike the other
        /// shipping fields.
        /// </summary>
        public string ShipAttention
        {
            get
            {
                return _shipAttention;
            }
            set
            {
                if (value == null) value = String.Empty;
                if (!_shipAttention.Equals(value))
                {
                    _shipAttention = value;
                    PropertyHasChanged("ShipAttention");
                }
            }
        }

        public string ShipAddress1
        {
            get
            {
                CanReadProperty("ShipAddress1", true);
                return _shipAddress1;
            }
            set
            {
                CanWriteProperty("ShipAddress1", true);
                if (value == null) value = String.Empty;
                if (!_shipAddress1.Equals(value))
                {
                    _shipAddress1 = value;
                    PropertyHasChanged("ShipAddress1");
                }
            }
        }

        public string ShipAddress2
        {
            get
            {
                CanReadProperty("ShipAddress2", true);
                return _shipAddress2;
            }
            set
            {
                CanWriteProperty("ShipAddress2", true);
                if (value == null) value = String.Empty;
                if (!_shipAddress2.Equals(value))
                {
                    _shipAddress2 = value;
                    PropertyHasChanged("ShipAddress2");
                }
            }
        }

        public string ShipCity
        {
            get
            {
                CanReadProperty("ShipCity", true);
                return _shipCity;
            }
            set
            {
                CanWriteProperty("ShipCity", true);
                if (value == null) value = String.Empty;
                if (!_shipCity.Equals(value))
                {
                    _shipCity = value;
                    PropertyHasChanged("ShipCity");
                }
            }
        }

        public string ShipState
        {
            get
            {
                CanReadProperty("ShipState", true);
                return _shipState;
            }
            set
            {
                CanWriteProperty("ShipState", true);
                if (value == null) value = String.Empty;
                if (!_shipState.Equals(value))
                {
                    _shipState = value;
                    PropertyHasChanged("ShipState");
                }
            }
        }

        public string ShipZip
        {
            get
            {
                CanReadProperty("ShipZip", true);
                return _shipZip;
            }
            set
            {
                CanWriteProperty("ShipZip", true);
                if (value == null) value = String.Empty;
                if (!_shipZip.Equals(value))
                {
                    _shipZip = value;
                    PropertyHasChanged("ShipZip");
                }
            }
        }

        /// <summary>
        /// Zero means no method: it is saved as DBNull and fails ShipMethodRequired while ShipTo is
        /// true.
        /// </summary>
        public int ShippingMethod
        {
            get
            {
                CanReadProperty("ShippingMethod", true);
                return _shippingMethod;
            }
            set
            {
                CanWriteProperty("ShippingMethod", true);
                if (!_shippingMethod.Equals(value))
                {
                    _shippingMethod = value;
                    PropertyHasChanged("ShippingMethod");
                }
            }
        }

        /// <summary>
        /// Loaded from an optional column and not saved.
        /// </summary>
        public string ShippingMethodDescription
        {
            get
            {
                return _ShippingMethodDescription;
            }
            set
            {
                _ShippingMethodDescription = value;
            }
        }

        /// <summary>
        /// Returns the date part of the SmartDate; ShippingDateString exposes the same value as
        /// text.
        /// </summary>
        public DateTime ShippingDate
        {
            get
            {
                CanReadProperty("ShippingDate", true);
                return _shippingDate.Date;
            }
            set
            {
                CanWriteProperty("ShippingDateString", true);
                if (!_shippingDate.Equals(value))
                {
                    _shippingDate.Date = value;
                    PropertyHasChanged("ShippingDate");
                }
            }
        }

        /// <summary>
        /// Assigning text goes through SmartDate's text parsing, so an empty string gives an empty
        /// date, which is then sent as DBNull on save.
        /// </summary>
        public string ShippingDateString
        {
            get
            {
                CanReadProperty("ShippingDateString", true);
                return _shippingDate.Text;
            }
            set
            {
                CanWriteProperty("ShippingDateString", true);
                if (value == null) value = String.Empty;
                if (!_shippingDate.Equals(value))
                {
                    _shippingDate.Text = value;
                    PropertyHasChanged("ShippingDateString");
                }
            }
        }

        /// <summary>
        /// Zero means no terms and is saved as DBNull.
        /// </summary>
        public int PaymenttermsId
        {
            get
            {
                CanReadProperty("PaymenttermsId", true);
                return _paymenttermsId;
            }
            set
            {
                CanWriteProperty("PaymenttermsId", true);
                if (!_paymenttermsId.Equals(value))
                {
                    _paymenttermsId = value;
                    PropertyHasChanged("PaymenttermsId");
                }
            }
        }

        public string PaymentTermsDescription
        {
            get
            {
                return _PaymentTermsDescription;
            }
            set
            {
                _PaymentTermsDescription = value;
            }
        }

        /// <summary>
        /// A value below 1 breaks LookupRequired, so every document needs a price level before it
        /// is valid.
        /// </summary>
        public int PricelevelId
        {
            get
            {
                CanReadProperty("PricelevelId", true);
                return _pricelevelId;
            }
            set
            {
                CanWriteProperty("PricelevelId", true);
                if (!_pricelevelId.Equals(value))
                {
                    _pricelevelId = value;
                    PropertyHasChanged("PricelevelId");
                    // Each line gets the new level through SetPriceLevel; lines added later read
                    // _pricelevelId through the part's CustomerPriceLevel.
                    foreach (POSDocumentDetail detail in _details)
                    {
                        detail.SetPriceLevel(value);
                    }
                }
            }
        }

        public string CustomerPO
        {
            get
            {
                CanReadProperty("CustomerPO", true);
                return _customerPO;
            }
            set
            {
                CanWriteProperty("CustomerPO", true);
                if (value == null) value = String.Empty;
                if (!_customerPO.Equals(value))
                {
                    _customerPO = value;
                    PropertyHasChanged("CustomerPO");
                }
            }
        }

        /// <summary>
        /// Sent to the database as is, 0 included, unlike most ids, which turn 0 into DBNull.
        /// </summary>
        public int CustomerPO_ID
        {
            get
            {
                CanReadProperty("CustomerPO_ID", true);
                return _customerPOId;
            }
            set
            {
                CanWriteProperty("CustomerPO_ID", true);
                if (!_customerPOId.Equals(value))
                {
                    _customerPOId = value;
                    PropertyHasChanged("CustomerPO_ID");
                }
            }
        }

        public string Memo
        {
            get
            {
                CanReadProperty("Memo", true);
                return _memo;
            }
            set
            {
                CanWriteProperty("Memo", true);
                if (value == null) value = String.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        public string PrintedMemo
        {
            get
            {
                CanReadProperty("PrintedMemo", true);
                return _printedmemo;
            }
            set
            {
                CanWriteProperty("PrintedMemo", true);
                if (value == null) value = String.Empty;
                if (!_printedmemo.Equals(value))
                {
                    _printedmemo = value;
                    PropertyHasChanged("PrintedMemo");
                }
            }
        }

        /// <summary>
        /// The amount put on account is kept out of AmountTendered; AmountTenderedTotal subtracts
        /// it from the tendered sum.
        /// </summary>
        public decimal AmountAccount
        {
            get
            {
                CanReadProperty("AmountAccount", true);
                return _amountAccount;
            }
            set
            {
                CanWriteProperty("AmountAccount", true);
                if (!_amountAccount.Equals(value))
                {
                    _amountAccount = value;
                    PropertyHasChanged("AmountAccount");
                }
            }
        }

        /// <summary>
        /// Example: setting cash to 50 with check 20 and nothing else gives AmountTendered 70; with
        /// Total at 65, AmountChange becomes 5.
        /// </summary>
        public decimal AmountCash
        {
            get
            {
                CanReadProperty("AmountCash", true);
                return _amountCash;
            }
            set
            {
                CanWriteProperty("AmountCash", true);
                if (!_amountCash.Equals(value))
                {
                    _amountCash = value;
                    // Tendered is recomputed first because the change calculation on the next line
                    // reads it.
                    AmountTendered = AmountCash + AmountCheck + AmountCreditCard + AmountMfgCredit;
                    AmountChange = AmountTendered - Total;
                    PropertyHasChanged("AmountCash");
                }
            }
        }

        public decimal AmountCheck
        {
            get
            {
                CanReadProperty("AmountCheck", true);
                return _amountCheck;
            }
            set
            {
                CanWriteProperty("AmountCheck", true);
                if (!_amountCheck.Equals(value))
                {
                    _amountCheck = value;
                    AmountTendered = AmountCash + AmountCheck + AmountCreditCard + AmountMfgCredit;
                    AmountChange = AmountTendered - Total;
                    PropertyHasChanged("AmountCheck");
                }
            }
        }

        public decimal AmountCreditCard
        {
            get
            {
                CanReadProperty("AmountCreditCard", true);
                return _amountCreditCard;
            }
            set
            {
                CanWriteProperty("AmountCreditCard", true);
                if (!_amountCreditCard.Equals(value))
                {
                    _amountCreditCard = value;
                    AmountTendered = AmountCash + AmountCheck + AmountCreditCard + AmountMfgCredit;
                    AmountChange = AmountTendered - Total;
                    PropertyHasChanged("AmountCreditCard");
                }
            }
        }

        /// <summary>
        /// Contract, deposit and other amounts are stored as entered and do not change
        /// AmountTendered or AmountChange.
        /// </summary>
        public decimal AmountContract
        {
            get
            {
                CanReadProperty("AmountContract", true);
                return _amountContract;
            }
            set
            {
                CanWriteProperty("AmountContract", true);
                if (!_amountContract.Equals(value))
                {
                    _amountContract = value;
                    PropertyHasChanged("AmountContract");
                }
            }
        }

        public decimal AmountDeposit
        {
            get
            {
                CanReadProperty("AmountDeposit", true);
                return _amountDeposit;
            }
            set
            {
                CanWriteProperty("AmountDeposit", true);
                if (!_amountDeposit.Equals(value))
                {
                    _amountDeposit = value;
                    PropertyHasChanged("AmountDeposit");
                }
            }
        }

        public decimal AmountOther
        {
            get
            {
                CanReadProperty("AmountOther", true);
                return _amountOther;
            }
            set
            {
                CanWriteProperty("AmountOther", true);
                if (!_amountOther.Equals(value))
                {
                    _amountOther = value;
                    PropertyHasChanged("AmountOther");
                }
            }
        }

        /// <summary>
        /// Null becomes empty; an empty reference is saved as DBNull.
        /// </summary>
        public string ContractRef
        {
            get
            {
                CanReadProperty("ContractRef", true);
                return _contractRef;
            }
            set
            {
                CanWriteProperty("ContractRef", true);
                if (value == null) value = String.Empty;
                if (!_contractRef.Equals(value))
                {
                    _contractRef = value;
                    PropertyHasChanged("ContractRef");
                }
            }
        }

        public int ContractRefID
        {
            get
            {
                CanReadProperty("ContractRefID", true);
                return _contractRefID;
            }
            set
            {
                CanWriteProperty("ContractRefID", true);
                if (!_contractRefID.Equals(value))
                {
                    _contractRefID = value;
                    PropertyHasChanged("ContractRefID");
                }
            }
        }

        public string OtherRef
        {
            get
            {
                CanReadProperty("OtherRef", true);
                return _otherRef;
            }
            set
            {
                CanWriteProperty("OtherRef", true);
                if (value == null) value = String.Empty;
                if (!_otherRef.Equals(value))
                {
                    _otherRef = value;
                    PropertyHasChanged("OtherRef");
                }
            }
        }

        public int OtherRefID
        {
            get
            {
                CanReadProperty("OtherRefID", true);
                return _otherRefID;
            }
            set
            {
                CanWriteProperty("OtherRefID", true);
                if (!_otherRefID.Equals(value))
                {
                    _otherRefID = value;
                    PropertyHasChanged("OtherRefID");
                }
            }
        }

        /// <summary>
        /// Zero means no manufacturer credit type and is saved as DBNull.
        /// </summary>
        public int MfgCreditTypeId
        {
            get
            {
                CanReadProperty("MfgCreditTypeId", true);
                return _mfgCreditTypeId;
            }
            set
            {
                CanWriteProperty("MfgCreditTypeId", true);
                if (!_mfgCreditTypeId.Equals(value))
                {
                    _mfgCreditTypeId = value;
                    PropertyHasChanged("MfgCreditTypeId");
                }
            }
        }

        /// <summary>
        /// The credit type description and credit data come from optional columns and are not
        /// saved.
        /// </summary>
        public string MfgCreditTypeDescription
        {
            get
            {
                return _MfgCreditTypeDescription;
            }
            set
            {
                _MfgCreditTypeDescription = value;
            }
        }

        public string MfgCreditData
        {
            get
            {
                return _MfgCreditData;
            }
            set
            {
                _MfgCreditData = value;
            }
        }

        public string MfgCreditAccount
        {
            get
            {
                CanReadProperty("MfgCreditAccount", true);
                return _mfgCreditAccount;
            }
            set
            {
                CanWriteProperty("MfgCreditAccount", true);
                if (value == null) value = String.Empty;
                if (!_mfgCreditAccount.Equals(value))
                {
                    _mfgCreditAccount = value;
                    PropertyHasChanged("MfgCreditAccount");
                }
            }
        }

        public string MfgCreditAuthorization
        {
            get
            {
                CanReadProperty("MfgCreditAuthorization", true);
                return _mfgCreditAuthorization;
            }
            set
            {
                CanWriteProperty("MfgCreditAuthorization", true);
                if (value == null) value = String.Empty;
                if (!_mfgCreditAuthorization.Equals(value))
                {
                    _mfgCreditAuthorization = value;
                    PropertyHasChanged("MfgCreditAuthorization");
                }
            }
        }

        public int RefID
        {
            get
            {
                CanReadProperty("RefID", true);
                return _refID;
            }
            set
            {
                CanWriteProperty("RefID", true);
                if (!_refID.Equals(value))
                {
                    _refID = value;
                    PropertyHasChanged("RefID");
                }
            }
        }

        public int OriginalRefID
        {
            get
            {
                CanReadProperty("OriginalRefID", true);
                return _originalRefID;
            }
            set
            {
                CanWriteProperty("OriginalRefID", true);
                if (!_originalRefID.Equals(value))
                {
                    _originalRefID = value;
                    PropertyHasChanged("OriginalRefID");
                }
            }
        }

        /// <summary>
        /// The farm plan codes are stored text limited to 50 characters by the common rules; empty
        /// values are saved as DBNull.
        /// </summary>
        public string FarmPlanDBC
        {
            get
            {
                CanReadProperty("FarmPlanDBC", true);
                return _farmPlanDBC;
            }
            set
            {
                CanWriteProperty("FarmPlanDBC", true);
                if (value == null) value = String.Empty;
                if (!_farmPlanDBC.Equals(value))
                {
                    _farmPlanDBC = value;
                    PropertyHasChanged("FarmPlanDBC");
                }
            }
        }

        public string FarmPlanCPN
        {
            get
            {
                CanReadProperty("FarmPlanCPN", true);
                return _farmPlanCPN;
            }
            set
            {
                CanWriteProperty("FarmPlanCPN", true);
                if (value == null) value = String.Empty;
                if (!_farmPlanCPN.Equals(value))
                {
                    _farmPlanCPN = value;
                    PropertyHasChanged("FarmPlanCPN");
                }
            }
        }

        /// <summary>
        /// Limited to 50 characters; empty is saved as DBNull.
        /// </summary>
        public string CheckNumber
        {
            get
            {
                CanReadProperty("CheckNumber", true);
                return _checkNumber;
            }
            set
            {
                CanWriteProperty("CheckNumber", true);
                if (value == null) value = String.Empty;
                if (!_checkNumber.Equals(value))
                {
                    _checkNumber = value;
                    PropertyHasChanged("CheckNumber");
                }
            }
        }

        /// <summary>
        /// Zero means no card type and is saved as DBNull.
        /// </summary>
        public int CCType
        {
            get
            {
                CanReadProperty("CCType", true);
                return _cCType;
            }
            set
            {
                CanWriteProperty("CCType", true);
                if (!_cCType.Equals(value))
                {
                    _cCType = value;
                    PropertyHasChanged("CCType");
                }
            }
        }

        public string CreditCardDescription
        {
            get
            {
                return _CreditCardDescription;
            }
            set
            {
                _CreditCardDescription = value;
            }
        }

        /// <summary>
        /// Guarded setter that marks the document dirty; SetCustomerInformation writes the same
        /// field directly without notification.
        /// </summary>
        public int CustomerId
        {
            get
            {
                CanReadProperty("CustomerId", true);
                return _customerId;
            }
            set
            {
                CanWriteProperty("CustomerId", true);
                if (!_customerId.Equals(value))
                {
                    _customerId = value;
                    PropertyHasChanged("CustomerId");
                }
            }
        }

        /// <summary>
        /// The reference id, reseller number, tax-exempt expiry and the two flags below are read
        /// from optional columns and are not part of either save procedure.
        /// </summary>
        public string CustomerRefID
        {
            get
            {
                return _CustomerRefID;
            }
            set
            {
                _CustomerRefID = value;
            }
        }

        public string ResellerNumber
        {
            get
            {
                return _ResellerNumber;
            }
            set
            {
                _ResellerNumber = value;
            }
        }

        public string TaxExemptExpiration
        {
            get
            {
                return _TaxExemptExpiration;
            }
            set
            {
                _TaxExemptExpiration = value;
            }
        }

        public bool IncludeCustomerRefID
        {
            get
            {
                return _IncludeCustomerRefID;
            }
            set
            {
                _IncludeCustomerRefID = value;
            }
        }

        public bool ExcludeListPrice
        {
            get
            {
                return _ExcludeListPrice;
            }
            set
            {
                _ExcludeListPrice = value;
            }
        }

        /// <summary>
        /// A new location is pushed onto every current line, and Fetch does the same after loading,
        /// so lines follow the header's location.
        /// </summary>
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                    foreach (POSDocumentDetail detail in _details)
                    {
                        detail.LocationId = value;
                    }
                }
            }
        }

        /// <summary>
        /// Date part of the due date; DueDateString gives the same SmartDate as text.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                CanReadProperty("DueDate", true);
                return _dueDate.Date;
            }
            set
            {
                CanWriteProperty("DueDate", true);
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Date = value;
                    PropertyHasChanged("DueDate");
                }
            }
        }

        public string DueDateString
        {
            get
            {
                CanReadProperty("DueDateString", true);
                return _dueDate.Text;
            }
            set
            {
                CanWriteProperty("DueDateString", true);
                if (value == null) value = String.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }

        public string Salesman
        {
            get
            {
                CanReadProperty("Salesman", true);
                return _salesman;
            }
            set
            {
                CanWriteProperty("Salesman", true);
                if (value == null) value = String.Empty;
                if (!_salesman.Equals(value))
                {
                    _salesman = value;
                    PropertyHasChanged("Salesman");
                }
            }
        }

        /// <summary>
        /// Plain setter without dirty marking, although the value is saved on insert and update,
        /// with 0 sent as DBNull.
        /// </summary>
        public decimal CreditLimit
        {
            get
            {
                return _creditLimit;
            }
            set
            {
                _creditLimit = value;
            }
        }

        /// <summary>
        /// Plain setter; the value is saved, with 0 as DBNull, and feeds CustomerBalance.
        /// </summary>
        public decimal AvailableCredit
        {
            get
            {
                return _availableCredit;
            }
            set
            {
                _availableCredit = value;
            }
        }

        /// <summary>
        /// Plain setter; 0 is saved as DBNull.
        /// </summary>
        public int DaysPastDue
        {
            get
            {
                return _daysPastDue;
            }
            set
            {
                _daysPastDue = value;
            }
        }

        /// <summary>
        /// The new tax group is copied to every line before the change is reported, so handlers of
        /// the property change see lines already updated.
        /// </summary>
        public int TaxgroupId
        {
            get
            {
                CanReadProperty("TaxgroupId", true);
                return _taxgroupId;
            }
            set
            {
                CanWriteProperty("TaxgroupId", true);
                if (!_taxgroupId.Equals(value))
                {
                    _taxgroupId = value;
                    foreach (POSDocumentDetail detail in Details)
                    {
                        detail.TaxGroupId = value;
                    }
                    PropertyHasChanged("TaxgroupId");
                }
            }
        }

        public int TaxStatusId
        {
            get
            {
                CanReadProperty("TaxStatusId", true);
                return _taxStatusId;
            }
            set
            {
                CanWriteProperty("TaxStatusId", true);
                if (!_taxStatusId.Equals(value))
                {
                    _taxStatusId = value;
                    PropertyHasChanged("TaxStatusId");
                }
            }
        }

        /// <summary>
        /// Stored rate saved with the header; the tax totals here are summed from the lines and do
        /// not read it.
        /// </summary>
        public decimal TaxRate
        {
            get
            {
                CanReadProperty("TaxRate", true);
                return _taxRate;
            }
            set
            {
                CanWriteProperty("TaxRate", true);
                if (!_taxRate.Equals(value))
                {
                    _taxRate = value;
                    PropertyHasChanged("TaxRate");
                }
            }
        }

        public int CustomerType
        {
            get
            {
                CanReadProperty("CustomerType", true);
                return _customerType;
            }
            set
            {
                CanWriteProperty("CustomerType", true);
                if (!_customerType.Equals(value))
                {
                    _customerType = value;
                    PropertyHasChanged("CustomerType");
                }
            }
        }

        /// <summary>
        /// Read by Voidable and by Fetch, where cash, credit and check invoices are treated as
        /// closed. CopyNew resets it to cash.
        /// </summary>
        public POSMaster.POSPaymentType PaymentType
        {
            get
            {
                CanReadProperty("PaymentType", true);
                return _paymentType;
            }
            set
            {
                CanWriteProperty("PaymentType", true);
                if (!_paymentType.Equals(value))
                {
                    _paymentType = value;
                    PropertyHasChanged("PaymentType");
                }
            }
        }

        public int SalesmanId
        {
            get
            {
                CanReadProperty("SalesmanId", true);
                return _salesmanId;
            }
            set
            {
                CanWriteProperty("SalesmanId", true);
                if (!_salesmanId.Equals(value))
                {
                    _salesmanId = value;
                    PropertyHasChanged("SalesmanId");
                }
            }
        }

        /// <summary>
        /// Null becomes empty; required and at most 50 characters. ExecuteUpdate replaces it with
        /// the current user before each update.
        /// </summary>
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = String.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Read-only as a date; it changes through LastModifiedDateString or through ExecuteUpdate,
        /// which sets it to the current time.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = String.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Null becomes empty; required and at most 50 characters. It starts as the current user
        /// and is sent unchanged on every update.
        /// </summary>
        public string CreatedBy
        {
            get
            {
                CanReadProperty("CreatedBy", true);
                return _createdBy;
            }
            set
            {
                CanWriteProperty("CreatedBy", true);
                if (value == null) value = String.Empty;
                if (!_createdBy.Equals(value))
                {
                    _createdBy = value;
                    PropertyHasChanged("CreatedBy");
                }
            }
        }

        public DateTime CreatedByDate
        {
            get
            {
                CanReadProperty("CreatedByDate", true);
                return _createdByDate.Date;
            }
        }

        public string CreatedByDateString
        {
            get
            {
                CanReadProperty("CreatedByDateString", true);
                return _createdByDate.Text;
            }
            set
            {
                CanWriteProperty("CreatedByDateString", true);
                if (value == null) value = String.Empty;
                if (!_createdByDate.Equals(value))
                {
                    _createdByDate.Text = value;
                    PropertyHasChanged("CreatedByDateString");
                }
            }
        }

        /// <summary>
        /// Never null in the database: the GUID is always sent, and CopyNew gives a copy a new one.
        /// </summary>
        public System.Guid FarmplantransactionId
        {
            get
            {
                CanReadProperty("FarmplantransactionId", true);
                return _farmplantransactionId;
            }
            set
            {
                CanWriteProperty("FarmplantransactionId", true);
                if (!_farmplantransactionId.Equals(value))
                {
                    _farmplantransactionId = value;
                    PropertyHasChanged("FarmplantransactionId");
                }
            }
        }

        public string MfgCreditTerms
        {
            get
            {
                CanReadProperty("MfgCreditTerms", true);
                return _mfgCreditTerms;
            }
            set
            {
                CanWriteProperty("MfgCreditTerms", true);
                if (value == null) value = String.Empty;
                if (!_mfgCreditTerms.Equals(value))
                {
                    _mfgCreditTerms = value;
                    PropertyHasChanged("MfgCreditTerms");
                }
            }
        }

        /// <summary>
        /// False is sent as DBNull rather than false.
        /// </summary>
        public bool MfgCreditApproved
        {
            get
            {
                CanReadProperty("MfgCreditApproved", true);
                return _mfgCreditApproved;
            }
            set
            {
                CanWriteProperty("MfgCreditApproved", true);
                if (!_mfgCreditApproved.Equals(value))
                {
                    _mfgCreditApproved = value;
                    PropertyHasChanged("MfgCreditApproved");
                }
            }
        }

        public string FarmPlanDBCDescription
        {
            get
            {
                CanReadProperty("FarmPlanDBCDescription", true);
                return _farmPlanDBCDescription;
            }
            set
            {
                CanWriteProperty("FarmPlanDBCDescription", true);
                if (value == null) value = String.Empty;
                if (!_farmPlanDBCDescription.Equals(value))
                {
                    _farmPlanDBCDescription = value;
                    PropertyHasChanged("FarmPlanDBCDescription");
                }
            }
        }

        public string FarmPlanCPNDescription
        {
            get
            {
                CanReadProperty("FarmPlanCPNDescription", true);
                return _farmPlanCPNDescription;
            }
            set
            {
                CanWriteProperty("FarmPlanCPNDescription", true);
                if (value == null) value = String.Empty;
                if (!_farmPlanCPNDescription.Equals(value))
                {
                    _farmPlanCPNDescription = value;
                    PropertyHasChanged("FarmPlanCPNDescription");
                }
            }
        }

        /// <summary>
        /// The line collection; FetchChildren replaces the instance on load, so callers holding an
        /// older reference will not see loaded lines.
        /// </summary>
        public POSDocumentDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        /// <summary>
        /// Log of removed lines, filled by AddLineItemToDeleted and saved after the lines in
        /// UpdateChildren.
        /// </summary>
        public ServiceDocumentDetailDeletes DeletedLines
        {
            get
            {
                CanReadProperty("DeletedLines", true);
                return _deletedLines;
            }
        }

        /// <summary>
        /// The document is valid only when its own rules and every line's rules pass.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _details.IsValid;
            }
        }

        /// <summary>
        /// Dirty when either the header or the line collection has changes; Update uses
        /// base.IsDirty separately to decide whether the header itself needs writing.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _details.IsDirty;
            }
        }

        /// <summary>
        /// Uses the database id as identity, which stays 0 until the document is inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _posdocumentId;
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No authorization rules are registered, so CanReadProperty and CanWriteProperty apply no
        /// rules of this class.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Builds an empty child document with today's dates, the current user as creator and rules
        /// already checked.
        /// </summary>
        internal static POSDocument NewPOSDocument()
        {
            return new POSDocument();
        }

        /// <summary>
        /// Builds a document from a reader positioned on the header row; the reader must also hold
        /// the lines and deleted-line result sets that follow.
        /// </summary>
        internal static POSDocument GetPOSDocument(Csla.Data.SafeDataReader dr)
        {
            return new POSDocument(dr);
        }

        /// <summary>
        /// Private so documents come only from the factory methods.
        /// </summary>
        private POSDocument()
        {
            /* require use of factory methods */
            _details.ListChanged += new System.ComponentModel.ListChangedEventHandler(_details_ListChanged);
            // Runs every rule at once so a blank document starts invalid, for example with
            // CustomerName and PricelevelId broken.
            ValidationRules.CheckRules();
            // Marked as a child, so it is saved through its parent's transaction via Insert,
            // Update and DeleteSelf.
            MarkAsChild();
        }

        /// <summary>
        /// Marks the object as a child before loading, then Fetch reads the header and lines.
        /// </summary>
        private POSDocument(Csla.Data.SafeDataReader dr)
        {
            _details.ListChanged += new System.ComponentModel.ListChangedEventHandler(_details_ListChanged);
            MarkAsChild();
            Fetch(dr);
        }
        /// <summary>
        /// Re-attaches the handler to the deserialized details collection, since no constructor
        /// runs on that path.
        /// </summary>
        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            _details.ListChanged += new System.ComponentModel.ListChangedEventHandler(_details_ListChanged);

            base.OnDeserialized(context);
        }
        /// <summary>
        /// Loads the header, marks it as existing, checks rules, loads lines and the delete log,
        /// then derives the status. The lines must be loaded before the status step because the
        /// invoice branch compares the remaining balance with Total, which sums the lines.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so a fetched document is saved through
            // Update, not Insert.
            MarkOld();
            // Rules are checked on the header alone, before the lines are read.
            ValidationRules.CheckRules();
            FetchChildren(dr);
            switch (_documentType)
            {
                case POSMaster.POSDocumentType.eInvoice:
                    // Invoices paid by cash, credit or check, or belonging to a cash-type
                    // customer, count as closed whatever the remaining balance.
                    if (_paymentType == POSMaster.POSPaymentType.eCash || _paymentType == POSMaster.POSPaymentType.eCredit || _paymentType == POSMaster.POSPaymentType.eCheck || _customerType == (int)Customer.LCustomerType.Cash)
                    {
                        _invoiceStatus = POSMaster.POSStatus.eClosed;
                    }
                    else if (_remaining == 0 && Total != 0)
                    {
                        // Otherwise a fully paid invoice with a nonzero total is closed.
                        _invoiceStatus = POSMaster.POSStatus.eClosed;
                    }
                    else if (_remaining == Total)
                    {
                        // An invoice with nothing paid stays open; this branch also catches a zero
                        // total with zero remaining, since the branch above needs a nonzero total.
                        _invoiceStatus = POSMaster.POSStatus.eOpen;
                    }
                    else
                    {
                        // Anything else is partial. Example: 40 remaining on a total of 100 gives
                        // partial.
                        _invoiceStatus = POSMaster.POSStatus.ePartial;
                    }
                    break;
                case POSMaster.POSDocumentType.eSalesOrder:
                    // An override of 0 follows the stored sales-order status; overrides 1, 2 and 3
                    // force open, partial and closed. Override or status codes outside these
                    // values leave _invoiceStatus at whatever it already held.
                    switch (_overrideStatus)
                    {
                        case 0:
                            switch (_salesOrderStatus)
                            {
                                case 1:
                                    _invoiceStatus = POSMaster.POSStatus.eOpen;
                                    break;
                                case 2:
                                    _invoiceStatus = POSMaster.POSStatus.ePartial;
                                    break;
                                case 3:
                                    // A completed sales order still shows partial while some of
                                    // its deposit is unused.
                                    if (DepositUnusedAmount != 0)
                                    {
                                        _invoiceStatus = POSMaster.POSStatus.ePartial;
                                    }
                                    else
                                    {
                                        _invoiceStatus = POSMaster.POSStatus.eClosed;
                                    }
                                    break;
                            }
                            break;
                        case 1:
                            _invoiceStatus = POSMaster.POSStatus.eOpen;
                            break;
                        case 2:
                            _invoiceStatus = POSMaster.POSStatus.ePartial;
                            break;
                        case 3:
                            _invoiceStatus = POSMaster.POSStatus.eClosed;
                            break;
                    }
                    break;
                // Estimates and every other type load as open.
                default:
                    _invoiceStatus = POSMaster.POSStatus.eOpen;
                    break;
            }
            // Every fetched invoice is read-only until CopyNew clears the flag.
            if (_documentType == POSMaster.POSDocumentType.eInvoice)
            {
                _readOnly = true;
            }
            // Lines take the header's location and document type after loading, so they agree with
            // the header even if their stored values differ.
            foreach (POSDocumentDetail detail in _details)
            {
                detail.LocationId = _locationId;
                detail.DocumentType = _documentType;
            }
        }

        /// <summary>
        /// Maps header columns to fields without raising change notifications. Columns that may be
        /// missing are read inside try blocks, and a failed read keeps the field's initial value.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            _posdocumentId = dr.GetInt32("POSDocument_ID");
            _documentID = dr.GetInt32("DocumentID");
            _documentType = (POSMaster.POSDocumentType)dr.GetInt32("DocumentType");
            // An optional column: a missing or unreadable DocumentTypeDescription leaves the
            // description null.
            try
            {
                _DocumentTypeDescription = dr.GetString("DocumentTypeDescription");
            }
            catch { }
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _customerName = dr.GetString("CustomerName");
            _customerAddress1 = dr.GetString("CustomerAddress1");
            _customerAddress2 = dr.GetString("CustomerAddress2");
            _customerCity = dr.GetString("CustomerCity");
            _customerState = dr.GetString("CustomerState");
            _customerZip = dr.GetString("CustomerZip");
            _customerContact = dr.GetString("CustomerContact");
            _shipTo = dr.GetBoolean("ShipTo");

            try { _shipAttention = dr.GetString("ShipAttention"); } catch { };
            try { _ShippingMethodDescription = dr.GetString("ShippingMethodDescription"); } catch { };
            _shipAddress1 = dr.GetString("ShipAddress1");
            _shipAddress2 = dr.GetString("ShipAddress2");
            _shipCity = dr.GetString("ShipCity");
            _shipState = dr.GetString("ShipState");
            _shipZip = dr.GetString("ShipZip");
            _shippingMethod = dr.GetInt32("ShippingMethod");
            // The SmartDate reads keep each field's own empty-is-minimum setting, so an empty date
            // column gives the same kind of empty date as a new object.
            _shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin);
            _paymenttermsId = dr.GetInt32("PaymentTerms_ID");
            try { _PaymentTermsDescription = dr.GetString("PaymentTermsDescription"); } catch { };
            _pricelevelId = dr.GetInt32("PriceLevel_ID");
            _customerPO = dr.GetString("CustomerPO");

            // A missing CustomerPO_ID column gives 0 explicitly.
            try
            {
                _customerPOId = dr.GetInt32("CustomerPO_ID");
            }
            catch
            {
                _customerPOId = 0;
            }
            _memo = dr.GetString("Memo");
            _printedmemo = dr.GetString("PrintedMemo");
            _amountAccount = dr.GetDecimal("AmountAccount");
            _amountCash = dr.GetDecimal("AmountCash");
            _amountCheck = dr.GetDecimal("AmountCheck");
            _amountCreditCard = dr.GetDecimal("AmountCreditCard");
            _checkNumber = dr.GetString("CheckNumber");
            _cCType = dr.GetInt32("CCType");
            try { _CreditCardDescription = dr.GetString("CreditCardDescription"); } catch { };
            _customerId = dr.GetInt32("Customer_ID");
            try { _CustomerRefID = dr.GetString("CustomerRefID"); } catch { }
            try { _ResellerNumber = dr.GetString("ResellerNumber"); } catch { }
            try { _TaxExemptExpiration = dr.GetString("TaxExemptExpiration"); } catch { }
            try { _IncludeCustomerRefID = dr.GetBoolean("IncludeCustomerRefID"); } catch { }
            try { _ExcludeListPrice = dr.GetBoolean("ExcludeListPrice"); } catch { }
            _locationId = dr.GetInt32("Location_ID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _salesman = dr.GetString("Salesman");
            _creditLimit = dr.GetDecimal("CreditLimit");
            _availableCredit = dr.GetDecimal("AvailableCredit");
            _daysPastDue = dr.GetInt32("DaysPastDue");
            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _taxStatusId = dr.GetInt32("TaxStatus_ID");
            _taxRate = dr.GetDecimal("TaxRate");
            _customerType = dr.GetInt32("CustomerType");
            _paymentType = (POSMaster.POSPaymentType)dr.GetInt32("PaymentType");
            _invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);
            _amountTendered = dr.GetDecimal("AmountTendered");
            _amountChange = dr.GetDecimal("AmountChange");
            _taxableAmount = dr.GetDecimal("TaxableAmount");
            _nonTaxableAmount = dr.GetDecimal("NonTaxableAmount");
            _salesmanId = dr.GetInt32("Salesman_ID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _createdBy = dr.GetString("Created_By");
            _createdByDate = dr.GetSmartDate("Created_By_Date", _createdByDate.EmptyIsMin);
            // The raw column value is cast to a byte array and kept for the next update.
            _checkStamp = (byte[])dr["CheckStamp"];
            _remaining = dr.GetDecimal("Remaining");
            _amountContract = dr.GetDecimal("AmountContract");
            _amountDeposit = dr.GetDecimal("AmountDeposit");
            _amountOther = dr.GetDecimal("AmountOther");
            _contractRef = dr.GetString("ContractRef");
            _contractRefID = dr.GetInt32("ContractRefID");
            _otherRef = dr.GetString("OtherRef");
            _otherRefID = dr.GetInt32("OtherRefID");
            _amountMfgCredit = dr.GetDecimal("AmountMfgCredit");
            _mfgCreditTypeId = dr.GetInt32("MfgCreditTypeID");
            try { _MfgCreditTypeDescription = dr.GetString("MfgCreditTypeDescription"); } catch { }
            try { _MfgCreditData = dr.GetString("MfgCreditData"); } catch { }
            _mfgCreditAccount = dr.GetString("MfgCreditAccount");
            _mfgCreditAuthorization = dr.GetString("MfgCreditAuthorization");
            _refID = dr.GetInt32("RefID");
            _originalRefID = dr.GetInt32("OriginalRefID");
            _farmPlanDBC = dr.GetString("FarmPlanDBC");
            _farmPlanCPN = dr.GetString("FarmPlanCPN");
            _farmplantransactionId = dr.GetGuid("FarmPlanTransaction_ID");
            _mfgCreditTerms = dr.GetString("MfgCreditTerms");
            _mfgCreditApproved = dr.GetBoolean("MfgCreditApproved");
            _farmPlanDBCDescription = dr.GetString("FarmPlanDBCDescription");
            _farmPlanCPNDescription = dr.GetString("FarmPlanCPNDescription");
            _bodsNonTaxableAmount = dr.GetDecimal("BODSNonTaxableAmount");
            _bodsTaxableAmount = dr.GetDecimal("BODSTaxableAmount");
            _depositId = dr.GetGuid("DepositID");
            _depositOriginalAmount = dr.GetDecimal("DepositOriginalAmount");
            _depositAppliedAmount = dr.GetDecimal("DepositAppliedAmount");
            _sourceDocumentNumber = dr.GetInt32("SourceDocumentNumber");
            _sourceDocumentType = (POSMaster.POSDocumentType)dr.GetInt32("SourceDocumentType");
            _isDeposit = dr.GetBoolean("IsDeposit");
            _isReturn = dr.GetBoolean("IsReturn");
            _overrideStatus = dr.GetInt32("OverrideStatus");
            _salesOrderStatus = dr.GetInt32("SalesOrderStatus");
            _settledToGL = dr.GetBoolean("SettledToGL");
            try { _freewayOrderId = dr.GetString("FreewayOrderRequestID"); } catch { };
            // Wholegood Start
            _wholegoodId = dr.GetInt32("WholegoodID");
            _wholegoodDescription = dr.GetString("WholegoodDescription");
            // The renameable fields are read in two nested groups: if a column among 16 to 25 is
            // missing, 1 to 15 are still loaded, but a missing column among 1 to 15 skips every
            // field after it, including 16 to 25.
            try
            {
                _renameableField1 = dr.GetString("RenameableField1");
                _renameableField2 = dr.GetString("RenameableField2");
                _renameableField3 = dr.GetString("RenameableField3");
                _renameableField4 = dr.GetString("RenameableField4");
                _renameableField5 = dr.GetString("RenameableField5");
                _renameableField6 = dr.GetString("RenameableField6");
                _renameableField7 = dr.GetString("RenameableField7");
                _renameableField8 = dr.GetString("RenameableField8");
                _renameableField9 = dr.GetString("RenameableField9");
                _renameableField10 = dr.GetString("RenameableField10");
                _renameableField11 = dr.GetString("RenameableField11");
                _renameableField12 = dr.GetString("RenameableField12");
                _renameableField13 = dr.GetString("RenameableField13");
                _renameableField14 = dr.GetString("RenameableField14");
                _renameableField15 = dr.GetString("RenameableField15");
                try
                {
                    _renameableField16 = dr.GetString("RenameableField16");
                    _renameableField17 = dr.GetString("RenameableField17");
                    _renameableField18 = dr.GetString("RenameableField18");
                    _renameableField19 = dr.GetString("RenameableField19");
                    _renameableField20 = dr.GetString("RenameableField20");
                    _renameableField21 = dr.GetString("RenameableField21");
                    _renameableField22 = dr.GetString("RenameableField22");
                    _renameableField23 = dr.GetString("RenameableField23");
                    _renameableField24 = dr.GetString("RenameableField24");
                    _renameableField25 = dr.GetString("RenameableField25");
                }
                catch { }
            }
            catch { }
            try { PrintInvoiceNumber = dr.GetString("PrintInvoiceNumber"); } catch { }
            // Wholegood End
            try
            {
                // The two settings are read together, so a missing CustomerTaxStatus column also
                // skips DefaultPaymentMethod.
                _customerTaxStatus = dr.GetString("CustomerTaxStatus");
                _defaultPaymentMethod = dr.GetString("DefaultPaymentMethod");
            }
            catch { }
        }

        /// <summary>
        /// The reader must hold the lines as the next result set and the deleted lines as the one
        /// after that.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
            // Moves past the header row's result set to the lines.
            dr.NextResult();
            _details = POSDocumentDetails.GetPOSDocumentDetails(dr);
            dr.NextResult();
            _deletedLines = ServiceDocumentDetailDeletes.GetServiceDocumentDetailDeletes(dr);
            // The loaded collection is a new instance, so the handler the constructor attached to
            // the empty one has to be attached again.
            _details.ListChanged += new System.ComponentModel.ListChangedEventHandler(_details_ListChanged);
        }

        /// <summary>
        /// Called by the parent inside its transaction. A clean document is skipped; otherwise the
        /// header is inserted, marked old, and then the lines and delete log are saved.
        /// </summary>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            // UpdateChildren runs after ExecuteInsert, so the lines are saved with this document
            // holding its new id.
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// Runs the AddPOSDocument procedure, then reads the new id and row-version stamp back from
        /// the output parameters.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the command wait with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPOSDocument";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _posdocumentId = (int)cm.Parameters["@NewPOSDocument_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Builds the insert parameters. Most zero numbers, empty strings and false flags are sent
        /// as DBNull; the reader turns nulls back into zeros and empty strings when the document is
        /// fetched.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The parent's id is copied in first so the stored document points to its parent.
            _documentID = parent.DocumentID;

            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            if (_invoiceNumber != 0) { cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber); } else { cm.Parameters.AddWithValue("@InvoiceNumber", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            if (_customerAddress1.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1); } else { cm.Parameters.AddWithValue("@CustomerAddress1", System.DBNull.Value); }
            if (_customerAddress2.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2); } else { cm.Parameters.AddWithValue("@CustomerAddress2", System.DBNull.Value); }
            if (_customerCity.Length > 0) { cm.Parameters.AddWithValue("@CustomerCity", _customerCity); } else { cm.Parameters.AddWithValue("@CustomerCity", System.DBNull.Value); }
            if (_customerState.Length > 0) { cm.Parameters.AddWithValue("@CustomerState", _customerState); } else { cm.Parameters.AddWithValue("@CustomerState", System.DBNull.Value); }
            if (_customerZip.Length > 0) { cm.Parameters.AddWithValue("@CustomerZip", _customerZip); } else { cm.Parameters.AddWithValue("@CustomerZip", System.DBNull.Value); }
            if (_customerContact.Length > 0) { cm.Parameters.AddWithValue("@CustomerContact", _customerContact); } else { cm.Parameters.AddWithValue("@CustomerContact", System.DBNull.Value); }
            // A false ShipTo is stored as null rather than false.
            if (_shipTo) { cm.Parameters.AddWithValue("@ShipTo", _shipTo); } else { cm.Parameters.AddWithValue("@ShipTo", System.DBNull.Value); }
            if (_shipAttention.Length > 0) { cm.Parameters.AddWithValue("@ShipAttention", _shipAttention); } else { cm.Parameters.AddWithValue("@ShipAttention", System.DBNull.Value); }
            if (_shipAddress1.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1); } else { cm.Parameters.AddWithValue("@ShipAddress1", System.DBNull.Value); }
            if (_shipAddress2.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2); } else { cm.Parameters.AddWithValue("@ShipAddress2", System.DBNull.Value); }
            if (_shipCity.Length > 0) { cm.Parameters.AddWithValue("@ShipCity", _shipCity); } else { cm.Parameters.AddWithValue("@ShipCity", System.DBNull.Value); }
            if (_shipState.Length > 0) { cm.Parameters.AddWithValue("@ShipState", _shipState); } else { cm.Parameters.AddWithValue("@ShipState", System.DBNull.Value); }
            if (_shipZip.Length > 0) { cm.Parameters.AddWithValue("@ShipZip", _shipZip); } else { cm.Parameters.AddWithValue("@ShipZip", System.DBNull.Value); }
            if (_shippingMethod != 0) { cm.Parameters.AddWithValue("@ShippingMethod", _shippingMethod); } else { cm.Parameters.AddWithValue("@ShippingMethod", System.DBNull.Value); }
            // SmartDate.DBValue gives DBNull for an empty date.
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            if (_paymenttermsId != 0) { cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId); } else { cm.Parameters.AddWithValue("@PaymentTerms_ID", System.DBNull.Value); }
            if (_pricelevelId != 0) { cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId); } else { cm.Parameters.AddWithValue("@PriceLevel_ID", System.DBNull.Value); }
            if (_customerPO.Length > 0) { cm.Parameters.AddWithValue("@CustomerPO", _customerPO); } else { cm.Parameters.AddWithValue("@CustomerPO", System.DBNull.Value); }

            // The customer PO id, customer and location are sent as is, even when zero.
            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);
            if (_memo.Length > 0) { cm.Parameters.AddWithValue("@Memo", _memo); } else { cm.Parameters.AddWithValue("@Memo", System.DBNull.Value); }
            if (_printedmemo.Length > 0) { cm.Parameters.AddWithValue("@PrintedMemo", _printedmemo); } else { cm.Parameters.AddWithValue("@PrintedMemo", System.DBNull.Value); }
            if (_amountAccount != 0) { cm.Parameters.AddWithValue("@AmountAccount", _amountAccount); } else { cm.Parameters.AddWithValue("@AmountAccount", System.DBNull.Value); }
            if (_amountCash != 0) { cm.Parameters.AddWithValue("@AmountCash", _amountCash); } else { cm.Parameters.AddWithValue("@AmountCash", System.DBNull.Value); }
            if (_amountCheck != 0) { cm.Parameters.AddWithValue("@AmountCheck", _amountCheck); } else { cm.Parameters.AddWithValue("@AmountCheck", System.DBNull.Value); }
            if (_amountCreditCard != 0) { cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard); } else { cm.Parameters.AddWithValue("@AmountCreditCard", System.DBNull.Value); }
            if (_checkNumber.Length > 0) { cm.Parameters.AddWithValue("@CheckNumber", _checkNumber); } else { cm.Parameters.AddWithValue("@CheckNumber", System.DBNull.Value); }
            if (_cCType != 0) { cm.Parameters.AddWithValue("@CCType", _cCType); } else { cm.Parameters.AddWithValue("@CCType", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            if (_salesman.Length > 0) { cm.Parameters.AddWithValue("@Salesman", _salesman); } else { cm.Parameters.AddWithValue("@Salesman", System.DBNull.Value); }
            if (_creditLimit != 0) { cm.Parameters.AddWithValue("@CreditLimit", _creditLimit); } else { cm.Parameters.AddWithValue("@CreditLimit", System.DBNull.Value); }
            if (_availableCredit != 0) { cm.Parameters.AddWithValue("@AvailableCredit", _availableCredit); } else { cm.Parameters.AddWithValue("@AvailableCredit", System.DBNull.Value); }
            if (_daysPastDue != 0) { cm.Parameters.AddWithValue("@DaysPastDue", _daysPastDue); } else { cm.Parameters.AddWithValue("@DaysPastDue", System.DBNull.Value); }
            if (_taxgroupId != 0) { cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId); } else { cm.Parameters.AddWithValue("@TaxGroup_ID", System.DBNull.Value); }
            if (_taxStatusId != 0) { cm.Parameters.AddWithValue("@TaxStatus_ID", _taxStatusId); } else { cm.Parameters.AddWithValue("@TaxStatus_ID", System.DBNull.Value); }
            if (_taxRate != 0) { cm.Parameters.AddWithValue("@TaxRate", _taxRate); } else { cm.Parameters.AddWithValue("@TaxRate", System.DBNull.Value); }
            if (_customerType != 0) { cm.Parameters.AddWithValue("@CustomerType", _customerType); } else { cm.Parameters.AddWithValue("@CustomerType", System.DBNull.Value); }
            // A payment type whose numeric value is 0 is sent as DBNull.
            if (_paymentType != 0) { cm.Parameters.AddWithValue("@PaymentType", _paymentType); } else { cm.Parameters.AddWithValue("@PaymentType", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);
            if (_amountTendered != 0) { cm.Parameters.AddWithValue("@AmountTendered", _amountTendered); } else { cm.Parameters.AddWithValue("@AmountTendered", System.DBNull.Value); }
            if (_amountChange != 0) { cm.Parameters.AddWithValue("@AmountChange", _amountChange); } else { cm.Parameters.AddWithValue("@AmountChange", System.DBNull.Value); }
            if (_taxableAmount != 0) { cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount); } else { cm.Parameters.AddWithValue("@TaxableAmount", System.DBNull.Value); }
            if (_nonTaxableAmount != 0) { cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount); } else { cm.Parameters.AddWithValue("@NonTaxableAmount", System.DBNull.Value); }
            if (_salesmanId != 0) { cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId); } else { cm.Parameters.AddWithValue("@Salesman_ID", System.DBNull.Value); }
            if (_amountContract != 0) { cm.Parameters.AddWithValue("@AmountContract", _amountContract); } else { cm.Parameters.AddWithValue("@AmountContract", System.DBNull.Value); }
            if (_amountDeposit != 0) { cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit); } else { cm.Parameters.AddWithValue("@AmountDeposit", System.DBNull.Value); }
            if (_amountOther != 0) { cm.Parameters.AddWithValue("@AmountOther", _amountOther); } else { cm.Parameters.AddWithValue("@AmountOther", System.DBNull.Value); }
            if (_contractRef.Length > 0) { cm.Parameters.AddWithValue("@ContractRef", _contractRef); } else { cm.Parameters.AddWithValue("@ContractRef", System.DBNull.Value); }
            if (_contractRefID != 0) { cm.Parameters.AddWithValue("@ContractRefID", _contractRefID); } else { cm.Parameters.AddWithValue("@ContractRefID", System.DBNull.Value); }
            if (_otherRef.Length > 0) { cm.Parameters.AddWithValue("@OtherRef", _otherRef); } else { cm.Parameters.AddWithValue("@OtherRef", System.DBNull.Value); }
            if (_otherRefID != 0) { cm.Parameters.AddWithValue("@OtherRefID", _otherRefID); } else { cm.Parameters.AddWithValue("@OtherRefID", System.DBNull.Value); }
            // Audit values are sent as held; on insert no fresh modified stamp is applied, unlike
            // ExecuteUpdate.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
            // Output parameter seeded with the current id (0 for a new document) and filled by the
            // procedure with the new key.
            cm.Parameters.AddWithValue("@NewPOSDocument_ID", _posdocumentId);
            cm.Parameters["@NewPOSDocument_ID"].Direction = ParameterDirection.Output;
            // Output parameter typed as Timestamp that returns the new row's stamp.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            if (_amountMfgCredit != 0) { cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit); } else { cm.Parameters.AddWithValue("@AmountMfgCredit", System.DBNull.Value); }
            if (_mfgCreditTypeId != 0) { cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeId); } else { cm.Parameters.AddWithValue("@MfgCreditTypeID", System.DBNull.Value); }
            if (_mfgCreditAccount.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount); } else { cm.Parameters.AddWithValue("@MfgCreditAccount", System.DBNull.Value); }
            if (_mfgCreditAuthorization.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization); } else { cm.Parameters.AddWithValue("@MfgCreditAuthorization", System.DBNull.Value); }
            if (_refID != 0) { cm.Parameters.AddWithValue("@RefID", _refID); } else { cm.Parameters.AddWithValue("@RefID", System.DBNull.Value); }
            if (_originalRefID != 0) { cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID); } else { cm.Parameters.AddWithValue("@OriginalRefID", System.DBNull.Value); }
            if (_farmPlanDBC.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC); } else { cm.Parameters.AddWithValue("@FarmPlanDBC", System.DBNull.Value); }
            if (_farmPlanCPN.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN); } else { cm.Parameters.AddWithValue("@FarmPlanCPN", System.DBNull.Value); }
            // The farm plan transaction GUID is always sent, never as null.
            cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            if (_mfgCreditTerms.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms); } else { cm.Parameters.AddWithValue("@MfgCreditTerms", System.DBNull.Value); }
            if (_mfgCreditApproved) { cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved); } else { cm.Parameters.AddWithValue("@MfgCreditApproved", System.DBNull.Value); }
            if (_farmPlanDBCDescription.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription); } else { cm.Parameters.AddWithValue("@FarmPlanDBCDescription", System.DBNull.Value); }
            if (_farmPlanCPNDescription.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription); } else { cm.Parameters.AddWithValue("@FarmPlanCPNDescription", System.DBNull.Value); }
            if (_bodsTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount); } else { cm.Parameters.AddWithValue("@BODSTaxableAmount", System.DBNull.Value); }
            if (_bodsNonTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount); } else { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", System.DBNull.Value); }
            if (_depositAppliedAmount != 0) { cm.Parameters.AddWithValue("@DepositAppliedAmount", _depositAppliedAmount); } else { cm.Parameters.AddWithValue("@DepositAppliedAmount", System.DBNull.Value); }
            if (_depositOriginalAmount != 0) { cm.Parameters.AddWithValue("@DepositOriginalAmount", _depositOriginalAmount); } else { cm.Parameters.AddWithValue("@DepositOriginalAmount", System.DBNull.Value); }
            if (_sourceDocumentNumber != 0) { cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber); } else { cm.Parameters.AddWithValue("@SourceDocumentNumber", System.DBNull.Value); }
            if (_sourceDocumentType != 0) { cm.Parameters.AddWithValue("@SourceDocumentType", _sourceDocumentType); } else { cm.Parameters.AddWithValue("@SourceDocumentType", System.DBNull.Value); }
            // The deposit id and the deposit and return flags are sent as is, false included.
            cm.Parameters.AddWithValue("@DepositID", _depositId);
            cm.Parameters.AddWithValue("@IsDeposit", _isDeposit);
            cm.Parameters.AddWithValue("@IsReturn", _isReturn);
            cm.Parameters.AddWithValue("SettledToGL", _settledToGL);
            // Wholegood Start
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodId);
            // The wholegood description and all twenty-five renameable fields are sent as is;
            // empty strings stay empty strings rather than DBNull.
            cm.Parameters.AddWithValue("@WholegoodDescription", _wholegoodDescription);
            cm.Parameters.AddWithValue("@RenameableField1", _renameableField1);
            cm.Parameters.AddWithValue("@RenameableField2", _renameableField2);
            cm.Parameters.AddWithValue("@RenameableField3", _renameableField3);
            cm.Parameters.AddWithValue("@RenameableField4", _renameableField4);
            cm.Parameters.AddWithValue("@RenameableField5", _renameableField5);
            cm.Parameters.AddWithValue("@RenameableField6", _renameableField6);
            cm.Parameters.AddWithValue("@RenameableField7", _renameableField7);
            cm.Parameters.AddWithValue("@RenameableField8", _renameableField8);
            cm.Parameters.AddWithValue("@RenameableField9", _renameableField9);
            cm.Parameters.AddWithValue("@RenameableField10", _renameableField10);
            cm.Parameters.AddWithValue("@RenameableField11", _renameableField11);
            cm.Parameters.AddWithValue("@RenameableField12", _renameableField12);
            cm.Parameters.AddWithValue("@RenameableField13", _renameableField13);
            cm.Parameters.AddWithValue("@RenameableField14", _renameableField14);
            cm.Parameters.AddWithValue("@RenameableField15", _renameableField15);
            cm.Parameters.AddWithValue("@RenameableField16", _renameableField16);
            cm.Parameters.AddWithValue("@RenameableField17", _renameableField17);
            cm.Parameters.AddWithValue("@RenameableField18", _renameableField18);
            cm.Parameters.AddWithValue("@RenameableField19", _renameableField19);
            cm.Parameters.AddWithValue("@RenameableField20", _renameableField20);
            cm.Parameters.AddWithValue("@RenameableField21", _renameableField21);
            cm.Parameters.AddWithValue("@RenameableField22", _renameableField22);
            cm.Parameters.AddWithValue("@RenameableField23", _renameableField23);
            cm.Parameters.AddWithValue("@RenameableField24", _renameableField24);
            cm.Parameters.AddWithValue("@RenameableField25", _renameableField25);
            // Wholegood End
        }

        /// <summary>
        /// Skips a clean document. The header is written only when its own fields changed; the
        /// lines and delete log are saved whenever the combined IsDirty is true.
        /// </summary>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;

            // base.IsDirty ignores the lines, so a change to lines alone skips the header update.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        /// <summary>
        /// Stamps the current user and time, runs UpdatePOSDocument and keeps the returned
        /// row-version stamp.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            // The stamp is applied before the parameters are built so the saved row carries it.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePOSDocument";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The returned stamp replaces the old one, so the next update sends the current
                // value.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Same values and null rules as the insert, plus the key and the current stamp;
        /// _documentID is sent as stored and the parent is not read here.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            if (_invoiceNumber != 0) { cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber); } else { cm.Parameters.AddWithValue("@InvoiceNumber", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            if (_customerAddress1.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1); } else { cm.Parameters.AddWithValue("@CustomerAddress1", System.DBNull.Value); }
            if (_customerAddress2.Length > 0) { cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2); } else { cm.Parameters.AddWithValue("@CustomerAddress2", System.DBNull.Value); }
            if (_customerCity.Length > 0) { cm.Parameters.AddWithValue("@CustomerCity", _customerCity); } else { cm.Parameters.AddWithValue("@CustomerCity", System.DBNull.Value); }
            if (_customerState.Length > 0) { cm.Parameters.AddWithValue("@CustomerState", _customerState); } else { cm.Parameters.AddWithValue("@CustomerState", System.DBNull.Value); }
            if (_customerZip.Length > 0) { cm.Parameters.AddWithValue("@CustomerZip", _customerZip); } else { cm.Parameters.AddWithValue("@CustomerZip", System.DBNull.Value); }
            if (_customerContact.Length > 0) { cm.Parameters.AddWithValue("@CustomerContact", _customerContact); } else { cm.Parameters.AddWithValue("@CustomerContact", System.DBNull.Value); }
            if (_shipTo) { cm.Parameters.AddWithValue("@ShipTo", _shipTo); } else { cm.Parameters.AddWithValue("@ShipTo", System.DBNull.Value); }
            if (_shipAttention.Length > 0) { cm.Parameters.AddWithValue("@ShipAttention", _shipAttention); } else { cm.Parameters.AddWithValue("@ShipAttention", System.DBNull.Value); }
            if (_shipAddress1.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1); } else { cm.Parameters.AddWithValue("@ShipAddress1", System.DBNull.Value); }
            if (_shipAddress2.Length > 0) { cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2); } else { cm.Parameters.AddWithValue("@ShipAddress2", System.DBNull.Value); }
            if (_shipCity.Length > 0) { cm.Parameters.AddWithValue("@ShipCity", _shipCity); } else { cm.Parameters.AddWithValue("@ShipCity", System.DBNull.Value); }
            if (_shipState.Length > 0) { cm.Parameters.AddWithValue("@ShipState", _shipState); } else { cm.Parameters.AddWithValue("@ShipState", System.DBNull.Value); }
            if (_shipZip.Length > 0) { cm.Parameters.AddWithValue("@ShipZip", _shipZip); } else { cm.Parameters.AddWithValue("@ShipZip", System.DBNull.Value); }
            if (_shippingMethod != 0) { cm.Parameters.AddWithValue("@ShippingMethod", _shippingMethod); } else { cm.Parameters.AddWithValue("@ShippingMethod", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            if (_paymenttermsId != 0) { cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId); } else { cm.Parameters.AddWithValue("@PaymentTerms_ID", System.DBNull.Value); }
            if (_pricelevelId != 0) { cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId); } else { cm.Parameters.AddWithValue("@PriceLevel_ID", System.DBNull.Value); }
            if (_customerPO.Length > 0) { cm.Parameters.AddWithValue("@CustomerPO", _customerPO); } else { cm.Parameters.AddWithValue("@CustomerPO", System.DBNull.Value); }

            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);
            if (_memo.Length > 0) { cm.Parameters.AddWithValue("@Memo", _memo); } else { cm.Parameters.AddWithValue("@Memo", System.DBNull.Value); }
            if (_printedmemo.Length > 0) { cm.Parameters.AddWithValue("@PrintedMemo", _printedmemo); } else { cm.Parameters.AddWithValue("@PrintedMemo", System.DBNull.Value); }
            if (_amountAccount != 0) { cm.Parameters.AddWithValue("@AmountAccount", _amountAccount); } else { cm.Parameters.AddWithValue("@AmountAccount", System.DBNull.Value); }
            if (_amountCash != 0) { cm.Parameters.AddWithValue("@AmountCash", _amountCash); } else { cm.Parameters.AddWithValue("@AmountCash", System.DBNull.Value); }
            if (_amountCheck != 0) { cm.Parameters.AddWithValue("@AmountCheck", _amountCheck); } else { cm.Parameters.AddWithValue("@AmountCheck", System.DBNull.Value); }
            if (_amountCreditCard != 0) { cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard); } else { cm.Parameters.AddWithValue("@AmountCreditCard", System.DBNull.Value); }
            if (_checkNumber.Length > 0) { cm.Parameters.AddWithValue("@CheckNumber", _checkNumber); } else { cm.Parameters.AddWithValue("@CheckNumber", System.DBNull.Value); }
            if (_cCType != 0) { cm.Parameters.AddWithValue("@CCType", _cCType); } else { cm.Parameters.AddWithValue("@CCType", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            if (_salesman.Length > 0) { cm.Parameters.AddWithValue("@Salesman", _salesman); } else { cm.Parameters.AddWithValue("@Salesman", System.DBNull.Value); }
            if (_creditLimit != 0) { cm.Parameters.AddWithValue("@CreditLimit", _creditLimit); } else { cm.Parameters.AddWithValue("@CreditLimit", System.DBNull.Value); }
            if (_availableCredit != 0) { cm.Parameters.AddWithValue("@AvailableCredit", _availableCredit); } else { cm.Parameters.AddWithValue("@AvailableCredit", System.DBNull.Value); }
            if (_daysPastDue != 0) { cm.Parameters.AddWithValue("@DaysPastDue", _daysPastDue); } else { cm.Parameters.AddWithValue("@DaysPastDue", System.DBNull.Value); }
            if (_taxStatusId != 0) { cm.Parameters.AddWithValue("@TaxStatus_ID", _taxStatusId); } else { cm.Parameters.AddWithValue("@TaxStatus_ID", System.DBNull.Value); }
            if (_taxgroupId != 0) { cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId); } else { cm.Parameters.AddWithValue("@TaxGroup_ID", System.DBNull.Value); }
            if (_taxRate != 0) { cm.Parameters.AddWithValue("@TaxRate", _taxRate); } else { cm.Parameters.AddWithValue("@TaxRate", System.DBNull.Value); }
            if (_customerType != 0) { cm.Parameters.AddWithValue("@CustomerType", _customerType); } else { cm.Parameters.AddWithValue("@CustomerType", System.DBNull.Value); }
            if (_paymentType != 0) { cm.Parameters.AddWithValue("@PaymentType", _paymentType); } else { cm.Parameters.AddWithValue("@PaymentType", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);
            if (_amountTendered != 0) { cm.Parameters.AddWithValue("@AmountTendered", _amountTendered); } else { cm.Parameters.AddWithValue("@AmountTendered", System.DBNull.Value); }
            if (_amountChange != 0) { cm.Parameters.AddWithValue("@AmountChange", _amountChange); } else { cm.Parameters.AddWithValue("@AmountChange", System.DBNull.Value); }
            if (_taxableAmount != 0) { cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount); } else { cm.Parameters.AddWithValue("@TaxableAmount", System.DBNull.Value); }
            if (_nonTaxableAmount != 0) { cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount); } else { cm.Parameters.AddWithValue("@NonTaxableAmount", System.DBNull.Value); }
            if (_salesmanId != 0) { cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId); } else { cm.Parameters.AddWithValue("@Salesman_ID", System.DBNull.Value); }
            if (_amountContract != 0) { cm.Parameters.AddWithValue("@AmountContract", _amountContract); } else { cm.Parameters.AddWithValue("@AmountContract", System.DBNull.Value); }
            if (_amountDeposit != 0) { cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit); } else { cm.Parameters.AddWithValue("@AmountDeposit", System.DBNull.Value); }
            if (_amountOther != 0) { cm.Parameters.AddWithValue("@AmountOther", _amountOther); } else { cm.Parameters.AddWithValue("@AmountOther", System.DBNull.Value); }
            if (_contractRef.Length > 0) { cm.Parameters.AddWithValue("@ContractRef", _contractRef); } else { cm.Parameters.AddWithValue("@ContractRef", System.DBNull.Value); }
            if (_contractRefID != 0) { cm.Parameters.AddWithValue("@ContractRefID", _contractRefID); } else { cm.Parameters.AddWithValue("@ContractRefID", System.DBNull.Value); }
            if (_otherRef.Length > 0) { cm.Parameters.AddWithValue("@OtherRef", _otherRef); } else { cm.Parameters.AddWithValue("@OtherRef", System.DBNull.Value); }
            if (_otherRefID != 0) { cm.Parameters.AddWithValue("@OtherRefID", _otherRefID); } else { cm.Parameters.AddWithValue("@OtherRefID", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
            // The stamp held from the last fetch or save goes in as a Timestamp input, and the
            // procedure's new stamp comes back through @NewCheckStamp.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            if (_amountMfgCredit != 0) { cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit); } else { cm.Parameters.AddWithValue("@AmountMfgCredit", System.DBNull.Value); }
            if (_mfgCreditTypeId != 0) { cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeId); } else { cm.Parameters.AddWithValue("@MfgCreditTypeID", System.DBNull.Value); }
            if (_mfgCreditAccount.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount); } else { cm.Parameters.AddWithValue("@MfgCreditAccount", System.DBNull.Value); }
            if (_mfgCreditAuthorization.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization); } else { cm.Parameters.AddWithValue("@MfgCreditAuthorization", System.DBNull.Value); }
            if (_refID != 0) { cm.Parameters.AddWithValue("@RefID", _refID); } else { cm.Parameters.AddWithValue("@RefID", System.DBNull.Value); }
            if (_originalRefID != 0) { cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID); } else { cm.Parameters.AddWithValue("@OriginalRefID", System.DBNull.Value); }
            if (_farmPlanDBC.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC); } else { cm.Parameters.AddWithValue("@FarmPlanDBC", System.DBNull.Value); }
            if (_farmPlanCPN.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN); } else { cm.Parameters.AddWithValue("@FarmPlanCPN", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            if (_mfgCreditTerms.Length > 0) { cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms); } else { cm.Parameters.AddWithValue("@MfgCreditTerms", System.DBNull.Value); }
            if (_mfgCreditApproved) { cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved); } else { cm.Parameters.AddWithValue("@MfgCreditApproved", System.DBNull.Value); }
            if (_farmPlanDBCDescription.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription); } else { cm.Parameters.AddWithValue("@FarmPlanDBCDescription", System.DBNull.Value); }
            if (_farmPlanCPNDescription.Length > 0) { cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription); } else { cm.Parameters.AddWithValue("@FarmPlanCPNDescription", System.DBNull.Value); }
            if (_bodsTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount); } else { cm.Parameters.AddWithValue("@BODSTaxableAmount", System.DBNull.Value); }
            if (_bodsNonTaxableAmount != 0) { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount); } else { cm.Parameters.AddWithValue("@BODSNonTaxableAmount", System.DBNull.Value); }
            if (_depositAppliedAmount != 0) { cm.Parameters.AddWithValue("@DepositAppliedAmount", _depositAppliedAmount); } else { cm.Parameters.AddWithValue("@DepositAppliedAmount", System.DBNull.Value); }
            if (_depositOriginalAmount != 0) { cm.Parameters.AddWithValue("@DepositOriginalAmount", _depositOriginalAmount); } else { cm.Parameters.AddWithValue("@DepositOriginalAmount", System.DBNull.Value); }
            if (_sourceDocumentNumber != 0) { cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber); } else { cm.Parameters.AddWithValue("@SourceDocumentNumber", System.DBNull.Value); }
            if (_sourceDocumentType != 0) { cm.Parameters.AddWithValue("@SourceDocumentType", _sourceDocumentType); } else { cm.Parameters.AddWithValue("@SourceDocumentType", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@DepositID", _depositId);
            cm.Parameters.AddWithValue("@IsDeposit", _isDeposit);
            cm.Parameters.AddWithValue("@IsReturn", _isReturn);
            cm.Parameters.AddWithValue("@SettledToGL", _settledToGL);
            // Wholegood Start
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodId);
            cm.Parameters.AddWithValue("@WholegoodDescription", _wholegoodDescription);
            cm.Parameters.AddWithValue("@RenameableField1", _renameableField1);
            cm.Parameters.AddWithValue("@RenameableField2", _renameableField2);
            cm.Parameters.AddWithValue("@RenameableField3", _renameableField3);
            cm.Parameters.AddWithValue("@RenameableField4", _renameableField4);
            cm.Parameters.AddWithValue("@RenameableField5", _renameableField5);
            cm.Parameters.AddWithValue("@RenameableField6", _renameableField6);
            cm.Parameters.AddWithValue("@RenameableField7", _renameableField7);
            cm.Parameters.AddWithValue("@RenameableField8", _renameableField8);
            cm.Parameters.AddWithValue("@RenameableField9", _renameableField9);
            cm.Parameters.AddWithValue("@RenameableField10", _renameableField10);
            cm.Parameters.AddWithValue("@RenameableField11", _renameableField11);
            cm.Parameters.AddWithValue("@RenameableField12", _renameableField12);
            cm.Parameters.AddWithValue("@RenameableField13", _renameableField13);
            cm.Parameters.AddWithValue("@RenameableField14", _renameableField14);
            cm.Parameters.AddWithValue("@RenameableField15", _renameableField15);
            cm.Parameters.AddWithValue("@RenameableField16", _renameableField16);
            cm.Parameters.AddWithValue("@RenameableField17", _renameableField17);
            cm.Parameters.AddWithValue("@RenameableField18", _renameableField18);
            cm.Parameters.AddWithValue("@RenameableField19", _renameableField19);
            cm.Parameters.AddWithValue("@RenameableField20", _renameableField20);
            cm.Parameters.AddWithValue("@RenameableField21", _renameableField21);
            cm.Parameters.AddWithValue("@RenameableField22", _renameableField22);
            cm.Parameters.AddWithValue("@RenameableField23", _renameableField23);
            cm.Parameters.AddWithValue("@RenameableField24", _renameableField24);
            cm.Parameters.AddWithValue("@RenameableField25", _renameableField25);
            // Wholegood End
        }

        /// <summary>
        /// Lines are saved before the delete log, both with this document as their parent.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            _details.Update(tr, this);
            _deletedLines.Update(tr, this);
        }

        /// <summary>
        /// A clean document, or one never inserted, is not deleted in the database. After a delete
        /// the object is marked new, so saving it again would insert it.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
                return;

            if (IsNew)
                return;

            ExecuteDelete(tr);
            MarkNew();
        }

        /// <summary>
        /// Runs DeletePOSDocument with only the document's key.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePOSDocument";
                cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
        /// <summary>
        /// Turns the document into an unsaved one that keeps its amounts and references: only the
        /// id and status are reset, and each line is made new for the current document type.
        /// </summary>
        public void MakeNew()
        {
            MarkNew();
            _posdocumentId = 0;
            _invoiceStatus = POSMaster.POSStatus.eOpen;
            foreach (POSDocumentDetail detail in _details)
            {
                detail.MakeNew(this.DocumentType);
            }
        }
        /// <summary>
        /// Turns the document into a new, editable copy: settlement amounts, payment references and
        /// manufacturer and farm plan credit data are cleared, new deposit and farm plan GUIDs are
        /// assigned, dates and numbers reset, and each line is copied as new.
        /// </summary>
        public void CopyNew()
        {
            MarkNew();
            // Clears the read-only flag a fetched invoice carries; status is also set to open,
            // which ReadOnly checks as well.
            _readOnly = false;
            _posdocumentId = 0;
            AmountAccount = 0;
            AmountCash = 0;
            AmountChange = 0;
            AmountCheck = 0;
            AmountContract = 0;
            AmountCreditCard = 0;
            AmountDeposit = 0;
            AmountMfgCredit = 0;
            AmountOther = 0;
            AmountTendered = 0;
            AuthorizationNumber = "";
            CCType = 0;
            CheckNumber = "";
            ContractRef = "";
            ContractRefID = 0;
            CPN = "";
            CreditCardRef = "";
            CreditCardDescription = "";
            DBC = "";
            DepositAppliedAmount = 0;
            // New GUIDs keep the copy from sharing deposit and farm plan transaction ids with its
            // source.
            DepositId = System.Guid.NewGuid();
            DepositOriginalAmount = 0;
            FarmPlanCPN = "";
            FarmPlanCPNDescription = "";
            FarmPlanDBC = "";
            FarmPlanDBCDescription = "";
            FarmplantransactionId = System.Guid.NewGuid();
            // The copy is dated today and has no invoice number; 0 is saved as DBNull.
            InvoiceDate = System.DateTime.Today;
            InvoiceNumber = 0;
            _invoiceStatus = POSMaster.POSStatus.eOpen;
            IsDeposit = false;
            IsReturn = false;
            Memo = "";
            PrintedMemo = "";
            ManualProcessMfgCredit = false;
            MfgCreditAccount = "";
            MfgCreditApproved = false;
            MfgCreditAuthorization = "";
            MfgCreditData = "";
            MfgCreditTerms = "";
            MfgCreditTypeId = 0;
            OriginalRefID = 0;
            OtherRef = "";
            OtherRefID = 0;
            // A copy defaults to cash payment and to an estimate as its source type, with source
            // number 0.
            PaymentType = POSMaster.POSPaymentType.eCash;
            PaymentTermsDescription = "";
            POSDocumentStatus = POSMaster.POSStatus.eOpen;
            RefID = 0;
            SourceDocumentNumber = 0;
            SourceDocumentType = POSMaster.POSDocumentType.eEstimate;
            AccountNumber = "";
            Amount = 0;
            // Each line is copied for the current document type, read after the header fields
            // above have been reset.
            foreach (POSDocumentDetail detail in _details)
            {
                detail.CopyNew(this.DocumentType);
            }
        }
        #region Create Line Items
        /// <summary>
        /// Returns null for every argument, so each AddLineItem caller goes on to create a new line
        /// rather than merging into an existing one.
        /// </summary>
        private POSDocumentDetail GetDetailByItem(POSMaster.POSLineType linetype, int itemid, Guid linkid)
        {
            return null;
        }

        /// <summary>
        /// Refreshes an existing line from a part and the customer's parts discount without
        /// touching its quantity, link or back-order contact.
        /// </summary>
        public POSDocumentDetail UpdateLineItemPart(POSDocumentDetail newdetail, Customer customer, ProductItem part, int inventoryaccountid)
        {
            // since part may be used more than once, set priceLevelId here since property is read only
            part.CustomerPriceLevel = _pricelevelId;
            newdetail.TaxStatusId = part.TaxStatus;
            newdetail.Discount = customer.LDiscountPartsCounter;
            newdetail.UpdatePartInformation(part, false, inventoryaccountid);
            // A weight that Convert.ToDecimal cannot convert gives 0 instead of an exception.
            try
            {
                newdetail.ItemWeight = Convert.ToDecimal(part.Weight);
            }
            catch
            {
                newdetail.ItemWeight = 0;
            }
            newdetail.SkuNumber = part.Sku;
            newdetail.UPC = part.Upc;
            newdetail.ManufactureName = part.OemVendorName;
            newdetail.UnitOfMeasure = part.PricingUoM;
            newdetail.PricingUnitOfMeasure = part.PurchaseUoM;
            newdetail.PartSource = part.PriceBook;
            newdetail.VendorDirectCode = part.IXRAREXDirectPart;
            // The original price is captured after UpdatePartInformation, so it is the price that
            // call produced.
            newdetail.OriginalPrice = newdetail.Price;
            newdetail.NumberOfUnitsInCost = part.NumOfUnitsInCost;
            newdetail.Lic_TypeId = part.LicTypeId;
            newdetail.IsSerialized = part.Serialized;
            newdetail.ReturnIndicator = part.ReturnIndicator;

            return newdetail;
        }

        /// <summary>
        /// Adds a part line: sets the part's price level, then fills a new line with location, tax,
        /// the customer's discount, part data, quantity and the customer's primary contact for back
        /// orders.
        /// </summary>
        public POSDocumentDetail AddLineItemPart(Customer customer, ProductItem part, decimal quantity, int taxgroupid, int inventoryaccountid)
        {
            // since part may be used more than once, set priceLevelId here since property is read only
            part.CustomerPriceLevel = _pricelevelId;
            // A found line would just have its quantity raised; GetDetailByItem returns null, so
            // the method continues to add a new line.
            POSDocumentDetail retvalue = GetDetailByItem(POSMaster.POSLineType.eItem, part.ProductdetailId, Guid.Empty);
            if (retvalue != null)
            {
                retvalue.Quantity += quantity;
                return retvalue;
            }

            // The line is added to Details here; the new LinkID set just after is the key that
            // core charges and misc lines can share, and RemoveLineItem removes every line with
            // it.
            retvalue = this.Details.AddNew();

            //Wholegood Start
            retvalue.DocumentType = this.DocumentType;
            //Wholegood End
            
           retvalue.LinkID = System.Guid.NewGuid();
            retvalue.LocationId = _locationId;
            retvalue.TaxStatusId = part.TaxStatus;
            retvalue.TaxGroupId = taxgroupid;
            retvalue.LineType = POSMaster.POSLineType.eItem;
            retvalue.Discount = customer.LDiscountPartsCounter;
            // Quantity is set after the part information is applied to the line.
            retvalue.SetPartInformation(part, POSMaster.POSLineType.eItem, false, inventoryaccountid);
            retvalue.Quantity = quantity;
            try
            {
                retvalue.ItemWeight = Convert.ToDecimal(part.Weight);
            }
            catch
            {
                retvalue.ItemWeight = 0;
            }
            retvalue.SkuNumber = part.Sku;
            retvalue.UPC = part.Upc;
            retvalue.ManufactureName = part.OemVendorName;
            retvalue.UnitOfMeasure = part.PricingUoM;
            retvalue.PricingUnitOfMeasure = part.PurchaseUoM;
            retvalue.PartSource = part.PriceBook;
            retvalue.VendorDirectCode = part.IXRAREXDirectPart;
            // The back-order contact and phone come from the customer's primary contact;
            // ProcessCustomerChange clears them again if the customer changes.
            retvalue.BackOrderContact = customer.PrimarycontactName;
            retvalue.BackOrderPhone = customer.PrimarycontactPhonenumber;
            retvalue.OriginalPrice = retvalue.Price;
            retvalue.NumberOfUnitsInCost = part.NumOfUnitsInCost;
            retvalue.Lic_TypeId = part.LicTypeId;
            retvalue.IsSerialized = part.Serialized;
            retvalue.ReturnIndicator = part.ReturnIndicator;
            return retvalue;
        }


        /// <summary>
        /// Refreshes a core charge line from its core item and core days without changing quantity
        /// or link.
        /// </summary>
        public POSDocumentDetail UpdateLineItemCoreCharge(POSDocumentDetail newdetail, ProductItem core, int inventoryaccountid, int coredays)
        {
            newdetail.TaxStatusId = core.TaxStatus;
            newdetail.UpdatePartInformation(core, true, inventoryaccountid);
            newdetail.CoreDays = coredays;
            newdetail.OriginalPrice = newdetail.Price;

            return newdetail;
        }

        /// <summary>
        /// Adds a core charge that shares linkid with its part line, so removing that part line
        /// also removes the charge.
        /// </summary>
        public POSDocumentDetail AddLineItemCoreCharge(ProductItem core, decimal quantity, Guid linkid, int taxgroupid, int inventoryaccountid, int coredays)
        {
            POSDocumentDetail retvalue = GetDetailByItem(POSMaster.POSLineType.eCoreCharge, core.ProductdetailId, linkid);
            if (retvalue != null)
            {
                return retvalue;
            }

            retvalue = Details.AddNew();
            //Wholegood Start
            retvalue.DocumentType = this.DocumentType;
            //Wholegood End
            retvalue.LocationId = _locationId;
            retvalue.LineType = POSMaster.POSLineType.eCoreCharge;
            retvalue.TaxStatusId = core.TaxStatus;
            retvalue.TaxGroupId = taxgroupid;
            retvalue.LinkID = linkid;
            retvalue.SetPartInformation(core, POSMaster.POSLineType.eCoreCharge, true, inventoryaccountid);
            retvalue.Quantity = quantity;
            retvalue.CoreDays = coredays;
            retvalue.OriginalPrice = retvalue.Price;
            return retvalue;
        }


        /// <summary>
        /// Adds a core return from a grouping, taking the line's link from the group's first link
        /// id, so the group must hold at least one.
        /// </summary>
        public POSDocumentDetail AddLineItemCoreReturn(CoreGrouping group, int taxgroupid)
        {
            POSDocumentDetail retvalue = Details.AddNew();
            //Wholegood Start
            retvalue.DocumentType = this.DocumentType;
            //Wholegood End
            retvalue.LocationId = _locationId;
            retvalue.LinkID = (Guid)group.LinkIDs[0];
            // A tax status of 0 means none was given, and the line defaults to taxable.
            if (group.TaxStatusId == 0)
            {
                retvalue.TaxStatusId = (int)Common.TaxType.Taxable;
            }
            else
            {
                retvalue.TaxStatusId = group.TaxStatusId;
            }
            retvalue.TaxGroupId = taxgroupid;
            retvalue.LineType = POSMaster.POSLineType.eCoreReturn;
            retvalue.SetCoreInfomation(group);
            retvalue.Quantity = group.Quantity;
            retvalue.ItemID = group.ProductId;
            retvalue.OriginalPrice = retvalue.Price;
            return retvalue;
        }

        /// <summary>
        /// Adds a core return for one core product with the caller's link id; a missing tax status
        /// again defaults to taxable.
        /// </summary>
        public POSDocumentDetail AddLineItemCoreReturn(ProductCore corereturn, decimal quantity, Guid linkid, int taxgroupid)
        {
            POSDocumentDetail retvalue = GetDetailByItem(POSMaster.POSLineType.eCoreReturn, corereturn.DatabaseId, Guid.Empty);
            if (retvalue != null)
            {
                return retvalue;
            }

            retvalue = this.Details.AddNew();
            //Wholegood Start
            retvalue.DocumentType = this.DocumentType;
            //Wholegood End
            retvalue.LocationId = _locationId;
            retvalue.LinkID = linkid;
            if (corereturn.TaxStatusId == 0)
            {
                retvalue.TaxStatusId = (int)Common.TaxType.Taxable;
            }
            else
            {
                retvalue.TaxStatusId = corereturn.TaxStatusId;
            }
            retvalue.TaxGroupId = taxgroupid;
            retvalue.LineType = POSMaster.POSLineType.eCoreReturn;
            retvalue.SetCoreInfomation(corereturn);
            retvalue.Quantity = quantity;
            retvalue.ItemID = corereturn.DatabaseId;
            retvalue.OriginalPrice = retvalue.Price;
            return retvalue;
        }

        /// <summary>
        /// Reprices an existing misc line. Outside parts and outside labor lose their link and keep
        /// their price; percentage fees are recalculated; fixed fees are set only when the fixed
        /// amount is nonzero.
        /// </summary>
        public POSDocumentDetail UpdateLineItemMisc(POSDocumentDetail newdetail, Customer customer, FeesAndCharge misc, decimal partprice)
        {
            if (misc.Description == "Outside Parts" || misc.Description == "Outside Labor")
            {
                newdetail.LinkID = System.Guid.Empty;
            }
            else if (misc.Percentage > 0)
            {
                // Example: a 0.10 percentage on a part price of 250 gives 25. A minimum of 30
                // raises it to 30, a maximum of 20 lowers it to 20, and a limit of 0 is ignored.
                decimal amount = misc.Percentage * partprice;
                if ((amount < (decimal)misc.MinimumAmount) & misc.MinimumAmount != 0)
                {
                    newdetail.Price = (decimal)misc.MinimumAmount;
                }
                else if ((amount > (decimal)misc.MaximumAmount) & misc.MaximumAmount != 0)
                {
                    newdetail.Price = (decimal)misc.MaximumAmount;
                }
                else
                {
                    newdetail.Price = amount;
                }
            }
            else if (misc.FixedAmount != 0)
            {
                newdetail.Price = misc.FixedAmount;
            }

            // Fee tax codes: "A" exempt, "N" non-taxable, "T" taxable; any other code takes the
            // customer's tax status.
            switch (misc.TaxType)
            {
                case "A":
                    newdetail.TaxStatusId = (int)Common.TaxType.Exempt;
                    break;
                case "N":
                    newdetail.TaxStatusId = (int)Common.TaxType.NonTaxable;
                    break;
                case "T":
                    newdetail.TaxStatusId = (int)Common.TaxType.Taxable;
                    break;
                default:
                    newdetail.TaxStatusId = customer.CTaxStatusId;
                    break;
            }

            newdetail.SetMiscInformation(misc);
            // The stored list price is taken after SetMiscInformation, so it records the price the
            // line ends with.
            newdetail.StoredListPrice = newdetail.Price;
            newdetail.ProductCode = misc.Code;
            return newdetail;
        }

        /// <summary>
        /// Adds a fee line. An existing linked match would be returned as is and an existing
        /// unlinked one would gain quantity, but GetDetailByItem returns null, so a new line is
        /// always built. skipCalculation makes partprice the fee amount itself instead of a base
        /// for the percentage.
        /// </summary>
        public POSDocumentDetail AddLineItemMisc(Customer customer, FeesAndCharge misc, decimal quantity, Guid linkid, int taxgroupid, decimal partprice, bool skipCalculation = false)
        {
            POSDocumentDetail retvalue = GetDetailByItem(POSMaster.POSLineType.eMisc, misc.FeeChargeId, linkid);
            if (retvalue != null && retvalue.LinkID != Guid.Empty)
            {
                return retvalue;
            }
            if (retvalue != null && (misc.Description != "Outside Parts" && misc.Description != "Outside Labor"))
            {
                retvalue.Quantity += quantity;
                return retvalue;
            }

            retvalue = Details.AddNew();
            //Wholegood Start
            retvalue.DocumentType = this.DocumentType;
            //Wholegood End
            if (misc.Description == "Outside Parts" || misc.Description == "Outside Labor")
            {
                // Outside parts and outside labor are left unlinked, so they survive removal of a
                // part line, and no price is computed for them here.
                retvalue.LinkID = System.Guid.Empty;
            }
            else
            {
                retvalue.LinkID = linkid;
                // Percentage fee: the price is the percentage of partprice, held within any
                // nonzero minimum and maximum.
                if (misc.Percentage > 0 && !skipCalculation)
                {
                    decimal amount = misc.Percentage * partprice;
                    if ((amount < (decimal)misc.MinimumAmount) && misc.MinimumAmount != 0)
                    {
                        retvalue.Price = (decimal)misc.MinimumAmount;
                    }
                    else if ((amount > (decimal)misc.MaximumAmount) && misc.MaximumAmount != 0)
                    {
                        retvalue.Price = (decimal)misc.MaximumAmount;
                    }
                    else
                    {
                        retvalue.Price = amount;
                    }
                }
                else if (misc.Percentage > 0 && skipCalculation)
                {
                    // With skipCalculation the given amount is used directly and only clamped.
                    // Example: partprice 18 with a minimum of 20 gives 20.
                    decimal amount = partprice;
                    if ((amount < (decimal)misc.MinimumAmount) && misc.MinimumAmount != 0)
                    {
                        retvalue.Price = (decimal)misc.MinimumAmount;
                    }
                    else if ((amount > (decimal)misc.MaximumAmount) && misc.MaximumAmount != 0)
                    {
                        retvalue.Price = (decimal)misc.MaximumAmount;
                    }
                    else
                    {
                        retvalue.Price = amount;
                    }
                }
                else
                {
                    // A fee with no percentage takes its fixed amount, even when that amount is 0.
                    retvalue.Price = misc.FixedAmount;
                }
            }
            retvalue.LocationId = _locationId;
            retvalue.LineType = POSMaster.POSLineType.eMisc;
            switch (misc.TaxType)
            {
                case "A":
                    retvalue.TaxStatusId = (int)Common.TaxType.Exempt;
                    break;
                case "N":
                    retvalue.TaxStatusId = (int)Common.TaxType.NonTaxable;
                    break;
                case "T":
                    retvalue.TaxStatusId = (int)Common.TaxType.Taxable;
                    break;
                default:
                    retvalue.TaxStatusId = customer.CTaxStatusId;
                    break;
            }
            retvalue.TaxGroupId = taxgroupid;
            retvalue.SetMiscInformation(misc);
            retvalue.Quantity = quantity;
            // The fee's id becomes the line's item id, and its code the product code below.
            retvalue.ItemID = misc.FeeChargeId;
            retvalue.StoredListPrice = retvalue.Price;
            retvalue.ProductCode = misc.Code;
            return retvalue;
        }

        #endregion Create Line Items

        #region Remove Line Items

        /// <summary>
        /// Records a removed line in DeletedLines with the given reason and memo.
        /// </summary>
        private void AddLineItemToDeleted(POSDocumentDetail detail, int reasonid, string memo)
        {
            ServiceDocumentDetailDelete deleted = this.DeletedLines.AddNew();
            deleted.Description = detail.Description;
            deleted.ItemId = detail.ItemID;
            // The line type is converted by its numeric value into the service enum, so the two
            // enums must use matching numbers.
            deleted.LineType = (ServiceMaster.eLineType)detail.LineType;
            deleted.ItemNumber = detail.ItemNumber;
            deleted.Price = detail.Price;
            deleted.Quantity = detail.Quantity;
            deleted.DeletedReason = reasonid;
            deleted.Memo = memo;
            // Every logged removal is marked as an invoice in the delete log, whatever this
            // document's type.
            deleted.DocumentType = ServiceMaster.eDocumentType.eInvoice;
        }

        /// <summary>
        /// Removes and logs every line sharing the link id, including the part line itself if it is
        /// still present.
        /// </summary>
        public void RemoveLinkID(Guid linkid)
        {
            ArrayList deleted = new ArrayList();
            foreach (POSDocumentDetail row in _details)
            {
                if (row.LinkID == linkid)
                {
                    deleted.Add(row);
                }
            }
            // Lines are collected first and removed in a second loop so the collection is not
            // changed while it is being enumerated.
            foreach (POSDocumentDetail row in deleted)
            {
                AddLineItemToDeleted(row, 0, "");
                _details.Remove(row);
            }
        }

        /// <summary>
        /// Removes one line unless it is read-only, logs it, and for a part line also removes the
        /// lines linked to it.
        /// </summary>
        public void RemoveLineItem(POSDocumentDetail detail)
        {
            // Read-only lines are left alone with nothing logged.
            if (detail.ReadOnly == false)
            {
                _details.Remove(detail);
            }
            else
            {
                return;
            }
            // Logged after removal with reason 0 and an empty memo.
            AddLineItemToDeleted(detail, 0, "");

            // The part line is already gone, so RemoveLinkID finds only its linked lines and the
            // part is not logged twice.
            if (detail.LineType == POSMaster.POSLineType.eItem)
            {
                RemoveLinkID(detail.LinkID);
            }
        }

        #endregion Remove Line Items

        #region Validation Rules

        /// <summary>
        /// Registers the price-level and shipping rules; the shipping ones apply only while ShipTo
        /// is true.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule(LookupRequired, new Csla.Validation.RuleArgs("PricelevelId", "Price Level"));
            ValidationRules.AddRule(ShipAddressRequired, new Csla.Validation.RuleArgs("ShipAddress1", "Shipping Address 1"));
            ValidationRules.AddRule(ShipAddressRequired, new Csla.Validation.RuleArgs("ShipCity", "Shipping City"));
            ValidationRules.AddRule(ShipAddressRequired, new Csla.Validation.RuleArgs("ShipState", "Shipping State"));
            ValidationRules.AddRule(ShipAddressRequired, new Csla.Validation.RuleArgs("ShipZip", "Shipping Zip"));
            ValidationRules.AddRule(ShipMethodRequired, new Csla.Validation.RuleArgs("ShippingMethod", "Shipping Method"));
        }

        /// <summary>
        /// Reads the named int property by reflection; passes when ShipTo is false, fails when the
        /// value is 0 and sets the message to the friendly name plus " is Required".
        /// </summary>
        private static bool ShipMethodRequired(object target, Csla.Validation.RuleArgs e)
        {
            Type t = target.GetType();
            System.Reflection.PropertyInfo pi = t.GetProperty(e.PropertyName);

            if (((POSDocument)target).ShipTo == false)
                return true;

            if ((int)pi.GetValue(target, null) == 0)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Same pattern for text: passes when ShipTo is false, fails on an empty string. The
        /// setters turn null into an empty string, so Length is read on a non-null value.
        /// </summary>
        private static bool ShipAddressRequired(object target, Csla.Validation.RuleArgs e)
        {
            Type t = target.GetType();
            System.Reflection.PropertyInfo pi = t.GetProperty(e.PropertyName);

            if (((POSDocument)target).ShipTo == false)
                return true;

            string text = (string)pi.GetValue(target, null);
            if (text.Length == 0)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Fails for any value below 1, so 0 and negative ids both count as missing; it does not
        /// depend on ShipTo.
        /// </summary>
        private static bool LookupRequired(object target, Csla.Validation.RuleArgs e)
        {
            System.Type type = target.GetType();
            System.Reflection.PropertyInfo pi = type.GetProperty(e.PropertyName);

            if ((int)pi.GetValue(target, null) < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Registers required and maximum-length rules matching the column sizes; the audit names
        /// and their date strings are required.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "CustomerName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerName", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerAddress1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerAddress2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerCity", 60));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerState", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerZip", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerContact", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipAttention", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipAddress1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipAddress2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipCity", 60));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipState", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipZip", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerPO", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Memo", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PrintedMemo", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CheckNumber", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Salesman", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "CreatedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "CreatedByDateString");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MfgCreditAccount", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MfgCreditAuthorization", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("FarmPlanDBC", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("FarmPlanCPN", 50));
            // The manufacturer credit terms may hold up to 8000 characters.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MfgCreditTerms", 8000));
        }

        /// <summary>
        /// Registers the common rules first, then the custom rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

    }
}
