/*
 * Holds one rental operator record as a CSLA child business object: name, address, phone, DL
 * details, birth date, an inactive flag and audit fields. A parent list loads and saves it.
 * NewRentalOperator runs every validation rule on the empty fields; GetRentalOperator copies one
 * SafeDataReader row into the fields and marks the object as old. Property setters check write
 * permission and turn null strings into empty ones. They call PropertyHasChanged only when the
 * value really differs, which marks the object dirty and reruns that property's rules. The parent
 * later calls Insert, Update or DeleteSelf with an open SqlTransaction; each runs a stored
 * procedure on that transaction's connection, sending empty strings as DBNull, and then resets the
 * new/old state.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// This is a generated <see cref="RentalOperator"/> business object.
    /// </summary>
    [Serializable()]
    public class RentalOperator : BusinessBase<RentalOperator>
    {
        #region Business Properties

        private Guid _gSurrogateKey = Guid.NewGuid();
        /// <summary>
        /// Unlike most properties, this one runs no read or write permission check and never calls
        /// PropertyHasChanged, so assigning it does not mark the object dirty or trigger rules.
        /// </summary>
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }

        private int _databaseID;
        /// <summary>
        /// DataObjectField(true, true) marks this as primary key and identity for data-binding
        /// tools; the property has no setter, so only fetch and insert change it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                // Passing true asks CSLA to throw, rather than return false, when the current user
                // may not read the property.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        /// <summary>
        /// Sent unchanged to both procedures; no rule checks it, so 0 is accepted.
        /// </summary>
        private int _customerID;
        public int CustomerID
        {
            get
            {
                CanReadProperty("CustomerID", true);
                return _customerID;
            }
            set
            {
                CanWriteProperty("CustomerID", true);
                // The equality test keeps a repeated assignment of the same value from marking the
                // object dirty or rerunning rules.
                if (!_customerID.Equals(value))
                {
                    _customerID = value;
                    // PropertyHasChanged marks the object dirty, reruns the rules registered under
                    // "CustomerID" and raises the change notification used by data binding.
                    PropertyHasChanged("CustomerID");
                }
            }
        }

        private int _creationID;
        public int CreationID
        {
            get
            {
                CanReadProperty("CreationID", true);
                return _creationID;
            }
            set
            {
                CanWriteProperty("CreationID", true);
                if (!_creationID.Equals(value))
                {
                    _creationID = value;
                    PropertyHasChanged("CreationID");
                }
            }
        }

        private string _prefix = string.Empty;
        public string Prefix
        {
            get
            {
                CanReadProperty("Prefix", true);
                return _prefix;
            }
            set
            {
                CanWriteProperty("Prefix", true);
                // Null is turned into empty so the field is never null; the later Equals call and
                // the Length checks in the parameter builders depend on that. Prefix is stored
                // without trimming.
                if (value == null) value = string.Empty;
                if (!_prefix.Equals(value))
                {
                    _prefix = value;
                    PropertyHasChanged("Prefix");
                }
            }
        }

        private string _firstName = string.Empty;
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
                // First and last names are trimmed before comparison, so " Ann " is stored as
                // "Ann", and a name of only spaces becomes empty and fails the StringRequired
                // rule.
                value = value.Trim();
                if (!_firstName.Equals(value))
                {
                    _firstName = value;
                    PropertyHasChanged("FirstName");
                }
            }
        }

        private string _middleName = string.Empty;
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
                // Unlike first and last names, the middle name, suffix and the remaining string
                // fields are stored untrimmed, so leading or trailing spaces count toward their
                // length limits.
                if (value == null) value = string.Empty;
                if (!_middleName.Equals(value))
                {
                    _middleName = value;
                    PropertyHasChanged("MiddleName");
                }
            }
        }

        private string _lastName = string.Empty;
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
                // Same trimming as FirstName; an all-space last name ends up empty and so fails
                // the required rule.
                value = value.Trim();
                if (!_lastName.Equals(value))
                {
                    _lastName = value;
                    PropertyHasChanged("LastName");
                }
            }
        }

        private string _suffix = string.Empty;
        public string Suffix
        {
            get
            {
                CanReadProperty("Suffix", true);
                return _suffix;
            }
            set
            {
                CanWriteProperty("Suffix", true);
                if (value == null) value = string.Empty;
                if (!_suffix.Equals(value))
                {
                    _suffix = value;
                    PropertyHasChanged("Suffix");
                }
            }
        }

        private string _address1 = string.Empty;
        public string Address1
        {
            get
            {
                CanReadProperty("Address1", true);
                return _address1;
            }
            set
            {
                CanWriteProperty("Address1", true);
                if (value == null) value = string.Empty;
                if (!_address1.Equals(value))
                {
                    _address1 = value;
                    PropertyHasChanged("Address1");
                }
            }
        }

        private string _address2 = string.Empty;
        public string Address2
        {
            get
            {
                CanReadProperty("Address2", true);
                return _address2;
            }
            set
            {
                CanWriteProperty("Address2", true);
                if (value == null) value = string.Empty;
                if (!_address2.Equals(value))
                {
                    _address2 = value;
                    PropertyHasChanged("Address2");
                }
            }
        }

        private string _city = string.Empty;
        public string City
        {
            get
            {
                CanReadProperty("City", true);
                return _city;
            }
            set
            {
                CanWriteProperty("City", true);
                if (value == null) value = string.Empty;
                if (!_city.Equals(value))
                {
                    _city = value;
                    PropertyHasChanged("City");
                }
            }
        }

        private string _state = string.Empty;
        public string State
        {
            get
            {
                CanReadProperty("State", true);
                return _state;
            }
            set
            {
                CanWriteProperty("State", true);
                if (value == null) value = string.Empty;
                if (!_state.Equals(value))
                {
                    _state = value;
                    PropertyHasChanged("State");
                }
            }
        }

        private string _zip = string.Empty;
        public string Zip
        {
            get
            {
                CanReadProperty("Zip", true);
                return _zip;
            }
            set
            {
                CanWriteProperty("Zip", true);
                if (value == null) value = string.Empty;
                if (!_zip.Equals(value))
                {
                    _zip = value;
                    PropertyHasChanged("Zip");
                }
            }
        }

        private string _areaCode = string.Empty;
        public string AreaCode
        {
            get
            {
                CanReadProperty("AreaCode", true);
                return _areaCode;
            }
            set
            {
                CanWriteProperty("AreaCode", true);
                if (value == null) value = string.Empty;
                if (!_areaCode.Equals(value))
                {
                    _areaCode = value;
                    PropertyHasChanged("AreaCode");
                }
            }
        }

        private string _phoneNumber = string.Empty;
        public string PhoneNumber
        {
            get
            {
                CanReadProperty("PhoneNumber", true);
                return _phoneNumber;
            }
            set
            {
                CanWriteProperty("PhoneNumber", true);
                if (value == null) value = string.Empty;
                if (!_phoneNumber.Equals(value))
                {
                    _phoneNumber = value;
                    PropertyHasChanged("PhoneNumber");
                }
            }
        }

        private string _extension = string.Empty;
        public string Extension
        {
            get
            {
                CanReadProperty("Extension", true);
                return _extension;
            }
            set
            {
                CanWriteProperty("Extension", true);
                if (value == null) value = string.Empty;
                if (!_extension.Equals(value))
                {
                    _extension = value;
                    PropertyHasChanged("Extension");
                }
            }
        }

        private string _email = string.Empty;
        public string Email
        {
            get
            {
                CanReadProperty("Email", true);
                return _email;
            }
            set
            {
                CanWriteProperty("Email", true);
                if (value == null) value = string.Empty;
                if (!_email.Equals(value))
                {
                    _email = value;
                    PropertyHasChanged("Email");
                }
            }
        }

        private string _other = string.Empty;
        public string Other
        {
            get
            {
                CanReadProperty("Other", true);
                return _other;
            }
            set
            {
                CanWriteProperty("Other", true);
                if (value == null) value = string.Empty;
                if (!_other.Equals(value))
                {
                    _other = value;
                    PropertyHasChanged("Other");
                }
            }
        }

        private string _dLNumber = string.Empty;
        public string DLNumber
        {
            get
            {
                CanReadProperty("DLNumber", true);
                return _dLNumber;
            }
            set
            {
                CanWriteProperty("DLNumber", true);
                if (value == null) value = string.Empty;
                if (!_dLNumber.Equals(value))
                {
                    _dLNumber = value;
                    PropertyHasChanged("DLNumber");
                }
            }
        }

        private string _dLState = string.Empty;
        public string DLState
        {
            get
            {
                CanReadProperty("DLState", true);
                return _dLState;
            }
            set
            {
                CanWriteProperty("DLState", true);
                if (value == null) value = string.Empty;
                if (!_dLState.Equals(value))
                {
                    _dLState = value;
                    PropertyHasChanged("DLState");
                }
            }
        }

        /// <summary>
        /// SmartDate(true) treats an empty date as DateTime.MinValue, so DLExpiration returns
        /// MinValue when no date is set; DLExpiration and DLExpirationString both read and write
        /// this one field.
        /// </summary>
        private SmartDate _dLExpiration = new SmartDate(true);
        public DateTime DLExpiration
        {
            get
            {
                CanReadProperty("DLExpiration", true);
                return _dLExpiration.Date;
            }
            set
            {
                CanWriteProperty("DLExpiration", true);
                // Comparing the SmartDate with the boxed DateTime avoids marking the object dirty
                // when the same date is set again.
                if (!_dLExpiration.Equals((object)value))
                {
                    _dLExpiration.Date = value;
                    PropertyHasChanged("DLExpiration");
                }
            }
        }

        /// <summary>
        /// Text view of the same date as DLExpiration; setting it parses the string into
        /// _dLExpiration, and an empty string clears the date.
        /// </summary>
        public string DLExpirationString
        {
            get
            {
                CanReadProperty("DLExpirationString", true);
                return _dLExpiration.Text;
            }
            set
            {
                CanWriteProperty("DLExpirationString", true);
                // Null is turned into empty, which SmartDate takes as an empty date.
                if (value == null) value = string.Empty;
                if (!_dLExpiration.Equals((object)value))
                {
                    _dLExpiration.Text = value;
                    // The change is reported under the string property's name, not under
                    // DLExpiration.
                    PropertyHasChanged("DLExpirationString");
                }
            }
        }

        private string _dLType = string.Empty;
        public string DLType
        {
            get
            {
                CanReadProperty("DLType", true);
                return _dLType;
            }
            set
            {
                CanWriteProperty("DLType", true);
                if (value == null) value = string.Empty;
                if (!_dLType.Equals(value))
                {
                    _dLType = value;
                    PropertyHasChanged("DLType");
                }
            }
        }

        /// <summary>
        /// Same empty-is-MinValue SmartDate as the DL expiration, shared by BirthDate and
        /// BirthDateString.
        /// </summary>
        private SmartDate _birthDate = new SmartDate(true);
        public DateTime BirthDate
        {
            get
            {
                CanReadProperty("BirthDate", true);
                return _birthDate.Date;
            }
            set
            {
                CanWriteProperty("BirthDate", true);
                if (!_birthDate.Equals((object)value))
                {
                    _birthDate.Date = value;
                    PropertyHasChanged("BirthDate");
                }
            }
        }

        /// <summary>
        /// Text view of _birthDate, parsed on set the same way as DLExpirationString.
        /// </summary>
        public string BirthDateString
        {
            get
            {
                CanReadProperty("BirthDateString", true);
                return _birthDate.Text;
            }
            set
            {
                CanWriteProperty("BirthDateString", true);
                if (value == null) value = string.Empty;
                if (!_birthDate.Equals((object)value))
                {
                    _birthDate.Text = value;
                    PropertyHasChanged("BirthDateString");
                }
            }
        }

        /// <summary>
        /// Defaults to false for a new object; the insert and update builders send DBNull rather
        /// than false when it is false.
        /// </summary>
        private bool _inactive;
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
        /// Captures the current CSLA user's name when the object is constructed; a fetched object
        /// overwrites it from Last_Modified_By, and the save methods send whatever value is held
        /// here without refreshing it.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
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
        /// Defaults to the local time at construction; there is no DateTime setter, so only
        /// LastModifiedDateString or a fetch can change it.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Setting this parses the text into _lastModifiedDate; an empty string clears the date and
        /// then fails the StringRequired rule registered on this name.
        /// </summary>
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
                if (!_lastModifiedDate.Equals((object)value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Loaded from the CustomerName column but never sent to the insert or update procedures;
        /// like gSurrogateKey, its accessors skip permission checks and dirty tracking.
        /// </summary>
        private string _customerName = string.Empty;
        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        /// <summary>
        /// Joins the non-empty name parts with single spaces; for Prefix "Dr", FirstName "Ann",
        /// MiddleName "", LastName "Lee" and Suffix "", the builder holds "Dr Ann Lee " and the
        /// final Trim returns "Dr Ann Lee".
        /// </summary>
        public string OperatorName
        {
            get
            {
                var sb = new System.Text.StringBuilder();

                // Reads the fields directly, so no read permission checks run for the name parts.
                if (_prefix != string.Empty)
                    sb.Append(_prefix + " ");

                if (_firstName != string.Empty)
                    sb.Append(_firstName + " ");

                if (_middleName != string.Empty)
                    sb.Append(_middleName + " ");

                if (_lastName != string.Empty)
                    sb.Append(_lastName + " ");

                if (_suffix != string.Empty)
                    sb.Append(_suffix + " ");

                // Trim removes the trailing space left after the last appended part; when every
                // part is empty, the result is an empty string.
                return sb.ToString().Trim();
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so new objects all report 0 until an
        /// insert assigns the database key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Called by AddBusinessRules after AddCommonRules; it registers no rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Each rule is keyed by the same property name string passed to PropertyHasChanged, so
            // renaming a property requires changing the string here too; for example, State "CAL"
            // has 3 characters and breaks the limit of 2.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Prefix", 10));
            // FirstName is both required and limited to 50 characters; because the setter trims,
            // both checks see the trimmed value.
            ValidationRules.AddRule(CommonRules.StringRequired, "FirstName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FirstName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MiddleName", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Suffix", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address1", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address2", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 2));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Zip", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AreaCode", 3));
            // PhoneNumber allows at most 8 characters, so a value such as "555-1234" fits, while a
            // value that also includes the 3-character area code does not; AreaCode holds that
            // part separately.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PhoneNumber", 8));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Extension", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Email", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Other", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DLNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DLState", 2));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DLType", 50));
            // LastModifiedBy must be non-empty; since it starts as the current identity name, a
            // user with an empty name leaves a new object invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // The last-modified date gets only a required check, through its string property;
            // DLExpiration and BirthDate have no rules at all.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Adds the common and custom business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Registers the common rules first, then the custom ones, which add none.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Allows you to set up authorization rules for this business class.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="RentalOperator"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="RentalOperator"/> object.</returns>
        internal static RentalOperator NewRentalOperator()
        {
            // Internal, so only code in this assembly, such as a parent list, can create new
            // operators.
            return new RentalOperator();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="RentalOperator"/> object from the given Data Reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="RentalOperator"/> object.</returns>
        internal static RentalOperator GetRentalOperator(SafeDataReader dr)
        {
            // Expects the reader to be positioned on a row that contains every column FetchObject
            // reads.
            return new RentalOperator(dr);
        }

        #endregion

        #region Constructor

        private RentalOperator()
        {
            // Running all rules up front makes a new object start invalid, since FirstName and
            // LastName are empty and required; bound controls can show those broken rules before
            // any edit.
            ValidationRules.CheckRules();
            // As a child, this object is saved through its parent's calls to Insert, Update or
            // DeleteSelf rather than on its own.
            MarkAsChild();
        }

        private RentalOperator(SafeDataReader dr)
        {
            // Marked as a child before loading, the same as a newly created object.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Order matters: the fields are filled first, MarkOld then flags the object as existing
        /// and clean, and the rules run last so they judge the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so loading does not count as an edit and a
            // later Update only does work after a real change.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Writes straight to the fields, bypassing the setters, so no permission checks, trimming
        /// or dirty marking happen while loading; SafeDataReader returns empty strings and default
        /// values for NULL columns.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _customerID = dr.GetInt32("CustomerID");
            _creationID = dr.GetInt32("CreationID");
            _prefix = dr.GetString("Prefix");
            _firstName = dr.GetString("FirstName");
            _middleName = dr.GetString("MiddleName");
            _lastName = dr.GetString("LastName");
            _suffix = dr.GetString("Suffix");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _city = dr.GetString("City");
            _state = dr.GetString("State");
            _zip = dr.GetString("Zip");
            _areaCode = dr.GetString("AreaCode");
            _phoneNumber = dr.GetString("PhoneNumber");
            _extension = dr.GetString("Extension");
            _email = dr.GetString("Email");
            _other = dr.GetString("Other");
            _dLNumber = dr.GetString("DLNumber");
            _dLState = dr.GetString("DLState");
            // Passing the field's own EmptyIsMin keeps the empty-date convention of the initial
            // SmartDate when a NULL date is loaded.
            _dLExpiration = dr.GetSmartDate("DLExpiration", _dLExpiration.EmptyIsMin);
            _dLType = dr.GetString("DLType");
            _birthDate = dr.GetSmartDate("BirthDate", _birthDate.EmptyIsMin);
            _inactive = dr.GetBoolean("Inactive");
            // The audit columns use underscored names, unlike the property names.
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _customerName = dr.GetString("CustomerName");
            // The Guid read here replaces the one generated at construction.
            _gSurrogateKey = dr.GetGuid("SurrogateKey");
        }

        /// <summary>
        /// Empty; Fetch still calls it last, after the object's own fields are loaded and checked.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new instance of <see cref="RentalOperator"/> in the database.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        internal void Insert(SqlTransaction tr)
        {
            // A newly created object counts as dirty in CSLA, so this only skips objects that were
            // loaded or saved and not changed since.
            if (!IsDirty) return;

            // The insert must finish before MarkOld, so the object is flagged as existing only
            // after the database key has been read back.
            ExecuteInsert(tr);
            MarkOld();
            // Runs after the row exists, so any child work could use the new key; UpdateChildren
            // does nothing here.
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            // The command shares the caller's connection and transaction, so the caller can roll
            // back the whole save on failure; this method neither commits nor closes the
            // connection.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddRentalOperator";

                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The cast reads the key the procedure wrote to the output parameter; if it comes
                // back as DBNull, the cast throws and _databaseID keeps its old value.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        /// <summary>
        /// Each string field is sent as DBNull when empty, matching the reader, which turns NULL
        /// back into an empty string on fetch, so empty values round-trip as NULL.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@CreationID", _creationID);

            if (_prefix.Length > 0)
                cm.Parameters.AddWithValue("@Prefix", _prefix);
            else
                cm.Parameters.AddWithValue("@Prefix", System.DBNull.Value);

            if (_firstName.Length > 0)
                cm.Parameters.AddWithValue("@FirstName", _firstName);
            else
                cm.Parameters.AddWithValue("@FirstName", System.DBNull.Value);

            if (_middleName.Length > 0)
                cm.Parameters.AddWithValue("@MiddleName", _middleName);
            else
                cm.Parameters.AddWithValue("@MiddleName", System.DBNull.Value);

            if (_lastName.Length > 0)
                cm.Parameters.AddWithValue("@LastName", _lastName);
            else
                cm.Parameters.AddWithValue("@LastName", System.DBNull.Value);


            if (_suffix.Length > 0)
                cm.Parameters.AddWithValue("@Suffix", _suffix);
            else
                cm.Parameters.AddWithValue("@Suffix", System.DBNull.Value);


            if (_address1.Length > 0)
                cm.Parameters.AddWithValue("@Address1", _address1);
            else
                cm.Parameters.AddWithValue("@Address1", System.DBNull.Value);


            if (_address2.Length > 0)
                cm.Parameters.AddWithValue("@Address2", _address2);
            else
                cm.Parameters.AddWithValue("@Address2", System.DBNull.Value);


            if (_city.Length > 0)
                cm.Parameters.AddWithValue("@City", _city);
            else
                cm.Parameters.AddWithValue("@City", System.DBNull.Value);


            if (_state.Length > 0)
                cm.Parameters.AddWithValue("@State", _state);
            else
                cm.Parameters.AddWithValue("@State", System.DBNull.Value);

            if (_zip.Length > 0)
                cm.Parameters.AddWithValue("@Zip", _zip);
            else
                cm.Parameters.AddWithValue("@Zip", System.DBNull.Value);

            if (_areaCode.Length > 0)
                cm.Parameters.AddWithValue("@AreaCode", _areaCode);
            else
                cm.Parameters.AddWithValue("@AreaCode", System.DBNull.Value);

            if (_phoneNumber.Length > 0)
                cm.Parameters.AddWithValue("@PhoneNumber", _phoneNumber);
            else
                cm.Parameters.AddWithValue("@PhoneNumber", System.DBNull.Value);

            if (_extension.Length > 0)
                cm.Parameters.AddWithValue("@Extension", _extension);
            else
                cm.Parameters.AddWithValue("@Extension", System.DBNull.Value);

            if (_email.Length > 0)
                cm.Parameters.AddWithValue("@Email", _email);
            else
                cm.Parameters.AddWithValue("@Email", System.DBNull.Value);

            if (_other.Length > 0)
                cm.Parameters.AddWithValue("@Other", _other);
            else
                cm.Parameters.AddWithValue("@Other", System.DBNull.Value);

            if (_dLNumber.Length > 0)
                cm.Parameters.AddWithValue("@DLNumber", _dLNumber);
            else
                cm.Parameters.AddWithValue("@DLNumber", System.DBNull.Value);

            if (_dLState.Length > 0)
                cm.Parameters.AddWithValue("@DLState", _dLState);
            else
                cm.Parameters.AddWithValue("@DLState", System.DBNull.Value);

            cm.Parameters.AddWithValue("@DLExpiration", _dLExpiration.DBValue);
            if (_dLType.Length > 0)
                cm.Parameters.AddWithValue("@DLType", _dLType);
            else
                cm.Parameters.AddWithValue("@DLType", System.DBNull.Value);

            cm.Parameters.AddWithValue("@BirthDate", _birthDate.DBValue);

            // False is sent as DBNull, and only true is sent as the flag value.
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", System.DBNull.Value);

            // Audit values are sent as held in the fields; nothing here sets LastModifiedBy or
            // LastModifiedDate to the current user or time.
            cm.Parameters.AddWithValue("@SurrogateKey", _gSurrogateKey);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // AddWithValue infers an int parameter from the current _databaseID; marking it Output
            // lets the procedure return the new key, which ExecuteInsert reads after running.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="RentalOperator"/> object.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        internal void Update(SqlTransaction tr)
        {
            // Returns early when nothing changed, so calling Update on a clean object makes no
            // database call.
            if (!IsDirty) return;

            // The update procedure runs only when base.IsDirty is set, while UpdateChildren runs
            // whenever the first check has passed.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                // After a successful update the object is clean again, so a second Update without
                // edits does nothing.
                MarkOld();
            }

            UpdateChildren(tr);
        }

        /// <summary>
        /// Same transaction handling as ExecuteInsert; no output parameter is read, and the
        /// procedure's row count is ignored.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalOperator";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@CreationID", _creationID);


            if (_prefix.Length > 0)
                cm.Parameters.AddWithValue("@Prefix", _prefix);
            else
                cm.Parameters.AddWithValue("@Prefix", System.DBNull.Value);

            if (_firstName.Length > 0)
                cm.Parameters.AddWithValue("@FirstName", _firstName);
            else
                cm.Parameters.AddWithValue("@FirstName", System.DBNull.Value);

            if (_middleName.Length > 0)
                cm.Parameters.AddWithValue("@MiddleName", _middleName);
            else
                cm.Parameters.AddWithValue("@MiddleName", System.DBNull.Value);

            if (_lastName.Length > 0)
                cm.Parameters.AddWithValue("@LastName", _lastName);
            else
                cm.Parameters.AddWithValue("@LastName", System.DBNull.Value);


            if (_suffix.Length > 0)
                cm.Parameters.AddWithValue("@Suffix", _suffix);
            else
                cm.Parameters.AddWithValue("@Suffix", System.DBNull.Value);


            if (_address1.Length > 0)
                cm.Parameters.AddWithValue("@Address1", _address1);
            else
                cm.Parameters.AddWithValue("@Address1", System.DBNull.Value);


            if (_address2.Length > 0)
                cm.Parameters.AddWithValue("@Address2", _address2);
            else
                cm.Parameters.AddWithValue("@Address2", System.DBNull.Value);


            if (_city.Length > 0)
                cm.Parameters.AddWithValue("@City", _city);
            else
                cm.Parameters.AddWithValue("@City", System.DBNull.Value);


            if (_state.Length > 0)
                cm.Parameters.AddWithValue("@State", _state);
            else
                cm.Parameters.AddWithValue("@State", System.DBNull.Value);

            if (_zip.Length > 0)
                cm.Parameters.AddWithValue("@Zip", _zip);
            else
                cm.Parameters.AddWithValue("@Zip", System.DBNull.Value);

            if (_areaCode.Length > 0)
                cm.Parameters.AddWithValue("@AreaCode", _areaCode);
            else
                cm.Parameters.AddWithValue("@AreaCode", System.DBNull.Value);

            if (_phoneNumber.Length > 0)
                cm.Parameters.AddWithValue("@PhoneNumber", _phoneNumber);
            else
                cm.Parameters.AddWithValue("@PhoneNumber", System.DBNull.Value);

            if (_extension.Length > 0)
                cm.Parameters.AddWithValue("@Extension", _extension);
            else
                cm.Parameters.AddWithValue("@Extension", System.DBNull.Value);

            if (_email.Length > 0)
                cm.Parameters.AddWithValue("@Email", _email);
            else
                cm.Parameters.AddWithValue("@Email", System.DBNull.Value);

            if (_other.Length > 0)
                cm.Parameters.AddWithValue("@Other", _other);
            else
                cm.Parameters.AddWithValue("@Other", System.DBNull.Value);

            if (_dLNumber.Length > 0)
                cm.Parameters.AddWithValue("@DLNumber", _dLNumber);
            else
                cm.Parameters.AddWithValue("@DLNumber", System.DBNull.Value);

            if (_dLState.Length > 0)
                cm.Parameters.AddWithValue("@DLState", _dLState);
            else
                cm.Parameters.AddWithValue("@DLState", System.DBNull.Value);

            cm.Parameters.AddWithValue("@DLExpiration", _dLExpiration.DBValue);
            if (_dLType.Length > 0)
                cm.Parameters.AddWithValue("@DLType", _dLType);
            else
                cm.Parameters.AddWithValue("@DLType", System.DBNull.Value);

            cm.Parameters.AddWithValue("@BirthDate", _birthDate.DBValue);

            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", System.DBNull.Value);

            cm.Parameters.AddWithValue("@SurrogateKey", _gSurrogateKey);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="RentalOperator"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // Skips objects that are not dirty; in CSLA, marking an object deleted also marks it
            // dirty, so a deleted object gets past this check.
            if (!IsDirty) return;
            // A new object has no row yet, so there is nothing to delete.
            if (IsNew) return;
            ExecuteDelete(tr);
            // MarkNew flags the object as new again once its row is gone, so it is treated as
            // unsaved from then on.
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalOperator";
                // Only the key is sent; the row is identified by the DatabaseID assigned at insert
                // or fetch.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }

        
        #endregion
    }
}
