/*
 * Represents one code row as a CSLA child object: it holds the row's fields, validates them, and
 * reads or writes its own database row on a connection handed in by the parent list. New rows come
 * from NewAGCOCodesTableValue with a negative temporary id. Fetched rows come from
 * GetAGCOCodesTableValue, which reads the reader's current row. Property setters turn null into an
 * empty string and call PropertyHasChanged only on a real change; that marks the object dirty and
 * reruns its rules. During its save the parent calls Insert, Update or DeleteSelf, and each of
 * these skips the database when there is nothing to write.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class AGCOCodesTableValue : BusinessBase<AGCOCodesTableValue>
  {
    #region State Fields

    /// <summary>
    /// Shared by all instances and only ever decremented, so temporary ids run -1, -2, -3 and so on
    /// across every new row created in the process.
    /// </summary>
    private static int _lastId;
    private int _databaseId = 0;
    private String _code = String.Empty;
    private String _description = String.Empty;
    private String _abbreviation = String.Empty;
    /// <summary>
    /// Taken from the current CSLA principal when the object is built. A fetched row then
    /// overwrites it with the stored value.
    /// </summary>
    private String _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

    /// <summary>
    /// Starts as today's date with a midnight time part.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

    #endregion

    #region Business Properties

    /// <summary>
    /// Marks the id as primary key and identity for data-binding tools. It has no setter, so only
    /// fetch, the constructor and insert change it.
    /// </summary>
    [DataObjectField(true, true)]
    public int DatabaseId
    {
      get
      {
        CanReadProperty("DatabaseId", true);
        return _databaseId;
      }
    }

    public String Code
    {
      get
      {
        CanReadProperty("Code", true);
        return _code;
      }
      set
      {
        CanWriteProperty("Code", true);
        // A null assignment stores an empty string, so Code is never null, which the parent's
        // trimming search relies on.
        if (value == null)
          value = String.Empty;
        // Assigning the value the field already holds does nothing, so a no-op assignment does not
        // mark the object dirty.
        if (!_code.Equals(value))
        {
          _code = value;
          PropertyHasChanged("Code");
        }
      }
    }

    public String Description
    {
      get
      {
        CanReadProperty("Description", true);
        return _description;
      }
      set
      {
        CanWriteProperty("Description", true);
        if (value == null)
          value = String.Empty;
        if (!_description.Equals(value))
        {
          _description = value;
          PropertyHasChanged("Description");
        }
      }
    }

    public String Abbreviation
    {
      get
      {
        CanReadProperty("Abbreviation", true);
        return _abbreviation;
      }
      set
      {
        CanWriteProperty("Abbreviation", true);
        if (value == null)
          value = String.Empty;
        if (!_abbreviation.Equals(value))
        {
          _abbreviation = value;
          PropertyHasChanged("Abbreviation");
        }
      }
    }

    /// <summary>
    /// Plain concatenation with no read-permission check. For example, code "X1" and description
    /// "Desc" give "X1 - Desc"; an empty description still leaves the " - " separator.
    /// </summary>
    public String CodeAndDescription
    {
      get
      {
        return _code + " - " + _description;
      }
    }

    public String AbbrevAndDescription
    {
      get
      {
        return _abbreviation + " - " + _description;
      }
    }

    public String LastModifiedBy
    {
      get
      {
        CanReadProperty("LastModifiedBy", true);
        return _lastModifiedBy;
      }
      set
      {
        CanWriteProperty("LastModifiedBy", true);
        if (value == null)
          value = String.Empty;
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

    public String LastModifiedDateString
    {
      get
      {
        CanReadProperty("LastModifiedDateString", true);
        return _lastModifiedDate.Text;
      }
      set
      {
        CanWriteProperty("LastModifiedDateString", true);
        if (value == null)
          value = String.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

    #endregion Business Properties

    #region Required Overrides

    /// <summary>
    /// Returns the row id as the object's identity. The distinct negative ids given to new rows
    /// stop unsaved rows from all sharing 0.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseId;
    }

    #endregion Required Overrides

    #region Validation Rules

    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
      // Code must be 1 to 3 characters long: an empty code fails StringRequired, and "ABCD" fails
      // the length rule. Description may be empty but may not exceed 50 characters.
      ValidationRules.AddRule(CommonRules.StringRequired, "Code");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 3));

      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));

      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

      ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    #endregion Validation Rules

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }

    #endregion Authorization Rules

    #region Factory Methods

    internal static AGCOCodesTableValue NewAGCOCodesTableValue()
    {
      return new AGCOCodesTableValue();
    }

    internal static AGCOCodesTableValue GetAGCOCodesTableValue(SafeDataReader dr)
    {
      return new AGCOCodesTableValue(dr);
    }

    /// <summary>
    /// Rules are checked at once, so a new row starts invalid because its Code is empty. It stays
    /// invalid until a code is set. Interlocked keeps temporary ids distinct even when rows are
    /// created on several threads.
    /// </summary>
    private AGCOCodesTableValue()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
      _databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
    }

    private AGCOCodesTableValue(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion Factory Methods

    #region Data Access

    /// <summary>
    /// Values go straight into the backing fields and bypass the setters, so no change is recorded.
    /// MarkOld then clears the new and dirty flags, so a fetched row is written only after it is
    /// edited. Rules are checked last so validity reflects the loaded values.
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
      _databaseId = dr.GetInt32("Database_ID");

      _code = dr.GetString("Code");
      _description = dr.GetString("Description");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // Passing the default's EmptyIsMin keeps the same empty-date convention when the column
      // holds no date.
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    /// <summary>
    /// After the insert, MarkOld makes the next save of this object go through Update instead of
    /// inserting a second row.
    /// </summary>
    internal void Insert(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      this.ExecuteInsert(cn);
      MarkOld();

      this.UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddAGCOCodesTableValue";

        AddInsertParameters(cm);

        cm.ExecuteNonQuery();
        // The output parameter carries the identity that the procedure assigned, which replaces
        // the negative temporary id.
        _databaseId = (int)(cm.Parameters["@NewDatabase_ID"].Value);
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Code", _code);

      // An empty description is stored as database NULL, not as an empty string.
      if (_description.Length > 0)
      {
        cm.Parameters.AddWithValue("@Description", _description);
      }
      else
      {
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      }

      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

      // The current id is passed only so that AddWithValue types the parameter as int. Because its
      // direction is Output, the procedure's value comes back in it.
      cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
      cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      // The row is written only when its own fields changed. MarkOld afterwards clears the dirty
      // flag so the next save skips it.
      if (base.IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateAGCOCodesTableValue";
        AddUpdateParameters(cm);

        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Database_ID", _databaseId);

      cm.Parameters.AddWithValue("@Code", _code);

      if (_description.Length > 0)
      {
        cm.Parameters.AddWithValue("@Description", _description);
      }
      else
      {
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      }

      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    /// <summary>
    /// The parent calls this for rows removed from the list. A row that was never saved has no
    /// database row, so removing it from memory is enough.
    /// </summary>
    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're not dirty then don't update the database
      if (!this.IsDirty)
        return;

      // if we're new then don't update the database
      if (base.IsNew)
        return;

      ExecuteDelete(cn);
      // After the delete, the object is flagged as new, so saving it again would insert a row
      // rather than update a missing one.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteAGCOCodesTableValue";
        cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        cm.ExecuteNonQuery();

      }
    }

    #endregion Data Access 
  }
}
