/*
 * Editable child object for one scheduled payment row that links a parent and a child IRBill with
 * a due date and an amount. Only its owning list creates or loads it, and it is saved inside the
 * caller's SqlTransaction. Loading marks it old and checks its rules. Insert, Update and
 * DeleteSelf each run one stored procedure and then adjust the CSLA new/dirty state. The parent
 * bill's ID is copied in at insert time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Security;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class ScheduledPayment : BusinessBase<ScheduledPayment>
  {
    #region Business Methods

    private int _id;
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { return _id; }
    }

    private int _parentIrbillid;
    public int ParentIrbillid
    {
      get { return _parentIrbillid; }
      set
      {
        // A setter marks the object dirty only when the value really changes, so assigning the
        // same value leaves IsDirty as it was.
        if (!_parentIrbillid.Equals(value))
        {
          _parentIrbillid = value;
          PropertyHasChanged("ParentIrbillid");
        }
      }
    }

    private int _childIrbillid;
    public int ChildIrbillid
    {
      get { return _childIrbillid; }
      set
      {
        if (!_childIrbillid.Equals(value))
        {
          _childIrbillid = value;
          PropertyHasChanged("ChildIrbillid");
        }
      }
    }

    /// <summary>
    /// A new payment starts due today, so DueDateString is not empty and passes the required-text
    /// rule.
    /// </summary>
    private SmartDate _dueDate = new SmartDate(System.DateTime.Today);
    public System.DateTime DueDate
    {
      get { return _dueDate.Date; }
    }

    public string DueDateString
    {
      get { return _dueDate.Text; }
      set
      {
        // Null is stored as empty text, which then fails the StringRequired rule on DueDateString.
        if (value == null) value = string.Empty;
        if (!_dueDate.Equals(value))
        {
          _dueDate.Text = value;
          PropertyHasChanged("DueDateString");
        }
      }
    }

    private decimal _amount;
    public decimal Amount
    {
      get { return _amount; }
      set
      {
        if (!_amount.Equals(value))
        {
          _amount = value;
          PropertyHasChanged("Amount");
        }
      }
    }
    #endregion

    #region Validation Rules

    protected override object GetIdValue()
    {
      return _id;
    }

    private void AddCustomRules()
    {

    }

    private void AddCommonRules()
    {
      // This is the only rule: DueDateString must not be empty. AddCustomRules adds nothing.
      ValidationRules.AddRule(CommonRules.StringRequired, "DueDateString");
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    #endregion

    #region Factory Methods
    internal static ScheduledPayment NewScheduledPayment()
    {
      return new ScheduledPayment();
    }

    internal static ScheduledPayment GetScheduledPayment(SafeDataReader dr)
    {
      return new ScheduledPayment(dr);
    }
    #endregion

    #region Constructor

    /// <summary>
    /// Rules are checked straight away, so a new object reports its validity before any edit.
    /// </summary>
    private ScheduledPayment()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private ScheduledPayment(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Data Access
    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);

      // MarkOld clears the new and dirty flags, so a freshly loaded payment is not written back
      // unless it is edited.
      MarkOld();

      ValidationRules.CheckRules();

      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _parentIrbillid = dr.GetInt32("Parent_IRBillID");
      _childIrbillid = dr.GetInt32("Child_IRBillID");
      _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
      _amount = dr.GetDecimal("Amount");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion

    #region Insert
    /// <summary>
    /// Skips clean objects. After the insert, MarkOld sends later saves of this object through
    /// Update.
    /// </summary>
    internal void Insert(SqlTransaction tr, IRBill parent)
    {
      if (!IsDirty) return;

      ExecuteInsert(tr, parent);

      MarkOld();

      UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, IRBill parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandTimeout = 0;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddIRBillScheduledPayment";

        AddInsertParameters(cm, parent);

        cm.ExecuteNonQuery();
        // The procedure's @NewID output becomes the object's Id and identity value.
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, IRBill parent)
    {
      // The parent's current ID overwrites ParentIrbillid before it is sent, so any value set
      // through the property is replaced on insert.
      _parentIrbillid = parent.ID;
      cm.Parameters.AddWithValue("@Parent_IRBillID", _parentIrbillid);
      cm.Parameters.AddWithValue("@Child_IRBillID", _childIrbillid);
      cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
      cm.Parameters.AddWithValue("@Amount", _amount);
      // add output parameters
      cm.Parameters.AddWithValue("@NewID", _id);
      cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
    }
    #endregion

    #region Update
    /// <summary>
    /// Sends every field, including the stored ParentIrbillid, to the update procedure, then clears
    /// the dirty state.
    /// </summary>
    internal void Update(SqlTransaction tr, IRBill parent)
    {
      if (!IsDirty) return;

      if (base.IsDirty)
      {
        ExecuteUpdate(tr, parent);
        MarkOld();
      }

      UpdateChildren(tr);
    }

    private void ExecuteUpdate(SqlTransaction tr, IRBill parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandTimeout = 0;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateIRBillScheduledPayment";

        AddUpdateParameters(cm, parent);

        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, IRBill parent)
    {
      cm.Parameters.AddWithValue("@ID", _id);
      cm.Parameters.AddWithValue("@Parent_IRBillID", _parentIrbillid);
      cm.Parameters.AddWithValue("@Child_IRBillID", _childIrbillid);
      cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
      cm.Parameters.AddWithValue("@Amount", _amount);
    }

    private void UpdateChildren(SqlTransaction tr)
    {
    }
    #endregion

    #region DeleteSelf

    /// <summary>
    /// A new payment was never written, so there is nothing to delete. After the delete, MarkNew
    /// lets the same object be inserted again if it is reused.
    /// </summary>
    internal void DeleteSelf(SqlTransaction tr)
    {
      if (!IsDirty) return;
      if (IsNew) return;

      ExecuteDelete(tr);
      // tell the business object it's new again so it can be reused
      MarkNew();
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteScheduledPayment";
        cm.Parameters.AddWithValue("@ID", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
