/*
 * Runs the CreateSupplierBalance stored procedure for one company, party and through-date inside
 * one SQL transaction. The static CreateSupplierBalance builds the command and passes it to the
 * CSLA data portal, which calls DataPortal_Execute. That method opens a connection, starts the
 * transaction and hands it to the private overload that issues the call. It commits if the call
 * succeeds and rolls back if it throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{

    [Serializable()]
    public class CreateSupplierBalanceCommand : Csla.CommandBase
    {
        private int _CompanyID;
        private int _PartyID;

        public static void CreateSupplierBalance(int companyid, int partyid, DateTime thrudate)
        {
            var cmd = new CreateSupplierBalanceCommand(companyid, partyid, thrudate);
            Csla.DataPortal.Execute<CreateSupplierBalanceCommand>(cmd);
        }

        /// <summary>
        /// Defaults to today, but the only constructor always replaces it with the caller's date.
        /// </summary>
        private DateTime _ThruDate = DateTime.Today;
        private CreateSupplierBalanceCommand(int companyid, int partyid, DateTime thrudate)
        {
            _CompanyID = companyid;
            _PartyID = partyid;
            _ThruDate = thrudate;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    CreateSupplierBalance(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    // The procedure's partial work is undone and the original exception goes back
                    // to the data portal caller.
                    throw;
                }
            }
        }

        private void CreateSupplierBalance(SqlTransaction tr)
        {
                      using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                // ADO.NET refuses to run a command on a connection with a pending local
                // transaction unless the command is enlisted in that transaction.
                cmd.Transaction = tr;
                // Zero removes the command timeout, so a long balance run waits until it finishes.
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.CommandText = "CreateSupplierBalance";
                cmd.Parameters.AddWithValue("@CompanyID", _CompanyID);
                cmd.Parameters.AddWithValue("@PartyID", _PartyID);
                cmd.Parameters.AddWithValue("@ThruDate", _ThruDate);
                cmd.ExecuteNonQuery();
            }
        }

        
    }
}
