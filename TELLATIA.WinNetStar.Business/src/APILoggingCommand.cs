/*
 * Writes one API request record to the database by sending a command object through the CSLA data
 * portal. LogAPI copies its arguments into the command's fields, and DataPortal.Execute then runs
 * DataPortal_Execute. That method opens its own connection and calls a stored procedure with those
 * values. Each call stands alone, with no shared transaction and no result returned to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class APILoggingCommand : CommandBase
  {
    #region Data Access

    private Guid ID;
    private String Username = String.Empty;
    private DateTime Timestamp = DateTime.Now;
    private String UsageType = String.Empty;
    private String Content = String.Empty;
    private String Headers = String.Empty;
    private String Uri = String.Empty;
    private String RequestMethod = String.Empty;
    private String IP = String.Empty;
    private String StatusCode = String.Empty;

    public static void LogAPI(Guid id, String username, DateTime timestamp, String usagetype, String content, String headers, String uri, String requestmethod, String ip, String statuscode)
    {
      APILoggingCommand apiCommand = new APILoggingCommand(id, username, timestamp, usagetype, content, headers, uri, requestmethod, ip, statuscode);
      // The executed command is discarded. A failure in the stored procedure reaches the caller of
      // LogAPI as an exception from the data portal.
      Csla.DataPortal.Execute(apiCommand);
    }


    /// <summary>
    /// Private, so LogAPI is the only way to build and run this command; the DateTime.Now field
    /// default is always replaced by the given timestamp.
    /// </summary>
    private APILoggingCommand(Guid id, String username, DateTime timestamp, String usagetype, String content, String headers, String uri, String requestmethod, String ip, String statuscode)
    {
      this.ID = id;
      this.Username = username;
      this.Timestamp = timestamp;
      this.UsageType = usagetype;
      this.Content = content;
      this.Headers = headers;
      this.Uri = uri;
      this.RequestMethod = requestmethod;
      this.IP = ip;
      this.StatusCode = statuscode;
    }

    protected override void DataPortal_Execute()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        using (SqlCommand cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "ExecuteInsertAPILog";

          // Values are passed exactly as received, without trimming or conversion.
          cm.Parameters.AddWithValue("@ID", ID);
          cm.Parameters.AddWithValue("@Username", Username);
          cm.Parameters.AddWithValue("@Timestamp", Timestamp);
          cm.Parameters.AddWithValue("@UsageType", UsageType);
          cm.Parameters.AddWithValue("@Content", Content);
          cm.Parameters.AddWithValue("@Headers", Headers);
          cm.Parameters.AddWithValue("@Uri", Uri);
          cm.Parameters.AddWithValue("@RequestMethod", RequestMethod);
          cm.Parameters.AddWithValue("@IP", IP);
          cm.Parameters.AddWithValue("@StatusCode", StatusCode);

          // A timeout of 0 lets the insert wait with no time limit.
          cm.CommandTimeout = 0;
          cm.ExecuteNonQuery();
        }

      }
    }

    #endregion Data Access
  }
}
