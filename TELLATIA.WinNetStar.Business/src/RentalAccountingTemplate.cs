/*
 * Holds one rental accounting template together with its revenue-credit and rental-cost child
 * lists, and loads, inserts, updates and deletes them through stored procedures via the CSLA data
 * portal. A fetch reads one data reader in three result sets: the template row, then the revenue
 * credits, then the costs. Insert and update first write the template row and then call each child
 * list's Update inside the same SQL transaction, so an exception at any step rolls back all of it.
 * Validity and dirtiness are reported for the whole object graph. The OneHundredPercent rule
 * requires the revenue-credit percentages of each type to total either zero or one.
 */
using System;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Csla;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Data;
using Csla.Serialization;
using System.ComponentModel;
using Csla.Serialization.Mobile;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// RentalAccountingTemplate<br />
    /// This is a generated <see cref="RentalAccountingTemplate"/> business object.
    /// </summary>
    /// <remarks>
    /// This class contains one or more child collections.<br />
    /// The items of the <see cref="RentalAccountingRevenueCredits">Rental Accounting Revenue Credits</see> collection do not have a parent reference set to their containing object.
    /// </remarks>
    [Serializable()]
    public class RentalAccountingTemplate : BusinessBase<RentalAccountingTemplate>
    {
        #region Business Methods

        private int _databaseID;
        private int _categoryID;
        private string _code = string.Empty;
        private string _description = string.Empty;
        private bool _inactive;
        /// <summary>
        /// Taken from the current CSLA user when the object is constructed. FetchObject overwrites
        /// it with the stored value, and each insert or update replaces it with the current user
        /// before writing.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Starts as today's date at construction. It is replaced with DateTime.Now just before
        /// each insert or update, so the saved value carries the time of the write.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// A new template starts with empty child lists. FetchChildren replaces both of them with
        /// the lists read from the database.
        /// </summary>
        private RentalAccountingRevenueCredits _revenueCredits = RentalAccountingRevenueCredits.NewRentalAccountingRevenueCredits();
        private RentalAccountingRentalCosts _costs = RentalAccountingRentalCosts.NewRentalAccountingRentalCosts();

        /// <summary>
        /// Marks DatabaseID as primary key and identity for data-binding tools. It has no setter
        /// because the value only comes from the database.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                // With the second argument true, CanReadProperty throws rather than returning
                // false when access is denied. AddAuthorizationRules adds no rules, and the same
                // pattern guards every property below.
                CanReadProperty("DatabaseID", true);
                return this._databaseID;
            }
        }
        public int CategoryID
        {
            get
            {
                CanReadProperty("CategoryID", true);
                return this._categoryID;
            }
            set
            {
                CanWriteProperty("CategoryID", true);
                // PropertyHasChanged is called only when the value really differs. That call marks
                // the object dirty and reruns the rules attached to this property, so assigning
                // the same value triggers neither.
                if (!this._categoryID.Equals(value))
                {
                    this._categoryID = value;
                    PropertyHasChanged("CategoryID");
                }
            }
        }
        public string Code
        {
            get
            {
                CanReadProperty("Code", true);
                return this._code;
            }
            set
            {
                CanWriteProperty("Code", true);
                // A null value is stored as an empty string. This keeps Equals from being called
                // on null and lets StringRequired treat a null Code as missing.
                if (value == null) value = string.Empty;
                if (!this._code.Equals(value))
                {
                    this._code = value;
                    PropertyHasChanged("Code");
                }
            }
        }
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return this._description;
            }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                if (!this._description.Equals(value))
                {
                    this._description = value;
                    PropertyHasChanged("Description");
                }
            }
        }
        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return this._inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!this._inactive.Equals(value))
                {
                    this._inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return this._lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!this._lastModifiedBy.Equals(value))
                {
                    this._lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Returns the DateTime inside the SmartDate, while LastModifiedDateString exposes
                // the same value as text.
                return this._lastModifiedDate.Date;
            }
        }
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return this._lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!this._lastModifiedDate.Equals(value))
                {
                    this._lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        
        private int _companyID;
        public int CompanyID
        {
            get
            {
                CanReadProperty("CompanyID", true);
                return this._companyID;
            }
            set
            {
                CanWriteProperty("CompanyID", true);
                if (!this._companyID.Equals(value))
                {
                    this._companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }


        public void UpdateWholegoods()
        {
            // Runs RentalAccountingTemplateUpdateCommand through DataPortal.Execute, passing only
            // this template's database key. No field of this object is changed by the call.
            var rentalAccountingTemplateUpdateCommand = Csla.DataPortal.Execute<RentalAccountingTemplateUpdateCommand>(new RentalAccountingTemplateUpdateCommand(this._databaseID));

        }
        public RentalAccountingRevenueCredits RevenueCredits
        {
            get
            {
                // Returns the live child list. Adding to it or editing its items shows up in this
                // template's IsDirty and IsValid, because those overrides query the list.
                CanReadProperty("RevenueCredits", true);
                return this._revenueCredits;
            }
        }

        public RentalAccountingRentalCosts Costs
        {
            get
            {
                CanReadProperty("Costs", true);
                return this._costs;
            }
        }

        public string CodeDescription
        {
            get
            {
                // Whitespace-only descriptions count as empty. For example, Code "A1" with
                // Description "Tools" gives "A1 - Tools", while Description "  " gives just "A1".
                if (Description.Trim() != string.Empty)
                {
                    return Code + " - " + Description;
                }
                else
                {
                    return Code;
                }
            }
        }
        
     	/// <summary>
		/// Gets a value indicating whether this  object is valid.
		/// </summary>
        public override bool IsValid
        {
            // The template is valid only when its own rules pass and both child lists are valid,
            // so one broken credit or cost makes the whole template invalid for saving.
            get { return base.IsValid && this._revenueCredits.IsValid && this._costs.IsValid ; }
        }

        public override bool IsDirty
        {
            // Dirty if the template's own fields or either child list changed. DataPortal_Update
            // relies on this, so a change to a child alone still causes the template row to be
            // rewritten.
            get { return base.IsDirty || this._revenueCredits.IsDirty || this._costs.IsDirty; }
        }
 
        public string BrokenRules
        {
            get
            {
                // Builds one text block with one broken-rule description per line: the template's
                // own rules first, then each revenue credit's, then each cost's. It returns an
                // empty string when nothing is broken.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (BrokenRule rule in this.BrokenRulesCollection)
                {
                    sb.Append(rule.Description + Environment.NewLine);
                }
                foreach (RentalAccountingRevenueCredit subTemplate in this.RevenueCredits)
                {
                    foreach (BrokenRule rule in subTemplate.BrokenRulesCollection)
                    {
                        sb.Append(rule.Description + Environment.NewLine);
                    }
                }
                foreach (RentalAccountingRentalCost subTemplate in this.Costs)
                {
                    foreach (BrokenRule rule in subTemplate.BrokenRulesCollection)
                    {
                        sb.Append(rule.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns the value of the identity field.
        /// </summary>
        /// <returns>int value of the identity field.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this key value to identify the object, for example in equality checks
            // between business objects.
            return this._databaseID;
        }

        #endregion //Business Methods

        #region Validation Rules

        private void AddCustomRules()
        {
            // The rule is registered under the name "OneHundredPercent", which is not a real
            // property. This lets ManualDoValidation run it alone by that name.
            ValidationRules.AddRule(OneHundredPercent, new RuleArgs("OneHundredPercent"));
        }

        /// <summary>
        /// Percentages are fractions of one, not whole numbers. Worked example: Rental credits of
        /// 0.6 and 0.4 sum to 1 and pass; a single Rental credit of 0.6 fails; with no credits at
        /// all, every sum is zero and the rule passes.
        /// </summary>
        private static bool OneHundredPercent(object target, RuleArgs e)
        {
            var rentalAccountingTemplate = (RentalAccountingTemplate)target;
            const decimal totalPercentage = Decimal.One;
            
            bool falsePercentage = false;
            decimal categoryControlled = 0;
            decimal specialPurpose = 0;
            decimal lineofBusiness = 0;
            decimal fleetType = 0;

            foreach (RentalAccountingRevenueCredit revenueCredit in rentalAccountingTemplate.RevenueCredits)
            {
                // Returns at the first credit that has no GL account. This happens before that
                // credit's percentage is checked.
                if (revenueCredit.GLAccountID <= 0)
                {
                    e.Description = "A GL Account has to be selected";
                    return false;   
                }

                // A zero percentage ends the scan at once. Credits after it are neither checked
                // for a GL account nor summed, and the zero-percentage message is reported below.
                if (revenueCredit.Percentage == Decimal.Zero)
                {
                    falsePercentage = true;
                    break;
                }
				
                // A credit whose TypeEnum is none of these four cases is not added to any sum, so
                // it cannot break the total.
                switch (revenueCredit.TypeEnum)
                {
                    case AccountingTemplateTypes.Rental:
                        categoryControlled = categoryControlled + revenueCredit.Percentage;
                        break;
                    case AccountingTemplateTypes.SpecialPurpose:
                        specialPurpose += revenueCredit.Percentage;
                        break;
                    case AccountingTemplateTypes.LineOfBusiness:
                        lineofBusiness += revenueCredit.Percentage;
                        break;
                    case AccountingTemplateTypes.Fleet:
                        fleetType += revenueCredit.Percentage;
                        break;
                }

            }

            if (falsePercentage)
            {
                e.Description = "Percentage must be greather than 0%";
                return false;      
            }

            // Each type is judged on its own total. For example, Rental summing to 1 with Fleet
            // summing to 0.5 fails, because every type must be unused (0) or complete (1).
            if (categoryControlled == Decimal.Zero || categoryControlled == totalPercentage)
                if (specialPurpose == Decimal.Zero || specialPurpose == totalPercentage)
                    if (lineofBusiness == Decimal.Zero || lineofBusiness == totalPercentage)
                        if (fleetType == Decimal.Zero || fleetType == totalPercentage)
                            return true;


            e.Description = "The sum of all Rental Revenue Credit charges must equal 100%";
            return false;
        }

        private void AddCommonRules()
        {
            // Code must be non-empty and at most 255 characters. Description is optional but
            // limited to 255, and LastModifiedBy is required with a limit of 50.
            ValidationRules.AddRule(CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Registers the property-level rules first and then the custom percentage rule. CSLA calls
        /// this once to set up the rules before any rule is checked.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion //Validation Rules

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }
        
        /// <summary>
        /// All four permission checks return true, so the SecurityException branches in the factory
        /// methods and in Save are never taken as written.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }
        public static bool CanAddObject()
        {
            return true;
        }
        public static bool CanEditObject()
        {
            return true;
        }
        public static bool CanDeleteObject()
        {
            return true;
        }
        #endregion //Authorization Rules

        #region Factory Methods

        private RentalAccountingTemplate() { /* require use of factory methods */ }

        /// <summary>
        /// DataPortal.Create ends in DataPortal_Create below, which runs locally and checks every
        /// rule on the new, empty template.
        /// </summary>
        public static RentalAccountingTemplate NewRentalAccountingTemplate()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a RentalAccountingTemplate");

            return DataPortal.Create<RentalAccountingTemplate>();
        }

        public static RentalAccountingTemplate GetRentalAccountingTemplate(int databaseID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a RentalAccountingTemplate");

            return DataPortal.Fetch<RentalAccountingTemplate>(new Criteria(databaseID));
        }
        
        public static void DeleteRentalAccountingTemplate(int databaseID)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a RentalAccountingTemplate");

            DataPortal.Delete(new Criteria(databaseID));
        }

        /// <summary>
        /// Checks delete, add and edit permission in turn before handing off to base.Save. The base
        /// call consults IsValid and IsDirty, and through them the child lists.
        /// </summary>
        public override RentalAccountingTemplate Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a RentalAccountingTemplate");

            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a RentalAccountingTemplate");

            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a RentalAccountingTemplate");

            return base.Save();
        }

        /// <summary>
        /// Commits the current edit level of the template and then of every cost and revenue
        /// credit. Each child needs its own ApplyEdit call here.
        /// </summary>
        public void ApplyAllEdits()
        {
            this.ApplyEdit();
            foreach (RentalAccountingRentalCost child in this.Costs)
            {
                child.ApplyEdit();
            }
            foreach (RentalAccountingRevenueCredit child in this.RevenueCredits)
            {
                child.ApplyEdit();
            }
        }

        /// <summary>
        /// Runs only the percentage rule. Callers must invoke this after changing credits, because
        /// the rule is tied to no property and is not triggered by property setters.
        /// </summary>
        public void ManualDoValidation()
        {
            //Auto Validation is not set to true and is selectively applied to business objects.
            this.ValidationRules.CheckRules("OneHundredPercent");
        }

        #endregion //Factory Methods

        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the client, so no server call or database access is needed
        /// for a new template.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            // Checking all rules at creation puts required-field errors, such as the empty Code,
            // into BrokenRulesCollection right away.
            this.ValidationRules.CheckRules();
        }

        #region Netstar Fetch

        // called to retrieve Netstar object
        private void DataPortal_Fetch(Criteria criteria)
        {
            // The read runs inside a transaction committed after the reader is consumed. Any
            // exception rolls it back and is rethrown to the data portal.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetRentalAccountingTemplate";
                cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);

                // The stored procedure returns three result sets in one reader, so the object must
                // be read first and the children after it.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // When this runs, the child lists are still the empty ones from the field
                    // initializers. OneHundredPercent therefore sees no credits and passes during
                    // the fetch.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Reads the first row of the first result set. Column names such as Last_Modified_By
            // differ from the property names and must match the stored procedure's output.
            dr.Read();
            this._databaseID = dr.GetInt32("DatabaseID");
            this._categoryID = dr.GetInt32("CategoryID");
            this._code = dr.GetString("Code");
            this._description = dr.GetString("Description");
            this._inactive = dr.GetBoolean("Inactive");
            this._lastModifiedBy = dr.GetString("Last_Modified_By");
            // The SafeDataReader helper turns a database null into an empty SmartDate, using the
            // emptiness setting of the current field.
            this._lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", this._lastModifiedDate.EmptyIsMin);
            this._companyID = dr.GetInt32("CompanyID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Each NextResult moves on to the next result set: the second set holds revenue
            // credits and the third holds rental costs. Both list factories read until their own
            // set is exhausted.
            dr.NextResult();
            this._revenueCredits = RentalAccountingRevenueCredits.GetRentalAccountingRevenueCredits(dr);
            dr.NextResult();
            this._costs = RentalAccountingRentalCosts.
                GetRentalAccountingRentalCosts(dr);
        }

        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // The template row is inserted before the children, so _databaseID already
                    // holds the new key when UpdateChildren passes this object to each child's
                    // Insert or Update.
                    this.ExecuteInsert(tr);
                    this.UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalAccountingTemplate";
                this.AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Reads the key produced by the stored procedure. This works only because
                // AddInsertParameters declared @NewDatabaseID as an output parameter.
                this._databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            // Stamps the current user and time into the fields before they are sent, so the
            // in-memory object matches the row written.
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            this._lastModifiedDate = new SmartDate(System.DateTime.Now);
            // A CategoryID of zero is sent as database null, and an empty Description is sent as
            // null as well.
            if (this._categoryID != 0) cm.Parameters.AddWithValue("@CategoryID", this._categoryID);
            else cm.Parameters.AddWithValue("@CategoryID", DBNull.Value);
            cm.Parameters.AddWithValue("@Code", this._code);
            if (this._description.Length > 0) cm.Parameters.AddWithValue("@Description", this._description);
            else cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", this._inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CompanyID", this._companyID);
            // The current value only sets the parameter's type. The Direction line makes the
            // stored procedure fill it in.
            cm.Parameters.AddWithValue("@NewDatabaseID", this._databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // IsDirty includes the children, so the template row and its last-modified
                    // stamp are rewritten whenever any credit or cost changed. UpdateChildren runs
                    // in every case.
                    if (this.IsDirty)
                    {
                        this.ExecuteUpdate(tr);
                    }
                    this.UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalAccountingTemplate";
                this.AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Refreshes the last-modified user and time on every update, just as the insert path
            // does.
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            this._lastModifiedDate = new SmartDate(System.DateTime.Now);
            cm.Parameters.AddWithValue("@DatabaseID", this._databaseID);
            if (this._categoryID != 0) cm.Parameters.AddWithValue("@CategoryID", this._categoryID);
            else cm.Parameters.AddWithValue("@CategoryID", DBNull.Value);
            cm.Parameters.AddWithValue("@Code", this._code);
            if (this._description.Length > 0) cm.Parameters.AddWithValue("@Description", this._description);
            else cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", this._inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CompanyID", this._companyID);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
            // Revenue credits are written before costs, both within the caller's transaction. Each
            // list deletes removed items first, then inserts new items or updates existing ones.
            this._revenueCredits.Update(tr, this);
            this._costs.Update(tr, this);
        }

        protected override void DataPortal_DeleteSelf()
        {
            // Deleting a loaded object reuses the criteria-based delete with its own key, so both
            // delete paths run the same stored procedure in a transaction.
            this.DataPortal_Delete(new Criteria(this._databaseID));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.ExecuteDelete(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalAccountingTemplate";
                cm.Parameters.AddWithValue("@DatabaseID", criteria.DatabaseID);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Carries the key through the data portal to DataPortal_Fetch and DataPortal_Delete. It is
        /// Serializable so it can be sent to a remote data portal.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int DatabaseID;

            public Criteria(int databaseID)
            {
                this.DatabaseID = databaseID;
            }
        }

        #endregion //Netstar Fetch

        #endregion //Data Access
    }
}
