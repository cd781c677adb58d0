/*
 * Represents one saved report definition as an editable root CSLA object that loads, inserts,
 * updates and deletes itself through the data portal and stored procedures. Static factories hand
 * DataPortal a Criteria holding the report id, and DataPortal calls the matching DataPortal_
 * method. Each of those methods opens and disposes its own connection from
 * Database.WinNetStarAppConnection. Setters turn null strings into empty ones and mark the object
 * dirty only on real changes. Saving an existing report stamps it with the current user and time
 * before the update runs.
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
    /// Business object for UserReport
    /// </summary>
    [Serializable()]
    public class UserReport : BusinessBase<UserReport>
    {
        #region Data Access

        private string _module = string.Empty;
        private string _name = string.Empty;
        private string _description = string.Empty;
        private bool _isTemplate;
        /// <summary>
        /// The author defaults to the current user's identity name and the date to the moment the
        /// object is built. A new report therefore already satisfies the required rules for both.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);
        private string _layout = string.Empty;

        /// <summary>
        /// The private constructor means instances come only from the data portal factories below.
        /// </summary>
        private UserReport() { }
        /// <summary>
        /// DataPortal_Create is marked RunLocal, so a new report is built on the client without a
        /// trip to a data portal server.
        /// </summary>
        public static UserReport NewUserReport()
        {
            return DataPortal.Create<UserReport>();
        }

        public static UserReport GetUserReport(int id)
        {
            return DataPortal.Fetch<UserReport>(new Criteria(id));
        }

        /// <summary>
        /// Deletes by id without loading the object first.
        /// </summary>
        public static void DeleteUserReport(int id)
        {
            DataPortal.Delete(new Criteria(id));
        }
        #endregion

        #region Business Methods

        private int _id;

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string Module
        {
            get { return _module; }
            set
            {
                // Null becomes the empty string, which keeps the Equals call safe and lets the
                // required rule treat null and empty alike.
                if (value == null) value = string.Empty;
                if (!_module.Equals(value))
                {
                    _module = value;
                    PropertyHasChanged("Module");
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_name.Equals(value))
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public bool IsTemplate
        {
            get { return _isTemplate; }
            set
            {
                if (!_isTemplate.Equals(value))
                {
                    _isTemplate = value;
                    PropertyHasChanged("IsTemplate");
                }
            }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Read-only date view. The string property below is the writable form, and it is the one
        /// the required rule checks.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public string Layout
        {
            get { return _layout; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_layout.Equals(value))
                {
                    _layout = value;
                    PropertyHasChanged("Layout");
                }
            }
        }
        #endregion

        #region Validation Rules

        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Worked case: for a report just created, Module, Name and Layout are empty, so three
        /// required rules are broken and the object is invalid until they are set. Description may
        /// stay empty but is capped at 255 characters.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Module");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Module", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

            ValidationRules.AddRule(CommonRules.StringRequired, "Layout");

        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Data Access

        [RunLocal()]
        protected override void DataPortal_Create()
        {
            // Runs the rules once, so the broken required rules show up as soon as a new report
            // exists.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // The using block closes the connection even if reading throws.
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
                cm.CommandText = "GetUserReportsByID";
                cm.Parameters.AddWithValue("@ID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // FetchObject calls Read itself, so only the first row returned by
                    // GetUserReportsByID is used. Rules are checked after loading, so stored
                    // values that break a rule appear as broken rules.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    // check for child objects...
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // fetch the data from the IDataReader.
            dr.Read();
            _id = dr.GetInt32("ID");
            _module = dr.GetString("Module");
            _name = dr.GetString("Name");
            _description = dr.GetString("Description");
            _isTemplate = dr.GetBoolean("IsTemplate");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null Last_Modified_Date becomes an empty SmartDate that keeps the empty-is-min
            // setting of the default value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _layout = dr.GetString("Layout");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                // UpdateChildren is empty, so only the report row itself is written.
                UpdateChildren(cn);
            }
        }
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddUserReport";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure returns the new key through the output parameter, which replaces
                // the id of zero that a new report starts with.
                _id = ((int)cm.Parameters["@NewID"].Value);
            }
        }
        private void AddInsertParameters(SqlCommand cm)
        {
            // add parameters for all properties in object
            cm.Parameters.AddWithValue("@Module", this._module);
            cm.Parameters.AddWithValue("@Name", this._name);

            // An empty description is sent as DBNull, so the column holds null. Reading it back
            // through SafeDataReader gives the empty string again.
            if (this._description.Length > 0)
                cm.Parameters.AddWithValue("@Description", this._description);
            else
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);

            cm.Parameters.AddWithValue("@IsTemplate", this._isTemplate);

            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            // DBValue sends DBNull for an empty SmartDate and the DateTime otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);

            cm.Parameters.AddWithValue("@Layout", this._layout);

            // Added with the current id as a placeholder value, then switched to an output
            // parameter so the procedure can write the new key into it.
            cm.Parameters.AddWithValue("@NewID", this._id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                // Only a dirty object is written. UpdateChildren runs whether or not the row
                // itself was written.
                cn.Open();
                // if we're not dirty then don't update the database
                if (base.IsDirty)
                    ExecuteUpdate(cn);

                // update child objects
                UpdateChildren(cn);
            }
        }
        private void ExecuteUpdate(SqlConnection cn)
        {
            // save the name of the user and the date
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateUserReport";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ID", this._id);
            cm.Parameters.AddWithValue("@Module", this._module);
            cm.Parameters.AddWithValue("@Name", this._name);

            if (this._description.Length > 0)
                cm.Parameters.AddWithValue("@Description", this._description);
            else
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);

            cm.Parameters.AddWithValue("@IsTemplate", this._isTemplate);

            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);

            cm.Parameters.AddWithValue("@Layout", this._layout);
        }
        private void UpdateChildren(SqlConnection cn)
        {
        }

        protected override void DataPortal_DeleteSelf()
        {
            // Deleting a loaded object reuses the by-id delete path, passing its own id.
            DataPortal_Delete(new Criteria(_id));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteUserReport";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Serializable, so the criteria can cross the data portal when it runs in another process.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }
        }
        #endregion
    }

}
