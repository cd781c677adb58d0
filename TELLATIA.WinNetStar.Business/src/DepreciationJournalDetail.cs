/*
 * Holds one depreciation journal line and writes it through stored procedures as a child of
 * DepreciationJournal. NewDepreciationJournalDetail builds a blank line, and
 * GetDepreciationJournalDetail loads one from a reader row. The parent then calls Insert, Update
 * or DeleteSelf with its open SqlTransaction, so each command runs inside that transaction. Insert
 * and Update first copy the parent's DepreciationjournalId into the line, and Insert reads the
 * generated line id back. The three description fields are loaded with the row, but only ids and
 * the amount are written.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{

    /// <summary>
    ///     One fixed asset's line of a DepreciationJournal: the asset, its depreciation expense and
    ///     accumulated depreciation accounts and the amount depreciated this period. Child of
    ///     DepreciationJournal, saved with the Add/Update/DeleteDepreciationJournalDetail stored
    ///     procedures inside the parent's transaction.
    /// </summary>
    [Serializable()]
    public class DepreciationJournalDetail : BusinessBase<DepreciationJournalDetail>
    {
        #region State Fields

        int _depreciationjournaldetailId;
        /// <summary>
        /// Not exposed as a property. Fetch fills it, and every Insert and Update overwrites it
        /// from the parent.
        /// </summary>
        int _depreciationjournalId;
        int _fixedassetId;
        /// <summary>
        /// The descriptions come from Fetch for display only. AddParameters does not send them, so
        /// editing one changes only the object in memory.
        /// </summary>
        string _fixedAssetDesc = string.Empty;
        int _deprexpacctId;
        string _deprExpAcctDesc = string.Empty;
        int _accumdepracctId;
        string _accumDeprAcctDesc = string.Empty;
        decimal _currentDeprExpAmount;
        /// <summary>
        /// Only Fetch sets this, so a new line reports false.
        /// </summary>
        bool _readOnly;
        int _surrogateKey;

        #endregion

        #region Business Methods
        /// <summary>
        /// True when the row is flagged read only in the database and can no longer be changed.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
        }

        /// <summary>
        /// Links the line to its transaction lines before it has a database id. Not stored.
        /// </summary>
        public int SurrogateKey
        {
            get { return _surrogateKey; }
            set { _surrogateKey = value; }
        }
        #endregion

        #region Business Rules

        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule r in this.BrokenRulesCollection)
                    result.Append(r.Description + Environment.NewLine);
                return result.ToString();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Flags the property as key and identity for designers. It has no setter because only
        /// Fetch and Insert assign it, and every unsaved line reports 0 from GetIdValue.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DepreciationjournaldetailId
        {
            get { return _depreciationjournaldetailId; }
        }

        public int FixedassetId
        {
            get { return _fixedassetId; }
            set
            {
                // An equal value returns without dirtying the line; otherwise PropertyHasChanged
                // marks it dirty for the parent's next save.
                if (!_fixedassetId.Equals(value))
                {
                    _fixedassetId = value;
                    PropertyHasChanged("FixedassetId");
                }
            }
        }

        public string FixedAssetDesc
        {
            get { return _fixedAssetDesc; }
            set
            {
                // Null becomes an empty string, so the Equals call below cannot throw.
                if (value == null) value = string.Empty;
                if (!_fixedAssetDesc.Equals(value))
                {
                    _fixedAssetDesc = value;
                    PropertyHasChanged("FixedAssetDesc");
                }
            }
        }

        public int DeprexpacctId
        {
            get { return _deprexpacctId; }
            set
            {
                if (!_deprexpacctId.Equals(value))
                {
                    _deprexpacctId = value;
                    PropertyHasChanged("DeprexpacctId");
                }
            }
        }

        public string DeprExpAcctDesc
        {
            get { return _deprExpAcctDesc; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_deprExpAcctDesc.Equals(value))
                {
                    _deprExpAcctDesc = value;
                    PropertyHasChanged("DeprExpAcctDesc");
                }
            }
        }

        public int AccumdepracctId
        {
            get { return _accumdepracctId; }
            set
            {
                if (!_accumdepracctId.Equals(value))
                {
                    _accumdepracctId = value;
                    PropertyHasChanged("AccumdepracctId");
                }
            }
        }

        public string AccumDeprAcctDesc
        {
            get { return _accumDeprAcctDesc; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_accumDeprAcctDesc.Equals(value))
                {
                    _accumDeprAcctDesc = value;
                    PropertyHasChanged("AccumDeprAcctDesc");
                }
            }
        }

        public decimal CurrentDeprExpAmount
        {
            get { return _currentDeprExpAmount; }
            set
            {
                if (!_currentDeprExpAmount.Equals(value))
                {
                    _currentDeprExpAmount = value;
                    PropertyHasChanged("CurrentDeprExpAmount");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _depreciationjournaldetailId;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static DepreciationJournalDetail NewDepreciationJournalDetail()
        {
            return new DepreciationJournalDetail();
        }

        internal static DepreciationJournalDetail GetDepreciationJournalDetail(SafeDataReader dr)
        {
            return new DepreciationJournalDetail(dr);
        }

        /// <summary>
        /// A new object starts new and dirty, so the parent's save inserts it even if nothing was
        /// set.
        /// </summary>
        private DepreciationJournalDetail()
        {
            // require use of factory methods
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private DepreciationJournalDetail(SafeDataReader dr)
        {
            // Marked as a child before loading so CSLA refuses a direct Save and the parent drives
            // persistence.
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            _depreciationjournaldetailId = dr.GetInt32("DepreciationJournalDetail_ID");
            _depreciationjournalId = dr.GetInt32("DepreciationJournal_ID");
            _fixedassetId = dr.GetInt32("FixedAsset_ID");
            _fixedAssetDesc = dr.GetString("FixedAssetDesc");
            _deprexpacctId = dr.GetInt32("DeprExpAcct_ID");
            _deprExpAcctDesc = dr.GetString("DeprExpAcctDesc");
            _accumdepracctId = dr.GetInt32("AccumDeprAcct_ID");
            _accumDeprAcctDesc = dr.GetString("AccumDeprAcctDesc");
            _currentDeprExpAmount = dr.GetDecimal("CurrentDeprExpAmount");
            // SafeDataReader turns a NULL flag into false.
            _readOnly = dr.GetBoolean("ReadOnly");
            // MarkOld after loading means only later edits make the line dirty.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, DepreciationJournal parent)
        {
            // Skips clean lines, including loaded lines that were never edited.
            if (!IsDirty)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // SqlClient requires every command on a connection with a pending local
                // transaction to be enlisted in it, otherwise ExecuteNonQuery throws.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // No CommandTimeout is set, so ADO.NET's default of 30 seconds applies.
                cm.CommandText = "AddDepreciationJournalDetail";
                // Read from the parent at save time, so the parent must already hold its own id
                // when it saves its lines.
                _depreciationjournalId = parent.DepreciationjournalId;
                AddParameters(cm);
                // The 0 fixes the type as int. As an output parameter it receives the id the
                // procedure generates, and the cast below needs a non-null integer.
                cm.Parameters.AddWithValue("@NewDepreciationJournalDetail_ID", _depreciationjournaldetailId);
                cm.Parameters["@NewDepreciationJournalDetail_ID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _depreciationjournaldetailId = (int)cm.Parameters["@NewDepreciationJournalDetail_ID"].Value;
            }
            // Without MarkOld the line would stay new, and the next save would insert it a second
            // time.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, DepreciationJournal parent)
        {
            if (!IsDirty)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateDepreciationJournalDetail";
                _depreciationjournalId = parent.DepreciationjournalId;
                // Selects the row to change. Names bind to the procedure's parameters regardless
                // of order.
                cm.Parameters.AddWithValue("@DepreciationJournalDetail_ID", _depreciationjournaldetailId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Shared by Insert and Update: the parent id, the three asset and account ids, and the
        /// amount.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DepreciationJournal_ID", _depreciationjournalId);
            cm.Parameters.AddWithValue("@FixedAsset_ID", _fixedassetId);
            cm.Parameters.AddWithValue("@DeprExpAcct_ID", _deprexpacctId);
            cm.Parameters.AddWithValue("@AccumDeprAcct_ID", _accumdepracctId);
            cm.Parameters.AddWithValue("@CurrentDeprExpAmount", _currentDeprExpAmount);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A line never inserted has no row to delete.
            if (IsNew)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteDepreciationJournalDetail";
                cm.Parameters.AddWithValue("@DepreciationJournalDetail_ID", _depreciationjournaldetailId);
                cm.ExecuteNonQuery();
            }
            // Marks the line as unsaved again, so if it is added back and saved, it is inserted.
            MarkNew();
        }
        #endregion
    }
}
