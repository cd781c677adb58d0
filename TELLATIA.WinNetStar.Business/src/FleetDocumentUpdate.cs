/*
 * Writes changes to one document record inside a database transaction. Callers use the static
 * UpdateDocument, which packs its five arguments into a private instance and runs it through the
 * CSLA data portal. DataPortal_Execute opens the connection and transaction, and ExecuteCommand
 * sends the values to the ExecuteUpdateFleetDocument procedure together with the current user's
 * name and time.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FleetDocumentUpdate : CommandBase
    {

        private int DocumentID = 0;

        /// <summary>
        /// Returns nothing. A failure in the procedure surfaces as an exception after the
        /// transaction has been rolled back.
        /// </summary>
        public static void UpdateDocument(int documentid, string purchasetype, string cardnumber, bool mfgcreditapproved, string authcode)
        {
            DataPortal.Execute(new FleetDocumentUpdate(documentid, purchasetype, cardnumber, mfgcreditapproved, authcode));
        }

        private string Purchasetype = string.Empty;
        private string Cardnumber = string.Empty;
        /// <summary>
        /// These defaults never reach the database, because the only constructor overwrites every
        /// field. A null string argument becomes a parameter with a null value, which counts as not
        /// supplied, so the call then fails.
        /// </summary>
        private bool MfgCreditApproved = true;
        private string Authcode = string.Empty;

        private FleetDocumentUpdate(int documentid, string purchasetype, string cardnumber, bool mfgcreditapproved, string authcode)
        {
            DocumentID = documentid;
            Purchasetype = purchasetype;
            Cardnumber = cardnumber;
            MfgCreditApproved = mfgcreditapproved;
            Authcode = authcode;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Commit runs only when ExecuteCommand completes. Any exception rolls the
                // transaction back and is rethrown unchanged to the caller.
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
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteUpdateFleetDocument";
                cm.Parameters.AddWithValue("@DocumentID", DocumentID);
                cm.Parameters.AddWithValue("@PurchaseType", Purchasetype);
                cm.Parameters.AddWithValue("@Cardnumber", Cardnumber);
                cm.Parameters.AddWithValue("@MFGCreditApproved", MfgCreditApproved);
                cm.Parameters.AddWithValue("@Authcode", Authcode);
                cm.Parameters.AddWithValue("@LastModifiedBy", ApplicationContext.User.Identity.Name);
                // DateTime.Now gives local time on whichever machine runs DataPortal_Execute, not
                // necessarily the client's.
                cm.Parameters.AddWithValue("@LastModifiedDate", DateTime.Now);
                cm.ExecuteNonQuery();
            }
        }
    }
}
