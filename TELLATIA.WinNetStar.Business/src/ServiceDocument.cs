/*
 * Holds the header of a service or sales document as a CSLA business object: customer, tax,
 * settlement, deposit, warranty and wholegood data, plus totals that are worked out from its item,
 * labor, complaint and note collections. Most properties with permission checks share one setter
 * pattern: check write access, compare with the stored value, then call PropertyHasChanged so CSLA
 * marks the object dirty and rechecks rules only on a real change. Plain descriptive properties
 * skip both steps. Derived members such as ReadOnly, Voidable, OrderedStatus, BrokenRules,
 * CreateFarmPlanLineItems and ComplaintTotals read the shared collections on every call and cache
 * nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;
using System.Text;
using System.Linq;

using Newtonsoft.Json;

using TELLATIA.WinNetStar;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public partial class ServiceDocument
        : BusinessBase<ServiceDocument>
        , IFarmPlanMasterDocument
        , IDeletedLinesParent
        , IAPIItemDocument
    {
        #region Business Methods

        /// <summary>
        /// Header backing fields. CustomerID, WGIDStockNumber, ReadOnly and Voidable read several
        /// of these directly, so those reads bypass any CanReadProperty check on the matching
        /// properties.
        /// </summary>
        private int _servicedocumentId;
        private int _documentId;
        private int _locationId;
        /// <summary>
        /// DocumentTypeString chooses its label from this value.
        /// </summary>
        private ServiceMaster.eDocumentType _documentType;
        /// <summary>
        /// Voidable checks the customer and warranty invoice statuses only when _amountAccount or
        /// _amountWarranty, respectively, is non-zero.
        /// </summary>
        private ServiceMaster.eInvoiceStatus _customerInvoiceStatus;
        private ServiceMaster.eInvoiceStatus _warrantyInvoiceStatus;
        private int _taxgroupId;
        private int _taxstatusId;
        private int _warrantytaxstatusId;
        private int _referenceNumber;
        private int _customerId;
        private int _customertypeId;
        private bool _shipTo;
        private int _shippingmethodId;
        private int _paymenttermsId;
        private int _pricelevelId;
        private int _salesmanId;
        private int _customerPOId;
        /// <summary>
        /// Settlement amounts by tender. ResetSettlement zeroes the account, cash, check, credit
        /// card, contract, deposit, other and GL amounts. It leaves _amountInternal,
        /// _amountWarranty, _amountCustomer, _amountInventorySuspense and _amountWholegood as they
        /// are.
        /// </summary>
        private decimal _amountAccount;
        private decimal _amountCash;
        private decimal _amountCheck;
        private decimal _amountCreditCard;
        private decimal _amountContract;
        private decimal _amountDeposit;
        private decimal _amountOther;
        private decimal _amountInternal;
        /// <summary>
        /// A non-zero warranty amount makes Voidable depend on _warrantyInvoiceStatus.
        /// </summary>
        private decimal _amountWarranty;
        private decimal _amountCustomer;
        private decimal _amountInventorySuspense;
        private bool _settledToInventorySuspense;
        private decimal _amountWholegood;
        private bool _settledToWholegood;
        private decimal _amountGL;
        private bool _settledToGL;
        private int _contractRefID;
        private int _otherRefID;
        private int _creditcardtypeId;
        private decimal _amountTendered;
        private decimal _amountChange;
        private int _wholegoodId;
        private decimal _milesIn;
        private decimal _milesOut;
        private decimal _hoursIn;
        private decimal _hoursOut;
        private decimal _amountMfgCredit;
        private int _mfgCreditTypeId;
        private int _refID;
        private int _originalRefID;
        private bool _mfgCreditApproved;
        private int _servicewriterId;
        private bool _isSettled;
        private int _warrantyId;
        private int _serviceTypeId;
        private byte[] _checkStamp;
        /// <summary>
        /// Totals written as one group by SetTotalValues through their public properties.
        /// </summary>
        private decimal _total_customer_taxable;
        private decimal _total_customer_non;
        private decimal _total_warranty_taxable;
        private decimal _total_warranty_non;
        private decimal _total_internal_taxable;
        private decimal _total_internal_non;
        private decimal _total_tax;
        private decimal _taxableAmount;
        private decimal _nonTaxableAmount;
        /// <summary>
        /// ReadOnly returns this flag only when the document is not settled and neither Items nor
        /// Labor is read-only.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Set only through the write-only CoreExpirationDays property; no getter exposes it.
        /// </summary>
        private int _coreExpirationDays;
        private decimal _customerRemaining;
        private decimal _warrantyRemaining;

        /// <summary>
        /// Builds a new ArrayList on every read. Adding to or removing from the returned list
        /// therefore leaves Items unchanged.
        /// </summary>
        public ArrayList TransferItems
        {
            get
            {
                ArrayList alItems = new System.Collections.ArrayList();
                foreach (ServiceDocumentDetail serviceitem in this.Items)
                    alItems.Add(serviceitem);
                return alItems;
            }
        }

        /// <summary>
        /// Read-only aliases over SalesmanName and CustomerName; neither getter checks permissions.
        /// </summary>
        public string Salesman { get { return SalesmanName; } }
        public string DocumentReference { get { return CustomerName; } }

        /// <summary>
        /// Passes every argument unchanged to AddLineItemPart and returns its result typed as
        /// IAPIItemDetail.
        /// </summary>
        public IAPIItemDetail AddLineItemPartAPI(
            Customer customer,
            ProductItem part,
            decimal quantity,
            int taxgroupid,
            int inventoryaccountid)
        {
            return AddLineItemPart(
                customer,
                part,
                quantity,
                taxgroupid,
                inventoryaccountid);
        }

        /// <summary>
        /// Forwards to AddLineItemCoreCharge. linkid and coredays are passed through as given.
        /// </summary>
        public IAPIItemDetail AddLineItemCoreChargeAPI(
            ProductItem core,
            decimal quantity,
            Guid linkid,
            int taxgroupid,
            int inventoryaccountid,
            int coredays)
        {
            return AddLineItemCoreCharge(
                core,
                quantity,
                linkid,
                taxgroupid,
                inventoryaccountid,
                coredays);
        }

        /// <summary>
        /// Forwards to AddLineItemMisc with the final argument fixed to false, so callers of this
        /// entry point cannot choose that option.
        /// </summary>
        public IAPIItemDetail AddLineItemMiscAPI(
            Customer customer,
            FeesAndCharge misc,
            decimal quantity,
            Guid linkid,
            int taxgroupid,
            decimal partprice)
        {
            return AddLineItemMisc(
                customer,
                misc,
                quantity,
                linkid,
                taxgroupid,
                partprice,
                false);
        }

        private bool _ignoreCommitted = false;
        /// <summary>
        /// With true as the second argument, CanReadProperty and CanWriteProperty make CSLA throw
        /// when the current user lacks access instead of returning false.
        /// </summary>
        public bool IgnoreCommitted
        {
            get
            {
                CanReadProperty("IgnoreCommitted", true);
                return _ignoreCommitted;
            }
            set
            {
                CanWriteProperty("IgnoreCommitted", true);
                // Setting the same value again raises no change notice and does not mark the
                // object dirty.
                if (!_ignoreCommitted.Equals(value))
                {
                    _ignoreCommitted = value;
                    PropertyHasChanged("IgnoreCommitted");
                }
            }
        }

        /// <summary>
        /// Stops at the first warranty complaint. An empty Complaints collection returns false.
        /// </summary>
        public Boolean HasWarrantyComplaints()
        {
            Boolean Result = false;
            foreach (ServiceComplaint comp in this.Complaints)
                if (comp.ComplaintType == ServiceComplaint.eComplaintType.eWarranty)
                {
                    Result = true;
                    break;
                }
            return Result;
        }

        /// <summary>
        /// Same scan as HasWarrantyComplaints, but for customer complaints.
        /// </summary>
        public Boolean HasCustomerComplaints()
        {
            Boolean Result = false;
            foreach (ServiceComplaint comp in this.Complaints)
                if (comp.ComplaintType == ServiceComplaint.eComplaintType.eCustomer)
                {
                    Result = true;
                    break;
                }
            return Result;
        }

        /// <summary>
        /// Same scan, for internal complaints.
        /// </summary>
        public Boolean HasInternalComplaints()
        {
            Boolean Result = false;
            foreach (ServiceComplaint comp in this.Complaints)
                if (comp.ComplaintType == ServiceComplaint.eComplaintType.eInternal)
                {
                    Result = true;
                    break;
                }
            return Result;
        }

        public String NavID
        {
            get
            {
                CanReadProperty("NavID", true);
                return this._navID;
            }
            set
            {
                CanWriteProperty("NavID", true);

                // Null is stored as an empty string, so after any set through this property the
                // field never holds null.
                if (value == null)
                    value = string.Empty;
                if (!_navID.Equals(value))
                {
                    _navID = value;
                    PropertyHasChanged("NavID");
                }
            }
        }

        private bool _allowTimeEntry = false;
        public bool AllowTimeEntry
        {
            get
            {
                CanReadProperty("AllowTimeEntry", true);
                return _allowTimeEntry;
            }
            set
            {
                CanWriteProperty("AllowTimeEntry", true);
                if (!_allowTimeEntry.Equals(value))
                {
                    _allowTimeEntry = value;
                    PropertyHasChanged("AllowTimeEntry");
                }
            }
        }

        /// <summary>
        /// Clears tender amounts, reference text and manufacturer credit and farm plan data through
        /// their properties, so each field raises its own change notice only if it was not already
        /// clear. IsSettled, the warranty, internal and customer amounts, and the deposit fields
        /// are not touched.
        /// </summary>
        public void ResetSettlement()
        {
            AmountMfgCredit = decimal.Zero;
            AmountDeposit = decimal.Zero;
            AmountCreditCard = decimal.Zero;
            AmountContract = decimal.Zero;
            AmountCheck = decimal.Zero;
            AmountCash = decimal.Zero;
            AmountAccount = decimal.Zero;
            AmountGL = decimal.Zero;
            RefCheck = String.Empty;
            ContractRefID = 0;
            ContractRef = String.Empty;
            MfgCreditTypeId = 0;
            OtherRefID = 0;
            OtherRef = String.Empty;
            CreditCardRef = String.Empty;
            CreditCardTypeId = 0;
            FarmPlanCPN = String.Empty;
            FarmPlanDBC = String.Empty;
            MfgCreditAccount = String.Empty;
            MfgCreditTypeId = 0;
            AmountOther = decimal.Zero;
            SettledToGL = false;

            // AmountTendered and AmountChange are cleared after the tender amounts they were
            // derived from.
            AmountChange = 0;
            AmountTendered = 0;
        }

        public Guid DepositId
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
        /// The deposit amounts are plain fields with no permission check or PropertyHasChanged.
        /// Setting them does not mark the document dirty.
        /// </summary>
        private decimal _depositOriginalAmount = decimal.Zero;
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
        /// Original minus applied. For example, 100 original and 60 applied gives 40. Any non-zero
        /// result, including a negative one such as 100 minus 110 giving -10, makes Voidable false.
        /// </summary>
        public decimal DepositUnusedAmount
        {
            get 
            { 
                return DepositOriginalAmount - DepositAppliedAmount; 
            }
        }

        private decimal _depositAppliedAmount = decimal.Zero;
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
        /// Alternate names that read and write the MfgCredit and FarmPlan properties. Writes go
        /// through those properties' own setters.
        /// </summary>
        public string AuthorizationNumber
        {
            get
            {
                return this.MfgCreditAuthorization;
            }
            set
            {
                this.MfgCreditAuthorization = value;
            }
        }
        public string AccountNumber
        {
            get
            {
                return this.MfgCreditAccount;
            }
            set
            {
                this.MfgCreditAccount = value;
            }
        }
        public string DBC
        {
            get
            {
                return this.FarmPlanDBC;
            }
            set
            {
                this.FarmPlanDBC = value;
            }
        }
        public string CPN
        {
            get
            {
                return this.FarmPlanCPN;
            }
            set
            {
                this.FarmPlanCPN = value;
            }
        }
        /// <summary>
        /// Maps to AmountCreditCard, not to any document total.
        /// </summary>
        public decimal Amount
        {
            get
            {
                return this.AmountCreditCard;
            }
            set
            {
                this.AmountCreditCard = value;
            }
        }
        /// <summary>
        /// Read-only; returns the field directly with no CanReadProperty check.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return this._customerId;
            }
        }
        /// <summary>
        /// Plain flag with no change notification.
        /// </summary>
        private bool _manualProcessMfgCredit = false;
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
        /// Number and type of the document this one came from. SourceDocument formats them
        /// together.
        /// </summary>
        private int _sourceDocumentNumber = 0;
        private ServiceMaster.eDocumentType _sourceDocumentType = ServiceMaster.eDocumentType.eNA;

        /// <summary>
        /// Lists each complaint, then that complaint's item lines, then its labor lines. Lines
        /// whose ComplaintId matches no complaint are left out. For example, complaints A (id 1)
        /// and B (id 2), items i1→1, i2→2, i3→9 and labor l1→1 give [A, i1, l1, B, i2]. Every
        /// complaint rescans both collections.
        /// </summary>
        public ArrayList CreateFarmPlanLineItems()
        {
            //Need to creat a list of line items that have been grouped by complaint.
            ArrayList lineItems = new ArrayList();
            foreach (ServiceComplaint sComplaint in _complaints)
            {
                lineItems.Add(sComplaint);
                foreach (ServiceDocumentDetail sDetailItem in _items)
                    if (sDetailItem.ComplaintId == sComplaint.ServicecomplaintId)
                        lineItems.Add(sDetailItem);
                foreach (ServiceDocumentDetail sDetailLabor in _labor)
                    if (sDetailLabor.ComplaintId == sComplaint.ServicecomplaintId)
                        lineItems.Add(sDetailLabor);
            }
            return lineItems;
        }

        /// <summary>
        /// Plain field access. ResetSettlement sets it to empty.
        /// </summary>
        public string CreditCardRef
        {
            get
            {
                return this._creditCardRef;
            }
            set
            {
                this._creditCardRef = value;
            }
        }

        public Guid gSurrogateKey
        {
            get
            {
                return _gSurrogateKey;
            }
            set
            {
                _gSurrogateKey = value;
            }
        }
        internal void _details_ListChanged(object obj, EventArgs e)
        {
        }

        /// <summary>
        /// RenameableField1 to RenameableField25 all share this shape. There is no CanWriteProperty
        /// check, and PropertyHasChanged is called on every set, even when the value is unchanged,
        /// so any assignment marks the document dirty.
        /// </summary>
        public string RenameableField1
        {
            get
            {
                return this._renameableField1;
            }
            set
            {
                _renameableField1 = value;
                PropertyHasChanged("RenameableField1");
            }
        }

        public string RenameableField2
        {
            get
            {
                return this._renameableField2;
            }
            set
            {
                _renameableField2 = value;
                PropertyHasChanged("RenameableField2");
            }
        }

        public string RenameableField3
        {
            get
            {
                return this._renameableField3;
            }
            set
            {
                _renameableField3 = value;
                PropertyHasChanged("RenameableField3");
            }
        }

        public string RenameableField4
        {
            get
            {
                return this._renameableField4;
            }
            set
            {
                _renameableField4 = value;
                PropertyHasChanged("RenameableField4");
            }
        }

        public string RenameableField5
        {
            get
            {
                return this._renameableField5;
            }
            set
            {
                _renameableField5 = value;
                PropertyHasChanged("RenameableField5");
            }
        }

        public string RenameableField6
        {
            get
            {
                return this._renameableField6;
            }
            set
            {
                _renameableField6 = value;
                PropertyHasChanged("RenameableField6");
            }
        }

        public string RenameableField7
        {
            get
            {
                return this._renameableField7;
            }
            set
            {
                _renameableField7 = value;
                PropertyHasChanged("RenameableField7");
            }
        }

        public string RenameableField8
        {
            get
            {
                return this._renameableField8;
            }
            set
            {
                _renameableField8 = value;
                PropertyHasChanged("RenameableField8");
            }
        }

        public string RenameableField9
        {
            get
            {
                return this._renameableField9;
            }
            set
            {
                _renameableField9 = value;
                PropertyHasChanged("RenameableField9");
            }
        }

        /// <summary>
        /// Same unconditional-notify setter as the other renameable fields.
        /// </summary>
        public string RenameableField10
        {
            get
            {
                return this._renameableField10;
            }
            set
            {
                _renameableField10 = value;
                PropertyHasChanged("RenameableField10");
            }
        }

        public string RenameableField11
        {
            get
            {
                return this._renameableField11;
            }
            set
            {
                _renameableField11 = value;
                PropertyHasChanged("RenameableField11");
            }
        }

        public string RenameableField12
        {
            get
            {
                return this._renameableField12;
            }
            set
            {
                _renameableField12 = value;
                PropertyHasChanged("RenameableField12");
            }
        }

        public string RenameableField13
        {
            get
            {
                return this._renameableField13;
            }
            set
            {
                _renameableField13 = value;
                PropertyHasChanged("RenameableField13");
            }
        }

        public string RenameableField14
        {
            get
            {
                return this._renameableField14;
            }
            set
            {
                _renameableField14 = value;
                PropertyHasChanged("RenameableField14");
            }
        }

        public string RenameableField15
        {
            get
            {
                return this._renameableField15;
            }
            set
            {
                _renameableField15 = value;
                PropertyHasChanged("RenameableField15");
            }
        }

        public string RenameableField16
        {
            get
            {
                return this._renameableField16;
            }
            set
            {
                _renameableField16 = value;
                PropertyHasChanged("RenameableField16");
            }
        }

        public string RenameableField17
        {
            get
            {
                return this._renameableField17;
            }
            set
            {
                _renameableField17 = value;
                PropertyHasChanged("RenameableField17");
            }
        }

        public string RenameableField18
        {
            get
            {
                return this._renameableField18;
            }
            set
            {
                _renameableField18 = value;
                PropertyHasChanged("RenameableField18");
            }
        }

        public string RenameableField19
        {
            get
            {
                return this._renameableField19;
            }
            set
            {
                _renameableField19 = value;
                PropertyHasChanged("RenameableField19");
            }
        }

        /// <summary>
        /// Same pattern as RenameableField1.
        /// </summary>
        public string RenameableField20
        {
            get
            {
                return this._renameableField20;
            }
            set
            {
                _renameableField20 = value;
                PropertyHasChanged("RenameableField20");
            }
        }

        public string RenameableField21
        {
            get
            {
                return this._renameableField21;
            }
            set
            {
                _renameableField21 = value;
                PropertyHasChanged("RenameableField21");
            }
        }

        public string RenameableField22
        {
            get
            {
                return this._renameableField22;
            }
            set
            {
                _renameableField22 = value;
                PropertyHasChanged("RenameableField22");
            }
        }

        public string RenameableField23
        {
            get
            {
                return this._renameableField23;
            }
            set
            {
                _renameableField23 = value;
                PropertyHasChanged("RenameableField23");
            }
        }

        public string RenameableField24
        {
            get
            {
                return this._renameableField24;
            }
            set
            {
                _renameableField24 = value;
                PropertyHasChanged("RenameableField24");
            }
        }

        public string RenameableField25
        {
            get
            {
                return this._renameableField25;
            }
            set
            {
                _renameableField25 = value;
                PropertyHasChanged("RenameableField25");
            }
        }

        /// <summary>
        /// Permission-checked like the other CSLA properties. SourceDocument reads it through this
        /// getter, so that check also runs when the label is built.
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
        public ServiceMaster.eDocumentType SourceDocumentType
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
        /// Combines a type label with the number. For example, eServiceRepairOrder with number 1042
        /// gives "Repair Order 1042". Any other type, including the default eNA, gives an empty
        /// string and leaves the number out.
        /// </summary>
        public string SourceDocument
        {
            get
            {
                switch (SourceDocumentType)
                {
                    case ServiceMaster.eDocumentType.eEstimate: return "Estimate " + SourceDocumentNumber.ToString();
                    case ServiceMaster.eDocumentType.eSalesOrder: return "Sales Order " + SourceDocumentNumber.ToString();
                    case ServiceMaster.eDocumentType.eInvoice: return "Invoice " + SourceDocumentNumber.ToString();
                    case ServiceMaster.eDocumentType.eWholegoodEstimate: return "Wholegood Estimate " + SourceDocumentNumber.ToString();
                    case ServiceMaster.eDocumentType.eWholegoodSalesOrder: return "Wholegood Sales Order " + SourceDocumentNumber.ToString();
                    case ServiceMaster.eDocumentType.eWholegoodInvoice: return "Wholegood Invoice " + SourceDocumentNumber.ToString();
                    case ServiceMaster.eDocumentType.eServiceEstimate: return "Repair Estimate " + SourceDocumentNumber.ToString();
                    case ServiceMaster.eDocumentType.eServiceRepairOrder: return "Repair Order " + SourceDocumentNumber.ToString();
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Customer deduct total. SetTotalValues writes it together with the warranty deduct.
        /// </summary>
        private decimal _totalCustomerDeduct = 0;
        public decimal TotalCustomerDeduct
        {
            get
            {
                CanReadProperty("TotalCustomerDeduct", true);
                return _totalCustomerDeduct;
            }
            set
            {
                CanWriteProperty("TotalCustomerDeduct", true);
                if (!_totalCustomerDeduct.Equals(value))
                {
                    _totalCustomerDeduct = value;
                    PropertyHasChanged("TotalCustomerDeduct");
                }
            }
        }
        private decimal _totalWarrantyDeduct = 0;
        public decimal TotalWarrantyDeduct
        {
            get
            {
                CanReadProperty("TotalWarrantyDeduct", true);
                return _totalWarrantyDeduct;
            }
            set
            {
                CanWriteProperty("TotalWarrantyDeduct", true);
                if (!_totalWarrantyDeduct.Equals(value))
                {
                    _totalWarrantyDeduct = value;
                    PropertyHasChanged("TotalWarrantyDeduct");
                }
            }
        }
        /// <summary>
        /// TotalCustomerTaxable through TotalTax share the permission-checked setter. They are
        /// normally filled as a group by SetTotalValues.
        /// </summary>
        public decimal TotalCustomerTaxable
        {
            get
            {
                CanReadProperty("TotalCustomerTaxable", true);
                return _total_customer_taxable;
            }
            set
            {
                CanWriteProperty("TotalCustomerTaxable", true);
                if (!_total_customer_taxable.Equals(value))
                {
                    _total_customer_taxable = value;
                    PropertyHasChanged("TotalCustomerTaxable");
                }
            }
        }
        public decimal TotalCustomerNon
        {
            get
            {
                CanReadProperty("TotalCustomerNon", true);
                return _total_customer_non;
            }
            set
            {
                CanWriteProperty("TotalCustomerNon", true);
                if (!_total_customer_non.Equals(value))
                {
                    _total_customer_non = value;
                    PropertyHasChanged("TotalCustomerNon");
                }
            }
        }
        public decimal TotalWarrantyTaxable
        {
            get
            {
                CanReadProperty("TotalWarrantyTaxable", true);
                return _total_warranty_taxable;
            }
            set
            {
                CanWriteProperty("TotalWarrantyTaxable", true);
                if (!_total_warranty_taxable.Equals(value))
                {
                    _total_warranty_taxable = value;
                    PropertyHasChanged("TotalWarrantyTaxable");
                }
            }
        }
        public decimal TotalWarrantyNon
        {
            get
            {
                CanReadProperty("TotalWarrantyNon", true);
                return _total_warranty_non;
            }
            set
            {
                CanWriteProperty("TotalWarrantyNon", true);
                if (!_total_warranty_non.Equals(value))
                {
                    _total_warranty_non = value;
                    PropertyHasChanged("TotalWarrantyNon");
                }
            }
        }
        public decimal TotalInternalTaxable
        {
            get
            {
                CanReadProperty("TotalInternalTaxable", true);
                return _total_internal_taxable;
            }
            set
            {
                CanWriteProperty("TotalInternalTaxable", true);
                if (!_total_internal_taxable.Equals(value))
                {
                    _total_internal_taxable = value;
                    PropertyHasChanged("TotalInternalTaxable");
                }
            }
        }
        public decimal TotalInternalNon
        {
            get
            {
                CanReadProperty("TotalInternalNon", true);
                return _total_internal_non;
            }
            set
            {
                CanWriteProperty("TotalInternalNon", true);
                if (!_total_internal_non.Equals(value))
                {
                    _total_internal_non = value;
                    PropertyHasChanged("TotalInternalNon");
                }
            }
        }
        public decimal TotalTax
        {
            get
            {
                CanReadProperty("TotalTax", true);
                return _total_tax;
            }
            set
            {
                CanWriteProperty("TotalTax", true);
                if (!_total_tax.Equals(value))
                {
                    _total_tax = value;
                    PropertyHasChanged("TotalTax");
                }
            }
        }

        /// <summary>
        /// Plain property that defaults to eNA and raises no change notification.
        /// </summary>
        private Transaction.ReferenceType _otherReferenceType = Transaction.ReferenceType.eNA;
        public Transaction.ReferenceType OtherReferenceType
        {
            get { return _otherReferenceType; }
            set { _otherReferenceType = value; }
        }

        public string FreewayOrderId
        {
            get { return _freewayOrderId; }
            set { _freewayOrderId = value; }
        }

        /// <summary>
        /// The wholegood and name fields from here through SalesmanName are plain get/set
        /// properties: no permission check and no dirty marking.
        /// </summary>
        public string WGStockNumber
        {
            get { return _wgStockNumber; }
            set { _wgStockNumber = value; }
        }
        /// <summary>
        /// Prefixes the stock number with the wholegood id in parentheses. For example, id 57 and
        /// stock "A100" give "(57) A100"; a null stock number gives "(57) ".
        /// </summary>
        public string WGIDStockNumber
        {
            get 
            {
                return "(" + _wholegoodId.ToString() + ") " + this._wgStockNumber;
            }
        }
        public string WGSerialNumber
        {
            get { return _wgSerialNumber; }
            set { _wgSerialNumber = value; }
        }
        public string WGDescription
        {
            get { return _wgDescription; }
            set { _wgDescription = value; }
        }
        public string WGLicense
        {
            get { return _wgLicense; }
            set { _wgLicense = value; }
        }

        public string WGFleetNumber
        {
            get { return _wgFleetNumber; }
            set { _wgFleetNumber = value; }
        }

        private SmartDate _wgInServiceDate;
        public SmartDate WGInServiceDate
        {
            get { return _wgInServiceDate; }
            set { _wgInServiceDate = value; }
        }

        public string WGMake
        {
            get { return _wgMake; }
            set { _wgMake = value; }
        }
        public string WGModel
        {
            get { return _wgModel; }
            set { _wgModel = value; }
        }
        public string WGYear
        {
            get { return _wgYear; }
            set { _wgYear = value; }
        }
        public string WGYearMakeModel
        {
            get { return _wgYearMakeModel; }
            set { _wgYearMakeModel = value; }
        }
        public string ServiceWriter
        {
            get { return _serviceWriter; }
            set { _serviceWriter = value; }
        }
        public string SalesmanName
        {
            get { return _salesmanName; }
            set { _salesmanName = value; }
        }

        /// <summary>
        /// Customer and warranty billing details from here on are plain fields used for display.
        /// Setting them does not mark the document dirty.
        /// </summary>
        public string PaymentTermsDescription
        {
            get { return _PaymentTermsDescription; }
            set { _PaymentTermsDescription = value; }
        }
        public string WarrantyPaymentTermsDescription
        {
            get { return _WarrantyPaymentTermsDescription; }
            set { _WarrantyPaymentTermsDescription = value; }
        }
        private SmartDate _WarrantyDueDate;
        public SmartDate WarrantyDueDate
        {
            get { return this._WarrantyDueDate; }
            set { _WarrantyDueDate = value; }
        }
        private string _WarrantyRefID = String.Empty;
        public string WarrantyRefID
        {
            get { return this._WarrantyRefID; }
            set { _WarrantyRefID = value; }
        }
        public string WarrantyCustomerName
        {
            get { return this._WarrantyCustomerName; }
            set { _WarrantyCustomerName = value; }
        }
        public string WarrantyCustomerAddress1
        {
            get { return this._WarrantyCustomerAddress1; }
            set { _WarrantyCustomerAddress1 = value; }
        }
        public string WarrantyCustomerAddress2
        {
            get { return this._WarrantyCustomerAddress2; }
            set { _WarrantyCustomerAddress2 = value; }
        }
        public string WarrantyCustomerCity
        {
            get { return this._WarrantyCustomerCity; }
            set { _WarrantyCustomerCity = value; }
        }
        public string WarrantyCustomerState
        {
            get { return this._WarrantyCustomerState; }
            set { _WarrantyCustomerState = value; }
        }
        public string WarrantyCustomerZip
        {
            get { return this._WarrantyCustomerZip; }
            set { _WarrantyCustomerZip = value; }
        }
        public string CustomerRefID
        {
            get { return this._customerrefid; }
            set { this._customerrefid = value; }
        }
        private string _ResellerNumber = String.Empty;
        public string ResellerNumber
        {
            get { return this._ResellerNumber; }
            set { _ResellerNumber = value; }
        }
        private string _TaxExemptExpiration;
        public string TaxExemptExpiration
        {
            get { return this._TaxExemptExpiration; }
            set { _TaxExemptExpiration = value; }
        }
        private string _displayDocumentType = String.Empty;
        public string DisplayDocumentType
        {
            get { return this._displayDocumentType; }
            set { _displayDocumentType = value; }
        }
        private string _creditCardDescription = String.Empty;
        public string CreditCardDescription
        {
            get { return this._creditCardDescription; }
            set { _creditCardDescription = value; }
        }
        private string _MfgCreditTypeDescription = String.Empty;
        public string MfgCreditTypeDescription
        {
            get { return this._MfgCreditTypeDescription; }
            set { _MfgCreditTypeDescription = value; }
        }
        private string _MfgCreditData = String.Empty;
        public string MfgCreditData
        {
            get { return this._MfgCreditData; }
            set { _MfgCreditData = value; }
        }
        private bool _IncludeCustomerRefID = false;
        public bool IncludeCustomerRefID
        {
            get { return this._IncludeCustomerRefID; }
            set { _IncludeCustomerRefID = value; }
        }
        private decimal _bodsTaxableAmount = 0;
        private decimal _bodsNonTaxableAmount = 0;
        #endregion

        #region Public/Private Methods
        /// <summary>
        /// Assigns each total through its property, so only values that actually differ raise
        /// change notices. Callers must supply all nine values. An argument left at zero overwrites
        /// the stored total with zero.
        /// </summary>
        public void SetTotalValues(
            decimal total_customer_taxable,
            decimal total_customer_non,
            decimal total_warranty_taxable,
            decimal total_warranty_non,
            decimal total_internal_taxable,
            decimal total_internal_non,
            decimal tax,
            decimal customer_deduct,
            decimal warranty_deduct)
        {
            TotalCustomerTaxable = total_customer_taxable;
            TotalCustomerNon = total_customer_non;
            TotalWarrantyTaxable = total_warranty_taxable;
            TotalWarrantyNon = total_warranty_non;
            TotalInternalTaxable = total_internal_taxable;
            TotalInternalNon = total_internal_non;
            TotalTax = tax;
            TotalCustomerDeduct = customer_deduct;
            TotalWarrantyDeduct = warranty_deduct;
        }
        /// <summary>
        /// Only Items is checked, not Labor. Any item with a non-zero PurchaseOrderId gives
        /// eShipped. An empty Items collection gives eToBeShipped.
        /// </summary>
        public ServiceMaster.eOrderStatus OrderedStatus
        {
            get
            {
                foreach (ServiceDocumentDetail sddetail in this.Items)
                {
                    if (sddetail.PurchaseOrderId != 0) return ServiceMaster.eOrderStatus.eShipped;
                }
                return ServiceMaster.eOrderStatus.eToBeShipped;
            }
        }
        /// <summary>
        /// Text version of OrderedStatus with the same rule: "Ordered" if any item has a purchase
        /// order, otherwise "To Be Ordered".
        /// </summary>
        public string OrderedStatusDesc
        {
            get
            {
                foreach (ServiceDocumentDetail sddetail in this.Items)
                {
                    if (sddetail.PurchaseOrderId != 0) return "Ordered";
                }
                return "To Be Ordered";
            }
        }
        /// <summary>
        /// Write-only. Values assigned here cannot be read back through this property.
        /// </summary>
        public int CoreExpirationDays
        {
            set
            {
                this._coreExpirationDays = value;
            }
        }
        /// <summary>
        /// Priority order: settled, then either child collection read-only, then the stored
        /// _readOnly flag. The flag can only make an editable document read-only, never the
        /// reverse.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                if (this.IsSettled) return true;
                if (this.Items.ReadOnly || this.Labor.ReadOnly) return true;
                return this._readOnly;
            }
        }
        public bool Voidable
        {
            get
            {
                // Starts from the child collections and IsNew. Each later check can only turn the
                // result false. For example, with Items voidable, Labor editable and the document
                // saved, a non-zero account amount on a partially paid customer invoice gives
                // false.
                Boolean result = this.Items.Voidable && !this.Labor.ReadOnly && !this.IsNew;
                if (this._amountAccount != decimal.Zero)
                {
                    if (this._customerInvoiceStatus == ServiceMaster.eInvoiceStatus.ePartial || this._customerInvoiceStatus == ServiceMaster.eInvoiceStatus.eClosed)
                        result = false;
                }
                if (this._amountWarranty != decimal.Zero)
                {
                    if (this._warrantyInvoiceStatus == ServiceMaster.eInvoiceStatus.ePartial || this._warrantyInvoiceStatus == ServiceMaster.eInvoiceStatus.eClosed)
                        result = false;
                }
                if (this.DepositUnusedAmount != decimal.Zero)
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Header rules are each prefixed "ServiceDocument:" and end in a newline. Detail and note
        /// text is appended exactly as each child returns it. Complaints contribute nothing.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var _rule in this.BrokenRulesCollection)
                    sb.Append("ServiceDocument:" + _rule.Description + Environment.NewLine);
                foreach (ServiceDocumentDetail detail in this._items)
                    sb.Append(detail.BrokenRules);
                foreach (ServiceDocumentDetail detail in this._labor)
                    sb.Append(detail.BrokenRules);
                foreach (ServiceNote note in this._notes)
                    sb.Append(note.BrokenRules);
                return sb.ToString();
            }
        }
        /// <summary>
        /// Wholegood and service types share the plain labels. eServiceEstimate shows as "Estimate"
        /// here but as "Repair Estimate" in SourceDocument. Unlisted types give an empty string.
        /// </summary>
        public string DocumentTypeString
        {
            get
            {
                switch (_documentType)
                {
                    case ServiceMaster.eDocumentType.eInvoice: return "Invoice";
                    case ServiceMaster.eDocumentType.eEstimate: return "Estimate";
                    case ServiceMaster.eDocumentType.eSalesOrder: return "Sales Order";
                    case ServiceMaster.eDocumentType.eWholegoodInvoice: return "Invoice";
                    case ServiceMaster.eDocumentType.eWholegoodEstimate: return "Estimate";
                    case ServiceMaster.eDocumentType.eWholegoodSalesOrder: return "Sales Order";
                    case ServiceMaster.eDocumentType.eServiceRepairOrder: return "Repair Order";
                    case ServiceMaster.eDocumentType.eServiceEstimate: return "Estimate";
                    default:
                        return "";
                }
            }
        }
        #region ComplaintTotals

        /// <summary>
        /// Sums SubTotal over lines in selectedcollection that belong to complaints of the given
        /// type and fall in linecategory. eItem covers item, core charge and core return lines. For
        /// example, one customer complaint with an item at 50, a core return at -10 and a labor
        /// line at 80 gives 40 for eItem. A line is added once per matching complaint, so two
        /// complaints sharing one id count it twice.
        /// </summary>
        private decimal ComplaintTotals(
            ServiceComplaint.eComplaintType complainttype,
            ServiceMaster.eLineCategory linecategory,
            ServiceDocumentDetails selectedcollection)
        {
            decimal totals;

            // Starts at zero, so no matching complaints or lines returns 0.
            totals = default(decimal);
            foreach (ServiceComplaint comp in this._complaints)
            {
                if (comp.ComplaintType == complainttype)
                {
                    foreach (ServiceDocumentDetail detail in selectedcollection)
                    {
                        if (detail.ComplaintId == comp.ServicecomplaintId)
                        {
                            switch (linecategory)
                            {
                                case ServiceMaster.eLineCategory.eItem:
                                    if (detail.LineTypeId == ServiceMaster.eLineType.eCoreCharge ||
                                        detail.LineTypeId == ServiceMaster.eLineType.eCoreReturn ||
                                        detail.LineTypeId == ServiceMaster.eLineType.eItem)
                                        totals += detail.SubTotal;
                                    break;
                                case ServiceMaster.eLineCategory.eMisc:
                                    if (detail.LineTypeId == ServiceMaster.eLineType.eMisc)
                                        totals += detail.SubTotal;
                                    break;
                                case ServiceMaster.eLineCategory.eLabor:
                                    if (detail.LineTypeId == ServiceMaster.eLineType.eLabor)
                                        totals += detail.SubTotal;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return totals;
        }
        /// <summary>
        /// Same complaint matching as the overload above but with no line-type filter: every line
        /// linked to a complaint of that type is summed.
        /// </summary>
        private decimal ComplaintTotals(
            ServiceComplaint.eComplaintType complainttype,
            ServiceDocumentDetails selectedcollection)
        {
            decimal totals;

            totals = default(decimal);
            foreach (ServiceComplaint comp in this._complaints)
            {
                if (comp.ComplaintType == complainttype)
                {
                    foreach (ServiceDocumentDetail detail in selectedcollection)
                    {
                        if (detail.ComplaintId == comp.ServicecomplaintId)
                            totals += detail.SubTotal;
                    }
                }
            }
            return totals;
        }

        #endregion
        #endregion
    }
}
