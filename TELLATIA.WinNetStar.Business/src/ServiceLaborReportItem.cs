using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceLaborReportItem (read only object).<br/>
    /// This is a generated <see cref="ServiceLaborReportItem"/> business object.
    /// This class is an item of <see cref="ServiceLaborReportList"/> collection.
    /// </summary>
    [Serializable]
    public class ServiceLaborReportItem : ReadOnlyBase<ServiceLaborReportItem>
    {
        #region Business Properties
        
        private int _locationId = 0;
        /// <summary>
        /// Gets the Location Id.
        /// </summary>
        /// <value>The Location ID.</value>
        public int LocationId
        {
            get { return _locationId; }
        }
        
        private string _locationName = string.Empty;
        /// <summary>
        /// Gets the Location Name.
        /// </summary>
        /// <value>The Location name.</value>
        public string LocationName
        {
            get { return _locationName; }
        }
        
        private int _documentId = 0;
        /// <summary>
        /// Gets the Document ID.
        /// </summary>
        /// <value>The Document id.</value>
        public int DocumentID
        {
            get { return _documentId; }
        }
        
        private int _documentNumber = 0;
        /// <summary>
        /// Gets the Document Number.
        /// </summary>
        /// <value>The Document number.</value>
        public int DocumentNumber
        {
            get { return _documentNumber; }
        }
        
        private int _invoiceNumber = 0;
        /// <summary>
        /// Gets the Invoice Number.
        /// </summary>
        /// <value>The Invoice number.</value>
        public int InvoiceNumber
        {
            get { return _invoiceNumber; }
        }
        
        /// <summary>
        /// SmartDate(false): an empty date counts as the maximum value, not the minimum.
        /// FetchObject passes this same setting to GetSmartDate.
        /// </summary>
        private SmartDate _initiationDate = new SmartDate(false);
        /// <summary>
        /// Gets the Initiation Date.
        /// </summary>
        /// <value>The Initiation Date.</value>
        public DateTime InitiationDate
        {
            // An empty SmartDate returns DateTime.MaxValue here, because the field was created
            // with emptyIsMin false.
            get { return _initiationDate.Date; }
        }
        
        /// <summary>
        /// Gets the Initiation Date.
        /// </summary>
        /// <value>The Initiation Date.</value>
        public string InitiationDateString
        {
            // An empty date gives empty text instead of a date string.
            get { return _initiationDate.Text; }
        }
        
        /// <summary>
        /// Same empty-is-max setting as the initiation date. A missing settlement date reads as
        /// DateTime.MaxValue and shows as empty text.
        /// </summary>
        private SmartDate _settlementDate = new SmartDate(false);
        /// <summary>
        /// Gets the Settlement Date.
        /// </summary>
        /// <value>The Settlement Date.</value>
        public DateTime SettlementDate
        {
            get { return _settlementDate.Date; }
        }
        
        /// <summary>
        /// Gets the Settlement Date.
        /// </summary>
        /// <value>The Settlement Date.</value>
        public string SettlementDateString
        {
            get { return _settlementDate.Text; }
        }
        
        private string _completionStatus = string.Empty;
        /// <summary>
        /// Gets the Completion Status.
        /// </summary>
        /// <value>The Completion Status.</value>
        public string CompletionStatus
        {
          get 
          {
            // The void flag overrides the status from the database. A voided document always shows
            // "Void", whatever CompletionStatus holds.
            if (_isvoided)
            {
              return "Void";
            }
            return _completionStatus; 
          }
        }
        
        private string _serviceWriter = string.Empty;
        /// <summary>
        /// Gets the Service Writer.
        /// </summary>
        /// <value>The Service Writer.</value>
        public string ServiceWriter
        {
            get { return _serviceWriter; }
        }
        
        private string _customerName = string.Empty;
        /// <summary>
        /// Gets the Customer Name.
        /// </summary>
        /// <value>The Customer Name.</value>
        public string CustomerName
        {
            get { return _customerName; }
        }
        
        private int _wholegoodId = 0;
        /// <summary>
        /// Gets the Wholegood Id.
        /// </summary>
        /// <value>The Wholegood Id.</value>
        public int WholegoodId
        {
            get { return _wholegoodId; }
        }
        
        private string _wholegoodMake = string.Empty;
        /// <summary>
        /// Gets the Wholegood Make.
        /// </summary>
        /// <value>The Wholegood Make.</value>
        public string WholegoodMake
        {
            get { return _wholegoodMake; }
        }
        
        private string _wholegoodModel = string.Empty;
        /// <summary>
        /// Gets the Wholegood Model.
        /// </summary>
        /// <value>The Wholegood Model.</value>
        public string WholegoodModel
        {
            get { return _wholegoodModel; }
        }
        
        private string _wholegoodDescription = string.Empty;
        /// <summary>
        /// Gets the Wholegood Description.
        /// </summary>
        /// <value>The Wholegood Description.</value>
        public string WholegoodDescription
        {
            get { return _wholegoodDescription; }
        }
        
        private string _wholegoodYear = string.Empty;
        /// <summary>
        /// Gets the Wholegood Year.
        /// </summary>
        /// <value>The Wholegood Year.</value>
        public string WholegoodYear
        {
            get { return _wholegoodYear; }
        }
        
        private int _servicecomplaintid = 0;
        /// <summary>
        /// Gets the Service Complaint ID.
        /// </summary>
        /// <value>The Service Complaint ID.</value>
        public int ServiceComplaint_ID
        {
            get { return _servicecomplaintid; }
        }
        
        private int _complaintNumber = 0;
        /// <summary>
        /// Gets the Complaint Number.
        /// </summary>
        /// <value>The Complaint Number.</value>
        public int ComplaintNumber
        {
            get { return _complaintNumber; }
        }
        
        private string _complaintType = string.Empty;
        /// <summary>
        /// Gets the Complaint Type.
        /// </summary>
        /// <value>The Complaint Type.</value>
        public string ComplaintType
        {
            get { return _complaintType; }
        }
        
        private string _technician = string.Empty;
        /// <summary>
        /// Gets the Technician.
        /// </summary>
        /// <value>The Technician.</value>
        public string Technician
        {
            get { return _technician; }
        }
        
        private int _opcodeid = 0;
        /// <summary>
        /// Gets the Op Code ID.
        /// </summary>
        /// <value>The Op Code id.</value>
        public int OpCode_ID
        {
            get { return _opcodeid; }
        }
        
        private string _opCodeDescription = string.Empty;
        /// <summary>
        /// Gets the Op Code Description.
        /// </summary>
        /// <value>The Op Code Description.</value>
        public string OpCodeDescription
        {
            get { return _opCodeDescription; }
        }
        
        private string _laborDescription = string.Empty;
        /// <summary>
        /// Gets the Labor Description.
        /// </summary>
        /// <value>The Labor Description.</value>
        public string LaborDescription
        {
            get { return _laborDescription; }
        }
        
        private decimal _standardHours = 0;
        /// <summary>
        /// Gets the Standard Hours.
        /// </summary>
        /// <value>The Standard Hours.</value>
        public decimal StandardHours
        {
            get { return _standardHours; }
        }
        
        private decimal _actualHours = 0;
        /// <summary>
        /// Gets the Actual Hours.
        /// </summary>
        /// <value>The Actual Hours.</value>
        public decimal ActualHours
        {
            get { return _actualHours; }
        }
        
        private decimal _billedHours = 0;
        /// <summary>
        /// Gets the Billed Hours.
        /// </summary>
        /// <value>The Billed Hours.</value>
        public decimal BilledHours
        {
            get { return _billedHours; }
        }
        
        private decimal _estimatedHours = 0;
        /// <summary>
        /// Gets the Estimated Hours.
        /// </summary>
        /// <value>The Estimated Hours.</value>
        public decimal EstimatedHours
        {
            get { return _estimatedHours; }
        }
        
        private decimal _amountBilled = 0;
        /// <summary>
        /// Gets the Amount Billed.
        /// </summary>
        /// <value>The Amount Billed.</value>
        public decimal AmountBilled
        {
            get { return _amountBilled; }
        }
        
        private string _rateCodeDescription = string.Empty;
        /// <summary>
        /// Gets the Rate Code Description.
        /// </summary>
        /// <value>The Rate Code Description.</value>
        public string RateCodeDescription
        {
            get { return _rateCodeDescription; }
        }
        
        private decimal _rate = 0;
        /// <summary>
        /// Gets the Rate.
        /// </summary>
        /// <value>The Rate.</value>
        public decimal Rate
        {
            get { return _rate; }
        }
        
        private string _rateType = string.Empty;
        /// <summary>
        /// Gets the Rate Type.
        /// </summary>
        /// <value>The Rate Type.</value>
        public string RateType
        {
            get { return _rateType; }
        }
        
        private decimal _discount = 0;
        /// <summary>
        /// Gets the Discount.
        /// </summary>
        /// <value>The Discount.</value>
        public decimal Discount
        {
            get { return _discount; }
        }
        
        private string _taxGroupDescription = string.Empty;
        /// <summary>
        /// Gets the Tax Group Description.
        /// </summary>
        /// <value>The Tax Group Description.</value>
        public string TaxGroupDescription
        {
            get { return _taxGroupDescription; }
        }
        
        private decimal _actualBilled = 0;
        /// <summary>
        /// Gets the Actual Billed.
        /// </summary>
        /// <value>The Actual Billed.</value>
        public decimal ActualBilled
        {
            get { return _actualBilled; }
        }
        
        private decimal _actualStd = 0;
        /// <summary>
        /// Gets the Actual Std.
        /// </summary>
        /// <value>The Actual Std.</value>
        public decimal ActualStd
        {
            get { return _actualStd; }
        }
        
        private decimal _stdBilled = 0;
        /// <summary>
        /// Gets the StdBilled.
        /// </summary>
        /// <value>The StdBilled.</value>
        public decimal StdBilled
        {
            get { return _stdBilled; }
        }
        
        private decimal _cost = 0;
        /// <summary>
        /// Gets the Cost.
        /// </summary>
        /// <value>The Cost.</value>
        public decimal Cost
        {
            get { return _cost; }
        }
        
        private decimal _grossProfit = 0;
        /// <summary>
        /// Gets the Gross Profit.
        /// </summary>
        /// <value>The Gross Profit.</value>
        public decimal GrossProfit
        {
            get { return _grossProfit; }
        }
        
        private string _referenceID = string.Empty;
        /// <summary>
        /// Gets the Reference ID.
        /// </summary>
        /// <value>The Reference ID.</value>
        public string ReferenceID
        {
            get { return _referenceID; }
        }
        
        private string _serviceType = string.Empty;
        /// <summary>
        /// Gets the Service Type.
        /// </summary>
        /// <value>The Service Type.</value>
        public string ServiceType
        {
            get { return _serviceType; }
        }
        
        private string _serialNumber = string.Empty;
        /// <summary>
        /// Gets the Serial Number.
        /// </summary>
        /// <value>The Serial Number.</value>
        public string SerialNumber
        {
            get { return _serialNumber; }
        }
        
        private string _stockNumber = string.Empty;
        /// <summary>
        /// Gets the Stock Number.
        /// </summary>
        /// <value>The Stock Number.</value>
        public string StockNumber
        {
            get { return _stockNumber; }
        }
        
        /// <summary>
        /// No public getter. This flag only affects CompletionStatus.
        /// </summary>
        private bool _isvoided = false;
        
        private string _customerType = string.Empty;
        /// <summary>
        /// Gets the Customer Type.
        /// </summary>
        /// <value>The Customer Type.</value>
        public string CustomerType
        {
            get { return _customerType; }
        }
        
        private bool _isPM = false;
        /// <summary>
        /// Gets the Is PM flag.
        /// </summary>
        /// <value>The Is PM flag.</value>
        public bool IsPM
        {
            get { return _isPM; }
        }
        
        private string _serviceDocumentType = string.Empty;
        /// <summary>
        /// Gets the Service Document Type.
        /// </summary>
        /// <value>The Service Document Type.</value>
        public string ServiceDocumentType
        {
            get { return _serviceDocumentType; }
        }
        
        private bool _allowTimeEntry = false;
        /// <summary>
        /// Gets the Allow Time Entry.
        /// </summary>
        /// <value>The Allow Time Entry.</value>
        public bool AllowTimeEntry
        {
            get { return _allowTimeEntry; }
        }
        
        private string _complaint_Description = string.Empty;
        /// <summary>
        /// Gets the Complaint Description.
        /// </summary>
        /// <value>The Complaint Description.</value>
        public string Complaint_Description
        {
            get { return _complaint_Description; }
        }
        
        private decimal _MilesIn = 0;
        /// <summary>
        /// Gets the Miles In.
        /// </summary>
        /// <value>The Miles In.</value>
        public decimal MilesIn
        {
            get { return _MilesIn; }
        }
        
        private decimal _MilesOut = 0;
        /// <summary>
        /// Gets the Miles Out.
        /// </summary>
        /// <value>The Miles Out.</value>
        public decimal MilesOut
        {
            get { return _MilesOut; }
        }
        
        private int _firstTimeSlipToLastTimeSlip = 0;
        /// <summary>
        /// Gets the FirstTimeSlipToLastTimeSlip.
        /// </summary>
        /// <value>The FirstTimeSlipToLastTimeSlip.</value>
        public int FirstTimeSlipToLastTimeSlip
        {
            get { return _firstTimeSlipToLastTimeSlip; }
        }
        
        private int _firstTimeSlipToSettlement = 0;
        /// <summary>
        /// Gets the FirstTimeSlipToSettlement.
        /// </summary>
        /// <value>The FirstTimeSlipToSettlement.</value>
        public int FirstTimeSlipToSettlement
        {
            get { return _firstTimeSlipToSettlement; }
        }
        
        private int _initiationToFirstTimeSlip = 0;
        /// <summary>
        /// Gets the InitiationToFirstTimeSlip.
        /// </summary>
        /// <value>The InitiationToFirstTimeSlip.</value>
        public int InitiationToFirstTimeSlip
        {
            get { return _initiationToFirstTimeSlip; }
        }
        
        private int _initiationToLastTimeSlip = 0;
        /// <summary>
        /// Gets the InitiationToLastTimeSlip.
        /// </summary>
        /// <value>The InitiationToLastTimeSlip.</value>
        public int InitiationToLastTimeSlip
        {
            get { return _initiationToLastTimeSlip; }
        }
        
        private int _initiationToSettlement = 0;
        /// <summary>
        /// Gets the InitiationToSettlement.
        /// </summary>
        /// <value>The InitiationToSettlement.</value>
        public int InitiationToSettlement
        {
            get { return _initiationToSettlement; }
        }
        
        private int _lastTimeSlipToSettlement = 0;
        /// <summary>
        /// Gets the LastTimeSlipToSettlement.
        /// </summary>
        /// <value>The LastTimeSlipToSettlement.</value>
        public int LastTimeSlipToSettlement
        {
            get { return _lastTimeSlipToSettlement; }
        }

        /// <summary>
        /// Gets the Estimate-Actual Variance.
        /// </summary>
        public decimal EstimateActualVariance
        {
            // Computed on read, never stored. For example, 5.0 estimated minus 6.5 actual gives
            // -1.5. A negative result means more hours were worked than estimated.
            get { return EstimatedHours - ActualHours; }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="ServiceLaborReportItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="ServiceLaborReportItem"/> object.</returns>
        public static ServiceLaborReportItem GetServiceLaborReportItem(SafeDataReader dr)
        {
            // Public so the list can build items from its reader. The reader must already be on a
            // row.
            return new ServiceLaborReportItem(dr);
        }
        
        #endregion
        
        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceLaborReportItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ServiceLaborReportItem() 
        {
            // Prevent direct creation
        }
        
        /// <summary>
        /// Loads a <see cref="ServiceLaborReportItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private ServiceLaborReportItem(SafeDataReader dr)
        {
            // Items are never changed after loading. All values come from this one row.
            Fetch(dr);
        }
        
        #endregion
        
        #region Data Access

        /// <summary>
        /// Loads default values for the <see cref="ServiceLaborReportItem"/> object properties.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);			
        }

        /// <summary>
        /// Loads a <see cref="ServiceLaborReportItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _documentId = dr.GetInt32("Document_ID");
            // DocumentNumber is read from the ReferenceNumber column, not from a column named
            // DocumentNumber.
            _documentNumber = dr.GetInt32("ReferenceNumber");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            // Passes the field's own empty-is-min setting (false), so a NULL date loads as empty
            // and reads as DateTime.MaxValue.
            _initiationDate = dr.GetSmartDate("InitiationDate", _initiationDate.EmptyIsMin);
            _settlementDate = dr.GetSmartDate("SettlementDate", _settlementDate.EmptyIsMin);
            _completionStatus = dr.GetString("CompletionStatus");
            _serviceWriter = dr.GetString("ServiceWriter");
            _customerName = dr.GetString("CustomerName");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _wholegoodMake = dr.GetString("WholegoodMake");
            _wholegoodModel = dr.GetString("WholegoodModel");
            _wholegoodDescription = dr.GetString("WholegoodDescription");
            _wholegoodYear = dr.GetString("WholegoodYear");
            // ServiceComplaint_ID is the one integer column read in a guard. If the read throws,
            // for example when the column is absent, the id falls back to 0 and loading continues.
            try
            {
              _servicecomplaintid = dr.GetInt32("ServiceComplaint_ID");
            }
            catch (Exception ex)
            {
        	    // The exception message only goes to the console. The row is still loaded.
        	    Console.WriteLine(ex.Message);
              _servicecomplaintid = 0;
            }
            _complaintNumber = dr.GetInt32("ComplaintNumber");
            _complaintType = dr.GetString("ComplaintType");
            _technician = dr.GetString("Technician");
            _opcodeid = dr.GetInt32("OpCode_ID");
            // The op code description and the rate code description are read from ServiceOpCode
            // and ServiceRateCode. Renaming those columns breaks this mapping.
            _opCodeDescription = dr.GetString("ServiceOpCode");
            _laborDescription = dr.GetString("LaborDescription");
            _standardHours = dr.GetDecimal("StandardHours");
            _actualHours = dr.GetDecimal("ActualHours");
            _billedHours = dr.GetDecimal("BilledHours");
            _estimatedHours = dr.GetDecimal("EstimatedHours");
            _amountBilled = dr.GetDecimal("AmountBilled");
            _rateCodeDescription = dr.GetString("ServiceRateCode");
            _rate = dr.GetDecimal("Rate");
            _rateType = dr.GetString("RateType");
            _discount = dr.GetDecimal("Discount");
            _taxGroupDescription = dr.GetString("TaxGroupDescription");
            _actualBilled = dr.GetDecimal("ActualBilled");
            // The property names here are shortened forms of the column names: ActualStd comes
            // from ActualStandard and StdBilled from StandardBilled.
            _actualStd = dr.GetDecimal("ActualStandard");
            _stdBilled = dr.GetDecimal("StandardBilled");
            _cost = dr.GetDecimal("Cost");
            _grossProfit = dr.GetDecimal("GrossProfit");
            _referenceID = dr.GetString("ReferenceID");
            _serviceType = dr.GetString("ServiceType");
            _serialNumber = dr.GetString("SerialNumber");
            _stockNumber = dr.GetString("StockNumber");
            // IsVoided is read after CompletionStatus. The getter combines the two on each read,
            // so the order does not matter.
            _isvoided = dr.GetBoolean("IsVoided");
            _isPM = dr.GetBoolean("IsPM");
            _customerType = dr.GetString("CustomerType");
            _MilesIn = dr.GetDecimal("MilesIn");
            _MilesOut = dr.GetDecimal("MilesOut");
            // These elapsed-time values are integers taken as-is from the procedure. This code
            // does no unit conversion.
            _firstTimeSlipToLastTimeSlip = dr.GetInt32("FirstTimeSlipToLastTimeSlip");
            _firstTimeSlipToSettlement = dr.GetInt32("FirstTimeSlipToSettlement");
            _initiationToFirstTimeSlip = dr.GetInt32("InitiationToFirstTimeSlip");
            _initiationToLastTimeSlip = dr.GetInt32("InitiationToLastTimeSlip");
            _initiationToSettlement = dr.GetInt32("InitiationToSettlement");
            _lastTimeSlipToSettlement = dr.GetInt32("LastTimeSlipToSettlement");
            _serviceDocumentType = dr.GetString("ServiceDocumentType");
            _allowTimeEntry = dr.GetBoolean("AllowTimeEntry");
            // Complaint_Description is optional. The field is cleared first, so a failed read
            // leaves an empty string instead of a leftover value.
            try
            {
              _complaint_Description = string.Empty;
              _complaint_Description = dr.GetString("Complaint_Description");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the <see cref="ServiceLaborReportItem"/> object's child properties from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {}
        #endregion

        #region Pseudo Events
        
        /// <summary>
        /// Return the business object unique identifier.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // The location id serves as CSLA's identity value for the item, so all items from the
            // same location share one id value.
            return _locationId;
        }
        
        #endregion
    }
}
