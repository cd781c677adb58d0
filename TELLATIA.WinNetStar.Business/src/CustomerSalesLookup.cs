/*
 * Loads a read-only list of customer sales rows through the CSLA data portal. The static factory
 * packs the filter values into a serializable criteria object, and the portal passes it to
 * DataPortal_Fetch. That method opens a connection and hands it to ExecuteFetch, which runs a
 * stored procedure and adds one item per returned row. The list is unlocked and its change events
 * are muted while rows are added.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CustomerSalesLookup : ReadOnlyListBase<CustomerSalesLookup, CustomerSalesItem>
    {
        /// <summary>
        /// Private so that instances are created only through the factory and the data portal.
        /// </summary>
        private CustomerSalesLookup()
        { }
        
        #region Criteria
        
        [Serializable]
        private class FilterCriteria
        {
			public int LocationId; 
			public int CompanyId; 
            public string Name;
			public DateTime FromDate;
			public DateTime ToDate; 
			public bool Extract; 
			public int LogLocationId; 

            public FilterCriteria(int locationid, int companyid, string name, DateTime fromdate, DateTime todate, bool extract, int loglocationid)
            {
                LocationId = locationid;
                CompanyId = companyid;
                // Turns user wildcards into SQL LIKE wildcards, for example "Sm*th" becomes
                // "Sm%th"; a null name throws here.
                Name=name.Replace('*', '%');
                FromDate = fromdate;
                ToDate = todate;
				Extract = extract; 
				LogLocationId = loglocationid; 
            }
        }
        
        #endregion

        #region Factory Methods

        public static CustomerSalesLookup GetCustomerSalesLookup(int locationid, int companyid, 
			string name, DateTime fromdate, DateTime todate, 
			bool extract, int loglocationid)
        {
            return DataPortal.Fetch<CustomerSalesLookup>(new FilterCriteria(locationid, companyid, 
				name, fromdate, todate, extract, loglocationid));
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Muting events and lifting read-only lets Add run without a notification for each
            // row.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            // Relocks the list so callers cannot change the loaded rows.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetCustomerSalesLookup";

                cm.Parameters.AddWithValue("@LocationID", criteria.LocationId);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyId);
                cm.Parameters.AddWithValue("@Name", criteria.Name);
                cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                cm.Parameters.AddWithValue("@Extract", criteria.Extract);
                cm.Parameters.AddWithValue("@LogLocationID", criteria.LogLocationId);

                // SafeDataReader hands item loaders default values in place of database nulls.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Items keep the order in which the procedure returns its rows.
                        this.Add(CustomerSalesItem.GetCustomerSalesItem(dr));
                    }
                }
            }
        }

        #endregion



    }
}
