/*
 * Represents one imported product row as a CSLA editable child object. The object can start empty
 * through NewProductImport or be filled from a SafeDataReader row through GetProductImport. Every
 * property getter and setter runs a CSLA authorization check, and a setter marks the object dirty
 * only when the value really changes. Insert, Update and DeleteSelf are called by a parent
 * ProductImportHeader on a SqlConnection the parent supplies, and they run the AddProductImport,
 * UpdateProductImport and DeleteProductImport stored procedures. Most parameters turn zero numbers
 * and empty strings into NULL, and SafeDataReader turns NULL back into 0, false or an empty string
 * on the next fetch, so both forms read back the same.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ProductImport (editable child object).<br/>
    /// This is a generated <see cref="ProductImport"/> business object.
    /// </summary>
    [Serializable]
    public class ProductImport : BusinessBase<ProductImport>
    {
        #region Business Methods

        private int _id;

        /// <summary>
        /// The DataObjectField arguments mark Id as both the primary key and an identity column for
        /// designers and data-binding tools that read System.ComponentModel metadata.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true asks CSLA to throw a security exception rather than return false
                // when the current user may not read Id. Every other getter in the class follows
                // the same pattern, so a denied read fails loudly instead of returning a default
                // value.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        /// <summary>
        /// Foreign key to the owning header, loaded from ProductImportHeader_ID.
        /// AddInsertParameters overwrites it with parent.Id before each insert, while
        /// AddUpdateParameters sends whatever value it already holds.
        /// </summary>
        private int _productimportheaderId;

        public int ProductimportheaderId
        {
            get
            {
                CanReadProperty("ProductimportheaderId", true);
                return _productimportheaderId;
            }
            set
            {
                // Passing true asks CSLA to throw when the current user may not write this
                // property, so the assignment below is never reached on a denied write. Every
                // setter in the class starts with the same check.
                CanWriteProperty("ProductimportheaderId", true);
                // Setting the value it already holds is a no-op: the object stays clean, no rule
                // runs and no change notification is raised.
                if (!_productimportheaderId.Equals(value))
                {
                    _productimportheaderId = value;
                    // PropertyHasChanged marks the object dirty, reruns the validation rules
                    // registered under this exact name and raises the change notification. The
                    // string must match the property name or rules keyed by the name will not run.
                    PropertyHasChanged("ProductimportheaderId");
                }
            }
        }

        /// <summary>
        /// Part number from Part_Number, limited to 35 characters by AddCommonRules. Unlike most
        /// strings here, both insert and update send it as-is, so an empty value goes to the
        /// procedure as an empty string rather than NULL.
        /// </summary>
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
                // Turning null into an empty string keeps the field non-null. The Equals call
                // below and the Length tests in the parameter builders depend on that. As a
                // result, assigning null to a field that is already empty counts as no change.
                if (value == null) value = string.Empty;
                // String.Equals here is an ordinal, case-sensitive comparison, so a change only in
                // letter case, such as "ab12" to "AB12", still marks the object dirty.
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }

        /// <summary>
        /// Price book code from the PriceBook column, limited to 10 characters. It is sent
        /// unchanged, even when empty, and is kept separately from the integer PricebookId.
        /// </summary>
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

        /// <summary>
        /// Vendor number text from the OEMVendorNumber column, limited to 10 characters. It is sent
        /// unchanged, even when empty, and is stored apart from the integer OemVendor.
        /// </summary>
        private string _oEMVendorNumber = string.Empty;

        public string OEMVendorNumber
        {
            get
            {
                CanReadProperty("OEMVendorNumber", true);
                return _oEMVendorNumber;
            }
            set
            {
                CanWriteProperty("OEMVendorNumber", true);
                if (value == null) value = string.Empty;
                if (!_oEMVendorNumber.Equals(value))
                {
                    _oEMVendorNumber = value;
                    PropertyHasChanged("OEMVendorNumber");
                }
            }
        }

        /// <summary>
        /// Division text from OEM_Division, limited to 15 characters. Like PartNumber, it goes to
        /// both procedures unchanged, even when empty.
        /// </summary>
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

        /// <summary>
        /// Description from the Description column, limited to 255 characters. Both parameter
        /// builders send an empty value as NULL, and the next fetch reads that NULL back as an
        /// empty string.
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

        /// <summary>
        /// UserDescription column, limited to 255 characters. An empty value is written as NULL on
        /// both insert and update.
        /// </summary>
        private string _userDescription = string.Empty;

        public string UserDescription
        {
            get
            {
                CanReadProperty("UserDescription", true);
                return _userDescription;
            }
            set
            {
                CanWriteProperty("UserDescription", true);
                if (value == null) value = string.Empty;
                if (!_userDescription.Equals(value))
                {
                    _userDescription = value;
                    PropertyHasChanged("UserDescription");
                }
            }
        }

        /// <summary>
        /// PrimaryBin column, limited to 10 characters by the rules. An empty value is written as
        /// NULL.
        /// </summary>
        private string _primaryBin = string.Empty;

        public string PrimaryBin
        {
            get
            {
                CanReadProperty("PrimaryBin", true);
                return _primaryBin;
            }
            set
            {
                CanWriteProperty("PrimaryBin", true);
                if (value == null) value = string.Empty;
                if (!_primaryBin.Equals(value))
                {
                    _primaryBin = value;
                    PropertyHasChanged("PrimaryBin");
                }
            }
        }

        /// <summary>
        /// Cost column. Both parameter builders send 0 as NULL. For example, 0m is written as
        /// DBNull and 12.50m as 12.50, and GetDecimal later reads the NULL back as 0.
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
                // Decimal.Equals compares numeric value regardless of scale, so changing 1.0m to
                // 1.00m does not count as a change.
                if (!_cost.Equals(value))
                {
                    _cost = value;
                    PropertyHasChanged("Cost");
                }
            }
        }

        /// <summary>
        /// Core column. It is stored as NULL when the value is 0, so a real zero and a missing
        /// value cannot be told apart after a round trip.
        /// </summary>
        private decimal _core;

        public decimal Core
        {
            get
            {
                CanReadProperty("Core", true);
                return _core;
            }
            set
            {
                CanWriteProperty("Core", true);
                if (!_core.Equals(value))
                {
                    _core = value;
                    PropertyHasChanged("Core");
                }
            }
        }

        /// <summary>
        /// List column. A value of 0 is written as NULL and read back as 0.
        /// </summary>
        private decimal _list;

        public decimal List
        {
            get
            {
                CanReadProperty("List", true);
                return _list;
            }
            set
            {
                CanWriteProperty("List", true);
                if (!_list.Equals(value))
                {
                    _list = value;
                    PropertyHasChanged("List");
                }
            }
        }

        /// <summary>
        /// Trade column, sent as NULL when 0 on both insert and update.
        /// </summary>
        private decimal _trade;

        public decimal Trade
        {
            get
            {
                CanReadProperty("Trade", true);
                return _trade;
            }
            set
            {
                CanWriteProperty("Trade", true);
                if (!_trade.Equals(value))
                {
                    _trade = value;
                    PropertyHasChanged("Trade");
                }
            }
        }

        /// <summary>
        /// Special1 column, written as NULL when it is 0.
        /// </summary>
        private decimal _special1;

        public decimal Special1
        {
            get
            {
                CanReadProperty("Special1", true);
                return _special1;
            }
            set
            {
                CanWriteProperty("Special1", true);
                if (!_special1.Equals(value))
                {
                    _special1 = value;
                    PropertyHasChanged("Special1");
                }
            }
        }

        /// <summary>
        /// Special2 column, written as NULL when it is 0.
        /// </summary>
        private decimal _special2;

        public decimal Special2
        {
            get
            {
                CanReadProperty("Special2", true);
                return _special2;
            }
            set
            {
                CanWriteProperty("Special2", true);
                if (!_special2.Equals(value))
                {
                    _special2 = value;
                    PropertyHasChanged("Special2");
                }
            }
        }

        /// <summary>
        /// Special3 column, written as NULL when it is 0.
        /// </summary>
        private decimal _special3;

        public decimal Special3
        {
            get
            {
                CanReadProperty("Special3", true);
                return _special3;
            }
            set
            {
                CanWriteProperty("Special3", true);
                if (!_special3.Equals(value))
                {
                    _special3 = value;
                    PropertyHasChanged("Special3");
                }
            }
        }

        /// <summary>
        /// VarianceCost column. Nothing in this class computes it from other fields; it is loaded
        /// and saved as given, with 0 sent as NULL.
        /// </summary>
        private decimal _varianceCost;

        public decimal VarianceCost
        {
            get
            {
                CanReadProperty("VarianceCost", true);
                return _varianceCost;
            }
            set
            {
                CanWriteProperty("VarianceCost", true);
                if (!_varianceCost.Equals(value))
                {
                    _varianceCost = value;
                    PropertyHasChanged("VarianceCost");
                }
            }
        }

        /// <summary>
        /// VarianceCore column. It is loaded and saved as given, and 0 is sent as NULL.
        /// </summary>
        private decimal _varianceCore;

        public decimal VarianceCore
        {
            get
            {
                CanReadProperty("VarianceCore", true);
                return _varianceCore;
            }
            set
            {
                CanWriteProperty("VarianceCore", true);
                if (!_varianceCore.Equals(value))
                {
                    _varianceCore = value;
                    PropertyHasChanged("VarianceCore");
                }
            }
        }

        /// <summary>
        /// VarianceList column. It is stored as given, with 0 written as NULL.
        /// </summary>
        private decimal _varianceList;

        public decimal VarianceList
        {
            get
            {
                CanReadProperty("VarianceList", true);
                return _varianceList;
            }
            set
            {
                CanWriteProperty("VarianceList", true);
                if (!_varianceList.Equals(value))
                {
                    _varianceList = value;
                    PropertyHasChanged("VarianceList");
                }
            }
        }

        /// <summary>
        /// VarianceTrade column. It is stored as given, with 0 written as NULL.
        /// </summary>
        private decimal _varianceTrade;

        public decimal VarianceTrade
        {
            get
            {
                CanReadProperty("VarianceTrade", true);
                return _varianceTrade;
            }
            set
            {
                CanWriteProperty("VarianceTrade", true);
                if (!_varianceTrade.Equals(value))
                {
                    _varianceTrade = value;
                    PropertyHasChanged("VarianceTrade");
                }
            }
        }

        /// <summary>
        /// VarianceSpecial1 column. A zero value is written as NULL.
        /// </summary>
        private decimal _varianceSpecial1;

        public decimal VarianceSpecial1
        {
            get
            {
                CanReadProperty("VarianceSpecial1", true);
                return _varianceSpecial1;
            }
            set
            {
                CanWriteProperty("VarianceSpecial1", true);
                if (!_varianceSpecial1.Equals(value))
                {
                    _varianceSpecial1 = value;
                    PropertyHasChanged("VarianceSpecial1");
                }
            }
        }

        /// <summary>
        /// VarianceSpecial2 column. A zero value is written as NULL.
        /// </summary>
        private decimal _varianceSpecial2;

        public decimal VarianceSpecial2
        {
            get
            {
                CanReadProperty("VarianceSpecial2", true);
                return _varianceSpecial2;
            }
            set
            {
                CanWriteProperty("VarianceSpecial2", true);
                if (!_varianceSpecial2.Equals(value))
                {
                    _varianceSpecial2 = value;
                    PropertyHasChanged("VarianceSpecial2");
                }
            }
        }

        /// <summary>
        /// VarianceSpecial3 column. A zero value is written as NULL.
        /// </summary>
        private decimal _varianceSpecial3;

        public decimal VarianceSpecial3
        {
            get
            {
                CanReadProperty("VarianceSpecial3", true);
                return _varianceSpecial3;
            }
            set
            {
                CanWriteProperty("VarianceSpecial3", true);
                if (!_varianceSpecial3.Equals(value))
                {
                    _varianceSpecial3 = value;
                    PropertyHasChanged("VarianceSpecial3");
                }
            }
        }

        /// <summary>
        /// Weight is kept as text, not as a number, and is limited to 10 characters. An empty value
        /// is written as NULL.
        /// </summary>
        private string _weight = string.Empty;

        public string Weight
        {
            get
            {
                CanReadProperty("Weight", true);
                return _weight;
            }
            set
            {
                CanWriteProperty("Weight", true);
                if (value == null) value = string.Empty;
                if (!_weight.Equals(value))
                {
                    _weight = value;
                    PropertyHasChanged("Weight");
                }
            }
        }

        /// <summary>
        /// PackageMultiple column. A value of 0 is written as NULL.
        /// </summary>
        private decimal _packageMultiple;

        public decimal PackageMultiple
        {
            get
            {
                CanReadProperty("PackageMultiple", true);
                return _packageMultiple;
            }
            set
            {
                CanWriteProperty("PackageMultiple", true);
                if (!_packageMultiple.Equals(value))
                {
                    _packageMultiple = value;
                    PropertyHasChanged("PackageMultiple");
                }
            }
        }

        /// <summary>
        /// NumOfPricingUnitsIncludedInCost column. A value of 0 is written as NULL.
        /// </summary>
        private decimal _numOfPricingUnitsIncludedInCost;

        public decimal NumOfPricingUnitsIncludedInCost
        {
            get
            {
                CanReadProperty("NumOfPricingUnitsIncludedInCost", true);
                return _numOfPricingUnitsIncludedInCost;
            }
            set
            {
                CanWriteProperty("NumOfPricingUnitsIncludedInCost", true);
                if (!_numOfPricingUnitsIncludedInCost.Equals(value))
                {
                    _numOfPricingUnitsIncludedInCost = value;
                    PropertyHasChanged("NumOfPricingUnitsIncludedInCost");
                }
            }
        }

        /// <summary>
        /// Current_Description column, limited to 255 characters. An empty value is written as
        /// NULL.
        /// </summary>
        private string _currentDescription = string.Empty;

        public string CurrentDescription
        {
            get
            {
                CanReadProperty("CurrentDescription", true);
                return _currentDescription;
            }
            set
            {
                CanWriteProperty("CurrentDescription", true);
                if (value == null) value = string.Empty;
                if (!_currentDescription.Equals(value))
                {
                    _currentDescription = value;
                    PropertyHasChanged("CurrentDescription");
                }
            }
        }

        /// <summary>
        /// Mapped to the Current_UserDescription column even though the property name uses a
        /// lower-case d. It is limited to 255 characters, and an empty value is written as NULL.
        /// </summary>
        private string _currentUserdescription = string.Empty;

        public string CurrentUserdescription
        {
            get
            {
                CanReadProperty("CurrentUserdescription", true);
                return _currentUserdescription;
            }
            set
            {
                CanWriteProperty("CurrentUserdescription", true);
                if (value == null) value = string.Empty;
                if (!_currentUserdescription.Equals(value))
                {
                    _currentUserdescription = value;
                    PropertyHasChanged("CurrentUserdescription");
                }
            }
        }

        /// <summary>
        /// Current_PrimaryBin column, limited to 10 characters. An empty value is written as NULL.
        /// </summary>
        private string _currentPrimarybin = string.Empty;

        public string CurrentPrimarybin
        {
            get
            {
                CanReadProperty("CurrentPrimarybin", true);
                return _currentPrimarybin;
            }
            set
            {
                CanWriteProperty("CurrentPrimarybin", true);
                if (value == null) value = string.Empty;
                if (!_currentPrimarybin.Equals(value))
                {
                    _currentPrimarybin = value;
                    PropertyHasChanged("CurrentPrimarybin");
                }
            }
        }

        /// <summary>
        /// Current_Cost column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentCost;

        public decimal CurrentCost
        {
            get
            {
                CanReadProperty("CurrentCost", true);
                return _currentCost;
            }
            set
            {
                CanWriteProperty("CurrentCost", true);
                if (!_currentCost.Equals(value))
                {
                    _currentCost = value;
                    PropertyHasChanged("CurrentCost");
                }
            }
        }

        /// <summary>
        /// Current_Core column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentCore;

        public decimal CurrentCore
        {
            get
            {
                CanReadProperty("CurrentCore", true);
                return _currentCore;
            }
            set
            {
                CanWriteProperty("CurrentCore", true);
                if (!_currentCore.Equals(value))
                {
                    _currentCore = value;
                    PropertyHasChanged("CurrentCore");
                }
            }
        }

        /// <summary>
        /// Current_List column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentList;

        public decimal CurrentList
        {
            get
            {
                CanReadProperty("CurrentList", true);
                return _currentList;
            }
            set
            {
                CanWriteProperty("CurrentList", true);
                if (!_currentList.Equals(value))
                {
                    _currentList = value;
                    PropertyHasChanged("CurrentList");
                }
            }
        }

        /// <summary>
        /// Current_Trade column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentTrade;

        public decimal CurrentTrade
        {
            get
            {
                CanReadProperty("CurrentTrade", true);
                return _currentTrade;
            }
            set
            {
                CanWriteProperty("CurrentTrade", true);
                if (!_currentTrade.Equals(value))
                {
                    _currentTrade = value;
                    PropertyHasChanged("CurrentTrade");
                }
            }
        }

        /// <summary>
        /// Current_Special1 column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentSpecial1;

        public decimal CurrentSpecial1
        {
            get
            {
                CanReadProperty("CurrentSpecial1", true);
                return _currentSpecial1;
            }
            set
            {
                CanWriteProperty("CurrentSpecial1", true);
                if (!_currentSpecial1.Equals(value))
                {
                    _currentSpecial1 = value;
                    PropertyHasChanged("CurrentSpecial1");
                }
            }
        }

        /// <summary>
        /// Current_Special2 column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentSpecial2;

        public decimal CurrentSpecial2
        {
            get
            {
                CanReadProperty("CurrentSpecial2", true);
                return _currentSpecial2;
            }
            set
            {
                CanWriteProperty("CurrentSpecial2", true);
                if (!_currentSpecial2.Equals(value))
                {
                    _currentSpecial2 = value;
                    PropertyHasChanged("CurrentSpecial2");
                }
            }
        }

        /// <summary>
        /// Current_Special3 column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentSpecial3;

        public decimal CurrentSpecial3
        {
            get
            {
                CanReadProperty("CurrentSpecial3", true);
                return _currentSpecial3;
            }
            set
            {
                CanWriteProperty("CurrentSpecial3", true);
                if (!_currentSpecial3.Equals(value))
                {
                    _currentSpecial3 = value;
                    PropertyHasChanged("CurrentSpecial3");
                }
            }
        }

        /// <summary>
        /// Current_Weight column, kept as text and limited to 10 characters. An empty value is
        /// written as NULL.
        /// </summary>
        private string _currentWeight = string.Empty;

        public string CurrentWeight
        {
            get
            {
                CanReadProperty("CurrentWeight", true);
                return _currentWeight;
            }
            set
            {
                CanWriteProperty("CurrentWeight", true);
                if (value == null) value = string.Empty;
                if (!_currentWeight.Equals(value))
                {
                    _currentWeight = value;
                    PropertyHasChanged("CurrentWeight");
                }
            }
        }

        /// <summary>
        /// Current_PackageMultiple column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentPackagemultiple;

        public decimal CurrentPackagemultiple
        {
            get
            {
                CanReadProperty("CurrentPackagemultiple", true);
                return _currentPackagemultiple;
            }
            set
            {
                CanWriteProperty("CurrentPackagemultiple", true);
                if (!_currentPackagemultiple.Equals(value))
                {
                    _currentPackagemultiple = value;
                    PropertyHasChanged("CurrentPackagemultiple");
                }
            }
        }

        /// <summary>
        /// Current_NumOfPricingUnitsIncludedInCost column. A value of 0 is sent as NULL.
        /// </summary>
        private decimal _currentNumofpricingunitsincludedincost;

        public decimal CurrentNumofpricingunitsincludedincost
        {
            get
            {
                CanReadProperty("CurrentNumofpricingunitsincludedincost", true);
                return _currentNumofpricingunitsincludedincost;
            }
            set
            {
                CanWriteProperty("CurrentNumofpricingunitsincludedincost", true);
                if (!_currentNumofpricingunitsincludedincost.Equals(value))
                {
                    _currentNumofpricingunitsincludedincost = value;
                    PropertyHasChanged("CurrentNumofpricingunitsincludedincost");
                }
            }
        }

        /// <summary>
        /// Ignore_Import flag. AddInsertParameters sends false as NULL and true as true, while
        /// AddUpdateParameters always sends the plain boolean. GetBoolean reads NULL as false
        /// either way.
        /// </summary>
        private bool _ignoreImport;

        public bool IgnoreImport
        {
            get
            {
                CanReadProperty("IgnoreImport", true);
                return _ignoreImport;
            }
            set
            {
                CanWriteProperty("IgnoreImport", true);
                if (!_ignoreImport.Equals(value))
                {
                    _ignoreImport = value;
                    PropertyHasChanged("IgnoreImport");
                }
            }
        }

        /// <summary>
        /// New_Item flag. Insert sends false as NULL, and update sends the plain boolean.
        /// </summary>
        private bool _newItem;

        public bool NewItem
        {
            get
            {
                CanReadProperty("NewItem", true);
                return _newItem;
            }
            set
            {
                CanWriteProperty("NewItem", true);
                if (!_newItem.Equals(value))
                {
                    _newItem = value;
                    PropertyHasChanged("NewItem");
                }
            }
        }

        /// <summary>
        /// Has_Updates flag. Insert sends false as NULL, and update sends the plain boolean.
        /// </summary>
        private bool _hasUpdates;

        public bool HasUpdates
        {
            get
            {
                CanReadProperty("HasUpdates", true);
                return _hasUpdates;
            }
            set
            {
                CanWriteProperty("HasUpdates", true);
                if (!_hasUpdates.Equals(value))
                {
                    _hasUpdates = value;
                    PropertyHasChanged("HasUpdates");
                }
            }
        }

        /// <summary>
        /// Party_ID key. A value of 0 is sent as NULL on both insert and update, and GetInt32 reads
        /// NULL back as 0.
        /// </summary>
        private int _partyId;

        public int PartyId
        {
            get
            {
                CanReadProperty("PartyId", true);
                return _partyId;
            }
            set
            {
                CanWriteProperty("PartyId", true);
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        /// <summary>
        /// Company_ID key. A value of 0 is sent as NULL.
        /// </summary>
        private int _companyId;

        public int CompanyId
        {
            get
            {
                CanReadProperty("CompanyId", true);
                return _companyId;
            }
            set
            {
                CanWriteProperty("CompanyId", true);
                if (!_companyId.Equals(value))
                {
                    _companyId = value;
                    PropertyHasChanged("CompanyId");
                }
            }
        }

        /// <summary>
        /// Product_ID key. A value of 0 is sent as NULL, so an import row not yet tied to a product
        /// stores NULL there.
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
        /// ProductDetail_ID key. A value of 0 is sent as NULL.
        /// </summary>
        private int _productdetailId;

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

        /// <summary>
        /// PriceBook_ID key, separate from the PriceBook text. A value of 0 is sent as NULL.
        /// </summary>
        private int _pricebookId;

        public int PricebookId
        {
            get
            {
                CanReadProperty("PricebookId", true);
                return _pricebookId;
            }
            set
            {
                CanWriteProperty("PricebookId", true);
                if (!_pricebookId.Equals(value))
                {
                    _pricebookId = value;
                    PropertyHasChanged("PricebookId");
                }
            }
        }

        /// <summary>
        /// Integer OEM_Vendor column, separate from the OEMVendorNumber text. A value of 0 is sent
        /// as NULL.
        /// </summary>
        private int _oemVendor;

        public int OemVendor
        {
            get
            {
                CanReadProperty("OemVendor", true);
                return _oemVendor;
            }
            set
            {
                CanWriteProperty("OemVendor", true);
                if (!_oemVendor.Equals(value))
                {
                    _oemVendor = value;
                    PropertyHasChanged("OemVendor");
                }
            }
        }

        /// <summary>
        /// Serialized flag. Insert sends false as NULL, and update sends the plain boolean.
        /// </summary>
        private bool _serialized;

        public bool Serialized
        {
            get
            {
                CanReadProperty("Serialized", true);
                return _serialized;
            }
            set
            {
                CanWriteProperty("Serialized", true);
                if (!_serialized.Equals(value))
                {
                    _serialized = value;
                    PropertyHasChanged("Serialized");
                }
            }
        }

        /// <summary>
        /// Inactive flag. Insert sends false as NULL, and update sends the plain boolean.
        /// </summary>
        private bool _inactive;

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Last_Modified_By column, limited to 50 characters. An empty value is written as NULL.
        /// Insert and Update send whatever value it holds; neither one stamps it.
        /// </summary>
        private string _lastModifiedBy = string.Empty;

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
        /// SmartDate created with emptyIsMin set to false, so an empty date sorts after every real
        /// date. SmartDate is a struct held in a mutable field, and the setter below changes it in
        /// place.
        /// </summary>
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(false);

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Read-only DateTime view of the stored date. With emptyIsMin false, an empty date
                // comes back as DateTime.MaxValue rather than as a blank.
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Text view of the last-modified date and the only way to change it through a property.
        /// Assigning text reparses it into the stored SmartDate.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // SmartDate.Text returns an empty string when the date is empty, so bound controls
                // show a blank instead of the maximum date.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                // The incoming string is compared against the SmartDate value, not against its
                // Text, to decide whether anything changed.
                if (!_lastModifiedDate.Equals(value))
                {
                    // Because _lastModifiedDate is a field, not a local copy, setting Text changes
                    // the stored struct itself. Copying it into a local first would discard the
                    // new date.
                    _lastModifiedDate.Text = value;
                    // No validation rule is registered under LastModifiedDateString, so this call
                    // only marks the object dirty and raises the notification.
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// ExcludeFromUpdates flag, sent as its plain boolean value on both insert and update.
        /// </summary>
        private bool _excludeFromUpdates;

        public bool ExcludeFromUpdates
        {
            get
            {
                CanReadProperty("ExcludeFromUpdates", true);
                return _excludeFromUpdates;
            }
            set
            {
                CanWriteProperty("ExcludeFromUpdates", true);
                if (!_excludeFromUpdates.Equals(value))
                {
                    _excludeFromUpdates = value;
                    PropertyHasChanged("ExcludeFromUpdates");
                }
            }
        }

        /// <summary>
        /// Processed flag, sent as its plain boolean value on both insert and update.
        /// </summary>
        private bool _processed;

        public bool Processed
        {
            get
            {
                CanReadProperty("Processed", true);
                return _processed;
            }
            set
            {
                CanWriteProperty("Processed", true);
                if (!_processed.Equals(value))
                {
                    _processed = value;
                    PropertyHasChanged("Processed");
                }
            }
        }

        /// <summary>
        /// HasException flag, sent as its plain boolean value on both insert and update.
        /// </summary>
        private bool _hasException;

        public bool HasException
        {
            get
            {
                CanReadProperty("HasException", true);
                return _hasException;
            }
            set
            {
                CanWriteProperty("HasException", true);
                if (!_hasException.Equals(value))
                {
                    _hasException = value;
                    PropertyHasChanged("HasException");
                }
            }
        }

        private string _exceptionReason = string.Empty;

        public string ExceptionReason
        {
            get
            {
                CanReadProperty("ExceptionReason", true);
                return _exceptionReason;
            }
            set
            {
                CanWriteProperty("ExceptionReason", true);
                if (value == null) value = string.Empty;
                if (!_exceptionReason.Equals(value))
                {
                    _exceptionReason = value;
                    PropertyHasChanged("ExceptionReason");
                }
            }
        }

        /// <summary>
        /// IsSelected flag, sent as its plain boolean value on both insert and update.
        /// </summary>
        private bool _isSelected;

        public bool IsSelected
        {
            get
            {
                CanReadProperty("IsSelected", true);
                return _isSelected;
            }
            set
            {
                CanWriteProperty("IsSelected", true);
                if (!_isSelected.Equals(value))
                {
                    _isSelected = value;
                    PropertyHasChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// UserDefinedField1 column, limited to 255 characters. An empty value is written as NULL
        /// and read back as an empty string.
        /// </summary>
        private string _userDefinedField1 = string.Empty;

        public string UserDefinedField1
        {
            get
            {
                CanReadProperty("UserDefinedField1", true);
                return _userDefinedField1;
            }
            set
            {
                CanWriteProperty("UserDefinedField1", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField1.Equals(value))
                {
                    _userDefinedField1 = value;
                    PropertyHasChanged("UserDefinedField1");
                }
            }
        }

        /// <summary>
        /// UserDefinedField2 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField2 = string.Empty;

        public string UserDefinedField2
        {
            get
            {
                CanReadProperty("UserDefinedField2", true);
                return _userDefinedField2;
            }
            set
            {
                CanWriteProperty("UserDefinedField2", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField2.Equals(value))
                {
                    _userDefinedField2 = value;
                    PropertyHasChanged("UserDefinedField2");
                }
            }
        }

        /// <summary>
        /// UserDefinedField3 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField3 = string.Empty;

        public string UserDefinedField3
        {
            get
            {
                CanReadProperty("UserDefinedField3", true);
                return _userDefinedField3;
            }
            set
            {
                CanWriteProperty("UserDefinedField3", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField3.Equals(value))
                {
                    _userDefinedField3 = value;
                    PropertyHasChanged("UserDefinedField3");
                }
            }
        }

        /// <summary>
        /// UserDefinedField4 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField4 = string.Empty;

        public string UserDefinedField4
        {
            get
            {
                CanReadProperty("UserDefinedField4", true);
                return _userDefinedField4;
            }
            set
            {
                CanWriteProperty("UserDefinedField4", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField4.Equals(value))
                {
                    _userDefinedField4 = value;
                    PropertyHasChanged("UserDefinedField4");
                }
            }
        }

        /// <summary>
        /// UserDefinedField5 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField5 = string.Empty;

        public string UserDefinedField5
        {
            get
            {
                CanReadProperty("UserDefinedField5", true);
                return _userDefinedField5;
            }
            set
            {
                CanWriteProperty("UserDefinedField5", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField5.Equals(value))
                {
                    _userDefinedField5 = value;
                    PropertyHasChanged("UserDefinedField5");
                }
            }
        }

        /// <summary>
        /// UserDefinedField6 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField6 = string.Empty;

        public string UserDefinedField6
        {
            get
            {
                CanReadProperty("UserDefinedField6", true);
                return _userDefinedField6;
            }
            set
            {
                CanWriteProperty("UserDefinedField6", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField6.Equals(value))
                {
                    _userDefinedField6 = value;
                    PropertyHasChanged("UserDefinedField6");
                }
            }
        }

        /// <summary>
        /// UserDefinedField7 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField7 = string.Empty;

        public string UserDefinedField7
        {
            get
            {
                CanReadProperty("UserDefinedField7", true);
                return _userDefinedField7;
            }
            set
            {
                CanWriteProperty("UserDefinedField7", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField7.Equals(value))
                {
                    _userDefinedField7 = value;
                    PropertyHasChanged("UserDefinedField7");
                }
            }
        }

        /// <summary>
        /// UserDefinedField8 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField8 = string.Empty;

        public string UserDefinedField8
        {
            get
            {
                CanReadProperty("UserDefinedField8", true);
                return _userDefinedField8;
            }
            set
            {
                CanWriteProperty("UserDefinedField8", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField8.Equals(value))
                {
                    _userDefinedField8 = value;
                    PropertyHasChanged("UserDefinedField8");
                }
            }
        }

        /// <summary>
        /// UserDefinedField9 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField9 = string.Empty;

        public string UserDefinedField9
        {
            get
            {
                CanReadProperty("UserDefinedField9", true);
                return _userDefinedField9;
            }
            set
            {
                CanWriteProperty("UserDefinedField9", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField9.Equals(value))
                {
                    _userDefinedField9 = value;
                    PropertyHasChanged("UserDefinedField9");
                }
            }
        }

        /// <summary>
        /// UserDefinedField10 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField10 = string.Empty;

        public string UserDefinedField10
        {
            get
            {
                CanReadProperty("UserDefinedField10", true);
                return _userDefinedField10;
            }
            set
            {
                CanWriteProperty("UserDefinedField10", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField10.Equals(value))
                {
                    _userDefinedField10 = value;
                    PropertyHasChanged("UserDefinedField10");
                }
            }
        }

        /// <summary>
        /// UserDefinedField11 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField11 = string.Empty;

        public string UserDefinedField11
        {
            get
            {
                CanReadProperty("UserDefinedField11", true);
                return _userDefinedField11;
            }
            set
            {
                CanWriteProperty("UserDefinedField11", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField11.Equals(value))
                {
                    _userDefinedField11 = value;
                    PropertyHasChanged("UserDefinedField11");
                }
            }
        }

        /// <summary>
        /// UserDefinedField12 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField12 = string.Empty;

        public string UserDefinedField12
        {
            get
            {
                CanReadProperty("UserDefinedField12", true);
                return _userDefinedField12;
            }
            set
            {
                CanWriteProperty("UserDefinedField12", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField12.Equals(value))
                {
                    _userDefinedField12 = value;
                    PropertyHasChanged("UserDefinedField12");
                }
            }
        }

        /// <summary>
        /// UserDefinedField13 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField13 = string.Empty;

        public string UserDefinedField13
        {
            get
            {
                CanReadProperty("UserDefinedField13", true);
                return _userDefinedField13;
            }
            set
            {
                CanWriteProperty("UserDefinedField13", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField13.Equals(value))
                {
                    _userDefinedField13 = value;
                    PropertyHasChanged("UserDefinedField13");
                }
            }
        }

        /// <summary>
        /// UserDefinedField14 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField14 = string.Empty;

        public string UserDefinedField14
        {
            get
            {
                CanReadProperty("UserDefinedField14", true);
                return _userDefinedField14;
            }
            set
            {
                CanWriteProperty("UserDefinedField14", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField14.Equals(value))
                {
                    _userDefinedField14 = value;
                    PropertyHasChanged("UserDefinedField14");
                }
            }
        }

        /// <summary>
        /// UserDefinedField15 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField15 = string.Empty;

        public string UserDefinedField15
        {
            get
            {
                CanReadProperty("UserDefinedField15", true);
                return _userDefinedField15;
            }
            set
            {
                CanWriteProperty("UserDefinedField15", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField15.Equals(value))
                {
                    _userDefinedField15 = value;
                    PropertyHasChanged("UserDefinedField15");
                }
            }
        }

        /// <summary>
        /// UserDefinedField16 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField16 = string.Empty;

        public string UserDefinedField16
        {
            get
            {
                CanReadProperty("UserDefinedField16", true);
                return _userDefinedField16;
            }
            set
            {
                CanWriteProperty("UserDefinedField16", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField16.Equals(value))
                {
                    _userDefinedField16 = value;
                    PropertyHasChanged("UserDefinedField16");
                }
            }
        }

        /// <summary>
        /// UserDefinedField17 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField17 = string.Empty;

        public string UserDefinedField17
        {
            get
            {
                CanReadProperty("UserDefinedField17", true);
                return _userDefinedField17;
            }
            set
            {
                CanWriteProperty("UserDefinedField17", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField17.Equals(value))
                {
                    _userDefinedField17 = value;
                    PropertyHasChanged("UserDefinedField17");
                }
            }
        }

        /// <summary>
        /// UserDefinedField18 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField18 = string.Empty;

        public string UserDefinedField18
        {
            get
            {
                CanReadProperty("UserDefinedField18", true);
                return _userDefinedField18;
            }
            set
            {
                CanWriteProperty("UserDefinedField18", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField18.Equals(value))
                {
                    _userDefinedField18 = value;
                    PropertyHasChanged("UserDefinedField18");
                }
            }
        }

        /// <summary>
        /// UserDefinedField19 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField19 = string.Empty;

        public string UserDefinedField19
        {
            get
            {
                CanReadProperty("UserDefinedField19", true);
                return _userDefinedField19;
            }
            set
            {
                CanWriteProperty("UserDefinedField19", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField19.Equals(value))
                {
                    _userDefinedField19 = value;
                    PropertyHasChanged("UserDefinedField19");
                }
            }
        }

        /// <summary>
        /// UserDefinedField20 column, limited to 255 characters. An empty value is written as NULL.
        /// </summary>
        private string _userDefinedField20 = string.Empty;

        public string UserDefinedField20
        {
            get
            {
                CanReadProperty("UserDefinedField20", true);
                return _userDefinedField20;
            }
            set
            {
                CanWriteProperty("UserDefinedField20", true);
                if (value == null) value = string.Empty;
                if (!_userDefinedField20.Equals(value))
                {
                    _userDefinedField20 = value;
                    PropertyHasChanged("UserDefinedField20");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField1 column, the Current_ counterpart of UserDefinedField1. It has
        /// the same 255-character rule, and an empty value is written as NULL.
        /// </summary>
        private string _current_UserDefinedField1 = string.Empty;

        public string Current_UserDefinedField1
        {
            get
            {
                CanReadProperty("Current_UserDefinedField1", true);
                return _current_UserDefinedField1;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField1", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField1.Equals(value))
                {
                    _current_UserDefinedField1 = value;
                    PropertyHasChanged("Current_UserDefinedField1");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField2 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField2 = string.Empty;

        public string Current_UserDefinedField2
        {
            get
            {
                CanReadProperty("Current_UserDefinedField2", true);
                return _current_UserDefinedField2;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField2", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField2.Equals(value))
                {
                    _current_UserDefinedField2 = value;
                    PropertyHasChanged("Current_UserDefinedField2");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField3 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField3 = string.Empty;

        public string Current_UserDefinedField3
        {
            get
            {
                CanReadProperty("Current_UserDefinedField3", true);
                return _current_UserDefinedField3;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField3", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField3.Equals(value))
                {
                    _current_UserDefinedField3 = value;
                    PropertyHasChanged("Current_UserDefinedField3");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField4 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField4 = string.Empty;

        public string Current_UserDefinedField4
        {
            get
            {
                CanReadProperty("Current_UserDefinedField4", true);
                return _current_UserDefinedField4;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField4", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField4.Equals(value))
                {
                    _current_UserDefinedField4 = value;
                    PropertyHasChanged("Current_UserDefinedField4");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField5 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField5 = string.Empty;

        public string Current_UserDefinedField5
        {
            get
            {
                CanReadProperty("Current_UserDefinedField5", true);
                return _current_UserDefinedField5;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField5", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField5.Equals(value))
                {
                    _current_UserDefinedField5 = value;
                    PropertyHasChanged("Current_UserDefinedField5");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField6 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField6 = string.Empty;

        public string Current_UserDefinedField6
        {
            get
            {
                CanReadProperty("Current_UserDefinedField6", true);
                return _current_UserDefinedField6;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField6", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField6.Equals(value))
                {
                    _current_UserDefinedField6 = value;
                    PropertyHasChanged("Current_UserDefinedField6");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField7 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField7 = string.Empty;

        public string Current_UserDefinedField7
        {
            get
            {
                CanReadProperty("Current_UserDefinedField7", true);
                return _current_UserDefinedField7;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField7", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField7.Equals(value))
                {
                    _current_UserDefinedField7 = value;
                    PropertyHasChanged("Current_UserDefinedField7");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField8 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField8 = string.Empty;

        public string Current_UserDefinedField8
        {
            get
            {
                CanReadProperty("Current_UserDefinedField8", true);
                return _current_UserDefinedField8;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField8", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField8.Equals(value))
                {
                    _current_UserDefinedField8 = value;
                    PropertyHasChanged("Current_UserDefinedField8");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField9 column. It is limited to 255 characters, and an empty value is
        /// written as NULL.
        /// </summary>
        private string _current_UserDefinedField9 = string.Empty;

        public string Current_UserDefinedField9
        {
            get
            {
                CanReadProperty("Current_UserDefinedField9", true);
                return _current_UserDefinedField9;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField9", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField9.Equals(value))
                {
                    _current_UserDefinedField9 = value;
                    PropertyHasChanged("Current_UserDefinedField9");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField10 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField10 = string.Empty;

        public string Current_UserDefinedField10
        {
            get
            {
                CanReadProperty("Current_UserDefinedField10", true);
                return _current_UserDefinedField10;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField10", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField10.Equals(value))
                {
                    _current_UserDefinedField10 = value;
                    PropertyHasChanged("Current_UserDefinedField10");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField11 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField11 = string.Empty;

        public string Current_UserDefinedField11
        {
            get
            {
                CanReadProperty("Current_UserDefinedField11", true);
                return _current_UserDefinedField11;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField11", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField11.Equals(value))
                {
                    _current_UserDefinedField11 = value;
                    PropertyHasChanged("Current_UserDefinedField11");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField12 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField12 = string.Empty;

        public string Current_UserDefinedField12
        {
            get
            {
                CanReadProperty("Current_UserDefinedField12", true);
                return _current_UserDefinedField12;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField12", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField12.Equals(value))
                {
                    _current_UserDefinedField12 = value;
                    PropertyHasChanged("Current_UserDefinedField12");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField13 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField13 = string.Empty;

        public string Current_UserDefinedField13
        {
            get
            {
                CanReadProperty("Current_UserDefinedField13", true);
                return _current_UserDefinedField13;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField13", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField13.Equals(value))
                {
                    _current_UserDefinedField13 = value;
                    PropertyHasChanged("Current_UserDefinedField13");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField14 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField14 = string.Empty;

        public string Current_UserDefinedField14
        {
            get
            {
                CanReadProperty("Current_UserDefinedField14", true);
                return _current_UserDefinedField14;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField14", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField14.Equals(value))
                {
                    _current_UserDefinedField14 = value;
                    PropertyHasChanged("Current_UserDefinedField14");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField15 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField15 = string.Empty;

        public string Current_UserDefinedField15
        {
            get
            {
                CanReadProperty("Current_UserDefinedField15", true);
                return _current_UserDefinedField15;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField15", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField15.Equals(value))
                {
                    _current_UserDefinedField15 = value;
                    PropertyHasChanged("Current_UserDefinedField15");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField16 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField16 = string.Empty;

        public string Current_UserDefinedField16
        {
            get
            {
                CanReadProperty("Current_UserDefinedField16", true);
                return _current_UserDefinedField16;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField16", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField16.Equals(value))
                {
                    _current_UserDefinedField16 = value;
                    PropertyHasChanged("Current_UserDefinedField16");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField17 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField17 = string.Empty;

        public string Current_UserDefinedField17
        {
            get
            {
                CanReadProperty("Current_UserDefinedField17", true);
                return _current_UserDefinedField17;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField17", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField17.Equals(value))
                {
                    _current_UserDefinedField17 = value;
                    PropertyHasChanged("Current_UserDefinedField17");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField18 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField18 = string.Empty;

        public string Current_UserDefinedField18
        {
            get
            {
                CanReadProperty("Current_UserDefinedField18", true);
                return _current_UserDefinedField18;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField18", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField18.Equals(value))
                {
                    _current_UserDefinedField18 = value;
                    PropertyHasChanged("Current_UserDefinedField18");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField19 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField19 = string.Empty;

        public string Current_UserDefinedField19
        {
            get
            {
                CanReadProperty("Current_UserDefinedField19", true);
                return _current_UserDefinedField19;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField19", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField19.Equals(value))
                {
                    _current_UserDefinedField19 = value;
                    PropertyHasChanged("Current_UserDefinedField19");
                }
            }
        }

        /// <summary>
        /// Current_UserDefinedField20 column. It is limited to 255 characters, and an empty value
        /// is written as NULL.
        /// </summary>
        private string _current_UserDefinedField20 = string.Empty;

        public string Current_UserDefinedField20
        {
            get
            {
                CanReadProperty("Current_UserDefinedField20", true);
                return _current_UserDefinedField20;
            }
            set
            {
                CanWriteProperty("Current_UserDefinedField20", true);
                if (value == null) value = string.Empty;
                if (!_current_UserDefinedField20.Equals(value))
                {
                    _current_UserDefinedField20 = value;
                    PropertyHasChanged("Current_UserDefinedField20");
                }
            }
        }

        /// <summary>
        /// Category column. No length rule is registered for it, so an overlong value passes
        /// validation here and meets only the database's own limit. An empty value is written as
        /// NULL.
        /// </summary>
        private string _category = string.Empty;

        public string Category
        {
            get
            {
                CanReadProperty("Category", true);
                return _category;
            }
            set
            {
                CanWriteProperty("Category", true);
                if (value == null) value = string.Empty;
                if (!_category.Equals(value))
                {
                    _category = value;
                    PropertyHasChanged("Category");
                }
            }
        }

        /// <summary>
        /// Group column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _group = string.Empty;

        public string Group
        {
            get
            {
                CanReadProperty("Group", true);
                return _group;
            }
            set
            {
                CanWriteProperty("Group", true);
                if (value == null) value = string.Empty;
                if (!_group.Equals(value))
                {
                    _group = value;
                    PropertyHasChanged("Group");
                }
            }
        }

        /// <summary>
        /// Class column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _class = string.Empty;

        public string Class
        {
            get
            {
                CanReadProperty("Class", true);
                return _class;
            }
            set
            {
                CanWriteProperty("Class", true);
                if (value == null) value = string.Empty;
                if (!_class.Equals(value))
                {
                    _class = value;
                    PropertyHasChanged("Class");
                }
            }
        }

        /// <summary>
        /// UPC column, kept as text so leading zeros survive. It has no length rule, and an empty
        /// value is written as NULL.
        /// </summary>
        private string _upc = string.Empty;

        public string UPC
        {
            get
            {
                CanReadProperty("UPC", true);
                return _upc;
            }
            set
            {
                CanWriteProperty("UPC", true);
                if (value == null) value = string.Empty;
                if (!_upc.Equals(value))
                {
                    _upc = value;
                    PropertyHasChanged("UPC");
                }
            }
        }

        /// <summary>
        /// SKU column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _sku = string.Empty;

        public string SKU
        {
            get
            {
                CanReadProperty("SKU", true);
                return _sku;
            }
            set
            {
                CanWriteProperty("SKU", true);
                if (value == null) value = string.Empty;
                if (!_sku.Equals(value))
                {
                    _sku = value;
                    PropertyHasChanged("SKU");
                }
            }
        }

        /// <summary>
        /// SecondaryIdentifier column. It has no length rule, and an empty value is written as
        /// NULL.
        /// </summary>
        private string _secondary_identifier = string.Empty;

        public string SecondaryIdentifier
        {
            get
            {
                CanReadProperty("SecondaryIdentifier", true);
                return _secondary_identifier;
            }
            set
            {
                CanWriteProperty("SecondaryIdentifier", true);
                if (value == null) value = string.Empty;
                if (!_secondary_identifier.Equals(value))
                {
                    _secondary_identifier = value;
                    PropertyHasChanged("SecondaryIdentifier");
                }
            }
        }

        /// <summary>
        /// Current_Category column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _current_category = string.Empty;

        public string Current_Category
        {
            get
            {
                CanReadProperty("Current_Category", true);
                return _current_category;
            }
            set
            {
                CanWriteProperty("Current_Category", true);
                if (value == null) value = string.Empty;
                if (!_current_category.Equals(value))
                {
                    _current_category = value;
                    PropertyHasChanged("Current_Category");
                }
            }
        }

        /// <summary>
        /// Current_Group column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _current_group = string.Empty;

        public string Current_Group
        {
            get
            {
                CanReadProperty("Current_Group", true);
                return _current_group;
            }
            set
            {
                CanWriteProperty("Current_Group", true);
                if (value == null) value = string.Empty;
                if (!_current_group.Equals(value))
                {
                    _current_group = value;
                    PropertyHasChanged("Current_Group");
                }
            }
        }

        /// <summary>
        /// Current_Class column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _current_class = string.Empty;

        public string Current_Class
        {
            get
            {
                CanReadProperty("Current_Class", true);
                return _current_class;
            }
            set
            {
                CanWriteProperty("Current_Class", true);
                if (value == null) value = string.Empty;
                if (!_current_class.Equals(value))
                {
                    _current_class = value;
                    PropertyHasChanged("Current_Class");
                }
            }
        }

        /// <summary>
        /// Current_UPC column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _current_upc = string.Empty;

        public string Current_UPC
        {
            get
            {
                CanReadProperty("Current_UPC", true);
                return _current_upc;
            }
            set
            {
                CanWriteProperty("Current_UPC", true);
                if (value == null) value = string.Empty;
                if (!_current_upc.Equals(value))
                {
                    _current_upc = value;
                    PropertyHasChanged("Current_UPC");
                }
            }
        }

        /// <summary>
        /// Current_SKU column. It has no length rule, and an empty value is written as NULL.
        /// </summary>
        private string _current_sku = string.Empty;

        public string Current_SKU
        {
            get
            {
                CanReadProperty("Current_SKU", true);
                return _current_sku;
            }
            set
            {
                CanWriteProperty("Current_SKU", true);
                if (value == null) value = string.Empty;
                if (!_current_sku.Equals(value))
                {
                    _current_sku = value;
                    PropertyHasChanged("Current_SKU");
                }
            }
        }

        /// <summary>
        /// Supplies _id as the value CSLA uses to identify this object. Unsaved objects all report
        /// 0 until ExecuteInsert stores the database-assigned key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Empty hook for object-specific rules. AddBusinessRules calls it after the length rules,
        /// so rules added here run in addition to them, not instead of them.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Each StringMaxLength rule breaks when the named property's text is longer than the
            // limit. A 36-character part number, for example, makes IsValid false, but the setter
            // still stores it because rules only report and do not block the assignment.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PartNumber", 35));
            // Both the PriceBook and OEMVendorNumber codes are capped at 10 characters.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PriceBook", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("OEMVendorNumber", 10));
            // OemDivision allows up to 15 characters.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("OemDivision", 15));
            // The description fields allow up to 255 characters.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDescription", 255));
            // The bin and weight text fields are capped at 10 characters.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PrimaryBin", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Weight", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CurrentDescription", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CurrentUserdescription", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CurrentPrimarybin", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CurrentWeight", 10));
            // LastModifiedBy allows up to 50 characters.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // The twenty UserDefinedField rules and the twenty Current_UserDefinedField rules that
            // follow all use the same 255-character limit, and each property name must match its
            // property exactly.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField3", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField4", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField5", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField6", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField7", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField8", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField9", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField10", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField11", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField12", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField13", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField14", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField15", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField16", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField17", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField18", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField19", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UserDefinedField20", 255));
            // The Current_ counterparts of the user-defined fields get the same 255-character
            // limit.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField3", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField4", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField5", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField6", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField7", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField8", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField9", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField10", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField11", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField12", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField13", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField14", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField15", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField16", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField17", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField18", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField19", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Current_UserDefinedField20", 255));
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Runs while CSLA sets up rules for the type, before the constructor's CheckRules call
            // evaluates them. Common rules go first, then custom ones.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds any object authorization rules
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ProductImport"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ProductImport"/> object.</returns>
        internal static ProductImport NewProductImport()
        {
            // Creates an empty child through the private constructor. Every string starts empty,
            // every number 0 and every flag false.
            return new ProductImport();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="ProductImport"/> object, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="ProductImport"/> object.</returns>
        internal static ProductImport GetProductImport(SafeDataReader dr)
        {
            // Builds a child from the reader's current row. The caller must already have advanced
            // the reader onto a row; this method reads only that one row and does not move the
            // reader.
            return new ProductImport(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductImport"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProductImport()
        {
            // Use factory methods and do not use direct creation.
            ValidationRules.CheckRules();
            // Marking the object as a child means it is saved through its parent collection rather
            // than on its own. Rules were checked just before, so a new object's validity is known
            // as soon as it is created.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductImport"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private ProductImport(SafeDataReader dr)
        {
            // The object is marked as a child before loading, so by the time Fetch runs MarkOld
            // and the rules, it is already in its final child state.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="ProductImport"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // mark old
            MarkOld();

            //check all object rules and property rules
            ValidationRules.CheckRules();
            // load children
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="ProductImport"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _id = dr.GetInt32("ID");
            // FetchObject assigns the fields directly instead of using the setters, so loading
            // neither marks the object dirty nor runs authorization checks. Each column name must
            // be present in the result set, or SafeDataReader fails when it looks up the ordinal.
            _productimportheaderId = dr.GetInt32("ProductImportHeader_ID");
            // SafeDataReader returns an empty string for NULL text, 0 for NULL numbers and false
            // for NULL bits. That is why the string fields never become null and why NULL and 0
            // read back the same.
            _partNumber = dr.GetString("Part_Number");
            _priceBook = dr.GetString("PriceBook");
            _oEMVendorNumber = dr.GetString("OEMVendorNumber");
            _oemDivision = dr.GetString("OEM_Division");
            _description = dr.GetString("Description");
            _userDescription = dr.GetString("UserDescription");
            _primaryBin = dr.GetString("PrimaryBin");
            _cost = dr.GetDecimal("Cost");
            _core = dr.GetDecimal("Core");
            _list = dr.GetDecimal("List");
            _trade = dr.GetDecimal("Trade");
            _special1 = dr.GetDecimal("Special1");
            _special2 = dr.GetDecimal("Special2");
            _special3 = dr.GetDecimal("Special3");
            _varianceCost = dr.GetDecimal("VarianceCost");
            _varianceCore = dr.GetDecimal("VarianceCore");
            _varianceList = dr.GetDecimal("VarianceList");
            _varianceTrade = dr.GetDecimal("VarianceTrade");
            _varianceSpecial1 = dr.GetDecimal("VarianceSpecial1");
            _varianceSpecial2 = dr.GetDecimal("VarianceSpecial2");
            _varianceSpecial3 = dr.GetDecimal("VarianceSpecial3");
            _weight = dr.GetString("Weight");
            _packageMultiple = dr.GetDecimal("PackageMultiple");
            _numOfPricingUnitsIncludedInCost = dr.GetDecimal("NumOfPricingUnitsIncludedInCost");
            _currentDescription = dr.GetString("Current_Description");
            _currentUserdescription = dr.GetString("Current_UserDescription");
            _currentPrimarybin = dr.GetString("Current_PrimaryBin");
            _currentCost = dr.GetDecimal("Current_Cost");
            _currentCore = dr.GetDecimal("Current_Core");
            _currentList = dr.GetDecimal("Current_List");
            _currentTrade = dr.GetDecimal("Current_Trade");
            _currentSpecial1 = dr.GetDecimal("Current_Special1");
            _currentSpecial2 = dr.GetDecimal("Current_Special2");
            _currentSpecial3 = dr.GetDecimal("Current_Special3");
            _currentWeight = dr.GetString("Current_Weight");
            _currentPackagemultiple = dr.GetDecimal("Current_PackageMultiple");
            _currentNumofpricingunitsincludedincost = dr.GetDecimal("Current_NumOfPricingUnitsIncludedInCost");
            _ignoreImport = dr.GetBoolean("Ignore_Import");
            _newItem = dr.GetBoolean("New_Item");
            _hasUpdates = dr.GetBoolean("Has_Updates");
            _partyId = dr.GetInt32("Party_ID");
            _companyId = dr.GetInt32("Company_ID");
            _productId = dr.GetInt32("Product_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _pricebookId = dr.GetInt32("PriceBook_ID");
            _oemVendor = dr.GetInt32("OEM_Vendor");
            _serialized = dr.GetBoolean("Serialized");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the field's own EmptyIsMin keeps the same empty-date convention as the
            // initial value, so a NULL Last_Modified_Date loads as an empty date that sorts last.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _excludeFromUpdates = dr.GetBoolean("ExcludeFromUpdates");
            _processed = dr.GetBoolean("Processed");
            _hasException = dr.GetBoolean("HasException");
            _exceptionReason = dr.GetString("ExceptionReason");
            _isSelected = dr.GetBoolean("IsSelected");
            _userDefinedField1 = dr.GetString("UserDefinedField1");
            _userDefinedField2 = dr.GetString("UserDefinedField2");
            _userDefinedField3 = dr.GetString("UserDefinedField3");
            _userDefinedField4 = dr.GetString("UserDefinedField4");
            _userDefinedField5 = dr.GetString("UserDefinedField5");
            _userDefinedField6 = dr.GetString("UserDefinedField6");
            _userDefinedField7 = dr.GetString("UserDefinedField7");
            _userDefinedField8 = dr.GetString("UserDefinedField8");
            _userDefinedField9 = dr.GetString("UserDefinedField9");
            _userDefinedField10 = dr.GetString("UserDefinedField10");
            _userDefinedField11 = dr.GetString("UserDefinedField11");
            _userDefinedField12 = dr.GetString("UserDefinedField12");
            _userDefinedField13 = dr.GetString("UserDefinedField13");
            _userDefinedField14 = dr.GetString("UserDefinedField14");
            _userDefinedField15 = dr.GetString("UserDefinedField15");
            _userDefinedField16 = dr.GetString("UserDefinedField16");
            _userDefinedField17 = dr.GetString("UserDefinedField17");
            _userDefinedField18 = dr.GetString("UserDefinedField18");
            _userDefinedField19 = dr.GetString("UserDefinedField19");
            _userDefinedField20 = dr.GetString("UserDefinedField20");
            _current_UserDefinedField1 = dr.GetString("Current_UserDefinedField1");
            _current_UserDefinedField2 = dr.GetString("Current_UserDefinedField2");
            _current_UserDefinedField3 = dr.GetString("Current_UserDefinedField3");
            _current_UserDefinedField4 = dr.GetString("Current_UserDefinedField4");
            _current_UserDefinedField5 = dr.GetString("Current_UserDefinedField5");
            _current_UserDefinedField6 = dr.GetString("Current_UserDefinedField6");
            _current_UserDefinedField7 = dr.GetString("Current_UserDefinedField7");
            _current_UserDefinedField8 = dr.GetString("Current_UserDefinedField8");
            _current_UserDefinedField9 = dr.GetString("Current_UserDefinedField9");
            _current_UserDefinedField10 = dr.GetString("Current_UserDefinedField10");
            _current_UserDefinedField11 = dr.GetString("Current_UserDefinedField11");
            _current_UserDefinedField12 = dr.GetString("Current_UserDefinedField12");
            _current_UserDefinedField13 = dr.GetString("Current_UserDefinedField13");
            _current_UserDefinedField14 = dr.GetString("Current_UserDefinedField14");
            _current_UserDefinedField15 = dr.GetString("Current_UserDefinedField15");
            _current_UserDefinedField16 = dr.GetString("Current_UserDefinedField16");
            _current_UserDefinedField17 = dr.GetString("Current_UserDefinedField17");
            _current_UserDefinedField18 = dr.GetString("Current_UserDefinedField18");
            _current_UserDefinedField19 = dr.GetString("Current_UserDefinedField19");
            _current_UserDefinedField20 = dr.GetString("Current_UserDefinedField20");
            _category = dr.GetString("Category");
            _group = dr.GetString("Group");
            _class = dr.GetString("Class");
            _upc = dr.GetString("UPC");
            _sku = dr.GetString("SKU");
            _secondary_identifier = dr.GetString("SecondaryIdentifier");
            _current_category = dr.GetString("Current_Category");
            _current_group = dr.GetString("Current_Group");
            _current_class = dr.GetString("Current_Class");
            _current_upc = dr.GetString("Current_UPC");
            _current_sku = dr.GetString("Current_SKU");
        }

        /// <summary>
        /// Loads child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="ProductImport"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn, ProductImportHeader parent)
        {
            // A clean object is not written at all, so no command runs, _id stays unchanged and
            // the object keeps its current state.
            if (!IsDirty)
            {
                return;
            }

            // The order matters. The row is inserted first, so _id holds the new key before
            // MarkOld clears the new and dirty flags, and only then does UpdateChildren run (it is
            // empty in this class).
            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Inserts a new <see cref="ProductImport"/> object in the database.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn, ProductImportHeader parent)
        {
            // The command is created on the parent's open connection. Disposing it at the end of
            // the using block releases the command but leaves the connection open for the parent's
            // other children.
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddProductImport";
                AddInsertParameters(cm, parent);
                // ExecuteNonQuery runs AddProductImport. Output parameter values are available
                // only after the call returns.
                cm.ExecuteNonQuery();
                // Unboxes the @NewID output as an int. The procedure must assign it an integer,
                // because a NULL output value would make the cast fail before _id is updated.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        /// <summary>
        /// Builds the parameter list for AddProductImport. Parameter names must match the
        /// procedure's declared parameters, since AddWithValue infers each SQL type from the .NET
        /// value it is given.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, ProductImportHeader parent)
        {
            // Parent Key
            _productimportheaderId = parent.Id;
            // The header's Id is copied into the field first, so the in-memory foreign key matches
            // what is inserted. This assignment bypasses the setter and does not raise a change
            // notification.
            cm.Parameters.AddWithValue("@ProductImportHeader_ID", _productimportheaderId);
            // The identifying text fields before the description are always sent as-is, so an
            // empty string reaches the procedure as an empty string.
            cm.Parameters.AddWithValue("@Part_Number", _partNumber);
            cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);
            cm.Parameters.AddWithValue("@OEM_Division", _oemDivision);
            // From here on, most text fields follow one pattern: an empty string is sent as DBNull
            // and anything else as the text.
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
            }

            if (_userDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDescription", _userDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDescription", System.DBNull.Value);
            }

            if (_primaryBin.Length > 0)
            {
                cm.Parameters.AddWithValue("@PrimaryBin", _primaryBin);
            }
            else
            {
                cm.Parameters.AddWithValue("@PrimaryBin", System.DBNull.Value);
            }

            // Numeric fields follow the matching pattern: 0 is sent as DBNull and any other value
            // as itself. For example, Cost 0 becomes NULL and Cost 4.75 becomes 4.75.
            if (_cost != 0)
            {
                cm.Parameters.AddWithValue("@Cost", _cost);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cost", System.DBNull.Value);
            }

            if (_core != 0)
            {
                cm.Parameters.AddWithValue("@Core", _core);
            }
            else
            {
                cm.Parameters.AddWithValue("@Core", System.DBNull.Value);
            }

            if (_list != 0)
            {
                cm.Parameters.AddWithValue("@List", _list);
            }
            else
            {
                cm.Parameters.AddWithValue("@List", System.DBNull.Value);
            }

            if (_trade != 0)
            {
                cm.Parameters.AddWithValue("@Trade", _trade);
            }
            else
            {
                cm.Parameters.AddWithValue("@Trade", System.DBNull.Value);
            }

            if (_special1 != 0)
            {
                cm.Parameters.AddWithValue("@Special1", _special1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Special1", System.DBNull.Value);
            }

            if (_special2 != 0)
            {
                cm.Parameters.AddWithValue("@Special2", _special2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Special2", System.DBNull.Value);
            }

            if (_special3 != 0)
            {
                cm.Parameters.AddWithValue("@Special3", _special3);
            }
            else
            {
                cm.Parameters.AddWithValue("@Special3", System.DBNull.Value);
            }

            if (_varianceCost != 0)
            {
                cm.Parameters.AddWithValue("@VarianceCost", _varianceCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceCost", System.DBNull.Value);
            }

            if (_varianceCore != 0)
            {
                cm.Parameters.AddWithValue("@VarianceCore", _varianceCore);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceCore", System.DBNull.Value);
            }

            if (_varianceList != 0)
            {
                cm.Parameters.AddWithValue("@VarianceList", _varianceList);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceList", System.DBNull.Value);
            }

            if (_varianceTrade != 0)
            {
                cm.Parameters.AddWithValue("@VarianceTrade", _varianceTrade);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceTrade", System.DBNull.Value);
            }

            if (_varianceSpecial1 != 0)
            {
                cm.Parameters.AddWithValue("@VarianceSpecial1", _varianceSpecial1);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceSpecial1", System.DBNull.Value);
            }

            if (_varianceSpecial2 != 0)
            {
                cm.Parameters.AddWithValue("@VarianceSpecial2", _varianceSpecial2);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceSpecial2", System.DBNull.Value);
            }

            if (_varianceSpecial3 != 0)
            {
                cm.Parameters.AddWithValue("@VarianceSpecial3", _varianceSpecial3);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceSpecial3", System.DBNull.Value);
            }

            // Weight is text, so it uses the empty-string test rather than the zero test.
            if (_weight.Length > 0)
            {
                cm.Parameters.AddWithValue("@Weight", _weight);
            }
            else
            {
                cm.Parameters.AddWithValue("@Weight", System.DBNull.Value);
            }

            if (_packageMultiple != 0)
            {
                cm.Parameters.AddWithValue("@PackageMultiple", _packageMultiple);
            }
            else
            {
                cm.Parameters.AddWithValue("@PackageMultiple", System.DBNull.Value);
            }

            if (_numOfPricingUnitsIncludedInCost != 0)
            {
                cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", _numOfPricingUnitsIncludedInCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", System.DBNull.Value);
            }

            // The Current_ text and price fields are converted with the same empty-to-NULL and
            // zero-to-NULL rules as their non-Current counterparts.
            if (_currentDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Description", _currentDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Description", System.DBNull.Value);
            }

            if (_currentUserdescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDescription", _currentUserdescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDescription", System.DBNull.Value);
            }

            if (_currentPrimarybin.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_PrimaryBin", _currentPrimarybin);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_PrimaryBin", System.DBNull.Value);
            }

            if (_currentCost != 0)
            {
                cm.Parameters.AddWithValue("@Current_Cost", _currentCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Cost", System.DBNull.Value);
            }

            if (_currentCore != 0)
            {
                cm.Parameters.AddWithValue("@Current_Core", _currentCore);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Core", System.DBNull.Value);
            }

            if (_currentList != 0)
            {
                cm.Parameters.AddWithValue("@Current_List", _currentList);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_List", System.DBNull.Value);
            }

            if (_currentTrade != 0)
            {
                cm.Parameters.AddWithValue("@Current_Trade", _currentTrade);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Trade", System.DBNull.Value);
            }

            if (_currentSpecial1 != 0)
            {
                cm.Parameters.AddWithValue("@Current_Special1", _currentSpecial1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Special1", System.DBNull.Value);
            }

            if (_currentSpecial2 != 0)
            {
                cm.Parameters.AddWithValue("@Current_Special2", _currentSpecial2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Special2", System.DBNull.Value);
            }

            if (_currentSpecial3 != 0)
            {
                cm.Parameters.AddWithValue("@Current_Special3", _currentSpecial3);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Special3", System.DBNull.Value);
            }

            if (_currentWeight.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Weight", _currentWeight);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Weight", System.DBNull.Value);
            }

            if (_currentPackagemultiple != 0)
            {
                cm.Parameters.AddWithValue("@Current_PackageMultiple", _currentPackagemultiple);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_PackageMultiple", System.DBNull.Value);
            }

            if (_currentNumofpricingunitsincludedincost != 0)
            {
                cm.Parameters.AddWithValue("@Current_NumOfPricingUnitsIncludedInCost", _currentNumofpricingunitsincludedincost);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_NumOfPricingUnitsIncludedInCost", System.DBNull.Value);
            }

            // On insert, false flags are sent as DBNull rather than false. For example,
            // Ignore_Import false becomes NULL and true becomes 1.
            if (_ignoreImport)
            {
                cm.Parameters.AddWithValue("@Ignore_Import", _ignoreImport);
            }
            else
            {
                cm.Parameters.AddWithValue("@Ignore_Import", System.DBNull.Value);
            }

            if (_newItem)
            {
                cm.Parameters.AddWithValue("@New_Item", _newItem);
            }
            else
            {
                cm.Parameters.AddWithValue("@New_Item", System.DBNull.Value);
            }

            if (_hasUpdates)
            {
                cm.Parameters.AddWithValue("@Has_Updates", _hasUpdates);
            }
            else
            {
                cm.Parameters.AddWithValue("@Has_Updates", System.DBNull.Value);
            }

            // Integer keys of 0 are sent as NULL. For example, Product_ID 0 becomes NULL and
            // Product_ID 512 becomes 512.
            if (_partyId != 0)
            {
                cm.Parameters.AddWithValue("@Party_ID", _partyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Party_ID", System.DBNull.Value);
            }

            if (_companyId != 0)
            {
                cm.Parameters.AddWithValue("@Company_ID", _companyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Company_ID", System.DBNull.Value);
            }

            if (_productId != 0)
            {
                cm.Parameters.AddWithValue("@Product_ID", _productId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Product_ID", System.DBNull.Value);
            }

            if (_productdetailId != 0)
            {
                cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ProductDetail_ID", System.DBNull.Value);
            }

            if (_pricebookId != 0)
            {
                cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            }
            else
            {
                cm.Parameters.AddWithValue("@PriceBook_ID", System.DBNull.Value);
            }

            if (_oemVendor != 0)
            {
                cm.Parameters.AddWithValue("@OEM_Vendor", _oemVendor);
            }
            else
            {
                cm.Parameters.AddWithValue("@OEM_Vendor", System.DBNull.Value);
            }

            // Serialized and Inactive follow the insert-time rule of sending false as NULL.
            if (_serialized)
            {
                cm.Parameters.AddWithValue("@Serialized", _serialized);
            }
            else
            {
                cm.Parameters.AddWithValue("@Serialized", System.DBNull.Value);
            }

            if (_inactive)
            {
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            }
            else
            {
                cm.Parameters.AddWithValue("@Inactive", System.DBNull.Value);
            }

            // LastModifiedBy becomes NULL when empty.
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
            }

            // SmartDate.DBValue gives DBNull for an empty date and the DateTime otherwise, so no
            // separate empty check is needed here.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // These four flags are sent as plain booleans, so false is written as 0, not NULL, on
            // both insert and update.
            cm.Parameters.AddWithValue("@ExcludeFromUpdates", _excludeFromUpdates);

            cm.Parameters.AddWithValue("@Processed", _processed);

            cm.Parameters.AddWithValue("@HasException", _hasException);

            cm.Parameters.AddWithValue("@IsSelected", _isSelected);

            // All twenty user-defined fields and their Current_ versions use the empty-to-NULL
            // rule.
            if (_userDefinedField1.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField1", _userDefinedField1);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField1", System.DBNull.Value);
            }

            if (_userDefinedField2.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField2", _userDefinedField2);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField2", System.DBNull.Value);
            }

            if (_userDefinedField3.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField3", _userDefinedField3);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField3", System.DBNull.Value);
            }

            if (_userDefinedField4.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField4", _userDefinedField4);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField4", System.DBNull.Value);
            }

            if (_userDefinedField5.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField5", _userDefinedField5);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField5", System.DBNull.Value);
            }

            if (_userDefinedField6.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField6", _userDefinedField6);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField6", System.DBNull.Value);
            }

            if (_userDefinedField7.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField7", _userDefinedField7);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField7", System.DBNull.Value);
            }

            if (_userDefinedField8.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField8", _userDefinedField8);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField8", System.DBNull.Value);
            }

            if (_userDefinedField9.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField9", _userDefinedField9);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField9", System.DBNull.Value);
            }

            if (_userDefinedField10.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField10", _userDefinedField10);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField10", System.DBNull.Value);
            }

            if (_userDefinedField11.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField11", _userDefinedField11);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField11", System.DBNull.Value);
            }

            if (_userDefinedField12.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField12", _userDefinedField12);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField12", System.DBNull.Value);
            }

            if (_userDefinedField13.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField13", _userDefinedField13);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField13", System.DBNull.Value);
            }

            if (_userDefinedField14.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField14", _userDefinedField14);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField14", System.DBNull.Value);
            }

            if (_userDefinedField15.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField15", _userDefinedField15);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField15", System.DBNull.Value);
            }

            if (_userDefinedField16.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField16", _userDefinedField16);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField16", System.DBNull.Value);
            }

            if (_userDefinedField17.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField17", _userDefinedField17);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField17", System.DBNull.Value);
            }

            if (_userDefinedField18.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField18", _userDefinedField18);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField18", System.DBNull.Value);
            }

            if (_userDefinedField19.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField19", _userDefinedField19);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField19", System.DBNull.Value);
            }

            if (_userDefinedField20.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField20", _userDefinedField20);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField20", System.DBNull.Value);
            }

            if (_current_UserDefinedField1.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField1", _current_UserDefinedField1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField1", System.DBNull.Value);
            }

            if (_current_UserDefinedField2.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField2", _current_UserDefinedField2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField2", System.DBNull.Value);
            }

            if (_current_UserDefinedField3.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField3", _current_UserDefinedField3);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField3", System.DBNull.Value);
            }

            if (_current_UserDefinedField4.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField4", _current_UserDefinedField4);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField4", System.DBNull.Value);
            }

            if (_current_UserDefinedField5.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField5", _current_UserDefinedField5);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField5", System.DBNull.Value);
            }

            if (_current_UserDefinedField6.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField6", _current_UserDefinedField6);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField6", System.DBNull.Value);
            }

            if (_current_UserDefinedField7.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField7", _current_UserDefinedField7);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField7", System.DBNull.Value);
            }

            if (_current_UserDefinedField8.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField8", _current_UserDefinedField8);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField8", System.DBNull.Value);
            }

            if (_current_UserDefinedField9.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField9", _current_UserDefinedField9);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField9", System.DBNull.Value);
            }

            if (_current_UserDefinedField10.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField10", _current_UserDefinedField10);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField10", System.DBNull.Value);
            }

            if (_current_UserDefinedField11.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField11", _current_UserDefinedField11);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField11", System.DBNull.Value);
            }

            if (_current_UserDefinedField12.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField12", _current_UserDefinedField12);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField12", System.DBNull.Value);
            }

            if (_current_UserDefinedField13.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField13", _current_UserDefinedField13);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField13", System.DBNull.Value);
            }

            if (_current_UserDefinedField14.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField14", _current_UserDefinedField14);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField14", System.DBNull.Value);
            }

            if (_current_UserDefinedField15.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField15", _current_UserDefinedField15);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField15", System.DBNull.Value);
            }

            if (_current_UserDefinedField16.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField16", _current_UserDefinedField16);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField16", System.DBNull.Value);
            }

            if (_current_UserDefinedField17.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField17", _current_UserDefinedField17);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField17", System.DBNull.Value);
            }

            if (_current_UserDefinedField18.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField18", _current_UserDefinedField18);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField18", System.DBNull.Value);
            }

            if (_current_UserDefinedField19.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField19", _current_UserDefinedField19);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField19", System.DBNull.Value);
            }

            if (_current_UserDefinedField20.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField20", _current_UserDefinedField20);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField20", System.DBNull.Value);
            }

            // The classification and identifier text fields also use the empty-to-NULL rule.
            if (_category.Length > 0)
            {
                cm.Parameters.AddWithValue("@Category", _category);
            }
            else
            {
                cm.Parameters.AddWithValue("@Category", System.DBNull.Value);
            }

            if (_group.Length > 0)
            {
                cm.Parameters.AddWithValue("@Group", _group);
            }
            else
            {
                cm.Parameters.AddWithValue("@Group", System.DBNull.Value);
            }

            if (_class.Length > 0)
            {
                cm.Parameters.AddWithValue("@Class", _class);
            }
            else
            {
                cm.Parameters.AddWithValue("@Class", System.DBNull.Value);
            }

            if (_upc.Length > 0)
            {
                cm.Parameters.AddWithValue("@UPC", _upc);
            }
            else
            {
                cm.Parameters.AddWithValue("@UPC", System.DBNull.Value);
            }

            if (_sku.Length > 0)
            {
                cm.Parameters.AddWithValue("@SKU", _sku);
            }
            else
            {
                cm.Parameters.AddWithValue("@SKU", System.DBNull.Value);
            }

            if (_secondary_identifier.Length > 0)
            {
                cm.Parameters.AddWithValue("@SecondaryIdentifier", _secondary_identifier);
            }
            else
            {
                cm.Parameters.AddWithValue("@SecondaryIdentifier", System.DBNull.Value);
            }

            if (_current_category.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Category", _current_category);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Category", System.DBNull.Value);
            }

            if (_current_group.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Group", _current_group);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Group", System.DBNull.Value);
            }

            if (_current_class.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Class", _current_class);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Class", System.DBNull.Value);
            }

            if (_current_upc.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UPC", _current_upc);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UPC", System.DBNull.Value);
            }

            if (_current_sku.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_SKU", _current_sku);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_SKU", System.DBNull.Value);
            }


            // AddWithValue infers the parameter type as int from _id, and marking the parameter as
            // Output lets ExecuteInsert read the key the procedure assigns. The value sent in is
            // the current _id, normally 0.
            cm.Parameters.AddWithValue("@NewID", _id).Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProductImport"/> object.
        /// </summary>
        internal void Update(SqlConnection cn, ProductImportHeader parent)
        {
            // A clean object is skipped entirely, with no command and no change to its state.
            if (!IsDirty)
            {
                return;
            }

            // base.IsDirty reflects this object's own changed fields. When it is true, the row is
            // rewritten and MarkOld clears the dirty flag, so a second Update call does nothing.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                // MarkOld runs only after ExecuteNonQuery returns. If the procedure throws, the
                // object stays dirty and can be saved again.
                MarkOld();
            }
            // UpdateChildren runs whether or not this row was rewritten, but it has an empty body
            // in this class.
            UpdateChildren(cn);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProductImport"/> object.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn, ProductImportHeader parent)
        {
            // Runs UpdateProductImport on the parent's connection and disposes the command
            // afterward. Nothing is read back.
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateProductImport";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, ProductImportHeader parent)
        {
            // @ID selects the row to update and comes from the earlier fetch or insert. On an
            // object that has never been saved it is 0.
            cm.Parameters.AddWithValue("@ID", _id);

            // Unlike the insert path, the stored header key is sent as-is and is not refreshed
            // from parent.Id.
            cm.Parameters.AddWithValue("@ProductImportHeader_ID", _productimportheaderId);

            // The four identifying text fields are sent unchanged, with empty strings kept as
            // empty strings.
            cm.Parameters.AddWithValue("@Part_Number", _partNumber);

            cm.Parameters.AddWithValue("@PriceBook", _priceBook);

            cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);

            cm.Parameters.AddWithValue("@OEM_Division", _oemDivision);

            // Text fields on update follow the same empty-to-NULL rule as on insert.
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
            }

            if (_userDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDescription", _userDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDescription", System.DBNull.Value);
            }

            if (_primaryBin.Length > 0)
            {
                cm.Parameters.AddWithValue("@PrimaryBin", _primaryBin);
            }
            else
            {
                cm.Parameters.AddWithValue("@PrimaryBin", System.DBNull.Value);
            }

            // Numeric fields on update follow the same zero-to-NULL rule as on insert.
            if (_cost != 0)
            {
                cm.Parameters.AddWithValue("@Cost", _cost);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cost", System.DBNull.Value);
            }

            if (_core != 0)
            {
                cm.Parameters.AddWithValue("@Core", _core);
            }
            else
            {
                cm.Parameters.AddWithValue("@Core", System.DBNull.Value);
            }

            if (_list != 0)
            {
                cm.Parameters.AddWithValue("@List", _list);
            }
            else
            {
                cm.Parameters.AddWithValue("@List", System.DBNull.Value);
            }

            if (_trade != 0)
            {
                cm.Parameters.AddWithValue("@Trade", _trade);
            }
            else
            {
                cm.Parameters.AddWithValue("@Trade", System.DBNull.Value);
            }

            if (_special1 != 0)
            {
                cm.Parameters.AddWithValue("@Special1", _special1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Special1", System.DBNull.Value);
            }

            if (_special2 != 0)
            {
                cm.Parameters.AddWithValue("@Special2", _special2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Special2", System.DBNull.Value);
            }

            if (_special3 != 0)
            {
                cm.Parameters.AddWithValue("@Special3", _special3);
            }
            else
            {
                cm.Parameters.AddWithValue("@Special3", System.DBNull.Value);
            }

            if (_varianceCost != 0)
            {
                cm.Parameters.AddWithValue("@VarianceCost", _varianceCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceCost", System.DBNull.Value);
            }

            if (_varianceCore != 0)
            {
                cm.Parameters.AddWithValue("@VarianceCore", _varianceCore);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceCore", System.DBNull.Value);
            }

            if (_varianceList != 0)
            {
                cm.Parameters.AddWithValue("@VarianceList", _varianceList);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceList", System.DBNull.Value);
            }

            if (_varianceTrade != 0)
            {
                cm.Parameters.AddWithValue("@VarianceTrade", _varianceTrade);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceTrade", System.DBNull.Value);
            }

            if (_varianceSpecial1 != 0)
            {
                cm.Parameters.AddWithValue("@VarianceSpecial1", _varianceSpecial1);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceSpecial1", System.DBNull.Value);
            }

            if (_varianceSpecial2 != 0)
            {
                cm.Parameters.AddWithValue("@VarianceSpecial2", _varianceSpecial2);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceSpecial2", System.DBNull.Value);
            }

            if (_varianceSpecial3 != 0)
            {
                cm.Parameters.AddWithValue("@VarianceSpecial3", _varianceSpecial3);
            }
            else
            {
                cm.Parameters.AddWithValue("@VarianceSpecial3", System.DBNull.Value);
            }

            if (_weight.Length > 0)
            {
                cm.Parameters.AddWithValue("@Weight", _weight);
            }
            else
            {
                cm.Parameters.AddWithValue("@Weight", System.DBNull.Value);
            }

            if (_packageMultiple != 0)
            {
                cm.Parameters.AddWithValue("@PackageMultiple", _packageMultiple);
            }
            else
            {
                cm.Parameters.AddWithValue("@PackageMultiple", System.DBNull.Value);
            }

            if (_numOfPricingUnitsIncludedInCost != 0)
            {
                cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", _numOfPricingUnitsIncludedInCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", System.DBNull.Value);
            }

            if (_currentDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Description", _currentDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Description", System.DBNull.Value);
            }

            if (_currentUserdescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDescription", _currentUserdescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDescription", System.DBNull.Value);
            }

            if (_currentPrimarybin.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_PrimaryBin", _currentPrimarybin);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_PrimaryBin", System.DBNull.Value);
            }

            if (_currentCost != 0)
            {
                cm.Parameters.AddWithValue("@Current_Cost", _currentCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Cost", System.DBNull.Value);
            }

            if (_currentCore != 0)
            {
                cm.Parameters.AddWithValue("@Current_Core", _currentCore);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Core", System.DBNull.Value);
            }

            if (_currentList != 0)
            {
                cm.Parameters.AddWithValue("@Current_List", _currentList);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_List", System.DBNull.Value);
            }

            if (_currentTrade != 0)
            {
                cm.Parameters.AddWithValue("@Current_Trade", _currentTrade);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Trade", System.DBNull.Value);
            }

            if (_currentSpecial1 != 0)
            {
                cm.Parameters.AddWithValue("@Current_Special1", _currentSpecial1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Special1", System.DBNull.Value);
            }

            if (_currentSpecial2 != 0)
            {
                cm.Parameters.AddWithValue("@Current_Special2", _currentSpecial2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Special2", System.DBNull.Value);
            }

            if (_currentSpecial3 != 0)
            {
                cm.Parameters.AddWithValue("@Current_Special3", _currentSpecial3);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Special3", System.DBNull.Value);
            }

            if (_currentWeight.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Weight", _currentWeight);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Weight", System.DBNull.Value);
            }

            if (_currentPackagemultiple != 0)
            {
                cm.Parameters.AddWithValue("@Current_PackageMultiple", _currentPackagemultiple);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_PackageMultiple", System.DBNull.Value);
            }

            if (_currentNumofpricingunitsincludedincost != 0)
            {
                cm.Parameters.AddWithValue("@Current_NumOfPricingUnitsIncludedInCost", _currentNumofpricingunitsincludedincost);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_NumOfPricingUnitsIncludedInCost", System.DBNull.Value);
            }

            // On update, Ignore_Import, New_Item and Has_Updates are sent as plain booleans, so
            // false is written as 0 rather than the NULL that insert sends.
            cm.Parameters.AddWithValue("@Ignore_Import", _ignoreImport);

            cm.Parameters.AddWithValue("@New_Item", _newItem);

            cm.Parameters.AddWithValue("@Has_Updates", _hasUpdates);

            // Integer keys still map 0 to NULL on update, matching the insert path.
            if (_partyId != 0)
            {
                cm.Parameters.AddWithValue("@Party_ID", _partyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Party_ID", System.DBNull.Value);
            }

            if (_companyId != 0)
            {
                cm.Parameters.AddWithValue("@Company_ID", _companyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Company_ID", System.DBNull.Value);
            }

            if (_productId != 0)
            {
                cm.Parameters.AddWithValue("@Product_ID", _productId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Product_ID", System.DBNull.Value);
            }

            if (_productdetailId != 0)
            {
                cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ProductDetail_ID", System.DBNull.Value);
            }

            if (_pricebookId != 0)
            {
                cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            }
            else
            {
                cm.Parameters.AddWithValue("@PriceBook_ID", System.DBNull.Value);
            }

            if (_oemVendor != 0)
            {
                cm.Parameters.AddWithValue("@OEM_Vendor", _oemVendor);
            }
            else
            {
                cm.Parameters.AddWithValue("@OEM_Vendor", System.DBNull.Value);
            }

            // Serialized and Inactive are also sent as plain booleans here, unlike on insert.
            cm.Parameters.AddWithValue("@Serialized", _serialized);

            cm.Parameters.AddWithValue("@Inactive", _inactive);

            // LastModifiedBy becomes NULL when empty, matching the insert path.
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
            }

            // The date uses DBValue, so an empty date is sent as NULL.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // These four flags go through as plain booleans, the same as on insert.
            cm.Parameters.AddWithValue("@ExcludeFromUpdates", _excludeFromUpdates);

            cm.Parameters.AddWithValue("@Processed", _processed);

            cm.Parameters.AddWithValue("@HasException", _hasException);

            cm.Parameters.AddWithValue("@IsSelected", _isSelected);

            // User-defined fields map empty strings to NULL, as on insert.
            if (_userDefinedField1.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField1", _userDefinedField1);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField1", System.DBNull.Value);
            }

            if (_userDefinedField2.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField2", _userDefinedField2);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField2", System.DBNull.Value);
            }

            if (_userDefinedField3.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField3", _userDefinedField3);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField3", System.DBNull.Value);
            }

            if (_userDefinedField4.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField4", _userDefinedField4);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField4", System.DBNull.Value);
            }

            if (_userDefinedField5.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField5", _userDefinedField5);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField5", System.DBNull.Value);
            }

            if (_userDefinedField6.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField6", _userDefinedField6);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField6", System.DBNull.Value);
            }

            if (_userDefinedField7.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField7", _userDefinedField7);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField7", System.DBNull.Value);
            }

            if (_userDefinedField8.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField8", _userDefinedField8);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField8", System.DBNull.Value);
            }

            if (_userDefinedField9.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField9", _userDefinedField9);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField9", System.DBNull.Value);
            }

            if (_userDefinedField10.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField10", _userDefinedField10);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField10", System.DBNull.Value);
            }

            if (_userDefinedField11.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField11", _userDefinedField11);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField11", System.DBNull.Value);
            }

            if (_userDefinedField12.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField12", _userDefinedField12);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField12", System.DBNull.Value);
            }

            if (_userDefinedField13.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField13", _userDefinedField13);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField13", System.DBNull.Value);
            }

            if (_userDefinedField14.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField14", _userDefinedField14);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField14", System.DBNull.Value);
            }

            if (_userDefinedField15.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField15", _userDefinedField15);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField15", System.DBNull.Value);
            }

            if (_userDefinedField16.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField16", _userDefinedField16);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField16", System.DBNull.Value);
            }

            if (_userDefinedField17.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField17", _userDefinedField17);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField17", System.DBNull.Value);
            }

            if (_userDefinedField18.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField18", _userDefinedField18);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField18", System.DBNull.Value);
            }

            if (_userDefinedField19.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField19", _userDefinedField19);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField19", System.DBNull.Value);
            }

            if (_userDefinedField20.Length > 0)
            {
                cm.Parameters.AddWithValue("@UserDefinedField20", _userDefinedField20);
            }
            else
            {
                cm.Parameters.AddWithValue("@UserDefinedField20", System.DBNull.Value);
            }

            // The Current_ user-defined fields also map empty strings to NULL.
            if (_current_UserDefinedField1.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField1", _current_UserDefinedField1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField1", System.DBNull.Value);
            }

            if (_current_UserDefinedField2.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField2", _current_UserDefinedField2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField2", System.DBNull.Value);
            }

            if (_current_UserDefinedField3.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField3", _current_UserDefinedField3);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField3", System.DBNull.Value);
            }

            if (_current_UserDefinedField4.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField4", _current_UserDefinedField4);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField4", System.DBNull.Value);
            }

            if (_current_UserDefinedField5.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField5", _current_UserDefinedField5);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField5", System.DBNull.Value);
            }

            if (_current_UserDefinedField6.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField6", _current_UserDefinedField6);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField6", System.DBNull.Value);
            }

            if (_current_UserDefinedField7.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField7", _current_UserDefinedField7);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField7", System.DBNull.Value);
            }

            if (_current_UserDefinedField8.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField8", _current_UserDefinedField8);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField8", System.DBNull.Value);
            }

            if (_current_UserDefinedField9.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField9", _current_UserDefinedField9);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField9", System.DBNull.Value);
            }

            if (_current_UserDefinedField10.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField10", _current_UserDefinedField10);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField10", System.DBNull.Value);
            }

            if (_current_UserDefinedField11.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField11", _current_UserDefinedField11);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField11", System.DBNull.Value);
            }

            if (_current_UserDefinedField12.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField12", _current_UserDefinedField12);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField12", System.DBNull.Value);
            }

            if (_current_UserDefinedField13.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField13", _current_UserDefinedField13);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField13", System.DBNull.Value);
            }

            if (_current_UserDefinedField14.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField14", _current_UserDefinedField14);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField14", System.DBNull.Value);
            }

            if (_current_UserDefinedField15.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField15", _current_UserDefinedField15);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField15", System.DBNull.Value);
            }

            if (_current_UserDefinedField16.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField16", _current_UserDefinedField16);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField16", System.DBNull.Value);
            }

            if (_current_UserDefinedField17.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField17", _current_UserDefinedField17);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField17", System.DBNull.Value);
            }

            if (_current_UserDefinedField18.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField18", _current_UserDefinedField18);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField18", System.DBNull.Value);
            }

            if (_current_UserDefinedField19.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField19", _current_UserDefinedField19);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField19", System.DBNull.Value);
            }

            if (_current_UserDefinedField20.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField20", _current_UserDefinedField20);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UserDefinedField20", System.DBNull.Value);
            }

            // The classification and identifier fields map empty strings to NULL, the same as on
            // insert.
            if (_category.Length > 0)
            {
                cm.Parameters.AddWithValue("@Category", _category);
            }
            else
            {
                cm.Parameters.AddWithValue("@Category", System.DBNull.Value);
            }

            if (_group.Length > 0)
            {
                cm.Parameters.AddWithValue("@Group", _group);
            }
            else
            {
                cm.Parameters.AddWithValue("@Group", System.DBNull.Value);
            }

            if (_class.Length > 0)
            {
                cm.Parameters.AddWithValue("@Class", _class);
            }
            else
            {
                cm.Parameters.AddWithValue("@Class", System.DBNull.Value);
            }

            if (_upc.Length > 0)
            {
                cm.Parameters.AddWithValue("@UPC", _upc);
            }
            else
            {
                cm.Parameters.AddWithValue("@UPC", System.DBNull.Value);
            }

            if (_sku.Length > 0)
            {
                cm.Parameters.AddWithValue("@SKU", _sku);
            }
            else
            {
                cm.Parameters.AddWithValue("@SKU", System.DBNull.Value);
            }

            if (_secondary_identifier.Length > 0)
            {
                cm.Parameters.AddWithValue("@SecondaryIdentifier", _secondary_identifier);
            }
            else
            {
                cm.Parameters.AddWithValue("@SecondaryIdentifier", System.DBNull.Value);
            }

            if (_current_category.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Category", _current_category);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Category", System.DBNull.Value);
            }

            if (_current_group.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Group", _current_group);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Group", System.DBNull.Value);
            }

            if (_current_class.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_Class", _current_class);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_Class", System.DBNull.Value);
            }

            if (_current_upc.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_UPC", _current_upc);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_UPC", System.DBNull.Value);
            }

            if (_current_sku.Length > 0)
            {
                cm.Parameters.AddWithValue("@Current_SKU", _current_sku);
            }
            else
            {
                cm.Parameters.AddWithValue("@Current_SKU", System.DBNull.Value);
            }

        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProductImport"/> object's children.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="ProductImport"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Only a dirty object gets past this check. A deletion request counts as a change in
            // CSLA, but an untouched clean object returns without running any command.
            if (!IsDirty)
            {
                return;
            }

            // if we're new then don't delete.
            if (IsNew)
            {
                // A new object has no database row, so there is nothing to delete and the method
                // returns before building a command.
                return;
            }

            // After the row is removed, MarkNew flags the object as new and dirty again, so saving
            // it later would go through Insert. _id keeps its old value until a later insert
            // replaces it with @NewID.
            ExecuteDelete(cn);
            // mark new
            MarkNew();

        }

        /// <summary>
        /// Self deletes the <see cref="ProductImport"/> object from database.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            // Runs DeleteProductImport on the parent's connection and disposes the command when
            // done.
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteProductImport";
                // The only parameter is the row key. If _id is 0, the call is still made, and what
                // happens then is up to the stored procedure.
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
