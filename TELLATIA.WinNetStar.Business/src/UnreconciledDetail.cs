/*
 * Holds one unreconciled transaction-detail row as an editable CSLA child object, read from a data
 * reader and written back through stored procedures. A parent creates it either new, with a
 * transaction detail ID, or from a reader positioned on a row. It never opens its own connection,
 * so Insert, Update and DeleteSelf run on a connection the caller supplies. Setters record changes
 * through PropertyHasChanged, and the rules in AddBusinessRules decide validity. IsDirty and IsNew
 * decide which procedure runs, and several optional columns are sent as nulls when their field
 * holds 0 or an empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]public class UnreconciledDetail : BusinessBase<UnreconciledDetail>
    {

        #region private variables
        private int _transactionDetailID;
        private int _gLAccountID;
        /// <summary>
        /// String fields start as empty strings, so the setters' Equals checks and the Length tests
        /// in the parameter builders never meet null.
        /// </summary>
        private string _glAccountDescription = string.Empty;
        private decimal _amountDebit;
        private decimal _amountCredit;
        private int _documentID;
        private int _depositID;
        private int _reconID;
        private int _documentTypeID;
        private string _documentTypeDescription = string.Empty;
        private int _documentReferenceID;
        private int _locationId;
        /// <summary>
        /// The posted date starts as an empty SmartDate, while the document date starts at today's
        /// date, so a new object already passes the required DocumentDateString rule.
        /// </summary>
        private SmartDate _postedDate = new SmartDate(false);
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private string _paymentSubtype = string.Empty;
        private string _paymentReference = string.Empty;
        private string _organizationName = string.Empty;
        private string _memo = string.Empty;
        private string _reference = string.Empty;
        private string _detailMemo = string.Empty;
        /// <summary>
        /// Filled from the OldTimeStamp column on fetch and exposed read-only; neither the insert
        /// nor the update procedure receives it.
        /// </summary>
        private byte[] _oldTimeStamp = new byte[8];
        private string _warrantyCustomerName = string.Empty;
        [NotUndoable]private byte[] _checkStamp = new byte[8];

        #endregion

        #region properties

        /// <summary>
        /// DetailMemo, OldTimeStamp and WarrantyCustomerName have no setters and do no read check;
        /// only FetchObject assigns them.
        /// </summary>
        public string DetailMemo
        {
            get { return _detailMemo; }
        }

        public byte[] OldTimeStamp
        {
            get { return _oldTimeStamp; }
        }

        public string WarrantyCustomerName
        {
            get { return _warrantyCustomerName; }
        }


        /// <summary>
        /// DataObjectField marks this as the primary key but not an identity column for
        /// data-binding tools. It has no setter because the factory or the reader fixes the ID.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int TransactionDetailID
        {
            get 
            {
                // The true argument makes CanReadProperty throw rather than return false when the
                // read is not allowed. Every checked property follows this pattern.
                CanReadProperty("TransactionDetailID", true);
                return _transactionDetailID;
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
                // Assigning an equal value does nothing, so the object is not marked dirty and no
                // change notification is raised.
                if (!_gLAccountID.Equals(value))
                {
                    _gLAccountID = value;
                    PropertyHasChanged("GLAccountID");
                }
            }
        }

        public string GlAccountDescription
        {
            get
            {
                CanReadProperty("GlAccountDescription", true);
                return _glAccountDescription;
            }
            set
            {
                CanWriteProperty("GlAccountDescription", true);
                // Null is stored as an empty string, so clearing the field and setting it to ""
                // behave alike and the StringRequired rule sees an empty value.
                if (value == null)
                    value = String.Empty;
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

        /// <summary>
        /// Signed amount: a positive debit wins; otherwise the credit is negated. Debit 10 with
        /// credit 0 gives 10, and debit 0 with credit 25.50 gives -25.50. Debit 10 with credit 5
        /// gives 10, because the credit is ignored. Unlike most properties it does no read check.
        /// </summary>
        public decimal Amount
        {
            get
            {
                if (_amountDebit > 0)
                    return _amountDebit;
                else
                    return _amountCredit * -1;
            }
        }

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

        public int DepositID
        {
            get
            {
                CanReadProperty("DepositID", true);
                return _depositID;
            }
            set
            {
                CanWriteProperty("DepositID", true);
                if (!_depositID.Equals(value))
                {
                    _depositID = value;
                    PropertyHasChanged("DepositID");
                }
            }
        }

        public int ReconID
        {
            get
            {
                CanReadProperty("ReconID", true);
                return _reconID;
            }
            set
            {
                CanWriteProperty("ReconID", true);
                if (!_reconID.Equals(value))
                {
                    _reconID = value;
                    PropertyHasChanged("ReconID");
                }
            }
        }

        public int DocumentTypeID
        {
            get
            {
                CanReadProperty("DocumentTypeID", true);
                return _documentTypeID;
            }
            set
            {
                CanWriteProperty("DocumentTypeID", true);
                if (!_documentTypeID.Equals(value))
                {
                    _documentTypeID = value;
                    PropertyHasChanged("DocumentTypeID");
                }
            }
        }

        public string DocumentTypeDescription
        {
            get
            {
                CanReadProperty("DocumentTypeDescription", true);
                return _documentTypeDescription;
            }
            set
            {
                CanWriteProperty("DocumentTypeDescription", true);
                if (value == null)
                    value = String.Empty;
                if (!_documentTypeDescription.Equals(value))
                {
                    _documentTypeDescription = value;
                    PropertyHasChanged("DocumentTypeDescription");
                }
            }
        }

        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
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


        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        /// <summary>
        /// Read-only DateTime view; edits go through PostedDateString. The field was created with
        /// emptyIsMin false, so an empty posted date reads as DateTime.MaxValue.
        /// </summary>
        public DateTime PostedDate
        {
            get
            {
                CanReadProperty("PostedDate", true);
                return _postedDate.Date;
            }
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
                // Null becomes "", which SmartDate takes as an empty date.
                if (value == null) value = "";
                if (!_postedDate.Equals(value))
                {
                    _postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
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
                if (value == null) value = "";
                if (!_documentDate.Equals(value))
                {
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }

        public string PaymentSubtype
        {
            get
            {
                CanReadProperty("PaymentSubtype", true);
                return _paymentSubtype;
            }
            set
            {
                CanWriteProperty("PaymentSubtype", true);
                if (value == null)
                    value = String.Empty;
                if (!_paymentSubtype.Equals(value))
                {
                    _paymentSubtype = value;
                    PropertyHasChanged("PaymentSubtype");
                }
            }
        }

        public string PaymentReference
        {
            get
            {
                CanReadProperty("PaymentReference", true);
                return _paymentReference;
            }
            set
            {
                CanWriteProperty("PaymentReference", true);
                if (value == null)
                    value = String.Empty;
                if (!_paymentReference.Equals(value))
                {
                    _paymentReference = value;
                    PropertyHasChanged("PaymentReference");
                }
            }
        }

        public string OrganizationName
        {
            get
            {
                CanReadProperty("OrganizationName", true);
                return _organizationName;
            }
            set
            {
                CanWriteProperty("OrganizationName", true);
                if (value == null)
                    value = String.Empty;
                if (!_organizationName.Equals(value))
                {
                    _organizationName = value;
                    PropertyHasChanged("OrganizationName");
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
                if (value == null)
                    value = String.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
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
                if (value == null)
                    value = String.Empty;
                if (!_reference.Equals(value))
                {
                    _reference = value;
                    PropertyHasChanged("Reference");
                }
            }
        }


	#endregion

        #region ExtraCode

	/// <summary>
	/// CSLA uses this value as the object's identity when comparing instances, so two objects with
	/// the same TransactionDetailID count as equal.
	/// </summary>
	protected override object GetIdValue()
	{
	    return _transactionDetailID;
	}

        #endregion

        #region validation rules

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Three fields are required: GlAccountDescription, DocumentDateString and
        /// OrganizationName. The numbers are maximum character counts, so an OrganizationName of 41
        /// characters breaks its rule. A new object starts with an empty description and
        /// organization name, so it stays invalid until both are set.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "GlAccountDescription");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlAccountDescription", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentTypeDescription", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "DocumentDateString");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentSubtype", 25));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentReference", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "OrganizationName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OrganizationName", 40));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
        }
        /// <summary>
        /// Common rules are registered first, then the custom ones; AddCustomRules currently adds
        /// none.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

 

        #endregion

        #region authorization rules
        /// <summary>
        /// No roles are registered here, so the read and write checks find no restrictions specific
        /// to this type.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region factory methods

        /// <summary>
        /// Internal factories mean only code in this assembly, such as a parent collection, creates
        /// these children. One builds a fresh row; the other reads the reader's current row.
        /// </summary>
        internal static UnreconciledDetail NewUnreconciledDetail(int transactionDetailID)
        {
            return new UnreconciledDetail(transactionDetailID);
        }

        internal static UnreconciledDetail GetUnreconciledDetail(SafeDataReader dr)
        {
            return new UnreconciledDetail(dr);
        }

        private UnreconciledDetail(int transactionDetailID)
        {
            _transactionDetailID = transactionDetailID;
            // Rules run on the default values straight away, so IsValid and the broken-rule
            // messages are right before any edit. MarkAsChild then lets the object be saved only
            // through its parent.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private UnreconciledDetail(SafeDataReader dr)
        {
            MarkAsChild();
            // The reader must already be on a row; nothing here calls Read.
            Fetch(dr);
        }
        #endregion

        #region data access

        /// <summary>
        /// The order matters. MarkOld after loading clears the new and dirty flags, so a fetched
        /// row is later updated rather than inserted. Rules are then checked on the loaded values
        /// instead of the defaults.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            // Column names differ from property names, often by underscores, so this list must
            // match the result columns of the procedure the parent runs.
            _glAccountDescription = dr.GetString("GL_Account_Description");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _documentID = dr.GetInt32("DocumentID");
            _depositID = dr.GetInt32("DepositID");
            _reconID = dr.GetInt32("ReconID");
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _locationId = dr.GetInt32("Location_ID");
            // GetSmartDate turns a null column into an empty date and keeps the field's emptyIsMin
            // setting.
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _paymentSubtype = dr.GetString("Payment_SubType");
            _paymentReference = dr.GetString("PaymentReference");
            _organizationName = dr.GetString("Organization_Name");
            _memo = dr.GetString("Memo");
            // Read through the indexer rather than a typed getter, so the column's value is cast
            // directly to a byte array.
            _oldTimeStamp = (byte[]) dr["OldTimeStamp"];
            // These three columns may be missing from a result set. If reading one throws, the
            // field keeps its empty-string default.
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
            try
            {
                _warrantyCustomerName = dr.GetString("WarrantyCustomerName");
            }
            catch
            {

            }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// An object with no unsaved changes is skipped without touching the database. After the
        /// insert, MarkOld makes later saves go through Update.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 means no time limit for the procedure.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddUnreconciledDetail";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Optional values go in as DBNull: a DepositID or ReconID of 0, or an empty document type
        /// description, payment subtype, payment reference or memo. For example, DepositID 0 sends
        /// NULL and DepositID 17 sends 17. Dates use SmartDate.DBValue, which gives DBNull for an
        /// empty date. GlAccountDescription and OrganizationName always go in as strings, even when
        /// empty.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            if (_depositID != 0)
            {
                cm.Parameters.AddWithValue("@DepositID", _depositID);
            }
            else
            {
                cm.Parameters.AddWithValue("@DepositID", System.DBNull.Value);
            }
            if (_reconID != 0)
            {
                cm.Parameters.AddWithValue("@ReconID", _reconID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReconID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            if (_documentTypeDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            if (_paymentSubtype.Length > 0)
            {
                cm.Parameters.AddWithValue("@Payment_SubType", _paymentSubtype);
            }
            else
            {
                cm.Parameters.AddWithValue("@Payment_SubType", System.DBNull.Value);
            }
            if (_paymentReference.Length > 0)
            {
                cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
            }
            else
            {
                cm.Parameters.AddWithValue("@PaymentReference", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Organization_Name", _organizationName);
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            }
        }


        /// <summary>
        /// Clean objects are skipped. Otherwise the update procedure runs and MarkOld clears the
        /// dirty flag, so the same values are not written twice.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (IsDirty)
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
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateUnreconciledDetail";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds the same parameters, with the same null mapping, as AddInsertParameters; keep
        /// both lists in step when a column changes.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            if (_depositID != 0)
            {
                cm.Parameters.AddWithValue("@DepositID", _depositID);
            }
            else
            {
                cm.Parameters.AddWithValue("@DepositID", System.DBNull.Value);
            }
            if (_reconID != 0)
            {
                cm.Parameters.AddWithValue("@ReconID", _reconID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReconID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            if (_documentTypeDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            if (_paymentSubtype.Length > 0)
            {
                cm.Parameters.AddWithValue("@Payment_SubType", _paymentSubtype);
            }
            else
            {
                cm.Parameters.AddWithValue("@Payment_SubType", System.DBNull.Value);
            }
            if (_paymentReference.Length > 0)
            {
                cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
            }
            else
            {
                cm.Parameters.AddWithValue("@PaymentReference", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Organization_Name", _organizationName);
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            }
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Deletes only when the object has unsaved changes and already exists in the database,
        /// because a new object has no stored row to remove. Afterwards MarkNew flags it as new, so
        /// saving it again would insert it.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            if (IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteUnreconciledDetail";
                // The row is found by its transaction detail ID alone.
                cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
