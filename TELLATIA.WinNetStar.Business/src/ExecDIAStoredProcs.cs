/*
 * Runs a stored procedure chosen by name on the server side of the data portal and returns the
 * message the procedure writes to an output parameter. RunStoredProc packs the arguments into a
 * command object, and DataPortal.Execute runs DataPortal_Execute on it. The caller then reads
 * MsgFromSrvr from the object that comes back. The connection is opened and disposed within the
 * one call.
 */
using Csla;
using Csla.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  internal class ExecDIAStoredProcs : CommandBase
  {
    #region Properties
    private string _msgFromSrvr = string.Empty;
    public string MsgFromSrvr
    {
      get { return _msgFromSrvr; }
    }
    private string _spName = string.Empty;
    private int _locationID = 0;
    private int _records = 0;
    private int _pickListID = 0;
    private DateTime _fileCreationDate = DateTime.Now;
    private string _user = string.Empty;
    #endregion
    #region Factory Methods
    /// <summary>
    /// Captures the arguments so they serialize with the command to wherever the data portal runs
    /// it.
    /// </summary>
    private ExecDIAStoredProcs(string spName, int locationID, int records, DateTime fcd, string user, int pickListID)
    {
      _spName = spName;
      _locationID = locationID;
      _records = records;
      _fileCreationDate = fcd;
      _user = user;
      _pickListID = pickListID;
    }
    /// <summary>
    /// Read MsgFromSrvr from the returned object, because the portal may hand back a different
    /// instance from the one created here.
    /// </summary>
    internal static ExecDIAStoredProcs RunStoredProc(string spName, int locationID, int records, DateTime fcd, string user, int pickListID)
    {
      return DataPortal.Execute(new ExecDIAStoredProcs(spName, locationID, records, fcd, user, pickListID));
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
          // 0 removes the ADO.NET time limit on the command.
          cm.CommandTimeout = 0;
          // The procedure named by the caller is executed as given and must accept @Location_ID,
          // @User and @PickListID plus an @MsgFromDbSrvr output.
          cm.CommandText = _spName;
          cm.Parameters.AddWithValue("@Location_ID", _locationID);
          cm.Parameters.AddWithValue("@User", _user);
          cm.Parameters.AddWithValue("@PickListID", _pickListID);
          // The output message is declared as VarChar of size 60 and is read only after
          // ExecuteNonQuery returns.
          cm.Parameters.Add("@MsgFromDbSrvr", SqlDbType.VarChar, 60).Direction = ParameterDirection.Output;
          cm.ExecuteNonQuery();
          _msgFromSrvr = (string)cm.Parameters["@MsgFromDbSrvr"].Value;
        }
      }
    }
    #endregion
  }
}
