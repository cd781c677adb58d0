/*
 * Loads a read-only list of wholegood mileage items by running a stored procedure with thirteen
 * filter values. The static factory checks CanGetObject, packs its arguments into a FilterCriteria
 * and passes it to the CSLA DataPortal, which calls DataPortal_Fetch. DataPortal_Fetch opens the
 * connection and ExecuteFetch runs the procedure, adding one item per returned row. The three text
 * filters are rewritten into prefix patterns inside the criteria constructor before any database
 * work happens.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;

    /// <summary>
    /// WholegoodMileageLookup (read only list).<br/>
    /// </summary>
    [Serializable]
    public class WholegoodMileageLookup : ReadOnlyListBase<WholegoodMileageLookup, WholegoodMileageItem>
    {
        #region Authorization Rules

        /// <summary>
        /// Determines whether the current user can get a WholegoodMileageLookup
        /// </summary>
        /// <returns><c>true</c> if the user can get a WholegoodMileageLookup; otherwise, <c>false</c>.</returns>
        public static bool CanGetObject()
        {
            // Always grants access, so the authorization check in GetWholegoodMileageLookup always
            // passes.
            return true;
        }

        #endregion Authorization Rules

        /// <summary>
        /// Initialize an instance of <see cref="WholegoodMileageLookup"/> class.
        /// </summary>
        private WholegoodMileageLookup()
        {
        }

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="WholegoodMileageLookup"/> object, based on given parameters.
        /// </summary>
        /// <param name="wholegoodid">The Wholegoodid.</param>
        /// <param name="stocknumber">The Stocknumber.</param>
        /// <param name="description">The Description.</param>
        /// <param name="wgcategory">The Wgcategory.</param>
        /// <param name="wggroup">The Wggroup.</param>
        /// <param name="wgclass">The Wgclass.</param>
        /// <param name="serialnumber">The Serialnumber.</param>
        /// <param name="makeid">The Makeid.</param>
        /// <param name="modelid">The Modelid.</param>
        /// <param name="locationid">The Locationid.</param>
        /// <param name="startdate">The Startdate.</param>
        /// <param name="enddate">The Enddate.</param>
        /// <param name="companyid">The Companyid.</param>
        /// <returns><see cref="WholegoodMileageLookup"/>.</returns>
        public static WholegoodMileageLookup GetWholegoodMileageLookup(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, DateTime startdate, DateTime enddate, int companyid)
        {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a WholegoodMileageLookup");
            }

            // The FilterCriteria constructor calls Replace on stocknumber, description and
            // serialnumber, so passing null for any of them throws a NullReferenceException here,
            // before the data portal is reached.
            return DataPortal.Fetch<WholegoodMileageLookup>(new FilterCriteria(wholegoodid, stocknumber, description, wgcategory, wggroup, wgclass, serialnumber, makeid, modelid, locationid, startdate, enddate, companyid));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are muted while rows are added, so bound controls are not
            // refreshed once per row. IsReadOnly is cleared because a read-only list would reject
            // Add.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The connection is opened here and handed in, and the using block disposes it
                // once ExecuteFetch finishes or throws.
                this.ExecuteFetch(cn, criteria);
            }

            // Events are turned back on only after a successful load; an exception in the fetch
            // skips this line.
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetWholegoodMileageLookup";
                // A timeout of zero lets the procedure run with no time limit instead of the
                // client default.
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
                // Both date bounds are read through the SmartDate's Date property, so the
                // procedure receives plain DateTime values.
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate.Date);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate.Date);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // SafeDataReader substitutes default values for database nulls, so the item
                // factory can read columns without null checks.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes one item in the procedure's result order. An empty result
                    // leaves the list empty rather than failing.
                    while (dr.Read())
                    {
                        this.Add(WholegoodMileageItem.GetWholegoodMileageItem(dr));
                    }
                }
            }
        }

        #endregion Factory Methods

        /// <summary>
        /// Serializable so the criteria can be carried by the DataPortal when the fetch runs in
        /// another process.
        /// </summary>
        [Serializable]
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
            public SmartDate StartDate = new SmartDate("01/01/1900");
            public SmartDate EndDate = new SmartDate("01/01/3000");
            public int CompanyID;

            public FilterCriteria(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, DateTime startdate, DateTime enddate, int companyid)
            {
                this.WholegoodID = wholegoodid;
                // Asterisks become % wildcards, surrounding spaces are dropped and a trailing % is
                // appended to form a prefix pattern. For example, "AB*12 " becomes "AB%12%", and
                // an empty string becomes "%", which matches any value.
                this.StockNumber = stocknumber.Replace('*', '%').Trim() + "%";
                this.Description = description.Replace('*', '%').Trim() + "%";
                this.WGCategory = wgcategory;
                this.WGGroup = wggroup;
                this.WGClass = wgclass;
                // Serial number gets the same treatment as the stock number and description, so
                // "*X" becomes "%X%".
                this.SerialNumber = serialnumber.Replace('*', '%').Trim() + "%";
                this.MakeID = makeid;
                this.ModelID = modelid;
                this.LocationID = locationid;
                // The DateTime arguments convert implicitly to SmartDate and replace the field
                // defaults of 1900 and 3000.
                this.StartDate = startdate;
                this.EndDate = enddate;
                this.CompanyID = companyid;
            }
        }
    }
}
