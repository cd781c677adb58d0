/*
 * Loads a read-only list of alert email address rows from the GetEmailAddressesForAlerts stored
 * procedure, filtered by enterprise, company, location, entity and entity ID. The factory packs
 * its five arguments into a FilterCriteria and hands it to the CSLA data portal, which calls
 * DataPortal_Fetch. DataPortal_Fetch opens a connection, and ExecuteFetch turns each result row
 * into an AlertEmailAddress. The list is writable only while those rows are being added.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertEmailAddress.cs - Provide methods to fetch alert email addresses
    /// </summary>
    [Serializable()]
    public class AlertEmailAddresses : ReadOnlyListBase<AlertEmailAddresses, AlertEmailAddress>
    {
        #region Factory methods region:

        /// <summary>
        /// The constructor is private, so callers can't build a list themselves and must go through
        /// GetAlertEmailAddresses and the data portal.
        /// </summary>
        private AlertEmailAddresses() { /* require use of factory method */ }

        public static AlertEmailAddresses GetAlertEmailAddresses(int enterpriseid, int companyid, int locationid, string entity, int entityid)
        {
            return DataPortal.Fetch<AlertEmailAddresses>(new FilterCriteria(enterpriseid, companyid, locationid, entity, entityid));
        } // GetAlertEmailAddresses

        #endregion

        #region Data Access region:

        /// <summary>
        /// Loads a AlertEmailAddresses collection.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The base list refuses Add while IsReadOnly is true, so the lock is lifted for the
            // load. List-change notifications are also muted, so bound controls aren't notified
            // once per row.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        } // DataPortal_Fetch

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of zero lets the stored procedure run without any time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetEmailAddressesForAlerts";
                cm.Parameters.AddWithValue("@EnterpriseID", criteria.EnterpriseID);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@Entity", criteria.Entity);
                cm.Parameters.AddWithValue("@EntityID", criteria.EntityID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // AlertEmailAddress reads its ID, Entity, PartyID, Name, Email and
                        // ContactMechanismID columns from the current row. A query that returns no
                        // rows leaves the list empty but still read-only.
                        Add(AlertEmailAddress.GetAlertEmailAddress(dr));
                    }
                }
            }
        } // ExecuteFetch

        #endregion

        #region Criteria

        /// <summary>
        /// The data portal chooses DataPortal_Fetch by this criteria type, and the class is
        /// serializable so the criteria can travel with the fetch call.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int EnterpriseID = 0;
            public int CompanyID = 0;
            public int LocationID = 0;
            public string Entity = string.Empty;
            public int EntityID = 0;
            public FilterCriteria(int enterpriseid, int companyid, int locationid, string entity, int entityid)
            {
                EnterpriseID = enterpriseid;
                CompanyID = companyid;
                LocationID = locationid;
                Entity = entity;
                EntityID = entityid;
            }
        } // FilterCriteria

        #endregion
    } // AlertEmailAddresses
}
