/*
 * Holds one invoice line as an editable CSLA child: invoice number, line number, material,
 * description and dealer net price. A line is either created empty or loaded from the current row
 * of a SafeDataReader. It is saved only through Insert, Update or DeleteSelf, which take a
 * SqlConnection from the caller and run stored procedures on it. Each save method returns early
 * when there is nothing to send, and afterwards resets the CSLA state flags. The string setters
 * turn null into an empty string, and AddParameters then sends an empty optional string as NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// KubotaInvoiceLine (editable child object).<br/>
    /// One line of a Kubota invoice, saved only through its header's connection.
    /// </summary>
    [Serializable]
    public class KubotaInvoiceLine : BusinessBase<KubotaInvoiceLine>
    {
        #region " Business Properties and Methods "

        // define the fields
        private string _invoiceNo = string.Empty;
        private string _lineNo = string.Empty;
        private string _materialNo = string.Empty;
        private string _description = string.Empty;
        private decimal _dealerNetPrice = 0;

        /// <summary>
        /// Invoice No.
        /// </summary>
        public string InvoiceNo
        {
            get { return _invoiceNo; }
            set
            {
                // Null becomes an empty string so the field never holds null, and later Equals and
                // Length calls on it cannot throw.
                if (value == null)
                    value = string.Empty;
                // Only a real change marks the object dirty and raises PropertyHasChanged, so
                // assigning the same value leaves IsDirty as it was.
                if (!_invoiceNo.Equals(value))
                {
                    _invoiceNo = value;
                    PropertyHasChanged("InvoiceNo");
                }
            }
        }

        /// <summary>
        /// Line No (key property together with the invoice no).
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string LineNo
        {
            get { return _lineNo; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lineNo.Equals(value))
                {
                    _lineNo = value;
                    PropertyHasChanged("LineNo");
                }
            }
        }

        /// <summary>
        /// Material No.
        /// </summary>
        public string MaterialNo
        {
            get { return _materialNo; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_materialNo.Equals(value))
                {
                    _materialNo = value;
                    PropertyHasChanged("MaterialNo");
                }
            }
        }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Dealer Net Price.
        /// </summary>
        public decimal DealerNetPrice
        {
            get { return _dealerNetPrice; }
            set
            {
                // Decimal Equals compares values, so changing 1.0 to 1.00 counts as no change and
                // raises nothing.
                if (!_dealerNetPrice.Equals(value))
                {
                    _dealerNetPrice = value;
                    PropertyHasChanged("DealerNetPrice");
                }
            }
        }

        /// <summary>
        /// The identity joins both keys with a slash: invoice "INV1" with line "10" gives
        /// "INV1/10".
        /// </summary>
        protected override object GetIdValue()
        {
            return _invoiceNo + "/" + _lineNo;
        }

        #endregion

        #region " Validation Rules "

        /// <summary>
        /// Both key strings are required, and three strings are capped at 50 characters;
        /// Description and the price have no rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "InvoiceNo");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LineNo");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("InvoiceNo", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LineNo", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MaterialNo", 50));
        }
        #endregion

        #region " Factory Methods "

        internal static KubotaInvoiceLine NewKubotaInvoiceLine()
        {
            return new KubotaInvoiceLine();
        }

        internal static KubotaInvoiceLine GetKubotaInvoiceLine(SafeDataReader dr)
        {
            return new KubotaInvoiceLine(dr);
        }

        /// <summary>
        /// Rules run at once, so a new line starts invalid until both required keys are set;
        /// MarkAsChild means it is saved through its parent, not on its own.
        /// </summary>
        private KubotaInvoiceLine()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private KubotaInvoiceLine(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region " Data Access "

        /// <summary>
        /// The caller positions the reader on the row before this runs. MarkOld makes a loaded line
        /// count as existing and clean, and the rules still run so stored values that break a limit
        /// show as invalid.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _invoiceNo = dr.GetString("Invoice_No");
            _lineNo = dr.GetString("Line_No");
            _materialNo = dr.GetString("Material_No");
            _description = dr.GetString("Description");
            _dealerNetPrice = dr.GetDecimal("Dealer_Net_Price");
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn, KubotaInvoiceLines parent)
        {
            // A line that is not dirty sends nothing. MarkOld afterwards clears IsNew and IsDirty,
            // so an unchanged line sends nothing on its next save.
            if (!IsDirty) return;

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddKubotaInvoiceLine";
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Uses the same early return and MarkOld as Insert; only the procedure name differs.
        /// </summary>
        internal void Update(SqlConnection cn, KubotaInvoiceLines parent)
        {
            if (!IsDirty) return;

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateKubotaInvoiceLine";
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Insert and Update share this method, so both procedures receive the same five parameter
        /// names.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Invoice_No", _invoiceNo);
            cm.Parameters.AddWithValue("@Line_No", _lineNo);
            // An empty string is sent as NULL, as the header does.
            if (_materialNo.Length > 0)
                cm.Parameters.AddWithValue("@Material_No", _materialNo);
            else
                cm.Parameters.AddWithValue("@Material_No", DBNull.Value);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            // The price is always sent as a value, zero included, never as NULL.
            cm.Parameters.AddWithValue("@Dealer_Net_Price", _dealerNetPrice);
        }

        /// <summary>
        /// A new line was never stored, so there is nothing to delete. MarkNew afterwards means a
        /// later save of this object inserts it again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're new then don't update the database
            if (IsNew) return;

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaInvoiceLine";
                cm.Parameters.AddWithValue("@Invoice_No", _invoiceNo);
                cm.Parameters.AddWithValue("@Line_No", _lineNo);
                cm.ExecuteNonQuery();
            }
            MarkNew();
        }
        #endregion
    }
}
