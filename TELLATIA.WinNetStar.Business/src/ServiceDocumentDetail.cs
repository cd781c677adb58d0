using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

using Csla;
using Csla.Data;
using Csla.Validation;

using System.Data.SqlTypes;



namespace TELLATIA.WinNetStar.Business
    {
    #region ServiceDocumentDetail

    /// <summary>
    /// Child object: both private constructors call MarkAsChild, so instances come only from the
    /// internal factory methods and are saved by the parent through Insert, Update and DeleteSelf
    /// rather than on their own. The implemented interfaces let tax, pricing, licensing, serial
    /// number, notebook and API code reach the line through members such as TaxLineItemId,
    /// SalesTaxSubtotal, PricingCalculationParentID, Lic_Notebook and MfgPartNumber.
    /// </summary>
    [System.Serializable()]
	public class ServiceDocumentDetail : BusinessBase<ServiceDocumentDetail>, ITaxableDetail, IFarmPlanLineItem, INoStockDetail,
                                                                                                   IPricingCalculationParent, ILicenseRequired, INotebookContainer,
                                                                                                   ISerialNumberRequired,IAPIItemDetail
        {
        #region Business Properties and Methods

        /// <summary>
        /// Backing field starts as an empty string and the setter turns null into empty, so the
        /// Equals call and the SalesTaxCode parameter in insert and update never meet a null.
        /// </summary>
        private string _salesTaxCode = string.Empty;
        public string SalesTaxCode
        {
            get
            {
                CanReadProperty("SalesTaxCode", true);
                return _salesTaxCode;
            }
            set
            {
                CanWriteProperty("SalesTaxCode", true);
                // This null-to-empty step recurs in every string setter of this class that has it;
                // without it, _salesTaxCode.Equals would still work but a null would be stored and
                // later dereferenced by callers expecting a string.
                if (value == null) value = string.Empty;
                // Only a real change calls PropertyHasChanged, which marks the object dirty and
                // re-runs rules for the property; setting the same value again leaves IsDirty
                // untouched, and the same compare-then-notify shape is used by the other checked
                // setters.
                if (!_salesTaxCode.Equals(value))
                {
                    _salesTaxCode = value;
                    PropertyHasChanged("SalesTaxCode");
                }
            }
        }

        //this is used to let the microsoft cart know this object is unique
        private string _shoppingCartKey = string.Empty;
        /// <summary>
        /// Plain property: it neither checks permission nor marks the object dirty, and neither
        /// Fetch nor Insert nor Update touches it, so its value lives only in memory.
        /// </summary>
        public string ShoppingCartKey 
        {
            get { return _shoppingCartKey; }
            set { _shoppingCartKey = value; }
        }

        public bool WasAdded = true;

        //this is here for serivce document line items so the projected inventory is correctly reduced in package committed and this is the only safe way to do it
        private Guid _quantityCommittedId = Guid.NewGuid();
        /// <summary>
        /// Every new instance starts with its own Guid, which Insert and Update send as
        /// QuantityCommitted_ID and Fetch reads back; MakeNew and CopyNew replace it with a fresh
        /// Guid so a copied line never reuses the value of the line it came from.
        /// </summary>
        public Guid QuantityCommittedId
        {
            get { return _quantityCommittedId; }
            set { _quantityCommittedId = value; }
        }

        //this is here for customer order line items when they are converted to a transfer this will tie the customers to their transfers
        private string _transferDocuments = string.Empty;
        /// <summary>
        /// Read-only here: the value comes only from the TransferDocuments column in FetchObject
        /// and is never sent back by Insert or Update.
        /// </summary>
        public string TransferDocuments
        {
            get { return _transferDocuments;}
        }

        private bool _forceSalesTax;
        /// <summary>
        /// Loaded from and saved to the ForceSalesTax column; a change marks the object dirty, so
        /// it causes an update on the next save.
        /// </summary>
        public bool ForceSalesTax
        {
            get {
                CanReadProperty("ForceSalesTax", true);
                return _forceSalesTax;
            }
            set
            {
                CanWriteProperty("ForceSalesTax", true);
                if (!_forceSalesTax.Equals(value))
                {
                    _forceSalesTax = value;
                    PropertyHasChanged("ForceSalesTax");
                }
            }
        }

        private bool _ignoreSalesHistory;
        /// <summary>
        /// Persisted as IgnoreSalesHistory on both insert and update; only changes through the
        /// setter mark the line dirty.
        /// </summary>
        public bool IgnoreSalesHistory
        {
            get {
                CanReadProperty("IgnoreSalesHistory", true);
                return _ignoreSalesHistory;
            }
            set
            {
                CanWriteProperty("IgnoreSalesHistory", true);
                if (!_ignoreSalesHistory.Equals(value))
                {
                    _ignoreSalesHistory = value;
                    PropertyHasChanged("IgnoreSalesHistory");
                }
            }
        }

        private decimal _transferRequested;
        /// <summary>
        /// Transfer quantity that adds to BackOrder in BODSQuantity and BODSSubTotal, so raising it
        /// raises the back-order/drop-ship totals; MakeNew sets it to 0 through this setter while
        /// CopyNew zeroes the field directly without marking the object dirty.
        /// </summary>
        public decimal TransferRequested
        {
            get {
                CanReadProperty("TransferRequested", true);
                return _transferRequested;
            }
            set
            {
                CanWriteProperty("TransferRequested", true);
                if (!_transferRequested.Equals(value))
                {
                    _transferRequested = value;
                    PropertyHasChanged("TransferRequested");
                }
            }
        }

        private int _transferLocationId;
        /// <summary>
        /// Saved as TransferLocation_ID on insert and update; unlike most id fields it is sent as 0
        /// rather than converted to NULL when unset.
        /// </summary>
        public int TransferLocationId
        {
            get {
                CanReadProperty("TransferLocationId", true);
                return _transferLocationId;
            }
            set
            {
                CanWriteProperty("TransferLocationId", true);
                if (!_transferLocationId.Equals(value))
                {
                    _transferLocationId = value;
                    PropertyHasChanged("TransferLocationId");
                }
            }
        }

        private int _transferProductDetailId;
        /// <summary>
        /// Saved as TransferProductDetail_ID, sent as-is even when 0.
        /// </summary>
        public int TransferProductDetailId
        {
            get {
                CanReadProperty("TransferProductDetailId", true);
                return _transferProductDetailId;
            }
            set
            {
                CanWriteProperty("TransferProductDetailId", true);
                if (!_transferProductDetailId.Equals(value))
                {
                    _transferProductDetailId = value;
                    PropertyHasChanged("TransferProductDetailId");
                }
            }
        }

        private decimal _transferReceived;
        /// <summary>
        /// Read-only quantity filled only by FetchObject from TransferReceived; nothing in this
        /// class changes or saves it.
        /// </summary>
        public decimal TransferReceived
        {
            get { return _transferReceived; }
        }

        private int _transferStatus;
        /// <summary>
        /// Plain property with no permission check and no dirty marking; MakeNew and CopyNew reset
        /// it to 0, and it is read from the TransferStatus column but is not among the parameters
        /// sent by Insert or Update.
        /// </summary>
        public int TransferStatus
        {
            get { return _transferStatus; }
            set { _transferStatus = value; }
        }

        private Guid _transferOverrideId = Guid.Empty;
        /// <summary>
        /// The getter skips CanReadProperty while the setter still checks write permission; MakeNew
        /// and CopyNew set it back to Guid.Empty, and it is sent as-is (not NULL) as
        /// TransferOverride_ID.
        /// </summary>
        public Guid TransferOverrideId
        {
            get {
                return _transferOverrideId;
            }
            set
            {
                CanWriteProperty("TransferOverrideId", true);
                if (!_transferOverrideId.Equals(value))
                {
                    _transferOverrideId = value;
                    PropertyHasChanged("TransferOverrideId");
                }
            }
        }

        private string _navID = string.Empty; //<-- this is to sync purchase orders that are generated over in another system based on EDI inbound 861 information

        /// <summary>
        /// Unlike most string fields, an empty value is sent to the database as an empty string
        /// rather than DBNull, on both insert and update.
        /// </summary>
        public string NavID
        {
            get
            {
                CanReadProperty("NavID", true);
                return _navID;
            }
            set
            {
                CanWriteProperty("NavID", true);
                if (value == null) value = string.Empty;
                if (!_navID.Equals(value))
                {
                    _navID = value;
                    PropertyHasChanged("NavID");
                }
            }
        }

        private int _estimateDocumentNumber;
        /// <summary>
        /// Stored as an int but exposed as text: 0 means no estimate and becomes an empty string,
        /// while for example 1042 becomes "1042".
        /// </summary>
        public string EstimateDocumentNumber
        {
            get {
                if (_estimateDocumentNumber == 0) return String.Empty;
                return _estimateDocumentNumber.ToString();
            }
        }

        #region Margin Calculation Values
        /// <summary>
        /// Uses DisplayCost, so for an item line with a linked core charge line the core cost is
        /// already subtracted; with Quantity 4 and DisplayCost 15 this gives 60.
        /// </summary>
        public decimal ExtendedAVGCost
        {
            get { return Quantity * DisplayCost; }
        }

        /// <summary>
        /// SubTotal is the rounded, discounted line total, so profit here is after discount; with
        /// SubTotal 100 and ExtendedAVGCost 60 the result is 40.
        /// </summary>
        public decimal GrossProfit
        {
            get { return SubTotal - ExtendedAVGCost;  }
        }

        /// <summary>
        /// Returns the profit as a fraction of SubTotal, not a percentage: 40 / 100 gives 0.4; a
        /// zero SubTotal returns 0 instead of dividing by zero.
        /// </summary>
        public decimal GPPct
        {
            get {
                if (SubTotal == 0) return 0;
                return GrossProfit / SubTotal; 
            }
        }

        /// <summary>
        /// Same as ExtendedAVGCost but built on ReplacementCost, which starts from Cost instead of
        /// the average cost.
        /// </summary>
        public decimal ExtendedReplCost
        {
            get { return Quantity * ReplacementCost; }
        }

        public decimal RCGrossProfit
        {
            get { return SubTotal - ExtendedReplCost; }
        }

        /// <summary>
        /// Replacement-cost profit over SubTotal as a fraction, guarded against a zero SubTotal the
        /// same way as GPPct.
        /// </summary>
        public decimal RCGPPct
        {
            get {
                if (SubTotal == 0) return 0;
                return RCGrossProfit / SubTotal;
            }
        }
        #endregion

        /// <summary>
        /// These read-only members map the license interface onto the line's own notebook,
        /// ItemNumber and Description, so the license text for core charge or core return lines
        /// includes the suffix Description adds.
        /// </summary>
        public GenericNotebook Lic_Notebook { get { return _notebook; } }
        public string Lic_ItemNumber { get { return ItemNumber; } }
        public string Lic_Description { get { return Description; } }

        private int _licTypeId;
        /// <summary>
        /// License fields from here on are loaded and saved on every insert and update, with no
        /// conversion of 0 or empty to NULL.
        /// </summary>
        public int Lic_TypeId
        {
            get
            {
                CanReadProperty("Lic_TypeId", true);
                return _licTypeId;
            }
            set
            {
                CanWriteProperty("Lic_TypeId", true);
                if (!_licTypeId.Equals(value))
                {
                    _licTypeId = value;
                    PropertyHasChanged("Lic_TypeId");
                }
            }
        }

        private string _licTypeSelected = string.Empty;
        public string Lic_TypeSelected
        {
            get
            {
                CanReadProperty("Lic_TypeSelected", true);
                return _licTypeSelected;
            }
            set
            {
                CanWriteProperty("Lic_TypeSelected", true);
                if (!_licTypeSelected.Equals(value))
                {
                    _licTypeSelected = value;
                    PropertyHasChanged("Lic_TypeSelected");
                }
            }
        }

        private string _licBuyer = string.Empty;
        public string Lic_Buyer
        {
            get
            {
                CanReadProperty("Lic_Buyer", true);
                return _licBuyer;
            }
            set
            {
                CanWriteProperty("Lic_Buyer", true);
                if (!_licBuyer.Equals(value))
                {
                    _licBuyer = value;
                    PropertyHasChanged("Lic_Buyer");
                }
            }
        }

        private SmartDate _licExpiration = new SmartDate(true);
        /// <summary>
        /// SmartDate created with true, so an empty date is treated as the smallest date; the
        /// getter returns its Date, and the setter writes through the SmartDate rather than
        /// replacing it.
        /// </summary>
        public DateTime Lic_Expiration
        {
            get
            {
                CanReadProperty("Lic_Expiration", true);
                return _licExpiration.Date;
            }
            set
            {
                CanWriteProperty("Lic_Expiration", true);
                if (!_licExpiration.Equals(value))
                {
                    _licExpiration.Date = value;
                    PropertyHasChanged("Lic_Expiration");
                }
            }
        }

        private int _licBuyerId;
        public int Lic_BuyerId
        {
            get
            {
                CanReadProperty("Lic_BuyerId", true);
                return _licBuyerId;
            }
            set
            {
                CanWriteProperty("Lic_BuyerId", true);
                if (!_licBuyerId.Equals(value))
                {
                    _licBuyerId = value;
                    PropertyHasChanged("Lic_BuyerId");
                }
            }
        }

        private string _licNumber = string.Empty;
        public string Lic_Number
        {
            get
            {
                CanReadProperty("Lic_Number", true);
                return _licNumber;
            }
            set
            {
                CanWriteProperty("Lic_Number", true);
                if (!_licNumber.Equals(value))
                {
                    _licNumber = value;
                    PropertyHasChanged("Lic_Number");
                }
            }
        }

        /// <summary>
        /// Initialised from the CSLA ApplicationContext principal when the object is constructed,
        /// so a new line records whoever created it; FetchObject overwrites it with the stored
        /// value.
        /// </summary>
        private string _addedBy = ApplicationContext.User.Identity.Name;
        public string AddedBy
        {
            get
            {
                CanReadProperty("AddedBy", true);
                return _addedBy;
            }
            set
            {
                CanWriteProperty("AddedBy", true);
                if (value == null) value = string.Empty;
                if (!_addedBy.Equals(value))
                {
                    _addedBy = value;
                    PropertyHasChanged("AddedBy");
                }
            }
        }

        private string _deletedBy = string.Empty;
        public string DeletedBy
        {
            get
            {
                CanReadProperty("DeletedBy", true);
                return _deletedBy;
            }
            set
            {
                CanWriteProperty("DeletedBy", true);
                if (value == null) value = string.Empty;
                if (!_deletedBy.Equals(value))
                {
                    _deletedBy = value;
                    PropertyHasChanged("DeletedBy");
                }
            }
        }

        /// <summary>
        /// Set to the moment of construction for new lines; FetchObject replaces it with
        /// AddedByDate from the database.
        /// </summary>
        private SmartDate _addedByDate = new SmartDate(System.DateTime.Now, false);
        public System.DateTime AddedByDate
        {
            get
            {
                CanReadProperty("AddedByDate", true);
                return _addedByDate.Date;
            }
            set
            {
                CanWriteProperty("AddedByDate", true);
                if (!_addedByDate.Equals(value))
                {
                    _addedByDate.Date = value;
                    PropertyHasChanged("AddedByDate");
                }
            }
        }

        /// <summary>
        /// Starts empty; SmartDate(false) makes an empty value count as the largest date, and its
        /// DBValue is what Insert and Update send.
        /// </summary>
        private SmartDate _deletedByDate = new SmartDate(false);
        public System.DateTime DeletedByDate
        {
            get
            {
                CanReadProperty("DeletedByDate", true);
                return _deletedByDate.Date;
            }
            set
            {
                CanWriteProperty("DeletedByDate", true);
                if (!_deletedByDate.Equals(value))
                {
                    _deletedByDate.Date = value;
                    PropertyHasChanged("DeletedByDate");
                }
            }
        }

        private decimal _numberOfUnitsInCost = 1;
        /// <summary>
        /// Defaults to 1 for new lines and is overwritten from NumberOfUnitsInCost on fetch; a
        /// plain property, so changing it does not mark the line dirty although it is saved with
        /// the next insert or update.
        /// </summary>
        public decimal NumberOfUnitsInCost
        {
            get { return _numberOfUnitsInCost; }
            set { _numberOfUnitsInCost = value; }
        }

        private decimal _originalPrice = 0;
        /// <summary>
        /// FetchObject fills this from the same Price column as _price, so after a load it keeps
        /// the stored price even when Price is later changed; it is never saved.
        /// </summary>
        public decimal OriginalPrice
        {
            get { return _originalPrice; }
            set { _originalPrice = value; }
        }

        private decimal _originalDiscount = 0;
        /// <summary>
        /// Filled from the Discount column at fetch time, parallel to OriginalPrice, and never
        /// saved.
        /// </summary>
        public decimal OriginalDiscount
        {
            get { return _originalDiscount; }
            set { _originalDiscount = value; }
        }

        private bool _isSerialized;        
        /// <summary>
        /// In-memory flag only; no fetch, insert or update code reads or writes it.
        /// </summary>
        public bool IsSerialized
        {
            get { return _isSerialized; }
            set { _isSerialized = value; }
        }

        /// <summary>
        /// Both flags are loaded in FetchObject and sent on every save; _isVoid goes out as DBNull
        /// when false and _deleted as a plain bit.
        /// </summary>
        private bool _deleted;
        private bool _isVoid;

        private string _returnIndicator = string.Empty;
        /// <summary>
        /// In-memory value only; not loaded or saved here.
        /// </summary>
        public string ReturnIndicator
        {
            get { return _returnIndicator; }
            set { _returnIndicator = value; }
        }

        private bool _isEstimate;
        /// <summary>
        /// Switches the labor branch of the Price getter from BilledHours to EstimatedHours for
        /// hourly rates.
        /// </summary>
        public bool IsEstimate
        {
            get { return _isEstimate;}
            set { _isEstimate = value; } 
        }

        private int _productId;
        /// <summary>
        /// Loaded from Product_ID, set by SetPartInformation, and always sent as Product_ID even
        /// when 0.
        /// </summary>
        public int ProductId
        {
            get {
                CanReadProperty("ProductId", true);
                return _productId;
            }
            set
            {
                CanWriteProperty("ProductId", true);
                if (!_productId.Equals(value))
                {
                    _productId = value;
                    PropertyHasChanged("ProductId");
                }
            }
        }

        private string _partNumber = string.Empty;
        /// <summary>
        /// Set by SetPartInformation to the bare product part number, without the vendor and
        /// division suffixes that ItemNumber carries.
        /// </summary>
        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
            }
            set
            {
                CanWriteProperty("PartNumber", true);
                if (value == null) value = string.Empty;
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }


        private decimal _reportListPrice = 0;
        /// <summary>
        /// Saved and loaded as ReportListPrice; sent as-is even when 0.
        /// </summary>
        public decimal ReportListPrice
        {
            get
            {
                CanReadProperty("ReportListPrice", true);
                return _reportListPrice;
            }
            set
            {
                CanWriteProperty("ReportListPrice", true);
                if (!_reportListPrice.Equals(value))
                {
                    _reportListPrice = value;
                    PropertyHasChanged("ReportListPrice");
                }
            }
        }

        private string _serialNumber = string.Empty;
        /// <summary>
        /// SerialNumber and ItemSerialNumber are separate columns; both are sent as DBNull when
        /// empty.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
            set
            {
                CanWriteProperty("SerialNumber", true);
                if (value == null) value = string.Empty;
                if (!_serialNumber.Equals(value))
                {
                    _serialNumber = value;
                    PropertyHasChanged("SerialNumber");
                }
            }
        }

        private string _itemSerialNumber = string.Empty;
        public string ItemSerialNumber
        {
            get
            {
                CanReadProperty("ItemSerialNumber", true);
                return _itemSerialNumber;
            }
            set
            {
                CanWriteProperty("ItemSerialNumber", true);
                if (value == null) value = string.Empty;
                if (!_itemSerialNumber.Equals(value))
                {
                    _itemSerialNumber = value;
                    PropertyHasChanged("ItemSerialNumber");
                }
            }
        }

        private string _serviceIssueType = string.Empty;
        /// <summary>
        /// Reset to an empty string on every fetch and never saved, so it only carries a value set
        /// during the current session.
        /// </summary>
        public string ServiceIssueType
        {
            get
            {
                CanReadProperty("ServiceIssueType", true);
                return _serviceIssueType;
            }
            set
            {
                CanWriteProperty("ServiceIssueType", true);
                if (value == null) value = string.Empty;
                if (!_serviceIssueType.Equals(value))
                {
                    _serviceIssueType = value;
                    PropertyHasChanged("ServiceIssueType");
                }
            }
        }

        private string _supplierNote = string.Empty;
        /// <summary>
        /// Saved as SupplierNote, sent as DBNull when empty.
        /// </summary>
        public string SupplierNote
        {
            get
            {
                CanReadProperty("SupplierNote", true);
                return _supplierNote;
            }
            set
            {
                CanWriteProperty("SupplierNote", true);
                if (value == null) value = string.Empty;
                if (!_supplierNote.Equals(value))
                {
                    _supplierNote = value;
                    PropertyHasChanged("SupplierNote");
                }
            }
        }

        private decimal _quantityReceived;
        /// <summary>
        /// Loaded from QuantityReceived and never saved from here; CopyNew zeroes it for the copy.
        /// </summary>
        public decimal QuantityReceived
        {
            get { return _quantityReceived; }
        }

        private decimal _quantityOrdered;
        /// <summary>
        /// Loaded from QuantityOrdered; ItemOrdered treats any non-zero value as an order placed,
        /// and CopyNew zeroes it.
        /// </summary>
        public decimal QuantityOrdered
        {
            get { return _quantityOrdered; }
        }

        private decimal _customerOrderQuantityShippedToCustomer;
        /// <summary>
        /// Compared with CustomerOrderQuantity in ItemOrdered: when the two match, the line reports
        /// no open order.
        /// </summary>
        public decimal CustomerOrderQuantityShippedToCustomer
        {
            get { return _customerOrderQuantityShippedToCustomer; }
        }



        /// <summary>
        /// Alias over ItemId that goes through its permission check and dirty marking.
        /// </summary>
        public int ItemID
        {
            get { return ItemId; }
            set { ItemId = value; }
        }

        /// <summary>
        /// Alias over DropShipViaId, so setting it also re-runs the DropShipReq rules.
        /// </summary>
        public int DropShipVia
        {
            get { return DropShipViaId; }
            set { DropShipViaId = value; }
        }

        /// <summary>
        /// Returns the line's current id, which is negative before the first insert; UpdateChildren
        /// saves the pricing rows only after ExecuteInsert has stored the real id.
        /// </summary>
        public int PricingCalculationParentID { get { return _servicedocumentdetailId; } }
        public PricingCalculation.ePricingCalculationParentType PricingCalculationParentType
        {
            get { return PricingCalculation.ePricingCalculationParentType.Service; }
        }

        /// <summary>
        /// Candidate price rows for this line, rebuilt by LoadPricingCalculation or filled row by
        /// row from the database by LoadPricingChild, and saved by UpdateChildren.
        /// </summary>
        private PricingCalculations _pricing = PricingCalculations.NewPricingCalculations();
        public PricingCalculations Pricing { get { return _pricing; } }

        /// <summary>
        /// Applies a new price level to the first default pricing row, recalculates its final price
        /// and then re-selects the lowest row, storing its price as this line's price.
        /// </summary>
        public void ChangePriceLevel(int pricelevel, string priceleveldesc)
        {
            foreach (PricingCalculation pt in Pricing)
            {
                if (pt.IsDefault)
                {

                    // Both the level id and its description are overwritten, so the row displays
                    // the level passed in even if it differs from the one it was built with.
                    pt.PriceLevelOverrideID = pricelevel;
                    pt.PriceLevelOverride = priceleveldesc;
                    // Core charge lines are priced with the Core price type; items and every other
                    // line type use WOCore.
                    if (_linetypeId == ServiceMaster.eLineType.eItem)
                    {
                        pt.FinalPrice = pt.CalculateFinalPrice(PricingCalculation.ePricingCalculationPriceType.WOCore);
                    }
                    else if (_linetypeId == ServiceMaster.eLineType.eCoreCharge)
                    {
                        pt.FinalPrice = pt.CalculateFinalPrice(PricingCalculation.ePricingCalculationPriceType.Core);
                    }
                    else
                    {
                        pt.FinalPrice = pt.CalculateFinalPrice(PricingCalculation.ePricingCalculationPriceType.WOCore);
                    }
                    // Stops after the first default row, so any other rows flagged IsDefault keep
                    // their old level.
                    break;
                }
            }
            // Writes the backing field directly, so the value skips the two-decimal rounding, the
            // permission check and PropertyHasChanged in the Price setter.
            _price = LowPrice();
            
        }

        /// <summary>
        /// Returns the smallest FinalPrice in Pricing and marks that row as the only selected one;
        /// for rows of 12.50, 10.00 and 11.00 it returns 10.00 and selects the second row. An empty
        /// collection returns 0 and leaves no row selected.
        /// </summary>
        public decimal LowPrice()
        {
            decimal lowprice = 0;
            int pricelevelid = 0;
            foreach (PricingCalculation pt in Pricing)
            {
                // A running value of 0 means no price yet, so the first row always seeds it; a row
                // whose FinalPrice is 0 also counts as unset and is replaced by the next row's
                // price.
                if (lowprice > pt.FinalPrice || lowprice == 0)
                {
                    lowprice = pt.FinalPrice;
                    // The winner is tracked by PricingcalculationId, so the second loop selects
                    // every row that shares that id.
                    pricelevelid = pt.PricingcalculationId;
                }
            }
            // Second pass so IsSelected ends up true on the winner and false on every other row,
            // clearing any earlier selection.
            foreach (PricingCalculation pt in Pricing)
            {
                if (pricelevelid == pt.PricingcalculationId)
                {
                    pt.IsSelected = true;
                }
                else
                {
                    pt.IsSelected = false;
                }
            }
            return lowprice;

        }

        /// <summary>
        /// Re-initialises every existing pricing row with the source price that the lookup returns
        /// for the item's PricingSource, using the item's units-in-cost; locationid plays no part
        /// in the result.
        /// </summary>
        public void InitializeItemPricing(ProductItem item, int locationid, SourcePriceLookup spl, PriceLevelTypes plt)
        {
            foreach (PricingCalculation pt in Pricing)
            {
                pt.InitializeItemPricing(item, plt, spl.GetSourcePrice(item.PricingSource), item.NumOfUnitsInCost);
            }
        }

        /// <summary>
        /// Rebuilds Pricing from scratch: one default row at the given price level and the item's
        /// own pricing source, then one extra row per promotion that applies to service invoices,
        /// each with its final price worked out.
        /// </summary>
        public void LoadPricingCalculation(ProductItem item, decimal discount, int pricelevel, int locationid,
                                                   DateTime documentdate, int customerid, PricingCalculation.ePricingCalculationPriceType linetype, SourcePriceLookup spl, PriceLevelTypes plt)
        {

            //remove all the pricing before building the collection again.
            ArrayList al = new ArrayList();
            // Rows are first copied to a separate list because removing items while enumerating
            // Pricing itself would invalidate the enumerator.
            foreach (PricingCalculation pc in Pricing) al.Add(pc);
            foreach (PricingCalculation pc in al) Pricing.Remove(pc);

            //just use the defaults
            PricingCalculation t = this.Pricing.AddNew();
            // The default row has no discount or fixed override, so its final price comes purely
            // from the price level and pricing source.
            t.Description = "Default";
            t.DiscountOverride = 0;
            t.FixedOverride = 0;
            t.IsDefault = true;
            t.PriceLevelOverrideID = pricelevel;
            // Finds the description for the level; if no entry in plt has this id the row keeps
            // its empty description.
            foreach (PriceLevelType plp in plt)
            {
                if (t.PriceLevelOverrideID == plp.Id)
                {
                    t.PriceLevelOverride = plp.Description;
                    break;
                }
            }
            t.PricingSourceOverrideID = item.PricingSource;
            // The row is initialised from the matching source only; with no matching
            // SourcePriceItem, InitializeItemPricing is never called for this row before
            // CalculateFinalPrice runs.
            foreach (SourcePriceItem spi in spl)
            {
                if (t.PricingSourceOverrideID == spi.DatabaseID)
                {
                    t.PricingSourceOverride = spi.LookupDescription;
                    t.InitializeItemPricing(item, plt, spi, item.NumOfUnitsInCost);
                    break;
                }
            }
            // The price type comes from the caller, not from this line's own LineTypeId.
            t.FinalPrice = t.CalculateFinalPrice(linetype);

            // Promotions are looked up by location, document date, customer and product detail id.
            PromotionalPricingItems ppis = PromotionalPricingItems.GetPromotionalPricingItems(locationid, documentdate,
                                                                                                            customerid, item.ProductdetailId);
            foreach (PromotionalPricingItem ppi in ppis)
            {
                //lets add rows for the service documents
                if (ppi.ApplyToServiceInvoice)
                {
                    // Each qualifying promotion becomes its own row, so LowPrice can later pick it
                    // over the default when cheaper.
                    PricingCalculation tt = this.Pricing.AddNew();
                    tt.Description = ppi.Description;
                    tt.DiscountOverride = ppi.ServiceInvoiceDiscountOverride;
                    tt.FixedOverride = ppi.ServiceInvoiceFixedPrice;
                    tt.IsDefault = false;
                    // A promotion level of 0 means no override, so the row falls back to the
                    // caller's level; a non-zero value replaces it.
                    if (ppi.ServiceInvoicePriceLevelOverride == 0) tt.PriceLevelOverrideID = pricelevel;
                    else tt.PriceLevelOverrideID = ppi.ServiceInvoicePriceLevelOverride;
                    foreach (PriceLevelType plp in plt)
                    {
                        if (tt.PriceLevelOverrideID == plp.Id)
                        {
                            tt.PriceLevelOverride = plp.Description;
                            break;
                        }
                    }
                    // Same fallback for the pricing source: 0 keeps the item's own source.
                    if (ppi.ServiceInvoicePricingSourceOverride == 0) tt.PricingSourceOverrideID = item.PricingSource;
                    else tt.PricingSourceOverrideID = ppi.ServiceInvoicePricingSourceOverride;
                    foreach (SourcePriceItem spi in spl)
                    {
                        if (tt.PricingSourceOverrideID == spi.DatabaseID)
                        {
                            tt.PricingSourceOverride = spi.LookupDescription;
                            tt.InitializeItemPricing(item, plt, spi, item.NumOfUnitsInCost);
                            break;
                        }
                    }
                    // A non-zero fixed price wins outright and skips the calculation; for a fixed
                    // price of 9.95 the row's final price is exactly 9.95 regardless of level or
                    // discount.
                    if (tt.FixedOverride != 0) tt.FinalPrice = tt.FixedOverride;
                    else tt.FinalPrice = tt.CalculateFinalPrice(linetype);
                }
            }
        }

        public int LineItemType
        {
            get { return 3; }
        }

        private string _manufactureName = string.Empty;
        public string ManufactureName { 
            get
            {
                return _manufactureName;
            }
            set
            {
                _manufactureName = value;
            }
        }

        /// <summary>
        /// Labor lines have no part number, so the opcode description stands in; all other lines
        /// return ItemNumber.
        /// </summary>
        public String MfgPartNumber
        {
            get
            {
                if (LineTypeId == ServiceMaster.eLineType.eLabor) return OpcodeDesc;
                return ItemNumber;
            }
        }

        public decimal NumberOfUnits
        {
            get
            {
                if (LineTypeId == ServiceMaster.eLineType.eLabor) return BilledHours;
                return Quantity;
            }
        }

        private string _unitOfMeasure = string.Empty;
        /// <summary>
        /// Labor lines report their rate type as the unit of measure; the stored value is returned
        /// only for non-labor lines.
        /// </summary>
        public String UnitOfMeasure
        {
            get
            {
                if (LineTypeId == ServiceMaster.eLineType.eLabor) return RateType;
                return _unitOfMeasure;
            }
            set
            {
                _unitOfMeasure = value;
            }

        }

        /// <summary>
        /// Labor returns Rate (per hour when hourly) while other lines return Price, which is the
        /// price per unit of Quantity.
        /// </summary>
        public decimal UnitPrice
        {
            get
            {
                if (LineTypeId == ServiceMaster.eLineType.eLabor) return Rate;
                return Price;
            }
        }

        private string _pricingUnitOfMeasure = string.Empty;
        /// <summary>
        /// Same labor substitution as UnitOfMeasure, with a separately stored value for non-labor
        /// lines.
        /// </summary>
        public String PricingUnitOfMeasure
        {
            get
            {
                if (LineTypeId == ServiceMaster.eLineType.eLabor) return RateType;
                return _pricingUnitOfMeasure;
            }
            set
            {
                _pricingUnitOfMeasure = value;
            }

        }

        private string _skuNumber = string.Empty;
        public string SkuNumber
        {
            get
            {
                return _skuNumber;
            }
            set
            {
                _skuNumber = value;
            }
        }

        private string _upc = string.Empty;

        public string UPC
        {
            get
            {
                return _upc;
            }
            set
            {
                _upc = value;
            }
        }

        /// <summary>
        /// Same value as SubTotal: discounted and rounded to two places, tax excluded.
        /// </summary>
        public decimal LineItemTotal { get { return SubTotal; } }

        /// <summary>
        /// Setting true writes the line type field directly, so it skips the permission check, the
        /// rule re-run and dirty marking done by the LineTypeId setter; setting false changes
        /// nothing.
        /// </summary>
        public bool IsLabor 
        {
            get
            {
               if (LineTypeId == ServiceMaster.eLineType.eLabor) return true;
               return false;
            }
            set
            {
                if (value == true) _linetypeId = ServiceMaster.eLineType.eLabor;
            }
            }

        private int _multiStateTaxProfileID;
        /// <summary>
        /// The setter marks the object dirty but has no permission check, and the value is saved as
        /// MultistateTaxProfileID.
        /// </summary>
        public int MultiStateTaxProfileID
        {
            get { return _multiStateTaxProfileID; }
            set
            {
                if (!_multiStateTaxProfileID.Equals(value))
                {
                    _multiStateTaxProfileID = value;
                    PropertyHasChanged("MultiStateTaxProfileID");
                }
            }
        }

        /// <summary>
        /// Tax code identifies the line by its id, which is negative until the first insert.
        /// </summary>
        public int TaxLineItemId
        {
            get { return _servicedocumentdetailId; }
        }

        /// <summary>
        /// Only core charge lines map to the core charge tax type; items, labor, misc and every
        /// other line type are taxed as items.
        /// </summary>
        public GenericSalesTaxCalculator.eLineType TaxItemType
        {
            get
            {
                switch (_linetypeId)
                {
                    case ServiceMaster.eLineType.eItem: return GenericSalesTaxCalculator.eLineType.eItem;
                    case ServiceMaster.eLineType.eCoreCharge: return GenericSalesTaxCalculator.eLineType.eCoreCharge;
                    default: return GenericSalesTaxCalculator.eLineType.eItem;
                }
            }
        }

        /// <summary>
        /// Tax base equals SubTotal, so discounts reduce the taxable amount.
        /// </summary>
        public decimal SalesTaxSubtotal { get { return SubTotal; } }

        private Guid _gSurrogateKey = Guid.NewGuid();
        /// <summary>
        /// Fresh Guid per instance, not saved here; CopyNew issues a new one so the copy is
        /// distinguishable from its source.
        /// </summary>
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }

        private Guid _gComplaintSurrogateKey = Guid.Empty;
        /// <summary>
        /// Starts empty and is set freely with no dirty marking; not loaded or saved by this class.
        /// </summary>
        public Guid gComplaintSurrogateKey
        {
            get { return _gComplaintSurrogateKey; }
            set
            {
                _gComplaintSurrogateKey = value;
            }
        }
        /// <summary>
        /// Lets outside code force the line into the dirty state so the next parent save issues an
        /// update even when no tracked property changed.
        /// </summary>
        public void BOMakeDirty()
        {
            MarkDirty();
        }

        /// <summary>
        /// Prepares the line to be saved again as a new row: it becomes new, remembers its current
        /// id as FromPosDocumentDetailId, marks its notes new and clears transfer and commitment
        /// links.
        /// </summary>
        public void MakeNew(bool breakidchain, ServiceMaster.eDocumentType documenttype)
        {
            MarkNew();
            // Must read the id before any insert replaces it; MarkNew itself keeps the id, so this
            // records the row the copy came from.
            this.FromPosDocumentDetailId = this.ServiceDocumentDetailId;

            // Notes are marked new too, so the parent save inserts copies of them under the new
            // line instead of updating the originals.
            foreach (GenericNote gn in Notebook)
            {
                gn.MakeNew();
            }

            // When breakidchain is true the link to the customer order is dropped; otherwise the
            // new row keeps pointing at the same order.
            if (breakidchain)
            {
                this.CustomerorderId = System.Guid.Empty;
            }

            this.TransferOverrideId = Guid.Empty;
            this.TransferRequested = 0;

            // A new commitment id keeps the copy's committed quantity separate from the source
            // line's.
            this.QuantityCommittedId = Guid.NewGuid();
            this.TransferStatus = 0;
        }

        /// <summary>
        /// Like MakeNew but without recording the source id: it also gives a new surrogate key and
        /// zeroes purchase order, received, ordered and transfer-requested figures, writing the
        /// fields directly so these resets raise no property change.
        /// </summary>
        public void CopyNew()
        {
            MarkNew();
            CustomerorderId = System.Guid.Empty;
            TransferOverrideId = Guid.Empty;
            gSurrogateKey = Guid.NewGuid();
            _purchaseOrderId = 0;
            _quantityReceived = 0;
            _quantityOrdered = 0;
            _transferRequested = 0;
            foreach (GenericNote gn in Notebook)
            {
                gn.MakeNew();
            }

            this.QuantityCommittedId = Guid.NewGuid();
            this.TransferStatus= 0;
        }

        /// <summary>
        /// Internal pricing: labor lines lose their discount and take price level 8, item lines
        /// lose their discount and take level 1; other line types and the party argument are left
        /// untouched.
        /// </summary>
        public void SetInternalInfo(Customer party)
        {
            if (_linetypeId == ServiceMaster.eLineType.eLabor)
            {
                this.Discount = 0;
                SetPriceLevelLabor(8);
            }
            else if (_linetypeId == ServiceMaster.eLineType.eItem)
            {
                this.Discount = 0;
                SetPriceLevelItem(1);
            }
        }

        /// <summary>
        /// Takes the discount and price level from the customer. Labor uses the labor discount and
        /// a level chosen by customer type: type 2 uses level 8, type 3 uses level 7, any other
        /// type the customer's own PriceLevelId. Item lines use the parts discount and the
        /// customer's level.
        /// </summary>
        public void SetComplaintInfo(Customer party)
        {
            if (_linetypeId == ServiceMaster.eLineType.eLabor)
            {
                this.Discount = party.LDiscountLaborRepairOrder;
                switch(party.CCustomerTypeId)
                {
                    case 2: SetPriceLevelLabor(8); break;
                    case 3: SetPriceLevelLabor(7); break;
                    default:    SetPriceLevelLabor(party.PriceLevelId); break; 
                }
               
            }
            else if (_linetypeId == ServiceMaster.eLineType.eItem)
            {
                this.Discount = party.LDiscountPartsRepairOrder;
                this.SetPriceLevelItem(party.PriceLevelId);
            }
        }

        public void SetPartInformation(ProductItem part, ServiceMaster.eLineType linetype, bool usecoreprices, int inventoryaccountid)
        {

            // Builds the item number from part number and vendor code, plus the division when
            // present, so part ABC1 from vendor XY in division D2 becomes "ABC1-XY-D2", and
            // without a division "ABC1-XY".
            this.ItemNumber = part.PartNumber + "-" + part.OemVendorCode;
            this.ItemId = part.ProductdetailId;
            if (part.OemDivision != "") this.ItemNumber = this.ItemNumber + "-" + part.OemDivision;
            this.ProductId = part.ProductId;
            this.Description = part.Description;
            this.PartNumber = part.PartNumber;
            this.OemVendor = part.OemVendorCode;
            this.OemDivision = part.OemDivision;
            this.PriceBook = part.PriceBook;
            this.AFS = part.AFS;
            this.QOH = part.Qoh;
            // A non-zero inventory account override on the part wins; otherwise the caller's
            // default account is used.
            if (part.InventoryAcctOverride != 0) this.InvAccountId = part.InventoryAcctOverride;
            else this.InvAccountId = inventoryaccountid;
            // Chooses between the price set with core included and the one without; every price is
            // rounded to two places, while Cost is stored unrounded.
            if (usecoreprices == true)
            {
                //this is the code for price level calculations
                this.Price = (decimal)SqlDecimal.Round(part.CustomerPCore, 2);
                // On the core branch AvgCost is not assigned, so the line keeps whatever average
                // cost it already had.
                this.Cost = part.CostStorePCore;
                this.CostPrice = (decimal)SqlDecimal.Round(part.CostStorePCore, 2);
                this.ListPrice = (decimal)SqlDecimal.Round(part.ListStorePCore, 2);
                this.TradePrice = (decimal)SqlDecimal.Round(part.TradeStorePCore, 2);
                this.Special1Price = (decimal)SqlDecimal.Round(part.Special1StorePCore, 2);
                this.Special2Price = (decimal)SqlDecimal.Round(part.Special2StorePCore, 2);
                this.Special3Price = (decimal)SqlDecimal.Round(part.Special3StorePCore, 2);
            }
            else
            {
                //this is the code for price level calculations
                this.Price = (decimal)SqlDecimal.Round(part.CustomerWOCore, 2);
                this.Cost = part.CostStoreTotal;
                // Only the branch without core sets AvgCost from the part.
                this.AvgCost = part.AverageCost;
                this.CostPrice = (decimal)SqlDecimal.Round(part.CostStoreWOCore, 2);
                this.ListPrice = (decimal)SqlDecimal.Round(part.ListStoreWOCore, 2);
                this.TradePrice = (decimal)SqlDecimal.Round(part.TradeStoreWOCore, 2);
                this.Special1Price = (decimal)SqlDecimal.Round(part.Special1StoreWOCore, 2);
                this.Special2Price = (decimal)SqlDecimal.Round(part.Special2StoreWOCore, 2);
                this.Special3Price = (decimal)SqlDecimal.Round(part.Special3StoreWOCore, 2);
            }

        }

        #endregion

        #region Customer Order Methods

        private int _customerOrderPriority;
        /// <summary>
        /// Saved as CustomerOrderPriorityID and loaded from the same column.
        /// </summary>
        public int CustomerOrderPriority
        {
            get
            {
                CanReadProperty("CustomerOrderPriority", true);
                return _customerOrderPriority;
            }
            set
            {
                CanWriteProperty("CustomerOrderPriority", true);
                if (!_customerOrderPriority.Equals(value))
                {
                    _customerOrderPriority = value;
                    PropertyHasChanged("CustomerOrderPriority");
                }
            }
        }

        private string _customerOrderPriorityDescription = string.Empty;

        /// <summary>
        /// Display text only: FetchObject reads it inside a try block that swallows any failure,
        /// leaving it empty, and it is never saved.
        /// </summary>
        public string CustomerOrderPriorityDescription
        {
            get { return _customerOrderPriorityDescription; }
            set { _customerOrderPriorityDescription = value; }
        }

        private bool _isDropShip;
        /// <summary>
        /// Setting the flag on an item line also sets it on the core charge lines that share its
        /// LinkId.
        /// </summary>
        public bool IsDropShip
        {
            get
            {
                CanReadProperty("IsDropShip", true);
                return _isDropShip;
            }
            set
            {
                CanWriteProperty("IsDropShip", true);
                if (!_isDropShip.Equals(value))
                {
                    _isDropShip = value;
                    PropertyHasChanged("IsDropShip");
                }
                // Update children
                if (LineTypeId == ServiceMaster.eLineType.eItem)
                {
                    foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)Parent)
                    {
                        if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == _linkId)
                        {
                            pdd.IsDropShip = value;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Gate for UserDisplayCost; with the default of false callers get zero instead of the
        /// cost.
        /// </summary>
        public bool bAllowDisplayCost = false;
        /// <summary>
        /// Clears the out-of-stock event flag so the next OOS read with quantity above AFS reports
        /// an event again.
        /// </summary>
        public void ResetOOS()
        {
            _oosEvent = false;
        }

        /// <summary>
        /// Returns DisplayCost only when bAllowDisplayCost is set; otherwise 0, so screens can hide
        /// cost.
        /// </summary>
        public Decimal UserDisplayCost
        {
            get
            {
                if (bAllowDisplayCost == true)
                    return DisplayCost;
                else
                    return Decimal.Zero;
            }
        }

        /// <summary>
        /// For item lines this is the average cost less the cost of the first linked core charge
        /// line: average cost 150 with a core cost of 40 gives 110. Other lines return Cost.
        /// </summary>
        public decimal DisplayCost
        {
            get
            {
                if (LineTypeId == ServiceMaster.eLineType.eItem)
                {
                    // if there is a core charge line for this item
                    // subtract core charge cost from item cost.
                    foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)Parent)
                    {
                        // Linkage is by LinkId, so the item and its core charge must share one
                        // Guid; the first match wins.
                        if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == LinkId)
                        {
                            return _avgCost - pdd.Cost;
                        }
                    }
                    return _avgCost;
                }
                else return _cost;
            }
        }

        /// <summary>
        /// Like DisplayCost but starts from Cost instead of the average cost: Cost 160 with a
        /// linked core cost of 40 gives 120.
        /// </summary>
        public decimal ReplacementCost
        {
            get
            {
                if (LineTypeId == ServiceMaster.eLineType.eItem)
                {
                    // if there is a core charge line for this item
                    // subtract core charge cost from item cost.
                    foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)Parent)
                    {
                        if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == LinkId)
                        {
                            return _cost - pdd.Cost;
                        }
                    }
                    return _cost;
                }
                else return _cost;
            }
        }

        private string _bin = string.Empty;
        public string Bin { 
            get
                {
                    return _bin;
                }
            set
            {
                _bin = value;
            }
        }

        private string _opcodeDesc = string.Empty;
        public string OpcodeDesc
        {
            get
            {
                return _opcodeDesc;
            }
            set
            {
                _opcodeDesc = value;
            }
        }

        private string _associationString = string.Empty;
        public string AssociationString
        {
            get
            {
                return _associationString;
            }
            set
            {
                _associationString = value;
            }
        }

        /// <summary>
        /// NotUndoable keeps the image bytes out of CSLA's undo snapshots, so cancelling an edit
        /// does not restore an earlier image.
        /// </summary>
        [NotUndoable]
         private byte[] _assocpartimage = null;
         public byte[] AssociatedPartsImage
         {
             get { return _assocpartimage; }
             set { _assocpartimage = value; }
         }

        private bool _updateBOFromEstimate = false;
        /// <summary>
        /// Sent only by AddUpdateParameters as UpdateBOFromEstimate; inserts do not include it.
        /// </summary>
        public bool UpdateBOFromEstimate
        {
            get
            {
                return _updateBOFromEstimate;
            }
            set
            {
                _updateBOFromEstimate = value;
            }
        }

        #endregion

        #region BackOrders
        private string _corePricebook = string.Empty;
        /// <summary>
        /// The four core fields below are saved as DBNull when empty and limited to 50 characters
        /// by AddCommonRules.
        /// </summary>
        public string CorePricebook
        {
            get
            {
                CanReadProperty("CorePricebook", true);
                return _corePricebook;
            }
            set
            {
                CanWriteProperty("CorePricebook", true);
                if (value == null) value = string.Empty;
                if (!_corePricebook.Equals(value))
                {
                    _corePricebook = value;
                    PropertyHasChanged("CorePricebook");
                }
            }
        }

        private string _corePartNumber = string.Empty;
        public string CorePartNumber
        {
            get
            {
                CanReadProperty("CorePartNumber", true);
                return _corePartNumber;
            }
            set
            {
                CanWriteProperty("CorePartNumber", true);
                if (value == null) value = string.Empty;
                if (!_corePartNumber.Equals(value))
                {
                    _corePartNumber = value;
                    PropertyHasChanged("CorePartNumber");
                }
            }
        }

        private string _coreOEMVendor = string.Empty;
        public string CoreOEMVendor
        {
            get
            {
                CanReadProperty("CoreOEMVendor", true);
                return _coreOEMVendor;
            }
            set
            {
                CanWriteProperty("CoreOEMVendor", true);
                if (value == null) value = string.Empty;
                if (!_coreOEMVendor.Equals(value))
                {
                    _coreOEMVendor = value;
                    PropertyHasChanged("CoreOEMVendor");
                }
            }
        }

        private string _coreOEMDivision = string.Empty;
        public string CoreOEMDivision
        {
            get
            {
                CanReadProperty("CoreOEMDivision", true);
                return _coreOEMDivision;
            }
            set
            {
                CanWriteProperty("CoreOEMDivision", true);
                if (value == null) value = string.Empty;
                if (!_coreOEMDivision.Equals(value))
                {
                    _coreOEMDivision = value;
                    PropertyHasChanged("CoreOEMDivision");
                }
            }
        }

        private Guid _customerorderId = Guid.Empty;
        /// <summary>
        /// Guid.Empty means no customer order and is saved as DBNull; MakeNew with breakidchain and
        /// CopyNew both reset it.
        /// </summary>
        public Guid CustomerorderId
        {
            get
            {
                CanReadProperty("CustomerorderId", true);
                return _customerorderId;
            }
            set
            {
                CanWriteProperty("CustomerorderId", true);
                if (!_customerorderId.Equals(value))
                {
                    _customerorderId = value;
                    PropertyHasChanged("CustomerorderId");
                }
            }
        }
         
        
        #endregion

        private decimal _customerOrderQuantity;
        /// <summary>
        /// Read-only: it comes from the CustomerOrderQuantity column and is written back unchanged
        /// on each save.
        /// </summary>
        public decimal CustomerOrderQuantity
        {
            get
            {
                CanReadProperty("CustomerOrderQuantity", true);
                return _customerOrderQuantity;
            }
        }

        private bool _isMiscShopCharge;
        /// <summary>
        /// Saved as IsMiscShopCharge on both insert and update.
        /// </summary>
        public bool IsMiscShopCharge
        {
            get
            {
                CanReadProperty("IsMiscShopCharge", true);
                return _isMiscShopCharge;
            }
            set
            {
                CanWriteProperty("IsMiscShopCharge", true);
                if (!_isMiscShopCharge.Equals(value))
                {
                    _isMiscShopCharge = value;
                    PropertyHasChanged("IsMiscShopCharge");
                }
            }
        }
        private bool _ignoreOnShopChargeCalculation;
        /// <summary>
        /// The setter marks the object dirty but checks no permission; the flag is saved as
        /// IgnoreOnShopChargeCalculation.
        /// </summary>
        public bool IgnoreOnShopChargeCalculation
        {
            get
            {
                return _ignoreOnShopChargeCalculation;
            }
            set
            {
                if (!_ignoreOnShopChargeCalculation.Equals(value))
                {
                    _ignoreOnShopChargeCalculation = value;
                    PropertyHasChanged("IgnoreOnShopChargeCalculation");
                }
            }
        }

        /// <summary>
        /// State behind the OOS getter: whether an out-of-stock event was already reported and at
        /// what quantity.
        /// </summary>
        bool _oosEvent = false;
        Decimal _oosQuantity = 0;

        /// <summary>
        /// Reports a new out-of-stock event once per quantity. With AFS 5 and quantity 8 the first
        /// read returns true and records 8, a second read returns false, raising quantity to 9
        /// returns true again, and dropping it to 4 returns false and clears the flag. Non-item
        /// lines are never out of stock.
        /// </summary>
        public bool OOS
        {
            get
            {
                if (_linetypeId != ServiceMaster.eLineType.eItem) return false;
                else
                {
                    // If the quantity is greater than the AFS, than there is 
                    // a possibility of an OOS event.  The OOSEvent flag determines
                    // whether this is actually a new event.  The flag is tripped to
                    // true the first time it evaluates as true.  
                    if (_quantity > _afs)
                    {
                        // OOS
                        if (_oosEvent == false || _oosQuantity != _quantity)
                        {
                            //this is the first time it has evaluated
                            _oosEvent = true;
                            // Reading the property changes state, so each read consumes the event;
                            // code that checks OOS twice sees true only once.
                            _oosQuantity = _quantity;

                            // OOS event, return true
                            return true;
                        }
                        else
                        {
                            // not an event, return false
                            return false;
                        }
                    }
                    else
                    {
                        // reset OOSEvent and return false
                        _oosEvent = false;
                        // Recording the quantity even when in stock means a later rise above AFS
                        // counts as a new event.
                        _oosQuantity = _quantity;

                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the current quantity as already reported, so the next OOS read at that same
        /// quantity returns false.
        /// </summary>
        public void SetOOS()
        {
            _oosEvent = true;
            _oosQuantity = Quantity;
        }

        private decimal _afs;
        /// <summary>
        /// Filled by SetPartInformation from the part's available-for-sale figure and compared with
        /// quantity in OOS; not saved.
        /// </summary>
        public decimal AFS
        {
            get
            {
                return _afs;
            }
            set
            {
                _afs = value;
            }
        }

        private decimal _qoh;
        /// <summary>
        /// Quantity on hand copied from the part by SetPartInformation; in memory only.
        /// </summary>
        public decimal QOH
        {
            get
            {
                return _qoh;
            }
            set
            {
                _qoh = value;
            }
        }

        /// <summary>
        /// A line becomes read-only once a positive ToPosDocumentDetailId links it to another
        /// document line.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                if (_toposdocumentdetailId > 0) return true;
                else return false;
            }
        }

        /// <summary>
        /// False when the customer order quantity equals the quantity shipped; otherwise true only
        /// when some quantity has been ordered.
        /// </summary>
        public bool ItemOrdered
        {
            get
            {
                if (_customerOrderQuantity == _customerOrderQuantityShippedToCustomer) return false;

                if (_quantityOrdered != 0) return true;
                return false;
            }
        }

        public bool Voidable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Exposes _purchaseOrderId, which CopyNew resets; FetchObject, Insert and Update work with
        /// the separate _purchaseorderId field.
        /// </summary>
        private int _purchaseOrderId;
        public int PurchaseOrderId
        {
            get
            { return _purchaseOrderId; }
        }

        /// <summary>
        /// Shared key that ties an item line to its core charge and misc lines; setters of
        /// Quantity, TaxGroupId, ComplaintId, BackOrder, DropShip and IsDropShip use it to find
        /// them. Guid.Empty is saved as DBNull.
        /// </summary>
        private Guid _linkId = Guid.Empty;
        public Guid LinkId
        {
            get
            {
                return _linkId;
            }
            set
            {
                _linkId = value;
            }
        }

        /// <summary>
        /// Only the exact text "Hourly" multiplies by billed hours: rate 80 with 2.5 billed hours
        /// gives 200; any other rate type returns the rate unchanged.
        /// </summary>
        private decimal GetPrice(decimal rate, string ratetype)
        {
            if (ratetype == "Hourly") return rate * _billedHours;
            return rate;
        }

        /// <summary>
        /// On labor lines only, copies one price level's hours, rate type and rate into the working
        /// fields and recomputes Price. Levels 1 to 6 use cost, list, trade and the three special
        /// prices with customer standard hours, level 7 uses the warranty set and level 8 the
        /// internal set; any other level changes nothing.
        /// </summary>
        public void SetPriceLevelLabor(int pricelevelid)
        {

            if (this.LineTypeId == ServiceMaster.eLineType.eLabor)
            {
                switch (pricelevelid)
                {
                    case 1:
                        this.StandardHours = this.CustomerStandardHours;
                        this.RateType = this.CostRateType;
                        this.Rate = this.CostPrice;
                        // Price depends on BilledHours through GetPrice, so billed hours need to
                        // be set before the level is chosen; the Price getter for labor recomputes
                        // the value from Rate on each read anyway.
                        this.Price = this.GetPrice(this.CostPrice, this.CostRateType);
                        break;
                    case 2:
                        this.StandardHours = this.CustomerStandardHours;
                        this.RateType = this.ListRateType;
                        this.Rate = this.ListPrice;
                        this.Price = this.GetPrice(this.ListPrice, this.ListRateType);
                        break;
                    case 3:
                        this.StandardHours = this.CustomerStandardHours;
                        this.RateType = this.TradeRateType;
                        this.Rate = this.TradePrice;
                        this.Price = this.GetPrice(this.TradePrice, this.TradeRateType);
                        break;
                    case 4:
                        this.StandardHours = this.CustomerStandardHours;
                        this.RateType = this.Special1RateType;
                        this.Rate = this.Special1Price;
                        this.Price = this.GetPrice(this.Special1Price, this.Special1RateType);
                        break;
                    case 5:
                        this.StandardHours = this.CustomerStandardHours;
                        this.RateType = this.Special2RateType;
                        this.Rate = this.Special2Price;
                        this.Price = this.GetPrice(this.Special2Price, this.Special2RateType);
                        break;
                    case 6:
                        this.StandardHours = this.CustomerStandardHours;
                        this.RateType = this.Special3RateType;
                        this.Rate = this.Special3Price;
                        this.Price = this.GetPrice(this.Special3Price, this.Special3RateType);
                        break;
                    case 7:
                        this.StandardHours = this.WarrantyStandardHours;
                        this.RateType = this.WarrantyRateType;
                        this.Rate = this.WarrantyPrice;
                        this.Price = this.GetPrice(this.WarrantyPrice, this.WarrantyRateType);
                        break;
                    case 8:
                        this.StandardHours = this.InternalStandardHours;
                        this.RateType = this.InternalRateType;
                        this.Rate = this.InternalPrice;
                        this.Price = this.GetPrice(this.InternalPrice, this.InternalRateType);
                        break;
                }
            }
        }

        /// <summary>
        /// Same level mapping for item and core charge lines, without standard hours; levels 7 and
        /// 8 fall to the default branch and leave the price alone.
        /// </summary>
        public void SetPriceLevelItem(int pricelevelid)
        {

            if ((this.LineTypeId == ServiceMaster.eLineType.eItem) || (this.LineTypeId == ServiceMaster.eLineType.eCoreCharge))
            {
                switch (pricelevelid)
                {
                    case 1:
                        this.RateType = this.CostRateType;
                        this.Rate = this.CostPrice;
                        this.Price = this.GetPrice(this.CostPrice, this.CostRateType);
                        break;
                    case 2:
                        this.RateType = this.ListRateType;
                        this.Rate = this.ListPrice;
                        this.Price = this.GetPrice(this.ListPrice, this.ListRateType);
                        break;
                    case 3:
                        this.RateType = this.TradeRateType;
                        this.Rate = this.TradePrice;
                        this.Price = this.GetPrice(this.TradePrice, this.TradeRateType);
                        break;
                    case 4:
                        this.RateType = this.Special1RateType;
                        this.Rate = this.Special1Price;
                        this.Price = this.GetPrice(this.Special1Price, this.Special1RateType);
                        break;
                    case 5:
                        this.RateType = this.Special2RateType;
                        this.Rate = this.Special2Price;
                        this.Price = this.GetPrice(this.Special2Price, this.Special2RateType);
                        break;
                    case 6:
                        this.RateType = this.Special3RateType;
                        this.Rate = this.Special3Price;
                        this.Price = this.GetPrice(this.Special3Price, this.Special3RateType);
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// OEM vendor and division are copied from the part by SetPartInformation and live only in
        /// memory; the saved core vendor and division use the separate Core fields.
        /// </summary>
        private string _oemVendor = String.Empty;
        public string OemVendor
        {
            get
            {
                return _oemVendor;
            }
            set
            {
                _oemVendor = value;
            }
        }

        private string _oemDivision = String.Empty;
        public string OemDivision
        {
            get
            {
                return _oemDivision;
            }
            set
            {
                _oemDivision = value;
            }
        }

        private string _pricebook = String.Empty;
        /// <summary>
        /// Copied from the part's price book; not saved.
        /// </summary>
        public string PriceBook
        {
            get
            {
                return _pricebook;
            }
            set
            {
                _pricebook = value;
            }
        }


        /// <summary>
        /// The price-level values from here to InternalPrice are set by SetPartInformation or by
        /// callers and read by SetPriceLevelItem and SetPriceLevelLabor; none of them is saved by
        /// this class.
        /// </summary>
        private decimal _costprice;
        public decimal CostPrice
        {
            get
            {
                return _costprice;
            }
            set
            {
                _costprice = value;
            }
        }

        private decimal _listprice;
        public decimal ListPrice
        {
            get
            {
                return _listprice;
            }
            set
            {
                _listprice = value;
            }
        }

        private decimal _tradeprice;
        public decimal TradePrice
        {
            get
            {
                return _tradeprice;
            }
            set
            {
                _tradeprice = value;
            }
        }

        private decimal _special1price;
        public decimal Special1Price
        {
            get
            {
                return _special1price;
            }
            set
            {
                _special1price = value;
            }
        }

        private decimal _special2price;
        public decimal Special2Price
        {
            get
            {
                return _special2price;
            }
            set
            {
                _special2price = value;
            }
        }

        private decimal _special3price;
        public decimal Special3Price
        {
            get
            {
                return _special3price;
            }
            set
            {
                _special3price = value;
            }
        }

        private decimal _warrantyprice;
        public decimal WarrantyPrice
        {
            get
            {
                return _warrantyprice;
            }
            set
            {
                _warrantyprice = value;
            }
        }

        private decimal _internalprice;
        public decimal InternalPrice
        {
            get
            {
                return _internalprice;
            }
            set
            {
                _internalprice = value;
            }
        }

        /// <summary>
        /// Every rate type defaults to "Fixed", so GetPrice returns the level price unchanged
        /// unless the type is set to "Hourly".
        /// </summary>
        private string _costRateType = "Fixed";
        public string CostRateType
        {
            get
            {
                return _costRateType;
            }
            set
            {
                _costRateType = value;
            }
        }

        private string _listRateType = "Fixed";
        public string ListRateType
        {
            get
            {
                return _listRateType;
            }
            set
            {
                _listRateType = value;
            }
        }

        private string _tradeRateType = "Fixed";
        public string TradeRateType
        {
            get
            {
                return _tradeRateType;
            }
            set
            {
                _tradeRateType = value;
            }
        }

        private string _special1RateType = "Fixed";
        public string Special1RateType
        {
            get
            {
                return _special1RateType;
            }
            set
            {
                _special1RateType = value;
            }
        }

        private string _special2RateType = "Fixed";
        public string Special2RateType
        {
            get
            {
                return _special2RateType;
            }
            set
            {
                _special2RateType = value;
            }
        }

        private string _special3RateType = "Fixed";
        public string Special3RateType
        {
            get
            {
                return _special3RateType;
            }
            set
            {
                _special3RateType = value;
            }
        }

        private string _warrantyRateType = "Fixed";
        public string WarrantyRateType
        {
            get
            {
                return _warrantyRateType;
            }
            set
            {
                _warrantyRateType = value;
            }
        }

        private string _internalRateType = "Fixed";
        public string InternalRateType
        {
            get
            {
                return _internalRateType;
            }
            set
            {
                _internalRateType = value;
            }
        }

        /// <summary>
        /// Standard hours per pricing audience; SetPriceLevelLabor copies one of these into
        /// StandardHours depending on the level.
        /// </summary>
        private decimal _customerStandardHours;
        public decimal CustomerStandardHours
        {
            get
            {
                return _customerStandardHours;
            }
            set
            {
                _customerStandardHours = value;
            }
        }

        private decimal _warrantyStandardHours;
        public decimal WarrantyStandardHours
        {
            get
            {
                return _warrantyStandardHours;
            }
            set
            {
                _warrantyStandardHours = value;
            }
        }

        private decimal _internalStandardHours;
        public decimal InternalStandardHours
        {
            get
            {
                return _internalStandardHours;
            }
            set
            {
                _internalStandardHours = value;
            }
        }

        /// <summary>
        /// Joins every broken rule description, each prefixed with "Detail: " and ending with a
        /// line break; returns an empty string when all rules pass.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule rule in this.BrokenRulesCollection)
                {
                    sb.Append("Detail: " + rule.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Unrounded Cost times Quantity, so it ignores the core cost netting done by DisplayCost.
        /// </summary>
        public decimal TotalCost
        {
            get { return this.Cost * this.Quantity; }
        }

        /// <summary>
        /// Margin on price as a fraction: Price 50 and Cost 40 give 0.2; a zero price returns 0.
        /// </summary>
        public decimal Margin
        {
            get
            {
                if (this.Price == 0) return 0;
                return ((this.Price - this.Cost) / this.Price);
            }
        }

        public decimal Profit
        {
            get { return this.SubTotal - this.TotalCost; }
        }

        /// <summary>
        /// Markup on cost as a fraction: Price 50 and Cost 40 give 0.25; a zero cost returns 0.
        /// </summary>
        public decimal Markup
        {
            get
            {
                if (this.Cost == 0) return 0;
                return ((this.Price - this.Cost) / this.Cost);
            }
        }

        /// <summary>
        /// Price times Quantity before discount and without rounding, unlike PreDiscountSubtotal,
        /// which rounds the same product.
        /// </summary>
        public decimal Amount
        {
            get { return this.Price * this.Quantity; }
        }

        /// <summary>
        /// Short display label per line type; unmapped types return an empty string.
        /// </summary>
        public string ItemType
        {
            get
            {
                switch (this._linetypeId)
                {
                    case (ServiceMaster.eLineType.eItem):
                        return "Item";
                    case (ServiceMaster.eLineType.eCoreCharge):
                        return "Core Chrg.";
                    case (ServiceMaster.eLineType.eCoreReturn):
                        return "Core Ret.";
                    case (ServiceMaster.eLineType.eMisc):
                        return "Misc.";
                    case (ServiceMaster.eLineType.eWholegood):
                        return "Wholegood";
                    case (ServiceMaster.eLineType.eTradeIn):
                        return "Trade-In";
                    case (ServiceMaster.eLineType.eLabor):
                        return "Labor";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Labor lines contribute nothing; other lines multiply the stored average cost by
        /// quantity, reading the field directly so the misc fallback to Cost in AvgCost does not
        /// apply.
        /// </summary>
        public decimal InternalTotal
        {
            get
            {
                if (this._linetypeId == ServiceMaster.eLineType.eLabor) return 0;
                return this._avgCost * this._quantity;
            }
        }

        /// <summary>
        /// Rounded cost totals; RoundTotalLaborCost multiplies Cost by actual, not billed, hours.
        /// </summary>
        public decimal RoundTotalAvgCost { get { return (decimal)SqlDecimal.Round(this.AvgCost * this.Quantity, 2); } }
        public decimal RoundTotalCost { get { return (decimal)SqlDecimal.Round(this.Cost * this.Quantity, 2); } }
        public decimal RoundTotalLaborCost { get { return (decimal)SqlDecimal.Round(this.Cost * this.ActualHours, 2); } }

        /// <summary>
        /// Rounded SubTotal plus the unrounded Tax, rounded again to two places.
        /// </summary>
        public decimal Total { get { return (decimal)SqlDecimal.Round(this.SubTotal + this.Tax, 2); } }
        /// <summary>
        /// Discount is a fraction of price: Price 20 with Discount 0.1 gives 18.00.
        /// </summary>
        public decimal DiscountPrice { get { return (decimal)SqlDecimal.Round(this.Price - (this.Price * this.Discount), 2); } }
        public decimal PreDiscountSubtotal { get { return (decimal)SqlDecimal.Round(this.Price * this.Quantity, 2); } }
        /// <summary>
        /// Uses the already rounded DiscountPrice, so with DiscountPrice 18.00 and Quantity 3 the
        /// subtotal is 54.00; rounding happens per unit and then on the total.
        /// </summary>
        public decimal SubTotal { get { return (decimal)SqlDecimal.Round(this.DiscountPrice * this.Quantity, 2); } }
        private int _lostSale;
        /// <summary>
        /// In-memory value only; not loaded or saved.
        /// </summary>
        public int LostSale { get { return _lostSale; } set { _lostSale = value; } }

        #region Business Properties and  Methods

        /// <summary>
        /// Negative temporary value for unsaved lines, replaced by the database id in
        /// ExecuteInsert; the DataObjectField attribute flags it as the identity key for data
        /// binding.
        /// </summary>
        private int _servicedocumentdetailId;
        [System.ComponentModel.DataObjectField(true, true)]
        public int ServiceDocumentDetailId
        {
            get
            {
                CanReadProperty("ServiceDocumentDetailId", true);
                return _servicedocumentdetailId;
            }
        }

        private int _coreDays;
        /// <summary>
        /// Saved as CoreDays, with 0 sent as DBNull.
        /// </summary>
        public int CoreDays
        {
            get
            {
                CanReadProperty("CoreDays", true);
                return _coreDays;
            }
            set
            {
                CanWriteProperty("CoreDays", true);
                if (!_coreDays.Equals(value))
                {
                    _coreDays = value;
                    PropertyHasChanged("CoreDays");
                }
            }
        }

        /// <summary>
        /// Document id behind PosdocumentId; AddInsertParameters overwrites it with the parent's id
        /// so a new line always joins the document it is saved with.
        /// </summary>
        private int _servicedocumentId;
        public int PosdocumentId
        {
            get
            {
                CanReadProperty("PosdocumentId", true);
                return _servicedocumentId;
            }
            set
            {
                CanWriteProperty("PosdocumentId", true);
                if (!_servicedocumentId.Equals(value))
                {
                    _servicedocumentId = value;
                    PropertyHasChanged("PosdocumentId");
                }
            }
        }

        private int _warrantyRevaccountId;
        /// <summary>
        /// The revenue, cost of sales and inventory account ids below are all saved as DBNull when
        /// 0.
        /// </summary>
        public int WarrantyRevaccountId
        {
            get
            {
                CanReadProperty("WarrantyRevaccountId", true);
                return _warrantyRevaccountId;
            }
            set
            {
                CanWriteProperty("WarrantyRevaccountId", true);
                if (!_warrantyRevaccountId.Equals(value))
                {
                    _warrantyRevaccountId = value;
                    PropertyHasChanged("WarrantyRevaccountId");
                }
            }
        }

        private int _customerRevaccountId;
        public int CustomerRevaccountId
        {
            get
            {
                CanReadProperty("CustomerRevaccountId", true);
                return _customerRevaccountId;
            }
            set
            {
                CanWriteProperty("CustomerRevaccountId", true);
                if (!_customerRevaccountId.Equals(value))
                {
                    _customerRevaccountId = value;
                    PropertyHasChanged("CustomerRevaccountId");
                }
            }
        }

        private int _internalRevaccountId;
        public int InternalRevaccountId
        {
            get
            {
                CanReadProperty("InternalRevaccountId", true);
                return _internalRevaccountId;
            }
            set
            {
                CanWriteProperty("InternalRevaccountId", true);
                if (!_internalRevaccountId.Equals(value))
                {
                    _internalRevaccountId = value;
                    PropertyHasChanged("InternalRevaccountId");
                }
            }
        }

        private int _cosaccountId;
        public int CosAccountId
        {
            get
            {
                CanReadProperty("CosAccountId", true);
                return _cosaccountId;
            }
            set
            {
                CanWriteProperty("CosAccountId", true);
                if (!_cosaccountId.Equals(value))
                {
                    _cosaccountId = value;
                    PropertyHasChanged("CosAccountId");
                }
            }
        }

        private int _invaccountId;
        public int InvAccountId
        {
            get
            {
                CanReadProperty("InvAccountId", true);
                return _invaccountId;
            }
            set
            {
                CanWriteProperty("InvAccountId", true);
                if (!_invaccountId.Equals(value))
                {
                    _invaccountId = value;
                    PropertyHasChanged("InvAccountId");
                }
            }
        }

        private ServiceMaster.eLineType _linetypeId = ServiceMaster.eLineType.eItem;
        /// <summary>
        /// Line type drives pricing, tax mapping, descriptions and the cascades to linked lines; it
        /// starts as eItem for new lines.
        /// </summary>
        public ServiceMaster.eLineType LineTypeId
        {
            get
            {
                CanReadProperty("LineTypeId", true);
                return _linetypeId;
            }
            set
            {
                CanWriteProperty("LineTypeId", true);
                if (!_linetypeId.Equals(value))
                {
                    _linetypeId = value;
                    // All rules are re-run because NoNegativePrice depends on the line type, so
                    // changing the type can make a price valid or invalid without the price
                    // changing.
                    ValidationRules.CheckRules();
                    PropertyHasChanged("LineTypeId");
                }
            }
        }

        private int _toposdocumentdetailId;
        /// <summary>
        /// A positive value makes the line ReadOnly; 0 is saved as DBNull.
        /// </summary>
        public int ToPosDocumentDetailId
        {
            get
            {
                CanReadProperty("ToPosDocumentDetailId", true);
                return _toposdocumentdetailId;
            }
            set
            {
                CanWriteProperty("ToPosDocumentDetailId", true);
                if (!_toposdocumentdetailId.Equals(value))
                {
                    _toposdocumentdetailId = value;
                    PropertyHasChanged("ToPosDocumentDetailId");
                }
            }
        }

        private int _fromposdocumentdetailId;
        /// <summary>
        /// MakeNew fills this with the id of the line being copied; 0 is saved as DBNull.
        /// </summary>
        public int FromPosDocumentDetailId
        {
            get
            {
                CanReadProperty("FromPosDocumentDetailId", true);
                return _fromposdocumentdetailId;
            }
            set
            {

                CanWriteProperty("FromPosDocumentDetailId", true);
                if (!_fromposdocumentdetailId.Equals(value))
                {
                    _fromposdocumentdetailId = value;
                    PropertyHasChanged("FromPosDocumentDetailId");
                }
            }
        }

        /// <summary>
        /// The field FetchObject, Insert and Update use for PurchaseOrder_ID, separate from
        /// _purchaseOrderId behind PurchaseOrderId.
        /// </summary>
        private int _purchaseorderId;


        private int _itemId;
        /// <summary>
        /// Set by SetPartInformation to the product detail id; 0 is saved as DBNull.
        /// </summary>
        public int ItemId
        {
            get
            {
                CanReadProperty("ItemId", true);
                return _itemId;
            }
            set
            {
                CanWriteProperty("ItemId", true);
                if (!_itemId.Equals(value))
                {
                    _itemId = value;
                    PropertyHasChanged("ItemId");
                }
            }
        }

        private int _locationId;
        /// <summary>
        /// The setter checks permission but never calls PropertyHasChanged, so a change does not
        /// mark the line dirty, and no fetch or save code touches the field.
        /// </summary>
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                }
            }
        }

        private string _itemNumber = string.Empty;
        /// <summary>
        /// Required and at most 255 characters under AddCommonRules; it is always sent as given,
        /// since the rule keeps it non-empty.
        /// </summary>
        public string ItemNumber
        {
            get
            {
                CanReadProperty("ItemNumber", true);
                return _itemNumber;
            }
            set
            {
                CanWriteProperty("ItemNumber", true);
                if (value == null) value = string.Empty;
                if (!_itemNumber.Equals(value))
                {
                    _itemNumber = value;
                    PropertyHasChanged("ItemNumber");
                }
            }
        }

        private string _description = string.Empty;
        /// <summary>
        /// Raw stored description without the suffix Description adds for core lines.
        /// </summary>
        public string PartDescription
        {
            get { return _description; }
        }

        /// <summary>
        /// Core charge and core return lines get a suffix on read only; the stored text and the
        /// setter's comparison use the bare description.
        /// </summary>
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                switch (LineTypeId)
                {
                    case ServiceMaster.eLineType.eCoreCharge:
                        return _description + " (Core Charge)";
                    case ServiceMaster.eLineType.eCoreReturn:
                        return _description + " (Core Return)";
                    default:
                        return _description;
                }
            }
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

        private decimal _quantity;
        /// <summary>
        /// Setting quantity also sets Sale, mirrors into DropShip when the line is drop ship, and
        /// on item lines copies the value to linked core charge and misc lines.
        /// </summary>
        public decimal Quantity
        {
            get
            {
                CanReadProperty("Quantity", true);
                return _quantity;
            }
            set
            {
                CanWriteProperty("Quantity", true);
                if (!_quantity.Equals(value))
                {
                    _quantity = value;
                    // Writes the Sale field directly, so Sale tracks Quantity without its own
                    // change notice.
                    _sale = value;
                    PropertyHasChanged("Quantity");
                    // For drop-ship lines the drop-ship quantity follows quantity, written
                    // directly so the DropShip setter and its cascade do not run.
                    if (_isDropShip)
                    {
                        _dropShip = value; 
                    }
                    // Only item lines cascade; the linked lines are core charge or misc, so their
                    // own Quantity setters skip this block and the updates cannot recurse. The
                    // loop needs Parent to be a ServiceDocumentDetails collection.
                    if (LineTypeId == ServiceMaster.eLineType.eItem)
                    {
                        foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)this.Parent)
                        {
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == _linkId)
                            {
                                pdd.Quantity = value;
                            }
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eMisc && pdd.LinkId == _linkId)
                            {
                                pdd.Quantity = value;
                            }
                        }
                    }
                }
            }
        }

        private decimal _price;
        /// <summary>
        /// For labor lines the getter recomputes and stores Price on every read from Rate and
        /// hours, so a value set on a labor line is replaced the next time it is read.
        /// </summary>
        public decimal Price
        {
            get
            {
                CanReadProperty("Price", true);
                if (this._linetypeId == ServiceMaster.eLineType.eLabor)
                {
                    // Hourly labor uses estimated hours on estimates and billed hours otherwise:
                    // rate 80 with 3 estimated hours gives 240.00; a fixed rate type returns the
                    // rate rounded to two places.
                    if (this._rateType == "Hourly")
                    {
                        if (IsEstimate == true)
                            this._price = SqlDecimal.Round(this._estimatedHours * this._rate, 2).Value;
                        else
                            this._price = SqlDecimal.Round(this._billedHours * this._rate, 2).Value;
                    }
                    else this._price = SqlDecimal.Round(this._rate, 2).Value;
                }
                return _price;
            }
            set
            {
                CanWriteProperty("Price", true);
                // Rounding happens before the comparison, so setting 10.004 stores 10.00, and
                // setting a value that rounds to the current price changes nothing.
                decimal rounded = SqlDecimal.Round(value, 2).Value;
                if (!_price.Equals(rounded))
                {
                    _price = rounded;
                    PropertyHasChanged("Price");
                }
            }
        }

        private decimal _cost;
        /// <summary>
        /// Replacement cost; item lines net out linked core cost in ReplacementCost, and 0 is saved
        /// as DBNull.
        /// </summary>
        public decimal Cost
        {
            get
            {
                CanReadProperty("Cost", true);
                return _cost;
            }
            set
            {
                CanWriteProperty("Cost", true);
                if (!_cost.Equals(value))
                {
                    _cost = value;
                    PropertyHasChanged("Cost");
                }
            }
        }

        private decimal _avgCost;
        /// <summary>
        /// Misc lines with no average cost fall back to Cost on read; the stored field stays 0.
        /// </summary>
        public decimal AvgCost
        {
            get
            {
                CanReadProperty("AvgCost", true);
                if (LineTypeId == ServiceMaster.eLineType.eMisc && _avgCost == 0) return _cost;
                else return _avgCost;
            }
            set
            {
                CanWriteProperty("AvgCost", true);
                if (!_avgCost.Equals(value))
                {
                    _avgCost = value;
                    PropertyHasChanged("AvgCost");
                }
            }
        }

        private decimal _discount;
        /// <summary>
        /// A fraction applied in DiscountPrice, so 0.1 means ten percent off each unit.
        /// </summary>
        public decimal Discount
        {
            get
            {
                CanReadProperty("Discount", true);
                return _discount;
            }
            set
            {
                CanWriteProperty("Discount", true);
                if (!_discount.Equals(value))
                {
                    _discount = value;
                    PropertyHasChanged("Discount");
                }
            }
        }

        private decimal _tax;
        /// <summary>
        /// Tax rounded to two places; Tax itself returns the unrounded stored value.
        /// </summary>
        public decimal RoundTax { get { return (decimal)SqlDecimal.Round(this._tax, 2); } }
        public decimal Tax
        {
            get
            {
                CanReadProperty("Tax", true);
                return _tax;
            }
            set
            {
                CanWriteProperty("Tax", true);
                if (!_tax.Equals(value))
                {
                    _tax = value;
                    PropertyHasChanged("Tax");
                }
            }
        }
        /// <summary>
        /// Totals for the back-ordered and transfer-requested quantity: DiscountPrice 18 with
        /// BackOrder 2 and TransferRequested 1 gives a subtotal of 54.00, and BODSTotal adds
        /// BODSTax.
        /// </summary>
        public decimal BODSTotal { get { return (decimal)SqlDecimal.Round(this.BODSSubTotal + this.BODSTax, 2); } }
        public decimal BODSSubTotal { get { return (decimal)SqlDecimal.Round(this.DiscountPrice * (this.BackOrder + _transferRequested), 2); } }
        public decimal BODSSalesTaxSubtotal { get { return BODSSubTotal; } }
        public decimal BODSQuantity { get { return BackOrder + TransferRequested; } }
        private decimal _BODSTax = 0;
        /// <summary>
        /// Tax on the back-order and drop-ship subtotal, kept apart from Tax so the two amounts can
        /// be figured independently.
        /// </summary>
        public decimal BODSTax
        {
            get
            {
                CanReadProperty("BODSTax", true);
                return _BODSTax;
            }
            set
            {
                CanWriteProperty("BODSTax", true);
                if (!_BODSTax.Equals(value))
                {
                    _BODSTax = value;
                    PropertyHasChanged("BODSTax");
                }
            }
        }
        public decimal BODSRoundTax { get { return (decimal)SqlDecimal.Round(this._BODSTax, 2); } }

        private decimal _overAllowance;
        /// <summary>
        /// Saved as OverAllowance, with 0 sent as DBNull.
        /// </summary>
        public decimal OverAllowance
        {
            get
            {
                CanReadProperty("OverAllowance", true);
                return _overAllowance;
            }
            set
            {
                CanWriteProperty("OverAllowance", true);
                if (!_overAllowance.Equals(value))
                {
                    _overAllowance = value;
                    PropertyHasChanged("OverAllowance");
                }
            }
        }

        private int _taxgroupId;
        /// <summary>
        /// On item lines a change is copied to linked core charge and misc lines so linked charges
        /// are taxed the same way; those lines do not cascade further.
        /// </summary>
        public int TaxGroupId
        {
            get
            {
                CanReadProperty("TaxGroupId", true);
                return _taxgroupId;
            }
            set
            {
                CanWriteProperty("TaxGroupId", true);
                if (!_taxgroupId.Equals(value))
                {
                    _taxgroupId = value;
                    PropertyHasChanged("TaxGroupId");
                    if (LineTypeId == ServiceMaster.eLineType.eItem)
                    {
                        foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)this.Parent)
                        {
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == _linkId)
                            {
                                pdd.TaxGroupId = value;
                            }
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eMisc && pdd.LinkId == _linkId)
                            {
                                pdd.TaxGroupId = value;
                            }
                        }


                    }
                }
            }
        }

        private int _taxstatusId;
        public int TaxStatusId
        {
            get
            {
                CanReadProperty("TaxStatusId", true);
                return _taxstatusId;
            }
            set
            {
                CanWriteProperty("TaxStatusId", true);
                if (!_taxstatusId.Equals(value))
                {
                    _taxstatusId = value;
                    PropertyHasChanged("TaxStatusId");
                }
            }
        }

        private int _dropshiptaxgroupId;
        /// <summary>
        /// Copied to linked core charge lines by the DropShip setter before their quantity is set.
        /// </summary>
        public int DropShipTaxGroupId
        {
            get
            {
                CanReadProperty("DropShipTaxGroupId", true);
                return _dropshiptaxgroupId;
            }
            set
            {
                CanWriteProperty("DropShipTaxGroupId", true);
                if (!_dropshiptaxgroupId.Equals(value))
                {
                    _dropshiptaxgroupId = value;
                    PropertyHasChanged("DropShipTaxGroupId");
                }
            }
        }

        private int _dropshiptaxstatusId;
        public int DropShipTaxStatusId
        {
            get
            {
                CanReadProperty("DropShipTaxStatusId", true);
                return _dropshiptaxstatusId;
            }
            set
            {
                CanWriteProperty("DropShipTaxStatusId", true);
                if (!_dropshiptaxstatusId.Equals(value))
                {
                    _dropshiptaxstatusId = value;
                    PropertyHasChanged("DropShipTaxStatusId");
                }
            }
        }

        private decimal _sale;
        /// <summary>
        /// Normally follows Quantity, which writes this field directly; setting Sale on its own
        /// does not change Quantity.
        /// </summary>
        public decimal Sale
        {

            get
            {
                CanReadProperty("Sale", true);
                return _sale;
            }
            set
            {
                CanWriteProperty("Sale", true);
                if (!_sale.Equals(value))
                {
                    _sale = value;
                    PropertyHasChanged("Sale");
                }
            }
        }

        /// <summary>
        /// Customer order quantity not yet covered by this line, floored at zero: ordered 10 with
        /// quantity 7 gives 3, and quantity 12 gives 0.
        /// </summary>
        public decimal BackOrderRemaining
        {
            get
            {
                decimal i = (_customerOrderQuantity - _quantity);
                if (i < 0) return .0000M;
                else return i;
            }
        }

        private decimal _backOrder;
        /// <summary>
        /// Back-ordered quantity; the MinValue rule keeps it from going below zero, and on item
        /// lines it is copied to linked core charge lines.
        /// </summary>
        public decimal BackOrder
        {
            get
            {
                CanReadProperty("BackOrder", true);
                return _backOrder;
            }
            set
            {
                CanWriteProperty("BackOrder", true);
                if (!_backOrder.Equals(value))
                {
                    _backOrder = value;
                    PropertyHasChanged("BackOrder");
                    if (LineTypeId == ServiceMaster.eLineType.eItem)
                    {
                        foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)this.Parent)
                        {
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == _linkId)
                            {
                                pdd.BackOrder = value;
                            }
                        }
                    }
                    // Re-runs whichever rules are registered under the name BackOrderReq after
                    // each change, and the contact and phone setters do the same.
                    ValidationRules.CheckRules("BackOrderReq");
                }
            }
        }

        private decimal _dropShip;
        /// <summary>
        /// Drop-shipped quantity; the MinValue rule keeps it at zero or above.
        /// </summary>
        public decimal DropShip
        {
            get
            {
                CanReadProperty("DropShip", true);
                return _dropShip;
            }
            set
            {
                CanWriteProperty("DropShip", true);
                if (!_dropShip.Equals(value))
                {
                    _dropShip = value;
                    PropertyHasChanged("DropShip");
                    if (LineTypeId == ServiceMaster.eLineType.eItem)
                    {
                        foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)this.Parent)
                        {
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == _linkId)
                            {
                                // Tax group and status go to the linked core charge line before
                                // its quantity, so they are already in place when that line's own
                                // rules run.
                                pdd.DropShipTaxGroupId = _dropshiptaxgroupId;
                                pdd.DropShipTaxStatusId = _dropshiptaxstatusId;
                                pdd.DropShip = value;
                            }
                        }
                    }
                    // Re-runs the rules registered as DropShipReq; the drop-ship name, first
                    // address line, zip and ship-via setters trigger the same check.
                    ValidationRules.CheckRules("DropShipReq");
                }
            }
        }

        private string _backOrderContact = string.Empty;
        /// <summary>
        /// At most 50 characters; sent as DBNull when empty.
        /// </summary>
        public string BackOrderContact
        {
            get
            {
                CanReadProperty("BackOrderContact", true);
                return _backOrderContact;
            }
            set
            {
                CanWriteProperty("BackOrderContact", true);
                if (value == null) value = string.Empty;
                if (!_backOrderContact.Equals(value))
                {
                    _backOrderContact = value;
                    PropertyHasChanged("BackOrderContact");
                    ValidationRules.CheckRules("BackOrderReq");
                }
            }
        }

        private string _backOrderPhone = string.Empty;
        public string BackOrderPhone
        {
            get
            {
                CanReadProperty("BackOrderPhone", true);
                return _backOrderPhone;
            }
            set
            {
                CanWriteProperty("BackOrderPhone", true);
                if (value == null) value = string.Empty;
                if (!_backOrderPhone.Equals(value))
                {
                    _backOrderPhone = value;
                    PropertyHasChanged("BackOrderPhone");
                    ValidationRules.CheckRules("BackOrderReq");
                }
            }
        }

        private string _backOrderMemo = string.Empty;
        public string BackOrderMemo
        {
            get
            {
                CanReadProperty("BackOrderMemo", true);
                return _backOrderMemo;
            }
            set
            {
                CanWriteProperty("BackOrderMemo", true);
                if (value == null) value = string.Empty;
                if (!_backOrderMemo.Equals(value))
                {
                    _backOrderMemo = value;
                    PropertyHasChanged("BackOrderMemo");
                }
            }
        }

        private string _dropShipName = string.Empty;
        /// <summary>
        /// Drop-ship address fields are length-limited in AddCommonRules (zip to 11, state to 50,
        /// the rest to 255) and saved as DBNull when empty.
        /// </summary>
        public string DropShipName
        {
            get
            {
                CanReadProperty("DropShipName", true);
                return _dropShipName;
            }
            set
            {
                CanWriteProperty("DropShipName", true);
                if (value == null) value = string.Empty;
                if (!_dropShipName.Equals(value))
                {
                    _dropShipName = value;
                    PropertyHasChanged("DropShipName");
                    ValidationRules.CheckRules("DropShipReq");
                }
            }
        }

        private string _dropShipAddress1 = string.Empty;
        public string DropShipAddress1
        {
            get
            {
                CanReadProperty("DropShipAddress1", true);
                return _dropShipAddress1;
            }
            set
            {
                CanWriteProperty("DropShipAddress1", true);
                if (value == null) value = string.Empty;
                if (!_dropShipAddress1.Equals(value))
                {
                    _dropShipAddress1 = value;
                    PropertyHasChanged("DropShipAddress1");
                    ValidationRules.CheckRules("DropShipReq");
                }
            }
        }

        private string _dropShipAddress2 = string.Empty;
        public string DropShipAddress2
        {
            get
            {
                CanReadProperty("DropShipAddress2", true);
                return _dropShipAddress2;
            }
            set
            {
                CanWriteProperty("DropShipAddress2", true);
                if (value == null) value = string.Empty;
                if (!_dropShipAddress2.Equals(value))
                {
                    _dropShipAddress2 = value;
                    PropertyHasChanged("DropShipAddress2");
                }
            }
        }

        private string _dropShipCity = string.Empty;
        public string DropShipCity
        {
            get
            {
                CanReadProperty("DropShipCity", true);
                return _dropShipCity;
            }
            set
            {
                CanWriteProperty("DropShipCity", true);
                if (value == null) value = string.Empty;
                if (!_dropShipCity.Equals(value))
                {
                    _dropShipCity = value;
                    PropertyHasChanged("DropShipCity");
                }
            }
        }

        private string _dropShipState = string.Empty;
        public string DropShipState
        {
            get
            {
                CanReadProperty("DropShipState", true);
                return _dropShipState;
            }
            set
            {
                CanWriteProperty("DropShipState", true);
                if (value == null) value = string.Empty;
                if (!_dropShipState.Equals(value))
                {
                    _dropShipState = value;
                    PropertyHasChanged("DropShipState");
                }
            }
        }

        private string _dropShipZip = string.Empty;
        public string DropShipZip
        {
            get
            {
                CanReadProperty("DropShipZip", true);
                return _dropShipZip;
            }
            set
            {
                CanWriteProperty("DropShipZip", true);
                if (value == null) value = string.Empty;
                if (!_dropShipZip.Equals(value))
                {
                    _dropShipZip = value;
                    PropertyHasChanged("DropShipZip");
                    ValidationRules.CheckRules("DropShipReq");
                }
            }
        }

        private int _dropshipviaId;
        public int DropShipViaId
        {
            get
            {
                CanReadProperty("DropShipViaId", true);
                return _dropshipviaId;
            }
            set
            {
                CanWriteProperty("DropShipViaId", true);
                if (!_dropshipviaId.Equals(value))
                {
                    _dropshipviaId = value;
                    PropertyHasChanged("DropShipViaId");
                    ValidationRules.CheckRules("DropShipReq");
                }
            }
        }

        /// <summary>
        /// Starts as the current principal's name and is reset to it in ExecuteUpdate, so every
        /// update records who made it.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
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
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Starts as today with no time; ExecuteUpdate replaces it with the current date and time
        /// before each update.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        public System.DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Text view of the modified date; the setter hands the text to SmartDate to parse, and
        /// AddCommonRules requires it to be non-empty.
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
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        private int _complaintId;
        /// <summary>
        /// Required through LookupRequired, which fails while the value is 0; on item lines changes
        /// are copied to linked core charge and misc lines.
        /// </summary>
        public int ComplaintId
        {
            get
            {
                CanReadProperty("ComplaintId", true);
                return _complaintId;
            }
            set
            {
                CanWriteProperty("ComplaintId", true);
                if (!_complaintId.Equals(value))
                {
                    _complaintId = value;
                    PropertyHasChanged("ComplaintId");
                    if (LineTypeId == ServiceMaster.eLineType.eItem)
                    {
                        foreach (ServiceDocumentDetail pdd in (ServiceDocumentDetails)this.Parent)
                        {
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eCoreCharge && pdd.LinkId == _linkId)
                            {
                                pdd.ComplaintId = value;
                            }
                            if (pdd.LineTypeId == ServiceMaster.eLineType.eMisc && pdd.LinkId == _linkId)
                            {
                                pdd.ComplaintId = value;
                            }
                        }


                    }
                }
            }
        }

        private int _technicianId;
        /// <summary>
        /// Technician, opcode and rate code ids are saved as DBNull when 0.
        /// </summary>
        public int TechnicianId
        {
            get
            {
                CanReadProperty("TechnicianId", true);
                return _technicianId;
            }
            set
            {
                CanWriteProperty("TechnicianId", true);
                if (!_technicianId.Equals(value))
                {
                    _technicianId = value;
                    PropertyHasChanged("TechnicianId");
                }
            }
        }

        private int _opcodeId;
        public int OpcodeId
        {
            get
            {
                CanReadProperty("OpcodeId", true);
                return _opcodeId;
            }
            set
            {
                CanWriteProperty("OpcodeId", true);
                if (!_opcodeId.Equals(value))
                {
                    _opcodeId = value;
                    PropertyHasChanged("OpcodeId");
                }
            }
        }

        private int _ratecodeId;
        public int RatecodeId
        {
            get
            {
                CanReadProperty("RatecodeId", true);
                return _ratecodeId;
            }
            set
            {
                CanWriteProperty("RatecodeId", true);
                if (!_ratecodeId.Equals(value))
                {
                    _ratecodeId = value;
                    PropertyHasChanged("RatecodeId");
                }
            }
        }

        private decimal _standardHours;
        /// <summary>
        /// Standard hours, set by SetPriceLevelLabor from the customer, warranty or internal set.
        /// </summary>
        public decimal StandardHours
        {
            get
            {
                CanReadProperty("StandardHours", true);
                return _standardHours;
            }
            set
            {
                CanWriteProperty("StandardHours", true);
                if (!_standardHours.Equals(value))
                {
                    _standardHours = value;
                    PropertyHasChanged("StandardHours");
                }
            }
        }

        private decimal _actualHours;
        /// <summary>
        /// Actual hours feed RoundTotalLaborCost; 0 is saved as DBNull.
        /// </summary>
        public decimal ActualHours
        {
            get
            {
                CanReadProperty("ActualHours", true);
                return _actualHours;
            }
            set
            {
                CanWriteProperty("ActualHours", true);
                if (!_actualHours.Equals(value))
                {
                    _actualHours = value;
                    PropertyHasChanged("ActualHours");
                }
            }
        }

        private decimal _billedHours;
        /// <summary>
        /// Hours billed; the hourly Price calculation and GetPrice multiply the rate by this value,
        /// so changing it changes the next Price read on a labor line.
        /// </summary>
        public decimal BilledHours
        {
            get
            {
                CanReadProperty("BilledHours", true);
                return _billedHours;
            }
            set
            {
                CanWriteProperty("BilledHours", true);
                if (!_billedHours.Equals(value))
                {
                    _billedHours = value;
                    PropertyHasChanged("BilledHours");
                }
            }
        }

        private decimal _estimatedHours;
        /// <summary>
        /// Used instead of billed hours for hourly labor when IsEstimate is true.
        /// </summary>
        public decimal EstimatedHours
        {
            get
            {
                CanReadProperty("EstimatedHours", true);
                return _estimatedHours;
            }
            set
            {
                CanWriteProperty("EstimatedHours", true);
                if (!_estimatedHours.Equals(value))
                {
                    _estimatedHours = value;
                    PropertyHasChanged("EstimatedHours");
                }
            }
        }

        private decimal _rate;
        /// <summary>
        /// Per-hour or fixed labor or level rate; the NoNegativeRate rule rejects negative values
        /// for every line type.
        /// </summary>
        public decimal Rate
        {
            get
            {
                CanReadProperty("Rate", true);
                return _rate;
            }
            set
            {
                CanWriteProperty("Rate", true);
                if (!_rate.Equals(value))
                {
                    _rate = value;
                    PropertyHasChanged("Rate");
                }
            }
        }

        private string _rateType = string.Empty;
        /// <summary>
        /// Only the exact text "Hourly" makes Price depend on hours; starts empty and is saved as
        /// DBNull when empty.
        /// </summary>
        public string RateType
        {
            get
            {
                CanReadProperty("RateType", true);
                return _rateType;
            }
            set
            {
                CanWriteProperty("RateType", true);
                if (!_rateType.Equals(value))
                {
                    _rateType = value;
                    PropertyHasChanged("RateType");
                }
            }
        }

        /// <summary>
        /// Row version read at fetch and returned by each insert and update, then sent back as
        /// CheckStamp on the next update.
        /// </summary>
        private byte[] _checkStamp;

        private int _supplierId;
        /// <summary>
        /// Supplier id and reference are saved as DBNull when 0 or empty.
        /// </summary>
        public int SupplierId
        {
            get
            {
                CanReadProperty("SupplierId", true);
                return _supplierId;
            }
            set
            {
                CanWriteProperty("SupplierId", true);
                if (!_supplierId.Equals(value))
                {
                    _supplierId = value;
                    PropertyHasChanged("SupplierId");
                }
            }
        }

        private string _supplierReference = string.Empty;
        public string SupplierReference
        {
            get
            {
                CanReadProperty("SupplierReference", true);
                return _supplierReference;
            }
            set
            {
                CanWriteProperty("SupplierReference", true);
                if (value == null) value = string.Empty;
                if (!_supplierReference.Equals(value))
                {
                    _supplierReference = value;
                    PropertyHasChanged("SupplierReference");
                }
            }
        }

        private bool _timeSlipGenerated;
        /// <summary>
        /// Time slip flags are saved as DBNull when false.
        /// </summary>
        public bool TimeSlipGenerated
        {
            get
            {
                CanReadProperty("TimeSlipGenerated", true);
                return _timeSlipGenerated;
            }
            set
            {
                CanWriteProperty("TimeSlipGenerated", true);
                if (!_timeSlipGenerated.Equals(value))
                {
                    _timeSlipGenerated = value;
                    PropertyHasChanged("TimeSlipGenerated");
                }
            }
        }

        private bool _timeSlipConverted;
        public bool TimeSlipConverted
        {
            get
            {
                CanReadProperty("TimeSlipConverted", true);
                return _timeSlipConverted;
            }
            set
            {
                CanWriteProperty("TimeSlipConverted", true);
                if (!_timeSlipConverted.Equals(value))
                {
                    _timeSlipConverted = value;
                    PropertyHasChanged("TimeSlipConverted");
                }
            }
        }

        private string _productCode = string.Empty;
        /// <summary>
        /// Product code, vendor direct code and part source are capped at 20, 3 and 10 characters
        /// by AddCommonRules.
        /// </summary>
        public string ProductCode
        {
            get
            {
                CanReadProperty("ProductCode", true);
                return _productCode;
            }
            set
            {
                CanWriteProperty("ProductCode", true);
                if (value == null) value = string.Empty;
                if (!_productCode.Equals(value))
                {
                    _productCode = value;
                    PropertyHasChanged("ProductCode");
                }
            }
        }

        private string _vendorDirectCode = string.Empty;
        public string VendorDirectCode
        {
            get
            {
                CanReadProperty("VendorDirectCode", true);
                return _vendorDirectCode;
            }
            set
            {
                CanWriteProperty("VendorDirectCode", true);
                if (value == null) value = string.Empty;
                if (!_vendorDirectCode.Equals(value))
                {
                    _vendorDirectCode = value;
                    PropertyHasChanged("VendorDirectCode");
                }
            }
        }

        private string _partSource = string.Empty;
        public string PartSource
        {
            get
            {
                CanReadProperty("PartSource", true);
                return _partSource;
            }
            set
            {
                CanWriteProperty("PartSource", true);
                if (value == null) value = string.Empty;
                if (!_partSource.Equals(value))
                {
                    _partSource = value;
                    PropertyHasChanged("PartSource");
                }
            }
        }

        /// <summary>
        /// CSLA identifies the object by this id, which is why unsaved lines need distinct negative
        /// values.
        /// </summary>
        protected override object GetIdValue()
        {
            return _servicedocumentdetailId;
        }

        #endregion

        #region Notebook Methods and Properties

        /// <summary>
        /// Notes for this line; their validity and dirty state count toward IsValid and IsDirty,
        /// and they are saved after the line itself.
        /// </summary>
        private GenericNotebook _notebook = GenericNotebook.NewGenericNotebook();
        public int NotebookParentId
        {
            get
            {
                CanReadProperty("NotebookParentId", true);
                return _servicedocumentdetailId;
            }
        }

        public GenericNotebook Notebook { get { return _notebook; } }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Generic rule that reads the named property by reflection and fails when it is 0; the
        /// value is cast to int, so it only fits int properties, and here it is applied to
        /// ComplaintId only.
        /// </summary>
        private static bool LookupRequired(object target, Csla.Validation.RuleArgs e)
        {
            Type objType = target.GetType();
            System.Reflection.PropertyInfo pi = objType.GetProperty(e.PropertyName);

            if ((int)pi.GetValue(target, null) == 0)
            {
                // The message uses the friendly name given when the rule was added, giving
                // "Complaint is Required" for ComplaintId.
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Registers the value rules: back-order and drop-ship quantities at zero or above, no
        /// negative price on item and misc lines, no negative rate and a required complaint.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.MinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("BackOrder", .0000M));
            ValidationRules.AddRule(Csla.Validation.CommonRules.MinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("DropShip", .0000M));
            ValidationRules.AddRule(NoNegativePrice, new Csla.Validation.RuleArgs("Price"));
            ValidationRules.AddRule(NoNegativeRate, new Csla.Validation.RuleArgs("Rate"));
            ValidationRules.AddRule(LookupRequired, new Csla.Validation.RuleArgs("ComplaintId", "Complaint")); 
        }

        /// <summary>
        /// Fails when a positive drop-ship quantity lacks a name, first address line, zip or
        /// ship-via id; with no drop-ship quantity it always passes.
        /// </summary>
        private static bool DropShipFieldsRequired(object target, Csla.Validation.RuleArgs e)
        {
            ServiceDocumentDetail tdd = (ServiceDocumentDetail)target;
            if (tdd.DropShip > 0)
            {
                if (tdd.DropShipAddress1 == string.Empty || tdd.DropShipName == string.Empty || tdd.DropShipZip == string.Empty ||
                    tdd.DropShipViaId == 0)
                {
                    e.Description = "Drop ship address Required";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fails when a positive back-order quantity lacks a contact or phone; with no back order
        /// it always passes.
        /// </summary>
        private static bool BackOrderFieldsRequired(object target, Csla.Validation.RuleArgs e)
        {
            ServiceDocumentDetail tdd = (ServiceDocumentDetail)target;
            if (tdd.BackOrder > 0)
            {
                if (tdd.BackOrderContact == string.Empty || tdd.BackOrderPhone == string.Empty)
                {
                    e.Description = "Drop ship address Required";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only item and misc lines are checked; labor, core and other lines may carry a negative
        /// price. The message names the item number so the failing line can be found.
        /// </summary>
        private static bool NoNegativePrice(object target, Csla.Validation.RuleArgs e)
        {
            ServiceDocumentDetail tdd = (ServiceDocumentDetail)target;
            switch (tdd.LineTypeId)
            {
                case ServiceMaster.eLineType.eItem:
                case ServiceMaster.eLineType.eMisc:
                    if (tdd.Price < 0)
                    {
                        e.Description = "Price Cannot Be Negative - " + tdd.ItemNumber;
                        return false;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Applies to every line type; the message names the item number.
        /// </summary>
        private static bool NoNegativeRate(object target, Csla.Validation.RuleArgs e)
        {
            ServiceDocumentDetail tdd = (ServiceDocumentDetail)target;
            if (tdd.Rate < 0)
            {
                e.Description = "Rate Cannot Be Negative - " + tdd.ItemNumber;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The technician, opcode and rate code checks below pass for every non-labor line and fail
        /// for labor lines whose id is 0.
        /// </summary>
        private static bool TechnicianRequired(object target, Csla.Validation.RuleArgs e)
        {
            ServiceDocumentDetail sdd = (ServiceDocumentDetail)target;
            if ((sdd.LineTypeId == ServiceMaster.eLineType.eLabor) && (sdd.TechnicianId == 0))
            {
                e.Description = "Technician is Required";
                return false;
            }
            return true;
        }

        private static bool OpCodeRequired(object target, Csla.Validation.RuleArgs e)
        {
            ServiceDocumentDetail sdd = (ServiceDocumentDetail)target;
            if ((sdd.LineTypeId == ServiceMaster.eLineType.eLabor) && (sdd.OpcodeId == 0))
            {
                e.Description = "Op Code is Required";
                return false;
            }
            return true;
        }

        private static bool RateCodeRequired(object target, Csla.Validation.RuleArgs e)
        {
            ServiceDocumentDetail sdd = (ServiceDocumentDetail)target;
            if ((sdd.LineTypeId == ServiceMaster.eLineType.eLabor) && (sdd.RatecodeId == 0))
            {
                e.Description = "Rate Code is Required";
                return false;
            }
            return true;
        }

        /// <summary>
        /// String rules: ItemNumber, LastModifiedBy and the modified date text must be non-empty,
        /// and each listed field has a maximum length matching the lengths applied here.
        /// </summary>
        private void AddCommonRules()
        {

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ItemNumber");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemNumber", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("BackOrderContact", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("BackOrderPhone", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("BackOrderMemo", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DropShipName", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DropShipAddress1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DropShipAddress2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DropShipCity", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DropShipState", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DropShipZip", 11));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ProductCode", 20));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("VendorDirectCode", 3));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PartSource", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CorePricebook", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CorePartNumber", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CoreOEMVendor", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CoreOEMDivision", 50));
        }

        /// <summary>
        /// CSLA calls this once to build the rule list; the common string rules are added before
        /// the custom value rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No property roles are registered here, so the CanReadProperty and CanWriteProperty calls
        /// in this class have no per-property roles from this class to enforce.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
            //not currently in use.
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates an unsaved line whose notebook accepts new and edited notes.
        /// </summary>
        internal static ServiceDocumentDetail NewServiceDocumentDetail()
        {
            ServiceDocumentDetail sdd = new ServiceDocumentDetail();
            sdd.Notebook.AllowNew = true;
            sdd.Notebook.AllowEdit = true;
            return sdd;
        }

        /// <summary>
        /// Builds a line from the reader's current row; the reader must be positioned on a
        /// ServiceDocumentDetail row.
        /// </summary>
        internal static ServiceDocumentDetail GetServiceDocumentDetail(SafeDataReader dr)
        {
            return new ServiceDocumentDetail(dr);
        }

        /// <summary>
        /// Each new line takes the next negative id, checks its rules at once so missing required
        /// values show before any edit, and is marked as a child.
        /// </summary>
        private ServiceDocumentDetail()
        /* Require use of factory methods */
        {
            MarkAsChild();
            // Interlocked.Decrement on the shared static counter gives -1, -2, -3 and so on,
            // unique across all instances even when created on several threads.
            _servicedocumentdetailId = System.Threading.Interlocked.Decrement(ref _lastId);
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Loading path: marks the object as a child and fills it from the reader; it does not take
        /// a negative id.
        /// </summary>
        private ServiceDocumentDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);

        }



        #endregion

        #region DataPortal Hooks
        /// <summary>
        /// Shared by every instance so temporary ids never repeat within the process; it only
        /// counts down.
        /// </summary>
        static int _lastId = 0;  // we will only need one _lastId between all instances of PosDocumentDetail

        #region OnDeserialized

        /// <summary>
        /// Only defers to the base class.
        /// </summary>
        protected override void OnDeserialized(
                    System.Runtime.Serialization.StreamingContext context)
        {
            base.OnDeserialized(context);
        }

        #endregion



        #region IsValid and IsDirty

        /// <summary>
        /// A line is valid only when its own rules pass and its notebook is valid too.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && _notebook.IsValid; }
        }

        /// <summary>
        /// Dirty when either the line or its notebook has changes; Update uses base.IsDirty to tell
        /// the two apart.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || _notebook.IsDirty; }
        }
        #endregion

        #region Fetch
        internal void LoadChild(SafeDataReader dr)
        {

        }

        /// <summary>
        /// Adds one pricing row from the reader's current row to this line's pricing collection.
        /// </summary>
        internal void LoadPricingChild(SafeDataReader dr)
        {
            _pricing.Add(PricingCalculation.GetPricingCalculation(dr));
        }

        /// <summary>
        /// Adds one note from the reader's current row to the notebook; it also loads the product
        /// notebook for this line's product but keeps no reference to it.
        /// </summary>
        internal void LoadNoteChild(SafeDataReader dr)
        {
            _notebook.Add(GenericNote.GetGenericNote(dr));
            ProductNotebook pn = ProductNotebook.GetProductNotebook(this._productId);
        }

        /// <summary>
        /// Fields are set directly so loading raises no change notices; MarkOld then marks the
        /// object as existing and clean before rules run on the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properies
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();

            // load child object(s)
            FetchChildren(dr);
        }
        /// <summary>
        /// Loads all non-collection instanced variables.
        /// </summary>
        /// <param name="dr"></param>
        private void FetchObject(SafeDataReader dr)
        {
            // Reads every column into its field; SafeDataReader turns database NULLs into 0, empty
            // strings and Guid.Empty, matching the NULL conversion done when saving.
            _servicedocumentdetailId = dr.GetInt32("ServiceDocumentDetail_ID");

            _servicedocumentId = dr.GetInt32("ServiceDocument_ID");
            _complaintId = dr.GetInt32("Complaint_ID");
            _linetypeId = (ServiceMaster.eLineType)dr.GetInt32("LineType_ID");
            _toposdocumentdetailId = dr.GetInt32("ToPosDocumentDetail_ID");
            _fromposdocumentdetailId = dr.GetInt32("FromPosDocumentDetail_ID");
            _purchaseorderId = dr.GetInt32("PurchaseOrder_ID");
            _itemId = dr.GetInt32("Item_ID");
            _itemNumber = dr.GetString("ItemNumber");
            _description = dr.GetString("Description");
            _quantity = dr.GetDecimal("Quantity");
            _cost = dr.GetDecimal("Cost");
            _avgCost = dr.GetDecimal("AvgCost");
            _price = dr.GetDecimal("Price");
            _discount = dr.GetDecimal("Discount");
            _tax = dr.GetDecimal("Tax");
            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _taxstatusId = dr.GetInt32("TaxStatus_ID");
            _dropshiptaxgroupId = dr.GetInt32("DropShipTaxGroup_ID");
            _dropshiptaxstatusId = dr.GetInt32("DropShipTaxStatus_ID");
            _sale = dr.GetDecimal("Sale");
            _backOrder = dr.GetDecimal("BackOrder");
            _dropShip = dr.GetDecimal("DropShip");
            _backOrderContact = dr.GetString("BackOrderContact");
            _backOrderPhone = dr.GetString("BackOrderPhone");
            _backOrderMemo = dr.GetString("BackOrderMemo");
            _dropshipviaId = dr.GetInt32("DropShipVia_ID");
            _dropShipName = dr.GetString("DropShipName");
            _dropShipAddress1 = dr.GetString("DropShipAddress1");
            _dropShipAddress2 = dr.GetString("DropShipAddress2");
            _dropShipCity = dr.GetString("DropShipCity");
            _dropShipState = dr.GetString("DropShipState");
            _dropShipZip = dr.GetString("DropShipZip");
            _invaccountId = dr.GetInt32("InvAccount_ID");
            _cosaccountId = dr.GetInt32("CosAccount_ID");
            _warrantyRevaccountId = dr.GetInt32("Warranty_RevAccount_ID");
            _customerRevaccountId = dr.GetInt32("Customer_RevAccount_ID");
            _internalRevaccountId = dr.GetInt32("Internal_RevAccount_ID");
            _linkId = dr.GetGuid("Link_ID");
            _coreDays = dr.GetInt32("CoreDays");
            _isVoid = dr.GetBoolean("isVoid");
            _overAllowance = dr.GetDecimal("OverAllowance");
            _technicianId = dr.GetInt32("Technician_ID");
            _opcodeId = dr.GetInt32("OpCode_ID");
            _ratecodeId = dr.GetInt32("RateCode_ID");
            _standardHours = dr.GetDecimal("StandardHours");
            _actualHours = dr.GetDecimal("ActualHours");
            _billedHours = dr.GetDecimal("BilledHours");
            _estimatedHours = dr.GetDecimal("EstimatedHours");
            _rate = dr.GetDecimal("Rate");
            _rateType = dr.GetString("RateType");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _checkStamp = (byte[])dr["CheckStamp"];
            _supplierId = dr.GetInt32("Supplier_ID");
            _supplierReference = dr.GetString("SupplierReference");
            _timeSlipGenerated = dr.GetBoolean("TimeSlipGenerated");
            _productCode = dr.GetString("ProductCode");
            _vendorDirectCode = dr.GetString("VendorDirectCode");
            _partSource = dr.GetString("PartSource");
            _customerorderId = dr.GetGuid("CustomerOrder_ID");
            _corePricebook = dr.GetString("CorePricebook");
            _corePartNumber = dr.GetString("CorePartNumber");
            _coreOEMVendor = dr.GetString("CoreOEMVendor");
            _coreOEMDivision = dr.GetString("CoreOEMDivision");
            _BODSTax = dr.GetDecimal("BODSTax");
            _isDropShip = dr.GetBoolean("IsDropShip");
            _quantityReceived = dr.GetDecimal("QuantityReceived");
            _quantityOrdered = dr.GetDecimal("QuantityOrdered");
            _productId = dr.GetInt32("Product_ID");
            _ignoreOnShopChargeCalculation = dr.GetBoolean("IgnoreOnShopChargeCalculation");
            _isMiscShopCharge = dr.GetBoolean("IsMiscShopCharge");
            _supplierNote = dr.GetString("SupplierNote");
            _timeSlipConverted = dr.GetBoolean("TimeSlipConverted");

            // Price and Discount are read twice so the Original fields keep the stored values even
            // after Price or Discount change.
            _originalPrice = dr.GetDecimal("Price");
            _originalDiscount = dr.GetDecimal("Discount");
            _addedBy = dr.GetString("AddedBy");
            _deletedBy = dr.GetString("DeletedBy");
            _addedByDate = dr.GetSmartDate("AddedByDate", _addedByDate.EmptyIsMin);
            _deletedByDate = dr.GetSmartDate("DeletedByDate", _deletedByDate.EmptyIsMin);
            _deleted = dr.GetBoolean("Deleted");
            _customerOrderQuantity = dr.GetDecimal("CustomerOrderQuantity");
            _numberOfUnitsInCost = dr.GetDecimal("NumberOfUnitsInCost");

            _licTypeId = dr.GetInt32("LicTypeId");
            _licExpiration = dr.GetSmartDate("LicExpiration", _licExpiration.EmptyIsMin);
            _licTypeSelected = dr.GetString("LicTypeSelected");
            _licBuyer = dr.GetString("LicBuyer");
            _licBuyerId = dr.GetInt32("LicBuyerId");
            _licNumber = dr.GetString("LicNumber");

            _serialNumber = dr.GetString("SerialNumber");
            _itemSerialNumber = dr.GetString("ItemSerialNumber");
            // Not read from the reader; always reset to an empty string on load.
            _serviceIssueType = "";
            _navID = dr.GetString("NavID");
            _reportListPrice = dr.GetDecimal("ReportListPrice");
            _estimateDocumentNumber = dr.GetInt32("EstimateDocumentNumber");
            _customerOrderQuantityShippedToCustomer = dr.GetDecimal("CustomerOrderQuantityShippedToCustomer");
            _partNumber = dr.GetString("PartNumber");

            _transferOverrideId = dr.GetGuid("TransferOverride_ID");
            _transferRequested = dr.GetDecimal("TransferRequested");
            _transferReceived = dr.GetDecimal("TransferReceived");
            _transferStatus = dr.GetInt32("TransferStatus");
            _transferLocationId = dr.GetInt32("TransferLocation_ID");
            _transferProductDetailId = dr.GetInt32("TransferProductDetail_ID");

            _customerOrderPriority = dr.GetInt32("CustomerOrderPriorityID");
            _ignoreSalesHistory = dr.GetBoolean("IgnoreSalesHistory");
            // Any failure reading the priority description is swallowed and the description stays
            // empty, so a result set without it still loads.
            try
            {
                _customerOrderPriorityDescription = dr.GetString("CustomerOrderPriorityDescription");
            }
            catch { }

            _forceSalesTax = dr.GetBoolean("ForceSalesTax");
            _transferDocuments = dr.GetString("TransferDocuments"); //has to match column name
            _quantityCommittedId = dr.GetGuid("QuantityCommitted_ID");

            _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
            _salesTaxCode = dr.GetString("SalesTaxCode");
        

        }
        /// <summary>
        /// Loads all collection child property.
        /// </summary>
        /// <param name="dr"></param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region Insert

        /// <summary>
        /// Saves a new line: skips clean lines, inserts the row, marks it old and then saves notes
        /// and pricing with the real id.
        /// </summary>
        internal void Insert(SqlTransaction tr, ServiceDocument parent)
        {
            if (!IsDirty)
                return;

            // Insert must come before UpdateChildren, because the children take their parent id
            // from this line and ExecuteInsert is what replaces the negative id.
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// Runs the AddServiceDocumentDetail stored procedure in the parent's transaction;
        /// CommandTimeout 0 means ADO.NET waits without a time limit.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, ServiceDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                cm.CommandText = "AddServiceDocumentDetail";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // Replaces the temporary negative id with the database id and stores the new row
                // version for the next update.
                _servicedocumentdetailId = (int)cm.Parameters["@NewServiceDocumentDetail_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Most values of 0, false, Guid.Empty or an empty string are sent as DBNull, so they are
        /// stored as NULL and read back by SafeDataReader as the same default; a few fields further
        /// down are always sent as they are.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, ServiceDocument parent)
        {
            // The line takes the parent document's id at insert time, overwriting any earlier
            // value.
            _servicedocumentId = parent.PosdocumentId;
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);
            if (_complaintId != 0) cm.Parameters.AddWithValue("@Complaint_ID", _complaintId);
            else cm.Parameters.AddWithValue("@Complaint_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@LineType_ID", _linetypeId);
            if (_toposdocumentdetailId != 0) cm.Parameters.AddWithValue("@ToPosDocumentDetail_ID", _toposdocumentdetailId);
            else cm.Parameters.AddWithValue("@ToPosDocumentDetail_ID", DBNull.Value);
            if (_fromposdocumentdetailId != 0) cm.Parameters.AddWithValue("@FromPosDocumentDetail_ID", _fromposdocumentdetailId);
            else cm.Parameters.AddWithValue("@FromPosDocumentDetail_ID", DBNull.Value);
            if (_purchaseorderId != 0) cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
            else cm.Parameters.AddWithValue("@PurchaseOrder_ID", DBNull.Value);
            if (_itemId != 0) cm.Parameters.AddWithValue("@Item_ID", _itemId);
            else cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            if (_description.Length > 0) cm.Parameters.AddWithValue("@Description", _description);
            else cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            if (_cost != 0) cm.Parameters.AddWithValue("@Cost", _cost);
            else cm.Parameters.AddWithValue("@Cost", DBNull.Value);
            if (_avgCost != 0) cm.Parameters.AddWithValue("@AvgCost", _avgCost);
            else cm.Parameters.AddWithValue("@AvgCost", DBNull.Value);
            if (_price != 0) cm.Parameters.AddWithValue("@Price", _price);
            else cm.Parameters.AddWithValue("@Price", DBNull.Value);
            if (_discount != 0) cm.Parameters.AddWithValue("@Discount", _discount);
            else cm.Parameters.AddWithValue("@Discount", DBNull.Value);
            if (_tax != 0) cm.Parameters.AddWithValue("@Tax", _tax);
            else cm.Parameters.AddWithValue("@Tax", DBNull.Value);
            if (_taxgroupId != 0) cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            else cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);
            if (_taxstatusId != 0) cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            else cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);
            if (_dropshiptaxgroupId != 0) cm.Parameters.AddWithValue("@DropShipTaxGroup_ID", _dropshiptaxgroupId);
            else cm.Parameters.AddWithValue("@DropShipTaxGroup_ID", DBNull.Value);
            if (_dropshiptaxstatusId != 0) cm.Parameters.AddWithValue("@DropShipTaxStatus_ID", _dropshiptaxstatusId);
            else cm.Parameters.AddWithValue("@DropShipTaxStatus_ID", DBNull.Value);
            if (_sale != 0) cm.Parameters.AddWithValue("@Sale", _sale);
            else cm.Parameters.AddWithValue("@Sale", DBNull.Value);
            if (_backOrder != 0) cm.Parameters.AddWithValue("@BackOrder", _backOrder);
            else cm.Parameters.AddWithValue("@BackOrder", DBNull.Value);
            if (_dropShip != 0) cm.Parameters.AddWithValue("@DropShip", _dropShip);
            else cm.Parameters.AddWithValue("@DropShip", DBNull.Value);
            if (_backOrderContact.Length > 0) cm.Parameters.AddWithValue("@BackOrderContact", _backOrderContact);
            else cm.Parameters.AddWithValue("@BackOrderContact", DBNull.Value);
            if (_backOrderPhone.Length > 0) cm.Parameters.AddWithValue("@BackOrderPhone", _backOrderPhone);
            else cm.Parameters.AddWithValue("@BackOrderPhone", DBNull.Value);
            if (_backOrderMemo.Length > 0) cm.Parameters.AddWithValue("@BackOrderMemo", _backOrderMemo);
            else cm.Parameters.AddWithValue("@BackOrderMemo", DBNull.Value);
            if (_dropshipviaId != 0) cm.Parameters.AddWithValue("@DropShipVia_ID", _dropshipviaId);
            else cm.Parameters.AddWithValue("@DropShipVia_ID", DBNull.Value);
            if (_dropShipName.Length > 0) cm.Parameters.AddWithValue("@DropShipName", _dropShipName);
            else cm.Parameters.AddWithValue("@DropShipName", DBNull.Value);
            if (_dropShipAddress1.Length > 0) cm.Parameters.AddWithValue("@DropShipAddress1", _dropShipAddress1);
            else cm.Parameters.AddWithValue("@DropShipAddress1", DBNull.Value);
            if (_dropShipAddress2.Length > 0) cm.Parameters.AddWithValue("@DropShipAddress2", _dropShipAddress2);
            else cm.Parameters.AddWithValue("@DropShipAddress2", DBNull.Value);
            if (_dropShipCity.Length > 0) cm.Parameters.AddWithValue("@DropShipCity", _dropShipCity);
            else cm.Parameters.AddWithValue("@DropShipCity", DBNull.Value);
            if (_dropShipState.Length > 0) cm.Parameters.AddWithValue("@DropShipState", _dropShipState);
            else cm.Parameters.AddWithValue("@DropShipState", DBNull.Value);
            if (_dropShipZip.Length > 0) cm.Parameters.AddWithValue("@DropShipZip", _dropShipZip);
            else cm.Parameters.AddWithValue("@DropShipZip", DBNull.Value);
            if (_invaccountId != 0) cm.Parameters.AddWithValue("@InvAccount_ID", _invaccountId);
            else cm.Parameters.AddWithValue("@InvAccount_ID", DBNull.Value);
            if (_cosaccountId != 0) cm.Parameters.AddWithValue("@CosAccount_ID", _cosaccountId);
            else cm.Parameters.AddWithValue("@CosAccount_ID", DBNull.Value);
            if (_warrantyRevaccountId != 0) cm.Parameters.AddWithValue("@Warranty_RevAccount_ID", _warrantyRevaccountId);
            else cm.Parameters.AddWithValue("@Warranty_RevAccount_ID", DBNull.Value);
            if (_customerRevaccountId != 0) cm.Parameters.AddWithValue("@Customer_RevAccount_ID", _customerRevaccountId);
            else cm.Parameters.AddWithValue("@Customer_RevAccount_ID", DBNull.Value);
            if (_internalRevaccountId != 0) cm.Parameters.AddWithValue("@Internal_RevAccount_ID", _internalRevaccountId);
            else cm.Parameters.AddWithValue("@Internal_RevAccount_ID", DBNull.Value);
            if (_linkId != Guid.Empty) cm.Parameters.AddWithValue("@Link_ID", _linkId);
            else cm.Parameters.AddWithValue("@Link_ID", DBNull.Value);
            if (_coreDays != 0) cm.Parameters.AddWithValue("@CoreDays", _coreDays);
            else cm.Parameters.AddWithValue("@CoreDays", DBNull.Value);
            if (_isVoid != false) cm.Parameters.AddWithValue("@isVoid", _isVoid);
            else cm.Parameters.AddWithValue("@isVoid", DBNull.Value);
            if (_overAllowance != 0) cm.Parameters.AddWithValue("@OverAllowance", _overAllowance);
            else cm.Parameters.AddWithValue("@OverAllowance", DBNull.Value);
            if (_technicianId != 0) cm.Parameters.AddWithValue("@Technician_ID", _technicianId);
            else cm.Parameters.AddWithValue("@Technician_ID", DBNull.Value);
            if (_opcodeId != 0) cm.Parameters.AddWithValue("@OpCode_ID", _opcodeId);
            else cm.Parameters.AddWithValue("@OpCode_ID", DBNull.Value);
            if (_ratecodeId != 0) cm.Parameters.AddWithValue("@RateCode_ID", _ratecodeId);
            else cm.Parameters.AddWithValue("@RateCode_ID", DBNull.Value);
            if (_standardHours != 0) cm.Parameters.AddWithValue("@StandardHours", _standardHours);
            else cm.Parameters.AddWithValue("@StandardHours", DBNull.Value);
            if (_actualHours != 0) cm.Parameters.AddWithValue("@ActualHours", _actualHours);
            else cm.Parameters.AddWithValue("@ActualHours", DBNull.Value);
            if (_billedHours != 0) cm.Parameters.AddWithValue("@BilledHours", _billedHours);
            else cm.Parameters.AddWithValue("@BilledHours", DBNull.Value);
            if (_estimatedHours != 0) cm.Parameters.AddWithValue("@EstimatedHours", _estimatedHours);
            else cm.Parameters.AddWithValue("@EstimatedHours", DBNull.Value);
            if (_rate != 0) cm.Parameters.AddWithValue("@Rate", _rate);
            else cm.Parameters.AddWithValue("@Rate", DBNull.Value);
            // Rate type is sent as DBNull only when exactly empty.
            if (_rateType != string.Empty) cm.Parameters.AddWithValue("@RateType", _rateType);
            else cm.Parameters.AddWithValue("@RateType", DBNull.Value);
            if (_supplierId != 0) cm.Parameters.AddWithValue("@Supplier_ID", _supplierId);
            else cm.Parameters.AddWithValue("@Supplier_ID", DBNull.Value);
            if (_supplierReference.Length > 0) cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            else cm.Parameters.AddWithValue("@SupplierReference", DBNull.Value);
            if (_timeSlipGenerated != false) cm.Parameters.AddWithValue("@TimeSlipGenerated", _timeSlipGenerated);
            else cm.Parameters.AddWithValue("@TimeSlipGenerated", DBNull.Value);

            if (_timeSlipConverted != false) cm.Parameters.AddWithValue("@TimeSlipConverted", _timeSlipConverted);
            else cm.Parameters.AddWithValue("@TimeSlipConverted", DBNull.Value);

            if (_productCode.Length > 0) cm.Parameters.AddWithValue("@ProductCode", _productCode);
            else cm.Parameters.AddWithValue("@ProductCode", DBNull.Value);
            if (_vendorDirectCode.Length > 0) cm.Parameters.AddWithValue("@VendorDirectCode", _vendorDirectCode);
            else cm.Parameters.AddWithValue("@VendorDirectCode", DBNull.Value);
            if (_partSource.Length > 0) cm.Parameters.AddWithValue("@PartSource", _partSource);
            else cm.Parameters.AddWithValue("@PartSource", DBNull.Value);
            if (_customerorderId != Guid.Empty) cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
            else cm.Parameters.AddWithValue("@CustomerOrder_ID", DBNull.Value);

            if (_corePricebook.Length > 0) cm.Parameters.AddWithValue("@CorePricebook", _corePricebook);
            else cm.Parameters.AddWithValue("@CorePricebook", DBNull.Value);
            if (_corePartNumber.Length > 0) cm.Parameters.AddWithValue("@CorePartNumber", _corePartNumber);
            else cm.Parameters.AddWithValue("@CorePartNumber", DBNull.Value);
            if (_coreOEMVendor.Length > 0) cm.Parameters.AddWithValue("@CoreOEMVendor", _coreOEMVendor);
            else cm.Parameters.AddWithValue("@CoreOEMVendor", DBNull.Value);
            if (_coreOEMDivision.Length > 0) cm.Parameters.AddWithValue("@CoreOEMDivision", _coreOEMDivision);
            else cm.Parameters.AddWithValue("@CoreOEMDivision", DBNull.Value);

            if (_BODSTax != 0) cm.Parameters.AddWithValue("@BODSTax", _BODSTax);
            else cm.Parameters.AddWithValue("@BODSTax", DBNull.Value);
            // From here the values are sent as they stand, including zeros and empty strings.
            cm.Parameters.AddWithValue("@IsDropShip", _isDropShip);
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            if (_supplierNote.Length > 0) cm.Parameters.AddWithValue("@SupplierNote", _supplierNote);
            else cm.Parameters.AddWithValue("@SupplierNote", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", _ignoreOnShopChargeCalculation);
            cm.Parameters.AddWithValue("@IsMiscShopCharge", _isMiscShopCharge);
            cm.Parameters.AddWithValue("@AddedBy", _addedBy);
            cm.Parameters.AddWithValue("@DeletedBy", _deletedBy);
            cm.Parameters.AddWithValue("@AddedByDate", _addedByDate.DBValue);
            cm.Parameters.AddWithValue("@DeletedByDate", _deletedByDate.DBValue);
            cm.Parameters.AddWithValue("@Deleted", _deleted);
            cm.Parameters.AddWithValue("@CustomerOrderQuantity", _customerOrderQuantity);
            cm.Parameters.AddWithValue("@NumberOfUnitsInCost", _numberOfUnitsInCost);

            cm.Parameters.AddWithValue("@LicTypeId", _licTypeId);
            cm.Parameters.AddWithValue("@LicExpiration", _licExpiration.DBValue);
            cm.Parameters.AddWithValue("@LicTypeSelected", _licTypeSelected);
            cm.Parameters.AddWithValue("@LicBuyer", _licBuyer);
            cm.Parameters.AddWithValue("@LicBuyerId", _licBuyerId);
            cm.Parameters.AddWithValue("@LicNumber", _licNumber);

            if (_serialNumber.Length > 0) cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
            if (_itemSerialNumber.Length > 0) cm.Parameters.AddWithValue("@ItemSerialNumber", _itemSerialNumber);
            else cm.Parameters.AddWithValue("@ItemSerialNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@NavID", _navID);

            cm.Parameters.AddWithValue("@ReportListPrice", _reportListPrice);

            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@TransferRequested", _transferRequested);
            cm.Parameters.AddWithValue("@TransferLocation_ID", _transferLocationId);
            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
            cm.Parameters.AddWithValue("@TransferProductDetail_ID", _transferProductDetailId);
            cm.Parameters.AddWithValue("@CustomerOrderPriorityID", this._customerOrderPriority);
            cm.Parameters.AddWithValue("@IgnoreSalesHistory", this._ignoreSalesHistory);
            cm.Parameters.AddWithValue("@ForceSalesTax", this._forceSalesTax);
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", this._quantityCommittedId);
            cm.Parameters.AddWithValue("@MultistateTaxProfileID", this._multiStateTaxProfileID);
            cm.Parameters.AddWithValue("@SalesTaxCode", this._salesTaxCode);


            // The output parameter receives the id generated by the stored procedure; the starting
            // value passed in is the temporary id.
            cm.Parameters.AddWithValue("@NewServiceDocumentDetail_ID", _servicedocumentdetailId);
            cm.Parameters["@NewServiceDocumentDetail_ID"].Direction = ParameterDirection.Output;

            // Declared as a timestamp output so the procedure can hand back the new row version.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }
        #endregion
        #region Update
        /// <summary>
        /// Saves an existing line: skips when neither the line nor its notes changed, updates the
        /// row only when the line itself changed, and always saves the children.
        /// </summary>
        internal void Update(SqlTransaction tr, ServiceDocument parent)
        {
            if (!IsDirty)
                return;

            // base.IsDirty leaves out the notebook, so a change only to notes saves the notes
            // without rewriting the row.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

            UpdateChildren(tr);
        }

        /// <summary>
        /// Stamps the current user and time before building parameters so the update records them,
        /// then runs UpdateServiceDocumentDetail in the parent's transaction.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, ServiceDocument parent)
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                cm.CommandText = "UpdateServiceDocumentDetail";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The new row version replaces the old one so the next update sends the current
                // stamp.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Same NULL conversion as AddInsertParameters, but it sends the line's own id, keeps its
        /// existing document id, adds UpdateBOFromEstimate and passes the current CheckStamp.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, ServiceDocument parent)
        {
            cm.Parameters.AddWithValue("@ServiceDocumentDetail_ID", _servicedocumentdetailId);
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);
            if (_complaintId != 0) cm.Parameters.AddWithValue("@Complaint_ID", _complaintId);
            else cm.Parameters.AddWithValue("@Complaint_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@LineType_ID", _linetypeId);
            if (_toposdocumentdetailId != 0) cm.Parameters.AddWithValue("@ToPosDocumentDetail_ID", _toposdocumentdetailId);
            else cm.Parameters.AddWithValue("@ToPosDocumentDetail_ID", DBNull.Value);
            if (_fromposdocumentdetailId != 0) cm.Parameters.AddWithValue("@FromPosDocumentDetail_ID", _fromposdocumentdetailId);
            else cm.Parameters.AddWithValue("@FromPosDocumentDetail_ID", DBNull.Value);
            if (_purchaseorderId != 0) cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
            else cm.Parameters.AddWithValue("@PurchaseOrder_ID", DBNull.Value);
            if (_itemId != 0) cm.Parameters.AddWithValue("@Item_ID", _itemId);
            else cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            if (_description.Length > 0) cm.Parameters.AddWithValue("@Description", _description);
            else cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            if (_cost != 0) cm.Parameters.AddWithValue("@Cost", _cost);
            else cm.Parameters.AddWithValue("@Cost", DBNull.Value);
            if (_avgCost != 0) cm.Parameters.AddWithValue("@AvgCost", _avgCost);
            else cm.Parameters.AddWithValue("@AvgCost", DBNull.Value);
            if (_price != 0) cm.Parameters.AddWithValue("@Price", _price);
            else cm.Parameters.AddWithValue("@Price", DBNull.Value);
            if (_discount != 0) cm.Parameters.AddWithValue("@Discount", _discount);
            else cm.Parameters.AddWithValue("@Discount", DBNull.Value);
            if (_tax != 0) cm.Parameters.AddWithValue("@Tax", _tax);
            else cm.Parameters.AddWithValue("@Tax", DBNull.Value);
            if (_taxgroupId != 0) cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            else cm.Parameters.AddWithValue("@TaxGroup_ID", DBNull.Value);
            if (_taxstatusId != 0) cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            else cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value);
            if (_dropshiptaxgroupId != 0) cm.Parameters.AddWithValue("@DropShipTaxGroup_ID", _dropshiptaxgroupId);
            else cm.Parameters.AddWithValue("@DropShipTaxGroup_ID", DBNull.Value);
            if (_dropshiptaxstatusId != 0) cm.Parameters.AddWithValue("@DropShipTaxStatus_ID", _dropshiptaxstatusId);
            else cm.Parameters.AddWithValue("@DropShipTaxStatus_ID", DBNull.Value);
            if (_sale != 0) cm.Parameters.AddWithValue("@Sale", _sale);
            else cm.Parameters.AddWithValue("@Sale", DBNull.Value);
            if (_backOrder != 0) cm.Parameters.AddWithValue("@BackOrder", _backOrder);
            else cm.Parameters.AddWithValue("@BackOrder", DBNull.Value);
            if (_dropShip != 0) cm.Parameters.AddWithValue("@DropShip", _dropShip);
            else cm.Parameters.AddWithValue("@DropShip", DBNull.Value);
            if (_backOrderContact.Length > 0) cm.Parameters.AddWithValue("@BackOrderContact", _backOrderContact);
            else cm.Parameters.AddWithValue("@BackOrderContact", DBNull.Value);
            if (_backOrderPhone.Length > 0) cm.Parameters.AddWithValue("@BackOrderPhone", _backOrderPhone);
            else cm.Parameters.AddWithValue("@BackOrderPhone", DBNull.Value);
            if (_backOrderMemo.Length > 0) cm.Parameters.AddWithValue("@BackOrderMemo", _backOrderMemo);
            else cm.Parameters.AddWithValue("@BackOrderMemo", DBNull.Value);
            if (_dropshipviaId != 0) cm.Parameters.AddWithValue("@DropShipVia_ID", _dropshipviaId);
            else cm.Parameters.AddWithValue("@DropShipVia_ID", DBNull.Value);
            if (_dropShipName.Length > 0) cm.Parameters.AddWithValue("@DropShipName", _dropShipName);
            else cm.Parameters.AddWithValue("@DropShipName", DBNull.Value);
            if (_dropShipAddress1.Length > 0) cm.Parameters.AddWithValue("@DropShipAddress1", _dropShipAddress1);
            else cm.Parameters.AddWithValue("@DropShipAddress1", DBNull.Value);
            if (_dropShipAddress2.Length > 0) cm.Parameters.AddWithValue("@DropShipAddress2", _dropShipAddress2);
            else cm.Parameters.AddWithValue("@DropShipAddress2", DBNull.Value);
            if (_dropShipCity.Length > 0) cm.Parameters.AddWithValue("@DropShipCity", _dropShipCity);
            else cm.Parameters.AddWithValue("@DropShipCity", DBNull.Value);
            if (_dropShipState.Length > 0) cm.Parameters.AddWithValue("@DropShipState", _dropShipState);
            else cm.Parameters.AddWithValue("@DropShipState", DBNull.Value);
            if (_dropShipZip.Length > 0) cm.Parameters.AddWithValue("@DropShipZip", _dropShipZip);
            else cm.Parameters.AddWithValue("@DropShipZip", DBNull.Value);
            if (_invaccountId != 0) cm.Parameters.AddWithValue("@InvAccount_ID", _invaccountId);
            else cm.Parameters.AddWithValue("@InvAccount_ID", DBNull.Value);
            if (_cosaccountId != 0) cm.Parameters.AddWithValue("@CosAccount_ID", _cosaccountId);
            else cm.Parameters.AddWithValue("@CosAccount_ID", DBNull.Value);
            if (_warrantyRevaccountId != 0) cm.Parameters.AddWithValue("@Warranty_RevAccount_ID", _warrantyRevaccountId);
            else cm.Parameters.AddWithValue("@Warranty_RevAccount_ID", DBNull.Value);
            if (_customerRevaccountId != 0) cm.Parameters.AddWithValue("@Customer_RevAccount_ID", _customerRevaccountId);
            else cm.Parameters.AddWithValue("@Customer_RevAccount_ID", DBNull.Value);
            if (_internalRevaccountId != 0) cm.Parameters.AddWithValue("@Internal_RevAccount_ID", _internalRevaccountId);
            else cm.Parameters.AddWithValue("@Internal_RevAccount_ID", DBNull.Value);
            if (_linkId != Guid.Empty) cm.Parameters.AddWithValue("@Link_ID", _linkId);
            else cm.Parameters.AddWithValue("@Link_ID", DBNull.Value);
            if (_coreDays != 0) cm.Parameters.AddWithValue("@CoreDays", _coreDays);
            else cm.Parameters.AddWithValue("@CoreDays", DBNull.Value);
            if (_isVoid != false) cm.Parameters.AddWithValue("@isVoid", _isVoid);
            else cm.Parameters.AddWithValue("@isVoid", DBNull.Value);
            if (_overAllowance != 0) cm.Parameters.AddWithValue("@OverAllowance", _overAllowance);
            else cm.Parameters.AddWithValue("@OverAllowance", DBNull.Value);
            if (_technicianId != 0) cm.Parameters.AddWithValue("@Technician_ID", _technicianId);
            else cm.Parameters.AddWithValue("@Technician_ID", DBNull.Value);
            if (_opcodeId != 0) cm.Parameters.AddWithValue("@OpCode_ID", _opcodeId);
            else cm.Parameters.AddWithValue("@OpCode_ID", DBNull.Value);
            if (_ratecodeId != 0) cm.Parameters.AddWithValue("@RateCode_ID", _ratecodeId);
            else cm.Parameters.AddWithValue("@RateCode_ID", DBNull.Value);
            if (_standardHours != 0) cm.Parameters.AddWithValue("@StandardHours", _standardHours);
            else cm.Parameters.AddWithValue("@StandardHours", DBNull.Value);
            if (_actualHours != 0) cm.Parameters.AddWithValue("@ActualHours", _actualHours);
            else cm.Parameters.AddWithValue("@ActualHours", DBNull.Value);
            if (_billedHours != 0) cm.Parameters.AddWithValue("@BilledHours", _billedHours);
            else cm.Parameters.AddWithValue("@BilledHours", DBNull.Value);
            if (_estimatedHours != 0) cm.Parameters.AddWithValue("@EstimatedHours", _estimatedHours);
            else cm.Parameters.AddWithValue("@EstimatedHours", DBNull.Value);
            if (_rate != 0) cm.Parameters.AddWithValue("@Rate", _rate);
            else cm.Parameters.AddWithValue("@Rate", DBNull.Value);
            if (_rateType != string.Empty) cm.Parameters.AddWithValue("@RateType", _rateType);
            else cm.Parameters.AddWithValue("@RateType", DBNull.Value);
            if (_supplierId != 0) cm.Parameters.AddWithValue("@Supplier_ID", _supplierId);
            else cm.Parameters.AddWithValue("@Supplier_ID", DBNull.Value);
            if (_supplierReference.Length > 0) cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            else cm.Parameters.AddWithValue("@SupplierReference", DBNull.Value);
            if (_timeSlipGenerated != false) cm.Parameters.AddWithValue("@TimeSlipGenerated", _timeSlipGenerated);
            else cm.Parameters.AddWithValue("@TimeSlipGenerated", DBNull.Value);

            if (_timeSlipConverted != false) cm.Parameters.AddWithValue("@TimeSlipConverted", _timeSlipConverted);
            else cm.Parameters.AddWithValue("@TimeSlipConverted", DBNull.Value);

            if (_productCode.Length > 0) cm.Parameters.AddWithValue("@ProductCode", _productCode);
            else cm.Parameters.AddWithValue("@ProductCode", DBNull.Value);
            if (_vendorDirectCode.Length > 0) cm.Parameters.AddWithValue("@VendorDirectCode", _vendorDirectCode);
            else cm.Parameters.AddWithValue("@VendorDirectCode", DBNull.Value);
            if (_partSource.Length > 0) cm.Parameters.AddWithValue("@PartSource", _partSource);
            else cm.Parameters.AddWithValue("@PartSource", DBNull.Value);

             if (_customerorderId != Guid.Empty) cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
            else cm.Parameters.AddWithValue("@CustomerOrder_ID", DBNull.Value);

            if (_corePricebook.Length > 0) cm.Parameters.AddWithValue("@CorePricebook", _corePricebook);
            else cm.Parameters.AddWithValue("@CorePricebook", DBNull.Value);
            if (_corePartNumber.Length > 0) cm.Parameters.AddWithValue("@CorePartNumber", _corePartNumber);
            else cm.Parameters.AddWithValue("@CorePartNumber", DBNull.Value);
            if (_coreOEMVendor.Length > 0) cm.Parameters.AddWithValue("@CoreOEMVendor", _coreOEMVendor);
            else cm.Parameters.AddWithValue("@CoreOEMVendor", DBNull.Value);
            if (_coreOEMDivision.Length > 0) cm.Parameters.AddWithValue("@CoreOEMDivision", _coreOEMDivision);
            else cm.Parameters.AddWithValue("@CoreOEMDivision", DBNull.Value);

            if (_BODSTax != 0) cm.Parameters.AddWithValue("@BODSTax", _BODSTax);
            else cm.Parameters.AddWithValue("@BODSTax", DBNull.Value);
            cm.Parameters.AddWithValue("@IsDropShip", _isDropShip);
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            if (_supplierNote.Length > 0) cm.Parameters.AddWithValue("@SupplierNote", _supplierNote);
            else cm.Parameters.AddWithValue("@SupplierNote", DBNull.Value);

            if (_serialNumber.Length > 0) cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@UpdateBOFromEstimate", _updateBOFromEstimate);
            cm.Parameters.AddWithValue("@AddedBy", _addedBy);
            cm.Parameters.AddWithValue("@DeletedBy", _deletedBy);
            cm.Parameters.AddWithValue("@AddedByDate", _addedByDate.DBValue);
            cm.Parameters.AddWithValue("@DeletedByDate", _deletedByDate.DBValue);
            cm.Parameters.AddWithValue("@Deleted", _deleted);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", _ignoreOnShopChargeCalculation);
            cm.Parameters.AddWithValue("@IsMiscShopCharge", _isMiscShopCharge);

            cm.Parameters.AddWithValue("@CustomerOrderQuantity", _customerOrderQuantity);
            cm.Parameters.AddWithValue("@NumberOfUnitsInCost", _numberOfUnitsInCost);

            cm.Parameters.AddWithValue("@LicTypeId", _licTypeId);
            cm.Parameters.AddWithValue("@LicExpiration", _licExpiration.DBValue);
            cm.Parameters.AddWithValue("@LicTypeSelected", _licTypeSelected);
            cm.Parameters.AddWithValue("@LicBuyer", _licBuyer);
            cm.Parameters.AddWithValue("@LicBuyerId", _licBuyerId);
            cm.Parameters.AddWithValue("@LicNumber", _licNumber);

            if (_itemSerialNumber.Length > 0) cm.Parameters.AddWithValue("@ItemSerialNumber", _itemSerialNumber);
            else cm.Parameters.AddWithValue("@ItemSerialNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@NavID", _navID);

            cm.Parameters.AddWithValue("@ReportListPrice", _reportListPrice);

            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@TransferRequested", _transferRequested);
            cm.Parameters.AddWithValue("@TransferLocation_ID", _transferLocationId);
            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
            cm.Parameters.AddWithValue("@TransferProductDetail_ID", _transferProductDetailId);
            cm.Parameters.AddWithValue("@CustomerOrderPriorityID", this._customerOrderPriority);
            cm.Parameters.AddWithValue("@IgnoreSalesHistory", this._ignoreSalesHistory);
            cm.Parameters.AddWithValue("@ForceSalesTax", this._forceSalesTax);
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", this._quantityCommittedId);
            cm.Parameters.AddWithValue("@MultistateTaxProfileID", this._multiStateTaxProfileID);
            cm.Parameters.AddWithValue("@SalesTaxCode", this._salesTaxCode);

            // The stamp read at fetch or last save is sent with the update, and NewCheckStamp
            // returns the stamp after it.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }
        #endregion

        /// <summary>
        /// Save all child collection Property if IsDirty and set not new.
        /// </summary>
        /// <param name="tr"></param>
        private void UpdateChildren(SqlTransaction tr)
        {
            // Every note is tagged with parent type 5 before saving.
            foreach (GenericNote note in _notebook)
            { note.ParentType = 5; }
            // Notes and pricing rows are saved in the same transaction with this line as parent,
            // after the line's own insert or update.
            _notebook.Update(tr, this);
            _pricing.Update(tr, this);
        }
        #region DeleteSelf
        // child object does not need a ID here
        internal void DeleteSelf(SqlTransaction tr)
        {
            // Removes a stored line: clean lines and lines never inserted are skipped, since a new
            // line has no row to delete.
            if (!IsDirty)
                return;

            if (this.IsNew)
                return;
            ExecuteDelete(tr);
            // After deletion the object is marked new, so saving it again would insert a fresh
            // row.
            MarkNew();
        }

        /// <summary>
        /// Runs DeleteServiceDocumentDetail for this id in the parent's transaction, with no time
        /// limit.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteServiceDocumentDetail";

                cm.Parameters.AddWithValue("@ServiceDocumentDetail_ID", _servicedocumentdetailId);

                cm.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion
    }

    #endregion
}
