/*
 * Holds one statement: its dates, loan and payment figures, customer mailing details and a
 * collection of statement lines. It loads from and saves to SQL Server through the stored
 * procedures GetNoteStatement, AddNoteStatement, UpdateNoteStatement and DeleteNoteStatement. It
 * works either as a root object, reached through the static factories and the CSLA DataPortal, or
 * as a child of NoteStatements, which passes in an open connection to Insert, Update and
 * DeleteSelf. Setters that call PropertyHasChanged mark the object dirty, and the save then writes
 * the row before the lines. Validity and dirtiness combine the statement's own state with the line
 * collection's.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.ComponentModel;

/// <summary>
/// This is the .Net class that represents the NoteStatement table.
/// </summary>
namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable is needed because the CSLA data portal may copy the object across a process or
    /// network boundary when it creates, fetches or saves it.
    /// </summary>
    [Serializable()]
    public class NoteStatement : BusinessBase<NoteStatement>, INoteStatement
    {
        /// <summary>
        /// Stays 0 for a new statement until ExecuteInsert reads the database-generated value.
        /// FetchObject also sets it. The property has no setter, so only the data access code
        /// changes it.
        /// </summary>
        private int _statementID = 0;
        /// <summary>
        /// The DataObjectField attribute marks StatementID as the key and identity column for
        /// data-bound controls that inspect System.ComponentModel metadata.
        /// </summary>
        [DataObjectField(true, true)]
        public int StatementID
        {
            get { return _statementID; }
        }

        /// <summary>
        /// A new statement is dated today. The date is read as a DateTime through StatementDate and
        /// edited as text through StatementDateString, because SmartDate can hold an empty date
        /// that a plain DateTime cannot.
        /// </summary>
        private SmartDate _statementDate = new SmartDate(DateTime.Today);
        public DateTime StatementDate
        {
            get { return _statementDate.Date; }
        }
        public string StatementDateString
        {
            get { return _statementDate.Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The SmartDate is compared with the incoming text, so assigning the same text
                // again neither marks the object dirty nor reruns rules. Assigning an empty string
                // leaves the date empty, which breaks the StringRequired rule on
                // StatementDateString.
                if (!_statementDate.Equals(value))
                {
                    _statementDate.Text = value;
                    PropertyHasChanged("StatementDateString");
                }
            }
        }

        /// <summary>
        /// Like the statement date, the due date defaults to today and is edited as text through
        /// DueDateString. It is also required by AddCommonRules.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(DateTime.Today);
        public DateTime DueDate
        {
            get { return _dueDate.Date; }
        }
        public string DueDateString
        {
            get { return _dueDate.Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }

        private int _loanID = 0;
        public int LoanID
        {
            get { return _loanID; }
            set
            {
                // This is the setter pattern used by most tracked properties: compare, assign,
                // then call PropertyHasChanged. In CSLA that call marks the object dirty, rechecks
                // the rules for the named property and raises change notification. An unchanged
                // value skips all three.
                if (!_loanID.Equals(value))
                {
                    _loanID = value;
                    PropertyHasChanged("LoanID");
                }
            }
        }

        private string _loanNumber = string.Empty;
        public string LoanNumber
        {
            get { return _loanNumber; }
            set
            {
                // Null is turned into an empty string first. The Equals call and the Length checks
                // in the parameter builders rely on this field never being null.
                if (value == null)
                    value = string.Empty;
                if (!_loanNumber.Equals(value))
                {
                    _loanNumber = value;
                    PropertyHasChanged("LoanNumber");
                }
            }
        }

        private int _paymentNumber = 0;
        public int PaymentNumber
        {
            get { return _paymentNumber; }
            set
            {
                if (!_paymentNumber.Equals(value))
                {
                    _paymentNumber = value;
                    PropertyHasChanged("PaymentNumber");
                }
            }
        }

        private string _mailPaymentAddress = string.Empty;
        public string MailPaymentAddress
        {
            get { return _mailPaymentAddress; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_mailPaymentAddress.Equals(value))
                {
                    _mailPaymentAddress = value;
                    PropertyHasChanged("MailPaymentAddress");
                }
            }
        }

        /// <summary>
        /// Zero is both the default and the value that AddInsertParameters and AddUpdateParameters
        /// send as NULL. For example, 0 is stored as NULL and 125.00 is stored as 125.00.
        /// </summary>
        private decimal _scheduledPaymentAmount = 0.0M;
        public decimal ScheduledPaymentAmount
        {
            get { return _scheduledPaymentAmount; }
            set
            {
                if (!_scheduledPaymentAmount.Equals(value))
                {
                    _scheduledPaymentAmount = value;
                    PropertyHasChanged("ScheduledPaymentAmount");
                }
            }
        }

        private decimal _unpaidPastDuePrincipalAndInterest = 0.0M;
        public decimal UnpaidPastDuePrincipalAndInterest
        {
            get { return _unpaidPastDuePrincipalAndInterest; }
            set
            {
                if (!_unpaidPastDuePrincipalAndInterest.Equals(value))
                {
                    _unpaidPastDuePrincipalAndInterest = value;
                    PropertyHasChanged("UnpaidPastDuePrincipalAndInterest");
                }
            }
        }

        private decimal _unpaidLateFees = 0.0M;
        public decimal UnpaidLateFees
        {
            get { return _unpaidLateFees; }
            set
            {
                if (!_unpaidLateFees.Equals(value))
                {
                    _unpaidLateFees = value;
                    PropertyHasChanged("UnpaidLateFees");
                }
            }
        }

        private decimal _unpaidNSFFees = 0.0M;
        public decimal UnpaidNSFFees
        {
            get { return _unpaidNSFFees; }
            set
            {
                if (!_unpaidNSFFees.Equals(value))
                {
                    _unpaidNSFFees = value;
                    PropertyHasChanged("UnpaidNSFFees");
                }
            }
        }

        private decimal _unpaidOtherFees = 0.0M;
        public decimal UnpaidOtherFees
        {
            get { return _unpaidOtherFees; }
            set
            {
                if (!_unpaidOtherFees.Equals(value))
                {
                    _unpaidOtherFees = value;
                    PropertyHasChanged("UnpaidOtherFees");
                }
            }
        }

        private decimal _totalDue = 0.0M;
        public decimal TotalDue
        {
            get { return _totalDue; }
            set
            {
                if (!_totalDue.Equals(value))
                {
                    _totalDue = value;
                    PropertyHasChanged("TotalDue");
                }
            }
        }

        /// <summary>
        /// Unlike most setters, this one has no equality check. Assigning the value it already
        /// holds still marks the object dirty and rechecks rules.
        /// </summary>
        private decimal _TotalPrincipalAndInterestDue = 0.0M;
        public decimal TotalPrincipalAndInterestDue
        {
            get
            {
                return _TotalPrincipalAndInterestDue;
            }
            set
            {
                _TotalPrincipalAndInterestDue = value;
                PropertyHasChanged("TotalPrincipalAndInterestDue");
            }
        }

        /// <summary>
        /// Builds one string of every broken-rule description, first this object's own and then
        /// each line's. For example, an empty LoanNumber and an empty CustomerName give two
        /// descriptions, each ending in a newline, followed by whatever text the lines report.
        /// </summary>
        public String BrokenRules
        {
            get
            {

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Each description is followed by Environment.NewLine, so a caller can split the
                // text into lines or show it as is. The result is empty when no rule is broken.
                foreach (Csla.Validation.BrokenRule Err in this.BrokenRulesCollection)
                {
                    sb.Append(Err.Description + System.Environment.NewLine);

                }
                // Lines add their own text unchanged. Any separators between lines come from
                // NoteStatementLine.BrokenRules, not from this loop.
                foreach (NoteStatementLine stmtLine in NoteStatementLines)
                {
                    sb.Append(stmtLine.BrokenRules);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Like TotalPrincipalAndInterestDue, this setter marks the object dirty even when the
        /// value is unchanged.
        /// </summary>
        private decimal _OrigAmortPrincipalBalance = 0.0M;

        public decimal OrigAmortPrincipalBalance
        {
            get
            {
                return _OrigAmortPrincipalBalance;
            }
            set
            {
                _OrigAmortPrincipalBalance = value;
                PropertyHasChanged("OrigAmortPrincipalBalance");
            }
        }

        private decimal _CurrentPrincipalAndInterestDue = 0.0M;

        public decimal CurrentPrincipalAndInterestDue
        {
            get
            {
                return _CurrentPrincipalAndInterestDue;
            }
            set
            {
                _CurrentPrincipalAndInterestDue = value;
                PropertyHasChanged("CurrentPrincipalAndInterestDue");
            }
        }


        private int _daysUntilDue = 0;
        /// <summary>
        /// This is a system calculated field that has a value only in the populated data table
        /// returned to the DataGrid when fetching a list of Note Statements.  It is not
        /// stored in the database.
        /// </summary>
        public int DaysUntilDue
        {
            get { return _daysUntilDue; }
            // Assigning this does not call PropertyHasChanged, so it never makes the statement
            // dirty or triggers a save.
            set { _daysUntilDue = value; }
        }

        private string _loanSpecificWording = string.Empty;
        public string LoanSpecificWording
        {
            get { return _loanSpecificWording; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // LoanSpecificWording has no length rule. When empty, it is sent to the database
                // as NULL.
                if (!_loanSpecificWording.Equals(value))
                {
                    _loanSpecificWording = value;
                    PropertyHasChanged("LoanSpecificWording");
                }
            }
        }

        private int _customerID = 0;
        public int CustomerID
        {
            get { return _customerID; }
            set
            {
                // CustomerID is sent as a plain value on insert and update, so 0 is written as 0
                // and not as NULL.
                if (!_customerID.Equals(value))
                {
                    _customerID = value;
                    PropertyHasChanged("CustomerID");
                }
            }
        }

        private string _customerName = string.Empty;
        public string CustomerName
        {
            get { return _customerName; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // CustomerName is required and limited to 255 characters. It is always sent as a
                // value, never NULL, because the required rule is expected to keep it non-empty.
                if (!_customerName.Equals(value))
                {
                    _customerName = value;
                    PropertyHasChanged("CustomerName");
                }
            }
        }

        private string _customerAddressLine1 = string.Empty;
        public string CustomerAddressLine1
        {
            get { return _customerAddressLine1; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The address fields have no required rule. Each is limited to 255 characters,
                // except state and zip, which allow 50. An empty value is written as NULL.
                if (!_customerAddressLine1.Equals(value))
                {
                    _customerAddressLine1 = value;
                    PropertyHasChanged("CustomerAddressLine1");
                }
            }
        }

        private string _customerAddressLine2 = string.Empty;
        public string CustomerAddressLine2
        {
            get { return _customerAddressLine2; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_customerAddressLine2.Equals(value))
                {
                    _customerAddressLine2 = value;
                    PropertyHasChanged("CustomerAddressLine2");
                }
            }
        }

        private string _customerCity = string.Empty;
        public string CustomerCity
        {
            get { return _customerCity; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_customerCity.Equals(value))
                {
                    _customerCity = value;
                    PropertyHasChanged("CustomerCity");
                }
            }
        }

        private string _customerState = string.Empty;
        public string CustomerState
        {
            get { return _customerState; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // CustomerState is capped at 50 characters by AddCommonRules. A 51-character value
                // breaks the rule, and 50 characters pass.
                if (!_customerState.Equals(value))
                {
                    _customerState = value;
                    PropertyHasChanged("CustomerState");
                }
            }
        }

        private string _customerZip = string.Empty;
        public string CustomerZip
        {
            get { return _customerZip; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_customerZip.Equals(value))
                {
                    _customerZip = value;
                    PropertyHasChanged("CustomerZip");
                }
            }
        }

        private string _customerContact = string.Empty;
        public string CustomerContact
        {
            get { return _customerContact; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_customerContact.Equals(value))
                {
                    _customerContact = value;
                    PropertyHasChanged("CustomerContact");
                }
            }
        }

        private string _customWordingArea1 = string.Empty;
        public string CustomWordingArea1
        {
            get { return _customWordingArea1; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The custom wording areas have no validation rule. Only their emptiness matters
                // on save, where an empty string is sent as NULL.
                if (!_customWordingArea1.Equals(value))
                {
                    _customWordingArea1 = value;
                    PropertyHasChanged("CustomWordingArea1");
                }
            }
        }

        private string _customWordingArea2 = string.Empty;
        public string CustomWordingArea2
        {
            get { return _customWordingArea2; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_customWordingArea2.Equals(value))
                {
                    _customWordingArea2 = value;
                    PropertyHasChanged("CustomWordingArea2");
                }
            }
        }

        /// <summary>
        /// Selected is not read from or written to the database, and its setter does not call
        /// PropertyHasChanged. Toggling it leaves IsDirty and the validation results unchanged.
        /// </summary>
        private bool _selected = false;

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }


        /// <summary>
        /// FetchObject reads CustomerRefID, but neither parameter builder writes it. Unlike the
        /// tracked string setters, this setter stores null as given.
        /// </summary>
        private string _customerRefID = string.Empty;

        public string CustomerRefID
        {
            get
            {
                return _customerRefID;
            }
            set
            {
                _customerRefID = value;
            }
        }


        /// <summary>
        /// FetchObject reads this, and AddInsertParameters sends it (zero as NULL).
        /// AddUpdateParameters does not include it. Its setter does not mark the object dirty, so
        /// changing only this value does not cause a save.
        /// </summary>
        private decimal _outstandingPrincipalBalance = 0.0M;

        public decimal OutstandingPrincipalBalance
        {
            get
            {
                return _outstandingPrincipalBalance;
            }
            set
            {
                _outstandingPrincipalBalance = value;
            }
        }



        private decimal _pastDuePrincipal = 0.0M;
        public decimal PastDuePrincipal
        {
            get { return _pastDuePrincipal; }
            set
            {
                // PastDuePrincipal follows the tracked pattern. On save, zero is written as NULL.
                if (!_pastDuePrincipal.Equals(value))
                {
                    _pastDuePrincipal = value;
                    PropertyHasChanged("PastDuePrincipal");
                }
            }
        }

        private decimal _accruedInterest = 0.0M;
        public decimal AccruedInterest
        {
            get { return _accruedInterest; }
            set
            {
                if (!_accruedInterest.Equals(value))
                {
                    _accruedInterest = value;
                    PropertyHasChanged("AccruedInterest");
                }
            }
        }

        /// <summary>
        /// AccruedInterestNextDueDate is fetched and saved like the other amounts. Its setter marks
        /// the object dirty even when the value is unchanged.
        /// </summary>
        private decimal _AccruedInterestNextDueDate = 0.0M;

        public decimal AccruedInterestNextDueDate
        {
            get
            {
                return _AccruedInterestNextDueDate;
            }
            set
            {
                _AccruedInterestNextDueDate = value;
                PropertyHasChanged("AccruedInterestNextDueDate");
            }
        }



        /// <summary>
        /// Starts as a default SmartDate. The setter converts the incoming DateTime implicitly and
        /// does not mark the object dirty. No parameter builder writes this value, so it only
        /// carries what FetchObject reads.
        /// </summary>
        private SmartDate _principalLastPaidOn = new SmartDate();

        public DateTime PrincipalLastPaidOn
        {
            get
            {
                return _principalLastPaidOn.Date;
            }
            set
            {
                _principalLastPaidOn = value;
            }
        }

        private int _numberOfDaysSincePrincipalLastPaid = 0;

        /// <summary>
        /// Like the other day counts and billing fields below, this is filled by FetchObject and
        /// never written back. Its setter is untracked.
        /// </summary>
        public int NumberOfDaysSincePrincipalLastPaid
        {
            get
            {
                return _numberOfDaysSincePrincipalLastPaid;
            }
            set
            {
                _numberOfDaysSincePrincipalLastPaid = value;
            }
        }

        private SmartDate _dateLastBilled = new SmartDate();
        public DateTime DateLastBilled
        {
            get
            {
                // The SmartDate converts implicitly to DateTime on return. No explicit .Date call
                // is needed, unlike PrincipalLastPaidOn.
                return _dateLastBilled;
            }
            set
            {
                _dateLastBilled = value;
            }

        }

        private int _daysSinceLastBilled = 0;

        public int DaysSinceLastBilled
        {
            get
            {
                return _daysSinceLastBilled;
            }
            set
            {
                _daysSinceLastBilled = value;
            }
        }

        private bool _emailNoteStatement = false;

        /// <summary>
        /// EmailNoteStatement and EmailAddress come from the fetched row only. Neither appears in
        /// the insert or update parameters, and their setters do not mark the object dirty.
        /// </summary>
        public bool EmailNoteStatement
        {
            get
            {
                return _emailNoteStatement;
            }
            set
            {
                _emailNoteStatement = value;
            }
        }


        private string _emailAddress = string.Empty;

        public string EmailAddress
        {
            get
            {
                return _emailAddress;
            }
            set
            {
                _emailAddress = value;
            }
        }

        private string _customerAddress = string.Empty;

        /// <summary>
        /// CustomerAddress is a single address field read from the CustomerAddress column. It is
        /// separate from the line-by-line address fields that are validated and saved.
        /// </summary>
        public string CustomerAddress
        {
            get
            {
                return _customerAddress;
            }
            set
            {
                _customerAddress = value;
            }
        }


        private bool _IsMostRecentNoteStatement = false;

        /// <summary>
        /// This property is read-only. Its value comes solely from the second try block in
        /// FetchObject and is false when that read does not succeed.
        /// </summary>
        public bool IsMostRecentNoteStatement
        {
            get
            {
                return _IsMostRecentNoteStatement;
            }
        }





        /// <summary>
        /// The collection is created empty with every instance. This lets IsValid, IsDirty,
        /// BrokenRules, LoadChild and UpdateChildren use it without a null check unless the setter
        /// replaces it.
        /// </summary>
        private NoteStatementLines _noteStatementLines = NoteStatementLines.NewNoteStatementLines();
        public NoteStatementLines NoteStatementLines
        {
            get
            {
                return _noteStatementLines;
            }
            // Replacing the collection does not mark the statement dirty. IsDirty and IsValid then
            // report on the new collection.
            set { _noteStatementLines = value; }
        }

        public override bool IsValid
        {
            // A statement is valid only if its own rules pass and every line in the collection is
            // valid. A single invalid line makes the whole statement invalid.
            get { return base.IsValid && _noteStatementLines.IsValid; }
        }

        public override bool IsDirty
        {
            // A change to any line makes the statement dirty, which is why the save paths check
            // base.IsDirty separately before writing the statement row itself.
            get { return base.IsDirty || _noteStatementLines.IsDirty; }
        }

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity. Every unsaved statement reports 0
            // until ExecuteInsert stores the new ID.
            return _statementID;
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Both dates are required through their text forms, so an empty date string breaks the
            // rule while any parseable date satisfies it.
            ValidationRules.AddRule(CommonRules.StringRequired, "DueDateString");
            ValidationRules.AddRule(CommonRules.StringRequired, "StatementDateString");

            ValidationRules.AddRule(CommonRules.StringRequired, "LoanNumber");
            // LoanNumber must be non-empty and at most 50 characters. For example, a 50-character
            // number passes and a 51-character one adds a broken rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LoanNumber", 50));

            // CustomerName is the only customer field that is required. The other customer fields
            // only have length caps.
            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerName", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerAddressLine1", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerAddressLine2", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerCity", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerState", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerZip", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerContact", 255));
        }

        protected override void AddBusinessRules()
        {
            // Shared rules are registered before the custom ones. The rules are evaluated later,
            // when CheckRules or PropertyHasChanged runs, not at registration.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// The private constructor forces creation through the static factories, so root objects go
        /// through the data portal and children through the internal factories.
        /// </summary>
        private NoteStatement() { }

        public static NoteStatement NewNoteStatement()
        {
            // DataPortal.Create leads to DataPortal_Create, which checks rules. A new root
            // statement therefore starts with its required-field rules already evaluated, and it
            // is invalid until LoanNumber and CustomerName are set.
            return DataPortal.Create<NoteStatement>();
        }

        public static NoteStatement GetNoteStatement(int statementID)
        {
            // The Criteria object carries the ID to DataPortal_Fetch, which loads the row with
            // GetNoteStatement.
            return DataPortal.Fetch<NoteStatement>(new Criteria(statementID));
        }

        public static void DeleteNoteStatement(int statementID)
        {
            // Deletes by ID without loading the object, going through DataPortal_Delete(Criteria).
            DataPortal.Delete(new Criteria(statementID));
        }

        internal static NoteStatement NewNoteStatementChild()
        {
            // A child is built directly, without the data portal. It must check its own rules and
            // be marked as a child so that only its parent collection saves it.
            NoteStatement child = new NoteStatement();
            child.ValidationRules.CheckRules();
            child.MarkAsChild();
            return child;
        }

        /// <summary>
        /// The reader must already be positioned on the row for this statement. This method reads
        /// that row without advancing the reader, then marks the object as existing.
        /// </summary>
        internal static NoteStatement GetNoteStatement(SafeDataReader dr)
        {
            NoteStatement child = new NoteStatement();
            child.MarkAsChild();
            child.Fetch(dr);
            return child;
        }

        /// <summary>
        /// The criteria must be serializable because the data portal passes it to the data access
        /// methods, possibly across a boundary.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int StatementID;
            public Criteria(int statementID)
            {
                StatementID = statementID;
            }
        }



        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the client, since it only evaluates rules against the default
        /// values and needs no database.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
            {
                // Each root fetch opens its own connection, which is disposed when the using block
                // ends, inside the TransactionScope the attribute requests.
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
                    cm.CommandText = "GetNoteStatement";

                    cm.Parameters.AddWithValue("@StatementID", criteria.StatementID);

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is read. Rules are checked after FetchObject so they
                        // see the loaded values. After the fetch returns, the data portal marks
                        // the root as existing.
                        dr.Read();
                        FetchObject(dr);
                        ValidationRules.CheckRules();
                        FetchChildren(dr);
                    }

                }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // The statement row and its lines are written on the same connection inside one
            // TransactionScope, so a failure in either part rolls back both.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Passing null as the parent is acceptable here because the parameter builders do
                // not use the parent argument.
                ExecuteInsert(cn, null);
                UpdateChildren(cn);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // base.IsDirty covers only the statement's own fields. If just the lines changed,
                // the UpdateNoteStatement call is skipped and only the lines are saved.
                if (base.IsDirty)
                {
                    ExecuteUpdate(cn, null);
                }

                UpdateChildren(cn);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Reuses the delete-by-criteria path with this object's current ID. For a never-saved
            // statement that ID is 0.
            DataPortal_Delete(new Criteria(_statementID));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// The root delete path and the child DeleteSelf path both call this, each supplying the ID
        /// through a Criteria.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;

                    cm.CommandText = "DeleteNoteStatement";
                
                
                cm.Parameters.AddWithValue("@StatementID", criteria.StatementID);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The child fetch path must call MarkOld itself because no data portal is involved.
        /// Without it, the object would stay new and be inserted again on the next save.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            _statementID = dr.GetInt32("StatementID");
            // Passing the field's existing EmptyIsMin setting keeps the same empty-date behaviour
            // when the column is NULL.
            _statementDate = dr.GetSmartDate("StatementDate", _statementDate.EmptyIsMin);
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _loanID = dr.GetInt32("LoanID");
            // SafeDataReader returns an empty string or zero for NULL columns. A value saved as
            // NULL because it was empty or zero therefore comes back as empty or zero.
            _loanNumber = dr.GetString("LoanNumber");
            _paymentNumber = dr.GetInt32("PaymentNumber");
            _mailPaymentAddress = dr.GetString("MailPaymentAddress");
            _scheduledPaymentAmount = dr.GetDecimal("ScheduledPaymentAmount");
            _unpaidPastDuePrincipalAndInterest = dr.GetDecimal("UnpaidPastDuePrincipalAndInterest");
            _unpaidLateFees = dr.GetDecimal("UnpaidLateFees");
            _unpaidNSFFees = dr.GetDecimal("UnpaidNSFFees");
            _unpaidOtherFees = dr.GetDecimal("UnpaidOtherFees");
            _totalDue = dr.GetDecimal("TotalDue");
            _customerID = dr.GetInt32("CustomerID");
            _customerRefID = dr.GetString("CustomerRefID");
            _customerName = dr.GetString("CustomerName");
            // The remaining columns are read in sequence. If any read throws, the exception is
            // caught, the later fields in this block keep the values they had before, and the
            // fetch continues.
            try
            {
                _daysUntilDue = dr.GetInt32("DaysUntilDue");
                _outstandingPrincipalBalance = dr.GetDecimal("OutstandingPrincipalBalance");
                _loanSpecificWording = dr.GetString("LoanSpecificWording");
                _customerAddress = dr.GetString("CustomerAddress");
                _customerAddressLine1 = dr.GetString("CustomerAddressLine1");
                _customerAddressLine2 = dr.GetString("CustomerAddressLine2");
                _customerCity = dr.GetString("CustomerCity");
                _customerState = dr.GetString("CustomerState");
                _customerZip = dr.GetString("CustomerZip");
                _customerContact = dr.GetString("CustomerContact");
                _customWordingArea1 = dr.GetString("CustomWordingArea1");
                _customWordingArea2 = dr.GetString("CustomWordingArea2");
                _pastDuePrincipal = dr.GetDecimal("PastDuePrincipal");
                _accruedInterest = dr.GetDecimal("AccruedInterest");
                _principalLastPaidOn = dr.GetSmartDate("PrincipalLastPaidOn", _principalLastPaidOn.EmptyIsMin);
                _numberOfDaysSincePrincipalLastPaid = dr.GetInt32("NumberOfDaysSincePrincipalLastPaid");
                _dateLastBilled = dr.GetSmartDate("DateLastBilled", _dateLastBilled.EmptyIsMin);
                _daysSinceLastBilled = dr.GetInt32("DaysSinceLastBilled");
                _emailAddress = dr.GetString("EmailAddress");
                _emailNoteStatement = dr.GetBoolean("EmailNoteStatement");
                _TotalPrincipalAndInterestDue = dr.GetDecimal("TotalPrincipalAndInterestDue");
                _OrigAmortPrincipalBalance = dr.GetDecimal("OrigAmortPrincipalBalance");
                _CurrentPrincipalAndInterestDue = dr.GetDecimal("CurrentPrincipalAndInterestDue");
                _AccruedInterestNextDueDate = dr.GetDecimal("AccruedInterestNextDueDate");
            }
            catch (Exception e)
            {

            }
            // IsMostRecentNoteStatement is read in its own try block, so it is attempted whether
            // or not the earlier block completed.
            try
            {
                _IsMostRecentNoteStatement = dr.GetBoolean("IsMostRecentNoteStatement");
            }
            catch (Exception e)
            {

            }


        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void LoadChild(SafeDataReader dr)
        {
            // Builds a line from the reader's current row and appends it. The caller positions the
            // reader on each line row in turn.
            _noteStatementLines.Add(NoteStatementLine.GetNoteStatementLine(dr));
        }

        /// <summary>
        /// Inserts a new <see cref="NoteStatement"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        /// <param name="parent">The parent NoteStatements.</param>
        internal void Insert(SqlConnection cn, NoteStatements parent)
        {
            // Skips the insert when neither the statement nor any of its lines has changed.
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            // The row is inserted and marked old before the lines are saved. The lines then
            // receive a parent that already carries the ID returned by the insert.
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, NoteStatements parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;

                cm.CommandText = "AddNoteStatement";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // ExecuteNonQuery fills the output parameter, and its value is cast to int to
                // become the statement's new ID.
                _statementID = (int)cm.Parameters["@NewStatementID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, NoteStatements parent)
        {
            // SmartDate.DBValue supplies the date for the parameter, or DBNull when the date is
            // empty.
            cm.Parameters.AddWithValue("@StatementDate", _statementDate.DBValue);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@LoanID", _loanID);
            cm.Parameters.AddWithValue("@LoanNumber", _loanNumber);
            cm.Parameters.AddWithValue("@PaymentNumber", _paymentNumber);

            // From here on, empty optional strings and zero amounts are sent as DBNull. Values
            // that must always be present, such as LoanNumber, PaymentNumber, CustomerID and
            // CustomerName, are sent as they are.
            if (_mailPaymentAddress.Length > 0)
                cm.Parameters.AddWithValue("@MailPaymentAddress", _mailPaymentAddress);
            else
                cm.Parameters.AddWithValue("@MailPaymentAddress", DBNull.Value);

            // For example, a scheduled amount of 0 becomes NULL, and 250.00 is passed through
            // unchanged.
            if (_scheduledPaymentAmount != 0)
                cm.Parameters.AddWithValue("@ScheduledPaymentAmount", _scheduledPaymentAmount);
            else
                cm.Parameters.AddWithValue("@ScheduledPaymentAmount", DBNull.Value);

            if (_unpaidPastDuePrincipalAndInterest != 0)
                cm.Parameters.AddWithValue("@UnpaidPastDuePrincipalAndInterest", _unpaidPastDuePrincipalAndInterest);
            else
                cm.Parameters.AddWithValue("@UnpaidPastDuePrincipalAndInterest", DBNull.Value);

            if (_unpaidLateFees != 0)
                cm.Parameters.AddWithValue("@UnpaidLateFees", _unpaidLateFees);
            else
                cm.Parameters.AddWithValue("@UnpaidLateFees", DBNull.Value);

            if (_unpaidNSFFees != 0)
                cm.Parameters.AddWithValue("@UnpaidNSFFees", _unpaidNSFFees);
            else
                cm.Parameters.AddWithValue("@UnpaidNSFFees", DBNull.Value);

            if (_unpaidOtherFees != 0)
                cm.Parameters.AddWithValue("@UnpaidOtherFees", _unpaidOtherFees);
            else
                cm.Parameters.AddWithValue("@UnpaidOtherFees", DBNull.Value);

            if (_totalDue != 0)
                cm.Parameters.AddWithValue("@TotalDue", _totalDue);
            else
                cm.Parameters.AddWithValue("@TotalDue", DBNull.Value);

            if (_loanSpecificWording.Length > 0)
                cm.Parameters.AddWithValue("@LoanSpecificWording", _loanSpecificWording);
            else
                cm.Parameters.AddWithValue("@LoanSpecificWording", DBNull.Value);

            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);

            if (_customerAddressLine1.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddressLine1", _customerAddressLine1);
            else
                cm.Parameters.AddWithValue("@CustomerAddressLine1", DBNull.Value);

            if (_customerAddressLine2.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddressLine2", _customerAddressLine2);
            else
                cm.Parameters.AddWithValue("@CustomerAddressLine2", DBNull.Value);

            if (_customerCity.Length > 0)
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            else
                cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);

            if (_customerState.Length > 0)
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            else
                cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);

            if (_customerZip.Length > 0)
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            else
                cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);

            if (_customerContact.Length > 0)
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            else
                cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);

            if (_customWordingArea1.Length > 0)
                cm.Parameters.AddWithValue("@CustomWordingArea1", _customWordingArea1);
            else
                cm.Parameters.AddWithValue("@CustomWordingArea1", DBNull.Value);

            if (_customWordingArea2.Length > 0)
                cm.Parameters.AddWithValue("@CustomWordingArea2", _customWordingArea2);
            else
                cm.Parameters.AddWithValue("@CustomWordingArea2", DBNull.Value);

            if (_pastDuePrincipal != 0.0M)
                cm.Parameters.AddWithValue("@PastDuePrincipal", _pastDuePrincipal);
            else
                cm.Parameters.AddWithValue("@PastDuePrincipal", DBNull.Value);

            if (_accruedInterest != 0.0M)
                cm.Parameters.AddWithValue("@AccruedInterest", _accruedInterest);
            else
                cm.Parameters.AddWithValue("@AccruedInterest", DBNull.Value);

            if (_TotalPrincipalAndInterestDue != 0.0M)
                cm.Parameters.AddWithValue("@TotalPrincipalAndInterestDue", _TotalPrincipalAndInterestDue);
            else
                cm.Parameters.AddWithValue("@TotalPrincipalAndInterestDue", DBNull.Value);

            if (_OrigAmortPrincipalBalance != 0.0M)
                cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", _OrigAmortPrincipalBalance);
            else
                cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", DBNull.Value);

            if (_CurrentPrincipalAndInterestDue != 0.0M)
                cm.Parameters.AddWithValue("@CurrentPrincipalAndInterestDue", _CurrentPrincipalAndInterestDue);
            else
                cm.Parameters.AddWithValue("@CurrentPrincipalAndInterestDue", DBNull.Value);

            if (_AccruedInterestNextDueDate != 0.0M)
                cm.Parameters.AddWithValue("@AccruedInterestNextDueDate", _AccruedInterestNextDueDate);
            else
                cm.Parameters.AddWithValue("@AccruedInterestNextDueDate", DBNull.Value);

            // OutstandingPrincipalBalance is sent only on insert. AddUpdateParameters has no
            // parameter for it.
            if(_outstandingPrincipalBalance != 0.0M)
                cm.Parameters.AddWithValue("@OutstandingPrincipalBalance", _outstandingPrincipalBalance);
            else
                cm.Parameters.AddWithValue("@OutstandingPrincipalBalance", DBNull.Value);

            // The initial value is irrelevant once the direction is Output. The stored procedure's
            // assignment is what ExecuteInsert reads back.
            cm.Parameters.AddWithValue("@NewStatementID", _statementID);
            cm.Parameters["@NewStatementID"].Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="NoteStatement"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        /// <param name="parent">The parent NoteStatements.</param>
        internal void Update(SqlConnection cn, NoteStatements parent)
        {
            // A clean statement with clean lines does nothing. Otherwise the statement row is
            // written only when its own fields changed.
            if (!IsDirty)
            {
                return;
            }
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                // MarkOld clears the statement's own dirty flag before the lines are saved. Lines
                // that changed are saved even when the row itself was not.
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, NoteStatements parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;

                cm.CommandText = "UpdateNoteStatement";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, NoteStatements parent)
        {
            // StatementID selects the row to update. The other parameters use the same
            // empty-to-NULL and zero-to-NULL mapping as AddInsertParameters.
            cm.Parameters.AddWithValue("@StatementID", _statementID);
            cm.Parameters.AddWithValue("@StatementDate", _statementDate.DBValue);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@LoanID", _loanID);
            cm.Parameters.AddWithValue("@LoanNumber", _loanNumber);
            cm.Parameters.AddWithValue("@PaymentNumber", _paymentNumber);

            if (_mailPaymentAddress.Length > 0)
                cm.Parameters.AddWithValue("@MailPaymentAddress", _mailPaymentAddress);
            else
                cm.Parameters.AddWithValue("@MailPaymentAddress", DBNull.Value);

            if (_scheduledPaymentAmount != 0)
                cm.Parameters.AddWithValue("@ScheduledPaymentAmount", _scheduledPaymentAmount);
            else
                cm.Parameters.AddWithValue("@ScheduledPaymentAmount", DBNull.Value);

            if (_unpaidPastDuePrincipalAndInterest != 0)
                cm.Parameters.AddWithValue("@UnpaidPastDuePrincipalAndInterest", _unpaidPastDuePrincipalAndInterest);
            else
                cm.Parameters.AddWithValue("@UnpaidPastDuePrincipalAndInterest", DBNull.Value);

            if (_unpaidLateFees != 0)
                cm.Parameters.AddWithValue("@UnpaidLateFees", _unpaidLateFees);
            else
                cm.Parameters.AddWithValue("@UnpaidLateFees", DBNull.Value);

            if (_unpaidNSFFees != 0)
                cm.Parameters.AddWithValue("@UnpaidNSFFees", _unpaidNSFFees);
            else
                cm.Parameters.AddWithValue("@UnpaidNSFFees", DBNull.Value);

            if (_unpaidOtherFees != 0)
                cm.Parameters.AddWithValue("@UnpaidOtherFees", _unpaidOtherFees);
            else
                cm.Parameters.AddWithValue("@UnpaidOtherFees", DBNull.Value);

            if (_totalDue != 0)
                cm.Parameters.AddWithValue("@TotalDue", _totalDue);
            else
                cm.Parameters.AddWithValue("@TotalDue", DBNull.Value);

            if (_loanSpecificWording.Length > 0)
                cm.Parameters.AddWithValue("@LoanSpecificWording", _loanSpecificWording);
            else
                cm.Parameters.AddWithValue("@LoanSpecificWording", DBNull.Value);

            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);

            if (_customerAddressLine1.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddressLine1", _customerAddressLine1);
            else
                cm.Parameters.AddWithValue("@CustomerAddressLine1", DBNull.Value);

            if (_customerAddressLine2.Length > 0)
                cm.Parameters.AddWithValue("@CustomerAddressLine2", _customerAddressLine2);
            else
                cm.Parameters.AddWithValue("@CustomerAddressLine2", DBNull.Value);

            if (_customerCity.Length > 0)
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            else
                cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);

            if (_customerState.Length > 0)
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            else
                cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);

            if (_customerZip.Length > 0)
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            else
                cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);

            if (_customerContact.Length > 0)
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            else
                cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);

            if (_customWordingArea1.Length > 0)
                cm.Parameters.AddWithValue("@CustomWordingArea1", _customWordingArea1);
            else
                cm.Parameters.AddWithValue("@CustomWordingArea1", DBNull.Value);

            if (_customWordingArea2.Length > 0)
                cm.Parameters.AddWithValue("@CustomWordingArea2", _customWordingArea2);
            else
                cm.Parameters.AddWithValue("@CustomWordingArea2", DBNull.Value);

            if (_pastDuePrincipal != 0.0M)
                cm.Parameters.AddWithValue("@PastDuePrincipal", _pastDuePrincipal);
            else
                cm.Parameters.AddWithValue("@PastDuePrincipal", DBNull.Value);

            if (_accruedInterest != 0.0M)
                cm.Parameters.AddWithValue("@AccruedInterest", _accruedInterest);
            else
                cm.Parameters.AddWithValue("@AccruedInterest", DBNull.Value);

            if (_TotalPrincipalAndInterestDue != 0.0M)
                cm.Parameters.AddWithValue("@TotalPrincipalAndInterestDue", _TotalPrincipalAndInterestDue);
            else
                cm.Parameters.AddWithValue("@TotalPrincipalAndInterestDue", DBNull.Value);

            if (_OrigAmortPrincipalBalance != 0.0M)
                cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", _OrigAmortPrincipalBalance);
            else
                cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", DBNull.Value);


            if (_CurrentPrincipalAndInterestDue != 0.0M)
                cm.Parameters.AddWithValue("@CurrentPrincipalAndInterestDue", _CurrentPrincipalAndInterestDue);
            else
                cm.Parameters.AddWithValue("@CurrentPrincipalAndInterestDue", DBNull.Value);

            if (_AccruedInterestNextDueDate != 0.0M)
                cm.Parameters.AddWithValue("@AccruedInterestNextDueDate", _AccruedInterestNextDueDate);
            else
                cm.Parameters.AddWithValue("@AccruedInterestNextDueDate", DBNull.Value);

        }
        /// <summary>
        /// Updates in the database the statement lines of the <see cref="NoteStatement"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        private void UpdateChildren(SqlConnection cn)
        {
            // The line collection receives the shared connection and this statement as its parent,
            // so line saves join the same connection and any ambient TransactionScope.
            _noteStatementLines.Update(cn, this);
        }

        /// <summary>
        /// Self deletes the <see cref="NoteStatement"/> object from database.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Nothing is deleted unless the object is dirty. A new object is also skipped, because
            // it has no row to remove.
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (this.IsNew)
                return;

            ExecuteDelete(cn, new Criteria(_statementID));
            // After the row is deleted, the object is marked new again, so a later save would
            // insert it instead of updating a row that no longer exists.
            MarkNew();
        }

        #endregion // Data Access
    }
}
