/*
 * Keeps one account line of an allocation and writes it to the database as part of its parent's
 * save. A line is created either empty through NewGLAllocationItem or from a reader row through
 * GetGLAllocationItem. Either way it is marked as a child, so it is saved only by Insert, Update
 * or DeleteSelf, called with the parent's open transaction. Insert and Update first copy the
 * parent's Id into the line and then share AddParameters, so both send the same set of columns;
 * Insert also reads back the new row ID. CurrentBalance sits beside the stored fields but is
 * neither tracked nor saved.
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
    /// One account line of a general ledger allocation (editable child of GLAllocation): a source
    /// ("From") account whose balance is allocated, or a target account with its percentage, and
    /// the debit or credit worked out. Saved with AddGeneralLedgerAllocationItem,
    /// UpdateGeneralLedgerAllocationItem and DeleteGeneralLedgerAllocationItem.
    /// </summary>
    [Serializable()]
    public class GLAllocationItem : BusinessBase<GLAllocationItem>
    {
        #region Business Methods

        private int _id;
        private int _parentID;
        private string _allocationType = string.Empty;
        private int _gLAcctID;
        private decimal _allocationPercentage;
        private decimal _debitAmount;
        private decimal _creditAmount;

        /// <summary>
        /// Joins the description of every broken rule, each followed by a newline; with no broken
        /// rules the result is an empty string.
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
        /// Marks Id as the key and an identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public string AllocationType
        {
            get
            {
                CanReadProperty("AllocationType", true);
                return _allocationType;
            }
            set
            {
                CanWriteProperty("AllocationType", true);
                // Null is stored as an empty string, so the Equals check and later saves never
                // meet a null.
                if (value == null) value = string.Empty;
                // Only a real change calls PropertyHasChanged, so assigning the same value leaves
                // the line clean and gives its save nothing to write.
                if (!_allocationType.Equals(value))
                {
                    _allocationType = value;
                    PropertyHasChanged("AllocationType");
                }
            }
        }

        public int GLAcctID
        {
            get
            {
                CanReadProperty("GLAcctID", true);
                return _gLAcctID;
            }
            set
            {
                CanWriteProperty("GLAcctID", true);
                if (!_gLAcctID.Equals(value))
                {
                    _gLAcctID = value;
                    PropertyHasChanged("GLAcctID");
                }
            }
        }

        public decimal AllocationPercentage
        {
            get
            {
                CanReadProperty("AllocationPercentage", true);
                return _allocationPercentage;
            }
            set
            {
                CanWriteProperty("AllocationPercentage", true);
                if (!_allocationPercentage.Equals(value))
                {
                    _allocationPercentage = value;
                    PropertyHasChanged("AllocationPercentage");
                }
            }
        }

        public decimal DebitAmount
        {
            get
            {
                CanReadProperty("DebitAmount", true);
                return _debitAmount;
            }
            set
            {
                CanWriteProperty("DebitAmount", true);
                if (!_debitAmount.Equals(value))
                {
                    _debitAmount = value;
                    PropertyHasChanged("DebitAmount");
                }
            }
        }

        public decimal CreditAmount
        {
            get
            {
                CanReadProperty("CreditAmount", true);
                return _creditAmount;
            }
            set
            {
                CanWriteProperty("CreditAmount", true);
                if (!_creditAmount.Equals(value))
                {
                    _creditAmount = value;
                    PropertyHasChanged("CreditAmount");
                }
            }
        }

        /// <summary>
        /// Has no read or write check, and its setter does not call PropertyHasChanged. Changing it
        /// therefore never makes the line dirty, and AddParameters does not send it.
        /// </summary>
        private decimal _currentBalance;
        /// <summary>
        /// The source account's current balance, set while an allocation is calculated. Not stored.
        /// </summary>
        public decimal CurrentBalance
        {
            get
            {
                return _currentBalance;
            }
            set
            {
                _currentBalance = value;
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No rules are registered here, so the CheckRules calls in the constructor and in Fetch
        /// find nothing broken.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static GLAllocationItem NewGLAllocationItem()
        {
            return new GLAllocationItem();
        }

        internal static GLAllocationItem GetGLAllocationItem(SafeDataReader dr)
        {
            return new GLAllocationItem(dr);
        }

        /// <summary>
        /// Rules are checked before the line is marked as a child. A new line starts as new and
        /// dirty, so its first save goes through Insert.
        /// </summary>
        private GLAllocationItem()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private GLAllocationItem(SafeDataReader dr)
        {
            // Marked as a child first so the line can only be saved through its parent; Fetch then
            // marks it old.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _parentID = dr.GetInt32("GLAllocationID");
            _allocationType = dr.GetString("AllocationType");
            _gLAcctID = dr.GetInt32("GLAcctID");
            _allocationPercentage = dr.GetDecimal("AllocationPercentage");
            _debitAmount = dr.GetDecimal("DebitAmount");
            _creditAmount = dr.GetDecimal("CreditAmount");
            // MarkOld clears the new and dirty flags, so an unchanged loaded line is skipped by
            // Insert and Update.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, GLAllocation parent)
        {
            // An unchanged line has nothing to write.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddGeneralLedgerAllocationItem";
                // The parent ID is taken at save time, so the line is stored against whatever Id
                // the parent holds when the save runs.
                _parentID = parent.Id;
                AddParameters(cm);
                // The current _id (0 for a new line) only fills the parameter; the stored
                // procedure's output value replaces it after the call.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // After the insert the line counts as existing, so a later save calls Update instead.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, GLAllocation parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateGeneralLedgerAllocationItem";
                _parentID = parent.Id;
                // The row is found by its own ID; AddParameters then supplies the values, the
                // parent ID among them, that overwrite it.
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@GLAllocationID", _parentID);
            cm.Parameters.AddWithValue("@AllocationType", _allocationType);
            cm.Parameters.AddWithValue("@GLAcctID", _gLAcctID);
            cm.Parameters.AddWithValue("@AllocationPercentage", _allocationPercentage);
            cm.Parameters.AddWithValue("@DebitAmount", _debitAmount);
            cm.Parameters.AddWithValue("@CreditAmount", _creditAmount);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A line that was never inserted has no row, so nothing is sent.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteGeneralLedgerAllocationItem";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // After the delete the line counts as new again, so saving it once more would insert a
            // fresh row.
            MarkNew();
        }

        #endregion
    }
}
