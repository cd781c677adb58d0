/*
 * Holds one tax line of a quote as an editable child object and saves it through stored
 * procedures. An instance is created either blank or from a reader row. The parent quote then
 * calls Insert, Update or DeleteSelf with an open connection, and each of these checks the dirty
 * and new flags before it runs its procedure. Setters check write permission, ignore a value equal
 * to the current one, and mark the object changed. Writes send an empty name and zero amounts as
 * database nulls. After an insert, the new row id is read back from an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class KubotaQuoteTax : BusinessBase<KubotaQuoteTax>
    {
        #region Business Methods

        /// <summary>
        /// Stays 0 until FetchObject loads it or ExecuteInsert stores the id the database returns.
        /// GetIdValue also uses it as the object's identity.
        /// </summary>
        private int _id = 0;
        private int _ikqQuoteID = 0;
        private string _taxRuleName = string.Empty;
        private decimal _percentage = 0M;
        private decimal _taxableAmount = 0M;
        private decimal _capAmount = 0M;
        private decimal _totalTax = 0M;

        /// <summary>
        /// Marks Id as primary key and identity for data-binding tools. There is no setter, so the
        /// value changes only inside fetch and insert.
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

        public int IkqQuoteID
        {
            get
            {
                CanReadProperty("IkqQuoteID", true);
                return _ikqQuoteID;
            }
            set
            {
                CanWriteProperty("IkqQuoteID", true);
                // Assigning the current value again does nothing, so the object is not marked
                // dirty.
                if (!_ikqQuoteID.Equals(value))
                {
                    _ikqQuoteID = value;
                    PropertyHasChanged("IkqQuoteID");
                }
            }
        }

        public string TaxRuleName
        {
            get
            {
                CanReadProperty("TaxRuleName", true);
                return _taxRuleName;
            }
            set
            {
                CanWriteProperty("TaxRuleName", true);
                // Null becomes an empty string, so Equals never runs on null. The field also stays
                // non-null, which the Length checks in the parameter builders depend on.
                if (value == null) value = string.Empty;
                if (!_taxRuleName.Equals(value))
                {
                    _taxRuleName = value;
                    PropertyHasChanged("TaxRuleName");
                }
            }
        }

        public decimal Percentage
        {
            get
            {
                CanReadProperty("Percentage", true);
                return _percentage;
            }
            set
            {
                CanWriteProperty("Percentage", true);
                if (!_percentage.Equals(value))
                {
                    _percentage = value;
                    PropertyHasChanged("Percentage");
                }
            }
        }

        public decimal TaxableAmount
        {
            get
            {
                CanReadProperty("TaxableAmount", true);
                return _taxableAmount;
            }
            set
            {
                CanWriteProperty("TaxableAmount", true);
                if (!_taxableAmount.Equals(value))
                {
                    _taxableAmount = value;
                    PropertyHasChanged("TaxableAmount");
                }
            }
        }

        public decimal CapAmount
        {
            get
            {
                CanReadProperty("CapAmount", true);
                return _capAmount;
            }
            set
            {
                CanWriteProperty("CapAmount", true);
                if (!_capAmount.Equals(value))
                {
                    _capAmount = value;
                    PropertyHasChanged("CapAmount");
                }
            }
        }

        public decimal TotalTax
        {
            get
            {
                CanReadProperty("TotalTax", true);
                return _totalTax;
            }
            set
            {
                CanWriteProperty("TotalTax", true);
                if (!_totalTax.Equals(value))
                {
                    _totalTax = value;
                    PropertyHasChanged("TotalTax");
                }
            }
        }

        /// <summary>
        /// The framework identifies the object by this value. Any number of unsaved taxes all
        /// report 0 until they are inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();
        }

        private void AddCustomRules() {
        }

        private void AddCommonRules() {
            // TaxRuleName is limited to 255 characters. A longer name breaks this rule and leaves
            // the object invalid.
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("TaxRuleName", 255));
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static KubotaQuoteTax NewKubotaQuoteTax()
        {
            return new KubotaQuoteTax();
        }

        internal static KubotaQuoteTax GetKubotaQuoteTax(SafeDataReader dr)
        {
            return new KubotaQuoteTax(dr);
        }

        /// <summary>
        /// A blank object runs its rules at once, so its validity is known before any edit.
        /// MarkAsChild makes it savable only through its parent.
        /// </summary>
        private KubotaQuoteTax()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// The object is marked as a child before loading, so it is already a child when rules run
        /// in Fetch.
        /// </summary>
        private KubotaQuoteTax(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// The order matters. Fields are filled first, then MarkOld clears the new and dirty flags
        /// so a loaded row is not inserted again, and then the rules run against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader returns defaults for database nulls. A null Percentage therefore loads as
        /// 0, and a null name loads as an empty string, which matches how the writes send them.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _ikqQuoteID = dr.GetInt32("IkqQuoteID");
            _taxRuleName = dr.GetString("TaxRuleName");
            _percentage = dr.GetDecimal("Percentage");
            _taxableAmount = dr.GetDecimal("TaxableAmount");
            _capAmount = dr.GetDecimal("CapAmount");
            _totalTax = dr.GetDecimal("TotalTax");
        }

        private void FetchChildren(SafeDataReader dr) {
        }

        /// <summary>
        /// A clean object is skipped. MarkOld then clears the new and dirty flags, so a second call
        /// with no edits does nothing.
        /// </summary>
        internal void Insert(SqlConnection cn, KubotaQuote parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            MarkOld();

            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, KubotaQuote parent) {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddKubotaQuoteTax";
                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();

                // The output parameter holds the database's new id only after ExecuteNonQuery. It
                // is cast directly to int.
                _id = (int) cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, KubotaQuote parent) {
            // The quote id is taken from the parent at save time, overwriting the stored value.
            // This links the row to whatever id the parent holds when it saves its taxes.
            _ikqQuoteID = parent.Id;
            cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
            // An empty name or any zero amount is sent as DBNull. For example, a Percentage of 0M
            // is written as NULL while 7.5M is written as 7.5. A stored NULL reads back as 0
            // through SafeDataReader.
            if (_taxRuleName.Length > 0) {
                cm.Parameters.AddWithValue("@TaxRuleName", _taxRuleName);
            } else {
                cm.Parameters.AddWithValue("@TaxRuleName", DBNull.Value);
            }
            if (_percentage != 0) {
                cm.Parameters.AddWithValue("@Percentage", _percentage);
            } else {
                cm.Parameters.AddWithValue("@Percentage", DBNull.Value);
            }
            if (_taxableAmount != 0) {
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            } else {
                cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);
            }
            if (_capAmount != 0) {
                cm.Parameters.AddWithValue("@CapAmount", _capAmount);
            } else {
                cm.Parameters.AddWithValue("@CapAmount", DBNull.Value);
            }
            if (_totalTax != 0) {
                cm.Parameters.AddWithValue("@TotalTax", _totalTax);
            } else {
                cm.Parameters.AddWithValue("@TotalTax", DBNull.Value);
            }
            // This parameter starts with the current _id only so that it exists. The Output
            // direction lets the procedure replace its value.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// A clean object returns at once. A dirty one is written and marked old, so repeated calls
        /// issue one update.
        /// </summary>
        internal void Update(SqlConnection cn, KubotaQuote parent)
        {
            if (!IsDirty) return;
            
            if (IsDirty) {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, KubotaQuote parent) {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateKubotaQuoteTax";
                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, KubotaQuote parent) {
            // @ID picks the row to change. Unlike insert, IkqQuoteID is sent as stored and is not
            // reread from the parent.
            cm.Parameters.AddWithValue("@ID", _id);
            // The same null-for-empty and null-for-zero mapping as insert applies, so both
            // procedures receive matching values for the same object.
            cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
            if (_taxRuleName.Length > 0) {
                cm.Parameters.AddWithValue("@TaxRuleName", _taxRuleName);
            } else {
                cm.Parameters.AddWithValue("@TaxRuleName", DBNull.Value);
            }
            if (_percentage != 0) {
                cm.Parameters.AddWithValue("@Percentage", _percentage);
            } else {
                cm.Parameters.AddWithValue("@Percentage", DBNull.Value);
            }
            if (_taxableAmount != 0) {
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            } else {
                cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);
            }
            if (_capAmount != 0) {
                cm.Parameters.AddWithValue("@CapAmount", _capAmount);
            } else {
                cm.Parameters.AddWithValue("@CapAmount", DBNull.Value);
            }
            if (_totalTax != 0) {
                cm.Parameters.AddWithValue("@TotalTax", _totalTax);
            } else {
                cm.Parameters.AddWithValue("@TotalTax", DBNull.Value);
            }
        }

        private void UpdateChildren(SqlConnection cn) {
        }

        /// <summary>
        /// Only an object that is both dirty and already saved runs the delete procedure. Otherwise
        /// the method returns without touching the database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn) {
            if (!IsDirty) return;
            
            // if we're new then don't update the database
            if (IsNew) return;
            ExecuteDelete(cn);
            // After the delete the object reports IsNew again, so a repeated DeleteSelf returns
            // early.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn) {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaQuoteTax";
                // The row is identified only by _id, the value loaded from the reader or returned
                // by insert.
                cm.Parameters.AddWithValue("@ID", _id);

                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
