/*
 * Holds one read-only row of the payment list. It is built only by GetPaymentListItem from a
 * SafeDataReader already positioned on a row, and FetchObject copies the columns into fields once.
 * After that the properties only read those fields. Some properties turn stored values into
 * display text, such as the voided and reconciled flags as "True" or "False" and the account
 * number followed by its description.
 */
using System;
using System.Text;

using System.Data.SqlClient;
using System.Data;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class PaymentListItem : ReadOnlyBase<PaymentListItem>
  {
    #region Business Properties and Methods

    // declare members
    private int _documentID = 0;
    /// <summary>
    /// Defaults to today, but FetchObject always replaces it from the row.
    /// </summary>
    private SmartDate _documentDate = new SmartDate(DateTime.Today);
    private string _paymentReference = string.Empty;
    private decimal _paymentAmount = 0m;

    private string _memo = string.Empty;
    private bool _isVoided = false;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
    private string _paymentType = string.Empty;

    private string _locationName = string.Empty;
    private string _payToName = string.Empty;
    private int _cardName = 0;
    private int _financialAccount = 0;
    private string _lastModifiedBy = string.Empty;
    private int _locationId = 0;
    private string _completeAccountNumber = string.Empty;
    private string _accountDescription = string.Empty;
    private int _documentReferenceID = 0;
    private int _partyTypeId = 0;
    private string _firstName = "";
    private string _lastName = "";
    private string _is1099String ="";
    private string _federalTaxId = "";

    private string _address1 = "";
    private string _address2 = "";
    private string _city = "";
    private string _state = "";
    private string _postalCode = "";

    private string _businessPhoneNumber = String.Empty;
    private string _homePhoneNumber = String.Empty;
    private string _otherPhoneNumber = String.Empty;
    private string _mobilePhoneNumber = String.Empty;
    private string _assistantPhoneNumber = String.Empty;
    // PF6626 - retain Void information
    private string _voidReason = string.Empty;
    private string _voidMemo = string.Empty;
    /// <summary>
    /// Nonzero means the payment is reconciled; IsReconciled reports that as text, while ReconID
    /// exposes the raw value.
    /// </summary>
    private int _reconID = 0;

    // PF6626 - retain Void information
    public string VoidReason
    {
        get { return this._voidReason; }
    }

    public string VoidMemo
    {
        get { return this._voidMemo; }
    }

    [System.ComponentModel.DataObjectField(true, false)]
    public int DocumentID
    {
      get
      {
        CanReadProperty("DocumentID", true);
        return _documentID;
      }
    }


    public int DocumentReferenceID
    {
      get
      {
        CanReadProperty("DocumentReferenceID", true);
        return _documentReferenceID;
      }
    }   


    public int ReconID
    {
      get
      {
        return this._reconID;
      }
    }   


    public string AccountDisplayName
    {
      get
      {
        // Number first, then description in parentheses: number 1000 with description Cash gives
        // "1000 (Cash)", and two empty fields still give " ()".
        return string.Format("{0} ({1})",this._completeAccountNumber,this._accountDescription);
      }
    }

    public DateTime DocumentDate
    {
      get
      {
        CanReadProperty("DocumentDate", true);
        // The minimum date when the column was null, because FetchObject reads the column with
        // EmptyIsMin.
        return _documentDate.Date;
      }
    }

    public string DocumentDateString
    {
      get
      {
        CanReadProperty("DocumentDateString", true);
        // SmartDate's text form, which is an empty string when the column was null.
        return _documentDate.Text;
      }
    }

    public string PaymentReference
    {
      get
      {
        CanReadProperty("PaymentReference", true);

        return _paymentReference;
      }
    }

    public decimal PaymentAmount
    {
      get
      {
        CanReadProperty("PaymentAmount", true);
        return _paymentAmount;
      }
    }

    public string Memo
    {
      get
      {
        CanReadProperty("Memo", true);
        return _memo;
      }
    }

    public string IsVoided
    {
      get
      {
        CanReadProperty("IsVoided", true);
        // Given as text rather than a bool, so bound displays show "True" or "False".
        if(this._isVoided)
          return "True";
        else
          return "False";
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
    }

    public string PaymentType
    {
      get
      {
        CanReadProperty("PaymentType", true);
        return _paymentType;
      }
    }

    public string IsReconciled
    {
      get
      {
        // Derived rather than stored: a ReconID of 0 gives "False" and any other value, such as
        // 57, gives "True".
        if (_reconID != 0)
          return "True";
        else
          return "False";
      }
    }

    public string LocationName
    {
      get
      {
        CanReadProperty("LocationName", true);
        return _locationName;
      }
    }

    public string PayToName
    {
      get
      {
        CanReadProperty("PayToName", true);
        return _payToName;
      }
    }

    public int CardName
    {
      get
      {
        CanReadProperty("CardName", true);
        return _cardName;
      }
    }

    public int FinancialAccount
    {
      get
      {
        CanReadProperty("FinancialAccount", true);
        return _financialAccount;
      }
    }

    public string LastModifiedBy
    {
      get
      {
        CanReadProperty("LastModifiedBy", true);
        return _lastModifiedBy;
      }
    }

    public int LocationId
    {
      get
      {
        CanReadProperty("LocationId", true);
        return _locationId;
      }
    }

    public string Is1099String
    {
      get
      {
        CanReadProperty("Is1099String", true);
        return _is1099String;
      }
    }

    public string FederalTaxID
    {
      get
      {
        return this._federalTaxId;
      }
    }

    public string Address1
    {
      get
      {
        return this._address1;
      }
    }
    public string Address2
    {
      get
      {
        return this._address2;
      }
    }
    public string City
    {
      get
      {
        return this._city;
      }
    }
    public string State
    {
      get
      {
        return this._state;
      }
    }

    public string PostalCode
    {
      get
      {
        return this._postalCode;
      }
    }

    public string BusinessPhoneNumber
    {
      get
      {
        return this._businessPhoneNumber;
      }
    }

    public string HomePhoneNumber
    {
      get
      {
        return this._homePhoneNumber;
      }
    }

    public string OtherPhoneNumber
    {
      get
      {
        return this._otherPhoneNumber;
      }
    }

    public string MobilePhoneNumber
    {
      get
      {
        return this._mobilePhoneNumber;
      }
    }

    public string AssistantPhoneNumber
    {
      get
      {
        return this._assistantPhoneNumber;
      }
    }


    protected override object GetIdValue()
    {
      return _documentID;
    }

    #endregion

    #region Authorization Rules
    protected override void AddAuthorizationRules()
    {
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Internal, so only code in this assembly, such as PaymentList, creates items; the reader must
    /// already be on a row.
    /// </summary>
    internal static PaymentListItem GetPaymentListItem(SafeDataReader dr)
    {
      return new PaymentListItem(dr);
    }

    private PaymentListItem(SafeDataReader dr)
    {
      Fetch(dr);
    }


    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      // Fetch its own data
      FetchObject(dr);
      FetchChildren(dr);
    }

    /// <summary>
    /// Reads columns by name from the current row; SafeDataReader turns database nulls into empty
    /// strings and zeros, so null values become defaults rather than exceptions.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
      // fetch data for this object
      _documentID = dr.GetInt32("DocumentID");
      // Reuses the default's EmptyIsMin setting, so a null column yields an empty SmartDate whose
      // Date is the minimum date and whose Text is empty.
      _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
      _paymentReference = dr.GetString("PaymentReference");
      _paymentAmount = dr.GetDecimal("PaymentAmount");

      _memo = dr.GetString("Memo");
      _isVoided = dr.GetBoolean("IsVoided");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      _paymentType = dr.GetString("PaymentType");
      // Read here because IsReconciled and ReconID depend on it.
      _reconID = dr.GetInt32("ReconID");

      _locationName = dr.GetString("Location_Name");
      _payToName = dr.GetString("PayToName");
      _cardName = dr.GetInt32("CardName");
      _financialAccount = dr.GetInt32("FinancialAccount");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _locationId = dr.GetInt32("Location_ID");

      _completeAccountNumber = dr.GetString("Complete_Account_Number");
      _accountDescription = dr.GetString("Account_Description");

      _documentReferenceID = dr.GetInt32("DocumentReferenceID");
      _partyTypeId = dr.GetInt32("Party_Type_ID");
      _lastName = dr.GetString("Last_Name");
      _firstName = dr.GetString("First_Name");
      _is1099String = dr.GetString("Is1099String");
      _federalTaxId = dr.GetString("Federal_Tax_ID");

      _address1 = dr.GetString("Address1");
      _address2 = dr.GetString("Address2");
      _city = dr.GetString("City");
      _state = dr.GetString("State");
      _postalCode = dr.GetString("Postal_Code");

      // The phone columns are optional: if one is missing from the result set, the exception is
      // swallowed, the phones read before it keep their values and the rest stay empty.
      try
      {
        this._businessPhoneNumber = dr.GetString("BusinessPhoneNumber");
        this._homePhoneNumber = dr.GetString("HomePhoneNumber");
        this._otherPhoneNumber = dr.GetString("OtherPhoneNumber");
        this._mobilePhoneNumber = dr.GetString("MobilePhoneNumber");
        this._assistantPhoneNumber = dr.GetString("AssistantPhoneNumber");
      }
      catch
      { }
      // PF6626 Retain Void info
      try
      {
          // Same pattern for the void columns: if VoidReason is absent both stay empty, and if
          // only VoidMemo is absent the reason is still kept.
          _voidReason = dr.GetString("VoidReason");
          _voidMemo = dr.GetString("VoidMemo");
      }
      catch 
      {
      }

    }

    private void FetchChildren(SafeDataReader dr)
    {
    }


    #endregion

  }
}
