/*
 * Holds one read-only row of a bill list, built by the list's fetch from the current row of a
 * SafeDataReader. The private constructor calls Fetch, which copies each column into a backing
 * field in FetchObject. Columns that a result set may lack are read inside try blocks, so the
 * field keeps its default instead of failing the whole fetch. Most getters first call CSLA's
 * CanReadProperty, while the group declared first and IRBillID and PurchaseOrderNumbers return
 * their fields directly. Dates are held as SmartDate, so each has both a DateTime and a text form.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class IRBillListItem : ReadOnlyBase<IRBillListItem>
  {

    private int _documentID = 0;
    private int _documentReferenceID = 0;
    /// <summary>
    /// Today's date is only a placeholder until FetchObject overwrites it; its EmptyIsMin setting
    /// is what FetchObject passes back when reading the column.
    /// </summary>
    private SmartDate _documentDate = new SmartDate(DateTime.Today);
    private int _locationId = 0;
    private string _locationName = string.Empty;
    private decimal _balance;
    private bool _isVoided = false;
    private bool _readOnly = false;
    private int _supplierID = 0;
    private string _supplierName = string.Empty;
    private string _address1 = string.Empty;
    private string _address2 = string.Empty;
    private string _city = string.Empty;
    private string _state = string.Empty;
    private string _postalCode = string.Empty;
    private string _supplierReference = string.Empty;
    private SmartDate _dueDate = new SmartDate(DateTime.Today);
    private string _iRBillStatus = string.Empty;
    private string _memo = string.Empty;
    private int _paymentTermsID = 0;
    private string _paymentTerm = string.Empty;
    private string _lastModifiedBy = string.Empty;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
    private decimal _iROpenAmount = 0;
    private string _subtype = string.Empty;
    private int _companyId = 0;
    private string _companyName = string.Empty;
    /// <summary>
    /// Built with emptyIsMin false, so an empty posted or supplier invoice date counts as the
    /// latest possible date rather than the earliest; that setting is reused when the column is
    /// read.
    /// </summary>
    private SmartDate _postedDate = new SmartDate(false);
    private SmartDate _supplierInvoiceDate = new SmartDate(false);

    private int _irbillID = 0;
    private string _purchaseOrderNumbers = string.Empty;


    private string _supplierRefID = string.Empty;
    private string _LiabilityAccount = string.Empty;
    private bool _PayByStatement = false;
    private string _createdBy = string.Empty;
    private SmartDate _createdDateTime = new SmartDate();

    private string _voidReason = string.Empty;
    private string _voidMemo = string.Empty;

    private string _allocationDescription = string.Empty;
    private decimal _allocationAmount = 0;
    private string _allocationMemo = string.Empty;
    private string _allocationType = string.Empty;

    private int _lineCount = 0;
    private int _attachmentsCount = 0;

    public string SupplierRefID
    {
      get
      {
        return this._supplierRefID;
      }
    }

    public string LiabilityAccount
    {
      get
      {
        return this._LiabilityAccount;
      }
    }

    public bool PayByStatement
    {
      get
      {
        return this._PayByStatement;
      }
    }

    public string CreatedBy
    {
      get
      {
        return this._createdBy;
      }
    }

    /// <summary>
    /// Converts the stored SmartDate to DateTime; like the other getters in this first group, it
    /// does not call CanReadProperty.
    /// </summary>
    public DateTime CreatedDateTime
    {
      get
      {
        return (DateTime)this._createdDateTime;
      }
    }

    public string VoidReason
    {
      get
      {
        return this._voidReason;
      }
    }

    public string VoidMemo
    {
      get
      {
        return this._voidMemo;
      }
    }

    public string AllocationDescription
    {
      get
      {
        return this._allocationDescription;
      }
    }

    public decimal AllocationAmount
    {
      get
      {
        return this._allocationAmount;
      }
    }

    public string AllocationMemo
    {
      get
      {
        return this._allocationMemo;
      }
    }

    public string AllocationType
    {
      get
      {
        return this._allocationType;
      }
    }

    public int LineCount
    {
      get
      {
        return this._lineCount;
      }
    }

    public int AttachmentsCount
    {
      get
      {
        return this._attachmentsCount;
      }
    }

    /// <summary>
    /// True only when AttachmentsCount is at least 1; a count of 0, including the fallback used
    /// when the column cannot be read, gives false.
    /// </summary>
    public bool HasAttachments
    {
      get
      {
        if (this.AttachmentsCount <= 0)
          return false;
        else
          return true;
      }
    }


    /// <summary>
    /// Marks DocumentID as the primary key, and not an identity column, for designer-based data
    /// binding; GetIdValue returns the same field.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, false)]
    public int DocumentID
    {
      get
      {
        // The second argument makes CanReadProperty throw when the read is not allowed instead of
        // returning false; every checked getter below follows this pattern.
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

    public int LocationId
    {
      get
      {
        CanReadProperty("LocationId", true);
        return _locationId;
      }
    }

    public decimal Balance
    {
      get
      {
        CanReadProperty("Balance", true);
        return _balance;
      }
    }

    public bool IsVoided
    {
      get
      {
        CanReadProperty("IsVoided", true);
        return _isVoided;
      }
    }

    public DateTime DocumentDate
    {
      get
      {
        CanReadProperty("DocumentDate", true);
        return _documentDate.Date;
      }
    }

    /// <summary>
    /// Text form of the same SmartDate; an empty date yields a blank string rather than a boundary
    /// date.
    /// </summary>
    public string DocumentDateString
    {
      get
      {
        CanReadProperty("DocumentDateString", true);
        return _documentDate.Text;
      }
    }

    public bool ReadOnly
    {
      get
      {
        CanReadProperty("ReadOnly", true);
        return _readOnly;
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

    public int SupplierID
    {
      get
      {
        CanReadProperty("SupplierID", true);
        return _supplierID;
      }
    }

    public string SupplierName
    {
      get
      {
        CanReadProperty("SupplierName", true);
        return _supplierName;
      }
    }

    public string Address1
    {
      get
      {
        CanReadProperty("Address1", true);
        return _address1;
      }
    }

    public string Address2
    {
      get
      {
        CanReadProperty("Address2", true);
        return _address2;
      }
    }

    public string City
    {
      get
      {
        CanReadProperty("City", true);
        return _city;
      }
    }

    public string State
    {
      get
      {
        CanReadProperty("State", true);
        return _state;
      }
    }

    public string PostalCode
    {
      get
      {
        CanReadProperty("PostalCode", true);
        return _postalCode;
      }
    }

    public string SupplierReference
    {
      get
      {
        CanReadProperty("SupplierReference", true);
        return _supplierReference;
      }
    }

    public DateTime DueDate
    {
      get
      {
        CanReadProperty("DueDate", true);
        return _dueDate.Date;
      }
    }

    public string DueDateString
    {
      get
      {
        CanReadProperty("DueDateString", true);
        return _dueDate.Text;
      }
    }

    public string IRBillStatus
    {
      get
      {
        CanReadProperty("IRBillStatus", true);
        return _iRBillStatus;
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

    public int PaymentTermsID
    {
      get
      {
        CanReadProperty("PaymentTermsID", true);
        return _paymentTermsID;
      }
    }

    public string PaymentTerm
    {
      get
      {
        CanReadProperty("PaymentTerm", true);
        return _paymentTerm;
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

    public decimal IROpenAmount
    {
      get
      {
        CanReadProperty("IROpenAmount", true);
        return _iROpenAmount;
      }
    }

    public string Subtype
    {
      get
      {
        CanReadProperty("Subtype", true);
        return _subtype;
      }
    }

    public int CompanyId
    {
      get
      {
        CanReadProperty("CompanyId", true);
        return _companyId;
      }
    }

    public string CompanyName
    {
      get
      {
        CanReadProperty("CompanyName", true);
        return _companyName;
      }
    }

    public DateTime PostedDate
    {
      get
      {
        CanReadProperty("PostedDate", true);
        return _postedDate.Date;
      }
    }

    public DateTime SupplierInvoiceDate
    {
      get
      {
        CanReadProperty("SupplierInvoiceDate", true);
        return _supplierInvoiceDate.Date;
      }
    }

    public string SupplierInvoiceDateString
    {
      get
      {
        CanReadProperty("SupplierInvoiceDateString", true);
        return _supplierInvoiceDate.Text;
      }
    }

    public string PostedDateString
    {
      get
      {
        CanReadProperty("PostedDateString", true);
        return _postedDate.Text;
      }
    }

    public int IRBillID
    {
      get
      {
        return this._irbillID;
      }
    }

    public string PurchaseOrderNumbers
    {
      get
      {
        return this._purchaseOrderNumbers;
      }
    }

    /// <summary>
    /// CSLA uses this value as the object's identity, so two items with the same DocumentID are
    /// treated as the same object in comparisons.
    /// </summary>
    protected override object GetIdValue()
    {
      return _documentID;
    }


    /// <summary>
    /// No per-property rules are registered here, so the CanReadProperty calls fall back on
    /// whatever defaults CSLA applies.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    /// <summary>
    /// Internal, so only code in this assembly, such as IRBillList.ExecuteFetch, creates items; the
    /// reader must already be positioned on a row.
    /// </summary>
    internal static IRBillListItem GetIRBillListItem(SafeDataReader dr)
    {
      return new IRBillListItem(dr);
    }

    private IRBillListItem(SafeDataReader dr)
    {
      Fetch(dr);
    }

    /// <summary>
    /// Scalar columns are copied first; FetchChildren has no body, so nothing further is read from
    /// the row.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      this.FetchObject(dr);
      this.FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {

      // SafeDataReader turns database nulls into 0, empty strings or false, so these reads fail
      // only when a column is missing or has an incompatible type.
      this._documentID = dr.GetInt32("DocumentID");
      this._documentReferenceID = dr.GetInt32("DocumentReferenceID");
      this._locationId = dr.GetInt32("Location_ID");
      this._balance = dr.GetDecimal("Balance");
      this._isVoided = dr.GetBoolean("IsVoided");
      // Passing the field's own EmptyIsMin keeps the empty-date convention chosen at declaration;
      // a null DocumentDate becomes an empty SmartDate that counts as the minimum date.
      this._documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
      this._readOnly = dr.GetBoolean("ReadOnly");
      this._locationName = dr.GetString("Location_Name");
      this._supplierID = dr.GetInt32("SupplierID");
      this._supplierName = dr.GetString("SupplierName");
      this._address1 = dr.GetString("Address1");
      this._address2 = dr.GetString("Address2");
      this._city = dr.GetString("City");
      this._state = dr.GetString("State");
      this._postalCode = dr.GetString("PostalCode");
      this._supplierReference = dr.GetString("SupplierReference");
      this._dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
      this._iRBillStatus = dr.GetString("IRBillStatus");
      this._memo = dr.GetString("Memo");
      this._paymentTermsID = dr.GetInt32("PaymentTermsID");
      this._paymentTerm = dr.GetString("Payment_Term");
      this._lastModifiedBy = dr.GetString("Last_Modified_By");
      this._lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      // If IROpenAmount cannot be read, the field keeps 0 and the fetch continues.
      try
      {
        this._iROpenAmount = dr.GetDecimal("IROpenAmount");
      }
      catch
      {
      }
      this._subtype = dr.GetString("Subtype");
      this._companyId = dr.GetInt32("Company_ID");
      this._companyName = dr.GetString("Company_Name");
      this._postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
      this._supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate", _supplierInvoiceDate.EmptyIsMin);

      // Fields in one try block fall back together: if IRBillID is missing, PurchaseOrderNumbers
      // is not read either and both keep their defaults. If only PurchaseOrderNumbers is missing,
      // IRBillID keeps the value already read.
      try
      {
        this._irbillID = dr.GetInt32("IRBillID");
        this._purchaseOrderNumbers = dr.GetString("PurchaseOrderNumbers");
      }
      catch { }

      try
      {
        this._supplierRefID = dr.GetString("SupplierRefID");
      }
      catch { }

      try
      {
        this._LiabilityAccount = dr.GetString("LiabilityAccount");
        this._PayByStatement = dr.GetBoolean("PayByStatement");
      }
      catch { }

      try
      {
        this._createdBy = dr.GetString("CreatedBy");
        // Unlike the other date reads, no EmptyIsMin value is passed here.
        this._createdDateTime = dr.GetSmartDate("CreatedDateTime");
      }
      catch { }

      try
      {
        this._voidReason = dr.GetString("VoidReason");
        this._voidMemo = dr.GetString("VoidMemo");
      }
      catch { }

      // The four allocation fields are read in order; a failure at AllocationAmount, for example,
      // leaves the description set and the amount, memo and type at their defaults.
      try
      {
        this._allocationDescription = dr.GetString("AllocationDescription");
        this._allocationAmount = dr.GetDecimal("AllocationAmount");
        this._allocationMemo = dr.GetString("AllocationMemo");
        this._allocationType = dr.GetString("AllocationType");
      }
      catch { }

      // LineCount and AttachmentsCount are each read in their own try block and reset to 0 on
      // failure, so one unreadable column does not affect the other.
      try
      {
        this._lineCount = dr.GetInt32("LineCount");
      }
      catch
      {
        this._lineCount = 0;
      }

      try
      {
        this._attachmentsCount = dr.GetInt32("AttachmentsCount");
      }
      catch
      {
        this._attachmentsCount = 0;
      }
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
  }
}
