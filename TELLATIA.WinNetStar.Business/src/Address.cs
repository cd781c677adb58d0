/*
 * Holds one postal address owned by a party as an editable child business object, and saves it
 * through the AddAddress, UpdateAddress and DeleteContactMechanism stored procedures. A parent
 * creates instances with NewAddress or GetAddress and later calls Insert, Update or DeleteSelf
 * with an open SqlConnection that it owns. String setters turn null into empty, trim most address
 * fields and report changes through PropertyHasChanged, which reruns the rules registered in
 * AddCommonRules for that property. Each save first restamps the last-modified user and time, and
 * empty strings are sent to the database as NULL for most columns.
 */
using System;
using Csla;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the CSLA data portal can copy the object between tiers together with its
    /// parent.
    /// </summary>
    [Serializable()]

    public class Address : BusinessBase<Address>
    {
        

        #region Business Methods

        /// <summary>
        /// Shared counter for temporary identities: each new Address takes the next negative value,
        /// so the first is -1 and the next -2, until the insert replaces it with the database key.
        /// </summary>
        private static int _lastId;

        private int _contactMechanismId;
        private int _partyId;
        private string _contactMechanismType = "Address";
        private string _contactMechanismPurpose = string.Empty;
        private string _address1 = string.Empty;
        private string _address2 = string.Empty;
        private string _city = string.Empty;
        private string _state = string.Empty;
        private string _postalCode = string.Empty;
        private string _country = "United States";
        private bool _isPrimary;
        /// <summary>
        /// Initialized from the current user and clock so a brand-new object has values for the
        /// required rules on LastModifiedBy and LastModifiedDateString, as long as the identity
        /// name is not empty; fetched and saved objects overwrite both.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private int _keyId;
        private string _county = string.Empty;
        private string _attention = string.Empty;
        
        public int KeyId
        {
            get { return _keyId; }
            set
            {
                if (!_keyId.Equals(value))
                {
                    _keyId = value;
                    PropertyHasChanged("KeyId");
                }
            }
        }

        /// <summary>
        /// Marked as the key field for data-bound designers. The setter does not call
        /// PropertyHasChanged, so assigning it neither marks the object dirty nor reruns
        /// validation.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]

        public int ContactMechanismId
        {
            get { return _contactMechanismId; }
            set
            {
                if (!_contactMechanismId.Equals(value))
                {
                    _contactMechanismId = value;
                }
            }
        }
        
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
        
        public string ContactMechanismType
        {
            get { return _contactMechanismType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_contactMechanismType.Equals(value))
                {
                    _contactMechanismType = value;
                    PropertyHasChanged("ContactMechanismType");
                }
            }
        }

        public string ContactMechanismPurpose
        {
            get { return _contactMechanismPurpose; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_contactMechanismPurpose.Equals(value))
                {
                    _contactMechanismPurpose = value;
                    PropertyHasChanged("ContactMechanismPurpose");
                }
            }
        }
        
        public string Address1
        {
            get { return _address1; }
            set
            {
                if (value == null) value = string.Empty;
                // Trimming before the comparison means "  Main St " is stored as "Main St", and
                // assigning a padded copy of the current value is not counted as a change.
                value = value.Trim();
                if (!_address1.Equals(value))
                {
                    _address1 = value;
                    PropertyHasChanged("Address1");
                }
            }
        }

        public string Address2
        {
            get { return _address2; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_address2.Equals(value))
                {
                    _address2 = value;
                    PropertyHasChanged("Address2");
                }
            }
        }
        
        public string City
        {
            get { return _city; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_city.Equals(value))
                {
                    _city = value;
                    PropertyHasChanged("City");
                }
            }
        }
        
        public string State
        {
            get { return _state; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_state.Equals(value))
                {
                    _state = value;
                    PropertyHasChanged("State");
                }
            }
        }

        public string County
        {
            get { return _county; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_county.Equals(value))
                {
                    _county = value;
                    PropertyHasChanged("County");
                }
            }
        }

        public string PostalCode
        {
            get { return _postalCode; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_postalCode.Equals(value))
                {
                    _postalCode = value;
                    PropertyHasChanged("PostalCode");
                }
            }
        }
        
        public string Country
        {
            get { return _country; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_country.Equals(value))
                {
                    _country = value;
                    PropertyHasChanged("Country");
                }
            }
        }
        /// <summary>
        /// Unlike the address fields, Attention is not trimmed, so surrounding spaces are kept and
        /// count toward its 50-character limit.
        /// </summary>
        public string Attention
        {
            get { return _attention; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_attention.Equals(value))
                {
                    _attention = value;
                    PropertyHasChanged("Attention");
                }
            }
        }
        /// <summary>
        /// Read-only: the value comes only from the IsPrimary column when fetched and is not sent
        /// by either save.
        /// </summary>
        public bool IsPrimary
        {
            get { return _isPrimary; }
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
        /// Returns the DateTime held by the SmartDate, which is restamped to DateTime.Now on each
        /// insert or update.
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
                    // Assigning Text makes SmartDate parse the string into its date.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so new unsaved addresses stay distinct
        /// through their different negative ids until the insert assigns the real key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _contactMechanismId;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
            // No custom rules to add
        }

        private void AddCommonRules()
        {
            // Each rule is keyed by property name and is rerun when that name is passed to
            // PropertyHasChanged; for example, a 61-character City breaks the 60-character limit
            // and makes the object invalid.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactMechanismType", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactMechanismPurpose", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 60));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PostalCode", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Country", 50));
            // Required rules on the audit fields: an empty LastModifiedBy or an empty date text
            // makes the object invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Attention", 50));

        }

        /// <summary>
        /// Called by the CSLA base class to register rules before any are checked; the common
        /// length and required rules go first, then the custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory for a new child, so only code in the same assembly, such as a parent
        /// collection, can create one.
        /// </summary>
        internal static Address NewAddress() 
        { 
            return new Address(); 
        }

        /// <summary>
        /// Builds an address from the current row of an already positioned reader; the caller
        /// advances the reader and keeps ownership of it.
        /// </summary>
        internal static Address GetAddress(SafeDataReader dr)
        {
            return new Address(dr);
        }

        private Address()
        { /* Require use of factory method */
            // Rules are checked at once so a new object reports its broken rules before any
            // property is set, and it is marked as a child so it is saved through its parent's
            // Insert, Update and DeleteSelf calls.
            ValidationRules.CheckRules();
            MarkAsChild();

            // Interlocked keeps the decrement atomic, so two addresses created at the same time on
            // different threads never share a temporary id.
            _contactMechanismId = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        private Address(SafeDataReader dr)
        {
            MarkAsChild();
            // The field initializers have already run with the current user and time; Fetch
            // replaces them with the row's values.
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            
            // MarkOld clears the new and dirty flags after loading, so a fetched address is
            // treated as existing and unchanged until it is edited.
            MarkOld();
            // check all object rules and property rules
            ValidationRules.CheckRules();

            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set exactly; CSLA's SafeDataReader returns empty
            // strings for NULL string columns, which matches the empty-to-NULL mapping used when
            // saving.
            _contactMechanismId = dr.GetInt32("Contact_Mechanism_ID");
            _partyId = dr.GetInt32("Party_ID");
            _contactMechanismType = dr.GetString("ContactMechanismType");
            _contactMechanismPurpose = dr.GetString("ContactMechanismPurpose");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _city = dr.GetString("City");
            _state = dr.GetString("State");
            _postalCode = dr.GetString("Postal_Code");
            _country = dr.GetString("Country");
            _isPrimary = dr.GetBoolean("IsPrimary");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the current EmptyIsMin setting keeps the same empty-date handling for the
            // loaded SmartDate.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _county = dr.GetString("County");

            // Any failure while reading Attention, such as a result set without that column, is
            // ignored and the field keeps its initial empty string.
            try
            {
                _attention = dr.GetString("Attention");
            }
            catch
            {

            }

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn)
        {
            // Skips the insert when nothing is pending; CSLA treats a newly created object as
            // dirty, so a fresh address passes this check.
            if (!IsDirty) return;

            // create the object and get the entire row back
            ExecuteInsert(cn);

            // mark old
            MarkOld();

            // tell our children to Update
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            // User and time are stamped before the parameters are built, so the stored audit
            // values and the in-memory ones are the same.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            // create the object and get the entire row back

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of zero tells ADO.NET to wait without limit for the procedure.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddAddress";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Replaces the negative temporary id with the key that AddAddress returns through
                // its output parameter.
                _contactMechanismId = (int)cm.Parameters["@NewContact_Mechanism_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            // Empty strings go to the procedure as NULL; for example, an Address2 of "" becomes
            // DBNull.Value.
            if (_contactMechanismType.Length > 0) { cm.Parameters.AddWithValue("@ContactMechanismType", _contactMechanismType); } else { cm.Parameters.AddWithValue("@ContactMechanismType", DBNull.Value); }
            if (_contactMechanismPurpose.Length > 0) { cm.Parameters.AddWithValue("@ContactMechanismPurpose", _contactMechanismPurpose); } else { cm.Parameters.AddWithValue("@ContactMechanismPurpose", DBNull.Value); }
            if (_address1.Length > 0) { cm.Parameters.AddWithValue("@Address1", _address1); } else { cm.Parameters.AddWithValue("@Address1", DBNull.Value); }
            if (_address2.Length > 0) { cm.Parameters.AddWithValue("@Address2", _address2); } else { cm.Parameters.AddWithValue("@Address2", DBNull.Value); }
            if (_city.Length > 0) { cm.Parameters.AddWithValue("@City", _city); } else { cm.Parameters.AddWithValue("@City", DBNull.Value); }
            if (_state.Length > 0) { cm.Parameters.AddWithValue("@State", _state); } else { cm.Parameters.AddWithValue("@State", DBNull.Value); }
            if (_postalCode.Length > 0) { cm.Parameters.AddWithValue("@Postal_Code", _postalCode); } else { cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value); }
            if (_country.Length > 0) { cm.Parameters.AddWithValue("@Country", _country); } else { cm.Parameters.AddWithValue("@Country", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // County and LastModifiedBy are passed as they are, so an empty County reaches the
            // procedure as an empty string rather than NULL.
            cm.Parameters.AddWithValue("@County", _county);
            if (_attention.Length > 0) { cm.Parameters.AddWithValue("@Attention", _attention); } else { cm.Parameters.AddWithValue("@Attention", DBNull.Value); }

            // Declared as output; its value is read back after the insert and replaces the
            // negative temporary ContactMechanismId.
            cm.Parameters.AddWithValue("@NewContact_Mechanism_ID", _contactMechanismId);
            cm.Parameters["@NewContact_Mechanism_ID"].Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn)
        {
            // A clean object makes no database call; otherwise the audit stamps are renewed, and
            // MarkOld clears the dirty flag after the update succeeds.
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                // update the object
                ExecuteUpdate(cn);
                // mark old
                MarkOld();
            }

            // tell our children to Update
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                _lastModifiedBy = ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateAddress";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Identifies the row by ContactMechanismId, which must already be the real key, so
            // Update is meant for objects that have been fetched or inserted.
            cm.Parameters.AddWithValue("@Contact_Mechanism_ID", _contactMechanismId);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            if (_contactMechanismType.Length > 0) { cm.Parameters.AddWithValue("@ContactMechanismType", _contactMechanismType); } else { cm.Parameters.AddWithValue("@ContactMechanismType", DBNull.Value); }
            if (_contactMechanismPurpose.Length > 0) { cm.Parameters.AddWithValue("@ContactMechanismPurpose", _contactMechanismPurpose); } else { cm.Parameters.AddWithValue("@ContactMechanismPurpose", DBNull.Value); }
            if (_address1.Length > 0) { cm.Parameters.AddWithValue("@Address1", _address1); } else { cm.Parameters.AddWithValue("@Address1", DBNull.Value); }
            if (_address2.Length > 0) { cm.Parameters.AddWithValue("@Address2", _address2); } else { cm.Parameters.AddWithValue("@Address2", DBNull.Value); }
            if (_city.Length > 0) { cm.Parameters.AddWithValue("@City", _city); } else { cm.Parameters.AddWithValue("@City", DBNull.Value); }
            if (_state.Length > 0) { cm.Parameters.AddWithValue("@State", _state); } else { cm.Parameters.AddWithValue("@State", DBNull.Value); }
            if (_postalCode.Length > 0) { cm.Parameters.AddWithValue("@Postal_Code", _postalCode); } else { cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value); }
            if (_country.Length > 0) { cm.Parameters.AddWithValue("@Country", _country); } else { cm.Parameters.AddWithValue("@Country", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@County", _county);
            if (_attention.Length > 0) { cm.Parameters.AddWithValue("@Attention", _attention); } else { cm.Parameters.AddWithValue("@Attention", DBNull.Value); }
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Removes the stored row for an address that was dropped from its parent; a new object
        /// never reached the database, so nothing is deleted for it.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't Update the database
            if (!this.IsDirty)
                return;

            // if we're new then don't Update the database
            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            // After the row is gone the object is marked new again, so a later save would insert
            // it rather than update a missing row.
            this.MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteContactMechanism";
                // Only the id is sent, so the row is found by ContactMechanismId alone.
                cm.Parameters.AddWithValue("@Contact_Mechanism_ID", _contactMechanismId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
