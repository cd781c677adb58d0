/*
 * Holds one ledger line of a transaction as a child object. The list creates it new or loads it
 * from the current reader row. When the header saves, it calls Insert, Update or DeleteSelf with
 * its own SqlTransaction and, where needed, itself as parent. The line's TransactionID is copied
 * from that parent at save time. The two surrogate keys only live in memory and are never read
 * from or written to the database. IsReconciled is loaded but never saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
  /// <summary>
  /// One ledger line of a Transaction (a child object): the account, its debit or credit amount
  /// and the account it refers to. Saved with the AddTransactionDetail, UpdateTransactionDetail
  /// and DeleteTransactionDetail stored procedures inside the header's SqlTransaction.
  /// </summary>
  [Serializable()]
  public class TransactionDetail : BusinessBase<TransactionDetail> {

    #region Business Methods

    #region Attributes
    /// <summary>
    /// Its setter calls neither CanWriteProperty nor PropertyHasChanged, so changing it never marks
    /// the line dirty and never triggers a save.
    /// </summary>
    private Guid _gSurrogateKey = Guid.Empty;
    /// <summary>
    /// Links this line to the document line that produced it before that line has a database id.
    /// Not stored.
    /// </summary>
    public Guid gSurrogateKey
    {
      get
      {
        return _gSurrogateKey;
      }
      set
      {
        _gSurrogateKey = value;
      }
    }

    /// <summary>
    /// Like gSurrogateKey, changing it leaves IsDirty untouched;
    /// TransactionDetails.FindDetailBySurrogateKey matches on this value.
    /// </summary>
    private int _surrogateKey;
    /// <summary>
    /// Integer form of the link to the producing document line. Not stored.
    /// </summary>
    public int SurrogateKey
    {
      get
      {
        return _surrogateKey;
      }
      set
      {
        _surrogateKey = value;
      }
    }
    #endregion

    #region Properties

    /// <summary>
    /// Zero until Insert stores the key returned by AddTransactionDetail.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int ID
    {
      get
      {
        CanReadProperty("ID", true);
        return _id;
      }
    }

    /// <summary>
    /// Read-only here; Insert and Update overwrite it with the parent's ID before writing.
    /// </summary>
    public int TransactionID
    {
      get
      {
        CanReadProperty("TransactionID", true);
        return _transactionID;
      }
    }

    /// <summary>
    /// Joins each broken rule's description followed by a newline; with no broken rules the result
    /// is an empty string.
    /// </summary>
    public string BrokenRules
    {
      get
      {
        StringBuilder sb = new StringBuilder();
        foreach (BrokenRule b in this.BrokenRulesCollection)
        {
          sb.Append(b.Description + Environment.NewLine);
        }
        return sb.ToString();
      }
    }

    /// <summary>
    /// Each setter below first checks write permission, then updates and marks the line changed
    /// only when the value actually differs, so assigning the same value keeps the line clean.
    /// </summary>
    public int DocumentLineID
    {
      get
      {
        CanReadProperty("DocumentLineID", true);
        return _documentLineID;
      }
      set
      {
        CanWriteProperty("DocumentLineID", true);
        if (!_documentLineID.Equals(value))
        {
          _documentLineID = value;
          PropertyHasChanged("DocumentLineID");
        }
      }
    }

    public int GLAccountID
    {
      get
      {
        CanReadProperty("GLAccountID", true);
        return _gLAccountID;
      }
      set
      {
        CanWriteProperty("GLAccountID", true);
        if (!_gLAccountID.Equals(value))
        {
          _gLAccountID = value;
          PropertyHasChanged("GLAccountID");
        }
      }
    }

    public String GlAccountDescription
    {
      get
      {
        CanReadProperty("GlAccountDescription", true);
        return _glAccountDescription;
      }
      set
      {
        CanWriteProperty("GlAccountDescription", true);
        if (value == null) value = string.Empty;
        if (!_glAccountDescription.Equals(value))
        {
          _glAccountDescription = value;
          PropertyHasChanged("GlAccountDescription");
        }
      }
    }

    public decimal AmountDebit
    {
      get
      {
        CanReadProperty("AmountDebit", true);
        return _amountDebit;
      }
      set
      {
        CanWriteProperty("AmountDebit", true);
        if (!_amountDebit.Equals(value))
        {
          _amountDebit = value;
          PropertyHasChanged("AmountDebit");
        }
      }
    }

    public decimal AmountCredit
    {
      get
      {
        CanReadProperty("AmountCredit", true);
        return _amountCredit;
      }
      set
      {
        CanWriteProperty("AmountCredit", true);
        if (!_amountCredit.Equals(value))
        {
          _amountCredit = value;
          PropertyHasChanged("AmountCredit");
        }
      }
    }

    public decimal Quantity
    {
      get
      {
        CanReadProperty("Quantity", true);
        return _quantity;
      }
      set
      {
        CanWriteProperty("Quantity", true);
        if (!_quantity.Equals(value))
        {
          _quantity = value;
          PropertyHasChanged("Quantity");
        }
      }
    }

    public DateTime PostedDate
    {
      get
      {
        CanReadProperty("PostedDate", true);
        // Both dates return the SmartDate's Date, so an unset date reads as DateTime.MaxValue,
        // because the fields start empty with emptyIsMin false.
        return _postedDate.Date;
      }
      set
      {
        CanWriteProperty("PostedDate", true);
        if (!_postedDate.Date.Equals(value))
        {
          // The SmartDate(DateTime) constructor uses the library's default empty setting, so
          // assigning DateTime.MinValue gives an empty date that DBValue saves as NULL.
          _postedDate = new Csla.SmartDate(value);
          PropertyHasChanged("PostedDate");
        }
      }
    }

    public DateTime DueDate
    {
      get
      {
        CanReadProperty("DueDate", true);
        return _dueDate.Date;
      }
      set
      {
        CanWriteProperty("DueDate", true);
        if (!_dueDate.Date.Equals(value))
        {
          _dueDate = new Csla.SmartDate(value);
          PropertyHasChanged("DueDate");
        }
      }
    }

    public int ReferencedAccountId
    {
      get
      {
        CanReadProperty("ReferencedAccountId", true);
        return _referencedAccountId;
      }
      set
      {
        CanWriteProperty("ReferencedAccountId", true);
        if (!_referencedAccountId.Equals(value))
        {
          _referencedAccountId = value;
          PropertyHasChanged("ReferencedAccountId");
        }
      }
    }

    public String ReferencedAccountDescription
    {
      get
      {
        CanReadProperty("ReferencedAccountDescription", true);
        return _referencedAccountDescription;
      }
      set
      {
        CanWriteProperty("ReferencedAccountDescription", true);
        if (value == null) value = string.Empty;
        if (!_referencedAccountDescription.Equals(value))
        {
          _referencedAccountDescription = value;
          PropertyHasChanged("ReferencedAccountDescription");
        }
      }
    }

    public Transaction.ReferenceType ReferenceType
    {
      get
      {
        CanReadProperty("ReferenceType", true);
        return _referenceType;
      }
      set
      {
        CanWriteProperty("ReferenceType", true);
        if (!_referenceType.Equals(value))
        {
          _referenceType = value;
          PropertyHasChanged("ReferenceType");
        }
      }
    }

    public int PayToID
    {
      get
      {
        CanReadProperty("PayToID", true);
        return _payToID;
      }
      set
      {
        CanWriteProperty("PayToID", true);
        if (!_payToID.Equals(value))
        {
          _payToID = value;
          PropertyHasChanged("PayToID");
        }
      }
    }

    public bool IgnoreSalesHistory
    {
      get
      {
        CanReadProperty("IgnoreSalesHistory", true);
        return _ignoreSalesHistory;
      }
      set
      {
        CanWriteProperty("IgnoreSalesHistory", true);
        if (!_ignoreSalesHistory.Equals(value))
        {
          _ignoreSalesHistory = value;
          PropertyHasChanged("IgnoreSalesHistory");
        }
      }
    }

    /// <summary>
    /// A line already matched on a bank reconciliation; its transaction can no longer change.
    /// </summary>
    public bool IsReconciled
    {
      get
      {
        CanReadProperty("IsReconciled", true);
        return _isReconciled;
      }
    }

    protected override object GetIdValue()
    {
      return _id;
    }
    #endregion

    #region Validation & Business Rules

    protected override void AddBusinessRules()
    {
    }

    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Attributes

    private int _id;
    private int _transactionID;
    private int _documentLineID;
    private int _gLAccountID;
    private String _glAccountDescription = "";
    private decimal _amountDebit;
    private decimal _amountCredit;
    private decimal _quantity;
    /// <summary>
    /// An empty SmartDate with emptyIsMin false, so DBValue writes NULL until a date is assigned.
    /// </summary>
    private Csla.SmartDate _postedDate = new SmartDate(false);
    private Csla.SmartDate _dueDate = new SmartDate(false);
    private int _referencedAccountId;
    private String _referencedAccountDescription = "";
    private Transaction.ReferenceType _referenceType = Transaction.ReferenceType.eNA;
    private int _payToID;
    private bool _ignoreSalesHistory;
    private bool _isReconciled;

    #endregion

    #region Constructors, Factory Methods, Data Access Methods

    /// <summary>
    /// Private constructor restricts direct creation of object.
    /// </summary>
    private TransactionDetail()
    {
    }

    /// <summary>
    /// MarkAsChild ties the new line to its parent's save, so it is written only through
    /// TransactionDetails.Update.
    /// </summary>
    internal static TransactionDetail NewTransactionDetail()
    {
      TransactionDetail detail = new TransactionDetail();
      detail.ValidationRules.CheckRules();
      detail.MarkAsChild();
      return detail;
    }

    /// <summary>
    /// Expects the reader to be positioned on the line's row already.
    /// </summary>
    internal static TransactionDetail GetTransactionDetail(SafeDataReader dr)
    {
      TransactionDetail detail = new TransactionDetail();
      detail.MarkAsChild();
      detail.Fetch(dr);
      return detail;
    }

    private void Fetch(SafeDataReader dr)
    {
      _id = dr.GetInt32("TransactionDetailID");
      _transactionID = dr.GetInt32("TransactionID");
      _documentLineID = dr.GetInt32("DocumentLineID");
      _gLAccountID = dr.GetInt32("GLAccountID");
      _glAccountDescription = dr.GetString("GL_Account_Description");
      _amountDebit = dr.GetDecimal("AmountDebit");
      _amountCredit = dr.GetDecimal("AmountCredit");
      _quantity = dr.GetDecimal("Quantity");
      // Passing the field's own EmptyIsMin keeps NULL columns as empty dates with the same setting
      // as a new line.
      _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
      _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
      _referencedAccountId = dr.GetInt32("Referenced_Account_ID");
      _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
      // The column's integer is cast straight to the enum, so a value with no named member is kept
      // as a bare number.
      _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
      _payToID = dr.GetInt32("PayToID");
      _ignoreSalesHistory = dr.GetBoolean("IgnoreSalesHistory");
      _isReconciled = dr.GetBoolean("IsReconciled");

      // we are loading an existing object from the database
      // so it is no longer new
      MarkOld();
      ValidationRules.CheckRules();
    }

    internal void Insert(SqlTransaction tr, Transaction parent)
    {
      // A new line nobody edited is skipped, so it stays new and nothing is written for it.
      if (!IsDirty) return;

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddTransactionDetail";
        // The key is taken from the parent at save time, so lines added before the header had an
        // id still get the right value.
        _transactionID = parent.ID;
        AddParameters(cm);
        // The starting value 0 only sets the parameter's type; the procedure returns the new key.
        cm.Parameters.AddWithValue("@NewTransactionDetailID", _id);
        cm.Parameters["@NewTransactionDetailID"].Direction = ParameterDirection.Output;
        cm.ExecuteNonQuery();
        _id = (int)(cm.Parameters["@NewTransactionDetailID"].Value);
      }
      // Marks the row as existing and clean, so the next save goes through Update instead of
      // Insert.
      MarkOld();
    }

    internal void Update(SqlTransaction tr, Transaction parent)
    {
      if (!IsDirty) return;

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateTransactionDetail";
        _transactionID = parent.ID;
        // The stored row is found by ID, while the shared parameters from AddParameters replace
        // every stored column.
        cm.Parameters.AddWithValue("@TransactionDetailID", _id);
        AddParameters(cm);
        cm.ExecuteNonQuery();
      }
      MarkOld();
    }

    private void AddParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@TransactionID", _transactionID);
      cm.Parameters.AddWithValue("@DocumentLineID", _documentLineID);
      cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
      cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
      cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
      cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
      cm.Parameters.AddWithValue("@Quantity", _quantity);
      cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
      cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
      // An id of 0 means no referenced account and is sent as NULL; PayToID below follows the same
      // rule.
      if (_referencedAccountId != 0)
        cm.Parameters.AddWithValue("@Referenced_Account_ID", _referencedAccountId);
      else
        cm.Parameters.AddWithValue("@Referenced_Account_ID", DBNull.Value);
      cm.Parameters.AddWithValue("@Referenced_Account_Description", _referencedAccountDescription);
      cm.Parameters.AddWithValue("@ReferenceType", (int)_referenceType);
      if (_payToID != 0)
        cm.Parameters.AddWithValue("@PayToID", _payToID);
      else
        cm.Parameters.AddWithValue("@PayToID", DBNull.Value);
      cm.Parameters.AddWithValue("@IgnoreSalesHistory", _ignoreSalesHistory);
    }

    internal void DeleteSelf(SqlTransaction tr)
    {
      // if we're new then don't update the database
      if (IsNew) return;

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteTransactionDetail";
        cm.Parameters.AddWithValue("@TransactionDetailID", _id);
        cm.ExecuteNonQuery();
      }
      // The row is gone, so the line is marked new again; saving it once more would insert a fresh
      // row.
      MarkNew();
    }

    #endregion

    #endregion
  }
}
