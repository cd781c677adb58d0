/*
 * Runs one of three stored procedures for a Guid-keyed to-be-ordered row inside one transaction,
 * chosen by the integer command code stored in the object. DataPortal_Execute opens a connection,
 * begins the transaction, dispatches on the code and commits. Any exception rolls the transaction
 * back and is rethrown to the caller. A code other than 1, 2 or 3 runs no procedure and commits an
 * empty transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class ToBeOrderedNewUpdateCommand : CommandBase
    {
        private int _command = 0;
        
        private int _newid = 0;
        private int _newdetailid = 0;
        private decimal _qty = 0.0M;

        private int _irbillid = 0;
        private int _irbilldetailid = 0;
        private int _podid = 0;

        private Guid _id = Guid.Empty;

        /// <summary>
        /// Command 1 reads id, newid, newdetailid and qty; command 3 reads id, qty, podid, irbillid
        /// and irbilldetailid; command 2 reads none of the fields.
        /// </summary>
        private ToBeOrderedNewUpdateCommand(Guid id, int newid, int newdetailid, decimal qty, int command, int podid, int irbillid, int irbilldetailid)
        {
            _id = id;
            _newid = newid;
            _newdetailid = newdetailid;
            _qty = qty;
            _command = command;

            _podid = podid;
            _irbillid = irbillid;
            _irbilldetailid = irbilldetailid;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // 1 calls UpdateToBeOrderedNew, 2 calls ExecuteVoidToBeOrdered, 3 calls
                    // ExecuteAddToBeOrderedNewIR, all sharing tr so they commit or roll back
                    // together.
                    switch (_command)
                    {
                        case 1: ToBeOrderedUpdateIR(tr); break;
                        case 2: VoidItem(tr); break;
                        case 3: ToBeOrderedAddIR(tr); break;
                    }
                    tr.Commit();
                }
                catch
                {
                    // Rolls back before the bare throw, which rethrows the original exception with
                    // its stack trace.
                    tr.Rollback();
                    throw;
                }
            }

        }

        /// <summary>
        /// Sends the Guid key with the new document ids and quantity; the command must carry tr
        /// because the connection has an open transaction.
        /// </summary>
        private void ToBeOrderedUpdateIR(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateToBeOrderedNew";
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", _id);
                cm.Parameters.AddWithValue("@NewDocument_ID", _newid);
                cm.Parameters.AddWithValue("@NewDocumentDetail_ID", _newdetailid);
                cm.Parameters.AddWithValue("@Quantity", _qty);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the Guid key and quantity with the purchase order detail and receiving bill ids;
        /// CommandTimeout 0 lets it run without a time limit.
        /// </summary>
        private void ToBeOrderedAddIR(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteAddToBeOrderedNewIR";
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", _id);
                cm.Parameters.AddWithValue("@Quantity", _qty);
                cm.Parameters.AddWithValue("@PurchaseOrderDetail_ID", _podid);
                cm.Parameters.AddWithValue("@IRBill_ID", _irbillid);
                cm.Parameters.AddWithValue("@IRBillDetail_ID", _irbilldetailid);

                cm.ExecuteNonQuery();
            }
        }

        private void VoidItem(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteVoidToBeOrdered";

                cm.ExecuteNonQuery();
            }
        }

    }
}
