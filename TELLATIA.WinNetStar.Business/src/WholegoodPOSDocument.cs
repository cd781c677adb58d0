/*
 * Holds one wholegood point-of-sale document (estimate, sales order or invoice) as a CSLA child
 * business object, with its line items in Details and records of removed lines in DeletedLines.
 * Header fields cover customer, ship-to, tender amounts, manufacturer credit, farm plan, deposit
 * and KCom data, while the totals are built from the stored header subtotals plus tax summed over
 * the lines. Property setters raise in-memory KCom change flags that UpdateKCom reads, sends
 * through KComRestCall and then clears. A parent creates or loads the document through the
 * internal factories: Fetch reads the header row, then the lines and deleted lines from the next
 * two result sets, and derives the status. Insert and Update write the header through stored
 * procedures inside the caller's SqlTransaction before saving the children.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Windows.Forms;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Both private constructors call MarkAsChild, so the parent saves this object through Insert,
    /// Update or DeleteSelf rather than the object saving itself. The Serializable attribute lets
    /// the document and its collections be serialized, and OnDeserialized re-attaches the details
    /// handler afterwards. The three API methods below return lines typed as IAPIItemDetail for the
    /// IAPIItemDocument interface.
    /// </summary>
    [Serializable]
    public class WholegoodPOSDocument : BusinessBase<WholegoodPOSDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
    {
        #region Friendly Business Properties

        /// <summary>
        /// Read-only from outside. It is filled only from an optional TrackingNumber column during
        /// load and is not among the insert or update parameters, so it always reflects the stored
        /// value from the last load.
        /// </summary>
        private string _trackingNumber = string.Empty;
        /// <summary>
        /// PrintInvoiceNumber and PrintDocumentNumber are filled from optional reader columns when
        /// present. Neither is passed to the save procedures, so a value assigned here lasts only
        /// for the life of this object.
        /// </summary>
        public string PrintInvoiceNumber { get; set; } = string.Empty;
        public string PrintDocumentNumber { get; set; } = string.Empty;

        /// <summary>
        /// The four KCom change flags record which parts of the document UpdateKCom must send.
        /// Setters raise them through SetKComChanges, DetailsKComChanges raises the details flag,
        /// and ResetKComChanges clears all four. They are neither loaded nor saved, so a freshly
        /// fetched document starts with every flag false.
        /// </summary>
        private bool _kcomShippingAddressChange = false;
        private bool _kcomBillingAddressChange = false;
        private bool _kcomDetailsChanged = false;
        private bool _kcomSummaryChanged = false;
        /// <summary>
        /// KCom ids and the billing and shipping names are loaded from optional columns and always
        /// sent to both save procedures, even when empty. Their setters raise no KCom change flag.
        /// </summary>
        private string _kcomCustId = string.Empty;
        private string _kcomBillingFirstName = string.Empty;
        private string _kcomBillingLastName = string.Empty;
        private string _kcomBillingCompanyName = string.Empty;
        private string _kcomShippingFirstName = string.Empty;
        private string _kcomShippingLastName = string.Empty;
        private string _kcomShippingCompanyName = string.Empty;
        private string _kcomId = string.Empty;
        /// <summary>
        /// Decides DBSCustID: when true the document reports the customer id as "0" instead of
        /// CustomerId. It defaults to false and stays false when the IsCashCustomer column is
        /// missing on load.
        /// </summary>
        private bool _isCashCustomer = false;
        /// <summary>
        /// A new Guid per construction. Fetch replaces it with the stored DepositID, and CopyNew
        /// issues a fresh one so a copied document never shares its source's deposit id.
        /// </summary>
        private Guid _depositId = System.Guid.NewGuid();
        private string _creditCardRef = string.Empty;
        /// <summary>
        /// Given a new Guid at construction. No load or save path in this class reads or writes it,
        /// so it keeps that value unless a caller assigns one.
        /// </summary>
        private Guid _gSurrogateKey = System.Guid.NewGuid();
        private string _customerName = string.Empty;
        private string _customerAddress1 = string.Empty;
        private string _customerAddress2 = string.Empty;
        private string _customerCity = string.Empty;
        private string _customerState = string.Empty;
        private string _customerZip = string.Empty;
        private string _customerContact = string.Empty;
        private string _shipAttention = string.Empty;
        private string _shipAddress1 = string.Empty;
        private string _shipAddress2 = string.Empty;
        private string _shipCity = string.Empty;
        private string _shipState = string.Empty;
        private string _shipZip = string.Empty;
        /// <summary>
        /// The ship date defaults to today. The ShipTo setter also resets it to today whenever
        /// shipping is switched on.
        /// </summary>
        private SmartDate _shippingDate = new SmartDate(DateTime.Today);
        private string _customerPO = string.Empty;
        private string _memo = string.Empty;
        private string _printedmemo = string.Empty;
        private string _contractRef = string.Empty;
        private string _otherRef = string.Empty;
        private string _checkNumber = string.Empty;
        private SmartDate _dueDate = new SmartDate(DateTime.Today);
        private string _salesman = string.Empty;
        /// <summary>
        /// The invoice date starts with the current time of day, while the other default dates use
        /// midnight of today. CopyNew later sets it to today.
        /// </summary>
        private SmartDate _invoiceDate = new SmartDate(DateTime.Now);
        private string _freewayOrderId = string.Empty;

        /// <summary>
        /// Both audit names come from the current Csla principal at construction. ExecuteUpdate
        /// refreshes the modified name and date just before each update, while the created values
        /// are kept as constructed or loaded.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _createdByDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Manufacturer credit account and authorization. An empty value is saved as NULL, and the
        /// common rules limit each to 50 characters.
        /// </summary>
        private string _mfgCreditAccount = string.Empty;
        private string _mfgCreditAuthorization = string.Empty;

        /// <summary>
        /// Farm plan codes. The DBC and CPN properties forward to these, ResetSettlement and
        /// CopyNew clear them, and an empty value is saved as NULL.
        /// </summary>
        private string _farmPlanDBC = string.Empty;
        private string _farmPlanCPN = string.Empty;
        /// <summary>
        /// Replaced by the stored FarmPlanTransaction_ID on load and by a fresh Guid in CopyNew. It
        /// is always sent on save, never as NULL.
        /// </summary>
        private Guid _farmplantransactionId = System.Guid.NewGuid();
        private string _mfgCreditTerms = string.Empty;

        /// <summary>
        /// Descriptions that go with the farm plan codes. CopyNew clears them, and an empty value
        /// is saved as NULL.
        /// </summary>
        private string _farmPlanDBCDescription = string.Empty;
        private string _farmPlanCPNDescription = string.Empty;

        /// <summary>
        /// Twenty-five free-text fields, loaded from optional columns and always sent on insert and
        /// update, even when empty. Their setters skip the equality test, so assigning the same
        /// value still marks the object dirty.
        /// </summary>
        private string _renameableField1 = string.Empty;
        private string _renameableField2 = string.Empty;
        private string _renameableField3 = string.Empty;
        private string _renameableField4 = string.Empty;
        private string _renameableField5 = string.Empty;
        private string _renameableField6 = string.Empty;
        private string _renameableField7 = string.Empty;
        private string _renameableField8 = string.Empty;
        private string _renameableField9 = string.Empty;
        private string _renameableField10 = string.Empty;
        private string _renameableField11 = string.Empty;
        private string _renameableField12 = string.Empty;
        private string _renameableField13 = string.Empty;
        private string _renameableField14 = string.Empty;
        private string _renameableField15 = string.Empty;

        private string _renameableField16 = string.Empty;
        private string _renameableField17 = string.Empty;
        private string _renameableField18 = string.Empty;
        private string _renameableField19 = string.Empty;
        private string _renameableField20 = string.Empty;
        private string _renameableField21 = string.Empty;
        private string _renameableField22 = string.Empty;
        private string _renameableField23 = string.Empty;
        private string _renameableField24 = string.Empty;
        private string _renameableField25 = string.Empty;

        /// <summary>
        /// The document date is not read from the database. UpdateChildren copies it onto every
        /// line right before the lines are saved, which is how it reaches storage.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);

        /// <summary>
        /// Loaded from an optional EstimateStatus column and not used anywhere else in this class.
        /// </summary>
        private int _estimateStatus;
        /// <summary>
        /// Stored status codes read during load. Fetch turns them into _invoiceStatus for sales
        /// orders, and a non-zero override takes precedence over the sales-order code.
        /// </summary>
        private int _overrideStatus;
        private int _salesOrderStatus;
        /// <summary>
        /// Number and type of the document this one came from. SourceDocument formats them into a
        /// label, and a zero value of either is saved as NULL.
        /// </summary>
        private int _sourceDocumentNumber;
        private WholegoodPOSMaster.eDocumentType _sourceDocumentType;
        /// <summary>
        /// Deposit amounts are plain fields without change tracking. The unused part is original
        /// minus applied, and it feeds NetAmountDue, Voidable and the sales-order status chosen in
        /// Fetch.
        /// </summary>
        private decimal _depositOriginalAmount;
        private decimal _depositAppliedAmount;
        /// <summary>
        /// IsDeposit and IsReturn are loaded and always saved, but their setters do not mark the
        /// object dirty.
        /// </summary>
        private bool _isDeposit;
        private bool _isReturn;
        /// <summary>
        /// Database key. It is filled by load or by the insert's output parameter, and MakeNew and
        /// CopyNew reset it to zero.
        /// </summary>
        private int _posdocumentId;
        private int _documentID;
        /// <summary>
        /// The document type selects the status rules in Fetch, the KCom status text in UpdateKCom,
        /// the label in DocumentTypeString, and whether a loaded document is read-only.
        /// </summary>
        private WholegoodPOSMaster.eDocumentType _documentType;
        private int _invoiceNumber;
        /// <summary>
        /// Not loaded from any column. Fetch derives it from the stored status codes, payment type
        /// and remaining amount, and it is not among the save parameters.
        /// </summary>
        private WholegoodPOSMaster.eStatus _invoiceStatus;
        private bool _shipTo;
        /// <summary>
        /// Shipping method id. Zero means none, is saved as NULL, and fails ShipMethodRequired
        /// while ShipTo is true.
        /// </summary>
        private int _shippingMethod;
        private int _paymenttermsId;
        private int _pricelevelId;
        private int _customerPOId;
        /// <summary>
        /// Tender amounts by method. Each is saved as NULL when zero, and ResetSettlement and
        /// CopyNew return them to zero.
        /// </summary>
        private decimal _amountAccount;
        private decimal _amountCash;
        private decimal _amountCheck;
        private decimal _amountCreditCard;
        private decimal _amountContract;
        private decimal _amountDeposit;
        private decimal _amountOther;
        private int _contractRefID;
        private int _otherRefID;
        /// <summary>
        /// Reference type for other-account payments. It is neither read from the reader nor sent
        /// on save, so it exists in memory only.
        /// </summary>
        private Transaction.ReferenceType _otherReferenceType;
        private int _cCType;
        private int _customerId;
        private int _locationId;
        /// <summary>
        /// Credit limit and available credit are set by SetCustomerInformation or by load, with no
        /// change tracking. CustomerBalance is their difference.
        /// </summary>
        private decimal _creditLimit;
        private decimal _availableCredit;
        private int _daysPastDue;
        private int _taxgroupId;
        private int _taxStatusId;
        private decimal _taxRate;
        private int _customerType;
        /// <summary>
        /// The payment type feeds both Voidable and the invoice status derived in Fetch, where
        /// cash, credit and check invoices count as closed.
        /// </summary>
        private WholegoodPOSMaster.ePaymentType _paymentType;
        private decimal _amountTendered;
        private decimal _amountChange;
        /// <summary>
        /// Header subtotals stored with the document. SubTotalTaxable, SubTotalNonTaxable and the
        /// totals built on them read these fields directly instead of summing the lines.
        /// </summary>
        private decimal _taxableAmount;
        private decimal _nonTaxableAmount;
        private int _salesmanId;
        private byte[] _checkStamp;
        private int _convertedposdocumentId;
        /// <summary>
        /// The conversion link and flag are always sent on save, even when zero or false.
        /// </summary>
        private bool _hasBeenConverted;
        private bool _settledToGL;
        private decimal _amountMfgCredit;
        private int _mfgCreditTypeId;
        private int _refID;
        private int _originalRefID;
        private bool _mfgCreditApproved;
        /// <summary>
        /// Remaining balance read on load. Only Fetch uses it, to choose the invoice status.
        /// </summary>
        private decimal _remaining;
        /// <summary>
        /// Line items. FetchChildren replaces this instance with the loaded collection, so code
        /// holding the earlier instance does not see the document's loaded lines.
        /// </summary>
        private WholegoodPOSDocumentDetails _details = WholegoodPOSDocumentDetails.NewWholegoodPOSDocumentDetails();
        /// <summary>
        /// Records of removed lines. AddLineItemToDeleted appends to it, FetchChildren loads it,
        /// and UpdateChildren saves it after the lines.
        /// </summary>
        private ServiceDocumentDetailDeletes _deletedLines = ServiceDocumentDetailDeletes.NewServiceDocumentDetailDeletes();

        public System.Collections.ArrayList TransferItems
        {
            // Builds a new ArrayList on each read, in Details order, so adding or removing entries
            // in the returned list does not change Details.
            get
            {
                ArrayList items = new ArrayList();

                foreach (WholegoodPOSDocumentDetail detail in Details)
                {
                    items.Add(detail);
                }

                return items;
            }
        }

        /// <summary>
        /// Gets the document reference.
        /// </summary>
        /// <value>The customer name.</value>
        public string DocumentReference
        {
            // Returns CustomerName, so the read passes through that property's CanReadProperty
            // check.
            get
            {
                return CustomerName;
            }
        }

        /// <summary>
        /// Interface entry point. It forwards to AddLineItemPart unchanged and returns the new line
        /// typed as IAPIItemDetail.
        /// </summary>
        public IAPIItemDetail AddLineItemPartAPI(Customer customer, ProductItem part, decimal quantity, int taxgroupid, int inventoryaccountid)
        {
            return AddLineItemPart(customer, part, quantity, taxgroupid, inventoryaccountid);
        }

        /// <summary>
        /// Forwards to AddLineItemCoreCharge. Passing the part line's LinkID as linkid lets
        /// RemoveLineItem later remove the core charge together with its part.
        /// </summary>
        public IAPIItemDetail AddLineItemCoreChargeAPI(ProductItem core, decimal quantity, Guid linkid, int taxgroupid, int inventoryaccountid, int coredays)
        {
            return AddLineItemCoreCharge(core, quantity, linkid, taxgroupid, inventoryaccountid, coredays);
        }

        /// <summary>
        /// Forwards to AddLineItemMisc with skipCalculation false. A percentage fee is therefore
        /// computed as Percentage times partprice before the minimum and maximum are applied.
        /// </summary>
        public IAPIItemDetail AddLineItemMiscAPI(Customer customer, FeesAndCharge misc, decimal quantity, System.Guid linkid, int taxgroupid, decimal partprice)
        {
            return AddLineItemMisc(customer, misc, quantity, linkid, taxgroupid, partprice, false);
        }

        /// <summary>
        /// Clears every KCom change flag. UpdateKCom calls it after its requests so the same
        /// changes are not sent again by the next call.
        /// </summary>
        public void ResetKComChanges()
        {
            _kcomShippingAddressChange = false;
            _kcomBillingAddressChange = false;
            _kcomDetailsChanged = false;
            _kcomSummaryChanged = false;
        }

        /// <summary>
        /// Kinds of change tracked for KCom, numbered from 1. SetKComChanges maps each kind to one
        /// or two flags.
        /// </summary>
        public enum eKComChangeType
        {
            eShipping = 1,
            eBilling = 2,
            eDetails = 3,
            eSummary = 4
        }

        /// <summary>
        /// Shipping and detail changes also raise the summary flag, so UpdateKCom sends the summary
        /// status after them. A billing change raises only the billing flag, and a value outside
        /// the four cases changes nothing.
        /// </summary>
        public void SetKComChanges(eKComChangeType changetype)
        {
            switch (changetype)
            {
                case eKComChangeType.eShipping:
                    _kcomShippingAddressChange = true;
                    _kcomSummaryChanged = true;
                    break;
                case eKComChangeType.eBilling:
                    _kcomBillingAddressChange = true;
                    break;
                case eKComChangeType.eDetails:
                    _kcomDetailsChanged = true;
                    _kcomSummaryChanged = true;
                    break;
                case eKComChangeType.eSummary:
                    _kcomSummaryChanged = true;
                    break;
            }
        }

        public void DetailsKComChanges()
        {
            // Raises the details flag if any line is new or dirty. It never lowers the flag, so
            // one raised earlier stays set until ResetKComChanges, and an empty Details leaves the
            // flag as it was.
            foreach (WholegoodPOSDocumentDetail detail in Details)
            {
                if (detail.IsNew || detail.IsDirty)
                {
                    _kcomDetailsChanged = true;
                }
            }
        }

        public string TrackingNumber
        {
            get
            {
                return _trackingNumber;
            }
        }

        /// <summary>
        /// Sums SubTotal over misc lines whose description contains SHIP in any letter case. For
        /// example misc lines "Shipping" at 25.00 and "Freight" at 10.00 give 25.00, and lines of
        /// other types never count, whatever their description says.
        /// </summary>
        public decimal ShippingAmount
        {
            get
            {
                decimal shipamount = 0.00M;
                foreach(WholegoodPOSDocumentDetail item in Details)
                {
                    if(item.LineType == WholegoodPOSMaster.eLineType.eMisc)
                    {
                        if(item.Description.ToUpper().Contains("SHIP"))
                        {
                            shipamount = shipamount + item.SubTotal;
                        }
                    }
                }
                return shipamount;
            }
        }

        public string DBSCustID
        {
            // Returns the text "0" for a cash customer and CustomerId as text otherwise; a
            // customer id of 1375 gives "1375".
            get
            {
                if (IsCashCustomer == true)
                {
                    return "0";
                }
                else
                {
                    return CustomerId.ToString();
                }
            }
        }

        public bool IsCashCustomer
        {
            get
            {
                // The true argument makes a denied read or write throw instead of returning false.
                // The same pattern guards most properties in this class.
                CanReadProperty("IsCashCustomer", true);
                return _isCashCustomer;
            }
            set
            {
                CanWriteProperty("IsCashCustomer", true);
                // Assigns and raises change notification only when the value differs, so setting
                // the same value leaves the object clean.
                if (!_isCashCustomer.Equals(value))
                {
                    _isCashCustomer = value;
                    PropertyHasChanged("IsCashCustomer");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom customer id.
        /// </summary>
        /// <value>The KCom customer id.</value>
        public string KComCustId
        {
            get
            {
                CanReadProperty("KComCustId", true);
                return _kcomCustId;
            }
            // A null assignment is stored as an empty string, so the Equals test and the
            // always-sent save parameter have a value. Unlike the customer address setters, this
            // and the other KCom setters raise no KCom change flag.
            set
            {
                CanWriteProperty("KComCustId", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomCustId.Equals(value))
                {
                    _kcomCustId = value;
                    PropertyHasChanged("KComCustId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom billing first name.
        /// </summary>
        /// <value>The KCom billing first name.</value>
        public string KComBillingFirstName
        {
            // Billing first name, sent on every insert and update without NULL substitution; it
            // has no length rule.
            get
            {
                CanReadProperty("KComBillingFirstName", true);
                return _kcomBillingFirstName;
            }
            set
            {
                CanWriteProperty("KComBillingFirstName", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomBillingFirstName.Equals(value))
                {
                    _kcomBillingFirstName = value;
                    PropertyHasChanged("KComBillingFirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom billing last name.
        /// </summary>
        /// <value>The KCom billing last name.</value>
        public string KComBillingLastName
        {
            get
            {
                CanReadProperty("KComBillingLastName", true);
                return _kcomBillingLastName;
            }
            set
            {
                CanWriteProperty("KComBillingLastName", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomBillingLastName.Equals(value))
                {
                    _kcomBillingLastName = value;
                    PropertyHasChanged("KComBillingLastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom shipping first name.
        /// </summary>
        /// <value>The KCom shipping first name.</value>
        public string KComShippingFirstName
        {
            // Shipping first name, loaded in the same optional block as the other KCom names and
            // always sent on save.
            get
            {
                CanReadProperty("KComShippingFirstName", true);
                return _kcomShippingFirstName;
            }
            set
            {
                CanWriteProperty("KComShippingFirstName", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomShippingFirstName.Equals(value))
                {
                    _kcomShippingFirstName = value;
                    PropertyHasChanged("KComShippingFirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom shipping last name.
        /// </summary>
        /// <value>The KCom shipping last name.</value>
        public string KComShippingLastName
        {
            get
            {
                CanReadProperty("KComShippingLastName", true);
                return _kcomShippingLastName;
            }
            set
            {
                CanWriteProperty("KComShippingLastName", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomShippingLastName.Equals(value))
                {
                    _kcomShippingLastName = value;
                    PropertyHasChanged("KComShippingLastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom billing company name.
        /// </summary>
        /// <value>The KCom billing company name.</value>
        public string KComBillingCompanyName
        {
            get
            {
                CanReadProperty("KComBillingCompanyName", true);
                return _kcomBillingCompanyName;
            }
            set
            {
                CanWriteProperty("KComBillingCompanyName", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomBillingCompanyName.Equals(value))
                {
                    _kcomBillingCompanyName = value;
                    PropertyHasChanged("KComBillingCompanyName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom shipping company name.
        /// </summary>
        /// <value>The KCom shipping company name.</value>
        public string KComShippingCompanyName
        {
            get
            {
                CanReadProperty("KComShippingCompanyName", true);
                return _kcomShippingCompanyName;
            }
            set
            {
                CanWriteProperty("KComShippingCompanyName", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomShippingCompanyName.Equals(value))
                {
                    _kcomShippingCompanyName = value;
                    PropertyHasChanged("KComShippingCompanyName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KCom id.
        /// </summary>
        /// <value>The KCom id.</value>
        public string KComId
        {
            // The KCom document id is loaded together with KComCustId; if the KComID column is
            // missing, KComCustId is not read either.
            get
            {
                CanReadProperty("KComId", true);
                return _kcomId;
            }
            set
            {
                CanWriteProperty("KComId", true);
                if (value == null)
                    value = string.Empty;
                if (!_kcomId.Equals(value))
                {
                    _kcomId = value;
                    PropertyHasChanged("KComId");
                }
            }
        }

        /// <summary>
        /// Updates the document at KCom (Outside IXRAREX API)
        /// </summary>
        /// <param name="isvoided">This specifies whether to set the document status to void at KCom (Outside IXRAREX API). If true, other properties are not applicable.</param>
        /// <param name="depositreturned">This specifies whether to set the document 
        /// status to refunded at KCom (Outside IXRAREX API). If true, other properties are not applicable.</param>
        public void UpdateKCom(bool isvoided, bool depositreturned)
        {
            // A single KComRestCall object serves every request made in this call.
            KComRestCall call = new KComRestCall();
            // Voiding sends only a status: invoices become "Submitted" and sales orders
            // "Cancelled", while an estimate sends nothing. The depositreturned argument is
            // ignored whenever isvoided is true.
            if(isvoided == true)
            {
                if (DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
                {
                    call.UpdateWholegoodSummary(this, "Submitted", string.Empty);
                }
                if (DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodSalesOrder)
                {
                    call.UpdateWholegoodSummary(this, "Cancelled", string.Empty);
                }
            }
            else if(depositreturned == true)
            {
                // A returned deposit sends "Refunded" whatever the document type, and no address
                // or detail requests are made.
                call.UpdateWholegoodSummary(this, "Refunded", string.Empty);
            }
            else
            {
                // Otherwise each raised flag sends its own request, in this order: billing
                // address, shipping address, details, and finally the summary status.
                if (_kcomBillingAddressChange == true)
                {
                    call.UpdateWholegoodAddress(this, "Billing");
                }
                if (_kcomShippingAddressChange == true)
                {
                    call.UpdateWholegoodAddress(this, "Shipping");
                }
                if (_kcomDetailsChanged == true)
                {
                    call.UpdateWholegoodDetails(this);
                }
                if (_kcomSummaryChanged == true)
                {
                    // For a normal update the summary status is "Packaging" for invoices and
                    // "Submitted" for sales orders; other document types send no summary even when
                    // the flag is raised.
                    if(DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
                    {
                        call.UpdateWholegoodSummary(this, "Packaging", string.Empty);
                    }
                    if(DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodSalesOrder)
                    {
                        call.UpdateWholegoodSummary(this, "Submitted", string.Empty);
                    }
                }
            }
            // The flags are cleared whichever branch ran. If a request throws, execution does not
            // reach this line and the flags stay raised.
            ResetKComChanges();
        }

        /// <summary>
        /// Zero means no source document and is saved as NULL; CopyNew sets it back to zero.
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

        public WholegoodPOSMaster.eDocumentType SourceDocumentType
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

        public string SourceDocument
        {
            get
            {
                // Formats type and number into a label. Type eWholegoodSalesOrder with number 1042
                // gives "Wholegood Sales Order 1042", and any type outside the six listed gives an
                // empty string.
                switch (SourceDocumentType)
                {
                    case WholegoodPOSMaster.eDocumentType.eEstimate:
                        return "Estimate " + SourceDocumentNumber.ToString();
                    case WholegoodPOSMaster.eDocumentType.eSalesOrder:
                        return "Sales Order " + SourceDocumentNumber.ToString();
                    case WholegoodPOSMaster.eDocumentType.eInvoice:
                        return "Invoice " + SourceDocumentNumber.ToString();
                    case WholegoodPOSMaster.eDocumentType.eWholegoodEstimate:
                        return "Wholegood Estimate " + SourceDocumentNumber.ToString();
                    case WholegoodPOSMaster.eDocumentType.eWholegoodSalesOrder:
                        return "Wholegood Sales Order " + SourceDocumentNumber.ToString();
                    case WholegoodPOSMaster.eDocumentType.eWholegoodInvoice:
                        return "Wholegood Invoice " + SourceDocumentNumber.ToString();
                    default:
                        return "";
                }
            }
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
        /// Setting it does not mark the object dirty, so on its own it does not cause Update to
        /// write the header.
        /// </summary>
        public bool IsDeposit
        {
            get { return _isDeposit; }
            set { _isDeposit = value; }
        }

        public bool IsReturn
        {
            get {return _isReturn;}
            set {_isReturn = value;}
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

        public decimal DepositUnusedAmount
        {
            // Original minus applied: 500.00 deposited with 200.00 applied leaves 300.00. A
            // non-zero result blocks Voidable for non-cash documents and keeps a completed sales
            // order Partial in Fetch.
            get
            {
                return DepositOriginalAmount - DepositAppliedAmount;
            }
        }

        public decimal DepositAppliedAmount
        {
            get { return _depositAppliedAmount; }
            set { _depositAppliedAmount = value; }
        }

        /// <summary>
        /// The TOT totals add the BODS figures to the regular ones; 40.00 BODS taxable plus 100.00
        /// taxable gives 140.00.
        /// </summary>
        public decimal TOTSubTotalTaxable
        {
            get { return BODSSubTotalTaxable + SubTotalTaxable; }
        }

        public decimal TOTSubTotalNonTaxable
        {
            get { return BODSSubTotalNonTaxable + SubTotalNonTaxable; }
        }

        public decimal TOTSubTotalTotal
        {
            get { return BODSSubTotalTotal + SubTotalTotal; }
        }

        /// <summary>
        /// Tax here is the BODSRoundTax sum plus the RoundTax sum over every line, both computed
        /// fresh on each read.
        /// </summary>
        public decimal TOTTaxTaxable
        {
            get { return BODSTaxTaxable + TaxTaxable; }
        }

        public decimal TOTTaxTotal
        {
            get { return BODSTaxTotal + TaxTotal; }
        }

        public decimal TOTTotalTaxable
        {
            get { return BODSTotalTaxable + TotalTaxable; }
        }

        public decimal TOTTotalNonTaxable
        {
            get { return BODSTotalNonTaxable + TotalNonTaxable; }
        }

        /// <summary>
        /// Grand total of both parts: each part's stored subtotal plus its line tax.
        /// </summary>
        public decimal TOTTotalTotal
        {
            get { return BODSTotalTotal + TotalTotal; }
        }

        public void ResetSettlement()
        {
            // Clears the tender split through the property setters, so each actual change marks
            // the object dirty. AmountTendered, AmountChange, MfgCreditAuthorization and the
            // deposit fields are left as they are.
            AmountMfgCredit = 0.00M;
            AmountDeposit = 0.00M;
            AmountCreditCard = 0.00M;
            AmountContract = 0.00M;
            AmountCheck = 0.00M;
            AmountCash = 0.00M;
            AmountAccount = 0.00M;

            CheckNumber = string.Empty;
            ContractRefID = 0;
            ContractRef = string.Empty;
            MfgCreditTypeId = 0;
            OtherRefID = 0;
            OtherRef = string.Empty;
            // CreditCardRef has no change tracking, so clearing it does not by itself make the
            // document dirty.
            CreditCardRef = string.Empty;
            CCType = 0;
            FarmPlanCPN = string.Empty;
            FarmPlanDBC = string.Empty;
            MfgCreditAccount = string.Empty;
            MfgCreditTypeId = 0;
            AmountOther = 0.00M;
        }

        /// <summary>
        /// AuthorizationNumber, AccountNumber, DBC, CPN and Amount forward to other properties, so
        /// their reads and writes go through those properties' checks and change tracking. Amount
        /// maps to the credit card amount.
        /// </summary>
        public string AuthorizationNumber
        {
            get { return MfgCreditAuthorization; }
            set { MfgCreditAuthorization = value; }
        }

        public string AccountNumber
        {
            get { return MfgCreditAccount; }
            set { MfgCreditAccount = value; }
        }

        public string DBC
        {
            get { return FarmPlanDBC; }
            set { FarmPlanDBC = value; }
        }

        public string CPN
        {
            get { return FarmPlanCPN; }
            set { FarmPlanCPN = value; }
        }

        public decimal Amount
        {
            get { return AmountCreditCard; }
            set { AmountCreditCard = value; }
        }

        /// <summary>
        /// Returns the field directly, without the CanReadProperty check that CustomerId performs.
        /// </summary>
        public int CustomerID
        {
            get { return _customerId; }
        }

        /// <summary>
        /// Kept in memory only: it is not loaded or saved, and CopyNew sets it back to false.
        /// </summary>
        private bool _manualProcessMfgCredit = false;

        public bool ManualProcessMfgCredit
        {
            get { return _manualProcessMfgCredit; }
            set { _manualProcessMfgCredit = value; }
        }

        /// <summary>
        /// The credit card reference is neither loaded nor saved by this class. ResetSettlement and
        /// CopyNew clear it.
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

        /// <summary>
        /// Handler attached to the lines' ListChanged event in both constructors, in OnDeserialized
        /// and in FetchChildren; its body does nothing.
        /// </summary>
        internal void _details_ListChanged(object obj, EventArgs e)
        {
            // ALWAYS LEAVE EMPTY, THIS IS A DEFAULT METHOD CALLED WHEN LISTCHANGED()
        }

        /// <summary>
        /// Loaded from an optional MfgCreditData column and not sent on save.
        /// </summary>
        private string _MfgCreditData = string.Empty;
        public string MfgCreditData
        {
            get { return _MfgCreditData; }
            set { _MfgCreditData = value; }
        }


        /// <summary>
        /// Loaded from an optional CreditCardDescription column and not sent on save.
        /// </summary>
        private string _CreditCardDescription = string.Empty;
        public string CreditCardDescription
        {
            get { return _CreditCardDescription; }
            set { _CreditCardDescription = value; }
        }
        /// <summary>
        /// Gets or sets the RenameableField1 field value.
        /// </summary>
        /// <value>The RenameableField1  field value.</value>
        public string RenameableField1
        {
            get
            {
                return _renameableField1;
            }

            // No write check, null handling or equality test here: every assignment raises change
            // notification and marks the object dirty, even with the same value. The getter has no
            // read check either.
            set
            {
                _renameableField1 = value;
                PropertyHasChanged("RenameableField1");
            }
        }

        /// <summary>
        /// Gets or sets the RenameableField2 field value.
        /// </summary>
        /// <value>The RenameableField2  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField3 field value.
        /// </summary>
        /// <value>The RenameableField3  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField4 field value.
        /// </summary>
        /// <value>The RenameableField4  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField5 field value.
        /// </summary>
        /// <value>The RenameableField5  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField6 field value.
        /// </summary>
        /// <value>The RenameableField6  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField7 field value.
        /// </summary>
        /// <value>The RenameableField7  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField8 field value.
        /// </summary>
        /// <value>The RenameableField8  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField9 field value.
        /// </summary>
        /// <value>The RenameableField9  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField10 field value.
        /// </summary>
        /// <value>The RenameableField10  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField11 field value.
        /// </summary>
        /// <value>The RenameableField11  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField12 field value.
        /// </summary>
        /// <value>The RenameableField12  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField13 field value.
        /// </summary>
        /// <value>The RenameableField13  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField14 field value.
        /// </summary>
        /// <value>The RenameableField14  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField15 field value.
        /// </summary>
        /// <value>The RenameableField15  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField16 field value.
        /// </summary>
        /// <value>The RenameableField16  field value.</value>
        public string RenameableField16
        {
            // Fields 16 to 25 load in their own try block, separate from 1 to 15, so a result set
            // without the later columns still fills the first fifteen.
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

        /// <summary>
        /// Gets or sets the RenameableField17 field value.
        /// </summary>
        /// <value>The RenameableField17  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField18 field value.
        /// </summary>
        /// <value>The RenameableField18  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField19 field value.
        /// </summary>
        /// <value>The RenameableField19  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField20 field value.
        /// </summary>
        /// <value>The RenameableField20  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField21 field value.
        /// </summary>
        /// <value>The RenameableField21  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField22 field value.
        /// </summary>
        /// <value>The RenameableField22  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField23 field value.
        /// </summary>
        /// <value>The RenameableField23  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField24 field value.
        /// </summary>
        /// <value>The RenameableField24  field value.</value>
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

        /// <summary>
        /// Gets or sets the RenameableField25 field value.
        /// </summary>
        /// <value>The RenameableField25  field value.</value>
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
        /// Gets or sets the OtherReferenceType value.
        /// This is used when making payments towards other accounts. It could be
        /// deposits, refund of deposits, etc.
        /// </summary>
        /// <value>The OtherReferenceType value.</value>
        public Transaction.ReferenceType OtherReferenceType
        {
            // Plain field access with no checks. Neither ResetSettlement nor CopyNew resets it,
            // and it is not loaded or saved here.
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
        /// Gets or sets the FreewayOrderId.
        /// </summary>
        /// <value>The FreewayOrderId property value.</value>
        public string FreewayOrderId
        {
            // Loaded from the optional FreewayOrderRequestID column. The save parameters do not
            // include it, and the setter does no change tracking.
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
        /// Loaded from an optional ShippingMethodDescription column and not saved, so it shows the
        /// description at load time rather than following later ShippingMethod edits.
        /// </summary>
        private string _ShippingMethodDescription = string.Empty;

        public string ShippingMethodDescription
        {
            get { return _ShippingMethodDescription; }
            set { _ShippingMethodDescription = value; }
        }

        #endregion

        #region Calculated Properties

        /// <summary>
        /// Gets the CustomerBalance field value.
        /// </summary>
        /// <value>The value of the CustomerBalance field.</value>
        public decimal CustomerBalance
        {
            get
            {
                // A 10,000.00 limit with 2,500.00 available gives 7,500.00. Both inputs come from
                // SetCustomerInformation or load, so the figure is only as current as they are.
                return _creditLimit - _availableCredit;
            }
        }

        public WholegoodPOSMaster.eOrderStatus OrderedStatus
        {
            get
            {
                // The first line with a non-zero PurchaseOrderId makes the result eShipped. With
                // no such line, including an empty Details, the result is eToBeShipped.
                foreach (WholegoodPOSDocumentDetail detail in Details)
                {
                    if (detail.PurchaseOrderId != 0)
                    {
                        return WholegoodPOSMaster.eOrderStatus.eShipped;
                    }
                }
                return WholegoodPOSMaster.eOrderStatus.eToBeShipped;
            }
        }

        public string OrderedStatusDesc
        {
            get
            {
                // Same test as OrderedStatus with text instead: "Ordered" if any line has a
                // purchase order id, otherwise "To Be Ordered".
                foreach (WholegoodPOSDocumentDetail detail in Details)
                {
                    if (detail.PurchaseOrderId != 0)
                    {
                        return "Ordered";
                    }
                }
                return "To Be Ordered";
            }
        }

        /// <summary>
        /// Write-only; no member of this class reads the stored value.
        /// </summary>
        private int _coreExpirationDays = 0;
        public int CoreExpirationDays
        {
            set
            {
                _coreExpirationDays = value;
            }
        }

        /// <summary>
        /// Free text kept in memory only; it is neither loaded nor saved.
        /// </summary>
        private string _copyDesc = string.Empty;
        /// <summary>
        /// Gets or sets the CopyDesc value.
        /// </summary>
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
        /// Set true by Fetch for invoices and false by CopyNew; ReadOnly combines it with the
        /// status and the lines.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Gets the ReadOnly property value.
        /// </summary>
        /// <value>The value of the ReadOnly property.</value>
        public bool ReadOnly
        {
            get
            {
                // A closed status or read-only lines win over the stored flag, so a loaded closed
                // sales order reads as read-only even though only invoices set _readOnly.
                if (_invoiceStatus == WholegoodPOSMaster.eStatus.eClosed)
                    return true;
                if (Details.ReadOnly)
                    return true;
                return _readOnly;
            }
        }

        public bool Voidable
        {
           get {
                // Base case: the lines allow voiding, the document has been saved, it is open or
                // not an invoice, and no deposit is left unused. A saved sales order with 100.00
                // unused deposit, for example, is not voidable.
                bool voidable = (Details.Voidable && !IsNew && (_invoiceStatus == WholegoodPOSMaster.eStatus.eOpen || _documentType != WholegoodPOSMaster.eDocumentType.eWholegoodInvoice) && DepositUnusedAmount == 0.0M);
                // Invoices paid by cash, credit or check are voidable whatever the base checks
                // said, even when closed or still new.
                if (_documentType == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
                {
                    if (_paymentType == WholegoodPOSMaster.ePaymentType.eCash ||_paymentType == WholegoodPOSMaster.ePaymentType.eCredit || _paymentType == WholegoodPOSMaster.ePaymentType.eCheck)
                    {
                        voidable = true;
                    }
                }
                return voidable;
            }
        }

        /// <summary>
        /// Gets the BrokenRules field value.
        /// </summary>
        /// <value>The value of the BrokenRules field.</value>
        public string BrokenRules
        {
            get
            {
                // Document rule descriptions come first, one per line, followed by each line's
                // BrokenRules text in Details order. An empty result means nothing is broken.
                StringBuilder message = new StringBuilder();

                // Start by adding the broken rules for the Document
                foreach (BrokenRule rule in this.BrokenRulesCollection)
                    message.Append(rule.Description + Environment.NewLine);

                // Reads _details directly, so the CanReadProperty check on Details does not apply
                // here.
                foreach (WholegoodPOSDocumentDetail detail in _details)
                {
                    message.Append(detail.BrokenRules);
                }

                return message.ToString();
            }
        }

        /// <summary>
        /// Gets the DocumentTypeString value.
        /// </summary>
        public string DocumentTypeString
        {
            get
            {
                // Only the three wholegood types have text. Any other type, including the
                // non-wholegood types that SourceDocument names, gives an empty string.
                switch (_documentType)
                {
                    case WholegoodPOSMaster.eDocumentType.eWholegoodInvoice:
                        return "Invoice";
                    case WholegoodPOSMaster.eDocumentType.eWholegoodEstimate:
                        return "Estimate";
                    case WholegoodPOSMaster.eDocumentType.eWholegoodSalesOrder:
                        return "Sales Order";
                    default:
                        return "";
                }
            }
        }

        public WholegoodPOSMaster.eStatus InvoiceStatus
        {
            get
            {
                // Read-only view of the status that Fetch derived or POSDocumentStatus set.
                return _invoiceStatus;
            }
        }

        public string POSDocumentStatusString
        {
            get
            {
                // The text depends on the type: a closed invoice reads "Paid" but a closed sales
                // order "Closed". An unrecognised status reads "Open" on a sales order and empty
                // on an invoice, and estimates and other types always read "Open".
                switch (_documentType)
                {
                    case WholegoodPOSMaster.eDocumentType.eWholegoodSalesOrder:
                        switch (_invoiceStatus)
                        {
                            case WholegoodPOSMaster.eStatus.eOpen:
                                return "Open";
                            case WholegoodPOSMaster.eStatus.ePartial:
                                return "Partial";
                            case WholegoodPOSMaster.eStatus.eClosed:
                                return "Closed";
                            default:
                                return "Open";
                        }
                    case WholegoodPOSMaster.eDocumentType.eWholegoodInvoice:
                        switch (_invoiceStatus)
                        {
                            case WholegoodPOSMaster.eStatus.eOpen:
                                return "Open";
                            case WholegoodPOSMaster.eStatus.ePartial:
                                return "Partial";
                            case WholegoodPOSMaster.eStatus.eClosed:
                                return "Paid";
                            default:
                                return "";
                        }
                    case WholegoodPOSMaster.eDocumentType.eWholegoodEstimate:
                        return "Open";
                    default:
                        return "Open";
                }
            }
        }

        /// <summary>
        /// Gets the SubTotalTaxable field value.
        /// </summary>
        /// <value>The value of the SubTotalTaxable field.</value>
        public decimal SubTotalTaxable
        {
            get
            {
                // Returns the stored header amount, not a sum over lines, so it changes only when
                // TaxableAmount is set or loaded.
                return _taxableAmount;
            }
        }

        /// <summary>
        /// Gets the SubTotalNonTaxable field value.
        /// </summary>
        /// <value>The value of the SubTotalNonTaxable field.</value>
        public decimal SubTotalNonTaxable
        {
            get
            {
                return _nonTaxableAmount;
            }
        }

        /// <summary>
        /// Gets the SubTotalTotal field value.
        /// </summary>
        /// <value>The value of the SubTotalTotal field.</value>
        public decimal SubTotalTotal
        {
            get
            {
                // Taxable plus non-taxable header amounts; 100.00 and 50.00 give 150.00.
                return _taxableAmount + _nonTaxableAmount;
            }
        }

        /// <summary>
        /// Gets the TaxTaxable field value.
        /// </summary>
        /// <value>The value of the TaxTaxable field.</value>
        public decimal TaxTaxable
        {
            get
            {
                // Adds the RoundTax of every line. Unlike the subtotals, tax is always computed
                // from the current lines, so adding a line changes the tax at once but not the
                // subtotals.
                decimal tax;
                tax = 0.00M;
                foreach (WholegoodPOSDocumentDetail detail in Details)
                {
                    tax = tax + detail.RoundTax;
                }
                return tax;
            }
        }

        /// <summary>
        /// Gets the TaxTotal field value.
        /// </summary>
        /// <value>The value of the TaxTotal field.</value>
        public decimal TaxTotal
        {
            get
            {
                // Equals TaxTaxable because the non-taxable part carries no tax here.
                return TaxTaxable;
            }
        }

        /// <summary>
        /// Gets the TotalTaxable field value.
        /// </summary>
        /// <value>The value of the TotalTaxable field.</value>
        public decimal TotalTaxable
        {
            get
            {
                // Taxable subtotal plus line tax; 100.00 plus 7.25 gives 107.25.
                return SubTotalTaxable + TaxTaxable;
            }
        }

        /// <summary>
        /// Gets the TotalNonTaxable field value.
        /// </summary>
        /// <value>The value of the TotalNonTaxable field.</value>
        public decimal TotalNonTaxable
        {
            get
            {
                // No tax is added to the non-taxable part, so it equals the non-taxable subtotal.
                return SubTotalNonTaxable;
            }
        }

        /// <summary>
        /// Gets the TotalTotal field value.
        /// </summary>
        /// <value>The value of the TotalTotal field.</value>
        public decimal TotalTotal
        {
            get
            {
                // Subtotal plus tax: 100.00 taxable, 50.00 non-taxable and 7.25 tax give 157.25.
                // NetAmountDue subtracts the unused deposit from this figure.
                return SubTotalTotal + TaxTotal;
            }
        }

        public DateTime DocumentDate
        {
            // No read or write check and no change tracking. A new date reaches the database only
            // through the lines, which UpdateChildren stamps with it.
            get
            {
                return _documentDate.Date;
            }

            set
            {
                _documentDate.Date = value;
            }
        }

        public decimal Total
        {
            get
            {
                // Sums each line's Total, so it can differ from TotalTotal, which starts from the
                // stored header subtotals. Fetch compares this sum with the remaining amount to
                // pick the invoice status.
                decimal total;
                total = 0.00M;
                foreach (WholegoodPOSDocumentDetail detail in Details)
                {
                    total = total + detail.Total;
                }

                return total;
            }
        }

        private decimal _bodsTaxableAmount = 0.00M;
        /// <summary>
        /// Stored BODS subtotals, loaded and saved like the regular ones, with zero saved as NULL;
        /// BODSSubTotalTaxable reads the same field.
        /// </summary>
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

        private decimal _bodsNonTaxableAmount = 0.00M;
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

        public decimal BODSTaxTaxable
        {
            get
            {
                // Sums BODSRoundTax over every line, the BODS counterpart of TaxTaxable.
                decimal tax;
                tax = 0.00M;
                foreach (WholegoodPOSDocumentDetail detail in Details)
                {
                    tax = tax + detail.BODSRoundTax;
                }
                return tax;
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
                // BODS subtotal plus BODS tax, mirroring TotalTotal for the BODS part.
                return BODSSubTotalTotal + BODSTaxTotal;
            }
        }

        public decimal BODSTotal
        {
            get
            {
                // Sums each line's BODSTotal; like Total, it is always computed from the current
                // lines.
                decimal total = 0.00M;
                foreach (WholegoodPOSDocumentDetail detail in Details)
                {
                    total = total + detail.BODSTotal;
                }

                return total;
            }
        }

        private decimal _lostSale = 0.00M;
        /// <summary>
        /// In-memory only; this class neither loads nor saves it.
        /// </summary>
        public decimal LostSale
        {
            get
            {
                return _lostSale;
            }
            set
            {
                _lostSale = value;
            }
        }

        public void SetCustomerInformation(Customer customer, decimal availablecredit, int dayspastdue, DateTime duedate)
        {
            // The customer id goes straight to the field, so it raises no change notification. The
            // assignments that follow go through setters and mark the document dirty when they
            // change a value.
            _customerId = customer.PartyId;
            PaymenttermsId = customer.PaymentTermTypeId;
            // Assigning PricelevelId also pushes the new level to every line whenever it differs
            // from the current one.
            PricelevelId = customer.PriceLevelId;
            TaxStatusId = customer.CTaxStatusId;
            CustomerType = customer.CCustomerTypeId;
            CreditLimit = customer.CCreditLimit;
            // The salesperson is replaced only when the customer has one, with an id above zero;
            // otherwise the current Salesman and SalesmanId stay.
            if (customer.LSalespersonId > 0)
            {
                Salesman = customer.LSalesperson;
                SalesmanId = customer.LSalespersonId;
            }
            // Available credit, days past due and due date come from the caller, not from the
            // customer object, so the caller must work them out for this customer.
            AvailableCredit = availablecredit;
            DaysPastDue = dayspastdue;
            DueDate = duedate;
            
            // Applies the customer's parts discount to every line, then ProcessCustomerChange
            // removes core returns and clears drop-ship and back-order contact data on every line.
            SetCustomerDiscount(customer.LDiscountPartsCounter);
            ProcessCustomerChange();
        }

        private void ProcessCustomerChange()
        {
            // Core return lines are gathered first and removed after the loop, so Details is not
            // modified while it is being enumerated.
            ArrayList removed = new ArrayList();
            foreach (WholegoodPOSDocumentDetail detail in Details)
            {
                if (detail.LineType == WholegoodPOSMaster.eLineType.eCoreReturn)
                {
                    removed.Add(detail);
                }

                // Every line, core return or not, loses its drop-ship address, drop-ship name and
                // back-order contact and phone.
                detail.DropShipAddress1 = string.Empty;
                detail.DropShipAddress2 = string.Empty;
                detail.DropShipCity = string.Empty;
                detail.DropShipState = string.Empty;
                detail.DropShipZip = string.Empty;
                detail.DropShipName = string.Empty;
                detail.BackOrderContact = string.Empty;
                detail.BackOrderPhone = string.Empty;
            }

            // Core returns removed here are not recorded in DeletedLines, unlike lines removed
            // through RemoveLinkID or RemoveLineItem.
            foreach (WholegoodPOSDocumentDetail detail in removed)
            {
                Details.Remove(detail);
            }
        }

        public void SetCustomerDiscount(decimal discount)
        {
            // Passes the same discount to every line; with no lines it does nothing.
            foreach (WholegoodPOSDocumentDetail detail in _details)
            {
                detail.SetCustomerDiscount(discount);
            }
        }
        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// Gets or sets the SettledToGL field value.
        /// </summary>
        /// <value>The SettledToGL field value.</value>
        public bool SettledToGL
        {
            // Loaded from SettledToGL and always sent on save, never as NULL.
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
        /// Gets the PosdocumentId  field value.
        /// </summary>
        /// <value>The PosdocumentId  field value.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int PosdocumentId
        {
            // DataObjectField(true, true) marks this as the key and identity column for
            // data-binding tools. The value is zero until load or an insert's @NewPOSDocument_ID
            // output sets it.
            get
            {
                CanReadProperty("PosdocumentId", true);
                return _posdocumentId;
            }
        }

        /// <summary>
        /// Gets or sets the InvoiceDate  field value.
        /// </summary>
        /// <value>The InvoiceDate  field value.</value>
        public DateTime InvoiceDate
        {
            // Saved through SmartDate.DBValue, so an empty date reaches the database as NULL;
            // CopyNew sets it to today.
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
        /// Gets or sets the AmountTendered  field value.
        /// </summary>
        /// <value>The AmountTendered  field value.</value>
        public decimal AmountTendered
        {
            // Tendered amount and change are saved as NULL when zero. ResetSettlement leaves them
            // untouched, while CopyNew zeroes them.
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
        /// Gets or sets the AmountChange  field value.
        /// </summary>
        /// <value>The AmountChange  field value.</value>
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
        /// Gets Net Amount that is due(excluding unused deposit amount)
        /// </summary>
        public decimal NetAmountDue
        {
            get
            {
                // TotalTotal minus the unused deposit: a 1,000.00 total with 300.00 unused deposit
                // leaves 700.00 due.
                return TotalTotal - DepositUnusedAmount;
            }
        }

        /// <summary>
        /// Gets or sets the TaxableAmount  field value.
        /// </summary>
        /// <value>The TaxableAmount  field value.</value>
        public decimal TaxableAmount
        {
            // Stored subtotal behind SubTotalTaxable and the taxable totals. Adding or changing
            // lines does not update it within this class.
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
        /// Gets or sets the NonTaxableAmount  field value.
        /// </summary>
        /// <value>The NonTaxableAmount  field value.</value>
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
        /// Gets or sets the DocumentID  field value.
        /// </summary>
        /// <value>The DocumentID  field value.</value>
        public int DocumentID
        {
            // On insert it is overwritten with the parent's DocumentID before being sent. On
            // update the stored value is sent as it is.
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
        /// Gets or sets the DocumentType  field value.
        /// </summary>
        /// <value>The DocumentType  field value.</value>
        public WholegoodPOSMaster.eDocumentType DocumentType
        {
            // Copied onto every line during load and again before every child save, and passed to
            // the lines' MakeNew and CopyNew.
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

        /// <summary>
        /// Gets or sets the InvoiceNumber  field value.
        /// </summary>
        /// <value>The InvoiceNumber  field value.</value>
        public int InvoiceNumber
        {
            // Zero means unassigned and is saved as NULL; CopyNew sets it back to zero.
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
        /// Gets or sets the POSDocumentStatus  field value.
        /// </summary>
        /// <value>The InvoiceStatus  field value.</value>
        public WholegoodPOSMaster.eStatus POSDocumentStatus
        {
            // The getter has no read check. The setter uses the name "InvoiceStatus" for both its
            // write check and its change notification. The value is not saved, and load derives it
            // again.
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
        /// Gets or sets the CustomerName  field value.
        /// </summary>
        /// <value>The CustomerName  field value.</value>
        public string CustomerName
        {
            get
            {
                CanReadProperty("CustomerName", true);
                return _customerName;
            }
            // Required and at most 50 characters under the common rules. A change raises the KCom
            // billing flag, as the other customer address and contact setters do.
            set
            {
                CanWriteProperty("CustomerName", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerName.Equals(value))
                {
                    _customerName = value;
                    PropertyHasChanged("CustomerName");
                    SetKComChanges(eKComChangeType.eBilling);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerAddress1  field value.
        /// </summary>
        /// <value>The CustomerAddress1  field value.</value>
        public string CustomerAddress1
        {
            // At most 255 characters; an empty value is saved as NULL.
            get
            {
                CanReadProperty("CustomerAddress1", true);
                return _customerAddress1;
            }
            set
            {
                CanWriteProperty("CustomerAddress1", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerAddress1.Equals(value))
                {
                    _customerAddress1 = value;
                    PropertyHasChanged("CustomerAddress1");
                    SetKComChanges(eKComChangeType.eBilling);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerAddress2  field value.
        /// </summary>
        /// <value>The CustomerAddress2  field value.</value>
        public string CustomerAddress2
        {
            // Optional second address line, at most 255 characters and saved as NULL when empty.
            get
            {
                CanReadProperty("CustomerAddress2", true);
                return _customerAddress2;
            }
            set
            {
                CanWriteProperty("CustomerAddress2", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerAddress2.Equals(value))
                {
                    _customerAddress2 = value;
                    PropertyHasChanged("CustomerAddress2");
                    SetKComChanges(eKComChangeType.eBilling);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerCity  field value.
        /// </summary>
        /// <value>The CustomerCity  field value.</value>
        public string CustomerCity
        {
            // At most 60 characters; a change raises the KCom billing flag.
            get
            {
                CanReadProperty("CustomerCity", true);
                return _customerCity;
            }
            set
            {
                CanWriteProperty("CustomerCity", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerCity.Equals(value))
                {
                    _customerCity = value;
                    PropertyHasChanged("CustomerCity");
                    SetKComChanges(eKComChangeType.eBilling);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerState  field value.
        /// </summary>
        /// <value>The CustomerState  field value.</value>
        public string CustomerState
        {
            // At most 50 characters; saved as NULL when empty.
            get
            {
                CanReadProperty("CustomerState", true);
                return _customerState;
            }
            set
            {
                CanWriteProperty("CustomerState", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerState.Equals(value))
                {
                    _customerState = value;
                    PropertyHasChanged("CustomerState");
                    SetKComChanges(eKComChangeType.eBilling);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerZip  field value.
        /// </summary>
        /// <value>The CustomerZip  field value.</value>
        public string CustomerZip
        {
            // At most 50 characters. It is stored as text, so leading zeros and extended forms are
            // kept as typed.
            get
            {
                CanReadProperty("CustomerZip", true);
                return _customerZip;
            }
            set
            {
                CanWriteProperty("CustomerZip", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerZip.Equals(value))
                {
                    _customerZip = value;
                    PropertyHasChanged("CustomerZip");
                    SetKComChanges(eKComChangeType.eBilling);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerContact field value.
        /// </summary>
        /// <value>The CustomerContact  field value.</value>
        public string CustomerContact
        {
            // At most 255 characters. Unlike ShipAttention, a change here raises a KCom flag, the
            // billing one.
            get
            {
                CanReadProperty("CustomerContact", true);
                return _customerContact;
            }
            set
            {
                CanWriteProperty("CustomerContact", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerContact.Equals(value))
                {
                    _customerContact = value;
                    PropertyHasChanged("CustomerContact");
                    SetKComChanges(eKComChangeType.eBilling);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShipTo  field value.
        /// </summary>
        /// <value>The ShipTo  field value.</value>
        public bool ShipTo
        {
            get
            {
                CanReadProperty("ShipTo", true);
                return _shipTo;
            }
            // Saved as NULL when false. The shipping rules are checked again on a change because
            // ShipAddressRequired and ShipMethodRequired pass automatically while ShipTo is false,
            // so switching it on makes empty address fields or a zero method break at once.
            set
            {
                CanWriteProperty("ShipTo", true);
                if (!_shipTo.Equals(value))
                {
                    _shipTo = value;
                    PropertyHasChanged("ShipTo");
                    ValidationRules.CheckRules("ShipAttention");
                    ValidationRules.CheckRules("ShipAddress1");
                    ValidationRules.CheckRules("ShipCity");
                    ValidationRules.CheckRules("ShipZip");
                    ValidationRules.CheckRules("ShipState");
                    ValidationRules.CheckRules("ShippingMethod");
                    // Switching shipping on resets the ship date to today; switching it off leaves
                    // the date as it was.
                    if (_shipTo)
                    {
                        ShippingDate = DateTime.Today;
                    }
                    // Raises the shipping flag, which also raises the summary flag.
                    SetKComChanges(eKComChangeType.eShipping);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShipAttention  field value.
        /// </summary>
        /// <value>The ShipAttention  field value.</value>
        public string ShipAttention
        {
            // At most 50 characters. No rule requires it and its setter raises no KCom flag,
            // though ShipTo re-checks its length rule.
            get
            {
                CanReadProperty("ShipAttention", true);
                return _shipAttention;
            }
            set
            {
                CanWriteProperty("ShipAttention", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipAttention.Equals(value))
                {
                    _shipAttention = value;
                    PropertyHasChanged("ShipAttention");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShipAddress1  field value.
        /// </summary>
        /// <value>The ShipAddress1  field value.</value>
        public string ShipAddress1
        {
            // Required while ShipTo is true and at most 255 characters; a change raises the KCom
            // shipping flag.
            get
            {
                CanReadProperty("ShipAddress1", true);
                return _shipAddress1;
            }
            set
            {
                CanWriteProperty("ShipAddress1", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipAddress1.Equals(value))
                {
                    _shipAddress1 = value;
                    PropertyHasChanged("ShipAddress1");
                    SetKComChanges(eKComChangeType.eShipping);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShipAddress2  field value.
        /// </summary>
        /// <value>The ShipAddress2  field value.</value>
        public string ShipAddress2
        {
            // Optional even when shipping, at most 255 characters; a change still raises the KCom
            // shipping flag.
            get
            {
                CanReadProperty("ShipAddress2", true);
                return _shipAddress2;
            }
            set
            {
                CanWriteProperty("ShipAddress2", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipAddress2.Equals(value))
                {
                    _shipAddress2 = value;
                    PropertyHasChanged("ShipAddress2");
                    SetKComChanges(eKComChangeType.eShipping);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShipCity  field value.
        /// </summary>
        /// <value>The ShipCity  field value.</value>
        public string ShipCity
        {
            // Required while ShipTo is true; at most 60 characters.
            get
            {
                CanReadProperty("ShipCity", true);
                return _shipCity;
            }
            set
            {
                CanWriteProperty("ShipCity", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipCity.Equals(value))
                {
                    _shipCity = value;
                    PropertyHasChanged("ShipCity");
                    SetKComChanges(eKComChangeType.eShipping);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShipState  field value.
        /// </summary>
        /// <value>The ShipState  field value.</value>
        public string ShipState
        {
            // Required while ShipTo is true; at most 50 characters.
            get
            {
                CanReadProperty("ShipState", true);
                return _shipState;
            }
            set
            {
                CanWriteProperty("ShipState", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipState.Equals(value))
                {
                    _shipState = value;
                    PropertyHasChanged("ShipState");
                    SetKComChanges(eKComChangeType.eShipping);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShipZip  field value.
        /// </summary>
        /// <value>The ShipZip  field value.</value>
        public string ShipZip
        {
            // Required while ShipTo is true; at most 50 characters.
            get
            {
                CanReadProperty("ShipZip", true);
                return _shipZip;
            }
            set
            {
                CanWriteProperty("ShipZip", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipZip.Equals(value))
                {
                    _shipZip = value;
                    PropertyHasChanged("ShipZip");
                    SetKComChanges(eKComChangeType.eShipping);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShippingMethod  field value.
        /// </summary>
        /// <value>The ShippingMethod  field value.</value>
        public int ShippingMethod
        {
            get
            {
                CanReadProperty("ShippingMethod", true);
                return _shippingMethod;
            }
            // A change raises the KCom shipping flag, and PropertyHasChanged re-runs
            // ShipMethodRequired for the new value.
            set
            {
                CanWriteProperty("ShippingMethod", true);
                if (!_shippingMethod.Equals(value))
                {
                    _shippingMethod = value;
                    PropertyHasChanged("ShippingMethod");
                    SetKComChanges(eKComChangeType.eShipping);
                }
            }
        }

        /// <summary>
        /// Date view of the ship date. ShippingDateString exposes the same SmartDate as text, so
        /// setting either one changes both views.
        /// </summary>
        public DateTime ShippingDate { 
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
        /// Gets or sets the ShippingDate field value.
        /// </summary>
        /// <value>The ShippingDate  field value.</value>
        public string ShippingDateString
        {
            get
            {
                CanReadProperty("ShippingDateString", true);
                return _shippingDate.Text;
            }
            // The text goes through SmartDate.Text, which parses it into the date; a null is
            // treated as an empty string first.
            set
            {
                CanWriteProperty("ShippingDateString", true);
                if (value == null)
                    value = string.Empty;
                if (!_shippingDate.Equals(value))
                {
                    _shippingDate.Text = value;
                    PropertyHasChanged("ShippingDateString");
                }
            }
        }

        /// <summary>
        /// Payment terms id, normally copied from the customer by SetCustomerInformation; zero is
        /// saved as NULL.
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

        /// <summary>
        /// Gets or sets the PricelevelId field value.
        /// </summary>
        /// <value>The PricelevelId  field value.</value>
        public int PricelevelId
        {
            get
            {
                CanReadProperty("PricelevelId", true);
                return _pricelevelId;
            }
            // Must be at least 1 under LookupRequired, so a new document stays invalid until a
            // level is set. A change reaches every line through SetPriceLevel after the change
            // notification.
            set
            {
                CanWriteProperty("PricelevelId", true);
                if (!_pricelevelId.Equals(value))
                {
                    _pricelevelId = value;
                    PropertyHasChanged("PricelevelId");
                    foreach (WholegoodPOSDocumentDetail detail in _details)
                    {
                        detail.SetPriceLevel(value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerPO field value.
        /// </summary>
        /// <value>The CustomerPO  field value.</value>
        public string CustomerPO
        {
            // At most 50 characters; saved as NULL when empty.
            get
            {
                CanReadProperty("CustomerPO", true);
                return _customerPO;
            }
            set
            {
                CanWriteProperty("CustomerPO", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerPO.Equals(value))
                {
                    _customerPO = value;
                    PropertyHasChanged("CustomerPO");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerPO_ID field value.
        /// </summary>
        /// <value>The CustomerPO_ID  field value.</value>
        public int CustomerPO_ID
        {
            // Always sent on save, even as zero. Load falls back to zero when the CustomerPO_ID
            // column is missing.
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
        /// <summary>
        /// Gets or sets the Memo field value.
        /// </summary>
        /// <value>The Memo  field value.</value>
        public string Memo
        {
            // At most 255 characters; saved as NULL when empty.
            get
            {
                CanReadProperty("Memo", true);
                return _memo;
            }
            set
            {
                CanWriteProperty("Memo", true);
                if (value == null)
                    value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PrintedMemo field value.
        /// </summary>
        /// <value>The PrintedMemo  field value.</value>
        public string PrintedMemo
        {
            // At most 255 characters, kept apart from Memo in its own column and saved as NULL
            // when empty.
            get
            {
                CanReadProperty("PrintedMemo", true);
                return _printedmemo;
            }
            set
            {
                CanWriteProperty("PrintedMemo", true);
                if (value == null)
                    value = string.Empty;
                if (!_printedmemo.Equals(value))
                {
                    _printedmemo = value;
                    PropertyHasChanged("PrintedMemo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AmountAccount field value.
        /// </summary>
        /// <value>The AmountAccount  field value.</value>
        public decimal AmountAccount
        {
            // Amount charged to the customer's account; zero is saved as NULL, as for the other
            // tender amounts.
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
        /// Gets or sets the AmountCash field value.
        /// </summary>
        /// <value>The AmountCash  field value.</value>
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
                    PropertyHasChanged("AmountCash");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AmountCheck field value.
        /// </summary>
        /// <value>The AmountCheck  field value.</value>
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
                    PropertyHasChanged("AmountCheck");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AmountCreditCard field value.
        /// </summary>
        /// <value>The AmountCreditCard  field value.</value>
        public decimal AmountCreditCard
        {
            // The Amount alias reads and writes this property.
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
                    PropertyHasChanged("AmountCreditCard");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AmountContract field value.
        /// </summary>
        /// <value>The AmountContract  field value.</value>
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

        /// <summary>
        /// Gets or sets the AmountDeposit field value.
        /// </summary>
        /// <value>The AmountDeposit  field value.</value>
        public decimal AmountDeposit
        {
            // Tender taken from a deposit. It is a separate field from DepositAppliedAmount, which
            // feeds DepositUnusedAmount.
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

        /// <summary>
        /// Gets or sets the AmountOther field value.
        /// </summary>
        /// <value>The AmountOther  field value.</value>
        public decimal AmountOther
        {
            // Other tender amount, cleared by ResetSettlement and CopyNew and saved as NULL when
            // zero.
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
        /// Gets or sets the ContractRef field value.
        /// </summary>
        /// <value>The ContractRef  field value.</value>
        public string ContractRef
        {
            // Contract reference text and its id; empty text and a zero id are both saved as NULL.
            get
            {
                CanReadProperty("ContractRef", true);
                return _contractRef;
            }
            set
            {
                CanWriteProperty("ContractRef", true);
                if (value == null)
                    value = string.Empty;
                if (!_contractRef.Equals(value))
                {
                    _contractRef = value;
                    PropertyHasChanged("ContractRef");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ContractRefID field value.
        /// </summary>
        /// <value>The ContractRefID  field value.</value>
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

        /// <summary>
        /// Gets or sets the OtherRef field value.
        /// </summary>
        /// <value>The OtherRef  field value.</value>
        public string OtherRef
        {
            // Other reference text and id; ResetSettlement and CopyNew clear both, and empty or
            // zero values are saved as NULL.
            get
            {
                CanReadProperty("OtherRef", true);
                return _otherRef;
            }
            set
            {
                CanWriteProperty("OtherRef", true);
                if (value == null)
                    value = string.Empty;
                if (!_otherRef.Equals(value))
                {
                    _otherRef = value;
                    PropertyHasChanged("OtherRef");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OtherRefID field value.
        /// </summary>
        /// <value>The OtherRefID  field value.</value>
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
        /// Gets or sets the CheckNumber field value.
        /// </summary>
        /// <value>The CheckNumber  field value.</value>
        public string CheckNumber
        {
            // At most 50 characters; cleared by ResetSettlement and CopyNew.
            get
            {
                CanReadProperty("CheckNumber", true);
                return _checkNumber;
            }
            set
            {
                CanWriteProperty("CheckNumber", true);
                if (value == null)
                    value = string.Empty;
                if (!_checkNumber.Equals(value))
                {
                    _checkNumber = value;
                    PropertyHasChanged("CheckNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CCType field value.
        /// </summary>
        /// <value>The CCType  field value.</value>
        public int CCType
        {
            // Card type code; zero is saved as NULL and ResetSettlement resets it to zero.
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

        /// <summary>
        /// Gets or sets the CustomerId field value.
        /// </summary>
        /// <value>The CustomerId  field value.</value>
        public int CustomerId
        {
            // Always sent on save, including zero. SetCustomerInformation writes the field without
            // notification, bypassing this setter.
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
        /// Gets or sets the LocationId  field value.
        /// </summary>
        /// <value>The LocationId  field value.</value>
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            // A change is copied to every line, and load does the same, so existing lines follow
            // the document's location.
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                    foreach (WholegoodPOSDocumentDetail detail in _details)
                    {
                        detail.LocationId = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the DueDate  field value.
        /// </summary>
        /// <value>The DueDate  field value.</value>
        public DateTime DueDate
        {
            // Saved through SmartDate.DBValue, so an empty due date goes to the database as NULL.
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

        /// <summary>
        /// Gets or sets the DueDateString field value.
        /// </summary>
        /// <value>The DueDateString  field value.</value>
        public string DueDateString
        {
            // Text view of the same due date; a null is treated as empty before parsing.
            get
            {
                CanReadProperty("DueDateString", true);
                return _dueDate.Text;
            }
            set
            {
                CanWriteProperty("DueDateString", true);
                if (value == null)
                    value = string.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Salesman  field value.
        /// </summary>
        /// <value>The Salesman  field value.</value>
        public string Salesman
        {
            // At most 50 characters. SetCustomerInformation sets it together with SalesmanId when
            // the customer has a salesperson.
            get
            {
                CanReadProperty("Salesman", true);
                return _salesman;
            }
            set
            {
                CanWriteProperty("Salesman", true);
                if (value == null)
                    value = string.Empty;
                if (!_salesman.Equals(value))
                {
                    _salesman = value;
                    PropertyHasChanged("Salesman");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CreditLimit  field value.
        /// </summary>
        /// <value>The CreditLimit  field value.</value>
        public decimal CreditLimit
        {
            // No read or write check and no change tracking, so changing it alone does not make
            // the document dirty; zero is saved as NULL.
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
        /// Gets or sets the AvailableCredit  field value.
        /// </summary>
        /// <value>The AvailableCredit  field value.</value>
        public decimal AvailableCredit
        {
            // Same handling as CreditLimit: plain field, no change tracking, and zero saved as
            // NULL.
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
        /// Gets or sets the DaysPastDue  field value.
        /// </summary>
        /// <value>The DaysPastDue  field value.</value>
        public int DaysPastDue
        {
            // Plain value supplied to SetCustomerInformation; zero is saved as NULL.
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
        /// Gets or sets the TaxgroupId  field value.
        /// </summary>
        /// <value>The TaxgroupId  field value.</value>
        public int TaxgroupId
        {
            get
            {
                CanReadProperty("TaxgroupId", true);
                return _taxgroupId;
            }
            // The lines get the new tax group before the change notification fires, so handlers of
            // that notification already see updated lines.
            set
            {
                CanWriteProperty("TaxgroupId", true);
                if (!_taxgroupId.Equals(value))
                {
                    _taxgroupId = value;
                    foreach (WholegoodPOSDocumentDetail detail in Details)
                    {
                        detail.TaxGroupId = value;
                    }
                    PropertyHasChanged("TaxgroupId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TaxStatusId  field value.
        /// </summary>
        /// <value>The TaxStatusId  field value.</value>
        public int TaxStatusId
        {
            // Unlike the tax group, this is not pushed to existing lines, so each line keeps its
            // own tax status.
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
        /// Gets or sets the TaxRate  field value.
        /// </summary>
        /// <value>The TaxRate  field value.</value>
        public decimal TaxRate
        {
            // Stored rate, saved as NULL when zero. The tax totals here come from the lines' own
            // tax, not from this rate.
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

        /// <summary>
        /// Gets or sets the CustomerType  field value.
        /// </summary>
        /// <value>The CustomerType  field value.</value>
        public int CustomerType
        {
            // Customer type id copied from the customer record; zero is saved as NULL.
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
        /// Gets or sets the PaymentType  field value.
        /// </summary>
        /// <value>The PaymentType  field value.</value>
        public WholegoodPOSMaster.ePaymentType PaymentType
        {
            // CopyNew resets it to cash. It decides Voidable and the invoice status in Fetch, and
            // zero is saved as NULL.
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

        /// <summary>
        /// Gets or sets the SalesmanId  field value.
        /// </summary>
        /// <value>The SalesmanId  field value.</value>
        public int SalesmanId
        {
            // Zero means no salesperson and is saved as NULL.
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
        /// Gets or sets the LastModifiedBy  field value.
        /// </summary>
        /// <value>The LastModifiedBy  field value.</value>
        public string LastModifiedBy
        {
            // Required and at most 50 characters. ExecuteUpdate overwrites it with the current
            // user's name before each update, so a value assigned here reaches only an insert.
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets the LastModifiedDate field value.
        /// </summary>
        /// <value>The LastModifiedDate  field value.</value>
        public DateTime LastModifiedDate
        {
            // Read-only date view. ExecuteUpdate replaces the date with the current time before
            // updating.
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets or sets the LastModifiedDateString field value.
        /// </summary>
        /// <value>The LastModifiedDateString  field value.</value>
        public string LastModifiedDateString
        {
            // Required as text under the common rules; the construction default already satisfies
            // that.
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CreatedBy  field value.
        /// </summary>
        /// <value>The CreatedBy  field value.</value>
        public string CreatedBy
        {
            // Required and at most 50 characters; set at construction and not refreshed by update.
            get
            {
                CanReadProperty("CreatedBy", true);
                return _createdBy;
            }
            set
            {
                CanWriteProperty("CreatedBy", true);
                if (value == null)
                    value = string.Empty;
                if (!_createdBy.Equals(value))
                {
                    _createdBy = value;
                    PropertyHasChanged("CreatedBy");
                }
            }
        }

        /// <summary>
        /// Gets the CreatedByDate field value.
        /// </summary>
        /// <value>The CreatedByDate  field value.</value>
        public DateTime CreatedByDate
        {
            get
            {
                CanReadProperty("CreatedByDate", true);
                return _createdByDate.Date;
            }
        }

        /// <summary>
        /// Gets or sets the CreatedByDateString field value.
        /// </summary>
        /// <value>The CreatedByDateString  field value.</value>
        public string CreatedByDateString
        {
            // MakeNew writes DateTime.Now as text through this setter to restamp the creation date
            // of a document being made new.
            get
            {
                CanReadProperty("CreatedByDateString", true);
                return _createdByDate.Text;
            }
            set
            {
                CanWriteProperty("CreatedByDateString", true);
                if (value == null)
                    value = string.Empty;
                if (!_createdByDate.Equals(value))
                {
                    _createdByDate.Text = value;
                    PropertyHasChanged("CreatedByDateString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ConvertedposdocumentId  field value.
        /// </summary>
        /// <value>The ConvertedposdocumentId  field value.</value>
        public int ConvertedposdocumentId
        {
            // Always sent on save, even when zero.
            get
            {
                CanReadProperty("ConvertedposdocumentId", true);
                return _convertedposdocumentId;
            }
            set
            {
                CanWriteProperty("ConvertedposdocumentId", true);
                if (!_convertedposdocumentId.Equals(value))
                {
                    _convertedposdocumentId = value;
                    PropertyHasChanged("ConvertedposdocumentId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the HasBeenConverted  field value.
        /// </summary>
        /// <value>The HasBeenConverted  field value.</value>
        public bool HasBeenConverted
        {
            // Always sent on save as true or false, never as NULL.
            get
            {
                CanReadProperty("HasBeenConverted", true);
                return _hasBeenConverted;
            }
            set
            {
                CanWriteProperty("HasBeenConverted", true);
                if (!_hasBeenConverted.Equals(value))
                {
                    _hasBeenConverted = value;
                    PropertyHasChanged("HasBeenConverted");
                }
            }
        }

        /// <summary>
        /// Gets the Details value
        /// </summary>
        /// <value>The Details value</value>
        public WholegoodPOSDocumentDetails Details
        {
            // The instance held in _details. FetchChildren replaces it, so callers should read
            // this property rather than keep an earlier reference.
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        /// <summary>
        /// Gets the DeletedLines value
        /// </summary>
        /// <value>The DeletedLines value</value>
        public ServiceDocumentDetailDeletes DeletedLines
        {
            // Filled by load from the third result set and by AddLineItemToDeleted, and saved
            // after the lines.
            get
            {
                CanReadProperty("DeletedLines", true);
                return _deletedLines;
            }
        }

        /// <summary>
        /// Gets or sets the FarmplantransactionId field value.
        /// </summary>
        /// <value>The FarmplantransactionId  field value.</value>
        public Guid FarmplantransactionId
        {
            // Always sent on save; CopyNew gives it a new Guid.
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

        /// <summary>
        /// Gets or sets the MfgCreditTypeId field value.
        /// </summary>
        /// <value>The MfgCreditTypeId  field value.</value>
        public int MfgCreditTypeId
        {
            // Zero means no manufacturer credit type and is saved as NULL.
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
        /// Gets or sets the MfgCreditAccount field value.
        /// </summary>
        /// <value>The MfgCreditAccount  field value.</value>
        public string MfgCreditAccount
        {
            // The AccountNumber alias reads and writes this property; ResetSettlement and CopyNew
            // clear it.
            get
            {
                CanReadProperty("MfgCreditAccount", true);
                return _mfgCreditAccount;
            }
            set
            {
                CanWriteProperty("MfgCreditAccount", true);
                if (value == null)
                    value = string.Empty;
                if (!_mfgCreditAccount.Equals(value))
                {
                    _mfgCreditAccount = value;
                    PropertyHasChanged("MfgCreditAccount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MfgCreditAuthorization field value.
        /// </summary>
        /// <value>The MfgCreditAuthorization  field value.</value>
        public string MfgCreditAuthorization
        {
            // The AuthorizationNumber alias reads and writes this property. CopyNew clears it, but
            // ResetSettlement does not.
            get
            {
                CanReadProperty("MfgCreditAuthorization", true);
                return _mfgCreditAuthorization;
            }
            set
            {
                CanWriteProperty("MfgCreditAuthorization", true);
                if (value == null)
                    value = string.Empty;
                if (!_mfgCreditAuthorization.Equals(value))
                {
                    _mfgCreditAuthorization = value;
                    PropertyHasChanged("MfgCreditAuthorization");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RefID field value.
        /// </summary>
        /// <value>The RefID  field value.</value>
        public int RefID
        {
            // Zero is saved as NULL; CopyNew resets it to zero.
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

        /// <summary>
        /// Gets or sets the OriginalRefID field value.
        /// </summary>
        /// <value>The OriginalRefID  field value.</value>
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
        /// Gets or sets the FarmPlanDBC field value.
        /// </summary>
        /// <value>The FarmPlanDBC  field value.</value>
        public string FarmPlanDBC
        {
            // The DBC alias reads and writes this property; at most 50 characters.
            get
            {
                CanReadProperty("FarmPlanDBC", true);
                return _farmPlanDBC;
            }
            set
            {
                CanWriteProperty("FarmPlanDBC", true);
                if (value == null)
                    value = string.Empty;
                if (!_farmPlanDBC.Equals(value))
                {
                    _farmPlanDBC = value;
                    PropertyHasChanged("FarmPlanDBC");
                }
            }
        }

        /// <summary>
        /// Gets or sets the FarmPlanCPN field value.
        /// </summary>
        /// <value>The FarmPlanCPN  field value.</value>
        public string FarmPlanCPN
        {
            // The CPN alias reads and writes this property; at most 50 characters.
            get
            {
                CanReadProperty("FarmPlanCPN", true);
                return _farmPlanCPN;
            }
            set
            {
                CanWriteProperty("FarmPlanCPN", true);
                if (value == null)
                    value = string.Empty;
                if (!_farmPlanCPN.Equals(value))
                {
                    _farmPlanCPN = value;
                    PropertyHasChanged("FarmPlanCPN");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AmountMfgCredit field value.
        /// </summary>
        /// <value>The AmountMfgCredit  field value.</value>
        public decimal AmountMfgCredit
        {
            // Manufacturer credit tender, cleared by ResetSettlement and CopyNew and saved as NULL
            // when zero.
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
                    PropertyHasChanged("AmountMfgCredit");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MfgCreditTerms field value.
        /// </summary>
        /// <value>The MfgCreditTerms  field value.</value>
        public string MfgCreditTerms
        {
            // At most 8000 characters; saved as NULL when empty.
            get
            {
                CanReadProperty("MfgCreditTerms", true);
                return _mfgCreditTerms;
            }
            set
            {
                CanWriteProperty("MfgCreditTerms", true);
                if (value == null)
                    value = string.Empty;
                if (!_mfgCreditTerms.Equals(value))
                {
                    _mfgCreditTerms = value;
                    PropertyHasChanged("MfgCreditTerms");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MfgCreditApproved field value.
        /// </summary>
        /// <value>The MfgCreditApproved  field value.</value>
        public bool MfgCreditApproved
        {
            // False is saved as NULL rather than as false.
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

        /// <summary>
        /// Gets or sets the FarmPlanDBCDescription field value.
        /// </summary>
        /// <value>The FarmPlanDBCDescription  field value.</value>
        public string FarmPlanDBCDescription
        {
            // Saved as NULL when empty; CopyNew clears it along with the farm plan codes.
            get
            {
                CanReadProperty("FarmPlanDBCDescription", true);
                return _farmPlanDBCDescription;
            }
            set
            {
                CanWriteProperty("FarmPlanDBCDescription", true);
                if (value == null)
                    value = string.Empty;
                if (!_farmPlanDBCDescription.Equals(value))
                {
                    _farmPlanDBCDescription = value;
                    PropertyHasChanged("FarmPlanDBCDescription");
                }
            }
        }

        /// <summary>
        /// Gets or sets the FarmPlanCPNDescription field value.
        /// </summary>
        /// <value>The FarmPlanCPNDescription  field value.</value>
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
                if (value == null)
                    value = string.Empty;
                if (!_farmPlanCPNDescription.Equals(value))
                {
                    _farmPlanCPNDescription = value;
                    PropertyHasChanged("FarmPlanCPNDescription");
                }
            }
        }

        public override bool IsValid
        {
            // A broken rule on any line makes the whole document invalid, not just that line.
            get { return (base.IsValid && _details.IsValid); }
        }

        public override bool IsDirty
        {
            // A change to any line makes the document dirty, so Insert and Update go ahead; Update
            // then uses base.IsDirty to decide whether the header itself needs writing.
            get { return (base.IsDirty || _details.IsDirty); }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Used by NewWholegoodPOSDocument. Rules run at once, so a blank document already reports
        /// broken rules such as the required CustomerName and price level, and MarkAsChild makes
        /// the parent responsible for saving it.
        /// </summary>
        private WholegoodPOSDocument()
        {
            _details.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Sets base properties when constructing this object from the database.
        /// </summary>
        /// <param name="dr">A safe data reader.</param>
        private WholegoodPOSDocument(SafeDataReader dr)
        {
            // Used by GetWholegoodPOSDocument. Rules are checked inside Fetch after the fields
            // load, not here.
            _details.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Runs after the business object has been deserialized
        /// </summary>
        /// <param name="context">
        /// The serialization context. serialized will be stored into it
        /// </param>
        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization does not run constructors, so the ListChanged handler is attached
            // here as the constructors attach it.
            _details.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            base.OnDeserialized(context);
        }

        /// <summary>
        /// netstarAutomatic retrieval of values from the database.
        /// </summary>
        /// <param name="dr">A safe data reader.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Populate the object properties
            FetchObject(dr);
            // MarkOld flags the object as existing and clean before the rules run against the
            // loaded values.
            MarkOld();
            ValidationRules.CheckRules();

            // Populate the child data
            FetchChildren(dr);
            // Loaded invoices are always read-only.
            if (_documentType == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
            {
                _readOnly = true;
            }
            // Lines take the document's location and type, overriding whatever was loaded for
            // them.
            foreach (WholegoodPOSDocumentDetail detail in _details)
            {
                detail.LocationId = _locationId;
                detail.DocumentType = _documentType;
            }

            // Status is derived only after the children load, because the invoice case needs Total
            // from the lines.
            switch (_documentType)
            {
                case WholegoodPOSMaster.eDocumentType.eWholegoodSalesOrder:

                    // SalesOrder Status
                    if (_overrideStatus != 0)
                    {
                        // A non-zero OverrideStatus replaces the stored sales-order status: 1
                        // open, 2 partial, 3 closed. Any other value leaves the status as it was.
                        switch (_overrideStatus)
                        {
                            case 1:
                                _invoiceStatus = WholegoodPOSMaster.eStatus.eOpen;
                                break;
                            case 2:
                                _invoiceStatus = WholegoodPOSMaster.eStatus.ePartial;
                                break;
                            case 3:
                                _invoiceStatus = WholegoodPOSMaster.eStatus.eClosed;
                                break;
                        }
                    }
                    else
                    {
                        // Without an override, SalesOrderStatus 3 becomes Closed only when no
                        // deposit is left unused. With 500.00 deposited and 400.00 applied, 100.00
                        // remains, so the order shows Partial.
                        switch (_salesOrderStatus)
                        {
                            case 1:
                                _invoiceStatus = WholegoodPOSMaster.eStatus.eOpen;
                                break;
                            case 2:
                                _invoiceStatus = WholegoodPOSMaster.eStatus.ePartial;
                                break;
                            case 3:
                                if (DepositUnusedAmount != 0)
                                {
                                    _invoiceStatus = WholegoodPOSMaster.eStatus.ePartial;
                                }
                                else
                                {
                                    _invoiceStatus = WholegoodPOSMaster.eStatus.eClosed;
                                }
                                break;
                        }
                    }
                    break;
                case WholegoodPOSMaster.eDocumentType.eWholegoodInvoice:   
                    // Invoices paid by cash, credit or check are closed outright; the others
                    // compare the remaining balance with the line total.
                    if (_paymentType == WholegoodPOSMaster.ePaymentType.eCash || _paymentType == WholegoodPOSMaster.ePaymentType.eCredit || _paymentType == WholegoodPOSMaster.ePaymentType.eCheck)
                    {
                        _invoiceStatus = WholegoodPOSMaster.eStatus.eClosed;
                    }
                    else
                    {
                        // With Total 800.00, remaining 0.00 gives Closed, remaining 800.00 gives
                        // Open, and remaining 300.00 gives Partial. A zero-total invoice with
                        // nothing remaining fails the first test, passes the second and reads
                        // Open.
                        if (_remaining == 0.00M && Total != 0.00M)
                        {
                            _invoiceStatus = WholegoodPOSMaster.eStatus.eClosed;
                        }
                        else if ( _remaining == Total)
                        {
                            _invoiceStatus = WholegoodPOSMaster.eStatus.eOpen;
                        }
                        else
                        {
                            _invoiceStatus = WholegoodPOSMaster.eStatus.ePartial;
                        }
                    }
                    break;
                // Estimates always load as Open.
                case WholegoodPOSMaster.eDocumentType.eWholegoodEstimate:
                    _invoiceStatus = WholegoodPOSMaster.eStatus.eOpen;
                    break;
            }
            if (_documentType == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
            {
                _readOnly = true;
            }
        }

        /// <summary>
        /// Loads an object's fields from the database.
        /// </summary>
        /// <param name="dr">A safe data reader.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set exactly. A column read outside a try block is
            // required and a missing one throws, while those inside try blocks keep their defaults
            // when absent.
            _posdocumentId = dr.GetInt32("POSDocument_ID");
            _documentID = dr.GetInt32("DocumentID");
            // The stored integer is cast straight to the enum, so a number outside the enum still
            // loads without error.
            _documentType = (WholegoodPOSMaster.eDocumentType)dr.GetInt32("DocumentType");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _customerName = dr.GetString("CustomerName");
            _customerAddress1 = dr.GetString("CustomerAddress1");
            _customerAddress2 = dr.GetString("CustomerAddress2");
            _customerCity = dr.GetString("CustomerCity");
            _customerState = dr.GetString("CustomerState");
            _customerZip = dr.GetString("CustomerZip");
            _customerContact = dr.GetString("CustomerContact");
            _shipTo = dr.GetBoolean("ShipTo");
            try
            {
                _shipAttention = dr.GetString("ShipAttention");
            }
            catch
            {
                _shipAttention = string.Empty;
            }
            _shipAttention = dr.GetString("ShipAttention");
            _shipAddress1 = dr.GetString("ShipAddress1");
            _shipAddress2 = dr.GetString("ShipAddress2");
            _shipCity = dr.GetString("ShipCity");
            _shipState = dr.GetString("ShipState");
            _shipZip = dr.GetString("ShipZip");
            _shippingMethod = dr.GetInt32("ShippingMethod");
            try
            {
                _ShippingMethodDescription = dr.GetString("ShippingMethodDescription");
            }
            catch { }
            // Passing the field's own EmptyIsMin keeps the same empty-date convention for the
            // loaded value.
            _shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin);
            _paymenttermsId = dr.GetInt32("PaymentTerms_ID");
            _pricelevelId = dr.GetInt32("PriceLevel_ID");
            _customerPO = dr.GetString("CustomerPO");
            // CustomerPO_ID may be missing from the result set; it then falls back to zero.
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
            _amountContract = dr.GetDecimal("AmountContract");
            _amountDeposit = dr.GetDecimal("AmountDeposit");
            _amountOther = dr.GetDecimal("AmountOther");
            _contractRef = dr.GetString("ContractRef");
            _contractRefID = dr.GetInt32("ContractRefID");
            _otherRef = dr.GetString("OtherRef");
            _otherRefID = dr.GetInt32("OtherRefID");
            _checkNumber = dr.GetString("CheckNumber");
            _cCType = dr.GetInt32("CCType");
            _customerId = dr.GetInt32("Customer_ID");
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
        
            _paymentType = (WholegoodPOSMaster.ePaymentType)dr.GetInt32("PaymentType");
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
            // CheckStamp is read raw as a byte array and sent back unchanged as @CheckStamp on the
            // next update.
            _checkStamp = (byte[])dr["CheckStamp"];
            _remaining = dr.GetDecimal("Remaining");
            _convertedposdocumentId = dr.GetInt32("ConvertedPOSDocument_ID");
            _hasBeenConverted = dr.GetBoolean("HasBeenConverted");
            // Extended Properties
            try
            {
                // Optional extended column; when absent the description stays empty.
                _CreditCardDescription = dr.GetString("CreditCardDescription");
            }
            catch
            {
            }
            try
            {
                _MfgCreditData = dr.GetString("MfgCreditData");
            }
            catch { }
            // The manufacturer credit, farm plan and BODS columns are all required.
            _amountMfgCredit = dr.GetDecimal("AmountMfgCredit");
            _mfgCreditTypeId = dr.GetInt32("MfgCreditTypeID");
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

            // The deposit, source and status columns are required. OverrideStatus and
            // SalesOrderStatus feed the status derivation in Fetch.
            _depositId = dr.GetGuid("DepositID");
            _depositOriginalAmount = dr.GetDecimal("DepositOriginalAmount");
            _depositAppliedAmount = dr.GetDecimal("DepositAppliedAmount");
            _sourceDocumentNumber = dr.GetInt32("SourceDocumentNumber");
            _sourceDocumentType = (WholegoodPOSMaster.eDocumentType)dr.GetInt32("SourceDocumentType");
            _isDeposit = dr.GetBoolean("IsDeposit");
            _isReturn = dr.GetBoolean("IsReturn");
            _overrideStatus = dr.GetInt32("OverrideStatus");
            _salesOrderStatus = dr.GetInt32("SalesOrderStatus");
            _settledToGL = dr.GetBoolean("SettledToGL");
            try
            {
                // Optional; stays zero when the column is missing.
                _estimateStatus = dr.GetInt32("EstimateStatus");
            }
            catch
            {
            }
            try
            {
                _freewayOrderId = dr.GetString("FreewayOrderRequestID");
            }
            catch { }
            try
            {
                // One missing column ends this block early, so the later fields in the same block
                // keep their defaults.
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
            }
            catch
            {
            }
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
            catch
            {
            }

            try
            {
                // Optional print numbers, read together; if PrintInvoiceNumber is missing,
                // PrintDocumentNumber is not read either.
                PrintInvoiceNumber = dr.GetString("PrintInvoiceNumber");
                PrintDocumentNumber = dr.GetString("PrintDocumentNumber");
            }
            catch
            {

            }

            try
            {
                // The KCom ids are optional and read as a pair.
                _kcomId = dr.GetString("KComID");
                _kcomCustId = dr.GetString("KComCustID");
            }
            catch
            {

            }
            try
            {
                // The KCom names are optional; a missing column stops the rest of this block.
                _kcomBillingFirstName = dr.GetString("KComBillingFirstName");
                _kcomBillingLastName = dr.GetString("KComBillingLastName");
                _kcomBillingCompanyName = dr.GetString("KComBillingCompanyName");
                _kcomShippingFirstName = dr.GetString("KComShippingFirstName");
                _kcomShippingLastName = dr.GetString("KComShippingLastName");
                _kcomShippingCompanyName = dr.GetString("KComShippingCompanyName");
            }
            catch
            {

            }
            try
            {
                // Optional; a missing column leaves the customer treated as not cash.
                _isCashCustomer = dr.GetBoolean("IsCashCustomer");
            }
            catch
            {

            }
            try
            {
                _trackingNumber = dr.GetString("TrackingNumber");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads all of the children.
        /// </summary>
        /// <param name="dr">A safe data reader.</param>
        private void FetchChildren(SafeDataReader dr)
        {
            // Moves past the header to the second result set, which must hold the lines, and then
            // to the third for the deleted-line records.
            dr.NextResult();
            _details = WholegoodPOSDocumentDetails.GetWholegoodPOSDocumentDetails(dr);
            dr.NextResult();
            _deletedLines = ServiceDocumentDetailDeletes.GetServiceDocumentDetailDeletes(dr);
            // The handler is attached again because a new lines collection has replaced the one
            // hooked in the constructor.
            _details.ListChanged += new ListChangedEventHandler(_details_ListChanged);
        }

        /// <summary>
        /// Inserts a new <see cref="POSDocument"/> object in the database.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // A clean document writes nothing, not even its lines.
            if (!IsDirty)
                return;
            // The header goes first, so the new key is already set on this object when it is
            // handed to the children as their parent.
            ExecuteInsert(tr, parent);
            // MarkOld clears the new and dirty state once the header row exists, before the lines
            // are saved.
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// Inserts a new <see cref="POSDocument"/> object in the database.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            // The command joins the caller's transaction on its connection; committing or rolling
            // back is left to the caller.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddWholegoodPOSDocument";

                AddInsertParameters(cm,parent);

                cm.ExecuteNonQuery();
                // The output parameters are read only after the procedure has run: the new key,
                // and the row version that the next update sends.
                _posdocumentId = (int)cm.Parameters["@NewPOSDocument_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Add Parameters to Insert new POSDocument
        /// </summary>
        /// <param name="cm"></param>
        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The parent's DocumentID is copied into this object first, so the document keeps it
            // after the insert.
            _documentID = parent.DocumentID;
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            // Throughout, zero numbers, empty strings and false flags go to the procedure as
            // DBNull, so the database stores NULL instead of a blank value.
            if (_invoiceNumber != 0)
                cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
            else
                cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            if (_customerAddress1.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
            else
                cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value);
            if (_customerAddress2.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
            else
                cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value);
            if (_customerCity.Length > 0)
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            else
                cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);
            if (_customerState.Length > 0)
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            else
                cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);
            if (_customerZip.Length > 0)
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            else
                cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);
            if (_customerContact.Length > 0)
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            else
                cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);
            if (_shipTo)
                cm.Parameters.AddWithValue("@ShipTo", _shipTo);
            else
                cm.Parameters.AddWithValue("@ShipTo", DBNull.Value);
            if (_shipAttention.Length > 0)
                cm.Parameters.AddWithValue("@ShipAttention", _shipAttention);
            else
                cm.Parameters.AddWithValue("@ShipAttention", DBNull.Value);
            if (_shipAddress1.Length > 0)
                cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1);
            else
                cm.Parameters.AddWithValue("@ShipAddress1", DBNull.Value);
            if (_shipAddress2.Length > 0)
                cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2);
            else
                cm.Parameters.AddWithValue("@ShipAddress2", DBNull.Value);
            if (_shipCity.Length > 0)
                cm.Parameters.AddWithValue("@ShipCity", _shipCity);
            else
                cm.Parameters.AddWithValue("@ShipCity", DBNull.Value);
            if (_shipState.Length > 0)
                cm.Parameters.AddWithValue("@ShipState", _shipState);
            else
                cm.Parameters.AddWithValue("@ShipState", DBNull.Value);
            if (_shipZip.Length > 0)
                cm.Parameters.AddWithValue("@ShipZip", _shipZip);
            else
                cm.Parameters.AddWithValue("@ShipZip", DBNull.Value);
            if (_shippingMethod != 0)
                cm.Parameters.AddWithValue("@ShippingMethod", _shippingMethod);
            else
                cm.Parameters.AddWithValue("@ShippingMethod", DBNull.Value);
            // SmartDate.DBValue sends an empty date as DBNull.
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            if (_paymenttermsId != 0)
                cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            else
                cm.Parameters.AddWithValue("@PaymentTerms_ID", DBNull.Value);
            if (_pricelevelId != 0)
                cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId);
            else
                cm.Parameters.AddWithValue("@PriceLevel_ID", DBNull.Value);
            if (_customerPO.Length > 0)
                cm.Parameters.AddWithValue("@CustomerPO", _customerPO);
            else
                cm.Parameters.AddWithValue("@CustomerPO", DBNull.Value);
            // Unlike most ids, CustomerPOID is sent even when zero.
            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            if (_printedmemo.Length > 0)
                cm.Parameters.AddWithValue("@PrintedMemo", _printedmemo);
            else
                cm.Parameters.AddWithValue("@PrintedMemo", DBNull.Value);
            if (_amountAccount != 0.00M)
                cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
            else
                cm.Parameters.AddWithValue("@AmountAccount", DBNull.Value);
            if (_amountCash != 0.00M)
                cm.Parameters.AddWithValue("@AmountCash", _amountCash);
            else
                cm.Parameters.AddWithValue("@AmountCash", DBNull.Value);
            if (_amountCheck != 0.00M)
                cm.Parameters.AddWithValue("@AmountCheck", _amountCheck);
            else
                cm.Parameters.AddWithValue("@AmountCheck", DBNull.Value);
            if (_amountCreditCard != 0.00M)
                cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard);
            else
                cm.Parameters.AddWithValue("@AmountCreditCard", DBNull.Value);
            if (_amountContract != 0.00M)
                cm.Parameters.AddWithValue("@AmountContract", _amountContract);
            else
                cm.Parameters.AddWithValue("@AmountContract", DBNull.Value);
            if (_amountDeposit != 0.00M)
                cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit);
            else
                cm.Parameters.AddWithValue("@AmountDeposit", DBNull.Value);
            if (_amountOther != 0.00M)
                cm.Parameters.AddWithValue("@AmountOther", _amountOther);
            else
                cm.Parameters.AddWithValue("@AmountOther", DBNull.Value);
            if (_contractRef.Length > 0)
                cm.Parameters.AddWithValue("@ContractRef", _contractRef);
            else
                cm.Parameters.AddWithValue("@ContractRef", DBNull.Value);
            if (_contractRefID != 0)
                cm.Parameters.AddWithValue("@ContractRefID", _contractRefID);
            else
                cm.Parameters.AddWithValue("@ContractRefID", DBNull.Value);
            if (_otherRef.Length > 0)
                cm.Parameters.AddWithValue("@OtherRef", _otherRef);
            else
                cm.Parameters.AddWithValue("@OtherRef", DBNull.Value);
            if (_otherRefID != 0)
                cm.Parameters.AddWithValue("@OtherRefID", _otherRefID);
            else
                cm.Parameters.AddWithValue("@OtherRefID", DBNull.Value);
            if (_checkNumber.Length > 0)
                cm.Parameters.AddWithValue("@CheckNumber", _checkNumber);
            else
                cm.Parameters.AddWithValue("@CheckNumber", DBNull.Value);
            if (_cCType != 0)
                cm.Parameters.AddWithValue("@CCType", _cCType);
            else
                cm.Parameters.AddWithValue("@CCType", DBNull.Value);
            // Customer and location are always sent, zero included.
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            if (_salesman.Length > 0)
                cm.Parameters.AddWithValue("@Salesman", _salesman);
            else
                cm.Parameters.AddWithValue("@Salesman", DBNull.Value);
            if (_creditLimit != 0.00M)
                cm.Parameters.AddWithValue("@CreditLimit", _creditLimit);
            else
                cm.Parameters.AddWithValue("@CreditLimit", DBNull.Value);
            if (_availableCredit != 0.00M)
                cm.Parameters.AddWithValue("@AvailableCredit", _availableCredit);
            else
                cm.Parameters.AddWithValue("@AvailableCredit", DBNull.Value);
            if (_daysPastDue != 0.00M)
                cm.Parameters.AddWithValue("@DaysPastDue", _daysPastDue);
            else
                cm.Parameters.AddWithValue("@DaysPastDue", DBNull.Value);
            if (_taxgroupId != 0)
                cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            else
                cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);
            if (_taxStatusId != 0)
                cm.Parameters.AddWithValue("@TaxStatus_ID", _taxStatusId);
            else
                cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);
            if (_taxRate != 0.00M)
                cm.Parameters.AddWithValue("@TaxRate", _taxRate);
            else
                cm.Parameters.AddWithValue("@TaxRate", DBNull.Value);
            if (_customerType != 0)
                cm.Parameters.AddWithValue("@CustomerType", _customerType);
            else
                cm.Parameters.AddWithValue("@CustomerType", DBNull.Value);
            if (_paymentType != 0)
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            else
                cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);
            cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);
            if (_amountTendered != 0.00M)
                cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
            else
                cm.Parameters.AddWithValue("@AmountTendered", DBNull.Value);
            if (_amountChange != 0.00M)
                cm.Parameters.AddWithValue("@AmountChange", _amountChange);
            else
                cm.Parameters.AddWithValue("@AmountChange", DBNull.Value);
            if (_taxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            else
                cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);
            if (_nonTaxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
            else
                cm.Parameters.AddWithValue("@NonTaxableAmount", DBNull.Value);
            if (_salesmanId != 0)
                cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
            else
                cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);
            // Conversion data, audit fields and renameable fields are sent without NULL
            // substitution.
            cm.Parameters.AddWithValue("@ConvertedPOSDocument_ID", _convertedposdocumentId);
            cm.Parameters.AddWithValue("@HasBeenConverted", _hasBeenConverted);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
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
            // The key is an output parameter; the value given here is the current key, zero for a
            // new document.
            cm.Parameters.AddWithValue("@NewPOSDocument_ID", _posdocumentId);
            cm.Parameters["@NewPOSDocument_ID"].Direction = ParameterDirection.Output;
            // The new row version comes back through an output parameter typed as timestamp.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            if (_amountMfgCredit != 0.00M)
                cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit);
            else
                cm.Parameters.AddWithValue("@AmountMfgCredit", DBNull.Value);
            if (_mfgCreditTypeId != 0)
                cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeId);
            else
                cm.Parameters.AddWithValue("@MfgCreditTypeID", DBNull.Value);
            if (_mfgCreditAccount.Length > 0)
                cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount);
            else
                cm.Parameters.AddWithValue("@MfgCreditAccount", DBNull.Value);
            if (_mfgCreditAuthorization.Length > 0)
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization);
            else
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", DBNull.Value);
            if (_refID != 0)
                cm.Parameters.AddWithValue("@RefID", _refID);
            else
                cm.Parameters.AddWithValue("@RefID", DBNull.Value);
            if (_originalRefID != 0)
                cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID);
            else
                cm.Parameters.AddWithValue("@OriginalRefID", DBNull.Value);
            if (_farmPlanDBC.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC);
            else
                cm.Parameters.AddWithValue("@FarmPlanDBC", DBNull.Value);
            if (_farmPlanCPN.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN);
            else
                cm.Parameters.AddWithValue("@FarmPlanCPN", DBNull.Value);
            cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            if (_mfgCreditTerms.Length > 0)
                cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms);
            else
                cm.Parameters.AddWithValue("@MfgCreditTerms", DBNull.Value);
            // A false approval is sent as DBNull, not as false.
            if (_mfgCreditApproved)
                cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved);
            else
                cm.Parameters.AddWithValue("@MfgCreditApproved", DBNull.Value);
            if (_farmPlanDBCDescription.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription);
            else
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", DBNull.Value);
            if (_farmPlanCPNDescription.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription);
            else
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", DBNull.Value);
            if (_bodsTaxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount);
            else
                cm.Parameters.AddWithValue("@BODSTaxableAmount", DBNull.Value);
            if (_bodsNonTaxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount);
            else
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", DBNull.Value);

            if (_depositAppliedAmount != 0.00M)
                cm.Parameters.AddWithValue("@DepositAppliedAmount", _depositAppliedAmount);
            else
                cm.Parameters.AddWithValue("@DepositAppliedAmount", DBNull.Value);
            if (_depositOriginalAmount != 0.00M)
                cm.Parameters.AddWithValue("@DepositOriginalAmount", _depositOriginalAmount);
            else
                cm.Parameters.AddWithValue("@DepositOriginalAmount", DBNull.Value);
            if (_sourceDocumentNumber != 0)
                cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber);
            else
                cm.Parameters.AddWithValue("@SourceDocumentNumber", DBNull.Value);
            if (_sourceDocumentType != 0)
                cm.Parameters.AddWithValue("@SourceDocumentType", _sourceDocumentType);
            else
                cm.Parameters.AddWithValue("@SourceDocumentType", DBNull.Value);
            // The deposit flags and id, the settlement flag and every KCom field are always sent,
            // even when empty or false.
            cm.Parameters.AddWithValue("@IsDeposit", _isDeposit);
            cm.Parameters.AddWithValue("@IsReturn", _isReturn);
            cm.Parameters.AddWithValue("@DepositID", _depositId);
            cm.Parameters.AddWithValue("SettledToGL", _settledToGL);

            cm.Parameters.AddWithValue("@KComID", _kcomId);
            cm.Parameters.AddWithValue("@KComCustID", _kcomCustId);
            cm.Parameters.AddWithValue("@IsCashCustomer", _isCashCustomer);
            cm.Parameters.AddWithValue("@KComBillingFirstName", _kcomBillingFirstName);
            cm.Parameters.AddWithValue("@KComBillingLastName", _kcomBillingLastName);
            cm.Parameters.AddWithValue("@KComBillingCompanyName", _kcomBillingCompanyName);
            cm.Parameters.AddWithValue("@KComShippingFirstName", _kcomShippingFirstName);
            cm.Parameters.AddWithValue("@KComShippingLastName", _kcomShippingLastName);
            cm.Parameters.AddWithValue("@KComShippingCompanyName", _kcomShippingCompanyName);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="POSDocument"/> object.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // Nothing is written when neither the header nor any line has changed.
            if (!IsDirty)
                return;
            // The header row is rewritten only when the document's own fields changed; edits
            // confined to lines go straight to the children.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            // The children are saved whenever the document is dirty, even when only the header
            // changed.
            UpdateChildren(tr);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="POSDocument"/> object.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)   
        {
            // Stamping user and time before the parameters are built puts them into this update.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(System.DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateWholegoodPOSDocument";
                AddUpdateParameters(cm,parent);
                cm.ExecuteNonQuery();
                // Keeps the row version the procedure returns, so the next update sends the
                // current one.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Add Parameters to Update POSDocument
        /// </summary>
        /// <param name="cm"></param>
        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            // Keyed by POSDocument_ID. DocumentID is sent as stored, and the parent argument is
            // not read here.
            cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            if (_invoiceNumber != 0)
                cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
            else
                cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            if (_customerAddress1.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
            else
                cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value);
            if (_customerAddress2.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
            else
                cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value);
            if (_customerCity.Length > 0)
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            else
                cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);
            if (_customerState.Length > 0)
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            else
                cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);
            if (_customerZip.Length > 0)
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            else
                cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);
            if (_customerContact.Length > 0)
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            else
                cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);
            if (_shipTo)
                cm.Parameters.AddWithValue("@ShipTo", _shipTo);
            else
                cm.Parameters.AddWithValue("@ShipTo", DBNull.Value);
            if (_shipAttention.Length > 0)
                cm.Parameters.AddWithValue("@ShipAttention", _shipAttention);
            else
                cm.Parameters.AddWithValue("@ShipAttention", DBNull.Value);
            if (_shipAddress1.Length > 0)
                cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1);
            else
                cm.Parameters.AddWithValue("@ShipAddress1", DBNull.Value);
            if (_shipAddress2.Length > 0)
                cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2);
            else
                cm.Parameters.AddWithValue("@ShipAddress2", DBNull.Value);
            if (_shipCity.Length > 0)
                cm.Parameters.AddWithValue("@ShipCity", _shipCity);
            else
                cm.Parameters.AddWithValue("@ShipCity", DBNull.Value);
            if (_shipState.Length > 0)
                cm.Parameters.AddWithValue("@ShipState", _shipState);
            else
                cm.Parameters.AddWithValue("@ShipState", DBNull.Value);
            if (_shipZip.Length > 0)
                cm.Parameters.AddWithValue("@ShipZip", _shipZip);
            else
                cm.Parameters.AddWithValue("@ShipZip", DBNull.Value);
            if (_shippingMethod != 0)
                cm.Parameters.AddWithValue("@ShippingMethod", _shippingMethod);
            else
                cm.Parameters.AddWithValue("@ShippingMethod", DBNull.Value);
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            if (_paymenttermsId != 0)
                cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            else
                cm.Parameters.AddWithValue("@PaymentTerms_ID", DBNull.Value);
            if (_pricelevelId != 0)
                cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId);
            else
                cm.Parameters.AddWithValue("@PriceLevel_ID", DBNull.Value);
            if (_customerPO.Length > 0)
                cm.Parameters.AddWithValue("@CustomerPO", _customerPO);
            else
                cm.Parameters.AddWithValue("@CustomerPO", DBNull.Value);
            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            if (_printedmemo.Length > 0)
                cm.Parameters.AddWithValue("@PrintedMemo", _printedmemo);
            else
                cm.Parameters.AddWithValue("@PrintedMemo", DBNull.Value);
            if (_amountAccount != 0.00M)
                cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
            else
                cm.Parameters.AddWithValue("@AmountAccount", DBNull.Value);
            if (_amountCash != 0.00M)
                cm.Parameters.AddWithValue("@AmountCash", _amountCash);
            else
                cm.Parameters.AddWithValue("@AmountCash", DBNull.Value);
            if (_amountCheck != 0.00M)
                cm.Parameters.AddWithValue("@AmountCheck", _amountCheck);
            else
                cm.Parameters.AddWithValue("@AmountCheck", DBNull.Value);
            if (_amountCreditCard != 0.00M)
                cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard);
            else
                cm.Parameters.AddWithValue("@AmountCreditCard", DBNull.Value);
            if (_amountContract != 0.00M)
                cm.Parameters.AddWithValue("@AmountContract", _amountContract);
            else
                cm.Parameters.AddWithValue("@AmountContract", DBNull.Value);
            if (_amountDeposit != 0.00M)
                cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit);
            else
                cm.Parameters.AddWithValue("@AmountDeposit", DBNull.Value);
            if (_amountOther != 0.00M)
                cm.Parameters.AddWithValue("@AmountOther", _amountOther);
            else
                cm.Parameters.AddWithValue("@AmountOther", DBNull.Value);
            if (_contractRef.Length > 0)
                cm.Parameters.AddWithValue("@ContractRef", _contractRef);
            else
                cm.Parameters.AddWithValue("@ContractRef", DBNull.Value);
            if (_contractRefID != 0)
                cm.Parameters.AddWithValue("@ContractRefID", _contractRefID);
            else
                cm.Parameters.AddWithValue("@ContractRefID", DBNull.Value);
            if (_otherRef.Length > 0)
                cm.Parameters.AddWithValue("@OtherRef", _otherRef);
            else
                cm.Parameters.AddWithValue("@OtherRef", DBNull.Value);
            if (_otherRefID != 0)
                cm.Parameters.AddWithValue("@OtherRefID", _otherRefID);
            else
                cm.Parameters.AddWithValue("@OtherRefID", DBNull.Value);
            if (_checkNumber.Length > 0)
                cm.Parameters.AddWithValue("@CheckNumber", _checkNumber);
            else
                cm.Parameters.AddWithValue("@CheckNumber", DBNull.Value);
            if (_cCType != 0)
                cm.Parameters.AddWithValue("@CCType", _cCType);
            else
                cm.Parameters.AddWithValue("@CCType", DBNull.Value);
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            if (_salesman.Length > 0)
                cm.Parameters.AddWithValue("@Salesman", _salesman);
            else
                cm.Parameters.AddWithValue("@Salesman", DBNull.Value);
            if (_creditLimit != 0.00M)
                cm.Parameters.AddWithValue("@CreditLimit", _creditLimit);
            else
                cm.Parameters.AddWithValue("@CreditLimit", DBNull.Value);
            if (_availableCredit != 0.00M)
                cm.Parameters.AddWithValue("@AvailableCredit", _availableCredit);
            else
                cm.Parameters.AddWithValue("@AvailableCredit", DBNull.Value);
            if (_daysPastDue != 0.00M)
                cm.Parameters.AddWithValue("@DaysPastDue", _daysPastDue);
            else
                cm.Parameters.AddWithValue("@DaysPastDue", DBNull.Value);
            // The parameters are passed to the stored procedure by name, so their order, such as
            // TaxStatus_ID before TaxGroup_ID here, does not affect the call.
            if (_taxStatusId != 0)
                cm.Parameters.AddWithValue("@TaxStatus_ID", _taxStatusId);
            else
                cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);
            if (_taxgroupId != 0)
                cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            else
                cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);
            if (_taxRate != 0.00M)
                cm.Parameters.AddWithValue("@TaxRate", _taxRate);
            else
                cm.Parameters.AddWithValue("@TaxRate", DBNull.Value);
            if (_customerType != 0)
                cm.Parameters.AddWithValue("@CustomerType", _customerType);
            else
                cm.Parameters.AddWithValue("@CustomerType", DBNull.Value);
            if (_paymentType != 0)
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            else
                cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);
            cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);
            if (_amountTendered != 0.00M)
                cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
            else
                cm.Parameters.AddWithValue("@AmountTendered", DBNull.Value);
            if (_amountChange != 0.00M)
                cm.Parameters.AddWithValue("@AmountChange", _amountChange);
            else
                cm.Parameters.AddWithValue("@AmountChange", DBNull.Value);
            if (_taxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            else
                cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);
            if (_nonTaxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
            else
                cm.Parameters.AddWithValue("@NonTaxableAmount", DBNull.Value);
            if (_salesmanId != 0)
                cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
            else
                cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@ConvertedPOSDocument_ID", _convertedposdocumentId);
            cm.Parameters.AddWithValue("@HasBeenConverted", _hasBeenConverted);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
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
            // Sends the row version from load or the last save as @CheckStamp and receives the new
            // one through @NewCheckStamp.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            if (_amountMfgCredit != 0.00M)
                cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit);
            else
                cm.Parameters.AddWithValue("@AmountMfgCredit", DBNull.Value);
            if (_mfgCreditTypeId != 0)
                cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeId);
            else
                cm.Parameters.AddWithValue("@MfgCreditTypeID", DBNull.Value);
            if (_mfgCreditAccount.Length > 0)
                cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount);
            else
                cm.Parameters.AddWithValue("@MfgCreditAccount", DBNull.Value);
            if (_mfgCreditAuthorization.Length > 0)
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization);
            else
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", DBNull.Value);
            if (_refID != 0)
                cm.Parameters.AddWithValue("@RefID", _refID);
            else
                cm.Parameters.AddWithValue("@RefID", DBNull.Value);
            if (_originalRefID != 0)
                cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID);
            else
                cm.Parameters.AddWithValue("@OriginalRefID", DBNull.Value);
            if (_farmPlanDBC.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC);
            else
                cm.Parameters.AddWithValue("@FarmPlanDBC", DBNull.Value);
            if (_farmPlanCPN.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN);
            else
                cm.Parameters.AddWithValue("@FarmPlanCPN", DBNull.Value);
            cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            if (_mfgCreditTerms.Length > 0)
                cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms);
            else
                cm.Parameters.AddWithValue("@MfgCreditTerms", DBNull.Value);
            if (_mfgCreditApproved)
                cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved);
            else
                cm.Parameters.AddWithValue("@MfgCreditApproved", DBNull.Value);
            if (_farmPlanDBCDescription.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription);
            else
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", DBNull.Value);
            if (_farmPlanCPNDescription.Length > 0)
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription);
            else
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", DBNull.Value);
            if (_bodsTaxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount);
            else
                cm.Parameters.AddWithValue("@BODSTaxableAmount", DBNull.Value);
            if (_bodsNonTaxableAmount != 0.00M)
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount);
            else
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", DBNull.Value);

            if (_depositAppliedAmount != 0.00M)
                cm.Parameters.AddWithValue("@DepositAppliedAmount", _depositAppliedAmount);
            else
                cm.Parameters.AddWithValue("@DepositAppliedAmount", DBNull.Value);
            if (_depositOriginalAmount != 0.00M)
                cm.Parameters.AddWithValue("@DepositOriginalAmount", _depositOriginalAmount);
            else
                cm.Parameters.AddWithValue("@DepositOriginalAmount", DBNull.Value);
            if (_sourceDocumentNumber != 0)
                cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber);
            else
                cm.Parameters.AddWithValue("@SourceDocumentNumber", DBNull.Value);
            if (_sourceDocumentType != 0)
                cm.Parameters.AddWithValue("@SourceDocumentType", _sourceDocumentType);
            else
                cm.Parameters.AddWithValue("@SourceDocumentType", DBNull.Value);
            cm.Parameters.AddWithValue("@IsDeposit", _isDeposit);
            cm.Parameters.AddWithValue("@IsReturn", _isReturn);
            cm.Parameters.AddWithValue("@DepositID", _depositId);
            cm.Parameters.AddWithValue("SettledToGL", _settledToGL);

            cm.Parameters.AddWithValue("@KComID", _kcomId);
            cm.Parameters.AddWithValue("@KComCustID", _kcomCustId);
            cm.Parameters.AddWithValue("@IsCashCustomer", _isCashCustomer);
            cm.Parameters.AddWithValue("@KComBillingFirstName", _kcomBillingFirstName);
            cm.Parameters.AddWithValue("@KComBillingLastName", _kcomBillingLastName);
            cm.Parameters.AddWithValue("@KComBillingCompanyName", _kcomBillingCompanyName);
            cm.Parameters.AddWithValue("@KComShippingFirstName", _kcomShippingFirstName);
            cm.Parameters.AddWithValue("@KComShippingLastName", _kcomShippingLastName);
            cm.Parameters.AddWithValue("@KComShippingCompanyName", _kcomShippingCompanyName);
        }

        /// <summary>
        /// Updates in the database all changes made to the child objects.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
            // Every line is stamped with the document's date and type right before saving, so the
            // lines are saved with the header's values.
            foreach (WholegoodPOSDocumentDetail mydetail in _details)
            {
                mydetail.DocumentDate = _documentDate;
                mydetail.DocumentType = _documentType;
            }
            // Lines are saved before the deleted-line records, and both receive this document as
            // their parent.
            _details.Update(tr, this);
            _deletedLines.Update(tr, this);
        }

        /// <summary>
        /// Self deletion.
        /// </summary>
        /// <remarks>Used when the object is a child</remarks>
        /// <param name="tr">The transaction.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // Only a dirty, already saved document is deleted; a clean or new one returns without
            // touching the database.
            if (!IsDirty)
                return;
            if (IsNew)
                return;
            ExecuteDelete(tr);
            // MarkNew afterwards flags the object as no longer in the database.
            MarkNew();
        }

        /// <summary>
        /// Self deletion.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            // Runs DeletePOSDocument inside the caller's transaction, keyed only by
            // POSDocument_ID.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePOSDocument";
                // add the primary key parameter
                cm.Parameters.AddWithValue
                    ("@POSDocument_ID", _posdocumentId);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gives the base class the database key as this object's identity, so every unsaved
        /// document reports zero.
        /// </summary>
        protected override object GetIdValue()
        {
            return _posdocumentId;
        }
        #endregion

        #region  Create and Fetch Members
        /// <summary>
        /// Turns the document into an unsaved one with a zero key and a new creation date, keeping
        /// customer, payment and other fields. Each line is also made new for this document type.
        /// </summary>
        public void MakeNew()
        {
            MarkNew();
            _posdocumentId = 0;
            CreatedByDateString = System.DateTime.Now.ToString();
            foreach (WholegoodPOSDocumentDetail detail in _details)
            {
                detail.MakeNew(DocumentType);
            }
        }

        /// <summary>
        /// Prepares a copy as a new open document. The key, invoice number, tender amounts and
        /// references, deposit, manufacturer credit and farm plan data are cleared, and new deposit
        /// and farm plan Guids are issued, while customer, ship-to and memo fields are kept.
        /// </summary>
        public void CopyNew()
        {
            MarkNew();
            // The copy becomes editable even when the source was a loaded invoice.
            _readOnly = false;
            _posdocumentId = 0;
            AmountAccount = 0.00M;
            AmountCash = 0.00M;
            AmountChange = 0.00M;
            AmountCheck = 0.00M;
            AmountContract = 0.00M;
            AmountCreditCard = 0.00M;
            AmountDeposit = 0.00M;
            AmountMfgCredit = 0.00M;
            AmountOther = 0.00M;
            AmountTendered = 0.00M;
            AuthorizationNumber = string.Empty;
            CCType = 0;
            CheckNumber = string.Empty;
            ContractRef = string.Empty;
            ContractRefID = 0;
            CPN = string.Empty;
            CreditCardRef = string.Empty;
            DBC = string.Empty;
            DepositAppliedAmount = 0.00M;
            DepositId = System.Guid.NewGuid();
            DepositOriginalAmount = 0.00M;
            FarmPlanCPN = string.Empty;
            FarmPlanCPNDescription = string.Empty;
            FarmPlanDBC = string.Empty;
            FarmPlanDBCDescription = string.Empty;
            FarmplantransactionId = System.Guid.NewGuid();
            InvoiceDate = System.DateTime.Today;
            InvoiceNumber = 0;
            // The status is set on the field first, so the POSDocumentStatus assignment below
            // finds no change and raises no notification.
            _invoiceStatus = WholegoodPOSMaster.eStatus.eOpen;
            IsDeposit = false;
            IsReturn = false;
            ManualProcessMfgCredit = false;
            MfgCreditAccount = string.Empty;
            MfgCreditApproved = false;
            MfgCreditAuthorization = string.Empty;
            MfgCreditTerms = string.Empty;
            MfgCreditTypeId = 0;
            OriginalRefID = 0;
            OtherRef = string.Empty;
            OtherRefID = 0;
            // Payment type goes back to cash, and the source type to eEstimate with number zero.
            PaymentType = WholegoodPOSMaster.ePaymentType.eCash;
            POSDocumentStatus = WholegoodPOSMaster.eStatus.eOpen;
            RefID = 0;
            SourceDocumentNumber = 0;
            SourceDocumentType = WholegoodPOSMaster.eDocumentType.eEstimate;  
            // Each line is copied as new for this document's type.
            foreach (WholegoodPOSDocumentDetail detail in _details)
            {
                detail.CopyNew(DocumentType);
            }
        }
        #endregion

        #region Line Item Methods
        /// <summary>
        /// Returns the first line of the given type and item id whose LinkID matches, or whose
        /// LinkID is anything when Guid.Empty is passed. Read-only and already ordered lines are
        /// skipped, and null means none matched.
        /// </summary>
        private WholegoodPOSDocumentDetail GetDetailByItem(WholegoodPOSMaster.eLineType linetype, int itemid, Guid linkid)
        {
            foreach (WholegoodPOSDocumentDetail detail in Details)
            {
                if (detail.LineType == linetype && detail.ItemID == itemid)
                {
                    if (detail.LinkID == linkid || linkid == System.Guid.Empty)
                    {
                        if (!detail.ReadOnly && !detail.ItemOrdered)
                        {
                            return detail;
                        }
                    }
                }
            }
            return null;
        }

        #region Part LineItem

        /// <summary>
        /// Refreshes an existing line from the part record without changing its quantity, line
        /// type, item id or price; OriginalPrice is set to the line's current price.
        /// </summary>
        public WholegoodPOSDocumentDetail UpdateLineItemPart(WholegoodPOSDocumentDetail newdetail, Customer customer, ProductItem part, int inventoryaccountid)
        {
            // Set the Global Price Level in the Part Object
            part.CustomerPriceLevel = _pricelevelId;
            newdetail.TaxStatusId = part.TaxStatus;
            // The item number joins part, vendor and division with hyphens: part AB123, vendor JD
            // and division X give AB123-JD-X, and an empty division leaves AB123-JD.
            newdetail.ItemNumber = part.PartNumber + "-" + part.OemVendorCode;
            if (part.OemDivision != "")
                newdetail.ItemNumber = newdetail.ItemNumber + "-" + part.OemDivision;
            newdetail.Description = part.Description;
            newdetail.PartNumber = part.PartNumber;
            newdetail.OemVendor = part.OemVendorCode;
            newdetail.OemDivision = part.OemDivision;
            newdetail.PriceBook = part.PriceBook;
            newdetail.AFS = part.AFS;
            // A part-level inventory account overrides the caller's default account.
            if (part.InventoryAcctOverride != 0)
            {
                newdetail.AccountId = part.InventoryAcctOverride;
            }
            else
            {
                newdetail.AccountId = inventoryaccountid;
            }
            newdetail.SkuNumber = part.Sku;
            newdetail.UPC = part.Upc;
            newdetail.ManufactureName = part.OemVendorName;
            newdetail.UnitOfMeasure = part.PricingUoM;
            newdetail.PricingUnitOfMeasure = part.PurchaseUoM;
            newdetail.Cost = part.CostStoreTotal;
            newdetail.AvgCost = part.AverageCost;
            // Prices are rounded to two decimals through SqlDecimal, so 12.3456 becomes 12.35.
            newdetail.CostPrice = SqlDecimal.Round(new SqlDecimal(part.CostStoreWOCore), 2).Value;
            newdetail.ListPrice = SqlDecimal.Round(new SqlDecimal(part.ListStoreWOCore), 2).Value;
            newdetail.TradePrice = SqlDecimal.Round(new SqlDecimal(part.TradeStoreWOCore), 2).Value;
            newdetail.Special1Price = SqlDecimal.Round(new SqlDecimal(part.Special1StoreWOCore), 2).Value;
            newdetail.Special2Price = SqlDecimal.Round(new SqlDecimal(part.Special2StoreWOCore), 2).Value;
            newdetail.Special3Price = SqlDecimal.Round(new SqlDecimal(part.Special3StoreWOCore), 2).Value;
            newdetail.PartSource = part.PriceBook;
            newdetail.VendorDirectCode = part.IXRAREXDirectPart;
            // OriginalPrice takes the line's current price, since this method leaves Price
            // unchanged.
            newdetail.OriginalPrice = newdetail.Price;
            newdetail.NumberOfUnitsInCost = part.NumOfUnitsInCost;
            newdetail.Lic_TypeId = part.LicTypeId;
            newdetail.StoredListPrice = SqlDecimal.Round(new SqlDecimal(part.ListStoreWOCore), 2).Value;
            newdetail.QOH = part.Qoh;
            newdetail.QOO = part.Qoo;
            newdetail.COM = part.Committed;
            newdetail.COO = (part.OnCustomerOrder + part.OnStockOrder);
            newdetail.Bin = part.PrimaryBin;
            // A weight that cannot be converted to decimal becomes 0.00 instead of failing the
            // refresh.
            try
            {
                newdetail.ItemWeight = Convert.ToDecimal(part.Weight);
            }
            catch
            {
                newdetail.ItemWeight = 0.00M;
            }
            newdetail.IsSerialized = part.Serialized;
            newdetail.ReturnIndicator = part.ReturnIndicator;
            //Setting Multistate Tax value CRUD - STARTS
            newdetail.MultiStateTaxProfileID = part.MultiStateTaxProfileID;
            newdetail.SalesTaxCode = part.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            return newdetail;
        }
        /// <summary>
        /// Adds a PartLineItem Object to the POSDocumentDetails Collection of the POSDocument.
        /// </summary>
        /// <param name="quantity">The quantity of the part that is being added.</param>
        /// <returns>PartLineItem Object</returns>
        public WholegoodPOSDocumentDetail AddLineItemPart(Customer customer, ProductItem part, decimal quantity, int taxgroupid, int inventoryaccountid)
        {
            // Set the Global Price Level in the Part Object
            part.CustomerPriceLevel = _pricelevelId;
            WholegoodPOSDocumentDetail detail = null;
            if (detail != null)
            {
                detail.Quantity = detail.Quantity + quantity;
                return detail;
            }
            else
            {
                // Every call appends a new line with a fresh LinkID. Core charges and fees added
                // with that LinkID are removed together with this line by RemoveLineItem.
                detail = Details.AddNew();
                detail.DocumentType = DocumentType;
                detail.LinkID = System.Guid.NewGuid();
                detail.LocationId = _locationId;
                detail.TaxStatusId = part.TaxStatus;
                detail.TaxGroupId = taxgroupid;
                detail.LineType = WholegoodPOSMaster.eLineType.eItem;
                // The customer's parts discount is copied to the line, as SetCustomerDiscount
                // would do later.
                detail.Discount = customer.LDiscountPartsCounter;
                detail.ItemNumber = part.PartNumber + "-" + part.OemVendorCode;
                detail.ItemID = part.ProductdetailId;
                if(part.OemDivision != "")
                    detail.ItemNumber = detail.ItemNumber + "-" + part.OemDivision;
                detail.ProductId = part.ProductId;
                detail.Description = part.Description;
                detail.PartNumber = part.PartNumber;
                detail.OemVendor = part.OemVendorCode;
                detail.OemDivision = part.OemDivision;
                detail.PriceBook = part.PriceBook;
                detail.AFS = part.AFS;
                if (part.InventoryAcctOverride != 0)
                {
                    detail.AccountId = part.InventoryAcctOverride;
                }
                else
                {
                    detail.AccountId = inventoryaccountid;
                }
                detail.SkuNumber = part.Sku;
                detail.UPC = part.Upc;
                detail.ManufactureName = part.OemVendorName;
                detail.UnitOfMeasure = part.PricingUoM;
                detail.PricingUnitOfMeasure = part.PurchaseUoM;
                // The selling price is the customer price without core, rounded to two decimals,
                // and OriginalPrice records it.
                detail.Price = SqlDecimal.Round(new SqlDecimal(part.CustomerWOCore), 2).Value;
                detail.Cost = part.CostStoreTotal;
                detail.AvgCost = part.AverageCost;
                detail.CostPrice = SqlDecimal.Round(new SqlDecimal(part.CostStoreWOCore), 2).Value;
                detail.ListPrice = SqlDecimal.Round(new SqlDecimal(part.ListStoreWOCore), 2).Value;
                detail.TradePrice = SqlDecimal.Round(new SqlDecimal(part.TradeStoreWOCore), 2).Value;
                detail.Special1Price = SqlDecimal.Round(new SqlDecimal(part.Special1StoreWOCore), 2).Value;
                detail.Special2Price = SqlDecimal.Round(new SqlDecimal(part.Special2StoreWOCore), 2).Value;
                detail.Special3Price = SqlDecimal.Round(new SqlDecimal(part.Special3StoreWOCore), 2).Value;
                detail.Quantity = quantity;
                // Back-order contact and phone default from the customer's primary contact;
                // ProcessCustomerChange clears them when the customer changes.
                detail.BackOrderContact = customer.PrimarycontactName;
                detail.BackOrderPhone = customer.PrimarycontactPhonenumber;
                detail.PartSource = part.PriceBook;
                detail.VendorDirectCode = part.IXRAREXDirectPart;
                detail.OriginalPrice = detail.Price;
                detail.NumberOfUnitsInCost = part.NumOfUnitsInCost;
                detail.Lic_TypeId = part.LicTypeId;
                detail.StoredListPrice = SqlDecimal.Round(new SqlDecimal(part.ListStoreWOCore), 2).Value;
                detail.QOH = part.Qoh;
                detail.QOO = part.Qoo;
                detail.COM = part.Committed;
                // COO adds customer-order and stock-order quantities, so 3 and 2 give 5.
                detail.COO = (part.OnCustomerOrder + part.OnStockOrder);
                detail.Bin = part.PrimaryBin;
                try
                {
                    detail.ItemWeight = Convert.ToDecimal(part.Weight);
                }
                catch
                {
                    detail.ItemWeight = 0.00M;
                }
                detail.IsSerialized = part.Serialized;
                detail.ReturnIndicator = part.ReturnIndicator;

                //Setting Multistate Tax value CRUD - STARTS
                detail.MultiStateTaxProfileID = part.MultiStateTaxProfileID;
                detail.SalesTaxCode = part.SalesTaxCode;
                //Setting Multistate Tax value CRUD - ENDS
                return detail;
            }
        }
        #endregion

        #region Wholegood Lineitem

        /// <summary>
        /// Refreshes an existing line from a wholegood item. Price, list price and stored list
        /// price all take the asking price, and average cost is zero.
        /// </summary>
        public WholegoodPOSDocumentDetail UpdateLineItemWholegood(WholegoodPOSDocumentDetail newdetail, Customer customer, WholegoodItem wholegood)
        {
            newdetail.TaxStatusId = wholegood.TaxableStatusID;
            // The item number looks like "(452) STK-9": the wholegood id in brackets followed by
            // its stock number.
            newdetail.ItemNumber = "(" + wholegood.Id.ToString() + ") " + wholegood.StockNumber;
            newdetail.SerialNumber = wholegood.SerialNumber;
            newdetail.NewUsedWG = wholegood.NewUsed;
            //Setting Multistate Tax value CRUD - STARTS
            newdetail.MultiStateTaxProfileID = wholegood.MultiStateTaxProfileID;
            newdetail.SalesTaxCode = wholegood.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            string desc = wholegood.Description + " (SN: " + wholegood.SerialNumber + ")";
            // The description with serial number is cut to 255 characters and then trimmed, so the
            // result never exceeds 255.
            if (desc.Length > 255)
            {
                newdetail.Description = desc.Substring(0, 255).Trim();
            }
            else
            {
                newdetail.Description = desc.Trim();
            }
            // When either account id is missing on the item, both accounts come from a full
            // Wholegood record fetched by id; the | operator evaluates both comparisons.
            if (wholegood.InventoryAccountId == 0 | wholegood.RevenueAccountId == 0)
            {
                Wholegood wholegood2 = Wholegood.GetWholegood(wholegood.Id);
                newdetail.RevenueAccountId = wholegood2.RevenueAccountID;
                newdetail.AccountId = wholegood2.InventoryAccountID;
            }
            else
            {
                newdetail.RevenueAccountId = wholegood.RevenueAccountId;
                newdetail.AccountId = wholegood.InventoryAccountId;
            }
            newdetail.Price = wholegood.AskingPrice;
            newdetail.ListPrice = wholegood.AskingPrice;
            newdetail.Cost = wholegood.Cost;
            newdetail.AvgCost = 0.00M;
            newdetail.StoredListPrice = wholegood.AskingPrice;
            return newdetail;
        }

        public WholegoodPOSDocumentDetail AddLineItemWholegood(Customer customer, WholegoodItem wholegood, int taxgroupid)
        {
            // An editable, not yet ordered line for the same wholegood is returned unchanged, so
            // the same unit is never added twice.
            WholegoodPOSDocumentDetail detail = GetDetailByItem(WholegoodPOSMaster.eLineType.eWholegood, wholegood.Id, System.Guid.Empty);
            if (detail != null)
            {
                return detail;
            }
            // The full record is fetched for tax status, accounts, make, model and prices; only
            // the cost comes from the item passed in.
            Wholegood _wholegood = Wholegood.GetWholegood(wholegood.Id);
            detail = Details.AddNew();
            detail.DocumentType = DocumentType;
            detail.LinkID = Guid.NewGuid();
            detail.LocationId = _locationId;
            detail.TaxStatusId = _wholegood.TaxableStatusID;
            detail.TaxGroupId = taxgroupid;
            detail.LineType = WholegoodPOSMaster.eLineType.eWholegood;
            detail.ItemNumber = "(" + _wholegood.Id.ToString() + ") " + _wholegood.StockNumber;
            detail.SerialNumber = _wholegood.SerialNumber;
            detail.NewUsedWG = _wholegood.NewUsed;
            detail.WGType = _wholegood.Type;
            //Setting Multistate Tax value CRUD - STARTS
            detail.MultiStateTaxProfileID = _wholegood.MultiStateTaxProfileID;
            detail.SalesTaxCode = _wholegood.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            try
            {
                // Make and model are optional here; a failure reading them leaves the line without
                // them.
                detail.WGMake = _wholegood.Make;
                detail.WGModel = _wholegood.Model;
            }
            catch
            {

            }
            string desc =_wholegood.Description + " (SN: " + _wholegood.SerialNumber + ")";
            if (desc.Length > 255)
            {
                detail.Description = desc.Substring(0, 255).Trim();
            }
            else
            {
                detail.Description = desc.Trim();
            }
            detail.RevenueAccountId = _wholegood.RevenueAccountID;
            detail.AccountId = _wholegood.InventoryAccountID;
            detail.ItemID = _wholegood.Id;
            detail.Price = _wholegood.AskingPrice;
            detail.ListPrice = _wholegood.AskingPrice;
            detail.Cost = wholegood.Cost;
            detail.AvgCost = 0.00M;
            // Quantity is always one for a wholegood line.
            detail.Quantity = 1.00M;
            detail.StoredListPrice = _wholegood.AskingPrice;
            detail.MSRP = _wholegood.Msrp;

            return detail;
        }

        #endregion

        #region Tradein Lineitem
                                              
        public WholegoodPOSDocumentDetail UpdateLineItemTradeIn(WholegoodPOSDocumentDetail newdetail, Customer customer, WholegoodItem tradein, int revenueaccountid, int inventoryaccountid)
        {
            // A trade-in without a tax status gets status 1, the same value misc lines get for tax
            // type T.
            if (tradein.TaxableStatusID == 0)
            {
                newdetail.TaxStatusId = 1;
            }
            else
            {
                newdetail.TaxStatusId = tradein.TaxableStatusID;
            }
            string desc = tradein.Description + " (SN: " + tradein.SerialNumber + ")";
            if (desc.Length > 255)
            {
                newdetail.Description = desc.Substring(0, 255).Trim();
            }
            else
            {
                newdetail.Description = desc.Trim();
            }
            newdetail.ItemNumber = "(" + tradein.Id.ToString() + ") " + tradein.StockNumber;
            newdetail.RevenueAccountId = revenueaccountid;
            newdetail.AccountId = inventoryaccountid;
            // Trade-ins carry no cost, and the price is not changed here.
            newdetail.Cost = 0.00M;
            newdetail.AvgCost = 0.00M;           
            //Setting Multistate Tax value CRUD - STARTS
            newdetail.MultiStateTaxProfileID = tradein.MultiStateTaxProfileID;
            newdetail.SalesTaxCode = tradein.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            return newdetail;
        }

        public WholegoodPOSDocumentDetail AddLineItemTradeIn(Customer customer, WholegoodItem tradein, int taxgroupid, int revenueaccountid, int inventoryaccountid, decimal tradeinamount, decimal overallowanceamount)
        {
            // Returns an editable, not yet ordered trade-in line for the same item instead of
            // adding another.
            WholegoodPOSDocumentDetail detail = GetDetailByItem(WholegoodPOSMaster.eLineType.eTradeIn, tradein.Id, System.Guid.Empty);
            if (detail != null)
            {
                return detail;
            }
            detail = Details.AddNew();
            detail.DocumentType = DocumentType;
            detail.LocationId = _locationId;
            //Setting Multistate Tax value CRUD - STARTS
            detail.MultiStateTaxProfileID = tradein.MultiStateTaxProfileID;
            detail.SalesTaxCode = tradein.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            detail.TaxGroupId = taxgroupid;
            detail.LineType = WholegoodPOSMaster.eLineType.eTradeIn;
            if (tradein.TaxableStatusID == 0)
            {
                detail.TaxStatusId = 1;
            }
            else
            {
                detail.TaxStatusId = tradein.TaxableStatusID;
            }
            string desc = tradein.Description + " (SN: " + tradein.SerialNumber + ")";
            if (desc.Length > 255)
            {
                detail.Description = desc.Substring(0, 255).Trim();
            }
            else
            {
                detail.Description = desc.Trim();
            }
            detail.ItemNumber = "(" + tradein.Id.ToString() + ") " + tradein.StockNumber;           
            detail.ItemID = tradein.Id;                             
            detail.RevenueAccountId = revenueaccountid;
            detail.AccountId = inventoryaccountid;
            // The trade-in amount becomes both Price and StoredListPrice, the over-allowance is
            // stored separately, and quantity is one.
            detail.Price = tradeinamount;
            detail.Cost = 0.00M;
            detail.AvgCost = 0.00M;           
            detail.Quantity = 1.00M;            
            detail.OverAllowance = overallowanceamount;
            detail.StoredListPrice = tradeinamount;
            return detail;
        }

        #endregion

        #region CoreCharge Lineitem
        
        /// <summary>
        /// Refreshes a line from the core part's core-only price figures, rounded to two decimals,
        /// and stores the caller's core days.
        /// </summary>
        public WholegoodPOSDocumentDetail UpdateLineItemCoreCharge(WholegoodPOSDocumentDetail newdetail, ProductItem core, int inventoryaccountid, int coredays)
        {
            newdetail.TaxStatusId = core.TaxStatus;
            newdetail.ItemNumber = core.PartNumber + "-" + core.OemVendorCode;
            newdetail.ItemID = core.ProductdetailId;                      
            if (core.OemDivision != "")
                newdetail.ItemNumber = newdetail.ItemNumber + "-" + core.OemDivision;
            newdetail.ProductId = core.ProductId;
            newdetail.Description = core.Description;
            newdetail.PartNumber = core.PartNumber;
            newdetail.OemVendor = core.OemVendorCode;
            newdetail.OemDivision = core.OemDivision;
            newdetail.PriceBook = core.PriceBook;
            newdetail.AFS = core.AFS;
            if (core.InventoryAcctOverride != 0)
            {
                newdetail.AccountId = core.InventoryAcctOverride;
            }
            else
            {
                newdetail.AccountId = inventoryaccountid;
            }
            //Setting Multistate Tax value CRUD - STARTS
            newdetail.MultiStateTaxProfileID = core.MultiStateTaxProfileID;
            newdetail.SalesTaxCode = core.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            newdetail.Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.CustomerPCore), 2);
            newdetail.Cost = core.CostStorePCore;
            newdetail.CostPrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.CostStorePCore), 2);
            newdetail.ListPrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.ListStorePCore), 2);
            newdetail.TradePrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.TradeStorePCore), 2);
            newdetail.Special1Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.Special1StorePCore), 2);
            newdetail.Special2Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.Special2StorePCore), 2);
            newdetail.Special3Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.Special3StorePCore), 2);
            newdetail.CoreDays = coredays;
            newdetail.OriginalPrice = newdetail.Price;
            newdetail.StoredListPrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.ListStorePCore), 2);
            return newdetail;
        }

        public WholegoodPOSDocumentDetail AddLineItemCoreCharge(ProductItem core, decimal quantity, Guid linkid, int taxgroupid, int inventoryaccountid, int coredays)
        {
            WholegoodPOSDocumentDetail detail = null;
            if (detail != null)
            {
                return detail;
            }

            // Always appends; the LinkID from the caller ties the charge to its part line.
            detail = Details.AddNew();
            detail.DocumentType = DocumentType;
            detail.LocationId = _locationId;
            detail.LineType = WholegoodPOSMaster.eLineType.eCoreCharge;
            detail.TaxStatusId = core.TaxStatus;
            detail.TaxGroupId = taxgroupid;
            detail.LinkID = linkid;
            detail.ItemNumber = core.PartNumber + "-" + core.OemVendorCode;
            detail.ItemID = core.ProductdetailId;
            if (core.OemDivision != "")
                detail.ItemNumber = detail.ItemNumber + "-" + core.OemDivision;
            detail.ProductId = core.ProductId;
            detail.Description = core.Description;
            detail.PartNumber = core.PartNumber;
            detail.OemVendor = core.OemVendorCode;
            detail.OemDivision = core.OemDivision;
            detail.PriceBook = core.PriceBook;
            detail.AFS = core.AFS;
            if (core.InventoryAcctOverride != 0)
            {
                detail.AccountId = core.InventoryAcctOverride;
            }
            else
            {
                detail.AccountId = inventoryaccountid;
            }
            detail.Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.CustomerPCore), 2);
            detail.Cost = core.CostStorePCore;
            detail.CostPrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.CostStorePCore), 2);
            detail.ListPrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.ListStorePCore), 2);
            detail.TradePrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.TradeStorePCore), 2);
            detail.Special1Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.Special1StorePCore), 2);
            detail.Special2Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.Special2StorePCore), 2);
            detail.Special3Price = (decimal)SqlDecimal.Round(new SqlDecimal(core.Special3StorePCore), 2);
            //Setting Multistate Tax value CRUD - STARTS
            detail.MultiStateTaxProfileID = core.MultiStateTaxProfileID;
            detail.SalesTaxCode = core.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            detail.Quantity = quantity;
            // Core days are stored on the line as given.
            detail.CoreDays = coredays;
            detail.OriginalPrice = detail.Price;
            detail.StoredListPrice = (decimal)SqlDecimal.Round(new SqlDecimal(core.ListStorePCore), 2);
            return detail;
        }

        #endregion

        #region CoreReturn Lineitem

        public WholegoodPOSDocumentDetail AddLineItemCoreReturn(ProductCore corereturn, decimal quantity, Guid linkid, int taxgroupid)
        {
            WholegoodPOSDocumentDetail detail = null;
            if (detail != null)
            {
                return detail;
            }

            // Always appends a core-return line tied to linkid; a zero tax status becomes 1.
            detail = Details.AddNew();
            detail.DocumentType = DocumentType;
            detail.LocationId = _locationId;
            detail.LinkID = linkid;
            if (corereturn.TaxStatusId == 0)
            {
                detail.TaxStatusId = 1;
            }
            else
            {
                detail.TaxStatusId = corereturn.TaxStatusId;
            }
            detail.TaxGroupId = taxgroupid;
            detail.LineType = WholegoodPOSMaster.eLineType.eCoreReturn;
            // SetCoreInfomation fills the line from the core record before OriginalPrice copies
            // its price, so these two steps must stay in this order.
            detail.SetCoreInfomation(corereturn);          
            detail.ItemID = corereturn.DatabaseId;
            detail.OriginalPrice = detail.Price;
            return detail;
        }

        public WholegoodPOSDocumentDetail AddLineItemCoreReturn(CoreGrouping group,int taxgroupid)
        {
            // Builds one return line for a grouped set of cores.
            WholegoodPOSDocumentDetail detail = Details.AddNew();
            detail.DocumentType = DocumentType;
            detail.LocationId = _locationId;
            // Takes the first LinkID in the group, so the group must hold at least one.
            detail.LinkID = (Guid)group.LinkIDs[0];
            if (group.TaxStatusId == 0)
            {
                detail.TaxStatusId = 1;
            }
            else
            {
                detail.TaxStatusId = group.TaxStatusId;
            }
            detail.TaxGroupId = taxgroupid;
            detail.LineType = WholegoodPOSMaster.eLineType.eCoreReturn;
            detail.SetCoreInfomation(group);
            // Quantity comes from the group total and the item id from the group's product id.
            detail.Quantity = group.Quantity;
            detail.ItemID = group.ProductId;
            detail.OriginalPrice = detail.Price;
            return detail;
        }

        #endregion

        #region Misc Lineitem
        
        /// <summary>
        /// Re-prices an existing fee line. Outside Parts and Outside Labor keep their price, a
        /// percentage fee is Percentage times partprice clamped by a non-zero minimum and maximum,
        /// and otherwise a non-zero fixed amount replaces the price while a zero one leaves it.
        /// </summary>
        public WholegoodPOSDocumentDetail UpdateLineItemMisc(WholegoodPOSDocumentDetail newdetail, Customer customer, FeesAndCharge misc, decimal partprice)
        {
            // If Percentage is greater than Zero, Calculate by %
            if (misc.Description == "Outside Parts" || misc.Description == "Outside Labor")
            {
            }
            else if (misc.Percentage > 0.00M)
            {
                // 0.05 times 400.00 is 20.00; a 25.00 minimum raises that to 25.00, a 15.00
                // maximum lowers it to 15.00, and a zero minimum or maximum is ignored.
                decimal tempprice = (misc.Percentage * partprice);
                //set the min/max price values
                if (tempprice < (decimal)misc.MinimumAmount & misc.MinimumAmount != 0)
                {
                    newdetail.Price = (decimal)misc.MinimumAmount;
                }
                else
                {
                    if (tempprice > (decimal)misc.MaximumAmount & misc.MaximumAmount != 0)
                    {
                        newdetail.Price = (decimal)misc.MaximumAmount;
                    }
                    else
                    {
                        newdetail.Price = tempprice;
                    }
                }
            }
            else //otherwise take the fixed amount
            if (misc.FixedAmount != 0.00M)
            {
                newdetail.Price = misc.FixedAmount;
            }
            // Tax type A gives status 3, N gives 2, T gives 1, and anything else takes the
            // customer's tax status.
            switch (misc.TaxType)
            {
                case "A":
                    newdetail.TaxStatusId = 3;
                    break;
                case "N":
                    newdetail.TaxStatusId = 2;
                    break;
                case "T":
                    newdetail.TaxStatusId = 1;
                    break;
                default:
                    newdetail.TaxStatusId = customer.CTaxStatusId;
                    break;
            }
            // The fee description doubles as the item number.
            newdetail.ItemNumber = misc.Description;
            newdetail.ItemID = misc.FeeChargeId;
            newdetail.AccountId = misc.GlAccountId;
            newdetail.ItemID = misc.FeeChargeId;
            newdetail.StoredListPrice = newdetail.Price;
            //Setting Multistate Tax value CRUD - STARTS
            newdetail.MultiStateTaxProfileID = misc.MultiStateTaxProfileID;
            newdetail.SalesTaxCode = misc.SalesTaxCode;
            //Setting Multistate Tax value CRUD - ENDS
            newdetail.ProductCode = misc.Code;
            return newdetail;
        }

        public WholegoodPOSDocumentDetail AddLineItemMisc(Customer customer, FeesAndCharge misc, decimal quantity, Guid linkid, int taxgroupid, decimal partprice, bool skipCalculation=false)
        {
            WholegoodPOSDocumentDetail detail = null;
            if (detail != null)
            {
                if (detail.LinkID != Guid.Empty)
                {
                    return detail;
                }
            }
            if (detail != null && misc.Description != "Outside Parts" && misc.Description != "Outside Labor")
            {
                detail.Quantity += quantity;
                return detail;
            }
            else
            {
                // Every call appends a new fee line.
                detail = Details.AddNew();
                detail.DocumentType = DocumentType;
                // Outside Parts and Outside Labor get an empty LinkID, so removing a part line
                // never takes them along, and no price is set for them here.
                if (misc.Description == "Outside Parts" || misc.Description == "Outside Labor")
                {
                    detail.LinkID = Guid.Empty;
                }
                else
                {
                    detail.LinkID = linkid;
                    // Calculate the Charges as per percentage
                    if (misc.Percentage > 0.00M && !skipCalculation)
                    {
                        decimal tempprice = (misc.Percentage * partprice);

                        //set the min/max price values
                        if (tempprice < (decimal)misc.MinimumAmount & misc.MinimumAmount != 0)
                        {
                            detail.Price = (decimal)misc.MinimumAmount;
                        }
                        else
                        {
                            if (tempprice > (decimal)misc.MaximumAmount & misc.MaximumAmount != 0)
                            {
                                detail.Price = (decimal)misc.MaximumAmount;
                            }
                            else
                            {
                                detail.Price = tempprice;
                            }
                        }
                    }
                    else if (misc.Percentage > 0.00M && skipCalculation)
                    {
                        decimal tempprice = partprice;

                        //set the min/max price values
                        if (tempprice < (decimal)misc.MinimumAmount & misc.MinimumAmount != 0)
                        {
                            detail.Price = (decimal)misc.MinimumAmount;
                        }
                        else
                        {
                            if (tempprice > (decimal)misc.MaximumAmount & misc.MaximumAmount != 0)
                            {
                                detail.Price = (decimal)misc.MaximumAmount;
                            }
                            else
                            {
                                detail.Price = tempprice;
                            }
                        }
                    }
                    else
                    {
                        // A fee with no percentage takes its fixed amount, even when that amount
                        // is zero.
                        detail.Price = misc.FixedAmount;
                    }
                }
                detail.LocationId = _locationId;
                detail.LineType = WholegoodPOSMaster.eLineType.eMisc;
                switch (misc.TaxType)
                {
                    case "A":
                        detail.TaxStatusId = 3;
                        break;
                    case "N":
                        detail.TaxStatusId = 2;
                        break;
                    case "T":
                        detail.TaxStatusId = 1;
                        break;
                    default:
                        detail.TaxStatusId = customer.CTaxStatusId;
                        break;
                }
                detail.TaxGroupId = taxgroupid;
                // SetMiscInformation fills the rest from the fee record after the price and tax
                // status are set.
                detail.SetMiscInformation(misc);
                detail.Quantity = quantity;
                detail.ItemID = misc.FeeChargeId;
                // StoredListPrice records the price as computed above.
                detail.StoredListPrice = detail.Price;
                //Setting Multistate Tax value CRUD - STARTS
                detail.MultiStateTaxProfileID = misc.MultiStateTaxProfileID;
                detail.SalesTaxCode = misc.SalesTaxCode;
                //Setting Multistate Tax value CRUD - ENDS
                detail.ProductCode = misc.Code;
                return detail;
            }
        }

        #endregion

        #region Deleted Lineitems Methods

        /// <summary>
        /// Adds the line item to deleted line item collection
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="reasonid"></param>
        /// <param name="memo"></param>
        private void AddLineItemToDeleted(WholegoodPOSDocumentDetail detail, int reasonid, string memo)
        {
            // Copies the line's description, item, type, price and quantity into DeletedLines with
            // the given reason and memo. The line type is cast to ServiceMaster.eLineType by
            // number, and the document type is always recorded as eWholegoodInvoice.
            ServiceDocumentDetailDelete delitem = _deletedLines.AddNew();
            delitem.Description = detail.Description;
            delitem.ItemId = detail.ItemID;
            delitem.LineType = (ServiceMaster.eLineType)detail.LineType;
            delitem.ItemNumber = detail.ItemNumber;
            delitem.Price = detail.Price;
            delitem.Quantity = detail.Quantity;
            delitem.DeletedReason = reasonid;
            delitem.Memo = memo;
            delitem.DocumentType = ServiceMaster.eDocumentType.eWholegoodInvoice;
        }

        #endregion

        #region Remove Lineitem Methods

        public void RemoveLinkID(Guid linkid)
        {
            // Lines are gathered first and removed afterwards, so Details is not changed while
            // being enumerated.
            ArrayList list = new ArrayList();
            foreach (WholegoodPOSDocumentDetail detail in _details)
            {
                if (detail.LinkID == linkid)
                {
                    list.Add(detail);
                }
            }
            foreach (WholegoodPOSDocumentDetail remove in list)
            {
                // Each removed line is recorded in DeletedLines with reason 0 and an empty memo.
                // Passing Guid.Empty selects every line whose LinkID is empty.
                AddLineItemToDeleted(remove, 0, string.Empty);
                _details.Remove(remove);
            }
        }

        public void RemoveLineItem(WholegoodPOSDocumentDetail detail)
        {
            // A read-only line is left in place and nothing is recorded or flagged.
            if (!detail.ReadOnly)
            {
                _details.Remove(detail);
            }
            else { return; }
            // The line is recorded as deleted after it has been removed.
            AddLineItemToDeleted(detail, 0, string.Empty);
            // Removing a part line also removes every line sharing its LinkID, such as its core
            // charge, and records each one. The part itself is already gone, so it is not recorded
            // twice.
            if (detail.LineType == WholegoodPOSMaster.eLineType.eItem)
                RemoveLinkID(detail.LinkID);
            // Raises the KCom details flag, which also raises the summary flag.
            SetKComChanges(eKComChangeType.eDetails);
        }

        #endregion

        #endregion

        #region Lookup/Common and Custom Rules
        /// <summary>
        /// Registers the conditional shipping rules and the price-level lookup; the ShipTo setter
        /// re-runs the shipping ones when it changes.
        /// </summary>
        private void AddCustomRules()
        {
            //Custom Rules
            ValidationRules.AddRule(LookupRequired, new RuleArgs("PricelevelId", "Price Level"));
            ValidationRules.AddRule(ShipAddressRequired, new RuleArgs("ShipAddress1", "Shipping Address 1"));
            ValidationRules.AddRule(ShipAddressRequired, new RuleArgs("ShipCity", "Shipping City"));
            ValidationRules.AddRule(ShipAddressRequired, new RuleArgs("ShipState", "Shipping State"));
            ValidationRules.AddRule(ShipAddressRequired, new RuleArgs("ShipZip", "Shipping Zip"));
            ValidationRules.AddRule(ShipMethodRequired, new RuleArgs("ShippingMethod", "Shipping Method"));
        }
        /// <summary>
        /// Reads the named property by reflection as an int. It passes whenever ShipTo is false and
        /// otherwise fails on zero with a message such as "Shipping Method is Required".
        /// </summary>
        private static bool ShipMethodRequired(object target, RuleArgs e)
        {
            Type type = target.GetType();
            System.Reflection.PropertyInfo value = type.GetProperty(e.PropertyName);

            if (((WholegoodPOSDocument)target).ShipTo == false)
            {
                return true;
            }

            if ((int)value.GetValue(target, null) == 0)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same pattern for strings: with ShipTo on, an empty value fails. The setters store null
        /// as an empty string, so the Length test has a string to read.
        /// </summary>
        private static bool ShipAddressRequired(object target, RuleArgs e)
        {
            Type type = target.GetType();
            System.Reflection.PropertyInfo value = type.GetProperty(e.PropertyName);

            if (((WholegoodPOSDocument)target).ShipTo == false)
            {
                return true;
            }

            if (((string)value.GetValue(target, null)).Length == 0)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Fails for zero or negative ids, whatever ShipTo is. Applied to PricelevelId, so 0 fails
        /// and 1 passes.
        /// </summary>
        private static bool LookupRequired(object target, RuleArgs e)
        {
            Type type = target.GetType();
            System.Reflection.PropertyInfo value = type.GetProperty(e.PropertyName);

            if ((int)value.GetValue(target, null) < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Names the required fields and caps lengths: 50 for CustomerName, 60 for cities, 255 for
        /// addresses and memos, and 8000 for MfgCreditTerms.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerAddress1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerAddress2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerCity", 60));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerState", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerZip", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerContact", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipAttention", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipAddress1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipAddress2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipCity", 60));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipState", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipZip", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerPO", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PrintedMemo", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CheckNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Salesman", 50));
            // The audit names and dates are required, so a document with an empty creator or
            // modifier name is invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedByDateString");

            //Extended Properties
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MfgCreditAccount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MfgCreditAuthorization", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FarmPlanDBC", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FarmPlanCPN", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MfgCreditTerms", 8000));
       }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Add the Common Rules for String and Integers
            AddCommonRules();

            // Add Custom Additional Rules for this object
            AddCustomRules();
        }
        #endregion

        #region Authorization Rules
        /// <summary>
        /// No authorization rules are added here. The accessors still call CanReadProperty and
        /// CanWriteProperty with true, which throws whenever a check denies access.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
		#endregion

		#region Factory Methods
        /// <summary>
        /// Internal factory that returns a blank child document whose rules have already been
        /// checked.
        /// </summary>
        internal static WholegoodPOSDocument NewWholegoodPOSDocument()
        {
            return new WholegoodPOSDocument();
        }
  
        /// <summary>
        /// Internal factory that loads from a reader already positioned on the header row, with the
        /// lines and deleted lines in the next two result sets.
        /// </summary>
        internal static WholegoodPOSDocument GetWholegoodPOSDocument(SafeDataReader dr)
        {
            return new WholegoodPOSDocument(dr);
        }
		#endregion
    }
}
