/*
 * Holds one order line as a CSLA child business object. It combines a few editable, saved values
 * (order and location ids, suggested and order quantities, line type, linked ids and drop-ship
 * details) with a large set of read-only product, cost, inventory, sales-history and document
 * values. Items are built either by the NewSSOrderItem overloads, which copy values from a
 * ProductItem, or by GetSSOrderItem, which fills every field from one SafeDataReader row and marks
 * the item old. Code elsewhere in the assembly saves each item inside a SqlTransaction through
 * Insert, Update or DeleteSelf, which call the AddSSOrderItem, UpdateSSOrderItem and
 * DeleteSSOrderItem stored procedures. Pricing, replacement links, inventory locations and a year
 * of sales history load on first read and are then cached. Unsaved items carry negative ids from a
 * shared counter until Insert stores the id the database returns.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Serializable lets CSLA copy the object for n-level undo and data-portal moves. The
	/// [NotUndoable] caches further down are left out of undo snapshots.
	/// </summary>
	[Serializable()]
	public class SSOrderItem : BusinessBase<SSOrderItem>
	{
        #region Business Properties
        /// <summary>
        /// Shared by every instance and decremented atomically in the private constructor, so
        /// unsaved items get distinct negative ids: the first gets -1, the next -2, and so on.
        /// Static fields are not serialized, so the count runs per process.
        /// </summary>
        private static int _lastId;
        private int _ssorderitemId;
        private int _ssorderId;
        private int _locationId;
        private int _overrideLocationId;
        private int _productdetailId;
        private int _posdocumentDetailId;
        /// <summary>
        /// Both quantities are saved. The product-based factory sets both to its quantity argument.
        /// The creator-based factory sets the order quantity to 1 and the suggested quantity to 0.
        /// </summary>
        private decimal _suggestedQuantity;
        private decimal _orderQuantity;
        /// <summary>
        /// Starts as SSO_Type.NA (0). Both NewSSOrderItem overloads switch it to Stock, and a
        /// fetched row supplies it from the Type column.
        /// </summary>
        private SSO_Type _type;
        private int _documentType;
        /// <summary>
        /// Guid.Empty means "no link here". AddInsertParameters and AddUpdateParameters send DBNull
        /// for it, and SafeDataReader turns a NULL back into Guid.Empty on fetch, so the value
        /// survives a save and reload.
        /// </summary>
        private Guid _tobeorderedId = Guid.Empty;
        private Guid _customerorderId = Guid.Empty;

        /// <summary>
        /// Filled from the CustomerOrderPriority column. The setter writes the field directly,
        /// skipping CanWriteProperty and PropertyHasChanged, so a change here neither marks the
        /// item dirty nor re-runs validation.
        /// </summary>
        private string _customerOrderPriority = string.Empty;
        public string CustomerOrderPriority
        {
            get
            {
                return _customerOrderPriority;
            }
            set
            {
                _customerOrderPriority = value;
            }
        }

        /// <summary>
        /// Cache behind the Prices property. It stays null until Prices is first read and is then
        /// built once from _pricetypes, _pricesources and _numofunits.
        /// </summary>
        private ProductPricingValues _prices;
        /// <summary>
        /// Internal so code in the assembly can supply the price-level and price-source lookups
        /// that Prices needs. Of the factories shown, only the product-based NewSSOrderItem
        /// overload assigns both fields, copying them from the parent SSOrderItems.
        /// </summary>
        internal PriceLevelTypes _pricetypes;
        internal SourcePriceLookup _pricesources;
        private Guid _quantityCommittedId = Guid.NewGuid();
        public Guid QuantityCommittedId
        {
            get
            {
                return _quantityCommittedId;
            }
            set
            {
                _quantityCommittedId = value;
            }
        }

        /// <summary>
        /// Each instance starts with its own random Guid. The data-access methods here never read
        /// or write it, so a fetched item gets a fresh value on every load.
        /// </summary>
        private Guid _gSurrogateKey = Guid.NewGuid();
        public Guid gSurrogateKey
        {
            get
            {
                return _gSurrogateKey;
            }
            set
            {
                _gSurrogateKey = value;
            }
        }

        private string _associationString = string.Empty;
        private string _category = string.Empty;
        private string _group = string.Empty;
        private string _class = string.Empty;
        private decimal _costPCore;
        private decimal _costTotal;
        private decimal _costSCore;
        private decimal _listPCore;
        private decimal _listTotal;
        private decimal _listSCore;
        private decimal _tradePCore;
        private decimal _tradeTotal;
        private decimal _tradeSCore;
        private decimal _special1PCore;
        private decimal _special1Total;
        private decimal _special1SCore;
        private decimal _special2PCore;
        private decimal _special2Total;
        private decimal _special2SCore;
        private decimal _special3PCore;
        private decimal _special3Total;
        private decimal _special3SCore;
        private decimal _mfgCore;
        private decimal _mfgCost;
        private decimal _mfgList;
        private decimal _mfgTrade;
        private decimal _mfgSpecial1;
        private decimal _mfgSpecial2;
        private decimal _mfgSpecial3;
        /// <summary>
        /// These six values are read-only and are set only in FetchObject, inside a try block. When
        /// the reader lacks the columns they stay at zero, and items built by the factories always
        /// hold zero.
        /// </summary>
        private decimal _BSL_Qty;
        private decimal _BSL_Override_Qty;
        private decimal _BSL_Days;
        private decimal _BRP_Qty;
        private decimal _BRP_Override_Qty;
        private decimal _BRP_Days;

        public decimal BSL_Qty
        {
            get
            {
                return _BSL_Qty;
            }
        }

        public decimal BSL_Override_Qty
        {
            get
            {
                return _BSL_Override_Qty;
            }
        }

        public decimal BSL_Days
        {
            get
            {
                return _BSL_Days;
            }
        }

        public decimal BRP_Qty
        {
            get
            {
                return _BRP_Qty;
            }
        }

        public decimal BRP_Override_Qty
        {
            get
            {
                return _BRP_Override_Qty;
            }
        }

        public decimal BRP_Days
        {
            get
            {
                return _BRP_Days;
            }
        }

        /// <summary>
        /// Builds the pricing object on first read and caches it. It passes this item and
        /// _pricetypes to ProductPricingValues, copies _numofunits into the units-in-cost setting,
        /// and resolves the pricing source through _pricesources using PricingSource. The cache is
        /// never cleared, so later changes to _numofunits or the pricing source do not reach an
        /// existing pricing object.
        /// </summary>
        public ProductPricingValues Prices
        {
            get
            {
                if (_prices == null)
                {
                    _prices = ProductPricingValues.GetProductPricingValues(this, _pricetypes);
                    _prices.NumOfPricingUnitsIncludedInCost = _numofunits;
                    _prices.PricingSource = _pricesources.GetSourcePrice(this.PricingSource);
                }

                return _prices;
            }
        }

        public string AssociationString
        {
            get
            {
                return _associationString;
            }
        }

        public string Category
        {
            get
            {
                return _category;
            }
        }

        public string Group
        {
            get
            {
                return _group;
            }
        }

        public string Class
        {
            get
            {
                return _class;
            }
        }

        /// <summary>
        /// Total cost minus the primary core portion. For example, a cost total of 120.00 with a
        /// primary core of 20.00 gives 100.00.
        /// </summary>
        public decimal CostWOCore
        {
            get
            {
                return _costTotal - _costPCore;
            }
        }

        public decimal CostPCore
        {
            get
            {
                return _costPCore;
            }
        }

        public decimal CostTotal
        {
            get
            {
                return _costTotal;
            }
        }

        public decimal CostSCore
        {
            get
            {
                return _costSCore;
            }
        }

        public decimal ListPCore
        {
            get
            {
                return _listPCore;
            }
        }

        public decimal ListTotal
        {
            get
            {
                return _listTotal;
            }
        }

        public decimal ListSCore
        {
            get
            {
                return _listSCore;
            }
        }

        public decimal TradePCore
        {
            get
            {
                return _tradePCore;
            }
        }

        public decimal TradeTotal
        {
            get
            {
                return _tradeTotal;
            }
        }

        public decimal TradeSCore
        {
            get
            {
                return _tradeSCore;
            }
        }

        public decimal Special1PCore
        {
            get
            {
                return _special1PCore;
            }
        }

        public decimal Special1Total
        {
            get
            {
                return _special1Total;
            }
        }

        public decimal Special1SCore
        {
            get
            {
                return _special1SCore;
            }
        }

        public decimal Special2PCore
        {
            get
            {
                return _special2PCore;
            }
        }

        public decimal Special2Total
        {
            get
            {
                return _special2Total;
            }
        }

        public decimal Special2SCore
        {
            get
            {
                return _special2SCore;
            }
        }

        public decimal Special3PCore
        {
            get
            {
                return _special3PCore;
            }
        }

        public decimal Special3Total
        {
            get
            {
                return _special3Total;
            }
        }

        public decimal Special3SCore
        {
            get
            {
                return _special3SCore;
            }
        }

        public decimal MfgCore
        {
            get
            {
                return _mfgCore;
            }
        }

        public decimal MfgCost
        {
            get
            {
                return _mfgCost;
            }
        }

        public decimal MfgList
        {
            get
            {
                return _mfgList;
            }
        }

        public decimal MfgTrade
        {
            get
            {
                return _mfgTrade;
            }
        }

        public decimal MfgSpecial1
        {
            get
            {
                return _mfgSpecial1;
            }
        }

        public decimal MfgSpecial2
        {
            get
            {
                return _mfgSpecial2;
            }
        }

        public decimal MfgSpecial3
        {
            get
            {
                return _mfgSpecial3;
            }
        }

        /// <summary>
        /// Manufacturer list price extended by the suggested quantity, computed on each read. For
        /// example, 5.00 × 3 gives 15.00. A new item from the creator-based factory has no mfg
        /// values, so this returns 0.
        /// </summary>
        public decimal ExtSugMfgList
        {
            get
            {
                return _mfgList * _suggestedQuantity;
            }
        }

        /// <summary>
        /// Same extension as ExtSugMfgList, but by the order quantity. For example, 5.00 × 4 gives
        /// 20.00.
        /// </summary>
        public decimal ExtOrdMfgList
        {
            get
            {
                return _mfgList * _orderQuantity;
            }
        }

        private Guid _transferOverrideId = Guid.Empty;
        /// <summary>
        /// Uses the CSLA setter pattern that the editable properties below share.
        /// CanWriteProperty(name, true) throws when authorization denies the write. The equality
        /// check keeps the item clean when the same value is assigned again. PropertyHasChanged
        /// marks the item dirty, re-checks rules for that property and raises change notification.
        /// </summary>
        public Guid TransferOverrideId
        {
            get
            {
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

        /// <summary>
        /// Backed by _last13to24monthquantity and _last25to36monthquantity, declared further down.
        /// Only FetchObject sets them, so they are zero on factory-built items.
        /// </summary>
        public decimal Last13to24MonthQuantity
        {
            get
            {
                return _last13to24monthquantity;
            }
        }

        public decimal Last25to36MonthQuantity
        {
            get
            {
                return _last25to36monthquantity;
            }
        }

        private string _customerOrderPriorityCode = string.Empty;
        public string CustomerOrderPriorityCode
        {
            get
            {
                return _customerOrderPriorityCode;
            }
        }

        private string _customerOrderPriorityDescription = string.Empty;
        public string CustomerOrderPriorityDescription
        {
            get
            {
                return _customerOrderPriorityDescription;
            }
        }

        public int PricebookId
        {
            get
            {
                return _pricebookId;
            }
        }

        private int _pricebookId;

        /// <summary>
        /// The setter assigns the field directly, so a change does not mark the item dirty.
        /// FetchObject reads the value from OverrideProductDetail_ID, and neither save parameter
        /// list sends it.
        /// </summary>
        public int OverrideProductDetail_ID
        {
            get
            {
                return _overrideProductDetail_ID;
            }
            set
            {
                _overrideProductDetail_ID = value;
            }
        }

        private int _overrideProductDetail_ID;

        /// <summary>
        /// Has no initializer, so it is null until FetchObject sets it. Items made by the factories
        /// therefore return null from Salesman, not an empty string.
        /// </summary>
        private string _salesman;
        public string Salesman
        {
            get
            {
                return _salesman;
            }
        }

        private string _returnIndicator = string.Empty;
        public string ReturnIndicator
        {
            get
            {
                return _returnIndicator;
            }
        }

        private string _mfgItemCode = string.Empty;
        public string MfgItemCode
        {
            get
            {
                return _mfgItemCode;
            }
        }

        private string _mfgProductCode = string.Empty;
        public string MfgProductCode
        {
            get
            {
                return _mfgProductCode;
            }
        }

        private string _mfgGroupCode = string.Empty;
        public string MfgGroupCode
        {
            get
            {
                return _mfgGroupCode;
            }
        }

        private string _mfgCategoryCode = string.Empty;
        public string MfgCategoryCode
        {
            get
            {
                return _mfgCategoryCode;
            }
        }

        private string _mfgOrderType = string.Empty;
        public string MfgOrderType
        {
            get
            {
                return _mfgOrderType;
            }
        }

        private int _pOSDocumentType;
        public int POSDocumentType
        {
            get
            {
                return _pOSDocumentType;
            }
        }

        private int _pOSDocumentReference;
        public int POSDocumentReference
        {
            get
            {
                return _pOSDocumentReference;
            }
        }

        /// <summary>
        /// SmartDate values read with emptyIsMin set to true. A NULL date column gives an empty
        /// SmartDate whose Date is DateTime.MinValue, and that is what POSDocumentDate and
        /// SDDocumentDate then return.
        /// </summary>
        private SmartDate _pOSDocumentDate;
        public DateTime POSDocumentDate
        {
            get
            {
                return _pOSDocumentDate.Date;
            }
        }

        private int _pOSDocumentTypeSpecific;
        public int POSDocumentTypeSpecific
        {
            get
            {
                return _pOSDocumentTypeSpecific;
            }
        }

        private int _sDDocumentType;
        public int SDDocumentType
        {
            get
            {
                return _sDDocumentType;
            }
        }

        private int _sDDocumentReference;
        public int SDDocumentReference
        {
            get
            {
                return _sDDocumentReference;
            }
        }

        private SmartDate _sDDocumentDate;
        public DateTime SDDocumentDate
        {
            get
            {
                return _sDDocumentDate.Date;
            }
        }

        private int _sDDocumentTypeSpecific;
        public int SDDocumentTypeSpecific
        {
            get
            {
                return _sDDocumentTypeSpecific;
            }
        }

        private decimal _salesMonth0Quantity;
        public decimal SalesMonth0Quantity
        {
            get
            {
                return _salesMonth0Quantity;
            }
        }

        private decimal _salesMonth1Quantity;
        public decimal SalesMonth1Quantity
        {
            get
            {
                return _salesMonth1Quantity;
            }
        }

        private decimal _salesMonth2Quantity;
        public decimal SalesMonth2Quantity
        {
            get
            {
                return _salesMonth2Quantity;
            }
        }

        private decimal _salesMonth3Quantity;
        public decimal SalesMonth3Quantity
        {
            get
            {
                return _salesMonth3Quantity;
            }
        }

        private decimal _salesMonth4Quantity;
        public decimal SalesMonth4Quantity
        {
            get
            {
                return _salesMonth4Quantity;
            }
        }

        private decimal _salesMonth5Quantity;
        public decimal SalesMonth5Quantity
        {
            get
            {
                return _salesMonth5Quantity;
            }
        }

        private decimal _salesMonth6Quantity;
        public decimal SalesMonth6Quantity
        {
            get
            {
                return _salesMonth6Quantity;
            }
        }

        private decimal _salesMonth7Quantity;
        public decimal SalesMonth7Quantity
        {
            get
            {
                return _salesMonth7Quantity;
            }
        }

        private decimal _salesMonth8Quantity;
        public decimal SalesMonth8Quantity
        {
            get
            {
                return _salesMonth8Quantity;
            }
        }

        private decimal _salesMonth9Quantity;
        public decimal SalesMonth9Quantity
        {
            get
            {
                return _salesMonth9Quantity;
            }
        }

        private decimal _salesMonth10Quantity;
        public decimal SalesMonth10Quantity
        {
            get
            {
                return _salesMonth10Quantity;
            }
        }

        private decimal _salesMonth11Quantity;
        public decimal SalesMonth11Quantity
        {
            get
            {
                return _salesMonth11Quantity;
            }
        }

        private decimal _salesMonth12Quantity;
        public decimal SalesMonth12Quantity
        {
            get
            {
                return _salesMonth12Quantity;
            }
        }

        private decimal _salesTotalQuantity;
        public decimal SalesTotalQuantity
        {
            get
            {
                return _salesTotalQuantity;
            }
        }

        private decimal _salesTotalQuantityCompany;
        public decimal SalesTotalQuantityCompany
        {
            get
            {
                return _salesTotalQuantityCompany;
            }
        }

        private int _salesTotalBinTrips;
        public int SalesTotalBinTrips
        {
            get
            {
                return _salesTotalBinTrips;
            }
        }

        private int _salesTotalBinTripsCompany;
        public int SalesTotalBinTripsCompany
        {
            get
            {
                return _salesTotalBinTripsCompany;
            }
        }

        private decimal _last13to24monthquantity;
        private decimal _last25to36monthquantity;
        private int _pricingsource;
        private int _stockingsource;
        private bool _seasonalpart;
        private decimal _packageMultiple;
        public decimal PackageMultiple
        {
            get
            {
                return _packageMultiple;
            }
        }

        private decimal _setMultiple;
        public decimal SetMultiple
        {
            get
            {
                return _setMultiple;
            }
        }
        private int _shippingmethodId;
        private int _supplierId;
        private int _customerId;

        private bool _onUnapprovedPO;
        public bool OnUnapprovedPO
        {
            get
            {
                return _onUnapprovedPO;
            }
        }

        /// <summary>
        /// A nonzero POS document type takes precedence, so when both POS and SD types are set, the
        /// POS reference is shown. Factory-built items leave both types at 0 and get an empty
        /// string.
        /// </summary>
        public string DocumentNumber
        {
            get
            {
                if (_pOSDocumentType != 0)
                {
                    return this.POSDocumentReference.ToString();
                }
                else if (_sDDocumentType != 0)
                {
                    return this.SDDocumentReference.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Maps the type-specific code to a label within the winning branch only. POS covers codes
        /// 1–6 and SD covers 7–8. A POS item whose specific code is 7 returns an empty string
        /// rather than falling through to the SD labels, and any unlisted code also returns an
        /// empty string.
        /// </summary>
        public string DocumentTypeDesc
        {
            get
            {
                if (_pOSDocumentType != 0)
                {
                    switch (_pOSDocumentTypeSpecific)
                    {
                        case 1:
                            return "Invoice";
                        case 2:
                            return "Sales Order";
                        case 3:
                            return "Estimate";
                        case 4:
                            return "Wholegood Invoice";
                        case 5:
                            return "Wholegood Sales Order";
                        case 6:
                            return "Wholegood Estimate";
                        default:
                            return string.Empty;
                    }
                }
                else if (_sDDocumentType != 0)
                {
                    switch (_sDDocumentTypeSpecific)
                    {
                        case 7:
                            return "Repair Estimate";
                        case 8:
                            return "Repair Order";
                        default:
                            return string.Empty;
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Follows the same POS-first precedence as DocumentNumber. ToString on the DateTime uses
        /// the current culture's default format, and a NULL source date prints as
        /// DateTime.MinValue.
        /// </summary>
        public string DocumentDateDesc
        {
            get
            {
                if (_pOSDocumentType != 0)
                {
                    return this.POSDocumentDate.ToString();
                }
                else if (_sDDocumentType != 0)
                {
                    return this.SDDocumentDate.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Inventory quantities. Both factories copy AFS, committed, on-hand, on-order and
        /// promo-order values from the ProductItem, but only FetchObject sets _qCOO, so it is 0 on
        /// factory-built items.
        /// </summary>
        private decimal _qOH;
        private decimal _qC;
        private decimal _aFS;
        private decimal _qOO;
        private decimal _qCOO;
        private decimal _qOPO;
        public decimal QOPO
        {
            get
            {
                return _qOPO;
            }
        }

        public decimal QOH
        {
            get
            {
                return _qOH;
            }
        }

        public decimal QC
        {
            get
            {
                return _qC;
            }
        }

        public decimal AFS
        {
            get
            {
                return _aFS;
            }
        }

        public decimal QOO
        {
            get
            {
                return _qOO;
            }
        }

        public decimal QCOO
        {
            get
            {
                return _qCOO;
            }
        }

        /// <summary>
        /// On-order quantity less the committed part of it. For example, 10 on order with 4
        /// committed gives 6. On a factory-built item QCOO is 0, so QOSO equals QOO.
        /// </summary>
        public decimal QOSO
        {
            get
            {
                return QOO - QCOO;
            }
        }

        private bool _poed;
        /// <summary>
        /// Plain field assignment, so setting POed does not mark the item dirty. It is neither read
        /// from the reader nor sent in the save parameters.
        /// </summary>
        public bool POed
        {
            get
            {
                return _poed;
            }
            set
            {
                _poed = value;
            }
        }

        private string _memo = string.Empty;
        public string Memo
        {
            get
            {
                return _memo;
            }
        }

        /// <summary>
        /// Set only from the HasAssociations column. It is independent of the Associations property
        /// and does not trigger loading the links.
        /// </summary>
        private bool _hasAssociations;
        public bool HasAssociations
        {
            get
            {
                return _hasAssociations;
            }
        }

        private string _pricebook = string.Empty;
        public string PriceBook
        {
            get
            {
                return _pricebook;
            }
        }

        private int _productId;
        public int ProductId
        {
            get
            {
                return _productId;
            }
        }

        /// <summary>
        /// The setter writes the field directly, so a change neither marks the item dirty nor runs
        /// rules. The value is not part of the insert or update parameters.
        /// </summary>
        public int SupplierId
        {
            get
            {
                return _supplierId;
            }
            set
            {
                _supplierId = value;
            }
        }

        public int CustomerId
        {
            get
            {
                return _customerId;
            }
        }

        private string _dropshipName = string.Empty;
        public string DropshipName
        {
            get
            {
                return _dropshipName;
            }
        }

        private string _dropshipAddress1 = string.Empty;
        public string DropshipAddress1
        {
            get
            {
                return _dropshipAddress1;
            }
        }

        private string _dropshipAddress2 = string.Empty;
        public string DropshipAddress2
        {
            get
            {
                return _dropshipAddress2;
            }
        }

        private string _dropshipCity = string.Empty;
        public string DropshipCity
        {
            get
            {
                return _dropshipCity;
            }
        }

        private string _dropshipState = string.Empty;
        public string DropshipState
        {
            get
            {
                return _dropshipState;
            }
        }

        private string _dropshipZip = string.Empty;
        public string DropshipZip
        {
            get
            {
                return _dropshipZip;
            }
        }

        public int ShippingMethodId
        {
            get
            {
                return _shippingmethodId;
            }
        }

        private string _shippingAttention = string.Empty;
        public string ShippingAttention
        {
            get
            {
                return _shippingAttention;
            }
        }

        /// <summary>
        /// _totalcost and _corecost come from CostStoreTotal and CostStorePCore in the factories,
        /// and from the TotalCost and CoreCost columns on fetch. CoreCost returns _corecost. The
        /// TotalCost property does not return _totalcost; it computes Cost × OrderQuantity.
        /// </summary>
        private decimal _totalcost;
        private decimal _corecost;
        private int _stockclass;

        private string _stockclassdesc = string.Empty;
        public string StockClassDesc
        {
            get
            {
                return _stockclassdesc;
            }
        }

        private string _pricingsourcedesc = string.Empty;
        public string PricingSourceDesc
        {
            get
            {
                return _pricingsourcedesc;
            }
        }

        private string _stockingsourcedesc = string.Empty;
        public string StockingSourceDesc
        {
            get
            {
                return _stockingsourcedesc;
            }
        }

        /// <summary>
        /// These three caches load on first access through their properties. [NotUndoable] keeps
        /// CSLA undo from snapshotting or restoring them, so a cancel-edit leaves whatever was
        /// loaded in place.
        /// </summary>
        [NotUndoable()]
        private ReplacementItemLinks _associations;

        [NotUndoable()]
        private SalesHistory _saleshistory;

        [NotUndoable()]
        private InventoryLookup _inventoryitems;

        private string _supplier = string.Empty;
        private string _oemvendor = string.Empty;
        private string _partnumber = string.Empty;
        private string _description = string.Empty;
        private string _customer = string.Empty;
        /// <summary>
        /// Defaults to 1 so that PurchaseQuantity and Prices have a divisor and unit count on
        /// factory-built items. FetchObject overwrites it, and a NULL column gives 0.
        /// </summary>
        private decimal _numofunits = decimal.One;
        private string _bin = string.Empty;
        private string _sku = string.Empty;
        private string _upc = string.Empty;
        private string _weight = string.Empty;
        private string _oemdivision = string.Empty;
        private string _shippingmethod = string.Empty;

        /// <summary>
        /// Plain assignment with no dirty tracking. The factories fill it from ProductItem.Supplier
        /// and fetch fills it from the Supplier column.
        /// </summary>
        public string Supplier
        {
            get
            {
                return _supplier;
            }
            set
            {
                _supplier = value;
            }
        }

        public string OEMVendor
        {
            get
            {
                return _oemvendor;
            }
        }

        public string PartNumber
        {
            get
            {
                return _partnumber;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        public string Customer
        {
            get
            {
                return _customer;
            }
        }

        public string Bin
        {
            get
            {
                return _bin;
            }
        }

        public string SKU
        {
            get
            {
                return _sku;
            }
        }

        public string UPC
        {
            get
            {
                return _upc;
            }
        }

        public string Weight
        {
            get
            {
                return _weight;
            }
        }

        public string OEMDivision
        {
            get
            {
                return _oemdivision;
            }
        }

        /// <summary>
        /// Reads the first access of Prices, which builds and caches the pricing object, then
        /// returns StorePriceTotal of the entry that GetPricingValue(1) yields.
        /// </summary>
        public decimal Cost
        {
            get
            {
                return this.Prices.GetPricingValue(1).StorePriceTotal;
            }
        }

        public decimal NumOfUnits
        {
            get
            {
                return _numofunits;
            }
        }

        /// <summary>
        /// Converts the order quantity into whole purchase units by rounding up. For example, 10
        /// ordered with 4 units each gives Math.Ceiling(2.5) = 3. A unit count of 0, as a NULL
        /// NumOfUnits column leaves it, is reset to 1 in the field itself, so the division cannot
        /// throw and later reads see 1.
        /// </summary>
        public decimal PurchaseQuantity
        {
            get
            {
                if (_numofunits == decimal.Zero) // Has Not Been Set Yet (or been set to 0)
                {
                    _numofunits = decimal.One; // Set to 1
                }
                return Math.Ceiling(_orderQuantity / _numofunits);
            }
        }

        /// <summary>
        /// Computed on each read from Cost and the order quantity, so it follows OrderQuantity
        /// changes. For example, a cost of 2.50 × 4 gives 10.00. The first read triggers the Prices
        /// lookup.
        /// </summary>
        public decimal TotalCost
        {
            get
            {
                return Cost * _orderQuantity;
            }
        }

        public decimal CoreCost
        {
            get
            {
                return _corecost;
            }
        }

        public int StockClass
        {
            get
            {
                return _stockclass;
            }
        }

        public int PricingSource
        {
            get
            {
                return _pricingsource;
            }
        }

        public int StockingSource
        {
            get
            {
                return _stockingsource;
            }
        }

        public bool SeasonalPart
        {
            get
            {
                return _seasonalpart;
            }
        }

        public string ShippingMethod
        {
            get
            {
                return _shippingmethod;
            }
        }

        /// <summary>
        /// Joins Address1 and Address2 with a space and trims the pair, so a blank Address2 leaves
        /// no trailing space. City, a comma, state and zip are then appended with single spaces.
        /// </summary>
        public string ShipToAddress
        {
            get
            {
                return (_dropshipAddress1 + " " + _dropshipAddress2).Trim() + " " + _dropshipCity + ", " + _dropshipState + " " + _dropshipZip;
            }
        }

        /// <summary>
        /// DataObjectField(true, true) marks this as the primary key and an identity column for
        /// data-binding tools. The getter has no setter because only the constructor, FetchObject
        /// and ExecuteInsert assign the id.
        /// </summary>
        [DataObjectField(true, true)]
        public int SsorderitemId
        {
            get
            {
                // CanReadProperty with true throws when read authorization denies the property.
                // AddAuthorizationRules registers no roles, so reads are allowed.
                CanReadProperty("SsorderitemId", true);
                return _ssorderitemId;
            }
        }

        public int SSOrder_ID
        {
            get
            {
                CanReadProperty("SSOrder_ID", true);
                return _ssorderId;
            }
            set
            {
                CanWriteProperty("SSOrder_ID", true);
                if (!_ssorderId.Equals(value))
                {
                    _ssorderId = value;
                    PropertyHasChanged("SSOrder_ID");
                }
            }
        }

        public int POSDocumentDetailId
        {
            get
            {
                CanReadProperty("POSDocumentDetailId", true);
                return _posdocumentDetailId;
            }
            set
            {
                CanWriteProperty("POSDocumentDetailId", true);
                if (!_posdocumentDetailId.Equals(value))
                {
                    _posdocumentDetailId = value;
                    PropertyHasChanged("POSDocumentDetailId");
                }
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
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public int OverrideLocationId
        {
            get
            {
                CanReadProperty("OverrideLocationId", true);
                return _overrideLocationId;
            }
            set
            {
                CanWriteProperty("OverrideLocationId", true);
                if (!_overrideLocationId.Equals(value))
                {
                    _overrideLocationId = value;
                    PropertyHasChanged("OverrideLocationId");
                }
            }
        }

        public int ProductdetailId
        {
            get
            {
                CanReadProperty("ProductdetailId", true);
                return _productdetailId;
            }
            set
            {
                CanWriteProperty("ProductdetailId", true);
                if (!_productdetailId.Equals(value))
                {
                    _productdetailId = value;
                    PropertyHasChanged("ProductdetailId");
                }
            }
        }

        public decimal SuggestedQuantity
        {
            get
            {
                CanReadProperty("SuggestedQuantity", true);
                return _suggestedQuantity;
            }
            set
            {
                CanWriteProperty("SuggestedQuantity", true);
                if (!_suggestedQuantity.Equals(value))
                {
                    _suggestedQuantity = value;
                    PropertyHasChanged("SuggestedQuantity");
                }
            }
        }

        /// <summary>
        /// Drives PurchaseQuantity, TotalCost and ExtOrdMfgList, which all recompute from it on
        /// read. Assigning a different value marks the item dirty, so the next save runs Update or
        /// Insert.
        /// </summary>
        public decimal OrderQuantity
        {
            get
            {
                CanReadProperty("OrderQuantity", true);
                return _orderQuantity;
            }
            set
            {
                CanWriteProperty("OrderQuantity", true);
                if (!_orderQuantity.Equals(value))
                {
                    _orderQuantity = value;
                    PropertyHasChanged("OrderQuantity");
                }
            }
        }

        public SSO_Type Type
        {
            get
            {
                CanReadProperty("Type", true);
                return _type;
            }
            set
            {
                CanWriteProperty("Type", true);
                if (!_type.Equals(value))
                {
                    _type = value;
                    PropertyHasChanged("Type");
                }
            }
        }

        public int DocumentType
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

        public Guid TobeorderedId
        {
            get
            {
                CanReadProperty("TobeorderedId", true);
                return _tobeorderedId;
            }
            set
            {
                CanWriteProperty("TobeorderedId", true);
                if (!_tobeorderedId.Equals(value))
                {
                    _tobeorderedId = value;
                    PropertyHasChanged("TobeorderedId");
                }
            }
        }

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

        #region Business Methods

        /// <summary>
        /// CSLA uses this value as the object's identity, including in Equals and GetHashCode. The
        /// negative constructor ids keep unsaved items distinct, and the value changes when Insert
        /// stores the database id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _ssorderitemId;
        }

        /// <summary>
        /// Replaces the cached links with a fresh lookup that passes true where the Associations
        /// getter passes false. The other arguments match, so later reads of Associations return
        /// this result until it is reloaded.
        /// </summary>
        public void ReloadAssociationsWithCatalog()
        {
            _associations = ReplacementItemLinks.GetReplacementItemLinks(_locationId, _pricebook, _partnumber, _oemvendor, _oemdivision, true, false, null, null, null);
        }

        /// <summary>
        /// Looks up replacement links once, keyed on location, price book, part number, OEM vendor
        /// and division, then caches them. On factory-built items the price book is still empty
        /// because only FetchObject sets it.
        /// </summary>
        public ReplacementItemLinks Associations
        {
            get
            {
                if (_associations == null)
                {
                    _associations = ReplacementItemLinks.GetReplacementItemLinks(_locationId, _pricebook, _partnumber, _oemvendor, _oemdivision, false, false, null, null, null);
                }

                return _associations;
            }
        }

        /// <summary>
        /// Inventory lookup keyed on ProductId, fetched on first read and cached for the item's
        /// lifetime.
        /// </summary>
        public InventoryLookup Locations
        {
            get
            {
                if (_inventoryitems == null)
                {
                    _inventoryitems = InventoryLookup.GetInventoryLookup(this.ProductId);
                }

                return _inventoryitems;
            }
        }

        /// <summary>
        /// Sales history for the product detail over the year ending today, computed at first read.
        /// The window is fixed at that moment, so a long-lived item keeps the old range after
        /// midnight.
        /// </summary>
        public SalesHistory SalesHistory
        {
            get
            {
                if (_saleshistory == null)
                {
                    _saleshistory = SalesHistory.GetSalesHistoryDetail(_productdetailId, DateTime.Today.AddYears(-1), DateTime.Today);
                }

                return _saleshistory;
            }
        }
        /// <summary>
        /// Hook for rules specific to this object. The body is empty, so it registers nothing.
        /// </summary>
        private void AddCustomRules()
        {
        }
        /// <summary>
        /// Hook for rules shared with other objects. The body is empty as well.
        /// </summary>
        private void AddCommonRules()
        {
        }
        /// <summary>
        /// CSLA calls this once per type to register validation rules. Common rules go first, then
        /// custom rules, so a custom rule for a property runs after the common ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        /// <summary>
        /// No authorization roles are added, so CanReadProperty and CanWriteProperty allow every
        /// property.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        #endregion
        /// <summary>
        /// Lets code in the assembly force the item back to the new state. MarkNew also marks it
        /// dirty, so the next save goes through Insert and the IsDirty guard passes.
        /// </summary>
        internal void ManualMarkNew()
        {
            MarkNew();
        }

        /// <summary>
        /// Builds a line from a product, using the parent list for its pricing lookups. Most values
        /// go straight into fields. ProductdetailId, LocationId, OrderQuantity, SuggestedQuantity
        /// and Type go through their setters, which run the write check and PropertyHasChanged. The
        /// item is already new, dirty and a child from the constructor.
        /// </summary>
        public static SSOrderItem NewSSOrderItem(ProductItem prod, string sourcestocking, string sourcepricing, string stockclass, SSOrderItems parent, string location, int locationid, int overridelocationid, string overridelocation, decimal quantity)
        {
            // The private constructor has already given the item a negative id, run the rules and
            // marked it as a child.
            var item = new SSOrderItem();
            // Assigned first so that Prices, which reads both lookups, can be used on the returned
            // item.
            item._pricesources = parent.PriceSources;
            item._pricetypes = parent.PriceTypes;

            item._aFS = prod.AFS;
            item._bin = prod.PrimaryBin;
            item._corecost = prod.CostStorePCore;
            item._totalcost = prod.CostStoreTotal;
            item._description = prod.Description;
            item._oemdivision = prod.OemDivision;
            item._oemvendor = prod.OemVendorCode;
            item._partnumber = prod.PartNumber;
            // Going through the setter here, rather than the field, marks the property changed and
            // re-runs its rules during construction.
            item.ProductdetailId = prod.ProductdetailId;
            item._productId = prod.ProductId;
            item._seasonalpart = prod.SeasonalPart;
            item._sku = prod.Sku;
            item._upc = prod.Upc;
            item._supplier = prod.Supplier;
            item._supplierId = prod.SupplierId;
            item._pricingsource = prod.PricingSource;
            item._pricingsourcedesc = sourcepricing;
            item._stockclass = prod.StockClass;
            item._stockclassdesc = stockclass;
            item._stockingsource = prod.StockingSource;
            item._stockingsourcedesc = sourcestocking;
            item.LocationId = locationid;
            // The override location goes straight into the field, while LocationId on the line
            // above uses its setter. Both values are saved.
            item._overrideLocationId = overridelocationid;
            item._shippingmethod = "";
            item._shippingmethodId = 0;
            item._posdocumentDetailId = 0;
            // Both quantities start equal. If quantity is 0, the setters see no change from the
            // zero default and do not call PropertyHasChanged.
            item.OrderQuantity = quantity;
            item.SuggestedQuantity = quantity;
            // Changes the type from its NA default to Stock, so PropertyHasChanged runs.
            item.Type = SSO_Type.Stock;

            item._costPCore = prod.CostPCore;
            item._costSCore = prod.CostSCore;
            item._costTotal = prod.CostTotal;

            item._listPCore = prod.ListPCore;
            item._listSCore = prod.ListSCore;
            item._listTotal = prod.ListTotal;

            item._tradePCore = prod.TradePCore;
            item._tradeSCore = prod.TradeSCore;
            item._tradeTotal = prod.TradeTotal;

            item._special1PCore = prod.Special1PCore;
            item._special1SCore = prod.Special1SCore;
            // Special totals come from the product's Special*StoreTotal values, while the cost,
            // list and trade totals above use CostTotal, ListTotal and TradeTotal.
            item._special1Total = prod.Special1StoreTotal;

            item._special2PCore = prod.Special2PCore;
            item._special2SCore = prod.Special2SCore;
            item._special2Total = prod.Special2StoreTotal;

            item._special3PCore = prod.Special3PCore;
            item._special3SCore = prod.Special3SCore;
            item._special3Total = prod.Special3StoreTotal;

            item._mfgCore = prod.MfgCore;
            item._mfgCost = prod.MfgCost;
            item._mfgList = prod.MfgList;
            item._mfgTrade = prod.MfgTrade;
            item._mfgSpecial1 = prod.MfgSpecial1;
            item._mfgSpecial2 = prod.MfgSpecial2;
            item._mfgSpecial3 = prod.MfgSpecial3;

            // Monthly sales quantities, totals and bin-trip counts are copied once. They are not
            // refreshed if the product changes later.
            item._salesMonth0Quantity = prod.SalesMonth0Quantity;
            item._salesMonth10Quantity = prod.SalesMonth10Quantity;
            item._salesMonth11Quantity = prod.SalesMonth11Quantity;
            item._salesMonth12Quantity = prod.SalesMonth12Quantity;
            item._salesMonth1Quantity = prod.SalesMonth1Quantity;
            item._salesMonth2Quantity = prod.SalesMonth2Quantity;
            item._salesMonth3Quantity = prod.SalesMonth3Quantity;
            item._salesMonth4Quantity = prod.SalesMonth4Quantity;
            item._salesMonth5Quantity = prod.SalesMonth5Quantity;
            item._salesMonth6Quantity = prod.SalesMonth6Quantity;
            item._salesMonth7Quantity = prod.SalesMonth7Quantity;
            item._salesMonth8Quantity = prod.SalesMonth8Quantity;
            item._salesMonth9Quantity = prod.SalesMonth9Quantity;
            item._salesTotalQuantity = prod.SalesTotalQuantity;
            item._salesTotalQuantityCompany = prod.SalesTotalQuantityCompany;
            item._salesTotalBinTrips = prod.SalesTotalBinTrips;
            item._salesTotalBinTripsCompany = prod.SalesTotalBinTripsCompany;
            item._setMultiple = prod.SetMultiple;
            item._packageMultiple = prod.PackageMultiple;

            // _aFS is assigned again here with the same product value it received at the top of
            // the method.
            item._aFS = prod.AFS;
            item._qC = prod.Committed;
            item._qOH = prod.Qoh;
            item._qOO = prod.Qoo;
            item._qOPO = prod.QuantityOnOrderPromo;

            return item;
        }

        /// <summary>
        /// Builds a line for a product that shares another item's location, override location and
        /// shipping method. It copies identity, descriptive, stocking and inventory values, but not
        /// the cost, list, trade, special, mfg or sales-month values, which stay zero. It does not
        /// set _pricetypes or _pricesources.
        /// </summary>
        public static SSOrderItem NewSSOrderItem(SSOrderItem creator, ProductItem prod, string sourcestocking, string sourcepricing, string stockclass)
        {
            var item = new SSOrderItem();
            item._bin = prod.PrimaryBin;
            item._corecost = prod.CostStorePCore;
            item._totalcost = prod.CostStoreTotal;
            item._description = prod.Description;
            item._oemdivision = prod.OemDivision;
            item._oemvendor = prod.OemVendorCode;
            // Uses the setter, so the change from 0 to 1 marks the property changed.
            item.OrderQuantity = decimal.One;
            item._partnumber = prod.PartNumber;
            item._pricingsource = prod.PricingSource;
            item._pricingsourcedesc = sourcepricing;
            item.ProductdetailId = prod.ProductdetailId;
            item._productId = prod.ProductId;
            item._seasonalpart = prod.SeasonalPart;
            item._sku = prod.Sku;
            item._stockclass = prod.StockClass;
            item._stockclassdesc = stockclass;
            item._stockingsource = prod.StockingSource;
            item._stockingsourcedesc = sourcestocking;
            item._upc = prod.Upc;
            item._supplier = prod.Supplier;
            item._supplierId = prod.SupplierId;

            // Copied straight into fields, so these assignments bypass the write check and change
            // notification.
            item._locationId = creator.LocationId;
            item._overrideLocationId = creator.OverrideLocationId;
            item._posdocumentDetailId = 0;
            item._shippingmethod = creator.ShippingMethod;
            item._shippingmethodId = creator.ShippingMethodId;
            // Starts at zero rather than matching the order quantity, so ExtSugMfgList is 0 for
            // this line.
            item._suggestedQuantity = decimal.Zero;
            item._type = SSO_Type.Stock;
            item._aFS = prod.AFS;
            item._qC = prod.Committed;
            item._qOH = prod.Qoh;
            item._qOO = prod.Qoo;
            item._qOPO = prod.QuantityOnOrderPromo;

            return item;
        }

        #region Factory Methods 

        /// <summary>
        /// Creates an empty new child with a negative temporary id and the default values of every
        /// field.
        /// </summary>
        internal static SSOrderItem NewSSOrderItem()
        {
            return new SSOrderItem();
        }

        /// <summary>
        /// Creates an existing child from the reader's current row. The caller positions the
        /// reader, and this call does not advance it.
        /// </summary>
        internal static SSOrderItem GetSSOrderItem(SafeDataReader dr)
        {
            return new SSOrderItem(dr);
        }
        #endregion
        #region Constructors
        
        /// <summary>
        /// Private, so items come only from the factory methods. The constructor atomically
        /// decrements the shared counter to give a unique negative temporary id before running
        /// rules.
        /// </summary>
        private SSOrderItem()
        {
            /* require use of factory methods */
            _ssorderitemId = System.Threading.Interlocked.Decrement(ref _lastId);

            // Runs the validation rules once on the default values. CSLA's broken-rule list then
            // reflects the starting state.
            ValidationRules.CheckRules();
            // As a child, the item cannot be saved on its own through the data portal; its saves
            // go through Insert, Update and DeleteSelf, called with a transaction.
            MarkAsChild();
        }
        /// <summary>
        /// Marks the item as a child before loading, so it is a child while the fetch and the rule
        /// check run.
        /// </summary>
        private SSOrderItem(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion 


        #region Data Access

        /// <summary>
        /// Loads the fields, clears the new and dirty flags, then runs the rules on the loaded
        /// values. Child loading is an empty step.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // value properties
            FetchObject(dr);
            // Fields were written directly, but the object starts out new and dirty. MarkOld
            // clears both, so a fetched item is updated only after an edit and is never
            // re-inserted.
            MarkOld();
            // check all object rules and property rules

            ValidationRules.CheckRules();
            // child objects
            FetchChildren(dr);
        }
        /// <summary>
        /// Copies one row into the fields, bypassing the setters. SafeDataReader turns NULLs into
        /// defaults: 0 for numbers, an empty string, false, or Guid.Empty. A column missing from
        /// the reader throws, except inside the try blocks below.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _ssorderitemId = dr.GetInt32("SSOrderItem_ID");
            _ssorderId = dr.GetInt32("SSOrder_ID");
            _locationId = dr.GetInt32("Location_ID");
            _overrideLocationId = dr.GetInt32("OverrideLocation_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _posdocumentDetailId = dr.GetInt32("POSDocumentDetail_ID");
            _suggestedQuantity = dr.GetDecimal("SuggestedQuantity");
            _orderQuantity = dr.GetDecimal("OrderQuantity");
            // Casts any int to SSO_Type. A value outside 0–3 becomes an unnamed enum value rather
            // than failing.
            _type = (SSO_Type)dr.GetInt32("Type");
            _documentType = dr.GetInt32("DocumentType");
            _productId = dr.GetInt32("Product_ID");
            _supplier = dr.GetString("Supplier");
            _oemvendor = dr.GetString("OEMVendor");
            _partnumber = dr.GetString("ItemNumber");
            _description = dr.GetString("Description");
            _customer = dr.GetString("Customer");
            _totalcost = dr.GetDecimal("TotalCost");
            // A NULL NumOfUnits column becomes 0 here. PurchaseQuantity resets that to 1 on its
            // first read, but Prices passes the 0 along if it is built first.
            _numofunits = dr.GetDecimal("NumOfUnits");
            _bin = dr.GetString("Bin");
            _corecost = dr.GetDecimal("CoreCost");
            _stockclass = dr.GetInt32("StockClass");
            _pricingsource = dr.GetInt32("PricingSource");
            _stockingsource = dr.GetInt32("StockingSource");
            _seasonalpart = dr.GetBoolean("SeasonalPart");
            _sku = dr.GetString("SKU");
            _upc = dr.GetString("UPC");
            _weight = dr.GetString("Weight");
            _oemdivision = dr.GetString("OEM_Division");
            _pricebook = dr.GetString("PriceBook");
            _hasAssociations = dr.GetBoolean("HasAssociations");
            _stockingsourcedesc = dr.GetString("StockingSourceDesc");
            _pricingsourcedesc = dr.GetString("PricingSourceDesc");
            _stockclassdesc = dr.GetString("StockClassDesc");
            _shippingmethod = dr.GetString("ShippingMethod");
            _shippingmethodId = dr.GetInt32("DropShipVia");
            _shippingAttention = dr.GetString("ShippingAttention");
            _dropshipName = dr.GetString("DropShipName");
            _dropshipAddress1 = dr.GetString("DropShipAddress1");
            _dropshipAddress2 = dr.GetString("DropShipAddress2");
            _dropshipCity = dr.GetString("DropShipCity");
            _dropshipState = dr.GetString("DropShipState");
            _dropshipZip = dr.GetString("DropShipZip");
            _customerId = dr.GetInt32("Customer_ID");
            _supplierId = dr.GetInt32("Supplier_ID");
            _tobeorderedId = dr.GetGuid("ToBeOrdered_ID");
            _customerorderId = dr.GetGuid("CustomerOrder_ID");
            _aFS = dr.GetDecimal("AvailableForSale");
            _qC = dr.GetDecimal("QuantityCommitted");
            _qOH = dr.GetDecimal("QuantityOnHand");
            _qOO = dr.GetDecimal("QuantityOnOrder");
            _qCOO = dr.GetDecimal("QuantityCommittedOnOrder");
            _qOPO = dr.GetDecimal("QuantityOnPromoOrder");
            _memo = dr.GetString("Memo");
            
            _costPCore = dr.GetDecimal("CostPCore");
            _costTotal = dr.GetDecimal("CostTotal");
            _costSCore = dr.GetDecimal("CostSCore");

            _listPCore = dr.GetDecimal("ListPCore");
            _listTotal = dr.GetDecimal("ListTotal");
            _listSCore = dr.GetDecimal("ListSCore");

            _tradePCore = dr.GetDecimal("TradePCore");
            _tradeTotal = dr.GetDecimal("TradeTotal");
            _tradeSCore = dr.GetDecimal("TradeSCore");

            _special1PCore = dr.GetDecimal("Special1PCore");
            _special1Total = dr.GetDecimal("Special1Total");
            _special1SCore = dr.GetDecimal("Special1SCore");

            _special2PCore = dr.GetDecimal("Special2PCore");
            _special2Total = dr.GetDecimal("Special2Total");
            _special2SCore = dr.GetDecimal("Special2SCore");

            _special3PCore = dr.GetDecimal("Special3PCore");
            _special3Total = dr.GetDecimal("Special3Total");
            _special3SCore = dr.GetDecimal("Special3SCore");

            // Reads the manufacturer prices together and ignores any exception. If one column is
            // missing, the values read before it keep their new values and the rest stay at their
            // earlier values, zero on a fresh object.
            try
            {
                _mfgCore = dr.GetDecimal("MfgCore");
                _mfgCost = dr.GetDecimal("MfgCost");
                _mfgList = dr.GetDecimal("MfgList");
                _mfgTrade = dr.GetDecimal("MfgTrade");
                _mfgSpecial1 = dr.GetDecimal("MfgSpecial1");
                _mfgSpecial2 = dr.GetDecimal("MfgSpecial2");
                _mfgSpecial3 = dr.GetDecimal("MfgSpecial3");
            }
            catch (Exception)
            {

            }

            _returnIndicator = dr.GetString("ReturnIndicator");
            // The codes are reset to empty before reading. A missing column then leaves that code
            // and every later one in this block empty, rather than holding earlier values.
            try
            {
                _mfgItemCode = string.Empty;
                _mfgProductCode = string.Empty;
                _mfgGroupCode = string.Empty;
                _mfgCategoryCode = string.Empty;
                _mfgOrderType = string.Empty;
                _mfgItemCode = dr.GetString("MfgItemCode");
                _mfgProductCode = dr.GetString("MfgProductCode");
                _mfgGroupCode = dr.GetString("MfgGroupCode");
                _mfgCategoryCode = dr.GetString("MfgCategoryCode");
                _mfgOrderType = dr.GetString("MfgOrderType");
            }
            catch
            {
            }

            _pOSDocumentType = dr.GetInt32("POSDocumentType");
            _pOSDocumentReference = dr.GetInt32("POSDocumentReference");
            // Passing true makes a NULL date an empty SmartDate that stands for DateTime.MinValue,
            // which POSDocumentDate returns.
            _pOSDocumentDate = dr.GetSmartDate("POSDocumentDate", true);
            _pOSDocumentTypeSpecific = dr.GetInt32("POSDocumentTypeSpecific");

            _sDDocumentType = dr.GetInt32("SDDocumentType");
            _sDDocumentReference = dr.GetInt32("SDDocumentReference");
            _sDDocumentDate = dr.GetSmartDate("SDDocumentDate", true);
            _sDDocumentTypeSpecific = dr.GetInt32("SDDocumentTypeSpecific");

            _salesMonth0Quantity = dr.GetDecimal("SalesMonth0Quantity");
            _salesMonth1Quantity = dr.GetDecimal("SalesMonth1Quantity");
            _salesMonth2Quantity = dr.GetDecimal("SalesMonth2Quantity");
            _salesMonth3Quantity = dr.GetDecimal("SalesMonth3Quantity");
            _salesMonth4Quantity = dr.GetDecimal("SalesMonth4Quantity");
            _salesMonth5Quantity = dr.GetDecimal("SalesMonth5Quantity");
            _salesMonth6Quantity = dr.GetDecimal("SalesMonth6Quantity");
            _salesMonth7Quantity = dr.GetDecimal("SalesMonth7Quantity");
            _salesMonth8Quantity = dr.GetDecimal("SalesMonth8Quantity");
            _salesMonth9Quantity = dr.GetDecimal("SalesMonth9Quantity");
            _salesMonth10Quantity = dr.GetDecimal("SalesMonth10Quantity");
            _salesMonth11Quantity = dr.GetDecimal("SalesMonth11Quantity");
            _salesMonth12Quantity = dr.GetDecimal("SalesMonth12Quantity");
            _salesTotalQuantity = dr.GetDecimal("SalesTotalQuantity");
            _salesTotalQuantityCompany = dr.GetDecimal("SalesTotalQuantityCompany");
            _salesTotalBinTrips = dr.GetInt32("SalesTotalBinTrips");
            _salesTotalBinTripsCompany = dr.GetInt32("SalesTotalBinTripsCompany");

            _packageMultiple = dr.GetDecimal("PackageMultiple");
            _setMultiple = dr.GetDecimal("SetMultiple");

            _associationString = dr.GetString("AssociationString");
            _category = dr.GetString("Category");
            _group = dr.GetString("Group");
            _class = dr.GetString("Class");

            // Stock-level values are read together and any exception is ignored. Fields after a
            // missing column stay at their earlier values, zero on a fresh object.
            try
            {
                _BSL_Days = dr.GetDecimal("BSL_Days");
                _BSL_Override_Qty = dr.GetDecimal("BSL_Override_Qty");
                _BSL_Qty = dr.GetDecimal("BSL_Qty");
                _BRP_Days = dr.GetDecimal("BRP_Days");
                _BRP_Override_Qty = dr.GetDecimal("BRP_Override_Qty");
                _BRP_Qty = dr.GetDecimal("BRP_Qty");

            }
            catch
            {
            }

            // The reset turns the field's null default into an empty string, so a reader without a
            // Salesman column leaves Salesman empty rather than null.
            try
            {
                _salesman = string.Empty;
                _salesman = dr.GetString("Salesman");

            }
            catch
            {
            }

            // The remaining columns are read outside any try block, so each must exist in the
            // reader or FetchObject throws before finishing.
            _transferOverrideId = dr.GetGuid("TransferOverride_ID");
            _overrideProductDetail_ID = dr.GetInt32("OverrideProductDetail_ID");
            _pricebookId = dr.GetInt32("PriceBook_ID");
            _onUnapprovedPO = dr.GetBoolean("OnUnapprovedPO");
            _customerOrderPriorityCode = dr.GetString("CustomerOrderPriorityCode");
            _customerOrderPriorityDescription = dr.GetString("CustomerOrderPriorityDescription");
            _quantityCommittedId = dr.GetGuid("QuantityCommitted_ID");
            _customerOrderPriority = dr.GetString("CustomerOrderPriority");
            _last13to24monthquantity = dr.GetDecimal("Last13to24MonthQuantity");
            _last25to36monthquantity = dr.GetDecimal("Last25to36MonthQuantity");
        }
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Saves a new item within the caller's transaction. A clean item is skipped. New items
        /// start dirty in CSLA, so a factory-built item passes this check.
        /// </summary>
        internal void Insert(SqlTransaction tr)
        {
            if (!IsDirty)
                return;
            // MarkOld runs only after the insert succeeds. If ExecuteNonQuery throws, the item
            // stays new and dirty, so a later save attempts the insert again.
            ExecuteInsert(tr);
            MarkOld();
            // update child objects
            UpdateChildren(tr);
        }
        /// <summary>
        /// Runs the AddSSOrderItem procedure on the transaction's connection and enlists the
        /// command in that transaction, so the caller's commit or rollback covers this row.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait without limit for the procedure to finish.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSSOrderItem";

                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Replaces the negative temporary id with the id the procedure writes to the
                // output parameter. The cast expects an int there.
                _ssorderitemId = (int)(cm.Parameters["@NewSSOrderItem_ID"].Value);
            }
        }
        /// <summary>
        /// Sends zero ids, empty strings and Guid.Empty as DBNull, so the columns store NULL.
        /// SafeDataReader maps those NULLs back to 0, an empty string or Guid.Empty on fetch, so
        /// values round-trip unchanged.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@SSOrder_ID", _ssorderId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@OverrideLocation_ID", _overrideLocationId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            // A detail id of 0 means "no link" and is stored as NULL.
            if (_posdocumentDetailId != 0)
            {
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentDetailId);
            }
            else
            {
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SuggestedQuantity", _suggestedQuantity);
            cm.Parameters.AddWithValue("@OrderQuantity", _orderQuantity);
            // Passes the SSO_Type value itself. FetchObject reads the column back as an int and
            // casts it.
            cm.Parameters.AddWithValue("@Type", _type);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            if (_tobeorderedId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", DBNull.Value);
            }
            if (_customerorderId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerOrder_ID", DBNull.Value);
            }
            if (_customerId != 0)
            {
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
            }
            // Length needs a non-null string. These fields start as string.Empty and are assigned
            // only from SafeDataReader.GetString, which returns an empty string for NULL.
            if (_dropshipName.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipName", _dropshipName);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipName", DBNull.Value);
            }
            if (_dropshipAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipAddress1", _dropshipAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipAddress1", DBNull.Value);
            }
            if (_dropshipAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipAddress2", _dropshipAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipAddress2", DBNull.Value);
            }
            if (_dropshipCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipCity", _dropshipCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipCity", DBNull.Value);
            }
            if (_dropshipState.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipState", _dropshipState);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipState", DBNull.Value);
            }
            if (_dropshipZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipZip", _dropshipZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipZip", DBNull.Value);
            }
            // A shipping method id of 0 is stored as NULL in DropShipVia. The shipping method name
            // is not sent.
            if (_shippingmethodId != 0)
            {
                cm.Parameters.AddWithValue("@DropShipVia", _shippingmethodId);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipVia", DBNull.Value);
            }
            // Both Guids are sent as they are, with no Guid.Empty-to-NULL mapping, unlike
            // ToBeOrdered_ID and CustomerOrder_ID.
            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
            // The current negative id is supplied as the starting value so the parameter gets an
            // int type before its direction becomes Output.
            cm.Parameters.AddWithValue("@NewSSOrderItem_ID", _ssorderitemId);
            cm.Parameters["@NewSSOrderItem_ID"].Direction = System.Data.ParameterDirection.Output;
        }
        /// <summary>
        /// Saves an existing item within the caller's transaction, and only when it has changes.
        /// MarkOld runs after the procedure succeeds, so a failed update leaves the item dirty for
        /// a retry.
        /// </summary>
        internal void Update(SqlTransaction tr)
        {
            if (!IsDirty)
                return;

            if (this.IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }

            UpdateChildren(tr);
        }
        /// <summary>
        /// Runs UpdateSSOrderItem in the caller's transaction with no timeout. The procedure result
        /// is not checked, so a row count of zero is not reported.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSSOrderItem";

                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        private void AddUpdateParameters(SqlCommand cm)
        {
            // The key is the database id, so Update must follow a fetch or a successful Insert,
            // which replace the negative temporary id.
            cm.Parameters.AddWithValue("@SSOrderItem_ID", _ssorderitemId);
            cm.Parameters.AddWithValue("@SSOrder_ID", _ssorderId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@OverrideLocation_ID", _overrideLocationId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            if (_posdocumentDetailId != 0)
            {
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentDetailId);
            }
            else
            {
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SuggestedQuantity", _suggestedQuantity);
            cm.Parameters.AddWithValue("@OrderQuantity", _orderQuantity);
            cm.Parameters.AddWithValue("@Type", _type);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            if (_tobeorderedId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", DBNull.Value);
            }
            if (_customerorderId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerOrder_ID", DBNull.Value);
            }
            if (_customerId != 0)
            {
                cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
            }
            if (_dropshipName.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipName", _dropshipName);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipName", DBNull.Value);
            }
            if (_dropshipAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipAddress1", _dropshipAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipAddress1", DBNull.Value);
            }
            if (_dropshipAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipAddress2", _dropshipAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipAddress2", DBNull.Value);
            }
            if (_dropshipCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipCity", _dropshipCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipCity", DBNull.Value);
            }
            if (_dropshipState.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipState", _dropshipState);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipState", DBNull.Value);
            }
            if (_dropshipZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@DropShipZip", _dropshipZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipZip", DBNull.Value);
            }
            if (_shippingmethodId != 0)
            {
                cm.Parameters.AddWithValue("@DropShipVia", _shippingmethodId);
            }
            else
            {
                cm.Parameters.AddWithValue("@DropShipVia", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
        }
        private void UpdateChildren(SqlTransaction tr)
        {
        }
        /// <summary>
        /// Deletes the row within the caller's transaction. A CSLA delete marks the item dirty, so
        /// deleted items pass the first check. A new item has no row, so it returns without calling
        /// the database.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
                return;
            if (this.IsNew)
                return;
            ExecuteDelete(tr);
            // After the row is gone the item counts as new again. A later save would go through
            // Insert.
            MarkNew();
        }
        /// <summary>
        /// Deletes by id alone through DeleteSSOrderItem, in the caller's transaction and with no
        /// timeout.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSSOrderItem";
                cm.Parameters.AddWithValue("@SSOrderItem_ID", _ssorderitemId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

        /// <summary>
        /// These numeric values are what the Type column stores, so renumbering a member changes
        /// how existing rows are read.
        /// </summary>
        public enum SSO_Type : int
        {
            NA = 0,
            Stock = 1,
            BackOrder = 2,
            DropShip = 3
        }
    }
}
