/*
 * Holds one record with a numeric id, a required request id and an optional promo text as a CSLA
 * editable child object. The FreewayRespInvoices list creates one instance per reader row through
 * GetFreewayRespInvoice, or a blank one through NewFreewayRespInvoice. When saving, that list
 * calls DeleteSelf, Insert or Update on each item with a SqlConnection it already holds, and it
 * uses IsNew to choose between Insert and Update. In memory an empty string stands for a database
 * NULL in both directions: a NULL promo loads as "", and a "" promo is written as DBNull.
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
  /// FreewayRespInvoice (editable child object).
  /// </summary>
  /// <remarks>
  /// This class is an item of <see cref="FreewayRespInvoices"/> collection.
  /// </remarks>

  [Serializable]
  public class FreewayRespInvoice : BusinessBase<FreewayRespInvoice>
  {

    #region Business Properties

    private int _id;
    /// <summary>
    /// Both strings start empty rather than null, so the setters' Equals calls and the Length
    /// checks in the parameter builders never run on null.
    /// </summary>
    private string _requestID = string.Empty;
    private string _promo = string.Empty;

    /// <summary>
    /// Gets the Id.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
        // Because throwOnFalse is true, CSLA throws instead of returning false when authorization
        // denies the read. AddAuthorizationRules registers no rules for this class.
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
        // A null assignment is stored as "", so later Equals and Length calls never run on null.
        // Assigning null over "" counts as no change.
        if (value == null) value = string.Empty;
        if (!_requestID.Equals(value))
        {
          _requestID = value;
          // PropertyHasChanged marks the object dirty, reruns this property's validation rules and
          // raises PropertyChanged. The Equals guard means that assigning the same text again does
          // not make the object dirty.
          PropertyHasChanged("RequestID");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Promo.
    /// </summary>
    public string Promo
    {
      get
      {
        CanReadProperty("Promo", true);
        return _promo;
      }
      set
      {
        CanWriteProperty("Promo", true);
        if (value == null) value = string.Empty;
        if (!_promo.Equals(value))
        {
          _promo = value;
          PropertyHasChanged("Promo");
        }
      }
    }

    /// <summary>
    /// CSLA uses this value as the object's identity. Every unsaved instance reports 0 here.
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
      // A fresh object breaks this rule because RequestID starts empty, so the object is invalid
      // until a request id is assigned.
      ValidationRules.AddRule(CommonRules.StringRequired, "RequestID");
      // Example: a 256-character request id breaks this rule and a 255-character one passes. Promo
      // may be empty but is limited to 50 characters.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestID", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Promo", 50));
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
    /// Factory method. Creates a new <see cref="FreewayRespInvoice"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="FreewayRespInvoice"/> object.</returns>
    public static FreewayRespInvoice NewFreewayRespInvoice()
    {
      return new FreewayRespInvoice();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="FreewayRespInvoice"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="FreewayRespInvoice"/> object.</returns>
    public static FreewayRespInvoice GetFreewayRespInvoice(SafeDataReader dr)
    {
      return new FreewayRespInvoice(dr);
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespInvoice"/> class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespInvoice()
    {
      // Checking rules at creation makes the broken StringRequired rule visible before any edit.
      // MarkAsChild means the object is saved only through its parent and never on its own.
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespInvoice"/> class.
    /// </summary>
    /// <param name="dr">A SafeDataReader object.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespInvoice(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads a <see cref="FreewayRespInvoice"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // FetchObject writes the fields directly and bypasses the setters, so loading raises no
      // change events. MarkOld then clears the new and dirty flags so the object counts as already
      // stored. CheckRules records any loaded value that breaks a length rule but does not stop
      // the load.
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // Value properties
      _id = dr.GetInt32("id");
      // SafeDataReader returns "" for a NULL string column, so a NULL promo loads as an empty
      // string.
      _requestID = dr.GetString("requestID");
      _promo = dr.GetString("promo");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn, FreewayResponse parent)
    {
      // A new object that was never edited is not dirty, so it is skipped and no row is created
      // for it.
      if (!IsDirty) return;

      // MarkOld runs only after the insert succeeds, so the next save takes the Update path. If
      // ExecuteNonQuery throws, the object stays new.
      ExecuteInsert(cn, parent);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, FreewayResponse parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddFreewayREinvoice";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure must set @Newid. If it comes back as DBNull, the cast to int throws.
        _id = (int)cm.Parameters["@Newid"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, FreewayResponse parent)
    {
      cm.Parameters.AddWithValue("@requestID", _requestID);
      // Example: a Promo of "" is sent as DBNull, so the column receives NULL.
      if (_promo.Length > 0)
        cm.Parameters.AddWithValue("@promo", _promo);
      else
        cm.Parameters.AddWithValue("@promo", DBNull.Value);
      // The int passed here is only a starting value. It lets AddWithValue infer an integer type
      // before the direction is switched to Output.
      cm.Parameters.AddWithValue("@Newid", _id);
      cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn, FreewayResponse parent)
    {
      if (!IsDirty) return;

      // The update procedure runs only when this object's own fields have changed, and MarkOld
      // then clears the dirty flag. UpdateChildren runs in either case.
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
        cm.CommandText = "UpdateFreewayREinvoice";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent)
    {
      cm.Parameters.AddWithValue("@id", _id);
      cm.Parameters.AddWithValue("@requestID", _requestID);
      if (_promo.Length > 0)
        cm.Parameters.AddWithValue("@promo", _promo);
      else
        cm.Parameters.AddWithValue("@promo", DBNull.Value);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // When the list removes an item, CSLA marks it deleted, which makes it dirty. An item that
      // is still new was never inserted, so there is no row to delete.
      if (!IsDirty) return;
      if (IsNew) return;

      ExecuteDelete(cn);
      // MarkNew flags the object as unsaved again now that its row is gone.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteFreewayREinvoice";
        cm.Parameters.AddWithValue("@id", _id);
        cm.ExecuteNonQuery();
      }
    }
    #endregion


  }
}
