/*
 * Loads a read-only list of purchase-order detail rows through the CSLA data portal, filtered by
 * date range, company, location, item, supplier and status. GetPODetailList packs its arguments
 * into a FilterCriteria. DataPortal.Fetch creates the list and calls DataPortal_Fetch, which opens
 * a connection and hands it to ExecuteFetch. ExecuteFetch runs the stored procedure and adds one
 * item per result row.
 */
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class PODetailList : Csla.ReadOnlyListBase<PODetailList, PODetailItem>
  {
    #region Factory Methods

    private PODetailList()
    { /* require use of factory methods */ }

    #region GetPODetailList
    public static PODetailList GetPODetailList(
        DateTime startdate, DateTime enddate, 
        int companyid, int locationid, 
        string itemnumber, string supplier, string docstatus)
    {
        return Csla.DataPortal.Fetch<PODetailList>(
            new FilterCriteria(startdate, enddate, companyid, locationid, 
            itemnumber, supplier, docstatus));
    }
    
    #endregion //GetPODetailList
    #endregion //Factory Methods

    #region Data Access

    #region Fetch

    /// <summary>
    /// Unlocks the list and mutes change notifications so rows can be added without per-row events;
    /// both flags are restored after the connection is disposed.
    /// </summary>
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      this.RaiseListChangedEvents = false;
      IsReadOnly = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        // A timeout of 0 lets the procedure run with no time limit.
        cm.CommandTimeout = 0;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "GetPODetailList";

        cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
        cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
        cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
        cm.Parameters.AddWithValue("@ItemNumber", criteria.ItemNumber);
        cm.Parameters.AddWithValue("@Supplier", criteria.Supplier);
        cm.Parameters.AddWithValue("@DocStatus", criteria.DocStatus);
        using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            // Each reader row becomes one child item; an empty result leaves the list empty.
            this.Add(PODetailItem.GetPODetailItem(dr));
          }
        }
      }
    }


    #endregion //Fetch

    #endregion //Data Access

    #region Nested FilterCriteria Class

    /// <summary>
    /// Carries the seven filter values to DataPortal_Fetch; it is serializable so the data portal
    /// can move it to the server side.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
      public DateTime StartDate;
      public DateTime EndDate;
      public int CompanyID;
      public int LocationID;
      public string ItemNumber;
      public string Supplier;
      public string DocStatus;

      public FilterCriteria(DateTime startdate, DateTime enddate, int companyid, int locationid, string itemnumber, string supplier, string docstatus)
      {
          this.StartDate = startdate;
          this.EndDate = enddate;
          this.CompanyID = companyid;
          this.LocationID = locationid;
          this.ItemNumber = itemnumber;
          this.Supplier = supplier;
          this.DocStatus = docstatus;

      }
    }
    #endregion //FilterCriteria Class
  }
}
