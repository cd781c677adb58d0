/*
 * Runs the stored procedure ExecuteReturnCores once, with the values that identify a customer,
 * product detail, document, POS document and POS document detail, plus a quantity. The static
 * RemoveProductCores stores these values in a private instance and passes it to the CSLA data
 * portal. DataPortal_Execute then opens a connection and starts a transaction, and the private
 * RemoveProductCores(tr) runs the procedure inside it. Any failure rolls the work back and
 * rethrows, so nothing is committed and the caller sees the exception.
 */
using System;

using Csla;
using Csla.Data;

using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ProductCoreCommand (Command object).<br />
    /// </summary>
    /// <remarks>
    /// This is a command object. Use the static RemoveProductCores method
    /// to create an instance and execute it through the data portal.
    /// </remarks>
    [Serializable]
    public class ProductCoreCommand : CommandBase
    {

        #region Business Methods

        /// <summary>
        /// These fields are set only by the constructor and read only when the procedure parameters
        /// are built.
        /// </summary>
        int _customerid;
        int _productdetailid;
        int _documentid;
        int _posdocumentid;
        int _posdocumentdetailid;
        decimal _count;

        /// <summary>
        /// Returns nothing, so the caller learns of a failure only through the exception rethrown
        /// from DataPortal_Execute.
        /// </summary>
        public static void RemoveProductCores(
              int customerid
            , int productdetailid
            , int documentid
            , int posdocumentid
            , int posdocumentdetailid
            , decimal count
            )
        {
            DataPortal.Execute(new ProductCoreCommand(
                                 customerid
                                , productdetailid
                                , documentid
                                , posdocumentid
                                , posdocumentdetailid
                               , count));
        }

        /// <summary>
        /// Private, so every instance comes from the static RemoveProductCores.
        /// </summary>
        private ProductCoreCommand(
              int customerid
            , int productdetailid
            , int documentid
            , int posdocumentid
            , int posdocumentdetailid
            , decimal count)
        {
            _customerid = customerid;
            _productdetailid = productdetailid;
            _documentid = documentid;
            _posdocumentid = posdocumentid;
            _posdocumentdetailid = posdocumentdetailid;
            _count = count;
        }

        /// <summary>
        /// Executes the command on the server inside a transaction.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        RemoveProductCores(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        // Rolls back before rethrowing, so changes the procedure made before
                        // failing are undone; a bare throw keeps the original stack trace.
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void RemoveProductCores(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // SqlClient requires a command on a connection with a pending transaction to be
                // enlisted in it; without this, ExecuteNonQuery throws.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 makes the call wait without limit for the procedure to finish.
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteReturnCores";

                cm.Parameters.AddWithValue("@Customer_ID", _customerid);
                cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailid);
                cm.Parameters.AddWithValue("@Document_ID", _documentid);
                cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentid);
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentdetailid);
                cm.Parameters.AddWithValue("@Quantity", _count);

                cm.ExecuteNonQuery();
            }

        }

        #endregion
    }
}
