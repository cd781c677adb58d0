/*
 * Represents one editable sales tax type as a child row of a parent list: its name, description,
 * supplier, limit settings, flags and last-change audit values. A fetched object is read from a
 * SafeDataReader, marked old and validated. A new one starts with the current user, the current
 * time and a temporary Guid identity, and is validated at once. The parent saves it by calling
 * Insert, Update or DeleteSelf with an open SqlConnection; each runs one stored procedure and then
 * adjusts the new/dirty state. Rules require a name of at most 50 characters, unique within the
 * parent SalesTaxTypes list ignoring case, and non-negative Limits and RateAfterLimitExceeded.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SalesTaxType (editable child object).<br/>
    /// This is a generated <see cref="SalesTaxType"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="SalesTaxTypes"/> collection.
    /// </remarks>
    [Serializable()]
    public class SalesTaxType : BusinessBase<SalesTaxType>
    {
        /// <summary>
        /// Database key; zero until ExecuteInsert reads the generated value, which is why
        /// GetIdValue uses _tempId while the object is new.
        /// </summary>
        private int _id;
        private int _supplierId;
        /// <summary>
        /// Saved as Apply_Limits together with the limit type, limit amount and post-limit rate; no
        /// rule here ties them together, so Limits may hold a value while ApplyLimits is false.
        /// </summary>
        private bool _applyLimits;
        private decimal _limits;
        private decimal _rateAfterLimitExceeded;
        private bool _userMaintainable;
        private bool _inactive;
        private string _salesTaxName = string.Empty;
        /// <summary>
        /// New objects start with a limit type id of 4 until set; fetched objects take the
        /// Tax_Limit_Type_ID column.
        /// </summary>
        private int _taxLimitTypeId = 4;
        /// <summary>
        /// Defaults to the current CSLA principal's identity name; ExecuteUpdate refreshes it
        /// before each update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Construction time; replaced by the stored value on fetch and by the current time in
        /// ExecuteUpdate.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);
        /// <summary>
        /// Loaded from the Description column and sent to the insert and update procedures.
        /// </summary>
        private string _description = string.Empty;
        /// <summary>
        /// Identity used for a new object until it has been inserted.
        /// </summary>
        private Guid _tempId = Guid.NewGuid();

        /// <summary>
        /// Marks Id as key and identity for data-binding designers; it has no setter, so only
        /// FetchObject and ExecuteInsert assign it.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Throws rather than returning false when the current user may not read Id; all
                // accessors here use the throwing form.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public string SalesTaxName
        {
            get
            {
                CanReadProperty("SalesTaxName", true);
                return _salesTaxName;
            }
            set
            {
                CanWriteProperty("SalesTaxName", true);
                // Null becomes empty and the value is trimmed before comparison, so setting "
                // Sales " over "Sales" is no change and does not mark the object dirty.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_salesTaxName.Equals(value))
                {
                    _salesTaxName = value;
                    PropertyHasChanged("SalesTaxName");
                }
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public int SupplierId
        {
            get
            {
                CanReadProperty("SupplierId", true);
                return _supplierId;
            }
            set
            {
                CanWriteProperty("SupplierId", true);
                // The equality test keeps a repeated assignment of the same value from marking the
                // object dirty and rerunning its rules.
                if (!_supplierId.Equals(value))
                {
                    _supplierId = value;
                    PropertyHasChanged("SupplierId");
                }
            }
        }

        public bool ApplyLimits
        {
            get
            {
                CanReadProperty("ApplyLimits", true);
                return _applyLimits;
            }
            set
            {
                CanWriteProperty("ApplyLimits", true);
                if (!_applyLimits.Equals(value))
                {
                    _applyLimits = value;
                    PropertyHasChanged("ApplyLimits");
                }
            }
        }

        public int TaxLimitTypeId
        {
            get
            {
                CanReadProperty("TaxLimitTypeId", true);
                return _taxLimitTypeId;
            }
            set
            {
                CanWriteProperty("TaxLimitTypeId", true);
                // Any int is accepted; no rule restricts the limit type id.
                if (!_taxLimitTypeId.Equals(value))
                {
                    _taxLimitTypeId = value;
                    PropertyHasChanged("TaxLimitTypeId");
                }
            }
        }

        public decimal Limits
        {
            get
            {
                CanReadProperty("Limits", true);
                return _limits;
            }
            set
            {
                CanWriteProperty("Limits", true);
                // PropertyHasChanged reruns the MinValue rule for Limits, so setting -1 makes the
                // object invalid at once.
                if (!_limits.Equals(value))
                {
                    _limits = value;
                    PropertyHasChanged("Limits");
                }
            }
        }

        public decimal RateAfterLimitExceeded
        {
            get
            {
                CanReadProperty("RateAfterLimitExceeded", true);
                return _rateAfterLimitExceeded;
            }
            set
            {
                CanWriteProperty("RateAfterLimitExceeded", true);
                if (!_rateAfterLimitExceeded.Equals(value))
                {
                    _rateAfterLimitExceeded = value;
                    PropertyHasChanged("RateAfterLimitExceeded");
                }
            }
        }

        public bool UserMaintainable
        {
            get
            {
                CanReadProperty("UserMaintainable", true);
                return _userMaintainable;
            }
            set
            {
                CanWriteProperty("UserMaintainable", true);
                if (!_userMaintainable.Equals(value))
                {
                    _userMaintainable = value;
                    PropertyHasChanged("UserMaintainable");
                }
            }
        }

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                // Null becomes empty, but the name is not trimmed, unlike SalesTaxName.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Returns DateTime.MinValue when the stored date was null, since the SmartDate
                // keeps EmptyIsMin.
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // SmartDate parses the string; an empty string yields an empty date whose Text
                    // is empty, which fails the required rule.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #region Override properties and methods

        /// <summary>
        /// Returns <see cref="Id"/> .
        /// </summary>
        /// <returns>Id of type <see cref="int"/>.</returns>
        protected override object GetIdValue()
        {
            // The database key is the identity. A new object uses its own temporary identity until
            // it is inserted.
            if (IsNew) return _tempId;
            // Once inserted and marked old, the database key takes over; two unsaved objects both
            // have _id 0 but differ by _tempId.
            return _id;
        }

        private void AddCommonRules()
        {
            // SalesTaxName is required and capped at 50 characters; a 51-character name breaks the
            // max-length rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "SalesTaxName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalesTaxName", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

            // MinValue with 0 allows zero: Limits of 0 passes and -0.01 fails; the same bound
            // applies to RateAfterLimitExceeded.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Limits", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("RateAfterLimitExceeded", 0));
        }


        /// <summary>
        /// Override this method to add validation rules for the object.
        /// </summary>
        /// <remarks>
        /// Add a call to <c>ValidationRules.AddRule</c> methods in
        /// your property setter to associate validation rules.
        /// </remarks>
        protected override void AddBusinessRules()
        {

            AddCommonRules();
            // The common rules are registered first; the CSLA base class calls this method, not
            // this class.
            AddCustomRules();
        }

        #endregion

        #region Other methods

        private void AddCustomRules()
        {
            // Priority 0 groups the name-required check with the common rules; priority 1 runs the
            // duplicate check after them.
            ValidationRules.AddRule<SalesTaxType>(ValidateSalesTaxName, "SalesTaxName", 0);
            ValidationRules.AddRule<SalesTaxType>(NoDuplicates, "SalesTaxName", 1);
        }

        private static bool ValidateSalesTaxName<T>(T target, RuleArgs e) where T : SalesTaxType
        {
            // Overlaps the StringRequired rule on SalesTaxName, so an empty name can show two
            // broken rules with different messages.
            if (String.IsNullOrEmpty(target.SalesTaxName))
            {
                e.Description = "Sales Tax Name required";
                return false;
            }
            return true;
        }

        private static bool NoDuplicates<T>(T target, RuleArgs e) where T : SalesTaxType
        {
            // The owning list is reachable only while the item sits in a SalesTaxTypes collection;
            // outside one the cast yields null and the check passes.
            SalesTaxTypes taxTypes = target.Parent as SalesTaxTypes;
            if ((taxTypes != null))
            {
                foreach (SalesTaxType tt in taxTypes)
                {
                    // Both names are upper-cased, so "gst" matches "GST"; the setter has already
                    // trimmed the stored name, so surrounding spaces cannot hide a duplicate.
                    if (tt.SalesTaxName.ToUpper() == target._salesTaxName.ToUpper())
                    {
                        // Skips the item itself, which is also in the list being scanned.
                        if (!ReferenceEquals(tt, target))
                        {
                            e.Description = "Sales Tax Type Name must be unique";
                            return false;
                        }
                    }
                }
            }
            // No other item with the same name, or no parent list, passes the rule.
            return true;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="SalesTaxType"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="SalesTaxType"/> object.</returns>	
        internal static SalesTaxType NewSalesTaxType()
        {
            // The new object is new, dirty and already validated; it has no key until Insert.
            return new SalesTaxType();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SalesTaxType"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="SalesTaxType"/> object.</returns>
        internal static SalesTaxType GetSalesTaxType(SafeDataReader dr)
        {
            // Builds the object from the reader's current row without advancing it.
            return new SalesTaxType(dr);
        }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesTaxType"/> class
        /// </summary>
        private SalesTaxType()
        {
            // require use of factory method
            ValidationRules.CheckRules();
            // Rules run before MarkAsChild, so an empty SalesTaxName leaves a new object invalid
            // until a name is set.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesTaxType"/> class
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private SalesTaxType(SafeDataReader dr)
        {
            // Child marking means the object is saved through its parent list, not on its own.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region DataPortal Methods

        /// <summary>
        /// Loads a <see cref="SalesTaxType"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // mark old
            MarkOld();
            // check all object rules and property rules
            ValidationRules.CheckRules();

            // get child objects

            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns null columns into 0, false or empty strings; a column missing
            // from the result set makes it throw.
            _id = dr.GetInt32("Sales_Tax_Type_ID");
            _salesTaxName = dr.GetString("Sales_Tax_Name");
            _supplierId = dr.GetInt32("Supplier_ID");
            _applyLimits = dr.GetBoolean("Apply_Limits");
            _taxLimitTypeId = dr.GetInt32("Tax_Limit_Type_ID");
            _limits = dr.GetDecimal("Limits");
            _rateAfterLimitExceeded = dr.GetDecimal("Rate_After_Limit_Exceeded");
            _userMaintainable = dr.GetBoolean("User_Maintainable");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Uses the field's EmptyIsMin so a null date loads the same way as the date of a new
            // object.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _description = dr.GetString("Description");
        }

        /// <summary>
        /// Empty; there are no child objects to load.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }


        #endregion

        #region DataPortal Insert Methods

        /// <summary>
        /// Inserts a new <see cref="SalesTaxType"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // Self Insert
            ExecuteInsert(cn);

            // Clears new and dirty, so GetIdValue now returns _id and a later save updates instead
            // of inserting again.
            MarkOld();
            // Child Insert
            UpdateChildren(cn);
        }

        /// <summary>
        /// Insert method.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {
            // Runs on the open connection the caller passed in.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddSalesTaxType";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The cast to int throws if the procedure leaves the output parameter null; on
                // success the object holds its real key.
                _id = (int)cm.Parameters["@NewSales_Tax_Type_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Sales_Tax_Name", _salesTaxName);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Supplier_ID", _supplierId);
            cm.Parameters.AddWithValue("@Apply_Limits", _applyLimits);
            cm.Parameters.AddWithValue("@Tax_Limit_Type_ID", _taxLimitTypeId);
            cm.Parameters.AddWithValue("@Limits", _limits);
            cm.Parameters.AddWithValue("@Rate_After_Limit_Exceeded", _rateAfterLimitExceeded);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // _id, 0 for a new object, only seeds the parameter; its direction is set to Output
            // next so the procedure can return the key.
            cm.Parameters.AddWithValue("@NewSales_Tax_Type_ID", _id);
            cm.Parameters["@NewSales_Tax_Type_ID"].Direction = System.Data.ParameterDirection.Output;
        }


        #endregion

        #region DataPortal Update Methods

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SalesTaxType"/> object.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            // Nothing is sent for a clean object.
            if (!IsDirty) return;
            if (IsDirty)
            {
                // Self Update
                ExecuteUpdate(cn);
                // Reached only after ExecuteNonQuery succeeds; a failed update leaves the object
                // dirty for another attempt.
                MarkOld();
            }
            // Child Update
            UpdateChildren(cn);
        }


        /// <summary>
        /// Update method.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {
            //UpdateSalesTaxType
            _lastModifiedDate = new SmartDate(System.DateTime.Now);
            // Audit values are stamped before the command runs, so they change in memory even if
            // the update fails.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateSalesTaxType";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // The key picks the row; the other parameters overwrite the same columns the insert
            // writes.
            cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", _id);
            cm.Parameters.AddWithValue("@Sales_Tax_Name", _salesTaxName);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Supplier_ID", _supplierId);
            cm.Parameters.AddWithValue("@Apply_Limits", _applyLimits);
            cm.Parameters.AddWithValue("@Tax_Limit_Type_ID", _taxLimitTypeId);
            cm.Parameters.AddWithValue("@Limits", _limits);
            cm.Parameters.AddWithValue("@Rate_After_Limit_Exceeded", _rateAfterLimitExceeded);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }
        #endregion

        #region Child Update Methods

        /// <summary>
        /// Empty; there are no children to save.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }
        #endregion

        #region DataPortal Delete Methods

        /// <summary>
        /// Self deletes the <see cref="SalesTaxType"/> object.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (IsNew) return;

            // Self Delete
            ExecuteDelete(cn);
            // Marks the object new again once the row is gone, so saving it later inserts a fresh
            // row.
            MarkNew();
        }

        /// <summary>
        /// Delete method.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteSalesTaxType";
                // Deletes by key only; _id must come from a fetch or an insert.
                cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
