/*
 * Loads a company's lease document detail charges as a read-only list by running a stored
 * procedure through the CSLA data portal. DataPortal_Fetch briefly unlocks the list so
 * ExecuteFetch can add one item per reader row. The factory then points each item's Parent at the
 * returned list, which lets percentage charges sum their sibling charges.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Security;
using Csla;
using Csla.Security;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class LeaseDocumentDetailChargeLookup : ReadOnlyListBase<LeaseDocumentDetailChargeLookup, LeaseDocumentDetailChargeItem>
    {
        #region Authorization Rules
        /// <summary>
        /// Returns true, so the check in the factory passes and the exception is not raised.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Contructor for LeaseDocumentDetailChargeLookup
        /// </summary>
        private LeaseDocumentDetailChargeLookup()
        { /* require use of factory methods */ }

        /// <summary>
        /// Returns a LeaseDocumentDetailChargeLookup collection.
        /// </summary>
        public static LeaseDocumentDetailChargeLookup GetLeaseDocumentDetailChargeLookup(int companyid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a LeaseDocumentDetailChargeLookup");
            
            // CSLA routes the criteria object to the DataPortal_Fetch overload that takes a
            // FilterCriteria.
            var leasedetailcharges = DataPortal.Fetch<LeaseDocumentDetailChargeLookup>(new FilterCriteria(companyid));

            // Links are set on the list the portal returns, so they refer to the object the caller
            // actually receives.
            foreach (LeaseDocumentDetailChargeItem charge in leasedetailcharges)
                charge.Parent = leasedetailcharges;
            
            return leasedetailcharges;
       }

        #endregion

        #region Data Access Methods / Portals

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppresses change notifications while rows are added one at a time.
            this.RaiseListChangedEvents = false;
            // ReadOnlyListBase refuses Add while IsReadOnly is true, so the list is unlocked for
            // loading and locked again afterward. An exception during the fetch skips the
            // relocking lines.
            this.IsReadOnly = false;                  
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetLeaseDocumentDetailChargeLookup";
                // 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                
              
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes one item in reader order; an empty result leaves the list
                    // empty.
                    while (dr.Read())
                        Add(LeaseDocumentDetailChargeItem.GetLeaseDocumentDetailChargeItem(dr));

                }
            }
        }
        #endregion


        #region Criteria

        /// <summary>
        /// Serializable so the criteria can travel through the data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public FilterCriteria(int companyid)
            {
                CompanyID = companyid;
            }
        }

        #endregion
    }
}
