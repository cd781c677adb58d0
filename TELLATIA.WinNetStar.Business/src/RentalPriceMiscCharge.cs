/*
 * Holds one miscellaneous charge row of a rental price template as a CSLA child business object.
 * It is built either empty through NewRentalPriceMiscCharge or from the current row of a
 * SafeDataReader. Each column is exposed as a permission-checked property that marks the object
 * dirty when its value changes. The object writes itself back through three stored procedures
 * inside a transaction supplied by its owner. RentalPriceMiscCharges calls Insert, Update or
 * DeleteSelf depending on IsNew and whether the item was removed, passing the parent
 * RentalPriceTemplate whose DatabaseID becomes @RentalPriceID. Validation rules are registered
 * through AddBusinessRules and rechecked after construction and after each fetch.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalPriceMiscCharge : BusinessBase<RentalPriceMiscCharge>
    {
        #region Business Properties and Methods


        /// <summary>
        /// Defaults the author to the name of the current CSLA principal when the object is built;
        /// a fetch overwrites it with the stored value, and the StringRequired rule on
        /// LastModifiedBy reports a broken rule if that name is empty.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Defaults to the local time of construction; FetchObject replaces it with the stored
        /// date, reusing this instance's EmptyIsMin setting for a null column.
        /// </summary>
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Now);
        private string _description = string.Empty;
        private string _variable = string.Empty;
        private string _chargeType = string.Empty;
        private string _accountDescription = string.Empty;
        private string _taxStatus = string.Empty;
		private string _locationName = string.Empty;
        // Integer property RentalPriceID
        //================================================
        private int _rentalPriceID;
        /// <summary>
        /// Like every settable property here, the setter checks write permission, assigns only when
        /// the value differs and then calls PropertyHasChanged, which marks the object dirty and
        /// reruns the rules for that property name; setting an equal value leaves the dirty state
        /// untouched.
        /// </summary>
        public int RentalPriceID
        {
            get
            {
                CanReadProperty("RentalPriceID", true);
                return _rentalPriceID;
            }
            set
            {
                CanWriteProperty("RentalPriceID", true);
                if (!_rentalPriceID.Equals(value))
                {
                    _rentalPriceID = value;
                    PropertyHasChanged("RentalPriceID");
                }
            }
        }

        // Integer property DatabaseID
        //================================================
        private int _databaseID;
        /// <summary>
        /// Flagged as primary key and not identity for data binding; with no setter, the value
        /// comes only from the constructor or from the DatabaseID column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }
        /// <summary>
        /// Supplies the identity value BusinessBase uses for this object; because unsaved charges
        /// receive distinct negative IDs, two new charges do not share an identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        // Integer property RentalMiscChargeID
        //================================================
        private int _rentalMiscChargeID;
        public int RentalMiscChargeID
        {
            get
            {
                CanReadProperty("RentalMiscChargeID", true);
                return _rentalMiscChargeID;
            }
            set
            {
                CanWriteProperty("RentalMiscChargeID", true);
                if (!_rentalMiscChargeID.Equals(value))
                {
                    _rentalMiscChargeID = value;
                    PropertyHasChanged("RentalMiscChargeID");
                }
            }
        }

        // String property LastModifiedBy
        //================================================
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
                // A null author is stored as an empty string so the field never holds null, which
                // keeps the Equals call on _lastModifiedBy from failing on a later set.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        // DateTime property LastModifiedDate
        //================================================
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Returns the DateTime held by the SmartDate; there is no setter, so the date
                // changes only through LastModifiedDateString.
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Text form of the same SmartDate, so this and LastModifiedDate always describe
                // one value.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string into its date.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        // String property Description
        //================================================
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
                // Description is required and limited to 255 characters by the rules below, so a
                // new charge stays invalid until it is given one.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        // Decimal property FixedAmount
        //================================================
        private decimal _fixedAmount;
        /// <summary>
        /// No validation rule covers the amount fields, so any decimal, including zero or a
        /// negative value, is accepted.
        /// </summary>
        public decimal FixedAmount
        {
            get
            {
                CanReadProperty("FixedAmount", true);
                return _fixedAmount;
            }
            set
            {
                CanWriteProperty("FixedAmount", true);
                if (!_fixedAmount.Equals(value))
                {
                    _fixedAmount = value;
                    PropertyHasChanged("FixedAmount");
                }
            }
        }

        // String property Variable
        //================================================
        public string Variable
        {
            get
            {
                CanReadProperty("Variable", true);
                return _variable;
            }
            set
            {
                CanWriteProperty("Variable", true);
                if (value == null) value = string.Empty;
                if (!_variable.Equals(value))
                {
                    _variable = value;
                    PropertyHasChanged("Variable");
                }
            }
        }

        // Decimal property VariableAmount
        //================================================
        private decimal _variableAmount;
        public decimal VariableAmount
        {
            get
            {
                CanReadProperty("VariableAmount", true);
                return _variableAmount;
            }
            set
            {
                CanWriteProperty("VariableAmount", true);
                if (!_variableAmount.Equals(value))
                {
                    _variableAmount = value;
                    PropertyHasChanged("VariableAmount");
                }
            }
        }

        // Decimal property VariableIncluded
        //================================================
        private decimal _variableIncluded;
        public decimal VariableIncluded
        {
            get
            {
                CanReadProperty("VariableIncluded", true);
                return _variableIncluded;
            }
            set
            {
                CanWriteProperty("VariableIncluded", true);
                if (!_variableIncluded.Equals(value))
                {
                    _variableIncluded = value;
                    PropertyHasChanged("VariableIncluded");
                }
            }
        }

        // Decimal property VariableMaxAmount
        //================================================
        private decimal _variableMaxAmount;
        public decimal VariableMaxAmount
        {
            get
            {
                CanReadProperty("VariableMaxAmount", true);
                return _variableMaxAmount;
            }
            set
            {
                CanWriteProperty("VariableMaxAmount", true);
                if (!_variableMaxAmount.Equals(value))
                {
                    _variableMaxAmount = value;
                    PropertyHasChanged("VariableMaxAmount");
                }
            }
        }

        // Decimal property VariableMinAmount
        //================================================
        private decimal _variableMinAmount;
        public decimal VariableMinAmount
        {
            get
            {
                CanReadProperty("VariableMinAmount", true);
                return _variableMinAmount;
            }
            set
            {
                CanWriteProperty("VariableMinAmount", true);
                if (!_variableMinAmount.Equals(value))
                {
                    _variableMinAmount = value;
                    PropertyHasChanged("VariableMinAmount");
                }
            }
        }

        // Decimal property Percentage
        //================================================
        private decimal _percentage;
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

        // Decimal property PercentageMaxAmount
        //================================================
        private decimal _percentageMaxAmount;
        public decimal PercentageMaxAmount
        {
            get
            {
                CanReadProperty("PercentageMaxAmount", true);
                return _percentageMaxAmount;
            }
            set
            {
                CanWriteProperty("PercentageMaxAmount", true);
                if (!_percentageMaxAmount.Equals(value))
                {
                    _percentageMaxAmount = value;
                    PropertyHasChanged("PercentageMaxAmount");
                }
            }
        }

        // Decimal property PercentageMinAmount
        //================================================
        private decimal _percentageMinAmount;
        public decimal PercentageMinAmount
        {
            get
            {
                CanReadProperty("PercentageMinAmount", true);
                return _percentageMinAmount;
            }
            set
            {
                CanWriteProperty("PercentageMinAmount", true);
                if (!_percentageMinAmount.Equals(value))
                {
                    _percentageMinAmount = value;
                    PropertyHasChanged("PercentageMinAmount");
                }
            }
        }

        // Boolean property Inactive
        //================================================
        private bool _inactive;
        /// <summary>
        /// Loaded from the Inactive column; saving and deleting follow the same path whatever its
        /// value.
        /// </summary>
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

        // String property ChargeType
        //================================================
        public string ChargeType
        {
            get
            {
                CanReadProperty("ChargeType", true);
                return _chargeType;
            }
            set
            {
                CanWriteProperty("ChargeType", true);
                if (value == null) value = string.Empty;
                if (!_chargeType.Equals(value))
                {
                    _chargeType = value;
                    PropertyHasChanged("ChargeType");
                }
            }
        }

        // String property AccountDescription
        //================================================
        public string AccountDescription
        {
            get
            {
                CanReadProperty("AccountDescription", true);
                return _accountDescription;
            }
            set
            {
                CanWriteProperty("AccountDescription", true);
                if (value == null) value = string.Empty;
                if (!_accountDescription.Equals(value))
                {
                    _accountDescription = value;
                    PropertyHasChanged("AccountDescription");
                }
            }
        }

        // String property TaxStatus
        //================================================
        public string TaxStatus
        {
            // Required and at most 15 characters, so like Description it must be set before a new
            // charge is valid.
            get
            {
                CanReadProperty("TaxStatus", true);
                return _taxStatus;
            }
            set
            {
                CanWriteProperty("TaxStatus", true);
                if (value == null) value = string.Empty;
                if (!_taxStatus.Equals(value))
                {
                    _taxStatus = value;
                    PropertyHasChanged("TaxStatus");
                }
            }
        }

        // Integer property LocationID
        //================================================
        private int _locationID;
        public int LocationID
        {
            get
            {
                CanReadProperty("LocationID", true);
                return _locationID;
            }
            set
            {
                CanWriteProperty("LocationID", true);
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        // String property LocationName
        //================================================
        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);
                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Empty extension point called after AddCommonRules; rules added here run alongside the
        /// common ones.
        /// </summary>
        private void AddCustomRules()
        {
            // Add additional custom rules

        }

        private void AddCommonRules()
        {
            // Each AddRule ties a CSLA rule to a property name; the name must match the string
            // passed to PropertyHasChanged, or the rule is not rerun when that property is set.
            ValidationRules.AddRule(
                CommonRules.StringRequired,
                "LastModifiedBy");

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // The required check runs on the text form of the date, so setting
            // LastModifiedDateString to an empty string breaks this rule.
            ValidationRules.AddRule(
                CommonRules.StringRequired,
                "LastModifiedDateString");

            ValidationRules.AddRule(
                CommonRules.StringRequired,
                "Description");

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Description", 255));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Variable", 255));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("AccountDescription", 255));

            ValidationRules.AddRule(
                CommonRules.StringRequired,
                "TaxStatus");

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("TaxStatus", 15));

        }

        /// <summary>
        /// Called by BusinessBase to register the rules for this type; common rules are added
        /// first, custom ones after.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // call the common and custom rules for this business object
            AddCommonRules();
            AddCustomRules();
        }

        #endregion
	
        #region Authorization Rules

        /// <summary>
        /// No authorization rules are added, so the CanReadProperty and CanWriteProperty checks in
        /// every property allow all access.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion
	
        #region Factory Methods


        /// <summary>
        /// Internal, so only code in this assembly, such as RentalPriceMiscCharges.AddNewCore,
        /// creates new charges; the databaseID argument does not survive construction.
        /// </summary>
        internal static RentalPriceMiscCharge NewRentalPriceMiscCharge(int databaseID)
        {
            return new RentalPriceMiscCharge(databaseID);
        }

        internal static RentalPriceMiscCharge GetRentalPriceMiscCharge(SafeDataReader dr)
        {
            return new RentalPriceMiscCharge(dr);
        }

        /// <summary>
        /// Builds an unsaved child: rules are checked right away so an empty Description and
        /// TaxStatus show as broken, then MarkAsChild hands saving to the parent list.
        /// </summary>
        private RentalPriceMiscCharge(int databaseID)
        {
            _databaseID = databaseID;
            ValidationRules.CheckRules();
            MarkAsChild();
            // Replaces the passed ID with a value from a counter shared by all instances: the
            // first new charge gets -1, the next -2 and so on, and Interlocked keeps two threads
            // from receiving the same number.
            _databaseID = System.Threading.Interlocked.Decrement(ref _lastID);
        }

        /// <summary>
        /// Builds a child from the reader's current row; the caller must already have positioned
        /// the reader with Read.
        /// </summary>
        private RentalPriceMiscCharge(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        /// <summary>
        /// Starts at 0 and is only decremented, so it stays negative after the first new charge and
        /// is not reset between lists.
        /// </summary>
        private static int _lastID;

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags so a fetched charge is not written again
            // until a property changes; rules are checked after loading so broken rules reflect
            // the stored values.
            MarkOld();
            ValidationRules.CheckRules();

            // get child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Column names must match what the fetching query returns; SafeDataReader turns a null
        /// column into an empty string, zero or false instead of throwing.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _rentalPriceID = dr.GetInt32("RentalPriceID");
            _databaseID = dr.GetInt32("DatabaseID");
            _rentalMiscChargeID = dr.GetInt32("RentalMiscChargeID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The second argument passes this instance's EmptyIsMin flag, which decides how a null
            // date is treated.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _description = dr.GetString("Description");
            _fixedAmount = dr.GetDecimal("FixedAmount");
            _variable = dr.GetString("Variable");
            _variableAmount = dr.GetDecimal("VariableAmount");
            _variableIncluded = dr.GetDecimal("VariableIncluded");
            _variableMaxAmount = dr.GetDecimal("VariableMaxAmount");
            _variableMinAmount = dr.GetDecimal("VariableMinAmount");
            _percentage = dr.GetDecimal("Percentage");
            _percentageMaxAmount = dr.GetDecimal("PercentageMaxAmount");
            _percentageMinAmount = dr.GetDecimal("PercentageMinAmount");
            _inactive = dr.GetBoolean("Inactive");
            _chargeType = dr.GetString("ChargeType");
            _accountDescription = dr.GetString("AccountDescription");
            _taxStatus = dr.GetString("TaxStatus");
            _locationID = dr.GetInt32("LocationID");
            _locationName = dr.GetString("LocationName");
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        /// <summary>
        /// Called by the owning list for items with IsNew set; a clean object is skipped, and
        /// MarkOld after the insert makes the next save go through Update.
        /// </summary>
        internal void Insert(SqlTransaction tr, RentalPriceTemplate parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, RentalPriceTemplate parent)
        {
            // The command runs on the caller's connection and transaction, so it commits or rolls
            // back together with the rest of the parent's save and nothing here commits or closes
            // the connection.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalPriceMiscCharge";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm, RentalPriceTemplate parent)
        {
            cm.Parameters.AddWithValue("@RentalPriceID", parent.DatabaseID);
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@RentalMiscChargeID", _rentalMiscChargeID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// Saves an existing charge through UpdateRentalPriceMiscCharge; an object that is not
        /// dirty is left alone.
        /// </summary>
        internal void Update(SqlTransaction tr, RentalPriceTemplate parent)
        {
            if (!IsDirty) return;

              if (IsDirty)
              {
                ExecuteUpdate(tr, parent);
                MarkOld();
              }
              UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, RentalPriceTemplate parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalPriceMiscCharge";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same five values as AddInsertParameters, so the two parameter lists need to be kept in
        /// step.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, RentalPriceTemplate parent)
        {
            cm.Parameters.AddWithValue("@RentalPriceID", parent.DatabaseID);
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@RentalMiscChargeID", _rentalMiscChargeID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {

        }

        /// <summary>
        /// Runs for items held in the list's DeletedList; nothing is deleted when the object is
        /// clean or still new, since a new charge has no stored row. MarkNew afterwards flags it as
        /// unsaved, so saving it again would insert it.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;

            if (IsNew) return;
            ExecuteDelete(tr);
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalPriceMiscCharge";
                // Only @DatabaseID is passed, so the delete is keyed on this charge's own ID
                // alone.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
