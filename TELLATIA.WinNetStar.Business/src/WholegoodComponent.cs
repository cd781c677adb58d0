/*
 * Holds one component record of a wholegood as an editable child business object, with its
 * description, serial number, build date, primary and secondary provider coverage, make, model and
 * item ids, display descriptions, audit fields and a lazily loaded set of user defined field
 * values. A new object comes from NewWholegoodComponent; a stored one is built from the current
 * row of a SafeDataReader by GetWholegoodComponent. The parent passes its SqlTransaction to
 * Insert, Update or DeleteSelf, and each of these runs a stored procedure on that transaction's
 * connection. Insert reads the new key from an output parameter before UpdateChildren stamps that
 * key onto each user defined value and saves them. Property setters change a field only when the
 * value differs, then call PropertyHasChanged, which marks the object dirty and lets the dirty
 * checks in Insert and Update decide whether anything is written.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WholegoodComponent (editable child object).
    /// </summary>
    [Serializable]
    public class WholegoodComponent : BusinessBase<WholegoodComponent>
    {
        #region Fields
        /// <summary>
        /// Primary key of the component. It is 0 on a new object until ExecuteInsert reads the
        /// output parameter, and it serves as the lookup key for the user defined values, as the
        /// PartyId stamped on them and as the value returned by GetIdValue.
        /// </summary>
        private int _wholegoodcomponentId;
        /// <summary>
        /// Key of the owning wholegood. AddInsertParameters overwrites it with the parent's Id,
        /// while AddUpdateParameters sends whatever value is held here.
        /// </summary>
        private int _wholegoodId;
        /// <summary>
        /// In this and the other provider, month and miles/hours fields, a value of 0 is sent to
        /// the database as DBNull by both parameter builders. A stored NULL comes back through
        /// SafeDataReader as 0, so the round trip stays consistent.
        /// </summary>
        private int _priProviderId;
        private decimal _priMonths;
        private decimal _priMileshours;
        private int _secProviderId;
        private decimal _secMonths;
        private decimal _secMileshours;
        /// <summary>
        /// Stays null until UserDefinedFields is first read. UpdateChildren saves the values only
        /// when this field is non-null, so a collection that was never loaded is never saved.
        /// </summary>
        private UserDefinedFieldValues _userdefinedfieldvalues;
        /// <summary>
        /// Make, model and item ids follow the same rule as the provider ids: 0 is written as
        /// DBNull on insert and update.
        /// </summary>
        private int _makeId;
        private int _modelId;
        private int _itemId;

        #endregion
        #region Properties

        /// <summary>
        /// Loads the user defined values on first access and caches them in
        /// _userdefinedfieldvalues. The ten WGComponentUserDefinedField properties all read through
        /// this property.
        /// </summary>
        public UserDefinedFieldValues UserDefinedFields
        {
            get
            {
                if (_userdefinedfieldvalues == null)
                {
                    // The lookup uses the component id as it stands at that moment, so on an
                    // unsaved object it is 0. UpdateChildren later sets each item's PartyId to the
                    // real id before saving.
                    _userdefinedfieldvalues = UserDefinedFieldValues.GetUserDefinedFieldValues(_wholegoodcomponentId, TELLATIA.WinNetStar.Business.UserDefinedFields.MasterType.eWholegoodComponent);
                }
                return (_userdefinedfieldvalues);
            }
        }

        /// <summary>
        /// Strings start empty rather than null so that the Equals calls in the setters and the
        /// Length check in the parameter builders never meet a null.
        /// </summary>
        private string _description = string.Empty;
        private string _serialNumber = string.Empty;
        /// <summary>
        /// SmartDate(true) makes an empty date count as the minimum DateTime, so the DateTime
        /// getters return DateTime.MinValue for an empty date, while DBValue yields DBNull when the
        /// date is written.
        /// </summary>
        private SmartDate _buildDate = new SmartDate(true);
        private SmartDate _priStartdate = new SmartDate(true);
        private SmartDate _priEnddate = new SmartDate(true);
        private SmartDate _secStartdate = new SmartDate(true);
        private SmartDate _secEnddate = new SmartDate(true);
        /// <summary>
        /// Defaults to the name of the current CSLA user when the object is constructed.
        /// FetchObject replaces it with the stored value, and ExecuteUpdate stamps the current user
        /// again before each update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// A new object starts with today's date at midnight. ExecuteUpdate later replaces it with
        /// DateTime.Now, which includes the time of day.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// These three descriptions are filled only from the reader. Neither parameter builder
        /// sends them, so they are display values and are not saved.
        /// </summary>
        private string _itemDescription = string.Empty;
        private string _priProviderDesc = string.Empty;
        private string _secProviderDesc = string.Empty;

        /// <summary>
        /// Gets or sets the description of the primary provider.
        /// </summary>
        /// <value>The description of the primary provider.</value>
        public string PriProviderDesc
        {
            // Unlike the CSLA-backed properties below, this accessor has no read or write
            // authorization check.
            get
            {
                return _priProviderDesc;
            }
            set
            {
                // Setting this field does not call PropertyHasChanged. It therefore neither marks
                // the object dirty nor raises change notification.
                _priProviderDesc = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the secondary provider.
        /// </summary>
        /// <value>The description of the secondary provider.</value>
        public string SecProviderDesc
        {
            get
            {
                return _secProviderDesc;
            }
            set
            {
                _secProviderDesc = value;
            }
        }

        /// <summary>
        /// Gets the WholegoodcomponentId.
        /// </summary>
        /// <value>The WholegoodcomponentId.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int WholegoodcomponentId
        {
            get
            {
                // With throwOnFalse set to true, CanReadProperty throws when reading is not
                // permitted instead of returning false. AddAuthorizationRules adds no rules of its
                // own.
                CanReadProperty("WholegoodcomponentId", true);
                return _wholegoodcomponentId;
            }
        }

        /// <summary>
        /// Gets or sets the WholegoodId.
        /// </summary>
        /// <value>The WholegoodId.</value>
        public int WholegoodId
        {
            get
            {
                CanReadProperty("WholegoodId", true);
                return _wholegoodId;
            }
            set
            {
                // Throws if writing is not permitted, before any state changes.
                CanWriteProperty("WholegoodId", true);
                // The equality check keeps an unchanged value from marking the object dirty. For
                // example, setting 5 when 5 is already held does nothing.
                if (!_wholegoodId.Equals(value))
                {
                    _wholegoodId = value;
                    // Marks the object dirty, reruns the validation rules attached to this
                    // property name and raises change notification for it.
                    PropertyHasChanged("WholegoodId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MakeId.
        /// </summary>
        /// <value>The MakeId.</value>
        public int MakeId
        {
            get
            {
                // Make, model and item ids use the same guarded get and set pattern as
                // WholegoodId.
                CanReadProperty("MakeId", true);
                return _makeId;
            }
            set
            {
                CanWriteProperty("MakeId", true);
                if (!_makeId.Equals(value))
                {
                    _makeId = value;
                    PropertyHasChanged("MakeId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ModelId.
        /// </summary>
        /// <value>The ModelId.</value>
        public int ModelId
        {
            get
            {
                CanReadProperty("ModelId", true);
                return _modelId;
            }
            set
            {
                CanWriteProperty("ModelId", true);
                if (!_modelId.Equals(value))
                {
                    _modelId = value;
                    PropertyHasChanged("ModelId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ItemId.
        /// </summary>
        /// <value>The ItemId.</value>
        public int ItemId
        {
            get
            {
                CanReadProperty("ItemId", true);
                return _itemId;
            }
            set
            {
                CanWriteProperty("ItemId", true);
                if (!_itemId.Equals(value))
                {
                    _itemId = value;
                    PropertyHasChanged("ItemId");
                }
            }
        }

        public object WGComponentUserDefinedField1
        {
            // Returns the value of the user defined field with field id 1, or null if the
            // collection has no field with that id. Reading this triggers the lazy load of the
            // collection.
            get { return this.UserDefinedFields.GetByFieldID(1) == null ? null : this.UserDefinedFields.GetByFieldID(1).FieldValue; }
            set
            {
                // If no field with id 1 exists, the assignment is dropped silently, without an
                // exception and without marking the object dirty.
                if (this.UserDefinedFields.GetByFieldID(1) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(1).FieldValue = value;
                // Every one of the ten user defined field properties notifies under the same
                // shared name. This marks the component dirty, so a later Update also runs
                // ExecuteUpdate and UpdateChildren saves the changed values.
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        /// <summary>
        /// Uses the same pattern as field 1, mapped to field id 2. Properties 3 through 10 follow
        /// it with their own ids.
        /// </summary>
        public object WGComponentUserDefinedField2
        {
            get { return this.UserDefinedFields.GetByFieldID(2) == null ? null : this.UserDefinedFields.GetByFieldID(2).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(2) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(2).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField3
        {
            get { return this.UserDefinedFields.GetByFieldID(3) == null ? null : this.UserDefinedFields.GetByFieldID(3).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(3) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(3).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField4
        {
            get { return this.UserDefinedFields.GetByFieldID(4) == null ? null : this.UserDefinedFields.GetByFieldID(4).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(4) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(4).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField5
        {
            get { return this.UserDefinedFields.GetByFieldID(5) == null ? null : this.UserDefinedFields.GetByFieldID(5).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(5) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(5).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField6
        {
            get { return this.UserDefinedFields.GetByFieldID(6) == null ? null : this.UserDefinedFields.GetByFieldID(6).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(6) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(6).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField7
        {
            get { return this.UserDefinedFields.GetByFieldID(7) == null ? null : this.UserDefinedFields.GetByFieldID(7).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(7) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(7).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField8
        {
            get { return this.UserDefinedFields.GetByFieldID(8) == null ? null : this.UserDefinedFields.GetByFieldID(8).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(8) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(8).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField9
        {
            get { return this.UserDefinedFields.GetByFieldID(9) == null ? null : this.UserDefinedFields.GetByFieldID(9).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(9) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(9).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public object WGComponentUserDefinedField10
        {
            get { return this.UserDefinedFields.GetByFieldID(10) == null ? null : this.UserDefinedFields.GetByFieldID(10).FieldValue; }
            set
            {
                if (this.UserDefinedFields.GetByFieldID(10) == null)
                {
                    return;
                }
                this.UserDefinedFields.GetByFieldID(10).FieldValue = value;
                PropertyHasChanged("WGComponentUserDefinedField");
            }
        }

        public string ItemDescription
        {
            get
            {
                CanReadProperty("ItemDescription", true);
                return _itemDescription;
            }
            set
            {
                CanWriteProperty("ItemDescription", true);
                // Null becomes an empty string and surrounding spaces are trimmed before
                // comparing. For example, " AB " is stored as "AB", and setting "AB " afterwards
                // changes nothing.
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_itemDescription.Equals(value))
                {
                    _itemDescription = value;
                    PropertyHasChanged("ItemDescription");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                // A null or all-space value ends up as an empty string, which fails the
                // StringRequired rule on Description.
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SerialNumber.
        /// </summary>
        /// <value>The SerialNumber.</value>
        public string SerialNumber
        {
            get
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
            set
            {
                CanWriteProperty("SerialNumber", true);
                // After trimming, the value must be 30 characters or fewer to pass its rule. An
                // empty serial number is sent to the database as DBNull.
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_serialNumber.Equals(value))
                {
                    _serialNumber = value;
                    PropertyHasChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the BuildDate.
        /// </summary>
        /// <value>The BuildDate.</value>
        public DateTime BuildDate
        {
            get
            {
                CanReadProperty("BuildDate", true);
                return _buildDate.Date;
            }
            set
            {
                CanWriteProperty("BuildDate", true);
                // Compares the SmartDate with the incoming DateTime. Because _buildDate is a
                // field, assigning its Date updates the stored value in place.
                if (!_buildDate.Equals(value))
                {
                    _buildDate.Date = value;
                    PropertyHasChanged("BuildDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriStartdate.
        /// </summary>
        /// <value>The PriStartdate.</value>
        public DateTime PriStartdate
        {
            get
            {
                CanReadProperty("PriStartdate", true);
                return _priStartdate.Date;
            }
            set
            {
                CanWriteProperty("PriStartdate", true);
                // The four coverage date setters behave like BuildDate: each compares, assigns
                // Date on the field and marks its own property name as changed.
                if (!_priStartdate.Equals(value))
                {
                    _priStartdate.Date = value;
                    PropertyHasChanged("PriStartdate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriProviderId.
        /// </summary>
        /// <value>The PriProviderId.</value>
        public int PriProviderId
        {
            get
            {
                CanReadProperty("PriProviderId", true);
                return _priProviderId;
            }
            set
            {
                CanWriteProperty("PriProviderId", true);
                if (!_priProviderId.Equals(value))
                {
                    _priProviderId = value;
                    PropertyHasChanged("PriProviderId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriMonths.
        /// </summary>
        /// <value>The PriMonths.</value>
        public decimal PriMonths
        {
            get
            {
                CanReadProperty("PriMonths", true);
                return _priMonths;
            }
            set
            {
                CanWriteProperty("PriMonths", true);
                // Decimal comparison is by value, so 12 and 12.0 count as equal and do not mark
                // the object dirty.
                if (!_priMonths.Equals(value))
                {
                    _priMonths = value;
                    PropertyHasChanged("PriMonths");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriMileshours.
        /// </summary>
        /// <value>The PriMileshours.</value>
        public decimal PriMileshours
        {
            get
            {
                CanReadProperty("PriMileshours", true);
                return _priMileshours;
            }
            set
            {
                CanWriteProperty("PriMileshours", true);
                if (!_priMileshours.Equals(value))
                {
                    _priMileshours = value;
                    PropertyHasChanged("PriMileshours");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PriEnddate.
        /// </summary>
        /// <value>The PriEnddate.</value>
        public DateTime PriEnddate
        {
            get
            {
                CanReadProperty("PriEnddate", true);
                return _priEnddate.Date;
            }
            set
            {
                CanWriteProperty("PriEnddate", true);
                if (!_priEnddate.Equals(value))
                {
                    _priEnddate.Date = value;
                    PropertyHasChanged("PriEnddate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SecStartdate.
        /// </summary>
        /// <value>The SecStartdate.</value>
        public DateTime SecStartdate
        {
            get
            {
                CanReadProperty("SecStartdate", true);
                return _secStartdate.Date;
            }
            set
            {
                CanWriteProperty("SecStartdate", true);
                if (!_secStartdate.Equals(value))
                {
                    _secStartdate.Date = value;
                    PropertyHasChanged("SecStartdate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SecProviderId.
        /// </summary>
        /// <value>The SecProviderId.</value>
        public int SecProviderId
        {
            get
            {
                CanReadProperty("SecProviderId", true);
                return _secProviderId;
            }
            set
            {
                CanWriteProperty("SecProviderId", true);
                if (!_secProviderId.Equals(value))
                {
                    _secProviderId = value;
                    PropertyHasChanged("SecProviderId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SecMonths.
        /// </summary>
        /// <value>The SecMonths.</value>
        public decimal SecMonths
        {
            get
            {
                CanReadProperty("SecMonths", true);
                return _secMonths;
            }
            set
            {
                CanWriteProperty("SecMonths", true);
                if (!_secMonths.Equals(value))
                {
                    _secMonths = value;
                    PropertyHasChanged("SecMonths");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SecMileshours.
        /// </summary>
        /// <value>The SecMileshours.</value>
        public decimal SecMileshours
        {
            get
            {
                CanReadProperty("SecMileshours", true);
                return _secMileshours;
            }
            set
            {
                CanWriteProperty("SecMileshours", true);
                if (!_secMileshours.Equals(value))
                {
                    _secMileshours = value;
                    PropertyHasChanged("SecMileshours");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SecEnddate.
        /// </summary>
        /// <value>The SecEnddate.</value>
        public DateTime SecEnddate
        {
            get
            {
                CanReadProperty("SecEnddate", true);
                return _secEnddate.Date;
            }
            set
            {
                CanWriteProperty("SecEnddate", true);
                if (!_secEnddate.Equals(value))
                {
                    _secEnddate.Date = value;
                    PropertyHasChanged("SecEnddate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the LastModifiedBy.
        /// </summary>
        /// <value>The LastModifiedBy.</value>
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
                // Null becomes an empty string here, but the value is not trimmed. The
                // StringRequired and 255-character rules apply to this property.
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
        /// Gets the LastModifiedDate.
        /// </summary>
        /// <value>The LastModifiedDate.</value>
        public DateTime LastModifiedDate
        {
            // Read-only view of the audit date. It changes only through LastModifiedDateString, a
            // fetch or ExecuteUpdate.
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets or sets the LastModifiedDate as text.
        /// </summary>
        /// <value>The LastModifiedDate as text.</value>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Returns the date as text. An empty date gives an empty string, which fails the
                // StringRequired rule on this property.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text has SmartDate parse the string into the date, and an empty
                    // string makes the date empty.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #endregion

        #region Child Overrides

        /// <summary>
        /// Returns the primary id.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value for object identity. Every unsaved component returns 0 until
            // ExecuteInsert assigns its key.
            return _wholegoodcomponentId;
        }

        #endregion
        #region Validation Rules

        /// <summary>
        /// Add any custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Add common validate rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Description is required and limited to 255 characters, and SerialNumber is limited
            // to 30. LastModifiedBy is required and limited to 255, and LastModifiedDateString is
            // required. A new component with an empty Description is therefore invalid from
            // construction, because the constructor runs CheckRules.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SerialNumber", 30));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Add the validation rules for this business object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom ones. AddCustomRules currently adds
            // nothing.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Add the authorization rules for this business object.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="WholegoodComponent"/> object, which is saved to the database when the Parent object is updated.
        /// </summary>
        /// <returns>A reference to the created <see cref="WholegoodComponent"/> object.</returns>
        internal static WholegoodComponent NewWholegoodComponent()
        {
            // The object starts new and dirty, as CSLA BusinessBase does, so the first Insert call
            // does not return early.
            return new WholegoodComponent();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="WholegoodComponent"/> object, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="WholegoodComponent"/> object.</returns>
        internal static WholegoodComponent GetWholegoodComponent(SafeDataReader dr)
        {
            // Reads only the reader's current row. The caller must have called Read and is
            // responsible for advancing to the next row.
            return new WholegoodComponent(dr);
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WholegoodComponent"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private WholegoodComponent()
        {
            // Prevent direct creation
            // Show the framework that this is a child object
            ValidationRules.CheckRules();
            // MarkAsChild tells CSLA that the object is saved through its parent, not through the
            // data portal on its own.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WholegoodComponent"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private WholegoodComponent(SafeDataReader dr)
        {
            // Show the framework that this is a child object
            MarkAsChild();
            // Loads the fields, marks the object old and checks the rules. The user defined values
            // are not loaded here.
            Fetch(dr);
        }

        #endregion
        #region Data Access - Load

        /// <summary>
        /// Loads an WholegoodComponent object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // The fields are set directly, bypassing the setters, so nothing was marked changed.
            // MarkOld then clears the new and dirty flags, making a freshly loaded component
            // neither new nor dirty.
            MarkOld();
            // Check Business Rules
            ValidationRules.CheckRules();
            // Currently does nothing. The user defined values are loaded lazily by the
            // UserDefinedFields property instead.
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads <see cref="WholegoodComponent"/> properties.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Each named column must be present in the result set. SafeDataReader turns NULLs into
            // 0, an empty string or an empty date; for example, a NULL Sec_Provider_ID reads as 0.
            _wholegoodcomponentId = dr.GetInt32("WholegoodComponent_ID");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _description = dr.GetString("Description");
            _serialNumber = dr.GetString("SerialNumber");
            // Passes the EmptyIsMin setting of the default field so that a loaded date keeps the
            // same empty-is-minimum behavior as a new one.
            _buildDate = dr.GetSmartDate("BuildDate", _buildDate.EmptyIsMin);
            _priStartdate = dr.GetSmartDate("Pri_StartDate", _priStartdate.EmptyIsMin);
            _priProviderId = dr.GetInt32("Pri_Provider_ID");
            _priMonths = dr.GetDecimal("Pri_Months");
            _priMileshours = dr.GetDecimal("Pri_MilesHours");
            _priEnddate = dr.GetSmartDate("Pri_EndDate", _priEnddate.EmptyIsMin);
            _secStartdate = dr.GetSmartDate("Sec_StartDate", _secStartdate.EmptyIsMin);
            _secProviderId = dr.GetInt32("Sec_Provider_ID");
            _secMonths = dr.GetDecimal("Sec_Months");
            _secMileshours = dr.GetDecimal("Sec_MilesHours");
            _secEnddate = dr.GetSmartDate("Sec_EndDate", _secEnddate.EmptyIsMin);
            // Replaces the constructor's current-user default with the stored audit value.
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _modelId = dr.GetInt32("Model_ID");
            _makeId = dr.GetInt32("Make_ID");
            _itemId = dr.GetInt32("Item_ID");
            // These description columns must also come from the same row, even though they are
            // never written back.
            _itemDescription = dr.GetString("ItemDescription");
            _priProviderDesc = dr.GetString("Pri_Provider_Desc");
            _secProviderDesc = dr.GetString("Sec_Provider_Desc");
        }

        /// <summary>
        /// Loads all <see cref="WholegoodComponent"/> collection items.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {

        }

        #endregion
        #region Data Access - Insert

        /// <summary>
        /// Inserts a new <see cref="WholegoodComponent"/> object in the database.
        /// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        internal void Insert(SqlTransaction tr, Wholegood parent)
        {
            // A component that is not dirty is skipped. A freshly created one is dirty, so it gets
            // inserted.
            if (!IsDirty)
                return;

            // The insert must run before UpdateChildren, because the children need the new key
            // that ExecuteInsert stores in _wholegoodcomponentId.
            ExecuteInsert(tr, parent);

            // Once marked old, the object is routed through Update instead of Insert on later
            // saves.
            MarkOld();
            // update child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// Inserts a new <see cref="WholegoodComponent"/> object in the database.
        /// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        private void ExecuteInsert(SqlTransaction tr, Wholegood parent)
        {
            // The command runs on the transaction's connection. Setting Transaction is needed
            // because SqlClient refuses to execute on a connection that has a pending local
            // transaction unless the command is enlisted in it.
            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the stored procedure run without a time limit.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "AddWholegoodComponent";
                AddInsertParameters(cmd, parent);
                cmd.ExecuteNonQuery();
                // Reads the key that the procedure placed in the output parameter. The cast to int
                // expects the procedure to set an integer there.
                _wholegoodcomponentId = (int)cmd.Parameters["@NewWholegoodComponent_ID"].Value;
            }
        }

        /// <summary>
        /// Inserts a new <see cref="WholegoodComponent"/> object in the database.
        /// </summary>
        /// <param name="cmd">The SqlCommand.</param>
        private void AddInsertParameters(SqlCommand cm, Wholegood parent)
        {
            // parent properties
            _wholegoodId = parent.Id;

            // The line above copies the parent's Id into _wholegoodId, so the inserted row links
            // to the parent's current key and overrides any WholegoodId set earlier.
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            cm.Parameters.AddWithValue("@Description", _description);
            // An empty serial number is written as NULL instead of an empty string.
            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
            // DBValue yields DBNull for an empty date and the DateTime otherwise.
            cm.Parameters.AddWithValue("@BuildDate", _buildDate.DBValue);
            cm.Parameters.AddWithValue("@Pri_StartDate", _priStartdate.DBValue);
            // The id is written as NULL when it is 0. For example, PriProviderId 0 becomes NULL,
            // while 7 is sent as 7; months and miles/hours follow the same rule.
            if (_priProviderId != 0)
                cm.Parameters.AddWithValue("@Pri_Provider_ID", _priProviderId);
            else
                cm.Parameters.AddWithValue("@Pri_Provider_ID", DBNull.Value);
            if (_priMonths != 0)
                cm.Parameters.AddWithValue("@Pri_Months", _priMonths);
            else
                cm.Parameters.AddWithValue("@Pri_Months", DBNull.Value);
            if (_priMileshours != 0)
                cm.Parameters.AddWithValue("@Pri_MilesHours", _priMileshours);
            else
                cm.Parameters.AddWithValue("@Pri_MilesHours", DBNull.Value);
            cm.Parameters.AddWithValue("@Pri_EndDate", _priEnddate.DBValue);
            cm.Parameters.AddWithValue("@Sec_StartDate", _secStartdate.DBValue);
            if (_secProviderId != 0)
                cm.Parameters.AddWithValue("@Sec_Provider_ID", _secProviderId);
            else
                cm.Parameters.AddWithValue("@Sec_Provider_ID", DBNull.Value);
            if (_secMonths != 0)
                cm.Parameters.AddWithValue("@Sec_Months", _secMonths);
            else
                cm.Parameters.AddWithValue("@Sec_Months", DBNull.Value);
            if (_secMileshours != 0)
                cm.Parameters.AddWithValue("@Sec_MilesHours", _secMileshours);
            else
                cm.Parameters.AddWithValue("@Sec_MilesHours", DBNull.Value);
            // Model, make and item ids are likewise sent as NULL when they are 0.
            if (_modelId != 0)
                cm.Parameters.AddWithValue("@Model_ID", _modelId);
            else
                cm.Parameters.AddWithValue("@Model_ID", DBNull.Value);
            if (_makeId != 0)
                cm.Parameters.AddWithValue("@Make_ID", _makeId);
            else
                cm.Parameters.AddWithValue("@Make_ID", DBNull.Value);
            if (_itemId != 0)
                cm.Parameters.AddWithValue("@Item_ID", _itemId);
            else
                cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);

            cm.Parameters.AddWithValue("@Sec_EndDate", _secEnddate.DBValue);
            // On insert, the audit fields are sent as they stand, which for a new object means the
            // constructor's defaults: the current user and today's date, unless they were changed
            // since.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // AddWithValue with the current id, 0 for a new object, gives the parameter an int
            // type. Setting Output makes the procedure's value readable after execution.
            cm.Parameters.AddWithValue("@NewWholegoodComponent_ID", _wholegoodcomponentId).Direction =
                System.Data.ParameterDirection.Output;
        }

        #endregion
        #region Data Access - Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="WholegoodComponent"/> object.
        /// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            // Nothing is written when the object is not dirty, and that includes the user defined
            // values.
            if (!IsDirty)
                return;

            // Only a dirty object is sent to the database and marked old. UpdateChildren runs in
            // either case once this point is reached.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            // update child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="WholegoodComponent"/> object.
        /// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        private void ExecuteUpdate(SqlTransaction tr, Wholegood parent)
        {
            // The audit fields are stamped before the parameters are built, so the new user and
            // time are both saved and kept in memory.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                // Each parameter value is copied from the fields when the command is built.
                cmd.CommandText = "UpdateWholegoodComponent";
                AddUpdateParameters(cmd, parent);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates the parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
        {
            // The stored key identifies the row to update, and _wholegoodId is sent as currently
            // held.
            cm.Parameters.AddWithValue("@WholegoodComponent_ID", _wholegoodcomponentId);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            cm.Parameters.AddWithValue("@Description", _description);
            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@BuildDate", _buildDate.DBValue);
            cm.Parameters.AddWithValue("@Pri_StartDate", _priStartdate.DBValue);
            if (_priProviderId != 0)
                cm.Parameters.AddWithValue("@Pri_Provider_ID", _priProviderId);
            else
                cm.Parameters.AddWithValue("@Pri_Provider_ID", DBNull.Value);
            if (_priMonths != 0)
                cm.Parameters.AddWithValue("@Pri_Months", _priMonths);
            else
                cm.Parameters.AddWithValue("@Pri_Months", DBNull.Value);
            if (_priMileshours != 0)
                cm.Parameters.AddWithValue("@Pri_MilesHours", _priMileshours);
            else
                cm.Parameters.AddWithValue("@Pri_MilesHours", DBNull.Value);
            cm.Parameters.AddWithValue("@Pri_EndDate", _priEnddate.DBValue);
            cm.Parameters.AddWithValue("@Sec_StartDate", _secStartdate.DBValue);
            if (_secProviderId != 0)
                cm.Parameters.AddWithValue("@Sec_Provider_ID", _secProviderId);
            else
                cm.Parameters.AddWithValue("@Sec_Provider_ID", DBNull.Value);
            if (_secMonths != 0)
                cm.Parameters.AddWithValue("@Sec_Months", _secMonths);
            else
                cm.Parameters.AddWithValue("@Sec_Months", DBNull.Value);
            if (_secMileshours != 0)
                cm.Parameters.AddWithValue("@Sec_MilesHours", _secMileshours);
            else
                cm.Parameters.AddWithValue("@Sec_MilesHours", DBNull.Value);
            if (_modelId != 0)
                cm.Parameters.AddWithValue("@Model_ID", _modelId);
            else
                cm.Parameters.AddWithValue("@Model_ID", DBNull.Value);
            if (_makeId != 0)
                cm.Parameters.AddWithValue("@Make_ID", _makeId);
            else
                cm.Parameters.AddWithValue("@Make_ID", DBNull.Value);
            if (_itemId != 0)
                cm.Parameters.AddWithValue("@Item_ID", _itemId);
            else
                cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@Sec_EndDate", _secEnddate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // The update sends the same columns as the insert, except the output key, with the
            // same NULL rules for empty strings, zero ids and empty dates.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        /// <summary>
        /// Update all child collection objects.
        /// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
            // Values that were never loaded are never saved.
            if (_userdefinedfieldvalues != null)
            {
                foreach (var item in _userdefinedfieldvalues)
                {
                    // Links each value to this component. After an insert, this is the key that
                    // ExecuteInsert just read.
                    item.PartyId = this.WholegoodcomponentId;
                }
                // CSLA Save returns the saved object, so the field is reassigned to keep the
                // updated collection.
                _userdefinedfieldvalues = _userdefinedfieldvalues.Save();
            }
        }

        #endregion
        #region Data Access - Delete

        /// <summary>
        /// Self deletes the <see cref="WholegoodComponent"/> object from database.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // If we're new then don't update the database
            if (IsNew) return;

            // Runs only for a component that is both dirty and already stored; a new one has no
            // row to delete.
            ExecuteDelete(tr);
            // Once deleted, the object is marked new again, so saving it again would go through
            // Insert.
            MarkNew();
        }

        /// <summary>
        /// Deletes the <see cref="WholegoodComponent"/> object from database.
        /// </summary>
        /// <param name="tr">The tr.</param>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "DeleteWholegoodComponent";
                // The row is deleted by the component key alone.
                cmd.Parameters.AddWithValue("@WholegoodComponent_ID", _wholegoodcomponentId);
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
