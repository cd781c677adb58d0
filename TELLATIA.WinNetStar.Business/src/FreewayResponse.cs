/*
 * Maps one response record, identified by a request ID string, onto a CSLA editable root object.
 * Its scalar values come from one database row, and its eight child collections come from the
 * further result sets of the same stored procedure call. The static factories create a new
 * instance locally, fetch one by request ID, or delete one, each routed through CSLA's DataPortal
 * to the matching private DataPortal_ method. Setters turn null strings into empty strings, skip
 * unchanged values and call PropertyHasChanged, so dirty tracking and the max-length rules in
 * AddCommonRules stay current. On save, empty strings and zero numbers go to the database as NULL,
 * and SafeDataReader turns NULLs back into empty strings and zeros on fetch. The parent row, when
 * it is written, goes before the children, which reuse the same open connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Marked serializable because CSLA's DataPortal may move the whole object graph, children
  /// included, across a process or machine boundary between client and data access code.
  /// </summary>
  [Serializable()]
  public class FreewayResponse : BusinessBase<FreewayResponse>
  {
    /// <summary>
    /// Starts as Guid.Empty. Insert and update always send it as a parameter, with no NULL
    /// substitution, so an instance whose TransactionID was never set stores the all-zero Guid.
    /// </summary>
    private System.Guid _transactionID = System.Guid.Empty;
    /// <summary>
    /// Every string field starts as string.Empty and is kept non-null by the setters and by
    /// SafeDataReader on fetch. The Length checks in the parameter builders rely on this, because a
    /// null field there would throw a NullReferenceException.
    /// </summary>
    private string _ccARaccountBalance = string.Empty;
    private string _ccARauthorizationCode = string.Empty;
    private string _ccARauthorizedDateTime = string.Empty;
    private string _ccARavsCode = string.Empty;
    private string _ccARavsCodeRaw = string.Empty;
    private string _ccARcavvResponseCode = string.Empty;
    private string _ccARcavvResponseCodeRaw = string.Empty;
    private string _ccARcvCode = string.Empty;
    private string _ccARcvCodeRaw = string.Empty;
    private string _ccARauthRequestId = string.Empty;
    private string _ccARenhancedDataEnabled = string.Empty;
    private string _ccARpartialAmount = string.Empty;
    private string _ccARamount = string.Empty;
    private string _ccARprocessorResponseCode = string.Empty;
    private string _ccARprocessorResponseMessage = string.Empty;
    private string _ccARprocessorTransactionId = string.Empty;
    /// <summary>
    /// Integer reason codes default to 0. The parameter builders send 0 as NULL, and a fetched NULL
    /// comes back as 0, so 0 and NULL can't be told apart after a round trip.
    /// </summary>
    private int _ccARreasonCode = 0;
    private string _ccARreconciliationId = string.Empty;
    private string _ccARrequestDateTime = string.Empty;
    private string _ccARforwardCode = string.Empty;
    private string _ccARsettlementDate = string.Empty;
    /// <summary>
    /// The ccCapR group repeats much of the ccAR group's shape with its own fields and its own
    /// max-length limits, which differ in places: CcCapRpartialAmount allows 50 characters where
    /// CcARpartialAmount allows 30.
    /// </summary>
    private string _ccCapRpurchasingLevel3Enabled = string.Empty;
    private string _ccCapRenhancedDataEnabled = string.Empty;
    private string _ccCapRpartialAmount = string.Empty;
    private string _ccCapRamount = string.Empty;
    private string _ccCapRprocessorResponseCode = string.Empty;
    private string _ccCapRprocessorResponseMessage = string.Empty;
    private string _ccCapRprocessorTransactionId = string.Empty;
    private int _ccCapRreasonCode = 0;
    private string _ccCapRreconciliationId = string.Empty;
    private string _ccCapRrequestDateTime = string.Empty;
    private string _ccCapRforwardCode = string.Empty;
    private string _ccCapRsettlementDate = string.Empty;
    /// <summary>
    /// The ccCR group has the same shape as ccCapR, but its two Enabled fields are limited to one
    /// character each instead of 50.
    /// </summary>
    private string _ccCRpurchasingLevel3Enabled = string.Empty;
    private string _ccCRenhancedDataEnabled = string.Empty;
    private string _ccCRpartialAmount = string.Empty;
    private string _ccCRamount = string.Empty;
    private string _ccCRprocessorResponseCode = string.Empty;
    private string _ccCRprocessorResponseMessage = string.Empty;
    private string _ccCRprocessorTransactionId = string.Empty;
    private int _ccCRreasonCode = 0;
    private string _ccCRreconciliationId = string.Empty;
    private string _ccCRrequestDateTime = string.Empty;
    private string _ccCRforwardCode = string.Empty;
    private string _ccCRsettlementDate = string.Empty;
    /// <summary>
    /// Limited to 30 characters by AddCommonRules; an empty value is stored as NULL.
    /// </summary>
    private string _decision = string.Empty;
    private string _merchantReferenceCode = string.Empty;
    /// <summary>
    /// The pR group: the reason code is an int, with 0 written as NULL; PRmixedPromosAllowed is
    /// capped at one character.
    /// </summary>
    private int _pRreasonCode = 0;
    private string _pRmixedPromosAllowed = string.Empty;
    private string _pRrequestDateTime = string.Empty;
    private int _reasonCode = 0;
    /// <summary>
    /// The object's identity. It is set only by DataPortal_Create from the criteria or by
    /// FetchObject from the row, has no public setter, and is returned by GetIdValue.
    /// </summary>
    private string _requestID = string.Empty;
    private string _requestToken = string.Empty;
    private string _splitDataAvailable = string.Empty;
    /// <summary>
    /// The vR group: like ccAR but without the AVS and CV fields; VRamount allows 50 characters and
    /// VRpartialAmount 30.
    /// </summary>
    private string _vRenhancedDataEnabled = string.Empty;
    private string _vRpartialAmount = string.Empty;
    private string _vRamount = string.Empty;
    private string _vRprocessorResponseCode = string.Empty;
    private string _vRprocessorResponseMessage = string.Empty;
    private string _vRprocessorTransactionId = string.Empty;
    private int _vRreasonCode = 0;
    private string _vRreconciliationId = string.Empty;
    private string _vRrequestDateTime = string.Empty;
    private string _vRforwardCode = string.Empty;
    private string _vRsettlementDate = string.Empty;
    /// <summary>
    /// Decimal values default to 0 and, like the int reason codes, are written as NULL when exactly
    /// zero, so a genuine zero balance is stored as NULL and fetched back as 0.
    /// </summary>
    private decimal _accountBalance = 0;
    private decimal _lastPaymentAmount = 0;
    private string _lastPaymentDate = string.Empty;
    private decimal _availableCredit = 0;
    private decimal _minimumPaymentDue = 0;
    private string _paymentDueDate = string.Empty;
    private string _customerNumber = string.Empty;
    private string _customerServicePhone = string.Empty;
    private string _customerServiceExt = string.Empty;
    private string _processorResponseCode = string.Empty;
    private string _processorResponseMessage = string.Empty;
    /// <summary>
    /// Unlike the other reason codes this one is a string, so 0 has no special meaning; only the
    /// empty string becomes NULL on save, and a value of "0" is stored as "0".
    /// </summary>
    private string _inqRepreasonCode = string.Empty;
    private string _requestDateTime = string.Empty;
    private string _promoRepReasonCode = string.Empty;
    /// <summary>
    /// Each child collection starts as a new empty instance so that IsValid, IsDirty and
    /// UpdateChildren never see null on a freshly created object. FetchChildren replaces all eight
    /// with loaded collections.
    /// </summary>
    private FreewayRespSplits _splits = FreewayRespSplits.NewFreewayRespSplits();
    private FreewayRespItems _items = FreewayRespItems.NewFreewayRespItems();
    private FreewayRespItemPromos _itemPromos = FreewayRespItemPromos.NewFreewayRespItemPromos();
    private FreewayRespInvoices _invoices = FreewayRespInvoices.NewFreewayRespInvoices();
    private FreewayRespPromos _promos = FreewayRespPromos.NewFreewayRespPromos();
    private FreewayRespMissingFields _missingFields = FreewayRespMissingFields.NewFreewayRespMissingFields();
    private FreewayRespInvalidFields _invalidFields = FreewayRespInvalidFields.NewFreewayRespInvalidFields();
    private FreewayRespMessages _messages = FreewayRespMessages.NewFreewayRespMessages();
    /// <summary>
    /// Token and the four fields after it are plain in-memory values. FetchObject doesn't load
    /// them, the insert and update parameter builders don't send them, and AddCommonRules has no
    /// rules for them.
    /// </summary>
    private string _token = string.Empty;
    /// <summary>
    /// Backs CardExpirationYear. The field name is spelled differently from the property, so search
    /// for _cardExpiratonYear when tracing its use.
    /// </summary>
    private int _cardExpiratonYear = 0;
    private int _cardExpirationMonth = 0;
    private string _accountNumberMasked = string.Empty;
    private string _cardIssuerName = string.Empty;
    #region Properties

    /// <summary>
    /// Unlike the properties below, this one skips CanReadProperty and CanWriteProperty, so no
    /// authorization check applies to it. It still marks the object dirty through
    /// PropertyHasChanged.
    /// </summary>
    public string Token
    {
      get { return _token; }
      set
      {
        // Turning null into empty here keeps the field non-null, which the Equals call on the next
        // line needs.
        if (value == null) value = string.Empty;
        // string.Equals is an ordinal, case-sensitive comparison: changing "abc" to "ABC" counts
        // as a change and marks the object dirty, while assigning "abc" again does nothing.
        if (!_token.Equals(value))
        {
          _token = value;
          // PropertyHasChanged marks the object dirty and rechecks rules for this property name;
          // no rules are registered for Token, so only dirty tracking and change notification
          // result.
          PropertyHasChanged("Token");
        }
      }
    }
    /// <summary>
    /// An int with no range rule, so values such as 0 or 13 for the month property below are
    /// accepted as set.
    /// </summary>
    public int CardExpirationYear
    {
      get { return _cardExpiratonYear; }
      set
      {
        if (!_cardExpiratonYear.Equals(value))
        {
          _cardExpiratonYear = value;
          PropertyHasChanged("CardExpirationYear");
        }
      }
    }
    public int CardExpirationMonth
    {
      get { return _cardExpirationMonth; }
      set
      {
        if (!_cardExpirationMonth.Equals(value))
        {
          _cardExpirationMonth = value;
          PropertyHasChanged("CardExpirationMonth");
        }
      }
    }
    /// <summary>
    /// Another in-memory-only value. It has no max-length rule and no authorization check, and it
    /// is not sent to the database.
    /// </summary>
    public string AccountNumberMasked
    {
      get { return _accountNumberMasked; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_accountNumberMasked.Equals(value))
        {
          _accountNumberMasked = value;
          PropertyHasChanged("AccountNumberMasked");
        }
      }
    }
    /// <summary>
    /// Same pattern as AccountNumberMasked: the value is kept only on the instance, and null is
    /// stored as empty.
    /// </summary>
    public string CardIssuerName
    {
      get { return _cardIssuerName; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_cardIssuerName.Equals(value))
        {
          _cardIssuerName = value;
          PropertyHasChanged("CardIssuerName");
        }
      }
    }

    /// <summary>
    /// Guid is a value type, so no null normalization is needed. Equals compares the 128-bit value,
    /// and only a different Guid marks the object dirty.
    /// </summary>
    public System.Guid TransactionID
    {
      // With the second argument true, CanReadProperty throws a SecurityException when reading is
      // denied instead of returning false. AddAuthorizationRules registers nothing, so CSLA's
      // default for properties without rules decides.
      get { CanReadProperty("TransactionID", true); return _transactionID; }
      set
      {
        // This check runs before the equality test, so a denied write throws even when the new
        // value equals the current one.
        CanWriteProperty("TransactionID", true);
        if (!_transactionID.Equals(value))
        {
          _transactionID = value;
          PropertyHasChanged("TransactionID");
        }
      }
    }
    /// <summary>
    /// Holds an amount as text, capped at 30 characters by AddCommonRules; it is distinct from the
    /// decimal AccountBalance property further down.
    /// </summary>
    public string CcARaccountBalance
    {
      get { CanReadProperty("CcARaccountBalance", true); return _ccARaccountBalance; }
      set
      {
        CanWriteProperty("CcARaccountBalance", true);
        // This turns null into empty before the equality check. Setting null on a property already
        // holding "" is therefore a no-op, and setting null on "x" stores "" and marks the object
        // dirty.
        if (value == null) value = string.Empty;
        if (!_ccARaccountBalance.Equals(value))
        {
          _ccARaccountBalance = value;
          // PropertyHasChanged reruns the StringMaxLength rule for this name, so a 31-character
          // value is flagged as broken at once and IsValid turns false until the value is
          // shortened.
          PropertyHasChanged("CcARaccountBalance");
        }
      }
    }
    public string CcARauthorizationCode
    {
      get { CanReadProperty("CcARauthorizationCode", true); return _ccARauthorizationCode; }
      set
      {
        CanWriteProperty("CcARauthorizationCode", true);
        if (value == null) value = string.Empty;
        if (!_ccARauthorizationCode.Equals(value))
        {
          _ccARauthorizationCode = value;
          PropertyHasChanged("CcARauthorizationCode");
        }
      }
    }
    public string CcARauthorizedDateTime
    {
      get { CanReadProperty("CcARauthorizedDateTime", true); return _ccARauthorizedDateTime; }
      set
      {
        CanWriteProperty("CcARauthorizedDateTime", true);
        if (value == null) value = string.Empty;
        if (!_ccARauthorizedDateTime.Equals(value))
        {
          _ccARauthorizedDateTime = value;
          PropertyHasChanged("CcARauthorizedDateTime");
        }
      }
    }
    /// <summary>
    /// Limited to one character: "Y" passes, while "YY" breaks the rule as soon as this setter
    /// runs.
    /// </summary>
    public string CcARavsCode
    {
      get { CanReadProperty("CcARavsCode", true); return _ccARavsCode; }
      set
      {
        CanWriteProperty("CcARavsCode", true);
        if (value == null) value = string.Empty;
        if (!_ccARavsCode.Equals(value))
        {
          _ccARavsCode = value;
          PropertyHasChanged("CcARavsCode");
        }
      }
    }
    /// <summary>
    /// The Raw variant allows up to 10 characters, against one for CcARavsCode, so both forms can
    /// be kept side by side.
    /// </summary>
    public string CcARavsCodeRaw
    {
      get { CanReadProperty("CcARavsCodeRaw", true); return _ccARavsCodeRaw; }
      set
      {
        CanWriteProperty("CcARavsCodeRaw", true);
        if (value == null) value = string.Empty;
        if (!_ccARavsCodeRaw.Equals(value))
        {
          _ccARavsCodeRaw = value;
          PropertyHasChanged("CcARavsCodeRaw");
        }
      }
    }
    /// <summary>
    /// Same one-character limit as CcARavsCode; the Raw companion below allows 10.
    /// </summary>
    public string CcARcavvResponseCode
    {
      get { CanReadProperty("CcARcavvResponseCode", true); return _ccARcavvResponseCode; }
      set
      {
        CanWriteProperty("CcARcavvResponseCode", true);
        if (value == null) value = string.Empty;
        if (!_ccARcavvResponseCode.Equals(value))
        {
          _ccARcavvResponseCode = value;
          PropertyHasChanged("CcARcavvResponseCode");
        }
      }
    }
    public string CcARcavvResponseCodeRaw
    {
      get { CanReadProperty("CcARcavvResponseCodeRaw", true); return _ccARcavvResponseCodeRaw; }
      set
      {
        CanWriteProperty("CcARcavvResponseCodeRaw", true);
        if (value == null) value = string.Empty;
        if (!_ccARcavvResponseCodeRaw.Equals(value))
        {
          _ccARcavvResponseCodeRaw = value;
          PropertyHasChanged("CcARcavvResponseCodeRaw");
        }
      }
    }
    /// <summary>
    /// One-character limit again, paired with CcARcvCodeRaw at 10 characters.
    /// </summary>
    public string CcARcvCode
    {
      get { CanReadProperty("CcARcvCode", true); return _ccARcvCode; }
      set
      {
        CanWriteProperty("CcARcvCode", true);
        if (value == null) value = string.Empty;
        if (!_ccARcvCode.Equals(value))
        {
          _ccARcvCode = value;
          PropertyHasChanged("CcARcvCode");
        }
      }
    }
    public string CcARcvCodeRaw
    {
      get { CanReadProperty("CcARcvCodeRaw", true); return _ccARcvCodeRaw; }
      set
      {
        CanWriteProperty("CcARcvCodeRaw", true);
        if (value == null) value = string.Empty;
        if (!_ccARcvCodeRaw.Equals(value))
        {
          _ccARcvCodeRaw = value;
          PropertyHasChanged("CcARcvCodeRaw");
        }
      }
    }
    /// <summary>
    /// Allows up to 255 characters, the same bound as RequestID and RequestToken.
    /// </summary>
    public string CcARauthRequestId
    {
      get { CanReadProperty("CcARauthRequestId", true); return _ccARauthRequestId; }
      set
      {
        CanWriteProperty("CcARauthRequestId", true);
        if (value == null) value = string.Empty;
        if (!_ccARauthRequestId.Equals(value))
        {
          _ccARauthRequestId = value;
          PropertyHasChanged("CcARauthRequestId");
        }
      }
    }
    public string CcARenhancedDataEnabled
    {
      get { CanReadProperty("CcARenhancedDataEnabled", true); return _ccARenhancedDataEnabled; }
      set
      {
        CanWriteProperty("CcARenhancedDataEnabled", true);
        if (value == null) value = string.Empty;
        if (!_ccARenhancedDataEnabled.Equals(value))
        {
          _ccARenhancedDataEnabled = value;
          PropertyHasChanged("CcARenhancedDataEnabled");
        }
      }
    }
    /// <summary>
    /// Amounts in this group are strings, so no numeric parsing or range check happens here. An
    /// empty amount is stored as NULL, and any non-empty text up to 30 characters is stored as is.
    /// </summary>
    public string CcARpartialAmount
    {
      get { CanReadProperty("CcARpartialAmount", true); return _ccARpartialAmount; }
      set
      {
        CanWriteProperty("CcARpartialAmount", true);
        if (value == null) value = string.Empty;
        if (!_ccARpartialAmount.Equals(value))
        {
          _ccARpartialAmount = value;
          PropertyHasChanged("CcARpartialAmount");
        }
      }
    }
    public string CcARamount
    {
      get { CanReadProperty("CcARamount", true); return _ccARamount; }
      set
      {
        CanWriteProperty("CcARamount", true);
        if (value == null) value = string.Empty;
        if (!_ccARamount.Equals(value))
        {
          _ccARamount = value;
          PropertyHasChanged("CcARamount");
        }
      }
    }
    /// <summary>
    /// Processor response codes are capped at 10 characters and their messages at 256, in every
    /// group that has them.
    /// </summary>
    public string CcARprocessorResponseCode
    {
      get { CanReadProperty("CcARprocessorResponseCode", true); return _ccARprocessorResponseCode; }
      set
      {
        CanWriteProperty("CcARprocessorResponseCode", true);
        if (value == null) value = string.Empty;
        if (!_ccARprocessorResponseCode.Equals(value))
        {
          _ccARprocessorResponseCode = value;
          PropertyHasChanged("CcARprocessorResponseCode");
        }
      }
    }
    public string CcARprocessorResponseMessage
    {
      get { CanReadProperty("CcARprocessorResponseMessage", true); return _ccARprocessorResponseMessage; }
      set
      {
        CanWriteProperty("CcARprocessorResponseMessage", true);
        if (value == null) value = string.Empty;
        if (!_ccARprocessorResponseMessage.Equals(value))
        {
          _ccARprocessorResponseMessage = value;
          PropertyHasChanged("CcARprocessorResponseMessage");
        }
      }
    }
    /// <summary>
    /// Transaction and reconciliation ids in every group are limited to 32 characters.
    /// </summary>
    public string CcARprocessorTransactionId
    {
      get { CanReadProperty("CcARprocessorTransactionId", true); return _ccARprocessorTransactionId; }
      set
      {
        CanWriteProperty("CcARprocessorTransactionId", true);
        if (value == null) value = string.Empty;
        if (!_ccARprocessorTransactionId.Equals(value))
        {
          _ccARprocessorTransactionId = value;
          PropertyHasChanged("CcARprocessorTransactionId");
        }
      }
    }
    /// <summary>
    /// An int with no validation rule; see the field comment for how 0 maps to NULL on save.
    /// </summary>
    public int CcARreasonCode
    {
      get { CanReadProperty("CcARreasonCode", true); return _ccARreasonCode; }
      set
      {
        CanWriteProperty("CcARreasonCode", true);
        // int.Equals compares values directly, so assigning the same number never marks the object
        // dirty.
        if (!_ccARreasonCode.Equals(value))
        {
          _ccARreasonCode = value;
          PropertyHasChanged("CcARreasonCode");
        }
      }
    }
    public string CcARreconciliationId
    {
      get { CanReadProperty("CcARreconciliationId", true); return _ccARreconciliationId; }
      set
      {
        CanWriteProperty("CcARreconciliationId", true);
        if (value == null) value = string.Empty;
        if (!_ccARreconciliationId.Equals(value))
        {
          _ccARreconciliationId = value;
          PropertyHasChanged("CcARreconciliationId");
        }
      }
    }
    /// <summary>
    /// The request and settlement date-time values are plain strings limited to 50 characters;
    /// nothing parses them as dates.
    /// </summary>
    public string CcARrequestDateTime
    {
      get { CanReadProperty("CcARrequestDateTime", true); return _ccARrequestDateTime; }
      set
      {
        CanWriteProperty("CcARrequestDateTime", true);
        if (value == null) value = string.Empty;
        if (!_ccARrequestDateTime.Equals(value))
        {
          _ccARrequestDateTime = value;
          PropertyHasChanged("CcARrequestDateTime");
        }
      }
    }
    public string CcARforwardCode
    {
      get { CanReadProperty("CcARforwardCode", true); return _ccARforwardCode; }
      set
      {
        CanWriteProperty("CcARforwardCode", true);
        if (value == null) value = string.Empty;
        if (!_ccARforwardCode.Equals(value))
        {
          _ccARforwardCode = value;
          PropertyHasChanged("CcARforwardCode");
        }
      }
    }
    public string CcARsettlementDate
    {
      get { CanReadProperty("CcARsettlementDate", true); return _ccARsettlementDate; }
      set
      {
        CanWriteProperty("CcARsettlementDate", true);
        if (value == null) value = string.Empty;
        if (!_ccARsettlementDate.Equals(value))
        {
          _ccARsettlementDate = value;
          PropertyHasChanged("CcARsettlementDate");
        }
      }
    }
    /// <summary>
    /// First property of the ccCapR group. Its limits in AddCommonRules are 50 characters, where
    /// the matching ccCR property allows only 1.
    /// </summary>
    public string CcCapRpurchasingLevel3Enabled
    {
      get { CanReadProperty("CcCapRpurchasingLevel3Enabled", true); return _ccCapRpurchasingLevel3Enabled; }
      set
      {
        CanWriteProperty("CcCapRpurchasingLevel3Enabled", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRpurchasingLevel3Enabled.Equals(value))
        {
          _ccCapRpurchasingLevel3Enabled = value;
          PropertyHasChanged("CcCapRpurchasingLevel3Enabled");
        }
      }
    }
    public string CcCapRenhancedDataEnabled
    {
      get { CanReadProperty("CcCapRenhancedDataEnabled", true); return _ccCapRenhancedDataEnabled; }
      set
      {
        CanWriteProperty("CcCapRenhancedDataEnabled", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRenhancedDataEnabled.Equals(value))
        {
          _ccCapRenhancedDataEnabled = value;
          PropertyHasChanged("CcCapRenhancedDataEnabled");
        }
      }
    }
    /// <summary>
    /// Allows 50 characters, while CcCapRamount next to it allows 30.
    /// </summary>
    public string CcCapRpartialAmount
    {
      get { CanReadProperty("CcCapRpartialAmount", true); return _ccCapRpartialAmount; }
      set
      {
        CanWriteProperty("CcCapRpartialAmount", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRpartialAmount.Equals(value))
        {
          _ccCapRpartialAmount = value;
          PropertyHasChanged("CcCapRpartialAmount");
        }
      }
    }
    public string CcCapRamount
    {
      get { CanReadProperty("CcCapRamount", true); return _ccCapRamount; }
      set
      {
        CanWriteProperty("CcCapRamount", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRamount.Equals(value))
        {
          _ccCapRamount = value;
          PropertyHasChanged("CcCapRamount");
        }
      }
    }
    public string CcCapRprocessorResponseCode
    {
      get { CanReadProperty("CcCapRprocessorResponseCode", true); return _ccCapRprocessorResponseCode; }
      set
      {
        CanWriteProperty("CcCapRprocessorResponseCode", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRprocessorResponseCode.Equals(value))
        {
          _ccCapRprocessorResponseCode = value;
          PropertyHasChanged("CcCapRprocessorResponseCode");
        }
      }
    }
    public string CcCapRprocessorResponseMessage
    {
      get { CanReadProperty("CcCapRprocessorResponseMessage", true); return _ccCapRprocessorResponseMessage; }
      set
      {
        CanWriteProperty("CcCapRprocessorResponseMessage", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRprocessorResponseMessage.Equals(value))
        {
          _ccCapRprocessorResponseMessage = value;
          PropertyHasChanged("CcCapRprocessorResponseMessage");
        }
      }
    }
    public string CcCapRprocessorTransactionId
    {
      get { CanReadProperty("CcCapRprocessorTransactionId", true); return _ccCapRprocessorTransactionId; }
      set
      {
        CanWriteProperty("CcCapRprocessorTransactionId", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRprocessorTransactionId.Equals(value))
        {
          _ccCapRprocessorTransactionId = value;
          PropertyHasChanged("CcCapRprocessorTransactionId");
        }
      }
    }
    /// <summary>
    /// Int reason code for the ccCapR group; as elsewhere, 0 becomes NULL in the insert and update
    /// parameters.
    /// </summary>
    public int CcCapRreasonCode
    {
      get { CanReadProperty("CcCapRreasonCode", true); return _ccCapRreasonCode; }
      set
      {
        CanWriteProperty("CcCapRreasonCode", true);
        if (!_ccCapRreasonCode.Equals(value))
        {
          _ccCapRreasonCode = value;
          PropertyHasChanged("CcCapRreasonCode");
        }
      }
    }
    public string CcCapRreconciliationId
    {
      get { CanReadProperty("CcCapRreconciliationId", true); return _ccCapRreconciliationId; }
      set
      {
        CanWriteProperty("CcCapRreconciliationId", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRreconciliationId.Equals(value))
        {
          _ccCapRreconciliationId = value;
          PropertyHasChanged("CcCapRreconciliationId");
        }
      }
    }
    public string CcCapRrequestDateTime
    {
      get { CanReadProperty("CcCapRrequestDateTime", true); return _ccCapRrequestDateTime; }
      set
      {
        CanWriteProperty("CcCapRrequestDateTime", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRrequestDateTime.Equals(value))
        {
          _ccCapRrequestDateTime = value;
          PropertyHasChanged("CcCapRrequestDateTime");
        }
      }
    }
    public string CcCapRforwardCode
    {
      get { CanReadProperty("CcCapRforwardCode", true); return _ccCapRforwardCode; }
      set
      {
        CanWriteProperty("CcCapRforwardCode", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRforwardCode.Equals(value))
        {
          _ccCapRforwardCode = value;
          PropertyHasChanged("CcCapRforwardCode");
        }
      }
    }
    public string CcCapRsettlementDate
    {
      get { CanReadProperty("CcCapRsettlementDate", true); return _ccCapRsettlementDate; }
      set
      {
        CanWriteProperty("CcCapRsettlementDate", true);
        if (value == null) value = string.Empty;
        if (!_ccCapRsettlementDate.Equals(value))
        {
          _ccCapRsettlementDate = value;
          PropertyHasChanged("CcCapRsettlementDate");
        }
      }
    }
    /// <summary>
    /// First property of the ccCR group. AddCommonRules caps this and CcCRenhancedDataEnabled at
    /// one character.
    /// </summary>
    public string CcCRpurchasingLevel3Enabled
    {
      get { CanReadProperty("CcCRpurchasingLevel3Enabled", true); return _ccCRpurchasingLevel3Enabled; }
      set
      {
        CanWriteProperty("CcCRpurchasingLevel3Enabled", true);
        if (value == null) value = string.Empty;
        if (!_ccCRpurchasingLevel3Enabled.Equals(value))
        {
          _ccCRpurchasingLevel3Enabled = value;
          PropertyHasChanged("CcCRpurchasingLevel3Enabled");
        }
      }
    }
    public string CcCRenhancedDataEnabled
    {
      get { CanReadProperty("CcCRenhancedDataEnabled", true); return _ccCRenhancedDataEnabled; }
      set
      {
        CanWriteProperty("CcCRenhancedDataEnabled", true);
        if (value == null) value = string.Empty;
        if (!_ccCRenhancedDataEnabled.Equals(value))
        {
          _ccCRenhancedDataEnabled = value;
          PropertyHasChanged("CcCRenhancedDataEnabled");
        }
      }
    }
    public string CcCRpartialAmount
    {
      get { CanReadProperty("CcCRpartialAmount", true); return _ccCRpartialAmount; }
      set
      {
        CanWriteProperty("CcCRpartialAmount", true);
        if (value == null) value = string.Empty;
        if (!_ccCRpartialAmount.Equals(value))
        {
          _ccCRpartialAmount = value;
          PropertyHasChanged("CcCRpartialAmount");
        }
      }
    }
    public string CcCRamount
    {
      get { CanReadProperty("CcCRamount", true); return _ccCRamount; }
      set
      {
        CanWriteProperty("CcCRamount", true);
        if (value == null) value = string.Empty;
        if (!_ccCRamount.Equals(value))
        {
          _ccCRamount = value;
          PropertyHasChanged("CcCRamount");
        }
      }
    }
    public string CcCRprocessorResponseCode
    {
      get { CanReadProperty("CcCRprocessorResponseCode", true); return _ccCRprocessorResponseCode; }
      set
      {
        CanWriteProperty("CcCRprocessorResponseCode", true);
        if (value == null) value = string.Empty;
        if (!_ccCRprocessorResponseCode.Equals(value))
        {
          _ccCRprocessorResponseCode = value;
          PropertyHasChanged("CcCRprocessorResponseCode");
        }
      }
    }
    public string CcCRprocessorResponseMessage
    {
      get { CanReadProperty("CcCRprocessorResponseMessage", true); return _ccCRprocessorResponseMessage; }
      set
      {
        CanWriteProperty("CcCRprocessorResponseMessage", true);
        if (value == null) value = string.Empty;
        if (!_ccCRprocessorResponseMessage.Equals(value))
        {
          _ccCRprocessorResponseMessage = value;
          PropertyHasChanged("CcCRprocessorResponseMessage");
        }
      }
    }
    public string CcCRprocessorTransactionId
    {
      get { CanReadProperty("CcCRprocessorTransactionId", true); return _ccCRprocessorTransactionId; }
      set
      {
        CanWriteProperty("CcCRprocessorTransactionId", true);
        if (value == null) value = string.Empty;
        if (!_ccCRprocessorTransactionId.Equals(value))
        {
          _ccCRprocessorTransactionId = value;
          PropertyHasChanged("CcCRprocessorTransactionId");
        }
      }
    }
    /// <summary>
    /// Int reason code for the ccCR group, with the same 0-to-NULL mapping on save.
    /// </summary>
    public int CcCRreasonCode
    {
      get { CanReadProperty("CcCRreasonCode", true); return _ccCRreasonCode; }
      set
      {
        CanWriteProperty("CcCRreasonCode", true);
        if (!_ccCRreasonCode.Equals(value))
        {
          _ccCRreasonCode = value;
          PropertyHasChanged("CcCRreasonCode");
        }
      }
    }
    public string CcCRreconciliationId
    {
      get { CanReadProperty("CcCRreconciliationId", true); return _ccCRreconciliationId; }
      set
      {
        CanWriteProperty("CcCRreconciliationId", true);
        if (value == null) value = string.Empty;
        if (!_ccCRreconciliationId.Equals(value))
        {
          _ccCRreconciliationId = value;
          PropertyHasChanged("CcCRreconciliationId");
        }
      }
    }
    public string CcCRrequestDateTime
    {
      get { CanReadProperty("CcCRrequestDateTime", true); return _ccCRrequestDateTime; }
      set
      {
        CanWriteProperty("CcCRrequestDateTime", true);
        if (value == null) value = string.Empty;
        if (!_ccCRrequestDateTime.Equals(value))
        {
          _ccCRrequestDateTime = value;
          PropertyHasChanged("CcCRrequestDateTime");
        }
      }
    }
    public string CcCRforwardCode
    {
      get { CanReadProperty("CcCRforwardCode", true); return _ccCRforwardCode; }
      set
      {
        CanWriteProperty("CcCRforwardCode", true);
        if (value == null) value = string.Empty;
        if (!_ccCRforwardCode.Equals(value))
        {
          _ccCRforwardCode = value;
          PropertyHasChanged("CcCRforwardCode");
        }
      }
    }
    public string CcCRsettlementDate
    {
      get { CanReadProperty("CcCRsettlementDate", true); return _ccCRsettlementDate; }
      set
      {
        CanWriteProperty("CcCRsettlementDate", true);
        if (value == null) value = string.Empty;
        if (!_ccCRsettlementDate.Equals(value))
        {
          _ccCRsettlementDate = value;
          PropertyHasChanged("CcCRsettlementDate");
        }
      }
    }
    /// <summary>
    /// Capped at 30 characters. The value is stored and returned as given; no code here interprets
    /// it.
    /// </summary>
    public string Decision
    {
      get { CanReadProperty("Decision", true); return _decision; }
      set
      {
        CanWriteProperty("Decision", true);
        if (value == null) value = string.Empty;
        if (!_decision.Equals(value))
        {
          _decision = value;
          PropertyHasChanged("Decision");
        }
      }
    }
    /// <summary>
    /// Capped at 50 characters and stored as NULL when empty.
    /// </summary>
    public string MerchantReferenceCode
    {
      get { CanReadProperty("MerchantReferenceCode", true); return _merchantReferenceCode; }
      set
      {
        CanWriteProperty("MerchantReferenceCode", true);
        if (value == null) value = string.Empty;
        if (!_merchantReferenceCode.Equals(value))
        {
          _merchantReferenceCode = value;
          PropertyHasChanged("MerchantReferenceCode");
        }
      }
    }
    /// <summary>
    /// Int reason code for the pR group, with the same 0-to-NULL mapping on save.
    /// </summary>
    public int PRreasonCode
    {
      get { CanReadProperty("PRreasonCode", true); return _pRreasonCode; }
      set
      {
        CanWriteProperty("PRreasonCode", true);
        if (!_pRreasonCode.Equals(value))
        {
          _pRreasonCode = value;
          PropertyHasChanged("PRreasonCode");
        }
      }
    }
    /// <summary>
    /// One character at most: a second character breaks the rule and makes the object invalid.
    /// </summary>
    public string PRmixedPromosAllowed
    {
      get { CanReadProperty("PRmixedPromosAllowed", true); return _pRmixedPromosAllowed; }
      set
      {
        CanWriteProperty("PRmixedPromosAllowed", true);
        if (value == null) value = string.Empty;
        if (!_pRmixedPromosAllowed.Equals(value))
        {
          _pRmixedPromosAllowed = value;
          PropertyHasChanged("PRmixedPromosAllowed");
        }
      }
    }
    public string PRrequestDateTime
    {
      get { CanReadProperty("PRrequestDateTime", true); return _pRrequestDateTime; }
      set
      {
        CanWriteProperty("PRrequestDateTime", true);
        if (value == null) value = string.Empty;
        if (!_pRrequestDateTime.Equals(value))
        {
          _pRrequestDateTime = value;
          PropertyHasChanged("PRrequestDateTime");
        }
      }
    }
    /// <summary>
    /// Top-level int reason code; like the others, 0 is written as NULL and a NULL column is read
    /// back as 0.
    /// </summary>
    public int ReasonCode
    {
      get { CanReadProperty("ReasonCode", true); return _reasonCode; }
      set
      {
        CanWriteProperty("ReasonCode", true);
        if (!_reasonCode.Equals(value))
        {
          _reasonCode = value;
          PropertyHasChanged("ReasonCode");
        }
      }
    }
    /// <summary>
    /// Marks RequestID as the key for data-binding designers (primary key true, identity false),
    /// matching its role in GetIdValue.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, false)]
    public string RequestID
    {
      // Read-only on purpose of the code shown: the value can be set only through
      // NewFreewayResponse or a fetch, so the key of an instance can't change after it exists.
      get { CanReadProperty("RequestID", true); return _requestID; }
    }
    /// <summary>
    /// Allows up to 255 characters; stored as NULL when empty.
    /// </summary>
    public string RequestToken
    {
      get { CanReadProperty("RequestToken", true); return _requestToken; }
      set
      {
        CanWriteProperty("RequestToken", true);
        if (value == null) value = string.Empty;
        if (!_requestToken.Equals(value))
        {
          _requestToken = value;
          PropertyHasChanged("RequestToken");
        }
      }
    }
    /// <summary>
    /// A string capped at 50 characters; it is stored as text and not tied in code to the contents
    /// of the Splits collection.
    /// </summary>
    public string SplitDataAvailable
    {
      get { CanReadProperty("SplitDataAvailable", true); return _splitDataAvailable; }
      set
      {
        CanWriteProperty("SplitDataAvailable", true);
        if (value == null) value = string.Empty;
        if (!_splitDataAvailable.Equals(value))
        {
          _splitDataAvailable = value;
          PropertyHasChanged("SplitDataAvailable");
        }
      }
    }
    /// <summary>
    /// First property of the vR group. Like the other single-character Enabled fields here, it
    /// allows at most one character.
    /// </summary>
    public string VRenhancedDataEnabled
    {
      get { CanReadProperty("VRenhancedDataEnabled", true); return _vRenhancedDataEnabled; }
      set
      {
        CanWriteProperty("VRenhancedDataEnabled", true);
        if (value == null) value = string.Empty;
        if (!_vRenhancedDataEnabled.Equals(value))
        {
          _vRenhancedDataEnabled = value;
          PropertyHasChanged("VRenhancedDataEnabled");
        }
      }
    }
    public string VRpartialAmount
    {
      get { CanReadProperty("VRpartialAmount", true); return _vRpartialAmount; }
      set
      {
        CanWriteProperty("VRpartialAmount", true);
        if (value == null) value = string.Empty;
        if (!_vRpartialAmount.Equals(value))
        {
          _vRpartialAmount = value;
          PropertyHasChanged("VRpartialAmount");
        }
      }
    }
    /// <summary>
    /// VRamount allows 50 characters, unlike the 30 allowed for the amounts of the ccAR and ccCR
    /// groups.
    /// </summary>
    public string VRamount
    {
      get { CanReadProperty("VRamount", true); return _vRamount; }
      set
      {
        CanWriteProperty("VRamount", true);
        if (value == null) value = string.Empty;
        if (!_vRamount.Equals(value))
        {
          _vRamount = value;
          PropertyHasChanged("VRamount");
        }
      }
    }
    public string VRprocessorResponseCode
    {
      get { CanReadProperty("VRprocessorResponseCode", true); return _vRprocessorResponseCode; }
      set
      {
        CanWriteProperty("VRprocessorResponseCode", true);
        if (value == null) value = string.Empty;
        if (!_vRprocessorResponseCode.Equals(value))
        {
          _vRprocessorResponseCode = value;
          PropertyHasChanged("VRprocessorResponseCode");
        }
      }
    }
    public string VRprocessorResponseMessage
    {
      get { CanReadProperty("VRprocessorResponseMessage", true); return _vRprocessorResponseMessage; }
      set
      {
        CanWriteProperty("VRprocessorResponseMessage", true);
        if (value == null) value = string.Empty;
        if (!_vRprocessorResponseMessage.Equals(value))
        {
          _vRprocessorResponseMessage = value;
          PropertyHasChanged("VRprocessorResponseMessage");
        }
      }
    }
    public string VRprocessorTransactionId
    {
      get { CanReadProperty("VRprocessorTransactionId", true); return _vRprocessorTransactionId; }
      set
      {
        CanWriteProperty("VRprocessorTransactionId", true);
        if (value == null) value = string.Empty;
        if (!_vRprocessorTransactionId.Equals(value))
        {
          _vRprocessorTransactionId = value;
          PropertyHasChanged("VRprocessorTransactionId");
        }
      }
    }
    /// <summary>
    /// Int reason code for the vR group; 0 is written as NULL.
    /// </summary>
    public int VRreasonCode
    {
      get { CanReadProperty("VRreasonCode", true); return _vRreasonCode; }
      set
      {
        CanWriteProperty("VRreasonCode", true);
        if (!_vRreasonCode.Equals(value))
        {
          _vRreasonCode = value;
          PropertyHasChanged("VRreasonCode");
        }
      }
    }
    public string VRreconciliationId
    {
      get { CanReadProperty("VRreconciliationId", true); return _vRreconciliationId; }
      set
      {
        CanWriteProperty("VRreconciliationId", true);
        if (value == null) value = string.Empty;
        if (!_vRreconciliationId.Equals(value))
        {
          _vRreconciliationId = value;
          PropertyHasChanged("VRreconciliationId");
        }
      }
    }
    public string VRrequestDateTime
    {
      get { CanReadProperty("VRrequestDateTime", true); return _vRrequestDateTime; }
      set
      {
        CanWriteProperty("VRrequestDateTime", true);
        if (value == null) value = string.Empty;
        if (!_vRrequestDateTime.Equals(value))
        {
          _vRrequestDateTime = value;
          PropertyHasChanged("VRrequestDateTime");
        }
      }
    }
    public string VRforwardCode
    {
      get { CanReadProperty("VRforwardCode", true); return _vRforwardCode; }
      set
      {
        CanWriteProperty("VRforwardCode", true);
        if (value == null) value = string.Empty;
        if (!_vRforwardCode.Equals(value))
        {
          _vRforwardCode = value;
          PropertyHasChanged("VRforwardCode");
        }
      }
    }
    public string VRsettlementDate
    {
      get { CanReadProperty("VRsettlementDate", true); return _vRsettlementDate; }
      set
      {
        CanWriteProperty("VRsettlementDate", true);
        if (value == null) value = string.Empty;
        if (!_vRsettlementDate.Equals(value))
        {
          _vRsettlementDate = value;
          PropertyHasChanged("VRsettlementDate");
        }
      }
    }
    /// <summary>
    /// A decimal with no range rule, so negative values are accepted. Exactly zero is stored as
    /// NULL on save.
    /// </summary>
    public decimal AccountBalance
    {
      get { CanReadProperty("AccountBalance", true); return _accountBalance; }
      set
      {
        CanWriteProperty("AccountBalance", true);
        // decimal.Equals compares numeric value, so 1.0m and 1.00m count as equal and assigning
        // one over the other doesn't mark the object dirty.
        if (!_accountBalance.Equals(value))
        {
          _accountBalance = value;
          PropertyHasChanged("AccountBalance");
        }
      }
    }
    public decimal LastPaymentAmount
    {
      get { CanReadProperty("LastPaymentAmount", true); return _lastPaymentAmount; }
      set
      {
        CanWriteProperty("LastPaymentAmount", true);
        if (!_lastPaymentAmount.Equals(value))
        {
          _lastPaymentAmount = value;
          PropertyHasChanged("LastPaymentAmount");
        }
      }
    }
    /// <summary>
    /// A date kept as text up to 30 characters, unlike the 50 allowed for the request date-time
    /// strings.
    /// </summary>
    public string LastPaymentDate
    {
      get { CanReadProperty("LastPaymentDate", true); return _lastPaymentDate; }
      set
      {
        CanWriteProperty("LastPaymentDate", true);
        if (value == null) value = string.Empty;
        if (!_lastPaymentDate.Equals(value))
        {
          _lastPaymentDate = value;
          PropertyHasChanged("LastPaymentDate");
        }
      }
    }
    /// <summary>
    /// Like AccountBalance: no rule, and zero maps to NULL on save.
    /// </summary>
    public decimal AvailableCredit
    {
      get { CanReadProperty("AvailableCredit", true); return _availableCredit; }
      set
      {
        CanWriteProperty("AvailableCredit", true);
        if (!_availableCredit.Equals(value))
        {
          _availableCredit = value;
          PropertyHasChanged("AvailableCredit");
        }
      }
    }
    /// <summary>
    /// Same decimal handling as AvailableCredit: no rule, and a zero value is saved as NULL.
    /// </summary>
    public decimal MinimumPaymentDue
    {
      get { CanReadProperty("MinimumPaymentDue", true); return _minimumPaymentDue; }
      set
      {
        CanWriteProperty("MinimumPaymentDue", true);
        if (!_minimumPaymentDue.Equals(value))
        {
          _minimumPaymentDue = value;
          PropertyHasChanged("MinimumPaymentDue");
        }
      }
    }
    public string PaymentDueDate
    {
      get { CanReadProperty("PaymentDueDate", true); return _paymentDueDate; }
      set
      {
        CanWriteProperty("PaymentDueDate", true);
        if (value == null) value = string.Empty;
        if (!_paymentDueDate.Equals(value))
        {
          _paymentDueDate = value;
          PropertyHasChanged("PaymentDueDate");
        }
      }
    }
    /// <summary>
    /// Limited to 40 characters; stored as NULL when empty.
    /// </summary>
    public string CustomerNumber
    {
      get { CanReadProperty("CustomerNumber", true); return _customerNumber; }
      set
      {
        CanWriteProperty("CustomerNumber", true);
        if (value == null) value = string.Empty;
        if (!_customerNumber.Equals(value))
        {
          _customerNumber = value;
          PropertyHasChanged("CustomerNumber");
        }
      }
    }
    /// <summary>
    /// Limited to 20 characters, and the extension below to 10; neither is checked for digits.
    /// </summary>
    public string CustomerServicePhone
    {
      get { CanReadProperty("CustomerServicePhone", true); return _customerServicePhone; }
      set
      {
        CanWriteProperty("CustomerServicePhone", true);
        if (value == null) value = string.Empty;
        if (!_customerServicePhone.Equals(value))
        {
          _customerServicePhone = value;
          PropertyHasChanged("CustomerServicePhone");
        }
      }
    }
    public string CustomerServiceExt
    {
      get { CanReadProperty("CustomerServiceExt", true); return _customerServiceExt; }
      set
      {
        CanWriteProperty("CustomerServiceExt", true);
        if (value == null) value = string.Empty;
        if (!_customerServiceExt.Equals(value))
        {
          _customerServiceExt = value;
          PropertyHasChanged("CustomerServiceExt");
        }
      }
    }
    /// <summary>
    /// The top-level processor response code and message follow the same 10 and 256 character
    /// limits as the per-group ones.
    /// </summary>
    public string ProcessorResponseCode
    {
      get { CanReadProperty("ProcessorResponseCode", true); return _processorResponseCode; }
      set
      {
        CanWriteProperty("ProcessorResponseCode", true);
        if (value == null) value = string.Empty;
        if (!_processorResponseCode.Equals(value))
        {
          _processorResponseCode = value;
          PropertyHasChanged("ProcessorResponseCode");
        }
      }
    }
    public string ProcessorResponseMessage
    {
      get { CanReadProperty("ProcessorResponseMessage", true); return _processorResponseMessage; }
      set
      {
        CanWriteProperty("ProcessorResponseMessage", true);
        if (value == null) value = string.Empty;
        if (!_processorResponseMessage.Equals(value))
        {
          _processorResponseMessage = value;
          PropertyHasChanged("ProcessorResponseMessage");
        }
      }
    }
    /// <summary>
    /// A string reason code limited to 10 characters. The column and parameter name for it starts
    /// with a capital I, unlike its neighbours.
    /// </summary>
    public string InqRepreasonCode
    {
      get { CanReadProperty("InqRepreasonCode", true); return _inqRepreasonCode; }
      set
      {
        CanWriteProperty("InqRepreasonCode", true);
        if (value == null) value = string.Empty;
        if (!_inqRepreasonCode.Equals(value))
        {
          _inqRepreasonCode = value;
          PropertyHasChanged("InqRepreasonCode");
        }
      }
    }
    /// <summary>
    /// Capped at 50 characters like the other request date-time strings.
    /// </summary>
    public string RequestDateTime
    {
      get { CanReadProperty("RequestDateTime", true); return _requestDateTime; }
      set
      {
        CanWriteProperty("RequestDateTime", true);
        if (value == null) value = string.Empty;
        if (!_requestDateTime.Equals(value))
        {
          _requestDateTime = value;
          PropertyHasChanged("RequestDateTime");
        }
      }
    }
    /// <summary>
    /// A string reason code capped at 10 characters, handled the same way as InqRepreasonCode.
    /// </summary>
    public string PromoRepReasonCode
    {
      get { CanReadProperty("PromoRepReasonCode", true); return _promoRepReasonCode; }
      set
      {
        CanWriteProperty("PromoRepReasonCode", true);
        if (value == null) value = string.Empty;
        if (!_promoRepReasonCode.Equals(value))
        {
          _promoRepReasonCode = value;
          PropertyHasChanged("PromoRepReasonCode");
        }
      }
    }
    /// <summary>
    /// The child collections are exposed without setters. Callers edit the returned collection in
    /// place, and only FetchChildren swaps in a new instance.
    /// </summary>
    public FreewayRespSplits Splits
    {
      // The permission name passed here is lowercase, unlike the property name, so any
      // authorization rule for this collection must be registered under "splits".
      get { CanReadProperty("splits", true); return _splits; }
    }
    public FreewayRespItems Items
    {
      get { CanReadProperty("items", true); return _items; }
    }
    public FreewayRespItemPromos ItemPromos
    {
      get { CanReadProperty("itemPromos", true); return _itemPromos; }
    }
    public FreewayRespInvoices Invoices
    {
      get { CanReadProperty("invoices", true); return _invoices; }
    }
    public FreewayRespPromos Promos
    {
      get { CanReadProperty("promos", true); return _promos; }
    }
    public FreewayRespMissingFields MissingFields
    {
      get { CanReadProperty("missingFields", true); return _missingFields; }
    }
    public FreewayRespInvalidFields InvalidFields
    {
      get { CanReadProperty("invalidFields", true); return _invalidFields; }
    }
    public FreewayRespMessages Messages
    {
      get { CanReadProperty("messages", true); return _messages; }
    }
    #endregion
    #region State Flags
    /// <summary>
    /// Extends CSLA's validity to the whole graph. The object counts as valid only when its own
    /// rules pass and every one of the eight collections reports valid.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        // With &&, evaluation stops at the first invalid part. For example, if base.IsValid is
        // true but _items is invalid, the result is false and the later collections aren't
        // queried.
        return base.IsValid 
          && _splits.IsValid
          && _items.IsValid
          && _itemPromos.IsValid
          && _invoices.IsValid
          && _promos.IsValid
          && _missingFields.IsValid
          && _invalidFields.IsValid
          && _messages.IsValid
        ;
      }
    }
    /// <summary>
    /// Reports a change anywhere in the graph, so editing only a child still makes the root dirty
    /// and eligible for saving.
    /// </summary>
    public override bool IsDirty
    {
      get
      {
        // For example, if only _messages changed, base.IsDirty is false but this returns true;
        // DataPortal_Update then skips the parent row and saves only children.
        return base.IsDirty 
          || _splits.IsDirty
          || _items.IsDirty
          || _itemPromos.IsDirty
          || _invoices.IsDirty
          || _promos.IsDirty
          || _missingFields.IsDirty
          || _invalidFields.IsDirty
          || _messages.IsDirty
        ;
      }
    }
    #endregion
    #region Required override methods
    /// <summary>
    /// CSLA uses this value as the object's identity, for example in equality and hash codes, so
    /// two instances with the same request ID string compare equal.
    /// </summary>
    protected override object GetIdValue()
    {
      return _requestID;
    }
    #endregion
    #region Custom rules and methods
    /// <summary>
    /// Registers no rules; AddBusinessRules calls it after AddCommonRules, so rules added here are
    /// checked in addition to the max-length ones.
    /// </summary>
    private void AddCustomRules()
    {
    }
    #endregion
    #region Common rules
    /// <summary>
    /// Registers max-length checks for the persisted string properties, plus one required rule for
    /// RequestID. None of the int, decimal or Guid properties, nor Token and the card properties,
    /// has any rule.
    /// </summary>
    private void AddCommonRules()
    {
      // StringMaxLength breaks when the value's length exceeds the limit. With a limit of 30, a
      // 30-character value passes and a 31-character value breaks.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARaccountBalance", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARauthorizationCode", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARauthorizedDateTime", 30));
      // A limit of 1 allows the empty string or a single character; "" passes because no required
      // rule applies to this property.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARavsCode", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARavsCodeRaw", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARcavvResponseCode", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARcavvResponseCodeRaw", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARcvCode", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARcvCodeRaw", 10));
      // The 255-character limits here and for RequestID and RequestToken are the widest string
      // bounds in this class apart from the 256-character messages.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARauthRequestId", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARenhancedDataEnabled", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARpartialAmount", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARamount", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARprocessorResponseCode", 10));
      // Messages are the only fields allowed 256 characters.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARprocessorResponseMessage", 256));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARprocessorTransactionId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARreconciliationId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARrequestDateTime", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARforwardCode", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcARsettlementDate", 50));
      // From here to CcCapRsettlementDate the ccCapR limits are mostly 50, with CcCapRamount at 30
      // and the code and id fields at 10 and 32.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRpurchasingLevel3Enabled", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRenhancedDataEnabled", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRpartialAmount", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRamount", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRprocessorResponseCode", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRprocessorResponseMessage", 256));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRprocessorTransactionId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRreconciliationId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRrequestDateTime", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRforwardCode", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCapRsettlementDate", 50));
      // The ccCR Enabled fields are capped at one character, unlike the 50 allowed for the
      // matching ccCapR and ccAR fields.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRpurchasingLevel3Enabled", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRenhancedDataEnabled", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRpartialAmount", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRamount", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRprocessorResponseCode", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRprocessorResponseMessage", 256));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRprocessorTransactionId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRreconciliationId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRrequestDateTime", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRforwardCode", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CcCRsettlementDate", 50));
      // Decision is limited to 30 characters; no rule restricts which values it may hold.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Decision", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MerchantReferenceCode", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PRmixedPromosAllowed", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PRrequestDateTime", 50));
      // RequestID is the only required property. An empty request ID, such as one passed to
      // NewFreewayResponse(""), leaves the object invalid so Save won't proceed.
      ValidationRules.AddRule(CommonRules.StringRequired, "RequestID");
      // RequestID has both a required rule and a 255-character limit, so a valid value has between
      // 1 and 255 characters.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestID", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestToken", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SplitDataAvailable", 50));
      // VR limits run from here to VRsettlementDate; VRamount allows 50, while VRpartialAmount
      // allows 30.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRenhancedDataEnabled", 1));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRpartialAmount", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRamount", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRprocessorResponseCode", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRprocessorResponseMessage", 256));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRprocessorTransactionId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRreconciliationId", 32));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRrequestDateTime", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRforwardCode", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VRsettlementDate", 50));
      // The two payment date strings allow 30 characters, fewer than the 50 allowed for the
      // request date-time strings.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastPaymentDate", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentDueDate", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerNumber", 40));
      // The phone value allows 20 characters and the extension 10; the content is not checked.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerServicePhone", 20));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerServiceExt", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProcessorResponseCode", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProcessorResponseMessage", 256));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("InqRepreasonCode", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestDateTime", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PromoRepReasonCode", 10));
    }
    #endregion
    #region AddBusinessRules
    /// <summary>
    /// CSLA calls this when it sets up the object's rule list; the rules then run through
    /// PropertyHasChanged and the explicit CheckRules calls in DataPortal_Create and ExecuteFetch.
    /// </summary>
    protected override void AddBusinessRules()
    {
      // The common max-length rules are added first, then any custom rules, so both sets apply
      // together.
      AddCommonRules();
      AddCustomRules();
    }
    #endregion
    #region Authorization Rules
    /// <summary>
    /// No per-property roles are registered, so the CanReadProperty and CanWriteProperty calls fall
    /// back to CSLA's default for properties with no rules.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }
    /// <summary>
    /// Returns true unconditionally. The SecurityException checks in the factory methods and Save
    /// throw only if these four methods are changed to return false.
    /// </summary>
    public static bool CanGetObject()
    {
      return true;
    }
    /// <summary>
    /// Consulted by NewFreewayResponse and by Save for new objects; it currently always returns
    /// true.
    /// </summary>
    public static bool CanAddObject()
    {
      return true;
    }

    /// <summary>
    /// Consulted by Save for every save, whether the object is new, existing or deleted.
    /// </summary>
    public static bool CanEditObject()
    {
      return true;
    }
    /// <summary>
    /// Consulted by DeleteFreewayResponse and by Save when the object is marked deleted.
    /// </summary>
    public static bool CanDeleteObject()
    {
      return true;
    }
    #endregion
    #region Constructors

    /// <summary>
    /// Private so instances come only from the factory methods or from CSLA's DataPortal, which
    /// creates objects through reflection.
    /// </summary>
    private FreewayResponse()
    {
      
    }
    #endregion
    #region Factory Methods

    /// <summary>
    /// Creates a new, unsaved instance whose key is the given request ID. The object is new and
    /// dirty until saved, and it is invalid if the ID is empty or longer than 255 characters.
    /// </summary>
    public static FreewayResponse NewFreewayResponse(string requestID)
    {
      // This check runs before any DataPortal call, so a refusal throws without creating an
      // object.
      if (!FreewayResponse.CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a FreewayResponse");
      // The DataPortal routes this call to DataPortal_Create, which is marked RunLocal and so runs
      // in the calling process.
      return DataPortal.Create<FreewayResponse>(new Criteria(requestID));
    } 

    /// <summary>
    /// Loads one response and its eight child collections by request ID in a single stored
    /// procedure call, through DataPortal_Fetch.
    /// </summary>
    public static FreewayResponse GetFreewayResponse(string requestID)
    {
      if (!FreewayResponse.CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a FreewayResponse");
      // The Criteria type is what the DataPortal uses to find the private
      // DataPortal_Fetch(Criteria) overload.
      return DataPortal.Fetch<FreewayResponse>(new Criteria(requestID));
    }

    /// <summary>
    /// Deletes by key without loading the object first; the DataPortal calls DataPortal_Delete with
    /// the criteria.
    /// </summary>
    public static void DeleteFreewayResponse(string requestID)
    {
      if (!FreewayResponse.CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a FreewayResponse");

      // The delete runs the DeleteFreewayREsponse stored procedure with the request ID; what
      // happens to child rows is up to that procedure.
      DataPortal.Delete(new Criteria(requestID));
    }

    /// <summary>
    /// Checks permissions before handing off to CSLA's Save, which calls DataPortal_Insert,
    /// DataPortal_Update or DataPortal_DeleteSelf according to IsNew and IsDeleted.
    /// </summary>
    public override FreewayResponse Save()
    {
      // A deleted object is checked against delete permission first; then the edit check below
      // still applies to it.
      if (IsDeleted && !CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a FreewayResponse");

      // A new object needs add permission in addition to the edit permission checked next.
      if (IsNew && !CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a FreewayResponse");

      // This check applies to every save, whether the object is new, existing or deleted, so edit
      // permission is required in all three cases.
      if (!CanEditObject())
        throw new System.Security.SecurityException("User not authorized to update a FreewayResponse");
      // base.Save reads the overridden IsValid, so an invalid child collection also blocks the
      // save, and it returns the saved object; callers should use the returned instance.
      return base.Save();
    }
    #endregion
    #region Criteria

    /// <summary>
    /// Serializable so it can travel with a DataPortal call to wherever the data access code runs.
    /// </summary>
    [Serializable()]
    private class Criteria
    {
      /// <summary>
      /// A public field holding the key passed to the factory methods; null is passed through
      /// unchanged.
      /// </summary>
      public string RequestID;
      /// <summary>
      /// Wraps one request ID. The same criteria type serves create, fetch and delete.
      /// </summary>
      public Criteria(string requestID)
      {
        this.RequestID = requestID;
      }
    }
    #endregion
    #region Data Access
    /// <summary>
    /// RunLocal makes the DataPortal run this create in the calling process, without a trip to any
    /// remote data portal server, since it touches no database.
    /// </summary>
    [RunLocal()]
    private void DataPortal_Create(Criteria criteria)
    {
      // Only the key is set; every other field keeps its initializer value, such as empty strings,
      // zeros, Guid.Empty and empty child collections.
      _requestID = criteria.RequestID;

      // Running all rules now marks an empty or oversized request ID as broken right away, since
      // no setter runs for RequestID to trigger the check.
      ValidationRules.CheckRules();
    }

    /// <summary>
    /// Opens a connection from Database.WinNetStarAppConnection and loads everything through
    /// ExecuteFetch. The using block closes the connection even if reading throws.
    /// </summary>
    private void DataPortal_Fetch(Criteria criteria)
    {
      // Database is a class from the wider program; its connection string selects the database for
      // fetch, insert, update and delete alike.
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        // The connection must be open before ExecuteFetch creates the command and runs the reader
        // on it.
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
    }

    /// <summary>
    /// Runs the fetch procedure and fills the parent first, then the children, from one
    /// multi-result-set reader.
    /// </summary>
    private void ExecuteFetch(SqlConnection cn, Criteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        // Runs as a stored procedure, so the command text is the procedure name and the parameter
        // below is passed by name.
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        // This procedure must return the parent row first, followed by eight result sets in the
        // order FetchChildren reads them.
        cm.CommandText = "GetFreewayREsponse";

        // The request ID is passed as the only parameter; AddWithValue infers a string type from
        // the value.
        cm.Parameters.AddWithValue("@requestID", criteria.RequestID);

      // SafeDataReader wraps the SqlDataReader so that NULL columns come back as empty strings,
      // zero or Guid.Empty instead of throwing, which keeps the non-null invariant on the string
      // fields.
      using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
      {
        // FetchObject reads the first result set; it must run before FetchChildren because
        // NextResult moves past that set for good.
        FetchObject(dr);
        // The fields were assigned directly, bypassing setters, so no rules have run yet; this
        // checks every parent rule against the loaded values. Children keep their own rule state.
        ValidationRules.CheckRules();
        // Loads the children after the parent rules have run; the parent's own rules don't depend
        // on them.
        FetchChildren(dr);
      }
      }
    }

    /// <summary>
    /// Copies one row into the fields by column name, skipping the setters, so no
    /// PropertyHasChanged calls occur and the fetched object is not marked dirty by these
    /// assignments.
    /// </summary>
    private void FetchObject(Csla.Data.SafeDataReader dr)
    {
      // The return value of Read is not used, and only the first row is consumed. The procedure is
      // expected to return the parent row as the first row of its first result set.
      dr.Read();
      // A NULL transactionID column comes back from SafeDataReader as Guid.Empty.
      _transactionID = dr.GetGuid("transactionID");
      // Column names are looked up by string, so renaming a column in the procedure requires the
      // same change here.
      _ccARaccountBalance = dr.GetString("ccARaccountBalance");
      _ccARauthorizationCode = dr.GetString("ccARauthorizationCode");
      _ccARauthorizedDateTime = dr.GetString("ccARauthorizedDateTime");
      _ccARavsCode = dr.GetString("ccARavsCode");
      _ccARavsCodeRaw = dr.GetString("ccARavsCodeRaw");
      _ccARcavvResponseCode = dr.GetString("ccARcavvResponseCode");
      _ccARcavvResponseCodeRaw = dr.GetString("ccARcavvResponseCodeRaw");
      _ccARcvCode = dr.GetString("ccARcvCode");
      _ccARcvCodeRaw = dr.GetString("ccARcvCodeRaw");
      _ccARauthRequestId = dr.GetString("ccARauthRequestId");
      _ccARenhancedDataEnabled = dr.GetString("ccARenhancedDataEnabled");
      _ccARpartialAmount = dr.GetString("ccARpartialAmount");
      _ccARamount = dr.GetString("ccARamount");
      _ccARprocessorResponseCode = dr.GetString("ccARprocessorResponseCode");
      _ccARprocessorResponseMessage = dr.GetString("ccARprocessorResponseMessage");
      _ccARprocessorTransactionId = dr.GetString("ccARprocessorTransactionId");
      // A NULL column yields 0 here, matching the 0-to-NULL mapping in the parameter builders.
      _ccARreasonCode = dr.GetInt32("ccARreasonCode");
      _ccARreconciliationId = dr.GetString("ccARreconciliationId");
      _ccARrequestDateTime = dr.GetString("ccARrequestDateTime");
      _ccARforwardCode = dr.GetString("ccARforwardCode");
      _ccARsettlementDate = dr.GetString("ccARsettlementDate");
      _ccCapRpurchasingLevel3Enabled = dr.GetString("ccCapRpurchasingLevel3Enabled");
      _ccCapRenhancedDataEnabled = dr.GetString("ccCapRenhancedDataEnabled");
      _ccCapRpartialAmount = dr.GetString("ccCapRpartialAmount");
      _ccCapRamount = dr.GetString("ccCapRamount");
      _ccCapRprocessorResponseCode = dr.GetString("ccCapRprocessorResponseCode");
      _ccCapRprocessorResponseMessage = dr.GetString("ccCapRprocessorResponseMessage");
      _ccCapRprocessorTransactionId = dr.GetString("ccCapRprocessorTransactionId");
      _ccCapRreasonCode = dr.GetInt32("ccCapRreasonCode");
      _ccCapRreconciliationId = dr.GetString("ccCapRreconciliationId");
      _ccCapRrequestDateTime = dr.GetString("ccCapRrequestDateTime");
      _ccCapRforwardCode = dr.GetString("ccCapRforwardCode");
      _ccCapRsettlementDate = dr.GetString("ccCapRsettlementDate");
      _ccCRpurchasingLevel3Enabled = dr.GetString("ccCRpurchasingLevel3Enabled");
      _ccCRenhancedDataEnabled = dr.GetString("ccCRenhancedDataEnabled");
      _ccCRpartialAmount = dr.GetString("ccCRpartialAmount");
      _ccCRamount = dr.GetString("ccCRamount");
      _ccCRprocessorResponseCode = dr.GetString("ccCRprocessorResponseCode");
      _ccCRprocessorResponseMessage = dr.GetString("ccCRprocessorResponseMessage");
      _ccCRprocessorTransactionId = dr.GetString("ccCRprocessorTransactionId");
      _ccCRreasonCode = dr.GetInt32("ccCRreasonCode");
      _ccCRreconciliationId = dr.GetString("ccCRreconciliationId");
      _ccCRrequestDateTime = dr.GetString("ccCRrequestDateTime");
      _ccCRforwardCode = dr.GetString("ccCRforwardCode");
      _ccCRsettlementDate = dr.GetString("ccCRsettlementDate");
      _decision = dr.GetString("decision");
      _merchantReferenceCode = dr.GetString("merchantReferenceCode");
      _pRreasonCode = dr.GetInt32("pRreasonCode");
      _pRmixedPromosAllowed = dr.GetString("pRmixedPromosAllowed");
      _pRrequestDateTime = dr.GetString("pRrequestDateTime");
      _reasonCode = dr.GetInt32("reasonCode");
      // The key is taken from the row rather than the criteria, so GetIdValue reflects whatever
      // value the database returned.
      _requestID = dr.GetString("requestID");
      _requestToken = dr.GetString("requestToken");
      _splitDataAvailable = dr.GetString("splitDataAvailable");
      _vRenhancedDataEnabled = dr.GetString("vRenhancedDataEnabled");
      _vRpartialAmount = dr.GetString("vRpartialAmount");
      _vRamount = dr.GetString("vRamount");
      _vRprocessorResponseCode = dr.GetString("vRprocessorResponseCode");
      _vRprocessorResponseMessage = dr.GetString("vRprocessorResponseMessage");
      _vRprocessorTransactionId = dr.GetString("vRprocessorTransactionId");
      _vRreasonCode = dr.GetInt32("vRreasonCode");
      _vRreconciliationId = dr.GetString("vRreconciliationId");
      _vRrequestDateTime = dr.GetString("vRrequestDateTime");
      _vRforwardCode = dr.GetString("vRforwardCode");
      _vRsettlementDate = dr.GetString("vRsettlementDate");
      // A NULL here yields 0m; with the zero-to-NULL rule on save, a stored zero and a missing
      // value look the same.
      _accountBalance = dr.GetDecimal("accountBalance");
      _lastPaymentAmount = dr.GetDecimal("lastPaymentAmount");
      _lastPaymentDate = dr.GetString("lastPaymentDate");
      _availableCredit = dr.GetDecimal("availableCredit");
      _minimumPaymentDue = dr.GetDecimal("minimumPaymentDue");
      _paymentDueDate = dr.GetString("paymentDueDate");
      _customerNumber = dr.GetString("customerNumber");
      _customerServicePhone = dr.GetString("customerServicePhone");
      _customerServiceExt = dr.GetString("customerServiceExt");
      _processorResponseCode = dr.GetString("processorResponseCode");
      _processorResponseMessage = dr.GetString("processorResponseMessage");
      // This column name is read with a capital I, matching the @InqRepreasonCode parameter name
      // used on save.
      _inqRepreasonCode = dr.GetString("InqRepreasonCode");
      _requestDateTime = dr.GetString("requestDateTime");
      _promoRepReasonCode = dr.GetString("promoRepReasonCode");
    }

    /// <summary>
    /// Moves through the reader's later result sets in a fixed order, so the procedure must return
    /// them in the same order: splits, items, item promos, invoices, promos, missing fields,
    /// invalid fields, messages.
    /// </summary>
    private void FetchChildren(Csla.Data.SafeDataReader dr)
    {
      // NextResult moves past the parent row's result set to the first child set; its return value
      // is not used, so a missing set leaves the reader with no further data.
      dr.NextResult();
      // Each collection's factory reads the current result set; NextResult must come before each
      // one, or two collections would read the same set.
      _splits = FreewayRespSplits.GetFreewayRespSplits(dr);
      dr.NextResult();
      _items = FreewayRespItems.GetFreewayRespItems(dr);
      dr.NextResult();
      _itemPromos = FreewayRespItemPromos.GetFreewayRespItemPromos(dr);
      dr.NextResult();
      _invoices = FreewayRespInvoices.GetFreewayRespInvoices(dr);
      dr.NextResult();
      _promos = FreewayRespPromos.GetFreewayRespPromos(dr);
      dr.NextResult();
      _missingFields = FreewayRespMissingFields.GetFreewayRespMissingFields(dr);
      dr.NextResult();
      _invalidFields = FreewayRespInvalidFields.GetFreewayRespInvalidFields(dr);
      dr.NextResult();
      // The last of the eight result sets; any further result sets from the procedure are left
      // unread.
      _messages = FreewayRespMessages.GetFreewayRespMessages(dr);
    }

    /// <summary>
    /// Inserts the parent row and then saves the children, both on one open connection that the
    /// using block closes afterwards.
    /// </summary>
    protected override void DataPortal_Insert()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // The parent insert comes first so that the parent row exists before any child is written.
        ExecuteInsert(cn);
        // Each collection receives the open connection and this parent object, so it can write its
        // rows with the parent's values.
        UpdateChildren(cn);
      }
    }

    /// <summary>
    /// Runs the insert procedure with every persisted field as a parameter and expects no result
    /// set.
    /// </summary>
    private void ExecuteInsert(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        // The insert and update procedures take the same parameter list, built by
        // AddInsertParameters and AddUpdateParameters.
        cm.CommandText = "AddFreewayREsponse";
        AddInsertParameters(cm);
        // ExecuteNonQuery's row count is not checked; a failure shows up only as a SqlException
        // from the procedure.
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Adds one named parameter per persisted field, turning empty strings and zero numbers into
    /// DBNull. For example, an empty _ccARaccountBalance sends NULL, while "12.50" sends "12.50" as
    /// text.
    /// </summary>
    private void AddInsertParameters(SqlCommand cm)
    {
      // Always sent as a Guid, including Guid.Empty, with no NULL mapping.
      cm.Parameters.AddWithValue("@transactionID", _transactionID);
      // Empty strings map to DBNull here and in every string check below; whitespace-only strings
      // have non-zero length and are sent as they are.
      if (_ccARaccountBalance.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARaccountBalance", _ccARaccountBalance);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARaccountBalance", DBNull.Value);
      }
      if (_ccARauthorizationCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARauthorizationCode", _ccARauthorizationCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARauthorizationCode", DBNull.Value);
      }
      if (_ccARauthorizedDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARauthorizedDateTime", _ccARauthorizedDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARauthorizedDateTime", DBNull.Value);
      }
      if (_ccARavsCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARavsCode", _ccARavsCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARavsCode", DBNull.Value);
      }
      if (_ccARavsCodeRaw.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARavsCodeRaw", _ccARavsCodeRaw);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARavsCodeRaw", DBNull.Value);
      }
      if (_ccARcavvResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCode", _ccARcavvResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCode", DBNull.Value);
      }
      if (_ccARcavvResponseCodeRaw.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCodeRaw", _ccARcavvResponseCodeRaw);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCodeRaw", DBNull.Value);
      }
      if (_ccARcvCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcvCode", _ccARcvCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcvCode", DBNull.Value);
      }
      if (_ccARcvCodeRaw.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcvCodeRaw", _ccARcvCodeRaw);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcvCodeRaw", DBNull.Value);
      }
      if (_ccARauthRequestId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARauthRequestId", _ccARauthRequestId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARauthRequestId", DBNull.Value);
      }
      if (_ccARenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARenhancedDataEnabled", _ccARenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARenhancedDataEnabled", DBNull.Value);
      }
      if (_ccARpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARpartialAmount", _ccARpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARpartialAmount", DBNull.Value);
      }
      if (_ccARamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARamount", _ccARamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARamount", DBNull.Value);
      }
      if (_ccARprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseCode", _ccARprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseCode", DBNull.Value);
      }
      if (_ccARprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseMessage", _ccARprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseMessage", DBNull.Value);
      }
      if (_ccARprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARprocessorTransactionId", _ccARprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARprocessorTransactionId", DBNull.Value);
      }
      // Ints use a != 0 test instead of a length test. A value of 100 is sent as 100, while 0 is
      // sent as DBNull.
      if (_ccARreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@ccARreasonCode", _ccARreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARreasonCode", DBNull.Value);
      }
      if (_ccARreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARreconciliationId", _ccARreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARreconciliationId", DBNull.Value);
      }
      if (_ccARrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARrequestDateTime", _ccARrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARrequestDateTime", DBNull.Value);
      }
      if (_ccARforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARforwardCode", _ccARforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARforwardCode", DBNull.Value);
      }
      if (_ccARsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARsettlementDate", _ccARsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARsettlementDate", DBNull.Value);
      }
      if (_ccCapRpurchasingLevel3Enabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRpurchasingLevel3Enabled", _ccCapRpurchasingLevel3Enabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRpurchasingLevel3Enabled", DBNull.Value);
      }
      if (_ccCapRenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRenhancedDataEnabled", _ccCapRenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRenhancedDataEnabled", DBNull.Value);
      }
      if (_ccCapRpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRpartialAmount", _ccCapRpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRpartialAmount", DBNull.Value);
      }
      if (_ccCapRamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRamount", _ccCapRamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRamount", DBNull.Value);
      }
      if (_ccCapRprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseCode", _ccCapRprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseCode", DBNull.Value);
      }
      if (_ccCapRprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseMessage", _ccCapRprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseMessage", DBNull.Value);
      }
      if (_ccCapRprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorTransactionId", _ccCapRprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorTransactionId", DBNull.Value);
      }
      if (_ccCapRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@ccCapRreasonCode", _ccCapRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRreasonCode", DBNull.Value);
      }
      if (_ccCapRreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRreconciliationId", _ccCapRreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRreconciliationId", DBNull.Value);
      }
      if (_ccCapRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRrequestDateTime", _ccCapRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRrequestDateTime", DBNull.Value);
      }
      if (_ccCapRforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRforwardCode", _ccCapRforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRforwardCode", DBNull.Value);
      }
      if (_ccCapRsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRsettlementDate", _ccCapRsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRsettlementDate", DBNull.Value);
      }
      if (_ccCRpurchasingLevel3Enabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRpurchasingLevel3Enabled", _ccCRpurchasingLevel3Enabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRpurchasingLevel3Enabled", DBNull.Value);
      }
      if (_ccCRenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRenhancedDataEnabled", _ccCRenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRenhancedDataEnabled", DBNull.Value);
      }
      if (_ccCRpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRpartialAmount", _ccCRpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRpartialAmount", DBNull.Value);
      }
      if (_ccCRamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRamount", _ccCRamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRamount", DBNull.Value);
      }
      if (_ccCRprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseCode", _ccCRprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseCode", DBNull.Value);
      }
      if (_ccCRprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseMessage", _ccCRprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseMessage", DBNull.Value);
      }
      if (_ccCRprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRprocessorTransactionId", _ccCRprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRprocessorTransactionId", DBNull.Value);
      }
      if (_ccCRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@ccCRreasonCode", _ccCRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRreasonCode", DBNull.Value);
      }
      if (_ccCRreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRreconciliationId", _ccCRreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRreconciliationId", DBNull.Value);
      }
      if (_ccCRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRrequestDateTime", _ccCRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRrequestDateTime", DBNull.Value);
      }
      if (_ccCRforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRforwardCode", _ccCRforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRforwardCode", DBNull.Value);
      }
      if (_ccCRsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRsettlementDate", _ccCRsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRsettlementDate", DBNull.Value);
      }
      if (_decision.Length > 0)
      {
        cm.Parameters.AddWithValue("@decision", _decision);
      }
      else
      {
        cm.Parameters.AddWithValue("@decision", DBNull.Value);
      }
      if (_merchantReferenceCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@merchantReferenceCode", _merchantReferenceCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@merchantReferenceCode", DBNull.Value);
      }
      if (_pRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@pRreasonCode", _pRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@pRreasonCode", DBNull.Value);
      }
      if (_pRmixedPromosAllowed.Length > 0)
      {
        cm.Parameters.AddWithValue("@pRmixedPromosAllowed", _pRmixedPromosAllowed);
      }
      else
      {
        cm.Parameters.AddWithValue("@pRmixedPromosAllowed", DBNull.Value);
      }
      if (_pRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@pRrequestDateTime", _pRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@pRrequestDateTime", DBNull.Value);
      }
      if (_reasonCode != 0)
      {
        cm.Parameters.AddWithValue("@reasonCode", _reasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@reasonCode", DBNull.Value);
      }
      // The key is sent without a NULL check. If it were empty it would be sent as an empty
      // string, but the required rule makes such an object invalid and Save rejects it first.
      cm.Parameters.AddWithValue("@requestID", _requestID);
      if (_requestToken.Length > 0)
      {
        cm.Parameters.AddWithValue("@requestToken", _requestToken);
      }
      else
      {
        cm.Parameters.AddWithValue("@requestToken", DBNull.Value);
      }
      if (_splitDataAvailable.Length > 0)
      {
        cm.Parameters.AddWithValue("@splitDataAvailable", _splitDataAvailable);
      }
      else
      {
        cm.Parameters.AddWithValue("@splitDataAvailable", DBNull.Value);
      }
      if (_vRenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRenhancedDataEnabled", _vRenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRenhancedDataEnabled", DBNull.Value);
      }
      if (_vRpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRpartialAmount", _vRpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRpartialAmount", DBNull.Value);
      }
      if (_vRamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRamount", _vRamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRamount", DBNull.Value);
      }
      if (_vRprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseCode", _vRprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseCode", DBNull.Value);
      }
      if (_vRprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseMessage", _vRprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseMessage", DBNull.Value);
      }
      if (_vRprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRprocessorTransactionId", _vRprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRprocessorTransactionId", DBNull.Value);
      }
      if (_vRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@vRreasonCode", _vRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRreasonCode", DBNull.Value);
      }
      if (_vRreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRreconciliationId", _vRreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRreconciliationId", DBNull.Value);
      }
      if (_vRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRrequestDateTime", _vRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRrequestDateTime", DBNull.Value);
      }
      if (_vRforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRforwardCode", _vRforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRforwardCode", DBNull.Value);
      }
      if (_vRsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRsettlementDate", _vRsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRsettlementDate", DBNull.Value);
      }
      // Decimals are compared with 0, so 0m and 0.00m both become DBNull, while 0.01m is sent as
      // is.
      if (_accountBalance != 0)
      {
        cm.Parameters.AddWithValue("@accountBalance", _accountBalance);
      }
      else
      {
        cm.Parameters.AddWithValue("@accountBalance", DBNull.Value);
      }
      if (_lastPaymentAmount != 0)
      {
        cm.Parameters.AddWithValue("@lastPaymentAmount", _lastPaymentAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@lastPaymentAmount", DBNull.Value);
      }
      if (_lastPaymentDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@lastPaymentDate", _lastPaymentDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@lastPaymentDate", DBNull.Value);
      }
      if (_availableCredit != 0)
      {
        cm.Parameters.AddWithValue("@availableCredit", _availableCredit);
      }
      else
      {
        cm.Parameters.AddWithValue("@availableCredit", DBNull.Value);
      }
      if (_minimumPaymentDue != 0)
      {
        cm.Parameters.AddWithValue("@minimumPaymentDue", _minimumPaymentDue);
      }
      else
      {
        cm.Parameters.AddWithValue("@minimumPaymentDue", DBNull.Value);
      }
      if (_paymentDueDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@paymentDueDate", _paymentDueDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@paymentDueDate", DBNull.Value);
      }
      if (_customerNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@customerNumber", _customerNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@customerNumber", DBNull.Value);
      }
      if (_customerServicePhone.Length > 0)
      {
        cm.Parameters.AddWithValue("@customerServicePhone", _customerServicePhone);
      }
      else
      {
        cm.Parameters.AddWithValue("@customerServicePhone", DBNull.Value);
      }
      if (_customerServiceExt.Length > 0)
      {
        cm.Parameters.AddWithValue("@customerServiceExt", _customerServiceExt);
      }
      else
      {
        cm.Parameters.AddWithValue("@customerServiceExt", DBNull.Value);
      }
      if (_processorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@processorResponseCode", _processorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@processorResponseCode", DBNull.Value);
      }
      if (_processorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@processorResponseMessage", _processorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@processorResponseMessage", DBNull.Value);
      }
      if (_inqRepreasonCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@InqRepreasonCode", _inqRepreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@InqRepreasonCode", DBNull.Value);
      }
      if (_requestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@requestDateTime", _requestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@requestDateTime", DBNull.Value);
      }
      if (_promoRepReasonCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@promoRepReasonCode", _promoRepReasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@promoRepReasonCode", DBNull.Value);
      }
    }

    /// <summary>
    /// Saves an existing object. The parent row is written only when its own fields changed, and
    /// the children are always offered the chance to save.
    /// </summary>
    protected override void DataPortal_Update()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // This uses base.IsDirty rather than the overridden IsDirty, so a change made only to a
        // child skips the parent update instead of rewriting an unchanged row.
        if (base.IsDirty)
          ExecuteUpdate(cn);
        // Runs whether or not the parent row was updated; each collection gets the open connection
        // and this parent, as in DataPortal_Insert.
        UpdateChildren(cn);
      }
    }

    /// <summary>
    /// Runs the update procedure with the full parameter set; every persisted column is sent, not
    /// only the changed ones.
    /// </summary>
    private void ExecuteUpdate(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        // The procedure is expected to find the row by the @requestID parameter, since the key
        // itself can't change on this object.
        cm.CommandText = "UpdateFreewayREsponse";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Builds the same parameters as AddInsertParameters, with the same empty-to-NULL and
    /// zero-to-NULL mapping, so an update overwrites any column whose value is empty or zero with
    /// NULL.
    /// </summary>
    private void AddUpdateParameters(SqlCommand cm)
    {
      // The transaction Guid is sent as is, including Guid.Empty, just as on insert.
      cm.Parameters.AddWithValue("@transactionID", _transactionID);
      if (_ccARaccountBalance.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARaccountBalance", _ccARaccountBalance);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARaccountBalance", DBNull.Value);
      }
      if (_ccARauthorizationCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARauthorizationCode", _ccARauthorizationCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARauthorizationCode", DBNull.Value);
      }
      if (_ccARauthorizedDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARauthorizedDateTime", _ccARauthorizedDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARauthorizedDateTime", DBNull.Value);
      }
      if (_ccARavsCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARavsCode", _ccARavsCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARavsCode", DBNull.Value);
      }
      if (_ccARavsCodeRaw.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARavsCodeRaw", _ccARavsCodeRaw);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARavsCodeRaw", DBNull.Value);
      }
      if (_ccARcavvResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCode", _ccARcavvResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCode", DBNull.Value);
      }
      if (_ccARcavvResponseCodeRaw.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCodeRaw", _ccARcavvResponseCodeRaw);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcavvResponseCodeRaw", DBNull.Value);
      }
      if (_ccARcvCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcvCode", _ccARcvCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcvCode", DBNull.Value);
      }
      if (_ccARcvCodeRaw.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARcvCodeRaw", _ccARcvCodeRaw);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARcvCodeRaw", DBNull.Value);
      }
      if (_ccARauthRequestId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARauthRequestId", _ccARauthRequestId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARauthRequestId", DBNull.Value);
      }
      if (_ccARenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARenhancedDataEnabled", _ccARenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARenhancedDataEnabled", DBNull.Value);
      }
      if (_ccARpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARpartialAmount", _ccARpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARpartialAmount", DBNull.Value);
      }
      if (_ccARamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARamount", _ccARamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARamount", DBNull.Value);
      }
      if (_ccARprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseCode", _ccARprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseCode", DBNull.Value);
      }
      if (_ccARprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseMessage", _ccARprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARprocessorResponseMessage", DBNull.Value);
      }
      if (_ccARprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARprocessorTransactionId", _ccARprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARprocessorTransactionId", DBNull.Value);
      }
      // Same int mapping as on insert: 0 is written as NULL.
      if (_ccARreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@ccARreasonCode", _ccARreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARreasonCode", DBNull.Value);
      }
      if (_ccARreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARreconciliationId", _ccARreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARreconciliationId", DBNull.Value);
      }
      if (_ccARrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARrequestDateTime", _ccARrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARrequestDateTime", DBNull.Value);
      }
      if (_ccARforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARforwardCode", _ccARforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARforwardCode", DBNull.Value);
      }
      if (_ccARsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccARsettlementDate", _ccARsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccARsettlementDate", DBNull.Value);
      }
      if (_ccCapRpurchasingLevel3Enabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRpurchasingLevel3Enabled", _ccCapRpurchasingLevel3Enabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRpurchasingLevel3Enabled", DBNull.Value);
      }
      if (_ccCapRenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRenhancedDataEnabled", _ccCapRenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRenhancedDataEnabled", DBNull.Value);
      }
      if (_ccCapRpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRpartialAmount", _ccCapRpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRpartialAmount", DBNull.Value);
      }
      if (_ccCapRamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRamount", _ccCapRamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRamount", DBNull.Value);
      }
      if (_ccCapRprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseCode", _ccCapRprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseCode", DBNull.Value);
      }
      if (_ccCapRprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseMessage", _ccCapRprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorResponseMessage", DBNull.Value);
      }
      if (_ccCapRprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorTransactionId", _ccCapRprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRprocessorTransactionId", DBNull.Value);
      }
      if (_ccCapRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@ccCapRreasonCode", _ccCapRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRreasonCode", DBNull.Value);
      }
      if (_ccCapRreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRreconciliationId", _ccCapRreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRreconciliationId", DBNull.Value);
      }
      if (_ccCapRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRrequestDateTime", _ccCapRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRrequestDateTime", DBNull.Value);
      }
      if (_ccCapRforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRforwardCode", _ccCapRforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRforwardCode", DBNull.Value);
      }
      if (_ccCapRsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCapRsettlementDate", _ccCapRsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCapRsettlementDate", DBNull.Value);
      }
      if (_ccCRpurchasingLevel3Enabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRpurchasingLevel3Enabled", _ccCRpurchasingLevel3Enabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRpurchasingLevel3Enabled", DBNull.Value);
      }
      if (_ccCRenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRenhancedDataEnabled", _ccCRenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRenhancedDataEnabled", DBNull.Value);
      }
      if (_ccCRpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRpartialAmount", _ccCRpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRpartialAmount", DBNull.Value);
      }
      if (_ccCRamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRamount", _ccCRamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRamount", DBNull.Value);
      }
      if (_ccCRprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseCode", _ccCRprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseCode", DBNull.Value);
      }
      if (_ccCRprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseMessage", _ccCRprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRprocessorResponseMessage", DBNull.Value);
      }
      if (_ccCRprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRprocessorTransactionId", _ccCRprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRprocessorTransactionId", DBNull.Value);
      }
      if (_ccCRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@ccCRreasonCode", _ccCRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRreasonCode", DBNull.Value);
      }
      if (_ccCRreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRreconciliationId", _ccCRreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRreconciliationId", DBNull.Value);
      }
      if (_ccCRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRrequestDateTime", _ccCRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRrequestDateTime", DBNull.Value);
      }
      if (_ccCRforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRforwardCode", _ccCRforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRforwardCode", DBNull.Value);
      }
      if (_ccCRsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@ccCRsettlementDate", _ccCRsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@ccCRsettlementDate", DBNull.Value);
      }
      if (_decision.Length > 0)
      {
        cm.Parameters.AddWithValue("@decision", _decision);
      }
      else
      {
        cm.Parameters.AddWithValue("@decision", DBNull.Value);
      }
      if (_merchantReferenceCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@merchantReferenceCode", _merchantReferenceCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@merchantReferenceCode", DBNull.Value);
      }
      if (_pRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@pRreasonCode", _pRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@pRreasonCode", DBNull.Value);
      }
      if (_pRmixedPromosAllowed.Length > 0)
      {
        cm.Parameters.AddWithValue("@pRmixedPromosAllowed", _pRmixedPromosAllowed);
      }
      else
      {
        cm.Parameters.AddWithValue("@pRmixedPromosAllowed", DBNull.Value);
      }
      if (_pRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@pRrequestDateTime", _pRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@pRrequestDateTime", DBNull.Value);
      }
      if (_reasonCode != 0)
      {
        cm.Parameters.AddWithValue("@reasonCode", _reasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@reasonCode", DBNull.Value);
      }
      // The key is always sent, with no NULL check, for the procedure to locate the row.
      cm.Parameters.AddWithValue("@requestID", _requestID);
      if (_requestToken.Length > 0)
      {
        cm.Parameters.AddWithValue("@requestToken", _requestToken);
      }
      else
      {
        cm.Parameters.AddWithValue("@requestToken", DBNull.Value);
      }
      if (_splitDataAvailable.Length > 0)
      {
        cm.Parameters.AddWithValue("@splitDataAvailable", _splitDataAvailable);
      }
      else
      {
        cm.Parameters.AddWithValue("@splitDataAvailable", DBNull.Value);
      }
      if (_vRenhancedDataEnabled.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRenhancedDataEnabled", _vRenhancedDataEnabled);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRenhancedDataEnabled", DBNull.Value);
      }
      if (_vRpartialAmount.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRpartialAmount", _vRpartialAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRpartialAmount", DBNull.Value);
      }
      if (_vRamount.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRamount", _vRamount);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRamount", DBNull.Value);
      }
      if (_vRprocessorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseCode", _vRprocessorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseCode", DBNull.Value);
      }
      if (_vRprocessorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseMessage", _vRprocessorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRprocessorResponseMessage", DBNull.Value);
      }
      if (_vRprocessorTransactionId.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRprocessorTransactionId", _vRprocessorTransactionId);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRprocessorTransactionId", DBNull.Value);
      }
      if (_vRreasonCode != 0)
      {
        cm.Parameters.AddWithValue("@vRreasonCode", _vRreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRreasonCode", DBNull.Value);
      }
      if (_vRreconciliationId.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRreconciliationId", _vRreconciliationId);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRreconciliationId", DBNull.Value);
      }
      if (_vRrequestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRrequestDateTime", _vRrequestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRrequestDateTime", DBNull.Value);
      }
      if (_vRforwardCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRforwardCode", _vRforwardCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRforwardCode", DBNull.Value);
      }
      if (_vRsettlementDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@vRsettlementDate", _vRsettlementDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@vRsettlementDate", DBNull.Value);
      }
      // Same decimal mapping as on insert: a zero balance overwrites the column with NULL.
      if (_accountBalance != 0)
      {
        cm.Parameters.AddWithValue("@accountBalance", _accountBalance);
      }
      else
      {
        cm.Parameters.AddWithValue("@accountBalance", DBNull.Value);
      }
      if (_lastPaymentAmount != 0)
      {
        cm.Parameters.AddWithValue("@lastPaymentAmount", _lastPaymentAmount);
      }
      else
      {
        cm.Parameters.AddWithValue("@lastPaymentAmount", DBNull.Value);
      }
      if (_lastPaymentDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@lastPaymentDate", _lastPaymentDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@lastPaymentDate", DBNull.Value);
      }
      if (_availableCredit != 0)
      {
        cm.Parameters.AddWithValue("@availableCredit", _availableCredit);
      }
      else
      {
        cm.Parameters.AddWithValue("@availableCredit", DBNull.Value);
      }
      if (_minimumPaymentDue != 0)
      {
        cm.Parameters.AddWithValue("@minimumPaymentDue", _minimumPaymentDue);
      }
      else
      {
        cm.Parameters.AddWithValue("@minimumPaymentDue", DBNull.Value);
      }
      if (_paymentDueDate.Length > 0)
      {
        cm.Parameters.AddWithValue("@paymentDueDate", _paymentDueDate);
      }
      else
      {
        cm.Parameters.AddWithValue("@paymentDueDate", DBNull.Value);
      }
      if (_customerNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@customerNumber", _customerNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@customerNumber", DBNull.Value);
      }
      if (_customerServicePhone.Length > 0)
      {
        cm.Parameters.AddWithValue("@customerServicePhone", _customerServicePhone);
      }
      else
      {
        cm.Parameters.AddWithValue("@customerServicePhone", DBNull.Value);
      }
      if (_customerServiceExt.Length > 0)
      {
        cm.Parameters.AddWithValue("@customerServiceExt", _customerServiceExt);
      }
      else
      {
        cm.Parameters.AddWithValue("@customerServiceExt", DBNull.Value);
      }
      if (_processorResponseCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@processorResponseCode", _processorResponseCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@processorResponseCode", DBNull.Value);
      }
      if (_processorResponseMessage.Length > 0)
      {
        cm.Parameters.AddWithValue("@processorResponseMessage", _processorResponseMessage);
      }
      else
      {
        cm.Parameters.AddWithValue("@processorResponseMessage", DBNull.Value);
      }
      if (_inqRepreasonCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@InqRepreasonCode", _inqRepreasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@InqRepreasonCode", DBNull.Value);
      }
      if (_requestDateTime.Length > 0)
      {
        cm.Parameters.AddWithValue("@requestDateTime", _requestDateTime);
      }
      else
      {
        cm.Parameters.AddWithValue("@requestDateTime", DBNull.Value);
      }
      if (_promoRepReasonCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@promoRepReasonCode", _promoRepReasonCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@promoRepReasonCode", DBNull.Value);
      }
    }

    /// <summary>
    /// Saves all eight collections in a fixed order on the caller's open connection, passing this
    /// object as the parent each time.
    /// </summary>
    private void UpdateChildren(SqlConnection cn)
    {
      // The order matches the fields, from splits to messages. If one Update throws, the
      // collections after it are not saved, and the exception propagates out of the DataPortal
      // method.
      _splits.Update(cn, this);
      _items.Update(cn, this);
      _itemPromos.Update(cn, this);
      _invoices.Update(cn, this);
      _promos.Update(cn, this);
      _missingFields.Update(cn, this);
      _invalidFields.Update(cn, this);
      _messages.Update(cn, this);
    }

    /// <summary>
    /// Reached through Save when the object is marked deleted; it reuses the criteria-based delete
    /// with this instance's key.
    /// </summary>
    protected override void DataPortal_DeleteSelf()
    {
      // Building a Criteria from _requestID lets deferred deletion (mark deleted, then Save) and
      // immediate deletion (DeleteFreewayResponse) share one code path.
      DataPortal_Delete(new FreewayResponse.Criteria(_requestID));
    }

    /// <summary>
    /// Opens its own connection for the delete; the using block closes it afterwards.
    /// </summary>
    private void DataPortal_Delete(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteDelete(cn, criteria);
      }
    }

    /// <summary>
    /// Runs the delete procedure keyed only by request ID; no child collection is touched from
    /// here.
    /// </summary>
    private void ExecuteDelete(SqlConnection cn, Criteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        // Only the request ID is passed, so this procedure alone decides which rows are removed.
        cm.CommandText = "DeleteFreewayREsponse";
        // The criteria value is passed as given, so a delete requested with an empty string sends
        // an empty string as the key.
        cm.Parameters.AddWithValue("@requestID", criteria.RequestID);
        cm.ExecuteNonQuery();
      }
    }
    #endregion
  }
}
