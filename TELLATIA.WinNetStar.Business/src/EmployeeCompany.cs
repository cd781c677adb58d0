/*
 * Holds one employee-to-company record as a CSLA editable root, keyed by a pair of party ids, and
 * loads, inserts, updates and deletes it through stored procedures. Callers use the static factory
 * methods, which hand a Criteria to the data portal. The portal then calls the matching
 * DataPortal_ method, which opens a connection and passes it to an Execute helper. Setters mark
 * the object changed only when the value differs, and the rules added in AddBusinessRules are
 * checked again after create and after fetch. Insert and update write the saving user and time
 * into the audit fields before they build parameters, and many zero, empty or false values are
 * saved as database nulls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// EmployeeCompany (editable root object).
    /// </summary>
    [Serializable]
    public class EmployeeCompany : BusinessBase<EmployeeCompany>
    {
        #region Business Properties

        /// <summary>
        /// Row id assigned by the database. It is zero until an insert reads it back from the
        /// output parameter or a fetch loads it. Update sends it, but delete and GetIdValue use
        /// only the party pair.
        /// </summary>
        private int _databaseId;
        /// <summary>
        /// The party pair is the object's identity and the key for fetch and delete. Create sets it
        /// from Criteria and fetch sets it from the row.
        /// </summary>
        private int _partyIdFrom;
        private int _partyIdTo;
        /// <summary>
        /// Defaults to the date the object is built, so a new record is saved with that hire date
        /// unless a caller changes it.
        /// </summary>
        private SmartDate _cHireDate = new SmartDate(DateTime.Today);
        private string _cReferenceId = string.Empty;
        private int _cJobtitletypeId;
        /// <summary>
        /// These three dates default to 1 January 1900 rather than an empty SmartDate, so DBValue
        /// sends that date, not DBNull, for a new record whose dates were never set.
        /// </summary>
        private SmartDate _cLastReviewDate = new SmartDate(new DateTime(1900, 1, 1));
        private SmartDate _cReleaseDate = new SmartDate(new DateTime(1900, 1, 1));
        private SmartDate _cLastRaiseDate = new SmartDate(new DateTime(1900, 1, 1));
        private decimal _cBillingOverride;
        private decimal _cPayRate;
        private decimal _cEstHourlyCost;
        /// <summary>
        /// The nine-character default fits the ten-character rule on CEmployeeType.
        /// </summary>
        private string _cEmployeeType = "Full-Time";
        /// <summary>
        /// Taken from the current principal when the object is built, so a new object meets the
        /// required-field rule on LastModifiedBy. Insert and update overwrite it just before
        /// saving.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private bool _cSalaried;
        private bool _cServiceTech;
        /// <summary>
        /// The six sales-rep flags start true on a new object. A fetch replaces them with the
        /// stored values.
        /// </summary>
        private bool _cSalesRepInvoice = true;
        private bool _cSalesRepWGInvoice = true;
        private bool _cSalesRepServiceInvoice = true;
        private bool _cSalesRepRentalInvoice = true;
        private bool _cSalesRepLeaseInvoice = true;
        private bool _cSalesRepCRM = true;
        private int _cLoginLink;
        private string _cAutoSalesman = string.Empty;
        /// <summary>
        /// Filled from C_Username at fetch but never passed to the insert or update procedures, so
        /// it can only be read.
        /// </summary>
        private string _cUsername = string.Empty;
        private bool _eServiceWriter;

        public string CUsername
        {
            get { return _cUsername; }
        }

        /// <summary>
        /// DataObjectField(true, false) marks this as the key for data-binding tools. It has no
        /// setter, so only a fetch or an insert changes it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        public int PartyIdFrom
        {
            get { return _partyIdFrom; }
            set
            {
                // Comparing first means that assigning the same value leaves IsDirty alone.
                // PropertyHasChanged marks the object dirty, checks the rules for this property
                // and raises change notification.
                if (_partyIdFrom != value)
                {
                    _partyIdFrom = value;
                    PropertyHasChanged("PartyIdFrom");
                }
            }
        }

        public int PartyIdTo
        {
            get { return _partyIdTo; }
            set
            {
                if (_partyIdTo != value)
                {
                    _partyIdTo = value;
                    PropertyHasChanged("PartyIdTo");
                }
            }
        }

        /// <summary>
        /// Read-only view of the hire date. Edits go through CHireDateString, and that setter is
        /// what marks the object dirty.
        /// </summary>
        public DateTime CHireDate
        {
            get
            { return _cHireDate.Date; }
        }

        public string CHireDateString
        {
            get
            {
                return _cHireDate.Text;
            }
            set
            {
                // A null becomes an empty string, which SmartDate treats as an empty date. Setting
                // Text parses the string into the stored date, so the CHireDate getter sees the
                // change.
                if (value == null) value = string.Empty;
                // Equals given a string compares against the date that string stands for, so
                // assigning the same date again raises no change.
                if (!_cHireDate.Equals(value))
                {
                    _cHireDate.Text = value;
                    PropertyHasChanged("CHireDateString");
                }
            }
        }

        public string CReferenceId
        {
            get { return _cReferenceId; }
            set
            {
                if (_cReferenceId != value)
                {
                    if (value == null) value = string.Empty;
                    _cReferenceId = value;
                    PropertyHasChanged("CReferenceId");
                }
            }
        }

        public int CJobtitletypeId
        {
            get { return _cJobtitletypeId; }
            set
            {
                if (_cJobtitletypeId != value)
                {
                    _cJobtitletypeId = value;
                    PropertyHasChanged("CJobtitletypeId");
                }
            }
        }

        public DateTime CLastReviewDate
        {
            get
            { return _cLastReviewDate.Date; }
        }

        public string CLastReviewDateString
        {
            get
            {
                return _cLastReviewDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_cLastReviewDate.Equals(value))
                {
                    _cLastReviewDate.Text = value;
                    PropertyHasChanged("CLastReviewDateString");
                }
            }
        }

        public DateTime CReleaseDate
        {
            get
            { return _cReleaseDate.Date; }
        }

        public string CReleaseDateString
        {
            get
            {
                return _cReleaseDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_cReleaseDate.Equals(value))
                {
                    _cReleaseDate.Text = value;
                    PropertyHasChanged("CReleaseDateString");
                }
            }
        }

        public DateTime CLastRaiseDate
        {
            get
            { return _cLastRaiseDate.Date; }
        }

        public string CLastRaiseDateString
        {
            get
            {
                return _cLastRaiseDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_cLastRaiseDate.Equals(value))
                {
                    _cLastRaiseDate.Text = value;
                    PropertyHasChanged("CLastRaiseDateString");
                }
            }
        }

        public decimal CBillingOverride
        {
            get { return _cBillingOverride; }
            set
            {
                if (_cBillingOverride != value)
                {
                    _cBillingOverride = value;
                    PropertyHasChanged("CBillingOverride");
                }
            }
        }

        public decimal CPayRate
        {
            get { return _cPayRate; }
            set
            {
                if (_cPayRate != value)
                {
                    _cPayRate = value;
                    PropertyHasChanged("CPayRate");
                }
            }
        }

        public decimal CEstHourlyCost
        {
            get { return _cEstHourlyCost; }
            set
            {
                if (_cEstHourlyCost != value)
                {
                    _cEstHourlyCost = value;
                    PropertyHasChanged("CEstHourlyCost");
                }
            }
        }

        public string CEmployeeType
        {
            get { return _cEmployeeType; }
            set
            {
                // Turning null into an empty string keeps the Length checks in the insert and
                // update parameters from failing, and lets the max-length rule see an empty value.
                if (value == null) value = string.Empty;
                if (_cEmployeeType != value)
                {
                    _cEmployeeType = value;
                    PropertyHasChanged("CEmployeeType");
                }
            }
        }

        /// <summary>
        /// ExecuteInsert and ExecuteUpdate overwrite this field with the current user before
        /// saving, so a value set here reaches only validation and any bound UI.
        /// </summary>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (_lastModifiedBy != value)
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        public DateTime LastModifiedDate
        {
            get
            { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// As with LastModifiedBy, the saved value is replaced by DateTime.Now at insert or update.
        /// Clearing it here breaks the required rule on LastModifiedDateString.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public bool CSalaried
        {
            get { return _cSalaried; }
            set
            {
                if (_cSalaried != value)
                {
                    _cSalaried = value;
                    PropertyHasChanged("CSalaried");
                }
            }
        }

        public bool CServiceTech
        {
            get { return _cServiceTech; }
            set
            {
                if (_cServiceTech != value)
                {
                    _cServiceTech = value;
                    PropertyHasChanged("CServiceTech");
                }
            }
        }

        public bool CSalesRepInvoice
        {
            get { return _cSalesRepInvoice; }
            set
            {
                if (_cSalesRepInvoice != value)
                {
                    _cSalesRepInvoice = value;
                    PropertyHasChanged("CSalesRepInvoice");
                }
            }
        }

        public bool CSalesRepWGInvoice
        {
            get { return _cSalesRepWGInvoice; }
            set
            {
                if (_cSalesRepWGInvoice != value)
                {
                    _cSalesRepWGInvoice = value;
                    PropertyHasChanged("CSalesRepWGInvoice");
                }
            }
        }

        public bool CSalesRepServiceInvoice
        {
            get { return _cSalesRepServiceInvoice; }
            set
            {
                if (_cSalesRepServiceInvoice != value)
                {
                    _cSalesRepServiceInvoice = value;
                    PropertyHasChanged("CSalesRepServiceInvoice");
                }
            }
        }

        public bool CSalesRepRentalInvoice
        {
            get { return _cSalesRepRentalInvoice; }
            set
            {
                if (_cSalesRepRentalInvoice != value)
                {
                    _cSalesRepRentalInvoice = value;
                    PropertyHasChanged("CSalesRepRentalInvoice");
                }
            }
        }

        public bool CSalesRepLeaseInvoice
        {
            get { return _cSalesRepLeaseInvoice; }
            set
            {
                if (_cSalesRepLeaseInvoice != value)
                {
                    _cSalesRepLeaseInvoice = value;
                    PropertyHasChanged("CSalesRepLeaseInvoice");
                }
            }
        }

        public bool CSalesRepCRM
        {
            get { return _cSalesRepCRM; }
            set
            {
                if (_cSalesRepCRM != value)
                {
                    _cSalesRepCRM = value;
                    PropertyHasChanged("CSalesRepCRM");
                }
            }
        }

        public int CLoginLink
        {
            get { return _cLoginLink; }
            set
            {
                if (_cLoginLink != value)
                {
                    _cLoginLink = value;
                    PropertyHasChanged("CLoginLink");
                }
            }
        }

        public string CAutoSalesman
        {
            get { return _cAutoSalesman; }
            set
            {
                if (_cAutoSalesman != value)
                {
                    _cAutoSalesman = value;
                    PropertyHasChanged("CAutoSalesman");
                }
            }
        }

        /// <summary>
        /// Returns a value to be set as this business object's unique ID.
        /// Derived classes that override this method must not change
        /// the returned ID if the value of any identity property
        /// changes.
        /// </summary>
        /// <returns>System.String.</returns>
        protected override object GetIdValue()
        {
            // Identity is the party pair joined by a colon: from 12 and to 34 gives "12:34".
            // DatabaseId is not part of it, so the id does not change when an insert assigns the
            // row id.
            return string.Format("{0}:{1}", _partyIdFrom, _partyIdTo);
        }

        public bool EServiceWriter
        {
            get { return _eServiceWriter; }
            set
            {
                if (_eServiceWriter != value)
                {
                    _eServiceWriter = value;
                    PropertyHasChanged("EServiceWriter");
                }
            }
        }

        /// <summary>
        /// Empty hook that AddBusinessRules calls after the common rules are registered.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // The cap is ten characters. The default "Full-Time" has nine, so a new object passes.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CEmployeeType", 10));

            // example required field:
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");

            // Fifty-character cap on the user name, which comes from the current identity when the
            // object is built and when it is saved.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // example required field:
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }


        /// <summary>
        /// AddBusinessRules (Add the business rules).
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before any custom ones, and both sets run on each
            // CheckRules call.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor; use the factory methods instead.
        /// </summary>
        private EmployeeCompany()
        {
            // prevent direct creation
        }

        /// <summary>
        /// Runs DataPortal_Create, which is marked RunLocal, so it stays on the client and never
        /// touches the database. The object starts new and dirty with the given keys.
        /// </summary>
        public static EmployeeCompany NewEmployeeCompany(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Create<EmployeeCompany>(new Criteria(partyIdFrom, partyIdTo));
        }

        /// <summary>
        /// Loads the stored row for this party pair through DataPortal_Fetch and the
        /// GetEmployeeCompany procedure.
        /// </summary>
        public static EmployeeCompany GetEmployeeCompany(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Fetch<EmployeeCompany>(new Criteria(partyIdFrom, partyIdTo));
        }

        /// <summary>
        /// Deletes by key without loading the object first, through DataPortal_Delete.
        /// </summary>
        public static void DeleteEmployeeCompany(int partyIdFrom, int partyIdTo)
        {
            DataPortal.Delete(new Criteria(partyIdFrom, partyIdTo));
        }

        /// <summary>
        /// Carries the party pair across the data portal. It is Serializable so it can travel to a
        /// remote portal, and its type picks the DataPortal_ overload that takes a Criteria.
        /// </summary>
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

        #endregion

        #region Data Access

        /// <summary>
        /// Loads default values for the <see cref="EmployeeCompany"/> object properties.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            // Only the keys are set, and every other field keeps its initializer default.
            // CheckRules runs at once, so a new object already reports any broken rule, such as an
            // empty LastModifiedBy.
            _partyIdFrom = criteria.PartyIdFrom;
            _partyIdTo = criteria.PartyIdTo;
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Loads a <see cref="EmployeeCompany"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Each data portal method opens and disposes its own connection, and the Execute
            // helpers work on that open connection.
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
                // A CommandTimeout of 0 lets the procedure run with no time limit. The other
                // commands here use the same setting.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetEmployeeCompany";
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
                // SafeDataReader returns default values for database nulls, so a NULL pay rate
                // reads back as 0. Zero is in turn saved as NULL by the insert and update
                // parameters.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Fields load before CheckRules runs, so the broken-rule list reflects the
                    // stored data rather than the initializer defaults.
                    FetchObject(dr);

                    // load child object(s)
                    ValidationRules.CheckRules();
                    // FetchChildren is an empty hook. It gets the reader while that reader is
                    // still open.
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Loads <see cref="EmployeeCompany"/> object fields.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties

            dr.Read();
            // Only the first row is read. Each Get call names its column, so the order of columns
            // in the result set does not matter.
            _databaseId = dr.GetInt32("Database_ID");
            _partyIdFrom = dr.GetInt32("Party_ID_From");
            _partyIdTo = dr.GetInt32("Party_ID_To");
            // Passing the field's own EmptyIsMin setting makes a NULL date load as an empty
            // SmartDate of the same kind as the default.
            _cHireDate = dr.GetSmartDate("C_Hire_Date", _cHireDate.EmptyIsMin);
            _cReferenceId = dr.GetString("C_Reference_ID");
            _cJobtitletypeId = dr.GetInt32("C_JobTitleType_ID");
            _cLastReviewDate = dr.GetSmartDate("C_Last_Review_Date", _cLastReviewDate.EmptyIsMin);
            _cReleaseDate = dr.GetSmartDate("C_Release_Date", _cReleaseDate.EmptyIsMin);
            _cLastRaiseDate = dr.GetSmartDate("C_Last_Raise_Date", _cLastRaiseDate.EmptyIsMin);
            _cBillingOverride = dr.GetDecimal("C_Billing_Override");
            _cPayRate = dr.GetDecimal("C_Pay_Rate");
            _cEstHourlyCost = dr.GetDecimal("C_Est_Hourly_Cost");
            _cEmployeeType = dr.GetString("C_Employee_Type");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _cSalaried = dr.GetBoolean("C_Salaried");
            _cServiceTech = dr.GetBoolean("C_ServiceTech");
            _cSalesRepInvoice = dr.GetBoolean("C_SalesRepInvoice");
            _cSalesRepWGInvoice = dr.GetBoolean("C_SalesRepWGInvoice");
            _cSalesRepServiceInvoice = dr.GetBoolean("C_SalesRepServiceInvoice");
            _cSalesRepRentalInvoice = dr.GetBoolean("C_SalesRepRentalInvoice");
            _cSalesRepLeaseInvoice = dr.GetBoolean("C_SalesRepLeaseInvoice");
            _cSalesRepCRM = dr.GetBoolean("C_SalesRepCRM");
            _cAutoSalesman = dr.GetString("C_AutoSalesman");
            _cLoginLink = dr.GetInt32("C_LoginLink");
            _cUsername = dr.GetString("C_Username");
            // If reading E_ServiceWriter throws, for example when the result set has no such
            // column, the error is ignored. The flag then keeps its current value, which is false
            // on a freshly built object.
            try
            {
                _eServiceWriter = dr.GetBoolean("E_ServiceWriter");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads child objects.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
            // load child objects
        }


        /// <summary>
        /// Inserts a new <see cref="EmployeeCompany"/> object in the database.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The insert runs before UpdateChildren, so DatabaseId is already known there.
                // Both steps share one connection.
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            // Writes the saving user and time straight into the fields, bypassing the setters and
            // their rule checks, so these values go into the parameters.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddEmployeeCompany";

                AddInsertParameters(cm);
                // The procedure fills @NewDatabase_ID during ExecuteNonQuery, so the value is read
                // right after the call.
                cm.ExecuteNonQuery();

                // get the database id value added by the stored procedure
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);

            // DBValue sends DBNull for an empty date and the DateTime otherwise.
            cm.Parameters.AddWithValue("@C_Hire_Date", _cHireDate.DBValue);

            // An empty reference id is sent as NULL, and so is a job title id of 0 in the next
            // block.
            if (_cReferenceId != string.Empty)
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", _cReferenceId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", DBNull.Value);
            }

            if (_cJobtitletypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_JobTitleType_ID", _cJobtitletypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_JobTitleType_ID", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@C_Last_Review_Date", _cLastReviewDate.DBValue);
            cm.Parameters.AddWithValue("@C_Release_Date", _cReleaseDate.DBValue);
            cm.Parameters.AddWithValue("@C_Last_Raise_Date", _cLastRaiseDate.DBValue);

            // A value of 0m is saved as NULL. SafeDataReader reads NULL back as 0, so both zero
            // and NULL come back as 0 on the next fetch.
            if (_cBillingOverride != 0)
            {
                cm.Parameters.AddWithValue("@C_Billing_Override", _cBillingOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Billing_Override", DBNull.Value);
            }

            if (_cPayRate != 0)
            {
                cm.Parameters.AddWithValue("@C_Pay_Rate", _cPayRate);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Pay_Rate", DBNull.Value);
            }

            if (_cEstHourlyCost != 0)
            {
                cm.Parameters.AddWithValue("@C_Est_Hourly_Cost", _cEstHourlyCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Est_Hourly_Cost", DBNull.Value);
            }

            // An empty employee type is sent as NULL. After the null check in the setter, Length
            // cannot be taken on a null here.
            if (_cEmployeeType.Length > 0)
            {
                cm.Parameters.AddWithValue("@C_Employee_Type", _cEmployeeType);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Employee_Type", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // Only true is sent as a value, and false is sent as NULL. GetBoolean in FetchObject
            // reads NULL back as false.
            if (_cSalaried == true)
            {
                cm.Parameters.AddWithValue("@C_Salaried", _cSalaried);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Salaried", DBNull.Value);
            }

            // These flags are sent as they are, so false is stored as false here, unlike
            // CSalaried.
            cm.Parameters.AddWithValue("@C_ServiceTech", _cServiceTech);
            cm.Parameters.AddWithValue("@C_SalesRepInvoice", _cSalesRepInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepWGInvoice", _cSalesRepWGInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepServiceInvoice", _cSalesRepServiceInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepRentalInvoice", _cSalesRepRentalInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepLeaseInvoice", _cSalesRepLeaseInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepCRM", _cSalesRepCRM);
            cm.Parameters.AddWithValue("@C_AutoSalesman", _cAutoSalesman);
            cm.Parameters.AddWithValue("@C_LoginLink", _cLoginLink);
            cm.Parameters.AddWithValue("@E_ServiceWriter", _eServiceWriter);
            // Output parameter whose starting value only fixes its SQL type. The procedure
            // supplies the new row id.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="EmployeeCompany"/> object.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // An unchanged object skips the update procedure, but UpdateChildren still runs.
                if (IsDirty)
                {
                    ExecuteUpdate(cn);
                }
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // Same audit stamp as ExecuteInsert, taken at the moment of saving.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateEmployeeCompany";

                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Update names the row by Database_ID as well as the party pair, and it has no output
            // parameter.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);

            cm.Parameters.AddWithValue("@C_Hire_Date", _cHireDate.DBValue);

            if (_cReferenceId != string.Empty)
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", _cReferenceId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", DBNull.Value);
            }

            if (_cJobtitletypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_JobTitleType_ID", _cJobtitletypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_JobTitleType_ID", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@C_Last_Review_Date", _cLastReviewDate.DBValue);
            cm.Parameters.AddWithValue("@C_Release_Date", _cReleaseDate.DBValue);
            cm.Parameters.AddWithValue("@C_Last_Raise_Date", _cLastRaiseDate.DBValue);

            if (_cBillingOverride != 0)
            {
                cm.Parameters.AddWithValue("@C_Billing_Override", _cBillingOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Billing_Override", DBNull.Value);
            }

            if (_cPayRate != 0)
            {
                cm.Parameters.AddWithValue("@C_Pay_Rate", _cPayRate);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Pay_Rate", DBNull.Value);
            }

            if (_cEstHourlyCost != 0)
            {
                cm.Parameters.AddWithValue("@C_Est_Hourly_Cost", _cEstHourlyCost);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Est_Hourly_Cost", DBNull.Value);
            }

            if (_cEmployeeType.Length > 0)
            {
                cm.Parameters.AddWithValue("@C_Employee_Type", _cEmployeeType);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Employee_Type", DBNull.Value);
            }


            if (_cSalaried == true)
            {
                cm.Parameters.AddWithValue("@C_Salaried", _cSalaried);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Salaried", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@C_ServiceTech", _cServiceTech);
            cm.Parameters.AddWithValue("@C_SalesRepInvoice", _cSalesRepInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepWGInvoice", _cSalesRepWGInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepServiceInvoice", _cSalesRepServiceInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepRentalInvoice", _cSalesRepRentalInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepLeaseInvoice", _cSalesRepLeaseInvoice);
            cm.Parameters.AddWithValue("@C_SalesRepCRM", _cSalesRepCRM);
            cm.Parameters.AddWithValue("@C_AutoSalesman", _cAutoSalesman);
            cm.Parameters.AddWithValue("@C_LoginLink", _cLoginLink);
            // The audit values sit in a different place than in the insert list. Parameters of a
            // stored procedure call are matched by name, so their order does not matter.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@E_ServiceWriter", _eServiceWriter);
        }


        /// <summary>
        /// Empty hook called after each insert and each update, with the same open connection.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
            // update child objects
        }

        /// <summary>
        /// Self deletes the <see cref="EmployeeCompany"/> object from database.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Reuses the criteria delete with the current keys, so the row is deleted by party
            // pair, not by DatabaseId.
            DataPortal_Delete(new Criteria(_partyIdFrom, _partyIdTo));
        }

        /// <summary>
        /// Deletes the <see cref="EmployeeCompany"/> object from database.
        /// </summary>
        /// <param name="criteria">The delete criteria.</param>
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
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteEmployeeCompany";
                // Only the party pair is sent, matching the key used by fetch.
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
