/*
 * Loads every invoice line for one dealer PO text into a read-only list using the
 * GetKubotaInvoiceLinesForDealerPO procedure. Callers can then pick a line by integer PO number
 * and material text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaUnitCostLines : ReadOnlyListBase<KubotaUnitCostLines, KubotaUnitCostLine>
  {

    #region Serialization

    [Serializable()]
    private class FilterCriteria
    {
      public string DealerPONumber;
      public FilterCriteria(string dealerPONumber)
      { DealerPONumber = dealerPONumber; }
    }
    #endregion

    #region Business Methods

    /// <summary>
    /// Returns the first line, in load order, whose PONumber equals dealerPONumber and whose
    /// MaterialNo occurs anywhere inside materialNumber. For example, "A-5678-X" matches a line
    /// with MaterialNo "5678". Returns null when nothing matches.
    /// </summary>
    public KubotaUnitCostLine Find(int dealerPONumber, string materialNumber)
    {
      foreach (KubotaUnitCostLine item in this)
      {
        if (item.PONumber == dealerPONumber && materialNumber.Contains(item.MaterialNo))
          return item;
      }
      return null;
    }
    #endregion
    #region Constructors

    private KubotaUnitCostLines() { }

    #endregion

    #region Factory Methods

    public static KubotaUnitCostLines GetKubotaUnitCostLines(string dealerPONumber)
    {
      return DataPortal.Fetch<KubotaUnitCostLines>(new FilterCriteria(dealerPONumber));
    }

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // Change events are muted and the read-only lock is lifted only while rows are added. Both
      // are restored after the connection is closed.
      RaiseListChangedEvents = false;
      IsReadOnly = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      IsReadOnly = true;
      RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "GetKubotaInvoiceLinesForDealerPO";
        cm.Parameters.AddWithValue("@DealerPONumber", criteria.DealerPONumber);
        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          // Each row becomes one KubotaUnitCostLine. A PO with no rows gives an empty list.
          while (dr.Read())
            Add(KubotaUnitCostLine.GetKubotaUnitCostLine(dr));
        }
      }
    }

    #endregion
  }
}
