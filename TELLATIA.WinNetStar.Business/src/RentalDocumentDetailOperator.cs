/*
 * Holds one operator record (name, phone, the DL fields, birth date, address and other text) as a
 * CSLA child object of a RentalDocumentDetail, and saves it through stored procedures inside the
 * parent's SqlTransaction. Property setters normalize their input, mark the object dirty and rerun
 * the length and required rules registered in AddBusinessRules. A parent either creates an
 * operator with NewRentalDocumentDetailOperator or loads one from the current row of a
 * SafeDataReader. It then calls Insert, Update or DeleteSelf with its open transaction, and each
 * of these does nothing when the object is not dirty. The database id and check stamp returned by
 * the procedures stay in fields: the id keys later updates and deletes, and the stamp is sent back
 * on each update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// 
  /// </summary>
  [Serializable()]
  public class RentalDocumentDetailOperator : BusinessBase<RentalDocumentDetailOperator>
  {
    #region Attributes and Standard Properties

    private int _databaseId = 0;
    /// <summary>
    /// Id of the owning detail; AddInsertParameters overwrites it from the parent passed to Insert,
    /// so a value set through the property before an insert is not the one saved.
    /// </summary>
    private int _rentaldocumentdetailId = 0;
    private byte[] _checkStamp;

    /// <summary>
    /// 
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId
    {
      get
      {
        // The true argument makes CSLA throw instead of returning false when the caller may not
        // read this property.
        CanReadProperty("DatabaseId", true);
        return _databaseId;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int RentaldocumentdetailId
    {
      get
      {
        CanReadProperty("RentaldocumentdetailId", true);
        return _rentaldocumentdetailId;
      }
      set
      {
        CanWriteProperty("RentaldocumentdetailId", true);
        // Only a real change goes through PropertyHasChanged, which marks the object dirty, reruns
        // this property's rules and raises PropertyChanged; assigning the same value leaves
        // IsDirty as it was.
        if (!_rentaldocumentdetailId.Equals(value))
        {
          _rentaldocumentdetailId = value;
          PropertyHasChanged("RentaldocumentdetailId");
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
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
        // Null becomes an empty string, so the string fields are never null; the Equals call below
        // and the Length tests in the parameter builders rely on that.
        if (value == null) value = string.Empty;
        if (!_name.Equals(value))
        {
          _name = value;
          PropertyHasChanged("Name");
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
    public DateTime DLExpiration
    {
      get
      {
        CanReadProperty("DLExpiration", true);
        // Date exposes the SmartDate as a DateTime; with the empty-is-min setting from the field
        // initializer, an empty date reads as DateTime.MinValue.
        return _dLExpiration.Date;
      }
      set
      {
        CanWriteProperty("DLExpiration", true);
        // SmartDate's Equals accepts a DateTime here, so only a different date triggers the change
        // notification.
        if (!_dLExpiration.Equals(value))
        {
          _dLExpiration.Date = value;
          PropertyHasChanged("DLExpiration");
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public string DLExpirationString
    {
      get
      {
        CanReadProperty("DLExpirationString", true);
        // Text gives the same SmartDate in string form; an empty date gives an empty string.
        return _dLExpiration.Text;
      }
      set
      {
        CanWriteProperty("DLExpirationString", true);
        if (value == null) value = string.Empty;
        if (!_dLExpiration.Equals(value))
        {
          // Setting Text parses the string into the SmartDate that DLExpiration reads, so both
          // properties always show one value; an empty string makes the date empty.
          _dLExpiration.Text = value;
          PropertyHasChanged("DLExpirationString");
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
    public DateTime BirthDate
    {
      get
      {
        CanReadProperty("BirthDate", true);
        // Same pattern as DLExpiration: BirthDate and BirthDateString are two views of the one
        // _birthDate value.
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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

    /// <summary>
    /// 
    /// </summary>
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
    /// 
    /// </summary>
    public DateTime LastModifiedDate
    {
      get
      {
        CanReadProperty("LastModifiedDate", true);
        // Read-only as a DateTime; callers change the stored value only through
        // LastModifiedDateString, and ExecuteUpdate overwrites it with the current time on every
        // update.
        return _lastModifiedDate.Date;
      }
    }

    /// <summary>
    /// 
    /// </summary>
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
    /// You should override this method to return a unique
    /// value identifying this object.
    /// </summary>
    /// <returns>A value that can be used to identify this object</returns>
    protected override object GetIdValue()
    {
      // CSLA uses this value to identify the object, so every operator not yet inserted reports
      // the same id, 0.
      return _databaseId;
    }

    #endregion

    #region Validation / Business Rules

    /// <summary>
    /// No custom rules are registered; AddBusinessRules still calls this after the common rules.
    /// </summary>
    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
      // A too-long value can still be assigned; it only breaks the rule, e.g. a DLState of "TXX"
      // (3 characters) exceeds the 2-character limit and makes the object invalid.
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
      // LastModifiedBy is both required and capped at 50 characters; a new object takes the
      // current identity name as default, so it fails only when that name is empty or longer than
      // 50.
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      // The required check is on the string view of the date, so an empty SmartDate, whose Text is
      // empty, fails it.
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
    }

    /// <summary>
    /// Calls the AddCommonRules and AddCustomRules methods.
    /// </summary>
    protected override void AddBusinessRules()
    {
      // Common rules are added before the custom ones.
      AddCommonRules();
      AddCustomRules();
    }

    /// <summary>
    /// Sets the access rights for the object
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Internal factories with private constructors, so only code in this assembly, such as the
    /// parent detail, creates operators.
    /// </summary>
    internal static RentalDocumentDetailOperator NewRentalDocumentDetailOperator()
    {
      return new RentalDocumentDetailOperator();
    }

    internal static RentalDocumentDetailOperator GetRentalDocumentDetailOperator(SafeDataReader dr)
    {
      // Reads the reader's current row; the caller must already have advanced the reader to it.
      return new RentalDocumentDetailOperator(dr);
    }

    /// <summary>
    /// Marks the operator unsaved, so it is inserted again under the line it belongs to then.
    /// </summary>
    internal void MakeNew()
    {
      // MarkNew also marks the object dirty, so the IsDirty check at the top of Insert does not
      // skip it.
      MarkNew();
      // With the id cleared, the next insert takes a fresh key from @NewDatabase_ID.
      _databaseId = 0;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Field initializers run before the constructor body, so these defaults are in place when the
    /// constructor calls CheckRules; FetchObject replaces them for a loaded object.
    /// </summary>
    private string _name = string.Empty;
    private string _phone = string.Empty;
    private string _dLNumber = string.Empty;
    private string _dLState = string.Empty;
    /// <summary>
    /// true makes an empty date count as DateTime.MinValue; FetchObject passes this same setting to
    /// GetSmartDate, so a loaded date keeps it.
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
    /// Captured when the object is constructed; Insert sends this value unchanged, whereas
    /// ExecuteUpdate resets it to the current user.
    /// </summary>
    private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    /// <summary>
    /// A new object is dated today, which satisfies the required rule on LastModifiedDateString.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

    /// <summary>
    /// Runs every rule at creation so a new object's broken rules reflect its defaults; MarkAsChild
    /// means the object is saved through its parent, not on its own.
    /// </summary>
    private RentalDocumentDetailOperator()
    {
      /* require use of factory method */
      ValidationRules.CheckRules();
      this.MarkAsChild();
    }

    /// <summary>
    /// Used for loaded rows: child status is set first, then Fetch loads the current row and marks
    /// the object old, so it starts clean.
    /// </summary>
    private RentalDocumentDetailOperator(SafeDataReader dr)
    {
      this.MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      // Loaded values go straight into the fields and bypass the setters; MarkOld then makes the
      // object count as saved and clean, and CheckRules evaluates the rules against the loaded
      // values.
      this.MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // SafeDataReader turns database NULLs into 0, empty strings or empty SmartDates, so fetched
      // fields are never null even when columns are.
      _databaseId = dr.GetInt32("Database_ID");
      _rentaldocumentdetailId = dr.GetInt32("RentalDocumentDetail_ID");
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
      // The row version bytes are kept so the next update can send them back as @CheckStamp.
      _checkStamp = (Byte[])dr["CheckStamp"];
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlTransaction tr, RentalDocumentDetail parent)
    {
      // A clean new object is skipped: no row is written and its id stays 0.
      if (!IsDirty) return;
      // ExecuteInsert runs before MarkOld, so if the procedure throws, the object stays new and
      // dirty and a later save tries the insert again.
      ExecuteInsert(tr, parent);

      // mark old
      this.MarkOld();

      // update child objects
      UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, RentalDocumentDetail parent)
    {
      // The command uses the caller's connection and transaction, so the insert commits or rolls
      // back together with the parent's save.
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddRentalDocumentDetailOperator";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure returns the new key and row version through output parameters, which can
        // be read only after ExecuteNonQuery has run.
        _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, RentalDocumentDetail parent)
    {
      // The parent's id is copied in at insert time, so the operator is always saved under the
      // detail passed to Insert.
      _rentaldocumentdetailId = parent.RentaldocumentdetailId;
      cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
      // Empty strings go to the database as NULL rather than ''; on reload
      // SafeDataReader.GetString turns the NULL back into an empty string.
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

      // DBValue gives DBNull for an empty SmartDate, matching the empty-to-NULL rule used for the
      // text fields.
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

      // Sent as is, even when empty; unlike the other strings, LastModifiedBy is never converted
      // to NULL.
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
      // Declared as an output; its result is read back into _checkStamp after the insert.
      cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
      // The type is set explicitly because _checkStamp is null on an unsaved object, which leaves
      // AddWithValue no value to infer a type from.
      cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
      cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlTransaction tr, RentalDocumentDetail parent)
    {
      // A clean object is skipped entirely, so its stamp and last-modified values stay unchanged.
      if (!IsDirty) return;

      if (this.IsDirty)
      {
        ExecuteUpdate(tr, parent);
        // MarkOld runs only after the procedure succeeds, so a failed update leaves the object
        // dirty.
        this.MarkOld();
      }
      UpdateChildren(tr);
    }

    private void ExecuteUpdate(SqlTransaction tr, RentalDocumentDetail parent)
    {
      // The audit fields are stamped before the parameters are built, so the update sends the
      // current user and DateTime.Now, time of day included, unlike the date-only default of a new
      // object.
      _lastModifiedBy = ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateRentalDocumentDetailOperator";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The new stamp replaces the old one, so the next update sends the version this update
        // produced.
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
      }
    }

    private void AddUpdateParameters(SqlCommand cm, RentalDocumentDetail parent)
    {
      // Database_ID selects the row; RentalDocumentDetail_ID is sent from the field as it was
      // loaded or last inserted.
      cm.Parameters.AddWithValue("@Database_ID", _databaseId);
      cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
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
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // The version stamp from the last fetch or save goes to the procedure; @NewCheckStamp is
      // read back afterwards into _checkStamp.
      cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
      // Typed explicitly as Timestamp instead of the binary type AddWithValue would infer from a
      // byte array.
      cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
      cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
      cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
      cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    private void UpdateChildren(SqlTransaction tr)
    {
    }

    internal void DeleteSelf(SqlTransaction tr)
    {
      // CSLA marks a deleted object dirty, so this check lets through objects the parent has
      // marked deleted.
      if (!IsDirty) return;

      // An object that was never inserted has no row, so it is dropped without calling the
      // procedure.
      if (this.IsNew)
        return;

      ExecuteDelete(tr);
      // After the delete the object counts as unsaved again, but _databaseId keeps its old value
      // until MakeNew clears it.
      this.MarkNew();
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteRentalDocumentDetailOperator";
        // Only the key is sent; the check stamp is not passed to the delete procedure.
        cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
