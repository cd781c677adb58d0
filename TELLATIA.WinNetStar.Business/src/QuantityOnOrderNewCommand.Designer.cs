using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business {
  // auto-generated

  /// <summary>
  /// QuantityOnOrderNewCommand (base class)
  /// </summary>
  /// <remarks>
  ///  Begin WinNetStar timestamps
  ///  Created//Last Modified/Revision #
  /// 9/4/2018 11:52:08 AM/9/4/2018 11:52:08 AM/*Revision Default
  ///  End WinNetStar timestamps
  /// </remarks>
  [Serializable]
  public class QuantityOnOrderNewCommand
    : CommandBase
  {

    #region  Business Methods 

    private int _productDetailId;
    private int _command;

    public static void RebuildProductQuantityOnOrderDetailId(int ProductDetailID)
    {
      QuantityOnOrderNewCommand cmd = new QuantityOnOrderNewCommand(ProductDetailID,
      1);
      Csla.DataPortal.Execute<QuantityOnOrderNewCommand>(cmd);
    }

    #endregion

    #region  Constructors 

    private QuantityOnOrderNewCommand(int ProductDetailId,
      int Command)
    {
      _productDetailId = ProductDetailId;
      _command = Command;
    }


    protected override void DataPortal_Execute()
    {
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        using (var tr = cn.BeginTransaction())
        {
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
    }

    private void ExecuteCommand(SqlTransaction tr)
    {
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;

        switch (_command)
        {
          case 1:
            cm.CommandText = "UpdateInventoryQuantityOnOrderNew";
            cm.Parameters.AddWithValue("@ItemID", _productDetailId);
            cm.Parameters.AddWithValue("@LocationID", 0);
            cm.Parameters.AddWithValue("@DocumentDate", DateTime.Today);
            break;
        }

        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
