/*
 * Editable child row holding a country id and description. Rules require a non-empty Description
 * of at most 50 characters. Insert, Update and DeleteSelf each run a stored procedure on a
 * connection the caller has already opened, with no transaction of their own. Insert takes the new
 * id from an output parameter, and a clean object skips both Insert and Update.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Editable country row, owned by CountryTypes.
  /// </summary>
  [Serializable()]
  public class CountryType : BusinessBase<CountryType>
  {
    #region Business Methods

    private int _id;
    private string _description = string.Empty;

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get
      {
        // The true argument makes CSLA throw when the current user may not read this property,
        // instead of returning false.
        CanReadProperty("Id", true);
        return _id;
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
        // Null is stored as an empty string, so the Equals call is safe and the StringRequired
        // rule sees an empty value.
        if (value == null) value = string.Empty;
        if (!_description.Equals(value))
        {
          _description = value;
          PropertyHasChanged("Description");
        }
      }
    }

    protected override object GetIdValue()
    {
      return _id;
    }

    #endregion

    #region Validation Rules

    protected override void AddBusinessRules()
    {
      ValidationRules.AddRule(CommonRules.StringRequired, "Description");
      // A Description longer than 50 characters breaks this rule.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
    }

    #endregion

    #region Factory Methods

    internal static CountryType NewCountryType()
    {
      return new CountryType();
    }

    internal static CountryType GetCountryType(SafeDataReader dr)
    {
      return new CountryType(dr);
    }

    private CountryType()
    {
      // Checking rules at once makes a new country invalid until a description is entered, because
      // the empty string breaks StringRequired.
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private CountryType(SafeDataReader dr)
    {
      MarkAsChild();
      _id = dr.GetInt32("Country_Type_ID");
      _description = dr.GetString("Description");
      MarkOld();
      // Running the rules after loading flags stored descriptions that are empty or longer than 50
      // characters.
      ValidationRules.CheckRules();
    }

    #endregion

    #region Data Access

    internal void Insert(SqlConnection cn)
    {
      // A new object is dirty, so it is written. A clean one sends no command.
      if (!IsDirty) return;

      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "AddCountryType";
        cm.Parameters.AddWithValue("@Description", _description);
        cm.Parameters.AddWithValue("@NewCountry_Type_ID", _id);
        // The output parameter is seeded with the current id, which is 0 for a new row, and the
        // procedure's output then replaces it.
        cm.Parameters["@NewCountry_Type_ID"].Direction = System.Data.ParameterDirection.Output;
        cm.ExecuteNonQuery();
        _id = (int)cm.Parameters["@NewCountry_Type_ID"].Value;
      }
      // After MarkOld the row counts as existing, so later saves go through Update.
      MarkOld();
    }

    internal void Update(SqlConnection cn)
    {
      if (!IsDirty) return;

      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "UpdateCountryType";
        cm.Parameters.AddWithValue("@Country_Type_ID", _id);
        cm.Parameters.AddWithValue("@Description", _description);
        cm.ExecuteNonQuery();
      }
      MarkOld();
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're new then don't update the database
      if (this.IsNew) return;

      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "DeleteCountryType";
        cm.Parameters.AddWithValue("@Country_Type_ID", _id);
        cm.ExecuteNonQuery();
      }
      // The object becomes new after the delete, so a later save inserts it again rather than
      // updating a removed row.
      MarkNew();
    }

    #endregion
  }
}
