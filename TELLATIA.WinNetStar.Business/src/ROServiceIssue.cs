/*
 * Holds one read-only row of a service document issue, loaded from the current SafeDataReader row
 * by the list that owns it. Most columns are required. FleetNumber and the group of customer id,
 * complaint number, service writer and service type are read inside try blocks that swallow
 * errors, so result sets without those columns still load and the values keep their defaults.
 * Identity is the ID column.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ROServiceIssue : ReadOnlyBase<ROServiceIssue> 
    {
        #region Business Properties

        private int _id;
        private int _documentNumber;
        private int _documentId;
        private int _servicedocumentId;
        private int _servicecomplaintId;
        private int _wholegoodId;
        private int _customerID;
        private int _complaintNumber;

        /// <summary>
        /// Like ComplaintNumber, ServiceWriter and ServiceType, this is 0 or empty when the
        /// optional columns are absent from the row.
        /// </summary>
        public int CustomerID => _customerID;

        public int ComplaintNumber => _complaintNumber;

        public string ServiceWriter => _serviceWriter;

        public string ServiceType
        {
            get { return _serviceType; }
        }

        public string FleetNumber
        {
            get { return _fleetNumber; }
        }

        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public ServiceMaster.eDocumentType DocumentType
        {
            get { return _documentType; }
        }

        /// <summary>
        /// Only the estimate and repair order types get text. Any other value of the enum,
        /// including a number outside it taken from the DocumentType column, yields an empty
        /// string.
        /// </summary>
        public string DocumentTypeString
        {
            get
            {
                switch(_documentType)
                {
                    case ServiceMaster.eDocumentType.eServiceEstimate:
                        return "Estimate";
                    case ServiceMaster.eDocumentType.eServiceRepairOrder:
                        return "Repair Order";
                    default:
                        return "";
                }
            }
        }

        public int DocumentNumber
        {
            get { return _documentNumber; }
        }

        public int DocumentId
        {
            get { return _documentId; }
        }

        public string LocationName
        {
            get { return _locationName; }
        }

        public string PhysicalLocation
        {
            get { return _physicalLocation; }
        }

        public int ServicedocumentId
        {
            get { return _servicedocumentId; }
        }

        public int ServicecomplaintId
        {
            get { return _servicecomplaintId; }
        }

        /// <summary>
        /// With the SmartDate built as false, an empty date is treated as the maximum: Date gives
        /// DateTime.MaxValue and Text gives an empty string.
        /// </summary>
        public DateTime InitiationDate
        {
            get { return _initiationDate.Date; }
        }

        public string InitiationDateString
        {
            get { return _initiationDate.Text; }
        }

        public string RoStatus
        {
            get { return _roStatus; }
        }

        public string ServiceIssue
        {
            get { return _serviceIssue; }
        }

        public string CustomerName
        {
            get { return _customerName; }
        }

        public int WholegoodId
        {
            get { return _wholegoodId; }
        }

        public string Make
        {
            get { return _make; }
        }

        public string Model
        {
            get { return _model; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        public string StockNumber
        {
            get { return _stockNumber; }
        }

        public string WholegoodDescription
        {
            get { return _wholegoodDescription; }
        }

        public string Year
        {
            get { return _year; }
        }

        public string Color
        {
            get { return _color; }
        }

        public string LicensePlateState
        {
            get { return _licensePlateState; }
        }

        public string LicensePlateNumber
        {
            get { return _licensePlateNumber; }
        }

        /// <summary>
        /// Equality and lookup within CSLA use the ID column alone.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static ROServiceIssue GetROServiceIssue(SafeDataReader dr)
        {
            return new ROServiceIssue(dr);
        }

        #endregion

        #region Constructor

        private string _locationName = string.Empty;
        /// <summary>
        /// The false argument makes an empty date count as the maximum. FetchObject passes the same
        /// setting back in, so it survives loading.
        /// </summary>
        private SmartDate _initiationDate = new SmartDate(false);
        private string _roStatus = string.Empty;
        private string _serviceIssue = string.Empty;
        private string _customerName = string.Empty;
        private string _make = string.Empty;
        private string _model = string.Empty;
        private string _serialNumber = string.Empty;
        private string _stockNumber = string.Empty;
        private string _wholegoodDescription = string.Empty;
        private string _year = string.Empty;
        private string _color = string.Empty;
        private string _licensePlateState = string.Empty;
        private string _licensePlateNumber = string.Empty;
        private string _physicalLocation = string.Empty;
        /// <summary>
        /// The default is always overwritten by FetchObject from the DocumentType column.
        /// </summary>
        private ServiceMaster.eDocumentType _documentType = ServiceMaster.eDocumentType.eServiceRepairOrder;
        private string _serviceWriter = string.Empty;
        private string _serviceType = string.Empty;
        private string _fleetNumber = string.Empty;

        private ROServiceIssue(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _documentNumber = dr.GetInt32("DocumentNumber");
            _documentId = dr.GetInt32("Document_ID");
            _locationName = dr.GetString("Location_Name");
            _servicedocumentId = dr.GetInt32("ServiceDocument_ID");
            _servicecomplaintId = dr.GetInt32("ServiceComplaint_ID");
            // A null RO_Date becomes an empty SmartDate that keeps the same empty-is-max setting.
            _initiationDate = dr.GetSmartDate("RO_Date", _initiationDate.EmptyIsMin);
            _roStatus = dr.GetString("RO_Status");
            _serviceIssue = dr.GetString("ServiceIssue");
            _customerName = dr.GetString("CustomerName");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _make = dr.GetString("Make");
            _model = dr.GetString("Model");
            _serialNumber = dr.GetString("SerialNumber");
            _stockNumber = dr.GetString("StockNumber");
            _wholegoodDescription = dr.GetString("WholegoodDescription");
            _year = dr.GetString("Year");
            _color = dr.GetString("Color");
            _licensePlateState = dr.GetString("LicensePlateState");
            _licensePlateNumber = dr.GetString("LicensePlateNumber");
            _physicalLocation = dr.GetString("PhysicalLocation");
            // An unchecked cast, so any stored int is accepted.
            _documentType = (ServiceMaster.eDocumentType)dr.GetInt32("DocumentType");
            // If the column is missing or unreadable, the exception is swallowed and _fleetNumber
            // stays empty.
            try
            {
                _fleetNumber = dr.GetString("FleetNumber");
            }
            catch
            {
            }
            // All four reads share one try block, so the first failure skips the rest. For
            // example, if ServiceWriter is missing, CustomerID and ComplaintNumber are set while
            // ServiceWriter and ServiceType remain empty.
            try
            {
                _customerID = dr.GetInt32("CustomerID");
                _complaintNumber = dr.GetInt32("ComplaintNumber");
                _serviceWriter = dr.GetString("ServiceWriter");
                _serviceType = dr.GetString("ServiceType");
            }
            catch
            {
            }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
