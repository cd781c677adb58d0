/*
 * Represents one editable child row, keyed by an integer the database generates, that holds
 * product and location ids plus four short string codes. Its list creates it either empty or from
 * the current row of a data reader. Fetched objects are marked old and validated straight away. On
 * save, the list passes a shared SqlTransaction and the owning Product, and the object runs an
 * add, update or delete stored procedure, depending on which method the list calls. Validation
 * limits the string lengths and allows only digits in the quantity.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class AMAXAPRObj : BusinessBase<AMAXAPRObj>
  {
    #region Properties
    /// <summary>
    /// Stays 0 until a fetch or an insert fills it from the database, so every unsaved object
    /// carries 0.
    /// </summary>
    private int _databaseId = 0;
    private int _productId = 0;
    private int _locationId = 0;
    private string _aPRCode = string.Empty;
    private string _aPRSource = string.Empty;
    private string _aPRSeason = string.Empty;
    private string _aPRQty = string.Empty;

    /// <summary>
    /// Flagged as primary key and identity for data-binding tools, and read-only because the value
    /// only ever comes from a fetch or from the insert's output parameter.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]  public int DatabaseId
    {
      // Passing true makes CanReadProperty throw instead of returning false when reading is not
      // allowed.
      get { CanReadProperty("DatabaseId", true); return _databaseId; }
    }
    public int ProductId
    {
      get { CanReadProperty("ProductId", true); return _productId; }
      set
      {
        CanWriteProperty("ProductId", true);
        // Only a real change calls PropertyHasChanged and marks the object dirty, so assigning the
        // same id again leaves its save state alone.
        if (!_productId.Equals(value))
        {
          _productId = value;
          PropertyHasChanged("ProductId");
        }
      }
    }
    public int LocationId
    {
      get { CanReadProperty("LocationId", true); return _locationId; }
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
    public string APRCode
    {
      get { CanReadProperty("APRCode", true); return _aPRCode; }
      set
      {
        CanWriteProperty("APRCode", true);
        // Null becomes an empty string, which keeps the Equals call below and the Length checks in
        // the parameter builders from hitting a null reference.
        if (value == null) value = string.Empty;
        if (!_aPRCode.Equals(value))
        {
          _aPRCode = value;
          PropertyHasChanged("APRCode");
        }
      }
    }
    public string APRSource
    {
      get { CanReadProperty("APRSource", true); return _aPRSource; }
      set
      {
        CanWriteProperty("APRSource", true);
        if (value == null) value = string.Empty;
        if (!_aPRSource.Equals(value))
        {
          _aPRSource = value;
          PropertyHasChanged("APRSource");
        }
      }
    }
    public string APRSeason
    {
      get { CanReadProperty("APRSeason", true); return _aPRSeason; }
      set
      {
        CanWriteProperty("APRSeason", true);
        if (value == null) value = string.Empty;
        if (!_aPRSeason.Equals(value))
        {
          _aPRSeason = value;
          PropertyHasChanged("APRSeason");
        }
      }
    }
    public string APRQty
    {
      get { CanReadProperty("APRQty", true); return _aPRQty; }
      set
      {
        CanWriteProperty("APRQty", true);
        if (value == null) value = string.Empty;
        if (!_aPRQty.Equals(value))
        {
          _aPRQty = value;
          PropertyHasChanged("APRQty");
        }
      }
    }
    #endregion
    #region Factory Methods
    /// <summary>
    /// A new object is validated at once, so rule failures show before any edit. MarkAsChild makes
    /// it saved through its parent rather than directly.
    /// </summary>
    private AMAXAPRObj()
    { ValidationRules.CheckRules(); MarkAsChild(); }
    private AMAXAPRObj(SafeDataReader dr) { MarkAsChild(); Fetch(dr);}
    internal static AMAXAPRObj NewAMAXAPRObj()
    { return new AMAXAPRObj(); }
    internal static AMAXAPRObj GetAMAXAPRObj(SafeDataReader dr) 
    { return new AMAXAPRObj(dr); }
    #endregion
    #region Fetching   
    /// <summary>
    /// MarkOld follows the load so the fetched values count as existing and clean. Rules then run
    /// on those values, so invalid stored data is flagged as soon as the object is loaded.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }
    private void FetchObject(SafeDataReader dr)
    {
      // The reader must already be positioned on a row, and these column names must exist in its
      // result set, or the lookup throws.
      _databaseId = dr.GetInt32("Database_ID");
      _productId = dr.GetInt32("Product_ID");
      _locationId = dr.GetInt32("Location_ID");
      _aPRCode = dr.GetString("APRCode");
      _aPRSource = dr.GetString("APRSource");
      _aPRSeason = dr.GetString("APRSeason");
      _aPRQty = dr.GetString("APRQty");
    }
    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion
    #region Inserting
    internal void Insert(SqlTransaction tr, Product parent)
    {
      // Clean objects are skipped, so a new object that was never edited is not inserted.
      if (!IsDirty) return;
      ExecuteInsert(tr, parent);
      // After MarkOld the object is no longer new, so the list's next save sends it to Update
      // instead of inserting the row again.
      MarkOld();
      UpdateChildren(tr);
    }
    private void ExecuteInsert(SqlTransaction tr, Product parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddAMAXAPR";
        AddInsertParameters(cm, parent);
        // Once the call returns, the procedure's output parameter holds the new key, which is
        // copied into _databaseId.
        cm.ExecuteNonQuery();
        // get the Identity value
        _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
      }
    }
    private void AddInsertParameters(SqlCommand cm, Product parent)
    {
      // The product id always comes from the parent, overwriting whatever ProductId held, so the
      // row is tied to the product being saved. A zero id is sent as NULL.
      _productId = parent.ProductId;
      if (_productId != 0)
        cm.Parameters.AddWithValue("@Product_ID", _productId);
      else
        cm.Parameters.AddWithValue("@Product_ID", DBNull.Value);
      cm.Parameters.AddWithValue("@Location_ID", _locationId);
      // Empty strings reach the procedure as NULL. For example, an APRCode of "" is sent as
      // DBNull, while "A" is sent as is. The same mapping applies to the next three codes.
      if (_aPRCode.Length > 0)
        cm.Parameters.AddWithValue("@APRCode", _aPRCode);
      else
        cm.Parameters.AddWithValue("@APRCode", DBNull.Value);
      if (_aPRSource.Length > 0)
        cm.Parameters.AddWithValue("@APRSource", _aPRSource);
      else
        cm.Parameters.AddWithValue("@APRSource", DBNull.Value);
      if (_aPRSeason.Length > 0)
        cm.Parameters.AddWithValue("@APRSeason", _aPRSeason);
      else
        cm.Parameters.AddWithValue("@APRSeason", DBNull.Value);
      if (_aPRQty.Length > 0)
        cm.Parameters.AddWithValue("@APRQty", _aPRQty);
      else
        cm.Parameters.AddWithValue("@APRQty", DBNull.Value);
      // AddWithValue infers an Int type from the current key, and switching the direction to
      // Output lets the procedure return the new identity through it.
      cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
      cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
    }
    #endregion
    #region Updating
    internal void Update(SqlTransaction tr, Product parent)
    {
      // Unchanged objects make no database call.
      if (!IsDirty) return;
      if (base.IsDirty)
      {
        ExecuteUpdate(tr, parent);
        MarkOld();
      }
      UpdateChildren(tr);
    }
    private void ExecuteUpdate(SqlTransaction tr, Product parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateAMAXAPR";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }
    private void AddUpdateParameters(SqlCommand cm, Product parent)
    {
      // The stored key selects the row to update. Unlike the insert, ProductId is sent as
      // currently held, and the parent is not read.
      cm.Parameters.AddWithValue("@Database_ID", _databaseId);
      if (_productId != 0)
        cm.Parameters.AddWithValue("@Product_ID", _productId);
      else
        cm.Parameters.AddWithValue("@Product_ID", DBNull.Value);
      cm.Parameters.AddWithValue("@Location_ID", _locationId);
      if (_aPRCode.Length > 0)
        cm.Parameters.AddWithValue("@APRCode", _aPRCode);
      else
        cm.Parameters.AddWithValue("@APRCode", DBNull.Value);
      if (_aPRSource.Length > 0)
        cm.Parameters.AddWithValue("@APRSource", _aPRSource);
      else
        cm.Parameters.AddWithValue("@APRSource", DBNull.Value);
      if (_aPRSeason.Length > 0)
        cm.Parameters.AddWithValue("@APRSeason", _aPRSeason);
      else
        cm.Parameters.AddWithValue("@APRSeason", DBNull.Value);
      if (_aPRQty.Length > 0)
        cm.Parameters.AddWithValue("@APRQty", _aPRQty);
      else
        cm.Parameters.AddWithValue("@APRQty", DBNull.Value);
    }
    private void UpdateChildren(SqlTransaction tr)
    {
    }
    #endregion
    #region Deleting
    internal void DeleteSelf(SqlTransaction tr)
    {
      // An object that was never inserted has no row, so it returns without a call. After the
      // delete, MarkNew records that no row exists for it anymore.
      if (!IsDirty) return;
      // if we're new then don't update the database
      if (this.IsNew) return;
      ExecuteDelete(tr);
      MarkNew();
    }
    private void ExecuteDelete(SqlTransaction tr)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteAMAXAPR";
        cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        cm.ExecuteNonQuery();
      }
    }
    #endregion
    #region Business Rules
    /// <summary>
    /// The database key is this object's identity value, so all unsaved objects share 0 until they
    /// are inserted.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseId;
    }
    private void AddCustomRules()
    {  
      // The friendly name "APR Qty" is the text that onlyNumbers puts at the start of its error
      // description.
      ValidationRules.AddRule(onlyNumbers, new RuleArgs("APRQty", "APR Qty"));
    }

    /// <summary>
    /// Reads the named property by reflection and fails on the first character that char.IsNumber
    /// rejects. For example, "12a" fails at index 2, while "" and "0042" pass. char.IsNumber also
    /// accepts numeric characters outside 0-9.
    /// </summary>
    private static bool onlyNumbers(object target, RuleArgs e)
    {
      Type myType = target.GetType();
      System.Reflection.PropertyInfo pi = myType.GetProperty(e.PropertyName);
      string val = (string)pi.GetValue(target, null);
      bool ret = true;
      for (int i = 0; i < val.Length; i++)
      {
        if (!char.IsNumber(val[i]))
        {
          // set error!
          e.Description = e.PropertyFriendlyName + " contains invalid characters. Only numbers are allowed";
          // exit loop, since a single problem is sufficient
          ret = false;
          break;
        }
      }
      return ret;
    }
    private void AddCommonRules()
    {
      // Code, source and season may hold at most one character and quantity at most five, so
      // "123456" breaks the rule. Combined with onlyNumbers, a quantity such as "99999" is valid.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("APRCode", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("APRSource", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("APRSeason", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("APRQty", 5));
    }
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }
    protected override void AddAuthorizationRules()
    {
    }
    #endregion
  }
}
