using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business {
  // auto-generated

  /// <summary>
  /// QuantityCommittedNewCommand (base class)
  /// </summary>
  /// <remarks>
  ///  Begin WinNetStar timestamps
  ///  Created//Last Modified/Revision #
  /// 5/5/2018 1:43:57 PM/5/5/2018 1:43:57 PM/*Revision Default
  ///  End WinNetStar timestamps
  /// </remarks>
  [Serializable]
  public class QuantityCommittedNewCommand
    : CommandBase
  {

    #region  Business Methods 

    private int _productDetailId;
    private decimal _quantity;
    private System.Guid _quantityCommittedId = System.Guid.Empty;
    private System.Guid _quantitySoldId = System.Guid.Empty;
    private int _documentType;
    private int _documentId;
    private bool _ignoreCommitted;
    private int _command;

    public static void AddQuantityCommitted(System.Guid QuantityCommittedId,
        int ProductDetailId,
        decimal Quantity)
    {
      QuantityCommittedNewCommand cmd = new QuantityCommittedNewCommand(QuantityCommittedId,
        ProductDetailId,
        Quantity,
        System.Guid.Empty,
        0,
        0,
        false,
        1);
      Csla.DataPortal.Execute<QuantityCommittedNewCommand>(cmd);
    }

    public static void UpdateQuantityCommitted(System.Guid QuantityCommittedId,
        int ProductDetailId,
        decimal Quantity,
        System.Guid QuantitySoldId)
    {
      QuantityCommittedNewCommand cmd = new QuantityCommittedNewCommand(QuantityCommittedId,
        ProductDetailId,
        Quantity,
        QuantitySoldId,
        0,
        0,
        false,
        2);
      Csla.DataPortal.Execute<QuantityCommittedNewCommand>(cmd);
    }

    public static void RemoveQuantityCommitted(System.Guid QuantityCommittedId,
        int ProductDetailId)
    {
      QuantityCommittedNewCommand cmd = new QuantityCommittedNewCommand(QuantityCommittedId,
      ProductDetailId,
      0,
      System.Guid.Empty,
      0,
      0,
      false,
      3);
      Csla.DataPortal.Execute<QuantityCommittedNewCommand>(cmd);
    }

    public static void RebuildProductQuantityCommitted(int DocumentID,
        int DocumentType,
        bool IgnoreCommitted)
    {
      QuantityCommittedNewCommand cmd = new QuantityCommittedNewCommand(System.Guid.Empty,
        0,
        0,
        System.Guid.Empty,
        DocumentType,
        DocumentID,
        IgnoreCommitted,
        7);
      Csla.DataPortal.Execute<QuantityCommittedNewCommand>(cmd);
    }

    public static void DeleteQuantityCommittedSettled(int DocumentID)
    {
      QuantityCommittedNewCommand cmd = new QuantityCommittedNewCommand(System.Guid.Empty,
        0,
        0,
        System.Guid.Empty,
        0,
        DocumentID,
        false,
        9);
      Csla.DataPortal.Execute<QuantityCommittedNewCommand>(cmd);
    }

    public static void RebuildProductQuantityCommittedDetailId(int ProductDetailID)
    {
      QuantityCommittedNewCommand cmd = new QuantityCommittedNewCommand(System.Guid.Empty,
      ProductDetailID,
      0,
      System.Guid.Empty,
      0,
      0,
      false,
      10);
      Csla.DataPortal.Execute<QuantityCommittedNewCommand>(cmd);
    }

    #endregion

    #region  Constructors 

    private QuantityCommittedNewCommand(System.Guid QuantityCommittedId,
      int ProductDetailId,
      decimal Quantity,
      System.Guid QuantitySoldId,
      int DocumentType,
      int DocumentID,
      bool IgnoreCommitted,
      int Command)
    {
      _quantityCommittedId = QuantityCommittedId;
      _productDetailId = ProductDetailId;
      _quantity = Quantity;
      _quantitySoldId = QuantitySoldId;
      _documentType = DocumentType;
      _documentId = DocumentID;
      _ignoreCommitted = IgnoreCommitted;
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
            cm.CommandText = "AddQuantityCommittedNew";
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetailId);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            break;
          case 2:
            cm.CommandText = "UpdateQuantityCommittedNew";
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetailId);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            cm.Parameters.AddWithValue("@QuantitySold_ID", _quantitySoldId);
            break;
          case 3:
            cm.CommandText = "DeleteQuantityCommittedNew";
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetailId);
            break;
          case 5:
            cm.CommandText = "VoidQuantityCommittedNew";
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            break;
          case 7:
            cm.CommandText = "RebuildProductQuantityCommittedDocument";
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@IgnoreCommitted", _ignoreCommitted);
            break;
          case 9:
            cm.CommandText = "DeleteQuantityCommittedSettled";
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            break;
          case 10:
            cm.CommandText = "RebuildProductQuantityCommittedDetailID";
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetailId);
            break;
        }

        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
