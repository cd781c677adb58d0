/*
 * Holds one customer transaction line, with its credit, debit and unapplied amounts and its dates,
 * and works out the daily finance charge owed on it. Objects are built only as CSLA child objects:
 * either empty with a given transaction detail ID, or filled from a data reader row. A parent
 * saves them by calling Insert, Update or DeleteSelf with an open SqlConnection. Insert and update
 * each run a stored procedure and read back a new timestamp into the check stamp field, which the
 * next update sends along. Most setters route changes through PropertyHasChanged, so a set re-runs
 * that property's validation rules and marks the object dirty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Core;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child business object keyed by TransactionDetailID; the CSLA base class tracks the new,
    /// dirty and deleted state that the save methods below check.
    /// </summary>
    [Serializable()]
    public class PastDueAmount : BusinessBase<PastDueAmount>
    {
        #region Business Methods
        private int _transactionDetailID;
        private decimal _amountCredit;
        private decimal _amountDebit;
        private int _documentReferenceID;
        private int _documentID;
        /// <summary>
        /// Row timestamp bytes: loaded from the reader, sent with each update, and replaced by the
        /// value the insert and update procedures return.
        /// </summary>
        private byte[] _documentCheckStamp;
        private int _paymenttermsId;
        private int _customerId;
        private decimal _amountDebitUnapplied;
        private decimal _amountCreditUnapplied;
        private decimal _financeCharge;
        private bool _isSelected;

        /// <summary>
        /// Set only when loading from a data reader; it has no setter and is never sent to the
        /// database.
        /// </summary>
        private string _homeLocation = string.Empty;
        public string HomeLocation
        {
            get { return _homeLocation; }
        }
        /// <summary>
        /// Plain selection flag with no authorization check and no PropertyHasChanged call, so
        /// toggling it does not mark the object dirty or re-run rules.
        /// </summary>
        public bool IsSelected
        {
            get
            { return _isSelected; }

            set
            {
                _isSelected = value; ;
            }
        }


        /// <summary>
        /// Marks this property as the key column for data-bound tools; it is read-only here and set
        /// only by the constructor or the fetch.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int TransactionDetailID
        {
            get
            {
                CanReadProperty("TransactionDetailID", true);
                return _transactionDetailID;
            }
        }

        public decimal AmountCredit
        {
            get
            {
                CanReadProperty("AmountCredit", true);
                return _amountCredit;
            }
            set
            {
                CanWriteProperty("AmountCredit", true);
                // Only a real change marks the object dirty and re-runs the rules, so writing the
                // same amount back leaves a freshly loaded object clean.
                if (!_amountCredit.Equals(value))
                {
                    _amountCredit = value;
                    PropertyHasChanged("AmountCredit");
                }
            }
        }
        public decimal AmountCreditUnapplied
        {
            get
            {
                CanReadProperty("AmountCreditUnapplied", true);
                return _amountCreditUnapplied;
            }
            set
            {
                CanWriteProperty("AmountCreditUnapplied", true);
                if (!_amountCreditUnapplied.Equals(value))
                {
                    _amountCreditUnapplied = value;
                    PropertyHasChanged("AmountCreditUnapplied");
                }
            }
        }

        public decimal AmountDebit
        {
            get
            {
                CanReadProperty("AmountDebit", true);
                return _amountDebit;
            }
            set
            {
                CanWriteProperty("AmountDebit", true);
                if (!_amountDebit.Equals(value))
                {
                    _amountDebit = value;
                    PropertyHasChanged("AmountDebit");
                }
            }
        }
        public decimal AmountDebitUnapplied
        {
            get
            {
                CanReadProperty("AmountDebitUnapplied", true);
                return _amountDebitUnapplied;
            }
            set
            {
                CanWriteProperty("AmountDebitUnapplied", true);
                if (!_amountDebitUnapplied.Equals(value))
                {
                    _amountDebitUnapplied = value;
                    PropertyHasChanged("AmountDebitUnapplied");
                }
            }
        }
        public decimal FinanceCharge
        {
            get
            {
                CanReadProperty("FinanceCharge", true);
                return _financeCharge;
            }
            set
            {
                CanWriteProperty("FinanceCharge", true);
                if (!_financeCharge.Equals(value))
                {
                    _financeCharge = value;
                    PropertyHasChanged("FinanceCharge");
                }
            }
        }

        /// <summary>
        /// Created with emptyIsMin false, so an empty posted date reads as DateTime.MaxValue from
        /// PostedDate and as empty text from PostedDateString.
        /// </summary>
        private SmartDate _postedDate = new SmartDate(false);
        public DateTime PostedDate
        {
            get { CanReadProperty("PostedDate", true); return _postedDate.Date; }
        }
        public string PostedDateString
        {
            get
            {
                CanReadProperty("PostedDateString", true);
                return _postedDate.Text;
            }
            set
            {
                CanWriteProperty("PostedDateString", true);
                // A null entry is turned into empty text before the comparison and assignment, so
                // clearing the field stores an empty date.
                if (value == null) value = string.Empty;
                if (!_postedDate.Equals(value))
                {
                    _postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
            }
        }

        private string _documentType = string.Empty;
        /// <summary>
        /// Defaults to today, so a new object passes the DocumentDateString required rule until the
        /// text is cleared.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);
        public DateTime DocumentDate
        {
            get { CanReadProperty("DocumentDate", true); return _documentDate.Date; }
        }

        /// <summary>
        /// An empty value reads as DateTime.MaxValue, which CalculateFinanceCharge treats as no
        /// earlier finance charge.
        /// </summary>
        private SmartDate _lastFinanceChargeDate = new SmartDate(false);
        public DateTime LastFinanceChargeDate
        {
            get { CanReadProperty("LastFinanceChargeDate", true); return _lastFinanceChargeDate.Date; }
        }


        /// <summary>
        /// Returns the date text without the read authorization check the other properties make.
        /// </summary>
        public string LastFinanceChargeDateString
        {
            get
            {

                return _lastFinanceChargeDate.Text;
            }

        }
        public string DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }
            set
            {
                CanWriteProperty("DocumentType", true);
                if (value == null) value = string.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }
        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
            set
            {
                CanWriteProperty("DocumentReferenceID", true);
                if (!_documentReferenceID.Equals(value))
                {
                    _documentReferenceID = value;
                    PropertyHasChanged("DocumentReferenceID");
                }
            }
        }
        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
            }
            set
            {
                CanWriteProperty("DocumentDateString", true);
                if (value == null) value = string.Empty;
                if (!_documentDate.Equals(value))
                {
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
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

        public int PaymenttermsId
        {
            get
            {
                CanReadProperty("PaymenttermsId", true);
                return _paymenttermsId;
            }
            set
            {
                CanWriteProperty("PaymenttermsId", true);
                if (!_paymenttermsId.Equals(value))
                {
                    _paymenttermsId = value;
                    PropertyHasChanged("PaymenttermsId");
                }
            }
        }
        private string _customerName = string.Empty;
        public string CustomerName
        {
            get
            {
                CanReadProperty("CustomerName", true);
                return _customerName;
            }
            set
            {
                CanWriteProperty("CustomerName", true);
                if (value == null) value = string.Empty;
                if (!_customerName.Equals(value))
                {
                    _customerName = value;
                    PropertyHasChanged("CustomerName");
                }
            }
        }

        public int CustomerId
        {
            get
            {
                CanReadProperty("CustomerId", true);
                return _customerId;
            }
            set
            {
                CanWriteProperty("CustomerId", true);
                if (!_customerId.Equals(value))
                {
                    _customerId = value;
                    PropertyHasChanged("CustomerId");
                }
            }
        }
        /// <summary>
        /// CalculateFinanceCharge counts its grace days from this date.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(false);
        public DateTime DueDate
        {
            get { CanReadProperty("DueDate", true); return _dueDate.Date; }
        }
        public string DueDateString
        {
            get
            {
                CanReadProperty("DueDateString", true);
                return _dueDate.Text;
            }
            set
            {
                CanWriteProperty("DueDateString", true);
                if (value == null) value = string.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }
        /// <summary>
        /// CSLA uses this value as the object's identity, so two instances with the same
        /// TransactionDetailID compare as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _transactionDetailID;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // These rules are checked on each PropertyHasChanged for the named property and
            // whenever CheckRules runs, and any broken one makes IsValid false. DocumentType and
            // CustomerName are capped at 50 characters, and a blank CustomerName or
            // DocumentDateString breaks a rule.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DocumentType", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DocumentDateString");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "CustomerName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerName", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No roles are registered, so the CanReadProperty and CanWriteProperty calls in this class
        /// do not restrict anyone.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly creates new items; the ID is fixed here because
        /// it has no setter.
        /// </summary>
        internal static PastDueAmount NewPastDueAmount(int transactionDetailID)
        {
            return new PastDueAmount(transactionDetailID);
        }

        /// <summary>
        /// Builds an already-saved item from the reader's current row; the caller advances the
        /// reader.
        /// </summary>
        internal static PastDueAmount GetPastDueAmount(SafeDataReader dr)
        {
            return new PastDueAmount(dr);
        }


        /// <summary>
        /// Adds one day's charge for each day from the first chargeable day through ThroughDate. A
        /// day's charge is RemainingAmount times FinanceRate of the schedule entry in effect that
        /// day. The start day is DueDate plus GraceDays, moved to OverrideDate when that is later,
        /// and moved to the day after LastFinanceChargeDate when charges already reach the start.
        /// The result is 0 when the customer or document ID is 0, when the schedule is empty, or
        /// when ThroughDate falls before the start day.
        /// </summary>
        public decimal CalculateFinanceCharge(int CompanyID, DateTime ThroughDate, int GraceDays, DateTime OverrideDate)
        {
            // A zero ID leaves nothing to look the schedule up by, so no charge is due.
            if (CustomerId == 0 || DocumentID == 0)
            {
                return 0;
                // No customer Id. Probably invoice posted, but voided
            }

            // Calculate the Finance Charge
            FinChgCalcList FinanceCharges = FinChgCalcList.GetFinChgCalcList(CompanyID, CustomerId, DocumentID);

            // Without schedule entries there is no remaining amount or rate to charge.
            if (FinanceCharges.Count == 0)
            {
                return 0;
                // No due dates. Probably invoice posted, but voided
            }
           
            // Example: DueDate Jan 1 with GraceDays 10 starts charging on Jan 11.
            DateTime FinanceChargeDate = DueDate.AddDays(GraceDays);

            // DateTime.MinValue means no override; an override can only push the start later,
            // never earlier.
            if (OverrideDate != DateTime.MinValue)
            {
                if (OverrideDate > FinanceChargeDate)
                    FinanceChargeDate = OverrideDate;
            }

            // MaxValue is what an empty last-charge date reads as. Example: start Jan 11 and last
            // charge Jan 15 moves the start to Jan 16, so days already charged are not charged
            // twice.
            if (LastFinanceChargeDate != DateTime.MaxValue && LastFinanceChargeDate >= FinanceChargeDate)
            {
                FinanceChargeDate = LastFinanceChargeDate.AddDays(1);
            }

            // Charges accumulate per day, so each extra day in the span adds one RemainingAmount
            // times FinanceRate.
            decimal Total = 0;

            // Entries are walked in index order, and entry i's rate applies until the day before
            // entry i+1's PaymentDate. The last entry is left for the loop after this one.
            for (int i = 0; i < FinanceCharges.Count - 1; i++)
            {
                // Stops at the next entry's PaymentDate or after ThroughDate, whichever comes
                // first; if the start day is already past that PaymentDate, entry i adds nothing.
                // Example: entry 0 holds 100 at rate 0.001, entry 1 is paid Jan 20, and the start
                // is Jan 16, so Jan 16 to 19 add 4 x 0.1 = 0.4.
                while (FinanceChargeDate < FinanceCharges[i + 1].PaymentDate && FinanceChargeDate <= ThroughDate)
                {
                    // Add on finance charge for remaining amount through current due date
                    Total += FinanceCharges[i].RemainingAmount * FinanceCharges[i].FinanceRate;
                    FinanceChargeDate = FinanceChargeDate.AddDays(1);
                }
            }

            // Add Finance charge for time past last due date
            while (FinanceChargeDate <= ThroughDate)
            {
                // Continuing the example, entry 1 holds 50 at rate 0.001 and ThroughDate is Jan
                // 22, so Jan 20 to 22 add 3 x 0.05 = 0.15, for a total of 0.55.
                Total += FinanceCharges[FinanceCharges.Count - 1].RemainingAmount * FinanceCharges[FinanceCharges.Count - 1].FinanceRate;
                FinanceChargeDate = FinanceChargeDate.AddDays(1);
            }
            // The sum is only returned; this method does not set the FinanceCharge property.
            return Total;
        }
        #endregion

        #region Constructors

        private PastDueAmount(int transactionDetailID)
        {
            _transactionDetailID = transactionDetailID;
            // Checking rules here means a new item's broken rules are known at once; its blank
            // CustomerName makes it invalid from the start.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PastDueAmount(SafeDataReader dr)
        {
            // The object is marked as child before the fetch loads its fields.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access Methods

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so a fetched item saves through Update
            // rather than Insert; the rules then run against the loaded values.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _amountCreditUnapplied = dr.GetDecimal("AmountCreditUnapplied");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountDebitUnapplied = dr.GetDecimal("AmountDebitUnapplied");
            // The field's own EmptyIsMin setting is passed on, so a null column keeps the same
            // empty-date meaning as the field's default.
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _documentType = dr.GetString("DocumentType");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentID = dr.GetInt32("DocumentID");
            // Read through the indexer rather than a SafeDataReader helper, so the column value is
            // cast directly to a byte array.
            _documentCheckStamp = (byte[])dr["DocumentCheckStamp"];
            _paymenttermsId = dr.GetInt32("PaymentTerms_ID");
            _customerName = dr.GetString("CustomerName");
            _customerId = dr.GetInt32("Customer_ID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _lastFinanceChargeDate = dr.GetSmartDate("LastFinanceChargeDate", _lastFinanceChargeDate.EmptyIsMin);
            _homeLocation = dr.GetString("HomeLocation");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// A clean item is skipped, so it makes no call to the database.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;

            ExecuteInsert(cn);

            // After the insert the item is marked old and clean, so a later save takes the Update
            // path.
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets ADO.NET wait without limit for the procedure.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPastDueAmount";
                AddInsertParameters(cm);

                cm.ExecuteNonQuery();

                // The output timestamp replaces the stored stamp, so the next update sends the
                // value the database just produced.
                _documentCheckStamp = (byte[])cm.Parameters["@NewDocumentCheckStamp"].Value;
            }
        }

        /// <summary>
        /// AddInsertParameters
        /// </summary>
        /// <param name="cm"></param>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            // Empty text goes to the database as NULL rather than as an empty string.
            if (_documentType.Length > 0)
                cm.Parameters.AddWithValue("@DocumentType", _documentType);
            else
                cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            // Declared as an output Timestamp parameter, whose value is read back after the
            // procedure runs.
            cm.Parameters.AddWithValue("@NewDocumentCheckStamp", _documentCheckStamp);
            cm.Parameters["@NewDocumentCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewDocumentCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// IsDirty is not overridden in this class, so the outer check and base.IsDirty test the
        /// same flag; a clean item skips the database call.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        /// <summary>
        /// Runs UpdatePastDueAmount with the same command settings as the insert.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePastDueAmount";
                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();

                _documentCheckStamp = (byte[])cm.Parameters["@NewDocumentCheckStamp"].Value;
            }
        }
        /// <summary>
        /// AddUpdateParameters
        /// </summary>
        /// <param name="cm"></param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@AmountCredit", _amountCredit);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            if (_documentType.Length > 0)
                cm.Parameters.AddWithValue("@DocumentType", _documentType);
            else
                cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            // The stamp that was loaded or last returned goes in as input, and a fresh one comes
            // back through @NewDocumentCheckStamp below.
            cm.Parameters.AddWithValue("@DocumentCheckStamp", _documentCheckStamp);
            cm.Parameters["@DocumentCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@NewDocumentCheckStamp", _documentCheckStamp);
            cm.Parameters["@NewDocumentCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewDocumentCheckStamp"].Direction = ParameterDirection.Output;
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;
            // A new item was never stored, so it is only dropped. A stored item is deleted and
            // then marked new, so a later save would insert it again.
            if (base.IsNew)
                return;

            ExecuteDelete(cn);

            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePastDueAmount";
                // Only the TransactionDetailID key is sent; the check stamp is not passed to the
                // delete procedure.
                cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
