/*
 * Writes a Farm Plan authorization number and flag onto an existing POS or service document as a
 * CSLA command. UpdateDocument maps the document type to a command code, 1 for product credit and
 * POS or 2 for service, builds the command and hands it to DataPortal.Execute. DataPortal_Execute
 * then opens a connection and transaction and runs the stored procedure for that code. The
 * procedure either commits or is rolled back and the error rethrown.
 */
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSLA's data portal may serialize the command to run it on a remote server, so the fields
    /// must be serializable.
    /// </summary>
    [System.Serializable()]
    public class FarmPlanUpdateDocument : CommandBase
    {
        public static void UpdateDocument(System.Guid documentlinkid, string authorizationnumber, int documenttypeid, bool documentflag)
        {
            // Any other document type matches no case and returns silently without touching the
            // database.
            switch (documenttypeid)
            {
                case (int)Document.DocumentTypeInfo.eServiceSold:
                    UpdateServiceDocument(documentlinkid, authorizationnumber, documentflag);
                    break;
                // Product credit documents share the POS stored procedure.
                case (int)Document.DocumentTypeInfo.eProductCredit:
                case (int)Document.DocumentTypeInfo.ePOS:
                    UpdatePOSDocument(documentlinkid, authorizationnumber, documentflag);
                    break;
            }
        }

        private static void UpdatePOSDocument(System.Guid documentlinkid, string authorizationnumber, bool documentflag)
        {
            DataPortal.Execute<FarmPlanUpdateDocument>(new FarmPlanUpdateDocument(documentlinkid, authorizationnumber, documentflag, 1));
        }

        private static void UpdateServiceDocument(System.Guid documentlinkid, string authorizationnumber, bool documentflag)
        {
            DataPortal.Execute<FarmPlanUpdateDocument>(new FarmPlanUpdateDocument(documentlinkid, authorizationnumber, documentflag, 2));
        }

        private System.Guid _documentLinkId = System.Guid.Empty;
        private string _authorizationNumber = string.Empty;
        /// <summary>
        /// Selects the stored procedure in DataPortal_Execute: 1 runs the POS update, 2 the service
        /// update.
        /// </summary>
        private int _command;
        private bool _documentFlag;

        /// <summary>
        /// Private so that commands are only built by UpdateDocument's helpers with a valid command
        /// code.
        /// </summary>
        private FarmPlanUpdateDocument(System.Guid documentlinkid, string authorizationnumber, bool documentflag, int command)
        {
            _documentLinkId = documentlinkid;
            _authorizationNumber = authorizationnumber;
            _command = command;
            _documentFlag = documentflag;
        }

        protected override void DataPortal_Execute()
        {
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(TELLATIA.WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                System.Data.SqlClient.SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // An unknown command code runs nothing and commits an empty transaction.
                    switch (_command)
                    {
                        case 1:
                            ExecuteUpdatePOSDocument(tr);
                            break;
                        case 2:
                            ExecuteUpdateServiceDocument(tr);
                            break;
                    }
                    tr.Commit();
                }
                catch 
                {
                    // Rolls back any partial update, then the bare throw rethrows the original
                    // exception with its stack trace intact.
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteUpdateServiceDocument(System.Data.SqlClient.SqlTransaction tr)
        {
            using (System.Data.SqlClient.SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateFarmPlanServiceDocument";
                // Both procedures take the same three parameters and differ only in name.
                cm.Parameters.AddWithValue("@DocumentLinkID", _documentLinkId);
                cm.Parameters.AddWithValue("@AuthorizationNumber", _authorizationNumber);
                cm.Parameters.AddWithValue("@DocumentFlag", _documentFlag);
                cm.ExecuteNonQuery();
            }
        }

        private void ExecuteUpdatePOSDocument(System.Data.SqlClient.SqlTransaction tr)
        {
            using (System.Data.SqlClient.SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateFarmPlanPOSDocument";
                cm.Parameters.AddWithValue("@DocumentLinkID", _documentLinkId);
                cm.Parameters.AddWithValue("@AuthorizationNumber", _authorizationNumber);
                cm.Parameters.AddWithValue("@DocumentFlag", _documentFlag);
                cm.ExecuteNonQuery();
            }
        }
    }
}
