/*
 * Holds one row of a loan's payment schedule, with its due date, payment number, days of interest,
 * balances, payment amounts, skip flag, statement and billing date. Instances come only from the
 * internal factories, either empty or loaded from the current row of a SafeDataReader. Both are
 * marked as children, so the owning list saves them inside the list's SqlTransaction. Setters
 * record a change only when the value really differs, and that dirty state decides whether Insert,
 * Update and DeleteSelf reach the database. StatementID and DateBilled are loaded from the reader
 * but never passed to the insert or update procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// LoanDetail (editable child object).<br />
  /// This is a generated <see cref="LoanDetail"/> business object.
  /// </summary>
  [Serializable]
  public partial class LoanDetail : BusinessBase<LoanDetail>
  {
    #region Business Properties and Methods
      
    //declare members
    private int _id = 0;
    private int _loanID = 0;
    /// <summary>
    /// Built with emptyIsMin false, so an empty due date reads back from Date as DateTime.MaxValue
    /// rather than MinValue; FetchObject keeps the same setting when it reloads the field.
    /// </summary>
    private SmartDate _dueDate = new SmartDate(false);
    private int _paymentNumber = 0;
    private int _daysOfInterest = 0;
    private decimal _balanceBefore = 0;
    private decimal _interest = 0;
    private decimal _principalAndInterest = 0;
    private decimal _paymentAmount = 0;
    private decimal _balanceAfter = 0;
    private decimal _principal = 0;
    private bool _skipPayment = false;
    private int _statementID = 0;
    private SmartDate _dateBilled = new SmartDate(false);

    //declare properties
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      // No setter: the key is set only by FetchObject from the reader or by ExecuteInsert from the
      // procedure's output parameter.
      get { return _id; }
    }

    public int LoanID
    {
      get { return _loanID; }
      set
      {
        // Comparing first means assigning the current value again does not call
        // PropertyHasChanged, so the object does not become dirty and is not written back by
        // Update.
        if (!_loanID.Equals(value))
        {
          _loanID = value;
          PropertyHasChanged("LoanID");
        }
      }
    }

    public DateTime DueDate
    {
      // Read-only view of the date; edits go through DueDateString as text.
      get { return _dueDate.Date; }
    }
    public string DueDateString
    {
        get { return _dueDate.Text; }
        set
        {
            // Null is turned into an empty string so SmartDate receives text it can parse as an
            // empty date instead of a null reference.
            if (value == null) value = string.Empty;
            if (!_dueDate.Equals(value))
            {
                _dueDate.Text = value;
                PropertyHasChanged("DueDateString");
            }
        }
    }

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

    public int DaysOfInterest
    {
      get { return _daysOfInterest; }
      set
      {
        if (!_daysOfInterest.Equals(value))
        {
          _daysOfInterest = value;
          PropertyHasChanged("DaysOfInterest");
        }
      }
    }

    public decimal BalanceBefore
    {
      get { return _balanceBefore; }
      set
      {
        if (!_balanceBefore.Equals(value))
        {
          _balanceBefore = value;
          PropertyHasChanged("BalanceBefore");
        }
      }
    }

    public decimal Interest
    {
      get { return _interest; }
      set
      {
        if (!_interest.Equals(value))
        {
          _interest = value;
          PropertyHasChanged("Interest");
        }
      }
    }

    public decimal PrincipalAndInterest
    {
      get { return _principalAndInterest; }
      set
      {
        if (!_principalAndInterest.Equals(value))
        {
          _principalAndInterest = value;
          PropertyHasChanged("PrincipalAndInterest");
        }
      }
    }

    public decimal PaymentAmount
    {
      get { return _paymentAmount; }
      set
      {
        if (!_paymentAmount.Equals(value))
        {
          _paymentAmount = value;
          PropertyHasChanged("PaymentAmount");
        }
      }
    }

    public decimal BalanceAfter
    {
      get { return _balanceAfter; }
      set
      {
        if (!_balanceAfter.Equals(value))
        {
          _balanceAfter = value;
          PropertyHasChanged("BalanceAfter");
        }
      }
    }

    public decimal Principal
    {
      get { return _principal; }
      set
      {
        if (!_principal.Equals(value))
        {
          _principal = value;
          PropertyHasChanged("Principal");
        }
      }
    }

    public bool SkipPayment
    {
      get { return _skipPayment; }
      set
      {
        if (!_skipPayment.Equals(value))
        {
          _skipPayment = value;
          PropertyHasChanged("SkipPayment");
        }
      }
    }

    /// <summary>
    /// Read-only here: the value is only ever filled by FetchObject.
    /// </summary>
    public int StatementID
    {
      get { return _statementID; }
    }

    public DateTime DateBilled
    {
      get { return _dateBilled.Date; }
    }

    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
    }


    protected override object GetIdValue()
    {
      return _id;
    }

    /// <summary>
    /// Both helpers are empty, so no validation rules are registered and CheckRules finds nothing
    /// to break.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    #endregion

    #region Factory Methods

    internal static LoanDetail NewLoanDetail()
    {
      return new LoanDetail();
    }

    internal static LoanDetail GetLoanDetail(SafeDataReader dr)
    {
      return new LoanDetail(dr);
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Rules are checked before MarkAsChild, so a new detail starts with its rule state computed.
    /// </summary>
    private LoanDetail()
    {
      /* require use of factory methods */
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private LoanDetail(SafeDataReader dr)
    {
      MarkAsChild();
      // Loads the reader's current row; the caller must already have advanced the reader with
      // Read.
      Fetch(dr);
    }

    #endregion


    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
        FetchObject(dr);
        // MarkOld clears the new and dirty flags that a fresh object starts with, so a freshly
        // loaded row is treated as stored and is not written back unless a property changes.
        MarkOld();
        ValidationRules.CheckRules();
        FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // Value properties
      _id = dr.GetInt32("ID");
      _loanID = dr.GetInt32("LoanID");
      _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
      _paymentNumber = dr.GetInt32("PaymentNumber");
      _daysOfInterest = dr.GetInt32("DaysOfInterest");
      _balanceBefore = dr.GetDecimal("BalanceBefore");
      _interest = dr.GetDecimal("Interest");
      _principalAndInterest = dr.GetDecimal("PrincipalAndInterest");
      _paymentAmount = dr.GetDecimal("PaymentAmount");
      _balanceAfter = dr.GetDecimal("BalanceAfter");
      _principal = dr.GetDecimal("Principal");
      _skipPayment = dr.GetBoolean("SkipPayment");
      _statementID = dr.GetInt32("StatementID");
      _dateBilled = dr.GetSmartDate("DateBilled", _dateBilled.EmptyIsMin);
    }
    
    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlTransaction tr, LoanDetails parent)
    {
      // A detail that has not been marked dirty is skipped entirely, including its children.
      if (!IsDirty) return;
      ExecuteInsert(tr, parent);
      // Marking old after the insert makes a later save of the list send this row through Update
      // instead of inserting it a second time.
      MarkOld();
      UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, LoanDetails parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddLoanDetail";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure must assign @NewID; the id passed in with it only sizes the parameter, and
        // a DBNull result would make this int cast throw.
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, LoanDetails parent)
    {
      cm.Parameters.AddWithValue("@LoanID", _loanID);
      // DBValue sends DBNull for an empty date rather than MaxValue.
      cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
      cm.Parameters.AddWithValue("@PaymentNumber", _paymentNumber);
      cm.Parameters.AddWithValue("@DaysOfInterest", _daysOfInterest);
      cm.Parameters.AddWithValue("@BalanceBefore", _balanceBefore);
      cm.Parameters.AddWithValue("@Interest", _interest);
      cm.Parameters.AddWithValue("@PrincipalAndInterest", _principalAndInterest);
      cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
      cm.Parameters.AddWithValue("@BalanceAfter", _balanceAfter);
      cm.Parameters.AddWithValue("@Principal", _principal);
      cm.Parameters.AddWithValue("@SkipPayment", _skipPayment);
      cm.Parameters.AddWithValue("@NewID", _id);
      // The direction is changed after AddWithValue, which always creates input parameters.
      cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlTransaction tr, LoanDetails parent)
    {
        if (!IsDirty) return;
        // The stored procedure runs only when this object's own fields changed; UpdateChildren
        // below still runs whenever the outer IsDirty check passed.
        if (base.IsDirty)
        {
            ExecuteUpdate(tr, parent);
            MarkOld();
        }
        UpdateChildren(tr); 
    }

    private void ExecuteUpdate(SqlTransaction tr, LoanDetails parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateLoanDetail";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, LoanDetails parent)
    {
      // @ID selects the row to change; unlike the insert, no output parameter is read back.
      cm.Parameters.AddWithValue("@ID", _id);
      cm.Parameters.AddWithValue("@LoanID", _loanID);
      cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
      cm.Parameters.AddWithValue("@PaymentNumber", _paymentNumber);
      cm.Parameters.AddWithValue("@DaysOfInterest", _daysOfInterest);
      cm.Parameters.AddWithValue("@BalanceBefore", _balanceBefore);
      cm.Parameters.AddWithValue("@Interest", _interest);
      cm.Parameters.AddWithValue("@PrincipalAndInterest", _principalAndInterest);
      cm.Parameters.AddWithValue("@PaymentAmount", _paymentAmount);
      cm.Parameters.AddWithValue("@BalanceAfter", _balanceAfter);
      cm.Parameters.AddWithValue("@Principal", _principal);
      cm.Parameters.AddWithValue("@SkipPayment", _skipPayment);
    }

    private void UpdateChildren(SqlTransaction tr)
    {
    }

    internal void DeleteSelf(SqlTransaction tr)
    {
      if (!IsDirty) return;

      // A new detail was never stored, so there is no row to delete and the procedure is not
      // called.
      if (!IsNew)
      {
        ExecuteDelete(tr);
        // After deletion the object is marked new, so if it were added back it would go through
        // Insert and get a fresh id.
        MarkNew();
      }
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteLoanDetail";
        // Only the key is sent; the row is removed by id alone, whatever the other fields hold.
        cm.Parameters.AddWithValue("@ID", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
