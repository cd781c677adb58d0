/*
 * A read-only list of job schedule rows filtered by a location and an inactive flag.
 * GetDIAJobScheds sends the filter through the data portal to DataPortal_Fetch. That method opens
 * a connection, runs one stored procedure and turns each result row into an item.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using Csla;
using Csla.Data;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class DIAJobScheds : ReadOnlyListBase<DIAJobScheds, DIAJobSched>
  {
    #region Authorization code put methods
    public static bool CanGetObject()
    {
      // Always grants access, so the check in GetDIAJobScheds does not throw as written.
      return true;
    }
    #endregion
    #region Factory Methods
    private DIAJobScheds() { }
    // call from form
    public static DIAJobScheds GetDIAJobScheds(int LocationID, int Inactive)
    {
      if (!DIAJobScheds.CanGetObject())
        throw new System.Security.SecurityException
          (string.Format("{0}", "User not authorized to view a DIAJobScheds"));
      // The criteria object's type is what routes this call to the DataPortal_Fetch overload
      // below.
      return DataPortal.Fetch<DIAJobScheds>(new FilterCriteria(LocationID, Inactive));
    }
    #endregion
    #region Data Access
    /// <summary>
    /// Serializable so it can travel through the data portal to wherever the fetch runs.
    /// </summary>
    [Serializable]
    private class FilterCriteria
    {
      public int LocationID;
      public int Inactive;
      
      public FilterCriteria(int locationID, int inactive)
      {
        LocationID = locationID;
        Inactive = inactive;
      }
    }
    // this method will run at the datasource
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      this.RaiseListChangedEvents = false;
      // The list is unlocked only while it is being filled and locked again afterward, so callers
      // cannot add or remove items.
      this.IsReadOnly = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      this.IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }
    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "ExecuteDIAJobScheds";
        // A timeout of 0 removes the ADO.NET limit on how long the procedure may run.
        cm.CommandTimeout = 0;
        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
        cm.Parameters.AddWithValue("@Inactive", criteria.Inactive);
        // SafeDataReader wraps the raw reader so that NULL columns come back as default values
        // instead of throwing.
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            this.Add(DIAJobSched.GetDIAJobSched(dr));
          }
        }
      }
    }
    #endregion
  }
}
