/*
 * Holds one shipping method row as a child business object with trimmed text fields, audit fields
 * and validation rules. One rule requires the description to be unique, ignoring case, within the
 * parent list. Each new unsaved object gets a distinct negative temporary id from a shared static
 * counter, and the database id replaces it on insert. The owning list uses the internal factories
 * to build objects, and saves them through Insert, Update or DeleteSelf on one shared open
 * connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class ShippingMethodType : BusinessBase<ShippingMethodType>
  {
    #region Business Methods

    private int _id;
    /// <summary>
    /// Shared by all instances. Interlocked decrements hand out -1, -2, -3 and so on, so new
    /// objects have ids that never collide with each other or with positive database ids.
    /// </summary>
    private static int _lastId = 0;
    private string _description = string.Empty;
    private string _accountNumber = string.Empty;
    private bool _userMaintainable;
    private bool _inactive;
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
        CanReadProperty("Id", true);
        return _id;
      }
    }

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
        // Input is trimmed, so " Ground " is stored as "Ground". Both the length rule and the
        // duplicate check see the trimmed text.
        value = value.Trim();
        if (!_description.Equals(value))
        {
          _description = value;
          PropertyHasChanged("Description");
        }
      }
    }

    public string AccountNumber
    {
      get
      {
        CanReadProperty("AccountNumber", true);
        return _accountNumber;
      }
      set
      {
        CanWriteProperty("AccountNumber", true);
        if (value == null) value = string.Empty;
        value = value.Trim();
        if (!_accountNumber.Equals(value))
        {
          _accountNumber = value;
          PropertyHasChanged("AccountNumber");
        }
      }
    }

    public bool UserMaintainable
    {
      get
      {
        CanReadProperty("UserMaintainable", true);
        return _userMaintainable;
      }
      set
      {
        CanWriteProperty("UserMaintainable", true);
        if (!_userMaintainable.Equals(value))
        {
          _userMaintainable = value;
          PropertyHasChanged("UserMaintainable");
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


    protected override object GetIdValue()
    {
      return _id;
    }

    #endregion

    #region Validation Rules

    private void AddCommonRules()
    {
      ValidationRules.AddRule(CommonRules.StringRequired, "Description");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
      // The account number is optional: it is only limited to 50 characters, and an empty value is
      // saved as NULL.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountNumber", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
    }

    private void AddCustomRules()
    {
      ValidationRules.AddRule<ShippingMethodType>(NoDuplicates, "Description");
    }

    /// <summary>
    /// The parent is null while the constructor checks rules and for any object outside a list, so
    /// the rule then passes. Inside a list, "Ground" and "GROUND" clash because both sides are
    /// upper-cased before comparing. The object itself is skipped, so it never matches its own
    /// description.
    /// </summary>
    private static bool NoDuplicates<T>(T target, RuleArgs e) where T : ShippingMethodType
    {
      ShippingMethodTypes col = (ShippingMethodTypes)target.Parent;
      if (col != null)
      {
        foreach (ShippingMethodType item in col)
        {
          if (item.Description.ToUpper() == target._description.ToUpper() && item != target)
          {
            e.Description = "Shipping Method Type Description must be unique";
            return false;
          }
        }
      }

      return true;
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }


    #endregion

    #region Factory Methods

    internal static ShippingMethodType NewShippingMethodType()
    {
      return new ShippingMethodType();
    }

    internal static ShippingMethodType GetShippingMethodType(SafeDataReader dr)
    {
      return new ShippingMethodType(dr);
    }

    private ShippingMethodType()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
      // The id is assigned after the rule check and MarkAsChild. It gives each unsaved item its
      // own GetIdValue, which Csla uses to tell new items apart.
      _id = System.Threading.Interlocked.Decrement(ref _lastId);
    }

    private ShippingMethodType(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      // MarkOld comes before CheckRules so the loaded row counts as existing and clean, and only
      // its rule state is refreshed.
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("Shipping_Method_Type_ID");
      _description = dr.GetString("Description");
      _accountNumber = dr.GetString("Account_Number");
      _userMaintainable = dr.GetBoolean("User_Maintainable");
      _inactive = dr.GetBoolean("Inactive");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // Passing the current field's EmptyIsMin keeps the same empty-date handling as the default
      // value when a database date is missing.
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
        cm.CommandText = "AddShippingMethodType";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The output parameter's value replaces the negative temporary id, for example -2, with
        // the id the database assigned.
        _id = (int)cm.Parameters["@NewShipping_Method_Type_ID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Description", _description);
      // An empty account number is sent as DBNull, so an item with no account is saved as NULL
      // rather than as an empty string.
      if (_accountNumber.Length > 0) cm.Parameters.AddWithValue("@Account_Number", _accountNumber);
      else cm.Parameters.AddWithValue("@Account_Number", DBNull.Value);
      cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // The parameter is first added with the temporary id and then switched to Output, so after
      // execution its Value holds the procedure's new id.
      cm.Parameters.AddWithValue("@NewShipping_Method_Type_ID", _id);
      cm.Parameters["@NewShipping_Method_Type_ID"].Direction = System.Data.ParameterDirection.Output;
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
      // The audit fields are stamped just before the parameters are built, so the saved row
      // records the time and the Csla user of this update. Any values typed into them are
      // replaced.
      _lastModifiedDate = new SmartDate(System.DateTime.Now);
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "UpdateShippingMethodType";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Shipping_Method_Type_ID", _id);
      cm.Parameters.AddWithValue("@Description", _description);
      if (_accountNumber.Length > 0) cm.Parameters.AddWithValue("@Account_Number", _accountNumber);
      else cm.Parameters.AddWithValue("@Account_Number", DBNull.Value);
      cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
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
        cm.CommandText = "DeleteShippingMethodType";
        cm.Parameters.AddWithValue("@Shipping_Method_Type_ID", _id);
        cm.ExecuteNonQuery();
      }
    }
    #endregion

  }
}
