/*
 * Holds the editable list of code rows from the database and saves the list's changes back in one
 * transaction. GetAGCOCodesTable goes through the CSLA data portal, which calls DataPortal_Fetch
 * to fill the list from a stored procedure, one child object per row. Callers change rows with
 * AddOrUpdateCode or with the list's own add and remove operations. Nothing reaches the database
 * until the list is saved. On save, DataPortal_Update deletes the removed rows and then inserts or
 * updates the rest, passing one open connection to every child.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class AGCOCodesTable : BusinessListBase<AGCOCodesTable, AGCOCodesTableValue>
  {
    #region Factory Methods

    /// <summary>
    /// Runs when the binding list's AddNew is called. The new child is added before it is returned,
    /// so the list owns it and DataPortal_Update saves it with the others.
    /// </summary>
    protected override object AddNewCore()
    {
      AGCOCodesTableValue aGCOCodesTableValue = AGCOCodesTableValue.NewAGCOCodesTableValue();
      this.Add(aGCOCodesTableValue);
      return aGCOCodesTableValue;
    }

    public static bool CanGetObject()
    {
      return true;
    }

    public static bool CanAddObject()
    {
      return true;
    }

    public static bool CanEditObject()
    {
      return true;
    }

    public static bool CanDeleteObject()
    {
      return true;
    }

    private AGCOCodesTable()
    {
      /* Require use of factory methods */
    }

    /// <summary>
    /// This check cannot fail while CanAddObject returns true, but the factory still consults it
    /// before constructing.
    /// </summary>
    public static AGCOCodesTable NewAGCOCodesTable()
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a AGCOCodesTable");

      return new AGCOCodesTable();
    }

    public static AGCOCodesTable GetAGCOCodesTable()
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a AGCOCodesTable");

      // The empty criteria object only selects the DataPortal_Fetch overload that takes
      // FilterCriteria.
      return DataPortal.Fetch<AGCOCodesTable>(new FilterCriteria());
    }

    #endregion Factory Methods

    #region "Public Calls"

    /// <summary>
    /// Matching uses trimmed codes, so calling with "A1 " updates an existing "A1" row and then
    /// stores the untrimmed "A1 " in Code, which marks that row changed. Code must not be null,
    /// because FindByCode trims it. All changes stay in memory until the list is saved.
    /// </summary>
    public void AddOrUpdateCode(String Code, String Abbrev, String Desc)
    {
      AGCOCodesTableValue aValue = this.FindByCode(Code);
      if (aValue == null)
      {
        aValue = this.AddNew();
      }

      aValue.Code = Code;
      aValue.Abbreviation = Abbrev;
      aValue.Description = Desc;

    }

    #endregion

    #region "Private Methods"
    /// <summary>
    /// Scans the list in order and returns the first item whose trimmed Code equals the trimmed
    /// argument. It returns null when nothing matches or the list is empty.
    /// </summary>
    private AGCOCodesTableValue FindByCode(String Code)
    {
      foreach (AGCOCodesTableValue aValue in this)
      {
        if (aValue.Code.Trim() == Code.Trim())
        {
          return aValue;
        }
      }

      return null;
    }


    #endregion

    #region Data Access

    #region FilterCriteria class

    [Serializable()]
    private class FilterCriteria
    {
      public FilterCriteria()
      {
        /* None at this time */
      }
    }

    #endregion FilterCriteria class

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // Turning list-changed events off while rows are added avoids one event per row. They are
      // turned back on after the connection is closed.
      this.RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        this.ExecuteFetch(cn, criteria);
      }

      this.RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "GetAGCOCodesTable";
        // A timeout of 0 lets the stored procedure run with no time limit.
        cm.CommandTimeout = 0;

        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            this.Add(AGCOCodesTableValue.GetAGCOCodesTableValue(dr));
          }
        }
      }
    }

    /// <summary>
    /// Deletes run before inserts and updates on one open connection inside a transaction scope,
    /// so a failure partway rolls back the rows already written.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        // loop through list of deleted objects and delete each one
        foreach (AGCOCodesTableValue deletedAGCOCodesTableValue in DeletedList)
          deletedAGCOCodesTableValue.DeleteSelf(cn);

        // now that they are deleted, remove them from memory too
        DeletedList.Clear();

        // Each child decides what to do itself: Insert and Update both return without touching the
        // database when the item has no changes.
        foreach (AGCOCodesTableValue aAGCOCodesTableValue in this)
        {
          if (aAGCOCodesTableValue.IsNew)
          {
            aAGCOCodesTableValue.Insert(cn);
          }
          else
          {
            aAGCOCodesTableValue.Update(cn);
          }
        }
        
      }

      this.RaiseListChangedEvents = true;
    }
    #endregion Data Access
  }
}
