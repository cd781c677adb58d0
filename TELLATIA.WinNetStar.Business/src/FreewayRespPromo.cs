/*
 * Holds one record with a numeric id, a required request id and seven optional short text values,
 * as a CSLA editable child stored through stored procedures. The FreewayRespPromos list loads one
 * instance per reader row through GetFreewayRespPromo, and adds blank ones through
 * NewFreewayRespPromo. On save, that list first calls DeleteSelf on removed items, then calls
 * Insert on new items and Update on the others, passing the same open SqlConnection each time.
 * Insert and update share AddOptionalParameters, which maps every empty text to DBNull. Because
 * SafeDataReader turns NULL back into "", a NULL column makes a round trip unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Net;
using Csla;
using Csla.Data;
using Csla.Validation;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// FreewayRespPromo (editable child object).
  /// </summary>
  /// <remarks>
  /// This class is an item of <see cref="FreewayRespPromos"/> collection.
  /// </remarks>

  [Serializable]
  public class FreewayRespPromo : BusinessBase<FreewayRespPromo>
  {

    #region Business Properties

    private int _id;
    /// <summary>
    /// Every text field starts empty, never null, so AddTextParameter can read Length without a
    /// null check.
    /// </summary>
    private string _requestID = string.Empty;
    private string _code = string.Empty;
    private string _descr = string.Empty;
    private string _type = string.Empty;
    private string _discfix = string.Empty;
    private string _discpct = string.Empty;
    private string _hints = string.Empty;
    private string _buydown = string.Empty;

    /// <summary>
    /// Gets the Id.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
        // Because throwOnFalse is true, CSLA throws on a denied read instead of returning false.
        // AddAuthorizationRules registers no rules here.
        CanReadProperty("Id", true);
        return _id;
      }
    }

    /// <summary>
    /// Gets or sets the RequestID.
    /// </summary>
    public string RequestID
    {
      get
      {
        CanReadProperty("RequestID", true);
        return _requestID;
      }
      set
      {
        CanWriteProperty("RequestID", true);
        // Null becomes "", which the save path later writes as DBNull.
        if (value == null) value = string.Empty;
        if (!_requestID.Equals(value))
        {
          _requestID = value;
          // PropertyHasChanged marks the object dirty, reruns this property's validation rules and
          // raises PropertyChanged. The Equals guard keeps a same-value assignment from doing any
          // of this.
          PropertyHasChanged("RequestID");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Code.
    /// </summary>
    public string Code
    {
      get
      {
        CanReadProperty("Code", true);
        return _code;
      }
      set
      {
        CanWriteProperty("Code", true);
        // The same null-to-empty rule applies to each of the seven optional text properties, so a
        // null assignment never reaches the fields.
        if (value == null) value = string.Empty;
        if (!_code.Equals(value))
        {
          _code = value;
          PropertyHasChanged("Code");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Descr.
    /// </summary>
    public string Descr
    {
      get
      {
        CanReadProperty("Descr", true);
        return _descr;
      }
      set
      {
        CanWriteProperty("Descr", true);
        if (value == null) value = string.Empty;
        if (!_descr.Equals(value))
        {
          _descr = value;
          PropertyHasChanged("Descr");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Type.
    /// </summary>
    public string Type
    {
      get
      {
        CanReadProperty("Type", true);
        return _type;
      }
      set
      {
        CanWriteProperty("Type", true);
        if (value == null) value = string.Empty;
        if (!_type.Equals(value))
        {
          _type = value;
          PropertyHasChanged("Type");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Discfix.
    /// </summary>
    public string Discfix
    {
      get
      {
        CanReadProperty("Discfix", true);
        return _discfix;
      }
      set
      {
        CanWriteProperty("Discfix", true);
        if (value == null) value = string.Empty;
        if (!_discfix.Equals(value))
        {
          _discfix = value;
          PropertyHasChanged("Discfix");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Discpct.
    /// </summary>
    public string Discpct
    {
      get
      {
        CanReadProperty("Discpct", true);
        return _discpct;
      }
      set
      {
        CanWriteProperty("Discpct", true);
        if (value == null) value = string.Empty;
        if (!_discpct.Equals(value))
        {
          _discpct = value;
          PropertyHasChanged("Discpct");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Hints.
    /// </summary>
    public string Hints
    {
      get
      {
        CanReadProperty("Hints", true);
        return _hints;
      }
      set
      {
        CanWriteProperty("Hints", true);
        if (value == null) value = string.Empty;
        if (!_hints.Equals(value))
        {
          _hints = value;
          PropertyHasChanged("Hints");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Buydown.
    /// </summary>
    public string Buydown
    {
      get
      {
        CanReadProperty("Buydown", true);
        return _buydown;
      }
      set
      {
        CanWriteProperty("Buydown", true);
        if (value == null) value = string.Empty;
        if (!_buydown.Equals(value))
        {
          _buydown = value;
          PropertyHasChanged("Buydown");
        }
      }
    }

    /// <summary>
    /// CSLA uses this value as the object's identity. Unsaved instances all return 0.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }

    #endregion

    #region Validation Rules

    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
      // A new object starts with an empty RequestID, so it stays invalid until a request id is
      // assigned.
      ValidationRules.AddRule(CommonRules.StringRequired, "RequestID");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestID", 255));
      // Only RequestID is required. The other texts may be empty, and each is capped: Code at 50
      // and Descr at 100 characters.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Descr", 100));
      // The last five texts share a limit of 10. Example: an 11-character Hints value breaks its
      // rule, while a 10-character value passes.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Type", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Discfix", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Discpct", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Hints", 10));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Buydown", 10));
    }

    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="FreewayRespPromo"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="FreewayRespPromo"/> object.</returns>
    public static FreewayRespPromo NewFreewayRespPromo()
    {
      return new FreewayRespPromo();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="FreewayRespPromo"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="FreewayRespPromo"/> object.</returns>
    public static FreewayRespPromo GetFreewayRespPromo(SafeDataReader dr)
    {
      return new FreewayRespPromo(dr);
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespPromo"/> class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespPromo()
    {
      // Checking rules at construction makes the missing RequestID a broken rule straight away.
      // MarkAsChild means saving happens only through the parent list.
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespPromo"/> class.
    /// </summary>
    /// <param name="dr">A SafeDataReader object.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespPromo(SafeDataReader dr)
    {
      // MarkAsChild runs before Fetch, so the object is a child for the whole load.
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads a <see cref="FreewayRespPromo"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // FetchObject assigns the fields directly and bypasses the setters, so no change events fire
      // during loading. MarkOld marks the object stored and clean. CheckRules then records any
      // loaded text that exceeds its limit, without stopping the load.
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // Value properties
      _id = dr.GetInt32("id");
      _requestID = dr.GetString("requestID");
      // SafeDataReader returns "" for a NULL string column, so none of these fields ends up null.
      _code = dr.GetString("code");
      _descr = dr.GetString("descr");
      _type = dr.GetString("type");
      _discfix = dr.GetString("discfix");
      _discpct = dr.GetString("discpct");
      _hints = dr.GetString("hints");
      _buydown = dr.GetString("buydown");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn, FreewayResponse parent)
    {
      // A new object that was never edited is skipped, so no row is written for it.
      if (!IsDirty) return;

      // MarkOld runs only after the insert has returned, so a failed insert leaves the object new
      // and a later save retries the insert.
      ExecuteInsert(cn, parent);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, FreewayResponse parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddFreewayREpromo";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure must set @Newid. A DBNull value makes the cast to int throw.
        _id = (int)cm.Parameters["@Newid"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, FreewayResponse parent)
    {
      cm.Parameters.AddWithValue("@requestID", _requestID);
      // Parameter order is irrelevant for a stored procedure call, because SqlClient passes the
      // parameters by name.
      AddOptionalParameters(cm);
      // The int value only gives AddWithValue an integer type to infer. The direction is set to
      // Output on the next line.
      cm.Parameters.AddWithValue("@Newid", _id);
      cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn, FreewayResponse parent)
    {
      if (!IsDirty) return;

      // The update procedure runs only when this object's own fields changed. MarkOld then clears
      // the dirty flag, and UpdateChildren runs in either case.
      if (base.IsDirty)
      {
        ExecuteUpdate(cn, parent);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn, FreewayResponse parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateFreewayREpromo";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent)
    {
      cm.Parameters.AddWithValue("@id", _id);
      cm.Parameters.AddWithValue("@requestID", _requestID);
      // The update sends the same optional parameters as the insert, plus @id, which identifies
      // the row.
      AddOptionalParameters(cm);
    }

    /// <summary>
    /// Both the add and the update procedure receive these seven parameters by name. A text added
    /// or removed here changes the argument list of both calls, so both procedures must accept it.
    /// </summary>
    private void AddOptionalParameters(SqlCommand cm)
    {
      AddTextParameter(cm, "@code", _code);
      AddTextParameter(cm, "@descr", _descr);
      AddTextParameter(cm, "@type", _type);
      AddTextParameter(cm, "@discfix", _discfix);
      AddTextParameter(cm, "@discpct", _discpct);
      AddTextParameter(cm, "@hints", _hints);
      AddTextParameter(cm, "@buydown", _buydown);
    }

    /// <summary>
    /// Maps an empty string to SQL NULL. Example: value "" adds the parameter with DBNull.Value,
    /// while a non-empty value is passed as it is. The argument must not be null; the fields never
    /// hold null because the initialisers, the setters and SafeDataReader all supply "".
    /// </summary>
    private static void AddTextParameter(SqlCommand cm, string name, string value)
    {
      if (value.Length > 0)
        cm.Parameters.AddWithValue(name, value);
      else
        cm.Parameters.AddWithValue(name, DBNull.Value);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // When the list removes an item, CSLA marks it deleted, which makes it dirty. A new item has
      // no row yet, so there is nothing to delete.
      if (!IsDirty) return;
      if (IsNew) return;

      ExecuteDelete(cn);
      // MarkNew flags the object as unsaved again after its row has been removed.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteFreewayREpromo";
        cm.Parameters.AddWithValue("@id", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

  }
}
