/*
 * Holds one location's settings for a remote web service and derives each endpoint address from
 * them: API client keys, a login, two base addresses and FTP settings. It is a CSLA editable
 * object. Callers get instances only through the static factory methods, which go through
 * DataPortal to the private DataPortal_ methods. Those methods read or write the row with stored
 * procedures keyed by LocationID. Setters report changes so the object becomes dirty and its rules
 * re-run, and Save sends new objects to DataPortal_Insert and existing ones to DataPortal_Update.
 * The URL_ properties concatenate the current fields, so edits show up in them before any save.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the object can be carried across the data portal when it runs on a remote
    /// server.
    /// </summary>
    [Serializable]
    public class CSPS_Credential : BusinessBase<CSPS_Credential>
    {
        #region  Business Methods

        /// <summary>
        /// _companyID is loaded by fetch but is not among the insert or update parameters, and no
        /// rule checks it.
        /// </summary>
        int _companyID;
        int _locationID;
        /// <summary>
        /// Environment defaults to TEST, and CustomerPrefix and DMSSource to fixed codes, so a new
        /// object already meets their required rules. The other strings start empty.
        /// </summary>
        private string _environment = "TEST";
        private bool _defaultEnvironment = true;
        private string _clientID = String.Empty;
        private string _secretID = String.Empty;
        private string _customerPrefix = "USA1";
        private string _dMSSource = "TELLATIA01";
        private string _customerCode = String.Empty;
        private string _userID = String.Empty;
        private string _userPassword = String.Empty;
        private string _url = String.Empty;
        private string _passwordResetURL = String.Empty;
        private string _fTPRemotePath = String.Empty;
        private string _fTPLocalPath = String.Empty;
        private string _fTPServer = String.Empty;
        private string _fTPUserID = String.Empty;
        private string _fTPPassword = String.Empty;

        /// <summary>
        /// Endpoint names are appended to a base address. The authentication path goes on
        /// PasswordResetURL and the rest go on Url.
        /// </summary>
        private const string _AuthenticateApplication = "appAuth/services/AuthenticateApplication";
        /// <summary>
        /// _TEST is placed between Url and the service name only when Environment is TEST and
        /// DefaultEnvironment is true.
        /// </summary>
        private const string _TEST = "";
        private const string _CustomerMasterData = "CustomerMasterData2";
        private const string _PartInquiry = "PartInquiry2";
        private const string _BackOrderCancellation = "BackorderCancellation2";
        private const string _OrderEntryWithSimulation = "OrderEntryWithSimulation2";
        private const string _OrderStatusInquiry = "OrderStatusInquiry2";
        private const string _ShipmentDetailsInquiry = "ShipmentDetailsInquiry2";
        private const string _ConfigurationData = "ConfigurationData2";
        private const string _InvoiceInquiry = "InvoiceDetailsInquiry2";
        private const string _Promotions = "PromotionInquiry2";
        private const string _Claims = "ClaimManagement2";
        private const string _Buyback = "BuybackManagement2";
        private const string _DocumentProvider = "DocumentProvider2";

        /// <summary>
        /// Marks LocationID, together with Environment, as a key field that is not an identity for
        /// data-bound designers. GetIdValue uses the same pair.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int LocationID
        {
            get
            {
                return _locationID;
            }
            // Unlike the string setters, this setter and those of Environment and CompanyID report
            // a change even when the value is the same, so reassigning it still makes the object
            // dirty.
            set
            {
                _locationID = value;
                PropertyHasChanged("LocationID");
            }
        }
        [System.ComponentModel.DataObjectField(true, false)]
        public string Environment
        {
            get
            {
                return _environment;
            }
            set
            {
                _environment = value;
                PropertyHasChanged("Environment");
            }
        }

        public int CompanyID
        {
            get
            {
                return _companyID;
            }
            set
            {
                _companyID = value;
                PropertyHasChanged("CompanyID");
            }
        }

        public bool DefaultEnvironment
        {
            get
            {
                return _defaultEnvironment;
            }
            set
            {
                // Reports a change only when the value differs, so assigning the current value
                // leaves IsDirty untouched.
                if (!_defaultEnvironment.Equals(value))
                {
                    _defaultEnvironment = value;
                    PropertyHasChanged("DefaultEnvironment");
                }
            }
        }

        public string ClientID
        {
            get
            {
                return _clientID;
            }
            set
            {
                // Null is stored as an empty string, so the getter never returns null and the
                // Equals call below never runs on a null field. Every string setter after this one
                // follows the same pattern.
                if (value == null) value = string.Empty;
                if (!_clientID.Equals(value))
                {
                    _clientID = value;
                    PropertyHasChanged("ClientID");
                }
            }
        }

        public string SecretID
        {
            get
            {
                return _secretID;
            }
            set
            {
                // Only length-checked, like ClientID, so an empty value passes validation.
                if (value == null) value = string.Empty;
                if (!_secretID.Equals(value))
                {
                    _secretID = value;
                    PropertyHasChanged("SecretID");
                }
            }
        }

        public string CustomerPrefix
        {
            get
            {
                return _customerPrefix;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_customerPrefix.Equals(value))
                {
                    _customerPrefix = value;
                    PropertyHasChanged("CustomerPrefix");
                }
            }
        }

        public string DMSSource
        {
            get
            {
                return _dMSSource;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_dMSSource.Equals(value))
                {
                    _dMSSource = value;
                    PropertyHasChanged("DMSSource");
                }
            }
        }

        public string CustomerCode
        {
            get
            {
                return _customerCode;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_customerCode.Equals(value))
                {
                    _customerCode = value;
                    PropertyHasChanged("CustomerCode");
                }
            }
        }

        public string UserID
        {
            get
            {
                return _userID;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_userID.Equals(value))
                {
                    _userID = value;
                    PropertyHasChanged("UserID");
                }
            }
        }

        public string UserPassword
        {
            get
            {
                return _userPassword;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_userPassword.Equals(value))
                {
                    _userPassword = value;
                    PropertyHasChanged("UserPassword");
                }
            }
        }

        /// <summary>
        /// Base for every URL_ property except URL_AuthenticateApplication. It is joined to the
        /// service name with no separator added, so it must end with any separator the address
        /// needs.
        /// </summary>
        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_url.Equals(value))
                {
                    _url = value;
                    PropertyHasChanged("Url");
                }
            }
        }

        /// <summary>
        /// Base for URL_AuthenticateApplication.
        /// </summary>
        public string PasswordResetURL
        {
            get
            {
                return _passwordResetURL;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_passwordResetURL.Equals(value))
                {
                    _passwordResetURL = value;
                    PropertyHasChanged("PasswordResetURL");
                }
            }
        }

        public string FTPRemotePath
        {
            get
            {
                return _fTPRemotePath;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_fTPRemotePath.Equals(value))
                {
                    _fTPRemotePath = value;
                    PropertyHasChanged("FTPRemotePath");
                }
            }
        }

        public string FTPLocalPath
        {
            get
            {
                return _fTPLocalPath;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_fTPLocalPath.Equals(value))
                {
                    _fTPLocalPath = value;
                    PropertyHasChanged("FTPLocalPath");
                }
            }
        }

        public string FTPServer
        {
            get
            {
                return _fTPServer;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_fTPServer.Equals(value))
                {
                    _fTPServer = value;
                    PropertyHasChanged("FTPServer");
                }
            }
        }

        public string FTPUserID
        {
            get
            {
                return _fTPUserID;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_fTPUserID.Equals(value))
                {
                    _fTPUserID = value;
                    PropertyHasChanged("FTPUserID");
                }
            }
        }

        public string FTPPassword
        {
            get
            {
                return _fTPPassword;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_fTPPassword.Equals(value))
                {
                    _fTPPassword = value;
                    PropertyHasChanged("FTPPassword");
                }
            }
        }

        /// <summary>
        /// Identity CSLA uses for equality and hashing. LocationID 12 in TEST gives "12:TEST", so
        /// two objects for the same location differ when their environments differ.
        /// </summary>
        protected override object GetIdValue()
        {
            return string.Format("{0}:{1}", _locationID, _environment);
        }

        public string URL_AuthenticateApplication
        {
            // Built on PasswordResetURL, not Url. A base ending in a slash yields that base
            // followed by appAuth/services/AuthenticateApplication.
            get { return _passwordResetURL + _AuthenticateApplication; }
        }

        public string URL_CustomerMasterData
        {
            // Uses & rather than &&, so both comparisons are always evaluated. _TEST is inserted
            // only when Environment equals TEST exactly (case-sensitive) and DefaultEnvironment is
            // true; otherwise Url is followed directly by the service name. Every URL_ property
            // below uses this rule.
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _CustomerMasterData : _url + _CustomerMasterData; }
        }

        public string URL_PartInquiry
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _PartInquiry : _url + _PartInquiry; }
        }
        public string URL_BackOrderCancellation
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _BackOrderCancellation : _url + _BackOrderCancellation; }
        }
        public string URL_OrderEntryWithSimulation
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _OrderEntryWithSimulation : _url + _OrderEntryWithSimulation; }
        }
        public string URL_OrderStatusInquiry
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _OrderStatusInquiry : _url + _OrderStatusInquiry; }
        }

        public string URL_ShipmentDetailsInquiry
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _ShipmentDetailsInquiry : _url + _ShipmentDetailsInquiry; }
        }
        public string URL_ConfigurationData
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _ConfigurationData : _url + _ConfigurationData; }
        }
        public string URL_InvoiceInquiry
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _InvoiceInquiry : _url + _InvoiceInquiry; }
        }
        public string URL_Promotions
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _Promotions : _url + _Promotions; }
        }
        public string URL_Claims
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _Claims : _url + _Claims; }
        }
        public string URL_Buyback
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _Buyback : _url + _Buyback; }
        }
        /// <summary>
        /// Computed on each read, so changing Url, Environment or DefaultEnvironment changes the
        /// result at once, before any save.
        /// </summary>
        public string URL_DocumentProvider
        {
            get { return (Environment == "TEST" & DefaultEnvironment) ? _url + _TEST + _DocumentProvider : _url + _DocumentProvider; }
        }
        #endregion

        #region ValidationRules

        /// <summary>
        /// Holds no rules. AddBusinessRules still calls it after the common rules, so anything
        /// added here runs alongside them.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Property names are given as strings and must match the property names exactly, or the
        /// rule is not re-run when that property changes.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Environment");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Environment", 50));
            // ClientID and SecretID only have length limits, so they may stay empty. Every other
            // string rule set here also requires a non-empty value.
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("ClientID", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("SecretID", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerPrefix");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("CustomerPrefix", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "DMSSource");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("DMSSource", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("CustomerCode", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "UserID");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("UserID", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "UserPassword");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("UserPassword", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "Url");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Url", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "PasswordResetURL");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PasswordResetURL", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "FTPRemotePath");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FTPRemotePath", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "FTPLocalPath");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FTPLocalPath", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "FTPServer");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FTPServer", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "FTPUserID");
            // The FTP login fields allow 50 characters, while the FTP paths and server allow 255.
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FTPUserID", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "FTPPassword");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FTPPassword", 50));
        }

        /// <summary>
        /// Registers the rules that CheckRules and PropertyHasChanged evaluate, common rules before
        /// custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so instances come only from the factory methods through DataPortal.
        /// </summary>
        private CSPS_Credential()
        { }

        /// <summary>
        /// Loads the row for a location through DataPortal_Fetch. The returned object is not new
        /// and not dirty.
        /// </summary>
        public static CSPS_Credential GetCSPS_Credential(int locationID)
        {
            return DataPortal.Fetch<CSPS_Credential>(new Criteria(locationID));
        }

        /// <summary>
        /// Makes an unsaved object for the location without touching the database, since
        /// DataPortal_Create runs locally.
        /// </summary>
        public static CSPS_Credential NewCSPS_Credential(int locationID)
        {
            return DataPortal.Create<CSPS_Credential>(new Criteria(locationID));
        }

        /// <summary>
        /// Deletes the stored row at once without loading an object. Only LocationID is sent as the
        /// key.
        /// </summary>
        public static void DeleteCSPS_Credential(int locationID)
        {
            DataPortal.Delete(new Criteria(locationID));
        }

        #region Called By MDI

        /// <summary>
        /// RunLocal keeps creation on the client even when the data portal points at a remote
        /// server. This works because nothing here reaches the database.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            //load default values...
            _locationID = criteria.LocationID;
            // Running the rules now breaks the required fields that start empty (CustomerCode,
            // UserID, UserPassword, Url, PasswordResetURL and the five FTP fields), so IsValid
            // stays false until they are filled.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Each data portal operation opens its own connection, which is disposed when the
            // using block ends.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_CredentialsByLocationID";
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);

                // SafeDataReader returns empty strings, false and zero for null columns, so the
                // fields read below are never null.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // Rules are checked after loading because FetchObject writes the fields
                    // directly and triggers no rule checks of its own.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Reads only the first row and does not check the result of Read, so the procedure must
        /// return at least one row for the location. Any further rows are ignored.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // ID value object properties
            dr.Read();
            // Fields are assigned directly, not through the setters, so loading neither marks the
            // object dirty nor reports per-property changes. Column names must match the
            // procedure's result set.
            _locationID = dr.GetInt32("LocationID");
            _companyID = dr.GetInt32("CompanyID");
            _environment = dr.GetString("Environment");
            _defaultEnvironment = dr.GetBoolean("DefaultEnvironment");
            _clientID = dr.GetString("ClientID");
            _secretID = dr.GetString("SecretID");
            _customerPrefix = dr.GetString("CustomerPrefix");
            _dMSSource = dr.GetString("DMSSource");
            _customerCode = dr.GetString("CustomerCode");
            _userID = dr.GetString("UserID");
            _userPassword = dr.GetString("UserPassword");
            _url = dr.GetString("URL");
            _passwordResetURL = dr.GetString("PasswordResetURL");
            _fTPRemotePath = dr.GetString("FTPRemotePath");
            _fTPLocalPath = dr.GetString("FTPLocalPath");
            _fTPServer = dr.GetString("FTPServer");
            _fTPUserID = dr.GetString("FTPUserID");
            _fTPPassword = dr.GetString("FTPPassword");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Called by Save for a new object. It always writes, with no IsDirty check.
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
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Insert and update call the same stored procedure with identical parameter lists,
                // so whether a row is added or changed is left to that procedure.
                cm.CommandText = "InsertUpdateCSPS_Credential";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Any parameter added here must also be added to AddUpdateParameters, since both feed the
        /// same procedure.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@Environment", _environment);
            cm.Parameters.AddWithValue("@DefaultEnvironment", _defaultEnvironment);
            cm.Parameters.AddWithValue("@ClientID", _clientID);
            cm.Parameters.AddWithValue("@SecretID", _secretID);
            cm.Parameters.AddWithValue("@CustomerPrefix", _customerPrefix);
            cm.Parameters.AddWithValue("@DMSSource", _dMSSource);
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@UserID", _userID);
            cm.Parameters.AddWithValue("@UserPassword", _userPassword);
            cm.Parameters.AddWithValue("@URL", _url);
            cm.Parameters.AddWithValue("@PasswordResetURL", _passwordResetURL);
            cm.Parameters.AddWithValue("@FTPRemotePath", _fTPRemotePath);
            cm.Parameters.AddWithValue("@FTPLocalPath", _fTPLocalPath);
            cm.Parameters.AddWithValue("@FTPServer", _fTPServer);
            cm.Parameters.AddWithValue("@FTPUserID", _fTPUserID);
            cm.Parameters.AddWithValue("@FTPPassword", _fTPPassword);
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // An unchanged object skips the write, but UpdateChildren is still called.
                if (IsDirty)
                    ExecuteUpdate(cn);
                UpdateChildren(cn);
            }
        }
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_Credential";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@Environment", _environment);
            cm.Parameters.AddWithValue("@DefaultEnvironment", _defaultEnvironment);
            cm.Parameters.AddWithValue("@ClientID", _clientID);
            cm.Parameters.AddWithValue("@SecretID", _secretID);
            cm.Parameters.AddWithValue("@CustomerPrefix", _customerPrefix);
            cm.Parameters.AddWithValue("@DMSSource", _dMSSource);
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@UserID", _userID);
            cm.Parameters.AddWithValue("@UserPassword", _userPassword);
            cm.Parameters.AddWithValue("@URL", _url);
            cm.Parameters.AddWithValue("@PasswordResetURL", _passwordResetURL);
            cm.Parameters.AddWithValue("@FTPRemotePath", _fTPRemotePath);
            cm.Parameters.AddWithValue("@FTPLocalPath", _fTPLocalPath);
            cm.Parameters.AddWithValue("@FTPServer", _fTPServer);
            cm.Parameters.AddWithValue("@FTPUserID", _fTPUserID);
            cm.Parameters.AddWithValue("@FTPPassword", _fTPPassword);
        }

        /// <summary>
        /// Empty, like FetchChildren; the object holds no child collections to save.
        /// </summary>
        void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Runs when an object marked for deletion is saved. It reuses the DeleteCSPS_Credential
        /// path with the object's current LocationID.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_locationID));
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_Credential";
                // Only LocationID identifies the row; Environment is not sent.
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                
                cm.ExecuteNonQuery();
            }
        }
        #region Criteria

        /// <summary>
        /// Serializable so it can travel to a remote data portal. Being nested in CSPS_Credential
        /// lets the non-generic DataPortal.Delete find the owning business type.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int LocationID;

            public Criteria(int locationID)
            {
                LocationID = locationID;
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
