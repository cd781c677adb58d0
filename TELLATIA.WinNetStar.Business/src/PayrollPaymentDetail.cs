/*
 * Holds one payment line as a CSLA child object that is filled from a reader row positioned by the
 * caller and written back inside the parent's SqlTransaction. The private constructor reads the
 * fields and marks the object old, so a fetched line counts as saved and clean until it changes.
 * Insert and Update each run one stored procedure on the transaction's connection and take the
 * data columns from AddParameters. DeleteSelf sends only the key. On Insert, the payment key comes
 * from the parent, and the line's own key comes back from the procedure as an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// One line of a payroll payment (gross pay item, adjustment, tax, net pay or employer line)
    /// with its current and year-to-date figures and the account it is booked to.
    /// </summary>
    [Serializable()]
    public class PayrollPaymentDetail : BusinessBase<PayrollPaymentDetail> {
        #region " Properties "
        /// <summary>
        /// Set from the row on fetch and replaced by the procedure's output on Insert; GetIdValue
        /// hands it to CSLA as the object's identity.
        /// </summary>
        private int _databaseID;
        /// <summary>
        /// Key of the owning payment: read from the row, overwritten from the parent on Insert, and
        /// sent unchanged by Update.
        /// </summary>
        private int _paymentID;
        private int _surrogateKey;
        private string _entity = string.Empty;
        private string _itemType = string.Empty;
        private int _itemID;
        private string _type = string.Empty;
        private string _itemDescription = string.Empty;
        private decimal _hours;
        private decimal _rate;
        private decimal _currentAmount;
        private decimal _yTDHours;
        private decimal _yTDAmount;
        private decimal _pTORemaining;
        private decimal _debit;
        private decimal _credit;
        private int _gLAccountID;
        private string _gLAccountDesc = string.Empty;
        private int _referenceID;
        private string _referenceDesc = string.Empty;

        /// <summary>
        /// Marks the property as primary key and identity for designers that bind to the object.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID {
            get { return _databaseID; }
        }

        /// <summary>
        /// Pairs an unsaved line with its ledger line while the payment document is posted; it is
        /// not saved.
        /// </summary>
        public int SurrogateKey {
            get { return _surrogateKey; }
            set { _surrogateKey = value; }
        }

        public string Entity {
            get { return _entity; }
        }
        public string ItemType {
            get { return _itemType; }
        }
        public int ItemID {
            get { return _itemID; }
        }
        public string Type {
            get { return _type; }
        }
        public string ItemDescription {
            get { return _itemDescription; }
        }
        public decimal Hours {
            get { return _hours; }
        }
        public decimal Rate {
            get { return _rate; }
        }
        public decimal CurrentAmount {
            get { return _currentAmount; }
        }
        public decimal YTDHours {
            get { return _yTDHours; }
        }
        public decimal YTDAmount {
            get { return _yTDAmount; }
        }
        public decimal PTORemaining {
            get { return _pTORemaining; }
        }
        public decimal Debit {
            get { return _debit; }
        }
        public decimal Credit {
            get { return _credit; }
        }
        public int GLAccountID {
            get { return _gLAccountID; }
        }
        public string GLAccountDesc {
            get { return _gLAccountDesc; }
        }
        public int ReferenceID {
            get { return _referenceID; }
        }
        public string ReferenceDesc {
            get { return _referenceDesc; }
        }

        /// <summary>
        /// CSLA takes the object's identity from this value.
        /// </summary>
        protected override object GetIdValue() {
            return _databaseID;
        }
        #endregion

        #region " Factory Methods "
        /// <summary>
        /// Builds a line from the reader's current row; the caller positions the reader.
        /// </summary>
        internal static PayrollPaymentDetail GetPayrollPaymentDetail(SafeDataReader dr) {
            return new PayrollPaymentDetail(dr);
        }

        private PayrollPaymentDetail(SafeDataReader dr) {
            // As a child, the line is not saved on its own; the parent list's Update drives
            // Insert, Update and DeleteSelf.
            MarkAsChild();
            FetchObject(dr);
            // Called after the fields are filled, so the fetched line is not new and not dirty;
            // Insert and Update then skip it.
            MarkOld();
            // Rules run against the loaded values, so the list's BrokenRules reports on the row as
            // read.
            ValidationRules.CheckRules();
        }
        #endregion

        #region " Data Access "
        /// <summary>
        /// Reads each stored column by name from the current row; SurrogateKey is not stored, so it
        /// is not read. SafeDataReader gives zero or an empty string for a null column instead of
        /// throwing.
        /// </summary>
        private void FetchObject(SafeDataReader dr) {
            _databaseID = dr.GetInt32("DatabaseID");
            _paymentID = dr.GetInt32("PaymentID");
            _entity = dr.GetString("Entity");
            _itemType = dr.GetString("ItemType");
            _itemID = dr.GetInt32("ItemID");
            _type = dr.GetString("Type");
            _itemDescription = dr.GetString("ItemDescription");
            _hours = dr.GetDecimal("Hours");
            _rate = dr.GetDecimal("Rate");
            _currentAmount = dr.GetDecimal("CurrentAmount");
            _yTDHours = dr.GetDecimal("YTDHours");
            _yTDAmount = dr.GetDecimal("YTDAmount");
            _pTORemaining = dr.GetDecimal("PTORemaining");
            _debit = dr.GetDecimal("Debit");
            _credit = dr.GetDecimal("Credit");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _gLAccountDesc = dr.GetString("GLAccountDesc");
            _referenceID = dr.GetInt32("ReferenceID");
            _referenceDesc = dr.GetString("ReferenceDesc");
        }

        /// <summary>
        /// Binds each stored field except the line key, by name, so their order here does not
        /// matter. Insert or Update adds the key parameter it needs.
        /// </summary>
        private void AddParameters(SqlCommand cm) {
            cm.Parameters.AddWithValue("@PaymentID", _paymentID);
            cm.Parameters.AddWithValue("@Entity", _entity);
            cm.Parameters.AddWithValue("@ItemType", _itemType);
            cm.Parameters.AddWithValue("@ItemID", _itemID);
            cm.Parameters.AddWithValue("@Type", _type);
            cm.Parameters.AddWithValue("@ItemDescription", _itemDescription);
            cm.Parameters.AddWithValue("@Hours", _hours);
            cm.Parameters.AddWithValue("@Rate", _rate);
            cm.Parameters.AddWithValue("@CurrentAmount", _currentAmount);
            cm.Parameters.AddWithValue("@YTDHours", _yTDHours);
            cm.Parameters.AddWithValue("@YTDAmount", _yTDAmount);
            cm.Parameters.AddWithValue("@PTORemaining", _pTORemaining);
            cm.Parameters.AddWithValue("@Debit", _debit);
            cm.Parameters.AddWithValue("@Credit", _credit);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
            cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
            cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
        }

        /// <summary>
        /// Clean lines are skipped. The line is saved under the payment it belongs to, whose key is
        /// set by then.
        /// </summary>
        internal void Insert(SqlTransaction tr, PayrollPayment parent) {
            if (!IsDirty)
                return;
            _paymentID = parent.PaymentID;
            // The command must carry the transaction; SqlClient refuses to run a command without
            // it while a transaction is pending on the connection.
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollPaymentDetail";
                AddParameters(cm);
                // The current key only gives the output parameter a value and type; the
                // procedure's returned key replaces it after the call.
                cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The procedure has to set the output; if it comes back as DBNull, the cast throws
                // and the caller's transaction handling takes over.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
            // Now clean and not new, so a second save of the list sends an update for this line,
            // not another insert.
            MarkOld();
        }

        /// <summary>
        /// Writes every stored field back, keyed by DatabaseID; clean lines return at once, so
        /// unchanged lines cost no round trip.
        /// </summary>
        internal void Update(SqlTransaction tr, PayrollPayment parent) {
            if (!IsDirty)
                return;
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollPaymentDetail";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// A line that was never saved has no row to remove.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr) {
            if (base.IsNew)
                return;
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollPaymentDetail";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
            // Flagged as new again after the row is gone, so a repeated DeleteSelf returns at once
            // and a re-added line would be inserted.
            MarkNew();
        }
        #endregion
    }
}
