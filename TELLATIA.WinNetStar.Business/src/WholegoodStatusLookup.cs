/*
 * Fetches a read-only list of WholegoodStatusItem rows through the CSLA data portal. Filters are
 * packed into FilterCriteria and sent to a stored procedure, and each returned row becomes one
 * item. The text filters become prefix patterns ending in %. The list is unlocked and its events
 * muted only while loading.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodStatusLookup : ReadOnlyListBase<WholegoodStatusLookup, WholegoodStatusItem>
    {

        #region Authorization Rules

        public static bool CanGetObject()
        {
            return true;
        }

        #endregion // Authorization Rules

        #region Factory Methods

        private WholegoodStatusLookup()
        { /* require use of factory method */ }

        [Serializable()]
        private class FilterCriteria
        {
            public int WholegoodID;
            public string StockNumber = string.Empty;
            public string Description = string.Empty;
            public int WGCategory;
            public int WGGroup;
            public int WGClass;
            public string SerialNumber = string.Empty;
            public int MakeID;
            public int ModelID; 
            public int LocationID;
            /// <summary>
            /// These defaults never survive, since the constructor always overwrites both dates.
            /// </summary>
            public SmartDate StartDate = new SmartDate("01/01/1900");
            public SmartDate EndDate = new SmartDate("01/01/3000");
            public int CompanyID = 0;
            
            public FilterCriteria(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, DateTime startdate, DateTime enddate, int companyid)
            {
                WholegoodID = wholegoodid;
                // Replace runs before Trim and % is appended only at the end, so "AB*12 " becomes
                // "AB%12%". This is a prefix pattern, unlike the %-wrapped filters of
                // WholegoodAsOfList. A null argument throws here.
                StockNumber = stocknumber.Replace('*', '%').Trim() + "%";
                Description = description.Replace('*', '%').Trim() + "%";
                WGCategory = wgcategory;
                WGGroup = wggroup;
                WGClass = wgclass;
                SerialNumber = serialnumber.Replace('*', '%').Trim() + "%";
                MakeID = makeid;
                ModelID = modelid;
                LocationID = locationid;
                StartDate = startdate;
                EndDate = enddate;
                CompanyID = companyid;
            }
        }

        /// <summary>
        /// Callers must pass non-null text filters. DataPortal.Fetch dispatches to DataPortal_Fetch
        /// by criteria type.
        /// </summary>
        public static WholegoodStatusLookup GetWholegoodStatusLookup(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, DateTime startdate, DateTime enddate, int companyid)
        {
            if (CanGetObject())
            {
                return DataPortal.Fetch<WholegoodStatusLookup>(new FilterCriteria(wholegoodid, stocknumber, description, wgcategory, wggroup, wgclass, serialnumber, makeid, modelid, locationid, startdate, enddate, companyid));
            }
            else
            {
                throw new System.Security.SecurityException("User not authorized to view a WholegoodStatusLookup");
            }
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Same load pattern as the other lists: mute events, unlock, fill inside the connection's
        /// using block, then relock.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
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
                cm.CommandText = "GetWholegoodStatusLookup";
                // In ADO.NET a CommandTimeout of 0 means the command waits with no time limit.
                cm.CommandTimeout = 0;

                cm.Parameters.AddWithValue("@Wholegood_ID", criteria.WholegoodID);
                cm.Parameters.AddWithValue("@StockNumber", criteria.StockNumber);
                cm.Parameters.AddWithValue("@Description", criteria.Description);
                cm.Parameters.AddWithValue("@WGCategory", criteria.WGCategory);
                cm.Parameters.AddWithValue("@WGGroup", criteria.WGGroup);
                cm.Parameters.AddWithValue("@WGClass", criteria.WGClass);
                cm.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber);
                cm.Parameters.AddWithValue("@MakeID", criteria.MakeID);
                cm.Parameters.AddWithValue("@ModelID", criteria.ModelID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                // The DateTime values held in the SmartDates are sent to the procedure.
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate.Date);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate.Date);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // One item per row of the single result set; no further result sets are read.
                    while (dr.Read())
                    {
                        this.Add(WholegoodStatusItem.GetWholegoodStatusItem(dr));
                    }
                }
            }
        }

        #endregion
    }
}
