/*
 * Models one mileage and hours record for a wholegood over a date range as a CSLA editable
 * business object, with override grouping by Guid and extra read-only descriptive data about the
 * unit, document and customer. There are two persistence paths. As a root, the static factories
 * and Save go through the CSLA data portal to the DataPortal_* methods, each of which opens its
 * own connection and calls the shared Execute* helpers. As a child, a parent builds it with
 * NewWholegoodMileageChild or the reader overload of GetWholegoodMileage, then calls the internal
 * Insert, Update and DeleteSelf with its own open connection. Only the properties that call
 * PropertyHasChanged mark the object dirty, and only the fields listed in AddInsertParameters and
 * AddUpdateParameters are written back. The descriptive and UserDefined fields are loaded and
 * copied but never saved by this class.
 */
using Csla;
using Csla.Data;
using Csla.Validation;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the data portal can move the whole object, including its private fields,
    /// between client and server.
    /// </summary>
    [Serializable]
    public class WholegoodMileage : BusinessBase<WholegoodMileage>
    {
        #region Variables
        private int _id;
        private int _locationId;
        private int _wholegoodId;
        /// <summary>
        /// A value of 0 means no document, and the parameter builders send it as DBNull.
        /// </summary>
        private int _documentId;

        /// <summary>
        /// Starts as today's date. FetchObject reuses this instance's EmptyIsMin flag when it reads
        /// the stored value, so the empty-date convention survives a load.
        /// </summary>
        private SmartDate _fromDate = new SmartDate(DateTime.Today);

        private SmartDate _toDate = new SmartDate(DateTime.Today);

        /// <summary>
        /// The four miles and hours readings share one rule: 0 is written as DBNull. SafeDataReader
        /// reads a null back as 0, so a stored null and a reading of 0 look the same once loaded.
        /// </summary>
        private decimal _fromMiles;

        private decimal _toMiles;

        private decimal _fromHours;

        private decimal _toHours;

        /// <summary>
        /// An empty memo is written as DBNull. The setter turns null into empty, so Length is
        /// always safe to read.
        /// </summary>
        private string _overrideMemo = string.Empty;

        /// <summary>
        /// Defaults to the current CSLA user's identity name when the object is constructed. The
        /// max-length rule in AddCommonRules limits it to 50 characters.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        /// <summary>
        /// Only the text property LastModifiedDateString can change this. LastModifiedDate has a
        /// getter only.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        /// <summary>
        /// A new record starts as available, so it saves status 1 rather than the DBNull used for
        /// eUnknown (0).
        /// </summary>
        private WholegoodMileage.eWholegoodStatus _wholegoodStatus = eWholegoodStatus.eAvailable;

        private int _customerId;
        /// <summary>
        /// Each new instance gets a fresh Guid, so OverrideExists is true for it from the start.
        /// FetchObject replaces the Guid with the stored one.
        /// </summary>
        private Guid _overrideLink = Guid.NewGuid();

        /// <summary>
        /// The two override flags are written as DBNull when false, and they read back as false.
        /// </summary>
        private bool _isOverrideSource;

        private bool _isOverride;

        private bool _overrideExists;

        /// <summary>
        /// Defaults to "N/A". Only an empty string is turned into DBNull when saving.
        /// </summary>
        private string _documentType = "N/A";
        private int _invoiceNumber;
        private int _documentNumber;
        private int _contractNumber;
        private int _daysRented;

        /// <summary>
        /// Filter predicate with the (item, filterValue) shape used by filtered lists. It keeps
        /// records whose OverrideLink equals the given Guid and that are not the override source.
        /// Example: given three records sharing one Guid, one of them marked IsOverrideSource, it
        /// returns true for the other two. Both arguments are cast directly, so a
        /// non-WholegoodMileage item throws InvalidCastException, and so does a filter value that
        /// is not a Guid.
        /// </summary>
        public static bool FilterOnlyGuidOverrides(object item, object filtervalue)
        {
            if (((WholegoodMileage)item).OverrideLink == (Guid)filtervalue && ((WholegoodMileage)item).IsOverrideSource == false)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// These integer values are stored as-is in the WholegoodStatus column and cast back in
        /// FetchObject, so renumbering them would change the meaning of existing rows. eUnknown (0)
        /// is saved as DBNull.
        /// </summary>
        public enum eWholegoodStatus
        {
            eUnknown = 0,

            eAvailable = 1,

            eOOS = 2,
            eRented = 3,

            eLeased = 4,

            eTransfer = 5,

            eGPSMileage = 6
        }

        #endregion
        #region Properties
        /// <summary>
        /// Marks Id as the primary key and as an identity for data-binding tools. It is read-only
        /// here because only the database assigns it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {

            get
            {
                // With throwOnFalse true, CanReadProperty throws instead of returning false when
                // the user may not read the property. Every guarded getter in this class follows
                // this pattern.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public int LocationId
        {

            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                // The setters follow one pattern: check write access, skip the work when the value
                // is unchanged, then assign and call PropertyHasChanged. That call marks the
                // object dirty, re-runs the rules for the property and raises change notification,
                // which is what makes Save and the child Update write the row.
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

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

        public int DocumentId
        {
            get
            {
                CanReadProperty("DocumentId", true);
                return _documentId;
            }
            set
            { 
                CanWriteProperty("DocumentId", true);
                if (!_documentId.Equals(value))
                {
                    _documentId = value;
                    PropertyHasChanged("DocumentId");
                }
            }
        }

        /// <summary>
        /// Shares _fromDate with FromDateString, so setting either one changes both.
        /// PropertyHasChanged is raised only under the name that was set.
        /// </summary>
        public DateTime FromDate
        {

            get
            {
                CanReadProperty("FromDate", true);
                return _fromDate.Date;
            }
            set
            {
                CanWriteProperty("FromDate", true);
                // SmartDate.Equals compares against the given DateTime, so setting the same date
                // again does not mark the object dirty.
                if (!_fromDate.Equals(value))
                {
                    _fromDate.Date = value;
                    PropertyHasChanged("FromDate");
                }
            }
        }

        /// <summary>
        /// Text view of the same SmartDate. SmartDate parses the text that is assigned, and an
        /// empty string becomes the empty date, which reads as min or max depending on the field's
        /// EmptyIsMin flag.
        /// </summary>
        public string FromDateString
        {

            get
            {
                CanReadProperty("FromDateString", true);
                return _fromDate.Text;

            }
            set
            {
                CanWriteProperty("FromDateString", true);
                // Null is turned into empty before the comparison and assignment, so clearing the
                // text box gives an empty date rather than a null reference error.
                if (value == null)
                    value = string.Empty;
                if (!_fromDate.Equals(value))
                {
                    _fromDate.Text = value;
                    PropertyHasChanged("FromDateString");
                }
            }
        }

        /// <summary>
        /// Pairs with FromDate to give the date range of the reading. The two properties are not
        /// compared against each other anywhere in the class.
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                CanReadProperty("ToDate", true);
                return _toDate.Date;
            }
            set
            { 
                CanWriteProperty("ToDate", true);
                if (!_toDate.Equals(value))
                {
                    _toDate.Date = value;
                    PropertyHasChanged("ToDate");
                }
            }
        }

        /// <summary>
        /// Same text handling as FromDateString, applied to _toDate.
        /// </summary>
        public string ToDateString
        {
            get
            {
                CanReadProperty("ToDateString", true);
                return _toDate.Text;

            }
            set
            {
                CanWriteProperty("ToDateString", true);
                if (value == null)
                    value = string.Empty;
                if (!_toDate.Equals(value))
                {
                    _toDate.Text = value;
                    PropertyHasChanged("ToDateString");
                }
            }
        }

        /// <summary>
        /// The starting odometer reading. A value of 0 is saved as DBNull.
        /// </summary>
        public decimal FromMiles
        {

            get
            {
                CanReadProperty("FromMiles", true);
                return _fromMiles;
            }
            set
            { 
                CanWriteProperty("FromMiles", true);
                if (!_fromMiles.Equals(value))
                {
                    _fromMiles = value;
                    PropertyHasChanged("FromMiles");
                }
            }
        }

        /// <summary>
        /// The ending odometer reading. ToMiles and FromMiles are not checked against each other in
        /// this class.
        /// </summary>
        public decimal ToMiles
        {

            get
            {
                CanReadProperty("ToMiles", true);
                return _toMiles;
            }
            set
            { 
                CanWriteProperty("ToMiles", true);
                if (!_toMiles.Equals(value))
                {
                    _toMiles = value;
                    PropertyHasChanged("ToMiles");
                }
            }
        }

        /// <summary>
        /// Hour-meter reading at the start of the range. It follows the same zero-to-DBNull rule as
        /// the miles readings.
        /// </summary>
        public decimal FromHours
        {

            get
            {
                CanReadProperty("FromHours", true);

                return _fromHours;
            }
            set
            { 
                CanWriteProperty("FromHours", true);
                if (!_fromHours.Equals(value))
                {
                    _fromHours = value;
                    PropertyHasChanged("FromHours");
                }
            }
        }

        /// <summary>
        /// Hour-meter reading at the end of the range.
        /// </summary>
        public decimal ToHours
        {

            get
            {
                CanReadProperty("ToHours", true);
                return _toHours;
            }
            set
            {
                CanWriteProperty("ToHours", true);
                if (!_toHours.Equals(value))
                {
                    _toHours = value;
                    PropertyHasChanged("ToHours");
                }
            }
        }

        /// <summary>
        /// Null is stored as empty so that the Length test in the parameter builders cannot fail.
        /// </summary>
        public string OverrideMemo
        {

            get
            {
                CanReadProperty("OverrideMemo", true);
                return _overrideMemo;
            }
            set
            { 
                CanWriteProperty("OverrideMemo", true);
                if (value == null)
                    value = string.Empty;
                if (!_overrideMemo.Equals(value))
                {
                    _overrideMemo = value;
                    PropertyHasChanged("OverrideMemo");
                }
            }
        }

        /// <summary>
        /// Can be overwritten by callers. A value longer than 50 characters breaks the common rule,
        /// and CSLA then refuses to save the object while it is invalid.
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
        /// Read-only date view. Callers change the value through LastModifiedDateString.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }

        }

        /// <summary>
        /// Setting this text is the only public way to change _lastModifiedDate, and it marks the
        /// object dirty under this property name.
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
        /// Typed status. WholegoodStatusString reads and writes the same field through display
        /// labels.
        /// </summary>
        public eWholegoodStatus WholegoodStatus
        {
            get
            {
                CanReadProperty("WholegoodStatus", true);
                return _wholegoodStatus;
            }
            set
            {
                CanWriteProperty("WholegoodStatus", true);
                if (!_wholegoodStatus.Equals(value))
                {
                    _wholegoodStatus = value;
                    PropertyHasChanged("WholegoodStatus");
                }
            }
        }

        /// <summary>
        /// A value of 0 means no customer and is saved as DBNull. The Customer text property is
        /// separate and is only loaded, never saved.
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
        /// Written on insert and update, with 0 saved as DBNull. InitializeRecordFromItem sets it
        /// through this tracked setter, so copying a different value marks the object dirty.
        /// </summary>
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
        /// Records that share this Guid form one override group, which FilterOnlyGuidOverrides
        /// selects on. Guid.Empty is saved as DBNull, and OverrideExists treats it as "no link".
        /// </summary>
        public Guid OverrideLink
        {
            get
            {
                CanReadProperty("OverrideLink", true);
                return _overrideLink;
            }

            set
            {
                CanWriteProperty("OverrideLink", true);
                if (!_overrideLink.Equals(value))
                {
                    _overrideLink = value;
                    PropertyHasChanged("OverrideLink");
                }
            }
        }

        /// <summary>
        /// Marks the record in an override group that FilterOnlyGuidOverrides leaves out.
        /// </summary>
        public bool IsOverrideSource
        {
            get
            {
                CanReadProperty("IsOverrideSource", true);
                return _isOverrideSource;
            }
            set
            {
                CanWriteProperty("IsOverrideSource", true);
                if (!_isOverrideSource.Equals(value))
                {
                    _isOverrideSource = value;
                    PropertyHasChanged("IsOverrideSource");
                }
            }
        }

        /// <summary>
        /// Persisted flag. False is saved as DBNull.
        /// </summary>
        public bool IsOverride
        {
            get
            {
                CanReadProperty("IsOverride", true);
                return _isOverride;
            }
            set
            {
                CanWriteProperty("IsOverride", true);
                if (!_isOverride.Equals(value))
                {
                    _isOverride = value;
                    PropertyHasChanged("IsOverride");
                }
            }
        }

        /// <summary>
        /// Null is turned into empty, and empty is saved as DBNull.
        /// </summary>
        public string DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }

            set
            {
                CanWriteProperty("DocumentType", true);
                if (value == null)
                    value = string.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity. Every unsaved new instance reports 0
        /// until ExecuteInsert assigns the database id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// The UserDefined1 to UserDefined15 properties are plain pass-throughs. They have no
        /// access check and no dirty marking, and they are missing from both parameter builders, so
        /// they carry loaded or copied values only.
        /// </summary>
        public String UserDefined1
        {
            get { return _userDefined1; }
            set { _userDefined1 = value; }
        }

        public String UserDefined2
        {
            get { return _userDefined2; }
            set { _userDefined2 = value; }
        }

        public String UserDefined3
        {
            get { return _userDefined3; }
            set { _userDefined3 = value; }
        }

        public String UserDefined4
        {
            get { return _userDefined4; }
            set { _userDefined4 = value; }
        }

        public String UserDefined5
        {
            get { return _userDefined5; }
            set { _userDefined5 = value; }
        }

        public String UserDefined6
        {
            get { return _userDefined6; }
            set { _userDefined6 = value; }
        }

        public String UserDefined7
        {
            get { return _userDefined7; }
            set { _userDefined7 = value; }
        }

        public String UserDefined8
        {
            get { return _userDefined8; }
            set { _userDefined8 = value; }
        }

        public String UserDefined9
        {
            get { return _userDefined9; }
            set { _userDefined9 = value; }
        }

        public String UserDefined10
        {
            get { return _userDefined10; }
            set { _userDefined10 = value; }
        }

        /// <summary>
        /// Date view of a SmartDate created with emptyIsMin true, so an empty value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime UserDefined11
        {
            get { return _userDefined11.Date ; }
            set { _userDefined11.Date = value; }
        }

        public DateTime UserDefined12
        {
            get { return _userDefined12.Date; }
            set { _userDefined12.Date = value; }
        }

        /// <summary>
        /// The three decimal UserDefined values are filled only by FetchObject or
        /// InitializeRecordFromItem.
        /// </summary>
        public decimal UserDefined13
        {
            get { return _userDefined13; }
            set { _userDefined13 = value; }
        }

        public decimal UserDefined14
        {
            get { return _userDefined14; }
            set { _userDefined14 = value; }
        }

        public decimal UserDefined15
        {
            get { return _userDefined15; }
            set { _userDefined15 = value; }
        }

        /// <summary>
        /// emptyIsMin true, matching the flag FetchObject passes when it reloads this column.
        /// </summary>
        private SmartDate _userDefined11 = new SmartDate(true);

        private SmartDate _userDefined12 = new SmartDate(true);

        private decimal _userDefined13;

        private decimal _userDefined14;

        private decimal _userDefined15;

        #endregion

        /// <summary>
        /// Rental status takes priority over sales status. Any rental status other than eNA gives a
        /// rental label, and the sales status is looked at only when the rental status is eNA.
        /// Example: rental eReserved with sales eSold gives "Rental Reserved", while rental eNA
        /// with sales eSold gives "Sold". Any value without a matching case ends at "N/A".
        /// </summary>
        public string WholegoodSalesStatusString
        {
            get
            {
                switch (WholegoodRentalStatus)
                {
                    case Wholegood.eRentalStatus.eAFR:
                        {
                            return "AFR";
                        }

                    case Wholegood.eRentalStatus.eOnContract:
                        {
                            return "Rental Contract";
                        }

                    case Wholegood.eRentalStatus.eReserved:
                        {
                            return "Rental Reserved";
                        }

                    case Wholegood.eRentalStatus.eNA:
                        {
                            // Reached only when there is no rental activity. This inner switch
                            // maps each sales status to its label.
                            switch (WholegoodSalesStatus)
                            {
                                case Wholegood.eSalesStatus.eAFS:
                                    {
                                        return "AFS";
                                    }

                                case Wholegood.eSalesStatus.eEstimate:
                                    {
                                        return "Estimate";
                                    }

                                case Wholegood.eSalesStatus.eLease:
                                    {
                                        return "Lease Contract";
                                    }

                                case Wholegood.eSalesStatus.eNA:
                                    {
                                        return "N/A";
                                    }

                                case Wholegood.eSalesStatus.eSalesOrder:
                                    {
                                        return "Sales Order";
                                    }

                                case Wholegood.eSalesStatus.eSold:
                                    {
                                        return "Sold";
                                    }
                            }

                            // A sales status with no matching case leaves the switch here and
                            // falls through to the final "N/A".
                            break;
                        }
                }

                return "N/A";
            }
        }

        /// <summary>
        /// Two-way mapping between _wholegoodStatus and display labels. The getter returns an empty
        /// string for an integer that matches no member, which can come from an unexpected database
        /// value cast in FetchObject.
        /// </summary>
        public string WholegoodStatusString
        {
            get
            {
                // The getter reads the field directly and does not call CanReadProperty.
                switch (_wholegoodStatus)
                {
                    case eWholegoodStatus.eUnknown:
                        {
                            return "Unknown";
                        }

                    case eWholegoodStatus.eAvailable:
                        {
                            return "Available";
                        }

                    case eWholegoodStatus.eOOS:
                        {
                            return "Out Of Service";
                        }

                    case eWholegoodStatus.eLeased:
                        {
                            return "Leased";
                        }

                    case eWholegoodStatus.eRented:
                        {
                            return "Rented";
                        }

                    case eWholegoodStatus.eTransfer:
                        {
                            return "Transfer";
                        }

                    case eWholegoodStatus.eGPSMileage:
                        {
                            return "GPS Mileage";
                        }

                    default:
                        {
                            return string.Empty;
                        }
                }
            }
            set
            {
                // The setter needs an exact, case-sensitive label. An unrecognised string leaves
                // the status unchanged. It writes the field directly, without a write check or
                // PropertyHasChanged, so a change made through this label does not mark the object
                // dirty.
                switch (value)
                {
                    case "Unknown":
                        {
                            _wholegoodStatus = eWholegoodStatus.eUnknown;
                            break;
                        }

                    case "Available":
                        {
                            _wholegoodStatus = eWholegoodStatus.eAvailable;
                            break;
                        }

                    case "Out Of Service":
                        {
                            _wholegoodStatus = eWholegoodStatus.eOOS;
                            break;
                        }

                    case "Leased":
                        {
                            _wholegoodStatus = eWholegoodStatus.eLeased;
                            break;
                        }

                    case "Rented":
                        {
                            _wholegoodStatus = eWholegoodStatus.eRented;
                            break;
                        }

                    case "Transfer":
                        {
                            _wholegoodStatus = eWholegoodStatus.eTransfer;
                            break;
                        }

                    case "GPS Mileage":
                        {
                            _wholegoodStatus = eWholegoodStatus.eGPSMileage;
                            break;
                        }
                }
            }
        }
        #region Custom Rules

        /// <summary>
        /// Computed from the link alone: it is true whenever OverrideLink is not Guid.Empty.
        /// Because of the Guid.NewGuid default, this includes every new object until the link is
        /// cleared.
        /// </summary>
        public bool OverrideExists
        {
            get
            {
                CanReadProperty("OverrideExists", true);
                return _overrideLink != Guid.Empty;
            }
        }
        /// <summary>
        /// Called from AddBusinessRules after AddCommonRules. Rules registered here run together
        /// with the LastModifiedBy length rule.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private bool _includedInRentalFleet;

        /// <summary>
        /// This and the properties that follow up to DocumentNumber are loaded by FetchObject and
        /// have guarded getters. Their setters only assign the field, and none of them is written
        /// back by the insert or update parameters.
        /// </summary>
        public bool IncludedInRentalFleet
        {
            get
            {
                CanReadProperty("IncludedInRentalFleet", true);
                return _includedInRentalFleet;
            }
            set 
            {
                _includedInRentalFleet = value;
            }
        }

        /// <summary>
        /// Copied by InitializeRecordFromItem and loaded in FetchObject without an empty-date flag,
        /// so after a load it uses SmartDate's default convention.
        /// </summary>
        public DateTime LeaseRentalAddDate
        {
            get
            {
                CanReadProperty("LeaseRentalAddDate", true);
                return _leaseRentalAddDate.Date;
            
            }
            set
            {
                _leaseRentalAddDate.Date = value;
            }
        }

        public DateTime LeaseRentalRemoveDate
        {
            get
            {
                CanReadProperty("LeaseRentalRemoveDate", true);
                return _leaseRentalRemoveDate.Date;
            }
            set
            {
                _leaseRentalRemoveDate.Date = value;
            }
        }

        /// <summary>
        /// Backed by a SmartDate created with emptyIsMin false, so a new object with no date reads
        /// as DateTime.MaxValue.
        /// </summary>
        public DateTime AddedToFleet
        {
            get
            {
                CanReadProperty("AddedToFleet", true);
                return _addedToFleet.Date;
            }
            set
            {
                _addedToFleet.Date = value;
            }
        }

        public DateTime RemovedFromFleet
        {
            get
            {
                CanReadProperty("RemovedFromFleet", true);
                return _removedFromFleet.Date;
            }
            set
            {
                _removedFromFleet.Date = value;
            }
        }

        /// <summary>
        /// Loaded only. It has no parameter in either save procedure call.
        /// </summary>
        public int ContractNumber
        {
            get
            {
                CanReadProperty("ContractNumber", true);
                return _contractNumber;
            }
            set
            {
                _contractNumber = value;
            }
        }

        /// <summary>
        /// Loaded only. The count comes from the DaysRented column, not from the date range.
        /// </summary>
        public int DaysRented
        {
            get
            {
                CanReadProperty("DaysRented", true);
                return _daysRented;
            }
            set
            {
               _daysRented = value;
            }
        }


        /// <summary>
        /// Customer display text from the fetch. The persisted link to the customer is CustomerId.
        /// </summary>
        public string Customer
        {
            get
            {
                CanReadProperty("Customer", true);
                return _customer;
            }
            set
            {
                _customer = value;
            }
        }

        /// <summary>
        /// Loaded text, read from the SubFor column.
        /// </summary>
        public string SubFor
        {
            get
            {
                CanReadProperty("SubFor", true);
                return _subFor;
            }
            set
            {
                _subFor = value;
            }
        }
        /// <summary>
        /// Descriptive details of the wholegood follow: stock number, serial, description, location
        /// name, category, group, class, make, model and year. All are strings loaded from the
        /// fetch or copied from a source item, and none is saved by this class.
        /// </summary>
        public string StockNumber
        {
            get
            {
                CanReadProperty("StockNumber", true);
                return _stockNumber;
            }
            set
            {
                _stockNumber = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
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
                _description = value;
            }
        }

        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                _locationName = value;
            }
        }

        public string WholegoodCategory
        {
            get
            {
                CanReadProperty("WholegoodCategory", true);
                return _wholegoodCategory;
            }
            set
            {
                _wholegoodCategory = value;
            }
        }

        public string WholegoodGroup
        {
            get
            {
                CanReadProperty("WholegoodGroup", true);
                return _wholegoodGroup;
            }
            set
            {
                _wholegoodGroup = value;
            }
        }

        public string WholegoodClass
        {
            get
            {
                CanReadProperty("WholegoodClass", true);
                return _wholegoodClass;
            }
            set
            {
                _wholegoodClass = value;
            }
        }

        public string WholegoodMake
        {
            get
            {
                CanReadProperty("WholegoodMake", true);
                return _wholegoodMake;
            }
            set
            {
                _wholegoodMake = value;
            }
        }

        public string WholegoodModel
        {
            get
            {
                CanReadProperty("WholegoodModel", true);
                return _wholegoodModel;
            }
            set
            {
                _wholegoodModel = value;
            }
        }

        /// <summary>
        /// The year is kept as text, exactly as the reader returns it.
        /// </summary>
        public string WholegoodYear
        {
            get
            {
                CanReadProperty("WholegoodYear", true);
                return _wholegoodYear;
            }
            set
            {
                _wholegoodYear = value;
            }
        }

        /// <summary>
        /// Document date, loaded with its own EmptyIsMin flag. FetchObject also passes this field's
        /// flag when it reloads AddedToFleet and RemovedFromFleet.
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
            set
            {
                _documentDate.Date = value;
            }
        }

        /// <summary>
        /// Display number of the document. The persisted link to the document is DocumentId.
        /// </summary>
        public int DocumentNumber
        {
            get
            {
                CanReadProperty("DocumentNumber", true);
                return _documentNumber;
            }
            set
            {
                 _documentNumber = value;
            }
        }
        /// <summary>
        /// The string fields below start as empty rather than null, so their getters never return
        /// null before a fetch.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private string _stockNumber = string.Empty;
        private string _serialNumber = string.Empty;
        private string _description = string.Empty;
        private string _locationName = string.Empty;
        private string _wholegoodCategory = string.Empty;
        private string _wholegoodGroup = string.Empty;
        private string _wholegoodClass = string.Empty;
        private string _wholegoodMake = string.Empty;
        private string _wholegoodModel = string.Empty;
        private string _wholegoodYear = string.Empty;
        private string _customer = string.Empty;
        private string _subFor = string.Empty;
        /// <summary>
        /// emptyIsMin false here, while the other three fleet and lease dates use true. After a
        /// fetch, FetchObject rebuilds this field with _documentDate's flag.
        /// </summary>
        private SmartDate _addedToFleet = new SmartDate(false);

        private SmartDate _removedFromFleet = new SmartDate(true);

        /// <summary>
        /// emptyIsMin true, but FetchObject replaces this field with a SmartDate built without a
        /// flag argument.
        /// </summary>
        private SmartDate _leaseRentalAddDate = new SmartDate(true);

        private SmartDate _leaseRentalRemoveDate = new SmartDate(true);
        private string _userDefined1 = string.Empty;
        private string _userDefined2 = string.Empty;
        private string _userDefined3 = string.Empty;
        private string _userDefined4 = string.Empty;
        private string _userDefined5 = string.Empty;
        private string _userDefined6 = string.Empty;
        private string _userDefined7 = string.Empty;
        private string _userDefined8 = string.Empty;
        private string _userDefined9 = string.Empty;
        private string _userDefined10 = string.Empty;
        /// <summary>
        /// Defaults to eNA, so WholegoodSalesStatusString gives "N/A" until a status is loaded or
        /// set.
        /// </summary>
        private Wholegood.eSalesStatus _wholegoodSalesStatus = Wholegood.eSalesStatus.eNA;

        /// <summary>
        /// No access checks and no dirty marking. The value is only an input to
        /// WholegoodSalesStatusString.
        /// </summary>
        public Wholegood.eSalesStatus WholegoodSalesStatus
        {
            get { return _wholegoodSalesStatus; }
            set { _wholegoodSalesStatus = value; }
        }

        /// <summary>
        /// Starts at the enum's zero value until FetchObject casts the stored integer into it.
        /// </summary>
        private Wholegood.eRentalStatus _wholegoodRentalStatus;

        public Wholegood.eRentalStatus WholegoodRentalStatus
        {
            get { return _wholegoodRentalStatus; }
            set { _wholegoodRentalStatus = value; }
        }
        #endregion 

        #region Construction

        //this is the default constructor
        private WholegoodMileage()
        {
        }

        /// <summary>
        /// Exposes the protected MarkAsChild so that outside code can adopt an object made by
        /// NewWholegoodMileage into a parent collection. CSLA refuses a direct Save on a child, so
        /// the parent's save then drives Insert or Update.
        /// </summary>
        public void PubMarkAsChild()
        {
            this.MarkAsChild();
        }
        #endregion
        
        #region Factory Methods

        /// <summary>
        /// Authorization is checked first, then DataPortal.Create runs DataPortal_Create. Because
        /// that method is RunLocal, no server trip happens, and the caller gets a new root object
        /// with its rules already checked.
        /// </summary>
        public static WholegoodMileage NewWholegoodMileage()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a WholegoodMileage");

            return DataPortal.Create<WholegoodMileage>();
        }

        /// <summary>
        /// Wraps the id in Criteria and goes through the data portal to DataPortal_Fetch. The data
        /// portal marks the loaded object as old, so a later Save runs an update.
        /// </summary>
        public static WholegoodMileage GetWholegoodMileage(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WholegoodMileage");

            return DataPortal.Fetch<WholegoodMileage>(new Criteria(id));
        }


        /// <summary>
        /// Copies identifying, descriptive and UserDefined values from the source item through the
        /// public setters. Only DocumentId, LocationId, WholegoodId and InvoiceNumber are tracked,
        /// so only those can mark this object dirty. Dates, readings, status and override fields
        /// are left unchanged, and a null sourceRecord throws NullReferenceException on the first
        /// line.
        /// </summary>
        public void InitializeRecordFromItem(WholegoodMileageItem sourceRecord)
        {
            this.Description = sourceRecord.Description;
            this.DocumentDate = sourceRecord.DocumentDate;
            this.DocumentId = sourceRecord.DocumentId;
            this.DocumentNumber = sourceRecord.DocumentNumber;
            this.LocationId = sourceRecord.LocationId;
            this.LocationName = sourceRecord.LocationName;
            this.SerialNumber = sourceRecord.SerialNumber;
            this.StockNumber = sourceRecord.StockNumber;
            this.WholegoodCategory = sourceRecord.WholegoodCategory;
            this.WholegoodClass = sourceRecord.WholegoodClass;
            this.WholegoodGroup = sourceRecord.WholegoodGroup;
            this.WholegoodId = sourceRecord.WholegoodId;
            this.WholegoodMake = sourceRecord.WholegoodMake;
            this.WholegoodModel = sourceRecord.WholegoodModel;
            this.WholegoodYear = sourceRecord.WholegoodYear;
            this.InvoiceNumber = sourceRecord.InvoiceNumber;
            this.LeaseRentalAddDate = sourceRecord.LeaseRentalAddDate;
            this.LeaseRentalRemoveDate = sourceRecord.LeaseRentalRemoveDate;

            this.UserDefined1 = sourceRecord.UserDefined1;
            this.UserDefined2 = sourceRecord.UserDefined2;
            this.UserDefined3 = sourceRecord.UserDefined3;
            this.UserDefined4 = sourceRecord.UserDefined4;
            this.UserDefined5 = sourceRecord.UserDefined5;
            this.UserDefined6 = sourceRecord.UserDefined6;
            this.UserDefined7 = sourceRecord.UserDefined7;
            this.UserDefined8 = sourceRecord.UserDefined8;
            this.UserDefined9 = sourceRecord.UserDefined9;
            this.UserDefined10 = sourceRecord.UserDefined10;
            this.UserDefined11 = sourceRecord.UserDefined11;
            this.UserDefined12 = sourceRecord.UserDefined12;
            this.UserDefined13 = sourceRecord.UserDefined13;
            this.UserDefined14 = sourceRecord.UserDefined14;
            this.UserDefined15 = sourceRecord.UserDefined15;

        }


        /// <summary>
        /// Deletes the row immediately by id through DataPortal_Delete, without loading the object
        /// first.
        /// </summary>
        public static void DeleteWholegoodMileage(int id)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a WholegoodMileage");

            DataPortal.Delete(new Criteria(id));
        }


        /// <summary>
        /// The checks run as an else-if chain. A deleted object is tested against the delete right,
        /// a new one against the add right, and any object that passes its first test is still
        /// checked against CanEditObject. base.Save returns the saved instance, which the caller
        /// should use in place of this one.
        /// </summary>
        public override WholegoodMileage Save()
        {
            if (this.IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a WholegoodMileage");
            else if (this.IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a WholegoodMileage");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a WholegoodMileage");

            return base.Save();
        }

        /// <summary>
        /// Child creation without the data portal. It constructs the object directly, evaluates the
        /// rules for the default values, and marks it as a child so that the parent's Insert call
        /// persists it.
        /// </summary>
        internal static WholegoodMileage NewWholegoodMileageChild()
        {
            WholegoodMileage item = new WholegoodMileage();
            item.ValidationRules.CheckRules();
            item.MarkAsChild();
            return item;
        }

        /// <summary>
        /// Child load from a reader that the parent has already moved to the wanted row. The object
        /// is marked as a child before Fetch, and Fetch marks it old.
        /// </summary>
        internal static WholegoodMileage GetWholegoodMileage(SafeDataReader dr)
        {
            WholegoodMileage item = new WholegoodMileage();
            item.MarkAsChild();
            item.Fetch(dr);
            return item;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the client. The only work is checking rules against the field
        /// initializers.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// The TransactionScope attribute means the connection opened inside the method enlists in
        /// the data portal's ambient transaction.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        /// <summary>
        /// The result of dr.Read() is not checked. If the procedure returns no row, the first
        /// column read in FetchObject fails with an exception from the reader. Rules are checked
        /// after the fields are loaded so that they see the stored values.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetWholegoodMileage";
                cmd.Parameters.AddWithValue("@ID", criteria.Id);
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    dr.Read();
                    FetchObject(dr);

                    ValidationRules.CheckRules();

                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Root insert. ExecuteInsert stores the new id in _id before UpdateChildren runs, and the
        /// data portal marks the object old afterwards.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Skips the stored procedure when nothing tracked has changed but still calls
        /// UpdateChildren, so future child data would be saved anyway.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                if (IsDirty)
                    ExecuteUpdate(cn);
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Runs when a root object marked for deletion is saved. It reuses the criteria-based
        /// delete with this object's own id.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_id));
        }

        /// <summary>
        /// Opens its own connection. The child path instead calls ExecuteDelete with the parent's
        /// connection.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// Shared by the root delete and by the child DeleteSelf. It deletes by id only.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "DeleteWholegoodMileage";
                cmd.Parameters.AddWithValue("@ID", criteria.Id);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Child load path. MarkOld is called here because no data portal is involved to do it, and
        /// without it a later child Update would be treated as a new object and skipped.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }


        /// <summary>
        /// Column names must match the result set of the procedure, or the reader throws when it
        /// looks up the name. SafeDataReader turns nulls into 0, an empty string or false, which
        /// matches the DBNull mapping used when saving.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {

            _id = dr.GetInt32("ID");
            _locationId = dr.GetInt32("Location_ID");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _documentId = dr.GetInt32("Document_ID");
            // Passing the field's current EmptyIsMin flag keeps a stored null as the same empty
            // convention the field was created with.
            _fromDate = dr.GetSmartDate("FromDate", _fromDate.EmptyIsMin);
            _toDate = dr.GetSmartDate("ToDate", _toDate.EmptyIsMin);
            _fromMiles = dr.GetDecimal("FromMiles");
            _toMiles = dr.GetDecimal("ToMiles");
            _fromHours = dr.GetDecimal("FromHours");
            _toHours = dr.GetDecimal("ToHours");
            _overrideMemo = dr.GetString("OverrideMemo");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // The integer is cast without a range check. A number outside eWholegoodStatus is
            // kept, and WholegoodStatusString then shows an empty string for it.
            _wholegoodStatus = ((eWholegoodStatus)(dr.GetInt32("WholegoodStatus")));
            _customerId = dr.GetInt32("Customer_ID");
            _overrideLink = dr.GetGuid("OverrideLink");
            _isOverrideSource = dr.GetBoolean("IsOverrideSource");
            _isOverride = dr.GetBoolean("IsOverride");
            _documentType = dr.GetString("DocumentType");
            _stockNumber = dr.GetString("StockNumber");
            _serialNumber = dr.GetString("SerialNumber");
            _description = dr.GetString("Description");
            _locationName = dr.GetString("LocationName");
            _wholegoodCategory = dr.GetString("WholegoodCategory");
            _wholegoodGroup = dr.GetString("WholegoodGroup");
            _wholegoodClass = dr.GetString("WholegoodClass");
            _wholegoodMake = dr.GetString("WholegoodMake");
            _wholegoodModel = dr.GetString("WholegoodModel");
            _wholegoodYear = dr.GetString("WholegoodYear");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentNumber = dr.GetInt32("DocumentNumber");


            // No empty-date flag is passed here, unlike the dates above.
            _leaseRentalAddDate = dr.GetSmartDate("LeaseRentalAddDate");
            _leaseRentalRemoveDate = dr.GetSmartDate("LeaseRentalRemoveDate");
            _customer = dr.GetString("Customer");
            _contractNumber = dr.GetInt32("ContractNumber");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _daysRented = dr.GetInt32("DaysRented");
            _subFor = dr.GetString("SubFor");
            // Both fleet dates use _documentDate's empty convention, not the flags they were
            // created with.
            _addedToFleet = dr.GetSmartDate("AddedToFleet", _documentDate.EmptyIsMin);
            _removedFromFleet = dr.GetSmartDate("RemovedFromFleet", _documentDate.EmptyIsMin);
            _includedInRentalFleet = dr.GetBoolean("IncludedInRentalFleet");
            // Both enums are cast directly from stored integers. They feed only
            // WholegoodSalesStatusString.
            _wholegoodSalesStatus = ((Wholegood.eSalesStatus)(dr.GetInt32("WholegoodSalesStatus")));
            _wholegoodRentalStatus = ((Wholegood.eRentalStatus)(dr.GetInt32("WholegoodRentalStatus")));
            _invoiceNumber = dr.GetInt32("InvoiceNumber");



            // The UserDefined values load here, but the parameter builders never write them back.
            _userDefined1 = dr.GetString("UserDefined1");
            _userDefined2 = dr.GetString("UserDefined2");
            _userDefined3 = dr.GetString("UserDefined3");
            _userDefined4 = dr.GetString("UserDefined4");
            _userDefined5 = dr.GetString("UserDefined5");
            _userDefined6 = dr.GetString("UserDefined6");
            _userDefined7 = dr.GetString("UserDefined7");
            _userDefined8 = dr.GetString("UserDefined8");
            _userDefined9 = dr.GetString("UserDefined9");
            _userDefined10 = dr.GetString("UserDefined10");
            // true keeps the empty-is-min convention of the field initializers.
            _userDefined11 = dr.GetSmartDate("UserDefined11", true);
            _userDefined12 = dr.GetSmartDate("UserDefined12", true);
            _userDefined13 = dr.GetDecimal("UserDefined13");
            _userDefined14 = dr.GetDecimal("UserDefined14");
            _userDefined15 = dr.GetDecimal("UserDefined15");



        }

        /// <summary>
        /// Placeholder called after rules in both load paths. The object has no child collections
        /// for it to load.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Called by the parent with its open connection. An untouched new child is not dirty and
        /// is skipped, and MarkOld afterwards makes the next save go through Update.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "AddWholegoodMileage";
                AddInsertParameters(cmd);
                cmd.ExecuteNonQuery();
                _id = (int)cmd.Parameters["@NewID"].Value;
            }
        }

        /// <summary>
        /// Nearly every optional value maps its empty form to DBNull: 0 for numbers and enums,
        /// empty strings, false flags and Guid.Empty. Example: FromMiles 0 is sent as DBNull, while
        /// FromMiles 1250.5 is sent as 1250.5. Location and wholegood ids are always sent as they
        /// are. This list must stay in step with AddUpdateParameters.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {

            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            if (_documentId != 0)
            {
                cm.Parameters.AddWithValue("@Document_ID", _documentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_ID", DBNull.Value);
            }
            // SmartDate.DBValue gives DBNull for an empty date and the DateTime otherwise.
            cm.Parameters.AddWithValue("@FromDate", _fromDate.DBValue);
            cm.Parameters.AddWithValue("@ToDate", _toDate.DBValue);
            if (_fromMiles != 0)
            {
                cm.Parameters.AddWithValue("@FromMiles", _fromMiles);
            }
            else
            {
                cm.Parameters.AddWithValue("@FromMiles", DBNull.Value);
            }
            if (_toMiles != 0)
            {
                cm.Parameters.AddWithValue("@ToMiles", _toMiles);
            }
            else
            {
                cm.Parameters.AddWithValue("@ToMiles", DBNull.Value);
            }
            if (_fromHours != 0)
            {
                cm.Parameters.AddWithValue("@FromHours", _fromHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@FromHours", DBNull.Value);
            }
            if (_toHours != 0)
            {
                cm.Parameters.AddWithValue("@ToHours", _toHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@ToHours", DBNull.Value);
            }
            if (_overrideMemo.Length > 0)
            {
                cm.Parameters.AddWithValue("@OverrideMemo", _overrideMemo);
            }
            else
            {
                cm.Parameters.AddWithValue("@OverrideMemo", DBNull.Value);
            }
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // Comparing against 0 matches eUnknown, so an unknown status is stored as null.
            if (_wholegoodStatus != 0)
            {
                cm.Parameters.AddWithValue("@WholegoodStatus", _wholegoodStatus);
            }
            else
            {
                cm.Parameters.AddWithValue("@WholegoodStatus", DBNull.Value);
            }
            if (_customerId != 0)
            {
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
            }
            if (_overrideLink != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@OverrideLink", _overrideLink);
            }
            else
            {
                cm.Parameters.AddWithValue("@OverrideLink", DBNull.Value);
            }


            // False is sent as null rather than 0, so the column can hold only true or null from
            // this code.
            if (_isOverrideSource != false)
            {
                cm.Parameters.AddWithValue("@IsOverrideSource", _isOverrideSource);
            }
            else
            {
                cm.Parameters.AddWithValue("@IsOverrideSource", DBNull.Value);
            }
            if (_isOverride != false)
            {
                cm.Parameters.AddWithValue("@IsOverride", _isOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@IsOverride", DBNull.Value);
            }
            if (_documentType.Length > 0)
            {
                cm.Parameters.AddWithValue("@DocumentType", _documentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);
            }
            if (_invoiceNumber != 0)
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);
            }


            // Output parameter that the procedure fills with the new identity. The starting value
            // _id (0 for a new record) only gives the parameter its int type.
            cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Child update with the parent's connection. It does nothing for a clean object, and after
        /// a successful write MarkOld resets the dirty state.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UpdateWholegoodMileage";
                AddUpdateParameters(cmd);
                cmd.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {

            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            if (_documentId != 0)
            {
                cm.Parameters.AddWithValue("@Document_ID", _documentId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@FromDate", _fromDate.DBValue);
            cm.Parameters.AddWithValue("@ToDate", _toDate.DBValue);
            if (_fromMiles != 0)
            {
                cm.Parameters.AddWithValue("@FromMiles", _fromMiles);
            }
            else
            {
                cm.Parameters.AddWithValue("@FromMiles", DBNull.Value);
            }
            if (_toMiles != 0)
            {
                cm.Parameters.AddWithValue("@ToMiles", _toMiles);
            }
            else
            {
                cm.Parameters.AddWithValue("@ToMiles", DBNull.Value);
            }
            if (_fromHours != 0)
            {
                cm.Parameters.AddWithValue("@FromHours", _fromHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@FromHours", DBNull.Value);
            }
            if (_toHours != 0)
            {
                cm.Parameters.AddWithValue("@ToHours", _toHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@ToHours", DBNull.Value);
            }
            if (_overrideMemo.Length > 0)
            {
                cm.Parameters.AddWithValue("@OverrideMemo", _overrideMemo);
            }
            else
            {
                cm.Parameters.AddWithValue("@OverrideMemo", DBNull.Value);
            }
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_wholegoodStatus != 0)
            {
                cm.Parameters.AddWithValue("@WholegoodStatus", _wholegoodStatus);
            }
            else
            {
                cm.Parameters.AddWithValue("@WholegoodStatus", DBNull.Value);
            }
            if (_customerId != 0)
            {
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
            }
            if (_overrideLink != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@OverrideLink", _overrideLink);
            }
            else
            {
                cm.Parameters.AddWithValue("@OverrideLink", DBNull.Value);
            }
            if (_isOverrideSource != false)
            {
                cm.Parameters.AddWithValue("@IsOverrideSource", _isOverrideSource);
            }
            else
            {
                cm.Parameters.AddWithValue("@IsOverrideSource", DBNull.Value);
            }
            if (_isOverride != false)
            {
                cm.Parameters.AddWithValue("@IsOverride", _isOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@IsOverride", DBNull.Value);
            }
            if (_documentType.Length > 0)
            {
                cm.Parameters.AddWithValue("@DocumentType", _documentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);
            }
            if (_invoiceNumber != 0)
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@InvoiceNumber", DBNull.Value);
            }


        }

        /// <summary>
        /// Placeholder called after the row is written in the root and child paths. The object has
        /// no children for it to save.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Child delete with the parent's connection. A new object was never stored, so it returns
        /// without a call to the database. After the delete, MarkNew means that if the object is
        /// added again it is inserted rather than updated.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            //if this is a new object, then nothing to do
            if (IsNew)
                return;

            ExecuteDelete(cn, new Criteria(_id));
            MarkNew();
        }

        /// <summary>
        /// Serializable so that it can travel through the data portal to DataPortal_Fetch and
        /// DataPortal_Delete. It carries only the row id.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public Criteria(int id)
            {
                Id = id;
            }
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// CSLA calls this to register validation rules. The common rules go in first, then
        /// AddCustomRules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            //now add non-standard rules
            AddCustomRules();
        }

        private void AddCommonRules()
        {

            // LastModifiedBy may hold at most 50 characters. A longer value, including a long
            // identity name taken from the field initializer, makes the object invalid until it is
            // shortened.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }
        /// <summary>
        /// Registers no per-property roles for the CanReadProperty and CanWriteProperty checks used
        /// throughout the properties.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Each of these four type-level checks returns true, so the SecurityException branches in
        /// the factories and in Save are never taken as the code stands.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion
    }
}
