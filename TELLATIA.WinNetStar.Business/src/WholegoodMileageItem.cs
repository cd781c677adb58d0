/*
 * Holds one read-only row of wholegood mileage and hours data. The row is loaded from a CSLA
 * SafeDataReader through the internal GetWholegoodMileageItem factory, or copied from another item
 * or from an editable WholegoodMileage object. The private constructor runs Fetch, which reads
 * every column into the backing fields in FetchObject. After that, callers can refresh the item
 * with UpdateFromEditable (a subset of fields) or UpdateForDaily (the full copied set). Many
 * getters pass through CSLA's CanReadProperty first, derived values such as Days and the status
 * strings are recomputed on each read, and two static predicates filter lists of items by the
 * Conflict flag or by override link.
 */
using System;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Marked serializable so the object and its SmartDate backing fields can be serialized, as
	/// CSLA business objects must be to travel through the data portal.
	/// </summary>
	[Serializable]
	public class WholegoodMileageItem : ReadOnlyBase<WholegoodMileageItem>
	{
        /// <summary>
        /// Keeps only items whose Conflict flag is false; filtervalue is ignored. The item is cast
        /// directly, so anything other than a WholegoodMileageItem throws InvalidCastException, and
        /// a null item throws NullReferenceException when Conflict is read.
        /// </summary>
        public static bool FilterMasters(Object item, Object filtervalue)
        {
            if(((TELLATIA.WinNetStar.Business.WholegoodMileageItem)item).Conflict)
                return false;
            
            return true;
        }


        /// <summary>
        /// Keeps items that belong to the override group named by filtervalue but are not its
        /// source row: OverrideLink must equal the Guid and IsOverrideSource must be false. For
        /// example, with filter value G, a non-source item linked to G passes, the source row
        /// linked to G is dropped, and items linked to Guid.Empty are dropped unless G itself is
        /// Guid.Empty.
        /// </summary>
        public static bool FilterOnlyGuidOverrides(Object item, Object filtervalue)
        {
            // filtervalue is unboxed to Guid, so a null filter value throws NullReferenceException
            // and a boxed value of any other type throws InvalidCastException.
            if ((((TELLATIA.WinNetStar.Business.WholegoodMileageItem)item).OverrideLink == (Guid)filtervalue) && (!((TELLATIA.WinNetStar.Business.WholegoodMileageItem)item).IsOverrideSource))
                return true;

            return false;
        }

        #region Business Properties and Methods

        
        
        /// <summary>
        /// Database key from the ID column, set only by FetchObject and InitializeFromEditable and
        /// returned by GetIdValue as the object's identity; the copy constructor leaves it at 0.
        /// </summary>
        private int _id;

        /// <summary>
        /// UserDefined1 through UserDefined10 are free-text values read from the matching columns;
        /// they start as empty strings, and their getters skip CanReadProperty, unlike most
        /// properties further down.
        /// </summary>
        private string _userDefined1 = string.Empty;
        public string UserDefined1 
        { 
            get { return _userDefined1; }
            set { _userDefined1 = value; }
        }

        private string _userDefined2 = string.Empty;
        public string UserDefined2
        {
            get { return _userDefined2; }
            set { _userDefined2 = value; }
        }

        private string _userDefined3 = string.Empty;
        public string UserDefined3
        {
            get { return _userDefined3; }
            set { _userDefined3 = value; }
        }

        private string _userDefined4 = string.Empty;
        public string UserDefined4
        {
            get { return _userDefined4; }
            set { _userDefined4 = value; }
        }

        private string _userDefined5 = string.Empty;
        public string UserDefined5
        {
            get { return _userDefined5; }
            set { _userDefined5 = value; }
        }

        private string _userDefined6 = string.Empty;
        public string UserDefined6
        {
            get { return _userDefined6; }
            set { _userDefined6 = value; }
        }

        private string _userDefined7 = string.Empty;
        public string UserDefined7
        {
            get { return _userDefined7; }
            set { _userDefined7 = value; }
        }

        private string _userDefined8 = string.Empty;
        public string UserDefined8
        {
            get { return _userDefined8; }
            set { _userDefined8 = value; }
        }

        private string _userDefined9 = string.Empty;
        public string UserDefined9
        {
            get { return _userDefined9; }
            set { _userDefined9 = value; }
        }

        private string _userDefined10 = string.Empty;
        public string UserDefined10
        {
            get { return _userDefined10; }
            set { _userDefined10 = value; }
        }

        /// <summary>
        /// UserDefined11 and UserDefined12 are SmartDates with EmptyIsMin true, so an empty or null
        /// column reads back as DateTime.MinValue through the DateTime property.
        /// </summary>
        private SmartDate _userDefined11 = new SmartDate(true);
        public DateTime UserDefined11
        {
            get { return _userDefined11.Date; }
            set { _userDefined11.Date = value; }
        }

        private SmartDate _userDefined12 = new SmartDate(true);
        public DateTime UserDefined12
        {
            get { return _userDefined12.Date; }
            set { _userDefined12.Date = value; }
        }

        
        
        
        
        
        
        /// <summary>
        /// UserDefined13 through UserDefined15 are decimals; SafeDataReader turns a null column
        /// into 0.
        /// </summary>
        private decimal _userDefined13;
        public decimal UserDefined13
        {
            get { return _userDefined13; }
            set { _userDefined13 = value; }
        }

        private decimal _userDefined14;
        public decimal UserDefined14
        {
            get { return _userDefined14; }
            set { _userDefined14 = value; }
        }

        private decimal _userDefined15;
        public decimal UserDefined15
        {
            get { return _userDefined15; }
            set { _userDefined15 = value; }
        }


        /// <summary>
        /// Start of the period the row covers. EmptyIsMin is true, so an unset FromDate reads as
        /// DateTime.MinValue and FromDateString as an empty string.
        /// </summary>
        private SmartDate _fromDate = new SmartDate(true);
        public DateTime FromDate
        {
            get 
            {
                // Passing true makes CSLA throw when read access to FromDate is denied instead of
                // returning false. The string must match the property name, so renaming the
                // property means updating this literal too; this class registers no rules of its
                // own in AddAuthorizationRules.
                CanReadProperty("FromDate", true);
                return _fromDate.Date; 
            }
            set { _fromDate.Date = value; }
        }

        /// <summary>
        /// Text form of FromDate using SmartDate's own formatting; an empty date gives an empty
        /// string rather than the text of DateTime.MinValue.
        /// </summary>
        public string FromDateString
        {
            get
            {
                CanReadProperty("FromDateString", true);
                return _fromDate.Text;
            }
        }

        /// <summary>
        /// End of the period. Unlike FromDate this SmartDate has EmptyIsMin false, so an unset
        /// ToDate reads as DateTime.MaxValue and compares later than any real date in Days.
        /// </summary>
        private SmartDate _toDate = new SmartDate(false);
        public DateTime ToDate
        {
            get 
            {
                CanReadProperty("ToDate", true);
                return _toDate.Date; 
            }
            set { _toDate.Date = value; }
        }

        public string ToDateString
        {
            get
            {
                CanReadProperty("ToDateString", true);
                return _toDate.Text;
            }
        }

        /// <summary>
        /// FromMiles/ToMiles and FromHours/ToHours are start and end readings taken straight from
        /// their columns; nothing here checks that an end value is not below its start value.
        /// </summary>
        private decimal _fromMiles = 0;
        public decimal FromMiles
        {
            get 
            {
                CanReadProperty("FromMiles", true);
                return _fromMiles; 
            }
            set { _fromMiles = value; }
        }

        private decimal _toMiles = 0;
        public decimal ToMiles
        {
            get 
            {
                CanReadProperty("ToMiles", true);
                return _toMiles; 
            }
            set { _toMiles = value; }
        }

        private decimal _fromHours = 0;
        public decimal FromHours
        {
            get 
            {
                CanReadProperty("FromHours", true);
                return _fromHours; 
            }
            set { _fromHours = value; }
        }

        private decimal _toHours = 0;
        public decimal ToHours
        {
            get 
            {
                CanReadProperty("ToHours", true);
                return _toHours; 
            }
            set { _toHours = value; }
        }

        
        /// <summary>
        /// Counts the calendar days, both ends included, in which this row's FromDate..ToDate
        /// period overlaps the lease or rental window from LeaseRentalAddDate to
        /// LeaseRentalRemoveDate. An unset remove date (DateTime.MinValue) means the unit has not
        /// been removed, so only the add date limits the window. An unset add date is also MinValue
        /// and never moves the start. Each property read goes through CanReadProperty.
        /// </summary>
        public int Days
        {
            get
            {
                // The window opens after the period ends, so there is no overlap.
                if (LeaseRentalAddDate > this.ToDate)
                    return 0;

                // The window closed before the period starts, so there is no overlap; the MinValue
                // test keeps an unset remove date from counting as a removal long ago.
                if (LeaseRentalRemoveDate < this.FromDate && LeaseRentalRemoveDate != DateTime.MinValue)
                    return 0;

                DateTime end = this.ToDate;
                DateTime begin = this.FromDate;

                // Clip the start to the later of FromDate and the add date.
                if (LeaseRentalAddDate > this.FromDate)
                    begin = LeaseRentalAddDate;

                // Clip the end to the earlier of ToDate and a set remove date.
                if (LeaseRentalRemoveDate < this.ToDate && LeaseRentalRemoveDate != DateTime.MinValue)
                    end = LeaseRentalRemoveDate;
                
                // TimeSpan.Days counts whole days, and the +1 makes both ends inclusive. For
                // example, a period from the 1st to the 31st with an add date on the 10th and a
                // remove date on the 20th gives begin 10th and end 20th, 10 days apart, so 11.
                // With neither date set it gives 30 + 1 = 31. Time-of-day parts are not stripped,
                // so a partial day is truncated by TimeSpan.Days.
                return ((end) - (begin )).Days + 1;
            }
        }
 
        /// <summary>
        /// Memo for override rows; callers can only read it, and it is filled from the database,
        /// another item or the editable object.
        /// </summary>
        private string _overrideMemo = string.Empty;
        
        private string _lastModifiedBy = string.Empty;
        
        /// <summary>
        /// Starts as today so a new item shows a modification date before any fetch; FetchObject
        /// and the copy paths overwrite it.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        
        /// <summary>
        /// Defaults to eAvailable for items built with the parameterless constructor; FetchObject
        /// overwrites it from the WholegoodStatus column.
        /// </summary>
        private WholegoodMileage.eWholegoodStatus _wholegoodStatus = WholegoodMileage.eWholegoodStatus.eAvailable; 
        
        /// <summary>
        /// Guid.Empty means no override link; OverrideExists tests for exactly that value, and
        /// FilterOnlyGuidOverrides matches rows on it.
        /// </summary>
        private Guid _overrideLink = Guid.Empty;
        
        /// <summary>
        /// Sales and rental statuses both start as eNA, which WholegoodSalesStatusString shows as
        /// N/A.
        /// </summary>
        private Wholegood.eSalesStatus _wholegoodSalesStatus = Wholegood.eSalesStatus.eNA;
        public Wholegood.eSalesStatus WholegoodSalesStatus
        {
            get { return _wholegoodSalesStatus; }
            set { _wholegoodSalesStatus = value; }
        }
        
        private Wholegood.eRentalStatus _wholegoodRentalStatus = Wholegood.eRentalStatus.eNA;
        public Wholegood.eRentalStatus WholegoodRentalStatus
        {
            get { return _wholegoodRentalStatus; }
            set { _wholegoodRentalStatus = value; }
        }

        /// <summary>
        /// Combines rental and sales status into one display label, with rental status taking
        /// precedence. For example, rental eReserved with sales eSold gives Rental Reserved, while
        /// rental eNA with sales eSold gives Sold. Any rental value not listed, including an
        /// out-of-range integer cast from the database, gives N/A without looking at the sales
        /// status.
        /// </summary>
        public string WholegoodSalesStatusString
        {
            get
            {
                switch(WholegoodRentalStatus) //first need to look for rental status items that affect sales
                {
                    case Wholegood.eRentalStatus.eAFR:
                        return "AFR";
                    case Wholegood.eRentalStatus.eOnContract:
                        return "Rental Contract";
                    case Wholegood.eRentalStatus.eReserved:
                        return "Rental Reserved";
                    // Only when the rental status is eNA does the sales status decide the label;
                    // sales values not listed also fall back to N/A.
                    case Wholegood.eRentalStatus.eNA: //if not return the sales status
                        switch(WholegoodSalesStatus)
                        {
                            case Wholegood.eSalesStatus.eAFS:
                                return "AFS";
                            case Wholegood.eSalesStatus.eEstimate:
                                return "Estimate";
                            case Wholegood.eSalesStatus.eLease:
                                return "Lease Contract";
                            case Wholegood.eSalesStatus.eNA:
                                return "N/A";
                            case Wholegood.eSalesStatus.eSalesOrder:
                                return "Sales Order";
                            case Wholegood.eSalesStatus.eSold:
                                return "Sold";
                            default:
                                return "N/A";
                        }
                    default:
                        return "N/A";
                }
            }
        }
        
        /// <summary>
        /// Conflict, the two overlap flags and the running and previous totals are not read from
        /// the database or copied by any constructor or update method here. They start at false or
        /// 0 and change only through their setters; FilterMasters reads Conflict.
        /// </summary>
        private bool _conflict;
        public bool Conflict
        {
            get { return _conflict; }
            set { _conflict = value; }
        }
       
        
        private bool _fromDateOverlap;
        public bool FromDateOverlap
        {
            get { return _fromDateOverlap; }
            set { _fromDateOverlap = value; }
        }
        
        private bool _toDateOverlap;
        public bool ToDateOverlap
        {
            get { return _toDateOverlap; }
            set { _toDateOverlap = value; }
        }

        private decimal _runningMiles;
        public decimal RunningMiles
        {
            get { return _runningMiles; }
            set { _runningMiles = value; }
        }

        private decimal _runningHours;
        public decimal RunningHours
        {
            get { return _runningHours; }
            set { _runningHours = value; }
        }

        private decimal _previousMiles;
        public decimal PreviousMiles
        {
            get { return _previousMiles; }
            set { _previousMiles = value; }
        }

        private decimal _previousHours;
        public decimal PreviousHours
        {
            get { return _previousHours; }
            set { _previousHours = value; }
        }

        
        /// <summary>
        /// The getter skips CanReadProperty, unlike OverrideExists, which reads the same field with
        /// the check.
        /// </summary>
        public Guid OverrideLink
        {
            get 
            {
                return _overrideLink; 
            }
            set { _overrideLink = value; }
        }
        
        /// <summary>
        /// Marks the row an override group is built from; FilterOnlyGuidOverrides excludes rows
        /// with this flag set.
        /// </summary>
        private bool _isOverrideSource;
        public bool IsOverrideSource
        {
            get { return _isOverrideSource; }
            set { _isOverrideSource = value;}
        }

        /// <summary>
        /// When true, DocumentType reports Override whatever _documentType holds.
        /// </summary>
        private bool _isOverride;
        public bool IsOverride
        {
            get { return _isOverride; }
            set { _isOverride = value; }
        }


        /// <summary>
        /// Date the unit joined the lease or rental. EmptyIsMin is true, so an unset value reads as
        /// DateTime.MinValue, which Days and LeaseRentalAddDateString treat as not set.
        /// </summary>
        private SmartDate _leaseRentalAddDate = new SmartDate(true);
        public DateTime LeaseRentalAddDate
        {
            get
            {
                CanReadProperty("LeaseRentalAddDate", true);
                return _leaseRentalAddDate.Date;
            }
            set { _leaseRentalAddDate.Date = value; }
        }

        /// <summary>
        /// Unlike FromDateString this getter calls no CanReadProperty and tests the date itself: it
        /// returns an empty string when the date is DateTime.MinValue and SmartDate's text
        /// otherwise.
        /// </summary>
        public string LeaseRentalAddDateString
        {
            get
            {
                if (_leaseRentalAddDate.Date != DateTime.MinValue)
                    return _leaseRentalAddDate.Text;
                else
                    return string.Empty;

            }
        }

        /// <summary>
        /// Date the unit left the lease or rental; DateTime.MinValue here means still active, which
        /// Days relies on.
        /// </summary>
        private SmartDate _leaseRentalRemoveDate = new SmartDate(true);
        public DateTime LeaseRentalRemoveDate
        {
            get
            {
                CanReadProperty("LeaseRentalRemoveDate", true);
                return _leaseRentalRemoveDate.Date;
            }
            set { _leaseRentalRemoveDate.Date = value; }
        }

        /// <summary>
        /// Same rule as LeaseRentalAddDateString: MinValue shows as an empty string.
        /// </summary>
        public string LeaseRentalRemoveDateString
        {
            get
            {
                if (_leaseRentalRemoveDate.Date != DateTime.MinValue)
                    return _leaseRentalRemoveDate.Text;
                else
                    return string.Empty;

            }
        }

        /// <summary>
        /// StockNumber through WholegoodYear have getters only. Their fields are filled by
        /// FetchObject, the copy constructor, InitializeFromEditable and UpdateForDaily, and
        /// UpdateFromEditable leaves them unchanged.
        /// </summary>
        private string _stockNumber = string.Empty;
        public string StockNumber
        {
            get
            {
                CanReadProperty("StockNumber", true);
                return _stockNumber;
            }
        }

        private string _serialNumber = string.Empty;
        public string SerialNumber
        {
            get 
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
        }

        private string _description = string.Empty;
        public string Description
        {
            get 
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        private string _locationName = string.Empty;
        public string LocationName
        {
            get 
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
        }

        private string _wholegoodCategory = string.Empty;
        public string WholegoodCategory
        {
            get 
            {
                CanReadProperty("WholegoodCategory", true);
                return _wholegoodCategory; 
            }
        }

        private string _wholegoodGroup = string.Empty;
        public string WholegoodGroup
        {
            get 
            {
                CanReadProperty("WholegoodGroup", true);
                return _wholegoodGroup; 
            }
        }

        private string _wholegoodClass = string.Empty;
        public string WholegoodClass
        {
            get 
            {
                CanReadProperty("WholegoodClass", true);
                return _wholegoodClass; 
            }
        }

        private string _wholegoodMake = string.Empty;
        public string WholegoodMake
        {
            get 
            {
                CanReadProperty("WholegoodMake", true);
                return _wholegoodMake; 
            }
        }

        private string _wholegoodModel = string.Empty;
        public string WholegoodModel
        {
            get 
            {
                CanReadProperty("WholegoodModel", true);
                return _wholegoodModel; 
            }
        }

        private string _wholegoodYear = string.Empty;
        public string WholegoodYear
        {
            get 
            {
                CanReadProperty("WholegoodYear", true);
                return _wholegoodYear; 
            }
        }

        /// <summary>
        /// Maps the stored mileage status to a display label; for example, eOOS gives Out Of
        /// Service.
        /// </summary>
        public string WholegoodStatusString
        {
            get
            {
                switch (_wholegoodStatus)
                {
                    case WholegoodMileage.eWholegoodStatus.eUnknown:
                        return "Unknown";
                    case WholegoodMileage.eWholegoodStatus.eAvailable:
                        return "Available";
                    case WholegoodMileage.eWholegoodStatus.eOOS:
                        return "Out Of Service";
                    case WholegoodMileage.eWholegoodStatus.eLeased:
                        return "Leased";
                    case WholegoodMileage.eWholegoodStatus.eRented:
                        return "Rented";
                    case WholegoodMileage.eWholegoodStatus.eTransfer:
                        return "Transfer";
                    case WholegoodMileage.eWholegoodStatus.eGPSMileage:
                        return "GPS Mileage";
                    // Values not listed, such as an integer from the WholegoodStatus column with
                    // no matching enum member, give an empty string here, whereas
                    // WholegoodSalesStatusString falls back to N/A.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Date of the source document, read-only to callers; it starts as today until fetched or
        /// copied.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        public DateTime DocumentDate
        {
            get 
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date; 
            }
        }


        private int _documentNumber;
        public int DocumentNumber
        {
            get 
            {
                CanReadProperty("DocumentNumber", true);
                return _documentNumber; 
            }
            set { _documentNumber = value; }
        }
        
        /// <summary>
        /// The setter stores the raw type, but reads return Override for override rows, so the
        /// stored value is only visible while IsOverride is false.
        /// </summary>
        private string _documentType = string.Empty;
        public string DocumentType
        {
            get 
            {
                CanReadProperty("DocumentType", true);
                if (IsOverride)
                    return "Override"; 

                return _documentType; 
            }
            set { _documentType = value;}
        }

        /// <summary>
        /// True when the row belongs to any override group, that is, when its link is not
        /// Guid.Empty.
        /// </summary>
        public bool OverrideExists
        {
            get
            {
                CanReadProperty("OverrideExists", true);
                return (_overrideLink != Guid.Empty);
            }
        }

        private bool _includedInRentalFleet;
        public bool IncludedInRentalFleet
        {
            get 
            {
                CanReadProperty("IncludedInRentalFleet", true);
                return _includedInRentalFleet; 
            }
        }
        

        private SmartDate _addedToFleet = new SmartDate(false);
        public DateTime AddedToFleet
        {
            get 
            {
                CanReadProperty("AddedToFleet", true);
                return _addedToFleet.Date; 
            }
        }

        private SmartDate _removedFromFleet = new SmartDate(true);
        public DateTime RemovedFromFleet
        {
            get 
            {
                CanReadProperty("RemovedFromFleet", true);
                return _removedFromFleet.Date; 
            }
        }

        private int _contractNumber;
        public int ContractNumber
        {
            get 
            {
                CanReadProperty("ContractNumber", true);
                return _contractNumber; 
            }
        }

        private int _invoiceNumber;
        public int InvoiceNumber
        {
            get
            {
                CanReadProperty("InvoiceNumber", true);
                return _invoiceNumber;
            }
        }


        private int _daysRented;
        public int DaysRented
        {
            get 
            {
                CanReadProperty("DaysRented", true);
                return _daysRented; 
            }
        }

        private string _customer = string.Empty;
        public string Customer
        {
            get 
            {
                CanReadProperty("Customer", true);
                return _customer; 
            }
        }

        private string _subFor = string.Empty;

        public string SubFor
        {
            get 
            {
                CanReadProperty("SubFor", true);
                return _subFor; 
            }
        }

        /// <summary>
        /// DataObjectField(true, true) marks Id as the primary key and an identity column for
        /// data-bound designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get 
            {
                CanReadProperty("Id", true);
                return _id; 
            }
        }

        private int _locationId;
        public int LocationId
        {
            get 
            {
                CanReadProperty("LocationId", true);
                return _locationId; 
            }
        }
 
        private int _wholegoodId;
        public int WholegoodId
        {
            get 
            {
                CanReadProperty("WholegoodId", true);
                return _wholegoodId; 
            }
        }

        private int _documentId;
        public int DocumentId
        {
            get 
            {
                CanReadProperty("DocumentId", true);
                return _documentId; 
            }
            set { _documentId = value; }
        }

        public string OverrideMemo
        {
            get 
            {
                CanReadProperty("OverrideMemo", true);
                return _overrideMemo; 
            }
        }

        public string LastModifiedBy
        {
            get 
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy; 
            }
        }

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
        }

        /// <summary>
        /// The setter only assigns the field; the value drives WholegoodStatusString.
        /// </summary>
        public WholegoodMileage.eWholegoodStatus WholegoodStatus
        {
            get 
            {
                CanReadProperty("WholegoodStatus", true);
                return _wholegoodStatus; 
            }
            set
            {
                _wholegoodStatus = value;
            }
        }
        
        // used to track the state of the object
        protected override object GetIdValue()
        {
            // Returns the database ID; items made by the copy constructor or the parameterless
            // constructor all report 0 here.
            return _id;
        }

        /// <summary>
        /// Registers no rules, so the CanReadProperty checks in the getters get none from this
        /// class.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Internal factory used when reading result sets: each call builds a new item from the
        /// reader's current row through the private constructor. Advancing the reader is left to
        /// the caller, since neither this method nor Fetch calls Read.
        /// </summary>
        internal static WholegoodMileageItem GetWholegoodMileageItem(SafeDataReader dr)
        {
            return new WholegoodMileageItem(dr); 
        }

        #endregion

        #region Constructor

        
        /// <summary>
        /// Leaves every field at its initializer default: empty strings, zeros, Guid.Empty,
        /// eAvailable status, today's DocumentDate and LastModifiedDate, and SmartDates whose
        /// EmptyIsMin flags decide what unset dates read as.
        /// </summary>
        public WholegoodMileageItem()
        { 
        }


        /// <summary>
        /// Builds a copy by reading each source value through its public getter, so a
        /// CanReadProperty denial on the source throws here. Id is not copied and stays 0.
        /// Conflict, the overlap flags, the running and previous totals and the fleet, contract,
        /// rental-day and SubFor fields keep their defaults.
        /// </summary>
        public WholegoodMileageItem(WholegoodMileageItem copy)
        {
            this._description = copy.Description;
            // The date getters return DateTime, which is turned back into a SmartDate on
            // assignment, so only the date value passes and not the source SmartDate's EmptyIsMin
            // flag.
            this._documentDate = copy.DocumentDate;
            this._fromDate = copy.FromDate;
            this._toDate = copy.ToDate;
            this._fromMiles = copy.FromMiles;
            this._toMiles = copy.ToMiles;
            this._fromHours = copy.FromHours;
            this._toHours = copy.ToHours;
            this._overrideLink = copy.OverrideLink;
            this._isOverrideSource = copy.IsOverrideSource;
            this._isOverride = copy.IsOverride;
            this._documentId = copy.DocumentId;
            this._documentNumber = copy.DocumentNumber;
            // DocumentType is read through its getter, so copying an override row stores the
            // literal Override in _documentType rather than the source's stored type.
            this._documentType = copy.DocumentType;
            this._lastModifiedBy = copy.LastModifiedBy;
            this._lastModifiedDate = copy.LastModifiedDate;
            this._locationId = copy.LocationId;
            this._locationName = copy.LocationName;
            this._overrideMemo = copy.OverrideMemo;
            this._serialNumber = copy.SerialNumber;
            this._stockNumber = copy.StockNumber;
            this._wholegoodCategory = copy.WholegoodCategory;
            this._wholegoodClass = copy.WholegoodClass;
            this._wholegoodGroup = copy.WholegoodGroup;
            this._wholegoodId = copy.WholegoodId;
            this._wholegoodMake = copy.WholegoodMake;
            this._wholegoodModel = copy.WholegoodModel;
            this._wholegoodStatus = copy.WholegoodStatus;
            this._wholegoodYear = copy.WholegoodYear;
            this._wholegoodRentalStatus = copy.WholegoodRentalStatus;
            this._wholegoodSalesStatus = copy.WholegoodSalesStatus;
            this._invoiceNumber = copy.InvoiceNumber;
            this._leaseRentalAddDate = copy.LeaseRentalAddDate;
            this._leaseRentalRemoveDate = copy.LeaseRentalRemoveDate;
            this._customer = copy.Customer;
            this._userDefined1 = copy.UserDefined1;
            this._userDefined2 = copy.UserDefined2;
            this._userDefined3 = copy.UserDefined3;
            this._userDefined4 = copy.UserDefined4;
            this._userDefined5 = copy.UserDefined5;
            this._userDefined6 = copy.UserDefined6;
            this._userDefined7 = copy.UserDefined7;
            this._userDefined8 = copy.UserDefined8;
            this._userDefined9 = copy.UserDefined9;
            this._userDefined10 = copy.UserDefined10;
            this._userDefined11 = copy.UserDefined11;
            this._userDefined12 = copy.UserDefined12;
            this._userDefined13 = copy.UserDefined13;
            this._userDefined14 = copy.UserDefined14;
            this._userDefined15 = copy.UserDefined15;
        }


        /// <summary>
        /// Reached only through GetWholegoodMileageItem; loads all columns from the reader's
        /// current row.
        /// </summary>
        private WholegoodMileageItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Fills this item from an editable WholegoodMileage, including Id, so the read-only item
        /// reports the same identity as the editable object it mirrors. The same fields as the copy
        /// constructor are set; Conflict, the overlap flags and the running totals keep their
        /// current values.
        /// </summary>
        public void InitializeFromEditable(WholegoodMileage editable)
        {
            this._id = editable.Id;
            this._description = editable.Description;
            this._documentDate = editable.DocumentDate;
            this._fromDate = editable.FromDate;
            this._toDate = editable.ToDate;
            this._fromMiles = editable.FromMiles;
            this._toMiles = editable.ToMiles;
            this._fromHours = editable.FromHours;
            this._toHours = editable.ToHours;
            this._overrideLink = editable.OverrideLink;
            this._isOverrideSource = editable.IsOverrideSource;
            this._isOverride = editable.IsOverride;
            this._documentId = editable.DocumentId;
            this._documentNumber = editable.DocumentNumber;
            this._documentType = editable.DocumentType;
            this._lastModifiedBy = editable.LastModifiedBy;
            this._lastModifiedDate = editable.LastModifiedDate;
            this._locationId = editable.LocationId;
            this._locationName = editable.LocationName;
            this._overrideMemo = editable.OverrideMemo;
            this._serialNumber = editable.SerialNumber;
            this._stockNumber = editable.StockNumber;
            this._wholegoodCategory = editable.WholegoodCategory;
            this._wholegoodClass = editable.WholegoodClass;
            this._wholegoodGroup = editable.WholegoodGroup;
            this._wholegoodId = editable.WholegoodId;
            this._wholegoodMake = editable.WholegoodMake;
            this._wholegoodModel = editable.WholegoodModel;
            this._wholegoodStatus = editable.WholegoodStatus;
            this._wholegoodYear = editable.WholegoodYear;
            this._wholegoodRentalStatus = editable.WholegoodRentalStatus;
            this._wholegoodSalesStatus = editable.WholegoodSalesStatus;
            this._invoiceNumber = editable.InvoiceNumber;
            this._leaseRentalAddDate = editable.LeaseRentalAddDate;
            this._leaseRentalRemoveDate = editable.LeaseRentalRemoveDate;
            this._customer = editable.Customer;
            this._userDefined1 = editable.UserDefined1;
            this._userDefined2 = editable.UserDefined2;
            this._userDefined3 = editable.UserDefined3;
            this._userDefined4 = editable.UserDefined4;
            this._userDefined5 = editable.UserDefined5;
            this._userDefined6 = editable.UserDefined6;
            this._userDefined7 = editable.UserDefined7;
            this._userDefined8 = editable.UserDefined8;
            this._userDefined9 = editable.UserDefined9;
            this._userDefined10 = editable.UserDefined10;
            this._userDefined11 = editable.UserDefined11;
            this._userDefined12 = editable.UserDefined12;
            this._userDefined13 = editable.UserDefined13;
            this._userDefined14 = editable.UserDefined14;
            this._userDefined15 = editable.UserDefined15;
        }

        /// <summary>
        /// Refreshes only the values an edit can change: modification info, period dates, miles,
        /// hours, override memo and link flags, invoice number, lease or rental dates and status.
        /// Identity, document details, location, wholegood descriptors, customer, sales and rental
        /// status and the user-defined fields keep their current values, so call it on an item
        /// already filled by Fetch or InitializeFromEditable.
        /// </summary>
        public void UpdateFromEditable(WholegoodMileage editable)
        {
            this._lastModifiedBy = editable.LastModifiedBy;
            this._lastModifiedDate = editable.LastModifiedDate;
            this._fromDate = editable.FromDate;
            this._toDate = editable.ToDate;
            this._fromMiles = editable.FromMiles;
            this._toMiles = editable.ToMiles;
            this._fromHours = editable.FromHours;
            this._toHours = editable.ToHours;
            this._overrideMemo = editable.OverrideMemo;
            this._overrideLink = editable.OverrideLink;
            this._isOverrideSource = editable.IsOverrideSource;
            this._isOverride = editable.IsOverride;
            this._invoiceNumber = editable.InvoiceNumber;
            this._leaseRentalAddDate = editable.LeaseRentalAddDate;
            this._leaseRentalRemoveDate = editable.LeaseRentalRemoveDate;
            this._wholegoodStatus = editable.WholegoodStatus;
        }

        /// <summary>
        /// Overwrites this item in place with another item's values, using the same field list as
        /// the copy constructor. This item keeps its own Id and its Conflict, overlap and
        /// running-total values, and as in the copy constructor DocumentType is copied through its
        /// getter.
        /// </summary>
        public void UpdateForDaily(WholegoodMileageItem copy)
        {
            this._description = copy.Description;
            this._documentDate = copy.DocumentDate;
            this._fromDate = copy.FromDate;
            this._toDate = copy.ToDate;
            this._fromMiles = copy.FromMiles;
            this._toMiles = copy.ToMiles;
            this._fromHours = copy.FromHours;
            this._toHours = copy.ToHours;
            this._overrideLink = copy.OverrideLink;
            this._isOverrideSource = copy.IsOverrideSource;
            this._isOverride = copy.IsOverride;
            this._documentId = copy.DocumentId;
            this._documentNumber = copy.DocumentNumber;
            this._documentType = copy.DocumentType;
            this._lastModifiedBy = copy.LastModifiedBy;
            this._lastModifiedDate = copy.LastModifiedDate;
            this._locationId = copy.LocationId;
            this._locationName = copy.LocationName;
            this._overrideMemo = copy.OverrideMemo;
            this._serialNumber = copy.SerialNumber;
            this._stockNumber = copy.StockNumber;
            this._wholegoodCategory = copy.WholegoodCategory;
            this._wholegoodClass = copy.WholegoodClass;
            this._wholegoodGroup = copy.WholegoodGroup;
            this._wholegoodId = copy.WholegoodId;
            this._wholegoodMake = copy.WholegoodMake;
            this._wholegoodModel = copy.WholegoodModel;
            this._wholegoodStatus = copy.WholegoodStatus;
            this._wholegoodYear = copy.WholegoodYear;
            this._wholegoodRentalStatus = copy.WholegoodRentalStatus;
            this._wholegoodSalesStatus = copy.WholegoodSalesStatus;
            this._invoiceNumber = copy.InvoiceNumber;
            this._leaseRentalAddDate = copy.LeaseRentalAddDate;
            this._leaseRentalRemoveDate = copy.LeaseRentalRemoveDate;
            this._customer = copy.Customer;
            this._userDefined1 = copy.UserDefined1;
            this._userDefined2 = copy.UserDefined2;
            this._userDefined3 = copy.UserDefined3;
            this._userDefined4 = copy.UserDefined4;
            this._userDefined5 = copy.UserDefined5;
            this._userDefined6 = copy.UserDefined6;
            this._userDefined7 = copy.UserDefined7;
            this._userDefined8 = copy.UserDefined8;
            this._userDefined9 = copy.UserDefined9;
            this._userDefined10 = copy.UserDefined10;
            this._userDefined11 = copy.UserDefined11;
            this._userDefined12 = copy.UserDefined12;
            this._userDefined13 = copy.UserDefined13;
            this._userDefined14 = copy.UserDefined14;
            this._userDefined15 = copy.UserDefined15;
        }
        
        
        /// <summary>
        /// Loads a WholegoodMileageItem object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Runs after FetchObject; its body is empty, so the reader's current row is the only
            // data this item consumes.
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads every column by name from the current row. A column name absent from the result
        /// set throws from the reader, while SafeDataReader turns database nulls into empty
        /// strings, zeros, false and Guid.Empty instead of throwing.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            this._id = dr.GetInt32("ID");
            this._locationId = dr.GetInt32("Location_ID");
            this._wholegoodId = dr.GetInt32("Wholegood_ID");
            this._documentId = dr.GetInt32("Document_ID");
            // Passing the field's own EmptyIsMin keeps the flag chosen at its initializer, so a
            // null FromDate reads as DateTime.MinValue while a null ToDate on the next line reads
            // as DateTime.MaxValue.
            this._fromDate = dr.GetSmartDate("FromDate", _fromDate.EmptyIsMin);
            this._toDate = dr.GetSmartDate("ToDate", _toDate.EmptyIsMin);
            this._fromMiles = dr.GetDecimal("FromMiles");
            this._toMiles = dr.GetDecimal("ToMiles");
            this._fromHours = dr.GetDecimal("FromHours");
            this._toHours = dr.GetDecimal("ToHours");
            this._overrideMemo = dr.GetString("OverrideMemo");
            this._lastModifiedBy = dr.GetString("Last_Modified_By");
            this._lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Integer columns are cast to enums with no range check; a value with no matching
            // member still loads and falls to the default branch of the status-string switches.
            this._wholegoodStatus = (WholegoodMileage.eWholegoodStatus)dr.GetInt32("WholegoodStatus");
            // A null OverrideLink reads as Guid.Empty, which OverrideExists treats as no override.
            this._overrideLink = dr.GetGuid("OverrideLink");
            this._isOverrideSource = dr.GetBoolean("IsOverrideSource");
            this._isOverride = dr.GetBoolean("IsOverride");
            this._stockNumber = dr.GetString("StockNumber");
            this._serialNumber = dr.GetString("SerialNumber");
            this._description = dr.GetString("Description");
            this._locationName = dr.GetString("LocationName");
            this._wholegoodCategory = dr.GetString("WholegoodCategory");
            this._wholegoodGroup = dr.GetString("WholegoodGroup");
            this._wholegoodClass = dr.GetString("WholegoodClass");
            this._wholegoodMake = dr.GetString("WholegoodMake");
            this._wholegoodModel = dr.GetString("WholegoodModel");
            this._wholegoodYear = dr.GetString("WholegoodYear");
            this._documentDate = dr.GetSmartDate("DocumentDate", this._documentDate.EmptyIsMin);
            this._documentNumber = dr.GetInt32("DocumentNumber");
            this._documentType = dr.GetString("DocumentType");
            this._customer = dr.GetString("Customer");
            this._wholegoodSalesStatus = (Wholegood.eSalesStatus)dr.GetInt32("WholegoodSalesStatus");
            this._wholegoodRentalStatus = (Wholegood.eRentalStatus)dr.GetInt32("WholegoodRentalStatus");
            this._invoiceNumber = dr.GetInt32("InvoiceNumber");
            // These two use the overload without an EmptyIsMin argument, unlike the other date
            // columns, so the flag comes from the reader's default rather than from the field
            // initializer.
            this._leaseRentalAddDate = dr.GetSmartDate("LeaseRentalAddDate");
            this._leaseRentalRemoveDate = dr.GetSmartDate("LeaseRentalRemoveDate");
            this._userDefined1 = dr.GetString("UserDefined1");
            this._userDefined2 = dr.GetString("UserDefined2");
            this._userDefined3 = dr.GetString("UserDefined3");
            this._userDefined4 = dr.GetString("UserDefined4");
            this._userDefined5 = dr.GetString("UserDefined5");
            this._userDefined6 = dr.GetString("UserDefined6");
            this._userDefined7 = dr.GetString("UserDefined7");
            this._userDefined8 = dr.GetString("UserDefined8");
            this._userDefined9 = dr.GetString("UserDefined9");
            this._userDefined10 = dr.GetString("UserDefined10");
            this._userDefined11 = dr.GetSmartDate("UserDefined11", _userDefined11.EmptyIsMin);
            this._userDefined12 = dr.GetSmartDate("UserDefined12", _userDefined12.EmptyIsMin);
            this._userDefined13 = dr.GetDecimal("UserDefined13");
            this._userDefined14 = dr.GetDecimal("UserDefined14");
            this._userDefined15 = dr.GetDecimal("UserDefined15");
        }
                
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
