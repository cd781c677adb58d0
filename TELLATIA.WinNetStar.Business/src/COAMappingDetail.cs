/*
 * Represents one GL account entry of a chart-of-accounts mapping as a CSLA child object owned by
 * COAMappingDetails. Fetch fills every field from a reader row and marks the object old. The
 * parent list later calls DeleteSelf, Insert or Update with the mapping's open transaction, and
 * each of these runs one stored procedure and resets the object's state. Only the mapping ID and
 * GLAccountID are written back; the number, description, type, inactive flag and balance are read
 * for display and are never sent to the database.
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
    /// One GL account row of a chart-of-accounts mapping (editable child of COAMapping), with the
    /// account's number, description, type, inactive flag and balance as shown. Saved with
    /// AddCOAMappingDetail, UpdateCOAMappingDetail and DeleteCOAMappingDetail.
    /// </summary>
    [Serializable()]
    public class COAMappingDetail : BusinessBase<COAMappingDetail>
    {
        #region Business Methods

        /// <summary>
        /// Zero for a row not yet inserted; Insert replaces it with the ID the database returns.
        /// </summary>
        private int _databaseID;
        /// <summary>
        /// Set from the fetched row, then overwritten with the parent mapping's DatabaseID on every
        /// insert or update.
        /// </summary>
        private int _parentID;
        private int _gLAccountID;
        private string _gLAcctNum = string.Empty;
        private string _gLAcctDesc = string.Empty;
        private string _gLAcctType = string.Empty;
        private string _gLAcctInactive = string.Empty;
        private decimal _gLAcctBalance;

        /// <summary>
        /// Lists each broken rule on its own line, each followed by a newline; empty when no rule
        /// is broken.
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
        /// Marked as primary key and identity for data-bound designers; it has no setter because
        /// only Fetch and Insert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        public int GLAccountID
        {
            get
            {
                CanReadProperty("GLAccountID", true);
                return _gLAccountID;
            }
            // CanWriteProperty with true throws when the user may not write. The change is
            // recorded only when the value differs, so assigning the same ID keeps the object
            // clean.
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

        public string GLAcctNum
        {
            get
            {
                CanReadProperty("GLAcctNum", true);
                return _gLAcctNum;
            }
            set
            {
                CanWriteProperty("GLAcctNum", true);
                // Null is stored as an empty string, so the field is never null and the Equals
                // call below cannot fail on it.
                if (value == null) value = string.Empty;
                if (!_gLAcctNum.Equals(value))
                {
                    _gLAcctNum = value;
                    PropertyHasChanged("GLAcctNum");
                }
            }
        }

        public string GLAcctDesc
        {
            get
            {
                CanReadProperty("GLAcctDesc", true);
                return _gLAcctDesc;
            }
            set
            {
                CanWriteProperty("GLAcctDesc", true);
                if (value == null) value = string.Empty;
                if (!_gLAcctDesc.Equals(value))
                {
                    _gLAcctDesc = value;
                    PropertyHasChanged("GLAcctDesc");
                }
            }
        }

        public string GLAcctType
        {
            get
            {
                CanReadProperty("GLAcctType", true);
                return _gLAcctType;
            }
            set
            {
                CanWriteProperty("GLAcctType", true);
                if (value == null) value = string.Empty;
                if (!_gLAcctType.Equals(value))
                {
                    _gLAcctType = value;
                    PropertyHasChanged("GLAcctType");
                }
            }
        }

        public string GLAcctInactive
        {
            get
            {
                CanReadProperty("GLAcctInactive", true);
                return _gLAcctInactive;
            }
            set
            {
                CanWriteProperty("GLAcctInactive", true);
                if (value == null) value = string.Empty;
                if (!_gLAcctInactive.Equals(value))
                {
                    _gLAcctInactive = value;
                    PropertyHasChanged("GLAcctInactive");
                }
            }
        }

        public decimal GLAcctBalance
        {
            get
            {
                CanReadProperty("GLAcctBalance", true);
                return _gLAcctBalance;
            }
            set
            {
                CanWriteProperty("GLAcctBalance", true);
                if (!_gLAcctBalance.Equals(value))
                {
                    _gLAcctBalance = value;
                    PropertyHasChanged("GLAcctBalance");
                }
            }
        }

        /// <summary>
        /// CSLA uses this as the object's identity; every unsaved row reports 0 until Insert gives
        /// it an ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static COAMappingDetail NewCOAMappingDetail()
        {
            return new COAMappingDetail();
        }

        internal static COAMappingDetail GetCOAMappingDetail(SafeDataReader dr)
        {
            return new COAMappingDetail(dr);
        }

        /// <summary>
        /// A new object is marked as a child so it can only be saved through its parent list; it
        /// starts new and dirty, which is what lets Insert run for it.
        /// </summary>
        private COAMappingDetail()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private COAMappingDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _parentID = dr.GetInt32("COAMappingID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _gLAcctNum = dr.GetString("GLAcctNum");
            _gLAcctDesc = dr.GetString("GLAcctDesc");
            _gLAcctType = dr.GetString("GLAcctType");
            _gLAcctInactive = dr.GetString("GLAcctInactive");
            _gLAcctBalance = dr.GetDecimal("GLAcctBalance");
            // MarkOld clears the new and dirty flags, so a freshly read row is not saved again
            // unless a property changes.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, COAMapping parent)
        {
            // Clean objects are skipped; a new object counts as dirty, so a freshly added row is
            // inserted even if never edited.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddCOAMappingDetail";
                // The parent's ID is read here, at save time, rather than when the row was added.
                _parentID = parent.DatabaseID;
                AddParameters(cm);
                // The initial value only fixes the parameter's type; the procedure's output
                // replaces it and becomes the row's DatabaseID.
                cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
                cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, COAMapping parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateCOAMappingDetail";
                _parentID = parent.DatabaseID;
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@COAMappingID", _parentID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A row that was never inserted has nothing to delete in the database.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteCOAMappingDetail";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
            // After deletion the object is new again, so saving it once more would insert it as a
            // fresh row.
            MarkNew();
        }

        #endregion
    }
}
