/*
 * Holds one party record in memory under Csla rules and moves it to and from the database through
 * stored procedures. NewParty creates an unsaved object locally and checks the length rules.
 * GetParty loads a row by key. Saving makes Csla call DataPortal_Insert for a new object or
 * DataPortal_Update for an existing one; both stamp the current user and time and send the fields
 * through AddParameters. Setters turn null into empty strings and mark the object changed only
 * when the value actually differs. Empty names are written as NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A party (editable root): an organization (type 1) or a person (type 2) that customers,
    /// suppliers and employees are built on.
    /// </summary>
    [Serializable()]
    public class Party : BusinessBase<Party>
    {
        #region Business Methods

        private int _id = 0;
        /// <summary>
        /// A new party is an organization until the caller says otherwise.
        /// </summary>
        private int _typeId = 1;
        private string _organizationName = string.Empty;
        private string _firstName = string.Empty;
        private string _middleName = string.Empty;
        private string _lastName = string.Empty;
        /// <summary>
        /// This defaults to the current user's name at construction. Insert and Update overwrite it
        /// just before writing, and a fetch replaces it with the stored value.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Marks Id as the primary key and as a database-generated value for data-binding
        /// designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CanReadProperty throw when the current principal may not read
                // the property, instead of returning false.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public int TypeId
        {
            get
            {
                CanReadProperty("TypeId", true);
                return _typeId;
            }
            set
            {
                // The same authorization check applies to writes. Any int is accepted, because no
                // rule limits the type to 1 or 2.
                CanWriteProperty("TypeId", true);
                // Comparing first keeps an assignment of the current value from marking the object
                // dirty and rerunning its rules.
                if (!_typeId.Equals(value))
                {
                    _typeId = value;
                    PropertyHasChanged("TypeId");
                }
            }
        }

        public string OrganizationName
        {
            get
            {
                CanReadProperty("OrganizationName", true);
                return _organizationName;
            }
            set
            {
                CanWriteProperty("OrganizationName", true);
                // Null is stored as an empty string, so Equals here, the length rules and the
                // Length checks in AddParameters never receive null.
                if (value == null) value = string.Empty;
                if (!_organizationName.Equals(value))
                {
                    _organizationName = value;
                    PropertyHasChanged("OrganizationName");
                }
            }
        }

        public string FirstName
        {
            get
            {
                CanReadProperty("FirstName", true);
                return _firstName;
            }
            set
            {
                CanWriteProperty("FirstName", true);
                if (value == null) value = string.Empty;
                if (!_firstName.Equals(value))
                {
                    _firstName = value;
                    PropertyHasChanged("FirstName");
                }
            }
        }

        public string MiddleName
        {
            get
            {
                CanReadProperty("MiddleName", true);
                return _middleName;
            }
            set
            {
                CanWriteProperty("MiddleName", true);
                if (value == null) value = string.Empty;
                if (!_middleName.Equals(value))
                {
                    _middleName = value;
                    PropertyHasChanged("MiddleName");
                }
            }
        }

        public string LastName
        {
            get
            {
                CanReadProperty("LastName", true);
                return _lastName;
            }
            set
            {
                CanWriteProperty("LastName", true);
                if (value == null) value = string.Empty;
                if (!_lastName.Equals(value))
                {
                    _lastName = value;
                    PropertyHasChanged("LastName");
                }
            }
        }

        /// <summary>
        /// Each broken rule on its own line, so the caller can join it with its other messages.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (BrokenRule r in this.BrokenRulesCollection)
                {
                    // Each line is prefixed with "Party:" so that, in a combined message, the
                    // reader can tell which object broke the rule.
                    sb.Append("Party:" + r.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        protected override object GetIdValue()
        {
            // Id stays 0 until an insert returns the database key, so all unsaved parties share
            // the id 0.
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCommonRules()
        {
            // Lengths are counted in characters. For example, a 256-character organization name
            // breaks the first rule and makes IsValid false, and Csla refuses to save an invalid
            // object.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OrganizationName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FirstName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MiddleName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastName", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        private Party()
        { /* require use of factory methods */ }

        public static Party NewParty()
        {
            // Because DataPortal_Create is marked RunLocal, it runs in the caller's process, so
            // creating a new party never touches the database.
            return DataPortal.Create<Party>();
        }

        public static Party GetParty(int partyid)
        {
            return DataPortal.Fetch<Party>(new Criteria(partyid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int partyid)
            {
                Id = partyid;
            }
        }

        [RunLocal()]
        protected override void DataPortal_Create()
        {
            // Evaluates every rule at once so the broken-rule state is correct before any property
            // is set. With all names empty, no length rule is broken.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 makes ADO.NET wait without limit for the procedure to finish.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetParty";
                    cm.Parameters.AddWithValue("@Party_ID", criteria.Id);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // If no row matches the key, the fields keep their defaults and a party
                        // with Id 0 is returned rather than an error being raised.
                        if (dr.Read())
                        {
                            _id = dr.GetInt32("Party_ID");
                            _typeId = dr.GetInt32("Party_Type_ID");
                            _organizationName = dr.GetString("Organization_Name");
                            _firstName = dr.GetString("First_Name");
                            _middleName = dr.GetString("Middle_Name");
                            _lastName = dr.GetString("Last_Name");
                            _lastModifiedBy = dr.GetString("Last_Modified_By");
                            // A NULL date becomes an empty SmartDate that uses the same
                            // empty-is-min setting as the default value.
                            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
                        }
                    }
                }
            }
            // Rules are rechecked after loading, so stored values longer than these limits show up
            // as broken rules straight away.
            ValidationRules.CheckRules();
        }

        protected override void DataPortal_Insert()
        {
            // The stamp is taken inside the data portal call, so it records the user and time of
            // the save itself, not of object creation.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "AddParty";
                    AddParameters(cm);
                    // The current _id, which is 0, only gives the parameter a value. It is then
                    // switched to output, and after execution the key generated by the procedure
                    // replaces _id. The int cast throws if the procedure leaves the parameter
                    // NULL.
                    cm.Parameters.AddWithValue("@NewParty_ID", _id);
                    cm.Parameters["@NewParty_ID"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    _id = (int)cm.Parameters["@NewParty_ID"].Value;
                }
            }
        }

        protected override void DataPortal_Update()
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateParty";
                    // Parameters of a stored procedure call are matched by name, so adding the key
                    // before the shared parameters does not matter.
                    cm.Parameters.AddWithValue("@Party_ID", _id);
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
            }
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_Type_ID", _typeId);
            // An empty string is sent as DBNull so the column stores NULL. On fetch,
            // SafeDataReader.GetString turns NULL back into an empty string, so a save-and-load
            // round trip gives the same value.
            if (_organizationName.Length > 0) { cm.Parameters.AddWithValue("@Organization_Name", _organizationName); } else { cm.Parameters.AddWithValue("@Organization_Name", DBNull.Value); }
            if (_firstName.Length > 0) { cm.Parameters.AddWithValue("@First_Name", _firstName); } else { cm.Parameters.AddWithValue("@First_Name", DBNull.Value); }
            if (_middleName.Length > 0) { cm.Parameters.AddWithValue("@Middle_Name", _middleName); } else { cm.Parameters.AddWithValue("@Middle_Name", DBNull.Value); }
            if (_lastName.Length > 0) { cm.Parameters.AddWithValue("@Last_Name", _lastName); } else { cm.Parameters.AddWithValue("@Last_Name", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue sends NULL for an empty SmartDate, but the stamp set before each write is
            // the current time and so is never empty.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
}
