/*
 * Runs the ExecuteCopySourcePricingToLocation stored procedure for one source ID and one location
 * ID inside a single SQL transaction, and hands back the procedure's message text. The static
 * method builds the command object and passes it through the CSLA data portal, which calls
 * DataPortal_Execute. That method opens the connection and transaction, then calls ExecuteCommand,
 * and commits only if ExecuteCommand returns normally. The message field is the only result
 * carried back: it gets a placeholder before the portal call, is overwritten after the procedure
 * runs, and is read from the object the portal returns.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ExecCopySourcePricingToLocation : CommandBase
    {
        private int _from_SourceID;
        private int _to_Location_Id;
        private string _error_Message = string.Empty;

        public static string ExecuteCopySourcePricingToLocation(int From_SourceID, int To_LocationID)
        {
            ExecCopySourcePricingToLocation cmd = new ExecCopySourcePricingToLocation(From_SourceID, To_LocationID);
            cmd._error_Message = "Expecting no errors...";
            // The portal can return a different instance from the one passed in, so the result has
            // to be read from the returned object.
            cmd = DataPortal.Execute(cmd);
            return cmd._error_Message;
        }

        #region Constructor
        /// <summary>
        /// Private, so callers go through ExecuteCopySourcePricingToLocation; the message is reset
        /// here and then replaced with the placeholder by the static method.
        /// </summary>
        private ExecCopySourcePricingToLocation(int From_SourceID, int To_LocationID)
        {
            _from_SourceID = From_SourceID;
            _to_Location_Id = To_LocationID;
            _error_Message = string.Empty;
        }
        #endregion Constructor

        #region DataPortal Execution
        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn =
              new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The transaction is passed down to ExecuteCommand, which must attach it to its
                // SqlCommand because the connection already has a pending transaction.
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        // do the transactional updates
                        ExecuteCommand(tr);
                        // commit the transaction
                        tr.Commit();
                    }
                    catch
                    {
                        // something went wrong, rollback the transaction
                        tr.Rollback();
                        // Rethrowing after rollback lets the failure reach the caller of the
                        // portal instead of looking like a success.
                        throw;
                    }
                }
            }
        }
        #endregion DataPortal Execution

        /// <summary>Executes the command.</summary>

        /// <param name="tr">The Transaction.</param>

        private void ExecuteCommand(SqlTransaction tr)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "ExecuteCopySourcePricingToLocation";
                cmd.Parameters.AddWithValue("@From_SourceID", _from_SourceID);
                cmd.Parameters.AddWithValue("@To_Location_ID", _to_Location_Id);
                // The user name comes from the CSLA application context, so it reflects whoever
                // the portal runs the command as.
                cmd.Parameters.AddWithValue("@Last_Modified_By",
                  Csla.ApplicationContext.User.Identity.Name);
                cmd.Parameters.AddWithValue("@Last_Modified_Date", DateTime.Now);

                cmd.Parameters.AddWithValue("@New_SourceID", 0).Direction =
                    System.Data.ParameterDirection.Output;
                cmd.Parameters["@New_SourceID"].DbType = System.Data.DbType.Int32;

                cmd.Parameters.AddWithValue("@Error_Message", string.Empty).Direction =
                    System.Data.ParameterDirection.Output;
                // Output strings need a size; a message longer than 255 characters comes back cut
                // to that length.
                cmd.Parameters["@Error_Message"].Size = 255;
                cmd.Parameters["@Error_Message"].DbType = System.Data.DbType.String;

                cmd.ExecuteNonQuery();
                _error_Message = "No errors reported.";
                try
                {
                    // If the procedure leaves the output as DBNull, the default message set above
                    // is kept.
                    object errValue = cmd.Parameters["@Error_Message"].Value;
                    if (!(errValue is DBNull))
                        _error_Message = (string)errValue;
                }
                catch (Exception ex)
                {
                    // If the output holds something other than a string, the cast fails and the
                    // exception text becomes the returned message.
                    _error_Message = ex.ToString();
                }
            }
        }
    }
}
