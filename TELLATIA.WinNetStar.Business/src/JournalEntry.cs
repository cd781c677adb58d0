/*
 * Holds the journal entry header of a document together with its collection of journal lines, and
 * loads and saves them as one unit through stored procedures on a transaction supplied by the
 * caller. GetJournalEntry reads the header row from a SafeDataReader and, when asked, moves the
 * same reader on to its next result set to build the lines. Insert and Update write the header
 * first and read back the generated key and timestamp. They then hand the transaction to the line
 * collection, so new lines can pick up that key. IsDirty and IsValid fold in the lines, so a
 * change to a line alone is enough to make Update run.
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
    /// The journal entry part of a JEDocument: memo, amount, location and the journal lines.
    /// Loaded from GetJournalEntryByDoc (header, then lines as the next result set) and saved with
    /// AddJournalEntry / UpdateJournalEntry inside the master document's transaction.
    /// </summary>
    [Serializable()]
    public class JournalEntry : BusinessBase<JournalEntry>
    {
        #region Business Methods

        private int _journalEntryID;
        private int _locationId;
        private string _memo = string.Empty;
        private decimal _amount;
        private int _documentID;
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private SmartDate _postedDate = new SmartDate(false);
        /// <summary>
        /// The audit fields default to the current CSLA user and the clock at construction; Update
        /// refreshes both just before writing, while Insert sends whatever values are held at that
        /// moment.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// Row-version value for the header row that Update sends back to the database. NotUndoable
        /// keeps it out of CSLA undo snapshots, so cancelling an edit cannot roll back a timestamp
        /// the database has already returned.
        /// </summary>
        [NotUndoable()] private byte[] _checkStamp = new byte[8];
        /// <summary>
        /// New entries start with an empty line list; Fetch replaces it only when the lines are
        /// loaded.
        /// </summary>
        private JournalEntryDetails _details = JournalEntryDetails.NewJournalEntryDetails();

        /// <summary>
        /// True when any journal line is read only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _details.ReadOnly;
            }
        }

        /// <summary>
        /// Joins the header's broken rules, each prefixed with "JournalEntry:" and ended by a
        /// newline, with each line's own BrokenRules text. For example, one header rule "A" and one
        /// line rule "B" give "JournalEntry:A", a newline, then "B" and a newline.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append("JournalEntry:" + b.Description + Environment.NewLine);
                }
                foreach (JournalEntryDetail d in _details)
                {
                    sb.Append(d.BrokenRules);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Marks the property as the primary key and identity column for data-binding designers; it
        /// has no setter because only Fetch and Insert assign the key.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int JournalEntryID
        {
            get
            {
                CanReadProperty("JournalEntryID", true);
                return _journalEntryID;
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
                // Null is stored as an empty string, so the Equals check here and the Length check
                // in AddParameters never meet null.
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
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
                // Comparing the underlying DateTime means that setting the same date again neither
                // replaces the SmartDate nor marks the entry dirty.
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

        public JournalEntryDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        /// <summary>
        /// An entry with valid header fields is still invalid while any line in the collection is
        /// invalid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _details.IsValid;
            }
        }

        /// <summary>
        /// Includes the lines, so Insert and Update go on when only a line changed; Update then
        /// checks base.IsDirty to decide whether the header itself must be written.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _details.IsDirty;
            }
        }

        /// <summary>
        /// The key CSLA uses to identify the object; it stays 0 for every unsaved entry until
        /// Insert assigns the database key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _journalEntryID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No business rules are registered for the header here; validity depends on the base rules
        /// and on the lines.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// MarkAsChild makes the entry a child object, so it is saved through its parent's
        /// transaction rather than by calling Save on it.
        /// </summary>
        internal static JournalEntry NewJournalEntry()
        {
            JournalEntry je = new JournalEntry();
            je.ValidationRules.CheckRules();
            je.MarkAsChild();
            return je;
        }

        /// <summary>
        /// Precondition: the reader is positioned on the header row. With loadchildren true, the
        /// reader must also carry the lines as its next result set, and it is left on that result
        /// set afterwards.
        /// </summary>
        internal static JournalEntry GetJournalEntry(SafeDataReader dr, bool loadchildren)
        {
            JournalEntry je = new JournalEntry();
            je.MarkAsChild();
            je.Fetch(dr, loadchildren);
            return je;
        }

        private JournalEntry()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr, bool loadchildren)
        {
            _journalEntryID = dr.GetInt32("JournalEntryID");
            _documentID = dr.GetInt32("DocumentID");
            _locationId = dr.GetInt32("Location_ID");
            _memo = dr.GetString("Memo");
            _amount = dr.GetDecimal("Amount");
            // The EmptyIsMin setting of each default date is passed on, so a NULL column becomes
            // an empty date of the same kind as a new entry's.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // The stored row version is kept so that the next Update can send it back as
            // @CheckStamp.
            _checkStamp = (byte[])dr["CheckStamp"];
            // MarkOld clears the new and dirty flags, so a freshly loaded entry is not written
            // again unless something is edited.
            MarkOld();
            ValidationRules.CheckRules();
            // When loadchildren is false, _details keeps the empty list from construction, so
            // ReadOnly and Details see no lines.
            if (loadchildren)
            {
                // The lines are the next result set of the same stored procedure.
                dr.NextResult();
                _details = JournalEntryDetails.GetJournalEntryDetails(dr);
            }
        }

        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // A new entry counts as dirty, so this return only skips an entry that has already
            // been saved and was not changed since.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddJournalEntry";
                AddParameters(cm);
                // _journalEntryID is only a placeholder here; Direction Output makes the procedure
                // return the new key in this parameter.
                cm.Parameters.AddWithValue("@NewJournalEntryID", _journalEntryID);
                cm.Parameters["@NewJournalEntryID"].Direction = ParameterDirection.Output;
                cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                // Typed as Timestamp so the database returns its 8-byte row version, which becomes
                // the stamp for the next Update.
                cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _journalEntryID = (int)cm.Parameters["@NewJournalEntryID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
            // The key is read back and MarkOld is called before the lines are saved, so a line
            // inserted by _details.Update copies the new key from parent.JournalEntryID.
            MarkOld();
            _details.Update(tr, this);
        }

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty) return;

            // base.IsDirty covers only the header fields; when only lines changed, the header row,
            // its audit fields and its stamp stay as they are.
            if (base.IsDirty)
            {
                _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateJournalEntry";
                    cm.Parameters.AddWithValue("@JournalEntryID", _journalEntryID);
                    AddParameters(cm);
                    // @CheckStamp carries the stamp from the last Fetch or save; @NewCheckStamp
                    // returns the current one, which replaces _checkStamp so the next Update sends
                    // the value now stored.
                    cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
                    cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
                    cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                    cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                    cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
                }
                MarkOld();
            }
            // Runs whether or not the header was written, so edits, additions and deletions made
            // only to lines are still saved in the same transaction.
            _details.Update(tr, this);
        }

        /// <summary>
        /// Adds the parameters common to AddJournalEntry and UpdateJournalEntry; each caller adds
        /// its own key and stamp parameters around them.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            // An empty memo is sent as NULL; on reload SafeDataReader.GetString turns NULL back
            // into an empty string, so the value survives the round trip.
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            cm.Parameters.AddWithValue("@Amount", _amount);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
}
