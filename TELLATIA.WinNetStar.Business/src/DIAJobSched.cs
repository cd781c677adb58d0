/*
 * A read-only result row holding an integer Id and a ReturnedCode. Its list builds it from the
 * current row of a data reader, and nothing here writes it back.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using Csla;
using Csla.Data;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class DIAJobSched : ReadOnlyBase<DIAJobSched>
  {
    #region Properties
    private int _id = 0;
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { CanReadProperty("Id", true); return _id; }
    }  
    private int _returnedCode = 0;
    public int ReturnedCode
    {
      get { CanReadProperty("ReturnedCode", true); return _returnedCode; }
    }
    #endregion
    #region Business Rules
    /// <summary>
    /// Id is the object's identity value.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }
    protected override void AddAuthorizationRules()
    {
    }
    #endregion
    #region Factory Methods
    /// <summary>
    /// Internal, so only code in this assembly, such as the list, creates instances from a reader
    /// already on a row.
    /// </summary>
    internal static DIAJobSched GetDIAJobSched(SafeDataReader dr)
    {
      return new DIAJobSched(dr);
    }
    private DIAJobSched(SafeDataReader dr) { Fetch(dr); }
    #endregion
    #region Data Access
    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      FetchChildren(dr);
    }
    private void FetchObject(SafeDataReader dr)
    {
      // Reads the ID and ReturnedCode columns, which must exist in the reader's result set.
      _id = dr.GetInt32("ID");
      _returnedCode = dr.GetInt32("ReturnedCode");
    }
    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion
  }
}
