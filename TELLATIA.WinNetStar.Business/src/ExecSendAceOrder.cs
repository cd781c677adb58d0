using Csla;
using Csla.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Sends one purchase order of a location to Ace through a stored procedure and keeps the server's reply.
  /// </summary>
  [Serializable]
  internal class ExecSendAceOrder : CommandBase
  {
    #region Properties
    private string _msgFromSrvr = string.Empty;
    public string MsgFromSrvr
    {
      get { return _msgFromSrvr; }
    }
    private int _locationID = 0;
    private int _documentID = 0;
    private int _poRefID = 0;
    #endregion
    #region Factory Methods
    private ExecSendAceOrder(int locationID, int documentID, int poRefID)
    {
      _locationID = locationID;
      _documentID = documentID;
      _poRefID = poRefID;
    }
    internal static ExecSendAceOrder RunStoredProc(int locationID, int documentID, int poRefID)
    {
      return DataPortal.Execute(new ExecSendAceOrder(locationID, documentID, poRefID));
    }
    #endregion
    #region Server-side Code
    // this code will actually run on the server when the custom command object is asked to execute 
    protected override void DataPortal_Execute()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        using (SqlCommand cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandTimeout = 0;
          cm.CommandText = "TransmitAceOrder";
          cm.Parameters.AddWithValue("@LocationID", _locationID);
          cm.Parameters.AddWithValue("@DocumentID", _documentID);
          cm.Parameters.AddWithValue("@PORefID", _poRefID);
          cm.Parameters.Add("@MsgFromDbSrvr", SqlDbType.VarChar, 60).Direction = ParameterDirection.Output;
          cm.ExecuteNonQuery();
          _msgFromSrvr = (string)cm.Parameters["@MsgFromDbSrvr"].Value;
        }
      }
    }
    #endregion
  }
}
