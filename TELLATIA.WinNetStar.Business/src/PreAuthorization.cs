/*
 * Deletes one stored record by request ID through the data portal. Delete wraps the ID in a
 * PreAuthorization and sends it to DataPortal.Update, which runs DataPortal_Update and, through
 * it, the DeleteFreewayAuth procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PreAuthorization
    {
        private string _requestID = string.Empty;

        private PreAuthorization(string requestID)
        {
            _requestID = requestID;
        }

        public static void Delete(string requestID)
        {
            // The object only carries the request ID; it is serializable so it can reach a remote
            // data portal.
            DataPortal.Update<PreAuthorization>(new PreAuthorization(requestID));
        }

        private void DataPortal_Update()
        {
            using (SqlConnection cn =
                new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A CommandTimeout of 0 removes the command's time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "DeleteFreewayAuth";

                    cm.Parameters.AddWithValue("@RequestID", _requestID);
                    cm.ExecuteNonQuery();
                }
            }
        }
    }
}
