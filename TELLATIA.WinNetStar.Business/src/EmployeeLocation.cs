/*
 * Creates, loads, saves and deletes one employee location record, keyed by a pair of party ids,
 * with an inactive flag and modified-by stamps. Factory methods wrap the pair in a Criteria
 * object, and the CSLA data portal dispatches to the DataPortal_ methods. Each of those opens its
 * own connection and passes it to an Execute helper. Insert and update stamp the current user and
 * time first, and insert gets the new database id from an output parameter. Rules are checked
 * again after create and fetch.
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
    public class EmployeeLocation : BusinessBase<EmployeeLocation>
    {
        #region Properties And Fields

        /// <summary>
        /// Stays 0 until a fetch loads it or an insert returns it.
        /// </summary>
        private int _databaseId = 0;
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
                // The field changes and PropertyHasChanged runs only when the value differs, so
                // reassigning the same value leaves the object clean.
                if (!_partyIdFrom.Equals(value))
                {
                    _partyIdFrom = value;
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

        /// <summary>
        /// Sent as given on insert and update; no null substitution applies to this flag.
        /// </summary>
        private bool _lInactive = false;
        public bool LInactive
        {
            get { return _lInactive; }
            set
            {
                if (!_lInactive.Equals(value))
                {
                    _lInactive = value;
                    PropertyHasChanged("LInactive");
                }
            }
        }

        /// <summary>
        /// Defaults to the user name at construction; each save replaces it with the user at save
        /// time.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _lastModifiedBy; }
            set
            {
                // Null is stored as an empty string, which then fails the required rule.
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
        /// Holds the construction time until a fetch or a save replaces it.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _lastModifiedDate.Date; }
        }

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

        protected override object GetIdValue()
        {
            // Both ids are joined with a colon, so 5 and 9 give "5:9", which CSLA uses for
            // equality.
            return string.Format("{0}:{1}", _partyIdFrom, _partyIdTo);
        }
        
        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Requires a non-empty modifier name of at most 50 characters and non-empty date text.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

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

        private EmployeeLocation()
        { /* require use of factory method */ }

        public static EmployeeLocation NewEmployeeLocation(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Create<EmployeeLocation>(new Criteria(partyIdFrom, partyIdTo));
        }

        public static EmployeeLocation GetEmployeeLocation(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Fetch<EmployeeLocation>(new Criteria(partyIdFrom, partyIdTo));
        }


        public static void DeleteEmployeeLocation(int partyIdFrom, int partyIdTo)
        {
            DataPortal.Delete(new Criteria(partyIdFrom, partyIdTo));
        }


        /// <summary>
        /// Runs in the caller's process and only sets the pair and checks the rules; no database
        /// call is made.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
            _partyIdFrom = criteria.PartyIdFrom;
            _partyIdTo = criteria.PartyIdTo;
            // Checking the rules here makes a new object's broken rules known before it is first
            // edited.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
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
                cm.CommandTimeout = 0;
                cm.CommandText = "GetEmployeeLocation";
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);

                // Null columns come back as defaults, so a null L_Inactive reads as false.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // The rules run after the fields are loaded, so they judge the stored values.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Only the first row is read, and the column reads below need it to be present.
            dr.Read();

            _databaseId = dr.GetInt32("Database_ID");
            _partyIdFrom = dr.GetInt32("Party_ID_From");
            _partyIdTo = dr.GetInt32("Party_ID_To");
            _lInactive = dr.GetBoolean("L_Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date becomes an empty SmartDate with the same empty-is-min setting as the
            // initial value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }


        /// <summary>
        /// CSLA calls this when a new object is saved; insert and the empty child update share one
        /// connection.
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
            // Stamping before AddInsertParameters makes the values sent match the object's fields
            // afterwards.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddEmployeeLocation";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure's output value becomes DatabaseId, which later updates use to find
                // the row.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
            cm.Parameters.AddWithValue("@L_Inactive", _lInactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // Seeded with the current id and switched to Output so the procedure can return the
            // new one.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }


        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // An unchanged object skips the update procedure and keeps its old stamps.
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
                cm.CommandText = "UpdateEmployeeLocation";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Database_ID picks the row, alongside the pair and flag; there is no output parameter
            // here.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
            cm.Parameters.AddWithValue("@L_Inactive", _lInactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue); 
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }


        /// <summary>
        /// Deletes with this object's own pair, going through the same path as the static delete.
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
        /// The delete procedure matches on the pair of party ids only.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteEmployeeLocation";
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
