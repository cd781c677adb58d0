using System;
using System.Text;
using System.Security.Principal;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using RestSharp;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  ///  (DIAConfigs).<br />
  /// A collection of DIAConfigItem objects.
  /// </summary>
  [Serializable]
  public class DIAConfigs : BusinessListBase<DIAConfigs, DIAConfigItem>
  {
      #region Business Methods

        /// <summary>
        /// Overrides AddNewCore to set default values for properties.
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            // The new item is added to this list before being returned, so a bound grid sees it at
            // once and it is saved with the list as an insert because it starts as new.
            var item = DIAConfigItem.NewDIAConfig();
            this.Add(item);
            return item;
        }
      #endregion
    
      #region Factory Methods
    
      /// <summary>
      /// Determines whether the current user can retrieve this object.
      /// </summary>
      public static bool CanGetObject()
      {
        return true;
      }
    
      /// <summary>
      /// Determines whether the current user can create new instances of this object.
      /// </summary>
      public static bool CanAddObject()
      {
        return true;
      }
    
      /// <summary>
      /// Determines whether the current user can modify this object.
      /// </summary>
      public static bool CanEditObject()
      {
        return true;
      }
    
      /// <summary>
      /// Determines whether the current user can delete instances of this object.
      /// </summary>
      public static bool CanDeleteObject()
      {
        return true;
      }
    
      /// <summary>
      /// Initializes an empty instance of <see cref="DIAConfigs"/>.
      /// </summary>
      private DIAConfigs()
      { /* require use of factory method */ }
    
      /// <summary>
      /// Creates a new <see cref="DIAConfigs"/> collection.
      /// </summary>
      /// <returns>A reference to the created <see cref="DIAConfigs"/> collection.</returns>
      public static DIAConfigs NewDIAConfigs()
      {
        if (!CanAddObject ())
          throw new System.Security.SecurityException ("User not authorized to add a DIAConfigs");
        return new DIAConfigs();
      }
    
       /// <summary>
      /// Loads a <see cref="DIAConfigs"/> collection.
      /// </summary>
      /// <returns>A reference to the fetched <see cref="DIAConfigs"/> collection.</returns>
      public static DIAConfigs GetDIAConfigs(int locationid)
      {
        if (!CanGetObject())
          throw new System.Security.SecurityException("User not authorized to view a DIAConfigs");
        // The location id travels inside a serializable criteria object so the data portal can
        // carry it to wherever DataPortal_Fetch runs.
        return DataPortal.Fetch<DIAConfigs>(new FilterCriteria (locationid));
      }
    
      /// <summary>
      /// Criteria for loading a <see cref="DIAConfigs"/> collection from the database.
      /// </summary>
      [Serializable()]
      private class FilterCriteria
      {
        /// <summary>
        /// Public field read by ExecuteFetch; set only through the constructor.
        /// </summary>
        public int _locationid;
        public FilterCriteria (int locationid)
        {
           _locationid = locationid;
        }
      }
    
      private void DataPortal_Fetch(FilterCriteria criteria)
      {
    		// List-changed events are switched off while rows are added so bound controls do not
    		// redraw once per row; they are switched back on after the connection closes.
    		this.RaiseListChangedEvents = false;
        using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open();
          this.ExecuteFetch(cn, criteria);
        }
    		this.RaiseListChangedEvents = true;
      }
    
      private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
      {
        using (var cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "GetDIAConfigs";
          // A timeout of zero lets the procedure run with no client-side time limit.
          cm.CommandTimeout = 0;
  				cm.Parameters.AddWithValue("@Location_ID", criteria._locationid);
          using (var dr = new SafeDataReader(cm.ExecuteReader()))
          {
            while (dr.Read())
            {
              // One child item per returned row; an empty result leaves the list empty rather than
              // failing.
              this.Add(DIAConfigItem.GetDIAConfig(dr));
            }
          }
        }
      }
    
      #endregion
    
      #region Data Access
    
      /// <summary>
      /// Update all children in the collection.
      /// </summary>
      /// <remarks>
      /// Called by BusinessListBase when a Child object is updated and
      /// AllowListUpdate is <see langword="false" />.
      /// </remarks>
      protected override void DataPortal_Update()
      {
      	// Events stay off for the whole save so bound controls do not react to state changes made
      	// during inserts and updates.
      	this.RaiseListChangedEvents = false;
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open(); 
          // Deletions run before inserts and updates, all on the same open connection.
          foreach (var item in this.DeletedList)
            item.DeleteSelf(cn);
          // Clearing the deleted list keeps a second save from deleting the same rows again.
          this.DeletedList.Clear();
    
          foreach (var item in this)
          {
            // New items are inserted and existing ones updated; each child returns early when it
            // has no unsaved changes.
            if (item.IsNew)
              item.Insert(cn);
            else
              item.Update(cn);
          }
        }
  			this.RaiseListChangedEvents = true;
      }

    /// <summary>
    /// Joins the broken-rule descriptions of every item, one per line; returns an empty string when
    /// no rules are broken.
    /// </summary>
    public string BrokenRules
    {
        get
        {
            var sb = new StringBuilder();
            foreach (var item in this)
            {
                foreach (var br in item.BrokenRulesCollection)
                {
                    sb.Append(br.Description + Environment.NewLine);
                }
            }
            // Appending an empty string leaves the result unchanged.
            sb.Append("");
            return sb.ToString();
        }
    }

    #endregion
    
  }
}
