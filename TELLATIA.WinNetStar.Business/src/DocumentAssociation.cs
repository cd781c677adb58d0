/*
 * Stores one link from one document to another as a child record, written inside its parent's SQL
 * transaction. A new instance has its rules checked and is marked as a child. A fetched instance
 * is filled from a data reader row, then marked old and validated. The parent calls Insert, Update
 * or DeleteSelf with its open transaction, and each of these runs one stored procedure. Insert and
 * update read the target document's new row version back into _toDocumentCheckStamp, and the next
 * insert or update sends that value as @To_DocumentCheckStamp.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Document Associations are tracked so that the Winnetstar User can easily see all the linked documents in the process from
    /// taking a Purchase Order until the Invoice has been created and the stock used
    /// </summary>
    [Serializable()]
    public class DocumentAssociation : BusinessBase<DocumentAssociation> {
        #region state fields

        private int _databaseID;
        private int _fromDocumentid;
        private int _toDocumentid;
        /// <summary>
        /// Holds the row version of the target document; it is only ever set from outside, from the
        /// fetched row or from the value the insert or update returns, and it is sent as a Timestamp on every
        /// insert and update.
        /// </summary>
        private byte[] _toDocumentCheckStamp;
        /// <summary>
        /// New associations start with today's date and the current user's name. A fetch replaces
        /// both from the row, and both are sent on every insert and update.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        #endregion
        #region validation rules

        /// <summary>
        /// Marks the association dirty through PropertyHasChanged even though none of its own
        /// fields changed. The next Insert or Update then passes its IsDirty check and writes the
        /// row again, sending the current check stamp. No rule is registered for "CheckStamp", so
        /// the rule check this triggers has nothing to break.
        /// </summary>
        internal void DocumentHasChanged()
        {
            PropertyHasChanged("CheckStamp");
        }
        #endregion


        #region properties
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID {
            get {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }
        public int FromDocumentid {
            get {
                CanReadProperty("FromDocumentid", true);
                return _fromDocumentid;
            }
            set {
                CanWriteProperty("FromDocumentid", true);
                // The setters change state only when the value differs, so assigning the same ID
                // leaves the object clean. On insert, this value is replaced by the parent's ID.
                if (!_fromDocumentid.Equals(value)) {
                    _fromDocumentid = value;
                    PropertyHasChanged("FromDocumentid");
                }
            }
        }
        public int ToDocumentid {
            get {
                CanReadProperty("ToDocumentid", true);
                return _toDocumentid;
            }
            set {
                CanWriteProperty("ToDocumentid", true);
                if (!_toDocumentid.Equals(value)) {
                    _toDocumentid = value;
                    PropertyHasChanged("ToDocumentid");
                }
            }
        }
        /// <summary>
        /// Write-only. It stores a copy of the array, so later changes to the caller's array don't
        /// alter the stamp that is sent. It does not call PropertyHasChanged, so setting it alone
        /// doesn't make the object dirty; DocumentHasChanged does that.
        /// </summary>
        public byte[] ToDocumentCheckStamp {
            set { _toDocumentCheckStamp = (byte[])value.Clone(); }
        }
        public DateTime LastModifiedDate {
            get {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }
        public string LastModifiedDateString {
            get {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                // Null is turned into an empty string first. That gives an empty date, whose empty
                // text then breaks the StringRequired rule on this property.
                if (!_lastModifiedDate.Equals(value)) {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        public string LastModifiedBy {
            get {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                // Null input is stored as an empty string, which fails StringRequired. Names
                // longer than 50 characters fail StringMaxLength.
                if (!_lastModifiedBy.Equals(value)) {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        /// <summary>
        /// Returns a value indicating the unique identifier
        /// for this object instance.
        /// </summary>
        protected override object GetIdValue() {
            return _databaseID;
        }

        #endregion

        #region validation

        private void AddCustomRules() {
        }
        /// <summary>
        /// These rules make the object invalid when the date text or the user name is empty, or
        /// when the name is over 50 characters.
        /// </summary>
        private void AddCommonRules() {
            ValidationRules.AddRule(CommonRules.StringRequired,
                "LastModifiedDateString");

            ValidationRules.AddRule(CommonRules.StringRequired,
                "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }
        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules() {
        }
        #endregion

        #region factory methods

        internal static DocumentAssociation NewDocumentAssociation() {
            return new DocumentAssociation();
        }
        internal static DocumentAssociation GetDocumentAssociation(SafeDataReader dr) {
            return new DocumentAssociation(dr);
        }
        #endregion

        #region constructor
        /// <summary>
        /// Rules are checked at once, so a new association reports broken rules before any property
        /// is set. MarkAsChild means it is saved through its parent's calls rather than on its own.
        /// </summary>
        private DocumentAssociation() {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private DocumentAssociation(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// MarkOld comes after the fields are loaded, so the fetched object starts clean and is not
        /// treated as new. The rules run last, against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            this.MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr) {
            _databaseID = dr.GetInt32("DatabaseID");
            _fromDocumentid = dr.GetInt32("From_DocumentID");
            _toDocumentid = dr.GetInt32("To_DocumentID");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The check stamp is cast directly from the raw column value, unlike the other
            // columns, which are read through the reader's typed getters.
            _toDocumentCheckStamp = (byte[])dr["To_DocumentCheckStamp"];

        }
        private void FetchChildren(SafeDataReader dr) {
        }

        #region Insert

        /// <summary>
        /// Clean objects are skipped. After the insert, MarkOld leaves the object neither new nor
        /// dirty, so a second call does nothing.
        /// </summary>
        internal void Insert(SqlTransaction tr, Document parent) {
            if (!this.IsDirty) return;
            ExecuteInsert(tr, parent);
            this.MarkOld();
            UpdateChildren(tr);
        }
        private void ExecuteInsert(SqlTransaction tr, Document parent) {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the command wait with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddDocumentAssociation";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Read after ExecuteNonQuery, when the output parameters hold the procedure's
                // values. The new key also becomes the value GetIdValue returns.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
                _toDocumentCheckStamp = (byte[])cm.Parameters["@NewTo_DocumentCheckStamp"].Value;
            }
        }
        private void AddInsertParameters(SqlCommand cm, Document parent) {
            // The From side is always the parent document and overwrites whatever FromDocumentid
            // held. An association inserted under document 42 stores 42 even if FromDocumentid was
            // set to 7.
            _fromDocumentid = parent.ID;
            cm.Parameters.AddWithValue("@From_DocumentID", _fromDocumentid);
            cm.Parameters.AddWithValue("@To_DocumentID", _toDocumentid);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@To_DocumentCheckStamp", _toDocumentCheckStamp);
            cm.Parameters["@To_DocumentCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewTo_DocumentCheckStamp", _toDocumentCheckStamp);
            cm.Parameters["@NewTo_DocumentCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewTo_DocumentCheckStamp"].Direction = ParameterDirection.Output;
            // The value given here is not sent, since the direction is Output; it only gives the
            // parameter its int type for the returned key.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }
        #endregion


        #region Update
        /// <summary>
        /// Clean objects are skipped. A dirty one runs the update and is marked old, so its stamp
        /// and dirty state are current for the next save. Unlike Insert, this sends the stored
        /// FromDocumentid rather than parent.ID.
        /// </summary>
        internal void Update(SqlTransaction tr, Document parent) {
            if (!this.IsDirty) return;
            if (base.IsDirty) {
                ExecuteUpdate(tr, parent);
                this.MarkOld();
            }
            UpdateChildren(tr);
        }
        private void ExecuteUpdate(SqlTransaction tr, Document parent) {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateDocumentAssociation";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                _toDocumentCheckStamp = (byte[])cm.Parameters["@NewTo_DocumentCheckStamp"].Value;
            }
        }
        private void AddUpdateParameters(SqlCommand cm, Document parent) {
            // The row is located by DatabaseID, so the object must have been fetched or inserted
            // first.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@From_DocumentID", _fromDocumentid);
            cm.Parameters.AddWithValue("@To_DocumentID", _toDocumentid);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@To_DocumentCheckStamp", _toDocumentCheckStamp);
            cm.Parameters["@To_DocumentCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            // This is declared as an output like on insert, and the returned stamp is read
            // back into _toDocumentCheckStamp after an update.
            cm.Parameters.AddWithValue("@NewTo_DocumentCheckStamp", _toDocumentCheckStamp);
            cm.Parameters["@NewTo_DocumentCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewTo_DocumentCheckStamp"].Direction = ParameterDirection.Output;
        }
        #endregion
        #region UpdateChildren
        private void UpdateChildren(SqlTransaction tr) {
        }
        #endregion

        #region DeleteSelf
        /// <summary>
        /// Only a dirty, previously saved association issues the delete, because a new one never
        /// reached the database. MarkNew afterwards leaves the object new, as if it had never been
        /// saved.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr) {
            if (!this.IsDirty) return;
            if (base.IsNew) return;
            ExecuteDelete(tr);
            this.MarkNew();
        }
        private void ExecuteDelete(SqlTransaction tr) {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteDocumentAssociation";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion
    } 
}
