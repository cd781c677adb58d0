/*
 * Represents one customer order priority code as a CSLA child business object that holds a name,
 * description, default and inactive flags, and audit fields, and validates them. Instances are
 * created through the internal factories: a blank new code, one loaded from a data reader row, or
 * a lookup-only copy. A parent collection then passes its open SqlConnection to Insert, Update or
 * DeleteSelf. Each of these calls one stored procedure and then resets the object's new or old
 * state. A validation rule keeps the default code from also being inactive.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Security;
using System.Data.SqlClient;
using static Csla.Validation.CommonRules;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerOrderPriorityCode : BusinessBase<CustomerOrderPriorityCode>
    {
        private int _id;
        private bool _isDefault;
        private bool _inactive;

        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        /// <summary>
        /// The setter turns null into an empty string and trims it. So "  Rush  " is stored as
        /// "Rush", and a later set of "Rush " counts as no change, which leaves the object clean.
        /// </summary>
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

        /// <summary>
        /// Changing this flag affects the rule registered on Inactive. That rule is checked here
        /// before PropertyHasChanged, so the inactive-default error is current when the change is
        /// reported.
        /// </summary>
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
                    ValidationRules.CheckRules("Inactive");
                    PropertyHasChanged("IsDefault");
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


        /// <summary>
        /// Unlike Name and Description, this value is not trimmed, so surrounding spaces count
        /// toward its 50-character limit.
        /// </summary>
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
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Exposes only the DateTime of the SmartDate. Text entry goes through
        /// LastModifiedDateString, which writes the same field.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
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
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }


        /// <summary>
        /// CSLA uses this value as the object's identity. Unsaved new codes all share 0 until they
        /// are inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }


        private void AddCustomRules()
        {
            // The rule is registered under "Inactive", so it reruns when Inactive changes, and the
            // IsDefault setter reruns it as well, so changing IsDefault raises or clears this error.
            ValidationRules.AddRule<CustomerOrderPriorityCode>(NoInactiveDefaults<CustomerOrderPriorityCode>, "Inactive");
        }

        /// <summary>
        /// Fails only when both flags are true. For example, Inactive true with IsDefault true
        /// breaks the rule, while either one alone passes.
        /// </summary>
        private static bool NoInactiveDefaults<T>(T target, RuleArgs e) where T : CustomerOrderPriorityCode
        {
            if (target.Inactive && target.IsDefault)
            {
                e.Description = "The Default Code cannot be inactive";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Length limits are 50 for Name and LastModifiedBy and 255 for Description. A 51-character
        /// name breaks the Name rule, and an empty name breaks StringRequired.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(StringRequired, "Name");
            ValidationRules.AddRule(StringMaxLength, new MaxLengthRuleArgs("Name", 50));
            ValidationRules.AddRule(StringRequired, "Description");
            ValidationRules.AddRule(StringMaxLength, new MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(StringMaxLength, new MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Goes through the private constructor, which checks every rule at once. A brand-new code
        /// therefore starts invalid because its Name and Description are empty.
        /// </summary>
        internal static CustomerOrderPriorityCode NewCustomerOrderPriorityCode()
        {
            return new CustomerOrderPriorityCode();
        }

        internal static CustomerOrderPriorityCode GetCustomerOrderPriorityCode(SafeDataReader dr)
        {
            return new CustomerOrderPriorityCode(dr);
        }

        /// <summary>
        /// Builds a display copy from an id, name and description only. This constructor neither
        /// marks the object as a child nor checks rules.
        /// </summary>
        internal static CustomerOrderPriorityCode GetCustomerOrderPriorityCode_ForLookupOnly(int id, string name, string description)
        {
            return new CustomerOrderPriorityCode(id, name, description);
        }

        private string _name = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Defaults to the current user's name and today's date when the object is constructed.
        /// FetchObject overwrites both with the stored values.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        private CustomerOrderPriorityCode()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CustomerOrderPriorityCode(int id, string name, string description)
        {
            _id = id;
            _name = name;
            _description = description;
        }

        /// <summary>
        /// Marks the object as a child before loading so that its saves are driven by the parent
        /// collection.
        /// </summary>
        private CustomerOrderPriorityCode(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld comes after the load so that a fetched row counts as existing and clean. Rules
        /// are then checked against the loaded values, not the defaults.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);

            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _name = dr.GetString("Name");
            _description = dr.GetString("Description");
            _isDefault = dr.GetBoolean("IsDefault");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passes the current field's EmptyIsMin setting so the loaded date treats an empty
            // value the same way the default does.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// A clean object is skipped, so nothing is written for a new code that was never changed.
        /// After the insert, MarkOld makes later saves go through Update.
        /// </summary>
        internal void Insert(SqlConnection cn, CustomerOrderPriorityCodes parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            MarkOld();

            UpdateChildren(cn);
        }

        /// <summary>
        /// Runs AddCustomerOrderPriorityCode and then reads the key that the procedure returns
        /// through the output parameter into _id.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn, CustomerOrderPriorityCodes parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddCustomerOrderPriorityCode";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, CustomerOrderPriorityCodes parent)
        {
            cm.Parameters.AddWithValue("@Name", _name);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // @NewID is sent with the current _id, but its direction is output, so the procedure's
            // value replaces it after execution.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Saving a clean object does nothing. After a successful update the object is marked old
        /// and clean.
        /// </summary>
        internal void Update(SqlConnection cn, CustomerOrderPriorityCodes parent)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        /// <summary>
        /// Stamps the current user and the current date and time before the parameters are built,
        /// so the row records this save. Note that this uses DateTime.Now, while a new object's
        /// default is DateTime.Today.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn, CustomerOrderPriorityCodes parent)
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateCustomerOrderPriorityCode";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CustomerOrderPriorityCodes parent)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@Name", _name);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Does nothing for a clean object or a new one, since a new object has no row to remove.
        /// After the delete, MarkNew puts the object back in the new state, matching that no row
        /// exists for it.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (IsNew) return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCustomerOrderPriorityCode";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

    }
}
