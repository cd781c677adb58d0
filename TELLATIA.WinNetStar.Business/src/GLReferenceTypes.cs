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
  /// GLReferenceTypes (editable list).<br/>
  /// This is a generated base class of <see cref="GLReferenceTypes"/> business object.
  /// </summary>
  /// <remarks>
  ///  This class contains one child collection:<br/>
  /// - <see cref="GLReferenceTypes"/> of <see cref="GLReferenceType"/> objects.
  /// </remarks>
  [Serializable()]
  public partial class GLReferenceTypes : BusinessListBase<GLReferenceTypes, GLReferenceType>
  {

    #region Collection Business Methods

    /// <summary>
    /// Creates a new object in the list.
    /// </summary>
    protected override object AddNewCore()
    {
      GLReferenceType item = GLReferenceType.NewGLReferenceType();
      Add(item);
      return item;
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Determines whether the current user can get a GLReferenceTypes object from the database.
    /// </summary>
    /// <returns>A value indicating whether the user can get the object.</returns>
    public static bool CanGetObject()
    {
      return true;
    }

    /// <summary>
    /// Determines whether the current user can create new GLReferenceTypes.
    /// </summary>
    /// <returns>A value indicating whether the user has permission to create new GLReferenceTypes.</returns>
    public static bool CanAddObject()
    {
      return true;
    }

    /// <summary>
    /// Determines whether the current user can edit GLReferenceTypes.
    /// </summary>
    /// <returns>A value indicating whether the user has permission to edit GLReferenceTypes.</returns>
    public static bool CanEditObject()
    {
      return true;
    }

    /// <summary>
    /// Determines whether the current user can delete GLReferenceTypes.
    /// </summary>
    /// <returns>A value indicating whether the user has permission to delete GLReferenceTypes.</returns>
    public static bool CanDeleteObject()
    {
      return true;
    }

    private GLReferenceTypes()
    { /* require use of factory method */ }

    /// <summary>
    /// Factory method. Creates a new <see cref="GLReferenceTypes"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="GLReferenceTypes"/> object.</returns>
    public static GLReferenceTypes NewGLReferenceTypes()
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a GLReferenceTypes");
      return new GLReferenceTypes();
    }

    /// <summary>
    /// Factory method. Returns a <see cref="GLReferenceTypes"/> object.
    /// </summary>
    public static GLReferenceTypes GetGLReferenceTypes()
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a GLReferenceTypes");
      return DataPortal.Fetch<GLReferenceTypes>(new FilterCriteria());
    }

    #endregion

    #region Data Access

    #region Criteria

    /// <summary>
    /// Serializable class used as filter parameter.<br/>
    /// This is an auto-generated nested class.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
      #region Constructors
      /// <summary>
      /// Initializes a new instance of the <see cref="FilterCriteria"/> class.
      /// </summary>
      public FilterCriteria()
      { /* Required by DataPortal */ }
      #endregion

    }

    #endregion

    #region Root Data Access

    /// <summary>
    /// Loads a GLReferenceTypes collection from the database.
    /// </summary>
    /// <param name="criteria">The fetch criteria.</param>
    private void DataPortal_Fetch(GLReferenceTypes.FilterCriteria criteria)
    {
      RaiseListChangedEvents = false;

#if !SILVERLIGHT
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
#endif

      RaiseListChangedEvents = true;
    }

#if !SILVERLIGHT
    /// <summary>
    /// Loads all <see cref="GLReferenceTypes"/> collection items from the database.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    private void ExecuteFetch(SqlConnection cn, GLReferenceTypes.FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "GetGLReferenceTypes";

        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
            Add(GLReferenceType.GetGLReferenceType(dr));
        }
      }
    }
#endif

    /// <summary>
    /// Updates the collection in the database.
    /// </summary>
    protected override void DataPortal_Update()
    {
      RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        // loop through each deleted child object and call its DeleteSelf() method
        foreach (GLReferenceType obj in DeletedList)
          obj.DeleteSelf(cn);

        // then clear the list of deleted objects because they are truly gone now.
        DeletedList.Clear();
        // now loop through all the child objects and call Update()
        // for each one. Update() will figure out if it is a new, deleted, or
        // modified child object and do the right thing
        foreach (var obj in this)
        {
          if (obj.IsNew)
            obj.Insert(cn);
          else
            obj.Update(cn);
        }
      }
      RaiseListChangedEvents = true;
    }

    #endregion

    #endregion
  }
}
