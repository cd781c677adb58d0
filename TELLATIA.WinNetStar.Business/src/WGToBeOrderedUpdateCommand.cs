/*
 * Runs one of two stored procedures on to-be-ordered records, each inside its own transaction.
 * UpdateWGToBeOrdered passes a POS document detail id and a purchase order id to
 * ExecuteUpdateToBeOrdered, and VoidWGToBeOrdered passes only a purchase order id to
 * ExecuteVoidToBeOrdered. Each static method builds the command with an id, a purchase order id
 * and a command number. The data portal then calls DataPortal_Execute, which chooses the procedure
 * from that number, commits on success, and rolls back and rethrows on any error.
 */
using System;
using Csla;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WGToBeOrderedUpdateCommand : CommandBase
    {
        /// <summary>
        /// Holds the UpdateCommand value as an int; it is set once in the constructor.
        /// </summary>
        private int _command;
        private int _id;
        private int _poid;

        // Same numbers as ToBeOrderedUpdateCommand's commands: 1 links a purchase order, 2 voids.
        private enum UpdateCommand
        {
            ePosted = 1,
            eVoid = 2
        }

        public static void UpdateWGToBeOrdered(int posdocumentdetailid, int purchaseorderid)
        {
            WGToBeOrderedUpdateCommand cmd = new WGToBeOrderedUpdateCommand(posdocumentdetailid,purchaseorderid,(int)UpdateCommand.ePosted);
            DataPortal.Execute(cmd);
        }

        public static void VoidWGToBeOrdered(int purchaseorderid)
        {
            // The void path passes 0 for the detail id because only the purchase order id is sent
            // to the procedure.
            WGToBeOrderedUpdateCommand cmd = new WGToBeOrderedUpdateCommand(0, purchaseorderid, (int)UpdateCommand.eVoid);
            DataPortal.Execute(cmd);
        }



        /// <summary>
        /// Private so commands are built only by the two static methods, which always pass 1 or 2.
        /// </summary>
        private WGToBeOrderedUpdateCommand(int id,int poid, int command)
        {
            _id = id;
            _poid = poid;
            _command = command;
        }
        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Both procedures run inside this transaction, so a failure leaves no partial
                // change.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Any number other than 1 or 2 matches no case, so nothing runs and the empty
                    // transaction is committed.
                    switch (_command)
                    {
                        case (int)UpdateCommand.ePosted:
                            WGToBeOrderedUpdate(tr);
                            break;
                        case (int)UpdateCommand.eVoid:
                            VoidItem(tr);
                            break;
                    }
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    // A bare throw rethrows the original exception with its stack trace after the
                    // rollback.
                    throw;
                }
            }
        }
        private void WGToBeOrderedUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandText = "ExecuteUpdateToBeOrdered";
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _id);
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", _poid);
                cm.ExecuteNonQuery();
            }
        }

        private void VoidItem(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandText = "ExecuteVoidToBeOrdered";
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", _poid);
                cm.ExecuteNonQuery();
            }
        }
    }
}
