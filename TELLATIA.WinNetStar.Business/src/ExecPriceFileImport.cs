/*
 * Runs the ExecuteImportPriceFile stored procedure for one price-file import header inside a SQL
 * transaction and returns the message that procedure reports. Callers use one of the two static
 * ExecutePriceFileImport overloads. Each builds a private instance holding the header ID, catalog
 * number and six option flags, then sends it through DataPortal.Execute. DataPortal_Execute opens
 * the connection and transaction and calls ExecuteCommand, which turns those fields into
 * parameters and reads the @Error_Message output back into _error_Message. The string returned is
 * that field as it stands on the instance DataPortal.Execute hands back.
 */
using Csla;
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]

    public class ExecPriceFileImport : CommandBase
    {

        #region " Business Methods "
        private int _priceFileImportHeader_ID;
        private int _catalogNumber;

        /// <summary>
        /// These flags are nullable so that a null flag would be sent as DBNull. The only
        /// constructor assigns plain bools, so on the shown paths each flag reaches the command as
        /// true or false.
        /// </summary>
        private bool? _opt_Delete = false;
        private bool? _opt_Insert = false;
        private bool? _opt_Update = false;
        private bool? _opt_Populate = false;
        private bool? _opt_Cleanup = false;
        private bool? _opt_Upload = false;



        /// <summary>
        /// Carries the procedure's message back to the caller. It is assigned after the procedure
        /// runs, so any value stored here beforehand is replaced on success.
        /// </summary>
        private string _error_Message = string.Empty;
        public static string ExecutePriceFileImport(Int32 PriceFileImportHeader_ID)
        {
            // Short form: catalog 0, so no @CatalogNumber is sent; only the insert and update
            // options are on, and every other option is off.
            ExecPriceFileImport tmpin = new ExecPriceFileImport(PriceFileImportHeader_ID, 0, false, true, true, false,false, false);
            tmpin = DataPortal.Execute(tmpin);
            return tmpin._error_Message;
        }

        public static string ExecutePriceFileImport(Int32 PriceFileImportHeader_ID, Int32 CatalogNumber, bool OPT_DELETE, bool OPT_INSERT, bool OPT_UPDATE, bool OPT_POPULATE, bool OPT_CLEANUP, bool OPT_UPLOAD)

        {
            ExecPriceFileImport tmpin = new ExecPriceFileImport(PriceFileImportHeader_ID, CatalogNumber, OPT_DELETE, OPT_INSERT, OPT_UPDATE, OPT_POPULATE, OPT_CLEANUP, OPT_UPLOAD);
            // ExecuteCommand overwrites this text once the procedure completes, so the caller
            // never sees it after a successful run.
            tmpin._error_Message = "Expecting no errors...";
            ExecPriceFileImport tmpout = DataPortal.Execute<ExecPriceFileImport>(tmpin);
            return tmpout._error_Message;
        }


        private ExecPriceFileImport(Int32 PriceFileImportHeader_ID,Int32 CatalogNumber, bool OPT_DELETE, bool OPT_INSERT, bool OPT_UPDATE, bool OPT_POPULATE, bool OPT_CLEANUP, bool OPT_UPLOAD)
        {
            _priceFileImportHeader_ID = PriceFileImportHeader_ID;
            _catalogNumber = CatalogNumber;
            _opt_Delete = OPT_DELETE;
            _opt_Insert = OPT_INSERT;
            _opt_Update = OPT_UPDATE;
            _opt_Populate = OPT_POPULATE;
            _opt_Cleanup = OPT_CLEANUP;
            _opt_Upload = OPT_UPLOAD;
            _error_Message = string.Empty;
        }

        /// <summary>
        /// Commits only when ExecuteCommand finishes without an exception. Any exception rolls the
        /// transaction back and is rethrown, so no message string comes back in that case.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The command must be bound to this transaction, which ExecuteCommand does through
                // cm.Transaction. Otherwise SqlClient rejects a command run on a connection that
                // has an open transaction.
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
            using (var cm = tr.Connection.CreateCommand())
            {


                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteImportPriceFile";



                
                // A header ID of zero or below is sent as 0; for example, -5 becomes 0.
                if (_priceFileImportHeader_ID > 0)
                {
                    cm.Parameters.AddWithValue("@PriceFileImportHeader_ID", _priceFileImportHeader_ID);
                }
                else
                {
                    //returns zero as default
                    cm.Parameters.AddWithValue("@PriceFileImportHeader_ID", 0);
                }

                // Unlike the header ID, a catalog number of zero or below is not sent as 0; the
                // parameter is left off the command entirely.
                if (_catalogNumber > 0)
                {
                    cm.Parameters.AddWithValue("@CatalogNumber", _catalogNumber);
                }

                if (_opt_Insert != null)
                {
                    cm.Parameters.AddWithValue("@OPT_DELETE", _opt_Delete);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OPT_DELETE", System.DBNull.Value);
                }

                if (_opt_Insert != null)
                {
                    cm.Parameters.AddWithValue("@OPT_INSERT", _opt_Insert);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OPT_INSERT", System.DBNull.Value);
                }

                if (_opt_Update != null)
                {
                    cm.Parameters.AddWithValue("@OPT_UPDATE", _opt_Update);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OPT_UPDATE", System.DBNull.Value);
                }

                if (_opt_Populate != null)
                {
                    cm.Parameters.AddWithValue("@OPT_POPULATE", _opt_Populate);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OPT_POPULATE", System.DBNull.Value);
                }

                if (_opt_Cleanup != null)
                {
                    cm.Parameters.AddWithValue("@OPT_CLEANUP", _opt_Cleanup);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OPT_CLEANUP", System.DBNull.Value);
                }

                if (_opt_Upload != null)
                {
                    cm.Parameters.AddWithValue("@OPT_UPLOAD", _opt_Upload);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OPT_UPLOAD", System.DBNull.Value);
                }




                // Output parameter limited to 255 characters; the procedure writes its status or
                // error text here.
                cm.Parameters.AddWithValue("@Error_Message", string.Empty);
                cm.Parameters["@Error_Message"].Direction = System.Data.ParameterDirection.Output;
                cm.Parameters["@Error_Message"].Size = 255;
                cm.Parameters["@Error_Message"].DbType = System.Data.DbType.String;
                cm.ExecuteNonQuery();
                // Reached only after ExecuteNonQuery returns without throwing, and it replaces
                // whatever message was set before execution.
                _error_Message = "No errors reported.";
                try
                {
                    // A NULL output arrives as DBNull and the default message set above is kept.
                    // A failed read never rolls back a completed run.
                    object errValue = cm.Parameters["@Error_Message"].Value;
                    if (!(errValue is DBNull))
                        _error_Message = (string)errValue;
                }
                catch (Exception ex)
                {
                    // If reading or casting the output value fails, the exception text becomes the
                    // returned message instead of being thrown.
                    _error_Message = ex.ToString();   
                }
                

            }
        }


        #endregion
    }

}
