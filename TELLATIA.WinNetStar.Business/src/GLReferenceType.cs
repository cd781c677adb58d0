using System;
using Csla;
using Csla.Validation;
using Csla.Data;
#if !SILVERLIGHT
using System.Data.SqlClient;
#else
using Csla.DataPortalClient;
#endif
#if !SILVERLIGHT && !NETFX_CORE
using VBPrint = Microsoft.VisualBasic;
#endif

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// GLReferenceType (editable child object).<br/>
  /// This is a generated base class of <see cref="GLReferenceType"/> business object.
  /// </summary>
  /// <remarks>
  /// This class is an item of <see cref="GLReferenceTypes"/> collection.
  /// </remarks>
  [Serializable()]
  public partial class GLReferenceType : BusinessBase<GLReferenceType>
  {
    #region State Fields

    private string _description = string.Empty;
    private int _glReferenceTypeId;
    private bool _userMaintainable;
    private bool _inactive;
    private string _lastModifiedBy = string.Empty;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

    #endregion
    #region Property Properties

    /// <summary>
    /// Gets the GL Reference Type Id.
    /// </summary>
    /// <value>The GL Reference Type Id.</value>
    [System.ComponentModel.DataObjectField(true, true)]
    public int GlReferenceTypeId
    {
      get
      {
        CanReadProperty("GlReferenceTypeId", true);
        return _glReferenceTypeId;
      }
    }

    /// <summary>
    /// Gets or sets the Description.
    /// </summary>
    /// <value>The Description.</value>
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

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="GLReferenceType"/> is UserMaintainable.
    /// </summary>
    /// <value><c>true</c> if UserMaintainable; otherwise, <c>false</c>.</value>
    public bool UserMaintainable
    {
      get
      {
        CanReadProperty("UserMaintainable", true);
        return _userMaintainable;
      }
      set
      {
        CanWriteProperty("UserMaintainable", true);
        if (!_userMaintainable.Equals(value))
        {
          _userMaintainable = value;
          PropertyHasChanged("UserMaintainable");
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="GLReferenceType"/> is Inactive.
    /// </summary>
    /// <value><c>true</c> if Inactive; otherwise, <c>false</c>.</value>
    public bool Inactive
    {
      get
      {
        CanReadProperty("Inactive", true);
        return _inactive;
      }
      set
      {
        CanWriteProperty("Inactive", true);
        if (!_inactive.Equals(value))
        {
          _inactive = value;
          PropertyHasChanged("Inactive");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Last Modified By.
    /// </summary>
    /// <value>The Last Modified By.</value>
    public string LastModifiedBy
    {
      get
      {
        CanReadProperty("LastModifiedBy", true);
        return _lastModifiedBy;
      }
      set
      {
        CanWriteProperty("LastModifiedBy", true);
        if (value == null) value = string.Empty;
        if (!_lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    /// <summary>
    /// Gets the Last Modified Date.
    /// </summary>
    /// <value>The Last Modified Date.</value>
    public DateTime LastModifiedDate
    {
      get
      {
        CanReadProperty("LastModifiedDate", true);
        return _lastModifiedDate.Date;
      }
    }

    /// <summary>
    /// Gets or sets the Last Modified Date for display purposes.
    /// </summary>
    /// <value>The Last Modified Date string.</value>
    public string LastModifiedDateString
    {
      get
      {
        CanReadProperty("LastModifiedDateString", true);
        return _lastModifiedDate.Text;
      }
      set
      {
        CanWriteProperty("LastModifiedDateString", true);
        if (value == null) value = string.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }


    #endregion

    #region Factory Methods

    /// <summary>
    /// Returns this object.
    /// </summary>
    protected override object GetIdValue()
    {
      return _glReferenceTypeId;
    }

    /// <summary>
    /// Adds the custom rules.
    /// </summary>
    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Adds the common validation rules.
    /// </summary>
    private void AddCommonRules()
    {
      ValidationRules.AddRule(
        CommonRules.StringRequired,
        "Description");

      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("Description", 50));
      ValidationRules.AddRule(
        CommonRules.StringRequired,
        "LastModifiedBy");

      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
      ValidationRules.AddRule(
        CommonRules.StringRequired,
        "LastModifiedDateString");

    }

    /// <summary>
    /// Override to add validation rules.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    /// <summary>
    /// Override to add authorization rules.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    /// <summary>
    /// Factory method. Creates a new <see cref="GLReferenceType"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="GLReferenceType"/> object.</returns>
    internal static GLReferenceType NewGLReferenceType()
    {
      return new GLReferenceType();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="GLReferenceType"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="GLReferenceType"/> object.</returns>
    internal static GLReferenceType GetGLReferenceType(SafeDataReader dr)
    {
      return new GLReferenceType(dr);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GLReferenceType"/> class.
    /// </summary>
    /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private GLReferenceType()
    {/*  require use of factory methods */
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GLReferenceType"/> class.
    /// </summary>
    /// <param name="dr">The SafeDataReader to copy from.</param>
    private GLReferenceType(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads a <see cref="GLReferenceType"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      MarkOld();

      // check all object rules and property rules
      ValidationRules.CheckRules();

      // get child objects
      FetchChildren(dr);
    }
    /// <summary>
    /// Loads the object property values from the passed SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to read the values from.</param>
    private void FetchObject(SafeDataReader dr)
    {
      _glReferenceTypeId = dr.GetInt32("GL_Reference_Type_ID");
      _description = dr.GetString("Description");
      _userMaintainable = dr.GetBoolean("User_Maintainable");
      _inactive = dr.GetBoolean("Inactive");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
    }

    /// <summary>
    /// Loads child objects from the passed SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to read the child objects from.</param>
    private void FetchChildren(SafeDataReader dr)
    {
    }

    /// <summary>
    /// Inserts a new <see cref="GLReferenceType"/> object in the database.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    internal void Insert(SqlConnection cn)
    {
      if (!IsDirty) return;

      ExecuteInsert(cn);
      MarkOld();
      UpdateChildren(cn);
    }

#if !SILVERLIGHT
    /// <summary>
    /// Inserts a new <see cref="GLReferenceType"/> object in the database.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    private void ExecuteInsert(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddGLReferenceType";

        AddInsertParameters(cm);
        cm.ExecuteNonQuery();

        _glReferenceTypeId = (int)cm.Parameters["@NewGL_Reference_Type_ID"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm)
    {
      // Only pass non-Primary Key values to the stored procedure as parameters.
      cm.Parameters.AddWithValue("@Description", _description);
      cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

      cm.Parameters.AddWithValue("@NewGL_Reference_Type_ID", _glReferenceTypeId);
      cm.Parameters["@NewGL_Reference_Type_ID"].Direction = System.Data.ParameterDirection.Output;
    }
#endif

    /// <summary>
    /// Updates in the database all changes made to the <see cref="GLReferenceType"/> object.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    internal void Update(SqlConnection cn)
    {
      if (!IsDirty) return;

      if (base.IsDirty)
      {
        ExecuteUpdate(cn);
        MarkOld();
      }
      UpdateChildren(cn);
    }
#if !SILVERLIGHT
    /// <summary>
    /// Updates in the database all changes made to the <see cref="GLReferenceType"/> object.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    private void ExecuteUpdate(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateGLReferenceType";

        AddUpdateParameters(cm);

        cm.ExecuteNonQuery();
      }
    }

    private void AddUpdateParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@GL_Reference_Type_ID", _glReferenceTypeId);
      cm.Parameters.AddWithValue("@Description", _description);
      cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
      cm.Parameters.AddWithValue("@Inactive", _inactive);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    }
#endif

    /// <summary>
    /// Updates the children.
    /// </summary>
    /// <param name="cn">The cn.</param>
    private void UpdateChildren(SqlConnection cn)
    {
    }

    /// <summary>
    /// Self deletes the <see cref="GLReferenceType"/> object from database.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    internal void DeleteSelf(SqlConnection cn)
    {
      if (!IsDirty) return;
      // if we're new then don't do anything
      if (IsNew)
        return;

      ExecuteDelete(cn);
      MarkNew();
    }
#if !SILVERLIGHT
    /// <summary>
    /// Deletes the <see cref="GLReferenceType"/> object from database.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    private void ExecuteDelete(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteGLReferenceType";

        cm.Parameters.AddWithValue("@GL_Reference_Type_ID", _glReferenceTypeId);

        cm.ExecuteNonQuery();
      }
    }
#endif
    #endregion

  }
}
