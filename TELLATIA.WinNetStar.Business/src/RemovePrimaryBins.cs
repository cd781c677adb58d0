/*
 * Command object that runs the ExecutePrimaryBinRemoval stored procedure for one product detail id
 * and one primary bin id, inside its own SqlTransaction. The constructor stores both ids, and the
 * data portal then calls DataPortal_Execute with them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RemovePrimaryBins : CommandBase
    {
        private int _productDetailID;
        private int _primaryBinID;

        public RemovePrimaryBins(int productDetailID, int primarybindid)
        {
            _productDetailID = productDetailID;
            _primaryBinID = primarybindid;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The explicit transaction is committed only after the procedure succeeds. Any
                // exception rolls it back and is rethrown to the caller.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    using (SqlCommand cm = tr.Connection.CreateCommand())
                    {
                        // Assigning the transaction is required because the connection has a
                        // pending local transaction.
                        cm.Transaction = tr;
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "ExecutePrimaryBinRemoval";
                        cm.Parameters.AddWithValue("@ProductDetailID", _productDetailID);
                        cm.Parameters.AddWithValue("@PrimaryBinID", _primaryBinID);
                        cm.ExecuteNonQuery();
                    }
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }
    }
}
