/*
 * Loads a read-only list of transaction rows from the GetFreewayTRList stored procedure through
 * the CSLA data portal. GetFreewayTRItems checks CanGetObject and packs its seven arguments into a
 * FilterCriteria. DataPortal.Fetch routes that to DataPortal_Fetch, which opens a connection and
 * has ExecuteFetch add one FreewayTRItem per returned row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FreewayTRItems : ReadOnlyListBase<FreewayTRItems, FreewayTRItem>
    {

        #region Authorization Rules

        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Factory Methods

        private FreewayTRItems()
        { /* require use of factory methods */ }

        /// <summary>
        /// Throws SecurityException when CanGetObject is false; as written CanGetObject always
        /// returns true.
        /// </summary>
        public static FreewayTRItems GetFreewayTRItems(int companyid, string customername, int invoicenumber, int referencenumber, DateTime startdate, DateTime enddate, bool includePreAuths)
        {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a FreewayTRItems");
            }
            return DataPortal.Fetch<FreewayTRItems>(new FilterCriteria(companyid, customername, invoicenumber, referencenumber, startdate, enddate, includePreAuths));
        }

        #endregion

        #region Data Access
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID = 0;
            public string CustomerName = string.Empty;
            public int InvoiceNumber = 0;
            public int ReferenceNumber = 0;
            /// <summary>
            /// StartDate and EndDate have no defaults of their own and hold exactly what the caller
            /// passed.
            /// </summary>
            public DateTime StartDate;
            public DateTime EndDate;
            public bool IncludePreAuths = false;

            public FilterCriteria(int companyid, string customername, int invoicenumber, int referencenumber, DateTime startdate, DateTime enddate, bool includePreAuths)
            {
                CompanyID = companyid;
                CustomerName = customername;
                InvoiceNumber = invoicenumber;
                ReferenceNumber = referencenumber;
                StartDate = startdate;
                EndDate = enddate;
                IncludePreAuths = includePreAuths;
            }

        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are muted and the list is unlocked only during loading so Add is allowed;
            // both are reset once the connection is closed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetFreewayTRList";
                // Zero removes the command timeout, so the call waits until the procedure
                // finishes.
                cm.CommandTimeout = 0;            
                
                // Every filter is sent on every call, including zero numbers and empty names; how
                // such values filter rows is decided inside the procedure.
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@CustomerName", criteria.CustomerName);
                cm.Parameters.AddWithValue("@InvoiceNumber", criteria.InvoiceNumber);
                cm.Parameters.AddWithValue("@ReferenceNumber", criteria.ReferenceNumber);
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                cm.Parameters.AddWithValue("@IncludePreAuths", criteria.IncludePreAuths);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Items keep the order in which the procedure returns rows.
                        this.Add(FreewayTRItem.GetFreewayTRItem(dr));
                    }
                }
            }
        }
        #endregion
    }
}
