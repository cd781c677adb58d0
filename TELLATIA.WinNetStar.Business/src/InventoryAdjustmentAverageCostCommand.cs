using System;
using Csla;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{

  /// <summary>
  /// InventoryAdjustmentAverageCostCommand (editable object).<br/>
  /// This is a generated <see cref="InventoryAdjustmentAverageCostCommand"/> business object.
  /// </summary>
  /// <remarks>
  /// This class is a CommandObject with ClassPropertiesFunctionality.
  /// </remarks>
  [Serializable]
  public class InventoryAdjustmentAverageCostCommand : CommandBase
  {
    private int ProductDetail_ID;
    private decimal DesiredAverageCost;
    /// <summary>
    /// The company id arrives as an int and is stored as decimal, so it is sent to the procedure as
    /// a decimal parameter.
    /// </summary>
    private decimal CompanyID;
    /// <summary>
    /// Holds the value returned by the procedure after Execute; zero before the command runs.
    /// </summary>
    public decimal Result;

    #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryAdjustmentAverageCostCommand"/> class.
        /// </summary>
        public InventoryAdjustmentAverageCostCommand(int productdetail_id, decimal desiredaveragecost, int companyid)
        {
          ProductDetail_ID = productdetail_id;
          DesiredAverageCost = desiredaveragecost;
          CompanyID = companyid;
        }
    
    #endregion

      #region Data Access

      // executed on the server side
      protected override void DataPortal_Execute()
      {
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open(); // never open a connection unless you intend to actually use it

          using (SqlCommand cmd = cn.CreateCommand())
          {
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // Zero removes the client time limit, so a long cost adjustment is not cut off.
            cmd.CommandTimeout = 0;
            cmd.CommandText = "ExecuteInvAdjAvgCost";
            cmd.Parameters.AddWithValue("@pdid",ProductDetail_ID);
            cmd.Parameters.AddWithValue("@desiredavgcost", DesiredAverageCost);
            cmd.Parameters.AddWithValue("@companyid", CompanyID);
            cmd.Parameters.AddWithValue("@Result", Result);
            cmd.Parameters["@Result"].Direction =
                System.Data.ParameterDirection.Output;
            // Precision 18 and scale 2 fix the output size; without them a decimal output
            // parameter can come back truncated. A result such as 12.345 returns as 12.35 or
            // 12.34, depending on the server's rounding.
            cmd.Parameters["@Result"].Precision = 18;
            cmd.Parameters["@Result"].Scale = 2;

            cmd.ExecuteNonQuery();

            // The cast throws if the procedure leaves @Result NULL, because DBNull cannot be
            // unboxed to decimal.
            Result = (decimal)cmd.Parameters["@Result"].Value;
  
          }
        }
      }

      #endregion

  }
}
