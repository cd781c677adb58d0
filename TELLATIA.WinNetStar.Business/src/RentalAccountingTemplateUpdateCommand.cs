/*
 * Runs one stored procedure for the template ID given to the constructor, inside its own
 * transaction that commits on success and rolls back on failure. CSLA's data portal calls
 * DataPortal_Execute to run it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalAccountingTemplateUpdateCommand : CommandBase
    {
        private Int32 _templateID;

        public RentalAccountingTemplateUpdateCommand(Int32 templateid)
            : base()
        {
            _templateID = templateid;
        }

        protected override void DataPortal_Execute()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                var tr = cn.BeginTransaction();
                try
                {
                    UpdateRates(tr);
                    tr.Commit();
                }
                catch
                {
                    // Undo any partial changes from the procedure, then rethrow the original
                    // exception to the caller.
                    tr.Rollback();
                    throw;
                }
            }
        }

        void UpdateRates(SqlTransaction tr)
        {
            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                // Zero means no time limit in ADO.NET, so a long run is not cut off after the
                // default 30 seconds.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "ExecuteRentalAccountingTemplateUpdateCommand";
                cmd.Parameters.AddWithValue("@TemplateID", _templateID);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
