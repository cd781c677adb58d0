/*
 * Runs one of five document-lock stored procedures, chosen by the command number passed to the
 * constructor, inside a single SQL transaction on the server side of the CSLA data portal.
 * Commands 1 to 3 call ExecuteDocumentLock, ExecuteDocumentUnlock and ExecuteDocumentOverride with
 * the document, type, user and machine. Commands 4 and 5 are queries whose output parameters
 * overwrite the public _username, _machinename and _locktime fields, and for 5 also _documentid,
 * which the caller reads from the command object afterwards. Any other command number runs no
 * procedure and commits an empty transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class DocumentLockCommand : CommandBase
  {
    /// <summary>
    /// Selects the procedure in DataPortal_Execute: 1 lock, 2 unlock, 3 override, 4 query, 5
    /// back-order query.
    /// </summary>
    private int _command = 0;

    /// <summary>
    /// Public so the caller can read it after execution; command 5 can replace it with the ID
    /// returned by the procedure.
    /// </summary>
    public int _documentid = 0;
    private int _documenttypeid = 0;
    public string _username = String.Empty;
    public string _machinename = String.Empty;
    /// <summary>
    /// Starting value; the query commands reset it to today when no user name is returned.
    /// </summary>
    public DateTime _locktime = DateTime.Today;




    public DocumentLockCommand(int documentid, int documenttypeid, string username, string machinename, int command)
    {
      _documentid = documentid;
      _documenttypeid = documenttypeid;
      _username = username;
      _machinename = machinename;
      _command = command;
    }

    // called when command object executed
    protected override void DataPortal_Execute()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        // One transaction per execution: it is committed after the chosen procedure returns, or
        // rolled back and the exception rethrown if it fails.
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          switch (_command)
          {
            case 1:
              DocumentLock(tr);
              break;
            case 2:
              DocumentUnlock(tr);
              break;
            case 3:
              DocumentOverride(tr);
              break;
            case 4:
              DocumentQuery(tr);
              break;
            case 5:
              DocumentBackOrderQuery(tr);
              break;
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

    private void DocumentLock(SqlTransaction tr)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        // The command must be enlisted in tr because SqlClient rejects commands on a connection
        // with a pending transaction unless they are assigned to it; CommandTimeout 0 removes the
        // time limit.
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "ExecuteDocumentLock";

        cmd.Parameters.AddWithValue("@DocumentID", _documentid);
        cmd.Parameters.AddWithValue("@DocumentTypeID", _documenttypeid);
        cmd.Parameters.AddWithValue("@Username", _username);
        cmd.Parameters.AddWithValue("@Machinename", _machinename);

        cmd.ExecuteNonQuery();
      }
    }

    private void DocumentUnlock(SqlTransaction tr)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "ExecuteDocumentUnlock";

        cmd.Parameters.AddWithValue("@DocumentID", _documentid);
        cmd.Parameters.AddWithValue("@DocumentTypeID", _documenttypeid);
        cmd.Parameters.AddWithValue("@Username", _username);
        cmd.Parameters.AddWithValue("@Machinename", _machinename);

        cmd.ExecuteNonQuery();
      }
    }


    private void DocumentOverride(SqlTransaction tr)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "ExecuteDocumentOverride";

        cmd.Parameters.AddWithValue("@DocumentID", _documentid);
        cmd.Parameters.AddWithValue("@DocumentTypeID", _documenttypeid);
        cmd.Parameters.AddWithValue("@Username", _username);
        cmd.Parameters.AddWithValue("@Machinename", _machinename);

        cmd.ExecuteNonQuery();
      }
    }


    private void DocumentQuery(SqlTransaction tr)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "ExecuteDocumentQuery";

        cmd.Parameters.AddWithValue("@DocumentID", _documentid);
        cmd.Parameters.AddWithValue("@DocumentTypeID", _documenttypeid);
        cmd.Parameters.AddWithValue("@Username", _username);
        // Output only, so the current _username is not sent; string outputs need an explicit Size,
        // here 255, so SqlClient can hold the returned text.
        cmd.Parameters["@Username"].Direction = ParameterDirection.Output;
        cmd.Parameters["@Username"].Size = 255;
        cmd.Parameters["@Username"].DbType = DbType.String;

        cmd.Parameters.AddWithValue("@Machinename", _machinename);
        cmd.Parameters["@Machinename"].Direction = ParameterDirection.Output;
        cmd.Parameters["@Machinename"].Size = 255;
        cmd.Parameters["@Machinename"].DbType = DbType.String;

        cmd.Parameters.AddWithValue("@LockTime", _locktime);
        cmd.Parameters["@LockTime"].Direction = ParameterDirection.Output;
        cmd.Parameters["@LockTime"].DbType = DbType.DateTime;

        cmd.ExecuteNonQuery();

        // When the user name comes back NULL, all three result fields are reset to empty strings
        // and today's date instead of being cast; otherwise the casts expect a non-null machine
        // name and lock time as well.
        if (cmd.Parameters["@Username"].Value == System.DBNull.Value)
        {
          _username = string.Empty;
          _machinename = string.Empty;
          _locktime = DateTime.Today;
        }
        else
        {
          _username = (string)cmd.Parameters["@Username"].Value;
          _machinename = (string)cmd.Parameters["@Machinename"].Value;
          _locktime = (DateTime)cmd.Parameters["@LockTime"].Value;
        }
      }
    }

    private void DocumentBackOrderQuery(SqlTransaction tr)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "ExecuteDocumentBackOrderQuery";

        cmd.Parameters.AddWithValue("@DocumentID", _documentid);
        // InputOutput: the current _documentid is sent, and the procedure's returned value
        // replaces it in both branches below.
        cmd.Parameters["@DocumentID"].Direction = ParameterDirection.InputOutput;
        cmd.Parameters.AddWithValue("@DocumentTypeID", _documenttypeid);
        cmd.Parameters.AddWithValue("@Username", _username);
        cmd.Parameters["@Username"].Direction = ParameterDirection.Output;
        cmd.Parameters["@Username"].Size = 255;
        cmd.Parameters["@Username"].DbType = DbType.String;

        cmd.Parameters.AddWithValue("@Machinename", _machinename);
        cmd.Parameters["@Machinename"].Direction = ParameterDirection.Output;
        cmd.Parameters["@Machinename"].Size = 255;
        cmd.Parameters["@Machinename"].DbType = DbType.String;

        cmd.Parameters.AddWithValue("@LockTime", _locktime);
        cmd.Parameters["@LockTime"].Direction = ParameterDirection.Output;
        cmd.Parameters["@LockTime"].DbType = DbType.DateTime;

        cmd.ExecuteNonQuery();

        // Unlike DocumentQuery, the document ID is copied back whether or not a user name came
        // back, and the cast expects it to be non-null.
        if (cmd.Parameters["@Username"].Value == System.DBNull.Value)
        {
          _documentid = (int)cmd.Parameters["@DocumentID"].Value;
          _username = string.Empty;
          _machinename = string.Empty;
          _locktime = DateTime.Today;
        }
        else
        {
          _documentid = (int)cmd.Parameters["@DocumentID"].Value; 
          _username = (string)cmd.Parameters["@Username"].Value;
          _machinename = (string)cmd.Parameters["@Machinename"].Value;
          _locktime = (DateTime)cmd.Parameters["@LockTime"].Value;
        }
      }
    }

  }
}
