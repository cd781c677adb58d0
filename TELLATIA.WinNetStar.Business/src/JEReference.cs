using System;
using Csla;
using Csla.Data;
#if !SILVERLIGHT
using System.Data.SqlClient;
#else
using Csla.DataPortalClient;
#endif

namespace TELLATIA.WinNetStar.Business
{

  /// <summary>
  /// JEReference (read only object).<br/>
  /// This is a generated base class of <see cref="JEReference"/> business object.
  /// </summary>
  /// <remarks>
  /// This class is an item of <see cref="JEReferences"/> collection.
  /// </remarks>
  [Serializable()]
  public partial class JEReference : ReadOnlyBase<JEReference>
  {

    #region State Fields

    private int _partyId;
    private int _refType;
    private string _organizationName;
    private string _account;
    #endregion
    #region Property Properties

    /// <summary>
    /// Gets the Party Id.
    /// </summary>
    /// <value>The Party Id.</value>
    [System.ComponentModel.DataObjectField(true, false)]
    public int PartyId
    {
      get
      {
        return _partyId;
      }
    }

    /// <summary>
    /// Gets the Organization Name.
    /// </summary>
    /// <value>The Organization Name.</value>
    public string OrganizationName
    {
      get
      {
        return _organizationName;
      }
    }

    /// <summary>
    /// Gets the Ref Type.
    /// </summary>
    /// <value>The Ref Type.</value>
    public int RefType
    {
      get
      {
        return _refType;
      }
    }

    /// <summary>
    /// Gets the Account.
    /// </summary>
    /// <value>The Account.</value>
    public string Account
    {
      get
      {
        return _account;
      }
    }


    #endregion

    #region Factory Methods

    /// <summary>
    /// Returns this object.
    /// </summary>
    protected override object GetIdValue()
    {
      return _partyId;
    }

    /// <summary>
    /// Factory method. Loads a <see cref="JEReference"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="JEReference"/> object.</returns>
    internal static JEReference GetJEReference(SafeDataReader dr)
    {
      return new JEReference(dr);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JEReference"/> class.
    /// </summary>
    /// <param name="dr">The SafeDataReader to copy from.</param>
    private JEReference(SafeDataReader dr)
    {
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads a <see cref="JEReference"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);

      // get child objects
      FetchChildren(dr);
    }
    /// <summary>
    /// Loads the object property values from the passed SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to read the values from.</param>
    private void FetchObject(SafeDataReader dr)
    {
      _partyId = dr.GetInt32("Party_ID");
      _organizationName = dr.GetString("Organization_Name");
      _refType = dr.GetInt32("RefType");
      _account = dr.GetString("Account");
    }

    /// <summary>
    /// Loads child objects from the passed SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to read the child objects from.</param>
    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }
}
