using Csla;
using System;
using Csla.Data;
#if !NETCORE && !NETSTANDARD2
using System.Data.SqlClient;
#endif

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class DetectChecknumberDuplicates : Csla.ReadOnlyListBase<DetectChecknumberDuplicates, DetectChecknumberDuplicate>
  {
    #region Factory Methods

    private DetectChecknumberDuplicates()
    { /* require use of factory method */ }

    
    public static DetectChecknumberDuplicates GetDetectDuplicates(string checkNumber, int glacctid)
    {
      return DataPortal.Fetch<DetectChecknumberDuplicates>(new FilterCriteria(checkNumber, glacctid));
    }
    #endregion

    #region Data Access

    #region Data Access - Fetch

    /// <summary>
    /// Fetch method called by the Retrieve methods, which is called by DataPortal_Fetch()
    /// </summary>
    /// <param name="criteria">FilterCriteria class, which contains the filter parameter(s), if any, of the DataPortal_Fetch() method</param>
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      this.RaiseListChangedEvents = false;
      IsReadOnly = false;

      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }

      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Call the stored procedure and update the object's properties based on the fetch criteria(s), if any, of the DataPortal_Fetch method
    /// </summary>
    /// <param name="cn">SqlConnection object</param>
    /// <param name="criteria">FilterCriteria class, which contains the filter parameter(s), if any, of the DataPortal_Fetch() method</param>
    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;

        cm.CommandText = "DetectChecknumberDuplicates";
        cm.Parameters.AddWithValue("@paymentReference", criteria.checkNumber);
        cm.Parameters.AddWithValue("@glaccountID", criteria.glacctid);

        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            this.Add(DetectChecknumberDuplicate.GetDetectDuplicate(dr));
          }
        }
      }
    }

    #endregion

    #endregion

    #region Inner Classes (for use as the Criteria in DataPortal_Fetch() method)

    [Serializable()]
    private class FilterCriteria
    {
      public FilterCriteria(string checkNumber, int glacctid)
      {
        this.checkNumber = checkNumber;
        this.glacctid = glacctid;
      }

      public string checkNumber;
      public int glacctid;
    }
    #endregion
  }
}
