/*
 * Represents one editable web-address contact record as a CSLA child object that a parent creates,
 * loads and saves over the parent's SQL connection. New objects come from NewWebAddress with a
 * negative temporary id, and loaded ones from GetWebAddress via Fetch. The parent then calls
 * Insert, Update or DeleteSelf; each runs a stored procedure and resets the CSLA new/old state.
 * Setters turn null into an empty string and call PropertyHasChanged only when the value differs,
 * which marks the object dirty and rechecks its rules.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class WebAddress : Csla.BusinessBase<WebAddress>
  {
    #region Attributes & Properties

    /// <summary>
    /// Shared counter for temporary ids; each new instance takes the next negative value, -1, then
    /// -2 and so on, so unsaved objects get distinct ids.
    /// </summary>
    private static int _lastId;

    private int _contactMechanismId = 0;
    private int _partyId = 0;
    private string _contactMechanismType = string.Empty;
    private string _contactMechanismPurpose = string.Empty;
    private string _webPage = string.Empty;
    /// <summary>
    /// Defaults to the current user's name and the current time, so new objects start with both
    /// audit values filled in.
    /// </summary>
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);

    [System.ComponentModel.DataObjectField(true, false)]
    public int ContactMechanismId
    {
      get { return _contactMechanismId; }
    }

    public int PartyId
    {
      get { return _partyId; }
      set
      {
        if (!_partyId.Equals(value))
        {
          _partyId = value;
          PropertyHasChanged("PartyId");
        }
      }
    }

    public string ContactMechanismType
    {
      get { return _contactMechanismType; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_contactMechanismType.Equals(value))
        {
          _contactMechanismType = value;
          PropertyHasChanged("ContactMechanismType");
        }
      }
    }

    public string ContactMechanismPurpose
    {
      get { return _contactMechanismPurpose; }
      set
      {
        if (value == null)
          value = string.Empty;
        if (!_contactMechanismPurpose.Equals(value))
        {
          _contactMechanismPurpose = value;
          PropertyHasChanged("ContactMechanismPurpose");
        }
      }
    }

    public string WebPage
    {
      get { return _webPage; }
      set
      {
        if (value == null)
          value = string.Empty;

        // Trims the address before comparing, so "  x " and "x" count as the same value and no
        // change is raised.
        value = value.Trim();
        if (!_webPage.Equals(value))
        {
          _webPage = value;
          PropertyHasChanged("WebPage");
        }
      }
    }

    public string LastModifiedBy
    {
      get { return _lastModifiedBy; }
      set
      {
        if (value == null)
          value = string.Empty;

        if (!_lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    public System.DateTime LastModifiedDate
    {
      get { return _lastModifiedDate.Date; }
    }

    public string LastModifiedDateString
    {
      get { return _lastModifiedDate.Text; }
      set
      {
        if (value == null)
          value = string.Empty;

        // Compares the SmartDate with the incoming text and, on a difference, lets SmartDate parse
        // the text into the date.
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

    #endregion //Attributes & Properties

    #region Business Methods

    /// <summary>
    /// CSLA uses this id for equality, so before insert two new objects differ only by their
    /// negative temporary ids.
    /// </summary>
    protected override object GetIdValue()
    {
      return _contactMechanismId;
    }
    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Limits type, purpose and last-modified-by to 50 characters and the web page to 255, and
    /// requires both last-modified values.
    /// </summary>
    private void AddCommonRules()
    {
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactMechanismType", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactMechanismPurpose", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("WebPage", 255));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    #endregion //Business Methods

    #region Factory Methods

    #region AddNew

    internal static WebAddress NewWebAddress()
    {
      return new WebAddress();
    }
    #endregion //AddNew

    #region GetWebAddress

    internal static WebAddress GetWebAddress(Csla.Data.SafeDataReader dr)
    {
      return new WebAddress(dr);
    }
    #endregion //GetWebAddress
    #endregion //Factory Methods

    #region Constructors

    /// <summary>
    /// Runs the rules first so broken rules are known before any edit. It then marks the object as
    /// a child that its parent saves and assigns the next temporary id.
    /// </summary>
    private WebAddress()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
      _contactMechanismId = System.Threading.Interlocked.Decrement(ref _lastId);
    }

    private WebAddress(Csla.Data.SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion //Constructors

    #region Data Access Methods

    #region Fetch

    /// <summary>
    /// MarkOld after loading marks the object as existing and clean, so it is not saved until a
    /// property changes; rules are then checked against the loaded values.
    /// </summary>
    private void Fetch(Csla.Data.SafeDataReader dr)
    {
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(Csla.Data.SafeDataReader dr)
    {
      _contactMechanismId = dr.GetInt32("Contact_Mechanism_ID");
      _partyId = dr.GetInt32("Party_ID");
      _contactMechanismType = dr.GetString("ContactMechanismType");
      _contactMechanismPurpose = dr.GetString("ContactMechanismPurpose");
      _webPage = dr.GetString("Web_Page");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    private void FetchChildren(Csla.Data.SafeDataReader dr)
    {
    }
    #endregion //Fetch
    #region Insert

    internal void Insert(System.Data.SqlClient.SqlConnection cn)
    {
      // Returns without a database call when the object has no unsaved changes; after the insert,
      // MarkOld records it as existing and clean.
      if (!IsDirty)
        return;

      ExecuteInsert(cn);
      MarkOld();

      UpdateChildren(cn);
    }

    private void ExecuteInsert(System.Data.SqlClient.SqlConnection cn)
    {
      // Audit fields are overwritten with the current user and time just before saving, so values
      // set through the properties are not what gets written.
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);

      using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddWebAddress";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The output parameter carries the database id back; the temporary id stays unless the
        // returned value is an int, for example when it comes back null.
        object newId = cm.Parameters["@NewContact_Mechanism_ID"].Value;
        if (newId is int)
          _contactMechanismId = (int)newId;
      }
    }

    private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Party_ID", _partyId);
      // Empty strings are sent as database nulls, so an empty type, purpose or web page is stored
      // as null.
      if (_contactMechanismType.Length > 0)
        cm.Parameters.AddWithValue("@ContactMechanismType", _contactMechanismType);
      else
        cm.Parameters.AddWithValue("@ContactMechanismType", System.DBNull.Value);
      if (_contactMechanismPurpose.Length > 0)
        cm.Parameters.AddWithValue("@ContactMechanismPurpose", _contactMechanismPurpose);
      else
        cm.Parameters.AddWithValue("@ContactMechanismPurpose", System.DBNull.Value);
      if (_webPage.Length > 0)
        cm.Parameters.AddWithValue("@Web_Page", _webPage);
      else
        cm.Parameters.AddWithValue("@Web_Page", System.DBNull.Value);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // Direction Output lets the procedure return the new id, which ExecuteInsert reads back
      // after the call.
      cm.Parameters.AddWithValue("@NewContact_Mechanism_ID", _contactMechanismId);
      cm.Parameters["@NewContact_Mechanism_ID"].Direction = System.Data.ParameterDirection.Output;
    }
    #endregion //Insert

    #region Update

    internal void Update(System.Data.SqlClient.SqlConnection cn)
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

    private void ExecuteUpdate(System.Data.SqlClient.SqlConnection cn)
    {
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);

      using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateWebAddress";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm)
    {
      // Update identifies the row by its database id and sends the same null-for-empty values as
      // the insert.
      cm.Parameters.AddWithValue("@Contact_Mechanism_ID", _contactMechanismId);
      cm.Parameters.AddWithValue("@Party_ID", _partyId);
      if (_contactMechanismType.Length > 0)
        cm.Parameters.AddWithValue("@ContactMechanismType", _contactMechanismType);
      else
        cm.Parameters.AddWithValue("@ContactMechanismType", System.DBNull.Value);
      if (_contactMechanismPurpose.Length > 0)
        cm.Parameters.AddWithValue("@ContactMechanismPurpose", _contactMechanismPurpose);
      else
        cm.Parameters.AddWithValue("@ContactMechanismPurpose", System.DBNull.Value);
      if (_webPage.Length > 0)
        cm.Parameters.AddWithValue("@Web_Page", _webPage);
      else
        cm.Parameters.AddWithValue("@Web_Page", System.DBNull.Value);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }

    private void UpdateChildren(System.Data.SqlClient.SqlConnection cn)
    {
    }
    #endregion //Update
    #region DeleteSelf

    /// <summary>
    /// Only objects that are dirty and already in the database are deleted; a new object has no
    /// row, so it is skipped. Afterwards MarkNew records it as not in the database, so it is
    /// treated as unsaved.
    /// </summary>
    internal void DeleteSelf(System.Data.SqlClient.SqlConnection cn)
    {

      if (!IsDirty)
        return;

      if (this.IsNew)
        return;

      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(System.Data.SqlClient.SqlConnection cn)
    {
      using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteContactMechanism";
        // Deletes by the database id read at fetch or returned on insert.
        cm.Parameters.AddWithValue("@Contact_Mechanism_ID", ContactMechanismId);
        cm.ExecuteNonQuery();
      }
    }
    #endregion //DeleteSelf
    #endregion //Data Access Methods
  }
}
