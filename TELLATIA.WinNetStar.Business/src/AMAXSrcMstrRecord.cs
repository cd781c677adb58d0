/*
 * Represents one editable child record keyed by a Source string of up to ten characters, with a
 * description, two flags and last-modified details. It is created either empty with a given key or
 * from a data reader row. It is saved through add, update and delete stored procedures on an open
 * SqlConnection that the caller supplies. No transaction is set on these commands. Validation
 * requires the key and limits the string lengths.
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
  public class AMAXSrcMstrRecord : BusinessBase<AMAXSrcMstrRecord>
  {
    #region Properties
    private string _source = string.Empty;
    private string _description = string.Empty;
    private bool _inactive = false;
    private bool _disableUpload = false;
    private string _lastModifiedBy = string.Empty;
    /// <summary>
    /// The false argument makes an empty date count as the largest date rather than the smallest,
    /// and DBValue turns an empty date into NULL when saving.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(false);

    /// <summary>
    /// Primary key but not identity. The key is set by the caller at creation or by a fetch, and no
    /// setter changes it afterward.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, false)]  public string Source
    {
      get { CanReadProperty("Source", true); return _source; }
    }
    public string Description
    {
      get { CanReadProperty("Description", true); return _description; }
      set
      {
        CanWriteProperty("Description", true);
        // Null becomes an empty string, so Equals and the Length checks used when saving never see
        // null.
        if (value == null) value = string.Empty;
        if (!_description.Equals(value))
        {
          _description = value;
          PropertyHasChanged("Description");
        }
      }
    }
    public bool Inactive
    {
      get { CanReadProperty("Inactive", true); return _inactive; }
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
    public bool DisableUpload
    {
      get { CanReadProperty("DisableUpload", true); return _disableUpload; }
      set
      {
        CanWriteProperty("DisableUpload", true);
        if (!_disableUpload.Equals(value))
        {
          _disableUpload = value;
          PropertyHasChanged("DisableUpload");
        }
      }
    }
    public string LastModifiedBy
    {
      get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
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
    /// Returns the raw DateTime of the SmartDate. Because of the constructor flag, an empty date
    /// reads as DateTime.MaxValue.
    /// </summary>
    public DateTime LastModifiedDate
    {
      get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
    }
    /// <summary>
    /// Text form used for editing. Setting it assigns SmartDate.Text, which parses the string into
    /// the date.
    /// </summary>
    public string LastModifiedDateString
    {
      get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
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
    #region Factory Methods
    /// <summary>
    /// The key is stored before CheckRules so the required-source rule sees it. Passing an empty
    /// source leaves the new object invalid.
    /// </summary>
    private AMAXSrcMstrRecord(string source)
    {
      _source = source;
      ValidationRules.CheckRules();
      MarkAsChild();
    }    
    private AMAXSrcMstrRecord(SafeDataReader dr) { MarkAsChild(); Fetch(dr); }
    internal static AMAXSrcMstrRecord NewAMAXSrcMstrRecord(string source)
    { return new AMAXSrcMstrRecord(source); }
    internal static AMAXSrcMstrRecord GetAMAXSrcMstrRecord(SafeDataReader dr) 
    { return new AMAXSrcMstrRecord(dr); }
    #endregion
    #region Fetching   
    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      // Marking the object old after the load makes the fetched values count as existing and clean
      // before the rules check them.
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }
    private void FetchObject(SafeDataReader dr)
    {
      _source = dr.GetString("Source");
      _description = dr.GetString("Description");
      _inactive = dr.GetBoolean("Inactive");
      _disableUpload = dr.GetBoolean("DisableUpload");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // Passing the field's own EmptyIsMin keeps a NULL column on the same empty-as-max convention
      // as a new object.
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }
    private void FetchChildren(SafeDataReader dr)
    {      
    }
    #endregion
    #region Inserting
    internal void Insert(SqlConnection cn)
    {
      // Clean objects are skipped. MarkOld afterward makes the next save go through Update.
      if (!IsDirty) return;
      ExecuteInsert(cn);
      MarkOld();
      UpdateChildren(cn);
    }
    private void ExecuteInsert(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // The key comes from the caller, so unlike an identity row nothing is read back after the
        // insert.
        cm.CommandText = "AddAMAXSrcMstrRecord";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
      }
    }
    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Source", _source);
      if (_description.Length > 0)
        cm.Parameters.AddWithValue("@Description", _description);
      else
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      // Only true flags are sent as values. A false Inactive or DisableUpload reaches the
      // procedure as NULL, not 0.
      if (_inactive)
        cm.Parameters.AddWithValue("@Inactive", _inactive);
      else
        cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
      if (_disableUpload)
        cm.Parameters.AddWithValue("@DisableUpload", _disableUpload);
      else
        cm.Parameters.AddWithValue("@DisableUpload", DBNull.Value);
      if (_lastModifiedBy.Length > 0)
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      else
        cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      // DBValue gives NULL for an empty date and the DateTime otherwise.
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }
    #endregion
    #region Updating
    internal void Update(SqlConnection cn)
    {
      if (!IsDirty) return;
      // The row is written only when this object's own fields changed, and the empty child hook
      // runs either way.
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
        cm.CommandText = "UpdateAMAXSrcMstrRecord";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }
    private void AddUpdateParameters(SqlCommand cm)
    {
      // Source selects the row and is sent unchanged. The other fields follow the same NULL
      // mapping as the insert.
      cm.Parameters.AddWithValue("@Source", _source);
      if (_description.Length > 0)
        cm.Parameters.AddWithValue("@Description", _description);
      else
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      if (_inactive)
        cm.Parameters.AddWithValue("@Inactive", _inactive);
      else
        cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
      if (_disableUpload)
        cm.Parameters.AddWithValue("@DisableUpload", _disableUpload);
      else
        cm.Parameters.AddWithValue("@DisableUpload", DBNull.Value);
      if (_lastModifiedBy.Length > 0)
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      else
        cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }
    private void UpdateChildren(SqlConnection cn)
    {
    }
    #endregion
    #region Deleting
    internal void DeleteSelf(SqlConnection cn)
    {
      // A new object has no row yet, so nothing is deleted. MarkNew afterward records that the row
      // is gone.
      if (!IsDirty) return;
      // if we're new then don't update the database
      if (this.IsNew) return;
      ExecuteDelete(cn);
      MarkNew();
    }
    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteAMAXSrcMstrRecord";
        cm.Parameters.AddWithValue("@Source", _source);
        cm.ExecuteNonQuery();
      }
    }
    #endregion
    #region Business Rules
    /// <summary>
    /// The Source string is the identity value, so two records with the same source have the same
    /// identity.
    /// </summary>
    protected override object GetIdValue()
    {
      return _source;
    }
    private void AddCustomRules()
    {
    }
    private void AddCommonRules()
    {
      // Source must be non-empty and at most 10 characters, so an 11-character source such as
      // "ABCDEFGHIJK" fails. Description is limited to 100 characters and LastModifiedBy to 50.
      ValidationRules.AddRule(CommonRules.StringRequired, "Source");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Source", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 100));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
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
