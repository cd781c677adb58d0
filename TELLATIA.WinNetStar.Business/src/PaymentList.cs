/*
 * Loads a read-only list of payment rows for one company between two dates by running the
 * GetPaymentList procedure and wrapping each row as a PaymentListItem.
 */
using System;

using System.Data.SqlClient;
using System.Data;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class PaymentList : ReadOnlyListBase<PaymentList, PaymentListItem>
  {

    #region Authorization Rules
    public static bool CanGetObject()
    {
        return true;
    }

    #endregion

    #region Factory Methods

    private PaymentList() { /* require use of factory method */ }

    public static PaymentList GetPaymentList(int CompanyID, DateTime Start, DateTime End)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a PaymentList");
      // FilterCriteria carries the company and the date range through the data portal to
      // DataPortal_Fetch.
      return DataPortal.Fetch<PaymentList>(new FilterCriteria(CompanyID, Start, End));
    }
    #endregion

    #region Data Access

    [Serializable()]
    private class FilterCriteria
    {
      public int CompanyID;
      public DateTime StartDate;
      public DateTime EndDate;

      public FilterCriteria(int c, DateTime s, DateTime e)
      {
        CompanyID = c;
        StartDate = s;
        EndDate = e;

      }
    }

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // List-change events are muted and the read-only lock is lifted only while rows are added;
      // both are restored after the connection closes.
      this.RaiseListChangedEvents = false;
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
        // A timeout of 0 lets the procedure run with no time limit.
        cm.CommandTimeout = 0;
        cm.CommandText = "GetPaymentList";
        cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
        cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          // Each returned row becomes one item, in the order the procedure returns them; no rows
          // gives an empty list.
          while (dr.Read())
          {
            this.Add(PaymentListItem.GetPaymentListItem(dr));
          }
        }
      }

    }


    #endregion

  }
}
