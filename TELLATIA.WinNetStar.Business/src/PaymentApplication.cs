/*
 * Represents one link between a payment and an open item as an editable CSLA child, and persists
 * it inside a SQL transaction the caller owns. Fetch fills both the stored link fields and a set
 * of open-item display fields, then marks the object clean and selected. NewPaymentApplication
 * gives a blank, unselected one. Setters check permissions and flag changes, and Insert and Update
 * run only when the object is dirty. All three data methods enlist their commands in the given
 * transaction, so child writes share the caller's commit or rollback. Only seven link fields plus
 * the key are written back; the display fields are load-only.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One application of a payment to an open item (editable child): the transaction line paid,
    /// the amount applied and what the open item shows (amount due, due date, payor). Saved with
    /// AddPaymentApplication, UpdatePaymentApplication and DeletePaymentApplication inside the
    /// master document's transaction.
    /// </summary>
    [Serializable()]
    public class PaymentApplication : BusinessBase<PaymentApplication>
    {
        #region Business Methods

        private int _paymentApplicationID;
        private int _parentID;
        private int _transactionDetailID;
        private int _parentTransactionDetailID;
        private int _creditTransactionID;
        private int _documentReferenceID;
        private decimal _amountApplied;
        private int _paymentTermOverrideID;
        /// <summary>
        /// The fields from here through _headerMemo are filled by Fetch and never sent by
        /// AddParameters. Changing them through their setters marks the object dirty without
        /// altering what is stored.
        /// </summary>
        private decimal _transactionAmount;
        private SmartDate _transactionDate = new SmartDate(false);
        private string _documentType = string.Empty;
        private int _invoiceNumber;
        private decimal _amountDue;
        private int _documentCheckID;
        /// <summary>
        /// Holds eight zero bytes until Fetch replaces the array with the column's value.
        /// </summary>
        private byte[] _documentCheckStamp = new byte[8];
        private string _homeLocation = string.Empty;
        private int _payorID;
        private string _payorName = string.Empty;
        private SmartDate _dueDate = new SmartDate(false);
        private string _headerMemo = string.Empty;
        /// <summary>
        /// Set only by Fetch, so a new application always reports false.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// True when the row is flagged read only in the database and can no longer be changed.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
        }

        /// <summary>
        /// Joins the description of each broken rule, each followed by a newline. Nothing broken
        /// gives an empty string.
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
        /// Key and identity column for data-binding designers. It has no setter because only Fetch
        /// and Insert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int PaymentApplicationID
        {
            get
            {
                // A denied read throws rather than returning a value.
                CanReadProperty("PaymentApplicationID", true);
                return _paymentApplicationID;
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
                // Assigning the current value is ignored. A change goes through
                // PropertyHasChanged, making the object dirty so the parent's save will call
                // Insert or Update for it.
                if (!_transactionDetailID.Equals(value))
                {
                    _transactionDetailID = value;
                    PropertyHasChanged("TransactionDetailID");
                }
            }
        }

        public int ParentTransactionDetailID
        {
            get
            {
                CanReadProperty("ParentTransactionDetailID", true);
                return _parentTransactionDetailID;
            }
            set
            {
                CanWriteProperty("ParentTransactionDetailID", true);
                if (!_parentTransactionDetailID.Equals(value))
                {
                    _parentTransactionDetailID = value;
                    PropertyHasChanged("ParentTransactionDetailID");
                }
            }
        }

        public int CreditTransactionID
        {
            get
            {
                CanReadProperty("CreditTransactionID", true);
                return _creditTransactionID;
            }
            set
            {
                CanWriteProperty("CreditTransactionID", true);
                if (!_creditTransactionID.Equals(value))
                {
                    _creditTransactionID = value;
                    PropertyHasChanged("CreditTransactionID");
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

        public decimal AmountApplied
        {
            get
            {
                CanReadProperty("AmountApplied", true);
                return _amountApplied;
            }
            set
            {
                CanWriteProperty("AmountApplied", true);
                // AmountApplied is one of the seven values AddParameters writes, so changing it
                // changes the stored row at the next save.
                if (!_amountApplied.Equals(value))
                {
                    _amountApplied = value;
                    PropertyHasChanged("AmountApplied");
                }
            }
        }

        public int PaymentTermOverrideID
        {
            get
            {
                CanReadProperty("PaymentTermOverrideID", true);
                return _paymentTermOverrideID;
            }
            set
            {
                CanWriteProperty("PaymentTermOverrideID", true);
                if (!_paymentTermOverrideID.Equals(value))
                {
                    _paymentTermOverrideID = value;
                    PropertyHasChanged("PaymentTermOverrideID");
                }
            }
        }

        public decimal TransactionAmount
        {
            get
            {
                CanReadProperty("TransactionAmount", true);
                return _transactionAmount;
            }
            set
            {
                CanWriteProperty("TransactionAmount", true);
                if (!_transactionAmount.Equals(value))
                {
                    _transactionAmount = value;
                    PropertyHasChanged("TransactionAmount");
                }
            }
        }

        public DateTime TransactionDate
        {
            get
            {
                CanReadProperty("TransactionDate", true);
                return _transactionDate.Date;
            }
            set
            {
                CanWriteProperty("TransactionDate", true);
                if (!_transactionDate.Date.Equals(value))
                {
                    _transactionDate = new SmartDate(value);
                    PropertyHasChanged("TransactionDate");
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
                // Null becomes an empty string, so the field never holds null and Equals below
                // cannot throw.
                if (value == null) value = string.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        public int InvoiceNumber
        {
            get
            {
                CanReadProperty("InvoiceNumber", true);
                return _invoiceNumber;
            }
            set
            {
                CanWriteProperty("InvoiceNumber", true);
                if (!_invoiceNumber.Equals(value))
                {
                    _invoiceNumber = value;
                    PropertyHasChanged("InvoiceNumber");
                }
            }
        }

        public decimal AmountDue
        {
            get
            {
                CanReadProperty("AmountDue", true);
                return _amountDue;
            }
            set
            {
                CanWriteProperty("AmountDue", true);
                if (!_amountDue.Equals(value))
                {
                    _amountDue = value;
                    PropertyHasChanged("AmountDue");
                }
            }
        }

        public int DocumentCheckID
        {
            get
            {
                CanReadProperty("DocumentCheckID", true);
                return _documentCheckID;
            }
            set
            {
                CanWriteProperty("DocumentCheckID", true);
                if (!_documentCheckID.Equals(value))
                {
                    _documentCheckID = value;
                    PropertyHasChanged("DocumentCheckID");
                }
            }
        }

        public byte[] DocumentCheckStamp
        {
            get
            {
                CanReadProperty("DocumentCheckStamp", true);
                return _documentCheckStamp;
            }
            set
            {
                CanWriteProperty("DocumentCheckStamp", true);
                // Equals on an array compares references, so assigning a different array with the
                // same bytes still counts as a change and marks the object dirty.
                if (!_documentCheckStamp.Equals(value))
                {
                    _documentCheckStamp = value;
                    PropertyHasChanged("DocumentCheckStamp");
                }
            }
        }

        public string HomeLocation
        {
            get
            {
                CanReadProperty("HomeLocation", true);
                return _homeLocation;
            }
            set
            {
                CanWriteProperty("HomeLocation", true);
                if (value == null) value = string.Empty;
                if (!_homeLocation.Equals(value))
                {
                    _homeLocation = value;
                    PropertyHasChanged("HomeLocation");
                }
            }
        }

        public int PayorID
        {
            get
            {
                CanReadProperty("PayorID", true);
                return _payorID;
            }
            set
            {
                CanWriteProperty("PayorID", true);
                if (!_payorID.Equals(value))
                {
                    _payorID = value;
                    PropertyHasChanged("PayorID");
                }
            }
        }

        public string PayorName
        {
            get
            {
                CanReadProperty("PayorName", true);
                return _payorName;
            }
            set
            {
                CanWriteProperty("PayorName", true);
                if (value == null) value = string.Empty;
                if (!_payorName.Equals(value))
                {
                    _payorName = value;
                    PropertyHasChanged("PayorName");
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
                    _dueDate = new SmartDate(value);
                    PropertyHasChanged("DueDate");
                }
            }
        }

        public string HeaderMemo
        {
            get
            {
                CanReadProperty("HeaderMemo", true);
                return _headerMemo;
            }
            set
            {
                CanWriteProperty("HeaderMemo", true);
                if (value == null) value = string.Empty;
                if (!_headerMemo.Equals(value))
                {
                    _headerMemo = value;
                    PropertyHasChanged("HeaderMemo");
                }
            }
        }

        public int PaymentID
        {
            get
            {
                CanReadProperty("PaymentID", true);
                return _parentID;
            }
            set
            {
                CanWriteProperty("PaymentID", true);
                if (!_parentID.Equals(value))
                {
                    _parentID = value;
                    PropertyHasChanged("PaymentID");
                }
            }
        }

        /// <summary>
        /// A plain field outside CSLA tracking: its setter skips the permission check and
        /// PropertyHasChanged. Toggling it therefore never makes the object dirty or causes a save
        /// by itself. New applications start false.
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// Whether the application is kept when the payment is saved. Saved applications load
        /// selected. Not stored.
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
            }
        }

        /// <summary>
        /// The base class compares children by this value, so every unsaved application returns
        /// zero.
        /// </summary>
        protected override object GetIdValue()
        {
            return _paymentApplicationID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No rules are registered, so the CheckRules calls find nothing broken in this class.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factories, so only this assembly can create applications.
        /// </summary>
        internal static PaymentApplication NewPaymentApplication()
        {
            return new PaymentApplication();
        }

        internal static PaymentApplication GetPaymentApplication(SafeDataReader dr)
        {
            return new PaymentApplication(dr);
        }

        private PaymentApplication()
        {
            // A new object starts as new and dirty, so the first save of a new application goes
            // through Insert.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PaymentApplication(SafeDataReader dr)
        {
            // Marked as a child before loading, so saves stay under the parent's control.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Each column must exist in the reader's result set, including the display columns
            // that AddParameters never writes back.
            _paymentApplicationID = dr.GetInt32("PaymentApplicationID");
            _parentID = dr.GetInt32("PaymentID");
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _parentTransactionDetailID = dr.GetInt32("ParentTransactionDetailID");
            _creditTransactionID = dr.GetInt32("CreditTransactionID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _amountApplied = dr.GetDecimal("AmountApplied");
            _paymentTermOverrideID = dr.GetInt32("PaymentTermOverrideID");
            _transactionAmount = dr.GetDecimal("TransactionAmount");
            // A database null date loads as an empty SmartDate under the field's EmptyIsMin rule.
            _transactionDate = dr.GetSmartDate("TransactionDate", _transactionDate.EmptyIsMin);
            _documentType = dr.GetString("DocumentType");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _amountDue = dr.GetDecimal("AmountDue");
            _documentCheckID = dr.GetInt32("DocumentCheckID");
            // Read through the reader's indexer and cast, because no typed getter is used for this
            // byte column.
            _documentCheckStamp = (byte[])dr["DocumentCheckStamp"];
            _homeLocation = dr.GetString("HomeLocation");
            _payorID = dr.GetInt32("PayorID");
            _payorName = dr.GetString("PayorName");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _headerMemo = dr.GetString("HeaderMemo");
            _readOnly = dr.GetBoolean("ReadOnly");
            _isSelected = true;
            // MarkOld clears the new and dirty flags, so an unchanged loaded application is
            // skipped at save time.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // A clean application sends nothing.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // SqlClient will not run a command on a connection with an open transaction unless
                // the command carries that transaction, so each command here sets it.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero means the command has no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPaymentApplication";
                AddParameters(cm);
                // The current key only seeds the output parameter. For example, a new application
                // with key 0 takes the identity the procedure returns. The int cast fails if that
                // value is null.
                cm.Parameters.AddWithValue("@NewPaymentApplicationID", _paymentApplicationID);
                cm.Parameters["@NewPaymentApplicationID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _paymentApplicationID = (int)cm.Parameters["@NewPaymentApplicationID"].Value;
            }
            // The object now counts as stored, so later saves go through Update.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePaymentApplication";
                // Stored procedure parameters bind by name, so the key can be added before the
                // shared ones.
                cm.Parameters.AddWithValue("@PaymentApplicationID", _paymentApplicationID);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Writes only the link fields: the payment, the two transaction lines, the credit
        /// transaction, the document reference, the amount applied and the payment-term override.
        /// Insert adds the output key, and Update adds the existing key.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@PaymentID", _parentID);
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@ParentTransactionDetailID", _parentTransactionDetailID);
            cm.Parameters.AddWithValue("@CreditTransactionID", _creditTransactionID);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@AmountApplied", _amountApplied);
            cm.Parameters.AddWithValue("@PaymentTermOverrideID", _paymentTermOverrideID);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // An application that was never saved has no row, so no command is sent.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePaymentApplication";
                cm.Parameters.AddWithValue("@PaymentApplicationID", _paymentApplicationID);
                cm.ExecuteNonQuery();
            }
            // After deletion the object reads as new, so saving it again would insert a fresh row
            // under a new key.
            MarkNew();
        }

        #endregion
    }
}
