/*
 * Maps one loan transaction row to an editable CSLA child object that its parent LoanTransactions
 * collection loads and saves over a connection the parent supplies. Reads go through
 * GetLoanTransaction, which fills the fields from a SafeDataReader and marks the object old.
 * Writes go through Insert, Update and DeleteSelf, each calling one stored procedure. Every
 * property setter raises PropertyHasChanged only when the value really changes, which feeds CSLA's
 * dirty tracking and the max-length rules registered in AddBusinessRules. When saving, zero
 * numbers and empty strings are sent as database NULL rather than as their literal values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class LoanTransaction : BusinessBase<LoanTransaction>
	{
		private int _id;
		/// <summary>
		/// Marks Id as the primary key and as database-generated for data-binding designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get { return _id;}
		}
		private int _loanID;
		public int LoanID
		{
			get { return _loanID;}
			set
			{
				// Comparing before assigning keeps the object clean when the same value is set
				// again, so a rebind with unchanged data does not trigger a save.
				if (!_loanID.Equals(value))
				{
					_loanID = value;
					// PropertyHasChanged marks the object dirty, rechecks this property's
					// validation rules and raises PropertyChanged for bound controls.
					PropertyHasChanged("LoanID");
				}
			}
		}
		private string _location = string.Empty;
		public string Location
		{
			get { return _location;}
			set
			{
				// Null is turned into an empty string so the field is never null; the Equals call
				// below and the Length checks in the parameter methods rely on this.
				if (value == null)
					value = string.Empty;
				if (!_location.Equals(value))
				{
					_location = value;
					PropertyHasChanged("Location");
				}
			}
		}
		private string _documentType = string.Empty;
		public string DocumentType
		{
			get { return _documentType;}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_documentType.Equals(value))
				{
					_documentType = value;
					PropertyHasChanged("DocumentType");
				}
			}
		}
		private int _documentID;
		public int DocumentID
		{
			get { return _documentID;}
			set
			{
				if (!_documentID.Equals(value))
				{
					_documentID = value;
					PropertyHasChanged("DocumentID");
				}
			}
		}
		private int _documentReferenceID;
		public int DocumentReferenceID
		{
			get { return _documentReferenceID;}
			set
			{
				if (!_documentReferenceID.Equals(value))
				{
					_documentReferenceID = value;
					PropertyHasChanged("DocumentReferenceID");
				}
			}
		}
		/// <summary>
		/// SmartDate built with emptyIsMin false, so an empty date stands for the largest DateTime
		/// rather than the smallest; FetchObject reuses the same setting when reading from the
		/// database.
		/// </summary>
		private SmartDate _postedDate = new SmartDate(false);
		/// <summary>
		/// Read-only view of the underlying date; callers change the date by setting
		/// PostedDateString.
		/// </summary>
		public System.DateTime PostedDate
		{
			get { return _postedDate.Date; }
		}
		/// <summary>
		/// Text form of the posted date; an empty string gives an empty SmartDate, which DBValue
		/// later sends as NULL.
		/// </summary>
		public string PostedDateString
		{
			get { return _postedDate.Text;}
			set
			{
				// Null text is treated like an empty string, i.e. an empty date.
				if (value == null)
					value = string.Empty;
				if (!_postedDate.Equals(value))
				{
					// Setting Text makes SmartDate parse the string, so text that SmartDate cannot
					// parse raises an exception here and the field stays unchanged.
					_postedDate.Text = value;
					PropertyHasChanged("PostedDateString");
				}
			}
		}
		private string _headerMemo = string.Empty;
		public string HeaderMemo
		{
			get { return _headerMemo;}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_headerMemo.Equals(value))
				{
					_headerMemo = value;
					PropertyHasChanged("HeaderMemo");
				}
			}
		}
		private string _detailMemo = string.Empty;
		public string DetailMemo
		{
			get { return _detailMemo;}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_detailMemo.Equals(value))
				{
					_detailMemo = value;
					PropertyHasChanged("DetailMemo");
				}
			}
		}
		private int _paymentNumber;
		public int PaymentNumber
		{
			get { return _paymentNumber;}
			set
			{
				if (!_paymentNumber.Equals(value))
				{
					_paymentNumber = value;
					PropertyHasChanged("PaymentNumber");
				}
			}
		}
		private int _paymentID;
		public int PaymentID
		{
			get { return _paymentID;}
			set
			{
				if (!_paymentID.Equals(value))
				{
					_paymentID = value;
					PropertyHasChanged("PaymentID");
				}
			}
		}
		private decimal _principalBalanceBefore;
		public decimal PrincipalBalanceBefore
		{
			get { return _principalBalanceBefore;}
			set
			{
				if (!_principalBalanceBefore.Equals(value))
				{
					_principalBalanceBefore = value;
					PropertyHasChanged("PrincipalBalanceBefore");
				}
			}
		}
		private decimal _paymentAmount;
		public decimal PaymentAmount
		{
			get { return _paymentAmount;}
			set
			{
				if (!_paymentAmount.Equals(value))
				{
					_paymentAmount = value;
					PropertyHasChanged("PaymentAmount");
				}
			}
		}
		private decimal _principalApplied;
		public decimal PrincipalApplied
		{
			get { return _principalApplied;}
			set
			{
				if (!_principalApplied.Equals(value))
				{
					_principalApplied = value;
					PropertyHasChanged("PrincipalApplied");
				}
			}
		}
		private decimal _interestApplied;
		public decimal InterestApplied
		{
			get { return _interestApplied;}
			set
			{
				if (!_interestApplied.Equals(value))
				{
					_interestApplied = value;
					PropertyHasChanged("InterestApplied");
				}
			}
		}
		private decimal _lateFeeApplied;
		public decimal LateFeeApplied
		{
			get { return _lateFeeApplied;}
			set
			{
				if (!_lateFeeApplied.Equals(value))
				{
					_lateFeeApplied = value;
					PropertyHasChanged("LateFeeApplied");
				}
			}
		}
		private decimal _nSFFeeApplied;
		public decimal NSFFeeApplied
		{
			get { return _nSFFeeApplied;}
			set
			{
				if (!_nSFFeeApplied.Equals(value))
				{
					_nSFFeeApplied = value;
					PropertyHasChanged("NSFFeeApplied");
				}
			}
		}
		private decimal _otherApplied;
		public decimal OtherApplied
		{
			get { return _otherApplied;}
			set
			{
				if (!_otherApplied.Equals(value))
				{
					_otherApplied = value;
					PropertyHasChanged("OtherApplied");
				}
			}
		}
		private decimal _principalBalanceAfter;
		public decimal PrincipalBalanceAfter
		{
			get { return _principalBalanceAfter;}
			set
			{
				if (!_principalBalanceAfter.Equals(value))
				{
					_principalBalanceAfter = value;
					PropertyHasChanged("PrincipalBalanceAfter");
				}
			}
		}
		private int _numberOfDays;
		public int NumberOfDays
		{
			get { return _numberOfDays;}
			set
			{
				if (!_numberOfDays.Equals(value))
				{
					_numberOfDays = value;
					PropertyHasChanged("NumberOfDays");
				}
			}
		}
		private decimal _calculatedInterest;
		public decimal CalculatedInterest
		{
			get { return _calculatedInterest;}
			set
			{
				if (!_calculatedInterest.Equals(value))
				{
					_calculatedInterest = value;
					PropertyHasChanged("CalculatedInterest");
				}
			}
		}
		private decimal _accumulatedCalculatedInterest;
		public decimal AccumulatedCalculatedInterest
		{
			get { return _accumulatedCalculatedInterest;}
			set
			{
				if (!_accumulatedCalculatedInterest.Equals(value))
				{
					_accumulatedCalculatedInterest = value;
					PropertyHasChanged("AccumulatedCalculatedInterest");
				}
			}
		}
		private decimal _accumulatedInterestApplied;
		public decimal AccumulatedInterestApplied
		{
			get { return _accumulatedInterestApplied;}
			set
			{
				if (!_accumulatedInterestApplied.Equals(value))
				{
					_accumulatedInterestApplied = value;
					PropertyHasChanged("AccumulatedInterestApplied");
				}
			}
		}
		private decimal _accruedInterest;
		public decimal AccruedInterest
		{
			get { return _accruedInterest;}
			set
			{
				if (!_accruedInterest.Equals(value))
				{
					_accruedInterest = value;
					PropertyHasChanged("AccruedInterest");
				}
			}
		}
		private decimal _origAmortPrincipalBalance;
		public decimal OrigAmortPrincipalBalance
		{
			get { return _origAmortPrincipalBalance;}
			set
			{
				if (!_origAmortPrincipalBalance.Equals(value))
				{
					_origAmortPrincipalBalance = value;
					PropertyHasChanged("OrigAmortPrincipalBalance");
				}
			}
		}
		private decimal _pastDuePrincipal;
		public decimal PastDuePrincipal
		{
			get { return _pastDuePrincipal;}
			set
			{
				if (!_pastDuePrincipal.Equals(value))
				{
					_pastDuePrincipal = value;
					PropertyHasChanged("PastDuePrincipal");
				}
			}
		}
		/// <summary>
		/// CSLA uses this value to identify the object, for example in Equals and GetHashCode; it
		/// is 0 for every object that has not been inserted yet.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}
		
		/// <summary>
		/// Hook for rules beyond the length checks; AddBusinessRules calls it after the common
		/// rules.
		/// </summary>
		private void AddCustomRules()
		{
		}
		/// <summary>
		/// Length limits for the four string properties. Example: a 51-character Location breaks
		/// its rule, IsValid becomes false, and the parent should not save it until it is
		/// shortened.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Location", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentType", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("HeaderMemo", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DetailMemo", 255));
		}
		/// <summary>
		/// CSLA calls this once per type to register rules; common rules go first, then custom
		/// rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}	
	
		/// <summary>
		/// Internal so that only code in this assembly, such as the parent collection, can create a
		/// new child.
		/// </summary>
		internal static LoanTransaction NewLoanTransaction()
		{
			return new LoanTransaction();
		}
	
		/// <summary>
		/// Builds a child from the current row of a reader that the caller has already positioned
		/// with Read.
		/// </summary>
		internal static LoanTransaction GetLoanTransaction(SafeDataReader dr)
		{
			return new LoanTransaction(dr);
		}
	
		/// <summary>
		/// Checking rules at construction fills the broken-rules list at once; with all strings
		/// starting empty and under their limits, a new object starts valid.
		/// </summary>
		private LoanTransaction() 
		{ 
			ValidationRules.CheckRules();
			// MarkAsChild means the object is saved through its parent collection rather than
			// through its own DataPortal call.
			this.MarkAsChild(); 
		}

		/// <summary>
		/// Marked as a child before loading so the object is never treated as a root during the
		/// fetch.
		/// </summary>
		private LoanTransaction(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
	
		/// <summary>
		/// Fields are filled first, then MarkOld clears the new and dirty flags, since the data
		/// just came from the database; the rules are then checked against the loaded values.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}
		/// <summary>
		/// Writes the fields directly instead of through the properties, so loading does not mark
		/// the object dirty. SafeDataReader turns a NULL column into 0 or an empty string, which
		/// reverses the NULL mapping used when saving: a PaymentAmount of 0 is saved as NULL and
		/// read back as 0.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("ID");
			_loanID = dr.GetInt32("LoanID");
			_location = dr.GetString("Location");
			_documentType = dr.GetString("DocumentType");
			_documentID = dr.GetInt32("DocumentID");
			_documentReferenceID = dr.GetInt32("DocumentReferenceID");
			// Passing the current EmptyIsMin keeps a NULL PostedDate read as an empty SmartDate
			// that behaves the same way as one set in code.
			_postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
			_headerMemo = dr.GetString("HeaderMemo");
			_detailMemo = dr.GetString("DetailMemo");
			_paymentNumber = dr.GetInt32("PaymentNumber");
			_paymentID = dr.GetInt32("PaymentID");
			_principalBalanceBefore = dr.GetDecimal("PrincipalBalanceBefore");
			_paymentAmount = dr.GetDecimal("PaymentAmount");
			_principalApplied = dr.GetDecimal("PrincipalApplied");
			_interestApplied = dr.GetDecimal("InterestApplied");
			_lateFeeApplied = dr.GetDecimal("LateFeeApplied");
			_nSFFeeApplied = dr.GetDecimal("NSFFeeApplied");
			_otherApplied = dr.GetDecimal("OtherApplied");
			_principalBalanceAfter = dr.GetDecimal("PrincipalBalanceAfter");
			_numberOfDays = dr.GetInt32("NumberOfDays");
			_calculatedInterest = dr.GetDecimal("CalculatedInterest");
			_accumulatedCalculatedInterest = dr.GetDecimal("AccumulatedCalculatedInterest");
			_accumulatedInterestApplied = dr.GetDecimal("AccumulatedInterestApplied");
			_accruedInterest = dr.GetDecimal("AccruedInterest");
			_origAmortPrincipalBalance = dr.GetDecimal("OrigAmortPrincipalBalance");
			_pastDuePrincipal = dr.GetDecimal("PastDuePrincipal");
		}

		/// <summary>
		/// Placeholder for loading child objects from the same reader; it reads nothing.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
		}
		/// <summary>
		/// Parent-driven insert on an open connection; an object that was never changed is not
		/// written.
		/// </summary>
		internal void Insert(SqlConnection cn, LoanTransactions parent)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;
			ExecuteInsert(cn, parent);
			// MarkOld clears the new and dirty flags so the next save of this object goes through
			// Update instead of inserting a second row.
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, LoanTransactions parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddLoanTransaction";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				_id = (int)cm.Parameters["@NewID"].Value;
			}
		}

		/// <summary>
		/// Sends every field; a value equal to 0 or an empty string goes as DBNull. Example:
		/// LateFeeApplied of 0m becomes NULL, while 12.50m is sent as 12.50.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm, LoanTransactions parent)
		{
			if (_loanID != 0)
				cm.Parameters.AddWithValue("@LoanID", _loanID);
			else
				cm.Parameters.AddWithValue("@LoanID", System.DBNull.Value);
			if (_location.Length > 0)
				cm.Parameters.AddWithValue("@Location", _location);
			else
				cm.Parameters.AddWithValue("@Location", System.DBNull.Value);
			if (_documentType.Length > 0)
				cm.Parameters.AddWithValue("@DocumentType", _documentType);
			else
				cm.Parameters.AddWithValue("@DocumentType", System.DBNull.Value);
			if (_documentID != 0)
				cm.Parameters.AddWithValue("@DocumentID", _documentID);
			else
				cm.Parameters.AddWithValue("@DocumentID", System.DBNull.Value);
			if (_documentReferenceID != 0)
				cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
			else
				cm.Parameters.AddWithValue("@DocumentReferenceID", System.DBNull.Value);
			// DBValue already returns DBNull for an empty date, so no explicit check is needed
			// here.
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			if (_headerMemo.Length > 0)
				cm.Parameters.AddWithValue("@HeaderMemo", _headerMemo);
			else
				cm.Parameters.AddWithValue("@HeaderMemo", System.DBNull.Value);
			if (_detailMemo.Length > 0)
				cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
			else
				cm.Parameters.AddWithValue("@DetailMemo", System.DBNull.Value);
			if (_paymentNumber != 0)
				cm.Parameters.AddWithValue("@PaymentNumber", _paymentNumber);
			else
				cm.Parameters.AddWithValue("@PaymentNumber", System.DBNull.Value);
			if (_paymentID != 0)
				cm.Parameters.AddWithValue("@PaymentID", _paymentID);
			else
				cm.Parameters.AddWithValue("@PaymentID", System.DBNull.Value);
			if (_principalBalanceBefore != 0)
				cm.Parameters.AddWithValue("@PrincipalBalanceBefore", _principalBalanceBefore);
			else
				cm.Parameters.AddWithValue("@PrincipalBalanceBefore", System.DBNull.Value);
			if (_paymentAmount != 0)
				cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
			else
				cm.Parameters.AddWithValue("@PaymentAmount", System.DBNull.Value);
			if (_principalApplied != 0)
				cm.Parameters.AddWithValue("@PrincipalApplied", _principalApplied);
			else
				cm.Parameters.AddWithValue("@PrincipalApplied", System.DBNull.Value);
			if (_interestApplied != 0)
				cm.Parameters.AddWithValue("@InterestApplied", _interestApplied);
			else
				cm.Parameters.AddWithValue("@InterestApplied", System.DBNull.Value);
			if (_lateFeeApplied != 0)
				cm.Parameters.AddWithValue("@LateFeeApplied", _lateFeeApplied);
			else
				cm.Parameters.AddWithValue("@LateFeeApplied", System.DBNull.Value);
			if (_nSFFeeApplied != 0)
				cm.Parameters.AddWithValue("@NSFFeeApplied", _nSFFeeApplied);
			else
				cm.Parameters.AddWithValue("@NSFFeeApplied", System.DBNull.Value);
			if (_otherApplied != 0)
				cm.Parameters.AddWithValue("@OtherApplied", _otherApplied);
			else
				cm.Parameters.AddWithValue("@OtherApplied", System.DBNull.Value);
			if (_principalBalanceAfter != 0)
				cm.Parameters.AddWithValue("@PrincipalBalanceAfter", _principalBalanceAfter);
			else
				cm.Parameters.AddWithValue("@PrincipalBalanceAfter", System.DBNull.Value);
			if (_numberOfDays != 0)
				cm.Parameters.AddWithValue("@NumberOfDays", _numberOfDays);
			else
				cm.Parameters.AddWithValue("@NumberOfDays", System.DBNull.Value);
			if (_calculatedInterest != 0)
				cm.Parameters.AddWithValue("@CalculatedInterest", _calculatedInterest);
			else
				cm.Parameters.AddWithValue("@CalculatedInterest", System.DBNull.Value);
			if (_accumulatedCalculatedInterest != 0)
				cm.Parameters.AddWithValue("@AccumulatedCalculatedInterest", _accumulatedCalculatedInterest);
			else
				cm.Parameters.AddWithValue("@AccumulatedCalculatedInterest", System.DBNull.Value);
			if (_accumulatedInterestApplied != 0)
				cm.Parameters.AddWithValue("@AccumulatedInterestApplied", _accumulatedInterestApplied);
			else
				cm.Parameters.AddWithValue("@AccumulatedInterestApplied", System.DBNull.Value);
			if (_accruedInterest != 0)
				cm.Parameters.AddWithValue("@AccruedInterest", _accruedInterest);
			else
				cm.Parameters.AddWithValue("@AccruedInterest", System.DBNull.Value);
			if (_origAmortPrincipalBalance != 0)
				cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", _origAmortPrincipalBalance);
			else
				cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", System.DBNull.Value);
			if (_pastDuePrincipal != 0)
				cm.Parameters.AddWithValue("@PastDuePrincipal", _pastDuePrincipal);
			else
				cm.Parameters.AddWithValue("@PastDuePrincipal", System.DBNull.Value);
			// Registered as an output parameter; passing _id only gives the parameter its int
			// type, and the procedure supplies the real value.
			cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
		}

		/// <summary>
		/// Parent-driven update of an existing row identified by _id; a clean object causes no
		/// database call.
		/// </summary>
		internal void Update(SqlConnection cn, LoanTransactions parent)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;
			// if we're not dirty then don't update the database
			if (this.IsDirty) 
			{
				ExecuteUpdate(cn, parent);
				// Clears the dirty flag so an unchanged object is skipped on the next save.
				MarkOld();
			}
			// Update child objects
			UpdateChildren(cn);
		}

		/// <summary>
		/// Runs UpdateLoanTransaction; the row count returned by ExecuteNonQuery is not checked.
		/// </summary>
		private void ExecuteUpdate(SqlConnection cn, LoanTransactions parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateLoanTransaction";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, LoanTransactions parent)
		{
			cm.Parameters.AddWithValue("@ID", _id);
			if (_loanID != 0)
				cm.Parameters.AddWithValue("@LoanID", _loanID);
			else
				cm.Parameters.AddWithValue("@LoanID", System.DBNull.Value);
			if (_location.Length > 0)
				cm.Parameters.AddWithValue("@Location", _location);
			else
				cm.Parameters.AddWithValue("@Location", System.DBNull.Value);
			if (_documentType.Length > 0)
				cm.Parameters.AddWithValue("@DocumentType", _documentType);
			else
				cm.Parameters.AddWithValue("@DocumentType", System.DBNull.Value);
			if (_documentID != 0)
				cm.Parameters.AddWithValue("@DocumentID", _documentID);
			else
				cm.Parameters.AddWithValue("@DocumentID", System.DBNull.Value);
			if (_documentReferenceID != 0)
				cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
			else
				cm.Parameters.AddWithValue("@DocumentReferenceID", System.DBNull.Value);
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			if (_headerMemo.Length > 0)
				cm.Parameters.AddWithValue("@HeaderMemo", _headerMemo);
			else
				cm.Parameters.AddWithValue("@HeaderMemo", System.DBNull.Value);
			if (_detailMemo.Length > 0)
				cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
			else
				cm.Parameters.AddWithValue("@DetailMemo", System.DBNull.Value);
			if (_paymentNumber != 0)
				cm.Parameters.AddWithValue("@PaymentNumber", _paymentNumber);
			else
				cm.Parameters.AddWithValue("@PaymentNumber", System.DBNull.Value);
			if (_paymentID != 0)
				cm.Parameters.AddWithValue("@PaymentID", _paymentID);
			else
				cm.Parameters.AddWithValue("@PaymentID", System.DBNull.Value);
			if (_principalBalanceBefore != 0)
				cm.Parameters.AddWithValue("@PrincipalBalanceBefore", _principalBalanceBefore);
			else
				cm.Parameters.AddWithValue("@PrincipalBalanceBefore", System.DBNull.Value);
			if (_paymentAmount != 0)
				cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
			else
				cm.Parameters.AddWithValue("@PaymentAmount", System.DBNull.Value);
			if (_principalApplied != 0)
				cm.Parameters.AddWithValue("@PrincipalApplied", _principalApplied);
			else
				cm.Parameters.AddWithValue("@PrincipalApplied", System.DBNull.Value);
			if (_interestApplied != 0)
				cm.Parameters.AddWithValue("@InterestApplied", _interestApplied);
			else
				cm.Parameters.AddWithValue("@InterestApplied", System.DBNull.Value);
			if (_lateFeeApplied != 0)
				cm.Parameters.AddWithValue("@LateFeeApplied", _lateFeeApplied);
			else
				cm.Parameters.AddWithValue("@LateFeeApplied", System.DBNull.Value);
			if (_nSFFeeApplied != 0)
				cm.Parameters.AddWithValue("@NSFFeeApplied", _nSFFeeApplied);
			else
				cm.Parameters.AddWithValue("@NSFFeeApplied", System.DBNull.Value);
			if (_otherApplied != 0)
				cm.Parameters.AddWithValue("@OtherApplied", _otherApplied);
			else
				cm.Parameters.AddWithValue("@OtherApplied", System.DBNull.Value);
			if (_principalBalanceAfter != 0)
				cm.Parameters.AddWithValue("@PrincipalBalanceAfter", _principalBalanceAfter);
			else
				cm.Parameters.AddWithValue("@PrincipalBalanceAfter", System.DBNull.Value);
			if (_numberOfDays != 0)
				cm.Parameters.AddWithValue("@NumberOfDays", _numberOfDays);
			else
				cm.Parameters.AddWithValue("@NumberOfDays", System.DBNull.Value);
			if (_calculatedInterest != 0)
				cm.Parameters.AddWithValue("@CalculatedInterest", _calculatedInterest);
			else
				cm.Parameters.AddWithValue("@CalculatedInterest", System.DBNull.Value);
			if (_accumulatedCalculatedInterest != 0)
				cm.Parameters.AddWithValue("@AccumulatedCalculatedInterest", _accumulatedCalculatedInterest);
			else
				cm.Parameters.AddWithValue("@AccumulatedCalculatedInterest", System.DBNull.Value);
			if (_accumulatedInterestApplied != 0)
				cm.Parameters.AddWithValue("@AccumulatedInterestApplied", _accumulatedInterestApplied);
			else
				cm.Parameters.AddWithValue("@AccumulatedInterestApplied", System.DBNull.Value);
			if (_accruedInterest != 0)
				cm.Parameters.AddWithValue("@AccruedInterest", _accruedInterest);
			else
				cm.Parameters.AddWithValue("@AccruedInterest", System.DBNull.Value);
			if (_origAmortPrincipalBalance != 0)
				cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", _origAmortPrincipalBalance);
			else
				cm.Parameters.AddWithValue("@OrigAmortPrincipalBalance", System.DBNull.Value);
			if (_pastDuePrincipal != 0)
				cm.Parameters.AddWithValue("@PastDuePrincipal", _pastDuePrincipal);
			else
				cm.Parameters.AddWithValue("@PastDuePrincipal", System.DBNull.Value);
		}
		/// <summary>
		/// Placeholder for saving child objects; Insert and Update call it after writing this row.
		/// </summary>
		private void UpdateChildren(SqlConnection cn)
		{
		}
		/// <summary>
		/// Deletes this row through the parent; it returns without a database call when the object
		/// is clean or still new.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;
			// if we're new then don't update the database
			if (this.IsNew) return;
			ExecuteDelete(cn);
			// MarkNew leaves the object as new, so a later Insert would add it as a new row.
			MarkNew();
		}

		/// <summary>
		/// Runs DeleteLoanTransaction for the current _id.
		/// </summary>
		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteLoanTransaction";
				cm.Parameters.AddWithValue("@ID", _id);
				cm.ExecuteNonQuery();
			}
		}
	}
}
