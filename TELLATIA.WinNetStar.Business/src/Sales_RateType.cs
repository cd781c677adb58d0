/*
 * Holds one sales rate row as a child business object. It tracks edits and validation through the
 * Csla base class, and it loads itself from, and saves itself to, the database through stored
 * procedures. The owning list creates instances through the two internal factories: one builds a
 * blank new object, and the other builds an object from a data reader positioned on a row. When
 * saving, the owning list passes a single open connection into Insert, Update or DeleteSelf. Each
 * of those methods runs a stored procedure and then resets the object's new/old state.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child object only: both constructors call MarkAsChild, so it is saved through its parent list
  /// rather than on its own.
  /// </summary>
  [Serializable()]
  public class Sales_RateType : BusinessBase<Sales_RateType>
  {
    #region Business Methods

    private int _salesRateId;
    private int _salesTaxTypeId;
    private decimal _rate;
    /// <summary>
    /// A new rate defaults to today's date, so AsOfDateString already passes its required-string
    /// rule when the object is created.
    /// </summary>
    private SmartDate _asOfDate = new SmartDate(System.DateTime.Today);
    private bool _inactive;
    /// <summary>
    /// Defaults to the current Csla user name at construction. ExecuteUpdate overwrites it with the
    /// saving user before each update.
    /// </summary>
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);

    [System.ComponentModel.DataObjectField(true, true)]
    public int SalesRateId
    {
      get
      {
        CanReadProperty("SalesRateId", true);
        return _salesRateId;
      }
    }

    public int SalesTaxTypeId
    {
      get
      {
        CanReadProperty("SalesTaxTypeId", true);
        return _salesTaxTypeId;
      }
      set
      {
        CanWriteProperty("SalesTaxTypeId", true);
        if (!_salesTaxTypeId.Equals(value))
        {
          _salesTaxTypeId = value;
          PropertyHasChanged("SalesTaxTypeId");
        }
      }
    }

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

    public DateTime AsOfDate
    {
      get
      {
        CanReadProperty("AsOfDate", true);
        return _asOfDate.Date;
      }
    }

    /// <summary>
    /// Edits to the as-of date go through this string form, which is parsed by SmartDate. AsOfDate
    /// is read-only.
    /// </summary>
    public string AsOfDateString
    {
      get
      {
        CanReadProperty("AsOfDateString", true);
        return _asOfDate.Text;
      }
      set
      {
        CanWriteProperty("AsOfDateString", true);
        // Null is turned into an empty string before the comparison, so SmartDate receives an
        // empty value instead of null.
        if (value == null) value = string.Empty;
        if (!_asOfDate.Equals(value))
        {
          _asOfDate.Text = value;
          PropertyHasChanged("AsOfDateString");
        }
      }
    }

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

    public DateTime LastModifiedDate
    {
      get
      {
        CanReadProperty("LastModifiedDate", true);
        return _lastModifiedDate.Date;
      }
    }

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


    /// <summary>
    /// New objects keep an id of 0 until ExecuteInsert reads back the database id, so Csla identity
    /// comparisons see every unsaved rate as the same id.
    /// </summary>
    protected override object GetIdValue()
    {
      return _salesRateId;
    }

    #endregion

    #region Validation Rules

    private void AddCommonRules()
    {
      ValidationRules.AddRule(CommonRules.StringRequired, "AsOfDateString");
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
      // The rate must be at least 0: 0 and 2.5 pass, while -0.01 breaks the rule.
      ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Rate", 0));
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }


    private void AddCustomRules()
    {

    }


    #endregion

    #region Factory Methods

    internal static Sales_RateType NewSales_RateType()
    {
      return new Sales_RateType();
    }

    internal static Sales_RateType GetSales_RateType(SafeDataReader dr)
    {
      return new Sales_RateType(dr);
    }

    /// <summary>
    /// Rules are checked immediately, so a blank object shows its broken rules (for example any
    /// required field left empty) before the user edits anything.
    /// </summary>
    private Sales_RateType()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private Sales_RateType(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    /// <summary>
    /// MarkOld comes before CheckRules so the loaded row counts as existing and clean, and only its
    /// rule state is refreshed.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _salesRateId = dr.GetInt32("Sales_Rate_ID");
      _salesTaxTypeId = dr.GetInt32("Sales_Tax_Type_ID");
      _rate = dr.GetDecimal("Rate");
      // Passing the current field's EmptyIsMin keeps the same empty-date handling as the default
      // value when a database date is missing.
      _asOfDate = dr.GetSmartDate("As_of_Date", _asOfDate.EmptyIsMin);
      _inactive = dr.GetBoolean("Inactive");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    private void FetchChildren(SafeDataReader dr)
    {


    }

    internal void Insert(SqlConnection cn)
    {
      // A new object that was never edited is not written, so untouched blank rows added through
      // the grid are skipped.
      if (!IsDirty) return;

      ExecuteInsert(cn);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "AddSales_RateType";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The database id comes back through the output parameter. It replaces the 0 placeholder
        // so later updates and deletes address the inserted row.
        _salesRateId = (int)cm.Parameters["@NewSales_Rate_ID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", _salesTaxTypeId);
      cm.Parameters.AddWithValue("@Rate", _rate);
      cm.Parameters.AddWithValue("@As_of_Date", _asOfDate.DBValue);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      cm.Parameters.AddWithValue("@NewSales_Rate_ID", _salesRateId);
      // The parameter is first added with the current id and then switched to Output, so its Value
      // holds the procedure's new id after execution.
      cm.Parameters["@NewSales_Rate_ID"].Direction = System.Data.ParameterDirection.Output;
    }


    internal void Update(SqlConnection cn)
    {
      if (!IsDirty) return;

      if (IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn)
    {
      // The audit fields are stamped here, just before the parameters are built, so the saved row
      // records the time and the Csla user of this update. Any values typed into them are
      // replaced.
      _lastModifiedDate = new SmartDate(System.DateTime.Now);
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "UpdateSales_RateType";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Sales_Rate_ID", _salesRateId);
      cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", _salesTaxTypeId);
      cm.Parameters.AddWithValue("@Rate", _rate);
      cm.Parameters.AddWithValue("@As_of_Date", _asOfDate.DBValue);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }


    private void UpdateChildren(SqlConnection cn)
    {


    }


    /// <summary>
    /// Only rows that already exist in the database are deleted. Afterwards MarkNew leaves the
    /// object flagged as not stored, so a later Insert would add it again.
    /// </summary>
    internal void DeleteSelf(SqlConnection cn)
    {
      if (!IsDirty) return;
      // if we're new then don't update the database
      if (this.IsNew) return;
      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "DeleteSales_RateType";
        cm.Parameters.AddWithValue("@Sales_Rate_ID", _salesRateId);
        cm.ExecuteNonQuery();
      }
    }
    #endregion

  }
}
