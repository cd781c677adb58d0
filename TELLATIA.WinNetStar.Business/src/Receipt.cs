/*
 * Keeps one payment amount, its document and its document and posted dates as an editable CSLA
 * child object, and writes it through stored procedures on a SqlTransaction that the caller
 * supplies. GetReceipt fills it from a reader row and marks it unchanged, while NewReceipt hands
 * out an unsaved one. Insert and Update do nothing unless the object is dirty. Both read back the
 * row-version stamp the database returns, so the next Update sends the latest value. ReadOnly
 * simply reports the reconciled flag read by Fetch.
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
    /// The payment received on a ReceiptDocument: its amount and dates. Loaded with
    /// GetReceiptsByDocumentID and saved with AddReceipt / UpdateReceipt inside the master
    /// document's transaction.
    /// </summary>
    [Serializable()]
    public class Receipt : BusinessBase<Receipt>
    {
        #region Business Methods

        private int _id;
        private int _documentID;
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// SmartDate(false) treats an empty date as the latest possible date rather than the
        /// earliest, and DBValue sends an empty date to the database as DBNull.
        /// </summary>
        private SmartDate _postedDate = new SmartDate(false);
        private decimal _amount;
        private bool _isReconciled;
        /// <summary>
        /// Captured from the current CSLA user when the object is built. Update refreshes it before
        /// writing; Insert sends it as it stands, which for a new receipt is the creating user.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// Eight bytes is the size of a SQL Server rowversion. NotUndoable keeps CSLA's undo from
        /// restoring an older stamp after a save.
        /// </summary>
        [NotUndoable()] private byte[] _checkStamp = new byte[8];

        /// <summary>
        /// A reconciled receipt can no longer be changed.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _isReconciled;
            }
        }

        public string BrokenRules
        {
            get
            {
                // Joins every broken rule description, each followed by a newline; with no broken
                // rules the result is an empty string.
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public int ID
        {
            get
            {
                // Passing true makes CSLA throw when the current user may not read the property,
                // instead of returning false.
                CanReadProperty("ID", true);
                return _id;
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
                // Comparing first keeps PropertyHasChanged, which marks the object dirty and
                // re-checks rules, from firing when the same value is assigned again.
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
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
            set
            {
                CanWriteProperty("DocumentDate", true);
                if (!_documentDate.Date.Equals(value))
                {
                    _documentDate = new SmartDate(value);
                    PropertyHasChanged("DocumentDate");
                }
            }
        }

        public DateTime PostedDate
        {
            get
            {
                CanReadProperty("PostedDate", true);
                return _postedDate.Date;
            }
            set
            {
                CanWriteProperty("PostedDate", true);
                if (!_postedDate.Date.Equals(value))
                {
                    _postedDate = new SmartDate(value);
                    PropertyHasChanged("PostedDate");
                }
            }
        }

        public decimal Amount
        {
            get
            {
                CanReadProperty("Amount", true);
                return _amount;
            }
            set
            {
                CanWriteProperty("Amount", true);
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value to identify the object in equality checks, so every unsaved receipt
        /// reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static Receipt NewReceipt()
        {
            Receipt receipt = new Receipt();
            // Rules are checked before MarkAsChild; marking it as a child means only its parent
            // document saves it.
            receipt.ValidationRules.CheckRules();
            receipt.MarkAsChild();
            return receipt;
        }

        internal static Receipt GetReceipt(SafeDataReader dr)
        {
            Receipt receipt = new Receipt();
            // Child status is set before Fetch, so the object is already a child when Fetch marks
            // it old.
            receipt.MarkAsChild();
            receipt.Fetch(dr);
            return receipt;
        }

        /// <summary>
        /// Private, so instances come only from NewReceipt or GetReceipt.
        /// </summary>
        private Receipt()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // The row's PaymentID and PaymentAmount columns feed ID and Amount.
            _id = dr.GetInt32("PaymentID");
            _documentID = dr.GetInt32("DocumentID");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _amount = dr.GetDecimal("PaymentAmount");
            _isReconciled = dr.GetBoolean("IsReconciled");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _checkStamp = (byte[])dr["CheckStamp"];
            // MarkOld clears the new and dirty flags, so an unchanged fetched receipt is skipped
            // by Insert and Update.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the stored procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddReceipt";
                AddParameters(cm);
                // The current _id only seeds the output parameter; the value generated by the
                // database replaces it after execution.
                cm.Parameters.AddWithValue("@NewPaymentID", _id);
                cm.Parameters["@NewPaymentID"].Direction = ParameterDirection.Output;
                cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                // The Timestamp type lets the procedure return the new row's 8-byte rowversion.
                cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewPaymentID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
            // Marking old sends later saves of this object to Update instead of Insert.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty) return;

            // The user and time are refreshed before AddParameters runs, so the new values are the
            // ones written.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateReceipt";
                cm.Parameters.AddWithValue("@PaymentID", _id);
                AddParameters(cm);
                // Sends the stamp from the last fetch or save alongside the row.
                cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
                cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // Keeps the stamp the database returned, so the next Update sends it.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
            MarkOld();
        }

        /// <summary>
        /// Shared by Insert and Update, which add their own key and stamp parameters around these.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@PaymentAmount", _amount);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
}
