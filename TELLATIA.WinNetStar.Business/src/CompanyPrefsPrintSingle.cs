/*
 * Represents one stored print preference as an editable CSLA business object: a location, a form,
 * a section, a binary data value and a last-modified stamp. The static factory methods go through
 * the DataPortal, which calls the matching DataPortal_Create, Fetch, Insert, Update or Delete
 * method. Each data method opens its own connection and transaction, runs a stored procedure, then
 * commits, or rolls back and rethrows. Validation requires FormID and SectionID to be at least 1,
 * and the rules are checked on create and after fetch. Insert reads the new DatabaseID back from
 * an output parameter, and update restamps the modifier and date before writing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class CompanyPrefsPrintSingle : BusinessBase<CompanyPrefsPrintSingle>
  {
    #region Business Methods
    int _databaseID;
    int _locationId;
    int _formID;
    int _sectionID;
    /// <summary>
    /// New objects start with a 100-byte array, and its length sets the VarBinary parameter size on
    /// insert and update unless DataValue is replaced.
    /// </summary>
    byte[] _dataValue = new byte[100];
    /// <summary>
    /// The default stamps are taken when the object is constructed, from the current CSLA user
    /// identity and the local clock.
    /// </summary>
    string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

    /// <summary>
    /// Marks the property as the primary key and identity for data-bound designers; the ID is
    /// read-only and is set only by fetch or by the insert output parameter.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseID
    {
      get { return _databaseID; }
    }
    public int LocationId
    {
      get { return _locationId; }
      set
      {
        if (!_locationId.Equals(value))
        {
          _locationId = value;
          PropertyHasChanged("LocationId");
        }
      }
    }
    public int FormID
    {
      get { return _formID; }
      set
      {
        if (!_formID.Equals(value))
        {
          _formID = value;
          PropertyHasChanged("FormID");
        }
      }
    }
    public int SectionID
    {
      get { return _sectionID; }
      set
      {
        if (!_sectionID.Equals(value))
        {
          _sectionID = value;
          PropertyHasChanged("SectionID");
        }
      }
    }
    public byte[] DataValue
    {
      get { return _dataValue; }
      set
      {
        // Equals on an array compares references, so assigning a different array with identical
        // bytes still marks the object dirty.
        if (!_dataValue.Equals(value))
        {
          _dataValue = value;
          PropertyHasChanged("DataValue");
        }
      }
    }
    public string LastModifiedBy
    {
      get { return _lastModifiedBy; }
      set
      {
        // Null is stored as an empty string, which keeps the later Equals call and the saved value
        // non-null.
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
      get { return _lastModifiedDate.Date; }
    }
    public string LastModifiedDateString
    {
      get { return _lastModifiedDate.Text; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          // The SmartDate Text setter parses the string into the underlying date.
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }
    /// <summary>
    /// CSLA uses this value as the object's identity.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseID;
    }

    private void AddCustomRules()
    {
        // The same rule method is registered for both properties, and each friendly name feeds the
        // error text.
        ValidationRules.AddRule(FormSectionValidation, new RuleArgs("FormID", "Report Form Name"));
        ValidationRules.AddRule(FormSectionValidation, new RuleArgs("SectionID", "Section Name"));
    }

    /// <summary>
    /// Reads the named property by reflection and casts it to int, which holds for both registered
    /// properties; for example, FormID 0 breaks the rule with "Report Form Name is Required".
    /// </summary>
    static bool FormSectionValidation(object target, RuleArgs e)
    {
        Type objType = target.GetType();
        System.Reflection.PropertyInfo myPropInfo = objType.GetProperty(e.PropertyName);
        var value = (int)myPropInfo.GetValue(target, null);
        if (value < 1)
        {
            e.Description = e.PropertyFriendlyName + " is Required";
            return false;
        }
        return true;
    }

    private void AddCommonRules()
    {
    }
    /// <summary>
    /// CSLA invokes this to register the rules before any CheckRules call.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
        AddCustomRules();
    }

    #endregion //Business Methods

    #region Constructors
    /// <summary>
    /// The private constructor forces callers to use the factory methods, so every instance comes
    /// from the DataPortal.
    /// </summary>
    private CompanyPrefsPrintSingle()
    {
    }
    #endregion // Constructors

    #region Factory Methods

    public static CompanyPrefsPrintSingle NewCompanyPrefsPrintSingle()
    {
      // Because DataPortal_Create is marked RunLocal, creation happens on the client without a
      // database call.
      return DataPortal.Create<CompanyPrefsPrintSingle>();
    }
    public static CompanyPrefsPrintSingle GetCompanyPrefsPrintSingle(int databaseID)
    {
      return DataPortal.Fetch<CompanyPrefsPrintSingle>(new Criteria(databaseID));
    }
    public static void DeleteCompanyPrefsPrintSingle(int databaseID)
    {
      // Deletes by ID without loading the object first.
      DataPortal.Delete(new Criteria(databaseID));
    }
    #endregion

    #region Data Access - Create

    [RunLocal]
    protected override void DataPortal_Create()
    {
      // Checking the rules immediately leaves a new object with FormID and SectionID of 0 invalid,
      // so it cannot be saved until both are set.
      ValidationRules.CheckRules();
    }
    #endregion //Data Access - Create

    #region Data Access - Fetch

    private void DataPortal_Fetch(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        using (SqlTransaction tr = cn.BeginTransaction())
        {
          try
          {
            ExecuteFetch(tr, criteria);
            tr.Commit();
          }
          catch
          {
            tr.Rollback();
            throw;
          }
        }
      }
    }
    private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "GetCompanyPrefsPrint";
        // A timeout of 0 makes ADO.NET wait without limit for the procedure.
        cm.CommandTimeout = 0;
        cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          FetchObject(dr);
          // Rules are rechecked after loading, so IsValid reflects the stored values rather than
          // the defaults.
          ValidationRules.CheckRules();
          FetchChildren(dr);
        }
      }
    }
    /// <summary>
    /// Reads only the first row returned and maps its columns onto the backing fields directly, so
    /// PropertyHasChanged is not raised during the load.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
      // Load the properties
      dr.Read();
      _databaseID = dr.GetInt32("DatabaseID");
      _locationId = dr.GetInt32("Location_ID");
      _formID = dr.GetInt32("FormID");
      _sectionID = dr.GetInt32("SectionID");
      _dataValue = (byte[])dr["DataValue"];
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // Passing the current EmptyIsMin setting keeps the same empty-date convention when the
      // column is null.
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }
    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion //Data Access - Fetch

    #region Data Access - Insert

    /// <summary>
    /// The row insert and the child hook share one transaction, so a failure in either undoes both.
    /// </summary>
    protected override void DataPortal_Insert()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        using (SqlTransaction tr = cn.BeginTransaction())
        {
          try
          {
            ExecuteInsert(tr);
            UpdateChildren(tr);
            tr.Commit();
          }
          catch
          {
            tr.Rollback();
            throw;
          }
        }
      }
    }
    private void ExecuteInsert(SqlTransaction tr)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "AddCompanyPrefsPrint";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The output parameter carries the ID produced by the stored procedure, and that value
        // becomes this object's identity.
        _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
      }
    }
    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Location_ID", _locationId);
      cm.Parameters.AddWithValue("@FormID", _formID);
      cm.Parameters.AddWithValue("@SectionID", _sectionID);
      // The parameter size comes from the array length, for example 100 for the default array.
      SqlParameter param = new SqlParameter("@DataValue", SqlDbType.VarBinary, _dataValue.Length);
      param.Value = _dataValue;
      cm.Parameters.Add(param);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // The parameter's direction is Output, so the current ID only sets its type, and the
      // procedure fills in the new value.
      cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
    }

    #endregion //Data Access - Insert

    #region Data Access - Update

    protected override void DataPortal_Update()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        using (SqlTransaction tr = cn.BeginTransaction())
        {
          try
          {
            // Only a dirty object is written back, but the child hook runs either way.
            if (base.IsDirty)
              ExecuteUpdate(tr);
            UpdateChildren(tr);
            tr.Commit();
          }
          catch
          {
            tr.Rollback();
            throw;
          }
        }
      }
    }
    private void ExecuteUpdate(SqlTransaction tr)
    {
      // The stamps are replaced with the current user and time just before the parameters are
      // built, so any value assigned through LastModifiedBy is not the one saved.
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "UpdateCompanyPrefsPrint";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }
    private void AddUpdateParameters(SqlCommand cm)
    {
      // DatabaseID identifies the row to update, and the remaining parameters match the insert,
      // apart from the output ID.
      cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
      cm.Parameters.AddWithValue("@Location_ID", _locationId);
      cm.Parameters.AddWithValue("@FormID", _formID);
      cm.Parameters.AddWithValue("@SectionID", _sectionID);
      SqlParameter param = new SqlParameter("@DataValue", SqlDbType.VarBinary, _dataValue.Length);
      param.Value = _dataValue;
      cm.Parameters.Add(param);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }
    private void UpdateChildren(SqlTransaction tr)
    {
    }

    #endregion //Data Access - Update

    #region Data Access - DeleteSelf

    protected override void DataPortal_DeleteSelf()
    {
      // CSLA calls this when saving an object marked deleted; it reuses the criteria-based delete
      // with the object's own ID.
      DataPortal_Delete(new Criteria(_databaseID));
    }
    #endregion //Data Access - DeleteSelf

    #region Data Access - Delete

    private void DataPortal_Delete(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        using (SqlTransaction tr = cn.BeginTransaction())
        {
          try
          {
            ExecuteDelete(tr, criteria);
            tr.Commit();
          }
          catch
          {
            tr.Rollback();
            throw;
          }
        }
      }
    }
    private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "DeleteCompanyPrefsPrint";
        cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
        cm.ExecuteNonQuery();
      }
    }

    #endregion //Data Access - Delete

    #region Nested Classes

    /// <summary>
    /// Serializable so it can cross the data portal; it carries only the row ID used by fetch and
    /// delete.
    /// </summary>
    [Serializable()]
    private class Criteria
    {
      public int DatabaseID;
      public Criteria(int databaseID)
      {
        DatabaseID = databaseID;
      }
    }

    #endregion //Nested Classes
  }
}
