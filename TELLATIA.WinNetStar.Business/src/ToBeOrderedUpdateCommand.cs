/*
 * Runs one of three stored procedures for an integer-keyed to-be-ordered row inside one
 * transaction, picked by the stored command code. DataPortal_Execute opens a connection, begins
 * the transaction, dispatches on the code and commits, rolling back and rethrowing on any
 * exception. A code other than 1, 2 or 3 runs nothing and commits an empty transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class ToBeOrderedUpdateCommand : CommandBase
    {
        private int _command = 0;

        private int _id = 0;
        private int _poid = 0;
        private int _podid = 0;
        private int _irid = 0;
        private int _irdid = 0;

        /// <summary>
        /// Command 1 reads id, poid and podid; command 2 reads only poid; command 3 reads podid,
        /// irid and irdid.
        /// </summary>
        private ToBeOrderedUpdateCommand(int id, int poid, int podid, int irid, int irdid, int command)
        {
            _id = id;
            _poid = poid;
            _podid = podid;
            _irid = irid;
            _irdid = irdid;
            _command = command;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // 1 calls ExecuteUpdateToBeOrderedPO, 2 calls ExecuteVoidToBeOrdered, 3 calls
                    // ExecuteUpdateToBeOrderedIR, all on the same transaction.
                    switch (_command)
                    {
                        case 1: ToBeOrderedUpdatePO(tr); break;
                        case 2: VoidItem(tr); break;
                        case 3: ToBeOrderedUpdateIR(tr); break;
                    }               
                    tr.Commit();
                }
                catch
                {
                    // Undoes whatever the chosen procedure wrote, then rethrows the original
                    // exception unchanged.
                    tr.Rollback();
                    throw;
                }
            }

        }

        /// <summary>
        /// Sends the row key with the purchase order and detail ids.
        /// </summary>
        private void ToBeOrderedUpdatePO(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteUpdateToBeOrderedPO";
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", _id);
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", _poid);
                cm.Parameters.AddWithValue("@PurchaseOrderDetail_ID", _podid);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends no to-be-ordered key, only the purchase order detail id with the bill ids, so the
        /// procedure receives just those three values to identify what it updates.
        /// </summary>
        private void ToBeOrderedUpdateIR(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteUpdateToBeOrderedIR";
                cm.Parameters.AddWithValue("@PurchaseOrderDetail_ID", _podid);
                cm.Parameters.AddWithValue("@IRBill_ID", _irid);
                cm.Parameters.AddWithValue("@IRBillDetail_ID", _irdid);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends only the purchase order id, not the row key.
        /// </summary>
        private void VoidItem(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteVoidToBeOrdered";
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", _poid);

                cm.ExecuteNonQuery();
            }
        }
    }
}
