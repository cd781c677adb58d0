/*
 * Loads a read-only list of customer sales rows through the CSLA data portal from the
 * GetIXRAREXCustSalesLookup stored procedure. The public factory wraps its filters in a
 * FilterCriteria and passes it to DataPortal.Fetch. DataPortal.Fetch calls DataPortal_Fetch, which
 * opens a connection and adds one IXRAREXCustSalesItem per result row. The list is unlocked only
 * while it is being filled.
 */
using System;
using System.Security;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of IXRAREX customer sales items.
    /// </summary>
    [Serializable]
    public class IXRAREXCustSalesItems : ReadOnlyListBase<IXRAREXCustSalesItems, IXRAREXCustSalesItem>
    {
        #region "Authorization Methods"

        /// <summary>
        /// Always returns true, so the factory's SecurityException branch is never taken.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }
        #endregion

        #region "Factory Methods"
        private IXRAREXCustSalesItems()
        {/* require use of factory methods */}

        public static IXRAREXCustSalesItems GetIXRAREXCustSalesItems(int companyid, int locationid, string name, DateTime fromdate, DateTime todate, bool includeYear)
        {
            if (!CanGetObject()) throw new SecurityException("User not authorized to view a IXRAREXCustSalesItems");
            return DataPortal.Fetch<IXRAREXCustSalesItems>(new FilterCriteria(companyid, locationid, name, fromdate, todate, includeYear));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppresses list-change events and lifts the read-only lock so rows can be added
            // without notifying bound controls for each row. Both are restored after the
            // connection closes.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetIXRAREXCustSalesLookup";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyId);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationId);
                cm.Parameters.AddWithValue("@Name", criteria.Name);
                cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                cm.Parameters.AddWithValue("@IncludeYear", criteria.IncludeEachYear);
                // SafeDataReader returns defaults in place of DBNull, so null columns load as 0 or
                // as empty strings.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(IXRAREXCustSalesItem.GetIXRAREXCustSalesItem(dr));
                    }
                }
            }
        }
        #endregion

        #region "Criteria"
        /// <summary>
        /// Marked serializable because the data portal may carry the criteria to a remote server.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyId;
            public int LocationId;
            public string Name;
            public DateTime FromDate;
            public DateTime ToDate;
            public bool IncludeEachYear;

            public FilterCriteria(int companyid, int locationid, string name, DateTime fromdate, DateTime todate, bool includeYear)
            {
                this.CompanyId = companyid;
                this.LocationId = locationid;
                // A '*' wildcard in the name becomes '%', so "SMI*" is sent as "SMI%". A null name
                // throws NullReferenceException here, before any database call.
                this.Name = name.Replace('*', '%');
                this.FromDate = fromdate;
                this.ToDate = todate;
                this.IncludeEachYear = includeYear;
            }
        }
        #endregion
    }
}
