/*
 * Holds one accounting close record for a company as an editable CSLA child object kept in an
 * AccountingCloses list. A record has a close date, a close type of "Hard" or "Soft", the person
 * who closed it, a period number and a date range. Each setter stores a value only when it
 * differs, then calls PropertyHasChanged, which reruns that property's rules and marks the object
 * dirty. The custom rules read sibling records through Parent, so those rules only have something
 * to compare once the object sits in its list. Data access uses stored procedures on a connection
 * handed in by the caller: Fetch loads a row, Insert adds one and reads back its new key, Update
 * rewrites it and DeleteSelf removes it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class AccountingClose : BusinessBase<AccountingClose>
  {
    #region "Business Properties and Methods"

      /// <summary>
      /// The database assigns this key. It stays 0 on a new object until ExecuteInsert reads it
      /// from the output parameter, and GetIdValue returns it as the object's CSLA identity.
      /// </summary>
      private int _accountingperiodId = 0;

      /// <summary>
      /// DataObjectField(true, true) marks this as the primary key and as database-generated for
      /// data binding; it has no setter.
      /// </summary>
      [System.ComponentModel.DataObjectField(true, true)]
      public int AccountingperiodId
      {
        get { return _accountingperiodId; }
      }

      private int _companyId = 0;

      public int CompanyId
      {
          get { return _companyId;}
          set
          {
              if (!_companyId.Equals(value))
              {
                _companyId = value;
                PropertyHasChanged("CompanyId");
              }
          }
      }

      private DateTime _closeDate = DateTime.Today;

      public DateTime CloseDate
      {
          // The getter drops the time of day, so the rules compare whole days. The setter compares
          // and stores the raw value, so the same day with a different time still counts as a
          // change.
          get { return _closeDate.Date;}
          set
          {
              if (!_closeDate.Equals(value))
              {
                _closeDate = value;
                PropertyHasChanged("CloseDate");
              }
          }
      }

      private string _closeType = string.Empty;

      public string CloseType
      {
          get { return _closeType;}
          set
          {
              // Null becomes empty, so the field never holds null, the rules' == tests stay valid,
              // and StringRequired reports a missing type.
              if (value == null) value = string.Empty;
              
              if (!_closeType.Equals(value))
              {
                _closeType = value;
                PropertyHasChanged("CloseType");
              }
          }
      }

      private string _closedBy = string.Empty;

      public string ClosedBy
      {
          get { return _closedBy;}
          set
          {
              if (value == null) value = string.Empty;

              if (!_closedBy.Equals(value))
              {
                _closedBy = value;
                PropertyHasChanged("ClosedBy");
              }
          }
      }

      /// <summary>
      /// 0 means no period number: both parameter builders send it as NULL, and SafeDataReader
      /// reads a NULL column back as 0, so NULL round-trips as 0.
      /// </summary>
      private int _periodNumber = 0;

      public int PeriodNumber
      {
          get { return _periodNumber;}
          set
          {
              if (!_periodNumber.Equals(value))
              {
                _periodNumber = value;
                PropertyHasChanged("PeriodNumber");
              }
          }
      }

      private DateTime _periodFromDate = DateTime.Today;

      public DateTime PeriodFromDate
      {
        get { return _periodFromDate.Date; }
        set
        {
            if (!_periodFromDate.Equals(value))
            {
                _periodFromDate = value;
                PropertyHasChanged("PeriodFromDate");
            }
        }
      }

      private DateTime _periodToDate = DateTime.Today;

      public DateTime PeriodToDate
      {
        get { return _periodToDate.Date; }
        set
        {
            if (!_periodToDate.Equals(value))
            {
                _periodToDate = value;
                PropertyHasChanged("PeriodToDate");
            }
        }
      }

    protected override object GetIdValue()
    {
      return _accountingperiodId;
    }

    /// <summary>
    /// Each rule is keyed to a property name. Changing CloseDate reruns the three date rules,
    /// changing PeriodToDate reruns the soft range check, and changing ClosedBy reruns the
    /// prior-period check. Changing CloseType reruns only the common string rules, and CheckRules
    /// runs everything.
    /// </summary>
    private void AddCustomRules()
    {
        ValidationRules.AddRule<AccountingClose>(NoSoftCloseDuplicates, "CloseDate", 0);
        ValidationRules.AddRule<AccountingClose>(ValidateSoftCloseDate, "CloseDate", 0);
        ValidationRules.AddRule<AccountingClose>(ValidateHardCloseDate, "CloseDate", 0);
        ValidationRules.AddRule<AccountingClose>(ValidateSoftCloseToDate, "PeriodToDate", 0);
        ValidationRules.AddRule<AccountingClose>(ValidatePriorHardCloseDate, "ClosedBy", 0);
    }

    private void AddCommonRules()
    {
        // CloseType must be non-empty and at most 4 characters, which fits the "Hard" and "Soft"
        // values the custom rules test. ClosedBy is capped at 50.
        ValidationRules.AddRule(CommonRules.StringRequired, "CloseType");

        ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("CloseType", 4));

        ValidationRules.AddRule(CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("ClosedBy", 50));
    }

    protected override void AddBusinessRules()
    {
        AddCommonRules();
        AddCustomRules();
    }

    /// <summary>
    /// Any record whose CloseType is not exactly "Hard" is checked as a soft close, even one with
    /// an empty type. It fails when another Hard sibling has a strictly later CloseDate. Example: a
    /// soft close on day 10 fails against a hard close on day 20 of the same month, while a soft
    /// close on day 20 passes.
    /// </summary>
    private static bool ValidateSoftCloseDate<T>(T target, RuleArgs e) where T : AccountingClose
    {
        e.Description = "Soft Close Date can not be prior to a Hard Close Date.";

        if (target.CloseType == "Hard")
            return true;

        // A null Parent, as before the object joins its list, skips the loop and passes. The cast
        // assumes the parent is an AccountingCloses.
        AccountingCloses closes = (AccountingCloses)target.Parent;
        if (closes != null)
        {
            foreach (AccountingClose other in closes)
            {
                // other != target is a reference test that stops a record being compared with
                // itself.
                if (other.CloseType == "Hard" && target.CloseDate < other.CloseDate && other != target)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Only "Soft" returns early, but the loop also requires the target to be "Hard", so an empty
    /// type passes as well. Example: hard closes on day 5 and day 9 make the day-5 record invalid,
    /// while two hard closes on the same day both pass.
    /// </summary>
    private static bool ValidateHardCloseDate<T>(T target, RuleArgs e) where T : AccountingClose
    {
        
        e.Description = "Hard Close Date can not be prior to a previously saved Hard Close Date.";
        
        if (target.CloseType == "Soft")
            return true;
        
        AccountingCloses closes = (AccountingCloses)target.Parent;

        if (closes != null)
        {
            foreach (AccountingClose other in closes)
            {
                if (other.CloseType == "Hard" && target.CloseType == "Hard" && other.CloseDate > target.CloseDate && other != target)
                    return false;
            }
        }
        
        return true;
    }

    /// <summary>
    /// A hard close fails when another Hard sibling has a lower PeriodNumber and an empty ClosedBy.
    /// Example: period 5 fails while period 3 has no ClosedBy, and it passes once period 3 has a
    /// ClosedBy value.
    /// </summary>
    private static bool ValidatePriorHardCloseDate<T>(T target, RuleArgs e) where T : AccountingClose
    {

        e.Description = "You must close prior Hard Close periods.";

        if (target._closeType == "Soft")
            return true;

        AccountingCloses closes = (AccountingCloses)target.Parent;

        if (closes != null)
        {
            foreach (AccountingClose other in closes)
            {
                if (other.CloseType == "Hard" && target.CloseType == "Hard" && target.PeriodNumber > other.PeriodNumber && other.ClosedBy == string.Empty && other != target)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// A non-"Hard" record fails as soon as any other sibling is "Soft", so with two soft records
    /// both report the error. The description is set only on the failing path.
    /// </summary>
    private static bool NoSoftCloseDuplicates<T>(T target, RuleArgs e) where T : AccountingClose
    {
        if (target.CloseType == "Hard")
            return true;

        AccountingCloses closes = (AccountingCloses)target.Parent;
        if (closes != null)
        {
            foreach (AccountingClose other in closes)
                if (other.CloseType == "Soft" && other != target)
                {
                    e.Description = "Only one Soft Close Date is allowed.";
                    return false;
                }
        }
        return true;
    }

    /// <summary>
    /// A non-"Hard" record fails when the day of PeriodToDate is after today; a range that ends
    /// today passes. The Date parts match what the getter returns.
    /// </summary>
    private static bool ValidateSoftCloseToDate<T>(T target, RuleArgs e) where T : AccountingClose
    {
        if (target.CloseType == "Hard")
            return true;

        if (target._periodToDate.Date > DateTime.Today.Date)
        {
            e.Description = "Soft Close Date Range may be invalid; make sure that the Period To Date is not greater than the current date.";
            return false;
        }
        
        return true;
    }
    #endregion

    #region Factory Methods

    internal static AccountingClose NewAccountingClose()
    {
      return new AccountingClose();
    }

    internal static AccountingClose GetAccountingClose(SafeDataReader dr)
    {
      return new AccountingClose(dr);
    }

      private AccountingClose()
      {
          // Runs every rule on the defaults. CloseType starts empty, so StringRequired marks a new
          // object invalid until a type is set, and with no Parent yet the sibling rules pass.
          ValidationRules.CheckRules();
          MarkAsChild();
      }

      private AccountingClose(SafeDataReader dr)
      {
          // MarkAsChild comes first so the object is already a child while it loads.
          MarkAsChild();
          Fetch(dr);
      }

    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      // The order matters. FetchObject writes the backing fields without PropertyHasChanged,
      // MarkOld then clears the new and dirty flags, and CheckRules judges the loaded values. Any
      // sibling rule sees a null Parent at this point and passes.
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _accountingperiodId = dr.GetInt32("AccountingPeriod_ID");
      _companyId = dr.GetInt32("Company_ID");
      _closeDate = dr.GetDateTime("CloseDate");
      _closeType = dr.GetString("CloseType");
      _closedBy = dr.GetString("ClosedBy");
      _periodNumber = dr.GetInt32("PeriodNumber");
      _periodFromDate = dr.GetDateTime("PeriodFromDate");
      _periodToDate = dr.GetDateTime("PeriodToDate");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    /// <summary>
    /// Writes a row only when the object is dirty, using the caller's open connection. After
    /// ExecuteInsert, MarkOld clears IsNew and IsDirty.
    /// </summary>
    internal void Insert(SqlConnection cn)
    {
      if (!IsDirty)
        return;

        ExecuteInsert(cn);
        MarkOld();
        UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // A CommandTimeout of 0 lets the procedure run with no time limit.
        cm.CommandTimeout = 0;
        cm.CommandText = "AddAccountingClose";
        AddInsertParameters(cm);
        cm.ExecuteNonQuery();
        // The procedure returns the generated key through the output parameter added last in
        // AddInsertParameters.
        _accountingperiodId = (int)cm.Parameters["@NewAccountingPeriod_ID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
        cm.Parameters.AddWithValue("@Company_ID", _companyId);
        cm.Parameters.AddWithValue("@CloseDate", _closeDate);
        cm.Parameters.AddWithValue("@CloseType", _closeType);
        cm.Parameters.AddWithValue("@ClosedBy", _closedBy);
        
        // A PeriodNumber of 0 is sent as DBNull, so the column stores NULL instead of 0.
        if (_periodNumber != 0)
            cm.Parameters.AddWithValue("@PeriodNumber", _periodNumber);
        else
            cm.Parameters.AddWithValue("@PeriodNumber", DBNull.Value);

        cm.Parameters.AddWithValue("@PeriodFromDate", _periodFromDate);
        cm.Parameters.AddWithValue("@PeriodToDate", _periodToDate);
        // The current key (0 on a new object) only gives the parameter its int type; Direction
        // Output makes the procedure fill it.
        cm.Parameters.AddWithValue("@NewAccountingPeriod_ID", _accountingperiodId).Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Returns at once when nothing changed. Otherwise it sends every field keyed by
    /// AccountingPeriod_ID and marks the object old.
    /// </summary>
    internal void Update(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      if (IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateAccountingClose";
        AddUpdateParameters(cm);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      // AccountingPeriod_ID picks the row; all other fields are overwritten with the current
      // values.
      cm.Parameters.AddWithValue("@AccountingPeriod_ID", _accountingperiodId);
      cm.Parameters.AddWithValue("@Company_ID", _companyId);
      cm.Parameters.AddWithValue("@CloseDate", _closeDate);
      cm.Parameters.AddWithValue("@CloseType", _closeType);
      cm.Parameters.AddWithValue("@ClosedBy", _closedBy);
      
      if (_periodNumber != 0)
          cm.Parameters.AddWithValue("@PeriodNumber", _periodNumber);
      else
          cm.Parameters.AddWithValue("@PeriodNumber", DBNull.Value);
      
      cm.Parameters.AddWithValue("@PeriodFromDate", _periodFromDate);
      cm.Parameters.AddWithValue("@PeriodToDate", _periodToDate);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    /// <summary>
    /// Only a dirty object that already has a row reaches the delete procedure, because a new
    /// object has nothing stored to remove. Afterwards MarkNew flags it as new again, since its row
    /// is gone.
    /// </summary>
    internal void DeleteSelf(SqlConnection cn)
    {
      if (!IsDirty)
        return;

      if (IsNew)
        return;

        ExecuteDelete(cn);
        MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteAccountingClose";
        cm.Parameters.AddWithValue("@AccountingPeriod_ID", _accountingperiodId);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
