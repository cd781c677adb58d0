/*
 * Deletes a quote for an IKQ id through the DeleteIKQQuote stored procedure, run in its own
 * transaction. The static DeleteIKQQuote is the only entry point: it builds a private command
 * holding the id, and DataPortal.Execute then invokes DataPortal_Execute.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DeleteIKQQuoteCommand : CommandBase
    {
        int IKQID;

        public static void DeleteIKQQuote( int ikqid) 
        { 
            DeleteIKQQuoteCommand obj = new DeleteIKQQuoteCommand( ikqid); 
            DataPortal.Execute(obj); 
        }

        private DeleteIKQQuoteCommand(int ikqid)
        {
            IKQID = ikqid;
        }

        /// <summary>
        /// The procedure's work is committed only on success. On any exception the transaction is
        /// rolled back and the same exception is rethrown.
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
                cm.CommandText = "DeleteIKQQuote";
                cm.Parameters.AddWithValue("@IKQID", IKQID);
                // With a timeout of 0, the call waits for the procedure however long it runs.
                cm.CommandTimeout = 0;
                cm.ExecuteNonQuery();
            }
        }

    }
}
