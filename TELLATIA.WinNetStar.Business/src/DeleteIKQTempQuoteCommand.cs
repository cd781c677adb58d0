/*
 * Deletes a temporary quote for an IKQ id via the DeleteIKQTempQuote stored procedure within a
 * single transaction. Calling the static DeleteIKQTempQuote creates a private command instance
 * carrying the id and passes it to the CSLA data portal, which runs DataPortal_Execute.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DeleteIKQTempQuoteCommand : CommandBase
    {
        int IKQID;

        public static void DeleteIKQTempQuote( int ikqid) 
        { 
            DeleteIKQTempQuoteCommand obj = new DeleteIKQTempQuoteCommand( ikqid); 
            DataPortal.Execute(obj); 
        }

        private DeleteIKQTempQuoteCommand(int ikqid)
        {
            IKQID = ikqid;
        }

        /// <summary>
        /// If the procedure fails, the transaction is rolled back before the exception propagates,
        /// so nothing is committed.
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
                cm.CommandText = "DeleteIKQTempQuote";
                cm.Parameters.AddWithValue("@IKQID", IKQID);
                // A timeout of 0 removes the time limit on the procedure call.
                cm.CommandTimeout = 0;
                cm.ExecuteNonQuery();
            }
        }

    }
}
