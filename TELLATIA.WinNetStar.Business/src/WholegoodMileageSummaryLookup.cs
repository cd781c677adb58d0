/*
 * Builds a read-only list of wholegood mileage summary rows from the
 * GetWholegoodMileageSummaryLookup stored procedure. The public factory packs the filters into a
 * serializable criteria object, hands it to the CSLA data portal, and DataPortal_Fetch opens a
 * connection and adds one item per result row. After the fetch returns, the factory pushes the
 * company and the date range into every item so each item's transaction list can later be queried
 * with the same filters.
 */
using Csla;
using Csla.Data;
using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{ 
    #region WholegoodMileageSummaryLookup

    [Serializable()]
    public class WholegoodMileageSummaryLookup : ReadOnlyListBase<WholegoodMileageSummaryLookup, WholegoodMileageSummaryItem>
    {
        #region FilterCriterion

        /// <summary>
        /// Serializable because the data portal may send the criteria to another process before
        /// DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int WholegoodID = 0;
            public string StockNumber = string.Empty;
            public string Description = string.Empty;
            public int WGCategory = 0;
            public int WGGroup = 0;
            public int WGClass = 0;
            public string SerialNumber = string.Empty;
            public int MakeID = 0;
            public int ModelID = 0;
            public int LocationID = 0;
            public SmartDate StartDate = new SmartDate("01/01/1900");
            public SmartDate EndDate = new SmartDate("01/01/3000");
            public int CompanyID = 0;

            /// <summary>
            /// The field initializers are always replaced here. A null string argument throws
            /// NullReferenceException when Replace is called on it.
            /// </summary>
            public FilterCriteria(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, DateTime startdate, DateTime enddate, int companyid)
            {
                this.WholegoodID = wholegoodid;
                // Turns user '*' wildcards into the SQL LIKE wildcard '%' and adds a trailing one,
                // so " AB*12 " becomes "AB%12%" and an empty string becomes "%".
                this.StockNumber = stocknumber.Replace('*', '%').Trim() + "%";
                this.Description = description.Replace('*', '%').Trim() + "%";
                this.WGCategory = wgcategory;
                this.WGGroup = wggroup;
                this.WGClass = wgclass;
                this.SerialNumber = serialnumber.Replace('*', '%').Trim() + "%";
                this.MakeID = makeid;
                this.ModelID = modelid;
                this.LocationID = locationid;
                // DateTime arguments become SmartDate values through CSLA's implicit conversion.
                this.StartDate = startdate;
                this.EndDate = enddate;
                this.CompanyID = companyid;
            }
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Write-only: sets the value on the items already in the list, so it has an effect only
        /// after the list has been filled.
        /// </summary>
        public int CompanyID
        {
            set
            {
                foreach (WholegoodMileageSummaryItem item in this)
                    item.CompanyID = value;
            }
        }

        public DateTime TotalStartDate
        {
            set
            {
                foreach (WholegoodMileageSummaryItem item in this)
                    item.TotalStartDate = value;
            }
        }

        public DateTime TotalEndDate
        {
            set
            {
                foreach (WholegoodMileageSummaryItem item in this)
                    item.TotalEndDate = value;
            }
        }

        #endregion

        #region Factory Methods

        public static bool CanGetObject()
        {
            return true;
        }

        private WholegoodMileageSummaryLookup()
        { /* require use of factory methods */ }

        /// <summary>
        /// Runs the data portal fetch first, then copies company and dates to every loaded item;
        /// reordering these steps would push the values into an empty list.
        /// </summary>
        public static WholegoodMileageSummaryLookup GetWholegoodMileageSummaryLookup(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, DateTime startdate, DateTime enddate, int companyid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GetWholegoodMileageSummaryLookup");

            WholegoodMileageSummaryLookup returnValue = DataPortal.Fetch<WholegoodMileageSummaryLookup>(new FilterCriteria(wholegoodid, stocknumber, description, wgcategory, wggroup, wgclass, serialnumber, makeid, modelid, locationid, startdate, enddate, companyid));
            // The items need these before their Transactions property is first read, because it
            // uses them once and caches the result.
            returnValue.CompanyID = companyid;
            returnValue.TotalStartDate = startdate;
            returnValue.TotalEndDate = enddate;
            return returnValue;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Invoked by the CSLA data portal with the criteria passed to DataPortal.Fetch.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppresses a list-changed notification for each added row while loading, then turns
            // notifications back on at the end.
            this.RaiseListChangedEvents = false;
            // Clearing IsReadOnly lets ExecuteFetch call Add on this read-only list.
            this.IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetWholegoodMileageSummaryLookup";
                // A timeout of 0 makes ADO.NET wait for the procedure without limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@Wholegood_ID", criteria.WholegoodID);
                cmd.Parameters.AddWithValue("@StockNumber", criteria.StockNumber);
                cmd.Parameters.AddWithValue("@Description", criteria.Description);
                cmd.Parameters.AddWithValue("@WGCategory", criteria.WGCategory);
                cmd.Parameters.AddWithValue("@WGGroup", criteria.WGGroup);
                cmd.Parameters.AddWithValue("@WGClass", criteria.WGClass);
                cmd.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber);
                cmd.Parameters.AddWithValue("@MakeID", criteria.MakeID);
                cmd.Parameters.AddWithValue("@ModelID", criteria.ModelID);
                cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                // Passes the plain DateTime held by each SmartDate.
                cmd.Parameters.AddWithValue("@StartDate", criteria.StartDate.Date);
                cmd.Parameters.AddWithValue("@EndDate", criteria.EndDate.Date);
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                // SafeDataReader turns database nulls into default values, so the item's
                // FetchObject gets empty strings and zeros instead of DBNull.
                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One item per row, kept in the order the procedure returns them.
                        this.Add(WholegoodMileageSummaryItem.GetWholegoodMileageSummaryItem(dr));
                    }
                }
            }
        }
        #endregion

    }

    #endregion
}
