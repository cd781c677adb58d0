/*
 * Models one e-mail contact mechanism of a party as an editable CSLA child object. NewEmail builds
 * an unsaved item with a negative temporary id, while GetEmail fills one from the current reader
 * row and marks it old. The parent list calls Insert, Update or DeleteSelf with its open
 * connection. Insert swaps the temporary id for the key that AddEmail returns, and every write
 * stamps the current user and time first. Setters keep strings non-null, so AddParameters can map
 * empty text to a database null.
 */
using System;
using Csla;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One e-mail address of a party (editable child of Emails).
    /// A contact mechanism of type "Email", saved on the connection its parent list passes in.
    /// </summary>
    [Serializable()]
    public class Email : BusinessBase<Email>
    {
        #region Business Methods

        /// <summary>
        /// Each new unsaved Email takes the next lower value, so temporary ids run -1, -2, -3 and
        /// never collide with database ids.
        /// </summary>
        private static int _lastId;

        /// <summary>
        /// This is negative while the item is new (see _lastId) and the database key once it is
        /// fetched or inserted. GetIdValue returns it as the CSLA identity.
        /// </summary>
        private int _contactMechanismId;
        private int _partyId;
        /// <summary>
        /// No setter changes this field; only Fetch overwrites it, so new items are stored with
        /// type Email.
        /// </summary>
        private string _contactMechanismType = "Email";
        private string _contactMechanismPurpose = "Business";
        private string _electronicAddress = string.Empty;
        private bool _isPrimary;
        /// <summary>
        /// Defaults to the current CSLA user and time. Insert and Update stamp both again just
        /// before writing.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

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
                // Only a real change calls PropertyHasChanged, which marks the object dirty and
                // reruns its rules. Assigning the same value leaves IsDirty untouched.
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
                // Null becomes empty, so neither Equals nor the Length test in AddParameters ever
                // meets null.
                if (value == null) value = string.Empty;
                if (!_contactMechanismPurpose.Equals(value))
                {
                    _contactMechanismPurpose = value;
                    PropertyHasChanged("ContactMechanismPurpose");
                }
            }
        }

        public string ElectronicAddress
        {
            get { return _electronicAddress; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_electronicAddress.Equals(value))
                {
                    _electronicAddress = value;
                    PropertyHasChanged("ElectronicAddress");
                }
            }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
        }

        protected override object GetIdValue()
        {
            return _contactMechanismId;
        }

        #endregion

        #region Validation Rules

        private void AddCommonRules()
        {
            // Text longer than 50 or 255 characters breaks a rule and makes the object invalid.
            // The text is not cut short.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactMechanismPurpose", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ElectronicAddress", 255));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        internal static Email NewEmail()
        {
            return new Email();
        }

        internal static Email GetEmail(SafeDataReader dr)
        {
            return new Email(dr);
        }

        private Email()
        { /* Require use of factory method */
            // Rules run at once, so a new item reports any broken rule before anyone edits it.
            ValidationRules.CheckRules();
            MarkAsChild();
            // Interlocked keeps the shared counter correct across threads: the first new item gets
            // -1, the next -2.
            _contactMechanismId = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        private Email(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _contactMechanismId = dr.GetInt32("Contact_Mechanism_ID");
            _partyId = dr.GetInt32("Party_ID");
            _contactMechanismType = dr.GetString("ContactMechanismType");
            _contactMechanismPurpose = dr.GetString("ContactMechanismPurpose");
            _electronicAddress = dr.GetString("Electronic_Address");
            _isPrimary = dr.GetBoolean("IsPrimary");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Reuses the empty-date convention of the field's default for a null column.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // MarkOld clears IsNew and the dirty flag. An untouched fetched item is therefore
            // skipped by Insert, Update and DeleteSelf.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            // A clean item is not written. A freshly created item counts as dirty in CSLA, so it
            // still reaches the database.
            if (!IsDirty) return;

            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddEmail";
                AddParameters(cm);
                cm.Parameters.AddWithValue("@NewContact_Mechanism_ID", _contactMechanismId);
                cm.Parameters["@NewContact_Mechanism_ID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _contactMechanismId = (int)cm.Parameters["@NewContact_Mechanism_ID"].Value;
            }
            // After MarkOld, a later save calls Update instead of Insert.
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
                cm.CommandText = "UpdateEmail";
                // The key is added before the shared parameters; SqlClient binds stored-procedure
                // parameters by name.
                cm.Parameters.AddWithValue("@Contact_Mechanism_ID", _contactMechanismId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@ContactMechanismType", _contactMechanismType);
            // An empty purpose or address is sent as DBNull, so a blank string is stored as a
            // database null.
            if (_contactMechanismPurpose.Length > 0) { cm.Parameters.AddWithValue("@ContactMechanismPurpose", _contactMechanismPurpose); } else { cm.Parameters.AddWithValue("@ContactMechanismPurpose", DBNull.Value); }
            if (_electronicAddress.Length > 0) { cm.Parameters.AddWithValue("@Electronic_Address", _electronicAddress); } else { cm.Parameters.AddWithValue("@Electronic_Address", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue turns an empty SmartDate into DBNull.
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
            // MarkNew flags the object as new and dirty again. Saving it once more would insert a
            // fresh row rather than update the deleted one.
            this.MarkNew();
        }

        #endregion
    }
}
