using System;
using Csla;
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
  /// JEReferences (read only list).<br/>
  /// This is a generated base class of <see cref="JEReferences"/> business object.
  /// </summary>
  /// <remarks>
  /// The items of the collection are <see cref="JEReference"/> objects.
  /// </remarks>
  [Serializable()]
  public partial class JEReferences : ReadOnlyListBase<JEReferences, JEReference>
  {
    #region Factory Methods

    /// <summary>
    /// Initializes a new instance of the <see cref="JEReferences"/> class.
    /// </summary>
    /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private JEReferences()
    {/*  require use of factory methods */
    }

    /// <summary>
    /// Factory method. Loads a <see cref="JEReferences"/> collection.
    /// </summary>
    /// <returns>A reference to the fetched <see cref="JEReferences"/> collection.</returns>
    public static JEReferences GetJEList(int locationid)
    {
      return DataPortal.Fetch<JEReferences>(new FilterCriteria(locationid));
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
      public int locationid;

      #region Constructors
      public FilterCriteria(int locationid)
      {
        this.locationid = locationid;
      }
      #endregion
    }

    #endregion

    #region Root Data Access

    /// <summary>
    /// Loads a JEReferences collection from the database.
    /// </summary>
    /// <param name="criteria">The fetch criteria.</param>
    private void DataPortal_Fetch(JEReferences.FilterCriteria criteria)
    {
      RaiseListChangedEvents = false;
      IsReadOnly = false;

#if !SILVERLIGHT
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
#endif

      IsReadOnly = true;
      RaiseListChangedEvents = true;
    }

#if !SILVERLIGHT
    /// <summary>
    /// Loads all <see cref="JEReferences"/> collection items from the database.
    /// </summary>
    /// <param name="cn">The SqlConnection to use.</param>
    private void ExecuteFetch(SqlConnection cn, JEReferences.FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "RetrieveListForRefJournalEntry";
        cm.Parameters.AddWithValue("@Location_ID", criteria.locationid);
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
            Add(JEReference.GetJEReference(dr));
        }
      }
    }
#endif
    #endregion

    #endregion
  }
}
