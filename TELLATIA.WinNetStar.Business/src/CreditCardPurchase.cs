using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CreditCardPurchase (editable child object).<br/>
    /// This is a generated base class of <see cref="CreditCardPurchase"/> business object.
    /// </summary>
    [Serializable]
    public class CreditCardPurchase : Csla.BusinessBase<CreditCardPurchase>
    {

        private string _cardName = string.Empty;
        private int _databaseID = 0;
        private int _locationID = 0;
        private string _number = string.Empty;
        private string _securityCode = string.Empty;
        /// <summary>
        /// An empty expiration date is written to the database as DBNull through DBValue.
        /// </summary>
        private SmartDate _expirationDate = new SmartDate(false);
        private string _billingName = string.Empty;
        private int _billingAddressID = 0;
        private bool _inactive = false;
        /// <summary>
        /// Captured from the current user when the object is constructed; Fetch overwrites it, and
        /// ExecuteUpdate refreshes it before every update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// A new object starts with the construction time, so the required-date rule on
        /// LastModifiedDateString passes before anything is set.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private bool _userEditable = true;

        #region Business Methods

        /// <summary>
        /// Gets the Database ID.
        /// </summary>
        /// <value>The Database ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            // Read-only; the value comes only from Fetch or from the output parameter of the
            // insert.
            get
            {
                //Gets the value of the Database_ID property.  
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        /// <summary>
        /// Gets and sets the Name value.
        /// </summary>
        /// <value>The Name value.</value>
        public string CardName
        {
            get
            {
                //Gets the value of the Name property.           
                CanReadProperty("CardName", true);
                return _cardName;
            }
            set
            {
                //Sets the value of the Name property.           
                CanWriteProperty("CardName", true);
                // Null becomes empty and the text is trimmed, so the field is never null. "Visa "
                // over "Visa" raises no change because the trimmed values match.
                if (value == null) value = string.Empty;
                value = value.Trim();
                // The object is marked dirty only when the trimmed value actually differs.
                if (!_cardName.Equals(value))
                {
                    _cardName = value;
                    PropertyHasChanged("CardName");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Location ID value.
        /// </summary>
        /// <value>The Location ID value.</value>
        public int LocationID
        {
            get
            {
                //Gets the value of the LocationID property.   
                CanReadProperty("LocationID", true);
                return _locationID;
            }
            set
            {
                //Sets the value of the LocationID property.   
                CanWriteProperty("LocationID", true);
                // Zero means no location and is written as DBNull on insert and update.
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Number value.
        /// </summary>
        /// <value>The Number value.</value>
        public string Number
        {
            get
            {
                //Gets the value of the Number property.   
                CanReadProperty("Number", true);
                return _number;
            }
            set
            {
                //Sets the value of the Number property.   
                CanWriteProperty("Number", true);
                // An empty number is written as DBNull on insert and update.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_number.Equals(value))
                {
                    _number = value;
                    PropertyHasChanged("Number");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Security Code value.
        /// </summary>
        /// <value>The Security Code value.</value>
        public string SecurityCode
        {
            get
            {
                //Gets the value of the SecurityCode property.   
                CanReadProperty("SecurityCode", true);
                return _securityCode;
            }
            set
            {
                //Sets the value of the SecurityCode property.   
                CanWriteProperty("SecurityCode", true);
                // An empty security code is written as DBNull on insert and update.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_securityCode.Equals(value))
                {
                    _securityCode = value;
                    PropertyHasChanged("SecurityCode");
                }
            }
        }

        /// <summary>
        /// Gets the Expiration Date value.
        /// </summary>
        /// <value>The Expiration Date value.</value>
        public DateTime ExpirationDate
        {
            get
            {
                // Gets the value of the Expiration_Date property.
                CanReadProperty("ExpirationDate", true);
                // Read-only view of the same SmartDate; write through ExpirationDateString.
                return _expirationDate.Date;
            }
        }

        /// <summary>
        /// Gets and sets the Expiration Date value.
        /// </summary>
        /// <value>The Expiration Date value.</value>
        public string ExpirationDateString
        {
            get
            {
                // Gets the value of the Expiration_Date text.
                CanReadProperty("ExpirationDateString", true);
                return _expirationDate.Text;
            }
            set
            {
                // Sets the Expiration_Date text.
                CanWriteProperty("ExpirationDateString", true);
                // Null becomes empty, but unlike the name fields the text is not trimmed.
                if (value == null) value = string.Empty;
                if (!_expirationDate.Equals(value))
                {
                    // Assigning Text parses the string; an empty string makes the date empty.
                    _expirationDate.Text = value;
                    PropertyHasChanged("ExpirationDateString");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Billing Name value.
        /// </summary>
        /// <value>The Billing Name value.</value>
        public string BillingName
        {
            get
            {
                //Gets the value of the BillingName property.           
                CanReadProperty("BillingName", true);
                return _billingName;
            }
            set
            {
                //Sets the value of the BillingName property.           
                CanWriteProperty("BillingName", true);
                // An empty billing name is written as DBNull on insert and update.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_billingName.Equals(value))
                {
                    _billingName = value;
                    PropertyHasChanged("BillingName");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Billing AddressID value.
        /// </summary>
        /// <value>The Billing AddressID value.</value>
        public int BillingAddressID
        {
            get
            {
                //Gets the value of the BillingAddressID property. 
                CanReadProperty("BillingAddressID", true);
                return _billingAddressID;
            }
            set
            {
                //Sets the value of the BillingAddressID property. 
                CanWriteProperty("BillingAddressID", true);
                // Zero means no billing address and is written as DBNull on insert and update.
                if (!_billingAddressID.Equals(value))
                {
                    _billingAddressID = value;
                    PropertyHasChanged("BillingAddressID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Inactive value.
        /// </summary>
        /// <value>The Inactive value.</value>
        public bool Inactive
        {
            get
            {
                //Gets the value of the Inactive property.      
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set
            {
                //Sets the value of the Inactive property.      
                CanWriteProperty("Inactive", true);
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Last Modified By value.
        /// </summary>
        /// <value>The Last Modified By value.</value>
        public string LastModifiedBy
        {
            get
            {
                // Gets the value of the Last_Modified_By property.
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                // Sets the Last_Modified_By value.
                CanWriteProperty("LastModifiedBy", true);
                // Not trimmed. A value set here is kept by an insert, but ExecuteUpdate replaces
                // it with the current user.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets the Last Modified Date value.
        /// </summary>
        /// <value>The Last Modified Date value.</value>
        public DateTime LastModifiedDate
        {
            get
            {
                // Gets the value of the Last_Modified_Date property.
                CanReadProperty("LastModifiedDate", true);
                // Read-only view; write through LastModifiedDateString, which ExecuteUpdate
                // overwrites with the current time.
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets and sets the Last Modified Date value.
        /// </summary>
        /// <value>The Last Modified Date value.</value>
        public string LastModifiedDateString
        {
            get
            {
                // Gets the value of the Last_Modified_Date text.
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                // Sets the Last_Modified_Date text.
                CanWriteProperty("LastModifiedDateString", true);
                // Setting an empty string empties the date, which breaks the StringRequired rule
                // on this property.
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets and sets the User Editable value.
        /// </summary>
        /// <value>The User Editable value.</value>
        public bool UserEditable
        {
            get
            {
                // Gets the value of the UserEditable property.
                CanReadProperty("UserEditable", true);
                return _userEditable;
            }
            set
            {
                // Sets the value of the UserEditable property.
                CanWriteProperty("UserEditable", true);
                if (!_userEditable.Equals(value))
                {
                    _userEditable = value;
                    PropertyHasChanged("UserEditable");
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Returns DatabaseID.
        /// </summary>
        protected override object GetIdValue()
        {
            // Every unsaved object reports 0 here until ExecuteInsert stores the new database ID.
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // If the Name is empty the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "CardName");

            // If the Name is longer than 50 characters the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CardName", 50));

            // If the Number is longer than 50 characters the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Number", 50));

            // If the SecurityCode is longer than 50 characters the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("SecurityCode", 50));

            // If the BillingName is longer than 50 characters the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("BillingName", 50));

            // If the Last Modified By Property is empty the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");

            // If the Last Modified By property is longer than 50 characters the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // If the LastModifiedDateString is empty the object is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Allows the set up of validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom rules, so custom rules run after the
            // length and required checks.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Allows the set up of authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="CreditCardPurchase"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="CreditCardPurchase"/> object.</returns>
        internal static CreditCardPurchase NewCreditCardPurchase()
        {
            // Internal, so only the list creates new items, through AddNewCore.
            return new CreditCardPurchase();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="CreditCardPurchase"/> object from the SafeDataReader.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="CreditCardPurchase"/> object.</returns>
        internal static CreditCardPurchase GetCreditCardPurchase(SafeDataReader dr)
        {
            return new CreditCardPurchase(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CreditCardPurchase"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Child object.</remarks>
        private CreditCardPurchase()
        {
            // Prevent direct creation
            ValidationRules.CheckRules();
            // Rules are checked first, so a new object starts invalid because CardName is empty.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreditCardPurchase"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to copy from.</param>
        /// <remarks> Should only be used to create a Child object.</remarks>
        private CreditCardPurchase(SafeDataReader dr)
        {
            // The object is marked as a child before Fetch, so MarkOld and CheckRules act on a
            // child object.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access methods

        /// <summary>
        /// Loads a <see cref="CreditCardPurchase"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Marked old after loading, so a fetched object is neither new nor dirty until a
            // property changes.
            MarkOld();

            // Rules run against the loaded values; for example, a row with an empty CardName loads
            // as invalid.
            ValidationRules.CheckRules();

            // Child properties
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a CreditCardPurchase object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _databaseID = dr.GetInt32("DatabaseID");
            // SafeDataReader returns empty strings and zero for DBNull, matching the DBNull
            // mapping used when saving.
            _cardName = dr.GetString("CardName");
            _locationID = dr.GetInt32("LocationID");
            _number = dr.GetString("Number");
            _securityCode = dr.GetString("SecurityCode");
            // Passing the field's own EmptyIsMin keeps the same empty-date convention after the
            // load.
            _expirationDate = dr.GetSmartDate("ExpirationDate", _expirationDate.EmptyIsMin);
            _billingName = dr.GetString("BillingName");
            _billingAddressID = dr.GetInt32("BillingAddressID");
            _inactive = dr.GetBoolean("Inactive");
            // The audit columns use underscored names, unlike the other columns of this result
            // set.
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _userEditable = dr.GetBoolean("UserEditable");
        }

        /// <summary>
        /// Loads a CreditCardPurchase's children from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="CreditCardPurchase"/> object in the database.
        /// </summary>
        internal void Insert(System.Data.SqlClient.SqlConnection cn)
        {
            // Objects with no pending changes are not written.
            if (!IsDirty) return;

            // The insert sets the database ID before MarkOld, so the object is already old when
            // children are saved.
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(System.Data.SqlClient.SqlConnection cn)
        {
            using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddCreditCardPurchase";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The cast throws if the procedure leaves the output parameter as DBNull.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm)
        {
            // CardName is always sent as text; it is the only text field not mapped to DBNull when
            // empty.
            cm.Parameters.AddWithValue("@CardName", _cardName);
            if (_locationID != 0)
                cm.Parameters.AddWithValue("@LocationID", _locationID);
            else
                cm.Parameters.AddWithValue("@LocationID", DBNull.Value);
            if (_number.Length > 0)
                cm.Parameters.AddWithValue("@Number", _number);
            else
                cm.Parameters.AddWithValue("@Number", DBNull.Value);
            if (_securityCode.Length > 0)
                cm.Parameters.AddWithValue("@SecurityCode", _securityCode);
            else
                cm.Parameters.AddWithValue("@SecurityCode", DBNull.Value);
            // DBValue yields DBNull for an empty date.
            cm.Parameters.AddWithValue("@ExpirationDate", _expirationDate.DBValue);
            if (_billingName.Length > 0)
                cm.Parameters.AddWithValue("@BillingName", _billingName);
            else
                cm.Parameters.AddWithValue("@BillingName", DBNull.Value);
            if (_billingAddressID != 0)
                cm.Parameters.AddWithValue("@BillingAddressID", _billingAddressID);
            else
                cm.Parameters.AddWithValue("@BillingAddressID", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // An insert writes the audit values held since construction; they are not refreshed
            // here as they are in ExecuteUpdate.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@UserEditable", _userEditable);
            // The current value only gives the parameter its type; the procedure returns the new
            // ID through it.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="CreditCardPurchase"/> object.
        /// </summary>
        internal void Update(System.Data.SqlClient.SqlConnection cn)
        {
            // Clean objects cause no database call.
            if (!IsDirty) return;
            
            if (IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(System.Data.SqlClient.SqlConnection cn)
        {
            // Audit fields are refreshed before the parameters are built, and set directly, so no
            // change notification is raised.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateCreditCardPurchase";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm)
        {
            // The row to update is located by DatabaseID; no output parameter is used here.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@CardName", _cardName);
            if (_locationID != 0)
                cm.Parameters.AddWithValue("@LocationID", _locationID);
            else
                cm.Parameters.AddWithValue("@LocationID", DBNull.Value);
            if (_number.Length > 0)
                cm.Parameters.AddWithValue("@Number", _number);
            else
                cm.Parameters.AddWithValue("@Number", DBNull.Value);
            if (_securityCode.Length > 0)
                cm.Parameters.AddWithValue("@SecurityCode", _securityCode);
            else
                cm.Parameters.AddWithValue("@SecurityCode", DBNull.Value);
            cm.Parameters.AddWithValue("@ExpirationDate", _expirationDate.DBValue);
            if (_billingName.Length > 0)
                cm.Parameters.AddWithValue("@BillingName", _billingName);
            else
                cm.Parameters.AddWithValue("@BillingName", DBNull.Value);
            if (_billingAddressID != 0)
                cm.Parameters.AddWithValue("@BillingAddressID", _billingAddressID);
            else
                cm.Parameters.AddWithValue("@BillingAddressID", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@UserEditable", _userEditable);
        }

        /// <summary>
        /// Updates in the database all changes made to the CreditCardPurchase's child objects.
        /// </summary>
        /// <remarks>
        /// This method should be overriden if the object has child objects.
        /// </remarks>
        private void UpdateChildren(System.Data.SqlClient.SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="CreditCardPurchase"/> from the database.
        /// </summary>
        internal void DeleteSelf(System.Data.SqlClient.SqlConnection cn)
        {
            //Prevent deletion if not currently marked for it
            if (IsDirty == false)
                return;
            //Prevent deletion of objects without a valid DatabaseId
            if (IsNew) return;

            // Deleted objects reach here dirty; unsaved objects were returned from above without a
            // database call.
            ExecuteDelete(cn);
            // After deletion the object counts as new again, so saving it once more would go
            // through Insert.
            MarkNew();
        }

        private void ExecuteDelete(System.Data.SqlClient.SqlConnection cn)
        {
            using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCreditCardPurchase";
                // Only the database ID is sent to the delete procedure.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }

}
