/*
 * Loads a read-only list of bill summaries from the database in one of two ways: a filtered search
 * by company, date range and optional document fields, or a lookup of bills that share a supplier
 * reference. Each public factory packs its arguments into a FilterCriteria, whose Mode field
 * selects the query, and hands it to the CSLA data portal, which calls DataPortal_Fetch. That
 * method opens a connection, runs the chosen stored procedure in ExecuteFetch and turns each
 * returned row into an IRBillListItem. The list is unlocked only while those rows are added.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class IRBillList : ReadOnlyListBase<IRBillList, IRBillListItem>
  {
    #region Factory Methods

    /// <summary>
    /// Authorization hook for both factories; as written it returns true for every caller, so the
    /// SecurityException branches are not reached.
    /// </summary>
    public static bool CanGetObject()
    {
      return true;
    }

    private IRBillList()
    { /* require use of factory methods */
    }

    /// <summary>
    /// Empty strings and non-positive numbers in the optional filters are replaced by marker values
    /// inside FilterCriteria, so callers may pass blank or zero to mean no filter on that field.
    /// </summary>
    public static IRBillList GetIRBillList(int CompanyID, DateTime StartDate, DateTime EndDate, string docstatus, string supplier, int docnumber, string supplierrefnumber, int ponumber)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a IRBillList");
      return DataPortal.Fetch<IRBillList>(new FilterCriteria(CompanyID, StartDate, EndDate, docstatus, supplier, docnumber, supplierrefnumber, ponumber));
    }

    /// <summary>
    /// Runs in Mode 1: only the company, supplier id and reference are sent, and the date and text
    /// filters of the search are not used.
    /// </summary>
    public static IRBillList GetDupRefIRBillList(int CompanyID, int SupplierID, string Reference)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a IRBillList");
      return DataPortal.Fetch<IRBillList>(new FilterCriteria(CompanyID, SupplierID, Reference));
    }

    #endregion

    #region Data Access

    [Serializable()]
    private class FilterCriteria
    {
      /// <summary>
      /// 0, the default left by the search constructor, selects GetIRBillList; 1, set by the
      /// reference constructor, selects GetIRBillListForDupRefs.
      /// </summary>
      public int Mode;
      public int CompanyID;
      public DateTime Start;
      public DateTime End;
      public int SupplierID;
      public string Reference;
      /// <summary>
      /// Marker sent to the stored procedure in place of an omitted text filter; the numeric
      /// filters use -1 for the same purpose.
      /// </summary>
      private static string BLANK_VALUE = "TELLATIA_BLANK_FIELD";

      public string DocumentStatus = BLANK_VALUE;
      public string Supplier = BLANK_VALUE;
      public Int32 DocumentNumber = -1;
      public string SupplierRefNumber = BLANK_VALUE;
      public Int32 PONumber = -1;

      public FilterCriteria(int companyID, DateTime start, DateTime end, string documentstatus, string supplier, int documentnumber, string supplierrefnumber, int ponumber)
      {
        this.CompanyID = companyID;
        this.Start = start;
        this.End = end;
        if (!string.IsNullOrEmpty(documentstatus))
          this.DocumentStatus = documentstatus;
        if (!string.IsNullOrEmpty(supplier))
        {
          // Supplier becomes a LIKE-style pattern: asterisks turn into %, otherwise % is appended,
          // so "smi" is sent as "smi%" and "s*th" as "s%th".
          if (supplier.Contains("*"))
            this.Supplier = supplier.Replace("*", "%");
          else
            this.Supplier = supplier + "%";
        }

        // Zero or negative numbers keep the -1 marker; for example, documentnumber 0 is sent as
        // -1.
        if (documentnumber > 0)
          this.DocumentNumber = documentnumber;
        if (!string.IsNullOrEmpty(supplierrefnumber))
          this.SupplierRefNumber = supplierrefnumber;

        if (ponumber > 0)
          this.PONumber = ponumber;
      }

      public FilterCriteria(int companyID, int supplierID, string reference)
      {
        this.Mode = 1;
        this.CompanyID = companyID;
        this.SupplierID = supplierID;
        this.Reference = reference;
      }

    }

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // Change notifications are muted while rows are added, and the read-only lock is lifted
      // because ReadOnlyListBase rejects Add while IsReadOnly is true; both settings are restored
      // after the fetch.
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
        cm.CommandType = System.Data.CommandType.StoredProcedure;

        // A timeout of 0 lets the stored procedure run with no time limit.
        cm.CommandTimeout = 0;

        switch (criteria.Mode)
        {
          case 0:
            cm.CommandText = "GetIRBillList";
            cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
            cm.Parameters.AddWithValue("@StartDate", criteria.Start);
            cm.Parameters.AddWithValue("@EndDate", criteria.End);
            cm.Parameters.AddWithValue("@DocumentStatus", criteria.DocumentStatus);
            cm.Parameters.AddWithValue("@Supplier", criteria.Supplier);
            cm.Parameters.AddWithValue("@DocumentNumber", criteria.DocumentNumber);
            cm.Parameters.AddWithValue("@SupplierRefNumber", criteria.SupplierRefNumber);
            cm.Parameters.AddWithValue("@PONumber", criteria.PONumber);
            break;

          case 1:
            cm.CommandText = "GetIRBillListForDupRefs";
            cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
            cm.Parameters.AddWithValue("@SupplierID", criteria.SupplierID);
            cm.Parameters.AddWithValue("@SupplierReference", criteria.Reference);
            break;
        }

        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            // Each row becomes one item, in the order the stored procedure returns them.
            this.Add(IRBillListItem.GetIRBillListItem(dr));
          }
        }
      }
    }

    #endregion

  }
}
