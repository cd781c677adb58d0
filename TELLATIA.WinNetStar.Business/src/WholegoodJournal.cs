/*
 * Holds one wholegood journal entry as a child business object: trimmed text fields, an amount, an
 * account link and a sales status, plus a child list of journal detail lines. A parent creates it
 * through the internal factories. It is either blank or loaded from a SafeDataReader whose current
 * row holds the entry and whose next result set holds its details. Insert, Update and DeleteSelf
 * run stored procedures inside the caller's SqlTransaction, then hand that transaction to the
 * detail list. Validity and dirtiness combine the entry's own state with its details'. A row stamp
 * returned by each save is kept for the next update.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Xml.XPath;
using System.Security.Principal;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Marked as a child in both constructors, so it is loaded and saved through a parent that
    /// supplies the reader or the SqlTransaction.
    /// </summary>
    [Serializable]
    public class WholegoodJournal : BusinessBase<WholegoodJournal> {

        #region Properties
        /// <summary>
        /// An entry can be voided in every sales status except sold.
        /// </summary>
        public bool Voidable {
            get { return _salesStatus != Wholegood.eSalesStatus.eSold; }
        }

        /// <summary>
        /// True when any detail line reports read-only or the entry is sold; the setters do not
        /// consult this flag, it only reports the state to callers.
        /// </summary>
        public bool ReadOnly {
            get { return _details.ReadOnly || _salesStatus == Wholegood.eSalesStatus.eSold; }
        }

        /// <summary>
        /// Builds one message text: each of this entry's broken-rule descriptions on its own line,
        /// followed by the text the detail list builds from its lines.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule r in BrokenRulesCollection) {
                    sb.Append(r.Description + System.Environment.NewLine);
                }
                sb.Append(_details.BrokenRules);
                return sb.ToString();
            }
        }

        #region データ項目定義
        /// <summary>
        /// Database key; 0 for a new entry until ExecuteInsert reads the generated value back from
        /// the stored procedure's output parameter.
        /// </summary>
        int _wholegoodjournalId;
        [System.ComponentModel.DataObjectField(true, true)]
        public int WholegoodjournalId {
            get {
                CanReadProperty("WholegoodjournalId", true);
                return _wholegoodjournalId;
            }
        }

        int _documentId;
        public int DocumentId {
            get {
                CanReadProperty("DocumentId", true);
                return _documentId;
            }
            set {
                CanWriteProperty("DocumentId", true);
                // PropertyHasChanged marks the object dirty and reruns the rules for the property,
                // so it is called only when the value really differs.
                if (!_documentId.Equals(value)) {
                    _documentId = value;
                    PropertyHasChanged("DocumentId");
                }
            }
        }

        int _wholegoodId;
        public int WholegoodId {
            get {
                CanReadProperty("WholegoodId", true);
                return _wholegoodId;
            }
            set {
                CanWriteProperty("WholegoodId", true);
                if (!_wholegoodId.Equals(value)) {
                    _wholegoodId = value;
                    PropertyHasChanged("WholegoodId");
                }
            }
        }

        string _stockNumber = string.Empty;
        public string StockNumber {
            get {
                CanReadProperty("StockNumber", true);
                return _stockNumber;
            }
            set {
                CanWriteProperty("StockNumber", true);
                // Null becomes empty and the value is trimmed before comparing, so assigning "
                // ABC " over "ABC" records no change; the other text setters follow the same
                // pattern except LastModifiedBy, which is not trimmed.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_stockNumber.Equals(value)) {
                    _stockNumber = value;
                    PropertyHasChanged("StockNumber");
                }
            }
        }

        string _description = string.Empty;
        public string Description {
            get {
                CanReadProperty("Description", true);
                return _description;
            }
            set {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value)) {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        string _serialNumber = string.Empty;
        public string SerialNumber {
            get {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
            set {
                CanWriteProperty("SerialNumber", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_serialNumber.Equals(value)) {
                    _serialNumber = value;
                    PropertyHasChanged("SerialNumber");
                }
            }
        }

        string _make = string.Empty;
        public string Make {
            get {
                CanReadProperty("Make", true);
                return _make;
            }
            set {
                CanWriteProperty("Make", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_make.Equals(value)) {
                    _make = value;
                    PropertyHasChanged("Make");
                }
            }
        }

        string _model = string.Empty;
        public string Model {
            get {
                CanReadProperty("Model", true);
                return _model;
            }
            set {
                CanWriteProperty("Model", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_model.Equals(value)) {
                    _model = value;
                    PropertyHasChanged("Model");
                }
            }
        }

        string _year = string.Empty;
        public string Year {
            get {
                CanReadProperty("Year", true);
                return _year;
            }
            set {
                CanWriteProperty("Year", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_year.Equals(value)) {
                    _year = value;
                    PropertyHasChanged("Year");
                }
            }
        }

        decimal _amount;
        public decimal Amount {
            get {
                CanReadProperty("Amount", true);
                return _amount;
            }
            set {
                CanWriteProperty("Amount", true);
                // A change here reruns the NoZero rule registered for Amount.
                if (!_amount.Equals(value)) {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        string _accountingCode = string.Empty;
        public string AccountingCode {
            get {
                CanReadProperty("AccountingCode", true);
                return _accountingCode;
            }
            set {
                CanWriteProperty("AccountingCode", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_accountingCode.Equals(value)) {
                    _accountingCode = value;
                    PropertyHasChanged("AccountingCode");
                }
            }
        }

        string _account = string.Empty;
        public string Account {
            get {
                CanReadProperty("Account", true);
                return _account;
            }
            set {
                CanWriteProperty("Account", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_account.Equals(value)) {
                    _account = value;
                    PropertyHasChanged("Account");
                }
            }
        }

        int _accountId;
        public int AccountId {
            get {
                CanReadProperty("AccountId", true);
                return _accountId;
            }
            set {
                CanWriteProperty("AccountId", true);
                if (!_accountId.Equals(value)) {
                    _accountId = value;
                    PropertyHasChanged("AccountId");
                }
            }
        }

        /// <summary>
        /// Drives Voidable, ReadOnly and SalesStatusString; stored as an integer column and cast
        /// back to the enum in FetchObject.
        /// </summary>
        Wholegood.eSalesStatus _salesStatus;
        public Wholegood.eSalesStatus SalesStatus {
            get {
                CanReadProperty("SalesStatus", true);
                return _salesStatus;
            }
            set {
                CanWriteProperty("SalesStatus", true);
                if (!_salesStatus.Equals(value)) {
                    _salesStatus = value;
                    PropertyHasChanged("SalesStatus");
                }
            }
        }

        /// <summary>
        /// Display label for the status; any value outside the five listed cases yields an empty
        /// string. Unlike the other properties it makes no read check.
        /// </summary>
        public string SalesStatusString {
            get {
                switch (_salesStatus) {
                    case Wholegood.eSalesStatus.eAFS:
                        return "AFS";
                    case Wholegood.eSalesStatus.eLease:
                        return "Lease";
                    case Wholegood.eSalesStatus.eNA:
                        return "N/A";
                    case Wholegood.eSalesStatus.eSalesOrder:
                        return "Sales Order";
                    case Wholegood.eSalesStatus.eSold:
                        return "Sold";
                    default:
                        return "";
                }
            }
        }

        string _memo = string.Empty;
        public string Memo {
            get {
                CanReadProperty("Memo", true);
                return _memo;
            }
            set {
                CanWriteProperty("Memo", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_memo.Equals(value)) {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        /// <summary>
        /// Defaults to the current principal's name at construction, so a new entry already
        /// satisfies the required rule; ExecuteUpdate overwrites it on each update.
        /// </summary>
        string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        public string LastModifiedBy {
            get {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set {
                CanWriteProperty("LastModifiedBy", true);
                // Null becomes an empty string, which then breaks the StringRequired rule on this
                // property.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value)) {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Defaults to today's date; FetchObject replaces it with the stored value and
        /// ExecuteUpdate with the current date and time.
        /// </summary>
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        public DateTime LastModifiedDate {
            get {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Exposes the date as text for binding; assigning the string to SmartDate.Text parses it
        /// into the date.
        /// </summary>
        public string LastModifiedDateString {
            get {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value)) {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        byte[] _checkStamp;
        #endregion

        #region 子リスト
        /// <summary>
        /// Starts as an empty list so a new entry always has Details; FetchChildren replaces it
        /// with the loaded list.
        /// </summary>
        WholegoodJournalDetails _details = WholegoodJournalDetails.NewWholegoodJournalDetails();
        public WholegoodJournalDetails Details {
            get {
                CanReadProperty("Details", true);
                return _details;
            }
        }
        #endregion

        /// <summary>
        /// The entry counts as valid only when its own rules pass and the detail list also reports
        /// valid, so a check of IsValid before saving sees detail errors too.
        /// </summary>
        public override bool IsValid {
            get { return base.IsValid && _details.IsValid; }
        }

        /// <summary>
        /// Dirty when either the entry or its detail list has changes; Update still checks
        /// base.IsDirty on its own so a change only in the details skips the entry's update
        /// procedure.
        /// </summary>
        public override bool IsDirty {
            get { return base.IsDirty || _details.IsDirty; }
        }
        #endregion
        #region GetIdValue
        /// <summary>
        /// CSLA uses this value as the object's identity; every new entry has 0 here until it is
        /// inserted.
        /// </summary>
        protected override object GetIdValue() {
            return _wholegoodjournalId;
        }
        #endregion
        #region Validation Rules
        /// <summary>
        /// Rule on Amount: reads the property by reflection using the name in the rule arguments,
        /// sums all detail amounts, and fails only when the amount is zero while the details do not
        /// net to zero. Details of 50 and -20 sum to 30, so an Amount of 0 breaks the rule; details
        /// of 50 and -50 sum to 0, so 0 passes. With no details the sum is 0 and the rule passes.
        /// The cast requires the named property to be a decimal.
        /// </summary>
        private static bool NoZero(object target, RuleArgs e) {
            System.Type type = target.GetType();
            System.Reflection.PropertyInfo propertyInfo = type.GetProperty(e.PropertyName);
            WholegoodJournal obj = (WholegoodJournal)target;

            Decimal DetailsBalance = new Decimal();
            foreach (WholegoodJournalDetail wdjd in obj.Details) {
                DetailsBalance += wdjd.Amount;
            }

            if ((decimal)propertyInfo.GetValue(target, null) == decimal.Zero && DetailsBalance != decimal.Zero) {
                e.Description = e.PropertyFriendlyName + " cannot be Zero";
                return false;
            }
            return true;
        }

        private void AddCustomRules() {
            // Registered for Amount only, with "Amount" as the friendly name used in the message.
            ValidationRules.AddRule(NoZero, new RuleArgs("Amount", "Amount"));
        }

        private void AddCommonRules() {
            // Length limits on the trimmed text fields; an empty value satisfies each limit.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("StockNumber", 30));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SerialNumber", 30));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Make", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Model", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Year", 4));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountingCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Account", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 1024));

            // LastModifiedBy must be non-empty and at most 50 characters, and the date must have
            // non-empty text.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules() {
        }
        #endregion
        #region Factory Methods
        /// <summary>
        /// Internal factories: only code in this assembly, such as the parent document, creates
        /// entries, either blank or from a reader row.
        /// </summary>
        internal static WholegoodJournal NewWholegoodJournal() {
            return new WholegoodJournal();
        }

        internal static WholegoodJournal GetWholegoodJournal(SafeDataReader dr) {
            return new WholegoodJournal(dr);
        }

        /// <summary>
        /// Rules are checked at once so a blank entry reports its broken rules before any edit; the
        /// detail list is still empty here, so NoZero passes.
        /// </summary>
        private WholegoodJournal() {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private WholegoodJournal(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr) {
            // Value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags so a freshly loaded entry is not written
            // again unless edited.
            this.MarkOld();
            // Rules run before FetchChildren, while _details is still the empty initial list, so
            // the NoZero check here sums no detail amounts.
            ValidationRules.CheckRules();
            // child objects
            FetchChildren(dr);
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Reads the current row without calling Read, so the caller must have positioned the
        /// reader on the entry's row. SafeDataReader turns nulls into defaults such as empty
        /// strings and 0. Fields are set directly, bypassing the setters, so no change is recorded.
        /// </summary>
        private void FetchObject(SafeDataReader dr) {
            _wholegoodjournalId = dr.GetInt32("WholegoodJournal_ID");
            _documentId = dr.GetInt32("Document_ID");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _stockNumber = dr.GetString("StockNumber");
            _description = dr.GetString("Description");
            _serialNumber = dr.GetString("SerialNumber");
            _make = dr.GetString("Make");
            _model = dr.GetString("Model");
            _year = dr.GetString("Year");
            _amount = dr.GetDecimal("Amount");
            _accountingCode = dr.GetString("AccountingCode");
            _account = dr.GetString("Account");
            _accountId = dr.GetInt32("AccountId");
            // Cast to the enum with no range check; a number outside the listed cases shows as an
            // empty SalesStatusString.
            _salesStatus = (Wholegood.eSalesStatus)dr.GetInt32("SalesStatus");
            _memo = dr.GetString("Memo");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Keeps the default's EmptyIsMin setting for how an empty date is treated.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Read through the raw indexer rather than a SafeDataReader getter, so the column must
            // hold a byte array.
            _checkStamp = (byte[])dr["CheckStamp"];
        }

        //gets the child Wholegood Journal collection
        private void FetchChildren(SafeDataReader dr) {
            // Detail rows come from the next result set of the same reader; the detail list then
            // reads until that set is exhausted.
            dr.NextResult();
            _details = WholegoodJournalDetails.GetWholegoodJournalDetails(dr);
        }

        /// <summary>
        /// Does nothing when neither the entry nor its details changed. Otherwise the entry's row
        /// is written first, and its details are saved after it with this entry as their parent.
        /// </summary>
        internal void Insert(SqlTransaction tr, IMasterDocument parent) {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            // Clears IsNew and the entry's own dirty flag before the details are saved.
            this.MarkOld();
            // update child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// Uses the caller's connection and transaction so the row commits or rolls back with the
        /// rest of the document. A CommandTimeout of 0 means no time limit. After execution the
        /// output parameters give the generated id and the row stamp.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent) {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddWholegoodJournal";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _wholegoodjournalId = (int)cm.Parameters["@NewWholegoodJournal_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Takes the document id from the parent when one is given, overwriting any value set
        /// earlier. Empty strings and a zero Amount or AccountId are sent as DBNull, so an Amount
        /// of 0 is stored as NULL rather than 0.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent) {
            if (parent != null)
                _documentId = parent.DocumentID;
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);

            if (_stockNumber.Length > 0)
                cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
            else
                cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);

            if (_make.Length > 0)
                cm.Parameters.AddWithValue("@Make", _make);
            else
                cm.Parameters.AddWithValue("@Make", DBNull.Value);

            if (_model.Length > 0)
                cm.Parameters.AddWithValue("@Model", _model);
            else
                cm.Parameters.AddWithValue("@Model", DBNull.Value);

            if (_year.Length > 0)
                cm.Parameters.AddWithValue("@Year", _year);
            else
                cm.Parameters.AddWithValue("@Year", DBNull.Value);

            if (_amount != 0)
                cm.Parameters.AddWithValue("@Amount", _amount);
            else
                cm.Parameters.AddWithValue("@Amount", DBNull.Value);

            if (_accountingCode.Length > 0)
                cm.Parameters.AddWithValue("@AccountingCode", _accountingCode);
            else
                cm.Parameters.AddWithValue("@AccountingCode", DBNull.Value);

            if (_account.Length > 0)
                cm.Parameters.AddWithValue("@Account", _account);
            else
                cm.Parameters.AddWithValue("@Account", DBNull.Value);

            if (_accountId != 0)
                cm.Parameters.AddWithValue("@AccountId", _accountId);
            else
                cm.Parameters.AddWithValue("@AccountId", DBNull.Value);

            // SalesStatus is sent as is, including the enum's default value.
            cm.Parameters.AddWithValue("@SalesStatus", _salesStatus);

            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The id and stamp parameters are outputs, so their initial values are not sent. The
            // stamp is typed as Timestamp so the procedure can return the row version as a byte
            // array.
            cm.Parameters.AddWithValue("@NewWholegoodJournal_ID", _wholegoodjournalId);
            cm.Parameters["@NewWholegoodJournal_ID"].Direction = System.Data.ParameterDirection.Output;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Runs the update procedure only when the entry itself changed; changes confined to the
        /// details skip it and go straight to UpdateChildren.
        /// </summary>
        internal void Update(SqlTransaction tr, IMasterDocument parent) {
            if (!IsDirty)
                return;

            if (base.IsDirty) {
                ExecuteUpdate(tr, parent);
                this.MarkOld();
            }
            // update child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// Stamps the current user and time on the fields before the parameters are built, so the
        /// saved and in-memory values match. The fields are set directly and raise no change
        /// notification.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent) {
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateWholegoodJournal";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Unlike the insert, the document id is sent as stored and the parent is not read. Empty
        /// strings and zero numbers map to DBNull the same way.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent) {
            cm.Parameters.AddWithValue("@WholegoodJournal_ID", _wholegoodjournalId);
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);

            if (_stockNumber.Length > 0)
                cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
            else
                cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);

            if (_make.Length > 0)
                cm.Parameters.AddWithValue("@Make", _make);
            else
                cm.Parameters.AddWithValue("@Make", DBNull.Value);

            if (_model.Length > 0)
                cm.Parameters.AddWithValue("@Model", _model);
            else
                cm.Parameters.AddWithValue("@Model", DBNull.Value);

            if (_year.Length > 0)
                cm.Parameters.AddWithValue("@Year", _year);
            else
                cm.Parameters.AddWithValue("@Year", DBNull.Value);

            if (_amount != 0)
                cm.Parameters.AddWithValue("@Amount", _amount);
            else
                cm.Parameters.AddWithValue("@Amount", DBNull.Value);

            if (_accountingCode.Length > 0)
                cm.Parameters.AddWithValue("@AccountingCode", _accountingCode);
            else
                cm.Parameters.AddWithValue("@AccountingCode", DBNull.Value);

            if (_account.Length > 0)
                cm.Parameters.AddWithValue("@Account", _account);
            else
                cm.Parameters.AddWithValue("@Account", DBNull.Value);

            if (_accountId != 0)
                cm.Parameters.AddWithValue("@AccountId", _accountId);
            else
                cm.Parameters.AddWithValue("@AccountId", DBNull.Value);

            cm.Parameters.AddWithValue("@SalesStatus", _salesStatus);

            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The stamp from the last fetch or save goes in as @CheckStamp. The procedure returns
            // a new one in @NewCheckStamp, which replaces it so the next update sends the current
            // value.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
        }

        //call the child update methods
        private void UpdateChildren(SqlTransaction tr) {
            // Passes this entry as the parent for each detail's save, after this entry's own row
            // has been written.
            _details.Update(tr, this);
        }

        /// <summary>
        /// Returns without deleting when the entry is not dirty or is still new, since a new entry
        /// has no stored row. After the delete the object is marked new, so saving it again would
        /// insert it.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr) {
            if (!IsDirty)
                return;
            if (base.IsNew)
                return;
            ExecuteDelete(tr);
            this.MarkNew();
        }
        /// <summary>
        /// Runs the delete procedure by id inside the caller's transaction.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr) {
            using (SqlCommand cm = tr.Connection.CreateCommand()) {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteWholegoodJournal";
                cm.Parameters.AddWithValue("@WholegoodJournal_ID", _wholegoodjournalId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
