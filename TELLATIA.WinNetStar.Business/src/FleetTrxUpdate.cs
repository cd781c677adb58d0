/*
 * Looks up three text values for a pair of document IDs through output parameters of the
 * GetFleetTrxUpdates stored procedure. The caller builds the command with the two IDs and runs it
 * through the data portal, which calls DataPortal_Execute. That method opens a transaction and
 * lets UpdateFleetTrx run the procedure, copy the outputs into the public fields and then commit.
 * The three fields therefore hold results, not inputs, after execution.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FleetTrxUpdate : CommandBase
    {
        private int _posdocumentid = 0;
        private int _servicedocumentid = 0;

        /// <summary>
        /// Only the two IDs are sent to the procedure; nothing else is needed before execution.
        /// </summary>
        public FleetTrxUpdate(int posdocumentid, int servicedocumentid)
        {
            _posdocumentid = posdocumentid;
            _servicedocumentid = servicedocumentid;
        }

        /// <summary>
        /// Any value set here before execution is not sent: the parameters are output-only and
        /// their values are replaced by what the procedure returns.
        /// </summary>
        public string CustomerPO = string.Empty;
        public string WholegoodSerialNumber = string.Empty;
        public string WholegoodFleetNumber = string.Empty;

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    UpdateFleetTrx(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void UpdateFleetTrx(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetFleetTrxUpdates";
                cm.Parameters.AddWithValue("@POSDocumentID", _posdocumentid);
                cm.Parameters.AddWithValue("@ServiceDocumentID", _servicedocumentid);

                cm.Parameters.AddWithValue("@CustomerPO", CustomerPO);
                // AddWithValue only creates the parameter. Setting it to Output, 50 characters and
                // string type means the procedure must assign it, and longer values are cut to 50
                // characters.
                cm.Parameters[ "@CustomerPO"].Direction = ParameterDirection.Output;
                cm.Parameters["@CustomerPO"].Size = 50;
                cm.Parameters["@CustomerPO"].DbType = DbType.String;
                cm.Parameters.AddWithValue("@WholegoodFleetNumber", WholegoodFleetNumber);
                cm.Parameters["@WholegoodFleetNumber"].Direction = ParameterDirection.Output;
                cm.Parameters["@WholegoodFleetNumber"].Size = 50;
                cm.Parameters["@WholegoodFleetNumber"].DbType = DbType.String;
                cm.Parameters.AddWithValue("@WholegoodSerialNumber", WholegoodSerialNumber);
                cm.Parameters["@WholegoodSerialNumber"].Direction = ParameterDirection.Output;
                cm.Parameters["@WholegoodSerialNumber"].Size = 50;
                cm.Parameters["@WholegoodSerialNumber"].DbType = DbType.String;

                cm.ExecuteNonQuery();
                // The casts need non-NULL outputs. A NULL comes back as DBNull, the cast throws,
                // and DataPortal_Execute rolls back and rethrows, so the fields can then be only
                // partly updated.
                CustomerPO = (string)cm.Parameters["@CustomerPO"].Value;
                WholegoodFleetNumber = (string)cm.Parameters["@WholegoodFleetNumber"].Value;
                WholegoodSerialNumber = (string)cm.Parameters["@WholegoodSerialNumber"].Value;
            }
        }
    }
}
