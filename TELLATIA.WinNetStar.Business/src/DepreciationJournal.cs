/*
 * Loads, validates and saves a single depreciation journal row together with its list of
 * depreciation journal detail lines, as a CSLA child object owned by a parent document. Fetching
 * takes a SafeDataReader that is positioned on the journal row; the reader's next result set
 * supplies the detail lines. Saving runs stored procedures inside the caller's SqlTransaction: the
 * journal row is written first, then the detail list is saved with this journal passed as its
 * parent. The row's timestamp is kept between calls: each insert or update replaces it with the
 * value the procedure returns, and the next update sends it back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{

    /// <summary>
    ///     An ORM that maps to a PC.DOCUMENT:PC.Depreciation journal lines; relational tuple
    ///     that in aggregate form a database aggregate of PC.DOCUMENT children. This object belongs
    ///     to a master document MasterParentDocument
    /// </summary>
    [Serializable()]
    public class DepreciationJournal : BusinessBase<DepreciationJournal>
    {
        #region State Fields

        /// <summary>
        /// Database key; zero until a fetch loads it or an insert reads it back from the output
        /// parameter.
        /// </summary>
        int _depreciationjournalId;
        int _documentId;
        byte[] _checkStamp;

        #endregion

        #region Business Methods
        /// <summary>
        /// Determines whether the document is read only or the document's ability to be modified.
        /// DepreciationJournal is ReadOnly if any constituent DepreciationJournalDetail rows are ReadOnly.
        /// </summary>
        /// <value></value>
        /// <returns>True if any constituent DepreciationJournalDetail rows are ReadOnly and cannot be modified.</returns>
        public bool ReadOnly
        {
            get {
                // Delegates entirely to the detail list, which reports true as soon as one line is
                // read-only; an empty list therefore reports false.
                return (_details.ReadOnly);
            }
        }
        #endregion

        #region Business Rules

        /// <summary>
        /// Returns a string containing a concantenated list of the associated DepreciationJournal Details broken rules..
        /// </summary>
        /// <value>String</value>
        /// <returns>String contianing a concantenated list of the associated DepreciationJournal Details broken rules.</returns>
        public string BrokenRules
        {
            get
            {
                // note that DocumentDetail's broken rule collection is part of the 
                // merged collection for the root, so it is returned 
                // through the base class' BrokenRules property
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                // Each of the journal's own broken rules contributes its description plus a
                // newline; the details' text is appended afterwards unchanged.
                foreach (Csla.Validation.BrokenRule r in this.BrokenRulesCollection)
                    result.Append(r.Description + Environment.NewLine);

                result.Append(_details.BrokenRules);

                return result.ToString();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Marks the property as primary key and identity for data-bound designers; it has no
        /// setter because only fetch and insert assign the value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DepreciationjournalId
        {
            get { return _depreciationjournalId; }
        }

        public int DocumentId
        {
            get { return _documentId; }
            set
            {
                // Comparing first keeps an assignment of the same value from marking the object
                // dirty and raising change notifications.
                if (!_documentId.Equals(value))
                {
                    _documentId = value;
                    PropertyHasChanged("DocumentId");
                }
            }
        }

        /// <summary>
        /// An empty SmartDate created with true counts as the minimum date, so LastDepreciationDate
        /// returns DateTime.MinValue until a date is set.
        /// </summary>
        private SmartDate _lastDepreciationDate = new SmartDate(true);
        public DateTime LastDepreciationDate
        {
            get { return _lastDepreciationDate.Date; }
        }
        public string LastDepreciationDateString
        {
            get { return _lastDepreciationDate.Text; }
            set
            {
                // A null is turned into an empty string, which clears the date instead of failing
                // in the comparison or in the Text setter.
                if (value == null) value = string.Empty;
                if (!_lastDepreciationDate.Equals(value))
                {
                    _lastDepreciationDate.Text = value;
                    PropertyHasChanged("LastDepreciationDateString");
                }
            }
        }

        private string _memo = string.Empty;
        public string Memo
        {
            get { return _memo; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        /// <summary>
        /// A new journal defaults to the current CSLA user's identity name, so the required rule on
        /// this field passes without user input.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Defaults to today with no time part; ExecuteUpdate later overwrites it with
        /// DateTime.Now, which includes the time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Starts as an empty child list; FetchChildren replaces it with the lines read from the
        /// database.
        /// </summary>
        private DepreciationJournalDetails _details = DepreciationJournalDetails.NewDepreciationJournalDetails();
        public DepreciationJournalDetails Details
        {
            get { return _details; }
        }

        /// <summary>
        /// CSLA uses this value for identity comparison, so every unsaved journal shares the id 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _depreciationjournalId;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Memo may be empty but no longer than 1024 characters; LastModifiedBy is required and
            // limited to 50.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Memo", 1024));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // Validated on the string form, so clearing LastModifiedDateString to empty breaks
            // this rule.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }      

        #endregion

        #region Factory Methods

        internal static DepreciationJournal NewDepreciationJournal()
        {
            return new DepreciationJournal();
        }

        internal static DepreciationJournal GetDepreciationJournal(SafeDataReader dr)
        {
            return new DepreciationJournal(dr);
        }

        /// <summary>
        /// Rules are checked at construction so the defaults are evaluated at once; MarkAsChild
        /// makes the parent document responsible for saving this object.
        /// </summary>
        private DepreciationJournal()
        {
            // require use of factory methods
            ValidationRules.CheckRules();
            MarkAsChild();

        }

        /// <summary>
        /// Validation is deferred to Fetch so that rules run only after the fields hold database
        /// values.
        /// </summary>
        private DepreciationJournal(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld comes after loading so the object is neither new nor dirty; the details come
        /// last because they are read from the reader's next result set.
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
            _depreciationjournalId = dr.GetInt32("DepreciationJournal_ID");
            _documentId = dr.GetInt32("Document_ID");
            // Passing the current EmptyIsMin setting keeps a NULL column treated the same way as
            // the in-memory default.
            _lastDepreciationDate = dr.GetSmartDate("Last_Depreciation_Date", _lastDepreciationDate.EmptyIsMin);
            _memo = dr.GetString("Memo");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _checkStamp = (Byte[])dr["CheckStamp"];
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Moves past the journal result set; the detail list then reads every row of the
            // second result set.
            dr.NextResult();
            _details = DepreciationJournalDetails.GetDepreciationJournalDetails(dr);
        }

        /// <summary>
        /// A journal that is not dirty returns here without saving its details either.
        /// </summary>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            // The details are saved after the new ID has been stored in this object, and they
            // receive this object as their parent.
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddDepreciationJournal";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Output parameter values are available only after ExecuteNonQuery, so the
                // generated ID and timestamp are read here.
                _depreciationjournalId = (int)cm.Parameters["@NewDepreciationJournal_ID"].Value;
                _checkStamp = (Byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            // DBValue yields DBNull for an empty SmartDate, so an unset depreciation date is
            // stored as NULL.
            cm.Parameters.AddWithValue("@Last_Depreciation_Date", _lastDepreciationDate.DBValue);
            // An empty memo is sent as NULL rather than as an empty string.
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // Declared with the current field values, such as 0 and null on a first insert, and
            // then switched to output so the procedure can return the real values.
            cm.Parameters.AddWithValue("@NewDepreciationJournal_ID", _depreciationjournalId);
            cm.Parameters["@NewDepreciationJournal_ID"].Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // Details are saved when the journal or its details report dirty. In CSLA, IsDirty
            // includes dirty children only if the base reports them.
            if (!IsDirty && !_details.IsDirty)
                return;

            // When only the details changed, the journal row is left untouched but the detail list
            // is still saved below.
            if (IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            // Audit fields are refreshed just before the row is written, so the values sent are
            // the current user and the current time.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateDepreciationJournal";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Keeps the timestamp the procedure returned, so the next update sends the current
                // row version.
                _checkStamp = (Byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            cm.Parameters.AddWithValue("@DepreciationJournal_ID", _depreciationjournalId);
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@Last_Depreciation_Date", _lastDepreciationDate.DBValue);
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The stored timestamp goes out as input, while @NewCheckStamp returns the replacement
            // value.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        private void UpdateChildren(SqlTransaction tr)
        {
            _details.Update(tr, this);
        }

        /// <summary>
        /// Does nothing for a clean object or for one that was never saved, because an unsaved
        /// journal has no row to delete.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (IsNew)
                return;

            ExecuteDelete(cn);
            // After the row is removed, marking the object new allows a later save to insert it
            // again.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Only the journal ID is sent; this method does not touch the detail lines.
                cm.CommandText = "DeleteDepreciationJournal";
                cm.Parameters.AddWithValue("@DepreciationJournal_ID", _depreciationjournalId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
