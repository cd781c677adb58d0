/*
 * Represents one check payment as an editable CSLA child object that a parent document loads,
 * validates and saves inside the parent's SQL transaction. A parent fetches it through
 * GetPaymentCheck with a reader already on the payment row, followed by one result set of payment
 * details and one of remittances, which become the two child collections. Saving runs Insert or
 * Update, which call the AddPaymentCheck or UpdatePaymentCheck stored procedures and then pass the
 * same transaction down to both collections; DeleteSelf calls DeletePaymentCheck. Validity,
 * dirtiness and the broken-rule text all combine this object's own state with both collections,
 * and a database timestamp is carried from the fetch into each save.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Linq;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSLA business objects must be serializable, because cloning and the data portal copy them by
    /// serialization.
    /// </summary>
    [Serializable()]
    public class PaymentCheck : BusinessBase<PaymentCheck>, IPayment
    {
        #region Fields

        private int _id;
        private int _documentID;
        private int _typeId;
        private int _methodTypeId;

        /// <summary>
        /// A new check is dated today; this SmartDate uses the default convention in which an empty
        /// date counts as the minimum date.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        private int _financialAccount;
        /// <summary>
        /// Starts as an empty date whose empty value is treated as the maximum date; DBValue turns
        /// the empty date into NULL when saved.
        /// </summary>
        private SmartDate _postedDate = new SmartDate(false);
        /// <summary>
        /// New checks carry this text until a reference is set; at 13 characters it fits the
        /// 50-character rule on Reference.
        /// </summary>
        private string _reference = "To Be Printed";
        private decimal _amount;
        private string _memo = string.Empty;
        private int _fromPartyID;
        private int _toPartyID;
        private string _currencyID = string.Empty;
        /// <summary>
        /// Zero means no rate; both save paths send zero as NULL.
        /// </summary>
        private double _currencyExchangeRate = 0;
        /// <summary>
        /// Captured from the current principal when the object is built; Insert sends this value as
        /// it stands, while ExecuteUpdate overwrites it before each update.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private string _subtype = "System Check";
        private int _creditcardTypeId;
        private bool _isReconciled;
        private string _address1 = string.Empty;
        private string _address2 = string.Empty;
        private string _city = string.Empty;
        private string _state = string.Empty;
        private string _postalCode = string.Empty;
        private string _country = string.Empty;
        /// <summary>
        /// Filled only by FetchObject when the reader has this column; no setter exists, so
        /// otherwise it stays empty.
        /// </summary>
        private string _PayToTheOrderOf = string.Empty;

        /// <summary>
        /// A new check starts with empty child collections; FetchChildren replaces both when
        /// loading from the database.
        /// </summary>
        private PaymentDetails _details = PaymentDetails.NewPaymentDetails();
        private Remittances _remits = Remittances.NewRemittances();

        /// <summary>
        /// Left out of CSLA undo snapshots, so CancelEdit never rolls the stamp back to a value
        /// older than the one the database last returned.
        /// </summary>
        [NotUndoable()]
        private byte[] _checkStamp;

        #endregion

        #region IReadOnly and IUndoable Implementation

        /// <summary>
        /// True when either child collection reports read-only; this object's own fields do not
        /// affect it.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _details.ReadOnly
                    || _remits.ReadOnly;
            }
        }

        #endregion

        #region IPayment

        /// <summary>
        /// Has no setter and no CanReadProperty check; its value comes only from FetchObject.
        /// </summary>
        public string PayToTheOrderOf
        {
            get
            {
                return _PayToTheOrderOf;
            }
        }

        /// <summary>
        /// Goes through ID, so the read authorization check on ID applies here too.
        /// </summary>
        public int PaymentID
        {
            get { return this.ID; }
        }

        public string BrokenRules
        {
            get
            {
                // Builds one text from this object's broken rules, each description followed by a
                // newline, then appends the text each detail and each remittance returns, without
                // adding a separator. With nothing broken anywhere the result is an empty string.
                System.Text.StringBuilder needsAttention = new System.Text.StringBuilder();
                foreach (BrokenRule br in this.BrokenRulesCollection) { needsAttention.Append(br.Description + Environment.NewLine); }

                foreach (PaymentDetail pd in _details)
                {
                    needsAttention.Append(pd.BrokenRules);
                }
                foreach (Remittance r in _remits)
                {
                    needsAttention.Append(r.BrokenRules);
                }
                return needsAttention.ToString();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Marks ID as the primary key and an identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ID
        {
            // With the second argument true, CanReadProperty throws instead of returning false
            // when the current user may not read the property; every getter here follows that
            // pattern.
            get { CanReadProperty("ID", true); return _id; }
        }

        public int DocumentID
        {
            get { CanReadProperty("DocumentID", true); return _documentID; }
            // Every setter keeps this order: write authorization check, skip when the value equals
            // the current one so a repeated assignment does not mark the object dirty, then store
            // and call PropertyHasChanged, which marks the object dirty, reruns rules for that
            // property name and raises change notification.
            set
            {
                CanWriteProperty("DocumentID", true);
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

        public int TypeId
        {
            get { CanReadProperty("TypeId", true); return _typeId; }
            set
            {
                CanWriteProperty("TypeId", true);
                if (!_typeId.Equals(value))
                {
                    _typeId = value;
                    PropertyHasChanged("TypeId");
                }
            }
        }

        public int MethodTypeId
        {
            get { CanReadProperty("MethodTypeId", true); return _methodTypeId; }
            set
            {
                CanWriteProperty("MethodTypeId", true);
                if (!_methodTypeId.Equals(value))
                {
                    _methodTypeId = value;
                    PropertyHasChanged("MethodTypeId");
                }
            }
        }

        public DateTime DocumentDate
        {
            get { CanReadProperty("DocumentDate", true); return _documentDate.Date; }
            set
            {
                CanWriteProperty("DocumentDate", true);
                if (!_documentDate.Date.Equals(value))
                {
                    // Replaces the whole SmartDate; DocumentDateString edits the same field as
                    // text, so both properties read and write one value.
                    _documentDate = new SmartDate(value);
                    PropertyHasChanged("DocumentDate");
                }
            }
        }
  
        public string DocumentDateString
        {
            get { CanReadProperty("DocumentDateString", true); return _documentDate.Text; }
            set
            {
                CanWriteProperty("DocumentDateString", true);
                // Null becomes empty text, which makes the date empty; the StringRequired rule on
                // DocumentDateString then reports it as broken.
                if (value == null) value = string.Empty;
                if (!_documentDate.Equals(value))
                {
                    _documentDate.Text = value;
                    // The required-date rule is registered under DocumentDateString, so this
                    // notification is the one that reruns it.
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }

        public int FinancialAccount
        {
            get { CanReadProperty("FinancialAccount", true); return _financialAccount; }
            set
            {
                CanWriteProperty("FinancialAccount", true);
                if (!_financialAccount.Equals(value))
                {
                    _financialAccount = value;
                    PropertyHasChanged("FinancialAccount");
                }
            }
        }

        public DateTime PostedDate
        {
            get { CanReadProperty("PostedDate", true); return _postedDate.Date; }
            set
            {
                CanWriteProperty("PostedDate", true);
                if (!_postedDate.Date.Equals(value))
                {
                    // Replaces the whole SmartDate; PostedDateString below edits the same field as
                    // text.
                    _postedDate = new SmartDate(value);
                    PropertyHasChanged("PostedDate");
                }
            }
        }

        public string PostedDateString
        {
            get { CanReadProperty("PostedDateString", true); return _postedDate.Text; }
            set
            {
                CanWriteProperty("PostedDateString", true);
                if (value == null) value = string.Empty;
                if (!_postedDate.Equals(value))
                {
                    _postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
            }
        }

        public string Reference
        {
            get { CanReadProperty("Reference", true); return _reference; }
            set
            {
                CanWriteProperty("Reference", true);
                // Strings are never stored as null, so the Equals call here and the Length checks
                // in both save paths cannot meet a null field.
                if (value == null) value = string.Empty;
                if (!_reference.Equals(value))
                {
                    _reference = value;
                    PropertyHasChanged("Reference");
                }
            }
        }

        /// <summary>
        /// No validation rule covers Amount; any decimal, zero or negative included, is stored and
        /// sent to the database as given.
        /// </summary>
        public decimal Amount
        {
            get { CanReadProperty("Amount", true); return _amount; }
            set
            {
                CanWriteProperty("Amount", true);
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        public string Memo
        {
            get { CanReadProperty("Memo", true); return _memo; }
            set
            {
                CanWriteProperty("Memo", true);
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        public int FromPartyID
        {
            get { CanReadProperty("FromPartyID", true); return _fromPartyID; }
            set
            {
                CanWriteProperty("FromPartyID", true);
                if (!_fromPartyID.Equals(value))
                {
                    _fromPartyID = value;
                    PropertyHasChanged("FromPartyID");
                }
            }
        }

        public int ToPartyID
        {
            get { CanReadProperty("ToPartyID", true); return _toPartyID; }
            set
            {
                CanWriteProperty("ToPartyID", true);
                if (!_toPartyID.Equals(value))
                {
                    _toPartyID = value;
                    PropertyHasChanged("ToPartyID");
                }
            }
        }

        public string CurrencyID
        {
            get { CanReadProperty("CurrencyID", true); return _currencyID; }
            set
            {
                CanWriteProperty("CurrencyID", true);
                if (value == null) value = string.Empty;
                if (!_currencyID.Equals(value))
                {
                    _currencyID = value;
                    PropertyHasChanged("CurrencyID");
                }
            }
        }

        /// <summary>
        /// A rate of 0 is saved as NULL; any other value, for example 1.25, is sent as it is.
        /// </summary>
        public double CurrencyExchangeRate
        {
            get { CanReadProperty("CurrencyExchangeRate", true); return _currencyExchangeRate; }
            set
            {
                CanWriteProperty("CurrencyExchangeRate", true);
                if (!_currencyExchangeRate.Equals(value))
                {
                    _currencyExchangeRate = value;
                    PropertyHasChanged("CurrencyExchangeRate");
                }
            }
        }

        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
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
        /// No DateTime setter; the audit date changes through LastModifiedDateString, through
        /// FetchObject or when ExecuteUpdate stamps the current time.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Limited to 25 characters by AddCommonRules; empty text is saved as NULL.
        /// </summary>
        public string Subtype
        {
            get { CanReadProperty("Subtype", true); return _subtype; }
            set
            {
                CanWriteProperty("Subtype", true);
                if (value == null) value = string.Empty;
                if (!_subtype.Equals(value))
                {
                    _subtype = value;
                    PropertyHasChanged("Subtype");
                }
            }
        }

        /// <summary>
        /// Zero is saved as NULL, so 0 stands for no card type.
        /// </summary>
        public int CreditcardTypeId
        {
            get { CanReadProperty("CreditcardTypeId", true); return _creditcardTypeId; }
            set
            {
                CanWriteProperty("CreditcardTypeId", true);
                if (!_creditcardTypeId.Equals(value))
                {
                    _creditcardTypeId = value;
                    PropertyHasChanged("CreditcardTypeId");
                }
            }
        }

        /// <summary>
        /// Only true is sent as a value; false is saved as NULL.
        /// </summary>
        public bool IsReconciled
        {
            get { CanReadProperty("IsReconciled", true); return _isReconciled; }
            set
            {
                CanWriteProperty("IsReconciled", true);
                if (!_isReconciled.Equals(value))
                {
                    _isReconciled = value;
                    PropertyHasChanged("IsReconciled");
                }
            }
        }

        public string Address1
        {
            get { CanReadProperty("Address1", true); return _address1; }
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

        public string Address2
        {
            get { CanReadProperty("Address2", true); return _address2; }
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

        public string City
        {
            get { CanReadProperty("City", true); return _city; }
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

        public string State
        {
            get { CanReadProperty("State", true); return _state; }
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

        public string PostalCode
        {
            get { CanReadProperty("PostalCode", true); return _postalCode; }
            set
            {
                CanWriteProperty("PostalCode", true);
                if (value == null) value = string.Empty;
                if (!_postalCode.Equals(value))
                {
                    _postalCode = value;
                    PropertyHasChanged("PostalCode");
                }
            }
        }

        public string Country
        {
            get { CanReadProperty("Country", true); return _country; }
            set
            {
                CanWriteProperty("Country", true);
                if (value == null) value = string.Empty;
                if (!_country.Equals(value))
                {
                    _country = value;
                    PropertyHasChanged("Country");
                }
            }
        }

        /// <summary>
        /// Returns the live collection, so callers edit details in place and those edits feed
        /// IsDirty, IsValid and BrokenRules.
        /// </summary>
        public PaymentDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        /// <summary>
        /// Returns the live collection, so callers edit remittances in place and those edits feed
        /// IsDirty, IsValid and BrokenRules.
        /// </summary>
        public Remittances Remits
        {
            get
            {
                CanReadProperty("Remits", true);
                return _remits;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal so only code in this assembly, such as the owning document, creates a new
        /// unsaved check.
        /// </summary>
        internal static PaymentCheck NewPaymentCheck()
        {
            return new PaymentCheck();
        }
        /// <summary>
        /// The reader must already be on the payment row; Fetch reads columns without calling Read
        /// and then moves on to the next two result sets.
        /// </summary>
        internal static PaymentCheck GetPaymentCheck(SafeDataReader dr)
        {
            return new PaymentCheck(dr);
        }

        #endregion

        #region System.Object Overrides

        /// <summary>
        /// The check is valid only when its own rules pass and both child collections are valid;
        /// one bad remittance makes the whole check invalid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid
                    && _details.IsValid
                    && _remits.IsValid;
            }
        }

        /// <summary>
        /// A change in either child collection makes the check dirty even when its own fields are
        /// unchanged, which Update uses to decide what to save.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty
                    || _details.IsDirty
                    || _remits.IsDirty;
            }
        }

        /// <summary>
        /// Returns the payment key as the object's identity; it is 0 until a fetch or insert sets
        /// it.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Editable Root Validation

        /// <summary>
        /// Empty hook for rules beyond the common ones; AddBusinessRules calls it after
        /// AddCommonRules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Limits match the sizes the save paths send; for example CurrencyID "USD" passes the
        /// 3-character rule while a 4-character code breaks it and makes IsValid false.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "DocumentDateString");


            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Reference", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Memo", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("CurrencyID", 3));



            // An empty identity name on the current principal breaks this rule on a new check,
            // because the field is filled from that name.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");

     
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

     
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Subtype", 25));



            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Address1", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Address2", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("City", 60));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("State", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PostalCode", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Country", 50));


        }

        /// <summary>
        /// Common rules are added before custom ones, so a custom rule can be added for a property
        /// that already has common rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Registers no per-property roles.
        /// </summary>
        protected override void AddAuthorizationRules()
        {

        }

        #endregion

        #region Constructors

        /// <summary>
        /// Rules run at once against the default values, so a new check reports broken rules before
        /// any edit; MarkAsChild means the check is saved through its parent and not on its own.
        /// </summary>
        private PaymentCheck()
        { /* require use of factory method */
            ValidationRules.CheckRules();

            MarkAsChild();
        }


        #endregion

        #region Data Access

        /// <summary>
        /// Marked as a child before loading, the same as a new check, so it is always saved through
        /// the parent's transaction.
        /// </summary>
        private PaymentCheck(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld after loading the fields leaves the object neither new nor dirty; rules then run
        /// against the loaded values. Children are read last because reading them advances the
        /// reader past the payment row.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();

            ValidationRules.CheckRules();

            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns defaults for NULL columns (empty string, 0, false), which are
            // the same values the save paths turn back into NULL.
            _id = dr.GetInt32("PaymentID");
            _documentID = dr.GetInt32("DocumentID");
            _typeId = dr.GetInt32("Payment_Type_ID");
            _methodTypeId = dr.GetInt32("Payment_Method_Type_ID");

            // Passing the field's current EmptyIsMin keeps its empty-date convention when the
            // column is NULL.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _financialAccount = dr.GetInt32("FinancialAccount");
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _reference = dr.GetString("PaymentReference");
            _amount = dr.GetDecimal("PaymentAmount");
            _memo = dr.GetString("Memo");
            _fromPartyID = dr.GetInt32("FromPartyID");
            _toPartyID = dr.GetInt32("ToPartyID");
            _currencyID = dr.GetString("CurrencyID");
            _currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _subtype = dr.GetString("Payment_SubType");
            _creditcardTypeId = dr.GetInt32("CreditCard_Type_ID");
            _isReconciled = dr.GetBoolean("IsReconciled");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _city = dr.GetString("City");
            _state = dr.GetString("State");
            _postalCode = dr.GetString("Postal_Code");
            _country = dr.GetString("Country");
            // Keeps the raw row-version bytes; Update sends them back as @CheckStamp.
            _checkStamp = (Byte[])dr["CheckStamp"];

            // added for the payee
            try
            {
                // The reader throws when the column is absent from the result set; the empty catch
                // swallows that, and the payee stays empty.
                _PayToTheOrderOf = dr.GetString("PayToTheOrderOf");
            }
            catch { 
            }

        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Result sets must come in this order: payment row, then details, then remittances;
            // each NextResult moves to the next one.
            dr.NextResult();
            _details = PaymentDetails.GetPaymentDetails(dr);

            dr.NextResult();
            _remits = Remittances.GetRemittances(dr);
        }

        /// <summary>
        /// Skips the database when neither the check nor its children report changes; otherwise
        /// writes the check row before the children.
        /// </summary>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            // The check is marked old before its children are saved, and they receive this object
            // after _id holds the new key.
            MarkOld();

            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait for the procedure with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPaymentCheck";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // Output parameters only hold their values after ExecuteNonQuery returns.
                _id = (int)cm.Parameters["@NewPaymentID"].Value;
                _checkStamp = (Byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@Payment_Type_ID", _typeId);
            cm.Parameters.AddWithValue("@Payment_Method_Type_ID", _methodTypeId);

            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@FinancialAccount", _financialAccount);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            // Empty text is sent as NULL; for example a Memo of "" becomes NULL, while "Rent" is
            // sent as is.
            if (_reference.Length > 0)
                cm.Parameters.AddWithValue("@PaymentReference", _reference);
            else
                cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);

            cm.Parameters.AddWithValue("@PaymentAmount", _amount);

            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);

            cm.Parameters.AddWithValue("@FromPartyID", _fromPartyID);
            cm.Parameters.AddWithValue("@ToPartyID", _toPartyID);

            if (_currencyID.Length > 0)
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            else
                cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);

            // Zero is sent as NULL, matching the default of 0 for a check with no exchange rate.
            if (_currencyExchangeRate != 0)
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            else
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            if (_subtype.Length > 0)
                cm.Parameters.AddWithValue("@Payment_SubType", _subtype);
            else
                cm.Parameters.AddWithValue("@Payment_SubType", DBNull.Value);

            if (_creditcardTypeId != 0)
                cm.Parameters.AddWithValue("@CreditCard_Type_ID", _creditcardTypeId);
            else
                cm.Parameters.AddWithValue("@CreditCard_Type_ID", DBNull.Value);

            // True is sent as a value and false as NULL, so the database never receives an
            // explicit false from this path.
            if (_isReconciled)
                cm.Parameters.AddWithValue("@IsReconciled", _isReconciled);
            else
                cm.Parameters.AddWithValue("@IsReconciled", DBNull.Value);

            if (_address1.Length > 0)
                cm.Parameters.AddWithValue("@Address1", _address1);
            else
                cm.Parameters.AddWithValue("@Address1", DBNull.Value);

            if (_address2.Length > 0)
                cm.Parameters.AddWithValue("@Address2", _address2);
            else
                cm.Parameters.AddWithValue("@Address2", DBNull.Value);

            if (_city.Length > 0)
                cm.Parameters.AddWithValue("@City", _city);
            else
                cm.Parameters.AddWithValue("@City", DBNull.Value);

            if (_state.Length > 0)
                cm.Parameters.AddWithValue("@State", _state);
            else
                cm.Parameters.AddWithValue("@State", DBNull.Value);

            if (_postalCode.Length > 0)
                cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
            else
                cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value);

            if (_country.Length > 0)
                cm.Parameters.AddWithValue("@Country", _country);
            else
                cm.Parameters.AddWithValue("@Country", DBNull.Value);

            // Output only; the value passed here only sets the parameter type to int, and the
            // procedure supplies the new key.
            cm.Parameters.AddWithValue("@NewPaymentID", _id).Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            // The type is set explicitly to Timestamp so the parameter carries SQL Server's 8-byte
            // row version.
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// IsDirty includes the children while base.IsDirty covers only this object's fields; when
        /// only a detail changed, the check row is not rewritten but the children are still saved.
        /// </summary>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            // Audit fields are refreshed before the parameters are built, so the update records
            // the current user and time.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(System.DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePaymentCheck";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The fresh stamp replaces the old one, so the next update sends the row version
                // the database now holds.
                _checkStamp = (Byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The payment key picks the row to update; every other column is written again in
            // full.
            cm.Parameters.AddWithValue("@PaymentID", _id);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@Payment_Type_ID", _typeId);
            cm.Parameters.AddWithValue("@Payment_Method_Type_ID", _methodTypeId);

            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@FinancialAccount", _financialAccount);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            if (_reference.Length > 0)
                cm.Parameters.AddWithValue("@PaymentReference", _reference);
            else
                cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);

            cm.Parameters.AddWithValue("@PaymentAmount", _amount);

            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);

            cm.Parameters.AddWithValue("@FromPartyID", _fromPartyID);
            cm.Parameters.AddWithValue("@ToPartyID", _toPartyID);

            if (_currencyID.Length > 0)
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            else
                cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);

            if (_currencyExchangeRate != 0)
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            else
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            if (_subtype.Length > 0)
                cm.Parameters.AddWithValue("@Payment_SubType", _subtype);
            else
                cm.Parameters.AddWithValue("@Payment_SubType", DBNull.Value);

            if (_creditcardTypeId != 0)
                cm.Parameters.AddWithValue("@CreditCard_Type_ID", _creditcardTypeId);
            else
                cm.Parameters.AddWithValue("@CreditCard_Type_ID", DBNull.Value);

            if (_isReconciled)
                cm.Parameters.AddWithValue("@IsReconciled", _isReconciled);
            else
                cm.Parameters.AddWithValue("@IsReconciled", DBNull.Value);

            if (_address1.Length > 0)
                cm.Parameters.AddWithValue("@Address1", _address1);
            else
                cm.Parameters.AddWithValue("@Address1", DBNull.Value);

            if (_address2.Length > 0)
                cm.Parameters.AddWithValue("@Address2", _address2);
            else
                cm.Parameters.AddWithValue("@Address2", DBNull.Value);

            if (_city.Length > 0)
                cm.Parameters.AddWithValue("@City", _city);
            else
                cm.Parameters.AddWithValue("@City", DBNull.Value);

            if (_state.Length > 0)
                cm.Parameters.AddWithValue("@State", _state);
            else
                cm.Parameters.AddWithValue("@State", DBNull.Value);

            if (_postalCode.Length > 0)
                cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
            else
                cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value);

            if (_country.Length > 0)
                cm.Parameters.AddWithValue("@Country", _country);
            else
                cm.Parameters.AddWithValue("@Country", DBNull.Value);

            // Sends the stamp held from the last fetch or save, typed as a timestamp.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;

            // Receives the row version the procedure returns after updating.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Details are saved before remittances in the same transaction, each given this check as
        /// parent; an exception from either goes up to the caller that owns the transaction.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            _details.Update(tr, this);

            _remits.Update(tr, this);
        }

        /// <summary>
        /// Returns without deleting when neither this object nor its children report changes.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;

            // A new check has no row in the database, so there is nothing to delete.
            if (IsNew) return; // not saved so no need to delete

            ExecuteDelete(tr);
            // After the row is gone the object is marked new, so a later save would insert it
            // again.
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePaymentCheck";

                // Only the payment key is sent; no timestamp is passed to DeletePaymentCheck.
                cm.Parameters.AddWithValue("@PaymentID", this._id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
