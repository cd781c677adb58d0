/*
 * A read-only list of company locations filled from EnterpriseCompanyLocationList by one of three
 * searches: all rows, one location, or one company. Factory methods pass a FilterCriteria through
 * the CSLA DataPortal to DataPortal_Fetch, and ExecuteFetch picks the SQL by search type. The list
 * stays read-only after loading; the lookup add and the optional entry at index 0 lift IsReadOnly
 * just long enough to insert. Three finder methods scan the loaded items in list order.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class EnterpriseCompanyLocations : ReadOnlyListBase<EnterpriseCompanyLocations, EnterpriseCompanyLocation>
  {
      /// <summary>
      /// Adds an item built from the three values without touching the database. IsReadOnly is
      /// lifted around the Add so the list is read-only again afterwards.
      /// </summary>
      public void Add_ForLookupOnly(Int32 locationid, Int32 companyid, string location)
      {
          IsReadOnly = false;
          Add(EnterpriseCompanyLocation.GetEnterpriseCompanyLocation_ForLookupOnly(locationid, companyid, location));
          IsReadOnly = true;
      }

    /// <summary>
    /// Both sides are upper-cased, so the match ignores case. It returns the first match in list
    /// order, or null when nothing matches.
    /// </summary>
    public EnterpriseCompanyLocation FindByLocationName(string name)
    {
      foreach (EnterpriseCompanyLocation loc in this)
        if (loc.LocationName.ToUpper() == name.ToUpper())
          return loc;
      return null;
    }

    /// <summary>
    /// Same case-insensitive first-match search as FindByLocationName, but on LocationLongName.
    /// </summary>
    public EnterpriseCompanyLocation FindByLocationLongName(string name)
    {
      foreach (EnterpriseCompanyLocation loc in this)
        if (loc.LocationLongName.ToUpper() == name.ToUpper())
          return loc;
      return null;
    }
    /// <summary>
    /// Returns the first item whose LocationId equals the argument, or null.
    /// </summary>
    public EnterpriseCompanyLocation FindByLocationID(int locationID)
    {
        foreach (EnterpriseCompanyLocation loc in this)
            if (loc.LocationId == locationID)
                return loc;
        return null;
    }

    #region Factory Methods

    private EnterpriseCompanyLocations()
    { }

    public static EnterpriseCompanyLocations GetEnterpriseCompanyLocations(CustomFilterCriteria.LocationSearchTypes SearchType, Int32 LocationID)
    {
      return DataPortal.Fetch<EnterpriseCompanyLocations>(new FilterCriteria(SearchType, LocationID));
    }

    public static EnterpriseCompanyLocations GetEnterpriseCompanyLocationsAndAllOption(CustomFilterCriteria.LocationSearchTypes SearchType, Int32 LocationID, bool AddAllOption)
    {
      var tmp = DataPortal.Fetch<EnterpriseCompanyLocations>(new FilterCriteria(SearchType, LocationID));
      // When AddAllOption is true, the item from the parameterless GetEnterpriseCompanyLocation
      // factory goes in at index 0, ahead of every fetched row.
      if (AddAllOption)
      {
        tmp.IsReadOnly = false;
        tmp.Insert(0, EnterpriseCompanyLocation.GetEnterpriseCompanyLocation());
        tmp.IsReadOnly = true;
      }
      return tmp;
    }

    #endregion

    #region sync criteria weirdness
    [Serializable()]
    private class FilterCriteria
    {
        public CustomFilterCriteria.LocationSearchTypes SearchType;
        
        /// <summary>
        /// For GetForCompany this field carries the company id, and GetAll ignores it.
        /// </summary>
        public Int32 LocationID;

        public FilterCriteria(CustomFilterCriteria.LocationSearchTypes SearchType, Int32 LocationID)
      {
            this.SearchType = SearchType;
            this.LocationID = LocationID;
      }
    }
    #endregion

    #region csla data & methods

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // Events are off and the list is writable only while rows are added; both flags are restored
      // once the connection is disposed.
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

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandTimeout = 0;
				
                // Each search type sets a text query with a bound parameter where one is needed.
                // Only GetAll sets an order, by Company_Name and then Location_ID, so the other
                // two searches return rows in the order the database gives.
                switch (criteria.SearchType)
                {
                    case CustomFilterCriteria.LocationSearchTypes.GetAll:
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = "select * from EnterpriseCompanyLocationList ORDER BY Company_Name, Location_ID";
                        break;
                    case CustomFilterCriteria.LocationSearchTypes.GetForLocation:
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = "select * from EnterpriseCompanyLocationList where Location_ID = @LocationID";
                        cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                        break;
                    case CustomFilterCriteria.LocationSearchTypes.GetForCompany:
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = "select * from EnterpriseCompanyLocationList where Company_ID = @CompanyID";
                        // The company search binds criteria.LocationID as @CompanyID, so callers
                        // pass the company id in the LocationID argument.
                        cm.Parameters.AddWithValue("@CompanyID", criteria.LocationID);
                        break;
                }

        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
                    while (dr.Read())
                    {
                        // Each row becomes an EnterpriseCompanyLocation in reader order.
                        Add(EnterpriseCompanyLocation.GetEnterpriseCompanyLocation(dr));
                    }
        }
      }
    }
    #endregion
  }
}
