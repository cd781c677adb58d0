/*
 * Loads the read-only list of ATD20Item rows for one company. GetATD20Items wraps the company ID
 * in FilterCriteria and hands it to the CSLA data portal, which calls DataPortal_Fetch with it.
 * That method opens a connection and runs the "GetATD20Financial" stored procedure. It adds one
 * item per returned row and then marks the list read-only again.
 */
#region System.Reference

using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Data;

#endregion // System.Reference

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ATD20Items : ReadOnlyListBase<ATD20Items, ATD20Item>
    {
        #region Authorization

        /// <summary>
        /// Returns true unconditionally, so the check in GetATD20Items always passes.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Factory

        private ATD20Items()
        { }

        public static ATD20Items GetATD20Items(int companyid)
        {
            if (!ATD20Items.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ATD20Items");

            return DataPortal.Fetch<ATD20Items>(new FilterCriteria(companyid));
        }

        #endregion

        #region Methods
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are suppressed and the read-only flag is lifted while rows are added,
            // because a read-only list rejects Add. Both are restored once the connection has
            // closed.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Zero means no timeout, so the call waits as long as the procedure runs.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetATD20Financial";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyId);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes one item; an empty result leaves the list empty rather than
                    // null.
                    while (dr.Read())
                    {
                        this.Add(ATD20Item.GetATD20Item(dr));
                    }
                }
            }
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Serializable so the data portal can carry the criteria across a process boundary.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyId = 0;

            public FilterCriteria(int companyid)
            {
                CompanyId = companyid;
            }
        }

        #endregion
    }
}
