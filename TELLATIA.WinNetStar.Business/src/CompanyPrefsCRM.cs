/*
 * Holds one company's CRM preference settings as a CSLA editable object that is created, loaded,
 * inserted, updated and deleted through stored procedures keyed by company id. Callers get
 * instances only through the static factory methods. These wrap the id in the nested Criteria and
 * hand it to the data portal, which then runs the matching DataPortal_ method. Each preference is
 * a private field behind a property whose setter reports changes to CSLA, so IsDirty decides
 * whether an update reaches the database. FetchObject copies one reader row into the fields and
 * tolerates absent columns for many settings. The insert and update paths send the fields back as
 * stored procedure parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A CompanyPrefsCRM business object (CSLA enabled).
    /// </summary>
    /// <remarks>
    /// This is a generated <see cref="CompanyPrefsCRM"/> business object.
    /// This class is a CSLA .NET (Business Framework for .NET) enabled
    /// object.
    /// </remarks>
    [Serializable]
    public class CompanyPrefsCRM : BusinessBase<CompanyPrefsCRM>
    {
        #region SSOOverrideStartDate property

        private bool _sSOOverrideStartDate;

        /// <summary>
        /// SSOOverrideStartDate property
        /// </summary>
        public bool SSOOverrideStartDate
        {
            get
            {
                return _sSOOverrideStartDate;
            }
            set
            {
                // Most setters in this class follow this pattern. PropertyHasChanged runs only
                // when the value really differs. In CSLA that marks the object dirty, rechecks
                // rules for the property and raises PropertyChanged. Assigning the current value
                // therefore leaves IsDirty untouched, and DataPortal_Update then skips the stored
                // procedure call when nothing else changed.
                if (!_sSOOverrideStartDate.Equals(value))
                {
                    _sSOOverrideStartDate = value;
                    PropertyHasChanged("SSOOverrideStartDate");
                }
            }
        }

        #endregion

        #region PrintAccountingEntriesUponSettlement property

        /// <summary>
        /// Read in FetchObject from the PrintAccountingEntriesUponSettlement column. A missing
        /// column sets it to false in the catch block rather than failing the whole fetch.
        /// </summary>
        private bool _PrintAccountingEntriesUponSettlement;

 
        /// <summary>
        /// PrintAccountingEntriesUponSettlement property
        /// </summary>
        public bool PrintAccountingEntriesUponSettlement
        {
            get
            {
                return _PrintAccountingEntriesUponSettlement;
            }
            set
            {
                if (!_PrintAccountingEntriesUponSettlement.Equals(value))
                {
                    _PrintAccountingEntriesUponSettlement = value;
                    PropertyHasChanged("PrintAccountingEntriesUponSettlement");
                }
            }
        }

        #endregion

        #region IncludeAllROsOnCalendar property

        /// <summary>
        /// Read from IncludeAllROsOnCalendar inside a try block with an empty catch. If the column
        /// is absent, the field keeps its default false.
        /// </summary>
        private bool _includeAllROsOnCalendar;

        /// <summary>
        /// Include All ROs On Calendar property.
        /// </summary>
        public bool IncludeAllROsOnCalendar
        {
            get
            {
                return _includeAllROsOnCalendar;
            }
            set
            {
                if (!_includeAllROsOnCalendar.Equals(value))
                {
                    _includeAllROsOnCalendar = value;
                    PropertyHasChanged("IncludeAllROsOnCalendar");
                }
            }
        }

        #endregion

        #region StreamlinedClockIn property

        /// <summary>
        /// Read before ArbitraryROClockIn in FetchObject because that field's fallback is derived
        /// from this one. A missing column sets this to false.
        /// </summary>
        private bool _streamlinedClockIn;

        /// <summary>
        /// StreamlinedClockIn property
        /// </summary>
        public bool StreamlinedClockIn
        {
            get
            {
                return _streamlinedClockIn;
            }
            set
            {
                if (!_streamlinedClockIn.Equals(value))
                {
                    _streamlinedClockIn = value;
                    PropertyHasChanged("StreamlinedClockIn");
                }
            }
        }

        #endregion

        #region ArbitraryROClockIn property

        /// <summary>
        /// FetchObject first sets this to the opposite of StreamlinedClockIn and then overwrites it
        /// from the ArbitraryROClockIn column. For example, if the streamlined column holds true
        /// and the arbitrary column is missing, this ends up false; if both columns are missing,
        /// streamlined falls back to false and this becomes true.
        /// </summary>
        private bool _arbitraryROClockIn;


        /// <summary>
        /// Arbitrary RO ClockIn property.
        /// </summary>
        public bool ArbitraryROClockIn
        {
            get
            {
                return _arbitraryROClockIn;
            }
            set
            {
                if (!_arbitraryROClockIn.Equals(value))
                {
                    _arbitraryROClockIn = value;
                    PropertyHasChanged("ArbitraryROClockIn");
                }
            }
        }
        #endregion

        #region EnableArbitraryROClockIn property
        // added this boolean so that we can control when the user option should be enabled since it is all software driven - if it is, then we can set logically it
        private bool _enableArbitraryROClockIn = true;
        /// <summary>
        /// The initializer true applies only to objects made by NewCompanyPrefsCRM. FetchObject
        /// sets the field to false before reading the EnableArbitraryROClockIn column, so a fetched
        /// object whose result set lacks that column reports false, not true.
        /// </summary>
        public bool EnableArbitraryROClockIn
        {
            get
            {
                return _enableArbitraryROClockIn;
            }
            set
            {
                if (!_enableArbitraryROClockIn.Equals(value))
                {
                    _enableArbitraryROClockIn = value;
                    PropertyHasChanged("EnableArbitraryROClockIn");
                }
            }
        }
        #endregion

        #region DisableSettleToWGIfSold property
        // added this boolean so that we can control when to disable the user option for settlements going to WG if the underlying WG is sold
        private bool _disableSettleToWGIfSold = true;
        /// <summary>
        /// The same two-step default as EnableArbitraryROClockIn applies. A new object starts true,
        /// but FetchObject resets the field to false before reading DisableSettleToWGIfSold, so a
        /// missing column yields false on a fetched object.
        /// </summary>
        public bool DisableSettleToWGIfSold
        {
            get
            {
                return _disableSettleToWGIfSold;
            }
            set
            {
                if (!_disableSettleToWGIfSold.Equals(value))
                {
                    _disableSettleToWGIfSold = value;
                    PropertyHasChanged("DisableSettleToWGIfSold");
                }
            }
        }
        #endregion

        #region PrintPartNumberOnly
        /// <summary>
        /// Unlike EnableArbitraryROClockIn, FetchObject does not reset this field before reading
        /// PrintPartNumberOnly, and the catch is empty. A missing column therefore keeps the
        /// initializer's true on a fetched object as well as on a new one.
        /// </summary>
        private bool _printPartNumberOnly = true;

        /// <summary>
        /// Prefs override of item description
        /// </summary>
        public bool PrintPartNumberOnly
		{
            get
            {
                return _printPartNumberOnly;
            }
            set
            {
                if (!_printPartNumberOnly.Equals(value))
                {
                    _printPartNumberOnly = value;
                    PropertyHasChanged("PrintPartNumberOnly");
                }
            }
        }
        #endregion



        #region AllowEditCorePriceInItemMaster property
        // added this boolean so that we can control when the core price is editable or not
        private bool _allowEditCorePriceInItemMaster = false;
        /// <summary>
        /// Read from AllowEditCorePriceInItemMaster in a try block with an empty catch, so a
        /// missing column keeps false.
        /// </summary>
        public bool AllowEditCorePriceInItemMaster
        {
            get
            {
                return _allowEditCorePriceInItemMaster;
            }
            set
            {
                if (!_allowEditCorePriceInItemMaster.Equals(value))
                {
                    _allowEditCorePriceInItemMaster = value;
                    PropertyHasChanged("AllowEditCorePriceInItemMaster");
                }
            }
        }
        #endregion

        #region EnterprisePartList property

        /// <summary>
        /// Loaded from a column spelled EnterprisePartsList, with a trailing s. The stored
        /// procedure parameter uses that spelling too, not this property's name. The read is not
        /// guarded, so the column must be present for a fetch to succeed.
        /// </summary>
        private bool _enterprisePartList;

		
        /// <summary>
        /// Enterprise Part List property.
        /// </summary>
        public bool EnterprisePartList
		{
            get
            {
                return _enterprisePartList;
            }
            set
            {
                if (!_enterprisePartList.Equals(value))
                {
                    _enterprisePartList = value;
                    PropertyHasChanged("EnterprisePartList");
                }
            }
        }

        #endregion

        #region UseInitiationDatePM property

        /// <summary>
        /// Read without a try block from UseInitiationDatePM, so the column must exist in the fetch
        /// result.
        /// </summary>
        private bool _useInitiationDatePM;

		
        /// <summary>
        /// UseInitiationDate
        /// when set to false, use current datetime
        /// when set to true, use repair order initiation date
        /// </summary>
        public bool UseInitiationDatePM
		{
            get
            {
                return _useInitiationDatePM;
            }
            set
            {
                if (!_useInitiationDatePM.Equals(value))
                {
                    _useInitiationDatePM = value;
                    PropertyHasChanged("UseInitiationDatePM");
                }
            }
        }

        #endregion

        #region ShowContractInsuranceOperator property
 
        /// <summary>
        /// Loaded unguarded from ShowContractInsuranceOperator. A database null comes back as false
        /// through SafeDataReader.
        /// </summary>
        private bool _ShowContractInsuranceOperator;

  
        /// <summary>
        /// Show Contract Insurance Operator
        /// </summary>
        public bool ShowContractInsuranceOperator
        {
            get
            {
                return _ShowContractInsuranceOperator;
            }
            set
            {
                if (!_ShowContractInsuranceOperator.Equals(value))
                {
                    _ShowContractInsuranceOperator = value;
                    PropertyHasChanged("ShowContractInsuranceOperator");
                }
            }
        }


        #endregion

        #region PartsBuilderSuspenseAccount property

        /// <summary>
        /// DataPortal_Create explicitly sets this account number to 0 for a new object, and
        /// FetchObject reads it unguarded from PartsBuilderSuspenseAccount.
        /// </summary>
        private int _partsBuilderSuspenseAccount;

		
        /// <summary>
        /// P.B. Suspense Account").
        /// </summary>
        public int PartsBuilderSuspenseAccount
		{
            get
            {
                return _partsBuilderSuspenseAccount;
            }
            set
            {
                if (!_partsBuilderSuspenseAccount.Equals(value))
                {
                    _partsBuilderSuspenseAccount = value;
                    PropertyHasChanged("PartsBuilderSuspenseAccount");
                }
            }
        }

        #endregion
        #region UseDefaultIAAccount property

        /// <summary>
        /// Read from UseDefaultIAAccount in its own try block with an empty catch, so a missing
        /// column keeps false without affecting IAAccount.
        /// </summary>
        private bool _useDefaultIAAccount;

        public bool UseDefaultIAAccount
        {
            get
            {
                return _useDefaultIAAccount;
            }
            set
            {
                if (!_useDefaultIAAccount.Equals(value))
                {
                    _useDefaultIAAccount = value;
                    PropertyHasChanged("UseDefaultIAAccount");
                }
            }
        }

        #endregion

        #region IAAccount property

        /// <summary>
        /// Read in a separate try block from UseDefaultIAAccount, so either column can be missing
        /// on its own. A missing IAAccount column keeps 0. Insert and update send it as IAAccount.
        /// </summary>
        private int _iAAccount;

        /// <summary>
        /// I.A. Account").
        /// </summary>
        public int IAAccount
        {
            get
            {
                return _iAAccount;
            }
            set
            {
                if (!_iAAccount.Equals(value))
                {
                    _iAAccount = value;
                    PropertyHasChanged("IAAccount");
                }
            }
        }

        #endregion

        #region POS/WG Req. Ship On _ Shipping Flags


        #region POSReqShipOnEstimate property
        /// <summary>
        /// This flag and the next five ship flags are read in one try block, in the order POS
        /// estimate, sales order, invoice, then the three WG/POS flags. If one column is missing,
        /// the flags read before it keep their database values and the rest stay false. For
        /// example, a missing POSReqShipOnInvoice leaves the first two loaded and the last four
        /// false.
        /// </summary>
        private bool _posReqShipOnEstimate;

        /// <summary>
        /// POS Req. Ship. On Estimates").
        /// </summary>
        public bool POSReqShipOnEstimate
        {
            get
            {
                return _posReqShipOnEstimate;
            }
            set
            {
                if (!_posReqShipOnEstimate.Equals(value))
                {
                    _posReqShipOnEstimate = value;
                    PropertyHasChanged("POSReqShipOnEstimate");
                }
            }
        }

        #endregion

        #region POSReqShipOnSalesOrder property

        /// <summary>
        /// Second in the shared ship-flag try block, so it loads only if POSReqShipOnEstimate was
        /// read first.
        /// </summary>
        private bool _posReqShipOnSalesOrder;

 
        /// <summary>
        /// POS Req. Ship On Sales Orders").
        /// </summary>
        public bool POSReqShipOnSalesOrder
        {
            get
            {
                return _posReqShipOnSalesOrder;
            }
            set
            {
                if (!_posReqShipOnSalesOrder.Equals(value))
                {
                    _posReqShipOnSalesOrder = value;
                    PropertyHasChanged("POSReqShipOnSalesOrder");
                }
            }
        }

        #endregion

        #region POSReqShipOnInvoice property

        /// <summary>
        /// Third in the shared ship-flag block. A failure here also leaves all three WG/POS ship
        /// flags at false.
        /// </summary>
        private bool _posReqShipOnInvoice;

 
        /// <summary>
        /// POS Req. Ship On Invoices").
        /// </summary>
        public bool POSReqShipOnInvoice
        {
            get
            {
                return _posReqShipOnInvoice;
            }
            set
            {
                if (!_posReqShipOnInvoice.Equals(value))
                {
                    _posReqShipOnInvoice = value;
                    PropertyHasChanged("POSReqShipOnInvoice");
                }
            }
        }

        #endregion

        #region WGPOSReqShipOnEstimate property

        /// <summary>
        /// Fourth in the shared ship-flag block, after the three POS flags.
        /// </summary>
        private bool _wgposReqShipOnEstimate;

        /// <summary>
        /// WG/POS Req. Ship. On Estimates").
        /// </summary>
        public bool WGPOSReqShipOnEstimate
        {
            get
            {
                return _wgposReqShipOnEstimate;
            }
            set
            {
                if (!_wgposReqShipOnEstimate.Equals(value))
                {
                    _wgposReqShipOnEstimate = value;
                    PropertyHasChanged("WGPOSReqShipOnEstimate");
                }
            }
        }

        #endregion

        #region WGPOSReqShipOnSalesOrder property

        /// <summary>
        /// Fifth in the shared ship-flag block.
        /// </summary>
        private bool _wgposReqShipOnSalesOrder;


        /// <summary>
        /// WG/POS Req. Ship On Sales Orders").
        /// </summary>
        public bool WGPOSReqShipOnSalesOrder
        {
            get
            {
                return _wgposReqShipOnSalesOrder;
            }
            set
            {
                if (!_wgposReqShipOnSalesOrder.Equals(value))
                {
                    _wgposReqShipOnSalesOrder = value;
                    PropertyHasChanged("WGPOSReqShipOnSalesOrder");
                }
            }
        }

        #endregion

        #region AutoReceiptDropShip property
        /// <summary>
        /// Loaded from a column named AutoReceiptDropShips, plural, and sent under that name. The
        /// read sits outside the preceding try block, so the column is required for the fetch to
        /// succeed.
        /// </summary>
        private bool _autoReceiptDropShips;

        /// <summary>
        /// Dropship orders are automatically receipted").
        /// </summary>
        public bool AutoReceiptDropShip
        {
            get
            {
                return _autoReceiptDropShips;
            }
            set
            {
                if (!_autoReceiptDropShips.Equals(value))
                {
                    _autoReceiptDropShips = value;
                    PropertyHasChanged("AutoReceiptDropShip");
                }
            }
        }
        #endregion
        #region AutoSaveSalesOrders property

        /// <summary>
        /// Read unguarded from AutoSaveSalesOrders right after AutoReceiptDropShips.
        /// </summary>
        private bool _autoSaveSalesOrders;

        /// <summary>
        /// Document(s) are automatically saved").
        /// </summary>
        public bool AutoSaveSalesOrders
        {
            get
            {
                return _autoSaveSalesOrders;
            }
            set
            {
                if (!_autoSaveSalesOrders.Equals(value))
                {
                    _autoSaveSalesOrders = value;
                    PropertyHasChanged("AutoSaveSalesOrders");
                }
            }
        }

        #endregion

        #region AutoSaveRepairOrders property

        /// <summary>
        /// Read unguarded from AutoSaveRepairOrders.
        /// </summary>
        private bool _autoSaveRepairOrders;

        /// <summary>
        /// Worksheet is automatically saved").
        /// </summary>
        public bool AutoSaveRepairOrders
        {
            get
            {
                return _autoSaveRepairOrders;
            }
            set
            {
                if (!_autoSaveRepairOrders.Equals(value))
                {
                    _autoSaveRepairOrders = value;
                    PropertyHasChanged("AutoSaveRepairOrders");
                }
            }
        }

        #endregion

        #region WGPOSReqShipOnInvoice property

        /// <summary>
        /// Last of the six ship flags in the shared try block. It is loaded only when all five
        /// columns before it were read successfully.
        /// </summary>
        private bool _wgposReqShipOnInvoice;

        /// <summary>
        /// WG/POS Req. Ship On Invoices").
        /// </summary>
        public bool WGPOSReqShipOnInvoice
        {
            get
            {
                return _wgposReqShipOnInvoice;
            }
            set
            {
                if (!_wgposReqShipOnInvoice.Equals(value))
                {
                    _wgposReqShipOnInvoice = value;
                    PropertyHasChanged("WGPOSReqShipOnInvoice");
                }
            }
        }

        #endregion
        #endregion

        #region RequireLineInPO property

        /// <summary>
        /// Loaded unguarded from RequireLineInPO.
        /// </summary>
        private bool _requireLineInPO;

		
        /// <summary>
        /// Require Line On Client PO").
        /// </summary>
        public bool RequireLineInPO
		{
            get
            {
                return _requireLineInPO;
            }
            // This setter has no equality check, so assigning the value it already holds still
            // raises PropertyHasChanged and marks the object dirty. A later Save then runs the
            // update procedure.
            set
            {
                _requireLineInPO = value;
                PropertyHasChanged("RequireLineInPO");
            }
        }

        #endregion

        #region RequireSupplierReference property

        /// <summary>
        /// Loaded unguarded from RequireSupplierReference.
        /// </summary>
        private bool _requireSupplierReference;

		
        /// <summary>
        /// Require Line On Supplier Reference").
        /// </summary>
        public bool RequireSupplierReference
		{
            get
            {
                return _requireSupplierReference;
            }
            // As with RequireLineInPO, setting an unchanged value still marks the object dirty.
            set
            {
                _requireSupplierReference = value;
                PropertyHasChanged("RequireSupplierReference");
            }
        }

        #endregion

        #region IncreaseUnitPriceMiscCharge property

        /// <summary>
        /// Read unguarded from AdjustQuantityMiscCharge and sent under the same parameter name.
        /// </summary>
        private bool _adjustQuantityMiscCharge;

		
        /// <summary>
        /// Increase Unit Price ").
        /// </summary>
        public bool AdjustQuantityMiscCharge
		{
            get
            {
                return _adjustQuantityMiscCharge;
            }
            // There is no equality check here either; any assignment marks the object dirty.
            set
            {
                _adjustQuantityMiscCharge = value;
                PropertyHasChanged("AdjustQuantityMiscCharge");
            }
        }

        #endregion

        #region PopulatePreviousRentalVariable property

        /// <summary>
        /// Loaded from a column named PopulatePreviousRentalVariables, with a trailing s, and sent
        /// under that name. The read is unguarded.
        /// </summary>
        private bool _populatePreviousRentalVariables;

		
        /// <summary>
        /// "Populate Previous Rental").
        /// </summary>
        public bool PopulatePreviousRentalVariable
		{
            get
            {
                return _populatePreviousRentalVariables;
            }
            set
            {
                // Any assignment, even of the current value, raises the change notification.
                _populatePreviousRentalVariables = value;
                PropertyHasChanged("PopulatePreviousRentalVariable");
            }
        }

        #endregion

        #region SuppressPrintAfterCCPreAuth property

        /// <summary>
        /// Read from SuppressPrintAfterCCPreAuth in a try block whose catch sets false.
        /// </summary>
        private bool _suppressPrintAfterCCPreAuth;

		
        /// <summary>
        /// "Suppress Print After CC PreAuth").
        /// </summary>
        public bool SuppressPrintAfterCCPreAuth
		{
            get
            {
                return _suppressPrintAfterCCPreAuth;
            }
            set
            {
                // This setter also skips the equality check, so every assignment marks the object
                // dirty.
                _suppressPrintAfterCCPreAuth = value;
                PropertyHasChanged("SuppressPrintAfterCCPreAuth");
            }
        }

        #endregion

        #region RequireRentalContractType property

        /// <summary>
        /// The last field FetchObject reads, inside a try block whose catch sets false.
        /// </summary>
        private bool _requireRentalContractType;

		
        /// <summary>
        /// "Require Rental Contract Type").
        /// </summary>
        public bool RequireRentalContractType
		{
            get
            {
                return _requireRentalContractType;
            }
            set
            {
                // Any assignment marks the object dirty, as with the other rental and PO flags
                // above.
                _requireRentalContractType = value;
                PropertyHasChanged("RequireRentalContractType");
            }
        }

        #endregion

        #region DisplayPOSCustomerNotes property

        /// <summary>
        /// Loaded unguarded from DisplayPOSCustomerNotes.
        /// </summary>
        private bool _displayPOSCustomerNotes;

 
        /// <summary>
        /// POS Display Customer Notes - indicator.
        /// </summary>
        public bool DisplayPOSCustomerNotes
        {
            get
            {
                return _displayPOSCustomerNotes;
            }
            set
            {
                if (!_displayPOSCustomerNotes.Equals(value))
                {
                    _displayPOSCustomerNotes = value;
                    PropertyHasChanged("DisplayPOSCustomerNotes");
                }
            }
        }

        #endregion

        #region ServiceNoOOSEstimate property

        /// <summary>
        /// This and the two following out-of-stock estimate flags are read unguarded from columns
        /// of the same names.
        /// </summary>
        private bool _serviceNoOOSEstimate;

 
        /// <summary>
        /// Service Estimate no OOS COniditon
        /// </summary>
        public bool ServiceNoOOSEstimate
        {
            get
            {
                return _serviceNoOOSEstimate;
            }
            set
            {
                if (!_serviceNoOOSEstimate.Equals(value))
                {
                    _serviceNoOOSEstimate = value;
                    PropertyHasChanged("ServiceNoOOSEstimate");
                }
            }
        }

        #endregion

        #region POSNoOOSEstimate property

        private bool _posNoOOSEstimate;

 
        /// <summary>
        /// POS Estimate no OOS Condition
        /// </summary>
        public bool POSNoOOSEstimate
        {
            get
            {
                return _posNoOOSEstimate;
            }
            set
            {
                if (!_posNoOOSEstimate.Equals(value))
                {
                    _posNoOOSEstimate = value;
                    PropertyHasChanged("POSNoOOSEstimate");
                }
            }
        }

        #endregion

        #region WGPOSNoOOSEstimate property

        private bool _wgposNoOOSEstimate;

 
        /// <summary>
        /// WG Parts Estimate no OOS Condition
        /// </summary>
        public bool WGPOSNoOOSEstimate
        {
            get
            {
                return _wgposNoOOSEstimate;
            }
            set
            {
                if (!_wgposNoOOSEstimate.Equals(value))
                {
                    _wgposNoOOSEstimate = value;
                    PropertyHasChanged("WGPOSNoOOSEstimate");
                }
            }
        }

        #endregion

        #region WGPOSIncludeMakeModel property

        /// <summary>
        /// Read from WGPOSIncludeMakeModel in its own try block, so a missing column keeps false.
        /// </summary>
        private bool _wgposIncludeMakeModel;

 
        /// <summary>
        /// WG Parts Estimate include make and model
        /// </summary>
        public bool WGPOSIncludeMakeModel
        {
            get
            {
                return _wgposIncludeMakeModel;
            }
            set
            {
                if (!_wgposIncludeMakeModel.Equals(value))
                {
                    _wgposIncludeMakeModel = value;
                    PropertyHasChanged("WGPOSIncludeMakeModel");
                }
            }
        }

        #endregion

        #region RequireReasonForPartDelete property
        /// <summary>
        /// Loaded unguarded from RequireReasonForPartDelete.
        /// </summary>
        private bool _requireReasonForPartDelete;
        /// <summary>
        /// Require Reason for Part Delete.
        /// </summary>
        public bool RequireReasonForPartDelete
        {
            get
            {
                return _requireReasonForPartDelete;
            }
            set
            {
                if (!_requireReasonForPartDelete.Equals(value))
                {
                    _requireReasonForPartDelete = value;
                    PropertyHasChanged("RequireReasonForPartDelete");
                }
            }
        }
        #endregion

        #region PrintDatesOnRentalInvoice property

        /// <summary>
        /// This and the next three rental invoice print flags are read unguarded. The insert and
        /// update parameter lists send them in the order miles, hours, other, dates, which is not
        /// the fetch order; this is harmless because the parameters are matched by name.
        /// </summary>
        private bool _printDatesOnRentalInvoice;

 
        /// <summary>
        /// Print Dates on Rental Invoice.
        /// </summary>
        public bool PrintDatesOnRentalInvoice
        {
            get
            {
                return _printDatesOnRentalInvoice;
            }
            set
            {
                if (!_printDatesOnRentalInvoice.Equals(value))
                {
                    _printDatesOnRentalInvoice = value;
                    PropertyHasChanged("PrintDatesOnRentalInvoice");
                }
            }
        }

        #endregion

        #region PrintMilesOnRentalInvoice property

        private bool _printMilesOnRentalInvoice;

 
        /// <summary>
        /// Print Miles on Rental Invoice.
        /// </summary>
        public bool PrintMilesOnRentalInvoice
        {
            get
            {
                return _printMilesOnRentalInvoice;
            }
            set
            {
                if (!_printMilesOnRentalInvoice.Equals(value))
                {
                    _printMilesOnRentalInvoice = value;
                    PropertyHasChanged("PrintMilesOnRentalInvoice");
                }
            }
        }

        #endregion

        #region PrintHoursOnRentalInvoice property

        private bool _printHoursOnRentalInvoice;

 
        /// <summary>
        /// Print Hours on Rental Invoice.
        /// </summary>
        public bool PrintHoursOnRentalInvoice
        {
            get
            {
                return _printHoursOnRentalInvoice;
            }
            set
            {
                if (!_printHoursOnRentalInvoice.Equals(value))
                {
                    _printHoursOnRentalInvoice = value;
                    PropertyHasChanged("PrintHoursOnRentalInvoice");
                }
            }
        }

        #endregion

        #region PrintOtherOnRentalInvoice property

        private bool _printOtherOnRentalInvoice;

 
        /// <summary>
        /// Print Other on Rental Invoice.
        /// </summary>
        public bool PrintOtherOnRentalInvoice
        {
            get
            {
                return _printOtherOnRentalInvoice;
            }
            set
            {
                if (!_printOtherOnRentalInvoice.Equals(value))
                {
                    _printOtherOnRentalInvoice = value;
                    PropertyHasChanged("PrintOtherOnRentalInvoice");
                }
            }
        }

        #endregion

        #region DaysWarnInsuranceExpiration property

        /// <summary>
        /// The 30-day initializer only reaches the database for objects made by NewCompanyPrefsCRM
        /// and then saved. FetchObject overwrites it unguarded from DaysWarnInsuranceExpiration,
        /// and a database null becomes 0 through SafeDataReader.
        /// </summary>
        private int _daysWarnInsuranceExpiration = 30;

 
        /// <summary>
        /// Insurance warning occurs before expiration</summary>
        public int DaysWarnInsuranceExpiration
        {
            get
            {
                return _daysWarnInsuranceExpiration;
            }
            set
            {
                if (!_daysWarnInsuranceExpiration.Equals(value))
                {
                    _daysWarnInsuranceExpiration = value;
                    PropertyHasChanged("DaysWarnInsuranceExpiration");
                }
            }
        }

        #endregion

        #region WarnInsuranceExpiration property

        /// <summary>
        /// Read unguarded from WarnInsuranceExpiration after DaysWarnInsuranceExpiration.
        /// </summary>
        private bool _warnInsuranceExpiration;


        /// <summary>
        /// Warn user of insurance expiration.
        /// </summary>
        public bool WarnInsuranceExpiration
        {
            get
            {
                return _warnInsuranceExpiration;
            }
            set
            {
                if (!_warnInsuranceExpiration.Equals(value))
                {
                    _warnInsuranceExpiration = value;
                    PropertyHasChanged("WarnInsuranceExpiration");
                }
            }
        }

        #endregion

        #region RequireServiceWriter property

        /// <summary>
        /// Loaded unguarded from RequireServiceWriter.
        /// </summary>
        private bool _requireServiceWriter;

 
        /// <summary>
        /// Ask for Technician at ClockIn and Clockout
        /// </summary>
        public bool RequireServiceWriter
        {
            get
            {
                return _requireServiceWriter;
            }
            set
            {
                if (!_requireServiceWriter.Equals(value))
                {
                    _requireServiceWriter = value;
                    PropertyHasChanged("RequireServiceWriter");
                }
            }
        }

        #endregion
    
        #region RequireHourMiles property

        /// <summary>
        /// Loaded unguarded from RequireHourMiles.
        /// </summary>
        private bool _requireHourMiles;

        /// <summary>
        /// RequireHourMiles
        /// </summary>
        public bool RequireHourMiles
        {
            get
            {
                return _requireHourMiles;
            }
            set
            {
                if (!_requireHourMiles.Equals(value))
                {
                    _requireHourMiles = value;
                    PropertyHasChanged("RequireHourMiles");
                }
            }
        }

        #endregion

        #region RequireServiceType property

        /// <summary>
        /// Loaded unguarded from RequireServiceType.
        /// </summary>
        private bool _requireServiceType;

        /// <summary>
        /// RequireServiceType
        /// </summary>
        public bool RequireServiceType
        {
            get
            {
                return _requireServiceType;
            }
            set
            {
                if (!_requireServiceType.Equals(value))
                {
                    _requireServiceType = value;
                    PropertyHasChanged("RequireServiceType");
                }
            }
        }

        #endregion

        #region IncludeCoresInMiscShopCharges property

        /// <summary>
        /// Loaded unguarded from IncludeCoresInMiscShopCharges.
        /// </summary>
        private bool _includeCoresInMiscShopCharges;

        /// <summary>
        /// IncludeCoresInMiscShopCharges
        /// </summary>
        public bool IncludeCoresInMiscShopCharges
        {
            get
            {
                return _includeCoresInMiscShopCharges;
            }
            set
            {
                if (!_includeCoresInMiscShopCharges.Equals(value))
                {
                    _includeCoresInMiscShopCharges = value;
                    PropertyHasChanged("IncludeCoresInMiscShopCharges");
                }
            }
        }

        #endregion

        #region ExcludeFullyPaidInvoices property

        /// <summary>
        /// Read in a try block whose catch sets false, so a result set without
        /// ExcludeFullyPaidInvoices still loads.
        /// </summary>
        private bool _excludeFullyPaidInvoices;


        /// <summary>
        /// Exclude Fully Paid Invoices from Statement
        /// </summary>
        public bool ExcludeFullyPaidInvoices
        {
            get
            {
                return _excludeFullyPaidInvoices;
            }
            set
            {
                if (!_excludeFullyPaidInvoices.Equals(value))
                {
                    _excludeFullyPaidInvoices = value;
                    PropertyHasChanged("ExcludeFullyPaidInvoices");
                }
            }
        }

        #endregion

        #region ExcludeCustomerOnPO property

        /// <summary>
        /// Loaded unguarded from ExcludeCustomerOnPO.
        /// </summary>
        private bool _excludeCustomerOnPO;

 
        /// <summary>
        /// ExcludeCustomerOnPO
        /// </summary>
        public bool ExcludeCustomerOnPO
        {
            get
            {
                return _excludeCustomerOnPO;
            }
            set
            {
                if (!_excludeCustomerOnPO.Equals(value))
                {
                    _excludeCustomerOnPO = value;
                    PropertyHasChanged("ExcludeCustomerOnPO");
                }
            }
        }

        #endregion

        #region DisplayCustomerNotebookOnClosing property

        /// <summary>
        /// Read in a try block with an empty catch, so a missing DisplayCustomerNotebookOnClosing
        /// column keeps false.
        /// </summary>
        private bool _displayCustomerNotebookOnClosing;

 
        /// <summary>
        /// DisplayCustomerNotebookOnClosing
        /// </summary>
        public bool DisplayCustomerNotebookOnClosing
        {
            get
            {
                return _displayCustomerNotebookOnClosing;
            }
            set
            {
                if (!_displayCustomerNotebookOnClosing.Equals(value))
                {
                    _displayCustomerNotebookOnClosing = value;
                    PropertyHasChanged("DisplayCustomerNotebookOnClosing");
                }
            }
        }


        #endregion

        #region AllowCloseOnNegativeInv property

        /// <summary>
        /// Read in its own try block with an empty catch, so a missing column keeps false.
        /// </summary>
        private bool _allowCloseOnNegativeInv;

 
        /// <summary>
        /// AllowCloseOnNegativeInv
        /// </summary>
        public bool AllowCloseOnNegativeInv
        {
            get
            {
                return _allowCloseOnNegativeInv;
            }
            set
            {
                if (!_allowCloseOnNegativeInv.Equals(value))
                {
                    _allowCloseOnNegativeInv = value;
                    PropertyHasChanged("AllowCloseOnNegativeInv");
                }
            }
        }

        #endregion

        #region AgeCredits property

        /// <summary>
        /// Shares a try block with CalcNegFinChgOnCredits and is read first. If AgeCredits is
        /// missing, neither field is loaded.
        /// </summary>
        private bool _ageCredits;

 
        /// <summary>
        /// AgeCredits
        /// </summary>
        public bool AgeCredits
        {
            get
            {
                return _ageCredits;
            }
            set
            {
                if (!_ageCredits.Equals(value))
                {
                    _ageCredits = value;
                    PropertyHasChanged("AgeCredits");
                }
            }
        }

        #endregion

        #region CalcNegFinChgOnCredits property

        /// <summary>
        /// Read second in the AgeCredits try block. It loads only if AgeCredits was read, and keeps
        /// false otherwise.
        /// </summary>
        private bool _calcNegFinChgOnCredits;

 
        /// <summary>
        /// CalcNegFinChgOnCredits
        /// </summary>
        public bool CalcNegFinChgOnCredits
        {
            get
            {
                return _calcNegFinChgOnCredits;
            }
            set
            {
                if (!_calcNegFinChgOnCredits.Equals(value))
                {
                    _calcNegFinChgOnCredits = value;
                    PropertyHasChanged("CalcNegFinChgOnCredits");
                }
            }
        }

        #endregion

        #region isIncludeJEMemo property

        /// <summary>
        /// Loaded unguarded from IncludeJEMemo.
        /// </summary>
        private bool _includeJEMemo;

 
        /// <summary>
        /// IncludeJEMemo
        /// </summary>
        public bool IncludeJEMemo
        {
            get
            {
                return _includeJEMemo;
            }
            set
            {
                if (!_includeJEMemo.Equals(value))
                {
                    _includeJEMemo = value;
                    PropertyHasChanged("IncludeJEMemo");
                }
            }
        }

        #endregion

        #region isIgnoreCommittedInventoryCount property

        /// <summary>
        /// Loaded unguarded from IgnoreCommittedInventoryCount.
        /// </summary>
        private bool _ignoreCommittedInventoryCount;


        /// <summary>
        /// IgnoreCommittedInventoryCount
        /// </summary>
        public bool IgnoreCommittedInventoryCount
        {
            get
            {
                return _ignoreCommittedInventoryCount;
            }
            set
            {
                if (!_ignoreCommittedInventoryCount.Equals(value))
                {
                    _ignoreCommittedInventoryCount = value;
                    PropertyHasChanged("IgnoreCommittedInventoryCount");
                }
            }
        }

        #endregion

        #region requireBinLocation property

        /// <summary>
        /// FetchObject reads this from a column written as requireBINLocation. SqlDataReader falls
        /// back to a case-insensitive name match, so a column spelled RequireBinLocation is found
        /// too. A missing column keeps false.
        /// </summary>
        private bool _requireBinLocation;

 
        /// <summary>
        /// RequireBinLocation
        /// </summary>
        public bool RequireBinLocation
        {
            get
            {
                return _requireBinLocation;
            }
            set
            {
                if (!_requireBinLocation.Equals(value))
                {
                    _requireBinLocation = value;
                    PropertyHasChanged("RequireBinLocation");
                }
            }
        }

        #endregion

        #region EnableThresholdWarning property

        /// <summary>
        /// Shares a try block with ThresholdWarningValue and is read first. If this column is
        /// missing, the value column is not read either.
        /// </summary>
        private bool _enableThresholdWarning;

 
        /// <summary>
        /// EnableThresholdWarning
        /// </summary>
        public bool EnableThresholdWarning
        {
            get
            {
                return _enableThresholdWarning;
            }
            set
            {
                if (!_enableThresholdWarning.Equals(value))
                {
                    _enableThresholdWarning = value;
                    PropertyHasChanged("EnableThresholdWarning");
                }
            }
        }

        #endregion

        #region ThresholdWarningValue property

        /// <summary>
        /// Read second in the threshold try block. If EnableThresholdWarning exists but this column
        /// does not, the flag is loaded while this stays 0.
        /// </summary>
        private decimal _thresholdWarningValue;

 
        /// <summary>
        /// ThresholdWarningValue
        /// </summary>
        public decimal ThresholdWarningValue
        {
            get
            {
                return _thresholdWarningValue;
            }
            set
            {
                if (!_thresholdWarningValue.Equals(value))
                {
                    _thresholdWarningValue = value;
                    PropertyHasChanged("ThresholdWarningValue");
                }
            }
        }

        #endregion

        #region DoNotGroupCoreReturns property

        /// <summary>
        /// Loaded unguarded from DoNotGroupCoreReturns.
        /// </summary>
        private bool _doNotGroupCoreReturns;


        /// <summary>
        /// DoNotGroupCoreReturns
        /// </summary>
        public bool DoNotGroupCoreReturns
        {
            get
            {
                return _doNotGroupCoreReturns;
            }
            set
            {
                if (!_doNotGroupCoreReturns.Equals(value))
                {
                    _doNotGroupCoreReturns = value;
                    PropertyHasChanged("DoNotGroupCoreReturns");
                }
            }
        }

        #endregion

        #region PriceLevelID property

        /// <summary>
        /// Read unguarded from PriceLevelID. A null becomes 0 through SafeDataReader.
        /// </summary>
        private int _priceLevelID;

 
        /// <summary>
        /// Price Level ID.
        /// </summary>
        public int PriceLevelID
        {
            get
            {
                // With the second argument true, CSLA throws a security exception instead of
                // returning false when authorization rules deny reading this property.
                CanReadProperty("PriceLevelID", true);
                return _priceLevelID;
            }
            set
            {
                // The authorization check runs before the equality check, so a denied caller gets
                // an exception even when assigning the value the property already holds.
                CanWriteProperty("PriceLevelID", true);
                if (!_priceLevelID.Equals(value))
                {
                    _priceLevelID = value;
                    PropertyHasChanged("PriceLevelID");
                }
            }
        }

        #endregion

        #region CustomerTypeID property

        /// <summary>
        /// Read unguarded from CustomerTypeID. Its getter and setter are guarded by CSLA
        /// authorization like PriceLevelID.
        /// </summary>
        private int _customerTypeID;

 
        /// <summary>
        /// CustomerTypeID.
        /// </summary>
        public int CustomerTypeID
        {
            get
            {
                CanReadProperty("CustomerTypeID", true);
                return _customerTypeID;
            }
            set
            {
                CanWriteProperty("CustomerTypeID", true);
                if (!_customerTypeID.Equals(value))
                {
                    _customerTypeID = value;
                    PropertyHasChanged("CustomerTypeID");
                }
            }
        }

        #endregion

        #region TaxStatusID property

        /// <summary>
        /// Read unguarded from TaxStatusID and guarded by the same read and write authorization
        /// checks.
        /// </summary>
        private int _taxStatusID;

 
        /// <summary>
        /// TaxStatusID.
        /// </summary>
        public int TaxStatusID
        {
            get
            {
                CanReadProperty("TaxStatusID", true);
                return _taxStatusID;
            }
            set
            {
                CanWriteProperty("TaxStatusID", true);
                if (!_taxStatusID.Equals(value))
                {
                    _taxStatusID = value;
                    PropertyHasChanged("TaxStatusID");
                }
            }
        }

        #endregion

        #region IXRAREXMapping property

        /// <summary>
        /// Loaded unguarded from IXRAREXMapping. Access goes through the CSLA authorization checks
        /// below.
        /// </summary>
        private bool _ixrarexMapping;


        public bool IXRAREXMapping
        {
            get
            {
                CanReadProperty("IXRAREXMapping", true);
                return _ixrarexMapping;
            }
            set
            {
                CanWriteProperty("IXRAREXMapping", true);
                if (!_ixrarexMapping.Equals(value))
                {
                    _ixrarexMapping = value;
                    PropertyHasChanged("IXRAREXMapping");
                }
            }
        }

        #endregion


        #region NAVMapping property

        /// <summary>
        /// Loaded unguarded from NAVMapping, with authorization checks on get and set.
        /// </summary>
        private bool _navMapping;

        public bool NAVMapping
        {
            get
            {
                CanReadProperty("NAVMapping", true);
                return _navMapping;
            }
            set
            {
                CanWriteProperty("NAVMapping", true);
                if (!_navMapping.Equals(value))
                {
                    _navMapping = value;
                    PropertyHasChanged("NAVMapping");
                }
            }
        }

        #endregion


        #region ATDMapping property

        /// <summary>
        /// Loaded unguarded from ATDMapping, with authorization checks on get and set.
        /// </summary>
        private bool _atdMapping;


        public bool ATDMapping
        {
            get
            {
                CanReadProperty("ATDMapping", true);
                return _atdMapping;
            }
            set
            {
                CanWriteProperty("ATDMapping", true);
                if (!_atdMapping.Equals(value))
                {
                    _atdMapping = value;
                    PropertyHasChanged("ATDMapping");
                }
            }
        }

        #endregion


        #region NumberNonTaxableCustomers property

        /// <summary>
        /// This and the next five tax-status flags are read unguarded, one after another, from
        /// columns with the same names.
        /// </summary>
        private bool _NumberNonTaxableCustomers;

 
        /// <summary>
        /// NumberNonTaxableCustomers.
        /// </summary>
        public bool NumberNonTaxableCustomers
        {
            get
            {
                return _NumberNonTaxableCustomers;
            }
            set
            {
                if (!_NumberNonTaxableCustomers.Equals(value))
                {
                    _NumberNonTaxableCustomers = value;
                    PropertyHasChanged("NumberNonTaxableCustomers");
                }
            }
        }

        #endregion

        #region ExpirationNonTaxableCustomers property

        private bool _ExpirationNonTaxableCustomers;

 
        /// <summary>
        /// ExpirationNonTaxableCustomers.
        /// </summary>
        public bool ExpirationNonTaxableCustomers
        {
            get
            {
                return _ExpirationNonTaxableCustomers;
            }
            set
            {
                if (!_ExpirationNonTaxableCustomers.Equals(value))
                {
                    _ExpirationNonTaxableCustomers = value;
                    PropertyHasChanged("ExpirationNonTaxableCustomers");
                }
            }
        }

        #endregion

        #region NumberTaxExemptCustomers property

        private bool _NumberTaxExemptCustomers;

 
        /// <summary>
        /// NumberTaxExemptCustomers.
        /// </summary>
        public bool NumberTaxExemptCustomers
        {
            get
            {
                return _NumberTaxExemptCustomers;
            }
            set
            {
                if (!_NumberTaxExemptCustomers.Equals(value))
                {
                    _NumberTaxExemptCustomers = value;
                    PropertyHasChanged("NumberTaxExemptCustomers");
                }
            }
        }

        #endregion

        #region ExpirationTaxExemptCustomers property

        private bool _ExpirationTaxExemptCustomers;

 
        /// <summary>
        /// ExpirationTaxExemptCustomers.
        /// </summary>
        public bool ExpirationTaxExemptCustomers
        {
            get
            {
                return _ExpirationTaxExemptCustomers;
            }
            set
            {
                if (!_ExpirationTaxExemptCustomers.Equals(value))
                {
                    _ExpirationTaxExemptCustomers = value;
                    PropertyHasChanged("ExpirationTaxExemptCustomers");
                }
            }
        }

        #endregion

        #region ShowPopupWithin30daysExpiration property

        private bool _ShowPopupWithin30daysExpiration;

 
        /// <summary>
        /// ShowPopupWithin30daysExpiration.
        /// </summary>
        public bool ShowPopupWithin30daysExpiration
        {
            get
            {
                return _ShowPopupWithin30daysExpiration;
            }
            set
            {
                if (!_ShowPopupWithin30daysExpiration.Equals(value))
                {
                    _ShowPopupWithin30daysExpiration = value;
                    PropertyHasChanged("ShowPopupWithin30daysExpiration");
                }
            }
        }

        #endregion

        #region ChangeTaxStatusToTaxableOnExpiration property

        /// <summary>
        /// Last of the tax-status group read in FetchObject. It is followed by
        /// DoNotGroupCoreReturns.
        /// </summary>
        private bool _ChangeTaxStatusToTaxableOnExpiration;

 
        /// <summary>
        /// ChangeTaxStatusToTaxableOnExpiration.
        /// </summary>
        public bool ChangeTaxStatusToTaxableOnExpiration
        {
            get
            {
                return _ChangeTaxStatusToTaxableOnExpiration;
            }
            set
            {
                if (!_ChangeTaxStatusToTaxableOnExpiration.Equals(value))
                {
                    _ChangeTaxStatusToTaxableOnExpiration = value;
                    PropertyHasChanged("ChangeTaxStatusToTaxableOnExpiration");
                }
            }
        }

        #endregion


        #region EnableGlobalLookupRefresh property
  
        /// <summary>
        /// Defaults to true for a new object. FetchObject's catch for a missing
        /// EnableGlobalLookupRefresh column also sets true, so only a column value can turn it off
        /// on a fetched object.
        /// </summary>
        private bool _EnableGlobalLookupRefresh = true;
        public bool EnableGlobalLookupRefresh
        {
            get
            {
                return _EnableGlobalLookupRefresh;
            }
            set
            {
                if (!_EnableGlobalLookupRefresh.Equals(value))
                {
                    _EnableGlobalLookupRefresh = value;
                    PropertyHasChanged("EnableGlobalLookupRefresh");
                }
            }
        }

        #endregion

        #region ExcludeDisplayCoreCostIRBill property
        /// <summary>
        /// Read in a try block whose catch sets false when the column is absent.
        /// </summary>
        private bool _ExcludeDisplayCoreCostIRBill;
        public bool ExcludeDisplayCoreCostIRBill
        {
            get
            {
                return _ExcludeDisplayCoreCostIRBill;
            }
            set
            {
                if (!_ExcludeDisplayCoreCostIRBill.Equals(value))
                {
                    _ExcludeDisplayCoreCostIRBill = value;
                    PropertyHasChanged("ExcludeDisplayCoreCostIRBill");
                }
            }
        }

        #endregion


        #region ExcludeRentalTotals property

        /// <summary>
        /// Loaded unguarded from ExcludeRentalTotals.
        /// </summary>
        private bool _excludeRentalTotals;


        /// <summary>
        /// ExcludeRentalTotals.
        /// </summary>
        public bool ExcludeRentalTotals
        {
            get
            {
                return _excludeRentalTotals;
            }
            set
            {
                if (!_excludeRentalTotals.Equals(value))
                {
                    _excludeRentalTotals = value;
                    PropertyHasChanged("ExcludeRentalTotals");
                }
            }
        }

        #endregion
        #region ExcludeOEMonPO property

        /// <summary>
        /// Loaded unguarded from ExcludeOEMonPO.
        /// </summary>
        private bool _excludeOEMonPO;

 
        /// <summary>
        /// ExcludeOEMonPO
        /// </summary>
        public bool ExcludeOEMonPO
        {
            get
            {
                return _excludeOEMonPO;
            }
            set
            {
                if (!_excludeOEMonPO.Equals(value))
                {
                    _excludeOEMonPO = value;
                    PropertyHasChanged("ExcludeOEMonPO");
                }
            }
        }

        #endregion
        #region RestrictUndepositedFunds property

        /// <summary>
        /// Loaded unguarded from RestrictUndepositedFunds.
        /// </summary>
        private bool _restrictUndepositedFunds;


        /// <summary>
        /// RestrictUndepositedFunds
        /// </summary>
        public bool RestrictUndepositedFunds
        {
            get
            {
                return _restrictUndepositedFunds;
            }
            set
            {
                if (!_restrictUndepositedFunds.Equals(value))
                {
                    _restrictUndepositedFunds = value;
                    PropertyHasChanged("RestrictUndepositedFunds");
                }
            }
        }

        #endregion

        #region Open Doc Conditions
        // added properties to show open feature

        #region ShowOpenDocRepairEst property
        private bool _ShowOpenDocRepairEst = true;
        /// <summary>
        /// Show Open Doc for Service Repair Estimate. Default is true.
        /// </summary>
        public bool ShowOpenDocRepairEst
        {
            get
            {
                return _ShowOpenDocRepairEst;
            }
            set
            {
                if (!_ShowOpenDocRepairEst.Equals(value))
                {
                    _ShowOpenDocRepairEst = value;
                    PropertyHasChanged("ShowOpenDocRepairEst");
                }
            }
        }
        #endregion

        #region ShowOpenDocRepairOrder property
        /// <summary>
        /// The open-document flags start true for a new object, but FetchObject reads each one
        /// unguarded. A fetched object therefore reflects the database, with a null becoming false.
        /// </summary>
        private bool _ShowOpenDocRepairOrder = true;
        /// <summary>
        /// Show Open Doc for Service Repair Orders. Default is true.
        /// </summary>
        public bool ShowOpenDocRepairOrder
        {
            get
            {
                return _ShowOpenDocRepairOrder;
            }
            set
            {
                if (!_ShowOpenDocRepairOrder.Equals(value))
                {
                    _ShowOpenDocRepairOrder = value;
                    PropertyHasChanged("ShowOpenDocRepairOrder");
                }
            }
        }
        #endregion

        #region ShowOpenDocEst property
        private bool _ShowOpenDocEst = true;
        /// <summary>
        /// Show Open Doc for Parts Estimate. Default is true.
        /// </summary>
        public bool ShowOpenDocEst
        {
            get
            {
                return _ShowOpenDocEst;
            }
            set
            {
                if (!_ShowOpenDocEst.Equals(value))
                {
                    _ShowOpenDocEst = value;
                    PropertyHasChanged("ShowOpenDocEst");
                }
            }
        }
        #endregion

        #region ShowOpenDocSalesOrder property
        private bool _ShowOpenDocSalesOrder = true;
        /// <summary>
        /// Show Open Doc for Parts Sales Orders. Default is true.
        /// </summary>
        public bool ShowOpenDocSalesOrder
        {
            get
            {
                return _ShowOpenDocSalesOrder;
            }
            set
            {
                if (!_ShowOpenDocSalesOrder.Equals(value))
                {
                    _ShowOpenDocSalesOrder = value;
                    PropertyHasChanged("ShowOpenDocSalesOrder");
                }
            }
        }
        #endregion

        #region ShowOpenDocInvoice property
        private bool _ShowOpenDocInvoice = true;
        /// <summary>
        /// Show Open Doc for Parts Invoices. Default is true.
        /// </summary>
        public bool ShowOpenDocInvoice
        {
            get
            {
                return _ShowOpenDocInvoice;
            }
            set
            {
                if (!_ShowOpenDocInvoice.Equals(value))
                {
                    _ShowOpenDocInvoice = value;
                    PropertyHasChanged("ShowOpenDocInvoice");
                }
            }
        }

        #endregion

        #region PromptGLAcctsMissing property
        /// <summary>
        /// Starts true. The PromptGLAcctsMissing read in FetchObject has an empty catch, so a
        /// missing column keeps true on a fetched object.
        /// </summary>
        private bool _PromptGLAcctsMissing = true;

        /// <summary>
        /// If True, the window Missing Accounts is opened if user changes options for which custom Ledger Records are missing
        /// </summary>
        public bool PrompGLAcctsMissing
        {
            get
            {
                return _PromptGLAcctsMissing;
            }
            set
            {
                if (!_PromptGLAcctsMissing.Equals(value))
                {
                    _PromptGLAcctsMissing = value;
                    this.PropertyHasChanged("PromptGLAcctsMissing");
                }
            }
        }

        #endregion


        #region ShowOpenDocWGEst property

        /// <summary>
        /// This and the two WG open-document flags below are read unguarded after
        /// PromptGLAcctsMissing and start true only for new objects.
        /// </summary>
        private bool _ShowOpenDocWGEst = true;
        /// <summary>
        /// Show Open Doc for Parts Wheel Estimate. Default is true.
        /// </summary>
        public bool ShowOpenDocWGEst
        {
            get
            {
                return _ShowOpenDocWGEst;
            }
            set
            {
                if (!_ShowOpenDocWGEst.Equals(value))
                {
                    _ShowOpenDocWGEst = value;
                    PropertyHasChanged("ShowOpenDocWGEst");
                }
            }
        }
        #endregion

        #region ShowOpenDocWGSalesOrder property
        private bool _ShowOpenDocWGSalesOrder = true;
        /// <summary>
        /// Show Open Doc for Parts Wheel Orders. Default is true.
        /// </summary>
        public bool ShowOpenDocWGSalesOrder
        {
            get
            {
                return _ShowOpenDocWGSalesOrder;
            }
            set
            {
                if (!_ShowOpenDocWGSalesOrder.Equals(value))
                {
                    _ShowOpenDocWGSalesOrder = value;
                    PropertyHasChanged("ShowOpenDocWGSalesOrder");
                }
            }
        }
        #endregion

        #region ShowOpenDocWGInvoice property
        private bool _ShowOpenDocWGInvoice = true;
        /// <summary>
        /// Show Open Doc for Parts Wheel Invoices. Default is true.
        /// </summary>
        public bool ShowOpenDocWGInvoice
        {
            get
            {
                return _ShowOpenDocWGInvoice;
            }
            set
            {
                if (!_ShowOpenDocWGInvoice.Equals(value))
                {
                    _ShowOpenDocWGInvoice = value;
                    PropertyHasChanged("ShowOpenDocWGInvoice");
                }
            }
        }
        #endregion

        #endregion


        #region TimeslipNoteRequired property

        /// <summary>
        /// Loaded unguarded from TimeslipNoteRequired.
        /// </summary>
        private bool _TimeslipNoteRequired;
 
        /// <summary>
        /// Wheel Goods Document Posting Requires Note When No Hours Worked.
        /// </summary>
        public bool TimeslipNoteRequired
        {
            get
            {
                return _TimeslipNoteRequired;
            }
            set
            {
                if (!_TimeslipNoteRequired.Equals(value))
                {
                    _TimeslipNoteRequired = value;
                    PropertyHasChanged("TimeslipNoteRequired");
                }
            }
        }

        #endregion

        #region WGPrintTradeInOnDescription property

        /// <summary>
        /// Read from WGPrintTradeInOnDescription in a try block with an empty catch, so a missing
        /// column keeps false.
        /// </summary>
        private bool _WGPrintTradeInOnDescription;
  

        /// <summary>
        /// Wheel Goods Print Trade In Information on Invoice Description.
        /// </summary>
        public bool WGPrintTradeInOnDescription
        {
            get
            {
                return _WGPrintTradeInOnDescription;
            }
            set
            {
                if (!_WGPrintTradeInOnDescription.Equals(value))
                {
                    _WGPrintTradeInOnDescription = value;
                    PropertyHasChanged("WGPrintTradeInOnDescription");
                }
            }
        }

        #endregion

        #region RequireVoidReason property
        /// <summary>
        /// Starts true. The RequireVoidReason read has an empty catch, so a fetched object whose
        /// result set lacks the column also keeps true.
        /// </summary>
        private bool _requireVoidReason = true;
        public bool RequireVoidReason
        {
            get
            {
                return _requireVoidReason;
            }
            set
            {
                if (!_requireVoidReason.Equals(value))
                {
                    _requireVoidReason = value;
                    PropertyHasChanged("RequireVoidReason");
                }
            }
        }

        #endregion


        #region Note Receivable Set-Up

        #region NoteReceivableLateCharge property

        /// <summary>
        /// The four note receivable fields share one try block in FetchObject, read in the order
        /// late charge, grace period, receipts account, interest income account. A missing column
        /// stops the loading of that field and the ones after it, which keep 0.
        /// </summary>
        private decimal _NoteReceivableLateCharge;

 
        public decimal NoteReceivableLateCharge
        {
            get
            {
                return _NoteReceivableLateCharge;
            }
            set
            {
                if (!_NoteReceivableLateCharge.Equals(value))
                {
                    _NoteReceivableLateCharge = value;
                    PropertyHasChanged("NoteReceivableLateCharge");
                }
            }
        }

        #endregion

        #region NoteReceivableGracePeriod property

        /// <summary>
        /// Second in the note receivable try block, so it loads only if the late charge column was
        /// read.
        /// </summary>
        private int _NoteReceivableGracePeriod;

 
        public int NoteReceivableGracePeriod
        {
            get
            {
                return _NoteReceivableGracePeriod;
            }
            set
            {
                if (!_NoteReceivableGracePeriod.Equals(value))
                {
                    _NoteReceivableGracePeriod = value;
                    PropertyHasChanged("NoteReceivableGracePeriod");
                }
            }
        }

        #endregion

        #region NoteReceivableReceiptsAccount property

        /// <summary>
        /// Third in the note receivable block.
        /// </summary>
        private int _NoteReceivableReceiptsAccount;

 
        public int NoteReceivableReceiptsAccount
        {
            get
            {
                return _NoteReceivableReceiptsAccount;
            }
            set
            {
                if (!_NoteReceivableReceiptsAccount.Equals(value))
                {
                    _NoteReceivableReceiptsAccount = value;
                    PropertyHasChanged("NoteReceivableReceiptsAccount");
                }
            }
        }

        #endregion

        #region NoteReceivableInterestIncomeAccount property

        /// <summary>
        /// Last in the note receivable block. It loads only when all three columns before it were
        /// read.
        /// </summary>
        private int _NoteReceivableInterestIncomeAccount;

 
        public int NoteReceivableInterestIncomeAccount
        {
            get
            {
                return _NoteReceivableInterestIncomeAccount;
            }
            set
            {
                if (!_NoteReceivableInterestIncomeAccount.Equals(value))
                {
                    _NoteReceivableInterestIncomeAccount = value;
                    PropertyHasChanged("NoteReceivableInterestIncomeAccount");
                }
            }
        }

        #endregion

        #endregion

        #region AutoFillArrivalDateDisabled property
        /// <summary>
        /// Read in a try block with an empty catch, so a missing AutoFillArrivalDateDisabled column
        /// keeps false.
        /// </summary>
        private bool _AutoFillArrivalDateDisabled;
  

        /// <summary>
        /// Disable Arrival date to populate with dropoff when exists.
        /// </summary>
        public bool AutoFillArrivalDateDisabled
        {
            get
            {
                return _AutoFillArrivalDateDisabled;
            }
            set
            {
                if (!_AutoFillArrivalDateDisabled.Equals(value))
                {
                    _AutoFillArrivalDateDisabled = value;
                    PropertyHasChanged("AutoFillArrivalDateDisabled");
                }
            }
        }
        #endregion


        #region property IncludeUDFInWGMasterCopy
        /// <summary>
        /// Read in a try block whose catch sets false when IncludeUDFInWGMasterCopy is absent.
        /// </summary>
        private bool _IncludeUDFInWGMasterCopy = false;
        /// <summary>
        /// Include UDF in WG Master and Copy Lines
        /// </summary>
        public bool IncludeUDFInWGMasterCopy
        {
            get
            {
                return _IncludeUDFInWGMasterCopy;
            }
            set
            {
                if (!_IncludeUDFInWGMasterCopy.Equals(value))
                {
                    _IncludeUDFInWGMasterCopy = value;
                    PropertyHasChanged("IncludeUDFInWGMasterCopy");
                }
            }
        }
        #endregion

        #region AllowFutureDatingWGPOSDocuments property
        /// <summary>
        /// Read in a try block whose catch sets false when the column is absent.
        /// </summary>
        private bool _AllowFutureDatingWGPOSDocuments = false;
        public bool AllowFutureDatingWGPOSDocuments
        { 
            get
            {
                return _AllowFutureDatingWGPOSDocuments;
            }
            set
            {
                if (!_AllowFutureDatingWGPOSDocuments.Equals( value))
                {
                    _AllowFutureDatingWGPOSDocuments = value;
                    PropertyHasChanged("AllowFutureDatingWGPOSDocuments");
                }
            }
        }
        #endregion


        #region RollupSubWGAmounts property
        /// <summary>
        /// Read in a try block whose catch sets false when RollupSubWGAmounts is absent.
        /// </summary>
        private bool _RollupSubWGAmounts = false;
        public bool RollupSubWGAmounts
        {
            get
            {
                return _RollupSubWGAmounts;
            }
            set
            {
                if (!_RollupSubWGAmounts.Equals(value))
                {
                    _RollupSubWGAmounts = value;
                    PropertyHasChanged("RollupSubWGAmounts");
                }
            }
        }
        #endregion

        #region CompanyId property

        /// <summary>
        /// Key of the object. It is set by DataPortal_Create from the criteria or by FetchObject
        /// from Company_ID, and it has no setter, so callers cannot change it afterwards.
        /// </summary>
        private int _companyId;

        /// <summary>
        /// Marks the property as the primary key and not an identity for data-binding tools. This
        /// matches the insert path, which passes Company_ID in rather than reading a generated
        /// value back.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int CompanyId
        {
            get { 
                return _companyId; 
            }
        }

        #endregion

        #region AnnualInterestRate property

        /// <summary>
        /// DataPortal_Create sets this to 0 for a new object, and FetchObject reads it unguarded.
        /// </summary>
        private decimal _annualInterestRate;

        /// <summary>
        /// Gets and sets the AnnualInterestRate property.
        /// </summary>
        public decimal AnnualInterestRate
        {
            get
            {
                return _annualInterestRate;
            }
            set
            {
                if (!_annualInterestRate.Equals(value))
                {
                    _annualInterestRate = value;
                    PropertyHasChanged("AnnualInterestRate");
                }
            }
        }

        #endregion
        #region MinChgPerMonth property

        /// <summary>
        /// DataPortal_Create sets this to 0 for a new object, and FetchObject reads it unguarded
        /// from MinChgPerMonth.
        /// </summary>
        private decimal _minChgPerMonth;

        /// <summary>
        /// Gets and sets the MinChgPerMonth property.
        /// </summary>
        public decimal MinChgPerMonth
        {
            get
            {
                return _minChgPerMonth;
            }
            set
            {
                if (!_minChgPerMonth.Equals(value))
                {
                    _minChgPerMonth = value;
                    PropertyHasChanged("MinChgPerMonth");
                }
            }
        }

        #endregion

        #region GracePeriod property

        /// <summary>
        /// Separate from NoteReceivableGracePeriod. This one is read unguarded from GracePeriod and
        /// reset to 0 by DataPortal_Create.
        /// </summary>
        private int _gracePeriod;

        /// <summary>
        /// Gets and sets the GracePeriod property.
        /// </summary>
        public int GracePeriod
        {
            get
            {
                return _gracePeriod;
            }
            set
            {
                if (!_gracePeriod.Equals(value))
                {
                    _gracePeriod = value;
                    PropertyHasChanged("GracePeriod");
                }
            }
        }

        #endregion
        #region FinChgIncomeAcct property

        /// <summary>
        /// DataPortal_Create resets this account number to 0, and FetchObject reads it unguarded.
        /// </summary>
        private int _finChgIncomeAcct;

        /// <summary>
        /// Gets and sets the FinChgIncomeAcct property.
        /// </summary>
        public int FinChgIncomeAcct
        {
            get
            {
                return _finChgIncomeAcct;
            }
            set
            {
                if (!_finChgIncomeAcct.Equals(value))
                {
                    _finChgIncomeAcct = value;
                    PropertyHasChanged("FinChgIncomeAcct");
                }
            }
        }

        #endregion

        #region SalesmanRequiredService property

        /// <summary>
        /// This and the other salesman-required flags are read unguarded, so each column must be
        /// present for the fetch to succeed.
        /// </summary>
        private bool _salesmanRequiredService;


        /// <summary>
        /// Gets and sets the SalesmanRequiredService property.
        /// </summary>
        public bool SalesmanRequiredService
        {
            get
            {
                return _salesmanRequiredService;
            }
            set
            {
                if (!_salesmanRequiredService.Equals(value))
                {
                    _salesmanRequiredService = value;
                    PropertyHasChanged("SalesmanRequiredService");
                }
            }
        }

        #endregion
        #region SalesmanRequiredInventory property

        private bool _salesmanRequiredInventory;


        /// <summary>
        /// Gets and sets the SalesmanRequiredInventory property.
        /// </summary>
        public bool SalesmanRequiredInventory
        {
            get
            {
                return _salesmanRequiredInventory;
            }
            set
            {
                if (!_salesmanRequiredInventory.Equals(value))
                {
                    _salesmanRequiredInventory = value;
                    PropertyHasChanged("SalesmanRequiredInventory");
                }
            }
        }

        #endregion
        #region SalesmanRequiredWG property

        private bool _salesmanRequiredWG;


        /// <summary>
        /// Gets and sets the SalesmanRequiredWG property.
        /// </summary>
        public bool SalesmanRequiredWG
        {
            get
            {
                return _salesmanRequiredWG;
            }
            set
            {
                if (!_salesmanRequiredWG.Equals(value))
                {
                    _salesmanRequiredWG = value;
                    PropertyHasChanged("SalesmanRequiredWG");
                }
            }
        }

        #endregion

        #region StatementExcludeDueDate property

        /// <summary>
        /// Loaded unguarded from StatementExcludeDueDate.
        /// </summary>
        private bool _statementExcludeDueDate;


        /// <summary>
        /// Statement Excludes Due Date.
        /// </summary>
        public bool StatementExcludeDueDate
        {
            get
            {
                return _statementExcludeDueDate;
            }
            set
            {
                if (!_statementExcludeDueDate.Equals(value))
                {
                    _statementExcludeDueDate = value;
                    PropertyHasChanged("StatementExcludeDueDate");
                }
            }
        }

        #endregion
        #region CreatePOSAssocPartNote property

        /// <summary>
        /// This and the two following associated-part-note flags are read unguarded and protected
        /// by CSLA read and write authorization.
        /// </summary>
        private bool _createPOSAssocPartNote;

        public bool CreatePOSAssocPartNote
        {
            get
            {
                // Throws rather than returning false when the caller may not read the property,
                // because the second argument is true.
                CanReadProperty("CreatePOSAssocPartNote", true);
                return _createPOSAssocPartNote;
            }
            set
            {
                CanWriteProperty("CreatePOSAssocPartNote", true);
                if (!_createPOSAssocPartNote.Equals(value))
                {
                    _createPOSAssocPartNote = value;
                    PropertyHasChanged("CreatePOSAssocPartNote");
                }
            }
        }

        #endregion
        #region CreateWGAssocPartNote property

        private bool _createWGAssocPartNote;

        public bool CreateWGAssocPartNote
        {
            get
            {
                CanReadProperty("CreateWGAssocPartNote", true);
                return _createWGAssocPartNote;
            }
            set
            {
                CanWriteProperty("CreateWGAssocPartNote", true);
                if (!_createWGAssocPartNote.Equals(value))
                {
                    _createWGAssocPartNote = value;
                    PropertyHasChanged("CreateWGAssocPartNote");
                }
            }
        }

        #endregion
        #region CreateSvcAssocPartNote property

        private bool _createSvcAssocPartNote;

        public bool CreateSvcAssocPartNote
        {
            get
            {
                CanReadProperty("CreateSvcAssocPartNote", true);
                return _createSvcAssocPartNote;
            }
            set
            {
                CanWriteProperty("CreateSvcAssocPartNote", true);
                if (!_createSvcAssocPartNote.Equals(value))
                {
                    _createSvcAssocPartNote = value;
                    PropertyHasChanged("CreateSvcAssocPartNote");
                }
            }
        }

        #endregion

        #region StatementIncludeCustRefID property

        /// <summary>
        /// This and the following customer reference and list price flags are read unguarded from
        /// columns of the same names.
        /// </summary>
        private bool _StatementIncludeCustRefID;

 
        /// <summary>
        /// StatementIncludeCustRefID.
        /// </summary>
        public bool StatementIncludeCustRefID
        {
            get
            {
                return _StatementIncludeCustRefID;
            }
            set
            {
                if (!_StatementIncludeCustRefID.Equals(value))
                {
                    _StatementIncludeCustRefID = value;
                    PropertyHasChanged("StatementIncludeCustRefID");
                }
            }
        }

        #endregion
        #region ServiceIncludeCustRefID property

        private bool _ServiceIncludeCustRefID;

        /// <summary>
        /// ServiceIncludeCustRefID.
        /// </summary>
        public bool ServiceIncludeCustRefID
        {
            get
            {
                return _ServiceIncludeCustRefID;
            }
            set
            {
                if (!_ServiceIncludeCustRefID.Equals(value))
                {
                    _ServiceIncludeCustRefID = value;
                    PropertyHasChanged("ServiceIncludeCustRefID");
                }
            }
        }

        #endregion
        #region InventoryIncludeCustRefID property

        private bool _InventoryIncludeCustRefID;

 
        /// <summary>
        /// InventoryIncludeCustRefID.
        /// </summary>
        public bool InventoryIncludeCustRefID
        {
            get
            {
                return _InventoryIncludeCustRefID;
            }
            set
            {
                if (!_InventoryIncludeCustRefID.Equals(value))
                {
                    _InventoryIncludeCustRefID = value;
                    PropertyHasChanged("InventoryIncludeCustRefID");
                }
            }
        }

        #endregion
        #region InventoryExcludeListPrice property

        private bool _InventoryExcludeListPrice;

 
        /// <summary>
        /// InventoryExcludeListPrice.
        /// </summary>
        public bool InventoryExcludeListPrice
        {
            get
            {
                return _InventoryExcludeListPrice;
            }
            set
            {
                if (!_InventoryExcludeListPrice.Equals(value))
                {
                    _InventoryExcludeListPrice = value;
                    PropertyHasChanged("InventoryExcludeListPrice");
                }
            }
        }

        #endregion
        #region WGIncludeCustRefID property

        private bool _WGIncludeCustRefID;

 
        /// <summary>
        /// WGIncludeCustRefID.
        /// </summary>
        public bool WGIncludeCustRefID
        {
            get
            {
                return _WGIncludeCustRefID;
            }
            set
            {
                if (!_WGIncludeCustRefID.Equals(value))
                {
                    _WGIncludeCustRefID = value;
                    PropertyHasChanged("WGIncludeCustRefID");
                }
            }
        }

        #endregion
        #region RentalIncludeCustRefID property

        private bool _RentalIncludeCustRefID;

 
        /// <summary>
        /// RentalIncludeCustRefID.
        /// </summary>
        public bool RentalIncludeCustRefID
        {
            get
            {
                return _RentalIncludeCustRefID;
            }
            set
            {
                if (!_RentalIncludeCustRefID.Equals(value))
                {
                    _RentalIncludeCustRefID = value;
                    PropertyHasChanged("RentalIncludeCustRefID");
                }
            }
        }

        #endregion
        #region WGExcludeListPrice property

        private bool _WGExcludeListPrice;

 
        /// <summary>
        /// WGExcludeListPrice.
        /// </summary>
        public bool WGExcludeListPrice
        {
            get
            {
                return _WGExcludeListPrice;
            }
            set
            {
                if (!_WGExcludeListPrice.Equals(value))
                {
                    _WGExcludeListPrice = value;
                    PropertyHasChanged("WGExcludeListPrice");
                }
            }
        }

        #endregion
        #region MiscChargesProdCodes property

        /// <summary>
        /// Loaded unguarded from MiscChargesProdCodes.
        /// </summary>
        private bool _miscChargesProdCodes;

 
        /// <summary>
        /// MiscChargesProdCodes.
        /// </summary>
        public bool MiscChargesProdCodes
        {
            get
            {
                return _miscChargesProdCodes;
            }
            set
            {
                if (!_miscChargesProdCodes.Equals(value))
                {
                    _miscChargesProdCodes = value;
                    PropertyHasChanged("MiscChargesProdCodes");
                }
            }
        }

        #endregion

        #region SalesmanRequiredRental property

        /// <summary>
        /// Loaded unguarded from SalesmanRequiredRental.
        /// </summary>
        private bool _salesmanRequiredRental;

 
        /// <summary>
        /// Gets and sets the SalesmanRequiredRental property.
        /// </summary>
        public bool SalesmanRequiredRental
        {
            get
            {
                return _salesmanRequiredRental;
            }
            set
            {
                if (!_salesmanRequiredRental.Equals(value))
                {
                    _salesmanRequiredRental = value;
                    PropertyHasChanged("SalesmanRequiredRental");
                }
            }
        }

        #endregion
        #region SalesmanRequiredLease property

        /// <summary>
        /// Loaded unguarded from SalesmanRequiredLease.
        /// </summary>
        private bool _salesmanRequiredLease;


        /// <summary>
        /// Gets and sets the SalesmanRequiredLease property.
        /// </summary>
        public bool SalesmanRequiredLease
        {
            get
            {
                return _salesmanRequiredLease;
            }
            set
            {
                if (!_salesmanRequiredLease.Equals(value))
                {
                    _salesmanRequiredLease = value;
                    PropertyHasChanged("SalesmanRequiredLease");
                }
            }
        }

        #endregion

        #region EnableIndividualCustomer property

        /// <summary>
        /// The field defaults to false, but FetchObject sets it to true before reading
        /// EnableIndividualCustomer. A fetched object without that column therefore reports true,
        /// while a new object reports false.
        /// </summary>
        private bool _enableIndividualCustomer;


        /// <summary>
        /// Gets and sets the EnableIndividualCustomer property.
        /// </summary>
        public bool EnableIndividualCustomer
        {
            get
            {
                // Reading is subject to CSLA authorization and throws when denied.
                CanReadProperty("EnableIndividualCustomer", true);
                return _enableIndividualCustomer;
            }
            set
            {
                CanWriteProperty("EnableIndividualCustomer", true);
                if (!_enableIndividualCustomer.Equals(value))
                {
                    _enableIndividualCustomer = value;
                    PropertyHasChanged("EnableIndividualCustomer");
                }
            }
        }

        #endregion
        #region AMAXEnabled property

        /// <summary>
        /// Loaded unguarded from AMAXEnabled, with authorization checks on get and set.
        /// </summary>
        private bool _aMAXEnabled;


        /// <summary>
        /// Gets and sets the AMAXEnabled property.
        /// </summary>
        public bool AMAXEnabled
        {
            get
            {
                CanReadProperty("AMAXEnabled", true);
                return _aMAXEnabled;
            }
            set
            {
                CanWriteProperty("AMAXEnabled", true);
                if (!_aMAXEnabled.Equals(value))
                {
                    _aMAXEnabled = value;
                    PropertyHasChanged("AMAXEnabled");
                }
            }
        }

        #endregion
        #region AMAXRetentionDays property

        /// <summary>
        /// Loaded unguarded from AMAXRetentionDays. A null becomes 0 through SafeDataReader.
        /// </summary>
        private int _aMAXRetentionDays;

        /// <summary>
        /// Gets and sets the AMAXRetentionDays property.
        /// </summary>
        public int AMAXRetentionDays
        {
            get
            {
                CanReadProperty("AMAXRetentionDays", true);
                return _aMAXRetentionDays;
            }
            set
            {
                CanWriteProperty("AMAXRetentionDays", true);
                if (!_aMAXRetentionDays.Equals(value))
                {
                    _aMAXRetentionDays = value;
                    PropertyHasChanged("AMAXRetentionDays");
                }
            }
        }

        #endregion

        #region isdefaultbilledtozero property

        /// <summary>
        /// Loaded unguarded from DefaultBilledToZero.
        /// </summary>
        private bool _defaultBilledToZero;


        /// <summary>
        /// Default Hours to Bill to 0.00.
        /// </summary>
        public bool DefaultBilledToZero
        {
            get
            {
                return _defaultBilledToZero;
            }
            set
            {
                if (!_defaultBilledToZero.Equals(value))
                {
                    _defaultBilledToZero = value;
                    PropertyHasChanged("DefaultBilledToZero");
                }
            }
        }

        #endregion
  
        /// <summary>
        /// Returns the value of the id property.
        /// </summary>
        protected override object GetIdValue()
        {
            // CSLA uses this value to identify the object, for example when comparing two
            // instances, so two objects with the same company id are treated as the same object.
            return _companyId;
        }
        /// <summary>
        /// Has no body, so no custom validation rules are registered.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Has no body, so no shared validation rules are registered.
        /// </summary>
        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Override this method to add validation rules for properties.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Both helpers are empty, so the CheckRules calls in create and fetch find no rules
            // and leave the object valid.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Initialize object default values
        /// </summary>
        private CompanyPrefsCRM() { }

        #region Factory Methods

        /// <summary>
        /// Creates an unsaved object for the given company without touching the database. The first
        /// Save then runs DataPortal_Insert.
        /// </summary>
        public static CompanyPrefsCRM NewCompanyPrefsCRM(
            int companyId)
        {
            var criteria = new Criteria(companyId);

            // The data portal calls DataPortal_Create with this criteria. RunLocal on that method
            // keeps the call on the client.
            return DataPortal.Create<CompanyPrefsCRM>(criteria);
        }

        /// <summary>
        /// Loads the preferences for one company through DataPortal_Fetch. The result is an
        /// existing object, so Save on it runs DataPortal_Update.
        /// </summary>
        public static CompanyPrefsCRM GetCompanyPrefsCRM(
            int companyId)
        {
            var criteria = new Criteria(companyId);

            return DataPortal.Fetch<CompanyPrefsCRM>(criteria);
        }

        /// <summary>
        /// Deletes a company's preferences immediately, without loading them first.
        /// </summary>
        public static void DeleteCompanyPrefsCRM(
            int companyId)
        {
            var criteria = new Criteria(companyId);

            // The non-generic Delete finds the business class from the nested Criteria type and
            // then runs DataPortal_Delete.
            DataPortal.Delete(criteria);
        }

        #endregion

        #region Factory Actions

        /// <summary>
        /// Runs on the calling machine, since creating a new object needs no database access.
        /// </summary>
        [Csla.RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            // Only the id comes from the criteria. The other fields keep their declared
            // initializers, so flags such as ShowOpenDocInvoice and RequireVoidReason start true.
            _companyId = criteria.CompanyId;
            // These five resets repeat the values the fields already hold after construction.
            _annualInterestRate = default(decimal);
            _minChgPerMonth = default(decimal);
            _gracePeriod = 0;
            _finChgIncomeAcct = 0;
            _partsBuilderSuspenseAccount = 0;

            // Runs validation on the defaults. With no rules registered, the object stays valid.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Opens a connection for the duration of the read and closes it through the using block,
        /// even when the fetch throws.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Database is a helper of this program whose WinNetStarAppConnection supplies the
            // connection string.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        /// <summary>
        /// Runs GetCompanyPrefsCRM for the criteria's company and fills the object from the first
        /// row it returns.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the command run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetCompanyPrefsCRM";
                // The id from the criteria is the only parameter. FetchObject later overwrites
                // _companyId with the Company_ID returned in the row.
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);

                // SafeDataReader turns database nulls into default values, so a null bit column
                // reads as false and a null int column as 0 instead of throwing.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // Rules are checked after loading because FetchObject writes fields directly,
                    // bypassing the setters that would otherwise trigger validation.
                    ValidationRules.CheckRules();

                    // Runs while the reader is still open, so further result sets could be read
                    // here. The method has no body.
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Copies one row into the fields. Unguarded reads throw if their column is missing. Reads
        /// wrapped in try blocks fall back to the field's current value or to the value the catch
        /// assigns. Fields are assigned directly, so no change notifications fire and the object is
        /// not marked dirty by loading.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {

            // The result of Read is not checked. The code expects the procedure to return a row
            // for the company, and only the first row is used.
            dr.Read();
            // Replaces the id taken from the criteria with the stored one.
            _companyId = dr.GetInt32("Company_ID");
            _annualInterestRate = dr.GetDecimal("AnnualInterestRate");
            _minChgPerMonth = dr.GetDecimal("MinChgPerMonth");
            _gracePeriod = dr.GetInt32("GracePeriod");
            _finChgIncomeAcct = dr.GetInt32("FinChgIncomeAcct");
            _partsBuilderSuspenseAccount = dr.GetInt32("PartsBuilderSuspenseAccount");
            _salesmanRequiredInventory = dr.GetBoolean("SalesmanRequiredInventory");
            _salesmanRequiredService = dr.GetBoolean("SalesmanRequiredService");
            _salesmanRequiredWG = dr.GetBoolean("SalesmanRequiredWG");
            _statementExcludeDueDate = dr.GetBoolean("StatementExcludeDueDate");
            _createPOSAssocPartNote = dr.GetBoolean("CreatePOSAssocPartNote");
            _createWGAssocPartNote = dr.GetBoolean("CreateWGAssocPartNote");
            _createSvcAssocPartNote = dr.GetBoolean("CreateSvcAssocPartNote");
            _StatementIncludeCustRefID = dr.GetBoolean("StatementIncludeCustRefID");
            _ServiceIncludeCustRefID = dr.GetBoolean("ServiceIncludeCustRefID");
            _InventoryIncludeCustRefID = dr.GetBoolean("InventoryIncludeCustRefID");
            _InventoryExcludeListPrice = dr.GetBoolean("InventoryExcludeListPrice");
            _WGIncludeCustRefID = dr.GetBoolean("WGIncludeCustRefID");
            _WGExcludeListPrice = dr.GetBoolean("WGExcludeListPrice");
            _miscChargesProdCodes = dr.GetBoolean("MiscChargesProdCodes");
            _RentalIncludeCustRefID = dr.GetBoolean("RentalIncludeCustRefID");
            _salesmanRequiredRental = dr.GetBoolean("SalesmanRequiredRental");
            _salesmanRequiredLease = dr.GetBoolean("SalesmanRequiredLease");
            _aMAXEnabled = dr.GetBoolean("AMAXEnabled");
            _aMAXRetentionDays = dr.GetInt32("AMAXRetentionDays");
            _defaultBilledToZero = dr.GetBoolean("DefaultBilledToZero");
            _includeCoresInMiscShopCharges = dr.GetBoolean("IncludeCoresInMiscShopCharges");
            _requireServiceType = dr.GetBoolean("RequireServiceType");
            _priceLevelID = dr.GetInt32("PriceLevelID");
            _customerTypeID = dr.GetInt32("CustomerTypeID");
            _taxStatusID = dr.GetInt32("TaxStatusID");
            _requireHourMiles = dr.GetBoolean("RequireHourMiles");
            _excludeCustomerOnPO = dr.GetBoolean("ExcludeCustomerOnPO");
            _excludeOEMonPO = dr.GetBoolean("ExcludeOEMonPO");
            _restrictUndepositedFunds = dr.GetBoolean("RestrictUndepositedFunds");

            // The three mapping flags are read unguarded.
            _ixrarexMapping = dr.GetBoolean("IXRAREXMapping");

            _navMapping = dr.GetBoolean("NAVMapping");

            _atdMapping = dr.GetBoolean("ATDMapping");


            // Unguarded reads of the six tax-status flags, in the same order as their properties.
            _NumberNonTaxableCustomers = dr.GetBoolean("NumberNonTaxableCustomers");
            _ExpirationNonTaxableCustomers = dr.GetBoolean("ExpirationNonTaxableCustomers");
            _NumberTaxExemptCustomers = dr.GetBoolean("NumberTaxExemptCustomers");
            _ExpirationTaxExemptCustomers = dr.GetBoolean("ExpirationTaxExemptCustomers");
            _ShowPopupWithin30daysExpiration = dr.GetBoolean("ShowPopupWithin30daysExpiration");
            _ChangeTaxStatusToTaxableOnExpiration = dr.GetBoolean("ChangeTaxStatusToTaxableOnExpiration");
            _doNotGroupCoreReturns = dr.GetBoolean("DoNotGroupCoreReturns");

            _excludeRentalTotals = dr.GetBoolean("ExcludeRentalTotals");

            _includeJEMemo = dr.GetBoolean("IncludeJEMemo");

            // changed for compatibility between synced and non synced table
            try
            {
                // The catch assigns false explicitly, which equals the field's default, so the
                // outcome is the same as an empty catch.
                _excludeFullyPaidInvoices = dr.GetBoolean("ExcludeFullyPaidInvoices");
            }
            catch
            {
                _excludeFullyPaidInvoices = false;
            }

            try
            {
                // An empty catch leaves the field at its declared default when the column is
                // missing.
                _displayCustomerNotebookOnClosing = dr.GetBoolean("DisplayCustomerNotebookOnClosing");
            }
            catch
            {

            }
            try
            {
                _allowCloseOnNegativeInv = dr.GetBoolean("AllowCloseOnNegativeInv");
            }
            catch
            {

            }
            try
            {
                // Two reads share one try block, so a missing AgeCredits column also skips
                // CalcNegFinChgOnCredits.
                _ageCredits = dr.GetBoolean("AgeCredits");
                _calcNegFinChgOnCredits = dr.GetBoolean("CalcNegFinChgOnCredits");
            }
            catch
            {

            }
            try
            {
                // The column name differs in case from the property, and the reader's
                // case-insensitive fallback still finds it.
                _requireBinLocation = dr.GetBoolean("requireBINLocation");
            }
            catch
            {

            }
            try
            {
                // If EnableThresholdWarning is missing, ThresholdWarningValue is not read and
                // stays 0.
                _enableThresholdWarning = dr.GetBoolean("EnableThresholdWarning");
                _thresholdWarningValue = dr.GetDecimal("ThresholdWarningValue");
            }
            catch
            {

            }

            // Required columns: these three reads are outside any try block.
            _requireServiceWriter = dr.GetBoolean("RequireServiceWriter");
            _daysWarnInsuranceExpiration = dr.GetInt32("DaysWarnInsuranceExpiration");
            _warnInsuranceExpiration = dr.GetBoolean("WarnInsuranceExpiration");

            #region Open Doc Conditions

            // Five unguarded reads replace the true initializers with stored values.
            _ShowOpenDocRepairEst = dr.GetBoolean("ShowOpenDocRepairEst");
            _ShowOpenDocRepairOrder = dr.GetBoolean("ShowOpenDocRepairOrder");
            _ShowOpenDocEst = dr.GetBoolean("ShowOpenDocEst");
            _ShowOpenDocSalesOrder = dr.GetBoolean("ShowOpenDocSalesOrder");
            _ShowOpenDocInvoice = dr.GetBoolean("ShowOpenDocInvoice");
            try
            {
                // The empty catch keeps the initializer true when PromptGLAcctsMissing is absent.
                _PromptGLAcctsMissing = dr.GetBoolean("PromptGLAcctsMissing");
            }
            catch
            {

            }
            // The three WG open-document flags are required columns and are read unguarded.
            _ShowOpenDocWGEst = dr.GetBoolean("ShowOpenDocWGEst");
            _ShowOpenDocWGSalesOrder = dr.GetBoolean("ShowOpenDocWGSalesOrder");
            _ShowOpenDocWGInvoice = dr.GetBoolean("ShowOpenDocWGInvoice");
            #endregion

            // Required column.
            _ignoreCommittedInventoryCount = dr.GetBoolean("IgnoreCommittedInventoryCount");
         
            // The four rental invoice print flags are required columns.
            _printDatesOnRentalInvoice = dr.GetBoolean("PrintDatesOnRentalInvoice");
            _printMilesOnRentalInvoice = dr.GetBoolean("PrintMilesOnRentalInvoice");
            _printHoursOnRentalInvoice = dr.GetBoolean("PrintHoursOnRentalInvoice");
            _printOtherOnRentalInvoice = dr.GetBoolean("PrintOtherOnRentalInvoice");
            // This and the next seven reads are unguarded, so each column must exist.
            _requireReasonForPartDelete= dr.GetBoolean("RequireReasonForPartDelete");
            _serviceNoOOSEstimate = dr.GetBoolean("ServiceNoOOSEstimate");
            _posNoOOSEstimate = dr.GetBoolean("POSNoOOSEstimate");
            _wgposNoOOSEstimate = dr.GetBoolean("WGPOSNoOOSEstimate");
            _displayPOSCustomerNotes = dr.GetBoolean("DisplayPOSCustomerNotes");
            _requireLineInPO = dr.GetBoolean("RequireLineInPO");
            _ShowContractInsuranceOperator = dr.GetBoolean("ShowContractInsuranceOperator");
            _requireSupplierReference = dr.GetBoolean("RequireSupplierReference");

            // Required columns. EnterprisePartsList and PopulatePreviousRentalVariables are the
            // plural column names for the singular-named properties.
            _TimeslipNoteRequired = dr.GetBoolean("TimeslipNoteRequired");
            _useInitiationDatePM= dr.GetBoolean("UseInitiationDatePM");
            _enterprisePartList = dr.GetBoolean("EnterprisePartsList");
            _adjustQuantityMiscCharge = dr.GetBoolean("AdjustQuantityMiscCharge");
            _populatePreviousRentalVariables = dr.GetBoolean("PopulatePreviousRentalVariables");


            #region Wheel Goods
            try
            {
            // The empty catch leaves false when the column is missing.
            _WGPrintTradeInOnDescription = dr.GetBoolean("WGPrintTradeInOnDescription");
            }
            catch
            {}
            #endregion

            #region Void Credit Note
            try
            {
                // The empty catch keeps the initializer true when RequireVoidReason is absent.
                _requireVoidReason = dr.GetBoolean("RequireVoidReason");
            }
            catch
            {

            }
            #endregion

            #region Note Receivables

            try
            {
                // Read in order inside one try block. A missing column here leaves this field and
                // the three after it at 0.
                _NoteReceivableLateCharge = dr.GetDecimal("NoteReceivableLateCharge");
                _NoteReceivableGracePeriod = dr.GetInt32("NoteReceivableGracePeriod");
                _NoteReceivableReceiptsAccount = dr.GetInt32("NoteReceivableReceiptsAccount");
                _NoteReceivableInterestIncomeAccount = dr.GetInt32("NoteReceivableInterestIncomeAccount");
            }
            catch
            {

            }
            try
            {
                // Its own try block, so its absence affects no other field.
                _wgposIncludeMakeModel = dr.GetBoolean("WGPOSIncludeMakeModel");
            }
            catch
            {

            }

            try
            {
                // Its own try block with an empty catch.
                _includeAllROsOnCalendar = dr.GetBoolean("IncludeAllROsOnCalendar");
            }
            catch
            {

            }


            try
            {
                // Must run before the ArbitraryROClockIn block, which derives its fallback from
                // this field.
                _streamlinedClockIn = dr.GetBoolean("StreamlinedClockIn");
            }
            catch
            {
                // The explicit false also feeds the next block, making ArbitraryROClockIn default
                // to true.
                _streamlinedClockIn = false;
            }

            try
            {
                // The fallback is set first so that it survives when the following read throws.
                // For example, with StreamlinedClockIn true and no ArbitraryROClockIn column, this
                // field ends up false.
                _arbitraryROClockIn = (!_streamlinedClockIn); // by default and since the user cannot set it - it is the opposite of StreamlinedClockIn
                _arbitraryROClockIn = dr.GetBoolean("ArbitraryROClockIn");
            }
            catch
            {

            }

            try
            {
                // Resetting to false before the read overrides the true initializer, so a missing
                // column yields false on a fetched object.
                _enableArbitraryROClockIn = false; // default false first
                _enableArbitraryROClockIn = dr.GetBoolean("EnableArbitraryROClockIn"); // then see if it is different
            }
            catch
            {
            }

            try
            {
                // Same pattern: a missing DisableSettleToWGIfSold column yields false, not the
                // initializer's true.
                _disableSettleToWGIfSold = false; // default false first
                _disableSettleToWGIfSold = dr.GetBoolean("DisableSettleToWGIfSold"); // then see if it is different
            }
            catch
            {
            }
            #endregion

            try
            {
                // The field's initializer is false, so this preset is what makes a missing column
                // read as true.
                _enableIndividualCustomer = true; // default true first
                _enableIndividualCustomer = dr.GetBoolean("EnableIndividualCustomer"); // then see if it is different
            }
            catch
            {
            }
            try
            {
                // The empty catch keeps false.
                _AutoFillArrivalDateDisabled = dr.GetBoolean("AutoFillArrivalDateDisabled");
            }
            catch
            {
            }
            // Ability to control core price updates
            try
            {
                // The empty catch keeps false when the column is absent.
                _allowEditCorePriceInItemMaster = dr.GetBoolean("AllowEditCorePriceInItemMaster");
            }
            catch
            {
            }

            // Override for short description
            try
            {
                // No preset precedes the read, so a missing column keeps the initializer true.
                _printPartNumberOnly = dr.GetBoolean("PrintPartNumberOnly");
            }
            catch
            {
            }

            try
            {
                // A separate block from IAAccount, so each column can be missing on its own.
                _useDefaultIAAccount =  dr.GetBoolean("UseDefaultIAAccount");
            }catch
            {

            }
            try
            {
                // The empty catch keeps 0 when IAAccount is absent.
                _iAAccount = dr.GetInt32("IAAccount");
            }catch
            {

            }
            #region POS/WG Req. Ship on _ Shipping Flag
            try
            {
                // The six ship flags stop loading at the first missing column. The flags after
                // that column stay false.
                _posReqShipOnEstimate = dr.GetBoolean("POSReqShipOnEstimate");
                _posReqShipOnSalesOrder = dr.GetBoolean("POSReqShipOnSalesOrder");
                _posReqShipOnInvoice = dr.GetBoolean("POSReqShipOnInvoice");
                _wgposReqShipOnEstimate = dr.GetBoolean("WGPOSReqShipOnEstimate");
                _wgposReqShipOnSalesOrder = dr.GetBoolean("WGPOSReqShipOnSalesOrder");
                _wgposReqShipOnInvoice = dr.GetBoolean("WGPOSReqShipOnInvoice");
                
            }
            catch
            {
                
            }
            // These three reads sit outside the try block above, so their columns are required.
            _autoReceiptDropShips  = dr.GetBoolean("AutoReceiptDropShips");
            _autoSaveSalesOrders = dr.GetBoolean("AutoSaveSalesOrders");
            _autoSaveRepairOrders = dr.GetBoolean("AutoSaveRepairOrders");
            #endregion

            #region property EnableGlobalLookupRefresh

            // The catch assigns true, matching the field initializer.
            try
            { _EnableGlobalLookupRefresh = dr.GetBoolean("EnableGlobalLookupRefresh"); }
            catch
            { _EnableGlobalLookupRefresh = true; } //default to true if the field does not yet exist
            #endregion EnableGlobalLookupRefresh property


            #region property ExcludeDisplayCoreCostIRBill
            // The remaining blocks each read one optional column and assign false in the catch,
            // matching each field's initializer.
            try
            { _ExcludeDisplayCoreCostIRBill = dr.GetBoolean("ExcludeDisplayCoreCostIRBill"); }
            catch
            { _ExcludeDisplayCoreCostIRBill = false; } //default to false if the field does not yet exist
            #endregion 


            #region property IncludeUDFInWGMasterCopy
            try
            { _IncludeUDFInWGMasterCopy = dr.GetBoolean("IncludeUDFInWGMasterCopy"); }
            catch
            { _IncludeUDFInWGMasterCopy = false; } //default to false if the field does not yet exist
            #endregion 


            #region property PrintAccountingEntriesUponSettlement
            try
            { _PrintAccountingEntriesUponSettlement = dr.GetBoolean("PrintAccountingEntriesUponSettlement"); }
            catch
            { _PrintAccountingEntriesUponSettlement = false; } //default to false if the field does not yet exist
            #endregion 

            #region property SuppressPrintAfterCCPreAuth
            try
            { _suppressPrintAfterCCPreAuth = dr.GetBoolean("SuppressPrintAfterCCPreAuth"); }
            catch
            { _suppressPrintAfterCCPreAuth = false; } //default to false if the field does not yet exist
            #endregion

            #region property AllowFutureDatingWGPOSDocuments
            try
            { _AllowFutureDatingWGPOSDocuments = dr.GetBoolean("AllowFutureDatingWGPOSDocuments"); }
            catch
            { _AllowFutureDatingWGPOSDocuments = false; } //default to false if the field does not yet exist
            #endregion


            #region property SSOOverrideStartDate
            try
            { _sSOOverrideStartDate = dr.GetBoolean("SSOOverrideStartDate"); }
            catch
            { _sSOOverrideStartDate = false; } //default to false if the field does not yet exist
            #endregion

            #region property RollupSubWGAmounts
            try
            { _RollupSubWGAmounts= dr.GetBoolean("RollupSubWGAmounts"); }
            catch
            { _RollupSubWGAmounts = false; } //default to false if the field does not yet exist
            #endregion

            #region property RequireRentalContractType
            try
            { _requireRentalContractType= dr.GetBoolean("RequireRentalContractType"); }
            catch
            { _requireRentalContractType = false; } //default to false if the field does not yet exist
            #endregion
        }

        /// <summary>
        /// No child objects are loaded. It is called only from ExecuteFetch.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Called by the data portal when a new object is saved. Unlike DataPortal_Update, it does
        /// not check IsDirty and always runs the insert procedure.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                // Called on the same open connection after the insert. The method has no body.
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Runs AddCompanyPrefsCRM with one parameter per field. No output values are read back, so
        /// the object's fields are unchanged by the insert.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 means no time limit on the insert.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddCompanyPrefsCRM";

                AddInsertParameters(cm);

                cm.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// AddWithValue infers each SQL type from the field's CLR type: bool becomes bit, int
        /// becomes int and decimal becomes decimal. A field added to this class must also be added
        /// here, to AddUpdateParameters and to FetchObject, and each name must match a parameter of
        /// the stored procedure.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {

            // Company_ID is supplied by the caller-chosen criteria, not generated by the database.
            cm.Parameters.AddWithValue("@Company_ID", _companyId);
            cm.Parameters.AddWithValue("@AnnualInterestRate", _annualInterestRate);
            cm.Parameters.AddWithValue("@MinChgPerMonth", _minChgPerMonth);
            cm.Parameters.AddWithValue("@GracePeriod", _gracePeriod);
            cm.Parameters.AddWithValue("@FinChgIncomeAcct", _finChgIncomeAcct);
            cm.Parameters.AddWithValue("@PartsBuilderSuspenseAccount", _partsBuilderSuspenseAccount);
            cm.Parameters.AddWithValue("@SalesmanRequiredInventory", _salesmanRequiredInventory);
            cm.Parameters.AddWithValue("@SalesmanRequiredService", _salesmanRequiredService);
            cm.Parameters.AddWithValue("@SalesmanRequiredWG", _salesmanRequiredWG);
            cm.Parameters.AddWithValue("@StatementExcludeDueDate", _statementExcludeDueDate);
            cm.Parameters.AddWithValue("@CreatePOSAssocPartNote", _createPOSAssocPartNote);
            cm.Parameters.AddWithValue("@CreateWGAssocPartNote", _createWGAssocPartNote);
            cm.Parameters.AddWithValue("@CreateSvcAssocPartNote", _createSvcAssocPartNote);
            cm.Parameters.AddWithValue("@StatementIncludeCustRefID", _StatementIncludeCustRefID);
            cm.Parameters.AddWithValue("@ServiceIncludeCustRefID", _ServiceIncludeCustRefID);
            cm.Parameters.AddWithValue("@InventoryIncludeCustRefID", _InventoryIncludeCustRefID);
            cm.Parameters.AddWithValue("@InventoryExcludeListPrice", _InventoryExcludeListPrice);
            cm.Parameters.AddWithValue("@WGIncludeCustRefID", _WGIncludeCustRefID);
            cm.Parameters.AddWithValue("@WGExcludeListPrice", _WGExcludeListPrice);
            cm.Parameters.AddWithValue("@MiscChargesProdCodes", _miscChargesProdCodes);
            cm.Parameters.AddWithValue("@SalesmanRequiredRental", _salesmanRequiredRental);
            cm.Parameters.AddWithValue("@SalesmanRequiredLease", _salesmanRequiredLease);
            cm.Parameters.AddWithValue("@RentalIncludeCustRefID", _RentalIncludeCustRefID);
            cm.Parameters.AddWithValue("@AMAXEnabled", _aMAXEnabled);
            cm.Parameters.AddWithValue("@AMAXRetentionDays", _aMAXRetentionDays);
            cm.Parameters.AddWithValue("@DefaultBilledToZero", _defaultBilledToZero);
            cm.Parameters.AddWithValue("@IncludeCoresInMiscShopCharges", _includeCoresInMiscShopCharges);
            cm.Parameters.AddWithValue("@RequireServiceType", _requireServiceType);
            cm.Parameters.AddWithValue("@ExcludeFullyPaidInvoices", _excludeFullyPaidInvoices);
            cm.Parameters.AddWithValue("@PriceLevelID", _priceLevelID);
            cm.Parameters.AddWithValue("@CustomerTypeID", _customerTypeID);
            cm.Parameters.AddWithValue("@TaxStatusID", _taxStatusID);
            cm.Parameters.AddWithValue("@RequireHourMiles", _requireHourMiles);
            cm.Parameters.AddWithValue("@ExcludeCustomerOnPO", _excludeCustomerOnPO);
            cm.Parameters.AddWithValue("@ExcludeOEMonPO", _excludeOEMonPO);
            cm.Parameters.AddWithValue("@RestrictUndepositedFunds", _restrictUndepositedFunds);
            cm.Parameters.AddWithValue("@DisplayCustomerNotebookOnClosing", _displayCustomerNotebookOnClosing);
            cm.Parameters.AddWithValue("@AllowCloseOnNegativeInv", _allowCloseOnNegativeInv);
            cm.Parameters.AddWithValue("@AgeCredits", _ageCredits);
            cm.Parameters.AddWithValue("@CalcNegFinChgOnCredits", _calcNegFinChgOnCredits);
            cm.Parameters.AddWithValue("@IXRAREXMapping", _ixrarexMapping);
            cm.Parameters.AddWithValue("@NAVMapping", _navMapping);
            cm.Parameters.AddWithValue("@ATDMapping", _atdMapping);

            cm.Parameters.AddWithValue("@NumberNonTaxableCustomers", _NumberNonTaxableCustomers);
            cm.Parameters.AddWithValue("@ExpirationNonTaxableCustomers", _ExpirationNonTaxableCustomers);
            cm.Parameters.AddWithValue("@NumberTaxExemptCustomers", _NumberTaxExemptCustomers);
            cm.Parameters.AddWithValue("@ExpirationTaxExemptCustomers", _ExpirationTaxExemptCustomers);
            cm.Parameters.AddWithValue("@ShowPopupWithin30daysExpiration", _ShowPopupWithin30daysExpiration);
            cm.Parameters.AddWithValue("@ChangeTaxStatusToTaxableOnExpiration", _ChangeTaxStatusToTaxableOnExpiration);
            cm.Parameters.AddWithValue("@RequireServiceWriter", _requireServiceWriter);
            cm.Parameters.AddWithValue("@DaysWarnInsuranceExpiration", _daysWarnInsuranceExpiration);
            cm.Parameters.AddWithValue("@WarnInsuranceExpiration", _warnInsuranceExpiration);
            cm.Parameters.AddWithValue("@ExcludeRentalTotals", _excludeRentalTotals);
            cm.Parameters.AddWithValue("@IncludeJEMemo", _includeJEMemo);

            #region Open Doc Conditions

            // The open-document parameters, together with PromptGLAcctsMissing, are added here in
            // the same order as the fields are read.
            cm.Parameters.AddWithValue("ShowOpenDocRepairEst", _ShowOpenDocRepairEst);
            cm.Parameters.AddWithValue("ShowOpenDocRepairOrder", _ShowOpenDocRepairOrder);
            cm.Parameters.AddWithValue("ShowOpenDocEst", _ShowOpenDocEst);
            cm.Parameters.AddWithValue("ShowOpenDocSalesOrder", _ShowOpenDocSalesOrder);
            cm.Parameters.AddWithValue("ShowOpenDocInvoice", _ShowOpenDocInvoice);
            cm.Parameters.AddWithValue("@PromptGLAcctsMissing", _PromptGLAcctsMissing);

            cm.Parameters.AddWithValue("ShowOpenDocWGEst", _ShowOpenDocWGEst);
            cm.Parameters.AddWithValue("ShowOpenDocWGSalesOrder", _ShowOpenDocWGSalesOrder);
            cm.Parameters.AddWithValue("ShowOpenDocWGInvoice", _ShowOpenDocWGInvoice);

            #endregion
            cm.Parameters.AddWithValue("@IgnoreCommittedInventoryCount", _ignoreCommittedInventoryCount);
            cm.Parameters.AddWithValue("@DoNotGroupCoreReturns", _doNotGroupCoreReturns);
            cm.Parameters.AddWithValue("@RequireBinLocation", _requireBinLocation);
            cm.Parameters.AddWithValue("@EnableThresholdWarning", _enableThresholdWarning);
            cm.Parameters.AddWithValue("@ThresholdWarningValue", _thresholdWarningValue);
            cm.Parameters.AddWithValue("@PrintMilesOnRentalInvoice", _printMilesOnRentalInvoice);
            cm.Parameters.AddWithValue("@PrintHoursOnRentalInvoice", _printHoursOnRentalInvoice);
            cm.Parameters.AddWithValue("@PrintOtherOnRentalInvoice", _printOtherOnRentalInvoice);
            cm.Parameters.AddWithValue("@PrintDatesOnRentalInvoice", _printDatesOnRentalInvoice);
            cm.Parameters.AddWithValue("@RequireReasonForPartDelete", _requireReasonForPartDelete);
            cm.Parameters.AddWithValue("@ServiceNoOOSEstimate", _serviceNoOOSEstimate);
            cm.Parameters.AddWithValue("@POSNoOOSEstimate", _posNoOOSEstimate);
            cm.Parameters.AddWithValue("@WGPOSNoOOSEstimate", _wgposNoOOSEstimate);
            cm.Parameters.AddWithValue("@DisplayPOSCustomerNotes", _displayPOSCustomerNotes);
            cm.Parameters.AddWithValue("@RequireLineInPO", _requireLineInPO);
            cm.Parameters.AddWithValue("@ShowContractInsuranceOperator", _ShowContractInsuranceOperator);
            cm.Parameters.AddWithValue("@RequireSupplierReference", _requireSupplierReference);

            // EnterprisePartsList uses the plural column name, not the property's singular name.
            cm.Parameters.AddWithValue("TimeslipNoteRequired", _TimeslipNoteRequired);
            cm.Parameters.AddWithValue("UseInitiationDatePM", _useInitiationDatePM);
            cm.Parameters.AddWithValue("EnterprisePartsList", _enterprisePartList);
            cm.Parameters.AddWithValue("@AdjustQuantityMiscCharge", _adjustQuantityMiscCharge);
            cm.Parameters.AddWithValue("@PopulatePreviousRentalVariables", _populatePreviousRentalVariables);

            #region Wheel Goods
            cm.Parameters.AddWithValue("@WGPrintTradeInOnDescription", _WGPrintTradeInOnDescription);
            #endregion

            #region Void Credit Note
            cm.Parameters.AddWithValue("@RequireVoidReason", _requireVoidReason);
            #endregion

            #region Note Receivables

            // The four note receivable values are sent even when the fetch could not load them, in
            // which case they are 0.
            cm.Parameters.AddWithValue("@NoteReceivableLateCharge", _NoteReceivableLateCharge);
            cm.Parameters.AddWithValue("@NoteReceivableGracePeriod", _NoteReceivableGracePeriod);
            cm.Parameters.AddWithValue("@NoteReceivableReceiptsAccount", _NoteReceivableReceiptsAccount);
            cm.Parameters.AddWithValue("@NoteReceivableInterestIncomeAccount", _NoteReceivableInterestIncomeAccount);
            #endregion

            cm.Parameters.AddWithValue("@WGPOSIncludeMakeModel", _wgposIncludeMakeModel);

            cm.Parameters.AddWithValue("@IncludeAllROsOnCalendar", _includeAllROsOnCalendar);
            // StreamlinedClockIn and ArbitraryROClockIn are sent separately. The fetch-time
            // derivation of one from the other happens only when the column is missing.
            cm.Parameters.AddWithValue("@StreamlinedClockIn", _streamlinedClockIn);
            cm.Parameters.AddWithValue("@ArbitraryROClockIn", _arbitraryROClockIn);
            cm.Parameters.AddWithValue("@EnableArbitraryROClockIn", _enableArbitraryROClockIn);

            cm.Parameters.AddWithValue("@EnableIndividualCustomer", _enableIndividualCustomer);

            cm.Parameters.AddWithValue("@AutoFillArrivalDateDisabled", _AutoFillArrivalDateDisabled);

            cm.Parameters.AddWithValue("@AllowEditCorePriceInItemMaster", _allowEditCorePriceInItemMaster);

            cm.Parameters.AddWithValue("@PrintPartNumberOnly", _printPartNumberOnly);

            cm.Parameters.AddWithValue("@DisableSettleToWGIfSold", _disableSettleToWGIfSold);

            #region IA Account

            // The IA account pair is sent account number first and flag second, the reverse of the
            // fetch order; the parameters are matched by name.
            cm.Parameters.AddWithValue("IAAccount", _iAAccount);
            cm.Parameters.AddWithValue("UseDefaultIAAccount", _useDefaultIAAccount);
            #endregion

            #region POS/WG-Req. Ship on _ Flags Insertions
            // The six ship flags are sent individually, whatever subset the fetch managed to load.
            cm.Parameters.AddWithValue("POSReqShipOnEstimate", _posReqShipOnEstimate);
            cm.Parameters.AddWithValue("POSReqShipOnSalesOrder", _posReqShipOnSalesOrder);
            cm.Parameters.AddWithValue("POSReqShipOnInvoice", _posReqShipOnInvoice);

            cm.Parameters.AddWithValue("WGPOSReqShipOnEstimate", _wgposReqShipOnEstimate);
            cm.Parameters.AddWithValue("WGPOSReqShipOnSalesOrder", _wgposReqShipOnSalesOrder);
            cm.Parameters.AddWithValue("WGPOSReqShipOnInvoice", _wgposReqShipOnInvoice);
 
            cm.Parameters.AddWithValue("@EnableGlobalLookupRefresh", _EnableGlobalLookupRefresh);
            
            cm.Parameters.AddWithValue("@ExcludeDisplayCoreCostIRBill", _ExcludeDisplayCoreCostIRBill);

            cm.Parameters.AddWithValue("@AutoReceiptDropShips", _autoReceiptDropShips);
            cm.Parameters.AddWithValue("@AutoSaveSalesOrders", _autoSaveSalesOrders);
            cm.Parameters.AddWithValue("@AutoSaveRepairOrders", _autoSaveRepairOrders);
            cm.Parameters.AddWithValue("@IncludeUDFInWGMasterCopy", _IncludeUDFInWGMasterCopy);
            cm.Parameters.AddWithValue("@PrintAccountingEntriesUponSettlement", _PrintAccountingEntriesUponSettlement);
            cm.Parameters.AddWithValue("@SuppressPrintAfterCCPreAuth", _suppressPrintAfterCCPreAuth);

            cm.Parameters.AddWithValue("@AllowFutureDatingWGPOSDocuments", _AllowFutureDatingWGPOSDocuments);

            cm.Parameters.AddWithValue("@SSOOverrideStartDate", _sSOOverrideStartDate);


            cm.Parameters.AddWithValue("@RollupSubWGAmounts", _RollupSubWGAmounts);


            cm.Parameters.AddWithValue("@RequireRentalContractType", _requireRentalContractType);

            #endregion

        }

        /// <summary>
        /// Called by the data portal when an existing object is saved.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Skips the stored procedure when no property setter has reported a change since
                // the load. Setters with an equality check therefore avoid a database round trip
                // when a value is reassigned unchanged.
                if (base.IsDirty)
                    ExecuteUpdate(cn);

                // Runs whether or not the object is dirty. The method has no body.
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Saves properties to the database, using a supplied
        /// SqlConnection.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // Runs UpdateCompanyPrefsCRM with no time limit, sending the full set of fields,
                // not only the changed ones.
                cm.CommandText = "UpdateCompanyPrefsCRM";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();

            }

        }

        /// <summary>
        /// Sends the same parameters as AddInsertParameters. Company_ID identifies which row the
        /// procedure changes, and every other preference is written back in full.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Company_ID", _companyId);
            cm.Parameters.AddWithValue("@AnnualInterestRate", _annualInterestRate);
            cm.Parameters.AddWithValue("@MinChgPerMonth", _minChgPerMonth);
            cm.Parameters.AddWithValue("@GracePeriod", _gracePeriod);
            cm.Parameters.AddWithValue("@FinChgIncomeAcct", _finChgIncomeAcct);
            cm.Parameters.AddWithValue("@PartsBuilderSuspenseAccount", _partsBuilderSuspenseAccount);
            cm.Parameters.AddWithValue("@SalesmanRequiredInventory", _salesmanRequiredInventory);
            cm.Parameters.AddWithValue("@SalesmanRequiredService", _salesmanRequiredService);
            cm.Parameters.AddWithValue("@SalesmanRequiredWG", _salesmanRequiredWG);
            cm.Parameters.AddWithValue("@StatementExcludeDueDate", _statementExcludeDueDate);
            cm.Parameters.AddWithValue("@CreatePOSAssocPartNote", _createPOSAssocPartNote);
            cm.Parameters.AddWithValue("@CreateWGAssocPartNote", _createWGAssocPartNote);
            cm.Parameters.AddWithValue("@CreateSvcAssocPartNote", _createSvcAssocPartNote);
            cm.Parameters.AddWithValue("@StatementIncludeCustRefID", _StatementIncludeCustRefID);
            cm.Parameters.AddWithValue("@ServiceIncludeCustRefID", _ServiceIncludeCustRefID);
            cm.Parameters.AddWithValue("@InventoryIncludeCustRefID", _InventoryIncludeCustRefID);
            cm.Parameters.AddWithValue("@InventoryExcludeListPrice", _InventoryExcludeListPrice);
            cm.Parameters.AddWithValue("@WGIncludeCustRefID", _WGIncludeCustRefID);
            cm.Parameters.AddWithValue("@WGExcludeListPrice", _WGExcludeListPrice);
            cm.Parameters.AddWithValue("@MiscChargesProdCodes", _miscChargesProdCodes);
            cm.Parameters.AddWithValue("@SalesmanRequiredRental", _salesmanRequiredRental);
            cm.Parameters.AddWithValue("@SalesmanRequiredLease", _salesmanRequiredLease);
            cm.Parameters.AddWithValue("@RentalIncludeCustRefID", _RentalIncludeCustRefID);
            cm.Parameters.AddWithValue("@AMAXEnabled", _aMAXEnabled);
            cm.Parameters.AddWithValue("@AMAXRetentionDays", _aMAXRetentionDays);
            cm.Parameters.AddWithValue("@DefaultBilledToZero", _defaultBilledToZero);
            cm.Parameters.AddWithValue("@IncludeCoresInMiscShopCharges", _includeCoresInMiscShopCharges);
            cm.Parameters.AddWithValue("@RequireServiceType", _requireServiceType);
            cm.Parameters.AddWithValue("@ExcludeFullyPaidInvoices", _excludeFullyPaidInvoices);
            cm.Parameters.AddWithValue("@PriceLevelID", _priceLevelID);
            cm.Parameters.AddWithValue("@CustomerTypeID", _customerTypeID);
            cm.Parameters.AddWithValue("@TaxStatusID", _taxStatusID);
            cm.Parameters.AddWithValue("@RequireHourMiles", _requireHourMiles);
            cm.Parameters.AddWithValue("@ExcludeCustomerOnPO", _excludeCustomerOnPO);
            cm.Parameters.AddWithValue("@ExcludeOEMonPO", _excludeOEMonPO);
            cm.Parameters.AddWithValue("@RestrictUndepositedFunds", _restrictUndepositedFunds);
            cm.Parameters.AddWithValue("@DisplayCustomerNotebookOnClosing", _displayCustomerNotebookOnClosing);
            cm.Parameters.AddWithValue("@AllowCloseOnNegativeInv", _allowCloseOnNegativeInv);
            cm.Parameters.AddWithValue("@AgeCredits", _ageCredits);
            cm.Parameters.AddWithValue("@CalcNegFinChgOnCredits", _calcNegFinChgOnCredits);
            cm.Parameters.AddWithValue("@IXRAREXMapping", _ixrarexMapping);
            cm.Parameters.AddWithValue("@NAVMapping", _navMapping);
            cm.Parameters.AddWithValue("@ATDMapping", _atdMapping);

            cm.Parameters.AddWithValue("@NumberNonTaxableCustomers", _NumberNonTaxableCustomers);
            cm.Parameters.AddWithValue("@ExpirationNonTaxableCustomers", _ExpirationNonTaxableCustomers);
            cm.Parameters.AddWithValue("@NumberTaxExemptCustomers", _NumberTaxExemptCustomers);
            cm.Parameters.AddWithValue("@ExpirationTaxExemptCustomers", _ExpirationTaxExemptCustomers);
            cm.Parameters.AddWithValue("@ShowPopupWithin30daysExpiration", _ShowPopupWithin30daysExpiration);
            cm.Parameters.AddWithValue("@ChangeTaxStatusToTaxableOnExpiration", _ChangeTaxStatusToTaxableOnExpiration);
            cm.Parameters.AddWithValue("@RequireServiceWriter", _requireServiceWriter);
            cm.Parameters.AddWithValue("@DaysWarnInsuranceExpiration", _daysWarnInsuranceExpiration);
            cm.Parameters.AddWithValue("@WarnInsuranceExpiration", _warnInsuranceExpiration);
            cm.Parameters.AddWithValue("@ExcludeRentalTotals", _excludeRentalTotals);
            cm.Parameters.AddWithValue("@IncludeJEMemo", _includeJEMemo);
            #region Open Doc Conditions

            cm.Parameters.AddWithValue("ShowOpenDocRepairEst", _ShowOpenDocRepairEst);
            cm.Parameters.AddWithValue("ShowOpenDocRepairOrder", _ShowOpenDocRepairOrder);
            cm.Parameters.AddWithValue("ShowOpenDocEst", _ShowOpenDocEst);
            cm.Parameters.AddWithValue("ShowOpenDocSalesOrder", _ShowOpenDocSalesOrder);
            cm.Parameters.AddWithValue("ShowOpenDocInvoice", _ShowOpenDocInvoice);
            cm.Parameters.AddWithValue("PromptGLAcctsMissing", _PromptGLAcctsMissing);

            cm.Parameters.AddWithValue("ShowOpenDocWGEst", _ShowOpenDocWGEst);
            cm.Parameters.AddWithValue("ShowOpenDocWGSalesOrder", _ShowOpenDocWGSalesOrder);
            cm.Parameters.AddWithValue("ShowOpenDocWGInvoice", _ShowOpenDocWGInvoice);
            #endregion
            cm.Parameters.AddWithValue("@IgnoreCommittedInventoryCount", _ignoreCommittedInventoryCount);
            cm.Parameters.AddWithValue("@DoNotGroupCoreReturns", _doNotGroupCoreReturns);
            cm.Parameters.AddWithValue("@RequireBinLocation", _requireBinLocation);
            cm.Parameters.AddWithValue("@EnableThresholdWarning", _enableThresholdWarning);
            cm.Parameters.AddWithValue("@ThresholdWarningValue", _thresholdWarningValue);
            cm.Parameters.AddWithValue("@PrintMilesOnRentalInvoice", _printMilesOnRentalInvoice);
            cm.Parameters.AddWithValue("@PrintHoursOnRentalInvoice", _printHoursOnRentalInvoice);
            cm.Parameters.AddWithValue("@PrintOtherOnRentalInvoice", _printOtherOnRentalInvoice);
            cm.Parameters.AddWithValue("@PrintDatesOnRentalInvoice", _printDatesOnRentalInvoice);
            cm.Parameters.AddWithValue("@RequireReasonForPartDelete", _requireReasonForPartDelete);
            cm.Parameters.AddWithValue("@ServiceNoOOSEstimate", _serviceNoOOSEstimate);
            cm.Parameters.AddWithValue("@POSNoOOSEstimate", _posNoOOSEstimate);
            cm.Parameters.AddWithValue("@WGPOSNoOOSEstimate", _wgposNoOOSEstimate);
            cm.Parameters.AddWithValue("@DisplayPOSCustomerNotes", _displayPOSCustomerNotes);
            cm.Parameters.AddWithValue("@RequireLineInPO", _requireLineInPO);
            cm.Parameters.AddWithValue("@ShowContractInsuranceOperator", _ShowContractInsuranceOperator);
            cm.Parameters.AddWithValue("@RequireSupplierReference", _requireSupplierReference);

            cm.Parameters.AddWithValue("TimeslipNoteRequired", _TimeslipNoteRequired);
            cm.Parameters.AddWithValue("UseInitiationDatePM", _useInitiationDatePM);
            cm.Parameters.AddWithValue("EnterprisePartsList", _enterprisePartList);
            cm.Parameters.AddWithValue("@AdjustQuantityMiscCharge", _adjustQuantityMiscCharge);
            cm.Parameters.AddWithValue("@PopulatePreviousRentalVariables", _populatePreviousRentalVariables);

            #region Wheel Goods
            cm.Parameters.AddWithValue("@WGPrintTradeInOnDescription", _WGPrintTradeInOnDescription);
            #endregion

            #region Void Credit Note
            cm.Parameters.AddWithValue("@RequireVoidReason", _requireVoidReason);
            #endregion

            #region Note Receivables

            cm.Parameters.AddWithValue("@NoteReceivableLateCharge", _NoteReceivableLateCharge);
            cm.Parameters.AddWithValue("@NoteReceivableGracePeriod", _NoteReceivableGracePeriod);
            cm.Parameters.AddWithValue("@NoteReceivableReceiptsAccount", _NoteReceivableReceiptsAccount);
            cm.Parameters.AddWithValue("@NoteReceivableInterestIncomeAccount", _NoteReceivableInterestIncomeAccount);
            #endregion

            cm.Parameters.AddWithValue("@WGPOSIncludeMakeModel", _wgposIncludeMakeModel);

            cm.Parameters.AddWithValue("@IncludeAllROsOnCalendar", _includeAllROsOnCalendar);
            cm.Parameters.AddWithValue("@StreamlinedClockIn", _streamlinedClockIn);
            cm.Parameters.AddWithValue("@ArbitraryROClockIn", _arbitraryROClockIn);
            cm.Parameters.AddWithValue("@EnableArbitraryROClockIn", _enableArbitraryROClockIn);
            cm.Parameters.AddWithValue("@EnableIndividualCustomer", _enableIndividualCustomer);

            cm.Parameters.AddWithValue("@AutoFillArrivalDateDisabled", _AutoFillArrivalDateDisabled);

            cm.Parameters.AddWithValue("@AllowEditCorePriceInItemMaster", _allowEditCorePriceInItemMaster);

            cm.Parameters.AddWithValue("@PrintPartNumberOnly", _printPartNumberOnly);

            cm.Parameters.AddWithValue("@DisableSettleToWGIfSold", _disableSettleToWGIfSold);

            #region IA Account

            cm.Parameters.AddWithValue("IAAccount", _iAAccount);
            cm.Parameters.AddWithValue("UseDefaultIAAccount", _useDefaultIAAccount);
            #endregion

            #region POS/WG-Req. Ship on _ Flags Update
            cm.Parameters.AddWithValue("POSReqShipOnEstimate", _posReqShipOnEstimate);
            cm.Parameters.AddWithValue("POSReqShipOnSalesOrder", _posReqShipOnSalesOrder);
            cm.Parameters.AddWithValue("POSReqShipOnInvoice", _posReqShipOnInvoice);

            cm.Parameters.AddWithValue("WGPOSReqShipOnEstimate", _wgposReqShipOnEstimate);
            cm.Parameters.AddWithValue("WGPOSReqShipOnSalesOrder", _wgposReqShipOnSalesOrder);
            cm.Parameters.AddWithValue("WGPOSReqShipOnInvoice", _wgposReqShipOnInvoice);
            #endregion

            cm.Parameters.AddWithValue("@EnableGlobalLookupRefresh", _EnableGlobalLookupRefresh);
            cm.Parameters.AddWithValue("@ExcludeDisplayCoreCostIRBill", _ExcludeDisplayCoreCostIRBill);
            cm.Parameters.AddWithValue("@AutoReceiptDropShips", _autoReceiptDropShips);
            cm.Parameters.AddWithValue("@AutoSaveSalesOrders", _autoSaveSalesOrders);
            cm.Parameters.AddWithValue("@AutoSaveRepairOrders", _autoSaveRepairOrders);
            cm.Parameters.AddWithValue("@IncludeUDFInWGMasterCopy", _IncludeUDFInWGMasterCopy);
            cm.Parameters.AddWithValue("@PrintAccountingEntriesUponSettlement", _PrintAccountingEntriesUponSettlement);
            cm.Parameters.AddWithValue("@SuppressPrintAfterCCPreAuth", _suppressPrintAfterCCPreAuth);
            cm.Parameters.AddWithValue("@AllowFutureDatingWGPOSDocuments", _AllowFutureDatingWGPOSDocuments);

            cm.Parameters.AddWithValue("@SSOOverrideStartDate", _sSOOverrideStartDate);
            cm.Parameters.AddWithValue("@RollupSubWGAmounts", _RollupSubWGAmounts);
            cm.Parameters.AddWithValue("@RequireRentalContractType", _requireRentalContractType);

        }

        /// <summary>
        /// A hook called after insert and update on the open connection. It has no body, so no
        /// child data is saved.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

      
        /// <summary>
        /// Runs when an object marked for deletion is saved. It deletes by the object's own id
        /// through the same path as the static factory.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Wrapping the field in a new Criteria lets deferred and immediate deletion share
            // DataPortal_Delete.
            DataPortal_Delete(new Criteria(_companyId));
        }

        /// <summary>
        /// Opens its own connection and closes it through the using block after the delete
        /// procedure runs.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // DeleteCompanyPrefsCRM receives only the company id, so all preferences for that
                // company are removed in one call.
                cm.CommandText = "DeleteCompanyPrefsCRM";
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Used by DataPortal_DeleteSelf.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            /// <summary>
            /// A public field, so the data portal and the factory methods can read the id without a
            /// property.
            /// </summary>
            public int CompanyId;

            /// <summary>
            /// Stores the id unchanged. No range or existence check is made, so an id with no
            /// stored row only fails later, when the fetch reads from an empty result.
            /// </summary>
            public Criteria(int companyId)
            {
                CompanyId = companyId;

            }
        }
        #endregion
    }
}
