/*
 * Fetches read-only lists of purchase-order headers, choosing one of five stored procedures by a
 * mode number. Each public factory builds a FilterCriteria whose constructor sets that mode.
 * DataPortal.Fetch passes the criteria to DataPortal_Fetch, and ExecuteFetch picks the procedure
 * and its parameters in a switch. It then adds one POItem per returned row.
 */
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class POList : Csla.ReadOnlyListBase<POList, POItem>
  {
    #region Factory Methods

    private POList()
    { /* Require use of factory methods */ }

    #region GetPOList
 

    /// <summary>
    /// Mode 0 search; blank status strings, non-positive document numbers and empty suppliers are
    /// sent as the defaults set in FilterCriteria rather than as given.
    /// </summary>
    public static POList GetPOList(int CompanyID, DateTime StartDate, DateTime EndDate, string documentstatus, string approvalstatus, int documentnumber, string supplier)
    {
      return Csla.DataPortal.Fetch<POList>(new FilterCriteria(CompanyID, StartDate, EndDate, documentstatus, approvalstatus, documentnumber, supplier));
    }
    #endregion //GetPOList
    #region GetPOListBySupplier

    public static POList GetPOListBySupplier(int SupplierID, int LocationID)
    {
      // Because the constructor treats -1 and -2 as mode selectors, a SupplierID of -1 or -2
      // passed here runs mode 2 or 3 instead of the by-supplier search.
      return Csla.DataPortal.Fetch<POList>(new FilterCriteria(SupplierID, LocationID));
    }
    #endregion //GetPOListBySupplier
    #region GetPOListWithSupplierPONumbers

    public static POList GetPOListWithSupplierPONumbers(int LocationID)
    {
      // The supplier id slot carries -1 here, which the two-argument FilterCriteria constructor
      // maps to mode 2.
      return Csla.DataPortal.Fetch<POList>(new FilterCriteria(-1, LocationID));
    }
    #endregion //GetPOListWithSupplierPONumbers
    #region GetPOListAllOpen
  
    public static POList GetPOListAllOpen(int LocationID)
    {
      // Likewise -2 selects mode 3.
      return Csla.DataPortal.Fetch<POList>(new FilterCriteria(-2, LocationID));
    }
    #endregion //GetPOListAllOpen
    #region GetPOListByDocumentID
 
    public static POList GetPOListByDocumentID(int documentnumber, int locationid, bool documentsearch)
    {
      return Csla.DataPortal.Fetch<POList>(new FilterCriteria(documentnumber, locationid, documentsearch));
    }
 

    #endregion //GetPOListByDocumentID
    #endregion //Factory Methods

    #region Data Access

    #region Fetch

    /// <summary>
    /// Disables change events and the read-only lock while rows are added, then restores both after
    /// the connection is disposed.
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
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        // Zero removes the command timeout.
        cm.CommandTimeout = 0;

        // The constructors set Mode only to 0 through 4, one per case; modes 2 and 3 send only the
        // location even though SupplierID was stored.
        switch (criteria.Mode)
        {
          case 0: //GetPOList
            cm.CommandText = "GetPOList";
            cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
            cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
            cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
            cm.Parameters.AddWithValue("@DocumentStatus", criteria.DocumentStatus);
            cm.Parameters.AddWithValue("@ApprovalStatus", criteria.ApprovalStatus);
            cm.Parameters.AddWithValue("@DocumentNumber", criteria.DocumentNumber);
            cm.Parameters.AddWithValue("@Supplier", criteria.Supplier);
            break;
          case 1: //GetPOListBySupplier
            cm.CommandText = "GetPOListBySupplier";
            cm.Parameters.AddWithValue("@SupplierID", criteria.SupplierID);
            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
            break;
          case 2: //GetPOListWithSupplierPONumbers
            cm.CommandText = "GetPOListBySupplierPONumber";
            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
            break;
          case 3: //GetPOListAllOpen
            cm.CommandText = "GetPOListAllOpen";
            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
            break;
          case 4: //GetPOListByDocumentID
            cm.CommandText = "GetPOListByDocumentNumber";
            cm.Parameters.AddWithValue("@DocumentNumber", criteria.DocumentNumber);
            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
            break;
        }

        using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            // Each reader row is turned into one POItem while the list is unlocked.
            Add(POItem.GetPOItem(dr));
          }
        }
      }
    }
    #endregion //Fetch

    #endregion //Data Access

    #region Nested FilterCriteria Class

    /// <summary>
    /// Serializable criteria carry the filters and mode through the data portal; fields a mode does
    /// not use keep their initializers.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
      public int Mode;
      public int CompanyID;
      public string DocumentStatus = BLANK_VALUE;
      public string ApprovalStatus = BLANK_VALUE;
      /// <summary>
      /// -1 is sent when no positive document number was given.
      /// </summary>
      public int DocumentNumber = -1;
      public string Supplier = BLANK_VALUE;
      public DateTime StartDate;
      public DateTime EndDate;
      public int LocationID = 0;
      public int SupplierID = 0;
      /// <summary>
      /// Sent for any text filter the caller left null or empty.
      /// </summary>
      private static string BLANK_VALUE = "TELLATIA_BLANK_FIELD";

      public FilterCriteria(int CompanyID, DateTime StartDate, DateTime EndDate, string documentstatus, string approvalstatus, int documentnumber, string supplier)
      {
        this.Mode = 0;
        this.CompanyID = CompanyID;
        this.StartDate = StartDate;
        this.EndDate = EndDate;
        if (!string.IsNullOrEmpty(documentstatus))
        {
          this.DocumentStatus = documentstatus;
        }
        if (!string.IsNullOrEmpty(approvalstatus))
        {
          this.ApprovalStatus = approvalstatus;
        }
        if (documentnumber > 0)
        {
          this.DocumentNumber = documentnumber;
        }
        // Supplier text becomes a wildcard pattern using %: asterisks are replaced, as "ab*" to
        // "ab%"; otherwise the text is wrapped, as "acme" to "%acme%".
        if (!string.IsNullOrEmpty(supplier))
        {
          if (supplier.Contains("*"))
          {
              this.Supplier = supplier.Replace("*", "%");
          }
          else
          {
              this.Supplier = "%" + supplier + "%";
          }
        }
      }

      /// <summary>
      /// Chooses the mode from the supplier id: -1 gives 2, -2 gives 3 and any other value gives 1;
      /// the id is stored in every case.
      /// </summary>
      public FilterCriteria(int SupplierId, int LocationId) 
      {
        if (SupplierId == -1)
        {
          this.Mode = 2; //GetPOListWithSupplierPONumbers
        }
        else if (SupplierId == -2)
        {
          this.Mode = 3; //GetPOListAllOpen;
        }
        else
        {
          this.Mode = 1; //GetPOListBySupplier;
        }
        this.LocationID = LocationId;
        this.SupplierID = SupplierId;
      }
      /// <summary>
      /// Mode 4 stores the document number as given, with no positive check, together with the
      /// location.
      /// </summary>
      public FilterCriteria(int documentnumber, int locationid, bool documentsearch) 
      {
        this.DocumentNumber = documentnumber;
        this.LocationID = locationid;
        this.Mode = 4; //GetPOListByDocumentNumber
      }
    }
    #endregion //FilterCriteria Class
  }
}
