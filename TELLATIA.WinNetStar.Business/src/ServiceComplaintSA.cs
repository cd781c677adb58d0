/*
 * Holds one complaint line of a service document as a CSLA editable child object. Each guarded
 * property checks CanReadProperty or CanWriteProperty with throwing turned on. It calls
 * PropertyHasChanged only when the new value differs, which marks the object dirty, re-runs that
 * property's validation rules and raises change notification. Total is not a plain stored value:
 * on each read it is rebuilt from the Items and Labor detail collections by matching each detail
 * line's ComplaintId to this complaint's ID. Validation caps text lengths and requires the
 * last-modified fields. Instances come only from the internal factory methods, which call the
 * private constructors and the database code in the other half of this partial class.
 */
using System;
using Csla;
using Csla.Validation;
using Csla.Serialization;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceComplaintSA (editable child object).<br/>
    /// This is a generated <see cref="ServiceComplaintSA"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ServiceDocumentSA"/> collection.
    /// </remarks>
    [Serializable]
    public partial class ServiceComplaintSA : BusinessBase<ServiceComplaintSA>
    {
        #region Business Properties

        /// <summary>
        /// Part-line details that Total scans. NotUndoable keeps the collection out of CSLA's undo
        /// snapshots. It is a public field assigned from outside, so Total returns 0 until both
        /// this and Labor have been set.
        /// </summary>
        [NotUndoable()]
        public ServiceDocumentDetails Items;

        /// <summary>
        /// Labor-line details, scanned by Total in the same way as Items and likewise excluded from
        /// undo snapshots.
        /// </summary>
        [NotUndoable()]
        public ServiceDocumentDetails Labor;

        /// <summary>
        /// Database key. It is 0 for a new item until Insert reads the generated ID back, and Total
        /// matches detail lines against it.
        /// </summary>
        private int _servicecomplaintId;
        /// <summary>
        /// Parent document key, sent with every insert and update even when it is 0.
        /// </summary>
        private int _servicedocumentId;
        private int _complaintNumber;
        private decimal _warrantyDeduct;
        private int _warrantyCustomer;
        /// <summary>
        /// Status code. StatusString maps 0, 1 and 2 to Open, Partial and Closed.
        /// </summary>
        private int _status;
        /// <summary>
        /// Holds the loaded total or the last computed total. The Total getter overwrites it on
        /// each read, and Insert and Update persist whatever it holds at that moment.
        /// </summary>
        private decimal _total;
        private bool _ignoreOnShopChargeCalculation;
        private bool _isPM;
        /// <summary>
        /// Template key. A value of 0 is sent to the database as null.
        /// </summary>
        private int _complainttemplateId;
        private bool _suppressDetail;

        /// <summary>
        /// Per-instance Guid, created when the object is constructed, so unsaved items that all
        /// have ID 0 can still be told apart. Setting it skips authorization and does not mark the
        /// object dirty.
        /// </summary>
        public Guid gSurrogateKey
        {
            get => _gSurrogateKey;
            set => _gSurrogateKey = value;
        }

        public decimal Total
        {
            get
            {
                CanReadProperty("Total", true);
                // The field is reset before summing, so any value that was set or loaded earlier
                // is replaced by the fresh sum on the next read.
                _total = 0;
                // If either collection is missing the result is 0, even when the other one holds
                // matching lines.
                if (Items == null || Labor == null)
                {
                    return 0;
                }
                // Example for complaint 7: Items lines with ComplaintId 7 and SubTotals 10 and 5,
                // an Items line with ComplaintId 8 and SubTotal 20, and a Labor line with
                // ComplaintId 7 and SubTotal 30 give 10 + 5 + 30 = 45. A new item with ID 0 sums
                // every line whose ComplaintId is 0.
                foreach (var item in Items)
                {
                    if (item.ComplaintId == _servicecomplaintId)
                    {
                        _total += item.SubTotal;
                    }
                }
                foreach (var item in Labor)
                {
                    if (item.ComplaintId == _servicecomplaintId)
                    {
                        _total += item.SubTotal;
                    }
                }
                return _total;
            }
            set
            {
                CanWriteProperty("Total", true);
                // The comparison uses the field, which after any read holds the last computed sum.
                // The object is marked dirty only when the assigned value differs from that sum.
                if (!_total.Equals(value))
                {
                    _total = value;
                    PropertyHasChanged("Total");
                }
            }
        }

        public bool SuppressDetail
        {
            get => _suppressDetail;
            // Changing the flag marks the object dirty through PropertyHasChanged. Assigning the
            // value it already has does nothing. The flag is always written to the database as a
            // value.
            set
            {
                if (!_suppressDetail.Equals(value))
                {
                    _suppressDetail = value;
                    PropertyHasChanged("SuppressDetail");
                }
            }
        }

        public string ComplaintDisplay
        {
            get
            {
                // Joins number and description for display. For example, number 3 and description
                // "Leak" give "3 - Leak". No authorization check runs here.
                return _complaintNumber.ToString() + " - " + _description;
            }
        }

        public string StatusString
        {
            get
            {
                // Any status code other than 0, 1 or 2 yields an empty string rather than an
                // error.
                switch (_status)
                {
                    case 0:
                        return "Open";
                    case 1:
                        return "Partial";
                    case 2:
                        return "Closed";
                    default:
                        return "";
                }
            }
            set
            {
                // Matching is exact and case-sensitive. Any other text, including null, falls to
                // default and leaves Status unchanged.
                switch (value)
                {
                    case "Open":
                        // This writes through Status, so it runs CanWriteProperty and
                        // PropertyHasChanged and marks the object dirty.
                        Status = 0;
                        break;
                    case "Partial":
                        Status = 1;
                        break;
                    case "Closed":
                        Status = 2;
                        break;
                    default:
                        break;
                }
            }
        }

        public string ComplaintTypeString
        {
            get
            {
                // Loaded codes are cast straight to the enum, so a stored value outside the three
                // named members shows as Unknown here.
                switch (_complaintType)
                {
                    case ServiceComplaint.eComplaintType.eCustomer:
                        return "Customer";
                    case ServiceComplaint.eComplaintType.eInternal:
                        return "Internal";
                    case ServiceComplaint.eComplaintType.eWarranty:
                        return "Warranty";
                    default:
                        return "Unknown";
                }
            }
        }

        /// <summary>
        /// DataObjectField(true, true) marks this property as the primary key and an identity
        /// column for data-bound designers. It has no setter and changes only through loading or
        /// Insert.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ServicecomplaintId
        {
            get
            {
                CanReadProperty("ServicecomplaintId", true);
                return _servicecomplaintId;
            }
        }

        public int ServicedocumentId
        {
            get
            {
                CanReadProperty("ServicedocumentId", true);
                return _servicedocumentId;
            }
            set
            {
                CanWriteProperty("ServicedocumentId", true);
                // Assigning the same parent ID again does not mark the object dirty.
                if (!_servicedocumentId.Equals(value))
                {
                    _servicedocumentId = value;
                    PropertyHasChanged("ServicedocumentId");
                }
            }
        }

        public int ComplaintNumber
        {
            get
            {
                CanReadProperty("ComplaintNumber", true);
                return _complaintNumber;
            }
            set
            {
                CanWriteProperty("ComplaintNumber", true);
                if (!_complaintNumber.Equals(value))
                {
                    _complaintNumber = value;
                    PropertyHasChanged("ComplaintNumber");
                }
            }
        }

        public ServiceComplaint.eComplaintType ComplaintType
        {
            get
            {
                CanReadProperty("ComplaintType", true);
                return _complaintType;
            }
            set
            {
                CanWriteProperty("ComplaintType", true);
                // Enum comparison is by underlying value, so reassigning the current type is a
                // no-op.
                if (!_complaintType.Equals(value))
                {
                    _complaintType = value;
                    PropertyHasChanged("ComplaintType");
                }
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                // Null is stored as an empty string, so the field never becomes null. That keeps
                // this Equals call and the Length checks in the parameter builders safe to call.
                // Every other text setter follows the same rule.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public string Fix
        {
            get
            {
                CanReadProperty("Fix", true);
                return _fix;
            }
            set
            {
                CanWriteProperty("Fix", true);
                if (value == null) value = string.Empty;
                if (!_fix.Equals(value))
                {
                    _fix = value;
                    PropertyHasChanged("Fix");
                }
            }
        }

        public decimal WarrantyDeduct
        {
            get
            {
                CanReadProperty("WarrantyDeduct", true);
                return _warrantyDeduct;
            }
            set
            {
                CanWriteProperty("WarrantyDeduct", true);
                // A deduction of 0 is sent to the database as null, and SafeDataReader loads it
                // back as 0.
                if (!_warrantyDeduct.Equals(value))
                {
                    _warrantyDeduct = value;
                    PropertyHasChanged("WarrantyDeduct");
                }
            }
        }

        public int WarrantyCustomer
        {
            get
            {
                CanReadProperty("WarrantyCustomer", true);
                return _warrantyCustomer;
            }
            set
            {
                CanWriteProperty("WarrantyCustomer", true);
                // A warranty customer of 0 is treated as none and sent as null.
                if (!_warrantyCustomer.Equals(value))
                {
                    _warrantyCustomer = value;
                    PropertyHasChanged("WarrantyCustomer");
                }
            }
        }

        public int Status
        {
            get
            {
                CanReadProperty("Status", true);
                return _status;
            }
            set
            {
                CanWriteProperty("Status", true);
                // Writes from StatusString come through here, so they get the same authorization
                // check and dirty marking.
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }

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
                // The required rule on this property fails while the value is empty, so clearing
                // it makes the object invalid.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Returns the date part of the SmartDate, which starts as today's date for a new
                // item.
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Text view of the same SmartDate. Validation requires it to be non-empty.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text makes the SmartDate parse the string. An empty string gives
                    // an empty date, which the required rule then reports.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public string WarrantyCustomerName
        {
            get
            {
                CanReadProperty("WarrantyCustomerName", true);
                return _warrantyCustomerName;
            }
            set
            {
                CanWriteProperty("WarrantyCustomerName", true);
                if (value == null) value = string.Empty;
                if (!_warrantyCustomerName.Equals(value))
                {
                    _warrantyCustomerName = value;
                    PropertyHasChanged("WarrantyCustomerName");
                }
            }
        }

        public string Cause
        {
            get
            {
                CanReadProperty("Cause", true);
                return _cause;
            }
            set
            {
                CanWriteProperty("Cause", true);
                if (value == null) value = string.Empty;
                if (!_cause.Equals(value))
                {
                    _cause = value;
                    PropertyHasChanged("Cause");
                }
            }
        }

        public string IssueCode1
        {
            get
            {
                CanReadProperty("IssueCode1", true);
                return _issueCode1;
            }
            set
            {
                CanWriteProperty("IssueCode1", true);
                if (value == null) value = string.Empty;
                // The four issue code and description pairs share one pattern: null becomes empty,
                // the length is capped at 255, and an empty value is sent as null.
                if (!_issueCode1.Equals(value))
                {
                    _issueCode1 = value;
                    PropertyHasChanged("IssueCode1");
                }
            }
        }

        public string IssueDescription1
        {
            get
            {
                CanReadProperty("IssueDescription1", true);
                return _issueDescription1;
            }
            set
            {
                CanWriteProperty("IssueDescription1", true);
                if (value == null) value = string.Empty;
                if (!_issueDescription1.Equals(value))
                {
                    _issueDescription1 = value;
                    PropertyHasChanged("IssueDescription1");
                }
            }
        }

        public string IssueCode2
        {
            get
            {
                CanReadProperty("IssueCode2", true);
                return _issueCode2;
            }
            set
            {
                CanWriteProperty("IssueCode2", true);
                if (value == null) value = string.Empty;
                if (!_issueCode2.Equals(value))
                {
                    _issueCode2 = value;
                    PropertyHasChanged("IssueCode2");
                }
            }
        }

        public string IssueDescription2
        {
            get
            {
                CanReadProperty("IssueDescription2", true);
                return _issueDescription2;
            }
            set
            {
                CanWriteProperty("IssueDescription2", true);
                if (value == null) value = string.Empty;
                if (!_issueDescription2.Equals(value))
                {
                    _issueDescription2 = value;
                    PropertyHasChanged("IssueDescription2");
                }
            }
        }

        public string IssueCode3
        {
            get
            {
                CanReadProperty("IssueCode3", true);
                return _issueCode3;
            }
            set
            {
                CanWriteProperty("IssueCode3", true);
                if (value == null) value = string.Empty;
                if (!_issueCode3.Equals(value))
                {
                    _issueCode3 = value;
                    PropertyHasChanged("IssueCode3");
                }
            }
        }

        public string IssueDescription3
        {
            get
            {
                CanReadProperty("IssueDescription3", true);
                return _issueDescription3;
            }
            set
            {
                CanWriteProperty("IssueDescription3", true);
                if (value == null) value = string.Empty;
                if (!_issueDescription3.Equals(value))
                {
                    _issueDescription3 = value;
                    PropertyHasChanged("IssueDescription3");
                }
            }
        }

        public string IssueCode4
        {
            get
            {
                CanReadProperty("IssueCode4", true);
                return _issueCode4;
            }
            set
            {
                CanWriteProperty("IssueCode4", true);
                if (value == null) value = string.Empty;
                if (!_issueCode4.Equals(value))
                {
                    _issueCode4 = value;
                    PropertyHasChanged("IssueCode4");
                }
            }
        }

        public string IssueDescription4
        {
            get
            {
                CanReadProperty("IssueDescription4", true);
                return _issueDescription4;
            }
            set
            {
                CanWriteProperty("IssueDescription4", true);
                if (value == null) value = string.Empty;
                if (!_issueDescription4.Equals(value))
                {
                    _issueDescription4 = value;
                    PropertyHasChanged("IssueDescription4");
                }
            }
        }

        public bool IgnoreOnShopChargeCalculation
        {
            get
            {
                CanReadProperty("IgnoreOnShopChargeCalculation", true);
                return _ignoreOnShopChargeCalculation;
            }
            set
            {
                CanWriteProperty("IgnoreOnShopChargeCalculation", true);
                // This flag is only sent to the database when true; false is written as null.
                if (!_ignoreOnShopChargeCalculation.Equals(value))
                {
                    _ignoreOnShopChargeCalculation = value;
                    PropertyHasChanged("IgnoreOnShopChargeCalculation");
                }
            }
        }

        public bool IsPM
        {
            get
            {
                CanReadProperty("IsPM", true);
                return _isPM;
            }
            set
            {
                CanWriteProperty("IsPM", true);
                if (!_isPM.Equals(value))
                {
                    _isPM = value;
                    PropertyHasChanged("IsPM");
                }
            }
        }

        public int ComplaintTemplateId
        {
            get
            {
                CanReadProperty("ComplaintTemplateId", true);
                return _complainttemplateId;
            }
            set
            {
                CanWriteProperty("ComplaintTemplateId", true);
                if (!_complainttemplateId.Equals(value))
                {
                    _complainttemplateId = value;
                    PropertyHasChanged("ComplaintTemplateId");
                }
            }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Returns a <see cref="ServicecomplaintId"/>.
        /// </summary>
        protected override object GetIdValue()
        {
            // Returns the database key, so every unsaved item reports 0 until Insert stores the
            // generated ID.
            return _servicecomplaintId;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Hook that AddBusinessRules runs after the common rules. It registers nothing, so only
        /// the common rules apply.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Length caps: 8000 characters for Description, Fix and Cause; 50 for LastModifiedBy;
            // 255 for the warranty customer name and for each issue code and description.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 8000));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Fix", 8000));

            // LastModifiedBy is required and starts empty, so a newly created item is invalid
            // until a user name is set.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // LastModifiedDateString starts as today's date text, so it passes unless it is
            // cleared.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WarrantyCustomerName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Cause", 8000));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueCode1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueDescription1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueCode2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueDescription2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueCode3", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueDescription3", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueCode4", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IssueDescription4", 255));
        }

        /// <summary>
        /// <para>Allows to set the properties of the rule.</para>
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Registers the shared length and required rules first, then anything from the custom
            // hook.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// <para>Allows to set the authorization rules for this business type.</para>
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ServiceComplaintSA"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ServiceComplaintSA"/> object.</returns>
        internal static ServiceComplaintSA NewServiceComplaintSA()
        {
            // The private constructor runs the rules at once and marks the object as a child. CSLA
            // starts it as new and dirty, so the next save inserts it.
            return new ServiceComplaintSA();

        }

        /// <summary>
        /// Factory method. Loads a <see cref="ServiceComplaintSA"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="ServiceComplaintSA"/> object.</returns>
        internal static ServiceComplaintSA GetServiceComplaintSA(SafeDataReader dr)
        {
            // Reads the reader's current row. The caller must have moved the reader onto a row
            // before calling.
            return new ServiceComplaintSA(dr);

        }

        #endregion
    }
}
