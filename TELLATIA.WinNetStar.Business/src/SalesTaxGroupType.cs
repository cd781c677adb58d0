/*
 * Represents one editable sales tax group as a child row of a parent list, holding its name,
 * description, rate, party, flags and last-change audit values. A fetched object is filled from a
 * SafeDataReader by FetchObject, marked old and validated. A new one starts with the current user
 * and time and is validated at once. The parent saves it by calling Insert, Update or DeleteSelf
 * with an open SqlConnection; each runs one stored procedure and then resets the new/dirty state.
 * Rules require a name and description of at most 50 characters, and the name must be unique,
 * ignoring case, within the parent SalesTaxGroupTypes list.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SalesTaxGroupType (editable child object).<br/>
    /// This is a generated <see cref="SalesTaxGroupType"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="SalesTaxGroupTypes"/> collection.
    /// </remarks>
    [Serializable()]
    public class SalesTaxGroupType : BusinessBase<SalesTaxGroupType>
    {
        /// <summary>
        /// Database key; zero for a new object until ExecuteInsert reads the generated value back
        /// from the procedure's output parameter.
        /// </summary>
        private int _id;
        /// <summary>
        /// Exposed through SalesTaxTypeId; FetchObject, AddInsertParameters and AddUpdateParameters
        /// do not touch it, so those paths neither load nor save it.
        /// </summary>
        private int _salesTaxTypeId;
        private int _partyId;
        private bool _inactive;
        private bool _isDefault;
        /// <summary>
        /// Loaded from the Rate column; the insert and update parameter sets do not include it, so
        /// a changed Rate stays in memory only.
        /// </summary>
        private decimal _rate;
        private string _name = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// New objects default to user-maintainable; fetched ones take the User_Maintainable
        /// column.
        /// </summary>
        private bool _userMaintainable = true;
        /// <summary>
        /// Defaults to the name of the current CSLA principal's identity. ExecuteUpdate overwrites
        /// it from the same source before each update, while ExecuteInsert sends whatever value the
        /// field holds.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Set to the local time when the object is constructed; FetchObject replaces it with the
        /// stored date and ExecuteUpdate with the current time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);

        /// <summary>
        /// Marks Id as primary key and identity for data-binding designers; Id has no setter, so
        /// only FetchObject and ExecuteInsert change it.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // With the second argument true, CanReadProperty throws instead of returning false
                // when the current user may not read the property; every accessor here uses that
                // form.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public int SalesTaxTypeId
        {
            get
            {
                CanReadProperty("SalesTaxTypeId", true);
                return _salesTaxTypeId;
            }
            set
            {
                CanWriteProperty("SalesTaxTypeId", true);
                // Comparing first means assigning the current value leaves the object clean;
                // PropertyHasChanged marks it dirty, reruns the rules for that property and raises
                // change notification.
                if (!_salesTaxTypeId.Equals(value))
                {
                    _salesTaxTypeId = value;
                    PropertyHasChanged("SalesTaxTypeId");
                }
            }
        }

        public decimal Rate
        {
            get
            {
                CanReadProperty("Rate", true);
                return _rate;
            }
            set
            {
                CanWriteProperty("Rate", true);
                if (!_rate.Equals(value))
                {
                    _rate = value;
                    PropertyHasChanged("Rate");
                }
            }
        }

        public string Name
        {
            get
            {
                CanReadProperty("Name", true);
                return _name;
            }
            set
            {
                CanWriteProperty("Name", true);
                // Null becomes empty and the value is trimmed before comparing, so setting "  VAT
                // " when the name is already "VAT" changes nothing and does not mark the object
                // dirty.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_name.Equals(value))
                {
                    _name = value;
                    PropertyHasChanged("Name");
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

        public int PartyId
        {
            get
            {
                CanReadProperty("PartyId", true);
                return _partyId;
            }
            set
            {
                CanWriteProperty("PartyId", true);
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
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

        public bool IsDefault
        {
            get
            {
                CanReadProperty("IsDefault", true);
                return _isDefault;
            }
            set
            {
                CanWriteProperty("IsDefault", true);
                if (!_isDefault.Equals(value))
                {
                    _isDefault = value;
                    PropertyHasChanged("IsDefault");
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
                // Null becomes empty, but unlike Name and Description the value is not trimmed.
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
                // A null Last_Modified_Date column loads as an empty SmartDate, which this getter
                // reports as DateTime.MinValue because the field keeps EmptyIsMin from its initial
                // value.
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
                // Writes go through SmartDate.Text, so SmartDate parses the string; an empty
                // string leaves an empty date, which then fails the StringRequired rule on
                // LastModifiedDateString.
                if (!_lastModifiedDate.Equals(value))
                {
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
            // Returns the database key, so every new object reports 0 here until it is inserted.
            return _id;
        }

        private void AddCommonRules()
        {
            // StringRequired fails on an empty string; since the setters turn null into empty, a
            // cleared Name fails here.
            ValidationRules.AddRule(CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // Only presence is checked for the date string; its format is left to SmartDate
            // parsing in the setter.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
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
            // Common rules are registered before the custom ones; the CSLA base class calls this
            // method, not this class.
            AddCustomRules();
        }

        #endregion

        #region Other methods

        private void AddCustomRules()
        {
            // Priority 0 groups the required-name check with the common rules; priority 1 makes
            // the duplicate check run after them, as CSLA runs lower priority numbers first.
            ValidationRules.AddRule<SalesTaxGroupType>(ValidateSalesGroupName, "Name", 0);
            ValidationRules.AddRule<SalesTaxGroupType>(NoDuplicates, "Name", 1);
        }

        private static bool ValidateSalesGroupName<T>(T target, RuleArgs e) where T : SalesTaxGroupType
        {
            // Overlaps the StringRequired rule on Name with its own message, so an empty name can
            // show two broken rules.
            if (string.IsNullOrEmpty(target.Name))
            {
                e.Description = "Sales Tax Group Name required";
                return false;
            }
            return true;
        }

        private static bool NoDuplicates<T>(T target, RuleArgs e) where T : SalesTaxGroupType
        {
            // Parent is the owning list only while the item sits in a SalesTaxGroupTypes
            // collection; otherwise the cast yields null and the rule passes.
            SalesTaxGroupTypes taxGroups = target.Parent as SalesTaxGroupTypes;
            if ((taxGroups != null))
            {
                foreach (SalesTaxGroupType tg in taxGroups)
                {
                    // Names are compared after ToUpper, so "Vat" and "VAT" collide; the
                    // ReferenceEquals test below keeps the item from matching itself.
                    if (tg.Name.ToUpper() == target._name.ToUpper())
                    {
                        if (!ReferenceEquals(tg, target))
                        {
                            e.Description = "Sales Tax Group Name must be unique";
                            return false;
                        }
                    }
                }
            }
            // No other item with the same name, an empty list or no parent list all pass the rule.
            return true;
        }
        #endregion



        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="SalesTaxGroupType"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="SalesTaxGroupType"/> object.</returns>	
        internal static SalesTaxGroupType NewSalesTaxGroupType()
        {
            // The new child is already validated; its Id stays 0 and it is new and dirty until
            // Insert runs.
            return new SalesTaxGroupType();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SalesTaxGroupType"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="SalesTaxGroupType"/> object.</returns>
        internal static SalesTaxGroupType GetSalesTaxGroupType(SafeDataReader dr)
        {
            // Reads the reader's current row only; the caller positions the reader.
            return new SalesTaxGroupType(dr);
        }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesTaxGroupType"/> class
        /// </summary>
        private SalesTaxGroupType()
        {
            // require use of factory method
            ValidationRules.CheckRules();
            // Rules are checked before the object is marked as a child, so a new object with empty
            // Name and Description is invalid from the start.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SalesTaxGroupType"/> class
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private SalesTaxGroupType(SafeDataReader dr)
        {
            // Marked as a child so it is saved through its parent list rather than on its own.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region DataPortal Methods

        /// <summary>
        /// Loads a <see cref="SalesTaxGroupType"/> object from the given SafeDataReader.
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

        /// <summary>
        /// Reads each column by name from the current row; SafeDataReader turns null columns into
        /// 0, false or an empty string, and a column missing from the result set makes it throw.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("Sales_Tax_Group_ID");
            _name = dr.GetString("Name");
            _description = dr.GetString("Description");
            _partyId = dr.GetInt32("Party_ID");
            _userMaintainable = dr.GetBoolean("User_Maintainable");
            _inactive = dr.GetBoolean("Inactive");
            _isDefault = dr.GetBoolean("IsDefault");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the field's EmptyIsMin keeps the same empty-date handling as a newly
            // constructed object.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _rate = dr.GetDecimal("Rate");
        }

        /// <summary>
        /// Has no body; the object has no child collections to load.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region DataPortal Insert Methods

        /// <summary>
        /// Inserts a new <see cref="SalesTaxGroupType"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // Self Insert
            ExecuteInsert(cn);

            // MarkOld clears the new and dirty flags, so a second save goes through Update instead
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
            // The command runs on the connection the caller opened and passed in.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddSalesTaxGroupType";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The output parameter carries the generated key; the int cast throws if the
                // procedure leaves it null.
                _id = (int)cm.Parameters["@NewSales_Tax_Group_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Name", _name);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // _id only seeds the parameter with a type and an initial value; the direction is
            // switched to Output below.
            cm.Parameters.AddWithValue("@NewSales_Tax_Group_ID", _id);
            cm.Parameters["@NewSales_Tax_Group_ID"].Direction = System.Data.ParameterDirection.Output;
        }
        #endregion

        #region DataPortal Update Methods

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SalesTaxGroupType"/> object.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            // Skips clean objects, so an unchanged row issues no command.
            if (!IsDirty) return;
            if (IsDirty)
            {
                // Self Update
                ExecuteUpdate(cn);
                // Clears the dirty flag only after ExecuteNonQuery succeeds; if it throws, the
                // object stays dirty.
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
            //UpdateSalesTaxGroupType
            _lastModifiedDate = new SmartDate(System.DateTime.Now);
            // The audit values are refreshed in memory before the command is built, so they stay
            // changed even if the update throws.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateSalesTaxGroupType";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // The key selects the row to update; it must be the value loaded by FetchObject or
            // returned by ExecuteInsert.
            cm.Parameters.AddWithValue("@Sales_Tax_Group_ID", _id);
            cm.Parameters.AddWithValue("@Name", _name);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }
        #endregion

        #region Child Update Methods

        /// <summary>
        /// Has no body; the object has no children to save.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }
        #endregion



        /// <summary>
        /// Insert and Update method.
        /// </summary>
        private void AddInsertUpdateParameters(SqlCommand cm)
        {
            // Builds a parameter set that also carries the sales tax type id and names the name
            // parameter @Sales_Tax_Name, unlike the insert and update sets above.
            cm.Parameters.AddWithValue("@Sales_Tax_Group_ID", _id);
            cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", _salesTaxTypeId);
            cm.Parameters.AddWithValue("@Sales_Tax_Name", _name);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #region DataPortal Delete Methods

        /// <summary>
        /// Self deletes the <see cref="SalesTaxGroupType"/> object.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (IsNew) return;

            // Self Delete
            ExecuteDelete(cn);
            // MarkNew leaves the object flagged as new after the row is gone, so a later save
            // would insert it again rather than update a missing row.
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
                cm.CommandText = "DeleteSalesTaxGroupType";
                // Deletes by key only, so _id must come from a fetch or an insert.
                cm.Parameters.AddWithValue("@Sales_Tax_Group_ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
