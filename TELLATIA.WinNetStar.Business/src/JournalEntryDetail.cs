/*
 * Represents one journal line as an editable CSLA child object and moves it between a
 * SafeDataReader row and the line stored procedures. It is created only through the two internal
 * factories. Every write runs on the SqlTransaction handed down by the owning JournalEntry: Insert
 * and Update first copy the parent's JournalEntryID into the line, then send the shared parameter
 * set built by AddParameters. DeleteSelf removes a stored row and marks the object new again.
 * SurrogateKey is an in-memory link that is never sent to the database, and no timestamp parameter
 * is used for lines.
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
    /// One line of a JournalEntry (editable child): the account, the debit or credit amount and
    /// the account it refers to. Saved with the AddJournalEntryDetail, UpdateJournalEntryDetail and
    /// DeleteJournalEntryDetail stored procedures inside the parent's transaction.
    /// </summary>
    [Serializable()]
    public class JournalEntryDetail : BusinessBase<JournalEntryDetail>
    {
        #region Business Methods

        private int _jEDetailID;
        /// <summary>
        /// Overwritten from the parent on every Insert and Update, so a line saved after its parent
        /// was first inserted carries the parent's new key.
        /// </summary>
        private int _journalEntryID;
        private int _gLAccountID;
        private string _glAccountDescription = string.Empty;
        private string _memo = string.Empty;
        private decimal _amountDebit;
        private decimal _amountCredit;
        private decimal _quantity;
        private int _referencedAccountID;
        private string _referencedAccountDescription = string.Empty;
        private Transaction.ReferenceType _referenceType = Transaction.ReferenceType.eNA;
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private SmartDate _postedDate = new SmartDate(false);
        /// <summary>
        /// Set only in Fetch from the ReadOnly column; a new line is never read only.
        /// </summary>
        private bool _readOnly;
        private int _surrogateKey;

        /// <summary>
        /// Links the line to its transaction and tax lines before it has a database id. Not stored.
        /// </summary>
        public int SurrogateKey
        {
            get
            {
                return _surrogateKey;
            }
            set
            {
                // The setter bypasses PropertyHasChanged, so changing the key neither marks the
                // line dirty nor makes Insert or Update run.
                _surrogateKey = value;
            }
        }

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
        /// One description per broken rule, each ended by a newline and with no prefix;
        /// JournalEntry.BrokenRules appends this text as it is after its own prefixed header rules.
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
        /// Read only for callers because the key is assigned only by Fetch and Insert;
        /// DataObjectField marks it as the key and identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int JEDetailID
        {
            get
            {
                CanReadProperty("JEDetailID", true);
                return _jEDetailID;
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
                // Null becomes an empty string, so the Equals call never meets null and the
                // description is always sent as a string.
                if (value == null) value = string.Empty;
                if (!_glAccountDescription.Equals(value))
                {
                    _glAccountDescription = value;
                    PropertyHasChanged("GlAccountDescription");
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
        /// Debit and credit are kept as separate values and both are sent on every save; nothing in
        /// this class derives one from the other.
        /// </summary>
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

        public int ReferencedAccountID
        {
            get
            {
                CanReadProperty("ReferencedAccountID", true);
                return _referencedAccountID;
            }
            set
            {
                CanWriteProperty("ReferencedAccountID", true);
                if (!_referencedAccountID.Equals(value))
                {
                    _referencedAccountID = value;
                    PropertyHasChanged("ReferencedAccountID");
                }
            }
        }

        public string ReferencedAccountDescription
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

        /// <summary>
        /// A text view of the same _documentDate that DocumentDate exposes, so setting either one
        /// changes what the other returns.
        /// </summary>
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
                // Null is turned into an empty string before the comparison and the parse below.
                if (value == null) value = string.Empty;
                if (!_documentDate.Equals(value))
                {
                    // SmartDate is a struct, so assigning Text on the field itself parses the
                    // string and updates the stored date in place.
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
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

        /// <summary>
        /// The key CSLA uses to identify the line; every unsaved line returns 0 until Insert
        /// assigns the database key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _jEDetailID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No business rules are registered for lines here.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Used for new lines; the private constructor runs the rules and marks the object as a
        /// child, so only the parent's transaction saves it.
        /// </summary>
        internal static JournalEntryDetail NewJournalEntryDetail()
        {
            return new JournalEntryDetail();
        }

        /// <summary>
        /// Precondition: the reader is positioned on a line row, which the reader-taking
        /// constructor passes to Fetch.
        /// </summary>
        internal static JournalEntryDetail GetJournalEntryDetail(SafeDataReader dr)
        {
            return new JournalEntryDetail(dr);
        }

        /// <summary>
        /// Rules are checked before MarkAsChild, and the object keeps CSLA's new state, so the
        /// first save goes through Insert.
        /// </summary>
        private JournalEntryDetail()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// MarkAsChild comes first so Fetch's MarkOld leaves a clean child object.
        /// </summary>
        private JournalEntryDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _jEDetailID = dr.GetInt32("JEDetailID");
            _journalEntryID = dr.GetInt32("JournalEntryID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _glAccountDescription = dr.GetString("GL_Account_Description");
            _memo = dr.GetString("Memo");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _quantity = dr.GetDecimal("Quantity");
            // A NULL referenced account reads back as 0 through SafeDataReader, which matches
            // AddParameters writing 0 as NULL.
            _referencedAccountID = dr.GetInt32("Referenced_Account_ID");
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            // Cast directly from the stored int; a number that no enum member names is kept as it
            // is without an error.
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _readOnly = dr.GetBoolean("ReadOnly");
            // MarkOld leaves the loaded line clean, so the parent's save skips it unless it is
            // edited.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, JournalEntry parent)
        {
            // A new line counts as dirty, so this return only skips a line that is already stored
            // and unchanged.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddJournalEntryDetail";
                // Taken from the parent just before AddParameters; JournalEntry.Insert assigns its
                // own key before it saves the lines, so this is the new header key.
                _journalEntryID = parent.JournalEntryID;
                AddParameters(cm);
                // _jEDetailID is only a placeholder here; the Output direction makes the procedure
                // return the generated key in this parameter.
                cm.Parameters.AddWithValue("@NewJEDetailID", _jEDetailID);
                cm.Parameters["@NewJEDetailID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _jEDetailID = (int)cm.Parameters["@NewJEDetailID"].Value;
            }
            // Clears the new and dirty flags, so the next save of the parent goes through Update
            // for this line.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, JournalEntry parent)
        {
            if (!IsDirty) return;

            // The row is identified only by @JEDetailID; unlike the header, no stamp is sent or
            // returned.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateJournalEntryDetail";
                // The parent key is refreshed here as well, so it matches the header this line is
                // being saved under.
                _journalEntryID = parent.JournalEntryID;
                cm.Parameters.AddWithValue("@JEDetailID", _jEDetailID);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Shared by Insert and Update; the key and output parameters are added by the callers.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@JournalEntryID", _journalEntryID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            // An empty memo is sent as NULL, and SafeDataReader.GetString returns it as an empty
            // string on reload.
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            // 0 is treated as "no referenced account" and sent as NULL; for example, a line with
            // ReferencedAccountID 0 stores NULL and reads back as 0.
            if (_referencedAccountID != 0)
                cm.Parameters.AddWithValue("@Referenced_Account_ID", _referencedAccountID);
            else
                cm.Parameters.AddWithValue("@Referenced_Account_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@Referenced_Account_Description", _referencedAccountDescription);
            cm.Parameters.AddWithValue("@ReferenceType", (int)_referenceType);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A new line has no stored row, so there is nothing to delete and no database call is
            // made.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteJournalEntryDetail";
                cm.Parameters.AddWithValue("@JEDetailID", _jEDetailID);
                cm.ExecuteNonQuery();
            }
            // MarkNew records that no database row exists for the object any more, so saving it
            // again would insert it rather than update it.
            MarkNew();
        }

        #endregion
    }
}
