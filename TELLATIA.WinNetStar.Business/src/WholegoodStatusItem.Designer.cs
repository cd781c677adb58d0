using System;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodStatusItem : Csla.ReadOnlyBase<WholegoodStatusItem>
    {
        #region Business Properties and Methods

        private int _id;
        private Csla.SmartDate _documentDate = new Csla.SmartDate(false);
        private int _documentNumber;
        private int _wholegoodID;
        private string _stockNumber = string.Empty;
        private string _serialNumber = string.Empty;
        private string _description = string.Empty;
        private string _locationName = string.Empty;
        private int _wholegoodStatus;
        private string _wholegoodStatusMemo = string.Empty;
        private string _customer = string.Empty;
        private int _relatedDocumentNumber;
        private int _invoiceNumber;
        private int _daysRented;
        private string _subFor = string.Empty;
        private decimal _mileage;
        private decimal _hours;
        private string _wholegoodCategory = string.Empty;
        private string _wholegoodGroup = string.Empty;
        private string _wholegoodClass = string.Empty;
        private Csla.SmartDate _addedToFleet = new Csla.SmartDate(false);
        private Csla.SmartDate _removedFromFleet = new Csla.SmartDate(true);
        private bool _overrideExists;
        private bool _includedInRentalFleet;
        private string _wholegoodMake = string.Empty;
        private string _wholegoodModel = string.Empty;
        private string _wholegoodYear = string.Empty;
        private int _priority;
        private string _documentType = string.Empty;
        private Csla.SmartDate _leaseRentalAddDate = new Csla.SmartDate(true);
        private Csla.SmartDate _leaseRentalRemoveDate = new Csla.SmartDate(true);

        //************************* begin read only properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
        }

        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
            }
        }

        public int DocumentNumber
        {
            get
            {
                CanReadProperty("DocumentNumber", true);
                return _documentNumber;
            }
        }

        public int WholegoodID
        {
            get
            {
                CanReadProperty("WholegoodID", true);
                return _wholegoodID;
            }
        }

        public string StockNumber
        {
            get
            {
                CanReadProperty("StockNumber", true);
                return _stockNumber;
            }
        }

        public string SerialNumber
        {
            get
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
        }

        public int WholegoodStatus
        {
            get
            {
                CanReadProperty("WholegoodStatus", true);
                return _wholegoodStatus;
            }
        }

        public string WholegoodStatusMemo
        {
            get
            {
                CanReadProperty("WholegoodStatusMemo", true);
                return _wholegoodStatusMemo;
            }
        }

        public string Customer
        {
            get
            {
                CanReadProperty("Customer", true);
                return _customer;
            }
        }

        public int RelatedDocumentNumber
        {
            get
            {
                CanReadProperty("RelatedDocumentNumber", true);
                return _relatedDocumentNumber;
            }
        }

        public int InvoiceNumber
        {
            get
            {
                CanReadProperty("InvoiceNumber", true);
                return _invoiceNumber;
            }
        }

        public int DaysRented
        {
            get
            {
                CanReadProperty("DaysRented", true);
                return _daysRented;
            }
        }

        public string SubFor
        {
            get
            {
                CanReadProperty("SubFor", true);
                return _subFor;
            }
        }

        public decimal Mileage
        {
            get
            {
                CanReadProperty("Mileage", true);
                return _mileage;
            }
        }

        public decimal Hours
        {
            get
            {
                CanReadProperty("Hours", true);
                return _hours;
            }
        }

        public string WholegoodCategory
        {
            get
            {
                CanReadProperty("WholegoodCategory", true);
                return _wholegoodCategory;
            }
        }

        public string WholegoodGroup
        {
            get
            {
                CanReadProperty("WholegoodGroup", true);
                return _wholegoodGroup;
            }
        }

        public string WholegoodClass
        {
            get
            {
                CanReadProperty("WholegoodClass", true);
                return _wholegoodClass;
            }
        }

        public DateTime AddedToFleet
        {
            get
            {
                CanReadProperty("AddedToFleet", true);
                return _addedToFleet.Date;
            }
        }

        public string AddedToFleetString
        {
            get
            {
                CanReadProperty("AddedToFleetString", true);
                return _addedToFleet.Text;
            }
        }

        public DateTime RemovedFromFleet
        {
            get
            {
                CanReadProperty("RemovedFromFleet", true);
                return _removedFromFleet.Date;
            }
        }

        public string RemovedFromFleetString
        {
            get
            {
                CanReadProperty("RemovedFromFleetString", true);
                return _removedFromFleet.Text;
            }
        }

        public bool OverrideExists
        {
            get
            {
                CanReadProperty("OverrideExists", true);
                return _overrideExists;
            }
        }

        public bool IncludedInRentalFleet
        {
            get
            {
                CanReadProperty("IncludedInRentalFleet", true);
                return _includedInRentalFleet;
            }
        }

        public string WholegoodMake
        {
            get
            {
                CanReadProperty("WholegoodMake", true);
                return _wholegoodMake;
            }
        }

        public string WholegoodModel
        {
            get
            {
                CanReadProperty("WholegoodModel", true);
                return _wholegoodModel;
            }
        }

        public string WholegoodYear
        {
            get
            {
                CanReadProperty("WholegoodYear", true);
                return _wholegoodYear;
            }
        }

        public int Priority
        {
            get
            {
                CanReadProperty("Priority", true);
                return _priority;
            }
        }

        public string DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }
        }

        public DateTime LeaseRentalAddDate
        {
            get { return _leaseRentalAddDate.Date; }
        }

        public DateTime LeaseRentalRemoveDate
        {
            get { return _leaseRentalRemoveDate.Date; }
        }

        public string LeaseRentalAddDateString
        {
            get
            {
                if (_leaseRentalAddDate.Date != DateTime.MinValue)
                    return _leaseRentalAddDate.Text;
                return string.Empty;
            }
        }

        public string LeaseRentalRemoveDateString
        {
            get
            {
                if (_leaseRentalRemoveDate.Date != DateTime.MinValue)
                    return _leaseRentalRemoveDate.Text;
                return string.Empty;
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Business Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static WholegoodStatusItem GetWholegoodStatusItem(
          Csla.Data.SafeDataReader dr)
        {
            return new WholegoodStatusItem(dr);
        }

        #endregion

        #region Constructor

        private WholegoodStatusItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // Value properties
            _id = dr.GetInt32("ID");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentNumber = dr.GetInt32("DocumentNumber");
            _wholegoodID = dr.GetInt32("WholegoodID");
            _stockNumber = dr.GetString("StockNumber");
            _serialNumber = dr.GetString("SerialNumber");
            _description = dr.GetString("Description");
            _locationName = dr.GetString("LocationName");
            _wholegoodStatus = dr.GetInt32("WholegoodStatus");
            _wholegoodStatusMemo = dr.GetString("WholegoodStatusMemo");
            _customer = dr.GetString("Customer");
            _relatedDocumentNumber = dr.GetInt32("RelatedDocumentNumber");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _daysRented = dr.GetInt32("DaysRented");
            _subFor = dr.GetString("SubFor");
            _mileage = dr.GetDecimal("Mileage");
            _hours = dr.GetDecimal("Hours");
            _wholegoodCategory = dr.GetString("WholegoodCategory");
            _wholegoodGroup = dr.GetString("WholegoodGroup");
            _wholegoodClass = dr.GetString("WholegoodClass");
            _addedToFleet = dr.GetSmartDate("AddedToFleet", _addedToFleet.EmptyIsMin);
            _removedFromFleet = dr.GetSmartDate("RemovedFromFleet", _removedFromFleet.EmptyIsMin);
            _overrideExists = dr.GetBoolean("OverrideExists");
            _includedInRentalFleet = dr.GetBoolean("IncludedInRentalFleet");
            _wholegoodMake = dr.GetString("WholegoodMake");
            _wholegoodModel = dr.GetString("WholegoodModel");
            _wholegoodYear = dr.GetString("WholegoodYear");
            _priority = dr.GetInt32("Priority");
            _documentType = dr.GetString("DocumentType");
            _leaseRentalAddDate = dr.GetSmartDate("LeaseRentalAddDate");
            _leaseRentalRemoveDate = dr.GetSmartDate("LeaseRentalRemoveDate");
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion
    }
}
