/*
 * Carries one line of a supplier statement reconciliation as a CSLA editable child: a bill or
 * credit with its amounts, memos, three dates and the row version of its transaction detail.
 * GetSupplierStatementReconciliationDetail fills a line from a reader row, and
 * NewSupplierStatementReconciliationDetail makes a blank one. The parent reconciliation saves
 * lines inside its own SqlTransaction by calling Insert, Update or DeleteSelf, each running one
 * stored procedure enlisted in that transaction. Setters raise PropertyHasChanged only when the
 * value differs, and that dirtiness decides whether Insert and Update send anything.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region SupplierStatementReconciliationDetail

    /// <summary>
    /// SupplierStatementReconciliationDetail (editable child object).<br/>
    /// One unpaid bill or unapplied credit on a supplier statement reconciliation.
    /// </summary>
    [Serializable]
    public class SupplierStatementReconciliationDetail : Csla.BusinessBase<SupplierStatementReconciliationDetail>
    {
        #region State Fields

        private int _id;
        /// <summary>
        /// Not exposed as a property. It comes from Fetch or is copied from the parent's Id in
        /// Insert.
        /// </summary>
        private int _reconciliationID;
        private int _transactionDetailID;
        private bool _isSelected;
        private decimal _amountPaid;
        private decimal _iROpenAmount;
        private int _documentRefID;
        private string _documentType = string.Empty;
        private int _fromDocumentID;
        private string _locationName = string.Empty;
        private decimal _originalAmount;
        private string _supplierReference = string.Empty;
        private string _headerMemo = string.Empty;
        private string _detailMemo = string.Empty;
        /// <summary>
        /// With SmartDate(false), an empty date stands for DateTime.MaxValue rather than MinValue.
        /// DBValue turns an empty date into DBNull when it is saved.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private SmartDate _dueDate = new SmartDate(false);
        private SmartDate _supplierInvoiceDate = new SmartDate(false);
        /// <summary>
        /// The row version of the transaction detail as it was read. It is null when the column was
        /// null or nothing was ever assigned.
        /// </summary>
        private byte[] _transactionDetailTimeStamp = null;
        /// <summary>
        /// Set when the bill changed since it was saved in this reconciliation; never stored.
        /// </summary>
        [NotUndoable]
        private bool _transactionWasModified = false;

        #endregion

        #region Properties

        /// <summary>
        /// Key for data binding, read-only. The value comes only from Fetch or Insert.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        public int TransactionDetailID
        {
            get { return _transactionDetailID; }
            set
            {
                // Assigning the current value leaves IsDirty unchanged, so a line with no real
                // edits is skipped by Insert and Update. The other setters follow the same
                // pattern.
                if (!_transactionDetailID.Equals(value))
                {
                    _transactionDetailID = value;
                    PropertyHasChanged("TransactionDetailID");
                }
            }
        }
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (!_isSelected.Equals(value))
                {
                    _isSelected = value;
                    PropertyHasChanged("IsSelected");
                }
            }
        }
        public decimal AmountPaid
        {
            get { return _amountPaid; }
            set
            {
                if (!_amountPaid.Equals(value))
                {
                    _amountPaid = value;
                    PropertyHasChanged("AmountPaid");
                }
            }
        }
        public decimal IROpenAmount
        {
            get { return _iROpenAmount; }
            set
            {
                if (!_iROpenAmount.Equals(value))
                {
                    _iROpenAmount = value;
                    PropertyHasChanged("IROpenAmount");
                }
            }
        }
        public int DocumentRefID
        {
            get { return _documentRefID; }
            set
            {
                if (!_documentRefID.Equals(value))
                {
                    _documentRefID = value;
                    PropertyHasChanged("DocumentRefID");
                }
            }
        }
        public string DocumentType
        {
            get { return _documentType; }
            set
            {
                // Null is turned into empty here and in the other string setters, so these fields
                // and their saved parameters never hold null.
                if (value == null)
                    value = String.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }
        public int FromDocumentID
        {
            get { return _fromDocumentID; }
            set
            {
                if (!_fromDocumentID.Equals(value))
                {
                    _fromDocumentID = value;
                    PropertyHasChanged("FromDocumentID");
                }
            }
        }
        public string LocationName
        {
            get { return _locationName; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }
        public decimal OriginalAmount
        {
            get { return _originalAmount; }
            set
            {
                if (!_originalAmount.Equals(value))
                {
                    _originalAmount = value;
                    PropertyHasChanged("OriginalAmount");
                }
            }
        }
        public string SupplierReference
        {
            get { return _supplierReference; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_supplierReference.Equals(value))
                {
                    _supplierReference = value;
                    PropertyHasChanged("SupplierReference");
                }
            }
        }
        public string HeaderMemo
        {
            get { return _headerMemo; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_headerMemo.Equals(value))
                {
                    _headerMemo = value;
                    PropertyHasChanged("HeaderMemo");
                }
            }
        }
        public string DetailMemo
        {
            get { return _detailMemo; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_detailMemo.Equals(value))
                {
                    _detailMemo = value;
                    PropertyHasChanged("DetailMemo");
                }
            }
        }
        public DateTime DocumentDate
        {
            // Read-only DateTime view. An empty document date comes back as DateTime.MaxValue
            // because of the SmartDate(false) setting.
            get { return _documentDate.Date; }
        }
        public string DocumentDateString
        {
            get { return _documentDate.Text; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_documentDate.Equals(value))
                {
                    // Setting Text parses the string into the SmartDate. An empty string leaves
                    // the date empty, and it is saved as DBNull.
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }
        public string DueDateString
        {
            get { return _dueDate.Text; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    // Same pattern as DocumentDateString. An empty due date is written as DBNull
                    // by AddParameters.
                    PropertyHasChanged("DueDateString");
                }
            }
        }
        public string SupplierInvoiceDateString
        {
            get { return _supplierInvoiceDate.Text; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_supplierInvoiceDate.Equals(value))
                {
                    _supplierInvoiceDate.Text = value;
                    PropertyHasChanged("SupplierInvoiceDateString");
                }
            }
        }
        public byte[] TransactionDetailTimeStamp
        {
            get { return _transactionDetailTimeStamp; }
            set
            {
                // There is no equality check, so any assignment, even of the same array, marks the
                // line dirty and gets it saved.
                _transactionDetailTimeStamp = value;
                PropertyHasChanged("TransactionDetailTimeStamp");
            }
        }
        /// <summary>
        /// Plain flag without PropertyHasChanged, so setting it never makes the line dirty or
        /// causes a save.
        /// </summary>
        public bool TransactionWasModified
        {
            get { return _transactionWasModified; }
            set { _transactionWasModified = value; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static SupplierStatementReconciliationDetail NewSupplierStatementReconciliationDetail()
        {
            return new SupplierStatementReconciliationDetail();
        }

        internal static SupplierStatementReconciliationDetail GetSupplierStatementReconciliationDetail(SafeDataReader dr)
        {
            return new SupplierStatementReconciliationDetail(dr);
        }

        private SupplierStatementReconciliationDetail()
        {
            // A new line has every field at its default and starts new and dirty, so the parent's
            // next save inserts it.
            MarkAsChild();
        }

        private SupplierStatementReconciliationDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _reconciliationID = dr.GetInt32("ReconciliationID");
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _isSelected = dr.GetBoolean("IsSelected");
            _amountPaid = dr.GetDecimal("AmountPaid");
            _iROpenAmount = dr.GetDecimal("IROpenAmount");
            _documentRefID = dr.GetInt32("DocumentRefID");
            _documentType = dr.GetString("DocumentType");
            _fromDocumentID = dr.GetInt32("FromDocumentID");
            _locationName = dr.GetString("LocationName");
            _originalAmount = dr.GetDecimal("OriginalAmount");
            _supplierReference = dr.GetString("SupplierReference");
            _headerMemo = dr.GetString("HeaderMemo");
            _detailMemo = dr.GetString("DetailMemo");
            // Passing the field's own EmptyIsMin keeps the MaxValue convention when the column is
            // null.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate", _supplierInvoiceDate.EmptyIsMin);
            // If the column is null, the field stays null, and AddParameters later sends it as
            // DBNull.
            if (dr["TransactionDetailTimeStamp"] != DBNull.Value)
                _transactionDetailTimeStamp = (byte[])dr["TransactionDetailTimeStamp"];
            // Clears the new and dirty flags, so a fetched line is written back only after an
            // edit.
            MarkOld();
        }

        internal void Insert(SqlTransaction tr, SupplierStatementReconciliation parent)
        {
            // Unchanged lines produce no command.
            if (!IsDirty)
                return;

            // Ties the line to its reconciliation. The parent's Id must already be its saved row
            // id, so the parent row is written before its lines.
            _reconciliationID = parent.Id;
            using (var cm = tr.Connection.CreateCommand())
            {
                // SqlClient will not run a command on a connection with an open local transaction
                // unless the command is given that transaction.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSupplierStatementReconciliationDetail";
                AddParameters(cm);
                // @NewID goes out holding 0 and comes back with the id the procedure assigned.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // IsNew turns false, so later saves of this line go through Update with the id just
            // read.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, SupplierStatementReconciliation parent)
        {
            if (!IsDirty)
                return;

            // Update keeps the _reconciliationID from Fetch or from an earlier Insert and does not
            // copy it from parent again.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSupplierStatementReconciliationDetail";
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ReconciliationID", _reconciliationID);
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@IsSelected", _isSelected);
            cm.Parameters.AddWithValue("@AmountPaid", _amountPaid);
            cm.Parameters.AddWithValue("@IROpenAmount", _iROpenAmount);
            cm.Parameters.AddWithValue("@DocumentRefID", _documentRefID);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@FromDocumentID", _fromDocumentID);
            cm.Parameters.AddWithValue("@LocationName", _locationName);
            cm.Parameters.AddWithValue("@OriginalAmount", _originalAmount);
            cm.Parameters.AddWithValue("@SupplierReference", _supplierReference);
            cm.Parameters.AddWithValue("@HeaderMemo", _headerMemo);
            cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
            // DBValue sends DBNull for an empty SmartDate, so a line with no due date stores NULL
            // rather than a MaxValue date.
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@SupplierInvoiceDate", _supplierInvoiceDate.DBValue);
            // A null row version is sent as DBNull. Setting SqlDbType.Binary keeps the parameter
            // binary even when its value carries no type to infer from.
            cm.Parameters.AddWithValue("@TransactionDetailTimeStamp", (object)_transactionDetailTimeStamp ?? DBNull.Value);
            cm.Parameters["@TransactionDetailTimeStamp"].SqlDbType = SqlDbType.Binary;
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A line that was never inserted has no row to delete.
            if (IsNew)
                return;

            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSupplierStatementReconciliationDetail";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // The deleted line becomes new and dirty again, so saving it once more would insert a
            // fresh row with a new id.
            MarkNew();
        }

        #endregion
    }

    #endregion

}
