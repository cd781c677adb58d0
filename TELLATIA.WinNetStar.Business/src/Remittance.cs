/*
 * Holds one remittance line as a CSLA child: a date, a reference, gross amount, discount, credit
 * and exchange gain or loss, plus a read-only flag loaded from the database. NetAmount derives the
 * paid figure from three of the stored amounts. The owning Remittances list drives persistence by
 * calling DeleteSelf for removed lines and then Insert or Update with the PaymentCheck. Both
 * Insert and Update copy the payment's ID into the line before building parameters. Data comes in
 * through Fetch from a reader row and goes out through AddParameters to stored procedures on the
 * caller's transaction.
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
    /// One remittance line of a payment (editable child): the bill paid with its gross amount,
    /// discount and credit, printed on the check stub. Saved with AddRemittance, UpdateRemittance and
    /// DeleteRemittance inside the master document's transaction.
    /// </summary>
    [Serializable()]
    public class Remittance : BusinessBase<Remittance>
    {
        #region Business Methods

        private int _remittanceID;
        /// <summary>
        /// ID of the owning payment; it is refreshed from the parent on every Insert and Update
        /// rather than set through a property.
        /// </summary>
        private int _parentID;
        /// <summary>
        /// SmartDate(false) treats an empty date as the latest possible date, and DBValue writes it
        /// as DBNull.
        /// </summary>
        private SmartDate _date = new SmartDate(false);
        private string _referenceDesc = string.Empty;
        private decimal _grossAmount;
        private decimal _discount;
        private decimal _credit;
        private decimal _exchangeRateGainLoss;
        /// <summary>
        /// Filled only from the ReadOnly column in Fetch; no setter changes it.
        /// </summary>
        private bool _readOnly;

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

        public string BrokenRules
        {
            get
            {
                // Joins each broken rule description with a trailing newline, or returns an empty
                // string when nothing is broken.
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public int RemittanceID
        {
            get
            {
                CanReadProperty("RemittanceID", true);
                return _remittanceID;
            }
        }

        public DateTime Date
        {
            get
            {
                CanReadProperty("Date", true);
                return _date.Date;
            }
            set
            {
                CanWriteProperty("Date", true);
                if (!_date.Date.Equals(value))
                {
                    _date = new SmartDate(value);
                    PropertyHasChanged("Date");
                }
            }
        }

        public string ReferenceDesc
        {
            get
            {
                CanReadProperty("ReferenceDesc", true);
                return _referenceDesc;
            }
            set
            {
                CanWriteProperty("ReferenceDesc", true);
                // A null value is stored as an empty string, so the Equals call never runs on null
                // and the database receives text rather than NULL.
                if (value == null) value = string.Empty;
                if (!_referenceDesc.Equals(value))
                {
                    _referenceDesc = value;
                    PropertyHasChanged("ReferenceDesc");
                }
            }
        }

        public decimal GrossAmount
        {
            get
            {
                CanReadProperty("GrossAmount", true);
                return _grossAmount;
            }
            set
            {
                CanWriteProperty("GrossAmount", true);
                if (!_grossAmount.Equals(value))
                {
                    _grossAmount = value;
                    PropertyHasChanged("GrossAmount");
                }
            }
        }

        public decimal Discount
        {
            get
            {
                CanReadProperty("Discount", true);
                return _discount;
            }
            set
            {
                CanWriteProperty("Discount", true);
                if (!_discount.Equals(value))
                {
                    _discount = value;
                    PropertyHasChanged("Discount");
                }
            }
        }

        public decimal Credit
        {
            get
            {
                CanReadProperty("Credit", true);
                return _credit;
            }
            set
            {
                CanWriteProperty("Credit", true);
                if (!_credit.Equals(value))
                {
                    _credit = value;
                    PropertyHasChanged("Credit");
                }
            }
        }

        public decimal ExchangeRateGainLoss
        {
            get
            {
                CanReadProperty("ExchangeRateGainLoss", true);
                return _exchangeRateGainLoss;
            }
            set
            {
                CanWriteProperty("ExchangeRateGainLoss", true);
                if (!_exchangeRateGainLoss.Equals(value))
                {
                    _exchangeRateGainLoss = value;
                    PropertyHasChanged("ExchangeRateGainLoss");
                }
            }
        }

        /// <summary>
        /// What is paid for this line: gross amount less discount and credit.
        /// </summary>
        public decimal NetAmount
        {
            get
            {
                CanReadProperty("NetAmount", true);
                // Example: gross 100, discount 2 and credit 10 give 88. ExchangeRateGainLoss plays
                // no part in this figure.
                return _grossAmount - _discount - _credit;
            }
        }

        /// <summary>
        /// CSLA identifies the object by this key, so every unsaved remittance reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _remittanceID;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static Remittance NewRemittance()
        {
            // The private constructor checks rules and marks the object as a child.
            return new Remittance();
        }

        internal static Remittance GetRemittance(SafeDataReader dr)
        {
            return new Remittance(dr);
        }

        private Remittance()
        {
            // Rules are checked on a new line before it is marked as a child.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private Remittance(SafeDataReader dr)
        {
            // Child status is set before Fetch; Fetch checks the rules itself once the fields are
            // loaded.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _remittanceID = dr.GetInt32("RemittanceID");
            // The row's PaymentID column holds the parent payment's key.
            _parentID = dr.GetInt32("PaymentID");
            _date = dr.GetSmartDate("RemittanceDate", _date.EmptyIsMin);
            _referenceDesc = dr.GetString("ReferenceDesc");
            _grossAmount = dr.GetDecimal("GrossAmount");
            _discount = dr.GetDecimal("Discount");
            _credit = dr.GetDecimal("Credit");
            _exchangeRateGainLoss = dr.GetDecimal("ExchangeRateGainLoss");
            _readOnly = dr.GetBoolean("ReadOnly");
            // MarkOld turns the fetched line into an existing, unchanged one, so saves skip it
            // until it is edited.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, PaymentCheck parent)
        {
            // Remittances calls Insert for every new line; this check skips the ones that were
            // never changed.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the stored procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddRemittance";
                // AddParameters reads _parentID, so it has to be copied first. A payment written
                // earlier in the same transaction passes its newly read ID here.
                _parentID = parent.ID;
                AddParameters(cm);
                // The current _remittanceID only seeds the output parameter and is replaced after
                // execution.
                cm.Parameters.AddWithValue("@NewRemittanceID", _remittanceID);
                cm.Parameters["@NewRemittanceID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _remittanceID = (int)cm.Parameters["@NewRemittanceID"].Value;
            }
            // Marking old sends later saves of this line to Update.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, PaymentCheck parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateRemittance";
                // The parent ID is re-copied on update too, so @PaymentID always matches the
                // payment being saved.
                _parentID = parent.ID;
                cm.Parameters.AddWithValue("@RemittanceID", _remittanceID);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Shared by Insert and Update, which add their own key parameter around these.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@PaymentID", _parentID);
            cm.Parameters.AddWithValue("@RemittanceDate", _date.DBValue);
            cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
            cm.Parameters.AddWithValue("@GrossAmount", _grossAmount);
            cm.Parameters.AddWithValue("@Discount", _discount);
            cm.Parameters.AddWithValue("@Credit", _credit);
            cm.Parameters.AddWithValue("@ExchangeRateGainLoss", _exchangeRateGainLoss);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A line that was never inserted has no row, so removing it from the list makes no
            // database call.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteRemittance";
                cm.Parameters.AddWithValue("@RemittanceID", _remittanceID);
                cm.ExecuteNonQuery();
            }
            // Once its row is deleted, the object is flagged as unsaved again.
            MarkNew();
        }

        #endregion
    }
}
