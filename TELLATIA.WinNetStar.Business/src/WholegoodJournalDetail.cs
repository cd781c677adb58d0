/*
 * Holds one line of a wholegood journal as a CSLA child object: the GL account, the reference with
 * its type and description, the quantity, the amount and the due date. A line is either read from
 * a reader row or created empty. The owning WholegoodJournal saves lines inside its
 * SqlTransaction: Insert stamps the journal's id on the line and reads back the new line id,
 * Update rewrites the row, and DeleteSelf removes it. Each runs a stored procedure with no command
 * timeout and then resets the line's new or old state.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// One line of a wholegood journal entry: an amount booked to an account, with the account it
    /// refers to; the document posts it as a ledger line.
    /// </summary>
    [Serializable]
    public class WholegoodJournalDetail : BusinessBase<WholegoodJournalDetail> {

        #region Properties
        /// <summary>
        /// 0 until Insert reads back the database id.
        /// </summary>
        int _wholegoodjournaldetailId;
        /// <summary>
        /// Set from the parent journal in Insert, or from the row when fetched.
        /// </summary>
        int _wholegoodjournalId;
        int _glaccountId;
        string _gLAccount = string.Empty;
        int _referenceId;
        string _referenceDesc = string.Empty;
        /// <summary>
        /// Stored as an int in the database; the constructor casts it to the enum and AddParameters
        /// casts it back.
        /// </summary>
        Transaction.ReferenceType _referenceType;
        decimal _quantity;
        decimal _amount;
        /// <summary>
        /// Starts as an empty date with EmptyIsMin true, so DueDate returns DateTime.MinValue until
        /// a date is loaded.
        /// </summary>
        SmartDate _dueDate = new SmartDate(true);
        /// <summary>
        /// A new Guid is made for every instance, fetched ones included, so it is stable only for
        /// the life of this object.
        /// </summary>
        Guid _gSurrogateKey = Guid.NewGuid();

        /// <summary>
        /// Key and identity for binding: the database assigns the value when the line is inserted.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int WholegoodjournaldetailId {
            get { return _wholegoodjournaldetailId; }
        }

        /// <summary>
        /// Pairs the line with its ledger line until the journal save gives it its id; it is not
        /// saved.
        /// </summary>
        public Guid gSurrogateKey {
            get { return _gSurrogateKey; }
        }

        public int GlaccountId {
            get { return _glaccountId; }
        }

        public string GLAccount {
            get { return _gLAccount; }
        }

        public int ReferenceId {
            get { return _referenceId; }
        }

        public string ReferenceDesc {
            get { return _referenceDesc; }
        }

        public Transaction.ReferenceType ReferenceType {
            get { return _referenceType; }
        }

        public decimal Quantity {
            get { return _quantity; }
        }

        public DateTime DueDate {
            // An empty SmartDate yields DateTime.MinValue here.
            get { return _dueDate.Date; }
        }

        public decimal Amount {
            get { return _amount; }
        }

        /// <summary>
        /// A line holds no lock of its own; the journal decides from its unit's sales status.
        /// </summary>
        public bool ReadOnly {
            get { return false; }
        }

        public string BrokenRules {
            get {
                // Each broken rule's description followed by a newline; empty when the line is
                // valid.
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule r in BrokenRulesCollection) {
                    sb.Append(r.Description + System.Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        protected override object GetIdValue() {
            return _wholegoodjournaldetailId;
        }
        #endregion

        #region Factory Methods
        internal static WholegoodJournalDetail NewWholegoodJournalDetail() {
            return new WholegoodJournalDetail();
        }

        internal static WholegoodJournalDetail GetWholegoodJournalDetail(SafeDataReader dr) {
            return new WholegoodJournalDetail(dr);
        }

        private WholegoodJournalDetail() {
            MarkAsChild();
        }

        /// <summary>
        /// Reads every column of the row, then calls MarkOld so that an unedited line is treated as
        /// saved and clean.
        /// </summary>
        private WholegoodJournalDetail(SafeDataReader dr) {
            MarkAsChild();
            _wholegoodjournaldetailId = dr.GetInt32("WholegoodJournalDetail_ID");
            _wholegoodjournalId = dr.GetInt32("WholegoodJournal_ID");
            _glaccountId = dr.GetInt32("GLAccountID");
            _gLAccount = dr.GetString("GLAccount");
            _referenceId = dr.GetInt32("ReferenceID");
            _referenceDesc = dr.GetString("ReferenceDesc");
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
            _quantity = dr.GetDecimal("Quantity");
            // Passes the default's EmptyIsMin (true), so a null date loads as an empty date.
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _amount = dr.GetDecimal("Amount");
            MarkOld();
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Shared by Insert and Update; each of them adds the line-id parameter separately, as an
        /// output or as the row key.
        /// </summary>
        private void AddParameters(SqlCommand cm) {
            cm.Parameters.AddWithValue("@WholegoodJournal_ID", _wholegoodjournalId);
            cm.Parameters.AddWithValue("@GLAccountID", _glaccountId);
            cm.Parameters.AddWithValue("@ReferenceID", _referenceId);
            cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
            cm.Parameters.AddWithValue("@ReferenceType", (int)_referenceType);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            // An empty due date is written as DBNull.
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@Amount", _amount);
        }

        internal void Insert(SqlTransaction tr, WholegoodJournal parent) {
            // A line with no changes since it was loaded or saved has nothing to write.
            if (!IsDirty)
                return;
            // The line always belongs to the journal it is saved with.
            _wholegoodjournalId = parent.WholegoodjournalId;
            // The command is built on the transaction's connection and enlisted in it; SqlClient
            // will not run a command on a connection with a pending local transaction unless
            // Transaction is set.
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // 0 means no timeout, so a long journal save is not cut off.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddWholegoodJournalDetail";
                AddParameters(cm);
                // The current id of 0 only makes the parameter an int; once the direction is set
                // to Output, the procedure writes the new id into it.
                cm.Parameters.AddWithValue("@NewWholegoodJournalDetail_ID", _wholegoodjournaldetailId);
                cm.Parameters["@NewWholegoodJournalDetail_ID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // Later Update and DeleteSelf calls address the row by this id.
                _wholegoodjournaldetailId = (int)cm.Parameters["@NewWholegoodJournalDetail_ID"].Value;
            }
            // Ends the new state, so the next save updates the line instead of inserting it.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, WholegoodJournal parent) {
            if (!IsDirty)
                return;
            // Rewrites the row under its id with the current values, including the journal id the
            // line already holds.
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateWholegoodJournalDetail";
                cm.Parameters.AddWithValue("@WholegoodJournalDetail_ID", _wholegoodjournaldetailId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlTransaction tr) {
            // A line that was never saved has no row, so it is only dropped from memory.
            if (base.IsNew)
                return;
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteWholegoodJournalDetail";
                cm.Parameters.AddWithValue("@WholegoodJournalDetail_ID", _wholegoodjournaldetailId);
                cm.ExecuteNonQuery();
            }
            // MarkNew after the delete makes a second DeleteSelf return at once and lets a later
            // save insert the line again.
            this.MarkNew();
        }
        #endregion
    }
}
