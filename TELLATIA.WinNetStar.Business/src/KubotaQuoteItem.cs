/*
 * Holds one quote line item as an editable CSLA child object and moves it between its fields and
 * SQL Server stored procedures. Values enter either through the property setters or through
 * FetchObject. The setters check permission, turn null strings into empty ones and mark the object
 * dirty only on a real change. FetchObject copies reader columns straight into the fields during a
 * load. Insert and Update take an open SqlConnection and the KubotaQuoteEquipment the item belongs
 * to, DeleteSelf takes only the connection, and each runs one stored procedure; Insert also reads
 * the generated identity back into _id. Both parameter builders send an empty string, a zero
 * number or a false flag as a database null, and SafeDataReader turns those nulls back into the
 * same defaults on load.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Serializable so CSLA can copy the object through its data portal and clone it for undo;
  /// BusinessBase supplies the new, dirty, validation and authorization tracking that every member
  /// below relies on.
  /// </summary>
  [Serializable()]
  public class KubotaQuoteItem : BusinessBase<KubotaQuoteItem>
  {
    #region Business Properties

    /// <summary>
    /// Stays 0 for an unsaved item; only FetchObject and ExecuteInsert assign it, and it is the row
    /// key used by update and delete.
    /// </summary>
    private int _id = 0;

    /// <summary>
    /// Flags the property as primary key and identity for data binding tools; with no setter,
    /// callers cannot change the key themselves.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
        // Passing true makes CanReadProperty throw instead of returning false when reading is not
        // allowed; AddAuthorizationRules registers no rules in this class.
        CanReadProperty("Id", true);
        return _id;
      }
    }

    /// <summary>
    /// Foreign key to the owning equipment row; AddInsertParameters overwrites it with parent.Id,
    /// while updates send whatever value the field holds.
    /// </summary>
    private int _ikqQuoteEquipmentID = 0;

    public int IkqQuoteEquipmentID
    {
      get
      {
        CanReadProperty("IkqQuoteEquipmentID", true);
        return _ikqQuoteEquipmentID;
      }
      set
      {
        CanWriteProperty("IkqQuoteEquipmentID", true);
        // Comparing first means assigning the stored value again does nothing: setting 5 when 5 is
        // stored leaves IsDirty and the validation state as they were.
        if (!_ikqQuoteEquipmentID.Equals(value))
        {
          _ikqQuoteEquipmentID = value;
          // PropertyHasChanged marks the object dirty, reruns the rules registered for this
          // property and raises change notification for bound controls.
          PropertyHasChanged("IkqQuoteEquipmentID");
        }
      }
    }

    private string _itemType = string.Empty;

    public string ItemType
    {
      get
      {
        CanReadProperty("ItemType", true);
        return _itemType;
      }
      set
      {
        CanWriteProperty("ItemType", true);
        // Null becomes empty so the field is never null; the Equals call below and the Length
        // tests in both parameter builders depend on that.
        if (value == null) value = string.Empty;
        if (!_itemType.Equals(value))
        {
          _itemType = value;
          PropertyHasChanged("ItemType");
        }
      }
    }

    /// <summary>
    /// Same pattern as ItemType: null becomes empty, and the value is limited to 255 characters by
    /// AddCommonRules.
    /// </summary>
    private string _kubotaFullModel = string.Empty;

    public string KubotaFullModel
    {
      get
      {
        CanReadProperty("KubotaFullModel", true);
        return _kubotaFullModel;
      }
      set
      {
        CanWriteProperty("KubotaFullModel", true);
        if (value == null) value = string.Empty;
        if (!_kubotaFullModel.Equals(value))
        {
          _kubotaFullModel = value;
          PropertyHasChanged("KubotaFullModel");
        }
      }
    }

    private string _dealerOptionCategory = string.Empty;

    public string DealerOptionCategory
    {
      get
      {
        CanReadProperty("DealerOptionCategory", true);
        return _dealerOptionCategory;
      }
      set
      {
        CanWriteProperty("DealerOptionCategory", true);
        if (value == null) value = string.Empty;
        if (!_dealerOptionCategory.Equals(value))
        {
          _dealerOptionCategory = value;
          PropertyHasChanged("DealerOptionCategory");
        }
      }
    }

    private string _dealerOptionAutoIncludeIndicator = string.Empty;

    public string DealerOptionAutoIncludeIndicator
    {
      get
      {
        CanReadProperty("DealerOptionAutoIncludeIndicator", true);
        return _dealerOptionAutoIncludeIndicator;
      }
      set
      {
        CanWriteProperty("DealerOptionAutoIncludeIndicator", true);
        if (value == null) value = string.Empty;
        if (!_dealerOptionAutoIncludeIndicator.Equals(value))
        {
          _dealerOptionAutoIncludeIndicator = value;
          PropertyHasChanged("DealerOptionAutoIncludeIndicator");
        }
      }
    }

    /// <summary>
    /// False is written to the database as null rather than false, because both parameter builders
    /// pass only true as a value; SafeDataReader reads that null back as false.
    /// </summary>
    private bool _isTaxableItem = false;

    public bool IsTaxableItem
    {
      get
      {
        CanReadProperty("IsTaxableItem", true);
        return _isTaxableItem;
      }
      set
      {
        CanWriteProperty("IsTaxableItem", true);
        if (!_isTaxableItem.Equals(value))
        {
          _isTaxableItem = value;
          PropertyHasChanged("IsTaxableItem");
        }
      }
    }

    private string _itemDescription = string.Empty;

    public string ItemDescription
    {
      get
      {
        CanReadProperty("ItemDescription", true);
        return _itemDescription;
      }
      set
      {
        CanWriteProperty("ItemDescription", true);
        if (value == null) value = string.Empty;
        if (!_itemDescription.Equals(value))
        {
          _itemDescription = value;
          PropertyHasChanged("ItemDescription");
        }
      }
    }

    /// <summary>
    /// Loaded from and saved to the column and parameter named MSRP, which differ in case from the
    /// property name.
    /// </summary>
    private decimal _msrp = 0;

    public decimal Msrp
    {
      get
      {
        CanReadProperty("Msrp", true);
        return _msrp;
      }
      set
      {
        CanWriteProperty("Msrp", true);
        if (!_msrp.Equals(value))
        {
          _msrp = value;
          PropertyHasChanged("Msrp");
        }
      }
    }

    private decimal _sellingPrice = 0;

    public decimal SellingPrice
    {
      get
      {
        CanReadProperty("SellingPrice", true);
        return _sellingPrice;
      }
      set
      {
        CanWriteProperty("SellingPrice", true);
        if (!_sellingPrice.Equals(value))
        {
          _sellingPrice = value;
          PropertyHasChanged("SellingPrice");
        }
      }
    }

    private decimal _dealerCost = 0;

    public decimal DealerCost
    {
      get
      {
        CanReadProperty("DealerCost", true);
        return _dealerCost;
      }
      set
      {
        CanWriteProperty("DealerCost", true);
        if (!_dealerCost.Equals(value))
        {
          _dealerCost = value;
          PropertyHasChanged("DealerCost");
        }
      }
    }

    /// <summary>
    /// A quantity of 0 is sent as null on save and read back as 0, so 0 and a missing value cannot
    /// be told apart after a round trip.
    /// </summary>
    private int _quantity = 0;

    public int Quantity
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

    private decimal _discountAmount = 0;

    public decimal DiscountAmount
    {
      get
      {
        CanReadProperty("DiscountAmount", true);
        return _discountAmount;
      }
      set
      {
        CanWriteProperty("DiscountAmount", true);
        if (!_discountAmount.Equals(value))
        {
          _discountAmount = value;
          PropertyHasChanged("DiscountAmount");
        }
      }
    }

    private string _selectedMarginGroup = string.Empty;

    public string SelectedMarginGroup
    {
      get
      {
        CanReadProperty("SelectedMarginGroup", true);
        return _selectedMarginGroup;
      }
      set
      {
        CanWriteProperty("SelectedMarginGroup", true);
        if (value == null) value = string.Empty;
        if (!_selectedMarginGroup.Equals(value))
        {
          _selectedMarginGroup = value;
          PropertyHasChanged("SelectedMarginGroup");
        }
      }
    }

    private decimal _marginPercentage = 0;

    public decimal MarginPercentage
    {
      get
      {
        CanReadProperty("MarginPercentage", true);
        return _marginPercentage;
      }
      set
      {
        CanWriteProperty("MarginPercentage", true);
        if (!_marginPercentage.Equals(value))
        {
          _marginPercentage = value;
          PropertyHasChanged("MarginPercentage");
        }
      }
    }

    /// <summary>
    /// OverridePrice, OverrideMargin and MarginFromOverridePrice are plain stored values; nothing
    /// in this class computes one from another or from SellingPrice and DealerCost.
    /// </summary>
    private decimal _overridePrice = 0;

    public decimal OverridePrice
    {
      get
      {
        CanReadProperty("OverridePrice", true);
        return _overridePrice;
      }
      set
      {
        CanWriteProperty("OverridePrice", true);
        if (!_overridePrice.Equals(value))
        {
          _overridePrice = value;
          PropertyHasChanged("OverridePrice");
        }
      }
    }

    private decimal _overrideMargin = 0;

    public decimal OverrideMargin
    {
      get
      {
        CanReadProperty("OverrideMargin", true);
        return _overrideMargin;
      }
      set
      {
        CanWriteProperty("OverrideMargin", true);
        if (!_overrideMargin.Equals(value))
        {
          _overrideMargin = value;
          PropertyHasChanged("OverrideMargin");
        }
      }
    }

    private decimal _marginFromOverridePrice = 0;

    public decimal MarginFromOverridePrice
    {
      get
      {
        CanReadProperty("MarginFromOverridePrice", true);
        return _marginFromOverridePrice;
      }
      set
      {
        CanWriteProperty("MarginFromOverridePrice", true);
        if (!_marginFromOverridePrice.Equals(value))
        {
          _marginFromOverridePrice = value;
          PropertyHasChanged("MarginFromOverridePrice");
        }
      }
    }

    /// <summary>
    /// As with the other numbers, 0 means no value on save and is written as null.
    /// </summary>
    private int _dbsItemId = 0;

    public int DbsItemId
    {
      get
      {
        CanReadProperty("DbsItemId", true);
        return _dbsItemId;
      }
      set
      {
        CanWriteProperty("DbsItemId", true);
        if (!_dbsItemId.Equals(value))
        {
          _dbsItemId = value;
          PropertyHasChanged("DbsItemId");
        }
      }
    }
    
    /// <summary>
    /// SapProductType, SeriesCode and BaseModel follow the same null-to-empty setter pattern and
    /// 255-character limit as the other strings.
    /// </summary>
    private string _sapProductType = string.Empty;

    public string SapProductType
    {
      get
      {
        CanReadProperty("SapProductType", true);
        return _sapProductType;
      }
      set
      {
        CanWriteProperty("SapProductType", true);
        if (value == null) value = string.Empty;
        if (!_sapProductType.Equals(value))
        {
          _sapProductType = value;
          PropertyHasChanged("SapProductType");
        }
      }
    }

    private string _seriesCode = string.Empty;

    public string SeriesCode
    {
      get
      {
        CanReadProperty("SeriesCode", true);
        return _seriesCode;
      }
      set
      {
        CanWriteProperty("SeriesCode", true);
        if (value == null) value = string.Empty;
        if (!_seriesCode.Equals(value))
        {
          _seriesCode = value;
          PropertyHasChanged("SeriesCode");
        }
      }
    }

    private string _baseModel = string.Empty;

    public string BaseModel
    {
      get
      {
        CanReadProperty("BaseModel", true);
        return _baseModel;
      }
      set
      {
        CanWriteProperty("BaseModel", true);
        if (value == null) value = string.Empty;
        if (!_baseModel.Equals(value))
        {
          _baseModel = value;
          PropertyHasChanged("BaseModel");
        }
      }
    }     

    /// <summary>
    /// Returns the key value that is the true identifier.
    /// </summary>
    protected override object GetIdValue()
    {
      // Identity for CSLA comes from _id alone, which is 0 for an item until ExecuteInsert assigns
      // the database value.
      return _id;
    }

    #endregion

    #region Validation Rules

    /// <summary>
    /// Registers no rules; only the length checks in AddCommonRules apply to this type.
    /// </summary>
    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
      // Each rule breaks when its string is longer than 255 characters, which makes IsValid false:
      // a 256-character ItemType is rejected, while a 255-character one passes.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemType", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("KubotaFullModel", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerOptionCategory", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerOptionAutoIncludeIndicator", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemDescription", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SelectedMarginGroup", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SapProductType", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SeriesCode", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BaseModel", 255));
    }

    /// <summary>
    /// Registers the length rules, then any custom ones; CheckRules in the constructors and in
    /// Fetch evaluates them against the current values.
    /// </summary>
    protected override void AddBusinessRules()
    {
      // add common rules for all superclasses
      AddCommonRules();
      // add rules that are specific for KubotaQuoteItems
      AddCustomRules();
    }

    #endregion

    #region Authorization Rules

    /// <summary>
    /// No roles are registered, so the CanReadProperty and CanWriteProperty calls have no property
    /// rules of this class to apply.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Internal so that only code in this assembly, such as a parent collection, can create blank
    /// items.
    /// </summary>
    internal static KubotaQuoteItem NewKubotaQuoteItem()
    {
      return new KubotaQuoteItem();
    }

    /// <summary>
    /// Builds an item from the reader's current row; the caller must already have moved the reader
    /// onto a row with Read.
    /// </summary>
    internal static KubotaQuoteItem GetKubotaQuoteItem(SafeDataReader dr)
    {
      return new KubotaQuoteItem(dr);
    }

    /// <summary>
    /// Rules run on the empty defaults so IsValid is correct before any edit, and MarkAsChild means
    /// the item is saved through its parent instead of on its own.
    /// </summary>
    private KubotaQuoteItem()
    {
      // Use factory methods and do not use direct creation.

      ValidationRules.CheckRules();
      // show the framework that this is a child object
      MarkAsChild();
    }

    /// <summary>
    /// Loaded items are children as well; Fetch performs the field copy, the state change and the
    /// rule check in that order.
    /// </summary>
    private KubotaQuoteItem(SafeDataReader dr)
    {
      // show the framework that this is a child object
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads a KubotaQuoteItem object from the database.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      // FetchObject wrote the fields directly, bypassing the setters, and MarkOld then clears the
      // new and dirty flags, so a freshly loaded item saves nothing until it is edited.
      MarkOld();
      // run validation
      ValidationRules.CheckRules();
      // load child objects
      FetchChildren(dr);
    }

    /// <summary>
    /// Column names must match the query that produced the reader; SafeDataReader returns empty, 0
    /// or false for null columns, so the string fields stay non-null after a load.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _ikqQuoteEquipmentID = dr.GetInt32("IkqQuoteEquipmentID");
      _itemType = dr.GetString("ItemType");
      _kubotaFullModel = dr.GetString("KubotaFullModel");
      _dealerOptionCategory = dr.GetString("DealerOptionCategory");
      _dealerOptionAutoIncludeIndicator = dr.GetString("DealerOptionAutoIncludeIndicator"); 
      _isTaxableItem = dr.GetBoolean("IsTaxableItem");
      _itemDescription = dr.GetString("ItemDescription");
      _msrp = dr.GetDecimal("MSRP");
      _sellingPrice = dr.GetDecimal("SellingPrice");
      _dealerCost = dr.GetDecimal("DealerCost");
      _quantity = dr.GetInt32("Quantity");
      _discountAmount = dr.GetDecimal("DiscountAmount");
      _selectedMarginGroup = dr.GetString("SelectedMarginGroup");
      _marginPercentage = dr.GetDecimal("MarginPercentage");
      _overridePrice = dr.GetDecimal("OverridePrice");
      _overrideMargin = dr.GetDecimal("OverrideMargin");
      _marginFromOverridePrice = dr.GetDecimal("MarginFromOverridePrice");
      _dbsItemId = dr.GetInt32("DbsItemId");
      _sapProductType = dr.GetString("SapProductType");
      _seriesCode = dr.GetString("SeriesCode");
      _baseModel = dr.GetString("BaseModel");
    }

    /// <summary>
    /// Has no body, so the load sequence fetches no child objects for an item.
    /// </summary>
    private void FetchChildren(SafeDataReader dr)
    {
    }

    /// <summary>
    /// Inserts a new KubotaQuoteItem object in the database.
    /// </summary>
    /// <param name="cn">The SqlConnection.</param>
    internal void Insert(SqlConnection cn, KubotaQuoteEquipment parent)
    {
      // Returns without any database call when the object has no pending changes.
      if (!IsDirty)
        return; 
      
      // if we're not dirty then don't update the database
      ExecuteInsert(cn, parent);

      // flag all object as old (not new)
      MarkOld();
      // update child objects
      UpdateChildren(cn);
    }

    /// <summary>
    /// Executes the insert stored procedure and reads back the new ID.
    /// </summary>
    private void ExecuteInsert(SqlConnection cn, KubotaQuoteEquipment parent)
    {
      // Uses the caller's connection, which must already be open; the using block disposes only
      // the command and leaves the connection to its owner.
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "AddKubotaQuoteItem";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure fills @NewID with the new row's identity, and the cast needs an integer
        // there; a DBNull would throw. For example, if it assigns 42, _id becomes 42 and later
        // updates and deletes target row 42.
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, KubotaQuoteEquipment parent)
    {
      // The foreign key is taken from the parent at insert time, so the parent must already hold
      // its saved Id; writing the field as well keeps later updates pointing at the same parent.
      _ikqQuoteEquipmentID = parent.Id;
      cm.Parameters.AddWithValue("@IkqQuoteEquipmentID", _ikqQuoteEquipmentID);
      // Each line sends either the value or DBNull: an empty string, 0 or false becomes null. For
      // example, ItemType "" and Msrp 0 go out as nulls, while Msrp 12.50 goes out as 12.50.
      if (_itemType.Length > 0) cm.Parameters.AddWithValue("@ItemType", _itemType); else cm.Parameters.AddWithValue("@ItemType", System.DBNull.Value);
      if (_kubotaFullModel.Length > 0) cm.Parameters.AddWithValue("@KubotaFullModel", _kubotaFullModel); else cm.Parameters.AddWithValue("@KubotaFullModel", System.DBNull.Value);
      if (_dealerOptionCategory.Length > 0) cm.Parameters.AddWithValue("@DealerOptionCategory", _dealerOptionCategory); else cm.Parameters.AddWithValue("@DealerOptionCategory", System.DBNull.Value);
      if (_dealerOptionAutoIncludeIndicator.Length > 0) cm.Parameters.AddWithValue("@DealerOptionAutoIncludeIndicator", _dealerOptionAutoIncludeIndicator); else cm.Parameters.AddWithValue("@DealerOptionAutoIncludeIndicator", System.DBNull.Value);
      if (_isTaxableItem) cm.Parameters.AddWithValue("@IsTaxableItem", _isTaxableItem); else cm.Parameters.AddWithValue("@IsTaxableItem", System.DBNull.Value);
      if (_itemDescription.Length > 0) cm.Parameters.AddWithValue("@ItemDescription", _itemDescription); else cm.Parameters.AddWithValue("@ItemDescription", System.DBNull.Value);
      if (_msrp != 0) cm.Parameters.AddWithValue("@MSRP", _msrp); else cm.Parameters.AddWithValue("@MSRP", System.DBNull.Value);
      if (_sellingPrice != 0) cm.Parameters.AddWithValue("@SellingPrice", _sellingPrice); else cm.Parameters.AddWithValue("@SellingPrice", System.DBNull.Value);
      if (_dealerCost != 0) cm.Parameters.AddWithValue("@DealerCost", _dealerCost); else cm.Parameters.AddWithValue("@DealerCost", System.DBNull.Value);
      if (_quantity != 0) cm.Parameters.AddWithValue("@Quantity", _quantity); else cm.Parameters.AddWithValue("@Quantity", System.DBNull.Value);
      if (_discountAmount != 0) cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount); else cm.Parameters.AddWithValue("@DiscountAmount", System.DBNull.Value);
      if (_selectedMarginGroup.Length > 0) cm.Parameters.AddWithValue("@SelectedMarginGroup", _selectedMarginGroup); else cm.Parameters.AddWithValue("@SelectedMarginGroup", System.DBNull.Value);
      if (_marginPercentage != 0) cm.Parameters.AddWithValue("@MarginPercentage", _marginPercentage); else cm.Parameters.AddWithValue("@MarginPercentage", System.DBNull.Value);
      if (_overridePrice != 0) cm.Parameters.AddWithValue("@OverridePrice", _overridePrice); else cm.Parameters.AddWithValue("@OverridePrice", System.DBNull.Value);
      if (_overrideMargin != 0) cm.Parameters.AddWithValue("@OverrideMargin", _overrideMargin); else cm.Parameters.AddWithValue("@OverrideMargin", System.DBNull.Value);
      if (_marginFromOverridePrice != 0) cm.Parameters.AddWithValue("@MarginFromOverridePrice", _marginFromOverridePrice); else cm.Parameters.AddWithValue("@MarginFromOverridePrice", System.DBNull.Value);
      if (_dbsItemId != 0) cm.Parameters.AddWithValue("@DbsItemId", _dbsItemId); else cm.Parameters.AddWithValue("@DbsItemId", System.DBNull.Value);
      if (_sapProductType.Length > 0) cm.Parameters.AddWithValue("@SapProductType", _sapProductType); else cm.Parameters.AddWithValue("@SapProductType", System.DBNull.Value);
      if (_seriesCode.Length > 0) cm.Parameters.AddWithValue("@SeriesCode", _seriesCode); else cm.Parameters.AddWithValue("@SeriesCode", System.DBNull.Value);
      if (_baseModel.Length > 0) cm.Parameters.AddWithValue("@BaseModel", _baseModel); else cm.Parameters.AddWithValue("@BaseModel", System.DBNull.Value);
      // Seeded with the current _id so AddWithValue types the parameter as int; the Output
      // direction lets the procedure write the new key into it.
      cm.Parameters.AddWithValue("@NewID", _id).Direction = System.Data.ParameterDirection.Output;

    }

    /// <summary>
    /// Updates in the database all changes made to the KubotaQuoteItem object.
    /// </summary>
    /// <param name="cn">The SqlConnection.</param>
    internal void Update(SqlConnection cn, KubotaQuoteEquipment parent)
    {
      // Skips the database entirely when nothing has changed since the last load or save.
      if (!IsDirty)
        return;
   
      // if we're not dirty then don't update the database
      if (base.IsDirty)
      {
        // Runs the update procedure; MarkOld afterwards clears the dirty flag, so a second save
        // without edits returns at the first check.
        ExecuteUpdate(cn, parent);
        // flag all object as old (not new)
        MarkOld();
      }

      // update child objects
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn, KubotaQuoteEquipment parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "UpdateKubotaQuoteItem";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Unlike the insert builder, this one does not use the parent; the row key and the stored
    /// foreign key are sent as they are, and the other columns use the same empty-or-zero-to-null
    /// mapping.
    /// </summary>
    private void AddUpdateParameters(SqlCommand cm, KubotaQuoteEquipment parent)
    {
      cm.Parameters.AddWithValue("@ID", _id);
      cm.Parameters.AddWithValue("@IkqQuoteEquipmentID", _ikqQuoteEquipmentID);
      if (_itemType.Length > 0) cm.Parameters.AddWithValue("@ItemType", _itemType); else cm.Parameters.AddWithValue("@ItemType", System.DBNull.Value);
      if (_kubotaFullModel.Length > 0) cm.Parameters.AddWithValue("@KubotaFullModel", _kubotaFullModel); else cm.Parameters.AddWithValue("@KubotaFullModel", System.DBNull.Value);
      if (_dealerOptionCategory.Length > 0) cm.Parameters.AddWithValue("@DealerOptionCategory", _dealerOptionCategory); else cm.Parameters.AddWithValue("@DealerOptionCategory", System.DBNull.Value);
      if (_dealerOptionAutoIncludeIndicator.Length > 0) cm.Parameters.AddWithValue("@DealerOptionAutoIncludeIndicator", _dealerOptionAutoIncludeIndicator); else cm.Parameters.AddWithValue("@DealerOptionAutoIncludeIndicator", System.DBNull.Value);
      // As in the insert, a true IsTaxableItem is sent as true and a false one as null.
      if (_isTaxableItem) cm.Parameters.AddWithValue("@IsTaxableItem", _isTaxableItem); else cm.Parameters.AddWithValue("@IsTaxableItem", System.DBNull.Value); 
      if (_itemDescription.Length > 0) cm.Parameters.AddWithValue("@ItemDescription", _itemDescription); else cm.Parameters.AddWithValue("@ItemDescription", System.DBNull.Value);
      if (_msrp != 0) cm.Parameters.AddWithValue("@MSRP", _msrp); else cm.Parameters.AddWithValue("@MSRP", System.DBNull.Value);
      if (_sellingPrice != 0) cm.Parameters.AddWithValue("@SellingPrice", _sellingPrice); else cm.Parameters.AddWithValue("@SellingPrice", System.DBNull.Value);
      if (_dealerCost != 0) cm.Parameters.AddWithValue("@DealerCost", _dealerCost); else cm.Parameters.AddWithValue("@DealerCost", System.DBNull.Value);
      if (_quantity != 0) cm.Parameters.AddWithValue("@Quantity", _quantity); else cm.Parameters.AddWithValue("@Quantity", System.DBNull.Value);
      if (_discountAmount != 0) cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount); else cm.Parameters.AddWithValue("@DiscountAmount", System.DBNull.Value);
      if (_selectedMarginGroup.Length > 0) cm.Parameters.AddWithValue("@SelectedMarginGroup", _selectedMarginGroup); else cm.Parameters.AddWithValue("@SelectedMarginGroup", System.DBNull.Value);
      if (_marginPercentage != 0) cm.Parameters.AddWithValue("@MarginPercentage", _marginPercentage); else cm.Parameters.AddWithValue("@MarginPercentage", System.DBNull.Value);
      if (_overridePrice != 0) cm.Parameters.AddWithValue("@OverridePrice", _overridePrice); else cm.Parameters.AddWithValue("@OverridePrice", System.DBNull.Value);
      if (_overrideMargin != 0) cm.Parameters.AddWithValue("@OverrideMargin", _overrideMargin); else cm.Parameters.AddWithValue("@OverrideMargin", System.DBNull.Value);
      if (_marginFromOverridePrice != 0) cm.Parameters.AddWithValue("@MarginFromOverridePrice", _marginFromOverridePrice); else cm.Parameters.AddWithValue("@MarginFromOverridePrice", System.DBNull.Value);
      if (_dbsItemId != 0) cm.Parameters.AddWithValue("@DbsItemId", _dbsItemId); else cm.Parameters.AddWithValue("@DbsItemId", System.DBNull.Value);
      if (_sapProductType.Length > 0) cm.Parameters.AddWithValue("@SapProductType", _sapProductType); else cm.Parameters.AddWithValue("@SapProductType", System.DBNull.Value);
      if (_seriesCode.Length > 0) cm.Parameters.AddWithValue("@SeriesCode", _seriesCode); else cm.Parameters.AddWithValue("@SeriesCode", System.DBNull.Value);
      if (_baseModel.Length > 0) cm.Parameters.AddWithValue("@BaseModel", _baseModel); else cm.Parameters.AddWithValue("@BaseModel", System.DBNull.Value);
    }

    /// <summary>
    /// Updates all child objects in the database.
    /// </summary>
    /// <param name="cn">The SqlConnection.</param>
    private void UpdateChildren(SqlConnection cn)
    {
    }

    /// <summary>
    /// Self deletes the KubotaQuoteItem object from database.
    /// </summary>
    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're not dirty then don't update the database
      if (!IsDirty)
        return;
      // if we're new then don't update the database
      if (IsNew)
        return;

      // Reached only for an item that is dirty and not new, that is, one that has a row to remove.
      ExecuteDelete(cn);
      // MarkNew flags the instance as unsaved again, since its row no longer exists.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "DeleteKubotaQuoteItem";
        // The row key is the only parameter; new items return in DeleteSelf before reaching this
        // call.
        cm.Parameters.AddWithValue("@ID", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
  } 
}
