/*
 * Holds one company's payroll preferences (bank and ACH settings, sequence and batch counters, W-2
 * contact details and a credits-only flag) as a CSLA editable root object keyed by company id. The
 * static factory methods go through the CSLA DataPortal, which calls the matching
 * DataPortal_Create, DataPortal_Fetch, DataPortal_Insert, DataPortal_Update or DataPortal_Delete
 * method. Each of those opens its own SqlConnection and runs a stored procedure. Property setters
 * record edits through PropertyHasChanged, and on save those edits are written back through the
 * insert or update parameter builders. On the way out, empty strings, zero counters and a false
 * direct-deposit flag are sent as database nulls.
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
    /// CompanyPrefsPayrollItem (editable root object).
    /// </summary>
    [Serializable]
    public class CompanyPrefsPayrollItem : BusinessBase<CompanyPrefsPayrollItem>
    {
        #region Business Properties


        /// <summary>
        /// Primary key of the record. There is no setter, so it is only assigned in
        /// DataPortal_Create (from the criteria) and in FetchObject (from the row). It is also the
        /// value GetIdValue and DataPortal_DeleteSelf use.
        /// </summary>
        private int _companyId;
        /// <summary>
        /// Counters held as plain ints. When saving, a value of 0 is written as DBNull rather than
        /// 0.
        /// </summary>
        private int _nextSequenceNumber;
        private int _nextBatchNumber;
        private bool _enableDirectDeposits;
        private bool _bCreditsOnlySubmission;
        /// <summary>
        /// String fields start as empty strings, and every setter turns null into empty. So the
        /// Equals calls in the setters and the Length checks in the parameter builders never see a
        /// null reference.
        /// </summary>
        private string _bankName = string.Empty;
        private string _bankStatementName = string.Empty;
        private string _bankStatementDescription = string.Empty;
        private string _bankABARoutingNumber = string.Empty;
        private string _bankAccountNumber = string.Empty;
        private string _originatorID = string.Empty;
        private string _aCHFileOutputDirectory = string.Empty;
        private string _OriginatingFinancialInstitutionID = string.Empty;
        /// <summary>
        /// The W2_ fields get no length rule and are always sent to the database as they are, even
        /// when empty, unlike the bank fields above.
        /// </summary>
        private string _W2_ContactName = string.Empty;
        private string _W2_ContactPhoneNumber = string.Empty;
        private string _W2_ContactPhoneExtension = string.Empty;
        private string _W2_ContactEmail = string.Empty;
        private string _W2_ContactFax = string.Empty;
        private string _W2_UserID = string.Empty;

        /// <summary>
        /// Marks CompanyId as the primary key, and not as an identity column, for components that
        /// read DataObjectField metadata.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int CompanyId
        {
            get { return _companyId; }
        }



        /// <summary>
        /// Gets or sets the Bank Name.
        /// </summary>
        /// <value>The Bank Name.</value>
        public string BankName
        {
            get { return _bankName; }
            set
            {
                // Null is stored as empty. Assigning null to a property that already holds "" is
                // therefore treated as no change, and nothing is marked dirty.
                if (value == null) value = string.Empty;
                // String.Equals(string) is an ordinal, case-sensitive comparison. Changing "First
                // Bank" to "FIRST BANK" counts as a change and marks the object dirty.
                if (!_bankName.Equals(value))
                {
                    _bankName = value;
                    // CSLA's PropertyHasChanged re-runs the rules for this property (the
                    // 255-character limit), marks the object dirty and raises the change
                    // notification. Skipping it would let the edit be left out by the IsDirty
                    // check in DataPortal_Update.
                    PropertyHasChanged("BankName");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Bank Statement Name.
        /// </summary>
        /// <value>The Bank Statement Name.</value>
        public string BankStatementName
        {
            get { return _bankStatementName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_bankStatementName.Equals(value))
                {
                    _bankStatementName = value;
                    PropertyHasChanged("BankStatementName");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Bank Statement Description.
        /// </summary>
        /// <value>The Bank Statement Description.</value>
        public string BankStatementDescription
        {
            get { return _bankStatementDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_bankStatementDescription.Equals(value))
                {
                    _bankStatementDescription = value;
                    PropertyHasChanged("BankStatementDescription");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Bank ABARouting Number.
        /// </summary>
        /// <value>The Bank ABARouting Number.</value>
        public string BankABARoutingNumber
        {
            get { return _bankABARoutingNumber; }
            set
            {
                // Same null-to-empty handling as BankName. This property's rule limits it to 50
                // characters, so a 51-character routing number breaks the rule.
                if (value == null) value = string.Empty;
                if (!_bankABARoutingNumber.Equals(value))
                {
                    _bankABARoutingNumber = value;
                    // Triggers the 50-character check registered in AddCommonRules for this
                    // property name. The string passed must match that registration exactly.
                    PropertyHasChanged("BankABARoutingNumber");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Bank Account Number.
        /// </summary>
        /// <value>The Bank Account Number.</value>
        public string BankAccountNumber
        {
            get { return _bankAccountNumber; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_bankAccountNumber.Equals(value))
                {
                    _bankAccountNumber = value;
                    PropertyHasChanged("BankAccountNumber");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Originator ID.
        /// </summary>
        /// <value>The Originator ID.</value>
        public string OriginatorID
        {
            get { return _originatorID; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_originatorID.Equals(value))
                {
                    _originatorID = value;
                    PropertyHasChanged("OriginatorID");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Next Sequence Number.
        /// </summary>
        /// <value>The Next Sequence Number.</value>
        public int NextSequenceNumber
        {
            get { return _nextSequenceNumber; }
            set
            {
                // Ints cannot be null, so there is no normalisation step. Setting the value to 0
                // stores 0 here but saves as DBNull.
                if (!_nextSequenceNumber.Equals(value))
                {
                    _nextSequenceNumber = value;
                    PropertyHasChanged("NextSequenceNumber");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Next Batch Number.
        /// </summary>
        /// <value>The Next Batch Number.</value>
        public int NextBatchNumber
        {
            get { return _nextBatchNumber; }
            set
            {
                // Same pattern as NextSequenceNumber. Reassigning the current value leaves the
                // dirty state untouched.
                if (!_nextBatchNumber.Equals(value))
                {
                    _nextBatchNumber = value;
                    PropertyHasChanged("NextBatchNumber");
                }
            }
        }


        /// <summary>
        /// Gets or sets the ACH File Output Directory.
        /// </summary>
        /// <value>The ACH File Output Directory.</value>
        public string ACHFileOutputDirectory
        {
            get { return _aCHFileOutputDirectory; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_aCHFileOutputDirectory.Equals(value))
                {
                    _aCHFileOutputDirectory = value;
                    PropertyHasChanged("ACHFileOutputDirectory");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Enable Direct Deposits.
        /// </summary>
        /// <value>The Enable Direct Deposits.</value>
        public bool EnableDirectDeposits
        {
            get { return _enableDirectDeposits; }
            set
            {
                // Value comparison on a bool. Note that false is written to the database as
                // DBNull, not as 0, by both parameter builders.
                if (!_enableDirectDeposits.Equals(value))
                {
                    _enableDirectDeposits = value;
                    PropertyHasChanged("EnableDirectDeposits");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Originating Financial Institution ID.
        /// </summary>
        /// <value>The Originating Financial Institution ID.</value>
        public string OriginatingFinancialInstitutionID
        {
            get { return _OriginatingFinancialInstitutionID; }
            set
            {
                // The field name here starts with an uppercase letter after the underscore, unlike
                // the other bank fields. The setter and the 50-character rule use the property
                // name.
                if (value == null) value = string.Empty;
                if (!_OriginatingFinancialInstitutionID.Equals(value))
                {
                    _OriginatingFinancialInstitutionID = value;
                    PropertyHasChanged("OriginatingFinancialInstitutionID");
                }
            }
        }


        /// <summary>
        /// Gets or sets the W2 Contact Name.
        /// </summary>
        /// <value>The W2 Contact Name.</value>
        public string W2_ContactName
        {
            get { return _W2_ContactName; }
            set
            {
                // No validation rule is registered for the W2_ properties, so any length is
                // accepted at this level.
                if (value == null) value = string.Empty;
                if (!_W2_ContactName.Equals(value))
                {
                    _W2_ContactName = value;
                    PropertyHasChanged("W2_ContactName");
                }
            }
        }


        /// <summary>
        /// Gets or sets the W2 Contact Phone Number.
        /// </summary>
        /// <value>The W2 Contact Phone Number.</value>
        public string W2_ContactPhoneNumber
        {
            get { return _W2_ContactPhoneNumber; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_W2_ContactPhoneNumber.Equals(value))
                {
                    _W2_ContactPhoneNumber = value;
                    PropertyHasChanged("W2_ContactPhoneNumber");
                }
            }
        }


        /// <summary>
        /// Gets or sets the W2 Contact Phone Extension.
        /// </summary>
        /// <value>The W2 Contact Phone Extension.</value>
        public string W2_ContactPhoneExtension
        {
            get { return _W2_ContactPhoneExtension; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_W2_ContactPhoneExtension.Equals(value))
                {
                    _W2_ContactPhoneExtension = value;
                    PropertyHasChanged("W2_ContactPhoneExtension");
                }
            }
        }


        /// <summary>
        /// Gets or sets the W2 Contact Email.
        /// </summary>
        /// <value>The W2 Contact Email.</value>
        public string W2_ContactEmail
        {
            get { return _W2_ContactEmail; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_W2_ContactEmail.Equals(value))
                {
                    _W2_ContactEmail = value;
                    PropertyHasChanged("W2_ContactEmail");
                }
            }
        }


        /// <summary>
        /// Gets or sets the W2 Contact Fax.
        /// </summary>
        /// <value>The W2 Contact Fax.</value>
        public string W2_ContactFax
        {
            get { return _W2_ContactFax; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_W2_ContactFax.Equals(value))
                {
                    _W2_ContactFax = value;
                    PropertyHasChanged("W2_ContactFax");
                }
            }
        }


        /// <summary>
        /// Gets or sets the W2 User ID.
        /// </summary>
        /// <value>The W2 User ID.</value>
        public string W2_UserID
        {
            get { return _W2_UserID; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_W2_UserID.Equals(value))
                {
                    _W2_UserID = value;
                    PropertyHasChanged("W2_UserID");
                }
            }
        }


        /// <summary>
        /// Unlike the other setters there is no equality check. Every assignment, even of the
        /// current value, calls PropertyHasChanged and marks the object dirty.
        /// </summary>
        public bool CreditsOnlySubmission
        {
            get { return _bCreditsOnlySubmission; }
            set
            {
                _bCreditsOnlySubmission = value;
                PropertyHasChanged("CreditsOnlySubmission");

            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>
        /// <returns>The Company Id.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity, so two instances for the same company
            // id count as the same object.
            return _companyId;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the class/instance validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the generic validation rules.
        /// </summary>
        private void AddCommonRules()
        {

            // Each rule compares the named property's string length against the limit. A
            // 256-character BankName breaks the rule, and 255 passes. The names must match the
            // strings passed to PropertyHasChanged.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BankName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BankStatementName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BankStatementDescription", 255));
            // The routing, account, originator and originating-institution IDs share a limit of 50
            // characters. The text fields and the output directory get 255.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BankABARoutingNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BankAccountNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OriginatorID", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OriginatingFinancialInstitutionID", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ACHFileOutputDirectory", 255));
        }

        /// <summary>
        /// Allows to add business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // CSLA calls AddBusinessRules once per type. The common length rules are registered
            // first, then any custom ones, which currently add nothing.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads default values for the <see cref="CompanyPrefsPayrollItem"/> object properties.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            // Only the key is set. All other fields keep their declared defaults: empty strings,
            // zeros and false.
            _companyId = criteria.CompanyId;
            // Fields are assigned directly here, bypassing PropertyHasChanged, so the rules are
            // checked explicitly to set the object's initial valid or broken state.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Loads a <see cref="CompanyPrefsPayrollItem"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // The connection is disposed when the using block ends, even if the fetch throws.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The connection must be opened before ExecuteFetch creates and runs its command
                // on it.
                ExecuteFetch(cn, criteria);
            }
        }

        /// <summary>
        /// Reads a <see cref="CompanyPrefsPayrollItem"/> object through the given connection.
        /// </summary>
        /// <param name="cn">The open connection.</param>
        /// <param name="criteria">The fetch criteria.</param>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The stored procedure is looked up by name, with the company id as its only
                // parameter.
                cmd.CommandText = "GetCompanyPrefsPayroll";
                cmd.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);
                // CSLA's SafeDataReader returns empty strings, zeros and false for database nulls.
                // That is why the Get calls in FetchObject can assign fields without null checks.
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // The order matters. Rules are checked only after FetchObject has filled every
                    // field, because loading through the fields does not trigger any rule.
                    // FetchChildren then reads from the same reader.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Loads a <see cref="CompanyPrefsPayrollItem"/> object from the database.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // The result of Read is not checked. The column reads below depend on the procedure
            // returning at least one row, and only the first row is used.
            dr.Read();
            _companyId = dr.GetInt32("Company_ID");
            // A null BankName column arrives as "" through SafeDataReader. On the next save it is
            // sent back as DBNull by the Length check, so a null round-trips as null.
            _bankName = dr.GetString("BankName");
            _bankStatementName = dr.GetString("BankStatementName");
            _bankStatementDescription = dr.GetString("BankStatementDescription");
            _bankABARoutingNumber = dr.GetString("BankABARoutingNumber");
            _bankAccountNumber = dr.GetString("BankAccountNumber");
            _originatorID = dr.GetString("OriginatorID");
            // A null counter loads as 0 and is saved back as DBNull.
            _nextSequenceNumber = dr.GetInt32("NextSequenceNumber");
            _nextBatchNumber = dr.GetInt32("NextBatchNumber");
            _aCHFileOutputDirectory = dr.GetString("ACHFileOutputDirectory");
            // A null flag loads as false, and false is saved back as DBNull.
            _enableDirectDeposits = dr.GetBoolean("EnableDirectDeposits");
            _OriginatingFinancialInstitutionID = dr.GetString("OriginatingFinancialInstitutionID"); 
            _W2_ContactName = dr.GetString("W2_ContactName"); 
            _W2_ContactPhoneNumber = dr.GetString("W2_ContactPhoneNumber"); 
            _W2_ContactPhoneExtension = dr.GetString("W2_ContactPhoneExtension"); 
            _W2_ContactEmail = dr.GetString("W2_ContactEmail"); 
            _W2_ContactFax = dr.GetString("W2_ContactFax"); 
            _W2_UserID = dr.GetString("W2_UserID");

            // Any exception while reading this column is swallowed. The field then keeps its
            // current value, false on a freshly fetched object, and loading continues.
            try
            {
                _bCreditsOnlySubmission = dr.GetBoolean("CreditsOnlySubmission");
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Loads a <see cref="CompanyPrefsPayrollItem"/> object's children from the database.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="CompanyPrefsPayrollItem"/> object in the database.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            // An insert and its children share one connection, opened once and disposed at the end
            // of the block.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                // Runs after the parent row is written. The method body is currently empty.
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Loads a <see cref="CompanyPrefsPayrollItem"/> object into the database.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddCompanyPrefsPayroll";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        private void AddInsertParameters(SqlCommand cm)
        {
            // The key is always sent as given. It comes from the criteria used in
            // NewCompanyPrefsPayrollItem.
            cm.Parameters.AddWithValue("@Company_ID", _companyId);
            // Empty strings become DBNull. For example, a BankName of "" is sent as NULL, while
            // "First Bank" is sent as is. The same test is repeated for each string field below.
            if (_bankName.Length > 0)
                cm.Parameters.AddWithValue("@BankName", _bankName);
            else
                cm.Parameters.AddWithValue("@BankName", DBNull.Value);
            if (_bankStatementName.Length > 0)
                cm.Parameters.AddWithValue("@BankStatementName", _bankStatementName);
            else
                cm.Parameters.AddWithValue("@BankStatementName", DBNull.Value);
            if (_bankStatementDescription.Length > 0)
                cm.Parameters.AddWithValue("@BankStatementDescription", _bankStatementDescription);
            else
                cm.Parameters.AddWithValue("@BankStatementDescription", DBNull.Value);
            if (_bankABARoutingNumber.Length > 0)
                cm.Parameters.AddWithValue("@BankABARoutingNumber", _bankABARoutingNumber);
            else
                cm.Parameters.AddWithValue("@BankABARoutingNumber", DBNull.Value);
            if (_bankAccountNumber.Length > 0)
                cm.Parameters.AddWithValue("@BankAccountNumber", _bankAccountNumber);
            else
                cm.Parameters.AddWithValue("@BankAccountNumber", DBNull.Value);
            if (_originatorID.Length > 0)
                cm.Parameters.AddWithValue("@OriginatorID", _originatorID);
            else
                cm.Parameters.AddWithValue("@OriginatorID", DBNull.Value);
            // Zero counts as "not set". A NextSequenceNumber of 0 is sent as NULL, and 7 is sent
            // as 7.
            if (_nextSequenceNumber != 0)
                cm.Parameters.AddWithValue("@NextSequenceNumber", _nextSequenceNumber);
            else
                cm.Parameters.AddWithValue("@NextSequenceNumber", DBNull.Value);
            if (_nextBatchNumber != 0)
                cm.Parameters.AddWithValue("@NextBatchNumber", _nextBatchNumber);
            else
                cm.Parameters.AddWithValue("@NextBatchNumber", DBNull.Value);
            if (_aCHFileOutputDirectory.Length > 0)
                cm.Parameters.AddWithValue("@ACHFileOutputDirectory", _aCHFileOutputDirectory);
            else
                cm.Parameters.AddWithValue("@ACHFileOutputDirectory", DBNull.Value);
            // Only true is sent as a value. False becomes DBNull, so the procedure receives either
            // 1 or NULL.
            if (_enableDirectDeposits)
                cm.Parameters.AddWithValue("@EnableDirectDeposits", _enableDirectDeposits);
            else
                cm.Parameters.AddWithValue("@EnableDirectDeposits", DBNull.Value);
            if (_OriginatingFinancialInstitutionID.Length > 0)
                cm.Parameters.AddWithValue("@OriginatingFinancialInstitutionID", _OriginatingFinancialInstitutionID);
            else
                cm.Parameters.AddWithValue("@OriginatingFinancialInstitutionID", DBNull.Value);

            // The W2_ fields and CreditsOnlySubmission skip the empty-to-null mapping. An empty
            // contact name is sent as an empty string, and the flag is always sent as true or
            // false.
            cm.Parameters.AddWithValue("@W2_ContactName", _W2_ContactName);
            cm.Parameters.AddWithValue("@W2_ContactPhoneNumber", _W2_ContactPhoneNumber);
            cm.Parameters.AddWithValue("@W2_ContactPhoneExtension", _W2_ContactPhoneExtension);
            cm.Parameters.AddWithValue("@W2_ContactEmail", _W2_ContactEmail);
            cm.Parameters.AddWithValue("@W2_ContactFax", _W2_ContactFax);
            cm.Parameters.AddWithValue("@W2_UserID", _W2_UserID);
            cm.Parameters.AddWithValue("@CreditsOnlySubmission", _bCreditsOnlySubmission);


        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="CompanyPrefsPayrollItem"/> object.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The update procedure runs only when the object has changes. A clean object opens
                // the connection but sends no update statement.
                if (base.IsDirty)
                {
                    ExecuteUpdate(cn);
                }
                // Runs whether or not the parent was dirty, so changes to child objects could
                // still be saved. The method body is currently empty.
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Loads a <see cref="CompanyPrefsPayrollItem"/> object into the database.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateCompanyPrefsPayroll";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            // Builds the same parameter set with the same null mapping as AddInsertParameters. A
            // change to one should normally be mirrored in the other, because both procedures take
            // the same parameter names.
            cm.Parameters.AddWithValue("@Company_ID", _companyId);
            if (_bankName.Length > 0)
                cm.Parameters.AddWithValue("@BankName", _bankName);
            else
                cm.Parameters.AddWithValue("@BankName", DBNull.Value);
            if (_bankStatementName.Length > 0)
                cm.Parameters.AddWithValue("@BankStatementName", _bankStatementName);
            else
                cm.Parameters.AddWithValue("@BankStatementName", DBNull.Value);
            if (_bankStatementDescription.Length > 0)
                cm.Parameters.AddWithValue("@BankStatementDescription", _bankStatementDescription);
            else
                cm.Parameters.AddWithValue("@BankStatementDescription", DBNull.Value);
            if (_bankABARoutingNumber.Length > 0)
                cm.Parameters.AddWithValue("@BankABARoutingNumber", _bankABARoutingNumber);
            else
                cm.Parameters.AddWithValue("@BankABARoutingNumber", DBNull.Value);
            if (_bankAccountNumber.Length > 0)
                cm.Parameters.AddWithValue("@BankAccountNumber", _bankAccountNumber);
            else
                cm.Parameters.AddWithValue("@BankAccountNumber", DBNull.Value);
            if (_originatorID.Length > 0)
                cm.Parameters.AddWithValue("@OriginatorID", _originatorID);
            else
                cm.Parameters.AddWithValue("@OriginatorID", DBNull.Value);
            if (_nextSequenceNumber != 0)
                cm.Parameters.AddWithValue("@NextSequenceNumber", _nextSequenceNumber);
            else
                cm.Parameters.AddWithValue("@NextSequenceNumber", DBNull.Value);
            if (_nextBatchNumber != 0)
                cm.Parameters.AddWithValue("@NextBatchNumber", _nextBatchNumber);
            else
                cm.Parameters.AddWithValue("@NextBatchNumber", DBNull.Value);
            if (_aCHFileOutputDirectory.Length > 0)
                cm.Parameters.AddWithValue("@ACHFileOutputDirectory", _aCHFileOutputDirectory);
            else
                cm.Parameters.AddWithValue("@ACHFileOutputDirectory", DBNull.Value);
            if (_enableDirectDeposits)
                cm.Parameters.AddWithValue("@EnableDirectDeposits", _enableDirectDeposits);
            else
                cm.Parameters.AddWithValue("@EnableDirectDeposits", DBNull.Value);
            if (_OriginatingFinancialInstitutionID.Length > 0)
                cm.Parameters.AddWithValue("@OriginatingFinancialInstitutionID", _OriginatingFinancialInstitutionID);
            else
                cm.Parameters.AddWithValue("@OriginatingFinancialInstitutionID", DBNull.Value);


            cm.Parameters.AddWithValue("@W2_ContactName", _W2_ContactName);
            cm.Parameters.AddWithValue("@W2_ContactPhoneNumber", _W2_ContactPhoneNumber);
            cm.Parameters.AddWithValue("@W2_ContactPhoneExtension", _W2_ContactPhoneExtension);
            cm.Parameters.AddWithValue("@W2_ContactEmail", _W2_ContactEmail);
            cm.Parameters.AddWithValue("@W2_ContactFax", _W2_ContactFax);
            cm.Parameters.AddWithValue("@W2_UserID", _W2_UserID);
            cm.Parameters.AddWithValue("@CreditsOnlySubmission", _bCreditsOnlySubmission);
        }

        /// <summary>
        /// Updates the children.
        /// </summary>
        /// <param name="cn">The cn.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="CompanyPrefsPayrollItem"/> object from database.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Rebuilds criteria from the object's own key and reuses DataPortal_Delete. Deleting
            // an object that was marked for deletion and saved therefore runs the same procedure
            // as the static delete.
            DataPortal_Delete(new Criteria(_companyId));
        }

        /// <summary>
        /// Deletes the specified criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        private void DataPortal_Delete(Criteria criteria)
        {
            // A separate connection is opened for each delete, whether it comes from DeleteSelf or
            // from the static factory.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// Deletes the specified cn.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="criteria">The criteria.</param>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCompanyPrefsPayroll";
                // The procedure is called with only the company id. The call does not check
                // whether a row existed.
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);
                cm.ExecuteNonQuery();
            }
        }
        

        #endregion

        #region Factory Methods

        /// <summary>
        /// Prevents direct creation; use the factory methods.
        /// </summary>
        private CompanyPrefsPayrollItem()
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="CompanyPrefsPayrollItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="CompanyPrefsPayrollItem"/> object.</returns>
        public static CompanyPrefsPayrollItem NewCompanyPrefsPayrollItem(int companyId)
        {
            // Creation carries only the company id. The RunLocal attribute on DataPortal_Create
            // makes CSLA run it on the client without a database call.
            return DataPortal.Create<CompanyPrefsPayrollItem>(new Criteria(companyId));
        }

        /// <summary>
        /// Factory method. Loads a <see cref="CompanyPrefsPayrollItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="companyId">The Company_ID parameter of the CompanyPrefsPayrollItem to fetch.</param>
        /// <returns>A reference to the fetched <see cref="CompanyPrefsPayrollItem"/> object.</returns>
        public static CompanyPrefsPayrollItem GetCompanyPrefsPayrollItem(int companyId)
        {
            // Loads the row for this company through DataPortal_Fetch.
            return DataPortal.Fetch<CompanyPrefsPayrollItem>(new Criteria(companyId));
        }

        /// <summary>
        /// Factory method. Deletes a <see cref="CompanyPrefsPayrollItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="companyId">The Company_ID of the CompanyPrefsPayrollItem to delete.</param>
        public static void DeleteCompanyPrefsPayrollItem(int companyId)
        {
            // Deletes by id without loading the object first, going straight to DataPortal_Delete.
            DataPortal.Delete(new Criteria(companyId));
        }


        #endregion

        #region Input Parameters

        #region Input Criteria

        /// <summary>
        /// Metadata about DataPortal_Fetch method parameters.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// The company id is the only thing the DataPortal passes to the create, fetch and
            /// delete methods. The class is serializable so it can cross the DataPortal boundary.
            /// </summary>
            public int CompanyId;
            public Criteria(int companyId)
            {
                this.CompanyId = companyId;
            }
        }

        #endregion

        #endregion
    }
}
