/*
 * Holds one service accounting code row in memory as a CSLA child business object, with its code,
 * names, default and inactive flags, a set of labor revenue account IDs, and last-modified audit
 * data. A parent creates it through NewServiceAccountingCode or loads it from a SafeDataReader
 * through GetServiceAccountingCode, and both paths run the validation rules at once. Property
 * setters normalize input, mark the object dirty and re-run the rules, so the default-and-inactive
 * conflict is kept in step on both flags. Saving goes through Insert, Update or DeleteSelf, each
 * given an open SqlConnection by the caller and each calling one stored procedure whose parameters
 * are filled from the private fields. After a save, the CSLA new/old state is switched so that the
 * next call to the parent picks the right operation.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Service Accounting Code
    /// </summary>
    [Serializable()]
    public class ServiceAccountingCode  : Csla.BusinessBase<ServiceAccountingCode>
	{
		#region Business Methods
        /// <summary>
        /// Primary key of the row; stays 0 on a new object until ExecuteInsert reads the key back
        /// from the output parameter, and is otherwise set only by FetchObject, so there is no
        /// public setter.
        /// </summary>
        private int _databaseId;
        /// <summary>
        /// Database_ID ID.
        /// </summary>
        /// <value>The ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        private int _locationId;
        /// <summary>
        /// Gets or sets the Location_ID.
        /// </summary>
        /// <value>The Location_ID.</value>
        public int LocationId
        {
            get { return _locationId; }
            set
            {
                // Only a real change stores the value and calls PropertyHasChanged, which marks
                // the object dirty and re-checks the rules for this property; assigning the same
                // value leaves the object clean.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        private string _code = string.Empty;
        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        /// <value>The Code.</value>
        public string Code
        {
            get { return _code; }
            set
            {
                // Null becomes empty and whitespace is trimmed before comparing, so "  AB " stores
                // "AB", and assigning " AB" when the code is already "AB" is not a change; the
                // required and 50-character rules therefore see the trimmed text.
                if (value == null) { value = string.Empty; }
                value = value.Trim();
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }

        private string _shortName = string.Empty;
        /// <summary>
        /// Gets or sets the ShortName.
        /// </summary>
        /// <value>The ShortName.</value>
        public string ShortName
        {
            get { return _shortName; }
            set
            {
                // Same normalization as Code: null becomes empty and the value is trimmed, and the
                // required and 50-character rules apply to the trimmed value.
                if (value == null) { value = string.Empty; }
                value = value.Trim();
                if (!_shortName.Equals(value))
                {
                    _shortName = value;
                    PropertyHasChanged("ShortName");
                }
            }
        }

        private string _description = string.Empty;
        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description
        {
            get { return _description; }
            set
            {
                // An empty description is allowed (there is only a 255-character limit) and is
                // written to the database as NULL by both the insert and the update parameters.
                if (value == null) { value = string.Empty; }
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        private bool _isDefault;
        /// <summary>
        /// Gets or sets the IsDefault.
        /// </summary>
        /// <value>The IsDefault.</value>
        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                if (!_isDefault.Equals(value))
                {
                    _isDefault = value;
                    // DefaultInactive is registered on both IsDefault and Inactive, so the other
                    // property's rule is re-checked here too; otherwise, after setting IsDefault
                    // back to false, the broken rule recorded on Inactive would stay and the
                    // object would still look invalid.
                    ValidationRules.CheckRules("Inactive");
                    PropertyHasChanged("IsDefault");
                }
            }
        }

        private bool _inactive;
        /// <summary>
        /// Gets or sets the Inactive.
        /// </summary>
        /// <value>The Inactive.</value>
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    // Mirrors the IsDefault setter: with IsDefault true, setting Inactive true
                    // breaks the rule on both properties, and setting it back to false clears
                    // both.
                    ValidationRules.CheckRules("IsDefault");
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Each labor revenue account ID is a plain int with no validation rule; a new object
        /// starts with 0, a database NULL is also loaded as 0 by SafeDataReader, and the value is
        /// passed unchanged to the insert and update procedures.
        /// </summary>
        private int _custCompRetailLaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompRetailLaborRevAcctID.
        /// </summary>
        /// <value>The CustCompRetailLaborRevAcctID.</value>
        public int CustCompRetailLaborRevAcctID
        {
            get { return _custCompRetailLaborRevAcctID; }
            set
            {
                if (!_custCompRetailLaborRevAcctID.Equals(value))
                {
                    _custCompRetailLaborRevAcctID = value;
                    PropertyHasChanged("CustCompRetailLaborRevAcctID");
                }
            }
        }

        private int _custCompInternalLaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompInternalLaborRevAcctID.
        /// </summary>
        /// <value>The CustCompInternalLaborRevAcctID.</value>
        public int CustCompInternalLaborRevAcctID
        {
            get { return _custCompInternalLaborRevAcctID; }
            set
            {
                if (!_custCompInternalLaborRevAcctID.Equals(value))
                {
                    _custCompInternalLaborRevAcctID = value;
                    PropertyHasChanged("CustCompInternalLaborRevAcctID");
                }
            }
        }

        private int _custCompWarrantyLaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompWarrantyLaborRevAcctID.
        /// </summary>
        /// <value>The CustCompWarrantyLaborRevAcctID.</value>
        public int CustCompWarrantyLaborRevAcctID
        {
            get { return _custCompWarrantyLaborRevAcctID; }
            set
            {
                if (!_custCompWarrantyLaborRevAcctID.Equals(value))
                {
                    _custCompWarrantyLaborRevAcctID = value;
                    PropertyHasChanged("CustCompWarrantyLaborRevAcctID");
                }
            }
        }

        private int _custCompFleetLaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompFleetLaborRevAcctID.
        /// </summary>
        /// <value>The CustCompFleetLaborRevAcctID.</value>
        public int CustCompFleetLaborRevAcctID
        {
            get { return _custCompFleetLaborRevAcctID; }
            set
            {
                if (!_custCompFleetLaborRevAcctID.Equals(value))
                {
                    _custCompFleetLaborRevAcctID = value;
                    PropertyHasChanged("CustCompFleetLaborRevAcctID");
                }
            }
        }

        private int _custCompGovernmentLaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompGovernmentLaborRevAcctID.
        /// </summary>
        /// <value>The CustCompGovernmentLaborRevAcctID.</value>
        public int CustCompGovernmentLaborRevAcctID
        {
            get { return _custCompGovernmentLaborRevAcctID; }
            set
            {
                if (!_custCompGovernmentLaborRevAcctID.Equals(value))
                {
                    _custCompGovernmentLaborRevAcctID = value;
                    PropertyHasChanged("CustCompGovernmentLaborRevAcctID");
                }
            }
        }

        private int _custCompContractLaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompContractLaborRevAcctID.
        /// </summary>
        /// <value>The CustCompContractLaborRevAcctID.</value>
        public int CustCompContractLaborRevAcctID
        {
            get { return _custCompContractLaborRevAcctID; }
            set
            {
                if (!_custCompContractLaborRevAcctID.Equals(value))
                {
                    _custCompContractLaborRevAcctID = value;
                    PropertyHasChanged("CustCompContractLaborRevAcctID");
                }
            }
        }

        private int _custCompOther1LaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompOther1LaborRevAcctID.
        /// </summary>
        /// <value>The CustCompOther1LaborRevAcctID.</value>
        public int CustCompOther1LaborRevAcctID
        {
            get { return _custCompOther1LaborRevAcctID; }
            set
            {
                if (!_custCompOther1LaborRevAcctID.Equals(value))
                {
                    _custCompOther1LaborRevAcctID = value;
                    PropertyHasChanged("CustCompOther1LaborRevAcctID");
                }
            }
        }

        private int _custCompOther2LaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompOther2LaborRevAcctID.
        /// </summary>
        /// <value>The CustCompOther2LaborRevAcctID.</value>
        public int CustCompOther2LaborRevAcctID
        {
            get { return _custCompOther2LaborRevAcctID; }
            set
            {
                if (!_custCompOther2LaborRevAcctID.Equals(value))
                {
                    _custCompOther2LaborRevAcctID = value;
                    PropertyHasChanged("CustCompOther2LaborRevAcctID");
                }
            }
        }

        private int _custCompOther3LaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompOther3LaborRevAcctID.
        /// </summary>
        /// <value>The CustCompOther3LaborRevAcctID.</value>
        public int CustCompOther3LaborRevAcctID
        {
            get { return _custCompOther3LaborRevAcctID; }
            set
            {
                if (!_custCompOther3LaborRevAcctID.Equals(value))
                {
                    _custCompOther3LaborRevAcctID = value;
                    PropertyHasChanged("CustCompOther3LaborRevAcctID");
                }
            }
        }

        private int _custCompOther4LaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompOther4LaborRevAcctID.
        /// </summary>
        /// <value>The CustCompOther4LaborRevAcctID.</value>
        public int CustCompOther4LaborRevAcctID
        {
            get { return _custCompOther4LaborRevAcctID; }
            set
            {
                if (!_custCompOther4LaborRevAcctID.Equals(value))
                {
                    _custCompOther4LaborRevAcctID = value;
                    PropertyHasChanged("CustCompOther4LaborRevAcctID");
                }
            }
        }

        private int _custCompOther5LaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompOther5LaborRevAcctID.
        /// </summary>
        /// <value>The CustCompOther5LaborRevAcctID.</value>
        public int CustCompOther5LaborRevAcctID
        {
            get { return _custCompOther5LaborRevAcctID; }
            set
            {
                if (!_custCompOther5LaborRevAcctID.Equals(value))
                {
                    _custCompOther5LaborRevAcctID = value;
                    PropertyHasChanged("CustCompOther5LaborRevAcctID");
                }
            }
        }

        private int _custCompOther6LaborRevAcctID;
        /// <summary>
        /// Gets or sets the CustCompOther6LaborRevAcctID.
        /// </summary>
        /// <value>The CustCompOther6LaborRevAcctID.</value>
        public int CustCompOther6LaborRevAcctID
        {
            get { return _custCompOther6LaborRevAcctID; }
            set
            {
                if (!_custCompOther6LaborRevAcctID.Equals(value))
                {
                    _custCompOther6LaborRevAcctID = value;
                    PropertyHasChanged("CustCompOther6LaborRevAcctID");
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the customer-company account IDs: no rule, change-checked
        /// setter, sent as-is on insert and update.
        /// </summary>
        private int _warrantyCompLaborRevAcctID;
        /// <summary>
        /// Gets or sets the WarrantyCompLaborRevAcctID.
        /// </summary>
        /// <value>The WarrantyCompLaborRevAcctID.</value>
        public int WarrantyCompLaborRevAcctID
        {
            get { return _warrantyCompLaborRevAcctID; }
            set
            {
                if (!_warrantyCompLaborRevAcctID.Equals(value))
                {
                    _warrantyCompLaborRevAcctID = value;
                    PropertyHasChanged("WarrantyCompLaborRevAcctID");
                }
            }
        }

        private int _internalCompLaborRevAcctID;
        /// <summary>
        /// Gets or sets the InternalCompLaborRevAcctID.
        /// </summary>
        /// <value>The InternalCompLaborRevAcctID.</value>
        public int InternalCompLaborRevAcctID
        {
            get { return _internalCompLaborRevAcctID; }
            set
            {
                if (!_internalCompLaborRevAcctID.Equals(value))
                {
                    _internalCompLaborRevAcctID = value;
                    PropertyHasChanged("InternalCompLaborRevAcctID");
                }
            }
        }

        /// <summary>
        /// Starts as the current CSLA user's name when the object is built; ExecuteUpdate replaces
        /// it before every update, while an insert sends whatever value the field holds.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Gets or sets the LastModifiedBy.
        /// </summary>
        /// <value>The LastModifiedBy.</value>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) { value = string.Empty; }
                // Unlike the other string setters this one does not trim, so a name with
                // surrounding spaces is stored and compared as given.
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Starts as today's date with no time part; ExecuteUpdate replaces it with the current
        /// date and time before each update.
        /// </summary>
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Today);
        /// <summary>
        /// Gets the LastModifiedDate.
        /// </summary>
        /// <value>The LastModifiedDate.</value>
        public DateTime LastModifiedDate
        {
            // Read-only DateTime view of the same SmartDate that LastModifiedDateString reads and
            // writes.
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets or sets the LastModifiedDate 
        /// as a String.
        /// </summary>
        /// <value>The LastModifiedDate as a String.</value>
        public string LastModifiedDateString
        {
            // Exposes the date as text through SmartDate, so binding and the StringRequired rule
            // below both work on this string form.
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_lastModifiedDate.Equals(value))
                {
                    // The SmartDate Text setter parses the string into the date; an empty string
                    // gives an empty date, whose text is empty and so breaks the required rule on
                    // LastModifiedDateString.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Returns the DatabaseID value, the primary key
        /// </summary>
        /// <returns>The object's id.</returns>
        protected override object GetIdValue()
        {
            // The CSLA base class uses this value as the object's identity, so two instances
            // holding the same DatabaseId are treated as the same object.
            return _databaseId;
        }

        #endregion

        #region Validation Rules
        /// <summary>
		/// Validation rules to be applied for this class
		/// </summary>
		private void AddCustomRules()
		{
            // The same rule method is attached to both flags so that a conflict is reported
            // against whichever property the user is editing.
            ValidationRules.AddRule<ServiceAccountingCode>(DefaultInactive, "IsDefault");
            ValidationRules.AddRule<ServiceAccountingCode>(DefaultInactive, "Inactive");
        }

        /// <summary>
        /// Length limits registered here are 50 for Code, ShortName and LastModifiedBy and 255 for
        /// Description; Code, ShortName, LastModifiedBy and the date text are also required.
        /// </summary>
        private void AddCommonRules()
        {
            //Code
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Code");
            ValidationRules.AddRule
                (
                    Csla.Validation.CommonRules.StringMaxLength,
                    new Csla.Validation.CommonRules.MaxLengthRuleArgs("Code",
                    50)
                );

            //Short_Name
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ShortName");
            ValidationRules.AddRule
                (
                    Csla.Validation.CommonRules.StringMaxLength,
                    new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShortName",
                    50)
                );

            //Description
            ValidationRules.AddRule
                (
                    Csla.Validation.CommonRules.StringMaxLength,
                    new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description",
                    255)
                );

            //Last_Modified_By
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule
                (
                    Csla.Validation.CommonRules.StringMaxLength,
                    new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy",
                    50)
                );

            //Last_Modified_Date
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Add the validation rules
        /// </summary>
        protected override void AddBusinessRules()
        {
            //Standard business rules
            AddCommonRules();

            //Business rules specific to this class
            AddCustomRules();
        }
        #endregion
        #region Custom Validation Rules

        /// <summary>
        /// Validation rules for default inactive
        /// </summary>
        /// <typeparam name="T">the target</typeparam>
        /// <param name="target">target</param>
        /// <param name="e">RuleArgs</param>
        /// <returns>validation results</returns>
        private static bool DefaultInactive<T>(T target, Csla.Validation.RuleArgs e) where T : ServiceAccountingCode
        {
            // Reads the private fields directly rather than the properties, and fails only when
            // both flags are true; any other combination of the two flags passes.
            bool result = true;
            if (target._isDefault && target._inactive)
            {
                // This text becomes the broken-rule description that CSLA reports for the property
                // being checked.
                e.Description = "Cannot have a default inactive Service Accounting Code";
                result = false;
            }
            return result;
        }
		#endregion

		#region Factory Methods

        /// <summary>
		/// Create a new <see cref="ServiceAccountingCode"/>
		/// </summary>
		internal static ServiceAccountingCode NewServiceAccountingCode()
		{
			// Only code in this assembly can create instances, so a new code is normally made
			// through a parent that then owns and saves it.
			return new ServiceAccountingCode();

		}

		/// <summary>
		/// Create a new <see cref="ServiceAccountingCode"/> from the database
		/// </summary>
		/// <param name="dr"><see cref="Csla.Data.SafeDataReader"/></param>
		internal static ServiceAccountingCode GetServiceAccountingCode(Csla.Data.SafeDataReader dr)
		{
			return new ServiceAccountingCode(dr);
		}


		/// <summary>
		/// Setup the rules and mark the new object as a child
		/// </summary>
        private ServiceAccountingCode()
		{
			// Running every rule at construction means a fresh object is immediately invalid,
			// since Code and ShortName start empty and are required, until both are filled in.
			ValidationRules.CheckRules();
            // As a child this object is not saved on its own; a parent passes in the connection
            // and calls Insert, Update or DeleteSelf.
            MarkAsChild();
		}

		/// <summary>
		/// Fill the object with data and mark it as a child
		/// </summary>
		/// <param name="dr"><see cref="Csla.Data.SafeDataReader"/></param>
        private ServiceAccountingCode(Csla.Data.SafeDataReader dr)
		{
            MarkAsChild();
            // Fetch runs after MarkAsChild so the loaded object is already a child when its state
            // is switched to old.
            Fetch(dr);
		}

		/// <summary>
		/// Fill the object with data and mark it old
		/// </summary>
		/// <param name="dr"><see cref="Csla.Data.SafeDataReader"/></param>
		private void Fetch(Csla.Data.SafeDataReader dr)
		{
			// FetchObject writes straight to the fields, bypassing the setters, so loaded values
			// are neither trimmed nor marked dirty.
			FetchObject(dr);
			// MarkOld clears the new and dirty flags so that saving a loaded, unchanged object
			// does nothing and a changed one goes to Update rather than Insert.
			MarkOld();
            
            // Rules are checked after loading so that stored data breaking a rule, such as a row
            // that is both default and inactive, shows as invalid right away.
            ValidationRules.CheckRules();
            // FetchChildren currently has an empty body, so the reader is used only for the
            // current row's columns.
            FetchChildren(dr);
		}

		/// <summary>
		/// Fill the local fields with data.
		/// </summary>
		/// <param name="dr"><see cref="Csla.Data.SafeDataReader"/></param>
		private void FetchObject(Csla.Data.SafeDataReader dr)
		{
			// SafeDataReader returns 0, an empty string or false for database NULLs, so a NULL
			// Description comes back as "" and matches what the insert and update methods write
			// for an empty description.
			_databaseId = dr.GetInt32("Database_ID");
			_locationId = dr.GetInt32("Location_ID");
			_code = dr.GetString("Code");
			_shortName = dr.GetString("ShortName");
			_description = dr.GetString("Description");
			_isDefault = dr.GetBoolean("IsDefault");
			_inactive = dr.GetBoolean("Inactive");
			_custCompRetailLaborRevAcctID = dr.GetInt32("CustCompRetailLaborRevAcctID");
			_custCompInternalLaborRevAcctID = dr.GetInt32("CustCompInternalLaborRevAcctID");
			_custCompWarrantyLaborRevAcctID = dr.GetInt32("CustCompWarrantyLaborRevAcctID");
			_custCompFleetLaborRevAcctID = dr.GetInt32("CustCompFleetLaborRevAcctID");
			_custCompGovernmentLaborRevAcctID = dr.GetInt32("CustCompGovernmentLaborRevAcctID");
			_custCompContractLaborRevAcctID = dr.GetInt32("CustCompContractLaborRevAcctID");
			_custCompOther1LaborRevAcctID = dr.GetInt32("CustCompOther1LaborRevAcctID");
			_custCompOther2LaborRevAcctID = dr.GetInt32("CustCompOther2LaborRevAcctID");
			_custCompOther3LaborRevAcctID = dr.GetInt32("CustCompOther3LaborRevAcctID");
			_custCompOther4LaborRevAcctID = dr.GetInt32("CustCompOther4LaborRevAcctID");
			_custCompOther5LaborRevAcctID = dr.GetInt32("CustCompOther5LaborRevAcctID");
			_custCompOther6LaborRevAcctID = dr.GetInt32("CustCompOther6LaborRevAcctID");
			_warrantyCompLaborRevAcctID = dr.GetInt32("WarrantyCompLaborRevAcctID");
			_internalCompLaborRevAcctID = dr.GetInt32("InternalCompLaborRevAcctID");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// Passing the field's own EmptyIsMin keeps the empty-date handling of the SmartDate
			// created at construction.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}


		/// <summary>
		/// Load the child objects from the database
		/// </summary>
		/// <param name="dr"><see cref="Csla.Data.SafeDataReader"/></param>
		private void FetchChildren(Csla.Data.SafeDataReader dr)
		{
		}
		#endregion

		#region Data Access - Insert

		/// <summary>
		/// Insert the ServiceAccountingCode in the database.
		/// </summary>
		/// <param name="cn"><see cref="SqlConnection"/></param>
		internal void Insert(SqlConnection cn)
		{
			// A clean object is skipped entirely, so no INSERT is issued and its DatabaseId stays
			// 0.
			if (!IsDirty) { return; }

			ExecuteInsert(cn);
			// After a successful insert the object is marked old, so the parent's next save sends
			// it to Update instead of inserting it again.
			MarkOld();

			UpdateChildren(cn);
		}

		/// <summary>
		/// Execute a database insert call for this Service Accounting Code object
		/// </summary>
		/// <param name="cn"><see cref="SqlConnection"/></param>
		private void ExecuteInsert(SqlConnection cn)
		{
			// The command runs on the caller's connection, which must already be open; any
			// exception from the procedure propagates and leaves the object new and dirty.
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "AddServiceAccountingCode";

				AddInsertParameters(cm);

                cm.ExecuteNonQuery();

                // The procedure must fill the output parameter; its value is cast to int and
                // becomes the key later used by Update and Delete.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
		}

		/// <summary>
		/// Fill insert parameters with values from the object
		/// </summary>
		/// <param name="cm"><see cref="SqlCommand"/></param>
		private void AddInsertParameters(SqlCommand cm)
		{
            cm.Parameters.AddWithValue("@Location_ID", this._locationId);
            cm.Parameters.AddWithValue("@Code", this._code);
            cm.Parameters.AddWithValue("@ShortName", this._shortName);
            // An empty description is sent as DBNull rather than as an empty string.
            if (this._description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", this._description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@IsDefault", this._isDefault);
            cm.Parameters.AddWithValue("@Inactive", this._inactive);
            cm.Parameters.AddWithValue("@CustCompRetailLaborRevAcctID", this._custCompRetailLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompInternalLaborRevAcctID", this._custCompInternalLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompWarrantyLaborRevAcctID", this._custCompWarrantyLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompFleetLaborRevAcctID", this._custCompFleetLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompGovernmentLaborRevAcctID", this._custCompGovernmentLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompContractLaborRevAcctID", this._custCompContractLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther1LaborRevAcctID", this._custCompOther1LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther2LaborRevAcctID", this._custCompOther2LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther3LaborRevAcctID", this._custCompOther3LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther4LaborRevAcctID", this._custCompOther4LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther5LaborRevAcctID", this._custCompOther5LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther6LaborRevAcctID", this._custCompOther6LaborRevAcctID);
            cm.Parameters.AddWithValue("@WarrantyCompLaborRevAcctID", this._warrantyCompLaborRevAcctID);
            cm.Parameters.AddWithValue("@InternalCompLaborRevAcctID", this._internalCompLaborRevAcctID);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            // DBValue gives DBNull for an empty SmartDate and the date otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            
            //output parameter
            cm.Parameters.AddWithValue("@NewDatabase_ID", this._databaseId);
            // Marking the parameter as output lets ExecuteInsert read back the key the procedure
            // generated after ExecuteNonQuery returns.
            cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
		}
		#endregion

		#region Data Access - Update

		/// <summary>
		/// Update the Service Accounting Code in the database.
		/// </summary>
		/// <param name="cn"><see cref="SqlConnection"/></param>
		internal void Update(SqlConnection cn)
		{
			// Unchanged objects cause no database call and keep their current audit values.
			if (!IsDirty) { return; }

			if (IsDirty)
			{
				// ExecuteUpdate refreshes the audit fields before sending, then MarkOld clears the
				// dirty flag once the procedure has run.
				ExecuteUpdate(cn);
				MarkOld();
			}            
            UpdateChildren(cn);	
		}

        /// <summary>
        /// Execute a database update call for this Service Accounting Code object
        /// </summary>
        /// <param name="cn"><see cref="SqlConnection"/></param>
        private void ExecuteUpdate(SqlConnection cn)
        {
            //Lookup the current user ID
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            // Unlike the initial value, which holds only today's date, this includes the time of
            // day.
            this._lastModifiedDate = new Csla.SmartDate(DateTime.Now);
            
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceAccountingCode";

                // The audit fields are set before the parameters are built so that the new user
                // name and time reach the database.
                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

		/// <summary>
		/// Fill update parameters with values from the object
		/// </summary>
		/// <param name="cm"><see cref="SqlCommand"/></param>
		private void AddUpdateParameters(SqlCommand cm)
		{
            // The row to update is found by the key loaded in FetchObject or returned by the
            // insert.
            cm.Parameters.AddWithValue("@Database_ID", this._databaseId);
            cm.Parameters.AddWithValue("@Location_ID", this._locationId);
            cm.Parameters.AddWithValue("@Code", this._code);
            cm.Parameters.AddWithValue("@ShortName", this._shortName);
            // Same empty-to-NULL rule as the insert parameters, so both procedures store an empty
            // description the same way.
            if (this._description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", this._description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@IsDefault", this._isDefault);
            cm.Parameters.AddWithValue("@Inactive", this._inactive);
            cm.Parameters.AddWithValue("@CustCompRetailLaborRevAcctID", this._custCompRetailLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompInternalLaborRevAcctID", this._custCompInternalLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompWarrantyLaborRevAcctID", this._custCompWarrantyLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompFleetLaborRevAcctID", this._custCompFleetLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompGovernmentLaborRevAcctID", this._custCompGovernmentLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompContractLaborRevAcctID", this._custCompContractLaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther1LaborRevAcctID", this._custCompOther1LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther2LaborRevAcctID", this._custCompOther2LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther3LaborRevAcctID", this._custCompOther3LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther4LaborRevAcctID", this._custCompOther4LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther5LaborRevAcctID", this._custCompOther5LaborRevAcctID);
            cm.Parameters.AddWithValue("@CustCompOther6LaborRevAcctID", this._custCompOther6LaborRevAcctID);
            cm.Parameters.AddWithValue("@WarrantyCompLaborRevAcctID", this._warrantyCompLaborRevAcctID);
            cm.Parameters.AddWithValue("@InternalCompLaborRevAcctID", this._internalCompLaborRevAcctID);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
		}
		#endregion

		#region Data Access - Update Children

		/// <summary>
		/// Update the child objects in the database.
		/// </summary>
		/// <param name="cn"><see cref="SqlConnection"/></param>
		private void UpdateChildren(SqlConnection cn)
		{
		}
		#endregion

		#region Data Access - Delete

		/// <summary>
		/// Self delete the ServiceAccountingCode from the database.
		/// </summary>
		/// <param name="cn"><see cref="SqlConnection"/></param>
		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!IsDirty) { return; }

			// if we're new then don't update the database
			if (IsNew) { return; }

			// Only an old object that the parent's save reaches as dirty gets here; a new one
			// never had a row, so there is nothing to delete.
			ExecuteDelete(cn);
			// Marking the object new afterward means that, if it were saved again, it would be
			// inserted as a fresh row.
			MarkNew();
		}

		/// <summary>
		/// Execute a database delete call for this Service Accounting Code object
		/// </summary>
		/// <param name="cn"><see cref="SqlConnection"/></param>
		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeleteServiceAccountingCode";
				// The delete is keyed only on Database_ID, so the other field values do not affect
				// which row is removed.
				cm.Parameters.AddWithValue("@Database_ID", this._databaseId);
                cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
