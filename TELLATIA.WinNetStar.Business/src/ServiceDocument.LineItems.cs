/*
 * Builds and refreshes the line items of a service document: parts, wholegoods, trade-ins, core
 * charges, core returns, misc fees, shop charges and labor. Each Add method except
 * AddLineItemLabor creates a detail in _items with AddNew, stamps it with the document's
 * _locationId and a line type, and copies values from the catalog object passed in. The wholegood,
 * trade-in, core charge and core return adders first look for an existing line with
 * GetDetailByItem and return it unchanged instead of adding a second one. Update methods rewrite
 * values on a detail the caller passes in and leave its quantity, LinkId and line type alone. The
 * methods read the document's _pricelevelId, _locationId and _documentType, and labor lines get
 * revenue accounts from rate-code overrides or from GetLaborRevAccount.
 */
using Csla;
using System;
using System.Data.SqlTypes;

namespace TELLATIA.WinNetStar.Business
{
    public partial class ServiceDocument : BusinessBase<ServiceDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
    {
        #region CRUD 

        /// <summary>
        /// Re-copies catalog data from part onto an existing detail, for example after the part or
        /// price level changes. It mirrors AddLineItemPart but leaves quantity, LinkId, line type,
        /// tax group, ItemId, ProductId and the back-order contact fields as they are. The same
        /// detail instance is returned.
        /// </summary>
        public ServiceDocumentDetail UpdateLineItemPart(ServiceDocumentDetail newdetail, Customer customer, ProductItem part, int inventoryaccountid)
        {
            // The part gets the document's price level before any of its price properties are read
            // below, so this assignment has to stay first.
            part.CustomerPriceLevel = _pricelevelId;
            newdetail.TaxStatusId = part.TaxStatus;
            // The item number joins part number and vendor code, and then the division if it is
            // not empty. For example "A100" and "XY" give "A100-XY", and with division "D" they
            // give "A100-XY-D". A null division is not equal to "" and concatenates as empty text,
            // so it gives "A100-XY-".
            newdetail.ItemNumber = part.PartNumber + "-" + part.OemVendorCode;
            if (part.OemDivision != "") { newdetail.ItemNumber = newdetail.ItemNumber + "-" + part.OemDivision; }
            newdetail.Description = part.Description;
            newdetail.PartNumber = part.PartNumber;
            newdetail.OemVendor = part.OemVendorCode;
            newdetail.OemDivision = part.OemDivision;
            newdetail.PriceBook = part.PriceBook;
            newdetail.AFS = part.AFS;
            newdetail.QOH = part.Qoh;
            // A nonzero inventory account override on the part wins. Zero means no override, so
            // the caller's default account is used.
            if (part.InventoryAcctOverride != 0)
            {
                newdetail.InvAccountId = part.InventoryAcctOverride;
            }
            else
            {
                newdetail.InvAccountId = inventoryaccountid;
            }
            newdetail.SkuNumber = part.Sku;
            newdetail.UPC = part.Upc;
            newdetail.ManufactureName = part.OemVendorName;
            newdetail.UnitOfMeasure = part.PricingUoM;
            newdetail.PricingUnitOfMeasure = part.PurchaseUoM;
            // SqlDecimal.Round with 2 keeps two decimal places, so a customer price of 12.3449 is
            // stored as 12.34. The explicit cast turns the SqlDecimal back into a decimal.
            newdetail.Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.CustomerWOCore, 2);
            // Cost and AvgCost are copied without rounding, while CostPrice below is the rounded
            // store cost.
            newdetail.Cost = part.CostStoreTotal;
            newdetail.AvgCost = part.AverageCost;
            newdetail.CostPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.CostStoreWOCore, 2);
            // The chained assignment gives ListPrice and ReportListPrice the same rounded value.
            newdetail.ListPrice = newdetail.ReportListPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.ListStoreWOCore, 2);
            newdetail.TradePrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.TradeStoreWOCore, 2);
            newdetail.Special1Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.Special1StoreWOCore, 2);
            newdetail.Special2Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.Special2StoreWOCore, 2);
            newdetail.Special3Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.Special3StoreWOCore, 2);
            newdetail.Bin = part.PrimaryBin;
            // PartSource takes the price book value, the same value stored in PriceBook above.
            newdetail.PartSource = part.PriceBook;
            newdetail.VendorDirectCode = part.IXRAREXDirectPart;
            // OriginalPrice takes a copy of Price only after Price has been rounded, so the two
            // start equal. This line must stay after the Price assignment.
            newdetail.OriginalPrice = newdetail.Price;
            newdetail.NumberOfUnitsInCost = part.NumOfUnitsInCost;
            newdetail.Lic_TypeId = part.LicTypeId;
            newdetail.IsSerialized = part.Serialized;
			newdetail.ReturnIndicator = part.ReturnIndicator;
            return newdetail;
        }

        /// <summary>
        /// Always appends a new part line; unlike the wholegood, trade-in and core adders, it does
        /// not look for a duplicate first. The caller supplies quantity, tax group and default
        /// inventory account, and the customer supplies the back-order contact name and phone.
        /// </summary>
        public ServiceDocumentDetail AddLineItemPart(Customer customer, ProductItem part, decimal quantity, int taxgroupid, int inventoryaccountid)
        {
            // Must run before the price reads further down so the part is priced at the document's
            // level.
            part.CustomerPriceLevel = _pricelevelId;

            ServiceDocumentDetail newdetail;

            // AddNew puts the detail into the document's collection right away, so the line
            // belongs to the document even before its fields are filled.
            newdetail = _items.AddNew();
            // Each part line gets a fresh LinkId. AddLineItemCoreCharge matches lines on a link id
            // passed by its caller, so this value can be used to tie a core line to this part.
            newdetail.LinkId = System.Guid.NewGuid();
            newdetail.LocationId = _locationId;
            newdetail.TaxStatusId = part.TaxStatus;
            newdetail.TaxGroupId = taxgroupid;
            newdetail.LineTypeId = ServiceMaster.eLineType.eItem;
            newdetail.ItemNumber = part.PartNumber + "-" + part.OemVendorCode;
            newdetail.ItemId = part.ProductdetailId;
            if (part.OemDivision != "") { newdetail.ItemNumber = newdetail.ItemNumber + "-" + part.OemDivision; }
            newdetail.ProductId = part.ProductId;
            newdetail.Description = part.Description;
            newdetail.PartNumber = part.PartNumber;
            newdetail.OemVendor = part.OemVendorCode;
            newdetail.OemDivision = part.OemDivision;
            newdetail.PriceBook = part.PriceBook;
            newdetail.AFS = part.AFS;
            newdetail.QOH = part.Qoh;
            if (part.InventoryAcctOverride != 0)
            {
                newdetail.InvAccountId = part.InventoryAcctOverride;
            }
            else
            {
                newdetail.InvAccountId = inventoryaccountid;
            }
            newdetail.SkuNumber = part.Sku;
            newdetail.UPC = part.Upc;
            newdetail.ManufactureName = part.OemVendorName;
            newdetail.UnitOfMeasure = part.PricingUoM;
            newdetail.PricingUnitOfMeasure = part.PurchaseUoM;
            newdetail.Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.CustomerWOCore, 2);
            newdetail.Cost = part.CostStoreTotal;
            newdetail.AvgCost = part.AverageCost;
            newdetail.CostPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.CostStoreWOCore, 2);
            newdetail.ListPrice = newdetail.ReportListPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.ListStoreWOCore, 2);
            newdetail.TradePrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.TradeStoreWOCore, 2);
            newdetail.Special1Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.Special1StoreWOCore, 2);
            newdetail.Special2Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.Special2StoreWOCore, 2);
            newdetail.Special3Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.Special3StoreWOCore, 2);
            // Quantity comes from the caller, while the price fields above are per-unit values
            // from the catalog.
            newdetail.Quantity = quantity;
            newdetail.BackOrderContact = customer.PrimarycontactName;
            newdetail.BackOrderPhone = customer.PrimarycontactPhonenumber;
            newdetail.Bin = part.PrimaryBin;
            newdetail.PartSource = part.PriceBook;
            newdetail.VendorDirectCode = part.IXRAREXDirectPart;
            newdetail.OriginalPrice = newdetail.Price;
            newdetail.NumberOfUnitsInCost = part.NumOfUnitsInCost;
            newdetail.Lic_TypeId = part.LicTypeId;
            newdetail.IsSerialized = part.Serialized;
			newdetail.ReturnIndicator = part.ReturnIndicator;

            return newdetail;
        }
        /// <summary>
        /// Adds a wholegood line, or returns the existing one if GetDetailByItem finds a wholegood
        /// line with this Id and an empty link. An existing line comes back untouched, so a
        /// different taxgroupid passed on that call is not applied.
        /// </summary>
        public ServiceDocumentDetail AddLineItemWholegood(Customer customer, WholegoodItem wholegood , int taxgroupid)
        {
            ServiceDocumentDetail newdetail = this.GetDetailByItem(ServiceMaster.eLineType.eWholegood, wholegood.Id, System.Guid.Empty);
            if (newdetail != null)
            {
                return newdetail;
            }
            newdetail = _items.AddNew();
            newdetail.LinkId = System.Guid.NewGuid();
            newdetail.LocationId = _locationId;
            newdetail.TaxStatusId = wholegood.TaxableStatusID;
            newdetail.TaxGroupId = taxgroupid;
            newdetail.LineTypeId = ServiceMaster.eLineType.eWholegood;
            newdetail.ItemNumber = wholegood.StockNumber;
            newdetail.Description = wholegood.Description;
            newdetail.ItemId = wholegood.Id;
            newdetail.InvAccountId = wholegood.InventoryAccountId;
            newdetail.CustomerRevaccountId = wholegood.RevenueAccountId;
            // A wholegood line is priced at its asking price, with cost and average cost zero and
            // quantity fixed at one.
            newdetail.Price = wholegood.AskingPrice;
            newdetail.Cost = decimal.Zero;
            newdetail.AvgCost = decimal.Zero;
            newdetail.Quantity = decimal.One;
            return newdetail;
        }
        /// <summary>
        /// Adds a trade-in line, or returns the existing line for this trade-in Id with an empty
        /// link. Unlike the wholegood adder, it takes the revenue and inventory accounts from the
        /// caller, not from the item.
        /// </summary>
        public ServiceDocumentDetail AddLineItemTradeIn(Customer customer, Wholegood tradein, int taxgroupid, int revenueaccountid, int inventoryaccountid,decimal tradeinamount,decimal overallowanceamount)
        {
            ServiceDocumentDetail newdetail = this.GetDetailByItem(ServiceMaster.eLineType.eTradeIn, tradein.Id, System.Guid.Empty);
            if (newdetail != null)
            {
                return newdetail;
            }
            newdetail = _items.AddNew();
            newdetail.LinkId = System.Guid.NewGuid();
            newdetail.LocationId = _locationId;
            newdetail.TaxStatusId = tradein.TaxableStatusID;
            newdetail.TaxGroupId = taxgroupid;
            newdetail.LineTypeId = ServiceMaster.eLineType.eTradeIn;
            newdetail.Description = tradein.Description;
            newdetail.ItemNumber = tradein.StockNumber;
            newdetail.ItemId = tradein.Id;
            newdetail.CustomerRevaccountId = revenueaccountid;
            newdetail.InvAccountId = inventoryaccountid;
            // Price holds the trade-in amount passed by the caller. The over-allowance is kept
            // apart in OverAllowance, not added into Price.
            newdetail.Price = tradeinamount;
            newdetail.Cost = decimal.Zero;
            newdetail.AvgCost = decimal.Zero;
            newdetail.Quantity = decimal.One;
            newdetail.OverAllowance = overallowanceamount;
            return newdetail;
        }


        /// <summary>
        /// Re-copies core data onto an existing core-charge line. It uses the with-core (PCore)
        /// price fields instead of the without-core (WOCore) fields that the part methods use.
        /// Quantity, LinkId and tax group are left as they are.
        /// </summary>
        public ServiceDocumentDetail UpdateLineItemCoreCharge(ServiceDocumentDetail newdetail, ProductItem core, int inventoryaccountid,int coredays)
        {
            newdetail.TaxStatusId = core.TaxStatus;
            newdetail.ItemNumber = core.PartNumber + "-" + core.OemVendorCode;
            if (core.OemDivision != "") { newdetail.ItemNumber = newdetail.ItemNumber + "-" + core.OemDivision; }
            newdetail.Description = core.Description;
            newdetail.PartNumber = core.PartNumber;
            newdetail.OemVendor = core.OemVendorCode;
            newdetail.OemDivision = core.OemDivision;
            newdetail.PriceBook = core.PriceBook;
            newdetail.AFS = core.AFS;
            newdetail.QOH = core.Qoh;
            if (core.InventoryAcctOverride != 0)
            {
                newdetail.InvAccountId = core.InventoryAcctOverride;
            }
            else
            {
                newdetail.InvAccountId = inventoryaccountid;
            }
            newdetail.Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.CustomerPCore, 2);
            // Cost keeps the unrounded store core cost, CostPrice gets the same value rounded to
            // two places, and AvgCost is not touched here.
            newdetail.Cost = core.CostStorePCore;
            newdetail.CostPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.CostStorePCore, 2);
            newdetail.ListPrice = newdetail.ReportListPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.ListStorePCore, 2);
            newdetail.TradePrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.TradeStorePCore, 2);
            newdetail.Special1Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.Special1StorePCore, 2);
            newdetail.Special2Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.Special2StorePCore, 2);
            newdetail.Special3Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.Special3StorePCore, 2);
            // CoreDays is overwritten with the caller's value on every update.
            newdetail.CoreDays = coredays;
            newdetail.OriginalPrice = newdetail.Price;
            return newdetail;
        }

        /// <summary>
        /// Adds a core-charge line, or returns the existing one. The lookup key includes linkid, so
        /// the same core product can have one line per link id. For example, two part lines with
        /// different LinkIds can each have their own core charge.
        /// </summary>
        public ServiceDocumentDetail AddLineItemCoreCharge(ProductItem core, decimal quantity, Guid linkid,int taxgroupid , int inventoryaccountid, int coredays)
        {
            ServiceDocumentDetail newdetail = this.GetDetailByItem(ServiceMaster.eLineType.eCoreCharge, core.ProductdetailId, linkid);

            if (newdetail != null)
            {
                return newdetail;
            }
            // No new Guid is made here; the line keeps the caller's linkid, which is also what the
            // duplicate lookup above matched on.
            newdetail = _items.AddNew();
            newdetail.LocationId = _locationId;
            newdetail.LineTypeId = ServiceMaster.eLineType.eCoreCharge;
            newdetail.TaxStatusId = core.TaxStatus;
            newdetail.TaxGroupId = taxgroupid;
            newdetail.LinkId = linkid;
            newdetail.ItemNumber = core.PartNumber + "-" + core.OemVendorCode;
            newdetail.ItemId = core.ProductdetailId;
            if (core.OemDivision != "") { newdetail.ItemNumber = newdetail.ItemNumber + "-" + core.OemDivision; }
            newdetail.ProductId = core.ProductId;
            newdetail.Description = core.Description;
            newdetail.PartNumber = core.PartNumber;
            newdetail.OemVendor = core.OemVendorCode;
            newdetail.OemDivision = core.OemDivision;
            newdetail.PriceBook = core.PriceBook;
            newdetail.AFS = core.AFS;
            newdetail.QOH = core.Qoh;
            if (core.InventoryAcctOverride != 0)
            {
                newdetail.InvAccountId = core.InventoryAcctOverride;
            }
            else
            {
                newdetail.InvAccountId = inventoryaccountid;
            }
            // Prices come from the PCore fields and are rounded to two places like the part
            // prices. OriginalPrice is copied from the rounded Price at the end.
            newdetail.Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.CustomerPCore, 2);
            newdetail.Cost = core.CostStorePCore;
            newdetail.CostPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.CostStorePCore, 2);
            newdetail.ListPrice = newdetail.ReportListPrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.ListStorePCore, 2);
            newdetail.TradePrice = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.TradeStorePCore, 2);
            newdetail.Special1Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.Special1StorePCore, 2);
            newdetail.Special2Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.Special2StorePCore, 2);
            newdetail.Special3Price = (decimal)System.Data.SqlTypes.SqlDecimal.Round(core.Special3StorePCore, 2);
            newdetail.Quantity = quantity;
            newdetail.CoreDays = coredays;
            newdetail.OriginalPrice = newdetail.Price;
            return newdetail;
        }


        /// <summary>
        /// Adds a core-return line, or returns the existing one for this core's DatabaseId. The
        /// lookup uses an empty link even though the new line is stamped with linkid.
        /// </summary>
        public ServiceDocumentDetail AddLineItemCoreReturn(ProductCore corereturn, decimal quantity, Guid linkid,int taxgroupid)
        {
            ServiceDocumentDetail newdetail = this.GetDetailByItem(ServiceMaster.eLineType.eCoreReturn, corereturn.DatabaseId, System.Guid.Empty);
            if (newdetail != null)
            {
                return newdetail;
            }
            newdetail = _items.AddNew();
            newdetail.LocationId = _locationId;
            newdetail.LinkId = linkid;
            // A tax status of 0 on the core return falls back to status 1. Any other value is
            // copied as it is.
            if (corereturn.TaxStatusId == 0) { newdetail.TaxStatusId = 1; }
            else { newdetail.TaxStatusId = corereturn.TaxStatusId; }
            newdetail.TaxGroupId = taxgroupid;
            newdetail.LineTypeId = ServiceMaster.eLineType.eCoreReturn;
            newdetail.ItemNumber = corereturn.ItemNumber;
            newdetail.CorePartNumber = corereturn.PartNumber;
            newdetail.CoreOEMVendor = corereturn.OemVendor;
            newdetail.CoreOEMDivision = corereturn.OemDivision;
            newdetail.CorePricebook = corereturn.Pricebook;
            newdetail.Description = corereturn.Description;
            // Quantity and price are stored negated, so a return of 2 at 15.00 becomes quantity -2
            // and price -15.00. Cost stays positive.
            newdetail.Quantity = corereturn.Quantity * -1;

            newdetail.Price = corereturn.Price * -1;
            newdetail.Cost = corereturn.Cost;
            newdetail.ProductId = corereturn.ProductId;
            newdetail.ItemId = corereturn.DatabaseId;
            // OriginalPrice takes the already negated price.
            newdetail.OriginalPrice = newdetail.Price;
            return newdetail;
        }


        /// <summary>
        /// Re-prices and re-taxes an existing misc line from its fee definition. Lines described as
        /// "Outside Parts" or "Outside Labor" keep their price as is. When both Percentage and
        /// FixedAmount are zero, the price is also left unchanged.
        /// </summary>
        public ServiceDocumentDetail UpdateLineItemMisc(ServiceDocumentDetail newdetail, Customer customer, FeesAndCharge misc, decimal partprice)
        {
            if (misc.Description != "Outside Parts" && misc.Description != "Outside Labor")
            {
                // A percentage fee is Percentage times partprice, limited by the minimum and
                // maximum, where a bound of zero means no bound. For example, 0.05 × 200 = 10; a
                // minimum of 15 gives 15, and a maximum of 8 gives 8. The minimum is checked
                // first, so it wins if both bounds apply.
                if (misc.Percentage > decimal.Zero)
                {
                    decimal amt = misc.Percentage * partprice;
                    if (amt < (decimal)misc.MinimumAmount && misc.MinimumAmount != 0)
                    {
                        newdetail.Price = (decimal)misc.MinimumAmount;
                    }
                    else if (amt > (decimal)misc.MaximumAmount && misc.MaximumAmount != 0)
                    {
                        newdetail.Price = (decimal)misc.MaximumAmount;
                    }
                    else
                    {
                        newdetail.Price = amt;
                    }
                }
                else if (misc.FixedAmount != decimal.Zero)
                {
                    newdetail.Price = misc.FixedAmount;
                }
            }
            newdetail.IgnoreOnShopChargeCalculation = misc.IgnoreOnShopChargeCalculation;
            // Tax type codes map to fixed status ids: "A" to 3, "N" to 2 and "T" to 1. Any other
            // code, including null, takes the customer's own tax status.
            switch (misc.TaxType)
            {
                case "A":
                    newdetail.TaxStatusId = 3; break;
                case "N":
                    newdetail.TaxStatusId = 2; break;
                case "T":
                    newdetail.TaxStatusId = 1; break;
                default:
                    newdetail.TaxStatusId = customer.CTaxStatusId; break;
            }
            // The fee's description is stored as the item number, and its GL account goes into
            // InvAccountId.
            newdetail.ItemNumber = misc.Description;
            newdetail.InvAccountId = misc.GlAccountId;
            newdetail.ProductCode = misc.Code;
            return newdetail;
        }

        /// <summary>
        /// Adds a new misc fee line every time, with no duplicate check. Outside parts and outside
        /// labor get an empty LinkId, and Price is not set for them, so it keeps whatever AddNew
        /// gave it.
        /// </summary>
        public ServiceDocumentDetail AddLineItemMisc(Customer customer, FeesAndCharge misc, decimal quantity, Guid linkid,int taxgroupid, decimal partprice, bool skipCalculation = false)
        {
            ServiceDocumentDetail newdetail;
            newdetail = _items.AddNew(); ;
            if (misc.Description == "Outside Parts" || misc.Description == "Outside Labor")
            {
                newdetail.LinkId = Guid.Empty;
            }
            else
            {
                newdetail.LinkId = linkid;
                // Normal percentage path: the same calculation and clamping as UpdateLineItemMisc,
                // based on partprice.
                if (misc.Percentage > decimal.Zero && !skipCalculation)
                {
                    decimal amt = misc.Percentage * partprice;
                    if (amt < (decimal)misc.MinimumAmount && misc.MinimumAmount != 0)
                    {
                        newdetail.Price = (decimal)misc.MinimumAmount;
                    }
                    else if (amt > (decimal)misc.MaximumAmount && misc.MaximumAmount != 0)
                    {
                        newdetail.Price = (decimal)misc.MaximumAmount;
                    }
                    else
                    {
                        newdetail.Price = amt;
                    }
                }
                else if (misc.Percentage > decimal.Zero && skipCalculation)
                {
                    var amt = partprice;
                    if (amt < (decimal)misc.MinimumAmount && misc.MinimumAmount != 0)
                    {
                        newdetail.Price = (decimal)misc.MinimumAmount;
                    }
                    else if (amt > (decimal)misc.MaximumAmount && misc.MaximumAmount != 0)
                    {
                        newdetail.Price = (decimal)misc.MaximumAmount;
                    }
                    else
                    {
                        newdetail.Price = partprice;
                    }
                }
                else
                {
                    newdetail.Price = misc.FixedAmount;
                }
            }
            newdetail.LocationId = _locationId;
            newdetail.LineTypeId = ServiceMaster.eLineType.eMisc;
            newdetail.IgnoreOnShopChargeCalculation = misc.IgnoreOnShopChargeCalculation;
            switch (misc.TaxType)
            {
                case "A":
                    newdetail.TaxStatusId = 3;break;
                case "N":
                    newdetail.TaxStatusId = 2;break;
                case "T":
                    newdetail.TaxStatusId = 1; break;
                default:
                    newdetail.TaxStatusId = customer.CTaxStatusId; break;
            }
            newdetail.TaxGroupId = taxgroupid;
            newdetail.ItemNumber = misc.Description;
            // Quantity is set to one here and then replaced by the caller's quantity a few lines
            // down, so the line ends with the caller's value.
            newdetail.Quantity = decimal.One;
            newdetail.ItemId = misc.FeeChargeId;
            newdetail.InvAccountId = misc.GlAccountId;
            newdetail.Quantity = quantity;
            newdetail.ItemId = misc.FeeChargeId;
            newdetail.ProductCode = misc.Code;
            return newdetail;
        }
        /// <summary>
        /// Refreshes the description, tax status, GL account and product code of a shop-charge line
        /// from its definition. Price, cost and quantity are not touched.
        /// </summary>
        public ServiceDocumentDetail UpdateLineItemShopCharge(ServiceDocumentDetail newdetail, MiscShopCharge shopcharge, Customer customer)
        {
            newdetail.Description = shopcharge.Description;

            switch (shopcharge.TaxType)
            {
                case "A":
                    newdetail.TaxStatusId = 3; break;
                case "N":
                    newdetail.TaxStatusId = 2; break;
                case "T":
                    newdetail.TaxStatusId = 1; break;
                default:
                    newdetail.TaxStatusId = customer.CTaxStatusId; break;
            }

            newdetail.InvAccountId = shopcharge.GlaccountId;
            newdetail.ProductCode = shopcharge.ProdCodeDesc;
            return newdetail;
        }
        /// <summary>
        /// Adds a new shop-charge line with price and cost zero and quantity one. The line is a
        /// misc-type line marked with IsMiscShopCharge, tied to the given complaint, and given the
        /// item number "MSC". There is no duplicate check.
        /// </summary>
        public ServiceDocumentDetail AddLineItemShopCharge(int complaintid, int taxgroupid, MiscShopCharge shopcharge, Customer customer)
        {
            ServiceDocumentDetail newdetail = _items.AddNew();

            newdetail.Description = shopcharge.Description;
            newdetail.Price = decimal.Zero;
            newdetail.Cost = decimal.Zero;
            newdetail.LocationId = _locationId;
            newdetail.LineTypeId = ServiceMaster.eLineType.eMisc;
            newdetail.ComplaintId = complaintid;
            newdetail.IsMiscShopCharge = true;

            switch (shopcharge.TaxType)
            {
                case "A":
                    newdetail.TaxStatusId = 3; break;
                case "N":
                    newdetail.TaxStatusId = 2; break;
                case "T":
                    newdetail.TaxStatusId = 1; break;
                default:
                    newdetail.TaxStatusId = customer.CTaxStatusId; break;
            }


            newdetail.TaxGroupId = taxgroupid;
            newdetail.ItemNumber = "MSC";
            newdetail.Quantity = decimal.One;
            newdetail.ItemId = shopcharge.MiscshopchargeId;
            newdetail.InvAccountId = shopcharge.GlaccountId;
            newdetail.ProductCode = shopcharge.ProdCodeDesc;
            // The line is flagged as an estimate only when the document itself is a service
            // estimate.
            newdetail.IsEstimate = _documentType == ServiceMaster.eDocumentType.eServiceEstimate;
            return newdetail;
        }


        /// <summary>
        /// Reapplies a rate code to an existing labor line: tax status, every price tier with its
        /// rate type, and the tax group. Revenue accounts are resolved only when accountingcode is
        /// not null; otherwise the line keeps its current accounts. Opcode fields and hours are not
        /// changed, since opcode is not read.
        /// </summary>
        public void UpdateLineItemLabor(ServiceDocumentDetail detail, Customer customer, int taxgroupid, ServiceRateCode ratecode, ServiceOpCode opcode, ServiceAccountingCode accountingcode)
        {
            detail.TaxStatusId = ratecode.TaxablestatusId;
            detail.RatecodeId = ratecode.DatabaseId;
            detail.CostPrice = ratecode.CustomerCostAmt;
            detail.CostRateType = ratecode.CustomerCostRateType;
            detail.ListPrice = detail.ReportListPrice = ratecode.CustomerListAmt;
            detail.ListRateType = ratecode.CustomerListRateType;
            detail.TradePrice = ratecode.CustomerTradeAmt;
            detail.TradeRateType = ratecode.CustomerTradeRateType;
            detail.Special1Price = ratecode.CustomerSpecial1Amt;
            detail.Special1RateType = ratecode.CustomerSpecial1RateType;
            detail.Special2Price = ratecode.CustomerSpecial2Amt;
            detail.Special2RateType = ratecode.CustomerSpecial2RateType;
            detail.Special3Price = ratecode.CustomerSpecial3Amt;
            detail.Special3RateType = ratecode.CustomerSpecial3RateType;
            detail.WarrantyPrice = ratecode.WarrantyAmt;
            detail.WarrantyRateType = ratecode.WarrantyRateType;
            detail.InternalPrice = ratecode.InternalAmt;
            detail.InternalRateType = ratecode.InternalRateType;
            detail.TaxGroupId = taxgroupid;
            // For each of the customer, warranty and internal revenue accounts, a nonzero override
            // on the rate code wins. Otherwise GetLaborRevAccount looks up the account, with its
            // flags choosing warranty, internal or a customer-type account.
            if (accountingcode != null)
            {
                if (ratecode.CustomerlaborrevoverrideId != 0)
                {
                    detail.CustomerRevaccountId = ratecode.CustomerlaborrevoverrideId;
                }
                else
                {
                    detail.CustomerRevaccountId = this.GetLaborRevAccount(customer.CCustomerTypeId, accountingcode, false, false);
                }

                if (ratecode.WarrantylaborrevoverrideId != 0)
                {
                    detail.WarrantyRevaccountId = ratecode.WarrantylaborrevoverrideId;
                }
                else
                {
                    detail.WarrantyRevaccountId = this.GetLaborRevAccount(customer.CCustomerTypeId, accountingcode, true, false);
                }

                if (ratecode.InternallaborrevoverrideId != 0)
                {
                    detail.InternalRevaccountId = ratecode.InternallaborrevoverrideId;
                }
                else
                {
                    detail.InternalRevaccountId = this.GetLaborRevAccount(customer.CCustomerTypeId, accountingcode, false, true);
                }
            }
            detail.IsEstimate = _documentType == ServiceMaster.eDocumentType.eServiceEstimate;
            // Runs last, after every tier price and rate type from the new rate code is in place
            // on the detail.
            detail.SetPriceLevelLabor(_pricelevelId);
        }
        /// <summary>
        /// A lighter overload for changing only the rate code. It applies prices, rate types and
        /// tax status, and applies only nonzero revenue overrides. Without an accounting code,
        /// accounts with no override keep their current value. Tax group and IsEstimate are not
        /// touched.
        /// </summary>
        public void UpdateLineItemLabor(ServiceDocumentDetail newdetail, ServiceRateCode ratecode)
        {
            newdetail.TaxStatusId = ratecode.TaxablestatusId;
            newdetail.RatecodeId = ratecode.DatabaseId;
            newdetail.CostPrice = ratecode.CustomerCostAmt;
            newdetail.CostRateType = ratecode.CustomerCostRateType;
            newdetail.ListPrice = newdetail.ReportListPrice = ratecode.CustomerListAmt;
            newdetail.ListRateType = ratecode.CustomerListRateType;
            newdetail.TradePrice = ratecode.CustomerTradeAmt;
            newdetail.TradeRateType = ratecode.CustomerTradeRateType;
            newdetail.Special1Price = ratecode.CustomerSpecial1Amt;
            newdetail.Special1RateType = ratecode.CustomerSpecial1RateType;
            newdetail.Special2Price = ratecode.CustomerSpecial2Amt;
            newdetail.Special2RateType = ratecode.CustomerSpecial2RateType;
            newdetail.Special3Price = ratecode.CustomerSpecial3Amt;
            newdetail.Special3RateType = ratecode.CustomerSpecial3RateType;
            newdetail.WarrantyPrice = ratecode.WarrantyAmt;
            newdetail.WarrantyRateType = ratecode.WarrantyRateType;
            newdetail.InternalPrice = ratecode.InternalAmt;
            newdetail.InternalRateType = ratecode.InternalRateType;
            if (ratecode.CustomerlaborrevoverrideId != 0)
            {
                newdetail.CustomerRevaccountId = ratecode.CustomerlaborrevoverrideId;
            }

            if (ratecode.WarrantylaborrevoverrideId != 0)
            {
                newdetail.WarrantyRevaccountId = ratecode.WarrantylaborrevoverrideId;
            }

            if (ratecode.InternallaborrevoverrideId != 0)
            {
                newdetail.InternalRevaccountId = ratecode.InternallaborrevoverrideId;
            }
            newdetail.SetPriceLevelLabor(_pricelevelId);
        }
        /// <summary>
        /// Fills in a labor line that the caller passes in; unlike the other adders, it does not
        /// call _items.AddNew, so adding the detail to the document is up to the caller. Quantity
        /// is always one. Either opcode or ratecode may be null.
        /// </summary>
        public ServiceDocumentDetail AddLineItemLabor(ServiceDocumentDetail newdetail, Customer customer, int taxgroupid, ServiceRateCode ratecode, ServiceOpCode opcode,
          ServiceAccountingCode accountingcode)
        {
            newdetail.LineTypeId = ServiceMaster.eLineType.eLabor;
            newdetail.Quantity = decimal.One;
            newdetail.LocationId = _locationId;
            newdetail.TaxGroupId = taxgroupid;
            // Without an opcode, item number, description and standard hours are left unset.
            if (opcode != null)
            {
                newdetail.OpcodeId = opcode.DatabaseId;
                newdetail.OpcodeDesc = opcode.Code;
                newdetail.ItemNumber = opcode.Code;
                newdetail.ItemId = opcode.DatabaseId;
                newdetail.Description = opcode.Description;
                newdetail.CustomerStandardHours = opcode.CustomerStdHours;
                newdetail.WarrantyStandardHours = opcode.WarrantyStdHours;
                newdetail.InternalStandardHours = opcode.InternalStdHours;
            }
            // Without a rate code, no prices, tax status or revenue accounts are set and
            // SetPriceLevelLabor is skipped. The customer is read only inside this branch when
            // accountingcode is given.
            if (ratecode != null)
            {
                newdetail.TaxStatusId = ratecode.TaxablestatusId;
                newdetail.RatecodeId = ratecode.DatabaseId;
                newdetail.CostPrice = ratecode.CustomerCostAmt;
                newdetail.CostRateType = ratecode.CustomerCostRateType;
                newdetail.ListPrice = newdetail.ReportListPrice = ratecode.CustomerListAmt;
                newdetail.ListRateType = ratecode.CustomerListRateType;
                newdetail.TradePrice = ratecode.CustomerTradeAmt;
                newdetail.TradeRateType = ratecode.CustomerTradeRateType;
                newdetail.Special1Price = ratecode.CustomerSpecial1Amt;
                newdetail.Special1RateType = ratecode.CustomerSpecial1RateType;
                newdetail.Special2Price = ratecode.CustomerSpecial2Amt;
                newdetail.Special2RateType = ratecode.CustomerSpecial2RateType;
                newdetail.Special3Price = ratecode.CustomerSpecial3Amt;
                newdetail.Special3RateType = ratecode.CustomerSpecial3RateType;
                newdetail.WarrantyPrice = ratecode.WarrantyAmt;
                newdetail.WarrantyRateType = ratecode.WarrantyRateType;
                newdetail.InternalPrice = ratecode.InternalAmt;
                newdetail.InternalRateType = ratecode.InternalRateType;
                if (accountingcode != null)
                {
                    if (ratecode.CustomerlaborrevoverrideId != 0)
                    {
                        newdetail.CustomerRevaccountId = ratecode.CustomerlaborrevoverrideId;
                    }
                    else
                    {
                        newdetail.CustomerRevaccountId = this.GetLaborRevAccount(customer.CCustomerTypeId, accountingcode, false, false);
                    }

                    if (ratecode.WarrantylaborrevoverrideId != 0)
                    {
                        newdetail.WarrantyRevaccountId = ratecode.WarrantylaborrevoverrideId;
                    }
                    else
                    {
                        newdetail.WarrantyRevaccountId = this.GetLaborRevAccount(customer.CCustomerTypeId, accountingcode, true, false);
                    }

                    if (ratecode.InternallaborrevoverrideId != 0)
                    {
                        newdetail.InternalRevaccountId = ratecode.InternallaborrevoverrideId;
                    }
                    else
                    {
                        newdetail.InternalRevaccountId = this.GetLaborRevAccount(customer.CCustomerTypeId, accountingcode, false, true);
                    }
                }
                newdetail.SetPriceLevelLabor(_pricelevelId);
            }
            newdetail.IsEstimate = _documentType == ServiceMaster.eDocumentType.eServiceEstimate;
            return newdetail;
        }

        /// <summary>
        /// Picks a labor revenue account from the accounting code. Warranty is checked before
        /// internal, so if both flags are true the warranty account is returned. Otherwise customer
        /// types 1 to 12 each select one account; for example, type 4 returns the fleet account.
        /// Any other type returns 0.
        /// </summary>
        public int GetLaborRevAccount(int customertype, ServiceAccountingCode accountingcode, bool iswarranty, bool isinternal)
        {
            if (iswarranty) { return accountingcode.WarrantyCompLaborRevAcctID; }
            if (isinternal) { return accountingcode.InternalCompLaborRevAcctID; }

            switch (customertype)
            {
                case 1:
                    return accountingcode.CustCompRetailLaborRevAcctID;
                case 2:
                    return accountingcode.CustCompInternalLaborRevAcctID;
                case 3:
                    return accountingcode.CustCompWarrantyLaborRevAcctID;
                case 4:
                    return accountingcode.CustCompFleetLaborRevAcctID;
                case 5:
                    return accountingcode.CustCompGovernmentLaborRevAcctID;
                case 6:
                    return accountingcode.CustCompContractLaborRevAcctID;
                case 7:
                    return accountingcode.CustCompOther1LaborRevAcctID;
                case 8:
                    return accountingcode.CustCompOther2LaborRevAcctID;
                case 9:
                    return accountingcode.CustCompOther3LaborRevAcctID;
                case 10:
                    return accountingcode.CustCompOther4LaborRevAcctID;
                case 11:
                    return accountingcode.CustCompOther5LaborRevAcctID;
                case 12:
                    return accountingcode.CustCompOther6LaborRevAcctID;
            }
            return 0;
        }


        #endregion CRUD
    }
}
