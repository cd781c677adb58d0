/*
 * Holds one split row: a request id, a split id, a promo code and eight monetary fields. It loads,
 * validates and saves itself as a CSLA editable child that is written through a FreewayResponse
 * parent. Every amount is kept and sent as text of at most 50 characters, and nothing here parses,
 * checks or adds them up. Instances come from the factories, blank or from a SafeDataReader row.
 * The parent later passes an open SqlConnection to Insert, Update or DeleteSelf, and each runs one
 * stored procedure. IsNew and IsDirty decide the work: MarkOld clears them after a load or a
 * successful write, and MarkNew sets them after a delete.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FreewayRespSplit (editable child object).<br/>
    /// This is a generated <see cref="FreewayRespSplit"/> business object.
    /// This class is a child object of <see cref="FreewayResponse"/> editable root object.
    /// </summary>
    [Serializable]
    public class FreewayRespSplit : BusinessBase<FreewayRespSplit>
    {

        #region Attributes

        /// <summary>
        /// Database key with no setter. It comes only from the fetched row or the insert's output
        /// parameter and stays 0 until one of those assigns it.
        /// </summary>
        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CSLA throw when reading is not allowed, instead of returning
                // false.
                CanReadProperty("Id", true);
                return _id;
            }
        }
        /// <summary>
        /// Both required and limited to 100 characters. It is the only field whose blank value
        /// makes the object invalid.
        /// </summary>
        private string _requestID = string.Empty;
        public string RequestID
        {
            get
            {
                CanReadProperty("RequestID", true);
                return _requestID;
            }
            set
            {
                CanWriteProperty("RequestID", true);
                // Null becomes an empty string, so the Equals call below and the Length tests used
                // when saving never meet a null field.
                if (value == null) value = string.Empty;
                // Setting the value it already holds, for example "A" over "A", leaves IsDirty as
                // it was and reruns no rules. Only a real change goes through PropertyHasChanged.
                if (!_requestID.Equals(value))
                {
                    _requestID = value;
                    PropertyHasChanged("RequestID");
                }
            }
        }
        private string _splitId = string.Empty;
        public string SplitId
        {
            get
            {
                CanReadProperty("SplitId", true);
                return _splitId;
            }
            set
            {
                CanWriteProperty("SplitId", true);
                if (value == null) value = string.Empty;
                if (!_splitId.Equals(value))
                {
                    _splitId = value;
                    PropertyHasChanged("SplitId");
                }
            }
        }
        private string _promoCode = string.Empty;
        public string PromoCode
        {
            get
            {
                CanReadProperty("PromoCode", true);
                return _promoCode;
            }
            set
            {
                CanWriteProperty("PromoCode", true);
                if (value == null) value = string.Empty;
                if (!_promoCode.Equals(value))
                {
                    _promoCode = value;
                    PropertyHasChanged("PromoCode");
                }
            }
        }
        /// <summary>
        /// Held as text exactly as assigned: "12.50" stays "12.50". No numeric check exists, so
        /// "abc" passes validation as long as it fits in 50 characters.
        /// </summary>
        private string _subtotalAmount = string.Empty;
        public string SubtotalAmount
        {
            get
            {
                CanReadProperty("SubtotalAmount", true);
                return _subtotalAmount;
            }
            set
            {
                CanWriteProperty("SubtotalAmount", true);
                if (value == null) value = string.Empty;
                if (!_subtotalAmount.Equals(value))
                {
                    _subtotalAmount = value;
                    PropertyHasChanged("SubtotalAmount");
                }
            }
        }
        private string _discountAmount = string.Empty;
        public string DiscountAmount
        {
            get
            {
                CanReadProperty("DiscountAmount", true);
                return _discountAmount;
            }
            set
            {
                CanWriteProperty("DiscountAmount", true);
                if (value == null) value = string.Empty;
                if (!_discountAmount.Equals(value))
                {
                    _discountAmount = value;
                    PropertyHasChanged("DiscountAmount");
                }
            }
        }
        private string _dutyAmount = string.Empty;
        public string DutyAmount
        {
            get
            {
                CanReadProperty("DutyAmount", true);
                return _dutyAmount;
            }
            set
            {
                CanWriteProperty("DutyAmount", true);
                if (value == null) value = string.Empty;
                if (!_dutyAmount.Equals(value))
                {
                    _dutyAmount = value;
                    PropertyHasChanged("DutyAmount");
                }
            }
        }
        private string _freightAmount = string.Empty;
        public string FreightAmount
        {
            get
            {
                CanReadProperty("FreightAmount", true);
                return _freightAmount;
            }
            set
            {
                CanWriteProperty("FreightAmount", true);
                if (value == null) value = string.Empty;
                if (!_freightAmount.Equals(value))
                {
                    _freightAmount = value;
                    PropertyHasChanged("FreightAmount");
                }
            }
        }
        private string _taxAmount = string.Empty;
        public string TaxAmount
        {
            get
            {
                CanReadProperty("TaxAmount", true);
                return _taxAmount;
            }
            set
            {
                CanWriteProperty("TaxAmount", true);
                if (value == null) value = string.Empty;
                if (!_taxAmount.Equals(value))
                {
                    _taxAmount = value;
                    PropertyHasChanged("TaxAmount");
                }
            }
        }
        private string _tipAmount = string.Empty;
        public string TipAmount
        {
            get
            {
                CanReadProperty("TipAmount", true);
                return _tipAmount;
            }
            set
            {
                CanWriteProperty("TipAmount", true);
                if (value == null) value = string.Empty;
                if (!_tipAmount.Equals(value))
                {
                    _tipAmount = value;
                    PropertyHasChanged("TipAmount");
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as the amounts: free text, null turned into empty, at most 50
        /// characters, and NULL in the database when blank.
        /// </summary>
        private string _debitSurcharge = string.Empty;
        public string DebitSurcharge
        {
            get
            {
                CanReadProperty("DebitSurcharge", true);
                return _debitSurcharge;
            }
            set
            {
                CanWriteProperty("DebitSurcharge", true);
                if (value == null) value = string.Empty;
                if (!_debitSurcharge.Equals(value))
                {
                    _debitSurcharge = value;
                    PropertyHasChanged("DebitSurcharge");
                }
            }
        }
        /// <summary>
        /// Stored on its own terms; no code here checks that it matches the other amounts.
        /// </summary>
        private string _grandTotalAmount = string.Empty;
        public string GrandTotalAmount
        {
            get
            {
                CanReadProperty("GrandTotalAmount", true);
                return _grandTotalAmount;
            }
            set
            {
                CanWriteProperty("GrandTotalAmount", true);
                if (value == null) value = string.Empty;
                if (!_grandTotalAmount.Equals(value))
                {
                    _grandTotalAmount = value;
                    PropertyHasChanged("GrandTotalAmount");
                }
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// The key identifier is the Id.
        /// </summary>
        /// <returns>The Id.</returns>
        protected override object GetIdValue()
        {
            // CSLA treats this as the object's identity, and every unsaved split reports 0 until
            // ExecuteInsert sets the key.
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds no rules. AddBusinessRules calls it after the common rules, so anything added here
        /// runs in addition to them.
        /// </summary>
        private void AddCustomRules()
        {
        }
        /// <summary>
        /// Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // StringRequired fails on an empty string. Because the setter turns null into empty,
            // clearing RequestID either way makes the object invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "RequestID");
            // A 101-character request id breaks this rule. Like every rule here, it marks the
            // object invalid and does not throw.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestID", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SplitId", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PromoCode", 50));
            // The amount fields share a 50-character limit. A 51-character value becomes a broken
            // rule, and the setter still stores it.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SubtotalAmount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DiscountAmount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DutyAmount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FreightAmount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TaxAmount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TipAmount", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DebitSurcharge", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GrandTotalAmount", 50));
        }
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom ones, so both sets apply to every check.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Authorization Rules

        /// <summary>
        /// Registers no roles, so this class adds no limits to the read and write checks.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="FreewayRespSplit"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="FreewayRespSplit"/> object.</returns>
        public static FreewayRespSplit NewFreewayRespSplit()
        {
            // Goes through the private constructor, so every new split is validated and marked as
            // a child before the caller gets it.
            return new FreewayRespSplit();
        }
        /// <summary>
        /// Factory method. Loads a <see cref="FreewayRespSplit"/> object from the given SafeDataReader.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="FreewayRespSplit"/> object.</returns>
        public static FreewayRespSplit GetFreewayRespSplit(SafeDataReader dr)
        {
            // The reader must already be on a row; this method reads only that row and does not
            // advance the reader.
            return new FreewayRespSplit(dr);
        }
        #endregion

        #region Constructor

        private FreewayRespSplit()
        /* Require use of factory method */
        {
            // Rules run on the empty defaults. Because RequestID is required, a new split starts
            // out invalid until a non-empty RequestID is assigned.
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        private FreewayRespSplit(SafeDataReader dr)
        /* Require use of factory method */
        {
            // As a child it is saved only through its parent, which supplies the connection and
            // calls Insert, Update or DeleteSelf.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="FreewayRespSplit"/> object from the given SafeDataReader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Clears IsNew and IsDirty after the fields are filled, so the loaded row counts as
            // existing and unchanged. Without this, saving would insert it again.
            MarkOld();
            // Validation runs after loading. A row whose requestID is NULL arrives as an empty
            // string and is reported invalid at once.
            ValidationRules.CheckRules();
            // Splits have no child data, so this step loads nothing more from the reader.
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set. SafeDataReader gives 0 for a NULL integer
            // and an empty string for a NULL text column.
            _id = dr.GetInt32("id");
            _requestID = dr.GetString("requestID");
            _splitId = dr.GetString("splitId");
            _promoCode = dr.GetString("promoCode");
            _subtotalAmount = dr.GetString("subtotalAmount");
            _discountAmount = dr.GetString("discountAmount");
            _dutyAmount = dr.GetString("dutyAmount");
            _freightAmount = dr.GetString("freightAmount");
            _taxAmount = dr.GetString("taxAmount");
            _tipAmount = dr.GetString("tipAmount");
            _debitSurcharge = dr.GetString("debitSurcharge");
            _grandTotalAmount = dr.GetString("grandTotalAmount");
        }
        private void FetchChildren(SafeDataReader dr)
        {
        }
        /// <summary>
        /// Inserts a new <see cref="FreewayRespSplit"/> object in the database.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Insert(SqlConnection cn, FreewayResponse parent)
        {
            // An unchanged object writes nothing and keeps its flags.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            // Reached only if the procedure did not throw. After a failure the object stays new
            // and dirty, so a later save retries the insert.
            MarkOld();
            UpdateChildren(cn);
        }
        private void ExecuteInsert(SqlConnection cn, FreewayResponse parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddFreewayREsplit";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads the key the procedure wrote into the output parameter. The cast needs an
                // integer, so a NULL output would throw here.
                _id = (int)cm.Parameters["@Newid"].Value;
            }
        }
        private void AddInsertParameters(SqlCommand cm, FreewayResponse parent)
        {
            // RequestID is passed as it is and never turned into DBNull, unlike the fields below,
            // so an empty value reaches the procedure as an empty string.
            cm.Parameters.AddWithValue("@requestID", _requestID);
            // A blank optional field is sent as DBNull. For example, a PromoCode of "" is stored
            // as NULL and read back as "" on the next fetch.
            if (_splitId.Length > 0)
                cm.Parameters.AddWithValue("@splitId", _splitId);
            else
                cm.Parameters.AddWithValue("@splitId", DBNull.Value);
            if (_promoCode.Length > 0)
                cm.Parameters.AddWithValue("@promoCode", _promoCode);
            else
                cm.Parameters.AddWithValue("@promoCode", DBNull.Value);
            if (_subtotalAmount.Length > 0)
                cm.Parameters.AddWithValue("@subtotalAmount", _subtotalAmount);
            else
                cm.Parameters.AddWithValue("@subtotalAmount", DBNull.Value);
            if (_discountAmount.Length > 0)
                cm.Parameters.AddWithValue("@discountAmount", _discountAmount);
            else
                cm.Parameters.AddWithValue("@discountAmount", DBNull.Value);
            if (_dutyAmount.Length > 0)
                cm.Parameters.AddWithValue("@dutyAmount", _dutyAmount);
            else
                cm.Parameters.AddWithValue("@dutyAmount", DBNull.Value);
            if (_freightAmount.Length > 0)
                cm.Parameters.AddWithValue("@freightAmount", _freightAmount);
            else
                cm.Parameters.AddWithValue("@freightAmount", DBNull.Value);
            if (_taxAmount.Length > 0)
                cm.Parameters.AddWithValue("@taxAmount", _taxAmount);
            else
                cm.Parameters.AddWithValue("@taxAmount", DBNull.Value);
            if (_tipAmount.Length > 0)
                cm.Parameters.AddWithValue("@tipAmount", _tipAmount);
            else
                cm.Parameters.AddWithValue("@tipAmount", DBNull.Value);
            if (_debitSurcharge.Length > 0)
                cm.Parameters.AddWithValue("@debitSurcharge", _debitSurcharge);
            else
                cm.Parameters.AddWithValue("@debitSurcharge", DBNull.Value);
            if (_grandTotalAmount.Length > 0)
                cm.Parameters.AddWithValue("@grandTotalAmount", _grandTotalAmount);
            else
                cm.Parameters.AddWithValue("@grandTotalAmount", DBNull.Value);
            // Added with the current key (0 for a new split) and made an output parameter on the
            // next line, so the procedure can return the generated id.
            cm.Parameters.AddWithValue("@Newid", _id);
            cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
        }
        /// <summary>
        /// Updates in the database all changes made to the <see cref="FreewayRespSplit"/> object.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Update(SqlConnection cn, FreewayResponse parent)
        {
            // A clean object sends no update.
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                // MarkOld runs only after a successful update. An exception from ExecuteUpdate
                // leaves the object dirty for another attempt.
                MarkOld();
            }
            // Splits have nothing below them, so this call saves nothing further.
            UpdateChildren(cn);
        }
        private void ExecuteUpdate(SqlConnection cn, FreewayResponse parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // The update reuses the insert's field handling but adds the key, and it reads no
                // output back.
                cm.CommandText = "UpdateFreewayREsplit";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }
        private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent)
        {
            // The key picks the row to change, so it must be the value set by the fetch or the
            // insert.
            cm.Parameters.AddWithValue("@id", _id);
            cm.Parameters.AddWithValue("@requestID", _requestID);
            if (_splitId.Length > 0)
                cm.Parameters.AddWithValue("@splitId", _splitId);
            else
                cm.Parameters.AddWithValue("@splitId", DBNull.Value);
            if (_promoCode.Length > 0)
                cm.Parameters.AddWithValue("@promoCode", _promoCode);
            else
                cm.Parameters.AddWithValue("@promoCode", DBNull.Value);
            if (_subtotalAmount.Length > 0)
                cm.Parameters.AddWithValue("@subtotalAmount", _subtotalAmount);
            else
                cm.Parameters.AddWithValue("@subtotalAmount", DBNull.Value);
            if (_discountAmount.Length > 0)
                cm.Parameters.AddWithValue("@discountAmount", _discountAmount);
            else
                cm.Parameters.AddWithValue("@discountAmount", DBNull.Value);
            if (_dutyAmount.Length > 0)
                cm.Parameters.AddWithValue("@dutyAmount", _dutyAmount);
            else
                cm.Parameters.AddWithValue("@dutyAmount", DBNull.Value);
            if (_freightAmount.Length > 0)
                cm.Parameters.AddWithValue("@freightAmount", _freightAmount);
            else
                cm.Parameters.AddWithValue("@freightAmount", DBNull.Value);
            if (_taxAmount.Length > 0)
                cm.Parameters.AddWithValue("@taxAmount", _taxAmount);
            else
                cm.Parameters.AddWithValue("@taxAmount", DBNull.Value);
            if (_tipAmount.Length > 0)
                cm.Parameters.AddWithValue("@tipAmount", _tipAmount);
            else
                cm.Parameters.AddWithValue("@tipAmount", DBNull.Value);
            if (_debitSurcharge.Length > 0)
                cm.Parameters.AddWithValue("@debitSurcharge", _debitSurcharge);
            else
                cm.Parameters.AddWithValue("@debitSurcharge", DBNull.Value);
            if (_grandTotalAmount.Length > 0)
                cm.Parameters.AddWithValue("@grandTotalAmount", _grandTotalAmount);
            else
                cm.Parameters.AddWithValue("@grandTotalAmount", DBNull.Value);
        }
        private void UpdateChildren(SqlConnection cn)
        {
        }
        /// <summary>
        /// Self deletes the <see cref="FreewayRespSplit"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // Only a split that exists in the database and is dirty gets here. A new one was never
            // written, and a clean one is skipped.
            ExecuteDelete(cn);
            // Flags the object as new again, so after its row is deleted it is no longer treated
            // as an existing row.
            MarkNew();
        }
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteFreewayREsplit";
                // The delete is keyed by _id alone; no other field affects which row is removed.
                cm.Parameters.AddWithValue("@id", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
