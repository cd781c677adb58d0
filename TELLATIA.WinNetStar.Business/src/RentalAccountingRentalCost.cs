using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// RentalAccountingRentalCost (editable child object).<br/>
    /// This is a generated base class of <see cref="RentalAccountingRentalCost"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="RentalAccountingRentalCosts"/> collection.
    /// </remarks>
    [Serializable]
    public class RentalAccountingRentalCost : BusinessBase<RentalAccountingRentalCost>
    {
        #region Static Fields

        /// <summary>
        /// Shared counter for temporary IDs. It is only ever decremented, so unsaved items get -1,
        /// -2, and so on. These never collide with each other or with positive database keys.
        /// </summary>
        private static int _lastRentalCostID = 0;

        #endregion

        #region Fields

        private int _databaseID;
        private int _rentalAccountingTemplateID;
        private string _description = string.Empty;
        private string _variable = string.Empty;
        private decimal _cost;
        private int _rentalCostAcctCodeID;
        /// <summary>
        /// Defaults to the current user's name and today's date, so the required-field rules on
        /// LastModifiedBy and LastModifiedDateString pass for a new object.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// Gets the Database ID value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get { CanReadProperty("DatabaseID", true); return _databaseID; }
        }

        /// <summary>
        /// Gets or sets the Rental Accounting Template ID value.
        /// </summary>
        public int RentalAccountingTemplateID
        {
            get { CanReadProperty("RentalAccountingTemplateID", true); return _rentalAccountingTemplateID; }
            set
            {
                CanWriteProperty("RentalAccountingTemplateID", true);
                if (!_rentalAccountingTemplateID.Equals(value))
                {
                    _rentalAccountingTemplateID = value;
                    PropertyHasChanged("RentalAccountingTemplateID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Description value.
        /// </summary>
        public string Description
        {
            get { CanReadProperty("Description", true); return _description; }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Variable value.
        /// </summary>
        public string Variable
        {
            get { CanReadProperty("Variable", true); return _variable; }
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

        /// <summary>
        /// Gets or sets the Cost value.
        /// </summary>
        public decimal Cost
        {
            get { CanReadProperty("Cost", true); return _cost; }
            set
            {
                CanWriteProperty("Cost", true);
                if (!_cost.Equals(value))
                {
                    _cost = value;
                    PropertyHasChanged("Cost");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Rental Cost Acct Code ID value.
        /// </summary>
        public int RentalCostAcctCodeID
        {
            get { CanReadProperty("RentalCostAcctCodeID", true); return _rentalCostAcctCodeID; }
            set
            {
                CanWriteProperty("RentalCostAcctCodeID", true);
                if (!_rentalCostAcctCodeID.Equals(value))
                {
                    _rentalCostAcctCodeID = value;
                    PropertyHasChanged("RentalCostAcctCodeID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Last Modified By value.
        /// </summary>
        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets the Last Modified Date value.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets or sets the Last Modified Date value.
        /// </summary>
        public string LastModifiedDateString
        {
            get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                // This compares the SmartDate to a string rather than to its text. Setting Text
                // parses the value, and an empty string gives an empty date.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets the ID value for this object.
        /// </summary>
        /// <returns>The Database ID value.</returns>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds custom rules for this property using the declared rules.
        /// </summary>
        /// <remarks>
        /// This method is automatically called by the framework when initializing the object.
        /// It formats rules based on the properties defined in the object.
        /// </remarks>
        private void AddCustomRules()
        {
            ValidationRules.AddRule(AcctCode, new Csla.Validation.RuleArgs("RentalCostAcctCodeID"));
        }

        /// <summary>
        /// AcctCode
        /// </summary>
        /// <param name="target">The object to which the rule is applied.</param>
        /// <param name="e">The RuleArgs to use.</param>
        private static bool AcctCode(object target, Csla.Validation.RuleArgs e)
        {
            var obj = (RentalAccountingRentalCost)target;
            // Zero means no account code has been chosen; a new object starts at zero.
            if (obj.RentalCostAcctCodeID == 0)
            {
                e.Description = "Select an Account Code";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds common rules for this property using the declared rules and the common rules.
        /// </summary>
        /// <remarks>
        /// This method is automatically called by the framework when initializing the object.
        /// It formats rules based on the properties defined in the object.
        /// </remarks>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringRequired,
                "Description");
            ValidationRules.AddRule<Object, Csla.Validation.CommonRules.MaxLengthRuleArgs>(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringRequired,
                "Variable");
            ValidationRules.AddRule<Object, Csla.Validation.CommonRules.MaxLengthRuleArgs>(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Variable", 255));
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringRequired,
                "LastModifiedBy");
            ValidationRules.AddRule<Object, Csla.Validation.CommonRules.MaxLengthRuleArgs>(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringRequired,
                "LastModifiedDateString");
        }

        /// <summary>
        /// Allows the set up of custom object authorization rules.
        /// </summary>
        /// <remarks>
        /// This method is automatically called by the framework when initializing the object.
        /// It formats rules based on the properties defined in the object.
        /// </remarks>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        /// <summary>
        /// Re-runs only the AcctCode rule, for callers that change RentalCostAcctCodeID outside the
        /// normal property setters.
        /// </summary>
        public void ManualDoValidation()
        {
            ValidationRules.CheckRules("RentalCostAcctCodeID");
        }

        /// <summary>
        /// Allows the set up of custom object authorization rules.
        /// </summary>
        /// <remarks>
        /// This method is automatically called by the framework when initializing the object.
        /// It formats rules based on the properties defined in the object.
        /// </remarks>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="RentalAccountingRentalCost"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="RentalAccountingRentalCost"/> object.</returns>
        internal static RentalAccountingRentalCost NewRentalAccountingRentalCost()
        {

            return new RentalAccountingRentalCost();
        }
        /// <summary>
        /// Factory method. Loads a <see cref="RentalAccountingRentalCost"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="RentalAccountingRentalCost"/> object.</returns>
        internal static RentalAccountingRentalCost GetRentalAccountingRentalCost(SafeDataReader dr)
        {
            return new RentalAccountingRentalCost(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalAccountingRentalCost"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private RentalAccountingRentalCost()
        { /* Use factory methods and do not use direct creation. */
            // Runs the rules on the empty object so a new line starts out invalid. Description,
            // Variable and the account code are all still blank or zero.
            ValidationRules.CheckRules();
            MarkAsChild();
            // Interlocked keeps the temporary ID unique when objects are created on several
            // threads. GetIdValue returns this value, so items stay distinguishable before they
            // are saved.
            _databaseID = System.Threading.Interlocked.Decrement(ref _lastRentalCostID);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalAccountingRentalCost"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to used.</param>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private RentalAccountingRentalCost(SafeDataReader dr)
        { /* Use factory methods and do not use direct creation. */
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="RentalAccountingRentalCost"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {

            // Value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so a freshly loaded row is not saved again
            // unless it is edited.
            MarkOld();
            // Now the object loaded, let's check our rules
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="RentalAccountingRentalCost"/> object properties from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _rentalAccountingTemplateID = dr.GetInt32("RentalAccountingTemplateID");
            _description = dr.GetString("Description");
            _variable = dr.GetString("Variable");
            _cost = dr.GetDecimal("Cost");
            _rentalCostAcctCodeID = dr.GetInt32("RentalCostAcctCodeID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // An empty date column gives a SmartDate with the same empty-is-min setting as the
            // field's default.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        /// <summary>
        /// Loads all <see cref="RentalAccountingRentalCost"/> collections within the business object.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="RentalAccountingRentalCost"/> object in the database.
        /// </summary>
        internal void Insert(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            // A new item that was never edited is skipped and never written to the database.
            if (!IsDirty) return;
            
            // The audit fields are overwritten with the saving user and the current time, whatever
            // the properties were set to.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            ExecuteInsert(tr, parent);
            MarkOld();
            // Update the Dependant children.
            UpdateChildren(tr);
        }

        /// <summary>
        /// Executes the insert.
        /// </summary>
        /// <param name="tr">The <see cref="SqlTransaction"/> to use.</param>
        /// <param name="parent">The parent <see cref="RentalAccountingTemplate"/> object.</param>
        private void ExecuteInsert(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalAccountingRentalCost";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The stored procedure returns the real key through the output parameter,
                // replacing the negative temporary ID.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The <see cref="SqlCommand"/> which parameters to add to.</param>
        /// <param name="parent">The parent <see cref="RentalAccountingTemplate"/>.</param>
        private void AddInsertParameters(SqlCommand cm, RentalAccountingTemplate parent)
        {
            // The template ID is taken from the parent at insert time, so a new line follows its
            // template even if the template was just inserted in the same transaction.
            _rentalAccountingTemplateID = parent.DatabaseID;
            cm.Parameters.AddWithValue("@RentalAccountingTemplateID", _rentalAccountingTemplateID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Variable", _variable);
            cm.Parameters.AddWithValue("@Cost", _cost);
            cm.Parameters.AddWithValue("@RentalCostAcctCodeID", _rentalCostAcctCodeID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The temporary ID is sent only to size the parameter; because it is an output
            // parameter, its value comes back from the procedure.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="RentalAccountingRentalCost"/> object.
        /// </summary>
        internal void Update(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            if (!IsDirty) return;
            
            // base.IsDirty covers only this object's own fields. IsDirty may also cover children,
            // which then still get saved through UpdateChildren.
            if (base.IsDirty)
            {
                _lastModifiedBy = ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);

                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            // Update the Dependant children.
            UpdateChildren(tr);
        }

        /// <summary>
        /// Executes the update.
        /// </summary>
        /// <param name="tr">The <see cref="SqlTransaction"/> to use.</param>
        /// <param name="parent">The parent <see cref="RentalAccountingTemplate"/>.</param>
        private void ExecuteUpdate(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalAccountingRentalCost";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The <see cref="SqlCommand"/> which parameters to add to.</param>
        /// <param name="parent">The parent <see cref="RentalAccountingTemplate"/>.</param>
        private void AddUpdateParameters(SqlCommand cm, RentalAccountingTemplate parent)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@RentalAccountingTemplateID", _rentalAccountingTemplateID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Variable", _variable);
            cm.Parameters.AddWithValue("@Cost", _cost);
            cm.Parameters.AddWithValue("@RentalCostAcctCodeID", _rentalCostAcctCodeID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// Updates all changes made in <see cref="RentalAccountingRentalCost"/> collections.
        /// </summary>
        /// <param name="tr">The <see cref="SqlTransaction"/> to use.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
        }
        
        /// <summary>
        /// Self deletes the <see cref="RentalAccountingRentalCost"/> object from database.
        /// </summary>
        /// <param name="tr">The <see cref="SqlTransaction"/> to use.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // An item that was deleted without ever being changed is not sent to the database.
            if (!IsDirty)
                return;
            
            // Items that were never inserted have no row to delete.
            if (this.IsNew)
                return;

            ExecuteDelete(tr);
            // Marked new after deletion, so saving it again would insert rather than update.
            MarkNew();
        }

        /// <summary>
        /// Executes the self delete.
        /// </summary>
        /// <param name="tr">The <see cref="SqlTransaction"/> to use.</param>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalAccountingRentalCost";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
