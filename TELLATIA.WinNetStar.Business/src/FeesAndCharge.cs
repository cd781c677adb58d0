/*
 * Represents one fee or charge record as a CSLA child business object: it holds the editable
 * fields, validation rules and the SQL Server persistence for a single row. A parent object
 * creates it through the internal factories, either empty or from a SafeDataReader row. Setters
 * record changes through PropertyHasChanged, and CSLA's dirty and new flags then steer the
 * parent-driven Insert, Update and DeleteSelf calls. Each call runs a stored procedure on a
 * connection the caller supplies. Both write paths send zero numbers and empty strings as DBNull
 * for most columns.
 */
using System;
using System.Text;
using Csla;
using Csla.Validation;
using System.Data.SqlClient;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child business object for one fee or charge. It is serializable so CSLA can copy it through
    /// its data portal and undo machinery, and it is always marked as a child, so its parent
    /// persists it.
    /// </summary>
    [Serializable()]
    public class FeesAndCharge : BusinessBase<FeesAndCharge>
    {
        #region Business Methods

        /// <summary>
        /// Filter predicate for lists of fees and charges. It keeps every active item, and it keeps
        /// one inactive item whose id matches filtervalue, so a charge that is already chosen stays
        /// visible after it has been made inactive.
        /// </summary>
        public static bool FilterInactive(Object item, Object filtervalue)
        {
            // Both arguments are cast without checks, so a non-FeesAndCharge item, or a
            // filtervalue that is not a boxed int, throws InvalidCastException.
            if (((FeesAndCharge)item).Inactive == false)
                return true;

            // Example: an inactive item with id 7 passes when filtervalue is 7 and fails when
            // filtervalue is 3.
            if (((FeesAndCharge)item).FeeChargeId == (int)filtervalue)
                return true;

            return false;
        }

        private int _feeChargeId = 0;
        private int _locationId = 0;
        private string _description = String.Empty;
        private int _glAccountId = 0;
        private string _glAccountDesc = String.Empty;
        private string _taxType = String.Empty;
        private decimal _fixedAmount = decimal.Zero;
        private decimal _percentage = decimal.Zero;
        private bool _inactive = false;
        private double _minimumAmount = 0;
        private double _maximumAmount = 0;
        private int _feeType = 0;
        private int _prodCodeId = 0;
        private string _code = String.Empty;
        private string _prodDesc = String.Empty;
        /// <summary>
        /// Defaults to the current CSLA user name when the object is built, so a new record starts
        /// out stamped with the user who created it.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Defaults to the time of construction. FetchObject replaces it with the stored value, and
        /// ExecuteUpdate replaces it with the time of the save.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// String setters in this class follow one pattern: null becomes empty, the value is
        /// trimmed, and PropertyHasChanged runs only on a real change. That call marks the object
        /// dirty and rechecks the rules for that property.
        /// </summary>
        public string SalesTaxCode
        {
            get
            {
                return _salesTaxCode;
            }
            set
            {
                // Turning null into empty keeps the field non-null, which Equals and the Length
                // checks in the parameter builders rely on.
                if (value == null)
                {
                    value = String.Empty;
                }
                // Because of the trim, assigning "  ABC " stores "ABC", and assigning "ABC " over
                // a stored "ABC" is no change, so the object does not become dirty.
                value = value.Trim();
                if (!_salesTaxCode.Equals(value))
                {
                    _salesTaxCode = value;
                    PropertyHasChanged("SalesTaxCode");
                }

            }
        }


        private string _salesTaxCode = String.Empty;
        public int MultiStateTaxProfileID
        {
            get
            {
                return _multiStateTaxProfileID;
            }
            set
            {
                if (!_multiStateTaxProfileID.Equals(value))
                {
                    _multiStateTaxProfileID = value;
                    PropertyHasChanged("MultiStateTaxProfileID");
                }
            }
        }
        /// <summary>
        /// A zero here is sent as DBNull by both parameter builders. FetchObject reads this field
        /// only when the column is present.
        /// </summary>
        private int _multiStateTaxProfileID = 0;

        public bool CaptureCost
        {
            get
            {
                return _captureCost;
            }
            set
            {
                if (!_captureCost.Equals(value))
                {
                    _captureCost = value;
                    PropertyHasChanged("CaptureCost");
                }
            }
        }
        private bool _captureCost = false;

        public int GlRevenueAccountId
        {
            get
            {
                return _glRevenueAcccountId;
            }
            set
            {
                if (!_glRevenueAcccountId.Equals(value))
                {
                    _glRevenueAcccountId = value;
                    PropertyHasChanged("GlRevenueAccountId");
                }
            }
        }
        private int _glRevenueAcccountId = 0;

        public string GlRevenueAccountDesc
        {
            get
            {
                return _glRevenueAccountDesc;
            }
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                value = value.Trim();
                if (!_glRevenueAccountDesc.Equals(value))
                {
                    _glRevenueAccountDesc = value;
                    PropertyHasChanged("GlRevenueAccountDesc");
                }

            }
        }
        private string _glRevenueAccountDesc = String.Empty;

        public decimal Margin
        {
            get
            {
                return _margin;
            }
            set
            {
                if (!_margin.Equals(value))
                {
                    _margin = value;
                    PropertyHasChanged("Margin");
                }
            }
        }
        private decimal _margin = decimal.Zero;

        public int SupplierId
        {
            get
            {
                return _supplierId;
            }
            set
            {
                if (!_supplierId.Equals(value))
                {
                    _supplierId = value;
                    PropertyHasChanged("SupplierId");
                }
            }
        }
        private int _supplierId = 0;

        public string LongDescription
        {
            get
            {
                return _longDescription;
            }
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                value = value.Trim();
                if (!_longDescription.Equals(value))
                {
                    _longDescription = value;
                    PropertyHasChanged("LongDescription");
                }

            }
        }
        private string _longDescription = String.Empty;

        public decimal Cost
        {
            get
            {
                return _cost;
            }
            set
            {
                if (!_cost.Equals(value))
                {
                    _cost = value;
                    PropertyHasChanged("Cost");
                }
            }
        }
        private decimal _cost = decimal.Zero;

        public bool IgnoreOnShopChargeCalculation
        {
            get
            {
                return _ignoreOnShopChargeCalculation;
            }
            set
            {
                if (!_ignoreOnShopChargeCalculation.Equals(value))
                {
                    _ignoreOnShopChargeCalculation = value;
                    PropertyHasChanged("IgnoreOnShopChargeCalculation");
                }
            }
        }
        private bool _ignoreOnShopChargeCalculation = false;

        public bool ApplyToInvoice
        {
            get
            {
                return _applyToInvoice;
            }
            set
            {
                if (!_applyToInvoice.Equals(value))
                {
                    _applyToInvoice = value;
                    PropertyHasChanged("ApplyToInvoice");
                }
            }
        }
        /// <summary>
        /// Together with the two ApplyTo fields below, this starts as true. The value stays true
        /// when the reader has no such column, because FetchObject ignores the failed read.
        /// </summary>
        private bool _applyToInvoice = true;

        public bool ApplyToWGInvoice
        {
            get
            {
                return _applyToWGInvoice;
            }
            set
            {
                if (!_applyToWGInvoice.Equals(value))
                {
                    _applyToWGInvoice = value;
                    PropertyHasChanged("ApplyToWGInvoice");
                }
            }
        }

        private bool _applyToWGInvoice = true;

        public bool ApplyToServiceInvoice
        {
            get
            {
                return _applyToServiceInvoice;
            }
            set
            {
                if (!_applyToServiceInvoice.Equals(value))
                {
                    _applyToServiceInvoice = value;
                    PropertyHasChanged("ApplyToServiceInvoice");
                }
            }
        }

        private bool _applyToServiceInvoice = true;
        /// <summary>
        /// Tells data-binding designers that this is the primary key and an identity column. It is
        /// read-only here and is set only by FetchObject or by the output parameter after an
        /// insert.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int FeeChargeId
        {
            get
            {
                return _feeChargeId;
            }
        }

        public int LocationId
        {
            get
            {
                return _locationId;
            }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public int GlAccountId
        {
            get
            {
                return _glAccountId;
            }
            set
            {
                if (!_glAccountId.Equals(value))
                {
                    _glAccountId = value;
                    PropertyHasChanged("GlAccountId");
                }
            }
        }

        public string GlAccountDesc
        {
            get
            {
                return _glAccountDesc;
            }
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                value = value.Trim();
                if (!_glAccountDesc.Equals(value))
                {
                    _glAccountDesc = value;
                    PropertyHasChanged("GlAccountDesc");
                }
            }
        }

        public string TaxType
        {
            get
            {
                return _taxType;
            }
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                value = value.Trim();
                if (!_taxType.Equals(value))
                {
                    _taxType = value;
                    PropertyHasChanged("TaxType");
                }
            }
        }

        public decimal FixedAmount
        {
            get
            {
                return _fixedAmount;
            }
            set
            {
                if (!_fixedAmount.Equals(value))
                {
                    _fixedAmount = value;
                    PropertyHasChanged("FixedAmount");
                }
            }
        }

        public decimal Percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                if (!_percentage.Equals(value))
                {
                    _percentage = value;
                    PropertyHasChanged("Percentage");
                }
            }
        }

        public bool Inactive
        {
            get
            {
                return _inactive;
            }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        public double MinimumAmount
        {
            get
            {
                return _minimumAmount;
            }
            set
            {
                if (!_minimumAmount.Equals(value))
                {
                    _minimumAmount = value;
                    PropertyHasChanged("MinimumAmount");
                }
            }
        }

        public double MaximumAmount
        {
            get
            {
                return _maximumAmount;
            }
            set
            {
                if (!_maximumAmount.Equals(value))
                {
                    _maximumAmount = value;
                    PropertyHasChanged("MaximumAmount");
                }
            }
        }

        public int FeeType
        {
            get
            {
                return _feeType;
            }
            set
            {
                if (!_feeType.Equals(value))
                {
                    _feeType = value;
                    PropertyHasChanged("FeeType");
                }
            }
        }

        public int ProdCodeId
        {
            get
            {
                return _prodCodeId;
            }
            set
            {
                if (!_prodCodeId.Equals(value))
                {
                    _prodCodeId = value;
                    PropertyHasChanged("ProdCodeId");
                }
            }
        }

        /// <summary>
        /// Read-only. It is filled only from the reader's Code column and is never written back by
        /// Insert or Update.
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
        }

        /// <summary>
        /// Read-only. It comes from the reader's CodeDescription column and is never sent to the
        /// database.
        /// </summary>
        public string ProdDesc
        {
            get
            {
                return _prodDesc;
            }
        }

        /// <summary>
        /// Unlike the other string setters, this one does not trim. The StringRequired rule still
        /// rejects an empty value.
        /// </summary>
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Exposes the underlying DateTime of the SmartDate. An empty SmartDate yields its
        /// min-or-max placeholder date instead of a null.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Text form of the last-modified date for binding. The setter parses the text through
        /// SmartDate, and the StringRequired rule added below fails when the text is empty.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        public int KubotaID
        {
            get
            {
                return _kubotaId;
            }
        }
        private int _kubotaId;

        /// <summary>
        /// CSLA uses this value as the object's identity. Every unsaved instance returns 0 until
        /// the insert fills in the new id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _feeChargeId;
        }

        /// <summary>
        /// Placeholder for rules specific to this type. AddBusinessRules calls it after the common
        /// rules.
        /// </summary>
        private void AddCustomRules()
        {

        }

        /// <summary>
        /// Registers the length and required rules. A broken rule makes IsValid false, which CSLA
        /// checks before it saves. SalesTaxCode and the numeric fields have no rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Example: a 51-character Description breaks this rule, while 50 characters pass.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlAccountDesc", 50));
            // TaxType is limited to 5 characters after trimming.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TaxType", 5));

            // LastModifiedBy must be non-empty, so a new object fails validation when the current
            // identity has no name.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LongDescription", 50));
        }

        /// <summary>
        /// CSLA calls this to register the rules. The common rules come before the custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory for a blank child. It is internal, so only code in this assembly, such as an
        /// owning list, can create instances.
        /// </summary>
        internal static FeesAndCharge NewFeesAndCharge()
        {
            return new FeesAndCharge();
        }

        /// <summary>
        /// Factory that builds a child from the reader's current row. The caller must already have
        /// advanced the reader to that row.
        /// </summary>
        internal static FeesAndCharge GetFeesAndCharge(SafeDataReader dr)
        {
            return new FeesAndCharge(dr);
        }

        /// <summary>
        /// The rules are checked at once, so a blank object reports its broken rules, such as an
        /// empty LastModifiedBy, before any edit.
        /// </summary>
        private FeesAndCharge()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Loading constructor. It marks the object as a child first, then fills its fields from
        /// the row.
        /// </summary>
        private FeesAndCharge(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access Methods

        /// <summary>
        /// The order matters. Fields are loaded directly without PropertyHasChanged, MarkOld then
        /// clears the new and dirty flags, and the rules run last so they judge the stored values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            // Checks the rules after MarkOld, so a stored row that breaks a rule, such as a long
            // description, shows up as invalid but not dirty.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Copies one row into the fields. SafeDataReader returns empty strings, zero or false for
        /// database nulls. A named column that is missing throws, so every column outside the try
        /// blocks must be in the result set.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _feeChargeId = dr.GetInt32("Fee_Charge_ID");
            _locationId = dr.GetInt32("Location_ID");
            _description = dr.GetString("Description");
            _glAccountId = dr.GetInt32("GL_Account_ID");
            _glAccountDesc = dr.GetString("GL_Account_Desc");
            _taxType = dr.GetString("Tax_Type");
            _fixedAmount = dr.GetDecimal("Fixed_Amount");
            _percentage = dr.GetDecimal("Percentage");
            _inactive = dr.GetBoolean("Inactive");
            _minimumAmount = dr.GetDouble("Minimum_Amount");
            _maximumAmount = dr.GetDouble("Maximum_Amount");
            _feeType = dr.GetInt32("Fee_Type");
            _prodCodeId = dr.GetInt32("ProdCodeId");
            _code = dr.GetString("Code");
            _prodDesc = dr.GetString("CodeDescription");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date becomes an empty SmartDate that uses the same empty-is-min setting as
            // the current field.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date",
              _lastModifiedDate.EmptyIsMin);
            _ignoreOnShopChargeCalculation = dr.GetBoolean("IgnoreOnShopChargeCalculation");
            _captureCost = dr.GetBoolean("CaptureCost");
            _glRevenueAcccountId = dr.GetInt32("GL_Revenue_Account_Id");
            _glRevenueAccountDesc = dr.GetString("GLRevenueAccountDesc");
            _margin = dr.GetDecimal("Margin");
            _supplierId = dr.GetInt32("SupplierId");
            _longDescription = dr.GetString("LongDescription");
            _cost = dr.GetDecimal("Cost");

            // These columns may be missing from the result set. If ApplyToInvoice fails, the next
            // two are not read either, and all three keep their default of true. The message is
            // written to the console.
            try
            {
                _applyToInvoice = dr.GetBoolean("ApplyToInvoice");
                _applyToWGInvoice = dr.GetBoolean("ApplyToWGInvoice");
                _applyToServiceInvoice = dr.GetBoolean("ApplyToServiceInvoice");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // This optional integer id column is read on its own, so a missing column leaves the
            // field at 0 without affecting the ApplyTo flags.
            try
            {
                _kubotaId = dr.GetInt32("KubotaID");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // The last two optional columns fail silently, leaving 0 and an empty string.
            try
            {
                _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
            }
            catch
            {

            }
            try
            {
                _salesTaxCode = dr.GetString("SalesTaxCode");
            }
            catch
            {

            }
        }


        /// <summary>
        /// Hook for child objects. It is empty, so fetching loads nothing more from the reader.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {

        }

        /// <summary>
        /// Saves a new object through the add procedure. The caller owns the connection, which must
        /// be open, and any transaction.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // An object that is not dirty is not written at all.
            if (!IsDirty)
            {
                return;
            }

            ExecuteInsert(cn);
            // MarkOld clears the new and dirty flags, so the next save of this object goes through
            // Update rather than a second insert.
            MarkOld();

            UpdateChildren(cn);
        }

        /// <summary>
        /// Runs the add procedure and copies the generated key back into _feeChargeId, which
        /// changes GetIdValue from 0 to the database id.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait without limit for the procedure to finish.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "AddFeesAndCharge";
                AddInsertParameters(cmd);
                cmd.ExecuteNonQuery();
                // The output value is cast straight to int, so a procedure that leaves it null
                // makes this cast throw after the row may already have been written.
                _feeChargeId = (int)cmd.Parameters[
                  "@NewFee_Charge_ID"].Value;
            }
        }

        /// <summary>
        /// Builds the insert parameters. Most values pass through a zero-or-empty check, and zero,
        /// decimal.Zero or an empty string is sent as DBNull. Example: _locationId 0 is sent as
        /// DBNull, and 12 is sent as 12. The audit fields, the two calculation flags, the three
        /// ApplyTo flags and SalesTaxCode are always sent as they are.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            if (_locationId != 0)
                cm.Parameters.AddWithValue("@Location_ID",
                  _locationId);
            else
                cm.Parameters.AddWithValue("@Location_ID",
                 DBNull.Value);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description",
                  _description);
            else
                cm.Parameters.AddWithValue("@Description",
                 DBNull.Value);

            if (_glAccountId != 0)
                cm.Parameters.AddWithValue("@GL_Account_ID",
                  _glAccountId);
            else
                cm.Parameters.AddWithValue("@GL_Account_ID",
                 DBNull.Value);

            if (_glAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GL_Account_Desc",
                  _glAccountDesc);
            else
                cm.Parameters.AddWithValue("@GL_Account_Desc",
                 DBNull.Value);

            if (_taxType.Length > 0)
                cm.Parameters.AddWithValue("@Tax_Type",
                  _taxType);
            else
                cm.Parameters.AddWithValue("@Tax_Type",
                 DBNull.Value);

            if (_fixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@Fixed_Amount",
                  _fixedAmount);
            else
                cm.Parameters.AddWithValue("@Fixed_Amount",
                 DBNull.Value);

            if (_percentage != decimal.Zero)
                cm.Parameters.AddWithValue("@Percentage",
                  _percentage);
            else
                cm.Parameters.AddWithValue("@Percentage",
                 DBNull.Value);

            // A false Inactive flag is sent as DBNull rather than false. Only true is sent as a
            // value.
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive",
                  _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive",
                 DBNull.Value);

            if (_minimumAmount != 0)
                cm.Parameters.AddWithValue("@Minimum_Amount",
                  _minimumAmount);
            else
                cm.Parameters.AddWithValue("@Minimum_Amount",
                 DBNull.Value);

            if (_maximumAmount != 0)
                cm.Parameters.AddWithValue("@Maximum_Amount",
                  _maximumAmount);
            else
                cm.Parameters.AddWithValue("@Maximum_Amount",
                 DBNull.Value);

            if (_feeType != 0)
                cm.Parameters.AddWithValue("@Fee_Type",
                  _feeType);
            else
                cm.Parameters.AddWithValue("@Fee_Type",
                 DBNull.Value);

            if (_prodCodeId != 0)
                cm.Parameters.AddWithValue("@ProdCodeId",
                  _prodCodeId);
            else
                cm.Parameters.AddWithValue("@ProdCodeId",
                 DBNull.Value);

            // On insert, the audit values are the ones set at construction or fetch, because only
            // ExecuteUpdate restamps them.
            cm.Parameters.AddWithValue("@Last_Modified_By",
              _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date",
              _lastModifiedDate.DBValue);

            // Boolean flags are sent as they are, so false reaches the database as false here,
            // unlike Inactive.
            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation",
                _ignoreOnShopChargeCalculation);

            cm.Parameters.AddWithValue("@CaptureCost", _captureCost);

            if (_glRevenueAcccountId != 0)
                cm.Parameters.AddWithValue("@GLRevenueAccountId", _glRevenueAcccountId);
            else
                cm.Parameters.AddWithValue("@GlRevenueAccountId", DBNull.Value);

            if (_glRevenueAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GLRevenueAccountDesc",
                  _glRevenueAccountDesc);
            else
                cm.Parameters.AddWithValue("@GLRevenueAccountDesc",
                 DBNull.Value);

            if (_margin != decimal.Zero)
                cm.Parameters.AddWithValue("@Margin",
                  _margin);
            else
                cm.Parameters.AddWithValue("@Margin",
                 DBNull.Value);

            if (_supplierId != 0)
                cm.Parameters.AddWithValue("@SupplierId",
                 _supplierId);
            else
                cm.Parameters.AddWithValue("@SupplierId",
                 DBNull.Value);

            if (_longDescription.Length > 0)
                cm.Parameters.AddWithValue("@LongDescription",
                  _longDescription);
            else
                cm.Parameters.AddWithValue("@LongDescription",
                 DBNull.Value);

            if (_cost != decimal.Zero)
                cm.Parameters.AddWithValue("@Cost",
                 _cost);
            else
                cm.Parameters.AddWithValue("@Cost",
                 DBNull.Value);

            cm.Parameters.AddWithValue("@ApplyToInvoice",
                _applyToInvoice);
            cm.Parameters.AddWithValue("@ApplyToWGInvoice",
                _applyToWGInvoice);
            cm.Parameters.AddWithValue("@ApplyToServiceInvoice",
               _applyToServiceInvoice);
            if (_multiStateTaxProfileID != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID",
                  _multiStateTaxProfileID);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID",
                 DBNull.Value);
            // SalesTaxCode is sent as it is, so an empty code arrives as an empty string, not
            // DBNull.
            cm.Parameters.AddWithValue("@SalesTaxCode",
               _salesTaxCode);

            // The output parameter starts from the current id, 0 for a new object, so AddWithValue
            // infers an int type. Its direction is set to Output so ExecuteInsert can read the
            // generated key.
            cm.Parameters.AddWithValue("@NewFee_Charge_ID",
              _feeChargeId).Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Saves changes to an existing row. It does nothing when the object is clean, and it marks
        /// the object old after a write.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
            {
                return;
            }

            // The procedure runs only when this object's own fields are dirty. UpdateChildren is
            // still called whenever IsDirty passes.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        /// <summary>
        /// Stamps the current user and time before the parameters are built, so the row records who
        /// saved it and when. The fields are set directly, and the MarkOld that follows leaves the
        /// object clean.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "UpdateFeesAndCharge";
                // The parameters are read from the fields after the restamp, so the new audit
                // values are the ones sent.
                AddUpdateParameters(cmd);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same mapping as AddInsertParameters, plus the key. Stored-procedure parameters are
        /// matched by name, so the different order from the insert builder has no effect.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            // The key is always sent as it is, and it selects which row the procedure changes.
            cm.Parameters.AddWithValue("@Fee_Charge_ID",
              _feeChargeId);
            if (_locationId != 0)
                cm.Parameters.AddWithValue("@Location_ID",
                  _locationId);
            else
                cm.Parameters.AddWithValue("@Location_ID",
                 DBNull.Value);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description",
                  _description);
            else
                cm.Parameters.AddWithValue("@Description",
                 DBNull.Value);

            if (_glAccountId != 0)
                cm.Parameters.AddWithValue("@GL_Account_ID",
                  _glAccountId);
            else
                cm.Parameters.AddWithValue("@GL_Account_ID",
                 DBNull.Value);

            if (_glAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GL_Account_Desc",
                  _glAccountDesc);
            else
                cm.Parameters.AddWithValue("@GL_Account_Desc",
                 DBNull.Value);

            if (_taxType.Length > 0)
                cm.Parameters.AddWithValue("@Tax_Type",
                  _taxType);
            else
                cm.Parameters.AddWithValue("@Tax_Type",
                 DBNull.Value);

            if (_fixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@Fixed_Amount",
                  _fixedAmount);
            else
                cm.Parameters.AddWithValue("@Fixed_Amount",
                 DBNull.Value);

            if (_percentage != decimal.Zero)
                cm.Parameters.AddWithValue("@Percentage",
                  _percentage);
            else
                cm.Parameters.AddWithValue("@Percentage",
                 DBNull.Value);

            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive",
                  _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive",
                 DBNull.Value);

            if (_minimumAmount != 0)
                cm.Parameters.AddWithValue("@Minimum_Amount",
                  _minimumAmount);
            else
                cm.Parameters.AddWithValue("@Minimum_Amount",
                 DBNull.Value);

            if (_maximumAmount != 0)
                cm.Parameters.AddWithValue("@Maximum_Amount",
                  _maximumAmount);
            else
                cm.Parameters.AddWithValue("@Maximum_Amount",
                 DBNull.Value);

            if (_feeType != 0)
                cm.Parameters.AddWithValue("@Fee_Type",
                  _feeType);
            else
                cm.Parameters.AddWithValue("@Fee_Type",
                 DBNull.Value);

            if (_prodCodeId != 0)
                cm.Parameters.AddWithValue("@ProdCodeId",
                  _prodCodeId);
            else
                cm.Parameters.AddWithValue("@ProdCodeId",
                 DBNull.Value);

            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation",
                 _ignoreOnShopChargeCalculation);

            cm.Parameters.AddWithValue("@CaptureCost", _captureCost);

            if (_glRevenueAcccountId != 0)
                cm.Parameters.AddWithValue("@GLRevenueAccountId", _glRevenueAcccountId);
            else
                cm.Parameters.AddWithValue("@GlRevenueAccountId", DBNull.Value);

            if (_glRevenueAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GLRevenueAccountDesc",
                  _glRevenueAccountDesc);
            else
                cm.Parameters.AddWithValue("@GLRevenueAccountDesc",
                 DBNull.Value);

            if (_margin != decimal.Zero)
                cm.Parameters.AddWithValue("@Margin",
                  _margin);
            else
                cm.Parameters.AddWithValue("@Margin",
                 DBNull.Value);

            if (_supplierId != 0)
                cm.Parameters.AddWithValue("@SupplierId",
                 _supplierId);
            else
                cm.Parameters.AddWithValue("@SupplierId",
                 DBNull.Value);

            if (_longDescription.Length > 0)
                cm.Parameters.AddWithValue("@LongDescription",
                  _longDescription);
            else
                cm.Parameters.AddWithValue("@LongDescription",
                 DBNull.Value);

            if (_cost != decimal.Zero)
                cm.Parameters.AddWithValue("@Cost",
                 _cost);
            else
                cm.Parameters.AddWithValue("@Cost",
                 DBNull.Value);

            cm.Parameters.AddWithValue("@ApplyToInvoice",
                _applyToInvoice);
            cm.Parameters.AddWithValue("@ApplyToWGInvoice",
                _applyToWGInvoice);
            cm.Parameters.AddWithValue("@ApplyToServiceInvoice",
               _applyToServiceInvoice);

            if (_multiStateTaxProfileID != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID",
                  _multiStateTaxProfileID);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID",
                 DBNull.Value);

            // As with the insert, an empty SalesTaxCode is sent as an empty string.
            cm.Parameters.AddWithValue("@SalesTaxCode",
               _salesTaxCode);
            // These carry the values that ExecuteUpdate has just stamped.
            cm.Parameters.AddWithValue("@Last_Modified_By",
              _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date",
              _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// Hook for saving child objects. It is empty, so Insert and Update write only this row.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {

        }

        /// <summary>
        /// Deletes the stored row. It does nothing when the object is not dirty, or when the object
        /// is new and so has no row in the database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
            {
                return;
            }

            if (base.IsNew)
            {
                return;
            }

            ExecuteDelete(cn);
            // After deletion the object counts as new again, so a later save would go through
            // Insert. FeeChargeId keeps its old value until that insert replaces it.
            MarkNew();
        }

        /// <summary>
        /// Runs the delete procedure keyed only by _feeChargeId on the caller's connection.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cmd = new SqlCommand("DeleteFeesAndCharge", cn))
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 means no limit, as in the insert and update commands.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@Fee_Charge_ID",
                  _feeChargeId);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
