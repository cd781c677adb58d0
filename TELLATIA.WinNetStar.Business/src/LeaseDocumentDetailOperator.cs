/*
 * Holds one operator attached to a lease document detail line: name, phone, licence, birth date,
 * address and modifier data. It is a child object, loaded from one data reader row and saved
 * through stored procedures inside the parent's transaction. Insert and Update do nothing for a
 * clean object. Insert takes the parent line's id and reads back the generated id and a
 * row-version check stamp. Each update sends the check stamp from the last fetch or save and keeps
 * the new one it returns. In both save paths an empty string is written as a database null.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class LeaseDocumentDetailOperator : BusinessBase<LeaseDocumentDetailOperator>
  {
    #region Attributes and Properties
    #region Attributes
    private int _LeaseDocumentDetailOperatorId = 0;
    private int _LeaseDocumentDetailId = 0;
    private byte[] _checkStamp;
    private string _name = string.Empty;
    private string _phone = string.Empty;
    private string _dLNumber = string.Empty;
    private string _dLState = string.Empty;
    /// <summary>
    /// SmartDate(true) makes an empty date count as the minimum value; FetchObject passes
    /// EmptyIsMin on, so a loaded date keeps that setting.
    /// </summary>
    private SmartDate _dLExpiration = new SmartDate(true);
    private string _dLType = string.Empty;
    private SmartDate _birthDate = new SmartDate(true);
    private string _address1 = string.Empty;
    private string _address2 = string.Empty;
    private string _city = string.Empty;
    private string _state = string.Empty;
    private string _zip = string.Empty;
    private string _other = string.Empty;
    /// <summary>
    /// A new object starts with the current user's name and today's date; ExecuteUpdate overwrites
    /// both before each update, while an insert sends whatever values are held.
    /// </summary>
    private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
    #endregion

    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int LeaseDocumentDetailOperatorId
    {
      get
      {
        // The read check uses the name "DatabaseId" rather than the property's own name, so any
        // read rule for this property is looked up under that name.
        CanReadProperty("DatabaseId", true);
        return _LeaseDocumentDetailOperatorId;
      }
    }
    public int LeaseDocumentDetailId
    {
      get
      {
        CanReadProperty("LeaseDocumentDetailId", true);
        return _LeaseDocumentDetailId;
      }
      set
      {
        CanWriteProperty("LeaseDocumentDetailId", true);
        // Only a real change marks the object dirty and raises the change notification; setting
        // the same value again does nothing.
        if (!_LeaseDocumentDetailId.Equals(value))
        {
          _LeaseDocumentDetailId = value;
          PropertyHasChanged("LeaseDocumentDetailId");
        }
      }
    }
    public string Name
    {
      get
      {
        CanReadProperty("Name", true);
        return _name;
      }
      set
      {
        CanWriteProperty("Name", true);
        // Null is stored as an empty string, so the Length checks in the parameter builders never
        // see null; an empty string is then saved as a database null.
        if (value == null) value = string.Empty;
        if (!_name.Equals(value))
        {
          _name = value;
          PropertyHasChanged("Name");
        }
      }
    }
    public string Phone
    {
      get
      {
        CanReadProperty("Phone", true);
        return _phone;
      }
      set
      {
        CanWriteProperty("Phone", true);
        if (value == null) value = string.Empty;
        if (!_phone.Equals(value))
        {
          _phone = value;
          PropertyHasChanged("Phone");
        }
      }
    }
    public string DLNumber
    {
      get
      {
        CanReadProperty("DLNumber", true);
        return _dLNumber;
      }
      set
      {
        CanWriteProperty("DLNumber", true);
        if (value == null) value = string.Empty;
        if (!_dLNumber.Equals(value))
        {
          _dLNumber = value;
          PropertyHasChanged("DLNumber");
        }
      }
    }
    public string DLState
    {
      get
      {
        CanReadProperty("DLState", true);
        return _dLState;
      }
      set
      {
        CanWriteProperty("DLState", true);
        if (value == null) value = string.Empty;
        if (!_dLState.Equals(value))
        {
          _dLState = value;
          PropertyHasChanged("DLState");
        }
      }
    }
    public System.DateTime DLExpiration
    {
      get
      {
        CanReadProperty("DLExpiration", true);
        // For an empty date with EmptyIsMin set, this returns DateTime.MinValue.
        return _dLExpiration.Date;
      }
      set
      {
        CanWriteProperty("DLExpiration", true);
        if (!_dLExpiration.Equals(value))
        {
          _dLExpiration.Date = value;
          PropertyHasChanged("DLExpiration");
        }
      }
    }
    public string DLExpirationString
    {
      get
      {
        CanReadProperty("DLExpirationString", true);
        // Text is the string form of the same SmartDate and is empty for an empty date; setting it
        // parses the string into the date, so this property and DLExpiration share one stored
        // value.
        return _dLExpiration.Text;
      }
      set
      {
        CanWriteProperty("DLExpirationString", true);
        if (value == null) value = string.Empty;
        if (!_dLExpiration.Equals(value))
        {
          _dLExpiration.Text = value;
          PropertyHasChanged("DLExpirationString");
        }
      }
    }
    public string DLType
    {
      get
      {
        CanReadProperty("DLType", true);
        return _dLType;
      }
      set
      {
        CanWriteProperty("DLType", true);
        if (value == null) value = string.Empty;
        if (!_dLType.Equals(value))
        {
          _dLType = value;
          PropertyHasChanged("DLType");
        }
      }
    }
    public System.DateTime BirthDate
    {
      get
      {
        CanReadProperty("BirthDate", true);
        // Like DLExpiration, an empty birth date reads as DateTime.MinValue, and BirthDateString
        // edits the same stored value.
        return _birthDate.Date;
      }
      set
      {
        CanWriteProperty("BirthDate", true);
        if (!_birthDate.Equals(value))
        {
          _birthDate.Date = value;
          PropertyHasChanged("BirthDate");
        }
      }
    }
    public string BirthDateString
    {
      get
      {
        CanReadProperty("BirthDateString", true);
        return _birthDate.Text;
      }
      set
      {
        CanWriteProperty("BirthDateString", true);
        if (value == null) value = string.Empty;
        if (!_birthDate.Equals(value))
        {
          _birthDate.Text = value;
          PropertyHasChanged("BirthDateString");
        }
      }
    }
    public string Address1
    {
      get
      {
        CanReadProperty("Address1", true);
        return _address1;
      }
      set
      {
        CanWriteProperty("Address1", true);
        if (value == null) value = string.Empty;
        if (!_address1.Equals(value))
        {
          _address1 = value;
          PropertyHasChanged("Address1");
        }
      }
    }
    public string Address2
    {
      get
      {
        CanReadProperty("Address2", true);
        return _address2;
      }
      set
      {
        CanWriteProperty("Address2", true);
        if (value == null) value = string.Empty;
        if (!_address2.Equals(value))
        {
          _address2 = value;
          PropertyHasChanged("Address2");
        }
      }
    }
    public string City
    {
      get
      {
        CanReadProperty("City", true);
        return _city;
      }
      set
      {
        CanWriteProperty("City", true);
        if (value == null) value = string.Empty;
        if (!_city.Equals(value))
        {
          _city = value;
          PropertyHasChanged("City");
        }
      }
    }
    public string State
    {
      get
      {
        CanReadProperty("State", true);
        return _state;
      }
      set
      {
        CanWriteProperty("State", true);
        if (value == null) value = string.Empty;
        if (!_state.Equals(value))
        {
          _state = value;
          PropertyHasChanged("State");
        }
      }
    }
    public string Zip
    {
      get
      {
        CanReadProperty("Zip", true);
        return _zip;
      }
      set
      {
        CanWriteProperty("Zip", true);
        if (value == null) value = string.Empty;
        if (!_zip.Equals(value))
        {
          _zip = value;
          PropertyHasChanged("Zip");
        }
      }
    }
    public string Other
    {
      get
      {
        CanReadProperty("Other", true);
        return _other;
      }
      set
      {
        CanWriteProperty("Other", true);
        if (value == null) value = string.Empty;
        if (!_other.Equals(value))
        {
          _other = value;
          PropertyHasChanged("Other");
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
    /// <summary>
    /// There is no setter; the date changes only through LastModifiedDateString or when
    /// ExecuteUpdate stamps it.
    /// </summary>
    public System.DateTime LastModifiedDate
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
    #endregion
    #endregion

    #region Overrides and Logic
    /// <summary>
    /// The database id is the object's identity; a new object has 0 until ExecuteInsert reads back
    /// the generated id.
    /// </summary>
    protected override object GetIdValue()
    {
      return _LeaseDocumentDetailOperatorId;
    }
    private void AddCustomRules()
    {

    }
    private void AddCommonRules()
    {
      // Maximum lengths are checked before saving; for example, a three-letter DLState breaks the
      // 2-character rule and leaves the object invalid.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Phone", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DLNumber", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DLState", 2));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DLType", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address1", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address2", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 2));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Zip", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Other", 255));

      // LastModifiedBy and the text form of LastModifiedDate must not be empty; a new object meets
      // both through its field defaults.
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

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

    #region Constructors and friend
    /// <summary>
    /// The factories are internal, so operators are created only from code in this assembly, such
    /// as the parent line.
    /// </summary>
    internal static LeaseDocumentDetailOperator NewLeaseDocumentDetailOperator()
    {
      return new LeaseDocumentDetailOperator();
    }
    internal static LeaseDocumentDetailOperator GetLeaseDocumentDetailOperator(SafeDataReader dr)
    {
      return new LeaseDocumentDetailOperator(dr);
    }

    /// <summary>
    /// Marks the operator unsaved, so it is inserted again under the line it belongs to then.
    /// </summary>
    internal void MakeNew()
    {
      // MarkNew makes the next save call Insert instead of Update; clearing the id lets
      // ExecuteInsert receive a new generated id for the copy.
      MarkNew();
      _LeaseDocumentDetailOperatorId = 0;
    }

    /// <summary>
    /// A new operator checks its rules at once, so broken rules show before any edit; MarkAsChild
    /// means it is saved only through its parent.
    /// </summary>
    private LeaseDocumentDetailOperator()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
    }
    private LeaseDocumentDetailOperator(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Data Access
    /// <summary>
    /// MarkOld runs after the fields are set, so loading does not leave the object new or dirty;
    /// the rules are then checked against the loaded values.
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
      // Every column read here must be present in the caller's result set, including
      // LeaseDocumentDetail_ID and CheckStamp.
      _LeaseDocumentDetailOperatorId = dr.GetInt32("LeaseDocumentDetailOperator_ID");
      _LeaseDocumentDetailId = dr.GetInt32("LeaseDocumentDetail_ID");
      _name = dr.GetString("Name");
      _phone = dr.GetString("Phone");
      _dLNumber = dr.GetString("DLNumber");
      _dLState = dr.GetString("DLState");
      _dLExpiration = dr.GetSmartDate("DLExpiration", _dLExpiration.EmptyIsMin);
      _dLType = dr.GetString("DLType");
      _birthDate = dr.GetSmartDate("BirthDate", _birthDate.EmptyIsMin);
      _address1 = dr.GetString("Address1");
      _address2 = dr.GetString("Address2");
      _city = dr.GetString("City");
      _state = dr.GetString("State");
      _zip = dr.GetString("Zip");
      _other = dr.GetString("Other");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      // The stamp is cast straight to a byte array, so the CheckStamp column must hold a value for
      // every fetched row.
      _checkStamp = (byte[])dr["CheckStamp"];
    }
    private void FetchChildren(SafeDataReader dr)
    {
    }
    internal void Insert(SqlTransaction tr, LeaseDocumentDetail parent)
    {
      // A clean object is not inserted at all, so it stays new and keeps id 0.
      if (!IsDirty)
        return;

      ExecuteInsert(tr, parent);
      // MarkOld clears the new and dirty flags, so the next save of an unchanged operator does
      // nothing and a changed one goes to Update.
      MarkOld();
      UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, LeaseDocumentDetail parent)
    {

      // The command uses the caller's transaction and connection, so the insert commits or rolls
      // back with the rest of the parent's save.
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddLeaseDocumentDetailOperator";
        AddInsertParameters(cm, parent);

        cm.ExecuteNonQuery();
        // The generated id is only readable after ExecuteNonQuery, through the output parameter.
        // The new check stamp is read back the same way.
        _LeaseDocumentDetailOperatorId = (int)cm.Parameters["@NewLeaseDocumentDetailOperator_ID"].Value;
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
      }
    }
    private void AddInsertParameters(SqlCommand cm, LeaseDocumentDetail parent)
    {
      // The parent line's id is copied into the field before it is sent, so an operator reset with
      // MakeNew is saved under the line that saves it now.
      _LeaseDocumentDetailId = parent.LeasedocumentdetailId;
      cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _LeaseDocumentDetailId);

      // An empty string is sent as DBNull; for example, a Name of "" is stored as NULL, and a
      // later fetch reads it back as "" through SafeDataReader.
      if (_name.Length > 0)
        cm.Parameters.AddWithValue("@Name", _name);
      else
        cm.Parameters.AddWithValue("@Name", DBNull.Value);

      if (_phone.Length > 0)
        cm.Parameters.AddWithValue("@Phone", _phone);
      else
        cm.Parameters.AddWithValue("@Phone", DBNull.Value);

      if (_dLNumber.Length > 0)
        cm.Parameters.AddWithValue("@DLNumber", _dLNumber);
      else
        cm.Parameters.AddWithValue("@DLNumber", DBNull.Value);

      if (_dLState.Length > 0)
        cm.Parameters.AddWithValue("@DLState", _dLState);
      else
        cm.Parameters.AddWithValue("@DLState", DBNull.Value);

      // DBValue is DBNull for an empty date and the DateTime otherwise, so an unset expiry is
      // stored as NULL rather than as the minimum date.
      cm.Parameters.AddWithValue("@DLExpiration", _dLExpiration.DBValue);

      if (_dLType.Length > 0)
        cm.Parameters.AddWithValue("@DLType", _dLType);
      else
        cm.Parameters.AddWithValue("@DLType", DBNull.Value);

      cm.Parameters.AddWithValue("@BirthDate", _birthDate.DBValue);

      if (_address1.Length > 0)
        cm.Parameters.AddWithValue("@Address1", _address1);
      else
        cm.Parameters.AddWithValue("@Address1", DBNull.Value);

      if (_address2.Length > 0)
        cm.Parameters.AddWithValue("@Address2", _address2);
      else
        cm.Parameters.AddWithValue("@Address2", DBNull.Value);

      if (_city.Length > 0)
        cm.Parameters.AddWithValue("@City", _city);
      else
        cm.Parameters.AddWithValue("@City", DBNull.Value);

      if (_state.Length > 0)
        cm.Parameters.AddWithValue("@State", _state);
      else
        cm.Parameters.AddWithValue("@State", DBNull.Value);

      if (_zip.Length > 0)
        cm.Parameters.AddWithValue("@Zip", _zip);
      else
        cm.Parameters.AddWithValue("@Zip", DBNull.Value);

      if (_other.Length > 0)
        cm.Parameters.AddWithValue("@Other", _other);
      else
        cm.Parameters.AddWithValue("@Other", DBNull.Value);

      // The modifier and date are sent as held; for a new object these are the creating user and
      // today's date from the field defaults.
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
  
      //if performing an insert add the last modified date
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // Both outputs are filled by the procedure; ExecuteInsert reads the new id and check stamp
      // from them once the command has run.
      cm.Parameters.AddWithValue("@NewLeaseDocumentDetailOperator_ID", _LeaseDocumentDetailOperatorId).Direction = ParameterDirection.Output;
      cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp).Direction = ParameterDirection.Output;
      // The Timestamp type is set explicitly, so the output parameter has the row-version type
      // that is read back into _checkStamp.
      cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

    }
    internal void Update(SqlTransaction tr, LeaseDocumentDetail parent)
    {
      // Nothing is sent for an unchanged object.
      if (!IsDirty)
        return;

      if (base.IsDirty)
      {
        // MarkOld runs only after ExecuteUpdate returns, so if the procedure throws, the object
        // stays dirty and can be saved again.
        ExecuteUpdate(tr, parent);
        MarkOld();
      }

      UpdateChildren(tr);
    }
    private void ExecuteUpdate(SqlTransaction tr, LeaseDocumentDetail parent)
    {

      // The modifier and time come from the current user and clock before the parameters are
      // built, so the row records this update; both values stay in the object after the save.
      _lastModifiedBy = ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateLeaseDocumentDetailOperator";
        AddUpdateParameters(cm, parent);

        cm.ExecuteNonQuery();
        // The new check stamp replaces the old one, so the next update is compared against this
        // save's version.
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
      }
    }

    private void AddUpdateParameters(SqlCommand cm, LeaseDocumentDetail parent  )
    {
      // The row is found by its own id; the parent id sent is the stored field, not the id of the
      // parent passed in.
      cm.Parameters.AddWithValue("@LeaseDocumentDetailOperator_ID", _LeaseDocumentDetailOperatorId);
      cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _LeaseDocumentDetailId);
      
      if (_name.Length > 0)
        cm.Parameters.AddWithValue("@Name", _name);
      else
        cm.Parameters.AddWithValue("@Name", DBNull.Value);

      if (_phone.Length > 0)
        cm.Parameters.AddWithValue("@Phone", _phone);
      else
        cm.Parameters.AddWithValue("@Phone", DBNull.Value);

      if (_dLNumber.Length > 0)
        cm.Parameters.AddWithValue("@DLNumber", _dLNumber);
      else
        cm.Parameters.AddWithValue("@DLNumber", DBNull.Value);

      if (_dLState.Length > 0)
        cm.Parameters.AddWithValue("@DLState", _dLState);
      else
        cm.Parameters.AddWithValue("@DLState", DBNull.Value);

      // Empty dates go to the procedure as NULL through DBValue, the same way as on insert.
      cm.Parameters.AddWithValue("@DLExpiration", _dLExpiration.DBValue);

      if (_dLType.Length > 0)
        cm.Parameters.AddWithValue("@DLType", _dLType);
      else
        cm.Parameters.AddWithValue("@DLType", DBNull.Value);

      cm.Parameters.AddWithValue("@BirthDate", _birthDate.DBValue);

      if (_address1.Length > 0)
        cm.Parameters.AddWithValue("@Address1", _address1);
      else
        cm.Parameters.AddWithValue("@Address1", DBNull.Value);

      if (_address2.Length > 0)
        cm.Parameters.AddWithValue("@Address2", _address2);
      else
        cm.Parameters.AddWithValue("@Address2", DBNull.Value);

      if (_city.Length > 0)
        cm.Parameters.AddWithValue("@City", _city);
      else
        cm.Parameters.AddWithValue("@City", DBNull.Value);

      if (_state.Length > 0)
        cm.Parameters.AddWithValue("@State", _state);
      else
        cm.Parameters.AddWithValue("@State", DBNull.Value);

      if (_zip.Length > 0)
        cm.Parameters.AddWithValue("@Zip", _zip);
      else
        cm.Parameters.AddWithValue("@Zip", DBNull.Value);

      if (_other.Length > 0)
        cm.Parameters.AddWithValue("@Other", _other);
      else
        cm.Parameters.AddWithValue("@Other", DBNull.Value);

      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
   
      //if performing an update add the last modified date
        cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
  
      // The old version lets the procedure detect a change made by someone else since the fetch.
      // The returned NewCheckStamp is copied back into _checkStamp after the update runs.
      cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
      // Both check stamp parameters are typed Timestamp; the old value goes in, and the new one
      // comes back out.
      cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
      cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
      cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Insert and Update call this after saving the operator's own row.
    /// </summary>
    private void UpdateChildren(SqlTransaction tr)
    {

    }
    internal void DeleteSelf(SqlTransaction tr)
    {
      // if we're not dirty then don't update the database
      if (!this.IsDirty) return;

      // if it's a new object then don't update the database
      if (this.IsNew) return;

      ExecuteDelete(tr);
      // After the delete the object is marked new because it no longer has a row, so saving it
      // again would insert it.
      MarkNew();
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteLeaseDocumentDetailOperator";
        // The row is identified by the id alone; no check stamp is sent with the delete.
        cm.Parameters.AddWithValue("@LeaseDocumentDetailOperator_ID", _LeaseDocumentDetailOperatorId);
        cm.ExecuteNonQuery();
      }
    }
    #endregion
  }
}
