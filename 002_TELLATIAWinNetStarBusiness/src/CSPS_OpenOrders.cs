using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrders</summary>
    [Serializable()]
    public class CSPS_OpenOrders : BusinessListBase<CSPS_OpenOrders, CSPS_OpenOrder>
    {
        #region Factory Methods
        protected override object AddNewCore()
        {
            CSPS_OpenOrder item = CSPS_OpenOrder.NewCSPS_OpenOrder();
            base.Add(item);
            return item;
        }

        internal static CSPS_OpenOrders NewCSPS_OpenOrders()
        {
            return new CSPS_OpenOrders();
        }
        #endregion
    }

    /// <summary>CSPS_OpenOrder</summary>
    [Serializable()]
    public class CSPS_OpenOrder : BusinessBase<CSPS_OpenOrder>
    {
        #region Properties
        public string BDAAssistReportNumber
        {
            get { return _bDAAssistReportNumber; }
            set
            {
                _bDAAssistReportNumber = value;
            }
        }
        private string _bDAAssistReportNumber = string.Empty;

        public string BDACountry
        {
            get { return _bDACountry; }
            set
            {
                _bDACountry = value;
            }
        }
        private string _bDACountry = string.Empty;

        public string BDACustomerName
        {
            get { return _bDACustomerName; }
            set
            {
                _bDACustomerName = value;
            }
        }
        private string _bDACustomerName = string.Empty;

        public string BDADateCustomerRequestString
        {
            get { return _bDADateCustomerRequestString; }
            set
            {
                _bDADateCustomerRequestString = value;
            }
        }
        private string _bDADateCustomerRequestString = string.Empty;

        public string BDADealerContactName
        {
            get { return _bDADealerContactName; }
            set
            {
                _bDADealerContactName = value;
            }
        }
        private string _bDADealerContactName = string.Empty;

        public string BDADealerContactPhone
        {
            get { return _bDADealerContactPhone; }
            set
            {
                _bDADealerContactPhone = value;
            }
        }
        private string _bDADealerContactPhone = string.Empty;

        public DateTime BDADealerExtraHourAvailability
        {
            get { return _bDADealerExtraHourAvailability; }
            set
            {
                _bDADealerExtraHourAvailability = value;
            }
        }
        private DateTime _bDADealerExtraHourAvailability = DateTime.MinValue;

        public string BDAEmail
        {
            get { return _bDAEmail; }
            set
            {
                _bDAEmail = value;
            }
        }
        private string _bDAEmail = string.Empty;

        public DateTime BDAHourCustomerRequest
        {
            get { return _bDAHourCustomerRequest; }
            set
            {
                _bDAHourCustomerRequest = value;
            }
        }
        private DateTime _bDAHourCustomerRequest = DateTime.MinValue;

        public string BDALocationBreakdown
        {
            get { return _bDALocationBreakdown; }
            set
            {
                _bDALocationBreakdown = value;
            }
        }
        private string _bDALocationBreakdown = string.Empty;

        public string BDAMachineBreakdownDescription
        {
            get { return _bDAMachineBreakdownDescription; }
            set
            {
                _bDAMachineBreakdownDescription = value;
            }
        }
        private string _bDAMachineBreakdownDescription = string.Empty;

        public string BDAMachineSubsystem
        {
            get { return _bDAMachineSubsystem; }
            set
            {
                _bDAMachineSubsystem = value;
            }
        }
        private string _bDAMachineSubsystem = string.Empty;

        public string BDAModel
        {
            get { return _bDAModel; }
            set
            {
                _bDAModel = value;
            }
        }
        private string _bDAModel = string.Empty;

        public string BDAPhoneNumber
        {
            get { return _bDAPhoneNumber; }
            set
            {
                _bDAPhoneNumber = value;
            }
        }
        private string _bDAPhoneNumber = string.Empty;

        public int BDAPreviousPartOrderNumber
        {
            get { return _bDAPreviousPartOrderNumber; }
            set
            {
                _bDAPreviousPartOrderNumber = value;
            }
        }
        private int _bDAPreviousPartOrderNumber;

        public string BDASerialNumber
        {
            get { return _bDASerialNumber; }
            set
            {
                _bDASerialNumber = value;
            }
        }
        private string _bDASerialNumber = string.Empty;

        public string BDATimeZoneCustomerRequest
        {
            get { return _bDATimeZoneCustomerRequest; }
            set
            {
                _bDATimeZoneCustomerRequest = value;
            }
        }
        private string _bDATimeZoneCustomerRequest = string.Empty;

        public string BDAWarrantyEndDateString
        {
            get { return _bDAWarrantyEndDateString; }
            set
            {
                _bDAWarrantyEndDateString = value;
            }
        }
        private string _bDAWarrantyEndDateString = string.Empty;

        public string BDAWarrantyStartDateString
        {
            get { return _bDAWarrantyStartDateString; }
            set
            {
                _bDAWarrantyStartDateString = value;
            }
        }
        private string _bDAWarrantyStartDateString = string.Empty;

        public bool BackOrderNotAllowed
        {
            get { return _backOrderNotAllowed; }
            set
            {
                _backOrderNotAllowed = value;
            }
        }
        private bool _backOrderNotAllowed;

        public string CaseText
        {
            get { return _caseText; }
            set
            {
                _caseText = value;
            }
        }
        private string _caseText = string.Empty;

        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
            }
        }
        private string _currency = string.Empty;

        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        public bool CustomerPickup
        {
            get { return _customerPickup; }
            set
            {
                _customerPickup = value;
            }
        }
        private bool _customerPickup;

        public CSPS_OpenOrderDetails Details
        {
            get { return _details; }
        }
        private CSPS_OpenOrderDetails _details = CSPS_OpenOrderDetails.NewCSPS_OpenOrderDetails();

        public string InvoiceText
        {
            get { return _invoiceText; }
            set
            {
                _invoiceText = value;
            }
        }
        private string _invoiceText = string.Empty;

        public decimal ListPrice
        {
            get { return _listPrice; }
            set
            {
                _listPrice = value;
            }
        }
        private decimal _listPrice;

        public decimal NetPrice
        {
            get { return _netPrice; }
            set
            {
                _netPrice = value;
            }
        }
        private decimal _netPrice;

        public string Notes
        {
            get { return _notes; }
            set
            {
                _notes = value;
            }
        }
        private string _notes = string.Empty;

        public int NumberOfLines
        {
            get { return _numberOfLines; }
            set
            {
                _numberOfLines = value;
            }
        }
        private int _numberOfLines;

        public string OTSCity
        {
            get { return _oTSCity; }
            set
            {
                _oTSCity = value;
            }
        }
        private string _oTSCity = string.Empty;

        public string OTSCountry
        {
            get { return _oTSCountry; }
            set
            {
                _oTSCountry = value;
            }
        }
        private string _oTSCountry = string.Empty;

        public string OTSShipToAddress1
        {
            get { return _oTSShipToAddress1; }
            set
            {
                _oTSShipToAddress1 = value;
            }
        }
        private string _oTSShipToAddress1 = string.Empty;

        public string OTSShipToAddress2
        {
            get { return _oTSShipToAddress2; }
            set
            {
                _oTSShipToAddress2 = value;
            }
        }
        private string _oTSShipToAddress2 = string.Empty;

        public string OTSShipToName
        {
            get { return _oTSShipToName; }
            set
            {
                _oTSShipToName = value;
            }
        }
        private string _oTSShipToName = string.Empty;

        public string OTSShipToName2
        {
            get { return _oTSShipToName2; }
            set
            {
                _oTSShipToName2 = value;
            }
        }
        private string _oTSShipToName2 = string.Empty;

        public string OTSState
        {
            get { return _oTSState; }
            set
            {
                _oTSState = value;
            }
        }
        private string _oTSState = string.Empty;

        public string OTSZipCode
        {
            get { return _oTSZipCode; }
            set
            {
                _oTSZipCode = value;
            }
        }
        private string _oTSZipCode = string.Empty;

        public string OrderDateString
        {
            get { return _orderDateString; }
            set
            {
                _orderDateString = value;
            }
        }
        private string _orderDateString = string.Empty;

        public int OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
            }
        }
        private int _orderNumber;

        public int OrderType
        {
            get { return _orderType; }
            set
            {
                _orderType = value;
            }
        }
        private int _orderType;

        public string OrderTypeDescription
        {
            get { return _orderTypeDescription; }
            set
            {
                _orderTypeDescription = value;
            }
        }
        private string _orderTypeDescription = string.Empty;

        public int RetailCode
        {
            get { return _retailCode; }
            set
            {
                _retailCode = value;
            }
        }
        private int _retailCode;

        public decimal SummaryAcceptedAmount
        {
            get { return _summaryAcceptedAmount; }
            set
            {
                _summaryAcceptedAmount = value;
            }
        }
        private decimal _summaryAcceptedAmount;

        public int SummaryAcceptedNumber
        {
            get { return _summaryAcceptedNumber; }
            set
            {
                _summaryAcceptedNumber = value;
            }
        }
        private int _summaryAcceptedNumber;

        public decimal SummaryCancelledAmount
        {
            get { return _summaryCancelledAmount; }
            set
            {
                _summaryCancelledAmount = value;
            }
        }
        private decimal _summaryCancelledAmount;

        public int SummaryCancelledNumber
        {
            get { return _summaryCancelledNumber; }
            set
            {
                _summaryCancelledNumber = value;
            }
        }
        private int _summaryCancelledNumber;

        public decimal SummaryTotalLinesAmount
        {
            get { return _summaryTotalLinesAmount; }
            set
            {
                _summaryTotalLinesAmount = value;
            }
        }
        private decimal _summaryTotalLinesAmount;

        public int SummaryTotalLinesNumber
        {
            get { return _summaryTotalLinesNumber; }
            set
            {
                _summaryTotalLinesNumber = value;
            }
        }
        private int _summaryTotalLinesNumber;

        public decimal TotalPriceAfterTaxes
        {
            get { return _totalPriceAfterTaxes; }
            set
            {
                _totalPriceAfterTaxes = value;
            }
        }
        private decimal _totalPriceAfterTaxes;

        public decimal TotalPriceBeforeTaxes
        {
            get { return _totalPriceBeforeTaxes; }
            set
            {
                _totalPriceBeforeTaxes = value;
            }
        }
        private decimal _totalPriceBeforeTaxes;
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrder NewCSPS_OpenOrder()
        {
            return new CSPS_OpenOrder();
        }
        #endregion
    }
}
