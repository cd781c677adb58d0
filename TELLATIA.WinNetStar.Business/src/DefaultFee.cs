/*
 * Represents one default fee record as an editable CSLA child object. Its fields are loaded from a
 * SafeDataReader row and edited through setters that mark the object dirty. They are written back
 * through the AddDefaultFee, UpdateDefaultFee and DeleteDefaultFee stored procedures on a
 * connection the caller opens. The constructors call MarkAsChild, so a parent object creates
 * instances through the internal factory methods and drives Insert, Update or DeleteSelf. Empty
 * strings and zero ids are written as database NULLs, and SafeDataReader reads NULLs back as empty
 * strings or zero, so those values come back as they were.
 */
using System;
using System.Data;
using System.Security;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class DefaultFee : BusinessBase<DefaultFee>
  {
    #region Singular Business Methods

    #region Object Fields

    private int _databaseId;
    private string _description = string.Empty;
    private int _glAccountId;
    private string _glAccountDesc = string.Empty;
    private string _taxType = string.Empty;
    private int _feeType;
    /// <summary>
    /// Filled with the current user's name when the object is constructed, so a new object meets
    /// the StringRequired rule when that name is not empty. ExecuteUpdate overwrites it with the
    /// user at save time.
    /// </summary>
    private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    /// <summary>
    /// Stamped with the construction time. Insert sends this value unchanged, while ExecuteUpdate
    /// restamps it with the current time before writing.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

    #endregion

    #region Object Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId
    {
      get { return this._databaseId; }
    }

    public string Description
    {
      get
      {
        return this._description;
      }
      // Null becomes an empty string and the text is trimmed, so "  Misc  " is stored as "Misc".
      // PropertyHasChanged runs only when the trimmed text differs, so assigning the same text
      // again does not mark the object dirty.
      set
      {
        if (value == null)
          value = string.Empty;
        value = value.Trim();
        if (!this._description.Equals(value))
        {
          this._description = value;
          PropertyHasChanged("Description");
        }
      }
    }

    public int GlAccountId
    {
      get
      {
        return this._glAccountId;
      }
      set
      {
        // The object is marked dirty only on a real change. Leaving the id at 0 means the insert
        // and update send NULL for it.
        if (!this._glAccountId.Equals(value))
        {
          this._glAccountId = value;
          PropertyHasChanged("GlAccountId");
        }
      }
    }

    public string GlAccountDesc
    {
      get
      {
        return this._glAccountDesc;
      }
      set
      {
        if (value == null)
          value = string.Empty;
        value = value.Trim();
        if (!this._glAccountDesc.Equals(value))
        {
          this._glAccountDesc = value;
          PropertyHasChanged("GlAccountDesc");
        }
      }
    }

    public string TaxType
    {
      get
      {
        return this._taxType;
      }
      set
      {
        if (value == null)
          value = string.Empty;
        value = value.Trim();
        if (!this._taxType.Equals(value))
        {
          this._taxType = value;
          PropertyHasChanged("TaxType");
        }
      }
    }

    public int FeeType
    {
      get
      {
        return this._feeType;
      }
      set
      {
        // A FeeType of 0 is written to the database as NULL, not as 0.
        if (!this._feeType.Equals(value))
        {
          this._feeType = value;
          PropertyHasChanged("FeeType");
        }
      }
    }

    public string LastModifiedBy
    {
      get
      {
        return this._lastModifiedBy;
      }
      // Unlike the other string setters this one does not trim, so surrounding spaces are kept and
      // count toward the 50-character limit.
      set
      {
        if (value == null)
          value = string.Empty;
        if (!this._lastModifiedBy.Equals(value))
        {
          this._lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    /// <summary>
    /// A read-only view of the stored date. Edits go through LastModifiedDateString, which sets the
    /// SmartDate from text.
    /// </summary>
    public DateTime LastModifiedDate
    {
      get
      {
        return this._lastModifiedDate.Date;
      }
    }

    public string LastModifiedDateString
    {
      get
      {
        return this._lastModifiedDate.Text;
      }
      set
      {
        if (value == null)
          value = string.Empty;
        if (!this._lastModifiedDate.Equals(value))
        {
          this._lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

    #endregion

    #region Business Rules and Methods

    /// <summary>
    /// The database id is the value the base class uses as this object's identity. Every unsaved
    /// instance reports 0 until it is inserted.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseId;
    }

    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Registers the length limits that are checked whenever rules run. For example, a
    /// six-character TaxType breaks the 5-character rule and leaves the object invalid.
    /// Description, GlAccountDesc and TaxType may be empty, but LastModifiedBy and the date text
    /// are required.
    /// </summary>
    private void AddCommonRules()
    {
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlAccountDesc", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TaxType", 5));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
    }

    /// <summary>
    /// AddCustomRules adds nothing, so only the common rules take effect.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }


    #endregion

    #region Factory Methods

    internal static DefaultFee NewDefaultFee()
    {
      return new DefaultFee();
    }

    internal static DefaultFee GetDefaultFee(SafeDataReader dr)
    {
      return new DefaultFee(dr);
    }

    private DefaultFee()
      : base()
    {
      // Rules are checked at creation, so a blank object reports any broken rules before it is
      // edited. MarkAsChild makes it a child, so it is saved through its parent and not on its
      // own.
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private DefaultFee(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      // value properties
      FetchObject(dr);
      // MarkOld clears the new and dirty flags, so a freshly loaded object counts as existing and
      // unchanged. Rules are then checked against the loaded values, so a stored value over a
      // length limit shows as broken.
      MarkOld();
      ValidationRules.CheckRules();
      // fetch child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _databaseId = dr.GetInt32("Database_ID");
      _description = dr.GetString("Description");
      _glAccountId = dr.GetInt32("GL_Account_ID");
      _glAccountDesc = dr.GetString("GL_Account_Desc");
      _taxType = dr.GetString("Tax_Type");
      _feeType = dr.GetInt32("Fee_Type");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // The default date's EmptyIsMin setting is passed on, so a NULL column gives an empty
      // SmartDate with the same empty handling.
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn)
    {
      // Clean objects are skipped. Once the stored procedure succeeds, MarkOld flags the object as
      // existing so the next save goes through Update. If the procedure throws, MarkOld is not
      // reached and the object stays new.
      if (!IsDirty)
        return;

      ExecuteInsert(cn);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // A timeout of 0 lets the command wait without a time limit.
        cm.CommandTimeout = 0;
        cm.CommandText = "AddDefaultFee";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The new id is read from the output parameter added in AddInsertParameters, and it is
        // only available after ExecuteNonQuery returns.
        _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
      }
    }

    /// <summary>
    /// Each optional field is sent as DBNull when empty or zero. For example, GlAccountId 0 and
    /// TaxType "" both send NULL, while FeeType 3 is sent as 3. LastModifiedBy and the date's
    /// DBValue are sent as they are.
    /// </summary>
    private void AddInsertParameters(SqlCommand cm)
    {
      if (this._description.Length > 0)
        cm.Parameters.AddWithValue("@Description", this._description);
      else
        cm.Parameters.AddWithValue("@Description", DBNull.Value);

      if (this._glAccountId != 0)
        cm.Parameters.AddWithValue("@GL_Account_ID", this._glAccountId);
      else
        cm.Parameters.AddWithValue("@GL_Account_ID", DBNull.Value);

      if (this._glAccountDesc.Length > 0)
        cm.Parameters.AddWithValue("@GL_Account_Desc", this._glAccountDesc);
      else
        cm.Parameters.AddWithValue("@GL_Account_Desc", DBNull.Value);

      if (this._taxType.Length > 0)
        cm.Parameters.AddWithValue("@Tax_Type", this._taxType);
      else
        cm.Parameters.AddWithValue("@Tax_Type", DBNull.Value);

      if (this._feeType != 0)
        cm.Parameters.AddWithValue("@Fee_Type", this._feeType);
      else
        cm.Parameters.AddWithValue("@Fee_Type", DBNull.Value);

      cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);

      // An output parameter whose int starting value sets its type, so the procedure can return
      // the new id into it.
      cm.Parameters.AddWithValue("@NewDatabase_ID", this._databaseId).Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      if (base.IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn)
    {
      // The audit fields are restamped with the current user and time before the parameters are
      // built, so the database records who saved the row. These assignments bypass
      // PropertyHasChanged.
      this._lastModifiedBy = ApplicationContext.User.Identity.Name;
      this._lastModifiedDate = new SmartDate(DateTime.Now);
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateDefaultFee";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      // The row is found by its database id. The remaining parameters follow the same
      // empty-or-zero to NULL mapping as the insert.
      cm.Parameters.AddWithValue("@Database_ID", this._databaseId);
      if (this._description.Length > 0)
        cm.Parameters.AddWithValue("@Description", this._description);
      else
        cm.Parameters.AddWithValue("@Description", DBNull.Value);

      if (this._glAccountId != 0)
        cm.Parameters.AddWithValue("@GL_Account_ID", this._glAccountId);
      else
        cm.Parameters.AddWithValue("@GL_Account_ID", DBNull.Value);

      if (this._glAccountDesc.Length > 0)
        cm.Parameters.AddWithValue("@GL_Account_Desc", this._glAccountDesc);
      else
        cm.Parameters.AddWithValue("@GL_Account_Desc", DBNull.Value);

      if (this._taxType.Length > 0)
        cm.Parameters.AddWithValue("@Tax_Type", this._taxType);
      else
        cm.Parameters.AddWithValue("@Tax_Type", DBNull.Value);

      if (this._feeType != 0)
        cm.Parameters.AddWithValue("@Fee_Type", this._feeType);
      else
        cm.Parameters.AddWithValue("@Fee_Type", DBNull.Value);

      cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're not dirty then don't update the database
      if (!IsDirty)
        return;

      // if we're new then don't update the database
      if (this.IsNew)
        return;

      // After the row is removed, MarkNew flags the object as not in the database, so saving it
      // again would go through Insert.
      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteDefaultFee";
        cm.Parameters.AddWithValue("@Database_ID", this._databaseId);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

    #endregion
  }
}
