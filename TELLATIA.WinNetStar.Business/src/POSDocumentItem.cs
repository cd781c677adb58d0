using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Newtonsoft.Json.Linq;
using TELLATIA.WinNetStar;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// POSDocumentItem (read only object).<br/>
    /// This is a read-only business object with only members that are relevant to the parent object.
    /// </summary>
    [Serializable()]
    public class POSDocumentItem : ReadOnlyBase<POSDocumentItem>
    {
        /// <summary>
        /// String fields start empty rather than null, so any column missing from an optional block
        /// still yields "".
        /// </summary>
        private string _customerName = string.Empty;
        private string _customerAddress1 = string.Empty;
        private string _customerAddress2 = string.Empty;
        private string _customerCity = string.Empty;
        private string _customerState = string.Empty;
        private string _customerZip = string.Empty;
        private string _customerContact = string.Empty;
        private string _shipAddress1 = string.Empty;
        private string _shipAddress2 = string.Empty;
        private string _shipCity = string.Empty;
        private string _shipState = string.Empty;
        private string _shipZip = string.Empty;
        private string _shipAttention = string.Empty;
        /// <summary>
        /// SmartDate(false) sets the empty-date convention that the GetSmartDate calls in
        /// FetchObject carry over through EmptyIsMin.
        /// </summary>
        private SmartDate _shippingDate = new SmartDate(false);
        private string _customerPO = string.Empty;
        private string _memo = string.Empty;
        private string _checkNumber = string.Empty;
        private SmartDate _dueDate = new SmartDate(false);
        private string _salesman = string.Empty;
        private string _customerTypeDesc = string.Empty;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(false);
        private string _createdBy = string.Empty;
        private SmartDate _createdByDate = new SmartDate(false);
        private string _voidReason = string.Empty;
        private string _voidMemo = string.Empty;
        private string _location = string.Empty;
        private SmartDate _documentDate = new SmartDate(false);
        private string _referenceId = string.Empty;
        private string _customerbusinessphonenumber = string.Empty;
        private string _invoiceEmailAddress = string.Empty;
        private string _kcomID = string.Empty;
        private string _mfgCreditAuthorization = string.Empty;

        #region Business Methods

        private int _sourceDocumentNumber = default(int);
        private int _posdocumentId;
        private int _documentID;
        private POSMaster.POSDocumentType _documentType;
        private int _invoiceNumber;
        private POSMaster.POSStatus _invoiceStatus;
        private bool _shipTo;
        private int _shippingMethod;
        private int _paymenttermsId;
        private int _pricelevelId;
        private decimal _amountAccount = 0;
        private decimal _amountCash = 0;
        private decimal _amountCheck = 0;
        private decimal _amountCreditCard = 0;
        private decimal _amountContract = 0;
        private decimal _amountDeposit = 0;
        private decimal _amountOther = 0;
        private int _cCType;
        private int _customerId;
        private int _locationId;
        private decimal _creditLimit;
        private decimal _availableCredit;
        private int _daysPastDue;
        private int _taxgroupId;
        private int _taxstatusId;
        private decimal _taxRate;
        private int _customerType;
        private POSMaster.POSPaymentType _paymentType = default(POSMaster.POSPaymentType);
        private byte[] _checkStamp;
        private bool _isVoided;
        private int _documentNumber;
        private decimal _total;
        private decimal _remaining;
        private int _openstatus;
        private decimal _quantitySoldTotal;
        private int _salesOrderStatus;
        private bool _hasBackorders;
        private bool _hasDropships;
        private int _salesmanid;
        private int _customerpoid;
        private int _overrideStatus;
        private decimal _originalDepositAmount = default(decimal);
        private decimal _appliedDepositAmount;
        private decimal _amountMfgCredit = default(decimal);
        private int _mfgCreditTypeId;
        private int _refID;
        /// <summary>
        /// These fields start null, unlike the other strings. They stay null when their columns are
        /// absent.
        /// </summary>
        private string _RenameableField1 = null;
        private string _RenameableField2 = null;
        private string _RenameableField3 = null;
        private string _RenameableField4 = null;
        private string _RenameableField5 = null;
        private string _RenameableField6 = null;
        private string _RenameableField7 = null;
        private string _RenameableField8 = null;
        private string _RenameableField9 = null;
        private string _RenameableField10 = null;
        private string _RenameableField11 = null;
        private string _RenameableField12 = null;
        private string _RenameableField13 = null;
        private string _RenameableField14 = null;
        private string _RenameableField15 = null;
        private string _RenameableField16 = null;
        private string _RenameableField17 = null;
        private string _RenameableField18 = null;
        private string _RenameableField19 = null;
        private string _RenameableField20 = null;
        private string _RenameableField21 = null;
        private string _RenameableField22 = null;
        private string _RenameableField23 = null;
        private string _RenameableField24 = null;
        private string _RenameableField25 = null;

        /// <summary>
        /// Gets the Source Document Number for a POSDocumentItem.
        /// </summary>
        /// <value>The SourceDocumentNumber.</value>
        public int SourceDocumentNumber
        {
            get { return _sourceDocumentNumber; }
        }

        public string VoidReason
        {
            get { return _voidReason; }
        }

        public string VoidMemo
        {
            get { return _voidMemo; }
        }

        public string InvoiceEmailAddress
        {
            get { return _invoiceEmailAddress; }
        }

        public POSMaster.POSDocumentType FullDocumentType
        {
            get { return _documentType; }
        }

        public string KComID
        {
            get { return _kcomID; }
        }

        public decimal QuantitySoldTotal
        {
            get { return _quantitySoldTotal; }
        }

        /// <summary>
        /// Gets the OriginalDepositAmount for a POSDocumentItem.
        /// </summary>
        /// <value>The OriginalDepositAmount.</value>
        public decimal OriginalDepositAmount
        {
            get { return _originalDepositAmount; }
        }

        /// <summary>
        /// Gets the AppliedDepositAmount for a POSDocumentItem.
        /// </summary>
        /// <value>The AppliedDepositAmount.</value>
        public decimal AppliedDepositAmount
        {
            get { return _appliedDepositAmount; }
        }

        /// <summary>
        /// Gets the UnusedDepositAmount for a POSDocumentItem.
        /// </summary>
        /// <value>The UnusedDepositAmount.</value>
        public decimal UnusedDepositAmount
        {
            // This property is computed on each read and not loaded. For example, an original
            // deposit of 500 with 300 applied returns 200. The result goes negative when the
            // applied amount exceeds the original. Fetch uses the same difference to keep a closed
            // sales order Partial.
            get { return _originalDepositAmount - _appliedDepositAmount; }
        }

        /// <summary>
        /// Gets the RenameableField1 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField1.</value>
        public string RenameableField1
        {
            get { return _RenameableField1; }
        }

        /// <summary>
        /// Gets the RenameableField2 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField2.</value>
        public string RenameableField2
        {
            get { return _RenameableField2; }
        }

        /// <summary>
        /// Gets the RenameableField3 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField3.</value>
        public string RenameableField3
        {
            get { return _RenameableField3; }
        }

        /// <summary>
        /// Gets the RenameableField4 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField4.</value>
        public string RenameableField4
        {
            get { return _RenameableField4; }
        }

        /// <summary>
        /// Gets the RenameableField5 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField5.</value>
        public string RenameableField5
        {
            get { return _RenameableField5; }
        }

        /// <summary>
        /// Gets the RenameableField6 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField6.</value>
        public string RenameableField6
        {
            get { return _RenameableField6; }
        }

        /// <summary>
        /// Gets the RenameableField7 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField7.</value>
        public string RenameableField7
        {
            get { return _RenameableField7; }
        }

        /// <summary>
        /// Gets the RenameableField8 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField8.</value>
        public string RenameableField8
        {
            get { return _RenameableField8; }
        }

        /// <summary>
        /// Gets the RenameableField9 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField9.</value>
        public string RenameableField9
        {
            get { return _RenameableField9; }
        }

        /// <summary>
        /// Gets the RenameableField10 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField10.</value>
        public string RenameableField10
        {
            get { return _RenameableField10; }
        }

        /// <summary>
        /// Gets the RenameableField11 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField11.</value>
        public string RenameableField11
        {
            get { return _RenameableField11; }
        }

        /// <summary>
        /// Gets the RenameableField12 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField12.</value>
        public string RenameableField12
        {
            get { return _RenameableField12; }
        }

        /// <summary>
        /// Gets the RenameableField13 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField13.</value>
        public string RenameableField13
        {
            get { return _RenameableField13; }
        }

        /// <summary>
        /// Gets the RenameableField14 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField14.</value>
        public string RenameableField14
        {
            get { return _RenameableField14; }
        }

        /// <summary>
        /// Gets the RenameableField15 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField15.</value>
        public string RenameableField15
        {
            get { return _RenameableField15; }
        }

        /// <summary>
        /// Gets the RenameableField16 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField16.</value>
        public string RenameableField16
        {
            get { return _RenameableField16; }
        }

        /// <summary>
        /// Gets the RenameableField17 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField17.</value>
        public string RenameableField17
        {
            get { return _RenameableField17; }
        }

        /// <summary>
        /// Gets the RenameableField18 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField18.</value>
        public string RenameableField18
        {
            get { return _RenameableField18; }
        }

        /// <summary>
        /// Gets the RenameableField19 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField19.</value>
        public string RenameableField19
        {
            get { return _RenameableField19; }
        }

        /// <summary>
        /// Gets the RenameableField20 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField20.</value>
        public string RenameableField20
        {
            get { return _RenameableField20; }
        }

        /// <summary>
        /// Gets the RenameableField21 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField21.</value>
        public string RenameableField21
        {
            get { return _RenameableField21; }
        }

        /// <summary>
        /// Gets the RenameableField22 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField22.</value>
        public string RenameableField22
        {
            get { return _RenameableField22; }
        }

        /// <summary>
        /// Gets the RenameableField23 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField23.</value>
        public string RenameableField23
        {
            get { return _RenameableField23; }
        }

        /// <summary>
        /// Gets the RenameableField24 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField24.</value>
        public string RenameableField24
        {
            get { return _RenameableField24; }
        }

        /// <summary>
        /// Gets the RenameableField25 for a POSDocumentItem.
        /// </summary>
        /// <value>The RenameableField25.</value>
        public string RenameableField25
        {
            get { return _RenameableField25; }
        }

        /// <summary>
        /// Gets the AmountMfgCredit for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountMfgCredit.</value>
        public decimal AmountMfgCredit
        {
            get { return _amountMfgCredit; }
        }

        /// <summary>
        /// Gets the MfgCreditType for a POSDocumentItem.
        /// </summary>
        /// <value>The MfgCreditType.</value>
        public string MfgCreditType
        {
            get
            {
                // Only credit type 1 has a label. Every other id, including 0, yields an empty
                // string rather than "Unknown".
                switch (_mfgCreditTypeId)
                {
                    case (int)Customer.eMfgCreditType.eFarmPlan:
                        return "Farm Plan";
                    default:
                        return "";

                }
            }
        }

        /// <summary>
        /// Gets the MfgCreditAuthorization for a POSDocumentItem.
        /// </summary>
        /// <value>The MfgCreditAuthorization.</value>
        public string MfgCreditAuthorization
        {
            get { return _mfgCreditAuthorization; }
        }

        /// <summary>
        /// Gets the RefID for a POSDocumentItem.
        /// </summary>
        /// <value>The RefID.</value>
        public int RefId
        {
            get { return _refID; }
        }

        /// <summary>
        /// Gets the ReferenceID for a POSDocumentItem.
        /// </summary>
        /// <value>The ReferenceID.</value>
        public string ReferenceId
        {
            get { return _referenceId; }
        }

        /// <summary>
        /// Gets the Total for a POSDocumentItem.
        /// </summary>
        /// <value>The Total.</value>
        public decimal Total
        {
            get { return _total; }
        }

        /// <summary>
        /// Gets the Remaining for a POSDocumentItem.
        /// </summary>
        /// <value>The Remaining.</value>
        public decimal Remaining
        {
            // This may differ from the database value. For invoices that Fetch closes because
            // nothing went on account or the customer type is 2, it is forced to 0.
            get { return _remaining; }
        }

        /// <summary>
        /// Gets the Location for a POSDocumentItem.
        /// </summary>
        /// <value>The Location.</value>
        public string Location
        {
            get { return _location; }
        }

        /// <summary>
        /// Gets the IsVoided for a POSDocumentItem.
        /// </summary>
        /// <value>The IsVoided.</value>
        public bool IsVoided
        {
            get { return _isVoided; }
        }

        /// <summary>
        /// Gets the DocumentDate for a POSDocumentItem.
        /// </summary>
        /// <value>The DocumentDate.</value>
        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
        }

        /// <summary>
        /// Gets the DocumentNumber for a POSDocumentItem.
        /// </summary>
        /// <value>The DocumentNumber.</value>
        public int DocumentNumber
        {
            get { return _documentNumber; }
        }

        /// <summary>
        /// Gets the POSDocument_ID for a POSDocumentItem.
        /// </summary>
        /// <value>The POSDocument_ID.</value>
        [DataObjectField(true, true)]
        public int PosdocumentId
        {
            get { return _posdocumentId; }
        }

        /// <summary>
        /// Gets the DocumentID for a POSDocumentItem.
        /// </summary>
        /// <value>The DocumentID.</value>
        public int DocumentID
        {
            get { return _documentID; }
        }

        /// <summary>
        /// Gets the DocumentType for a POSDocumentItem.
        /// </summary>
        /// <value>The DocumentType.</value>
        public string DocumentType
        {
            get
            {
                // Each wholegood variant shares the label of its plain counterpart, so the label
                // alone cannot tell them apart. FullDocumentType returns the exact enum value.
                switch (_documentType)
                {
                    case POSMaster.POSDocumentType.eInvoice:
                        return "Invoice";
                    case POSMaster.POSDocumentType.eWholegoodInvoice:
                        return "Invoice";
                    case POSMaster.POSDocumentType.eEstimate:
                        return "Estimate";
                    case POSMaster.POSDocumentType.eWholegoodEstimate:
                        return "Estimate";
                    case POSMaster.POSDocumentType.eSalesOrder:
                        return "Sales Order";
                    case POSMaster.POSDocumentType.eWholegoodSalesOrder:
                        return "Sales Order";
                    default:
                        return "Unknown";
                }
            }
        }

        /// <summary>
        /// Gets the InvoiceNumber for a POSDocumentItem.
        /// </summary>
        /// <value>The InvoiceNumber.</value>
        public int InvoiceNumber
        {
            get { return _invoiceNumber; }
        }

        /// <summary>
        /// Gets the InvoiceStatus for a POSDocumentItem.
        /// </summary>
        /// <value>The InvoiceStatus.</value>
        public string InvoiceStatus
        {
            get
            {
                // A voided document always reads "Closed", whatever status Fetch derived. Keep
                // this check ahead of the switch.
                if (this.IsVoided)
                    return "Closed";

                // The default case covers any POSStatus value other than these three, including a
                // status Fetch never assigned.
                switch (_invoiceStatus)
                {
                    case POSMaster.POSStatus.eClosed:
                        return "Closed";
                    case POSMaster.POSStatus.eOpen:
                        return "Open";
                    case POSMaster.POSStatus.ePartial:
                        return "Partial";
                    default:
                        return "Unknown";
                }
            }
        }

        /// <summary>
        /// Gets the CustomerName for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerName.</value>
        public string CustomerName
        {
            get { return _customerName; }
        }

        /// <summary>
        /// Gets the CustomerAddress1 for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerAddress1.</value>
        public string CustomerAddress1
        {
            get { return _customerAddress1; }
        }

        /// <summary>
        /// Gets the CustomerAddress2 for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerAddress2.</value>
        public string CustomerAddress2
        {
            get { return _customerAddress2; }
        }

        /// <summary>
        /// Gets the CustomerCity for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerCity.</value>
        public string CustomerCity
        {
            get { return _customerCity; }
        }

        /// <summary>
        /// Gets the CustomerState for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerState.</value>
        public string CustomerState
        {
            get { return _customerState; }
        }

        /// <summary>
        /// Gets the CustomerZip for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerZip.</value>
        public string CustomerZip
        {
            get { return _customerZip; }
        }

        /// <summary>
        /// Gets the CustomerContact for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerContact.</value>
        public string CustomerContact
        {
            get { return _customerContact; }
        }

        /// <summary>
        /// Gets the ShipTo for a POSDocumentItem.
        /// </summary>
        /// <value>The ShipTo.</value>
        public bool ShipTo
        {
            get { return _shipTo; }
        }

        /// <summary>
        /// Gets the ShipAddress1 for a POSDocumentItem.
        /// </summary>
        /// <value>The ShipAddress1.</value>
        public string ShipAddress1
        {
            get { return _shipAddress1; }
        }

        /// <summary>
        /// Gets the ShipAddress2 for a POSDocumentItem.
        /// </summary>
        /// <value>The ShipAddress2.</value>
        public string ShipAddress2
        {
            get { return _shipAddress2; }
        }

        /// <summary>
        /// Gets the ShipCity for a POSDocumentItem.
        /// </summary>
        /// <value>The ShipCity.</value>
        public string ShipCity
        {
            get { return _shipCity; }
        }

        /// <summary>
        /// Gets the ShipState for a POSDocumentItem.
        /// </summary>
        /// <value>The ShipState.</value>
        public string ShipState
        {
            get { return _shipState; }
        }

        /// <summary>
        /// Gets the ShipZip for a POSDocumentItem.
        /// </summary>
        /// <value>The ShipZip.</value>
        public string ShipZip
        {
            get { return _shipZip; }
        }

        /// <summary>
        /// Gets the ShipAttention for a POSDocumentItem.
        /// </summary>
        /// <value>The ShipAttention.</value>
        public string ShipAttention
        {
            get { return _shipAttention; }
        }

        /// <summary>
        /// Gets the ShippingMethod for a POSDocumentItem.
        /// </summary>
        /// <value>The ShippingMethod.</value>
        public int ShippingMethod
        {
            get { return _shippingMethod; }
        }

        /// <summary>
        /// Gets the ShippingDate for a POSDocumentItem.
        /// </summary>
        /// <value>The ShippingDate.</value>
        public DateTime ShippingDate
        {
            get { return _shippingDate.Date; }
        }

        /// <summary>
        /// Gets the ShippingDateString for a POSDocumentItem.
        /// </summary>
        /// <value>The ShippingDateString.</value>
        public string ShippingDateString
        {
            // Text is used so that an empty SmartDate shows as a blank string. ShippingDate
            // returns the underlying DateTime, which for an empty date is a boundary value and not
            // a real date.
            get { return _shippingDate.Text; }
        }

        /// <summary>
        /// Gets the PaymentTerms_ID for a POSDocumentItem.
        /// </summary>
        /// <value>The PaymentTerms_ID.</value>
        public int PaymenttermsId
        {
            get { return _paymenttermsId; }
        }

        /// <summary>
        /// Gets the PriceLevel_ID for a POSDocumentItem.
        /// </summary>
        /// <value>The PriceLevel_ID.</value>
        public int PricelevelId
        {
            get { return _pricelevelId; }
        }

        /// <summary>
        /// Gets the CustomerPO for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerPO.</value>
        public string CustomerPO
        {
            get { return _customerPO; }
        }

        /// <summary>
        /// Gets the Memo for a POSDocumentItem.
        /// </summary>
        /// <value>The Memo.</value>
        public string Memo
        {
            get { return _memo; }
        }

        /// <summary>
        /// Gets the AmountAccount for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountAccount.</value>
        public decimal AmountAccount
        {
            get { return _amountAccount; }
        }

        /// <summary>
        /// Gets the AmountCash for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountCash.</value>
        public decimal AmountCash
        {
            get { return _amountCash; }
        }

        /// <summary>
        /// Gets the AmountCheck for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountCheck.</value>
        public decimal AmountCheck
        {
            get { return _amountCheck; }
        }

        /// <summary>
        /// Gets the AmountCreditCard for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountCreditCard.</value>
        public decimal AmountCreditCard
        {
            get { return _amountCreditCard; }
        }

        /// <summary>
        /// Gets the AmountContract for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountContract.</value>
        public decimal AmountContract
        {
            get { return _amountContract; }
        }

        /// <summary>
        /// Gets the AmountDeposit for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountDeposit.</value>
        public decimal AmountDeposit
        {
            get { return _amountDeposit; }
        }

        /// <summary>
        /// Gets the AmountOther for a POSDocumentItem.
        /// </summary>
        /// <value>The AmountOther.</value>
        public decimal AmountOther
        {
            get { return _amountOther; }
        }

        /// <summary>
        /// Gets the CheckNumber for a POSDocumentItem.
        /// </summary>
        /// <value>The CheckNumber.</value>
        public string CheckNumber
        {
            get { return _checkNumber; }
        }

        /// <summary>
        /// Gets the CCType for a POSDocumentItem.
        /// </summary>
        /// <value>The CCType.</value>
        public int CCType
        {
            get { return _cCType; }
        }

        /// <summary>
        /// Gets the Customer_ID for a POSDocumentItem.
        /// </summary>
        /// <value>The Customer_ID.</value>
        public int CustomerId
        {
            get { return _customerId; }
        }

        /// <summary>
        /// Gets the Location_ID for a POSDocumentItem.
        /// </summary>
        /// <value>The Location_ID.</value>
        public int LocationId
        {
            get { return _locationId; }
        }

        /// <summary>
        /// Gets the DueDate for a POSDocumentItem.
        /// </summary>
        /// <value>The DueDate.</value>
        public DateTime DueDate
        {
            get { return _dueDate.Date; }
        }

        /// <summary>
        /// Gets the DueDateString for a POSDocumentItem.
        /// </summary>
        /// <value>The DueDateString.</value>
        public string DueDateString
        {
            // This is the display form of DueDate. It is blank when no date is set, while DueDate
            // returns the boundary value.
            get { return _dueDate.Text; }
        }

        /// <summary>
        /// Gets the Salesman for a POSDocumentItem.
        /// </summary>
        /// <value>The Salesman.</value>
        public string Salesman
        {
            get { return _salesman; }
        }

        /// <summary>
        /// Gets the CreditLimit for a POSDocumentItem.
        /// </summary>
        /// <value>The CreditLimit.</value>
        public decimal CreditLimit
        {
            get { return _creditLimit; }
        }

        /// <summary>
        /// Gets the AvailableCredit for a POSDocumentItem.
        /// </summary>
        /// <value>The AvailableCredit.</value>
        public decimal AvailableCredit
        {
            get { return _availableCredit; }
        }

        /// <summary>
        /// Gets the DaysPastDue for a POSDocumentItem.
        /// </summary>
        /// <value>The DaysPastDue.</value>
        public int DaysPastDue
        {
            get { return _daysPastDue; }
        }

        /// <summary>
        /// Gets the TaxGroup_ID for a POSDocumentItem.
        /// </summary>
        /// <value>The TaxGroup_ID.</value>
        public int TaxgroupId
        {
            get { return _taxgroupId; }
        }

        /// <summary>
        /// Gets the TaxStatus_ID for a POSDocumentItem.
        /// </summary>
        /// <value>The TaxStatus_ID.</value>
        public int TaxstatusId
        {
            get { return _taxstatusId; }
        }

        /// <summary>
        /// Gets the TaxRate for a POSDocumentItem.
        /// </summary>
        /// <value>The TaxRate.</value>
        public decimal TaxRate
        {
            get { return _taxRate; }
        }

        /// <summary>
        /// Gets the CustomerType for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerType.</value>
        public int CustomerType
        {
            get { return _customerType; }
        }

        /// <summary>
        /// Gets the CustomerTypeDesc for a POSDocumentItem.
        /// </summary>
        /// <value>The CustomerTypeDesc.</value>
        public string CustomerTypeDesc
        {
            get { return _customerTypeDesc; }
        }

        /// <summary>
        /// Gets the PaymentType for a POSDocumentItem.
        /// </summary>
        /// <value>The PaymentType.</value>
        public POSMaster.POSPaymentType PaymentType
        {
            get { return _paymentType; }
        }

        /// <summary>
        /// Gets the Last_Modified_By for a POSDocumentItem.
        /// </summary>
        /// <value>The Last_Modified_By.</value>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        /// <summary>
        /// Gets the Last_Modified_Date for a POSDocumentItem.
        /// </summary>
        /// <value>The Last_Modified_Date.</value>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets the LastModifiedDateString for a POSDocumentItem.
        /// </summary>
        /// <value>The Last_Modified_DateString.</value>
        public string LastModifiedDateString
        {
            // This is the display form of LastModifiedDate. It is blank when the date is empty.
            get { return _lastModifiedDate.Text; }
        }

        /// <summary>
        /// Gets the Created_By for a POSDocumentItem.
        /// </summary>
        /// <value>The Created_By.</value>
        public string CreatedBy
        {
            get { return _createdBy; }
        }

        /// <summary>
        /// Gets the Created_By_Date for a POSDocumentItem.
        /// </summary>
        /// <value>The Created_By_Date.</value>
        public DateTime CreatedByDate
        {
            get { return _createdByDate.Date; }
        }

        /// <summary>
        /// Gets the CreatedByDateString for a POSDocumentItem.
        /// </summary>
        /// <value>The Created_By_DateString.</value>
        public string CreatedByDateString
        {
            // This is the display form of CreatedByDate. It is blank when the date is empty.
            get { return _createdByDate.Text; }
        }

        /// <summary>
        /// Returns the value of the identity field.
        /// </summary>
        /// <returns>The object identity value</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value for equality and hashing, so two items with the same
            // POSDocument_ID compare equal even when their other fields differ.
            return _posdocumentId;
        }

        public string CustomerBusinessPhoneNumber
        {
            get { return _customerbusinessphonenumber; }
        }

        public bool HasBackOrders
        {
            get { return _hasBackorders; }
        }

        public bool HasDropShips
        {
            get { return _hasDropships; }
        }

        public int SalesmanID
        {
            get { return _salesmanid; }
        }

        public int CustomerPOID
        {
            get { return _customerpoid; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The reader must already be positioned on a row. This method only reads the current row
        /// and does not advance or close the reader, so the caller keeps ownership of it.
        /// </summary>
        internal static POSDocumentItem GetPOSDocumentItem(SafeDataReader dr)
        {
            return new POSDocumentItem(dr);
        }

        /// <summary>
        /// The constructor is private so that instances come only from a data row through the
        /// factory method.
        /// </summary>
        private POSDocumentItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads one document row and then derives _invoiceStatus from it. FetchObject must run
        /// first because every status rule below reads fields it fills (_documentType, _openstatus,
        /// _overrideStatus, _salesOrderStatus, the deposit amounts, _amountAccount, _remaining and
        /// _customerType). Each document type follows its own rule, and only the last branch can
        /// change _remaining.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            FetchChildren(dr);

            // Wholegood estimates are always shown as Open, whatever OpenStatus, Remaining or the
            // deposit columns hold.
            if (_documentType == POSMaster.POSDocumentType.eWholegoodEstimate)
            {
                _invoiceStatus = POSMaster.POSStatus.eOpen;
            }
            else if (_documentType == POSMaster.POSDocumentType.eEstimate)
            {
                // Estimates map OpenStatus 0 to Open and 1 to Partial. Every other value,
                // including negatives, is treated as Closed.
                if (_openstatus == 0)
                    _invoiceStatus = POSMaster.POSStatus.eOpen;
                else if (_openstatus == 1)
                    _invoiceStatus = POSMaster.POSStatus.ePartial;
                else
                    _invoiceStatus = POSMaster.POSStatus.eClosed;
            }
            else if (_documentType == POSMaster.POSDocumentType.eSalesOrder ||
                     _documentType == POSMaster.POSDocumentType.eWholegoodSalesOrder)
            {

                // On sales orders a nonzero OverrideStatus takes precedence over SalesOrderStatus
                // and the deposit check. Only 1, 2 and 3 are mapped. Any other nonzero value
                // leaves _invoiceStatus at its default and skips SalesOrderStatus entirely.
                if (_overrideStatus != 0)
                {
                    switch (_overrideStatus)
                    {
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
                }
                else
                {
                    // Only 1, 2 and 3 are mapped here as well. A value of 0 or anything else
                    // leaves _invoiceStatus at the enum default, which InvoiceStatus shows as
                    // whatever that default maps to.
                    switch (_salesOrderStatus)
                    {
                        case 1:
                            _invoiceStatus = POSMaster.POSStatus.eOpen;
                            break;
                        case 2:
                            _invoiceStatus = POSMaster.POSStatus.ePartial;
                            break;
                        case 3:
                            // A sales order whose SalesOrderStatus says closed still shows Partial
                            // while any deposit is unapplied. For example, an original deposit of
                            // 500 with 300 applied leaves 200, so the order is Partial. Any
                            // nonzero difference counts, so a negative one (applied more than
                            // original) also gives Partial.
                            if ((_originalDepositAmount - _appliedDepositAmount) != 0) // Check to see if All Deposit has been used
                                _invoiceStatus = POSMaster.POSStatus.ePartial;
                            else
                                _invoiceStatus = POSMaster.POSStatus.eClosed;
                            break;
                    }
                }
            }
            else
            {
                // Invoices and any type not matched above are judged on the account-charged
                // amount. If nothing went on account, or the customer type is 2, the document
                // counts as settled. Otherwise Remaining is compared with AmountAccount. With
                // AmountAccount 1000: Remaining 1000 gives Open, 400 gives Partial, and 0 gives
                // Closed.
                if (_amountAccount == 0 || _customerType == (int)Customer.LCustomerType.Internal)
                {
                    _invoiceStatus = POSMaster.POSStatus.eClosed;
                    // Zeroing Remaining keeps callers that compare Remaining with Total or
                    // AmountAccount from showing this closed document as partly paid. This is the
                    // only place the loaded Remaining value is changed.
                    _remaining = 0; // needs to be set so it doesnt say status is partial
                }
                else if (_remaining == 0 && AmountAccount != 0)
                    _invoiceStatus = POSMaster.POSStatus.eClosed;
                else if (_remaining == AmountAccount)
                    _invoiceStatus = POSMaster.POSStatus.eOpen;
                else
                    _invoiceStatus = POSMaster.POSStatus.ePartial;
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Every column read outside a try block is required. If any of them is missing from
            // the result set, the whole fetch throws.
            _posdocumentId = dr.GetInt32("POSDocument_ID");
            _documentID = dr.GetInt32("DocumentID");
            // The integer from the database is cast straight to the enum without checking it.
            // Values with no matching member reach the DocumentType and FullDocumentType
            // properties unchanged, and Fetch sends them to the invoice branch.
            _documentType = ((POSMaster.POSDocumentType)(dr.GetInt32("DocumentType")));
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _customerName = dr.GetString("CustomerName");
            _customerAddress1 = dr.GetString("CustomerAddress1");
            _customerAddress2 = dr.GetString("CustomerAddress2");
            _customerCity = dr.GetString("CustomerCity");
            _customerState = dr.GetString("CustomerState");
            _customerZip = dr.GetString("CustomerZip");
            _customerContact = dr.GetString("CustomerContact");
            _shipTo = dr.GetBoolean("ShipTo");
            _shipAddress1 = dr.GetString("ShipAddress1");
            _shipAddress2 = dr.GetString("ShipAddress2");
            _shipCity = dr.GetString("ShipCity");
            _shipState = dr.GetString("ShipState");
            _shipZip = dr.GetString("ShipZip");
            _shipAttention = dr.GetString("ShipAttention");
            _shippingMethod = dr.GetInt32("ShippingMethod");
            // Passing the field's own EmptyIsMin keeps the value loaded from the database on the
            // same empty-date convention as the initialiser, SmartDate(false). DueDate,
            // Last_Modified_Date and Created_By_Date follow the same pattern.
            _shippingDate = dr.GetSmartDate("ShippingDate", this._shippingDate.EmptyIsMin);
            _paymenttermsId = dr.GetInt32("PaymentTerms_ID");
            _pricelevelId = dr.GetInt32("PriceLevel_ID");
            _customerPO = dr.GetString("CustomerPO");
            _memo = dr.GetString("Memo");
            _amountAccount = dr.GetDecimal("AmountAccount");
            _amountCash = dr.GetDecimal("AmountCash");
            _amountCheck = dr.GetDecimal("AmountCheck");
            _amountCreditCard = dr.GetDecimal("AmountCreditCard");
            _amountContract = dr.GetDecimal("AmountContract");
            _amountDeposit = dr.GetDecimal("AmountDeposit");
            _amountOther = dr.GetDecimal("AmountOther");
            _checkNumber = dr.GetString("CheckNumber");
            _cCType = dr.GetInt32("CCType");
            _customerId = dr.GetInt32("Customer_ID");
            _locationId = dr.GetInt32("Location_ID");
            _dueDate = dr.GetSmartDate("DueDate", this._dueDate.EmptyIsMin);
            _salesman = dr.GetString("Salesman");
            _creditLimit = dr.GetDecimal("CreditLimit");
            _availableCredit = dr.GetDecimal("AvailableCredit");
            _daysPastDue = dr.GetInt32("DaysPastDue");
            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _taxstatusId = dr.GetInt32("TaxStatus_ID");
            _taxRate = dr.GetDecimal("TaxRate");
            _customerType = dr.GetInt32("CustomerType");
            _customerTypeDesc = dr.GetString("CustomerTypeDesc");
            // This is an unchecked cast to the enum, just like DocumentType.
            _paymentType = ((POSMaster.POSPaymentType)(dr.GetInt32("PaymentType")));
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", this._lastModifiedDate.EmptyIsMin);
            _createdBy = dr.GetString("Created_By");
            _createdByDate = dr.GetSmartDate("Created_By_Date", this._createdByDate.EmptyIsMin);
            // The indexer returns the raw column value, and the cast requires it to be a byte
            // array.
            _checkStamp = ((byte[])(dr["CheckStamp"]));
            _location = dr.GetString("Location_Name");
            _isVoided = dr.GetBoolean("IsVoided");
            // Unlike the other dates, this read does not pass the field's EmptyIsMin. The loaded
            // value therefore uses the reader's default empty-date convention instead of the one
            // set by the initialiser.
            _documentDate = dr.GetSmartDate("DocumentDate");
            _documentNumber = dr.GetInt32("DocumentNumber");
            _total = dr.GetDecimal("Total");
            _remaining = dr.GetDecimal("Remaining");
            _openstatus = dr.GetInt32("OpenStatus");
            _referenceId = dr.GetString("ReferenceID");
            _quantitySoldTotal = dr.GetDecimal("QuantitySoldTotal");
            _salesOrderStatus = dr.GetInt32("SalesOrderStatus");
            _mfgCreditTypeId = dr.GetInt32("MfgCreditTypeID");
            _amountMfgCredit = dr.GetDecimal("AmountMfgCredit");
            _mfgCreditAuthorization = dr.GetString("MfgCreditAuthorization");
            _refID = dr.GetInt32("RefID");
            _originalDepositAmount = dr.GetDecimal("OriginalDepositAmount");
            _appliedDepositAmount = dr.GetDecimal("AppliedDepositAmount");
            _overrideStatus = dr.GetInt32("OverrideStatus");
            _sourceDocumentNumber = dr.GetInt32("SourceDocumentNumber");

            // Omissions from Procedures
            try { _customerbusinessphonenumber = dr.GetString("BusinessPhoneNumber"); _hasBackorders = dr.GetBoolean("HasBackOrders"); _hasDropships = dr.GetBoolean("HasDropShips"); }
            catch
            {
                _customerbusinessphonenumber = string.Empty;
                _hasBackorders = false;
                _hasDropships = false;
            }
            // This pair also fails together. If CustomerPOID is missing, SalesmanID is reset to 0
            // even when it was read.
            try { _salesmanid = dr.GetInt32("SalesmanID"); _customerpoid = dr.GetInt32("CustomerPOID"); }
            catch
            {
                _salesmanid = 0;
                _customerpoid = 0;
            }

            // Nothing is reset on failure here. Both values keep their field initialisers (empty
            // strings), and VoidReason may be set while VoidMemo stays empty.
            try
            {
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            }
            catch { }

            try
            {
                // The field is cleared before the read so that a missing column leaves an empty
                // string rather than any earlier value.
                _invoiceEmailAddress = string.Empty;
                _invoiceEmailAddress = dr.GetString("InvoiceEmailAddress");
            }
            catch { }
            #region Get Renameable Fields
            // Fields 1 to 15 and 16 to 25 load in separate blocks. A failure in one block does not
            // stop the other. Within a block, fields read before the failing column keep their
            // values and the rest stay null. Unlike the other optional columns, these default to
            // null, not to an empty string.
            try
            {
                _RenameableField1 = dr.GetString("RenameableField1");
                _RenameableField2 = dr.GetString("RenameableField2");
                _RenameableField3 = dr.GetString("RenameableField3");
                _RenameableField4 = dr.GetString("RenameableField4");
                _RenameableField5 = dr.GetString("RenameableField5");
                _RenameableField6 = dr.GetString("RenameableField6");
                _RenameableField7 = dr.GetString("RenameableField7");
                _RenameableField8 = dr.GetString("RenameableField8");
                _RenameableField9 = dr.GetString("RenameableField9");
                _RenameableField10 = dr.GetString("RenameableField10");
                _RenameableField11 = dr.GetString("RenameableField11");
                _RenameableField12 = dr.GetString("RenameableField12");
                _RenameableField13 = dr.GetString("RenameableField13");
                _RenameableField14 = dr.GetString("RenameableField14");
                _RenameableField15 = dr.GetString("RenameableField15");
            }
            catch { }
            try
            {
                _RenameableField16 = dr.GetString("RenameableField16");
                _RenameableField17 = dr.GetString("RenameableField17");
                _RenameableField18 = dr.GetString("RenameableField18");
                _RenameableField19 = dr.GetString("RenameableField19");
                _RenameableField20 = dr.GetString("RenameableField20");
                _RenameableField21 = dr.GetString("RenameableField21");
                _RenameableField22 = dr.GetString("RenameableField22");
                _RenameableField23 = dr.GetString("RenameableField23");
                _RenameableField24 = dr.GetString("RenameableField24");
                _RenameableField25 = dr.GetString("RenameableField25");
            }
            catch { }

            #endregion
            // If the column is missing, KComID stays at its empty-string initialiser.
            try { _kcomID = dr.GetString("KComID"); }
            catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
