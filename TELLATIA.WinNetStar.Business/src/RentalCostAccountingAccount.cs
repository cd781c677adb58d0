/*
 * Represents one general-ledger allocation row under a rental cost accounting code as a child
 * business object: it holds the account type, GL account and allocation percent, and saves itself
 * through stored procedures inside the parent's transaction. New instances get a temporary
 * negative id from a shared counter, while a reader-built instance loads the current row's columns
 * and is marked old. The owning list decides for each item whether to call Insert, Update or
 * DeleteSelf, and passes the parent whose DatabaseID becomes the foreign key on insert and update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class RentalCostAccountingAccount : BusinessBase<RentalCostAccountingAccount>
  {
    #region Business Methods

    /// <summary>
    /// Key returned by GetIdValue; negative while the object is unsaved (see the constructor), then
    /// replaced by the database id that the insert procedure returns.
    /// </summary>
    private int _databaseID;

    /// <summary>
    /// Shared by every instance in the process, so each new unsaved object gets a different
    /// negative id: the first gets -1, the next -2, and so on. Interlocked keeps the values
    /// distinct when objects are created on several threads, and past int.MinValue the counter
    /// wraps around.
    /// </summary>
    private static int _lastID;

    /// <summary>
    /// Marks the property for data-binding designers as a primary key and identity value; it has no
    /// setter because the id only comes from the counter, the reader or the insert output.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseID
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        // With the second argument true this throws when the read isn't permitted;
        // AddAuthorizationRules registers no rules here.
        CanReadProperty("DatabaseID", true);
        return _databaseID;
      }
    }

    private int _rentalCostAccountingCodeID;

    public int RentalCostAccountingCodeID
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("RentalCostAccountingCodeID", true);
        return _rentalCostAccountingCodeID;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("RentalCostAccountingCodeID", true);
        // The equality check keeps an assignment of the same value from marking the object dirty
        // and rerunning rules; on a real change PropertyHasChanged does both.
        if (!_rentalCostAccountingCodeID.Equals(value)) {
          _rentalCostAccountingCodeID = value;
          PropertyHasChanged("RentalCostAccountingCodeID");
        }
      }
    }
    /// <summary>
    /// FetchObject casts the stored integer straight to this enum, so the implicit values NA = 0,
    /// accountType_Debit = 1 and accountType_Credit = 2 must stay as they are; reordering the
    /// members would change what existing rows mean.
    /// </summary>
    public enum AccountType
    {
      NA,
      accountType_Debit,
      accountType_Credit

    }

    private AccountType _accountTypeEnum;

    public AccountType AccountTypeEnum
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("AccountTypeEnum", true);
        return _accountTypeEnum;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("AccountTypeEnum", true);
        if (!_accountTypeEnum.Equals(value)) {
          _accountTypeEnum = value;
          PropertyHasChanged("AccountTypeEnum");
        }
      }
    }

    private int _gLAccountID;

    public int GLAccountID
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("GLAccountID", true);
        return _gLAccountID;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("GLAccountID", true);
        if (!_gLAccountID.Equals(value)) {
          _gLAccountID = value;
          PropertyHasChanged("GLAccountID");
        }
      }
    }

    /// <summary>
    /// Stored and sent as a decimal with no range check, since AddBusinessRules registers no rules
    /// for this class.
    /// </summary>
    private decimal _allocationPercent;

    public decimal AllocationPercent
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("AllocationPercent", true);
        return _allocationPercent;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("AllocationPercent", true);
        if (!_allocationPercent.Equals(value)) {
          _allocationPercent = value;
          PropertyHasChanged("AllocationPercent");
        }
      }
    }

    /// <summary>
    /// CSLA uses this value to tell objects apart, which is why unsaved objects need distinct
    /// negative ids rather than all sharing 0.
    /// </summary>
    protected override object GetIdValue()
    {
      return _databaseID;
    }

    #endregion

    #region Validation Rules

    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }
    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }
    #endregion

    #region Factory Methods

    internal static RentalCostAccountingAccount NewRentalCostAccountingAccount()
    {
      return new RentalCostAccountingAccount();
    }

    internal static RentalCostAccountingAccount GetRentalCostAccountingAccount(SafeDataReader dr)
    {
      return new RentalCostAccountingAccount(dr);
    }
    #endregion

    #region Constructor

    /// <summary>
    /// Used for new items: rules run once so the validity state is known from the start,
    /// MarkAsChild makes the object save only through its parent list, and the counter supplies a
    /// temporary id.
    /// </summary>
    private RentalCostAccountingAccount()
    {
      ValidationRules.CheckRules();
      MarkAsChild();

      _databaseID = System.Threading.Interlocked.Decrement(ref _lastID);
    }

    /// <summary>
    /// The reader must already be positioned on a row, because Fetch reads the current record
    /// without advancing.
    /// </summary>
    private RentalCostAccountingAccount(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Data Access - Fetch

    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      // MarkOld clears the new and dirty flags before the rules run, so a loaded row counts as an
      // existing, unchanged record.
      MarkOld();

      ValidationRules.CheckRules();
      // load child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _databaseID = dr.GetInt32("DatabaseID");
      _rentalCostAccountingCodeID = dr.GetInt32("RentalCostAccountingCodeID");
      // A value outside 0 to 2 is not rejected; the cast still succeeds and gives an unnamed enum
      // value.
      _accountTypeEnum = (AccountType)dr.GetInt32("AccountTypeEnum");
      _gLAccountID = dr.GetInt32("GLAccountID");
      _allocationPercent = dr.GetDecimal("AllocationPercent");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion

    #region Data Access - Insert

    /// <summary>
    /// A freshly created object counts as dirty in CSLA, so a new row is inserted even if no
    /// property was set; MarkOld after the insert sends later saves through Update.
    /// </summary>
    internal void Insert(SqlTransaction tr, RentalCostAccountingCode parent)
    {
      if (!IsDirty)
        return;
      // if we're not dirty then don't update the database
        
      ExecuteInsert(tr, parent);
      MarkOld();

      UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, RentalCostAccountingCode parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand()) {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddRentalCostAccountingAccount";

        AddInsertParameters(cm, parent);

        cm.ExecuteNonQuery();
        // Replaces the negative temporary id with the key the procedure wrote to the output
        // parameter, so a later Update or DeleteSelf targets the new row.
        _databaseID = ((int)cm.Parameters["@NewDatabaseID"].Value);
      }
    }

    private void AddInsertParameters(SqlCommand cm, RentalCostAccountingCode parent)
    {
      // The parent database id
      cm.Parameters.AddWithValue("@RentalCostAccountingCodeID", parent.DatabaseID);

      cm.Parameters.AddWithValue("@AccountTypeEnum", _accountTypeEnum);
      cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
      cm.Parameters.AddWithValue("@AllocationPercent", _allocationPercent);

      // The current negative id is only a placeholder value here; marking the parameter as Output
      // lets ExecuteInsert read the generated key back.
      cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
      cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
    }
    #endregion

    #region Data Access - Update

    internal void Update(SqlTransaction tr, RentalCostAccountingCode parent)
    {
      // MarkOld runs only after ExecuteUpdate returns, so if the procedure throws, the item stays
      // dirty and is sent again on the next save.
      if (!IsDirty)
        return;
      // if we're not dirty then don't update the database
        
      if (base.IsDirty) {
        ExecuteUpdate(tr, parent);
        MarkOld();
      }
      UpdateChildren(tr);
    }

    private void ExecuteUpdate(SqlTransaction tr, RentalCostAccountingCode parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand()) {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateRentalCostAccountingAccount";

        AddUpdateParameters(cm, parent);

        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, RentalCostAccountingCode parent)
    {
      // The parent database id
      cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
      // The foreign key comes from the parent passed in, not from _rentalCostAccountingCodeID, so
      // the row is written under whichever code saves it.
      cm.Parameters.AddWithValue("@RentalCostAccountingCodeID", parent.DatabaseID);

      cm.Parameters.AddWithValue("@AccountTypeEnum", _accountTypeEnum);
      cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
      cm.Parameters.AddWithValue("@AllocationPercent", _allocationPercent);

    }

    private void UpdateChildren(SqlTransaction tr)
    {
    }
    #endregion

    #region Data Access

    internal void DeleteSelf(SqlTransaction tr)
    {
      // An item that was never saved (IsNew) has no row to delete, so only persisted, dirty items
      // reach the procedure; MarkNew afterwards means a reused object would be inserted rather
      // than updated.
      if (!IsDirty)
        return;
        // if we're not dirty then don't update the database
            
      if (this.IsNew)
        return;

      // if we're new then we don't need to update the database
      ExecuteDelete(tr);
      MarkNew();
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
      // no child classes to update

      using (SqlCommand cm = tr.Connection.CreateCommand()) {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteRentalCostAccountingAccount";

          cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
        cm.ExecuteNonQuery();

      }
    }
      #endregion
  }
}
