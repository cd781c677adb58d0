/*
 * Represents one gross pay item of a payroll employee as an editable child object: its rate,
 * quantity, amount per pay period, and the account and reference it posts to. Rows are read from a
 * reader, marked old and validated. The owning list saves them through insert, update and delete
 * stored procedures on the caller's connection. Quantity and HoursFromLastBucket are the only
 * settable properties. Quantity is saved with the row and HoursFromLastBucket is not, but a change
 * to either marks the object dirty, so the next save runs the update procedure.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Gross pay item (wage, salary, paid time off) paid to a given payroll employee.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeGrossPayItem : BusinessBase<PayrollEmployeeGrossPayItem> {
        #region Private Instance Members
        private int _id;
        /// <summary>
        /// Owning employee's id, replaced by parent.Id on insert.
        /// </summary>
        private int _payrollEmployeeID;
        private int _grossPayItemID;
        private decimal _rate;
        /// <summary>
        /// Quantity and AmountPerPayPeriod are stored independently; nothing in this class derives
        /// either one from the other or from Rate.
        /// </summary>
        private decimal _quantity;
        private decimal _amountPerPayPeriod;
        private int _gLAccountID;
        private int _referenceID;
        private string _referenceDescription = string.Empty;
        private bool _inactive;
        /// <summary>
        /// This field and the four below it are read-only copies from the fetched row; no insert or
        /// update parameter carries them.
        /// </summary>
        private string _grossPayItemDescription = string.Empty;
        private string _grossPayItemItemType = string.Empty;
        private string _grossPayItemPayType = string.Empty;
        private bool _grossPayItemSecondaryWithholding;
        private string _accountDisplayName = string.Empty;
        /// <summary>
        /// FetchObject does not read this field, so it is false after every fetch.
        /// </summary>
        private bool _hoursFromLastBucket;
        #endregion
        #region Business Properties and Methods
        /// <summary>
        /// Marks Id as the key, database-generated field for data binding.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id {
            get { return _id; }
        }
        public int GrossPayItemID {
            get { return _grossPayItemID; }
        }
        public decimal Rate {
            get { return _rate; }
        }
        /// <summary>
        /// Hours for hourly items; the payroll calculator fills it from the timeslips.
        /// </summary>
        public decimal Quantity {
            get { return _quantity; }
            set {
                // Decimal Equals compares values, so changing 8 to 8.00 leaves the object clean. A
                // real change marks the object dirty, raises PropertyChanged, and the new quantity
                // is written by the next update.
                if (!_quantity.Equals(value)) {
                    _quantity = value;
                    PropertyHasChanged("Quantity");
                }
            }
        }
        public decimal AmountPerPayPeriod {
            get { return _amountPerPayPeriod; }
        }
        public int GLAccountID {
            get { return _gLAccountID; }
        }
        public int ReferenceID {
            get { return _referenceID; }
        }
        public string ReferenceDescription {
            get { return _referenceDescription; }
        }
        public bool Inactive {
            get { return _inactive; }
        }
        /// <summary>
        /// Read from the gross pay item: Description, ItemType, PayType and SecondaryWithholding columns.
        /// </summary>
        public string GrossPayItemDescription {
            get { return _grossPayItemDescription; }
        }
        public string GrossPayItemItemType {
            get { return _grossPayItemItemType; }
        }
        public string GrossPayItemPayType {
            get { return _grossPayItemPayType; }
        }
        public bool GrossPayItemSecondaryWithholding {
            get { return _grossPayItemSecondaryWithholding; }
        }
        public string AccountDisplayName {
            get { return _accountDisplayName; }
        }
        /// <summary>
        /// Set by the payroll calculator from the timeslip accumulation; it is not saved.
        /// </summary>
        public bool HoursFromLastBucket {
            get { return _hoursFromLastBucket; }
            set {
                // Only an actual change of the flag marks the object dirty; the flag itself is
                // never saved.
                if (!_hoursFromLastBucket.Equals(value)) {
                    _hoursFromLastBucket = value;
                    PropertyHasChanged("HoursFromLastBucket");
                }
            }
        }

        /// <summary>
        /// Row ID, used as the identity the base class compares objects by.
        /// </summary>
        protected override object GetIdValue() {
            return _id;
        }
        #endregion
        #region Factory Methods
        internal static PayrollEmployeeGrossPayItem GetPayrollEmployeeGrossPayItem(SafeDataReader dr) {
            return new PayrollEmployeeGrossPayItem(dr);
        }
        /// <summary>
        /// Marked as a child, so it is saved only through its parent list.
        /// </summary>
        private PayrollEmployeeGrossPayItem(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access
        /// <summary>
        /// MarkOld clears the new and dirty flags after loading. CheckRules records broken rules
        /// for the list to report.
        /// </summary>
        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }
        private void FetchObject(SafeDataReader dr) {
            // SafeDataReader turns nulls into 0, false or an empty string.
            _id = dr.GetInt32("ID");
            _payrollEmployeeID = dr.GetInt32("PayrollEmployeeID");
            _grossPayItemID = dr.GetInt32("GrossPayItemID");
            _rate = dr.GetDecimal("Rate");
            _quantity = dr.GetDecimal("Quantity");
            _amountPerPayPeriod = dr.GetDecimal("AmountPerPayPeriod");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _referenceID = dr.GetInt32("ReferenceID");
            _referenceDescription = dr.GetString("ReferenceDescription");
            _inactive = dr.GetBoolean("Inactive");
            _grossPayItemDescription = dr.GetString("Description");
            _grossPayItemItemType = dr.GetString("ItemType");
            _grossPayItemPayType = dr.GetString("PayType");
            _grossPayItemSecondaryWithholding = dr.GetBoolean("SecondaryWithholding");
            _accountDisplayName = dr.GetString("AccountDisplayName");
        }
        internal void Insert(SqlConnection cn, PayrollEmployee parent) {
            // Skips clean objects. MarkOld afterwards sends the next save down the update path.
            if (!IsDirty)
                return;
            ExecuteInsert(cn, parent);
            MarkOld();
        }
        private void ExecuteInsert(SqlConnection cn, PayrollEmployee parent) {
            // The row always belongs to the employee it is saved with.
            _payrollEmployeeID = parent.Id;
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollEmployeeGrossPayItem";
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@GrossPayItemID", _grossPayItemID);
                cm.Parameters.AddWithValue("@Rate", _rate);
                cm.Parameters.AddWithValue("@Quantity", _quantity);
                cm.Parameters.AddWithValue("@AmountPerPayPeriod", _amountPerPayPeriod);
                cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
                cm.Parameters.AddWithValue("@ReferenceDescription", _referenceDescription);
                cm.Parameters.AddWithValue("@Inactive", _inactive);
                // @NewID is switched to output and must be set by the procedure, because its value
                // is cast straight to int.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }
        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            // Only a dirty object is written.
            if (!IsDirty)
                return;
            ExecuteUpdate(cn, parent);
            MarkOld();
        }
        private void ExecuteUpdate(SqlConnection cn, PayrollEmployee parent) {
            // Sends every stored column keyed by @ID, including the current Quantity.
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollEmployeeGrossPayItem";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
                cm.Parameters.AddWithValue("@GrossPayItemID", _grossPayItemID);
                cm.Parameters.AddWithValue("@Rate", _rate);
                cm.Parameters.AddWithValue("@Quantity", _quantity);
                cm.Parameters.AddWithValue("@AmountPerPayPeriod", _amountPerPayPeriod);
                cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
                cm.Parameters.AddWithValue("@ReferenceDescription", _referenceDescription);
                cm.Parameters.AddWithValue("@Inactive", _inactive);
                cm.ExecuteNonQuery();
            }
        }
        internal void DeleteSelf(SqlConnection cn) {
            // A never-saved object has no row to delete.
            if (base.IsNew)
                return;
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollEmployeeGrossPayItem";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew sets the new and dirty flags, so a later save inserts a new row.
            MarkNew();
        }
        #endregion
    }
}
