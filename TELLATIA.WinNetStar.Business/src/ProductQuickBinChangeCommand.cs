/*
 * Changes a product detail's bin through the ExecuteUpdateBinLocation stored procedure inside one
 * transaction. UpdateBin packs its arguments into a command object and sends it through
 * DataPortal.Execute, which runs DataPortal_Execute. That method opens a connection, begins a
 * transaction and calls ExecuteCommand. It commits on success and rolls back and rethrows on any
 * exception.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using Csla;
using Csla.Serialization;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Command object that updates a product's bin location.
	/// </summary>
	[Serializable]
    public class ProductQuickBinChangeCommand : CommandBase
    {
        int ProductDetailID;
        int BinID;
        string Bin = string.Empty;
        bool IsPrimary;
        /// <summary>
        /// The user name and the date are taken when UpdateBin constructs the object, before it
        /// travels through the data portal; the date is today with no time part.
        /// </summary>
        string LastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        SmartDate LastModifiedDate = new SmartDate(DateTime.Today);
        int CountInventoryDetailID;

        static public void UpdateBin(int productdetailid, int binid, String bin, bool isprimary, int countdetailid)
        {
            ProductQuickBinChangeCommand cmd = new ProductQuickBinChangeCommand(productdetailid, binid, bin, isprimary, countdetailid);
            DataPortal.Execute(cmd);
        }
        private ProductQuickBinChangeCommand(int productdetailid, int binid, string bin, bool isprimary, int countdetailid)
        {
            this.ProductDetailID = productdetailid;
            this.BinID = binid;
            this.Bin = bin;
            this.IsPrimary = isprimary;
            this.CountInventoryDetailID = countdetailid;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr;
                tr = cn.BeginTransaction();
                try
                {
                    ExecuteCommand(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    // Rethrowing after the rollback lets the caller of UpdateBin see the original
                    // failure.
                    throw;
                }
            }
        }
        private void ExecuteCommand(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // A command on a connection with an open transaction has to be enlisted in it, or
                // ADO.NET refuses to run it.
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 removes the ADO.NET time limit for the procedure.
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteUpdateBinLocation";
                cm.Parameters.AddWithValue("@ProductDetailID", this.ProductDetailID);
                cm.Parameters.AddWithValue("@BinID", this.BinID);
                cm.Parameters.AddWithValue("@Bin", this.Bin);
                cm.Parameters.AddWithValue("@IsPrimary", this.IsPrimary);
                cm.Parameters.AddWithValue("@LastModifiedBy", this.LastModifiedBy);
                cm.Parameters.AddWithValue("@LastModifiedDate", LastModifiedDate.Date);
                cm.Parameters.AddWithValue("@CountInventoryDetailID", CountInventoryDetailID);
                cm.ExecuteNonQuery();
            }
        }
    }

}
