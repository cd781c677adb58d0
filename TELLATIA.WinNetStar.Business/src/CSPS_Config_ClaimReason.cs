/*
 * Holds one claim reason, a trimmed Code and Description plus stock-return and hazardous flags, a
 * minimum amount, two day counts, a claim type and a set of string settings, as a CSLA child
 * object loaded and saved by its parent list. FetchObject reads every column from a
 * SafeDataReader, which gives empty strings, false and zero for null columns. Insert and Update
 * run the same stored procedure, and their parameter builders send zero numbers and empty strings
 * as DBNull, so those values and NULL look the same after a reload. _savedCode keeps the Code last
 * read or written, so an edited Code leads to the old row being deleted, and DeleteSelf removes by
 * it too.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Core;
using Csla.Data;
using System.Windows.Forms;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_ClaimReason : BusinessBase<CSPS_Config_ClaimReason>
    {
        #region defalt property values

        /// <summary>
        /// Code and Description start empty, so a new object fails the Description required rule
        /// until one is set.
        /// </summary>
        private string _code = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Both flags default to false; on insert false is sent as false, on update as DBNull.
        /// </summary>
        private bool _stockReturn = false;
        private bool _hazardousAllowed = false;
        /// <summary>
        /// Zero here is written as DBNull by both parameter builders, and a NULL column reads back
        /// as zero.
        /// </summary>
        private decimal _minimumAmount = 0;
        private int _daysForStockReturn = 0;
        private int _daysToComplaint = 0;
        /// <summary>
        /// From ClaimType down every field is a string; empty is written as DBNull and a NULL
        /// column reads back as empty.
        /// </summary>
        private string _claimType = string.Empty;
        private string _receivedPartRequired = string.Empty;
        private string _deliveryDocumentRequired = string.Empty;
        private string _deliveryDocumentDateRequired = string.Empty;
        private string _creditPriceRequired = string.Empty;
        private string _basicDiscountPercRequired = string.Empty;
        private string _extraDiscountPercRequired = string.Empty;
        private string _vATRequired = string.Empty;
        private string _caseRequired = string.Empty;
        private string _notesRequired = string.Empty;
        private string _surchargesRequired = string.Empty;
        /// <summary>
        /// These settings hold whatever text the caller or the database supplies; no rule limits
        /// their values.
        /// </summary>
        private string _invoiceNumberRequired = string.Empty;
        /// <summary>
        /// The Code the row is stored under, so a save after a Code edit removes the old row.
        /// </summary>
        private string _savedCode = string.Empty;

        #endregion

        #region get set

        /// <summary>
        /// Marks Code as the key field, not an identity column, for data-binding tools.
        /// </summary>
        [DataObjectField(true, false)]
        public string Code
        {
            get { return _code; }
            set
            {
                // Stores the trimmed value and marks the object dirty on every set, even when it
                // equals the current Code.
                _code = value.Trim();
                PropertyHasChanged("Code");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                // The untrimmed value is compared with the trimmed stored one, then trimmed before
                // storing, so "abc " over a stored "abc" still counts as a change.
                if (!_description.Equals(value))
                {
                    _description = value.Trim();
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Turning a loaded true into false marks the object dirty, and the update then sends
        /// DBNull for this flag.
        /// </summary>
        public bool StockReturn
        {
            get { return _stockReturn; }
            set
            {
                // Only a real change marks the object dirty, so setting the same value leaves a
                // clean object clean.
                if (!_stockReturn.Equals(value))
                {
                    _stockReturn = value;
                    PropertyHasChanged("StockReturn");
                }
            }
        }

        public bool HazardousAllowed
        {
            get { return _hazardousAllowed; }
            set
            {
                if (!_hazardousAllowed.Equals(value))
                {
                    _hazardousAllowed = value;
                    PropertyHasChanged("HazardousAllowed");
                }
            }
        }

        /// <summary>
        /// Negative amounts are accepted, as no rule limits the range, and 0 is saved as DBNull.
        /// </summary>
        public decimal MinimumAmount
        {
            get { return _minimumAmount; }
            set
            {
                // Decimal equality compares values, so setting 1.00m over a stored 1.0m is no
                // change and nothing is marked dirty.
                if (!_minimumAmount.Equals(value))
                {
                    _minimumAmount = value;
                    PropertyHasChanged("MinimumAmount");
                }
            }
        }

        public int DaysForStockReturn
        {
            get { return _daysForStockReturn; }
            set
            {
                // No rule limits the day counts; 0 is saved as DBNull and any other value,
                // negative included, is saved as given.
                if (!_daysForStockReturn.Equals(value))
                {
                    _daysForStockReturn = value;
                    PropertyHasChanged("DaysForStockReturn");
                }
            }
        }

        public int DaysToComplaint
        {
            get { return _daysToComplaint; }
            set
            {
                if (!_daysToComplaint.Equals(value))
                {
                    _daysToComplaint = value;
                    PropertyHasChanged("DaysToComplaint");
                }
            }
        }

        public string ClaimType
        {
            get { return _claimType; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                // Unlike Description, the string settings are stored untrimmed, so " X" and "X"
                // are different values.
                if (!_claimType.Equals(value))
                {
                    _claimType = value;
                    PropertyHasChanged("ClaimType");
                }
            }
        }

        public string ReceivedPartRequired
        {
            get { return _receivedPartRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                // A null becomes empty here, which the parameter builders then send as DBNull.
                if (!_receivedPartRequired.Equals(value))
                {
                    _receivedPartRequired = value;
                    PropertyHasChanged("ReceivedPartRequired");
                }
            }
        }

        public string DeliveryDocumentRequired
        {
            get { return _deliveryDocumentRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_deliveryDocumentRequired.Equals(value))
                {
                    _deliveryDocumentRequired = value;
                    PropertyHasChanged("DeliveryDocumentRequired");
                }
            }
        }

        public string DeliveryDocumentDateRequired
        {
            get { return _deliveryDocumentDateRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_deliveryDocumentDateRequired.Equals(value))
                {
                    _deliveryDocumentDateRequired = value;
                    PropertyHasChanged("DeliveryDocumentDateRequired");
                }
            }
        }

        public string CreditPriceRequired
        {
            get { return _creditPriceRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_creditPriceRequired.Equals(value))
                {
                    _creditPriceRequired = value;
                    PropertyHasChanged("CreditPriceRequired");
                }
            }
        }

        public string BasicDiscountPercRequired
        {
            get { return _basicDiscountPercRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_basicDiscountPercRequired.Equals(value))
                {
                    _basicDiscountPercRequired = value;
                    PropertyHasChanged("BasicDiscountPercRequired");
                }
            }
        }

        public string ExtraDiscountPercRequired
        {
            get { return _extraDiscountPercRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_extraDiscountPercRequired.Equals(value))
                {
                    _extraDiscountPercRequired = value;
                    PropertyHasChanged("ExtraDiscountPercRequired");
                }
            }
        }

        public string VATRequired
        {
            get { return _vATRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_vATRequired.Equals(value))
                {
                    _vATRequired = value;
                    PropertyHasChanged("VATRequired");
                }
            }
        }

        public string CaseRequired
        {
            get { return _caseRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_caseRequired.Equals(value))
                {
                    _caseRequired = value;
                    PropertyHasChanged("CaseRequired");
                }
            }
        }

        public string NotesRequired
        {
            get { return _notesRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_notesRequired.Equals(value))
                {
                    _notesRequired = value;
                    PropertyHasChanged("NotesRequired");
                }
            }
        }

        public string SurchargesRequired
        {
            get { return _surchargesRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_surchargesRequired.Equals(value))
                {
                    _surchargesRequired = value;
                    PropertyHasChanged("SurchargesRequired");
                }
            }
        }

        public string InvoiceNumberRequired
        {
            get { return _invoiceNumberRequired; }
            set
            {
                // Allow null for the property (then treat as empty) .
                if (value == null)
                    value = string.Empty;

                if (!_invoiceNumberRequired.Equals(value))
                {
                    _invoiceNumberRequired = value;
                    PropertyHasChanged("InvoiceNumberRequired");
                }
            }
        }

        #endregion

        #region BusinessBase overrides

        /// <summary>
        /// CSLA uses the Code as this object's identity, so items with the same Code count as
        /// equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _code;
        }

        private void AddCustomRules()
        {
        }


        /// <summary>
        /// Adds the common (field level) rules.
        /// </summary>
        private void AddCommonRules()
        {

            //set the description as nesseacary
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            // Description is required and at most 50 characters; no other field has a rule, so
            // validity depends only on Description.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));


        }


        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region factory methods

        internal static CSPS_Config_ClaimReason NewCSPS_Config_ClaimReason()
        {
            return new CSPS_Config_ClaimReason();
        }

        internal static CSPS_Config_ClaimReason GetCSPS_Config_ClaimReason(SafeDataReader dr)
        {
            return new CSPS_Config_ClaimReason(dr);
        }

        /// <summary>
        /// Checking rules here lists the empty Description as broken on a new object; MarkAsChild
        /// means only the parent list saves it.
        /// </summary>
        private CSPS_Config_ClaimReason()
        {
            // Use factory methods and do not use direct creation.

            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CSPS_Config_ClaimReason(SafeDataReader dr)
        {
            // The object is a child before Fetch marks it old and checks its rules against the
            // loaded values.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // The loaded object counts as existing and clean, so a save skips it until a property
            // changes.
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            // SafeDataReader returns false for a NULL bit column and zero for NULL numbers, so an
            // unset MinimumAmount loads as 0.
            _stockReturn = dr.GetBoolean("StockReturn");
            _hazardousAllowed = dr.GetBoolean("HazardousAllowed");
            _minimumAmount = dr.GetDecimal("MinimumAmount");
            _daysForStockReturn = dr.GetInt32("DaysForStockReturn");
            _daysToComplaint = dr.GetInt32("DaysToComplaint");
            // NULL text columns load as empty strings, which matches what the setters turn null
            // into.
            _claimType = dr.GetString("ClaimType");
            _receivedPartRequired = dr.GetString("ReceivedPartRequired");
            _deliveryDocumentRequired = dr.GetString("DeliveryDocumentRequired");
            _deliveryDocumentDateRequired = dr.GetString("DeliveryDocumentDateRequired");
            _creditPriceRequired = dr.GetString("CreditPriceRequired");
            _basicDiscountPercRequired = dr.GetString("BasicDiscountPercRequired");
            _extraDiscountPercRequired = dr.GetString("ExtraDiscountPercRequired");
            _vATRequired = dr.GetString("VATRequired");
            _caseRequired = dr.GetString("CaseRequired");
            _notesRequired = dr.GetString("NotesRequired");
            _surchargesRequired = dr.GetString("SurchargesRequired");
            _invoiceNumberRequired = dr.GetString("InvoiceNumberRequired");
            // Records the Code this row is stored under, for ExecuteUpdate and ExecuteDelete.
            _savedCode = _code;
        }

        /// <summary>
        /// Called by the parent's save for new items; the parent is passed on to the parameter
        /// builder.
        /// </summary>
        internal void Insert(SqlConnection cn, CSPS_Config_ClaimReasons parent)
        {
            // A clean new object is not written.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            // From here on the object is saved through Update.
            MarkOld();
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_Config_ClaimReasons parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of zero gives the command no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                // The same procedure serves both inserts and updates.
                cm.CommandText = "InsertUpdateCSPS_ClaimReason";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The new row is now known under its current Code.
                _savedCode = _code;
            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_Config_ClaimReasons parent)
		{
            cm.Parameters.AddWithValue("@Code", _code);
            // Code and Description are sent as they are, with no DBNull case, even when empty.
            cm.Parameters.AddWithValue("@Description", _description);

            // Both branches send a boolean, so an insert stores true or false and never NULL.
            if (_stockReturn)
                cm.Parameters.AddWithValue("@StockReturn", _stockReturn);
            else
                cm.Parameters.AddWithValue("@StockReturn", false);

            if (_hazardousAllowed)
                cm.Parameters.AddWithValue("@HazardousAllowed", _hazardousAllowed);
            else
                cm.Parameters.AddWithValue("@HazardousAllowed", false);

            // Zero becomes DBNull, so 0 and no amount are stored alike: 0m sends NULL, 12.5m sends
            // 12.5.
            if (_minimumAmount != 0)
                cm.Parameters.AddWithValue("@MinimumAmount", _minimumAmount);
            else
                cm.Parameters.AddWithValue("@MinimumAmount", DBNull.Value);

            // Zero days become NULL: 0 sends NULL, 30 sends 30; the same holds for DaysToComplaint
            // below.
            if (_daysForStockReturn != 0)
                cm.Parameters.AddWithValue("@DaysForStockReturn", _daysForStockReturn);
            else
                cm.Parameters.AddWithValue("@DaysForStockReturn", DBNull.Value);

            if (_daysToComplaint != 0)
                cm.Parameters.AddWithValue("@DaysToComplaint", _daysToComplaint);
            else
                cm.Parameters.AddWithValue("@DaysToComplaint", DBNull.Value);

            // From here to the last parameter an empty string becomes DBNull, while a value such
            // as "X" is sent as "X".
            if (_claimType.Length > 0)
                cm.Parameters.AddWithValue("@ClaimType", _claimType);
            else
                cm.Parameters.AddWithValue("@ClaimType", DBNull.Value);

            if (_receivedPartRequired.Length > 0)
                cm.Parameters.AddWithValue("@ReceivedPartRequired", _receivedPartRequired);
            else
                cm.Parameters.AddWithValue("@ReceivedPartRequired", DBNull.Value);

            if (_deliveryDocumentRequired.Length > 0)
                cm.Parameters.AddWithValue("@DeliveryDocumentRequired", _deliveryDocumentRequired);
            else
                cm.Parameters.AddWithValue("@DeliveryDocumentRequired", DBNull.Value);

            if (_deliveryDocumentDateRequired.Length > 0)
                cm.Parameters.AddWithValue("@DeliveryDocumentDateRequired", _deliveryDocumentDateRequired);
            else
                cm.Parameters.AddWithValue("@DeliveryDocumentDateRequired", DBNull.Value);

            if (_creditPriceRequired.Length > 0)
                cm.Parameters.AddWithValue("@CreditPriceRequired", _creditPriceRequired);
            else
                cm.Parameters.AddWithValue("@CreditPriceRequired", DBNull.Value);

            if (_basicDiscountPercRequired.Length > 0)
                cm.Parameters.AddWithValue("@BasicDiscountPercRequired", _basicDiscountPercRequired);
            else
                cm.Parameters.AddWithValue("@BasicDiscountPercRequired", DBNull.Value);

            if (_extraDiscountPercRequired.Length > 0)
                cm.Parameters.AddWithValue("@ExtraDiscountPercRequired", _extraDiscountPercRequired);
            else
                cm.Parameters.AddWithValue("@ExtraDiscountPercRequired", DBNull.Value);

            if (_vATRequired.Length > 0)
                cm.Parameters.AddWithValue("@VATRequired", _vATRequired);
            else
                cm.Parameters.AddWithValue("@VATRequired", DBNull.Value);

            if (_caseRequired.Length > 0)
                cm.Parameters.AddWithValue("@CaseRequired", _caseRequired);
            else
                cm.Parameters.AddWithValue("@CaseRequired", DBNull.Value);

            if (_notesRequired.Length > 0)
                cm.Parameters.AddWithValue("@NotesRequired", _notesRequired);
            else
                cm.Parameters.AddWithValue("@NotesRequired", DBNull.Value);

            if (_surchargesRequired.Length > 0)
                cm.Parameters.AddWithValue("@SurchargesRequired", _surchargesRequired);
            else
                cm.Parameters.AddWithValue("@SurchargesRequired", DBNull.Value);

            if (_invoiceNumberRequired.Length > 0)
                cm.Parameters.AddWithValue("@InvoiceNumberRequired", _invoiceNumberRequired);
            else
                cm.Parameters.AddWithValue("@InvoiceNumberRequired", DBNull.Value);
        }

        /// <summary>
        /// Called by the parent's save for items that are not new.
        /// </summary>
        internal void Update(SqlConnection cn, CSPS_Config_ClaimReasons parent)
        {
            if (!IsDirty) return;

            if (this.IsDirty)
            {
                // Writes the row, then MarkOld clears the dirty flag so a second save does
                // nothing.
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_Config_ClaimReasons parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_ClaimReason";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The procedure finds the row by Code, so after a Code edit the old row is removed
                // once the new one is saved.
                if (_savedCode != _code)
                    ExecuteDelete(cn);
                // Set after the delete so ExecuteDelete still sees the old Code: loaded as "R1"
                // and edited to "R2", the procedure writes "R2", the row under "R1" is deleted,
                // then _savedCode becomes "R2".
                _savedCode = _code;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_Config_ClaimReasons parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);

            // On update a false StockReturn is sent as DBNull, where insert sends false; true is
            // sent as true in both.
            if (_stockReturn)
                cm.Parameters.AddWithValue("@StockReturn", _stockReturn);
            else
                cm.Parameters.AddWithValue("@StockReturn", DBNull.Value);

            // HazardousAllowed follows the same pattern, so a false value goes out as DBNull on
            // update.
            if (_hazardousAllowed)
                cm.Parameters.AddWithValue("@HazardousAllowed", _hazardousAllowed);
            else
                cm.Parameters.AddWithValue("@HazardousAllowed", DBNull.Value);

            // As on insert, zero amounts and day counts are sent as DBNull.
            if (_minimumAmount != 0)
                cm.Parameters.AddWithValue("@MinimumAmount", _minimumAmount);
            else
                cm.Parameters.AddWithValue("@MinimumAmount", DBNull.Value);

            if (_daysForStockReturn != 0)
                cm.Parameters.AddWithValue("@DaysForStockReturn", _daysForStockReturn);
            else
                cm.Parameters.AddWithValue("@DaysForStockReturn", DBNull.Value);

            if (_daysToComplaint != 0)
                cm.Parameters.AddWithValue("@DaysToComplaint", _daysToComplaint);
            else
                cm.Parameters.AddWithValue("@DaysToComplaint", DBNull.Value);

            // Empty string settings are sent as DBNull, as on insert.
            if (_claimType.Length > 0)
                cm.Parameters.AddWithValue("@ClaimType", _claimType);
            else
                cm.Parameters.AddWithValue("@ClaimType", DBNull.Value);

            if (_receivedPartRequired.Length > 0)
                cm.Parameters.AddWithValue("@ReceivedPartRequired", _receivedPartRequired);
            else
                cm.Parameters.AddWithValue("@ReceivedPartRequired", DBNull.Value);

            if (_deliveryDocumentRequired.Length > 0)
                cm.Parameters.AddWithValue("@DeliveryDocumentRequired", _deliveryDocumentRequired);
            else
                cm.Parameters.AddWithValue("@DeliveryDocumentRequired", DBNull.Value);

            if (_deliveryDocumentDateRequired.Length > 0)
                cm.Parameters.AddWithValue("@DeliveryDocumentDateRequired", _deliveryDocumentDateRequired);
            else
                cm.Parameters.AddWithValue("@DeliveryDocumentDateRequired", DBNull.Value);

            if (_creditPriceRequired.Length > 0)
                cm.Parameters.AddWithValue("@CreditPriceRequired", _creditPriceRequired);
            else
                cm.Parameters.AddWithValue("@CreditPriceRequired", DBNull.Value);

            if (_basicDiscountPercRequired.Length > 0)
                cm.Parameters.AddWithValue("@BasicDiscountPercRequired", _basicDiscountPercRequired);
            else
                cm.Parameters.AddWithValue("@BasicDiscountPercRequired", DBNull.Value);

            if (_extraDiscountPercRequired.Length > 0)
                cm.Parameters.AddWithValue("@ExtraDiscountPercRequired", _extraDiscountPercRequired);
            else
                cm.Parameters.AddWithValue("@ExtraDiscountPercRequired", DBNull.Value);

            if (_vATRequired.Length > 0)
                cm.Parameters.AddWithValue("@VATRequired", _vATRequired);
            else
                cm.Parameters.AddWithValue("@VATRequired", DBNull.Value);

            if (_caseRequired.Length > 0)
                cm.Parameters.AddWithValue("@CaseRequired", _caseRequired);
            else
                cm.Parameters.AddWithValue("@CaseRequired", DBNull.Value);

            if (_notesRequired.Length > 0)
                cm.Parameters.AddWithValue("@NotesRequired", _notesRequired);
            else
                cm.Parameters.AddWithValue("@NotesRequired", DBNull.Value);

            if (_surchargesRequired.Length > 0)
                cm.Parameters.AddWithValue("@SurchargesRequired", _surchargesRequired);
            else
                cm.Parameters.AddWithValue("@SurchargesRequired", DBNull.Value);

            if (_invoiceNumberRequired.Length > 0)
                cm.Parameters.AddWithValue("@InvoiceNumberRequired", _invoiceNumberRequired);
            else
                cm.Parameters.AddWithValue("@InvoiceNumberRequired", DBNull.Value);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // An object that was never saved has no row to delete.
            if (IsNew) return;
            ExecuteDelete(cn);
            // Leaves the object marked unsaved once its row is gone.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_ClaimReason";
                // Uses the stored Code, so a removed object whose Code was edited still deletes
                // the row it came from.
                cm.Parameters.AddWithValue("@Code", _savedCode);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
