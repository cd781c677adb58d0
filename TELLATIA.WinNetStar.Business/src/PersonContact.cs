/*
 * Holds one person contact record: name, phone, fax, mobile, address, birth date, two license
 * entries and audit fields, and loads it from and writes it to the database through stored
 * procedures. Setters normalize their input and call PropertyHasChanged, which marks the object
 * dirty and reruns the length and required rules registered in AddCommonRules. A contact is built
 * either empty with a temporary negative id, or from a SafeDataReader row through Fetch. Insert or
 * Update then send the current field values as procedure parameters and call MarkOld. DeleteSelf
 * removes the row by ContactMechanismId and marks the object new again.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Csla moves business objects through its data portal and takes undo snapshots by serializing
    /// them, so this attribute is required for the class and every field it holds, including the
    /// SmartDate fields.
    /// </summary>
    [Serializable()]
    public class PersonContact : BusinessBase<PersonContact>
    {
        #region Common Properties and Method

        bool _attended;
        public bool Attended
        {
            get { return _attended; }
            set { _attended = value; }
        }

        /// <summary>
        /// ContactType and the other setters in this region store the value exactly as given,
        /// without the null replacement or trimming that the setters in the next region apply.
        /// </summary>
        private string _contactType = string.Empty;
        public string ContactType
        {
            get { return _contactType; }
            set
            {
                _contactType = value;
                PropertyHasChanged("ContactType");
            }
        }

        /// <summary>
        /// Joins the raw first and last name fields with one space between them, even when either
        /// is empty. For example, FirstName "" and LastName "Smith" give " Smith", and two empty
        /// names give a single space.
        /// </summary>
        public string CompleteName
        {
            get
            {
                return this._firstName + " " + this._lastName;
            }
        }
        /// <summary>
        /// Builds the text one part at a time and skips any empty part. For example, area "212",
        /// number "5551234" and extension "12" give "(212) 5551234 ext. 12". An area code alone
        /// gives "(212) " with a trailing space, and all three empty give an empty string.
        /// </summary>
        public string CompletePhoneNumber
        {
            get
            {
                string myPhoneNumber = string.Empty;
                if (!string.IsNullOrEmpty(this._areaCode))
                {
                    myPhoneNumber = "(" + this._areaCode.Trim() + ") ";
                }
                if (!string.IsNullOrEmpty(this._phoneNumber))
                {
                    myPhoneNumber = myPhoneNumber + this._phoneNumber.Trim();
                }
                if (!string.IsNullOrEmpty(this._extension))
                {
                    myPhoneNumber = myPhoneNumber + " ext. " + this._extension.Trim();
                }
                return myPhoneNumber;
            }
        }
        /// <summary>
        /// Follows the same steps as CompletePhoneNumber but has no extension part. For example,
        /// "212" and "5559876" give "(212) 5559876", and only a number gives "5559876" with no
        /// parentheses.
        /// </summary>
        public string CompleteFaxNumber
        {
            get
            {
                string myFaxNumber = string.Empty;
                if (!string.IsNullOrEmpty(this._faxAreaCode))
                {
                    myFaxNumber = "(" + this._faxAreaCode.Trim() + ") ";
                }
                if (!string.IsNullOrEmpty(this._faxPhoneNumber))
                {
                    myFaxNumber = myFaxNumber + this._faxPhoneNumber.Trim();
                }
                return myFaxNumber;
            }
        }


        private string _mobileAreaCode = string.Empty;
        public string MobileAreaCode
        {
            get { return _mobileAreaCode; }
            set
            {
                _mobileAreaCode = value;
                PropertyHasChanged("MobileAreaCode");
            }
        }

        private string _mobilePhoneNumber = string.Empty;
        public string MobilePhoneNumber
        {
            get { return _mobilePhoneNumber; }
            set
            {
                _mobilePhoneNumber = value;
                PropertyHasChanged("MobilePhoneNumber");
            }
        }


        /// <summary>
        /// Area "646" and number "5550000" give "(646) 5550000". The parts are trimmed here,
        /// because MobileAreaCode and MobilePhoneNumber store untrimmed values.
        /// </summary>
        public string CompleteMobileNumber
        {
            get
            {
                string myMobileNumber = string.Empty;

                if (!string.IsNullOrEmpty(this._mobileAreaCode))
                {
                    myMobileNumber = "(" + this._mobileAreaCode.Trim() + ") ";
                }
                if (!string.IsNullOrEmpty(this._mobilePhoneNumber))
                {
                    myMobileNumber = myMobileNumber + this._mobilePhoneNumber.Trim();
                }

                return myMobileNumber;
            }
        }



        bool _inactive;
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                _inactive = value;
                PropertyHasChanged("Inactive");
            }
        }

        /// <summary>
        /// The address fields have no validation rule. On insert and update they are sent exactly
        /// as stored, so an empty address is saved as an empty string rather than as NULL.
        /// </summary>
        private string _address1 = string.Empty;
        public string Address1
        {
            get { return _address1; }
            set
            {
                _address1 = value;
                PropertyHasChanged("Address1");
            }
        }

        private string _address2 = string.Empty;
        public string Address2
        {
            get { return _address2; }
            set
            {
                _address2 = value;
                PropertyHasChanged("Address2");
            }
        }

        private string _city = string.Empty;
        public string City
        {
            get { return _city; }
            set
            {
                _city = value;
                PropertyHasChanged("City");
            }
        }

        private string _state = string.Empty;
        public string State
        {
            get { return _state; }
            set
            {
                _state = value;
                PropertyHasChanged("State");
            }
        }

        private string _postalCode = string.Empty;
        public string PostalCode
        {
            get { return _postalCode; }
            set
            {
                _postalCode = value;
                PropertyHasChanged("PostalCode");
            }
        }

        private string _county = string.Empty;
        public string County
        {
            get { return _county; }
            set
            {
                _county = value;
                PropertyHasChanged("County");
            }
        }

        private string _country = string.Empty;
        public string Country
        {
            get { return _country; }
            set
            {
                _country = value;
                PropertyHasChanged("Country");
            }
        }

        /// <summary>
        /// With emptyIsMin set to false, an empty SmartDate stands for the latest possible date
        /// rather than the earliest. An empty DOB therefore reads as DateTime.MaxValue through the
        /// DOB property, while DOBString reads as empty text.
        /// </summary>
        Csla.SmartDate _dob = new Csla.SmartDate(false);
        public System.DateTime DOB
        {
            get { return _dob.Date; }
        }
        /// <summary>
        /// DOB is read-only, so this text property is the only way to set the birth date. The text
        /// is parsed by SmartDate, and an empty string makes the date empty again.
        /// </summary>
        public string DOBString
        {
            get { return _dob.Text; }
            set
            {
                // A null value is changed to an empty string so that clearing a bound field
                // empties the date instead of passing null to the SmartDate.
                if (value == null) value = string.Empty;
                // The date is only changed, and the object only marked dirty, when the SmartDate
                // does not equal the incoming text.
                if (!_dob.Equals(value))
                {
                    _dob.Text = value;
                    PropertyHasChanged("DOBString");

                }
            }
        }


        /// <summary>
        /// The license type ids are plain ints. FetchObject reads them with GetInt32, and they are
        /// sent unchanged on insert and update, so an unset id is stored as 0.
        /// </summary>
        private int _primaryLicenseTypeId;
        public int PrimaryLicenseTypeId
        {
            get { return _primaryLicenseTypeId; }
            set
            {
                _primaryLicenseTypeId = value;
                PropertyHasChanged("PrimaryLicenseTypeId");
            }
        }

        private int _secondaryLicenseTypeId;
        public int SecondaryLicenseTypeId
        {
            get { return _secondaryLicenseTypeId; }
            set
            {
                _secondaryLicenseTypeId = value;
                PropertyHasChanged("SecondaryLicenseTypeId");
            }
        }

        private string _primaryLicenseType = string.Empty;
        public string PrimaryLicenseType
        {
            get { return _primaryLicenseType; }
            set
            {
                _primaryLicenseType = value;
                PropertyHasChanged("PrimaryLicenseType");
            }
        }

        private string _primaryLicenseNumber = string.Empty;
        public string PrimaryLicenseNumber
        {
            get { return _primaryLicenseNumber; }
            set
            {
                _primaryLicenseNumber = value;
                PropertyHasChanged("PrimaryLicenseNumber");
            }
        }

        private string _primaryLicenseState = string.Empty;
        public string PrimaryLicenseState
        {
            get { return _primaryLicenseState; }
            set
            {
                _primaryLicenseState = value;
                PropertyHasChanged("PrimaryLicenseState");
            }
        }

        /// <summary>
        /// This date and SecondaryLicenseExpires follow the same pattern as DOB: empty stands for
        /// the latest date, the text property is the only setter, and DBValue decides what the
        /// database receives.
        /// </summary>
        Csla.SmartDate _primaryLicenseExpires = new Csla.SmartDate(false);
        public System.DateTime PrimaryLicenseExpires
        {
            get { return _primaryLicenseExpires.Date; }
        }
        public string PrimaryLicenseExpiresString
        {
            get { return _primaryLicenseExpires.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_primaryLicenseExpires.Equals(value))
                {
                    _primaryLicenseExpires.Text = value;
                    PropertyHasChanged("PrimaryLicenseExpiresString");
                }
            }
        }

        private string _secondaryLicenseType = string.Empty;
        public string SecondaryLicenseType
        {
            get { return _secondaryLicenseType; }
            set
            {
                _secondaryLicenseType = value;
                PropertyHasChanged("SecondaryLicenseType");
            }
        }

        private string _secondaryLicenseNumber = string.Empty;
        public string SecondaryLicenseNumber
        {
            get { return _secondaryLicenseNumber; }
            set
            {
                _secondaryLicenseNumber = value;
                PropertyHasChanged("SecondaryLicenseNumber");
            }
        }

        private string _secondaryLicenseState = string.Empty;
        public string SecondaryLicenseState
        {
            get { return _secondaryLicenseState; }
            set
            {
                _secondaryLicenseState = value;
                PropertyHasChanged("SecondaryLicenseState");
            }
        }
        Csla.SmartDate _secondaryLicenseExpires = new Csla.SmartDate(false);
        public System.DateTime SecondaryLicenseExpires
        {
            get { return _secondaryLicenseExpires.Date; }
        }
        public string SecondaryLicenseExpiresString
        {
            get { return _secondaryLicenseExpires.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_secondaryLicenseExpires.Equals(value))
                {
                    _secondaryLicenseExpires.Text = value;
                    PropertyHasChanged("SecondaryLicenseExpiresString");
                }
            }
        }

        #endregion

        #region Business Properties and Methods
        //declare members
        private static int _lastId;
        /// <summary>
        /// The only assignments to this field are in the constructor, FetchObject and
        /// ExecuteInsert, so callers can read the id but never choose it.
        /// </summary>
        private int _contactMechanismId;
        /// <summary>
        /// Marks the property as the primary key, and not an identity column, for data-source
        /// designers and ObjectDataSource binding.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int ContactMechanismId
        {
            get { return this._contactMechanismId; }
        }


        private int _partyId;
        public int PartyId
        {
            get { return this._partyId; }
            set
            {
                // Assigning the current value again does not call PropertyHasChanged, so binding
                // code that writes back an unchanged id leaves IsDirty as it was.
                if (!_partyId.Equals(value))
                {
                    this._partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }


        private string _contactMechanismType = string.Empty;
        public string ContactMechanismType
        {
            get { return this._contactMechanismType; }
            set
            {
                // A null value is stored as an empty string. Because the field is never null, the
                // Equals call and the Length checks in AddInsertParameters and AddUpdateParameters
                // can be made on it without a null check.
                if (value == null) value = string.Empty;
                if (!_contactMechanismType.Equals(value))
                {
                    this._contactMechanismType = value;
                    PropertyHasChanged("ContactMechanismType");
                }
            }
        }


        private string _contactMechanismPurpose = string.Empty;
        public string ContactMechanismPurpose
        {
            get { return this._contactMechanismPurpose; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_contactMechanismPurpose.Equals(value))
                {
                    this._contactMechanismPurpose = value;
                    PropertyHasChanged("ContactMechanismPurpose");
                }
            }
        }


        private string _title = string.Empty;
        public string Title
        {
            get { return this._title; }
            set
            {
                // The value is trimmed before the comparison. Setting "  Dr " when "Dr" is stored
                // therefore counts as no change and raises no notification.
                if (value == null) value = string.Empty;
                // Because trimming happens before the value is stored, the length rule for Title
                // counts only the trimmed characters.
                value = value.Trim();
                if (!_title.Equals(value))
                {
                    this._title = value;
                    PropertyHasChanged("Title");
                }
            }
        }


        private string _prefix = string.Empty;
        public string Prefix
        {
            get { return this._prefix; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_prefix.Equals(value))
                {
                    this._prefix = value;
                    PropertyHasChanged("Prefix");
                }
            }
        }


        private string _lastName = string.Empty;
        public string LastName
        {
            get { return this._lastName; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_lastName.Equals(value))
                {
                    this._lastName = value;
                    PropertyHasChanged("LastName");
                }
            }
        }


        private string _firstName = string.Empty;
        public string FirstName
        {
            get { return this._firstName; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_firstName.Equals(value))
                {
                    this._firstName = value;
                    PropertyHasChanged("FirstName");
                }
            }
        }


        private string _middleName = string.Empty;
        public string MiddleName
        {
            get { return this._middleName; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_middleName.Equals(value))
                {
                    this._middleName = value;
                    PropertyHasChanged("MiddleName");
                }
            }
        }


        private string _suffix = string.Empty;
        public string Suffix
        {
            get { return this._suffix; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_suffix.Equals(value))
                {
                    this._suffix = value;
                    PropertyHasChanged("Suffix");
                }
            }
        }


        /// <summary>
        /// Trimming runs before the 3-character rule in AddCommonRules is checked. " 212 " becomes
        /// "212" and passes, while "2125" breaks the rule.
        /// </summary>
        private string _areaCode = string.Empty;
        public string AreaCode
        {
            get { return this._areaCode; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_areaCode.Equals(value))
                {
                    this._areaCode = value;
                    PropertyHasChanged("AreaCode");
                }
            }
        }


        /// <summary>
        /// The limit for PhoneNumber is 8 characters, so "555-1234" passes and "5551234567" breaks
        /// the rule.
        /// </summary>
        private string _phoneNumber = string.Empty;
        public string PhoneNumber
        {
            get { return this._phoneNumber; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_phoneNumber.Equals(value))
                {
                    this._phoneNumber = value;
                    PropertyHasChanged("PhoneNumber");
                }
            }
        }


        private string _extension = string.Empty;
        public string Extension
        {
            get { return this._extension; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_extension.Equals(value))
                {
                    this._extension = value;
                    PropertyHasChanged("Extension");
                }
            }
        }


        private string _faxAreaCode = string.Empty;
        public string FaxAreaCode
        {
            get { return this._faxAreaCode; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_faxAreaCode.Equals(value))
                {
                    this._faxAreaCode = value;
                    PropertyHasChanged("FaxAreaCode");
                }
            }
        }


        private string _faxPhoneNumber = string.Empty;
        public string FaxPhoneNumber
        {
            get { return this._faxPhoneNumber; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_faxPhoneNumber.Equals(value))
                {
                    this._faxPhoneNumber = value;
                    PropertyHasChanged("FaxPhoneNumber");
                }
            }
        }


        private string _electronicAddress = string.Empty;
        public string ElectronicAddress
        {
            get { return this._electronicAddress; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_electronicAddress.Equals(value))
                {
                    this._electronicAddress = value;
                    PropertyHasChanged("ElectronicAddress");
                }
            }
        }


        private bool _isPrimary;
        public bool IsPrimary
        {
            get { return this._isPrimary; }
            set
            {
                if (!_isPrimary.Equals(value))
                {
                    this._isPrimary = value;
                    PropertyHasChanged("IsPrimary");
                }
            }
        }


        /// <summary>
        /// The field starts with the current Csla user name. A new contact can therefore pass the
        /// StringRequired rule on LastModifiedBy before anything is set, provided that name is not
        /// empty.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get { return this._lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    this._lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }


        /// <summary>
        /// The field starts with the current time and not with an empty date, so
        /// LastModifiedDateString already satisfies its StringRequired rule when the object is
        /// created.
        /// </summary>
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Now);
        public System.DateTime LastModifiedDate
        {
            get { return this._lastModifiedDate.Date; }
        }
        /// <summary>
        /// ExecuteInsert and ExecuteUpdate replace this value with the current time before they
        /// build their parameters, so any text set here is overwritten when the object is saved.
        /// </summary>
        public string LastModifiedDateString
        {
            get { return this._lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    this._lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");

                }
            }
        }


        /// <summary>
        /// Csla uses this value as the object's identity in its equality and hash code handling.
        /// The value changes when Insert replaces the temporary negative id with the database id.
        /// </summary>
        override protected object GetIdValue()
        {
            return _contactMechanismId;
        }

        private void AddCustomRules()
        {
            //custom business rules
        }

        /// <summary>
        /// Each rule is tied to a property name and runs when PropertyHasChanged is called with
        /// that exact string, and also on CheckRules. Renaming a property without changing the
        /// string here means that rule stops being checked on change.
        /// </summary>
        private void AddCommonRules()
        {
            // Each maximum length is checked against the stored string. Setters that trim, such as
            // FirstName, are therefore checked on the trimmed value.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactMechanismType", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactMechanismPurpose", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Prefix", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastName", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FirstName", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MiddleName", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Suffix", 50));
            // The area code fields allow 3 characters and the phone number fields allow 8. No rule
            // covers MobileAreaCode or MobilePhoneNumber, so values longer than these limits reach
            // the database unchecked.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AreaCode", 3));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PhoneNumber", 8));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Extension", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FaxAreaCode", 3));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FaxPhoneNumber", 8));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ElectronicAddress", 255));
            // LastModifiedBy is both required and limited to 50 characters. An empty user name
            // breaks the required rule, and a name longer than 50 breaks the length rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // For a date field only the text form can carry a StringRequired rule. An empty date
            // has empty Text and so breaks this rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Csla calls this override to collect the rules for the object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }


        internal void LoadChild(Csla.Data.SafeDataReader dr)
        {
        }
        /// <summary>
        /// This factory is internal, so only code in this assembly can create new contacts. It
        /// relies on the private constructor below to assign the temporary id and run the rules.
        /// </summary>
        internal static PersonContact NewPersonContact()
        {
            return new PersonContact();
        }

        /// <summary>
        /// Builds a contact from the current row of an open reader. The reader must already be
        /// positioned on the row that should be loaded.
        /// </summary>
        internal static PersonContact GetPersonContact(Csla.Data.SafeDataReader dr)
        {
            return new PersonContact(dr);
        }

        private PersonContact()
        {
            // Running every rule right away gives a new contact its broken-rule state from the
            // start, so IsValid reflects the initial values before any property is set.
            ValidationRules.CheckRules();
            // A child object cannot be saved on its own; Csla's Save rejects it. The contact is
            // written only through the internal Insert, Update and DeleteSelf methods, which
            // receive an open connection.
            MarkAsChild();
            // New objects get ids -1, -2, -3… from a static counter shared by all instances, so
            // unsaved records never collide with each other or with database ids, which this code
            // reads from the reader or from the insert procedure. Interlocked keeps the sequence unique when several
            // threads create contacts at once.
            _contactMechanismId = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        /// <summary>
        /// This constructor does not call CheckRules, because Fetch runs the rules after loading
        /// the fields. It also keeps no temporary negative id, because FetchObject sets the id from
        /// the row.
        /// </summary>
        private PersonContact(Csla.Data.SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        /// <summary>
        /// RunLocal makes Csla run this method in the calling process instead of sending the create
        /// request through the data portal.
        /// </summary>
        [RunLocal()]
        override protected void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Loads every field from the current reader row, then marks the object as existing and
        /// clean, then runs the rules against the loaded values.
        /// </summary>
        internal void Fetch(Csla.Data.SafeDataReader dr)
        {
            //value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags. Without it, a freshly fetched contact would
            // look unsaved and would be inserted again on its next save.
            MarkOld();
            // The rules run only after the fields are filled, because assigning fields directly in
            // FetchObject bypasses the setters and their PropertyHasChanged calls.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }


        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // SafeDataReader returns an empty string, 0 or false for NULL columns, so the string
            // fields never become null. Every column name used here must appear in the result set,
            // or the read fails.
            _contactMechanismId = dr.GetInt32("Contact_Mechanism_ID");
            _partyId = dr.GetInt32("Party_ID");
            _contactMechanismType = dr.GetString("ContactMechanismType");
            _contactMechanismPurpose = dr.GetString("ContactMechanismPurpose");
            _title = dr.GetString("Title");
            _prefix = dr.GetString("Prefix");
            // The name fields are assigned without trimming, so padding stored in the database
            // stays as it is until a setter is used.
            _lastName = dr.GetString("Last_Name");
            _firstName = dr.GetString("First_Name");
            _middleName = dr.GetString("Middle_Name");
            _suffix = dr.GetString("Suffix");
            _areaCode = dr.GetString("Area_Code");
            _phoneNumber = dr.GetString("Phone_Number");
            _extension = dr.GetString("Extension");
            _faxAreaCode = dr.GetString("Fax_Area_Code");
            _faxPhoneNumber = dr.GetString("Fax_Phone_Number");
            _electronicAddress = dr.GetString("Electronic_Address");
            _isPrimary = dr.GetBoolean("IsPrimary");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the field's own EmptyIsMin keeps the same convention as the field's initial
            // value. A NULL column therefore becomes an empty date that reads as the latest date,
            // not the earliest.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            //extra
            _contactType = dr.GetString("ContactType");
            // The mobile, address and license columns are read the same way as the columns above.
            // A NULL in any of them becomes an empty string, 0 or an empty date.
            _mobileAreaCode = dr.GetString("Mobile_Area_Code");
            _mobilePhoneNumber = dr.GetString("Mobile_Phone_Number");
            _inactive = dr.GetBoolean("Inactive");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _city = dr.GetString("City");
            _state = dr.GetString("State");
            _postalCode = dr.GetString("Postal_Code");
            _county = dr.GetString("County");
            _country = dr.GetString("Country");
            _dob = dr.GetSmartDate("DOB", this._dob.EmptyIsMin);
            _primaryLicenseTypeId = dr.GetInt32("PrimaryLicenseTypeId");
            _primaryLicenseType = dr.GetString("PrimaryLicenseType");
            _primaryLicenseNumber = dr.GetString("PrimaryLicenseNumber");
            _primaryLicenseState = dr.GetString("PrimaryLicenseState");
            _primaryLicenseExpires = dr.GetSmartDate("PrimaryLicenseExpires", this._primaryLicenseExpires.EmptyIsMin);
            _secondaryLicenseTypeId = dr.GetInt32("SecondaryLicenseTypeId");
            _secondaryLicenseType = dr.GetString("SecondaryLicenseType");
            _secondaryLicenseNumber = dr.GetString("SecondaryLicenseNumber");
            _secondaryLicenseState = dr.GetString("SecondaryLicenseState");
            _secondaryLicenseExpires = dr.GetSmartDate("SecondaryLicenseExpires", this._secondaryLicenseExpires.EmptyIsMin);
        }


        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        /// <summary>
        /// When the contact has no unsaved changes, no command is sent. Otherwise the row is
        /// inserted, and only after that is the object marked old.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty)
            {
                return;
            }
            // ExecuteInsert runs before MarkOld. If the procedure throws, the object stays new and
            // dirty, so a retry still inserts it.
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            // The audit fields are stamped with the current user and time before the parameters
            // are built, so the inserted row records who saved it and when. The fields are
            // assigned directly, so no change notification or rule check happens here.
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            this._lastModifiedDate = new Csla.SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of 0 tells ADO.NET to wait for the procedure without any time
                // limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPersonContact";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The cast to int needs the procedure to set the output parameter to a whole
                // number. If the procedure leaves it NULL, the cast throws and the temporary
                // negative id stays in place.
                _contactMechanismId = (int)cm.Parameters["@NewContact_Mechanism_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID", this._partyId);
            // The text fields in this part send DBNull when empty. For example, a contact with no
            // Title passes NULL for @Title rather than an empty string.
            if (this._contactMechanismType.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContactMechanismType", this._contactMechanismType);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContactMechanismType", System.DBNull.Value);
            }
            if (this._contactMechanismPurpose.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContactMechanismPurpose", this._contactMechanismPurpose);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContactMechanismPurpose", System.DBNull.Value);
            }
            if (this._title.Length > 0)
            {
                cm.Parameters.AddWithValue("@Title", this._title);
            }
            else
            {
                cm.Parameters.AddWithValue("@Title", System.DBNull.Value);
            }
            if (this._prefix.Length > 0)
            {
                cm.Parameters.AddWithValue("@Prefix", this._prefix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Prefix", System.DBNull.Value);
            }
            if (this._lastName.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Name", this._lastName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Name", System.DBNull.Value);
            }
            if (this._firstName.Length > 0)
            {
                cm.Parameters.AddWithValue("@First_Name", this._firstName);
            }
            else
            {
                cm.Parameters.AddWithValue("@First_Name", System.DBNull.Value);
            }
            if (this._middleName.Length > 0)
            {
                cm.Parameters.AddWithValue("@Middle_Name", this._middleName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Middle_Name", System.DBNull.Value);
            }
            if (this._suffix.Length > 0)
            {
                cm.Parameters.AddWithValue("@Suffix", this._suffix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Suffix", System.DBNull.Value);
            }
            if (this._areaCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Area_Code", this._areaCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Area_Code", System.DBNull.Value);
            }
            if (this._phoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@Phone_Number", this._phoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@Phone_Number", System.DBNull.Value);
            }
            if (this._extension.Length > 0)
            {
                cm.Parameters.AddWithValue("@Extension", this._extension);
            }
            else
            {
                cm.Parameters.AddWithValue("@Extension", System.DBNull.Value);
            }
            if (this._faxAreaCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Fax_Area_Code", this._faxAreaCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fax_Area_Code", System.DBNull.Value);
            }
            if (this._faxPhoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@Fax_Phone_Number", this._faxPhoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fax_Phone_Number", System.DBNull.Value);
            }
            if (this._electronicAddress.Length > 0)
            {
                cm.Parameters.AddWithValue("@Electronic_Address", this._electronicAddress);
            }
            else
            {
                cm.Parameters.AddWithValue("@Electronic_Address", System.DBNull.Value);
            }
            // IsPrimary and the two audit fields are sent without an empty check. LastModifiedDate
            // is never empty at this point, because ExecuteInsert has just set it.
            cm.Parameters.AddWithValue("@IsPrimary", this._isPrimary);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            //Extra
            cm.Parameters.AddWithValue("@ContactType", _contactType);
            // Only the two mobile fields among the later parameters are changed to NULL when
            // empty. ContactType, the address fields and the license fields are sent exactly as
            // stored.
            if (this._mobileAreaCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Mobile_Area_Code", this._mobileAreaCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Mobile_Area_Code", System.DBNull.Value);
            }
            if (this._mobilePhoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@Mobile_Phone_Number", this._mobilePhoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@Mobile_Phone_Number", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Address1", _address1);
            cm.Parameters.AddWithValue("@Address2", _address2);
            cm.Parameters.AddWithValue("@City", _city);
            cm.Parameters.AddWithValue("@State", _state);
            cm.Parameters.AddWithValue("@PostalCode", _postalCode);
            cm.Parameters.AddWithValue("@County", _county);
            cm.Parameters.AddWithValue("@Country", _country);
            // DBValue gives DBNull for an empty SmartDate and the date otherwise, so an unknown
            // birth date is stored as NULL.
            cm.Parameters.AddWithValue("@DOB", _dob.DBValue);
            cm.Parameters.AddWithValue("@PrimaryLicenseTypeId", _primaryLicenseTypeId);
            cm.Parameters.AddWithValue("@PrimaryLicenseType", _primaryLicenseType);
            cm.Parameters.AddWithValue("@PrimaryLicenseNumber", _primaryLicenseNumber);
            cm.Parameters.AddWithValue("@PrimaryLicenseState", _primaryLicenseState);
            cm.Parameters.AddWithValue("@PrimaryLicenseExpires", _primaryLicenseExpires.DBValue);
            cm.Parameters.AddWithValue("@SecondaryLicenseTypeId", _secondaryLicenseTypeId);
            cm.Parameters.AddWithValue("@SecondaryLicenseType", _secondaryLicenseType);
            cm.Parameters.AddWithValue("@SecondaryLicenseNumber", _secondaryLicenseNumber);
            cm.Parameters.AddWithValue("@SecondaryLicenseState", _secondaryLicenseState);
            cm.Parameters.AddWithValue("@SecondaryLicenseExpires", _secondaryLicenseExpires.DBValue);

            // This output parameter carries the id the procedure assigns; ExecuteInsert reads it
            // back after the command runs, so after Insert the object uses the database id as
            // ContactMechanismId and GetIdValue.
            cm.Parameters.AddWithValue("@NewContact_Mechanism_ID", _contactMechanismId).Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// When the contact has no unsaved changes, nothing is written. After a successful update
        /// the object is marked clean, so saving it again without edits sends no command.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
            {
                return;
            }
            if (IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }
        /// <summary>
        /// Opens its own database connection and disposes of it when the work is done, unlike
        /// Update, which uses a connection the caller already opened. Here an update is sent only
        /// when the object is dirty.
        /// </summary>
        protected override void DataPortal_Update()
        {

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                if (IsDirty)
                {
                    ExecuteUpdate(cn);
                }
                UpdateChildren(cn);
            }
        }
        /// <summary>
        /// Stamps the current user and time exactly as ExecuteInsert does, then runs the update
        /// procedure. It reads nothing back, because the id does not change.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            this._lastModifiedDate = new Csla.SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // As in the insert, a timeout of 0 lets the command run without a limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePersonContact";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // The row is found by this id, so the object must hold a database id from Fetch or
            // Insert. A temporary negative id matches no row in the table.
            cm.Parameters.AddWithValue("@Contact_Mechanism_ID", this._contactMechanismId);
            cm.Parameters.AddWithValue("@Party_ID", this._partyId);
            // The NULL and empty-string handling matches AddInsertParameters parameter by
            // parameter, so the insert and update procedures receive values in the same form.
            if (this._contactMechanismType.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContactMechanismType", this._contactMechanismType);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContactMechanismType", System.DBNull.Value);
            }
            if (this._contactMechanismPurpose.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContactMechanismPurpose", this._contactMechanismPurpose);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContactMechanismPurpose", System.DBNull.Value);
            }
            if (this._title.Length > 0)
            {
                cm.Parameters.AddWithValue("@Title", this._title);
            }
            else
            {
                cm.Parameters.AddWithValue("@Title", System.DBNull.Value);
            }
            if (this._prefix.Length > 0)
            {
                cm.Parameters.AddWithValue("@Prefix", this._prefix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Prefix", System.DBNull.Value);
            }
            if (this._lastName.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Name", this._lastName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Name", System.DBNull.Value);
            }
            if (this._firstName.Length > 0)
            {
                cm.Parameters.AddWithValue("@First_Name", this._firstName);
            }
            else
            {
                cm.Parameters.AddWithValue("@First_Name", System.DBNull.Value);
            }
            if (this._middleName.Length > 0)
            {
                cm.Parameters.AddWithValue("@Middle_Name", this._middleName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Middle_Name", System.DBNull.Value);
            }
            if (this._suffix.Length > 0)
            {
                cm.Parameters.AddWithValue("@Suffix", this._suffix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Suffix", System.DBNull.Value);
            }
            if (this._areaCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Area_Code", this._areaCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Area_Code", System.DBNull.Value);
            }
            if (this._phoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@Phone_Number", this._phoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@Phone_Number", System.DBNull.Value);
            }
            if (this._extension.Length > 0)
            {
                cm.Parameters.AddWithValue("@Extension", this._extension);
            }
            else
            {
                cm.Parameters.AddWithValue("@Extension", System.DBNull.Value);
            }
            if (this._faxAreaCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Fax_Area_Code", this._faxAreaCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fax_Area_Code", System.DBNull.Value);
            }
            if (this._faxPhoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@Fax_Phone_Number", this._faxPhoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fax_Phone_Number", System.DBNull.Value);
            }
            if (this._electronicAddress.Length > 0)
            {
                cm.Parameters.AddWithValue("@Electronic_Address", this._electronicAddress);
            }
            else
            {
                cm.Parameters.AddWithValue("@Electronic_Address", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@IsPrimary", this._isPrimary);
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            // The audit values sent here are the ones ExecuteUpdate has just set, not the ones
            // loaded from the database.
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            //Extra
            cm.Parameters.AddWithValue("@ContactType", _contactType);
            if (this._mobileAreaCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Mobile_Area_Code", this._mobileAreaCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Mobile_Area_Code", System.DBNull.Value);
            }
            if (this._mobilePhoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@Mobile_Phone_Number", this._mobilePhoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@Mobile_Phone_Number", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Address1", _address1);
            cm.Parameters.AddWithValue("@Address2", _address2);
            cm.Parameters.AddWithValue("@City", _city);
            cm.Parameters.AddWithValue("@State", _state);
            cm.Parameters.AddWithValue("@PostalCode", _postalCode);
            cm.Parameters.AddWithValue("@County", _county);
            cm.Parameters.AddWithValue("@Country", _country);
            // As with the insert, empty dates reach the procedure as DBNull through DBValue.
            cm.Parameters.AddWithValue("@DOB", _dob.DBValue);
            cm.Parameters.AddWithValue("@PrimaryLicenseTypeId", _primaryLicenseTypeId);
            cm.Parameters.AddWithValue("@PrimaryLicenseType", _primaryLicenseType);
            cm.Parameters.AddWithValue("@PrimaryLicenseNumber", _primaryLicenseNumber);
            cm.Parameters.AddWithValue("@PrimaryLicenseState", _primaryLicenseState);
            cm.Parameters.AddWithValue("@PrimaryLicenseExpires", _primaryLicenseExpires.DBValue);
            cm.Parameters.AddWithValue("@SecondaryLicenseTypeId", _secondaryLicenseTypeId);
            cm.Parameters.AddWithValue("@SecondaryLicenseType", _secondaryLicenseType);
            cm.Parameters.AddWithValue("@SecondaryLicenseNumber", _secondaryLicenseNumber);
            cm.Parameters.AddWithValue("@SecondaryLicenseState", _secondaryLicenseState);
            cm.Parameters.AddWithValue("@SecondaryLicenseExpires", _secondaryLicenseExpires.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// A contact that was never inserted has no row to delete, so IsNew makes this return
        /// without sending a command.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
            {
                return;
            }
            if (IsNew)
            {
                return;
            }
            ExecuteDelete(cn);
            // After the row is gone, MarkNew makes the object count as unsaved again, so a later
            // Insert would create a new row for it.
            MarkNew();
        }

        /// <summary>
        /// Deletes by ContactMechanismId alone through the DeleteContactMechanism procedure. The
        /// command uses the caller's open connection and has no timeout limit.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteContactMechanism";
                cm.Parameters.AddWithValue("@Contact_Mechanism_ID", _contactMechanismId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
