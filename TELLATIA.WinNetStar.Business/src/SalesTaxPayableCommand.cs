/*
 * Calls one stored procedure on the application database with a document id and a binary list of
 * ids, and returns no result. The constructor stores both values, and they are only read when
 * DataPortal_Execute runs the call over its own connection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Csla;
 
namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
    public class SalesTaxPayableCommand : CommandBase
    {
        private int _documentId;
        private byte[] _ids;


        public SalesTaxPayableCommand(
          int documentid, byte[] ids)
        {
            _documentId = documentid;
            _ids = ids;
        }
         
        #region Server-side code
        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of zero makes ADO.NET wait for the procedure without a time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "ExecuteUpdateSalesTaxPayablePaymentID";
                    cm.Parameters.AddWithValue("@DocumentId", _documentId);

                    SqlParameter parm = cm.Parameters.AddWithValue("@IDList", SqlDbType.Binary);
                    parm.Value = _ids;
                    cm.ExecuteNonQuery();
                }
            }
        }
        #endregion

    }
}
