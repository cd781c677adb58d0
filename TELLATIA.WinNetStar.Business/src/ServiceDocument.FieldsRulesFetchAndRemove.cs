/*
 * Holds the header state of a service document, registers its validation rules, loads it from a
 * data reader and removes line items while keeping a record of each deleted line. Objects are
 * built as CSLA child objects. The plain constructor checks rules against the default values. The
 * reader constructor calls Fetch, which fills fields and children, marks the object old, checks
 * rules and then works out customer and warranty invoice status from the settled flag, the amounts
 * and the complaint types. RemoveLineItem and RemoveLinkID both go through AddLineItemToDeleted,
 * which appends to the deleted-lines list and copies in the line's complaint text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using Csla;
using System.Reflection;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    public partial class ServiceDocument : BusinessBase<ServiceDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
    {
        #region attributes

        private string _navID = string.Empty;
        private Guid _depositId = Guid.NewGuid();
        private string _creditCardRef = string.Empty;
        private Guid _gSurrogateKey = Guid.NewGuid();
        private ServiceMaster.eInvoiceStatus _completionStatus = ServiceMaster.eInvoiceStatus.eOpen;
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
        /// <summary>
        /// In CSLA a SmartDate built with false treats an empty value as the maximum date when
        /// compared, while one built with true, as for settlement and extract dates, treats empty
        /// as the minimum date.
        /// </summary>
        private SmartDate _shippingDate = new SmartDate(false);
        private string _customerPO = string.Empty;
        private string _memo = string.Empty;
        private string _refCheck = string.Empty;
        private string _contractRef = string.Empty;
        private string _otherRef = string.Empty;
        private SmartDate _initiationDate = new SmartDate(System.DateTime.Today);
        private SmartDate _settlementDate = new SmartDate(true);
        private SmartDate _dueDate = new SmartDate(false);
        private SmartDate _inServiceDate = new SmartDate(false);
        /// <summary>
        /// A new document starts now and is expected to finish one hour later, so
        /// StartCompletionDates passes on defaults; for example start 10:00 gives completion 11:00.
        /// </summary>
        private SmartDate _expStartDate = new SmartDate(System.DateTime.Now);
        private SmartDate _expCompletionDate = new SmartDate(System.DateTime.Now.AddHours(1));
        private string _printMemo = string.Empty;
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
        private string _mfgCreditAccount = string.Empty;
        private string _mfgCreditAuthorization = string.Empty;
        private string _farmPlanDBC = string.Empty;
        private string _farmPlanCPN = string.Empty;
        private Guid _farmplantransactionId = Guid.NewGuid();
        private string _mfgCreditTerms = string.Empty;
        private string _farmPlanDBCDescription = string.Empty;
        private string _farmPlanCPNDescription = string.Empty;
        private string _serviceType = string.Empty;
        /// <summary>
        /// Both user fields take the current CSLA user name when the object is constructed;
        /// AddCommonRules requires them to be non-empty and at most 50 characters.
        /// </summary>
        private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _createdByDate = new SmartDate(System.DateTime.Now);
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        private SmartDate _extractDate = new SmartDate(true);
        private SmartDate _documentDate = new SmartDate(System.DateTime.Today);
        private string _freewayOrderId = string.Empty;
        public string PrintInvoiceNumber { get; set; } = string.Empty;
        public string PrintDocumentNumber { get; set; } = string.Empty;
        private string _wgStockNumber = string.Empty;
        private string _wgIDStockNumber = string.Empty;
        private string _wgSerialNumber = string.Empty;
        private string _wgDescription = string.Empty;
        private string _wgLicense = string.Empty;
        private string _wgFleetNumber = string.Empty;
        private string _wgMake = string.Empty;
        private string _wgModel = string.Empty;
        private string _wgYear = string.Empty;
        private string _wgYearMakeModel = string.Empty;
        private string _serviceWriter = string.Empty;
        private string _salesmanName = string.Empty;
        private string _PaymentTermsDescription = string.Empty;
        private string _WarrantyPaymentTermsDescription = string.Empty;
        private string _WarrantyCustomerName = string.Empty;
        private string _WarrantyCustomerAddress1 = string.Empty;
        private string _WarrantyCustomerAddress2 = string.Empty;
        private string _WarrantyCustomerCity = string.Empty;
        private string _WarrantyCustomerState = string.Empty;
        private string _WarrantyCustomerZip = string.Empty;
        private string _customerrefid = string.Empty;
        /// <summary>
        /// Three separate detail lists are kept; the constructors and OnDeserialized subscribe only
        /// _items and _labor to _details_ListChanged.
        /// </summary>
        private ServiceDocumentDetails _details = ServiceDocumentDetails.NewServiceDocumentDetails();
        private ServiceComplaints _complaints = ServiceComplaints.NewServiceComplaints();
        private ServiceDocumentDetails _items = ServiceDocumentDetails.NewServiceDocumentDetails();
        private ServiceDocumentDetails _labor = ServiceDocumentDetails.NewServiceDocumentDetails();

        /// <summary>
        /// Receives one record for each non-misc-shop-charge line removed through RemoveLineItem or
        /// RemoveLinkID.
        /// </summary>
        private ServiceDocumentDetailDeletes _deletedLines = ServiceDocumentDetailDeletes.NewServiceDocumentDetailDeletes();
        private ServiceNotes _notes = ServiceNotes.NewServiceNotes();

        #endregion

        #region "Validation Rules"

        /// <summary>
        /// Registers the rules written in this class, each keyed to one property name, so CSLA
        /// re-runs a rule when that property changes and on every CheckRules call.
        /// </summary>
        private void AddCustomRules()
        {
            // A price level below 1, meaning zero or negative, is reported as missing.
            ValidationRules.AddRule(new RuleHandler(LookupRequired), new Csla.Validation.RuleArgs("PricelevelId", "Price Level"));
            // The four address rules are enforced only while ShipTo is true; with ShipTo false
            // they always pass.
            ValidationRules.AddRule(new RuleHandler(ShipAddressRequired), new Csla.Validation.RuleArgs("ShipAddress1", "Shipping Address 1"));
            ValidationRules.AddRule(new RuleHandler(ShipAddressRequired), new Csla.Validation.RuleArgs("ShipCity", "Shipping City"));
            ValidationRules.AddRule(new RuleHandler(ShipAddressRequired), new Csla.Validation.RuleArgs("ShipState", "Shipping State"));
            ValidationRules.AddRule(new RuleHandler(ShipAddressRequired), new Csla.Validation.RuleArgs("ShipZip", "Shipping Zip"));
            ValidationRules.AddRule(new RuleHandler(ShipMethodRequired), new Csla.Validation.RuleArgs("ShippingMethodId", "Shipping Method"));
            // Keyed to the completion date only, so changing the start date alone does not re-run
            // this rule until the next CheckRules.
            ValidationRules.AddRule(new RuleHandler(StartCompletionDates), new Csla.Validation.RuleArgs("ExpectedCompletionDate", "Expected Completion Date"));
        }

        /// <summary>
        /// Fails only when completion is strictly earlier than start; equal dates pass, for example
        /// start and completion both 09:00.
        /// </summary>
        static bool StartCompletionDates(object target, Csla.Validation.RuleArgs e)
        {
            System.Type type = target.GetType();
            PropertyInfo property = type.GetProperty(e.PropertyName);

            if (((ServiceDocument)target).ExpectedCompletionDate < ((ServiceDocument)target).ExpectedStartDate)
            {
                e.Description = "The Expected Completion Date cannot be earlier than the Expected Start Date.";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// With ShipTo true, the property read by reflection must be an int, and only exactly 0
        /// fails; unlike LookupRequired, a negative id passes here.
        /// </summary>
        private static bool ShipMethodRequired(object target, Csla.Validation.RuleArgs e)
        {
            System.Type type = target.GetType();
            PropertyInfo property = type.GetProperty(e.PropertyName);
            if (((ServiceDocument)target).ShipTo == false)
                return true;
            else
            if ((int)property.GetValue(target, null) == 0)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }


        /// <summary>
        /// With ShipTo true, the named property must return a non-null string, because Length is
        /// read directly; an empty string sets the description from the friendly name, for example
        /// "Shipping City is Required".
        /// </summary>
        static bool ShipAddressRequired(object target, Csla.Validation.RuleArgs e)
        {
            System.Type type = target.GetType();
            PropertyInfo property = type.GetProperty(e.PropertyName);
            if (((ServiceDocument)target).ShipTo == false)
                return true;
            else
            if (((string)property.GetValue(target, null)).Length == 0)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Generic required-lookup check: reads the named int property by reflection and fails for
        /// any value below 1.
        /// </summary>
        private static bool LookupRequired(object target, Csla.Validation.RuleArgs e)
        {
            System.Type type = target.GetType();
            PropertyInfo property = type.GetProperty(e.PropertyName);
            if ((int)property.GetValue(target, null) < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Sets length limits on the text fields and requires the audit fields; the limits are in
        /// characters, for example a 51-character customer name breaks the 50 limit.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerName",50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerAddress1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerAddress2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerCity", 60));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerState", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerZip", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerContact", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipAddress1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipAddress2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipCity", 60));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipState", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipZip", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerPO", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Memo", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("RefCheck", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContractRef", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("OtherRef", 255));

            // CreatedBy is checked twice, once to be non-empty and once to be at most 50
            // characters, and its date is required through the string form of the property.
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedByDateString");

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MfgCreditAccount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MfgCreditAuthorization", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("FarmPlanDBC", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("FarmPlanCPN", 50));
            // Terms allow far more text than the other fields, up to 8000 characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MfgCreditTerms", 8000));
        }

        #endregion

        #region "Business Rules"

        /// <summary>
        /// This method is called by the framework when the object is
        /// being created to allow the object to have a chance to define
        /// its initial set of business rules. Your code could add
        /// rules to the object at this time.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common length and required rules are added before the custom lookup, shipping and
            // date rules; both sets run together whenever CheckRules is called.
            AddCommonRules();
            AddCustomRules();
        }
        /// <summary>
        /// This method is called by the framework when the object is
        /// being created to allow the object to have a chance to
        /// define its authorization rules.
        /// </summary>
        /// <remarks>
        /// The authorization rules let you control whether the user
        /// can read or write any property in the object, or execute
        /// any method on the object.
        /// </remarks>
        protected override void AddAuthorizationRules()
        {

        }

        #endregion

        #region "Factory Methods"

        /// <summary>
        /// Internal, so only code in this assembly, such as a parent object, creates new documents.
        /// </summary>
        internal static ServiceDocument NewServiceDocument()
        {
            return new ServiceDocument();
        }

        /// <summary>
        /// Builds a document from the current row of the reader by running Fetch in the private
        /// constructor.
        /// </summary>
        internal static ServiceDocument GetServiceDocument(SafeDataReader dr)
        {
            return new ServiceDocument(dr);
        }

        #endregion

        #region " Constructors "

        private ServiceDocument()
        {
            // Changes to either the item list or the labor list are routed to the same handler.
            _items.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            _labor.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            // Running the rules at once means broken rules reflect the default values before any
            // property is set.
            base.ValidationRules.CheckRules();
            // Marks the object as a child, so it is saved through its parent rather than on its
            // own.
            MarkAsChild();
        }

        private ServiceDocument(SafeDataReader dr)
        {
            _items.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            _labor.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            // The object is marked as a child before Fetch loads it, matching the new-object
            // constructor.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Re-attaches the same two list handlers as the constructors, so a deserialized copy still
        /// routes item and labor changes to _details_ListChanged.
        /// </summary>
        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            _items.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            _labor.ListChanged += new ListChangedEventHandler(_details_ListChanged);
            
            base.OnDeserialized(context);
        }

        #endregion

        #region "Data Access"

        private void Fetch(SafeDataReader dr)
        {
            // Header fields are loaded first, then MarkOld flags the object as existing and
            // unchanged, then rules run on the loaded values before FetchChildren reads the child
            // data from the same reader.
            FetchObject(dr);
            this.MarkOld();
            base.ValidationRules.CheckRules();
            FetchChildren(dr);

            // An unsettled document has no customer or warranty invoice status, so both are set to
            // not applicable.
            if (!IsSettled)
            {
                _customerInvoiceStatus = ServiceMaster.eInvoiceStatus.eNA;
                _warrantyInvoiceStatus = ServiceMaster.eInvoiceStatus.eNA;
            }
            else
            {
                // Only the first customer complaint matters, and only its type is read; every
                // branch ends in break, and with no customer complaint the status keeps whatever
                // value it already had.
                foreach (ServiceComplaint complaint in _complaints)
                {
                    if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eCustomer)
                    {
                        // Worked cases for the customer side: amount 0 and settled gives closed;
                        // amount 100 with 0 remaining gives closed; 100 with 100 remaining gives
                        // open; 100 with 40 remaining gives partial.
                        if (_amountAccount == 0 && _isSettled)
                        {
                            _customerInvoiceStatus = ServiceMaster.eInvoiceStatus.eClosed;
                            break;
                        }
                        else
                        if (_customerRemaining == 0 && _amountAccount != 0)
                        {
                            _customerInvoiceStatus = ServiceMaster.eInvoiceStatus.eClosed;
                            break;
                        }
                        else
                        if (_customerRemaining == _amountAccount)
                        {
                            _customerInvoiceStatus = ServiceMaster.eInvoiceStatus.eOpen;
                            break;
                        }
                        else
                        {
                            _customerInvoiceStatus = ServiceMaster.eInvoiceStatus.ePartial;
                            break;
                        }
                    }
                }

                // The warranty status follows the same first-match pattern over complaints of
                // warranty type, with one extra case for negative amounts.
                foreach (ServiceComplaint complaint in _complaints)
                {
                    if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eWarranty)
                    {
                        if (_amountWarranty == 0 && _isSettled)
                        {
                            _warrantyInvoiceStatus = ServiceMaster.eInvoiceStatus.eClosed;
                            break;
                        }
                        else
                        if (_warrantyRemaining == 0 && _amountWarranty != 0)
                        {
                            _warrantyInvoiceStatus = ServiceMaster.eInvoiceStatus.eClosed;
                            break;
                        }
                        else
                        if (_amountWarranty < 0)
                        {
                            _warrantyInvoiceStatus = ServiceMaster.eInvoiceStatus.eClosed;
                            break;
                        }
                        else
                        if (_warrantyRemaining == _amountWarranty)
                        {
                            _warrantyInvoiceStatus = ServiceMaster.eInvoiceStatus.eOpen;
                            break;
                        }
                        else
                        {
                            _warrantyInvoiceStatus = ServiceMaster.eInvoiceStatus.ePartial;
                            break;
                        }
                    }
                }
            }

            // Each loaded item and labor line gets the document's location id; only item lines
            // also have their notebook opened for adding and editing.
            foreach (ServiceDocumentDetail detail in _items)
            {
                detail.LocationId = _locationId;
                detail.Notebook.AllowNew = true;
                detail.Notebook.AllowEdit = true;
            }
            foreach (ServiceDocumentDetail detail in _labor)
            {
                detail.LocationId = _locationId;
            }
        }

        #endregion

        /// <summary>
        /// Removes every item line whose LinkId equals the given id, recording the non-misc lines
        /// as deleted with reason 0 and an empty memo.
        /// </summary>
        public void RemoveLinkID(Guid linkid)
        {
            // Matches are gathered into a separate list first, because removing from _items while
            // its foreach is running would invalidate the enumerator.
            ArrayList linked = new System.Collections.ArrayList();
            foreach (ServiceDocumentDetail detail in this._items)
            {
                if (detail.LinkId == linkid)
                {
                    linked.Add(detail);
                }
            }

            foreach (ServiceDocumentDetail detail in linked)
            {
                // Misc shop charge lines are removed without leaving a deleted-line record.
                if (!detail.IsMiscShopCharge)
                {
                    AddLineItemToDeleted(detail, 0, string.Empty);
                }
                _items.Remove(detail);
            }
        }

        /// <summary>
        /// Builds one deleted-line record from a line's audit data, item, type, price and quantity,
        /// plus the given reason and memo.
        /// </summary>
        private void AddLineItemToDeleted(ServiceDocumentDetail detail, int reasonid, string memo)
        {
            // AddNew creates the record and appends it to _deletedLines in one step, so every call
            // adds exactly one record.
            ServiceDocumentDetailDelete delete = this._deletedLines.AddNew();

            delete.AddedBy = detail.AddedBy;
            delete.AddedByDate = detail.AddedByDate;
            delete.Description = detail.Description;
            delete.ItemId = detail.ItemId;
            delete.LineType = detail.LineTypeId;
            delete.ItemNumber = detail.ItemNumber;
            delete.Price = detail.Price;
            delete.Quantity = detail.Quantity;
            delete.DeletedReason = reasonid;
            delete.Memo = memo;
            // The document type is set to service repair order no matter which line is removed.
            delete.DocumentType = ServiceMaster.eDocumentType.eServiceRepairOrder;
            // Copies the description of the first complaint whose id matches the line's complaint
            // id; if none matches, Complaint keeps its default value.
            foreach (var item in this._complaints)
            {
                if (item.ServicecomplaintId == detail.ComplaintId)
                {
                    delete.Complaint = item.Description;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes one line the user chose, together with any item lines linked to it. The user's
        /// reason and memo go only on the chosen line's record.
        /// </summary>
        public void RemoveLineItem(ServiceDocumentDetail detail, int reasonid, string memo)
        {
            // A read-only line is left in place and nothing is recorded.
            if (!detail.ReadOnly)
            {
                if (!detail.IsMiscShopCharge)
                {
                    AddLineItemToDeleted(detail, reasonid, memo);
                }

                this._items.Remove(detail);
            }
            else
                return;
                // Reached only after an editable line has been removed; for item-type lines, any
                // other lines sharing its LinkId are removed and recorded with reason 0 and an
                // empty memo.
                if (detail.LineTypeId == ServiceMaster.eLineType.eItem)
                    RemoveLinkID(detail.LinkId);
        }
    }
}
