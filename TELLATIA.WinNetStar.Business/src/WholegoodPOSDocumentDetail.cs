/*
 * Holds one editable child line of a wholegood POS document: its saved fields with authorization
 * checks and change tracking, a set of unsaved lookup values, rounded money totals, and four child
 * collections (notes, pricing rows, core records, worksheet items). A line is either built new
 * with a negative temporary id or read from a data reader by the parent, which then feeds in its
 * sold quantity and child rows through the Load*Child methods. Helper methods apply a customer
 * discount, reprice by level, or fill the line from a core, a core group or a fee. On save the
 * parent calls Insert, Update or DeleteSelf inside its transaction. Insert and Update write the
 * line first and its children after, so the children see the line's database id.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WholegoodPOSDocumentDetail (editable child of <see cref="WholegoodPOSDocumentDetails"/>): one
    /// line of a wholegood POS document - a wholegood, a trade-in, a part, a core charge, a core
    /// return or a fee - with its notes, pricing rows, core records and worksheet items.
    /// </summary>
    [Serializable()]
    public class WholegoodPOSDocumentDetail : BusinessBase<WholegoodPOSDocumentDetail>, ITaxableDetail, IAPIItemDetail,
        ICoreContainer, INotebookContainer, IPricingCalculationParent, IWGWorksheetContainer
    {
        #region Business Properties and Methods

        /// <summary>
        /// Primary key of the line. It is negative for an unsaved line, taken from the shared
        /// _lastId counter, and is replaced by the database id that Insert reads back.
        /// </summary>
        private int _posdocumentdetailId;
        /// <summary>
        /// Marks the property as key and identity for data-bound designers and data sources.
        /// </summary>
        [DataObjectField(true, true)]
        public int PosdocumentdetailId
        {
            get
            {
                // Passing true makes CSLA throw when the current user may not read the property.
                // AddAuthorizationRules registers no rules, and with none defined the check allows
                // the read. Every checked accessor below follows this pattern.
                CanReadProperty("PosdocumentdetailId", true);
                return _posdocumentdetailId;
            }
        }

        /// <summary>
        /// Owning document's id. Insert copies it from the parent before writing, so a new line
        /// stores whatever id the parent holds at save time.
        /// </summary>
        private int _posdocumentId;
        public int PosdocumentId
        {
            get
            {
                CanReadProperty("PosdocumentId", true);
                return _posdocumentId;
            }
        }

        /// <summary>
        /// Starts at today's date. A fetched line takes the stored date, read with the same
        /// empty-is-min setting as this default.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
            set
            {
                CanWriteProperty("DocumentDate", true);
                // Comparing first means assigning the current date again raises no change and
                // leaves the line clean; every checked setter below does the same.
                if (!_documentDate.Equals(value))
                {
                    // Kept as a SmartDate so AddParameters can send its DBValue, which passes an
                    // empty date to the database as null.
                    _documentDate = new SmartDate(value);
                    // PropertyHasChanged marks the line dirty, reruns the validation rules
                    // registered for this property name and raises the change notification. All
                    // checked setters use it this way.
                    PropertyHasChanged("DocumentDate");
                }
            }
        }

        /// <summary>
        /// Set by MakeNew and CopyNew from their argument, and saved as the enum's integer value.
        /// </summary>
        private WholegoodPOSMaster.eDocumentType _documentType;
        public WholegoodPOSMaster.eDocumentType DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }
            set
            {
                CanWriteProperty("DocumentType", true);
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        /// <summary>
        /// The line type steers several methods. Only eItem lines take the customer discount, only
        /// eItem and eCoreCharge lines are repriced by level, and eCoreCharge lines are taxed as
        /// core charges. Any other type is taxed as an item.
        /// </summary>
        private WholegoodPOSMaster.eLineType _lineType;
        public WholegoodPOSMaster.eLineType LineType
        {
            get
            {
                CanReadProperty("LineType", true);
                return _lineType;
            }
            set
            {
                CanWriteProperty("LineType", true);
                if (!_lineType.Equals(value))
                {
                    _lineType = value;
                    PropertyHasChanged("LineType");
                }
            }
        }

        /// <summary>
        /// Location of the line, saved with it as its own column.
        /// </summary>
        private int _locationId;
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
                    PropertyHasChanged("LocationId");
                }
            }
        }

        private int _itemId;
        public int ItemID
        {
            get
            {
                CanReadProperty("ItemID", true);
                return _itemId;
            }
            set
            {
                CanWriteProperty("ItemID", true);
                if (!_itemId.Equals(value))
                {
                    _itemId = value;
                    PropertyHasChanged("ItemID");
                }
            }
        }

        /// <summary>
        /// Both SetCoreInfomation overloads set this from the core or core group they receive.
        /// </summary>
        private int _productId;
        public int ProductId
        {
            get
            {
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

        /// <summary>
        /// AddBusinessRules limits this to 255 characters. A fee line puts the fee's short name
        /// here, and a core return puts the core's item number here.
        /// </summary>
        private string _itemNumber = string.Empty;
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
                // Null becomes an empty string, so the Equals call below is never made on null and
                // the column never receives null from this setter. Every checked string setter
                // does the same.
                if (value == null) value = string.Empty;
                if (!_itemNumber.Equals(value))
                {
                    _itemNumber = value;
                    PropertyHasChanged("ItemNumber");
                }
            }
        }

        /// <summary>
        /// Also limited to 255 characters. PartDescription returns this value.
        /// </summary>
        private string _description = string.Empty;
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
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

        private string _partNumber = string.Empty;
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

        private string _oemVendor = string.Empty;
        public string OemVendor
        {
            get
            {
                CanReadProperty("OemVendor", true);
                return _oemVendor;
            }
            set
            {
                CanWriteProperty("OemVendor", true);
                if (value == null) value = string.Empty;
                if (!_oemVendor.Equals(value))
                {
                    _oemVendor = value;
                    PropertyHasChanged("OemVendor");
                }
            }
        }

        private string _oemDivision = string.Empty;
        public string OemDivision
        {
            get
            {
                CanReadProperty("OemDivision", true);
                return _oemDivision;
            }
            set
            {
                CanWriteProperty("OemDivision", true);
                if (value == null) value = string.Empty;
                if (!_oemDivision.Equals(value))
                {
                    _oemDivision = value;
                    PropertyHasChanged("OemDivision");
                }
            }
        }

        private string _priceBook = string.Empty;
        public string PriceBook
        {
            get
            {
                CanReadProperty("PriceBook", true);
                return _priceBook;
            }
            set
            {
                CanWriteProperty("PriceBook", true);
                if (value == null) value = string.Empty;
                if (!_priceBook.Equals(value))
                {
                    _priceBook = value;
                    PropertyHasChanged("PriceBook");
                }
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

        /// <summary>
        /// Quantity drives SubTotal, RoundTotalCost, RoundTotalAvgCost and Amount. SetOOS copies
        /// its value at the time of that call.
        /// </summary>
        private decimal _quantity;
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
                    PropertyHasChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// The sold quantity is not in the line's own result set: LoadChild fills it. It is not
        /// among the save parameters, so saving the line never writes it. A non-zero value makes
        /// ReadOnly true, and CopyNew resets it to zero.
        /// </summary>
        private decimal _quantitySold;
        public decimal QuantitySold
        {
            get
            {
                CanReadProperty("QuantitySold", true);
                return _quantitySold;
            }
            set
            {
                CanWriteProperty("QuantitySold", true);
                if (!_quantitySold.Equals(value))
                {
                    _quantitySold = value;
                    PropertyHasChanged("QuantitySold");
                }
            }
        }

        /// <summary>
        /// Every constructed line draws its own Guid, so unsaved lines never share this key.
        /// FetchObject overwrites it with the stored value, and CopyNew draws a new one.
        /// </summary>
        private Guid _quantitySoldId = Guid.NewGuid();
        public Guid QuantitySoldId
        {
            get
            {
                CanReadProperty("QuantitySoldId", true);
                return _quantitySoldId;
            }
            set
            {
                CanWriteProperty("QuantitySoldId", true);
                if (!_quantitySoldId.Equals(value))
                {
                    _quantitySoldId = value;
                    PropertyHasChanged("QuantitySoldId");
                }
            }
        }

        private bool _convertedDropship;
        public bool ConvertedDropship
        {
            get
            {
                CanReadProperty("ConvertedDropship", true);
                return _convertedDropship;
            }
            set
            {
                CanWriteProperty("ConvertedDropship", true);
                if (!_convertedDropship.Equals(value))
                {
                    _convertedDropship = value;
                    PropertyHasChanged("ConvertedDropship");
                }
            }
        }

        /// <summary>
        /// Unit price before discount; core return lines hold it negated. Example: with Discount
        /// 0.15 and Quantity 4, a price of 19.99 gives a discounted unit price of 16.99 and a
        /// SubTotal of 67.96.
        /// </summary>
        private decimal _price;
        public decimal Price
        {
            get
            {
                CanReadProperty("Price", true);
                return _price;
            }
            set
            {
                CanWriteProperty("Price", true);
                if (!_price.Equals(value))
                {
                    _price = value;
                    PropertyHasChanged("Price");
                }
            }
        }

        /// <summary>
        /// Saved and read as its own column. It is separate from the unsaved ListPrice level that
        /// SetPriceLevel chooses from.
        /// </summary>
        private decimal _storedListPrice;
        public decimal StoredListPrice
        {
            get
            {
                CanReadProperty("StoredListPrice", true);
                return _storedListPrice;
            }
            set
            {
                CanWriteProperty("StoredListPrice", true);
                if (!_storedListPrice.Equals(value))
                {
                    _storedListPrice = value;
                    PropertyHasChanged("StoredListPrice");
                }
            }
        }

        /// <summary>
        /// Multiplied by Quantity in RoundTotalCost. A fee line takes the fee's cost only when the
        /// fee captures cost, and a core return copies the core's cost unnegated.
        /// </summary>
        private decimal _cost;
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
        public decimal AvgCost
        {
            get
            {
                CanReadProperty("AvgCost", true);
                return _avgCost;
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

        /// <summary>
        /// A fraction of the price, not a percentage, so 0.15 takes fifteen percent off.
        /// SetCustomerDiscount sets it for part lines only.
        /// </summary>
        private decimal _discount;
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

        /// <summary>
        /// Subtracted, unrounded, from the already rounded SubTotal in OverAllowanceSubtotal.
        /// Example: a SubTotal of 5000.00 with an over-allowance of 500.00 gives 4500.00.
        /// </summary>
        private decimal _overAllowance;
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

        /// <summary>
        /// Set from outside this class and kept unrounded. RoundTax rounds it for display, while
        /// Total adds the unrounded value before rounding.
        /// </summary>
        private decimal _tax;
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
        /// Tax on the back ordered and drop shipped quantities, added into BODSTotal. It is kept
        /// apart from Tax.
        /// </summary>
        private decimal _BODSTax;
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

        /// <summary>
        /// Tax group of the line, saved as its own column; drop shipped goods carry their own group
        /// in DropShipTaxGroupId.
        /// </summary>
        private int _taxGroupId;
        public int TaxGroupId
        {
            get
            {
                CanReadProperty("TaxGroupId", true);
                return _taxGroupId;
            }
            set
            {
                CanWriteProperty("TaxGroupId", true);
                if (!_taxGroupId.Equals(value))
                {
                    _taxGroupId = value;
                    PropertyHasChanged("TaxGroupId");
                }
            }
        }

        private int _taxStatusId;
        public int TaxStatusId
        {
            get
            {
                CanReadProperty("TaxStatusId", true);
                return _taxStatusId;
            }
            set
            {
                CanWriteProperty("TaxStatusId", true);
                if (!_taxStatusId.Equals(value))
                {
                    _taxStatusId = value;
                    PropertyHasChanged("TaxStatusId");
                }
            }
        }

        private int _dropShipTaxGroupId;
        public int DropShipTaxGroupId
        {
            get
            {
                CanReadProperty("DropShipTaxGroupId", true);
                return _dropShipTaxGroupId;
            }
            set
            {
                CanWriteProperty("DropShipTaxGroupId", true);
                if (!_dropShipTaxGroupId.Equals(value))
                {
                    _dropShipTaxGroupId = value;
                    PropertyHasChanged("DropShipTaxGroupId");
                }
            }
        }

        private bool _forceSalesTax;
        public bool ForceSalesTax
        {
            get
            {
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

        /// <summary>
        /// Fee lines copy the fee's tax profile id and sales tax code here through
        /// SetMiscInformation.
        /// </summary>
        private int _multiStateTaxProfileID;
        public int MultiStateTaxProfileID
        {
            get
            {
                CanReadProperty("MultiStateTaxProfileID", true);
                return _multiStateTaxProfileID;
            }
            set
            {
                CanWriteProperty("MultiStateTaxProfileID", true);
                if (!_multiStateTaxProfileID.Equals(value))
                {
                    _multiStateTaxProfileID = value;
                    PropertyHasChanged("MultiStateTaxProfileID");
                }
            }
        }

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
                if (value == null) value = string.Empty;
                if (!_salesTaxCode.Equals(value))
                {
                    _salesTaxCode = value;
                    PropertyHasChanged("SalesTaxCode");
                }
            }
        }

        /// <summary>
        /// BODSSubTotal and BODSQuantity add this to DropShip, so the two quantities are priced and
        /// taxed together.
        /// </summary>
        private decimal _backOrder;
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
                }
            }
        }

        private decimal _dropShip;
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
                }
            }
        }

        private bool _isDropShip;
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
            }
        }

        private string _backOrderContact = string.Empty;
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

        /// <summary>
        /// Drop ship carrier id. It and the drop ship name and address strings below are saved as
        /// their own columns and follow the same null-to-empty pattern.
        /// </summary>
        private int _dropShipVia;
        public int DropShipVia
        {
            get
            {
                CanReadProperty("DropShipVia", true);
                return _dropShipVia;
            }
            set
            {
                CanWriteProperty("DropShipVia", true);
                if (!_dropShipVia.Equals(value))
                {
                    _dropShipVia = value;
                    PropertyHasChanged("DropShipVia");
                }
            }
        }

        private string _dropShipName = string.Empty;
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
                }
            }
        }

        /// <summary>
        /// General ledger account of the line. SetMiscInformation copies a fee's GL account here.
        /// </summary>
        private int _accountId;
        public int AccountId
        {
            get
            {
                CanReadProperty("AccountId", true);
                return _accountId;
            }
            set
            {
                CanWriteProperty("AccountId", true);
                if (!_accountId.Equals(value))
                {
                    _accountId = value;
                    PropertyHasChanged("AccountId");
                }
            }
        }

        private int _revenueAccountId;
        public int RevenueAccountId
        {
            get
            {
                CanReadProperty("RevenueAccountId", true);
                return _revenueAccountId;
            }
            set
            {
                CanWriteProperty("RevenueAccountId", true);
                if (!_revenueAccountId.Equals(value))
                {
                    _revenueAccountId = value;
                    PropertyHasChanged("RevenueAccountId");
                }
            }
        }

        private int _cogsAccountId;
        public int CogsAccountId
        {
            get
            {
                CanReadProperty("CogsAccountId", true);
                return _cogsAccountId;
            }
            set
            {
                CanWriteProperty("CogsAccountId", true);
                if (!_cogsAccountId.Equals(value))
                {
                    _cogsAccountId = value;
                    PropertyHasChanged("CogsAccountId");
                }
            }
        }

        /// <summary>
        /// Shared link between a line and its core and fee lines; it is Guid.Empty unless set. Core
        /// records added by either SetCoreInfomation overload copy the value held at the time of
        /// the call, so a later change does not reach records already added.
        /// </summary>
        private Guid _linkId = Guid.Empty;
        public Guid LinkID
        {
            get
            {
                CanReadProperty("LinkID", true);
                return _linkId;
            }
            set
            {
                CanWriteProperty("LinkID", true);
                if (!_linkId.Equals(value))
                {
                    _linkId = value;
                    PropertyHasChanged("LinkID");
                }
            }
        }

        private int _coreDays;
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

        private int _sourceDocumentNumber;
        public int SourceDocumentNumber
        {
            get
            {
                CanReadProperty("SourceDocumentNumber", true);
                return _sourceDocumentNumber;
            }
            set
            {
                CanWriteProperty("SourceDocumentNumber", true);
                if (!_sourceDocumentNumber.Equals(value))
                {
                    _sourceDocumentNumber = value;
                    PropertyHasChanged("SourceDocumentNumber");
                }
            }
        }

        /// <summary>
        /// Read-only and set only by FetchObject. AddParameters still sends the loaded value on
        /// every save, so a new line sends zero.
        /// </summary>
        private int _supplierId;
        public int SupplierId
        {
            get
            {
                CanReadProperty("SupplierId", true);
                return _supplierId;
            }
        }

        /// <summary>
        /// Read-only like SupplierId. The loaded string is written back unchanged, and a new line
        /// writes an empty string.
        /// </summary>
        private string _supplierReference = string.Empty;
        public string SupplierReference
        {
            get
            {
                CanReadProperty("SupplierReference", true);
                return _supplierReference;
            }
        }

        private bool _ignoreSalesHistory;
        public bool IgnoreSalesHistory
        {
            get
            {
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

        /// <summary>
        /// Set only by FetchObject and cleared by CopyNew, and not among the save parameters. A
        /// non-zero value makes ReadOnly true.
        /// </summary>
        private int _purchaseOrderId;
        public int PurchaseOrderId
        {
            get
            {
                CanReadProperty("PurchaseOrderId", true);
                return _purchaseOrderId;
            }
        }

        private string _productCode = string.Empty;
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
        /// Saved with the line. LoadPricingCalculation takes its units-in-cost value from the
        /// ProductItem it is given, not from this field.
        /// </summary>
        private decimal _numberOfUnitsInCost;
        public decimal NumberOfUnitsInCost
        {
            get
            {
                CanReadProperty("NumberOfUnitsInCost", true);
                return _numberOfUnitsInCost;
            }
            set
            {
                CanWriteProperty("NumberOfUnitsInCost", true);
                if (!_numberOfUnitsInCost.Equals(value))
                {
                    _numberOfUnitsInCost = value;
                    PropertyHasChanged("NumberOfUnitsInCost");
                }
            }
        }

        private int _licTypeId;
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

        private string _newUsedWG = string.Empty;
        public string NewUsedWG
        {
            get
            {
                CanReadProperty("NewUsedWG", true);
                return _newUsedWG;
            }
            set
            {
                CanWriteProperty("NewUsedWG", true);
                if (value == null) value = string.Empty;
                if (!_newUsedWG.Equals(value))
                {
                    _newUsedWG = value;
                    PropertyHasChanged("NewUsedWG");
                }
            }
        }

        private string _wgType = string.Empty;
        public string WGType
        {
            get
            {
                CanReadProperty("WGType", true);
                return _wgType;
            }
            set
            {
                CanWriteProperty("WGType", true);
                if (value == null) value = string.Empty;
                if (!_wgType.Equals(value))
                {
                    _wgType = value;
                    PropertyHasChanged("WGType");
                }
            }
        }

        private string _wgMake = string.Empty;
        public string WGMake
        {
            get
            {
                CanReadProperty("WGMake", true);
                return _wgMake;
            }
            set
            {
                CanWriteProperty("WGMake", true);
                if (value == null) value = string.Empty;
                if (!_wgMake.Equals(value))
                {
                    _wgMake = value;
                    PropertyHasChanged("WGMake");
                }
            }
        }

        private string _wgModel = string.Empty;
        public string WGModel
        {
            get
            {
                CanReadProperty("WGModel", true);
                return _wgModel;
            }
            set
            {
                CanWriteProperty("WGModel", true);
                if (value == null) value = string.Empty;
                if (!_wgModel.Equals(value))
                {
                    _wgModel = value;
                    PropertyHasChanged("WGModel");
                }
            }
        }

        private decimal _msrp;
        public decimal MSRP
        {
            get
            {
                CanReadProperty("MSRP", true);
                return _msrp;
            }
            set
            {
                CanWriteProperty("MSRP", true);
                if (!_msrp.Equals(value))
                {
                    _msrp = value;
                    PropertyHasChanged("MSRP");
                }
            }
        }

        private int _customerOrderPriority;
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

        private decimal _transferRequested;
        public decimal TransferRequested
        {
            get
            {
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
        public int TransferLocationId
        {
            get
            {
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

        /// <summary>
        /// Guid.Empty unless set. MakeNew resets it to Guid.Empty and TransferRequested to zero, so
        /// a renewed or copied line carries no transfer request from its source.
        /// </summary>
        private Guid _transferOverrideId = Guid.Empty;
        public Guid TransferOverrideId
        {
            get
            {
                CanReadProperty("TransferOverrideId", true);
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

        private int _transferProductDetailId;
        public int TransferProductDetailId
        {
            get
            {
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

        /// <summary>
        /// From here to gSurrogateKey the properties have no authorization check and raise no
        /// change. AddParameters does not send them, so setting them never makes the line dirty or
        /// reaches the database. Their setters store null as given, unlike the checked string
        /// setters.
        /// </summary>
        private string _quantitySoldStatus = "N/A";
        /// <summary>
        /// Starts as "N/A". LoadChild replaces it with the stored status, and CopyNew restores
        /// "N/A".
        /// </summary>
        public string QuantitySoldStatus
        {
            get { return _quantitySoldStatus; }
            set { _quantitySoldStatus = value; }
        }

        /// <summary>
        /// FetchObject fills this from the same Price column as _price, so the loaded price stays
        /// available after Price is edited. A line built new starts at zero.
        /// </summary>
        private decimal _originalPrice;
        public decimal OriginalPrice
        {
            get { return _originalPrice; }
            set { _originalPrice = value; }
        }

        /// <summary>
        /// The six level prices, from this one to Special3Price, are filled from outside this
        /// class. When all six are zero, SetPriceLevel returns without repricing.
        /// </summary>
        private decimal _costPrice;
        public decimal CostPrice
        {
            get { return _costPrice; }
            set { _costPrice = value; }
        }

        private decimal _listPrice;
        public decimal ListPrice
        {
            get { return _listPrice; }
            set { _listPrice = value; }
        }

        private decimal _tradePrice;
        public decimal TradePrice
        {
            get { return _tradePrice; }
            set { _tradePrice = value; }
        }

        private decimal _special1Price;
        public decimal Special1Price
        {
            get { return _special1Price; }
            set { _special1Price = value; }
        }

        private decimal _special2Price;
        public decimal Special2Price
        {
            get { return _special2Price; }
            set { _special2Price = value; }
        }

        private decimal _special3Price;
        public decimal Special3Price
        {
            get { return _special3Price; }
            set { _special3Price = value; }
        }

        private decimal _afs;
        public decimal AFS
        {
            get { return _afs; }
            set { _afs = value; }
        }

        private decimal _qoh;
        public decimal QOH
        {
            get { return _qoh; }
            set { _qoh = value; }
        }

        private decimal _qoo;
        public decimal QOO
        {
            get { return _qoo; }
            set { _qoo = value; }
        }

        private decimal _com;
        public decimal COM
        {
            get { return _com; }
            set { _com = value; }
        }

        private decimal _coo;
        public decimal COO
        {
            get { return _coo; }
            set { _coo = value; }
        }

        private string _bin = string.Empty;
        public string Bin
        {
            get { return _bin; }
            set { _bin = value; }
        }

        private decimal _itemWeight;
        public decimal ItemWeight
        {
            get { return _itemWeight; }
            set { _itemWeight = value; }
        }

        private string _skuNumber = string.Empty;
        public string SkuNumber
        {
            get { return _skuNumber; }
            set { _skuNumber = value; }
        }

        private string _upc = string.Empty;
        public string UPC
        {
            get { return _upc; }
            set { _upc = value; }
        }

        private string _manufactureName = string.Empty;
        public string ManufactureName
        {
            get { return _manufactureName; }
            set { _manufactureName = value; }
        }

        private string _unitOfMeasure = string.Empty;
        public string UnitOfMeasure
        {
            get { return _unitOfMeasure; }
            set { _unitOfMeasure = value; }
        }

        private string _pricingUnitOfMeasure = string.Empty;
        public string PricingUnitOfMeasure
        {
            get { return _pricingUnitOfMeasure; }
            set { _pricingUnitOfMeasure = value; }
        }

        private bool _isSerialized;
        public bool IsSerialized
        {
            get { return _isSerialized; }
            set { _isSerialized = value; }
        }

        private string _returnIndicator = string.Empty;
        public string ReturnIndicator
        {
            get { return _returnIndicator; }
            set { _returnIndicator = value; }
        }

        private string _shoppingCartKey = string.Empty;
        public string ShoppingCartKey
        {
            get { return _shoppingCartKey; }
            set { _shoppingCartKey = value; }
        }

        /// <summary>
        /// A new Guid for each constructed line and each CopyNew call. It is never read from or
        /// written to the database, so a fetched line gets a fresh key every time it is loaded.
        /// </summary>
        private Guid _gSurrogateKey = Guid.NewGuid();
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }

        /// <summary>
        /// Filled from a core or core group by SetCoreInfomation and saved with the line.
        /// </summary>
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

        private string _corePricebook = string.Empty;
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

        /// <summary>
        /// The name of what the line sells, as invoices print it: the line's description.
        /// </summary>
        public string PartDescription
        {
            get { return Description; }
        }

        /// <summary>
        /// The link that ties a line to its core and fee lines, under the name the API interface
        /// uses; the same value as <see cref="LinkID"/>.
        /// </summary>
        public Guid LinkId
        {
            // Goes through LinkID, so the authorization check and change tracking still apply when
            // set through this name.
            get { return LinkID; }
            set { LinkID = value; }
        }

        /// <summary>
        /// Read-only and set only by FetchObject. AddParameters writes the loaded value back, so a
        /// new line sends zero.
        /// </summary>
        private int _dropShipTaxStatusId;
        public int DropShipTaxStatusId
        {
            get
            {
                CanReadProperty("DropShipTaxStatusId", true);
                return _dropShipTaxStatusId;
            }
        }

        /// <summary>
        /// Quantity already ordered. FetchObject loads it and ItemOrdered reads it; CopyNew clears
        /// it, and it is not sent when the line is saved.
        /// </summary>
        private decimal _quantityOrdered;
        /// <summary>
        /// Insert stamps the current user's name and the time here, and Update does the same only
        /// when the line's own fields changed. Until then a fetched line carries the stored values.
        /// </summary>
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        // Out of stock state, see SetOOS.
        private bool _oosEvent;
        private decimal _oosQuantity;

        /// <summary>
        /// Discount is a fraction: 0.10 is ten percent off the price.
        /// </summary>
        private decimal DiscountPrice { get { return (decimal)SqlDecimal.Round(_price - (_price * _discount), 2); } }
        /// <summary>
        /// Rounds twice: first the discounted unit price to cents, then that price times the
        /// quantity. Example: price 19.99 and discount 0.15 give 19.99 − 2.9985 = 16.9915, rounded
        /// to 16.99; times a quantity of 4 that is 67.96. SqlDecimal supplies the Round, and the
        /// result converts back to decimal.
        /// </summary>
        public decimal SubTotal { get { return (decimal)SqlDecimal.Round(DiscountPrice * _quantity, 2); } }
        /// <summary>
        /// Rounds only for display. The unrounded _tax is what Total adds and what is saved.
        /// </summary>
        public decimal RoundTax { get { return (decimal)SqlDecimal.Round(_tax, 2); } }
        /// <summary>
        /// Adds the unrounded tax, then rounds. A SubTotal of 67.96 with a tax of 5.4368 gives
        /// 73.3968, which rounds to 73.40.
        /// </summary>
        public decimal Total { get { return (decimal)SqlDecimal.Round(SubTotal + _tax, 2); } }
        /// <summary>
        /// Uses the undiscounted cost times Quantity. A cost of 12.3456 with a quantity of 2 gives
        /// 24.6912, which rounds to 24.69.
        /// </summary>
        public decimal RoundTotalCost { get { return (decimal)SqlDecimal.Round(_cost * _quantity, 2); } }
        public decimal RoundTotalAvgCost { get { return (decimal)SqlDecimal.Round(_avgCost * _quantity, 2); } }

        /// <summary>
        /// The line's subtotal less its over-allowance, which is what a wholegood or trade-in line
        /// posts.
        /// </summary>
        public decimal OverAllowanceSubtotal { get { return SubTotal - _overAllowance; } }

        /// <summary>
        /// Back ordered and drop shipped quantities are priced together at the discounted price.
        /// </summary>
        public decimal BODSSubTotal { get { return (decimal)SqlDecimal.Round(DiscountPrice * (_backOrder + _dropShip), 2); } }
        public decimal BODSRoundTax { get { return (decimal)SqlDecimal.Round(_BODSTax, 2); } }
        /// <summary>
        /// Adds the unrounded BODSTax to BODSSubTotal before rounding. With a discounted unit price
        /// of 16.99, BackOrder 2 and DropShip 1, BODSSubTotal is 50.97; a BODSTax of 4.0776 then
        /// gives 55.0476, which rounds to 55.05.
        /// </summary>
        public decimal BODSTotal { get { return (decimal)SqlDecimal.Round(BODSSubTotal + _BODSTax, 2); } }

        /// <summary>
        /// A line that has been sold from or put on a purchase order can no longer be removed.
        /// </summary>
        public bool ReadOnly
        {
            // The sold quantity comes from LoadChild and the purchase order id from FetchObject.
            // CopyNew clears both, so a copy is removable again.
            get { return _quantitySold != 0 || _purchaseOrderId != 0; }
        }

        public bool Voidable
        {
            // Every line reports itself voidable, whatever its type or state.
            get { return true; }
        }

        public bool ItemOrdered
        {
            // True only after FetchObject loaded a non-zero ordered quantity. A line built new, or
            // copied with CopyNew, reports false.
            get { return _quantityOrdered != 0; }
        }

        public string BrokenRules
        {
            get
            {
                // Appends each broken rule's description followed by a newline, and returns an
                // empty string when no rule is broken. Only the line's own rules appear, not those
                // of its child collections, even though IsValid counts them.
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule rule in BrokenRulesCollection)
                    result.Append(rule.Description + Environment.NewLine);
                return result.ToString();
            }
        }

        /// <summary>
        /// The customer's parts discount applies to part lines only.
        /// </summary>
        public void SetCustomerDiscount(decimal discount)
        {
            // Any other line type ignores the call and keeps its discount. The setter raises a
            // change only when the value differs.
            if (_lineType == WholegoodPOSMaster.eLineType.eItem)
                Discount = discount;
        }

        /// <summary>
        /// Price levels 1 to 6 are cost, list, trade and special 1 to 3. Only part and core charge
        /// lines that carry level prices are repriced; other ids leave the price as it is.
        /// </summary>
        public void SetPriceLevel(int pricelevelid)
        {
            // Lines of any other type return with their price unchanged.
            if (_lineType != WholegoodPOSMaster.eLineType.eItem && _lineType != WholegoodPOSMaster.eLineType.eCoreCharge) return;
            // With no level price loaded all six are zero. Repricing would then set Price to zero,
            // so the method returns instead.
            if (_costPrice == 0 && _listPrice == 0 && _tradePrice == 0 && _special1Price == 0 && _special2Price == 0 && _special3Price == 0) return;
            // Example: pricelevelid 3 sets Price to the trade price, while 0 or 7 matches no case
            // and leaves Price alone. Going through the Price setter marks the line dirty only
            // when the price actually changes.
            switch (pricelevelid)
            {
                case 1: Price = _costPrice; break;
                case 2: Price = _listPrice; break;
                case 3: Price = _tradePrice; break;
                case 4: Price = _special1Price; break;
                case 5: Price = _special2Price; break;
                case 6: Price = _special3Price; break;
            }
        }

        /// <summary>
        /// A core return is a credit: the price is the core's price negated. The core is recorded
        /// on the line so that saving the document marks it returned.
        /// </summary>
        public void SetCoreInfomation(ProductCore corereturn)
        {
            // Item number and description come from the core, so the return line shows the core's
            // own identity.
            ItemNumber = corereturn.ItemNumber;
            Description = corereturn.Description;
            CorePartNumber = corereturn.PartNumber;
            CorePricebook = corereturn.Pricebook;
            ProductId = corereturn.ProductId;
            // A core priced 45.00 gives a line price of −45.00, so the return lowers SubTotal.
            // Cost is copied unnegated.
            Price = corereturn.Price * -1;
            Cost = corereturn.Cost;
            // AddNew appends the record to _coreTemps, which UpdateChildren saves after the line.
            // Each call adds another record, so calling twice for one core records it twice.
            ProductCoreTemp temp = _coreTemps.AddNew();
            temp.CoreId = corereturn.DatabaseId;
            // Copies the line's current link, so LinkID has to be set before this call for the
            // record to carry it.
            temp.LinkID = _linkId;
            temp.ProductId = corereturn.ProductId;
            temp.SystemGenerated = false;
        }

        /// <summary>
        /// A grouped core return: one core record per core of the group.
        /// </summary>
        public void SetCoreInfomation(CoreGrouping group)
        {
            ItemNumber = group.ItemNumber;
            Description = group.Description;
            CorePartNumber = group.PartNumber;
            CorePricebook = group.Pricebook;
            ProductId = group.ProductId;
            // Negated like a single core: a group priced 90.00 gives a line price of −90.00.
            Price = group.Price * -1;
            Cost = group.Cost;
            // Each element of CoreIDs is unboxed to int, so the list has to hold int values or the
            // cast throws InvalidCastException. An empty list still fills the line's fields but
            // adds no core record.
            foreach (object coreid in group.CoreIDs)
            {
                ProductCoreTemp temp = _coreTemps.AddNew();
                temp.CoreId = (int)coreid;
                temp.LinkID = _linkId;
                temp.ProductId = group.ProductId;
                temp.SystemGenerated = false;
            }
        }

        /// <summary>
        /// A fee line: the fee's name is the item number and its GL account the line's account.
        /// </summary>
        public void SetMiscInformation(FeesAndCharge misc)
        {
            // The fee's short description becomes the item number, which AddBusinessRules limits
            // to 255 characters.
            ItemNumber = misc.Description;
            // When the long description is empty, Description falls back to the short name.
            if (misc.LongDescription.Length > 0) Description = misc.LongDescription;
            else Description = misc.Description;
            AccountId = misc.GlAccountId;
            MultiStateTaxProfileID = misc.MultiStateTaxProfileID;
            SalesTaxCode = misc.SalesTaxCode;
            // Without CaptureCost the line keeps whatever cost it already had.
            if (misc.CaptureCost) Cost = misc.Cost;
        }

        /// <summary>
        /// Prepares the line to be saved as a new row of a document of the given type.
        /// </summary>
        public void MakeNew(WholegoodPOSMaster.eDocumentType documenttype)
        {
            // MarkNew flags the line as unsaved, so the parent's save calls Insert for it. A
            // fetched line renewed this way is written as a new row rather than updating its old
            // one.
            MarkNew();
            // A fresh negative id keeps the renewed line from sharing its key with the row it came
            // from.
            _posdocumentdetailId = System.Threading.Interlocked.Decrement(ref _lastId);
            DocumentType = documenttype;
            // Each note is renewed too, so the notes are saved as new rows under the new line.
            // Pricing rows, core records and worksheet items are not renewed here.
            foreach (GenericNote note in _notebook)
                note.MakeNew();
            TransferOverrideId = Guid.Empty;
            TransferRequested = 0;
        }

        /// <summary>
        /// Like MakeNew, and the copy is not yet sold, ordered or linked to a purchase order.
        /// </summary>
        public void CopyNew(WholegoodPOSMaster.eDocumentType documenttype)
        {
            // MakeNew runs first, so its property sets happen before the sold and ordered state is
            // cleared.
            MakeNew(documenttype);
            // Set through the field because PurchaseOrderId has no setter. Together with
            // QuantitySold = 0, this makes ReadOnly false for the copy.
            _purchaseOrderId = 0;
            _quantityOrdered = 0;
            QuantitySold = 0;
            // New keys keep the copy from sharing its sold-quantity id and surrogate key with the
            // source line.
            QuantitySoldId = Guid.NewGuid();
            _quantitySoldStatus = "N/A";
            _gSurrogateKey = Guid.NewGuid();
        }

        /// <summary>
        /// Marks the current quantity as already reported out of stock.
        /// </summary>
        public void SetOOS()
        {
            // Both fields are set only here, and the quantity recorded is the one held at the time
            // of the call.
            _oosEvent = true;
            _oosQuantity = _quantity;
        }

        #endregion

        #region Sales Tax

        /// <summary>
        /// This and the other parent-id properties below all return _posdocumentdetailId. It stays
        /// negative until Insert reads back the database id.
        /// </summary>
        public int TaxLineItemId { get { return _posdocumentdetailId; } }
        public decimal SalesTaxSubtotal { get { return SubTotal; } }
        /// <summary>
        /// Unlike SalesTaxSubtotal, this is the undiscounted, unrounded price times quantity: 19.99
        /// × 4 = 79.96.
        /// </summary>
        public decimal Amount { get { return _price * _quantity; } }
        public decimal BODSSalesTaxSubtotal { get { return BODSSubTotal; } }
        /// <summary>
        /// Back ordered plus drop shipped quantity: the quantity that BODSSalesTaxSubtotal is
        /// priced over.
        /// </summary>
        public decimal BODSQuantity { get { return _backOrder + _dropShip; } }

        /// <summary>
        /// Core charges are taxed as core charges; every other line as an item.
        /// </summary>
        public GenericSalesTaxCalculator.eLineType TaxItemType
        {
            get
            {
                if (_lineType == WholegoodPOSMaster.eLineType.eCoreCharge) return GenericSalesTaxCalculator.eLineType.eCoreCharge;
                return GenericSalesTaxCalculator.eLineType.eItem;
            }
        }

        #endregion

        #region Pricing

        /// <summary>
        /// Pricing rows of the line. LoadPricingCalculation rebuilds them and LowPrice selects one.
        /// </summary>
        private PricingCalculations _pricing = PricingCalculations.NewPricingCalculations();
        public PricingCalculations Pricing { get { return _pricing; } }

        public int PricingCalculationParentID { get { return _posdocumentdetailId; } }
        public PricingCalculation.ePricingCalculationParentType PricingCalculationParentType
        {
            get { return PricingCalculation.ePricingCalculationParentType.WGPOS; }
        }

        /// <summary>
        /// Returns the lowest non-zero final price of the pricing rows and marks that row selected.
        /// </summary>
        public decimal LowPrice()
        {
            // Zero doubles as "nothing chosen yet", so the first row always replaces it. The
            // comparison is strict, so among equal lowest prices the first row stays chosen.
            // Example: rows priced 12.50, 10.00 and 11.00 select 10.00. With no rows the method
            // returns 0.
            decimal lowprice = 0;
            int pricingid = 0;
            foreach (PricingCalculation pc in _pricing)
            {
                if (lowprice > pc.FinalPrice || lowprice == 0)
                {
                    lowprice = pc.FinalPrice;
                    pricingid = pc.PricingcalculationId;
                }
            }
            // A second pass is needed because the lowest row is known only after the first pass
            // ends. It sets IsSelected on every row, clearing any earlier selection.
            foreach (PricingCalculation pc in _pricing)
            {
                pc.IsSelected = (pc.PricingcalculationId == pricingid);
            }
            return lowprice;
        }

        /// <summary>
        /// Rebuilds the pricing rows: one default row at the given price level and the item's
        /// pricing source.
        /// </summary>
        public void LoadPricingCalculation(ProductItem item, decimal discount, int pricelevel, int locationid,
            DateTime documentdate, int customerid, PricingCalculation.ePricingCalculationPriceType linetype, SourcePriceLookup spl, PriceLevelTypes plt)
        {
            // Rows are copied out before removal because removing from a collection while
            // enumerating it throws InvalidOperationException.
            ArrayList old = new ArrayList();
            foreach (PricingCalculation pc in _pricing) old.Add(pc);
            foreach (PricingCalculation pc in old) _pricing.Remove(pc);

            // AddNew appends the single default row that replaces all earlier rows.
            PricingCalculation t = _pricing.AddNew();
            t.Description = "Default";
            t.DiscountOverride = discount;
            t.FixedOverride = 0;
            t.IsDefault = true;
            t.PriceLevelOverrideID = pricelevel;
            // Finds the level's description by id. If no level matches, PriceLevelOverride keeps
            // the value AddNew gave it.
            foreach (PriceLevelType plp in plt)
            {
                if (plp.Id == pricelevel)
                {
                    t.PriceLevelOverride = plp.Description;
                    break;
                }
            }
            t.PricingSourceOverrideID = item.PricingSource;
            // Only a matching pricing source initializes the row's item pricing. With no match,
            // the final price is computed without it.
            foreach (SourcePriceItem spi in spl)
            {
                if (spi.DatabaseID == item.PricingSource)
                {
                    t.PricingSourceOverride = spi.LookupDescription;
                    t.InitializeItemPricing(item, plt, spi, item.NumOfUnitsInCost);
                    break;
                }
            }
            // Computed last, once the overrides and item pricing are in place, for the line type
            // passed in.
            t.FinalPrice = t.CalculateFinalPrice(linetype);
        }

        #endregion

        #region Notebook, Cores and Worksheet

        /// <summary>
        /// The note, core and worksheet collections start empty. Fetched rows are appended by the
        /// Load*Child methods and saved by UpdateChildren.
        /// </summary>
        private GenericNotebook _notebook = GenericNotebook.NewGenericNotebook();
        public GenericNotebook Notebook { get { return _notebook; } }
        public int NotebookParentId { get { return _posdocumentdetailId; } }

        /// <summary>
        /// Holds the core records added by SetCoreInfomation or read by LoadCoreChild. They are
        /// saved with the line's id and the eWGPOS parent type.
        /// </summary>
        private ProductCoreTemps _coreTemps = ProductCoreTemps.NewProductCoreTemps();
        public int CoreContainerParentId { get { return _posdocumentdetailId; } }
        public ProductCoreTemp.eDocumentType CoreContainerParentType { get { return ProductCoreTemp.eDocumentType.eWGPOS; } }

        private WGWorksheetItems _worksheetItems = WGWorksheetItems.NewWGWorksheetItems();
        public WGWorksheetItems WGWorksheetItems { get { return _worksheetItems; } }
        public int WGWorksheetParentId { get { return _posdocumentdetailId; } }

        #endregion

        #region Object State

        /// <summary>
        /// A line whose own fields are valid still counts as invalid when any note, pricing row,
        /// core record or worksheet item is invalid.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && _notebook.IsValid && _pricing.IsValid && _coreTemps.IsValid && _worksheetItems.IsValid; }
        }

        /// <summary>
        /// A change in any child collection makes the line dirty, so Insert and Update go on to
        /// save the children even when the line's own fields are unchanged.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || _notebook.IsDirty || _pricing.IsDirty || _coreTemps.IsDirty || _worksheetItems.IsDirty; }
        }

        protected override object GetIdValue()
        {
            // CSLA uses this id for equality, so lines compare by detail id. Unsaved lines differ
            // from one another because each gets its own negative id.
            return _posdocumentdetailId;
        }

        #endregion

        #region Validation and Authorization Rules

        protected override void AddBusinessRules()
        {
            // The constructors check both rules, and each is checked again when the matching
            // setter calls PropertyHasChanged. A longer value breaks the rule, IsValid turns
            // false, and BrokenRules lists it.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemNumber", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        // One counter for all new lines, so unsaved lines get distinct negative ids.
        private static int _lastId = 0;

        /// <summary>
        /// Used for an empty new line; only this factory enables adding and editing notes. A line
        /// read through GetWholegoodPOSDocumentDetail does not set these flags here.
        /// </summary>
        internal static WholegoodPOSDocumentDetail NewWholegoodPOSDocumentDetail()
        {
            WholegoodPOSDocumentDetail detail = new WholegoodPOSDocumentDetail();
            detail._notebook.AllowNew = true;
            detail._notebook.AllowEdit = true;
            return detail;
        }

        internal static WholegoodPOSDocumentDetail GetWholegoodPOSDocumentDetail(SafeDataReader dr)
        {
            // Wraps the reader's current row, so the reader has to be positioned on a row with
            // Read before this call.
            return new WholegoodPOSDocumentDetail(dr);
        }

        private WholegoodPOSDocumentDetail()
        {
            // MarkAsChild makes the line save through its parent rather than on its own.
            MarkAsChild();
            // Interlocked.Decrement keeps the shared counter consistent across threads: the first
            // new line gets −1, the next −2, and so on.
            _posdocumentdetailId = System.Threading.Interlocked.Decrement(ref _lastId);
            // Runs the length rules once, so a new line starts with its broken-rule state known.
            ValidationRules.CheckRules();
        }

        private WholegoodPOSDocumentDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        #region Fetch

        private void Fetch(SafeDataReader dr)
        {
            // FetchObject writes the fields directly, bypassing the setters, so loading raises no
            // change. MarkOld then clears the new and dirty flags, and only after that are the
            // rules checked.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns database nulls into empty strings, zero, false or empty values,
            // so a null column gets a default instead of throwing. Each named column still has to
            // exist in the result set.
            _posdocumentdetailId = dr.GetInt32("POSDocumentDetail_ID");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _posdocumentId = dr.GetInt32("POSDocument_ID");
            // Both enums are cast from stored integers without a range check, so an unknown number
            // becomes an unnamed value of the enum.
            _documentType = (WholegoodPOSMaster.eDocumentType)dr.GetInt32("DocumentType");
            _lineType = (WholegoodPOSMaster.eLineType)dr.GetInt32("LineType_ID");
            _locationId = dr.GetInt32("Location_ID");
            _itemId = dr.GetInt32("Item_ID");
            _productId = dr.GetInt32("Product_ID");
            _purchaseOrderId = dr.GetInt32("PurchaseOrder_ID");
            _itemNumber = dr.GetString("ItemNumber");
            _description = dr.GetString("Description");
            _partNumber = dr.GetString("PartNumber");
            _oemVendor = dr.GetString("OEMVendor");
            _oemDivision = dr.GetString("OEMDivision");
            _priceBook = dr.GetString("PriceBook");
            _serialNumber = dr.GetString("SerialNumber");
            _corePartNumber = dr.GetString("CorePartNumber");
            _corePricebook = dr.GetString("CorePricebook");
            _quantity = dr.GetDecimal("Quantity");
            _quantitySoldId = dr.GetGuid("QuantitySold_ID");
            _convertedDropship = dr.GetBoolean("ConvertedDropship");
            _price = dr.GetDecimal("Price");
            _originalPrice = dr.GetDecimal("Price");
            _storedListPrice = dr.GetDecimal("StoredListPrice");
            _cost = dr.GetDecimal("Cost");
            _avgCost = dr.GetDecimal("AvgCost");
            _discount = dr.GetDecimal("Discount");
            _overAllowance = dr.GetDecimal("OverAllowance");
            _tax = dr.GetDecimal("Tax");
            _BODSTax = dr.GetDecimal("BODSTax");
            _taxGroupId = dr.GetInt32("TaxGroup_ID");
            _taxStatusId = dr.GetInt32("TaxStatus_ID");
            _dropShipTaxGroupId = dr.GetInt32("DropShipTaxGroup_ID");
            _forceSalesTax = dr.GetBoolean("ForceSalesTax");
            _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
            _salesTaxCode = dr.GetString("SalesTaxCode");
            _backOrder = dr.GetDecimal("BackOrder");
            _dropShip = dr.GetDecimal("DropShip");
            _isDropShip = dr.GetBoolean("IsDropShip");
            _backOrderContact = dr.GetString("BackOrderContact");
            _backOrderPhone = dr.GetString("BackOrderPhone");
            _backOrderMemo = dr.GetString("BackOrderMemo");
            _dropShipVia = dr.GetInt32("DropShipVia_ID");
            _dropShipName = dr.GetString("DropShipName");
            _dropShipAddress1 = dr.GetString("DropShipAddress1");
            _dropShipAddress2 = dr.GetString("DropShipAddress2");
            _dropShipCity = dr.GetString("DropShipCity");
            _dropShipState = dr.GetString("DropShipState");
            _dropShipZip = dr.GetString("DropShipZip");
            _accountId = dr.GetInt32("Account_ID");
            _revenueAccountId = dr.GetInt32("RevenueAccount_ID");
            _cogsAccountId = dr.GetInt32("CogsAccount_ID");
            _linkId = dr.GetGuid("Link_ID");
            _coreDays = dr.GetInt32("CoreDays");
            _sourceDocumentNumber = dr.GetInt32("SourceDocumentNumber");
            _supplierId = dr.GetInt32("Supplier_ID");
            _supplierReference = dr.GetString("SupplierReference");
            _ignoreSalesHistory = dr.GetBoolean("IgnoreSalesHistory");
            _productCode = dr.GetString("ProductCode");
            _vendorDirectCode = dr.GetString("VendorDirectCode");
            _partSource = dr.GetString("PartSource");
            _numberOfUnitsInCost = dr.GetDecimal("NumberOfUnitsInCost");
            _licTypeId = dr.GetInt32("LicTypeId");
            _newUsedWG = dr.GetString("NewUsedWG");
            _wgType = dr.GetString("WGType");
            _wgMake = dr.GetString("WGMake");
            _wgModel = dr.GetString("WGModel");
            _msrp = dr.GetDecimal("MSRP");
            _customerOrderPriority = dr.GetInt32("CustomerOrderPriorityID");
            _transferRequested = dr.GetDecimal("TransferRequested");
            _transferLocationId = dr.GetInt32("TransferLocation_ID");
            _transferOverrideId = dr.GetGuid("TransferOverride_ID");
            _transferProductDetailId = dr.GetInt32("TransferProductDetail_ID");
            _quantityOrdered = dr.GetDecimal("QuantityOrdered");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _dropShipTaxStatusId = dr.GetInt32("DropShipTaxStatus_ID");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        /// <summary>
        /// The line's sold quantity and its status, from the document's second result set.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            // The parent calls this after the line itself has been read. It bypasses the setter,
            // so loading a sold quantity does not make the line dirty.
            _quantitySold = dr.GetDecimal("QuantitySold");
            _quantitySoldStatus = dr.GetString("QuantitySoldStatus");
        }

        internal void LoadNoteChild(SafeDataReader dr)
        {
            // Appends one note built from the reader's current row; it is called once per note
            // row.
            _notebook.Add(GenericNote.GetGenericNote(dr));
        }

        internal void LoadPricingChild(SafeDataReader dr)
        {
            // Appends one pricing row; LowPrice and LoadPricingCalculation later work over the
            // rows loaded this way.
            _pricing.Add(PricingCalculation.GetPricingCalculation(dr));
        }

        internal void LoadCoreChild(SafeDataReader dr)
        {
            // Appends one core record read from the current row, alongside any added later by
            // SetCoreInfomation.
            _coreTemps.Add(ProductCoreTemp.GetProductCoreTemp(dr));
        }

        internal void LoadWorksheetChild(SafeDataReader dr)
        {
            // Appends one worksheet item read from the current row.
            _worksheetItems.Add(WGWorksheetItem.GetWGWorksheetItem(dr));
        }

        #endregion

        #region Insert

        internal void Insert(SqlTransaction tr, WholegoodPOSDocument parent)
        {
            // A line with no changes of its own and none in its children is skipped entirely.
            if (!IsDirty) return;

            // The parent's id is read at this point, so the parent's own row has to be written
            // first for the line to reference it.
            _posdocumentId = parent.PosdocumentId;
            // ApplicationContext.User is CSLA's current principal, and its name is saved as the
            // last modifier.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the stored procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddWholegoodPOSDocumentDetail";
                cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
                AddParameters(cm);
                // Declared as an output parameter so the procedure can return the new row's id.
                cm.Parameters.AddWithValue("@NewPOSDocumentDetail_ID", _posdocumentdetailId);
                cm.Parameters["@NewPOSDocumentDetail_ID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The temporary negative id is replaced here, before UpdateChildren runs, so the
                // children are saved under the line's database id.
                _posdocumentdetailId = (int)cm.Parameters["@NewPOSDocumentDetail_ID"].Value;
            }
            // MarkOld clears the line's own new and dirty flags, so the next save updates the row
            // instead of inserting it again.
            MarkOld();
            UpdateChildren(tr);
        }

        #endregion

        #region Update

        internal void Update(SqlTransaction tr, WholegoodPOSDocument parent)
        {
            if (!IsDirty) return;

            // Only the line's own fields decide whether its row is written. A change confined to
            // children skips the stored procedure and the modification stamp.
            if (base.IsDirty)
            {
                _lastModifiedBy = ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateWholegoodPOSDocumentDetail";
                    cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentdetailId);
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
                MarkOld();
            }
            // Children are saved whether or not the line's own row was written.
            UpdateChildren(tr);
        }

        /// <summary>
        /// Shared by Insert and Update, so both procedures receive the same set of fields; each
        /// caller adds its own id parameter. The sold and ordered quantities and the purchase order
        /// id are not sent. A new saved field has to be added here, in FetchObject and in both
        /// stored procedures.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            // DBValue passes an empty SmartDate to the database as null.
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentType", (int)_documentType);
            cm.Parameters.AddWithValue("@LineType_ID", (int)_lineType);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Item_ID", _itemId);
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@OEMVendor", _oemVendor);
            cm.Parameters.AddWithValue("@OEMDivision", _oemDivision);
            cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            cm.Parameters.AddWithValue("@CorePartNumber", _corePartNumber);
            cm.Parameters.AddWithValue("@CorePricebook", _corePricebook);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            cm.Parameters.AddWithValue("@QuantitySold_ID", _quantitySoldId);
            cm.Parameters.AddWithValue("@ConvertedDropship", _convertedDropship);
            cm.Parameters.AddWithValue("@Price", _price);
            cm.Parameters.AddWithValue("@StoredListPrice", _storedListPrice);
            cm.Parameters.AddWithValue("@Cost", _cost);
            cm.Parameters.AddWithValue("@AvgCost", _avgCost);
            cm.Parameters.AddWithValue("@Discount", _discount);
            cm.Parameters.AddWithValue("@OverAllowance", _overAllowance);
            cm.Parameters.AddWithValue("@Tax", _tax);
            cm.Parameters.AddWithValue("@BODSTax", _BODSTax);
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxGroupId);
            cm.Parameters.AddWithValue("@TaxStatus_ID", _taxStatusId);
            cm.Parameters.AddWithValue("@DropShipTaxGroup_ID", _dropShipTaxGroupId);
            cm.Parameters.AddWithValue("@ForceSalesTax", _forceSalesTax);
            cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
            cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);
            cm.Parameters.AddWithValue("@BackOrder", _backOrder);
            cm.Parameters.AddWithValue("@DropShip", _dropShip);
            cm.Parameters.AddWithValue("@IsDropShip", _isDropShip);
            cm.Parameters.AddWithValue("@BackOrderContact", _backOrderContact);
            cm.Parameters.AddWithValue("@BackOrderPhone", _backOrderPhone);
            cm.Parameters.AddWithValue("@BackOrderMemo", _backOrderMemo);
            cm.Parameters.AddWithValue("@DropShipVia_ID", _dropShipVia);
            cm.Parameters.AddWithValue("@DropShipName", _dropShipName);
            cm.Parameters.AddWithValue("@DropShipAddress1", _dropShipAddress1);
            cm.Parameters.AddWithValue("@DropShipAddress2", _dropShipAddress2);
            cm.Parameters.AddWithValue("@DropShipCity", _dropShipCity);
            cm.Parameters.AddWithValue("@DropShipState", _dropShipState);
            cm.Parameters.AddWithValue("@DropShipZip", _dropShipZip);
            cm.Parameters.AddWithValue("@Account_ID", _accountId);
            cm.Parameters.AddWithValue("@RevenueAccount_ID", _revenueAccountId);
            cm.Parameters.AddWithValue("@CogsAccount_ID", _cogsAccountId);
            cm.Parameters.AddWithValue("@Link_ID", _linkId);
            cm.Parameters.AddWithValue("@CoreDays", _coreDays);
            cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber);
            cm.Parameters.AddWithValue("@Supplier_ID", _supplierId);
            cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            cm.Parameters.AddWithValue("@IgnoreSalesHistory", _ignoreSalesHistory);
            cm.Parameters.AddWithValue("@ProductCode", _productCode);
            cm.Parameters.AddWithValue("@VendorDirectCode", _vendorDirectCode);
            cm.Parameters.AddWithValue("@PartSource", _partSource);
            cm.Parameters.AddWithValue("@NumberOfUnitsInCost", _numberOfUnitsInCost);
            cm.Parameters.AddWithValue("@LicTypeId", _licTypeId);
            cm.Parameters.AddWithValue("@NewUsedWG", _newUsedWG);
            cm.Parameters.AddWithValue("@WGType", _wgType);
            cm.Parameters.AddWithValue("@WGMake", _wgMake);
            cm.Parameters.AddWithValue("@WGModel", _wgModel);
            cm.Parameters.AddWithValue("@MSRP", _msrp);
            cm.Parameters.AddWithValue("@CustomerOrderPriorityID", _customerOrderPriority);
            cm.Parameters.AddWithValue("@TransferRequested", _transferRequested);
            cm.Parameters.AddWithValue("@TransferLocation_ID", _transferLocationId);
            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
            cm.Parameters.AddWithValue("@TransferProductDetail_ID", _transferProductDetailId);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@DropShipTaxStatus_ID", _dropShipTaxStatusId);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// Notes, pricing rows, core records and worksheet items are saved after the line, once its
        /// id is known.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            // Every note gets this line's parent type before saving, including notes loaded from
            // the database.
            foreach (GenericNote note in _notebook)
                note.ParentType = NoteParentType;
            // Each collection receives the same transaction and this line, whose parent-id
            // properties now return the saved id.
            _notebook.Update(tr, this);
            _pricing.Update(tr, this);
            _coreTemps.Update(tr, this);
            _worksheetItems.Update(tr, this);
        }

        // The notes' parent type for wholegood POS document lines.
        private const int NoteParentType = 3;

        #endregion

        #region DeleteSelf

        internal void DeleteSelf(SqlTransaction tr)
        {
            // In CSLA, marking a child deleted also marks it dirty, so a line the parent removed
            // passes this check.
            if (!IsDirty) return;
            // A line that was never inserted has no row to delete.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteWholegoodPOSDocumentDetail";
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentdetailId);
                cm.ExecuteNonQuery();
            }
            // Once the row is gone the line is flagged new again, so saving it later would insert
            // a fresh row.
            MarkNew();
        }

        #endregion

        #endregion
    }
}
