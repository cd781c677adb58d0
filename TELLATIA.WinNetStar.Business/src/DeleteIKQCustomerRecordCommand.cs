/*
 * Deletes the customer record for an IKQ id by running the DeleteIKQCustomerRecord stored
 * procedure inside a database transaction. Callers use the static DeleteIKQCustomerRecord, which
 * wraps the id in a private command instance and hands it to the CSLA data portal, which in turn
 * calls DataPortal_Execute.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DeleteIKQCustomerRecordCommand : CommandBase
    {
        int IKQID;

        public static void DeleteIKQCustomerRecord( int ikqid) 
        { 
            DeleteIKQCustomerRecordCommand obj = new DeleteIKQCustomerRecordCommand( ikqid); 
            DataPortal.Execute(obj); 
        }

        private DeleteIKQCustomerRecordCommand(int ikqid)
        {
            IKQID = ikqid;
        }

        /// <summary>
        /// Commits only if the procedure completes. Any exception rolls the transaction back and is
        /// rethrown with its original stack trace.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new
            SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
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

        private void ExecuteCommand(
          SqlTransaction tr)
        {
            using (SqlCommand cm =
              tr.Connection.CreateCommand())
            {
              
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteIKQCustomerRecord";
                cm.Parameters.AddWithValue("@IKQID", IKQID);
                // A timeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.ExecuteNonQuery();
            }
        }

    }
}
