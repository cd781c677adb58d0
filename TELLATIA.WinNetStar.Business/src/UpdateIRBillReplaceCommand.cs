/*
 * Runs the ExecuteUpdateIRBillReplace stored procedure once, inside its own transaction. It passes
 * a purchase order line, new and old item IDs, a location, part and description text, and two
 * GUIDs. The static UpdateIRBillReplace method is the only entry point: it builds the command and
 * passes it to the CSLA data portal, which calls DataPortal_Execute. Nothing is returned to the
 * caller, and failures reach it as exceptions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Return::UpdateIRBillReplaceCommand 
  /// </summary>
  [Serializable()]
  public class UpdateIRBillReplaceCommand : CommandBase
  {
    private int PurchaseOrderLineID;
    private int ItemID;
    private int OldItemID;
    private int LocationID;
    private string PartNumber = string.Empty;
    private string Description = string.Empty;
    private Guid CustomerOrderID = Guid.Empty;
    private Guid QuantityCommittedID = Guid.Empty;

    #region create

    public static void UpdateIRBillReplace(int purchaseorderlineid, int itemid, int olditemid, int locationid, string partnumber, string description, Guid customerorderid, Guid quantitycommittedid)
    {
      UpdateIRBillReplaceCommand cmd = new UpdateIRBillReplaceCommand(purchaseorderlineid, itemid, olditemid, locationid, partnumber, description, customerorderid, quantitycommittedid);
      // The command returned by the portal carries no result for the caller.
      cmd = DataPortal.Execute(cmd);
    }

    #endregion

    #region Factory Methods

    //private to force use of factory methods
    private UpdateIRBillReplaceCommand(int purchaseorderlineid, int itemid, int olditemid, int locationid, string partnumber, string description, Guid customerorderid, Guid quantitycommittedid)
    {
      PurchaseOrderLineID = purchaseorderlineid;
      ItemID = itemid;
      OldItemID = olditemid;
      LocationID = locationid;
      PartNumber = partnumber;
      Description = description;
      CustomerOrderID = customerorderid;
      QuantityCommittedID = quantitycommittedid;
    }

    #endregion

    #region Data Access

    protected override void DataPortal_Execute()
    {
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // The transaction is committed only when the procedure finishes without error. Any
        // exception rolls it back and is rethrown unchanged.
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          ExecuteCommand(tr);
          tr.Commit();
        }
        catch
        {
          tr.Rollback();
          throw;
        }
      }
    }

    private void ExecuteCommand(SqlTransaction tr)
    {

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        // A timeout of 0 lets the procedure run without a time limit.
        cm.CommandTimeout = 0;
        cm.CommandText = "ExecuteUpdateIRBillReplace";
        cm.Parameters.AddWithValue("@PurchaseOrderLineID", PurchaseOrderLineID);
        cm.Parameters.AddWithValue("@ItemID", ItemID);
        cm.Parameters.AddWithValue("@OldItemID", OldItemID);
        cm.Parameters.AddWithValue("@LocationID", LocationID);
        cm.Parameters.AddWithValue("@PartNumber", PartNumber);
        cm.Parameters.AddWithValue("@Description", Description);
        cm.Parameters.AddWithValue("@CustomerOrder_ID", CustomerOrderID);
        cm.Parameters.AddWithValue("@QuantityCommitted_ID", QuantityCommittedID);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
