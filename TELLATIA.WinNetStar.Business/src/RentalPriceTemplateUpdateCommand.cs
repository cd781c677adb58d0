using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalPriceTemplateUpdateCommand : CommandBase
    {
        private Int32 _templateID;

        public RentalPriceTemplateUpdateCommand(Int32 templateid)
            : base()
        {
            _templateID = templateid;
        }

        protected override void DataPortal_Execute()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The whole wholegood update runs in one transaction, so a failure rolls back every
                // change it made.
                var tr = cn.BeginTransaction();
                try
                {
                    UpdateWholegoods(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    // The original exception is rethrown after the rollback so the caller sees the
                    // failure.
                    throw;
                }
            }
        }

        void UpdateWholegoods(SqlTransaction tr)
        {
            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                // Zero means no time limit; applying a template to its wholegoods can run as long as
                // the procedure needs.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "ExecuteRentalPriceTemplateUpdateCommand";
                cmd.Parameters.AddWithValue("@TemplateID", _templateID);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
