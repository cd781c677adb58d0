/*
 * Runs a wholegood import as a CSLA command and returns a message string. Each static
 * ExecuteWholegoodImport call builds the command object, sends it through DataPortal.Execute, and
 * returns the message text the returned command holds. On the data side, DataPortal_Execute opens
 * a connection and a transaction. ExecuteCommand then calls the ExecuteImportWholegood stored
 * procedure with the header id and the four option flags, and copies the procedure's
 * @Error_Message output into that message.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ExecWholegoodImport : CommandBase
    {
        int _wholegoodImportHeader_ID = 0;
        int _importLocationid = 0;

        public static string ExecuteWholegoodImport( int WholegoodImportHeader_ID)
        {
            // Header-only overload: every option flag is false and the text and date fields are
            // empty, so the procedure runs with all options off.
            ExecWholegoodImport cmd = new ExecWholegoodImport(WholegoodImportHeader_ID, string.Empty, string.Empty, string.Empty, 0, new SmartDate(false), false, false, false, false);
            cmd = DataPortal.Execute(cmd);
            return cmd._error_Message;

        }
        public static string ExecuteWholegoodImport(int WholegoodImportHeader_ID, string Import_Path,
            string Import_Sheet,
            string Import_Username, int Import_LocationID, SmartDate Import_Date,
            bool OPT_INSERT, bool OPT_UPDATE, bool OPT_POPULATE,
            bool OPT_CLEANUP )
        {
            ExecWholegoodImport cmd = new ExecWholegoodImport( WholegoodImportHeader_ID, Import_Path, Import_Sheet, Import_Username, Import_LocationID, Import_Date, OPT_INSERT, OPT_UPDATE, OPT_POPULATE, OPT_CLEANUP);
            cmd._error_Message = "Expecting no errors...";
            cmd = DataPortal.Execute(cmd);
            return cmd._error_Message;

        }

        #region Importing Parameters
        string _importPath = string.Empty;
        string _importSheet = string.Empty;
        string _importUsername = string.Empty;
        SmartDate _importDate = new SmartDate(true);
        bool? _opt_Insert = false;
        bool? _opt_Update = false;
        bool? _opt_Populate = false;
        bool? _opt_Cleanup = false;
        #endregion

        #region Error Finalized Message
        /// <summary>
        /// Result text returned by both static methods; ExecuteCommand sets it after the procedure
        /// runs, so a caller gets either the procedure's output, a default message or exception
        /// text.
        /// </summary>
        string _error_Message = string.Empty;
        #endregion

        private ExecWholegoodImport(int WholegoodImportHeader_ID, string Import_Path,
            string Import_Sheet,
            string Import_Username, int Import_LocationID, SmartDate Import_Date,
            bool OPT_INSERT, bool OPT_UPDATE, bool OPT_POPULATE,
            bool OPT_CLEANUP )
        {
            _wholegoodImportHeader_ID = WholegoodImportHeader_ID;
            _importPath = Import_Path;
            _importSheet = Import_Sheet;
            _importUsername = Import_Username;
            _importLocationid = Import_LocationID;
            _importDate = Import_Date;
            _opt_Insert = OPT_INSERT;
            _opt_Update = OPT_UPDATE;
            _opt_Populate = OPT_POPULATE;
            _opt_Cleanup = OPT_CLEANUP;
            _error_Message = string.Empty;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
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

        private void ExecuteCommand(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // Zero removes the command timeout, so a long import waits for the procedure to
                // finish instead of failing after the default limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteImportWholegood";
                // Any id of zero or below is sent as 0 (for example -3 becomes 0), so the
                // parameter is always present and never negative.
                if (_wholegoodImportHeader_ID > 0)
                {
                    cm.Parameters.AddWithValue("@WholegoodImportHeader_ID", _wholegoodImportHeader_ID);
                }
                else
                {
                    cm.Parameters.AddWithValue("@WholegoodImportHeader_ID", 0);
                }
                // A null flag is sent as DBNull so the procedure sees NULL rather than false; the
                // same pattern repeats for each of the four flags.
                if (_opt_Insert.HasValue)
                    cm.Parameters.AddWithValue("@OPT_INSERT", _opt_Insert);
                else
                    cm.Parameters.AddWithValue("@OPT_INSERT", DBNull.Value);

                if (_opt_Update.HasValue)
                    cm.Parameters.AddWithValue("@OPT_UPDATE", _opt_Update);
                else
                    cm.Parameters.AddWithValue("@OPT_UPDATE", DBNull.Value);

                if (_opt_Populate.HasValue)
                    cm.Parameters.AddWithValue("@OPT_POPULATE", _opt_Populate);
                else
                    cm.Parameters.AddWithValue("@OPT_POPULATE", DBNull.Value);

                if (_opt_Cleanup.HasValue)
                    cm.Parameters.AddWithValue("@OPT_CLEANUP", _opt_Cleanup);
                else
                    cm.Parameters.AddWithValue("@OPT_CLEANUP", DBNull.Value);

                // Output parameter for the procedure's message; a string output needs an explicit
                // Size, and any text longer than 255 characters comes back truncated.
                cm.Parameters.AddWithValue("@Error_Message", string.Empty);
                cm.Parameters["@Error_Message"].Direction = ParameterDirection.Output;
                cm.Parameters["@Error_Message"].Size = 255;
                cm.Parameters["@Error_Message"].DbType = DbType.String;

                cm.ExecuteNonQuery();
                // Default text kept when the procedure leaves @Error_Message as NULL.
                _error_Message = "No errors reported.";

                try
                {
                    // The output value replaces any earlier text, so callers see exactly what the
                    // procedure reported; a NULL output keeps the default message set above.
                    object errValue = cm.Parameters["@Error_Message"].Value;
                    if (!(errValue is DBNull))
                        _error_Message = (string)errValue;
                }
                catch (Exception cex)
                {
                    _error_Message = cex.ToString();
                }

            }

        }



    }
}
