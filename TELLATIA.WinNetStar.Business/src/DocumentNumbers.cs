/*
 * Holds the editable DocumentNumber children for one location. GetDocumentNumbers sends a
 * FilterCriteria through the CSLA DataPortal, which calls DataPortal_Fetch to add one child for
 * each row returned by GetDocumentNumbersByLocation_ID. Saving the list calls DataPortal_Update,
 * which deletes removed children and then inserts or updates the rest on one open connection. List
 * change notifications are switched off during both operations, so bound controls are not notified
 * row by row.
 */
using System;
using System.Data;
using System.Security;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class DocumentNumbers : BusinessListBase<DocumentNumbers, DocumentNumber>
  {
    #region List Business Methods

    protected override object AddNewCore()
    {
      // Runs when a bound control or AddNew asks for a new row. The child is created by
      // DocumentNumber's factory and added to the list before being returned.
      DocumentNumber item = DocumentNumber.NewDocumentNumber();
      Add(item);
      return item;
    }

    #endregion

    #region Authorization Rules

    /// <summary>
    /// Each permission check returns true, so the SecurityException branches in the factory methods
    /// are never taken as the code stands.
    /// </summary>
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

    #endregion

    #region Constructor

    private DocumentNumbers()
    { /* require use of factory method */ }

    #endregion

    #region Factory Methods

    public static DocumentNumbers NewDocumentNumbers()
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a DocumentNumbers");

      return new DocumentNumbers();
    }

    public static DocumentNumbers GetDocumentNumbers(int locationId)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a DocumentNumbers");

      return DataPortal.Fetch<DocumentNumbers>(new FilterCriteria(locationId));
    }
    /// <summary>
    /// Serializable so the DataPortal can pass it across a process boundary. Its type also selects
    /// the DataPortal_Fetch overload that runs.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {

      #region Filter Properties
      public int LocationId = 0;
      #endregion

      #region Constructor
      public FilterCriteria(int locationId)
      {
        LocationId = locationId;
      }
      #endregion
    }
    #endregion

    #region Data Access

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // Notifications are suppressed while rows are added and turned back on after the connection
      // closes.
      this.RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      this.RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "GetDocumentNumbersByLocation_ID";
        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            // Each reader row becomes one child through DocumentNumber's factory. A location with
            // no rows leaves the list empty.
            this.Add(DocumentNumber.GetDocumentNumber(dr));
          }
        }
      }
    }

    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        // update (thus deleting) any deleted child objects
        foreach (DocumentNumber obj in DeletedList)
          obj.DeleteSelf(cn);

        // now that they are deleted, remove them from memory too
        this.DeletedList.Clear();

        // add/update any current child objects
        foreach (DocumentNumber obj in this)
        {
          // IsNew chooses the path: children loaded by the fetch go through Update, and those
          // added since go through Insert.
          if (obj.IsNew)
            obj.Insert(cn);
          else
            obj.Update(cn);
        }
      }
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }
}
