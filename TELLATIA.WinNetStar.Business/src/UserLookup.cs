using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region UserLookup

    /// <summary>
    /// This class implements a single userlookup object
    /// </summary>
    [Serializable()]
    public class UserLookup : BusinessBase<UserLookup>
    {
        #region Variables

        private int _userlookupId;
        private string _lookupName = string.Empty;
        private int _partyId;

        #endregion : Variables

        #region Properties

        /// <summary>
        /// Gets a value indicating the userlookupid
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int UserlookupId
        {
            get { return _userlookupId; }
        }

        /// <summary>
        /// Gets and sets lookupname
        /// </summary>
        public string LookupName
        {
            get { return _lookupName; }
            set
            {
                // Null is stored as empty so the Equals call below never runs on null and
                // StringRequired reports the missing name.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_lookupName.Equals(value))
                {
                    _lookupName = value;
                    PropertyHasChanged("LookupName");
                }
            }
        }

        /// <summary>
        /// Gets and sets partyid
        /// </summary>
        public int PartyId
        {
            get { return _partyId; }
            set
            {
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        #endregion : Properties

        #region Overrides

        /// <summary>
        /// Gets the id value
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _userlookupId;
        }

        #endregion : Overrides
        #region  Validation Rules

        /// <summary>
        /// Adds the custom rules
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common rules
        /// </summary>
        private void AddCommonRules()
        {
            // LookupName Required
            ValidationRules.AddRule(CommonRules.StringRequired, "LookupName");
            // The fifty-character limit applies after trimming in the setter.
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LookupName", 50));
        }

        /// <summary>
        /// Adds the business validation rules
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion : Validation Rules
        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="UserLookup" /> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="UserLookup" /> object.</returns>
        internal static UserLookup NewUserLookup()
        {
            return new UserLookup();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="UserLookup" /> object from the given <see cref="SafeDataReader" />.
        /// </summary>
        /// <param name="dr">A <see cref="SafeDataReader" /> object with the data for the business object.</param>
        /// <returns>A reference to the fetched <see cref="UserLookup" /> object.</returns>
        internal static UserLookup GetUserLookup(SafeDataReader dr)
        {
            return new UserLookup(dr);
        }

        #endregion : Factory Methods
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserLookup"/> class
        /// </summary>
        private UserLookup()
        {
            /* Require use of factory methods */ this.ValidationRules.CheckRules();
            // A lookup is only saved through the UserLookups collection, which supplies the shared
            // connection.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserLookup"/> class
        /// </summary>
        /// <param name="dr"></param>
        private UserLookup(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion : Constructors
        #region Data Access

        /// <summary>
        /// Fetches userlookup
        /// </summary>
        /// <param name="dr"></param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Marking old before checking rules keeps a loaded lookup from being inserted again on
            // save.
            MarkOld();
            // run business rules
            ValidationRules.CheckRules();

            // child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Fetches object
        /// </summary>
        /// <param name="dr"></param>
        private void FetchObject(SafeDataReader dr)
        {
            _userlookupId = dr.GetInt32("UserLookup_ID");
            _lookupName = dr.GetString("Lookup_Name");
            _partyId = dr.GetInt32("Party_ID");
        }

        /// <summary>
        /// Fetches children
        /// </summary>
        /// <param name="dr"></param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts userlookupid
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        /// <param name="parent">Parent UserLookups</param>
        internal void Insert(SqlConnection cn, UserLookups parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the insert
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="parent"></param>
        private void ExecuteInsert(SqlConnection cn, UserLookups parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddUserLookup";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The cast assumes AddUserLookup always sets the output id; NULL there would
                // throw.
                _userlookupId = (int)cm.Parameters["@NewUserLookup_ID"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters
        /// </summary>
        /// <param name="cm"></param>
        /// <param name="parent"></param>
        private void AddInsertParameters(SqlCommand cm, UserLookups parent)
        {
            cm.Parameters.AddWithValue("@Lookup_Name", _lookupName);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            // The current id only types the output parameter; the procedure returns the new value.
            cm.Parameters.AddWithValue("@NewUserLookup_ID", _userlookupId).Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates userlookupid
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        /// <param name="parent">Parent UserLookups</param>
        internal void Update(SqlConnection cn, UserLookups parent)
        {
            // A clean lookup is skipped, so the repeated IsDirty test below always succeeds.
            if (!IsDirty)
                return;

            if (this.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the update
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="parent"></param>
        private void ExecuteUpdate(SqlConnection cn, UserLookups parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateUserLookup";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters
        /// </summary>
        /// <param name="cm"></param>
        /// <param name="parent"></param>
        private void AddUpdateParameters(SqlCommand cm, UserLookups parent)
        {
            cm.Parameters.AddWithValue("@UserLookup_ID", _userlookupId);
            cm.Parameters.AddWithValue("@Lookup_Name", _lookupName);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
        }

        /// <summary>
        /// Updates the children
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        private void UpdateChildren(SqlConnection cn)
        {

        }

        /// <summary>
        /// Deletes self
        /// </summary>
        /// <param name="cn">Database connection object to use</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Only changed items reach the delete, matching the dirty check used by Insert and
            // Update.
            if (!IsDirty)
                return;
            // A lookup never inserted has no row, so nothing is sent to the database.
            if (IsNew)
                return;

            ExecuteDelete(cn);
            // Marking new after deletion makes a later save insert the lookup rather than update a
            // removed row.
            MarkNew();
        }

        /// <summary>
        /// Executes the delete
        /// </summary>
        /// <param name="cn"></param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteUserLookup";
                cm.Parameters.AddWithValue("@UserLookup_ID", _userlookupId);
                    cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
    #endregion
}
