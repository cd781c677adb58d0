/*
 * Represents one missing-field entry tied to a request ID, as an editable CSLA child that its
 * parent list fills from a data reader and persists over a connection the parent opens. Loading
 * copies the current row, marks the object old and runs the validation rules. New instances are
 * created with rules already checked. The owning list decides which save path runs: Insert for new
 * objects, Update for existing ones and DeleteSelf for removed ones, each running a single stored
 * procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
   
    [Serializable()]
    public class FreewayRespMissingField : BusinessBase<FreewayRespMissingField> {
        
        #region Business Properties and Methods

   //declare members
    private int _id = 0;
    /// <summary>
    /// Must be non-empty and no longer than 255 characters, per AddCommonRules.
    /// </summary>
    private string _requestID = string.Empty;
    /// <summary>
    /// At most 50 characters; stored as NULL when empty.
    /// </summary>
    private string _missingField = string.Empty;

    /// <summary>
    /// Key and identity column for data binding; its value comes only from the reader or the
    /// insert's output parameter.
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
        // Null becomes an empty string, which keeps the later Length checks safe from null, and a
        // change is raised only when the value actually differs.
        if (value == null) value = string.Empty;
        if (!_requestID.Equals(value)) {
          _requestID = value;
          PropertyHasChanged("RequestID");
        }
      }
    }

    public string MissingField {
      get {
        CanReadProperty("MissingField", true);
        return _missingField;
      }
      set {
        CanWriteProperty("MissingField", true);
        if (value == null) value = string.Empty;
        if (!_missingField.Equals(value)) {
          _missingField = value;
          PropertyHasChanged("MissingField");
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
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MissingField", 50));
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

    
    public static FreewayRespMissingField NewFreewayRespMissingField() {
      return new FreewayRespMissingField();
    }    

    public static FreewayRespMissingField GetFreewayRespMissingField(SafeDataReader dr) {
      return new FreewayRespMissingField(dr);
    }
    
    /// <summary>
    /// Checking rules on an empty object leaves RequestID's required rule broken, so the new entry
    /// reports invalid until a RequestID is assigned.
    /// </summary>
    private FreewayRespMissingField() {
      ValidationRules.CheckRules();
      MarkAsChild();
    }
    
    private FreewayRespMissingField(SafeDataReader dr) { 
      MarkAsChild();
      Fetch(dr);
    }
        
    #endregion
    
    #region Data Access

 
    private void Fetch(SafeDataReader dr) {
   
      // Value properties
      FetchObject(dr);
      // Marking old before checking rules leaves the fetched object clean and not new, so saving
      // it later goes through Update.
      MarkOld();

      // check all object rules and property rules
      ValidationRules.CheckRules();
      
      // get child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr) {
      _id = dr.GetInt32("id");
      _requestID = dr.GetString("requestID");
      _missingField = dr.GetString("missingField");
    }

    private void FetchChildren(SafeDataReader dr) {
  
    }

    internal void Insert(SqlConnection cn, FreewayResponse parent) {
      // An untouched new entry is skipped and never inserted.
      if (!IsDirty) return;
      
      ExecuteInsert(cn, parent);
      MarkOld();
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, FreewayResponse parent) {
      using (SqlCommand cm = cn.CreateCommand()) {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddFreewayREmissingField";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The stored procedure returns the generated key through @Newid. For example, 0 goes out,
        // and if 17 comes back, Id becomes 17; MarkOld then sends later saves to the update
        // procedure.
        _id = ((int)(cm.Parameters["@Newid"].Value));
      }
    }

    private void AddInsertParameters(SqlCommand cm, FreewayResponse parent) {
      cm.Parameters.AddWithValue("@requestID", _requestID);      

      // An empty MissingField is written as DBNull; the update parameters use the same rule.
      if (_missingField.Length > 0) {
        cm.Parameters.AddWithValue("@missingField", _missingField);
      } else {
        cm.Parameters.AddWithValue("@missingField", DBNull.Value);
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
        cm.CommandText = "UpdateFreewayREmissingField";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent) {
  // Id identifies the row to change, so it must already hold the database key.
  cm.Parameters.AddWithValue("@id", _id);
      cm.Parameters.AddWithValue("@requestID", _requestID);
      if (_missingField.Length > 0) {
        cm.Parameters.AddWithValue("@missingField", _missingField);
      } else {
        cm.Parameters.AddWithValue("@missingField", DBNull.Value);
      }

    }

    private void UpdateChildren(SqlConnection cn) {
    }

    internal void DeleteSelf(SqlConnection cn) {
      // Nothing is sent for an object that was never stored. After a real delete, MarkNew leaves
      // the object treated as not stored.
      if (!IsDirty) return;
      // if we're new then don't update the database
      if (IsNew) return;
      ExecuteDelete(cn);
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn) {
      using (SqlCommand cm = cn.CreateCommand()) {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteFreewayREmissingField";
        cm.Parameters.AddWithValue("@id", _id);
        cm.ExecuteNonQuery();
      }
    }


    #endregion
  }
}
