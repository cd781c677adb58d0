/*
 * Keeps one ship-to address of a party as an editable child that ShipTos creates, loads and saves.
 * A new object gets a temporary negative id from a shared counter and is checked against length
 * rules at once. A loaded object copies a reader row and is marked old. The setters turn null into
 * an empty string, trim every text except the purpose, and mark the object changed only when the
 * value really differs. Insert, Update and DeleteSelf run on the open connection the parent passes
 * in. Insert and Update skip clean objects, stamp user and time, and share AddParameters, which
 * sends empty strings as NULL.
 */
using System;
using Csla;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One ship-to address of a party (editable child of ShipTos).
    /// A contact mechanism of type "ShipTo", saved on the connection its parent list passes in.
    /// </summary>
    [Serializable()]
    public class ShipTo : BusinessBase<ShipTo>
    {
        #region Business Methods

        /// <summary>
        /// Each new unsaved ShipTo takes the next lower value, so temporary ids run -1, -2, -3 and
        /// never collide with database ids.
        /// </summary>
        private static int _lastId;

        /// <summary>
        /// Negative while the object is new, then the database id from Insert or Fetch.
        /// </summary>
        private int _contactMechanismId;
        private int _partyId;
        /// <summary>
        /// No setter exists, so only Fetch can change the type. Every new object is sent to the
        /// database as "ShipTo".
        /// </summary>
        private string _contactMechanismType = "ShipTo";
        private string _contactMechanismPurpose = "Ship To";
        private string _attention = string.Empty;
        private string _address1 = string.Empty;
        private string _address2 = string.Empty;
        private string _city = string.Empty;
        private string _state = string.Empty;
        private string _postalCode = string.Empty;
        private string _county = string.Empty;
        private string _country = string.Empty;
        private string _areaCode = string.Empty;
        private string _phoneNumber = string.Empty;
        private bool _isPrimary;
        /// <summary>
        /// Set to the current user when the object is built. Fetch overwrites it from the row, and
        /// each Insert or Update stamps the user again.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Fetch passes this field's EmptyIsMin back when reading the date, so the setting of this
        /// initial value carries over to a NULL column.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Marked to data-binding tools as the key but not as an identity column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int ContactMechanismId
        {
            get { return _contactMechanismId; }
        }

        public int PartyId
        {
            get { return _partyId; }
            set
            {
                // PartyId is neither trimmed nor checked. Only a different value marks the object
                // dirty.
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        public string ContactMechanismPurpose
        {
            get { return _contactMechanismPurpose; }
            set
            {
                // Null becomes an empty string, but unlike the other text setters the purpose is
                // not trimmed.
                if (value == null) value = string.Empty;
                if (!_contactMechanismPurpose.Equals(value))
                {
                    _contactMechanismPurpose = value;
                    PropertyHasChanged("ContactMechanismPurpose");
                }
            }
        }

        public string Attention
        {
            get { return _attention; }
            set
            {
                if (value == null) value = string.Empty;
                // Trimming happens before the compare. Assigning "  Smith " when "Smith" is stored
                // counts as no change and leaves the object clean.
                value = value.Trim();
                if (!_attention.Equals(value))
                {
                    _attention = value;
                    PropertyHasChanged("Attention");
                }
            }
        }

        public string Address1
        {
            get { return _address1; }
            set
            {
                if (value == null) value = string.Empty;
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

        public string AreaCode
        {
            get { return _areaCode; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_areaCode.Equals(value))
                {
                    _areaCode = value;
                    PropertyHasChanged("AreaCode");
                }
            }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_phoneNumber.Equals(value))
                {
                    _phoneNumber = value;
                    PropertyHasChanged("PhoneNumber");
                }
            }
        }

        public bool IsPrimary
        {
            // Read-only. Its value comes only from the fetched row and is never sent by
            // AddParameters.
            get { return _isPrimary; }
        }

        /// <summary>
        /// Each new object gets its own negative id, so unsaved ShipTos in one list do not compare
        /// equal to each other.
        /// </summary>
        protected override object GetIdValue()
        {
            return _contactMechanismId;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Only maximum lengths are checked, so empty values are valid. A 61-character City or an
        /// 11-character AreaCode breaks a rule.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactMechanismPurpose", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Attention", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 60));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PostalCode", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("County", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Country", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AreaCode", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PhoneNumber", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        internal static ShipTo NewShipTo()
        {
            return new ShipTo();
        }

        internal static ShipTo GetShipTo(SafeDataReader dr)
        {
            return new ShipTo(dr);
        }

        private ShipTo()
        { /* Require use of factory method */
            // Rules are checked at once, so IsValid and the broken rules reflect the default
            // values before anything is edited.
            ValidationRules.CheckRules();
            MarkAsChild();
            // Interlocked.Decrement updates the shared counter atomically, so objects created on
            // different threads still get distinct ids. The counter is never reset, so ids keep
            // falling across all lists in the process.
            _contactMechanismId = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        private ShipTo(SafeDataReader dr)
        {
            // A loaded object keeps its database id and does not touch the temporary counter.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // SafeDataReader turns a NULL column into an empty string. A text value that
            // AddParameters stored as NULL therefore comes back here as "".
            _contactMechanismId = dr.GetInt32("Contact_Mechanism_ID");
            _partyId = dr.GetInt32("Party_ID");
            _contactMechanismType = dr.GetString("ContactMechanismType");
            _contactMechanismPurpose = dr.GetString("ContactMechanismPurpose");
            _attention = dr.GetString("Attention");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _city = dr.GetString("City");
            _state = dr.GetString("State");
            _postalCode = dr.GetString("Postal_Code");
            _county = dr.GetString("County");
            _country = dr.GetString("Country");
            _areaCode = dr.GetString("Area_Code");
            _phoneNumber = dr.GetString("Phone_Number");
            _isPrimary = dr.GetBoolean("IsPrimary");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // MarkOld makes the row count as existing and clean. Checking rules afterwards flags
            // stored data that breaks the length limits.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            // Clean objects are skipped, so saving a list sends commands only for changed rows.
            if (!IsDirty) return;

            // Stamped before AddParameters so the command carries the saving user and time.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the command wait without limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddShipTo";
                AddParameters(cm);
                // The temporary negative id only fixes the parameter's type. The procedure writes
                // the new id into it, and the id is read back right after the command runs.
                cm.Parameters.AddWithValue("@NewContact_Mechanism_ID", _contactMechanismId);
                cm.Parameters["@NewContact_Mechanism_ID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _contactMechanismId = (int)cm.Parameters["@NewContact_Mechanism_ID"].Value;
            }
            // The object is now old and clean, so a second save without edits does nothing.
            MarkOld();
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateShipTo";
                // The id the database returned on insert picks the row. AddParameters adds the
                // remaining values.
                cm.Parameters.AddWithValue("@Contact_Mechanism_ID", _contactMechanismId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            // Type and party are always sent. Each empty text field is sent as NULL, so an empty
            // Address2 is stored as NULL and Fetch later reads it back as an empty string.
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@ContactMechanismType", _contactMechanismType);
            if (_contactMechanismPurpose.Length > 0) { cm.Parameters.AddWithValue("@ContactMechanismPurpose", _contactMechanismPurpose); } else { cm.Parameters.AddWithValue("@ContactMechanismPurpose", DBNull.Value); }
            if (_attention.Length > 0) { cm.Parameters.AddWithValue("@Attention", _attention); } else { cm.Parameters.AddWithValue("@Attention", DBNull.Value); }
            if (_address1.Length > 0) { cm.Parameters.AddWithValue("@Address1", _address1); } else { cm.Parameters.AddWithValue("@Address1", DBNull.Value); }
            if (_address2.Length > 0) { cm.Parameters.AddWithValue("@Address2", _address2); } else { cm.Parameters.AddWithValue("@Address2", DBNull.Value); }
            if (_city.Length > 0) { cm.Parameters.AddWithValue("@City", _city); } else { cm.Parameters.AddWithValue("@City", DBNull.Value); }
            if (_state.Length > 0) { cm.Parameters.AddWithValue("@State", _state); } else { cm.Parameters.AddWithValue("@State", DBNull.Value); }
            if (_postalCode.Length > 0) { cm.Parameters.AddWithValue("@Postal_Code", _postalCode); } else { cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value); }
            if (_county.Length > 0) { cm.Parameters.AddWithValue("@County", _county); } else { cm.Parameters.AddWithValue("@County", DBNull.Value); }
            if (_country.Length > 0) { cm.Parameters.AddWithValue("@Country", _country); } else { cm.Parameters.AddWithValue("@Country", DBNull.Value); }
            if (_areaCode.Length > 0) { cm.Parameters.AddWithValue("@Area_Code", _areaCode); } else { cm.Parameters.AddWithValue("@Area_Code", DBNull.Value); }
            if (_phoneNumber.Length > 0) { cm.Parameters.AddWithValue("@Phone_Number", _phoneNumber); } else { cm.Parameters.AddWithValue("@Phone_Number", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue gives DBNull for an empty date and the date otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// Only an existing row that is dirty is deleted; a new object never reached the database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!this.IsDirty) return;
            if (this.IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteContactMechanism";
                cm.Parameters.AddWithValue("@Contact_Mechanism_ID", _contactMechanismId);
                cm.ExecuteNonQuery();
            }
            // MarkNew makes the object count as new again, so a repeated DeleteSelf stops at the
            // IsNew check instead of running the delete twice.
            this.MarkNew();
        }

        #endregion
    }
}
