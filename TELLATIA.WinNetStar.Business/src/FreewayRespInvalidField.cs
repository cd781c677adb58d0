/*
 * Represents one invalid-field entry tied to a request ID, as an editable CSLA child object that a
 * parent list loads from a data reader and saves over a connection the parent supplies. Fetched
 * objects copy the current row, are marked old and have their rules checked, while new ones start
 * with rules already run. Saving is driven by the owning list: it calls Insert for new objects,
 * Update for existing ones and DeleteSelf for removed ones, each running one stored procedure on
 * the shared open connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business {
    
    [Serializable()]
    public class FreewayRespInvalidField : BusinessBase<FreewayRespInvalidField> {
        
        #region Business Properties and Methods

   //declare members
    private int _id = 0;
    /// <summary>
    /// Required and capped at 255 characters by AddCommonRules.
    /// </summary>
    private string _requestID = string.Empty;
    /// <summary>
    /// Capped at 50 characters; an empty value is written to the database as NULL.
    /// </summary>
    private string _invalidField = string.Empty;

    /// <summary>
    /// Id is flagged as the key and identity column for data binding; it is set only from the
    /// reader or from the insert's output parameter.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id {
      get {
        CanReadProperty("Id", true);
        return _id;
      }
    }

    public string RequestID {
      get {
        CanReadProperty("RequestID", true);
        return _requestID;
      }
      set {
        CanWriteProperty("RequestID", true);
        // A null is stored as an empty string, so the Length checks in the parameter builders
        // never see null, and PropertyHasChanged fires only when the value really differs.
        if (value == null) value = string.Empty;
        if (!_requestID.Equals(value)) {
          _requestID = value;
          PropertyHasChanged("RequestID");
        }
      }
    }

    public string InvalidField {
      get {
        CanReadProperty("InvalidField", true);
        return _invalidField;
      }
      set {
        CanWriteProperty("InvalidField", true);
        if (value == null) value = string.Empty;
        if (!_invalidField.Equals(value)) {
          _invalidField = value;
          PropertyHasChanged("InvalidField");
        }
      }
    }
    

    /// <summary>
    /// Override this method to return a unique identifying property for this object.
    /// </summary>
    /// <returns>Integer.</returns>
    protected override object GetIdValue() {
      return _id;
    }
    
    #endregion

    #region Validation Rules

    private void AddCustomRules() {
    }

    private void AddCommonRules() {
      ValidationRules.AddRule(CommonRules.StringRequired, "RequestID");
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestID", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("InvalidField", 50));
    }

    protected override void AddBusinessRules() {
      AddCommonRules();
      AddCustomRules();
    }
    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules() {
    }
    
    
    #endregion
    
    #region Factory Methods

    
    public static FreewayRespInvalidField NewFreewayRespInvalidField() {
      return new FreewayRespInvalidField();
    }    

    public static FreewayRespInvalidField GetFreewayRespInvalidField(SafeDataReader dr) {
      return new FreewayRespInvalidField(dr);
    }
    
    /// <summary>
    /// Rules run before any property is set, so a new object starts with the RequestID required
    /// rule broken and stays invalid until RequestID gets a value.
    /// </summary>
    private FreewayRespInvalidField() {
      ValidationRules.CheckRules();
      MarkAsChild();
    }
    
    private FreewayRespInvalidField(SafeDataReader dr) { 
      MarkAsChild();
      Fetch(dr);
    }
        
    #endregion
    
    #region Data Access

 
    /// <summary>
    /// MarkOld comes before the rule check so the loaded object is clean and not new, and a later
    /// save takes the Update path rather than Insert.
    /// </summary>
    private void Fetch(SafeDataReader dr) {
   
      // Value properties
      FetchObject(dr);
      MarkOld();

      // check all object rules and property rules
      ValidationRules.CheckRules();
      
      // get child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr) {
      _id = dr.GetInt32("id");
      _requestID = dr.GetString("requestID");
      _invalidField = dr.GetString("invalidField");
    }

    private void FetchChildren(SafeDataReader dr) {
  
    }

    internal void Insert(SqlConnection cn, FreewayResponse parent) {
      // A new object that was never edited is not dirty, so nothing is written for it.
      if (!IsDirty) return;
      
      ExecuteInsert(cn, parent);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, FreewayResponse parent) {
      using (SqlCommand cm = cn.CreateCommand()) {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddFreewayREinvalidField";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure writes the new key into the output parameter. For example, a new object
        // sends 0; if the procedure returns 42, Id becomes 42 and MarkOld then routes later saves
        // to the update procedure.
        _id = ((int)(cm.Parameters["@Newid"].Value));
      }
    }

    private void AddInsertParameters(SqlCommand cm, FreewayResponse parent) {
      cm.Parameters.AddWithValue("@requestID", _requestID);      

      // An empty InvalidField is sent as DBNull rather than an empty string; AddUpdateParameters
      // follows the same rule.
      if (_invalidField.Length > 0) {
        cm.Parameters.AddWithValue("@invalidField", _invalidField);
      } else {
        cm.Parameters.AddWithValue("@invalidField", DBNull.Value);
      }
      cm.Parameters.AddWithValue("@Newid", _id);
      cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn, FreewayResponse parent) {
      if (!IsDirty) return;

      if (base.IsDirty) {
        ExecuteUpdate(cn, parent);
        MarkOld();
      }
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn, FreewayResponse parent) {
      using (SqlCommand cm = cn.CreateCommand()) {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateFreewayREinvalidField";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent) {
  // The row is located by Id, so this path needs an Id that was set by a fetch or an insert.
  cm.Parameters.AddWithValue("@id", _id);
      cm.Parameters.AddWithValue("@requestID", _requestID);
      if (_invalidField.Length > 0) {
        cm.Parameters.AddWithValue("@invalidField", _invalidField);
      } else {
        cm.Parameters.AddWithValue("@invalidField", DBNull.Value);
      }

    }

    private void UpdateChildren(SqlConnection cn) {
    }

    internal void DeleteSelf(SqlConnection cn) {
      // Only objects already stored are deleted from the database; a new object removed before
      // saving needs no call. MarkNew afterwards leaves the object treated as not stored.
      if (!IsDirty) return;
      // if we're new then don't update the database
      if (IsNew) return;
      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn) {
      using (SqlCommand cm = cn.CreateCommand()) {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteFreewayREinvalidField";
        cm.Parameters.AddWithValue("@id", _id);
        cm.ExecuteNonQuery();
      }
    }


    #endregion
  }
}
