/*
 * Holds one reconciliation line as a CSLA child business object. A row from a SafeDataReader fills
 * the private fields, and each property setter checks access, tracks edits and re-runs that
 * property's rules. The parent Reconciliation saves the line by calling Insert, Update or
 * DeleteSelf inside its own SqlTransaction. Each call runs a stored procedure and reads back the
 * new row stamp, plus the new key on insert, so the object stays in step with its row. Empty
 * optional strings are sent as database nulls, and the parent's DocumentID is the one written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so CSLA can copy the object for undo and across the data portal. Only the
    /// internal factories below create it, and it is always marked as a child, so CSLA rejects a
    /// direct Save call on it.
    /// </summary>
    [Serializable]
    public class ReconDetail : BusinessBase<ReconDetail>
    {

    #region Business Methods

    private int _id;
    private int _documentID;
    private int _documentRefID;
    private decimal _amount;
    private byte[] _checkStamp;

    private int _transactionDetailID = 0;
    private int _fromDocumentID = 0;
    /// <summary>
    /// A new line defaults to today; a fetch replaces this with the Date column.
    /// </summary>
    private SmartDate _date = new SmartDate(DateTime.Today);

        /// <summary>
        /// Setting this always marks the object dirty, even when the value is unchanged. It is sent
        /// as null when empty.
        /// </summary>
        public string DetailMemo
        {
            get
            {
                return _detailMemo;
            }
            set
            {
                _detailMemo = value;
                PropertyHasChanged("DetailMemo");
            }
        }

    /// <summary>
    /// Every string field starts as empty rather than null, and the setters turn null into empty,
    /// so the Length checks in the parameter builders never meet a null.
    /// </summary>
    private string _documentType = string.Empty;
    private string _paymentType = string.Empty;
    private string _checkNumber = string.Empty;
    private string _payToDesc = string.Empty;
    private string _memo = string.Empty;

    /// <summary>
    /// Taken from the current CSLA principal when the object is constructed, so a new line carries
    /// the creating user. A fetched line overwrites it from Last_Modified_By.
    /// </summary>
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        private string _reference = string.Empty;
        private string _detailMemo = string.Empty;

        private bool _isFinal = false;

        public bool IsFinal
        {
            get
            {
                return _isFinal;
            }
            set
            {
                _isFinal = value;
                PropertyHasChanged("IsFinal");
            }
        }

        private bool _isSelected = false;

        /// <summary>
        /// Assigning this marks the object dirty, which lets Insert or Update go ahead. The flag
        /// itself is never sent to the database.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                PropertyHasChanged("IsSelected");
            }
        }

        /// <summary>
        /// An 8-byte buffer until a fetch replaces it; both stored procedures receive it unchanged.
        /// </summary>
        private byte[] _transactionDetailTimeStamp = new byte[8];

        public byte[] TransactionDetailTimeStamp
        {
            get
            {
                return _transactionDetailTimeStamp;
            }
            set
            {
                _transactionDetailTimeStamp = value;
                PropertyHasChanged("TransactionDetailTimeStamp");
            }
        }

        private bool _TransactionWasModified = false;

        /// <summary>
        /// Plain flag with no change tracking: setting it does not mark the object dirty and it is
        /// not persisted.
        /// </summary>
        public bool TransactionWasModified
        {
            get
            {
                return _TransactionWasModified;
            }
            set
            {
                _TransactionWasModified = value;
            }
        }

        /// <summary>
        /// Neither this nor ServiceIssueType marks the object dirty, and the data access code
        /// neither reads nor writes them; they hold only what callers set.
        /// </summary>
        private string _warrantyCustomerName = string.Empty;
        public string WarrantyCustomerName
        {
            get
            {
                return _warrantyCustomerName;
            }
            set
            {
                _warrantyCustomerName = value;
            }
        }
        private string _serviceIssueType = string.Empty;
        public string ServiceIssueType
        {
            get
            {
                return _serviceIssueType;
            }
            set
            {
                _serviceIssueType = value;
            }
        }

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
    /// Shared setter pattern: CanWriteProperty with true throws when writing is denied.
    /// PropertyHasChanged marks the object dirty, re-runs rules for that name and notifies
    /// bindings, and it fires only when the value really differs.
    /// </summary>
    public int DocumentID
    {
        get
        {
            CanReadProperty("DocumentID", true);
            return _documentID;
        }
        set
        {
            CanWriteProperty("DocumentID", true);
            if (!_documentID.Equals(value))
            {
                _documentID = value;
                PropertyHasChanged("DocumentID");
            }
        }
    }

        public int TransactionDetailID
        {
            get
            {
                CanReadProperty("TransactionDetailID", true);
                return _transactionDetailID;
            }
            set
            {
                CanWriteProperty("TransactionDetailID", true);
                if (!_transactionDetailID.Equals(value))
                {
                    _transactionDetailID = value;
                    PropertyHasChanged("TransactionDetailID");
                }
            }
        }

        public int FromDocumentID
        {
            get
            {
                CanReadProperty("FromDocumentID", true);
                return _fromDocumentID;
            }
            set
            {
                CanWriteProperty("FromDocumentID", true);
                if (!_fromDocumentID.Equals(value))
                {
                    _fromDocumentID = value;
                    PropertyHasChanged("FromDocumentID");
                }
            }
        }

    /// <summary>
    /// This setter raises a change for "Date", not "DateString", so the StringRequired rule on
    /// DateString is not re-run when the date is set this way.
    /// </summary>
    public DateTime Date
    {
        get
        {
            CanReadProperty("Date", true);
            return _date.Date;
        }
        set {
            CanWriteProperty("Date", true);
            if (!_date.Date.Equals(value))
            {
                _date = new SmartDate(value);
                PropertyHasChanged("Date");
            }
        }
    }

    /// <summary>
    /// Text form of the same SmartDate that Date exposes. Null becomes an empty string, and setting
    /// empty makes the date empty, which breaks the StringRequired rule on DateString.
    /// </summary>
    public string DateString
    {
        get
        {
            CanReadProperty("DateString", true);
            return _date.Text;
        }
        set
        {
            CanWriteProperty("DateString", true);
            if (value == null)
                value = string.Empty;
            if (!_date.Equals(value))
            {
                _date.Text = value;
                PropertyHasChanged("DateString");
            }
        }
    }

    public int DocumentRefID
    {
        get
        {
            CanReadProperty("DocumentRefID", true);
            return _documentRefID;
        }
        set
        {
            CanWriteProperty("DocumentRefID", true);
            if (!_documentRefID.Equals(value))
            {
                _documentRefID = value;
                PropertyHasChanged("DocumentRefID");
            }
        }
    }

    public string DocumentType
    {
        get
        {
            CanReadProperty("DocumentType", true);
            return _documentType;
        }
        set
        {
            CanWriteProperty("DocumentType", true);
            if (value == null)
                value = string.Empty;
            if (!_documentType.Equals(value))
            {
                _documentType = value;
                PropertyHasChanged("DocumentType");
            }
        }
    }

    public string PaymentType
    {
        get
        {
            CanReadProperty("PaymentType", true);
            return _paymentType;
        }
        set
        {
            CanWriteProperty("PaymentType", true);
            if (value == null) value = string.Empty;
            if (!_paymentType.Equals(value))
            {
                _paymentType = value;
                PropertyHasChanged("PaymentType");
            }
        }
    }

    public string CheckNumber
    {
        get
        {
            CanReadProperty("CheckNumber", true);
            return _checkNumber;
        }
        set
        {
            CanWriteProperty("CheckNumber", true);
            if (value == null)
                value = string.Empty;
            if (!_checkNumber.Equals(value))
            {
                _checkNumber = value;
                PropertyHasChanged("CheckNumber");
            }
        }
    }

    public string PayToDesc
    {
        get
        {
            CanReadProperty("PayToDesc", true);
            return _payToDesc;
        }
        set
        {
            CanWriteProperty("PayToDesc", true);
            if (value == null) value = string.Empty;
            if (!_payToDesc.Equals(value))
            {
                _payToDesc = value;
                PropertyHasChanged("PayToDesc");
            }
        }
    }

    public string Memo
    {
        get
        {
            CanReadProperty("Memo", true);
            return _memo;
        }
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

    /// <summary>
    /// Uses decimal.Equals, which compares values, so changing 10.0 to 10.00 raises no change and
    /// leaves the object clean.
    /// </summary>
    public decimal Amount
    {
        get
        {
            CanReadProperty("Amount", true);
            return _amount;
        }
        set {
            CanWriteProperty("Amount", true);
            if (!_amount.Equals(value))
            {
                _amount = value; PropertyHasChanged("Amount");
            }
        }
    }

    public string Reference
    {
        get
        {
            CanReadProperty("Reference", true);
            return _reference;
        }
        set
        {
            CanWriteProperty("Reference", true);
            if (value == null) value = string.Empty;
            if (!_reference.Equals(value))
            {
                _reference = value;
                PropertyHasChanged("Reference");
            }
        }
    }

    /// <summary>
    /// The rules require a non-empty value of at most 50 characters. A null assignment becomes "",
    /// so the StringRequired rule is broken.
    /// </summary>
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
    /// Read-only as a DateTime; change it through LastModifiedDateString, which edits the same
    /// SmartDate.
    /// </summary>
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

    /// <summary>
    /// CSLA uses this value for Equals, GetHashCode and ToString. Unsaved lines, whose _id is still
    /// 0, therefore compare equal to each other until an insert gives them keys.
    /// </summary>
    protected override object GetIdValue()
    {
        return _id;
    }

    #endregion

    #region Validation Rules

    /// <summary>
    /// Registers no rules yet. AddBusinessRules calls it after AddCommonRules, so rules added here
    /// run alongside the common ones.
    /// </summary>
    private void AddCustomRules()
    {
    }

    #endregion

    /// <summary>
    /// Rules are keyed by property name and fire only when PropertyHasChanged uses that exact name.
    /// Example: a 51-character DocumentType breaks the 50 limit and makes IsValid false, and the
    /// empty default breaks StringRequired. PaymentType, CheckNumber, PayToDesc and Memo have only
    /// length limits, so they may be empty.
    /// </summary>
    private void AddCommonRules()
    {
        ValidationRules.AddRule(CommonRules.StringRequired, "DateString");
        ValidationRules.AddRule(CommonRules.StringRequired, "DocumentType");
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentType", 50));
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentType", 50));
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CheckNumber", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PayToDesc", 50));
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
        ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
    }

    protected override void AddBusinessRules()
    {
        AddCommonRules();
        AddCustomRules();
    }

    /// <summary>
    /// No roles are registered here, so the CanReadProperty and CanWriteProperty calls fall back to
    /// CSLA's behaviour for properties without rules.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    #region Factory Methods

    /// <summary>
    /// Internal, so only code in this assembly, such as the parent, creates lines.
    /// </summary>
    internal static ReconDetail NewReconDetail()
    {
        return new ReconDetail();
    }

    internal static ReconDetail GetReconDetail(SafeDataReader dr)
    {
        return new ReconDetail(dr);
    }

    /// <summary>
    /// Rules are checked first so a new line starts with its broken rules listed, for one its empty
    /// DocumentType. MarkAsChild ties its saving to the parent.
    /// </summary>
    private ReconDetail()
    {
        ValidationRules.CheckRules();
        MarkAsChild();
    }

    /// <summary>
    /// Reads the reader's current row only; the caller positions and advances the reader.
    /// </summary>
    private ReconDetail(SafeDataReader dr)
    {
        MarkAsChild();
        Fetch(dr);
    }

    #endregion

    #region Data Access Methods

    /// <summary>
    /// Order matters. Fields are loaded first, then MarkOld flags the object as existing and clean,
    /// so Update runs only after a real edit. Rules are then checked against the loaded values.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
        FetchObject(dr);
        MarkOld();
        ValidationRules.CheckRules();
        FetchChildren(dr);
    }

    /// <summary>
    /// Writes fields directly, bypassing the setters, so loading raises no change events and does
    /// no authorization checks. GetInt32 and GetString on SafeDataReader return 0 or an empty
    /// string for null columns. The stamp columns use the raw indexer and a byte-array cast.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
        _id = dr.GetInt32("ReconDetailID");
        _documentID = dr.GetInt32("DocumentID");
        _transactionDetailID = dr.GetInt32("TransactionDetailID");
        _fromDocumentID = dr.GetInt32("FromDocumentID");
        _date = dr.GetSmartDate("Date", _date.EmptyIsMin);
        _documentRefID = dr.GetInt32("DocumentRefID");
        _documentType = dr.GetString("DocumentType");
        _paymentType = dr.GetString("PaymentType");
        _checkNumber = dr.GetString("CheckNumber");
        _payToDesc = dr.GetString("PayToDesc");
        _memo = dr.GetString("Memo");
        _amount = dr.GetDecimal("Amount");
        _lastModifiedBy = dr.GetString("Last_Modified_By");
        _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        _checkStamp = (byte[])dr["CheckStamp"];
        // Reference and DetailMemo are read inside empty catches. A result set without these
        // columns still loads, and the fields keep their empty defaults.
        try
        {
            _reference = dr.GetString("Reference");
        }
        catch
        {
        }

        try
        {
            _detailMemo = dr.GetString("DetailMemo");
        }
        catch
        {
        }
        _transactionDetailTimeStamp = (byte[])dr["TransactionDetailTimeStamp"];
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    /// <summary>
    /// Called by the parent for a line not yet stored; a line that is not dirty is skipped.
    /// Afterwards MarkOld makes it an existing clean object, so a later save goes through Update.
    /// </summary>
    internal void Insert(SqlTransaction tr, Reconciliation parent)
    {
        if (!IsDirty) return;
        ExecuteInsert(tr, parent);
        MarkOld();
        UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, Reconciliation parent)
    {
        using (SqlCommand cm = tr.Connection.CreateCommand())
        {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
            // Zero removes the ADO.NET command time limit, so the call waits until the procedure
            // finishes.
            cm.CommandTimeout = 0;
            cm.CommandText = "AddReconDetail";
            AddInsertParameters(cm, parent);
            cm.ExecuteNonQuery();

            // Output values are readable only after ExecuteNonQuery returns. The new key and stamp
            // replace the in-memory values so GetIdValue, Update and DeleteSelf refer to the
            // stored row.
            _id = (int)cm.Parameters["@NewReconDetailID"].Value;
            _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
        }
    }

    private void AddInsertParameters(SqlCommand cm, Reconciliation parent)
    {
        cm.Parameters.AddWithValue("@IsFinal", _isFinal);
        // The parent's DocumentID is written here, as in AddUpdateParameters. This line's own
        // DocumentID property goes to neither procedure.
        cm.Parameters.AddWithValue("@DocumentID", parent.DocumentID);
        cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
        cm.Parameters.AddWithValue("@FromDocumentID", _fromDocumentID);
        cm.Parameters.AddWithValue("@Date", _date.DBValue);
        cm.Parameters.AddWithValue("@DocumentRefID", _documentRefID);
        cm.Parameters.AddWithValue("@DocumentType", _documentType);
        // Each optional text field is sent as a database null when empty; a PaymentType of ""
        // becomes DBNull. DocumentType and Reference are always sent as strings, empty or not.
        if (_paymentType.Length > 0)
            cm.Parameters.AddWithValue("@PaymentType", _paymentType);
        else
            cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);
        if (_checkNumber.Length > 0)
            cm.Parameters.AddWithValue("@CheckNumber", _checkNumber);
        else
            cm.Parameters.AddWithValue("@CheckNumber", DBNull.Value);
        if (_payToDesc.Length > 0)
            cm.Parameters.AddWithValue("@PayToDesc", _payToDesc);
        else
            cm.Parameters.AddWithValue("@PayToDesc", DBNull.Value);
        if (_memo.Length > 0)
            cm.Parameters.AddWithValue("@Memo", _memo);
        else
            cm.Parameters.AddWithValue("@Memo", DBNull.Value);
        if (_detailMemo.Length > 0)
            cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
        else
            cm.Parameters.AddWithValue("@DetailMemo", DBNull.Value);
        cm.Parameters.AddWithValue("@TransactionDetailTimeStamp", _transactionDetailTimeStamp);
        cm.Parameters.AddWithValue("@Amount", _amount);
        cm.Parameters.AddWithValue("@Reference", _reference);
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
        cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        // The value passed here is replaced by what the procedure returns, because the direction
        // is set to output on the next line.
        cm.Parameters.AddWithValue("@NewReconDetailID", _id);
        cm.Parameters["@NewReconDetailID"].Direction = ParameterDirection.Output;
        cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
        // Typed as Timestamp so the procedure's row version comes back as an eight-byte array for
        // _checkStamp.
        cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
        cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Only dirty lines are written. MarkOld then clears the dirty flag, so repeating the parent's
    /// save does not resend an unchanged line.
    /// </summary>
    internal void Update(SqlTransaction tr, Reconciliation parent)
    {
        if (!IsDirty)
            return;
        if (IsDirty)
        {
            ExecuteUpdate(tr, parent);
            MarkOld();
        }
        UpdateChildren(tr);
    }

    private void ExecuteUpdate(SqlTransaction tr, Reconciliation parent)
    {
        using (SqlCommand cm = tr.Connection.CreateCommand())
        {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandTimeout = 0;
            cm.CommandText = "UpdateReconDetail";
            AddUpdateParameters(cm, parent);
            cm.ExecuteNonQuery();
            // Keeping the returned stamp means the next update sends the stamp the row now
            // carries.
            _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
        }
    }

    private void AddUpdateParameters(SqlCommand cm, Reconciliation parent)
    {
        cm.Parameters.AddWithValue("@IsFinal", _isFinal);
        cm.Parameters.AddWithValue("@ReconDetailID", _id);
        cm.Parameters.AddWithValue("@DocumentID", parent.DocumentID);
        cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
        cm.Parameters.AddWithValue("@FromDocumentID", _fromDocumentID);
        cm.Parameters.AddWithValue("@Date", _date.DBValue);
        cm.Parameters.AddWithValue("@DocumentRefID", _documentRefID);
        cm.Parameters.AddWithValue("@DocumentType", _documentType);
        if (_paymentType.Length > 0)
            cm.Parameters.AddWithValue("@PaymentType", _paymentType);
        else
            cm.Parameters.AddWithValue("@PaymentType", DBNull.Value);
        if (_checkNumber.Length > 0)
            cm.Parameters.AddWithValue("@CheckNumber", _checkNumber);
        else
            cm.Parameters.AddWithValue("@CheckNumber", DBNull.Value);
        if (_payToDesc.Length > 0)
            cm.Parameters.AddWithValue("@PayToDesc", _payToDesc);
        else
            cm.Parameters.AddWithValue("@PayToDesc", DBNull.Value);
        if (_memo.Length > 0)
            cm.Parameters.AddWithValue("@Memo", _memo);
        else
            cm.Parameters.AddWithValue("@Memo", DBNull.Value);
        if (_detailMemo.Length > 0)
            cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
        else
            cm.Parameters.AddWithValue("@DetailMemo", DBNull.Value);
        cm.Parameters.AddWithValue("@Amount", _amount);
        cm.Parameters.AddWithValue("@Reference", _reference);
        cm.Parameters.AddWithValue("@TransactionDetailTimeStamp", _transactionDetailTimeStamp);
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
        cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        // The current stamp goes in as @CheckStamp. The procedure's new stamp comes back through
        // @NewCheckStamp, an output that starts with the same value.
        cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
        cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
        cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
        cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
        cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    private void UpdateChildren(SqlTransaction tr)
    {
    }

    /// <summary>
    /// Skips lines that were never stored (IsNew) and lines that are not dirty. CSLA marks a
    /// deleted child dirty, so a normal delete passes the first check. After the row is removed,
    /// MarkNew flags the object as unsaved, so saving it again would insert it.
    /// </summary>
    internal void DeleteSelf(SqlTransaction tr)
    {
        if (!IsDirty)
            return;
        if (IsNew)
            return;
        ExecuteDelete(tr);
        MarkNew();
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
        using (SqlCommand cm = tr.Connection.CreateCommand())
        {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandTimeout = 0;
            cm.CommandText = "DeleteReconDetail";
            // Only the key is sent; no stamp goes with the delete.
            cm.Parameters.AddWithValue("@ReconDetailID", _id);
            cm.ExecuteNonQuery();
        }
    }
    #endregion
    }
}
