/*
 * Holds an editable list of WholegoodMileage children that it loads and saves through the CSLA
 * data portal. Each factory first checks a static permission method; all four of these return
 * true. The factory then either builds an empty list or fetches one through a FilterCriteria,
 * whose Command picks one of two stored procedures. DataPortal_Fetch opens a connection and
 * ExecuteFetch adds one child per row. DataPortal_Update deletes removed children, then inserts or
 * updates the rest on one connection inside a TransactionScope.
 */
using System;
using System.Security;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class WholegoodMileages : BusinessListBase<WholegoodMileages, WholegoodMileage>
  {
    #region  Business Methods

    /// <summary>
    /// Data binding calls this when a new row is requested, so the new child must be added to the
    /// list before it is returned.
    /// </summary>
    protected override object AddNewCore()
    {
      WholegoodMileage item = WholegoodMileage.NewWholegoodMileage();
      this.Add(item);
      return item;
    }


    #endregion

    #region  Authorization Rules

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

    #region  Factory Methods

    /// <summary>
    /// These values travel in FilterCriteria.Command and choose the stored procedure in
    /// ExecuteFetch.
    /// </summary>
    private const int StrictCommand = 0;
    private const int EditCommand = 1;

    private WholegoodMileages()
    {
      /* require use of factory methods */
    }

    public static WholegoodMileages NewWholegoodMileages()
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a WholegoodMileages");

        return new WholegoodMileages();
    }

    public static WholegoodMileages GetWholegoodMileages(Guid overridelink, int wholegoodmileageid)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a WholegoodMileages");

      return DataPortal.Fetch<WholegoodMileages>(new FilterCriteria(overridelink, wholegoodmileageid, StrictCommand));
    }

    public static WholegoodMileages GetWholegoodMileagesEdit(Guid overridelink, int wholegoodmileageid)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a WholegoodMileages");

      return DataPortal.Fetch<WholegoodMileages>(new FilterCriteria(overridelink, wholegoodmileageid, EditCommand));
    }

    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // Each Add below would otherwise raise a ListChanged event for every row read.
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
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        // A timeout of zero lets the procedure run without a time limit.
        cm.CommandTimeout = 0;
        if (criteria.Command == StrictCommand)
        {
          cm.CommandText = "GetWholegoodMileages";
        }

        if (criteria.Command == EditCommand)
        {
          cm.CommandText = "GetWholegoodMileagesEdit";
        }

        cm.Parameters.AddWithValue("@OverrideLink", criteria.OverrideLink);
        cm.Parameters.AddWithValue("@WholegoodMileageID", criteria.WholegoodMileageID);
        // SafeDataReader turns database nulls into default values before each child reads its row.
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            this.Add(WholegoodMileage.GetWholegoodMileage(dr));
          }
        }
      }
    }


    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        //delete all the items removed from this collection
        foreach (WholegoodMileage item in this.DeletedList)
          item.DeleteSelf(cn);
        // Clearing the list stops a later save from deleting the same rows again.
        this.DeletedList.Clear();   //clear the deleted list

        //cycle through current list updating
        foreach (WholegoodMileage item in this)
        {
          // IsNew decides between Insert and Update, so a child fetched from the database is never
          // inserted twice.
          if (item.IsNew)
            item.Insert(cn);
          else
            item.Update(cn);
        }
      }
      this.RaiseListChangedEvents = true;
    }
    #endregion

    #region  Nested Class

    /// <summary>
    /// The criteria must be serializable because the data portal may carry it across to a server.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
      public Guid OverrideLink;
      public int WholegoodMileageID;
      public int Command;
      public FilterCriteria(Guid overridelink,
        int wholegoodmileageid,
        int command)
      {
        OverrideLink = overridelink;
        WholegoodMileageID = wholegoodmileageid;
        Command = command;
      }

    }
    #endregion
  }
}
