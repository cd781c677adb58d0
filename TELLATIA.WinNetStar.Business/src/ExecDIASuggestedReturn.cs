/*
 * Sends suggested-return data to the fixed procedure TransmitDIASuggestedReturn through the data
 * portal and returns the procedure's message. RunStoredProc builds the command object from a
 * location id and four strings. DataPortal.Execute then runs DataPortal_Execute wherever the
 * portal is configured to run it. The caller reads MsgFromSrvr from the returned object. The
 * connection and command exist only for this one call.
 */
using Csla;
using Csla.Data;
using System;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  internal class ExecDIASuggestedReturn : CommandBase
  {
    #region Properties
    /// <summary>
    /// Empty until the command runs; afterwards it holds the procedure's output message.
    /// </summary>
    private string _msgFromSrvr = string.Empty;
    public string MsgFromSrvr
    {
      get { return _msgFromSrvr; }
    }
    private int _locationID = 0;
    private string _productiontest = string.Empty;
    private string _suggestedreturncontent = string.Empty;
    private string _suggestedreturnfile = string.Empty;
    private string _batchnumber = string.Empty;
    #endregion
    #region Factory Methods
    /// <summary>
    /// Stores the arguments unchanged. Nothing is validated before they reach the procedure.
    /// </summary>
    private ExecDIASuggestedReturn(int locationID, string productiontest, string suggestedreturncontent, string suggestedreturnfile, string batchnumber)
    {
      _locationID = locationID;
      _productiontest = productiontest;
      _suggestedreturncontent = suggestedreturncontent;
      _suggestedreturnfile = suggestedreturnfile;
      _batchnumber = batchnumber;
    }
    internal static ExecDIASuggestedReturn RunStoredProc(int locationID, string productiontest, string suggestedreturncontent, string suggestedreturnfile, string batchnumber)
    {
      // Returns the instance that came back from the portal, which carries MsgFromSrvr.
      return DataPortal.Execute(new ExecDIASuggestedReturn(locationID, productiontest, suggestedreturncontent, suggestedreturnfile, batchnumber));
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
          cm.CommandText = "TransmitDIASuggestedReturn";
          // These parameter names, including @LocationID without an underscore, must match the
          // procedure's declaration exactly.
          cm.Parameters.AddWithValue("@LocationID", _locationID);
          cm.Parameters.AddWithValue("@ProductionTest", _productiontest);
          cm.Parameters.AddWithValue("@SuggestedReturnContent", _suggestedreturncontent);
          cm.Parameters.AddWithValue("@SuggestedReturnFile", _suggestedreturnfile);
          cm.Parameters.AddWithValue("@BatchNumber", _batchnumber);
          // The output message is declared as VarChar of size 60, so the returned text is limited
          // to that length.
          cm.Parameters.Add("@MsgFromDbSrvr", SqlDbType.VarChar, 60).Direction = ParameterDirection.Output;
          cm.ExecuteNonQuery();
          _msgFromSrvr = (string)cm.Parameters["@MsgFromDbSrvr"].Value;
        }
      }
    }
    #endregion
  }
}
