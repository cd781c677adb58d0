using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
  [global::System.Serializable()]
  public class KubotaQuoteIncentive : global::Csla.BusinessBase<KubotaQuoteIncentive>
  {
      #region Attributes

      private int _id = default(int);
      private int _ikqQuoteEquipmentID = default(int);
      private string _incentiveId = string.Empty;
      private string _productItemId = string.Empty;
      private string _incentiveSourceCode = string.Empty;
      private string _description = string.Empty;
      private decimal _amount = default(decimal);

      #endregion

      #region Properties

      [global::System.ComponentModel.DataObjectField(true, true)]
      public int Id
      {
        get
        {
          CanReadProperty("Id", true);
          return _id;
        }
      }

      public int IkqQuoteEquipmentID
      {
        get
        {
          CanReadProperty("IkqQuoteEquipmentID", true);
          return _ikqQuoteEquipmentID;
        }
        set
        {
          CanWriteProperty("IkqQuoteEquipmentID", true);
          if (!_ikqQuoteEquipmentID.Equals(value))
          {
            _ikqQuoteEquipmentID = value;
            PropertyHasChanged("IkqQuoteEquipmentID");
          }
        }
      }

      public string IncentiveId
      {
        get
        {
          CanReadProperty("IncentiveId", true);
          return _incentiveId;
        }
        set
        {
          CanWriteProperty("IncentiveId", true);
          if (value == null) value = string.Empty;
          if (!_incentiveId.Equals(value))
          {
            _incentiveId = value;
            PropertyHasChanged("IncentiveId");
          }
        }
      }

      public string ProductItemId
      {
        get
        {
          CanReadProperty("ProductItemId", true);
          return _productItemId;
        }
        set
        {
          CanWriteProperty("ProductItemId", true);
          if (value == null) value = string.Empty;
          if (!_productItemId.Equals(value))
          {
            _productItemId = value;
            PropertyHasChanged("ProductItemId");
          }
        }
      }

      public string IncentiveSourceCode
      {
        get
        {
          CanReadProperty("IncentiveSourceCode", true);
          return _incentiveSourceCode;
        }
        set
        {
          CanWriteProperty("IncentiveSourceCode", true);
          if (value == null) value = string.Empty;
          if (!_incentiveSourceCode.Equals(value))
          {
            _incentiveSourceCode = value;
            PropertyHasChanged("IncentiveSourceCode");
          }
        }
      }

      public string Description
      {
        get
        {
          CanReadProperty("Description", true);
          return _description;
        }
        set
        {
          CanWriteProperty("Description", true);
          if (value == null) value = string.Empty;
          if (!_description.Equals(value))
          {
            _description = value;
            PropertyHasChanged("Description");
          }
        }
      }

      public decimal Amount
      {
        get
        {
          CanReadProperty("Amount", true);
          return _amount;
        }
        set
        {
          CanWriteProperty("Amount", true);
          if (!_amount.Equals(value))
          {
            _amount = value;
            PropertyHasChanged("Amount");
          }
        }
      }

      #endregion

      #region Factory Methods

      protected override object GetIdValue()
      {
        return _id;
      }

      private void AddCustomRules()
      {
      }
      private void AddCommonRules()
      {
        ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("IncentiveId", 255));
        ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ProductItemId", 255));
        ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("IncentiveSourceCode", 255));
        ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
      }

      protected override void AddBusinessRules()
      {
        AddCommonRules();
        AddCustomRules();
      }

      protected override void AddAuthorizationRules()
      {
      }

      internal static KubotaQuoteIncentive NewKubotaQuoteIncentive()
      {
        return new KubotaQuoteIncentive();
      }

      internal static KubotaQuoteIncentive GetKubotaQuoteIncentive(Csla.Data.SafeDataReader dr)
      {
        return new KubotaQuoteIncentive(dr);
      }

      private KubotaQuoteIncentive()
      {
        //used by factory methods
        ValidationRules.CheckRules();
        //set IsChild property
        MarkAsChild();
      }

      private KubotaQuoteIncentive(Csla.Data.SafeDataReader dr)
      {
        //set IsChild property
        MarkAsChild();
        //fetch data
        Fetch(dr);
      }

      private void Fetch(Csla.Data.SafeDataReader dr)
      {
        //fetch object
        FetchObject(dr);
        MarkOld();
        //run all validation rules
        ValidationRules.CheckRules();
        //fetch child objects
        FetchChildren(dr);
      }
      private void FetchObject(Csla.Data.SafeDataReader dr)
      {
        _id = dr.GetInt32("ID");
        _ikqQuoteEquipmentID = dr.GetInt32("IkqQuoteEquipmentID");
        _incentiveId = dr.GetString("IncentiveId");
        _productItemId = dr.GetString("ProductItemId");
        _incentiveSourceCode = dr.GetString("IncentiveSourceCode");
        _description = dr.GetString("Description");
        _amount = dr.GetDecimal("Amount");
      }
      private void FetchChildren(Csla.Data.SafeDataReader dr)
      {
      }

#endregion

#region Data Access - Insert, Update, Delete
      
      internal void Insert(SqlConnection cn, KubotaQuoteEquipment parent)
      {
        // if we're not dirty then don't update the database
        if (!IsDirty) return;

        // do the actual insert operation
        ExecuteInsert(cn, parent);
        MarkOld();
        UpdateChildren(cn);
      }

      private void ExecuteInsert(SqlConnection cn, KubotaQuoteEquipment parent)
      {
        using (SqlCommand cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "AddKubotaQuoteIncentive";
          AddInsertParameters(cm, parent);
          cm.ExecuteNonQuery();
          _id = (int) cm.Parameters["@NewID"].Value;
        }
      }

      private void AddInsertParameters(SqlCommand cm, KubotaQuoteEquipment parent)
      {
        _ikqQuoteEquipmentID = parent.Id;
        cm.Parameters.AddWithValue("@IkqQuoteEquipmentID", _ikqQuoteEquipmentID);
        // IncentiveId
        if (_incentiveId.Length > 0)
          cm.Parameters.AddWithValue("@IncentiveId", _incentiveId);
        else
          cm.Parameters.AddWithValue("@IncentiveId", DBNull.Value);
        // ProductItemId
        if (_productItemId.Length > 0)
          cm.Parameters.AddWithValue("@ProductItemId", _productItemId);
        else
          cm.Parameters.AddWithValue("@ProductItemId", DBNull.Value);
        // IncentiveSourceCode
        if (_incentiveSourceCode.Length > 0)
          cm.Parameters.AddWithValue("@IncentiveSourceCode", _incentiveSourceCode);
        else
          cm.Parameters.AddWithValue("@IncentiveSourceCode", DBNull.Value);
        // Description
        if (_description.Length > 0)
          cm.Parameters.AddWithValue("@Description", _description);
        else
          cm.Parameters.AddWithValue("@Description", DBNull.Value);
        // Amount
        if (_amount != decimal.Zero)
          cm.Parameters.AddWithValue("@Amount", _amount);
        else
          cm.Parameters.AddWithValue("@Amount", DBNull.Value);
        cm.Parameters.AddWithValue("@NewID", _id);
        cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
      }

      internal void Update(SqlConnection cn, KubotaQuoteEquipment parent)
      {
        // if we're not dirty then don't update the database
        if (!IsDirty) return;

        // if we're dirty then do the actual update operation
        if (base.IsDirty)
        {
          ExecuteUpdate(cn, parent);
          MarkOld();
        }
        UpdateChildren(cn);
      }

      private void ExecuteUpdate(SqlConnection cn, KubotaQuoteEquipment parent)
      {
        using (SqlCommand cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "UpdateKubotaQuoteIncentive";
          AddUpdateParameters(cm, parent);
          cm.ExecuteNonQuery();
        }
      }

      private void AddUpdateParameters(SqlCommand cm, KubotaQuoteEquipment parent)
      {
        cm.Parameters.AddWithValue("@ID", _id);
        cm.Parameters.AddWithValue("@IkqQuoteEquipmentID", _ikqQuoteEquipmentID);
        // IncentiveId
        if (_incentiveId.Length > 0)
          cm.Parameters.AddWithValue("@IncentiveId", _incentiveId);
        else
          cm.Parameters.AddWithValue("@IncentiveId", DBNull.Value);
        // ProductItemId
        if (_productItemId.Length > 0)
          cm.Parameters.AddWithValue("@ProductItemId", _productItemId);
        else
          cm.Parameters.AddWithValue("@ProductItemId", DBNull.Value);
        // IncentiveSourceCode
        if (_incentiveSourceCode.Length > 0)
          cm.Parameters.AddWithValue("@IncentiveSourceCode", _incentiveSourceCode);
        else
          cm.Parameters.AddWithValue("@IncentiveSourceCode", DBNull.Value);
        // Description
        if (_description.Length > 0)
          cm.Parameters.AddWithValue("@Description", _description);
        else
          cm.Parameters.AddWithValue("@Description", DBNull.Value);
        // Amount
        if (_amount != decimal.Zero)
          cm.Parameters.AddWithValue("@Amount", _amount);
        else
          cm.Parameters.AddWithValue("@Amount", DBNull.Value);
      }

      private void UpdateChildren(SqlConnection cn)
      {
      }

      internal void DeleteSelf(SqlConnection cn)
      {
        // if we're not dirty then don't update the database
        if (!IsDirty) return;
        if (this.IsNew) return;

        ExecuteDelete(cn);
        MarkNew();
      }

      private void ExecuteDelete(SqlConnection cn)
      {
        using (SqlCommand cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "DeleteKubotaQuoteIncentive";
          cm.Parameters.AddWithValue("@ID", _id);
          cm.ExecuteNonQuery();
        }
      }
      #endregion
  }
}
