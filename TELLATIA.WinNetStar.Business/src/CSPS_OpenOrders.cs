/*
 * Models open orders as a CSLA editable list of order objects, each a flat record of header values
 * plus several child lists. Data-bound AddNew and code in this assembly get orders through the
 * internal factory. Every order builds its child lists in field initializers when it is
 * constructed, so they exist from the start and cannot be swapped later. Every setter just stores
 * its value: the class has no validation rules, no calculated properties and no persistence
 * methods. Totals, counts and summaries therefore hold whatever the code that fills the order
 * writes into them.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrders</summary>
    [Serializable()]
    public class CSPS_OpenOrders : BusinessListBase<CSPS_OpenOrders, CSPS_OpenOrder>
    {
        #region Factory Methods
        /// <summary>
        /// BindingList.AddNew calls this override and hands back the returned object as the newly
        /// added row. The order therefore has to be in the list before it is returned; the grid or
        /// caller then fills in its properties.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_OpenOrder item = CSPS_OpenOrder.NewCSPS_OpenOrder();
            base.Add(item);
            return item;
        }

        /// <summary>
        /// Internal, so only code in this assembly creates the list. It starts with no orders, and
        /// rows are added either by AddNew or by Add calls from that code.
        /// </summary>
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
        /// <summary>
        /// Every property in this class has the same shape: a getter that returns a private field
        /// and a setter that assigns it directly. There is no PropertyHasChanged or MarkDirty call,
        /// so setting a value does not by itself mark the order dirty, raise PropertyChanged or run
        /// validation. String fields start as string.Empty, so they read as empty rather than null
        /// until something assigns null.
        /// </summary>
        public string BDAAssistReportNumber
        {
            get { return _bDAAssistReportNumber; }
            set
            {
                _bDAAssistReportNumber = value;
            }
        }
        private string _bDAAssistReportNumber = string.Empty;

        /// <summary>
        /// The BDA fields from here on are stored strings, ints and DateTimes with no rule linking
        /// them. BDAEmail and the phone fields are not checked for format.
        /// </summary>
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

        /// <summary>
        /// Holds the customer request date as text. The DateTime BDADateCustomerRequest further
        /// down is a separate field, and nothing here converts or syncs one from the other, so code
        /// that fills an order must set both if both are read.
        /// </summary>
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

        /// <summary>
        /// DateTime fields start at DateTime.MinValue, the same value default(DateTime) gives, so
        /// an unset time reads as MinValue rather than as missing. Readers that need to tell unset
        /// from set have to test for that value.
        /// </summary>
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

        /// <summary>
        /// Stores only a DateTime, keeping whatever Kind the caller's value had. The time zone
        /// lives as free text in BDATimeZoneCustomerRequest, and no code in this class applies it.
        /// </summary>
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

        /// <summary>
        /// An int that starts at 0, so an order with no earlier part order and one never filled in
        /// both read as 0.
        /// </summary>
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

        /// <summary>
        /// The warranty start and end dates are each kept twice, as strings here and as DateTime
        /// properties later in the class. The pairs are independent fields, and nothing here
        /// compares start with end.
        /// </summary>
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

        /// <summary>
        /// Defaults to false. The class only stores the flag and never consults it, so it has no
        /// effect on the SummaryBackOrdered values, which are set separately.
        /// </summary>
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

        /// <summary>
        /// Free-text currency. The decimal price and amount fields hold bare numbers, and nothing
        /// in this class links them to this value or converts between currencies.
        /// </summary>
        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
            }
        }
        private string _currency = string.Empty;

        /// <summary>
        /// The expense, tax and service-level child items each hold their own CustomerOrderNumber.
        /// Adding them to this order's lists does not copy this value into them, so code that fills
        /// the lists sets each one.
        /// </summary>
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        /// <summary>
        /// A plain flag, stored apart from the HeaderDFSCustomerPickups list; changing one does not
        /// add to, clear or otherwise touch the other.
        /// </summary>
        public bool CustomerPickup
        {
            get { return _customerPickup; }
            set
            {
                _customerPickup = value;
            }
        }
        private bool _customerPickup;

        /// <summary>
        /// Get-only: the list is created once per order by the field initializer below, before any
        /// constructor body runs. Callers change the lines through Add, AddNew or Remove on this
        /// instance and cannot replace the list.
        /// </summary>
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

        /// <summary>
        /// ListPrice and NetPrice are stored figures. Neither is computed from the Details lines or
        /// the discount fields, so changing a line leaves both unchanged.
        /// </summary>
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

        /// <summary>
        /// A stored count, independent of Details.Count and of SummaryTotalLinesNumber. For
        /// example, adding three lines through Details.AddNew leaves it at whatever value it had
        /// before.
        /// </summary>
        public int NumberOfLines
        {
            get { return _numberOfLines; }
            set
            {
                _numberOfLines = value;
            }
        }
        private int _numberOfLines;

        /// <summary>
        /// The OTS fields form a ship-to block of strings, each starting empty. No field is
        /// required or checked for format, including OTSZipCode and OTSCountry.
        /// </summary>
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

        /// <summary>
        /// Only a string form of the order date is kept, with no DateTime counterpart in this
        /// class, so sorting or comparing orders by date means parsing this text first.
        /// </summary>
        public string OrderDateString
        {
            get { return _orderDateString; }
            set
            {
                _orderDateString = value;
            }
        }
        private string _orderDateString = string.Empty;

        /// <summary>
        /// OrderNumber is an int and CustomerOrderNumber a string; they are separate fields, and
        /// neither is derived from the other.
        /// </summary>
        public int OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
            }
        }
        private int _orderNumber;

        /// <summary>
        /// The numeric OrderType and its OrderTypeDescription text are set independently, so a
        /// changed type keeps its old description until that is set too.
        /// </summary>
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

        /// <summary>
        /// The Summary fields come in groups per status, such as Accepted, Cancelled, Dispatched or
        /// Invoiced, each with a Number as int plus an Amount and a Weight as decimal, all starting
        /// at 0. The groups are not summed or compared. For instance, SummaryAcceptedNumber 4 and
        /// SummaryCancelledNumber 2 can stand beside any SummaryTotalLinesNumber, even 3, without
        /// error.
        /// </summary>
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

        /// <summary>
        /// The TotalLines group is likewise stored rather than computed from Details or from the
        /// other Summary groups.
        /// </summary>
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

        /// <summary>
        /// Both totals are stored values. HeaderTaxes entries of 2.50 and 1.50 on an order with
        /// TotalPriceBeforeTaxes 100 do not make TotalPriceAfterTaxes 104 unless code sets it so.
        /// </summary>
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

        /// <summary>
        /// This class has no code that parses into this field or formats out of its string twin;
        /// each keeps whatever was last written to it.
        /// </summary>
        public DateTime BDADateCustomerRequest
        {
            get { return _bDADateCustomerRequest; }
            set
            {
                _bDADateCustomerRequest = value;
            }
        }
        private DateTime _bDADateCustomerRequest = DateTime.MinValue;

        public DateTime BDAWarrantyEndDate
        {
            get { return _bDAWarrantyEndDate; }
            set
            {
                _bDAWarrantyEndDate = value;
            }
        }
        private DateTime _bDAWarrantyEndDate = DateTime.MinValue;

        public DateTime BDAWarrantyStartDate
        {
            get { return _bDAWarrantyStartDate; }
            set
            {
                _bDAWarrantyStartDate = value;
            }
        }
        private DateTime _bDAWarrantyStartDate = DateTime.MinValue;

        /// <summary>
        /// From here several figures come as Amount and Order pairs of decimals (BasicDiscount,
        /// Commitment, PRD, PromoDiscount, PromoPrice), the same shape the expense and tax items
        /// use. The two values of a pair are independent fields, and neither feeds NetPrice or the
        /// totals.
        /// </summary>
        public decimal BasicDiscountAmount
        {
            get { return _basicDiscountAmount; }
            set
            {
                _basicDiscountAmount = value;
            }
        }
        private decimal _basicDiscountAmount;

        public decimal BasicDiscountOrder
        {
            get { return _basicDiscountOrder; }
            set
            {
                _basicDiscountOrder = value;
            }
        }
        private decimal _basicDiscountOrder;

        public decimal CommitmentAmount
        {
            get { return _commitmentAmount; }
            set
            {
                _commitmentAmount = value;
            }
        }
        private decimal _commitmentAmount;

        public decimal CommitmentOrder
        {
            get { return _commitmentOrder; }
            set
            {
                _commitmentOrder = value;
            }
        }
        private decimal _commitmentOrder;

        /// <summary>
        /// The six header lists are get-only. Each is built when the order is constructed by
        /// calling its list type's New factory once per order, so a property returns the same
        /// instance for the whole life of a given order.
        /// </summary>
        public CSPS_HeaderDFSCustomerPickups HeaderDFSCustomerPickups
        {
            get { return _headerDFSCustomerPickups; }
        }
        private CSPS_HeaderDFSCustomerPickups _headerDFSCustomerPickups = CSPS_HeaderDFSCustomerPickups.NewCSPS_HeaderDFSCustomerPickups();

        public CSPS_HeaderDFSPromotions HeaderDFSPromotions
        {
            get { return _headerDFSPromotions; }
        }
        private CSPS_HeaderDFSPromotions _headerDFSPromotions = CSPS_HeaderDFSPromotions.NewCSPS_HeaderDFSPromotions();

        /// <summary>
        /// HeaderExpenses and HeaderTaxes use the expense and tax lists of this assembly, which
        /// start empty and create each new entry as a child through AddNew.
        /// </summary>
        public CSPS_OpenOrderExpenses HeaderExpenses
        {
            get { return _headerExpenses; }
        }
        private CSPS_OpenOrderExpenses _headerExpenses = CSPS_OpenOrderExpenses.NewCSPS_OpenOrderExpenses();

        public CSPS_HeaderMessages HeaderMessages
        {
            get { return _headerMessages; }
        }
        private CSPS_HeaderMessages _headerMessages = CSPS_HeaderMessages.NewCSPS_HeaderMessages();

        public CSPS_OpenOrderTaxes HeaderTaxes
        {
            get { return _headerTaxes; }
        }
        private CSPS_OpenOrderTaxes _headerTaxes = CSPS_OpenOrderTaxes.NewCSPS_OpenOrderTaxes();

        public CSPS_HeaderCoProductPromotions HeadercoProductPromotions
        {
            get { return _headercoProductPromotions; }
        }
        private CSPS_HeaderCoProductPromotions _headercoProductPromotions = CSPS_HeaderCoProductPromotions.NewCSPS_HeaderCoProductPromotions();

        /// <summary>
        /// Only a string is kept for the last simulation date, with no DateTime twin, unlike the
        /// request and warranty dates.
        /// </summary>
        public string LastSimulationDateString
        {
            get { return _lastSimulationDateString; }
            set
            {
                _lastSimulationDateString = value;
            }
        }
        private string _lastSimulationDateString = string.Empty;

        /// <summary>
        /// LinkedCustomerOrderCode and LinkedOrderMessage are free text. Nothing here looks up the
        /// linked order or checks that the code matches any CustomerOrderNumber.
        /// </summary>
        public string LinkedCustomerOrderCode
        {
            get { return _linkedCustomerOrderCode; }
            set
            {
                _linkedCustomerOrderCode = value;
            }
        }
        private string _linkedCustomerOrderCode = string.Empty;

        public string LinkedOrderMessage
        {
            get { return _linkedOrderMessage; }
            set
            {
                _linkedOrderMessage = value;
            }
        }
        private string _linkedOrderMessage = string.Empty;

        /// <summary>
        /// Stored counts kept apart from the lists: neither value is read from HeaderMessages or
        /// the promotion lists, so each has to be set alongside them.
        /// </summary>
        public int NumberOfErrors
        {
            get { return _numberOfErrors; }
            set
            {
                _numberOfErrors = value;
            }
        }
        private int _numberOfErrors;

        public int NumberOfPromotions
        {
            get { return _numberOfPromotions; }
            set
            {
                _numberOfPromotions = value;
            }
        }
        private int _numberOfPromotions;

        public decimal PRDAmount
        {
            get { return _pRDAmount; }
            set
            {
                _pRDAmount = value;
            }
        }
        private decimal _pRDAmount;

        public decimal PRDOrder
        {
            get { return _pRDOrder; }
            set
            {
                _pRDOrder = value;
            }
        }
        private decimal _pRDOrder;

        public decimal PromoDiscountAmount
        {
            get { return _promoDiscountAmount; }
            set
            {
                _promoDiscountAmount = value;
            }
        }
        private decimal _promoDiscountAmount;

        public decimal PromoDiscountOrder
        {
            get { return _promoDiscountOrder; }
            set
            {
                _promoDiscountOrder = value;
            }
        }
        private decimal _promoDiscountOrder;

        public decimal PromoPriceAmount
        {
            get { return _promoPriceAmount; }
            set
            {
                _promoPriceAmount = value;
            }
        }
        private decimal _promoPriceAmount;

        public decimal PromoPriceOrder
        {
            get { return _promoPriceOrder; }
            set
            {
                _promoPriceOrder = value;
            }
        }
        private decimal _promoPriceOrder;

        /// <summary>
        /// ReturnCode and ReturnDescription are both strings starting empty, so an order never
        /// filled in has an empty code, not a null one.
        /// </summary>
        public string ReturnCode
        {
            get { return _returnCode; }
            set
            {
                _returnCode = value;
            }
        }
        private string _returnCode = string.Empty;

        public string ReturnDescription
        {
            get { return _returnDescription; }
            set
            {
                _returnDescription = value;
            }
        }
        private string _returnDescription = string.Empty;

        /// <summary>
        /// Get-only list of this assembly's service-level items, created empty with the order. Each
        /// item holds its own warehouse code and description.
        /// </summary>
        public CSPS_OpenOrderServiceLevels ServiceLevels
        {
            get { return _serviceLevels; }
        }
        private CSPS_OpenOrderServiceLevels _serviceLevels = CSPS_OpenOrderServiceLevels.NewCSPS_OpenOrderServiceLevels();

        /// <summary>
        /// From here on come the Weight members of the groups started above (Accepted, Cancelled
        /// and TotalLines), along with complete groups for the other statuses.
        /// </summary>
        public decimal SummaryAcceptedWeight
        {
            get { return _summaryAcceptedWeight; }
            set
            {
                _summaryAcceptedWeight = value;
            }
        }
        private decimal _summaryAcceptedWeight;

        public decimal SummaryAssignedAmount
        {
            get { return _summaryAssignedAmount; }
            set
            {
                _summaryAssignedAmount = value;
            }
        }
        private decimal _summaryAssignedAmount;

        public int SummaryAssignedNumber
        {
            get { return _summaryAssignedNumber; }
            set
            {
                _summaryAssignedNumber = value;
            }
        }
        private int _summaryAssignedNumber;

        public decimal SummaryAssignedWeight
        {
            get { return _summaryAssignedWeight; }
            set
            {
                _summaryAssignedWeight = value;
            }
        }
        private decimal _summaryAssignedWeight;

        /// <summary>
        /// The BackOrdered group is stored on its own; BackOrderNotAllowed being true does not hold
        /// it at zero.
        /// </summary>
        public decimal SummaryBackOrderedAmount
        {
            get { return _summaryBackOrderedAmount; }
            set
            {
                _summaryBackOrderedAmount = value;
            }
        }
        private decimal _summaryBackOrderedAmount;

        public int SummaryBackOrderedNumber
        {
            get { return _summaryBackOrderedNumber; }
            set
            {
                _summaryBackOrderedNumber = value;
            }
        }
        private int _summaryBackOrderedNumber;

        public decimal SummaryBackOrderedWeight
        {
            get { return _summaryBackOrderedWeight; }
            set
            {
                _summaryBackOrderedWeight = value;
            }
        }
        private decimal _summaryBackOrderedWeight;

        public decimal SummaryCancelledWeight
        {
            get { return _summaryCancelledWeight; }
            set
            {
                _summaryCancelledWeight = value;
            }
        }
        private decimal _summaryCancelledWeight;

        public decimal SummaryConfirmedAmount
        {
            get { return _summaryConfirmedAmount; }
            set
            {
                _summaryConfirmedAmount = value;
            }
        }
        private decimal _summaryConfirmedAmount;

        public int SummaryConfirmedNumber
        {
            get { return _summaryConfirmedNumber; }
            set
            {
                _summaryConfirmedNumber = value;
            }
        }
        private int _summaryConfirmedNumber;

        public decimal SummaryConfirmedWeight
        {
            get { return _summaryConfirmedWeight; }
            set
            {
                _summaryConfirmedWeight = value;
            }
        }
        private decimal _summaryConfirmedWeight;

        public decimal SummaryDeferredAmount
        {
            get { return _summaryDeferredAmount; }
            set
            {
                _summaryDeferredAmount = value;
            }
        }
        private decimal _summaryDeferredAmount;

        public int SummaryDeferredNumber
        {
            get { return _summaryDeferredNumber; }
            set
            {
                _summaryDeferredNumber = value;
            }
        }
        private int _summaryDeferredNumber;

        public decimal SummaryDeferredWeight
        {
            get { return _summaryDeferredWeight; }
            set
            {
                _summaryDeferredWeight = value;
            }
        }
        private decimal _summaryDeferredWeight;

        public decimal SummaryDispatchedAmount
        {
            get { return _summaryDispatchedAmount; }
            set
            {
                _summaryDispatchedAmount = value;
            }
        }
        private decimal _summaryDispatchedAmount;

        public int SummaryDispatchedNumber
        {
            get { return _summaryDispatchedNumber; }
            set
            {
                _summaryDispatchedNumber = value;
            }
        }
        private int _summaryDispatchedNumber;

        public decimal SummaryDispatchedWeight
        {
            get { return _summaryDispatchedWeight; }
            set
            {
                _summaryDispatchedWeight = value;
            }
        }
        private decimal _summaryDispatchedWeight;

        public decimal SummaryInvoicedAmount
        {
            get { return _summaryInvoicedAmount; }
            set
            {
                _summaryInvoicedAmount = value;
            }
        }
        private decimal _summaryInvoicedAmount;

        public int SummaryInvoicedNumber
        {
            get { return _summaryInvoicedNumber; }
            set
            {
                _summaryInvoicedNumber = value;
            }
        }
        private int _summaryInvoicedNumber;

        public decimal SummaryInvoicedWeight
        {
            get { return _summaryInvoicedWeight; }
            set
            {
                _summaryInvoicedWeight = value;
            }
        }
        private decimal _summaryInvoicedWeight;

        public decimal SummaryPackedAmount
        {
            get { return _summaryPackedAmount; }
            set
            {
                _summaryPackedAmount = value;
            }
        }
        private decimal _summaryPackedAmount;

        public int SummaryPackedNumber
        {
            get { return _summaryPackedNumber; }
            set
            {
                _summaryPackedNumber = value;
            }
        }
        private int _summaryPackedNumber;

        public decimal SummaryPackedWeight
        {
            get { return _summaryPackedWeight; }
            set
            {
                _summaryPackedWeight = value;
            }
        }
        private decimal _summaryPackedWeight;

        /// <summary>
        /// Reserved and ReservedForCredit are two separate groups; a quantity in one is not
        /// subtracted from or added to the other.
        /// </summary>
        public decimal SummaryReservedAmount
        {
            get { return _summaryReservedAmount; }
            set
            {
                _summaryReservedAmount = value;
            }
        }
        private decimal _summaryReservedAmount;

        public decimal SummaryReservedForCreditAmount
        {
            get { return _summaryReservedForCreditAmount; }
            set
            {
                _summaryReservedForCreditAmount = value;
            }
        }
        private decimal _summaryReservedForCreditAmount;

        public int SummaryReservedForCreditNumber
        {
            get { return _summaryReservedForCreditNumber; }
            set
            {
                _summaryReservedForCreditNumber = value;
            }
        }
        private int _summaryReservedForCreditNumber;

        public decimal SummaryReservedForCreditWeight
        {
            get { return _summaryReservedForCreditWeight; }
            set
            {
                _summaryReservedForCreditWeight = value;
            }
        }
        private decimal _summaryReservedForCreditWeight;

        public int SummaryReservedNumber
        {
            get { return _summaryReservedNumber; }
            set
            {
                _summaryReservedNumber = value;
            }
        }
        private int _summaryReservedNumber;

        public decimal SummaryReservedWeight
        {
            get { return _summaryReservedWeight; }
            set
            {
                _summaryReservedWeight = value;
            }
        }
        private decimal _summaryReservedWeight;

        public decimal SummarySuspendedAmount
        {
            get { return _summarySuspendedAmount; }
            set
            {
                _summarySuspendedAmount = value;
            }
        }
        private decimal _summarySuspendedAmount;

        public int SummarySuspendedNumber
        {
            get { return _summarySuspendedNumber; }
            set
            {
                _summarySuspendedNumber = value;
            }
        }
        private int _summarySuspendedNumber;

        public decimal SummarySuspendedWeight
        {
            get { return _summarySuspendedWeight; }
            set
            {
                _summarySuspendedWeight = value;
            }
        }
        private decimal _summarySuspendedWeight;

        public decimal SummaryTotalLinesWeight
        {
            get { return _summaryTotalLinesWeight; }
            set
            {
                _summaryTotalLinesWeight = value;
            }
        }
        private decimal _summaryTotalLinesWeight;

        public decimal SummaryWrongAmount
        {
            get { return _summaryWrongAmount; }
            set
            {
                _summaryWrongAmount = value;
            }
        }
        private decimal _summaryWrongAmount;

        public int SummaryWrongNumber
        {
            get { return _summaryWrongNumber; }
            set
            {
                _summaryWrongNumber = value;
            }
        }
        private int _summaryWrongNumber;

        public decimal SummaryWrongWeight
        {
            get { return _summaryWrongWeight; }
            set
            {
                _summaryWrongWeight = value;
            }
        }
        private decimal _summaryWrongWeight;

        /// <summary>
        /// A stored flag starting false. Nothing in this class reads it or ties it to the
        /// service-level warehouse data.
        /// </summary>
        public bool WHAvailabilityIndicator
        {
            get { return _wHAvailabilityIndicator; }
            set
            {
                _wHAvailabilityIndicator = value;
            }
        }
        private bool _wHAvailabilityIndicator;
        #endregion

        #region Factory Methods
        /// <summary>
        /// Builds an order with a plain constructor, so all field initializers run and every child
        /// list exists before the order is returned. AddNewCore on the order list and code in this
        /// assembly use this factory.
        /// </summary>
        internal static CSPS_OpenOrder NewCSPS_OpenOrder()
        {
            return new CSPS_OpenOrder();
        }
        #endregion
    }
}
