/*
 * Defines the editable fields of a CSLA service document. Each property checks read or write
 * permission, ignores writes that equal the stored value, and calls PropertyHasChanged so the
 * object is marked dirty and its rules re-run. Some setters push the new value down into the
 * detail lines in the Items and Labor collections. The BODS getters derive subtotals and tax
 * totals from two stored amounts and from per-line figures in Items, and the per-complaint totals
 * scan the lines by complaint id. IsValid and IsDirty fold in the child collections, and MakeNew
 * and CopyNew turn a loaded document and its children into unsaved new objects.
 */
using System;
using Csla;
using Csla.Data;
using Newtonsoft.Json;
using static TELLATIA.WinNetStar.Business.ServiceMaster;

namespace TELLATIA.WinNetStar.Business
{
    public partial class ServiceDocument : BusinessBase<ServiceDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
    {
        #region Business Properties & Methods

        /// <summary>
        /// (ServiceKit)
        /// </summary>
        public decimal AmountDeposit
        {
            get
            {
                // CanReadProperty with true throws instead of returning false when the current
                // user may not read the property, so the getter never returns the value to a
                // caller without read permission.
                CanReadProperty("AmountDeposit", true);
                return _amountDeposit;
            }
            set
            {
                // The write check throws before anything is compared or stored, so a denied write
                // leaves the field and the dirty state untouched.
                CanWriteProperty("AmountDeposit", true);
                // Decimal equality compares values, not scale, so writing 12.50 over a stored 12.5
                // counts as no change and does not mark the document dirty.
                if (!_amountDeposit.Equals(value))
                {
                    _amountDeposit = value;
                    // PropertyHasChanged marks the object dirty, re-runs the validation rules for
                    // this property name and raises the change notification; the name string must
                    // match the property exactly for rules and bindings to find it.
                    PropertyHasChanged("AmountDeposit");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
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
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal AmountInternal
        {
            get
            {
                CanReadProperty("AmountInternal", true);
                return _amountInternal;
            }
            set
            {
                CanWriteProperty("AmountInternal", true);
                if (!_amountInternal.Equals(value))
                {
                    _amountInternal = value;
                    PropertyHasChanged("AmountInternal");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal AmountWarranty
        {
            get
            {
                CanReadProperty("AmountWarranty", true);
                return _amountWarranty;
            }
            set
            {
                CanWriteProperty("AmountWarranty", true);
                if (!_amountWarranty.Equals(value))
                {
                    _amountWarranty = value;
                    PropertyHasChanged("AmountWarranty");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal AmountCustomer
        {
            get
            {
                CanReadProperty("AmountCustomer", true);
                return _amountCustomer;
            }
            set
            {
                CanWriteProperty("AmountCustomer", true);
                if (!_amountCustomer.Equals(value))
                {
                    _amountCustomer = value;
                    PropertyHasChanged("AmountCustomer");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal AmountGL
        {
            get
            {
                CanReadProperty("AmountGL", true);
                return _amountGL;
            }
            set
            {
                CanWriteProperty("AmountGL", true);
                if (!_amountGL.Equals(value))
                {
                    _amountGL = value;
                    PropertyHasChanged("AmountGL");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal AmountInventorySuspense
        {
            get
            {
                CanReadProperty("AmountInventorySuspense", true);
                return _amountInventorySuspense;
            }
            set
            {
                CanWriteProperty("AmountInventorySuspense", true);
                if (!_amountInventorySuspense.Equals(value))
                {
                    _amountInventorySuspense = value;
                    PropertyHasChanged("AmountInventorySuspense");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal AmountWholegood
        {
            get
            {
                CanReadProperty("AmountWholegood", true);
                return _amountWholegood;
            }
            set
            {
                CanWriteProperty("AmountWholegood", true);
                if (!_amountWholegood.Equals(value))
                {
                    _amountWholegood = value;
                    PropertyHasChanged("AmountWholegood");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public Boolean SettledToWholegood
        {
            get
            {
                CanReadProperty("SettledToWholegood", true);
                return _settledToWholegood;
            }
            set
            {
                CanWriteProperty("SettledToWholegood", true);
                // Writing the same flag value again is ignored, so a change is reported only when
                // the value actually flips.
                if (!_settledToWholegood.Equals(value))
                {
                    _settledToWholegood = value;
                    PropertyHasChanged("SettledToWholegood");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public Boolean SettledToGL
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
        /// (ServiceRepairOrder)
        /// </summary>
        public Boolean SettledToInventorySuspense
        {
            get
            {
                CanReadProperty("SettledToInventorySuspense", true);
                return _settledToInventorySuspense;
            }
            set
            {
                CanWriteProperty("SettledToInventorySuspense", true);
                if (!_settledToInventorySuspense.Equals(value))
                {
                    _settledToInventorySuspense = value;
                    PropertyHasChanged("SettledToInventorySuspense");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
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
                // Null is normalized to an empty string before the comparison, so null and empty
                // count as the same value and this setter never stores null.
                if (value == null) value = string.Empty;
                // String.Equals here is ordinal and case-sensitive, so a change in letter case
                // alone does count as a change.
                if (!_contractRef.Equals(value))
                {
                    _contractRef = value;
                    PropertyHasChanged("ContractRef");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder) used to point to other document in replacement keyload orders
        /// </summary>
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
                // Zero is the value CopyNew writes here when it clears the link to another
                // document.
                if (!_contractRefID.Equals(value))
                {
                    _contractRefID = value;
                    PropertyHasChanged("ContractRefID");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_otherRef.Equals(value))
                {
                    _otherRef = value;
                    PropertyHasChanged("OtherRef");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
        public string RefCheck
        {
            get
            {
                CanReadProperty("RefCheck", true);
                return _refCheck;
            }
            set
            {
                CanWriteProperty("RefCheck", true);
                if (value == null) value = string.Empty;
                if (!_refCheck.Equals(value))
                {
                    _refCheck = value;
                    PropertyHasChanged("RefCheck");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public int CreditCardTypeId
        {
            get
            {
                CanReadProperty("CreditCardTypeId", true);
                return _creditcardtypeId;
            }
            set
            {
                CanWriteProperty("CreditCardTypeId", true);
                if (!_creditcardtypeId.Equals(value))
                {
                    _creditcardtypeId = value;
                    PropertyHasChanged("CreditCardTypeId");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public int WarrantyId
        {
            get
            {
                CanReadProperty("WarrantyId", true);
                return _warrantyId;
            }
            set
            {
                CanWriteProperty("WarrantyId", true);
                if (!_warrantyId.Equals(value))
                {
                    _warrantyId = value;
                    PropertyHasChanged("WarrantyId");
                }
            }
        }
        /// <summary>
        /// (ServiceKit)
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
        /// (ServiceRepairOrder)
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
                // The cascade below runs only when the value differs, so assigning the same
                // location again does not touch the lines.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    // The document is flagged before the lines are updated, so handlers reacting
                    // to this notification still see the old location on the lines.
                    PropertyHasChanged("LocationId");

                    // Every item line and every labor line takes the new location, whatever its
                    // complaint or line type.
                    foreach (ServiceDocumentDetail item in _items)
                        item.LocationId = value;
                    foreach (ServiceDocumentDetail item in _labor)
                        item.LocationId = value;
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                CanReadProperty("DueDate", true);
                // Only the date part is exposed; the same backing object also carries a text form,
                // read and written through DueDateString.
                return _dueDate.Date;
            }
            set
            {
                CanWriteProperty("DueDate", true);
                // The comparison is made on the backing date object rather than on its Date view.
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Date = value;
                    PropertyHasChanged("DueDate");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_dueDate.Equals(value))
                {
                    // Writing the text goes through the same backing object as DueDate, so it also
                    // changes what DueDate returns, but only DueDateString is named in the change
                    // notification.
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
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
                // Only a real change triggers the cascade to the lines.
                if (!_taxgroupId.Equals(value))
                {
                    _taxgroupId = value;
                    // Only lines tied to a customer complaint receive the new tax group. Lines
                    // whose complaint is of another type, or whose complaint id matches no
                    // complaint, keep their own group. Example: with customer complaint 5 and
                    // another-type complaint 6, a labor line on 5 is updated and a line on 6 is
                    // not.
                    foreach (ServiceComplaint c in _complaints)
                    {
                        if (c.ComplaintType == ServiceComplaint.eComplaintType.eCustomer)
                        {
                            // Items and Labor are read through their public getters here, which
                            // repeats the read permission check on each pass of the outer loop.
                            foreach (ServiceDocumentDetail d in this.Items)
                            {
                                if (c.ServicecomplaintId == d.ComplaintId)
                                {
                                    d.TaxGroupId = value;
                                }
                            }
                            foreach (ServiceDocumentDetail d in this.Labor)
                            {
                                if (c.ServicecomplaintId == d.ComplaintId)
                                {
                                    d.TaxGroupId = value;
                                }
                            }
                        }
                    }
                    // The notification comes after the lines are updated, unlike in LocationId, so
                    // listeners already see the new tax group on the matching lines.
                    PropertyHasChanged("TaxgroupId");
                }
            }
        }
        /// <summary>
        /// This is not a FK but a number that coresponds to eTaxStatus
        /// </summary>
        public int TaxStatusId
        {
            get
            {
                CanReadProperty("TaxStatusId", true);
                return _taxstatusId;
            }
            set
            {
                CanWriteProperty("TaxStatusId", true);
                if (!_taxstatusId.Equals(value))
                {
                    _taxstatusId = value;
                    PropertyHasChanged("TaxStatusId");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder) - Not a table field
        /// </summary>
        public int WarrantyTaxStatusId
        {
            get
            {
                CanReadProperty("WarrantyTaxStatusId", true);
                return _warrantytaxstatusId;
            }
            set
            {
                CanWriteProperty("WarrantyTaxStatusId", true);
                if (!_warrantytaxstatusId.Equals(value))
                {
                    _warrantytaxstatusId = value;
                    PropertyHasChanged("WarrantyTaxStatusId");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public int CustomerTypeId
        {
            get
            {
                CanReadProperty("CustomerTypeId", true);
                return _customertypeId;
            }
            set
            {
                CanWriteProperty("CustomerTypeId", true);
                if (!_customertypeId.Equals(value))
                {
                    _customertypeId = value;
                    PropertyHasChanged("CustomerTypeId");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
        /// (ServiceRepairOrder)
        /// </summary>
        public DateTime InServiceDate
        {
            get
            {
                CanReadProperty("InServiceDate", true);
                return _inServiceDate;
            }
            set
            {
                CanWriteProperty("InServiceDate", true);
                // The getter returns this stored field directly, with no Date view applied as in
                // DueDate.
                if (!_inServiceDate.Equals(value))
                {
                    _inServiceDate = value;
                    PropertyHasChanged("InServiceDate");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal MilesIn
        {
            get
            {
                CanReadProperty("MilesIn", true);
                return _milesIn;
            }
            set
            {
                CanWriteProperty("MilesIn", true);
                if (!_milesIn.Equals(value))
                {
                    _milesIn = value;
                    PropertyHasChanged("MilesIn");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal MilesOut
        {
            get
            {
                CanReadProperty("MilesOut", true);
                return _milesOut;
            }
            set
            {
                CanWriteProperty("MilesOut", true);
                if (!_milesOut.Equals(value))
                {
                    _milesOut = value;
                    PropertyHasChanged("MilesOut");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal HoursIn
        {
            get
            {
                CanReadProperty("HoursIn", true);
                return _hoursIn;
            }
            set
            {
                CanWriteProperty("HoursIn", true);
                if (!_hoursIn.Equals(value))
                {
                    _hoursIn = value;
                    PropertyHasChanged("HoursIn");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public decimal HoursOut
        {
            get
            {
                CanReadProperty("HoursOut", true);
                return _hoursOut;
            }
            set
            {
                CanWriteProperty("HoursOut", true);
                if (!_hoursOut.Equals(value))
                {
                    _hoursOut = value;
                    PropertyHasChanged("HoursOut");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public DateTime ExpectedStartDate
        {
            get
            {
                CanReadProperty("ExpectedStartDate", true);
                return _expStartDate.Date;
            }
            set
            {
                CanWriteProperty("ExpectedStartDate", true);
                if (!_expStartDate.Equals(value))
                {
                    _expStartDate.Date = value;
                    // Both dates are reported changed, so any rule or bound control that depends
                    // on the start and completion dates is re-evaluated whichever one is edited.
                    PropertyHasChanged("ExpectedStartDate");
                    PropertyHasChanged("ExpectedCompletionDate");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// 
        /// </summary>
        public DateTime ExpectedCompletionDate
        {
            get
            {
                CanReadProperty("ExpectedCompletionDate", true);
                return _expCompletionDate.Date;
            }
            set
            {
                CanWriteProperty("ExpectedCompletionDate", true);
                if (!_expCompletionDate.Equals(value))
                {
                    // This mirrors the ExpectedStartDate setter: changing the completion date also
                    // re-runs the start date's notification and rules.
                    _expCompletionDate.Date = value;
                    PropertyHasChanged("ExpectedCompletionDate");
                    PropertyHasChanged("ExpectedStartDate");
                }
            }
        }
        /// <summary>
        /// (ServiceKit)
        /// </summary>
        public string PrintMemo
        {
            get
            {
                CanReadProperty("PrintMemo", true);
                return _printMemo;
            }
            set
            {
                CanWriteProperty("PrintMemo", true);
                if (value == null) value = string.Empty;
                if (!_printMemo.Equals(value))
                {
                    _printMemo = value;
                    PropertyHasChanged("PrintMemo");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public int ServicewriterId
        {
            get
            {
                CanReadProperty("ServicewriterId", true);
                return _servicewriterId;
            }
            set
            {
                CanWriteProperty("ServicewriterId", true);
                if (!_servicewriterId.Equals(value))
                {
                    _servicewriterId = value;
                    PropertyHasChanged("ServicewriterId");
                }
            }
        }
        /// <summary>
        /// (ServiceKit   , ServiceMaster)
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
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
        public DateTime LastModifiedDate
        {
            // The property is read only here; its value changes through LastModifiedDateString,
            // which writes the same backing object.
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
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
                if (value == null) value = string.Empty;
                if (!_createdBy.Equals(value))
                {
                    _createdBy = value;
                    PropertyHasChanged("CreatedBy");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
        public DateTime CreatedByDate
        {
            get
            {
                CanReadProperty("CreatedByDate", true);
                // There is no setter; CreatedByDateString is the writable form of this value.
                return _createdByDate.Date;
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
                if (value == null) value = string.Empty;
                // Like the other date-string setters, this compares the incoming text with the
                // backing object and notifies only the string property name, not CreatedByDate.
                if (!_createdByDate.Equals(value))
                {
                    _createdByDate.Text = value;
                    PropertyHasChanged("CreatedByDateString");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
        public DateTime ExtractDate
        {
            get
            {
                CanReadProperty("ExtractDate", true);
                return _extractDate.Date;
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
        public string ExtractDateString
        {
            get
            {
                CanReadProperty("ExtractDateString", true);
                return _extractDate.Text;
            }
            set
            {
                CanWriteProperty("ExtractDateString", true);
                if (value == null) value = string.Empty;
                if (!_extractDate.Equals(value))
                {
                    _extractDate.Text = value;
                    PropertyHasChanged("ExtractDateString");
                }
            }
        }
        /// <summary>
        /// Used when retrieving documents that are closed and we want to view the documents in history ( settled )
        /// </summary>
        public Boolean IsSettled
        {
            get
            {
                CanReadProperty("IsSettled", true);
                return _isSettled;
            }
            set
            {
                CanWriteProperty("IsSettled", true);
                // CopyNew sets this back to false for a copied document.
                if (!_isSettled.Equals(value))
                {
                    _isSettled = value;
                    PropertyHasChanged("IsSettled");
                }
            }
        }

        /// <summary>
        /// (ServiceKit)
        /// </summary>
        public ServiceDocumentDetails Items
        {
            // Only the collection reference is exposed. Callers add, change or remove lines
            // through it, and those edits surface in this document's IsDirty and IsValid.
            get
            {
                CanReadProperty("Items", true);
                return _items;
            }
        }

        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public ServiceDocumentDetails Labor
        {
            // Labor lines are kept apart from Items. LocationId, TaxgroupId, MakeNew and CopyNew
            // update both collections, while the BODS totals read only Items.
            get
            {
                CanReadProperty("Labor", true);
                return _labor;
            }
        }

        /// <summary>
        /// (ServiceKit, ServiceRepairOrder)
        /// </summary>
        public ServiceNotes Notes
        {
            get
            {
                CanReadProperty("Notes", true);
                return _notes;
            }
        }

        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
        public ServiceComplaints Complaints
        {
            // Complaints are linked to lines by the line's ComplaintId, and TaxgroupId and the
            // per-complaint totals rely on that id match.
            get
            {
                CanReadProperty("Complaints", true);
                return _complaints;
            }
        }

        /// <summary>
        /// (ServiceKit)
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
        /// (ServiceKit, ServiceMaster)
        /// </summary>
        public Guid FarmplantransactionId
        {
            get
            {
                CanReadProperty("FarmplantransactionId", true);
                return _farmplantransactionId;
            }
            set
            {
                CanWriteProperty("FarmplantransactionId", true);
                // CopyNew assigns a fresh Guid here, so a copy does not carry the source
                // document's farm plan transaction id.
                if (!_farmplantransactionId.Equals(value))
                {
                    _farmplantransactionId = value;
                    PropertyHasChanged("FarmplantransactionId");
                }
            }
        }

        /// <summary>
        /// (ServiceRepairOrder)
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
        /// (ServiceRepairOrder)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_mfgCreditAccount.Equals(value))
                {
                    _mfgCreditAccount = value;
                    PropertyHasChanged("MfgCreditAccount");
                }
            }
        }

        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_mfgCreditAuthorization.Equals(value))
                {
                    _mfgCreditAuthorization = value;
                    PropertyHasChanged("MfgCreditAuthorization");
                }
            }
        }
        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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

        /// <summary>
        /// (ServiceRepairOrder)
        /// </summary>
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
        /// (ServiceRepairOrder, ServiceMaster)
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
                if (value == null) value = string.Empty;
                if (!_farmPlanDBC.Equals(value))
                {
                    _farmPlanDBC = value;
                    PropertyHasChanged("FarmPlanDBC");
                }
            }
        }

        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_farmPlanCPN.Equals(value))
                {
                    _farmPlanCPN = value;
                    PropertyHasChanged("FarmPlanCPN");
                }
            }
        }

        /// <summary>
        /// (ServiceKit, ServiceRepairOrder, ServiceMaster)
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
                    PropertyHasChanged("AmountMfgCredit");
                }
            }
        }

        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_mfgCreditTerms.Equals(value))
                {
                    _mfgCreditTerms = value;
                    PropertyHasChanged("MfgCreditTerms");
                }
            }
        }

        /// <summary>
        /// (ServiceKit, ServiceRepairOrder, ServiceMaster)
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

        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_farmPlanDBCDescription.Equals(value))
                {
                    _farmPlanDBCDescription = value;
                    PropertyHasChanged("FarmPlanDBCDescription");
                }
            }
        }

        /// <summary>
        /// (ServiceRepairOrder, ServiceMaster)
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_farmPlanCPNDescription.Equals(value))
                {
                    _farmPlanCPNDescription = value;
                    PropertyHasChanged("FarmPlanCPNDescription");
                }
            }
        }

        /// <summary>
        /// This is the stored taxable base amount; the BODS subtotal and total getters below derive
        /// their figures from it and from BODSNonTaxableAmount.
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
        /// <summary>
        /// This is the stored non-taxable base; it feeds BODSSubTotalNonTaxable,
        /// BODSTotalNonTaxable and BODSSubTotalTotal unchanged.
        /// </summary>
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

        // this will be the same as BODSTaxableAmount.
        public decimal BODSSubTotalTaxable
        {
            get
            {
                // Unlike the stored properties, the derived BODS getters make no read permission
                // check of their own.
                return _bodsTaxableAmount;
            }
        }
        // this will be the same as BODSNonTaxableAmount
        public decimal BODSSubTotalNonTaxable
        {
            get
            {
                return _bodsNonTaxableAmount;
            }
        }
        // this will be the total addition of _bodsTaxableAmount + _bodsNonTaxableAmount
        public decimal BODSSubTotalTotal
        {
            get
            {
                // Example: taxable 100.00 and non-taxable 40.00 give 140.00.
                return _bodsTaxableAmount + _bodsNonTaxableAmount;
            }
        }

        public decimal BODSTaxTaxable
        {
            get
            {
                // Tax is summed from the rounded per-line tax of the item lines only, so labor
                // lines add nothing here and an empty Items collection gives 0.
                decimal totValue = 0;
                foreach (ServiceDocumentDetail item in Items)
                {
                    totValue += item.BODSRoundTax;
                }
                return totValue;
            }
        }

        public decimal BODSTaxTotal
        {
            get
            {
                // With no separate tax on the non-taxable part, the total tax equals the taxable
                // tax.
                return this.BODSTaxTaxable;
            }
        }

        public decimal BODSTotalTaxable
        {
            get
            {
                // Example: a taxable base of 100.00 with line taxes of 4.25 and 3.25 gives 107.50.
                return this.BODSSubTotalTaxable + this.BODSTaxTaxable;
            }
        }

        public decimal BODSTotalNonTaxable
        {
            get
            {
                // Non-taxable amounts gain no tax, so the total equals the subtotal.
                return this.BODSSubTotalNonTaxable;
            }
        }

        public decimal BODSTotalTotal
        {
            get
            {
                // Continuing the example: a 140.00 subtotal plus 7.50 tax gives 147.50.
                return this.BODSSubTotalTotal + this.BODSTaxTotal;
            }
        }

        public decimal BODSTotal
        {
            get
            {
                // This sums each item line's own BODS total and does not use the stored taxable
                // and non-taxable amounts that BODSTotalTotal is built on.
                decimal totValue = 0;
                foreach (ServiceDocumentDetail item in Items)
                {
                    totValue += item.BODSTotal;
                }
                return totValue;
            }
        }

        /// <summary>
        /// Gets the total of all the items in the list that have the same complaint
        /// </summary>
        /// <param name="complaintid">The unique database id of the complaint</param>
        /// <param name="includecores">Specifies if cores should be included in the total</param>
        public decimal ItemTotalByComplaint(int complaintid, Boolean includecores)
        {
            decimal val = 0;
            foreach (ServiceDocumentDetail item in _items)
            {
                // Plain item lines for the complaint are always counted.
                if ((item.ComplaintId == complaintid) && (item.LineTypeId == eLineType.eItem))
                    val += item.SubTotal;
                // Core return and core charge lines count only when includecores is true. Example:
                // for complaint 7 with an item line of 50 and a core charge of 20, the result is
                // 50 without cores and 70 with them; misc and other line types never count here.
                if ((item.ComplaintId == complaintid) && (item.LineTypeId == eLineType.eCoreReturn || item.LineTypeId == eLineType.eCoreCharge) && (includecores))
                    val += item.SubTotal;
            }
            // The method returns 0 when no line matches, including when the complaint id is not
            // used by any line.
            return val;
        }

        /// <summary>
        /// Gets the total of all the misc lines that have the same complaint and are not shop charges
        /// </summary>
        public decimal MiscTotalByComplaint(int complaintid)
        {
            decimal val = 0;
            foreach (ServiceDocumentDetail item in _items)
            {
                // Only misc lines in Items are considered.
                if ((item.ComplaintId == complaintid) && (item.LineTypeId == eLineType.eMisc))
                {
                    // A misc line flagged either to be ignored in the shop charge calculation or
                    // as a shop charge itself is left out. Example: misc lines of 30 and 15, where
                    // the 15 is a shop charge, give 30.
                    if (!(item.IgnoreOnShopChargeCalculation || item.IsMiscShopCharge))
                        val += item.SubTotal;
                }
            }
            return val;
        }

        /// <summary>
        /// Gets the total of all the labor lines that have the same complaint
        /// </summary>
        public decimal LaborTotalByComplaint(int complaintid)
        {
            decimal val = 0;
            foreach (ServiceDocumentDetail item in _labor)
            {
                // Every labor line on the complaint counts, whatever its line type, because no
                // line type filter is applied.
                if (item.ComplaintId == complaintid)
                    val += item.SubTotal;
            }
            return val;
        }


        /// <summary>
        /// Gets a value indicating whether this object is valid.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is valid; otherwise, <see langword="false" />.
        /// </value>
        /// <remarks>
        /// Non-persistent properties may be excluded from this check
        /// as they do not have any effect on the state of the object - an
        /// object is not invalid if one of these properties are the only issue.
        /// </remarks>
        public override bool IsValid
        {
            get
            {
                // Evaluation stops at the first invalid part. base.IsValid covers only the
                // document's own rules, and each collection reports on its own lines, notes or
                // complaints.
                return base.IsValid && _items.IsValid && _labor.IsValid && _notes.IsValid && _complaints.IsValid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is dirty.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is dirty; otherwise, <see langword="false" />.
        /// </value>
        /// <remarks>
        /// Non-persistent properties may be excluded from this check
        /// as they do not need to be saved to mark an object as dirty.
        /// </remarks>
        public override bool IsDirty
        {
            get
            {
                // A change in any line, note or complaint makes the whole document dirty, even
                // when its own fields are unchanged.
                return base.IsDirty || _items.IsDirty || _labor.IsDirty || _notes.IsDirty || _complaints.IsDirty;
            }
        }

        /// <summary>
        /// Gets the id value for the business object.
        /// This is used by the BusinessBase.Equals() method.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // Equality between documents rests on this id, and MakeNew resets it to 0.
            return _servicedocumentId;
        }

        #endregion

        #region Make New Methods

        public void MakeNew(Boolean breakidchain)
        {
            // MarkNew flags the object as new and dirty, so the next save inserts a record instead
            // of updating one.
            MarkNew();
            // The id is cleared to 0, so the document no longer refers to the record it was loaded
            // from.
            _servicedocumentId = 0;

            // Each line receives breakidchain and this document's current DocumentType.
            foreach (ServiceDocumentDetail item in _items)
                item.MakeNew(breakidchain, DocumentType);
            foreach (ServiceDocumentDetail item in _labor)
                item.MakeNew(breakidchain, DocumentType);

            // new ids will be set in child objects
            foreach (ServiceComplaint item in _complaints)
            {
                // After each complaint is reset, it is pointed back at this document's own Items
                // and Labor collections, so complaints and the document share the same line
                // instances.
                item.MakeNew();
                item.Items = this._items;
                item.Labor = this._labor;
            }
            foreach (ServiceNote item in _notes)
                item.MakeNew();
        }

        /// <summary>
        /// Unlike MakeNew, this also reopens the document, forces its type, resets its dates and
        /// payment and reference fields, and calls CopyNew on each line.
        /// </summary>
        public void CopyNew()
        {
            // The copy is marked new before any property is written, so the resets below apply to
            // an object that will be inserted.
            MarkNew();
            // The read-only flag is cleared directly on the field, before the property writes
            // below.
            _readOnly = false;
            this.IsSettled = false;
            // Both statuses reopen, and the type becomes a service repair order whatever type the
            // source had.
            this.CompletionStatus = eInvoiceStatus.eOpen;
            this.CustomerInvoiceStatus = eInvoiceStatus.eOpen;
            this.DocumentType = eDocumentType.eServiceRepairOrder;
            // Example: copying on a Monday gives a start and initiation date of that Monday and an
            // expected completion date of Tuesday.
            this.ExpectedStartDate = DateTime.Today;
            this.ExpectedCompletionDate = DateTime.Today.AddDays(1);
            this.InitiationDate = DateTime.Today;
            this.ManualProcessMfgCredit = false;

            // above here, special attention may be needed
            // below needs to be set to a default value
            this.AccountNumber = string.Empty;
            // Each reset goes through the public setter, so it needs write permission, is skipped
            // when the value is already the default, and otherwise marks the property changed.
            this.Amount = 0;
            this.AmountAccount = 0;
            this.AmountCash = 0;
            this.AmountChange = 0;
            this.AmountCheck = 0;
            this.AmountContract = 0;
            this.AmountCreditCard = 0;
            this.AmountDeposit = 0;
            this.AmountInternal = 0;
            this.AmountMfgCredit = 0;
            this.AmountOther = 0;
            this.AmountTendered = 0;
            this.AmountWarranty = 0;
            this.AuthorizationNumber = string.Empty;
            this.CreditCardTypeId = 0;
            this.CreditCardRef = string.Empty;
            this.RefCheck = string.Empty;
            this.ContractRef = string.Empty;
            this.ContractRefID = 0;
            this.CPN = string.Empty;
            this.CreditCardRef = string.Empty;
            this.DBC = string.Empty;
            this.DepositAppliedAmount = 0;
            // New Guids give the copy its own deposit id and farm plan transaction id instead of
            // sharing the source's.
            this.DepositId = Guid.NewGuid();
            this.DepositOriginalAmount = 0;
            this.FarmPlanCPN = string.Empty;
            this.FarmPlanCPNDescription = string.Empty;
            this.FarmPlanDBC = string.Empty;
            this.FarmPlanDBCDescription = string.Empty;
            this.FarmplantransactionId = Guid.NewGuid();
            // A later assignment replaces this one, so the copy ends with DateTime.MinValue as its
            // settlement date.
            this.SettlementDate = DateTime.Today;
            this.ReferenceNumber = 0;
            this.ManualProcessMfgCredit = false;
            this.SettledToGL = false;
            this.SettlementDate = DateTime.MinValue;
            this.SourceDocumentNumber = 0;
            // The source document fields are set to a service repair order with number 0.
            this.SourceDocumentType = eDocumentType.eServiceRepairOrder;
            this.MfgCreditAccount = string.Empty;
            this.MfgCreditApproved = false;
            this.MfgCreditAuthorization = string.Empty;
            this.MfgCreditTerms = string.Empty;
            this.MfgCreditTypeId = 0;
            this.OriginalRefID = 0;
            this.OtherRef = string.Empty;
            this.OtherRefID = 0;
            this.RefID = 0;
            this.SourceDocumentNumber = 0;
            this.ReferenceNumber = 0;

            // Lines go through CopyNew rather than the MakeNew call used by MakeNew, so no
            // breakidchain or document type is passed to them.
            foreach (ServiceDocumentDetail item in _items)
                item.CopyNew();
            foreach (ServiceDocumentDetail item in _labor)
                item.CopyNew();

            // new ids will be set in child objects
            foreach (ServiceComplaint item in _complaints)
            {
                // Complaints and notes are reset the same way as in MakeNew, and each complaint is
                // re-attached to this document's line collections.
                item.MakeNew();
                item.Items = this._items;
                item.Labor = this._labor;
            }
            foreach (ServiceNote item in _notes)
                item.MakeNew();
        }

        #endregion

        /// <summary>
        /// Finds the first editable item line for a line type and item id. A Guid.Empty linkid
        /// matches any link, and any other linkid must match exactly. Read-only or already ordered
        /// lines are passed over, and null is returned when nothing qualifies. Example: with an
        /// empty linkid and two matching lines where the first is ordered, the second is returned.
        /// </summary>
        private ServiceDocumentDetail GetDetailByItem(eLineType linetype, int itemid, Guid linkid)
        {
            // Only Items is searched, so labor lines are never returned.
            foreach (ServiceDocumentDetail item in Items)
            {
                if ((item.LineTypeId == linetype) && (item.ItemId == itemid))
                {
                    if ((item.LinkId == linkid) || (linkid == Guid.Empty))
                    {
                        if (!item.ReadOnly && !item.ItemOrdered)
                            return item;
                    }
                }
            }
            return null;
        }
    }
}
