/*
 * Holds one read-only response code row (id, tag name, type, code and description) filled from a
 * data reader. Instances are created only through the internal factory, which the owning list
 * calls once for each row it reads. Every getter runs the CSLA read check before returning its
 * field, and this class adds no authorization rules of its own.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using List = System.Collections.Generic.List<TELLATIA.WinNetStar.Business.FreewayRespCode>;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class FreewayRespCode : ReadOnlyBase<FreewayRespCode>
  {

    #region Business Methods

    private int _id;

    /// <summary>
    /// Marks Id for data-bound designers as the primary key, but not as an identity column.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, false)]
    public int Id
    {
      get
      {
        // Passing true makes the check throw, rather than return false, when reading is denied.
        CanReadProperty("Id", true);
        return _id;
      }
    }

    private string _tagName = string.Empty;

    public string TagName
    {
      get
      {
        CanReadProperty("TagName", true);
        return _tagName;
      }
    }

    private string _type = string.Empty;

    public string Type
    {
      get
      {
        CanReadProperty("Type", true);
        return _type;
      }
    }

    private string _code = string.Empty;

    public string Code
    {
      get
      {
        CanReadProperty("Code", true);
        return _code;
      }
    }

    private string _description = string.Empty;

    public string Description
    {
      get
      {
        CanReadProperty("Description", true);
        return _description;
      }
    }

    /// <summary>
    /// CSLA uses this value to identify the object, so two codes with the same id are treated as
    /// the same code.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }

    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    internal static FreewayRespCode GetFreewayRespCode(SafeDataReader dr)
    {
      return new FreewayRespCode(dr);
    }

    private FreewayRespCode(SafeDataReader dr)
    {
      Fetch(dr);
    }

    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      this.FetchObject(dr);
      this.FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // SafeDataReader returns zero or an empty string for database nulls, so none of these fields
      // ends up null. The column names must match the result set of the stored procedure.
      _id = dr.GetInt32("id");
      _tagName = dr.GetString("TagName");
      _type = dr.GetString("Type");
      _code = dr.GetString("Code");
      _description = dr.GetString("Description");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }
}
