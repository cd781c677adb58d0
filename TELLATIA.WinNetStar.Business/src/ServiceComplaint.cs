using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Csla.Properties;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ServiceComplaint : BusinessBase<ServiceComplaint>, IFarmPlanLineItem
    {
        #region Business Methods

        [NotUndoable()]
        public ServiceDocumentDetails Items;

        [NotUndoable()]
        public ServiceDocumentDetails Labor;

        private int _wholegoodcomponentId = 0;
        private static int _lastId;
        private string _navID = string.Empty;

        public string NavID
        {
            // The setter turns null into an empty string so the field is never null and Equals can
            // be called safely; the other string setters follow the same rule.
            get { CanReadProperty("NavID", true); return _navID; }
            set
            {
                CanWriteProperty("NavID", true);
                // The setter turns null into an empty string so comparison and storage never see
                // null.
                if (value == null) value = string.Empty;
                if (!_navID.Equals(value))
                {
                    _navID = value;
                    PropertyHasChanged("NavID");
                }
            }
        }

        public int LineItemType
        {
            // These interface members describe the issue as a line item with no quantity, price,
            // part number or tax; only the type and display name carry data.
            get { return (int)ServiceMaster.eLineType.eComplaint; }

        }

        public string ManufactureName
        {
            // Shown as "Service Issue " plus the number, for example "Service Issue 3".
            get { return "Service Issue " + ComplaintNumber.ToString(); }

        }

        public string MfgPartNumber
        {
            get { return ""; }

        }

        public decimal NumberOfUnits
        {
            get { return ServiceMaster.Zero; }

        }

        public string UnitOfMeasure
        {
            get { return ""; }

        }

        public decimal UnitPrice
        {
            get { return ServiceMaster.Zero; }

        }

        public string PricingUnitOfMeasure
        {
            get
            { return ""; }

        }

        public string SkuNumber
        {
            get { return ""; }

        }

        public string UPC
        {
            get { return ""; }

        }

        public decimal LineItemTotal
        {
            get { return ServiceMaster.Zero; }

        }

        public decimal Tax
        {
            get { return ServiceMaster.Zero; }

        }

        private System.Guid _gSurrogateKey = System.Guid.NewGuid();
        public System.Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }

        /// <summary>
        /// Lets the caller force the object back to the new state so the next save inserts it.
        /// </summary>
        public void MakeNew()
        {
            this.MarkNew();
        }
        public string ComplaintDisplay
        {
            get
            {
                return _complaintNumber.ToString() + " - " + _description;
            }
        }

        public string StatusString
        {
            get
            {
                // Status values outside the three named states show as an empty string.
                switch (_status)
                {
                    case ((int)eComplaintStatus.eOpen):
                        return "Open";
                    case ((int)eComplaintStatus.ePartial):
                        return "Partial";
                    case ((int)eComplaintStatus.eClosed):
                        return "Closed";
                    default:
                        return "";


                }
            }
            // Unrecognized text leaves the status unchanged; a known text is written through
            // Status, so it checks write rights and marks the object changed.
            set
            {
                if (value == "Open")
                {
                    Status = (int)eComplaintStatus.eOpen;
                }
                else if (value == "Partial")
                {
                    Status = (int)eComplaintStatus.ePartial;
                }
                else if (value == "Closed")
                {
                    Status = (int)eComplaintStatus.eClosed;
                }

            }
        }

        public enum eComplaintStatus : int
        {
            eNA = 0,
            eOpen = 1,
            ePartial = 2,
            eClosed = 3
        }

        public enum eComplaintType : int
        {
            eNA = 0,
            eCustomer = 1,
            eWarranty = 2,
            eInternal = 3
        }

        /// <summary>
        /// Neither this property nor SuppressDetail checks read or write rights, unlike most
        /// properties.
        /// </summary>
        public bool IgnoreOnShopChargeCalculation
        {
            get { return _ignoreOnShopChargeCalculation; }
            set
            {
                if (!_ignoreOnShopChargeCalculation.Equals(value))
                {
                    _ignoreOnShopChargeCalculation = value;
                    PropertyHasChanged("IgnoreOnShopChargeCalculation");
                }
            }
        }

        public bool SuppressDetail
        {
            get { return _suppressDetail; }
            set
            {
                if (!_suppressDetail.Equals(value))
                {
                    _suppressDetail = value;
                    PropertyHasChanged("SuppressDetail");
                }
            }
        }

        #endregion

        #region Business Properties and Methods



        [System.ComponentModel.DataObjectField(true, true)]
        public int ServicecomplaintId
        {
            get { CanReadProperty("ServicecomplaintId", true); return _servicecomplaintId; }
        }

        private int _servicecomplaintId = 0;
        private int _servicedocumentId = 0;

        public int ServiceDocumentId
        {
            get { CanReadProperty("ServiceDocumentId", true); return _servicedocumentId; }
            set
            {
                CanWriteProperty("ServiceDocumentId", true);
                if (!_servicedocumentId.Equals(value))
                {
                    _servicedocumentId = value;
                    PropertyHasChanged("ServiceDocumentId");

                }
            }
        }

        public int WholegoodComponentId
        {
            get { CanReadProperty("WholegoodComponentId", true); return _wholegoodcomponentId; }
            set
            {
                CanWriteProperty("WholegoodComponentId", true);
                if (!_wholegoodcomponentId.Equals(value))
                {
                    _wholegoodcomponentId = value;
                    PropertyHasChanged("WholegoodComponentId");

                }
            }
        }

        private string _wholegoodComponentDescription = string.Empty;
        public string WholegoodComponentDescription
        {
            get { CanReadProperty("WholegoodComponentDescription", true); return _wholegoodComponentDescription; }
            set
            {
                CanWriteProperty("WholegoodComponentDescription", true);
                // No null check here; assigning null is stored and a later comparison on it would
                // throw.
                if (!_wholegoodComponentDescription.Equals(value))
                {
                    _wholegoodComponentDescription = value;
                    PropertyHasChanged("WholegoodComponentDescription");

                }
            }
        }

        private int _complaintNumber = 0;
        public int ComplaintNumber
        {
            get { CanReadProperty("ComplaintNumber", true); return _complaintNumber; }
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

        /// <summary>
        /// New issues default to customer type, which passes the required rule.
        /// </summary>
        private eComplaintType _complaintType = eComplaintType.eCustomer;
        public eComplaintType ComplaintType
        {
            get { CanReadProperty("ComplaintType", true); return _complaintType; }
            set
            {
                CanWriteProperty("ComplaintType", true);
                if (!_complaintType.Equals(value))
                {
                    _complaintType = value;
                    PropertyHasChanged("ComplaintType");

                }
            }
        }

        public string ComplaintTypeString
        {
            get
            {
                switch (_complaintType)
                {
                    case (eComplaintType.eCustomer):
                        return "Customer";
                    case (eComplaintType.eInternal):
                        return "Internal";
                    case (eComplaintType.eWarranty):
                        return "Warranty";
                    default:
                        return "Unknown";

                }
            }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { CanReadProperty("Description", true); return _description; }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");

                }
            }
        }

        private string _fix = string.Empty;
        public string Fix
        {
            get { CanReadProperty("Fix", true); return _fix; }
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

        private string _cause = string.Empty;
        public string Cause
        {
            get { CanReadProperty("Cause", true); return _cause; }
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

        private string _issueCode1 = string.Empty;
        public string IssueCode1
        {
            get { CanReadProperty("IssueCode1", true); return _issueCode1; }
            set
            {
                CanWriteProperty("IssueCode1", true);
                if (value == null) value = string.Empty;
                if (!_issueCode1.Equals(value))
                {
                    _issueCode1 = value;
                    PropertyHasChanged("IssueCode1");

                }
            }
        }

        private string _issueDescription1 = string.Empty;
        public string IssueDescription1
        {
            get { CanReadProperty("IssueDescription1", true); return _issueDescription1; }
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

        private string _issueCode2 = string.Empty;
        public string IssueCode2
        {
            get { CanReadProperty("IssueCode2", true); return _issueCode2; }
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

        private string _issueDescription2 = string.Empty;
        public string IssueDescription2
        {
            get { CanReadProperty("IssueDescription2", true); return _issueDescription2; }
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

        private string _issueCode3 = string.Empty;
        public string IssueCode3
        {
            get { CanReadProperty("IssueCode3", true); return _issueCode3; }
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

        private string _issueDescription3 = string.Empty;
        public string IssueDescription3
        {
            get { CanReadProperty("IssueDescription3", true); return _issueDescription3; }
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

        private string _issueCode4 = string.Empty;
        public string IssueCode4
        {
            get { CanReadProperty("IssueCode4", true); return _issueCode4; }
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

        private string _issueDescription4 = string.Empty;
        public string IssueDescription4
        {
            get { CanReadProperty("IssueDescription4", true); return _issueDescription4; }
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

        private decimal _warrantyDeduct = 0.00M;
        public decimal WarrantyDeduct
        {
            get { CanReadProperty("WarrantyDeduct", true); return _warrantyDeduct; }
            set
            {
                CanWriteProperty("WarrantyDeduct", true);
                if (!_warrantyDeduct.Equals(value))
                {
                    _warrantyDeduct = value;
                    PropertyHasChanged("WarrantyDeduct");

                }
            }
        }

        private int _warrantyCustomer = 0;
        public int WarrantyCustomer
        {
            get { CanReadProperty("WarrantyCustomer", true); return _warrantyCustomer; }
            set
            {
                CanWriteProperty("WarrantyCustomer", true);
                if (!_warrantyCustomer.Equals(value))
                {
                    _warrantyCustomer = value;
                    PropertyHasChanged("WarrantyCustomer");

                }
            }
        }

        private string _warrantyCustomerName = string.Empty;
        public string WarrantyCustomerName
        {
            // No rights check; null is stored as an empty string, and a change marks the object
            // dirty so an edit of this value alone is saved.
            get { return _warrantyCustomerName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_warrantyCustomerName.Equals(value))
                {
                    _warrantyCustomerName = value;
                    PropertyHasChanged("WarrantyCustomerName");

                }
            }
        }

        private int _status = 0;
        public int Status
        {
            get { CanReadProperty("Status", true); return _status; }
            set
            {
                CanWriteProperty("Status", true);
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");

                }
            }
        }


        private decimal _total = 0.00M;
        public decimal Total
        {

            get
            {
                CanReadProperty("Total", true);
                // The cached field is reset on every read so repeated reads do not accumulate; the
                // value loaded from the Total column is discarded whenever Items and Labor are
                // both present.
                _total = 0.00M;
                // Both collections must be attached for a computed total; if either is missing the
                // result is zero, not a partial sum.
                if (Items == null || Labor == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    foreach (ServiceDocumentDetail detail_item in Items)
                    {
                        // Only lines whose ComplaintId equals this issue's id count. Example:
                        // Items with subtotals 40 and 10 for this issue and 25 for another, plus
                        // Labor of 60 for this issue, give 110.
                        if (detail_item.ComplaintId == this._servicecomplaintId)
                            _total += detail_item.SubTotal;
                    }
                    foreach (ServiceDocumentDetail detail_item in Labor)
                    {
                        if (detail_item.ComplaintId == this._servicecomplaintId)
                            _total += detail_item.SubTotal;
                    }
                }
                return _total;
            }
            set
            {
                CanWriteProperty("Total", true);
                if (!_total.Equals(value))
                {
                    _total = value;
                    PropertyHasChanged("Total");

                }
            }
        }

        private decimal _totalParts = ServiceMaster.Zero;
        public decimal TotalParts
        {

            get
            {
                if (Items == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    _totalParts = ServiceMaster.Zero;
                    //Adding Parts Subtotals
                    foreach (ServiceDocumentDetail detail_item in Items)
                    {
                        // Parts include items plus core charges and core returns, so a core return
                        // with a negative subtotal reduces the parts total; miscellaneous lines
                        // are totaled separately in TotalMisc.
                        if (detail_item.ComplaintId == this._servicecomplaintId &&
                            (detail_item.LineTypeId == ServiceMaster.eLineType.eItem ||
                            detail_item.LineTypeId == ServiceMaster.eLineType.eCoreCharge ||
                            detail_item.LineTypeId == ServiceMaster.eLineType.eCoreReturn)
                            )
                            _totalParts += detail_item.SubTotal;
                    }

                }
                return _totalParts;
            }

        }
        private decimal _totalMisc = ServiceMaster.Zero;
        public decimal TotalMisc
        {

            get
            {
                if (Items == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    _totalMisc = ServiceMaster.Zero;
                    foreach (ServiceDocumentDetail detail_item in Items)
                    {
                        // Only eMisc lines count here, keeping them out of TotalParts.
                        if (detail_item.ComplaintId == this._servicecomplaintId && detail_item.LineTypeId == ServiceMaster.eLineType.eMisc)
                            _totalMisc += detail_item.SubTotal;
                    }

                }
                return _totalMisc;
            }

        }

        private decimal _totalLabor = ServiceMaster.Zero;
        public decimal TotalLabor
        {

            get
            {
                if (Labor == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    _totalLabor = ServiceMaster.Zero;
                    foreach (ServiceDocumentDetail detail_item in Labor)
                    {
                        // All labor lines for this issue count regardless of line type.
                        if (detail_item.ComplaintId == this._servicecomplaintId)
                            _totalLabor += detail_item.SubTotal;
                    }

                }
                return _totalLabor;
            }

        }

        private decimal _estimatedHoursTotal = ServiceMaster.Zero;
        public decimal LaborEstimatedHoursTotalByComplaint
        {

            get
            {
                if (Labor == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    _estimatedHoursTotal = ServiceMaster.Zero;
                    foreach (ServiceDocumentDetail detail_item in Labor)
                    {
                        // Hour totals sum the matching labor lines; with Labor unset they are zero
                        // rather than an error.
                        if (detail_item.ComplaintId == this._servicecomplaintId)
                            _estimatedHoursTotal += detail_item.EstimatedHours;
                    }

                }
                return _estimatedHoursTotal;
            }

        }
        private decimal _standardHoursTotal = ServiceMaster.Zero;
        public decimal LaborStandardHoursTotalByComplaint
        {

            get
            {
                if (Labor == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    _standardHoursTotal = ServiceMaster.Zero;
                    foreach (ServiceDocumentDetail detail_item in Labor)
                    {
                        if (detail_item.ComplaintId == this._servicecomplaintId)
                            _standardHoursTotal += detail_item.StandardHours;
                    }


                }
                return _standardHoursTotal;
            }

        }

        private decimal _actualHoursTotal = ServiceMaster.Zero;
        public decimal LaborActualHoursTotalByComplaint
        {

            get
            {
                if (Labor == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    _actualHoursTotal = ServiceMaster.Zero;
                    foreach (ServiceDocumentDetail detail_item in Labor)
                    {
                        if (detail_item.ComplaintId == this._servicecomplaintId)
                            _actualHoursTotal += detail_item.ActualHours;
                    }

                }
                return _actualHoursTotal;
            }
        }

        private decimal _billedHoursTotal = ServiceMaster.Zero;
        public decimal LaborBilledHoursTotalByComplaint
        {

            get
            {
                if (Labor == null)
                {
                    return ServiceMaster.Zero;
                }
                else
                {
                    _billedHoursTotal = ServiceMaster.Zero;
                    foreach (ServiceDocumentDetail detail_item in Labor)
                    {
                        if (detail_item.ComplaintId == this._servicecomplaintId)
                            _billedHoursTotal += detail_item.BilledHours;
                    }

                }
                return _billedHoursTotal;
            }

        }

        /// <summary>
        /// Defaults to the current user so new issues pass the required rule.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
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
        /// Defaults to today at midnight; updates replace it with the current time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        public DateTime LastModifiedDate
        {
            get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
        }
        public string LastModifiedDateString
        {
            get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                // This compares the SmartDate with the string itself, so the values differ on
                // every assignment and each set marks the object changed.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");

                }
            }
        }

        private bool _isPM = false;
        public bool IsPM
        {
            get { CanReadProperty("IsPM", true); return _isPM; }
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

        private int _complaintTemplateId = 0;
        public int ComplaintTemplateId
        {
            get { CanReadProperty("ComplaintTemplateId", true); return _complaintTemplateId; }
            set
            {
                CanWriteProperty("ComplaintTemplateId", true);
                if (!_complaintTemplateId.Equals(value))
                {
                    _complaintTemplateId = value;
                    PropertyHasChanged("ComplaintTemplateId");

                }
            }
        }
        /// <summary>
        /// The CSLA identity is the database id, or the temporary negative id while new.
        /// </summary>
        protected override object GetIdValue()
        {
            return _servicecomplaintId;
        }

        #endregion

        #region Validation Rules

        private bool _ignoreOnShopChargeCalculation = false;
        private bool _suppressDetail = false;

        private void AddCustomRules()
        {
            //ComplaintType
            ValidationRules.AddRule(new RuleHandler(LookupRequired), new RuleArgs("ComplaintType", "Complaint Type"));
        }

        // Custom rule that requires a lookup value of at least 1
        private static bool LookupRequired(object target, RuleArgs e)
        {
            Type t = target.GetType();
            System.Reflection.PropertyInfo pi = t.GetProperty(e.PropertyName);

            // The rule assumes the property value can be cast to int; ComplaintType is an
            // int-backed enum, so eNA (0) fails and any positive type passes.
            int intCheckValue = (int)pi.GetValue(target, null);

            // Values below 1 are treated as not chosen, which makes eNA invalid.
            if (intCheckValue < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }

            return true;
        }

        private void AddCommonRules()
        {
            //Description
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 8000));

            //Fix
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Fix", 8000));

            //Cause
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Cause", 8000));

            //WarrantyCustomerName
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("WarrantyCustomerName", 255));


            //LastModifiedBy
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            // Kept at 50 characters to bound the stored user name; the user identity name is the
            // default value.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            //LastModifiedDate
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static ServiceComplaint NewServiceComplaint()
        {
            return new ServiceComplaint();
        }

        internal static ServiceComplaint GetServiceComplaint(SafeDataReader dr)
        {
            return new ServiceComplaint(dr);
        }


        private ServiceComplaint()
        {
            // New unsaved objects take a negative, process-wide unique id from the shared static
            // counter (-1, -2, ...), so they never collide with database ids, which the insert
            // later replaces. Detail lines attached before the save refer to this temporary id
            // through ComplaintId.
            _servicecomplaintId = System.Threading.Interlocked.Decrement(ref _lastId);
            // Rules run at creation so a new issue starts with its broken rules known, such as an
            // empty LastModifiedBy.
            ValidationRules.CheckRules();
            // Issues are always children of a service document and are saved through its
            // transaction, never on their own.
            MarkAsChild();
        }

        private ServiceComplaint(SafeDataReader dr)
        {
            // Marked as a child before loading so the state flags set during Fetch apply to a
            // child object.
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // Marked old before the rule check so loaded data is treated as existing and not new.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _servicecomplaintId = dr.GetInt32("ServiceComplaint_ID");
            _servicedocumentId = dr.GetInt32("ServiceDocument_ID");
            _complaintNumber = dr.GetInt32("ComplaintNumber");
            // The stored integer is cast without range checking, so an unknown value becomes an
            // unnamed enum value and ComplaintTypeString shows "Unknown".
            _complaintType = (eComplaintType)dr.GetInt32("ComplaintType");
            _description = dr.GetString("Description");
            _fix = dr.GetString("Fix");
            _cause = dr.GetString("Cause");
            _issueCode1 = dr.GetString("IssueCode1");
            _issueDescription1 = dr.GetString("IssueDescription1");
            _issueCode2 = dr.GetString("IssueCode2");
            _issueDescription2 = dr.GetString("IssueDescription2");
            _issueCode3 = dr.GetString("IssueCode3");
            _issueDescription3 = dr.GetString("IssueDescription3");
            _issueCode4 = dr.GetString("IssueCode4");
            _issueDescription4 = dr.GetString("IssueDescription4");
            _warrantyDeduct = dr.GetDecimal("WarrantyDeduct");
            _warrantyCustomer = dr.GetInt32("WarrantyCustomer");
            _warrantyCustomerName = dr.GetString("WarrantyCustomerName");
            _status = dr.GetInt32("Status");
            _total = dr.GetDecimal("Total");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // An empty date column loads as the minimum date, following the empty setting of the
            // current value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _ignoreOnShopChargeCalculation = dr.GetBoolean("IgnoreOnShopChargeCalculation");
            _suppressDetail = dr.GetBoolean("SuppressDetail");
            _isPM = dr.GetBoolean("IsPM");
            _complaintTemplateId = dr.GetInt32("ComplaintTemplate_ID");
            _wholegoodcomponentId = dr.GetInt32("WholegoodComponent_ID");
            _wholegoodComponentDescription = dr.GetString("WholegoodComponentDescription");
            _navID = dr.GetString("NavID");

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region Data Access Methods

        #region Insert

        internal void Insert(SqlTransaction tr, ServiceDocument parent)
        {
            // Nothing is written for a clean new object.
            if (!IsDirty) return;
            ExecuteInsert(tr, parent);
            MarkOld();
            // UpdateChildren currently does nothing; it runs after MarkOld so child saves would
            // see this issue as saved.
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, ServiceDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddServiceComplaint";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The stored procedure returns the real database id through the output parameter;
                // after this line every detail line that still carries the temporary negative id
                // no longer matches this issue in the totals below.
                _servicecomplaintId = (int)cm.Parameters["@NewServiceComplaint_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, ServiceDocument parent)
        {
            //Service Document Id
            _servicedocumentId = parent.PosdocumentId;
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);

            //ComplaintNumber
            if ((_complaintNumber != 0))
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", _complaintNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", DBNull.Value);
            }

            //ComplaintType
            if ((_complaintType != eComplaintType.eNA))
            {
                cm.Parameters.AddWithValue("@ComplaintType", _complaintType);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintType", DBNull.Value);
            }

            //Description
            if ((_description.Length > 0))
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            }

            //Fix
            if ((_fix.Length > 0))
            {
                cm.Parameters.AddWithValue("@Fix", _fix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);
            }

            //Cause
            if ((_cause.Length > 0))
            {
                cm.Parameters.AddWithValue("@Cause", _cause);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cause", DBNull.Value);
            }

            //IssueCode1
            if ((_issueCode1.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode1", _issueCode1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode1", DBNull.Value);
            }

            //IssueDescription1
            if ((_issueDescription1.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription1", _issueDescription1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription1", DBNull.Value);
            }

            //IssueCode2
            if ((_issueCode2.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode2", _issueCode2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode2", DBNull.Value);
            }

            //IssueDescription2
            if ((_issueDescription2.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription2", _issueDescription2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription2", DBNull.Value);
            }

            //IssueCode3
            if ((_issueCode3.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode3", _issueCode3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode3", DBNull.Value);
            }

            //IssueDescription3
            if ((_issueDescription3.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription3", _issueDescription3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription3", DBNull.Value);
            }

            //IssueCode4
            if ((_issueCode4.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode4", _issueCode4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode4", DBNull.Value);
            }

            //IssueDescription4
            if ((_issueDescription4.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription4", _issueDescription4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription4", DBNull.Value);
            }

            //WarrantyDeduct
            if ((_warrantyDeduct != 0))
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", _warrantyDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", DBNull.Value);
            }

            //WarrantyCustomer
            if ((_warrantyCustomer != 0))
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", _warrantyCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", DBNull.Value);
            }

            //WarrantyCustomerName
            if ((_warrantyCustomerName.Length > 0))
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", _warrantyCustomerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", DBNull.Value);
            }

            //Status
            if (_status != 0)
            {
                cm.Parameters.AddWithValue("@Status", _status);
            }
            else
            {
                cm.Parameters.AddWithValue("@Status", DBNull.Value);
            }

            //Wholegood Comp
            if (_wholegoodcomponentId != 0)
            {
                cm.Parameters.AddWithValue("@WholegoodComponent_ID", _wholegoodcomponentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@WholegoodComponent_ID", DBNull.Value);
            }

            //Total
            cm.Parameters.AddWithValue("@Total", _total);

            //LastModifiedBy
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);

            //LastModifiedDate
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            //IgnoreOnShopChargeCalculation
            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", _ignoreOnShopChargeCalculation);

            //SuppressDetail
            cm.Parameters.AddWithValue("@SuppressDetail", _suppressDetail);

            cm.Parameters.AddWithValue("@IsPM", _isPM);

            if (_complaintTemplateId != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", _complaintTemplateId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", DBNull.Value);
            }
            // NavID is sent as is, with empty string rather than NULL when unset.
            cm.Parameters.AddWithValue("@NavID", _navID);

            // Output Parameter: should be set last
            cm.Parameters.AddWithValue("@NewServiceComplaint_ID", _servicecomplaintId);
            cm.Parameters["@NewServiceComplaint_ID"].Direction = ParameterDirection.Output;
        }

        #endregion

        #region Update

        internal void Update(SqlTransaction tr, ServiceDocument parent)
        {
            if (!IsDirty) return;
            // The first check includes child state through IsDirty, while base.IsDirty covers only
            // this object's own fields, so the update statement runs only when this issue itself
            // changed and children are still updated either way.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, ServiceDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // Stamping happens here, inside the update, so the stored user and time reflect
                // the save, not the load. Insert does not restamp and sends the values set at
                // construction or last edit.
                _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceComplaint";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, ServiceDocument parent)
        {
            // The update key is this object's id, which must be the real database id after a fetch
            // or insert.
            cm.Parameters.AddWithValue("@ServiceComplaint_ID", _servicecomplaintId);
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);

            //ComplaintNumber
            if ((_complaintNumber != 0))
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", _complaintNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", DBNull.Value);
            }

            //ComplaintType
            if ((_complaintType != eComplaintType.eNA))
            {
                cm.Parameters.AddWithValue("@ComplaintType", _complaintType);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintType", DBNull.Value);
            }

            //Description
            if ((_description.Length > 0))
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            }

            //Fix
            if ((_fix.Length > 0))
            {
                cm.Parameters.AddWithValue("@Fix", _fix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);
            }

            //Cause
            if ((_cause.Length > 0))
            {
                cm.Parameters.AddWithValue("@Cause", _cause);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cause", DBNull.Value);
            }

            //IssueCode1
            if ((_issueCode1.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode1", _issueCode1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode1", DBNull.Value);
            }

            //IssueDescription1
            if ((_issueDescription1.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription1", _issueDescription1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription1", DBNull.Value);
            }

            //IssueCode2
            if ((_issueCode2.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode2", _issueCode2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode2", DBNull.Value);
            }

            //IssueDescription2
            if ((_issueDescription2.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription2", _issueDescription2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription2", DBNull.Value);
            }

            //IssueCode3
            if ((_issueCode3.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode3", _issueCode3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode3", DBNull.Value);
            }

            //IssueDescription3
            if ((_issueDescription3.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription3", _issueDescription3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription3", DBNull.Value);
            }

            //IssueCode4
            if ((_issueCode4.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueCode4", _issueCode4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode4", DBNull.Value);
            }

            //IssueDescription4
            if ((_issueDescription4.Length > 0))
            {
                cm.Parameters.AddWithValue("@IssueDescription4", _issueDescription4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription4", DBNull.Value);
            }

            //WarrantyDeduct
            if ((_warrantyDeduct != 0))
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", _warrantyDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", DBNull.Value);
            }

            //WarrantyCustomer
            if ((_warrantyCustomer != 0))
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", _warrantyCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", DBNull.Value);
            }

            //WarrantyCustomerName
            if ((_warrantyCustomerName.Length > 0))
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", _warrantyCustomerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", DBNull.Value);
            }

            //Status
            if (_status != 0)
            {
                cm.Parameters.AddWithValue("@Status", _status);
            }
            else
            {
                cm.Parameters.AddWithValue("@Status", DBNull.Value);
            }

            //Wholegood Int Comp
            if (_wholegoodcomponentId != 0)
            {
                cm.Parameters.AddWithValue("@WholegoodComponent_ID", _wholegoodcomponentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@WholegoodComponent_ID", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@Total", _total);
            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", _ignoreOnShopChargeCalculation);
            cm.Parameters.AddWithValue("@SuppressDetail", _suppressDetail);
            cm.Parameters.AddWithValue("@IsPM", _isPM);

            if (_complaintTemplateId != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", _complaintTemplateId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@NavID", _navID);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        #endregion

        #region DeleteSelf

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A clean object is skipped even when deletion is requested, and a new object has no
            // database row to delete.
            if (!IsDirty) return;
            if (this.IsNew) return;
            ExecuteDelete(tr);
            // Marking new after the delete means a later save would insert it again rather than
            // update a row that no longer exists.
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteServiceComplaint";
                cm.Parameters.AddWithValue("@ServiceComplaint_ID", _servicecomplaintId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #endregion
    }
}
