/*
 * Holds one record with a numeric id, a required request id, an optional integer ReqItemId and an
 * optional tag text, as a CSLA editable child saved through stored procedures. A fetched instance
 * comes from GetFreewayRespItem, called with the reader positioned on one row; a blank instance
 * comes from NewFreewayRespItem. Saving is driven by a parent collection, which calls DeleteSelf,
 * Insert or Update with an open SqlConnection and chooses Insert for new objects. Zero and the
 * empty string are the in-memory form of a database NULL: a ReqItemId of 0 and a Tag of "" are
 * written as DBNull, and NULL columns load back as 0 and "".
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
  /// FreewayRespItem (editable child object).
  /// </summary>
  /// <remarks>
  /// This class is an item of the FreewayRespItems collection.
  /// </remarks>

  [Serializable]
  public class FreewayRespItem : BusinessBase<FreewayRespItem>
  {

    #region Business Properties

    private int _id;
    /// <summary>
    /// The value 0 also means "no value": it is written as NULL and a NULL column reads back as 0.
    /// A real reference of 0 therefore cannot be stored.
    /// </summary>
    private int _reqItemId;
    /// <summary>
    /// Both strings start empty, so the Equals and Length calls made on them never run on null.
    /// </summary>
    private string _requestID = string.Empty;
    private string _tag = string.Empty;

    /// <summary>
    /// Gets the Id.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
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
        // Because throwOnFalse is true, CSLA throws when authorization denies the write.
        // AddAuthorizationRules adds no rules for this class.
        CanWriteProperty("RequestID", true);
        // A null assignment is stored as "", so the string fields never hold null.
        if (value == null) value = string.Empty;
        if (!_requestID.Equals(value))
        {
          _requestID = value;
          // PropertyHasChanged marks the object dirty, reruns the RequestID rules and raises
          // PropertyChanged. It is skipped when the text is unchanged.
          PropertyHasChanged("RequestID");
        }
      }
    }

    /// <summary>
    /// Gets or sets the ReqItemId.
    /// </summary>
    public int ReqItemId
    {
      get
      {
        CanReadProperty("ReqItemId", true);
        return _reqItemId;
      }
      set
      {
        CanWriteProperty("ReqItemId", true);
        // The int Equals call compares values, so assigning the current number leaves the object
        // clean.
        if (!_reqItemId.Equals(value))
        {
          _reqItemId = value;
          PropertyHasChanged("ReqItemId");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Tag.
    /// </summary>
    public string Tag
    {
      get
      {
        CanReadProperty("Tag", true);
        return _tag;
      }
      set
      {
        CanWriteProperty("Tag", true);
        if (value == null) value = string.Empty;
        if (!_tag.Equals(value))
        {
          _tag = value;
          PropertyHasChanged("Tag");
        }
      }
    }

    /// <summary>
    /// CSLA uses this value as the object's identity. It is 0 for every instance that has not yet
    /// been inserted.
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
      // A new object starts with an empty RequestID, so this rule is broken until a request id is
      // set.
      ValidationRules.AddRule(CommonRules.StringRequired, "RequestID");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestID", 255));
      // Example: a 51-character Tag breaks this rule. An empty Tag passes, because only RequestID
      // is required.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Tag", 50));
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
    /// Factory method. Creates a new <see cref="FreewayRespItem"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="FreewayRespItem"/> object.</returns>
    public static FreewayRespItem NewFreewayRespItem()
    {
      return new FreewayRespItem();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="FreewayRespItem"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="FreewayRespItem"/> object.</returns>
    public static FreewayRespItem GetFreewayRespItem(SafeDataReader dr)
    {
      return new FreewayRespItem(dr);
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespItem"/> class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespItem()
    {
      // Running the rules immediately records the broken RequestID rule on a blank object.
      // MarkAsChild means the object is saved through its parent and cannot be saved on its own.
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespItem"/> class.
    /// </summary>
    /// <param name="dr">A SafeDataReader object.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespItem(SafeDataReader dr)
    {
      // MarkAsChild runs before Fetch, so the object is already a child while its state is being
      // loaded.
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads a <see cref="FreewayRespItem"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // Fields are set directly rather than through the setters, so no change events fire. MarkOld
      // then flags the object as stored and clean. CheckRules afterwards records any loaded value
      // that breaks a length rule, but it does not reject the row.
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
      // SafeDataReader returns 0 for a NULL integer column and "" for a NULL string column. That
      // is how NULLs become the defaults used here.
      _reqItemId = dr.GetInt32("reqItemId");
      _tag = dr.GetString("tag");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn, FreewayResponse parent)
    {
      // An object that is new but was never edited is skipped, so no row is inserted for it.
      if (!IsDirty) return;

      // MarkOld follows only a successful insert, so the next save uses Update. An exception
      // leaves the object new.
      ExecuteInsert(cn, parent);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, FreewayResponse parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddFreewayREitem";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure must assign @Newid. If the value is DBNull, the cast to int throws.
        _id = (int)cm.Parameters["@Newid"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, FreewayResponse parent)
    {
      cm.Parameters.AddWithValue("@requestID", _requestID);
      // Example: a ReqItemId of 0 is sent as DBNull, while a ReqItemId of 7 is sent as 7.
      if (_reqItemId != 0)
        cm.Parameters.AddWithValue("@reqItemId", _reqItemId);
      else
        cm.Parameters.AddWithValue("@reqItemId", DBNull.Value);
      if (_tag.Length > 0)
        cm.Parameters.AddWithValue("@tag", _tag);
      else
        cm.Parameters.AddWithValue("@tag", DBNull.Value);
      // The int value here only lets AddWithValue infer the parameter type. The direction then
      // becomes Output.
      cm.Parameters.AddWithValue("@Newid", _id);
      cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn, FreewayResponse parent)
    {
      if (!IsDirty) return;

      // The update procedure runs only when this object's own fields have changed. UpdateChildren
      // runs either way.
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
        cm.CommandText = "UpdateFreewayREitem";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent)
    {
      cm.Parameters.AddWithValue("@id", _id);
      cm.Parameters.AddWithValue("@requestID", _requestID);
      if (_reqItemId != 0)
        cm.Parameters.AddWithValue("@reqItemId", _reqItemId);
      else
        cm.Parameters.AddWithValue("@reqItemId", DBNull.Value);
      if (_tag.Length > 0)
        cm.Parameters.AddWithValue("@tag", _tag);
      else
        cm.Parameters.AddWithValue("@tag", DBNull.Value);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // A removed item is marked deleted by CSLA, which makes it dirty. A new item never reached
      // the database, so nothing is deleted for it.
      if (!IsDirty) return;
      if (IsNew) return;

      ExecuteDelete(cn);
      // After its row is removed, MarkNew returns the object to the unsaved state.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteFreewayREitem";
        cm.Parameters.AddWithValue("@id", _id);
        cm.ExecuteNonQuery();
      }
    }

    #endregion

  }
}
