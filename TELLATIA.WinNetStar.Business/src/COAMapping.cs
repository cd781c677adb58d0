/*
 * Loads, edits, validates and saves one chart-of-accounts mapping header together with its
 * COAMappingDetails child list, following CSLA conventions. Factory methods go through DataPortal
 * to the DataPortal_ methods. Each of those opens a connection and a transaction, calls a stored
 * procedure, and passes the same transaction to the child list so the header and its details
 * commit or roll back together. IsValid, IsDirty and BrokenRules fold the child list into the
 * header's own state, so a change or error in any detail makes the whole mapping dirty or invalid.
 * InitializeDetails reads _companyID, so CompanyID must be set before it is called.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Security.Principal;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class COAMapping : BusinessBase<COAMapping>
  {
    #region Business Methods

    int _databaseID = 0;
    string _description = string.Empty;
    string _mFGInterface = string.Empty;
    bool _inactive = false;
    int _companyID = 0;
    /// <summary>
    /// Set to the current user's identity name when the object is constructed; AddInsertParameters
    /// and AddUpdateParameters overwrite it again just before each save.
    /// </summary>
    string _lastModifiedBy = ApplicationContext.User.Identity.Name;
    /// <summary>
    /// Set to the current time at construction, then replaced with the current time on every insert
    /// or update.
    /// </summary>
    SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
    /// <summary>
    /// Starts as an empty list. FetchChildren replaces it with the rows read from the database, and
    /// InitializeDetails fills it only while it is still empty.
    /// </summary>
    COAMappingDetails _details = COAMappingDetails.NewCOAMappingDetails();

    /// <summary>
    /// Returns the value of the DatabaseID. 
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseID
    {
      // Callers can only read this value. It is 0 until FetchObject loads it or ExecuteInsert
      // reads back the id assigned by AddCOAMapping.
      get
      {
        CanReadProperty("DatabaseID", true);
        return _databaseID;
      }
    }

    /// <summary>
    /// Gets or sets the value of the Description.
    /// </summary>
    /// <value>The value of the _description.</value>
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
        // Null is stored as an empty string, so the field is never null and the Equals call below
        // cannot throw; an empty value then breaks the StringRequired rule.
        if (value == null) value = string.Empty;
        if (!_description.Equals(value))
        {
          _description = value;
          // PropertyHasChanged marks the object dirty and reruns the rules for Description. For
          // example, a 51-character value breaks the 50-character maximum.
          PropertyHasChanged("Description");
        }
      }
    }

    /// <summary>
    /// Gets or sets the value of the MFGInterface.
    /// </summary>
    /// <value>The value of the _mfgInterface.</value>
    public string MFGInterface
    {
      get
      {
        CanReadProperty("MFGInterface", true);
        return _mFGInterface;
      }
      set
      {
       CanWriteProperty("MFGInterface", true);
       if (value == null) value = string.Empty;
        if (!_mFGInterface.Equals(value))
        {
          _mFGInterface = value;
          PropertyHasChanged("MFGInterface");
        }
      }
    }

    /// <summary>
    /// Gets or sets the value of the Inactive.
    /// </summary>
    /// <value>The value of the _inactive.</value>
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
        // Only a real change raises PropertyHasChanged, so assigning the current value leaves
        // IsDirty as it was.
        if (!_inactive.Equals(value))
        {
          _inactive = value;
          PropertyHasChanged("Inactive");
        }
      }
    }

    /// <summary>
    /// Gets or sets the value of the CompanyID.
    /// </summary>
    /// <value>The value of the _companyID.</value>
    public int CompanyID
    {
      get
      {
        CanReadProperty("CompanyID", true);
        return _companyID;
      }
      set
      {
        CanWriteProperty("CompanyID", true);
        if (!_companyID.Equals(value))
        {
          _companyID = value;
          PropertyHasChanged("CompanyID");
        }
      }
    }

    /// <summary>
    /// Gets or sets the value of the LastModifiedBy.
    /// </summary>
    /// <value>The value of the _lastModifiedBy.</value>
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
    /// Gets the value of the LastModifiedDate.
    /// </summary>
    /// <value>The value of the _lastModifiedDate.</value>
    public DateTime LastModifiedDate
    {
      get
      {
        CanReadProperty("LastModifiedDate", true);
        // Returns the date held by the SmartDate; edits go through LastModifiedDateString instead.
        return _lastModifiedDate.Date;
      }
    }   

    /// <summary>
    /// Gets or sets the value of the LastModifiedDate.
    /// </summary>
    /// <value>The value of the _lastModifiedDate.</value>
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
          // SmartDate parses the text into the stored date. An empty string gives an empty date
          // whose text is empty, which breaks the StringRequired rule on LastModifiedDateString.
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }    

    /// <summary>
    /// Joins the description of every broken rule, first on the header and then on each detail, one
    /// per line. For example, a missing Description plus one detail error gives two lines; the
    /// result is an empty string when nothing is broken.
    /// </summary>
    public string BrokenRules
    {
        get
        {
            StringBuilder sb = new StringBuilder();
            foreach (Csla.Validation.BrokenRule rule in this.BrokenRulesCollection)
            {
                sb.Append(rule.Description + Environment.NewLine);
            }

            foreach (COAMappingDetail det in _details)
            {
                foreach (Csla.Validation.BrokenRule rule in det.BrokenRulesCollection)
                {
                    sb.Append(rule.Description + Environment.NewLine);
                }
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// The list itself is returned, so details that callers add, edit or remove on it are saved
    /// together with the header.
    /// </summary>
    public COAMappingDetails Details
    {
        get
        {
            CanReadProperty("Details", true);
            return _details;
        }
    }

    /// <summary>
    /// A valid header with any invalid detail still reports false, so the base save path refuses
    /// the whole mapping.
    /// </summary>
    public override bool IsValid
    {
        get
        {
            return base.IsValid && _details.IsValid;
        }
    }

    /// <summary>
    /// Because the detail list is included, editing only a detail makes the mapping dirty and Save
    /// still reaches DataPortal_Update. That method then checks base.IsDirty to decide whether the
    /// header row itself needs writing.
    /// </summary>
    public override bool IsDirty
    {
        get
        {
            return base.IsDirty || _details.IsDirty;
        }
    }

    #endregion

    #region Validation

    /// <summary>
    /// CSLA uses this value to identify the object; every unsaved mapping returns 0.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseID;
    }

    #region Common Rules

    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Description, MFGInterface and LastModifiedBy must be non-empty and at most 50 characters
    /// long; LastModifiedDateString only has to be non-empty.
    /// </summary>
    private void AddCommonRules()
    {
      ValidationRules.AddRule(
        CommonRules.StringRequired, "Description");
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("Description", 50));
      ValidationRules.AddRule(
        CommonRules.StringRequired,
        "MFGInterface");
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("MFGInterface", 50));
      ValidationRules.AddRule(
        CommonRules.StringRequired,
        "LastModifiedBy");
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(
        CommonRules.StringRequired, "LastModifiedDateString");
    }

    #endregion

    /// <summary>
    /// Allows the set up of custom rules to be run on Validate
    /// </summary>
    protected override void AddBusinessRules()
    {
      // CSLA calls this to register the rules; AddCustomRules adds none.
      AddCommonRules();
      AddCustomRules();
    }

    /// <summary>
    /// Allows the set up of custom shared authorization rules
    /// </summary>
    /// <remarks>
    /// No special authorization rules, so this method is 
    /// empty but remains for use in subclasses.
    /// </remarks>
    protected override void AddAuthorizationRules()
    {
    }

    /// <summary>
    /// All four permission checks return true, so none of the SecurityException branches in the
    /// factory methods or in Save can throw here.
    /// </summary>
    public static bool CanGetObject()
    {
      return true;
    }

    public static bool CanAddObject()
    {
      return true;
    }

    public static bool CanEditObject()
    {
      return true;
    }

    public static bool CanDeleteObject()
    {
      return true;
    }

    #endregion
    #region Factory Methods

    /// <summary>
    /// Private, so instances come only from DataPortal through the static factories.
    /// </summary>
    private COAMapping()
    {
/* require use of factory method */
    }

    public static COAMapping NewCOAMapping()
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a COAMapping");

      // Goes to DataPortal_Create, which only runs the validation rules, so a new mapping starts
      // with its required-field rules broken.
      return DataPortal.Create<COAMapping>();
    }

    public static COAMapping GetCOAMapping(int databaseID)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a COAMapping");

      // Goes to DataPortal_Fetch with the id wrapped in Criteria.
      return DataPortal.Fetch<COAMapping>(new Criteria(databaseID));
    }

    public static void DeleteCOAMapping(int databaseID)
    {
      if (!CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a COAMapping");

      // Deletes by id through DataPortal_Delete without loading the object first.
      DataPortal.Delete(new Criteria(databaseID));
    }

    /// <summary>
    /// Adds one detail for each non-control GL account of the company in CompanyID. It does nothing
    /// when details already exist, and it returns silently with the list unchanged if
    /// GLAccounts.GetCOA throws. For example, a chart of five accounts that includes two control
    /// accounts yields three details.
    /// </summary>
    public void InitializeDetails()
    {
       if (_details.Count > 0) return;
       GLAccounts glaccts;
       try
       {
           glaccts = GLAccounts.GetCOA(_companyID);
       }
       catch
       {
           return;
       }
      
       foreach (GLAccount acct in glaccts)
       {
         // Control accounts are skipped, so they never get a detail row.
         if (acct.IsControl) continue;
         COAMappingDetail detail = _details.AddNew();
         detail.GLAccountID = acct.DatabaseId;
         detail.GLAcctBalance = acct.TrialBalance;
         detail.GLAcctDesc = acct.AccountDescription;
         detail.GLAcctInactive = acct.Inactive.ToString();
         detail.GLAcctNum = acct.CompleteAccountNumber;
         detail.GLAcctType = acct.GlClassType;
       }
      
      return;
    }

    /// <summary>
    /// Checks permission for the pending operation before base.Save dispatches to insert, update or
    /// delete. The final CanEditObject check applies to every save, including new and deleted
    /// objects.
    /// </summary>
    public override COAMapping Save()
    {
       
        if (IsDeleted && !CanDeleteObject())
            throw new System.Security.SecurityException("User not authorized to remove a COAMapping");

        if (IsNew && !CanAddObject())
            throw new System.Security.SecurityException("User not authorized to add a COAMapping");

        if (!CanEditObject())
            throw new System.Security.SecurityException("User not authorized to update a COAMapping");

        return base.Save();
    }

    /// <summary>
    /// Serializable so it can pass through the data portal; it carries only the id used by fetch
    /// and delete.
    /// </summary>
    [Serializable]
    private class Criteria
    {
      public int DatabaseID;

      public Criteria(int databaseID)
      {
        DatabaseID = databaseID;
      }
    }

    /// <summary>
    /// RunLocal keeps creation on the calling side because no database access is needed. CheckRules
    /// runs every registered rule, so empty required fields show as broken at once.
    /// </summary>
    [RunLocal]
    protected override void DataPortal_Create()
    {
      ValidationRules.CheckRules();
    }

    private void DataPortal_Fetch(Criteria criteria)
    {
      using (SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
      {
        connection.Open();
        // The read runs inside a transaction that covers both result sets; any exception rolls it
        // back and is rethrown to the caller.
        SqlTransaction transaction = connection.BeginTransaction();
        try
        {
          ExecuteFetch(transaction, criteria);
          transaction.Commit();
        }
        catch
        {
          transaction.Rollback();
          throw;
        }
      }
    }

    private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
    {
      using(var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "GetCOAMapping";
        cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          // The order matters: the header row is read and validated first, and then FetchChildren
          // advances the same reader to the next result set for the details.
          FetchObject(dr);
          ValidationRules.CheckRules();
          FetchChildren(dr);
        }
      }
    }

    private void FetchObject(SafeDataReader dr)
    {
        // Reads the first row of the first result set returned by GetCOAMapping; SafeDataReader
        // turns database nulls into empty strings, zero or false.
        dr.Read();
        _databaseID = dr.GetInt32("DatabaseID");
        _description = dr.GetString("Description");
        _mFGInterface = dr.GetString("MFGInterface");
        _inactive = dr.GetBoolean("Inactive");
        _companyID = dr.GetInt32("CompanyID");
        _lastModifiedBy = dr.GetString("Last_Modified_By");
        // The stored timestamp is read with the SmartDate's existing EmptyIsMin setting.
        _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    private void FetchChildren(SafeDataReader dr)
    {
        // Moves to the second result set, which GetCOAMappingDetails reads to build a new list
        // that replaces the current one.
        dr.NextResult();
        _details = COAMappingDetails.GetCOAMappingDetails(dr);
    }

    protected override void DataPortal_Insert()
    {
      using(SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
      {
        connection.Open();
        SqlTransaction transaction = connection.BeginTransaction();
        try
        {
          ExecuteInsert(transaction);
          // Runs after ExecuteInsert, so the header row already exists and _databaseID holds the
          // new id when this header is passed to the child list. The details share the
          // transaction, so a failure in any of them also rolls back the header insert.
          UpdateChildren(transaction);
          transaction.Commit();
        }
        catch
        {
          transaction.Rollback();
          throw;
        }
      }
    }

    private void ExecuteInsert(SqlTransaction tr)
    {
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddCOAMapping";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // Reads back the id that AddCOAMapping wrote into the output parameter.
        _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      // The audit fields are stamped here, just before the parameters are built, so the stored row
      // records the saving user and time whatever was assigned through the setters.
      _lastModifiedBy = ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);
      cm.Parameters.AddWithValue("@Description", _description);
      cm.Parameters.AddWithValue("@MFGInterface", _mFGInterface);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@CompanyID", _companyID);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // Declared as an output parameter; the value sent in is the current _databaseID, which is 0
      // for a new object.
      cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
    }

    protected override void DataPortal_Update()
    {
      using(SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
      {
        connection.Open();
        SqlTransaction transaction = connection.BeginTransaction();
        try
        {
          // base.IsDirty reflects only the header fields, so an edit made only to details skips
          // UpdateCOAMapping and writes just the children.
          if (base.IsDirty)
            ExecuteUpdate(transaction);
          UpdateChildren(transaction);
          transaction.Commit();
        }
        catch
        {
          transaction.Rollback();
          throw;
        }
      }
    }

    private void ExecuteUpdate(SqlTransaction tr)
    {
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateCOAMapping";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      _lastModifiedBy = ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);
      cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
      cm.Parameters.AddWithValue("@Description", _description);
      cm.Parameters.AddWithValue("@MFGInterface", _mFGInterface);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@CompanyID", _companyID);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }

    private void UpdateChildren(SqlTransaction tr)
    {
       // Passes the shared transaction and this header to the child list, which saves its items
       // within the same transaction.
       _details.Update(tr, this);
    }

    protected override void DataPortal_DeleteSelf()
    {
      // Reuses the criteria-based delete with this object's own id.
      DataPortal_Delete(new Criteria(_databaseID));
    }

    private void DataPortal_Delete(Criteria criteria)
    {
      using(SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
      {
        connection.Open();
        SqlTransaction transaction = connection.BeginTransaction();
        try
        {
          // Only DeleteCOAMapping is called here; this method does not touch the detail list.
          ExecuteDelete(transaction, criteria);
          transaction.Commit();
        }
        catch
        {
          transaction.Rollback();
          throw;
        }
      }
    }

    private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
    {
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteCOAMapping";
        cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
        cm.ExecuteNonQuery();
      }
    }
    #endregion
  }
}
