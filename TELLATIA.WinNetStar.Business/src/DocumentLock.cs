using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Takes, releases and queries document locks through <see cref="DocumentLockCommand"/>.
  /// </summary>
  public static class DocumentLock
  {
    public static void LockDocument(int documentid, int documenttypeid, string username, string machinename)
    {
      DataPortal.Execute<DocumentLockCommand>(new DocumentLockCommand(documentid, documenttypeid, username, machinename, 1));
    }

    public static void UnlockDocument(int documentid, int documenttypeid, string username, string machinename)
    {
      DataPortal.Execute<DocumentLockCommand>(new DocumentLockCommand(documentid, documenttypeid, username, machinename, 2));
    }

    /// <summary>
    /// Returns true when the document is locked; username, machinename and locktime then name the holder.
    /// </summary>
    public static bool QueryLockDocument(int documentid, int documenttypeid, ref string username, ref string machinename, ref DateTime locktime)
    {
      DocumentLockCommand command = DataPortal.Execute<DocumentLockCommand>(new DocumentLockCommand(documentid, documenttypeid, username, machinename, 4));
      username = command._username;
      machinename = command._machinename;
      locktime = command._locktime;
      return username.Length > 0;
    }
  }
}
