/*
 * Holds one detail row of a price file import as a CSLA child business object, which is loaded
 * from a data reader and written back through stored procedures on a connection the caller
 * supplies. Each getter and setter first runs the CSLA read or write check. Setters call
 * PropertyHasChanged only when the value really differs, which marks the object dirty and reruns
 * that property's validation rules. The internal factories build a new child or a fetched one, and
 * the caller then calls Insert, Update or DeleteSelf with a SqlConnection and the
 * PriceFileImportHeader parent. For most columns, empty strings, zero numbers and some false flags
 * are sent to the procedures as database NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Serializable because CSLA copies business objects by serialization, for example for n-level
  /// undo and when a data portal moves them, so every field below must stay serializable.
  /// </summary>
  [Serializable()]  
  public class PriceFileImport : BusinessBase<PriceFileImport>
  {
    #region Business Methods

    private int _id;
    

    /// <summary>
    /// Flags the property as primary key and identity for data-bound designers, matching the key
    /// the insert procedure generates.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      // Passing true makes CanReadProperty throw when reading is not allowed, instead of returning
      // false. Every getter in this class uses that form, so a denied read surfaces as an
      // exception.
      get { CanReadProperty("Id", true); return _id; }
    }

    /// <summary>
    /// Loaded from the PriceFileImportHeader_ID column. During an insert it is overwritten with the
    /// parent's Id, so a value set through the property before the first save is not what gets
    /// stored.
    /// </summary>
    private int _productimportheaderId;

    public int ProductimportheaderId
    {
      // Like every getter here, it returns the field without further checks once the read check
      // has passed.
      get { CanReadProperty("ProductimportheaderId", true); return _productimportheaderId; }
      set
      {
        // Passing true makes CanWriteProperty throw when writing is not allowed, so the field is
        // never touched by a denied caller.
        CanWriteProperty("ProductimportheaderId", true);
        // The equality test keeps an unchanged assignment from dirtying the object. For example,
        // setting 5 when the field already holds 5 skips PropertyHasChanged, so IsDirty stays as
        // it was and no rules rerun.
        if (!_productimportheaderId.Equals(value))
        {
          _productimportheaderId = value;
          // PropertyHasChanged marks the object dirty, rechecks the rules registered under this
          // name and raises the change notification. The string must match the property name for
          // both rules and data binding to react.
          PropertyHasChanged("ProductimportheaderId");
        }
      }
    }
    
    /// <summary>
    /// Loaded from the CatalogNumber column and sent unchanged on insert and update, so 0 is stored
    /// as 0, unlike most numeric fields here.
    /// </summary>
    private int _catalogNumber;

    public int CatalogNumber
    {
      get { CanReadProperty("CatalogNumber", true); return _catalogNumber; }
      set
      {
        CanWriteProperty("CatalogNumber", true);
        if (!_catalogNumber.Equals(value))
        {
          _catalogNumber = value;
          PropertyHasChanged("CatalogNumber");
        }
      }
    }
	
    /// <summary>
    /// Loaded from Part_Number and limited to 35 characters by AddCommonRules. Both save paths send
    /// it unchanged, so an empty part number is stored as an empty string rather than NULL.
    /// </summary>
    private string _partNumber = string.Empty;

	public string PartNumber
	{
          get { CanReadProperty("PartNumber", true); return _partNumber; }
          set
          {
            CanWriteProperty("PartNumber", true);
            // Nulls become empty strings, so the field is never null. The parameter builders
            // depend on this because they read Length without a null check. Assigning null to an
            // already empty value raises no change.
            if (value == null)
              value = string.Empty;
            if (!_partNumber.Equals(value))
            {
               _partNumber = value;
               PropertyHasChanged("PartNumber");
            }
	    }
	}


    /// <summary>
    /// Loaded from the PriceBook column, limited to 10 characters, and sent unchanged on both
    /// insert and update.
    /// </summary>
    private string _priceBook = string.Empty;


    public string PriceBook
    {
      get { CanReadProperty("PriceBook", true); return _priceBook; }
      set
      {
        CanWriteProperty("PriceBook", true);
        if (value == null)
          value = string.Empty;
        if (!_priceBook.Equals(value))
        {
          _priceBook = value;
          PropertyHasChanged("PriceBook");
        }
      }
	}


    /// <summary>
    /// Loaded from the OEMVendorNumber column, limited to 10 characters, and always sent as stored,
    /// including when empty.
    /// </summary>
    private string _oEMVendorNumber = string.Empty;


    public string OEMVendorNumber
    {
      get { CanReadProperty("OEMVendorNumber", true); return _oEMVendorNumber; }
      set
      {
        CanWriteProperty("OEMVendorNumber", true);
        if (value == null)
          value = string.Empty;
        if (!_oEMVendorNumber.Equals(value))
        {
          _oEMVendorNumber = value;
          PropertyHasChanged("OEMVendorNumber");
        }
      }
	}


    /// <summary>
    /// Loaded from the OEM_Division column, limited to 15 characters, and sent unchanged on both
    /// save paths.
    /// </summary>
    private string _oemDivision = string.Empty;

    public string OemDivision
    {
      get { CanReadProperty("OemDivision", true); return _oemDivision; }
      set
      {
        CanWriteProperty("OemDivision", true);
        if (value == null)
          value = string.Empty;
        if (!_oemDivision.Equals(value))
        {
          _oemDivision = value;
          PropertyHasChanged("OemDivision");
        }
      }
    }
	
    /// <summary>
    /// Loaded from Description and limited to 255 characters. On save, an empty description is
    /// written as NULL.
    /// </summary>
    private string _description = string.Empty;
	
    
	public string Description
	{
          get { CanReadProperty("Description", true); return _description; }
          set
          {
            CanWriteProperty("Description", true);
            if (value == null)
              value = string.Empty;
            if (!_description.Equals(value))
            {
               _description = value;
               PropertyHasChanged("Description");
            }
	    }
	}

    /// <summary>
    /// Loaded from UserDescription with the same 255-character limit. Empty is written as NULL on
    /// insert and update.
    /// </summary>
    private string _userDescription = string.Empty;


    public string UserDescription
    {
      get { CanReadProperty("UserDescription", true); return _userDescription; }
      set
      {
        CanWriteProperty("UserDescription", true);
        if (value == null)
          value = string.Empty;
        if (!_userDescription.Equals(value))
        {
          _userDescription = value;
          PropertyHasChanged("UserDescription");
        }
      }
    }
	
    /// <summary>
    /// Loaded from PrimaryBin and limited to 10 characters. Empty is written as NULL.
    /// </summary>
    private string _primaryBin = string.Empty;
	
    public string PrimaryBin
    {
      get { CanReadProperty("PrimaryBin", true); return _primaryBin; }
      set
      {
        CanWriteProperty("PrimaryBin", true);
        if (value == null)
          value = string.Empty;
        if (!_primaryBin.Equals(value))
        {
          _primaryBin = value;
          PropertyHasChanged("PrimaryBin");
        }
      }
	}
    

    /// <summary>
    /// Loaded from the Cost column. SafeDataReader turns a NULL into 0, and both save paths send 0
    /// back as NULL, so a NULL cost survives a fetch and save unchanged. A real cost of 0.00 is
    /// also written as NULL.
    /// </summary>
    private decimal _cost;
    
    
    
	public decimal Cost
	{
          get { CanReadProperty("Cost", true); return _cost; }
          set
          {
            CanWriteProperty("Cost", true);
            // decimal.Equals compares values, not scale, so changing 1.0 to 1.00 is not a change
            // and leaves the object clean.
            if (!_cost.Equals(value))
            {
               _cost = value;
               PropertyHasChanged("Cost");
            }
	    }
	}
    
    /// <summary>
    /// Loaded from the Core column and treated like Cost: NULL reads as 0, and 0 is written back as
    /// NULL.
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
    /// Loaded from the List column. A zero list price is written as NULL on insert and update.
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
    /// Loaded from the Trade column and written as NULL when zero, like the other price fields.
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
    /// Loaded from the Special1 column. Zero is sent as NULL in both procedures.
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
    /// Loaded from Special2 and handled the same way: 0 in memory means NULL in the row.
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
    /// Loaded from Special3. A zero value becomes NULL when saved.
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
    /// Kept as text, not as a number. It is loaded from the Weight column, limited to 10
    /// characters, and written as NULL when empty.
    /// </summary>
    private string _weight = string.Empty;
    
    
    
	public string Weight
	{
          get { CanReadProperty("Weight", true); return _weight; }
          set
          {
            CanWriteProperty("Weight", true);
            if (value == null)
              value = string.Empty;
            if (!_weight.Equals(value))
            {
               _weight = value;
               PropertyHasChanged("Weight");
            }
	    }
	}
    
    /// <summary>
    /// Loaded from the PackageMultiple column. A multiple of 0 is written as NULL, so it reads back
    /// as 0 again.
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
    /// Loaded from the NumOfPricingUnitsIncludedInCost column and written as NULL when zero.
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

    #region PriceFileImport Prorperties
    /// <summary>
    /// Loaded from Ignore_Import. The two save paths differ: on insert, false is sent as NULL,
    /// while on update, false is sent as false. A freshly inserted row can therefore hold NULL
    /// where an updated row holds 0.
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
    /// Loaded from New_Item. Like Ignore_Import, it is sent as NULL on insert when false and as a
    /// plain bit on update.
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
    /// Loaded from Has_Updates, with the same insert-NULL and update-bit handling of false.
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
    /// Loaded from the OEM_Vendor column. Zero is sent as NULL on both insert and update, so 0
    /// means no vendor link.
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
    /// Loaded from the Serialized column. False is sent as NULL on insert and as false on update.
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
    /// Loaded from the Repl_Part column. It has no length rule, and empty is written as NULL in
    /// both procedures.
    /// </summary>
    private string _repl_part = string.Empty;

    public string Repl_Part
    {
      get
      { CanReadProperty("Repl_Part", true);
        return _repl_part; 
      }
      set
      {
        CanWriteProperty("Repl_Part", true);
        if (value == null)
          value = string.Empty;
        if (!_repl_part.Equals(value))
        {
          _repl_part = value;
          PropertyHasChanged("Repl_Part");
        }
      }
    }

    /// <summary>
    /// Loaded from the Supp_Part column. It has no length rule, and empty is written as NULL on
    /// save.
    /// </summary>
    private string _supp_part = string.Empty;

    public string Supp_Part
    {
      get
      { CanReadProperty("_supp_part", true);
        return _supp_part;
      }
      set
      {
        CanWriteProperty("_supp_part", true);
        if (value == null)
          value = string.Empty;
        if (!_supp_part.Equals(value))
        {
          _supp_part = value;
          PropertyHasChanged("_supp_part");
        }
      }
    }

    /// <summary>
    /// Loaded from Item_Code. This field and the other code fields down to SKU have no length rule
    /// in AddCommonRules and are written as NULL when empty, so any size limit lies only in the
    /// database.
    /// </summary>
    private string _Item_Code = string.Empty;

    public string Item_Code
    {
      get
      { CanReadProperty("Item_Code", true);
        return _Item_Code;
      }
      set
      {
        CanWriteProperty("Item_Code", true);
        if (value == null)
          value = string.Empty;
        if (!_Item_Code.Equals(value))
        {
          _Item_Code = value;
          PropertyHasChanged("Item_Code");
        }
      }
    }

    /// <summary>
    /// Loaded from the Product_Code column and written as NULL when empty.
    /// </summary>
    private string _Product_Code = string.Empty;

    public string Product_Code
    {
      get
      { CanReadProperty("Product_Code", true);
        return _Product_Code;
      }
      set
      {
        CanWriteProperty("Product_Code", true);
        if (value == null)
          value = string.Empty;
        if (!_Product_Code.Equals(value))
        {
          _Product_Code = value;
          PropertyHasChanged("Product_Code");
        }
      }
    }

    /// <summary>
    /// Loaded from the Group_Code column. Empty means NULL on save.
    /// </summary>
    private string _Group_Code = string.Empty;

    public string Group_Code
    {
      get
      { CanReadProperty("Group_Code", true);
        return _Group_Code;
      }
      set
      {
        CanWriteProperty("Group_Code", true);
        if (value == null)
          value = string.Empty;
        if (!_Group_Code.Equals(value))
        {
          _Group_Code = value;
          PropertyHasChanged("Group_Code");
        }
      }
    }

    /// <summary>
    /// Loaded from the Category_Code column and written as NULL when empty.
    /// </summary>
    private string _Category_Code = string.Empty;

    public string Category_Code
    {
      get
      { CanReadProperty("Category_Code", true);
        return _Category_Code;
      }
      set
      {
        CanWriteProperty("Category_Code", true);
        if (value == null)
          value = string.Empty;
        if (!_Category_Code.Equals(value))
        {
          _Category_Code = value;
          PropertyHasChanged("Category_Code");
        }
      }
    }

    /// <summary>
    /// Loaded from the Commodity_Code column. Empty is sent as NULL.
    /// </summary>
    private string _Commodity_Code = string.Empty;

    public string Commodity_Code
    {
      get
      { CanReadProperty("Commodity_Code", true);
        return _Commodity_Code;
      }
      set
      {
        CanWriteProperty("Commodity_Code", true);
        if (value == null)
          value = string.Empty;
        if (!_Commodity_Code.Equals(value))
        {
          _Commodity_Code = value;
          PropertyHasChanged("Commodity_Code");
        }
      }
    }

    /// <summary>
    /// Loaded from the Popularity_Code column. Empty is sent as NULL.
    /// </summary>
    private string _Popularity_Code = string.Empty;

    public string Popularity_Code
    {
      get
      { CanReadProperty("Popularity_Code", true);
        return _Popularity_Code;
      }
      set
      {
        CanWriteProperty("Popularity_Code", true);
        if (value == null)
          value = string.Empty;
        if (!_Popularity_Code.Equals(value))
        {
          _Popularity_Code = value;
          PropertyHasChanged("Popularity_Code");
        }
      }
    }

    /// <summary>
    /// Loaded from the Order_Type column and written as NULL when empty.
    /// </summary>
    private string _Order_Type = string.Empty;

    public string Order_Type
    {
      get
      { CanReadProperty("Order_Type", true);
        return _Order_Type;
      }
      set
      {
        CanWriteProperty("Order_Type", true);
        if (value == null)
          value = string.Empty;
        if (!_Order_Type.Equals(value))
        {
          _Order_Type = value;
          PropertyHasChanged("Order_Type");
        }
      }
    }

    /// <summary>
    /// Loaded from the Return_Ind column. The indicator is kept as a string, and empty maps to
    /// NULL.
    /// </summary>
    private string _Return_Ind = string.Empty;

    public string Return_Ind
    {
      get
      { CanReadProperty("Return_Ind", true);
        return _Return_Ind;
      }
      set
      {
        CanWriteProperty("Return_Ind", true);
        if (value == null)
          value = string.Empty;
        if (!_Return_Ind.Equals(value))
        {
          _Return_Ind = value;
          PropertyHasChanged("Return_Ind");
        }
      }
    }

    /// <summary>
    /// Loaded from the Haz_Mat_Ind column. It is a string indicator, and empty is written as NULL.
    /// </summary>
    private string _Haz_Mat_Ind = string.Empty;

    public string Haz_Mat_Ind
    {
      get
      { CanReadProperty("Haz_Mat_Ind", true);
        return _Haz_Mat_Ind;
      }
      set
      {
        CanWriteProperty("Haz_Mat_Ind", true);
        if (value == null)
          value = string.Empty;
        if (!_Haz_Mat_Ind.Equals(value))
        {
          _Haz_Mat_Ind = value;
          PropertyHasChanged("Haz_Mat_Ind");
        }
      }
    }

    /// <summary>
    /// Loaded from the Catalog_Page column. It stays text, and empty is written as NULL.
    /// </summary>
    private string _Catalog_Page = string.Empty;

    public string Catalog_Page
    {
      get
      { CanReadProperty("Catalog_Page", true);
        return _Catalog_Page;
      }
      set
      {
        CanWriteProperty("Catalog_Page", true);
        if (value == null)
          value = string.Empty;
        if (!_Catalog_Page.Equals(value))
        {
          _Catalog_Page = value;
          PropertyHasChanged("Catalog_Page");
        }
      }
    }

    /// <summary>
    /// Loaded from the AGCO_DPM_Line column. Empty is written as NULL.
    /// </summary>
    private string _AGCO_DPM_Line = string.Empty;

    public string AGCO_DPM_Line
    {
      get
      { CanReadProperty("AGCO_DPM_Line", true);
        return _AGCO_DPM_Line;
      }
      set
      {
        CanWriteProperty("AGCO_DPM_Line", true);
        if (value == null)
          value = string.Empty;
        if (!_AGCO_DPM_Line.Equals(value))
        {
          _AGCO_DPM_Line = value;
          PropertyHasChanged("AGCO_DPM_Line");
        }
      }
    }

    /// <summary>
    /// Loaded from the UPC column. It is a string, so leading zeros are kept, and empty is written
    /// as NULL.
    /// </summary>
    private string _UPC = string.Empty;

    public string UPC
    {
      get
      { CanReadProperty("UPC", true);
        return _UPC;
      }
      set
      {
        CanWriteProperty("UPC", true);
        if (value == null)
          value = string.Empty;
        if (!_UPC.Equals(value))
        {
          _UPC = value;
          PropertyHasChanged("UPC");
        }
      }
    }

    /// <summary>
    /// Loaded from the SKU column and written as NULL when empty.
    /// </summary>
    private string _SKU = string.Empty;

    public string SKU
    {
      get
      { CanReadProperty("SKU", true);
        return _SKU;
      }
      set
      {
        CanWriteProperty("SKU", true);
        if (value == null)
          value = string.Empty;
        if (!_SKU.Equals(value))
        {
          _SKU = value;
          PropertyHasChanged("SKU");
        }
      }
    }
    #endregion
    /// <summary>
    /// Loaded from the Inactive column. False is sent as NULL on insert but as false on update.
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
    /// Loaded from Last_Modified_By and written as NULL when empty. Nothing in this class fills it
    /// in, so the caller must set it before saving if it is wanted.
    /// </summary>
    private string _lastModifiedBy = string.Empty;


    public string LastModifiedBy
    {
      get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
      set
      {
        CanWriteProperty("LastModifiedBy", true);
        if (value == null)
          value = string.Empty;
        if (!_lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }
    
    /// <summary>
    /// Constructed with emptyIsMin false, so an empty date reads as the largest DateTime. Empty
    /// dates are sent to the database as NULL through DBValue.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(false);

    public DateTime LastModifiedDate
    {
      get
      {
        CanReadProperty("LastModifiedDate", true);
        // Returns the underlying DateTime. For an empty date this is DateTime.MaxValue because of
        // the emptyIsMin setting, not a missing value.
        return _lastModifiedDate.Date;
      }
    }

    /// <summary>
    /// The text form is the only way to change the date from outside, because LastModifiedDate has
    /// no setter.
    /// </summary>
    public string LastModifiedDateString
    {
      get
      {
        CanReadProperty("LastModifiedDateString", true);
        // Text gives an empty string for an empty date, so a cleared date shows as blank in bound
        // controls.
        return _lastModifiedDate.Text;
      }
      set
      {
        CanWriteProperty("LastModifiedDateString", true);
        // Null becomes an empty string, which SmartDate accepts as an empty date.
        if (value == null)
          value = string.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          // The change is reported under the string property's name, which is also the name
          // validation rules would have to use.
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

    /// <summary>
    /// Loaded from ExcludeFromUpdates and always sent as a plain bit on both insert and update, so
    /// false is stored as false.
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
    /// Loaded from the Processed column and sent unchanged by both procedures.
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
    /// Loaded from the HasException column. Like Processed, it is always sent as a plain bit.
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

    /// <summary>
    /// Filled from the ExceptionReason column by FetchObject. Nulls assigned through the setter
    /// become empty strings.
    /// </summary>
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
        if (value == null)
          value = string.Empty;
        if (!_exceptionReason.Equals(value))
        {
          _exceptionReason = value;
          PropertyHasChanged("ExceptionReason");
        }
      }
    }

    /// <summary>
    /// Loaded from the IsSelected column and sent as a plain bit on both insert and update.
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
    /// UserDefinedField1 through UserDefinedField20 share one pattern: each maps to the column of
    /// the same name, has no length rule, and is written as NULL when empty.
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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField1.Equals(value))
        {
          _userDefinedField1 = value;
          PropertyHasChanged("UserDefinedField1");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField2.Equals(value))
        {
          _userDefinedField2 = value;
          PropertyHasChanged("UserDefinedField2");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField3.Equals(value))
        {
          _userDefinedField3 = value;
          PropertyHasChanged("UserDefinedField3");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField4.Equals(value))
        {
          _userDefinedField4 = value;
          PropertyHasChanged("UserDefinedField4");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField5.Equals(value))
        {
          _userDefinedField5 = value;
          PropertyHasChanged("UserDefinedField5");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField6.Equals(value))
        {
          _userDefinedField6 = value;
          PropertyHasChanged("UserDefinedField6");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField7.Equals(value))
        {
          _userDefinedField7 = value;
          PropertyHasChanged("UserDefinedField7");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField8.Equals(value))
        {
          _userDefinedField8 = value;
          PropertyHasChanged("UserDefinedField8");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField9.Equals(value))
        {
          _userDefinedField9 = value;
          PropertyHasChanged("UserDefinedField9");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField10.Equals(value))
        {
          _userDefinedField10 = value;
          PropertyHasChanged("UserDefinedField10");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField11.Equals(value))
        {
          _userDefinedField11 = value;
          PropertyHasChanged("UserDefinedField11");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField12.Equals(value))
        {
          _userDefinedField12 = value;
          PropertyHasChanged("UserDefinedField12");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField13.Equals(value))
        {
          _userDefinedField13 = value;
          PropertyHasChanged("UserDefinedField13");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField14.Equals(value))
        {
          _userDefinedField14 = value;
          PropertyHasChanged("UserDefinedField14");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField15.Equals(value))
        {
          _userDefinedField15 = value;
          PropertyHasChanged("UserDefinedField15");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField16.Equals(value))
        {
          _userDefinedField16 = value;
          PropertyHasChanged("UserDefinedField16");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField17.Equals(value))
        {
          _userDefinedField17 = value;
          PropertyHasChanged("UserDefinedField17");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField18.Equals(value))
        {
          _userDefinedField18 = value;
          PropertyHasChanged("UserDefinedField18");
        }
      }
    }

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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField19.Equals(value))
        {
          _userDefinedField19 = value;
          PropertyHasChanged("UserDefinedField19");
        }
      }
    }

    /// <summary>
    /// This is the last of the twenty user-defined fields. FetchObject reads it and both procedures
    /// send it with the same empty-to-NULL rule.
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
        if (value == null)
          value = string.Empty;
        if (!_userDefinedField20.Equals(value))
        {
          _userDefinedField20 = value;
          PropertyHasChanged("UserDefinedField20");
        }
      }
    }
    


    /// <summary>
    /// CSLA uses this value for the object's Equals, GetHashCode and ToString. Two unsaved objects
    /// both return 0 and so compare equal until their inserts assign real keys.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }
	
    /// <summary>
    /// Called after AddCommonRules. It registers nothing, so the length limits are the only
    /// validation on this object.
    /// </summary>
    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Registers maximum-length checks for eight string properties. For example, a 36-character
    /// PartNumber breaks its rule and makes IsValid false until the value is shortened. No other
    /// property is constrained here.
    /// </summary>
    private void AddCommonRules()
    { // Add common rules.
        
      // Each rule is keyed by a property name string, so it reruns only when PropertyHasChanged is
      // called with exactly that name.
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("PartNumber", 35));
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("PriceBook", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("OEMVendorNumber", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("OemDivision", 15));
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("Description", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("UserDescription", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("PrimaryBin", 10));
      // The limit applies to Weight's text, since Weight is stored as a string.
      ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("Weight", 10));

      
    }

    /// <summary>
    /// CSLA calls this override to collect the validation rules; the common rules are added before
    /// the custom ones.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    /// <summary>
    /// Registers no allowed or denied roles, so the read and write checks in the properties fall
    /// back to CSLA's behaviour for properties without rules.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods


    /// <summary>
    /// Creates an empty child with key 0, empty strings, zero numbers and an empty date. It is
    /// internal, so only this assembly can create one.
    /// </summary>
    internal static PriceFileImport NewPriceFileImport()
    {
      return new PriceFileImport();
    }

    /// <summary>
    /// Builds a child from the reader's current row. The caller must have positioned the reader,
    /// and this method reads that row only, without advancing it.
    /// </summary>
    internal static PriceFileImport GetPriceFileImport(SafeDataReader dr)
    {
      return new PriceFileImport(dr);
    }

    /// <summary>
    /// Private so instances come only from the factories.
    /// </summary>
    private PriceFileImport()
    {
      /* Require use of factory methods */
      ValidationRules.CheckRules();
      // MarkAsChild makes the object save through its parent's code rather than on its own. Rules
      // are checked first, so any broken rules on the default values are known at once.
      MarkAsChild(); 
    }

    private PriceFileImport(SafeDataReader dr)
    {
      // The child flag is set before loading so the object is already a child while its fields are
      // filled.
      MarkAsChild();
      // Fetch does all the loading and state changes; this constructor adds nothing after it.
      Fetch(dr); 
    }

    /// <summary>
    /// The order matters. Fields are filled directly without PropertyHasChanged, MarkOld then
    /// clears the new and dirty flags, and only then are rules checked against the loaded values.
    /// As a result, a 40-character part number read from the database gives an object that is
    /// invalid but still clean.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      // Assigning fields directly keeps loading from counting as an edit.
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    /// <summary>
    /// SafeDataReader returns an empty string, 0 or false for a NULL column, which is why the
    /// fields never hold null. Every column name must appear in the result set, because a missing
    /// name makes the ordinal lookup throw.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {      
      _id = dr.GetInt32("ID");
      // The column name differs from the field name, so renaming one does not rename the other.
      _productimportheaderId = dr.GetInt32("PriceFileImportHeader_ID");
      _partNumber = dr.GetString("Part_Number");
      _priceBook = dr.GetString("PriceBook");
      _oEMVendorNumber = dr.GetString("OEMVendorNumber");
      _oemDivision = dr.GetString("OEM_Division");
      _catalogNumber = dr.GetInt32("CatalogNumber");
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
      _weight = dr.GetString("Weight");
      _packageMultiple = dr.GetDecimal("PackageMultiple");
      _numOfPricingUnitsIncludedInCost = dr.GetDecimal("NumOfPricingUnitsIncludedInCost");
      _ignoreImport = dr.GetBoolean("Ignore_Import");
      _newItem = dr.GetBoolean("New_Item");
      _hasUpdates = dr.GetBoolean("Has_Updates");
      _oemVendor = dr.GetInt32("OEM_Vendor");
      _serialized = dr.GetBoolean("Serialized");
      _Item_Code = dr.GetString("Item_Code");
      _Product_Code = dr.GetString("Product_Code");
      _Group_Code = dr.GetString("Group_Code");
      _Category_Code = dr.GetString("Category_Code");
      _Commodity_Code = dr.GetString("Commodity_Code");
      _Popularity_Code = dr.GetString("Popularity_Code");
      _Order_Type = dr.GetString("Order_Type");
      _Return_Ind = dr.GetString("Return_Ind");
      _Haz_Mat_Ind = dr.GetString("Haz_Mat_Ind");
      _Catalog_Page = dr.GetString("Catalog_Page");
      _AGCO_DPM_Line = dr.GetString("AGCO_DPM_Line");
      _inactive = dr.GetBoolean("Inactive");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // Passing the current field's EmptyIsMin keeps the false setting from the initializer, and a
      // NULL date becomes an empty SmartDate.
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
      _repl_part = dr.GetString("Repl_Part");
      _supp_part = dr.GetString("Supp_Part");
      _UPC = dr.GetString("UPC");
      _SKU = dr.GetString("SKU");

    }

    /// <summary>
    /// Kept as a step in Fetch so the load order stays fixed. It reads nothing.
    /// </summary>
    private void FetchChildren(SafeDataReader dr)
    {      
      // No children to fetch.
    }

    /// <summary>
    /// Saves a new child as a row under the given parent. A clean object returns at once and writes
    /// nothing.
    /// </summary>
    internal void Insert(SqlConnection cn, PriceFileImportHeader parent)
    {
      if (!IsDirty)
        return;

      // The insert must succeed before MarkOld runs. If the procedure throws, the object stays new
      // and dirty and can be tried again.
      ExecuteInsert(cn, parent);
      // MarkOld clears the new and dirty flags, so a later Update call returns immediately until
      // some property changes.
      MarkOld();
      UpdateChildren(cn);
    }

    /// <summary>
    /// The connection is neither opened nor closed here, so the caller must pass an open one. The
    /// command is disposed by the using block even if the procedure fails.
    /// </summary>
    private void ExecuteInsert(SqlConnection cn, PriceFileImportHeader parent)
    {      
      // Insert new PriceFileImport 
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // AddPriceFileImportDetail must return the new key in its @NewID output parameter.
        cm.CommandText = "AddPriceFileImportDetail";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The output value is cast straight to int, so a DBNull left in @NewID makes this cast
        // throw.
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    /// <summary>
    /// Also links the object to its parent by copying parent.Id into the header id field. The
    /// parent's Id must already hold its database key when this runs.
    /// </summary>
    private void AddInsertParameters(SqlCommand cm, PriceFileImportHeader parent)
    {
      _productimportheaderId = parent.Id;
      cm.Parameters.AddWithValue("@PriceFileImportHeader_ID", _productimportheaderId);
      // Part number, price book, vendor number, division and catalog number go through unchanged,
      // so empty strings and zeros are stored as they are.
      cm.Parameters.AddWithValue("@Part_Number", _partNumber);
      cm.Parameters.AddWithValue("@PriceBook", _priceBook);
      cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);
      cm.Parameters.AddWithValue("@OEM_Division", _oemDivision);
      cm.Parameters.AddWithValue("@CatalogNumber", _catalogNumber);
      // From here on, most strings go out as NULL when empty and most numbers go out as NULL when
      // zero.
      if (_description.Length > 0)
        cm.Parameters.AddWithValue("@Description", _description);
      else
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      if (_userDescription.Length > 0)
        cm.Parameters.AddWithValue("@UserDescription", _userDescription);
      else
        cm.Parameters.AddWithValue("@UserDescription", DBNull.Value);
      if (_primaryBin.Length > 0)
        cm.Parameters.AddWithValue("@PrimaryBin", _primaryBin);
      else
        cm.Parameters.AddWithValue("@PrimaryBin", DBNull.Value);
      // Zero prices become NULL. For example, a Cost of 0 is sent as DBNull while a Cost of 12.50
      // is sent as 12.50.
      if (_cost != 0)
        cm.Parameters.AddWithValue("@Cost", _cost);
      else
        cm.Parameters.AddWithValue("@Cost", DBNull.Value);
      if (_core != 0)
        cm.Parameters.AddWithValue("@Core", _core);
      else
        cm.Parameters.AddWithValue("@Core", DBNull.Value);
      if (_list != 0)
        cm.Parameters.AddWithValue("@List", _list);
      else
        cm.Parameters.AddWithValue("@List", DBNull.Value);
      if (_trade != 0)
        cm.Parameters.AddWithValue("@Trade", _trade);
      else
        cm.Parameters.AddWithValue("@Trade", DBNull.Value);
      if (_special1 != 0)
        cm.Parameters.AddWithValue("@Special1", _special1);
      else
        cm.Parameters.AddWithValue("@Special1", DBNull.Value);
      if (_special2 != 0)
        cm.Parameters.AddWithValue("@Special2", _special2);
      else
        cm.Parameters.AddWithValue("@Special2", DBNull.Value);
      if (_special3 != 0)
        cm.Parameters.AddWithValue("@Special3", _special3);
      else
        cm.Parameters.AddWithValue("@Special3", DBNull.Value);
      if (_weight.Length > 0)
        cm.Parameters.AddWithValue("@Weight", _weight);
      else
        cm.Parameters.AddWithValue("@Weight", DBNull.Value);
      if (_packageMultiple != 0)
        cm.Parameters.AddWithValue("@PackageMultiple", _packageMultiple);
      else
        cm.Parameters.AddWithValue("@PackageMultiple", DBNull.Value);
      if (_numOfPricingUnitsIncludedInCost != 0)
        cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", _numOfPricingUnitsIncludedInCost);
      else
        cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", DBNull.Value);
      // On insert these flags are sent as NULL when false and as true otherwise, so a new row
      // holds either NULL or 1 for them.
      if (_ignoreImport)
        cm.Parameters.AddWithValue("@Ignore_Import", _ignoreImport);
      else
        cm.Parameters.AddWithValue("@Ignore_Import", DBNull.Value);
      if (_newItem)
        cm.Parameters.AddWithValue("@New_Item", _newItem);
      else
        cm.Parameters.AddWithValue("@New_Item", DBNull.Value);
      if (_hasUpdates)
        cm.Parameters.AddWithValue("@Has_Updates", _hasUpdates);
      else
        cm.Parameters.AddWithValue("@Has_Updates", DBNull.Value);
      // A vendor key of 0 is sent as NULL, in the same way as on update.
      if (_oemVendor != 0)
        cm.Parameters.AddWithValue("@OEM_Vendor", _oemVendor);
      else
        cm.Parameters.AddWithValue("@OEM_Vendor", DBNull.Value);
      if (_serialized)
        cm.Parameters.AddWithValue("@Serialized", _serialized);
      else
        cm.Parameters.AddWithValue("@Serialized", DBNull.Value);
      if (_Item_Code.Length > 0)
        cm.Parameters.AddWithValue("@Item_Code", _Item_Code);
      else
        cm.Parameters.AddWithValue("@Item_Code", DBNull.Value);
      if (_Product_Code.Length > 0)
        cm.Parameters.AddWithValue("@Product_Code", _Product_Code);
      else
        cm.Parameters.AddWithValue("@Product_Code", DBNull.Value);
      if (_Group_Code.Length > 0)
        cm.Parameters.AddWithValue("@Group_Code", _Group_Code);
      else
        cm.Parameters.AddWithValue("@Group_Code", DBNull.Value);
      if (_Category_Code.Length > 0)
        cm.Parameters.AddWithValue("@Category_Code", _Category_Code);
      else
        cm.Parameters.AddWithValue("@Category_Code", DBNull.Value);
      if (_Commodity_Code.Length > 0)
        cm.Parameters.AddWithValue("@Commodity_Code", _Commodity_Code);
      else
        cm.Parameters.AddWithValue("@Commodity_Code", DBNull.Value);
      if (_Popularity_Code.Length > 0)
        cm.Parameters.AddWithValue("@Popularity_Code", _Popularity_Code);
      else
        cm.Parameters.AddWithValue("@Popularity_Code", DBNull.Value);
      if (_Order_Type.Length > 0)
        cm.Parameters.AddWithValue("@Order_Type", _Order_Type);
      else
        cm.Parameters.AddWithValue("@Order_Type", DBNull.Value);
      if (_Return_Ind.Length > 0)
        cm.Parameters.AddWithValue("@Return_Ind", _Return_Ind);
      else
        cm.Parameters.AddWithValue("@Return_Ind", DBNull.Value);
      if (_Haz_Mat_Ind.Length > 0)
        cm.Parameters.AddWithValue("@Haz_Mat_Ind", _Haz_Mat_Ind);
      else
        cm.Parameters.AddWithValue("@Haz_Mat_Ind", DBNull.Value);
      if (_Catalog_Page.Length > 0)
        cm.Parameters.AddWithValue("@Catalog_Page", _Catalog_Page);
      else
        cm.Parameters.AddWithValue("@Catalog_Page", DBNull.Value);
      if (_AGCO_DPM_Line.Length > 0)
        cm.Parameters.AddWithValue("@AGCO_DPM_Line", _AGCO_DPM_Line);
      else
        cm.Parameters.AddWithValue("@AGCO_DPM_Line", DBNull.Value);
      // Inactive follows the insert-only rule for flags: false is sent as NULL.
      if (_inactive)
        cm.Parameters.AddWithValue("@Inactive", _inactive);
      else
        cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
      if (_lastModifiedBy.Length > 0)
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      else
        cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      // DBValue gives DBNull for an empty date, so an unset date is stored as NULL rather than as
      // DateTime.MaxValue.
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // These four flags are sent as plain bits, so false is stored as false even on insert.
      cm.Parameters.AddWithValue("@ExcludeFromUpdates", _excludeFromUpdates);
      cm.Parameters.AddWithValue("@Processed", _processed);
      cm.Parameters.AddWithValue("@HasException", _hasException);
      cm.Parameters.AddWithValue("@IsSelected", _isSelected);
      // The twenty user-defined fields are each sent as NULL when empty.
      if (_userDefinedField1.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField1", _userDefinedField1);
      else
        cm.Parameters.AddWithValue("@UserDefinedField1", DBNull.Value);
      if (_userDefinedField2.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField2", _userDefinedField2);
      else
        cm.Parameters.AddWithValue("@UserDefinedField2", DBNull.Value);
      if (_userDefinedField3.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField3", _userDefinedField3);
      else
        cm.Parameters.AddWithValue("@UserDefinedField3", DBNull.Value);
      if (_userDefinedField4.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField4", _userDefinedField4);
      else
        cm.Parameters.AddWithValue("@UserDefinedField4", DBNull.Value);
      if (_userDefinedField5.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField5", _userDefinedField5);
      else
        cm.Parameters.AddWithValue("@UserDefinedField5", DBNull.Value);
      if (_userDefinedField6.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField6", _userDefinedField6);
      else
        cm.Parameters.AddWithValue("@UserDefinedField6", DBNull.Value);
      if (_userDefinedField7.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField7", _userDefinedField7);
      else
        cm.Parameters.AddWithValue("@UserDefinedField7", DBNull.Value);
      if (_userDefinedField8.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField8", _userDefinedField8);
      else
        cm.Parameters.AddWithValue("@UserDefinedField8", DBNull.Value);
      if (_userDefinedField9.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField9", _userDefinedField9);
      else
        cm.Parameters.AddWithValue("@UserDefinedField9", DBNull.Value);
      if (_userDefinedField10.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField10", _userDefinedField10);
      else
        cm.Parameters.AddWithValue("@UserDefinedField10", DBNull.Value);
      if (_userDefinedField11.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField11", _userDefinedField11);
      else
        cm.Parameters.AddWithValue("@UserDefinedField11", DBNull.Value);
      if (_userDefinedField12.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField12", _userDefinedField12);
      else
        cm.Parameters.AddWithValue("@UserDefinedField12", DBNull.Value);
      if (_userDefinedField13.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField13", _userDefinedField13);
      else
        cm.Parameters.AddWithValue("@UserDefinedField13", DBNull.Value);
      if (_userDefinedField14.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField14", _userDefinedField14);
      else
        cm.Parameters.AddWithValue("@UserDefinedField14", DBNull.Value);
      if (_userDefinedField15.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField15", _userDefinedField15);
      else
        cm.Parameters.AddWithValue("@UserDefinedField15", DBNull.Value);
      if (_userDefinedField16.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField16", _userDefinedField16);
      else
        cm.Parameters.AddWithValue("@UserDefinedField16", DBNull.Value);
      if (_userDefinedField17.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField17", _userDefinedField17);
      else
        cm.Parameters.AddWithValue("@UserDefinedField17", DBNull.Value);
      if (_userDefinedField18.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField18", _userDefinedField18);
      else
        cm.Parameters.AddWithValue("@UserDefinedField18", DBNull.Value);
      if (_userDefinedField19.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField19", _userDefinedField19);
      else
        cm.Parameters.AddWithValue("@UserDefinedField19", DBNull.Value);
      if (_userDefinedField20.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField20", _userDefinedField20);
      else
        cm.Parameters.AddWithValue("@UserDefinedField20", DBNull.Value);
      if (_repl_part.Length > 0)
        cm.Parameters.AddWithValue("@Repl_Part", _repl_part);
      else
        cm.Parameters.AddWithValue("@Repl_Part", DBNull.Value);
      if (_supp_part.Length > 0)
        cm.Parameters.AddWithValue("@Supp_Part", _supp_part);
      else
        cm.Parameters.AddWithValue("@Supp_Part", DBNull.Value);
      if (_UPC.Length > 0)
        cm.Parameters.AddWithValue("@UPC", _UPC);
      else
        cm.Parameters.AddWithValue("@UPC", DBNull.Value);
      if (_SKU.Length > 0)
        cm.Parameters.AddWithValue("@SKU", _SKU);
      else
        cm.Parameters.AddWithValue("@SKU", DBNull.Value);
      // Because the direction is Output, the value is not sent to the procedure. Passing _id only
      // gives the parameter its int type before the call fills it with the new key.
      cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Writes changes to an existing row. A clean object returns without touching the database.
    /// </summary>
    internal void Update (SqlConnection cn, PriceFileImportHeader parent)
    {
      if (!IsDirty)
        return;

      // No override of IsDirty appears in this class, so this check reads the same flag as the
      // guard above. Only the object's own changes trigger the procedure call.
      if (base.IsDirty)
      {
        ExecuteUpdate(cn, parent);
        // After a successful update the object is clean again, so a repeated call sends nothing.
        MarkOld();
      }
      // Runs whenever the object was dirty on entry, after this object's own row has been saved.
      UpdateChildren(cn);
    }

    /// <summary>
    /// Uses the caller's connection as is, so it must already be open. The command is disposed when
    /// the block ends.
    /// </summary>
    private void ExecuteUpdate(SqlConnection cn, PriceFileImportHeader parent)
    {
      // Update PriceFileImport
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // UpdatePriceFileImportDetail finds the row by @ID and returns no key.
        cm.CommandText = "UpdatePriceFileImportDetail";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Fills the update parameters by name. Parameter order does not matter for a stored procedure
    /// call, so it may differ from the insert's.
    /// </summary>
    private void AddUpdateParameters(SqlCommand cm, PriceFileImportHeader parent)
    {
      // The existing key selects the row. On an object that was never inserted this is 0.
      cm.Parameters.AddWithValue("@ID", _id);
      // The header link comes from the field as fetched or as set by the last insert, not from the
      // parent argument.
      cm.Parameters.AddWithValue("@PriceFileImportHeader_ID", _productimportheaderId);
      cm.Parameters.AddWithValue("@Part_Number", _partNumber);
      cm.Parameters.AddWithValue("@PriceBook", _priceBook);
      cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);
      cm.Parameters.AddWithValue("@OEM_Division", _oemDivision);
      cm.Parameters.AddWithValue("@CatalogNumber", _catalogNumber);
      if (_description.Length > 0)
        cm.Parameters.AddWithValue("@Description", _description);
      else
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      if (_userDescription.Length > 0)
        cm.Parameters.AddWithValue("@UserDescription", _userDescription);
      else
        cm.Parameters.AddWithValue("@UserDescription", DBNull.Value);
      if (_primaryBin.Length > 0)
        cm.Parameters.AddWithValue("@PrimaryBin", _primaryBin);
      else
        cm.Parameters.AddWithValue("@PrimaryBin", DBNull.Value);
      if (_cost != 0)
        cm.Parameters.AddWithValue("@Cost", _cost);
      else
        cm.Parameters.AddWithValue("@Cost", DBNull.Value);
      if (_core != 0)
        cm.Parameters.AddWithValue("@Core", _core);
      else
        cm.Parameters.AddWithValue("@Core", DBNull.Value);
      if (_list != 0)
        cm.Parameters.AddWithValue("@List", _list);
      else
        cm.Parameters.AddWithValue("@List", DBNull.Value);
      if (_trade != 0)
        cm.Parameters.AddWithValue("@Trade", _trade);
      else
        cm.Parameters.AddWithValue("@Trade", DBNull.Value);
      if (_special1 != 0)
        cm.Parameters.AddWithValue("@Special1", _special1);
      else
        cm.Parameters.AddWithValue("@Special1", DBNull.Value);
      if (_special2 != 0)
        cm.Parameters.AddWithValue("@Special2", _special2);
      else
        cm.Parameters.AddWithValue("@Special2", DBNull.Value);
      if (_special3 != 0)
        cm.Parameters.AddWithValue("@Special3", _special3);
      else
        cm.Parameters.AddWithValue("@Special3", DBNull.Value);
      if (_weight.Length > 0)
        cm.Parameters.AddWithValue("@Weight", _weight);
      else
        cm.Parameters.AddWithValue("@Weight", DBNull.Value);
      if (_packageMultiple != 0)
        cm.Parameters.AddWithValue("@PackageMultiple", _packageMultiple);
      else
        cm.Parameters.AddWithValue("@PackageMultiple", DBNull.Value);
      if (_numOfPricingUnitsIncludedInCost != 0)
        cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", _numOfPricingUnitsIncludedInCost);
      else
        cm.Parameters.AddWithValue("@NumOfPricingUnitsIncludedInCost", DBNull.Value);
      // On update these flags are sent as plain bits, so false is stored as false, whereas the
      // insert sends NULL for false.
      cm.Parameters.AddWithValue("@Ignore_Import", _ignoreImport);
      cm.Parameters.AddWithValue("@New_Item", _newItem);
      cm.Parameters.AddWithValue("@Has_Updates", _hasUpdates);
      // A vendor key of 0 still becomes NULL here, matching the insert.
      if (_oemVendor != 0)
        cm.Parameters.AddWithValue("@OEM_Vendor", _oemVendor);
      else
        cm.Parameters.AddWithValue("@OEM_Vendor", DBNull.Value);
      // Serialized is sent as-is on update, unlike its NULL-for-false handling on insert.
      cm.Parameters.AddWithValue("@Serialized", _serialized);
      if (_Item_Code.Length > 0)
        cm.Parameters.AddWithValue("@Item_Code", _Item_Code);
      else
        cm.Parameters.AddWithValue("@Item_Code", DBNull.Value);
      if (_Product_Code.Length > 0)
        cm.Parameters.AddWithValue("@Product_Code", _Product_Code);
      else
        cm.Parameters.AddWithValue("@Product_Code", DBNull.Value);
      if (_Group_Code.Length > 0)
        cm.Parameters.AddWithValue("@Group_Code", _Group_Code);
      else
        cm.Parameters.AddWithValue("@Group_Code", DBNull.Value);
      if (_Category_Code.Length > 0)
        cm.Parameters.AddWithValue("@Category_Code", _Category_Code);
      else
        cm.Parameters.AddWithValue("@Category_Code", DBNull.Value);
      if (_Commodity_Code.Length > 0)
        cm.Parameters.AddWithValue("@Commodity_Code", _Commodity_Code);
      else
        cm.Parameters.AddWithValue("@Commodity_Code", DBNull.Value);
      if (_Popularity_Code.Length > 0)
        cm.Parameters.AddWithValue("@Popularity_Code", _Popularity_Code);
      else
        cm.Parameters.AddWithValue("@Popularity_Code", DBNull.Value);
      if (_Order_Type.Length > 0)
        cm.Parameters.AddWithValue("@Order_Type", _Order_Type);
      else
        cm.Parameters.AddWithValue("@Order_Type", DBNull.Value);
      if (_Return_Ind.Length > 0)
        cm.Parameters.AddWithValue("@Return_Ind", _Return_Ind);
      else
        cm.Parameters.AddWithValue("@Return_Ind", DBNull.Value);
      if (_Haz_Mat_Ind.Length > 0)
        cm.Parameters.AddWithValue("@Haz_Mat_Ind", _Haz_Mat_Ind);
      else
        cm.Parameters.AddWithValue("@Haz_Mat_Ind", DBNull.Value);
      if (_Catalog_Page.Length > 0)
        cm.Parameters.AddWithValue("@Catalog_Page", _Catalog_Page);
      else
        cm.Parameters.AddWithValue("@Catalog_Page", DBNull.Value);
      if (_AGCO_DPM_Line.Length > 0)
        cm.Parameters.AddWithValue("@AGCO_DPM_Line", _AGCO_DPM_Line);
      else
        cm.Parameters.AddWithValue("@AGCO_DPM_Line", DBNull.Value);
      // Inactive is also sent as a plain bit on update.
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      if (_lastModifiedBy.Length > 0)
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      else
        cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      // An empty date is again stored as NULL through DBValue.
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      cm.Parameters.AddWithValue("@ExcludeFromUpdates", _excludeFromUpdates);
      cm.Parameters.AddWithValue("@Processed", _processed);
      cm.Parameters.AddWithValue("@HasException", _hasException);
      cm.Parameters.AddWithValue("@IsSelected", _isSelected);
      // The user-defined fields keep the empty-to-NULL rule on update.
      if (_userDefinedField1.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField1", _userDefinedField1);
      else
        cm.Parameters.AddWithValue("@UserDefinedField1", DBNull.Value);
      if (_userDefinedField2.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField2", _userDefinedField2);
      else
        cm.Parameters.AddWithValue("@UserDefinedField2", DBNull.Value);
      if (_userDefinedField3.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField3", _userDefinedField3);
      else
        cm.Parameters.AddWithValue("@UserDefinedField3", DBNull.Value);
      if (_userDefinedField4.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField4", _userDefinedField4);
      else
        cm.Parameters.AddWithValue("@UserDefinedField4", DBNull.Value);
      if (_userDefinedField5.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField5", _userDefinedField5);
      else
        cm.Parameters.AddWithValue("@UserDefinedField5", DBNull.Value);
      if (_userDefinedField6.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField6", _userDefinedField6);
      else
        cm.Parameters.AddWithValue("@UserDefinedField6", DBNull.Value);
      if (_userDefinedField7.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField7", _userDefinedField7);
      else
        cm.Parameters.AddWithValue("@UserDefinedField7", DBNull.Value);
      if (_userDefinedField8.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField8", _userDefinedField8);
      else
        cm.Parameters.AddWithValue("@UserDefinedField8", DBNull.Value);
      if (_userDefinedField9.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField9", _userDefinedField9);
      else
        cm.Parameters.AddWithValue("@UserDefinedField9", DBNull.Value);
      if (_userDefinedField10.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField10", _userDefinedField10);
      else
        cm.Parameters.AddWithValue("@UserDefinedField10", DBNull.Value);
      if (_userDefinedField11.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField11", _userDefinedField11);
      else
        cm.Parameters.AddWithValue("@UserDefinedField11", DBNull.Value);
      if (_userDefinedField12.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField12", _userDefinedField12);
      else
        cm.Parameters.AddWithValue("@UserDefinedField12", DBNull.Value);
      if (_userDefinedField13.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField13", _userDefinedField13);
      else
        cm.Parameters.AddWithValue("@UserDefinedField13", DBNull.Value);
      if (_userDefinedField14.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField14", _userDefinedField14);
      else
        cm.Parameters.AddWithValue("@UserDefinedField14", DBNull.Value);
      if (_userDefinedField15.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField15", _userDefinedField15);
      else
        cm.Parameters.AddWithValue("@UserDefinedField15", DBNull.Value);
      if (_userDefinedField16.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField16", _userDefinedField16);
      else
        cm.Parameters.AddWithValue("@UserDefinedField16", DBNull.Value);
      if (_userDefinedField17.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField17", _userDefinedField17);
      else
        cm.Parameters.AddWithValue("@UserDefinedField17", DBNull.Value);
      if (_userDefinedField18.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField18", _userDefinedField18);
      else
        cm.Parameters.AddWithValue("@UserDefinedField18", DBNull.Value);
      if (_userDefinedField19.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField19", _userDefinedField19);
      else
        cm.Parameters.AddWithValue("@UserDefinedField19", DBNull.Value);
      if (_userDefinedField20.Length > 0)
        cm.Parameters.AddWithValue("@UserDefinedField20", _userDefinedField20);
      else
        cm.Parameters.AddWithValue("@UserDefinedField20", DBNull.Value);
      // UPC, SKU and the replacement and supplier parts come last here but are matched to the
      // procedure by name.
      if (_UPC.Length > 0)
        cm.Parameters.AddWithValue("@UPC", _UPC);
      else
        cm.Parameters.AddWithValue("@UPC", DBNull.Value);
      if (_SKU.Length > 0)
        cm.Parameters.AddWithValue("@SKU", _SKU);
      else
        cm.Parameters.AddWithValue("@SKU", DBNull.Value);
      if (_repl_part.Length > 0)
        cm.Parameters.AddWithValue("@Repl_Part", _repl_part);
      else
        cm.Parameters.AddWithValue("@Repl_Part", DBNull.Value);
      if (_supp_part.Length > 0)
        cm.Parameters.AddWithValue("@Supp_Part", _supp_part);
      else
        cm.Parameters.AddWithValue("@Supp_Part", DBNull.Value);
    }
    /// <summary>
    /// Called by both Insert and Update after the row is written. It writes nothing.
    /// </summary>
    private void UpdateChildren(SqlConnection cn)
    {
      // No children.
    }

    /// <summary>
    /// Removes this object's row. It only reaches the database when the object is dirty and not
    /// new, because a new object has no row to delete.
    /// </summary>
    internal void DeleteSelf (SqlConnection cn)
    {
      // if we're not dirty then don't update the database
      if (!IsDirty)
        return;

      // if we're new then don't update the database
      if (IsNew)
        return;

      // The delete must succeed before MarkNew runs, so a failure leaves the object's flags
      // unchanged.
      ExecuteDelete(cn);
      // MarkNew turns the object back into a new, dirty one. Saving it again through Insert would
      // create a fresh row and replace the stale key.
      MarkNew();
    }

    /// <summary>
    /// Deletes by key alone, using the caller's open connection.
    /// </summary>
    private void ExecuteDelete(SqlConnection cn)
    {
      // Delete PriceFileImport
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeletePriceFileImportDetail";
        // Only the key is sent, so the procedure identifies the row by ID alone.
        cm.Parameters.AddWithValue("@ID", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

  }
}
