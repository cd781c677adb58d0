/*
 * Creates, loads, saves and deletes one enterprise record, keyed by a pair of party ids, through
 * CSLA's data portal and four stored procedures. The public factory methods wrap the two ids in a
 * Criteria object. The data portal then calls the matching DataPortal_ method, which opens a
 * connection and hands it to an Execute helper. Insert and update stamp the current user and time
 * before building parameters, and insert reads the new database id back from an output parameter.
 * Validation rules are registered through AddBusinessRules and checked again after create and
 * fetch.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class EmployeeEnterprise : BusinessBase<EmployeeEnterprise>
    {
        #region Properties And Fields

        /// <summary>
        /// Set only by fetch or by the insert's output parameter, so it stays 0 on a new object
        /// until it is saved.
        /// </summary>
        private int _databaseId = 0;
        /// <summary>
        /// Marks DatabaseId as the key for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true)]
        public int DatabaseId
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _databaseId; }
        }

        private int _partyIdFrom = 0;
        public int PartyIdFrom
        {
            get { return _partyIdFrom; }
            set
            {
                // The Equals check means assigning the value the field already has neither marks
                // the object dirty nor raises a change.
                if (!_partyIdFrom.Equals(value))
                {
                    _partyIdFrom = value;
                    // PropertyHasChanged reruns the rules for this property, marks the object
                    // dirty and raises change notification.
                    PropertyHasChanged("PartyIdFrom");
                }
            }
        }

        private int _partyIdTo = 0;
        public int PartyIdTo
        {
            get { return _partyIdTo; }
            set
            {
                if (!_partyIdTo.Equals(value))
                {
                    _partyIdTo = value;
                    PropertyHasChanged("PartyIdTo");
                }
            }
        }

        private string _eSocialSecurityNumber = string.Empty;
        public string ESocialSecurityNumber
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _eSocialSecurityNumber; }
            set
            {
                // Null is turned into an empty string, so the field is never null and the Equals
                // call below cannot be made on null. Assigning null to an already empty value
                // changes nothing.
                if (value == null)
                    value = string.Empty;

                if (!_eSocialSecurityNumber.Equals(value))
                {
                    _eSocialSecurityNumber = value;
                    PropertyHasChanged("ESocialSecurityNumber");
                }
            }
        }

        private string _eGender = string.Empty;
        public string EGender
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _eGender; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_eGender.Equals(value))
                {
                    _eGender = value;
                    PropertyHasChanged("EGender");
                }
            }
        }

        /// <summary>
        /// A home location of 0 is sent to the database as null on both insert and update.
        /// </summary>
        private int _eHomeLocation = 0;
        public int EHomeLocation
        {
            get { return _eHomeLocation; }
            set
            {
                if (!_eHomeLocation.Equals(value))
                {
                    _eHomeLocation = value;
                    PropertyHasChanged("EHomeLocation");
                }
            }
        }

        /// <summary>
        /// Unlike the social security number and gender, citizenship, ethnicity and job category
        /// are sent as given, so an empty string is stored as empty rather than as null.
        /// </summary>
        private string _eCitizenship = string.Empty;
        public string ECitizenship
        {
            get { return _eCitizenship; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_eCitizenship.Equals(value))
                {
                    _eCitizenship = value;
                    PropertyHasChanged("ECitizenship");
                }
            }
        }

        private string _eEthnicity = string.Empty;
        public string EEthnicity
        {
            get { return _eEthnicity; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_eEthnicity.Equals(value))
                {
                    _eEthnicity = value;
                    PropertyHasChanged("EEthnicity");
                }
            }
        }

        private string _eEEOJobCategory = string.Empty;
        public string EEEOJobCategory
        {
            get { return _eEEOJobCategory; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_eEEOJobCategory.Equals(value))
                {
                    _eEEOJobCategory = value;
                    PropertyHasChanged("EEEOJobCategory");
                }
            }
        }

        /// <summary>
        /// Starts as the current user's name when the object is constructed, and insert and update
        /// overwrite it with the user at save time.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _lastModifiedBy; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Holds the construction time until a fetch loads the stored date or a save stamps the
        /// current time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// String form of the same SmartDate for binding; setting it hands the text to the
        /// SmartDate to parse.
        /// </summary>
        public string LastModifiedDateString
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// The key joins both party ids with a colon, so 12 and 34 give "12:34", and two objects
        /// with the same pair count as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return string.Format("{0}:{1}", _partyIdFrom, _partyIdTo);
        }
        
        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Caps the social security number at 15 characters and the gender at 6; a longer value
            // breaks the rule and makes the object invalid until it is shortened.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ESocialSecurityNumber", 15));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("EGender", 6));

            // The modifier name must be non-empty and at most 50 characters, and the date text
            // must be non-empty.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// CSLA calls this to register the rules; the common rules go in first, then the custom
        /// ones, which add nothing.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Carries the party id pair to the data portal, which may pass it to another process, so
        /// it is marked serializable.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int PartyIdFrom;
            public int PartyIdTo;

            public Criteria(int partyIdFrom, int partyIdTo)
            {
                PartyIdFrom = partyIdFrom;
                PartyIdTo = partyIdTo;
            }
        }

        private EmployeeEnterprise()
        { /* require use of factory method */ }

        /// <summary>
        /// Returns a new, unsaved object for the pair; DataPortal_Create only sets fields, so no
        /// database call is made.
        /// </summary>
        public static EmployeeEnterprise NewEmployeeEnterprise(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Create<EmployeeEnterprise>(new Criteria(partyIdFrom, partyIdTo));
        }

        /// <summary>
        /// The data portal calls DataPortal_Fetch with the same criteria and returns the loaded
        /// object.
        /// </summary>
        public static EmployeeEnterprise GetEmployeeEnterprise(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Fetch<EmployeeEnterprise>(new Criteria(partyIdFrom, partyIdTo));
        }


        /// <summary>
        /// Deletes by criteria without loading the object first; the portal routes this to
        /// DataPortal_Delete.
        /// </summary>
        public static void DeleteEmployeeEnterprise(int partyIdFrom, int partyIdTo)
        {
            DataPortal.Delete(new Criteria(partyIdFrom, partyIdTo));
        }


        /// <summary>
        /// RunLocal makes the data portal run this method in the calling process, since it needs no
        /// database.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
            _partyIdFrom = criteria.PartyIdFrom;
            _partyIdTo = criteria.PartyIdTo;
            // Checking all rules here means a new object starts with its broken rules known; for
            // example, an empty user name fails the required rule straight away.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // The using block closes the connection even if the fetch throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A command timeout of 0 lets the procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetEmployeeEnterprise";
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);

                // SafeDataReader returns defaults for null columns: 0, an empty string or false.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Fields are filled before CheckRules so the rules judge the loaded values.
                    // The reader stays open for FetchChildren, which reads nothing.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Only the first row is read, and the column reads below need that row to be present.
            dr.Read();

            _databaseId = dr.GetInt32("Database_ID");
            _partyIdFrom = dr.GetInt32("Party_ID_From");
            _partyIdTo = dr.GetInt32("Party_ID_To");
            _eSocialSecurityNumber = dr.GetString("E_Social_Security_Number");
            _eGender = dr.GetString("E_Gender");
            _eHomeLocation = dr.GetInt32("E_Home_Location");
            _eCitizenship = dr.GetString("E_Citizenship");
            _eEthnicity = dr.GetString("E_Ethnicity");
            _eEEOJobCategory = dr.GetString("E_EEOJobCategory");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date becomes an empty SmartDate that uses the same empty-is-min setting as
            // the field's initial value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }


        /// <summary>
        /// CSLA calls this when a new object is saved. The insert and the empty child update share
        /// one open connection.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            // Stamping before the parameters are built makes the values sent and the values kept
            // on the object match.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddEmployeeEnterprise";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // After the procedure runs, the output parameter holds the id it assigned, which
                // is unboxed as int and becomes DatabaseId.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);

            // An empty social security number or gender goes to the database as null instead of an
            // empty string.
            if (_eSocialSecurityNumber.Length > 0)
                cm.Parameters.AddWithValue("@E_Social_Security_Number", _eSocialSecurityNumber);
            else
                cm.Parameters.AddWithValue("@E_Social_Security_Number", System.DBNull.Value);

            if (_eGender.Length > 0)
                cm.Parameters.AddWithValue("@E_Gender", _eGender);
            else
                cm.Parameters.AddWithValue("@E_Gender", System.DBNull.Value);

            if (_eHomeLocation != 0)
                cm.Parameters.AddWithValue("@E_Home_Location", _eHomeLocation);
            else
                cm.Parameters.AddWithValue("@E_Home_Location", System.DBNull.Value);

            cm.Parameters.AddWithValue("@E_Citizenship", _eCitizenship);
            cm.Parameters.AddWithValue("@E_Ethnicity", _eEthnicity);
            cm.Parameters.AddWithValue("@E_EEOJobCategory", _eEEOJobCategory);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The current id only seeds the parameter; marking it Output lets the procedure write
            // the new id back.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }


        /// <summary>
        /// CSLA calls this when an existing object is saved.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // When nothing has changed, the update procedure is skipped, so the stored
                // modified user and date stay as they were.
                if (base.IsDirty)
                    ExecuteUpdate(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateEmployeeEnterprise";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Update identifies the row by Database_ID as well as passing both party ids. It has
            // no output parameter, unlike insert.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);

            if (_eSocialSecurityNumber.Length > 0)
                cm.Parameters.AddWithValue("@E_Social_Security_Number", _eSocialSecurityNumber);
            else
                cm.Parameters.AddWithValue("@E_Social_Security_Number", System.DBNull.Value);

            if (_eGender.Length > 0)
                cm.Parameters.AddWithValue("@E_Gender", _eGender);
            else
                cm.Parameters.AddWithValue("@E_Gender", System.DBNull.Value);

            if (_eHomeLocation != 0)
                cm.Parameters.AddWithValue("@E_Home_Location", _eHomeLocation);
            else
                cm.Parameters.AddWithValue("@E_Home_Location", System.DBNull.Value);

            cm.Parameters.AddWithValue("@E_Citizenship", _eCitizenship);
            cm.Parameters.AddWithValue("@E_Ethnicity", _eEthnicity);
            cm.Parameters.AddWithValue("@E_EEOJobCategory", _eEEOJobCategory);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue); 
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }


        /// <summary>
        /// CSLA calls this when a loaded object marked for deletion is saved. It reuses the
        /// criteria-based delete with the object's own pair.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_partyIdFrom, _partyIdTo));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// The delete procedure gets only the party id pair, not DatabaseId.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteEmployeeEnterprise";
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
