using System;
using Csla;
using Csla.Data;
using Csla.Validation;
#if !NETCORE && !NETSTANDARD2
using System.Data.SqlClient;
#endif

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class PrintableCheck : Csla.BusinessBase<PrintableCheck >
  {
    #region Variables

    Remittances _remits = Remittances.NewRemittances();
    private int _financialAccount = 0;
    private SmartDate _documentDate = new SmartDate(DateTime.Today);
    private string _payToName = string.Empty;
    private decimal _paymentAmount = 0;
    private string _memo = string.Empty;
    private int _documentID = 0;
    private int _paymentTypeId = 0;
    private int _paymentMethodTypeId = 0;
    private string _paymentReference = string.Empty;
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
    private string _paymentSubtype = string.Empty;
    private int _creditcardTypeId = 0;
    private bool _isReconciled = false;
    private SmartDate _postedDate = new SmartDate(false);
    private int _fromPartyID = 0;
    private int _toPartyID = 0;
    private string _address1 = string.Empty;
    private string _address2 = string.Empty;
    private string _city = string.Empty;
    private string _state = string.Empty;
    private string _postalCode = string.Empty;
    private string _country = string.Empty;
    private int _documentReferenceID = 0;
    private bool _isVoided = false;
    private string _locationName = string.Empty;
    private int _partyTypeId = 0;
    private string _firstName = "";
    private string _lastName = "";

    private byte[] _checkStamp;
    private bool _disregardLanguage = false;    // set to "true" to print check using fixed, non-translatable text and culture setting rules
    private bool _isSelected = false;
    private String _supplier_Reference_Id = string.Empty;
    #endregion

    #region Business Methods

    public Remittances Remits
    {
      get
      {
        CanReadProperty("Remits", true);
        return _remits;
      }
    }

    public bool IsSelected
    {
      get { return _isSelected; }
      set { _isSelected = value; }
    }

    public string CityStateZip
    {
      get { return _city + ", " + _state + "  " + _postalCode; }
    }

    public string Print_CityStateZip
    {
      get
      {
        if (string.IsNullOrEmpty(_address2))
          return string.Empty;
        else
          return CityStateZip;
      }
    }

    public string Print_Address2
    {
      get
      {
        if (string.IsNullOrEmpty(_address2))
          return CityStateZip;
        else
          return _address2;
      }
    }

    public string Print_NameAndDate
    {
      get
      {
        return PayToName + "   " +_supplier_Reference_Id+"   "+Address1 + ", " + Print_Address2 + " " + Print_CityStateZip +
          "        " + _postedDate.Text;
      }
    }

    public string Print_RemittanceTotal
    {
      get
      {
        decimal total = 0;
        foreach (Remittance rem in _remits)
          total += rem.NetAmount;
        return string.Format("{0:C}", total);
      }
    }

    public string Print_PaymentAmount
    {
      get { return string.Format("{0:C}", _paymentAmount); }
    }

    public string AmountInWords
    {
      get
      {
        NumberToWords aConverter = new NumberToWords();
        return aConverter.ConvertDollarsToWords(_paymentAmount, System.Threading.Thread.CurrentThread.CurrentUICulture, _disregardLanguage);
      }
    }

    public int FinancialAccount
    {
      get { CanReadProperty("FinancialAccount", true); return _financialAccount; }
      set
      {
        CanWriteProperty("FinancialAccount", true);
        if (!_financialAccount.Equals(value))
        {
          _financialAccount = value;
          PropertyHasChanged("FinancialAccount");
        }
      }
    }

    public DateTime DocumentDate
    {
      get { CanReadProperty("DocumentDate", true); return _documentDate.Date; }
    }

    public string DocumentDateString
    {
      get
      {
        CanReadProperty("DocumentDateString", true);
        return _documentDate.Text;
      }
      set
      {
        CanWriteProperty("DocumentDateString", true);
        if (value == null) value = string.Empty;
        if (!_documentDate.Equals(value))
        {
          _documentDate.Text = value;
          PropertyHasChanged("DocumentDateString");
        }
      }
    }

    public string PayToName
    {
      get { CanReadProperty("PayToName", true); return _payToName; }
      set
      {
        CanWriteProperty("PayToName", true);
        if (value == null) value = string.Empty;
        if (!_payToName.Equals(value))
        {
          _payToName = value;
          PropertyHasChanged("PayToName");
        }
      }
    }

    public decimal PaymentAmount
    {
      get { CanReadProperty("PaymentAmount", true); return _paymentAmount; }
      set
      {
        CanWriteProperty("PaymentAmount", true);
        if (!_paymentAmount.Equals(value))
        {
          _paymentAmount = value;
          PropertyHasChanged("PaymentAmount");
        }
      }
    }

    public string Memo
    {
      get { CanReadProperty("Memo", true); return _memo; }
      set
      {
        CanWriteProperty("Memo", true);
        if (value == null) value = string.Empty;
        if (!_memo.Equals(value))
        {
          _memo = value;
          PropertyHasChanged("Memo");
        }
      }
    }

    [System.ComponentModel.DataObjectField(true, false)]
    public int DocumentID
    {
      get { CanReadProperty("DocumentID", true); return _documentID; }
    }

    public int PaymentTypeId
    {
      get { CanReadProperty("PaymentTypeId", true); return _paymentTypeId; }
      set
      {
        CanWriteProperty("PaymentTypeId", true);
        if (!_paymentTypeId.Equals(value))
        {
          _paymentTypeId = value;
          PropertyHasChanged("PaymentTypeId");
        }
      }
    }


    public int PaymentMethodTypeId
    {
      get { CanReadProperty("PaymentMethodTypeId", true); return _paymentMethodTypeId; }
      set
      {
        CanWriteProperty("PaymentMethodTypeId", true);
        if (!_paymentMethodTypeId.Equals(value))
        {
          _paymentMethodTypeId = value;
          PropertyHasChanged("PaymentMethodTypeId");
        }
      }
    }

    public string PaymentReference
    {
      get { CanReadProperty("PaymentReference", true); return _paymentReference; }
      set
      {
        CanWriteProperty("PaymentReference", true);
        if (value == null) value = string.Empty;
        if (!_paymentReference.Equals(value))
        {
          _paymentReference = value;
          PropertyHasChanged("PaymentReference");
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

    public DateTime LastModifiedDate
    {
      get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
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

    public string PaymentSubtype
    {
      get { CanReadProperty("PaymentSubtype", true); return _paymentSubtype; }
      set
      {
        CanWriteProperty("PaymentSubtype", true);
        if (value == null) value = string.Empty;
        if (!_paymentSubtype.Equals(value))
        {
          _paymentSubtype = value;
          PropertyHasChanged("PaymentSubtype");
        }
      }
    }

    public int CreditcardTypeId
    {
      get { CanReadProperty("CreditcardTypeId", true); return _creditcardTypeId; }
      set
      {
        CanWriteProperty("CreditcardTypeId", true);
        if (!_creditcardTypeId.Equals(value))
        {
          _creditcardTypeId = value;
          PropertyHasChanged("CreditcardTypeId");
        }
      }
    }

    public bool IsReconciled
    {
      get { CanReadProperty("IsReconciled", true); return _isReconciled; }
      set
      {
        CanWriteProperty("IsReconciled", true);
        if (!_isReconciled.Equals(value))
        {
          _isReconciled = value;
          PropertyHasChanged("IsReconciled");
        }
      }
    }

    public DateTime PostedDate
    {
      get { CanReadProperty("PostedDate", true); return _postedDate.Date; }
    }

    public string PostedDateString
    {
      get
      {
        CanReadProperty("PostedDateString", true);
        return _postedDate.Text;
      }
      set
      {
        CanWriteProperty("PostedDateString", true);
        if (value == null) value = string.Empty;
        if (!_postedDate.Equals(value))
        {
          _postedDate.Text = value;
          PropertyHasChanged("PostedDateString");
        }
      }
    }

    public int FromPartyID
    {
      get { CanReadProperty("FromPartyID", true); return _fromPartyID; }
      set
      {
        CanWriteProperty("FromPartyID", true);
        if (!_fromPartyID.Equals(value))
        {
          _fromPartyID = value;
          PropertyHasChanged("FromPartyID");
        }
      }
    }

    public int ToPartyID
    {
      get { CanReadProperty("ToPartyID", true); return _toPartyID; }
      set
      {
        CanWriteProperty("ToPartyID", true);
        if (!_toPartyID.Equals(value))
        {
          _toPartyID = value;
          PropertyHasChanged("ToPartyID");
        }
      }
    }

    public string Address1
    {
      get { CanReadProperty("Address1", true); return _address1; }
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
      get { CanReadProperty("Address2", true); return _address2; }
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
      get { CanReadProperty("City", true); return _city; }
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
      get { CanReadProperty("State", true); return _state; }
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

    public string PostalCode
    {
      get { CanReadProperty("PostalCode", true); return _postalCode; }
      set
      {
        CanWriteProperty("PostalCode", true);
        if (value == null) value = string.Empty;
        if (!_postalCode.Equals(value))
        {
          _postalCode = value;
          PropertyHasChanged("PostalCode");
        }
      }
    }

    public string Country
    {
      get { CanReadProperty("Country", true); return _country; }
      set
      {
        CanWriteProperty("Country", true);
        if (value == null) value = string.Empty;
        if (!_country.Equals(value))
        {
          _country = value;
          PropertyHasChanged("Country");
        }
      }
    }

    public int DocumentReferenceID
    {
      get { CanReadProperty("DocumentReferenceID", true); return _documentReferenceID; }
      set
      {
        CanWriteProperty("DocumentReferenceID", true);
        if (!_documentReferenceID.Equals(value))
        {
          _documentReferenceID = value;
          PropertyHasChanged("DocumentReferenceID");
        }
      }
    }

    public bool IsVoided
    {
      get { CanReadProperty("IsVoided", true); return _isVoided; }
      set
      {
        CanWriteProperty("IsVoided", true);
        if (!_isVoided.Equals(value))
        {
          _isVoided = value;
          PropertyHasChanged("IsVoided");
        }
      }
    }

    public string LocationName
    {
      get { CanReadProperty("LocationName", true); return _locationName; }
      set
      {
        CanWriteProperty("LocationName", true);
        if (value == null) value = string.Empty;
        if (!_locationName.Equals(value))
        {
          _locationName = value;
          PropertyHasChanged("LocationName");
        }
      }
    }

    public string Supplier_Reference_Id 
    { 
      get { CanReadProperty("Supplier_Reference_Id", true);return _supplier_Reference_Id; }
      set
      {
        CanWriteProperty("Supplier_Reference_Id", true);
        if (value == null)value = string.Empty;
        if(!_supplier_Reference_Id .Equals(value))
        {
          _supplier_Reference_Id = value;
          PropertyHasChanged("Supplier_Reference_Id");
        }
      }
    }
    /// <summary>
    /// Returns the Id value based on the constructor's primary key field value
    /// </summary>
    /// <returns>_documentID</returns>
    protected override object GetIdValue()
    {
      return _documentID;
    }

    #endregion

    #region Validation Rules

    #region Validation Custom Methods
    /// <summary>
    /// Add custom rule logic to AddBusinessRules()
    /// </summary>
    private void AddCustomRules()
    {
    }
    #endregion

    #region Validation Common Methods
    private void AddCommonRules()
    {
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DocumentDateString");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "PayToName");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PayToName", 40));

      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Memo", 255));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentReference", 50));

      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");

      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentSubtype", 25));

      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Address1", 255));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Address2", 255));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("City", 60));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("State", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PostalCode", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Country", 50));

      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LocationName");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationName", 40));
    }

    #endregion

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    protected override void AddAuthorizationRules()
    {
    }
    #endregion

    #region Factory Methods

    internal static PrintableCheck NewPrintableCheck(int documentID)
    {
      return new PrintableCheck(documentID);
    }

    internal static PrintableCheck GetPrintableCheck(SafeDataReader dr)
    {
      return new PrintableCheck(dr);
    }

    private PrintableCheck(int documentID)
    {
      _documentID = documentID;
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private PrintableCheck(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      // child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _financialAccount = dr.GetInt32("FinancialAccount");
      _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
      _payToName = dr.GetString("PayToName");
      _paymentAmount = dr.GetDecimal("PaymentAmount");
      _memo = dr.GetString("Memo");
      _documentID = dr.GetInt32("DocumentID");
      _paymentTypeId = dr.GetInt32("Payment_Type_ID");
      _paymentMethodTypeId = dr.GetInt32("Payment_Method_Type_ID");
      _paymentReference = dr.GetString("PaymentReference");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      _paymentSubtype = dr.GetString("Payment_SubType");
      _creditcardTypeId = dr.GetInt32("CreditCard_Type_ID");
      _isReconciled = dr.GetBoolean("IsReconciled");
      _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
      _fromPartyID = dr.GetInt32("FromPartyID");
      _toPartyID = dr.GetInt32("ToPartyID");
      _address1 = dr.GetString("Address1");
      _address2 = dr.GetString("Address2");
      _city = dr.GetString("City");
      _state = dr.GetString("State");
      _postalCode = dr.GetString("Postal_Code");
      _country = dr.GetString("Country");
      _documentReferenceID = dr.GetInt32("DocumentReferenceID");
      _isVoided = dr.GetBoolean("IsVoided");
      _locationName = dr.GetString("Location_Name");
      _partyTypeId = dr.GetInt32("Party_Type_ID");
      _lastName = dr.GetString("Last_Name");
      _firstName = dr.GetString("First_Name");

      _checkStamp = (byte[])dr["CheckStamp"];
      try
      {
        _supplier_Reference_Id = dr.GetString("Supplier_Reference_Id");
      }
      catch { }
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void LoadChild(SafeDataReader dr)
    {
      _remits.Add(Remittance.GetRemittance(dr));
    }
    #endregion

    #region Data Access Common Methods

    #region Data Access - Insert

    /// <summary>
    /// Insert method called by the Save() method, which is called by DataPortal_Insert()
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    internal void Insert(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      ExecuteInsert(cn);
      // flag all object as old (not new) to set BOTH update/insert = false
      //...this forces Update() to perform an UPDATE on the next save    
      MarkOld();
      // update child objects
      UpdateChildren(cn);
    }

    /// <summary>
    /// Call the stored procedure and update the object's properties based on insert method, if any, of the calling public method
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    private void ExecuteInsert(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddPrintableCheck";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Add input parameters to insert method, if any, of the calling public method
    /// </summary>
    /// <param name="cm">SqlCommand object</param>
    private void AddInsertParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@FinancialAccount", _financialAccount);
      cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
      cm.Parameters.AddWithValue("@PayToName", _payToName);
      cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);

      if (_memo.Length > 0)
        cm.Parameters.AddWithValue("@Memo", _memo);
      else
        cm.Parameters.AddWithValue("@Memo", DBNull.Value);

      cm.Parameters.AddWithValue("@DocumentID", _documentID);
      cm.Parameters.AddWithValue("@Payment_Type_ID", _paymentTypeId);
      cm.Parameters.AddWithValue("@Payment_Method_Type_ID", _paymentMethodTypeId);

      if (_paymentReference.Length > 0)
        cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
      else
        cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);

      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

      if (_paymentSubtype.Length > 0)
        cm.Parameters.AddWithValue("@Payment_SubType", _paymentSubtype);
      else
        cm.Parameters.AddWithValue("@Payment_SubType", DBNull.Value);

      if (_creditcardTypeId != 0)
        cm.Parameters.AddWithValue("@CreditCard_Type_ID", _creditcardTypeId);
      else
        cm.Parameters.AddWithValue("@CreditCard_Type_ID", DBNull.Value);

      if (_isReconciled)
        cm.Parameters.AddWithValue("@IsReconciled", _isReconciled);
      else
        cm.Parameters.AddWithValue("@IsReconciled", DBNull.Value);

      cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
      cm.Parameters.AddWithValue("@FromPartyID", _fromPartyID);
      cm.Parameters.AddWithValue("@ToPartyID", _toPartyID);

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

      if (_postalCode.Length > 0)
        cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
      else
        cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value);

      if (_country.Length > 0)
        cm.Parameters.AddWithValue("@Country", _country);
      else
        cm.Parameters.AddWithValue("@Country", DBNull.Value);

      cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
      cm.Parameters.AddWithValue("@IsVoided", _isVoided);
      cm.Parameters.AddWithValue("@Location_Name", _locationName);
    }

    #endregion

    #region Data Access - Update
    /// <summary>
    /// Update method called by the Save() method, which is called by DataPortal_Update()
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    internal void Update(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      // if entire object is dirty, perform update operation
      if (base.IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }
      // update child objects
      UpdateChildren(cn);
    }

    /// <summary>
    /// Call the stored procedure and update the object's properties based on update method(s), if any, of the calling public method
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    private void ExecuteUpdate(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;

        cm.CommandText = "UpdatePrintableCheck";

        //Select the parameter from the calling function
        AddUpdateParameters(cm);

        cm.ExecuteNonQuery();

        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
      }
    }


    /// <summary>
    /// Add input parameters to update method(s), if any, of the calling public method
    /// </summary>
    /// <param name="cm">SqlCommand object</param>
    private void AddUpdateParameters(SqlCommand cm)
    {
      //token last modified by and last modified date - don't pass by reference
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);

      cm.Parameters.AddWithValue("@DocumentID", _documentID);
      cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);

      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

      cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
      cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
      cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
      cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
      cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
    }

    #endregion

    #region Data Access - Update the Child Collection(s)

    /// <summary>
    /// Call the update method(s) of the child collection(s) when the parent object exists
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    private void UpdateChildren(SqlConnection cn)
    {
    }

    #endregion

    #region Data Access - Delete

    /// <summary>
    /// Call the undelete method from business layer to remove the data from the datatable
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're not dirty then don't update the database
      if (!IsDirty)
        return;
      // if we're new then don't update the database
      if (this.IsNew)
        return;
      ExecuteDelete(cn);
      MarkNew();
    }

    /// <summary>
    /// Call the stored procedure and update the object's properties based on deletion of data in the datatable, if any
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    private void ExecuteDelete(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeletePrintableCheck";
        cm.Parameters.AddWithValue("@DocumentID", _documentID);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

    #endregion

  }
}
