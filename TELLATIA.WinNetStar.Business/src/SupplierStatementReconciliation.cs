/*
 * Holds one supplier statement reconciliation record and its list of detail lines. It tracks edits
 * and validation for the record's fields, and saves itself and its details inside a SQL
 * transaction that the caller supplies. Internal factories build it either blank or from a
 * SafeDataReader row, and can read detail rows from the reader's next result set. The owner calls
 * Insert, Update or DeleteSelf with an open transaction; each runs one stored procedure for the
 * root, and the details list then saves its own rows. A row-version stamp read at fetch is sent
 * back on update and replaced after every insert or update.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region SupplierStatementReconciliation

    /// <summary>
    /// SupplierStatementReconciliation (dynamic root).<br/>
    /// This is a generated <see cref="SupplierStatementReconciliation"/> business object.
    /// </summary>
    [Serializable]
    public class SupplierStatementReconciliation : Csla.BusinessBase<SupplierStatementReconciliation>
    {
		#region State Fields

        [NotUndoable]
        private byte[] _checkStamp = new byte[8];
		private int _id;
		private int _documentID;
		private int _supplierID;
		private int _paymentAccountID;
		/// <summary>
		/// Defaults to today, so PaymentDateRule compares a new object's payment date against today
		/// until a statement end date is set.
		/// </summary>
		private SmartDate _statementEndDate = new SmartDate(DateTime.Today);
		/// <summary>
		/// Constructed with emptyIsMin false, so an empty finished date reads as DateTime.MaxValue
		/// through FinishedDate.
		/// </summary>
		private SmartDate _finishedDate = new SmartDate(false);
		private decimal _statementBalance = 0;
		/// <summary>
		/// These two fields are what the insert and update procedures receive; the SelectedAmount
		/// and SelectedAmountPaid getters do not read them.
		/// </summary>
		private decimal _selectedAmount = 0;
		private decimal _selectedAmountPaid = 0;
		private SmartDate _paymentDate = new SmartDate(DateTime.Today);
		private string _paymentType = "System Check";
		private string _memo = string.Empty;
        private int _paymentID;
        /// <summary>
        /// Captured from the current user when the object is constructed, then overwritten by
        /// FetchObject for loaded records.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// These three values come only from optional reader columns; their setters raise no change
        /// notification and they are not written back to the database.
        /// </summary>
        private string _supplierName = string.Empty;
        private string _paymentReference = string.Empty;
        private decimal _paymentAmount = 0;

		/// <summary>
		/// Starts as an empty child list for new objects; FetchChildren replaces it with the rows
		/// of the reader's next result set.
		/// </summary>
		private SupplierStatementReconciliationDetails _details = SupplierStatementReconciliationDetails.NewSupplierStatementReconciliationDetails();

		#endregion

		#region Properties

        public string SupplierName
        {
            get { return _supplierName; }
            set { _supplierName = value; }
        }

        public string PaymentReference
        {
            get { return _paymentReference; }
            set { _paymentReference = value; }
        }

        public decimal PaymentAmount
        {
            get { return _paymentAmount; }
            set { _paymentAmount = value; }
        }

        /// <summary>
        /// Builds one text block of the root's broken-rule descriptions followed by each detail's,
        /// one per line; returns an empty string when nothing is broken.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder outputBrokenRules = new StringBuilder();
                #region Validation Rules
                foreach (BrokenRule brokenRule in this.BrokenRulesCollection)
                {
                    outputBrokenRules.Append(brokenRule.Description);
                    outputBrokenRules.Append(Environment.NewLine);
                }

                foreach (SupplierStatementReconciliationDetail detail in this.Details)
                {
                    foreach (BrokenRule brokenRule in detail.BrokenRulesCollection)
                    {
                        outputBrokenRules.Append(brokenRule.Description);
                        outputBrokenRules.Append(Environment.NewLine);
                    }
                }
                #endregion

                return outputBrokenRules.ToString();
            }
        }

		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get { return _id; }
		}
        public int SupplierID
        {
            get { return _supplierID; }
            set
            {
                if (!_supplierID.Equals(value))
                {
                    _supplierID = value;
                    PropertyHasChanged("SupplierID");
                }
            }
        }
        public int DocumentID
        {
            get { return _documentID; }
            set
            {
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }
        public int PaymentAccountID
        {
            get { return _paymentAccountID; }
            set
            {
                if (!_paymentAccountID.Equals(value))
                {
                    _paymentAccountID = value;
                    PropertyHasChanged("PaymentAccountID");
                }
            }
        }
		public DateTime StatementEndDate
		{
            get { return _statementEndDate.Date; }
		}
		public string StatementEndDateString
		{
			get { return _statementEndDate.Text; }
			set
			{
				if (value == null)
					value = String.Empty;
				// Changing the value marks the object dirty and re-runs this property's rules
				// through PropertyHasChanged.
				if (!_statementEndDate.Equals(value))
				{
					_statementEndDate.Text = value;
					PropertyHasChanged("StatementEndDateString");
					// PaymentDateRule depends on the statement end date, so it is re-run here;
					// without this, moving the end date from the 10th to the 1st would leave a
					// payment dated the 5th still reported as broken.
					ValidationRules.CheckRules("PaymentDateString");
				}
			}
		}
		public DateTime FinishedDate
		{
			get { return _finishedDate.Date; }
		}
		public string FinishedDateString
		{
			get { return _finishedDate.Text; }
			set
			{
				if (value == null)
					value = String.Empty;
				if (!_finishedDate.Equals(value))
				{
					_finishedDate.Text = value;
					PropertyHasChanged("FinishedDateString");
				}
			}
		}
        public decimal StatementBalance
        {
            get { return _statementBalance; }
            set
            {
                if (!_statementBalance.Equals(value))
                {
                    _statementBalance = value;
                    PropertyHasChanged("StatementBalance");
                }
            }
        }
        /// <summary>
        /// The getter sums IROpenAmount over selected details only; for example, open amounts 100
        /// (selected), 40 (not selected) and 25 (selected) give 125. The setter stores the separate
        /// value that gets saved.
        /// </summary>
        public decimal SelectedAmount
        {
            get
            {
                decimal amt = 0;

                foreach (SupplierStatementReconciliationDetail detail in _details)
                {
                    if (detail.IsSelected)
                        amt = amt + detail.IROpenAmount;
                }

                return amt;
            }
            set
            {
                if (!_selectedAmount.Equals(value))
                {
                    _selectedAmount = value;
                    PropertyHasChanged("SelectedAmount");
                }
            }
        }
        /// <summary>
        /// Same pattern as SelectedAmount, but it sums AmountPaid of the selected details;
        /// unselected lines contribute nothing, and an empty list gives 0.
        /// </summary>
        public decimal SelectedAmountPaid
        {
            get
            {
                decimal amt = 0;

                foreach (SupplierStatementReconciliationDetail detail in _details)
                {
                    if (detail.IsSelected)
                        amt = amt + detail.AmountPaid;
                }

                return amt;
            }
            set
            {
                if (!_selectedAmountPaid.Equals(value))
                {
                    _selectedAmountPaid = value;
                    PropertyHasChanged("SelectedAmountPaid");
                }
            }
        }
        /// <summary>
        /// Uses the computed SelectedAmount; with a balance of 500 and a selected total of 125 this
        /// gives 375, and it goes negative when the selection exceeds the balance.
        /// </summary>
        public decimal Difference
        {
            get { return StatementBalance - SelectedAmount; }
        }
        public DateTime PaymentDate
        {
            get { return _paymentDate.Date; }
        }
        /// <summary>
        /// PropertyHasChanged re-runs the rules attached to this property, which includes
        /// PaymentDateRule.
        /// </summary>
        public string PaymentDateString
        {
            get { return _paymentDate.Text; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_paymentDate.Equals(value))
                {
                    _paymentDate.Text = value;
                    PropertyHasChanged("PaymentDateString");
                }
            }
        }
        /// <summary>
        /// Null becomes an empty string, which AddInsertParameters and AddUpdateParameters send as
        /// a database null; a length limit of 50 is enforced by AddCommonRules.
        /// </summary>
        public string PaymentType
        {
            get { return _paymentType; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_paymentType.Equals(value))
                {
                    _paymentType = value;
                    PropertyHasChanged("PaymentType");
                }
            }
        }

        public string Memo
        {
            get { return _memo; }
            set
            {
                if (value == null)
                    value = String.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }
        public int PaymentID
        {
            get { return _paymentID; }
            set
            {
                if (!_paymentID.Equals(value))
                {
                    _paymentID = value;
                    PropertyHasChanged("PaymentID");
                }
            }
        }
		/// <summary>
		/// Null becomes an empty string, which breaks the StringRequired rule added in
		/// AddCommonRules.
		/// </summary>
		public string LastModifiedBy
		{
			get { return _lastModifiedBy; }
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}
		public DateTime LastModifiedDate
		{
			get { return _lastModifiedDate.Date; }
		}
		public string LastModifiedDateString
		{
			get { return _lastModifiedDate.Text; }
			set
			{
				if (value == null)
					value = String.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		/// <summary>
		/// Returns the live list, so selecting or removing lines immediately changes
		/// SelectedAmount, SelectedAmountPaid, Difference, IsDirty and IsValid.
		/// </summary>
		public SupplierStatementReconciliationDetails Details
		{
			get { return _details; }
		}

		/// <summary>
		/// The object counts as valid only when both its own rules and every detail pass.
		/// </summary>
		public override bool IsValid
		{
			get { return base.IsValid && _details.IsValid; }
		}

		/// <summary>
		/// Counting the details here lets Insert and Update proceed when only detail lines changed;
		/// Update checks base.IsDirty separately to decide whether the root's own procedure must
		/// run.
		/// </summary>
		public override bool IsDirty
		{
			get { return base.IsDirty || _details.IsDirty; }
		}

			#endregion

		#region Csla required members

		protected override object GetIdValue()
		{
			return _id;
		}

		#endregion

		#region Validation Rules

		private void AddCustomRules()
        {
            // Attaches the rule to PaymentDateString, so it runs when that property changes and,
            // through StatementEndDateString's setter, when the end date changes.
            ValidationRules.AddRule<SupplierStatementReconciliation>(PaymentDateRule, "PaymentDateString");
        }

        /// <summary>
        /// Fails only when the payment date is strictly earlier than the statement end date; with
        /// an end date of the 31st, a payment on the 30th fails and one on the 31st passes.
        /// </summary>
        private static bool PaymentDateRule<T>(T target,
           RuleArgs e) where T : SupplierStatementReconciliation
        {
            if (target.PaymentDate < target.StatementEndDate)
            {
                e.Description = "Payment Date must be greater than or equal to Statement Date.";
                return false;
            }
            else
            {
                return true;
            }
        }

        private void AddCommonRules()
        {
            // Only these fields carry required or length rules; amounts and IDs are not validated
            // on the root.
            ValidationRules.AddRule(CommonRules.StringRequired, "StatementEndDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentType", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// CSLA calls this to register the rules; common rules go in before the custom date rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
		}

		#endregion

		#region CSLA Constructors

        /// <summary>
        /// Running all rules right away means a new object reports its broken rules before any
        /// field is edited; MarkAsChild means it is saved through its owner's transaction, not by
        /// its own Save.
        /// </summary>
        private SupplierStatementReconciliation()
        {
            // Prevent direct creation

            // force the object into an invalid state
            ValidationRules.CheckRules();

            // show the framework that this is a child object
            MarkAsChild();
        }

        /// <summary>
        /// Builds an object from the reader's current row without reading any detail rows.
        /// </summary>
        private SupplierStatementReconciliation(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr, false);
        }

        /// <summary>
        /// When withChildren is true, the reader must still have a following result set holding the
        /// detail rows.
        /// </summary>
        private SupplierStatementReconciliation(SafeDataReader dr, bool withChildren)
        {
            MarkAsChild();
            Fetch(dr, withChildren);
        }

		#endregion

		#region Factory Methods

        internal static SupplierStatementReconciliation NewSupplierStatementReconciliation()
        {
            return new SupplierStatementReconciliation();
        }

        internal static SupplierStatementReconciliation GetSupplierStatementReconciliation(SafeDataReader dr)
        {
            return new SupplierStatementReconciliation(dr);
        }

        internal static SupplierStatementReconciliation GetSupplierStatementReconciliation(SafeDataReader dr, bool withChildren)
        {
            return new SupplierStatementReconciliation(dr, withChildren);
        }

        /// <summary>
        /// Linear scan that returns the first detail whose TransactionDetailID matches, or null
        /// when none does.
        /// </summary>
        public SupplierStatementReconciliationDetail GetDetailByTransID(int transID)
        {
            foreach (SupplierStatementReconciliationDetail detail in _details)
            {
                if (detail.TransactionDetailID == transID)
                    return detail;
            }

            return null;
        }

        /// <summary>
        /// Removes items from the last index down so that each removal leaves the remaining indexes
        /// valid; removed items pass through the list's removal handling, which in CSLA puts them
        /// in DeletedList for the next save.
        /// </summary>
        public void ResetDetails()
        {
            for (int i = _details.Count - 1; i >= 0; i--)
            {
                _details.RemoveAt(i);
            }
        }

		#endregion

        #region Child Data Access

        /// <summary>
        /// Appends one detail built from the reader's current row; the caller positions the reader,
        /// and this method does not advance it.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            _details.Add(SupplierStatementReconciliationDetail.GetSupplierStatementReconciliationDetail(dr));
        }

        #endregion

		#region Data Access

        /// <summary>
        /// MarkOld runs before the rule check so the loaded object is treated as existing and
        /// clean; children are read last because they sit in the reader's next result set.
        /// </summary>
        private void Fetch(SafeDataReader dr, bool withChildren)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();

            if (withChildren)
            {
                FetchChildren(dr);
            }
        }

        /// <summary>
        /// Column names here must match what the fetch query returns; the required columns throw if
        /// absent, while the last three are optional.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _documentID = dr.GetInt32("DocumentID");
            _supplierID = dr.GetInt32("SupplierID");
            _paymentAccountID = dr.GetInt32("PaymentAccountID");
            _statementEndDate = dr.GetSmartDate("StatementEndDate", _statementEndDate.EmptyIsMin);
            _finishedDate = dr.GetSmartDate("FinishedDate", _finishedDate.EmptyIsMin);
            _statementBalance = dr.GetDecimal("StatementBalance");
            _selectedAmount = dr.GetDecimal("SelectedAmount");
            _selectedAmountPaid = dr.GetDecimal("SelectedAmountPaid");
            _paymentDate = dr.GetSmartDate("PaymentDate", _paymentDate.EmptyIsMin);
            _paymentType = dr.GetString("PaymentType");
            _memo = dr.GetString("Memo");
            _paymentID = dr.GetInt32("PaymentID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Kept as raw bytes so it can be passed back unchanged as a Timestamp parameter on
            // update.
            _checkStamp = (byte[])dr["CheckStamp"];

            // Each optional column is read in its own empty catch, so a result set without it
            // leaves the default empty string or 0 in place.
            try
            {
                _supplierName = dr.GetString("Organization_Name");
            }
            catch
            { }

            try
            {
                _paymentReference = dr.GetString("PaymentReference");
            }
            catch
            { }

            try
            {
                _paymentAmount = dr.GetDecimal("PaymentAmount");
            }
            catch
            { }

        }

        /// <summary>
        /// NextResult moves past the root's row set; the new list then reads every remaining row of
        /// the detail result set.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
            // Move to next recordset for child data
            dr.NextResult();
            _details = SupplierStatementReconciliationDetails.GetSupplierStatementReconciliationDetails(dr);
        }

        /// <summary>
        /// Does nothing when neither the root nor any detail changed; the root is inserted and
        /// marked old first, so _id already holds the new key when UpdateChildren passes this
        /// object to the details.
        /// </summary>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the command wait without limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSupplierStatementReconciliation";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The output values are only available after ExecuteNonQuery; they become the
                // object's key and its stamp for the next update.
                _id = (int)cm.Parameters["@NewID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@SupplierID", _supplierID);
            cm.Parameters.AddWithValue("@PaymentAccountID", _paymentAccountID);
            cm.Parameters.AddWithValue("@StatementEndDate", _statementEndDate.DBValue);
            cm.Parameters.AddWithValue("@FinishedDate", _finishedDate.DBValue);
            cm.Parameters.AddWithValue("@StatementBalance", _statementBalance);
            cm.Parameters.AddWithValue("@SelectedAmount", _selectedAmount);
            cm.Parameters.AddWithValue("@SelectedAmountPaid", _selectedAmountPaid);
            cm.Parameters.AddWithValue("@PaymentDate", _paymentDate.DBValue);
            // An empty payment type is stored as a database null rather than an empty string.
            if (_paymentType.Length > 0)
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            else
                cm.Parameters.AddWithValue("@PaymentType", System.DBNull.Value);
            cm.Parameters.AddWithValue("Memo", _memo);
            cm.Parameters.AddWithValue("PaymentID", _paymentID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Once past the dirty check, the root's procedure runs only when its own fields changed,
        /// and the details are saved in either case.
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

        /// <summary>
        /// Only the stamp is read back, since the key does not change on update.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSupplierStatementReconciliation";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@SupplierID", _supplierID);
            cm.Parameters.AddWithValue("@PaymentAccountID", _paymentAccountID);
            cm.Parameters.AddWithValue("@StatementEndDate", _statementEndDate.DBValue);
            cm.Parameters.AddWithValue("@FinishedDate", _finishedDate.DBValue);
            cm.Parameters.AddWithValue("@StatementBalance", _statementBalance);
            cm.Parameters.AddWithValue("@SelectedAmount", _selectedAmount);
            cm.Parameters.AddWithValue("@SelectedAmountPaid", _selectedAmountPaid);
            cm.Parameters.AddWithValue("@PaymentDate", _paymentDate.DBValue);
            if (_paymentType.Length > 0)
                cm.Parameters.AddWithValue("@PaymentType", _paymentType);
            else
                cm.Parameters.AddWithValue("@PaymentType", System.DBNull.Value);
            cm.Parameters.AddWithValue("Memo", _memo);
            cm.Parameters.AddWithValue("PaymentID", _paymentID);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Passes this object so that each detail can be saved against its reconciliation.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            _details.Update(tr, this);
        }

        /// <summary>
        /// Nothing is deleted for an object that is not dirty or was never saved; after deleting,
        /// MarkNew means a later save would insert it again rather than update.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
                return;

            if (base.IsNew)
                return;

            ExecuteDelete(tr);
            MarkNew();
        }

        /// <summary>
        /// Deletes by _id only; detail rows are not touched by this method.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSupplierStatementReconciliation";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }

    #endregion

}
